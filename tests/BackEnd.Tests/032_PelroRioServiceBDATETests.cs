/*
 * Checks the business date service over SOAP: each test stages table rows through the shared
 * fixture, calls one operation, and checks both the answer and the SQL the service ran
 * (`SqlOutput`). Maker (BZDTMT), checker (BZDTVY) and BZDTMS modes decide which dates, names and
 * remarks are read or written. `SetBusinessDate` goes one of two ways. With
 * `sUseStoredProcedureForTimezone` set to Y or YES, it calls the rollover procedure. Otherwise it
 * updates or inserts the entity's trade date row and then writes a log row.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>032_PelroRioServiceBDATE: the business date service (maker BZDTMT, checker BZDTVY, BZDTMS), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class BDateTests
    {
        /// <summary>
        /// Namespace prefix `a` for the data contract members nested in a request, such as the
        /// trade date row in `Set`.
        /// </summary>
        private const string Ns = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Service.BDATE\"";
        private readonly BackEndFixture _b;

        public BDateTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Posts one operation to the service's `BDate` endpoint on the `IBDate` contract and fails
        /// the test with the answer text unless the status is HTTP 200.
        /// </summary>
        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("032_PelroRioServiceBDATE", "BDate"), "IBDate", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        /// <summary>SetBusinessDate for entity 7 (its row's FTD_Entity_ID too), maker mk and checker ck.</summary>
        private string Set(string mode, string useProcedure, string autoVerify)
        {
            // The row carries distinct maker and checker values (mk/roll versus ck/ok), so the SQL
            // shows which pair each mode sends; the unverified date and `Transaction_Date` are the
            // same day in two formats.
            return Call("SetBusinessDate", "<I_lngEntityId>7</I_lngEntityId><I_strActionMode>" + mode + "</I_strActionMode><sUseStoredProcedureForTimezone>"
                + useProcedure + "</sUseStoredProcedureForTimezone><i_udtPelroRio_Trade_Date " + Ns + "><a:FTD_Entity_ID>7</a:FTD_Entity_ID>"
                + "<a:FTD_Remark>roll</a:FTD_Remark><a:FTD_Unverifiedtransaction_Date>2026-03-06</a:FTD_Unverifiedtransaction_Date><a:FTD_Updated_By>mk</a:FTD_Updated_By>"
                + "<a:FTD_Verifed_Remark>ok</a:FTD_Verifed_Remark><a:FTD_VerifiedYN>Y</a:FTD_VerifiedYN><a:FTD_Verified_By>ck</a:FTD_Verified_By>"
                + "<a:Transaction_Date>06-Mar-2026</a:Transaction_Date></i_udtPelroRio_Trade_Date><sAutoVerifyBusinessDateRollover>" + autoVerify
                + "</sAutoVerifyBusinessDateRollover>");
        }

        [Fact]
        public void GetBDateLogCount_AnswersTheEntitysCountOfToday()
        {
            // Entity 7 has two log rows and entity 8 one, so a count of 2 shows the entity filter
            // was applied.
            _b.Rows("Pelrorio_Trade_Date_Log", "FTD_ID:int,FTD_Entity_ID:bigint", "1,7", "2,7", "3,8");

            // Nested elements may come back under the serializer's own prefix `d4p1`, so it is
            // renamed to `a` before matching.
            Assert.Contains("<a:Cnt1>2</a:Cnt1>", Call("DB_GET_BDate_LogCount", "<I_Entity_ID>7</I_Entity_ID>").Replace("d4p1:", "a:"));
            // Style 101 turns today into a date-only text and back, so the count covers rows from
            // midnight of the current day.
            Assert.Contains("= Convert(DateTime, Convert(VarChar, getdate(), 101))  AND FTD_Entity_ID= @FTD_Entity_ID @FTD_Entity_ID=7", _b.SqlOutput);
        }

        [Fact]
        public void GetBDate_AnswersThePendingDateAsTheTransactionDateOnlyToTheChecker()
        {
            _b.Rows("Pelrorio_Trade_Date", "Transaction_Date,FTD_Updated_By,FTD_Entity_ID:bigint", "06-Mar-2026,mk,7");

            // In checker mode the pending (unverified) date is answered as `Transaction_Date`; the
            // second call in maker mode is only there to put its SELECT into the SQL output.
            string body = Call("DB_GET_BDate", "<I_Entity_ID>7</I_Entity_ID><g_AP_Mode>BZDTVY</g_AP_Mode>").Replace("d4p1:", "a:");
            Call("DB_GET_BDate", "<I_Entity_ID>7</I_Entity_ID><g_AP_Mode>BZDTMT</g_AP_Mode>");

            Assert.Contains("<a:FTD_Updated_By>mk</a:FTD_Updated_By>", body);
            Assert.Contains("<a:Transaction_Date>06-Mar-2026</a:Transaction_Date>", body);
            // The checker's query, which aliases the unverified date as the transaction date.
            Assert.Contains("SELECT FTD_Unverifiedtransaction_Date  as Transaction_Date,FTD_Updated_By,FTD_Verified_By ,FTD_Verified_At,FTD_Next_Transaction_Date FROM", _b.SqlOutput);
            // The maker's query, which answers the stored transaction date.
            Assert.Contains("SELECT FTD_Transaction_Date as  Transaction_Date,FTD_Updated_By,FTD_Verified_By,FTD_Verified_At,FTD_Unverifiedtransaction_Date,", _b.SqlOutput);
        }

        [Fact]
        public void SetBusinessDate_ByProcedure_SendsTheCheckersOrTheMakersNameAndRemark()
        {
            // Y and YES both select the procedure path; the third call uses auto-verify Y with
            // BZDTMS.
            Assert.Contains("SetBusinessDateResult>true<", Set("BZDTVY", "Y", "N"));
            Assert.Contains("SetBusinessDateResult>true<", Set("BZDTMT", "YES", "N"));
            Set("BZDTMS", "Y", "Y");

            string sql = _b.SqlOutput;
            // Checker mode sends the verifier `ck` and the verified remark `ok`; maker mode below
            // sends `mk` and `roll`; BZDTMS sends neither name nor remark.
            Assert.Contains("EXEC USP_Rollover_BusinessDate @EntityId=7 @Transaction_Date=06-Mar-2026 @LoginId=ck @Remark=ok @AutoVerifyYN=N @VerifyYN=Y @ActionMode=BZDTVY", sql);
            Assert.Contains("@LoginId=mk @Remark=roll @AutoVerifyYN=N @VerifyYN=Y @ActionMode=BZDTMT", sql);
            Assert.Contains("@Transaction_Date=06-Mar-2026 @AutoVerifyYN=Y @VerifyYN=Y @ActionMode=BZDTMS", sql);
            // On the procedure path the service writes no table itself.
            Assert.DoesNotContain("UPDATE", sql);
        }

        /// <summary>
        /// "yes" in lower case still counts as auto-verify: the maker's update then also moves the
        /// transaction date and marks the row verified as Autoverified.
        /// </summary>
        [Theory]
        [InlineData("BZDTMT", "N", "SET FTD_Previous_date= FTD_Transaction_date  ,FTD_UnverifiedTransaction_Date=@FTD_Unverifiedtransaction_Date", " ,FTD_VerifiedYN= 'N',")]
        [InlineData("BZDTMT", "yes", " ,FTD_Transaction_date = @FTD_Unverifiedtransaction_Date  ,FTD_VerifiedYN= 'Y' ,FTD_Verified_Remark='Autoverified',", "@FTD_Unverifiedtransaction_Date=06-Mar-2026")]
        [InlineData("BZDTVY", "N", "FTD_Transaction_date = FTD_UnverifiedTransaction_Date,  FTD_Verified_Remark=@FTD_Remark,", "@FTD_VerifiedYN=Y @FTD_Remark=ok @FTD_Verified_By=ck")]
        [InlineData("BZDTMS", "Y", "SET FTD_Previous_date= FTD_Transaction_date,  FTD_Transaction_date=@Transaction_Date,", "WHERE FTD_Entity_ID='7'")]
        [InlineData("BZDTMS", "N", "SET FTD_UnverifiedTransaction_Date=@Transaction_Date,", "FTD_Verified_At=NULL")]
        public void SetBusinessDate_Directly_UpdatesTheEntitysRowByModeThenAuditsIt(string mode, string autoVerify, string set, string more)
        {
            // An existing row for entity 7 makes each mode update it rather than insert.
            _b.Rows("PelroRio_Trade_Date", "FTD_Transaction_Date,FTD_Entity_ID:int", "05-Mar-2026,7");

            Assert.Contains("SetBusinessDateResult>true<", Set(mode, "N", autoVerify));

            string sql = _b.SqlOutput;
            Assert.Contains(set, sql);
            Assert.Contains(more, sql);
            // Every direct update is followed by a log copy of the row, done as `mk` with type U.
            Assert.Contains("PelroRio_Trade_Date_Log WITH (ROWLOCK)", sql);
            Assert.Contains("@FTD_ActionDoneBy=mk @FTD_IUDType=U", sql);
        }

        [Fact]
        public void SetBusinessDate_Directly_InsertsAMakersFirstDateAndRefusesToVerifyNone()
        {
            // With no row staged, checker mode has nothing to verify: it answers false and writes
            // no log.
            Assert.Contains("SetBusinessDateResult>false<", Set("BZDTVY", "N", "Y"));
            Assert.DoesNotContain("PelroRio_Trade_Date_Log", _b.SqlOutput);

            // Maker mode with no row inserts one; the first value is NULL without auto-verify and
            // the date itself with auto-verify, then an insert log (type I) follows.
            Assert.Contains("SetBusinessDateResult>true<", Set("BZDTMT", "N", "N"));
            Assert.Contains("SetBusinessDateResult>true<", Set("BZDTMT", "N", "Y"));
            string sql = _b.SqlOutput;
            Assert.Contains("VALUES   (  NULL,  @Transaction_Date,", sql);
            Assert.Contains("VALUES   (  @Transaction_Date,  @Transaction_Date,", sql);
            Assert.Contains("@FTD_Entity_ID=7 @Transaction_Date=06-Mar-2026 @FTD_Remark=roll @FTD_Updated_By=mk", sql);
            Assert.Contains("@FTD_ActionDoneBy=mk @FTD_IUDType=I", sql);
        }

        [Fact]
        public void UpdateNextLocalRolloverDateTime_SetsTheEntitysTimezoneRow()
        {
            // The plain date-time text is bound as a date-time parameter and shows in ISO form in
            // the SQL.
            string body = Call("DB_update_Next_Local_Rollover_DateTime", "<I_lngEntityId>7</I_lngEntityId><I_strNext_Local_Rollover_DateTime>2026-03-06 17:00:00</I_strNext_Local_Rollover_DateTime>");

            Assert.Contains("DB_update_Next_Local_Rollover_DateTimeResult>true<", body);
            Assert.Contains("Entity_Timezone_Master  WITH (ROWLOCK)   SET   Next_Local_Rollover_Date=@I_strNext_Local_Rollover_DateTime  WHERE ETM_EntityID =@FTD_Entity_ID @FTD_Entity_ID=7 @I_strNext_Local_Rollover_DateTime=2026-03-06T17:00:00", _b.SqlOutput);
        }

        [Fact]
        public void UpdateNextBusinessDate_StoresTheDateInTheDateFormatAndAuditsIt()
        {
            // 2026-03-09 is stored as 09-Mar-2026; "next monday" does not parse, and the parameter
            // is left empty instead of failing the call.
            Assert.Contains("DB_Update_Next_Business_DateResult>true<", Call("DB_Update_Next_Business_Date", "<iEntityId>7</iEntityId><userID>ops</userID><sGlobal_NextBusiness_Date>2026-03-09</sGlobal_NextBusiness_Date>"));
            Call("DB_Update_Next_Business_Date", "<iEntityId>7</iEntityId><userID>ops</userID><sGlobal_NextBusiness_Date>next monday</sGlobal_NextBusiness_Date>");

            string sql = _b.SqlOutput;
            Assert.Contains("SET FTD_Next_Transaction_Date=@sGlobal_NextBusiness_Date  WHERE FTD_Entity_ID = @FTD_Entity_ID @FTD_Entity_ID=7 @sGlobal_NextBusiness_Date=09-Mar-2026", sql);
            // A text that is no date is stored empty.
            Assert.Contains("@FTD_Entity_ID=7 @sGlobal_NextBusiness_Date= ", sql);
            Assert.Contains("@FTD_ActionDoneBy=ops @FTD_IUDType=U", sql);
        }

        [Fact]
        public void AuditTrail_CopiesTheRowWithTheNextDateWhereTheTableHasIt()
        {
            // Audit of an update for entity 7 by `ops`; the first call runs before any
            // `SysColumns` row is staged, so the next-date column is left out.
            string audit = "<I_strIUDFlag>U</I_strIUDFlag><I_strEntityId>7</I_strEntityId><userID>ops</userID>";
            Assert.Contains("get_AuditTrail_SQLResult>true<", Call("get_AuditTrail_SQL", audit));
            Assert.DoesNotContain(" ,FTD_Next_Transaction_Date", _b.SqlOutput);

            // Once `SysColumns` reports `FTD_Next_Transaction_Date`, the column is added to both
            // the insert list and the copied SELECT.
            _b.Rows("SysColumns", "COLUMN_NAME", "FTD_Next_Transaction_Date");
            Call("get_AuditTrail_SQL", audit);
            string sql = _b.SqlOutput;
            Assert.Contains("FTD_Verified_At  ,FTD_Next_Transaction_Date )", sql);
            Assert.Contains("FTD_Verified_By, FTD_Verified_At   ,FTD_Next_Transaction_Date   FROM", sql);
            // The audit id is one more than the largest so far, or 1 when the log is empty.
            Assert.Contains("SELECT (SELECT CASE WHEN MAX(FTD_AuditID) IS NULL THEN 1 ELSE MAX(FTD_AuditID) + 1 END FROM", sql);
        }
    }
}
