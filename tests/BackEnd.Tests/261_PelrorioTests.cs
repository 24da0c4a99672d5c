using Xunit;

namespace BackEnd.Tests
{
    /// <summary>261_Pelrorio: the UCP set-up services, as the host hosts them (SOAP).</summary>
    [Collection("BackEnd")]
    [ClearRowsAfterTest]
    public class UcpSetUpTests
    {
        private const string Part = "261_Pelrorio";
        private readonly BackEndFixture _b;

        public UcpSetUpTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string service, string contract, string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, service), contract, operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        [Fact]
        public void LayoutDesign_GetTemplate_MapsTheSchemeTemplates()
        {
            _b.Rows("Template_Master", "Template_Id:int,Template_Code,Template_Name,ST_Scheme_Code,ActiveYN_Flag", "12,EQN,Equity Note,7,Y");

            string body = Call("UCP_UDFLayoutDesign", "IUCP_UDFLayoutDesign", "GetTemplate", "<I_lngScheme_ID>7</I_lngScheme_ID>");

            Assert.Contains("Template_Id>12<", body);
            Assert.Contains("Template_Name>Equity Note<", body);
            Assert.Contains("And ST_Scheme_Code = '7'", _b.SqlOutput);
        }

        [Fact]
        public void LayoutDesign_sequence_details_ReadsTheLayoutProcedure_OrAnswersNilForNoRows()
        {
            _b.Rows("UCP_getLayoutDesign", "Sr_No:bigint,REPORT_SEQUENCE:bigint,Misc1", "4,2,Strike");

            string body = Call("UCP_UDFLayoutDesign", "IUCP_UDFLayoutDesign", "sequence_details",
                "<templateID>12</templateID><sVerifyYN>Y</sVerifyYN><sApplicationType>Web</sApplicationType><layoutStyle>Grid</layoutStyle>");

            Assert.Contains("Misc1>Strike<", body);
            Assert.Contains("REPORT_SEQUENCE>2<", body);
            Assert.Contains("@TemplateID=12 @ApplicationType=Web @LayoutStyle=Grid @Verified=Y", _b.SqlOutput);

            _b.Rows("UCP_getLayoutDesign", "Sr_No:bigint");
            Assert.Matches("sequence_detailsResult[^>]*i:nil=\"true\"", Call("UCP_UDFLayoutDesign", "IUCP_UDFLayoutDesign", "sequence_details",
                "<templateID>13</templateID><sVerifyYN>N</sVerifyYN><sApplicationType>Web</sApplicationType><layoutStyle>Grid</layoutStyle>"));
        }

        [Fact]
        public void LayoutDesign_GetCommonDataValues_ListsTheValuesOfTheDataType()
        {
            _b.Rows("Common_Data", "Data_Type,Data_Value", "Tenor,1M", "Tenor,3M", "Ccy,USD");

            string body = Call("UCP_UDFLayoutDesign", "IUCP_UDFLayoutDesign", "GetCommonDataValues", "<sDataType>Tenor</sDataType>");

            Assert.Contains("Data_Value>3M<", body);
            Assert.DoesNotContain("USD", body);
        }

        [Fact]
        public void LayoutDesign_getVisibleRowColumnCount_TakesTheRowsColumnsLayoutSequence()
        {
            _b.Rows("Template_Master", "Template_ID,layoutSequence,ActiveYN_Flag", "12,5,Y", "12,3:4,Y", "13,6:2,Y");

            Assert.Contains("getVisibleRowColumnCountResult>3:4<", Call("UCP_UDFLayoutDesign", "IUCP_UDFLayoutDesign", "getVisibleRowColumnCount", "<strTemplateId>12</strTemplateId>"));
        }

        /// <summary>Get_Update_VisibleYN and Get_Update_DisplayName: each sets one column of a template's UDF field.</summary>
        [Fact]
        public void LayoutDesign_FieldUpdates_SetTheColumnOfTheTemplatesField()
        {
            Assert.Contains("Get_Update_DisplayNameResult>true<", Call("UCP_UDFLayoutDesign", "IUCP_UDFLayoutDesign", "Get_Update_DisplayName",
                "<templateID>12</templateID><dispname>Strike's Level</dispname><fieldname>Strike</fieldname>"));
            Assert.Contains("Get_Update_VisibleYNResult>true<", Call("UCP_UDFLayoutDesign", "IUCP_UDFLayoutDesign", "Get_Update_VisibleYN",
                "<templateID>12</templateID><visibleYN>NYNY</visibleYN><fieldname>Barrier</fieldname>"));

            string sql = _b.SqlOutput;
            Assert.Contains("SET Field_Display_Name = 'Strike''s Level'  WHERE Field_Name ='Strike'  AND Template_ID = '12'", sql);
            Assert.Contains("SET Field_Visible_YN = 'NYNY'  WHERE Field_Name ='Barrier'  AND Template_ID = '12'", sql);
        }

        [Fact]
        public void LayoutDesign_Check_Building_Blocks_SaysWhetherTheBlockStands()
        {
            _b.Rows("UCP_Building_Blocks", "UBB_ID,UBB_Name", "40,Coupon");

            Assert.Contains("Check_Building_BlocksResult>true<", Call("UCP_UDFLayoutDesign", "IUCP_UDFLayoutDesign", "Check_Building_Blocks", "<Id>40</Id>"));
            Assert.Contains("Check_Building_BlocksResult>false<", Call("UCP_UDFLayoutDesign", "IUCP_UDFLayoutDesign", "Check_Building_Blocks", "<Id>41</Id>"));
        }

        [Fact]
        public void ProductNavigator_GetSchemeTemplateDetails_NamesEachScriptOfTheVersion()
        {
            _b.Rows("UCP_ProductScripts_History", "StaticData_Script,AppTable_Script,TemplateDetails_Script,Functions_Script,Version_No", "insert s,create t,insert d,create f,V7");

            string body = Call("PRDNAVService", "IPRDNAV", "GetSchemeTemplateDetails", "<Version_No>V7</Version_No>");

            Assert.Contains("Key>1_Insert_Scheme_Template_V7.sql</d4p1:Key><d4p1:Value>insert s<", body);
            Assert.Contains("Key>2_finiqapp.V7.Table.sql</d4p1:Key><d4p1:Value>create t<", body);
            Assert.Contains("Key>3_Insert_UCP_Tables_DetailsV7.sql</d4p1:Key><d4p1:Value>insert d<", body);
            Assert.Contains("Key>\\Function Scripts\\All Function Scripts.sql</d4p1:Key><d4p1:Value>create f<", body);
            Assert.Contains("Key>DB_Response</d4p1:Key><d4p1:Value>Db_Successful<", body);
        }

        [Fact]
        public void MetaData_GetFrequencyData_ListsTheActiveFrequenciesOfTheEntity()
        {
            _b.Rows("Frequency_Master", "FM_DisplayName,FM_Code,FM_Active_YN,Entity_Id", "Monthly,1M,Y,21", "Weekly,1W,N,21", "Daily,1D,Y,22");

            string body = Call("UDFMetaDataService", "IUDFMetaDataService", "GetFrequencyData", "<EntityID>21</EntityID>");

            Assert.Contains("FM_DisplayName>Monthly<", body);
            Assert.DoesNotContain("Weekly", body);
            Assert.DoesNotContain("Daily", body);
        }

