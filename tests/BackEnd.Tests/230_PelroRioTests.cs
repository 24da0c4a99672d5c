using System.Linq;
using System.Text.RegularExpressions;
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
    

        // SetupWorkflow: DeleteUnchecked_ColumnUserGrp .. SetWBPelriVoData

        private const string Bm = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.WorkflowBlotterMetadata";

        private string Sql()
        {
            return Regex.Replace(_b.SqlOutput, "[ \\t]+", " ");
        }

        private static string Qba(int id, int queue, int button, int priority = 1)
        {
            return "<a:QueueBackgroundActions><a:QBA_ID>" + id + "</a:QBA_ID><a:QBA_QM_ID>" + queue + "</a:QBA_QM_ID><a:QBA_WB_ID>" + button
                + "</a:QBA_WB_ID><a:QBA_Execution_Priority>" + priority + "</a:QBA_Execution_Priority><a:QBA_Execution_constraint>C1</a:QBA_Execution_constraint></a:QueueBackgroundActions>";
        }

        [Fact]
        public void DeleteUnchecked_ColumnUserGrp_DeletesTheListedIdsAndAuditsEach()
        {
            var (status, body) = Call("DeleteUnchecked_ColumnUserGrp", "<I_UnchkedUser>'4','5'</I_UnchkedUser><I_ColumnID></I_ColumnID><I_forAllowedQueue></I_forAllowedQueue>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteUnchecked_ColumnUserGrpResult>true<", body);
            string sql = Sql();
            Assert.Contains("where CUG_ID IN(4,5)", sql);
            Assert.Contains("@tableUniColumnValueChanged=5 @IUD_Type=D", sql);
        }

        [Fact]
        public void Save_ColumnUserGroup_InsertsEachAndAuditsTheIdItFinds()
        {
            _b.Rows("Column_User_Group", "CUG_ID:int,CUG_Column_ID,CUG_Group_ID", "31,12,G1", "32,13,G1");

            var (status, body) = Call("Save_ColumnUserGroup", "<ColumnUsergrp xmlns:b=\"" + Bm + "\"><b:ColumnUsrGrpInput><b:ColumnUserGrp>G1</b:ColumnUserGrp><b:Id>13</b:Id></b:ColumnUsrGrpInput></ColumnUsergrp><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Save_ColumnUserGroupResult>true<", body);
            string sql = Sql();
            Assert.Contains("'13' ,'G1' ,GETDATE() ,'maker1')", sql);
            Assert.Contains("@tableUniColumnValueChanged=32 @IUD_Type=I @old_new_flag=N @actionby=maker1", sql);
        }

        [Fact]
        public void DeleteColumnUserGroup_DeletesTheColumnsGroups()
        {
            var (status, body) = Call("DeleteColumnUserGroup", "<columnId>O'Neil</columnId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteColumnUserGroupResult>true<", body);
            Assert.Contains("where CUG_Column_ID ='O''Neil'", Sql());
        }

        [Fact]
        public void getQBAdetails_AnswersTheActionsOfTheWorkflowType()
        {
            _b.Rows("Queue_Background_Actions", "QBA_ID:int,QBA_QM_ID:bigint,QBA_WB_ID:bigint,QBA_Execution_Priority:int,WTM_ID:bigint", "1,5,9,1,4", "2,6,10,2,7");

            var (status, body) = Call("getQBAdetails", "<workflowtypeid>4</workflowtypeid>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            Assert.Equal(new[] { "1:5:9" }, XDocument.Parse(body).Descendants(a + "QueueBackgroundActions")
                .Select(q => (string)q.Element(a + "QBA_ID") + ":" + (string)q.Element(a + "QBA_QM_ID") + ":" + (string)q.Element(a + "QBA_WB_ID")).ToArray());
        }

        [Fact]
        public void iudQBAdetails_InsertsAndAuditsTheNewIdAndDeletesOneByOne()
        {
            _b.Rows("Queue_Background_Actions", "QBA_ID:int,QBA_QM_ID:bigint,QBA_WB_ID:bigint", "21,5,9", "22,6,9");

            var (status, body) = Call("iudQBAdetails", "<qbaDetailslist xmlns:a=\"" + Wf + "\">" + Qba(0, 6, 9) + "</qbaDetailslist><dbMode>INSERT</dbMode><user>maker1</user>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("iudQBAdetailsResult>true<", body);
            var (delStatus, delBody) = Call("iudQBAdetails", "<qbaDetailslist xmlns:a=\"" + Wf + "\">" + Qba(21, 5, 9) + Qba(0, 6, 9) + "</qbaDetailslist><dbMode>DELETE</dbMode><user>maker1</user>");
            Assert.True(200 == (int)delStatus, delBody);
            Assert.Contains("iudQBAdetailsResult>false<", delBody);

            string sql = Sql();
            Assert.Contains("@queueid=6 @buttonid=9 @constraint=C1 @priority=1 @createdBy=maker1", sql);
            Assert.Contains("@tableUniColumnValueChanged=22 @IUD_Type=I", sql);
            Assert.Contains("@tableUniColumnValueChanged=21 @IUD_Type=D", sql);
            Assert.Contains("WHERE QBA_ID = @qbaid @qbaid=21", sql);
        }

        [Fact]
        public void getQBAdetails_Checker_AnswersThePendingChangesInCheckerMode()
        {
            _b.Rows("Queue_Background_Actions_Checker", "QBA_Checker_ID:int,QBA_ID:int,QBA_Action,QBA_QM_ID,WTM_ID:bigint", "7,3,Update,5 -> 6,4");

            var (status, body) = Call("getQBAdetails_Checker", "<workflowtypeid>4</workflowtypeid><mode>Checker</mode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("QBA_QM_ID>5 -&gt; 6<", body);
            Assert.Contains("QBA_Checker_ID>7<", body);
            Assert.Contains("QBAC.QBA_VerifiedYN = 'N' and", _b.SqlOutput);
        }

        [Fact]
        public void iudQBAdetails_Checker_RecordsAPendingDeleteForEachAction()
        {
            var (status, body) = Call("iudQBAdetails_Checker", "<qbaDetailslist xmlns:a=\"" + Wf + "\">" + Qba(21, 5, 9) + Qba(22, 6, 9) + "</qbaDetailslist><dbMode>DELETE</dbMode><user>maker1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("iudQBAdetails_CheckerResult>true<", body);
            var inserts = _b.SqlOutput.Split('\n').Where(l => l.Contains("Queue_Background_Actions_Checker")).ToArray();
            Assert.Equal(2, inserts.Length);
            Assert.Contains("@QBA_ID=22 @QBA_VerifiedYN=N @QBA_DeletedYN=Y", inserts[1]);
            Assert.Contains("@QBA_Action=Delete @QBA_Requested_By=maker1", inserts[1]);
        }

        [Fact]
        public void VerifyRejectQBAData_VerifyInsertsTheNewActionThenMarksTheCheckerRow()
        {
            _b.Rows("Queue_Background_Actions_Checker", "QBA_Checker_ID:int,QBA_ID,QBA_QM_ID:bigint,QBA_WB_ID:bigint,QBA_Execution_Priority:int", "7,,5,9,2", "8,3,6,9,1");
            _b.Rows("Queue_Background_Actions", "QBA_ID:int,QBA_QM_ID:bigint,QBA_WB_ID:bigint", "40,5,9");

            var (status, body) = Call("VerifyRejectQBAData", "<CheckerId>7</CheckerId><actionName>Verify</actionName><user>chk1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("VerifyRejectQBADataResult>true<", body);
            string sql = Sql();
            Assert.Contains("@queueid=5 @buttonid=9", sql);
            Assert.Contains("@tableUniColumnValueChanged=40 @IUD_Type=I", sql);
            Assert.Contains("SET QBA_VerifiedYN='Y'", sql);
            Assert.Contains("WHERE QBA_Checker_ID = 7 @Login=chk1", sql);
        }
    

        private static string Wem(int id, int workflow, int entity, long checker = 0)
        {
            return "<a:WorkflowEntityMapping><a:WEM_Checker_id>" + checker + "</a:WEM_Checker_id><a:WEM_VerifiedYN>N</a:WEM_VerifiedYN><a:WEM_ID>" + id + "</a:WEM_ID><a:WEM_WTM_ID>" + workflow
                + "</a:WEM_WTM_ID><a:WEM_Entity_ID>" + entity + "</a:WEM_Entity_ID><a:WEM_Display_Priority>2</a:WEM_Display_Priority></a:WorkflowEntityMapping>";
        }

        [Fact]
        public void getWEMDetails_Checker_AnswersTheUnverifiedRequests()
        {
            _b.Rows("Workflow_Entity_Mapping_Checker", "WEM_Checker_ID:bigint,WEM_ID:int,entity_name,WEM_VerifiedYN", "3,7,London -> Paris,N", "4,8,Tokyo,Y");

            var (status, body) = Call("getWEMDetails_Checker", "<Mode>checker</Mode>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            Assert.Equal(new[] { "3:London -> Paris" }, XDocument.Parse(body).Descendants(a + "WorkflowEntityMapping_Checker")
                .Select(m => (string)m.Element(a + "WEM_Checker_id") + ":" + (string)m.Element(a + "entity_name")).ToArray());
        }

        [Fact]
        public void iudWEMdetails_UpdateAuditsTheMappingThenUpdatesIt()
        {
            _b.Rows("Workflow_Entity_Mapping", "WEM_ID:int", "7");

            var (status, body) = Call("iudWEMdetails", "<wemDetailslist xmlns:a=\"" + Wf + "\">" + Wem(7, 3, 2) + "</wemDetailslist><dbMode>Update</dbMode><user>maker1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("iudWEMdetailsResult>true<", body);
            string sql = Sql();
            Assert.Contains("@tableUniColumnValueChanged=7 @IUD_Type=U", sql);
            Assert.Contains("WHERE WEM_ID = @wemid @workflowid=3 @entityid=2 @priority=2 @wemid=7 @updatedBy=maker1", sql);
        }

        [Fact]
        public void iudWEMdetails_Checker_RecordsAnUpdateRequestForEachMapping()
        {
            var (status, body) = Call("iudWEMdetails_Checker", "<wemDetailslist xmlns:a=\"" + Wf + "\">" + Wem(7, 3, 2) + Wem(8, 3, 5) + "</wemDetailslist><dbMode>UPDATE</dbMode><user>maker1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("iudWEMdetails_CheckerResult>true<", body);
            var requests = _b.SqlOutput.Split('\n').Where(l => l.Contains("'UPDATE',@WEM_Requested_By")).ToArray();
            Assert.Equal(2, requests.Length);
            Assert.Contains("@workflowid=3 @entityid=5 @priority=2 @wemid=8 @updatedBy=maker1 @WEM_VerifiedYN=N @WEM_Requested_By=maker1", requests[1]);
        }

        [Fact]
        public void VerifyWEMDetails_ADeleteRequestDeletesTheMappingAndMarksTheRequestDeleted()
        {
            _b.Rows("Workflow_Entity_Mapping_Checker", "WEM_Checker_id:bigint,WEM_Action", "3,DELETE", "4,INSERT");
            _b.Rows("Workflow_Entity_Mapping", "WEM_ID:int", "7");

            var (status, body) = Call("VerifyWEMDetails", "<wemDetailslist xmlns:a=\"" + Wf + "\">" + Wem(7, 3, 2, 3) + "</wemDetailslist><DeleteFlag>true</DeleteFlag><user>chk1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("VerifyWEMDetailsResult>true<", body);
            string sql = Sql();
            Assert.Contains("WHERE WEM_ID = @wemid @wemid=7", sql);
            Assert.Contains("WEM_DeletedYN='Y', WEM_Deleted_At=Getdate(), WEM_Deleted_By=@verifiedBy Where WEM_Checker_id = 3 @verifiedBy=chk1", sql);
        }

        [Fact]
        public void VerifyWEMDetails_Checker_InsertsTheRequestedMappingAndMarksItVerified()
        {
            _b.Rows("Workflow_Entity_Mapping_Checker", "WEM_Checker_ID:bigint,WEM_ID:bigint,WEM_WTM_ID:bigint,WEM_Entity_ID:bigint,WEM_Display_Priority:bigint,WEM_Action,WEM_Requested_By",
                "3,,4,5,1,INSERT,maker1", "6,9,4,6,1,UPDATE,maker1");

            var (status, body) = Call("VerifyWEMDetails_Checker", "<CheckerId>3</CheckerId><DeleteFlag>false</DeleteFlag><user>chk1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("VerifyWEMDetails_CheckerResult>true<", body);
            string sql = Sql();
            Assert.Contains("@workflowid=4 @entityid=5 @priority=1 @createdBy=chk1", sql);
            Assert.Contains("WEM_Verified_By=@verifiedBy Where WEM_Checker_id = 3 @verifiedBy=chk1", sql);
        }

        [Fact]
        public void RejectWEMDetails_MarksTheRequestRejected()
        {
            var (status, body) = Call("RejectWEMDetails", "<CheckerID>3</CheckerID><deleteFlag>false</deleteFlag><WEM_Id>7</WEM_Id><Login>chk1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("RejectWEMDetailsResult>true<", body);
            Assert.Contains("WEM_Rejected_By=@rejectedBy Where WEM_Checker_id = @checkerId @rejectedBy=chk1 @checkerId=3", Sql());
        }

        /// <summary>get_WEM_EntityNames, getEMdetails: the entities of Entity_Master.</summary>
        [Fact]
        public void EntityNames_AnswerTheEntities()
        {
            _b.Rows("Entity_Master", "entity_id:int,entity_name", "2,London", "5,Singapore");

            foreach (var op in new[] { "get_WEM_EntityNames", "getEMdetails" })
            {
                var (status, body) = Call(op, "");
                Assert.True(200 == (int)status, op + body);
                Assert.Equal(new[] { "2", "5" }, XDocument.Parse(body).Descendants(XName.Get("entity_id", Wf)).Select(e => e.Value).ToArray());
            }
        }
    

        /// <summary>
        /// getSetup_QMDetails, getSetup_WBDetails, getSetup_WBMDtails, getSetup_WUMDetails, getSetup_QUGDetails, getSetUpReport_QBMDeatils,
        /// getSetUpReport_QBADetails, getSetUpReport_WEMDetails, getSetUpReport_CUGDetails, getSetUpReport_BUGDetails, getSetup_ATDetails,
        /// getSetup_FACDetails: each asks its table for the page and answers its rows (the stand-in reads no table named "..Table" without
        /// its database: for those the request alone is checked).
        /// </summary>
        [Theory]
        [InlineData("getSetup_QMDetails", "pagenum", "rowsperpage", "QueueMaster", "WTM_Title")]
        [InlineData("getSetup_WBDetails", "pageno", "rowsperpage", "Workflow_Buttons", "WB_Caption")]
        [InlineData("getSetup_WBMDtails", "pageNumber", "rowsPerPage", "Workflow_Blotter_Metadata", "WBM_Workflow_SubType")]
        [InlineData("getSetup_WUMDetails", "pageno", "rowsperpage", "Workflow_Usergroup_Map", "WorkflowCode")]
        [InlineData("getSetup_QUGDetails", "pageno", "rowsperpage", "Queue_User_Group", "QUG_Group_ID")]
        [InlineData("getSetUpReport_QBMDeatils", "pageNumber", "rowsPerPage", "Queue_Button_Mapping", null)]
        [InlineData("getSetUpReport_QBADetails", "pageNumber", "rowsPerPage", "Queue_Background_Actions", null)]
        [InlineData("getSetUpReport_WEMDetails", "pageNumber", "rowsPerPage", "Workflow_Entity_Mapping", null)]
        [InlineData("getSetUpReport_CUGDetails", "pageNumber", "rowsPerPage", "Column_User_Group", null)]
        [InlineData("getSetUpReport_BUGDetails", "pageNumber", "rowsPerPage", "Workflow_Button_User_Group_Map", null)]
        [InlineData("getSetup_ATDetails", "pageno", "rowsperpage", "Access_type", "AT_LongName")]
        [InlineData("getSetup_FACDetails", "pgeno", "rowsperpage", "First_Access_Control", "FAC_Misc1")]
        public void SetupReports_AskForThePageAndAnswerItsRows(string op, string page, string rows, string table, string column)
        {
            if (column != null) _b.Rows(table, column, "R-" + op);

            var (status, body) = Call(op, "<" + page + ">3</" + page + "><" + rows + ">20</" + rows + ">");

            Assert.True(200 == (int)status, body);
            if (column != null) Assert.Contains(column + ">R-" + op + "<", body);
            Assert.Matches("\\.\\." + table + " .*OFFSET .*@\\w+ ?=3 @\\w+ ?=20", Sql());
        }

        /// <summary>
        /// getSetUpReport_RowsCountWTM, getSetUpReport_RowsCountQM, getSetUpReport_RowsCountWB, getSetUpReport_RowsCountWUM, getSetUpReport_RowsCountQUG,
        /// getSetUpReport_RowsCountQBA, getSetUpReport_RowsCountWBM, getSetUpReport_RowsCountQBM, getSetUpReport_RowsCountWEM, getSetUpReport_RowsCountCUG,
        /// getSetUpReport_RowsCountBUG, getSetUpReport_RowsCountFAC, getSetUpReport_RowsCountAT: each answers the count that its query gives
        /// (the stand-in answers "SELECT COUNT(x) FROM ..Table" from COUNT.csv).
        /// </summary>
        [Fact]
        public void SetupReportCounts_AnswerTheCountOfTheirTables()
        {
            var tables = new[] { "WTM:Workflow_Type_Master", "QM:QueueMaster", "WB:Workflow_Buttons", "WUM:Workflow_Usergroup_Map", "QUG:Queue_User_Group",
                "QBA:Queue_Background_Actions", "WBM:Workflow_Blotter_Metadata", "QBM:Queue_Button_Mapping", "WEM:Workflow_Entity_Mapping",
                "CUG:Column_User_Group", "BUG:Workflow_Button_User_Group_Map", "FAC:First_Access_Control", "AT:Access_type" };
            for (int i = 0; i < tables.Length; i++)
            {
                string op = "getSetUpReport_RowsCount" + tables[i].Split(':')[0], table = tables[i].Split(':')[1];
                _b.Rows(table, "Total:int", (100 + i).ToString());
                _b.Rows("COUNT", "Total:int", (100 + i).ToString());

                var (status, body) = Call(op, "");

                Assert.True(200 == (int)status, op + body);
                Assert.Contains(op + "Result>" + (100 + i) + "<", body);
                Assert.Matches("(?i)SELECT COUNT\\(\\w+\\) FROM \\w*\\.\\." + table + " ", Sql().Split('\n').Last(l => l.ToUpper().Contains("COUNT(")));
            }
        }

        [Fact]
        public void WemLogs_AnswerTheLogOfTheMappingAndTheLoggedIds()
        {
            _b.Rows("Workflow_Entity_Mapping_Log", "WEM_ID:bigint,Audit_id:bigint,IUD_Type", "7,1,I", "8,2,U");

            var (status, body) = Call("get_WEM_Log_Details", "<selectedID>8</selectedID>");
            var (idsStatus, ids) = Call("get_WEM_Log_Details_ID", "");

            Assert.True(200 == (int)status, body);
            Assert.True(200 == (int)idsStatus, ids);
            XNamespace a = Wf;
            Assert.Equal(new[] { "U" }, XDocument.Parse(body).Descendants(a + "IUD_Type").Select(e => e.Value).ToArray());
            Assert.Equal(new[] { "7", "8" }, XDocument.Parse(ids).Descendants(a + "WEM_ID").Select(e => e.Value).ToArray());
        }

        [Fact]
        public void get_Log_tables_AnswersTheAuditRowsOfAnyOtherTableAsADataSet()
        {
            _b.Rows("Access_type_Log", "Audit_id:int,AT_id,AT_Code", "2,3,RFQ", "1,4,RFS");

            var (status, body) = Call("get_Log_tables", "<tableName>Access_type_Log</tableName><tableIdHeader>AT_id</tableIdHeader><selectedId>3</selectedId>");

            Assert.True(200 == (int)status, body);
            string ds = XDocument.Parse(body).Descendants(XName.Get("get_Log_tablesResult", "http://tempuri.org/")).Single().Value;
            Assert.Contains("<AT_Code>RFQ</AT_Code>", ds);
            Assert.DoesNotContain("RFS", ds);
            Assert.Contains("[Access_type_Log] WITH (NOLOCK) WHERE [AT_id] ='3'", Sql());
        }

        [Fact]
        public void get_uniqueID_Log_Tables_AnswersTheLoggedWorkflowTypes()
        {
            _b.Rows("Workflow_Type_Master_Log", "column1,WTM_ID:int", "FX Deals {4},4");

            var (status, body) = Call("get_uniqueID_Log_Tables", "<tableName>Workflow_Type_Master_Log</tableName><idHeaderColumn>WTM_ID</idHeaderColumn>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<column1>FX Deals {4}</column1>", XDocument.Parse(body).Descendants(XName.Get("get_uniqueID_Log_TablesResult", "http://tempuri.org/")).Single().Value);
        }

        [Fact]
        public void get_WorkflowQueueStatistics_CallsTheProcedureWhereItStands()
        {
            _b.Rows("objects", "name", "USP_WF_GetWorkflowQueueStatisticsData");
            _b.Rows("USP_WF_GetWorkflowQueueStatisticsData", "WTM_ID:int,QM_Name,Count:int", "4,Approval,6");

            var (status, body) = Call("get_WorkflowQueueStatistics", "<fromDate>01-Jan-2026</fromDate><toDate>31-Jan-2026</toDate><userGroup>ops1</userGroup>"
                + "<entityID>2</entityID><searchText>FX</searchText><refSearchText>R1</refSearchText>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("QM_Name>Approval<", body);
            Assert.Contains("Count>6<", body);
            Assert.Contains("@loginId=ops1 @entityId=2 @searchText=FX @refSearchText=R1", Sql());
        }

        [Fact]
        public void WorkflowQueueStatisticsPermissions_CountTheLoginsGroupsForTheWorkflowAndItsQueue()
        {
            _b.Rows("Workflow_Usergroup_Map", "L_Id,WorkflowID:int", "ops1,4", "ops2,5");
            _b.Rows("Queue_User_Group", "L_Id,QUG_Queue_ID:int", "ops1,15");

            Assert.Contains("get_WorkflowQueueStatistics_WFPermissionsResult>1<", Call("get_WorkflowQueueStatistics_WFPermissions", "<loginID>ops1</loginID><workflowID>4</workflowID>").Body);
            Assert.Contains("get_WorkflowQueueStatistics_Queue_PermissionsResult>1<", Call("get_WorkflowQueueStatistics_Queue_Permissions", "<loginID>ops1</loginID><queueID>15</queueID><workflowID>4</workflowID>").Body);
            Assert.Contains("get_WorkflowQueueStatistics_Queue_PermissionsResult>0<", Call("get_WorkflowQueueStatistics_Queue_Permissions", "<loginID>ops1</loginID><queueID>16</queueID><workflowID>4</workflowID>").Body);
            Assert.Contains("get_WorkflowQueueStatistics_Queue_PermissionsResult>0<", Call("get_WorkflowQueueStatistics_Queue_Permissions", "<loginID>ops1</loginID><queueID>15</queueID><workflowID>5</workflowID>").Body);
        }

        [Fact]
        public void GetSearchedRef_AnswersTheQueuesHoldingTheReference()
        {
            _b.Rows("QueueMaster", "WTM_ID:int,WTM_Title,QM_ID:int,QM_Name,Count:int", "4,FX Deals(3),15,Approval,1");

            var (status, body) = Call("GetSearchedRef", "<refNo>FX'1</refNo>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("WTM_Title>FX Deals(3)<", body);
            Assert.Contains("TI_DealNo like '%FX''1%'", Sql());
        }

        [Fact]
        public void getFromDateOffset_AnswersTheOffsetsOrNullWhereNoneStand()
        {
            Assert.DoesNotContain("Data_Value", Call("getFromDateOffset", "").Body);
            _b.Rows("Common_Data", "Data_Type,Data_Value,Misc1", "WF_NavigatorFromDateOffset,-7,1", "Other,-1,2");

            var (status, body) = Call("getFromDateOffset", "");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "-7" }, XDocument.Parse(body).Descendants(XName.Get("Data_Value", Wf)).Select(e => e.Value).ToArray());
        }
    

        private static string Wsm(int id, string key, string level = "Entity")
        {
            return "<a:Workflow_Sequence_Master><a:WSM_Display_Priority>1</a:WSM_Display_Priority><a:WSM_Id>" + id + "</a:WSM_Id><a:WSM_Selection_key>" + key
                + "</a:WSM_Selection_key><a:WSM_Selection_level>" + level + "</a:WSM_Selection_level><a:WSM_Selection_rank>2</a:WSM_Selection_rank><a:WSM_WTM_ID>4</a:WSM_WTM_ID></a:Workflow_Sequence_Master>";
        }

        /// <summary>getWorkflowSequenceMasterData, getWorkflowSequenceMasterData_ALL, GetWorkflowNames, getWSSWorkflowNames: the rows of their procedure or table.</summary>
        [Fact]
        public void WorkflowSequenceLists_AnswerTheirRows()
        {
            _b.Rows("USP_GetWorkflowSequenceMaster", "WSM_Id:int,WSM_Selection_key", "5,SG");
            _b.Rows("Workflow_Sequenece_Master", "WSM_Id:int,WSM_Selection_key", "5,SG", "6,HK");
            _b.Rows("Workflow_Type_Master", "WTM_ID:int,WTM_Code,WTM_Title", "4,FXD,FX Deals", "5,BND,Bonds");

            Assert.Contains("WSM_Selection_key>SG<", Call("getWorkflowSequenceMasterData", "<workflowId>4</workflowId>").Body);
            Assert.Contains("@workflowId=4", Sql());
            Assert.Equal(2, XDocument.Parse(Call("getWorkflowSequenceMasterData_ALL", "").Body).Descendants(XName.Get("WSM_Id", Wf)).Count());
            Assert.Contains("WTM_Code>BND<", Call("GetWorkflowNames", "").Body);
            string wss = Call("getWSSWorkflowNames", "<wtmid>5</wtmid>").Body;
            Assert.Contains("WTM_Title>Bonds<", wss);
            Assert.DoesNotContain("FX Deals", wss);
        }

        [Fact]
        public void getWorkflowSequenceMasterData_Checker_AsksForThePendingRequestsOfTheWorkflow()
        {
            _b.Rows("Workflow_Sequenece_Master_Checker", "WSM_Checker_ID:int,WSM_ID:int,WSM_Action,WSM_Selection_key", "9,5,Update,SG -> HK");

            var (status, body) = Call("getWorkflowSequenceMasterData_Checker", "<workflowId>4</workflowId><mode>Checker</mode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("WSM_Selection_key>SG -&gt; HK<", body);
            Assert.Contains("WHERE C.WSM_WTM_ID = 4 AND (C.WSM_VerifiedYN = 'N'", Sql());
        }

        [Fact]
        public void SetWorkflowSequenceSetting_Checker_RecordsAnUpdateRequestForAStoredSequence()
        {
            _b.Rows("Workflow_Sequenece_Master", "WSM_Id:int,WSM_Selection_level,WSM_Selection_key,WSM_WTM_ID:int", "5,Entity,SG,4");

            var (status, body) = Call("SetWorkflowSequenceSetting_Checker", "<arr xmlns:a=\"" + Wf + "\">" + Wsm(5, "HK") + "</arr><mode>Edit</mode><user>maker1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SetWorkflowSequenceSetting_CheckerResult>true<", body);
            Assert.Contains("@WSM_Id=5 @WSM_Display_Priority=1 @WSM_VerifiedYN=N @WSM_Verified_By= @WSM_Rejected_By= @WSM_Deleted_By= @WSM_Action=Update @WSM_Requested_By=maker1", Sql());
        }

        [Fact]
        public void VerifyRejectWSMData_VerifyInsertsANewSequenceThenMarksTheRequest()
        {
            _b.Rows("Workflow_Sequenece_Master_Checker", "WSM_Checker_ID:int,WSM_Id:int,WSM_Selection_rank:int,WSM_Selection_key,WSM_Selection_level,WSM_WTM_ID:int", "9,,2,SG,Entity,4");

            var (status, body) = Call("VerifyRejectWSMData", "<CheckerId>9</CheckerId><actionName>Verify</actionName><user>chk1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("VerifyRejectWSMDataResult>true<", body);
            string sql = Sql();
            Assert.Contains("INSERT INTO PelroRioCommon..Workflow_Sequenece_Master(", sql);
            Assert.Contains("@WSM_Selection_rank=2 @WSM_Selection_key=SG @WSM_Selection_level=Entity @WSM_WTM_ID=4", sql);
            Assert.Contains("WSM_Verified_By= @Login WHERE WSM_Checker_ID = 9 @Login=chk1", sql);
        }

        [Fact]
        public void SetWorkflowSequenceSetting_InsertsANewSequenceAndRefusesADuplicate()
        {
            _b.Rows("Workflow_Sequenece_Master", "WSM_Id:int,WSM_Selection_level,WSM_Selection_key,WSM_WTM_ID:int", "5,Entity,SG,4");

            Assert.Contains("SetWorkflowSequenceSettingResult>true<", Call("SetWorkflowSequenceSetting", "<arr xmlns:a=\"" + Wf + "\">" + Wsm(0, "HK") + "</arr>").Body);
            Assert.Contains("SetWorkflowSequenceSettingResult>false<", Call("SetWorkflowSequenceSetting", "<arr xmlns:a=\"" + Wf + "\">" + Wsm(0, "SG") + "</arr>").Body);
            Assert.Single(Regex.Matches(Sql(), "INSERT INTO"));
        }

        [Fact]
        public void DeleteWorkflowSequenceSetting_DeletesTheSequenceAndItsSettings()
        {
            var (status, body) = Call("DeleteWorkflowSequenceSetting", "<WSM_Id>5</WSM_Id>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteWorkflowSequenceSettingResult>true<", body);
            Assert.Contains("WHERE WSS_WSM_ID = @WSM_Id @WSM_Id=5", Sql());
        }

        [Fact]
        public void GetAllUsersWSS_AnswersTheListOfTheSelectionLevel()
        {
            _b.Rows("Workflow_Usergroup_Map", "Usergrp,WorkflowID", "Ops,FXD", "Sales,BND");
            _b.Rows("Entity_Master", "entity_name", "London");

            string groups = Call("GetAllUsersWSS", "<WorkflowCode>FXD</WorkflowCode><selection_level>UserGroup</selection_level>").Body;
            Assert.Contains("Usergrp>Ops<", groups);
            Assert.DoesNotContain("Sales", groups);
            Assert.Contains("entity_name>London<", Call("GetAllUsersWSS", "<WorkflowCode>FXD</WorkflowCode><selection_level>Entity</selection_level>").Body);
        }
    

        [Fact]
        public void InsertUpdateWorkflowSequenceSettings_PassesTheFilterFlagWhereTheProcedureTakesSix()
        {
            string call = "<column_name>Amount</column_name><display_Priority>3</display_Priority><wtm_Id>4</wtm_Id><selection_Key>SG</selection_Key>"
                + "<selection_Level>Entity</selection_Level><use_as_filter>Y</use_as_filter>";
            _b.Rows("PARAMETERS", "SPECIFIC_SCHEMA,SPECIFIC_NAME", "dbo,USP_InsertUpdateWorkflowSequenceSettings", "dbo,USP_InsertUpdateWorkflowSequenceSettings",
                "dbo,USP_InsertUpdateWorkflowSequenceSettings", "dbo,USP_InsertUpdateWorkflowSequenceSettings", "dbo,USP_InsertUpdateWorkflowSequenceSettings");

            Assert.Contains("InsertUpdateWorkflowSequenceSettingsResult>true<", Call("InsertUpdateWorkflowSequenceSettings", call).Body);
            _b.Rows("PARAMETERS", "SPECIFIC_SCHEMA,SPECIFIC_NAME", "dbo,USP_InsertUpdateWorkflowSequenceSettings", "dbo,USP_InsertUpdateWorkflowSequenceSettings", "dbo,USP_InsertUpdateWorkflowSequenceSettings",
                "dbo,USP_InsertUpdateWorkflowSequenceSettings", "dbo,USP_InsertUpdateWorkflowSequenceSettings", "dbo,USP_InsertUpdateWorkflowSequenceSettings", "dbo,USP_Other");
            Assert.Contains("InsertUpdateWorkflowSequenceSettingsResult>true<", Call("InsertUpdateWorkflowSequenceSettings", call).Body);

            var execs = Sql().Split('\n').Where(l => l.StartsWith("EXEC USP_InsertUpdateWorkflowSequenceSettings")).ToArray();
            Assert.Equal(2, execs.Length);
            Assert.DoesNotContain("@UseAsFilterYN", execs[0]);
            Assert.Contains("@WBM_Column_Name=Amount @Display_Priority=3 @WTM_Id=4 @Selection_Key=SG @Selection_Level=Entity @UseAsFilterYN=Y", execs[1]);
        }

        /// <summary>
        /// getWorkflowBlotterMetaData, Get_Rpt_Workflow_Actions_TimeStamp, GetQueueDensity, Get_User_Access_Log, Get_WF_Transaction_Log,
        /// GetWBPelriVoData: each passes its arguments to its procedure and answers its rows.
        /// </summary>
        [Theory]
        [InlineData("getWorkflowBlotterMetaData", "<workflowId>4</workflowId><selectionlevel>Entity</selectionlevel><selectionkey>SG</selectionkey>",
            "USP_GetBlotterColumnMetadataWSS", "WBM_Blotter_Header", "@wtmid=4 @selectionlevel=Entity @selectionkey=SG")]
        [InlineData("Get_Rpt_Workflow_Actions_TimeStamp", "<DealNo>D1</DealNo><LoginID>ops1</LoginID><FromDateTime>01-Jan-2026</FromDateTime><ToDateTime>31-Jan-2026</ToDateTime>"
            + "<QueueID>15</QueueID><AllQueuesYN>N</AllQueuesYN><AllLoginsYN>Y</AllLoginsYN>", "USP_Get_Data_Rpt_Workflow_Actions_TimeStamp", "ActionType",
            "@DealNo=D1 @LoginID=ops1 @FromDateTime=01-Jan-2026 @ToDateTime=31-Jan-2026 @QueueID=15 @AllQueuesYN=N @AllLoginsYN=Y")]
        [InlineData("GetQueueDensity", "<qd xmlns:a=\"" + Wf + "\"><a:From>01-Jan-2026</a:From><a:TimeQuantum>HOUR</a:TimeQuantum><a:To>02-Jan-2026</a:To><a:User>ops1</a:User><a:WTM_ID>4</a:WTM_ID></qd>",
            "CalculateQueueDensity", "QueueName", "@Workflow=4 @TimeQuantum=HOUR @From=01-Jan-2026 @To=02-Jan-2026 @User=ops1")]
        [InlineData("Get_User_Access_Log", "", "USP_WFGetUserAccessLog", "User_ID", "")]
        [InlineData("Get_WF_Transaction_Log", "<workflowId>4</workflowId>", "USP_WFGetTransactionLog", "queueName", "@workflowID=4")]
        [InlineData("GetWBPelriVoData", "<wbId>9</wbId>", "USP_WF_GetWBPelriVoData", "WB_SuccessPath", "@WBId=9")]
        public void ProcedureReads_PassTheirArgumentsAndAnswerTheRows(string op, string body, string procedure, string column, string args)
        {
            _b.Rows(procedure, column, "R-" + op);

            var (status, answer) = Call(op, body);

            Assert.True(200 == (int)status, answer);
            Assert.Contains(column + ">R-" + op + "<", answer);
            Assert.Contains(("EXEC " + procedure + " " + args).Trim() + " =>", Sql());
        }

        /// <summary>Get_Queue_ID_Name_Combo, Get_LoginIds, GetAllTemplates, GetAllMappedWorkflows, getWorkflowBlotterMetaData_WSS, GetMapleIconData: the rows of their table.</summary>
        [Theory]
        [InlineData("Get_Queue_ID_Name_Combo", "", "QueueMaster", "QM_Name")]
        [InlineData("Get_LoginIds", "", "Login", "LoginId")]
        [InlineData("GetAllTemplates", "", "Product_Class", "Template_Name")]
        [InlineData("GetAllMappedWorkflows", "", "Template_Workflow_Map", "WTM_Title")]
        [InlineData("getWorkflowBlotterMetaData_WSS", "<workflowId>4</workflowId><Selection_level>Entity</Selection_level>", "Workflow_Blotter_Metadata", "WBM_Blotter_Header")]
        [InlineData("GetMapleIconData", "<Wtm_code>FXD</Wtm_code>", "MAPLE_Access_Control", "Products")]
        public void TableReads_AnswerTheRows(string op, string body, string table, string column)
        {
            _b.Rows(table, column, "R-" + op);

            var (status, answer) = Call(op, body);

            Assert.True(200 == (int)status, answer);
            Assert.Contains(column + ">R-" + op + "<", answer);
        }

        [Fact]
        public void GetUserId_AnswersTheUserOfTheLogin()
        {
            _b.Rows("Login", "U_Id,L_Id", "U7,ops1", "U8,ops2");

            Assert.Contains("GetUserIdResult>U8<", Call("GetUserId", "<LoginID>ops2</LoginID>").Body);
            Assert.Contains("GetUserIdResult><", Call("GetUserId", "<LoginID>ops9</LoginID>").Body.Replace("GetUserIdResult/>", "GetUserIdResult><"));
        }

        [Fact]
        public void Update_User_Access_Log_PassesTheEntryToItsProcedure()
        {
            var (status, body) = Call("Update_User_Access_Log", "<wfam xmlns:a=\"" + Wf + "\"><a:Action_At>05-Jan-2026</a:Action_At><a:UAL_ID2>12</a:UAL_ID2><a:UAL_ID3>4</a:UAL_ID3>"
                + "<a:UAL_ID4>Blotter</a:UAL_ID4><a:User_ID>ops1</a:User_ID></wfam>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Update_User_Access_LogResult>true<", body);
            Assert.Contains("EXEC USP_WFUpdateUserAccessLog @templateID=12 @workflowID=4 @page=Blotter @UserID=ops1 @Action_At=05-Jan-2026", Sql());
        }

        [Fact]
        public void SetWBPelriVoData_PassesThePathsAndExpressionsToItsProcedure()
        {
            var (status, body) = Call("SetWBPelriVoData", "<WbId>9</WbId><successpath>ok</successpath><failPath>ko</failPath><initExpression>i</initExpression>"
                + "<pathExpression>p</pathExpression><outputExpression>o</outputExpression>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SetWBPelriVoDataResult>true<", body);
            Assert.Contains("EXEC USP_WF_SetWBPelriVoData @WBId=9 @WB_SuccessPath=ok @WB_FailPath=ko @WB_InitExpression=i @WB_PathExpression=p @WB_OutputExpression=o", Sql());
        }

        [Theory]
        [InlineData("QUG", "EXEC USP_MapUnmapQueueUserGroup @operation=MAP @queueName=C1 @userName=R1 @workflowId=4 @loginId=ops1")]
        [InlineData("WUG", "EXEC USP_MapUnmapWorkflowUserGroup @operation=MAP @workflowName=C1 @userName=R1 @loginId=ops1")]
        [InlineData("QBM", "EXEC USP_MapUnmapQueueButton @operation=MAP @queueName=C1 @ButtonName=R1 @workflowID=4 @loginId=ops1")]
        [InlineData("BUG", "EXEC USP_MapUnmapButtonUserGroup @operation=MAP @buttonName=C1 @userName=R1 @workflowId=4 @loginId=ops1")]
        [InlineData("CUG", "EXEC USP_MapUnmapColumnUserGroup @operation=MAP @columnName=C1 @userName=R1 @workflowId=4 @loginId=ops1")]
        public void MapUnmap_CallsTheProcedureOfThePage(string page, string exec)
        {
            var (status, body) = Call("MapUnmap", "<workflowId>4</workflowId><pageIdentifier>" + page + "</pageIdentifier><operation>MAP</operation><user>ops1</user>"
                + "<rowIdentifier>R1</rowIdentifier><columnIdentifier>C1</columnIdentifier>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("MapUnmapResult>true<", body);
            Assert.Contains(exec, Sql());
        }

        [Fact]
        public void WorkflowExportScripts_NamesTheThreeScriptFilesOfTheWorkflow()
        {
            _b.Rows("USP_CreateWorkflowSetupScripts_SP_FUNCTIONS", "Script", "<?xCREATE PROC P1 AS SELECT 1?>");
            _b.Rows("USP_CreateWorkflowSetupScripts_SP_FUNCTIONS.2", "Script", "CREATE FUNCTION F1", "() RETURNS INT");

            var (status, body) = Call("WorkflowExportScripts", "<workflowCode>FXD</workflowCode>");

            Assert.True(200 == (int)status, body);
            var files = XDocument.Parse(body).Descendants().Where(e => e.Name.LocalName == "KeyValueOfstringstring")
                .ToDictionary(e => e.Elements().First().Value, e => e.Elements().Last().Value);
            Assert.Equal("CREATE PROC P1 AS SELECT 1", files["\\Stored Procedure_Step3\\FXD_SP1.sql"]);
            Assert.Equal("CREATE FUNCTION F1() RETURNS INT", files["\\Function_Step1\\FXD_SP2.sql"]);
            Assert.Equal("", files["\\Data script_Step2\\FXD.sql"]);
            Assert.Equal("Db_Successful", files["DB_Response"]);
        }
    

        // SetupWorkflow_MultiEdit: iudQBAdetails_multiDelete .. SaveButtonDetailsWFB_Checker_MultiEdit

        [Fact]
        public void iudQBAdetails_multiDelete_DeletesEachActionAndCountsTheDeleted()
        {
            _b.Rows("Queue_Background_Actions", "QBA_ID:int", "21");

            var (status, body) = MultiEdit("iudQBAdetails_multiDelete", "<qbaDetailslist xmlns:a=\"" + Wf + "\">" + Qba(21, 5, 9) + Qba(0, 6, 9) + "</qbaDetailslist><user>maker1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("iudQBAdetails_multiDeleteResult>1<", body);
            Assert.Contains("@tableUniColumnValueChanged=21 @IUD_Type=D", Sql());
        }

        [Fact]
        public void iudQBAdetails_Checker_multiDelete_CountsTheWholeListOnceRecorded()
        {
            var (status, body) = MultiEdit("iudQBAdetails_Checker_multiDelete", "<qbaDetailslist xmlns:a=\"" + Wf + "\">" + Qba(21, 5, 9) + Qba(22, 6, 9) + "</qbaDetailslist><user>maker1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("iudQBAdetails_Checker_multiDeleteResult>2<", body);
            Assert.Equal(2, Sql().Split('\n').Count(l => l.Contains("@QBA_Action=Delete")));
        }

        [Fact]
        public void iudQBAdetails_Checker_multiEdit_RecordsAnUpdateForAStoredActionAndAnInsertForANewOne()
        {
            _b.Rows("Queue_Background_Actions", "QBA_ID:int", "21");

            var (status, body) = MultiEdit("iudQBAdetails_Checker_multiEdit", "<qbaDetailslist xmlns:a=\"" + Wf + "\">" + Qba(21, 5, 9) + Qba(0, 6, 10) + "</qbaDetailslist><user>maker1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("iudQBAdetails_Checker_multiEditResult>2<", body);
            string sql = Sql();
            Assert.Contains("@queueid=5 @buttonid=9 @constraint=C1 @priority=1 @createdBy=maker1 @QBA_ID=21 @QBA_VerifiedYN=N @QBA_Verified_By= @QBA_Rejected_By= @QBA_Deleted_By= @QBA_Action=Update", sql);
            Assert.Contains("@queueid=6 @buttonid=10 @constraint=C1 @priority=1 @createdBy=maker1 @QBA_ID= @QBA_VerifiedYN=N @QBA_Verified_By= @QBA_Rejected_By= @QBA_Deleted_By= @QBA_Action=Insert", sql);
        }

        [Fact]
        public void iudWEMdetails_multiDelete_DeletesEachMappingAndCountsThem()
        {
            _b.Rows("Workflow_Entity_Mapping", "WEM_ID:int", "7", "8");

            var (status, body) = MultiEdit("iudWEMdetails_multiDelete", "<wemDetailslist xmlns:a=\"" + Wf + "\">" + Wem(7, 3, 2) + Wem(8, 3, 5) + "</wemDetailslist><user>maker1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("iudWEMdetails_multiDeleteResult>2<", body);
            string sql = Sql();
            Assert.Contains("WHERE WEM_ID = @wemid @wemid=7", sql);
            Assert.Contains("WHERE WEM_ID = @wemid @wemid=8", sql);
        }
    

        [Fact]
        public void SetWorkflowSequenceSetting_multiEdit_SavesEachSequenceAndCountsTheSaved()
        {
            _b.Rows("Workflow_Sequenece_Master", "WSM_Id:int,WSM_Selection_level,WSM_Selection_key,WSM_WTM_ID:int", "5,Entity,SG,4");

            var (status, body) = MultiEdit("SetWorkflowSequenceSetting_multiEdit", "<arr xmlns:a=\"" + Wf + "\">" + Wsm(0, "HK") + Wsm(0, "SG") + "</arr>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SetWorkflowSequenceSetting_multiEditResult>1<", body);
            Assert.Contains("@WSM_Selection_key=HK", Sql().Split('\n').Single(l => l.Contains("INSERT INTO")));
        }
    

        [Fact]
        public void InsertUpdateWorkflowSequenceSettings_MultiEdit_PassesEachSettingToTheProcedureAndCountsThem()
        {
            string setting = "<a:Workflow_Sequence_Master_MultiEdit><a:column_name>{0}</a:column_name><a:display_Priority>{1}</a:display_Priority><a:selection_Key>SG</a:selection_Key>"
                + "<a:selection_Level>Entity</a:selection_Level><a:use_as_filter>Y</a:use_as_filter><a:wtm_Id>4</a:wtm_Id></a:Workflow_Sequence_Master_MultiEdit>";

            var (status, body) = MultiEdit("InsertUpdateWorkflowSequenceSettings_MultiEdit", "<Workflow_Sequence_Master_MultiEdit xmlns:a=\"" + Wf + "\">"
                + string.Format(setting, "Amount", 1) + string.Format(setting, "Ccy", 2) + "</Workflow_Sequence_Master_MultiEdit>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertUpdateWorkflowSequenceSettings_MultiEditResult>2<", body);
            Assert.Contains("EXEC USP_InsertUpdateWorkflowSequenceSettings @WBM_Column_Name=Ccy @Display_Priority=2 @WTM_Id=4 @Selection_Key=SG @Selection_Level=Entity =>", Sql());
        }

        [Fact]
        public void SetWorkflowSequenceSetting_Checker_MultiEdit_IsTrueOnlyWhenEveryRequestIsRecorded()
        {
            _b.Rows("Workflow_Sequenece_Master", "WSM_Id:int,WSM_Selection_level,WSM_Selection_key,WSM_WTM_ID:int", "5,Entity,SG,4");

            Assert.Contains("SetWorkflowSequenceSetting_Checker_MultiEditResult>true<", MultiEdit("SetWorkflowSequenceSetting_Checker_MultiEdit",
                "<arr xmlns:a=\"" + Wf + "\">" + Wsm(0, "HK") + Wsm(0, "TK") + "</arr><mode>Add</mode><user>maker1</user>").Body);
            Assert.Contains("SetWorkflowSequenceSetting_Checker_MultiEditResult>false<", MultiEdit("SetWorkflowSequenceSetting_Checker_MultiEdit",
                "<arr xmlns:a=\"" + Wf + "\">" + Wsm(0, "HK") + Wsm(0, "SG") + "</arr><mode>Add</mode><user>maker1</user>").Body);
            Assert.Equal(3, Sql().Split('\n').Count(l => l.Contains("@WSM_Action=Insert @WSM_Requested_By=maker1")));
        }

        [Fact]
        public void iudWEMdetails_Checker_MultiEdit_RecordsTheInsertRequest()
        {
            var (status, body) = MultiEdit("iudWEMdetails_Checker_MultiEdit", "<wemDetailslist xmlns:a=\"" + Wf + "\">" + Wem(0, 3, 2) + "</wemDetailslist><dbMode>INSERT</dbMode><user>maker1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("iudWEMdetails_Checker_MultiEditResult>true<", body);
            Assert.Contains("'INSERT',@WEM_Requested_By ) @workflowid=3 @entityid=2 @priority=2 @createdBy=maker1 @updatedBy=maker1 @WEM_VerifiedYN=N @WEM_Requested_By=maker1", Sql());
        }
    

        private static string WfType(int id, string code)
        {
            return "<a:WFTypeMaster><a:ShowButtonsOnWorkflow>Y</a:ShowButtonsOnWorkflow><a:ShowOnDashBoard>N</a:ShowOnDashBoard><a:WTM_ActiveYN>Y</a:WTM_ActiveYN><a:WTM_Code>" + code
                + "</a:WTM_Code><a:WTM_Display_seqence>3</a:WTM_Display_seqence><a:WTM_ID>" + id + "</a:WTM_ID><a:WTM_NAME>" + code + " deals</a:WTM_NAME><a:superType>FX</a:superType></a:WFTypeMaster>";
        }

        [Fact]
        public void SaveWFTypeData_MultiEdit_InsertsEachTypeWithItsPartnersColumnWhereItStandsAndAuditsIt()
        {
            _b.Rows("columns", "Found:int", "1");
            _b.Rows("Workflow_Type_Master", "WTM_ID:int,WTM_Code", "11,FXD", "12,BND");

            var (status, body) = MultiEdit("SaveWFTypeData_MultiEdit", "<arr xmlns:a=\"" + Wf + "\">" + WfType(0, "FXD") + WfType(0, "BND") + "</arr><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveWFTypeData_MultiEditResult>2<", body);
            string sql = Sql();
            Assert.Contains("WTM_Display_seqence ,WTM_Partner_Workflows", sql);
            Assert.Contains("'BND' ,N'BND deals' ,'Y' ,GETDATE() ,'FX' ,'maker1' ,'N' ,'Y' ,'3'", sql);
            Assert.Contains("@tableUniColumnValueChanged=12 @IUD_Type=I", sql);
        }

        [Fact]
        public void UpdateWFTypeData_MultiEdit_UpdatesEachTypeAuditingItBeforeAndAfter()
        {
            var (status, body) = MultiEdit("UpdateWFTypeData_MultiEdit", "<arr xmlns:a=\"" + Wf + "\">" + WfType(11, "FXD") + "</arr><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("UpdateWFTypeData_MultiEditResult>1<", body);
            string sql = Sql();
            Assert.Contains("WTM_Code= 'FXD' ,WTM_Title = N'FXD deals'", sql);
            Assert.Contains("WHERE WTM_ID in('11')", sql);
            Assert.Contains("@tableUniColumnValueChanged=11 @IUD_Type=U @old_new_flag=O", sql);
            Assert.Contains("@tableUniColumnValueChanged=11 @IUD_Type=U @old_new_flag=N", sql);
        }

        [Fact]
        public void SaveWFTypeData_Checker_MultiEdit_RecordsAnInsertRequestForEachType()
        {
            var (status, body) = MultiEdit("SaveWFTypeData_Checker_MultiEdit", "<arr xmlns:a=\"" + Wf + "\">" + WfType(0, "FXD") + WfType(0, "BND") + "</arr><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveWFTypeData_Checker_MultiEditResult>2<", body);
            var requests = Sql().Split('\n').Where(l => l.Contains("Workflow_Type_Master_Checker")).ToArray();
            Assert.Equal(2, requests.Length);
            Assert.Contains("'BND' ,'BND deals'", requests[1]);
            Assert.Contains(", 'Insert' ,'maker1' )", requests[1]);
        }

        [Fact]
        public void UpdateWFTypeData_Checker_MultiEdit_RecordsAnUpdateRequestForTheType()
        {
            var (status, body) = MultiEdit("UpdateWFTypeData_Checker_MultiEdit", "<arr xmlns:a=\"" + Wf + "\">" + WfType(11, "FXD") + "</arr><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("UpdateWFTypeData_Checker_MultiEditResult>1<", body);
            string request = Sql().Split('\n').Single(l => l.Contains("Workflow_Type_Master_Checker"));
            Assert.Contains(",'11' , 'N'", request);
            Assert.Contains("'Update'", request);
        }
    

        [Fact]
        public void DeleteQueue_MultiEdit_DeletesTheQueuesInOneBatchAuditingTheFirst()
        {
            var (status, body) = MultiEdit("DeleteQueue_MultiEdit", "<I_FillStruAddQueue xmlns:a=\"" + Wf + "\"><a:AddQueueInput><a:strQId>15</a:strQId></a:AddQueueInput>"
                + "<a:AddQueueInput><a:strQId>16</a:strQId></a:AddQueueInput></I_FillStruAddQueue><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteQueue_MultiEditResult>true<", body);
            string sql = Sql();
            Assert.Contains("Where QM_Id = '15' Delete from PelroRioCommon..QueueMaster", sql);
            Assert.Contains("Where QM_Id = '16'", sql);
            Assert.Contains("@tableUniColumnValueChanged=15 @IUD_Type=D @old_new_flag=O @actionby=maker1", sql);
        }

        [Fact]
        public void DeleteButtons_Checker_MultiEdit_RecordsADeleteRequestForEachButton()
        {
            var (status, body) = MultiEdit("DeleteButtons_Checker_MultiEdit", "<buttonmaster xmlns:a=\"" + Wf + "\"><a:ButtonMaster><a:WBCaption>Approve</a:WBCaption><a:WFBID>9</a:WFBID></a:ButtonMaster>"
                + "<a:ButtonMaster><a:WBCaption>Reject</a:WBCaption><a:WFBID>10</a:WFBID></a:ButtonMaster></buttonmaster><WFId>4</WFId><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteButtons_Checker_MultiEditResult>true<", body);
            var requests = Sql().Split('\n').Where(l => l.Contains("Workflow_Buttons_Checker")).ToArray();
            Assert.Equal(2, requests.Length);
            Assert.Contains("VALUES( '10' ,'Reject'", requests[1]);
            Assert.Contains(",'DELETE' ,'' ,'maker1'", requests[1]);
        }
    

        [Fact]
        public void SaveButtonDetailsWFB_MultiEdit_InsertsEachNewButtonAndAuditsItsId()
        {
            _b.Rows("Workflow_Buttons", "WB_ID:int,WB_Caption,WB_WorkFlow_Type_ID", "31,Approve,4", "32,Reject,4", "33,Reject,5");
            string button = "<a:ButtonMaster><a:WBCaption>{0}</a:WBCaption><a:WBWorkFlowTypeID>4</a:WBWorkFlowTypeID><a:WFBID>0</a:WFBID></a:ButtonMaster>";

            var (status, body) = MultiEdit("SaveButtonDetailsWFB_MultiEdit", "<buttonmaster xmlns:a=\"" + Wf + "\">" + string.Format(button, "Approve") + string.Format(button, "Reject")
                + "</buttonmaster><WFId>4</WFId><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveButtonDetailsWFB_MultiEditResult>2<", body);
            string sql = Sql();
            Assert.Contains("VALUES( N'Reject' ,''", sql);
            Assert.Contains("@tableUniColumnValueChanged=31 @IUD_Type=I", sql);
            Assert.Contains("@tableUniColumnValueChanged=32 @IUD_Type=I", sql);
        }
    

        [Fact]
        public void SaveButtonDetailsWFB_Checker_MultiEdit_RecordsAnInsertRequestForANewButtonAndAnUpdateRequestForAStoredOne()
        {
            string button = "<a:ButtonMaster><a:WBCaption>{0}</a:WBCaption><a:WFBID>{1}</a:WFBID></a:ButtonMaster>";

            var (status, body) = MultiEdit("SaveButtonDetailsWFB_Checker_MultiEdit", "<buttonmaster xmlns:a=\"" + Wf + "\">" + string.Format(button, "Approve", "")
                + string.Format(button, "Reject", "9") + "</buttonmaster><WFId>4</WFId><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveButtonDetailsWFB_Checker_MultiEditResult>true<", body);
            var requests = Sql().Split('\n').Where(l => l.Contains("Workflow_Buttons_Checker") && l.Contains("VALUES(")).ToArray();
            Assert.Equal(2, requests.Length);
            Assert.Contains("VALUES( 'Approve'", requests[0]);
            Assert.Contains(",'INSERT' ,'maker1'", requests[0]);
            Assert.Contains("VALUES( '9' ,'Reject'", requests[1]);
            Assert.Contains(",'UPDATE' ,'maker1'", requests[1]);
        }
    }
}
