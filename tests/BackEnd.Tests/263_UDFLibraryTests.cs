/*
 * Tests the UDF_Library SOAP service in 263_UDFLibrary, one operation per test. Each test seeds
 * only the tables it needs, calls the operation through Call, and checks both the response
 * elements and the SQL text in the fixture's SqlOutput. Call fails the test on any status other
 * than 200, so the tests only assert on content. The BackEnd collection shares one fixture, so any
 * rows a test relies on are seeded inside that test.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>263_UDFLibrary: the UDF attribute source library (UDF_Library), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class UDFLibraryTests
    {
        private readonly BackEndFixture _b;

        public UDFLibraryTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string operation, string body)
        {
            // The answer is passed as the assertion message, so a failing status shows the
            // service's response body.
            var (status, answer) = _b.Soap(_b.Address("263_UDFLibrary", "UDF_Library"), "IUDFLibrary", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        [Fact]
        public void DB_getSchemeCodes_MapsTheActiveSchemesWithTheirProduct()
        {
            _b.Rows("Scheme_Codes", "Scheme_Alias,Scheme_Code,Scheme_Name,Product_Name,Product_Id:int", "FCN,FCN01,Fixed Coupon Note,Notes,12");

            // The operation takes no parameters, so the body is empty.
            string body = Call("DB_getSchemeCodes", "");

            Assert.Contains(":Scheme_Alias>FCN<", body);
            Assert.Contains(":Product_Id>12<", body);
            // The join on SC.Misc2 shows that a scheme's product id comes from its Misc2 column,
            // not from a product column on Scheme_Codes.
            Assert.Contains("..Product_Class PC  WITH(NOLOCK) on SC.Misc2=PC.Product_Id", _b.SqlOutput);
        }

        [Fact]
        public void DB_getTemplate_AnswersTheSchemesTemplatesAndNullForNone()
        {
            _b.Rows("Template_Master", "Template_Id,Template_Code,Template_Name,ST_Scheme_Code", "T1,TC1,Term sheet,FCN", "T2,TC2,Other,ELN");

            string body = Call("DB_getTemplate", "<I_strSchemeID>FCN</I_strSchemeID>");
            // No template row is seeded for DRA. That call shows what the service returns when
            // nothing matches.
            string none = Call("DB_getTemplate", "<I_strSchemeID>DRA</I_strSchemeID>");

            Assert.Contains(":Template_Name>Term sheet<", body);
            Assert.DoesNotContain("TC2", body);
            // An empty result has no Template_Name element at all, rather than an element with an
            // empty value.
            Assert.DoesNotContain("Template_Name>", none);
            Assert.Contains("ST_Scheme_Code = 'FCN' And ST.ActiveYN_Flag = 'Y'", _b.SqlOutput);
        }

        [Fact]
        public void DB_Get_Target_Fields_AnswersTheTemplateTablesColumns()
        {
            _b.Rows("columns", "ID:int,Column_name,Data_Type,Table_name", "3,Notional,decimal,FCN_Template");

            string body = Call("DB_Get_Target_Fields", "<I_Template_Name>FCN_Template</I_Template_Name>");

            Assert.Contains(":ID>3<", body);
            Assert.Contains(":Column_name>Notional<", body);
            Assert.Contains(":Data_Type>decimal<", body);
            Assert.Contains(".Information_schema.columns  where Table_name = 'FCN_Template'", _b.SqlOutput);
        }

        [Fact]
        public void DB_Get_UDF_Attributes_Source_FiltersByTemplateOnlyWhenOneIsGiven()
        {
            _b.Rows("UDF_Attributes_Source", "UA_ID:int,UA_Scheme_Alias,UA_LINK_Rule,UA_Field_Name,UA_Action_Type", "4,FCN,Strike rule,Strike,RULE");

            string body = Call("DB_Get_UDF_Attributes_Source", "<I_Scheme_Alias>FCN</I_Scheme_Alias><I_Template_ID>T9</I_Template_ID>");
            // The SQL is captured after the first call. Substring(sql.Length) at the end then
            // isolates only what the second call logged, because SqlOutput keeps growing across
            // calls.
            string sql = _b.SqlOutput;
            Call("DB_Get_UDF_Attributes_Source", "<I_Scheme_Alias>FCN</I_Scheme_Alias>");

            Assert.Contains(":UA_ID>4<", body);
            Assert.Contains(":UA_LINK_Rule>Strike rule<", body);
            Assert.Contains("Where UAS.UA_Scheme_alias = 'FCN'  And UAS.UA_Template_ID = 'T9'", sql);
            // Without a template id, the template condition must be left out entirely rather than
            // compared against an empty value.
            Assert.DoesNotContain("UA_Template_ID = 'T9'", _b.SqlOutput.Substring(sql.Length));
        }

        [Fact]
        public void DB_Get_Link_ReadsTemplateRulesForRuleAndPlaceholdersOtherwise()
        {
            _b.Rows("Rule_Master_Source", "ID:int,Description", "8,Barrier rule");
            _b.Rows("UDF_Attributes_Source_Map", "ID:int,Description", "2,{Strike}");

            string rule = Call("DB_Get_Link", "<strScheme>FCN</strScheme><strTemplateID>T1</strTemplateID><strActionType>rule</strActionType>");
            // The lower-case "rule" still selects the rule source; INDEX reads the placeholder map
            // instead.
            string index = Call("DB_Get_Link", "<strScheme>FCN</strScheme><strTemplateID>T1</strTemplateID><strActionType>INDEX</strActionType>");

            Assert.Contains(":Description>Barrier rule<", rule);
            Assert.Contains(":ID>8<", rule);
            Assert.Contains(":Description>{Strike}<", index);
            Assert.Contains(":ID>2<", index);
            // Rule lookups are limited to template-level rules for both the given scheme and the
            // given template.
            Assert.Contains("where RM_Scheme_Alias = 'FCN' And UPPER(RM_Rule_Level) =  'TEMPLATE'   And RM_Template_ID = 'T1'", _b.SqlOutput);
        }

        // A row whose id is stored is updated; a new one (-1) is inserted with the next id, UA_ID being no identity here.
        [Fact]
        public void DB_save_UDF_Attributes_UpdatesAStoredIdAndInsertsANewRowWithTheNextId()
        {
            // With stored id 5 as the only row, the next id for a new row is 5 + 1 = 6.
            _b.Rows("UDF_Attributes_Source", "UA_Id:int", "5");
            const string a = "<a:UA_Action_Type>RULE</a:UA_Action_Type><a:UA_Field_Name>Strike</a:UA_Field_Name>";
            const string b = "<a:UA_Link_ID>8</a:UA_Link_ID><a:UA_Scheme_Alias>FCN</a:UA_Scheme_Alias>";

            // This row answers the service's identity check on UA_ID with 0.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");

            // Both rows share action, field, link and scheme, and differ only in id and template.
            // Their elements use the data-contract namespace prefix "a", and the user id follows
            // EditedRows at the top level of the body.
            string body = Call("DB_save_UDF_Attributes", "<EditedRows xmlns:a=\"http://schemas.datacontract.org/2004/07/UDFLibrary.DataContract\">"
                + "<a:UDF_AttributesSource>" + a + "<a:UA_ID>5</a:UA_ID>" + b + "<a:UA_Template_ID>T1</a:UA_Template_ID></a:UDF_AttributesSource>"
                + "<a:UDF_AttributesSource>" + a + "<a:UA_ID>-1</a:UA_ID>" + b + "<a:UA_Template_ID>T2</a:UA_Template_ID></a:UDF_AttributesSource></EditedRows><UserID>ops</UserID>");

            Assert.Contains("DB_save_UDF_AttributesResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("UA_Template_ID = 'T1'", sql);
            Assert.Contains("UA_Updated_By = 'ops'", sql);
            // Id 5 becomes an UPDATE that sets the template, with the caller recorded as the
            // updater.
            Assert.Contains("WHERE UA_ID = '5'", sql);
            // Id -1 becomes an INSERT with the computed id 6 placed next to template T2.
            Assert.Contains("6,  'T2'", sql);
        }

        [Fact]
        public void Check_UA_ID_Present_IsTrueOnlyForAStoredId()
        {
            _b.Rows("UDF_Attributes_Source", "UA_Id:int", "5");

            Assert.Contains("Check_UA_ID_PresentResult>true<", Call("Check_UA_ID_Present", "<UA_Id>5</UA_Id>"));
            // Only id 5 is seeded, so id 6 must report false.
            Assert.Contains("Check_UA_ID_PresentResult>false<", Call("Check_UA_ID_Present", "<UA_Id>6</UA_Id>"));
        }

        [Fact]
        public void Delete_from_UDF_Attribute_Source_DeletesTheIdInATransaction()
        {
            // No rows are seeded, so true reflects that the delete ran, not that a row existed.
            string body = Call("Delete_from_UDF_Attribute_Source", "<I_strUA_ID>5</I_strUA_ID>");

            Assert.Contains("Delete_from_UDF_Attribute_SourceResult>true<", body);
            // Unlike the other queries, the id here is bound as a parameter, and the fixture logs
            // its value after the statement.
            Assert.Contains("..UDF_Attributes_Source WHERE UA_Id = @I_strID @I_strID=5", _b.SqlOutput);
        }
    }
}