        [Fact]
        public void MetaData_DeleteMetadata_DropsTheFieldFromTheTemplatesAppUserTable()
        {
            string Delete(string srNos) => Call("UDFMetaDataService", "IUDFMetaDataService", "DeleteMetadata",
                "<delDto>" + srNos + "</delDto><TemplateCode>EQN</TemplateCode><Field_Name>Strike</Field_Name><EntityID>21</EntityID>");
            _b.Rows("Template_Master", "TM_AppUserName,Template_Code,ActiveYN_Flag", "appuser,EQN,Y");

            Assert.Contains("DeleteMetadataResult>true<", Delete("4,5"));
            Assert.Contains("DELETE from PelroRioCommon..UDF_Meta_Data WHERE sr_no in(@SrNo0,@SrNo1) BEGIN ALTER table PelroRioCommon.[appuser].[EQN] drop column [Strike] END @SrNo0=4 @SrNo1=5", _b.SqlOutput);
            Assert.Contains("DELETE from PelroRioCommon..UDF_Override_META_DATA WHERE sr_no in(@SrNo0,@SrNo1)", _b.SqlOutput);

            _b.Rows("Template_Master", "TM_AppUserName,Template_Code,ActiveYN_Flag", ",EQN,Y");
            Delete("6");
            Assert.Contains("ALTER table PelroRioCommon.[PelroRioApp].[EQN] drop column [Strike] END @SrNo0=6", _b.SqlOutput);
        }

        [Fact]
        public void MetaData_GetProductClass_MapsTheUcpProducts()
        {
            _b.Rows("Product_Class", "Product_Id:bigint,Product_Name", "3,Autocall");

            string body = Call("UDFMetaDataService", "IUDFMetaDataService", "GetProductClass", "");

            Assert.Contains("Product_Id>3<", body);
            Assert.Contains("Product_Name>Autocall<", body);
            Assert.Contains("Product_Document_Type in ('UCPQEN','OPSTRP')", _b.SqlOutput);
        }

        [Fact]
        public void MetaData_GetAuditTrailForUDfMetaData_PassesTheTemplateAndTime()
        {
            _b.Rows("GET_UDFMET_AuditTrail", "UMDL_AuditID,UMDL_ActionDoneBy", "A9,ops");

            string body = Call("UDFMetaDataService", "IUDFMetaDataService", "GetAuditTrailForUDfMetaData", "<TemplateName>12</TemplateName><time>2026-03-05</time>");

            Assert.Contains("UMDL_AuditID>A9<", body);
            Assert.Contains("UMDL_ActionDoneBy>ops<", body);
            Assert.Contains("EXEC GET_UDFMET_AuditTrail @Template_ID=12 @time=2026-03-05", _b.SqlOutput);
        }

        [Fact]
        public void ProductMaster_DB_GetActive_Products_MapsTheProducts_OrAnswersNil()
        {
            _b.Rows("Product_Class", "Product_Id:int,Product_Name", "5,Reverse Convertible");

            string body = Call("PelroRio_ProductMaster", "IProductMaster", "DB_GetActive_Products", "");

            Assert.Contains("Product_Id>5<", body);
            Assert.Contains("Product_Name>Reverse Convertible<", body);

            _b.Rows("Product_Class", "Product_Id:int,Product_Name");
            Assert.Matches("DB_GetActive_ProductsResult[^>]*i:nil=\"true\"", Call("PelroRio_ProductMaster", "IProductMaster", "DB_GetActive_Products", ""));
        }

        [Fact]
        public void ProductNavigator_Get_Product_template_Details_ReadsTheNavigatorProcedure()
        {
            _b.Rows("SP_Get_Product_Navigator_Data", "Product_Name,Template_Code,Template_Name,Created_At:datetime", "Notes,EQN,Equity Note,2026-03-05 10:00:00");

            string body = Call("PRDNAVService", "IPRDNAV", "Get_Product_template_Details",
                "<UserID>u1</UserID><TradableYN>Y</TradableYN><UserGroup>Sales</UserGroup><EntityID>21</EntityID>");

            Assert.Contains("Template_Code>EQN<", body);
            Assert.Contains("Created_At>2026-03-05T10:00:00", body);
            Assert.Contains("EXEC SP_Get_Product_Navigator_Data @UserGroup=Sales", _b.SqlOutput);
        }

        [Fact]
        public void Troubleshoot_Fill_Troubleshoot_Records_ReadsTheHelpdeskProcedure()
        {
            _b.Rows("UCP_FillTroubleshootHelpdesk", "Issue_ID:int,Issue,Label,Type", "8,Price missing,Pricing,Bug");

            string body = Call("UCP_Troubleshoot_Helpdesk", "IUCPTroubleshoot_Helpdesk", "Fill_Troubleshoot_Records", "<Name>Price</Name><Label>Pricing</Label>");

            Assert.Contains("Issue_ID>8<", body);
            Assert.Contains("Issue>Price missing<", body);
            Assert.Contains("EXEC UCP_FillTroubleshootHelpdesk @Name=Price @Label=Pricing", _b.SqlOutput);
        }

        [Fact]
        public void ProductMaster_DB_CheckDuplicate_MatchesNameAndCodeLeavingOutTheProductItself()
        {
            Call("PelroRio_ProductMaster", "IProductMaster", "DB_CheckDuplicate", "<sProductId>3</sProductId><sProductName>O'Neil Note</sProductName><sProductCode>ON</sProductCode>");

            Assert.Contains("WHERE Product_Name = 'O''Neil Note' AND Product_Code = 'ON'  AND Product_Id <> '3'", _b.SqlOutput);
        }

        [Fact]
        public void Troubleshoot_InsertUpdate_Troubleshooting_Records_SendsTheIssueToItsProcedure()
        {
            string body = Call("UCP_Troubleshoot_Helpdesk", "IUCPTroubleshoot_Helpdesk", "InsertUpdate_Troubleshooting_Records",
                "<objTroubleshootDetails xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.Troubleshoot.DataContract\"><a:Created_By>ops</a:Created_By>"
                + "<a:Issue>Price missing</a:Issue><a:Issue_ID>8</a:Issue_ID><a:Label>Pricing</a:Label><a:Type>Bug</a:Type></objTroubleshootDetails>");

            Assert.Contains("InsertUpdate_Troubleshooting_RecordsResult>true<", body);
            Assert.Contains("EXEC UCP_InsertUpdateTroubleshootRecords @Issue=Price missing @Label=Pricing @Type=Bug", _b.SqlOutput);
            Assert.Contains("@UpdatedBy=ops @Issue_Id=8", _b.SqlOutput);
        }

        [Fact]
        public void Intersection_Fill_Intersection_Records_ReadsTheFieldMasterProcedure()
        {
            _b.Rows("UCP_FillIntersectionFieldMasterRecords", "UCIF_Id:int,UCIF_Field_Name,UCIF_Display_Name,UCIF_Active_YN", "6,Notional,Notional Amount,Y");

            string body = Call("UCP_Intersection_Field_Master", "IUCP_Intersection_Field_Master", "Fill_Intersection_Records", "<Misc1>Deal</Misc1><Active>Y</Active><Name>Notional</Name>");

            Assert.Contains("UCIF_Id>6<", body);
            Assert.Contains("UCIF_Display_Name>Notional Amount<", body);
            Assert.Contains("EXEC UCP_FillIntersectionFieldMasterRecords @Misc1=Deal @Active=Y @Name=Notional", _b.SqlOutput);
        }

