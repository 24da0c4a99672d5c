using Xunit;

namespace BackEnd.Tests
{
    /// <summary>084_PelroRio: SrvUCPQEN, the product (note) screens' reads and writes (SOAP; a table comes back in its ref argument).</summary>
    [Collection("BackEnd")]
    public class PelroRioSrvUCPQENTests
    {
        private readonly BackEndFixture _b;

        public PelroRioSrvUCPQENTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>Calls an operation of one of the part's SOAP services; it must answer 200.</summary>
        internal static string Call(BackEndFixture b, string service, string contract, string operation, string body)
        {
            var (status, answer) = b.Soap(b.Address("084_PelroRio", service), contract, operation, body);
            Assert.True(status == System.Net.HttpStatusCode.OK, operation + ": " + answer);
            return answer;
        }

        private string Q(string operation, string body) => Call(_b, "SrvUCPQEN", "ISrvUCPQEN", operation, body);

        // A visit with no earlier one adds the product's likes row and the visit under the highest PL_Id; the like state and the counts.
        [Fact]
        public void Likes_VisitLikeStateAndCounts()
        {
            _b.Rows("Product_Likes", "Type_VL,MAXVAL:int,Note_Master_Id,Login_ID", "L,7,5,ann");

            Assert.Contains("DB_Update_Visit_CountResult>Success<", Q("DB_Update_Visit_Count", "<Note_Master_Id>6</Note_Master_Id><I_Login_Id>bob</I_Login_Id>"));
            string state = Q("DB_ChkLike_Dislike_Products", "<Note_Master_Id>5</Note_Master_Id><I_Login_Id>ann</I_Login_Id>");
            string counts = Q("DB_Get_Visit_Likes_Count", "<Note_Master_Id>5</Note_Master_Id>");

            Assert.Contains("Result>Success<", state);
            Assert.Contains("Alreday Liked", state);
            Assert.Contains("DB_Get_Visit_Likes_CountResult>Success<", counts);
            string sql = _b.SqlOutput;
            Assert.Contains("7,@I_Login_Id,'V',getdate())", sql);
            Assert.Contains("@Note_Master_Id=6", sql);
        }

        // Reads of Note_Master by one key: the note, its children by reference, by ISIN, the view with scheme and template, the FX XML, the recommend flag.
        [Fact]
        public void NoteMasterReads_ByTheirKey()
        {
            _b.Rows("note_master", "Note_Master_Id:int,Reference_Number,ISIN,FX1,Recommend_YN,Product_Name", "41,R41,XS41,<fx/>,Y,Alpha", "42,R42,XS42,,N,Beta");

            Assert.Contains("Alpha", Q("Get_Note_ID", "<noteid>41</noteid>"));
            Assert.Contains("Beta", Q("GetChildProducts", "<isin_no>R42</isin_no>"));
            Assert.Contains("Beta", Q("Get_ISIN", "<investment_code>XS42</investment_code>"));
            Assert.Contains("Alpha", Q("Get_Scheme_Code_View", "<tempalte_id_View>41</tempalte_id_View>"));
            Assert.Contains("Show_FX_XMLResult>Success<", Q("Show_FX_XML", "<Note_ID>41</Note_ID>"));
            string recommend = Q("Check_Recommend", "<notemasteriad>42</notemasteriad>");
            Assert.Contains("Recommend_YN>N<", recommend);
            Assert.DoesNotContain("Alpha", recommend);
            string sql = _b.SqlOutput;
            Assert.Contains("@noteid=41", sql);
            Assert.Contains("@isin_no=R42", sql);
            Assert.Contains("@investment_code=XS42", sql);
            Assert.Contains("NM.Note_Master_Id =@tempalte_id_View", sql);
        }

        // The remark and name updates are read as tables: an UPDATE returns none, so they answer Db_No_Data after sending it.
        [Fact]
        public void RemarkAndNameUpdates_SendTheirValues()
        {
            Assert.Contains("Update_RemarkResult>Db_No_Data<", Q("Update_Remark", "<Note_Id>41</Note_Id><Remark>ok</Remark>"));
            Assert.Contains("Update_TempalteNameResult>Db_No_Data<", Q("Update_TempalteName", "<TemplateName>Gamma</TemplateName><notemasteriad>41</notemasteriad>"));
            Assert.Contains("Update_PRDCPY_RemarkResult>Db_No_Data<", Q("Update_PRDCPY_Remark", "<Note_Id>41</Note_Id><Remark>fine</Remark><username>ann</username><modify_time>2026-01-02</modify_time>"));
            Assert.Contains("Update_RecommendResult>Success<", Q("DB_Update_Recommend", "<Note_Id>41</Note_Id><recommend>Y </recommend>"));
            string sql = _b.SqlOutput;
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
            _b.Rows("Scheme_Codes", "Scheme_Code:int,Scheme_Alias,Active_YN", "3,FXO,Y");
            _b.Rows("Product_Group_Master", "PGM_Product_Group_Code,PGM_Product_Group_Name,PGM_Product_Group_Rating,PGM_Product_Group_ActiveYN_Flag", "G1,Growth,4,Y");

            Assert.Contains("Scheme_Alias>FXO<", Q("Get_Scheme_Code", ""));
            Assert.Contains("PGM_Product_Group_Code>G1<", Q("Get_ProductGroup", ""));
            Assert.Contains("PGM_Product_Group_Rating>4<", Q("Get_Product_Rating", "<GroupName>Growth</GroupName>"));
            Assert.Contains("@GroupName=Growth", _b.SqlOutput);
        }

        // Reads of a template's settings by its id: sub-templates, control defaults, price provider and image fields, functions
        // (of a scheme alias too), visibility, intersection mapping, custom tabs, and the UDF list as JSON.
        [Fact]
        public void TemplateReads_ByTemplateId()
        {
            _b.Rows("Template_Override_Master", "TOM_Template_ID:int,TOM_Name", "12,Sub A");
            _b.Rows("Note_Template_Default", "NTD_Template_ID:int,NTD_Currency", "12,HKD");
            _b.Rows("UDF_META_DATA", "Template_ID:int,Field_Name,Field_Display_Name", "12,PP1,Provider", "12,IMG,Logo");
            _b.Rows("UCP_Function_Definition", "UFD_Template_ID:int,UFD_Function_Name,UFD_Scheme_Alias", "12,fnStrike,ELN");
            _b.Rows("Template_Master", "Template_ID:int,Template_Code", "12,TPL12");
            _b.Rows("UCP_Intersection_Mapping", "Template_ID:int,Field_Name", "12,Notional");
            _b.Rows("UCP_CustomTab", "CT_Template_Id:int,CT_Name", "12,Fees");

            Assert.Contains("TOM_Name>Sub A<", Q("Get_SubTemplate", "<strTemplateId>12</strTemplateId>"));
            Assert.Contains("NTD_Currency>HKD<", Q("Fill_Control_Parameters", "<TemplateID>12</TemplateID>"));
            Assert.Contains("Field_Name>PP1<", Q("Get_Price_Provider", "<template_id_PP>12</template_id_PP>"));
            Assert.Contains("Field_Name>IMG<", Q("DB_Get_Image", "<template_id_image>12</template_id_image>"));
            Assert.Contains("UFD_Function_Name>fnStrike<", Q("DB_GetFunctionDescription", "<strTemplateId>12</strTemplateId><strSchemeAlias>ELN</strSchemeAlias>"));
            Assert.Contains("Template_Code>TPL12<", Q("ChkFieldVisibleYN", "<TemplateID>12</TemplateID>"));
            Assert.Contains("Field_Name>Notional<", Q("ChkIntersction", "<TemplateID>12</TemplateID>"));
            Assert.Contains("CT_Name>Fees<", Q("Get_TabDetails", "<intTemplateId>12</intTemplateId>"));
            Assert.Contains("DB_Get_UDFDATAResult>[['12',PP1],['12',IMG]]<", Q("DB_Get_UDFDATA", "<templateID>12</templateID><UDFsearch>o</UDFsearch>"));
            string sql = _b.SqlOutput;
            Assert.Contains("@strTemplateId=12", sql);
            Assert.Contains("AND UFD_Scheme_Alias=@strSchemeAlias", sql);
            Assert.Contains("and Report_Sequence >= 81 and Report_Sequence <= 101", sql);
            Assert.Contains("AND Field_Display_Name like '%' + @UDFsearch + '%'", sql);
        }

