/*
 * Exercises the PelriVo set-up services (templates, schemes, document generation, grid and tab
 * mappings, metadata, edit rights, layouts, functions, product recipes, rules and scripts), each
 * through its hosted SOAP address. Most tests seed rows with Rows, call an operation through Call,
 * which needs status 200, or Fault, which needs 500, then look for values in the answer and for
 * fragments in the SQL text from SqlOutput. Contract arguments are written as elements prefixed a:
 * in the namespace held by A, and array arguments use the serialization arrays namespace. The
 * TPLWFM operations sit in a namespace of their own and go through Wf, which builds the whole
 * envelope.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>120_PelroRioServicesPelriVo: the PelriVo template set-up services, as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class PelriVoTests
    {
        /// <summary>
        /// Part is the first half of every address built with Address; the service name given to
        /// Call, Fault or Wf is the second.
        /// </summary>
        private const string Part = "120_PelroRioServicesPelriVo";
        /// <summary>
        /// A declares the data contract namespace of the PelroRio.Services.PelriVo types; every a:
        /// element of a contract argument must be in it, or that member would not be read.
        /// </summary>
        private const string A = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.PelriVo\"";
        private readonly BackEndFixture _b;

        public PelriVoTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string service, string operation, string body, string contract = null)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, service), contract ?? "I" + service, operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        /// <summary>
        /// The counterpart of Call for calls that must fail: the status has to be 500, and the
        /// answer is returned so a test can check it further, as the script error test does.
        /// </summary>
        private string Fault(string service, string operation, string body, string contract = null)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, service), contract ?? "I" + service, operation, body);
            Assert.Equal(500, (int)status);
            return answer;
        }

        // Template: GetSchemeAlias, GetAssetClass, GetTemplateDetails, GetSchemeCode, GetSchemeAlias_FromSchCode,
        // GetSchemeCode_FrmSchAlias, GetTemplateID, GetTemplateCode, GetMaxID, GetSTID, GetProductId, GetProductCode
        // each read one table and map its rows.
        [Fact]
        public void Template_Reads_MapTheRowsOfTheirTables()
        {
            // Every table these reads touch gets one row. The scheme row is active, Y, since
            // GetSchemeAlias reads only rows with Active_YN='Y', as the SQL check at the end
            // shows.
            _b.Rows("Scheme_Codes", "Scheme_Code,Scheme_Alias,Active_YN", "11,EQ_NOTES,Y");
            _b.Rows("Common_Data", "Data_Type,Data_Value", "Market_Type,Equity");
            _b.Rows("Template_Master", "Template_id:int,Template_Code,Template_Name", "7,ELN,Equity Linked Note");
            _b.Rows("Scheme_Template", "ST_ID:int,ST_Scheme_Code,ST_Template_ID", "41,11,7");
            _b.Rows("Product_Class", "Product_Id:int,Product_Code", "18,ELNP");

            // Operations without arguments are sent an empty body.
            Assert.Contains("Scheme_Alias>EQ_NOTES<", Call("Template", "GetSchemeAlias", "", "ITemplate"));
            Assert.Contains("Data_Value>Equity<", Call("Template", "GetAssetClass", "", "ITemplate"));
            // The details are kept in a variable to check a column other than the one asked for.
            string details = Call("Template", "GetTemplateDetails", "<TemplateID>7</TemplateID>", "ITemplate");
            Assert.Contains("Template_Name>Equity Linked Note<", details);
            Assert.Contains("ST_Scheme_Code>11<", Call("Template", "GetSchemeCode", "<TemplateID>7</TemplateID>", "ITemplate"));
            Assert.Contains("Scheme_Alias>EQ_NOTES<", Call("Template", "GetSchemeAlias_FromSchCode", "<Scheme_Code>11</Scheme_Code>", "ITemplate"));
            Assert.Contains("Scheme_Code>11<", Call("Template", "GetSchemeCode_FrmSchAlias", "<Scheme_Alias>EQ_NOTES</Scheme_Alias>", "ITemplate"));
            Assert.Contains("Template_id>7<", Call("Template", "GetTemplateID", "<Template_Code>ELN</Template_Code>", "ITemplate"));
            Assert.Contains("Template_Code>ELN<", Call("Template", "GetTemplateCode", "<Template_id>7</Template_id>", "ITemplate"));
            Assert.Contains("ST_ID>41<", Call("Template", "GetSTID", "<TemplateID>7</TemplateID>", "ITemplate"));
            Assert.Contains("Product_Id>18<", Call("Template", "GetProductId", "<productCode>ELNP</productCode>", "ITemplate"));
            // The answer names this element product_code, in lower case, unlike the seeded
            // Product_Code column.
            Assert.Contains("product_code>ELNP<", Call("Template", "GetProductCode", "<SchemeAlias>EQ_NOTES</SchemeAlias>", "ITemplate"));
            // GetMaxID reads Scheme_Template, so the seeded ST_ID of 41 comes back.
            Assert.Contains("ST_ID>41<", Call("Template", "GetMaxID", "", "ITemplate"));
            string sql = _b.SqlOutput;
            // Arguments are written into these queries as quoted text, e.g. TemplateID 7 becomes
            // Template_id = '7', and an alias is compared the same way.
            Assert.Contains("where Template_id = '7'", sql);
            Assert.Contains("Where Active_YN='Y' order by Scheme_Alias", sql);
            Assert.Contains("Where Scheme_Alias = 'EQ_NOTES'", sql);
        }

        [Fact]
        public void CheckTemplateDupt_IsTrueForATakenCodeOrName()
        {
            _b.Rows("Template_Master", "Template_id:int,Template_Code,Template_Name", "7,ELN,Equity Linked Note");

            // One template holds code ELN and name Equity Linked Note: a match on the code alone
            // or on the name alone is a duplicate, and only a new code with a new name is not.
            Assert.Contains("Result>true<", Call("Template", "CheckTemplateDupt", "<TemplateCode>ELN</TemplateCode><TemplateName>New</TemplateName>", "ITemplate"));
            Assert.Contains("Result>true<", Call("Template", "CheckTemplateDupt", "<TemplateCode>DCI</TemplateCode><TemplateName>Equity Linked Note</TemplateName>", "ITemplate"));
            Assert.Contains("Result>false<", Call("Template", "CheckTemplateDupt", "<TemplateCode>DCI</TemplateCode><TemplateName>Dual</TemplateName>", "ITemplate"));
        }

        [Fact]
        public void CheckTemplateNameDupt_KeepingItsOwnNameIsNoDuplicate_AnUnknownTemplateFails()
        {
            // Two templates, so a rename can be tested against another template's name.
            _b.Rows("Template_Master", "Template_Name,Template_id:int", "Equity Linked Note,7", "Dual Currency,8");

            // Template 7 keeping its own name is no duplicate, taking the name of template 8 is,
            // and an id with no row, 9, makes the call fail.
            Assert.Contains("Result>false<", Call("Template", "CheckTemplateNameDupt", "<TemplateName>Equity Linked Note</TemplateName><TemplateID>7</TemplateID>", "ITemplate"));
            Assert.Contains("Result>true<", Call("Template", "CheckTemplateNameDupt", "<TemplateName>Dual Currency</TemplateName><TemplateID>7</TemplateID>", "ITemplate"));
            Fault("Template", "CheckTemplateNameDupt", "<TemplateName>X</TemplateName><TemplateID>9</TemplateID>", "ITemplate");
        }

        /// <summary>
        /// Builds a structDB contract with code ELN, a name holding a quote and scheme 11, then the
        /// TemplateID and LoginID arguments. A null prefix leaves the Template_Prefix element out
        /// altogether, so that member stays unset.
        /// </summary>
        private static string TemplateBody(string prefix)
        {
            return "<structDB " + A + "><a:Template_Code>ELN</a:Template_Code><a:Template_Name>O'Neil Note</a:Template_Name>"
                + (prefix == null ? "" : "<a:Template_Prefix>" + prefix + "</a:Template_Prefix>")
                + "<a:TM_Scheme_Code>11</a:TM_Scheme_Code></structDB><TemplateID>7</TemplateID><LoginID>ops</LoginID>";
        }

        [Fact]
        public void InsertNewTemplate_InsertsTheTemplateAndItsSchemeMapping()
        {
            string answer = Call("Template", "InsertNewTemplate", TemplateBody("EL"), "ITemplate");

            Assert.Contains("InsertNewTemplateResult>true<", answer);
            string sql = _b.SqlOutput;
            Assert.Contains("..Template_Master (", sql);
            // The quote of the name is doubled in the insert text.
            Assert.Contains("'O''Neil Note'", sql);
            // The scheme mapping takes the next id: the largest ST_ID plus one, or 1 on an empty
            // table through COALESCE.
            Assert.Contains("SELECT COALESCE(MAX(ST_ID), 0)+1 as ST_ID from", sql);
            Assert.Contains("..Scheme_Template", sql);
        }

        [Fact]
        public void UpdateTemplate_UpdatesTheTemplateAndItsMapping_WithoutAPrefixItFails()
        {
            Assert.Contains("UpdateTemplateResult>true<", Call("Template", "UpdateTemplate", TemplateBody("EL"), "ITemplate"));
            string sql = _b.SqlOutput;
            // The prefix, the template id and the scheme code are all written inline as quoted
            // text.
            Assert.Contains("Template_Prefix = 'EL',", sql);
            Assert.Contains("where Template_id = '7';", sql);
            Assert.Contains("ST_Scheme_Code = '11',", sql);

            // Without the Template_Prefix element the update fails with status 500.
            Fault("Template", "UpdateTemplate", TemplateBody(null), "ITemplate");
        }

        [Fact]
        public void SchemeTemplateMapping_InsertAndUpdate_WriteTheMappingRow()
        {
            // The insert takes the id given as maxID, 42; the update rewrites the scheme code of
            // mapping 41 to 12.
            Assert.Contains("Result>true<", Call("Template", "Insert_SchemeTemplateMapping", "<maxID>42</maxID><TemplateID>7</TemplateID><SchemeCode>11</SchemeCode><LoginID>ops</LoginID>", "ITemplate"));
            Assert.Contains("Result>true<", Call("Template", "Update_SchemeTemplateMapping", "<ST_ID>41</ST_ID><TemplateID>7</TemplateID><SchemeCode>12</SchemeCode><LoginID>ops</LoginID>", "ITemplate"));

            string sql = _b.SqlOutput;
            Assert.Contains("'42'", sql);
            Assert.Contains("ST_Scheme_Code = '12',", sql);
            Assert.Contains("where ST_ID = '41'", sql);
        }

        [Fact]
        public void InsertProductDetails_TakesTheNextProductId_CheckProductClassFindsTheCode()
        {
            // One product, ELNP, exists; the insert of DCIP takes its id from the largest
            // Product_Id plus one.
            _b.Rows("Product_Class", "Product_Id:int,Product_Code", "18,ELNP");

            Assert.Contains("Result>true<", Call("Template", "InsertProductDetails",
                "<structDB " + A + "><a:Product_Code>DCIP</a:Product_Code><a:Product_Name>Dual</a:Product_Name></structDB><LoginID>ops</LoginID>", "ITemplate"));
            Assert.Contains("Result>true<", Call("Template", "CheckProductClass", "<productCode>ELNP</productCode>", "ITemplate"));
            // DCIP reads false even after its insert; only the seeded code reads true.
            Assert.Contains("Result>false<", Call("Template", "CheckProductClass", "<productCode>DCIP</productCode>", "ITemplate"));
            Assert.Contains("select Max(Product_Id) + 1 as maxID from", _b.SqlOutput);
        }

        // Scheme: GetSchemeDetails, GetProductDetails, GetSchemeAlias read their tables.
        [Fact]
        public void Scheme_Reads_MapTheRows()
        {
            _b.Rows("Scheme_Codes", "Scheme_Code,Scheme_Alias,Scheme_Name", "11,EQ_NOTES,Equity notes");
            _b.Rows("Product_Class", "Product_Code,Product_Name,Product_Id:int", "ELNP,ELN,18");

            Assert.Contains("Scheme_Name>Equity notes<", Call("Scheme", "GetSchemeDetails", "<Scheme_Code>11</Scheme_Code>"));
            Assert.Contains("Product_Name>ELN<", Call("Scheme", "GetProductDetails", ""));
            Assert.Contains("Scheme_Alias>EQ_NOTES<", Call("Scheme", "GetSchemeAlias", "<schemeCode>11</schemeCode>"));
            // The scheme code goes out as the parameter @Scheme_Code rather than as inline text.
            Assert.Contains("@Scheme_Code=11", _b.SqlOutput);
        }

        [Fact]
        public void Scheme_DuplicateChecks_CompareAliasAndName()
        {
            _b.Rows("Scheme_Codes", "Scheme_Name,Scheme_Code,Scheme_Alias", "Equity notes,11,EQ_NOTES", "FX options,12,FX");

            // CheckDuplScheme compares the alias exactly as given: FX is a duplicate and fx is
            // not.
            Assert.Contains("Result>true<", Call("Scheme", "CheckDuplScheme", "<SchemeAlias>FX</SchemeAlias><LoginID>ops</LoginID>"));
            Assert.Contains("Result>false<", Call("Scheme", "CheckDuplScheme", "<SchemeAlias>fx</SchemeAlias><LoginID>ops</LoginID>"));
            Assert.Contains("Result>true<", Call("Scheme", "CheckDuplSchemeName", "<Scheme_Name>FX options</Scheme_Name>"));
            // Like its template counterpart, CheckSchemeNameDupt doesn't count a scheme's own
            // name: scheme 11 keeping Equity notes is false, and scheme 11 taking FX options is
            // true.
            Assert.Contains("Result>false<", Call("Scheme", "CheckSchemeNameDupt", "<SchemeName>Equity notes</SchemeName><SchemeCode>11</SchemeCode>"));
            Assert.Contains("Result>true<", Call("Scheme", "CheckSchemeNameDupt", "<SchemeName>FX options</SchemeName><SchemeCode>11</SchemeCode>"));
        }

        [Fact]
        public void Scheme_InsertAndUpdate_SendTheSchemeAsParameters()
        {
            // One body serves both the insert and the update: the Scheme contract with alias and
            // name, then Scheme_Code 13 and LoginID.
            string scheme = "<Scheme " + A + "><a:Scheme_Alias>EQ_NOTES</a:Scheme_Alias><a:Scheme_Name>Equity notes</a:Scheme_Name></Scheme><Scheme_Code>13</Scheme_Code><LoginID>ops</LoginID>";

            Assert.Contains("InsertNewSchemeResult>true<", Call("Scheme", "InsertNewScheme", scheme));
            Assert.Contains("UpdateSchemeResult>true<", Call("Scheme", "UpdateScheme", scheme));
            string sql = _b.SqlOutput;
            // Both calls send the scheme as parameters, and the update selects its row by
            // @SchemeCode.
            Assert.Contains("@SchemeCode=13 @Scheme_Alias=EQ_NOTES @Scheme_Name=Equity notes", sql);
            Assert.Contains("where Scheme_Code = @SchemeCode", sql);
        }

        [Fact]
        public void GetMaxSchemeCode_AnswersTheTable()
        {
            _b.Rows("Scheme_Codes", "MaxSchCode:int", "13");

            // The answer carries the seeded MaxSchCode of 13 as it stands.
            Assert.Contains("MaxSchCode>13<", Call("Scheme", "GetMaxSchemeCode", ""));
        }

        [Fact]
        public void Docgen_EventMaster_ReadsInsertsUpdatesAndDeletesEvents()
        {
            _b.Rows("Event_Master", "Event_Id:int,Event_Code,Event_Name", "3,MAT,Maturity");
            // One event body, code FIX with only Misc1 set, serves both the insert and the update.
            string ev = "<a:Event_Code>FIX</a:Event_Code><a:Event_Name>Fixing</a:Event_Name><a:Misc1>m1</a:Misc1>";

            Assert.Contains("Event_Name>Maturity<", Call("Docgen_EventMaster", "GetEventMasterData", ""));
            Assert.Contains("Result>true<", Call("Docgen_EventMaster", "InsertEventMasterData", "<insertContract " + A + ">" + ev + "</insertContract><strUserId>ops</strUserId>"));
            Assert.Contains("Result>true<", Call("Docgen_EventMaster", "UpdateEventMasterData", "<updateContract " + A + ">" + ev + "</updateContract>"));
            // The ids to delete arrive as one string, MAT, 'FIX', with the second one already
            // quoted.
            Assert.Contains("Result>true<", Call("Docgen_EventMaster", "DeleteEventMasterData", "<strDeleteIds>MAT, 'FIX'</strDeleteIds>"));
            string sql = _b.SqlOutput;
            // A new event's id is built from the largest Event_Id, with 0 when the table is empty.
            Assert.Contains("(select ISNULL(max(Event_Id),0) from", sql);
            Assert.Contains("Misc1 = 'm1',", sql);
            // A Misc member left out of the contract is written as Null, while Misc1 keeps 'm1'.
            Assert.Contains("Misc2 = Null,", sql);
            // The delete list comes out as 'MAT','FIX'): the bare MAT gets quotes and the already
            // quoted 'FIX' is not quoted twice.
            Assert.Contains("'MAT','FIX')", sql);
        }

        [Fact]
        public void Docgen_DocMap_ReadsTheMapAndItsLookups()
        {
            _b.Rows("Template_Document_Map", "TDP_Id:int,TDP_Template_Id:int,TDP_Entity_Id:int,Exe_Name", "5,7,2,TS.exe");
            Assert.Contains("Exe_Name>TS.exe<", Call("Docgen_DocMap", "GetDocMapData", "<templateId>7</templateId><EntityId>2</EntityId>"));
            // The map is read with the template and the entity as parameters.
            Assert.Contains("@TemplateId=7 @EntityId=2", _b.SqlOutput);
            // Each look-up answers the first cell of its table's row.
            _b.Rows("Language_Master", "Language_Name,Language_Id", "English,1");
            Assert.Contains(">English<", Call("Docgen_DocMap", "GetLanguageNameFromId", "<LanguageId>1</LanguageId>"));
            // The columns are reseeded in the other order so that the id is the first cell for
            // this look-up.
            _b.Rows("Language_Master", "Language_Id,Language_Name", "1,English");
            Assert.Contains(">1<", Call("Docgen_DocMap", "GetLanguageIdFromName", "<LanguageName>English</LanguageName>"));
            _b.Rows("Event_Master", "Event_Code,Event_Id", "MAT,3");
            // GetEventCodeFromId takes its event id in an element named LanguageId.
            Assert.Contains(">MAT<", Call("Docgen_DocMap", "GetEventCodeFromId", "<LanguageId>3</LanguageId>"));
            _b.Rows("Product_Class", "Product_Id,Product_Code", "18,ELNP");
            Assert.Contains(">18<", Call("Docgen_DocMap", "GetProductIdFromCode", "<ProductCode>ELNP</ProductCode>"));
            // The answer for product 19 must not carry ELNP, the code of product 18.
            Assert.DoesNotContain("ELNP", Call("Docgen_DocMap", "GetProductCodeFromId", "<ProductId>19</ProductId>"));
        }

        [Fact]
        public void Docgen_DocMap_SavesWriteOnlyTheVerificationColumnsThatExist()
        {
            string map = "<a:Event_Id>3</a:Event_Id><a:Exe_Name>TS.exe</a:Exe_Name><a:Id>5</a:Id><a:Language_Id>1</a:Language_Id><a:Verified_YN>Y</a:Verified_YN>";
            // existingColumns tells which verification columns the map's table has; only
            // VerifiedBy and Verified_YN are true here.
            string cols = "<existingColumns " + A + "><a:UnVerifiedByCol>false</a:UnVerifiedByCol><a:VerifiedByCol>true</a:VerifiedByCol>"
                + "<a:UnVerifiedCommentCol>false</a:UnVerifiedCommentCol><a:VerifiedCommentCol>false</a:VerifiedCommentCol><a:Verified_YNCol>true</a:Verified_YNCol></existingColumns>";

            // strEntity is the user written into the verification columns: the update runs as
            // checker and the insert as maker.
            Assert.Contains("Result>true<", Call("Docgen_DocMap", "updateDocMapRecord", "<updateContract " + A + ">" + map + "</updateContract><strEntity>checker</strEntity>" + cols));
            Assert.Contains("Result>true<", Call("Docgen_DocMap", "insertDocMapRecord", "<insertContract " + A + ">" + map + "</insertContract><strEntity>maker</strEntity>" + cols + "<EntityId>2</EntityId><TemplateId>7</TemplateId>"));
            string sql = _b.SqlOutput;
            // VerifiedBy is written because its flag is true, while UnVerifiedBy is left out
            // because its flag is false.
            Assert.Contains("VerifiedBy = @VerifiedBy,", sql);
            Assert.DoesNotContain("UnVerifiedBy = @UnVerifiedBy", sql);
            // The checker's name goes in as the parameter @VerifiedBy.
            Assert.Contains("@VerifiedBy=checker", sql);
            Assert.Contains("where TDP_Id = @Id", sql);
            Assert.Contains("..Template_Document_Map", sql);
        }

        // Customer_Grid_Mapping: Get_UDMType, Get_CustomerGridMapping_Data, GetAllFieldDBNameData, GetHeaderRows read UCP_DealMapping
        // and the intersection fields.
        [Fact]
        public void Customer_Grid_Mapping_Reads_MapTheDealMappingRows()
        {
            // Two deal mapping rows of template 7: a Grid row for Notional and a Header row for
            // Trade date.
            _b.Rows("UCP_DealMapping", "UDM_ID,UDM_Template_ID,UDM_Type,UDM_FieldName,UDM_Mode", "4,7,Grid,Notional,Client", "5,7,Header,Trade date,Deal");
            // The intersection field is active and its Misc1 matches the mode Client asked for.
            _b.Rows("UCP_Intersection_Field_Master", "Field_Name,UCIF_Active_YN,UCIF_Misc1", "Notional,Y,Client");

            Assert.Contains("UDM_Type>Grid<", Call("Customer_Grid_Mapping", "Get_UDMType", "<Template_ID>7</Template_ID>"));
            Assert.Contains("UDM_FieldName>Notional<", Call("Customer_Grid_Mapping", "Get_CustomerGridMapping_Data", "<Template_ID>7</Template_ID>"));
            Assert.Contains("Field_Name>Notional<", Call("Customer_Grid_Mapping", "GetAllFieldDBNameData", "<UDM_Mode>Client</UDM_Mode>"));
            // GetHeaderRows answers only the Header row: Trade date is there, and the Grid row's
            // Notional is not.
            string header = Call("Customer_Grid_Mapping", "GetHeaderRows", "<Template_ID>7</Template_ID>");
            Assert.Contains("UDM_FieldName>Trade date<", header);
            Assert.DoesNotContain("Notional", header);
        }

        [Fact]
        public void Customer_Grid_Mapping_UpdateInsert_UpdatesAKnownIdAndInsertsANewOne()
        {
            // Row 4 exists, so the first call updates it by UDM_ID, and the second, with id 9 and
            // no row, inserts.
            _b.Rows("UCP_DealMapping", "UDM_ID,UDM_Type", "4,Grid");
            string row = "<a:UDM_Mode>Client</a:UDM_Mode><a:UDM_Type>Grid</a:UDM_Type><a:UDM_FieldName>Notional</a:UDM_FieldName><a:UDM_Active_YN>Y</a:UDM_Active_YN>";

            Assert.Contains("Result>true<", Call("Customer_Grid_Mapping", "UpdateInsert", "<arr_Customer_Grid_Mapping_Details " + A + ">" + row + "<a:UDM_ID>4</a:UDM_ID></arr_Customer_Grid_Mapping_Details><template_id>7</template_id><SessionUserID>ops</SessionUserID>"));
            Assert.Contains("WHERE UDM_ID = @UDM_ID", _b.SqlOutput);
            Assert.Contains("Result>true<", Call("Customer_Grid_Mapping", "UpdateInsert", "<arr_Customer_Grid_Mapping_Details " + A + ">" + row + "<a:UDM_ID>9</a:UDM_ID></arr_Customer_Grid_Mapping_Details><template_id>7</template_id><SessionUserID>ops</SessionUserID>"));
            // The insert sends the template and the session user as parameters, with @UDM_UCPMode
            // empty here.
            Assert.Contains("@Template_ID=7 @UDM_UCPMode= @Created_By=ops", _b.SqlOutput);
        }

        /// <summary>
        /// The TPLWFM contract lives in the namespace Ns, so both the operation element and the
        /// SOAP action are built here from it.
        /// </summary>
        private string Wf(string operation, string body)
        {
            const string Ns = "http://PelroRio.Services.TPLWFM";
            // The action takes the form Ns/ITPLWFM/operation and the body wraps the arguments in
            // an element named after the operation in Ns; any status but 200 fails, as with Call.
            var (status, answer) = _b.SoapEnvelope(_b.Address(Part, "TPLWFM"), Ns + "/ITPLWFM/" + operation,
                "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><" + operation + " xmlns=\"" + Ns + "\">" + body + "</" + operation + "></s:Body></s:Envelope>");
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        [Fact]
        public void TPLWFM_Reads_FilterTheWorkflowTypesBySuperTypeOnlyWhenConfigured()
        {
            _b.Rows("Workflow_Type_Master", "WTM_ID:int,WTM_Code,WTM_Title,WTM_ActiveYN,WTM_Super_type", "5,APPROVE,Approval,Y,PRODUCT");
            _b.Rows("Template_Workflow_Map", "WT_Template_ID,WT_Workflow_Type_ID,WT_Hedging_Type", "7,5,Client");
            // The WFSuperType row of Common_Data is what the CommonData read at the end answers.
            _b.Rows("Common_Data", "Data_Type,Data_Value", "WFSuperType,PRODUCT");

            // With Config Y, the workflow types are filtered by the super type given.
            Assert.Contains("WTM_Title>Approval<", Wf("FetchWorkFlowTypesforTPLWFM", "<SuperType>PRODUCT</SuperType><Config>Y</Config>"));
            Assert.Contains("and WTM_Super_type='PRODUCT'", _b.SqlOutput);
            // With Config N, the super type OTHER leaves no filter in the query.
            Wf("FetchWorkFlowTypesforTPLWFM", "<SuperType>OTHER</SuperType><Config>N</Config>");
            Assert.DoesNotContain("WTM_Super_type='OTHER'", _b.SqlOutput);
            // Y when template 7 has workflow type 5 mapped for Client, and N for type 6, which has
            // no mapping row.
            Assert.Contains("Result>Y<", Wf("MappedTemplateWorkFlowTypes", "<TemplateId>7</TemplateId><objectType>Client</objectType><WflTypeId>5</WflTypeId>"));
            Assert.Contains("Result>N<", Wf("MappedTemplateWorkFlowTypes", "<TemplateId>7</TemplateId><objectType>Client</objectType><WflTypeId>6</WflTypeId>"));
            Assert.Contains("Data_Value>PRODUCT<", Wf("CommonData", "<DataType>WFSuperType</DataType>"));
        }

        [Fact]
        public void SaveTemplateWorkFlowMapping_MapsTheNewYesTypesAndUnmapsTheNoTypes()
        {
            // Type 5 is already mapped to template 7 for Client.
            _b.Rows("Template_Workflow_Map", "WT_ID:int,wt_template_id,WT_Workflow_Type_id,WT_Hedging_Type", "1,7,5,Client");
            // WorkflowTypeID holds "id|flag" strings and WorkflowCode holds the codes at the same
            // positions: 5 APPROVE, 6 BOOK, 8 AMEND.
            string ids = "<WorkflowTypeID xmlns:b=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"><b:string>5|Y</b:string><b:string>6|Y</b:string><b:string>8|N</b:string></WorkflowTypeID>"
                + "<WorkflowCode xmlns:b=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"><b:string>APPROVE</b:string><b:string>BOOK</b:string><b:string>AMEND</b:string></WorkflowCode>";

            Assert.Contains("Result>true<", Wf("SaveTemplateWorkFlowMapping", "<TemplateId>7</TemplateId>" + ids + "<SuperType>P</SuperType><Config>Y</Config><Login>ops</Login><objectType>Client</objectType>"));
            string sql = _b.SqlOutput;
            // 6|Y is new and is inserted with its code BOOK, 5|Y is mapped already and is not
            // inserted again, and 8|N is unmapped by a delete of its id.
            Assert.Contains("'6','BOOK',", sql);
            Assert.DoesNotContain("'5','APPROVE',", sql);
            Assert.Contains("where WT_Workflow_Type_ID in ('8')", sql);
        }

        [Fact]
        public void InsertIntoWorkflowTypeMaster_AnswersTheNewTypesId()
        {
            _b.Rows("Workflow_Type_Master", "WTM_ID:int,WTM_Code", "9,REVIEW");

            // The answer is the seeded WTM_ID 9 of REVIEW, the code being inserted.
            Assert.Contains("Result>9<", Wf("InsertIntoWorkflowTypeMaster", "<WflCode>REVIEW</WflCode><WflTitle>Review</WflTitle><WflSuperType>PRODUCT</WflSuperType><UserId>ops</UserId>"));
            Assert.Contains("insert into", _b.SqlOutput);
        }

        // TabMapping: GetTabDetails, GetTabMappingDetails, GetQueueDetails, GetGroupDetails, GetWorkflowType, CheckDuplTabDetails read their tables.
        [Fact]
        public void TabMapping_Reads_MapTheRows()
        {
            _b.Rows("ucp_tabcontrol", "UTC_ID:int,UTC_Template_Id,UTC_Tab_Name", "3,7,Pricing");
            _b.Rows("QueueMaster", "QM_ID:int,QM_Name,QM_Workflow_Type_ID:int", "2,Checker,5");
            _b.Rows("Users", "u_id,Name", "ops,Operations");
            _b.Rows("Workflow_Type_Master", "WTM_ID:int,WTM_Code", "5,APPROVE");

            Assert.Contains("UTC_Tab_Name>Pricing<", Call("TabMapping", "GetTabMappingDetails", "<TemplateID>7</TemplateID>"));
            Assert.Contains("QM_Name>Checker<", Call("TabMapping", "GetQueueDetails", "<WorkflowID>5</WorkflowID>"));
            // GetGroupDetails takes no arguments; the Name of the Users row comes back.
            Assert.Contains(">Operations<", Call("TabMapping", "GetGroupDetails", ""));
            Assert.Contains("WTM_Code>APPROVE<", Call("TabMapping", "GetWorkflowType", ""));
            // True for tab mapping 3, which has a row, and false for 4, which has none.
            Assert.Contains("Result>true<", Call("TabMapping", "CheckDuplTabDetails", "<TabMapID>3</TabMapID>"));
            Assert.Contains("Result>false<", Call("TabMapping", "CheckDuplTabDetails", "<TabMapID>4</TabMapID>"));
            Call("TabMapping", "GetTabDetails", "");
            // GetTabDetails reads the active intersection fields marked Tab, as the filter text
            // shows.
            Assert.Contains("where UCIF_Misc1 = 'Tab' and UCIF_Active_YN = 'Y'", _b.SqlOutput);
        }

        [Fact]
        public void InsertTabMapping_UpdatesTheSameGroupsRowElseInserts()
        {
            // Row 3 has the same group, mode, workflow, queue and template as the contract below.
            _b.Rows("ucp_tabcontrol", "UTC_ID:int,UTC_Group_Name,UTC_Mode,UTC_WFM_ID,UTC_QM_ID,UTC_Template_Id", "3,Dealers,Edit,5,2,7");
            string tab = "<a:UTC_Group_Name>Dealers</a:UTC_Group_Name><a:UTC_Mode>Edit</a:UTC_Mode><a:UTC_Template_Id>7</a:UTC_Template_Id><a:UTC_WFM_ID>5</a:UTC_WFM_ID><a:UTC_QM_ID>2</a:UTC_QM_ID>";

            // With TabMapID 0, the row of the same group is updated by its id, written unquoted as
            // UTC_ID = 3.
            Assert.Contains("Result>true<", Call("TabMapping", "InsertTabMapping", "<TabMappingDetails " + A + ">" + tab + "</TabMappingDetails><TabMapID>0</TabMapID><LoginID>ops</LoginID>"));
            Assert.Contains(" where UTC_ID = 3", _b.SqlOutput);
            // Reseeded with the group Sales, so no row matches Dealers and the same call inserts
            // instead.
            _b.Rows("ucp_tabcontrol", "UTC_ID:int,UTC_Group_Name", "3,Sales");
            Assert.Contains("Result>true<", Call("TabMapping", "InsertTabMapping", "<TabMappingDetails " + A + ">" + tab + "</TabMappingDetails><TabMapID>0</TabMapID><LoginID>ops</LoginID>"));
            Assert.Contains("..ucp_tabcontrol WITH (ROWLOCK) ", _b.SqlOutput);
            // UpdateTabMapping uses the TabMapID given, written quoted as '3'.
            Assert.Contains("Result>true<", Call("TabMapping", "UpdateTabMapping", "<TabMappingDetails " + A + ">" + tab + "</TabMappingDetails><TabMapID>3</TabMapID>"));
            Assert.Contains(" where UTC_ID = '3'", _b.SqlOutput);
        }

        // Metadata: Get_Metadata, Get_LAYOUT, Get_CommonData read the template's fields, layout and common data.
        [Fact]
        public void Metadata_Reads_MapTheRows()
        {
            _b.Rows("UDF_META_DATA", "field_name_tag,field_display_tag,Template_ID", "Strike,Strike price,7");
            _b.Rows("UCP_LayoutMapping", "layoutSequence,ULM_Template_ID,ULM_Field_Name", "4:20:1:20,7,Strike");
            _b.Rows("Common_Data", "dataValue,Data_Type", "Call,OptionType");

            Assert.Contains("Strike price<", Call("Metadata", "Get_Metadata", "<Template_ID>7</Template_ID>"));
            // Get_LAYOUT reads the layout row by template and field name and answers its
            // layoutSequence text.
            Assert.Contains("4:20:1:20<", Call("Metadata", "Get_LAYOUT", "<Template_ID>7</Template_ID><field_name>Strike</field_name>"));
            Assert.Contains(">Call<", Call("Metadata", "Get_CommonData", "<commDataRef>OptionType</commDataRef>"));
        }

        /// <summary>
        /// Builds the arguments for a field Barrier of template 7, with column type decimal(18,4),
        /// reference BarrierType and custom tab T1; the type, the value list and the position vary
        /// per test.
        /// </summary>
        private static string Field(string type, string values, string position)
        {
            return "<template_id>7</template_id><field_name>Barrier</field_name><field_display_name>Barrier level</field_display_name><field_PelroRio_Type>" + type
                + "</field_PelroRio_Type><field_Default_Value></field_Default_Value><field_Reference>BarrierType</field_Reference><field_Visibilty>Y</field_Visibilty><field_Position>"
                + position + "</field_Position><colDataType>decimal(18,4)</colDataType><ListofValues>" + values + "</ListofValues><LoginID>ops</LoginID><customTabRef>T1</customTabRef>";
        }

        [Fact]
        public void DB_Update_Metadata_ANewFieldOfANewProductCreatesItsTableAndLayout()
        {
            // Template 7 has the code ELN, which names the product table.
            _b.Rows("Template_Master", "TemplateCode,Template_Id", "ELN,7");

            // A Common Data field writes each item of Up,Down, as a Common_Data value under its
            // reference BarrierType.
            Assert.Contains("Result>true<", Call("Metadata", "DB_Update_Metadata", Field("Common Data", "Up,Down,", "3:1")));
            string sql = _b.SqlOutput;
            Assert.Contains("Values ('BarrierType','Up')", sql);
            Assert.Contains("Values ('BarrierType','Down')", sql);
            // No columns row is seeded for Barrier, so the product table ELN is created with the
            // field's column.
            Assert.Contains("Create Table", sql);
            Assert.Contains(".PelrorioApp.[ELN] (", sql);
            Assert.Contains("[Barrier] decimal(18,4), Product_Caption", sql);
            // The layout row is written by SYSTEM with the field's name, its display name and the
            // position 3:1.
            Assert.Contains("'SYSTEM', 'Barrier', 'Barrier level', '3:1'", sql);
        }

        [Fact]
        public void DB_Update_Metadata_AnExistingFieldOfAnExistingTableIsUpdated_ABadColumnTypeFails()
        {
            _b.Rows("Template_Master", "TemplateCode,Template_Id", "ELN,7");
            // The columns row says Barrier exists already, and the metadata row says template 7
            // knows the field with Deal Entry coordinates.
            _b.Rows("columns", "NAME,object_id:int", "Barrier,11");
            _b.Rows("UDF_META_DATA", "Field_Name,Template_ID,Index_Coordinates", "Barrier,7,Deal Entry");

            // An existing field is updated with its custom tab, and its column type is altered
            // rather than a table created.
            Assert.Contains("Result>true<", Call("Metadata", "DB_Update_Metadata", Field("Number", "", "")));
            string sql = _b.SqlOutput;
            Assert.Contains("UDF_CustomTab_Reference = 'T1'", sql);
            Assert.DoesNotContain("Create Table", sql);
            Assert.Contains("Alter Column [Barrier] decimal(18,4) NULL;", sql);

            // Reseeded so that only another field is known.
            _b.Rows("UDF_META_DATA", "Field_Name", "Other");
            // A column type that is more than a plain SQL type makes the call fail with status
            // 500.
            Fault("Metadata", "DB_Update_Metadata", Field("Number", "", "").Replace("decimal(18,4)", "int; drop table x"));
        }

        // EDTRTS: Get_Edit_Rights_Data and get_group read UCP_Edit_Rights.
        [Fact]
        public void EDTRTS_ReadsTheEditRights_WithTheGroupFilterOnlyWhenGiven()
        {
            // Two edit right rows of template 7: Dealers with the UDF field Strike, and Sales with
            // none.
            _b.Rows("UCP_Edit_Rights", "ER_ID:bigint,ER_Group_Name,ER_UDF_Field,ER_Template_Id,ER_GroupUDF", "4,Dealers,Strike,7,UDF", "5,Sales,,7,Group");

            // An empty strGroup leaves the group condition out of the query.
            Assert.Contains("ER_UDF_Field>Strike<", Call("EDTRTS", "Get_Edit_Rights_Data", "<strtemplateId>7</strtemplateId><strGroup></strGroup>"));
            Assert.DoesNotContain("ER_Group_Name =@strGroup", _b.SqlOutput);
            // A group that is given is added as the parameter @strGroup.
            Call("EDTRTS", "Get_Edit_Rights_Data", "<strtemplateId>7</strtemplateId><strGroup>Dealers</strGroup>");
            Assert.Contains("@strGroup=Dealers", _b.SqlOutput);
            Assert.Contains("ER_Group_Name>Sales<", Call("EDTRTS", "get_group", ""));
        }

        [Fact]
        public void EDTRTS_Add_Group_UpdatesKnownIdsAndInsertsNewOnes_Delete_UDFER_DeletesById()
        {
            _b.Rows("UCP_Edit_Rights", "ER_ID:bigint,ER_Group_Name", "4,Dealers");
            // Two group rows: Dealers with the known id 4, and Sales with id -1, new and with a
            // creator.
            string g = "<a:ucp_get_group_data><a:ER_Group_Name>Dealers</a:ER_Group_Name><a:ER_ID>4</a:ER_ID></a:ucp_get_group_data>"
                + "<a:ucp_get_group_data><a:ER_Created_By>ops</a:ER_Created_By><a:ER_Group_Name>Sales</a:ER_Group_Name><a:ER_ID>-1</a:ER_ID></a:ucp_get_group_data>";

            Assert.Contains("Result>true<", Call("EDTRTS", "Add_Group", "<objUCP_AddGroup " + A + ">" + g + "</objUCP_AddGroup>"));
            string sql = _b.SqlOutput;
            // Each row's parameters carry its position as a suffix: row 0 updates by @ER_ID0, and
            // row 1 inserts with @ER_Created_By1 and @ER_Group_Name1.
            Assert.Contains(" WHERE ER_ID =@ER_ID0", sql);
            Assert.Contains("@ER_Created_By1", sql);
            Assert.Contains("@ER_Group_Name1=Sales", sql);
            Assert.Contains("Result>true<", Call("EDTRTS", "Delete_UDFER", "<ER_ID>4</ER_ID>"));
            // Delete_UDFER removes by the id given, passed as @ID.
            Assert.Contains("WHERE ER_ID=@ID", _b.SqlOutput);
        }

        // evtfix: Get_evtfix_headers, Get_evtfix_RowsColCount, Get_evtfix_Fields read the template's UDF fields.
        [Fact]
        public void Evtfix_ReadsAndSavesTheFixingReportLayout()
        {
            // Leg is a Header row and Strike a field placed at EVTFIX:2:3, both of template 7.
            _b.Rows("udf_meta_data", "Field_Name,Unverified_Report_Sequence,Index_Coordinates,REPORT_SEQUENCE,Template_ID", "Leg,2,Header,0,7", "Strike,3,EVTFIX:2:3,1,7");

            // The contract of evtfix is named IEVTFIX, so it is passed rather than taken from the
            // service name.
            Assert.Contains("Unverified_Report_Sequence>2<", Call("evtfix", "Get_evtfix_headers", "<Template_ID>7</Template_ID>", "IEVTFIX"));
            Assert.Contains("Index_Coordinates>EVTFIX:2:3<", Call("evtfix", "Get_evtfix_RowsColCount", "<Template_ID>7</Template_ID>", "IEVTFIX"));
            Assert.Contains("REPORT_SEQUENCE>1<", Call("evtfix", "Get_evtfix_Fields", "<Template_ID>7</Template_ID>", "IEVTFIX"));
            Assert.Contains("@Template_ID=7", _b.SqlOutput);
            // Update_UDF_Meta_Data builds the coordinates from rowCnt and colCnt, so 2 and 3 give
            // EVTFIX:2:3; the template id element is spelled TempalteID.
            Assert.Contains("Result>true<", Call("evtfix", "Update_UDF_Meta_Data", "<Sequence_No>4</Sequence_No><field_Name>Strike</field_Name><TempalteID>7</TempalteID><rowCnt>2</rowCnt><colCnt>3</colCnt>", "IEVTFIX"));
            Assert.Contains("@Index_Coordinates=EVTFIX:2:3", _b.SqlOutput);
            Assert.Contains("Result>true<", Call("evtfix", "Verify_Fields", "<Templateid>7</Templateid>", "IEVTFIX"));
            // Verify_Fields copies each unverified sequence into REPORT_SEQUENCE.
            Assert.Contains("set REPORT_SEQUENCE=Unverified_Report_Sequence", _b.SqlOutput);
            Assert.Contains("Result>true<", Call("evtfix", "Update_AllNull", "<Templateid>7</Templateid>", "IEVTFIX"));
            // The header text goes into the insert quoted, as 'Leg 1'.
            Assert.Contains("Result>true<", Call("evtfix", "Save_Layout_Headers", "<strHeaderText>Leg 1</strHeaderText><clmnIndex>1</clmnIndex><strTemplateId>7</strTemplateId>", "IEVTFIX"));
            Assert.Contains("'Leg 1'", _b.SqlOutput);
        }

        // MULFIX: Get_MULFIX_headers, Get_MULFIX_RowsColCount, Get_MULFIX_Fields read the template's UDF fields.
        [Fact]
        public void MULFIX_ReadsAndSavesTheMultiFixingLayout()
        {
            // Spot is a HeaderMUL row and Strike a field placed at MULFIX:1:2, both of template 7.
            _b.Rows("udf_meta_data", "Field_Name,Unverified_Report_Sequence,Index_Coordinates,REPORT_SEQUENCE,Template_ID", "Spot,3,HeaderMUL,0,7", "Strike,4,MULFIX:1:2,2,7");

            Assert.Contains("Field_Name>Spot<", Call("MULFIX", "Get_MULFIX_headers", "<Template_ID>7</Template_ID>"));
            Assert.Contains("Index_Coordinates>MULFIX:1:2<", Call("MULFIX", "Get_MULFIX_RowsColCount", "<Template_ID>7</Template_ID>"));
            Assert.Contains("REPORT_SEQUENCE>2<", Call("MULFIX", "Get_MULFIX_Fields", "<Template_ID>7</Template_ID>"));
            Assert.Contains("Result>true<", Call("MULFIX", "Update_UDF_Meta_Data", "<Sequence_No>4</Sequence_No><field_Name>Spot</field_Name><TempalteID>7</TempalteID><rowCnt>1</rowCnt><colCnt>2</colCnt>"));
            Assert.Contains("Result>true<", Call("MULFIX", "Update_AllNull", "<Templateid>7</Templateid>"));
            Assert.Contains("Result>true<", Call("MULFIX", "Save_Layout_Headers", "<strHeaderText>Leg 2</strHeaderText><clmnIndex>2</clmnIndex><strTemplateId>7</strTemplateId>"));
            Assert.Contains("'Leg 2'", _b.SqlOutput);
        }

        // LayoutOMapping: layout_details, Get_defaultLogins, Get_EntityID, Get_EntityName, Get_UserGroupID, Get_UserGroupName, Get_Logins read their tables.
        [Fact]
        public void LayoutOMapping_Reads_MapTheRows()
        {
            _b.Rows("Common_Data", "Data_Type,Data_Value", "UCPLayoutCode,WIDE");
            _b.Rows("UCP_layout_Override_Mapping", "ULOM_ID:bigint,ULOM_Template_Id,ULOM_Level,ULOM_Layout_Code", "2,7,Login,WIDE");
            _b.Rows("Entity_Member_Map", "Entity_ID:bigint,Entity_Name", "1,Singapore");
            _b.Rows("Users", "U_Id,Name,Group", "ops,Operations,Ops");
            _b.Rows("login", "Code,ID,U_Id", "ops1,ops1,ops");

            Assert.Contains("Data_Value>WIDE<", Call("LayoutOMapping", "layout_details", ""));
            Assert.Contains("ULOM_Layout_Code>WIDE<", Call("LayoutOMapping", "Get_defaultLogins", "<strTemplateId>7</strTemplateId>"));
            // Get_EntityID looks the entity up by its name and Get_EntityName by its id; both pass
            // the target and the user as parameters.
            Assert.Contains("Entity_Name>Singapore<", Call("LayoutOMapping", "Get_EntityID", "<UserID>ops</UserID><target>Singapore</target>"));
            Assert.Contains("Entity_Name>Singapore<", Call("LayoutOMapping", "Get_EntityName", "<UserID>ops</UserID><target>1</target>"));
            // Op% goes out as the search parameter as it stands, wildcard included.
            Assert.Contains(">Operations<", Call("LayoutOMapping", "Get_UserGroupID", "<sSearch>Op%</sSearch>"));
            Assert.Contains(">Operations<", Call("LayoutOMapping", "Get_UserGroupName", "<sSearch></sSearch>"));
            Assert.Contains("Code>ops1<", Call("LayoutOMapping", "Get_Logins", "<user>ops</user>"));
            string sql = _b.SqlOutput;
            Assert.Contains("@Target=Singapore @UserID=ops", sql);
            Assert.Contains("@Search=Op%", sql);
        }

        [Fact]
        public void Insert_login_defaults_UpdatesKnownRowsAndInsertsNewOnes()
        {
            // Row 2 exists for template 7.
            _b.Rows("UCP_layout_Override_Mapping", "ULOM_ID:bigint,ULOM_Template_Id", "2,7");
            // The {0} slot takes the ULOM_ID element: the first row has id 2 and the second none.
            string row = "<a:ULOM_Active_YN>Y</a:ULOM_Active_YN><a:ULOM_Application>DE</a:ULOM_Application>{0}<a:ULOM_Layout_Code>WIDE</a:ULOM_Layout_Code>"
                + "<a:ULOM_Level>Login</a:ULOM_Level><a:ULOM_Target_Value>ops</a:ULOM_Target_Value><a:ULOM_Template_Id>7</a:ULOM_Template_Id>";
            string rows = "<a:LayoutOverrideMapping_GetDefaultLogins>" + string.Format(row, "<a:ULOM_ID>2</a:ULOM_ID>") + "</a:LayoutOverrideMapping_GetDefaultLogins>"
                + "<a:LayoutOverrideMapping_GetDefaultLogins>" + string.Format(row, "") + "</a:LayoutOverrideMapping_GetDefaultLogins>";

            Assert.Contains("Result>true<", Call("LayoutOMapping", "Insert_login_defaults", "<Struct_defaults " + A + ">" + rows + "</Struct_defaults><UserID>admin</UserID>"));
            string sql = _b.SqlOutput;
            // Row 2 is updated by its id, and the row without one is inserted with the caller,
            // admin, as its creator.
            Assert.Contains(" WHERE ULOM_ID = @ULOM_ID ", sql);
            Assert.Contains("@ULOM_Created_By=admin", sql);
        }

        /// <summary>
        /// Builds one intersection mapping contract with every member filled: Inter_ID as given,
        /// template 7, field Notional, and x for all the others; an empty id stands for a new row.
        /// </summary>
        private static string Intersection(string id)
        {
            string xml = "";
            foreach (string f in "Inter_ID Intersection_Field UCP_Clone_Field Template_ID UCP_Clone_Sum UCP_Clone_Count UCP_Field_Dir UCP_Sum_Dir UCP_Count_Dir Deal_Dir Field_Visible_YN Misc1 Misc2 Misc3 Misc4 Misc5 Active_YN UFD_Cascade_YN application UCP_Mode Cascade_YN".Split(' '))
                xml += "<a:" + f + ">" + (f == "Inter_ID" ? id : f == "Template_ID" ? "7" : f == "Intersection_Field" ? "Notional" : "x") + "</a:" + f + ">";
            return "<arr_Intersection_Mapping_Details " + A + ">" + xml + "</arr_Intersection_Mapping_Details>";
        }

        [Fact]
        public void Intersection_Mapping_ReadsTheMappingAndUpdatesOrInsertsARow()
        {
            // Mapping 3 of template 7 exists.
            _b.Rows("UCP_intersection_mapping", "Inter_ID,Template_ID,Intersection_Field", "3,7,Notional");

            Assert.Contains("Intersection_Field>Notional<", Call("Intersection_Mapping", "Get_IntersectionMapping_Data", "<Template_ID>7</Template_ID>"));
            Assert.Contains("Result>true<", Call("Intersection_Mapping", "Update_IntersectionMapping", Intersection("3")));
            // Id 3 updates, matching the row by template and Inter_ID.
            Assert.Contains(" AND Inter_ID = '3'", _b.SqlOutput);
            // An empty Inter_ID inserts instead.
            Assert.Contains("Result>true<", Call("Intersection_Mapping", "Update_IntersectionMapping", Intersection("")));
            Assert.Contains("INSERT INTO", _b.SqlOutput);
        }

        [Fact]
        public void Dynamic_CustGridMapping_ReadsTheGridAndSavesItsColumns()
        {
            _b.Rows("UCP_Customer_Grid_Mapping", "UCGM_Id:bigint,UCGM_Template_Id,UCGM_Display_Name", "6,7,Notional");
            // The {0} slot takes the UCGM_Id: 6 names the seeded row and -1 a new column.
            string col = "<a:UCGM_Display_Name>Notional</a:UCGM_Display_Name><a:UCGM_Field_Name>NTL</a:UCGM_Field_Name><a:UCGM_Id>{0}</a:UCGM_Id><a:UCGM_Sourcing_Link>L</a:UCGM_Sourcing_Link><a:UCGM_Template_Id>7</a:UCGM_Template_Id><a:UCG_Grid_Type>Cpty</a:UCG_Grid_Type>";

            Assert.Contains("UCGM_Display_Name>Notional<", Call("Dynamic_CustGridMapping", "Get_customerCptyGridMapping", "<TemplateID>7</TemplateID>"));
            Assert.Contains("Result>true<", Call("Dynamic_CustGridMapping", "Insert_Customer_GridCpty_Mapping", "<oCustomerGridMapping " + A + ">" + string.Format(col, 6) + "</oCustomerGridMapping>"));
            // Updating row 6 passes the grid type as @Gridtype.
            Assert.Contains("@Gridtype=Cpty", _b.SqlOutput);
            Assert.Contains("Result>true<", Call("Dynamic_CustGridMapping", "Insert_Customer_GridCpty_Mapping", "<oCustomerGridMapping " + A + ">" + string.Format(col, -1) + "</oCustomerGridMapping>"));
            // The new column passes the grid type as @GridTypeOf.
            Assert.Contains("@GridTypeOf=Cpty", _b.SqlOutput);
        }

        // FunctionDefinition: Get_FunctionDefinition, DB_GetSchemeCode, DB_GetSchemeNames, DB_GetDataType, DB_GetFieldName, DB_GetudfVal read their tables.
        [Fact]
        public void FunctionDefinition_Reads_MapTheRows()
        {
            _b.Rows("UCP_Function_Definition", "UFD_ID,UFD_Function_Name,UFD_Template_Id", "4,fn_Coupon,7");
            // Scheme_Template links template 7 to scheme 11, and Scheme_Codes names scheme 11.
            _b.Rows("Scheme_Template", "shcode,ST_Template_ID", "11,7");
            _b.Rows("Scheme_Codes", "schName,Scheme_Code", "EQ_NOTES,11");
            _b.Rows("UDF_Meta_Data", "Field_Pelrorio_Type,Field_Display_Name,Template_ID,Field_Name", "Number,Coupon,7,CPN");

            Assert.Contains("UFD_Function_Name>fn_Coupon<", Call("FunctionDefinition", "Get_FunctionDefinition", "<Template_ID>7</Template_ID>"));
            Assert.Contains(">11<", Call("FunctionDefinition", "DB_GetSchemeCode", "<templateID>7</templateID>"));
            Assert.Contains(">EQ_NOTES<", Call("FunctionDefinition", "DB_GetSchemeNames", "<schemeCode>11</schemeCode>"));
            // DB_GetDataType and DB_GetFieldName read the same metadata row by template and field
            // name, answering Number and Coupon.
            Assert.Contains(">Number<", Call("FunctionDefinition", "DB_GetDataType", "<templateID>7</templateID><fieldName>CPN</fieldName>"));
            Assert.Contains(">Coupon<", Call("FunctionDefinition", "DB_GetFieldName", "<templateID>7</templateID><fieldName>CPN</fieldName>"));
            Assert.Contains("UFD_ID>4<", Call("FunctionDefinition", "DB_GetudfVal", "<templateID>7</templateID><udfID>4</udfID>"));
        }

        // checkFunctions and DB_FunctionCodeExists: OBJECT_ID picks the IF's branch; a function that exists is true and gives its
        // text (sp_helptext), one that doesn't is false and gives none.
        [Fact]
        public void FunctionDefinition_AnExistingFunction_IsTrueAndGivesItsText()
        {
            // Only fn_Coupon has rows, so only its checks find a function, and the sp_helptext row
            // is the text that comes back.
            _b.Rows("fn_Coupon", "Value", "1");
            _b.Rows("sp_helptext", "Text", "CREATE FUNCTION fn_Coupon() RETURNS int");

            Assert.Contains("checkFunctionsResult>true<", Call("FunctionDefinition", "checkFunctions", "<functionName>fn_Coupon</functionName>"));
            Assert.Contains("checkFunctionsResult>false<", Call("FunctionDefinition", "checkFunctions", "<functionName>fn_Missing</functionName>"));
            Assert.Contains("CREATE FUNCTION fn_Coupon() RETURNS int<", Call("FunctionDefinition", "DB_FunctionCodeExists", "<FunctionName>fn_Coupon</FunctionName>"));
            Assert.DoesNotContain("CREATE FUNCTION", Call("FunctionDefinition", "DB_FunctionCodeExists", "<FunctionName>fn_Missing</FunctionName>"));
        }

        [Fact]
        public void FunctionDefinition_CreateAlterFunctions_AlterRewritesCreate_AnUnknownDatabaseFails()
        {
            // Alter turns the leading CREATE of the code into ALTER before it runs in the database
            // rates.
            Assert.Contains("Result>true<", Call("FunctionDefinition", "CreateAlterFunctions", "<code>CREATE FUNCTION dbo.fn_X() RETURNS int AS BEGIN RETURN 1 END</code><DB_name>rates</DB_name><type>Alter</type>"));
            Assert.Contains("ALTER FUNCTION dbo.fn_X()", _b.SqlOutput);
            // A database name the service doesn't know makes the call fail.
            Fault("FunctionDefinition", "CreateAlterFunctions", "<code>CREATE FUNCTION f()</code><DB_name>nowhere</DB_name><type>Create</type>");
        }

        [Fact]
        public void FunctionDefinition_InsertAndUpdate_WriteTheDefinition()
        {
            // One definition with a quote in the function name serves both the insert and the
            // update.
            string def = "<structDB " + A + "><a:UFD_Function_Name>fn_O'Coupon</a:UFD_Function_Name><a:UFD_ID>4</a:UFD_ID><a:UFD_Template_Id>7</a:UFD_Template_Id></structDB><LoginID>ops</LoginID>";

            Assert.Contains("Result>true<", Call("FunctionDefinition", "DB_InsertFunctionDef", def));
            Assert.Contains("Result>true<", Call("FunctionDefinition", "DB_UpdateFunctionDef", def));
            string sql = _b.SqlOutput;
            // The quote of the name is doubled in the SQL text.
            Assert.Contains("'fn_O''Coupon'", sql);
            Assert.Contains("..UCP_Function_Definition set", sql);
        }

        // Product_Recipe: Get_Building_Blocks, Get_Scheme_Codes, Metadata1_Details, GetProductRecipeData, GetMappedFieldOfPR,
        // GetMappedParentUDFFieldOfPR, GetMappedChildUDFFieldOfPR read the building blocks and their fields.
        [Fact]
        public void Product_Recipe_Reads_FilterTheChildOnlyWhenGiven()
        {
            // One block row of template 7 in mode M.
            _b.Rows("UCP_Building_Blocks", "UBB_ID:bigint,UBB_Parent_Template_Id,UBB_Mode,UBB_Misc1,UBB_Field_Type,Scheme_Alias", "5,7,M,Leg,Group,EQ");
            // A child template and a sequence of -1 leave the child filter out.
            const string args = "<strTemplateId>7</strTemplateId><mode>M</mode><childTemplateId>-1</childTemplateId><childTemplateSeq>-1</childTemplateSeq><ROHmode>R</ROHmode>";

            Assert.Contains("UBB_Misc1>Leg<", Call("Product_Recipe", "Get_Building_Blocks", args));
            Assert.DoesNotContain("UBB_BB_Template_Id= @childTemplateId", _b.SqlOutput);
            // A child template of 9 adds the child filter with @childTemplateId.
            Call("Product_Recipe", "Get_Building_Blocks", args.Replace("<childTemplateId>-1", "<childTemplateId>9"));
            Assert.Contains("UBB_BB_Template_Id= @childTemplateId", _b.SqlOutput);
            Assert.Contains("UBB_ID>5<", Call("Product_Recipe", "GetMappedFieldOfPR", args + "<sID>1</sID>"));
            Assert.Contains("Scheme_Alias>EQ<", Call("Product_Recipe", "GetProductRecipeData", "<templateid>7</templateid>"));
            Call("Product_Recipe", "GetMappedParentUDFFieldOfPR", args + "<sID>1</sID>");
            Call("Product_Recipe", "GetMappedChildUDFFieldOfPR", args + "<sID>1</sID>");
            // The search text goes out as @UDFsearch.
            Call("Product_Recipe", "Metadata1_Details", "<templateID>7</templateID><sApplicationtype>DE</sApplicationtype><UDFsearch>Str</UDFsearch>");
            // The module ALL adds no module filter.
            Call("Product_Recipe", "Get_Scheme_Codes", "<moduleid>ALL</moduleid>");
            string sql = _b.SqlOutput;
            Assert.Contains("@UDFsearch=Str", sql);
            Assert.DoesNotContain("and SC.Misc2=@ModuleID", sql);
        }

        [Fact]
        public void InsertUpdateProductRecipeParent_InsertsANewBlock()
        {
            // A new block, UBB_ID -1, names its template by the code DCI and its scheme by the
            // alias EQ.
            string block = "<a:UCP_Building_Blocks_Insert_Update_Data><a:UBB_BB_Template_Code>DCI</a:UBB_BB_Template_Code><a:UBB_ID>-1</a:UBB_ID><a:UBB_Mode>M</a:UBB_Mode>"
                + "<a:UBB_Parent_Template_Id>7</a:UBB_Parent_Template_Id><a:UBB_Scheme_Alias>EQ</a:UBB_Scheme_Alias></a:UCP_Building_Blocks_Insert_Update_Data>";

            Assert.Contains("Result>true<", Call("Product_Recipe", "InsertUpdateProductRecipeParent", "<Struct_Mapping " + A + ">" + block + "</Struct_Mapping>"));
            string sql = _b.SqlOutput;
            // Both are resolved by reads of Template_Master and Scheme_Codes, with the values
            // written inline and quoted.
            Assert.Contains("..Template_Master where Template_Code = 'DCI'", sql);
            Assert.Contains("..Scheme_Codes where Scheme_Alias='EQ'", sql);
        }

        [Fact]
        public void InsertUpdateProductRecipeChild_UpdatesAKnownBlockFromItsParentBlock()
        {
            // Block 5 exists.
            _b.Rows("UCP_Building_Blocks", "UBB_ID:bigint,UBB_Mode", "5,M");
            string block = "<a:UCP_Building_Blocks_Insert_Update_Data_Child><a:UBB_ID>5</a:UBB_ID><a:UBB_Misc1>3</a:UBB_Misc1><a:UBB_Mode>C</a:UBB_Mode>"
                + "<a:UBB_Parent_Template_Id>7</a:UBB_Parent_Template_Id></a:UCP_Building_Blocks_Insert_Update_Data_Child>";

            Assert.Contains("Result>true<", Call("Product_Recipe", "InsertUpdateProductRecipeChild", "<Struct_Mapping " + A + ">" + block + "</Struct_Mapping>"));
            string sql = _b.SqlOutput;
            // Block 5 is read by @Id, then updated by UBB_ID='5' with mode C.
            Assert.Contains("@Id=5", sql);
            Assert.Contains("UBB_Mode='C',", sql);
            Assert.Contains("Where UBB_ID='5'", sql);
        }

        // Rules: DB_Get_Distinct_Frequencies, DB_Get_Distinct_Schedules, DB_Get_UDFASFieldName, DB_Get_RuleDetailRecords,
        // DB_Get_FieldNameForSchedule, DB_Get_IndexRuleDetails, DB_Get_UASM_PlaceHolder, Is_identity_rule_master_source,
        // Get_all_Rm_Ids, Get_indexFieldName, Get_all_Rd_Ids, Is_identity_rule_details_source read the rule tables.
        [Fact]
        public void Rules_Reads_MapTheRuleRows()
        {
            // Rule 12 of template 7, with a Daily frequency and Coupon as its schedule source.
            _b.Rows("Rule_Master_Source", "frequency,freq_source,RM_Id,RM_Template_ID", "Daily,Coupon,12,7");
            // Detail 30 of rule 12.
            _b.Rows("Rule_Details_Source", "rd_id,RD_Seq_No,condition,formula,RD_RM_ID", "30,1,x>1,x*2,12");
            _b.Rows("UDF_Attributes_Source", "fieldName,indexName,linkId,UA_Field_Name", "CPN,SX5E,12,SX5E");

            Assert.Contains(">Daily<", Call("Rules", "DB_Get_Distinct_Frequencies", "<templateId>7</templateId>", "IRules"));
            Assert.Contains(">Coupon<", Call("Rules", "DB_Get_Distinct_Schedules", "<templateId>7</templateId>", "IRules"));
            Assert.Contains(">x*2<", Call("Rules", "DB_Get_RuleDetailRecords", "<rmId>12</rmId>", "IRules"));
            Assert.Contains(">CPN<", Call("Rules", "DB_Get_UDFASFieldName", "<templateId>7</templateId><rmId>12</rmId>", "IRules"));
            Assert.Contains(">SX5E<", Call("Rules", "DB_Get_IndexRuleDetails", "<templateId>7</templateId>", "IRules"));
            Assert.Contains(">12<", Call("Rules", "Get_all_Rm_Ids", "<template_id>7</template_id>", "IRules"));
            Assert.Contains(">SX5E<", Call("Rules", "Get_indexFieldName", "<template_id>7</template_id>", "IRules"));
            Assert.Contains("RD_ID>30<", Call("Rules", "Get_all_Rd_Ids", "<RD_RM_id>12</RD_RM_id>", "IRules"));
            // DB_Get_FieldNameForSchedule takes the template id in rmId and the field name in
            // actionType: 7 and CPN_DT match the seeded row.
            _b.Rows("UDF_META_DATA", "Field_Display_Name,Template_ID,Field_Name", "Coupon date,7,CPN_DT");
            Assert.Contains(">Coupon date<", Call("Rules", "DB_Get_FieldNameForSchedule", "<rmId>7</rmId><actionType>CPN_DT</actionType>", "IRules"));
            _b.Rows("UDF_Attributes_Source_Map", "mappedIndex,UASM_PlaceHolder_ID", "INDEX1,3");
            Assert.Contains(">INDEX1<", Call("Rules", "DB_Get_UASM_PlaceHolder", "<uasmPlaceHolderId>3</uasmPlaceHolderId>", "IRules"));
            // Both identity checks read the same columns table: RD_ID by the name given, and RM_Id
            // with no argument.
            _b.Rows("columns", "is_identity,name", "1,RD_ID", "1,RM_Id");
            Assert.Contains("is_identity>1<", Call("Rules", "Is_identity_rule_details_source", "<name>RD_ID</name>", "IRules"));
            Assert.Contains("is_identity>1<", Call("Rules", "Is_identity_rule_master_source", "", "IRules"));
        }

        [Fact]
        public void DB_Get_RuleMasterRecords_AScheduleFrequencyReadsItsSource()
        {
            _b.Rows("Rule_Master_Source", "ruleDescription,rmId,RM_Template_ID", "Pay coupon,12,7");

            // S|Coupon is a schedule frequency: it becomes RM_Frequency like 'Schedule' with
            // Coupon as its source.
            Assert.Contains(">Pay coupon<", Call("Rules", "DB_Get_RuleMasterRecords", "<templateId>7</templateId><freq>S|Coupon</freq>", "IRules"));
            Assert.Contains("AND RM_Frequency like 'Schedule' AND RM_Frequency_Source = 'Coupon'", _b.SqlOutput);
            // A plain frequency such as Daily is compared for equality, and the rows are ordered
            // by RM_Seq_No.
            Call("Rules", "DB_Get_RuleMasterRecords", "<templateId>7</templateId><freq>Daily</freq>", "IRules");
            Assert.Contains("AND RM_Frequency = 'Daily' order by RM_Seq_No", _b.SqlOutput);
        }

        [Fact]
        public void ScriptExecutor_RunsTheCompiledScript_AndSavesItsResult()
        {
            // The three expressions form one script: set up four values, call GetMaxPerformance on
            // them, return its result.
            string body = "<InitialExpression>object[] p = { 10, 2, 30, 3 };</InitialExpression><PathExpression>int best = GetMaxPerformance(p);</PathExpression>"
                + "<OutputExpression>return best;</OutputExpression>";

            // For the values 10, 2, 30, 3 the script's result is 1.
            Assert.Contains("ExecutePelriVoResult>1<", Call("ScriptExecutor", "ExecutePelriVo", body));
            Assert.Contains("Result>true<", Call("ScriptExecutor", "InsertNoteMasterUsingPelriVo", body + "<NoteMasterID>88</NoteMasterID><TokenID>T1</TokenID><LoginID>ops</LoginID><ButtonName>Save</ButtonName><Misc1>m</Misc1>"));
            // The save passes the script's result, 1, as @Result, along with the token, the note
            // master id and Misc1.
            Assert.Contains("EXEC USP_InsertNoteMasterUsingPelriVo @Result=1 @TokenID=T1 @NoteMasterID=88 @Misc1=m", _b.SqlOutput);
        }

        [Fact]
        public void ScriptExecutor_NoScriptAnswersEmpty_AScriptErrorFails()
        {
            // Empty expressions answer an empty result element, which may be written as a pair or
            // self-closed; the Replace makes both forms match.
            Assert.Contains("<ExecutePelriVoResult/>", Call("ScriptExecutor", "ExecutePelriVo", "<InitialExpression></InitialExpression><PathExpression></PathExpression><OutputExpression></OutputExpression>").Replace("<ExecutePelriVoResult></ExecutePelriVoResult>", "<ExecutePelriVoResult/>"));
            // A script that doesn't compile makes the call fail, and the fault carries no result
            // element.
            Assert.DoesNotContain("ExecutePelriVoResult", Fault("ScriptExecutor", "ExecutePelriVo", "<InitialExpression>int a = ;</InitialExpression><PathExpression></PathExpression><OutputExpression>return a;</OutputExpression>"));
        }

        // GetEventIdFromCode answers the event's id; CheckIfColumnsExists sets a flag for each verification column that the
        // map's table has.
        [Fact]
        public void Docgen_DocMap_EventIdAndColumnChecks()
        {
            // Two events, so the look-up of FIX has to pick id 4 over 3.
            _b.Rows("Event_Master", "Event_Id,Event_Code", "3,MAT", "4,FIX");
            Assert.Contains(">4<", Call("Docgen_DocMap", "GetEventIdFromCode", "<EventCode>FIX</EventCode>"));

            // With no SysColumns rows, a flag sent as true comes back false: the answer follows
            // the table, not the request.
            string none = Call("Docgen_DocMap", "CheckIfColumnsExists", "<CheckColumnContract " + A + "><a:Verified_YNCol>true</a:Verified_YNCol></CheckColumnContract>");
            Assert.Contains("Verified_YNCol>false<", none);
            // With one SysColumns row seeded, both checked flags come back true, the comment
            // column's as well.
            _b.Rows("SysColumns", "COLUMN_NAME", "Verified_YN");
            string all = Call("Docgen_DocMap", "CheckIfColumnsExists", "<CheckColumnContract " + A + "/>");
            Assert.Contains("Verified_YNCol>true<", all);
            Assert.Contains("UnVerifiedCommentCol>true<", all);
            // Each column is checked with the table and the column name as parameters, e.g.
            // UnVerifiedBy of Template_Document_Map.
            Assert.Contains("@TableName=Template_Document_Map @ColumnName=UnVerifiedBy", _b.SqlOutput);
        }

        // delete_Rule deletes the rules of the ids given with their details and attributes, deactivates each detail row that
        // stands, and deletes the index attributes of the names given, in one batch.
        [Fact]
        public void Rules_delete_Rule_DeletesTheRulesInOneBatch()
        {
            _b.Rows("Rule_Details_Source", "RD_RM_ID,RD_ID", "12,30");
            // Array arguments are anyType items typed as string, so each needs the arrays, schema
            // and schema-instance namespaces.
            const string arr = "xmlns:b=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\" xmlns:x=\"http://www.w3.org/2001/XMLSchema\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"";

            string answer = Call("Rules", "delete_Rule", "<templateId>7</templateId><rm_idArray " + arr + "><b:anyType i:type=\"x:string\">12</b:anyType></rm_idArray>"
                + "<rd_idArray " + arr + "><b:anyType i:type=\"x:string\">30</b:anyType></rd_idArray><indexNameArray " + arr + "><b:anyType i:type=\"x:string\">SX5E</b:anyType></indexNameArray>", "IRules");

            Assert.Contains("Result>true<", answer);
            string sql = _b.SqlOutput;
            // Rule 12's master row is deleted by its id, and its attributes by link id and
            // template.
            Assert.Contains("where RM_ID='12';", sql);
            Assert.Contains("where UA_Link_Id='12' and UA_Template_ID = '7';", sql);
            // Detail 30 is kept but set inactive, by rule and detail id.
            Assert.Contains("SET RD_Active_YN='N'WHERE RD_RM_ID='12' AND RD_ID='30';", sql);
            Assert.Contains("where UA_Field_Name='SX5E' and UA_Template_ID = '7';", sql);
        }

        // Update_Insert_RuleData of index actions: each "field~place holder" of the expression is inserted as an INDEX
        // attribute of the template's scheme, linked to the place holder's id, and leaves the names still to delete.
        [Fact]
        public void Rules_Update_Insert_RuleData_InsertsTheIndexAttributes()
        {
            // The template's scheme alias EQ_NOTES and the place holder INDEX1 with id 3 are what
            // the insert looks up.
            _b.Rows("Scheme_Codes", "Scheme_Alias", "EQ_NOTES");
            _b.Rows("UDF_Attributes_Source_Map", "UASM_PlaceHolder_Name,UASM_PlaceHolder_ID", "INDEX1,3");
            const string arr = "xmlns:b=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\" xmlns:x=\"http://www.w3.org/2001/XMLSchema\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"";

            // The expression SX5E~INDEX1 names the field SX5E and the place holder INDEX1, and the
            // list of names to delete holds SX5E and SPX.
            string answer = Call("Rules", "Update_Insert_RuleData", "<obj " + A + "><a:Rules_EachRuleData><a:RM_Id>12</a:RM_Id><a:RuleExpression>SX5E~INDEX1</a:RuleExpression></a:Rules_EachRuleData></obj>"
                + "<templateId>7</templateId><freqName>IndexActions</freqName><loginID>ann</loginID><rd_idList " + arr + "/><indexNameList " + arr + ">"
                + "<b:anyType i:type=\"x:string\">SX5E</b:anyType><b:anyType i:type=\"x:string\">SPX</b:anyType></indexNameList><mode>UPDATE</mode>", "IRules");

            Assert.Contains("returnflag>true<", answer);
            // SX5E is inserted, so it leaves the list, while SPX stays in the answer as a name
            // still to delete.
            Assert.Contains(">SPX<", answer);
            Assert.DoesNotContain(">SX5E<", answer);
            // The insert's values: place holder 3, field SX5E, template 7, user ann, scheme
            // EQ_NOTES and type INDEX.
            Assert.Contains("VALUES('3','SX5E','7','ann','EQ_NOTES','INDEX',GETDATE());", _b.SqlOutput);
        }

        // The event's times are written in ISO form, which SQL Server reads the same whatever the server's culture.
        [Fact]
        public void InsertEventMasterData_WritesTheAcknowledgeTimeInIsoForm()
        {
            // The acknowledge time is given with seconds and no fraction.
            Assert.Contains("Result>true<", Call("Docgen_EventMaster", "InsertEventMasterData", "<insertContract " + A + "><a:Acknowledge_At>2026-03-04T10:05:00</a:Acknowledge_At>"
                + "<a:Event_Code>FIX</a:Event_Code><a:Event_Name>Fixing</a:Event_Name></insertContract><strUserId>ops</strUserId>"));
            // It is written as yyyy-MM-ddTHH:mm:ss.fff, so 10:05:00 gains .000.
            Assert.Contains("'2026-03-04T10:05:00.000'", _b.SqlOutput);
        }

        // Alter rewrites only the leading create, in any case, and leaves a created-by column of the body as it is.
        [Fact]
        public void FunctionDefinition_CreateAlterFunctions_AlterLeavesACreatedByColumn()
        {
            // Upper-case CREATE becomes ALTER.
            Call("FunctionDefinition", "CreateAlterFunctions", "<code>CREATE FUNCTION dbo.fn_Y() RETURNS TABLE AS RETURN SELECT CREATED_BY FROM t</code><DB_name>rates</DB_name><type>Alter</type>");
            Call("FunctionDefinition", "CreateAlterFunctions", "<code>create function dbo.fn_Z() RETURNS TABLE AS RETURN SELECT Created_By FROM t</code><DB_name>rates</DB_name><type>Alter</type>");
            string sql = _b.SqlOutput;
            Assert.Contains("ALTER FUNCTION dbo.fn_Y() RETURNS TABLE AS RETURN SELECT CREATED_BY FROM t", sql);
            // Only the leading word changes: create becomes ALTER while function keeps its case,
            // and Created_By in the body stays as it is.
            Assert.Contains("ALTER function dbo.fn_Z() RETURNS TABLE AS RETURN SELECT Created_By FROM t", sql);
        }

        // A template without a code has no product table to create: the field and its layout are still saved.
        [Fact]
        public void DB_Update_Metadata_ATemplateWithoutACodeCreatesNoTable()
        {
            // No Template_Master row is seeded, so template 7 has no code.
            Assert.Contains("Result>true<", Call("Metadata", "DB_Update_Metadata", Field("Number", "", "3:1")));
            string sql = _b.SqlOutput;
            Assert.DoesNotContain("Create Table", sql);
            Assert.Contains("'SYSTEM', 'Barrier', 'Barrier level', '3:1'", sql);
        }

        // An existing field that gets its first layout row links it to its own metadata row.
        [Fact]
        public void DB_Update_Metadata_AnExistingFieldsNewLayoutRowLinksItsOwnMetadataRow()
        {
            _b.Rows("Template_Master", "TemplateCode,Template_Id", "ELN,7");
            _b.Rows("columns", "NAME,object_id:int", "Barrier,11");
            _b.Rows("UDF_META_DATA", "Field_Name,Template_ID,Index_Coordinates", "Barrier,7,Deal Entry");

            Assert.Contains("Result>true<", Call("Metadata", "DB_Update_Metadata", Field("Number", "", "3:1")));
            string sql = _b.SqlOutput;
            // The new layout row takes the id of the field's own metadata row, found by field
            // name, template and its Index_CoOrdinates of 'Deal Entry'.
            Assert.Contains("..UDF_Meta_Data WHERE Field_Name = @LayoutFieldName AND Template_ID = @LayoutTemplateID AND Index_CoOrdinates = 'Deal Entry');", sql);
            // The field name and the template id go in as the parameters of that look-up.
            Assert.Contains("@LayoutFieldName=Barrier @LayoutTemplateID=7", sql);
        }

        // The first rule of a template, into empty rule tables, takes id 1, and each of its IF branches a detail id of its own.
        [Fact]
        public void Rules_Update_Insert_RuleData_TheFirstRuleAndEachBranchTakeNewIds()
        {
            _b.Rows("Scheme_Codes", "Scheme_Alias", "EQ_NOTES");
            // The max cells are empty, so the first rule id and the first detail ids start from 1.
            _b.Rows("Rule_Master_Source", "maxId,maxSeqNo", ",");
            _b.Rows("Rule_Details_Source", "MaxRdId,maxRDSeqNo", ",");
            const string arr = "xmlns:b=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"";

            // An empty RM_Id means a new rule. The expression has two branches, IF x>1 and ELSEIF
            // x>2, split at '|', each with its condition before '~'.
            string answer = Call("Rules", "Update_Insert_RuleData", "<obj " + A + "><a:Rules_EachRuleData><a:RM_Id></a:RM_Id>"
                + "<a:RuleExpression>IF x&gt;1~{{c,1,,Y} }, { {f,x*2}}|ELSEIF x&gt;2~{{c,2,,Y} }, { {f,x*3}}</a:RuleExpression></a:Rules_EachRuleData></obj>"
                + "<templateId>7</templateId><freqName>Daily</freqName><loginID>ann</loginID><rd_idList " + arr + "/><indexNameList " + arr + "/><mode>INSERT</mode>", "IRules");

            Assert.Contains("returnflag>true<", answer);
            string sql = _b.SqlOutput;
            // The rule takes id 1 under template 7, and its branches take details 1 and 2, both
            // under rule 1, with the conditions x>1 and x>2.
            Assert.Contains("VALUES('1','7',", sql);
            Assert.Contains("VALUES('1','1','x>1',", sql);
            Assert.Contains("VALUES('2','1','x>2',", sql);
        }

        // Save_Layout_Headers writes a value for each column that its insert names.
        [Fact]
        public void Evtfix_Save_Layout_Headers_WritesAValueForEachColumn()
        {
            Assert.Contains("Result>true<", Call("evtfix", "Save_Layout_Headers", "<strHeaderText>Leg 1</strHeaderText><clmnIndex>1</clmnIndex><strTemplateId>7</strTemplateId>", "IEVTFIX"));
            // Exactly one SQL line must hold the header text; Single fails the test when there is
            // none or more than one.
            string insert = System.Linq.Enumerable.Single(_b.SqlOutput.Split('\n'), l => l.Contains("'Leg 1'"));
            // The pattern captures the column list and the value list of the UDF_Meta_Data insert,
            // each up to its first ')'.
            var m = System.Text.RegularExpressions.Regex.Match(insert, @"UDF_Meta_Data\((?<cols>[^)]*)\)\s*Values\s*\((?<vals>[^)]*)\)");
            Assert.True(m.Success, insert);
            // The two lists must split into the same number of items, so a column without a value,
            // or a value without a column, fails.
            Assert.Equal(m.Groups["cols"].Value.Split(',').Length, m.Groups["vals"].Value.Split(',').Length);
        }
    }
}
