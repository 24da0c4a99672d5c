/*
 * Exercises the pricing holidays maker-checker SOAP service: it reads channels and windows, saves
 * and verifies windows, checks for overlaps and reads the audit log. Each test seeds the fixture's
 * tables, calls an operation through Call, and checks the XML answer together with the SQL text in
 * SqlOutput. Queue builds one full window that both the maker's save and the checker's verify
 * send. Report builds the log filter whose flags choose which change kinds and logins the query
 * keeps.
 */
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>195_PelroRioServicesPricingHolidays: the pricing holidays maker-checker service (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PricingHolidaysTests
    {
        private readonly BackEndFixture _b;

        public PricingHolidaysTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            // Every call targets the PricingHolidays endpoint under the IPricingHolidays contract;
            // only the operation and the body vary.
            var (status, answer) = _b.Soap(_b.Address("195_PelroRioServicesPricingHolidays", "PricingHolidays"), "IPricingHolidays", operation, body);
            return ((int)status, answer);
        }

        // One holiday window, every member in the contract's order.
        private static string Queue()
        {
            // Each entry is name=value and is split at '=' into an element name and its text, so
            // an entry with nothing after '=' (Verified_By, Rejected_By) yields an empty element;
            // the array order is the element order.
            string[] members =
            {
                "ID=H1", "Entity_Id=45", "Segment=FX", "Channel=WEB", "Purpose_Code=P1", "Start_Date=2026-12-24T00:00:00", "End_Date=2026-12-26T00:00:00",
                "Start_Time=09:00", "End_Time=17:00", "Pricing_Mode=MANUAL", "AllowManual_RFQ=Y", "Created_At=2026-12-14T00:00:00", "Created_By=maker",
                "Updated_At=2026-12-14T00:00:00", "Updated_By=maker", "Verify_YN=N", "Verified_At=2026-12-14T00:00:00", "Verified_By=",
                "Rejected_YN=N", "Rejected_At=2026-12-14T00:00:00", "Rejected_By=", "DeletePendingYN=N"
            };
            // The wrapper holds a single DC_PricingHolidaysDetails item, so each procedure
            // receives a one-window table.
            return "<strAddQueue xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.PricingHolidays\"><d:DC_PricingHolidaysDetails>"
                + string.Concat(members.Select(m => m.Split('=')).Select(m => "<d:" + m[0] + ">" + m[1] + "</d:" + m[0] + ">"))
                + "</d:DC_PricingHolidaysDetails></strAddQueue>";
        }

        [Fact]
        public void GetPricingPermissionChannel_ListsTheEntitysSourceSystems()
        {
            // The ":bigint" suffix types SSM_ID; the test checks that both channels come back.
            _b.Rows("Source_System_Master", "SSM_ID:bigint,SSM_Code,SSM_Name", "3,WEB,Web channel", "4,MOB,Mobile");

            var (status, body) = Call("GetPricingPermissionChannel", "<EntityID>45</EntityID>");

            Assert.True(status == 200, body);
            Assert.Contains("SSM_ID>3<", body);
            Assert.Contains("SSM_Name>Mobile<", body);
            Assert.Contains("WHERE SSM_Entity_ID = @EntityID", _b.SqlOutput);
        }

        // The checker sees what is neither verified nor rejected, the viewer what is verified, any other mode all.
        [Fact]
        public void GetPricingPermissionDetail_FiltersByTheMode()
        {
            // Only the CHECKER answer is inspected; the VIEWER and MAKER calls are checked through
            // their SQL alone.
            _b.Rows("PricingHolidays", "ID,Segment,Channel,Start_Date:datetime,Start_Time,Verify_YN", "H1,FX,WEB,2026-12-24,09:00,N");

            var (status, body) = Call("GetPricingPermissionDetail", "<EntityID>45</EntityID><strMode>CHECKER</strMode>");
            Call("GetPricingPermissionDetail", "<EntityID>45</EntityID><strMode>VIEWER</strMode>");
            Call("GetPricingPermissionDetail", "<EntityID>45</EntityID><strMode>MAKER</strMode>");

            Assert.True(status == 200, body);
            Assert.Contains("ID>H1<", body);
            // A datetime column comes back in XML date-time form, with a zero time part.
            Assert.Contains("Start_Date>2026-12-24T00:00:00<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("and Verify_YN = 'N' and Rejected_YN= 'N'", sql);
            Assert.Contains("and Verify_YN = 'Y'", sql);
            // Counts occurrences by splitting: all three queries filter on the entity, but only
            // two (checker and viewer) add a Verify_YN clause, so MAKER sees every window.
            Assert.Equal(3, sql.Split(new[] { "Entity_Id =@EntityID" }, System.StringSplitOptions.None).Length - 1);
            Assert.Equal(2, sql.Split(new[] { "and Verify_YN" }, System.StringSplitOptions.None).Length - 1);
        }

        // The maker's save and the checker's verify/reject hand the windows as a table to their procedures.
        [Fact]
        public void SaveAndVerify_SendTheWindowsToTheirProcedures()
        {
            var (status, saved) = Call("InsertUpdatePricingPermission", "<EntityID>45</EntityID>" + Queue());
            var (_, verified) = Call("VerifyRejectPricingPermission", "<EntityID>45</EntityID><strMode>VERIFY</strMode>" + Queue());

            Assert.True(status == 200, saved);
            Assert.Contains("InsertUpdatePricingPermissionResult>true<", saved);
            Assert.Contains("VerifyRejectPricingPermissionResult>true<", verified);
            string sql = _b.SqlOutput;
            // The windows reach the procedure as a table-valued parameter, which the assertion
            // expects to find rendered after "[TVP".
            Assert.Contains("USP_InsertUpdatePricingHolidays @udtPricingHolidaysData=[TVP", sql);
            Assert.Contains("H1", sql);
            Assert.Contains("@EntityID=45", sql);
            Assert.Contains("USP_VerifiedRejectedPricingHolidays", sql);
            // The mode text VERIFY is passed unchanged as a procedure parameter.
            Assert.Contains("=VERIFY", sql);
        }

        // Another window of the same segment, channel and purpose that overlaps is a clash; none, no clash.
        [Fact]
        public void CheckDuplicate_IsTrueWhereAnOverlappingWindowStands()
        {
            string args = "<ID>H2</ID><Segment>FX</Segment><Channel>WEB</Channel><PurposeCode>P1</PurposeCode><EntityID>45</EntityID>"
                + "<minstartTime>2026-12-24 09:00</minstartTime><MaxendDate>2026-12-26 17:00</MaxendDate>";
            // A single seeded row answers the overlap query and gives true; reseeding with only
            // the header leaves the table empty and gives false.
            _b.Rows("PricingHolidays", "ID", "H1");
            var (status, clash) = Call("CheckDuplicate", args);
            _b.Rows("PricingHolidays", "ID");
            var (_, none) = Call("CheckDuplicate", args);

            Assert.True(status == 200, clash);
            Assert.Contains("CheckDuplicateResult>true<", clash);
            Assert.Contains("CheckDuplicateResult>false<", none);
            // The ID and both window bounds are bound as given, in their text form.
            Assert.Contains("@ID=H2 @minstartTime=2026-12-24 09:00 @MaxendDate=2026-12-26 17:00", _b.SqlOutput);
        }

        /// <summary>
        /// Only the date, insert and old-update flags vary, while delete and new-update stay false,
        /// so each call picks a subset of change kinds.
        /// </summary>
        private static string Report(string login, bool date, bool insert, bool updateOld) =>
            "<I_lngEntity>45</I_lngEntity><I_strLogin>" + login + "</I_strLogin><I_From_Date>01 Dec 2026</I_From_Date><I_To_Date>31 Dec 2026</I_To_Date>"
            + "<I_blnDateFlag>" + (date ? "true" : "false") + "</I_blnDateFlag><I_blnInsertFlag>" + (insert ? "true" : "false") + "</I_blnInsertFlag>"
            + "<I_blnDeleteFlag>false</I_blnDeleteFlag><I_blnUpdateOldFlag>" + (updateOld ? "true" : "false") + "</I_blnUpdateOldFlag><I_blnUpdateNewFlag>false</I_blnUpdateNewFlag>";

        // The audit log of the chosen change kinds, of one login or (All) every one, within the dates where asked.
        [Fact]
        public void PricingHolidaysLog_Rpt_ReadsTheChosenChanges()
        {
            _b.Rows("PricingHolidays_Log", "AuditID:bigint,ID,IUDType,Action,Old_New_Flag,AuditActionBy", "11,H1,I,Insert,New,maker");

            var (status, body) = Call("PricingHolidaysLog_Rpt", Report("maker", true, true, true));
            Call("PricingHolidaysLog_Rpt", Report("All", false, false, false));

            Assert.True(status == 200, body);
            Assert.Contains("AuditID>11<", body);
            Assert.Contains("Action>Insert<", body);
            string sql = _b.SqlOutput;
            // With insert and old-update on, the list holds 'IN' and 'UO' (IUDType plus
            // Old_New_Flag) and blank placeholders for the flags that are off; a named login adds
            // the AuditActionBy filter.
            Assert.Contains("in  (' ', 'IN','UO', ' ')  AND  AuditActionBy = @I_strLogin", sql);
            Assert.Contains("BETWEEN CONVERT(smalldatetime,@I_From_Date ,106)", sql);
            // With every flag off and the login All, only placeholders remain and no login or date
            // filter is added, yet the query still runs.
            Assert.Contains("WHERE Entity_Id = @I_lngEntity  AND IUDType + Old_New_Flag in  (' ',  ' ')  ORDER BY", sql);
        }

        // No log rows: no list.
        [Fact]
        public void PricingHolidaysLog_Rpt_WithoutRowsAnswersNone()
        {
            // The insert flag is on but no log rows are seeded, so the answer must contain no
            // PricingHolidaysLog_DTO element.
            var (status, body) = Call("PricingHolidaysLog_Rpt", Report("All", false, true, false));

            Assert.True(status == 200, body);
            Assert.DoesNotContain("PricingHolidaysLog_DTO", body);
        }
    }
}