        // The templates of a scheme: the query's parameter is the scheme id that the call gives.
        [Fact]
        public void Get_Template_Code_ReadsTheTemplatesOfTheScheme()
        {
            _b.Rows("Template_Master", "Template_Code,ST_Scheme_Code:int", "TPL1,4", "TPL2,5");

            string body = Q("Get_Template_Code", "<tempalte_id_View>4</tempalte_id_View>");

            Assert.Contains("Get_Template_CodeResult>Success<", body);
            Assert.Contains("Template_Code>TPL1<", body);
            Assert.DoesNotContain("TPL2", body);
        }

        // Lists: denomination currencies, price providers, entities, product plans, RMs, series numbers, a UDF type's values (books).
        [Fact]
        public void ListReads()
        {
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
            Assert.Contains("Code>FX Book<", Q("DB_GetUDF_Values", "<I_strType>book</I_strType><I_strSubType></I_strSubType><entity_id>1</entity_id>"));
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE entity_code NOT LIKE '%Sys%'", sql);
            Assert.Contains("Upper(PM_Object_Type)= 'PLAN'", sql);
            Assert.Contains("where BookActivationFlag=1 order by Code", sql);
        }

        // Reads by a key of their own: a note's product name, its reference, its whole row, a plan's id, a quote's prices, a template
        // table's row and last serial numbers, the best bid of a pair, the next value of a field, a function's rows.
        [Fact]
        public void KeyedReads()
        {
            _b.Rows("note_master", "Note_Master_Id:int,Product_Name,Reference_Number", "51,Delta,R51");
            _b.Rows("Plan_Master", "PM_ID:int,PM_Plan_Name", "8,Silver");
            _b.Rows("ELN", "Sr_No:int,PP1_Price", "15,98.5");
            _b.Rows("FXT", "Sr_No:int,Template_ID:int,Strike", "16,12,1.25");
            _b.Rows("ratesspotbidask", "SpotBidQuote:decimal", "34.5");
            _b.Rows("Deals", "MAXVAL:int", "40");
            _b.Rows("fnLevels", "Level:int", "7");

            Assert.Contains("Product_Name>Delta<", Q("Get_Product_Name", "<note_master_code>51</note_master_code>"));
            Assert.Contains("Reference_Number>R51<", Q("DB_Get_RefNO", "<investment_code>R51</investment_code><note_id>51</note_id>"));
            Assert.Contains("DB_Insert_UCPStartToEndResult>Success<", Q("DB_Insert_UCPStartToEnd", "<sNMID>51</sNMID>"));
            Assert.Contains("PM_ID>8<", Q("Get_PM_ID", "<Plan_Name>Silver</Plan_Name>"));
            Assert.Contains("PP1_Price>98.5<", Q("DB_CheckForAllPrice", "<strQuote_ID>15</strQuote_ID>"));
            Assert.Contains("Strike>1.25<", Q("Get_Data_FromUDF", "<strTableName>FXT</strTableName><intTemplateID>12</intTemplateID><Sr_No>16</Sr_No>"));
            Assert.Contains("Sr_No>16<", Q("Get_Sr_No", "<strTableName>FXT</strTableName>"));
            Assert.Contains("dblRate>34.5<", Q("db_GetRate", "<strAsset1>USD</strAsset1><dblRate>0</dblRate>"));
            Assert.Contains("GetNextValueResult>41<", Q("GetNextValue", "<I_strTable>Deals</I_strTable><I_strField>Sr_No</I_strField>"));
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
            _b.Rows("USP_MultiProduct_Save", "Note_Master_ID:int,O_errOut", "61,");
            _b.Rows("Get_Strategy_Template_Name_MULTI", "Strategy_Name", "Bull Spread");
            _b.Rows("usp_GetEligibleCustomerForProduct", "CustomerName", "Acme");

            string product = Q("Insert_ProductDetails_StoreProc", "<I_strXML>&lt;x/&gt;</I_strXML><mode></mode><I_strNoteMasterID>0</I_strNoteMasterID><O_strError></O_strError>");
            Assert.Contains("Insert_ProductDetails_StoreProcResult>Success<", product);
            Assert.Contains("I_strNoteMasterID>61<", product);
            Assert.Contains("Result>Success<", Q("DB_Update_UpdateDealsFXUDFS_StoreProc", "<intTemplate_id>12</intTemplate_id><intSrNo>16</intSrNo><strUdfType>FX</strUdfType><intDeal_no>3900</intDeal_no><strLoginId>ann</strLoginId>"));
            Assert.Contains("O_StrTemplate_Name>Bull Spread<", Q("Update_Template_Name_StoreProc", "<I_strNoteMasterID>61</I_strNoteMasterID><deal_input>web</deal_input><O_StrTemplate_Name></O_StrTemplate_Name>"));
            Assert.Contains("CustomerName>Acme<", Q("Get_CustomerDetails_StoreProc", "<I_strNoteMasterID>61</I_strNoteMasterID><entityid>1</entityid>"));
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
            Assert.Contains("Insert_SeriesNoResult>Db_No_Data<", Q("Insert_SeriesNo", "<Note_Id>41</Note_Id><series_no>S-10</series_no>"));
            Assert.Contains("Insert_FX_XMLResult>Success<", Q("Insert_FX_XML", "<Note_ID>41</Note_ID><XML_String>&lt;fx/&gt;</XML_String>"));
            Assert.Contains("DB_Verify_ProdResult>Success<", Q("DB_Verify_Prod", "<Note_Master_id>41</Note_Master_id><Uname>ann</Uname><launchby>bob</launchby><Verified_At>2026-03-02</Verified_At>"));
            Assert.Contains("Insert_Product_PlanResult>Success<", Q("Insert_Product_Plan", "<Note_Id>41</Note_Id><plan_name>Gold</plan_name><Parent_PM_Id>3</Parent_PM_Id>"));
            Assert.Contains("DB_Insert_DataResult>Success<", Q("DB_Insert_Data", "<strTableName>FXT</strTableName><intTemplateID>12</intTemplateID><P_strUseMetaDataFieldsInExcel>N</P_strUseMetaDataFieldsInExcel>"
                + "<strFieldsName>Strike,Pairs</strFieldsName><strValues>1.3,'USD**THB'</strValues><btnUpdate>true</btnUpdate><sr_no>16</sr_no>"));
            Assert.Contains("Insert_Intersection_DataResult>Success<", Q("Insert_Intersection_Data", "<strTableName>FXT</strTableName><intTemplateID>12</intTemplateID><P_strUseMetaDataFieldsInExcel>N</P_strUseMetaDataFieldsInExcel>"
                + "<strFieldsName>Product_Name,Template_Sr_No,Remarks</strFieldsName><strValues>'Eta',16,'x'</strValues><btnUpdate>true</btnUpdate>"));
            Assert.Contains("DB_IsIdentitySetResult>false<", Q("DB_IsIdentitySet", "<tablename>FXT</tablename><fieldname>Sr_No</fieldname>"));
            string sql = _b.SqlOutput;
            Assert.Contains("@series_no=S-10 @Note_Id=41", sql);
            Assert.Contains("set FX1= @XML_String", sql);
            Assert.Contains("SET Verify_YN_Flag='Y' , Launched_by=@launchby", sql);
            Assert.Contains("@launchby=bob @Verified_At=2026-03-02", sql);
            Assert.Contains("@Note_Id=41 @plan_name=Gold @Parent_PM_Id=3", sql);
            Assert.Contains("Pairs ='USD,THB'", sql);
            Assert.Contains("@sr_no=16", sql);
            Assert.Contains("WHERE Template_Sr_No = @strSerialNo", sql);
            Assert.Contains("@strSerialNo=16", sql);
            Assert.Contains("@TableName=FXT @FieldName=Sr_No", sql);
        }

        // A like or dislike of a product already visited updates its likes row and the login's detail row.
        [Fact]
        public void LikeAndDislike_OfAVisitedProduct()
        {
            _b.Rows("Product_Likes", "PL_Id:int,Note_Master_ID,Login_Id,Number_Of_Likes", "9,41,ann,0");
            _b.Rows("Product_Like_Details", "PL_Id:int,Login_ID", "9,ann");

            Assert.Contains("DB_Like_ProductResult>Success<", Q("DB_Like_Product", "<Note_Master_Id>41</Note_Master_Id><I_Login_Id>ann</I_Login_Id>"));
            Assert.Contains("DB_Dis_Like_ProductResult>Success<", Q("DB_Dis_Like_Product", "<Note_Master_Id>41</Note_Master_Id><I_Login_Id>ann</I_Login_Id>"));
            string sql = _b.SqlOutput;
            Assert.Contains("set Number_Of_Likes='1'", sql);
            Assert.Contains("set Type_VL='L'", sql);
            Assert.Contains("set Number_Of_Likes='0'", sql);
            Assert.Contains("set Type_VL='DL'", sql);
            Assert.Contains("@PL_Id=9", sql);
        }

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
            _b.Rows("Note_Master", "Template_ID:int,Note_Master_Id:int", "12,41");
            _b.Rows("Rule_Master", "MAXVAL:int,rm_id:int,EventName,RM_Note_Master_ID:int", "20,20,COUPON,41");
            _b.Rows("Rule_Schedule", "MAXVAL:int,Schedule_Date", "70,02-Apr-2026");
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");

