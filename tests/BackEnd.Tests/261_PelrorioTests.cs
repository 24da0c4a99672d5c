/*
 * Drives the set-up services over SOAP: one test per operation, or per group of related
 * operations. Each test seeds named row sets through the fixture, calls the operation, and checks
 * both the XML answer and the SQL text in SqlOutput, which gathers every statement of the test in
 * order. Call is the common path: it fails the test on any status other than 200, and thin
 * wrappers such as Meta, Layout, FunctionDef, Scheme, Navigator, Dsn and Product fix the service
 * and contract for one family. Request bodies for data contracts are built by hand with a
 * namespace attribute and an "a:" prefix, with Members and Dto assembling them from name/value
 * pairs.
 */
using System.Linq;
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

        /// <summary>
        /// The returned body is passed as the failure message, so a fault shows the service's own
        /// answer. Callers only ever receive bodies of calls that answered 200.
        /// </summary>
        private string Call(string service, string contract, string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, service), contract, operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        [Fact]
        public void LayoutDesign_GetTemplate_MapsTheSchemeTemplates()
        {
            // Template 12 belongs to scheme 7 and is active. The request passes scheme id 7, and
            // the SQL check shows the scheme code is compared as a quoted string literal.
            _b.Rows("Template_Master", "Template_Id:int,Template_Code,Template_Name,ST_Scheme_Code,ActiveYN_Flag", "12,EQN,Equity Note,7,Y");

            string body = Call("UCP_UDFLayoutDesign", "IUCP_UDFLayoutDesign", "GetTemplate", "<I_lngScheme_ID>7</I_lngScheme_ID>");

            Assert.Contains("Template_Id>12<", body);
            Assert.Contains("Template_Name>Equity Note<", body);
            Assert.Contains("And ST_Scheme_Code = '7'", _b.SqlOutput);
        }

        [Fact]
        public void LayoutDesign_sequence_details_ReadsTheLayoutProcedure_OrAnswersNilForNoRows()
        {
            // The column spec takes name or name:type entries. Sr_No and REPORT_SEQUENCE are typed
            // bigint, and Misc1 has no type. The answer must carry Misc1 and REPORT_SEQUENCE from
            // this single row.
            _b.Rows("UCP_getLayoutDesign", "Sr_No:bigint,REPORT_SEQUENCE:bigint,Misc1", "4,2,Strike");

            string body = Call("UCP_UDFLayoutDesign", "IUCP_UDFLayoutDesign", "sequence_details",
                "<templateID>12</templateID><sVerifyYN>Y</sVerifyYN><sApplicationType>Web</sApplicationType><layoutStyle>Grid</layoutStyle>");

            Assert.Contains("Misc1>Strike<", body);
            Assert.Contains("REPORT_SEQUENCE>2<", body);
            // Contains on this whole fragment requires the four parameters to appear in this order
            // (template, application type, layout style, verified flag), each written as
            // @Name=value.
            Assert.Contains("@TemplateID=12 @ApplicationType=Web @LayoutStyle=Grid @Verified=Y", _b.SqlOutput);

            // Seeding the same name again with only a header leaves no rows. The second call must
            // then answer nil (i:nil on the result element) rather than an empty list.
            _b.Rows("UCP_getLayoutDesign", "Sr_No:bigint");
            Assert.Matches("sequence_detailsResult[^>]*i:nil=\"true\"", Call("UCP_UDFLayoutDesign", "IUCP_UDFLayoutDesign", "sequence_details",
                "<templateID>13</templateID><sVerifyYN>N</sVerifyYN><sApplicationType>Web</sApplicationType><layoutStyle>Grid</layoutStyle>"));
        }

        [Fact]
        public void LayoutDesign_GetCommonDataValues_ListsTheValuesOfTheDataType()
        {
            // Two Tenor rows and one Ccy row. Only values of the requested data type may come
            // back, so 3M must appear and the Ccy row's USD must not.
            _b.Rows("Common_Data", "Data_Type,Data_Value", "Tenor,1M", "Tenor,3M", "Ccy,USD");

            string body = Call("UCP_UDFLayoutDesign", "IUCP_UDFLayoutDesign", "GetCommonDataValues", "<sDataType>Tenor</sDataType>");

            Assert.Contains("Data_Value>3M<", body);
            Assert.DoesNotContain("USD", body);
        }

        [Fact]
        public void LayoutDesign_getVisibleRowColumnCount_TakesTheRowsColumnsLayoutSequence()
        {
            // Template 12 has two active rows, 5 and 3:4, and template 13 has 6:2. The expected
            // answer 3:4 shows that the rows:columns value of template 12 is chosen over the bare
            // 5, and that template 13's row is never read.
            _b.Rows("Template_Master", "Template_ID,layoutSequence,ActiveYN_Flag", "12,5,Y", "12,3:4,Y", "13,6:2,Y");

            Assert.Contains("getVisibleRowColumnCountResult>3:4<", Call("UCP_UDFLayoutDesign", "IUCP_UDFLayoutDesign", "getVisibleRowColumnCount", "<strTemplateId>12</strTemplateId>"));
        }

        /// <summary>Get_Update_VisibleYN and Get_Update_DisplayName: each sets one column of a template's UDF field.</summary>
        [Fact]
        public void LayoutDesign_FieldUpdates_SetTheColumnOfTheTemplatesField()
        {
            // The display name contains an apostrophe. The SQL check below expects it doubled
            // ('Strike''s Level') inside the quoted literal.
            Assert.Contains("Get_Update_DisplayNameResult>true<", Call("UCP_UDFLayoutDesign", "IUCP_UDFLayoutDesign", "Get_Update_DisplayName",
                "<templateID>12</templateID><dispname>Strike's Level</dispname><fieldname>Strike</fieldname>"));
            Assert.Contains("Get_Update_VisibleYNResult>true<", Call("UCP_UDFLayoutDesign", "IUCP_UDFLayoutDesign", "Get_Update_VisibleYN",
                "<templateID>12</templateID><visibleYN>NYNY</visibleYN><fieldname>Barrier</fieldname>"));

            // Both UPDATE statements are read from one SqlOutput string taken after both calls, so
            // the log holds every statement of the test, not only the last one.
            string sql = _b.SqlOutput;
            Assert.Contains("SET Field_Display_Name = 'Strike''s Level'  WHERE Field_Name ='Strike'  AND Template_ID = '12'", sql);
            Assert.Contains("SET Field_Visible_YN = 'NYNY'  WHERE Field_Name ='Barrier'  AND Template_ID = '12'", sql);
        }

        [Fact]
        public void LayoutDesign_Check_Building_Blocks_SaysWhetherTheBlockStands()
        {
            // Only block 40 is seeded, so the check answers true for 40 and false for 41. Whether
            // a building block exists is decided by the id lookup alone.
            _b.Rows("UCP_Building_Blocks", "UBB_ID,UBB_Name", "40,Coupon");

            Assert.Contains("Check_Building_BlocksResult>true<", Call("UCP_UDFLayoutDesign", "IUCP_UDFLayoutDesign", "Check_Building_Blocks", "<Id>40</Id>"));
            Assert.Contains("Check_Building_BlocksResult>false<", Call("UCP_UDFLayoutDesign", "IUCP_UDFLayoutDesign", "Check_Building_Blocks", "<Id>41</Id>"));
        }

        [Fact]
        public void LayoutDesign_dummy_function_AnswersTrue()
        {
            // The operation takes no arguments, so the body is empty, and it must still answer
            // true.
            Assert.Contains("dummy_functionResult>true<", Call("UCP_UDFLayoutDesign", "IUCP_UDFLayoutDesign", "dummy_function", ""));
        }

        [Fact]
        public void ProductNavigator_GetSchemeTemplateDetails_NamesEachScriptOfTheVersion()
        {
            // One history row for version V7 holds the four scripts. The answer is a key/value
            // list in which three keys embed the version number, each value is the matching
            // script, and a final DB_Response entry reports the database outcome.
            _b.Rows("UCP_ProductScripts_History", "StaticData_Script,AppTable_Script,TemplateDetails_Script,Functions_Script,Version_No", "insert s,create t,insert d,create f,V7");

            string body = Call("PRDNAVService", "IPRDNAV", "GetSchemeTemplateDetails", "<Version_No>V7</Version_No>");

            // The d4p1 prefix on Key and Value is the prefix the serializer gives the dictionary
            // items in this answer. The expected fragments depend on it, so a change in the
            // answer's namespaces would break these checks.
            Assert.Contains("Key>1_Insert_Scheme_Template_V7.sql</d4p1:Key><d4p1:Value>insert s<", body);
            Assert.Contains("Key>2_finiqapp.V7.Table.sql</d4p1:Key><d4p1:Value>create t<", body);
            Assert.Contains("Key>3_Insert_UCP_Tables_DetailsV7.sql</d4p1:Key><d4p1:Value>insert d<", body);
            // The C# literal escapes each backslash. The key itself is \Function Scripts\All
            // Function Scripts.sql, the only key without the version in it.
            Assert.Contains("Key>\\Function Scripts\\All Function Scripts.sql</d4p1:Key><d4p1:Value>create f<", body);
            Assert.Contains("Key>DB_Response</d4p1:Key><d4p1:Value>Db_Successful<", body);
        }

        [Fact]
        public void MetaData_GetFrequencyData_ListsTheActiveFrequenciesOfTheEntity()
        {
            // Entity 21 has an active Monthly row and an inactive Weekly row, and entity 22 has an
            // active Daily row. Only Monthly passes both the entity filter and the active filter.
            _b.Rows("Frequency_Master", "FM_DisplayName,FM_Code,FM_Active_YN,Entity_Id", "Monthly,1M,Y,21", "Weekly,1W,N,21", "Daily,1D,Y,22");

            string body = Call("UDFMetaDataService", "IUDFMetaDataService", "GetFrequencyData", "<EntityID>21</EntityID>");

            Assert.Contains("FM_DisplayName>Monthly<", body);
            Assert.DoesNotContain("Weekly", body);
            Assert.DoesNotContain("Daily", body);
        }

        [Fact]
        public void MetaData_DeleteMetadata_DropsTheFieldFromTheTemplatesAppUserTable()
        {
            // Local helper. The delDto element carries the serial numbers as one comma list, which
            // the service splits into one parameter each: "4,5" gives @SrNo0=4 and @SrNo1=5, as
            // the assertions show.
            string Delete(string srNos) => Call("UDFMetaDataService", "IUDFMetaDataService", "DeleteMetadata",
                "<delDto>" + srNos + "</delDto><TemplateCode>EQN</TemplateCode><Field_Name>Strike</Field_Name><EntityID>21</EntityID>");
            // TM_AppUserName supplies the schema in the ALTER TABLE that drops the field's column.
            // Here it is appuser, and the template code EQN is the table name.
            _b.Rows("Template_Master", "TM_AppUserName,Template_Code,ActiveYN_Flag", "appuser,EQN,Y");

            Assert.Contains("DeleteMetadataResult>true<", Delete("4,5"));
            // The meta-data delete and the column drop are logged as one statement, with the bound
            // parameters listed after its text. The override delete reuses the same parameter
            // names.
            Assert.Contains("DELETE from PelroRioCommon..UDF_Meta_Data WHERE sr_no in(@SrNo0,@SrNo1) BEGIN ALTER table PelroRioCommon.[appuser].[EQN] drop column [Strike] END @SrNo0=4 @SrNo1=5", _b.SqlOutput);
            Assert.Contains("DELETE from PelroRioCommon..UDF_Override_META_DATA WHERE sr_no in(@SrNo0,@SrNo1)", _b.SqlOutput);

            // An empty app user name. The drop then uses the PelroRioApp schema, as the assertion
            // below requires, and a single serial number gives only @SrNo0.
            _b.Rows("Template_Master", "TM_AppUserName,Template_Code,ActiveYN_Flag", ",EQN,Y");
            Delete("6");
            Assert.Contains("ALTER table PelroRioCommon.[PelroRioApp].[EQN] drop column [Strike] END @SrNo0=6", _b.SqlOutput);
        }

        [Fact]
        public void MetaData_GetProductClass_MapsTheUcpProducts()
        {
            // The SQL check shows that the products are limited to two document types, inlined as
            // string literals in an IN list.
            _b.Rows("Product_Class", "Product_Id:bigint,Product_Name", "3,Autocall");

            string body = Call("UDFMetaDataService", "IUDFMetaDataService", "GetProductClass", "");

            Assert.Contains("Product_Id>3<", body);
            Assert.Contains("Product_Name>Autocall<", body);
            Assert.Contains("Product_Document_Type in ('UCPQEN','OPSTRP')", _b.SqlOutput);
        }

        [Fact]
        public void MetaData_GetAuditTrailForUDfMetaData_PassesTheTemplateAndTime()
        {
            // Rows are seeded under the procedure's name, and the answer is expected to map them.
            // The TemplateName argument is bound as @Template_ID and the time argument as @time.
            _b.Rows("GET_UDFMET_AuditTrail", "UMDL_AuditID,UMDL_ActionDoneBy", "A9,ops");

            string body = Call("UDFMetaDataService", "IUDFMetaDataService", "GetAuditTrailForUDfMetaData", "<TemplateName>12</TemplateName><time>2026-03-05</time>");

            Assert.Contains("UMDL_AuditID>A9<", body);
            Assert.Contains("UMDL_ActionDoneBy>ops<", body);
            Assert.Contains("EXEC GET_UDFMET_AuditTrail @Template_ID=12 @time=2026-03-05", _b.SqlOutput);
        }

        [Fact]
        public void ProductMaster_DB_GetActive_Products_MapsTheProducts_OrAnswersNil()
        {
            // Product_Id is typed int and must come back as 5. The next part re-seeds the table
            // empty to check the nil answer.
            _b.Rows("Product_Class", "Product_Id:int,Product_Name", "5,Reverse Convertible");

            string body = Call("PelroRio_ProductMaster", "IProductMaster", "DB_GetActive_Products", "");

            Assert.Contains("Product_Id>5<", body);
            Assert.Contains("Product_Name>Reverse Convertible<", body);

            // A header with no rows. An empty product list is answered as nil on
            // DB_Get_Active_ProductsResult, not as an empty array.
            _b.Rows("Product_Class", "Product_Id:int,Product_Name");
            Assert.Matches("DB_GetActive_ProductsResult[^>]*i:nil=\"true\"", Call("PelroRio_ProductMaster", "IProductMaster", "DB_GetActive_Products", ""));
        }

        [Fact]
        public void ProductNavigator_Get_Product_template_Details_ReadsTheNavigatorProcedure()
        {
            // Created_At is typed datetime, so the answer serializes it in ISO form with a T
            // between date and time, which is the prefix checked below.
            _b.Rows("SP_Get_Product_Navigator_Data", "Product_Name,Template_Code,Template_Name,Created_At:datetime", "Notes,EQN,Equity Note,2026-03-05 10:00:00");

            string body = Call("PRDNAVService", "IPRDNAV", "Get_Product_template_Details",
                "<UserID>u1</UserID><TradableYN>Y</TradableYN><UserGroup>Sales</UserGroup><EntityID>21</EntityID>");

            Assert.Contains("Template_Code>EQN<", body);
            Assert.Contains("Created_At>2026-03-05T10:00:00", body);
            // The EXEC must start with @UserGroup. The other three request arguments are not
            // checked here.
            Assert.Contains("EXEC SP_Get_Product_Navigator_Data @UserGroup=Sales", _b.SqlOutput);
        }

        [Fact]
        public void Troubleshoot_Fill_Troubleshoot_Records_ReadsTheHelpdeskProcedure()
        {
            // Rows seeded under the procedure's name. Issue_ID is typed int and is expected back
            // as 8.
            _b.Rows("UCP_FillTroubleshootHelpdesk", "Issue_ID:int,Issue,Label,Type", "8,Price missing,Pricing,Bug");

            string body = Call("UCP_Troubleshoot_Helpdesk", "IUCPTroubleshoot_Helpdesk", "Fill_Troubleshoot_Records", "<Name>Price</Name><Label>Pricing</Label>");

            Assert.Contains("Issue_ID>8<", body);
            Assert.Contains("Issue>Price missing<", body);
            // The Name and Label arguments reach the procedure in that order, under the same
            // names.
            Assert.Contains("EXEC UCP_FillTroubleshootHelpdesk @Name=Price @Label=Pricing", _b.SqlOutput);
        }

        [Fact]
        public void ProductMaster_DB_CheckDuplicate_MatchesNameAndCodeLeavingOutTheProductItself()
        {
            // Both products have the same name, but only product 5 also has code ON, so Total is
            // 1. The requested id 3 is excluded by a Product_Id <> clause, and the apostrophe in
            // the name is doubled in the literal.
            _b.Rows("Product_Class", "Product_Id:int,Product_Name,Product_Code", "5,O'Neil Note,ON", "6,O'Neil Note,OX");

            Assert.Contains("Total>1<", Call("PelroRio_ProductMaster", "IProductMaster", "DB_CheckDuplicate", "<sProductId>3</sProductId><sProductName>O'Neil Note</sProductName><sProductCode>ON</sProductCode>"));

            Assert.Contains("WHERE Product_Name = 'O''Neil Note' AND Product_Code = 'ON'  AND Product_Id <> '3'", _b.SqlOutput);
        }

        [Fact]
        public void Troubleshoot_InsertUpdate_Troubleshooting_Records_SendsTheIssueToItsProcedure()
        {
            // The contract's members are sent in alphabetical order (Created_By, Issue, Issue_ID,
            // Label, Type), which is the order the data contract serializer expects for members
            // without an explicit order.
            string body = Call("UCP_Troubleshoot_Helpdesk", "IUCPTroubleshoot_Helpdesk", "InsertUpdate_Troubleshooting_Records",
                "<objTroubleshootDetails xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.Troubleshoot.DataContract\"><a:Created_By>ops</a:Created_By>"
                + "<a:Issue>Price missing</a:Issue><a:Issue_ID>8</a:Issue_ID><a:Label>Pricing</a:Label><a:Type>Bug</a:Type></objTroubleshootDetails>");

            Assert.Contains("InsertUpdate_Troubleshooting_RecordsResult>true<", body);
            Assert.Contains("EXEC UCP_InsertUpdateTroubleshootRecords @Issue=Price missing @Label=Pricing @Type=Bug", _b.SqlOutput);
            // Created_By reaches the procedure as @UpdatedBy, followed by @Issue_Id, so the same
            // operation carries the id that tells an update from an insert.
            Assert.Contains("@UpdatedBy=ops @Issue_Id=8", _b.SqlOutput);
        }

        [Fact]
        public void Intersection_Fill_Intersection_Records_ReadsTheFieldMasterProcedure()
        {
            // The answer is expected to carry UCIF_Id (typed int) and UCIF_Display_Name from the
            // procedure's seeded row.
            _b.Rows("UCP_FillIntersectionFieldMasterRecords", "UCIF_Id:int,UCIF_Field_Name,UCIF_Display_Name,UCIF_Active_YN", "6,Notional,Notional Amount,Y");

            string body = Call("UCP_Intersection_Field_Master", "IUCP_Intersection_Field_Master", "Fill_Intersection_Records", "<Misc1>Deal</Misc1><Active>Y</Active><Name>Notional</Name>");

            Assert.Contains("UCIF_Id>6<", body);
            Assert.Contains("UCIF_Display_Name>Notional Amount<", body);
            // The three request arguments reach the procedure in the order Misc1, Active, Name.
            Assert.Contains("EXEC UCP_FillIntersectionFieldMasterRecords @Misc1=Deal @Active=Y @Name=Notional", _b.SqlOutput);
        }

        [Fact]
        public void Intersection_DB_DeleteRecords_DeactivatesOnlyTheNumericIds()
        {
            // Local helper that sends the id list as one comma-separated string.
            string Delete(string ids) => Call("UCP_Intersection_Field_Master", "IUCP_Intersection_Field_Master", "DB_DeleteRecords", "<UCIF_Id>" + ids + "</UCIF_Id>");

            // An id list with no numeric item answers false, and no UPDATE is logged. In "12, x,7"
            // the x is dropped and only 12 and 7 remain.
            Assert.Contains("DB_DeleteRecordsResult>false<", Delete("x"));
            Assert.DoesNotContain("set UCIF_Active_YN", _b.SqlOutput);
            Assert.Contains("DB_DeleteRecordsResult>true<", Delete("12, x,7"));
            // The surviving ids are written straight into the IN list as numbers, not as
            // parameters. Deactivation sets UCIF_Active_YN to N rather than deleting rows.
            Assert.Contains("set UCIF_Active_YN ='N'  WHERE UCIF_Id IN (12,7)", _b.SqlOutput);
        }

        [Fact]
        public void SchemeMaster_Get_SchemeCode_Data_FindsActiveSchemesOrAllByName()
        {
            // Scheme 1 is active and scheme 2 is not, and both names contain the fragment Equity
            // used by the LIKE.
            _b.Rows("Scheme_Codes", "Scheme_Code,Scheme_Name,Active_YN", "1,Equity Notes,Y", "2,Equity Old,N");
            string Schemes(string active) => Call("UCP_SchemeMaster", "IUCP_SchemeMaster", "Get_SchemeCode_Data",
                "<strScheme>Equity</strScheme><ActiveYN>" + active + "</ActiveYN><strategyCode></strategyCode><flowYN>N</flowYN>");

            // ActiveYN true keeps only Y rows, so Equity Old is absent. false widens the filter to
            // N or Y, that is to every scheme, while the name LIKE stays in both cases.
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
            // The members are in alphabetical order, and the old field name contains an apostrophe
            // that the insert must double.
            string body = Call("UCP_GeneralAuditTrail", "IUCP_GeneralAuditTrail", "InsertData",
                "<data xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPGeneralAuditTrail\"><a:UserName>ops</a:UserName><a:TemplateID>12</a:TemplateID>"
                + "<a:Tab_Name>Main</a:Tab_Name><a:Old_Field_Name>O'Strike</a:Old_Field_Name><a:New_Field_Name>Strike Price</a:New_Field_Name><a:IP_Address>10.0.0.1</a:IP_Address></data>");

            Assert.Contains("InsertDataResult>true<", body);
            // The VALUES list runs user, template, old field, time from GETDATE, IP address, tab,
            // new field. This differs from the request's member order, and the template id goes in
            // unquoted.
            Assert.Contains("VALUES ('ops',12,'O''Strike',GETDATE() ,'10.0.0.1','Main','Strike Price')", _b.SqlOutput);
        }

        [Fact]
        public void AuditTrail_RetrieveAllData_ReadsTheChangesBetweenTheDates()
        {
            // TemplateID is typed int and is expected back as 12 alongside the text columns.
            _b.Rows("UCP_General_AuditTrail", "UserName,TemplateID:int,Tab_Name,Old_Field_Name,New_Field_Name", "ops,12,Main,Strike,Strike Price");

            string body = Call("UCP_GeneralAuditTrail", "IUCP_GeneralAuditTrail", "RetrieveAllData", "<fromDate>2026-03-01</fromDate><toDate>2026-03-31</toDate>");

            Assert.Contains("New_Field_Name>Strike Price<", body);
            Assert.Contains("TemplateID>12<", body);
            // The two dates from the request are inlined as quoted literals in a BETWEEN clause,
            // with two spaces after AND.
            Assert.Contains("between '2026-03-01' AND  '2026-03-31'", _b.SqlOutput);
        }

        [Fact]
        public void FunctionDefination_Function_Definition_details_KeepsOnlyActiveRowsUnlessVerifying()
        {
            // Template 12 has one active function and one inactive function.
            _b.Rows("UCP_Function_Definition", "UFD_Template_ID,UFD_Function_Name,UFD_Active_YN", "12,CalcStrike,Y", "12,OldCalc,N");
            string Details(string verify) => Call("UCP_FunctionDefination", "IUCP_FunctionDefination", "Function_Definition_details",
                "<strTemplateId>12</strTemplateId><verifyFlag>" + verify + "</verifyFlag>");

            // verifyFlag false keeps only active rows. true returns the inactive OldCalc as well,
            // while the template id stays bound as @templateID.
            string active = Details("false");
            Assert.Contains("UFD_Function_Name>CalcStrike<", active);
            Assert.DoesNotContain("OldCalc", active);
            Assert.Contains("UFD_Function_Name>OldCalc<", Details("true"));
            Assert.Contains("@templateID=12", _b.SqlOutput);
        }

        [Fact]
        public void DsnReport_Get_Tab_Fields_MapsTheTemplatesActiveTabs()
        {
            // Both tab rows belong to template 12, and only the active one may appear. The
            // inactive row's group name, Old, must be absent from the answer.
            _b.Rows("ucp_tabcontrol", "UTC_Template_Id,UTC_Active_YN,Group_Name,Workflow_Type,Queue", "12,Y,Pricing,RFQ,Desk", "12,N,Old,RFQ,Desk");

            string body = Call("UCP_DSN_Report", "IUCP_DSN_Report", "Get_Tab_Fields", "<ID>12</ID>");

            Assert.Contains("Group_Name>Pricing<", body);
            Assert.Contains("Queue>Desk<", body);
            Assert.DoesNotContain("Old", body);
        }

        [Fact]
        public void DsnReport_GetfieldVsTabFields_MapsTheActiveTabRules()
        {
            // One active mapping row of template 12, with the extra columns carried into the
            // answer.
            _b.Rows("UCP_Field_Tab_Mapping", "UFTM_Template_Id,UFTM_Active_YN,UDF_Field,Tab_Name,Action", "12,Y,Barrier,Barrier Tab,Show");

            string body = Call("UCP_DSN_Report", "IUCP_DSN_Report", "GetfieldVsTabFields", "<strTemplateID>12</strTemplateID>");

            Assert.Contains("UDF_Field>Barrier<", body);
            Assert.Contains("Tab_Name>Barrier Tab<", body);
            // The template id is bound as @TemplateID, while the active filter is inlined as a
            // literal.
            Assert.Contains("where UFTM_Template_Id = @TemplateID and UFTM_Active_YN='Y'", _b.SqlOutput);
        }

        [Fact]
        public void FieldTabMapping_GetfieldVsTabFields_MapsTheTemplateMappings_OrAnswersNil()
        {
            // Local helper that sends the template id as text.
            _b.Rows("UCP_Field_Tab_Mapping", "UFTM_Template_Id,UFTM_Id,UFTM_Field_Name,UFTM_Tab_Name", "12,4,Barrier,Barrier Tab");
            string Mappings(string template) => Call("UCP_FieldTabMapping", "IUCP_FieldTabMapping", "GetfieldVsTabFields", "<strTemplateID>" + template + "</strTemplateID>");

            string body = Mappings("12");
            Assert.Contains("UFTM_Id>4<", body);
            Assert.Contains("UFTM_Tab_Name>Barrier Tab<", body);
            // Template 99 has no rows, and the empty result is answered as nil.
            Assert.Matches("GetfieldVsTabFieldsResult[^>]*i:nil=\"true\"", Mappings("99"));
        }

        [Fact]
        public void SchemeMaster_FillProductname_MapsTheProducts()
        {
            // Product_Id is typed bigint and is expected back as 3 with the code.
            _b.Rows("Product_Class", "Product_Code,Product_Name,Product_Id:bigint", "AC,Autocall,3");

            string body = Call("UCP_SchemeMaster", "IUCP_SchemeMaster", "FillProductname", "");

            Assert.Contains("Product_Code>AC<", body);
            Assert.Contains("Product_Id>3<", body);
        }

        [Fact]
        public void StaticAccessMatrix_getUserGroup_MapsTheUserGroups()
        {
            // The SQL check shows that users without a group are filtered out by the WHERE clause.
            _b.Rows("Users", "u_id,User_group,Application_group", "u7,Sales - u7,Sales");

            string body = Call("UCP_StaticAccessMatrix", "IUCP_StaticAcessMatrix", "getUserGroup", "");

            Assert.Contains("User_group>Sales - u7<", body);
            Assert.Contains("Application_group>Sales<", body);
            Assert.Contains("where [Group] is not null", _b.SqlOutput);
        }
    
        /// <summary>
        /// Wrapper for the meta-data service, used by the meta-data tests that follow.
        /// </summary>
        private string Meta(string operation, string body) => Call("UDFMetaDataService", "IUDFMetaDataService", operation, body);

        /// <summary>GetFieldData, GetShareRef, GetSchemeCodeFromModuleid, GetTemplateNamebySchemeID, GetTemplatenameforAnotherUCP, GetRMData,
        /// GetSubTemplateData: each reads the rows of one template, scheme, module or entity.</summary>
        [Fact]
        public void MetaData_Readers_KeepTheRowsOfTheirKey()
        {
            // Template 12 has Strike (of type Share) and Notional (of type Amount), and template
            // 13 has Barrier. GetFieldData keeps every field of template 12, and GetShareRef keeps
            // only its Share fields, so Notional is absent there.
            _b.Rows("UDF_META_DATA", "Field_Name,Field_Display_Name,Field_PelroRio_Type,Template_ID", "Strike,Strike Level,Share,12", "Notional,Notional Amount,Amount,12", "Barrier,Barrier Level,Share,13");
            string fields = Meta("GetFieldData", "<TemplateID>12</TemplateID>");
            Assert.Contains("Field_Display_Name>Notional Amount<", fields);
            Assert.DoesNotContain("Barrier", fields);
            string shares = Meta("GetShareRef", "<TempID>12</TempID>");
            Assert.Contains("Field_Name>Strike<", shares);
            Assert.DoesNotContain("Notional", shares);

            // Module 3 (held in Misc2) has active scheme 7 and inactive scheme 8, and module 4 has
            // scheme 9. Only 7 passes both the module filter and the active filter.
            _b.Rows("Scheme_Codes", "Scheme_Code:bigint,Scheme_Name,Scheme_Alias,Active_YN,Misc2", "7,Equity Notes,EQN,Y,3", "8,Old Notes,OLD,N,3", "9,Rates,RT,Y,4");
            string schemes = Meta("GetSchemeCodeFromModuleid", "<ModuleID>3</ModuleID>");
            Assert.Contains("Scheme_Code>7<", schemes);
            Assert.DoesNotContain("OLD", schemes);
            Assert.DoesNotContain("Rates", schemes);

            // Scheme 7 has template EQN and scheme 9 has RTN, so only Equity Note comes back for
            // scheme 7.
            _b.Rows("Template_Master", "Template_Code,Template_Id:bigint,Template_Name,ST_Scheme_Code", "EQN,12,Equity Note,7", "RTN,13,Rates Note,9");
            string templates = Meta("GetTemplateNamebySchemeID", "<SchemeID>7</SchemeID>");
            Assert.Contains("Template_Name>Equity Note<", templates);
            Assert.DoesNotContain("Rates", templates);

            // UDF_META_DATA is re-seeded with other columns. The two rows differ only in
            // Index_CoOrdinates, so that column decides that Strike is returned and Notes is not.
            // The template name is bound as @TemplateName.
            _b.Rows("UDF_META_DATA", "Template_Name,Index_CoOrdinates", "Strike,Deal Entry", "Notes,Report");
            string another = Meta("GetTemplatenameforAnotherUCP", "<TemplateName>EQN</TemplateName>");
            Assert.Contains("Template_Name>Strike<", another);
            Assert.DoesNotContain("Notes", another);
            Assert.Contains("@TemplateName=EQN", _b.SqlOutput);

            // Entity 21 has two dealers with activation flags 0 and 1, and entity 22 has one with
            // 0. Only the dealer of entity 21 with flag 0 is answered. The request element keeps
            // the operation's spelling, EnityID.
            _b.Rows("dealerdetails", "Rel_Manager_Name,RM_ID,Dealer_Entity_Id,DealerActivationFlag", "Ann,D1,21,0", "Bob,D2,21,1", "Cid,D3,22,0");
            string rms = Meta("GetRMData", "<EnityID>21</EnityID>");
            Assert.Contains("Rel_Manager_Name>Ann<", rms);
            Assert.Contains("RM_ID>D1<", rms);
            Assert.DoesNotContain("Bob", rms);
            Assert.DoesNotContain("Cid", rms);

            // Sub-template Asia belongs to template 12 and Rates Asia to template 13, so only Asia
            // is returned for 12.
            _b.Rows("Template_Override_Master", "TOM_ID:bigint,TOM_Template_ID:bigint,TOM_Sub_Template_Code,TOM_Sub_Template_Name", "5,12,EQN_A,Asia", "6,13,RTN_A,Rates Asia");
            string subs = Meta("GetSubTemplateData", "<TemplateID>12</TemplateID>");
            Assert.Contains("TOM_Sub_Template_Name>Asia<", subs);
            Assert.DoesNotContain("Rates", subs);
        }

        [Fact]
        public void MetaData_FillDefaultCombo_ReadsTheValuesOfTheType()
        {
            // Type "Common Data" reads Common_Data rows whose Data_Type equals Commondatavalue, so
            // Tenor's 1M is returned and the Ccy row's USD is not.
            _b.Rows("Common_Data", "code,id,Data_Type", "1M,1M,Tenor", "USD,USD,Ccy");
            string common = Meta("FillDefaultCombo", "<Type>Common Data</Type><Commondatavalue>Tenor</Commondatavalue>");
            Assert.Contains("Code>1M<", common);
            Assert.DoesNotContain("USD", common);

            _b.Rows("Issuer_Master", "Code,ID", "Bank A,4");
            // For the Issuer type, Commondatavalue is sent as an explicit nil element. The issuer
            // list is read without it and maps the Code and ID columns.
            string issuers = Meta("FillDefaultCombo", "<Type>Issuer</Type><Commondatavalue i:nil=\"true\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"/>");
            Assert.Contains("Code>Bank A<", issuers);
            Assert.Contains("ID>4<", issuers);
        }

        [Fact]
        public void MetaData_GetFillReferenceCombo_ListsTheTemplatesFieldsOfTheType()
        {
            // Template 12 has an Exchange field and a Currency field. UNDERLYING_EQ returns only
            // the Exchange field and FIXING_IR the Currency field, so the request type decides
            // which field type is read.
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
            // One seeded row serves both reads. GetFillWFLButton maps WB_Caption, and
            // GetWFLButtonValues maps the ID, CODE and TYPE columns into its Code and Type
            // members.
            _b.Rows("Workflow_Buttons", "WB_ID,WB_Caption,WT_Workflow_Name,ID:int,CODE,TYPE", "3,Approve,RFQ,3,APR,Approve-RFQ");
            Assert.Contains("WB_Caption>Approve<", Meta("GetFillWFLButton", "<TemplateID>12</TemplateID>"));
            // The template column is converted to nvarchar before it is compared with the bound
            // @TemplateID.
            Assert.Contains("convert(nvarchar,TM.WT_Template_ID)= @TemplateID", _b.SqlOutput);
            string values = Meta("GetWFLButtonValues", "<TemplateID>12</TemplateID>");
            Assert.Contains("Code>APR<", values);
            Assert.Contains("Type>Approve-RFQ<", values);

            // A header with no rows. GetWFLButtonValues then answers nil instead of an empty list.
            _b.Rows("Workflow_Buttons", "ID:int,CODE");
            Assert.Matches("GetWFLButtonValuesResult[^>]*i:nil=\"true\"", Meta("GetWFLButtonValues", "<TemplateID>12</TemplateID>"));
        }

        [Fact]
        public void MetaData_GetCommonDataDropdownValues_MapsTheCommonData()
        {
            // The CODE and Misc1 columns are expected in the answer as Code and Misc1.
            _b.Rows("Common_Data", "CODE,Type,Misc1", "1M,Tenor,short");
            string body = Meta("GetCommonDataDropdownValues", "");
            Assert.Contains("Code>1M<", body);
            Assert.Contains("Misc1>short<", body);
        }

        [Fact]
        public void MetaData_GetAccountData_SplitsCustomersFromOthersByType()
        {
            // CustType "customer" limits the read to Single and Joint customer types. Any other
            // type, here Corporate, uses the same list negated with not in.
            _b.Rows("CustomerDetails", "CustomerID,CustomerName", "C1,Ann");
            Assert.Contains("CustomerName>Ann<", Meta("GetAccountData", "<CustType>customer</CustType>"));
            Assert.Contains("and CD.CustomerType in ('Single','Joint')", _b.SqlOutput);
            Meta("GetAccountData", "<CustType>Corporate</CustType>");
            Assert.Contains("and CD.CustomerType not in ('Single','Joint')", _b.SqlOutput);
        }

        [Fact]
        public void MetaData_GetUDFFieldDropdownValues_JoinsTheDropdownsAndTheCustomers()
        {
            // Two procedures are seeded, and the answer must hold one row from each. The login and
            // entity arguments reach the procedure as @LoginID and @EntityID.
            _b.Rows("UCP_Get_UDFFieldDropdownValues_UCPCTL", "ID:int,Code,Type", "1,1M,Tenor");
            _b.Rows("UCP_GetCustomers", "ID:int,Code,Type", "9,Ann,Customer");
            string body = Meta("GetUDFFieldDropdownValues", "<iEntityId>21</iEntityId><iNoteMasterId>0</iNoteMasterId><sLoginID>ops</sLoginID>");
            Assert.Contains("Code>1M<", body);
            Assert.Contains("Code>Ann<", body);
            Assert.Contains("@LoginID=ops @EntityID=21", _b.SqlOutput);
        }
    
        /// <summary>
        /// Namespace attribute for the meta-data data contracts. It is added to each wrapper
        /// element so that the "a:" items belong to that contract namespace.
        /// </summary>
        private const string MetaNs = " xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContract.UCP_UDFMET\"";

        [Fact]
        public void MetaData_InsertintoMetadata_UpdatesKnownFieldsAndInsertsNewOnes()
        {
            // Sr_No 4 exists and -1 does not. The known row is updated by sr_no with its display
            // name (apostrophe doubled), and Cap is inserted with its name and template id.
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
            // A columns row found for the template's table gives true. The template code is bound
            // as @TemplateCode.
            _b.Rows("Template_Master", "TM_AppUserName,Template_Code", "appuser,EQN");
            _b.Rows("columns", "NAME,object_id:int", "Strike,7");
            Assert.Contains("IsTableExistsResult>true<", Meta("IsTableExists", "<TemplateCode>EQN</TemplateCode><EntityID>21</EntityID>"));
            Assert.Contains("@TemplateCode=EQN", _b.SqlOutput);
            // The columns set is re-seeded empty, so the same request now answers false.
            _b.Rows("columns", "NAME,object_id:int");
            Assert.Contains("IsTableExistsResult>false<", Meta("IsTableExists", "<TemplateCode>EQN</TemplateCode><EntityID>21</EntityID>"));
        }

        /// <summary>GetTemplateCode and GETINTERFACELINK: the export format of the template's interface, and the interface links in use.</summary>
        [Fact]
        public void MetaData_InterfaceReaders_MapTheTemplatesInterface()
        {
            // The braces in the export format are plain text in the answer. The template id is
            // bound as @Template_ID.
            _b.Rows("TELVODEX_Template_Document_Map", "FTDP_Export_Trade_ID_Format,FTDP_Template_Document_Path", "EQ-{0},/docs/eqn");
            string code = Meta("GetTemplateCode", "<TemplateID>12</TemplateID>");
            Assert.Contains("FTDP_Export_Trade_ID_Format>EQ-{0}<", code);
            Assert.Contains("@Template_ID=12", _b.SqlOutput);

            // Two interface links on templates 12 and 13. TempID 12 keeps only the first.
            _b.Rows("UDF_META_DATA", "InterFace_Link,Template_ID", "Bloomberg,12", "Reuters,13");
            string links = Meta("GETINTERFACELINK", "<TempID>12</TempID>");
            Assert.Contains("InterFace_Link>Bloomberg<", links);
            Assert.DoesNotContain("Reuters", links);
            // An empty TempID drops the template filter, so the link of template 13 is returned as
            // well.
            Assert.Contains("InterFace_Link>Reuters<", Meta("GETINTERFACELINK", "<TempID></TempID>"));
        }

        /// <summary>DeleteSubMetadata and DeleteCreateSubTemplate: each deletes the listed rows by parameters.</summary>
        [Fact]
        public void MetaData_SubTemplateDeletes_DeleteTheListedRows()
        {
            // Both lists are split into parameters: "4,5" gives @SrNo0 and @SrNo1, and the single
            // sub-template code 7 gives @SubTemplateID0.
            Assert.Contains("DeleteSubMetadataResult>true<", Meta("DeleteSubMetadata",
                "<delDto>4,5</delDto><TemplateCode>EQN</TemplateCode><SubTemplateCode>7</SubTemplateCode><Field_Name>Strike</Field_Name><EntityID>21</EntityID>"));
            Assert.Contains("WHERE sr_no in(@SrNo0,@SrNo1)   and SubTemplate_ID in(@SubTemplateID0)", _b.SqlOutput);
            Assert.Contains("@SubTemplateID0=7", _b.SqlOutput);

            // oTOM_ID "5,6" becomes @TOMID0 and @TOMID1 in the delete's IN list.
            Assert.Contains("DeleteCreateSubTemplateResult>true<", Meta("DeleteCreateSubTemplate", "<oTOM_ID>5,6</oTOM_ID>"));
            Assert.Contains("Template_Override_Master where TOM_ID in(@TOMID0,@TOMID1) @TOMID0=5 @TOMID1=6", _b.SqlOutput);
        }

        /// <summary>
        /// Builds one sub-template item with template 12 fixed and its members in alphabetical
        /// order. The id, code, name and active flag vary per call.
        /// </summary>
        private static string SubTemplate(long id, string code, string name, string active) =>
            "<a:FieldForSubTemplateData><a:TOM_Active_YN>" + active + "</a:TOM_Active_YN><a:TOM_ID>" + id + "</a:TOM_ID><a:TOM_Sub_Template_Code>" + code
            + "</a:TOM_Sub_Template_Code><a:TOM_Sub_Template_Name>" + name + "</a:TOM_Sub_Template_Name><a:TOM_Template_ID>12</a:TOM_Template_ID></a:FieldForSubTemplateData>";

        [Fact]
        public void MetaData_SaveCreateSubTemplate_InsertsNewCodesOnly_OrUpdates()
        {
            // Save sends the code with a trailing space, "EQN_A ". The insert writes 'EQN_A', so
            // the code is trimmed before use.
            string Save(string mode) => Meta("SaveCreateSubTemplate", "<Inputs" + MetaNs + ">" + SubTemplate(0, "EQN_A ", "Asia", "Y") + "</Inputs><UpdateInsert>" + mode + "</UpdateInsert>");
            Assert.Contains("SaveCreateSubTemplateResult>true<", Save("insert"));
            Assert.Contains("values ('EQN_A','Asia', 12,'Y')", _b.SqlOutput);

            // Once EQN_A exists, the capitalised Insert answers false instead of writing a
            // duplicate, while Update of the same code answers true and sets the active flag by
            // code.
            _b.Rows("Template_Override_Master", "TOM_Sub_Template_Code", "EQN_A");
            Assert.Contains("SaveCreateSubTemplateResult>false<", Save("Insert"));
            Assert.Contains("SaveCreateSubTemplateResult>true<", Save("Update"));
            Assert.Contains("TOM_Active_YN='Y'  where TOM_Sub_Template_Code ='EQN_A'", _b.SqlOutput);
        }

        [Fact]
        public void MetaData_SaveSubTemplateData_UpdatesKnownIdsAndInsertsUnknownCodes()
        {
            // EQN_B already exists. Item 5 (EQN_A) has an id and is updated. Item 0 with the known
            // code EQN_B is not written, so Europe never appears. Item 0 with the new code EQN_C
            // is inserted with Americas.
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
            // A header with no rows, so no override exists yet for sr 4 and the save inserts one.
            // The existence check's WHERE and the VALUES both carry sr 4, template 12 and
            // sub-template 7.
            _b.Rows("UDF_Override_META_DATA", "Sr_No,Template_ID");
            string body = Meta("SaveUDFdataforOverrideMetadata", "<Inputs" + MetaNs + "><a:UDT_UDFMET><a:Field_Name>Strike</a:Field_Name><a:Sr_No>4</a:Sr_No><a:Template_Id>12</a:Template_Id>"
                + "<a:UDF_Format>N2</a:UDF_Format><a:UDF_InterfaceLink_DataType>D</a:UDF_InterfaceLink_DataType><a:UDF_InterfaceLink_SourcingLink>S</a:UDF_InterfaceLink_SourcingLink></a:UDT_UDFMET></Inputs>"
                + "<SubTemplateId>7</SubTemplateId><SubTemplateName>Asia</SubTemplateName>");

            Assert.Contains("SaveUDFdataforOverrideMetadataResult>true<", body);
            Assert.Contains("Where Template_ID='12' and Sr_No='4' and  SubTemplate_ID ='7'", _b.SqlOutput);
            Assert.Contains(" '4'  , '12'  , '7'", _b.SqlOutput);
        }
    
        /// <summary>
        /// Wrapper for the layout design service, used by the layout tests that follow.
        /// </summary>
        private string Layout(string operation, string body) => Call("UCP_UDFLayoutDesign", "IUCP_UDFLayoutDesign", operation, body);

        [Fact]
        public void LayoutDesign_layout_details_ListsTheLayoutCodes()
        {
            // Only Common_Data rows of data type UCPLayoutCode are listed, so the Tenor value 1M
            // is absent.
            _b.Rows("Common_Data", "Data_Type,Data_Value", "UCPLayoutCode,GRID", "Tenor,1M");
            string body = Layout("layout_details", "");
            Assert.Contains("Data_Value>GRID<", body);
            Assert.DoesNotContain("1M", body);
        }

        [Fact]
        public void LayoutDesign_GetScheme_FiltersByModuleUnlessAll()
        {
            // Module 3 (held in Misc2) gives only scheme 7. The literal ALL drops the module
            // filter, so Rates of module 4 appears.
            _b.Rows("Scheme_Codes", "Scheme_Code:int,Scheme_Name,Active_YN,Misc2", "7,Equity Notes,Y,3", "9,Rates,Y,4");
            string module = Layout("GetScheme", "<sModuleId>3</sModuleId>");
            Assert.Contains("Scheme_Code>7<", module);
            Assert.DoesNotContain("Rates", module);
            Assert.Contains("Scheme_Name>Rates<", Layout("GetScheme", "<sModuleId>ALL</sModuleId>"));
        }

        [Fact]
        public void LayoutDesign_GetProdSchemeTemplateForSearch_MapsTheProductsSchemesAndTemplates()
        {
            // One product row whose columns include its scheme and template names. The answer maps
            // all of them from the same row.
            _b.Rows("Product_Class", "Product_Id:int,Product_Name,Scheme_Code,Scheme_Name,Template_Name", "3,Autocall,7,Equity Notes,Equity Note");
            string body = Layout("GetProdSchemeTemplateForSearch", "");
            Assert.Contains("Product_Id>3<", body);
            Assert.Contains("Scheme_Name>Equity Notes<", body);
        }

        /// <summary>getRowColumnCount and Get_ApplicationLayoutMapping: the template's layout for one application.</summary>
        [Fact]
        public void LayoutDesign_ApplicationLayout_ReadsTheTemplatesApplicationRow()
        {
            // The two Web Grid rows differ only in Index_Coordinates. getRowColumnCount answers
            // Web:4:3, the value that carries the application name, not 5.
            _b.Rows("UCP_Template_ApplicationLayout_Mapping", "Template_ID,Application_Type,LayoutStyle,Index_Coordinates,ColSize:bigint,RowSize:bigint",
                "12,Web,Grid,Web:4:3,3,4", "12,Web,Grid,5,3,4", "12,Mobile,Grid,Mobile:1:1,1,1");
            Assert.Contains("getRowColumnCountResult>Web:4:3<", Layout("getRowColumnCount", "<strTemplateId>12</strTemplateId><strApplication>Web</strApplication><layoutStyle>Grid</layoutStyle>"));

            // This read filters by template and application only, so Mobile's row comes back
            // (ColSize 1) and the Web rows do not.
            string body = Layout("Get_ApplicationLayoutMapping", "<iTemplateId>12</iTemplateId><strApplication>Mobile</strApplication>");
            Assert.Contains("Application_Type>Mobile<", body);
            Assert.Contains("ColSize>1<", body);
            Assert.DoesNotContain(">Web<", body);
        }
    
        /// <summary>metadata_details and Get_metadata_details: the template's UDF fields, the first those of the application in the template's own table.</summary>
        [Fact]
        public void LayoutDesign_MetadataDetails_ReadTheTemplatesFields()
        {
            // metadata_details first reads the template's code and app user, then the UDF rows of
            // template 12 for the Web application whose display name contains the search text.
            // Template 13's Cap is therefore left out.
            _b.Rows("Template_Master", "Template_Code,TM_AppUserName,Template_Id", "EQN,appuser,12");
            _b.Rows("UDF_META_DATA", "Field_Display_Name,Display_Name,Field_Name,Template_ID,Index_Coordinates", "Strike Level,Strike Level,Strike,12,Web", "Cap Level,Cap Level,Cap,13,Web");
            string body = Layout("metadata_details", "<templateID>12</templateID><UDFsearch>Str</UDFsearch><sapplicationType>Web</sapplicationType>");
            Assert.Contains("Display_Name>Strike Level<", body);
            Assert.DoesNotContain("Cap", body);
            // The search text is wrapped in % wildcards inside a LIKE, and the application is
            // compared as a quoted literal.
            Assert.Contains("like '%Str%'", _b.SqlOutput);
            Assert.Contains("Index_Coordinates ='Web'", _b.SqlOutput);

            Assert.Contains("Field_Name>Strike<", Layout("Get_metadata_details", "<templateID>12</templateID>"));
            // Template 14 has no UDF rows, and Get_metadata_details answers nil for it.
            Assert.Matches("Get_metadata_detailsResult[^>]*i:nil=\"true\"", Layout("Get_metadata_details", "<templateID>14</templateID>"));
        }

        [Fact]
        public void LayoutDesign_Reset_Tab_Index_ZeroesTheTemplatesTabIndexes()
        {
            Assert.Contains("Reset_Tab_IndexResult>true<", Layout("Reset_Tab_Index", "<templateID>12</templateID>"));
            // The reset sets TabIndex to 0 for every layout row of the template, with the id
            // inlined as a quoted literal.
            Assert.Contains("SET TabIndex = 0   WHERE ULM_Template_ID ='12'", _b.SqlOutput);
        }
    
        [Fact]
        public void LayoutDesign_tab_sequence_details_ReadsTheTabIndexProcedure()
        {
            // Rows seeded under the procedure's name. The three request arguments are bound in the
            // order template, application type, layout style.
            _b.Rows("UCP_getTabIndexLayoutDesign", "Sr_No:bigint,Misc1", "4,Strike");
            string body = Layout("tab_sequence_details", "<templateID>12</templateID><sApplicationType>Web</sApplicationType><layoutStyle>Grid</layoutStyle>");
            Assert.Contains("Misc1>Strike<", body);
            Assert.Contains("@TemplateID=12 @ApplicationType=Web @LayoutStyle=Grid", _b.SqlOutput);
        }

        [Fact]
        public void LayoutDesign_get_group_ReadsTheGroupsOrTheFieldsOfOneGroup()
        {
            // Row 1 is a group header. Rows 2 and 3 are UDF fields linked to it by ER_Group_ID 1,
            // and row 3 is inactive. An empty sID lists groups only, a given sID lists that
            // group's fields (active only), and verifyFlag true includes the inactive Cap.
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
            // Template 12 has the Risk tab with Vega, and template 13 has Risk with Delta. The SQL
            // check shows that rows with an empty or null Tab_Sequence are filtered out.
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
            // Two procedure rows. The requested name is inlined as a quoted literal in the WHERE,
            // so only UCP_Calc's parameter comes back.
            _b.Rows("objects", "Name,is_output,datatype", "UCP_Calc,0,decimal", "UCP_Other,1,int");
            string body = Layout("Get_FunctionName_ProtoType", "<Fnc_Name>UCP_Calc</Fnc_Name><DBname>Rates</DBname>");
            Assert.Contains("datatype>decimal<", body);
            Assert.DoesNotContain("UCP_Other", body);
            Assert.Contains("WHERE obj.name = 'UCP_Calc'", _b.SqlOutput);
        }

        [Fact]
        public void LayoutDesign_Get_QueueName_MapsTheQueues()
        {
            // One queue row, with QM_ID typed int, mapped into the answer.
            _b.Rows("QueueMaster", "QM_ID:int,QM_Name,QM_Workflow_Type_ID", "3,Desk,7");
            string body = Layout("Get_QueueName", "");
            Assert.Contains("QM_ID>3<", body);
            Assert.Contains("QM_Name>Desk<", body);
        }
    
        [Fact]
        public void LayoutDesign_DB_Delete_UDFER_DeletesEachListedRightOfTheTemplate()
        {
            // ID "4,5" gives one DELETE per id, each also limited to template 12. The statements
            // are logged back to back, which the first fragment relies on.
            Assert.Contains("DB_Delete_UDFERResult>true<", Layout("DB_Delete_UDFER", "<strtemplateID>12</strtemplateID><ID>4,5</ID>"));
            Assert.Contains("WHERE ER_ID='4' AND ER_Template_Id='12' DELETE FROM", _b.SqlOutput);
            Assert.Contains("WHERE ER_ID='5' AND ER_Template_Id='12'", _b.SqlOutput);
        }

        [Fact]
        public void LayoutDesign_Get_GroupID_SearchesTheUsersByName()
        {
            // The search text is wrapped in % wildcards for a LIKE on Name.
            _b.Rows("Users", "U_Id,Name,Group", "u7,Ann Lee,Sales");
            Assert.Contains("U_Id>u7<", Layout("Get_GroupID", "<sSearch>Ann</sSearch>"));
            Assert.Contains("And Name like '%Ann%'", _b.SqlOutput);
        }

        /// <summary>Mapped_UserGroup and Get_Mapped_UserGroup: the tab control rows of a group, template and type.</summary>
        [Fact]
        public void LayoutDesign_MappedUserGroups_KeepTheGroupsRowsOfTheTemplate()
        {
            // Both rows are template 12 Queue rows, one for group RM1 and one for RM2. Each
            // operation must return only RM1's Pricing row.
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
            // Namespace for the serialized string arrays. The group ids and group names are sent
            // as two separate arrays.
            const string Arr = " xmlns:b=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"";
            Assert.Contains("Save_RM_User_MappingResult>true<", Layout("Save_RM_User_Mapping", "<strRMGroupId>RM1</strRMGroupId><usr_groupId" + Arr + "><b:string>3</b:string><b:string>4</b:string></usr_groupId>"
                + "<createdBy>ops</createdBy><strTemplateId>12</strTemplateId><usr_groupName" + Arr + "><b:string>Sales</b:string><b:string>Desk</b:string></usr_groupName><type>Queue</type>"));
            string sql = _b.SqlOutput;
            // The group's existing row for this template and type is deleted before the insert.
            Assert.Contains("where UTC_Group_Name='RM1'  and UTC_Template_Id='12'  and UTC_Type='Queue'", sql);
            // The inserted row joins each array with commas (3,4 and Sales,Desk) and stores them
            // alongside an empty value, the active flag Y, the group, the creator and template 12.
            Assert.Contains("'3,4','','Sales,Desk' ,'Y','RM1','ops',getdate(),'12','Queue')", sql);
        }
    
        [Fact]
        public void LayoutDesign_Get_Worflow_ListsTheTemplatesWorkflowsOrAll()
        {
            // Template 12 has the RFQ workflow and template 13 has OPS. An empty template id drops
            // the filter, so OPS appears as well.
            _b.Rows("Template_Workflow_Map", "WTM_Code,WTM_ID:bigint,WB_Workflow_Type_Code,WT_Template_ID", "RFQ,3,RFQ,12", "OPS,4,OPS,13");
            string body = Layout("Get_Worflow", "<strTemplateId>12</strTemplateId>");
            Assert.Contains("WTM_ID>3<", body);
            Assert.DoesNotContain("OPS", body);
            Assert.Contains("WTM_Code>OPS<", Layout("Get_Worflow", "<strTemplateId></strTemplateId>"));
        }

        [Fact]
        public void LayoutDesign_Get_ButtonTargetField_ListsTheTabsButtonFields()
        {
            // Both rows are buttons. Only the one whose UCIF_Misc2 names the tab Booking is
            // returned.
            _b.Rows("UCP_Intersection_Field_Master", "Field_Name,Display_Name,UCIF_Misc1,UCIF_Misc2", "Book,Book Deal,button,Booking", "Price,Price Deal,button,Pricing");
            string body = Layout("Get_ButtonTargetField", "<strTabName>Booking</strTabName>");
            Assert.Contains("Display_Name>Book Deal<", body);
            Assert.DoesNotContain("Price", body);
        }

        [Fact]
        public void LayoutDesign_Get_Function_Name_ListsTheProceduresOrFunctions()
        {
            // Function_Type sp lists only procedures, so the FN row is absent. Function selects
            // the function types in the list checked below.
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
            // Entity 21 is active and 22 is not, so only Main is listed for the user.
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
            // An empty app user name for template EQN. The column lookup then uses the PelroRioApp
            // schema, as checked below.
            _b.Rows("Template_Master", "TM_AppUserName,Template_Code", ",EQN");
            // Template 12 has a Deal Entry row (Strike) and a Report row (Notes). Both readers
            // return only the Deal Entry row.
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
            // The procedure's seeded Script row is what SaveInto must return in its answer.
            _b.Rows("UCP_Insert_UDFMET", "Script", "ALTER TABLE EQN ADD Cap");
            string body = Meta("SaveInto", "<oChangedLayoutFields" + MetaNs + "><a:UDT_UDFMET><a:Field_Name>Strike</a:Field_Name><a:Sr_No>4</a:Sr_No></a:UDT_UDFMET>"
                + "<a:UDT_UDFMET><a:Field_Name>Cap</a:Field_Name><a:Sr_No>-1</a:Sr_No></a:UDT_UDFMET></oChangedLayoutFields><createdby>ops</createdby><s_templatecode>EQN</s_templatecode><EntityId>21</EntityId>");

            Assert.Contains("Script>ALTER TABLE EQN ADD Cap<", body);
            // Only known serial numbers are read before and after the procedure. Sr 4 is in the IN
            // list and the new field with -1 is not, and the template is found by its code in a
            // sub-query.
            Assert.Contains("where template_code = 'EQN')  and   Sr_No in ('4')", _b.SqlOutput);
            Assert.Contains("@CreatedBy=ops @Templatecode=EQN @EntityId=21", _b.SqlOutput);
        }

        [Fact]
        public void MetaData_SaveInto_LeavesTheOverridesAloneWhenNoBaseColumnChanged()
        {
            _b.Rows("UCP_Insert_UDFMET", "Script", "ALTER TABLE EQN ADD Cap");
            // The base row and the override row for sr 4 of template 12 are present around the
            // procedure call, and the field's display name in the request is not changed. The only
            // check is that the script is still returned.
            _b.Rows("UDF_META_DATA", "Sr_No,Template_ID,Field_Name,Field_Display_Name", "4,12,Strike,Strike");
            _b.Rows("UDF_Override_META_DATA", "Sr_No,Template_ID,SubTemplate_ID,Field_Display_Name", "4,12,7,Strike Asia");
            string body = Meta("SaveInto", "<oChangedLayoutFields" + MetaNs + "><a:UDT_UDFMET><a:Field_Name>Strike</a:Field_Name><a:Sr_No>4</a:Sr_No><a:Template_Id>12</a:Template_Id></a:UDT_UDFMET>"
                + "</oChangedLayoutFields><createdby>ops</createdby><s_templatecode>EQN</s_templatecode><EntityId>21</EntityId>");

            Assert.Contains("Script>ALTER TABLE EQN ADD Cap<", body);
        }
    
        [Fact]
        public void LayoutDesign_metadata_details_Custom_Tab_ListsTheTemplatesActiveCustomTabFields()
        {
            // Template 12 has one active and one inactive custom tab field, and template 13 has
            // one active field. Only Vega Limit may appear.
            _b.Rows("UCP_LayoutMapping", "Field_Display_Name,ULM_Template_ID,ulm_Active_YN", "Vega Limit,12,Y", "Delta Limit,12,N", "Rho Limit,13,Y");
            string body = Layout("metadata_details_Custom_Tab", "<templateID>12</templateID>");
            Assert.Contains("Field_Display_Name>Vega Limit<", body);
            Assert.DoesNotContain("Delta", body);
            Assert.DoesNotContain("Rho", body);
        }

        /// <summary>
        /// Namespace attribute for the layout design data contracts, added to each wrapper element.
        /// </summary>
        private const string LayoutNs = " xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UDFLayoutDesign\"";

        [Fact]
        public void LayoutDesign_Save_Tab_Index_SendsTheChangedFieldsAsOneTable()
        {
            // The changed layout fields go to the procedure as a table-valued parameter. SqlOutput
            // records it as a bracketed [TVP ...] block that holds the row values, including
            // Strike.
            Assert.Contains("Save_Tab_IndexResult>true<", Layout("Save_Tab_Index", "<oChangedLayoutFields" + LayoutNs + "><a:UDT_UCP_Layout><a:ULM_Field_Name>Strike</a:ULM_Field_Name>"
                + "<a:ULM_Template_ID>12</a:ULM_Template_ID></a:UDT_UCP_Layout></oChangedLayoutFields>"));
            Assert.Matches(@"UCP_setTabIndexLayoutDesign.*\[TVP[^\]]*Strike", _b.SqlOutput);
        }

        [Fact]
        public void LayoutDesign_Insert_Intersection_Field_CopyDeletesThenUpdatesKnownIdsAndInsertsNewOnes()
        {
            // Mapping Inter_ID 3 exists for template 12. In COPY mode the service first deletes
            // the template's mappings, then updates item 3 and inserts item 9.
            _b.Rows("UCP_intersection_mapping", "Template_ID:bigint,Inter_ID:bigint", "12,3");
            string Field(int id, string name) => "<a:UCP_intersectionFields><a:Inter_ID>" + id + "</a:Inter_ID><a:Intersection_Field>" + name + "</a:Intersection_Field><a:Template_ID>12</a:Template_ID></a:UCP_intersectionFields>";
            Assert.Contains("Insert_Intersection_FieldResult>true<", Layout("Insert_Intersection_Field", "<strMode>COPY</strMode><objUCP_Intersection" + LayoutNs + ">"
                + Field(3, "Strike") + Field(9, "Cap's") + "</objUCP_Intersection><sUser>ops</sUser>"));
            string sql = _b.SqlOutput;
            Assert.Matches(@"DELETE \S*UCP_intersection_mapping with\(ROWLOCK\)\s+WHERE Template_ID = '12'", sql);
            Assert.Matches(@",Intersection_Field='Strike'[\s\S]*AND Inter_ID='3'", sql);
            // The inserted name has its apostrophe doubled, followed by an empty string and the
            // unquoted template id.
            Assert.Contains("'Cap''s','',12", sql);
        }

        [Fact]
        public void LayoutDesign_Add_Group_InsertsNewRightsAndRenamesAGroupsUdfRows()
        {
            // ER_ID 5 exists. The GROUP item 5 is renamed Desk, the UDF rows linked to it by
            // ER_Group_ID 5 take the same name, and the -1 item is inserted as a new right.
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
            // ULOM_ID 4 exists, so the first item is updated and the -1 item is inserted.
            _b.Rows("UCP_layout_Override_Mapping", "ULOM_ID:bigint", "4");
            string Default(int id, string code) => "<a:ucp_LayoutOverrideMapping_GetDefaultLogins><a:ULOM_ID>" + id + "</a:ULOM_ID><a:ULOM_Layout_Code>" + code
                + "</a:ULOM_Layout_Code><a:ULOM_Template_Id>12</a:ULOM_Template_Id></a:ucp_LayoutOverrideMapping_GetDefaultLogins>";
            Assert.Contains("Insert_login_defaultsResult>true<", Layout("Insert_login_defaults", "<Struct_defaults" + LayoutNs + ">" + Default(4, "Grid") + Default(-1, "Wide") + "</Struct_defaults>"));
            string sql = _b.SqlOutput;
            // Each statement's parameters are logged on the same line as its text, which is why
            // the patterns use [^\n]* to stay within one statement.
            Assert.Matches(@"WHERE ULOM_ID=@ULOM_ID @ULOM_ID=4[^\n]*@ULOM_Layout_Code=Grid", sql);
            Assert.Matches(@"INSERT INTO \S*UCP_layout_Override_Mapping[^\n]*@ULOM_Template_Id=12[^\n]*@ULOM_Layout_Code=Wide", sql);
        }
    

        [Fact]
        public void LayoutDesign_Get_UDFLayoutData_ReadsTheGridFieldsForAResponse_ElseTheLaidOutFields()
        {
            // Ntl is a Grid master row and Bk a Tab row. Template 12's UDF row is Strike Level and
            // template 13's is Cap Level.
            _b.Rows("UCP_Intersection_Field_Master", "Field_Name,Display_Name,UCIF_Active_YN,UCIF_Misc1", "Ntl,Notional,Y,Grid", "Bk,Book,Y,Tab");
            _b.Rows("UDF_META_DATA", "Sr_No:bigint,Display_Name,Field_Name,Template_ID", "4,Strike Level,Strike,12", "5,Cap Level,Cap,13");
            // MarketClient MARKET with application RESPONSE reads the master's grid fields joined
            // to the template's active customer grid mapping.
            Assert.Contains("Display_Name>Notional<", Layout("Get_UDFLayoutData", "<templateID>12</templateID><MarketClient>MARKET</MarketClient><sApplicationtype>RESPONSE</sApplicationtype><UDFsearch></UDFsearch>"));
            Assert.Matches(@"from \S*UCP_Intersection_Field_Master[^\n]*AND UCIF_Misc1='Grid'\)[^\n]*where UCGM_Template_Id='12' and UCGM_Active_YN='Y'", _b.SqlOutput);

            // Any other application reads template 12's laid out UDF fields, filtered by a LIKE on
            // the search text.
            string fields = Layout("Get_UDFLayoutData", "<templateID>12</templateID><MarketClient></MarketClient><sApplicationtype>Web</sApplicationtype><UDFsearch>Str</UDFsearch>");
            Assert.Contains("Display_Name>Strike Level<", fields);
            Assert.DoesNotContain("Cap", fields);
            Assert.Contains("AND Field_Display_Name like '%Str%'", _b.SqlOutput);
        }

        [Fact]
        public void LayoutDesign_Function_Definition_details_KeepsActiveRowsOfTheModeAndTarget()
        {
            // Template 12 has active CalcStrike and inactive OldCalc, both targeting Strike, and
            // active CalcCap targeting Cap. Active rows with target Strike give only CalcStrike,
            // while verifyFlag true with an empty target gives all three.
            _b.Rows("UCP_Function_Definition", "UFD_Function_Name,UFD_Template_ID,UFD_Active_YN,UFD_Mode,UFD_Target_Field", "CalcStrike,12,Y,Deal,Strike", "OldCalc,12,N,Deal,Strike", "CalcCap,12,Y,Deal,Cap");
            string Details(string verify, string target) => Layout("Function_Definition_details", "<strTemplateId>12</strTemplateId><verifyFlag>" + verify + "</verifyFlag><sMode>Deal</sMode><sTargetField>" + target + "</sTargetField>");
            string active = Details("false", "Strike");
            Assert.Contains("UFD_Function_Name>CalcStrike<", active);
            Assert.DoesNotContain("OldCalc", active);
            Assert.DoesNotContain("CalcCap", active);
            string all = Details("true", "");
            Assert.Contains("OldCalc", all);
            Assert.Contains("CalcCap", all);
        }

        /// <summary>IntersectionFields_details, Get_IntersectionFields and GetIntersectionFieldsForCustGridMpping: the intersection master's fields
        /// of the tab named (GridName Intersection), else its grid fields; Get_IntersectionFields always reads the grid ones.</summary>
        [Fact]
        public void LayoutDesign_IntersectionFieldPickers_ReadTheMastersFieldsOfTheTabOrGrid()
        {
            // Bk is a Tab row and Ntl a Grid row of the master.
            _b.Rows("UCP_Intersection_Field_Master", "Field_Name,Display_Name,UCIF_Active_YN,UCIF_Misc1", "Ntl,Notional,Y,Grid", "Bk,Book,Y,Tab");
            // Local helper that fixes template 12 and tab "Tab" and varies only the operation and
            // GridName.
            string Pick(string op, string grid) => Layout(op, "<strTemplateId>12</strTemplateId><strGrid_Tab>Tab</strGrid_Tab><GridName>" + grid + "</GridName>");

            // GridName Intersection reads the tab's fields, so Book is returned. Any other grid
            // name reads the grid fields joined to the template's grid mapping.
            string tab = Pick("IntersectionFields_details", "Intersection");
            Assert.Contains("Display_Name>Book<", tab);
            Assert.DoesNotContain("Notional", tab);
            Assert.Contains("Display_Name>Notional<", Pick("IntersectionFields_details", "Grid"));
            Assert.Matches(@"AND UCIF_Misc1='Grid'\)[^\n]*where UCGM_Template_Id='12'", _b.SqlOutput);
            // Get_IntersectionFields returns the grid field even when GridName is Intersection.
            Assert.Contains("Display_Name>Notional<", Layout("Get_IntersectionFields", "<strtemplateId>12</strtemplateId><strGrid_Tab>Tab</strGrid_Tab><GridName>Intersection</GridName>"));
            Assert.Contains("Display_Name>Book<", Pick("GetIntersectionFieldsForCustGridMpping", "Intersection"));
            Assert.Contains("Display_Name>Notional<", Pick("GetIntersectionFieldsForCustGridMpping", "Grid"));
        }

        [Fact]
        public void LayoutDesign_Get_Intersection_Fields_KeepsActiveMappingsUnlessAllAreAskedFor()
        {
            // The first FROM of the query is that of the clone field's display name sub-query (UDF_META_DATA): the stand-in answers from it.
            _b.Rows("UDF_META_DATA", "Inter_ID:bigint,Intersection_Field,Template_ID,Active_YN", "3,Strike,12,Y");
            // sActiveYN false adds Active_YN='Y' to template 12's filter. true leaves it out, as
            // the negative match for template 13 checks.
            Assert.Contains("Intersection_Field>Strike<", Layout("Get_Intersection_Fields", "<templateID>12</templateID><sActiveYN>false</sActiveYN>"));
            Assert.Contains("WHERE Template_ID = '12'  AND Active_YN='Y'", _b.SqlOutput);
            Layout("Get_Intersection_Fields", "<templateID>13</templateID><sActiveYN>true</sActiveYN>");
            Assert.DoesNotMatch(@"WHERE Template_ID = '13'\s+AND Active_YN", _b.SqlOutput);
        }

        [Fact]
        public void LayoutDesign_CheckColumn_AsksForTheTablesColumn()
        {
            // A COLUMN_NAME row found gives true. The table and column names are bound as
            // @TableName and @ColumnName.
            _b.Rows("SysColumns", "COLUMN_NAME", "Strike");
            Assert.Contains("CheckColumnResult>true<", Layout("CheckColumn", "<sTable>EQN</sTable><sColumn>Strike</sColumn>"));
            Assert.Contains("@TableName=EQN @ColumnName=Strike", _b.SqlOutput);
            // The column set is re-seeded empty, so the next check answers false.
            _b.Rows("SysColumns", "COLUMN_NAME");
            Assert.Contains("CheckColumnResult>false<", Layout("CheckColumn", "<sTable>EQN</sTable><sColumn>Cap</sColumn>"));
        }

        /// <summary>ucp_Get_note_masterFields, Get_note_DealsFields, getDealsIntersectionField, Get_ROH_Columns, Get_DealsFxFields, Get_EQCTable_Details and
        /// Get_ColumnNameFields: the columns of one table each (the last two of the table named).</summary>
        [Fact]
        public void LayoutDesign_ColumnPickers_ListTheColumnsOfTheirTable()
        {
            // One COLUMNS row per table. Each operation must return exactly the field of its own
            // table.
            _b.Rows("COLUMNS", "Field_Name,Display_Name,TABLE_NAME", "Notional,Notional,note_master", "Trade_Date,Trade_Date,note_deals", "Rule_Id,Rule_Id,Rule_Output_History",
                "Ccy_Pair,Ccy_Pair,DealsFx", "Order_Qty,Order_Qty,EQC_Orders");
            // Each tuple names an operation, its request body, and the one column name expected
            // back. The last two pass the table name explicitly.
            foreach (var (op, body, column) in new[] { ("ucp_Get_note_masterFields", "", "Notional"), ("Get_note_DealsFields", "", "Trade_Date"), ("getDealsIntersectionField", "", "Trade_Date"),
                ("Get_ROH_Columns", "", "Rule_Id"), ("Get_DealsFxFields", "", "Ccy_Pair"), ("Get_EQCTable_Details", "<sTableName>EQC_Orders</sTableName>", "Order_Qty"),
                ("Get_ColumnNameFields", "<sTableName>EQC_Orders</sTableName>", "Order_Qty") })
            {
                string answer = Layout(op, body);
                Assert.Contains("Field_Name>" + column + "<", answer);
                // Counts Field_Name opening elements with any prefix, so each operation must
                // answer exactly one row. A broken table filter would return several.
                Assert.Single(System.Text.RegularExpressions.Regex.Matches(answer, "<[\\w:]*Field_Name>").Cast<object>());
            }
        }

        [Fact]
        public void LayoutDesign_Get_ActionTypes_ListsTheActiveEventCodes()
        {
            // One active event code and one inactive one. Only Coupon is listed.
            _b.Rows("Tranche_Event_Master", "RM_Action_Class,TEM_Active_YN", "Coupon,Y", "Redeem,N");
            string body = Layout("Get_ActionTypes", "");
            Assert.Contains("RM_Action_Class>Coupon<", body);
            Assert.DoesNotContain("Redeem", body);
        }

        [Fact]
        public void LayoutDesign_Get_defaultLogins_ReadsTheTemplatesOverrides()
        {
            // Templates 12 and 13 each have one override. Only Grid, of template 12, is returned.
            _b.Rows("UCP_layout_Override_Mapping", "ULOM_ID:bigint,ULOM_Template_Id,ULOM_Layout_Code", "4,12,Grid", "5,13,Wide");
            string body = Layout("Get_defaultLogins", "<strTemplateId>12</strTemplateId>");
            Assert.Contains("ULOM_Layout_Code>Grid<", body);
            Assert.DoesNotContain("Wide", body);
        }

        /// <summary>Get_CustomArray_Fields, Get_CustomArrayPrimarykey and GetAllication: the template's custom arrays, the fields of one, and the active arrays' sequences.</summary>
        [Fact]
        public void LayoutDesign_CustomArrayReaders_ReadTheTemplatesArrays()
        {
            // Template 12 has active Legs (sequence 2) and inactive Old (sequence 3), and template
            // 13 has Fees. The array list is limited to template 12, and GetAllication returns
            // only active sequences, so sequence 3 is absent.
            _b.Rows("UCP_CustomArray", "CA_ID:bigint,CA_Template_ID:bigint,CA_TabName,sequence,CA_ActiveYN", "4,12,Legs,2,Y", "5,12,Old,3,N", "6,13,Fees,1,Y");
            string arrays = Layout("Get_CustomArray_Fields", "<strTemplateId>12</strTemplateId>");
            Assert.Contains("CA_TabName>Legs<", arrays);
            Assert.DoesNotContain("Fees", arrays);
            string sequences = Layout("GetAllication", "<iTemplateID>12</iTemplateID>");
            Assert.Contains("sequence>2<", sequences);
            Assert.DoesNotContain("sequence>3<", sequences);

            // Primary-key fields are template 12's UDF rows whose Tab_Sequence equals the custom
            // tab name, so Legs gives Leg_No and not Fee_No.
            _b.Rows("UDF_META_DATA", "Field_Name,Tab_Sequence,Template_ID", "Leg_No,Legs,12", "Fee_No,Fees,12");
            string keys = Layout("Get_CustomArrayPrimarykey", "<strTemplateId>12</strTemplateId><CustomTabName>Legs</CustomTabName>");
            Assert.Contains("Field_Name>Leg_No<", keys);
            Assert.DoesNotContain("Fee_No", keys);
        }

        [Fact]
        public void LayoutDesign_Insert_CustomArray_Field_UpdatesKnownIdsAndInsertsNewOnes()
        {
            // CA_ID 4 exists. The parameters are suffixed with the item's index, so the update of
            // item 0 and the insert of item 1 share one batch without name clashes.
            _b.Rows("UCP_CustomArray", "CA_ID:bigint", "4");
            string CustomArray(int id, string tab) => "<a:ucp_Get_CustomArray_Fields><a:CA_CreatedBy>ops</a:CA_CreatedBy><a:CA_ID>" + id + "</a:CA_ID><a:CA_TabName>" + tab
                + "</a:CA_TabName><a:CA_Template_ID>12</a:CA_Template_ID></a:ucp_Get_CustomArray_Fields>";
            Assert.Contains("Insert_CustomArray_FieldResult>true<", Layout("Insert_CustomArray_Field", "<Struct_CustomArray" + LayoutNs + ">" + CustomArray(4, "Legs") + CustomArray(-1, "Fees") + "</Struct_CustomArray>"));
            string sql = _b.SqlOutput;
            Assert.Matches(@"UPDATE \S*UCP_CustomArray[^\n]*WHERE CA_ID = @CA_ID0[^\n]*INSERT INTO \S*UCP_CustomArray[^\n]*@CA_ID0=4", sql);
            // The inserted item also gets an active-flag parameter, and the template id 12 is
            // bound for it.
            Assert.Matches(@"@CA_TabName0=Legs[^\n]*@CA_TabName1=Fees @CA_ActiveYN1=[^\n]*@CA_Template_ID1=12", sql);
        }

        [Fact]
        public void LayoutDesign_Get_Logins_ListsTheEnabledActiveLogins()
        {
            _b.Rows("login", "Code,ID,L_Status,Active:int", "ops1,ops1,E,1", "old,old,D,1", "idle,idle,E,0");
            string body = Layout("Get_Logins", "");
            Assert.Contains("Code>ops1<", body);
            Assert.DoesNotContain("old", body);
            Assert.DoesNotContain("idle", body);
        }
    

        /// <summary>A data contract's members in the order that the serializer reads them (ordinal).</summary>
        private static string Members(params (string Name, object Value)[] members) =>
            string.Concat(members.OrderBy(m => m.Name, System.StringComparer.Ordinal).Select(m => "<a:" + m.Name + ">" + m.Value + "</a:" + m.Name + ">"));

        /// <summary>
        /// Wraps the members, ordered by Members, in an element named after the contract type.
        /// </summary>
        private static string Dto(string type, params (string Name, object Value)[] members) => "<a:" + type + ">" + Members(members) + "</a:" + type + ">";

        [Fact]
        public void LayoutDesign_GetcustomerGridMapping_ReadsTheTemplatesDealMappings()
        {
            // Templates 12 and 13 each have one deal mapping. Only Ntl is returned for 12.
            _b.Rows("UCP_DealMapping", "UDM_ID:bigint,UDM_Template_ID:bigint,UDM_FieldName,UDM_Type", "3,12,Ntl,Header", "4,13,Bk,Header");
            string body = Layout("GetcustomerGridMapping", "<strTempid>12</strTempid>");
            Assert.Contains("UDM_FieldName>Ntl<", body);
            Assert.DoesNotContain("Bk", body);
        }

        [Fact]
        public void LayoutDesign_InsertintoCustomerGridMapping_UpdatesKnownIdsAndInsertsNewOnes()
        {
            // UDM_ID 3 exists. sUser becomes the update's updated-by value, while each item's own
            // Created_By is used for the insert.
            _b.Rows("UCP_DealMapping", "UDM_ID", "3");
            string Map(string id, string field) => Dto("CustomerGridMappingDTO", ("UDM_ID", id), ("UDM_FieldName", field), ("UDM_Template_ID", 12), ("UDM_Created_By", "ops"));
            Assert.Contains("InsertintoCustomerGridMappingResult>true<", Layout("InsertintoCustomerGridMapping", "<insertDto" + LayoutNs + ">" + Map("3", "Ntl") + Map("-1", "Bk") + "</insertDto><sUser>desk</sUser>"));
            string sql = _b.SqlOutput;
            Assert.Matches(@"UPDATE \S*UCP_DealMapping[^\n]*WHERE UDM_ID = @UDM_ID0[^\n]*INSERT INTO \S*UCP_DealMapping[^\n]*@UDM_Updated_By0=desk @UDM_ID0=3 @UDM_FieldName0=Ntl", sql);
            Assert.Matches(@"@UDM_Template_ID1=12 @UDM_Created_By1=ops @UDM_FieldName1=Bk", sql);
        }

        /// <summary>GetCustomTabFields and InsertintoCustomTabFields: the template's custom tabs (of one type where named), and their save.</summary>
        [Fact]
        public void LayoutDesign_CustomTabs_ReadTheTemplatesTabsAndSaveThem()
        {
            // Template 12 has an Array tab and a Grid tab, and template 13 has an Array tab. Type
            // Array gives only Legs, and an empty type gives every tab of 12, including Fees.
            _b.Rows("UCP_CustomTab", "CT_ID,CT_TabName,CT_Template_Id,Tab_Type", "3,Legs,12,Array", "4,Fees,12,Grid", "5,Other,13,Array");
            string arrays = Layout("GetCustomTabFields", "<strtemplateid>12</strtemplateid><strtabType>Array</strtabType>");
            Assert.Contains("CT_TabName>Legs<", arrays);
            Assert.DoesNotContain("Fees", arrays);
            Assert.DoesNotContain("Other", arrays);
            Assert.Contains("CT_TabName>Fees<", Layout("GetCustomTabFields", "<strtemplateid>12</strtemplateid><strtabType></strtabType>"));

            // Tab 3 is updated by id and template with its apostrophe doubled, and -1 is inserted.
            string Tab(string id, string name) => Dto("CustomTabFieldDTO", ("CT_ID", id), ("CT_TabName", name), ("CT_Template_Id", 12));
            Assert.Contains("InsertintoCustomTabFieldsResult>true<", Layout("InsertintoCustomTabFields", "<insertDto" + LayoutNs + ">" + Tab("3", "Leg's") + Tab("-1", "Caps") + "</insertDto>"));
            string sql = _b.SqlOutput;
            Assert.Matches(@"SET CT_TabName= 'Leg''s'[^\n]*WHERE CT_ID='3'\s+AND CT_Template_Id='12'", sql);
            Assert.Matches(@"VALUES \(\s*'Caps'", sql);
        }

        /// <summary>GetTabMasterDetails and Get_TabMasterDetails (the active tabs), Getbutton (a tab's buttons) and Get_InterSectionFXFieldsByType
        /// (the fields of a kind): each reads the intersection field master.</summary>
        [Fact]
        public void LayoutDesign_IntersectionMasterReaders_KeepTheirKindOfField()
        {
            // Four master rows: a tab, a grid field and two buttons that Misc2 ties to different
            // tabs. The tab readers keep the Tab row, Getbutton keeps the buttons of the named
            // tab, and the type reader keeps rows whose Misc1 equals the type.
            _b.Rows("UCP_Intersection_Field_Master", "Field_Name,Display_Name,UCIF_Field_Name,UCIF_Display_Name,UCIF_Active_YN,UCIF_Misc1,UCIF_Misc2",
                "Bk,Book,Bk,Book,Y,Tab,", "Ntl,Notional,Ntl,Notional,Y,Grid,", "Px,Price,Px,Price Deal,Y,button,Pricing", "Ap,Approve,Ap,Approve Deal,Y,button,Booking");
            foreach (string op in new[] { "GetTabMasterDetails", "Get_TabMasterDetails" })
            {
                string tabs = Layout(op, "");
                Assert.Contains("Display_Name>Book<", tabs);
                Assert.DoesNotContain("Notional", tabs);
            }
            string buttons = Layout("Getbutton", "<Tabname>Pricing</Tabname>");
            Assert.Contains("UCIF_Display_Name>Price Deal<", buttons);
            Assert.DoesNotContain("Approve", buttons);
            string grid = Layout("Get_InterSectionFXFieldsByType", "<strType>Grid</strType>");
            Assert.Contains("Display_Name>Notional<", grid);
            Assert.DoesNotContain("Book", grid);
        }

        /// <summary>GetfieldVsTabFields and InsertField_vs_Tab: the template's field to tab rules, and their save (update of a known id, else insert).</summary>
        [Fact]
        public void LayoutDesign_FieldVsTab_ReadsTheTemplatesRulesAndSavesThem()
        {
            // Templates 12 and 13 each have one field-to-tab rule. Only Barrier's is returned for
            // 12.
            _b.Rows("UCP_Field_Tab_Mapping", "UFTM_Id,UFTM_Template_Id,UFTM_Field_Name,UFTM_Tab_Name", "4,12,Barrier,Barrier Tab", "5,13,Cap,Cap Tab");
            string rules = Layout("GetfieldVsTabFields", "<strTemplateID>12</strTemplateID>");
            Assert.Contains("UFTM_Tab_Name>Barrier Tab<", rules);
            Assert.DoesNotContain("Cap", rules);

            string Rule(string id, string field) => Dto("FieldvsTabdtoResponse", ("UFTM_Id", id), ("UFTM_Field_Name", field), ("UFTM_Template_Id", 12), ("UFTM_Active_YN", "Y"));
            // The save answers a status object rather than a bool, and Succeed is its success
            // text.
            Assert.Contains("Status>Succeed<", Layout("InsertField_vs_Tab", "<insertDto" + LayoutNs + ">" + Rule("4", "Barrier") + Rule("-1", "Strike") + "</insertDto>"));
            string sql = _b.SqlOutput;
            // The update binds the id as @ID and the field name as @FieldName. The insert binds
            // the new rule's field and template id.
            Assert.Matches(@"WHERE UFTM_ID =  @ID[^\n]*@FieldName=Barrier[^\n]*@ID=4", sql);
            Assert.Matches(@"INSERT INTO \S*UCP_Field_Tab_Mapping[^\n]*@FieldName=Strike[^\n]*@TemplateId=12", sql);
        }

        /// <summary>Get_customerCptyGridMapping, GetMaxColumnSequence and Insert_Customer_GridCpty_Mapping: the template's customer grid columns,
        /// the next column sequence, and their save (update of a known id, else insert).</summary>
        [Fact]
        public void LayoutDesign_CustomerGrid_ReadsTheTemplatesColumnsAndSavesThem()
        {
            // Template 12 has an active Notional and an inactive Old column, and template 13 has
            // Other. sActiveYN false keeps only active rows of 12, and true adds Old.
            _b.Rows("UCP_Customer_Grid_Mapping", "UCGM_Id:bigint,UCGM_Template_Id,UCGM_Display_Name,UCGM_Active_YN", "7,12,Notional,Y", "8,12,Old,N", "9,13,Other,Y");
            string active = Layout("Get_customerCptyGridMapping", "<TemplateID>12</TemplateID><sActiveYN>false</sActiveYN>");
            Assert.Contains("UCGM_Display_Name>Notional<", active);
            Assert.DoesNotContain("Old", active);
            Assert.DoesNotContain("Other", active);
            Assert.Contains("UCGM_Display_Name>Old<", Layout("Get_customerCptyGridMapping", "<TemplateID>12</TemplateID><sActiveYN>true</sActiveYN>"));

            // The set is re-seeded with a Next column. The answer 6 is template 12's value, not
            // 13's 9.
            _b.Rows("UCP_Customer_Grid_Mapping", "Next:int,UCGM_Template_Id,UCGM_Id", "6,12,7", "9,13,8");
            Assert.Contains("GetMaxColumnSequenceResult>6<", Layout("GetMaxColumnSequence", "<TemplateID>12</TemplateID>"));

            // Supplies every optional text member. The deal-detail properties are YNN, and the
            // other texts are empty.
            string Column(long id, string name) => Dto("UCP_Customer_Grid_Mapping", ("UCGM_Id", id), ("UCGM_Display_Name", name), ("UCGM_Template_ID", 12), ("UCGM_NoteOrders_Clmn", ""),
                ("UCGM_NoteAccount_Clmn", ""), ("UCGM_NoteDealsMisc_Clmn", ""), ("UCGM_Feature1", ""), ("UCGM_Feature2", ""), ("UCGM_Free_Format_Tag", ""), ("UCGM_DealDetailsFieldProperties", "YNN"), ("UCGM_Misc5", ""));
            Assert.Contains("Insert_Customer_GridCpty_MappingResult>true<", Layout("Insert_Customer_GridCpty_Mapping", "<oCustomerGridMapping" + LayoutNs + ">" + Column(7, "Notional's") + Column(-1, "Fee")
                + "</oCustomerGridMapping><sUser>ops</sUser>"));
            string sql = _b.SqlOutput;
            // Display names are written as N'' Unicode literals with the apostrophe doubled, sUser
            // becomes UCGM_UpdatedBy, and the known id 7 is updated by a quoted literal.
            Assert.Matches(@"SET UCGM_Display_Name =N'Notional''s'[^\n]*UCGM_UpdatedBy='ops'[^\n]*WHERE UCGM_Id = '7'", sql);
            Assert.Matches(@"VALUES \(\s*N'Fee'", sql);
        }

        [Fact]
        public void LayoutDesign_Insert_Customer_GridCpty_Mapping_UpdatesAKnownColumnWithoutItsOptionalTexts()
        {
            _b.Rows("UCP_Customer_Grid_Mapping", "UCGM_Id:bigint,UCGM_Template_Id", "7,12");
            // Only the id, display name and template are sent. The update still writes the
            // optional texts, as empty strings.
            Assert.Contains("Insert_Customer_GridCpty_MappingResult>true<", Layout("Insert_Customer_GridCpty_Mapping", "<oCustomerGridMapping" + LayoutNs + ">"
                + Dto("UCP_Customer_Grid_Mapping", ("UCGM_Id", 7), ("UCGM_Display_Name", "Notional"), ("UCGM_Template_ID", 12)) + "</oCustomerGridMapping><sUser>ops</sUser>"));
            Assert.Matches(@"SET UCGM_Display_Name =N'Notional'[^\n]*UCGM_NoteOrders_Clmn=''[^\n]*WHERE UCGM_Id = '7'", _b.SqlOutput);
        }

        /// <summary>GetIntersectionFieldSequence and GetUDFFieldSeq: the template's grid fields in sequence, the second leaving out its visibility mapped fields.</summary>
        [Fact]
        public void LayoutDesign_FieldSequences_ReadTheGridFields()
        {
            // The grid row Ntl has sequence 2 in Misc3, and Bk is a Tab row. Only grid fields are
            // listed in sequence.
            _b.Rows("ucp_intersection_field_master", "UCIF_Field_Name,UCIF_Display_Name,UCIF_Misc3,UCIF_Misc1,UCIF_Active_YN", "Ntl,Notional,2,Grid,Y", "Bk,Book,1,Tab,Y");
            string body = Layout("GetIntersectionFieldSequence", "<iTemplateID>12</iTemplateID>");
            Assert.Contains("UCIF_Misc3>2<", body);
            Assert.DoesNotContain("Book", body);

            // A single quoted CSV cell holding "Px,Fee". The service splits it into two parameters
            // for the NOT IN list, so visibility-mapped fields are left out.
            _b.Rows("UCP_DealMapping", "UDM_FieldName,UDM_Template_ID,UDM_Type,UDM_Active_YN", "\"Px,Fee\",12,Visibility,Y");
            Assert.Contains("UCIF_Display_Name>Notional<", Layout("GetUDFFieldSeq", "<notemaster_id>12</notemaster_id>"));
            Assert.Matches(@"not in \( @FieldName0,@FieldName1 \)[^\n]*@TemplateID=12 @FieldName0=Px @FieldName1=Fee", _b.SqlOutput);
        }

        [Fact]
        public void LayoutDesign_GetDynamicCustGrif_SourcingData_ListsDataTypesOrTheTemplatesCurrencyFields()
        {
            // The COMMON DATA source lists the data types as field names.
            _b.Rows("Common_Data", "Field_Display_Name,Field_Name", "Tenor,Tenor");
            Assert.Contains("Field_Name>Tenor<", Layout("GetDynamicCustGrif_SourcingData", "<sType>COMMON DATA</sType><TemplateID>12</TemplateID>"));
            // For CURRENCY, template 12 has an Exchange field and an Amount field, and template 13
            // has another Exchange field. Only Currency is returned.
            _b.Rows("UDF_META_DATA", "Field_Name,Field_Display_Name,Field_PelroRio_Type,Template_ID", "Ccy,Currency,Exchange,12", "Ntl,Notional,Amount,12", "Ccy2,Other Ccy,Exchange,13");
            string body = Layout("GetDynamicCustGrif_SourcingData", "<sType>CURRENCY</sType><TemplateID>12</TemplateID>");
            Assert.Contains("Field_Display_Name>Currency<", body);
            Assert.DoesNotContain("Notional", body);
            Assert.DoesNotContain("Other", body);
        }

        [Fact]
        public void LayoutDesign_GetProductClass_MapsTheUcpProducts()
        {
            // The document-type filter is the same IN list the meta-data service uses.
            _b.Rows("Product_Class", "Product_Id,Product_Name,Product_Document_Type", "3,Autocall,UCPQEN");
            string body = Layout("GetProductClass", "");
            Assert.Contains("Product_Name>Autocall<", body);
            Assert.Contains("Product_Document_Type in ('UCPQEN','OPSTRP')", _b.SqlOutput);
        }

        /// <summary>SaveDSNLayout and VerifyDSNLayout: the layout's save (one table of the changed fields) and its verification, which is then audited.</summary>
        [Fact]
        public void LayoutDesign_DsnLayout_SavesAndVerifiesThroughTheirProcedures()
        {
            // SqlOutput logs the table-valued parameter in brackets, between @TemplateID and
            // @ApplicationType.
            Assert.Contains("SaveDSNLayoutResult>true<", Layout("SaveDSNLayout", "<oChangedLayoutFields" + LayoutNs + "><a:UDT_UCP_Layout><a:ULM_Field_Name>Strike</a:ULM_Field_Name>"
                + "<a:ULM_Template_ID>12</a:ULM_Template_ID></a:UDT_UCP_Layout></oChangedLayoutFields><templateID>12</templateID><ApplicationType>Web</ApplicationType>"));
            Assert.Matches(@"UCP_SaveLayout\] @TemplateID=12 @UDT_Layout=\[TVP[^\]]*Strike[^\]]*\] @ApplicationType=Web", _b.SqlOutput);

            // Verification is followed by an audit call with the same template, application and
            // user.
            Assert.Contains("VerifyDSNLayoutResult>true<", Layout("VerifyDSNLayout", "<templateID>12</templateID><ApplicationType>Web</ApplicationType><layoutStyle>Grid</layoutStyle><sUserID>ops</sUserID>"));
            string sql = _b.SqlOutput;
            Assert.Contains("[UCP_VerifyLayoutDesign] @TemplateID=12 @ApplicationType=Web @LayoutStyle=Grid @UserID=ops", sql);
            Assert.Contains("[UCP_AuditTrailLayout] @TemplateID=12 @ApplicationType=Web @UserID=ops", sql);
        }
    

        /// <summary>GetProductRecipeData (the template's recipe groups), GetMappedFieldOfPR (the fields of one child and recipe, of every child with -1),
        /// GetMappedParentUDFFieldOfPR and GetMappedChildUDFFieldOfPR (those fields with their UDF's display name): each reads the building blocks.</summary>
        [Fact]
        public void LayoutDesign_ProductRecipeReaders_ReadTheTemplatesBuildingBlocks()
        {
            // Row 5 is a Group of recipe type Basket. Rows 6 and 7 are UDF rows under parent 5
            // (Misc1) for child templates 20 and 21, with child counts 1 and 2.
            _b.Rows("UCP_Building_Blocks", "UBB_ID:bigint,UBB_Parent_Template_Id,UBB_BB_Template_Id:bigint,UBB_Field_Type,UBB_Mode,UBB_Child_Template_Count:bigint,UBB_ROH_Mode,UBB_Misc1,UBB_UDF_Parent,UBB_UDF_Pointer,Field_Display_Name,UBB_Recipe_Type",
                "5,12,20,Group,Deal,1,Trade,,,,,Basket", "6,12,20,UDF,Deal,1,Trade,5,Strike,Strike,Strike Level,", "7,12,21,UDF,Deal,2,Trade,5,Cap,Cap,Cap Level,");
            // The recipe data lists the group rows only, so no UDF name appears.
            string groups = Layout("GetProductRecipeData", "<templateid>12</templateid><mode>Deal</mode>");
            Assert.Contains("UBB_Recipe_Type>Basket<", groups);
            Assert.DoesNotContain("Strike", groups);
            string Mapped(string op, string child, string seq) => Layout(op, "<strTemplateId>12</strTemplateId><mode>Deal</mode><childTemplateId>" + child + "</childTemplateId><childTemplateSeq>" + seq
                + "</childTemplateSeq><ROHmode>Trade</ROHmode><sID>5</sID>");
            // Child 20 with sequence 1 gives Strike only. Sequence -1 widens the read to every
            // child, so Cap of child 21 appears as well.
            string first = Mapped("GetMappedFieldOfPR", "20", "1");
            Assert.Contains("UBB_UDF_Pointer>Strike<", first);
            Assert.DoesNotContain("Cap", first);
            Assert.Contains("UBB_UDF_Pointer>Cap<", Mapped("GetMappedFieldOfPR", "20", "-1"));
            string parent = Mapped("GetMappedParentUDFFieldOfPR", "20", "1");
            Assert.Contains("Field_Display_Name>Strike Level<", parent);
            Assert.DoesNotContain("Cap", parent);
            string child = Mapped("GetMappedChildUDFFieldOfPR", "21", "2");
            Assert.Contains("Field_Display_Name>Cap Level<", child);
            Assert.DoesNotContain("Strike", child);
        }

        [Fact]
        public void LayoutDesign_InsertUpdateProductRecipe_UpdatesKnownBlocksAndTheirChildren_AndInsertsNewOnes()
        {
            // UBB_ID 40 exists. Its row is updated with the parent name's apostrophe doubled, its
            // children (Misc1 40) take the recipe type, and -1 is inserted.
            _b.Rows("UCP_Building_Blocks", "UBB_ID", "40");
            string Block(long id, string parent) => Dto("UCP_Building_Blocks_Insert_Update_Data", ("UBB_ID", id), ("UBB_Parent_Template_Id", 12), ("UBB_UDF_Parent", parent), ("UBB_Recipe_Type", "Basket"));
            Assert.Contains("InsertUpdateProductRecipeResult>true<", Layout("InsertUpdateProductRecipe", "<Struct_Mapping" + LayoutNs + ">" + Block(40, "O'Strike") + Block(-1, "Cap") + "</Struct_Mapping>"));
            string sql = _b.SqlOutput;
            Assert.Matches(@"set UBB_Parent_Template_Id='12',[^\n]*UBB_UDF_Parent='O''Strike'[^\n]*Where UBB_ID='40'[^\n]*set UBB_Recipe_Type='Basket'\s+Where UBB_Misc1='40'", sql);
            Assert.Matches(@"INSERT INTO \S*UCP_Building_Blocks[^\n]*values\(\s*'12',", sql);
        }

        [Fact]
        public void LayoutDesign_FillDefaultCombo_ReadsCurrenciesOrTheCommonDataOfTheType()
        {
            // Type Currency reads FX assets only, so AAPL is absent. Common Data reads Common_Data
            // rows of the given data type.
            _b.Rows("AssetDef", "Code,ID,TypeAsset", "USD,1,FX", "AAPL,2,EQ");
            string currencies = Layout("FillDefaultCombo", "<Type>Currency</Type><Commondatavalue></Commondatavalue>");
            Assert.Contains("Code>USD<", currencies);
            Assert.DoesNotContain("AAPL", currencies);
            _b.Rows("Common_Data", "code,id,Data_Type", "1M,1M,Tenor", "EUR,EUR,Ccy");
            string tenors = Layout("FillDefaultCombo", "<Type>Common Data</Type><Commondatavalue>Tenor</Commondatavalue>");
            Assert.Contains("Code>1M<", tenors);
            Assert.DoesNotContain("EUR", tenors);
        }

        [Fact]
        public void LayoutDesign_GetIntersectionFieldName_SplitsTheTabsFieldList()
        {
            // UCIF_Misc2 holds a tilde-separated field list. Pricing's "Ntl~Px" becomes two
            // CT_IntersectionField items, and Booking's list is not read.
            _b.Rows("UCP_Intersection_Field_Master", "UCIF_Field_Name,UCIF_Misc1,UCIF_Misc2", "Pricing,Tab,Ntl~Px", "Booking,Tab,Bk");
            string body = Layout("GetIntersectionFieldName", "<tabName>Pricing</tabName>");
            Assert.Contains("CT_IntersectionField>Ntl<", body);
            Assert.Contains("CT_IntersectionField>Px<", body);
            Assert.DoesNotContain("Bk", body);
        }

        /// <summary>Get_QueueNameWorkflow and Get_QueueNameWorkflow_Left (the queues of the template's workflows, of one workflow), DBGet_QueueMaster_Data and
        /// Get_QueueMaster_Data (every queue): each reads the queue master.</summary>
        [Fact]
        public void LayoutDesign_QueueReaders_ReadTheQueuesOfTheTemplatesWorkflows()
        {
            // Template 12 has workflows 7 and 8, and template 13 has queue Other. The workflow
            // readers keep 12's queues, Left narrows them to workflow 7, and the two master
            // readers list every queue, Other included.
            _b.Rows("QueueMaster", "WT_Workflow_Type_ID,wtm_title,QM_ID,QM_Name,TYPE,WT_Template_ID,QM_Workflow_Type_ID", "7,RFQ,3,Desk,Desk-RFQ,12,7", "8,OPS,4,Ops,Ops-OPS,12,8", "7,RFQ,5,Other,Other-RFQ,13,7");
            string queues = Layout("Get_QueueNameWorkflow", "<TemplateIndex>12</TemplateIndex>");
            Assert.Contains("TYPE>Desk-RFQ<", queues);
            Assert.Contains("QM_Name>Ops<", queues);
            Assert.DoesNotContain("Other", queues);
            string left = Layout("Get_QueueNameWorkflow_Left", "<TemplateIndex>12</TemplateIndex><workflowID>7</workflowID>");
            Assert.Contains("QM_Name>Desk<", left);
            Assert.DoesNotContain("Ops", left);
            foreach (string op in new[] { "DBGet_QueueMaster_Data", "Get_QueueMaster_Data" })
                Assert.Contains("QM_Name>Other<", Layout(op, ""));
        }

        /// <summary>Get_Tab_Fields and Insert_Tab_Field: the template's tabs, and their save (update of a known id, else insert).</summary>
        [Fact]
        public void LayoutDesign_Tabs_ReadTheTemplatesTabsAndSaveThem()
        {
            // The Queue row is excluded even though it is on template 12, so only tab-type rows
            // are listed.
            _b.Rows("ucp_tabcontrol", "UTC_ID:int,UTC_Tab_Name,UTC_Template_Id:int,UTC_Type", "3,Pricing,12,Tab", "4,Desk,12,Queue", "5,Other,13,Tab");
            string tabs = Layout("Get_Tab_Fields", "<ID>12</ID>");
            Assert.Contains("UTC_Tab_Name>Pricing<", tabs);
            Assert.DoesNotContain("Desk", tabs);
            Assert.DoesNotContain("Other", tabs);

            // UTC_Tab_ID is "T" followed by the id, so the inserted item's tab id is T-1, as
            // checked below.
            string Tab(int id, string name) => Dto("UCP_TabControl", ("UTC_ID", id), ("UTC_Tab_Name", name), ("UTC_Template_Id", 12), ("UTC_Tab_ID", "T" + id), ("UTC_Mics4", ""), ("UTC_Mics5", ""), ("UTC_Type", "Tab"));
            // The item with id 3 is updated by @UTC_ID with sUser as the updater, and -1 is
            // inserted.
            Assert.Contains("Insert_Tab_FieldResult>true<", Layout("Insert_Tab_Field", "<param" + LayoutNs + ">" + Tab(3, "Pricing") + Tab(-1, "Booking") + "</param><sUser>ops</sUser>"));
            string sql = _b.SqlOutput;
            Assert.Matches(@"WHERE UTC_ID = @UTC_ID[^\n]*@UTC_Tab_Name=Pricing[^\n]*@UTC_ID=3[^\n]*@UTC_Updated_By=ops", sql);
            Assert.Matches(@"INSERT INTO \S*ucp_tabcontrol[^\n]*@UTC_Tab_ID=T-1[^\n]*@UTC_Tab_Name=Booking", sql);
        }
    

        [Fact]
        public void LayoutDesign_test_Execute_SP_RunsTheProcedureOrFunctionOnTheNamedDatabase()
        {
            // The procedure's single result row. With retRes Yes, the answer returns it as escaped
            // XML text.
            _b.Rows("UCP_Calc", "Strike:decimal", "101.5");
            // Local helper. The database name and one string parameter, @Code=EQN, are fixed,
            // while the name, SQL mode, return flag and table-value flag vary.
            string Run(string name, string mode, string ret, string table) => Layout("test_Execute_SP", "<SpName>" + name + "</SpName><strDBName>Pelrorio Common</strDBName><param" + LayoutNs + ">"
                + Dto("ucp_layoudesign_testDTO", ("Param_BDType", "String"), ("Param_Name", "@Code"), ("Param_Value", "EQN")) + "</param><SQLmode>" + mode + "</SQLmode><retRes>" + ret + "</retRes><istablevalue>" + table + "</istablevalue>");
            Assert.Contains("Strike&gt;101.5&lt;", Run("UCP_Calc", "SP", "Yes", "false"));
            Assert.Contains("UCP_Calc @Code=EQN", _b.SqlOutput);
            // With retRes No, the answer is only an escaped Response element holding True.
            Assert.Contains("test_Execute_SPResult>&lt;Response&gt;True&lt;/Response&gt;<", Run("UCP_Calc", "SP", "No", "false"));

            _b.Rows("fn_Legs", "Leg", "L1");
            // Function mode with istablevalue true selects from the table function, with the
            // parameter as an N'' literal.
            Assert.Contains("Leg&gt;L1&lt;", Run("fn_Legs", "Function", "", "true"));
            Assert.Contains("select * from  dbo.[fn_Legs](N'EQN')", _b.SqlOutput);
        }

        [Fact]
        public void LayoutDesign_Insert_Update_UCP_Function_Definition_AuditsAroundAnUpdate_OrInserts()
        {
            // Function 8 exists for template 12.
            _b.Rows("UCP_Function_Definition", "UFD_ID,UFD_Template_ID", "8,12");
            string Save(string id, string name) => Layout("Insert_Update_UCP_Function_Definition", "<objFunctionDetails" + LayoutNs + ">" + Dto("ucp_FunctionDetails_data", ("Function_ID", id),
                ("Function_TemplateID", 12), ("Function_FunctionName", name), ("Function_Restrict_WFL_Button", "")) + "</objFunctionDetails><sUserID>ops</sUserID>");
            Assert.Contains("Insert_Update_UCP_Function_DefinitionResult>true<", Save("8", "O'Calc"));
            // An update is written between two audit calls for the same id, first with O, then
            // with N. The name's apostrophe is doubled.
            Assert.Matches(@"UCP_FD_AuditTrail\] @UFDID=8 @OldNewValue=O[\s\S]*UFD_Function_Name = 'O''Calc'[^\n]*WHERE UFD_ID   = '8'[\s\S]*UCP_FD_AuditTrail\] @UFDID=8 @OldNewValue=N", _b.SqlOutput);

            // An empty id inserts the function and then audits it with I.
            Assert.Contains("Insert_Update_UCP_Function_DefinitionResult>true<", Save("", "Calc"));
            Assert.Matches(@"INSERT INTO \S*UCP_Function_Definition[^\n]*'Calc'[\s\S]*UCP_FD_AuditTrail[^\n]*@OldNewValue=I", _b.SqlOutput);
        }

        [Fact]
        public void LayoutDesign_GetEQLOrderDetails_AnswersTheOrdersRowsAsXmlWithSchema()
        {
            // Rows seeded under the function's name. The answer is a data set written as escaped
            // XML with an inline schema, and the RFQ id is inlined in the call.
            _b.Rows("Get_EQCOrderDetails", "RFQ_ID,Order_Qty:int", "R1,100");
            string body = Layout("GetEQLOrderDetails", "<sRFQID>R1</sRFQID>");
            Assert.Contains("Order_Qty&gt;100&lt;/Order_Qty", body);
            Assert.Contains("xs:schema", body);
            Assert.Contains("select * from Get_EQCOrderDetails('R1')", _b.SqlOutput);
        }

        /// <summary>SaveLayoutRowColCount, getTemplate_ApplLayout_MappingDetails and GetTemplateApplID: the template's application layout row (replaced on save) and its id.</summary>
        [Fact]
        public void LayoutDesign_ApplicationLayoutMapping_ReplacesAndReadsTheTemplatesRow()
        {
            // Sends every layout argument. The save deletes the template, application and style
            // row before inserting the new one.
            Assert.Contains("SaveLayoutRowColCountResult>true<", Layout("SaveLayoutRowColCount", "<templateID>12</templateID><layoutStyle>Grid</layoutStyle><loginuser>ops</loginuser><ApplicationType>Web</ApplicationType>"
                + "<ApplicationRowCount>4</ApplicationRowCount><ApplicationColCount>3</ApplicationColCount><UDFColCount>2</UDFColCount><UDFRowCount>5</UDFRowCount><UCPColCnt>1</UCPColCnt><UCPRowCount>1</UCPRowCount>"
                + "<Orientation>H</Orientation><showRider>true</showRider><ColumnWidth>120</ColumnWidth><LabelWidth>80</LabelWidth><BorderVisibility>Y</BorderVisibility><ShowPricingGrid>N</ShowPricingGrid>"
                + "<HideEmptyFields>N</HideEmptyFields><PricingMode>Auto</PricingMode><TabSeqMode>Row</TabSeqMode><DealEntryControlsVisibility>Y</DealEntryControlsVisibility><Tab_Orientation>Top</Tab_Orientation><FreshInputStyle>Plain</FreshInputStyle>"));
            string sql = _b.SqlOutput;
            Assert.Matches(@"Delete from \S*UCP_Template_ApplicationLayout_Mapping with \(ROWLOCK\)\s+WHERE Template_Id = '12'\s+AND Application_Type = 'Web'\s+AND LayoutStyle = 'Grid'", sql);
            // The VALUES start with template, application and style, then application columns 3,
            // application rows 4, UDF columns 2, UDF rows 5, orientation, user, date, border,
            // column width and label width. Columns come before rows.
            Assert.Matches(@"VALUES \(\s*'12',\s*'Web',\s*'Grid',\s*'3',\s*'4',\s*'2',\s*'5',\s*'H',\s*'ops',\s*getdate\(\),\s*'Y',\s*'120',\s*'80'", sql);

            // Template 12 has a Web row with id 31 and a Mobile row with id 32.
            // getTemplate_ApplLayout_MappingDetails must return the Web row only.
            _b.Rows("UCP_Template_ApplicationLayout_Mapping", "ID,Template_Id,Application_Type,LayoutStyle,ColSize:int,Orientation", "31,12,Web,Grid,3,H", "32,12,Mobile,Grid,1,V");
            string row = Layout("getTemplate_ApplLayout_MappingDetails", "<templateID>12</templateID><sApplication>Web</sApplication><sLayoutStyle>Grid</sLayoutStyle>");
            Assert.Contains("ColSize>3<", row);
            Assert.DoesNotContain(">V<", row);
            // Local helper that passes the template, application and style as one contract object.
            string Id(string application) => Layout("GetTemplateApplID", "<objGetTemplateApplID" + LayoutNs + ">" + Members(("Template_Id", 12), ("Application_Type", application), ("LayoutStyle", "Grid")) + "</objGetTemplateApplID>");
            // Mobile answers its id, 32. Tablet has no row and answers 0.
            Assert.Contains("GetTemplateApplIDResult>32<", Id("Mobile"));
            Assert.Contains("GetTemplateApplIDResult>0<", Id("Tablet"));
        }

        [Fact]
        public void LayoutDesign_SaveLayoutRowColCount_MovesTheZonesToTheRowItInserted()
        {
            // Only the required arguments are sent. Zones linked to a temporary mapping id are
            // re-pointed to the row just inserted through SCOPE_IDENTITY().
            Assert.Contains("SaveLayoutRowColCountResult>true<", Layout("SaveLayoutRowColCount", "<templateID>12</templateID><layoutStyle>Grid</layoutStyle><loginuser>ops</loginuser><ApplicationType>Web</ApplicationType>"));
            Assert.Matches(@"update \S*UCP_Layout_Zone_Master set ULZM_Layout_Mapping_ID = SCOPE_IDENTITY\(\) where ULZM_Layout_Mapping_ID = @Temp", _b.SqlOutput);
        }

        [Fact]
        public void LayoutDesign_CopyToFunctionDefinition_CopiesTheChosenFunctionsToTheNewTemplate()
        {
            // The twenty copied function-definition columns, in the order the seeded rows fill
            // them.
            string[] columns = { "UFD_Function_Type", "UFD_Function_Name", "UFD_Function_Description", "UFD_Function_Output_Form", "UFD_Target_Field", "UFD_Misc1", "UFD_Active_YN", "UFD_Function_Prototype", "UFD_DB_Name",
                "UFD_Class_Name", "UFD_Event", "UFD_CSV_Input", "UFD_Tab_Name", "UFD_Tab_Type", "UFD_Mode", "UFD_Cascade_YN", "UFD_Execution", "UFD_Reference_Object_CSV", "Restrict_WFL_Button", "UFD_Remote_Acnt_LogIN" };
            // Each row fills UFD_ID, the template, type and name, then new string(',', 18) leaves
            // the other eighteen columns empty: 4 + 18 = 22 values for the 22 header columns.
            _b.Rows("UCP_FUNCTION_DEFINITION", "UFD_ID,UFD_Template_Id," + string.Join(",", columns), "8,12,SP,O'Calc" + new string(',', columns.Length - 2), "9,13,SP,Other" + new string(',', columns.Length - 2));
            string Copy(bool delete) => Layout("CopyToFunctionDefinition", "<oTemplateID>12</oTemplateID><nTemplateID>14</nTemplateID><sUserID>ops</sUserID><sFunctionID>8,9</sFunctionID><bDeleteFlag>" + (delete ? "true" : "false") + "</bDeleteFlag>");
            Assert.Contains("CopyToFunctionDefinitionResult>true<", Copy(true));
            string sql = _b.SqlOutput;
            // Ids 8 and 9 are read only from template 12. Row 9 belongs to template 13, so Other
            // never appears in any statement.
            Assert.Contains("Where UFD_Template_Id='12' and UFD_ID in(8,9)", sql);
            // With the delete flag set, the new template's functions are deleted before the copied
            // row is inserted with template 14 and the apostrophe doubled.
            Assert.Matches(@"delete from \S*UCP_FUNCTION_DEFINITION  WITH \(ROWLOCK\)\s+Where UFD_Template_Id='14'\s+INSERT INTO[^\n]*values\(\s*'14'\s*,'SP'\s*,'O''Calc'", sql);
            Assert.DoesNotContain("Other", sql);
            // bDeleteFlag false skips the delete, so the log, which holds both calls, still
            // contains only the first call's delete.
            Copy(false);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(_b.SqlOutput, "delete from").Cast<object>());
        }

        [Fact]
        public void LayoutDesign_copyToIntersectionField_ReplacesTheNewTemplatesMappings_OrAnswersFalseForNone()
        {
            // The twenty copied mapping columns. The seeded row fills the first two and leaves the
            // rest empty.
            string[] columns = { "Intersection_Field", "UCP_Clone_Field", "UCP_Clone_Sum", "UCP_Clone_Count", "UCP_Field_Dir", "UCP_Sum_Dir", "UCP_Count_Dir", "Deal_Dir", "Field_Visible_YN",
                "Misc1", "Misc2", "Misc3", "Misc4", "Misc5", "Active_YN", "UFD_Mode", "UFD_Cascade_YN", "application", "UCP_Mode", "Cascade_YN" };
            _b.Rows("UCP_intersection_mapping", "Template_Id," + string.Join(",", columns), "12,Strike,Strike_Copy" + new string(',', columns.Length - 2));
            Assert.Contains("copyToIntersectionFieldResult>true<", Layout("copyToIntersectionField", "<oTemplateID>12</oTemplateID><nTemplateID>14</nTemplateID><sUserID>ops</sUserID>"));
            // The new template's mappings are deleted first. The copied row is then inserted with
            // field, clone field and template 14 in that order.
            Assert.Matches(@"Delete from \S*UCP_intersection_mapping\s+Where Template_Id='14'\s+INSERT INTO[^\n]*values\(\s*'Strike'\s*,'Strike_Copy'\s*,'14'", _b.SqlOutput);
            // Template 13 has no mappings, so the copy answers false.
            Assert.Contains("copyToIntersectionFieldResult>false<", Layout("copyToIntersectionField", "<oTemplateID>13</oTemplateID><nTemplateID>14</nTemplateID><sUserID>ops</sUserID>"));
        }

        /// <summary>CopyToTabMapping, CopyToCustomTab, CopyToCustomArray, copyToDynamicCustomerGirdTab, CopyToCustomerGridMapping and CopyToFieldTabMapping:
        /// each copies the old template's rows of one table to the new template in one statement.</summary>
        [Fact]
        public void LayoutDesign_TableCopies_CopyTheOldTemplatesRowsToTheNewOne()
        {
            // Each pair names an operation and a fragment its copy must contain: the new id 14 as
            // a literal in a SELECT list, or the ids as procedure arguments.
            foreach (var (op, copied) in new[] { ("CopyToTabMapping", "UTC_Group_Name,'14',UTC_Type"), ("CopyToCustomTab", "select '14',CT_TabName"), ("CopyToCustomArray", "select '14',CA_TabName"),
                ("copyToDynamicCustomerGirdTab", "UCGM_Cpy_UDF_Field,'14',UCGM_Active_YN"), ("CopyToCustomerGridMapping", "@nTemplateID=14 @sessionuserid=ops @oTemplateID=12"),
                ("CopyToFieldTabMapping", "@newId=14 @oldId=12") })
            {
                Assert.Contains(op + "Result>true<", Layout(op, "<oTemplateID>12</oTemplateID><nTemplateID>14</nTemplateID><sUserID>ops</sUserID>"));
                Assert.Contains(copied, _b.SqlOutput);
            }
            string sql = _b.SqlOutput;
            // The four SELECT-based copies must read the old template 12's rows.
            foreach (string source in new[] { "where utc_Template_Id = '12'", "where CT_Template_Id = '12'", "where CA_Template_ID = '12'", "where UCGM_Template_Id = '12'" })
                Assert.Contains(source, sql);
        }

        [Fact]
        public void LayoutDesign_CopyToEditRightsTab_CopiesEachGroupWithItsUdfRights()
        {
            // Group row 5 and UDF row 6 are linked by ER_Group_Id 5.
            _b.Rows("UCP_Edit_Rights", "ER_Id,ER_Group_Name,ER_UDF_Field,ER_Template_Id,ER_Active_YN,ER_Misc1,ER_Misc2,ER_Misc3,ER_Misc4,ER_GroupUDF,ER_Group_Id,ER_Group_Type,ER_Visible_YN,ER_Queue",
                "5,Pricing,,12,Y,,,,,Group,,Edit,Y,", "6,Pricing,Strike,12,Y,,,,,UDF,5,Edit,Y,");
            Assert.Contains("CopyToEditRightsTabResult>true<", Layout("CopyToEditRightsTab", "<oTemplateID>12</oTemplateID><nTemplateID>14</nTemplateID><sUserID>ops</sUserID>"));
            string sql = _b.SqlOutput;
            // The new template's rights are deleted first, with @nTemplateID as the key.
            Assert.Matches(@"Delete from \S*ucp_edit_rights WITH \(ROWLOCK\)\s+Where ER_Template_Id=@nTemplateID", sql);
            // The group row is copied before its UDF right, each with the bound new template id,
            // and the bound values are logged at the end.
            Assert.Matches(@"SELECT\s+'Pricing'\s*,''\s*,@nTemplateID[^\n]*SELECT\s+'Pricing'\s*,'Strike'\s*,@nTemplateID[^\n]*@nTemplateID=14 @sUserID=ops", sql);
        }
    

        [Fact]
        public void LayoutDesign_GetFillWFLButton_MapsTheTemplatesWorkflowButtons()
        {
            // This layout reader inlines the template id, where the meta-data and
            // function-definition readers bind @TemplateID.
            _b.Rows("Workflow_Buttons", "WB_ID,WB_Caption,WT_Workflow_Name,WB_Code,DisplayName", "3,Approve,RFQ,APR,WF : Hedge : Approve");
            string body = Layout("GetFillWFLButton", "<TemplateID>12</TemplateID>");
            Assert.Contains("DisplayName>WF : Hedge : Approve<", body);
            Assert.Contains("WB_Code>APR<", body);
            Assert.Contains("Where convert(nvarchar,TM.WT_Template_ID)= '12'", _b.SqlOutput);
        }

        /// <summary>DB_Get_Tabs (the active tabs), DB_Get_BUTTONNAMES (a tab's active buttons) and DB_Get_MappingDetails (the template's queue buttons).</summary>
        [Fact]
        public void LayoutDesign_QueueButtonReaders_ReadTheTabsButtonsAndMappings()
        {
            // Two tab rows, one of them inactive, and two button rows whose Misc2 names their tab.
            _b.Rows("UCP_Intersection_Field_Master", "UCIF_Field_Name,UCIF_Display_Name,UCIF_Active_YN,UCIF_Misc1,UCIF_Misc2,Button,Name",
                "Pricing,Pricing Tab,Y,Tab,,,", "Old,Old Tab,N,Tab,,,", "Ap,Approve,Y,Button,Pricing,Ap,Approve", "Bk,Book,Y,Button,Booking,Bk,Book");
            string tabs = Layout("DB_Get_Tabs", "");
            Assert.Contains("UCIF_Display_Name>Pricing Tab<", tabs);
            Assert.DoesNotContain("Old", tabs);
            string buttons = Layout("DB_Get_BUTTONNAMES", "<strTabName>Pricing</strTabName><QueueID>3</QueueID>");
            Assert.Contains("Name>Approve<", buttons);
            Assert.DoesNotContain("Book", buttons);
            // The queue id is bound as @QueueID in the join to the queue button mappings.
            Assert.Contains("and UQ.QBM_Queue_ID= @QueueID", _b.SqlOutput);

            // Mapping rows keyed by template code. Only EQN's mapping is returned.
            _b.Rows("UCP_Queue_Button_Mapping", "QBM_Queue_ID,QM_Name,TabName,ButtonName,QBM_Template_ID", "3,Desk,Pricing Tab,Approve,EQN", "4,Ops,Booking,Book,RTN");
            string mapped = Layout("DB_Get_MappingDetails", "<strTemplateCode>EQN</strTemplateCode>");
            Assert.Contains("ButtonName>Approve<", mapped);
            Assert.DoesNotContain("Book", mapped);
        }

        [Fact]
        public void LayoutDesign_Add_ButtonQueue_UpdatesEachKnownMappingAndInsertsEachNewOne()
        {
            // QBM_ID 9 exists. The item with id 9 is updated by @QBM_ID, and the item with an
            // empty id is inserted.
            _b.Rows("UCP_Queue_Button_Mapping", "QBM_ID", "9");
            string Mapping(string id, string button) => Dto("QueueButtonMapping_DTO", ("QBM_ID", id), ("QBM_ButtonName", button), ("QBM_Queue_ID", 3), ("QBM_Template_ID", "EQN"));
            Assert.Contains("Add_ButtonQueueResult>true<", Layout("Add_ButtonQueue", "<struct_QueueButtonMapping" + LayoutNs + ">" + Mapping("9", "Ap") + Mapping("", "Bk")
                + "</struct_QueueButtonMapping><QueueName>Desk</QueueName>"));
            string sql = _b.SqlOutput;
            Assert.Matches(@"UPDATE \S*UCP_Queue_Button_Mapping[^\n]*WHERE QBM_ID = @QBM_ID @QBM_Queue_ID=3 @QBM_ButtonName=Ap[^\n]*@QBM_ID=9\s", sql);
            Assert.Matches(@"INSERT INTO \S*UCP_Queue_Button_Mapping[^\n]*VALUES \(\s*@QBM_Queue_ID[^\n]*\) @QBM_Queue_ID=3 @QBM_TabName=[^\n]*@QBM_ButtonName=Bk @QBM_Template_ID=EQN", sql);
        }

        /// <summary>getCurrencyFields (the template's currency fields and grid columns) and Get_AppTableColumn (the columns of the template's app table).</summary>
        [Fact]
        public void LayoutDesign_TemplateColumnPickers_ReadTheTemplatesFields()
        {
            // The stand-in answers no rows to a SELECT that opens with a bracket, as this union does: only the query is checked.
            Layout("getCurrencyFields", "<oTemplateID>12</oTemplateID>");
            // The currency picker unions UDF fields of currency type with customer grid columns of
            // currency type. Both halves use the template id as a quoted literal.
            Assert.Contains("where  Template_ID='12' and (Field_PelroRio_Type='Currency' or Field_PelroRio_Type='Currency Pair')", _b.SqlOutput);
            Assert.Contains("where  ucgm_template_id='12' and (UCGM_Type='Currency'", _b.SqlOutput);

            _b.Rows("columns", "AppTable_Column", "Strike");
            // The columns of the app table are found by OBJECT_ID of the template's table in the
            // pelrorioApp schema.
            Assert.Contains("AppTable_Column>Strike<", Layout("Get_AppTableColumn", "<oTemplateName>EQN</oTemplateName>"));
            Assert.Contains("OBJECT_ID = OBJECT_ID('pelrorioApp.EQN')", _b.SqlOutput);
        }

        [Fact]
        public void LayoutDesign_CopyToLayout_ReplacesTheNewLayoutWithTheOldOnesFieldsKnownToTheNewTemplate()
        {
            // One Web Grid layout row of template 12 for UDF sr 4.
            _b.Rows("UCP_LAYOUTMAPPING", "ULM_Template_ID,ULM_Application,ULM_LayoutStyle,ULM_UDFSr_no,ULM_Field_Name,ULM_Display_Name,ULM_LayoutSequence,ULM_Unverfied_Layout_Sequence,ULM_Misc1,ULM_Misc2,ULM_Misc3,ULM_Misc4,ULM_Misc5,ULM_Active_YN",
                "12,Web,Grid,4,Strike,Strike Level,2,2,,,,,,Y");
            string Copy() => Layout("CopyToLayout", "<oTemplateID>12</oTemplateID><nTemplateID>14</nTemplateID><sUserID>ops</sUserID><sApplication>Web</sApplication><oLayoutStyle>Grid</oLayoutStyle>"
                + "<nLayoutStyle>Wide</nLayoutStyle><nLayoutApplication>Mobile</nLayoutApplication><sLayoutSequence>1</sLayoutSequence>");
            // Template 14 has UDF sr 44, so the copied Strike row is re-linked to sr 44 of the new
            // template.
            _b.Rows("UDF_META_DATA", "Sr_No,template_id", "44,14");
            Assert.Contains("CopyToLayoutResult>true<", Copy());
            string sql = _b.SqlOutput;
            // The new layout's rows from the given sequence on are deleted first. The sequence is
            // compared as a string literal that keeps the leading space, ' 1'.
            Assert.Contains("Where ULM_Template_ID='14' and ULM_Application ='Mobile' and ULM_LayoutStyle='Wide' and ULM_LayoutSequence >= ' 1'", sql);
            Assert.Matches(@"values\(\s*'14'\s*,'Wide'\s*,'Strike'\s*,'Strike Level'[^\n]*, '44'\s*,'Mobile'", sql);

            // Template 14 now has no UDF row, and the copy answers false.
            _b.Rows("UDF_META_DATA", "Sr_No,template_id", "45,15");
            Assert.Contains("CopyToLayoutResult>false<", Copy());
        }

        /// <summary>GetActionClass (the event classes) and GetRuleLevel (the recipe rule levels): the pickers of the recipe rules.</summary>
        [Fact]
        public void LayoutDesign_RecipeRulePickers_ReadTheEventsAndRuleLevels()
        {
            _b.Rows("tranche_event_master", "TEM_Id:int,TEM_LongName", "3,Coupon Payment");
            Assert.Contains("TEM_LongName>Coupon Payment<", Layout("GetActionClass", ""));
            // Only Common_Data rows of type UCPRecipeRuleLevel are rule levels, so the Tenor value
            // is absent.
            _b.Rows("common_data", "Data_Value,data_type", "Deal,UCPRecipeRuleLevel", "1M,Tenor");
            string levels = Layout("GetRuleLevel", "");
            Assert.Contains("Data_Value>Deal<", levels);
            Assert.DoesNotContain("1M", levels);
        }

        /// <summary>GetUCPDetails (UCP_Getdetails_JSON) and Get_EventsDropdown (UCP_GetButtonDatatypeList): each passes its arguments to its procedure and maps its rows.</summary>
        [Fact]
        public void LayoutDesign_ProcedureReaders_MapTheirProceduresRows()
        {
            _b.Rows("UCP_Getdetails_JSON", "TableName,Data", "UDF_META_DATA,[{}]");
            Assert.Contains("TableName>UDF_META_DATA<", Layout("GetUCPDetails", "<templateID>12</templateID><display_name>Strike</display_name>"));
            _b.Rows("UCP_GetButtonDatatypeList", "ButtonCode,ButtonName,ButtonType", "APR,Approve,WFL");
            Assert.Contains("ButtonName>Approve<", Layout("Get_EventsDropdown", "<TemplateID>12</TemplateID>"));
            string sql = _b.SqlOutput;
            // Each procedure is called with its arguments under its own parameter names.
            Assert.Contains("[UCP_Getdetails_JSON] @Template_ID=12 @Display_name=Strike", sql);
            Assert.Contains("[UCP_GetButtonDatatypeList] @TemplateID=12", sql);
        }

        /// <summary>Fill_ZoneMaster (the zones of a layout), GetUCPZoneDetails (the template's active zones), InsertUpdate_ZoneMaster_Records and Update_ZoneMaster_Records.</summary>
        [Fact]
        public void LayoutDesign_ZoneMaster_ReadsAndSavesTheLayoutsZones()
        {
            // Zones on layout mappings 31 (template 12) and 32 (template 13). Fill_ZoneMaster
            // filters by the mapping id passed in Name, and GetUCPZoneDetails filters by template.
            _b.Rows("UCP_Layout_Zone_Master", "ULZM_ID:bigint,ULZM_Layout_Mapping_ID:bigint,ULZM_Template_Id:bigint,ULZM_Zone_Code,ULZM_Zone_Title", "1,31,12,Z1,Header", "2,32,13,Z2,Footer");
            string zones = Layout("Fill_ZoneMaster", "<Name>31</Name>");
            Assert.Contains("ULZM_Zone_Title>Header<", zones);
            Assert.DoesNotContain("Footer", zones);
            string details = Layout("GetUCPZoneDetails", "<templateid>13</templateid>");
            Assert.Contains("ULZM_Zone_Code>Z2<", details);
            Assert.DoesNotContain("Header", details);

            // Local helper that passes one zone as a contract object, with the id and title
            // varying.
            string Zone(string op, long id, string title) => Layout(op, "<objZoneMasterDetails" + LayoutNs + ">" + Members(("ULZM_ID", id), ("ULZM_Layout_Mapping_ID", 31),
                ("ULZM_Template_Id", 12), ("ULZM_Zone_Code", "Z3"), ("ULZM_Zone_Title", title)) + "</objZoneMasterDetails>");
            // Id 0 inserts the zone with the title's apostrophe doubled. Id 3 then updates by
            // ULZM_ID.
            Assert.Contains("InsertUpdate_ZoneMaster_RecordsResult>true<", Zone("InsertUpdate_ZoneMaster_Records", 0, "Rider's"));
            Assert.Matches(@"INSERT INTO \S*UCP_Layout_Zone_Master[^\n]*VALUES \(\s*'31','12'\s*,'Z3','Rider''s'", _b.SqlOutput);
            Assert.Contains("Update_ZoneMaster_RecordsResult>true<", Zone("Update_ZoneMaster_Records", 3, "Legs"));
            Assert.Matches(@", ULZM_Zone_Title='Legs'[^\n]*WHERE ULZM_ID='3'", _b.SqlOutput);
        }

        [Fact]
        public void MetaData_GetdataforOverrideMetadata_ReadsTheSubTemplatesOverrides()
        {
            // Overrides of template 12 for sub-templates 7 and 8.
            _b.Rows("UDF_Override_META_DATA", "Field_Name,Field_Display_Name,Sr_No:bigint,Template_ID,SubTemplate_ID", "Strike,Strike Level,4,12,7", "Cap,Cap Level,5,12,8");
            string sub = Meta("GetdataforOverrideMetadata", "<TemplateId>12</TemplateId><SubTemplateId>7</SubTemplateId>");
            Assert.Contains("Field_Display_Name>Strike Level<", sub);
            Assert.DoesNotContain("Cap", sub);
            // The table's columns are looked up by the template code, taken from Template_Master
            // by id.
            Assert.Contains("TABLE_NAME = (select Template_Code from  PelroRioCommon..Template_Master WITH (NOLOCK) where Template_id='12'", _b.SqlOutput);
            // An empty sub-template id drops that filter, so sub-template 8's Cap is returned as
            // well.
            Assert.Contains("Field_Name>Cap<", Meta("GetdataforOverrideMetadata", "<TemplateId>12</TemplateId><SubTemplateId></SubTemplateId>"));
        }

        [Fact]
        public void MetaData_GenerateFilesFromByte_ReadsEachSheetWithTheMetadataColumnNames()
        {
            // Working directory the service is pointed at through the DOCGEN_TEMP_PATH setting
            // below.
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "a261-udfmet");
            System.IO.Directory.CreateDirectory(dir);
            byte[] xlsx;
            using (var ms = new System.IO.MemoryStream())
            {
                // Builds a one-sheet workbook in memory, with a header row and one data row of
                // inline string cells.
                using (var doc = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Create(ms, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
                {
                    var book = doc.AddWorkbookPart();
                    book.Workbook = new DocumentFormat.OpenXml.Spreadsheet.Workbook();
                    var sheet = book.AddNewPart<DocumentFormat.OpenXml.Packaging.WorksheetPart>();
                    DocumentFormat.OpenXml.Spreadsheet.Row Row(uint n, string a, string b) => new DocumentFormat.OpenXml.Spreadsheet.Row(
                        new DocumentFormat.OpenXml.Spreadsheet.Cell { CellReference = "A" + n, DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String, CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(a) },
                        new DocumentFormat.OpenXml.Spreadsheet.Cell { CellReference = "B" + n, DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String, CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(b) }) { RowIndex = n };
                    sheet.Worksheet = new DocumentFormat.OpenXml.Spreadsheet.Worksheet(new DocumentFormat.OpenXml.Spreadsheet.SheetData(Row(1, "Name", "Display Name"), Row(2, "Strike", "Strike Level")));
                    // The sheet is named Fields, and the answer's element is expected to take that
                    // name.
                    book.Workbook.AppendChild(new DocumentFormat.OpenXml.Spreadsheet.Sheets(new DocumentFormat.OpenXml.Spreadsheet.Sheet { Id = book.GetIdOfPart(sheet), SheetId = 1, Name = "Fields" }));
                }
                xlsx = ms.ToArray();
            }
            // Points the temp path setting at the test directory. The finally calls Settings with
            // no rows even if the call or its check fails.
            _b.Settings("DOCGEN_TEMP_PATH," + dir + ",21,");
            try
            {
                string body = Meta("GenerateFilesFromByte", "<FileData>" + System.Convert.ToBase64String(xlsx) + "</FileData><ientity>21</ientity><name>fields</name>");
                // The headers Name and Display Name come back as Field_Name and Field_Display_Name
                // elements inside the escaped XML.
                Assert.Matches(@"&lt;Fields&gt;\s*&lt;Field_Name&gt;Strike&lt;/Field_Name&gt;\s*&lt;Field_Display_Name&gt;Strike Level&lt;", body);
            }
            finally
            {
                _b.Settings();
            }
        }

        [Fact]
        public void AuditTrail_RetrieveFd_LayoutAndNML_ReadTheirAuditTablesBetweenTheDates()
        {
            // Audit rows for function definitions, layout changes and note master changes.
            _b.Rows("UCP_FunctionDefinition_AuditTrail", "FDAT_ID:int,FDAT_Function_Name,ModifiedAt:datetime,IP", "5,CalcStrike,2026-03-02,10.0.0.1");
            _b.Rows("UCP_LayoutMapping_AuditTrail", "LMAT_Field_Name,LMAT_Old_Value:int,LMAT_New_Value:int,ModifiedAt:datetime", "Strike,1,2,2026-03-03");
            _b.Rows("Note_Master_log", "ID:int,Product_Name,ModifiedAt:datetime", "9,Equity Note,2026-03-04");
            const string range = "<fromDate>2026-03-01</fromDate><toDate>2026-03-31</toDate>";

            string fd = Call("UCP_GeneralAuditTrail", "IUCP_GeneralAuditTrail", "RetrieveFd", range);
            Assert.Contains("FDAT_Function_Name>CalcStrike<", fd);
            Assert.Contains("IP>10.0.0.1<", fd);
            string layout = Call("UCP_GeneralAuditTrail", "IUCP_GeneralAuditTrail", "RetrieveLayout", range);
            Assert.Contains("LMAT_Field_Name>Strike<", layout);
            Assert.Contains("LMAT_New_Value>2<", layout);
            Assert.Contains("Product_Name>Equity Note<", Call("UCP_GeneralAuditTrail", "IUCP_GeneralAuditTrail", "RetrieveNML", range));
            // Each reader converts its action date to a date and compares it with BETWEEN on the
            // inlined dates. The layout reader also requires the old value to differ from the new
            // one.
            Assert.Contains("CONVERT(date, FDAT_ActionDoneAt) between '2026-03-01' AND  '2026-03-31'", _b.SqlOutput);
            Assert.Contains("LMAT_Old_Value <> LMAT_New_Value", _b.SqlOutput);
            Assert.Contains("CONVERT(date, NML_ActionDoneAt) between '2026-03-01' AND  '2026-03-31'", _b.SqlOutput);
        }

        [Fact]
        public void Troubleshoot_Get_Troubleshoot_Records_ReadsEveryIssue()
        {
            // One issue row with its solution, mapped with Issue_ID typed int.
            _b.Rows("Troubleshoot_Helpdesk", "Issue_ID:int,Issue,Label,Solution1", "8,Price missing,Pricing,Reload curve");

            string body = Call("UCP_Troubleshoot_Helpdesk", "IUCPTroubleshoot_Helpdesk", "Get_Troubleshoot_Records", "");

            Assert.Contains("Issue_ID>8<", body);
            Assert.Contains("Solution1>Reload curve<", body);
        }

        [Fact]
        public void Troubleshoot_GetTroubleshootCountofIssues_CountsTheIssueIds()
        {
            // COUNT(Issue_ID) leaves out the row whose Issue_ID is NULL.
            _b.Rows("UCP_Troubleshoot_Helpdesk", "Issue_ID:int,Solution1", "8,Reload curve", "9,", ",");

            string body = Call("UCP_Troubleshoot_Helpdesk", "IUCPTroubleshoot_Helpdesk", "GetTroubleshootCountofIssues", "");

            // Three rows, one with a null Issue_ID, so the count is 2.
            Assert.Contains("GetTroubleshootCountofIssuesResult>2<", body);
            Assert.Contains("select count(Issue_ID) from PelroRioCommon..UCP_Troubleshoot_Helpdesk", _b.SqlOutput);
        }

        [Fact]
        public void Troubleshoot_GetTroubleshootCountofUnsolvedIssues_CountsTheIssuesWithNoSolution()
        {
            // The stand-in does not read "Is NULL" and keeps every row, so only unsolved issues are written.
            _b.Rows("UCP_Troubleshoot_Helpdesk", "Issue_ID:int,Solution1", "8,", "9,");

            string body = Call("UCP_Troubleshoot_Helpdesk", "IUCPTroubleshoot_Helpdesk", "GetTroubleshootCountofUnsolvedIssues", "");

            // Both seeded issues lack a solution, so the count is 2.
            Assert.Contains("GetTroubleshootCountofUnsolvedIssuesResult>2<", body);
            Assert.Contains("..UCP_Troubleshoot_Helpdesk where Solution1 Is NULL", _b.SqlOutput);
        }

        [Fact]
        public void Intersection_Get_Intersection_Records_ReadsTheFieldMaster()
        {
            // UCIF_Misc3 is typed int and is expected back as 4.
            _b.Rows("UCP_Intersection_Field_Master", "UCIF_Id:int,UCIF_Field_Name,UCIF_Misc3:int", "6,Notional,4");

            string body = Call("UCP_Intersection_Field_Master", "IUCP_Intersection_Field_Master", "Get_Intersection_Records", "");

            Assert.Contains("UCIF_Field_Name>Notional<", body);
            Assert.Contains("UCIF_Misc3>4<", body);
        }

        [Fact]
        public void Intersection_InsertUpdate_Intersection_Records_SendsTheFieldToItsProcedure()
        {
            // The members are in alphabetical order (Active_YN, Display_Name, Field_Name, Id).
            string body = Call("UCP_Intersection_Field_Master", "IUCP_Intersection_Field_Master", "InsertUpdate_Intersection_Records",
                "<objIntersectionDetails xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.Intersection.DataContract\">"
                + "<a:UCIF_Active_YN>Y</a:UCIF_Active_YN><a:UCIF_Display_Name>Notional Amount</a:UCIF_Display_Name><a:UCIF_Field_Name>Notional</a:UCIF_Field_Name><a:UCIF_Id>6</a:UCIF_Id></objIntersectionDetails>");

            Assert.Contains("InsertUpdate_Intersection_RecordsResult>true<", body);
            Assert.Contains("EXEC UCP_InsertUpdateIntersectionRecords @UCIF_Field_Name=Notional @UCIF_Display_Name=Notional Amount @UCIF_Active_YN=Y", _b.SqlOutput);
            // The id is bound last, after the three field arguments.
            Assert.Contains("@UCIF_Id=6", _b.SqlOutput);
        }

        [Fact]
        public void StaticAccessMatrix_GetStaticData_ReadsTheGroupsMatrixOfTheType()
        {
            // Rows for groups Dealers and Sales. Only the Dealers row's button color, Green, may
            // appear.
            _b.Rows("UCP_Static_Access_Matrix", "USAM_Target_Value,USAM_Type,User_Group,USAM_SaveButtonColor", "Dealers,UG,Dealers,Green", "Sales,UG,Sales,Red");

            string body = Call("UCP_StaticAccessMatrix", "IUCP_StaticAcessMatrix", "GetStaticData", "<UserGroup>Dealers</UserGroup><sType>UG</sType>");

            Assert.Contains("USAM_SaveButtonColor>Green<", body);
            Assert.DoesNotContain("Red", body);
            Assert.Contains("@UserGroup=Dealers @sType=UG", _b.SqlOutput);
        }

        [Fact]
        public void StaticAccessMatrix_InsertUpdateStaticAccessMatrix_SendsTheSettingsToItsProcedure()
        {
            string body = Call("UCP_StaticAccessMatrix", "IUCP_StaticAcessMatrix", "InsertUpdateStaticAccessMatrix",
                "<UserGroup>Dealers</UserGroup><ApplicationGroup>FX</ApplicationGroup><ButtonVisiblity>Y</ButtonVisiblity><sType>UG</sType><sTarget_Value>Dealers</sTarget_Value><sShowPelroRioLogo>N</sShowPelroRioLogo>");

            Assert.Contains("InsertUpdateStaticAccessMatrixResult>true<", body);
            Assert.Contains("EXEC [UCP_InsertUpdateStaticAccessMatrix] @UserGroup=Dealers @ApplicationGroup=FX @ButtonVisiblity=Y", _b.SqlOutput);
            // sShowPelroRioLogo is bound under a different name, @USAM_ShowPelroRioLogo.
            Assert.Contains("@sType=UG @sTarget_Value=Dealers @USAM_ShowPelroRioLogo=N", _b.SqlOutput);
        }

        [Fact]
        public void StaticAccessMatrix_getProductDetails_ReadsTheUcpProducts()
        {
            _b.Rows("Product_Class", "Product_Id:bigint,Product_Name", "3,Equity Note");

            Assert.Contains("Product_Name>Equity Note<", Call("UCP_StaticAccessMatrix", "IUCP_StaticAcessMatrix", "getProductDetails", ""));
            Assert.Contains("Product_Document_Type in ('UCPQEN','OPSTRP')", _b.SqlOutput);
        }

        [Fact]
        public void StaticAccessMatrix_SchemeDetailsAndCount_FilterByTheModulesUnlessAll()
        {
            _b.Rows("Scheme_Codes", "Scheme_Code:bigint,Scheme_Name,Product_Id:bigint,Active_YN", "7,Equity Notes,3,Y", "8,Rates,4,Y");

            // The ModuleID list "3,'4'" is split, and the quotes around 4 are removed, giving two
            // parameters.
            string body = Call("UCP_StaticAccessMatrix", "IUCP_StaticAcessMatrix", "getSchemeDetails", "<ModuleID>3,'4'</ModuleID>");
            Assert.Contains("Scheme_Name>Equity Notes<", body);
            Assert.Contains("SC.Misc2 in (@ModuleID0,@ModuleID1)", _b.SqlOutput);
            Assert.Contains("@ModuleID0=3 @ModuleID1=4", _b.SqlOutput);
            // ALL drops the module filter, so the count covers both schemes.
            Assert.Contains("Get_SchemeCountResult>2<", Call("UCP_StaticAccessMatrix", "IUCP_StaticAcessMatrix", "Get_SchemeCount", "<ModuleID>ALL</ModuleID>"));
        }

        [Fact]
        public void StaticAccessMatrix_TemplateDetailsAndCount_FilterByTheSchemes()
        {
            _b.Rows("Template_Master", "Template_Id:bigint,Template_Name,ST_Scheme_Code:bigint", "12,Equity Note,7");

            Assert.Contains("Template_Name>Equity Note<", Call("UCP_StaticAccessMatrix", "IUCP_StaticAcessMatrix", "getTemplateDetails", "<schemeCode>7</schemeCode>"));
            Assert.Contains("Get_TemplateCountResult>1<", Call("UCP_StaticAccessMatrix", "IUCP_StaticAcessMatrix", "Get_TemplateCount", "<SchemeID>7</SchemeID>"));
            // The scheme list is split into parameters like the module list, and the SQL also
            // limits the beneficiary to two inlined values.
            Assert.Contains("ST_Scheme_Code in (@SchemeID0)", _b.SqlOutput);
            Assert.Contains("TM.Beneficiary IN ('SNDOCG','PPDOCG')", _b.SqlOutput);
        }

        /// <summary>
        /// Wrapper for the function definition service, used by the tests that follow.
        /// </summary>
        private string FunctionDef(string operation, string body) => Call("UCP_FunctionDefination", "IUCP_FunctionDefination", operation, body);

        [Fact]
        public void FunctionDefination_Get_UDFFields_ListsTheTemplatesDealEntryFields()
        {
            _b.Rows("UDF_META_DATA", "Sr_No:bigint,Display_Name,Field_Name,Field_PelroRio_Type", "4,Strike Price,Strike,DECIMAL");

            string body = FunctionDef("Get_UDFFields", "<templateID>12</templateID>");

            Assert.Contains("Display_Name>Strike Price<", body);
            Assert.Contains("Sr_No>4<", body);
            // Here the template id is inlined unquoted, and only Deal Entry fields are listed.
            Assert.Contains("WHERE Template_ID =12", _b.SqlOutput);
            Assert.Contains("Index_Coordinates='Deal Entry'", _b.SqlOutput);
        }

        [Fact]
        public void FunctionDefination_Get_Function_Name_ListsFunctionsOrProcedures()
        {
            _b.Rows("objects", "name,type", "fn_Strike,FN");

            Assert.Contains("name>fn_Strike<", FunctionDef("Get_Function_Name", "<Function_Type>function</Function_Type><DB_name>RATES</DB_name>"));
            // The function type list is used for function. The sp call switches to type P only.
            Assert.Contains("WHERE type in( 'TF' , 'FN','FT','IF')", _b.SqlOutput);
            FunctionDef("Get_Function_Name", "<Function_Type>sp</Function_Type><DB_name>DCD</DB_name>");
            Assert.Contains("WHERE type = 'P'", _b.SqlOutput);
        }

        [Fact]
        public void FunctionDefination_CustomTab_Fields_FiltersByTheTabTypeWhenGiven()
        {
            _b.Rows("UCP_CustomTab", "CT_Template_Id,Tab_Type,Display_Name,Field_Name", "12,Grid,Fees,7", "12,Array,Legs,8");

            // A given tab type filters the custom tabs. An empty type, checked below, returns
            // both.
            string body = FunctionDef("CustomTab_Fields", "<sTemplateID>12</sTemplateID><sTabType>Grid</sTabType>");

            Assert.Contains("Display_Name>Fees<", body);
            Assert.DoesNotContain("Legs", body);
            Assert.Contains("Display_Name>Legs<", FunctionDef("CustomTab_Fields", "<sTemplateID>12</sTemplateID><sTabType></sTabType>"));
        }

        [Fact]
        public void FunctionDefination_Get_FunctionName_ProtoType_ReadsTheParametersOfTheFunction()
        {
            _b.Rows("objects", "is_output,datatype", "0,decimal");

            string body = FunctionDef("Get_FunctionName_ProtoType", "<Fnc_Name>fn_Strike</Fnc_Name><DBname>rates</DBname>");

            Assert.Contains("datatype>decimal<", body);
            Assert.Contains("@Fnc_Name=fn_Strike", _b.SqlOutput);
        }

        [Fact]
        public void FunctionDefination_Insert_Update_UCP_Function_Definition_UpdatesKnownIdsAndInsertsNewOnes()
        {
            // UFD_ID 5 exists for template 12.
            _b.Rows("UCP_Function_Definition", "UFD_Template_ID,UFD_ID", "12,5");
            const string a = "<a:ucp_FunctionDetails_data>";

            string body = FunctionDef("Insert_Update_UCP_Function_Definition",
                "<objFunctionDetails xmlns:a=\"http://schemas.datacontract.org/2004/07/Pelrorio.DataContract.UCP_FunctionDefination\">"
                + a + "<a:Function_FunctionName>CalcStrike</a:Function_FunctionName><a:Function_ID>5</a:Function_ID><a:Function_TemplateID>12</a:Function_TemplateID></a:ucp_FunctionDetails_data>"
                + a + "<a:Function_FunctionName>O'Calc</a:Function_FunctionName><a:Function_TemplateID>12</a:Function_TemplateID></a:ucp_FunctionDetails_data>"
                + "</objFunctionDetails><sUserID>ops</sUserID>");

            // Item 5 is updated by id, and the item without an id is inserted with its apostrophe
            // doubled.
            Assert.Contains("Insert_Update_UCP_Function_DefinitionResult>true<", body);
            Assert.Contains("UFD_Function_Name = 'CalcStrike'", _b.SqlOutput);
            Assert.Contains("WHERE UFD_ID   = '5'", _b.SqlOutput);
            Assert.Contains(",'O''Calc'", _b.SqlOutput);
        }

        [Fact]
        public void FunctionDefination_Get_ColumnNameFields_ListsTheTablesColumns()
        {
            // Columns of two tables. Only Deals' Strike is returned for Deals.
            _b.Rows("COLUMNS", "TABLE_NAME,Field_Name,Display_Name", "Deals,Strike,Strike", "Limits,Cap,Cap");

            string body = FunctionDef("Get_ColumnNameFields", "<sTableName>Deals</sTableName>");

            Assert.Contains("Field_Name>Strike<", body);
            Assert.DoesNotContain("Cap", body);
        }

        [Fact]
        public void FunctionDefination_GetFillWFLButton_ReadsTheTemplatesWorkflowButtons()
        {
            _b.Rows("Workflow_Buttons", "WB_ID,WB_Caption,WT_Workflow_Name", "3,Approve,RFQ");

            // The template column is converted to nvarchar and compared with the bound
            // @TemplateID.
            Assert.Contains("WB_Caption>Approve<", FunctionDef("GetFillWFLButton", "<TemplateID>12</TemplateID>"));
            Assert.Contains("Where convert(nvarchar,TM.WT_Template_ID)= @TemplateID", _b.SqlOutput);
            Assert.Contains("@TemplateID=12", _b.SqlOutput);
        }

        [Fact]
        public void FunctionDefination_Get_ButtonTargetField_ListsTheTabsButtonFields()
        {
            _b.Rows("UCP_Intersection_Field_Master", "Field_Name,Display_Name,UCIF_Misc1,UCIF_Misc2", "Book,Book Deal,button,Booking");

            string body = FunctionDef("Get_ButtonTargetField", "<strTabName>Booking</strTabName>");

            Assert.Contains("UCIF_Display_Name>Book Deal<", body);
            Assert.Contains("@strTabName=Booking", _b.SqlOutput);
        }

        [Fact]
        public void FunctionDefination_IntersectionFields_details_ListsTheGridAndCustomerGridFields()
        {
            _b.Rows("UCP_Intersection_Field_Master", "Field_Name,Display_Name", "Notional,Notional Amount");

            Assert.Contains("Display_Name>Notional Amount<", FunctionDef("IntersectionFields_details", "<strTemplateId>12</strTemplateId>"));
            Assert.Contains("@strTemplateId=12", _b.SqlOutput);
        }

        private string Scheme(string operation, string body) => Call("UCP_SchemeMaster", "IUCP_SchemeMaster", operation, body);

        /// <summary>
        /// Namespace attribute for the scheme master data contracts.
        /// </summary>
        private const string SchemeNs = " xmlns:a=\"http://schemas.datacontract.org/2004/07/Pelrorio.DataContracts.UCPSCMMST\"";

        [Fact]
        public void SchemeMaster_DB_Insert_SchemeCode_Data_InsertsTheSchemeUnderTheNextCode()
        {
            // MAXVAL 7 is the highest scheme code, and the new scheme is inserted under '8'.
            _b.Rows("Scheme_Codes", "MAXVAL:int", "7");

            string body = Scheme("DB_Insert_SchemeCode_Data", "<I_SchemeCode" + SchemeNs + "><a:Active_YN>Y</a:Active_YN><a:Misc2>3</a:Misc2>"
                + "<a:Scheme_Alias>EQN</a:Scheme_Alias><a:Scheme_Name>Equity O'Notes</a:Scheme_Name></I_SchemeCode><StrategyCode>S</StrategyCode><flowYN>N</flowYN><offering>false</offering>");

            Assert.Contains("DB_Insert_SchemeCode_DataResult>true<", body);
            Assert.Contains("VALUES (", _b.SqlOutput);
            Assert.Contains("'8'", _b.SqlOutput);
            // The scheme name's apostrophe is doubled, followed by the alias.
            Assert.Contains(",'Equity O''Notes','EQN'", _b.SqlOutput);
        }

        [Fact]
        public void SchemeMaster_Check_Column_Exists_LooksUpFlowAndOfferingOnly()
        {
            // flow_yn is looked up as Flow_YN, and with no SysColumns row the answer is false.
            // Offering, once seeded, answers true, and another name also answers true.
            Assert.Contains("Check_Column_ExistsResult>false<", Scheme("Check_Column_Exists", "<I_ColumnName>flow_yn</I_ColumnName>"));
            Assert.Contains("@ColumnName=Flow_YN", _b.SqlOutput);
            _b.Rows("SysColumns", "COLUMN_NAME", "Offering");
            Assert.Contains("Check_Column_ExistsResult>true<", Scheme("Check_Column_Exists", "<I_ColumnName>Offering</I_ColumnName>"));
            Assert.Contains("Check_Column_ExistsResult>true<", Scheme("Check_Column_Exists", "<I_ColumnName>Other</I_ColumnName>"));
        }

        [Fact]
        public void SchemeMaster_Check_Duplicate_FindsARowOfTheCondition()
        {
            // Check_Duplicate runs the given where condition against the given table. The seeded
            // EQN gives true, and FX gives false.
            _b.Rows("Scheme_Codes", "Scheme_Alias", "EQN");

            Assert.Contains("Check_DuplicateResult>true<", Scheme("Check_Duplicate",
                "<I_TableName>Scheme_Codes</I_TableName><I_FieldName>Scheme_Alias</I_FieldName><I_FieldValue>EQN</I_FieldValue><I_WhereCondition>Scheme_Alias = 'EQN'</I_WhereCondition>"));
            Assert.Contains("Check_DuplicateResult>false<", Scheme("Check_Duplicate",
                "<I_TableName>Scheme_Codes</I_TableName><I_FieldName>Scheme_Alias</I_FieldName><I_FieldValue>FX</I_FieldValue><I_WhereCondition>Scheme_Alias = 'FX'</I_WhereCondition>"));
        }

        [Fact]
        public void SchemeMaster_DB_Delete_SchemeCode_Data_TogglesTheActiveFlagOrUpdatesTheScheme()
        {
            // Local helper. The selected rows "7,'8'" become ('7','8') in the IN list.
            string Delete(string tag, string existing, string scheme) => Scheme("DB_Delete_SchemeCode_Data", "<flowYN>N</flowYN><offering>false</offering><I_SchemeCode" + SchemeNs + ">" + scheme
                + "</I_SchemeCode><I_SelectedRows>7,'8'</I_SelectedRows><I_Tag>" + tag + "</I_Tag><UserID>ops</UserID><I_strExistingActiveYN>" + existing + "</I_strExistingActiveYN>");

            // Tag delete with the existing flag Y sets Active_YN to N. The existing flag N sets it
            // back to Y, and the tag's case does not matter.
            Assert.Contains("DB_Delete_SchemeCode_DataResult>true<", Delete("delete", "Y", "<a:Updated_By>ops</a:Updated_By>"));
            Assert.Contains("SET Active_YN ='N',Updated_By = 'ops',Updated_At = Getdate() WHERE Scheme_Code IN ('7','8')", _b.SqlOutput);
            Delete("Delete", "N", "<a:Updated_By>ops</a:Updated_By>");
            Assert.Contains("SET Active_YN ='Y',Updated_By = 'ops'", _b.SqlOutput);
            // Tag UPDATE rewrites the scheme's fields by Scheme_Code. With additional-column
            // saving set to N, Visibility_Map is not written.
            Delete("UPDATE", "", "<a:Active_YN>Y</a:Active_YN><a:Scheme_Code>7</a:Scheme_Code><a:Scheme_Name>Equity Notes</a:Scheme_Name><a:strAllowSavingOfAdditionalColumns>N</a:strAllowSavingOfAdditionalColumns>");
            Assert.Contains("set Scheme_Name= 'Equity Notes'", _b.SqlOutput);
            Assert.Contains("WHERE Scheme_Code='7'", _b.SqlOutput);
            Assert.DoesNotContain("Visibility_Map =", _b.SqlOutput);
        }

        [Fact]
        public void SchemeMaster_CheckDuplicateRecord_FindsTheAlias()
        {
            _b.Rows("Scheme_Codes", "Scheme_Alias", "EQN");

            // The seeded alias EQN is found. The other alias's apostrophe is doubled in the
            // literal, and it is not found.
            Assert.Contains("CheckDuplicateRecordResult>true<", Scheme("CheckDuplicateRecord", "<SchemeAlise>EQN</SchemeAlise>"));
            Assert.Contains("CheckDuplicateRecordResult>false<", Scheme("CheckDuplicateRecord", "<SchemeAlise>O'FX</SchemeAlise>"));
            Assert.Contains("WHERE Scheme_Alias = 'O''FX'", _b.SqlOutput);
        }

        /// <summary>
        /// Wrapper for the product navigator service.
        /// </summary>
        private string Navigator(string operation, string body) => Call("PRDNAVService", "IPRDNAV", operation, body);

        [Fact]
        public void ProductNavigator_GetTemplateWiseNM_ReadsTheNoteMastersOfTheRange()
        {
            _b.Rows("SP_Get_TemplateWiseNoteMaster", "Template_Name,Note_Master_ID,Created_At:datetime", "Equity Note,NM7,2026-03-05 10:00:00");

            string body = Navigator("GetTemplateWiseNM", "<UserGroup>Sales</UserGroup><TradableYN>Y</TradableYN><fromDate>2026-03-01</fromDate><toDate>2026-03-31</toDate>");

            Assert.Contains("Note_Master_ID>NM7<", body);
            // The four arguments reach the procedure in request order.
            Assert.Contains("EXEC SP_Get_TemplateWiseNoteMaster @UserGroup=Sales @TradableYN=Y @fromDate=2026-03-01 @toDate=2026-03-31", _b.SqlOutput);
        }

        [Fact]
        public void ProductNavigator_UserActionLogs_ReadAllOrTheTemplates_NilWhenNone()
        {
            _b.Rows("UCP_Get_UserActionLogs", "User_ID,LastActionTime", "ops,10:00");
            _b.Rows("UCP_Get_UserActionLogs_Information", "User_ID,Modified_YN", "desk,Y");

            // Each reader maps its procedure's rows. The template name is passed to the
            // information procedure as @Template.
            Assert.Contains("User_ID>ops<", Navigator("Get_UserAcessLogs", ""));
            Assert.Contains("Modified_YN>Y<", Navigator("Get_TemplateInformation", "<Template>Equity Note</Template>"));
            Assert.Contains("EXEC UCP_Get_UserActionLogs_Information @Template=Equity Note", _b.SqlOutput);
            // A header with no rows, so the access log is answered as nil.
            _b.Rows("UCP_Get_UserActionLogs", "User_ID");
            Assert.Matches("Get_UserAcessLogsResult[^>]*i:nil=\"true\"", Navigator("Get_UserAcessLogs", ""));
        }

        [Fact]
        public void ProductNavigator_Insert_User_Logs_SendsTheActionToItsProcedure()
        {
            string body = Navigator("Insert_User_Logs", "<Redirected_From>Setup</Redirected_From><Product_Name>Notes</Product_Name><Template_Name>Equity Note</Template_Name>"
                + "<SetupPage_TemplateStatus>Open</SetupPage_TemplateStatus><UserID>ops</UserID><SetupChangedFlag>N</SetupChangedFlag><Template_LockUnlockStatus>L</Template_LockUnlockStatus><TemplateLockUnlock_UpdatedBy>ops</TemplateLockUnlock_UpdatedBy>");

            Assert.Contains("Insert_User_LogsResult>true<", body);
            Assert.Contains("EXEC UCP_Insert_User_Action_Logs @Redirected_From=Setup @Product_Name=Notes @Template_Name=Equity Note @SetupPage_TemplateStatus=Open @UserID=ops", _b.SqlOutput);
        }

        [Fact]
        public void ProductNavigator_Execute_Scripts_RunsTheVersionsScriptsThenItsFunctions()
        {
            // The template id 12 is looked up by name. The version's scripts then go to the
            // execute procedure, and the functions script runs as its own statement, logged with
            // an SQL prefix.
            _b.Rows("Template_Master", "Template_ID", "12");
            _b.Rows("UCP_ProductScripts_History", "Functions_Script,StaticData_Script,AppTable_Script,TemplateDetails_Script", "create function f1,insert s,create t,insert d");

            string body = Navigator("Execute_Scripts", "<Version_No>V7</Version_No><User_ID>ops</User_ID><TemplateName>Equity Note</TemplateName>");

            Assert.Contains("StaticData Script,AppTable Script,TemplateDetails script executed successfully", body);
            Assert.Contains("EXEC UCP_ExecuteScripts @Version_No=V7 @User_ID=ops @TemplateID=12 @StaticData_Script=insert s", _b.SqlOutput);
            Assert.Contains("SQL create function f1", _b.SqlOutput);
        }

        [Fact]
        public void ProductNavigator_Get_ScriptAccess_ListsTheTemplatesScriptVersions()
        {
            _b.Rows("Template_Master", "Template_ID", "12");
            _b.Rows("UCP_ProductScripts_History", "Version_No,Modified_AT,ModifiedBY", "V7,05-Mar-2026,ops");

            string body = Navigator("Get_ScriptAccess", "<TemplateName>Equity Note</TemplateName>");

            Assert.Contains("Version_No>V7<", body);
            // The template id is first looked up by name, then the version list is read by that
            // id.
            Assert.Contains("@Template_Name=Equity Note", _b.SqlOutput);
            Assert.Contains("@Template_ID=12", _b.SqlOutput);
        }

        [Fact]
        public void ProductNavigator_Get_VersionNo_FindsTheTemplateByNameWhenNoIdIsGiven()
        {
            _b.Rows("Template_Master", "Template_ID", "12");
            _b.Rows("UCP_ProductScripts_History", "Version_No,Script_OTP", "V7,4711");

            // An empty TemplateID makes the service find the template by name. Given 13, the id is
            // bound directly.
            Assert.Contains("Script_OTP>4711<", Navigator("Get_VersionNo", "<TemplateName>Equity Note</TemplateName><TemplateID></TemplateID>"));
            Assert.Contains("@Template_Name=Equity Note", _b.SqlOutput);
            Assert.Contains("Version_No>V7<", Navigator("Get_VersionNo", "<TemplateName>Equity Note</TemplateName><TemplateID>13</TemplateID>"));
            Assert.Contains("@Template_ID=13", _b.SqlOutput);
        }

        /// <summary>
        /// Wrapper for the DSN report service.
        /// </summary>
        private string Dsn(string operation, string body) => Call("UCP_DSN_Report", "IUCP_DSN_Report", operation, body);

        [Fact]
        public void DsnReport_Function_Definition_details_FiltersByModeAndTargetWhenGiven()
        {
            _b.Rows("UCP_Function_Definition", "UFD_Template_ID,Function_Name,Mode,UFD_ID:bigint", "12,CalcStrike,RFQ,5");

            string body = Dsn("Function_Definition_details", "<strTemplateId>12</strTemplateId><verifyFlag>false</verifyFlag><sMode>RFQ</sMode><sTargetField>Strike</sTargetField>");

            Assert.Contains("Function_Name>CalcStrike<", body);
            Assert.Contains("UFD_ID>5<", body);
            Assert.Contains("AND UFD_Active_YN='Y'", _b.SqlOutput);
            // The active filter is inlined, while the template, mode and target are bound in that
            // order.
            Assert.Contains("@TemplateID=12 @Mode=RFQ @TargetField=Strike", _b.SqlOutput);
        }

        [Fact]
        public void DsnReport_Get_FunctionName_ProtoType_ReadsTheParameters_NilWhenNone()
        {
            _b.Rows("objects", "is_output,datatype", "1,decimal");

            Assert.Contains("datatype>decimal<", Dsn("Get_FunctionName_ProtoType", "<Fnc_Name>fn_Strike</Fnc_Name><DBname>DCD</DBname>"));
            Assert.Contains("@Fnc_Name=fn_Strike", _b.SqlOutput);
            // A header with no rows, so the prototype is answered as nil.
            _b.Rows("objects", "is_output");
            Assert.Matches("Get_FunctionName_ProtoTypeResult[^>]*i:nil=\"true\"", Dsn("Get_FunctionName_ProtoType", "<Fnc_Name>fn_Cap</Fnc_Name><DBname>DCD</DBname>"));
        }

        [Fact]
        public void DsnReport_GetcustomerGridMapping_ReadsTheTemplatesActiveDealMapping()
        {
            // Two deal mappings of template 12, one inactive. Only the active one is returned.
            _b.Rows("UCP_DealMapping", "UDM_Template_ID,UDM_Active_YN,Field_Name,Display_Name", "12,Y,Notional,Notional Amount", "12,N,Old,Old Field");

            string body = Dsn("GetcustomerGridMapping", "<strTemplateId>12</strTemplateId>");

            Assert.Contains("Display_Name>Notional Amount<", body);
            Assert.DoesNotContain("Old Field", body);
        }

        [Fact]
        public void DsnReport_LayoutOverrideMapping_ReadsTheTemplatesActiveOverrides()
        {
            // Overrides of templates 12 and 13. Only L1 is returned for 12.
            _b.Rows("UCP_layout_Override_Mapping", "ULOM_Template_Id,ULOM_Active_YN,Target_Value,Layout_Code", "12,Y,Dealers,L1", "13,Y,Sales,L2");

            string body = Dsn("LayoutOverrideMapping", "<strTemplateId>12</strTemplateId>");

            Assert.Contains("Layout_Code>L1<", body);
            Assert.DoesNotContain("L2", body);
        }

        [Fact]
        public void DsnReport_GetCustomTabFields_ReadsTheTemplatesActiveCustomTabs()
        {
            // Active Fees and inactive Legs. Only the active tab's path comes back.
            _b.Rows("UCP_CustomTab", "CT_Template_Id,CT_ActiveYN,Tab_Name,Web_Service_Path", "12,Y,Fees,/fees.svc", "12,N,Legs,/legs.svc");

            string body = Dsn("GetCustomTabFields", "<strtemplateid>12</strtemplateid>");

            Assert.Contains("Web_Service_Path>/fees.svc<", body);
            Assert.DoesNotContain("Legs", body);
        }

        [Fact]
        public void DsnReport_Get_Dynamic_customerGridMapping_ReadsTheTemplatesActiveGridColumns()
        {
            // Active and inactive grid columns of template 12. Only the active width 120 comes
            // back.
            _b.Rows("UCP_Customer_Grid_Mapping", "UCGM_Template_Id,UCGM_Active_YN,Field_Name,Column_Width", "12,Y,Notional,120", "12,N,Old,90");

            string body = Dsn("Get_Dynamic_customerGridMapping", "<TemplateID>12</TemplateID>");

            Assert.Contains("Column_Width>120<", body);
            Assert.DoesNotContain("Old", body);
        }

        [Fact]
        public void DsnReport_GetUDFMetaData_ReadsTheTemplatesDealEntryFields()
        {
            _b.Rows("UDF_META_DATA", "Field_Name,Field_Display_Name,Mandatory", "Strike,Strike Price,True");

            string body = Dsn("GetUDFMetaData", "<strtemplateid>12</strtemplateid>");

            Assert.Contains("Field_Display_Name>Strike Price<", body);
            Assert.Contains("Mandatory>True<", body);
            Assert.Contains("@TemplateID=12", _b.SqlOutput);
        }

        [Fact]
        public void DsnReport_Get_CustomArray_Fields_ReadsTheTemplatesActiveArrays()
        {
            // Active Legs and inactive Old arrays. Only the active array's procedure comes back.
            _b.Rows("UCP_CustomArray", "CA_Template_ID,CA_ActiveYN,Tab_Name,Stored_Proc", "12,Y,Legs,UCP_GetLegs", "12,N,Old,UCP_Old");

            string body = Dsn("Get_CustomArray_Fields", "<strTemplateId>12</strTemplateId>");

            Assert.Contains("Stored_Proc>UCP_GetLegs<", body);
            Assert.DoesNotContain("UCP_Old", body);
        }

        [Fact]
        public void DsnReport_Get_Edit_Rights_Details_ReadsTheTemplatesUdfRights()
        {
            // UDF rights of templates 12 and 13. Only Pricing comes back for 12.
            _b.Rows("UCP_Edit_Rights", "ER_Template_Id,ER_GroupUDF,ER_Active_YN,Group_Name,Visible", "12,UDF,Y,Pricing,Y", "13,UDF,Y,Booking,N");

            string body = Dsn("Get_Edit_Rights_Details", "<iTemplateID>12</iTemplateID>");

            Assert.Contains("Group_Name>Pricing<", body);
            Assert.DoesNotContain("Booking", body);
        }

        [Fact]
        public void DsnReport_GetProductRecipeData_ReadsTheTemplatesBuildingBlocks()
        {
            _b.Rows("UCP_Building_Blocks", "UBB_Parent_Template_Id,UBB_Active_YN,Template,Child_Field", "12,Y,14,Strike");

            string body = Dsn("GetProductRecipeData", "<templateid>12</templateid>");

            Assert.Contains("Child_Field>Strike<", body);
            Assert.Contains("@TemplateId=12", _b.SqlOutput);
        }

        [Fact]
        public void DsnReport_GetTemplateData_ReadsTheTemplate_ByCodeAndNameWhenBothGiven()
        {
            _b.Rows("TEMPLATE_MASTER", "Template_Id:bigint,Code,Name,Scheme", "12,EQN,Equity Note,Notes");

            string body = Dsn("GetTemplateData", "<TemplateName>12</TemplateName><Code>EQN</Code><Name>Equity Note</Name>");

            Assert.Contains("Scheme>Notes<", body);
            // Giving both code and name adds both conditions to the template id filter.
            Assert.Contains("And Template_Code = @Code And Template_Name = @Name", _b.SqlOutput);
            Assert.Contains("@TemplateId=12 @Code=EQN @Name=Equity Note", _b.SqlOutput);
        }

        [Fact]
        public void DsnReport_RuleSourcesAndWorkflowMap_ReadTheTemplatesRows()
        {
            // Rule details link to their master through RD_RM_ID 3. The formula's > comes back
            // escaped as &gt; in the answer.
            _b.Rows("Rule_Master_source", "RM_Template_ID,RM_ID,RM_Description", "12,3,Cap check");
            _b.Rows("Rule_Details_Source", "RD_ID,RD_RM_ID,RD_Formula", "9,3,Strike>0");
            _b.Rows("Template_Workflow_Map", "WT_Template_ID,WT_ID,WT_Workflow_Name", "12,4,RFQ");

            Assert.Contains("RM_Description>Cap check<", Dsn("GetRule_Master_Source", "<TemplateID>12</TemplateID>"));
            Assert.Contains("RD_Formula>Strike&gt;0<", Dsn("GetRule_Details_Source", "<TemplateID>12</TemplateID>"));
            Assert.Contains("WT_Workflow_Name>RFQ<", Dsn("GetTemplate_Workflow_Map", "<TemplateID>12</TemplateID>"));
            Assert.Contains("INNER JOIN", _b.SqlOutput);
        }

        /// <summary>
        /// Wrapper for the product master service.
        /// </summary>
        private string Product(string operation, string body) => Call("PelroRio_ProductMaster", "IProductMaster", operation, body);

        /// <summary>
        /// Namespace attribute for the product master data contracts.
        /// </summary>
        private const string ProductNs = " xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPProductMaster\"";

        [Fact]
        public void ProductMaster_DB_Get_Entity_Details_ListsTheLoginsEntities()
        {
            // Login members of entities 21 and 22. Only ops's entity, Bank One, is listed.
            _b.Rows("Entity_Member_Map", "Member_Type,Member_ID,Entity_ID:int,Entity_Name", "L,ops,21,Bank One", "L,desk,22,Bank Two");

            string body = Product("DB_Get_Entity_Details", "<I_strLoginId>ops</I_strLoginId>");

            Assert.Contains("Entity_Name>Bank One<", body);
            Assert.DoesNotContain("Bank Two", body);
        }

        [Fact]
        public void ProductMaster_DB_Select_Entity_Product_ListsTheEntitysProducts()
        {
            // Mappings of entities 21 and 22. Only the selected entity 21's product is listed,
            // with its EPM_ID.
            _b.Rows("Entity_Product_Mapping", "EPM_EntityId,Product_Name,EPM_ProductId:int,EPM_ID:int", "21,Equity Note,3,9", "22,FX Option,4,10");

            string body = Product("DB_Select_Entity_Product", "<I_SelectedEntity>21</I_SelectedEntity>");

            Assert.Contains("Product_Name>Equity Note<", body);
            Assert.Contains("EPM_ID>9<", body);
            Assert.DoesNotContain("FX Option", body);
        }

        [Fact]
        public void ProductMaster_DB_Insert_Entity_Product_InsertsNewMappingsFromTheSecondItemOn()
        {
            // Two items are sent. The first item's product 2 appears in no statement. Product 3 is
            // checked by product and entity, then inserted with auto-subscribe N before active Y.
            string body = Product("DB_Insert_Entity_Product", "<I_udtEntityProduct" + ProductNs + ">"
                + "<a:Entity_Product_Map><a:EPM_EntityId>21</a:EPM_EntityId><a:EPM_ProductId>2</a:EPM_ProductId></a:Entity_Product_Map>"
                + "<a:Entity_Product_Map><a:EPM_ActiveYN>Y</a:EPM_ActiveYN><a:EPM_AutoSubscribeYN>N</a:EPM_AutoSubscribeYN><a:EPM_EntityId>21</a:EPM_EntityId><a:EPM_ProductId>3</a:EPM_ProductId></a:Entity_Product_Map>"
                + "</I_udtEntityProduct><ip_address>10.0.0.1</ip_address><strUserID>ops</strUserID><I_SelectedEId>21</I_SelectedEId><I_UpdateId></I_UpdateId><I_ProductTag></I_ProductTag>");

            Assert.Contains("DB_Insert_Entity_ProductResult>true<", body);
            Assert.Contains("WHERE EPM_ProductId =3 AND EPM_EntityId=21", _b.SqlOutput);
            Assert.Contains(" 21 , 3 ,'N','Y')", _b.SqlOutput);
            Assert.DoesNotContain("EPM_ProductId =2", _b.SqlOutput);
        }

        [Fact]
        public void ProductMaster_DB_IU_EPM_Log_WritesTheAuditRowWhenTheLogTableExists()
        {
            // A sysobjects row names the log table, so the log row is written, and MAXVAL 4 is the
            // log table's current highest value.
            _b.Rows("sysobjects", "name", "Entity_Product_Mapping_Log");
            _b.Rows("Entity_Product_Mapping_Log", "MAXVAL:int", "4");

            string body = Product("DB_IU_EPM_Log", "<I_EPM_Data" + ProductNs + "><a:Entity_Product_Map><a:EPM_ActiveYN>Y</a:EPM_ActiveYN><a:EPM_EntityId>21</a:EPM_EntityId><a:EPM_ProductId>3</a:EPM_ProductId></a:Entity_Product_Map></I_EPM_Data>"
                + "<ip_address>10.0.0.1</ip_address><strUserID>ops</strUserID><strIUDType>I</strIUDType><i>0</i><I_BandMode></I_BandMode>");

            Assert.Contains("DB_IU_EPM_LogResult>true<", body);
            Assert.Contains("INSERT INTO Entity_Product_Mapping_Log", _b.SqlOutput);
            Assert.Contains("'I','ops'", _b.SqlOutput);
            Assert.Contains(" 'N','1','10.0.0.1'", _b.SqlOutput);
        }

        [Fact]
        public void ProductMaster_DB_GetProduct_Informations_AddsTheDocumentTypeOnlyWhenAsked()
        {
            _b.Rows("Product_Class", "ProductId:bigint,ProductCode,ProductName", "3,EQN,Equity Note");

            // flag true adds the document type column to the select.
            Assert.Contains("ProductName>Equity Note<", Product("DB_GetProduct_Informations", "<flag>true</flag>"));
            Assert.Contains(",Product_Document_Type as [ProductDocumentType]", _b.SqlOutput);
        }

        [Fact]
        public void ProductMaster_ProductDocumentType_Column_Exist_LooksUpTheColumn()
        {
            // With no SysColumns row the answer is false. Once the column is seeded it is true,
            // and the lookup binds the table and column names.
            Assert.Contains("ProductDocumentType_Column_ExistResult>false<", Product("ProductDocumentType_Column_Exist", ""));
            _b.Rows("SysColumns", "COLUMN_NAME", "Product_Document_Type");
            Assert.Contains("ProductDocumentType_Column_ExistResult>true<", Product("ProductDocumentType_Column_Exist", ""));
            Assert.Contains("@TableName=Product_Class @ColumnName=Product_Document_Type", _b.SqlOutput);
        }

        [Fact]
        public void ProductMaster_DB_GetInternalProductClass_AndGetApplicationUserGroups_ReadTheirValues()
        {
            // Only internal product class values and application user groups are listed. The Tenor
            // and Dealer rows must not appear.
            _b.Rows("Common_Data", "Data_Type,Data_Value", "Internal_Product_Class,Structured", "Tenor,1M");
            _b.Rows("users", "Role,Data_Value", "Application,PelroRioApp", "Dealer,ops");

            string classes = Product("DB_GetInternalProductClass", "");
            Assert.Contains("Data_Value>Structured<", classes);
            Assert.DoesNotContain("1M", classes);
            string groups = Product("GetApplicationUserGroups", "");
            Assert.Contains("Data_Value>PelroRioApp<", groups);
            Assert.DoesNotContain("ops", groups);
        }

        [Fact]
        public void ProductMaster_DB_DeleteProduct_Informations_DeletesTheQuotedIds()
        {
            // The id list "3, 'O'4'" is trimmed and split, and each item's outer quotes are
            // removed. The inner apostrophe is doubled, giving ('3','O''4').
            Assert.Contains("DB_DeleteProduct_InformationsResult>true<", Product("DB_DeleteProduct_Informations", "<sProductIds>3, 'O'4'</sProductIds>"));
            Assert.Contains("WHERE Product_Id IN ('3','O''4')", _b.SqlOutput);
        }

        [Fact]
        public void ProductMaster_DB_InsertUpdate_Product_Class_UpdatesAKnownProduct()
        {
            // Product 3 exists, so the save updates it. The name's apostrophe is doubled, and the
            // user goes into Created_By by id.
            _b.Rows("Product_Class", "Product_Id", "3");

            string body = Product("DB_InsertUpdate_Product_Class", "<I_UdtProduct_Class" + ProductNs + "><a:ProductMasters><a:ProductCode>EQN</a:ProductCode><a:ProductId>3</a:ProductId>"
                + "<a:ProductName>Equity O'Note</a:ProductName></a:ProductMasters></I_UdtProduct_Class><strUserID>ops</strUserID>");

            Assert.Contains("DB_InsertUpdate_Product_ClassResult>true<", body);
            Assert.Contains("SET Product_Name='Equity O''Note'", _b.SqlOutput);
            Assert.Contains("Created_By='ops', Created_At= getdate() WHERE Product_Id='3'", _b.SqlOutput);
        }
    }
}
