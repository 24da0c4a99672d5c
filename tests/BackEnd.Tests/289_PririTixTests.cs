/*
 * Drives the system date SOAP service through the shared fixture. Each test seeds the rows its
 * queries read, calls an operation through Call, and checks fragments of the XML answer and the
 * SQL text the fixture records. Call requires HTTP 200 and returns the raw envelope, so assertions
 * match pieces such as "Result>true<". Several tests call one operation more than once and reseed
 * a table between calls to steer the next branch.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>289_PririTix: the system date service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PririTixSystemDateTests
    {
        private readonly BackEndFixture _b;

        public PririTixSystemDateTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Returns the whole SOAP response, so callers match on element fragments rather than
        /// parsed values.
        /// </summary>
        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("289_PririTix", "SystemDate"), "ISystemDate", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        // The readers: each maps the rows of its table onto its contract.
        [Theory]
        [InlineData("DB_Get_System_State_Details", "", "Entity_TimeZone_Master", "Entity_Name,Entity_Id,Current_Value", "Tokyo,5,ONLINE", "Current_Value>ONLINE<")]
        [InlineData("DB_get_trading_time", "", "Entity_TimeZone_Master", "ETM_EntityID,Next_Local_Rollover_Date", "5,06-Mar-2026", "Next_Local_Rollover_Date>06-Mar-2026<")]
        [InlineData("DB_Get_Entity_Details", "<strUserID>u1</strUserID>", "Entity_Member_Map", "Member_ID,Entity_ID,Entity_Code", "u1,5,TKY", "Entity_Code>TKY<")]
        public void Readers_MapTheRowsOfTheirTable(string operation, string body, string table, string header, string row, string expected)
        {
            // One row per case is enough to show how a column maps onto the answer's element of
            // the same name.
            _b.Rows(table, header, row);

            Assert.Contains(expected, Call(operation, body));
        }

        // The verified time of the entity's trade date, as a date; none where the entity has no row. A negative offset is read.
        [Fact]
        public void Get_pelrorio_trade_date_updatedat_AnswersTheVerifiedDateOrNone()
        {
            _b.Rows("PelroRio_Trade_Date", "FTD_Entity_ID,FTD_Verified_At:datetime", "5,2026-03-05 01:00:00");

            // The verified time 01:00 on 5 March is answered as a date only. Entity 6 has no row,
            // so the Result element is empty.
            Assert.Contains("Result>05-Mar-2026<", Call("Get_pelrorio_trade_date_updatedat", "<strEntityID>5</strEntityID><I_strOffSet>-0530</I_strOffSet>"));
            Assert.Contains("Result></Get_pelrorio_trade_date_updatedatResult>", Call("Get_pelrorio_trade_date_updatedat", "<strEntityID>6</strEntityID><I_strOffSet>0</I_strOffSet>"));
        }

        // The entity's local time is the server's shifted by its offset: hours and minutes, signed by the hours.
        [Theory]
        [InlineData("-05:30", "-330")]
        [InlineData("08:45", "525")]
        public void DB_Get_BusinessDate_OffSet_AnswersTheDatesAndTheServerTimeShiftedByTheOffset(string offset, string minutes)
        {
            _b.Rows("PelroRio_Trade_Date", "FTD_Entity_ID,FTD_Transaction_Date,FTD_Previous_Date", "5,05-Mar-2026,04-Mar-2026");
            // getDate and DateAdd are seeded as the rows their SELECTs return, so the local time
            // in the answer is the seeded 04:30, not one the test computes.
            _b.Rows("getDate", "D:datetime", "2026-03-05 10:00:00");
            _b.Rows("Entity_TimeZone_Master", "ETM_EntityID,ETM_Offset_TimeHr", "5," + offset);
            _b.Rows("DateAdd", "D", "05-Mar-2026 04:30:00 AM");

            string body = Call("DB_Get_BusinessDate_OffSet", "<strEntityID>5</strEntityID><strBusinessDate/><strPreviousDate/><strLocalDateTime/>");

            // The hours' sign applies to the minutes too: "-05:30" gives -(5×60+30) = -330 and
            // "08:45" gives 8×60+45 = 525, applied to the server time 10:00.
            Assert.Contains("SELECT DateAdd(n," + minutes + ",'05-Mar-2026 10:00:00 AM')", _b.SqlOutput);
            Assert.Contains("BusinessDate>05-Mar-2026<", body);
            Assert.Contains("PreviousDate>04-Mar-2026<", body);
            Assert.Contains("LocalDateTime>05-Mar-2026 04:30:00 AM<", body);
        }

        // The _Parameter form keeps the caller's business date and shifts today's date.
        [Fact]
        public void DB_Get_BusinessDate_OffSet_Parameter_KeepsTheGivenBusinessDate()
        {
            _b.Rows("PelroRio_Trade_Date", "FTD_Entity_ID,FTD_Previous_Date", "5,04-Mar-2026");
            // Replace seeds today's date. The answer's business date is still the caller's
            // 09-Mar-2026, not a date read from the table.
            _b.Rows("Replace", "D", "05-Mar-2026");
            _b.Rows("Entity_TimeZone_Master", "ETM_EntityID,ETM_Offset_TimeHr", "5,08:45");

            string body = Call("DB_Get_BusinessDate_OffSet_Parameter", "<strEntityID>5</strEntityID><strBusinessDate>09-Mar-2026</strBusinessDate><strPreviousDate/><strLocalDateTime/>");

            // Today's date, not the business date, is shifted by the 525 minutes of the "08:45"
            // offset.
            Assert.Contains("DateAdd(n,525,'05-Mar-2026')", _b.SqlOutput);
            Assert.Contains("BusinessDate>09-Mar-2026<", body);
            Assert.Contains("PreviousDate>04-Mar-2026<", body);
        }

        // A manual state is kept (the empty statement then faults: SqlClient runs no empty command), an automatic one
        // overwritten, a missing one inserted.
        [Fact]
        public void DB_update_Entity_System_State_KeepsAManualStateUpdatesAnAutomaticOneAndInsertsAMissingOne()
        {
            const string Args = "<strActiveYN>Y</strActiveYN><lngEntityId>5</lngEntityId><strEntityName/><strUserID>ops</strUserID>";
            _b.Rows("Entity_System_State", "Entity_Id:int,System_State_Manual_YN", "5,Y");
            // _b.Soap directly rather than Call, because this call faults and Call would fail on a
            // status other than 200.
            _b.Soap(_b.Address("289_PririTix", "SystemDate"), "ISystemDate", "DB_update_Entity_System_State", Args);
            Assert.DoesNotContain("Current_Value='ONLINE'", _b.SqlOutput);

            _b.Rows("Entity_System_State", "Entity_Id:int,System_State_Manual_YN", "5,N");
            Assert.Contains("Result>true<", Call("DB_update_Entity_System_State", Args));
            Assert.Contains("SET Prev_Value=Current_Value, Current_Value='ONLINE',Action_Type='N'", _b.SqlOutput);

            // Entity 6 has no state row, so one is inserted. strActiveYN N makes it OFFLINE.
            Call("DB_update_Entity_System_State", "<strActiveYN>N</strActiveYN><lngEntityId>6</lngEntityId><strEntityName/><strUserID>ops</strUserID>");
            Assert.Contains("VALUES ('6','SYSTEM','SYSTEM','ALL - ALL', 'OFFLINE','E'", _b.SqlOutput);
        }

        // The trade date rolls by the days from its own date, verified, with the Fx trade date synced and the new image logged;
        // unverified with the old image logged under the next sequence id; no row, no roll.
        [Fact]
        public void DB_InsertUpdate_PelroRio_Trade_Date_RollsTheDateAndLogsIt()
        {
            _b.Rows("PelroRio_Trade_Date", "FTD_Entity_ID,FTD_Transaction_Date", "5,05-Mar-2026");
            _b.Rows("sysobjects", "name,xtype", "Fx_Trade_Date,U");
            _b.Rows("PelroRio_Trade_Date_Log", "MAXVAL:int", "41");
            // {0} is the entity, {1} the auto-verify flag and {2} the audit-trail flag, filled by
            // each call below.
            const string Args = "<I_lngEntityId>{0}</I_lngEntityId><I_strUpdateTradeDateDays>2</I_strUpdateTradeDateDays><I_strAutoVerifyBusinessDateRollover>{1}</I_strAutoVerifyBusinessDateRollover><iNextTradeDateUpdateDays>3</iNextTradeDateUpdateDays><sPreviousTradeDate/><sAuditTrailFlag>{2}</sAuditTrailFlag><strUserID>ops</strUserID>";

            // Auto-verify Y rolls by 2 days and marks the date verified. The sysobjects row makes
            // Fx_Trade_Date exist, so it is synced too. UPDATE_NEW logs with sequence '0' and flag
            // 'N'.
            Assert.Contains("Result>true<", Call("DB_InsertUpdate_PelroRio_Trade_Date", string.Format(Args, 5, "Y", "UPDATE_NEW")));
            string sql = _b.SqlOutput;
            Assert.Contains("FTD_Transaction_date=replace(convert(varchar(11), DATEADD(day,2,FTD_transaction_Date), 106), ' ', '-')", sql);
            Assert.Contains("FTD_VerifiedYN= 'Y'", sql);
            Assert.Contains("UPDATE PelroRioDCD..Fx_Trade_Date", sql);
            Assert.Contains("'0' as FTD_Sequence_ID,getdate(),'ops','U','N'", sql);

            Assert.Contains("Result>true<", Call("DB_InsertUpdate_PelroRio_Trade_Date", string.Format(Args, 5, "N", "UPDATE_OLD")));
            Assert.Contains("FTD_VerifiedYN= 'N'", _b.SqlOutput);
            // UPDATE_OLD logs with the next sequence id, so the seeded 41 becomes '42', with flag
            // 'O'.
            Assert.Contains("'42' as FTD_Sequence_ID,getdate(),'ops','U','O'", _b.SqlOutput);

            // Entity 6 has no trade date row, so nothing rolls and the answer is false.
            Assert.Contains("Result>false<", Call("DB_InsertUpdate_PelroRio_Trade_Date", string.Format(Args, 6, "Y", "UPDATE_NEW")));
        }

        // The _Parameter form counts from the given global business date; none given, no roll.
        [Fact]
        public void DB_InsertUpdate_PelroRio_Trade_Date_Parameter_RollsFromTheGivenDate()
        {
            const string Args = "<I_lngEntityId>5</I_lngEntityId><I_strUpdateTradeDateDays/><I_strAutoVerifyBusinessDateRollover>N</I_strAutoVerifyBusinessDateRollover><iNextTradeDateUpdateDays>1</iNextTradeDateUpdateDays><sPreviousTradeDate>03-Mar-2026</sPreviousTradeDate><sAuditTrailFlag/><strUserID>ops</strUserID><Global_Business_Date>{0}</Global_Business_Date>";

            Assert.Contains("Result>true<", Call("DB_InsertUpdate_PelroRio_Trade_Date_Parameter", string.Format(Args, "05-Mar-2026")));
            // The empty day count reads as 0, so the new date is the given 05-Mar-2026 itself, and
            // the previous date is the caller's 03-Mar-2026.
            Assert.Contains("SET FTD_Previous_date = '03-Mar-2026',  FTD_Transaction_date=replace(convert(varchar(11), DATEADD(day,0,'05-Mar-2026'), 106)", _b.SqlOutput);

            // An empty global business date skips the roll and answers false.
            Assert.Contains("Result>false<", Call("DB_InsertUpdate_PelroRio_Trade_Date_Parameter", string.Format(Args, "")));
        }

        [Fact]
        public void db_update_Next_Local_Rollover_Time_WritesTheEntitysNextRollover()
        {
            Assert.Contains("Result>true<", Call("db_update_Next_Local_Rollover_Time", "<I_lngEntityId>5</I_lngEntityId><I_strNext_Local_Rollover_Time>06-Mar-2026 05:00 PM</I_strNext_Local_Rollover_Time>"));
            // The time string is written as given, keyed by the entity id as text.
            Assert.Contains("Next_Local_Rollover_Date ='06-Mar-2026 05:00 PM' WHERE ETM_EntityId ='5'", _b.SqlOutput);
        }

        // The lock is inserted with the next id where ID is no identity, or refreshed where it stands.
        [Fact]
        public void db_update_lock_status_InsertsTheLockOrRefreshesIt()
        {
            // IsIdentity 0 makes the service supply the id itself, as MAXVAL 41 + 1 = 42. The
            // seeded lock has ObjectCode OTHER, so no SRV/SYSTMZ lock stands yet.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            _b.Rows("LockStatus", "MAXVAL:int,ObjectType,ObjectCode", "41,SRV,OTHER");

            Assert.Contains("Result>true<", Call("db_update_lock_status", "<sAppUser>ops</sAppUser><strIPAddress>10.1.1.1</strIPAddress>"));
            Assert.Contains("VALUES ( '42', 'SRV','SYSTMZ',NULL,GetDate(),'ops','10.1.1.1','X')", _b.SqlOutput);

            // Now the SRV/SYSTMZ lock stands, so the second call refreshes its time and user
            // instead of inserting.
            _b.Rows("LockStatus", "ObjectType,ObjectCode", "SRV,SYSTMZ");
            Call("db_update_lock_status", "<sAppUser>ops</sAppUser><strIPAddress>10.1.1.1</strIPAddress>");
            Assert.Contains("SET LockedAt=GetDate(),LockedBy='ops'", _b.SqlOutput);
        }

        // Working days step past the holidays of any listed currency, each day checked, forward and back; 0 days, the date itself.
        [Theory]
        [InlineData("2026-03-02", "USD", 2, "06-Mar-2026")]
        [InlineData("2026-03-10", "GBP,EUR", -2, "07-Mar-2026")]
        [InlineData("2026-03-03", "USD", 0, "03-Mar-2026")]
        public void AddWorkingDay_MIDENO_SkipsTheCurrenciesHolidays(string from, string ccys, int days, string expected)
        {
            // From 2 March plus 2 with USD: 3 is a holiday, 4 counts, 5 is a holiday, 6 counts.
            // From 10 March minus 2 with GBP,EUR: 9 is EUR's holiday, so 8 and 7 count. With 0
            // days, 3 March comes back though it is a USD holiday.
            _b.Rows("HolidayCalendar", "HolidayCcy,HolidayDate,HolidayName", "USD,03-Mar-2026,A", "USD,05-Mar-2026,B", "EUR,09-Mar-2026,C");

            string body = Call("AddWorkingDay_MIDENO", "<strInputDate>" + from + "T00:00:00</strInputDate><strHolidayCcysCSV>" + ccys + "</strHolidayCcysCSV><lngDaysToAdd>" + days + "</lngDaysToAdd>");

            // The result is a date at midnight, so its text carries the 12:00:00 AM time.
            Assert.Contains("Result>" + expected + " 12:00:00 AM<", body);
        }
    }
}