            string body = Q("DB_Insert_Rule_Master_Data", "<I_strTemplate_ID>0</I_strTemplate_ID><I_strDescription>Coupons</I_strDescription><I_strRuleLevel>NOTE</I_strRuleLevel><I_strUser>ann</I_strUser>"
                + "<I_strNote_Master_ID>41</I_strNote_Master_ID><I_strEvent>COUPON</I_strEvent><I_strFrequency>1M</I_strFrequency><I_startDate>02-Mar-2026</I_startDate><I_EndDate>02-Mar-2027</I_EndDate><I_OffDays>2</I_OffDays>" + RuleRows);
            Assert.Contains("DB_Insert_Rule_Master_DataResult>Success<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@I_strTemplate_ID=12 @I_strDescription=Coupons", sql);
            Assert.Contains("SELECT MAX([RM_ID]) AS MAXVAL", sql);
            Assert.Matches(@"21,\s+@I_strTemplate_ID,21,@I_strDescription", sql);
            Assert.Contains(" 20,@Payment_Date,@Schedule_Date", sql);
            Assert.Contains("@Payment_Date=04-Apr-2026 @Schedule_Date=02-Apr-2026 @Period_Start_Date=02-Mar-2026 @Period_End_Date=02-Apr-2026 @RS_Remarks=first", sql);
            Assert.DoesNotContain("@RS_Remarks=other", sql);

            Assert.Contains("DB_Insert_Rule_Schedule_DataResult>Success<", Q("DB_Insert_Rule_Schedule_Data", RuleRows.Replace("dtrsdetails", "dtInsertData")));
            Assert.Contains("@RS_Remarks=other", _b.SqlOutput);
            string read = Q("Get_Rule_Master_And_Schedule_Details", "<note_master_id>41</note_master_id>");
            Assert.Contains("Get_Rule_Master_And_Schedule_DetailsResult>Success<", read);
            Assert.Contains("EventName>COUPON<", read);
            Assert.Contains("Schedule_Date>02-Apr-2026<", read);
        }

