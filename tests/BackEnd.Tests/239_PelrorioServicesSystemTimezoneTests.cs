/*
 * Drives the system time zone service over SOAP against rows staged in the shared BackEnd fixture,
 * then checks the reply and the SQL the service sent, as the fixture's SqlOutput shows it. Most
 * tests stage the rows their queries read with Rows, where a header entry may carry a type after a
 * colon, and then call through Call and match fragments of the answer or of the logged SQL. Where
 * one method runs a second case, ClearRows comes first so that the earlier rows cannot answer the
 * later queries. Arguments typed as contracts are written with the a: prefix that Dc binds.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>239_PelrorioServicesSystemTimezone: the system time zone service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class SystemTimeZoneTests
    {
        /// <summary>
        /// Binds the prefix a to the data contract namespace: every body that passes a contract
        /// object puts this on the object's element and prefixes each member with a:, since members
        /// in another namespace are not read as the contract's.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/Pelrorio.Services.SystemTimezone.DataContracts\"";
        private readonly BackEndFixture _b;

        public SystemTimeZoneTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Asserts success itself, with the answer as the message, so a fault fails the test at the
        /// call. Only the body is handed back.
        /// </summary>
        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("239_PelrorioServicesSystemTimezone", "SystemTimeZoneServ"), "ISystemTimeZone", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        // The readers: each maps the rows of its table (Load_Entity_Data: of its procedure load_sys) onto its contract.
        [Theory]
        [InlineData("DB_Get_System_State_Details", "", "Entity_TimeZone_Master", "Entity,Entity_Id,Current_State", "Tokyo,5,ONLINE", "Current_State>ONLINE<")]
        [InlineData("DB_get_trading_time", "", "Entity_TimeZone_Master", "ETM_EntityID,ETM_Offset_TimeHr", "5,08:00", "ETM_Offset_TimeHr>08:00<")]
        [InlineData("DB_Get_Entity_Details", "<userID>u1</userID>", "Entity_Member_Map", "Entity_ID,Entity_Code", "5,TKY", "Entity_Code>TKY<")]
        [InlineData("EntityTimezoneDetails", "", "Entity_Timezone_Master", "ID:bigint,Offset", "9,05:30", "Offset>05:30<")]
        [InlineData("Get_Currency_Pairs", "", "CrossDef", "ID,CODE", "3,USDJPY", "CODE>USDJPY<")]
        [InlineData("Get_Any_Currency", "", "AssetDef", "ID,CODE", "4,JPY", "CODE>JPY<")]
        [InlineData("DB_Get_Entity_TimeZone_Map_Details", "", "Entity_TimeZone_Map", "EntityID:bigint,TimeZone", "5,Asia/Tokyo", "TimeZone>Asia/Tokyo<")]
        [InlineData("Load_Entity_Data", "<entid>5</entid><sysobj>SYSTEM</sysobj><keyf>SYSTEM</keyf><keyv>ALL - ALL</keyv>", "load_sys", "Entity_Id,Current_Value", "5,OFFLINE", "Current_Value>OFFLINE<")]
        public void Readers_MapTheRowsOfTheirTable(string operation, string body, string table, string header, string row, string expected)
        {
            // Stages one row of the table, with its values in the header's column order.
            _b.Rows(table, header, row);

            // Only one mapped field is checked. Its element holding the staged value shows that
            // the row was read and mapped by column name.
            Assert.Contains(expected, Call(operation, body));
        }

        [Fact]
        public void DB_Get_Lock_Status_Identity_AsksWhetherLockStatusIdIsAnIdentity()
        {
            // COLUMNPROPERTY answers 1, an identity column. The answer must be true, and the SQL
            // must show that the lock table's ID field was the one asked about.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");

            Assert.Contains("DB_Get_Lock_Status_IdentityResult>true<", Call("DB_Get_Lock_Status_Identity", ""));
            Assert.Contains("@TableName=LockStatus @FieldName=ID", _b.SqlOutput);
        }

        [Fact]
        public void db_update_lock_status_InsertsTheLockWithTheNextIdOrUpdatesTheOneThatStands()
        {
            // ID is not an identity column here, so the service supplies the id itself. The staged
            // MAXVAL of 41 makes the insert use 41 + 1 = 42.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // The standing lock row is for another object code (OTHER), so there is none yet for
            // SRV/SYSTMZ and the call must insert.
            _b.Rows("LockStatus", "MAXVAL:int,ObjectType,ObjectCode", "41,SRV,OTHER");

            Assert.Contains("db_update_lock_statusResult>true<", Call("db_update_lock_status", ""));
            // Only the start of the values list is fixed: the next id, object type SRV, code
            // SYSTMZ and a NULL ObjectID.
            Assert.Contains("INSERT INTO PelroRioDCD..LockStatus WITH (ROWLOCK)  (ID,ObjectType,ObjectCode,ObjectID,LockedAt,LockedBy,LockedIP,LockType) VALUES ('42','SRV','SYSTMZ',NULL", _b.SqlOutput);

            // Once a row for SRV/SYSTMZ stands, the same call must refresh its LockedAt instead of
            // inserting.
            _b.Rows("LockStatus", "ObjectType,ObjectCode", "SRV,SYSTMZ");
            Call("db_update_lock_status", "");
            Assert.Contains("UPDATE PelroRioDCD..LockStatus WITH (ROWLOCK)  SET LockedAt=GetDate()", _b.SqlOutput);
        }

        // The entity's local time is the server's shifted by its offset: hours and minutes, signed by the hours.
        [Theory]
        [InlineData("-05:30", "-330")]
        [InlineData("08:45", "525")]
        [InlineData("+05:30", "330")]
        public void DB_Get_BusinessDate_OffSet_AnswersTheBusinessDatesAndTheServerTimeShiftedByTheOffset(string offset, string minutes)
        {
            _b.Rows("PelroRio_Trade_Date", "FTD_Entity_ID,FTD_Transaction_Date,FTD_Previous_Date", "5,05-Mar-2026,04-Mar-2026");
            // The FORMAT query gives the server time as text, and that text is what the DateAdd
            // below receives.
            _b.Rows("FORMAT", "D", "05-Mar-26 10:00:00 AM");
            _b.Rows("Entity_Timezone_Master", "ETM_Offset_TimeHr", offset);
            // The DateAdd answer is fixed, so the local time checked below tests only its
            // formatting. The shift itself is checked in the SQL.
            _b.Rows("DateAdd", "D:datetime", "2026-03-05 04:30:00");

            // The three empty elements are the out values, and the answer carries them filled in.
            string body = Call("DB_Get_BusinessDate_OffSet", "<I_lngEntityId>5</I_lngEntityId><O_strBusinessDate/><sPreviousDate/><O_strLocalDateTime/>");

            // Worked: -05:30 gives -(5*60+30) = -330, 08:45 gives 8*60+45 = 525, and +05:30 gives
            // 330.
            Assert.Contains("SELECT DateAdd(n," + minutes + ",'05-Mar-2026 10:00:00 AM')", _b.SqlOutput);
            Assert.Contains("O_strBusinessDate>05-Mar-2026<", body);
            Assert.Contains("sPreviousDate>04-Mar-2026<", body);
            Assert.Contains("O_strLocalDateTime>05-Mar-2026 04:30:00 AM<", body);
        }

        [Fact]
        public void get_pelrorio_trade_date_updatedat_ShiftsTheVerificationTimeByTheOffset()
        {
            // The verification time is staged at 01:00 for entity 5.
            _b.Rows("PelroRio_Trade_Date", "FTD_Entity_ID,FTD_Verified_At:datetime", "5,2026-03-05 01:00:00");

            string body = Call("get_pelrorio_trade_date_updatedat", "<I_EntityId>5</I_EntityId><I_strOffSet>-05:30</I_strOffSet>");

            // -05:30 moves 01:00 back to 19:30 of the day before. The expected text comes from
            // DateTime's current-culture ToString, so the answer must use that same format.
            Assert.Contains(">" + new DateTime(2026, 3, 4, 19, 30, 0) + "<", body);
            // +05:30 moves the same 01:00 forward to 06:30 of that day.
            Assert.Contains(">" + new DateTime(2026, 3, 5, 6, 30, 0) + "<", Call("get_pelrorio_trade_date_updatedat", "<I_EntityId>5</I_EntityId><I_strOffSet>+05:30</I_strOffSet>"));
        }

        [Fact]
        public void DB_update_Entity_System_State_OverwritesAnAutomaticStateInsertsANewOneAndKeepsAManualOne()
        {
            // Entity 5 has an automatic state (manual flag N), which the call may overwrite.
            _b.Rows("Entity_System_State", "Entity_Id,System_State_Manual_YN", "5,N");
            Call("DB_update_Entity_System_State", "<I_strActiveYN>Y</I_strActiveYN><I_lngEntityId>5</I_lngEntityId><LoginID>ops</LoginID>");
            Assert.Contains("SET Prev_Value=Current_Value,Current_Value='ONLINE',Action_Type='N',Action_Prompt='System state is ''ONLINE''',Updated_At=GetDate(),Updated_By='ops'", _b.SqlOutput);
            // Going online also resets the entity's RolledoverforDay flag to N.
            Assert.Contains("set RolledoverforDay ='N' where ETM_EntityID ='5'", _b.SqlOutput);

            // Entity 6 has no state row, so an OFFLINE row is inserted carrying the message and
            // the user.
            Call("DB_update_Entity_System_State", "<I_strActiveYN>N</I_strActiveYN><I_lngEntityId>6</I_lngEntityId><LoginID>ops</LoginID><OnlineOfflineMessage>EOD</OnlineOfflineMessage>");
            Assert.Contains("VALUES ('6','SYSTEM','SYSTEM','ALL - ALL','OFFLINE','E','','EOD',GetDate(),'ops','N')", _b.SqlOutput);

            // The check below needs the earlier calls' SQL gone as well as their rows.
            _b.ClearRows();
            // A manual state (Y) must be kept: no update of the state table is sent.
            _b.Rows("Entity_System_State", "Entity_Id,System_State_Manual_YN", "7,Y");
            Call("DB_update_Entity_System_State", "<I_strActiveYN>N</I_strActiveYN><I_lngEntityId>7</I_lngEntityId><LoginID>ops</LoginID>");
            Assert.DoesNotContain("UPDATE PelroRioCommon..Entity_System_State", _b.SqlOutput);
        }

        /// <summary>
        /// Builds the trade date contract for entity 7. days fills I_strUpdateTradeDateDays,
        /// autoVerify the rollover verification flag and flag the audit mode, while
        /// iNextTradeDateUpdateDays stays fixed at 1.
        /// </summary>
        private static string TradeDate(string days, string autoVerify, string flag)
        {
            return "<InputParametersDatacontract " + Dc + "><a:I_lngEntityId>7</a:I_lngEntityId><a:I_strAutoVerifyBusinessDateRollover>" + autoVerify
                + "</a:I_strAutoVerifyBusinessDateRollover><a:I_strUpdateTradeDateDays>" + days + "</a:I_strUpdateTradeDateDays><a:blnHomeandSelectedEntityEqual>true</a:blnHomeandSelectedEntityEqual>"
                + "<a:iNextTradeDateUpdateDays>1</a:iNextTradeDateUpdateDays><a:sAuditTrailFlag>" + flag + "</a:sAuditTrailFlag><a:sPreviousTradeDate></a:sPreviousTradeDate><a:userID>ops</a:userID></InputParametersDatacontract>";
        }

        [Fact]
        public void DB_InsertUpdate_PelroRio_Trade_Date_RollsTheDateAVerifiedRollMirroredAndLoggedInOneTransaction()
        {
            _b.Rows("PelroRio_Trade_Date", "FTD_Entity_ID,FTD_Transaction_Date", "7,05-Mar-2026");
            // Listing Fx_Trade_Date as a user table is what makes the roll also be mirrored into
            // it. The next test stages no such row and expects no write to it.
            _b.Rows("sysobjects", "name,xtype", "Fx_Trade_Date,U");

            Assert.Contains("Result>true<", Call("DB_InsertUpdate_PelroRio_Trade_Date", TradeDate("", "Y", "UPDATE_NEW")));
            string sql = _b.SqlOutput;
            // With days empty the roll is by one day, the same as iNextTradeDateUpdateDays. The
            // previous date takes the old transaction date in the same SET.
            Assert.Contains("SET FTD_Previous_date = FTD_Transaction_date, FTD_Transaction_date=replace(convert(varchar(11), DATEADD(day,'1',FTD_transaction_Date)", sql);
            // Autoverify Y marks the rolled date verified by the calling user.
            Assert.Contains(",FTD_VerifiedYN= 'Y',FTD_Verified_Remark='Autoverified', FTD_Verified_By='ops'", sql);
            Assert.Contains("UPDATE PelroRioDCD.. Fx_Trade_Date with (ROWLOCK) SET Transaction_Date = FTD.FTD_Transaction_Date", sql);
            // No log MAXVAL is staged, so the new log row's sequence is 0.
            Assert.Contains("'0' as FTD_Sequence_ID,getdate(),'ops','U','N'", sql);
            Assert.Contains(",FTD_Updated_By='ops'", sql);
            Assert.Contains("Updated_By = 'ops'", sql);
            Assert.Contains("COMMIT TRANSACTION", sql);
            // UPDATE_NEW logs only the new row. The old row's entry, whose last flag is O, must
            // not appear.
            Assert.DoesNotContain("'U','O'", sql);
        }

        [Fact]
        public void DB_InsertUpdate_PelroRio_Trade_Date_LogsTheOldRowFirstUnderANewSequenceAndWritesNothingForAnUnknownEntity()
        {
            _b.Rows("PelroRio_Trade_Date", "FTD_Entity_ID,FTD_Transaction_Date", "7,05-Mar-2026");
            // The log's MAXVAL of 12 makes the old row's entry take sequence 13.
            _b.Rows("PelroRio_Trade_Date_Log", "MAXVAL:int", "12");

            Call("DB_InsertUpdate_PelroRio_Trade_Date", TradeDate("3", "N", "UPDATE_OLD"));
            string sql = _b.SqlOutput;
            int old = sql.IndexOf("'13' as FTD_Sequence_ID,getdate(),'ops','U','O'");
            // The old row must be logged before the three-day roll is written. Both fragments must
            // be found, and the log's must come first.
            Assert.True(old >= 0 && old < sql.IndexOf("DATEADD(day,'3',"), sql);
            // Autoverify N leaves the rolled date unverified and clears the verifier fields.
            Assert.Contains(",FTD_VerifiedYN= 'N', FTD_Verified_Remark='', FTD_Verified_By='', FTD_Verified_At=NULL", sql);
            Assert.DoesNotContain("Fx_Trade_Date", sql);

            // With no trade date row, entity 7 is unknown: the answer is false and no update is
            // sent. The check also needs the earlier SQL gone.
            _b.ClearRows();
            Assert.Contains("Result>false<", Call("DB_InsertUpdate_PelroRio_Trade_Date", TradeDate("1", "Y", "UPDATE_NEW")));
            Assert.DoesNotContain("UPDATE FTD", _b.SqlOutput);
        }

        [Fact]
        public void db_update_Next_Local_Rollover_Time_StoresTheDateAndMarksTheDayRolledOver()
        {
            // The time part is dropped, and the date is stored as day, month abbreviation and
            // year.
            Assert.Contains("Result>true<", Call("db_update_Next_Local_Rollover_Time", "<I_lngEntityId>5</I_lngEntityId><I_strNext_Local_Rollover_Time>2026-03-06 05:00</I_strNext_Local_Rollover_Time>"));
            Assert.Contains("SET  Next_Local_Rollover_Date ='06-Mar-2026' WHERE ETM_EntityID ='5'", _b.SqlOutput);
            Assert.Contains("set RolledoverforDay ='Y' where ETM_EntityID ='5'", _b.SqlOutput);
        }

        [Fact]
        public void db_update_Next_Local_Rollover_DateTime_StoresTheTextAsGivenAndMarksTheDayRolledOver()
        {
            Assert.Contains("Result>true<", Call("db_update_Next_Local_Rollover_DateTime", "<I_lngEntityId>5</I_lngEntityId><I_strNext_Local_Rollover_DateTime>2026-03-06 05:00</I_strNext_Local_Rollover_DateTime>"));
            // Unlike the call above, the text is stored exactly as passed, time included.
            Assert.Contains("SET  Next_Local_Rollover_Date='2026-03-06 05:00' WHERE ETM_EntityID ='5'", _b.SqlOutput);
            Assert.Contains("set RolledoverforDay ='Y' where ETM_EntityID ='5'", _b.SqlOutput);
        }

        [Fact]
        public void DB_get_EntityTimeZoneMap_AnswersTheEntitysZone()
        {
            // Two mappings are staged, and the answer must be the one whose EntityID matches.
            _b.Rows("Entity_TimeZone_Map", "TimeZone,EntityID", "Asia/Tokyo,5", "Europe/London,6");

            Assert.Contains(">Europe/London<", Call("DB_get_EntityTimeZoneMap", "<EntityID>6</EntityID>"));
        }

        // Online with EnableTimezone: the business date with the time now in the entity's zone (Kolkata, +05:30), or in UTC.
        [Theory]
        [InlineData(false, 330)]
        [InlineData(true, 0)]
        public void GetBusinessDateTime_AppendsTheTimeInTheEntitysZone(bool utc, int minutes)
        {
            _b.Settings("EnableTimezone,Y,239,N");
            _b.Rows("Entity_System_State", "Current_Value,Entity_Id", "ONLINE,239");
            _b.Rows("PelroRio_Trade_Date", "FTD_Transaction_Date,FTD_Entity_ID", "05-Mar-2026,239");
            _b.Rows("Entity_TimeZone_Map", "TimeZone,EntityID", "Asia/Kolkata,239");

            string body = Call("GetBusinessDateTime", "<I_lngEntityId>239</I_lngEntityId><NeedTimeInUTCMode>" + (utc ? "true" : "false") + "</NeedTimeInUTCMode>");

            // Takes the time that follows the business date. An empty match makes ParseExact
            // throw, which fails the test.
            string time = Regex.Match(body, @"Result>05-Mar-2026 (\d\d:\d\d:\d\d [AP]M)<").Groups[1].Value;
            // The expected time is built from UTC now, so it does not depend on the host's zone:
            // 330 minutes for Kolkata, 0 in UTC mode.
            TimeSpan expected = DateTime.UtcNow.AddMinutes(minutes).TimeOfDay;
            double gap = (DateTime.ParseExact(time, "hh:mm:ss tt", CultureInfo.InvariantCulture).TimeOfDay - expected).TotalSeconds;
            // Allows 30 seconds either way. A gap above 86370 (86400 - 30) is the same closeness
            // across midnight, when one of the times has wrapped to the next day.
            Assert.True(Math.Abs(gap) < 30 || Math.Abs(gap) > 86370, body + " / " + expected);
        }

        [Fact]
        public void GetBusinessDateTime_OfflineTakesTheDatabaseShiftedDate()
        {
            _b.Rows("Entity_System_State", "Current_Value,Entity_Id", "OFFLINE,240");
            // Offline, the date comes from the database function, whose answer is staged here.
            _b.Rows("ShiftDateNextOrKeepSame", "D", "06-Mar-2026 12:00:00 AM");

            Assert.Contains("GetBusinessDateTimeResult>06-Mar-2026 12:00:00 AM<", Call("GetBusinessDateTime", "<I_lngEntityId>240</I_lngEntityId><NeedTimeInUTCMode>false</NeedTimeInUTCMode>"));
            Assert.Contains("select dbo.ShiftDateNextOrKeepSame('240')", _b.SqlOutput);
        }

        [Fact]
        public void IsSystemOnline_ReadsTheStateRegardlessOfCase()
        {
            // Entity 5's state is lower-case online, and it must still count as online.
            _b.Rows("Entity_System_State", "Current_Value,Entity_Id", "online,5", "OFFLINE,6");

            Assert.Contains("IsSystemOnlineResult>true<", Call("IsSystemOnline", "<HomeEntityId>5</HomeEntityId>"));
            Assert.Contains("IsSystemOnlineResult>false<", Call("IsSystemOnline", "<HomeEntityId>6</HomeEntityId>"));
        }

        // The writers that pass their arguments to one procedure: InsertEntityTimezone, UpdateEntityTimezone (without the creator), Update_Entity_Data (update_sys).
        [Fact]
        public void ProcedureWriters_PassTheirArguments()
        {
            // Both timezone calls share these members. There is no Updated_By among them, so the
            // update sends @updated_by=NULL.
            string details = "<a:Active_YN>Y</a:Active_YN><a:Created_By>ops</a:Created_By><a:EntityID>5</a:EntityID><a:ID>9</a:ID><a:Offset>05:30</a:Offset>";

            Assert.Contains("Result>true<", Call("InsertEntityTimezone", "<InsertData " + Dc + ">" + details + "</InsertData>"));
            Assert.Contains("Result>true<", Call("UpdateEntityTimezone", "<UpdateData " + Dc + ">" + details + "</UpdateData>"));
            Assert.Contains("Result>true<", Call("Update_Entity_Data", "<entid>5</entid><sysobj>SYSTEM</sysobj><Current_Value>ONLINE</Current_Value><Updated_By>ops</Updated_By>"));
            string sql = _b.SqlOutput;
            Assert.Contains("InsertEntityTimezone @entityId=5", sql);
            Assert.Contains("@created_by=ops", sql);
            Assert.Contains("@ID=9 @offset=05:30", sql);
            Assert.Contains("UpdateEntityTimezone @entityId=5 @trading_startTime=NULL @trading_endTime=NULL @active_yn=Y @remark=NULL @updated_by=NULL", sql);
            Assert.Contains("update_sys @EntityID=5 @SystemObject=SYSTEM", sql);
            Assert.Contains("@CurrentValue=ONLINE", sql);
        }

        [Fact]
        public void DeleteEntityTimezone_DeletesTheRowsOfTheIds()
        {
            // The ids are a string array in the serialization arrays namespace. The second one
            // holds a quote.
            Call("DeleteEntityTimezone", "<selectedIDS xmlns:r=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"><r:string>3</r:string><r:string>o'4</r:string></selectedIDS>");

            // The quote is doubled ('o''4'), and the pattern allows any whitespace between the
            // parts of the list.
            Assert.Matches(@"DELETE FROM PelroRioCommon..Entity_Timezone_Master\s+WHERE ETM_ID IN\(\s+'3'\s+,\s+'o''4'\s+\)", _b.SqlOutput);
        }

        [Fact]
        public void GetServerDateTime_AnswersTheDatabaseTime()
        {
            _b.Rows("GETDATE", "D:datetime", "2026-03-05 10:00:00");

            // The staged GETDATE value comes back in ISO form with no zone suffix.
            Assert.Contains("GetServerDateTimeResult>2026-03-05T10:00:00<", Call("GetServerDateTime", ""));
        }

        // false: to local time (the server's, UTC here); true: to UTC.
        [Theory]
        [InlineData("2026-03-05T10:00:00+05:30", true, "2026-03-05T04:30:00Z")]
        [InlineData("2026-03-05T04:30:00Z", false, "2026-03-05T04:30:00+00:00")]
        public void COnvertUTCToLocalDateAndInverse_ConvertsEitherWay(string value, bool invert, string expected)
        {
            // Worked: 10:00 at +05:30 is 04:30 UTC. The reverse keeps 04:30 and only the suffix
            // changes, because local time is UTC.
            Assert.Contains("Result>" + expected + "<", Call("COnvertUTCToLocalDateAndInverse", "<UTCdatetime>" + value + "</UTCdatetime><InvertFunction>" + (invert ? "true" : "false") + "</InvertFunction>"));
        }

        [Fact]
        public void get_DB_BusinessDate_AnswersTheTradeDateRowOrNothing()
        {
            // Verified_At is typed as datetime so that it serializes in ISO form. The unverified
            // date is left empty.
            _b.Rows("Pelrorio_Trade_Date", "FTD_Transaction_Date,FTD_Updated_By,FTD_Verified_By,FTD_Verified_At:datetime,FTD_Unverifiedtransaction_Date,FTD_Entity_ID:bigint",
                "05-Mar-2026,ops,chk,2026-03-05 10:00:00,,7");

            string body = Call("get_DB_BusinessDate", "<I_Entity_ID>7</I_Entity_ID>");
            Assert.Contains("FTD_Transaction_Date>05-Mar-2026<", body);
            Assert.Contains("FTD_Verified_At>2026-03-05T10:00:00<", body);

            // Entity 8 has no row, so the result element is sent as nil.
            Assert.Matches("get_DB_BusinessDateResult[^>]* i:nil=\"true\"", Call("get_DB_BusinessDate", "<I_Entity_ID>8</I_Entity_ID>"));
        }

        [Fact]
        public void DB_Update_Next_Business_Date_SetsTheNextDateAndLogsItByTheUser()
        {
            Assert.Contains("Result>true<", Call("DB_Update_Next_Business_Date", "<iEntityId>7</iEntityId><sGlobal_NextBusiness_Date>09-Mar-2026</sGlobal_NextBusiness_Date><LoginID>ops</LoginID>"));
            string sql = _b.SqlOutput;
            Assert.Contains("SET  FTD_Next_Transaction_Date='09-Mar-2026' WHERE FTD_Entity_ID ='7'", sql);
            // The log row's sequence is written as an empty string, under the login user.
            Assert.Contains("'' as FTD_Sequence_ID,getdate(),'ops','U',", sql);
            Assert.Contains("COMMIT TRANSACTION", sql);
        }

        [Fact]
        public void set_BusinessDate_SetsTheDateAndMirrorsItIntoFxTradeDate()
        {
            Assert.Contains("Result>true<", Call("set_BusinessDate", "<Entity_ID>7</Entity_ID><obj " + Dc + "><a:FTD_Transaction_Date>06-Mar-2026</a:FTD_Transaction_Date><a:FTD_Updated_By>ops</a:FTD_Updated_By><a:FTD_Verifed_Remark>ok</a:FTD_Verifed_Remark></obj>"));
            string sql = _b.SqlOutput;
            Assert.Contains("SET  FTD_Previous_date=FTD_Transaction_date ,FTD_Transaction_date='06-Mar-2026'", sql);
            Assert.Contains(",FTD_Verified_Remark='ok'", sql);
            // No sysobjects row is staged here, yet the mirror into Fx_Trade_Date is still
            // expected, unlike the roll above.
            Assert.Contains("UPDATE PelroRioDCD..Fx_Trade_Date WITH(ROWLOCK) SET  Transaction_Date= FTD.FTD_Transaction_Date", sql);
        }

        [Fact]
        public void Insert_NewRecord_InsertsAVerifiedTradeDate()
        {
            Assert.Contains("Result>true<", Call("Insert_NewRecord", "<iEntityId>7</iEntityId><Dtp_NewBusiness_Date>05-Mar-2026</Dtp_NewBusiness_Date><iRemark>new</iRemark><iUserID>ops</iUserID><iNextDate>06-Mar-2026</iNextDate>"));
            // The new date fills three date columns, and the row is written as autoverified by the
            // user.
            Assert.Contains(",7,'05-Mar-2026','05-Mar-2026','05-Mar-2026','new','Autoverified','Y','Y', 'ops',GETDATE ()", _b.SqlOutput);
        }

        [Fact]
        public void Delete_Record_DeletesTheEntitysZoneMapping()
        {
            Assert.Contains("Result>true<", Call("Delete_Record", "<entityid>5</entityid>"));
            Assert.Contains("DELETE FROM PelroRioCommon..Entity_TimeZone_Map  WHERE EntityID='5'", _b.SqlOutput);
        }

        [Fact]
        public void DB_Add_New_Entity_TimeZone_Map_InsertsOrUpdatesByModeAndIgnoresOtherModes()
        {
            // The data carries both creator and updater, and mode picks which of them the SQL
            // uses.
            string data = "<add_data " + Dc + "><a:Created_By>ops</a:Created_By><a:EntityID>5</a:EntityID><a:TimeZone>Asia/Tokyo</a:TimeZone><a:Updated_By>ops</a:Updated_By></add_data>";

            Call("DB_Add_New_Entity_TimeZone_Map", data + "<mode>Insert</mode>");
            // An insert uses the creator and the EntityID unquoted.
            Assert.Matches(@"\(TimeZone,EntityID,Created_By,Created_At\) VALUES\s+\('Asia/Tokyo' ,\s+5,\s+'ops',", _b.SqlOutput);
            Call("DB_Add_New_Entity_TimeZone_Map", data + "<mode>Update</mode>");
            Assert.Matches(@"SET  TimeZone='Asia/Tokyo'\s+, Updated_By ='ops'\s+,Updated_At = .*\s+WHERE EntityID= 5", _b.SqlOutput);

            // The check below needs the earlier modes' SQL gone.
            _b.ClearRows();
            // Any other mode still answers true but sends nothing that touches the map.
            Assert.Contains("Result>true<", Call("DB_Add_New_Entity_TimeZone_Map", data + "<mode>View</mode>"));
            Assert.DoesNotContain("Entity_TimeZone_Map", _b.SqlOutput);
        }
    }
}
