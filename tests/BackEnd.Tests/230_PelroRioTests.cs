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

        // SetupWorkflow: FetchRightActionData .. VerifySecondAccessControl

        private static string[] Values(string body, string element)
        {
            XNamespace a = Wf;
            return XDocument.Parse(body).Descendants(a + element).Select(e => e.Value).ToArray();
        }

        [Fact]
        public void FetchRightActionData_AnswersTheModulesActionsAndAllOfThemForALL()
        {
            _b.Rows("Right_Click_Actions", "RCA_ID:bigint,RCA_Label,Module_Type", "4,Export,QUEUE", "5,Copy,MENU");

            var (status, body) = Call("FetchRightActionData", "<ModuleType>QUEUE</ModuleType>");
            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "Export" }, Values(body, "RCA_Label"));
            var (_, all) = Call("FetchRightActionData", "<ModuleType>all</ModuleType>");
            Assert.Equal(new[] { "Export", "Copy" }, Values(all, "RCA_Label"));
        }

        [Fact]
        public void ModuleType_AnswersTheMenuModuleNamesOfCommonData()
        {
            _b.Rows("COMMON_DATA", "Data_Type,Data_Value", "Menu_Module_Name,QUEUE", "WFB_EXECUTION_TYPE,SP");

            var (status, body) = Call("ModuleType", "");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "QUEUE" }, Values(body, "Data_Value"));
        }

        [Fact]
        public void FillExecutionObjType_AnswersTheExecutionTypesOfCommonData()
        {
            _b.Rows("COMMON_DATA", "Data_Type,Data_Value", "Menu_Module_Name,QUEUE", "WFB_EXECUTION_TYPE,SP");

            var (status, body) = Call("FillExecutionObjType", "");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "SP" }, Values(body, "Data_Value"));
        }

        [Fact]
        public void FillWFType_AnswersTheActiveTypes()
        {
            _b.Rows("Workflow_Type_Master", "WTM_CODE,WTM_ID,WTM_ActiveYN", "FX Deals,4,Y", "Bonds,5,N");

            var (status, body) = Call("FillWFType", "<WFType></WFType>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "FX Deals" }, Values(body, "WTM_Code"));
        }

        [Fact]
        public void FillButtonMstDetails_AnswersTheButtonsOfTheWorkflowWithTheirCodeWhereTheColumnStands()
        {
            _b.Rows("Workflow_Buttons", "WB_ID:bigint,WB_Caption,WB_WorkFlow_Type_ID:bigint,WB_Code", "9,Approve,4,FXD_APP", "10,Reject,5,BND_REJ");
            _b.Rows("SysColumns", "COLUMN_NAME", "WB_Code");

            var (status, body) = Call("FillButtonMstDetails", "<WorkflowId>4</WorkflowId>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "FXD_APP" }, Values(body, "WB_Code"));
            Assert.Contains(", WB_Code", _b.SqlOutput);
        }

        [Fact]
        public void FillButtonMstDetails_Checker_AnswersThePendingButtonsOfTheWorkflow()
        {
            _b.Rows("Workflow_Buttons_Checker", "WB_Checker_id,WB_ID,WB_Caption,WB_Workflow_Type_Id:bigint,WB_Verified_YN",
                "1,9,Approve,4,N", "2,10,Reject,4,Y", "3,11,Hold,5,N");

            var (status, body) = Call("FillButtonMstDetails_Checker", "<WorkflowId>4</WorkflowId><Mode>Checker</Mode>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "Approve" }, Values(body, "WB_Caption"));
        }

        [Fact]
        public void GetUserGroup_LooksForTheNameAnywhere()
        {
            _b.Rows("Users", "U_Id,Name", "U1,Ops Team");

            var (status, body) = Call("GetUserGroup", "<UserName>Ops</UserName>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "U1" }, Values(body, "U_Id"));
            Assert.Contains("@UserName=%Ops%", _b.SqlOutput);
        }

        [Fact]
        public void DeleteButtons_DeletesTheNumericIdsAndTheirQueueMappings()
        {
            var (status, body) = Call("DeleteButtons", "<DelID>9,x,10</DelID><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteButtonsResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("WB_ID IN (9,10)", sql);
            Assert.Contains("QBM_WB_ID IN (9,10)", sql);
            Assert.Contains("@tableUniColumnValueChanged=10 @IUD_Type=D", sql);
        }

        private static string Button(string id, string caption)
        {
            return "<a:ButtonMaster><a:WBCaption>" + caption + "</a:WBCaption><a:WBWorkFlowTypeID>4</a:WBWorkFlowTypeID><a:WFBID>" + id + "</a:WFBID></a:ButtonMaster>";
        }

        [Fact]
        public void DeleteButtons_Checker_RecordsAPendingDeleteOfEachButton()
        {
            var (status, body) = Call("DeleteButtons_Checker", "<buttonmaster xmlns:a=\"" + Wf + "\">" + Button("9", "Approve") + Button("10", "Reject")
                + "</buttonmaster><WFId>4</WFId><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteButtons_CheckerResult>true<", body);
            var inserts = _b.SqlOutput.Split('\n').Where(l => l.Contains("Workflow_Buttons_Checker")).ToArray();
            Assert.Equal(2, inserts.Length);
            Assert.Matches("'10'\\s*,'Reject'", inserts[1]);
            Assert.Matches("'DELETE'", inserts[1]);
        }

        [Fact]
        public void DeleteAllButtonsAndQueueMapping_DeletesTheWorkflowsButtonsAndMappingsButNotForNoWorkflow()
        {
            _b.Rows("Queue_Button_Mapping", "QBM_ID:bigint,QBM_WB_ID", "21,4");

            var (status, body) = Call("DeleteAllButtonsAndQueueMapping", "<WorkflowId>4</WorkflowId><Login>maker1</Login>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            var (_, none) = Call("DeleteAllButtonsAndQueueMapping", "<WorkflowId>0</WorkflowId><Login>maker1</Login>");
            Assert.Contains("Result>false<", none);

            string sql = _b.SqlOutput;
            Assert.Contains("WHERE WB_Workflow_Type_ID = 4", sql);
            Assert.Contains("QM_Workflow_Type_ID = 4", sql);
            Assert.Contains("@tableUniColumnValueChanged=21", sql);
            Assert.DoesNotContain("= 0", sql);
        }

        [Fact]
        public void CheckMappingForButtons_AuditsAndDeletesTheButtonsGroupMapping()
        {
            _b.Rows("Workflow_Button_User_Group_Map", "BUG_ID:bigint,BUG_Button_ID", "31,9");

            var (status, body) = Call("CheckMappingForButtons", "<ButtonID>9</ButtonID><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@tableUniColumnValueChanged=31", sql);
            Assert.Contains("Where BUG_Button_ID = '9'", sql);
        }

        [Fact]
        public void InsertButtonUsersMap_ReplacesEachGroupsMappingAndInsertsOnlyWhenMapping()
        {
            string groups = "<usergrpID xmlns:a=\"" + Wf + "\"><a:UserGrpID><a:Group_ID>G1</a:Group_ID></a:UserGrpID><a:UserGrpID><a:Group_ID>G2</a:Group_ID></a:UserGrpID></usergrpID>";

            var (status, body) = Call("InsertButtonUsersMap", "<CreatedBy>maker1</CreatedBy>" + groups + "<ButtonID>9</ButtonID><MappingFlag>true</MappingFlag>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("BUG_Group_ID = 'G2'", sql);
            Assert.Contains("Values( '9','G2','maker1'", sql);

            _b.ClearRows();
            var (_, unmapped) = Call("InsertButtonUsersMap", "<CreatedBy>maker1</CreatedBy>" + groups + "<ButtonID>9</ButtonID><MappingFlag>false</MappingFlag>");
            Assert.Contains("Result>true<", unmapped);
            sql = _b.SqlOutput;
            Assert.Contains("BUG_Group_ID = 'G1'", sql);
            Assert.DoesNotContain("Insert into", sql);
        }

        [Fact]
        public void DeleteButtonUsersMap_DeletesTheButtonsMappingAndNothingForNoButton()
        {
            var (status, body) = Call("DeleteButtonUsersMap", "<CreatedBy>maker1</CreatedBy><ButtonID>9</ButtonID>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            var (_, none) = Call("DeleteButtonUsersMap", "<CreatedBy>maker1</CreatedBy><ButtonID></ButtonID>");
            Assert.Contains("Result>false<", none);
            Assert.Single(_b.SqlOutput.Split('\n').Where(l => l.Contains("DELETE FROM")));
        }

        [Fact]
        public void CheckButtonUserGroup_TellsWhetherTheMappingTableStands()
        {
            var (_, without) = Call("CheckButtonUserGroup", "");
            Assert.Contains("Result>false<", without);
            _b.Rows("sysobjects", "Name", "Workflow_button_User_Group_Map");

            var (status, body) = Call("CheckButtonUserGroup", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
        }

        [Fact]
        public void UpdateTabButtonDetails_SetsTheButtonsExecutionObjects()
        {
            var (status, body) = Call("UpdateTabButtonDetails", "<BtnID>9</BtnID><ObjectType>SP</ObjectType><ObjectSubType>usp_Approve</ObjectSubType>"
                + "<ObjectSubTypeSec>TAB1,TAB2</ObjectSubTypeSec><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string update = _b.SqlOutput.Split('\n').Last(l => l.Contains("UPDATE"));
            Assert.Matches("SET WB_execution_object_type = 'SP'\\s*,WB_execution_object_subtype = 'usp_Approve'\\s*,WB_execution_object_subtype_Sec = 'TAB1,TAB2'\\s*WHERE WB_id =\\s*9", update);
        }

        [Fact]
        public void SaveButtonDetailsWFB_UpdatesTheButtonAndMapsItToTheWorkflowsQueuesItLacks()
        {
            _b.Rows("QueueMaster", "ID:bigint,Name,QM_Workflow_Type_ID", "15,Approval,4", "16,Settle,4");
            _b.Rows("Queue_Button_Mapping", "QBM_ID:bigint,QBM_WB_ID,QBM_QM_ID", "40,9,15");

            var (status, body) = Call("SaveButtonDetailsWFB", "<buttonmaster xmlns:a=\"" + Wf + "\">" + Button("9", "Approve") + "</buttonmaster><WFId>4</WFId><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string[] sql = _b.SqlOutput.Split('\n');
            Assert.Contains("WB_ID = '9'", sql.Single(l => l.Contains("UPDATE") && l.Contains("Workflow_Buttons")));
            Assert.Matches("VALUES\\(\\s*'16'\\s*,'9'\\s*,'N'", sql.Single(l => l.Contains("INSERT INTO") && l.Contains("Queue_Button_Mapping")));
        }

        [Fact]
        public void SaveButtonDetailsWFB_Checker_RecordsANewButtonWithAFreeGeneratedCode()
        {
            _b.Rows("SysColumns", "COLUMN_NAME", "WB_Code");
            _b.Rows("Workflow_type_master", "WTM_ID:int,WTM_Code", "4,FXD");

            var (status, body) = Call("SaveButtonDetailsWFB_Checker", "<buttonmaster xmlns:a=\"" + Wf + "\">" + Button("", "Approve") + "</buttonmaster><WFId>4</WFId><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@workflowId=4", sql);
            string code = System.Text.RegularExpressions.Regex.Match(sql, "WB_Code ='(\\w+)'").Groups[1].Value;
            string insert = sql.Split('\n').Single(l => l.Contains("INSERT INTO") && l.Contains("Workflow_Buttons_Checker"));
            Assert.Matches("'INSERT'.*'" + code + "'", insert);
        }

        [Fact]
        public void AllUsersBUG_AnswersTheGroupsOfTheButton()
        {
            _b.Rows("Workflow_Button_User_Group_Map", "BUG_Button_ID:bigint,BUG_Group_ID", "9,G1", "10,G2");

            var (status, body) = Call("AllUsersBUG", "<BtnID>9</BtnID>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "G1" }, Values(body, "BUG_Group_ID"));
        }

        [Fact]
        public void TabDetails_AnswersTheActiveTabs()
        {
            _b.Rows("UCP_Intersection_Field_Master", "Id,Name,UCIF_Misc1,UCIF_Active_YN", "T1,Trades,Tab,Y", "B1,Approve,Button,Y", "T2,Old,Tab,N");

            var (status, body) = Call("TabDetails", "");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "Trades" }, Values(body, "Name"));
        }

        private const string CheckerColumns = "WB_Checker_id,WB_Action,WB_ID,WB_Caption,WB_Process_SP_Name,WB_Process_Success_Queue_ID,WB_Process_Fail_Queue_ID,WB_Display_Priority,"
            + "WB_Active_YN,WB_WorkFlow_Type_ID,WB_Enable_YN,WB_Visible_YN,WB_Color_YN,WB_execution_object_subtype,WB_execution_object_type,WB_execution_object_subtype_sec,"
            + "WB_execution_object_type_sec,WB_SubType,WB_Remark1,WB_Remark2,WB_Remark3,WB_Display_PopUp_YN,WB_PopUpMessage,WB_Misc2,WB_UDFCondition,WB_UDFConditionRemark,"
            + "WB_EditUCPColumns,WB_Condition,WB_Misc1,WB_Misc3,WB_Misc4,WB_Misc5,WB_Requested_By";

        [Fact]
        public void VerifyButtonDetails_SavesTheUpdatedButtonAndMarksItsRequestVerified()
        {
            _b.Rows("Workflow_Buttons_Checker", "WB_Checker_id,WB_Action", "7,UPDATE", "8,DELETE");
            string button = Button("9", "Approve").Replace("<a:WFBID>", "<a:WB_Checker_id>7</a:WB_Checker_id><a:WFBID>");

            var (status, body) = Call("VerifyButtonDetails", "<buttonmaster xmlns:a=\"" + Wf + "\">" + button + "</buttonmaster><DeleteFlag>false</DeleteFlag><WFId>4</WFId><Login>checker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string[] sql = _b.SqlOutput.Split('\n');
            Assert.Contains("WB_ID = '9'", sql.Single(l => l.Contains("UPDATE") && l.Contains("Workflow_Buttons ")));
            Assert.Matches("WB_Verified_YN='Y'.*WB_Verified_By='checker1'.*WB_Checker_id = '7'", sql.Single(l => l.Contains("UPDATE") && l.Contains("Workflow_Buttons_Checker")));
        }

        [Fact]
        public void VerifyButtonDetails_Checker_InsertsTheRequestedNewButtonAndNothingForNoRequest()
        {
            _b.Rows("Workflow_Buttons_Checker", CheckerColumns, "7,INSERT,,Approve,usp_Approve,15,16,1,Y,4,Y,Y,N,s,t,s2,t2,st,r1,r2,r3,N,m,x,u,ur,e,c,m1,m3,m4,m5,maker1");

            var (_, none) = Call("VerifyButtonDetails_Checker", "<CheckerID>0</CheckerID><DeleteFlag>false</DeleteFlag><WFId>4</WFId><Login>checker1</Login>");
            Assert.Contains("Result>false<", none);
            var (status, body) = Call("VerifyButtonDetails_Checker", "<CheckerID>7</CheckerID><DeleteFlag>false</DeleteFlag><WFId>4</WFId><Login>checker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string[] sql = _b.SqlOutput.Split('\n');
            Assert.Matches("N'Approve'\\s*,'usp_Approve'\\s*,'15'\\s*,'16'", sql.Single(l => l.Contains("INSERT INTO") && l.Contains("Workflow_Buttons ")));
            Assert.Contains("WB_Checker_id = '7'", sql.Single(l => l.Contains("WB_Verified_YN='Y'")));
        }

        [Fact]
        public void RejectButtonDetails_MarksTheRequestRejected()
        {
            var (status, body) = Call("RejectButtonDetails", "<CheckerID>7</CheckerID><DeleteFlag>false</DeleteFlag><WFBID>9</WFBID><Login>checker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("WB_Rejected_YN='Y'.*WB_Rejected_By='checker1'.*WB_Checker_id = '7'", _b.SqlOutput);
        }

        [Fact]
        public void GetRequestedBy_AnswersTheMakerOfTheRequest()
        {
            _b.Rows("workflow_buttons_checker", "WB_Checker_id,WB_Requested_By", "7,maker1", "8,maker2");

            var (status, body) = Call("GetRequestedBy", "<checkerid>8</checkerid>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "maker2" }, Values(body, "WB_Requested_By"));
        }

        [Fact]
        public void FetchWorkFlowTypeDetails_SearchesCodeAndTitleWithThePartnersWhereTheColumnStands()
        {
            _b.Rows("columns", "One:int", "1");
            _b.Rows("Workflow_Type_Master", "WTM_ID:int,WTM_Code,WTM_Title,WTM_Partner_Workflows", "4,FXD,FX Deals,5");

            var (status, body) = Call("FetchWorkFlowTypeDetails", "<WTMSearch>FX</WTMSearch>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "5" }, Values(body, "WTM_Partner_Workflows"));
            string sql = _b.SqlOutput;
            Assert.Contains(",WTM_Partner_Workflows", sql);
            Assert.Contains("WTM_Code Like '%FX%' or WTM_Title Like '%FX%'", sql);
        }

        [Fact]
        public void FetchWorkFlowTypeDetails_Checker_AsksForThePendingRequests()
        {
            _b.Rows("Workflow_Type_Master_Checker", "WTM_ID:int,WTM_Code,WTM_Title,WTM_VerifiedYN", "4,FXD,FX Deals,N");

            var (status, body) = Call("FetchWorkFlowTypeDetails_Checker", "<WTMSearch></WTMSearch><mode>Checker</mode>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "FXD" }, Values(body, "WTM_Code"));
            Assert.Contains("where C.WTM_VerifiedYN = 'N' and (C.WTM_RejectedYN = 'N' or C.WTM_RejectedYN Is NULL)", _b.SqlOutput);
        }

        [Fact]
        public void WorkflowSuperType_AnswersTheSuperTypesOfCommonData()
        {
            _b.Rows("Common_Data", "Data_Type,Data_Value", "Workflow_Super_Type,Deal", "Menu_Module_Name,QUEUE");

            var (status, body) = Call("WorkflowSuperType", "");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "Deal" }, Values(body, "Data_Value"));
        }

        [Fact]
        public void GetAllUsers_AnswersTheGroupsMappedToTheWorkflow()
        {
            _b.Rows("Workflow_Usergroup_Map", "Users,WorkflowCode", "Ops,FXD", "Risk,BND");

            var (status, body) = Call("GetAllUsers", "<WorkflowCode>FXD</WorkflowCode>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "Ops" }, Values(body, "Users"));
        }

        private static string WfType(string id, string code, string name)
        {
            return "<wftypemaster xmlns:a=\"" + Wf + "\"><a:WFTypeMaster><a:WTM_ActiveYN>Y</a:WTM_ActiveYN><a:WTM_Code>" + code + "</a:WTM_Code><a:WTM_ID>" + id
                + "</a:WTM_ID><a:WTM_NAME>" + name + "</a:WTM_NAME><a:superType>Deal</a:superType></a:WFTypeMaster></wftypemaster><Login>maker1</Login>";
        }

        [Fact]
        public void SaveWFTypeData_InsertsTheTypeAndAuditsItsNewId()
        {
            _b.Rows("Workflow_Type_Master", "WTM_ID:int,WTM_Code", "4,FXD", "5,BND");

            var (status, body) = Call("SaveWFTypeData", WfType("0", "FXD", "FX Deals"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            Assert.Matches("VALUES\\(\\s*'FXD'\\s*,N'FX Deals'\\s*,'Y'\\s*,GETDATE\\(\\)\\s*,'Deal'\\s*,'maker1'", sql);
            Assert.Contains("@tableUniColumnValueChanged=4 @IUD_Type=I", sql);
        }

        [Fact]
        public void SaveWFTypeData_Checker_RecordsAnInsertRequest()
        {
            var (status, body) = Call("SaveWFTypeData_Checker", WfType("0", "FXD", "FX Deals"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string insert = _b.SqlOutput.Split('\n').Single(l => l.Contains("Workflow_Type_Master_Checker"));
            Assert.Matches("'FXD'\\s*,'FX Deals'.*'N'.*'Insert'\\s*,'maker1'", insert);
        }

        [Fact]
        public void CheckCodeDuplicate_FindsOnlyAnActiveTypeOfTheCode()
        {
            _b.Rows("Workflow_Type_Master", "WTM_Code,WTM_Title,WTM_ActiveYN", "FXD,FX Deals,Y", "BND,Bonds,N");

            Assert.Contains("Result>true<", Call("CheckCodeDuplicate", "<strCode>FXD</strCode>").Body);
            Assert.Contains("Result>false<", Call("CheckCodeDuplicate", "<strCode>BND</strCode>").Body);
        }

        [Fact]
        public void CheckNameDuplicate_Checker_FindsOnlyAnActiveTypeOfTheTitle()
        {
            _b.Rows("Workflow_Type_Master", "WTM_Code,WTM_Title,WTM_ActiveYN", "FXD,FX Deals,Y", "BND,Bonds,N");

            Assert.Contains("Result>true<", Call("CheckNameDuplicate_Checker", "<strName>FX Deals</strName>").Body);
            Assert.Contains("Result>false<", Call("CheckNameDuplicate_Checker", "<strName>Bonds</strName>").Body);
        }

        [Fact]
        public void ActivateWFType_SetsTheFlagOfTheNumericIds()
        {
            var (status, body) = Call("ActivateWFType", "<WTMSelectedTypeID>4,5;x</WTMSelectedTypeID><ActiveYN>N</ActiveYN><SuperType>Deal</SuperType><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("SET WTM_ActiveYN='N'.*WTM_Super_type='Deal'.*WTM_LastModified_By= 'maker1'.*WHERE  WTM_ID in\\(4,5\\)", _b.SqlOutput);
        }

        [Fact]
        public void UpdateWorkflowUsergroupMap_ReplacesTheGroupsAndInsertsThemOnlyWhenMapping()
        {
            string users = "<user xmlns:a=\"" + Wf + "\"><a:Usergrp><a:Users>Ops</a:Users></a:Usergrp><a:Usergrp><a:Users>Risk</a:Users></a:Usergrp></user>";

            var (status, body) = Call("UpdateWorkflowUsergroupMap", "<WorkflowID>4</WorkflowID>" + users + "<WorkflowCode>FXD</WorkflowCode><MappingFlag>true</MappingFlag><Login>maker1</Login>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("And Usergrp = 'Risk'", sql);
            Assert.Contains("'4','Risk','FXD'", sql);

            _b.ClearRows();
            Assert.Contains("Result>false<", Call("UpdateWorkflowUsergroupMap", "<WorkflowID>4</WorkflowID>" + users + "<WorkflowCode>FXD</WorkflowCode><MappingFlag>false</MappingFlag><Login>maker1</Login>").Body);
            Assert.DoesNotContain("INSERT", _b.SqlOutput);
        }

        [Fact]
        public void deleteWfUserGroupMap_AuditsAndDeletesTheWorkflowsGroupsButNotForNoWorkflow()
        {
            _b.Rows("Workflow_Usergroup_Map", "ID:bigint,WorkflowID", "12,4");

            var (status, body) = Call("deleteWfUserGroupMap", "<WorkflowID>4</WorkflowID><Login>maker1</Login>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Contains("Result>false<", Call("deleteWfUserGroupMap", "<WorkflowID></WorkflowID><Login>maker1</Login>").Body);

            string sql = _b.SqlOutput;
            Assert.Contains("@tableUniColumnValueChanged=12", sql);
            Assert.Single(sql.Split('\n').Where(l => l.Contains("DELETE FROM")));
        }

        [Fact]
        public void UpdatePartnerWorkflows_SetsThePartnersOnlyWhereTheColumnStands()
        {
            Assert.Contains("Result>false<", Call("UpdatePartnerWorkflows", "<WorkflowID>4</WorkflowID><mappedWorkflowIDs>5,6</mappedWorkflowIDs>").Body);
            _b.Rows("columns", "One:int", "1");

            var (status, body) = Call("UpdatePartnerWorkflows", "<WorkflowID>4</WorkflowID><mappedWorkflowIDs>5,6</mappedWorkflowIDs>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("SET WTM_Partner_Workflows = '5,6'\\s*WHERE WTM_ID = '4'", _b.SqlOutput);
        }

        [Fact]
        public void UpdateWFTypeData_UpdatesTheTypeOfItsId()
        {
            var (status, body) = Call("UpdateWFTypeData", WfType("4", "FXD", "FX Deals"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("WTM_Code= 'FXD'\\s*,WTM_Title = N'FX Deals'.*WHERE  WTM_ID in\\('4'\\)", _b.SqlOutput);
        }

        [Fact]
        public void UpdateWFTypeData_Checker_RecordsAnUpdateRequestOfTheId()
        {
            var (status, body) = Call("UpdateWFTypeData_Checker", WfType("4", "FXD", "FX Deals"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string insert = _b.SqlOutput.Split('\n').Single(l => l.Contains("Workflow_Type_Master_Checker"));
            Assert.Matches("'4'\\s*,\\s*'N'.*'Update'\\s*,'maker1'", insert);
        }

        [Fact]
        public void VerifyWFTypeData_AppliesTheRequestedUpdateAndMarksItVerified()
        {
            _b.Rows("Workflow_Type_Master_Checker", "WTM_Checker_ID:int,WTM_ID:int,WTM_Code,WTM_Title,WTM_ActiveYN,WTM_Super_type,WTM_ShowOnDashBoardYN,WTM_ShowButtonsOnWFYN,"
                + "WTM_Display_seqence:int,WTM_Page_Link,WF_Column_Specifier,WTM_Apply_Date_Filter,WTM_SourceSP", "7,4,FXD,FX Deals,N,Deal,Y,Y,2,p,c,Y,usp_FX");

            var (status, body) = Call("VerifyWFTypeData", "<CheckerId>7</CheckerId><Login>checker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            Assert.Matches("WTM_Title = N'FX Deals'.*WTM_SourceSP ='usp_FX'.*WTM_ID in\\('4'\\)", sql);
            Assert.Contains("WTM_ActiveYN ='N'", sql);
            Assert.Matches("SET WTM_VerifiedYN='Y'.*WTM_Verified_By= 'checker1'.*WTM_Checker_ID  = 7", sql);
        }

        [Fact]
        public void RejectWFTypeData_MarksTheRequestRejected()
        {
            var (status, body) = Call("RejectWFTypeData", "<CheckerId>7</CheckerId><Login>checker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("SET WTM_RejectedYN='Y'.*WTM_Rejected_By= 'checker1'.*WTM_Checker_ID  = 7", _b.SqlOutput);
        }

        [Fact]
        public void GetWFTypeSPData_JoinsTheScriptsRowsWithoutItsXmlMarks()
        {
            _b.Rows("USP_GetWorkflowSourceSPScript", "Text", "<?xCREATE PROC usp_FX", "\" AS SELECT 1?>\"");

            var (status, body) = Call("GetWFTypeSPData", "<workflowCode>FXD</workflowCode><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("GetWFTypeSPDataResult>CREATE PROC usp_FX AS SELECT 1<", body);
            Assert.Contains("@workflow=FXD", _b.SqlOutput);
        }

        [Fact]
        public void FetchTemplates_SearchesTheTemplatesByName()
        {
            _b.Rows("Template_Master", "Template_id:bigint,Template_Name", "3,Swap");

            var (status, body) = Call("FetchTemplates", "<TemplateName>Sw</TemplateName>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "Swap" }, Values(body, "Template_Name"));
            Assert.Contains("where template_name like '%Sw%'", _b.SqlOutput);
        }

        [Fact]
        public void FetchWorkFlowTypesforTPLWFM_AnswersTheActiveTypesOfTheSuperTypeWhenConfigured()
        {
            _b.Rows("Workflow_Type_Master", "WTM_ID:int,WTM_Title,WTM_ActiveYN,WTM_Super_type", "4,FX Deals,Y,Deal", "5,Bonds,Y,Bond", "6,Old,N,Deal");

            var (status, body) = Call("FetchWorkFlowTypesforTPLWFM", "<SuperType>Deal</SuperType><Config>Y</Config>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "FX Deals" }, Values(body, "WTM_Title"));
        }

        [Fact]
        public void MappedTemplateWorkFlowTypes_AnswersTheTemplatesTypesOfTheObjectType()
        {
            _b.Rows("Template_Workflow_Map", "WT_Template_ID:bigint,WT_Workflow_Type_ID:bigint,WT_Hedging_Type", "3,4,H", "3,5,N", "2,6,H");

            var (status, body) = Call("MappedTemplateWorkFlowTypes", "<TemplateId>3</TemplateId><objectType>H</objectType>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "4" }, Values(body, "WT_Workflow_Type_ID"));
        }

        [Fact]
        public void CommonData_AnswersTheValuesOfTheDataType()
        {
            _b.Rows("Common_Data", "Data_Value,Data_Type", "H,Hedging_Type", "QUEUE,Menu_Module_Name");

            var (status, body) = Call("CommonData", "<DataType>Hedging_Type</DataType>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "H" }, Values(body, "Data_Value"));
        }

        private const string Arrays = "http://schemas.microsoft.com/2003/10/Serialization/Arrays";

        [Fact]
        public void SaveTemplateWorkFlowMapping_AuditsTheOldMappingAndInsertsTheTypesItLacks()
        {
            _b.Rows("Template_Workflow_Map", "WT_ID:bigint,WT_Template_ID,WT_Workflow_Type_ID,WT_Hedging_Type", "20,3,4,H");

            var (status, body) = Call("SaveTemplateWorkFlowMapping", "<TemplateId>3</TemplateId><WorkflowTypeID xmlns:c=\"" + Arrays + "\"><c:string>4</c:string><c:string>5</c:string></WorkflowTypeID>"
                + "<SuperType>Deal</SuperType><Config>Y</Config><Login>maker1</Login><objectType>H</objectType><workflowName>FX Deals</workflowName>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string[] sql = _b.SqlOutput.Split('\n');
            Assert.Contains(sql, l => l.Contains("@tableUniColumnValueChanged=20 @IUD_Type=D"));
            Assert.Contains("WTM_Super_type='Deal'", sql.Single(l => l.Contains("Delete from")));
            Assert.Matches("'3',\\s*'5',\\s*'Y',\\s*GETDATE\\(\\),\\s*'maker1',\\s*'H',\\s*'FX Deals'", sql.Single(l => l.Contains("Insert into")));
        }

        [Fact]
        public void DeleteTemplateWorkflowMapping_DeletesAllTheTemplatesMappingsWhenNotConfigured()
        {
            _b.Rows("Template_Workflow_Map", "WT_ID:bigint,WT_Template_ID,WT_Hedging_Type", "20,3,H", "21,3,H");

            var (status, body) = Call("DeleteTemplateWorkflowMapping", "<TemplateId>3</TemplateId><SuperType>Deal</SuperType><Config>N</Config><objectType>H</objectType>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string[] sql = _b.SqlOutput.Split('\n');
            Assert.Equal(2, sql.Count(l => l.Contains("@IUD_Type=D")));
            string delete = sql.Single(l => l.Contains("Delete from"));
            Assert.Contains("where WT_Template_ID='3'", delete);
            Assert.DoesNotContain("WTM_Super_type", delete);
        }

        [Fact]
        public void GetTemplateWorkflowDetails_Checker_AnswersThePendingRequests()
        {
            _b.Rows("Template_Workflow_Map_Checker", "WT_Checker_ID:bigint,WT_Template_Name,WT_Verified_YN", "9,Swap,N", "10,Bond,Y");

            var (status, body) = Call("GetTemplateWorkflowDetails_Checker", "<Mode>Checker</Mode>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "Swap" }, Values(body, "WT_Template_Name"));
        }

        [Fact]
        public void SaveTemplateWorkFlowMapping_Checker_RecordsADeleteOfTheStoredMappingAndRefusesOneThatIsNot()
        {
            _b.Rows("Template_Workflow_Map", "WT_ID:bigint,WT_Template_ID,WT_Workflow_Type_ID,WT_Hedging_Type", "20,3,4,H");
            string args = "<TemplateName>Swap</TemplateName><WorkflowTypeID>{0}</WorkflowTypeID><WorkflowName>FX Deals</WorkflowName><SuperType>Deal</SuperType>"
                + "<Config>Y</Config><Login>maker1</Login><objectType>H</objectType><ActionFlag>Delete</ActionFlag>";

            var (status, body) = Call("SaveTemplateWorkFlowMapping_Checker", "<WTid></WTid><TemplateId>3</TemplateId>" + string.Format(args, 4));
            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Contains("Result>false<", Call("SaveTemplateWorkFlowMapping_Checker", "<WTid></WTid><TemplateId>3</TemplateId>" + string.Format(args, 5)).Body);

            string insert = _b.SqlOutput.Split('\n').Single(l => l.Contains("Insert into"));
            Assert.Matches("'DELETE',\\s*'maker1',\\s*'Y' ,\\s*'20'", insert);
        }

        [Fact]
        public void VerifyTemplateWorkFlowMapping_MapsTheRequestedTypeAndMarksTheRequestVerified()
        {
            _b.Rows("Template_Workflow_Map_Checker", "WT_Checker_id,WT_Action", "9,INSERT");

            var (status, body) = Call("VerifyTemplateWorkFlowMapping", "<TemplateId>3</TemplateId><WorkflowTypeID>5</WorkflowTypeID><SuperType>Deal</SuperType><Config>Y</Config>"
                + "<Login>checker1</Login><objectType>H</objectType><ActionFlag>INSERT</ActionFlag><CheckerID>9</CheckerID><workflowName>FX Deals</workflowName>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string[] sql = _b.SqlOutput.Split('\n');
            Assert.Matches("'3',\\s*'5',\\s*'Y'", sql.Single(l => l.Contains("Insert into")));
            Assert.Matches("WT_Verified_YN='Y'.*WT_Verified_By='checker1'.*WT_Checker_id = '9'", sql.Single(l => l.Contains("UPDATE")));
        }

        [Fact]
        public void RejectTemplateWorkFlowMapping_MarksTheRequestRejected()
        {
            var (status, body) = Call("RejectTemplateWorkFlowMapping", "<CheckerID>9</CheckerID><Login>checker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("WT_Rejected_YN='Y'.*WT_Rejected_By='checker1'.*WT_Checker_id = '9'", _b.SqlOutput);
        }

        [Fact]
        public void DuplicateMapChecker_FindsAPendingRequestOfTheSameAction()
        {
            _b.Rows("Template_Workflow_Map_Checker", "wt_template_id,wt_workflow_type_id,wt_hedging_type,wt_action,WT_Verified_YN", "3,4,H,INSERT,N", "3,5,H,INSERT,Y");

            Assert.Contains("Result>true<", Call("DuplicateMapChecker", "<TemplateId>3</TemplateId><WorkflowTypeID>4</WorkflowTypeID><objectType>H</objectType><Action>INSERT</Action>").Body);
            Assert.Contains("Result>false<", Call("DuplicateMapChecker", "<TemplateId>3</TemplateId><WorkflowTypeID>5</WorkflowTypeID><objectType>H</objectType><Action>INSERT</Action>").Body);
        }

        [Fact]
        public void GetTemplateWorkflowDetails_AnswersTheMappings()
        {
            _b.Rows("Template_Workflow_Map", "WT_ID:bigint,WT_Template_ID:bigint,WT_Workflow_Type_ID:bigint,WT_Workflow_Name,WT_Template_Name", "20,3,4,FX Deals,Swap");

            var (status, body) = Call("GetTemplateWorkflowDetails", "");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "FX Deals" }, Values(body, "WT_Workflow_Name"));
        }

        [Fact]
        public void AccessTypes_AnswersTheAccessTypes()
        {
            _b.Rows("Access_type", "RowId:bigint,AT_id:bigint,AT_Code,AT_LongName", "1,12,FULL,Full access");

            var (status, body) = Call("AccessTypes", "");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "FULL" }, Values(body, "AT_Code"));
        }

        [Fact]
        public void AccessTypes_Checker_AnswersThePendingRequests()
        {
            _b.Rows("Access_type_Checker", "AT_Checker_id:bigint,AT_Code,AT_Verified_YN", "7,FULL,N", "8,READ,Y");

            var (status, body) = Call("AccessTypes_Checker", "<Mode>Checker</Mode>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "FULL" }, Values(body, "AT_Code"));
        }

        private static string Access(string element, string checker, string id)
        {
            return "<" + element + " xmlns:a=\"" + Wf + "\"><a:AccessType>" + (checker == null ? "" : "<a:AT_Checker_id>" + checker + "</a:AT_Checker_id>")
                + "<a:AT_Code>FULL</a:AT_Code><a:AT_CreatedBy>maker1</a:AT_CreatedBy><a:AT_ID>" + id + "</a:AT_ID><a:AT_LongName>Full access</a:AT_LongName></a:AccessType></" + element + "><Login>maker1</Login>";
        }

        [Fact]
        public void FillAccessTypes_InsertsTheNewTypeAndAuditsItsId()
        {
            _b.Rows("Access_type", "AT_ID:bigint,AT_Code,AT_LongName", "12,FULL,Full access", "13,READ,Read");

            var (status, body) = Call("FillAccessTypes", Access("I_FillStruQueue", null, "0"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            Assert.Matches("Values \\(\\s*'FULL', 'Full access',\\s*'maker1'", sql);
            Assert.Contains("@tableUniColumnValueChanged=12 @IUD_Type=I", sql);
        }

        [Fact]
        public void FillAccessTypes_Checker_RecordsAnUpdateRequestOfTheId()
        {
            var (status, body) = Call("FillAccessTypes_Checker", Access("I_FillStruQueue", null, "12"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("'12','FULL', 'Full access',\\s*'maker1'.*'N',\\s*'UPDATE', 'maker1'", _b.SqlOutput);
        }

        [Fact]
        public void FirstAccessControl_AnswersTheFirstLevelControls()
        {
            _b.Rows("First_Access_Control", "RowId:bigint,FAC_ID:bigint,FAC_WTM_id:int,FAC_Login_Group,FAC_Access_Type_ID:bigint", "1,5,4,Ops,12");

            var (status, body) = Call("FirstAccessControl", "");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "Ops" }, Values(body, "FAC_Login_Group"));
        }

        [Fact]
        public void FirstAccessControl_Checker_AnswersThePendingRequests()
        {
            _b.Rows("First_Access_Control_Checker", "FAC_Checker_id:bigint,FAC_Login_Group,FAC_Verified_YN", "7,Ops,N", "8,Risk,Y");

            var (status, body) = Call("FirstAccessControl_Checker", "<Mode>Checker</Mode>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "Ops" }, Values(body, "FAC_Login_Group"));
        }

        [Fact]
        public void DeleteAccessType_DeletesTheType()
        {
            var (status, body) = Call("DeleteAccessType", "<id>12</id>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("DELETE\\s*FROM \\w+\\.\\.Access_type.*WHERE AT_id = '12'", _b.SqlOutput);
        }

        [Fact]
        public void GetWorkflowType_AnswersTheTypes()
        {
            _b.Rows("Workflow_Type_Master", "WTM_Code,WTM_ID:int", "FX Deals,4");

            var (status, body) = Call("GetWorkflowType", "");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "FX Deals" }, Values(body, "WTM_Code"));
        }

        private static string Fac(string element, string id, string checker = "0")
        {
            return "<" + element + " xmlns:a=\"" + Wf + "\"><a:FirstAccessControl><a:FAC_Access_Type_ID>12</a:FAC_Access_Type_ID><a:FAC_Checker_id>" + checker
                + "</a:FAC_Checker_id><a:FAC_CreatedBy>maker1</a:FAC_CreatedBy>" + (id == null ? "" : "<a:FAC_ID>" + id + "</a:FAC_ID>")
                + "<a:FAC_User_Group>Ops</a:FAC_User_Group><a:FAC_Verified_YN>N</a:FAC_Verified_YN><a:FAC_WTID>4</a:FAC_WTID></a:FirstAccessControl></" + element + ">";
        }

        [Fact]
        public void FillAccessDetails_UpdatesTheStoredControlAndAuditsIt()
        {
            var (status, body) = Call("FillAccessDetails", Fac("I_FillStruAddQueue", "5") + "<Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            Assert.Matches("SET FAC_WTM_id = '4'\\s*,FAC_Login_Group = 'Ops'\\s*, FAC_Access_Type_ID = '12'.*where FAC_ID = '5'", sql);
            Assert.Contains("@tableUniColumnValueChanged=5 @IUD_Type=U", sql);
        }

        [Fact]
        public void FillAccessDetails_Checker_RecordsAnInsertRequestOfANewControl()
        {
            var (status, body) = Call("FillAccessDetails_Checker", Fac("I_FillStruAddQueue", null) + "<Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("Values \\(\\s*'4', 'Ops',\\s*'12','maker1'.*'N'\\s*,'INSERT'\\s*,'maker1'", _b.SqlOutput);
        }

        [Fact]
        public void SecondAccessControl_AnswersTheSecondLevelControls()
        {
            _b.Rows("Second_Access_Control", "RowId:bigint,SAC_ID:bigint,SAC_Login_Group,SAC_Currency", "1,8,Ops,USD");

            var (status, body) = Call("SecondAccessControl", "");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "USD" }, Values(body, "SAC_Currency"));
        }

        [Fact]
        public void DeleteFirstAccessControl_AuditsAndDeletesTheControl()
        {
            var (status, body) = Call("DeleteFirstAccessControl", "<id>5</id><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@tableUniColumnValueChanged=5 @IUD_Type=D", sql);
            Assert.Contains("WHERE fac_id = '5'", sql);
        }

        [Fact]
        public void DeleteFirstAccessControl_Checker_RecordsADeleteRequest()
        {
            var (status, body) = Call("DeleteFirstAccessControl_Checker", Fac("I_FillStruAddQueue", "5") + "<Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("'5', '4', 'Ops',\\s*'12','maker1'.*'DELETE'", _b.SqlOutput);
        }

        [Fact]
        public void FillSecondAccessDetail_InsertsTheNewControlAndUpdatesTheStoredOne()
        {
            string sac = "<a:SecondAccessControl><a:SAC_Access_Type_ID>12</a:SAC_Access_Type_ID><a:SAC_CreatedBy>maker1</a:SAC_CreatedBy><a:SAC_Currency>USD</a:SAC_Currency>"
                + "<a:SAC_ID>{0}</a:SAC_ID><a:SAC_Login_Group>Ops</a:SAC_Login_Group><a:SAC_Lower_Limit>10</a:SAC_Lower_Limit><a:SAC_RCAID>3</a:SAC_RCAID>"
                + "<a:SAC_Upper_Limit>99</a:SAC_Upper_Limit><a:SAC_WTID>4</a:SAC_WTID></a:SecondAccessControl>";

            var (status, body) = Call("FillSecondAccessDetail", "<I_FillStruAddQueue xmlns:a=\"" + Wf + "\">" + string.Format(sac, 0) + string.Format(sac, 8) + "</I_FillStruAddQueue>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            Assert.Matches("Values \\(\\s*'3', 'Ops',\\s*'12', 'maker1','4',\\s*'10','99','USD'", sql);
            Assert.Matches("SAC_Upper_limit = '99'.*where SAC_ID = '8'", sql);
        }

        [Fact]
        public void FourthAccessControl_AnswersTheGroupToGroupMappings()
        {
            _b.Rows("UserGroupToUserGroupMap", "RowId:bigint,ID:bigint,U_Id,U_iD_Mapped", "1,3,Ops,Risk");

            var (status, body) = Call("FourthAccessControl", "");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "Risk" }, Values(body, "U_iD_Mapped"));
        }

        [Fact]
        public void DeleteSecondAccessControl_DeletesTheControl()
        {
            var (status, body) = Call("DeleteSecondAccessControl", "<id>8</id>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("Second_Access_Control.*WHERE SAC_ID = '8'", _b.SqlOutput);
        }

        [Fact]
        public void UpdateMapping_SetsBothGroupsOfTheMapping()
        {
            var (status, body) = Call("UpdateMapping", "<ID>3</ID><U_Id>Ops</U_Id><U_Id_Mapped>Risk</U_Id_Mapped>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("Set u_id = 'Ops'\\s*,U_iD_Mapped = 'Risk'\\s*Where id = '3'", _b.SqlOutput);
        }

        [Fact]
        public void CheckForDuplicateUserGrpMap_FindsTheSameMapping()
        {
            _b.Rows("UserGroupToUserGroupMap", "Id:bigint,U_Id,U_iD_Mapped", "3,Ops,Risk");

            Assert.Contains("Result>true<", Call("CheckForDuplicateUserGrpMap", "<U_Id>Ops</U_Id><U_Id_Mapped>Risk</U_Id_Mapped>").Body);
            Assert.Contains("Result>false<", Call("CheckForDuplicateUserGrpMap", "<U_Id>Risk</U_Id><U_Id_Mapped>Ops</U_Id_Mapped>").Body);
        }

        [Fact]
        public void InsertMapping_AddsTheMapping()
        {
            var (status, body) = Call("InsertMapping", "<U_Id>Ops</U_Id><U_Id_Mapped>Risk</U_Id_Mapped>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("UserGroupToUserGroupMap.*\\(u_id, u_id_mapped\\)\\s*Values\\('Ops','Risk'\\)", _b.SqlOutput);
        }

        [Fact]
        public void DeleteMapping_DeletesTheMapping()
        {
            var (status, body) = Call("DeleteMapping", "<id>3</id>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("UserGroupToUserGroupMap.*WHERE ID = '3'", _b.SqlOutput);
        }

        [Fact]
        public void VerifyAccessTypeSetup_AppliesTheRequestedUpdateAndMarksItVerified()
        {
            _b.Rows("Access_type_Checker", "AT_Checker_id,AT_Action", "7,UPDATE");

            var (status, body) = Call("VerifyAccessTypeSetup", Access("I_FillStruQueue", "7", "12").Replace("maker1</Login>", "checker1</Login>"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            Assert.Matches("SET AT_Code = 'FULL'.*where AT_id = '12'", sql);
            Assert.Matches("AT_Verified_YN='Y'.*AT_Verified_By='checker1'.*AT_Checker_id = '7'", sql);
        }

        [Fact]
        public void VerifyAccessTypeSetup_Checker_InsertsTheRequestedNewTypeAndNothingForNoRequest()
        {
            _b.Rows("Access_type_Checker", "AT_Checker_id:int,AT_id:int,AT_Code,AT_LongName,AT_Verified_YN,AT_Action", "7,,FULL,Full access,N,INSERT");

            Assert.Contains("Result>false<", Call("VerifyAccessTypeSetup_Checker", "<CheckerId>0</CheckerId><userId>checker1</userId>").Body);
            var (status, body) = Call("VerifyAccessTypeSetup_Checker", "<CheckerId>7</CheckerId><userId>checker1</userId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            Assert.Matches("INSERT INTO \\w+\\.\\.Access_type .*'FULL', 'Full access'", sql);
            Assert.Matches("AT_Verified_By='checker1'.*AT_Checker_id = '7'", sql);
        }

        [Fact]
        public void RejectAccessTypeSetup_MarksTheRequestRejected()
        {
            var (status, body) = Call("RejectAccessTypeSetup", "<CheckerID>7</CheckerID><Login>checker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("AT_Rejected_YN='Y'.*AT_Rejected_By='checker1'.*AT_Checker_id = '7'", _b.SqlOutput);
        }

        [Fact]
        public void GetAccessTypeSetupRequestedBy_AnswersARowForTheRequest()
        {
            _b.Rows("Access_type_Checker", "AT_Checker_id,AT_Requested_By", "7,maker1", "8,maker2");

            var (status, body) = Call("GetAccessTypeSetupRequestedBy", "<checkerid>8</checkerid>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            Assert.Single(XDocument.Parse(body).Descendants(a + "RequestedBy"));
        }

        [Fact]
        public void VerifySecondAccessControl_DeletesTheControlOfADeleteRequestAndMarksItVerified()
        {
            _b.Rows("First_Access_Control_Checker", "FAC_Checker_id:bigint,FAC_Action", "7,DELETE");

            var (status, body) = Call("VerifySecondAccessControl", Fac("I_FillStruAddQueue", "5", "7").Replace("<a:FAC_Verified_YN>N", "<a:FAC_Verified_YN>Y")
                + "<DeleteFlag>true</DeleteFlag><Login>checker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE fac_id = '5'", sql);
            Assert.Matches("FAC_Verified_YN='Y'.*FAC_Deleted_By='checker1'\\s*Where FAC_Checker_id = 7", sql);
        }
    }
}