        // An order on a note: the note's row fills the order XML (new subscription when the note has no order yet), saved by the procedure, whose order id comes back.
        [Fact]
        public void DB_InsertOrder_SavesTheNotesOrder()
        {
            _b.Rows("NOte_MAster", "Note_master_Id:int,Product_Name,Template_Sr_No:int,Strike_Price,Strike_Price_Percentage,Tenor,YearBasis,Issue_Price,Dealer_Price,Settlement_Amount,Asset,Exchange,Issuer,Currency,Counterparty,"
                + "Published_Spot,Trade_date,Value_Date,Valuation_Date,Maturity_Date,Type,Template_Id:int,Entity_ID:int", "41,Delta,16,1.2,98,6M,365,100,99,5000,USD/THB,OTC,Bank,USD,CP1,34.5,02-Mar-2026,04-Mar-2026,02-Sep-2026,04-Sep-2026,FXO,12,1");
            _b.Rows("USP_MultiProductOrderEntry_Save", "O_strOrderID", "ORD7");

            string body = Q("DB_InsertOrder", "<sCustId>77</sCustId><sCustName>Acme &amp; Co</sCustName><sNoteMasterId>41</sNoteMasterId><dblNotional>250000</dblNotional><sLogin>ann</sLogin><sServerDate>2026-03-02T00:00:00</sServerDate><sOrderNo></sOrderNo>");

            Assert.Contains("DB_InsertOrderResult>Success<", body);
            Assert.Contains("sOrderNo>ORD7<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("USP_MultiProductOrderEntry_Save @OrderCreationMode=NEW_SP", sql);
            Assert.Contains("Customer_Name = \"Acme &amp; Co\"", sql);
            Assert.Contains("Nominal_Amount = \"250000\"", sql);
            Assert.Contains("@Template_SR_No=16 @AssetType=FXO", sql);
        }

        // A deal from the note's RM order: the procedure makes it (its deals string is the answer), then the product's and the deal's tokens.
        [Fact]
        public void InsertDeal_GeneratesTheNotesDeal()
        {
            _b.Rows("Note_Order_RM", "Deal_Customer_Type,Parent_PO_ID,Note_Product_Name,RO_Id,Nominal_Amount,BS_Direction,Tenor,Hedging_Type,Start_Date,Template_ID:int", "Customer,P9,Delta,R3,\"1,000\",Buy,6M,Pooling,04-Mar-2026,12");
            _b.Rows("USP_SP_Generate_Deal", "DealsCreatedString", "D4001");

            string body = Q("InsertDeal", "<sBankBaseCcy>THB</sBankBaseCcy><strNoteMasterID>41</strNoteMasterID><strAssetClass>FX</strAssetClass><strLoginId>ann</strLoginId><strEntityID>1</strEntityID><strProductName>Delta 2</strProductName><strDealId></strDealId>");

            Assert.Contains("InsertDealResult>Success<", body);
            Assert.Contains("strDealId>D4001<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("USP_SP_Generate_Deal @DealCreationMode=DEAL", sql);
            Assert.Contains("NH_Total_Nominal = \"1000\"", sql);
            Assert.Contains("@filled=1000", sql);
            Assert.Contains("USP_TokenInsertion_UCP_Product @note_master_id=41 @login_id=ann", sql);
            Assert.Contains("USP_TokenInsertion_UCP_DEALS @note_master_id=41 @login_id=ann", sql);
        }

        // A template row's screen data: its meta fields, the functions that take each (Misc5) and the fields that refer to it (Misc4),
        // and on edit each field's value from the template's table row.
        [Fact]
        public void Read_Data_MarksFunctionsReferencesAndValues()
        {
            _b.Rows("running_numbers", "Field_Name,Field_PelroRio_Type,Reference,Report_Sequence,Misc4,Misc5,Index_Coordinates,Field_Default_Value", "Strike,NUMBER,,1,,,,", "Notional,DATE,Strike,2,,,,");
            _b.Rows("UCP_Function_Definition", "UFD_Function_Name,UFD_CSV_Input,UFD_Event", "fnStrike,Strike~Tenor,");
            _b.Rows("FXT", "Template_ID:int,Sr_No:int,UDF_Link_No,Strike,Notional", "12,16,,1.25,5000");

            string body = Q("Read_Data", "<strTableName>FXT</strTableName><intTemplateID>12</intTemplateID><intSerialNo>16</intSerialNo><intUndrLyingCnt>0</intUndrLyingCnt><blnCNREditMode>false</blnCNREditMode><strSubTemplateName>Main</strSubTemplateName>");

            Assert.Contains("Read_DataResult>Success<", body);
            Assert.Contains("<Misc5>fnStrike</Misc5>", body);
            Assert.Contains("<Misc4>Notional</Misc4>", body);
            Assert.Contains("<Field_Default_Value>1.25</Field_Default_Value>", body);
            Assert.Contains("<Field_Default_Value>5000</Field_Default_Value>", body);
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

        // One day for O/N and T/N; a THB holiday moves the trade date, a USD holiday the TOM and spot dates; maturity counts working days.
        [Fact]
        public void CalculateDate_RollsEachDateOverTheHolidays()
        {
            _b.Rows("RatesSwapPoints", "Tenor:int", "1");
            _b.Rows("HolidayCalendar", "HolidayCcy,HolidayDate,HolidayName", "THB,02-Mar-2026,Makha", "USD,04-Mar-2026,Closed");

            string body = PelroRioSrvUCPQENTests.Call(_b, "DateCalculator", "IDateCalculator", "CalculateDate",
                "<HolidayReq xmlns:d='http://schemas.datacontract.org/2004/07/PelroRio.Services.DealEntry.FX'><d:BankBaseCurrency>THB</d:BankBaseCurrency>"
                + "<d:BankGlobalCurrency>USD</d:BankGlobalCurrency><d:CcyPair>USD - THB</d:CcyPair><d:CheckBankGlobalCcyHoliday>Y</d:CheckBankGlobalCcyHoliday>"
                + "<d:CheckWorkingDays>true</d:CheckWorkingDays><d:EntityID>1</d:EntityID><d:StartDate>2026-03-02T00:00:00</d:StartDate><d:TenorDays>2</d:TenorDays></HolidayReq>");

            Assert.Contains("TradeDate>2026-03-03T00:00:00<", body);
            Assert.Contains("TOMDate>2026-03-05T00:00:00<", body);
            Assert.Contains("SpotDate>2026-03-05T00:00:00<", body);
            Assert.Contains("MaturityDate>2026-03-06T00:00:00<", body);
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

        private string R(string operation, string body) => PelroRioSrvUCPQENTests.Call(_b, "SrvUCP_Reflection", "ISrvUCP_Reflection", operation, body);

        // The note's template, its code and functions; each function's inputs are read from the template's table by the
        // note's serial number; a function whose assembly can't be loaded is skipped, so none gives DB_FAIL. No note: Db_No_Data.
        [Fact]
        public void Call_Reflection_ReadsTheNotesFunctionsAndTheirInputs()
        {
            Assert.Contains("Call_ReflectionResult>Db_No_Data<", R("Call_Reflection", "<sNoteMasterId>70</sNoteMasterId><spath>/nowhere</spath>"));

            _b.Rows("Note_Master", "Note_Master_ID:int,Template_Id:int,Template_Sr_NO:int", "71,9,15");
            _b.Rows("Template_Master", "Template_Code", "ELN");
            _b.Rows("UCP_Function_Definition", "UFD_DB_Name,UFD_Class_Name,UFD_Function_Name,UFD_Target_Field,UFD_CSV_Input", "none.dll,A.B,Run,FX1,Strike~Tenor");
            _b.Rows("ELN", "Strike,Tenor", "95,6M");

            Assert.Contains("Call_ReflectionResult>DB_FAIL<", R("Call_Reflection", "<sNoteMasterId>71</sNoteMasterId><spath>/nowhere</spath>"));
            string sql = _b.SqlOutput;
            Assert.Contains("@strTemplateID=9", sql);
            Assert.Contains("SELECT Strike,Tenor FROM", sql);
            Assert.Contains("@strSr_No=15", sql);
        }

        // The RFQ counter is raised and read back in one batch; the template row update takes two such numbers.
        [Fact]
        public void RFQNumbers_RaiseTheCounterAndUpdateTheTemplateRow()
        {
            R("DB_GetLatestRFQID", "");
            Assert.Contains("SET RFQNumber = RFQNumber + 1", _b.SqlOutput);

            Assert.Contains("DB_UpdateUDFTableRFQResult>Success<", R("DB_UpdateUDFTableRFQ", ""));
            Assert.Contains("SET PP1_ER_QuoteRequestId=@strRFQID1,PP2_ER_QuoteRequestId=@strRFQID2", _b.SqlOutput);
        }
    }

    /// <summary>084_PelroRio: LimitSetup, the settlement (credit) limits, their usage, logs and batches (SOAP).</summary>
    [Collection("BackEnd")]
    public class PelroRioLimitSetupTests
    {
        private const string Ns = "xmlns:d='http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.LimitServices'";
        private readonly BackEndFixture _b;

        public PelroRioLimitSetupTests(BackEndFixture b)
        {
            _b = b;
        }

        private string L(string operation, string body) => PelroRioSrvUCPQENTests.Call(_b, "LimitSetup", "ILimit", operation, body);

        // A limit's details, its shared parts (from the limit or the log), its log row, and the credit limit and log views.
        [Fact]
        public void LimitReads_ByLimitOrAuditId()
        {
            _b.Rows("Settlement_Limits", "LimitID:bigint,Limit_Ccy", "5,USD", "6,EUR");
            _b.Rows("Shared_Settlement_Limits", "LimitID:bigint,CustomerID:bigint,Limit_Ccy", "5,77,THB", "6,78,JPY");
            _b.Rows("Settlement_Limits_Log", "AuditID:bigint,LimitID:bigint,Limit_Ccy", "900,5,GBP");
            _b.Rows("Shared_Settlement_Limits_Log", "AuditLimitID:bigint,CustomerID:bigint", "900,79");
            _b.Rows("VW_CreditSettlementLimit", "LimitID:bigint,Limit_Ccy", "8,SGD");
            _b.Rows("VW_LimitLogAuditTrailData", "AuditID:bigint,LimitID:bigint,Action_By", "901,8,bob");

            string details = L("Get_DetailsForLimitId", "<intlimitid>5</intlimitid>");
            Assert.Contains("Limit_Ccy>USD<", details);
            Assert.DoesNotContain("EUR", details);
            Assert.Contains("CustomerID>77<", L("GetDetailsForLimitIdFromShared", "<intlimitid>5</intlimitid>"));
            string shared = L("Get_SharedLimitData", "<strLimitID>6</strLimitID>");
            Assert.Contains("Limit_Ccy>JPY<", shared);
            Assert.DoesNotContain("THB", shared);
            Assert.Contains("Limit_Ccy>GBP<", L("Get_LogDetailsforLimitid", "<intAuditid>900</intAuditid>"));
            Assert.Contains("CustomerID>79<", L("GetLogDetailsForLimitIdFromShared", "<intAuditLimitID>900</intAuditLimitID>"));
            Assert.Contains("Limit_Ccy>SGD<", L("Get_CreditLimitData", "<objInp_CreditLimitData " + Ns + "><d:intEntityID>1</d:intEntityID><d:strCustomer>Ac'me</d:strCustomer><d:strVerifiedYN>Both</d:strVerifiedYN></objInp_CreditLimitData>"));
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
            _b.Rows("VW_LIMIT_SETUP", "Transaction_Id,Limit_Id,CCY_Pair,ActiveYN_Flag", "T1,5,USD - THB,Y", "T2,6,EUR - USD,Y");

            string page = L("Get_Trade_Details", "<strlimitid>5</strlimitid><PageNumber>3</PageNumber><RowsPerPage>20</RowsPerPage><onlyActiveDealsYN>N</onlyActiveDealsYN>");
            Assert.Contains("CCY_Pair>USD - THB<", page);
            Assert.DoesNotContain("EUR", page);
            Assert.Contains("Transaction_Id>T2<", L("Get_Trade_Detailsforweb", "<strlimitid>6</strlimitid><onlyActiveDealsYN>Y</onlyActiveDealsYN>"));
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
            _b.Rows("VW_LIMIT_SETUP", "Transaction_Id,Limit_Id,MTM,Add_On", "T1,5,100,10", "T2,5,-50,5", "T3,6,0,7");
            _b.Rows("PELRORIO_GET_LOGIN_INFO", "entity_id:bigint,entity_name,entity_code,LoginID,MapType,Role,group_id", "1,Main,M,b084exp,H,Dealer,g1");

            Assert.Contains("ExposureBatchResult>true<", L("ExposureBatch", "<LoginID>b084exp</LoginID>"));
            Assert.Contains("usp_LimitBatch_update @UDT_limitbatchupdate=[TVP: (5, 115); (6, 7)]", _b.SqlOutput);
        }

        // The exposure update sends the given table as it is.
        [Fact]
        public void UpdateLimitExposure_SendsTheTable()
        {
            string table = "<dtData><xs:schema id=\"S\" xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" xmlns:msdata=\"urn:schemas-microsoft-com:xml-msdata\"><xs:element name=\"S\" msdata:IsDataSet=\"true\" msdata:MainDataTable=\"E\">"
                + "<xs:complexType><xs:choice maxOccurs=\"unbounded\"><xs:element name=\"E\"><xs:complexType><xs:sequence><xs:element name=\"LimitID\" type=\"xs:int\" minOccurs=\"0\"/><xs:element name=\"Exposure\" type=\"xs:double\" minOccurs=\"0\"/>"
                + "</xs:sequence></xs:complexType></xs:element></xs:choice></xs:complexType></xs:element></xs:schema><diffgr:diffgram xmlns:diffgr=\"urn:schemas-microsoft-com:xml-diffgram-v1\"><S xmlns=\"\"><E><LimitID>9</LimitID><Exposure>12.5</Exposure></E></S></diffgr:diffgram></dtData>";

            Assert.Contains("UpdateLimitExposureResult>true<", L("UpdateLimitExposure", table));
            Assert.Contains("usp_LimitBatch_update @UDT_limitbatchupdate=[TVP: (9, 12.5)]", _b.SqlOutput);
        }

        // The limit log and history by a filter (a LIKE on the column, or its value), the limit details and a deal's credit history.
        [Fact]
        public void LimitLogs_ByFilter()
        {
            _b.Rows("Credit_Limit_Log", "TransactionId,Product", "L1,FXF");
            _b.Rows("Credit_Limit_History", "TransactionId,Product", "H1,FXS");
            _b.Rows("VW_FXCreditLimitHistoryLog", "Deal_Id:bigint,Limit_Id", "3000,5");

            Assert.Contains("TransactionId>L1<", L("GetLimitLogDetails", "<objLimitLogDetails " + Ns + "><d:FilterID>Limit Id</d:FilterID><d:FilterVal>5</d:FilterVal><d:OrderYN>N</d:OrderYN><d:PageNumber>1</d:PageNumber><d:RowsPerPage>10</d:RowsPerPage></objLimitLogDetails>"));
            Assert.Contains("TransactionId>L1<", L("DB_GetLimitDetails", "<FilterID>None</FilterID><FilterVal></FilterVal><Order_YN>Y</Order_YN>"));
            Assert.Contains("TransactionId>H1<", L("GetLimitHistroyDetails", "<FilterID>Limit Id</FilterID><FilterVal>5</FilterVal><DealOrOrder>Deal</DealOrOrder>"));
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
            _b.Rows("Account_Holder", "AH_Parent_Company", "Holdco");
            _b.Rows("USP_GetCustomerParentComapnyHierarchy", "AH_Parent_Company", "Topco");
            _b.Rows("GetLimitPurposeCode", "Code,AllowedYN", "P12,Y");

            Assert.Contains("Code>P12<", L("GetLimitPurposeCode", "<strLimitID>5</strLimitID>"));
            Assert.Contains("GetLimitPurposeCode @LimitID=5", _b.SqlOutput);

            Assert.Contains("Get_Customer_AH_Parent_CompanyResult>Holdco<", L("Get_Customer_AH_Parent_Company", "<strCustomerID>77</strCustomerID>"));
            Assert.Contains("AH_Parent_Company>Topco<", L("GetCustomerParentComapnyHierarchy", "<strCustomerID>77</strCustomerID>"));
            Assert.Contains("@strCustomerID=77", _b.SqlOutput);
            Assert.Contains("USP_GetCustomerParentComapnyHierarchy @CustomerID=77", _b.SqlOutput);
        }

        // The limit save answers the procedure's limit id when its three results are not "0"; verification, dormant and block batches.
        [Fact]
        public void LimitWrites_SaveVerifyDormantAndBlock()
        {
            _b.Rows("usp_PelroRio_LimitSetup_Data", "ResultMsgMain,ResultMsgshared,ResultMsgcurrency,LimitID", "1,1,1,42");

            string saved = L("UpdateInformation", "<Inp_Settlement_Limits " + Ns + "><d:Settlement_LimitsData><d:Limit_Ccy>USD</d:Limit_Ccy></d:Settlement_LimitsData></Inp_Settlement_Limits>"
                + "<Inp_SharedLimitData " + Ns + "><d:SharedLimitData><d:CustomerID>77</d:CustomerID></d:SharedLimitData></Inp_SharedLimitData><strLimitID>0</strLimitID>");
            Assert.Contains("UpdateInformationResult>42<", saved);
            Assert.Contains("UpdateVerifiedRecordResult>true<", L("UpdateVerifiedRecord", "<objVerifiedData " + Ns + "><d:LimitID>42</d:LimitID><d:Verified_By>ann</d:Verified_By><d:Verified_YN>Y</d:Verified_YN></objVerifiedData>"));
            Assert.Contains("UpdateLimitDormantResult>true<", L("UpdateLimitDormant", "<date>2026-03-02T00:00:00</date><loginID>ann</loginID>"));
            Assert.Contains("UpdateLimitBlockResult>true<", L("UpdateLimitBlock", "<date>2026-03-02T00:00:00</date><loginID>bob</loginID>"));
            string sql = _b.SqlOutput;
            Assert.Contains("usp_PelroRio_LimitSetup_Data @udt=[TVP", sql);
            Assert.Contains("Set Verified_yn='Y', Verified_By= 'ann'", sql);
            Assert.Contains("where limitid='42'", sql);
            Assert.Contains("USP_Dormant_Credit_Limit @BizDate=02-Mar-2026 @LoginId=ann", sql);
            Assert.Contains("USP_Block_Credit_Limit @BizDate=02-Mar-2026 @LoginId=bob", sql);
        }

        // The log settings of the service's INI file: file growth control and size (not set there), then the level.
        [Fact]
        public void GetINIXMLParameterValue_AnswersTheLogSettings()
        {
            Assert.Matches("(<d4p1:string></d4p1:string>){2}<d4p1:string>ERROR<", L("GetINIXMLParameterValue", ""));
        }
    }

    /// <summary>084_PelroRio: FXDealMerge, merging split deals back into their parent (SOAP).</summary>
    [Collection("BackEnd")]
    public class PelroRioFXDealMergeTests
    {
        private const string Ns = "xmlns:d='http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Merge'";
        private readonly BackEndFixture _b;

        public PelroRioFXDealMergeTests(BackEndFixture b)
        {
            _b = b;
        }

        private string M(string operation, string body) => PelroRioSrvUCPQENTests.Call(_b, "FXDealMerge", "IFXMerge", operation, body);

        // The deals that can join a merge: the split view's rows of the same customer, direction, pair and dates.
        [Fact]
        public void Get_DealMergeall_popup_ReadsTheSplitViewOfTheDealsKeys()
        {
            _b.Rows("VW_SplitDeal", "Deal_No:bigint,Cust_Name,Deal_Pair", "3101,Acme,USD - THB", "3102,Other,USD - THB");

            string body = M("Get_DealMergeall_popup", "<MergeInput " + Ns + "><d:BankDirection>B</d:BankDirection><d:CurrencyPair>USD - THB</d:CurrencyPair><d:CustomerID>77</d:CustomerID>"
                + "<d:CustomerName>Acme</d:CustomerName><d:DealID>3100</d:DealID><d:MaturityDate>2026-06-01</d:MaturityDate><d:TradeDate>2026-03-02</d:TradeDate></MergeInput>");

            Assert.Contains("Deal_No>3101<", body);
            Assert.DoesNotContain("3102", body);
            Assert.Contains("@strdealno=3100 @strcustname=Acme @strcustid=77 @strbank=B @strcurr=USD - THB @strtrade=2026-03-02 @strsett=2026-06-01", _b.SqlOutput);
        }

        // Outside MERGE mode the parent's status and amounts are set, then its own parent gets the amounts added to its own and the audit row.
        [Fact]
        public void UpdateParentMerge_AddsTheAmountsToTheParentsParent()
        {
            _b.Rows("dealsfx", "Ccy1_Amt:decimal,Ccy2_Amt:decimal", "50,1750");

            string body = M("UpdateParentMerge", "<UpdatedMergeInput " + Ns + " xmlns:f='http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.DealEntry.FX'><d:AvailableAmt1>100</d:AvailableAmt1>"
                + "<d:AvailableAmt2>3500</d:AvailableAmt2><d:ChildDealNo>3201</d:ChildDealNo><d:DealStatus>AMENDED</d:DealStatus><d:MergedAmt1>100</d:MergedAmt1><d:MergedAmt2>3500</d:MergedAmt2>"
                + "<d:MergedBy>ann</d:MergedBy><d:MergedYN>Y</d:MergedYN><d:Mode>AMEND</d:Mode><d:OrgAmtCCY1>100</d:OrgAmtCCY1><d:OrgAmtCCY2>3500</d:OrgAmtCCY2><d:ParentDealNo>3200</d:ParentDealNo></UpdatedMergeInput>");

            Assert.Contains("UpdateParentMergeResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@strdealno=3200 @Deal_Status=AMENDED @Ccy1_Amt=100 @Ccy2_Amt=3500", sql);
            Assert.Contains("@Ccy1_Amt=150 @Ccy2_Amt=5250", sql);
            Assert.Contains("usp_InsertFXAuditTransactionDeals @Mode=AMEND @DealNos=3200", sql);
        }

        // A merged child leaves its parent by the procedure, with the audit of both; a child is deactivated with zero amounts.
        [Fact]
        public void RemoveAndDeactivateChild()
        {
            Assert.Contains("RemoveMergedDealFromParentResult>true<", M("RemoveMergedDealFromParent", "<ChildDealNo>3301</ChildDealNo><ParentDealNo>3300</ParentDealNo><UserId>ann</UserId><Mode>MERGE</Mode>"));
            Assert.Contains("DeactivateChildResult>true<", M("DeactivateChild", "<childDealNo>3302</childDealNo>"));
            string sql = _b.SqlOutput;
            Assert.Contains("USP_RemoveFxDeals @ChildTradeid=3301 @ParentTradeid=3300 @Action_BY=ann", sql);
            Assert.Contains("@Mode=MERGE @DealNos=3301,3300", sql);
            Assert.Contains("set ActiveYN_Flag = 'N'", sql);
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
            Assert.Contains("@strmergeverifyat=2026-03-02 @strmergeverifyby=bob @strchild=3402", sql);

            Assert.Contains("Result>true<", M("UpdateParentMerge_VerifyStatus", "<strVerifiedBy>bob</strVerifiedBy><DealNo>3403,3404</DealNo><strVerifiedYN>Y</strVerifiedYN><strMode>DISCARD</strMode>"));
            Assert.DoesNotContain("Ccy1_Amt =0", _b.SqlOutput);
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
        private const string Ns = "xmlns:d='http://schemas.datacontract.org/2004/07/PelroRio.Services.TakeUp.DataContract'";
        private readonly BackEndFixture _b;

        public PelroRioFXTakeupTests(BackEndFixture b)
        {
            _b = b;
        }

        private string T(string operation, string body) => PelroRioSrvUCPQENTests.Call(_b, "FXTakeup", "IFXTakeup", operation, body);

        // A deal's take-up schedule, its details, its take-up history (trade workflow) and count, by the deal number.
        [Fact]
        public void DealTakeupReads_ByDealNumber()
        {
            _b.Rows("VW_FX_TakeUp_Entry_Schedule", "Period:bigint,Days:bigint,DFD_Deal_No", "1,30,3500", "2,60,3599");
            _b.Rows("VW_FX_TakeUp_Entry_Details", "Deal_No:bigint,Cust_Name", "3500,Acme");
            _b.Rows("DealsFX", "Takeup#:int,Take_up,QM_NAME,Parent_Ref_DealsFX", "2,TK1,Verified,3500");

            string schedule = T("GetSingleTakeupSchedule", "<DealNo>3500</DealNo>");
            Assert.Contains("Days>30<", schedule);
            Assert.DoesNotContain("Days>60<", schedule);
            Assert.Contains("Cust_Name>Acme<", T("GetDealDetailsForTakeup", "<DealNo>3500</DealNo>"));
            Assert.Contains("Take_up>TK1<", T("GetSingleTakeupHistory", "<DealNo>3500</DealNo>"));
            Assert.Contains("Get_TakeupCountForParentDealResult>2<", T("Get_TakeupCountForParentDeal", "<dealno>3500</dealno>"));
            string sql = _b.SqlOutput;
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
            string Req(string deal) => "<OutstandingForwardContractsReq " + Ns + "><d:BS>B</d:BS><d:CCy1>USD</d:CCy1><d:CCy2>THB</d:CCy2><d:DealNo>" + deal
                + "</d:DealNo><d:FWDContractNo></d:FWDContractNo><d:strCustID>77</d:strCustID></OutstandingForwardContractsReq>";

            Assert.Contains("Deal_No>3600<", T("GetOutstandingForwardContracts", Req("")));
            Assert.Contains("AND Deal_Pair = @Ccy", _b.SqlOutput);
            Assert.Contains("@CCy=USD - THB @strCustID=77 @BS=B", _b.SqlOutput);
            T("GetOutstandingForwardContracts", Req("3600"));
            Assert.Contains("And Deal_No = @DealNo", _b.SqlOutput);
            Assert.Contains("Cust_Name>Acme<", T("GetOutstandingForwardContracts_ForSingleTakeup", Req("")));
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
            _b.Rows("purpose_code", "Purpose_Code:bigint,Description", "14,Export");
            _b.Rows("UCP_Get_Workflow_Template", "st_Template_id:bigint,template_name", "45,Flexi WF");

            Assert.Contains("Description>Export<", T("GetTkupPurposeByDealDirAndLogin", "<DealDir>S</DealDir><LoginID>ann</LoginID><UserGroup>DEALERS</UserGroup>"));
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
            _b.Rows("USP_Update_SwapFlag", "Flag", "y");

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
        private readonly BackEndFixture _b;

        public PelroRioFXScheduleGenerationTests(BackEndFixture b)
        {
            _b = b;
        }

        private string S(string operation, string body) => PelroRioSrvUCPQENTests.Call(_b, "FXScheduleGeneration", "IFXScheduleGeneration", operation, body);

        // Days counted from a Thursday skip the weekend (the currency's fixed holidays) and a holiday; a business date rolls forward from a Saturday.
        [Fact]
        public void ScheduleDays_SkipWeekendsAndHolidays()
        {
            _b.Rows("AssetDef", "MON:int,TUE:int,WED:int,THU:int,FRI:int,SAT:int,SUN:int", "0,0,0,0,0,1,1");
            _b.Rows("HolidayCalendar", "HolidayDate:datetime", "2026-03-09");

            Assert.Contains("Get_Schedule_daysResult>2026-03-10T00:00:00<", S("Get_Schedule_days",
                "<dat>2026-03-05T00:00:00</dat><datend>2026-03-20T00:00:00</datend><Currency>USD</Currency><days>2</days><addsub>add</addsub><Intermidiate_Holiday_Currency>USD</Intermidiate_Holiday_Currency>"));
            Assert.Contains("Get_BusinessDateResult>2026-03-10T00:00:00<", S("Get_BusinessDate",
                "<dat>2026-03-02T00:00:00</dat><datend>2026-03-07T00:00:00</datend><Currency>USD</Currency><prefol>true</prefol><Intermidiate_Holiday_Currency>USD</Intermidiate_Holiday_Currency>"));
            Assert.Contains("WHERE HolidayCcy in ('USD')", _b.SqlOutput);
        }

        // The CSV comes from the database function, each input quoted in its order.
        [Fact]
        public void DB_CSV_Generation_CallsTheFunctionWithTheInputs()
        {
            _b.Rows("Return_Schedule_CSV_FlexiFwd", "Csv", "2026-03-02;2026-04-02");

            string body = S("DB_CSV_Generation", "<CSVInputs xmlns:d='http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.DealEntry.Schedule'><d:Coupon_Frequency>1M</d:Coupon_Frequency>"
                + "<d:Currency>USD</d:Currency><d:IssueDate>02-Mar-2026</d:IssueDate><d:MaturityDate_Adjusted>02-Apr-2026</d:MaturityDate_Adjusted><d:Payment_Lag>2</d:Payment_Lag></CSVInputs>");

            Assert.Contains("DB_CSV_GenerationResult>2026-03-02;2026-04-02<", body);
            Assert.Contains("Return_Schedule_CSV_FlexiFwd ('USD','02-Mar-2026','02-Apr-2026'", _b.SqlOutput);
        }

        // A schedule text (dates, frequencies, currencies, lags, configuration) gives its periods with their days.
        [Fact]
        public void Get_Scheduler_DataTable_gen_GivesThePeriods()
        {
            string body = S("Get_Scheduler_DataTable_gen", "<strSchedulede>02-Mar-2026;02-Jun-2026;02-Jun-2026;;;MONTHLY;0;MONTHLY;0;USD;USD;USD;0;0;NNNNNNNNNNN;ACT/360</strSchedulede>");

            Assert.Contains("Days>31<", body);
            Assert.Contains("Days>30<", body);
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

        // The deals are read, saved in REMOVESPLIT mode, and the parent's last log rows get the request's amounts.
        [Fact]
        public void RemoveSplitDeals_SavesAndRestoresTheParentsLoggedAmounts()
        {
            _b.Rows("usp_FXDeal_Insert_Update", "DealNo:bigint,EnteredBy", "3800,ann");

            string body = PelroRioSrvUCPQENTests.Call(_b, "FXDealSplit", "IFXSplit", "RemoveSplitDeals", "<SplitDealDetails xmlns:d='http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.DealEntry.Split'>"
                + "<d:Ccy1_Amt>1000</d:Ccy1_Amt><d:Ccy2_Amt>35000</d:Ccy2_Amt><d:Deal_No>3800,3801</d:Deal_No><d:Deleted_By>ann</d:Deleted_By></SplitDealDetails>");

            Assert.Contains("DealNo>3800<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@Deal_No=3800,3801", sql);
            Assert.Contains("@Mode=REMOVESPLIT", sql);
            Assert.Contains("@ParentCcy1_Amt=1000 @ParentCcy2_Amt=35000", sql);
        }
    }

    /// <summary>084_PelroRio: the FX deal entry services (SOAP), as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class PelroRioFXDealEntryTests
    {
        private const string Part = "084_PelroRio";
        private readonly BackEndFixture _b;

        public PelroRioFXDealEntryTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string service, string contract, string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, service), contract, operation, body);
            return ((int)status, answer);
        }

        private static string Dc(string ns) => "xmlns:d='http://schemas.datacontract.org/2004/07/" + ns + "'";

        // PelroRio_DealEntry: the product list, a product's code and its currency (LIKE on the description).
        [Fact]
        public void ProductMaintenance_ListCodeAndCurrency()
        {
            _b.Rows("Product_Maintenance", "Product_Description,Product_Code,Currency_Code", "FX Forward,FXF,USD");

            var (s1, list) = Call("PelroRio_DealEntry", "IPelroRio_DealEntry", "GetProductname", "");
            _b.Rows("Product_Maintenance", "Product_Code", "FXF");
            var (s2, code) = Call("PelroRio_DealEntry", "IPelroRio_DealEntry", "GetProductCode", "<Product_Description>Forward</Product_Description>");
            _b.Rows("Product_Maintenance", "Currency_Code", "USD");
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

            var (status, body) = Call("PFESTDCCF", "IFXPFESTDCCF", "web_FillPFESTDGrid", "<CCFType>PFE</CCFType><CCYPair>all</CCYPair><Direction>BUY</Direction>");

            Assert.True(status == 200, body);
            Assert.Contains("ccyPair>EUR - USD<", body);
            Assert.Contains("where CCF_Type=@StrCCFType AND Direction=@Direction order by  id asc", _b.SqlOutput);
        }

        private (int, string) InsertPFE(string id) => Call("PFESTDCCF", "IFXPFESTDCCF", "web_InsertPFESTD",
            "<PFEData " + Dc("PelroRio.DataContracts.PFESTD") + "><d:BankDirection>SELL</d:BankDirection><d:CCF>1.2</d:CCF><d:CCFType>STD</d:CCFType>"
            + "<d:CurrencyPair>USD - JPY</d:CurrencyPair><d:ID>" + id + "</d:ID><d:TenorInDays>90</d:TenorInDays></PFEData>");

        [Fact]
        public void InsertPFESTD_InsertsWhenNoDuplicate_UpdatesById_RefusesADuplicate()
        {
            var (s1, inserted) = InsertPFE(" ");
            Assert.True(s1 == 200, inserted);
            Assert.Contains("DBResponse>Successful<", inserted);
            Assert.Contains("..PFESTD (CCYPair,Direction,CCF_Type ,Tenor_Days ,CCF )", _b.SqlOutput);
            Assert.Contains("@strPFESTDCCF=1.2", _b.SqlOutput);

            var (_, updated) = InsertPFE("7");
            Assert.Contains("DBResponse>Successful<", updated);
            Assert.Contains("set ccyPair=@strCurrencyPair", _b.SqlOutput);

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
            var (status, body) = Call("FXCommonData", "IFXCommonMethods", "PELRORIO_CLSFUN_FormatNotional", "<Amount>" + amount + "</Amount><errMsg></errMsg>");

            Assert.True(status == 200, body);
            Assert.Contains("FormatNotionalResult>" + result + "<", body);
            Assert.Contains(error, body);
        }

        // FXOTP: the one-time password is stored, then sent by the notification method.
        [Fact]
        public void GetlimitOTP_StoresThePasswordAndRefusesNoNotificationMethod()
        {
            var (status, body) = Call("FXOTP", "IFXOTP", "GetlimitOTP", "<OTPRequestIN " + Dc("PelroRio.Services.OTP")
                + "><d:EntityID>3</d:EntityID><d:LoginID>ann</d:LoginID><d:OTPMethod>NONE</d:OTPMethod><d:OTPValidityPeriod>60</d:OTPValidityPeriod></OTPRequestIN>");

            Assert.True(status == 200, body);
            Assert.Contains("Invalid notification method", body);
            Assert.Contains("Success>false<", body);
            Assert.Matches("OneTimePassword>[0-9]{4}<", body);
            Assert.Contains("..OneTimePasswords", _b.SqlOutput);
            Assert.Contains("@I_LoginId=ann", _b.SqlOutput);
        }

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
            _b.Rows("TokenInstance", "QM_Name,TI_DealNo", queue + ",1300");

            var (status, body) = Call("FXDealSplit", "IFXSplit", "CheckSaveSend", "<DealNo>1300</DealNo>");

            Assert.True(status == 200, body);
            Assert.Contains("CheckSaveSendResult>" + result + "<", body);
            Assert.Equal(result == "true", _b.SqlOutput.Contains("set FX_Deal_Type = 'To Verify'"));
        }

        // MoveSplitTransactions and UpdateParentDetails: the procedure and the parent's split columns.
        [Fact]
        public void MoveSplitTransactions_AndUpdateParentDetails()
        {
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
            _b.Rows("DealsFX", "BO_Verified_YN,Deal_No:bigint,Deal_Pair", "Y,1500,USD - THB");
            _b.Rows("Scheme_Codes", "Scheme_Code:bigint,Template_id:bigint,Template_Code", "61,8,TPL8");

            var (_, deal) = Call("FXDealSplit", "IFXSplit", "GetSplitDealData", "<DealNo>1500</DealNo>");
            var (_, scheme) = Call("FXDealSplit", "IFXSplit", "GetSchemeforTemplate", "<TemplateID>8</TemplateID>");
            var (_, verified) = Call("FXDealSplit", "IFXSplit", "GetVerifiedYN", "<DealNo>1500</DealNo>");

            Assert.Contains("Deal_Pair>USD - THB<", deal);
            Assert.Contains("Template_Code>TPL8<", scheme);
            Assert.Contains("GetVerifiedYNResult>true<", verified);
            Assert.Contains("ParmsToList(@Deal_No,','))", _b.SqlOutput);
        }

        // VerifyCodeNotification: FX products, the notification rows of an event (all for ALL), save (insert for id 0, else update), delete.
        [Fact]
        public void VerifyCode_ProductsAndDetailsOfAnEvent()
        {
            _b.Rows("PRODUCT_CLASS", "PRODUCT_CODE,PRODUCT_NAME", "FXF,FX Forward");
            _b.Rows("VerifyCodeNotificationDetails", "ID:bigint,Product_Type,Event,BS_Direction", "3,FXF,BOOK,Buy");

            var (_, products) = Call("VerifyCodeNotification", "IVerifyCodeNotification", "Read_Product_Name", "");
            var (_, all) = Call("VerifyCodeNotification", "IVerifyCodeNotification", "Read_VerifyCodeNotification_Details", "<Event>ALL</Event>");

            Assert.Contains("Product_Name>FX Forward<", products);
            Assert.Contains("Event>BOOK<", all);
            Assert.Contains("WHERE Internal_Product_Class = 'FX'", _b.SqlOutput);
            Assert.DoesNotContain("WHERE Event =@Event", _b.SqlOutput);
            Call("VerifyCodeNotification", "IVerifyCodeNotification", "Read_VerifyCodeNotification_Details", "<Event>BOOK</Event>");
            Assert.Contains("WHERE Event =@Event", _b.SqlOutput);
        }

        [Fact]
        public void VerifyCode_SaveInsertsNewRowsAndUpdatesOthers_DeleteById()
        {
            string Row(int id, string ev) => "<d:VerifyCodeNotificationDetails><d:BS_Direction>B</d:BS_Direction><d:Created_By>ann</d:Created_By><d:Event>" + ev
                + "</d:Event><d:ID>" + id + "</d:ID><d:Product_Type>FXF</d:Product_Type></d:VerifyCodeNotificationDetails>";

            var (status, saved) = Call("VerifyCodeNotification", "IVerifyCodeNotification", "Save_VerifyCodeNotification_Details",
                "<objDetails " + Dc("PelroRio.DataContract.VerifyCode") + ">" + Row(0, "O'NEW") + Row(5, "OLD") + "</objDetails>");
            var (_, deleted) = Call("VerifyCodeNotification", "IVerifyCodeNotification", "Delete_VerifyCodeNotificationDtls", "<Verifyid>5</Verifyid>");

            Assert.True(status == 200, saved);
            Assert.Contains("Save_VerifyCodeNotification_DetailsResult>true<", saved);
            Assert.Contains("Delete_VerifyCodeNotificationDtlsResult>true<", deleted);
            string sql = _b.SqlOutput;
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
            string T(string op, string body) => Call("FXTakeup", "IFXTakeup", op, body).Body;

            Assert.Contains("Get_SchemaIDResult>SC9<", T("Get_SchemaID", "<TemplateID>44</TemplateID>"));
            Assert.Contains("Get_SubDealNoResult>1601<", T("Get_SubDealNo", "<TkupDate>2026-02-01</TkupDate><DFD_DealNo>1600</DFD_DealNo>"));
            Assert.Contains("BookName>FX Book<", T("GetBookDetailsfromEntityID", "<EntityID>3</EntityID>"));
            Assert.Contains("Scheme_Name>Flexi<", T("Get_UDFSchemeName", "<ProductCode>FXF</ProductCode>"));
            Assert.Contains("template_name>Flexi T<", T("Get_UDFTemplates", "<SchemeCode>12</SchemeCode>"));
            Assert.Contains("primary_key>88<", T("GenerateSrNoForWorkflow", "<TemplateID>44</TemplateID><sr_no>5</sr_no>"));
            string sql = _b.SqlOutput;
            Assert.Contains("@TemplateID=44", sql);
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
            var (s1, saved) = Call("FXTakeup", "IFXTakeup", "Save_FXFlexiFWDTakeup", "<TakeupDetailsReq " + Dc("PelroRio.Services.TakeUp.DataContract")
                + "><d:DealNo>1700</d:DealNo><d:Mode>SAVE</d:Mode><d:SubDealNo>1701</d:SubDealNo><d:TakeUpAmt>5000</d:TakeUpAmt></TakeupDetailsReq>");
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

        [Fact]
        public void CheckDeals_PassesOnlyWhenEachDealHasItsRow()
        {
            _b.Rows("dealsfx", "QM_Name", "Pending Merge", "Split Outstanding");
            var (_, both) = Call("FXDealMerge", "IFXMerge", "CheckDeals", "<strDealNos>'1901', 1902</strDealNos>");
            _b.Rows("dealsfx", "QM_Name", "Pending Merge");
            var (_, one) = Call("FXDealMerge", "IFXMerge", "CheckDeals", "<strDealNos>1901,1902</strDealNos>");

            Assert.Contains("CheckDealsResult>true<", both);
            Assert.Contains("CheckDealsResult>false<", one);
            Assert.Contains("Deal_No IN (@InDealNo0,@InDealNo1)", _b.SqlOutput);
            Assert.Contains("@InDealNo0=1901 @InDealNo1=1902", _b.SqlOutput);
        }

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
            _b.Rows("usp_FXDeal_Insert_Update", "DealNo:bigint,EnteredBy", "2200,ann");

            var (status, body) = Call("FXDealEntry", "IFXDealEntry", "InsertUpdateFXDeal", "<DealDetails xmlns:d='http://PelroRio/DataContracts/09/MAR/2018/DealDetailsDTO'>"
                + "<d:DealDetailsDTO><d:Deal_No>0</d:Deal_No><d:Deal_Pair>EUR - USD</d:Deal_Pair></d:DealDetailsDTO></DealDetails><InsertUpdateMode>NEWTRADE</InsertUpdateMode>");

            Assert.True(status == 200, body);
            Assert.Contains("DealNo>2200<", body);
            Assert.Contains("EUR - USD", _b.SqlOutput);
            Assert.Contains("@Mode=NEWTRADE", _b.SqlOutput);
        }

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
            _b.Rows("Settlement_Limits", "LimitID,Limit_CustomerID,Facility_ID", "5,C1,F1");
            string Exists(string customer, string limit) => Call("LimitSetup", "ILimit", "LimitExistsWithCustomerAndFacility",
                "<Limit_CustomerID>" + customer + "</Limit_CustomerID><Facility_ID>F1</Facility_ID><LimitID>" + limit + "</LimitID>").Body;

            Assert.Contains("Result>true<", Exists("C1", "0"));
            Assert.DoesNotContain("LimitID <>", _b.SqlOutput);
            Assert.Contains("Result>false<", Exists("C2", "9"));
            Assert.Contains("Limit_CustomerID = 'C2' AND Facility_ID = 'F1' AND LimitID <> '9'", _b.SqlOutput);
        }
            // SrvUCPQEN: a template's scheme rows come back only when the read reports Success; none gives no table.
        [Fact]
        public void Get_Scheme_Code_From_Template_ID_AnswersTheRowsOnlyWhenFound()
        {
            _b.Rows("Scheme_Template", "Scheme_Code,Template_Name", "SC1,Forward T");
            var (status, found) = Call("SrvUCPQEN", "ISrvUCPQEN", "Get_Scheme_Code_From_Template_ID", "<Template_ID>31</Template_ID>");
            _b.Rows("Scheme_Template", "Scheme_Code,Template_Name");
            var (_, none) = Call("SrvUCPQEN", "ISrvUCPQEN", "Get_Scheme_Code_From_Template_ID", "<Template_ID>32</Template_ID>");

            Assert.True(status == 200, found);
            Assert.Contains("Forward T", found);
            Assert.DoesNotContain("Template_Name", none);
            Assert.Contains("@Template_ID=31", _b.SqlOutput);
        }
            // FXScheduleGeneration: a deal's drawdown schedule read, deleted and saved (table-valued rows).
        [Fact]
        public void Schedule_ReadDeleteAndSaveOfADealsDrawdowns()
        {
            _b.Rows("DealsFX_DrawDown", "DFD_Deal_No:bigint,DFD_Sub_Deal_No:bigint,DFD_Method", "2400,2401,FLEXI");
            string S(string op, string body) => Call("FXScheduleGeneration", "IFXScheduleGeneration", op, body).Body;

            Assert.Contains("DFD_Sub_Deal_No>2401<", S("GetScheduleFromDeal", "<DealNo>2400</DealNo>"));
            Assert.Contains("DeleteScheduleResult>true<", S("DeleteSchedule", "<DealNo>2400</DealNo>"));
            Assert.Contains("USP_Save_DealsFX_DrawdownResult>true<", S("USP_Save_DealsFX_Drawdown", "<SCH " + Dc("PelroRio.DataContracts.DealEntry.Schedule")
                + "><d:ScheduleDetails><d:DFD_Deal_No>2400</d:DFD_Deal_No><d:DFD_Method>FLEXI</d:DFD_Method></d:ScheduleDetails></SCH><DealNo>2400</DealNo>"));
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE DFD_Deal_No = '2400'", sql);
            Assert.Contains("dealsfx_drawdown", sql);
            Assert.Contains("USP_DealsFX_DrawDown", sql);
            Assert.Contains("FLEXI", sql.Substring(sql.IndexOf("USP_DealsFX_DrawDown")));
        }
            // FXDealEntry reads that pass their argument to one query and answer its value: Get_RM_Name (DealerDetails),
        // Get_Login_Name (Login's Host), GetCustName (CustomerDetails), Get_Template_Name (Template_Master),
        // Get_UnderlyingYN (Purpose_Code), Get_Verified_At (DealsFX).
        [Fact]
        public void DealEntryScalarReads_PassTheirArgumentAndAnswerTheValue()
        {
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
            Assert.Contains("@Purpose_code=P1", sql);
            Assert.Contains("@Deal_No=2500", sql);
        }
            // GetTkupPurposeBy_DealDirOrPurposeCode: by direction (with "BS" purposes; sells in descending order) or by purpose code.
        [Fact]
        public void TakeupPurposes_ByDirectionOrByCode()
        {
            _b.Rows("purpose_code", "Purpose_Code:bigint,Description,Misc2", "12,Import,T1");

            var (status, body) = Call("FXTakeup", "IFXTakeup", "GetTkupPurposeBy_DealDirOrPurposeCode", "<Purpose_Code></Purpose_Code><Deal_Dir>S</Deal_Dir>");
            Call("FXTakeup", "IFXTakeup", "GetTkupPurposeBy_DealDirOrPurposeCode", "<Purpose_Code>12</Purpose_Code><Deal_Dir></Deal_Dir>");

            Assert.True(status == 200, body);
            Assert.Contains("Description>Import<", body);
            Assert.Contains("PC.Buy_sell_Purpose IN (@Deal_Dir ,'BS')   order by Buy_sell_Purpose DESC", _b.SqlOutput);
            Assert.Contains("AND PC.Purpose_Code = @Purpose_Code order by Purpose_Code", _b.SqlOutput);
        }
    }
}
