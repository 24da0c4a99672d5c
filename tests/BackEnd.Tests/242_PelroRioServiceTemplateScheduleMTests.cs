/*
 * Drives the template schedule master SOAP service through the shared BackEnd fixture. Each test
 * seeds the rows a procedure or table should answer with _b.Rows, calls one operation through
 * Call, then checks both the SOAP body and the SQL recorded in _b.SqlOutput. Inputs are often
 * padded with spaces, as " CPN " or " 42 ", while the expected SQL holds the trimmed value, so the
 * tests pin down trimming along with parameter names and order. Faults are checked as an HTTP 500
 * together with the absence of the procedure from the recorded SQL.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>242_PelroRioServiceTemplateScheduleM: the template schedule master service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    [ClearRowsAfterTest]
    public class TemplateScheduleMasterTests
    {
        /// <summary>
        /// The fixture of the "BackEnd" collection, handed in by xUnit; the tests use it to seed
        /// rows, to make SOAP calls and to read the recorded SQL.
        /// </summary>
        private readonly BackEndFixture _b;

        public TemplateScheduleMasterTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Answers the HTTP status and the SOAP body together and asserts nothing itself, so the
        /// fault test can expect 500 while the others check for 200.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("242_PelroRioServiceTemplateScheduleM", "TemplateScheduleMaster"), "ITemplateScheduleMaster", operation, body);
        }

        /// <summary>
        /// Builds the body shared by insert and update: id supplies the leading key element
        /// (Template_ID for an insert, TSM_Id for an update) and by supplies the audit elements,
        /// placed just before DateVisibilityYN; ScheduleCode is padded as " CPN " so the SQL
        /// assertions prove it was trimmed.
        /// </summary>
        private static string Schedule(string id, string by)
        {
            return id + "<ScheduleCode> CPN </ScheduleCode><Frequency>3M</Frequency><Active_YN>Y</Active_YN><Entity_Id>1</Entity_Id><Frequency_Source>F1</Frequency_Source>"
                + "<FixingDate_Mapping>FD</FixingDate_Mapping><SettlementDate_Mapping>SD</SettlementDate_Mapping><User_Facing_event>Y</User_Facing_event>"
                + "<Transaction_Code>TC</Transaction_Code><SettlementCurrency>USD</SettlementCurrency><IntermediateCurrency>EUR</IntermediateCurrency>"
                + "<ResetLag>2</ResetLag><ScheduleConfig>C</ScheduleConfig><DayBasis>ACT/360</DayBasis>" + by + "<DateVisibilityYN>N</DateVisibilityYN>";
        }

        /// <summary>FilteredData, getFrequencySourceDisplayNames and getDateMapping each pass their arguments to one procedure and answer its rows.</summary>
        [Fact]
        public void ProcedureReads_AnswerTheRowsOfTheirProcedure()
        {
            // TSM_Id is declared bigint, so the answer is checked for the plain number 42.
            _b.Rows("usp_Get_Template_Schedule_Master_DataTable", "TSM_Id:bigint,TSM_Template_Name,TSM_ScheduleCode", "42,Autocall,CPN");
            _b.Rows("UCP_FetchTemplateScheduleFrequencySource_CSharpRuleEngine", "Field_Display_Name,Field_Name", "Coupon Freq,UDF_1");
            _b.Rows("UCP_FetchTemplateScheduleDateMappings_CSharpRuleEngine", "Field_Display_Name,Field_Name", "Fixing Date,UDF_7");

            // Template_Name is sent padded, and the SQL assertion below expects it trimmed and
            // placed ahead of @Scheme_Name.
            var (status, filtered) = Call("FilteredData", "<Template_Name> Autocall </Template_Name><Scheme_Name>EQ</Scheme_Name>");
            var (_, sources) = Call("getFrequencySourceDisplayNames", "<TemplateID>1025</TemplateID>");
            var (_, dates) = Call("getDateMapping", "<TemplateID>1026</TemplateID>");

            // The message argument shows the body whenever the status is not 200.
            Assert.True(200 == (int)status, filtered);
            Assert.Contains("TSM_Id>42<", filtered);
            Assert.Contains("TSM_ScheduleCode>CPN<", filtered);
            Assert.Contains("Field_Name>UDF_1<", sources);
            Assert.Contains("Field_Name>UDF_7<", dates);
            // The SQL of all three calls is read at once, so each assertion only needs its
            // procedure and arguments to appear somewhere in the recorded output.
            string sql = _b.SqlOutput;
            Assert.Contains("usp_Get_Template_Schedule_Master_DataTable @Template_Name=Autocall @Scheme_Name=EQ", sql);
            Assert.Contains("UCP_FetchTemplateScheduleFrequencySource_CSharpRuleEngine @TemplateID=1025", sql);
            Assert.Contains("UCP_FetchTemplateScheduleDateMappings_CSharpRuleEngine @TemplateID=1026", sql);
        }

        [Fact]
        public void FilteredData_WithoutATemplateNameIsAFault()
        {
            // With no Template_Name element at all, the service must answer 500 and never reach
            // the procedure.
            var (status, body) = Call("FilteredData", "<Scheme_Name>EQ</Scheme_Name>");

            Assert.Equal(500, (int)status);
            Assert.DoesNotContain("usp_Get_Template_Schedule_Master_DataTable", _b.SqlOutput);
        }

        [Fact]
        public void getSchemeCodes_ListsTheSchemes()
        {
            // Two rows are seeded so that the answer is checked to list both schemes.
            _b.Rows("Scheme_Codes", "Scheme_Name", "EQ", "FX");

            var (status, body) = Call("getSchemeCodes", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Scheme_Name>EQ<", body);
            Assert.Contains("Scheme_Name>FX<", body);
        }

        [Fact]
        public void getTemplateName_ListsTheTemplatesOfTheActiveScheme()
        {
            _b.Rows("Template_Master", "Template_Name", "Autocall");

            var (status, body) = Call("getTemplateName", "<Scheme_Name>EQ</Scheme_Name>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Template_Name>Autocall<", body);
            // The recorded text puts the query before its parameters, so this single match covers
            // the end of the WHERE clause, its active-only filter and the scheme value EQ.
            Assert.Contains("where scheme_name = @Scheme_Name and Active_YN = 'Y') @Scheme_Name=EQ", _b.SqlOutput);
        }

        [Fact]
        public void getFrequencySource_GivesTheFieldOfTheDisplayNameElseNull()
        {
            _b.Rows("UDF_META_DATA", "Field_Name,Field_Display_Name,Template_Id", "UDF_3,Coupon Freq,1025");

            // The display name is padded while the seeded row has none, so a match shows the name
            // is trimmed before the lookup; the second call has no matching row, and its response
            // element must still come back, only without UDF_3.
            var (status, found) = Call("getFrequencySource", "<TemplateID>1025</TemplateID><Field_Display_Name> Coupon Freq </Field_Display_Name>");
            var (_, none) = Call("getFrequencySource", "<TemplateID>1025</TemplateID><Field_Display_Name>Other</Field_Display_Name>");

            Assert.True(200 == (int)status, found);
            Assert.Contains("getFrequencySourceResult>UDF_3<", found);
            Assert.DoesNotContain("UDF_3", none);
            Assert.Contains("getFrequencySourceResponse", none);
        }

        [Fact]
        public void getFrequencyCodes_ListsTheFrequencies()
        {
            _b.Rows("Frequency_Master", "Frequency_Name", "3M");

            var (status, body) = Call("getFrequencyCodes", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Frequency_Name>3M<", body);
        }

        [Fact]
        public void getTemplateID_GivesTheIdOfTheNameElseEmpty()
        {
            _b.Rows("Template_Master", "Template_Id,Template_Name", "1025,Autocall");

            var (status, found) = Call("getTemplateID", "<Template_Name>Autocall</Template_Name>");
            var (_, none) = Call("getTemplateID", "<Template_Name>Other</Template_Name>");

            Assert.True(200 == (int)status, found);
            Assert.Contains("getTemplateIDResult>1025<", found);
            // Replace folds an open and close pair into the self-closed form with a space, so an
            // empty result passes in either form.
            Assert.Contains("<getTemplateIDResult />", none.Replace("<getTemplateIDResult></getTemplateIDResult>", "<getTemplateIDResult />"));
        }

        [Fact]
        public void DB_InsertData_TSM_SavesTheTrimmedScheduleByItsProcedure()
        {
            // The insert sends Created_By and Created_At, but only @Created_By is asserted.
            var (status, body) = Call("DB_InsertData_TSM", Schedule("<Template_ID>1025</Template_ID>", "<Created_By>ops</Created_By><Created_At>x</Created_At>"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_InsertData_TSMResult>true<", body);
            // The parameters are checked in two runs: the leading keys with the trimmed CPN, then
            // the tail from DayBasis to DateVisibilityYN, which shows the creator is sent between
            // those two.
            Assert.Contains("usp_Insert_Template_Schedule_Master_DataTable @Template_ID=1025 @ScheduleCode=CPN @Frequency=3M @Active_YN=Y", _b.SqlOutput);
            Assert.Contains("@DayBasis=ACT/360 @Created_By=ops @DateVisibilityYN=N", _b.SqlOutput);
        }

        [Fact]
        public void DB_UpdateData_TSM_SavesTheScheduleByItsProcedure()
        {
            var (status, body) = Call("DB_UpdateData_TSM", Schedule("<TSM_Id>42</TSM_Id>", "<Updated_By>ops</Updated_By><Updated_At>x</Updated_At>"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_UpdateData_TSMResult>true<", body);
            Assert.Contains("usp_Update_Template_Schedule_Master_DataTable @TSM_ID=42 @ScheduleCode=CPN", _b.SqlOutput);
            // The update's audit parameter is named @UpdatedBy, without the underscore the request
            // element carries.
            Assert.Contains("@UpdatedBy=ops", _b.SqlOutput);
        }

        [Fact]
        public void DB_DeleteData_TSM_DeletesANumericIdOnly()
        {
            // A padded " 42 " is accepted and deleted, while "4a" must answer false and must not
            // reach the SQL at all.
            var (status, body) = Call("DB_DeleteData_TSM", "<TSM_Id> 42 </TSM_Id>");
            var (_, bad) = Call("DB_DeleteData_TSM", "<TSM_Id>4a</TSM_Id>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_DeleteData_TSMResult>true<", body);
            Assert.Contains("DB_DeleteData_TSMResult>false<", bad);
            string sql = _b.SqlOutput;
            // The delete statement names the table with a two-dot prefix and carries the id inline
            // as 42.
            Assert.Contains("..Template_Schedule_Master", sql);
            Assert.Contains("where TSM_Id = 42", sql);
            Assert.DoesNotContain("4a", sql);
        }
    }
}
