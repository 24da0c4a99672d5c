/*
 * Calls the rule details service over SOAP through the shared BackEnd fixture and checks what
 * comes back. Each test seeds rows under a table or procedure name, sends one IRuleDetails
 * operation with an XML body through Call, then checks the HTTP status, the answer text and the
 * SQL the fixture recorded in SqlOutput. The constructor clears seeded rows, and xUnit builds a
 * new instance for every test, so each test starts with none. The "BackEnd" collection makes these
 * tests share one fixture with the other service tests, which xUnit runs one after another rather
 * than in parallel.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>220_PelrorioServicesRuleEngineDetail: the rule details service (RuleDetails), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class RuleDetailsTests
    {
        /// <summary>
        /// The data contract namespace of the two contract parameters. Save and IsValueExist put
        /// their d: elements in it, because the serializer binds members only by name within this
        /// namespace.
        /// </summary>
        private const string Dc = "http://schemas.datacontract.org/2004/07/Pelrorio.Services.RuleEngineDetails.DataContract";
        private readonly BackEndFixture _b;

        public RuleDetailsTests(BackEndFixture b)
        {
            _b = b;
            _b.ClearRows();
        }

        /// <summary>
        /// Casts the status to int so the asserts can compare it with 200.
        /// </summary>
        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("220_PelrorioServicesRuleEngineDetail", "RuleDetails"), "IRuleDetails", operation, body);
            return ((int)status, answer);
        }

        /// <summary>
        /// Builds two parameters: I_Save_Data, holding the mode ("I" or "U" here) and the new-flow
        /// flag, and I_Udt_Rule_Engine_Details, holding one detail line for rule 3. The members are
        /// written in ordinal name order, the order the data contract serializer reads by default.
        /// The escaped "Spot &amp;gt; 100" must reach the SQL as 'Spot &gt; 100'.
        /// </summary>
        private static string Save(string mode, string flow, string id)
        {
            return "<I_Save_Data xmlns:d=\"" + Dc + "\"><d:strNewRuleEngineFlow_YN>" + flow + "</d:strNewRuleEngineFlow_YN><d:strUpdateInsertMode>" + mode + "</d:strUpdateInsertMode></I_Save_Data>"
                + "<I_Udt_Rule_Engine_Details xmlns:d=\"" + Dc + "\"><d:DC_Save_RM_Master_data><d:dtENDDATE>2027-01-01</d:dtENDDATE><d:dtSTDATE>2026-01-01</d:dtSTDATE>"
                + "<d:strACTIVE>Y</d:strACTIVE><d:strCONTEXT>Spot &gt; 100</d:strCONTEXT><d:strID>" + id + "</d:strID><d:strRESTEXT>KO</d:strRESTEXT><d:strRMID>3</d:strRMID>"
                + "<d:strSEQNO>1</d:strSEQNO><d:str_Asset>AAPL</d:str_Asset><d:str_Formula>F1</d:str_Formula><d:str_Payment_Type>CPN</d:str_Payment_Type></d:DC_Save_RM_Master_data></I_Udt_Rule_Engine_Details>";
        }

        // The rules as "id|description" names; RM_DETAILS keeps the one rule asked for, any other mode lists all.
        [Fact]
        public void Get_Rule_OneRuleOrAll()
        {
            // Two rules, 3 and 4. Both calls ask for rule 4, so only the mode decides whether rule
            // 3 is listed.
            _b.Rows("Rule_Master", "RM_ID:int,Name,ID:int", "3,3|Coupon,3", "4,4|Autocall,4");

            var (status, one) = Call("Get_Rule", "<I_APP_MODE_6>RM_DETAILS</I_APP_MODE_6><I_RM_ID_11>4</I_RM_ID_11>");
            var (_, all) = Call("Get_Rule", "<I_APP_MODE_6>ALL</I_APP_MODE_6><I_RM_ID_11>4</I_RM_ID_11>");

            Assert.True(status == 200, one);
            Assert.Contains("NAME>4|Autocall<", one);
            Assert.DoesNotContain("3|Coupon", one);
            Assert.Contains("NAME>3|Coupon<", all);
            Assert.Contains("NAME>4|Autocall<", all);
        }

        // A rule's detail lines, with the active flag spelt out by the query.
        [Fact]
        public void Get_Rule_Details_ReadsTheRulesLines()
        {
            // Rule 3's active line and rule 4's inactive one. Asking for rule 3 must keep out rule
            // 4's "KI".
            _b.Rows("Rule_Details", "RD_ID,RD_RM_ID,RD_Seq_No:decimal,RD_Condition_Text,RD_Result_Text,Active_YN", "1,3,1,Spot > 100,KO,YES", "2,4,2,Spot < 80,KI,NO");

            var (status, body) = Call("Get_Rule_Details", "<Rule>3</Rule>");

            Assert.True(status == 200, body);
            // The condition's ">" comes back entity-escaped in the XML answer.
            Assert.Contains("RD_CONDITION_TEXT>Spot &gt; 100<", body);
            Assert.Contains("ACTIVE_YN>YES<", body);
            Assert.DoesNotContain("KI", body);
            Assert.Contains("When RD_Active_YN = 'Y' Then 'YES'", _b.SqlOutput);
        }

        // The value is trimmed and upper-cased; without a mode the row's own value (field 2) is left out.
        [Fact]
        public void IsValueExist_ChecksTheTable()
        {
            _b.Rows("Rule_Master", "RM_Code,RM_Entity,RM_ID", "CPN,1,3");
            string Parm(string value, string mode) => "<I_IsValueExist xmlns:d=\"" + Dc + "\"><d:I_STRTABLENAME>Rule_Master</d:I_STRTABLENAME><d:I_STRFIELDNAME>RM_Code</d:I_STRFIELDNAME>"
                + "<d:I_STRFIELDVALUE>" + value + "</d:I_STRFIELDVALUE><d:I_STRFIELDNAME1>RM_Entity</d:I_STRFIELDNAME1><d:I_STRFIELDVALUE1>1</d:I_STRFIELDVALUE1>"
                + "<d:I_STRFIELDNAME2>RM_ID</d:I_STRFIELDNAME2><d:I_STRFIELDVALUE2>3</d:I_STRFIELDVALUE2><d:MODE>" + mode + "</d:MODE></I_IsValueExist>";

            // " cpn " finds the row's "CPN" only once it is trimmed and upper-cased.
            var (status, found) = Call("IsValueExist", Parm(" cpn ", "U"));
            var (_, missing) = Call("IsValueExist", Parm("FEE", "U"));
            // Its answer is not used. This call is here for the exclusion clause its SQL adds,
            // which the last two asserts look for.
            Call("IsValueExist", Parm("cpn", ""));

            Assert.True(status == 200, found);
            Assert.Contains("IsValueExistResult>true<", found);
            Assert.Contains("IsValueExistResult>false<", missing);
            string sql = _b.SqlOutput;
            Assert.Contains("@I_STRFIELDVALUE=CPN @I_STRFIELDVALUE1=1", sql);
            Assert.Contains("AND    [RM_ID]", sql);
            Assert.Contains("<>     @I_STRFIELDVALUE2", sql);
        }

        // An insert names the new flow's columns when the flow is on; an update is made only of a line that stands.
        [Fact]
        public void save_Rule_Engine_Details_data_InsertsOrUpdates()
        {
            var (status, inserted) = Call("save_Rule_Engine_Details_data", Save("I", "Y", ""));
            var (_, none) = Call("save_Rule_Engine_Details_data", Save("U", "N", "9"));
            _b.Rows("Rule_Details", "RD_Id", "7");
            var (_, updated) = Call("save_Rule_Engine_Details_data", Save("U", "N", "7"));

            Assert.True(status == 200, inserted);
            Assert.Contains("save_Rule_Engine_Details_dataResult>true<", inserted);
            Assert.Contains("save_Rule_Engine_Details_dataResult>false<", none);
            Assert.Contains("save_Rule_Engine_Details_dataResult>true<", updated);
            string sql = _b.SqlOutput;
            // This column list belongs to the insert made with the new flow on ("Y").
            Assert.Contains(",RD_Payment_Type , RD_Asset,RD_Formula", sql);
            Assert.Contains("'Spot > 100'", sql);
            Assert.Contains("WHERE RD_Id = '7'", sql);
            Assert.DoesNotContain("WHERE RD_Id = '9'", sql);
        }

        // Cash lists the FX assets, Share the equities.
        [Fact]
        public void Get_CCy_Share_ByMode()
        {
            // One FX asset and one equity. The Share mode must leave the euro out.
            _b.Rows("AssetDef", "LongName,id:int,code,YearBasisShortTerm:decimal,lotSize:decimal,TypeAsset", "Euro,1,EUR,360,1,FX", "Apple,2,AAPL,365,100,EQ");

            var (status, body) = Call("Get_CCy_Share", "<I_strMode>Share</I_strMode>");

            Assert.True(status == 200, body);
            Assert.Contains("CODE>AAPL<", body);
            Assert.Contains("LOTSIZE>100<", body);
            Assert.DoesNotContain("EUR", body);
        }

        // A rule's level, or empty for an unknown rule.
        [Fact]
        public void Get_RuleLevel_ReadsTheRulesLevel()
        {
            _b.Rows("rule_master", "RM_Id,RM_Rule_Level", "5,DEAL");

            // The id padded with spaces still finds rule 5.
            var (status, body) = Call("Get_RuleLevel", "<RM_Id> 5 </RM_Id>");
            var (_, unknown) = Call("Get_RuleLevel", "<RM_Id>6</RM_Id>");

            Assert.True(status == 200, body);
            Assert.Contains("Get_RuleLevelResult>DEAL<", body);
            // An unknown rule answers an empty element. The Replace turns the open-and-close form
            // into the self-closing one, so either form passes.
            Assert.Contains("<Get_RuleLevelResult/>", unknown.Replace("<Get_RuleLevelResult></Get_RuleLevelResult>", "<Get_RuleLevelResult/>"));
        }

        // An import replaces the rule's lines: its lines are deleted, then each is inserted with the next id where RD_ID is no identity.
        [Fact]
        public void DB_Import_Save_data_ReplacesTheRulesLines()
        {
            // An IsIdentity of 0 tells the service RD_ID is no identity column, so it numbers each
            // inserted line itself with MAX(RD_ID) + 1.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");

            var (status, body) = Call("DB_Import_Save_data", Save("I", "N", ""));

            Assert.True(status == 200, body);
            Assert.Contains("DB_Import_Save_dataResult>true<", body);
            string sql = _b.SqlOutput;
            // The delete is keyed by the rule id strRMID (3) from Save.
            Assert.Contains("where RD_RM_ID = '3'", sql);
            Assert.Contains("(SELECT MAX (RD_ID) + 1 From", sql);
        }
    }
}
