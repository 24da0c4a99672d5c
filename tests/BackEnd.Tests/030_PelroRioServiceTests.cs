/*
 * Exercises two basket entry services. BasketArrayEntry reads and writes a note's basket rows.
 * BasketEntrySetup maintains the basket's column and function definitions and runs test
 * procedures. Call forms the contract name by prefixing the service name with I. Tests seed tables
 * through the shared fixture, post one operation, and check the status, the reply and the SQL text
 * the fixture captured. The Be and Dc namespaces are those the list parameters of the two services
 * are serialized in.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>030_PelroRioService (basket entry), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class BasketEntryTests
    {
        /// <summary>
        /// Both services are addressed under this one name.
        /// </summary>
        private const string Part = "030_PelroRioService";
        private readonly BackEndFixture _b;

        public BasketEntryTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// The status comes back as an int so tests can compare it with 200 or 500 directly.
        /// </summary>
        private (int Status, string Body) Call(string service, string operation, string parameters)
        {
            var (status, body) = _b.Soap(_b.Address(Part, service), "I" + service, operation, parameters);
            return ((int)status, body);
        }

        [Fact]
        public void BasketArrayEntry_checkService_Greets()
        {
            // The checker name in the request is echoed into the greeting.
            Assert.Contains("<checkServiceResult>Hello Ann, you are successfully accessing Basketentry service<", Call("BasketArrayEntry", "checkService", "<checkerName>Ann</checkerName>").Body);
        }

        [Fact]
        public void BasketArrayEntry_getBasketEntryDetails_ReadsTheNotesRows()
        {
            _b.Rows("Basket_Array_Entry", "Id:int,NoteMasterID:int,A,srno:int", "11,61,apple,1");
            var (status, body) = Call("BasketArrayEntry", "getBasketEntryDetails", "<noteMasterid>61</noteMasterid>");
            Assert.True(status == 200, body);
            Assert.Contains("A>apple<", body);
            // The note id 61 from the request becomes the BAE_NM_ID filter, and the read uses
            // NOLOCK.
            Assert.Contains("FROM PelroRioCommon..Basket_Array_Entry WITH (NOLOCK)  WHERE BAE_NM_ID = 61", _b.SqlOutput);
        }

        [Fact]
        public void BasketEntrySetup_getBasketFields_AnswersTheFieldsAsXml()
        {
            _b.Rows("Basket_Array_Column_Metadata", "Field_Value,Field_Name", "BACM_A,Price");
            var (status, body) = Call("BasketEntrySetup", "getBasketFields", "<templateID>T7</templateID>");
            Assert.True(status == 200, body);
            // The fields come back as an XML string inside the result element, so their tags
            // appear escaped as &lt; and &gt;.
            Assert.Contains("&lt;Field_Name&gt;Price&lt;/Field_Name&gt;", body);
        }

        [Fact]
        public void BasketEntrySetup_DB_Delete_Detail_DeletesTheColumn()
        {
            // Success is answered as true, and the id is quoted as text in the delete even though
            // it is numeric.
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
            // Each case checks only the 200 status and one distinctive fragment of the query,
            // since no rows are seeded. Where the fragment ends in @Name=value, the query was
            // parameterised and the log shows the value after the text, as with @TemplateID=T2 for
            // DB_Get_IntersectionFields.
            var (status, body) = Call("BasketEntrySetup", operation, parameters);
            Assert.True(status == 200, body);
            Assert.Contains(sql, _b.SqlOutput);
        }

        /// <summary>
        /// Namespace of the BasketEntryDetails items that BasketArrayEntry takes.
        /// </summary>
        private const string Be = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Service.BasketEntry.DataContracts\"";
        /// <summary>
        /// Namespace of the DC_ items and the test DTO that BasketEntrySetup takes; it differs from
        /// Be in the order of its last two segments.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Service.DataContracts.BasketEntry\"";

        [Fact]
        public void BasketArrayEntry_getBasketEntryColumnDetails_TurnsFormulaSeparatorsIntoTildes()
        {
            // The seeded formula ~A+B*C comes back as ~A~B~C, because the + and the * are replaced
            // by tildes and the column names are left tilde-separated.
            _b.Rows("Basket_Array_Column_Metadata", "ID:int,ColumnName,tildaSepFormulaColumns,Width:int,SortIndex:int", "1,Price,~A+B*C,0,0");
            var (status, body) = Call("BasketArrayEntry", "getBasketEntryColumnDetails", "<templateId>5</templateId>");
            Assert.True(status == 200, body);
            Assert.Contains("tildaSepFormulaColumns>~A~B~C<", body);
            Assert.Contains("where Template_Id=5", _b.SqlOutput);
        }

        [Fact]
        public void BasketArrayEntry_insertBasketEntryDetails_ReplacesTheNotesRowsNumberedInOrder()
        {
            var (status, body) = Call("BasketArrayEntry", "insertBasketEntryDetails", "<noteMasterid>62</noteMasterid><basketDetails " + Be + ">"
                + "<a:BasketEntryDetails><a:A>pear</a:A></a:BasketEntryDetails><a:BasketEntryDetails><a:A>plum</a:A></a:BasketEntryDetails></basketDetails><user>ann</user>");
            Assert.True(status == 200, body);
            var sql = _b.SqlOutput;
            // The note's existing rows are deleted before the items are inserted.
            Assert.Contains("DELETE from PelroRioCommon..Basket_Array_Entry  where BAE_NM_ID=62", sql);
            Assert.Contains("@A=plum", sql);
            // plum, the second item, is numbered 2, so serial numbers follow the list order.
            Assert.Contains("@BAE_Sr_No=2", sql);
        }

        [Fact]
        public void BasketArrayEntry_insertBasketEntryDetails_RollsBackTheDeleteWhenARowFails()
        {
            // The second item is nil, so its insert fails after the delete has already run.
            var (status, _) = Call("BasketArrayEntry", "insertBasketEntryDetails", "<noteMasterid>63</noteMasterid><basketDetails " + Be + " xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">"
                + "<a:BasketEntryDetails><a:A>pear</a:A></a:BasketEntryDetails><a:BasketEntryDetails i:nil=\"true\"/></basketDetails><user>ann</user>");
            Assert.Equal(500, status);
            var sql = _b.SqlOutput;
            int begin = sql.IndexOf("BEGIN TRANSACTION");
            // BEGIN TRANSACTION must come before the delete, so the rollback undoes the delete as
            // well and the note keeps its old rows.
            Assert.True(begin >= 0 && begin < sql.IndexOf("DELETE from PelroRioCommon..Basket_Array_Entry  where BAE_NM_ID=63"), sql);
            Assert.Contains("ROLLBACK TRANSACTION", sql);
            Assert.DoesNotContain("COMMIT TRANSACTION", sql);
        }

        [Fact]
        public void BasketArrayEntry_updateBasketEntryDetails_UpdatesEachRowById()
        {
            var (status, body) = Call("BasketArrayEntry", "updateBasketEntryDetails", "<noteMasterid>62</noteMasterid><basketDetails " + Be + ">"
                + "<a:BasketEntryDetails><a:Id>17</a:Id><a:A>fig</a:A><a:srno>3</a:srno></a:BasketEntryDetails></basketDetails><user>ann</user>");
            Assert.True(status == 200, body);
            var sql = _b.SqlOutput;
            // An update keeps each item's own id and serial number rather than renumbering: id 17
            // and srno 3 pass through unchanged.
            Assert.Contains("WHERE BAE_ID = @id", sql);
            Assert.Contains("@id=17", sql);
            Assert.Contains("@BAE_Sr_No=3", sql);
        }

        [Fact]
        public void BasketEntrySetup_DB_Insert_Detail_InsertsOrUpdatesByFlag()
        {
            var (status, body) = Call("BasketEntrySetup", "DB_Insert_Detail", "<struct_detail " + Dc + ">"
                + "<a:DC_BasketArrayEntry><a:BACM_Column_Name>Qty</a:BACM_Column_Name><a:IUFlag>I</a:IUFlag></a:DC_BasketArrayEntry>"
                + "<a:DC_BasketArrayEntry><a:BACM_ID>9</a:BACM_ID><a:BACM_Column_Name>Px</a:BACM_Column_Name><a:IUFlag>U</a:IUFlag></a:DC_BasketArrayEntry></struct_detail>");
            Assert.True(status == 200, body);
            Assert.Contains(">true<", body);
            var sql = _b.SqlOutput;
            Assert.Contains("INSERT INTO PelroRioCommon..Basket_Array_Column_Metadata", sql);
            Assert.Contains("SET BACM_Column_Name='Px'", sql);
            // The update writes its values as quoted literals, the id included.
            Assert.Contains("where BACM_ID='9'", sql);
        }

        [Fact]
        public void BasketEntrySetup_Functions_Insert_Detail_UpdatesTheFlaggedFunction()
        {
            // An item flagged U updates the function definition that has its BAFD_ID.
            var (status, body) = Call("BasketEntrySetup", "Functions_Insert_Detail", "<struct_detail " + Dc + ">"
                + "<a:DC_FunctionDefinition><a:BAFD_Function_Name>fn_Px</a:BAFD_Function_Name><a:BAFD_ID>4</a:BAFD_ID><a:IUFlag>U</a:IUFlag></a:DC_FunctionDefinition></struct_detail>");
            Assert.True(status == 200, body);
            Assert.Contains(">true<", body);
            Assert.Contains("BAFD_Function_Name='fn_Px'", _b.SqlOutput);
        }

        [Fact]
        public void BasketEntrySetup_FillDefaultCombo_ReadsTheTypesSource()
        {
            _b.Rows("Common_Data", "code,id", "Daily,Daily");
            // With Type "Common Data" the combo is filled from Common_Data, filtered by the
            // Commondatavalue parameter.
            var (status, body) = Call("BasketEntrySetup", "FillDefaultCombo", "<Type>Common Data</Type><Commondatavalue>FREQ</Commondatavalue>");
            Assert.True(status == 200, body);
            Assert.Contains("Code>Daily<", body);
            Assert.Contains("Where Data_Type = @Commondatavalue", _b.SqlOutput);
        }

        [Fact]
        public void BasketEntrySetup_Get_BA_Function_Definition_Active_FiltersActiveRows()
        {
            _b.Rows("Basket_Array_Function_Definition", "BAFD_Function_Name", "fn_Px");
            // Even with sActiveYN false, this variant filters on BAFD_Active_YN='Y'.
            var (status, body) = Call("BasketEntrySetup", "Get_BA_Function_Definition_Active", "<templateID>T9</templateID><sActiveYN>false</sActiveYN>");
            Assert.True(status == 200, body);
            Assert.Contains("BAFD_Function_Name>fn_Px<", body);
            Assert.Contains("AND BAFD_Active_YN='Y' @TemplateID=T9", _b.SqlOutput);
        }

        [Fact]
        public void BasketEntrySetup_Get_FunctionName_ProtoType_ListsTheParameters()
        {
            _b.Rows("objects", "Name,datatype", "usp_Px,varchar"); // one column stands for the joined tables: the WHERE reads Name too
            var (status, body) = Call("BasketEntrySetup", "Get_FunctionName_ProtoType", "<Fnc_Name>usp_Px</Fnc_Name><DBname>RATES</DBname>");
            Assert.True(status == 200, body);
            Assert.Contains("datatype>varchar<", body);
            // The function name reaches the query as the @FncName parameter.
            Assert.Contains("@FncName=usp_Px", _b.SqlOutput);
        }

        [Fact]
        public void BasketEntrySetup_test_Execute_SP_AnswersTheProceduresRowsAsXml()
        {
            _b.Rows("usp_LayoutTest", "Val", "42");
            // Each DTO adds one parameter; here @Ccy with USD, which the log shows as
            // usp_LayoutTest @Ccy=USD. With retRes YES the procedure's rows come back as an
            // escaped XML string.
            var (status, body) = Call("BasketEntrySetup", "test_Execute_SP", "<SpName>usp_LayoutTest</SpName><strDBName>RATES</strDBName><param " + Dc + ">"
                + "<a:ucp_layoudesign_testDTO><a:Param_BDType>String</a:Param_BDType><a:Param_Name>@Ccy</a:Param_Name><a:Param_Value>USD</a:Param_Value></a:ucp_layoudesign_testDTO></param>"
                + "<SQLmode>SP</SQLmode><retRes>YES</retRes><istablevalue>false</istablevalue>");
            Assert.True(status == 200, body);
            Assert.Contains("&lt;Val&gt;42&lt;/Val&gt;", body);
            Assert.Contains("usp_LayoutTest @Ccy=USD", _b.SqlOutput);
        }

        [Fact]
        public void BasketEntrySetup_test_Execute_SP_WithoutResultPassesTheBuiltParameters()
        {
            var (status, body) = Call("BasketEntrySetup", "test_Execute_SP", "<SpName>usp_LayoutRun</SpName><strDBName>RATES</strDBName><param " + Dc + ">"
                + "<a:ucp_layoudesign_testDTO><a:Param_BDType>String</a:Param_BDType><a:Param_Name>@Ccy</a:Param_Name><a:Param_Value>EUR</a:Param_Value></a:ucp_layoudesign_testDTO></param>"
                + "<SQLmode>SP</SQLmode><retRes>NO</retRes><istablevalue>false</istablevalue>");
            // With retRes NO, only the built parameter reaching the procedure is checked.
            Assert.True(status == 200, body);
            Assert.Contains("usp_LayoutRun @Ccy=EUR", _b.SqlOutput);
        }

        [Fact]
        public void BasketEntrySetup_test_Execute_SP_PassesAFunctionsValueAsAParameter()
        {
            _b.Rows("fn_Legs", "Leg", "L1");
            // In FUNCTION mode with a table value, the query selects from dbo.[fn_Legs]. The value
            // is passed as @Param_Value rather than under the DTO's own name, @Ccy.
            var (status, body) = Call("BasketEntrySetup", "test_Execute_SP", "<SpName>fn_Legs</SpName><strDBName>RATES</strDBName><param " + Dc + ">"
                + "<a:ucp_layoudesign_testDTO><a:Param_BDType>String</a:Param_BDType><a:Param_Name>@Ccy</a:Param_Name><a:Param_Value>USD</a:Param_Value></a:ucp_layoudesign_testDTO></param>"
                + "<SQLmode>FUNCTION</SQLmode><retRes></retRes><istablevalue>true</istablevalue>");
            Assert.True(status == 200, body);
            Assert.Contains("&lt;Leg&gt;L1&lt;/Leg&gt;", body);
            Assert.Contains("select * from  dbo.[fn_Legs](@Param_Value) @Param_Value=USD", _b.SqlOutput);
        }
    }
}