        [Fact]
        public void Intersection_DB_DeleteRecords_DeactivatesOnlyTheNumericIds()
        {
            string Delete(string ids) => Call("UCP_Intersection_Field_Master", "IUCP_Intersection_Field_Master", "DB_DeleteRecords", "<UCIF_Id>" + ids + "</UCIF_Id>");

            Assert.Contains("DB_DeleteRecordsResult>false<", Delete("x"));
            Assert.DoesNotContain("set UCIF_Active_YN", _b.SqlOutput);
            Assert.Contains("DB_DeleteRecordsResult>true<", Delete("12, x,7"));
            Assert.Contains("set UCIF_Active_YN ='N'  WHERE UCIF_Id IN (12,7)", _b.SqlOutput);
        }

        [Fact]
        public void SchemeMaster_Get_SchemeCode_Data_FindsActiveSchemesOrAllByName()
        {
            _b.Rows("Scheme_Codes", "Scheme_Code,Scheme_Name,Active_YN", "1,Equity Notes,Y", "2,Equity Old,N");
            string Schemes(string active) => Call("UCP_SchemeMaster", "IUCP_SchemeMaster", "Get_SchemeCode_Data",
                "<strScheme>Equity</strScheme><ActiveYN>" + active + "</ActiveYN><strategyCode></strategyCode><flowYN>N</flowYN>");

            string body = Schemes("true");
            Assert.Contains("Scheme_Name>Equity Notes<", body);
            Assert.DoesNotContain("Equity Old", body);
            Assert.Contains("where  Active_YN='Y'  and scheme_name like '%Equity%'", _b.SqlOutput);
            Schemes("false");
            Assert.Contains("where  (Active_YN='N' or Active_YN='Y')  and scheme_name like '%Equity%'", _b.SqlOutput);
        }

        [Fact]
        public void AuditTrail_InsertData_RecordsTheChangeWithQuotesDoubled()
        {
            string body = Call("UCP_GeneralAuditTrail", "IUCP_GeneralAuditTrail", "InsertData",
                "<data xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPGeneralAuditTrail\"><a:UserName>ops</a:UserName><a:TemplateID>12</a:TemplateID>"
                + "<a:Tab_Name>Main</a:Tab_Name><a:Old_Field_Name>O'Strike</a:Old_Field_Name><a:New_Field_Name>Strike Price</a:New_Field_Name><a:IP_Address>10.0.0.1</a:IP_Address></data>");

            Assert.Contains("InsertDataResult>true<", body);
            Assert.Contains("VALUES ('ops',12,'O''Strike',GETDATE() ,'10.0.0.1','Main','Strike Price')", _b.SqlOutput);
        }

        [Fact]
        public void AuditTrail_RetrieveAllData_ReadsTheChangesBetweenTheDates()
        {
            _b.Rows("UCP_General_AuditTrail", "UserName,TemplateID:int,Tab_Name,Old_Field_Name,New_Field_Name", "ops,12,Main,Strike,Strike Price");

            string body = Call("UCP_GeneralAuditTrail", "IUCP_GeneralAuditTrail", "RetrieveAllData", "<fromDate>2026-03-01</fromDate><toDate>2026-03-31</toDate>");

            Assert.Contains("New_Field_Name>Strike Price<", body);
            Assert.Contains("TemplateID>12<", body);
            Assert.Contains("between '2026-03-01' AND  '2026-03-31'", _b.SqlOutput);
        }

        [Fact]
        public void FunctionDefination_Function_Definition_details_KeepsOnlyActiveRowsUnlessVerifying()
        {
            _b.Rows("UCP_Function_Definition", "UFD_Template_ID,UFD_Function_Name,UFD_Active_YN", "12,CalcStrike,Y", "12,OldCalc,N");
            string Details(string verify) => Call("UCP_FunctionDefination", "IUCP_FunctionDefination", "Function_Definition_details",
                "<strTemplateId>12</strTemplateId><verifyFlag>" + verify + "</verifyFlag>");

            string active = Details("false");
            Assert.Contains("UFD_Function_Name>CalcStrike<", active);
            Assert.DoesNotContain("OldCalc", active);
            Assert.Contains("UFD_Function_Name>OldCalc<", Details("true"));
            Assert.Contains("@templateID=12", _b.SqlOutput);
        }

        [Fact]
        public void DsnReport_Get_Tab_Fields_MapsTheTemplatesActiveTabs()
        {
            _b.Rows("ucp_tabcontrol", "UTC_Template_Id,UTC_Active_YN,Group_Name,Workflow_Type,Queue", "12,Y,Pricing,RFQ,Desk", "12,N,Old,RFQ,Desk");

            string body = Call("UCP_DSN_Report", "IUCP_DSN_Report", "Get_Tab_Fields", "<ID>12</ID>");

            Assert.Contains("Group_Name>Pricing<", body);
            Assert.Contains("Queue>Desk<", body);
            Assert.DoesNotContain("Old", body);
        }

        [Fact]
        public void DsnReport_GetfieldVsTabFields_MapsTheActiveTabRules()
        {
            _b.Rows("UCP_Field_Tab_Mapping", "UFTM_Template_Id,UFTM_Active_YN,UDF_Field,Tab_Name,Action", "12,Y,Barrier,Barrier Tab,Show");

            string body = Call("UCP_DSN_Report", "IUCP_DSN_Report", "GetfieldVsTabFields", "<strTemplateID>12</strTemplateID>");

            Assert.Contains("UDF_Field>Barrier<", body);
            Assert.Contains("Tab_Name>Barrier Tab<", body);
            Assert.Contains("where UFTM_Template_Id = @TemplateID and UFTM_Active_YN='Y'", _b.SqlOutput);
        }

        [Fact]
        public void FieldTabMapping_GetfieldVsTabFields_MapsTheTemplateMappings_OrAnswersNil()
        {
            _b.Rows("UCP_Field_Tab_Mapping", "UFTM_Template_Id,UFTM_Id,UFTM_Field_Name,UFTM_Tab_Name", "12,4,Barrier,Barrier Tab");
            string Mappings(string template) => Call("UCP_FieldTabMapping", "IUCP_FieldTabMapping", "GetfieldVsTabFields", "<strTemplateID>" + template + "</strTemplateID>");

            string body = Mappings("12");
            Assert.Contains("UFTM_Id>4<", body);
            Assert.Contains("UFTM_Tab_Name>Barrier Tab<", body);
            Assert.Matches("GetfieldVsTabFieldsResult[^>]*i:nil=\"true\"", Mappings("99"));
        }

        [Fact]
        public void SchemeMaster_FillProductname_MapsTheProducts()
        {
            _b.Rows("Product_Class", "Product_Code,Product_Name,Product_Id:bigint", "AC,Autocall,3");

            string body = Call("UCP_SchemeMaster", "IUCP_SchemeMaster", "FillProductname", "");

            Assert.Contains("Product_Code>AC<", body);
            Assert.Contains("Product_Id>3<", body);
        }

        [Fact]
        public void StaticAccessMatrix_getUserGroup_MapsTheUserGroups()
        {
            _b.Rows("Users", "u_id,User_group,Application_group", "u7,Sales - u7,Sales");

            string body = Call("UCP_StaticAccessMatrix", "IUCP_StaticAcessMatrix", "getUserGroup", "");

            Assert.Contains("User_group>Sales - u7<", body);
            Assert.Contains("Application_group>Sales<", body);
            Assert.Contains("where [Group] is not null", _b.SqlOutput);
        }
    
