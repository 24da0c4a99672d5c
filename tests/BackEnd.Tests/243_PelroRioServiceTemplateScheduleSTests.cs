/*
 * Drives the template schedule subcodes SOAP service through the shared fixture. Each test seeds
 * procedure or table rows with _b.Rows, calls one operation, and checks the answer together with
 * the SQL recorded in _b.SqlOutput. The Codes and Rest constants build the insert and update
 * bodies around a padded parent code, so the SQL assertions also prove trimming. A missing parent
 * code is checked as a 500 with no procedure call. Among the misses, getTemplateID must answer -1,
 * and a mutation factor read without rows must come back with no fields.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>243_PelroRioServiceTemplateScheduleS: the template schedule subcodes service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    [ClearRowsAfterTest]
    public class TemplateScheduleSubcodesTests
    {
        private readonly BackEndFixture _b;

        public TemplateScheduleSubcodesTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Gives back the status and the body untouched; each test checks the status it expects.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("243_PelroRioServiceTemplateScheduleS", "TemplateScheduleSubcodes"), "ITemplateScheduleSubcodes", operation, body);
        }

        private const string Codes = "<TSS_ParentCode> CPN </TSS_ParentCode><TSS_SubCode>KO</TSS_SubCode>";
        /// <summary>
        /// Shared tail for insert and update, with a negative fixing offset that the insert's SQL
        /// is checked to carry as -2.
        /// </summary>
        private const string Rest = "<TSS_Fixing_Offset>-2</TSS_Fixing_Offset><TSS_Settlement_Offset>3</TSS_Settlement_Offset><TSS_Subcode_Type>T</TSS_Subcode_Type>"
            + "<TSS_MutationFactor>1.5</TSS_MutationFactor><TSS_MutationFloorLimit>0.5</TSS_MutationFloorLimit>";

        /// <summary>fillGrid_TemplateScheduleSubcodes and getMutationFactorUDFNames each pass their arguments to one procedure and answer its rows.</summary>
        [Fact]
        public void ProcedureReads_AnswerTheRowsOfTheirProcedure()
        {
            // TSS_Id and TSS_Fixing_Offset are declared int, so the answer is checked for 7 and -2
            // as numbers.
            _b.Rows("usp_Get_SubCodesTable_For_TSS", "TSS_Id:int,TSS_SubCode,TSS_Fixing_Offset:int", "7,KO,-2");
            _b.Rows("usp_getMutationFactorForTSS", "Field_Name,Field_Display_Name", "UDF_9,Mutation");

            // Schedule_Code is padded; the procedure is expected to get Template_Name first, then
            // the trimmed Schedule_Code, then includeDeactive, in that order.
            var (status, grid) = Call("fillGrid_TemplateScheduleSubcodes", "<Schedule_Code> CPN </Schedule_Code><Template_name>Autocall</Template_name><includeDeactive>N</includeDeactive>");
            var (_, udfs) = Call("getMutationFactorUDFNames", "<TemplateID>1025</TemplateID>");

            Assert.True(200 == (int)status, grid);
            Assert.Contains("TSS_Id>7<", grid);
            Assert.Contains("TSS_Fixing_Offset>-2<", grid);
            Assert.Contains("Field_Name>UDF_9<", udfs);
            Assert.Contains("usp_Get_SubCodesTable_For_TSS @Template_Name=Autocall @Schedule_Code=CPN @includeDeactive=N", _b.SqlOutput);
            Assert.Contains("usp_getMutationFactorForTSS @TemplateID=1025", _b.SqlOutput);
        }

        [Fact]
        public void getMutationFactorUDFNames_WithoutRowsIsNull()
        {
            // With no rows seeded for the procedure, the call must still succeed, but its body
            // must carry no Field_Name.
            var (status, body) = Call("getMutationFactorUDFNames", "<TemplateID>1025</TemplateID>");

            Assert.True(200 == (int)status, body);
            Assert.DoesNotContain("Field_Name", body);
        }

        /// <summary>getSchemeName, getTemplateName and getScheduleCode read their table's rows.</summary>
        [Fact]
        public void Lists_AnswerTheRowsOfTheirTables()
        {
            _b.Rows("Scheme_Codes", "Scheme_Name", "EQ");
            _b.Rows("Template_Master", "Template_Name", "Autocall");

            var (status, schemes) = Call("getSchemeName", "");
            var (_, templates) = Call("getTemplateName", "<Scheme_Name>EQ</Scheme_Name>");
            // Template_Master is seeded again, now with a TSM_ScheduleCode column, after
            // getTemplateName and before getScheduleCode, whose answer must carry CPN from it.
            _b.Rows("Template_Master", "TSM_ScheduleCode", "CPN");
            // The template name is padded, and the SQL is checked for @Template_Name=Autocall.
            var (_, codes) = Call("getScheduleCode", "<Template_Name> Autocall </Template_Name>");

            Assert.True(200 == (int)status, schemes);
            Assert.Contains("Scheme_Name>EQ<", schemes);
            Assert.Contains("Template_Name>Autocall<", templates);
            Assert.Contains("TSM_ScheduleCode>CPN<", codes);
            string sql = _b.SqlOutput;
            // The scheme list is filtered to active rows; the next match is the end of a condition
            // testing @schemename for null or empty, followed by the value EQ sent for it.
            Assert.Contains("where Active_YN ='Y'", sql);
            Assert.Contains("isnull(@schemename, '') = '') @schemeName=EQ", sql);
            Assert.Contains("@Template_Name=Autocall", sql);
        }

        [Fact]
        public void getSubCodes_HidesInactiveOnlyForN()
        {
            _b.Rows("Template_Schedule_SubCodes", "TSS_Subcode,TSS_Template_Id", "KO,1025");

            var (status, body) = Call("getSubCodes", "<Template_ID>1025</Template_ID><includeDeactive>N</includeDeactive>");
            // The first call's SQL is kept before ClearRows, so the assertions below check each
            // query on its own: N must add the active-only condition, and Y must leave it out.
            string hidden = _b.SqlOutput;
            _b.ClearRows();
            Call("getSubCodes", "<Template_ID>1025</Template_ID><includeDeactive>Y</includeDeactive>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("TSS_Subcode>KO<", body);
            Assert.Contains("and tss.TSS_Active_YN = 'Y'", hidden);
            Assert.DoesNotContain("TSS_Active_YN = 'Y'", _b.SqlOutput);
        }

        [Fact]
        public void getUDFFieldDisplayNames_ListsTheTemplateFields()
        {
            _b.Rows("UDF_META_DATA", "Field_Name,Field_Display_Name,Template_ID", "UDF_3,Coupon,1025");

            var (status, body) = Call("getUDFFieldDisplayNames", "<TemplateID>1025</TemplateID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Field_Display_Name>Coupon<", body);
            // The query unions a row of two empty strings ahead of the template's fields.
            Assert.Contains("select '' as Field_Name,'' as Field_Display_Name Union ALL", _b.SqlOutput);
        }

        [Fact]
        public void getFieldName_GivesTheFieldOfTheDisplayName()
        {
            _b.Rows("UDF_META_DATA", "Field_Name,Field_Display_Name,Template_Id", "UDF_3,Coupon,1025");

            // The display name is padded around a seeded value without spaces, so the match shows
            // trimming before the lookup.
            var (status, body) = Call("getFieldName", "<TemplateID>1025</TemplateID><Field_Display_Name> Coupon </Field_Display_Name>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("getFieldNameResult>UDF_3<", body);
        }

        [Fact]
        public void getTemplateID_GivesTheIdElseMinusOne()
        {
            // Template_Id is declared bigint; an unknown name answers -1 rather than an empty
            // element.
            _b.Rows("Template_Master", "Template_Id:bigint,Template_Name", "1025,Autocall");

            var (status, found) = Call("getTemplateID", "<Template_Name>Autocall</Template_Name>");
            var (_, none) = Call("getTemplateID", "<Template_Name>Other</Template_Name>");

            Assert.True(200 == (int)status, found);
            Assert.Contains("getTemplateIDResult>1025<", found);
            Assert.Contains("getTemplateIDResult>-1<", none);
        }

        [Fact]
        public void InsertData_SavesTheTrimmedSubcodeByItsProcedure()
        {
            var (status, body) = Call("InsertData", "<TSS_Template_ID>1025</TSS_Template_ID>" + Codes + "<TSS_Created_By>ops</TSS_Created_By><TSS_SaveDateScheduleYN>Y</TSS_SaveDateScheduleYN><TSS_Active_YN>Y</TSS_Active_YN><TSS_UDF_FieldName>UDF_3</TSS_UDF_FieldName>" + Rest);

            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertDataResult>true<", body);
            // The insert SQL is checked in two runs: first the keys with the trimmed parent code
            // and the creator, then the offsets and the UDF field name.
            Assert.Contains("usp_Insert_into_TemplateScheduleSubcode @TSS_Template_ID=1025 @TSS_ParentCode=CPN @TSS_SubCode=KO @TSS_Created_By=ops", _b.SqlOutput);
            Assert.Contains("@TSS_Fixing_Offset=-2 @TSS_Settlement_Offset=3 @TSS_UDF_FieldName=UDF_3", _b.SqlOutput);
        }

        [Fact]
        public void UpdateData_SavesTheSubcodeByItsProcedure()
        {
            var (status, body) = Call("UpdateData", "<TSS_Id>7</TSS_Id>" + Codes + "<TSS_SaveDateScheduleYN>Y</TSS_SaveDateScheduleYN><TSS_Active_YN>N</TSS_Active_YN><TSS_UDF_FieldName>UDF_3</TSS_UDF_FieldName><TSS_Updated_By>ops</TSS_Updated_By>" + Rest);

            Assert.True(200 == (int)status, body);
            Assert.Contains("UpdateDataResult>true<", body);
            // The update is keyed by @TSS_ID, and the updater goes in @TSS_Updated_By.
            Assert.Contains("usp_Update_TemplateScheduleSubcode @TSS_ID=7 @TSS_ParentCode=CPN", _b.SqlOutput);
            Assert.Contains("@TSS_Updated_By=ops", _b.SqlOutput);
        }

        [Fact]
        public void DeleteData_DeletesTheSubcode()
        {
            var (status, body) = Call("DeleteData", "<TSS_Id>7</TSS_Id>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteDataResult>true<", body);
            // The delete is parameterized: the statement carries @TSS_Id, and the parameter is
            // recorded as @TSS_ID=7.
            Assert.Contains("..Template_Schedule_Subcodes where TSS_Id = @TSS_Id", _b.SqlOutput);
            Assert.Contains("@TSS_ID=7", _b.SqlOutput);
        }

        [Fact]
        public void InsertData_WithoutAParentCodeIsAFault()
        {
            // The body has no TSS_ParentCode element, so the service must fault with 500 and never
            // call the insert procedure.
            var (status, _) = Call("InsertData", "<TSS_Template_ID>1025</TSS_Template_ID><TSS_SubCode>KO</TSS_SubCode>");

            Assert.Equal(500, (int)status);
            Assert.DoesNotContain("usp_Insert_into_TemplateScheduleSubcode", _b.SqlOutput);
        }
    }
}
