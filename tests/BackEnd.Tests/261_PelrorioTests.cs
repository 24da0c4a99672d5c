using Xunit;

namespace BackEnd.Tests
{
    /// <summary>261_Pelrorio: the UCP set-up services, as the host hosts them (SOAP).</summary>
    [Collection("BackEnd")]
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
    }
}