        private string Meta(string operation, string body) => Call("UDFMetaDataService", "IUDFMetaDataService", operation, body);

        /// <summary>GetFieldData, GetShareRef, GetSchemeCodeFromModuleid, GetTemplateNamebySchemeID, GetTemplatenameforAnotherUCP, GetRMData,
        /// GetSubTemplateData: each reads the rows of one template, scheme, module or entity.</summary>
        [Fact]
        public void MetaData_Readers_KeepTheRowsOfTheirKey()
        {
            _b.Rows("UDF_META_DATA", "Field_Name,Field_Display_Name,Field_PelroRio_Type,Template_ID", "Strike,Strike Level,Share,12", "Notional,Notional Amount,Amount,12", "Barrier,Barrier Level,Share,13");
            string fields = Meta("GetFieldData", "<TemplateID>12</TemplateID>");
            Assert.Contains("Field_Display_Name>Notional Amount<", fields);
            Assert.DoesNotContain("Barrier", fields);
            string shares = Meta("GetShareRef", "<TempID>12</TempID>");
            Assert.Contains("Field_Name>Strike<", shares);
            Assert.DoesNotContain("Notional", shares);

            _b.Rows("Scheme_Codes", "Scheme_Code:bigint,Scheme_Name,Scheme_Alias,Active_YN,Misc2", "7,Equity Notes,EQN,Y,3", "8,Old Notes,OLD,N,3", "9,Rates,RT,Y,4");
            string schemes = Meta("GetSchemeCodeFromModuleid", "<ModuleID>3</ModuleID>");
            Assert.Contains("Scheme_Code>7<", schemes);
            Assert.DoesNotContain("OLD", schemes);
            Assert.DoesNotContain("Rates", schemes);

            _b.Rows("Template_Master", "Template_Code,Template_Id:bigint,Template_Name,ST_Scheme_Code", "EQN,12,Equity Note,7", "RTN,13,Rates Note,9");
            string templates = Meta("GetTemplateNamebySchemeID", "<SchemeID>7</SchemeID>");
            Assert.Contains("Template_Name>Equity Note<", templates);
            Assert.DoesNotContain("Rates", templates);

            _b.Rows("UDF_META_DATA", "Template_Name,Index_CoOrdinates", "Strike,Deal Entry", "Notes,Report");
            string another = Meta("GetTemplatenameforAnotherUCP", "<TemplateName>EQN</TemplateName>");
            Assert.Contains("Template_Name>Strike<", another);
            Assert.DoesNotContain("Notes", another);
            Assert.Contains("@TemplateName=EQN", _b.SqlOutput);

            _b.Rows("dealerdetails", "Rel_Manager_Name,RM_ID,Dealer_Entity_Id,DealerActivationFlag", "Ann,D1,21,0", "Bob,D2,21,1", "Cid,D3,22,0");
            string rms = Meta("GetRMData", "<EnityID>21</EnityID>");
            Assert.Contains("Rel_Manager_Name>Ann<", rms);
            Assert.Contains("RM_ID>D1<", rms);
            Assert.DoesNotContain("Bob", rms);
            Assert.DoesNotContain("Cid", rms);

            _b.Rows("Template_Override_Master", "TOM_ID:bigint,TOM_Template_ID:bigint,TOM_Sub_Template_Code,TOM_Sub_Template_Name", "5,12,EQN_A,Asia", "6,13,RTN_A,Rates Asia");
            string subs = Meta("GetSubTemplateData", "<TemplateID>12</TemplateID>");
            Assert.Contains("TOM_Sub_Template_Name>Asia<", subs);
            Assert.DoesNotContain("Rates", subs);
        }

