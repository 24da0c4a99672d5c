using Xunit;

namespace BackEnd.Tests
{
    /// <summary>030_PelroRioService (basket entry), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class BasketEntryTests
    {
        private const string Part = "030_PelroRioService";
        private readonly BackEndFixture _b;

        public BasketEntryTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string service, string operation, string parameters)
        {
            var (status, body) = _b.Soap(_b.Address(Part, service), "I" + service, operation, parameters);
            return ((int)status, body);
        }

        [Fact]
        public void BasketArrayEntry_checkService_Greets()
        {
            Assert.Contains("<checkServiceResult>Hello Ann, you are successfully accessing Basketentry service<", Call("BasketArrayEntry", "checkService", "<checkerName>Ann</checkerName>").Body);
        }

        [Fact]
        public void BasketArrayEntry_getBasketEntryDetails_ReadsTheNotesRows()
        {
            _b.Rows("Basket_Array_Entry", "Id:int,NoteMasterID:int,A,srno:int", "11,61,apple,1");
            var (status, body) = Call("BasketArrayEntry", "getBasketEntryDetails", "<noteMasterid>61</noteMasterid>");
            Assert.True(status == 200, body);
            Assert.Contains("A>apple<", body);
            Assert.Contains("FROM PelroRioCommon..Basket_Array_Entry WITH (NOLOCK)  WHERE BAE_NM_ID = 61", _b.SqlOutput);
        }

        [Fact]
        public void BasketEntrySetup_getBasketFields_AnswersTheFieldsAsXml()
        {
            _b.Rows("Basket_Array_Column_Metadata", "Field_Value,Field_Name", "BACM_A,Price");
            var (status, body) = Call("BasketEntrySetup", "getBasketFields", "<templateID>T7</templateID>");
            Assert.True(status == 200, body);
            Assert.Contains("&lt;Field_Name&gt;Price&lt;/Field_Name&gt;", body);
        }

        [Fact]
        public void BasketEntrySetup_DB_Delete_Detail_DeletesTheColumn()
        {
            Assert.Contains(">true<", Call("BasketEntrySetup", "DB_Delete_Detail", "<BACM_ID>9</BACM_ID>").Body);
            Assert.Contains("Delete from PelroRioCommon..Basket_Array_Column_Metadata  Where BACM_ID = '9'", _b.SqlOutput);
        }

        // The readers of the setup screen: each reads its table of the database the SQL names.
        [Theory]
        [InlineData("DB_GetRecords", "<templateID>T1</templateID>", "[Basket_Array_Column_Metadata]")]
        [InlineData("check_Layout_Sequence", "<templateID>T1</templateID><layoutNo>3</layoutNo>", "BACM_Template_ID = 'T1' AND BACM_Layout_Sequence_no = '3'")]
        [InlineData("DB_GetScheme", "<ModuleID>M1</ModuleID>", "PelroRioCommon..Scheme_Codes SC")]
        [InlineData("DB_GetTemplate", "<strScheme_Code>S1</strScheme_Code>", "PelroRioCommon..[Scheme_Template]")]
        [InlineData("GetFillSourcingLinkCombo", "<Type>T</Type><TemplateID>T1</TemplateID>", "Field_Display_Name from PelroRioCommon..UDF_META_DATA")]
        [InlineData("GetFillWFLButton", "<TemplateID>T1</TemplateID>", "PelroRioCommon..Workflow_Buttons WB")]
        [InlineData("GetTemplatenameforAnotherUCP", "<TemplateName>N1</TemplateName>", "Template_Code = @TemplateName")]
        [InlineData("GetFrequencyData", "<EntityID>1</EntityID>", "PelroRioCommon..Frequency_Master")]
        [InlineData("GetRMData", "<EntityID>2</EntityID>", "from PelroRioDCD..dealerdetails")]
        [InlineData("GetLoginData", "<EntityID>3</EntityID>", "PelroRioCommon..users US")]
        [InlineData("GetAccountData", "<CustType>Customer</CustType>", "and CD.CustomerType in ('Single','Joint')")]
        [InlineData("GetProductClass", "", "from PelroRioCommon..Product_Class")]
        [InlineData("Get_BA_Function_Definition", "<templateID>T1</templateID><sActiveYN>true</sActiveYN>", "SELECT BAFD_Function_Name")]
        [InlineData("DB_Get_IntersectionFields", "<strTemplateId>T2</strTemplateId>", "where Template_Id=@TemplateID order by Field_Display_Name @TemplateID=T2")]
        [InlineData("DB_Get_UDFDATA", "<strtemplateid>T3</strtemplateid>", "Index_Coordinates='Deal Entry'   ORDER BY Field_Display_Name @TemplateID=T3")]
        [InlineData("Get_Function_Name", "<Function_Type>F</Function_Type><DB_name>RATES</DB_name>", "FROM sys.objects")]
        [InlineData("GetRowTargetField", "<strTemplateId>T4</strTemplateId>", "WHERE BACM_Template_ID=@TemplateID @TemplateID=T4")]
        [InlineData("GetRuleEngineTargetField", "<strTemplateId>T5</strTemplateId>", "Select '' as FieldName, '' as DisplayName")]
        public void BasketEntrySetup_Reader_ReadsItsTable(string operation, string parameters, string sql)
        {
            var (status, body) = Call("BasketEntrySetup", operation, parameters);
            Assert.True(status == 200, body);
            Assert.Contains(sql, _b.SqlOutput);
        }
    }
}
