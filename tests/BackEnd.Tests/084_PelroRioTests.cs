/*
 * Drives the 084_PelroRio SOAP services through BackEndFixture. Each test arranges rows with Rows,
 * giving a table or procedure name, columns that may carry a :type, and one comma-separated row
 * per string. It then calls an operation with the inner XML of its arguments and asserts on the
 * answer and on SqlOutput, the SQL text of the test's calls so far. PelroRioSrvUCPQENTests.Call
 * fails on any status but 200 and backs most classes' one-letter helpers, while
 * PelroRioFXDealEntryTests returns the status instead. Rows go in before the call that reads them.
 * All classes share the BackEnd collection, so they run one after another.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>084_PelroRio: SrvUCPQEN, the product (note) screens' reads and writes (SOAP; a table comes back in its ref argument).</summary>
    [Collection("BackEnd")]
    public class PelroRioSrvUCPQENTests
    {
        /// <summary>
        /// The fixture every test of this class goes through: it arranges the rows, sends the SOAP
        /// calls and exposes the SQL text. It is set once by the constructor and never replaced, so
        /// any state a test leaves lives in the fixture and not in this instance.
        /// </summary>
        private readonly BackEndFixture _b;

        /// <summary>
        /// xUnit builds a new instance of the class for each test and hands it the fixture. Because
        /// the class sits in the BackEnd collection, its tests never run in parallel with those of
        /// the other classes here that use the same fixture.
        /// </summary>
        public PelroRioSrvUCPQENTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>Calls an operation of one of the part's SOAP services; it must answer 200.</summary>
        internal static string Call(BackEndFixture b, string service, string contract, string operation, string body)
        {
            // The endpoint is found from the part name and the service name. The operation's
            // arguments are given as inner XML, and the tuple brings back the HTTP status together
            // with the raw SOAP answer text.
            var (status, answer) = b.Soap(b.Address("084_PelroRio", service), contract, operation, body);
            // The failure message joins the operation name and the answer, so a failing call shows
            // the service's fault text in the test output rather than just a false condition. Any
            // non-200 status, including a SOAP fault, stops the test here.
            Assert.True(status == System.Net.HttpStatusCode.OK, operation + ": " + answer);
            return answer;
        }

        /// <summary>
        /// Fixes the SrvUCPQEN service and its ISrvUCPQEN contract, so each test below names only
        /// the operation and the argument XML. An empty body is how the operations without
        /// arguments, such as Get_Scheme_Code, are called.
        /// </summary>
        private string Q(string operation, string body) => Call(_b, "SrvUCPQEN", "ISrvUCPQEN", operation, body);

        // A visit with no earlier one adds the product's likes row and the visit under the note's highest PL_Id; the like state and the counts.
        [Fact]
        public void Likes_VisitLikeStateAndCounts()
        {
            // One row feeds two reads. Its MAXVAL of 7 answers the visit insert's highest-id read
            // for note 6. Its Type_VL L for note 5 and that login is what the like-state read for
            // note 5 finds, so the state comes back as already liked.
            _b.Rows("Product_Likes", "Type_VL,MAXVAL:int,Note_Master_Id,Login_ID", "L,7,5,ann");

            // The visiting login has no earlier row for note 6, so this takes the path that adds
            // the visit. Success is the whole answer; the proof of what was written is the SQL
            // checked below.
            Assert.Contains("DB_Update_Visit_CountResult>Success<", Q("DB_Update_Visit_Count", "<Note_Master_Id>6</Note_Master_Id><I_Login_Id>bob</I_Login_Id>"));
            // The state read answers the like row's state as text inside its table, so the test
            // checks the literal phrase the answer carries and not a flag.
            string state = Q("DB_ChkLike_Dislike_Products", "<Note_Master_Id>5</Note_Master_Id><I_Login_Id>ann</I_Login_Id>");
            string counts = Q("DB_Get_Visit_Likes_Count", "<Note_Master_Id>5</Note_Master_Id>");

            Assert.Contains("Result>Success<", state);
            Assert.Contains("Alreday Liked", state);
            Assert.Contains("DB_Get_Visit_Likes_CountResult>Success<", counts);
            string sql = _b.SqlOutput;
            // This fragment closes a subselect filtered by the note, followed by the login, the V
            // type and getdate(). It shows the visit row takes its PL_Id from a read inside the
            // INSERT itself rather than from a separate round trip.
            Assert.Contains("WHERE Note_Master_Id=@Note_Master_Id),@I_Login_Id,'V',getdate())", sql);
            // The visit was for note 6, so this parameter value proves the insert was keyed by the
            // argument and not by the note 5 row that was arranged.
            Assert.Contains("@Note_Master_Id=6", sql);
        }

        // Reads of Note_Master by one key: the note, its children by reference, by ISIN, the view with scheme and template, the FX XML, the recommend flag.
        [Fact]
        public void NoteMasterReads_ByTheirKey()
        {
            // Two notes with distinct keys let each read be checked against its own key. Alpha is
            // found by id 41 and by the scheme view; Beta is found by reference R42, by ISIN XS42,
            // and by the recommend flag of note 42.
            _b.Rows("note_master", "Note_Master_Id:int,Reference_Number,ISIN,FX1,Recommend_YN,Product_Name", "41,R41,XS41,<fx/>,Y,Alpha", "42,R42,XS42,,N,Beta");

            Assert.Contains("Alpha", Q("Get_Note_ID", "<noteid>41</noteid>"));
            // The argument is named isin_no but carries the reference number. The @isin_no=R42
            // assertion below shows the value reaches the SQL as given, and the match with Beta
            // shows it is compared with Reference_Number.
            Assert.Contains("Beta", Q("GetChildProducts", "<isin_no>R42</isin_no>"));
            Assert.Contains("Beta", Q("Get_ISIN", "<investment_code>XS42</investment_code>"));
            // The argument is spelt tempalte_id_View, yet the SQL checked below compares it with
            // NM.Note_Master_Id, so the value 41 finds note Alpha and not a template.
            Assert.Contains("Alpha", Q("Get_Scheme_Code_View", "<tempalte_id_View>41</tempalte_id_View>"));
            Assert.Contains("Show_FX_XMLResult>Success<", Q("Show_FX_XML", "<Note_ID>41</Note_ID>"));
            // Recommend_YN is N for note 42. The answer must hold only that note, so the absence
            // of Alpha shows the read is filtered to one Note_Master_Id and does not list all
            // notes.
            string recommend = Q("Check_Recommend", "<notemasteriad>42</notemasteriad>");
            Assert.Contains("Recommend_YN>N<", recommend);
            Assert.DoesNotContain("Alpha", recommend);
            string sql = _b.SqlOutput;
            Assert.Contains("@noteid=41", sql);
            Assert.Contains("@isin_no=R42", sql);
            Assert.Contains("@investment_code=XS42", sql);
            Assert.Contains("NM.Note_Master_Id =@tempalte_id_View", sql);
        }

        // The remark, name and verification updates answer Success once the UPDATE has run (it returns no rows).
        [Fact]
        public void RemarkAndNameUpdates_SendTheirValues()
        {
            // None of these UPDATEs returns rows, yet each answer is Success. The checks further
            // down, on SqlOutput, are what prove the values went out.
            Assert.Contains("Update_RemarkResult>Success<", Q("Update_Remark", "<Note_Id>41</Note_Id><Remark>ok</Remark>"));
            Assert.Contains("Update_TempalteNameResult>Success<", Q("Update_TempalteName", "<TemplateName>Gamma</TemplateName><notemasteriad>41</notemasteriad>"));
            Assert.Contains("Update_PRDCPY_RemarkResult>Success<", Q("Update_PRDCPY_Remark", "<Note_Id>41</Note_Id><Remark>fine</Remark><username>ann</username><modify_time>2026-01-02</modify_time>"));
            // The recommend value carries a trailing space. Parameters show in SqlOutput as
            // @name=value joined by single spaces, so the expected @recommend=Y @Note_Id=41 holds
            // only if the value reaches the SQL without that space.
            Assert.Contains("Update_RecommendResult>Success<", Q("DB_Update_Recommend", "<Note_Id>41</Note_Id><recommend>Y </recommend>"));
            string sql = _b.SqlOutput;
            // The parameter fragments below also fix their order as the service adds them. For
            // example, the remark is added before the note id, so swapping the AddParameter order
            // in the service would break these checks.
            Assert.Contains("set Remarks = @Remark", sql);
            Assert.Contains("@Remark=ok @Note_Id=41", sql);
            Assert.Contains("@TemplateName=Gamma @notemasteriad=41", sql);
            Assert.Contains("@username=ann @modify_time=2026-01-02 @Note_Id=41", sql);
            Assert.Contains("@recommend=Y @Note_Id=41", sql);
        }

        // Scheme codes (active, with their product class), product groups (active) and a group's rating.
        [Fact]
        public void SchemeAndProductGroupReads()
        {
            // Scheme_Codes is filtered on Active_YN. Its one row is active, so Get_Scheme_Code
            // with no argument must list FXO.
            _b.Rows("Scheme_Codes", "Scheme_Code:int,Scheme_Alias,Active_YN", "3,FXO,Y");
            _b.Rows("Product_Group_Master", "PGM_Product_Group_Code,PGM_Product_Group_Name,PGM_Product_Group_Rating,PGM_Product_Group_ActiveYN_Flag", "G1,Growth,4,Y");

            // Both list reads take no argument; the empty body sends the operation element with no
            // children.
            Assert.Contains("Scheme_Alias>FXO<", Q("Get_Scheme_Code", ""));
            Assert.Contains("PGM_Product_Group_Code>G1<", Q("Get_ProductGroup", ""));
            // The rating read is keyed by group name, not code. Growth is the name of group G1,
            // whose rating 4 comes back in the column of the same name.
            Assert.Contains("PGM_Product_Group_Rating>4<", Q("Get_Product_Rating", "<GroupName>Growth</GroupName>"));
            Assert.Contains("@GroupName=Growth", _b.SqlOutput);
        }

        // Reads of a template's settings by its id: sub-templates, control defaults, price provider and image fields, functions
        // (of a scheme alias too), visibility, intersection mapping, custom tabs, and the UDF list as JSON.
        [Fact]
        public void TemplateReads_ByTemplateId()
        {
            // Every arranged row carries template id 12, and each read below is called with 12.
            // Each check pairs one table with one operation, so a read that queried the wrong
            // table would find no row and fail.
            _b.Rows("Template_Override_Master", "TOM_Template_ID:int,TOM_Name", "12,Sub A");
            _b.Rows("Note_Template_Default", "NTD_Template_ID:int,NTD_Currency", "12,HKD");
            _b.Rows("UDF_META_DATA", "Template_ID:int,Field_Name,Field_Display_Name", "12,PP1,Provider", "12,IMG,Logo");
            _b.Rows("UCP_Function_Definition", "UFD_Template_ID:int,UFD_Function_Name,UFD_Scheme_Alias", "12,fnStrike,ELN");
            _b.Rows("Template_Master", "Template_ID:int,Template_Code", "12,TPL12");
            _b.Rows("UCP_Intersection_Mapping", "Template_ID:int,Field_Name", "12,Notional");
            _b.Rows("UCP_CustomTab", "CT_Template_Id:int,CT_Name", "12,Fees");

            Assert.Contains("TOM_Name>Sub A<", Q("Get_SubTemplate", "<strTemplateId>12</strTemplateId>"));
            Assert.Contains("NTD_Currency>HKD<", Q("Fill_Control_Parameters", "<TemplateID>12</TemplateID>"));
            // The two UDF_META_DATA rows both belong to template 12. The price provider read and
            // the image read are each asserted only on their own field, PP1 or IMG; neither test
            // says the other row is left out.
            Assert.Contains("Field_Name>PP1<", Q("Get_Price_Provider", "<template_id_PP>12</template_id_PP>"));
            Assert.Contains("Field_Name>IMG<", Q("DB_Get_Image", "<template_id_image>12</template_id_image>"));
            // This read is filtered by scheme alias as well as by template. Sending ELN, the alias
            // of the arranged function row, and finding the AND on UFD_Scheme_Alias below shows
            // both filters are applied.
            Assert.Contains("UFD_Function_Name>fnStrike<", Q("DB_GetFunctionDescription", "<strTemplateId>12</strTemplateId><strSchemeAlias>ELN</strSchemeAlias>"));
            Assert.Contains("Template_Code>TPL12<", Q("ChkFieldVisibleYN", "<TemplateID>12</TemplateID>"));
            Assert.Contains("Field_Name>Notional<", Q("ChkIntersction", "<TemplateID>12</TemplateID>"));
            Assert.Contains("CT_Name>Fees<", Q("Get_TabDetails", "<intTemplateId>12</intTemplateId>"));
            // The UDF list comes back as a JSON-like text, with one pair per matching row: the
            // template id in quotes and the field name bare. The search text o matches both
            // display names, Provider and Logo, through the LIKE checked below, so both PP1 and
            // IMG appear, in row order.
            Assert.Contains("DB_Get_UDFDATAResult>[['12',PP1],['12',IMG]]<", Q("DB_Get_UDFDATA", "<templateID>12</templateID><UDFsearch>o</UDFsearch>"));
            string sql = _b.SqlOutput;
            Assert.Contains("@strTemplateId=12", sql);
            Assert.Contains("AND UFD_Scheme_Alias=@strSchemeAlias", sql);
            // The visibility read takes only the Report_Sequence range 81 to 101 inclusive. The
            // test checks the literal bounds and does not seed a row outside them.
            Assert.Contains("and Report_Sequence >= 81 and Report_Sequence <= 101", sql);
            Assert.Contains("AND Field_Display_Name like '%' + @UDFsearch + '%'", sql);
        }

        // The templates of a scheme: the query's parameter is the scheme id that the call gives.
        [Fact]
        public void Get_Template_Code_ReadsTheTemplatesOfTheScheme()
        {
            // Two templates of different schemes are arranged, so the read for scheme 4 can be
            // shown to leave out TPL2 of scheme 5.
            _b.Rows("Template_Master", "Template_Code,ST_Scheme_Code:int", "TPL1,4", "TPL2,5");

            // The argument element is again named tempalte_id_View, but the existing comment notes
            // it is the scheme id, and the query is filtered on ST_Scheme_Code.
            string body = Q("Get_Template_Code", "<tempalte_id_View>4</tempalte_id_View>");

            Assert.Contains("Get_Template_CodeResult>Success<", body);
            Assert.Contains("Template_Code>TPL1<", body);
            Assert.DoesNotContain("TPL2", body);
        }

        // Lists: denomination currencies, price providers, entities, product plans, RMs, series numbers, a UDF type's values (books).
        [Fact]
        public void ListReads()
        {
            // One row per list table is enough, because these reads take no key. The checks
            // further down are on the fixed filters and orderings each query carries.
            _b.Rows("AssetDef", "Code,ID:int", "CHF,9");
            _b.Rows("Price_provider", "PP_ID:int,PP_CODE", "2,BBG");
            _b.Rows("Entity_Master", "entity_name,entity_code,entity_id:int", "Bank SG,SG,1");
            _b.Rows("Plan_Master", "PM_ID:int,PM_Plan_Name", "3,Gold");
            _b.Rows("DealerDetails", "Rel_Manager_Name,RM_ID", "Rita,R1");
            _b.Rows("note_Master", "Series_No,Note_Master_Id:int", "S-9,41");
            _b.Rows("BookDetails", "Code,ID:int", "FX Book,6");

            Assert.Contains("Code>CHF<", Q("Get_Denomination_Currency", ""));
            Assert.Contains("PP_CODE>BBG<", Q("DB_Get_All_Of_PriceProvider", ""));
            Assert.Contains("entity_name>Bank SG<", Q("Get_Entity", ""));
            Assert.Contains("PM_Plan_Name>Gold<", Q("Get_Product_Plan", ""));
            Assert.Contains("Rel_Manager_Name>Rita<", Q("Get_RM_List_From_Login", ""));
            Assert.Contains("Series_No>S-9<", Q("Get_series_no", ""));
            // The UDF values read picks its table from I_strType. The type book reads BookDetails,
            // restricted to active books and ordered by Code as asserted below; the empty sub-type
            // and the entity id are still sent.
            Assert.Contains("Code>FX Book<", Q("DB_GetUDF_Values", "<I_strType>book</I_strType><I_strSubType></I_strSubType><entity_id>1</entity_id>"));
            string sql = _b.SqlOutput;
            // Entities whose code contains Sys are left out of the list by a LIKE pattern in the
            // query itself, not by a parameter.
            Assert.Contains("WHERE entity_code NOT LIKE '%Sys%'", sql);
            Assert.Contains("Upper(PM_Object_Type)= 'PLAN'", sql);
            Assert.Contains("where BookActivationFlag=1 order by Code", sql);
        }

        // Reads by a key of their own: a note's product name, its reference, its whole row, a plan's id, a quote's prices, a template
        // table's row and last serial numbers, the best bid of a pair, the next value of a field, a function's rows.
        [Fact]
        public void KeyedReads()
        {
            // Each table gets the one row its keyed read needs. The keys passed below are the
            // values in these rows: note 51, plan Silver, quote 15, serial 16 of template 12, and
            // field MAXVAL 40.
            _b.Rows("note_master", "Note_Master_Id:int,Product_Name,Reference_Number", "51,Delta,R51");
            _b.Rows("Plan_Master", "PM_ID:int,PM_Plan_Name", "8,Silver");
            _b.Rows("ELN", "Sr_No:int,PP1_Price", "15,98.5");
            _b.Rows("FXT", "Sr_No:int,Template_ID:int,Strike", "16,12,1.25");
            _b.Rows("ratesspotbidask", "SpotBidQuote:decimal", "34.5");
            _b.Rows("Deals", "MAXVAL:int", "40");
            _b.Rows("fnLevels", "Level:int", "7");

            Assert.Contains("Product_Name>Delta<", Q("Get_Product_Name", "<note_master_code>51</note_master_code>"));
            // The reference read sends both the investment code and the note id, in that order, as
            // the SQL check below confirms.
            Assert.Contains("Reference_Number>R51<", Q("DB_Get_RefNO", "<investment_code>R51</investment_code><note_id>51</note_id>"));
            // Note 51 is the only argument. The answer is Success once the call has run.
            Assert.Contains("DB_Insert_UCPStartToEndResult>Success<", Q("DB_Insert_UCPStartToEnd", "<sNMID>51</sNMID>"));
            Assert.Contains("PM_ID>8<", Q("Get_PM_ID", "<Plan_Name>Silver</Plan_Name>"));
            Assert.Contains("PP1_Price>98.5<", Q("DB_CheckForAllPrice", "<strQuote_ID>15</strQuote_ID>"));
            // The table to read comes from the argument, so FXT is named at call time. The
            // template id and the Sr_No both narrow the row, and Strike 1.25 comes back from it.
            Assert.Contains("Strike>1.25<", Q("Get_Data_FromUDF", "<strTableName>FXT</strTableName><intTemplateID>12</intTemplateID><Sr_No>16</Sr_No>"));
            // The last serial number is the top row of FXT ordered by Sr_No descending. The table
            // name reaches the query bracketed, after the .PelroRioApp schema prefix that the
            // check below matches.
            Assert.Contains("Sr_No>16<", Q("Get_Sr_No", "<strTableName>FXT</strTableName>"));
            // dblRate is a ref argument. The value sent, 0, is replaced by the SpotBidQuote of the
            // pair row, 34.5, which is found by a LIKE on the asset code.
            Assert.Contains("dblRate>34.5<", Q("db_GetRate", "<strAsset1>USD</strAsset1><dblRate>0</dblRate>"));
            // The next value is the MAXVAL read plus one: the arranged 40 gives 41. The field name
            // Sr_No is sent but does not change the result here.
            Assert.Contains("GetNextValueResult>41<", Q("GetNextValue", "<I_strTable>Deals</I_strTable><I_strField>Sr_No</I_strField>"));
            // strParam is spliced into the call text as it stands, giving fnLevels('a',1) in the
            // SQL checked below. The dataset output form makes the function's rows the answer, so
            // Level 7 comes back.
            Assert.Contains("Level>7<", Q("ExecuteFunction", "<strFunctionName>fnLevels</strFunctionName><strDBName>DCD</strDBName><strFunctionOutputForm>dataset</strFunctionOutputForm><strParam>'a',1</strParam>"));
            string sql = _b.SqlOutput;
            Assert.Contains("@investment_code=R51 @note_id=51", sql);
            Assert.Contains(".PelroRioApp.[FXT]  order by Sr_No desc", sql);
            Assert.Contains("PairCode like '%' + @strAsset1 + '%'", sql);
            Assert.Contains("select * FROM dbo.fnLevels('a',1)", sql);
        }

        // Saves by procedure: the product (its new note id and error out), the deal UDFs, the strategy name (out), eligible customers, the token.
        [Fact]
        public void ProcedureSaves()
        {
            // Rows arranged under a procedure's name are what that procedure call answers. So note
            // id 61 and an empty O_errOut come back from the save, Bull Spread from the strategy
            // read, and the customer row from the eligibility read.
            _b.Rows("USP_MultiProduct_Save", "Note_Master_ID:int,O_errOut", "61,");
            _b.Rows("Get_Strategy_Template_Name_MULTI", "Strategy_Name", "Bull Spread");
            _b.Rows("usp_GetEligibleCustomerForProduct", "CustomerName", "Acme");

            // With an empty mode and note id 0, the save runs in INSERT mode. The XML argument
            // arrives escaped in the SOAP body and reaches the procedure as the plain element
            // shown below. The ref argument I_strNoteMasterID returns with the procedure's new id,
            // 61.
            string product = Q("Insert_ProductDetails_StoreProc", "<I_strXML>&lt;x/&gt;</I_strXML><mode></mode><I_strNoteMasterID>0</I_strNoteMasterID><O_strError></O_strError>");
            Assert.Contains("Insert_ProductDetails_StoreProcResult>Success<", product);
            Assert.Contains("I_strNoteMasterID>61<", product);
            // Each argument is renamed for the procedure: template id to @template_id, serial to
            // @sr_no, UDF type to @UdfType, deal to @Deal_no and login to @loginId. The check
            // below fixes both the names and their order.
            Assert.Contains("Result>Success<", Q("DB_Update_UpdateDealsFXUDFS_StoreProc", "<intTemplate_id>12</intTemplate_id><intSrNo>16</intSrNo><strUdfType>FX</strUdfType><intDeal_no>3900</intDeal_no><strLoginId>ann</strLoginId>"));
            // O_StrTemplate_Name is an out value filled from the Strategy_Name column of the
            // arranged row. The note id and the deal input reach the procedure as @Note_Master_ID
            // and @DealInput.
            Assert.Contains("O_StrTemplate_Name>Bull Spread<", Q("Update_Template_Name_StoreProc", "<I_strNoteMasterID>61</I_strNoteMasterID><deal_input>web</deal_input><O_StrTemplate_Name></O_StrTemplate_Name>"));
            Assert.Contains("CustomerName>Acme<", Q("Get_CustomerDetails_StoreProc", "<I_strNoteMasterID>61</I_strNoteMasterID><entityid>1</entityid>"));
            // The token save maps the customer id to @CustIds and the executable name to @ExeName.
            // The answer carries only Success, so the full parameter list below is the real check.
            Assert.Contains("Generate_Token_StoreProcResult>Success<", Q("Generate_Token_StoreProc", "<Customer_Id>77</Customer_Id><planid>3</planid><loginid>ann</loginid><entityid>1</entityid><Exe_Name>UCP</Exe_Name>"));
            string sql = _b.SqlOutput;
            Assert.Contains("USP_MultiProduct_Save @Product_Save_Mode=INSERT @xmlNote_Order_Details=<x/>", sql);
            Assert.Contains("USP_UpdateDealsFxUdfs @template_id=12 @sr_no=16 @UdfType=FX @Deal_no=3900 @loginId=ann", sql);
            Assert.Contains("@Note_Master_ID=61", sql);
            Assert.Contains("@DealInput=web", sql);
            Assert.Contains("usp_GetEligibleCustomerForProduct @ProductId=61 @EntityId=1", sql);
            Assert.Contains("usp_Customer_Plan_Mapping @CustIds=77 @PlanId=3 @LoginId=ann @EntityId=1 @ExeName=UCP", sql);
        }

        // Saves by SQL: the series number (read as a table, so no data), the FX XML, the verification, a plan, a row's update
        // (fields and values in pairs; "**" stands for a comma), the note's intersection update, and the identity check.
        [Fact]
        public void SqlSaves()
        {
            // Insert_SeriesNo runs its UPDATE as a read. The SQL is still checked below, with the
            // series number added before the note id.
            Assert.Contains("Insert_SeriesNoResult>Db_No_Data<", Q("Insert_SeriesNo", "<Note_Id>41</Note_Id><series_no>S-10</series_no>"));
            Assert.Contains("Insert_FX_XMLResult>Success<", Q("Insert_FX_XML", "<Note_ID>41</Note_ID><XML_String>&lt;fx/&gt;</XML_String>"));
            Assert.Contains("DB_Verify_ProdResult>Success<", Q("DB_Verify_Prod", "<Note_Master_id>41</Note_Master_id><Uname>ann</Uname><launchby>bob</launchby><Verified_At>2026-03-02</Verified_At>"));
            Assert.Contains("Insert_Product_PlanResult>Success<", Q("Insert_Product_Plan", "<Note_Id>41</Note_Id><plan_name>Gold</plan_name><Parent_PM_Id>3</Parent_PM_Id>"));
            // With btnUpdate true, this becomes an UPDATE of row 16. The field list Strike,Pairs
            // is paired by position with the values 1.3,'USD**THB', and ** turns back into a comma
            // only after the split, giving Pairs ='USD,THB'. Without the marker, the value's own
            // comma would break the pairing.
            Assert.Contains("DB_Insert_DataResult>Success<", Q("DB_Insert_Data", "<strTableName>FXT</strTableName><intTemplateID>12</intTemplateID><P_strUseMetaDataFieldsInExcel>N</P_strUseMetaDataFieldsInExcel>"
                + "<strFieldsName>Strike,Pairs</strFieldsName><strValues>1.3,'USD**THB'</strValues><btnUpdate>true</btnUpdate><sr_no>16</sr_no>"));
            // In update mode the note's intersection row is found by its Template_Sr_No. The value
            // given for that field, 16, becomes @strSerialNo in the WHERE, while the other pairs
            // form the SET.
            Assert.Contains("Insert_Intersection_DataResult>Success<", Q("Insert_Intersection_Data", "<strTableName>FXT</strTableName><intTemplateID>12</intTemplateID><P_strUseMetaDataFieldsInExcel>N</P_strUseMetaDataFieldsInExcel>"
                + "<strFieldsName>Product_Name,Template_Sr_No,Remarks</strFieldsName><strValues>'Eta',16,'x'</strValues><btnUpdate>true</btnUpdate>"));
            // No COLUMNPROPERTY row is arranged here, so the identity check answers false. The
            // table and field names reach the query as @TableName and @FieldName.
            Assert.Contains("DB_IsIdentitySetResult>false<", Q("DB_IsIdentitySet", "<tablename>FXT</tablename><fieldname>Sr_No</fieldname>"));
            string sql = _b.SqlOutput;
            Assert.Contains("@series_no=S-10 @Note_Id=41", sql);
            Assert.Contains("set FX1= @XML_String", sql);
            Assert.Contains("SET Verify_YN_Flag='Y' , Launched_by=@launchby", sql);
            Assert.Contains("@launchby=bob @Verified_At=2026-03-02", sql);
            Assert.Contains("@Note_Id=41 @plan_name=Gold @Parent_PM_Id=3", sql);
            // This shows the ** marker restored inside the quoted value, after the field and value
            // lists were split on their commas.
            Assert.Contains("Pairs ='USD,THB'", sql);
            Assert.Contains("@sr_no=16", sql);
            Assert.Contains("WHERE Template_Sr_No = @strSerialNo", sql);
            Assert.Contains("@strSerialNo=16", sql);
            Assert.Contains("@TableName=FXT @FieldName=Sr_No", sql);
        }

        // A new row's insert (and the note's) names the given fields and takes the given values ("**" stands for a comma).
        [Fact]
        public void SqlSaves_InsertsOfNewRows()
        {
            // With btnUpdate false and Sr_No 0, the same call inserts instead. The regular
            // expression allows any spacing inside the column list, and checks that the new Sr_No
            // is read back through OUTPUT Inserted.Sr_No within the INSERT.
            Assert.Contains("DB_Insert_DataResult>Success<", Q("DB_Insert_Data", "<strTableName>FXT</strTableName><intTemplateID>12</intTemplateID><P_strUseMetaDataFieldsInExcel>N</P_strUseMetaDataFieldsInExcel>"
                + "<strFieldsName>Strike,Pairs</strFieldsName><strValues>1.3,'USD**THB'</strValues><btnUpdate>false</btnUpdate><sr_no>0</sr_no>"));
            Assert.Contains("Insert_Intersection_DataResult>Success<", Q("Insert_Intersection_Data", "<strTableName>FXT</strTableName><intTemplateID>12</intTemplateID><P_strUseMetaDataFieldsInExcel>N</P_strUseMetaDataFieldsInExcel>"
                + "<strFieldsName>Product_Name,Template_Sr_No</strFieldsName><strValues>'Eta',16</strValues><btnUpdate>false</btnUpdate>"));
            string sql = _b.SqlOutput;
            Assert.Matches(@"FXT\(\s*Strike,Pairs\s*\) OUTPUT Inserted.Sr_No\s+VALUES \(1.3,'USD,THB'\)", sql);
            // The note insert names the given fields in order and takes the values unchanged.
            // Because Template_Sr_No is only a column here, the value 16 is inserted rather than
            // used as a key.
            Assert.Matches(@"note_master\(\s*Product_Name,Template_Sr_No \) VALUES \('Eta',16 \)", sql);
        }

        // A like or dislike of a product already visited updates its likes row and the login's detail row.
        [Fact]
        public void LikeAndDislike_OfAVisitedProduct()
        {
            // The likes row of note 41 for this login already exists with PL_Id 9 and zero likes,
            // and a detail row with the same PL_Id exists. This puts both calls on the update path
            // of a visited product.
            _b.Rows("Product_Likes", "PL_Id:int,Note_Master_ID,Login_Id,Number_Of_Likes", "9,41,ann,0");
            _b.Rows("Product_Like_Details", "PL_Id:int,Login_ID", "9,ann");

            // The like runs first and the dislike second. The SQL checks below expect the like
            // count set to 1 and then back to 0, so swapping the two calls would still pass. Only
            // the pairing of the L and DL types with their counts reflects the order.
            Assert.Contains("DB_Like_ProductResult>Success<", Q("DB_Like_Product", "<Note_Master_Id>41</Note_Master_Id><I_Login_Id>ann</I_Login_Id>"));
            Assert.Contains("DB_Dis_Like_ProductResult>Success<", Q("DB_Dis_Like_Product", "<Note_Master_Id>41</Note_Master_Id><I_Login_Id>ann</I_Login_Id>"));
            string sql = _b.SqlOutput;
            Assert.Contains("set Number_Of_Likes='1'", sql);
            Assert.Contains("set Type_VL='L'", sql);
            Assert.Contains("set Number_Of_Likes='0'", sql);
            Assert.Contains("set Type_VL='DL'", sql);
            // Both updates are keyed by PL_Id 9, read from the arranged likes row, rather than by
            // the note and login that were sent.
            Assert.Contains("@PL_Id=9", sql);
        }

        /// <summary>
        /// A DataTable in the serialized form of a typed dataset: an inline XML schema followed by
        /// a diffgram holding the rows, wrapped in the argument's own element. Column names with
        /// spaces are encoded as _x0020_. The first row is a COUPON row with all its dates and the
        /// remark first; the second is a FIXING row of the same frequency with only the remark
        /// other.
        /// </summary>
        private const string RuleRows = "<dtrsdetails><xs:schema id=\"S\" xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" xmlns:msdata=\"urn:schemas-microsoft-com:xml-msdata\"><xs:element name=\"S\" msdata:IsDataSet=\"true\" msdata:MainDataTable=\"R\">"
            + "<xs:complexType><xs:choice maxOccurs=\"unbounded\"><xs:element name=\"R\"><xs:complexType><xs:sequence><xs:element name=\"Event\" type=\"xs:string\" minOccurs=\"0\"/><xs:element name=\"Freq\" type=\"xs:string\" minOccurs=\"0\"/>"
            + "<xs:element name=\"Payment_x0020_Date\" type=\"xs:string\" minOccurs=\"0\"/><xs:element name=\"Schedule_x0020_Date\" type=\"xs:string\" minOccurs=\"0\"/><xs:element name=\"Period_x0020_Start_x0020_Date\" type=\"xs:string\" minOccurs=\"0\"/>"
            + "<xs:element name=\"Period_x0020_End_x0020_Date\" type=\"xs:string\" minOccurs=\"0\"/><xs:element name=\"RS_Remarks\" type=\"xs:string\" minOccurs=\"0\"/></xs:sequence></xs:complexType></xs:element></xs:choice></xs:complexType></xs:element></xs:schema>"
            + "<diffgr:diffgram xmlns:diffgr=\"urn:schemas-microsoft-com:xml-diffgram-v1\"><S xmlns=\"\"><R><Event>COUPON</Event><Freq>1M</Freq><Payment_x0020_Date>04-Apr-2026</Payment_x0020_Date><Schedule_x0020_Date>02-Apr-2026</Schedule_x0020_Date>"
            + "<Period_x0020_Start_x0020_Date>02-Mar-2026</Period_x0020_Start_x0020_Date><Period_x0020_End_x0020_Date>02-Apr-2026</Period_x0020_End_x0020_Date><RS_Remarks>first</RS_Remarks></R>"
            + "<R><Event>FIXING</Event><Freq>1M</Freq><RS_Remarks>other</RS_Remarks></R></S></diffgr:diffgram></dtrsdetails>";

        // A rule takes the note's template and the next rule id, then its schedule rows of the rule's event and frequency go under
        // the highest rule id; the rule and its schedule read back together.
        [Fact]
        public void Rules_InsertWithTheirScheduleAndReadBack()
        {
            // The note row supplies template 12 for note 41. Rule_Master's MAXVAL 20 answers the
            // next-id read, and its rm_id, event and note also answer the read-back. IsIdentity 0
            // makes the rule id one the service writes itself.
            _b.Rows("Note_Master", "Template_ID:int,Note_Master_Id:int", "12,41");
            _b.Rows("Rule_Master", "MAXVAL:int,rm_id:int,EventName,RM_Note_Master_ID:int", "20,20,COUPON,41");
            _b.Rows("Rule_Schedule", "MAXVAL:int,Schedule_Date", "70,02-Apr-2026");
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");

            // Template id 0 is sent on purpose. The SQL check below shows 12, the note's template,
            // used instead, so a 0 template is replaced by the note's own.
            string body = Q("DB_Insert_Rule_Master_Data", "<I_strTemplate_ID>0</I_strTemplate_ID><I_strDescription>Coupons</I_strDescription><I_strRuleLevel>NOTE</I_strRuleLevel><I_strUser>ann</I_strUser>"
                + "<I_strNote_Master_ID>41</I_strNote_Master_ID><I_strEvent>COUPON</I_strEvent><I_strFrequency>1M</I_strFrequency><I_startDate>02-Mar-2026</I_startDate><I_EndDate>02-Mar-2027</I_EndDate><I_OffDays>2</I_OffDays>" + RuleRows);
            Assert.Contains("DB_Insert_Rule_Master_DataResult>Success<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@I_strTemplate_ID=12 @I_strDescription=Coupons", sql);
            // The next rule id comes from MAX(RM_ID). Because IsIdentity is 0, the service must
            // compute the id rather than leave it to the table.
            Assert.Contains("SELECT MAX(RM_ID) AS MAXVAL", sql);
            // The arranged MAXVAL 20 plus one gives the new rule id 21, written in two columns of
            // the insert around the template parameter. The regular expression allows any spacing
            // after the first 21.
            Assert.Matches(@"21,\s+@I_strTemplate_ID,21,@I_strDescription", sql);
            // The schedule rows take 20, the highest rule id as read after the insert, while the
            // rule itself was written as 21. The arranged MAXVAL does not move, so this shows
            // which read each insert takes its id from.
            Assert.Contains(" 20,@Payment_Date,@Schedule_Date", sql);
            Assert.Contains("@Payment_Date=04-Apr-2026 @Schedule_Date=02-Apr-2026 @Period_Start_Date=02-Mar-2026 @Period_End_Date=02-Apr-2026 @RS_Remarks=first", sql);
            // Only rows of the rule's event and frequency go into the schedule. The FIXING row
            // shares the 1M frequency but not the COUPON event, so its remark other must be
            // missing from the SQL.
            Assert.DoesNotContain("@RS_Remarks=other", sql);

            // The same table under the dtInsertData argument goes through the schedule insert on
            // its own. That call has no event filter, so the FIXING row's remark now reaches the
            // SQL.
            Assert.Contains("DB_Insert_Rule_Schedule_DataResult>Success<", Q("DB_Insert_Rule_Schedule_Data", RuleRows.Replace("dtrsdetails", "dtInsertData")));
            Assert.Contains("@RS_Remarks=other", _b.SqlOutput);
            string read = Q("Get_Rule_Master_And_Schedule_Details", "<note_master_id>41</note_master_id>");
            Assert.Contains("Get_Rule_Master_And_Schedule_DetailsResult>Success<", read);
            Assert.Contains("EventName>COUPON<", read);
            Assert.Contains("Schedule_Date>02-Apr-2026<", read);
        }

        // A rule whose event and frequency have no schedule rows is saved without a schedule.
        [Fact]
        public void Rules_WithoutScheduleRowsOfTheirEvent()
        {
            // No Rule_Schedule rows are arranged, because a MATURITY rule finds no schedule rows
            // in the passed table and never reads that table.
            _b.Rows("Note_Master", "Template_ID:int,Note_Master_Id:int", "12,41");
            _b.Rows("Rule_Master", "MAXVAL:int", "20");
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");

            string body = Q("DB_Insert_Rule_Master_Data", "<I_strTemplate_ID>0</I_strTemplate_ID><I_strDescription>Maturity</I_strDescription><I_strRuleLevel>NOTE</I_strRuleLevel><I_strUser>ann</I_strUser>"
                + "<I_strNote_Master_ID>41</I_strNote_Master_ID><I_strEvent>MATURITY</I_strEvent><I_strFrequency>1M</I_strFrequency><I_startDate>02-Mar-2026</I_startDate><I_EndDate>02-Mar-2027</I_EndDate><I_OffDays>2</I_OffDays>" + RuleRows);

            Assert.Contains("DB_Insert_Rule_Master_DataResult>Success<", body);
            // Rule_Schedule appears nowhere in the SQL. That covers both the schedule inserts and
            // the highest-id read that would precede them.
            Assert.DoesNotContain("Rule_Schedule", _b.SqlOutput);
        }

        // An order on a note: the note's row fills the order XML (new subscription when the note has no order yet), saved by the procedure, whose order id comes back.
        [Fact]
        public void DB_InsertOrder_SavesTheNotesOrder()
        {
            // The order read takes the note's whole row, so every column the order XML needs is
            // arranged. Template_Sr_No 16 and Type FXO are the two values checked to reach the
            // procedure as parameters.
            _b.Rows("NOte_MAster", "Note_master_Id:int,Product_Name,Template_Sr_No:int,Strike_Price,Strike_Price_Percentage,Tenor,YearBasis,Issue_Price,Dealer_Price,Settlement_Amount,Asset,Exchange,Issuer,Currency,Counterparty,"
                + "Published_Spot,Trade_date,Value_Date,Valuation_Date,Maturity_Date,Type,Template_Id:int,Entity_ID:int", "41,Delta,16,1.2,98,6M,365,100,99,5000,USD/THB,OTC,Bank,USD,CP1,34.5,02-Mar-2026,04-Mar-2026,02-Sep-2026,04-Sep-2026,FXO,12,1");
            // The arranged row is what the order procedure answers; ORD7 is its output order id.
            _b.Rows("USP_MultiProductOrderEntry_Save", "O_strOrderID", "ORD7");

            // The customer name arrives with an escaped ampersand, which the SOAP layer decodes.
            // sOrderNo starts empty and comes back filled.
            string body = Q("DB_InsertOrder", "<sCustId>77</sCustId><sCustName>Acme &amp; Co</sCustName><sNoteMasterId>41</sNoteMasterId><dblNotional>250000</dblNotional><sLogin>ann</sLogin><sServerDate>2026-03-02T00:00:00</sServerDate><sOrderNo></sOrderNo>");

            Assert.Contains("DB_InsertOrderResult>Success<", body);
            Assert.Contains("sOrderNo>ORD7<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("USP_MultiProductOrderEntry_Save @OrderCreationMode=NEW_SP", sql);
            // The order XML writes attribute values in double quotes, with the ampersand escaped
            // again. The decoded name is therefore stored escaped, so the XML parsed by the
            // procedure stays well formed.
            Assert.Contains("Customer_Name = \"Acme &amp; Co\"", sql);
            // The notional sent as 250000 goes into the order XML as the Nominal_Amount attribute,
            // unformatted.
            Assert.Contains("Nominal_Amount = \"250000\"", sql);
            Assert.Contains("@Template_SR_No=16 @AssetType=FXO", sql);
        }

        // A deal from the note's RM order: the procedure makes it (its deals string is the answer), then the product's and the deal's tokens.
        [Fact]
        public void InsertDeal_GeneratesTheNotesDeal()
        {
            // The nominal 1,000 is quoted in the row string so its comma stays inside one column.
            // It is the value whose comma must be dropped before it reaches the deal XML and the
            // filled parameter.
            _b.Rows("Note_Order_RM", "Deal_Customer_Type,Parent_PO_ID,Note_Product_Name,RO_Id,Nominal_Amount,BS_Direction,Tenor,Hedging_Type,Start_Date,Template_ID:int", "Customer,P9,Delta,R3,\"1,000\",Buy,6M,Pooling,04-Mar-2026,12");
            _b.Rows("USP_SP_Generate_Deal", "DealsCreatedString", "D4001");

            // strDealId is sent empty and comes back as the procedure's DealsCreatedString. The
            // product name Delta 2 is sent here but is checked only in the next test.
            string body = Q("InsertDeal", "<sBankBaseCcy>THB</sBankBaseCcy><strNoteMasterID>41</strNoteMasterID><strAssetClass>FX</strAssetClass><strLoginId>ann</strLoginId><strEntityID>1</strEntityID><strProductName>Delta 2</strProductName><strDealId></strDealId>");

            Assert.Contains("InsertDealResult>Success<", body);
            Assert.Contains("strDealId>D4001<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("USP_SP_Generate_Deal @DealCreationMode=DEAL", sql);
            // The comma of the order's nominal is removed before the value goes into the deal XML,
            // so 1,000 becomes 1000. The same plain number becomes @filled below.
            Assert.Contains("NH_Total_Nominal = \"1000\"", sql);
            Assert.Contains("@filled=1000", sql);
            // After the deal, the product token and the deal token are inserted by two separate
            // procedures. Both take the note id and the login; the checks fix their parameter
            // names and order.
            Assert.Contains("USP_TokenInsertion_UCP_Product @note_master_id=41 @login_id=ann", sql);
            Assert.Contains("USP_TokenInsertion_UCP_DEALS @note_master_id=41 @login_id=ann", sql);
        }

        // The order's values go into the deal XML escaped, and after the tokens the product takes its new name.
        [Fact]
        public void InsertDeal_EscapesTheOrderAndRenamesTheProduct()
        {
            // The product name R&D contains an XML special character. This row exists to show it
            // is escaped before it goes into the deal XML.
            _b.Rows("Note_Order_RM", "Deal_Customer_Type,Parent_PO_ID,Note_Product_Name,RO_Id,Nominal_Amount,BS_Direction,Tenor,Hedging_Type,Start_Date,Template_ID:int", "Customer,P9,R&D,R3,1000,Buy,6M,Pooling,04-Mar-2026,12");
            _b.Rows("USP_SP_Generate_Deal", "DealsCreatedString", "D4001");

            string body = Q("InsertDeal", "<sBankBaseCcy>THB</sBankBaseCcy><strNoteMasterID>41</strNoteMasterID><strAssetClass>FX</strAssetClass><strLoginId>ann</strLoginId><strEntityID>1</strEntityID><strProductName>Delta 2</strProductName><strDealId></strDealId>");

            Assert.Contains("InsertDealResult>Success<", body);
            string sql = _b.SqlOutput;
            // The deal XML writes the product name with its ampersand escaped, so the XML the
            // procedure parses stays well formed.
            Assert.Contains("NH_Product_Name = \"R&amp;D\"", sql);
            // The rename runs after the tokens, as the existing comment notes. The new name is
            // sent as a parameter rather than spliced into the SQL.
            Assert.Contains("Set Product_Name =@strProductName", sql);
            Assert.Contains("@strProductName=Delta 2", sql);
        }

        // A template row's screen data: its meta fields, the functions that take each (Misc5) and the fields that refer to it (Misc4),
        // and on edit each field's value from the template's table row.
        [Fact]
        public void Read_Data_MarksFunctionsReferencesAndValues()
        {
            // The two meta rows give Strike a NUMBER type and Notional a DATE type. Notional's
            // Reference names Strike, which is what puts Notional into Strike's Misc4.
            // Report_Sequence orders the fields.
            _b.Rows("running_numbers", "Field_Name,Field_PelroRio_Type,Reference,Report_Sequence,Misc4,Misc5,Index_Coordinates,Field_Default_Value", "Strike,NUMBER,,1,,,,", "Notional,DATE,Strike,2,,,,");
            // The function's CSV input lists its input fields separated by a tilde. Strike is one
            // of them, so fnStrike is written into Strike's Misc5; Tenor has no meta row and gets
            // nothing.
            _b.Rows("UCP_Function_Definition", "UFD_Function_Name,UFD_CSV_Input,UFD_Event", "fnStrike,Strike~Tenor,");
            // The template table's row for template 12, serial 16, holds the values 1.25 and 5000
            // that replace each field's default value in the answer.
            _b.Rows("FXT", "Template_ID:int,Sr_No:int,UDF_Link_No,Strike,Notional", "12,16,,1.25,5000");

            string body = Q("Read_Data", "<strTableName>FXT</strTableName><intTemplateID>12</intTemplateID><intSerialNo>16</intSerialNo><intUndrLyingCnt>0</intUndrLyingCnt><blnCNREditMode>false</blnCNREditMode><strSubTemplateName>Main</strSubTemplateName>");

            Assert.Contains("Read_DataResult>Success<", body);
            Assert.Contains("<Misc5>fnStrike</Misc5>", body);
            Assert.Contains("<Misc4>Notional</Misc4>", body);
            Assert.Contains("<Field_Default_Value>1.25</Field_Default_Value>", body);
            Assert.Contains("<Field_Default_Value>5000</Field_Default_Value>", body);
            // The select list is built from the meta field names, in Report_Sequence order, after
            // the fixed key columns and before Product_Caption. So adding a meta row adds a column
            // to this read.
            Assert.Contains("SELECT Template_ID,Sr_No,UDF_Link_No,Strike,Notional ,Product_Caption", _b.SqlOutput);
        }
    }

    /// <summary>084_PelroRio: DateCalculator, the trade, TOM, spot and maturity dates of a pair against the holiday calendar (SOAP).</summary>
    [Collection("BackEnd")]
    public class PelroRioDateCalculatorTests
    {
        private readonly BackEndFixture _b;

        public PelroRioDateCalculatorTests(BackEndFixture b)
        {
            _b = b;
        }

        // One day for O/N and T/N; a THB holiday moves the trade date, a USD holiday the TOM and spot dates; maturity counts working days from spot.
        [Fact]
        public void CalculateDate_RollsEachDateOverTheHolidays()
        {
            // The swap points row answers a tenor of 1, which gives one day to both the O/N and
            // the T/N step.
            _b.Rows("RatesSwapPoints", "Tenor:int", "1");
            // A THB holiday on the start day and a USD holiday two days later. Each moves a
            // different date, since CheckBankGlobalCcyHoliday is Y and USD is the global currency.
            _b.Rows("HolidayCalendar", "HolidayCcy,HolidayDate,HolidayName", "THB,02-Mar-2026,Makha", "USD,04-Mar-2026,Closed");

            // The request is a data contract. Its members are in their own namespace under the d
            // prefix and in alphabetical order, which is the order the data contract deserializer
            // expects.
            string body = PelroRioSrvUCPQENTests.Call(_b, "DateCalculator", "IDateCalculator", "CalculateDate",
                "<HolidayReq xmlns:d='http://schemas.datacontract.org/2004/07/PelroRio.Services.DealEntry.FX'><d:BankBaseCurrency>THB</d:BankBaseCurrency>"
                + "<d:BankGlobalCurrency>USD</d:BankGlobalCurrency><d:CcyPair>USD - THB</d:CcyPair><d:CheckBankGlobalCcyHoliday>Y</d:CheckBankGlobalCcyHoliday>"
                + "<d:CheckWorkingDays>true</d:CheckWorkingDays><d:EntityID>1</d:EntityID><d:StartDate>2026-03-02T00:00:00</d:StartDate><d:TenorDays>2</d:TenorDays></HolidayReq>");

            // The start day is a THB holiday, so the trade date rolls to the next day. No other
            // date is computed from the start day itself.
            Assert.Contains("TradeDate>2026-03-03T00:00:00<", body);
            // One T/N day from the trade date lands on the USD holiday, so TOM moves one more day.
            // The spot date is the same day, as no further holiday follows.
            Assert.Contains("TOMDate>2026-03-05T00:00:00<", body);
            Assert.Contains("SpotDate>2026-03-05T00:00:00<", body);
            // The maturity is the tenor's 2 days counted from spot. No weekend days are arranged,
            // so it falls exactly two calendar days after spot.
            Assert.Contains("MaturityDate>2026-03-07T00:00:00<", body);
            Assert.Contains("@PairCSV=USD - THB @Code=T/N", _b.SqlOutput);
        }
    }

    /// <summary>084_PelroRio: SrvUCP_Reflection, a note's configured functions and the RFQ numbers of its template row (SOAP).</summary>
    [Collection("BackEnd")]
    public class PelroRioSrvUCPReflectionTests
    {
        private readonly BackEndFixture _b;

        public PelroRioSrvUCPReflectionTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Fixes SrvUCP_Reflection and its contract. The helper reuses the shared Call, so a
        /// non-200 status fails the test the same way.
        /// </summary>
        private string R(string operation, string body) => PelroRioSrvUCPQENTests.Call(_b, "SrvUCP_Reflection", "ISrvUCP_Reflection", operation, body);

        // The note's template, its code and functions; each function's inputs are read from the template's table by the
        // note's serial number; a function whose assembly can't be loaded is skipped, so none gives DB_FAIL. No note: Db_No_Data.
        [Fact]
        public void Call_Reflection_ReadsTheNotesFunctionsAndTheirInputs()
        {
            // No note row is arranged yet, so note 70 finds nothing. The path is a folder that
            // does not exist, which does not matter on this branch.
            Assert.Contains("Call_ReflectionResult>Db_No_Data<", R("Call_Reflection", "<sNoteMasterId>70</sNoteMasterId><spath>/nowhere</spath>"));

            // Note 71 points at template 9 and serial 15. The template's code ELN names the table
            // that holds the function's inputs, and the ELN row holds them.
            _b.Rows("Note_Master", "Note_Master_ID:int,Template_Id:int,Template_Sr_NO:int", "71,9,15");
            _b.Rows("Template_Master", "Template_Code", "ELN");
            // The function's assembly name points at no loadable file, which is what sends the
            // call down its failure path after the inputs are read.
            _b.Rows("UCP_Function_Definition", "UFD_DB_Name,UFD_Class_Name,UFD_Function_Name,UFD_Target_Field,UFD_CSV_Input", "none.dll,A.B,Run,FX1,Strike~Tenor");
            _b.Rows("ELN", "Strike,Tenor", "95,6M");

            // Even with the function skipped, the call answers DB_FAIL. The reads before it still
            // ran, as the SQL checks below show.
            Assert.Contains("Call_ReflectionResult>DB_FAIL<", R("Call_Reflection", "<sNoteMasterId>71</sNoteMasterId><spath>/nowhere</spath>"));
            string sql = _b.SqlOutput;
            Assert.Contains("@strTemplateID=9", sql);
            // The tilde-separated inputs Strike~Tenor become the column list of the input read,
            // which is taken from the template's table.
            Assert.Contains("SELECT Strike,Tenor FROM", sql);
            Assert.Contains("@strSr_No=15", sql);
        }

        // The RFQ counter is raised and read back in one batch: the number answered is the counter row's.
        [Fact]
        public void DB_GetLatestRFQID_AnswersTheRaisedCounter()
        {
            // The counter row holds 42. The raise and the read go in one batch, and the arranged
            // row answers the read as it stands.
            _b.Rows("ELN_Latest_Price_RFQ_Number", "RFQNumber:int", "42");

            Assert.Contains("DB_GetLatestRFQIDResult>42<", R("DB_GetLatestRFQID", ""));
            // The raise is done by the SQL itself, RFQNumber + 1, rather than by reading the
            // number and writing it back, so no second round trip is needed.
            Assert.Contains("SET RFQNumber = RFQNumber + 1", _b.SqlOutput);
        }

        // The template row update takes two such numbers, one a price provider.
        [Fact]
        public void RFQNumbers_RaiseTheCounterAndUpdateTheTemplateRow()
        {
            _b.Rows("ELN_Latest_Price_RFQ_Number", "RFQNumber:int", "42");

            // The update takes its two RFQ numbers from the counter, one for each price provider,
            // then writes them into the template row. The call has no arguments.
            Assert.Contains("DB_UpdateUDFTableRFQResult>Success<", R("DB_UpdateUDFTableRFQ", ""));
            string sql = _b.SqlOutput;
            Assert.Contains("SET PP1_ER_QuoteRequestId=@strRFQID1,PP2_ER_QuoteRequestId=@strRFQID2", sql);
            // Both numbers come out as 42, because the arranged counter row answers each of the
            // two reads the same way.
            Assert.Contains("@strRFQID1=42 @strRFQID2=42", sql);
        }
    }

    /// <summary>084_PelroRio: LimitSetup, the settlement (credit) limits, their usage, logs and batches (SOAP).</summary>
    [Collection("BackEnd")]
    public class PelroRioLimitSetupTests
    {
        /// <summary>
        /// The d prefix and data contract namespace for the complex limit arguments. Tests join it
        /// into the opening tag of the argument element.
        /// </summary>
        private const string Ns = "xmlns:d='http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.LimitServices'";
        private readonly BackEndFixture _b;

        public PelroRioLimitSetupTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Fixes the LimitSetup service, whose contract is named ILimit, over the shared Call.
        /// </summary>
        private string L(string operation, string body) => PelroRioSrvUCPQENTests.Call(_b, "LimitSetup", "ILimit", operation, body);

        // A limit's details, its shared parts (from the limit or the log), its log row, and the credit limit and log views.
        [Fact]
        public void LimitReads_ByLimitOrAuditId()
        {
            // Each table gets two rows or a keyed row. The reads below can then be shown to return
            // only the row of their key: limit 5 against 6, audit 900, and limit 8 in the views.
            _b.Rows("Settlement_Limits", "LimitID:bigint,Limit_Ccy", "5,USD", "6,EUR");
            _b.Rows("Shared_Settlement_Limits", "LimitID:bigint,CustomerID:bigint,Limit_Ccy", "5,77,THB", "6,78,JPY");
            _b.Rows("Settlement_Limits_Log", "AuditID:bigint,LimitID:bigint,Limit_Ccy", "900,5,GBP");
            _b.Rows("Shared_Settlement_Limits_Log", "AuditLimitID:bigint,CustomerID:bigint", "900,79");
            _b.Rows("VW_CreditSettlementLimit", "LimitID:bigint,Limit_Ccy", "8,SGD");
            _b.Rows("VW_LimitLogAuditTrailData", "AuditID:bigint,LimitID:bigint,Action_By", "901,8,bob");

            // The details of limit 5 answer USD. The EUR of limit 6 must be missing, so the read
            // is filtered and does not list every limit.
            string details = L("Get_DetailsForLimitId", "<intlimitid>5</intlimitid>");
            Assert.Contains("Limit_Ccy>USD<", details);
            Assert.DoesNotContain("EUR", details);
            Assert.Contains("CustomerID>77<", L("GetDetailsForLimitIdFromShared", "<intlimitid>5</intlimitid>"));
            // The shared-limit read of limit 6 answers JPY and not THB. The SQL check below shows
            // its key is written into the query as a quoted literal, not passed as a parameter.
            string shared = L("Get_SharedLimitData", "<strLimitID>6</strLimitID>");
            Assert.Contains("Limit_Ccy>JPY<", shared);
            Assert.DoesNotContain("THB", shared);
            Assert.Contains("Limit_Ccy>GBP<", L("Get_LogDetailsforLimitid", "<intAuditid>900</intAuditid>"));
            Assert.Contains("CustomerID>79<", L("GetLogDetailsForLimitIdFromShared", "<intAuditLimitID>900</intAuditLimitID>"));
            // The customer filter holds an apostrophe. The SQL check below shows it doubled inside
            // a LIKE literal, so the query text stays valid. Verified Both is sent as the
            // verification filter.
            Assert.Contains("Limit_Ccy>SGD<", L("Get_CreditLimitData", "<objInp_CreditLimitData " + Ns + "><d:intEntityID>1</d:intEntityID><d:strCustomer>Ac'me</d:strCustomer><d:strVerifiedYN>Both</d:strVerifiedYN></objInp_CreditLimitData>"));
            // Paging comes as page number and rows per page. Page 2 of 10 rows gives OFFSET((2- 1)
            // * 10), which skips the first 10 rows, and the limit id 8 adds its own AND.
            Assert.Contains("Action_By>bob<", L("Get_CreditLimitLogData", "<objInp_CreditLimitLog " + Ns + "><d:FromDate>2026-01-01</d:FromDate><d:PageNumber>2</d:PageNumber><d:RowsPerPage>10</d:RowsPerPage><d:ToDate>2026-01-31</d:ToDate><d:intEntityID>1</d:intEntityID><d:intLimitID>8</d:intLimitID></objInp_CreditLimitLog>"));
            string sql = _b.SqlOutput;
            Assert.Contains("@intlimitid=5", sql);
            Assert.Contains("WHERE LimitID = '6'", sql);
            Assert.Contains("@intAuditLimitID=900", sql);
            Assert.Contains("WHERE ISNULL(EntityID,0)=1 AND CustomerName like '%Ac''me%'", sql);
            Assert.Contains("AND LimitID=8", sql);
            Assert.Contains("OFFSET((2- 1) * 10) ROWS", sql);
        }

        // The trades of a limit (a page of them, or all; only active ones on "Y") and the batch's trades of every limit.
        [Fact]
        public void TradeReads_OfALimitAndOfTheBatch()
        {
            // Two trades on different limits let the page read of limit 5 be shown to leave out
            // limit 6's EUR pair.
            _b.Rows("VW_LIMIT_SETUP", "Transaction_Id,Limit_Id,CCY_Pair,ActiveYN_Flag", "T1,5,USD - THB,Y", "T2,6,EUR - USD,Y");

            // Page 3 of 20 rows becomes OFFSET((3- 1) * 20), a skip of 40 rows. With
            // onlyActiveDealsYN N, no active filter is added.
            string page = L("Get_Trade_Details", "<strlimitid>5</strlimitid><PageNumber>3</PageNumber><RowsPerPage>20</RowsPerPage><onlyActiveDealsYN>N</onlyActiveDealsYN>");
            Assert.Contains("CCY_Pair>USD - THB<", page);
            Assert.DoesNotContain("EUR", page);
            // The web read is not paged. With Y, it adds ActiveYN_Flag='Y' after the limit id, and
            // both are written into the SQL as quoted literals.
            Assert.Contains("Transaction_Id>T2<", L("Get_Trade_Detailsforweb", "<strlimitid>6</strlimitid><onlyActiveDealsYN>Y</onlyActiveDealsYN>"));
            // The batch read has no argument and returns the trades of every limit, so both T1 and
            // T2 appear.
            string batch = L("GetBatchLimitDetails", "");
            Assert.Contains("Transaction_Id>T1<", batch);
            Assert.Contains("Transaction_Id>T2<", batch);
            string sql = _b.SqlOutput;
            Assert.Contains("OFFSET((3- 1) * 20) ROWS", sql);
            Assert.Contains("where Limit_Id= '6'  AND ActiveYN_Flag= 'Y'", sql);
        }

        // Each limit's exposure is the sum over its trades of the add-on, plus the MTM where it is positive; the batch sends one row a limit.
        [Fact]
        public void ExposureBatch_SumsAddOnAndPositiveMTMPerLimit()
        {
            // Worked through the rule in the comment above. Limit 5 is 10 + 100 for T1 plus 5 for
            // T2, whose MTM of -50 is dropped, giving 115. Limit 6 is 7 plus an MTM of 0, giving
            // 7.
            _b.Rows("VW_LIMIT_SETUP", "Transaction_Id,Limit_Id,MTM,Add_On", "T1,5,100,10", "T2,5,-50,5", "T3,6,0,7");
            // The login info row for the login that the call passes. The batch runs for that
            // login, and its entity id is 1.
            _b.Rows("PELRORIO_GET_LOGIN_INFO", "entity_id:bigint,entity_name,entity_code,LoginID,MapType,Role,group_id", "1,Main,M,b084exp,H,Dealer,g1");

            Assert.Contains("ExposureBatchResult>true<", L("ExposureBatch", "<LoginID>b084exp</LoginID>"));
            // The table-valued argument shows as one tuple of limit and exposure per limit, in
            // limit order. So the aggregation and the order of the rows are both fixed here.
            Assert.Contains("usp_LimitBatch_update @UDT_limitbatchupdate=[TVP: (5, 115); (6, 7)]", _b.SqlOutput);
        }

        // A trade without an add-on (NULL) counts it as 0.
        [Fact]
        public void ExposureBatch_TakesAMissingAddOnAsZero()
        {
            // T1's add-on column is left empty to make it NULL. The sum is 100 + 0 for T1 plus 0 +
            // 5 for T2, giving 105; a NULL that was not replaced would drop T1 or fail the sum.
            _b.Rows("VW_LIMIT_SETUP", "Transaction_Id,Limit_Id,MTM,Add_On", "T1,5,100,", "T2,5,0,5");
            _b.Rows("PELRORIO_GET_LOGIN_INFO", "entity_id:bigint,entity_name,entity_code,LoginID,MapType,Role,group_id", "1,Main,M,b084exp,H,Dealer,g1");

            Assert.Contains("ExposureBatchResult>true<", L("ExposureBatch", "<LoginID>b084exp</LoginID>"));
            Assert.Contains("usp_LimitBatch_update @UDT_limitbatchupdate=[TVP: (5, 105)]", _b.SqlOutput);
        }

        // The exposure update sends the given table as it is.
        [Fact]
        public void UpdateLimitExposure_SendsTheTable()
        {
            // A DataTable of LimitID and Exposure in the same schema-plus-diffgram form the SOAP
            // layer reads. Its one row is 9 and 12.5.
            string table = "<dtData><xs:schema id=\"S\" xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" xmlns:msdata=\"urn:schemas-microsoft-com:xml-msdata\"><xs:element name=\"S\" msdata:IsDataSet=\"true\" msdata:MainDataTable=\"E\">"
                + "<xs:complexType><xs:choice maxOccurs=\"unbounded\"><xs:element name=\"E\"><xs:complexType><xs:sequence><xs:element name=\"LimitID\" type=\"xs:int\" minOccurs=\"0\"/><xs:element name=\"Exposure\" type=\"xs:double\" minOccurs=\"0\"/>"
                + "</xs:sequence></xs:complexType></xs:element></xs:choice></xs:complexType></xs:element></xs:schema><diffgr:diffgram xmlns:diffgr=\"urn:schemas-microsoft-com:xml-diffgram-v1\"><S xmlns=\"\"><E><LimitID>9</LimitID><Exposure>12.5</Exposure></E></S></diffgr:diffgram></dtData>";

            Assert.Contains("UpdateLimitExposureResult>true<", L("UpdateLimitExposure", table));
            // The table's row reaches the procedure unchanged as the tuple (9, 12.5), with no
            // exposure computed, unlike ExposureBatch.
            Assert.Contains("usp_LimitBatch_update @UDT_limitbatchupdate=[TVP: (9, 12.5)]", _b.SqlOutput);
        }

        // The limit log and history by a filter (a LIKE on the column, or its value), the limit details and a deal's credit history.
        [Fact]
        public void LimitLogs_ByFilter()
        {
            _b.Rows("Credit_Limit_Log", "TransactionId,Product", "L1,FXF");
            _b.Rows("Credit_Limit_History", "TransactionId,Product", "H1,FXS");
            _b.Rows("VW_FXCreditLimitHistoryLog", "Deal_Id:bigint,Limit_Id", "3000,5");

            // The filter id names a column with a space, so it is bracketed as [Limit Id], and the
            // value becomes a LIKE '%5%' literal. OrderYN N chooses Type='Deal'.
            Assert.Contains("TransactionId>L1<", L("GetLimitLogDetails", "<objLimitLogDetails " + Ns + "><d:FilterID>Limit Id</d:FilterID><d:FilterVal>5</d:FilterVal><d:OrderYN>N</d:OrderYN><d:PageNumber>1</d:PageNumber><d:RowsPerPage>10</d:RowsPerPage></objLimitLogDetails>"));
            // FilterID None adds no column filter, leaving only the where 1=1 base. Order_YN Y
            // chooses Type='Order'.
            Assert.Contains("TransactionId>L1<", L("DB_GetLimitDetails", "<FilterID>None</FilterID><FilterVal></FilterVal><Order_YN>Y</Order_YN>"));
            // The history read compares the column with the value by equality through a parameter,
            // unlike the log read's LIKE literal.
            Assert.Contains("TransactionId>H1<", L("GetLimitHistroyDetails", "<FilterID>Limit Id</FilterID><FilterVal>5</FilterVal><DealOrOrder>Deal</DealOrOrder>"));
            // The deal id is written into the query as a quoted literal. The Order_YN check is
            // wrapped in ISNULL, so a missing flag counts as N.
            Assert.Contains("Limit_Id>5<", L("GetFXCreditLimitHistoryLogData", "<DEAL_ID>3000</DEAL_ID><Order_YN>Y</Order_YN>"));
            string sql = _b.SqlOutput;
            Assert.Contains("[Limit Id] like  '%5%'   And Type='Deal'", sql);
            Assert.Contains("where 1=1  And Type='Order'", sql);
            Assert.Contains("[Limit Id]=@FilterVal", sql);
            Assert.Contains("WHERE DEAL_ID = '3000' AND ISNULL(Order_YN,'N')='Y'", sql);
        }

        // A customer's account holder parent company (one value) and its hierarchy, a limit's purpose codes (the procedures' rows).
        [Fact]
        public void ParentCompanyAndPurposeCodes()
        {
            // Account_Holder answers a single value, Holdco. The hierarchy procedure, arranged
            // under its own name, answers a table with Topco.
            _b.Rows("Account_Holder", "AH_Parent_Company", "Holdco");
            _b.Rows("USP_GetCustomerParentComapnyHierarchy", "AH_Parent_Company", "Topco");
            _b.Rows("GetLimitPurposeCode", "Code,AllowedYN", "P12,Y");

            // The purpose codes come from the procedure of that name, arranged above, called with
            // the limit id as @LimitID.
            Assert.Contains("Code>P12<", L("GetLimitPurposeCode", "<strLimitID>5</strLimitID>"));
            Assert.Contains("GetLimitPurposeCode @LimitID=5", _b.SqlOutput);

            // The parent company read answers the value itself as the result, not a table, so the
            // text sits directly in the Result element.
            Assert.Contains("Get_Customer_AH_Parent_CompanyResult>Holdco<", L("Get_Customer_AH_Parent_Company", "<strCustomerID>77</strCustomerID>"));
            Assert.Contains("AH_Parent_Company>Topco<", L("GetCustomerParentComapnyHierarchy", "<strCustomerID>77</strCustomerID>"));
            Assert.Contains("@strCustomerID=77", _b.SqlOutput);
            Assert.Contains("USP_GetCustomerParentComapnyHierarchy @CustomerID=77", _b.SqlOutput);
        }

        // The limit save answers the procedure's limit id when its three results are not "0"; verification, dormant and block batches.
        [Fact]
        public void LimitWrites_SaveVerifyDormantAndBlock()
        {
            // The three result messages are 1, not 0, which per the comment above is what makes
            // the save answer the procedure's LimitID, 42.
            _b.Rows("usp_PelroRio_LimitSetup_Data", "ResultMsgMain,ResultMsgshared,ResultMsgcurrency,LimitID", "1,1,1,42");

            // Both the limit's fields and the shared part arrive as data contracts and go to the
            // procedure as table-valued rows, as the check below shows. Limit id 0 is sent for a
            // new limit.
            string saved = L("UpdateInformation", "<Inp_Settlement_Limits " + Ns + "><d:Settlement_LimitsData><d:Limit_Ccy>USD</d:Limit_Ccy></d:Settlement_LimitsData></Inp_Settlement_Limits>"
                + "<Inp_SharedLimitData " + Ns + "><d:SharedLimitData><d:CustomerID>77</d:CustomerID></d:SharedLimitData></Inp_SharedLimitData><strLimitID>0</strLimitID>");
            Assert.Contains("UpdateInformationResult>42<", saved);
            // The verification writes its values as quoted literals into an UPDATE keyed by the
            // limit id, which is also a quoted literal.
            Assert.Contains("UpdateVerifiedRecordResult>true<", L("UpdateVerifiedRecord", "<objVerifiedData " + Ns + "><d:LimitID>42</d:LimitID><d:Verified_By>ann</d:Verified_By><d:Verified_YN>Y</d:Verified_YN></objVerifiedData>"));
            // The date goes to the dormant procedure as day, abbreviated month and four-digit
            // year, with the login after it. The block batch below formats its date the same way.
            Assert.Contains("UpdateLimitDormantResult>true<", L("UpdateLimitDormant", "<date>2026-03-02T00:00:00</date><loginID>ann</loginID>"));
            Assert.Contains("UpdateLimitBlockResult>true<", L("UpdateLimitBlock", "<date>2026-03-02T00:00:00</date><loginID>bob</loginID>"));
            string sql = _b.SqlOutput;
            Assert.Contains("usp_PelroRio_LimitSetup_Data @udt=[TVP", sql);
            Assert.Contains("Set Verified_yn='Y', Verified_By= 'ann'", sql);
            Assert.Contains("where limitid='42'", sql);
            Assert.Contains("USP_Dormant_Credit_Limit @BizDate=02-Mar-2026 @LoginId=ann", sql);
            Assert.Contains("USP_Block_Credit_Limit @BizDate=02-Mar-2026 @LoginId=bob", sql);
        }

        // The credit officers (all, or one by id) and the currencies: active FX assets, a limit's and a logged limit's.
        [Fact]
        public void OwnerAndCurrencyReads()
        {
            // Two officers let the one-by-id read be shown to leave out the other. Only officer 2
            // must come back for id 2.
            _b.Rows("Credit_Officer", "Officer_ID:int,AllocationID:bigint,AllocationCode,Name,EmployeeID", "1,1,CO1,Ann,E1", "2,2,CO2,Bob,E2");
            // A single active FX asset row, with an activation flag of 1 and both type columns set
            // to FX. The currency list query filters on those columns.
            _b.Rows("assetdef", "Assetcode,AssetID:bigint,OrderPriority:int,code,ActivationFlag:int,Typeasset,TypeMarket", "USD,1,1,USD,1,FX,FX");
            // Limit 5 and limit 6 have different currencies, so the read for limit 5 can be shown
            // to leave out JPY.
            _b.Rows("Settlement_Limit_Currencies", "LimitID:bigint,AssetID:bigint,AssetCode", "5,3,THB", "6,4,JPY");
            _b.Rows("Settlement_Limit_Currencies_Log", "AuditLimitID:bigint,LimitID:bigint,AssetCode", "900,5,SGD");

            string all = L("GetLimitOwnerDetails", "");
            Assert.Contains("Name>Ann<", all);
            Assert.Contains("Name>Bob<", all);
            string one = L("GetLimitOwnerName", "<intlimitownerid>2</intlimitownerid>");
            Assert.Contains("AllocationCode>CO2<", one);
            Assert.DoesNotContain("Ann", one);
            Assert.Contains("Assetcode>USD<", L("Get_Ccy", ""));
            string ccys = L("Get_CurrenciesForLimitId", "<intlimitid>5</intlimitid>");
            Assert.Contains("AssetCode>THB<", ccys);
            Assert.DoesNotContain("JPY", ccys);
            Assert.Contains("AssetCode>SGD<", L("Get_LogCurrenciesforLimitid", "<intAuditLimitID>900</intAuditLimitID>"));
            string sql = _b.SqlOutput;
            Assert.Contains("@intlimitownerid=2", sql);
            // The currency list leaves out two codes by a literal NOT IN in the query. The
            // arranged USD row still comes back, so this check is on the SQL text alone.
            Assert.Contains("code not in('USD' , 'TRY')", sql);
            Assert.Contains("@intlimitid=5", sql);
            Assert.Contains("@intAuditLimitID=900", sql);
        }

        // A customer's name by id and id by name; the limits it owns (for the absorption check too: the shared ones are not served) and a limit's creator.
        [Fact]
        public void CustomerAndLimitIdReads()
        {
            // Each row's Code and Value repeat the name and the id. The name-by-id and id-by-name
            // reads answer through those two columns.
            _b.Rows("CustomerDetails", "CustomerId:int,CustomerName,Code,Value", "77,Acme,Acme,77", "78,Bolt,Bolt,78");
            // Limit rows whose Value repeats the LimitID, owned by customers 77 and 78. The
            // creator read picks the first row by its id.
            _b.Rows("Settlement_Limits", "LimitID:bigint,Value,Limit_CustomerID:bigint,Created_By", "5,5,77,ann", "6,6,78,bob");

            string name = L("Get_Customer", "<intCustid>78</intCustid>");
            Assert.Contains("Code>Bolt<", name);
            Assert.DoesNotContain("Acme", name);
            Assert.Contains("Value>77<", L("Get_CustomerId", "<strCustName>Acme</strCustName>"));
            // Both limit-id reads for customer 78 must answer its own limit 6 and not limit 5. The
            // SQL check further down shows their query filters on the shared table's CustomerID.
            foreach (string op in new[] { "Get_LimitId", "Get_LimitIdForCustomer" })
            {
                string ids = L(op, "<Custid>78</Custid>");
                Assert.Contains("Value>6<", ids);
                Assert.DoesNotContain("Value>5<", ids);
            }
            string creator = L("Get_Creator", "<dbllimitid>5</dbllimitid>");
            Assert.Contains("Created_By>ann<", creator);
            Assert.DoesNotContain("bob", creator);
            string sql = _b.SqlOutput;
            Assert.Contains("@intCustid=78", sql);
            Assert.Contains("@strCustName=Acme", sql);
            Assert.Contains("WHERE ssl.CustomerID = @Custid", sql);
            Assert.Contains("@dbllimitid=5", sql);
        }

        // The search page's reads of limits by facility, project code, special lending code or CA number.
        [Fact]
        public void LimitSearches_ByTheirField()
        {
            _b.Rows("Settlement_Limits", "LimitID:bigint,Facility_ID,Project_Code,Special_Lending_Code,CA_Number", "5,F5,P5,S5,C5", "6,F6,P6,S6,C6");

            // Each tuple gives an operation, its argument element name, and the column it
            // searches. The column name sets both the value to send and the expected SQL.
            foreach (var (op, arg, field) in new[] { ("Get_detailsForFacilityID_Search", "FacilityID", "Facility_ID"), ("Get_DetailsForProjectCode_Search", "ProjectCode", "Project_Code"),
                ("Get_detailsforSLCode_Search", "SLCode", "Special_Lending_Code"), ("Get_detailsforCA_Search", "CA", "CA_Number") })
            {
                // The value is the column's first letter plus 6, so Facility_ID gives F6, and
                // likewise P6, S6 and C6, the values of limit 6's row.
                string value = field[0] + "6";
                string found = L(op, "<" + arg + ">" + value + "</" + arg + ">");
                Assert.Contains("LimitID>6<", found);
                Assert.DoesNotContain("LimitID>5<", found);
                // Each search compares its column with the parameter named after the argument,
                // followed by a space. The check reads SqlOutput after every call, so it sees
                // every search made so far.
                Assert.Contains(field + "=@" + arg + " ", _b.SqlOutput);
            }
        }

        // The search filters: a column's distinct values (all, or those holding the text) and the active descriptive settings.
        [Fact]
        public void SearchFilterAndApplicable_AllOrByText()
        {
            // The Code column stands in for the search read's alias. The query converts the chosen
            // column to text under the name Code, as checked below.
            _b.Rows("Settlement_Limits", "Code,EntityID:bigint", "F5,1");
            // Two descriptive settings, one active and one not, so the applicable read can be
            // shown to list only the active one.
            _b.Rows("LimitDescriptiveFieldsSetting", "ID:bigint,Code,Description,Applicable,ActiveYN", "1,P1,Port,Project Code,Y", "2,P2,Old,Project Code,N");
            // Builds the search filter contract from a column and a text. An empty text asks for
            // all distinct values; any other text narrows them with a LIKE.
            string Filter(string column, string text) => "<objSearchfilter " + Ns + "><d:SearchEntityID>1</d:SearchEntityID><d:SearchFilter>" + column + "</d:SearchFilter><d:SearchText>" + text + "</d:SearchText></objSearchfilter>";

            Assert.Contains("Code>F5<", L("Get_SearchFilter", Filter("Facility_ID", "")));
            // The apostrophe in the text is doubled in the LIKE literal. The arranged row still
            // answers, so this call is checked through its SQL.
            Assert.Contains("Code>F5<", L("Get_SearchFilter", Filter("Facility_ID", "F'5")));
            string applicable = L("Get_Apllicable", Filter("Description", ""));
            Assert.Contains("Description>Port<", applicable);
            Assert.DoesNotContain("Old", applicable);
            // The text Po narrows the active settings with a LIKE on the bracketed column, and
            // Port still matches.
            Assert.Contains("Description>Port<", L("Get_Apllicable", Filter("Description", "Po")));
            string sql = _b.SqlOutput;
            Assert.Contains("CONVERT(NVARCHAR(500),[Facility_ID]) AS Code", sql);
            Assert.Contains("[Facility_ID] like  '%F''5%'", sql);
            Assert.Contains("ISNULL(EntityID,0)=1", sql);
            Assert.Contains("and [Description]  LIKE '%Po%'", sql);
        }

        // The log settings of the service's INI file: file growth control and size (not set there), then the level.
        [Fact]
        public void GetINIXMLParameterValue_AnswersTheLogSettings()
        {
            // The answer is a string array of three items: two empty ones for file growth control
            // and size, then the level ERROR. The order of the three is part of the check.
            Assert.Matches("(<d4p1:string></d4p1:string>){2}<d4p1:string>ERROR<", L("GetINIXMLParameterValue", ""));
        }
    }

    /// <summary>084_PelroRio: FXDealMerge, merging split deals back into their parent (SOAP).</summary>
    [Collection("BackEnd")]
    public class PelroRioFXDealMergeTests
    {
        /// <summary>
        /// The d prefix and namespace of the merge data contracts, joined into the argument tags
        /// below.
        /// </summary>
        private const string Ns = "xmlns:d='http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Merge'";
        private readonly BackEndFixture _b;

        public PelroRioFXDealMergeTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Fixes FXDealMerge, whose contract is named IFXMerge, over the shared Call.
        /// </summary>
        private string M(string operation, string body) => PelroRioSrvUCPQENTests.Call(_b, "FXDealMerge", "IFXMerge", operation, body);

        // The deals that can join a merge: the split view's rows of the same customer, direction, pair and dates.
        [Fact]
        public void Get_DealMergeall_popup_ReadsTheSplitViewOfTheDealsKeys()
        {
            // Two split deals of the same pair but different customers. The customer filter has to
            // leave out 3102.
            _b.Rows("VW_SplitDeal", "Deal_No:bigint,Cust_Name,Deal_Pair", "3101,Acme,USD - THB", "3102,Other,USD - THB");

            string body = M("Get_DealMergeall_popup", "<MergeInput " + Ns + "><d:BankDirection>B</d:BankDirection><d:CurrencyPair>USD - THB</d:CurrencyPair><d:CustomerID>77</d:CustomerID>"
                + "<d:CustomerName>Acme</d:CustomerName><d:DealID>3100</d:DealID><d:MaturityDate>2026-06-01</d:MaturityDate><d:TradeDate>2026-03-02</d:TradeDate></MergeInput>");

            Assert.Contains("Deal_No>3101<", body);
            Assert.DoesNotContain("3102", body);
            // All seven keys of the merge input reach the query as parameters, in this order:
            // deal, customer name and id, direction, pair, trade date and maturity date.
            Assert.Contains("@strdealno=3100 @strcustname=Acme @strcustid=77 @strbank=B @strcurr=USD - THB @strtrade=2026-03-02 @strsett=2026-06-01", _b.SqlOutput);
        }

        // Outside MERGE mode the parent's status and amounts are set, then its own parent gets the amounts added to its own and the audit row.
        [Fact]
        public void UpdateParentMerge_AddsTheAmountsToTheParentsParent()
        {
            // The parent's parent's current amounts, 50 and 1750, which the call adds to the
            // request's merged amounts.
            _b.Rows("dealsfx", "Ccy1_Amt:decimal,Ccy2_Amt:decimal", "50,1750");

            string body = M("UpdateParentMerge", "<UpdatedMergeInput " + Ns + " xmlns:f='http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.DealEntry.FX'><d:AvailableAmt1>100</d:AvailableAmt1>"
                + "<d:AvailableAmt2>3500</d:AvailableAmt2><d:ChildDealNo>3201</d:ChildDealNo><d:DealStatus>AMENDED</d:DealStatus><d:MergedAmt1>100</d:MergedAmt1><d:MergedAmt2>3500</d:MergedAmt2>"
                + "<d:MergedBy>ann</d:MergedBy><d:MergedYN>Y</d:MergedYN><d:Mode>AMEND</d:Mode><d:OrgAmtCCY1>100</d:OrgAmtCCY1><d:OrgAmtCCY2>3500</d:OrgAmtCCY2><d:ParentDealNo>3200</d:ParentDealNo></UpdatedMergeInput>");

            Assert.Contains("UpdateParentMergeResult>true<", body);
            string sql = _b.SqlOutput;
            // The first update writes the request's status and merged amounts, 100 and 3500, onto
            // the parent deal 3200.
            Assert.Contains("@strdealno=3200 @Deal_Status=AMENDED @Ccy1_Amt=100 @Ccy2_Amt=3500", sql);
            // The parent's parent gets 50 + 100 = 150 and 1750 + 3500 = 5250. This shows the
            // arranged amounts are read and added, not overwritten.
            Assert.Contains("@Ccy1_Amt=150 @Ccy2_Amt=5250", sql);
            // The audit row uses the request's mode, AMEND, and the parent's deal number.
            Assert.Contains("usp_InsertFXAuditTransactionDeals @Mode=AMEND @DealNos=3200", sql);
        }

        // A merged child leaves its parent by the procedure, with the audit of both; a child is deactivated with zero amounts.
        [Fact]
        public void RemoveAndDeactivateChild()
        {
            // The child 3301 leaves parent 3300 through the removal procedure, and the same mode
            // is used for the audit of both deals.
            Assert.Contains("RemoveMergedDealFromParentResult>true<", M("RemoveMergedDealFromParent", "<ChildDealNo>3301</ChildDealNo><ParentDealNo>3300</ParentDealNo><UserId>ann</UserId><Mode>MERGE</Mode>"));
            Assert.Contains("DeactivateChildResult>true<", M("DeactivateChild", "<childDealNo>3302</childDealNo>"));
            string sql = _b.SqlOutput;
            Assert.Contains("USP_RemoveFxDeals @ChildTradeid=3301 @ParentTradeid=3300 @Action_BY=ann", sql);
            // The audit lists the child first, then the parent, as one comma-separated value.
            Assert.Contains("@Mode=MERGE @DealNos=3301,3300", sql);
            Assert.Contains("set ActiveYN_Flag = 'N'", sql);
            // Deactivating a child sets it inactive and writes MERGE with both amounts at zero.
            // The zeros are sent as parameters, not as literals.
            Assert.Contains("@strdealno=3302 @Deal_Status=MERGE @Ccy1_Amt=0 @Ccy2_Amt=0", sql);
        }

        // Send (queue Pending Verify, merge sent) and verify of a merged deal; the parents' verification zeroes their amounts except on DISCARD.
        [Fact]
        public void SendVerifyAndParentVerification()
        {
            Assert.Contains("SaveAndSendMergeResult>true<", M("SaveAndSendMerge", "<DealNumber>3401</DealNumber><Mode>MERGE</Mode>"));
            Assert.Contains("VerifyDeal_ForMergeResult>true<", M("VerifyDeal_ForMerge", "<MergeVerifyAt>2026-03-02</MergeVerifyAt><MergeVerifyBy>bob</MergeVerifyBy><childDealNo>3402</childDealNo><Mode>MERGE</Mode>"));
            string sql = _b.SqlOutput;
            Assert.Contains("set FX_Deal_Type = 'Pending Verify'", sql);
            Assert.Contains("set Merge_Send_YN = 'Y'", sql);
            Assert.Contains("@DealNos=3401", sql);
            // The verify call's time, verifier and child deal go out as three parameters, in this
            // order.
            Assert.Contains("@strmergeverifyat=2026-03-02 @strmergeverifyby=bob @strchild=3402", sql);

            // With DISCARD, the parents are verified but their amounts are left as they are, so no
            // zeroing text may appear yet.
            Assert.Contains("Result>true<", M("UpdateParentMerge_VerifyStatus", "<strVerifiedBy>bob</strVerifiedBy><DealNo>3403,3404</DealNo><strVerifiedYN>Y</strVerifiedYN><strMode>DISCARD</strMode>"));
            Assert.DoesNotContain("Ccy1_Amt =0", _b.SqlOutput);
            // The same call with MERGE zeroes both the amounts and the available amounts. This
            // check and the one above rely on SqlOutput holding the text of both calls.
            Assert.Contains("Result>true<", M("UpdateParentMerge_VerifyStatus", "<strVerifiedBy>bob</strVerifiedBy><DealNo>3403,3404</DealNo><strVerifiedYN>Y</strVerifiedYN><strMode>MERGE</strMode>"));
            sql = _b.SqlOutput;
            Assert.Contains("Ccy1_Amt =0 ,Ccy2_Amt = 0", sql);
            Assert.Contains("AvailableAmtCCY1=0 ,AvailableAmtCCY2=0", sql);
        }
    }

    /// <summary>084_PelroRio: FXTakeup, the take-ups of forward contracts (SOAP).</summary>
    [Collection("BackEnd")]
    public class PelroRioFXTakeupTests
    {
        /// <summary>
        /// The d prefix and namespace of the take-up data contracts.
        /// </summary>
        private const string Ns = "xmlns:d='http://schemas.datacontract.org/2004/07/PelroRio.Services.TakeUp.DataContract'";
        private readonly BackEndFixture _b;

        public PelroRioFXTakeupTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Fixes FXTakeup, whose contract is named IFXTakeup, over the shared Call.
        /// </summary>
        private string T(string operation, string body) => PelroRioSrvUCPQENTests.Call(_b, "FXTakeup", "IFXTakeup", operation, body);

        // A deal's take-up schedule, its details, its take-up history (trade workflow) and count, by the deal number.
        [Fact]
        public void DealTakeupReads_ByDealNumber()
        {
            // Schedule rows of two different deals, so the read of deal 3500 can be shown to leave
            // out the 60-day period of deal 3599.
            _b.Rows("VW_FX_TakeUp_Entry_Schedule", "Period:bigint,Days:bigint,DFD_Deal_No", "1,30,3500", "2,60,3599");
            _b.Rows("VW_FX_TakeUp_Entry_Details", "Deal_No:bigint,Cust_Name", "3500,Acme");
            // Three take-ups, two of them children of 3500 and one of 3599. The count read must
            // answer 2, and the history read lists TK1 among 3500's.
            _b.Rows("DealsFX", "Deal_no:int,Take_up,QM_NAME,Parent_Ref_DealsFX", "1,TK1,Verified,3500", "2,TK2,Verified,3500", "3,TK3,Verified,3599");

            string schedule = T("GetSingleTakeupSchedule", "<DealNo>3500</DealNo>");
            Assert.Contains("Days>30<", schedule);
            Assert.DoesNotContain("Days>60<", schedule);
            Assert.Contains("Cust_Name>Acme<", T("GetDealDetailsForTakeup", "<DealNo>3500</DealNo>"));
            Assert.Contains("Take_up>TK1<", T("GetSingleTakeupHistory", "<DealNo>3500</DealNo>"));
            Assert.Contains("Get_TakeupCountForParentDealResult>2<", T("Get_TakeupCountForParentDeal", "<dealno>3500</dealno>"));
            string sql = _b.SqlOutput;
            // The history read passes the trade workflow as a fixed parameter beside the deal
            // number.
            Assert.Contains("@DealNo=3500 @WFL=TRADE", sql);
            Assert.Contains("Reason_Code Like '%TAKEUP%'", sql);
            Assert.Contains("@dealno=3500", sql);
        }

        // The outstanding forward contracts: by deal number, or by customer, pair and direction; for a single take-up by customer; a page of the viewer.
        [Fact]
        public void OutstandingForwardContracts_FilterByTheRequest()
        {
            _b.Rows("VW_OutstandingFwContractsForMultiTakeup", "Deal_No:bigint,Deal_Pair", "3600,USD - THB");
            _b.Rows("VW_OutstandingFwContractsForSingleTakeup", "Deal_No:bigint,Cust_Name", "3601,Acme");
            _b.Rows("VW_OutstandingFwContractsForMultiTakeup_Viewer", "Deal_No:bigint,Deal_Pair", "3602,USD - THB");
            // Builds the outstanding-contracts request from the direction, the two currencies, a
            // deal number and the customer id. Only the deal number varies between the calls
            // below.
            string Req(string deal) => "<OutstandingForwardContractsReq " + Ns + "><d:BS>B</d:BS><d:CCy1>USD</d:CCy1><d:CCy2>THB</d:CCy2><d:DealNo>" + deal
                + "</d:DealNo><d:FWDContractNo></d:FWDContractNo><d:strCustID>77</d:strCustID></OutstandingForwardContractsReq>";

            // With no deal number, the read filters by pair, customer and direction. The pair is
            // built as CCy1, space, hyphen, space, CCy2, giving USD - THB.
            Assert.Contains("Deal_No>3600<", T("GetOutstandingForwardContracts", Req("")));
            Assert.Contains("AND Deal_Pair = @Ccy", _b.SqlOutput);
            Assert.Contains("@CCy=USD - THB @strCustID=77 @BS=B", _b.SqlOutput);
            // The answer of this call is not checked. Only the extra Deal_No filter it adds, once
            // a deal number is given, is checked.
            T("GetOutstandingForwardContracts", Req("3600"));
            Assert.Contains("And Deal_No = @DealNo", _b.SqlOutput);
            // The single take-up read keys the customer as cust_pan and names its direction and
            // pair parameters differently, as the checks below show.
            Assert.Contains("Cust_Name>Acme<", T("GetOutstandingForwardContracts_ForSingleTakeup", Req("")));
            // The viewer adds paging arguments after the request. Page 2 of 25 rows becomes an
            // offset of (2- 1) *25, which skips the first 25 rows.
            Assert.Contains("Deal_No>3602<", T("GetOutstandingForwardContracts_Viewer", Req("") + "<PageSize>25</PageSize><PageNumber>2</PageNumber>"));
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE cust_pan= @cust_pan", sql);
            Assert.Contains("@Deal_Dir=B @cust_pan=77 @Deal_Pair=USD - THB", sql);
            Assert.Contains("OFFSET((2- 1) *25) ROWS", sql);
        }

        // Take-up purposes of a direction for a login or its group; the workflow templates of a scheme for a login.
        [Fact]
        public void PurposesAndWorkflowTemplates_ForALogin()
        {
            // Purposes are filtered by the deal's direction together with BS, which the SQL check
            // below shows as IN (@Deal_Dir,'BS').
            _b.Rows("purpose_code", "Purpose_Code:bigint,Description", "14,Export");
            _b.Rows("UCP_Get_Workflow_Template", "st_Template_id:bigint,template_name", "45,Flexi WF");

            Assert.Contains("Description>Export<", T("GetTkupPurposeByDealDirAndLogin", "<DealDir>S</DealDir><LoginID>ann</LoginID><UserGroup>DEALERS</UserGroup>"));
            // The workflow templates are the rows of the procedure that has that name, called with
            // the scheme code and the login.
            Assert.Contains("template_name>Flexi WF<", T("Get_UDFTemplatesForWorkFlow", "<SchemeCode>12</SchemeCode><LoginID>ann</LoginID>"));
            string sql = _b.SqlOutput;
            Assert.Contains("AND Buy_sell_Purpose IN (@Deal_Dir,'BS')", sql);
            Assert.Contains("@LoginID=ann @Deal_Dir=S @UserGroup=DEALERS", sql);
            Assert.Contains("@Scheme_Code=12 @LoginID=ann", sql);
        }

        // The regulatory limit release and the swap flag (the procedure's output, upper-cased).
        [Fact]
        public void RegulatoryLimitReleaseAndSwapFlag_CallTheirProcedures()
        {
            // The swap flag procedure answers a lower-case y, which the service upper-cases in the
            // answer.
            _b.Rows("USP_Update_SwapFlag", "Flag", "y");

            // Order_YN and UpdateYN are chars that travel as their numeric codes: 78 reaches the
            // procedure as N and 89 as Y. The notional field goes out as @Notional.
            Assert.Contains("Release_Regulatory_LimitResult>true<", T("Release_Regulatory_Limit", "<ReleaseRegulatoryLimit_Req " + Ns + "><d:BizDate>02-Mar-2026</d:BizDate><d:LoginID>ann</d:LoginID>"
                + "<d:Mode>TAKEUP</d:Mode><d:NotionalCcy>5000</d:NotionalCcy><d:Order_YN>78</d:Order_YN><d:TransactionID>3700</d:TransactionID><d:UpdateYN>89</d:UpdateYN></ReleaseRegulatoryLimit_Req>"));
            Assert.Contains("Flag>Y<", T("USP_Update_SwapFlag", "<UpdateSwapFlagReq " + Ns + "><d:BizDate>2026-03-02</d:BizDate><d:Deal_Pair>USD - THB</d:Deal_Pair><d:Maturity_Date>2026-06-02</d:Maturity_Date><d:swap_type>TN</d:swap_type></UpdateSwapFlagReq>"));
            string sql = _b.SqlOutput;
            Assert.Contains("USP_Release_Regulatory_Limit @TransactionID=3700 @Login_Id=ann @Order_YN=N @BizDate=02-Mar-2026 @Update_YN=Y", sql);
            Assert.Contains("@Mode=TAKEUP @Notional=5000", sql);
            Assert.Contains("USP_Update_SwapFlag @Pair=USD - THB", sql);
        }
    }

    /// <summary>084_PelroRio: FXScheduleGeneration, the schedule dates against holidays and weekends, and the CSV of a schedule (SOAP).</summary>
    [Collection("BackEnd")]
    public class PelroRioFXScheduleGenerationTests
    {
        /// <summary>
        /// The fixture reached by this class's helper; it is set once and never replaced.
        /// </summary>
        private readonly BackEndFixture _b;

        public PelroRioFXScheduleGenerationTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Fixes FXScheduleGeneration and its contract over the shared Call.
        /// </summary>
        private string S(string operation, string body) => PelroRioSrvUCPQENTests.Call(_b, "FXScheduleGeneration", "IFXScheduleGeneration", operation, body);

        // Days counted from a Thursday skip the weekend (the currency's fixed holidays) and a holiday; a business date rolls forward from a Saturday.
        [Fact]
        public void ScheduleDays_SkipWeekendsAndHolidays()
        {
            // The currency's weekday flags: Saturday and Sunday are 1, so they count as fixed
            // holidays. The holiday row falls on a Monday.
            _b.Rows("AssetDef", "MON:int,TUE:int,WED:int,THU:int,FRI:int,SAT:int,SUN:int", "0,0,0,0,0,1,1");
            _b.Rows("HolidayCalendar", "HolidayDate:datetime", "2026-03-09");

            // Counting 2 days forward from a Thursday, Friday is the first day. The weekend and
            // the Monday holiday are then skipped, so the second day is the Tuesday.
            Assert.Contains("Get_Schedule_daysResult>2026-03-10T00:00:00<", S("Get_Schedule_days",
                "<dat>2026-03-05T00:00:00</dat><datend>2026-03-20T00:00:00</datend><Currency>USD</Currency><days>2</days><addsub>add</addsub><Intermidiate_Holiday_Currency>USD</Intermidiate_Holiday_Currency>"));
            // Starting from a Saturday with following-date rolling on, the Sunday and the Monday
            // holiday are skipped, so the business date is the same Tuesday.
            Assert.Contains("Get_BusinessDateResult>2026-03-10T00:00:00<", S("Get_BusinessDate",
                "<dat>2026-03-02T00:00:00</dat><datend>2026-03-07T00:00:00</datend><Currency>USD</Currency><prefol>true</prefol><Intermidiate_Holiday_Currency>USD</Intermidiate_Holiday_Currency>"));
            // The holiday read takes the intermediate holiday currency as a quoted IN list.
            Assert.Contains("WHERE HolidayCcy in ('USD')", _b.SqlOutput);
        }

        // The CSV comes from the database function, each input quoted in its order.
        [Fact]
        public void DB_CSV_Generation_CallsTheFunctionWithTheInputs()
        {
            // The function's one Csv value is the whole answer, passed back as it stands.
            _b.Rows("Return_Schedule_CSV_FlexiFwd", "Csv", "2026-03-02;2026-04-02");

            string body = S("DB_CSV_Generation", "<CSVInputs xmlns:d='http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.DealEntry.Schedule'><d:Coupon_Frequency>1M</d:Coupon_Frequency>"
                + "<d:Currency>USD</d:Currency><d:IssueDate>02-Mar-2026</d:IssueDate><d:MaturityDate_Adjusted>02-Apr-2026</d:MaturityDate_Adjusted><d:Payment_Lag>2</d:Payment_Lag></CSVInputs>");

            Assert.Contains("DB_CSV_GenerationResult>2026-03-02;2026-04-02<", body);
            // The function gets the currency, the issue date and the adjusted maturity as quoted
            // literals, in this order, before the remaining inputs.
            Assert.Contains("Return_Schedule_CSV_FlexiFwd ('USD','02-Mar-2026','02-Apr-2026'", _b.SqlOutput);
        }

        // A schedule text (dates, frequencies, currencies, lags, configuration) gives its periods with their days.
        [Fact]
        public void Get_Scheduler_DataTable_gen_GivesThePeriods()
        {
            // The schedule text is one semicolon-separated record of dates, frequencies, lags,
            // currencies, flags and the day count convention. Monthly periods across three months
            // give periods of 31 and 30 days.
            string body = S("Get_Scheduler_DataTable_gen", "<strSchedulede>02-Mar-2026;02-Jun-2026;02-Jun-2026;;;MONTHLY;0;MONTHLY;0;USD;USD;USD;0;0;NNNNNNNNNNN;ACT/360</strSchedulede>");

            Assert.Contains("Days>31<", body);
            Assert.Contains("Days>30<", body);
        }

        // A period's day count fraction is the fraction of a year it spans, also for a period across the year end (2 Dec 2025 to 2 Jan 2026).
        [Fact]
        public void Get_Scheduler_DataTable_gen_GivesTheDayCountFractions()
        {
            // Builds a one-period schedule from two dates under a convention. The second date
            // doubles as the end date, so there is just one monthly period whose fraction is read.
            string Dcf(string from, string to, string convention) => S("Get_Scheduler_DataTable_gen", "<strSchedulede>" + from + ";" + to + ";" + to + ";;;MONTHLY;0;MONTHLY;0;USD;USD;USD;0;0;NNNNNNNNNNN;" + convention + "</strSchedulede>");

            // Under ACT/360, a 31-day period gives 31 / 360 = 0.086111.
            Assert.Contains("DCF>0.086111", Dcf("02-Mar-2026", "02-Apr-2026", "ACT/360"));
            // Under ACT/ACT, the period crosses the year end, yet both years have 365 days, so its
            // 31 days give 31 / 365 = 0.084931.
            Assert.Contains("DCF>0.084931", Dcf("02-Dec-2025", "02-Jan-2026", "ACT/ACT"));
            // Under 30/ACT, the same period counts 30 days of a 30-day month, which gives 30 / 365
            // = 0.082191.
            Assert.Contains("DCF>0.082191", Dcf("02-Dec-2025", "02-Jan-2026", "30/ACT"));
        }
    }

    /// <summary>084_PelroRio: FXDealSplit, removing a deal's splits (SOAP).</summary>
    [Collection("BackEnd")]
    public class PelroRioFXDealSplitTests
    {
        private readonly BackEndFixture _b;

        public PelroRioFXDealSplitTests(BackEndFixture b)
        {
            _b = b;
        }

        // The parent deal is read (GetDealData) and saved in SPLIT mode: itself amended with the first amounts and its direction and
        // type flipped, each further amount a new child of it (copy of the flipped parent), its revenue margin x original amount.
        [Fact]
        public void SaveSplitDeals_AmendsTheFlippedParentAndAddsItsChildren()
        {
            // The parent as the deal read answers it: a sell at rate 35 with a margin of 0.5. Its
            // direction and type must come out flipped in the saved rows.
            _b.Rows("UDT_FXDeal", "Deal_No:bigint,Deal_Dir,Deal_Type,Deal_Type_Code,Deal_Rate:decimal,DFM_TotalMargin:decimal", "3900,S,FX Sell,FXSS,35,0.5");
            // The save procedure's answer row; DealNo 3901 is what the call returns.
            _b.Rows("usp_FXDeal_Insert_Update", "DealNo:bigint,EnteredBy", "3901,ann");
            // The prefix of the serialization arrays namespace, under which each list element is
            // written as a double, a string or a long.
            const string A = "xmlns:a='http://schemas.microsoft.com/2003/10/Serialization/Arrays'";

            string body = PelroRioSrvUCPQENTests.Call(_b, "FXDealSplit", "IFXSplit", "SaveSplitDeals", "<SplitDealDetails xmlns:d='http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.DealEntry.Split' " + A + ">"
                + "<d:Ccy1_Amt><a:double>600</a:double><a:double>400</a:double></d:Ccy1_Amt><d:Ccy2_Amt><a:double>21000</a:double><a:double>14000</a:double></d:Ccy2_Amt>"
                + "<d:DFM_SplitRemark><a:string>R1</a:string></d:DFM_SplitRemark><d:Entered_By>ann</d:Entered_By><d:External_Ref_No><a:string>X1</a:string></d:External_Ref_No>"
                + "<d:OrgAmtCCY1><a:double>600</a:double><a:double>400</a:double></d:OrgAmtCCY1><d:OrgAmtCCY2><a:double>21000</a:double><a:double>14000</a:double></d:OrgAmtCCY2>"
                + "<d:Parent_Deal_No>3900</d:Parent_Deal_No><d:THBEqvtAmt><a:double>21000</a:double><a:double>14000</a:double></d:THBEqvtAmt>"
                + "<d:Tm_Sr_No><a:long>1</a:long></d:Tm_Sr_No><d:Tm_Sr_No2><a:long>2</a:long></d:Tm_Sr_No2>"
                + "<d:USDEqvtAmt><a:double>600</a:double><a:double>400</a:double></d:USDEqvtAmt></SplitDealDetails>");

            Assert.Contains("DealNo>3901<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@Deal_No=3900", sql);
            Assert.Contains("@Mode=SPLIT", sql);
            // The first table row is the parent, 3900, now B, FXSB and FX Buy, carrying the first
            // amounts, 600 and 21000, at rate 35.
            Assert.Contains("@UDT_FXDealData=[TVP: (3900, NULL, NULL, B, FXSB, FX Buy, NULL, 600, 35, 21000,", sql);
            // The second row has deal number 0, a new child copied from the flipped parent,
            // carrying the second amounts, 400 and 14000, at the same rate.
            Assert.Contains("(0, NULL, NULL, B, FXSB, FX Buy, NULL, 400, 35, 14000,", sql);
        }

        // The deals are read, saved in REMOVESPLIT mode, and the parent's last log rows get the request's amounts.
        [Fact]
        public void RemoveSplitDeals_SavesAndRestoresTheParentsLoggedAmounts()
        {
            // The save procedure's answer row; DealNo 3800 comes back in the answer.
            _b.Rows("usp_FXDeal_Insert_Update", "DealNo:bigint,EnteredBy", "3800,ann");

            string body = PelroRioSrvUCPQENTests.Call(_b, "FXDealSplit", "IFXSplit", "RemoveSplitDeals", "<SplitDealDetails xmlns:d='http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.DealEntry.Split'>"
                + "<d:Ccy1_Amt>1000</d:Ccy1_Amt><d:Ccy2_Amt>35000</d:Ccy2_Amt><d:Deal_No>3800,3801</d:Deal_No><d:Deleted_By>ann</d:Deleted_By></SplitDealDetails>");

            Assert.Contains("DealNo>3800<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@Deal_No=3800,3801", sql);
            Assert.Contains("@Mode=REMOVESPLIT", sql);
            // The parent's amounts from the request, 1000 and 35000, go to the log update as
            // parameters after the save.
            Assert.Contains("@ParentCcy1_Amt=1000 @ParentCcy2_Amt=35000", sql);
        }
    }

    /// <summary>084_PelroRio: the FX deal entry services (SOAP), as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class PelroRioFXDealEntryTests
    {
        /// <summary>
        /// The part whose services this class calls; it is passed to Address on every call.
        /// </summary>
        private const string Part = "084_PelroRio";
        private readonly BackEndFixture _b;

        public PelroRioFXDealEntryTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Unlike the shared Call, this does not assert the status. Each test checks the status
        /// itself or ignores it, so a test can read several answers before asserting.
        /// </summary>
        private (int Status, string Body) Call(string service, string contract, string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, service), contract, operation, body);
            // The HttpStatusCode is cast to its number, so tests compare against 200.
            return ((int)status, answer);
        }

        /// <summary>
        /// Builds the d prefix declaration for a data contract namespace below the common root, for
        /// the argument tags.
        /// </summary>
        private static string Dc(string ns) => "xmlns:d='http://schemas.datacontract.org/2004/07/" + ns + "'";

        // PelroRio_DealEntry: the product list, a product's code and its currency (LIKE on the description).
        [Fact]
        public void ProductMaintenance_ListCodeAndCurrency()
        {
            // The full row for the product list. Before each of the next two calls the table is
            // arranged again with only the column that call reads.
            _b.Rows("Product_Maintenance", "Product_Description,Product_Code,Currency_Code", "FX Forward,FXF,USD");

            var (s1, list) = Call("PelroRio_DealEntry", "IPelroRio_DealEntry", "GetProductname", "");
            _b.Rows("Product_Maintenance", "Product_Code", "FXF");
            var (s2, code) = Call("PelroRio_DealEntry", "IPelroRio_DealEntry", "GetProductCode", "<Product_Description>Forward</Product_Description>");
            _b.Rows("Product_Maintenance", "Currency_Code", "USD");
            // The description holds a percent sign and an underscore. The SQL check below shows
            // both bracketed, as [%] and [_], so the LIKE matches them literally and not as
            // wildcards.
            var (s3, ccy) = Call("PelroRio_DealEntry", "IPelroRio_DealEntry", "GetCurrency", "<Product_Description>50%_x</Product_Description>");

            Assert.True(s1 == 200 && s2 == 200 && s3 == 200, list + code + ccy);
            Assert.Contains("FX Forward", list);
            Assert.Contains("GetProductCodeResult>FXF<", code);
            Assert.Contains("GetCurrencyResult>USD<", ccy);
            Assert.Contains("Product_Description like '%Forward%'", _b.SqlOutput);
            Assert.Contains("like '%50[%][_]x%'", _b.SqlOutput);
        }

        // PFESTDCCF: the grid by type (pair "ALL" adds no filter), insert, duplicate and update, delete.
        [Fact]
        public void PFESTDGrid_FiltersByTypeAndOptionalPairAndDirection()
        {
            _b.Rows("PFESTD", "ID:bigint,ccyPair,Direction,Tenor_Days,CCF,CCF_Type", "4,USD - THB,BUY,30,1.5,PFE", "5,EUR - USD,BUY,30,2,PFE");

            // The pair all, in lower case, counts as ALL, so no pair filter is added and the EUR
            // pair comes back with the USD one.
            var (status, body) = Call("PFESTDCCF", "IFXPFESTDCCF", "web_FillPFESTDGrid", "<CCFType>PFE</CCFType><CCYPair>all</CCYPair><Direction>BUY</Direction>");

            Assert.True(status == 200, body);
            Assert.Contains("ccyPair>EUR - USD<", body);
            Assert.Contains("where CCF_Type=@StrCCFType AND Direction=@Direction order by  id asc", _b.SqlOutput);
        }

        /// <summary>
        /// Saves one PFE or STD row from the given id. A blank id asks for a new row, and a number
        /// asks to update that id.
        /// </summary>
        private (int, string) InsertPFE(string id) => Call("PFESTDCCF", "IFXPFESTDCCF", "web_InsertPFESTD",
            "<PFEData " + Dc("PelroRio.DataContracts.PFESTD") + "><d:BankDirection>SELL</d:BankDirection><d:CCF>1.2</d:CCF><d:CCFType>STD</d:CCFType>"
            + "<d:CurrencyPair>USD - JPY</d:CurrencyPair><d:ID>" + id + "</d:ID><d:TenorInDays>90</d:TenorInDays></PFEData>");

        /// <summary>
        /// One test covers three branches of the same save, in order: insert, update, then a
        /// refused duplicate. The duplicate branch only applies after the matching row is arranged.
        /// </summary>
        [Fact]
        public void InsertPFESTD_InsertsWhenNoDuplicate_UpdatesById_RefusesADuplicate()
        {
            // The id is a single space. With no PFESTD rows arranged yet, it takes the insert
            // branch, whose column list and CCF parameter are checked below.
            var (s1, inserted) = InsertPFE(" ");
            Assert.True(s1 == 200, inserted);
            Assert.Contains("DBResponse>Successful<", inserted);
            Assert.Contains("..PFESTD (CCYPair,Direction,CCF_Type ,Tenor_Days ,CCF )", _b.SqlOutput);
            Assert.Contains("@strPFESTDCCF=1.2", _b.SqlOutput);

            // Id 7 takes the update branch, which sets the pair by parameter.
            var (_, updated) = InsertPFE("7");
            Assert.Contains("DBResponse>Successful<", updated);
            Assert.Contains("set ccyPair=@strCurrencyPair", _b.SqlOutput);

            // This row matches the request's pair, direction, tenor and type but not its CCF. The
            // duplicate check therefore keys on those four fields only.
            _b.Rows("PFESTD", "ID,ccyPair,Direction,Tenor_Days,CCF,CCF_Type", "8,USD - JPY,SELL,90,1,STD");
            var (_, duplicate) = InsertPFE("");
            Assert.Contains("DBResponse>Duplicate<", duplicate);
        }

        [Fact]
        public void DeletePFESTD_DeletesTheRowOfIdAndKey()
        {
            var (status, body) = Call("PFESTDCCF", "IFXPFESTDCCF", "web_DeletePFESTD",
                "<PFEDataDelete " + Dc("PelroRio.DataContracts.PFESTD") + "><d:BankDirection>BUY</d:BankDirection><d:CCFType>PFE</d:CCFType>"
                + "<d:CurrencyPair>USD - THB</d:CurrencyPair><d:ID>4</d:ID><d:TenorInDays>30</d:TenorInDays></PFEDataDelete>");

            Assert.True(status == 200, body);
            Assert.Contains("web_DeletePFESTDResult>true<", body);
            Assert.Contains("@strID=4", _b.SqlOutput);
        }

        // FXPromotionCode: the promotion log of a trade date range.
        [Fact]
        public void GetPromotionLogData_ReadsThePromotionViewOfTheRange()
        {
            // A promotion row of the range; the SQL check shows that system-generated codes are
            // left out by a literal NOT LIKE.
            _b.Rows("VW_Promotion_Code", "BCFX_Deal_NO:bigint,Promotion_Code,Customer_Name", "901,SUMMER,Acme");

            var (status, body) = Call("FXPromotionCode", "IFXPromotionCode", "GetPromotionLogData", "<FromDate>2026-01-01</FromDate><ToDate>2026-01-31</ToDate>");

            Assert.True(status == 200, body);
            Assert.Contains("Promotion_Code>SUMMER<", body);
            Assert.Contains("NOT LIKE '%SYSTEM GENERATED%'", _b.SqlOutput);
        }

        // FXCommonData: notional shorthand (K, M, B, L, P); a number stays as it is; a trailing digit of a non-number is refused.
        [Theory]
        [InlineData("2.5M", "2500000", "")]
        [InlineData(".5K", "500", "")]
        [InlineData("3L", "300000", "")]
        [InlineData("150", "150", "")]
        [InlineData("1K5", "0", "Please enter valid amount")]
        public void FormatNotional_ReadsTheShorthand(string amount, string result, string error)
        {
            // The shorthand letter multiplies the number before it: 2.5M is 2,500,000, .5K is 500,
            // and 3L is 300,000. 150 has no letter and stays as it is. 1K5 has a digit after the
            // letter, so it answers 0 with the error text.
            var (status, body) = Call("FXCommonData", "IFXCommonMethods", "PELRORIO_CLSFUN_FormatNotional", "<Amount>" + amount + "</Amount><errMsg></errMsg>");

            Assert.True(status == 200, body);
            Assert.Contains("FormatNotionalResult>" + result + "<", body);
            // For the valid amounts the expected error is empty, and Contains with an empty string
            // always passes. So only the 1K5 case checks the error text.
            Assert.Contains(error, body);
        }

        // FXOTP: the one-time password is stored, then sent by the notification method.
        [Fact]
        public void GetlimitOTP_StoresThePasswordAndRefusesNoNotificationMethod()
        {
            // NONE is not a notification method, so sending fails. The password is still generated
            // and stored first, which is why four digits come back with Success false.
            var (status, body) = Call("FXOTP", "IFXOTP", "GetlimitOTP", "<OTPRequestIN " + Dc("PelroRio.Services.OTP")
                + "><d:EntityID>3</d:EntityID><d:LoginID>ann</d:LoginID><d:OTPMethod>NONE</d:OTPMethod><d:OTPValidityPeriod>60</d:OTPValidityPeriod></OTPRequestIN>");

            Assert.True(status == 200, body);
            Assert.Contains("Invalid notification method", body);
            Assert.Contains("Success>false<", body);
            Assert.Matches("OneTimePassword>[0-9]{4}<", body);
            Assert.Contains("..OneTimePasswords", _b.SqlOutput);
            Assert.Contains("@I_LoginId=ann", _b.SqlOutput);
        }

        /// <summary>
        /// The mail method needs the login's primary email. The arranged login row has a phone but
        /// an empty email, so the answer refuses with a message naming the login.
        /// </summary>
        [Fact]
        public void GetlimitOTP_ByMailNeedsTheLoginsPrimaryEmail()
        {
            _b.Rows("Login", "Primary_Email_Address,Primary_Phone_Number,L_Id", ",555,bob");

            var (status, body) = Call("FXOTP", "IFXOTP", "GetlimitOTP", "<OTPRequestIN " + Dc("PelroRio.Services.OTP")
                + "><d:EntityID>3</d:EntityID><d:LoginID>bob</d:LoginID><d:OTPMethod>MAIL</d:OTPMethod><d:OTPValidityPeriod>60</d:OTPValidityPeriod></OTPRequestIN>");

            Assert.True(status == 200, body);
            Assert.Contains("Primary email address not set for bob", body);
        }
            // FXDealSplit: a parent's child deals (active only on "Y").
        [Fact]
        public void GetChildDeals_ReadsTheParentsChildren()
        {
            // A child deal of 1200. With ActiveYN Y, the read adds an active filter to the parent
            // match.
            _b.Rows("DealsFX", "Deal_No:bigint,Parent_Ref_DealsFX", "1201,1200");

            var (status, body) = Call("FXDealSplit", "IFXSplit", "GetChildDeals", "<ParentDealNumber>1200</ParentDealNumber><ActiveYN>Y</ActiveYN>");

            Assert.True(status == 200, body);
            Assert.Contains("Deal_No>1201<", body);
            Assert.Contains("where Parent_Ref_DealsFX =@ParentDealNo  and ActiveYN_Flag= 'Y'", _b.SqlOutput);
        }

        // CheckSaveSend sends a split deal only from the queues SPLIT PENDING SEND and VERIFY REJECTED.
        [Theory]
        [InlineData("Split Pending Send", "true")]
        [InlineData("To Verify", "false")]
        public void CheckSaveSend_SendsOnlyFromItsQueues(string queue, string result)
        {
            // The deal's token sits in the given queue. Only Split Pending Send is one of the
            // sending queues, so only that case answers true.
            _b.Rows("TokenInstance", "QM_Name,TI_DealNo", queue + ",1300");

            var (status, body) = Call("FXDealSplit", "IFXSplit", "CheckSaveSend", "<DealNo>1300</DealNo>");

            Assert.True(status == 200, body);
            Assert.Contains("CheckSaveSendResult>" + result + "<", body);
            // The move to the To Verify queue is written exactly when the answer is true, so a
            // send from another queue must leave no such update.
            Assert.Equal(result == "true", _b.SqlOutput.Contains("set FX_Deal_Type = 'To Verify'"));
        }

        // MoveSplitTransactions and UpdateParentDetails: the procedure and the parent's split columns.
        [Fact]
        public void MoveSplitTransactions_AndUpdateParentDetails()
        {
            // The move procedure takes the deal, login, button name and token id. The parent
            // update takes the split flags and the data input.
            var (s1, moved) = Call("FXDealSplit", "IFXSplit", "MoveSplitTransactions", "<strdealno>1400</strdealno><strloginID>ann</strloginID><strbtname>Send</strbtname><strTokenID>77</strTokenID>");
            var (s2, updated) = Call("FXDealSplit", "IFXSplit", "UpdateParentDetails", "<ParentDealNo>1400</ParentDealNo><Splitted_By>ann</Splitted_By><Splitted_YN>Y</Splitted_YN><Data_Input>web</Data_Input>");

            Assert.True(s1 == 200 && s2 == 200, moved + updated);
            Assert.Contains("MoveSplitTransactionsResult>true<", moved);
            Assert.Contains("UpdateParentDetailsResult>true<", updated);
            Assert.Contains("USP_MoveSplitTransactions @CS_dealNo=1400 @login_Id=ann @Action_Button_Name=Send @CS_TokenID=77", _b.SqlOutput);
            Assert.Contains("@Splitted_YN=Y @Data_Input=web", _b.SqlOutput);
        }

        // GetSplitDealData, GetSchemeforTemplate, GetVerifiedYN: reads of a deal, a template's scheme and the verified flag.
        [Fact]
        public void SplitReads_DealDataSchemeAndVerifiedFlag()
        {
            // Both the deal-data read and the verified-flag read find this row for deal 1500.
            // BO_Verified_YN Y makes the flag read true.
            _b.Rows("DealsFX", "BO_Verified_YN,Deal_No:bigint,Deal_Pair", "Y,1500,USD - THB");
            _b.Rows("Scheme_Codes", "Scheme_Code:bigint,Template_id:bigint,Template_Code", "61,8,TPL8");

            var (_, deal) = Call("FXDealSplit", "IFXSplit", "GetSplitDealData", "<DealNo>1500</DealNo>");
            var (_, scheme) = Call("FXDealSplit", "IFXSplit", "GetSchemeforTemplate", "<TemplateID>8</TemplateID>");
            var (_, verified) = Call("FXDealSplit", "IFXSplit", "GetVerifiedYN", "<DealNo>1500</DealNo>");

            Assert.Contains("Deal_Pair>USD - THB<", deal);
            Assert.Contains("Template_Code>TPL8<", scheme);
            Assert.Contains("GetVerifiedYNResult>true<", verified);
            // The deal-data read splits the deal number argument into a list with ParmsToList on
            // commas, so a comma-separated set of deals could be read at once.
            Assert.Contains("ParmsToList(@Deal_No,','))", _b.SqlOutput);
        }

        // VerifyCodeNotification: FX products, the notification rows of an event (all for ALL), save (insert for id 0, else update), delete.
        [Fact]
        public void VerifyCode_ProductsAndDetailsOfAnEvent()
        {
            // FX products come from PRODUCT_CLASS, filtered by the internal class FX, as checked
            // below.
            _b.Rows("PRODUCT_CLASS", "PRODUCT_CODE,PRODUCT_NAME", "FXF,FX Forward");
            _b.Rows("VerifyCodeNotificationDetails", "ID:bigint,Product_Type,Event,BS_Direction", "3,FXF,BOOK,Buy");

            var (_, products) = Call("VerifyCodeNotification", "IVerifyCodeNotification", "Read_Product_Name", "");
            // With the event ALL, no event filter is added. The next call with BOOK adds one, and
            // the DoesNotContain check must run before that call because SqlOutput builds up.
            var (_, all) = Call("VerifyCodeNotification", "IVerifyCodeNotification", "Read_VerifyCodeNotification_Details", "<Event>ALL</Event>");

            Assert.Contains("Product_Name>FX Forward<", products);
            Assert.Contains("Event>BOOK<", all);
            Assert.Contains("WHERE Internal_Product_Class = 'FX'", _b.SqlOutput);
            Assert.DoesNotContain("WHERE Event =@Event", _b.SqlOutput);
            Call("VerifyCodeNotification", "IVerifyCodeNotification", "Read_VerifyCodeNotification_Details", "<Event>BOOK</Event>");
            Assert.Contains("WHERE Event =@Event", _b.SqlOutput);
        }

        /// <summary>
        /// Saving a list of details inserts the row with id 0 and updates the row with id 5 in one
        /// call. The delete then removes by id.
        /// </summary>
        [Fact]
        public void VerifyCode_SaveInsertsNewRowsAndUpdatesOthers_DeleteById()
        {
            // Builds one detail entry with a direction, creator, event, id and product. The fields
            // it leaves out reach the insert as empty strings.
            string Row(int id, string ev) => "<d:VerifyCodeNotificationDetails><d:BS_Direction>B</d:BS_Direction><d:Created_By>ann</d:Created_By><d:Event>" + ev
                + "</d:Event><d:ID>" + id + "</d:ID><d:Product_Type>FXF</d:Product_Type></d:VerifyCodeNotificationDetails>";

            var (status, saved) = Call("VerifyCodeNotification", "IVerifyCodeNotification", "Save_VerifyCodeNotification_Details",
                "<objDetails " + Dc("PelroRio.DataContract.VerifyCode") + ">" + Row(0, "O'NEW") + Row(5, "OLD") + "</objDetails>");
            var (_, deleted) = Call("VerifyCodeNotification", "IVerifyCodeNotification", "Delete_VerifyCodeNotificationDtls", "<Verifyid>5</Verifyid>");

            Assert.True(status == 200, saved);
            Assert.Contains("Save_VerifyCodeNotification_DetailsResult>true<", saved);
            Assert.Contains("Delete_VerifyCodeNotificationDtlsResult>true<", deleted);
            string sql = _b.SqlOutput;
            // The new row's event O'NEW has its apostrophe doubled inside the literal. The two
            // empty strings stand for the fields the entry did not give.
            Assert.Contains("'FXF', '', '', 'O''NEW',", sql);
            Assert.Contains("WHERE ID = '5'", sql);
        }

        // FXTakeup reads that pass their argument to one query and map its rows: Get_SchemaID (Scheme_Template),
        // Get_SubDealNo (dealsfx_drawdown), GetBookDetailsfromEntityID (BookDetails), Get_UDFSchemeName and
        // Get_UDFTemplates (scheme_codes), GenerateSrNoForWorkflow (USP_generateDuplicateSr_No).
        [Fact]
        public void TakeupReads_PassTheirArgumentAndMapTheRows()
        {
            _b.Rows("Scheme_Template", "ST_Scheme_Code", "SC9");
            _b.Rows("dealsfx_drawdown", "DFD_Sub_Deal_No", "1601");
            _b.Rows("BookDetails", "BookName", "FX Book");
            _b.Rows("scheme_codes", "Scheme_Code:bigint,Scheme_Name,st_Template_id:bigint,template_name", "12,Flexi,44,Flexi T");
            _b.Rows("USP_generateDuplicateSr_No", "primary_key:bigint", "88");
            // A local helper that keeps only the answer; these reads do not check their status.
            string T(string op, string body) => Call("FXTakeup", "IFXTakeup", op, body).Body;

            Assert.Contains("Get_SchemaIDResult>SC9<", T("Get_SchemaID", "<TemplateID>44</TemplateID>"));
            Assert.Contains("Get_SubDealNoResult>1601<", T("Get_SubDealNo", "<TkupDate>2026-02-01</TkupDate><DFD_DealNo>1600</DFD_DealNo>"));
            Assert.Contains("BookName>FX Book<", T("GetBookDetailsfromEntityID", "<EntityID>3</EntityID>"));
            Assert.Contains("Scheme_Name>Flexi<", T("Get_UDFSchemeName", "<ProductCode>FXF</ProductCode>"));
            Assert.Contains("template_name>Flexi T<", T("Get_UDFTemplates", "<SchemeCode>12</SchemeCode>"));
            Assert.Contains("primary_key>88<", T("GenerateSrNoForWorkflow", "<TemplateID>44</TemplateID><sr_no>5</sr_no>"));
            string sql = _b.SqlOutput;
            Assert.Contains("@TemplateID=44", sql);
            // The sub-deal read sends the deal number before the take-up date, the reverse of the
            // order the arguments were given in.
            Assert.Contains("@DFD_DealNo=1600 @TkupDate=2026-02-01", sql);
            Assert.Contains("@EntityID=3", sql);
            Assert.Contains("@productCode=FXF", sql);
            Assert.Contains("@Scheme_Code=12", sql);
            Assert.Contains("USP_generateDuplicateSr_No @template_id=44 @sr_no=5", sql);
        }

        // Save_FXFlexiFWDTakeup and Release_Credit_Limit: their procedures with the request's values.
        [Fact]
        public void TakeupSaveAndCreditLimitRelease_CallTheirProcedures()
        {
            // The take-up request maps DealNo, SubDealNo and TakeUpAmt to the procedure's deal,
            // sub-deal and amount parameters, as checked below.
            var (s1, saved) = Call("FXTakeup", "IFXTakeup", "Save_FXFlexiFWDTakeup", "<TakeupDetailsReq " + Dc("PelroRio.Services.TakeUp.DataContract")
                + "><d:DealNo>1700</d:DealNo><d:Mode>SAVE</d:Mode><d:SubDealNo>1701</d:SubDealNo><d:TakeUpAmt>5000</d:TakeUpAmt></TakeupDetailsReq>");
            // The credit limit release sends the deal as @TransactionId and the take-up amount as
            // @Notional, with the login and mode after them.
            var (s2, released) = Call("FXTakeup", "IFXTakeup", "Release_Credit_Limit", "<Deal_no>1700</Deal_no><TakeupAmt>5000</TakeupAmt><L_ID>ann</L_ID><Mode>TAKEUP</Mode>");

            Assert.True(s1 == 200 && s2 == 200, saved + released);
            Assert.Contains("Save_FXFlexiFWDTakeupResult>true<", saved);
            Assert.Contains("Release_Credit_LimitResult>true<", released);
            Assert.Contains("usp_Save_FXFlexiFWDTakeup @Deal_No=1700 @Sub_Deal_No=1701 @Takeup_Amount=5000", _b.SqlOutput);
            Assert.Contains("USP_Release_Credit_Limit @TransactionId=1700 @Notional=5000 @Login_Id=ann @Mode=TAKEUP", _b.SqlOutput);
        }
            // FXDealMerge: the merge procedure; the child's amounts and its audit row; the deals check (each deal one row in a merge queue).
        [Fact]
        public void MoveMergeTransactions_CallsTheProcedure()
        {
            // The merge move procedure takes the deal, login, button name and token id, with the
            // same names as the split move.
            var (status, body) = Call("FXDealMerge", "IFXMerge", "MoveMergeTransactions", "<DealNo>1800</DealNo><LoginID>ann</LoginID><ButtonName>Merge</ButtonName><TokenID>9</TokenID>");

            Assert.True(status == 200, body);
            Assert.Contains("MoveMergeTransactionsResult>true<", body);
            Assert.Contains("USP_MoveMergeTransactions @CS_dealNo=1800 @login_Id=ann @Action_Button_Name=Merge @CS_TokenID=9", _b.SqlOutput);
        }

        [Fact]
        public void UpdateChildMerge_SetsTheChildsAmountsAndWritesTheAudit()
        {
            var (status, body) = Call("FXDealMerge", "IFXMerge", "UpdateChildMerge", "<Request " + Dc("PelroRio.DataContracts.Merge") + " xmlns:f='http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.DealEntry.FX'>"
                + "<d:CCYAmt1>100</d:CCYAmt1><d:CCYAmt2>3500</d:CCYAmt2><d:ChildDealNo>1801</d:ChildDealNo><d:MergedBy>ann</d:MergedBy><d:Mode>MERGE</d:Mode></Request>");

            Assert.True(status == 200, body);
            Assert.Contains("UpdateChildMergeResult>true<", body);
            Assert.Contains("set Ccy1_Amt=@CCYAmt1", _b.SqlOutput);
            Assert.Contains("@strChldID=1801", _b.SqlOutput);
            Assert.Contains("usp_InsertFXAuditTransactionDeals @Mode=MERGE @DealNos=1801", _b.SqlOutput);
        }

        /// <summary>
        /// The check passes only when the read returns one row for each deal asked for. Two rows
        /// for two deals pass, and one row for two deals fails.
        /// </summary>
        [Fact]
        public void CheckDeals_PassesOnlyWhenEachDealHasItsRow()
        {
            _b.Rows("dealsfx", "QM_Name", "Pending Merge", "Split Outstanding");
            // The deal list holds a quoted number and a space. The SQL check below shows each item
            // trimmed of both and sent as its own numbered parameter.
            var (_, both) = Call("FXDealMerge", "IFXMerge", "CheckDeals", "<strDealNos>'1901', 1902</strDealNos>");
            // The table is arranged again with one row, so the second call finds fewer rows than
            // deals.
            _b.Rows("dealsfx", "QM_Name", "Pending Merge");
            var (_, one) = Call("FXDealMerge", "IFXMerge", "CheckDeals", "<strDealNos>1901,1902</strDealNos>");

            Assert.Contains("CheckDealsResult>true<", both);
            Assert.Contains("CheckDealsResult>false<", one);
            Assert.Contains("Deal_No IN (@InDealNo0,@InDealNo1)", _b.SqlOutput);
            Assert.Contains("@InDealNo0=1901 @InDealNo1=1902", _b.SqlOutput);
        }

        /// <summary>
        /// The early take-up reverse read is keyed by the parent reference deal and answers the
        /// deal's amounts. 8750 is checked as the second amount.
        /// </summary>
        [Fact]
        public void Get_EarlyTakeup_ReverseDeal_ReadsTheDealsAmountsAndMargins()
        {
            _b.Rows("dealsfx", "Ccy1_Amt:decimal,Ccy2_Amt:decimal", "250,8750");

            var (status, body) = Call("FXDealMerge", "IFXMerge", "Get_EarlyTakeup_ReverseDeal", "<Parent_Ref_DealNo>2000</Parent_Ref_DealNo>");

            Assert.True(status == 200, body);
            Assert.Contains("Ccy2_Amt>8750<", body);
            Assert.Contains("@DealNo=2000", _b.SqlOutput);
        }
            // FXDealEntry: the deal save by table-valued rows (DealDetails: 008's DealDetailsDTO), the verify-code state (ref values).
        [Fact]
        public void InsertUpdateFXDeal_SendsTheDealsAsTableRows()
        {
            // The save procedure's answer row; DealNo 2200 is returned for a new trade.
            _b.Rows("usp_FXDeal_Insert_Update", "DealNo:bigint,EnteredBy", "2200,ann");

            // The deal details use their own data contract namespace, not the common data contract
            // root. Only the pair is given, and it must reach the SQL inside the table-valued
            // rows.
            var (status, body) = Call("FXDealEntry", "IFXDealEntry", "InsertUpdateFXDeal", "<DealDetails xmlns:d='http://PelroRio/DataContracts/09/MAR/2018/DealDetailsDTO'>"
                + "<d:DealDetailsDTO><d:Deal_No>0</d:Deal_No><d:Deal_Pair>EUR - USD</d:Deal_Pair></d:DealDetailsDTO></DealDetails><InsertUpdateMode>NEWTRADE</InsertUpdateMode>");

            Assert.True(status == 200, body);
            Assert.Contains("DealNo>2200<", body);
            Assert.Contains("EUR - USD", _b.SqlOutput);
            Assert.Contains("@Mode=NEWTRADE", _b.SqlOutput);
        }

        /// <summary>
        /// The pending state comes back through two ref arguments that are sent empty, while the
        /// call's own result answers true.
        /// </summary>
        [Fact]
        public void Get_VerCodeStatus_AnswersTheDealsPendingStateInItsRefValues()
        {
            _b.Rows("DealsFX", "Pending_VerCode_YN,Pending_VerCode_Reason", "Y,AMOUNT");

            var (status, body) = Call("FXDealEntry", "IFXDealEntry", "Get_VerCodeStatus", "<DealNo>2300</DealNo><Pending_VerCode_YN/><Pending_VerCode_Reason/>");

            Assert.True(status == 200, body);
            Assert.Contains("Get_VerCodeStatusResult>true<", body);
            Assert.Contains("Pending_VerCode_YN>Y<", body);
            Assert.Contains("Pending_VerCode_Reason>AMOUNT<", body);
        }
            // LimitSetup: a customer's facility has a limit (other than the one being edited).
        [Fact]
        public void LimitExistsWithCustomerAndFacility_LooksForAnotherLimitOfTheFacility()
        {
            // One limit of customer C1 on facility F1 whose LimitID is 5. The checks below try it
            // with a matching customer and with a non-matching one.
            _b.Rows("Settlement_Limits", "LimitID,Limit_CustomerID,Facility_ID", "5,C1,F1");
            string Exists(string customer, string limit) => Call("LimitSetup", "ILimit", "LimitExistsWithCustomerAndFacility",
                "<Limit_CustomerID>" + customer + "</Limit_CustomerID><Facility_ID>F1</Facility_ID><LimitID>" + limit + "</LimitID>").Body;

            // Limit id 0 means a new limit, so no LimitID <> clause is added and the existing
            // limit of C1 on F1 counts.
            Assert.Contains("Result>true<", Exists("C1", "0"));
            Assert.DoesNotContain("LimitID <>", _b.SqlOutput);
            // For customer C2, while editing limit 9, all three values go into the query as quoted
            // literals, and the arranged C1 row does not match.
            Assert.Contains("Result>false<", Exists("C2", "9"));
            Assert.Contains("Limit_CustomerID = 'C2' AND Facility_ID = 'F1' AND LimitID <> '9'", _b.SqlOutput);
        }
            // SrvUCPQEN: a template's scheme rows come back only when the read reports Success; none gives no table.
        [Fact]
        public void Get_Scheme_Code_From_Template_ID_AnswersTheRowsOnlyWhenFound()
        {
            _b.Rows("Scheme_Template", "Scheme_Code,Template_Name", "SC1,Forward T");
            var (status, found) = Call("SrvUCPQEN", "ISrvUCPQEN", "Get_Scheme_Code_From_Template_ID", "<Template_ID>31</Template_ID>");
            // The table is arranged again with columns but no rows, so the second read finds
            // nothing and must send no table back.
            _b.Rows("Scheme_Template", "Scheme_Code,Template_Name");
            var (_, none) = Call("SrvUCPQEN", "ISrvUCPQEN", "Get_Scheme_Code_From_Template_ID", "<Template_ID>32</Template_ID>");

            Assert.True(status == 200, found);
            Assert.Contains("Forward T", found);
            // The column name appears only when a table is answered, so its absence shows the
            // empty read answered no table at all.
            Assert.DoesNotContain("Template_Name", none);
            Assert.Contains("@Template_ID=31", _b.SqlOutput);
        }
            // FXScheduleGeneration: a deal's drawdown schedule read, deleted and saved (table-valued rows).
        [Fact]
        public void Schedule_ReadDeleteAndSaveOfADealsDrawdowns()
        {
            // One drawdown row of deal 2400, read by the schedule read. The delete and the save
            // then act on the same deal.
            _b.Rows("DealsFX_DrawDown", "DFD_Deal_No:bigint,DFD_Sub_Deal_No:bigint,DFD_Method", "2400,2401,FLEXI");
            string S(string op, string body) => Call("FXScheduleGeneration", "IFXScheduleGeneration", op, body).Body;

            Assert.Contains("DFD_Sub_Deal_No>2401<", S("GetScheduleFromDeal", "<DealNo>2400</DealNo>"));
            Assert.Contains("DeleteScheduleResult>true<", S("DeleteSchedule", "<DealNo>2400</DealNo>"));
            // The save sends the schedule rows as table-valued rows, together with the deal
            // number.
            Assert.Contains("USP_Save_DealsFX_DrawdownResult>true<", S("USP_Save_DealsFX_Drawdown", "<SCH " + Dc("PelroRio.DataContracts.DealEntry.Schedule")
                + "><d:ScheduleDetails><d:DFD_Deal_No>2400</d:DFD_Deal_No><d:DFD_Method>FLEXI</d:DFD_Method></d:ScheduleDetails></SCH><DealNo>2400</DealNo>"));
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE DFD_Deal_No = '2400'", sql);
            Assert.Contains("dealsfx_drawdown", sql);
            Assert.Contains("USP_DealsFX_DrawDown", sql);
            // Searching only after the first USP_DealsFX_DrawDown shows FLEXI inside the save's
            // rows, not merely in the earlier read's answer.
            Assert.Contains("FLEXI", sql.Substring(sql.IndexOf("USP_DealsFX_DrawDown")));
        }
            // FXDealEntry reads that pass their argument to one query and answer its value: Get_RM_Name (DealerDetails),
        // Get_Login_Name (Login's Host), GetCustName (CustomerDetails), Get_Template_Name (Template_Master),
        // Get_UnderlyingYN (Purpose_Code), Get_Verified_At (DealsFX).
        [Fact]
        public void DealEntryScalarReads_PassTheirArgumentAndAnswerTheValue()
        {
            // Each one-column row is the value that one read answers. The checks match each Result
            // element to its row.
            _b.Rows("DealerDetails", "DealerName", "Rita");
            _b.Rows("Login", "Host", "desk7");
            _b.Rows("CustomerDetails", "CustomerName", "Acme");
            _b.Rows("Template_Master", "Template_Name", "FX Fwd");
            _b.Rows("Purpose_Code", "Underlying_YN", "Y");
            _b.Rows("DealsFX", "BO_Verified_At", "2026-03-01");
            string D(string op, string body) => Call("FXDealEntry", "IFXDealEntry", op, body).Body;

            Assert.Contains("Get_RM_NameResult>Rita<", D("Get_RM_Name", "<RM_ID>4</RM_ID>"));
            Assert.Contains("Get_Login_NameResult>desk7<", D("Get_Login_Name", "<Login_ID>ann</Login_ID>"));
            Assert.Contains("GetCustNameResult>Acme<", D("GetCustName", "<CustID>77</CustID>"));
            Assert.Contains("Get_Template_NameResult>FX Fwd<", D("Get_Template_Name", "<Template_ID>31</Template_ID>"));
            Assert.Contains("Get_UnderlyingYNResult>Y<", D("Get_UnderlyingYN", "<Purpose_Code>P1</Purpose_Code>"));
            Assert.Contains("Get_Verified_AtResult>2026-03-01<", D("Get_Verified_At", "<Deal_No>2500</Deal_No>"));
            string sql = _b.SqlOutput;
            Assert.Contains("@RM_ID=4", sql);
            Assert.Contains("@Login_ID=ann", sql);
            Assert.Contains("@CustID=77", sql);
            Assert.Contains("@Template_ID=31", sql);
            // The parameter is spelt @Purpose_code, with a lower-case c, even though the argument
            // is Purpose_Code.
            Assert.Contains("@Purpose_code=P1", sql);
            Assert.Contains("@Deal_No=2500", sql);
        }
            // GetTkupPurposeBy_DealDirOrPurposeCode: by direction (with "BS" purposes; sells in descending order) or by purpose code.
        [Fact]
        public void TakeupPurposes_ByDirectionOrByCode()
        {
            // One purpose row answers both the direction read and the code read.
            _b.Rows("purpose_code", "Purpose_Code:bigint,Description,Misc2", "12,Import,T1");

            // With no purpose code, the read goes by direction. S adds the BS purposes and orders
            // them by Buy_sell_Purpose descending.
            var (status, body) = Call("FXTakeup", "IFXTakeup", "GetTkupPurposeBy_DealDirOrPurposeCode", "<Purpose_Code></Purpose_Code><Deal_Dir>S</Deal_Dir>");
            // With a code and no direction, the read filters by the purpose code instead. This
            // call's answer is not checked.
            Call("FXTakeup", "IFXTakeup", "GetTkupPurposeBy_DealDirOrPurposeCode", "<Purpose_Code>12</Purpose_Code><Deal_Dir></Deal_Dir>");

            Assert.True(status == 200, body);
            Assert.Contains("Description>Import<", body);
            Assert.Contains("PC.Buy_sell_Purpose IN (@Deal_Dir ,'BS')   order by Buy_sell_Purpose DESC", _b.SqlOutput);
            Assert.Contains("AND PC.Purpose_Code = @Purpose_Code order by Purpose_Code", _b.SqlOutput);
        }
    }

    /// <summary>084_PelroRio's FXDealEntry (IFXDealEntry): its jobs that the class above leaves untested.</summary>
    [Collection("BackEnd")]
    public class PelroRioFXDealEntryJobsTests
    {
        /// <summary>
        /// The d prefix and namespace of the FX deal entry data contracts, used for this class's
        /// complex arguments.
        /// </summary>
        private const string Fx = "xmlns:d='http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.DealEntry.FX'";
        private readonly BackEndFixture _b;

        public PelroRioFXDealEntryJobsTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// The same as the shared Call, but fixed to FXDealEntry and its contract. A non-200 status
        /// fails the test with the operation and the answer.
        /// </summary>
        private string D(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("084_PelroRio", "FXDealEntry"), "IFXDealEntry", operation, body);
            Assert.True(status == System.Net.HttpStatusCode.OK, operation + ": " + answer);
            return answer;
        }

        // The deal reads by the UDT_FXDeal table variable (DECLARE, INSERT ... SELECT of the deals, SELECT of the variable in one
        // batch): the variable's rows as deals, by deal numbers, a related field's value, the amend request, a merged child's log.
        [Theory]
        [InlineData("FXDealEntry", "IFXDealEntry", "GetDealData", "<DealNo>2600,2601</DealNo>", "ParmsToList(@Deal_No,',')", "@Deal_No=2600,2601")]
        [InlineData("FXDealEntry", "IFXDealEntry", "GetRelatedDealData", "<DealID>2500</DealID><RelatedFieldName>Parent_Ref_DealsFX</RelatedFieldName>", "WHERE Parent_Ref_DealsFX = @DealID", "@DealID=2500")]
        [InlineData("FXDealEntry", "IFXDealEntry", "GetDealRequestData", "<Deal_No>2600</Deal_No>", "..DealsFX_Request DF", "@Deal_No=2600")]
        [InlineData("FXDealMerge", "IFXMerge", "GetLogDealData", "<ChildDealID>2500</ChildDealID>", "WHERE child_ref_dealsfx = @ChildDeal_No", "@ChildDeal_No=2500")]
        public void UDTFXDealReads_AnswerTheVariablesRowsAsDeals(string service, string contract, string operation, string body, string where, string parameter)
        {
            // Names the column that the related read is given as RelatedFieldName, so a lookup of
            // the table's column names finds it.
            _b.Rows("SysColumns", "COLUMN_NAME", "Parent_Ref_DealsFX");
            // Two deals in the table variable; the decimal 250.5 has to come back unchanged in the
            // answer.
            _b.Rows("UDT_FXDeal", "Deal_No:bigint,Deal_Pair,Ccy1_Amt:decimal", "2600,USD - THB,1000", "2601,EUR - USD,250.5");

            // One theory covers four operations across two services. Each row gives its own
            // service, contract and argument XML.
            string answer = PelroRioSrvUCPQENTests.Call(_b, service, contract, operation, body);

            Assert.Contains("Deal_No>2601<", answer);
            Assert.Contains("Ccy1_Amt>250.5<", answer);
            Assert.Contains("Deal_Pair>USD - THB<", answer);
            string sql = _b.SqlOutput;
            // Each read declares the UDT_FXDeal variable, fills it with an INSERT of a SELECT, and
            // then selects from it, all in one batch as the comment above describes.
            Assert.Contains("DECLARE @UDT_FXDeal UDT_FXDeal; INSERT INTO @UDT_FXDeal (", sql);
            Assert.Contains(where, sql);
            Assert.Contains("SELECT * FROM @UDT_FXDeal", sql);
            // The key parameter each read sends, named after that operation's own argument.
            Assert.Contains(parameter, sql);
        }

        // Rates: the trader spread (bid on BUY, of rate set FXTP), a set's rate of a side (TT SELL: RBR_Ask_2; a set name holding
        // COUNTER reads COUNTER), the mid rate, the cover mid rate (a scalar function), the spot factor.
        [Fact]
        public void RateReads_PickTheColumnOfTheSideAndSet()
        {
            // A buy reads the trader bid spread. The SQL check below shows the rate set FXTP is
            // sent as a fixed value.
            _b.Rows("RatesBoardRates", "TraderBidSpread", "0.25");
            Assert.Contains("Get_Trader_SpreadsResult>0.25<", D("Get_Trader_Spreads", "<Pair>USD - THB</Pair><Dir>Buy</Dir>"));
            _b.Rows("RatesBoardRates", "RBR_Ask_2", "33.5");
            // A TT sell reads RBR_Ask_2. The set name contains the word Counter, so COUNTER is
            // sent as the rate set name, whatever the rest of the name is.
            Assert.Contains("GetCurrencyRatesResult>33.5<", D("GetCurrencyRates", "<RateSet>tt</RateSet><Dir>SELL</Dir><Pair>USD - THB</Pair><RateSet_Name>Big Counter</RateSet_Name>"));
            _b.Rows("RatesBoardRates", "RBR_Mid_2", "34.1");
            Assert.Contains("GetCurrencyMidRateResult>34.1<", D("GetCurrencyMidRate", "<Pair>USD - THB</Pair><RateSet_Name>Cover</RateSet_Name>"));
            _b.Rows("GetMidCoverRate", "Rate", "34.2");
            // The cover mid rate is read as the value of a scalar function called with the pair.
            Assert.Contains("GetMidRateByPairAndRatesetCodeResult>34.2<", D("GetMidRateByPairAndRatesetCode", "<Pair>USD - THB</Pair>"));
            _b.Rows("CrossDef", "FX_Spot_Factor,Code", "2,USD - THB");
            // The spot factor read takes the pair's row in CrossDef by its code and answers the
            // factor, 2.
            Assert.Contains("GetCurrencySpotFactorResult>2<", D("GetCurrencySpotFactor", "<Pair>USD - THB</Pair>"));
            string sql = _b.SqlOutput;
            Assert.Contains("TraderBidSpread", sql);
            Assert.Contains("@RateSet_Name=FXTP", sql);
            Assert.Contains("RBR_Ask_2", sql);
            Assert.Contains("@RateSet_Name=COUNTER", sql);
            Assert.Contains("GetMidCoverRate(@Pair)", sql);
        }

        // A deal's states: the split/merge reason, its trade queue (two reads), the delay flag, the reversing deal (an inactive
        // child; "0" when none), the RFQ's live flag, the partial unwind sequence and the take-up pending flag (ref values),
        // the limits before and after (ref values), the unwind cost grid's rates.
        [Fact]
        public void DealStateReads_AnswerTheDealsValues()
        {
            _b.Rows("DealsFX", "Reason_Code,Deal_No", "Split,2600");
            // The reason code of the deal's row is the whole answer, so Split comes back for deal
            // 2600.
            Assert.Contains("CheckMergeAndSplitTradeResult>Split<", D("CheckMergeAndSplitTrade", "<DealID>2600</DealID>"));
            _b.Rows("TokenInstance", "QM_Name,TI_DealNo,TI_Workflow_type", "To Verify,2600,TRADE");
            Assert.Contains("Get_Queue_StatusResult>To Verify<", D("Get_Queue_Status", "<Deal_No>2600</Deal_No>"));
            // Both queue reads answer the same TRADE-workflow token row; the workflow type goes
            // out as a parameter.
            Assert.Contains("GetTradeQueueStatusResult>To Verify<", D("GetTradeQueueStatus", "<DealNo>2600</DealNo>"));
            _b.Rows("DealsFX_Misc", "DelayFX_YN,DFM_Deal_No", "Y,2600");
            Assert.Contains("GetDelayFX_YNResult>Y<", D("GetDelayFX_YN", "<DealNo>2600</DealNo>"));
            _b.Rows("dealsfx", "deal_no,Parent_Ref_DealsFX,ActiveYN_Flag", "2601,2600,N");
            // Deal 2601 is an inactive child of 2600, so it is the reversing deal of 2600. No row
            // has 2601 as its parent, so the read for 2601 answers 0.
            Assert.Contains("GetReverseDealNoResult>2601<", D("GetReverseDealNo", "<DealNo>2600</DealNo>"));
            Assert.Contains("GetReverseDealNoResult>0<", D("GetReverseDealNo", "<DealNo>2601</DealNo>"));
            _b.Rows("FX_RFQ_Dealer_Response", "FX_RFQ_Live_YN,FX_RFQ_ID", "Y,41");
            Assert.Contains("CheckRFQStatusResult>Y<", D("CheckRFQStatus", "<RFQ_NO>41</RFQ_NO>"));
            _b.Rows("DealsFX", "PartialUnwind_Sequence,Deal_No", "3,2600");
            // The sequence comes back through the ref argument, which is sent empty, while the
            // result itself answers true.
            string sequence = D("GetPartialUnwind_Sequence", "<DealNo>2600</DealNo><PartialUnwind_Sequence/>");
            Assert.Contains("GetPartialUnwind_SequenceResult>true<", sequence);
            Assert.Contains("PartialUnwind_Sequence>3<", sequence);
            _b.Rows("IsTakeUpPendingForVerification", "IsTakeUpPending", "Y");
            // The pending flag is the value of a function called with the deal, and it comes back
            // through the ref argument.
            string pending = D("IsTakeUpPendingforVerification", "<DealNo>2600</DealNo><IsTakeUpPending/>");
            Assert.Contains("IsTakeUpPendingforVerificationResult>true<", pending);
            Assert.Contains("IsTakeUpPending>Y<", pending);
            _b.Rows("DealsFX_Misc", "Limit_BeforeDeal,Limit_AfterDeal", "900,750");
            // Both limit amounts are ref arguments, filled from the deal's misc row.
            string limits = D("FetchUpdatedLimitAmountForDeal", "<LoadId>2600</LoadId><Limit_AfterDeal/><Limit_BeforeDeal/>");
            Assert.Contains("Limit_AfterDeal>750<", limits);
            Assert.Contains("Limit_BeforeDeal>900<", limits);
            _b.Rows("DealsFX", "Cust_rate,CNTR_Rate", "34.5,34.4");
            // The grid answers the customer and counter rates from the deal's row.
            string grid = D("Get_Rates_For_Cost_Grid_View_UNWIND", "<Deal_No>2600</Deal_No>");
            Assert.Contains("Cust_Rate>34.5<", grid);
            Assert.Contains("CNTR_Rate>34.4<", grid);
            string sql = _b.SqlOutput;
            Assert.Contains("@WorkFlow_Type=TRADE", sql);
            Assert.Contains("@RFQ_NO=41", sql);
            Assert.Contains("IsTakeUpPendingForVerification(@Deal_No)", sql);
            Assert.Contains("where Parent_Ref_DealsFX = @Deal_No", sql);
        }

        // Reads of one scalar function's value: a template's scheme, a login's group, the trader group of a customer and login,
        // a deal's split/merge status (1 is true); the next package id starts at its seed while there is none.
        [Fact]
        public void ScalarFunctionReads_AnswerTheFunctionsValue()
        {
            _b.Rows("Get_scheme_from_template", "Scheme", "Flexi");
            _b.Rows("GetUserGroupByLogin", "UserGroup", "DEALERS");
            _b.Rows("GetTraderGroup", "TraderGroup", "CORP");
            _b.Rows("CheckDealSplitMergeStatus", "Status:int", "1");

            Assert.Contains("Get_Scheme_NameResult>Flexi<", D("Get_Scheme_Name", "<Template_ID>31</Template_ID>"));
            Assert.Contains("GetUserGroupByLoginResult>DEALERS<", D("GetUserGroupByLogin", "<LoginID>ann</LoginID>"));
            Assert.Contains("GetCustGroupResult>CORP<", D("GetCustGroup", "<CustID>77</CustID><LoginID>ann</LoginID>"));
            // The function's value 1 becomes true.
            Assert.Contains("CheckDealSplitMergeStatusResult>true<", D("CheckDealSplitMergeStatus", "<Deal_No>2600</Deal_No>"));
            Assert.Contains("GetNextPackageIDResult>20150000200000<", D("GetNextPackageID", ""));
            string sql = _b.SqlOutput;
            // The template id is written directly into the function call as a literal, with a
            // space before the parenthesis, rather than passed as a parameter.
            Assert.Contains("Get_scheme_from_template (31)", sql);
            Assert.Contains("@LoginID=ann", sql);
            Assert.Contains("@CustID=77", sql);
            Assert.Contains("@Deal_No=2600", sql);
        }

        // Templates: the export flag (only "Y"), a field of a template's row (its table named by the template code), the
        // underlying templates of a type (LIKE on the remark), the BOT map of a product.
        [Fact]
        public void TemplateReads_ExportFlagFieldValueUnderlyingsAndBOTMap()
        {
            // The export flag is kept in Alternate_Remark5; only Y makes the answer true.
            _b.Rows("Template_Master", "Alternate_Remark5,Template_id", "Y,31");
            Assert.Contains("Check_ExportYNResult>true<", D("Check_ExportYN", "<Template_ID>31</Template_ID>"));
            _b.Rows("Template_Master", "Template_Code,Template_ID", "TPL_FX,31");
            // The table is named by the template code TPL_FX. Serial 4's row holds the Notional
            // value that the field read must answer.
            _b.Rows("TPL_FX", "Notional,Sr_No", "500,4");
            // The display name picks the column, which is bracketed in the select. The table is
            // looked up from the template id, and serial 4 selects the row.
            Assert.Contains("Check_Field_NameResult>500<", D("Check_Field_Name", "<Template_ID>31</Template_ID><Template_Sr_No>4</Template_Sr_No><Field_Display_Name>Notional</Field_Display_Name>"));
            _b.Rows("Template_Master", "Template_Name,Template_Code,Template_Id:int", "FX Fwd,TPL_FX,31");
            // The type fwd is matched by an upper-cased LIKE, so a lower-case argument still finds
            // the template.
            Assert.Contains("Template_Name>FX Fwd<", D("GetUnderlyingDetails", "<TemplateCodeType>fwd</TemplateCodeType>"));
            _b.Rows("ucp_botmap", "BOTMAP_Scheme_Code", "S1");
            // A BOT map row exists, so the check answers true. Among its parameters, the product
            // name goes out as @Praduct_Name.
            Assert.Contains("CheckBOTMapResult>true<", D("CheckBOTMap", "<Product_ID>5</Product_ID><Product_Code>12</Product_Code><Product_Name>FX Forward</Product_Name>"));
            string sql = _b.SqlOutput;
            Assert.Contains("Select [Notional] from", sql);
            Assert.Contains(".PelroRioApp.TPL_FX", sql);
            Assert.Contains("@Template_Sr_No=4", sql);
            Assert.Contains("like UPPER('%' + @Type + '%')", sql);
            Assert.Contains("@Praduct_Name=FX Forward", sql);
        }

        // Customer and product reads: the product id of a code, the suggested spreads (the sales margin view, the dashboard's),
        // the customer type, the book of a customer, the sales margins (procedure) and a rate set's spreads.
        [Fact]
        public void CustomerReads_ProductSpreadsTypeBookAndMargins()
        {
            _b.Rows("Product_Class", "Product_Id:int,Product_Code", "12,FXF");
            Assert.Contains("Get_ProductIDResult>12<", D("Get_ProductID", "<productcode>FXF</productcode>"));
            _b.Rows("View_Suggested_Spread", "Suggested_Spread", "0.15");
            // The suggested spread is read from the sales margin view for the customer, which the
            // query keys as CAH_Customer_Id.
            Assert.Contains("SuggestedSpreadResult>0.15<", D("SuggestedSpread", "<CustID>77</CustID>"));
            _b.Rows("CustDash_SuggestedSpread", "Spread,CcyPair,CustId", "0.3,USD - THB,77");
            // The dashboard spread is matched on the pair and the customer; the direction is given
            // in lower case.
            Assert.Contains("GetCustDashSuggestedSpreadResult>0.3<", D("GetCustDashSuggestedSpread", "<CcyPair>USD - THB</CcyPair><Direction>buy</Direction><CustId>77</CustId>"));
            _b.Rows("CustomerDetails", "CustomerType,CustomerID", "CORP,77");
            Assert.Contains("Get_CustomerTypeResult>CORP<", D("Get_CustomerType", "<CustomerId>77</CustomerId>"));
            _b.Rows("Customerdetails", "BookID,BookName", "3,Main Book");
            Assert.Contains("BookName>Main Book<", D("Get_Book_ID", "<Customer_ID>77</Customer_ID>"));
            _b.Rows("usp_GetCustomerMargins", "Spot_Margin,SB_Margin,Type", "0.1,0.2,STD");
            // The margins procedure takes the customer, the value, the pair as @CurrencyPair, and
            // the direction, in that order.
            Assert.Contains("SB_Margin>0.2<", D("GetCustomerSalesMargin", "<CustomerID>77</CustomerID><CcyPair>USD - THB</CcyPair><Value>1000</Value><Direction>B</Direction>"));
            _b.Rows("FX_Rateset_Spread", "FRS_Bid_Spread,FRS_Offer_Spread", "0.05,0.06");
            // The rate set spread read is keyed by the set id and the pair. It answers both the
            // bid and the offer spread.
            Assert.Contains("FRS_Offer_Spread>0.06<", D("Get_RateSpreadSetMargin", "<RatesSetID>8</RatesSetID><CcyPair>USD - THB</CcyPair>"));
            string sql = _b.SqlOutput;
            Assert.Contains("@productcode=FXF", sql);
            Assert.Contains("CAH.CAH_Customer_Id = @CustID", sql);
            Assert.Contains("@Customer_ID=77", sql);
            Assert.Contains("usp_GetCustomerMargins @CustomerID=77 @Value=1000 @CurrencyPair=USD - THB @Direction=B", sql);
            Assert.Contains("@RatesSetID=8", sql);
        }

        // A customer without a row in the sales margin view has no suggested spread: 0.
        [Fact]
        public void SuggestedSpread_ZeroWithoutARow()
        {
            // No sales margin row is arranged for customer 78, so the answer falls back to 0
            // instead of failing.
            Assert.Contains("SuggestedSpreadResult>0<", D("SuggestedSpread", "<CustID>78</CustID>"));
        }

        // Reference lists: the purposes (of forward contracts), the books of a login, the PFE factors of a pair and direction, a
        // pair's rate history, the tradable pairs, the FX products, the cancel/amend reasons of a mode, the tenors of an entity,
        // the dashboard's criteria, the quoted soft maturities, the customer filter types.
        [Fact]
        public void ReferenceLists_MapTheirRows()
        {
            // Purposes are those allowed for forward contracts, filtered by a literal condition.
            // The Code column holds the displayed text.
            _b.Rows("Purpose_Code", "Code,Purpose_Code:bigint,Buy_sell_Purpose", "12 - Import,12,B");
            Assert.Contains("Code>12 - Import<", D("Get_PurposeDecription", ""));
            _b.Rows("View_User_RM_Branch", "Book_ID:bigint,BookName,L_Id", "3,Main,ann");
            Assert.Contains("BookName>Main<", D("GetBranch", "<LoginID>ann</LoginID>"));
            // The PFE factors are filtered to the PFE type and to the direction sent.
            _b.Rows("PFESTD", "Tenor_Days:bigint,CCF,CCYPAIR,Direction", "30,1.5,USD - THB,B");
            Assert.Contains("CCF>1.5<", D("GetPFEDetails", "<Pair>USD - THB</Pair><Direction>B</Direction>"));
            _b.Rows("RatesSpotRate_DailyHistory", "RSD_Bid_Rate,RSD_Ask_Rate,Uploaded_Date,RSD_Pair_Code", "34.1,34.2,01-Mar-2026,USD - THB");
            // The rate history is filtered by the pair code only. The direction is sent but does
            // not appear among the checks.
            Assert.Contains("RSD_Ask_Rate>34.2<", D("GetHistoricalRatesDetails", "<Pair>USD - THB</Pair><Direction>B</Direction>"));
            _b.Rows("CrossDef", "Pair,Pair_Asset1,Pair_Asset2", "USD - THB,USD,THB");
            Assert.Contains("Pair_Asset2>THB<", D("GetCcyPairDetails", "<EntityID>3</EntityID>"));
            _b.Rows("product_class", "Product_Name,Product_Code,Product_ID:bigint", "FX Forward,FXF,5");
            Assert.Contains("Product_Name>FX Forward<", D("GetFXType", ""));
            _b.Rows("Cancellation_Reason", "ID:bigint,Cancel_Reason,Applicable,ActiveYN", "1,Wrong rate,AMEND,Y");
            Assert.Contains("Cancel_Reason>Wrong rate<", D("Get_Cancel_Amend_Reason", "<Mode>AMEND</Mode>"));
            _b.Rows("Entity_Master", "Member_ID,Entity_MemberMap_Id:bigint", "1M,9");
            // The tenors of an entity come from the entity map's member ids, and the entity id is
            // sent as @EntityId.
            Assert.Contains("Member_ID>1M<", D("GetTenorCodes", "<EntityID>3</EntityID>"));
            _b.Rows("CustDash_MatchCriterion", "ID:bigint,Currency,Field,Condition", "1,USD,Notional,>");
            Assert.Contains("Field>Notional<", D("GetCustDashMatchCriterion", ""));
            // Two Common_Data rows of different data types. The soft maturity read answers the 2W
            // row and the filter type read answers the RM row, each by its own literal type.
            _b.Rows("Common_Data", "Member_Id,Entity_MemberMap_Id:bigint,Data_Value,Data_Type", "2W,4,2W,Quoted_Soft_Maturity", "RM,5,RM,Find_Cust_Filter_Type_AC");
            Assert.Contains("Member_ID>2W<", D("Get_Quoted_Soft_Maturity", ""));
            Assert.Contains("Data_Value>RM<", D("Get_Cust_Filter_type", ""));
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE Allow_FWC_YN = 'Y'", sql);
            Assert.Contains("@LoginID=ann", sql);
            Assert.Contains("CCF_Type = 'PFE' and Direction = @Direction", sql);
            Assert.Contains("WHERE RSD_Pair_Code = @Pair", sql);
            Assert.Contains("Internal_Product_Class = 'FX'", sql);
            Assert.Contains("Applicable = @Mode and ActiveYN = 'Y'", sql);
            Assert.Contains("@EntityId=3", sql);
            Assert.Contains("Data_Type = 'Find_Cust_Filter_Type_AC'", sql);
        }

        // Holidays: of a pair's currencies with USD and THB; on a value date, USD joins a pair without it.
        [Fact]
        public void Holidays_OfThePairsCurrencies()
        {
            // A EUR holiday. Neither read below names USD or THB, so it is the pair's left
            // currency that finds it.
            _b.Rows("HolidayCalendar", "HolidayCcy,HolidayDate:datetime,HolidayName,HolidayType", "EUR,2026-12-25,Christmas,B");

            Assert.Contains("HolidayName>Christmas<", D("GetHoildaysForPair", "<LeftCurrency>EUR</LeftCurrency><RightCurrency>JPY</RightCurrency>"));
            Assert.Contains("HolidayName>Christmas<", D("GetHoildaysForPairOnValueDate", "<LeftCurrency>EUR</LeftCurrency><RightCurrency>JPY</RightCurrency><Value_Date>2026-12-25T00:00:00</Value_Date>"));
            string sql = _b.SqlOutput;
            // The pair read adds USD and THB to the pair's two currencies.
            Assert.Contains("HolidayCcy IN ( @Ccy1,@Ccy2,'USD','THB')", sql);
            // The value-date read adds only USD and also filters on the exact value date.
            Assert.Contains("HolidayCcy IN ( @Ccy1,@Ccy2,'USD') and HolidayDate = @Value_Date", sql);
        }

        // A customer's reads: products of a login or group (inactive ones on false), the amend request's available amounts, the
        // customer's open deals of a pair, settlement instructions (of a customer; of a PAN and currency; of a deal).
        [Fact]
        public void CustomerDealReads_ProductsAmountsDealsAndSettlementInstructions()
        {
            _b.Rows("Channel_Product_rel", "Product_Acrynm,Code:int,Channel_Acrynm", "FXF,4,WEB");
            // ActiveYN false is sent as N, which asks for the inactive products as well, as the
            // existing comment notes.
            Assert.Contains("Product_Acrynm>FXF<", D("GetProductChannelDetails", "<LoginID>ann</LoginID><UserGroup>DEALERS</UserGroup><ActiveYN>false</ActiveYN>"));
            _b.Rows("DealsFX_Request", "AvailableAmtCCY1:bigint,AvailableAmtCCY2:bigint", "1000,34000");
            // The available amounts come from the amend request row, filtered by GU_ID AMEND.
            Assert.Contains("AvailableAmtCCY2>34000<", D("Get_Available_Amount_For_View_Verify_Amend", "<Deal_No>2600</Deal_No>"));
            _b.Rows("dealsfx", "Deal_No:bigint,Deal_Pair,Ccy1_Amt:decimal", "2600,USD - THB,1000");
            // The open deals read is keyed by the customer and the pair, in that order.
            Assert.Contains("Deal_No>2600<", D("GetCustDealsInfoDetails", "<CustId>77</CustId><Deal_Pair>USD - THB</Deal_Pair>"));
            _b.Rows("SSIDefinition", "SICurrency,AccountNo,Customerid", "USD,001-2,77");
            Assert.Contains("AccountNo>001-2<", D("GetSSI", "<CustID>77</CustID>"));
            _b.Rows("Get_SSI_PAN_Net_Settle", "AccountNo", "002-3");
            // The settlement instruction of a PAN and currency is the value of a function called
            // with both.
            Assert.Contains("AccountNo>002-3<", D("GetSSI_PanSettCcyBased", "<PAN>77</PAN><Currency>USD</Currency>"));
            _b.Rows("Get_SSI_PAN", "SSI", "003-4");
            // A deal's settlement instruction is the value of a function called with the deal
            // number.
            Assert.Contains("SSI>003-4<", D("GetSettlement_Info", "<DealNo>2600</DealNo>"));
            string sql = _b.SqlOutput;
            Assert.Contains("@ActiveYN=N", sql);
            Assert.Contains("GU_ID = 'AMEND'", sql);
            Assert.Contains("@CustId=77 @Deal_Pair=USD - THB", sql);
            Assert.Contains("Get_SSI_PAN_Net_Settle(@PAN,@Ccy)", sql);
            Assert.Contains("Get_SSI_PAN (@dealno)", sql);
        }

        // A customer's settlement instructions are read by its ID past the 16-bit range, as the other customer lookups take it.
        [Fact]
        public void GetSSI_ReadsACustomerIdPastShort()
        {
            _b.Rows("SSIDefinition", "SICurrency,AccountNo,Customerid", "USD,004-5,40000");
            // 40000 is above 32767, the largest short value, so the read only finds the row if the
            // customer id is not narrowed to a 16-bit number.
            Assert.Contains("AccountNo>004-5<", D("GetSSI", "<CustID>40000</CustID>"));
        }

        // The entity's pairs in COUNTER state come back by their code.
        [Fact]
        public void Check_Entity_System_State_AnswersThePairCodes()
        {
            _b.Rows("crossdef", "code", "USD - THB");

            string body = D("Check_Entity_System_State", "<EntityID>3</EntityID>");

            // Each pair code comes back as a KeyValue element of the answer list.
            Assert.Contains("KeyValue>USD - THB<", body);
            // The COUNTER state is a literal in the join's condition, not a parameter.
            Assert.Contains("ESS.Current_Value = 'COUNTER'", _b.SqlOutput);
        }

        // RFQs: the dealer's list (of ids, by mode), the responses by RFQ ids or by deal, the audit rows of audit ids.
        [Fact]
        public void RFQReads_DealerListResponsesAndAudit()
        {
            _b.Rows("FX_RFQ_Dealer_Response", "FX_RFQ_ID:bigint,FX_RFQ_Request", "5,Buy 1M");
            // The RFQ ids come as a list, one of them quoted. The check further down expects the
            // unquoted 5 and 6, each as a numbered parameter in an IN list.
            Assert.Contains("FX_RFQ_Request>Buy 1M<", D("GetDealerIntverntionRFQData", "<Mode>pending</Mode><Direction>B</Direction><RFQIDs>5,'6'</RFQIDs>"));
            Assert.Contains("FX_RFQ_Request>Buy 1M<", D("Get_RFQDealerResponseData", "<RFQID>5,6</RFQID>"));
            Assert.Contains("FX_RFQ_Request>Buy 1M<", D("Get_RFQDealerResponseDataForDealNo", "<Deal_No>2600</Deal_No>"));
            _b.Rows("FX_RFQ", "Deal_Audit,FR_RFQ_ID:bigint,Deal_Pair", "A1,5,USD - THB");
            // The audit ids are split the same way: quotes are stripped and each id becomes its
            // own numbered parameter.
            Assert.Contains("Deal_Audit>A1<", D("Get_AuditTrailDetails", "<strDealAudit>A1,'A2'</strDealAudit>"));
            string sql = _b.SqlOutput;
            Assert.Contains("FX_RFQ_ID IN(@RFQID0,@RFQID1)", sql);
            Assert.Contains("@RFQID0=5 @RFQID1=6", sql);
            // Rows whose Misc2 column is set are left out; COALESCE makes a NULL count as empty.
            Assert.Contains("COALESCE(RFQ.FX_RFQ_Misc2,'') = ''", sql);
            Assert.Contains("WHERE FX_RFQ_ID IN (SELECT Value from", sql);
            Assert.Contains("WHERE Deal_No IN (SELECT Value from", sql);
            Assert.Contains("@DealAudit0=A1 @DealAudit1=A2", sql);
        }

        // Updates of one statement keyed by the deal (or RFQ): each answers true and sends its values.
        [Fact]
        public void DealUpdates_SendTheirValuesAndAnswerTrue()
        {
            // Operation names and argument bodies in alternating order: each even item is an
            // operation, and the item after it is that operation's body.
            string[] calls =
            {
                "Set_QueueID", "<DealID>2600</DealID>",
                "Deactivate_Deal_Request", "<DealID>2600</DealID>",
                "ResetRequest", "<DealNo>2600</DealNo>",
                "Update_Package_ID", "<DealNo>2600</DealNo><PackageNo>88</PackageNo>",
                "UpdateMatchingCriteriaON_TN", "<GreaterDealNo>2601</GreaterDealNo><SmallerDealNo>2600</SmallerDealNo>",
                "UpdateApplied_Reason", "<Applied_Reason>Hedge</Applied_Reason><Applied_Reason_Others>x</Applied_Reason_Others><Settlement_Account>001-2</Settlement_Account><Deal_No>2600</Deal_No>",
                "UpdateDelayFX_YN", "<DelayFX_YN>Y</DelayFX_YN><Deal_No>2600</Deal_No>",
                "UpdateBOTCancel", "<temp_id>31</temp_id><Tm_Sr_No>4</Tm_Sr_No><Deal_No>2600</Deal_No>",
                "UpdateThresoldID", "<SequenceID>6</SequenceID><Deal_No>2600</Deal_No>",
                "UpdateDealsFXDrawdown", "<New_Deal_No>2602</New_Deal_No><Reverse_Deal_No>2603</Reverse_Deal_No>",
                "Update_ON_TN_SwapPoints", "<DealNo>2600</DealNo><ON_SwapPoints>1.5</ON_SwapPoints><TN_SwapPoints>2.5</TN_SwapPoints>",
                "Update_ON_TN_SwapPointsForReverseDeal", "<ReverseDealNo>2603</ReverseDealNo><ON_SwapPoints>1.5</ON_SwapPoints><TN_SwapPoints>2.5</TN_SwapPoints>",
                "Update_VerCodeStatus", "<DealNo>2600</DealNo><Pending_VerCode_YN>Y</Pending_VerCode_YN><Pending_VerCode_Reason>AMOUNT</Pending_VerCode_Reason>",
                "UpdatePartialUnwindSequence", "<DealNo>2600</DealNo>",
                "VerifyAndUpdatePerBotFields", "<DealNo>2600</DealNo><_UpdateperBOTFieldsONVerify " + Fx + "><d:PerBOt>P1</d:PerBOt><d:PurposeCode_Description>Import</d:PurposeCode_Description><d:Purpose_Code>12</d:Purpose_Code></_UpdateperBOTFieldsONVerify>",
                "VerifyPartialUnwind", "<Deal_no>2600</Deal_no><UserID>ann</UserID>",
            };
            // Stepping by 2 pairs each operation with its body. The array must therefore have an
            // even length, or the last step would read one past the end.
            for (int i = 0; i < calls.Length; i += 2)
            {
                // Each answer must hold the operation's own name followed by Result and true, so a
                // call that answered another operation would not pass.
                Assert.Contains(calls[i] + "Result>true<", D(calls[i], calls[i + 1]));
            }
            string sql = _b.SqlOutput;
            // The queue reset is keyed by the deal number, written into the query as a quoted
            // literal.
            Assert.Contains("Where TI_DealNo = '2600'", sql);
            Assert.Contains("Set ActiveYN_Flag = 'N' where Deal_No = @DealID", sql);
            Assert.Contains("UPDATE DFR SET ActiveYN_Flag='N'", sql);
            Assert.Contains("@PackageNo=88", sql);
            Assert.Contains("@DealNo=2600 @GreaterDealNo=2601", sql);
            Assert.Contains("@Applied_Reason=Hedge", sql);
            Assert.Contains("@DelayFX_YN=Y", sql);
            Assert.Contains("@temp_id=31 @Tm_Sr_No=4", sql);
            Assert.Contains("@SequenceID=6", sql);
            Assert.Contains("@Reverse_Deal_No=2603 @New_Deal_No=2602", sql);
            Assert.Contains("@ON_SwapPoints=1.5 @TN_SwapPoints=2.5 @Deal_No=2600", sql);
            Assert.Contains("RiskTrades_Swap_CCY", sql);
            Assert.Contains("DealsFX_log", sql);
            // The partial unwind sequence is the current highest plus one, and ISNULL makes the
            // first one 1.
            Assert.Contains("MAX(PartialUnwind_Sequence),0)+1", sql);
            // The BOT fields are sent as @PerBOT, @Pupose_Code and @PurposeCode_Description, spelt
            // as they stand.
            Assert.Contains("@PerBOT=P1 @Pupose_Code=12 @PurposeCode_Description=Import", sql);
            Assert.Contains("FX_PenaltyTransactions", sql);
        }

        // Updates of an RFQ: its deal number, not live, time elapsed, subscribed (Y on true), the dealer's reply.
        [Fact]
        public void RFQUpdates_SendTheirValuesAndAnswerTrue()
        {
            Assert.Contains("Result>true<", D("UpdateDealNumberForRFQResponse", "<RFQId>41</RFQId><Deal_No>2600</Deal_No>"));
            Assert.Contains("Result>true<", D("UpdateRFQStatus", "<RFQ_ID>41</RFQ_ID>"));
            Assert.Contains("Result>true<", D("Update_FX_RFQ_Dealer_Response", "<RFQID>41</RFQID>"));
            // SubscribeRFQ true is written as Y.
            Assert.Contains("Result>true<", D("Update_RFQ_SubscibedYN", "<SubscribeRFQ>true</SubscribeRFQ><RFQID>41</RFQID><EntityID>3</EntityID>"));
            Assert.Contains("Result>true<", D("UpdateFXRFQDealerRespone", "<oRFQReply " + Fx + "><d:DealerQuote>34.5</d:DealerQuote><d:L_ID>ann</d:L_ID><d:Mode>reply</d:Mode>"
                + "<d:RFQID>41</d:RFQID><d:Remark>ok</d:Remark><d:UserGroup>DEALERS</d:UserGroup></oRFQReply>"));
            string sql = _b.SqlOutput;
            Assert.Contains("SET Deal_No = @DealNo WHERE FX_RFQ_ID = @RFQID", sql);
            Assert.Contains("SET FX_RFQ_Live_YN = 'N'", sql);
            Assert.Contains("Set FX_RFQ_Misc2 = 'TIME ELAPSED'", sql);
            Assert.Contains("set Subscribed_YN =   'Y'", sql);
            Assert.Contains("FX_RFQ_Replied_YN = 'Y'", sql);
            // The dealer's reply sends its remark, quote, login and group, in that order.
            Assert.Contains("@Remark=ok @DealerQuote=34.5 @LoginID=ann @UserGroup=DEALERS", sql);
        }

        // Notes and costs: a note by mode (CANCEL: CancelNotes, deal marked C) then the remark; the cost reset with the
        // approver's notes (APPROVEUNWIND: UnwindNotes) then the remark; the non-financial amend; the carry cost with its history.
        [Fact]
        public void NoteAndCostUpdates_WriteByMode()
        {
            // The mode cancel is given in lower case and still takes the CANCEL branch. Two deals
            // are passed as one comma-separated value.
            Assert.Contains("UpdateNoteResult>true<", D("UpdateNote", "<Mode>cancel</Mode><SubMode></SubMode><Note>n1</Note><Remark>r1</Remark><Deal_No>2600,2601</Deal_No>"));
            // The mode ApproveUnwind adds the approver's notes to UnwindNotes, and the remarks
            // follow.
            Assert.Contains("Update_Cost_Reason_RejectResult>true<", D("Update_Cost_Reason_Reject", "<oDealsRemarks " + Fx
                + "><d:DealNo>2600</d:DealNo><d:Mode>ApproveUnwind</d:Mode><d:Notes>n2</d:Notes><d:Remarks>r2</d:Remarks></oDealsRemarks>"));
            // UnderlyingYN true reaches the SQL as Y.
            Assert.Contains("Update_AmendResult>true<", D("Update_Amend", "<NFDData " + Fx
                + "><d:DealNo>2600</d:DealNo><d:Product_Acronym>FXF</d:Product_Acronym><d:UnderlyingYN>true</d:UnderlyingYN></NFDData>"));
            // The carry cost 0.7 is written as @Rate for the pair, with the login. The history
            // insert carries the Firm_YN column.
            Assert.Contains("UpdatePastDueCarryResult>true<", D("UpdatePastDueCarry", "<pastduecost " + Fx
                + "><d:CARRYCOST>0.7</d:CARRYCOST><d:CODE>USD - THB</d:CODE></pastduecost><PrevRate>0.5</PrevRate><LoginId>ann</LoginId><UpdatedAt>2026-03-01</UpdatedAt>"));
            string sql = _b.SqlOutput;
            Assert.Contains("SET CancelNotes = @Note", sql);
            Assert.Contains("SET Misc_short2 = 'C'", sql);
            Assert.Contains("SET Deal_Remark1 = @Remark", sql);
            Assert.Contains("@Remark=r1 @Deal_No=2600,2601", sql);
            Assert.Contains(",UnwindNotes = @Notes", sql);
            Assert.Contains("@Remarks=r2", sql);
            Assert.Contains("@Product_Acronym=FXF @DealID=2600", sql);
            Assert.Contains("@UnderlyingYN=Y", sql);
            Assert.Contains("@Rate=0.7 @CODE=USD - THB @LoginId=ann", sql);
            Assert.Contains("Firm_YN", sql);
        }

        // Procedures whose outputs make the answer: the RFQ's next queue, the USD pairs of a cross, the outstanding flags
        // (chars travel as numbers: Y is 89), the off-market check, the FX exceptions, the entity's system state, the USD and
        // local equivalents (commas dropped from the notionals), the rate set of a notional (TOD when no type is given).
        [Fact]
        public void ProcedureOutputs_MakeTheAnswer()
        {
            _b.Rows("USP_TokenMovement_RFQ", "return_queue_name", "Dealer Queue");
            // The queue name output of the token procedure comes back as QueueName.
            Assert.Contains("QueueName>Dealer Queue<", D("PushTokenForRFQ", "<Token " + Fx + "><d:ButtonName>Send</d:ButtonName><d:LoginID>ann</d:LoginID><d:RFQID>41</d:RFQID><d:Remark>ok</d:Remark></Token>"));
            _b.Rows("usp_Create_USD_Pair", "LeftPair,RightPair,SuccessfulYN", "EUR - USD,USD - THB,Y");
            Assert.Contains("RightPair>USD - THB<", D("Get_USDPairsFromCcyPair", "<CcyPair>EUR - THB</CcyPair>"));
            _b.Rows("USP_Check_Outstanding_Contract", "Overdue,Outstanding,Unsettled", "Y,N,Y");
            // The procedure's Overdue Y comes back as 89, because the field is a char that travels
            // as its numeric code.
            Assert.Contains("OverDue>89<", D("CheckOutstandingContracts", "<OutContReq " + Fx + "><d:Bank_Direction>B</d:Bank_Direction><d:BizDate>2026-03-01</d:BizDate>"
                + "<d:Customer_ID>77</d:Customer_ID><d:Entity_id>3</d:Entity_id><d:Pair>USD - THB</d:Pair></OutContReq>"));
            _b.Rows("USP_Off_Market_Limit", "Block_Warning,Failed_YN,Failed_reason", "WARN,Y,Off market");
            Assert.Contains("Failed_reason>Off market<", D("GetOffMarketLimit", "<oReq " + Fx + "><d:Ccy_Pair>USD - THB</d:Ccy_Pair><d:Direction>B</d:Direction><d:Login>ann</d:Login><d:SB_TT>TT</d:SB_TT></oReq>"));
            _b.Rows("USP_GetExceptionsForFX", "ExceptionType,ReturnMessageReason,ReturnPassword", "LARGE,Over notional,");
            Assert.Contains("ReturnMessageReason>Over notional<", D("GetExceptionsForFX", "<oReq " + Fx + "><d:AlternateCcy>THB</d:AlternateCcy><d:DepositCcy>USD</d:DepositCcy><d:EntityID>3</d:EntityID><d:Notional>1000</d:Notional></oReq>"));
            _b.Rows("USP_Entity_System_State", "State,Success_Type,Error_Msg", "COUNTER,S,");
            Assert.Contains("State>COUNTER<", D("Get_Entity_System_StateActionDetails", "<oEntity_System_StateReq " + Fx + "><d:Login_Id>ann</d:Login_Id><d:Pair>USD - THB</d:Pair><d:Product>FXF</d:Product></oEntity_System_StateReq>"));
            _b.Rows("USD_LocalCCY_Equivalent", "USD_Eqv:decimal,Local_Eqv:decimal,Successful_YN", "1000,34000,Y");
            // The notionals 1,000 and 34,000 lose their commas before they reach the procedure, as
            // the @Notional_CCY1=1000 check below shows.
            Assert.Contains("Local_Eqv>34000<", D("Get_USDTHBEquivalent", "<CCY1>USD</CCY1><Notional_CCY1>1,000</Notional_CCY1><CCY2>THB</CCY2><Notional_CCY2>34,000</Notional_CCY2><Direction>B</Direction><Login>ann</Login>"));
            _b.Rows("usp_GetRateSetCodeFromNotional", "RFQ_YN,RateSetCode,RateSetID,OverrideYN", "N,CTR,8,Y");
            string rateSet = D("Get_Rate_Set_Code_From_Notional", "<RateSetCodeNotionalReq " + Fx + "><d:Amount>1000</d:Amount><d:Currency>USD</d:Currency><d:CustomerSegment>CORP</d:CustomerSegment></RateSetCodeNotionalReq>");
            Assert.Contains("RateSetCode>CTR<", rateSet);
            // The override column's Y becomes true in the answer.
            Assert.Contains("OverrideYN>true<", rateSet);
            string sql = _b.SqlOutput;
            Assert.Contains("USP_TokenMovement_RFQ @rfqid=41 @loginid=ann @button_name=Send @remark=ok", sql);
            Assert.Contains("usp_Create_USD_Pair @Pair=EUR - THB", sql);
            Assert.Contains("@Customer_Id=77 @Pair=USD - THB", sql);
            Assert.Contains("@Login=ann", sql);
            Assert.Contains("@DepositCcy=USD @AlternateCcy=THB", sql);
            // The entity state procedure is sent a source system parameter. The test checks only
            // that the parameter name is present.
            Assert.Contains("@Source_System=", sql);
            Assert.Contains("@Notional_CCY1=1000", sql);
            // No transaction type is given in the request, so TOD is sent.
            Assert.Contains("@FXTransactionType=TOD", sql);
        }

        // Limits: the customer's mapped limits, the credit limit's use (amounts from the outputs), a new dynamic limit id.
        [Fact]
        public void Limits_MappedUsedAndGenerated()
        {
            _b.Rows("usp_Get_LimitId", "LimitID:bigint,Limit_Ccy", "9,THB");
            Assert.Contains("Limit_Ccy>THB<", D("GetMappedLimitsForCustomer", "<LimitInputs " + Fx + "><d:BankDirection>B</d:BankDirection><d:CustomerID>77</d:CustomerID><d:FirstCurrency>USD</d:FirstCurrency></LimitInputs>"));
            _b.Rows("usp_Check_Update_Credit_Limit", "THB_Limit:decimal,THB_Pre_Deal:decimal,THB_Post_Deal:decimal,SuccessfulYN,FailedReason", "1000,600,400,Y,");
            // OrderYN 78 is the char N sent as its code, and it reaches the procedure as N.
            // UpdateDeal true is sent as Y.
            string used = D("UtiliseLimit", "<UtiliseInputs " + Fx + "><d:BankDirection>B</d:BankDirection><d:CustomerID>77</d:CustomerID><d:LimitID>9</d:LimitID><d:UpdateDeal>true</d:UpdateDeal></UtiliseInputs><OrderYN>78</OrderYN>");
            // The amount after the deal, 400, is read from the THB_Post_Deal output, and the
            // success flag Y becomes true.
            Assert.Contains("PostDealAmt>400<", used);
            Assert.Contains("Success>true<", used);
            _b.Rows("usp_OTP_LimitSetup", "LimitId", "L-9");
            // The dynamic limit procedure answers the new limit id L-9, which is the whole result.
            Assert.Contains("GenerateDynamicLimitIDResult>L-9<", D("GenerateDynamicLimitID", "<Inputs " + Fx + "><d:BankDirection>B</d:BankDirection><d:BuyCurrency>USD</d:BuyCurrency><d:CustomerID>77</d:CustomerID></Inputs>"));
            string sql = _b.SqlOutput;
            Assert.Contains("usp_Get_LimitId @Bank_Direction=B @CCY1=USD", sql);
            Assert.Contains("@Limit_Id=9 @Bank_Direction=B", sql);
            Assert.Contains("@UpdateYN=Y", sql);
            Assert.Contains("@Order_YN=N", sql);
            Assert.Contains("usp_OTP_LimitSetup @Bank_Direction=B @CCY1=USD", sql);
        }

        // The deal lock: a refusal answers the procedure's message.
        [Fact]
        public void LockUnlockDeal_AnswersTheRefusalsMessage()
        {
            // A refusal: a Status bit of 0 with a message. The bit becomes false and the message
            // is passed on.
            _b.Rows("usp_TransactionDealLockUnlock", "Status:bit,Message", "0,Locked by bob");

            string body = D("LockUnlockDeal", "<IDealLockInputs " + Fx + "><d:Deal_Lock_By>ann</d:Deal_Lock_By><d:Deal_No>2600</d:Deal_No><d:LockAction>LOCK</d:LockAction><d:LockType>AMEND</d:LockType></IDealLockInputs>");

            Assert.Contains("LockUnlockSuccessful>false<", body);
            Assert.Contains("LockDescription>Locked by bob<", body);
            Assert.Contains("usp_TransactionDealLockUnlock @DealNo=2600 @DealLockType=AMEND @DealLockAction=LOCK @DealLockBy=ann", _b.SqlOutput);
        }

        // The lock list: every row of ..DealsFx_Lock.
        [Fact]
        public void DealLockUnlock_ListsTheLocks()
        {
            _b.Rows("DealsFx_Lock", "Deal_LockID:bigint,Deal_No:bigint,Deal_Status,Deal_Lock_By", "7,2600,Open,ann");

            string body = D("DealLockUnlock", "");

            Assert.Contains("Deal_LockID>7<", body);
            Assert.Contains("Deal_No>2600<", body);
            Assert.Contains("Deal_Lock_By>ann<", body);
        }

        // The duplicate check: an open deal of the pair, customer, tenor and direction (the char, kept in Misc_Short1).
        [Fact]
        public void Check_Duplicate_Deals_MatchesTheDirectionInMiscShort1()
        {
            _b.Rows("DealsFX", "Deal_Pair,Cust_Pan,Misc_Short1,Deal_Status,FX_Opt_Soft_Tenor", "USD - THB,77,S,Open,1M");
            string deal = "<d:Amount>1000</d:Amount><d:CcyPair>USD - THB</d:CcyPair><d:CustomerPan>77</d:CustomerPan><d:DealDirection>{0}</d:DealDirection><d:SoftTenor>1M</d:SoftTenor><d:TradeDate>2026-12-15T09:00:00</d:TradeDate>";

            // The deal direction is a char in the data contract, so it travels as its numeric
            // code, given here as (int)'S'. The arranged deal keeps S in Misc_Short1, so only the
            // sell call matches.
            string sell = D("Check_Duplicate_Deals", "<DealDetails " + Fx + ">" + string.Format(deal, (int)'S') + "</DealDetails>");
            // The same deal as a buy, B, does not match the sell in Misc_Short1, so it is not a
            // duplicate.
            string buy = D("Check_Duplicate_Deals", "<DealDetails " + Fx + ">" + string.Format(deal, (int)'B') + "</DealDetails>");

            Assert.Contains("Check_Duplicate_DealsResult>true<", sell);
            Assert.Contains("Check_Duplicate_DealsResult>false<", buy);
            // The direction char is sent to the query as its letter.
            Assert.Contains("@Deal_Dir=S", _b.SqlOutput);
        }

        // The back office verification: true only for Y.
        [Fact]
        public void Check_Verify_TrueWhenTheDealIsVerified()
        {
            _b.Rows("DealsFX", "BO_Verified_YN,Deal_No", "Y,2600", "N,2601");

            // Deal 2600 is verified, Y, and deal 2601 is not, N, so the two reads answer true and
            // false.
            Assert.Contains("Check_VerifyResult>true<", D("Check_Verify", "<I_Deal_No>2600</I_Deal_No>"));
            Assert.Contains("Check_VerifyResult>false<", D("Check_Verify", "<I_Deal_No>2601</I_Deal_No>"));
        }

        // The quote validity times of an entity, of the deal type and channel given.
        [Fact]
        public void GetQuoteValidityTimeByDealType_FiltersByTypeAndChannel()
        {
            // Only the first row is SPOT and WEB for entity 1. Every other value is 90, so one
            // leaked row would put 90 in the answer.
            _b.Rows("Quote_Validity_Time_By_DealType", "EntityID:int,DealType,SpotRate_ValidityTime:bigint,SwapPoints_ValidityTime:bigint,Channel,RFQ_Time:bigint",
                "1,SPOT,30,45,WEB,60", "1,SPOT,90,90,APP,90", "1,FWD,90,90,WEB,90");

            string body = D("GetQuoteValidityTimeByDealType", "<I_strEntityID>1</I_strEntityID><I_strDealType>SPOT</I_strDealType><I_Channel>WEB</I_Channel>");

            Assert.Contains("SpotRate_ValidityTime>30<", body);
            Assert.Contains("SwapPoints_ValidityTime>45<", body);
            Assert.Contains("RFQ_Time>60<", body);
            // The test does not put 90 anywhere in the wanted row, so a single ">90<" in the
            // answer shows a wrong row came through.
            Assert.DoesNotContain(">90<", body);
        }

        // The threshold check: FALSE answers the procedure's reason and sequence.
        [Fact]
        public void Check_Threshold_FalseAnswersTheReasonAndSequence()
        {
            _b.Rows("USP_CheckThresholdForAmendCancel", "Reason,SequenceID:int,_ALLOW_THIS_ACTION", "Over threshold,6,FALSE");

            // The procedure's FALSE becomes false in the answer. The reason and sequence id come
            // from the same row.
            string body = D("Check_Threshold", "<ThresholdCheckReq " + Fx + "><d:ACTIONTYPE>AMEND</d:ACTIONTYPE><d:DEALNO>2600</d:DEALNO><d:LOGINID>ann</d:LOGINID></ThresholdCheckReq>");

            Assert.Contains("ThreshHoldStatus>false<", body);
            Assert.Contains("ThreshHoldReason>Over threshold<", body);
            Assert.Contains("SequenceID>6<", body);
            Assert.Contains("@ACTIONTYPE=AMEND", _b.SqlOutput);
        }

        // Procedures that answer true once they ran: verification (then its audit rows), audit rows, payment tokens, discarded
        // transactions; the next transaction number (the output plus one).
        [Fact]
        public void ProcedureCalls_VerifyAuditTokensDiscardAndNumbers()
        {
            // The verification procedure runs first, then an audit row under the request's mode,
            // AMEND.
            Assert.Contains("VerifyDealResult>true<", D("VerifyDeal", "<VerificationInput " + Fx + "><d:BO_Verified_By>ann</d:BO_Verified_By><d:BO_Verified_YN>Y</d:BO_Verified_YN><d:Deal_No>2600</d:Deal_No><d:Mode>AMEND</d:Mode></VerificationInput>"));
            // The audit takes a list of deals as one comma-separated value, with its mode first.
            Assert.Contains("InsertFXAuditTransactionDealsResult>true<", D("InsertFXAuditTransactionDeals", "<DealNo>2600,2601</DealNo><Mode>CANCEL</Mode>"));
            Assert.Contains("Generate_Payment_TokensResult>true<", D("Generate_Payment_Tokens", "<GeneratePaymentTokensReq " + Fx + "><d:ACTIONTYPE>PAY</d:ACTIONTYPE><d:DEALNO>2600</d:DEALNO><d:LOGINID>ann</d:LOGINID></GeneratePaymentTokensReq>"));
            Assert.Contains("MoveDiscardedTransactionsResult>true<", D("MoveDiscardedTransactions", "<moveDiscardedTransactionsdetails " + Fx
                + "><d:Action_Button_Name>Discard</d:Action_Button_Name><d:CS_TokenID>9</d:CS_TokenID><d:CS_dealNo>2600</d:CS_dealNo><d:login_Id>ann</d:login_Id></moveDiscardedTransactionsdetails>"));
            _b.Rows("usp_GenerateTransactionNumbers", "TransactionNumber:bigint", "1000");
            // The procedure's output 1000 plus one gives 1001.
            Assert.Contains("GenerateTransactionNumbersResult>1001<", D("GenerateTransactionNumbers", "<ProductType>FXPKG</ProductType><CountOfRecord>1</CountOfRecord>"));
            string sql = _b.SqlOutput;
            Assert.Contains("usp_FX_Post_Deal_Verification @Deal_No=2600 @BO_Verified_YN=Y", sql);
            Assert.Contains("usp_InsertFXAuditTransactionDeals @Mode=AMEND @DealNos=2600", sql);
            Assert.Contains("usp_InsertFXAuditTransactionDeals @Mode=CANCEL @DealNos=2600,2601", sql);
            Assert.Contains("USP_GeneratePaymentTokens @LOGINID=ann @ACTIONTYPE=PAY @DEALNO=2600", sql);
            Assert.Contains("USP_MoveDiscardedTransactions @CS_dealNo=2600 @login_Id=ann", sql);
            Assert.Contains("@Action_Button_Name=Discard @CS_TokenID=9", sql);
            Assert.Contains("usp_GenerateTransactionNumbers @PRODUCTTYPE=FXPKG @CountOfRecords=1", sql);
        }

        // The transaction numbers are drawn for the product and count asked for.
        [Fact]
        public void GenerateTransactionNumbers_PassesTheProductAndCount()
        {
            _b.Rows("usp_GenerateTransactionNumbers", "TransactionNumber:bigint", "1000");
            // Even with a count of 3, the answer is still the output plus one, 1001. Only the
            // count passed to the procedure changes.
            Assert.Contains("GenerateTransactionNumbersResult>1001<", D("GenerateTransactionNumbers", "<ProductType>FXSW</ProductType><CountOfRecord>3</CountOfRecord>"));
            Assert.Contains("usp_GenerateTransactionNumbers @PRODUCTTYPE=FXSW @CountOfRecords=3", _b.SqlOutput);
        }

        // The release: a deal released already is refused with its reason; another is released, then audited as RELEASE.
        [Fact]
        public void Update_ReleaseDetails_RefusesAReleasedDeal()
        {
            // Builds the same release request both times. Only the arranged Released_YN changes
            // between the two calls.
            string Release() => D("Update_ReleaseDetails", "<UpdateReldetails " + Fx + "><d:DealNo>2600</d:DealNo><d:Purpose_code>12</d:Purpose_code><d:Released_By>ann</d:Released_By>"
                + "<d:Released_YN>Y</d:Released_YN><d:deal_product>FXF</d:deal_product></UpdateReldetails><Reason/>");
            // The deal's misc row already says Y, so the release is refused.
            _b.Rows("DealsFX_Misc", "Released_YN", "Y");
            string refused = Release();
            // The table is arranged again with N, so the second release goes through.
            _b.Rows("DealsFX_Misc", "Released_YN", "N");
            string released = Release();

            Assert.Contains("Update_ReleaseDetailsResult>false<", refused);
            // The reason comes back through the Reason ref argument, which was sent empty.
            Assert.Contains("Reason>Deal is already released<", refused);
            Assert.Contains("Update_ReleaseDetailsResult>true<", released);
            string sql = _b.SqlOutput;
            Assert.Contains("SET Released_YN = @Released_YN", sql);
            // The release is audited under RELEASE for the deal number.
            Assert.Contains("usp_InsertFXAuditTransactionDeals @Mode=RELEASE @DealNos=2600", sql);
        }

        // RFQ writes: a dealer intervention request (answers the id that its own insert generated, read in the same batch: the
        // stand-in answers SELECT CAST(SCOPE_IDENTITY() ...) from the rows of CAST), the RFQ rows by table-valued rows (answers the
        // procedure's RFQ id), a promotion code looked up (its rows) and applied (its outputs).
        [Fact]
        public void RFQWrites_AndPromotionCodes()
        {
            // The table the dealer intervention insert writes to is arranged with RFQID 41. The
            // answer, though, must be 42, the id that the same batch reads back.
            _b.Rows("FX_RFQ_Dealer_Response", "RFQID:int", "41");
            _b.Rows("CAST", "RFQID:bigint", "42");
            // The Reason_To field is sent as 68, a char's numeric code. The answer is the id read
            // after the insert.
            Assert.Contains("InsertFX_RFQResult>42<", D("InsertFX_RFQ", "<DealerInterventionInputs " + Fx + "><d:CurrencyPair>USD - THB</d:CurrencyPair><d:CustID>77</d:CustID>"
                + "<d:DealDir>B</d:DealDir><d:RFQReq>Buy 1M</d:RFQReq><d:ReqTo>68</d:ReqTo><d:UserID>ann</d:UserID></DealerInterventionInputs>"));
            _b.Rows("usp_FXRFQ_Insert_Update", "RFQID", "R-77");
            // The RFQ rows go to the procedure as table-valued rows, and the pair must appear in
            // the SQL. The answer is the procedure's RFQID.
            Assert.Contains("RFQID>R-77<", D("InsertUpdateFXRFQ", "<RFQData " + Fx + "><d:RFQDetails><d:FR_Deal_Pair>EUR - THB</d:FR_Deal_Pair><d:FR_Quoted_At>2026-03-01T10:00:00</d:FR_Quoted_At>"
                + "<d:FR_Saved_At>2026-03-01T10:00:00</d:FR_Saved_At><d:FR_Valid_Till>2026-03-01T10:01:00</d:FR_Valid_Till></d:RFQDetails></RFQData>"));
            _b.Rows("USP_PromotionCode", "Code,ID:bigint,Spread,SuccessfulYN,FailedReason", "SUMMER,3,0.1,Y,");
            // Builds the promotion request for a mode. Bank_Dir 66 is the direction char sent as
            // its code.
            string Promo(string mode) => D("Get_Apply_Promotion_Code", "<PromoCodeReq " + Fx + "><d:Bank_Dir>66</d:Bank_Dir><d:CCY_Pair>USD - THB</d:CCY_Pair><d:CustomerId>77</d:CustomerId>"
                + "<d:Product>FXF</d:Product></PromoCodeReq><promomode>" + mode + "</promomode>");
            // GET answers the promotion code row.
            Assert.Contains("Code>SUMMER<", Promo("GET"));
            // APPLY answers the procedure's outputs, including the spread 0.1.
            Assert.Contains("Spread>0.1<", Promo("APPLY"));
            string sql = _b.SqlOutput;
            Assert.Contains("@RFQReq=Buy 1M", sql);
            Assert.Contains("SELECT CAST(SCOPE_IDENTITY() AS BIGINT) AS RFQID", sql);
            Assert.Contains("EUR - THB", sql);
            Assert.Contains("@Mode=GET", sql);
            Assert.Contains("@Mode=APPLY", sql);
        }

        // Audit and positions: a login's RFQ audit of a date range, a deal's audit trail (procedure), the spot positions (two
        // reads of the simulation procedure).
        [Fact]
        public void AuditAndPositions()
        {
            _b.Rows("FX_RFQ", "Deal_No,Login_ID,Deal_Pair", "2600,ann,USD - THB");
            // The audit range is written into the query as two literal dates, each converted to a
            // date. The login is the other filter.
            Assert.Contains("Deal_Pair>USD - THB<", D("GetAuditData", "<LoginID>ann</LoginID><StartDate>2026-03-01T00:00:00</StartDate><EndDate>2026-03-31T00:00:00</EndDate>"));
            _b.Rows("USP_GetFXDealAuditTrailData", "ID:bigint,FXType,Deal_Dir", "1,FXF,B");
            // The trail procedure is given the deal and the status LIVE as its mode.
            Assert.Contains("FXType>FXF<", D("GetAuditTrailData", "<DealNo>2600</DealNo><status>LIVE</status>"));
            _b.Rows("usp_GetPositionTransferSimulation", "pair,Direction,Amount,Rate", "USD - THB,B,1000,34.5");
            // A Spot position type runs the simulation procedure twice, as SpotCcy and as SpotUSD.
            // The answer holds both, and each carries the arranged rate.
            string positions = D("GetPostions", "<TradeID>2600</TradeID><PositionType>Spot</PositionType>");
            Assert.Contains("SpotUSD>", positions);
            Assert.Contains("Rate>34.5<", positions);
            string sql = _b.SqlOutput;
            Assert.Contains("between Convert(Date,'01-Mar-2026') AND Convert(Date,'31-Mar-2026')", sql);
            Assert.Contains("USP_GetFXDealAuditTrailData @DealNo=2600 @Mode=LIVE", sql);
            Assert.Contains("@PositionType=SpotCcy", sql);
            Assert.Contains("@PositionType=SpotUSD", sql);
        }

        // Rate sets and officers: a rate set by id and by name, the credit officers of an industry code and of an entity, the
        // users of a group, the counterparties, a customer's settlement limits.
        [Fact]
        public void RateSetsOfficersUsersAndCounterparties()
        {
            _b.Rows("FX_RateSet_Master", "FXRateSet_Id:bigint,FXRateSet_DisplayName,FXRateSet_Name,RateType", "8,Counter Rates,COUNTER,TT");
            // The rate set read by id and the read by name both answer from the same master row.
            Assert.Contains("FXRateSet_Name>COUNTER<", D("Get_Rate_Set_Data", "<Rate_SetID>8</Rate_SetID>"));
            Assert.Contains("FXRateSet_DisplayName>Counter Rates<", D("GetRateSetDataFromRateSetName", "<RateSetName>COUNTER</RateSetName>"));
            _b.Rows("credit_officer", "Officer_Code,Eng_Name,OfficerDisplayName", "AB123,Somchai,Somchai | Retail");
            // The industry code AB matches officer codes that start with AB, through a LIKE with a
            // trailing wildcard.
            Assert.Contains("Eng_Name>Somchai<", D("GetRMOffoiderDetails", "<IndustryCode>AB</IndustryCode><EntityID>3</EntityID>"));
            Assert.Contains("OfficerDisplayName>Somchai | Retail<", D("GetRMOfficerWithIndustryCode", "<EntityId>3</EntityId>"));
            _b.Rows("login", "UserID,UserGroup,Login_Entity_Id,U_Id", "ann,DEALERS,3,DEALERS");
            // The users of a group are matched on U_Id.
            Assert.Contains("UserID>ann<", D("GetUsersFromGroup", "<UserGroupName>DEALERS</UserGroupName><EntityID>3</EntityID>"));
            _b.Rows("Price_Provider", "PP_ID:bigint,PP_Name,PP_Code", "4,Bank A,BKA");
            // Only active price providers are listed as counterparties.
            Assert.Contains("PP_Name>Bank A<", D("GetCounterpartyData", ""));
            _b.Rows("Counterparty_Settlement", "CustomerID:bigint,CustomerName,Entity_ID", "77,Acme,3");
            // An empty customer id adds no customer filter, so the DoesNotContain check below
            // holds.
            Assert.Contains("CustomerName>Acme<", D("GetCounterPartyLimit", "<CustomerId></CustomerId><FromDate>2026-03-01</FromDate><ToDate>2026-03-31</ToDate><Entityid>3</Entityid>"));
            string sql = _b.SqlOutput;
            Assert.Contains("@Rate_SetID=8", sql);
            Assert.Contains("@RateSetName=COUNTER", sql);
            Assert.Contains("Officer_Code like @IndustryCode + '%'", sql);
            Assert.Contains("Industry_Description", sql);
            Assert.Contains("U_Id = @Group", sql);
            Assert.Contains("PP.PP_ActiveYN = 'Y'", sql);
            Assert.DoesNotContain("AND CustomerID = @CustomerID", sql);
        }

        // Past due and business exceptions: the past due deals (ALL adds no filter), a rolled-over deal's parent, the business
        // exceptions of deals, the take-up and past due checks (counts), the overdue count (ref value), the overdue cost
        // (amount x charge x days), the carry costs and a pair's carry history; the past due trades read (UDT_FXDeal) sends
        // its deal number.
        [Fact]
        public void PastDueReads()
        {
            _b.Rows("VW_PastDueDealDetail", "Deal_No:bigint,Deal_Pair,Entity_ID", "2600,USD - THB,3");
            // The customer ALL and the direction ALL add no filter, but the pair does, so the read
            // filters by pair alone.
            Assert.Contains("Deal_No>2600<", D("Get_PastDueDealDetail", "<EntityID>3</EntityID><CustomerID>ALL</CustomerID><Pair>USD - THB</Pair><Direction>ALL</Direction>"));
            _b.Rows("DealsFx", "SequenceNo:int,ParentDeal_No:bigint,Fwd_Contract_No,RollOverType", "1,2500,FC1,Market");
            // The rolled-over deal's parent comes from a self-join of the deals on the parent
            // reference.
            Assert.Contains("RollOverType>Market<", D("Get_RollOverTypeDealsDetails", "<LoadId>2600</LoadId>"));
            _b.Rows("VW_DealBusinessException", "Id:bigint,Deal_No:bigint,Direction,EntityID", "1,2600,B,3");
            // The business exceptions take the comma-separated deals through ParmsToList, together
            // with the entity.
            Assert.Contains("Direction>B<", D("GetBusinessExceptions", "<Req " + Fx + "><d:EntityID>3</d:EntityID><d:DealNo>2600,2601</d:DealNo></Req>"));
            _b.Rows("dealsfx", "ActiveYN_Flag,Deal_No", "Y,2600");
            // Both checks count rows for the deal, and one active row is enough to make each
            // answer true.
            Assert.Contains("ISTakenupResult>true<", D("ISTakenup", "<Deal_no>2600</Deal_no>"));
            Assert.Contains("ISPastDueDealResult>true<", D("ISPastDueDeal", "<Deal_no>2600</Deal_no>"));
            _b.Rows("DealsFX", "Deal_No", "2600", "2601");
            // The count comes from the number of rows: two deals give 2 in the OverduetradesCount
            // ref argument, while the 0 sent in is ignored.
            Assert.Contains("OverduetradesCount>2<", D("GetOverDueTradeForTOD", "<Bank_Direction>Buy</Bank_Direction><DealPair>USD - THB</DealPair><CustId>77</CustId><OverduetradesCount>0</OverduetradesCount>"));
            _b.Rows("Common_Data", "OverDueCost,Misc1", "0.5,USD - THB");
            // The pair code carries a trailing space, and the SQL check below shows it is trimmed.
            // The cost is 1000 × 0.5 × 3 days = 1500.
            Assert.Contains("GetOverDueCostResult>1500<", D("GetOverDueCost", "<PairCode>USD - THB </PairCode><Amount>1000</Amount><NumberOfDays>3</NumberOfDays>"));
            _b.Rows("PAIROVERNIGHTCARRY", "CODE,CARRYCOST:decimal,ACTIVE_YN", "USD - THB,0.5,Y");
            // The carry costs read also writes. An INSERT INTO appears in the SQL while it answers
            // the active pair's carry cost.
            Assert.Contains("CARRYCOST>0.5<", D("GetpastDueCost", "<LoginId>ann</LoginId>"));
            _b.Rows("PAIROVERNIGHTHISTORY", "PAIR_History,CARRYCOST_History:decimal,Firm_YN", "USD - THB,0.5,Y");
            Assert.Contains("Firm_YN>Y<", D("GetpastDueCostHistory", "<Pair_request>USD - THB</Pair_request>"));
            string sql = _b.SqlOutput;
            Assert.Contains("AND Deal_Pair=@Pair", sql);
            Assert.DoesNotContain("CUST_PAN=@CustomerID", sql);
            Assert.Contains("ON DF1.Parent_Ref_DealsFX = DF2.Deal_No", sql);
            Assert.Contains("ParmsToList(@DealNo, ',')", sql);
            Assert.Contains("@DealPair=USD - THB @CustId=77 @Bank_Direction=Buy", sql);
            Assert.Contains("@PairCode=USD - THB", sql);
            Assert.Contains("INSERT INTO", sql);
            Assert.Contains("@Pair_request=USD - THB", sql);
            // The past due trades read is called only for its SQL. The deal number 2700 must be
            // sent as @DealNo.
            D("GetPastDueTrades", "<LoadId>2700</LoadId>");
            Assert.Contains("@DealNo=2700", _b.SqlOutput);
        }

        // Swap points and tenors: ON plus TN points of the cover set (each by its point shift), a tenor's days, the days of the
        // quoted soft maturities.
        [Fact]
        public void SwapPointsAndTenorDays()
        {
            // The O/N and T/N ask points are 10 and 20, each with a point shift of 1. The expected
            // 3 equals (10 + 20) / 10.
            _b.Rows("RatesSwapPoints", "RSP_Pointshift:bigint,RSP_Ask_Points:decimal,RSP_TenorCode", "1,10,O/N", "1,20,T/N");
            Assert.Contains("Get_ON_TN_Swap_PointsResult>3<", D("Get_ON_TN_Swap_Points", "<Direction>Buy</Direction><Pair>USD - THB</Pair><EntityID>3</EntityID>"));
            _b.Rows("RatesSwapPoints", "RSP_TenorDays:int", "30");
            // The tenor's days are the 30 of the swap points row, and the tenor code goes out as
            // @I_TenorCode.
            Assert.Contains("GetTenorDaysResult>30<", D("GetTenorDays", "<CurrencyPair>USD - THB</CurrencyPair><TenorCode>1M</TenorCode><BankBaseCcy>THB</BankBaseCcy><EntityID>3</EntityID>"));
            _b.Rows("Common_Data", "RSP_TenorDays:int", "7", "30");
            // The regular expression requires the 7 to come before the 30, so the answer keeps the
            // rows' order.
            Assert.Matches(">7<.*>30<", D("Get_Quoted_Soft_Maturity_For_All_Tenors", "<Pair>USD - THB</Pair>"));
            string sql = _b.SqlOutput;
            // The swap points are read from the cover set, named CoverPlain, for the O/N and T/N
            // tenors only.
            Assert.Contains("@SwapPointsCode=CoverPlain", sql);
            Assert.Contains("RSP_TenorCode in ('O/N','T/N')", sql);
            Assert.Contains("@I_TenorCode=1M", sql);
        }

        // Personal settings: the login's defaults, with the main RM of the saved customer.
        [Fact]
        public void GetAllDefaultPersonalSettingsInfo_AddsTheCustomersMainRM()
        {
            // The saved customer's Pan, 77, is what the main RM read is keyed by.
            _b.Rows("PersonalSettings", "DepoCcy,AltCcy,Tenor,Notional,CustomerName,Pan:bigint,DealingRM,Book,DealerID:bigint,BookID:bigint,Product", "USD,THB,1M,1000,Acme,77,,Main,4,3,FXF");
            _b.Rows("CustomerDetails", "MainRM,MainRMId:bigint", "Rita,5");

            string body = D("GetAllDefaultPersonalSettingsInfo", "<LoginID>ann</LoginID><ObjectName>FXTRDE</ObjectName>");

            Assert.Contains("CustomerName>Acme<", body);
            Assert.Contains("MainRM>Rita<", body);
            Assert.Contains("MainRMId>5<", body);
            // The main RM lookup sends the login first, then the saved customer's Pan.
            Assert.Contains("@LoginID=ann @sCustomerID=77", _b.SqlOutput);
        }

        // The regulatory limit check: the procedure's outputs make the answer.
        [Fact]
        public void Check_Update_RegulatoryLimit_AnswersTheOutputs()
        {
            _b.Rows("usp_Check_Update_Regulatory_Limit", "Template_Id:bigint,Field_Name,SuccessfulYN,FailedReason,UserGroup", "31,Notional,N,Over limit,APPROVERS");

            // BankDirection 66 is the char B sent as its code, and it reaches the procedure as B.
            // UpdateYN 89 is Y the same way.
            string body = D("Check_Update_RegulatoryLimit", "<RegulatoryIns xmlns:d='http://schemas.datacontract.org/2004/07/PelroRio.Services.DealEntry.FX'><d:BankDirection>66</d:BankDirection>"
                + "<d:BizDate>2026-03-01</d:BizDate><d:CcyPair>USD - THB</d:CcyPair><d:DealEvent>NEW</d:DealEvent><d:LoginID>ann</d:LoginID><d:MaturityDate>2026-04-01</d:MaturityDate>"
                + "<d:Product>FXF</d:Product><d:PurposeCode>12</d:PurposeCode><d:SpotDate>2026-03-03</d:SpotDate><d:TradeDate>2026-03-01</d:TradeDate><d:UpdateYN>89</d:UpdateYN></RegulatoryIns>");

            Assert.Contains("FailedReason>Over limit<", body);
            // The procedure's Template_Id comes back in the answer's TemplateID member.
            Assert.Contains("TemplateID>31<", body);
            Assert.Contains("UserGroup>APPROVERS<", body);
            Assert.Contains("usp_Check_Update_Regulatory_Limit @Bank_Direction=B @ccy_pair=USD - THB", _b.SqlOutput);
        }

        // Costs only: the misc row's costs (with the settlement account when given), not the deal's rate.
        [Fact]
        public void Update_DealDetails_OnlyCostsLeavesTheRate()
        {
            // With OnlyCosts true, only the misc row's costs are written. The settlement account
            // is given, so it is appended to that SET.
            string body = D("Update_DealDetails", "<OnlyCosts>true</OnlyCosts><DealData xmlns:d='http://PelroRio/DataContracts/09/MAR/2018/DealDetailsDTO'><d:Deal_No>2600</d:Deal_No>"
                + "<d:Cost_Currency>THB</d:Cost_Currency><d:Applied_Reason>Hedge</d:Applied_Reason><d:Applied_Reason_Others>x</d:Applied_Reason_Others><d:Customer_SettlementCcy>THB</d:Customer_SettlementCcy>"
                + "<d:Cover_SettlementCcy>THB</d:Cover_SettlementCcy><d:Standard_SettlementCcy>THB</d:Standard_SettlementCcy><d:Settlement_Account>001-2</d:Settlement_Account></DealData>");

            Assert.Contains("Update_DealDetailsResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(",Settlement_Account= @Settlement_Account", sql);
            Assert.Contains("@Settlement_Account=001-2", sql);
            // The deal's rate update is the branch OnlyCosts skips, so its SET must not appear.
            Assert.DoesNotContain("SET Deal_Rate=@Cust_Rate", sql);
        }

        // The parent of a settlement: a deal's parent of no amount left is answered when its children are settled (each read
        // gets a row's first column: the parent's row answers its amount, 0; the counts are equal).
        [Fact]
        public void GetParentRefSettledCount_AnswersTheParent()
        {
            // Deal 2600's parent is 2500, and 2500's own row, which has parent 0, answers 0 as the
            // amount that is left.
            _b.Rows("DealsFX", "Parent_Ref_DealsFX,DEAL_NO", "2500,2600", "0,2500");

            string body = D("GetParentRefSettledCount", "<_iParentRefSettledCountRequest " + Fx + "><d:Deal_No>2600</d:Deal_No></_iParentRefSettledCountRequest>");

            Assert.Contains("Parent_Ref_DealsFX>2500<", body);
            Assert.Contains("Success>true<", body);
            Assert.Contains("AND DFM_SettledYN = 'Y'", _b.SqlOutput);
        }

        // The cancel status: true while a split child (or the cover deal) is active.
        [Fact]
        public void Check_Cancel_Status_TrueWhileASplitChildIsActive()
        {
            // An active split child of 2600 makes the cancel status true.
            _b.Rows("DealsFX", "ActiveYN_Flag,Parent_Ref_DealsFX,Reason_Code", "Y,2600,Split");
            string active = D("Check_Cancel_Status", "<DealNo>2600</DealNo>");
            // The same child made inactive, arranged again, makes the status false.
            _b.Rows("DealsFX", "ActiveYN_Flag,Parent_Ref_DealsFX,Reason_Code", "N,2600,Split");
            string inactive = D("Check_Cancel_Status", "<DealNo>2600</DealNo>");

            Assert.Contains("Check_Cancel_StatusResult>true<", active);
            Assert.Contains("Check_Cancel_StatusResult>false<", inactive);
            // The child match keys on the parent and on the Split reason, which the query writes
            // as rEASON_cODE.
            Assert.Contains("where Parent_Ref_DealsFX = @DealNo AND rEASON_cODE = 'Split'", _b.SqlOutput);
        }
    }
}