        [Fact]
        public void MetaData_FillDefaultCombo_ReadsTheValuesOfTheType()
        {
            _b.Rows("Common_Data", "code,id,Data_Type", "1M,1M,Tenor", "USD,USD,Ccy");
            string common = Meta("FillDefaultCombo", "<Type>Common Data</Type><Commondatavalue>Tenor</Commondatavalue>");
            Assert.Contains("Code>1M<", common);
            Assert.DoesNotContain("USD", common);

            _b.Rows("Issuer_Master", "Code,ID", "Bank A,4");
            string issuers = Meta("FillDefaultCombo", "<Type>Issuer</Type><Commondatavalue i:nil=\"true\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"/>");
            Assert.Contains("Code>Bank A<", issuers);
            Assert.Contains("ID>4<", issuers);
        }

        [Fact]
        public void MetaData_GetFillReferenceCombo_ListsTheTemplatesFieldsOfTheType()
        {
            _b.Rows("UDF_META_DATA", "Field_Name,Field_Display_Name,Field_PelroRio_Type,Template_ID", "Exch,Exchange,Exchange,12", "Ccy,Currency,Currency,12");
            string body = Meta("GetFillReferenceCombo", "<Type>UNDERLYING_EQ</Type><TemplateID>12</TemplateID>");
            Assert.Contains("Field_Name>Exch<", body);
            Assert.DoesNotContain("Ccy", body);
            Assert.Contains("Field_Name>Ccy<", Meta("GetFillReferenceCombo", "<Type>FIXING_IR</Type><TemplateID>12</TemplateID>"));
        }

        /// <summary>GetFillWFLButton and GetWFLButtonValues: the workflow buttons of the template; GetWFLButtonValues answers nil for none.</summary>
        [Fact]
        public void MetaData_WorkflowButtons_MapTheButtonsOfTheTemplate()
        {
            _b.Rows("Workflow_Buttons", "WB_ID,WB_Caption,WT_Workflow_Name,ID:int,CODE,TYPE", "3,Approve,RFQ,3,APR,Approve-RFQ");
            Assert.Contains("WB_Caption>Approve<", Meta("GetFillWFLButton", "<TemplateID>12</TemplateID>"));
            Assert.Contains("convert(nvarchar,TM.WT_Template_ID)= @TemplateID", _b.SqlOutput);
            string values = Meta("GetWFLButtonValues", "<TemplateID>12</TemplateID>");
            Assert.Contains("Code>APR<", values);
            Assert.Contains("Type>Approve-RFQ<", values);

            _b.Rows("Workflow_Buttons", "ID:int,CODE");
            Assert.Matches("GetWFLButtonValuesResult[^>]*i:nil=\"true\"", Meta("GetWFLButtonValues", "<TemplateID>12</TemplateID>"));
        }

        [Fact]
        public void MetaData_GetCommonDataDropdownValues_MapsTheCommonData()
        {
            _b.Rows("Common_Data", "CODE,Type,Misc1", "1M,Tenor,short");
            string body = Meta("GetCommonDataDropdownValues", "");
            Assert.Contains("Code>1M<", body);
            Assert.Contains("Misc1>short<", body);
        }

        [Fact]
        public void MetaData_GetAccountData_SplitsCustomersFromOthersByType()
        {
            _b.Rows("CustomerDetails", "CustomerID,CustomerName", "C1,Ann");
            Assert.Contains("CustomerName>Ann<", Meta("GetAccountData", "<CustType>customer</CustType>"));
            Assert.Contains("and CD.CustomerType in ('Single','Joint')", _b.SqlOutput);
            Meta("GetAccountData", "<CustType>Corporate</CustType>");
            Assert.Contains("and CD.CustomerType not in ('Single','Joint')", _b.SqlOutput);
        }

        [Fact]
        public void MetaData_GetUDFFieldDropdownValues_JoinsTheDropdownsAndTheCustomers()
        {
            _b.Rows("UCP_Get_UDFFieldDropdownValues_UCPCTL", "ID:int,Code,Type", "1,1M,Tenor");
            _b.Rows("UCP_GetCustomers", "ID:int,Code,Type", "9,Ann,Customer");
            string body = Meta("GetUDFFieldDropdownValues", "<iEntityId>21</iEntityId><iNoteMasterId>0</iNoteMasterId><sLoginID>ops</sLoginID>");
            Assert.Contains("Code>1M<", body);
            Assert.Contains("Code>Ann<", body);
            Assert.Contains("@LoginID=ops @EntityID=21", _b.SqlOutput);
        }
    
        private const string MetaNs = " xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContract.UCP_UDFMET\"";

        [Fact]
        public void MetaData_InsertintoMetadata_UpdatesKnownFieldsAndInsertsNewOnes()
        {
            _b.Rows("UDF_META_DATA", "Sr_No:bigint,Field_Name", "4,Strike");
            string body = Meta("InsertintoMetadata", "<insertDto" + MetaNs + "><a:Fieldforgrid><a:Field_Display_Name>Strike's Level</a:Field_Display_Name><a:Field_Name>Strike</a:Field_Name><a:Sr_No>4</a:Sr_No><a:Template_ID>12</a:Template_ID></a:Fieldforgrid>"
                + "<a:Fieldforgrid><a:Field_Name>Cap</a:Field_Name><a:Sr_No>-1</a:Sr_No><a:Template_ID>12</a:Template_ID></a:Fieldforgrid></insertDto>");

            Assert.Contains("InsertintoMetadataResult>true<", body);
            Assert.Contains(",Field_Display_Name= 'Strike''s Level'", _b.SqlOutput);
            Assert.Contains("WHERE sr_no='4'", _b.SqlOutput);
            Assert.Contains("'Cap','12'", _b.SqlOutput);
        }

        [Fact]
        public void MetaData_IsTableExists_LooksForTheTemplatesColumns()
        {
            _b.Rows("Template_Master", "TM_AppUserName,Template_Code", "appuser,EQN");
            _b.Rows("columns", "NAME,object_id:int", "Strike,7");
            Assert.Contains("IsTableExistsResult>true<", Meta("IsTableExists", "<TemplateCode>EQN</TemplateCode><EntityID>21</EntityID>"));
            Assert.Contains("@TemplateCode=EQN", _b.SqlOutput);
            _b.Rows("columns", "NAME,object_id:int");
            Assert.Contains("IsTableExistsResult>false<", Meta("IsTableExists", "<TemplateCode>EQN</TemplateCode><EntityID>21</EntityID>"));
        }

        /// <summary>GetTemplateCode and GETINTERFACELINK: the export format of the template's interface, and the interface links in use.</summary>
        [Fact]
        public void MetaData_InterfaceReaders_MapTheTemplatesInterface()
        {
            _b.Rows("TELVODEX_Template_Document_Map", "FTDP_Export_Trade_ID_Format,FTDP_Template_Document_Path", "EQ-{0},/docs/eqn");
            string code = Meta("GetTemplateCode", "<TemplateID>12</TemplateID>");
            Assert.Contains("FTDP_Export_Trade_ID_Format>EQ-{0}<", code);
            Assert.Contains("@Template_ID=12", _b.SqlOutput);

            _b.Rows("UDF_META_DATA", "InterFace_Link,Template_ID", "Bloomberg,12", "Reuters,13");
            string links = Meta("GETINTERFACELINK", "<TempID>12</TempID>");
            Assert.Contains("InterFace_Link>Bloomberg<", links);
            Assert.DoesNotContain("Reuters", links);
            Assert.Contains("InterFace_Link>Reuters<", Meta("GETINTERFACELINK", "<TempID></TempID>"));
        }

        /// <summary>DeleteSubMetadata and DeleteCreateSubTemplate: each deletes the listed rows by parameters.</summary>
        [Fact]
        public void MetaData_SubTemplateDeletes_DeleteTheListedRows()
        {
            Assert.Contains("DeleteSubMetadataResult>true<", Meta("DeleteSubMetadata",
                "<delDto>4,5</delDto><TemplateCode>EQN</TemplateCode><SubTemplateCode>7</SubTemplateCode><Field_Name>Strike</Field_Name><EntityID>21</EntityID>"));
            Assert.Contains("WHERE sr_no in(@SrNo0,@SrNo1)   and SubTemplate_ID in(@SubTemplateID0)", _b.SqlOutput);
            Assert.Contains("@SubTemplateID0=7", _b.SqlOutput);

            Assert.Contains("DeleteCreateSubTemplateResult>true<", Meta("DeleteCreateSubTemplate", "<oTOM_ID>5,6</oTOM_ID>"));
            Assert.Contains("Template_Override_Master where TOM_ID in(@TOMID0,@TOMID1) @TOMID0=5 @TOMID1=6", _b.SqlOutput);
        }

        private static string SubTemplate(long id, string code, string name, string active) =>
            "<a:FieldForSubTemplateData><a:TOM_Active_YN>" + active + "</a:TOM_Active_YN><a:TOM_ID>" + id + "</a:TOM_ID><a:TOM_Sub_Template_Code>" + code
            + "</a:TOM_Sub_Template_Code><a:TOM_Sub_Template_Name>" + name + "</a:TOM_Sub_Template_Name><a:TOM_Template_ID>12</a:TOM_Template_ID></a:FieldForSubTemplateData>";

        [Fact]
        public void MetaData_SaveCreateSubTemplate_InsertsNewCodesOnly_OrUpdates()
        {
            string Save(string mode) => Meta("SaveCreateSubTemplate", "<Inputs" + MetaNs + ">" + SubTemplate(0, "EQN_A ", "Asia", "Y") + "</Inputs><UpdateInsert>" + mode + "</UpdateInsert>");
            Assert.Contains("SaveCreateSubTemplateResult>true<", Save("insert"));
            Assert.Contains("values ('EQN_A','Asia', 12,'Y')", _b.SqlOutput);

            _b.Rows("Template_Override_Master", "TOM_Sub_Template_Code", "EQN_A");
            Assert.Contains("SaveCreateSubTemplateResult>false<", Save("Insert"));
            Assert.Contains("SaveCreateSubTemplateResult>true<", Save("Update"));
            Assert.Contains("TOM_Active_YN='Y'  where TOM_Sub_Template_Code ='EQN_A'", _b.SqlOutput);
        }

        [Fact]
        public void MetaData_SaveSubTemplateData_UpdatesKnownIdsAndInsertsUnknownCodes()
        {
            _b.Rows("Template_Override_Master", "TOM_Sub_Template_Code", "EQN_B");
            string body = Meta("SaveSubTemplateData", "<subTemplateData" + MetaNs + ">" + SubTemplate(5, "EQN_A", "Asia", "N") + SubTemplate(0, "EQN_B", "Europe", "Y")
                + SubTemplate(0, "EQN_C", "Americas", "Y") + "</subTemplateData>");

            Assert.Contains("SaveSubTemplateDataResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("TOM_Sub_Template_Name='Asia',", sql);
            Assert.DoesNotContain("'Europe'", sql);
            Assert.Contains("'Americas'", sql);
        }

        [Fact]
        public void MetaData_SaveUDFdataforOverrideMetadata_InsertsTheSubTemplatesNewOverride()
        {
            _b.Rows("UDF_Override_META_DATA", "Sr_No,Template_ID");
            string body = Meta("SaveUDFdataforOverrideMetadata", "<Inputs" + MetaNs + "><a:UDT_UDFMET><a:Field_Name>Strike</a:Field_Name><a:Sr_No>4</a:Sr_No><a:Template_Id>12</a:Template_Id>"
                + "<a:UDF_Format>N2</a:UDF_Format><a:UDF_InterfaceLink_DataType>D</a:UDF_InterfaceLink_DataType><a:UDF_InterfaceLink_SourcingLink>S</a:UDF_InterfaceLink_SourcingLink></a:UDT_UDFMET></Inputs>"
                + "<SubTemplateId>7</SubTemplateId><SubTemplateName>Asia</SubTemplateName>");

            Assert.Contains("SaveUDFdataforOverrideMetadataResult>true<", body);
            Assert.Contains("Where Template_ID='12' and Sr_No='4' and  SubTemplate_ID ='7'", _b.SqlOutput);
            Assert.Contains(" '4'  , '12'  , '7'", _b.SqlOutput);
        }
    
        private string Layout(string operation, string body) => Call("UCP_UDFLayoutDesign", "IUCP_UDFLayoutDesign", operation, body);

        [Fact]
        public void LayoutDesign_layout_details_ListsTheLayoutCodes()
        {
            _b.Rows("Common_Data", "Data_Type,Data_Value", "UCPLayoutCode,GRID", "Tenor,1M");
            string body = Layout("layout_details", "");
            Assert.Contains("Data_Value>GRID<", body);
            Assert.DoesNotContain("1M", body);
        }

        [Fact]
        public void LayoutDesign_GetScheme_FiltersByModuleUnlessAll()
        {
            _b.Rows("Scheme_Codes", "Scheme_Code:int,Scheme_Name,Active_YN,Misc2", "7,Equity Notes,Y,3", "9,Rates,Y,4");
            string module = Layout("GetScheme", "<sModuleId>3</sModuleId>");
            Assert.Contains("Scheme_Code>7<", module);
            Assert.DoesNotContain("Rates", module);
            Assert.Contains("Scheme_Name>Rates<", Layout("GetScheme", "<sModuleId>ALL</sModuleId>"));
        }

        [Fact]
        public void LayoutDesign_GetProdSchemeTemplateForSearch_MapsTheProductsSchemesAndTemplates()
        {
            _b.Rows("Product_Class", "Product_Id:int,Product_Name,Scheme_Code,Scheme_Name,Template_Name", "3,Autocall,7,Equity Notes,Equity Note");
            string body = Layout("GetProdSchemeTemplateForSearch", "");
            Assert.Contains("Product_Id>3<", body);
            Assert.Contains("Scheme_Name>Equity Notes<", body);
        }

        /// <summary>getRowColumnCount and Get_ApplicationLayoutMapping: the template's layout for one application.</summary>
        [Fact]
        public void LayoutDesign_ApplicationLayout_ReadsTheTemplatesApplicationRow()
        {
            _b.Rows("UCP_Template_ApplicationLayout_Mapping", "Template_ID,Application_Type,LayoutStyle,Index_Coordinates,ColSize:bigint,RowSize:bigint",
                "12,Web,Grid,Web:4:3,3,4", "12,Web,Grid,5,3,4", "12,Mobile,Grid,Mobile:1:1,1,1");
            Assert.Contains("getRowColumnCountResult>Web:4:3<", Layout("getRowColumnCount", "<strTemplateId>12</strTemplateId><strApplication>Web</strApplication><layoutStyle>Grid</layoutStyle>"));

            string body = Layout("Get_ApplicationLayoutMapping", "<iTemplateId>12</iTemplateId><strApplication>Mobile</strApplication>");
            Assert.Contains("Application_Type>Mobile<", body);
            Assert.Contains("ColSize>1<", body);
            Assert.DoesNotContain(">Web<", body);
        }
    
        /// <summary>metadata_details and Get_metadata_details: the template's UDF fields, the first those of the application in the template's own table.</summary>
        [Fact]
        public void LayoutDesign_MetadataDetails_ReadTheTemplatesFields()
        {
            _b.Rows("Template_Master", "Template_Code,TM_AppUserName,Template_Id", "EQN,appuser,12");
            _b.Rows("UDF_META_DATA", "Field_Display_Name,Display_Name,Field_Name,Template_ID,Index_Coordinates", "Strike Level,Strike Level,Strike,12,Web", "Cap Level,Cap Level,Cap,13,Web");
            string body = Layout("metadata_details", "<templateID>12</templateID><UDFsearch>Str</UDFsearch><sapplicationType>Web</sapplicationType>");
            Assert.Contains("Display_Name>Strike Level<", body);
            Assert.DoesNotContain("Cap", body);
            Assert.Contains("like '%Str%'", _b.SqlOutput);
            Assert.Contains("Index_Coordinates ='Web'", _b.SqlOutput);

            Assert.Contains("Field_Name>Strike<", Layout("Get_metadata_details", "<templateID>12</templateID>"));
            Assert.Matches("Get_metadata_detailsResult[^>]*i:nil=\"true\"", Layout("Get_metadata_details", "<templateID>14</templateID>"));
        }

        [Fact]
        public void LayoutDesign_Reset_Tab_Index_ZeroesTheTemplatesTabIndexes()
        {
            Assert.Contains("Reset_Tab_IndexResult>true<", Layout("Reset_Tab_Index", "<templateID>12</templateID>"));
            Assert.Contains("SET TabIndex = 0   WHERE ULM_Template_ID ='12'", _b.SqlOutput);
        }
    
        [Fact]
        public void LayoutDesign_tab_sequence_details_ReadsTheTabIndexProcedure()
        {
            _b.Rows("UCP_getTabIndexLayoutDesign", "Sr_No:bigint,Misc1", "4,Strike");
            string body = Layout("tab_sequence_details", "<templateID>12</templateID><sApplicationType>Web</sApplicationType><layoutStyle>Grid</layoutStyle>");
            Assert.Contains("Misc1>Strike<", body);
            Assert.Contains("@TemplateID=12 @ApplicationType=Web @LayoutStyle=Grid", _b.SqlOutput);
        }

        [Fact]
        public void LayoutDesign_get_group_ReadsTheGroupsOrTheFieldsOfOneGroup()
        {
            _b.Rows("UCP_Edit_Rights", "ER_ID:int,ER_Group_Name,ER_UDF_Field,ER_Template_Id,ER_Active_YN,ER_GroupUDF,ER_Group_ID",
                "1,Pricing,,12,Y,Group,", "2,Pricing,Strike,12,Y,UDF,1", "3,Pricing,Cap,12,N,UDF,1");
            string groups = Layout("get_group", "<iTemplateID>12</iTemplateID><sID></sID><verifyFlag>false</verifyFlag>");
            Assert.Contains("ER_ID>1<", groups);
            Assert.DoesNotContain("Strike", groups);

            string fields = Layout("get_group", "<iTemplateID>12</iTemplateID><sID>1</sID><verifyFlag>false</verifyFlag>");
            Assert.Contains("ER_UDF_Field>Strike<", fields);
            Assert.DoesNotContain("Cap", fields);
            Assert.Contains("ER_UDF_Field>Cap<", Layout("get_group", "<iTemplateID>12</iTemplateID><sID>1</sID><verifyFlag>true</verifyFlag>"));
        }
    
        /// <summary>GetTabsequnce and Get_UDFCustomTabFields: the template's custom tab sequences and their fields.</summary>
        [Fact]
        public void LayoutDesign_CustomTabs_ReadTheTemplatesTabbedFields()
        {
            _b.Rows("UDF_META_DATA", "Tab_Sequence,Field_Name,Display_Name,Template_ID", "Risk,Vega,Vega Limit,12", "Risk,Delta,Delta Limit,13");
            string tabs = Layout("GetTabsequnce", "<strtemplateId>12</strtemplateId>");
            Assert.Contains("Tab_Sequence>Risk<", tabs);
            Assert.Contains("and ISNULL(Tab_Sequence,'')<>''", _b.SqlOutput);
            string fields = Layout("Get_UDFCustomTabFields", "<strTemplateId>12</strTemplateId>");
            Assert.Contains("Display_Name>Vega Limit<", fields);
            Assert.DoesNotContain("Delta", fields);
        }

        [Fact]
        public void LayoutDesign_Get_FunctionName_ProtoType_ListsTheProceduresParameters()
        {
            _b.Rows("objects", "Name,is_output,datatype", "UCP_Calc,0,decimal", "UCP_Other,1,int");
            string body = Layout("Get_FunctionName_ProtoType", "<Fnc_Name>UCP_Calc</Fnc_Name><DBname>Rates</DBname>");
            Assert.Contains("datatype>decimal<", body);
            Assert.DoesNotContain("UCP_Other", body);
            Assert.Contains("WHERE obj.name = 'UCP_Calc'", _b.SqlOutput);
        }

        [Fact]
        public void LayoutDesign_Get_QueueName_MapsTheQueues()
        {
            _b.Rows("QueueMaster", "QM_ID:int,QM_Name,QM_Workflow_Type_ID", "3,Desk,7");
            string body = Layout("Get_QueueName", "");
            Assert.Contains("QM_ID>3<", body);
            Assert.Contains("QM_Name>Desk<", body);
        }
    
        [Fact]
        public void LayoutDesign_DB_Delete_UDFER_DeletesEachListedRightOfTheTemplate()
        {
            Assert.Contains("DB_Delete_UDFERResult>true<", Layout("DB_Delete_UDFER", "<strtemplateID>12</strtemplateID><ID>4,5</ID>"));
            Assert.Contains("WHERE ER_ID='4' AND ER_Template_Id='12' DELETE FROM", _b.SqlOutput);
            Assert.Contains("WHERE ER_ID='5' AND ER_Template_Id='12'", _b.SqlOutput);
        }

        [Fact]
        public void LayoutDesign_Get_GroupID_SearchesTheUsersByName()
        {
            _b.Rows("Users", "U_Id,Name,Group", "u7,Ann Lee,Sales");
            Assert.Contains("U_Id>u7<", Layout("Get_GroupID", "<sSearch>Ann</sSearch>"));
            Assert.Contains("And Name like '%Ann%'", _b.SqlOutput);
        }

        /// <summary>Mapped_UserGroup and Get_Mapped_UserGroup: the tab control rows of a group, template and type.</summary>
        [Fact]
        public void LayoutDesign_MappedUserGroups_KeepTheGroupsRowsOfTheTemplate()
        {
            _b.Rows("UCP_TabControl", "UTC_ID:int,UTC_Tab_Name,UTC_Group_Name,UTC_Template_Id:int,UTC_Type", "3,Pricing,RM1,12,Queue", "4,Booking,RM2,12,Queue");
            foreach (string op in new[] { "Mapped_UserGroup", "Get_Mapped_UserGroup" })
            {
                string body = Layout(op, "<RMId>RM1</RMId><templateid>12</templateid><type>Queue</type>");
                Assert.Contains("UTC_Tab_Name>Pricing<", body);
                Assert.DoesNotContain("Booking", body);
            }
        }

        [Fact]
        public void LayoutDesign_Save_RM_User_Mapping_ReplacesTheGroupsRowWithTheJoinedGroups()
        {
            const string Arr = " xmlns:b=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"";
            Assert.Contains("Save_RM_User_MappingResult>true<", Layout("Save_RM_User_Mapping", "<strRMGroupId>RM1</strRMGroupId><usr_groupId" + Arr + "><b:string>3</b:string><b:string>4</b:string></usr_groupId>"
                + "<createdBy>ops</createdBy><strTemplateId>12</strTemplateId><usr_groupName" + Arr + "><b:string>Sales</b:string><b:string>Desk</b:string></usr_groupName><type>Queue</type>"));
            string sql = _b.SqlOutput;
            Assert.Contains("where UTC_Group_Name='RM1'  and UTC_Template_Id='12'  and UTC_Type='Queue'", sql);
            Assert.Contains("'3,4','','Sales,Desk' ,'Y','RM1','ops',getdate(),'12','Queue')", sql);
        }
    
        [Fact]
        public void LayoutDesign_Get_Worflow_ListsTheTemplatesWorkflowsOrAll()
        {
            _b.Rows("Template_Workflow_Map", "WTM_Code,WTM_ID:bigint,WB_Workflow_Type_Code,WT_Template_ID", "RFQ,3,RFQ,12", "OPS,4,OPS,13");
            string body = Layout("Get_Worflow", "<strTemplateId>12</strTemplateId>");
            Assert.Contains("WTM_ID>3<", body);
            Assert.DoesNotContain("OPS", body);
            Assert.Contains("WTM_Code>OPS<", Layout("Get_Worflow", "<strTemplateId></strTemplateId>"));
        }

        [Fact]
        public void LayoutDesign_Get_ButtonTargetField_ListsTheTabsButtonFields()
        {
            _b.Rows("UCP_Intersection_Field_Master", "Field_Name,Display_Name,UCIF_Misc1,UCIF_Misc2", "Book,Book Deal,button,Booking", "Price,Price Deal,button,Pricing");
            string body = Layout("Get_ButtonTargetField", "<strTabName>Booking</strTabName>");
            Assert.Contains("Display_Name>Book Deal<", body);
            Assert.DoesNotContain("Price", body);
        }

        [Fact]
        public void LayoutDesign_Get_Function_Name_ListsTheProceduresOrFunctions()
        {
            _b.Rows("objects", "DB_Name,name,object_id:bigint,type", "PELRORIO COMMON,UCP_Calc,7,P", "PELRORIO COMMON,fn_Strike,8,FN");
            string body = Layout("Get_Function_Name", "<Function_Type>sp</Function_Type><DB_name>Rates</DB_name>");
            Assert.Contains("name>UCP_Calc<", body);
            Assert.DoesNotContain("fn_Strike", body);
            Layout("Get_Function_Name", "<Function_Type>Function</Function_Type><DB_name>Rates</DB_name>");
            Assert.Contains("WHERE type in( 'TF' , 'FN','FT','IF')", _b.SqlOutput);
        }

        [Fact]
        public void LayoutDesign_DB_Get_Entity_ListsTheActiveEntities()
        {
            _b.Rows("Entity_Master", "Entity_ID,Entity_Name,ActiveYN", "21,Main,Y", "22,Closed,N");
            string body = Layout("DB_Get_Entity", "<UserID>ops</UserID>");
            Assert.Contains("Entity_Name>Main<", body);
            Assert.DoesNotContain("Closed", body);
        }
    
        /// <summary>GetUDFMetaDataFordatagrid and GetUDFMetaDatafordatagrid_tableExists: the template's deal entry fields, the first joined to the
        /// columns of the template's table in its app user's schema (PelroRioApp where none).</summary>
        [Fact]
        public void MetaData_GridReaders_ReadTheTemplatesDealEntryFields()
        {
            _b.Rows("Template_Master", "TM_AppUserName,Template_Code", ",EQN");
            _b.Rows("UDF_META_DATA", "Field_Name,Sr_No:bigint,Template_ID:bigint,Index_CoOrdinates,Mandatory", "Strike,4,12,Deal Entry,True", "Notes,5,12,Report,False");
            string Grid(string op) => Meta(op, "<TemplateName>12</TemplateName><EntityID>21</EntityID><strTemplateCode>EQN</strTemplateCode>");

            string body = Grid("GetUDFMetaDataFordatagrid");
            Assert.Contains("Mandatory>True<", body);
            Assert.DoesNotContain("Notes", body);
            Assert.Contains("AND TABLE_SCHEMA ='PelroRioApp' AND TABLE_NAME ='EQN'", _b.SqlOutput);
            Assert.Contains("Field_Name>Strike<", Grid("GetUDFMetaDatafordatagrid_tableExists"));
        }

        [Fact]
        public void MetaData_SaveInto_RunsTheProcedureBetweenSnapshotsOfTheKnownFields()
        {
            _b.Rows("UCP_Insert_UDFMET", "Script", "ALTER TABLE EQN ADD Cap");
            string body = Meta("SaveInto", "<oChangedLayoutFields" + MetaNs + "><a:UDT_UDFMET><a:Field_Name>Strike</a:Field_Name><a:Sr_No>4</a:Sr_No></a:UDT_UDFMET>"
                + "<a:UDT_UDFMET><a:Field_Name>Cap</a:Field_Name><a:Sr_No>-1</a:Sr_No></a:UDT_UDFMET></oChangedLayoutFields><createdby>ops</createdby><s_templatecode>EQN</s_templatecode><EntityId>21</EntityId>");

            Assert.Contains("Script>ALTER TABLE EQN ADD Cap<", body);
            Assert.Contains("where template_code = 'EQN')  and   Sr_No in ('4')", _b.SqlOutput);
            Assert.Contains("@CreatedBy=ops @Templatecode=EQN @EntityId=21", _b.SqlOutput);
        }
    
        [Fact]
        public void LayoutDesign_metadata_details_Custom_Tab_ListsTheTemplatesActiveCustomTabFields()
        {
            _b.Rows("UCP_LayoutMapping", "Field_Display_Name,ULM_Template_ID,ulm_Active_YN", "Vega Limit,12,Y", "Delta Limit,12,N", "Rho Limit,13,Y");
            string body = Layout("metadata_details_Custom_Tab", "<templateID>12</templateID>");
            Assert.Contains("Field_Display_Name>Vega Limit<", body);
            Assert.DoesNotContain("Delta", body);
            Assert.DoesNotContain("Rho", body);
        }

        private const string LayoutNs = " xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UDFLayoutDesign\"";

        [Fact]
        public void LayoutDesign_Save_Tab_Index_SendsTheChangedFieldsAsOneTable()
        {
            Assert.Contains("Save_Tab_IndexResult>true<", Layout("Save_Tab_Index", "<oChangedLayoutFields" + LayoutNs + "><a:UDT_UCP_Layout><a:ULM_Field_Name>Strike</a:ULM_Field_Name>"
                + "<a:ULM_Template_ID>12</a:ULM_Template_ID></a:UDT_UCP_Layout></oChangedLayoutFields>"));
            Assert.Matches(@"UCP_setTabIndexLayoutDesign.*\[TVP[^\]]*Strike", _b.SqlOutput);
        }

        [Fact]
        public void LayoutDesign_Insert_Intersection_Field_CopyDeletesThenUpdatesKnownIdsAndInsertsNewOnes()
        {
            _b.Rows("UCP_intersection_mapping", "Template_ID:bigint,Inter_ID:bigint", "12,3");
            string Field(int id, string name) => "<a:UCP_intersectionFields><a:Inter_ID>" + id + "</a:Inter_ID><a:Intersection_Field>" + name + "</a:Intersection_Field><a:Template_ID>12</a:Template_ID></a:UCP_intersectionFields>";
            Assert.Contains("Insert_Intersection_FieldResult>true<", Layout("Insert_Intersection_Field", "<strMode>COPY</strMode><objUCP_Intersection" + LayoutNs + ">"
                + Field(3, "Strike") + Field(9, "Cap's") + "</objUCP_Intersection><sUser>ops</sUser>"));
            string sql = _b.SqlOutput;
            Assert.Matches(@"DELETE \S*UCP_intersection_mapping with\(ROWLOCK\)\s+WHERE Template_ID = '12'", sql);
            Assert.Matches(@",Intersection_Field='Strike'[\s\S]*AND Inter_ID='3'", sql);
            Assert.Contains("'Cap''s','',12", sql);
        }

        [Fact]
        public void LayoutDesign_Add_Group_InsertsNewRightsAndRenamesAGroupsUdfRows()
        {
            _b.Rows("UCP_Edit_Rights", "ER_ID:int", "5");
            string Right(int id, string kind, string name) => "<a:ucp_get_group_data><a:ER_GroupUDF>" + kind + "</a:ER_GroupUDF><a:ER_Group_Name>" + name + "</a:ER_Group_Name><a:ER_ID>" + id + "</a:ER_ID><a:ER_Template_Id>12</a:ER_Template_Id></a:ucp_get_group_data>";
            Assert.Contains("Add_GroupResult>true<", Layout("Add_Group", "<objUCP_AddGroup" + LayoutNs + ">" + Right(5, "GROUP", "Desk") + Right(-1, "UDF", "Sales") + "</objUCP_AddGroup>"));
            string sql = _b.SqlOutput;
            Assert.Matches(@"SET ER_Group_Name ='Desk'[\s\S]*WHERE ER_ID ='5'", sql);
            Assert.Matches(@"SET ER_Group_Name='Desk'\s+WHERE ER_Group_ID ='5' and  ER_GroupUDF='UDF'", sql);
            Assert.Matches(@"VALUES \(\s*'Sales',\s*'',\s*'12'", sql);
        }

        [Fact]
        public void LayoutDesign_Insert_login_defaults_UpdatesKnownIdsAndInsertsNewOnes()
        {
            _b.Rows("UCP_layout_Override_Mapping", "ULOM_ID:bigint", "4");
            string Default(int id, string code) => "<a:ucp_LayoutOverrideMapping_GetDefaultLogins><a:ULOM_ID>" + id + "</a:ULOM_ID><a:ULOM_Layout_Code>" + code
                + "</a:ULOM_Layout_Code><a:ULOM_Template_Id>12</a:ULOM_Template_Id></a:ucp_LayoutOverrideMapping_GetDefaultLogins>";
            Assert.Contains("Insert_login_defaultsResult>true<", Layout("Insert_login_defaults", "<Struct_defaults" + LayoutNs + ">" + Default(4, "Grid") + Default(-1, "Wide") + "</Struct_defaults>"));
            string sql = _b.SqlOutput;
            Assert.Matches(@"WHERE ULOM_ID=@ULOM_ID @ULOM_ID=4[^\n]*@ULOM_Layout_Code=Grid", sql);
            Assert.Matches(@"INSERT INTO \S*UCP_layout_Override_Mapping[^\n]*@ULOM_Template_Id=12[^\n]*@ULOM_Layout_Code=Wide", sql);
        }
    }
}
