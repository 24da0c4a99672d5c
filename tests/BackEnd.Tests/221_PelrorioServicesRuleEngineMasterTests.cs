/*
 * Calls the rule master service over SOAP through the shared BackEnd fixture. Most tests seed rows
 * under a table or procedure name, call one IRuleMaster operation through Call, and check the
 * answer along with the SQL text recorded in SqlOutput. Call itself fails any answer whose status
 * is not 200, so the one fault case calls Soap directly. Unlike the other service tests, the
 * constructor does not clear seeded rows; DB_Checkforsametemplate clears them explicitly before
 * its fault case.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>221_PelrorioServicesRuleEngineMaster (the rule master service, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PelrorioServicesRuleEngineMasterTests
    {
        /// <summary>
        /// The service's folder name, used both for the address it is called on and for the check
        /// of what the host printed.
        /// </summary>
        private const string Part = "221_PelrorioServicesRuleEngineMaster";
        /// <summary>
        /// An xmlns declaration for the prefix a. It is pasted into the opening tag of each data
        /// contract parameter so their a: members bind.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/Pelrorio.Services.RuleEngineMaster.DataContract\"";
        private readonly BackEndFixture _b;

        public PelrorioServicesRuleEngineMasterTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// The recorded SQL is appended to the failure message, so a failing status also shows the
        /// statements the service sent. Since any status other than 200 fails here, fault answers
        /// must go through Soap directly.
        /// </summary>
        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, "RuleMaster"), "IRuleMaster", operation, body);
            Assert.True(200 == (int)status, answer + _b.SqlOutput);
            return answer;
        }

        [Fact]
        public void HostOpensTheRuleMaster()
        {
            // The host printed the address of the endpoint it opened.
            Assert.Contains(_b.Address(Part, "RuleMaster"), _b.HostOutput);
        }

        // The plain look-ups: each answers its table's rows mapped on its data contract.
        [Fact]
        public void Lookups_AnswerTheirTablesRows()
        {
            // Each look-up is seeded just before its call. The answer tags come upper-cased
            // (PTEM_MISC1 for the column PTEM_Misc1), which is how the data contract names them.
            _b.Rows("PostTrade_Event_Mapping", "PTEM_Misc1", "BATCH_A");
            Assert.Contains("PTEM_MISC1>BATCH_A<", Call("Get_Batch", ""));
            _b.Rows("Template_Master", "Template_Id:int,Template_Code,Template_Name", "4,ELN,Equity Note");
            Assert.Contains("TEMPLATE_NAME>Equity Note<", Call("Get_Template", ""));
            _b.Rows("TRANCHE_EVENT_MASTER", "TEM_LongName,TEM_Code,Payment_YN:int", "COUPON,CPN,1");
            string actions = Call("Get_Action_Type", "");
            Assert.Contains("TEM_CODE>CPN<", actions);
            Assert.Contains("PAYMENT_YN>1<", actions);
            _b.Rows("GL_Amount_Master", "GAM_AMOUNT_CODE", "NOTIONAL");
            Assert.Contains("GAM_AMOUNT_CODE>NOTIONAL<", Call("Get_GL_Amount_Code", ""));
            // Of these look-ups, only the action types' active filter and sort order are checked
            // in the SQL.
            Assert.Contains("TEM_Active_YN ='Y' ORDER BY TEM_LongName", _b.SqlOutput);
        }

        [Fact]
        public void Get_Product_FiltersActiveVerifiedProductsAndTheSearchText()
        {
            _b.Rows("Template_Master", "Template_ID:int,Template_Code,Note_Master_ID:int,Product_Name", "4,ELN,77,Note 77");

            // A "yes" for auto activation turns on the verified filter. The quote in the search
            // text is doubled inside the like literal, so No'te is sent as 'No''te'.
            string body = Call("Get_Product", "<strTRNAutoActivateProduct>yes</strTRNAutoActivateProduct><I_strSearchText>No'te</I_strSearchText>");

            Assert.Contains("NOTE_MASTER_ID>77<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("upper(NM.Verify_YN_Flag) = 'Y'", sql);
            Assert.Contains("NM.Product_Name like '%No''te%'", sql);
        }

        [Fact]
        public void Get_Product_WithoutAutoActivationTakesInactiveProductsToo()
        {
            // With "N", the product's active flag is not filtered. An empty search text adds no
            // like clause.
            Call("Get_Product", "<strTRNAutoActivateProduct>N</strTRNAutoActivateProduct><I_strSearchText></I_strSearchText>");

            string sql = _b.SqlOutput;
            Assert.DoesNotContain("Active_YN_Flag) = 'Y'", sql);
            Assert.DoesNotContain("like", sql);
        }

        [Fact]
        public void Get_Product_Activation_Flag_AnswersTheProductsFlag()
        {
            _b.Rows("Note_Master", "Active_YN_Flag", "N");

            Assert.Contains("ACTIVE_YN_FLAG>N<", Call("Get_Product_Activation_Flag", "<I_ProductId>77</I_ProductId>"));
            // The product id goes as a parameter; the recorded SQL shows its value, 77, beside the
            // statement.
            Assert.Contains("WHERE Note_Master_Id=@I_ProductId", _b.SqlOutput);
            Assert.Contains("@I_ProductId=77", _b.SqlOutput);
        }

        [Fact]
        public void Get_Rule_Entry_AnswersTheProductsRulesOfTheTemplateBatchAndActiveOnes()
        {
            _b.Rows("Rule_Master", "RM_Id:int,RM_Description,Total_Schedules:int,RM_ResetLag:bigint", "12,Coupon rule,6,2");

            // templateChecked true adds the template filter ('4', quoted), a non-empty batch adds
            // the batch filter, and deactiveflg false keeps only active rules. The product id goes
            // in unquoted (=77).
            string body = Call("Get_Rule_Entry", "<I_Product_ID>77</I_Product_ID><I_Template_ID>4</I_Template_ID><batch>B1</batch><templateChecked>true</templateChecked><deactiveflg>false</deactiveflg>");

            Assert.Contains("RM_DESCRIPTION>Coupon rule<", body);
            Assert.Contains("TOTAL_SCHEDULES>6<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("RM.RM_Template_ID = '4'", sql);
            Assert.Contains("RM.RM_Note_Master_ID =77", sql);
            Assert.Contains("And RM_Rule_batch = 'B1'", sql);
            Assert.Contains("And RM_Active_YN = 'Y'", sql);
        }

        [Fact]
        public void Get_Rule_Entry_WithDeactivatedRulesAndNoTemplateTakesAllTheProductsRules()
        {
            // The opposite flags: no template filter, an empty batch adds no batch clause, and
            // deactiveflg true leaves inactive rules in.
            Call("Get_Rule_Entry", "<I_Product_ID>77</I_Product_ID><I_Template_ID>4</I_Template_ID><batch></batch><templateChecked>false</templateChecked><deactiveflg>true</deactiveflg>");

            string sql = _b.SqlOutput;
            Assert.DoesNotContain("RM.RM_Template_ID = '4'", sql);
            Assert.DoesNotContain("RM_Rule_batch =", sql);
            Assert.DoesNotContain("And RM_Active_YN = 'Y'", sql);
        }

        [Fact]
        public void Get_Temp_Code_AnswersTheTemplateOfTheProduct()
        {
            _b.Rows("Template_Master", "Template_ID:int,Template_Code,Note_Master_ID:int,Product_Name", "4,ELN,77,Note 77");

            Assert.Contains("TEMPLATE_CODE>ELN<", Call("Get_Temp_Code", "<I_NoteMaster>77</I_NoteMaster><strTRNAutoActivateProduct>Y</strTRNAutoActivateProduct>"));
            Assert.Contains("@I_NoteMaster=77", _b.SqlOutput);
        }

        [Fact]
        public void Get_UDF_Products_Field_Names_AnswersTheProductsFields()
        {
            _b.Rows("UDF_Attributes", "UA_Field_Name", "OP_RULE_12");

            // The value given as strTemplate_Code goes through unchanged as the parameter
            // @strTemplate_Code.
            Assert.Contains("UA_FIELD_NAME>OP_RULE_12<", Call("Get_UDF_Products_Field_Names", "<strTemplate_Code>77</strTemplate_Code>"));
            Assert.Contains("@strTemplate_Code=77", _b.SqlOutput);
        }

        [Fact]
        public void Get_Action_Code_TEM_AnswersTheActionsPaymentFlag()
        {
            _b.Rows("Tranche_Event_Master", "TEM_LONGNAME,TEM_Payment_YN", "COUPON,Y");

            Assert.Contains("TEM_PAYMENT_YN>Y<", Call("Get_Action_Code_TEM", "<I_Action_Longname>COUPON</I_Action_Longname>"));
            Assert.Contains("@I_Action_Longname=COUPON", _b.SqlOutput);
        }

        [Fact]
        public void IsValueExist_IsTrueWhenTheTableHoldsTheValueAndFalseWhenNot()
        {
            // Four field and value pairs, with an empty MODE and entity. Field 4 holds the id (12)
            // of the rule being edited.
            string parm = "<I_IsValueExist " + Dc + "><a:I_STRTABLENAME>Rule_Master</a:I_STRTABLENAME><a:I_STRFIELDNAME>RM_Seq_No</a:I_STRFIELDNAME><a:I_STRFIELDVALUE>3</a:I_STRFIELDVALUE>"
                + "<a:I_STRFIELDNAME2>RM_Note_Master_ID</a:I_STRFIELDNAME2><a:I_STRFIELDVALUE2>77</a:I_STRFIELDVALUE2><a:I_STRFIELDNAME3>RM_Template_ID</a:I_STRFIELDNAME3><a:I_STRFIELDVALUE3>4</a:I_STRFIELDVALUE3>"
                + "<a:I_STRFIELDNAME4>RM_ID</a:I_STRFIELDNAME4><a:I_STRFIELDVALUE4>12</a:I_STRFIELDVALUE4><a:MODE></a:MODE><a:I_ENTITY_ID></a:I_ENTITY_ID></I_IsValueExist>";
            // No RM_Seq_No row has been seeded in this test yet, so the check answers false.
            Assert.Contains("IsValueExistResult>false<", Call("IsValueExist", parm));
            // Without a mode, the rule being edited (field 4) is left out of the check.
            Assert.Contains("<>     @I_STRFIELDVALUE4", _b.SqlOutput);
            Assert.Contains("@I_STRFIELDVALUE4=12", _b.SqlOutput);

            _b.Rows("Rule_Master", "RM_Seq_No:int", "3");
            // With sequence 3 seeded and mode "I", the same check answers true.
            Assert.Contains("IsValueExistResult>true<", Call("IsValueExist", parm.Replace("<a:MODE></a:MODE>", "<a:MODE>I</a:MODE>")));

            // A text value is compared as text: another rule's code is no match.
            _b.Rows("Rule_Master", "RM_Code", "CPN");
            // Only the first field and its value change, to RM_Code and "fxd", against a seeded
            // "CPN".
            Assert.Contains("IsValueExistResult>false<", Call("IsValueExist", parm.Replace("RM_Seq_No</a:I_STRFIELDNAME><a:I_STRFIELDVALUE>3<", "RM_Code</a:I_STRFIELDNAME><a:I_STRFIELDVALUE>fxd<")));
        }

        [Fact]
        public void Get_CCy_Share_AnswersTheFxOrEquityAssets()
        {
            _b.Rows("AssetDef", "LongName,id:int,code,YearBasisShortTerm:decimal,lotSize:decimal", "Euro,3,EUR,360,1000");

            // The mode is given in lower case ("cash") and still takes the FX branch.
            string body = Call("Get_CCy_Share", "<I_strMode>cash</I_strMode>");

            Assert.Contains("CODE>EUR<", body);
            Assert.Contains("LOTSIZE>1000<", body);
            Assert.Contains("WHERE TypeAsset= 'FX'", _b.SqlOutput);
            Call("Get_CCy_Share", "<I_strMode>Share</I_strMode>");
            // The two branches' SQL differ in spacing around "=", and each assert matches its own
            // branch's text.
            Assert.Contains("WHERE TypeAsset = 'EQ'", _b.SqlOutput);
        }

        [Fact]
        public void DB_GetProduct_AnswersTheProductsName()
        {
            _b.Rows("Note_Master", "Product_Name", "Note 77");

            Assert.Contains("Product_Name>Note 77<", Call("DB_GetProduct", "<NM_Id>77</NM_Id>"));
            Assert.Contains("@NM_Id=77", _b.SqlOutput);
        }

        [Fact]
        public void DB_CopyAll_RM_Master_Detail_CopiesByTheProcedureWhenBothProductsShareTheTemplate()
        {
            // Both products' template look-ups see this row with template 4, so they share a
            // template and the copy goes through the procedure with destination 88 and template 4.
            _b.Rows("Rule_Master", "RM_Template_ID:int", "4");

            Assert.Contains("DB_CopyAll_RM_Master_DetailResult>true<", Call("DB_CopyAll_RM_Master_Detail", "<ProductIdMain>77</ProductIdMain><ProductIdCopy>88</ProductIdCopy>"));
            Assert.Contains("@RuleCopyToNoteMasterID=88", _b.SqlOutput);
            Assert.Contains("@RuleCopyToTemplateID=4", _b.SqlOutput);
        }

        // An update sets the rule by its id (a payment rule "Payment", no dates NULL, a quote in a text kept) and relinks its UDF target under the next UA_Id.
        [Fact]
        public void Save_RM_Master_data_UpdatesTheRuleAndRelinksItsTarget()
        {
            // The highest UA_Id so far is 7, so the relinked target takes 8, the first value in
            // the match checked at the end.
            _b.Rows("UDF_Attributes", "MAXVAL:int", "7");
            string save = "<I_Save_Data " + Dc + "><a:Global_Server_Date>2026-03-14T00:00:00</a:Global_Server_Date><a:I_Product_ID>4</a:I_Product_ID><a:UserID>ops</a:UserID><a:strNewRuleEngineFlow_YN>N</a:strNewRuleEngineFlow_YN><a:strUpdateInsertMode>U</a:strUpdateInsertMode></I_Save_Data>";
            string rule = "<I_Udt_RM_Master_Details " + Dc + "><a:DC_Save_RM_Master_data><a:STRRM_DESCRIPTION>Coupon</a:STRRM_DESCRIPTION><a:STRRM_END_DATE></a:STRRM_END_DATE><a:STRRM_ID>55</a:STRRM_ID><a:STRRM_NOTE_MASTER_ID>77</a:STRRM_NOTE_MASTER_ID><a:STRRM_OTHERWISE_TEXT>At the holder's option</a:STRRM_OTHERWISE_TEXT><a:STRRM_PAYMENT_YN>y</a:STRRM_PAYMENT_YN><a:STRRM_PRE_DAYS>0</a:STRRM_PRE_DAYS><a:STRRM_SEQ_NO>1</a:STRRM_SEQ_NO><a:STRRM_START_DATE></a:STRRM_START_DATE><a:STRRM_TARGET>FIELD_X</a:STRRM_TARGET><a:STRRM_TEMPLATE_ID>4</a:STRRM_TEMPLATE_ID></a:DC_Save_RM_Master_data></I_Udt_RM_Master_Details>";

            // Traced from the inputs: STRRM_PAYMENT_YN "y" becomes 'Payment', the empty start date
            // becomes NULL, the quote in "holder's" is doubled, and STRRM_ID 55 keys both the rule
            // update and the UDF link. The insert then carries 8 (7 + 1), the product 4, the note
            // master '77', 'Rule', the target 'FIELD_X', the link '55' and the user "ops"
            // upper-cased to 'OPS'.
            Assert.Contains("Save_RM_Master_dataResult>true<", Call("Save_RM_Master_data", save + rule));
            string sql = _b.SqlOutput;
            Assert.Contains("RM_Start_Date = NULL", sql);
            Assert.Contains("RM_Payment_YN = 'Payment'", sql);
            Assert.Contains("RM_Otherwise_Text = 'At the holder''s option'", sql);
            Assert.Contains("WHERE RM_ID = 55", sql);
            Assert.Contains("WHERE UA_Link_ID = '55'", sql);
            Assert.Matches("8 *, 4 *, '77' *, 'Rule' *, 'FIELD_X' *, '55' *, 'OPS'", sql);
        }

        // The copy by SQL: the destination's rules and details go, and the source's active rules come in under the destination's ids.
        [Fact]
        public void CopyAll_RM_Master_Detail_data_CopiesTheSourceRulesToTheDestination()
        {
            _b.Rows("Rule_Master", "RM_ID:int", "5");
            // Copies from product 77 with template 3 to product 88 with template 4, with the new
            // flow off.
            string copy = "<Copy_All_Details " + Dc + "><a:DestinationTemplate_ID>4</a:DestinationTemplate_ID><a:GlobalServerDate>2026-03-14T00:00:00</a:GlobalServerDate><a:I_DestinationProduct_ID>88</a:I_DestinationProduct_ID><a:I_SourceProduct_ID>77</a:I_SourceProduct_ID><a:SourceTemplate_ID>3</a:SourceTemplate_ID><a:g_DB_User>ops</a:g_DB_User><a:strNewRuleEngineFlow_YN>N</a:strNewRuleEngineFlow_YN></Copy_All_Details>";

            Assert.Contains("CopyAll_RM_Master_Detail_dataResult>true<", Call("CopyAll_RM_Master_Detail_data", copy));
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE RM_Note_Master_ID =88  AND RM_Template_ID=4", sql);
            // The source rows are selected with their note master id rewritten to the
            // destination's, 88.
            Assert.Contains("REPLACE(RM_Note_Master_ID,RM_Note_Master_ID,'88') as RM_Note_Master_ID", sql);
            Assert.Contains("Where RM_Template_ID = 3  AND RM_Note_Master_ID=77  AND RM_Active_YN = 'Y'", sql);
            // RM2 refers to the destination's rules, by which the copied details are tied to the
            // new rule ids.
            Assert.Contains("RM2.RM_Note_master_ID =88", sql);
        }

        [Fact]
        public void DB_Checkforsametemplate_IsTrueForOneTemplateAndFaultsForAProductWithoutRules()
        {
            _b.Rows("Rule_Master", "RM_Template_ID:int", "4");
            // A single seeded template, 4, is all the look-up finds, so the products count as
            // sharing it.
            Assert.Contains("DB_CheckforsametemplateResult>true<", Call("DB_Checkforsametemplate", "<ProductIdMain>77</ProductIdMain><ProductIdCopy>88</ProductIdCopy>"));

            _b.ClearRows();
            // With no rows, a product has no rules, and the service faults. Soap is called
            // directly because Call would fail on the 500.
            var (status, body) = _b.Soap(_b.Address(Part, "RuleMaster"), "IRuleMaster", "DB_Checkforsametemplate", "<ProductIdMain>77</ProductIdMain><ProductIdCopy>88</ProductIdCopy>");
            Assert.Equal(500, (int)status);
            Assert.Contains("faultstring", body);
        }

        [Fact]
        public void DB_GetTemplateName_AnswersTheProductsTemplate()
        {
            _b.Rows("Note_Master", "Template_ID:int,Template_Name", "4,Equity Note");

            // The answer tag keeps the column's mixed case (Template_Name), unlike the upper-cased
            // look-up contracts.
            Assert.Contains("Template_Name>Equity Note<", Call("DB_GetTemplateName", "<NoteMasterId>77</NoteMasterId>"));
        }

        [Fact]
        public void DB_GetRM_OTHERWISE_TEXT_AnswersTheAssetsCode()
        {
            _b.Rows("AssetDef", "Code", "EUR");

            // The code is written into the SQL as a quoted literal rather than sent as a
            // parameter.
            Assert.Contains("DB_GetRM_OTHERWISE_TEXTResult>EUR<", Call("DB_GetRM_OTHERWISE_TEXT", "<Code>EUR</Code>"));
            Assert.Contains("where code ='EUR'", _b.SqlOutput);
        }

        [Fact]
        public void DB_Deactivate_Rules_SetsTheProductsRulesInactive()
        {
            // No rows are seeded. The answer is true and the update names the product as a
            // parameter.
            Assert.Contains("DB_Deactivate_RulesResult>true<", Call("DB_Deactivate_Rules", "<I_ProductId>77</I_ProductId>"));
            Assert.Contains("SET RM_Active_YN = 'N'  WHERE RM_Note_Master_ID= @I_ProductId", _b.SqlOutput);
        }
    }
}
