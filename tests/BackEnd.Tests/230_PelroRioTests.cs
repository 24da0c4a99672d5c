using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>230_PelroRio: the setup workflow services (SetupWorkflow and SetupWorkflow_MultiEdit, SOAP), as the host hosts them.</summary>
    [Collection("BackEnd")]
    [ClearRowsAfterTest]
    public class SetupWorkflowTests
    {
        private const string Part = "230_PelroRio";
        private const string Wf = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow";
        private readonly BackEndFixture _b;

        public SetupWorkflowTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode Status, string Body) Call(string operation, string body)
        {
            return _b.Soap(_b.Address(Part, "SetupWorkflow"), "ISetupWorkflow", operation, body);
        }

        private (System.Net.HttpStatusCode Status, string Body) MultiEdit(string operation, string body)
        {
            return _b.Soap(_b.Address(Part, "SetupWorkflow_MultiEdit"), "ISetupWorkflow_MultiEdit", operation, body);
        }

        [Fact]
        public void TheHostOpensBothServices()
        {
            Assert.Contains(_b.Address(Part, "SetupWorkflow"), _b.HostOutput);
            Assert.Contains(_b.Address(Part, "SetupWorkflow_MultiEdit"), _b.HostOutput);
        }

        [Fact]
        public void getWEMDetails_AnswersTheWorkflowEntityMappingsRead()
        {
            _b.Rows("Workflow_Entity_Mapping", "WEM_ID:int,WEM_WTM_ID:bigint,WTM_Title,WEM_Entity_ID:bigint,entity_name,WEM_Display_Priority:int",
                "7,3,FX Deals,2,Singapore,1", "8,4,Bonds,5,London,2");

            var (status, body) = Call("getWEMDetails", "");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            var rows = XDocument.Parse(body).Descendants(a + "WorkflowEntityMapping")
                .Select(m => (string)m.Element(a + "WEM_ID") + ":" + (string)m.Element(a + "WTM_Title") + ":" + (string)m.Element(a + "entity_name")).ToList();
            Assert.Equal(new[] { "7:FX Deals:Singapore", "8:Bonds:London" }, rows);
        }

        [Fact]
        public void getSetup_WTMDetails_AsksForThePageAndAnswersItsRows()
        {
            _b.Rows("Workflow_Type_Master", "WTM_ID:bigint,WTM_Code,WTM_Title", "11,FXD,FX Deals");

            var (status, body) = Call("getSetup_WTMDetails", "<pagenumber>3</pagenumber><rowsperpage>25</rowsperpage>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("WTM_Code>FXD<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("FETCH NEXT 25 ROWS ONLY", sql);
            Assert.Contains("@pagenumber=3", sql);
        }

        private (System.Net.HttpStatusCode Status, string Body) Mapping(string code)
        {
            return Call("GetWorkflowObjectMapping", "<mappingCode>" + code + "</mappingCode><workflowCode></workflowCode><rowFilter></rowFilter>"
                + "<columnFilter></columnFilter><rowsetno>1</rowsetno><rowsperpage>50</rowsperpage><colSetNo>1</colSetNo><columnCount>10</columnCount>"
                + "<visibilityFilter>ALL</visibilityFilter><isStandAlonePage>N</isStandAlonePage>");
        }

        [Fact]
        public void GetWorkflowObjectMapping_PagesTheMappingOfItsCodesProcedure()
        {
            _b.Rows("USP_GetButtonUserObjectMapping", "Name,Code", "Approve,B1");
            _b.Rows("USP_GetButtonUserObjectMapping.2", "Name,Code", "Ops,G1");
            _b.Rows("USP_GetButtonUserObjectMapping.3", "RowCount:int,ColCount:int", "120,3");
            _b.Rows("USP_GetButtonUserObjectMapping.4", "B1_G1", "Y");

            var (status, body) = Mapping("BUG");

            Assert.True(200 == (int)status, body);
            Assert.Contains("TotalRowCount>120<", body);
            Assert.Contains("IsLastRowSet>false<", body);
            Assert.Contains("IsLastColSet>true<", body);
            Assert.Contains("IsRequestSuccessfull>true<", body);
            Assert.Contains("Code>B1<", body);
            Assert.Contains("@rowsperpage=50", _b.SqlOutput);
        }

        [Fact]
        public void GetWorkflowObjectMapping_WithoutTheGridSetSaysNoDataFound()
        {
            _b.Rows("USP_GetWorkflowObjectMapping", "Name,Code", "Approval,Q1");
            _b.Rows("USP_GetWorkflowObjectMapping.2", "Name,Code", "Ops,G1");
            _b.Rows("USP_GetWorkflowObjectMapping.3", "RowCount:int,ColCount:int", "1,1");

            var (status, body) = Mapping("QUG");

            Assert.True(200 == (int)status, body);
            Assert.Contains("IsRequestSuccessfull>false<", body);
            Assert.Contains("No Data Found.", body);
        }

        [Fact]
        public void iudWEMdetails_multiEdit_InsertsTheNewMappingUpdatesTheOneThatStandsAndCountsThem()
        {
            _b.Rows("Workflow_Entity_Mapping", "WEM_ID:int,WEM_WTM_ID:bigint,WEM_Entity_ID:bigint", "7,3,2");
            string wem = "<a:WorkflowEntityMapping><a:WEM_ID>{0}</a:WEM_ID><a:WEM_WTM_ID>{1}</a:WEM_WTM_ID><a:WEM_Entity_ID>{2}</a:WEM_Entity_ID>"
                + "<a:WEM_Display_Priority>{3}</a:WEM_Display_Priority></a:WorkflowEntityMapping>";

            var (status, body) = MultiEdit("iudWEMdetails_multiEdit", "<wemDetailslist xmlns:a=\"" + Wf + "\">" + string.Format(wem, 0, 4, 5, 1)
                + string.Format(wem, 7, 3, 2, 6) + "</wemDetailslist><user>maker1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("iudWEMdetails_multiEditResult>2<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@workflowid=4 @entityid=5 @priority=1 @createdBy=maker1", sql);
            Assert.Contains("@workflowid=3 @entityid=2 @priority=6 @wemid=7 @updatedBy=maker1", sql);
        }

        [Fact]
        public void getQueueBackGroundActionsByModeButtonID_CallsTheButtonsFunctionWithTheButtonWhereItTakesThree()
        {
            _b.Rows("Workflow_Buttons", "WB_execution_object_subtype", "[fn_ExeArgs]");
            _b.Rows("PARAMETERS", "SPECIFIC_SCHEMA,SPECIFIC_NAME", "dbo,fn_ExeArgs", "dbo,fn_ExeArgs", "dbo,fn_ExeArgs", "dbo,fn_Other");
            _b.Rows("fn_ExeArgs", "EXE_Name,first,second", "Pricer.exe,FX,EOD");

            var (status, body) = Call("getQueueBackGroundActionsByModeButtonID", "<tokenid>T1</tokenid><entityid>2</entityid><buttonid>9</buttonid>");

            Assert.True(200 == (int)status, body);
            XNamespace a = "http://schemas.datacontract.org/2004/07/PelroRio.Services.AutoProcess.DataContract";
            var exe = XDocument.Parse(body).Descendants(a + "ExeParam").Single();
            Assert.Equal("Pricer.exe:FX:EOD", (string)exe.Element(a + "EXE_Name") + ":" + (string)exe.Element(a + "first") + ":" + (string)exe.Element(a + "second"));
            Assert.Contains("FROM PelroRioCommon.dbo.[fn_ExeArgs](@tokenId,@entityId,9)", _b.SqlOutput);
        }

        [Fact]
        public void getQueueBackGroundActionButtonIds_AnswersTheButtonsOfTheQueue()
        {
            _b.Rows("Queue_Background_Actions", "QBA_QM_ID:bigint,ButtonId,QBA_Execution_Priority:int", "5,9,1", "6,10,1", "5,12,2");

            var (status, body) = Call("getQueueBackGroundActionButtonIds", "<queueid>5</queueid>");

            Assert.True(200 == (int)status, body);
            XNamespace a = "http://schemas.datacontract.org/2004/07/PelroRio.Services.AutoProcess.DataContract";
            Assert.Equal(new[] { "9", "12" }, XDocument.Parse(body).Descendants(a + "ButtonId").Select(e => e.Value).ToArray());
        }

        [Fact]
        public void insertActionExecutionTrail_AddsTheTrailRow()
        {
            var (status, body) = Call("insertActionExecutionTrail", "<tokenid>T1</tokenid><queueid>5</queueid><buttonid>9</buttonid>"
                + "<executedat>2026-01-05T10:00:00</executedat><executedBy>ops1</executedBy><successful_YN>Y</successful_YN>");

            Assert.True(200 == (int)status, body);
            string sql = _b.SqlOutput.Split('\n').First(l => l.Contains("Queue_Background_Actions_Execution_trail"));
            Assert.Contains("@tokenid=T1 @queueid=5 @buttonid=9", sql);
            Assert.Contains("@executedBy=ops1 @successful_YN=Y", sql);
        }

        [Fact]
        public void InsertRightActionData_UpdatesTheStoredActionAndInsertsANewOne()
        {
            _b.Rows("Right_Click_Actions", "RCA_ID:bigint,RCA_Label,Module_Type", "4,Export,QUEUE");

            var (status, body) = Call("InsertRightActionData", "<strlable>Reassign</strlable><strid>4</strid><LoginName>maker1</LoginName><ModuleType>QUEUE</ModuleType>");
            Assert.True(200 == (int)status, body);
            var (newStatus, newBody) = Call("InsertRightActionData", "<strlable>Copy</strlable><strid></strid><LoginName>maker1</LoginName><ModuleType>ALL</ModuleType>");
            Assert.True(200 == (int)newStatus, newBody);

            string[] sql = _b.SqlOutput.Split('\n');
            Assert.Contains("And Module_Type = @ModuleType", sql.First(l => l.Contains("Update")));
            string insert = sql.First(l => l.Contains("Insert INTO"));
            Assert.Contains("@RCALabel=Copy", insert);
            Assert.DoesNotContain(", Module_Type", insert);
        }

        [Fact]
        public void CheckDatainRCA_FindsTheStoredAction()
        {
            _b.Rows("Right_Click_Actions", "RCA_ID:bigint,RCA_Label", "4,Export");

            var (status, body) = Call("CheckDatainRCA", "<strid>4</strid>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CheckDatainRCAResult>true<", body);
        }

        [Fact]
        public void DeleteRightActionData_BindsEachIdOfTheList()
        {
            var (status, body) = Call("DeleteRightActionData", "<I_Id>'4', '5',</I_Id>");

            Assert.True(200 == (int)status, body);
            string sql = _b.SqlOutput.Split('\n').First(l => l.Contains("Delete From"));
            Assert.Contains("in (@RCAID0,@RCAID1)", sql);
            Assert.Contains("@RCAID0=4 @RCAID1=5", sql);
        }

        [Fact]
        public void FillQueue_AnswersTheQueuesOfTheWorkflowType()
        {
            _b.Rows("QueueMaster", "ID:bigint,Name,QM_Workflow_Type_ID", "15,Approval,4", "16,Settle,5");

            var (status, body) = Call("FillQueue", "<WFType_Id>4</WFType_Id>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            Assert.Equal(new[] { "15:Approval" }, XDocument.Parse(body).Descendants(a + "QueueMDetail").Select(q => (string)q.Element(a + "ID") + ":" + (string)q.Element(a + "Name")).ToArray());
        }
    }
}
