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
    

        // SetupWorkflow: VerifySecondAccessControl_Checker .. Check_DuplicateColumnUser
        private const string Bm = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.WorkflowBlotterMetadata";

        private string Line(string text)
        {
            return _b.SqlOutput.Split('\n').First(l => l.Contains(text));
        }

        [Fact]
        public void VerifySecondAccessControl_Checker_DeletesOrUpdatesTheControlAsThePendingActionSays()
        {
            _b.Rows("First_Access_Control_Checker", "FAC_Checker_id:int,FAC_ID,FAC_WTM_id,FAC_Login_Group,FAC_Access_Type_ID,FAC_Verified_YN,FAC_Action",
                "3,12,4,Ops,2,N,DELETE", "5,14,4,Risk,1,N,UPDATE");

            var (status, body) = Call("VerifySecondAccessControl_Checker", "<CheckerID>3</CheckerID><DeleteFlag>true</DeleteFlag><Login>chk1</Login>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("VerifySecondAccessControl_CheckerResult>true<", body);
            Assert.Contains("WHERE fac_id = '12'", Line("DELETE FROM"));
            Assert.Contains("FAC_Deleted_By='chk1'", Line("FAC_Deleted_YN='Y'"));

            (status, body) = Call("VerifySecondAccessControl_Checker", "<CheckerID>5</CheckerID><DeleteFlag>false</DeleteFlag><Login>chk1</Login>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("FAC_Login_Group = 'Risk'", Line("where FAC_ID = '14'"));
            Assert.Contains("Where FAC_Checker_id = 5", Line("FAC_Verified_YN='Y'"));
            Assert.Contains("VerifySecondAccessControl_CheckerResult>false<", Call("VerifySecondAccessControl_Checker", "<CheckerID>0</CheckerID><DeleteFlag>false</DeleteFlag><Login>chk1</Login>").Body);
        }

        [Fact]
        public void RejectSecondAccessControl_MarksThePendingRowRejected()
        {
            var (status, body) = Call("RejectSecondAccessControl", "<CheckerID>3</CheckerID><DeleteFlag>false</DeleteFlag><FAC_ID>12</FAC_ID><Login>chk1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("RejectSecondAccessControlResult>true<", body);
            Assert.Contains("Where FAC_Checker_id = '3'", Line("FAC_Rejected_By='chk1'"));
        }

        [Fact]
        public void GetSecondAccessControlRequestedBy_AnswersTheMaker()
        {
            _b.Rows("First_Access_Control_Checker", "FAC_Checker_id:int,WB_Requested_By", "3,maker1", "4,maker2");

            var (status, body) = Call("GetSecondAccessControlRequestedBy", "<checkerid>3</checkerid>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            Assert.Equal(new[] { "maker1" }, XDocument.Parse(body).Descendants(a + "WB_Requested_By").Select(e => e.Value).ToArray());
            Assert.Contains("SELECT FAC_Requested_By AS WB_Requested_By from", Line("First_Access_Control_Checker"));
        }

        [Fact]
        public void InsertRightClickLabel_UpdatesTheMappedActionAndInsertsTheNewOne_CheckDuplicateQueueActionFindsTheMapping()
        {
            _b.Rows("Queue_actions", "QA_ID:int,QA_QM_ID:int,QA_RCA_ID:int", "9,5,4");
            string rc = "<a:InsertRightClick><a:QA_Display_Sequence>{0}</a:QA_Display_Sequence><a:QA_ID>{1}</a:QA_ID><a:QA_QM_ID>5</a:QA_QM_ID><a:RCA_ID>{2}</a:RCA_ID></a:InsertRightClick>";

            var (status, body) = Call("InsertRightClickLabel", "<QueueInput xmlns:a=\"" + Wf + "\">" + string.Format(rc, 2, 9, 4) + string.Format(rc, 3, "", 6) + "</QueueInput>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertRightClickLabelResult>true<", body);
            Assert.Contains("WHERE QA_ID ='9'", Line("SET QA_Display_Sequence='2'"));
            Assert.Matches("'5'\\s+,'6'\\s+,'3'", Line("INSERT INTO"));
            Assert.Contains("Result>true<", Call("CheckDuplicateQueueAction", "<I_QBID>5</I_QBID><I_RCAID>4</I_RCAID><chkONGrp>false</chkONGrp>").Body);
            Assert.Contains("Result>false<", Call("CheckDuplicateQueueAction", "<I_QBID>5</I_QBID><I_RCAID>6</I_RCAID><chkONGrp>false</chkONGrp>").Body);
        }

        [Fact]
        public void LoadRightClickLabelDetails_AnswersTheQueuesActionsWithTheLabelFilter()
        {
            _b.Rows("Right_Click_Actions", "RCA_ID:bigint,RCA_Label,QA_ID:bigint,QA_RCA_ID:bigint,QA_Display_Sequence:bigint,QA_QM_ID:bigint", "4,Export,9,4,1,5", "6,Copy,10,6,2,7");

            var (status, body) = Call("LoadRightClickLabelDetails", "<QM_ID>5</QM_ID><StrRCLName>Exp</StrRCLName>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            Assert.Equal(new[] { "4:Export:9" }, XDocument.Parse(body).Descendants(a + "RightClickLabel")
                .Select(r => (string)r.Element(a + "RCA_ID") + ":" + (string)r.Element(a + "RCA_Label") + ":" + (string)r.Element(a + "QA_ID")).ToArray());
            Assert.Contains("AND RCA_Label like '%Exp%'", Line("UNION ALL"));
        }

        [Fact]
        public void DeleteRightClickLabel_AndDeleteRCA_DeleteTheQueueActionsOfTheList()
        {
            var (status, body) = Call("DeleteRightClickLabel", "<_QAID>'9', '10'</_QAID>");
            var (rcaStatus, rcaBody) = Call("DeleteRCA", "<_QA_ID>11</_QA_ID>");

            Assert.True(200 == (int)status && 200 == (int)rcaStatus, body + rcaBody);
            Assert.Contains("DeleteRightClickLabelResult>true<", body);
            Assert.Contains("DeleteRCAResult>true<", rcaBody);
            Assert.Contains("QA_ID in('9','10')", Line("Queue_actions"));
            Assert.Contains("QA_ID in('11')", Line("Queue_Actions"));
        }

        [Fact]
        public void FillProductName_AnswersTheProductOfTheName()
        {
            _b.Rows("Product_Class", "Product_Id:bigint,Product_Code,Product_Name,Internal_Product_Class:bigint,Customer_Include_Exclude", "3,FXS,101,7,I", "4,BND,102,8,E");

            var (status, body) = Call("FillProductName", "<I_ProdNm>102</I_ProdNm>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            var p = XDocument.Parse(body).Descendants(a + "ProductDetail").Single();
            Assert.Equal("4:BND:8", (string)p.Element(a + "Product_Id") + ":" + (string)p.Element(a + "Product_Code") + ":" + (string)p.Element(a + "Internal_Product_Class"));
        }
    

        [Fact]
        public void ButtonDetails_AnswersTheButtonsOfTheQueue()
        {
            _b.Rows("Queue_Button_Details", "QB_ID:bigint,QB_QM_ID:bigint,QB_Button_Title,QB_Execute_SP,QB_Next_Step:bigint", "2,5,Approve,usp_Approve,16", "3,6,Reject,usp_Reject,17");

            var (status, body) = Call("ButtonDetails", "<QM_ID>5</QM_ID>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            Assert.Equal(new[] { "2:Approve:usp_Approve:16" }, XDocument.Parse(body).Descendants(a + "Queue_Button_Detail").Select(q => (string)q.Element(a + "QB_ID") + ":"
                + (string)q.Element(a + "QB_Button_Title") + ":" + (string)q.Element(a + "QB_Execute_SP") + ":" + (string)q.Element(a + "QB_Next_Step")).ToArray());
        }

        [Fact]
        public void InsertUpdateButtonDetails_UpdatesTheButtonThatStandsAndInsertsTheNew_CheckDuplicateButtonFindsIt()
        {
            _b.Rows("Queue_Button_Details", "QB_ID:bigint,QB_QM_ID:bigint", "2,5");
            string qb = "<a:Queue_Button_Detail><a:QB_Button_Title>{0}</a:QB_Button_Title><a:QB_Execute_SP>{1}</a:QB_Execute_SP><a:QB_ID>{2}</a:QB_ID>"
                + "<a:QB_Next_Step>16</a:QB_Next_Step><a:QB_QM_ID>5</a:QB_QM_ID></a:Queue_Button_Detail>";

            var (status, body) = Call("InsertUpdateButtonDetails", "<input xmlns:a=\"" + Wf + "\">" + string.Format(qb, "Approve", "usp_A", 2) + string.Format(qb, "Hold", "usp_H", 0) + "</input>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertUpdateButtonDetailsResult>true<", body);
            Assert.Contains("WHERE Qb_ID ='2'", Line("SET QB_Button_Title='Approve'"));
            Assert.Matches("'5'\\s+,'Hold'\\s+,'usp_H'\\s+,'16'", Line("INSERT INTO"));
            Assert.Contains("Result>true<", Call("CheckDuplicateButton", "<I_QBID>2</I_QBID><I_QBQMID>5</I_QBQMID>").Body);
            Assert.Contains("Result>false<", Call("CheckDuplicateButton", "<I_QBID>2</I_QBID><I_QBQMID>6</I_QBQMID>").Body);
        }

        [Fact]
        public void DeleteButtonDetails_DeletesTheButtonsOfTheList()
        {
            var (status, body) = Call("DeleteButtonDetails", "<_QBID>2,3</_QBID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteButtonDetailsResult>true<", body);
            Assert.Contains("QB_ID in('2','3')", Line("Queue_Button_Details"));
        }

        [Fact]
        public void ButtonDetailsCaption_AnswersTheQueuesButtonsWithTheirQueuesWhenAsked()
        {
            _b.Rows("Workflow_Buttons", "Wb_Caption,Wb_Active_YN,QBM_Enabled_YN,QBM_WB_ID:bigint,QBM_QM_ID:bigint,QBM_Success_Queue_ID:bigint,QBM_SP", "Approve,Y,N,7,5,16,usp_A", "Hold,Y,Y,8,6,17,usp_H");

            var (status, body) = Call("ButtonDetailsCaption", "<QM_ID>5</QM_ID><flag_sqfq>true</flag_sqfq><StrRCLName></StrRCLName>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            var b = XDocument.Parse(body).Descendants(a + "ButtonDetail").Single();
            Assert.Equal("Approve:N:7:16:usp_A", string.Join(":", new[] { "Wb_Caption", "QBM_Enabled_YN", "QBM_WB_ID", "QBM_Success_Queue_ID", "QBM_SP" }.Select(n => (string)b.Element(a + n))));
        }

        [Fact]
        public void GET_Count_SaysWhetherTheMappingHasAllSixQueueColumns()
        {
            string[] columns = { "name", "QBM_Success_Queue_ID", "QBM_Fail_Queue_ID", "QBM_SP", "QBM_Text1", "QBM_Text2", "QBM_Text3" };
            _b.Rows("syscolumns", columns);
            Assert.Contains("GET_CountResult>true<", Call("GET_Count", "").Body);

            _b.Rows("syscolumns", columns.Take(6).ToArray());
            Assert.Contains("GET_CountResult>false<", Call("GET_Count", "").Body);
        }

        [Fact]
        public void SaveButtonDetails_UpdatesTheMappingAndAuditsItsId()
        {
            _b.Rows("Queue_Button_Mapping", "QBM_ID:int,QBM_QM_ID:int,QBM_WB_ID:int", "30,6,7", "31,5,7");

            var (status, body) = Call("SaveButtonDetails", "<SaveButtonMasterData xmlns:a=\"" + Wf + "\"><a:ButtonDetail><a:QBMEnabledYN>Y</a:QBMEnabledYN><a:QBMQM_Id>5</a:QBMQM_Id>"
                + "<a:QBM_Modified_By>maker1</a:QBM_Modified_By><a:QBM_SP>usp_A</a:QBM_SP><a:WBID>7</a:WBID></a:ButtonDetail></SaveButtonMasterData><flag_sqfq>true</flag_sqfq><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveButtonDetailsResult>true<", body);
            Assert.Contains("QBM_SP= 'usp_A'", Line("UPDATE Queue_Button_Mapping"));
            Assert.Contains("@tableUniColumnValueChanged=31", Line("USP_AuditWorkflowTables"));
        }

        [Fact]
        public void DeleteQueue_DeletesEachQueueAndAuditsTheFirst()
        {
            string q = "<a:AddQueueInput><a:strQId>{0}</a:strQId></a:AddQueueInput>";

            var (status, body) = Call("DeleteQueue", "<I_FillStruAddQueue xmlns:a=\"" + Wf + "\">" + string.Format(q, 15) + string.Format(q, 16) + "</I_FillStruAddQueue><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteQueueResult>true<", body);
            Assert.Contains("Where QM_Id = '16'", Line("Where QM_Id = '15'"));
            Assert.Contains("@tableUniColumnValueChanged=15 @IUD_Type=D", Line("USP_AuditWorkflowTables"));
        }
    

        [Fact]
        public void FillExistingQueue_AnswersTheNamedQueueOfTheWorkflowType()
        {
            _b.Rows("QueueMaster", "ID:bigint,Code,Name,QM_Workflow_Type_ID:bigint,QM_Name,WTM_Code", "15,APR,Approval,4,Approval,FXD", "16,SET,Settle,4,Settle,FXD", "17,APR2,Approval,5,Approval,BND");

            var (status, body) = Call("FillExistingQueue", "<intProdCode></intProdCode><intProdName></intProdName><intWFTypeID>4</intWFTypeID><I_QueueNm>Approval</I_QueueNm>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            Assert.Equal(new[] { "15:APR:FXD" }, XDocument.Parse(body).Descendants(a + "QueueDetails").Select(q => (string)q.Element(a + "ID") + ":" + (string)q.Element(a + "Code") + ":" + (string)q.Element(a + "WTM_Code")).ToArray());
        }

        [Fact]
        public void FillProductCode_AnswersTheEntitysActiveSchemes()
        {
            _b.Rows("Scheme_Codes", "Scheme_Name,Scheme_Code,Scheme_Entity_ID:bigint,Active_YN", "Gold,11,2,Y", "Silver,12,2,N", "Bronze,13,3,Y");

            var (status, body) = Call("FillProductCode", "<EntityID>2</EntityID><I_SchemeNM></I_SchemeNM>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            Assert.Equal(new[] { "11" }, XDocument.Parse(body).Descendants(a + "Scheme_Code").Select(e => e.Value).ToArray());
        }

        [Fact]
        public void FillProductIDSchemeID_JoinsTheProductIdAndTheSchemeCode()
        {
            _b.Rows("Product_Class", "Product_Id:bigint,Product_Name", "3,101", "4,102");
            _b.Rows("Scheme_Codes", "Scheme_code,Scheme_Name", "G1,Gold", "S1,Silver");

            var (status, body) = Call("FillProductIDSchemeID", "<strProdName>102</strProdName><strSchemeName>Silver</strSchemeName>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("FillProductIDSchemeIDResult>4,S1<", body);
        }

        [Fact]
        public void FillSuccessQueueName_AndFillFailQueueName_AnswerTheQueuesName()
        {
            _b.Rows("QueueMaster", "QM_Id:int,Qm_Name", "15,Approval", "16,Settle");

            Assert.Contains("FillSuccessQueueNameResult>Settle<", Call("FillSuccessQueueName", "<strSuccessQueue>16</strSuccessQueue>").Body);
            Assert.Contains("FillFailQueueNameResult>Approval<", Call("FillFailQueueName", "<strfailQueue>15</strfailQueue>").Body);
            Assert.Contains("FillFailQueueNameResult i:nil=\"true\"", Call("FillFailQueueName", "<strfailQueue>17</strfailQueue>").Body);
        }

        [Fact]
        public void FillGLAccountNo_AnswersTheProductsActiveAccountsOfTheEntity()
        {
            _b.Rows("GL_Account_Master", "AM_ID:bigint,AM_Account_No,AM_Misc5:int,AM_Active_YN,AM_Entity_Id:bigint", "1,GL100,7,Y,2", "2,GL200,7,N,2", "3,GL300,7,Y,3", "4,GL400,8,Y,2");

            var (status, body) = Call("FillGLAccountNo", "<intProdCode>7</intProdCode><EntityID>2</EntityID>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            Assert.Equal(new[] { "GL100" }, XDocument.Parse(body).Descendants(a + "AM_Account_No").Select(e => e.Value).ToArray());
        }

        [Fact]
        public void InsertQueue_UpdatesTheQueueOfTheWorkflowTypeAndRefusesAnother()
        {
            _b.Rows("QueueMaster", "QM_Id:int,QM_workflow_Type_ID:int", "15,4");
            string q = "<I_FillStruAddQueue xmlns:a=\"" + Wf + "\"><a:AddQueueInput><a:strQId>{0}</a:strQId><a:strQName>Approval2</a:strQName></a:AddQueueInput></I_FillStruAddQueue>"
                + "<strSchemeID>0</strSchemeID><intProdid>0</intProdid><intWFTypeID>4</intWFTypeID><Login>maker1</Login>";

            var (status, body) = Call("InsertQueue", string.Format(q, 15));

            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertQueueResult>true<", body);
            Assert.Contains("WHERE QM_Id = '15'", Line("SET QM_Name = N'Approval2'"));
            Assert.Contains("@tableUniColumnValueChanged=15", Line("USP_AuditWorkflowTables"));
            Assert.Contains("InsertQueueResult>false<", Call("InsertQueue", string.Format(q, 16)).Body);
        }

        [Fact]
        public void FillQueueDesigner_AnswersTheFailQueueOfTheWorkflowType()
        {
            _b.Rows("QueueMaster", "ID:bigint,Name,QM_Workflow_Type_ID:int,QM_Name", "15,Approval,4,Approval", "16,Settle,4,Settle", "17,Settle,5,Settle");

            var (status, body) = Call("FillQueueDesigner", "<I_StrAliasCode></I_StrAliasCode><I_StrProductcode></I_StrProductcode><I_StrWFType_Id>4</I_StrWFType_Id>"
                + "<I_QmSuccessQueue></I_QmSuccessQueue><I_QmFailQueue>Settle</I_QmFailQueue><i_BkQueueName></i_BkQueueName>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            Assert.Equal(new[] { "16" }, XDocument.Parse(body).Descendants(a + "ID").Select(e => e.Value).ToArray());
        }

        [Fact]
        public void SaveQueueName_InsertsTheQueueUnderACodeOfItsWorkflowAndMapsTheWorkflowsButtons()
        {
            _b.Rows("Workflow_type_master", "WTM_ID:int,WTM_Code", "4,FXD");
            _b.Rows("QueueMaster", "QM_ID:int,QM_Workflow_Type_ID:int,QM_Name,QM_Code", "15,4,Approval,X");

            var (status, body) = Call("SaveQueueName", "<I_StrQueueName>Approval</I_StrQueueName><I_StrAliasCode></I_StrAliasCode><I_StrProductcode></I_StrProductcode><intWFTypeId>4</intWFTypeId><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveQueueNameResult>true<", body);
            Assert.Matches("Values\\( N'Approval'.*,'4'\\s+,'APPR[FXD]{3}\\d{3}'\\)", Line("INSERT INTO PelroRioCommon..QueueMaster"));
            Assert.Contains("Select  '15'", Line("Queue_Button_Mapping"));
            Assert.Contains("@tableUniColumnValueChanged=15 @IUD_Type=I", Line("USP_AuditWorkflowTables"));
        }
    

        [Fact]
        public void QueueUserGroupDetails_AnswersTheQueuesEnabledGroupsWithTheOthersUnlessExported()
        {
            _b.Rows("Queue_User_Group", "QUG_ID:bigint,QUG_Group_ID,QUG_Queue_ID:bigint,NAME,U_Id,U_Status", "41,Ops,5,Ops,Ops,E", "42,Risk,5,Risk,Risk,D", "43,Sales,6,Sales,Sales,E");

            var (status, body) = Call("QueueUserGroupDetails", "<I_strUserName>Op</I_strUserName><Int_QueueID>5</Int_QueueID><Export>false</Export>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            Assert.Equal(new[] { "41:Ops" }, XDocument.Parse(body).Descendants(a + "QueueUserGrp").Select(q => (string)q.Element(a + "QUG_ID") + ":" + (string)q.Element(a + "NAME")).ToArray());
            string sql = Line("QUG_Queue_ID ='5'");
            Assert.Contains("UNION ALL", sql);
            Assert.Contains("AND NAME like ('%' + @UserName + '%')", sql);
            Assert.Contains("@UserName=Op", sql);
        }

        [Fact]
        public void SaveQUserGroup_InsertsEachGroupOfTheQueueAndAuditsItsId()
        {
            _b.Rows("Queue_User_Group", "QUG_ID:int,QUG_Queue_ID:int,QUG_Group_ID", "41,5,Ops", "42,5,Risk");
            string g = "<a:QUsrGrpInput><a:Id>5</a:Id><a:QUserGrp>{0}</a:QUserGrp></a:QUsrGrpInput>";

            var (status, body) = Call("SaveQUserGroup", "<Qusergrp xmlns:a=\"" + Wf + "\">" + string.Format(g, "Ops") + string.Format(g, "Risk") + "</Qusergrp><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveQUserGroupResult>true<", body);
            Assert.Matches("'5'\\s+,'Ops'", Line("INSERT INTO PelroRioCommon..Queue_User_Group"));
            string[] audits = _b.SqlOutput.Split('\n').Where(l => l.Contains("USP_AuditWorkflowTables")).ToArray();
            Assert.Contains("@tableUniColumnValueChanged=41", audits[0]);
            Assert.Contains("@tableUniColumnValueChanged=42", audits[1]);
        }

        [Fact]
        public void SaveAllowedQueue_InsertsEachAllowedQueueOnce()
        {
            string q = "<a:Queue_Change_Status><a:Q_AllowedQID>{0}</a:Q_AllowedQID><a:Q_ID>5</a:Q_ID></a:Queue_Change_Status>";

            var (status, body) = Call("SaveAllowedQueue", "<input xmlns:a=\"" + Wf + "\">" + string.Format(q, 16) + string.Format(q, 17) + "</input><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveAllowedQueueResult>true<", body);
            string[] inserts = _b.SqlOutput.Split('\n').Where(l => l.Contains("INSERT INTO PelroRioCommon..Queue_Change_Status")).ToArray();
            Assert.Equal(2, inserts.Length);
            Assert.Single(inserts, l => l.Contains("'16'"));
            Assert.Contains("'17'", inserts[1]);
        }

        [Fact]
        public void CheckDuplicate_CountsTheQueuesGroupOrAllowedQueue()
        {
            _b.Rows("Queue_User_Group", "QUG_Queue_ID:int,QUG_Group_ID", "5,Ops");
            _b.Rows("Queue_Change_Status", "QCS_Queue_ID:int,QCS_Allowed_Queue_ID:int", "5,16");
            string check = "<I_QID>5</I_QID><I_UserID>{0}</I_UserID><chkONGrp>true</chkONGrp><I_forAllowedQueue>{1}</I_forAllowedQueue>";

            Assert.Contains("CheckDuplicateResult>true<", Call("CheckDuplicate", string.Format(check, "Ops", "")).Body);
            Assert.Contains("CheckDuplicateResult>false<", Call("CheckDuplicate", string.Format(check, "Risk", "")).Body);
            Assert.Contains("CheckDuplicateResult>true<", Call("CheckDuplicate", string.Format(check, "16", "Y")).Body);
            Assert.Contains("CheckDuplicateResult>false<", Call("CheckDuplicate", string.Format(check, "Ops", "Y")).Body);
        }

        [Fact]
        public void DeleteUncheckedQUserGrp_DeletesAndAuditsTheGroupsOrDeletesTheAllowedQueues()
        {
            string del = "<Login>maker1</Login><I_UnchkedUser>{0}</I_UnchkedUser><I_QueueID>5</I_QueueID><I_forAllowedQueue>{1}</I_forAllowedQueue>";

            var (status, body) = Call("DeleteUncheckedQUserGrp", string.Format(del, "'41','42'", ""));
            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteUncheckedQUserGrpResult>true<", body);
            Assert.Contains("Result>true<", Call("DeleteUncheckedQUserGrp", string.Format(del, "16", "Y")).Body);

            string[] sql = _b.SqlOutput.Split('\n');
            Assert.Equal(2, sql.Count(l => l.Contains("USP_AuditWorkflowTables") && l.Contains("@IUD_Type=D")));
            Assert.Contains(sql, l => l.Contains("where QUG_ID IN('41','42')"));
            Assert.Contains("AND QCS_Queue_ID ='5'", sql.First(l => l.Contains("QCS_Allowed_Queue_ID IN('16')")));
        }

        [Fact]
        public void UpdateEditedQueueName_RenamesTheQueueAndAuditsIt()
        {
            var (status, body) = Call("UpdateEditedQueueName", "<QID>15</QID><I_CurrentQName>Approval</I_CurrentQName><I_NewQName>Approve</I_NewQName>"
                + "<I_ProdID>3</I_ProdID><I_SchemeId>G1</I_SchemeId><I_WFtypeId>4</I_WFtypeId><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("UpdateEditedQueueNameResult>true<", body);
            Assert.Matches("AND QM_Name='Approval'\\s+AND QM_ID='15'", Line("SET QM_Name='Approve'"));
            Assert.Contains("@tableUniColumnValueChanged=15 @IUD_Type=U", Line("USP_AuditWorkflowTables"));
        }

        [Fact]
        public void CheckQueueName_FindsTheNameInTheProductSchemeAndWorkflowType()
        {
            _b.Rows("QueueMaster", "Qm_Product_Id,Scheme_Alias_Code,QM_Workflow_Type_ID:int,QM_Name", "3,G1,4,Approval");
            string check = "<I_CurrentQName>Approval</I_CurrentQName><I_ProdID>3</I_ProdID><I_SchemeId>G1</I_SchemeId><I_WFtypeId>{0}</I_WFtypeId>";

            Assert.Contains("CheckQueueNameResult>true<", Call("CheckQueueName", string.Format(check, 4)).Body);
            Assert.Contains("CheckQueueNameResult>false<", Call("CheckQueueName", string.Format(check, 5)).Body);
        }

        [Fact]
        public void UpdateFromExcelQueue_UpdatesTheQueuesLinksInUpdateModeElseTheWholeQueue()
        {
            string upd = "<import xmlns:a=\"" + Wf + "\"><a:ImportFromExcel><a:Process_Button_Title>Go</a:Process_Button_Title><a:Queue_Name>NewQ</a:Queue_Name></a:ImportFromExcel></import>"
                + "<intProdCode></intProdCode><intProdName></intProdName><intWFTypeID>4</intWFTypeID><I_SuccessQId>16</I_SuccessQId><I_FailQId>17</I_FailQId>"
                + "<I_QueueNm>Approval</I_QueueNm><i_QID>15</i_QID><i_BkClickQ>14</i_BkClickQ><Login>maker1</Login><I_Mode>{0}</I_Mode>";

            var (status, body) = Call("UpdateFromExcelQueue", string.Format(upd, "update"));
            Assert.True(200 == (int)status, body);
            Assert.Contains("UpdateFromExcelQueueResult>true<", body);
            string links = Line("Qm_success_queue ='16'");
            Assert.Contains(",qm_fail_queue ='17'", links);
            Assert.DoesNotContain("QM_Name ='NewQ'", links);

            Assert.Contains("Result>true<", Call("UpdateFromExcelQueue", string.Format(upd, "Import")).Body);
            string whole = Line("QM_Name ='NewQ'");
            Assert.Contains("QM_Next_Button_Caption ='Go'", whole);
            Assert.Matches("And QM_Name='Approval'\\s+And QM_ID='15'", whole);
        }

        [Fact]
        public void UserGroupDetailsForExport_AnswersTheEnabledGroupsOfTheQueues()
        {
            _b.Rows("Queue_User_Group", "QUG_ID:bigint,QUG_Group_ID,QUG_Queue_ID:bigint,NAME,WTM_Code,U_Status", "41,Ops,5,Ops,FXD,E", "42,Risk,6,Risk,FXD,D");

            var (status, body) = Call("UserGroupDetailsForExport", "<Int_QueueID>5,6</Int_QueueID>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            Assert.Equal(new[] { "Ops:FXD" }, XDocument.Parse(body).Descendants(a + "QueueUserGrp").Select(q => (string)q.Element(a + "NAME") + ":" + (string)q.Element(a + "WTM_Code")).ToArray());
            Assert.Contains("AND QUG_Queue_ID IN ('5','6')", Line("Queue_User_Group QUG"));
        }
    
    }
}
