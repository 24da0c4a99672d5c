/*
 * Tests the UCP export service, which answers lookup lists and builds SQL migration scripts for
 * schemes, templates, access rows and intersection fields. Each test seeds rows, calls one
 * operation through Call, and checks the status, the response text and the SQL in SqlOutput.
 * Details builds the parameter set that GetSchemeTemplateDetails needs, for the export mode,
 * scheme and template being tested. The script tests check that generated scripts guard inserts
 * with existence checks, double apostrophes in text values, and write codes or fresh ids in place
 * of source ids.
 */
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>258_PelroRio: the UCP export service (UCPExport), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class UCPExportTests
    {
        private readonly BackEndFixture _b;

        public UCPExportTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Sends one operation to the UCPExport endpoint under the IUCPExport contract, with an
        /// optional parameter body.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Call(string operation, string body = "")
        {
            return _b.Soap(_b.Address("258_PelroRio", "UCPExport"), "IUCPExport", operation, body);
        }

        /// <summary>
        /// Pairs each name with the value at the same index, so both arrays must stay 21 long and
        /// in step; a shorter values array makes the Select throw. Besides the mode, scheme alias
        /// and template code, it sends user ops, entity 1, the new template code ELN2 and name ELN
        /// Copy, blank renames and all include flags false.
        /// </summary>
        private static string Details(string mode, string scheme, string template)
        {
            string[] names = { "_mode", "UserID", "EntityID", "_strSchemeAlias", "_strSchemeName", "_sstrTemplateCode", "_strTemplateName", "_strNewTempCode", "_strNewTempName",
                "_strNewProductClass", "_strNewSchemeName", "_strNewSchemeAlias", "_AllFunScripts", "_IncludeDocgen", "_InsertScript", "_IncludeSubTemplate", "_Script_OTP",
                "_IncludeTemplateDocMap", "_IncludeEmail", "_IncludeINTMAP", "_IncludeCFIX" };
            string[] values = { mode, "ops", "1", scheme, "ELN Scheme", template, "ELN", "ELN2", "ELN Copy", "", "", "", "false", "false", "false", "false", "", "false", "false", "false", "false" };
            // Each pair becomes one element, and the elements are concatenated with no separator.
            return string.Concat(names.Select((n, i) => "<" + n + ">" + values[i] + "</" + n + ">"));
        }

        // A scheme alias that the database lacks faults the export.
        [Fact]
        public void GetSchemeTemplateDetails_FaultsOnAMissingScheme()
        {
            // A template row is seeded but no Scheme_Codes rows, so the lookup for alias NOPE
            // finds no scheme.
            _b.Rows("Template_Master", "Template_ID:bigint,Template_Code,TM_AppUserName", "7,ELN,UcpApp");

            var (status, body) = Call("GetSchemeTemplateDetails", Details("EXPORT", "NOPE", "ELN"));

            // The missing scheme surfaces as HTTP 500.
            Assert.Equal(System.Net.HttpStatusCode.InternalServerError, status);
            // The scheme alias is inlined into the query as a quoted literal.
            Assert.Contains("Scheme_Alias = 'NOPE'", _b.SqlOutput);
        }

        // The export's script updates a template that the target already has and inserts it otherwise: either way the texts of its row are written with their quotes doubled.
        [Fact]
        public void GetSchemeTemplateDetails_DoublesTheQuotesOfTheTemplatesTexts()
        {
            // One row, with every column that the script reads of them, for the scheme, the template, their mapping and a field.
            string[] cols = ("Scheme_Alias Template_Code Misc1 Template_ID Scheme_Code Scheme_Name Scheme_Entity_ID Entity_YN Strategy_Prefix Active_YN FLOW_YN Misc3 Misc4 Misc5 "
                + "Special_Regular Security_No_Type visibility_Map Offering LessThan GreaterThan LessThanOrEquealTo GreaterThanOrEquealTo SquareDot SubScript "
                + "Superscript Docgen_Misc1 Docgen_Misc2 Docgen_Misc3 Docgen_Misc4 Docgen_Misc5 Docgen_Misc6 Docgen_Misc7 FXS_YN UCP_To_DOCGEN_EXE WM_ActiveYN WM_YN "
                + "Template_Name Misc2 Display_YN Template_Longname Template_Asset_Class Template_Prefix Pricelist_YN Price_Yield_Calc_YN RELN_YN Alternate_Remark "
                + "Series_No_Prefix Lot_Size_Display_String Alternate_Remark1 Alternate_Remark2 Alternate_Remark3 Alternate_Remark4 Alternate_Remark5 Alternate_Remark6 "
                + "FX_YN Settlement_Bank Account_No Beneficiary Product_Display_Name Scheme_For_Docgen_Only Layout_Size Layout_Style UCP_CollaterExposure "
                + "UCP_CollaterExposureType MarketBuy ClientBuy MarketSell ClientSell HedgingType Payoff_SQL CloseoutPriority Payoff_SQL2 Product_FinderYN MarketLeg "
                + "ClientLeg Client_only Max_Client_Legs ShowClientGrid UCP_Schema UCP_DbName UCP_TableName SaveChild_YN Control_Type layoutSequence WFLURL PRDURL "
                + "Rule_Engine_Indicator DealEntryControlSequence NP_Prefix Visual Call_CoreBankYN Hold_Fund_Share Product_Catalogue_YN TM_HedgingPointShift "
                + "Buying_denomination Selling_denomination What_If_Prefix Template_Mapping FixingCurrency IntermediateCurrency SettlementCurrency Basket_Size "
                + "TM_HideMarketLeg DealEntryControlsVisibility IsDocGenConfoWithTermsheet TM_AppUserName ActiveYN_Flag BlankNotionalYN RuleEngine_Prefix "
                + "FollowUserFacingSeqinSchedule AllowScheduleFireAndForget UCPOpenWFLAfterDealSave RuleEngineFeeTable ScheduleLogic IncludeSavingTables "
                + "ST_Exchange_Name ST_Ccy Field_Name Field_PelroRio_Type Field_Display_Name Field_Default_Value Field_Visible_YN REPORT_SEQUENCE UMD_Log_Display_YN "
                + "Share_Ref FPML_Identifier Link_Sequence Reference Index_Coordinates Copy_Direction LHS_Shadow_Field ExistingFlag Unverified_Report_Sequence "
                + "Report_Sequence_WEBRFQ Image_Data Tab_Sequence UDF_HelpText UDF_Color InterFace_Link Report_Sequence_RFQ Report_Column_Width Report_Header_Filter "
                + "UDF_CustomTab_Reference Fixing_Report_Sequence UDF_Feature1 UDF_Feature2 UDF_Validation UDF_FontSize Field_Height UDF_Format Label_Width Column_Width "
                + "CreatedBy UDF_FontName UDF_FontStyle UDF_InterfaceLink_DataType UDF_InterfaceLink_SourcingLink").Split(' ');
            // Every column is empty except the scheme alias ELNS, the template code ELN, and
            // Misc1, whose value holds an apostrophe.
            string row = string.Join(",", cols.Select(c => c == "Scheme_Alias" ? "ELNS" : c == "Template_Code" ? "ELN" : c == "Misc1" ? "Holder's note" : ""));
            // The same header and row are seeded into four tables, so each read finds every column
            // it asks for.
            foreach (string table in new[] { "Scheme_Codes", "Template_Master", "Scheme_Template", "UDF_META_DATA" }) _b.Rows(table, string.Join(",", cols), row);
            _b.Rows("UDF_Attributes_Source", "UA_Action_Type"); // no rows, but the column that the rules' script looks for

            // Export mode, with the scheme alias and template code matching the seeded row.
            var (status, body) = Call("GetSchemeTemplateDetails", Details("EXPORT", "ELNS", "ELN"));

            Assert.True(200 == (int)status, body);
            // The update writes the new template name from Details, ELN Copy, not the source row's
            // name.
            Assert.Contains("Set Template_Name = 'ELN Copy'", body);
            // The apostrophe in Misc1 is doubled inside the quoted literal.
            Assert.Contains("Misc1 = 'Holder''s note'", body);
            // The insert's values list has ELN Copy followed by Misc1. Between them the body may
            // hold whitespace or encoded carriage returns, since the script arrives as XML text.
            Assert.Matches(",'ELN Copy'(\\s|&#xD;)+,'Holder''s note'", body);
        }

        // A user's row: its default module and template are carried by code (from the product-scheme-template join),
        // so the script inserts it where its target value is new and updates it otherwise.
        [Fact]
        public void GetStaticAccessMatrix_ScriptsEachRowByCodes()
        {
            string[] cols = ("ActiveYN ButtonClearCaption ButtonDraftCaption ButtonReadOnly ButtonRepriceCaption ButtonSaveCaption ButtonSequence ButtonSimulationCaption "
                + "ButtonVisiblity DefaultHedgingType DefaultModule DefaultMultiUCPTemplate DefaultPostcardTemplate DefaultScheme DefaultTemplate DefaultUserControl "
                + "DraftButtonColor EntityLabelName HedgingTypeLabelName HedgingTypeVisiblity LabelAssetText LabelEntityText LabelHedgingTypeText LabelModuleText "
                + "LabelProductText LabelReadOnly LabelSubTemplateText LabelVisibility MappedModules MappedMultiUCPTemplates MappedPostcardTemplates MappedSchemes "
                + "MappedTemplates MappedUserControl ModuleLabelName RepriceButtonColor SaveButtonColor SchemeLabelName ShowPayoffGraph ShowPelroRioLogo ShowRemark "
                + "ShowTabsVisibility SimulationButtonColor Target_Value TemplateLabelName Type").Split(' ');
            // Only four values are set: Type User, Target_Value trader1, DefaultModule 4 and
            // DefaultTemplate 7.
            string row = string.Join(",", cols.Select(c => c == "Type" ? "User" : c == "Target_Value" ? "trader1" : c == "DefaultModule" ? "4" : c == "DefaultTemplate" ? "7" : ""));
            // Each header name gets the USAM_ prefix, and an application_group column with value
            // UCP is appended.
            _b.Rows("UCP_Static_Access_Matrix", string.Join(",", cols.Select(c => "USAM_" + c)) + ",application_group", row + ",UCP");
            // This join row maps product 4 to code ELNP and template 7 to code ELN.
            _b.Rows("Product_Class", "Product_Id:int,Product_Code,Scheme_Code,Scheme_Name,Template_Id,Template_Code", "4,ELNP,3,ELN Scheme,7,ELN");

            var (status, body) = Call("GetStaticAccessMatrix");

            Assert.True(200 == (int)status, body);
            // The insert is guarded by NOT EXISTS on the row's target value, trader1.
            Assert.Contains("IF NOT EXISTS (SELECT * FROM PelroRioCommon..UCP_Static_Access_Matrix WITH(NOLOCK) WHERE  USAM_Target_Value ='trader1')", body);
            // Module 4 appears in the script as Product_Code ELNP, not as its id.
            Assert.Contains("Product_Code ='ELNP'", body);
            // Template 7 appears as Template_Code ELN.
            Assert.Contains("Template_Code ='ELN'", body);
        }

        [Fact]
        public void GetTemplate_AnswersEveryTemplate()
        {
            _b.Rows("Template_Master", "Template_Code,Template_Id:bigint,Template_Name", "ELN,7,Equity Linked Note", "FCN,9,Fixed Coupon Note");

            var (status, body) = Call("GetTemplate");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Template_Code>ELN<", body);
            Assert.Contains("Template_Id>9<", body);
            Assert.Contains("Template_Name>Fixed Coupon Note<", body);
            // The SQL text must match this select exactly.
            Assert.Contains("Select Template_Code, Template_Id, Template_Name from PelroRioCommon..Template_Master", _b.SqlOutput);
        }

        [Fact]
        public void GetSchemeTemplateMapping_AnswersTheMappings()
        {
            // One mapping row, with the scheme and template codes and ST_ID typed bigint.
            _b.Rows("Scheme_Template", "Scheme_Alias,Scheme_Name,Template_Name,Template_Code,ST_Scheme_Code:bigint,ST_Template_ID:bigint,ST_ID:bigint,Created_By,Created_At:datetime,Updated_By,Updated_At:datetime",
                "ELNS,ELN Scheme,Equity Linked Note,ELN,3,7,11,ops,2026-01-02,ops,2026-01-03");

            var (status, body) = Call("GetSchemeTemplateMapping");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Scheme_Alias>ELNS<", body);
            Assert.Contains("ST_ID>11<", body);
            // Only templates with the two Beneficiary values under active schemes are selected.
            Assert.Contains("TM.Beneficiary IN('SNDOCG','PPDOCG') AND SC.Active_YN='Y'", _b.SqlOutput);
        }

        [Fact]
        public void GetModule_AnswersTheProductClasses()
        {
            _b.Rows("Product_Class", "Product_Code,Product_Name,Product_Document_Type", "ELN,Equity Linked Note,UCPQEN");

            var (status, body) = Call("GetModule");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Product_Code>ELN<", body);
            // Product classes are filtered by two document types and sorted by name.
            Assert.Contains("where Product_Document_Type in ('UCPQEN','OPSTRP') order by Product_Name", _b.SqlOutput);
        }

        // A module narrows the schemes to its product ("ALL", in any case, does not); the code's quotes are doubled.
        [Fact]
        public void GetSchemeCodes_NarrowsToTheModuleUnlessAll()
        {
            _b.Rows("Scheme_Codes", "Scheme_Code,Scheme_Name,Scheme_Alias", "3,ELN Scheme,ELNS");

            // ALL is matched in any case; here it is sent as lower-case all.
            var (status, body) = Call("GetSchemeCodes", "<ModuleID>all</ModuleID>");
            // A module code with an apostrophe, to check quoting.
            var (_, one) = Call("GetSchemeCodes", "<ModuleID>O'N</ModuleID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Scheme_Alias>ELNS<", body);
            Assert.Contains("Scheme_Alias>ELNS<", one);
            string sql = _b.SqlOutput;
            // With ALL, only the active filter and the sort remain.
            Assert.Contains("where Active_YN='Y' order by Scheme_Name", sql);
            // Otherwise Misc2 must equal the product id looked up by module code, with the code's
            // apostrophe doubled.
            Assert.Contains("where Active_YN='Y' and SC.Misc2= (SELECT PRODUCT_ID FROM PelroRioCommon..Product_Class where product_code ='O''N') order by Scheme_Name", sql);
        }

        [Fact]
        public void CheckTemplateExists_IsTrueOnlyWhenTheTemplateHasAnId()
        {
            // Called before any template is seeded, so this answer must be false; moving it after
            // Rows would change it.
            var (_, missing) = Call("CheckTemplateExists", "<TemplateCode>ELN</TemplateCode>");
            _b.Rows("Template_Master", "Template_ID:bigint,Template_Code", "7,ELN");

            var (status, found) = Call("CheckTemplateExists", "<TemplateCode>ELN</TemplateCode>");

            Assert.True(200 == (int)status, found);
            Assert.Contains("CheckTemplateExistsResult>false<", missing);
            Assert.Contains("CheckTemplateExistsResult>true<", found);
            // The template code is inlined as a quoted literal.
            Assert.Contains("WHERE Template_Code = 'ELN'", _b.SqlOutput);
        }

        [Fact]
        public void GetUCPTableNames_AnswersTheTablesOfTheTransactionDataList()
        {
            _b.Rows("UCP_TransactionDataList", "UCP_Object_Name,UCP_Object_Type", "Deal_Master,Table");

            var (status, body) = Call("GetUCPTableNames");

            Assert.True(200 == (int)status, body);
            Assert.Contains("UCP_Object_Name>Deal_Master<", body);
            // Only objects of type Table are selected from the transaction data list.
            Assert.Contains("WHERE UCP_Object_Type = 'Table'", _b.SqlOutput);
        }

        // A field's row: inserted where its name is new, else updated, its quotes doubled (UCIF_Id an identity column: no id written).
        [Fact]
        public void GetIntersectionFieldMaster_ScriptsEachFieldByName()
        {
            // IsIdentity 1 marks UCIF_Id as an identity column.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            // One field. Its display name holds an apostrophe, and UCIF_Id is left out of the
            // header.
            _b.Rows("UCP_Intersection_Field_Master", "UCIF_Field_Name,UCIF_Display_Name,UCIF_Active_YN,UCIF_Misc1,UCIF_Misc2,UCIF_Misc3,UCIF_Misc4,UCIF_Misc5,UCIF_Docgen_YN,"
                + "UCIF_Docgen_Deal_Event,UCIF_Docgen_Product_Event,UCIF_Docgen_Event,UCIF_Docgen_Level", "Strike,Buyer's Strike,Y,Button,TabA,,,,N,,,,");

            var (status, body) = Call("GetIntersectionFieldMaster");

            Assert.True(200 == (int)status, body);
            // The insert is guarded by an existence check on the field name.
            Assert.Contains("UCP_Intersection_Field_Master where UCIF_Field_Name='Strike')", body);
            // The inserted values double the apostrophe in the display name.
            Assert.Contains("'Strike','Buyer''s Strike'", body);
            // The update is keyed by the same field name.
            Assert.Contains("Where UCIF_Field_Name='Strike'", body);
            // With an identity column, no UCIF_Id is listed.
            Assert.DoesNotContain("UCIF_Id,", body);

            // Not an identity: the script writes the ids after the source's highest, one a field (each got the same).
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // Ids 57 and 12, with Strike first and Barrier second.
            _b.Rows("UCP_Intersection_Field_Master", "UCIF_Id:int,UCIF_Field_Name,UCIF_Display_Name,UCIF_Active_YN,UCIF_Misc1,UCIF_Misc2,UCIF_Misc3,UCIF_Misc4,UCIF_Misc5,"
                + "UCIF_Docgen_YN,UCIF_Docgen_Deal_Event,UCIF_Docgen_Product_Event,UCIF_Docgen_Event,UCIF_Docgen_Level", "57,Strike,Strike,Y,,,,,,N,,,,", "12,Barrier,Barrier,Y,,,,,,N,,,,");
            (status, body) = Call("GetIntersectionFieldMaster");
            // The highest source id is 57, so Strike gets 58 and Barrier 59 in row order, and
            // Barrier's own 12 is not used. The (?s) option lets .* span lines.
            Assert.Matches(@"(?s)SELECT\s*'58',\s*'Strike'.*SELECT\s*'59',\s*'Barrier'", body);
        }

        // The script lists that answer their procedure's rows.
        [Theory]
        [InlineData("GetIndexScript", "UCP_GenerateIndexScripts")]
        [InlineData("GetCreateTableScript", "UCP_GenerateTableScripts")]
        [InlineData("GetStoredProcedureScripts", "UCP_GenerateSPScripts")]
        [InlineData("GetUDTScripts", "UCP_GenerateUDTScripts")]
        public void ScriptLists_AnswerTheRowsOfTheirProcedure(string operation, string procedure)
        {
            // Each procedure answers rows of Object_Name and Script, echoed back as elements.
            _b.Rows(procedure, "Object_Name,Script", "Deal_Master,CREATE X");

            var (status, body) = Call(operation);

            Assert.True(200 == (int)status, body);
            Assert.Contains("Object_Name>Deal_Master<", body);
            Assert.Contains("Script>CREATE X<", body);
            // The SQL text must name the operation's own procedure.
            Assert.Contains(procedure, _b.SqlOutput);
        }
    }
}
