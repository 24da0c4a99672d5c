/*
 * Drives the setup workflow SOAP API through the fixture and checks both ends. One end is the SOAP
 * answer, often read with Values into "member:member" strings. The other is the SQL text the setup
 * services left in SqlOutput. Facts give rows with Rows, call one job and compare exact values or
 * exact SQL fragments. List arguments are sent as elements qualified by the workflow data-contract
 * namespace. The theory only proves that each job answers 200 and reaches its table or procedure;
 * the last fact proves a failing back end comes back as a SOAP fault.
 */
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 209_PelroRioServicesRestAPISetupWork: the setup workflow API (RestAPISetupWorkflow, SOAP), as the host hosts it.
    /// Each of its jobs hands its arguments by its clients to the operation of the same name of the setup workflow services
    /// (230's SetupWorkflow and SetupWorkflow_MultiEdit, as the fixture hosts them: the tests' App.config points the clients
    /// there), which read the SQL Server stand-in.
    /// </summary>
    [Collection("BackEnd")]
    [ClearRowsAfterTest]
    public class RestAPISetupWorkflowTests
    {
        /// <summary>
        /// The namespace of the workflow data contracts. Values uses it to find answer elements,
        /// and list arguments are declared with it as xmlns:a so their members are read.
        /// </summary>
        private const string Wf = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow";
        private readonly BackEndFixture _b;

        public RestAPISetupWorkflowTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Keeps HttpStatusCode in the tuple, so the tests cast it to int for their 200 and 500
        /// checks.
        /// </summary>
        private (HttpStatusCode Status, string Body) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("209_PelroRioServicesRestAPISetupWork", "RestAPISetupWorkflow"), "IRestAPISetupWorkflow", operation, body);
        }

        /// <summary>
        /// Parses the answer as XML and takes every element of the given name in the Wf namespace,
        /// at any depth and in document order. For each one it joins the named children with ":".
        /// For two WorkflowQueueStatistics elements with QM_Name Approval, Count 4 and Settlement,
        /// 9, the result is {"Approval:4", "Settlement:9"}. A missing child casts to null, which
        /// string.Join writes as empty, so a lost member shows as "::". A body that is not XML
        /// makes Parse throw.
        /// </summary>
        private static string[] Values(string body, string element, params string[] members)
        {
            XNamespace a = Wf;
            return XDocument.Parse(body).Descendants(a + element).Select(e => string.Join(":", members.Select(m => (string)e.Element(a + m)))).ToArray();
        }

        [Fact]
        public void get_WorkflowQueueStatistics_HandsOnTheFilterAndAnswersTheQueuesRead()
        {
            _b.Rows("objects", "object_id:int,type", "1,P");
            // Two queues of the same workflow are given; the answer must list them in this order.
            _b.Rows("USP_WF_GetWorkflowQueueStatisticsData", "WTM_ID:int,WTM_Title,QM_ID:int,QM_Name,Count:int", "3,FX,5,Approval,4", "3,FX,6,Settlement,9");

            // The dates go as dd-MMM-yyyy text. userGroup is checked below to arrive as the
            // @loginId parameter.
            var (status, body) = Call("get_WorkflowQueueStatistics", "<fromDate>01-Jan-2026</fromDate><toDate>31-Jan-2026</toDate>"
                + "<userGroup>OPS</userGroup><entityID>3</entityID><searchText>FX</searchText><refSearchText>R1</refSearchText>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "Approval:4", "Settlement:9" }, Values(body, "WorkflowQueueStatistics", "QM_Name", "Count"));
            // One string checks every filter argument, its parameter name and their order in a
            // single procedure call.
            Assert.Contains("@fromDate=01-Jan-2026 @toDate=31-Jan-2026 @loginId=OPS @entityId=3 @searchText=FX @refSearchText=R1", _b.SqlOutput);
        }

        [Fact]
        public void GetCronMetaData_AnswersTheAutoProcessQueuesInTheClientsNamespace()
        {
            // 230's ProcessMetaData was 029's, in another namespace on the wire: 209's client then read every member empty.
            _b.Rows("USP_GetCronSchedularAutoProcessMetaData", "QM_ID:bigint,QM_Name,WTM_Code,CS_ID:bigint,CS_SPName", "5,Approval,FXD,8,USP_Run");

            // strBatchRunAt is sent, but only the login is asserted in the SQL.
            var (status, body) = Call("GetCronMetaData", "<loginID>ops</loginID><strBatchRunAt>EOD</strBatchRunAt>");

            Assert.True(200 == (int)status, body);
            // All five members must come back filled. An answer in another namespace would give
            // "::::" here.
            Assert.Equal(new[] { "5:Approval:FXD:8:USP_Run" }, Values(body, "ProcessMetaData", "QM_ID", "QM_Name", "WTM_Code", "CS_ID", "CS_SPName"));
            Assert.Contains("@login_id=ops", _b.SqlOutput);
        }

        [Fact]
        public void FetchRightActionData_AnswersTheActionsOfTheModule()
        {
            // Two actions of different modules are given; only the QUEUE one may come back.
            _b.Rows("Right_Click_Actions", "RCA_ID:bigint,RCA_Label,Module_Type", "1,Reassign,QUEUE", "2,Export,REPORT");

            var (status, body) = Call("FetchRightActionData", "<ModuleType>QUEUE</ModuleType>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "1:Reassign" }, Values(body, "RCADetails", "RCA_ID", "RCA_Label"));
        }

        [Fact]
        public void InsertFromExcelQueue_AddsTheFirstRowsQueueAndAnswersItsId()
        {
            // Two queues of the same scheme and product are given. The import names only Approval,
            // whose QM_ID 15 must be the answer.
            _b.Rows("QueueMaster", "QM_ID:bigint,QM_Code,Qm_Product_Id,Scheme_Alias_code,QM_Workflow_Type_ID,QM_Name", "15,APR,P1,S1,4,Approval", "16,SET,P1,S1,4,Settle");

            var (status, body) = Call("InsertFromExcelQueue", "<import xmlns:a=\"" + Wf + "\"><a:ImportFromExcel><a:Queue_Name>Approval</a:Queue_Name></a:ImportFromExcel></import>"
                + "<intSchemeCode>S1</intSchemeCode><intProdID>P1</intProdID><intWFTypeID>4</intWFTypeID><I_SuccessQId>5</I_SuccessQId><I_FailQId>6</I_FailQId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertFromExcelQueueResult>15<", body);
            // Takes the first SqlOutput line that inserts into QueueMaster and checks the queue
            // name is quoted in it. First throws if no such line exists.
            Assert.Contains("'Approval'", _b.SqlOutput.Split('\n').First(l => l.Contains("INSERT INTO PelroRioCommon..QueueMaster")));
        }

        [Fact]
        public void FillWFType_AnswersTheWorkflowTypesRead()
        {
            // The code "FX Deals" is given while the filter sent is "FX". The test checks the
            // filter reaches the procedure as @WFType and the row comes back.
            _b.Rows("Workflow_Type_Master", "WTM_CODE,WTM_ID", "FX Deals,4");

            var (status, body) = Call("FillWFType", "<WFType>FX</WFType>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "FX Deals:4" }, Values(body, "WFTypeMaster", "WTM_Code", "WTM_ID"));
            Assert.Contains("@WFType=FX", _b.SqlOutput);
        }

        [Fact]
        public void TabButtonDetails_AnswersTheTabsButtonsRead()
        {
            // Of the two rows given, only the first is expected back. Its bit 1 must be written as
            // "true".
            _b.Rows("UCP_Intersection_Field_Master", "Selected:bit,ID,Name,UCIF_Misc1", "1,B1,Approve,Button", "0,T1,Trades,Tab");

            var (status, body) = Call("TabButtonDetails", "<BtnId>9</BtnId><TabId>T1</TabId>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "true:B1:Approve" }, Values(body, "TabDetail", "Selected", "ID", "Name"));
            // The regex needs WB_id = 9 as a whole number, followed later by the tab's field name.
            // Since "." does not cross a newline, both must sit on one line of SqlOutput.
            Assert.Matches("WHERE WB_id =\\s*9\\b.*UCIF_Field_Name = 'T1'", _b.SqlOutput);
        }

        [Fact]
        public void SaveQueueName_AddsTheQueueOfTheWorkflowType()
        {
            // The queue name, alias, product code, workflow type and login all go as separate
            // arguments.
            var (status, body) = Call("SaveQueueName", "<I_StrQueueName>Approval</I_StrQueueName><I_StrAliasCode>APR</I_StrAliasCode>"
                + "<I_StrProductcode>FXD</I_StrProductcode><intWFTypeId>4</intWFTypeId><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveQueueNameResult>true<", body);
            // Matched with its exact spacing: the name as a Unicode literal and the workflow type
            // id 4 as a quoted string.
            Assert.Contains("Values( N'Approval'   ,NULL,NULL, 'Public'  ,'4'", _b.SqlOutput);
        }

        [Fact]
        public void MapUnmap_MapsAWorkflowsUserGroupAndAnswersTheFlagAsText()
        {
            var (status, body) = Call("MapUnmap", "<workflowId>3</workflowId><pageIdentifier>WUG</pageIdentifier><operation>MAP</operation>"
                + "<user>maker1</user><rowIdentifier>OPS</rowIdentifier><columnIdentifier>FX</columnIdentifier>");

            Assert.True(200 == (int)status, body);
            // The result is the capitalised text "True", not the XML boolean "true".
            Assert.Contains("MapUnmapResult>True<", body);
            Assert.Contains("USP_MapUnmapWorkflowUserGroup @operation=MAP", _b.SqlOutput);
        }

        [Fact]
        public void iudQBAdetails_multiEdit_UpdatesTheExistingActionOnTheMultiEditService()
        {
            // An existing background action 11 is given. Sending the same QBA_ID must lead to an
            // UPDATE rather than an insert.
            _b.Rows("Queue_Background_Actions", "QBA_ID:bigint,QBA_QM_ID:bigint,QBA_WB_ID:bigint", "11,5,9");

            var (status, body) = Call("iudQBAdetails_multiEdit", "<qbaDetails xmlns:a=\"" + Wf + "\"><a:QueueBackgroundActions><a:QBA_ID>11</a:QBA_ID>"
                + "<a:QBA_QM_ID>5</a:QBA_QM_ID><a:QBA_WB_ID>9</a:QBA_WB_ID></a:QueueBackgroundActions></qbaDetails><user>maker1</user>");

            Assert.True(200 == (int)status, body);
            // The answer is the count 1, checked as text.
            Assert.Contains("iudQBAdetails_multiEditResult>1<", body);
            Assert.Contains("UPDATE PelroRioCommon..Queue_Background_Actions", _b.SqlOutput);
        }

        [Fact]
        public void iudWEMdetails_Checker_QueuesTheMappingForTheChecker()
        {
            // dbMode INSERT with one mapping; the change must land in the checker table, not the
            // live mapping table.
            var (status, body) = Call("iudWEMdetails_Checker", "<wemDetailslist xmlns:a=\"" + Wf + "\"><a:WorkflowEntityMapping><a:WEM_WTM_ID>3</a:WEM_WTM_ID>"
                + "<a:WEM_Entity_ID>2</a:WEM_Entity_ID></a:WorkflowEntityMapping></wemDetailslist><dbMode>INSERT</dbMode><user>maker1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("iudWEMdetails_CheckerResult>true<", body);
            Assert.Contains("Workflow_Entity_Mapping_Checker", _b.SqlOutput);
        }

        [Fact]
        public void InsertQueue_MultiEdit_CountsTheQueuesThatTheMultiEditServiceUpdated()
        {
            // Queue 15 of workflow type 4 is given, so the sent strQId 15 is an existing queue to
            // rename.
            _b.Rows("QueueMaster", "QM_Id:int,QM_workflow_Type_ID:int", "15,4");

            var (status, body) = Call("InsertQueue_MultiEdit", "<I_FillStruAddQueue xmlns:a=\"" + Wf + "\"><a:AddQueueInput><a:strQId>15</a:strQId><a:strQName>Approval2</a:strQName></a:AddQueueInput>"
                + "</I_FillStruAddQueue><strSchemeID>0</strSchemeID><intProdid>0</intProdid><intWFTypeID>4</intWFTypeID><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertQueue_MultiEditResult>1<", body);
            // The new name must reach the UPDATE as a Unicode literal.
            Assert.Contains("SET QM_Name = N'Approval2'", _b.SqlOutput);
        }

        [Fact]
        public void updateMetadataRecords_MultiEdit_HandsTheColumnsToTheMultiEditService()
        {
            _b.Rows("Workflow_Blotter_Metadata", "WBM_ID:int,WBM_WTM_ID:int,WBM_Workflow_SubType", "21,4,Deal");

            // Metadata records use a different data-contract namespace than Wf, so it is declared
            // inline.
            var (status, body) = Call("updateMetadataRecords_MultiEdit", "<records xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.WorkflowBlotterMetadata\">"
                + "<a:WorkflowBlotterMetaData><a:WBM_ID>21</a:WBM_ID><a:WBM_Blotter_Header>Deal No</a:WBM_Blotter_Header></a:WorkflowBlotterMetaData></records><userId>maker1</userId><workflowId>4</workflowId>");

            Assert.True(200 == (int)status, body);
            // Finds the line that sets the new header and checks the same line limits the update
            // to WBM_ID 21.
            Assert.Contains("WHERE WBM_ID=21;", _b.SqlOutput.Split('\n').First(l => l.Contains("WBM_Blotter_Header = N'Deal No'")));
        }

        /// <summary>
        /// Jobs that hand their arguments on and answer what 230 answers, each reaching its query in 230 (ChkRCALabelExist,
        /// NextStepQID, getWorkflows, get_Workflow_maxRecordCount, getSetup_QMDetails, GetUserId, FillExistingQueue_Checker,
        /// FetchTemplates, CommonData, GetUserGroup, WorkflowExportScripts, FillQueueDesigner, FillProductIDSchemeID).
        /// </summary>
        [Theory]
        [InlineData("ChkRCALabelExist", "Right_Click_Actions")]
        [InlineData("NextStepQID", "QueueMaster")]
        [InlineData("getWorkflows", "WORKFLOW_TYPE_MASTER")]
        [InlineData("get_Workflow_maxRecordCount", "WORKFLOW_BLOTTER_METADATA")]
        [InlineData("getSetup_QMDetails", "Workflow_Type_Master")]
        [InlineData("GetUserId", "Login")]
        [InlineData("FillExistingQueue_Checker", "QueueMaster")]
        [InlineData("FetchTemplates", "Template_Master")]
        [InlineData("CommonData", "Common_Data")]
        [InlineData("GetUserGroup", "Users")]
        [InlineData("WorkflowExportScripts", "USP_CreateWorkflowSetupScripts")]
        [InlineData("FillQueueDesigner", "QueueMaster")]
        [InlineData("FillProductIDSchemeID", "Product_Class")]
        public void Jobs_ReachTheirQueryIn230(string job, string source)
        {
            // An empty body sends no argument elements, so each job runs with its arguments
            // absent.
            var (status, body) = Call(job, "");

            Assert.True(200 == (int)status, job + ": " + body);
            // Contains is case-sensitive, so each source is spelled as the back end's query spells
            // it.
            Assert.Contains(source, _b.SqlOutput);
        }

        [Fact]
        public void AJobWhoseBackEndFaults_AnswersAFault()
        {
            // 230 reads the module type's letter case: without one it faults. (Mono answers a FaultException as an internal fault.)
            var (status, body) = Call("FetchRightActionData", "");

            // The job's fault must come back as status 500 with a SOAP Fault element, not as an
            // empty success.
            Assert.Equal(500, (int)status);
            Assert.Contains("s:Fault", body);
        }
    }
}
