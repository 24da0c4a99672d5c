/*
 * xUnit tests drive the two SOAP setup-workflow services through the shared BackEndFixture. Each
 * test seeds named row sets with _b.Rows, sends one or more operations through Call (the
 * SetupWorkflow service) or MultiEdit (the SetupWorkflow_MultiEdit service), and then checks three
 * things: the HTTP status, the response XML, and the SQL text collected in _b.SqlOutput. Static
 * builders such as Button, Access, Fac, Qba, Wem, Wsm, WfType and Records assemble data-contract
 * XML bodies in the Wf or Bm namespace. Values, Line and Sql read results back out. SqlOutput
 * gathers every statement a test issues, so checks made after several calls can see statements
 * from all of them.
 */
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
        /// <summary>
        /// Host part name that _b.Address combines with a service name to build the two endpoint
        /// addresses. Call, MultiEdit and TheHostOpensBothServices all use the resulting addresses.
        /// </summary>
        private const string Part = "230_PelroRio";
        /// <summary>
        /// Data-contract namespace of the setup workflow types. Request builders bind the "a"
        /// prefix to it, and Values and the XDocument queries look up response elements in it.
        /// Blotter metadata replies use Bm instead, and the auto-process replies use a namespace
        /// written inline in their tests.
        /// </summary>
        private const string Wf = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow";
        /// <summary>
        /// Fixture shared by every test in the "BackEnd" collection. It holds the seeded rows, the
        /// recorded SQL and the host output that the assertions read.
        /// </summary>
        private readonly BackEndFixture _b;

        /// <summary>
        /// xUnit passes in the collection fixture. Tests in one collection run one after another,
        /// so the rows and SQL that a test reads through _b belong to that test alone while it
        /// runs.
        /// </summary>
        public SetupWorkflowTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode Status, string Body) Call(string operation, string body)
        {
            // Posts an ISetupWorkflow operation. The body holds the operation's argument elements
            // as an XML fragment, in the order the contract expects. The method returns the status
            // and the raw response text, which the tests parse or search.
            return _b.Soap(_b.Address(Part, "SetupWorkflow"), "ISetupWorkflow", operation, body);
        }

        private (System.Net.HttpStatusCode Status, string Body) MultiEdit(string operation, string body)
        {
            // Same as Call, but for the ISetupWorkflow_MultiEdit contract at its own address. The
            // tests in the multi-edit section go through this method.
            return _b.Soap(_b.Address(Part, "SetupWorkflow_MultiEdit"), "ISetupWorkflow_MultiEdit", operation, body);
        }

        /// <summary>
        /// Both endpoint addresses must appear in the host's output text. Without them, every later
        /// Call or MultiEdit would be posting to a service the host never opened.
        /// </summary>
        [Fact]
        public void TheHostOpensBothServices()
        {
            Assert.Contains(_b.Address(Part, "SetupWorkflow"), _b.HostOutput);
            Assert.Contains(_b.Address(Part, "SetupWorkflow_MultiEdit"), _b.HostOutput);
        }

        [Fact]
        public void getWEMDetails_AnswersTheWorkflowEntityMappingsRead()
        {
            // Two mappings are seeded, and the header names their columns, with a type after the
            // colon on some of them. The reply is expected to list both, in seeded order.
            _b.Rows("Workflow_Entity_Mapping", "WEM_ID:int,WEM_WTM_ID:bigint,WTM_Title,WEM_Entity_ID:bigint,entity_name,WEM_Display_Priority:int",
                "7,3,FX Deals,2,Singapore,1", "8,4,Bonds,5,London,2");

            // An empty body is sent because the operation takes no arguments.
            var (status, body) = Call("getWEMDetails", "");

            // The status is compared as an int, and the body is passed as the failure message, so
            // a SOAP fault shows its text when the test fails.
            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            // Each WorkflowEntityMapping element is flattened to "id:title:entity" so that the
            // order and the content are checked in one Assert.Equal.
            var rows = XDocument.Parse(body).Descendants(a + "WorkflowEntityMapping")
                .Select(m => (string)m.Element(a + "WEM_ID") + ":" + (string)m.Element(a + "WTM_Title") + ":" + (string)m.Element(a + "entity_name")).ToList();
            Assert.Equal(new[] { "7:FX Deals:Singapore", "8:Bonds:London" }, rows);
        }

        [Fact]
        public void getSetup_WTMDetails_AsksForThePageAndAnswersItsRows()
        {
            // Page 3 at 25 rows per page is requested. The rows-per-page count is expected to be
            // written into the FETCH clause, while the page number is expected as the bound
            // parameter @pagenumber.
            _b.Rows("Workflow_Type_Master", "WTM_ID:bigint,WTM_Code,WTM_Title", "11,FXD,FX Deals");

            var (status, body) = Call("getSetup_WTMDetails", "<pagenumber>3</pagenumber><rowsperpage>25</rowsperpage>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("WTM_Code>FXD<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("FETCH NEXT 25 ROWS ONLY", sql);
            Assert.Contains("@pagenumber=3", sql);
        }

        /// <summary>
        /// Calls GetWorkflowObjectMapping with fixed paging: row set 1 of 50 rows and column set 1
        /// of 10 columns, no filters, visibility ALL. Only the mapping code varies, and the code
        /// picks which procedure's result sets are read.
        /// </summary>
        private (System.Net.HttpStatusCode Status, string Body) Mapping(string code)
        {
            return Call("GetWorkflowObjectMapping", "<mappingCode>" + code + "</mappingCode><workflowCode></workflowCode><rowFilter></rowFilter>"
                + "<columnFilter></columnFilter><rowsetno>1</rowsetno><rowsperpage>50</rowsperpage><colSetNo>1</colSetNo><columnCount>10</columnCount>"
                + "<visibilityFilter>ALL</visibilityFilter><isStandAlonePage>N</isStandAlonePage>");
        }

        [Fact]
        public void GetWorkflowObjectMapping_PagesTheMappingOfItsCodesProcedure()
        {
            // Code "BUG" reads USP_GetButtonUserObjectMapping. Its first set is seeded under the
            // plain name, and the later result sets under the ".2", ".3" and ".4" suffixes: rows,
            // column groups, the row and column counts, and the grid cells.
            _b.Rows("USP_GetButtonUserObjectMapping", "Name,Code", "Approve,B1");
            _b.Rows("USP_GetButtonUserObjectMapping.2", "Name,Code", "Ops,G1");
            _b.Rows("USP_GetButtonUserObjectMapping.3", "RowCount:int,ColCount:int", "120,3");
            _b.Rows("USP_GetButtonUserObjectMapping.4", "B1_G1", "Y");

            var (status, body) = Mapping("BUG");

            // With 120 rows and 50 per page, row set 1 is not the last, so IsLastRowSet is
            // expected false. The 3 columns fit within 10, so IsLastColSet is expected true.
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
            // Code "QUG" reads USP_GetWorkflowObjectMapping. Only three result sets are seeded, so
            // the grid set is absent, and the reply must report failure with the "No Data Found."
            // message rather than a fault.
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
            // Mapping 7 already exists, so the entry with WEM_ID 7 counts as stored, while WEM_ID
            // 0 stands for a new mapping.
            _b.Rows("Workflow_Entity_Mapping", "WEM_ID:int,WEM_WTM_ID:bigint,WEM_Entity_ID:bigint", "7,3,2");
            // Template for one mapping entry: id, workflow type, entity and display priority,
            // filled by string.Format.
            string wem = "<a:WorkflowEntityMapping><a:WEM_ID>{0}</a:WEM_ID><a:WEM_WTM_ID>{1}</a:WEM_WTM_ID><a:WEM_Entity_ID>{2}</a:WEM_Entity_ID>"
                + "<a:WEM_Display_Priority>{3}</a:WEM_Display_Priority></a:WorkflowEntityMapping>";

            // The list carries a new mapping (0, 4, 5, 1) and the stored one (7, 3, 2, 6). The
            // expected result of 2 counts both rows, one inserted and one updated.
            var (status, body) = MultiEdit("iudWEMdetails_multiEdit", "<wemDetailslist xmlns:a=\"" + Wf + "\">" + string.Format(wem, 0, 4, 5, 1)
                + string.Format(wem, 7, 3, 2, 6) + "</wemDetailslist><user>maker1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("iudWEMdetails_multiEditResult>2<", body);
            string sql = _b.SqlOutput;
            // The new row binds createdBy and has no @wemid. The stored row binds @wemid=7 and
            // updatedBy, which shows that each entry chose its statement.
            Assert.Contains("@workflowid=4 @entityid=5 @priority=1 @createdBy=maker1", sql);
            Assert.Contains("@workflowid=3 @entityid=2 @priority=6 @wemid=7 @updatedBy=maker1", sql);
        }

        [Fact]
        public void iudQBAdetails_Checker_multiEdit_RecordsEachNewActionOnce()
        {
            // Action template with QBA_ID 0, so each entry is new. Only the queue id varies.
            string qba = "<a:QueueBackgroundActions><a:QBA_ID>0</a:QBA_ID><a:QBA_QM_ID>{0}</a:QBA_QM_ID><a:QBA_WB_ID>9</a:QBA_WB_ID></a:QueueBackgroundActions>";

            var (status, body) = MultiEdit("iudQBAdetails_Checker_multiEdit", "<qbaDetailslist xmlns:a=\"" + Wf + "\">" + string.Format(qba, 15) + string.Format(qba, 16)
                + "</qbaDetailslist><user>maker1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("iudQBAdetails_Checker_multiEditResult>2<", body);
            // Two entries are sent for queues 15 and 16, and @queueid must occur exactly twice, in
            // that order. A duplicated or skipped insert would change the matched sequence.
            Assert.Equal(new[] { "15", "16" }, Regex.Matches(_b.SqlOutput, "@queueid=(\\d+)").Cast<Match>().Select(m => m.Groups[1].Value));
        }

        [Fact]
        public void getQueueBackGroundActionsByModeButtonID_CallsTheButtonsFunctionWithTheButtonWhereItTakesThree()
        {
            // The button's execution subtype names a function in brackets, and the generated FROM
            // clause is expected to keep those brackets.
            _b.Rows("Workflow_Buttons", "WB_execution_object_subtype", "[fn_ExeArgs]");
            // Three PARAMETERS rows belong to fn_ExeArgs and one to another function. That count
            // of three is what the test name ties to passing the button id as the third argument.
            _b.Rows("PARAMETERS", "SPECIFIC_SCHEMA,SPECIFIC_NAME", "dbo,fn_ExeArgs", "dbo,fn_ExeArgs", "dbo,fn_ExeArgs", "dbo,fn_Other");
            _b.Rows("fn_ExeArgs", "EXE_Name,first,second", "Pricer.exe,FX,EOD");

            // The call sends token T1, entity 2 and button 9.
            var (status, body) = Call("getQueueBackGroundActionsByModeButtonID", "<tokenid>T1</tokenid><entityid>2</entityid><buttonid>9</buttonid>");

            Assert.True(200 == (int)status, body);
            XNamespace a = "http://schemas.datacontract.org/2004/07/PelroRio.Services.AutoProcess.DataContract";
            var exe = XDocument.Parse(body).Descendants(a + "ExeParam").Single();
            Assert.Equal("Pricer.exe:FX:EOD", (string)exe.Element(a + "EXE_Name") + ":" + (string)exe.Element(a + "first") + ":" + (string)exe.Element(a + "second"));
            // The token and entity go in as parameters, while the button id 9 is written literally
            // as the third argument.
            Assert.Contains("FROM PelroRioCommon.dbo.[fn_ExeArgs](@tokenId,@entityId,9)", _b.SqlOutput);
        }

        [Fact]
        public void getQueueBackGroundActionButtonIds_AnswersTheButtonsOfTheQueue()
        {
            // Queue 5 has buttons 9 and 12 with priorities 1 and 2, and queue 6 has button 10. The
            // reply must hold only queue 5's buttons, in the order 9 then 12.
            _b.Rows("Queue_Background_Actions", "QBA_QM_ID:bigint,ButtonId,QBA_Execution_Priority:int", "5,9,1", "6,10,1", "5,12,2");

            var (status, body) = Call("getQueueBackGroundActionButtonIds", "<queueid>5</queueid>");

            Assert.True(200 == (int)status, body);
            XNamespace a = "http://schemas.datacontract.org/2004/07/PelroRio.Services.AutoProcess.DataContract";
            Assert.Equal(new[] { "9", "12" }, XDocument.Parse(body).Descendants(a + "ButtonId").Select(e => e.Value).ToArray());
        }

        [Fact]
        public void insertActionExecutionTrail_AddsTheTrailRow()
        {
            // Every trail field is passed as an element, including the success flag Y.
            var (status, body) = Call("insertActionExecutionTrail", "<tokenid>T1</tokenid><queueid>5</queueid><buttonid>9</buttonid>"
                + "<executedat>2026-01-05T10:00:00</executedat><executedBy>ops1</executedBy><successful_YN>Y</successful_YN>");

            Assert.True(200 == (int)status, body);
            // The check reads only the first SQL line naming the trail table and looks there for
            // the bound token, queue, button, executor and flag.
            string sql = _b.SqlOutput.Split('\n').First(l => l.Contains("Queue_Background_Actions_Execution_trail"));
            Assert.Contains("@tokenid=T1 @queueid=5 @buttonid=9", sql);
            Assert.Contains("@executedBy=ops1 @successful_YN=Y", sql);
        }

        [Fact]
        public void InsertRightActionData_UpdatesTheStoredActionAndInsertsANewOne()
        {
            // Action 4 is stored under module QUEUE, so a call carrying strid 4 takes the update
            // path.
            _b.Rows("Right_Click_Actions", "RCA_ID:bigint,RCA_Label,Module_Type", "4,Export,QUEUE");

            var (status, body) = Call("InsertRightActionData", "<strlable>Reassign</strlable><strid>4</strid><LoginName>maker1</LoginName><ModuleType>QUEUE</ModuleType>");
            Assert.True(200 == (int)status, body);
            // The second call has an empty strid and module ALL, so a new action is inserted.
            var (newStatus, newBody) = Call("InsertRightActionData", "<strlable>Copy</strlable><strid></strid><LoginName>maker1</LoginName><ModuleType>ALL</ModuleType>");
            Assert.True(200 == (int)newStatus, newBody);

            string[] sql = _b.SqlOutput.Split('\n');
            // The update must filter on Module_Type, so that relabelling action 4 is limited to
            // its module.
            Assert.Contains("And Module_Type = @ModuleType", sql.First(l => l.Contains("Update")));
            string insert = sql.First(l => l.Contains("Insert INTO"));
            Assert.Contains("@RCALabel=Copy", insert);
            // For module ALL, the insert must leave out the Module_Type column entirely.
            Assert.DoesNotContain(", Module_Type", insert);
        }

        [Fact]
        public void CheckDatainRCA_FindsTheStoredAction()
        {
            // Action 4 is seeded, so the existence check for strid 4 is expected to answer true.
            _b.Rows("Right_Click_Actions", "RCA_ID:bigint,RCA_Label", "4,Export");

            var (status, body) = Call("CheckDatainRCA", "<strid>4</strid>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CheckDatainRCAResult>true<", body);
        }

        [Fact]
        public void DeleteRightActionData_BindsEachIdOfTheList()
        {
            // The list is in quoted form with a trailing comma. The delete is expected to bind two
            // parameters, @RCAID0=4 and @RCAID1=5, so the quotes and the empty last item produce
            // no parameter.
            var (status, body) = Call("DeleteRightActionData", "<I_Id>'4', '5',</I_Id>");

            Assert.True(200 == (int)status, body);
            string sql = _b.SqlOutput.Split('\n').First(l => l.Contains("Delete From"));
            Assert.Contains("in (@RCAID0,@RCAID1)", sql);
            Assert.Contains("@RCAID0=4 @RCAID1=5", sql);
        }

        [Fact]
        public void FillQueue_AnswersTheQueuesOfTheWorkflowType()
        {
            // Queue 15 belongs to workflow type 4 and queue 16 to type 5. Asking for type 4 must
            // return only 15:Approval.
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
            // Export is stored under module QUEUE and Copy under MENU.
            _b.Rows("Right_Click_Actions", "RCA_ID:bigint,RCA_Label,Module_Type", "4,Export,QUEUE", "5,Copy,MENU");

            var (status, body) = Call("FetchRightActionData", "<ModuleType>QUEUE</ModuleType>");
            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "Export" }, Values(body, "RCA_Label"));
            // The lower-case "all" must still be treated as every module, so the reply holds both
            // labels in seeded order.
            var (_, all) = Call("FetchRightActionData", "<ModuleType>all</ModuleType>");
            Assert.Equal(new[] { "Export", "Copy" }, Values(all, "RCA_Label"));
        }

        [Fact]
        public void ModuleType_AnswersTheMenuModuleNamesOfCommonData()
        {
            // Both data types are seeded so that the reply is shown to filter on Menu_Module_Name
            // and leave out the execution-type row.
            _b.Rows("COMMON_DATA", "Data_Type,Data_Value", "Menu_Module_Name,QUEUE", "WFB_EXECUTION_TYPE,SP");

            var (status, body) = Call("ModuleType", "");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "QUEUE" }, Values(body, "Data_Value"));
        }

        [Fact]
        public void FillExecutionObjType_AnswersTheExecutionTypesOfCommonData()
        {
            // The same two rows as in ModuleType, but this operation must return only the
            // WFB_EXECUTION_TYPE value, SP.
            _b.Rows("COMMON_DATA", "Data_Type,Data_Value", "Menu_Module_Name,QUEUE", "WFB_EXECUTION_TYPE,SP");

            var (status, body) = Call("FillExecutionObjType", "");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "SP" }, Values(body, "Data_Value"));
        }

        [Fact]
        public void FillWFType_AnswersTheActiveTypes()
        {
            // Bonds is inactive (N). The seeded column is WTM_CODE, while Values looks for
            // WTM_Code in the reply, so the test expects the reply element to be named WTM_Code.
            _b.Rows("Workflow_Type_Master", "WTM_CODE,WTM_ID,WTM_ActiveYN", "FX Deals,4,Y", "Bonds,5,N");

            var (status, body) = Call("FillWFType", "<WFType></WFType>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "FX Deals" }, Values(body, "WTM_Code"));
        }

        [Fact]
        public void FillButtonMstDetails_AnswersTheButtonsOfTheWorkflowWithTheirCodeWhereTheColumnStands()
        {
            // Button 9 belongs to workflow 4 and button 10 to workflow 5.
            _b.Rows("Workflow_Buttons", "WB_ID:bigint,WB_Caption,WB_WorkFlow_Type_ID:bigint,WB_Code", "9,Approve,4,FXD_APP", "10,Reject,5,BND_REJ");
            // A SysColumns row named WB_Code is seeded. The column check passes, and the select is
            // expected to add ", WB_Code".
            _b.Rows("SysColumns", "COLUMN_NAME", "WB_Code");

            var (status, body) = Call("FillButtonMstDetails", "<WorkflowId>4</WorkflowId>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "FXD_APP" }, Values(body, "WB_Code"));
            Assert.Contains(", WB_Code", _b.SqlOutput);
        }

        [Fact]
        public void FillButtonMstDetails_Checker_AnswersThePendingButtonsOfTheWorkflow()
        {
            // For workflow 4, Approve is unverified (N) and Reject is verified (Y). Hold is for
            // workflow 5. Only Approve is pending for workflow 4.
            _b.Rows("Workflow_Buttons_Checker", "WB_Checker_id,WB_ID,WB_Caption,WB_Workflow_Type_Id:bigint,WB_Verified_YN",
                "1,9,Approve,4,N", "2,10,Reject,4,Y", "3,11,Hold,5,N");

            var (status, body) = Call("FillButtonMstDetails_Checker", "<WorkflowId>4</WorkflowId><Mode>Checker</Mode>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "Approve" }, Values(body, "WB_Caption"));
        }

        [Fact]
        public void GetUserGroup_LooksForTheNameAnywhere()
        {
            // A user whose name contains "Ops" is seeded.
            _b.Rows("Users", "U_Id,Name", "U1,Ops Team");

            var (status, body) = Call("GetUserGroup", "<UserName>Ops</UserName>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "U1" }, Values(body, "U_Id"));
            // The search text is expected to be bound as a parameter already wrapped in % on both
            // sides, so it matches anywhere in the name.
            Assert.Contains("@UserName=%Ops%", _b.SqlOutput);
        }

        [Fact]
        public void DeleteButtons_DeletesTheNumericIdsAndTheirQueueMappings()
        {
            // The id list "9,x,10" holds a non-numeric item. The expected IN lists hold only 9 and
            // 10, for both the button table and the queue mapping table.
            var (status, body) = Call("DeleteButtons", "<DelID>9,x,10</DelID><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteButtonsResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("WB_ID IN (9,10)", sql);
            Assert.Contains("QBM_WB_ID IN (9,10)", sql);
            // An audit entry for id 10 with IUD type D is expected, the delete type, for the last
            // id of the list.
            Assert.Contains("@tableUniColumnValueChanged=10 @IUD_Type=D", sql);
        }

        private static string Button(string id, string caption)
        {
            // Builds one ButtonMaster entry for workflow type 4 with the given id and caption. The
            // caller wraps the entries in a list element that binds the "a" prefix to Wf.
            return "<a:ButtonMaster><a:WBCaption>" + caption + "</a:WBCaption><a:WBWorkFlowTypeID>4</a:WBWorkFlowTypeID><a:WFBID>" + id + "</a:WFBID></a:ButtonMaster>";
        }

        [Fact]
        public void DeleteButtons_Checker_RecordsAPendingDeleteOfEachButton()
        {
            // Two buttons, 9 and 10, are sent for deletion through the checker path, which records
            // requests in the checker table instead of deleting.
            var (status, body) = Call("DeleteButtons_Checker", "<buttonmaster xmlns:a=\"" + Wf + "\">" + Button("9", "Approve") + Button("10", "Reject")
                + "</buttonmaster><WFId>4</WFId><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteButtons_CheckerResult>true<", body);
            // Exactly two checker-table lines are expected, one per button, in list order. The
            // second line must carry '10', 'Reject' and the DELETE action.
            var inserts = _b.SqlOutput.Split('\n').Where(l => l.Contains("Workflow_Buttons_Checker")).ToArray();
            Assert.Equal(2, inserts.Length);
            Assert.Matches("'10'\\s*,'Reject'", inserts[1]);
            Assert.Matches("'DELETE'", inserts[1]);
        }

        [Fact]
        public void DeleteAllButtonsAndQueueMapping_DeletesTheWorkflowsButtonsAndMappingsButNotForNoWorkflow()
        {
            // Mapping 21 is seeded so that the audit call before the delete has an id to report.
            _b.Rows("Queue_Button_Mapping", "QBM_ID:bigint,QBM_WB_ID", "21,4");

            var (status, body) = Call("DeleteAllButtonsAndQueueMapping", "<WorkflowId>4</WorkflowId><Login>maker1</Login>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            // Workflow id 0 must be refused with a false result, and it must issue no statement:
            // no "= 0" may appear in the collected SQL from both calls.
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
            // Group mapping 31 is for button 9. Its id is expected in the audit, and the delete
            // filters on the quoted button id.
            _b.Rows("Workflow_Button_User_Group_Map", "BUG_ID:bigint,BUG_Button_ID:bigint", "31,9");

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
            // Two groups, G1 and G2, in the Wf namespace. Both calls below send the same list.
            string groups = "<usergrpID xmlns:a=\"" + Wf + "\"><a:UserGrpID><a:Group_ID>G1</a:Group_ID></a:UserGrpID><a:UserGrpID><a:Group_ID>G2</a:Group_ID></a:UserGrpID></usergrpID>";

            // With MappingFlag true, each group's old row is deleted and a new one inserted. The
            // checks look at the last group, G2, in both the delete filter and the VALUES list.
            var (status, body) = Call("InsertButtonUsersMap", "<CreatedBy>maker1</CreatedBy>" + groups + "<ButtonID>9</ButtonID><MappingFlag>true</MappingFlag>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("BUG_Group_ID = 'G2'", sql);
            Assert.Contains("Values( '9','G2','maker1'", sql);

            // _b.ClearRows runs between the calls. The DoesNotContain check that follows depends
            // on SqlOutput no longer holding the first call's insert.
            _b.ClearRows();
            // With MappingFlag false, the groups' old rows are still deleted (G1 appears), but no
            // insert is expected.
            var (_, unmapped) = Call("InsertButtonUsersMap", "<CreatedBy>maker1</CreatedBy>" + groups + "<ButtonID>9</ButtonID><MappingFlag>false</MappingFlag>");
            Assert.Contains("Result>true<", unmapped);
            sql = _b.SqlOutput;
            Assert.Contains("BUG_Group_ID = 'G1'", sql);
            Assert.DoesNotContain("Insert into", sql);
        }

        [Fact]
        public void DeleteButtonUsersMap_DeletesTheButtonsMappingAndNothingForNoButton()
        {
            // Button 9 gets a delete and a true result.
            var (status, body) = Call("DeleteButtonUsersMap", "<CreatedBy>maker1</CreatedBy><ButtonID>9</ButtonID>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            // An empty ButtonID must give false without a statement: across both calls only one
            // DELETE FROM line may appear.
            var (_, none) = Call("DeleteButtonUsersMap", "<CreatedBy>maker1</CreatedBy><ButtonID></ButtonID>");
            Assert.Contains("Result>false<", none);
            Assert.Single(_b.SqlOutput.Split('\n').Where(l => l.Contains("DELETE FROM")));
        }

        [Fact]
        public void CheckButtonUserGroup_TellsWhetherTheMappingTableStands()
        {
            // Before any sysobjects row is seeded, the table is not found and the result is false.
            // Seeding the mapping table's name then turns the same call true.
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
            // The secondary subtype "TAB1,TAB2" is passed as one value, and it is expected to be
            // stored whole in WB_execution_object_subtype_Sec.
            var (status, body) = Call("UpdateTabButtonDetails", "<BtnID>9</BtnID><ObjectType>SP</ObjectType><ObjectSubType>usp_Approve</ObjectSubType>"
                + "<ObjectSubTypeSec>TAB1,TAB2</ObjectSubTypeSec><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            // Last is used so that the check reads the final UPDATE line that was collected. The
            // pattern allows for line breaks between the SET items.
            string update = _b.SqlOutput.Split('\n').Last(l => l.Contains("UPDATE"));
            Assert.Matches("SET WB_execution_object_type = 'SP'\\s*,WB_execution_object_subtype = 'usp_Approve'\\s*,WB_execution_object_subtype_Sec = 'TAB1,TAB2'\\s*WHERE WB_id =\\s*9", update);
        }

        [Fact]
        public void SaveButtonDetailsWFB_UpdatesTheButtonAndMapsItToTheWorkflowsQueuesItLacks()
        {
            // Workflow 4 has queues 15 and 16, and button 9 is already mapped to queue 15.
            _b.Rows("QueueMaster", "ID:bigint,Name,QM_Workflow_Type_ID", "15,Approval,4", "16,Settle,4");
            _b.Rows("Queue_Button_Mapping", "QBM_ID:bigint,QBM_WB_ID,QBM_QM_ID", "40,9,15");

            // A single stored button, id 9, is saved for workflow 4.
            var (status, body) = Call("SaveButtonDetailsWFB", "<buttonmaster xmlns:a=\"" + Wf + "\">" + Button("9", "Approve") + "</buttonmaster><WFId>4</WFId><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string[] sql = _b.SqlOutput.Split('\n');
            // Exactly one update of Workflow_Buttons, for button 9, is expected.
            Assert.Contains("WB_ID = '9'", sql.Single(l => l.Contains("UPDATE") && l.Contains("Workflow_Buttons")));
            // Exactly one mapping insert is expected, and it is for queue 16, the queue the button
            // lacked. Its third value is 'N'.
            Assert.Matches("VALUES\\(\\s*'16'\\s*,'9'\\s*,'N'", sql.Single(l => l.Contains("INSERT INTO") && l.Contains("Queue_Button_Mapping")));
        }

        [Fact]
        public void SaveButtonDetailsWFB_SavesEveryButtonOfAWorkflowWithoutQueues()
        {
            // Two new buttons (id 0) and one stored button (id 9) are sent, and no queues are
            // seeded.
            var (status, body) = Call("SaveButtonDetailsWFB", "<buttonmaster xmlns:a=\"" + Wf + "\">" + Button("0", "Approve") + Button("9", "Release") + Button("0", "Reject")
                + "</buttonmaster><WFId>4</WFId><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string[] sql = _b.SqlOutput.Split('\n');
            // The trailing space in "Workflow_Buttons " keeps lines for other tables whose name
            // starts the same way out of the match. The inserts must be for Approve then Reject,
            // each caption taken from the first N'...' literal of its line.
            Assert.Equal(new[] { "Approve", "Reject" }, sql.Where(l => l.Contains("INSERT INTO") && l.Contains("Workflow_Buttons ")).Select(l => Regex.Match(l, "N'(\\w+)'").Groups[1].Value));
            // The stored button 9 gets exactly one update and is not inserted.
            Assert.Contains("WB_ID = '9'", sql.Single(l => l.Contains("UPDATE") && l.Contains("Workflow_Buttons ")));
        }

        [Fact]
        public void SaveButtonDetailsWFB_Checker_RecordsANewButtonWithAFreeGeneratedCode()
        {
            // The WB_Code column is found and workflow 4 has code FXD, so a code is generated for
            // the new button.
            _b.Rows("SysColumns", "COLUMN_NAME", "WB_Code");
            _b.Rows("Workflow_type_master", "WTM_ID:int,WTM_Code", "4,FXD");

            // An empty WFBID marks the button as new.
            var (status, body) = Call("SaveButtonDetailsWFB_Checker", "<buttonmaster xmlns:a=\"" + Wf + "\">" + Button("", "Approve") + "</buttonmaster><WFId>4</WFId><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@workflowId=4", sql);
            // Reads the code the service used in its "WB_Code ='...'" lookup, so the INSERT check
            // below can require that same code.
            string code = System.Text.RegularExpressions.Regex.Match(sql, "WB_Code ='(\\w+)'").Groups[1].Value;
            string insert = sql.Split('\n').Single(l => l.Contains("INSERT INTO") && l.Contains("Workflow_Buttons_Checker"));
            // The checker-table insert must carry the INSERT action followed later by the same
            // generated code.
            Assert.Matches("'INSERT'.*'" + code + "'", insert);
        }

        [Fact]
        public void AllUsersBUG_AnswersTheGroupsOfTheButton()
        {
            // Groups are seeded for buttons 9 and 10. Asking for button 9 must return only G1.
            _b.Rows("Workflow_Button_User_Group_Map", "BUG_Button_ID:bigint,BUG_Group_ID", "9,G1", "10,G2");

            var (status, body) = Call("AllUsersBUG", "<BtnID>9</BtnID>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "G1" }, Values(body, "BUG_Group_ID"));
        }

        [Fact]
        public void TabDetails_AnswersTheActiveTabs()
        {
            // Trades is an active Tab, Approve is a Button, and Old is an inactive Tab. Only
            // Trades passes both the Tab and the active filters.
            _b.Rows("UCP_Intersection_Field_Master", "Id,Name,UCIF_Misc1,UCIF_Active_YN", "T1,Trades,Tab,Y", "B1,Approve,Button,Y", "T2,Old,Tab,N");

            var (status, body) = Call("TabDetails", "");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "Trades" }, Values(body, "Name"));
        }

        [Fact]
        public void TabButtonDetails_AnswersTheTabsButtons()
        {
            // The stand-in answers the batch's SELECT @RowData = ... with no rows and evaluates no join: Selected is written as read.
            _b.Rows("UCP_Intersection_Field_Master", "Selected:bit,ID,Name,UCIF_Misc1,UCIF_Misc2", "0,B2,Reject,Button,T1", "1,B1,Approve,Button,T1", "0,T1,Trades,Tab,T0");

            // Asks for button 9's entries on tab T1.
            var (status, body) = Call("TabButtonDetails", "<BtnId>9</BtnId><TabId>T1</TabId>");

            Assert.True(200 == (int)status, body);
            // Both tab entries come back in seeded order with their Selected bit read as false and
            // true, and the T0 row is not returned.
            Assert.Equal(new[] { "B2", "B1" }, Values(body, "ID"));
            Assert.Equal(new[] { "false", "true" }, Values(body, "Selected"));
            string sql = _b.SqlOutput.Split('\n').Single(l => l.Contains("UCP_Intersection_Field_Master"));
            // The \b keeps the pattern from matching a longer id that begins with 9. The button id
            // must appear in both a WHERE and an AND condition of the one statement that names the
            // table.
            Assert.Matches("WHERE WB_id =\\s*9\\b", sql);
            Assert.Matches("AND WB_id =\\s*9\\b", sql);
            Assert.Contains("WHERE UCIF_Field_Name = 'T1'", sql);
        }

        /// <summary>
        /// The 33 checker-table columns of a button request, in the order the request row at the
        /// VerifyButtonDetails_Checker test gives its 33 values.
        /// </summary>
        private const string CheckerColumns = "WB_Checker_id,WB_Action,WB_ID,WB_Caption,WB_Process_SP_Name,WB_Process_Success_Queue_ID,WB_Process_Fail_Queue_ID,WB_Display_Priority,"
            + "WB_Active_YN,WB_WorkFlow_Type_ID,WB_Enable_YN,WB_Visible_YN,WB_Color_YN,WB_execution_object_subtype,WB_execution_object_type,WB_execution_object_subtype_sec,"
            + "WB_execution_object_type_sec,WB_SubType,WB_Remark1,WB_Remark2,WB_Remark3,WB_Display_PopUp_YN,WB_PopUpMessage,WB_Misc2,WB_UDFCondition,WB_UDFConditionRemark,"
            + "WB_EditUCPColumns,WB_Condition,WB_Misc1,WB_Misc3,WB_Misc4,WB_Misc5,WB_Requested_By";

        [Fact]
        public void VerifyButtonDetails_SavesTheUpdatedButtonAndMarksItsRequestVerified()
        {
            // Request 7 is an UPDATE and request 8 a DELETE.
            _b.Rows("Workflow_Buttons_Checker", "WB_Checker_id,WB_Action", "7,UPDATE", "8,DELETE");
            // Inserts the WB_Checker_id element before WFBID so that the entry names the request
            // it verifies.
            string button = Button("9", "Approve").Replace("<a:WFBID>", "<a:WB_Checker_id>7</a:WB_Checker_id><a:WFBID>");

            var (status, body) = Call("VerifyButtonDetails", "<buttonmaster xmlns:a=\"" + Wf + "\">" + button + "</buttonmaster><DeleteFlag>false</DeleteFlag><WFId>4</WFId><Login>checker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string[] sql = _b.SqlOutput.Split('\n');
            // The trailing space excludes the checker table. Button 9 gets one update, and then
            // request 7 is marked verified with the checker's login.
            Assert.Contains("WB_ID = '9'", sql.Single(l => l.Contains("UPDATE") && l.Contains("Workflow_Buttons ")));
            Assert.Matches("WB_Verified_YN='Y'.*WB_Verified_By='checker1'.*WB_Checker_id = '7'", sql.Single(l => l.Contains("UPDATE") && l.Contains("Workflow_Buttons_Checker")));
        }

        [Fact]
        public void VerifyButtonDetails_SavesAndMarksVerifiedEachRequestOfTheBatch()
        {
            // Both requests, 7 and 8, are UPDATEs.
            _b.Rows("Workflow_Buttons_Checker", "WB_Checker_id,WB_Action", "7,UPDATE", "8,UPDATE");
            // Button 9 is tied to request 7, and button 10 to request 8.
            string buttons = Button("9", "Approve").Replace("<a:WFBID>", "<a:WB_Checker_id>7</a:WB_Checker_id><a:WFBID>")
                + Button("10", "Reject").Replace("<a:WFBID>", "<a:WB_Checker_id>8</a:WB_Checker_id><a:WFBID>");

            var (status, body) = Call("VerifyButtonDetails", "<buttonmaster xmlns:a=\"" + Wf + "\">" + buttons + "</buttonmaster><DeleteFlag>false</DeleteFlag><WFId>4</WFId><Login>checker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string[] sql = _b.SqlOutput.Split('\n');
            // The button updates must come in list order, 9 then 10, and the verified marks must
            // follow for 7 then 8, each tied to its own request id.
            Assert.Equal(new[] { "9", "10" }, sql.Where(l => l.Contains("UPDATE") && l.Contains("Workflow_Buttons ")).Select(l => Regex.Match(l, "WB_ID = '(\\d+)'").Groups[1].Value));
            Assert.Equal(new[] { "7", "8" }, sql.Where(l => l.Contains("WB_Verified_YN='Y'")).Select(l => Regex.Match(l, "WB_Checker_id = '(\\d+)'").Groups[1].Value));
        }

        [Fact]
        public void VerifyButtonDetails_Checker_InsertsTheRequestedNewButtonAndNothingForNoRequest()
        {
            // The row supplies 33 values for the 33 CheckerColumns. WB_ID is empty because the
            // request is an INSERT, Approve is the caption, usp_Approve the procedure, and 15 and
            // 16 the success and fail queues.
            _b.Rows("Workflow_Buttons_Checker", CheckerColumns, "7,INSERT,,Approve,usp_Approve,15,16,1,Y,4,Y,Y,N,s,t,s2,t2,st,r1,r2,r3,N,m,x,u,ur,e,c,m1,m3,m4,m5,maker1");

            // CheckerID 0 names no request and must give false. The request 7 call after it gives
            // true.
            var (_, none) = Call("VerifyButtonDetails_Checker", "<CheckerID>0</CheckerID><DeleteFlag>false</DeleteFlag><WFId>4</WFId><Login>checker1</Login>");
            Assert.Contains("Result>false<", none);
            var (status, body) = Call("VerifyButtonDetails_Checker", "<CheckerID>7</CheckerID><DeleteFlag>false</DeleteFlag><WFId>4</WFId><Login>checker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string[] sql = _b.SqlOutput.Split('\n');
            // The one insert into the button table carries the caption, procedure and queues read
            // from the request row, and request 7 is marked verified.
            Assert.Matches("N'Approve'\\s*,'usp_Approve'\\s*,'15'\\s*,'16'", sql.Single(l => l.Contains("INSERT INTO") && l.Contains("Workflow_Buttons ")));
            Assert.Contains("WB_Checker_id = '7'", sql.Single(l => l.Contains("WB_Verified_YN='Y'")));
        }

        [Fact]
        public void RejectButtonDetails_MarksTheRequestRejected()
        {
            // Rejection marks request 7 as rejected and by whom.
            var (status, body) = Call("RejectButtonDetails", "<CheckerID>7</CheckerID><DeleteFlag>false</DeleteFlag><WFBID>9</WFBID><Login>checker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("WB_Rejected_YN='Y'.*WB_Rejected_By='checker1'.*WB_Checker_id = '7'", _b.SqlOutput);
        }

        [Fact]
        public void GetRequestedBy_AnswersTheMakerOfTheRequest()
        {
            // Request 8 was made by maker2, and the reply must return only that maker.
            _b.Rows("workflow_buttons_checker", "WB_Checker_id,WB_Requested_By", "7,maker1", "8,maker2");

            var (status, body) = Call("GetRequestedBy", "<checkerid>8</checkerid>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "maker2" }, Values(body, "WB_Requested_By"));
        }

        [Fact]
        public void FetchWorkFlowTypeDetails_SearchesCodeAndTitleWithThePartnersWhereTheColumnStands()
        {
            // A row seeded under "columns" makes the column check pass, so the partner column is
            // expected in the select list.
            _b.Rows("columns", "One:int", "1");
            _b.Rows("Workflow_Type_Master", "WTM_ID:int,WTM_Code,WTM_Title,WTM_Partner_Workflows", "4,FXD,FX Deals,5");

            // The search text FX is expected in two LIKE conditions, one on the code and one on
            // the title, joined by or.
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
            // The pending filter requires unverified rows whose rejected flag is 'N' or NULL.
            _b.Rows("Workflow_Type_Master_Checker", "WTM_ID:int,WTM_Code,WTM_Title,WTM_VerifiedYN", "4,FXD,FX Deals,N");

            var (status, body) = Call("FetchWorkFlowTypeDetails_Checker", "<WTMSearch></WTMSearch><mode>Checker</mode>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "FXD" }, Values(body, "WTM_Code"));
            Assert.Contains("where C.WTM_VerifiedYN = 'N' and (C.WTM_RejectedYN = 'N' or C.WTM_RejectedYN Is NULL)", _b.SqlOutput);
        }

        [Fact]
        public void WorkflowSuperType_AnswersTheSuperTypesOfCommonData()
        {
            // Only Workflow_Super_Type values may come back, so Deal is returned and QUEUE is not.
            _b.Rows("Common_Data", "Data_Type,Data_Value", "Workflow_Super_Type,Deal", "Menu_Module_Name,QUEUE");

            var (status, body) = Call("WorkflowSuperType", "");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "Deal" }, Values(body, "Data_Value"));
        }

        [Fact]
        public void GetAllUsers_AnswersTheGroupsMappedToTheWorkflow()
        {
            // Groups are seeded for workflows FXD and BND. Asking for FXD must return only Ops.
            _b.Rows("Workflow_Usergroup_Map", "Users,WorkflowCode", "Ops,FXD", "Risk,BND");

            var (status, body) = Call("GetAllUsers", "<WorkflowCode>FXD</WorkflowCode>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "Ops" }, Values(body, "Users"));
        }

        /// <summary>
        /// Builds the wftypemaster list with one active type of super type Deal and appends the
        /// Login element. The id decides insert or update.
        /// </summary>
        private static string WfType(string id, string code, string name)
        {
            return "<wftypemaster xmlns:a=\"" + Wf + "\"><a:WFTypeMaster><a:WTM_ActiveYN>Y</a:WTM_ActiveYN><a:WTM_Code>" + code + "</a:WTM_Code><a:WTM_ID>" + id
                + "</a:WTM_ID><a:WTM_NAME>" + name + "</a:WTM_NAME><a:superType>Deal</a:superType></a:WFTypeMaster></wftypemaster><Login>maker1</Login>";
        }

        [Fact]
        public void SaveWFTypeData_InsertsTheTypeAndAuditsItsNewId()
        {
            // The seeded table gives FXD the id 4 and BND the id 5.
            _b.Rows("Workflow_Type_Master", "WTM_ID:int,WTM_Code", "4,FXD", "5,BND");

            // Id 0 marks a new type.
            var (status, body) = Call("SaveWFTypeData", WfType("0", "FXD", "FX Deals"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            // The insert must carry code, Unicode title, active flag, GETDATE(), super type and
            // creator, in that order.
            Assert.Matches("VALUES\\(\\s*'FXD'\\s*,N'FX Deals'\\s*,'Y'\\s*,GETDATE\\(\\)\\s*,'Deal'\\s*,'maker1'", sql);
            // The audit reports id 4, the id of the seeded FXD row. This shows the new id is read
            // back by code after the insert.
            Assert.Contains("@tableUniColumnValueChanged=4 @IUD_Type=I", sql);
        }

        [Fact]
        public void SaveWFTypeData_Checker_RecordsAnInsertRequest()
        {
            var (status, body) = Call("SaveWFTypeData_Checker", WfType("0", "FXD", "FX Deals"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            // Exactly one request line is expected, and it must carry the code and title, an
            // unverified 'N' flag, the Insert action and the maker.
            string insert = _b.SqlOutput.Split('\n').Single(l => l.Contains("Workflow_Type_Master_Checker"));
            Assert.Matches("'FXD'\\s*,N'FX Deals'.*'N'.*'Insert'\\s*,'maker1'", insert);
        }

        [Fact]
        public void CheckCodeDuplicate_FindsOnlyAnActiveTypeOfTheCode()
        {
            // FXD is active and BND is inactive. The duplicate check must find only FXD.
            _b.Rows("Workflow_Type_Master", "WTM_Code,WTM_Title,WTM_ActiveYN", "FXD,FX Deals,Y", "BND,Bonds,N");

            Assert.Contains("Result>true<", Call("CheckCodeDuplicate", "<strCode>FXD</strCode>").Body);
            Assert.Contains("Result>false<", Call("CheckCodeDuplicate", "<strCode>BND</strCode>").Body);
        }

        [Fact]
        public void CheckNameDuplicate_Checker_FindsOnlyAnActiveTypeOfTheTitle()
        {
            // The title check follows the same rule: "FX Deals" is active and found, while "Bonds"
            // is inactive and not found.
            _b.Rows("Workflow_Type_Master", "WTM_Code,WTM_Title,WTM_ActiveYN", "FXD,FX Deals,Y", "BND,Bonds,N");

            Assert.Contains("Result>true<", Call("CheckNameDuplicate_Checker", "<strName>FX Deals</strName>").Body);
            Assert.Contains("Result>false<", Call("CheckNameDuplicate_Checker", "<strName>Bonds</strName>").Body);
        }

        [Fact]
        public void ActivateWFType_SetsTheFlagOfTheNumericIds()
        {
            // From "4,5;x" only the numeric ids 4 and 5 are expected in the IN list, with the
            // flag, super type and modifier set on them.
            var (status, body) = Call("ActivateWFType", "<WTMSelectedTypeID>4,5;x</WTMSelectedTypeID><ActiveYN>N</ActiveYN><SuperType>Deal</SuperType><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("SET WTM_ActiveYN='N'.*WTM_Super_type='Deal'.*WTM_LastModified_By= 'maker1'.*WHERE  WTM_ID in\\(4,5\\)", _b.SqlOutput);
            // The audit runs as an update with the new-value flag N.
            Assert.Contains("@IUD_Type=U @old_new_flag=N", _b.SqlOutput);
        }

        [Fact]
        public void UpdateWorkflowUsergroupMap_ReplacesTheGroupsAndInsertsThemOnlyWhenMapping()
        {
            // Two groups, Ops and Risk, are sent. Both calls send the same list.
            string users = "<user xmlns:a=\"" + Wf + "\"><a:Usergrp><a:Users>Ops</a:Users></a:Usergrp><a:Usergrp><a:Users>Risk</a:Users></a:Usergrp></user>";

            // With mapping on, each group's old row is deleted and new rows are inserted. The
            // checks look at the last group, Risk, and its values for workflow 4 and code FXD.
            var (status, body) = Call("UpdateWorkflowUsergroupMap", "<WorkflowID>4</WorkflowID>" + users + "<WorkflowCode>FXD</WorkflowCode><MappingFlag>true</MappingFlag><Login>maker1</Login>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("And Usergrp = 'Risk'", sql);
            Assert.Contains("'4','Risk','FXD'", sql);

            // _b.ClearRows runs before the unmapping call. The DoesNotContain("INSERT") check that
            // follows depends on SqlOutput no longer holding the first call's inserts.
            _b.ClearRows();
            // With mapping off, the result is expected to be false.
            Assert.Contains("Result>false<", Call("UpdateWorkflowUsergroupMap", "<WorkflowID>4</WorkflowID>" + users + "<WorkflowCode>FXD</WorkflowCode><MappingFlag>false</MappingFlag><Login>maker1</Login>").Body);
            Assert.DoesNotContain("INSERT", _b.SqlOutput);
        }

        [Fact]
        public void deleteWfUserGroupMap_AuditsAndDeletesTheWorkflowsGroupsButNotForNoWorkflow()
        {
            // Mapping 12 belongs to workflow 4, and its id is expected in the audit.
            _b.Rows("Workflow_Usergroup_Map", "ID:bigint,WorkflowID", "12,4");

            var (status, body) = Call("deleteWfUserGroupMap", "<WorkflowID>4</WorkflowID><Login>maker1</Login>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            // An empty WorkflowID must give false. Across both calls only one DELETE FROM line may
            // appear.
            Assert.Contains("Result>false<", Call("deleteWfUserGroupMap", "<WorkflowID></WorkflowID><Login>maker1</Login>").Body);

            string sql = _b.SqlOutput;
            Assert.Contains("@tableUniColumnValueChanged=12", sql);
            Assert.Single(sql.Split('\n').Where(l => l.Contains("DELETE FROM")));
        }

        [Fact]
        public void UpdatePartnerWorkflows_SetsThePartnersOnlyWhereTheColumnStands()
        {
            // Without the "columns" row the partner column is treated as absent, and the call must
            // answer false.
            Assert.Contains("Result>false<", Call("UpdatePartnerWorkflows", "<WorkflowID>4</WorkflowID><mappedWorkflowIDs>5,6</mappedWorkflowIDs>").Body);
            _b.Rows("columns", "One:int", "1");

            var (status, body) = Call("UpdatePartnerWorkflows", "<WorkflowID>4</WorkflowID><mappedWorkflowIDs>5,6</mappedWorkflowIDs>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            // Once the column is found, the partner id list "5,6" is stored as one quoted value on
            // workflow 4.
            Assert.Matches("SET WTM_Partner_Workflows = '5,6'\\s*WHERE WTM_ID = '4'", _b.SqlOutput);
        }

        [Fact]
        public void UpdateWFTypeData_UpdatesTheTypeOfItsId()
        {
            // Id 4 marks an existing type, so an update is expected rather than an insert.
            var (status, body) = Call("UpdateWFTypeData", WfType("4", "FXD", "FX Deals"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("WTM_Code= 'FXD'\\s*,WTM_Title = N'FX Deals'.*WHERE  WTM_ID in\\('4'\\)", _b.SqlOutput);
            // Exactly one UPDATE line for the type table is expected.
            Assert.Single(_b.SqlOutput.Split('\n').Where(l => l.Contains("UPDATE") && l.Contains("Workflow_Type_Master")));
        }

        [Fact]
        public void UpdateWFTypeData_Checker_RecordsAnUpdateRequestOfTheId()
        {
            // Checker path for id 4: an update request carrying the id and an unverified flag,
            // instead of a direct update.
            var (status, body) = Call("UpdateWFTypeData_Checker", WfType("4", "FXD", "FX Deals"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string insert = _b.SqlOutput.Split('\n').Single(l => l.Contains("Workflow_Type_Master_Checker"));
            Assert.Matches("'4'\\s*,\\s*'N'.*'Update'\\s*,'maker1'", insert);
        }

        [Fact]
        public void VerifyWFTypeData_AppliesTheRequestedUpdateAndMarksItVerified()
        {
            // Request 7 holds new values for type 4, with the active flag N and source procedure
            // usp_FX.
            _b.Rows("Workflow_Type_Master_Checker", "WTM_Checker_ID:int,WTM_ID:int,WTM_Code,WTM_Title,WTM_ActiveYN,WTM_Super_type,WTM_ShowOnDashBoardYN,WTM_ShowButtonsOnWFYN,"
                + "WTM_Display_seqence:int,WTM_Page_Link,WF_Column_Specifier,WTM_Apply_Date_Filter,WTM_SourceSP", "7,4,FXD,FX Deals,N,Deal,Y,Y,2,p,c,Y,usp_FX");

            var (status, body) = Call("VerifyWFTypeData", "<CheckerId>7</CheckerId><Login>checker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            // Every requested field is expected in the update of type 4, including the title and
            // the source procedure.
            Assert.Matches("WTM_Title = N'FX Deals'.*WTM_SourceSP ='usp_FX'.*WTM_ID in\\('4'\\)", sql);
            Assert.Contains("WTM_ActiveYN ='N'", sql);
            // Then request 7 is marked verified by the checker's login.
            Assert.Matches("SET WTM_VerifiedYN='Y'.*WTM_Verified_By= 'checker1'.*WTM_Checker_ID  = 7", sql);
        }

        [Fact]
        public void RejectWFTypeData_MarksTheRequestRejected()
        {
            // Rejection marks request 7 with the rejected flag and the checker's login.
            var (status, body) = Call("RejectWFTypeData", "<CheckerId>7</CheckerId><Login>checker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("SET WTM_RejectedYN='Y'.*WTM_Rejected_By= 'checker1'.*WTM_Checker_ID  = 7", _b.SqlOutput);
        }

        [Fact]
        public void GetWFTypeSPData_JoinsTheScriptsRowsWithoutItsXmlMarks()
        {
            // The script is split over two rows: the first opens with "<?x", and the second ends
            // with "?>" wrapped in double quotes.
            _b.Rows("USP_GetWorkflowSourceSPScript", "Text", "<?xCREATE PROC usp_FX", "\" AS SELECT 1?>\"");

            var (status, body) = Call("GetWFTypeSPData", "<workflowCode>FXD</workflowCode><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            // The rows are joined in order, and the markers and quotes are removed, leaving
            // "CREATE PROC usp_FX AS SELECT 1". The workflow code is passed as @workflow.
            Assert.Contains("GetWFTypeSPDataResult>CREATE PROC usp_FX AS SELECT 1<", body);
            Assert.Contains("@workflow=FXD", _b.SqlOutput);
        }

        [Fact]
        public void FetchTemplates_SearchesTheTemplatesByName()
        {
            // "Sw" is expected to become a LIKE pattern with % on both sides, written into the
            // statement.
            _b.Rows("Template_Master", "Template_id:bigint,Template_Name", "3,Swap");

            var (status, body) = Call("FetchTemplates", "<TemplateName>Sw</TemplateName>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "Swap" }, Values(body, "Template_Name"));
            Assert.Contains("where template_name like '%Sw%'", _b.SqlOutput);
        }

        [Fact]
        public void FetchWorkFlowTypesforTPLWFM_AnswersTheActiveTypesOfTheSuperTypeWhenConfigured()
        {
            // Only type 4 is active, has super type Deal and is requested with configuration Y.
            _b.Rows("Workflow_Type_Master", "WTM_ID:int,WTM_Title,WTM_ActiveYN,WTM_Super_type", "4,FX Deals,Y,Deal", "5,Bonds,Y,Bond", "6,Old,N,Deal");

            var (status, body) = Call("FetchWorkFlowTypesforTPLWFM", "<SuperType>Deal</SuperType><Config>Y</Config>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "FX Deals" }, Values(body, "WTM_Title"));
        }

        [Fact]
        public void MappedTemplateWorkFlowTypes_AnswersTheTemplatesTypesOfTheObjectType()
        {
            // Template 3 maps type 4 with H and type 5 with N, while template 2 maps type 6 with
            // H. Asking for template 3 and H must return only 4.
            _b.Rows("Template_Workflow_Map", "WT_Template_ID:bigint,WT_Workflow_Type_ID:bigint,WT_Hedging_Type", "3,4,H", "3,5,N", "2,6,H");

            var (status, body) = Call("MappedTemplateWorkFlowTypes", "<TemplateId>3</TemplateId><objectType>H</objectType>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "4" }, Values(body, "WT_Workflow_Type_ID"));
        }

        [Fact]
        public void CommonData_AnswersTheValuesOfTheDataType()
        {
            // Only values of the named data type may come back, so H is returned and QUEUE is not.
            _b.Rows("Common_Data", "Data_Value,Data_Type", "H,Hedging_Type", "QUEUE,Menu_Module_Name");

            var (status, body) = Call("CommonData", "<DataType>Hedging_Type</DataType>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "H" }, Values(body, "Data_Value"));
        }

        /// <summary>
        /// Standard data-contract namespace for serialized arrays. The string and long list
        /// arguments below write their items as c:string or c:long in it.
        /// </summary>
        private const string Arrays = "http://schemas.microsoft.com/2003/10/Serialization/Arrays";

        [Fact]
        public void SaveTemplateWorkFlowMapping_AuditsTheOldMappingAndInsertsTheTypesItLacks()
        {
            // Template 3 already maps type 4 under object type H as mapping row 20.
            _b.Rows("Template_Workflow_Map", "WT_ID:bigint,WT_Template_ID,WT_Workflow_Type_ID,WT_Hedging_Type", "20,3,4,H");

            // The type list is sent as an array of strings holding 4 and 5, with super type Deal
            // and configuration Y.
            var (status, body) = Call("SaveTemplateWorkFlowMapping", "<TemplateId>3</TemplateId><WorkflowTypeID xmlns:c=\"" + Arrays + "\"><c:string>4</c:string><c:string>5</c:string></WorkflowTypeID>"
                + "<SuperType>Deal</SuperType><Config>Y</Config><Login>maker1</Login><objectType>H</objectType><workflowName>FX Deals</workflowName>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string[] sql = _b.SqlOutput.Split('\n');
            // The old mapping 20 is audited as a delete, and the delete is limited to super type
            // Deal.
            Assert.Contains(sql, l => l.Contains("@tableUniColumnValueChanged=20 @IUD_Type=D"));
            Assert.Contains("WTM_Super_type='Deal'", sql.Single(l => l.Contains("Delete from")));
            // Exactly one insert is expected, and it is for type 5. Its values follow in order:
            // template 3, the type, Y, GETDATE(), the maker, H and the workflow name.
            Assert.Matches("'3',\\s*'5',\\s*'Y',\\s*GETDATE\\(\\),\\s*'maker1',\\s*'H',\\s*'FX Deals'", sql.Single(l => l.Contains("Insert into")));
        }

        [Fact]
        public void DeleteTemplateWorkflowMapping_DeletesAllTheTemplatesMappingsWhenNotConfigured()
        {
            // Two mappings, 20 and 21, belong to template 3.
            _b.Rows("Template_Workflow_Map", "WT_ID:bigint,WT_Template_ID,WT_Hedging_Type", "20,3,H", "21,3,H");

            // With configuration N, all of template 3's mappings are deleted.
            var (status, body) = Call("DeleteTemplateWorkflowMapping", "<TemplateId>3</TemplateId><SuperType>Deal</SuperType><Config>N</Config><objectType>H</objectType>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string[] sql = _b.SqlOutput.Split('\n');
            // Each mapping gets its own delete audit, giving two in total.
            Assert.Equal(2, sql.Count(l => l.Contains("@IUD_Type=D")));
            string delete = sql.Single(l => l.Contains("Delete from"));
            Assert.Contains("where WT_Template_ID='3'", delete);
            // The single delete filters on the template alone, with no super type condition.
            Assert.DoesNotContain("WTM_Super_type", delete);
        }

        [Fact]
        public void GetTemplateWorkflowDetails_Checker_AnswersThePendingRequests()
        {
            // Only request 9 is unverified, so only Swap is pending.
            _b.Rows("Template_Workflow_Map_Checker", "WT_Checker_ID:bigint,WT_Template_Name,WT_Verified_YN", "9,Swap,N", "10,Bond,Y");

            var (status, body) = Call("GetTemplateWorkflowDetails_Checker", "<Mode>Checker</Mode>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "Swap" }, Values(body, "WT_Template_Name"));
        }

        [Fact]
        public void SaveTemplateWorkFlowMapping_Checker_RecordsADeleteOfTheStoredMappingAndRefusesOneThatIsNot()
        {
            // Template 3 maps type 4 as row 20.
            _b.Rows("Template_Workflow_Map", "WT_ID:bigint,WT_Template_ID,WT_Workflow_Type_ID,WT_Hedging_Type", "20,3,4,H");
            // Delete-request arguments. Only the workflow type id varies, through string.Format.
            string args = "<TemplateName>Swap</TemplateName><WorkflowTypeID>{0}</WorkflowTypeID><WorkflowName>FX Deals</WorkflowName><SuperType>Deal</SuperType>"
                + "<Config>Y</Config><Login>maker1</Login><objectType>H</objectType><ActionFlag>Delete</ActionFlag>";

            // Deleting type 4, which is mapped, is accepted.
            var (status, body) = Call("SaveTemplateWorkFlowMapping_Checker", "<WTid></WTid><TemplateId>3</TemplateId>" + string.Format(args, 4));
            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            // Type 5 is not mapped to template 3, so the delete request is refused with false.
            Assert.Contains("Result>false<", Call("SaveTemplateWorkFlowMapping_Checker", "<WTid></WTid><TemplateId>3</TemplateId>" + string.Format(args, 5)).Body);

            string insert = _b.SqlOutput.Split('\n').Single(l => l.Contains("Insert into"));
            // Only the accepted call writes a request, and it carries the DELETE action, the
            // maker, 'Y' and the stored mapping id 20.
            Assert.Matches("'DELETE',\\s*'maker1',\\s*'Y' ,\\s*'20'", insert);
        }

        [Fact]
        public void VerifyTemplateWorkFlowMapping_MapsTheRequestedTypeAndMarksTheRequestVerified()
        {
            // Request 9 is an INSERT.
            _b.Rows("Template_Workflow_Map_Checker", "WT_Checker_id,WT_Action", "9,INSERT");

            // For template 3 and type 5, the insert binds both ids.
            var (status, body) = Call("VerifyTemplateWorkFlowMapping", "<TemplateId>3</TemplateId><WorkflowTypeID>5</WorkflowTypeID><SuperType>Deal</SuperType><Config>Y</Config>"
                + "<Login>checker1</Login><objectType>H</objectType><ActionFlag>INSERT</ActionFlag><CheckerID>9</CheckerID><workflowName>FX Deals</workflowName>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string[] sql = _b.SqlOutput.Split('\n');
            Assert.Matches("@WT_Template_ID=3 @WT_Workflow_Type_ID=5 ", sql.Single(l => l.Contains("Insert into")));
            Assert.Matches("WT_Verified_YN='Y'.*WT_Verified_By='checker1'.*WT_Checker_id = '9'", sql.Single(l => l.Contains("UPDATE")));
            // Request 9 is marked verified, and no delete is issued for an INSERT request.
            Assert.DoesNotContain(sql, l => l.Contains("Delete from"));
        }

        [Fact]
        public void VerifyTemplateWorkFlowMapping_DeletesOnlyTheRequestedTypesMapping()
        {
            // The same request, but as a DELETE action.
            _b.Rows("Template_Workflow_Map_Checker", "WT_Checker_id,WT_Action", "9,DELETE");

            var (status, body) = Call("VerifyTemplateWorkFlowMapping", "<TemplateId>3</TemplateId><WorkflowTypeID>5</WorkflowTypeID><SuperType>Deal</SuperType><Config>Y</Config>"
                + "<Login>checker1</Login><objectType>H</objectType><ActionFlag>DELETE</ActionFlag><CheckerID>9</CheckerID><workflowName>FX Deals</workflowName>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            // The delete binds template 3 and type 5, so only that one mapping is removed.
            Assert.Matches("@WT_Template_ID=3 @WT_Workflow_Type_ID=5 ", _b.SqlOutput.Split('\n').Single(l => l.Contains("Delete from")));
        }

        [Fact]
        public void RejectTemplateWorkFlowMapping_MarksTheRequestRejected()
        {
            // Rejection marks request 9 with the rejected flag and the checker's login.
            var (status, body) = Call("RejectTemplateWorkFlowMapping", "<CheckerID>9</CheckerID><Login>checker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("WT_Rejected_YN='Y'.*WT_Rejected_By='checker1'.*WT_Checker_id = '9'", _b.SqlOutput);
        }

        [Fact]
        public void DuplicateMapChecker_FindsAPendingRequestOfTheSameAction()
        {
            // Template 3 has a pending INSERT of type 4 and a verified INSERT of type 5.
            _b.Rows("Template_Workflow_Map_Checker", "wt_template_id,wt_workflow_type_id,wt_hedging_type,wt_action,WT_Verified_YN", "3,4,H,INSERT,N", "3,5,H,INSERT,Y");

            // Only the pending request counts, so type 4 is reported as a duplicate and type 5 is
            // not.
            Assert.Contains("Result>true<", Call("DuplicateMapChecker", "<TemplateId>3</TemplateId><WorkflowTypeID>4</WorkflowTypeID><objectType>H</objectType><Action>INSERT</Action>").Body);
            Assert.Contains("Result>false<", Call("DuplicateMapChecker", "<TemplateId>3</TemplateId><WorkflowTypeID>5</WorkflowTypeID><objectType>H</objectType><Action>INSERT</Action>").Body);
        }

        [Fact]
        public void GetTemplateWorkflowDetails_AnswersTheMappings()
        {
            // One mapping is seeded, and its workflow name must come back.
            _b.Rows("Template_Workflow_Map", "WT_ID:bigint,WT_Template_ID:bigint,WT_Workflow_Type_ID:bigint,WT_Workflow_Name,WT_Template_Name", "20,3,4,FX Deals,Swap");

            var (status, body) = Call("GetTemplateWorkflowDetails", "");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "FX Deals" }, Values(body, "WT_Workflow_Name"));
        }

        [Fact]
        public void AccessTypes_AnswersTheAccessTypes()
        {
            // One access type is seeded, and its code must come back.
            _b.Rows("Access_type", "RowId:bigint,AT_id:bigint,AT_Code,AT_LongName", "1,12,FULL,Full access");

            var (status, body) = Call("AccessTypes", "");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "FULL" }, Values(body, "AT_Code"));
        }

        [Fact]
        public void AccessTypes_Checker_AnswersThePendingRequests()
        {
            // Request 7 is pending and request 8 is verified, so only FULL is returned.
            _b.Rows("Access_type_Checker", "AT_Checker_id:bigint,AT_Code,AT_Verified_YN", "7,FULL,N", "8,READ,Y");

            var (status, body) = Call("AccessTypes_Checker", "<Mode>Checker</Mode>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "FULL" }, Values(body, "AT_Code"));
        }

        /// <summary>
        /// Builds one AccessType list under the given element name, always with code FULL, long
        /// name "Full access" and creator maker1. A null checker leaves out AT_Checker_id. Login
        /// maker1 is appended.
        /// </summary>
        private static string Access(string element, string checker, string id)
        {
            return "<" + element + " xmlns:a=\"" + Wf + "\"><a:AccessType>" + (checker == null ? "" : "<a:AT_Checker_id>" + checker + "</a:AT_Checker_id>")
                + "<a:AT_Code>FULL</a:AT_Code><a:AT_CreatedBy>maker1</a:AT_CreatedBy><a:AT_ID>" + id + "</a:AT_ID><a:AT_LongName>Full access</a:AT_LongName></a:AccessType></" + element + "><Login>maker1</Login>";
        }

        [Fact]
        public void FillAccessTypes_InsertsTheNewTypeAndAuditsItsId()
        {
            // Id 12 is FULL and id 13 is READ.
            _b.Rows("Access_type", "AT_ID:bigint,AT_Code,AT_LongName", "12,FULL,Full access", "13,READ,Read");

            // Id 0 marks a new type, so an insert is expected.
            var (status, body) = Call("FillAccessTypes", Access("I_FillStruQueue", null, "0"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            // The insert carries code, long name and creator.
            Assert.Matches("Values \\(\\s*'FULL', 'Full access',\\s*'maker1'", sql);
            // The audit reports id 12, the seeded id for code FULL.
            Assert.Contains("@tableUniColumnValueChanged=12 @IUD_Type=I", sql);
        }

        [Fact]
        public void FillAccessTypes_Checker_RecordsAnUpdateRequestOfTheId()
        {
            // Checker path with id 12: the request must carry that id, the fields, the unverified
            // flag and the UPDATE action.
            var (status, body) = Call("FillAccessTypes_Checker", Access("I_FillStruQueue", null, "12"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("'12','FULL', 'Full access',\\s*'maker1'.*'N',\\s*'UPDATE', 'maker1'", _b.SqlOutput);
        }

        [Fact]
        public void FirstAccessControl_AnswersTheFirstLevelControls()
        {
            // One first-level control is seeded, and its login group Ops must come back.
            _b.Rows("First_Access_Control", "RowId:bigint,FAC_ID:bigint,FAC_WTM_id:int,FAC_Login_Group,FAC_Access_Type_ID:bigint", "1,5,4,Ops,12");

            var (status, body) = Call("FirstAccessControl", "");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "Ops" }, Values(body, "FAC_Login_Group"));
        }

        [Fact]
        public void FirstAccessControl_Checker_AnswersThePendingRequests()
        {
            // Request 7 is unverified and request 8 is verified, so only group Ops is pending.
            _b.Rows("First_Access_Control_Checker", "FAC_Checker_id:bigint,FAC_Login_Group,FAC_Verified_YN", "7,Ops,N", "8,Risk,Y");

            var (status, body) = Call("FirstAccessControl_Checker", "<Mode>Checker</Mode>");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "Ops" }, Values(body, "FAC_Login_Group"));
        }

        [Fact]
        public void DeleteAccessType_DeletesTheType()
        {
            // The delete is expected on the quoted id in the Access_type table. The \w+ allows any
            // database name before "..".
            var (status, body) = Call("DeleteAccessType", "<id>12</id>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("DELETE\\s*FROM \\w+\\.\\.Access_type.*WHERE AT_id = '12'", _b.SqlOutput);
        }

        [Fact]
        public void GetWorkflowType_AnswersTheTypes()
        {
            // One workflow type is seeded, and its code must come back.
            _b.Rows("Workflow_Type_Master", "WTM_Code,WTM_ID:int", "FX Deals,4");

            var (status, body) = Call("GetWorkflowType", "");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "FX Deals" }, Values(body, "WTM_Code"));
        }

        /// <summary>
        /// Builds one FirstAccessControl list for type 4, access type 12 and group Ops, with
        /// checker id defaulting to "0". A null id leaves out FAC_ID, which marks a new control.
        /// </summary>
        private static string Fac(string element, string id, string checker = "0")
        {
            return "<" + element + " xmlns:a=\"" + Wf + "\"><a:FirstAccessControl><a:FAC_Access_Type_ID>12</a:FAC_Access_Type_ID><a:FAC_Checker_id>" + checker
                + "</a:FAC_Checker_id><a:FAC_CreatedBy>maker1</a:FAC_CreatedBy>" + (id == null ? "" : "<a:FAC_ID>" + id + "</a:FAC_ID>")
                + "<a:FAC_User_Group>Ops</a:FAC_User_Group><a:FAC_Verified_YN>N</a:FAC_Verified_YN><a:FAC_WTID>4</a:FAC_WTID></a:FirstAccessControl></" + element + ">";
        }

        [Fact]
        public void FillAccessDetails_UpdatesTheStoredControlAndAuditsIt()
        {
            // Control 5 is sent without a checker, so an update is expected.
            var (status, body) = Call("FillAccessDetails", Fac("I_FillStruAddQueue", "5") + "<Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            // The update sets type 4, group Ops and access type 12, filtered by control id 5, and
            // is audited as U.
            Assert.Matches("SET FAC_WTM_id = '4'\\s*,FAC_Login_Group = 'Ops'\\s*, FAC_Access_Type_ID = '12'.*where FAC_ID = '5'", sql);
            Assert.Contains("@tableUniColumnValueChanged=5 @IUD_Type=U", sql);
        }

        [Fact]
        public void FillAccessDetails_UpdatesEachControlOfTheList()
        {
            // Takes just the FirstAccessControl element out of a second built list so that it can
            // be added as a second entry.
            string second = Regex.Match(Fac("x", "6"), "<a:FirstAccessControl>.*</a:FirstAccessControl>").Value;

            // The second entry, control 6, is inserted before the closing tag.
            var (status, body) = Call("FillAccessDetails", Fac("I_FillStruAddQueue", "5").Replace("</I_FillStruAddQueue>", second + "</I_FillStruAddQueue>") + "<Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            // The second entry must also be updated: its id 6 appears in a U audit.
            Assert.Contains("@tableUniColumnValueChanged=6 @IUD_Type=U", _b.SqlOutput);
        }

        [Fact]
        public void FillAccessDetails_Checker_RecordsAnInsertRequestOfANewControl()
        {
            // A null id leaves out FAC_ID, so the checker path records an INSERT request carrying
            // type, group, access type and maker.
            var (status, body) = Call("FillAccessDetails_Checker", Fac("I_FillStruAddQueue", null) + "<Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("Values \\(\\s*'4', 'Ops',\\s*'12','maker1'.*'N'\\s*,'INSERT'\\s*,'maker1'", _b.SqlOutput);
        }

        [Fact]
        public void SecondAccessControl_AnswersTheSecondLevelControls()
        {
            // One second-level control is seeded, and its currency must come back.
            _b.Rows("Second_Access_Control", "RowId:bigint,SAC_ID:bigint,SAC_Login_Group,SAC_Currency", "1,8,Ops,USD");

            var (status, body) = Call("SecondAccessControl", "");

            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "USD" }, Values(body, "SAC_Currency"));
        }

        [Fact]
        public void DeleteFirstAccessControl_AuditsAndDeletesTheControl()
        {
            // The deleted control 5 is audited as D and deleted by the quoted id.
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
            // Checker path for control 5: the request must carry id, type, group, access type and
            // maker, with the DELETE action.
            var (status, body) = Call("DeleteFirstAccessControl_Checker", Fac("I_FillStruAddQueue", "5") + "<Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("'5', '4', 'Ops',\\s*'12','maker1'.*'DELETE'", _b.SqlOutput);
        }

        [Fact]
        public void FillSecondAccessDetail_InsertsTheNewControlAndUpdatesTheStoredOne()
        {
            // One SecondAccessControl entry template. Only SAC_ID varies, with limits 10 and 99
            // and currency USD.
            string sac = "<a:SecondAccessControl><a:SAC_Access_Type_ID>12</a:SAC_Access_Type_ID><a:SAC_CreatedBy>maker1</a:SAC_CreatedBy><a:SAC_Currency>USD</a:SAC_Currency>"
                + "<a:SAC_ID>{0}</a:SAC_ID><a:SAC_Login_Group>Ops</a:SAC_Login_Group><a:SAC_Lower_Limit>10</a:SAC_Lower_Limit><a:SAC_RCAID>3</a:SAC_RCAID>"
                + "<a:SAC_Upper_Limit>99</a:SAC_Upper_Limit><a:SAC_WTID>4</a:SAC_WTID></a:SecondAccessControl>";

            // Entry 0 is new and entry 8 is stored.
            var (status, body) = Call("FillSecondAccessDetail", "<I_FillStruAddQueue xmlns:a=\"" + Wf + "\">" + string.Format(sac, 0) + string.Format(sac, 8) + "</I_FillStruAddQueue>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            // The new entry's values are expected in order: RCA id, group, access type, creator,
            // type, lower limit, upper limit and currency.
            Assert.Matches("Values \\(\\s*'3', 'Ops',\\s*'12', 'maker1','4',\\s*'10','99','USD'", sql);
            // The stored entry is updated with its upper limit, filtered by id 8.
            Assert.Matches("SAC_Upper_limit = '99'.*where SAC_ID = '8'", sql);
        }

        [Fact]
        public void FourthAccessControl_AnswersTheGroupToGroupMappings()
        {
            // One group-to-group mapping is seeded, and its mapped group must come back.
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
            // Mapping 3 is set to Ops mapped to Risk in one statement.
            var (status, body) = Call("UpdateMapping", "<ID>3</ID><U_Id>Ops</U_Id><U_Id_Mapped>Risk</U_Id_Mapped>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("Set u_id = 'Ops'\\s*,U_iD_Mapped = 'Risk'\\s*Where id = '3'", _b.SqlOutput);
        }

        [Fact]
        public void CheckForDuplicateUserGrpMap_FindsTheSameMapping()
        {
            // Ops is mapped to Risk.
            _b.Rows("UserGroupToUserGroupMap", "Id:bigint,U_Id,U_iD_Mapped", "3,Ops,Risk");

            // Direction matters: Ops to Risk is found, while Risk to Ops is not.
            Assert.Contains("Result>true<", Call("CheckForDuplicateUserGrpMap", "<U_Id>Ops</U_Id><U_Id_Mapped>Risk</U_Id_Mapped>").Body);
            Assert.Contains("Result>false<", Call("CheckForDuplicateUserGrpMap", "<U_Id>Risk</U_Id><U_Id_Mapped>Ops</U_Id_Mapped>").Body);
        }

        [Fact]
        public void InsertMapping_AddsTheMapping()
        {
            // The insert must list the two columns and the two quoted groups.
            var (status, body) = Call("InsertMapping", "<U_Id>Ops</U_Id><U_Id_Mapped>Risk</U_Id_Mapped>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("UserGroupToUserGroupMap.*\\(u_id, u_id_mapped\\)\\s*Values\\('Ops','Risk'\\)", _b.SqlOutput);
        }

        [Fact]
        public void DeleteMapping_DeletesTheMapping()
        {
            // The delete must name the mapping table and the quoted id 3.
            var (status, body) = Call("DeleteMapping", "<id>3</id>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("UserGroupToUserGroupMap.*WHERE ID = '3'", _b.SqlOutput);
        }

        [Fact]
        public void VerifyAccessTypeSetup_AppliesTheRequestedUpdateAndMarksItVerified()
        {
            // Request 7 is an UPDATE.
            _b.Rows("Access_type_Checker", "AT_Checker_id,AT_Action", "7,UPDATE");

            // Only the Login element changes to checker1. AT_CreatedBy keeps maker1 because its
            // text is followed by a different closing tag.
            var (status, body) = Call("VerifyAccessTypeSetup", Access("I_FillStruQueue", "7", "12").Replace("maker1</Login>", "checker1</Login>"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            // Type 12 gets the requested code, and then request 7 is marked verified by checker1.
            Assert.Matches("SET AT_Code = 'FULL'.*where AT_id = '12'", sql);
            Assert.Matches("AT_Verified_YN='Y'.*AT_Verified_By='checker1'.*AT_Checker_id = '7'", sql);
        }

        [Fact]
        public void VerifyAccessTypeSetup_Checker_InsertsTheRequestedNewTypeAndNothingForNoRequest()
        {
            // Request 7 is an INSERT with an empty AT_id.
            _b.Rows("Access_type_Checker", "AT_Checker_id:int,AT_id:int,AT_Code,AT_LongName,AT_Verified_YN,AT_Action", "7,,FULL,Full access,N,INSERT");

            // CheckerId 0 gives false. Request 7 then inserts FULL into the type table and is
            // marked verified.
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
            // Rejection marks request 7 with the rejected flag and the checker's login.
            var (status, body) = Call("RejectAccessTypeSetup", "<CheckerID>7</CheckerID><Login>checker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Matches("AT_Rejected_YN='Y'.*AT_Rejected_By='checker1'.*AT_Checker_id = '7'", _b.SqlOutput);
        }

        [Fact]
        public void GetAccessTypeSetupRequestedBy_AnswersTheMaker()
        {
            // The maker column is seeded under the alias name WB_Requested_By, which the select is
            // expected to produce from AT_Requested_By.
            _b.Rows("Access_type_Checker", "AT_Checker_id,WB_Requested_By", "7,maker1", "8,maker2");

            var (status, body) = Call("GetAccessTypeSetupRequestedBy", "<checkerid>8</checkerid>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            Assert.Equal(new[] { "maker2" }, XDocument.Parse(body).Descendants(a + "WB_Requested_By").Select(e => e.Value).ToArray());
            // Line, declared further down, returns the first SQL line naming the checker table.
            Assert.Contains("SELECT AT_Requested_By AS WB_Requested_By from", Line("Access_type_Checker"));
        }

        [Fact]
        public void VerifySecondAccessControl_DeletesTheControlOfADeleteRequestAndMarksItVerified()
        {
            // Request 7 is a DELETE.
            _b.Rows("First_Access_Control_Checker", "FAC_Checker_id:bigint,FAC_Action", "7,DELETE");

            // The entry ties control 5 to request 7 with its verified flag set to Y, and
            // DeleteFlag is true.
            var (status, body) = Call("VerifySecondAccessControl", Fac("I_FillStruAddQueue", "5", "7").Replace("<a:FAC_Verified_YN>N", "<a:FAC_Verified_YN>Y")
                + "<DeleteFlag>true</DeleteFlag><Login>checker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            // Control 5 is deleted, and request 7 is marked verified and deleted by the checker.
            Assert.Contains("WHERE fac_id = '5'", sql);
            Assert.Matches("FAC_Verified_YN='Y'.*FAC_Deleted_By='checker1'\\s*Where FAC_Checker_id = 7", sql);
        }

        [Fact]
        public void VerifySecondAccessControl_AppliesEachRequestOfTheBatchOnce()
        {
            // Request 7 is a DELETE, and requests 8 and 10 are UPDATEs.
            _b.Rows("First_Access_Control_Checker", "FAC_Checker_id:bigint,FAC_Action", "7,DELETE", "8,UPDATE", "10,UPDATE");
            // Builds one entry for a control and request pair, taken out of a built list the same
            // way as in FillAccessDetails.
            System.Func<string, string, string> entry = (id, checker) => Regex.Match(Fac("x", id, checker), "<a:FirstAccessControl>.*</a:FirstAccessControl>").Value;

            // The list pairs control 6 with request 8, control 5 with request 7, and control 9
            // with request 10, in that order. DeleteFlag is false.
            var (status, body) = Call("VerifySecondAccessControl", Fac("I_FillStruAddQueue", "6", "8").Replace("</I_FillStruAddQueue>", entry("5", "7") + entry("9", "10") + "</I_FillStruAddQueue>")
                + "<DeleteFlag>false</DeleteFlag><Login>checker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            // The last request, 10, must be marked verified. Control 5 must not be updated,
            // because its request 7 is a DELETE.
            Assert.Matches("FAC_Verified_By='checker1'\\s*Where FAC_Checker_id = 10", sql);
            Assert.DoesNotContain("where FAC_ID = '5'", sql);
        }

        // SetupWorkflow: VerifySecondAccessControl_Checker .. Check_DuplicateColumnUser
        private const string Bm = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.WorkflowBlotterMetadata";

        private string Line(string text)
        {
            // Returns the first line of the collected SQL that contains the text. First throws
            // when none does, which fails the test with that exception.
            return _b.SqlOutput.Split('\n').First(l => l.Contains(text));
        }

        [Fact]
        public void VerifySecondAccessControl_Checker_DeletesOrUpdatesTheControlAsThePendingActionSays()
        {
            // Request 3 deletes control 12, and request 5 updates control 14 to group Risk.
            _b.Rows("First_Access_Control_Checker", "FAC_Checker_id:int,FAC_ID,FAC_WTM_id,FAC_Login_Group,FAC_Access_Type_ID,FAC_Verified_YN,FAC_Action",
                "3,12,4,Ops,2,N,DELETE", "5,14,4,Risk,1,N,UPDATE");

            // DeleteFlag true with request 3 must delete control 12 and mark the request deleted
            // by chk1.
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
            // Rejection marks request 3 with the rejected flag and the checker's login.
            var (status, body) = Call("RejectSecondAccessControl", "<CheckerID>3</CheckerID><DeleteFlag>false</DeleteFlag><FAC_ID>12</FAC_ID><Login>chk1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("RejectSecondAccessControlResult>true<", body);
            Assert.Contains("Where FAC_Checker_id = '3'", Line("FAC_Rejected_By='chk1'"));
        }

        [Fact]
        public void GetSecondAccessControlRequestedBy_AnswersTheMaker()
        {
            // The maker is seeded under the alias name WB_Requested_By, which the select is
            // expected to produce from FAC_Requested_By.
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
            // Queue action 9 maps right-click action 4 to queue 5.
            _b.Rows("Queue_actions", "QA_ID:int,QA_QM_ID:int,QA_RCA_ID:int", "9,5,4");
            // One right-click entry template for queue 5, with display sequence, queue action id
            // and action id.
            string rc = "<a:InsertRightClick><a:QA_Display_Sequence>{0}</a:QA_Display_Sequence><a:QA_ID>{1}</a:QA_ID><a:QA_QM_ID>5</a:QA_QM_ID><a:RCA_ID>{2}</a:RCA_ID></a:InsertRightClick>";

            // The first entry (sequence 2, action 9, id 4) is stored. The second has an empty
            // action id and is new: sequence 3, id 6.
            var (status, body) = Call("InsertRightClickLabel", "<QueueInput xmlns:a=\"" + Wf + "\">" + string.Format(rc, 2, 9, 4) + string.Format(rc, 3, "", 6) + "</QueueInput>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertRightClickLabelResult>true<", body);
            // The stored action gets its new sequence by id 9. The new one is inserted with queue
            // 5, action 6 and sequence 3.
            Assert.Contains("WHERE QA_ID ='9'", Line("SET QA_Display_Sequence='2'"));
            Assert.Matches("'5'\\s+,'6'\\s+,'3'", Line("INSERT INTO"));
            // Action 4 on queue 5 is found. Action 6 is still reported false even after the insert
            // above.
            Assert.Contains("Result>true<", Call("CheckDuplicateQueueAction", "<I_QBID>5</I_QBID><I_RCAID>4</I_RCAID><chkONGrp>false</chkONGrp>").Body);
            Assert.Contains("Result>false<", Call("CheckDuplicateQueueAction", "<I_QBID>5</I_QBID><I_RCAID>6</I_RCAID><chkONGrp>false</chkONGrp>").Body);
        }

        [Fact]
        public void LoadRightClickLabelDetails_AnswersTheQueuesActionsWithTheLabelFilter()
        {
            // Action 4 belongs to queue 5 and action 6 to queue 7.
            _b.Rows("Right_Click_Actions", "RCA_ID:bigint,RCA_Label,QA_ID:bigint,QA_RCA_ID:bigint,QA_Display_Sequence:bigint,QA_QM_ID:bigint", "4,Export,9,4,1,5", "6,Copy,10,6,2,7");

            var (status, body) = Call("LoadRightClickLabelDetails", "<QM_ID>5</QM_ID><StrRCLName>Exp</StrRCLName>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            Assert.Equal(new[] { "4:Export:9" }, XDocument.Parse(body).Descendants(a + "RightClickLabel")
                .Select(r => (string)r.Element(a + "RCA_ID") + ":" + (string)r.Element(a + "RCA_Label") + ":" + (string)r.Element(a + "QA_ID")).ToArray());
            // The label filter is expected as a LIKE pattern written into the UNION ALL statement.
            Assert.Contains("AND RCA_Label like '%Exp%'", Line("UNION ALL"));
        }

        [Fact]
        public void DeleteRightClickLabel_AndDeleteRCA_DeleteTheQueueActionsOfTheList()
        {
            // A quoted list with two ids and a plain single id.
            var (status, body) = Call("DeleteRightClickLabel", "<_QAID>'9', '10'</_QAID>");
            var (rcaStatus, rcaBody) = Call("DeleteRCA", "<_QA_ID>11</_QA_ID>");

            Assert.True(200 == (int)status && 200 == (int)rcaStatus, body + rcaBody);
            Assert.Contains("DeleteRightClickLabelResult>true<", body);
            Assert.Contains("DeleteRCAResult>true<", rcaBody);
            // Line's Contains is case-sensitive. "Queue_actions" finds the first statement, with
            // '9' and '10', and "Queue_Actions" finds the second, with '11'.
            Assert.Contains("QA_ID in('9','10')", Line("Queue_actions"));
            Assert.Contains("QA_ID in('11')", Line("Queue_Actions"));
        }

        [Fact]
        public void FillProductName_AnswersTheProductOfTheName()
        {
            // Product names 101 and 102 map to products 3 and 4.
            _b.Rows("Product_Class", "Product_Id:bigint,Product_Code,Product_Name,Internal_Product_Class:bigint,Customer_Include_Exclude", "3,FXS,101,7,I", "4,BND,102,8,E");

            var (status, body) = Call("FillProductName", "<I_ProdNm>102</I_ProdNm>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            var p = XDocument.Parse(body).Descendants(a + "ProductDetail").Single();
            // Name 102 must return product 4 with code BND and internal class 8.
            Assert.Equal("4:BND:8", (string)p.Element(a + "Product_Id") + ":" + (string)p.Element(a + "Product_Code") + ":" + (string)p.Element(a + "Internal_Product_Class"));
        }
    

        [Fact]
        public void ButtonDetails_AnswersTheButtonsOfTheQueue()
        {
            // Button 2 belongs to queue 5 and button 3 to queue 6.
            _b.Rows("Queue_Button_Details", "QB_ID:bigint,QB_QM_ID:bigint,QB_Button_Title,QB_Execute_SP,QB_Next_Step:bigint", "2,5,Approve,usp_Approve,16", "3,6,Reject,usp_Reject,17");

            var (status, body) = Call("ButtonDetails", "<QM_ID>5</QM_ID>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            // Only queue 5's button comes back, with title, procedure and next step.
            Assert.Equal(new[] { "2:Approve:usp_Approve:16" }, XDocument.Parse(body).Descendants(a + "Queue_Button_Detail").Select(q => (string)q.Element(a + "QB_ID") + ":"
                + (string)q.Element(a + "QB_Button_Title") + ":" + (string)q.Element(a + "QB_Execute_SP") + ":" + (string)q.Element(a + "QB_Next_Step")).ToArray());
        }

        [Fact]
        public void InsertUpdateButtonDetails_UpdatesTheButtonThatStandsAndInsertsTheNew_CheckDuplicateButtonFindsIt()
        {
            // Button 2 is stored on queue 5.
            _b.Rows("Queue_Button_Details", "QB_ID:bigint,QB_QM_ID:bigint", "2,5");
            // One button entry template for queue 5 with next step 16. Title, procedure and id
            // vary.
            string qb = "<a:Queue_Button_Detail><a:QB_Button_Title>{0}</a:QB_Button_Title><a:QB_Execute_SP>{1}</a:QB_Execute_SP><a:QB_ID>{2}</a:QB_ID>"
                + "<a:QB_Next_Step>16</a:QB_Next_Step><a:QB_QM_ID>5</a:QB_QM_ID></a:Queue_Button_Detail>";

            // Id 2 is updated, and id 0 is inserted as Hold.
            var (status, body) = Call("InsertUpdateButtonDetails", "<input xmlns:a=\"" + Wf + "\">" + string.Format(qb, "Approve", "usp_A", 2) + string.Format(qb, "Hold", "usp_H", 0) + "</input>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertUpdateButtonDetailsResult>true<", body);
            Assert.Contains("WHERE Qb_ID ='2'", Line("SET QB_Button_Title='Approve'"));
            Assert.Matches("'5'\\s+,'Hold'\\s+,'usp_H'\\s+,'16'", Line("INSERT INTO"));
            // Button 2 is found on queue 5 but not on queue 6.
            Assert.Contains("Result>true<", Call("CheckDuplicateButton", "<I_QBID>2</I_QBID><I_QBQMID>5</I_QBQMID>").Body);
            Assert.Contains("Result>false<", Call("CheckDuplicateButton", "<I_QBID>2</I_QBID><I_QBQMID>6</I_QBQMID>").Body);
        }

        [Fact]
        public void DeleteButtonDetails_DeletesTheButtonsOfTheList()
        {
            // The plain list "2,3" is expected to become quoted items in the IN list.
            var (status, body) = Call("DeleteButtonDetails", "<_QBID>2,3</_QBID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteButtonDetailsResult>true<", body);
            Assert.Contains("QB_ID in('2','3')", Line("Queue_Button_Details"));
        }

        [Fact]
        public void ButtonDetailsCaption_AnswersTheQueuesButtonsWithTheirQueuesWhenAsked()
        {
            // Approve is mapped to queue 5 and Hold to queue 6.
            _b.Rows("Workflow_Buttons", "Wb_Caption,Wb_Active_YN,QBM_Enabled_YN,QBM_WB_ID:bigint,QBM_QM_ID:bigint,QBM_Success_Queue_ID:bigint,QBM_SP", "Approve,Y,N,7,5,16,usp_A", "Hold,Y,Y,8,6,17,usp_H");

            // With flag_sqfq true, the queue fields come back with the caption.
            var (status, body) = Call("ButtonDetailsCaption", "<QM_ID>5</QM_ID><flag_sqfq>true</flag_sqfq><StrRCLName></StrRCLName>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            var b = XDocument.Parse(body).Descendants(a + "ButtonDetail").Single();
            // Queue 5's button is returned with its enabled flag N, its ids, success queue 16 and
            // procedure, even though the mapping is disabled.
            Assert.Equal("Approve:N:7:16:usp_A", string.Join(":", new[] { "Wb_Caption", "QBM_Enabled_YN", "QBM_WB_ID", "QBM_Success_Queue_ID", "QBM_SP" }.Select(n => (string)b.Element(a + n))));
        }

        [Fact]
        public void GET_Count_SaysWhetherTheMappingHasAllSixQueueColumns()
        {
            // "name" is the header, and the other six entries become six rows of that one column.
            string[] columns = { "name", "QBM_Success_Queue_ID", "QBM_Fail_Queue_ID", "QBM_SP", "QBM_Text1", "QBM_Text2", "QBM_Text3" };
            // Six queue columns are found, so the result is true.
            _b.Rows("syscolumns", columns);
            Assert.Contains("GET_CountResult>true<", Call("GET_Count", "").Body);

            // Take(6) keeps the header and five rows, so one queue column is missing and the
            // result is false.
            _b.Rows("syscolumns", columns.Take(6).ToArray());
            Assert.Contains("GET_CountResult>false<", Call("GET_Count", "").Body);
        }

        [Fact]
        public void SaveButtonDetails_UpdatesTheMappingAndAuditsItsId()
        {
            // Mapping 30 is for queue 6 and mapping 31 for queue 5, both on button 7.
            _b.Rows("Queue_Button_Mapping", "QBM_ID:int,QBM_QM_ID:int,QBM_WB_ID:int", "30,6,7", "31,5,7");

            // Button 7 on queue 5 is saved with procedure usp_A.
            var (status, body) = Call("SaveButtonDetails", "<SaveButtonMasterData xmlns:a=\"" + Wf + "\"><a:ButtonDetail><a:QBMEnabledYN>Y</a:QBMEnabledYN><a:QBMQM_Id>5</a:QBMQM_Id>"
                + "<a:QBM_Modified_By>maker1</a:QBM_Modified_By><a:QBM_SP>usp_A</a:QBM_SP><a:WBID>7</a:WBID></a:ButtonDetail></SaveButtonMasterData><flag_sqfq>true</flag_sqfq><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveButtonDetailsResult>true<", body);
            Assert.Contains("QBM_SP= 'usp_A'", Line("UPDATE Queue_Button_Mapping"));
            // The audit reports 31, the mapping of queue 5, so the id is looked up by both queue
            // and button.
            Assert.Contains("@tableUniColumnValueChanged=31", Line("USP_AuditWorkflowTables"));
        }

        [Fact]
        public void DeleteQueue_DeletesEachQueueAndAuditsTheFirst()
        {
            // One queue entry template holding only the queue id.
            string q = "<a:AddQueueInput><a:strQId>{0}</a:strQId></a:AddQueueInput>";

            var (status, body) = Call("DeleteQueue", "<I_FillStruAddQueue xmlns:a=\"" + Wf + "\">" + string.Format(q, 15) + string.Format(q, 16) + "</I_FillStruAddQueue><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteQueueResult>true<", body);
            // The deletes for 15 and 16 must sit on the same line, which makes one statement
            // batch. Only the first queue, 15, is audited.
            Assert.Contains("Where QM_Id = '16'", Line("Where QM_Id = '15'"));
            Assert.Contains("@tableUniColumnValueChanged=15 @IUD_Type=D", Line("USP_AuditWorkflowTables"));
        }
    

        [Fact]
        public void FillExistingQueue_AnswersTheNamedQueueOfTheWorkflowType()
        {
            // Approval exists for workflows 4 and 5.
            _b.Rows("QueueMaster", "ID:bigint,Code,Name,QM_Workflow_Type_ID:bigint,QM_Name,WTM_Code", "15,APR,Approval,4,Approval,FXD", "16,SET,Settle,4,Settle,FXD", "17,APR2,Approval,5,Approval,BND");

            var (status, body) = Call("FillExistingQueue", "<intProdCode></intProdCode><intProdName></intProdName><intWFTypeID>4</intWFTypeID><I_QueueNm>Approval</I_QueueNm>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            // For workflow 4, only queue 15 comes back, with its code and workflow code.
            Assert.Equal(new[] { "15:APR:FXD" }, XDocument.Parse(body).Descendants(a + "QueueDetails").Select(q => (string)q.Element(a + "ID") + ":" + (string)q.Element(a + "Code") + ":" + (string)q.Element(a + "WTM_Code")).ToArray());
        }

        [Fact]
        public void FillProductCode_AnswersTheEntitysActiveSchemes()
        {
            // For entity 2, Gold is active and Silver is inactive. Bronze belongs to entity 3.
            _b.Rows("Scheme_Codes", "Scheme_Name,Scheme_Code,Scheme_Entity_ID:bigint,Active_YN", "Gold,11,2,Y", "Silver,12,2,N", "Bronze,13,3,Y");

            var (status, body) = Call("FillProductCode", "<EntityID>2</EntityID><I_SchemeNM></I_SchemeNM>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            Assert.Equal(new[] { "11" }, XDocument.Parse(body).Descendants(a + "Scheme_Code").Select(e => e.Value).ToArray());
        }

        [Fact]
        public void FillProductIDSchemeID_JoinsTheProductIdAndTheSchemeCode()
        {
            // Names 101 and 102 map to products 3 and 4.
            _b.Rows("Product_Class", "Product_Id:bigint,Product_Name", "3,101", "4,102");
            // Gold maps to G1 and Silver to S1.
            _b.Rows("Scheme_Codes", "Scheme_code,Scheme_Name", "G1,Gold", "S1,Silver");

            var (status, body) = Call("FillProductIDSchemeID", "<strProdName>102</strProdName><strSchemeName>Silver</strSchemeName>");

            Assert.True(200 == (int)status, body);
            // The two lookups are joined as "product,scheme", giving "4,S1". An unknown scheme
            // makes the whole result nil.
            Assert.Contains("FillProductIDSchemeIDResult>4,S1<", body);
            Assert.Contains("FillProductIDSchemeIDResult i:nil=\"true\"", Call("FillProductIDSchemeID", "<strProdName>102</strProdName><strSchemeName>Bronze</strSchemeName>").Body);
        }

        [Fact]
        public void FillSuccessQueueName_AndFillFailQueueName_AnswerTheQueuesName()
        {
            // Queue 15 is Approval and queue 16 is Settle.
            _b.Rows("QueueMaster", "QM_Id:int,Qm_Name", "15,Approval", "16,Settle");

            // Each id returns its queue name. The unknown id 17 returns nil.
            Assert.Contains("FillSuccessQueueNameResult>Settle<", Call("FillSuccessQueueName", "<strSuccessQueue>16</strSuccessQueue>").Body);
            Assert.Contains("FillFailQueueNameResult>Approval<", Call("FillFailQueueName", "<strfailQueue>15</strfailQueue>").Body);
            Assert.Contains("FillFailQueueNameResult i:nil=\"true\"", Call("FillFailQueueName", "<strfailQueue>17</strfailQueue>").Body);
        }

        [Fact]
        public void FillGLAccountNo_AnswersTheProductsActiveAccountsOfTheEntity()
        {
            // Only account 1 matches product 7, active Y and entity 2. Account 2 is inactive,
            // account 3 is for entity 3, and account 4 is for product 8.
            _b.Rows("GL_Account_Master", "AM_ID:bigint,AM_Account_No,AM_Misc5:int,AM_Active_YN,AM_Entity_Id:bigint", "1,GL100,7,Y,2", "2,GL200,7,N,2", "3,GL300,7,Y,3", "4,GL400,8,Y,2");

            var (status, body) = Call("FillGLAccountNo", "<intProdCode>7</intProdCode><EntityID>2</EntityID>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            Assert.Equal(new[] { "GL100" }, XDocument.Parse(body).Descendants(a + "AM_Account_No").Select(e => e.Value).ToArray());
        }

        [Fact]
        public void InsertQueue_UpdatesTheQueueOfTheWorkflowTypeAndRefusesAnother()
        {
            // Queue 15 belongs to workflow 4.
            _b.Rows("QueueMaster", "QM_Id:int,QM_workflow_Type_ID:int", "15,4");
            // One queue entry renamed to Approval2 for workflow 4. Only its id varies.
            string q = "<I_FillStruAddQueue xmlns:a=\"" + Wf + "\"><a:AddQueueInput><a:strQId>{0}</a:strQId><a:strQName>Approval2</a:strQName></a:AddQueueInput></I_FillStruAddQueue>"
                + "<strSchemeID>0</strSchemeID><intProdid>0</intProdid><intWFTypeID>4</intWFTypeID><Login>maker1</Login>";

            // Queue 15 belongs to the workflow, so it is renamed and audited.
            var (status, body) = Call("InsertQueue", string.Format(q, 15));

            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertQueueResult>true<", body);
            Assert.Contains("WHERE QM_Id = '15'", Line("SET QM_Name = N'Approval2'"));
            Assert.Contains("@tableUniColumnValueChanged=15", Line("USP_AuditWorkflowTables"));
            // Queue 16 is not seeded for workflow 4, so the call is refused.
            Assert.Contains("InsertQueueResult>false<", Call("InsertQueue", string.Format(q, 16)).Body);
        }

        [Fact]
        public void FillQueueDesigner_AnswersTheFailQueueOfTheWorkflowType()
        {
            // Settle exists for workflows 4 and 5.
            _b.Rows("QueueMaster", "ID:bigint,Name,QM_Workflow_Type_ID:int,QM_Name", "15,Approval,4,Approval", "16,Settle,4,Settle", "17,Settle,5,Settle");

            // Only the fail queue name is given.
            var (status, body) = Call("FillQueueDesigner", "<I_StrAliasCode></I_StrAliasCode><I_StrProductcode></I_StrProductcode><I_StrWFType_Id>4</I_StrWFType_Id>"
                + "<I_QmSuccessQueue></I_QmSuccessQueue><I_QmFailQueue>Settle</I_QmFailQueue><i_BkQueueName></i_BkQueueName>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            // Only queue 16, the Settle queue of workflow 4, comes back.
            Assert.Equal(new[] { "16" }, XDocument.Parse(body).Descendants(a + "ID").Select(e => e.Value).ToArray());
        }

        [Fact]
        public void SaveQueueName_InsertsTheQueueUnderACodeOfItsWorkflowAndMapsTheWorkflowsButtons()
        {
            // Workflow 4 has code FXD, and queue 15 is its Approval queue.
            _b.Rows("Workflow_type_master", "WTM_ID:int,WTM_Code", "4,FXD");
            _b.Rows("QueueMaster", "QM_ID:int,QM_Workflow_Type_ID:int,QM_Name,QM_Code", "15,4,Approval,X");

            // The queue name Approval is inserted for workflow 4.
            var (status, body) = Call("SaveQueueName", "<I_StrQueueName>Approval</I_StrQueueName><I_StrAliasCode></I_StrAliasCode><I_StrProductcode></I_StrProductcode><intWFTypeId>4</intWFTypeId><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveQueueNameResult>true<", body);
            // The generated code must be APPR, then three characters from F, X and D, then three
            // digits.
            Assert.Matches("Values\\( N'Approval'.*,'4'\\s+,'APPR[FXD]{3}\\d{3}'\\)", Line("INSERT INTO PelroRioCommon..QueueMaster"));
            // Buttons are mapped to queue 15, the id read back for the new queue, which is also
            // audited as I.
            Assert.Contains("Select  '15'", Line("Queue_Button_Mapping"));
            Assert.Contains("@tableUniColumnValueChanged=15 @IUD_Type=I", Line("USP_AuditWorkflowTables"));
        }
    

        [Fact]
        public void QueueUserGroupDetails_AnswersTheQueuesEnabledGroupsWithTheOthersUnlessExported()
        {
            // For queue 5, Ops is enabled (E) and Risk is disabled (D). Sales belongs to queue 6.
            _b.Rows("Queue_User_Group", "QUG_ID:bigint,QUG_Group_ID,QUG_Queue_ID:bigint,NAME,U_Id,U_Status", "41,Ops,5,Ops,Ops,E", "42,Risk,5,Risk,Risk,D", "43,Sales,6,Sales,Sales,E");

            // Export false, with name filter "Op".
            var (status, body) = Call("QueueUserGroupDetails", "<I_strUserName>Op</I_strUserName><Int_QueueID>5</Int_QueueID><Export>false</Export>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            // Only the enabled Ops group is returned.
            Assert.Equal(new[] { "41:Ops" }, XDocument.Parse(body).Descendants(a + "QueueUserGrp").Select(q => (string)q.Element(a + "QUG_ID") + ":" + (string)q.Element(a + "NAME")).ToArray());
            // The unexported form joins with UNION ALL, and the name filter is a bound @UserName
            // wrapped in %.
            string sql = Line("QUG_Queue_ID ='5'");
            Assert.Contains("UNION ALL", sql);
            Assert.Contains("AND NAME like ('%' + @UserName + '%')", sql);
            Assert.Contains("@UserName=Op", sql);
        }

        [Fact]
        public void SaveQUserGroup_InsertsEachGroupOfTheQueueAndAuditsItsId()
        {
            // For queue 5, group Ops has id 41 and group Risk has id 42.
            _b.Rows("Queue_User_Group", "QUG_ID:int,QUG_Queue_ID:int,QUG_Group_ID", "41,5,Ops", "42,5,Risk");
            string g = "<a:QUsrGrpInput><a:Id>5</a:Id><a:QUserGrp>{0}</a:QUserGrp></a:QUsrGrpInput>";

            // Both groups are added to queue 5.
            var (status, body) = Call("SaveQUserGroup", "<Qusergrp xmlns:a=\"" + Wf + "\">" + string.Format(g, "Ops") + string.Format(g, "Risk") + "</Qusergrp><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveQUserGroupResult>true<", body);
            Assert.Matches("'5'\\s+,'Ops'", Line("INSERT INTO PelroRioCommon..Queue_User_Group"));
            // The audits must follow list order and each must carry its own group's id: 41, then
            // 42.
            string[] audits = _b.SqlOutput.Split('\n').Where(l => l.Contains("USP_AuditWorkflowTables")).ToArray();
            Assert.Contains("@tableUniColumnValueChanged=41", audits[0]);
            Assert.Contains("@tableUniColumnValueChanged=42", audits[1]);
        }

        [Fact]
        public void SaveAllowedQueue_InsertsEachAllowedQueueOnce()
        {
            // One allowed-queue entry template for queue 5. Only the allowed id varies.
            string q = "<a:Queue_Change_Status><a:Q_AllowedQID>{0}</a:Q_AllowedQID><a:Q_ID>5</a:Q_ID></a:Queue_Change_Status>";

            var (status, body) = Call("SaveAllowedQueue", "<input xmlns:a=\"" + Wf + "\">" + string.Format(q, 16) + string.Format(q, 17) + "</input><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveAllowedQueueResult>true<", body);
            string[] inserts = _b.SqlOutput.Split('\n').Where(l => l.Contains("INSERT INTO PelroRioCommon..Queue_Change_Status")).ToArray();
            // Exactly two inserts are expected: 16 appears once, and 17 is in the second line.
            Assert.Equal(2, inserts.Length);
            Assert.Single(inserts, l => l.Contains("'16'"));
            Assert.Contains("'17'", inserts[1]);
        }

        [Fact]
        public void CheckDuplicate_CountsTheQueuesGroupOrAllowedQueue()
        {
            // Ops is a group of queue 5, and queue 5 allows queue 16.
            _b.Rows("Queue_User_Group", "QUG_Queue_ID:int,QUG_Group_ID", "5,Ops");
            _b.Rows("Queue_Change_Status", "QCS_Queue_ID:int,QCS_Allowed_Queue_ID:int", "5,16");
            // I_forAllowedQueue switches the check. Empty means the user id is a group, and Y
            // means it is an allowed queue id.
            string check = "<I_QID>5</I_QID><I_UserID>{0}</I_UserID><chkONGrp>true</chkONGrp><I_forAllowedQueue>{1}</I_forAllowedQueue>";

            // Group Ops is found and Risk is not. In Y mode, 16 is found as an allowed queue,
            // while "Ops" is not.
            Assert.Contains("CheckDuplicateResult>true<", Call("CheckDuplicate", string.Format(check, "Ops", "")).Body);
            Assert.Contains("CheckDuplicateResult>false<", Call("CheckDuplicate", string.Format(check, "Risk", "")).Body);
            Assert.Contains("CheckDuplicateResult>true<", Call("CheckDuplicate", string.Format(check, "16", "Y")).Body);
            Assert.Contains("CheckDuplicateResult>false<", Call("CheckDuplicate", string.Format(check, "Ops", "Y")).Body);
        }

        [Fact]
        public void DeleteUncheckedQUserGrp_DeletesAndAuditsTheGroupsOrDeletesTheAllowedQueues()
        {
            // Delete template. The list and the mode flag vary.
            string del = "<Login>maker1</Login><I_UnchkedUser>{0}</I_UnchkedUser><I_QueueID>5</I_QueueID><I_forAllowedQueue>{1}</I_forAllowedQueue>";

            // Group mode deletes ids 41 and 42. Mode Y then deletes the allowed queue 16 of queue
            // 5.
            var (status, body) = Call("DeleteUncheckedQUserGrp", string.Format(del, "'41','42'", ""));
            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteUncheckedQUserGrpResult>true<", body);
            Assert.Contains("Result>true<", Call("DeleteUncheckedQUserGrp", string.Format(del, "16", "Y")).Body);

            string[] sql = _b.SqlOutput.Split('\n');
            // Two D audits are expected over the two calls.
            Assert.Equal(2, sql.Count(l => l.Contains("USP_AuditWorkflowTables") && l.Contains("@IUD_Type=D")));
            Assert.Contains(sql, l => l.Contains("where QUG_ID IN('41','42')"));
            Assert.Contains("AND QCS_Queue_ID ='5'", sql.First(l => l.Contains("QCS_Allowed_Queue_ID IN('16')")));
        }

        [Fact]
        public void UpdateEditedQueueName_RenamesTheQueueAndAuditsIt()
        {
            // Queue 15 is renamed from Approval to Approve for product 3, scheme G1 and workflow
            // 4.
            var (status, body) = Call("UpdateEditedQueueName", "<QID>15</QID><I_CurrentQName>Approval</I_CurrentQName><I_NewQName>Approve</I_NewQName>"
                + "<I_ProdID>3</I_ProdID><I_SchemeId>G1</I_SchemeId><I_WFtypeId>4</I_WFtypeId><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("UpdateEditedQueueNameResult>true<", body);
            // The rename filters on the current name and the queue id, and is audited as U.
            Assert.Matches("AND QM_Name='Approval'\\s+AND QM_ID='15'", Line("SET QM_Name='Approve'"));
            Assert.Contains("@tableUniColumnValueChanged=15 @IUD_Type=U", Line("USP_AuditWorkflowTables"));
        }

        [Fact]
        public void CheckQueueName_FindsTheNameInTheProductSchemeAndWorkflowType()
        {
            // Approval exists for product 3, scheme G1 and workflow 4.
            _b.Rows("QueueMaster", "Qm_Product_Id,Scheme_Alias_Code,QM_Workflow_Type_ID:int,QM_Name", "3,G1,4,Approval");
            // Name check template. Only the workflow type varies.
            string check = "<I_CurrentQName>Approval</I_CurrentQName><I_ProdID>3</I_ProdID><I_SchemeId>G1</I_SchemeId><I_WFtypeId>{0}</I_WFtypeId>";

            // The check is true with workflow 4 and false with workflow 5.
            Assert.Contains("CheckQueueNameResult>true<", Call("CheckQueueName", string.Format(check, 4)).Body);
            Assert.Contains("CheckQueueNameResult>false<", Call("CheckQueueName", string.Format(check, 5)).Body);
        }

        [Fact]
        public void UpdateFromExcelQueue_UpdatesTheQueuesLinksInUpdateModeElseTheWholeQueue()
        {
            // One import row with button title Go and queue name NewQ, plus success queue 16, fail
            // queue 17, current name Approval, queue 15 and back queue 14. The mode varies.
            string upd = "<import xmlns:a=\"" + Wf + "\"><a:ImportFromExcel><a:Process_Button_Title>Go</a:Process_Button_Title><a:Queue_Name>NewQ</a:Queue_Name></a:ImportFromExcel></import>"
                + "<intProdCode></intProdCode><intProdName></intProdName><intWFTypeID>4</intWFTypeID><I_SuccessQId>16</I_SuccessQId><I_FailQId>17</I_FailQId>"
                + "<I_QueueNm>Approval</I_QueueNm><i_QID>15</i_QID><i_BkClickQ>14</i_BkClickQ><Login>maker1</Login><I_Mode>{0}</I_Mode>";

            // Mode "update" sets the success and fail links without the new name.
            var (status, body) = Call("UpdateFromExcelQueue", string.Format(upd, "update"));
            Assert.True(200 == (int)status, body);
            Assert.Contains("UpdateFromExcelQueueResult>true<", body);
            string links = Line("Qm_success_queue ='16'");
            Assert.Contains(",qm_fail_queue ='17'", links);
            Assert.DoesNotContain("QM_Name ='NewQ'", links);

            // Mode "Import" also rewrites the queue name and caption, filtered by the old name and
            // id.
            Assert.Contains("Result>true<", Call("UpdateFromExcelQueue", string.Format(upd, "Import")).Body);
            string whole = Line("QM_Name ='NewQ'");
            Assert.Contains("QM_Next_Button_Caption ='Go'", whole);
            Assert.Matches("And QM_Name='Approval'\\s+And QM_ID='15'", whole);
        }

        [Fact]
        public void UserGroupDetailsForExport_AnswersTheEnabledGroupsOfTheQueues()
        {
            // For the export, Ops on queue 5 is enabled and Risk on queue 6 is disabled.
            _b.Rows("Queue_User_Group", "QUG_ID:bigint,QUG_Group_ID,QUG_Queue_ID:bigint,NAME,WTM_Code,U_Status", "41,Ops,5,Ops,FXD,E", "42,Risk,6,Risk,FXD,D");

            // The list "5,6" becomes a quoted IN list.
            var (status, body) = Call("UserGroupDetailsForExport", "<Int_QueueID>5,6</Int_QueueID>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            Assert.Equal(new[] { "Ops:FXD" }, XDocument.Parse(body).Descendants(a + "QueueUserGrp").Select(q => (string)q.Element(a + "NAME") + ":" + (string)q.Element(a + "WTM_Code")).ToArray());
            Assert.Contains("AND QUG_Queue_ID IN ('5','6')", Line("Queue_User_Group QUG"));
        }
    

        [Fact]
        public void RightClicklabelDetailsForExport_AnswersTheActionsOfTheQueues()
        {
            // One action on queue 5 with its queue name and workflow title.
            _b.Rows("Right_Click_Actions", "RCA_ID:bigint,RCA_Label,QA_ID:bigint,QA_QM_ID:bigint,QueueName,WorkflowTypeTitle", "4,Export,9,5,Approval,FXD");

            // "5,'6'" mixes plain and quoted items, and both come out quoted in the IN list.
            var (status, body) = Call("RightClicklabelDetailsForExport", "<QueueID>5,'6'</QueueID>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            var rc = XDocument.Parse(body).Descendants(a + "QueueActionRC").Single();
            Assert.Equal("Export:Approval:FXD", (string)rc.Element(a + "RCA_Label") + ":" + (string)rc.Element(a + "QueueName") + ":" + (string)rc.Element(a + "WorkflowTypeTitle"));
            Assert.Contains("AND QA.QA_QM_ID IN ('5','6')", Line("Right_Click_Actions RCA"));
        }

        [Fact]
        public void ChkUserGroupExist_AndChkRCALabelExist_FindTheGroupAndTheLabel()
        {
            // Group Ops exists.
            _b.Rows("USERS", "U_Id", "Ops");
            // The labels Export and Copy have ids 4 and 6.
            _b.Rows("Right_Click_Actions", "RCA_Label,RCA_ID:bigint", "Export,4", "Copy,6");

            Assert.Contains("ChkUserGroupExistResult>true<", Call("ChkUserGroupExist", "<StrUserNM>Ops</StrUserNM>").Body);
            Assert.Contains("ChkUserGroupExistResult>false<", Call("ChkUserGroupExist", "<StrUserNM>Risk</StrUserNM>").Body);
            // Copy's id, 6, must come back.
            var (status, body) = Call("ChkRCALabelExist", "<StrRCALabel>Copy</StrRCALabel>");
            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            Assert.Equal(new[] { "6" }, XDocument.Parse(body).Descendants(a + "RCA_ID").Select(e => e.Value).ToArray());
        }

        [Fact]
        public void NextStepQID_AnswersTheIdOfTheNamedQueue()
        {
            // Settle exists for workflows 4 and 5 in scheme G1 and product 3.
            _b.Rows("QueueMaster", "QM_ID:int,Scheme_Alias_Code,QM_Product_Id,QM_Workflow_Type_ID:int,QM_NAME", "15,G1,3,4,Approval", "16,G1,3,4,Settle", "17,G1,3,5,Settle");

            var (status, body) = Call("NextStepQID", "<StrUserNM>maker1</StrUserNM><QName>Settle</QName><I_SchemeNM>G1</I_SchemeNM><I_ProductNM>3</I_ProductNM><I_WorkFlowTypeNM>4</I_WorkFlowTypeNM>");

            Assert.True(200 == (int)status, body);
            // With workflow 4 the next-step id is 16.
            Assert.Contains("NextStepQIDResult>16<", body);
        }

        [Fact]
        public void ImportQUserGroup_InsertsTheGroupOfTheNewQueueAndAuditsIt()
        {
            // Group row 44 is seeded so that the audit can report it.
            _b.Rows("Queue_User_Group", "QUG_ID:int,QUG_Queue_ID:int,QUG_Group_ID", "44,15,Ops");

            // Group Ops is added to the new queue 15.
            var (status, body) = Call("ImportQUserGroup", "<I_NewQ_ID>15</I_NewQ_ID><StrUserGrp>Ops</StrUserGrp><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("ImportQUserGroupResult>true<", body);
            Assert.Matches("'15'\\s+,'Ops'", Line("INSERT INTO PelroRioCommon..Queue_User_Group"));
            Assert.Contains("@tableUniColumnValueChanged=44", Line("USP_AuditWorkflowTables"));
        }

        [Fact]
        public void ImportButtonsDetails_InsertsTheButtonOrSetsItsNextStepInUpdateMode()
        {
            // Button import template. Only the mode varies.
            string btn = "<Button_Title>Approve</Button_Title><Button_Execute_SP>usp_A</Button_Execute_SP><I_NewQ_ID>15</I_NewQ_ID><I_NextStepQID>16</I_NextStepQID><I_MODE>{0}</I_MODE>";

            // An empty mode inserts the button on queue 15. "Update" sets its next step to 16.
            Assert.Contains("ImportButtonsDetailsResult>true<", Call("ImportButtonsDetails", string.Format(btn, "")).Body);
            Assert.Contains("ImportButtonsDetailsResult>true<", Call("ImportButtonsDetails", string.Format(btn, "Update")).Body);

            Assert.Matches("'15'\\s+,'Approve'\\s+,'usp_A'", Line("INSERT INTO PelroRioCommon..Queue_Button_Details"));
            Assert.Contains("WHERE QB_QM_ID ='15'", Line("Set QB_Next_Step= '16'"));
        }

        [Fact]
        public void ImportRCLDetails_AddsANewLabelBeforeMappingItOrMapsTheGivenOne()
        {
            // Label import template for queue 15, sequence 2 and label Export. Only the action id
            // varies.
            string rcl = "<RCA_Label>Export</RCA_Label><App_Name>Ops</App_Name><QA_Display_Sequence>2</QA_Display_Sequence><I_NewQ_ID>15</I_NewQ_ID><IntRCA_Id>{0}</IntRCA_Id><Login>maker1</Login>";

            // Id 0 first adds the label. Id 4 maps the given action.
            Assert.Contains("ImportRCLDetailsResult>true<", Call("ImportRCLDetails", string.Format(rcl, 0)).Body);
            Assert.Contains("ImportRCLDetailsResult>true<", Call("ImportRCLDetails", string.Format(rcl, 4)).Body);

            // The two queue-action statements in call order. The first must also insert the label
            // and find its id by label. The second must not touch the label table and maps '4'
            // with sequence '2'.
            string[] sql = _b.SqlOutput.Split('\n').Where(l => l.Contains("..Queue_actions")).ToArray();
            Assert.Contains("INSERT INTO  PelroRioCommon..Right_Click_Actions", sql[0]);
            Assert.Contains("WHERE RCA_Label = 'Export')", sql[0]);
            Assert.DoesNotContain("Right_Click_Actions", sql[1]);
            Assert.Matches(",'4'\\s+,'2'", sql[1]);
        }

        [Fact]
        public void ImportAllowedQDetails_InsertsTheAllowedQueueOrMovesItToTheNewQueue()
        {
            // Allowed-queue import template from queue 14, allowed queue 16 and new queue 15. Only
            // the flag varies.
            string aq = "<QM_ID>14</QM_ID><QCS_Allowed_Queue_ID>16</QCS_Allowed_Queue_ID><I_NewQ_ID>15</I_NewQ_ID><Login>maker1</Login><IUFlag>{0}</IUFlag>";

            // An empty flag inserts 15 → 16. Flag U moves rows pointing at 14 to 15.
            Assert.Contains("ImportAllowedQDetailsResult>true<", Call("ImportAllowedQDetails", string.Format(aq, "")).Body);
            Assert.Contains("ImportAllowedQDetailsResult>true<", Call("ImportAllowedQDetails", string.Format(aq, "U")).Body);

            Assert.Matches("'15'\\s+,'16'", Line("INSERT INTO PelroRioCommon..Queue_Change_Status"));
            Assert.Contains("WHERE QCS_Allowed_Queue_ID = '14'", Line("SET QCS_Allowed_Queue_ID = '15'"));
        }

        [Fact]
        public void DeleteExstingData_AuditsAndDeletesTheQueuesSetup()
        {
            // Mapping 31 belongs to queue 15.
            _b.Rows("Queue_Button_Mapping", "QBM_ID:int,QBM_QM_ID:int", "31,15");

            // One statement clears queue 15 from five setup tables, after the mapping audit.
            var (status, body) = Call("DeleteExstingData", "<I_Q_ID>15</I_Q_ID><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteExstingDataResult>true<", body);
            Assert.Contains("@tableUniColumnValueChanged=31 @IUD_Type=D", Line("USP_AuditWorkflowTables"));
            string sql = Line("DELETE  PelroRioCommon..Queue_User_Group");
            foreach (string where in new[] { "QUG_Queue_ID IN ('15')", "QA_QM_ID   IN ('15')", "Qb_QM_ID IN ('15')", "QCS_Queue_ID IN ('15')", "QBM_QM_ID IN ('15')" })
                Assert.Contains(where, sql);
            // An empty queue id gives false.
            Assert.Contains("DeleteExstingDataResult>false<", Call("DeleteExstingData", "<I_Q_ID></I_Q_ID><Login>maker1</Login>").Body);
        }

        [Fact]
        public void CheckQMStatus_FindsTheWorkflowsInitialOrTerminalQueue()
        {
            // Workflow 4 has an Initial queue, and workflow 5 has the Terminal one.
            _b.Rows("QueueMaster", "QM_Queue_Status,QM_Workflow_Type_ID:int", "Initial Queue,4", "Terminal Queue,5");
            // Status check template. Only the status word varies.
            string check = "<intProdCode></intProdCode><intProdName></intProdName><intWFTypeID>4</intWFTypeID><strStatus>{0}</strStatus>";

            // "Initial" is found for workflow 4, and "Terminal" is not.
            var (status, body) = Call("CheckQMStatus", string.Format(check, "Initial"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("CheckQMStatusResult>true<", body);
            Assert.Contains("CheckQMStatusResult>false<", Call("CheckQMStatus", string.Format(check, "Terminal")).Body);
        }

        [Fact]
        public void AllowQueueDetails_AnswersTheAllowedQueuesOfTheQueue()
        {
            // Queue 5 allows 16 (Settle), and queue 6 allows 17 (Hold).
            _b.Rows("Queue_Change_Status", "QCS_ID:bigint,QCS_Allowed_Queue_ID:bigint,QCS_Queue_ID:bigint,QM_Name,QM_ID:bigint,QM_Workflow_Type_ID:int", "21,16,5,Settle,16,4", "22,17,6,Hold,17,4");

            // Queue 5 of workflow 4, with the name filter "Set".
            var (status, body) = Call("AllowQueueDetails", "<I_strQName>Set</I_strQName><Int_QueueID>5</Int_QueueID><I_StrWFType_Id_>4</I_StrWFType_Id_>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            // Only allowed queue 16 comes back, and the filter is written into the UNION ALL
            // statement.
            Assert.Equal(new[] { "21:16:Settle" }, XDocument.Parse(body).Descendants(a + "AllowedQueueDetails")
                .Select(q => (string)q.Element(a + "QCS_ID") + ":" + (string)q.Element(a + "QCS_Allowed_Queue_ID") + ":" + (string)q.Element(a + "QM_Name")).ToArray());
            Assert.Contains("AND QM_Name like ('%Set%')", Line("UNION ALL"));
        }

        [Fact]
        public void AllowedQueueDetailsForExport_AnswersTheAllowedQueuesOfTheNumericIds()
        {
            // One allowed queue is seeded with its workflow title.
            _b.Rows("Queue_Change_Status", "QCS_ID:bigint,QCS_Allowed_Queue_ID:bigint,QCS_Queue_ID:bigint,QM_Name,QM_ID:bigint,WorkflowTypeTitle", "21,16,5,Settle,16,FXD");

            // Only the numeric items of "'5', x ,6" are kept, unquoted.
            var (status, body) = Call("AllowedQueueDetailsForExport", "<Int_QueueID>'5', x ,6</Int_QueueID>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            var q = XDocument.Parse(body).Descendants(a + "AllowedQueueDetails").Single();
            Assert.Equal("Settle:FXD", (string)q.Element(a + "QM_Name") + ":" + (string)q.Element(a + "WorkflowTypeTitle"));
            string sql = Line("Queue_Change_Status QCS");
            Assert.Contains("QM.QM_Name, QM.QM_ID", sql);
            Assert.Contains("AND QCS_Queue_ID in (5,6)", sql);
        }

        [Fact]
        public void UpdateQueueColour_AndUpdateQueueForeColour_SetTheQueuesColours()
        {
            // Colour code 255 and fore colour 65280 are sent for queue 15.
            Assert.Contains("UpdateQueueColourResult>true<", Call("UpdateQueueColour", "<QueueID>15</QueueID><QueueColourCode>255</QueueColourCode>").Body);
            Assert.Contains("UpdateQueueForeColourResult>true<", Call("UpdateQueueForeColour", "<QueueID>15</QueueID><QueueForeColourCode>65280</QueueForeColourCode>").Body);

            // The colour is expected in QM_Int and the fore colour in QM_Text.
            Assert.Contains("WHERE QM_ID = 15", Line("SET QM_Int = 255"));
            Assert.Contains("WHERE QM_ID = 15", Line("SET QM_Text = 65280"));
        }
    

        [Fact]
        public void FillExistingQueue_Checker_AsksForThePendingRowsOfTheWorkflowType()
        {
            // One pending update request, 7, for queue 15 of workflow 4.
            _b.Rows("QueueMaster_Checker", "ID:bigint,Name,QM_Workflow_Type_ID,QM_Action,QM_Checker_ID:bigint,QM_Requested_By", "15,Approval,4,Update,7,maker1");

            // Checker mode for workflow 4.
            var (status, body) = Call("FillExistingQueue_Checker", "<intProdCode></intProdCode><intProdName></intProdName><intWFTypeID>4</intWFTypeID><I_QueueNm></I_QueueNm><mode>Checker</mode>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            var q = XDocument.Parse(body).Descendants(a + "QueueDetails_Checker").Single();
            // The reply must carry the action, request id and maker with the queue.
            Assert.Equal("15:Approval:Update:7:maker1", string.Join(":", new[] { "ID", "Name", "QM_Action", "QM_Checker_ID", "QM_Requested_By" }.Select(n => (string)q.Element(a + n))));
            string sql = Line("QueueMaster_Checker QM");
            Assert.Contains("And QM.QM_Workflow_Type_ID='4'", sql);
            // The pending filter requires unverified rows whose rejected flag is NULL or N.
            Assert.Contains("AND (QM.QM_VerifiedYN = 'N' and (QM.QM_RejectedYN Is NULL Or QM.QM_RejectedYN ='N') )", sql);
        }

        [Fact]
        public void SaveQueueName_Checker_RecordsTheNewQueueForTheChecker()
        {
            // A new queue is recorded as an Insert request for workflow 4.
            var (status, body) = Call("SaveQueueName_Checker", "<I_StrQueueName>Approval</I_StrQueueName><I_StrAliasCode></I_StrAliasCode><I_StrProductcode></I_StrProductcode><intWFTypeId>4</intWFTypeId><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveQueueName_CheckerResult>true<", body);
            Assert.Matches("Values\\('Approval'.*,'4'.*'Insert'\\s+,'maker1'", Line("INSERT INTO PelroRioCommon..QueueMaster_Checker"));
        }

        [Fact]
        public void InsertQueue_Checker_RecordsTheQueueChangeWithItsColoursOrItsDeletion()
        {
            // Queue 15 (code APR) with colour 255 and fore colour 9. The mode varies.
            string q = "<I_FillStruAddQueue xmlns:a=\"" + Wf + "\"><a:AddQueueInput><a:strQCode>APR</a:strQCode><a:strQId>15</a:strQId><a:strQName>Approval</a:strQName></a:AddQueueInput></I_FillStruAddQueue>"
                + "<strSchemeID>0</strSchemeID><intProdid>0</intProdid><intWFTypeID>4</intWFTypeID><QueueColourCode>255</QueueColourCode><QueueForeColourCode>9</QueueForeColourCode><Login>maker1</Login><mode>{0}</mode>";

            // "Update" records the colours and binds the code as @QP0. "Delete" adds QM_DeletedYN.
            var (status, body) = Call("InsertQueue_Checker", string.Format(q, "Update"));
            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertQueue_CheckerResult>true<", body);
            Assert.Contains("Result>true<", Call("InsertQueue_Checker", string.Format(q, "Delete")).Body);

            string[] sql = _b.SqlOutput.Split('\n').Where(l => l.Contains("INSERT INTO PelroRioCommon..QueueMaster_Checker")).ToArray();
            Assert.Matches("'Update'\\s+,'maker1'\\s+,255\\s+,9", sql[0]);
            Assert.Contains("@QP0=APR", sql[0]);
            Assert.DoesNotContain("QM_DeletedYN", sql[0]);
            Assert.Matches("QM_DeletedYN.*'Delete'", sql[1]);
        }

        [Fact]
        public void VerifyRejectQueueDesignerData_RejectsThePendingQueueOrDeletesTheQueue()
        {
            // The 35 columns of a queue request row.
            string[] columns = { "QM_Checker_ID:int", "QM_Id", "Queue_Colour", "Queue_Forecolor", "QM_Code", "QM_Name", "QM_ProcessQuery", "Qm_GL_Account_No", "qm_pendingYN", "Qm_success_queue",
                "qm_fail_queue", "Qm_AutoProcessYN", "QM_Queue_Status", "QM_Success_Link_Label", "QM_Failure_Link_Label", "QM_Permission", "QM_Updated_By", "QM_Updated_At", "QM_Screen_Caption",
                "Time_Min", "QM_Read_Only_YN", "QM_Next_Button_Caption", "QM_BACK_Button_Caption", "QM_Back_Query", "QM_Back_Success_Queue", "QM_Back_Fail_Queue", "QM_Back_Button_Enabled_YN",
                "QM_Process_Button_Enabled_YN", "QM_SPDataBase_Name", "QM_Select_Multiple_Tokens", "QM_Accept_Document_Changes", "QM_Auto_Docgen_YN", "QM_Priority", "QM_Default_Queue_Type", "QM_DisplayOnDashboard" };
            // The row gives six values, then 29 commas for the 29 empty fields, which makes 35
            // fields.
            _b.Rows("QueueMaster_Checker", string.Join(",", columns), "7,15,255,,APR,Approval" + new string(',', columns.Length - 6));
            // Verify/reject template. The request id and the action vary.
            string vr = "<CheckerId>{0}</CheckerId><intWFTypeId>4</intWFTypeId><actionName>{1}</actionName><Login>chk1</Login>";

            // Reject request 7, then Delete request 7, then Reject the unseeded request 8, which
            // gives false.
            var (status, body) = Call("VerifyRejectQueueDesignerData", string.Format(vr, 7, "Reject"));
            Assert.True(200 == (int)status, body);
            Assert.Contains("VerifyRejectQueueDesignerDataResult>true<", body);
            Assert.Contains("Result>true<", Call("VerifyRejectQueueDesignerData", string.Format(vr, 7, "Delete")).Body);
            Assert.Contains("Result>false<", Call("VerifyRejectQueueDesignerData", string.Format(vr, 8, "Reject")).Body);

            // Rejection marks request 7. The delete removes queue 15 and marks the request deleted
            // by chk1.
            Assert.Contains("WHERE  QM_Checker_ID  = 7", Line("SET QM_RejectedYN='Y'"));
            Assert.Contains("Where QM_Id = '15'", Line("Delete from PelroRioCommon..QueueMaster"));
            Assert.Contains("QM_Deleted_By= 'chk1'", Line("SET QM_DeletedYN='Y'"));
        }

        [Fact]
        public void DeleteQueueUserGroup_DeletesTheQueuesGroups()
        {
            // The delete must be limited to queue 15's groups.
            var (status, body) = Call("DeleteQueueUserGroup", "<queueId>15</queueId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteQueueUserGroupResult>true<", body);
            Assert.Contains("where QUG_Queue_ID ='15'", Line("DELETE from PelroRioCommon..Queue_User_Group"));
        }

        [Fact]
        public void getCronSchedule_AnswersTheWorkflowsSchedules_CheckDatainCronFindsOne()
        {
            // Schedule 3 belongs to workflow 4, and schedule 5 to workflow 6.
            _b.Rows("CronScheduler", "CS_ID:bigint,CS_Workflow_ID:bigint,CS_SPName,CS_StartTime", "3,4,usp_Run,08:00", "5,6,usp_Other,09:00");

            // The padded " 4 " must still match workflow 4.
            var (status, body) = Call("getCronSchedule", "<WorkflowID> 4 </WorkflowID>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            Assert.Equal(new[] { "3:usp_Run:08:00" }, XDocument.Parse(body).Descendants(a + "CronSchedulerDetail")
                .Select(c => (string)c.Element(a + "CS_ID") + ":" + (string)c.Element(a + "CS_SPName") + ":" + (string)c.Element(a + "CS_StartTime")).ToArray());
            // Schedule 5 is found. Id 6 is a workflow id, not a schedule id, so it is not found.
            Assert.Contains("CheckDatainCronResult>true<", Call("CheckDatainCron", "<CronID>5</CronID>").Body);
            Assert.Contains("CheckDatainCronResult>false<", Call("CheckDatainCron", "<CronID>6</CronID>").Body);
        }

        [Fact]
        public void InsertCronEntry_UpdatesTheScheduleInModeUElseInsertsIt()
        {
            // Schedule 3 for workflow 4 with procedure usp_Run. The mode varies.
            string cron = "<CronData xmlns:a=\"" + Wf + "\"><a:CronSchedulerDetail><a:CS_ID>3</a:CS_ID><a:CS_Workflow_ID>4</a:CS_Workflow_ID><a:CS_StartTime>2026-01-05 08:00</a:CS_StartTime>"
                + "<a:CS_RepeatTime>2026-01-05 00:30</a:CS_RepeatTime><a:CS_EndTime>2026-01-05 18:00</a:CS_EndTime><a:CS_UpUntill>2026-12-31</a:CS_UpUntill>"
                + "<a:CS_SPName>usp_Run</a:CS_SPName></a:CronSchedulerDetail></CronData><Mode>{0}</Mode>";

            var (status, body) = Call("InsertCronEntry", string.Format(cron, "U"));
            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertCronEntryResult>true<", body);
            Assert.Contains("InsertCronEntryResult>true<", Call("InsertCronEntry", string.Format(cron, "I")).Body);

            string update = Line("SET [CS_Target_STP_code]");
            Assert.Contains("where CS_ID = @CS_ID", update);
            Assert.Contains("@CS_ID=3", update);
            Assert.Contains("@CS_SPName=usp_Run", Line("Insert INTO PelroRioCommon..CronScheduler"));
        }

        [Fact]
        public void DeleteCronEntry_BindsEachIdOfTheList()
        {
            // "3, 5" becomes two bound parameters, with the space ignored.
            var (status, body) = Call("DeleteCronEntry", "<CronID>3, 5</CronID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteCronEntryResult>true<", body);
            string sql = Line("Delete From");
            Assert.Contains("Where CS_ID in (@ID0,@ID1)", sql);
            Assert.Contains("@ID0=3 @ID1=5", sql);
        }

        [Fact]
        public void GetCronMetaData_AndProcessData_CallTheProceduresForTheLogin()
        {
            // One scheduled process row for procedure usp_Run.
            _b.Rows("USP_GetCronSchedularAutoProcessMetaData", "CS_ID:bigint,CS_SPName,QM_Name", "8,usp_Run,Approval");

            // Metadata for login ops1. ProcessData then runs usp_Run with schedule 8.
            var (status, body) = Call("GetCronMetaData", "<loginID>ops1</loginID><strBatchRunAt>08:00</strBatchRunAt>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("CS_SPName>usp_Run<", body);
            Assert.True(200 == (int)Call("ProcessData", "<CSID>8</CSID><loginID>ops1</loginID><SPName>usp_Run</SPName>").Status);

            string sql = _b.SqlOutput;
            Assert.Contains("USP_GetCronSchedularAutoProcessMetaData @login_id=ops1", sql);
            // The named procedure is executed with schedule 8 and the login.
            Assert.Contains("usp_Run @CS_ID=8 @login_id=ops1", sql);
        }
    

        [Fact]
        public void getWorkflows_AndgetDataBases_AnswerTheWorkflowTypesAndTheCommonDatabase()
        {
            // One workflow with its code, id and value.
            _b.Rows("WORKFLOW_TYPE_MASTER", "Code,Id:int,Value", "FXD,4,FX Deals {DEFAULT}");
            _b.Rows("SYSDATABASES", "NAME", "PelroRio_Common");

            // The workflow combo maps Id, Code and Value to id, code and value.
            var (status, body) = Call("getWorkflows", "");
            Assert.True(200 == (int)status, body);
            XNamespace a = Bm;
            var w = XDocument.Parse(body).Descendants(a + "WorkflowCombo").Single();
            Assert.Equal("4:FXD:FX Deals {DEFAULT}", (string)w.Element(a + "id") + ":" + (string)w.Element(a + "code") + ":" + (string)w.Element(a + "value"));

            (status, body) = Call("getDataBases", "");
            Assert.True(200 == (int)status, body);
            Assert.Equal(new[] { "PelroRio_Common" }, XDocument.Parse(body).Descendants(a + "Name").Select(e => e.Value).ToArray());
            Assert.Contains("WHERE NAME IN ('PelroRio_Common')", Line("SYSDATABASES"));
        }

        [Fact]
        public void getTable_AndgetColumns_AnswerTheBlotterViewsOfTheDatabaseAndTheColumnsOfOne()
        {
            // One blotter view with object id 77.
            _b.Rows("VIEWS", "Name,OBJECT_ID:int", "VU_WFBMET_FX,77");
            // Two columns for two views. Only the first is for the view asked about.
            _b.Rows("COLUMNS", "COLUMN_NAME,DATA_TYPE,ORDINAL_POSITION:int,TABLE_NAME,TABLE_CATALOG", "Deal_No,nvarchar,1,VU_WFBMET_FX,PelroRio_Common", "Amount,decimal,2,VU_Other,PelroRio_Common");

            // Views are filtered by the VU_WFBMET_ prefix within the named database.
            var (status, body) = Call("getTable", "<dbName>PelroRio_Common</dbName>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("OBJECT_ID>77<", body);
            Assert.Contains("FROM [PelroRio_Common].sys.VIEWS", Line("WHERE NAME LIKE 'VU_WFBMET_%'"));

            (status, body) = Call("getColumns", "<dbName>PelroRio_Common</dbName><tableName>VU_WFBMET_FX</tableName>");
            Assert.True(200 == (int)status, body);
            XNamespace a = Bm;
            Assert.Equal(new[] { "Deal_No:nvarchar:1" }, XDocument.Parse(body).Descendants(a + "Column")
                .Select(c => (string)c.Element(a + "COLUMN_NAME") + ":" + (string)c.Element(a + "DATA_TYPE") + ":" + (string)c.Element(a + "ORDINAL_POSITION")).ToArray());
        }

        [Fact]
        public void getWorkflowSetupDetails_AnswersTheWorkflowsBlotterColumns()
        {
            // Column 21 belongs to workflow 4 and column 22 to workflow 5.
            _b.Rows("Workflow_Blotter_Metadata", "WBM_ID:int,WBM_WTM_Id:int,WBM_Blotter_Header,WBM_Sequence:int", "21,4,Deal No,1", "22,5,Amount,1");

            var (status, body) = Call("getWorkflowSetupDetails", "<workflowTypeId>4</workflowTypeId>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Bm;
            // Only workflow 4's column comes back.
            Assert.Equal(new[] { "21:Deal No" }, XDocument.Parse(body).Descendants(a + "WorkflowBlotterMetaData").Select(m => (string)m.Element(a + "WBM_ID") + ":" + (string)m.Element(a + "WBM_Blotter_Header")).ToArray());
        }

        [Fact]
        public void getWorkflowSetupDetails_Checker_AnswersThePendingColumnsInCheckerMode()
        {
            // One pending update request, 7, for column 21.
            _b.Rows("Workflow_Blotter_Metadata_Checker", "WBM_Checker_id:bigint,WBM_ID:int,WBM_WTM_Id:int,WBM_Blotter_Header,WBM_Action", "7,21,4,Deal No -> Deal,Update");

            var (status, body) = Call("getWorkflowSetupDetails_Checker", "<workflowTypeId>4</workflowTypeId><Mode>Checker</Mode>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Bm;
            var m = XDocument.Parse(body).Descendants(a + "WorkflowBlotterMetaData_Checker").Single();
            // The request's id and header come back. The pending filter needs unverified rows with
            // no rejection flag.
            Assert.Equal("7:Deal No -> Deal", (string)m.Element(a + "WBM_Checker_id") + ":" + (string)m.Element(a + "WBM_Blotter_Header"));
            Assert.Contains("AND ( C.WBM_VerifiedYN='N' AND C.WBM_RejectedYN IS NULL)", Line("Workflow_Blotter_Metadata_Checker C"));
        }

        [Fact]
        public void deleteRowFromWorkflowSetup_AuditsEachIdAndAnswersTheRowsDeleted()
        {
            // Columns 21 and 22 are seeded.
            _b.Rows("Workflow_Blotter_Metadata", "WBM_Id:int", "21", "22");

            // The list "21,22" must delete two rows.
            var (status, body) = Call("deleteRowFromWorkflowSetup", "<workfolwSetup_Wbm_Id>21,22</workfolwSetup_Wbm_Id><Logins>maker1</Logins>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("deleteRowFromWorkflowSetupResult>2<", body);
            string[] sql = _b.SqlOutput.Split('\n');
            // Column 22 is audited, and the delete uses the numeric IN list.
            Assert.Contains(sql, l => l.Contains("USP_AuditWorkflowTables") && l.Contains("@tableUniColumnValueChanged=22"));
            Assert.Contains(sql, l => l.Contains("where WBM_Id in (21,22)"));
        }

        private string Records(params int[] ids)
        {
            // Builds a records list with one blotter column per id. Every entry has the same
            // database, view, target, header, sequence 3 and subtype Deal, and only WBM_ID
            // differs.
            return "<records xmlns:a=\"" + Bm + "\">" + string.Concat(ids.Select(id => "<a:WorkflowBlotterMetaData><a:WBM_ID>" + id + "</a:WBM_ID><a:DNAME>PelroRio_Common</a:DNAME><a:TNAME>VU_WFBMET_FX</a:TNAME>"
                + "<a:WBM_Target_Value>Deal_No</a:WBM_Target_Value><a:WBM_Blotter_Header>Deal No</a:WBM_Blotter_Header><a:WBM_Sequence>3</a:WBM_Sequence>"
                + "<a:WBM_Workflow_sub_type>Deal</a:WBM_Workflow_sub_type></a:WorkflowBlotterMetaData>")) + "</records>";
        }

        [Fact]
        public void insertMetaDatSetupRecord_InsertsTheColumnAndAuditsItsId()
        {
            // Column 31 is workflow 4's Deal column, and column 32 belongs to workflow 5.
            _b.Rows("Workflow_Blotter_Metadata", "WBM_ID:int,WBM_WTM_ID:int,WBM_Workflow_SubType", "31,4,Deal", "32,5,Deal");

            // Id 0 inserts a column for workflow 4.
            var (status, body) = Call("insertMetaDatSetupRecord", Records(0) + "<userId>maker1</userId><worflowId>4</worflowId>");

            Assert.True(200 == (int)status, body);
            // The insert values are expected in order, starting with workflow 4 and ending with
            // the database and view names.
            Assert.Contains("values(4,'Deal','Deal_No',N'Deal No','',3,0,'','','PelroRio_Common','VU_WFBMET_FX'", Line("INSERT INTO PelroRioCommon..Workflow_Blotter_Metadata ("));
            // The audit reports 31, found by workflow and subtype.
            Assert.Contains("@tableUniColumnValueChanged=31 @IUD_Type=I", Line("USP_AuditWorkflowTables"));
        }

        [Fact]
        public void MetaDataMakerOperations_RecordThePendingInsertUpdateAndDelete()
        {
            // The second element name differs between operations ("worflowId" versus
            // "workflowId"), so it is passed in.
            string args = "<userId>maker1</userId><{0}>4</{0}>";
            // Insert, update and delete requests for ids 0, 21 and 22.
            Assert.True(200 == (int)Call("insertMetaDatSetupRecord_Checker", Records(0) + string.Format(args, "worflowId")).Status);
            Assert.True(200 == (int)Call("updateMetaDataRecords_Checker", Records(21) + string.Format(args, "workflowId")).Status);
            Assert.True(200 == (int)Call("deleteRowFromWorkflowSetup_Checker", Records(22) + string.Format(args, "workflowId")).Status);

            // One checker insert per call, in call order. Each carries the workflow, id and
            // action, and the delete adds a 'Y' flag.
            string[] sql = _b.SqlOutput.Split('\n').Where(l => l.Contains("INSERT INTO PelroRioCommon..Workflow_Blotter_Metadata_Checker")).ToArray();
            Assert.Contains("values(4,'Deal'", sql[0]);
            Assert.Contains("'N','INSERT','maker1')", sql[0]);
            Assert.Contains("values(4,21,'Deal'", sql[1]);
            Assert.Contains("'N','UPDATE','maker1')", sql[1]);
            Assert.Contains("values(4,22,'Deal'", sql[2]);
            Assert.Contains("'N','DELETE','maker1','Y')", sql[2]);
        }

        [Fact]
        public void VerifyMetaDataRecord_Checker_AppliesThePendingUpdateAndMarksItVerified()
        {
            // Request 7 updates column 21. Its values are listed in the same order as its columns.
            _b.Rows("Workflow_Blotter_Metadata_Checker", "WBM_Checker_id:int,WBM_Action,WBM_ID:bigint,DNAME,TNAME,WBM_Blotter_Header,WBM_Target_Value,WBM_Format_type,WBM_Common_Data_field,"
                + "WBM_Sequence:bigint,WBM_Active_YN,WBM_Size:int,WBM_UseForFilter,WBM_Workflow_Css_Style,WBM_Misc2,WBM_Misc3", "7,UPDATE,21,PelroRio_Common,VU_WFBMET_FX,Deal,Deal_No,text,x,2,Y,10,N,bold,m2,m3");

            // Verifying request 7 applies the update.
            var (status, body) = Call("VerifyMetaDataRecord_Checker", "<CheckerId>7</CheckerId><deleteFlag>false</deleteFlag><userId>chk1</userId><workflowId>4</workflowId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("VerifyMetaDataRecord_CheckerResult>true<", body);
            string update = Line("UPDATE PelroRioCommon..Workflow_Blotter_Metadata ");
            // The header, type, sequence and size come from the request row.
            Assert.Contains("WBM_Blotter_Header = N'Deal', WBM_Column_Data_type = 'text', WBM_Sequence = 2, WBM_Size = 10", update);
            Assert.Contains("WHERE WBM_ID=21;", update);
            Assert.Contains("Where WBM_Checker_id = 7", Line("WBM_Verified_By='chk1'"));
            // Request 7 is marked verified, and request 0 gives false.
            Assert.Contains("Result>false<", Call("VerifyMetaDataRecord_Checker", "<CheckerId>0</CheckerId><deleteFlag>false</deleteFlag><userId>chk1</userId><workflowId>4</workflowId>").Body);
        }

        [Fact]
        public void RejectMetaDataRecord_MarksThePendingColumnRejected()
        {
            // Rejection marks request 7 with the rejected flag and the checker's login.
            var (status, body) = Call("RejectMetaDataRecord", "<CheckerID>7</CheckerID><deleteFlag>false</deleteFlag><WBM_Id>21</WBM_Id><Login>chk1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("RejectMetaDataRecordResult>true<", body);
            Assert.Contains("Where WBM_Checker_id = 7", Line("WBM_Rejected_By='chk1'"));
        }

        [Fact]
        public void updateMetaDataRecords_UpdatesEachColumnAndAuditsIt()
        {
            // Column 21 is updated by maker1 and audited as U.
            var (status, body) = Call("updateMetaDataRecords", Records(21) + "<userId>maker1</userId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("WBM_Updated_By = 'maker1'", Line("WHERE WBM_ID=21;"));
            Assert.Contains("@tableUniColumnValueChanged=21 @IUD_Type=U", Line("USP_AuditWorkflowTables"));
        }

        [Fact]
        public void getViewForWorkflow_AndGet_Workflow_maxRecordCount_ReadTheWorkflowsBlotter()
        {
            // View BND belongs to workflow 5 and view FX to workflow 4.
            _b.Rows("Workflow_Blotter_Metadata", "WBM_Target_Table,WBM_WTM_Id:int", "VU_WFBMET_BND,5", "VU_WFBMET_FX,4");

            // Workflow 4 returns VU_WFBMET_FX.
            Assert.Contains("getViewForWorkflowResult>VU_WFBMET_FX<", Call("getViewForWorkflow", "<wtm_id>4</wtm_id>").Body);

            // The next sequence for workflow 4 is 7.
            _b.Rows("WORKFLOW_BLOTTER_METADATA", "NextSequence:int,WBM_WTM_ID:int", "3,5", "7,4");
            Assert.Contains("get_Workflow_maxRecordCountResult>7<", Call("get_Workflow_maxRecordCount", "<workflowId>4</workflowId>").Body);
            // Workflow 6 has no row and returns 1.
            Assert.Contains("get_Workflow_maxRecordCountResult>1<", Call("get_Workflow_maxRecordCount", "<workflowId>6</workflowId>").Body);
        }

        [Fact]
        public void ColumnUserGroupDetails_AnswersTheColumnsEnabledGroups()
        {
            // For column 9, Ops is enabled and Risk is disabled. Row 53 belongs to column 8.
            _b.Rows("Column_User_Group", "CUG_ID:bigint,CUG_Group_ID,CUG_Column_ID:bigint,NAME,U_Id,U_Status", "51,Ops,9,Ops,Ops,E", "52,Risk,9,Risk,Risk,D", "53,Ops,8,Ops,Ops,E");

            // Export true must give only the enabled groups, with no UNION ALL.
            var (status, body) = Call("ColumnUserGroupDetails", "<I_strUserName></I_strUserName><Int_QueueID>9</Int_QueueID><Export>true</Export>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Bm;
            Assert.Equal(new[] { "51:Ops" }, XDocument.Parse(body).Descendants(a + "ColumnUserGrp").Select(c => (string)c.Element(a + "CUG_ID") + ":" + (string)c.Element(a + "NAME")).ToArray());
            Assert.DoesNotContain("UNION ALL", Line("Column_User_Group CUG"));
        }

        [Fact]
        public void Check_DuplicateColumnUser_CountsTheColumnsGroupUnlessAskedForAllowedColumns()
        {
            // Ops is a group of column 9.
            _b.Rows("Column_User_Group", "CUG_Column_ID:int,CUG_Group_ID", "9,Ops");
            // Check template. The user and the allowed-column flag vary.
            string check = "<I_ColumnID>9</I_ColumnID><I_UserID>{0}</I_UserID><chkONGrp>true</chkONGrp><I_forAllowedColumn>{1}</I_forAllowedColumn>";

            // Ops is found, Risk is not, and Y mode answers false even for Ops.
            Assert.Contains("Check_DuplicateColumnUserResult>true<", Call("Check_DuplicateColumnUser", string.Format(check, "Ops", "")).Body);
            Assert.Contains("Check_DuplicateColumnUserResult>false<", Call("Check_DuplicateColumnUser", string.Format(check, "Risk", "")).Body);
            Assert.Contains("Check_DuplicateColumnUserResult>false<", Call("Check_DuplicateColumnUser", string.Format(check, "Ops", "Y")).Body);
        }

        // SetupWorkflow: DeleteUnchecked_ColumnUserGrp .. SetWBPelriVoData

        private string Sql()
        {
            // Collapses runs of spaces and tabs to one space, keeping line breaks, so that
            // expected text can be written with single spaces and still split by line.
            return Regex.Replace(_b.SqlOutput, "[ \\t]+", " ");
        }

        private static string Qba(int id, int queue, int button, int priority = 1)
        {
            // Builds one background-action entry. Priority defaults to 1, and the constraint is
            // always C1.
            return "<a:QueueBackgroundActions><a:QBA_ID>" + id + "</a:QBA_ID><a:QBA_QM_ID>" + queue + "</a:QBA_QM_ID><a:QBA_WB_ID>" + button
                + "</a:QBA_WB_ID><a:QBA_Execution_Priority>" + priority + "</a:QBA_Execution_Priority><a:QBA_Execution_constraint>C1</a:QBA_Execution_constraint></a:QueueBackgroundActions>";
        }

        [Fact]
        public void DeleteUnchecked_ColumnUserGrp_DeletesTheListedIdsAndAuditsEach()
        {
            // "'4','5'" becomes an unquoted numeric IN list.
            var (status, body) = Call("DeleteUnchecked_ColumnUserGrp", "<I_UnchkedUser>'4','5'</I_UnchkedUser><I_ColumnID></I_ColumnID><I_forAllowedQueue></I_forAllowedQueue>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteUnchecked_ColumnUserGrpResult>true<", body);
            string sql = Sql();
            Assert.Contains("where CUG_ID IN(4,5)", sql);
            // The last id, 5, is audited as D.
            Assert.Contains("@tableUniColumnValueChanged=5 @IUD_Type=D", sql);
        }

        [Fact]
        public void Save_ColumnUserGroup_InsertsEachAndAuditsTheIdItFinds()
        {
            // Column 12 has id 31 and column 13 has id 32.
            _b.Rows("Column_User_Group", "CUG_ID:int,CUG_Column_ID,CUG_Group_ID", "31,12,G1", "32,13,G1");

            // Group G1 is added to column 13, using the "b" prefix for Bm.
            var (status, body) = Call("Save_ColumnUserGroup", "<ColumnUsergrp xmlns:b=\"" + Bm + "\"><b:ColumnUsrGrpInput><b:ColumnUserGrp>G1</b:ColumnUserGrp><b:Id>13</b:Id></b:ColumnUsrGrpInput></ColumnUsergrp><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Save_ColumnUserGroupResult>true<", body);
            string sql = Sql();
            // The insert carries column, group, GETDATE() and maker. The audit reports 32.
            Assert.Contains("'13' ,'G1' ,GETDATE() ,'maker1')", sql);
            Assert.Contains("@tableUniColumnValueChanged=32 @IUD_Type=I @old_new_flag=N @actionby=maker1", sql);
        }

        [Fact]
        public void DeleteColumnUserGroup_DeletesTheColumnsGroups()
        {
            // The single quote in "O'Neil" must be doubled in the written statement.
            var (status, body) = Call("DeleteColumnUserGroup", "<columnId>O'Neil</columnId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteColumnUserGroupResult>true<", body);
            Assert.Contains("where CUG_Column_ID ='O''Neil'", Sql());
        }

        [Fact]
        public void getQBAdetails_AnswersTheActionsOfTheWorkflowType()
        {
            // Action 1 belongs to workflow 4 and action 2 to workflow 7.
            _b.Rows("Queue_Background_Actions", "QBA_ID:int,QBA_QM_ID:bigint,QBA_WB_ID:bigint,QBA_Execution_Priority:int,WTM_ID:bigint", "1,5,9,1,4", "2,6,10,2,7");

            var (status, body) = Call("getQBAdetails", "<workflowtypeid>4</workflowtypeid>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            // Only workflow 4's action comes back.
            Assert.Equal(new[] { "1:5:9" }, XDocument.Parse(body).Descendants(a + "QueueBackgroundActions")
                .Select(q => (string)q.Element(a + "QBA_ID") + ":" + (string)q.Element(a + "QBA_QM_ID") + ":" + (string)q.Element(a + "QBA_WB_ID")).ToArray());
        }

        [Fact]
        public void iudQBAdetails_InsertsAndAuditsTheNewIdAndDeletesOneByOne()
        {
            // Action 21 is queue 5 with button 9, and action 22 is queue 6 with button 9.
            _b.Rows("Queue_Background_Actions", "QBA_ID:int,QBA_QM_ID:bigint,QBA_WB_ID:bigint", "21,5,9", "22,6,9");

            // INSERT mode adds queue 6 with button 9.
            var (status, body) = Call("iudQBAdetails", "<qbaDetailslist xmlns:a=\"" + Wf + "\">" + Qba(0, 6, 9) + "</qbaDetailslist><dbMode>INSERT</dbMode><user>maker1</user>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("iudQBAdetailsResult>true<", body);
            // DELETE mode with ids 21 and 0. The id 0 makes the result false.
            var (delStatus, delBody) = Call("iudQBAdetails", "<qbaDetailslist xmlns:a=\"" + Wf + "\">" + Qba(21, 5, 9) + Qba(0, 6, 9) + "</qbaDetailslist><dbMode>DELETE</dbMode><user>maker1</user>");
            Assert.True(200 == (int)delStatus, delBody);
            Assert.Contains("iudQBAdetailsResult>false<", delBody);

            string sql = Sql();
            // The insert binds its fields. The audit reports 22, found for queue 6 and button 9.
            Assert.Contains("@queueid=6 @buttonid=9 @constraint=C1 @priority=1 @createdBy=maker1", sql);
            Assert.Contains("@tableUniColumnValueChanged=22 @IUD_Type=I", sql);
            // Action 21 is audited as D and deleted by bound @qbaid.
            Assert.Contains("@tableUniColumnValueChanged=21 @IUD_Type=D", sql);
            Assert.Contains("WHERE QBA_ID = @qbaid @qbaid=21", sql);
        }

        [Fact]
        public void getQBAdetails_Checker_AnswersThePendingChangesInCheckerMode()
        {
            // One pending update request, 7, whose queue value reads "5 -> 6".
            _b.Rows("Queue_Background_Actions_Checker", "QBA_Checker_ID:int,QBA_ID:int,QBA_Action,QBA_QM_ID,WTM_ID:bigint", "7,3,Update,5 -> 6,4");

            var (status, body) = Call("getQBAdetails_Checker", "<workflowtypeid>4</workflowtypeid><mode>Checker</mode>");

            Assert.True(200 == (int)status, body);
            // The > is escaped in the reply, and the pending filter is on QBA_VerifiedYN.
            Assert.Contains("QBA_QM_ID>5 -&gt; 6<", body);
            Assert.Contains("QBA_Checker_ID>7<", body);
            Assert.Contains("QBAC.QBA_VerifiedYN = 'N' and", _b.SqlOutput);
        }

        [Fact]
        public void iudQBAdetails_Checker_RecordsAPendingDeleteForEachAction()
        {
            // DELETE mode for actions 21 and 22.
            var (status, body) = Call("iudQBAdetails_Checker", "<qbaDetailslist xmlns:a=\"" + Wf + "\">" + Qba(21, 5, 9) + Qba(22, 6, 9) + "</qbaDetailslist><dbMode>DELETE</dbMode><user>maker1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("iudQBAdetails_CheckerResult>true<", body);
            // One request per action. The second carries id 22, the delete flag and the Delete
            // action.
            var inserts = _b.SqlOutput.Split('\n').Where(l => l.Contains("Queue_Background_Actions_Checker")).ToArray();
            Assert.Equal(2, inserts.Length);
            Assert.Contains("@QBA_ID=22 @QBA_VerifiedYN=N @QBA_DeletedYN=Y", inserts[1]);
            Assert.Contains("@QBA_Action=Delete @QBA_Requested_By=maker1", inserts[1]);
        }

        [Fact]
        public void iudQBAdetails_Checker_RecordsAnInsertRequestForEachNewAction()
        {
            // INSERT mode for two new actions.
            var (status, body) = Call("iudQBAdetails_Checker", "<qbaDetailslist xmlns:a=\"" + Wf + "\">" + Qba(0, 5, 9) + Qba(0, 6, 10) + "</qbaDetailslist><dbMode>INSERT</dbMode><user>maker1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("iudQBAdetails_CheckerResult>true<", body);
            var inserts = _b.SqlOutput.Split('\n').Where(l => l.Contains("Queue_Background_Actions_Checker")).ToArray();
            // Two requests are expected, and the second is for queue 6 with button 10.
            Assert.Equal(2, inserts.Length);
            Assert.Contains("@queueid=6 @buttonid=10", inserts[1]);
        }

        [Fact]
        public void VerifyRejectQBAData_VerifyInsertsTheNewActionThenMarksTheCheckerRow()
        {
            // Request 7 has an empty QBA_ID, so it is new. Request 8 refers to action 3.
            _b.Rows("Queue_Background_Actions_Checker", "QBA_Checker_ID:int,QBA_ID,QBA_QM_ID:bigint,QBA_WB_ID:bigint,QBA_Execution_Priority:int", "7,,5,9,2", "8,3,6,9,1");
            // Action 40 matches request 7's queue and button, so its id is the one audited.
            _b.Rows("Queue_Background_Actions", "QBA_ID:int,QBA_QM_ID:bigint,QBA_WB_ID:bigint", "40,5,9");

            // Verifying request 7 inserts the action.
            var (status, body) = Call("VerifyRejectQBAData", "<CheckerId>7</CheckerId><actionName>Verify</actionName><user>chk1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("VerifyRejectQBADataResult>true<", body);
            string sql = Sql();
            // The action is inserted, audited as 40, and the request is marked verified by chk1.
            Assert.Contains("@queueid=5 @buttonid=9", sql);
            Assert.Contains("@tableUniColumnValueChanged=40 @IUD_Type=I", sql);
            Assert.Contains("SET QBA_VerifiedYN='Y'", sql);
            Assert.Contains("WHERE QBA_Checker_ID = 7 @Login=chk1", sql);
        }
    

        private static string Wem(int id, int workflow, int entity, long checker = 0)
        {
            // Builds one mapping entry with display priority 2. The checker id defaults to 0 and
            // the verified flag is N.
            return "<a:WorkflowEntityMapping><a:WEM_Checker_id>" + checker + "</a:WEM_Checker_id><a:WEM_VerifiedYN>N</a:WEM_VerifiedYN><a:WEM_ID>" + id + "</a:WEM_ID><a:WEM_WTM_ID>" + workflow
                + "</a:WEM_WTM_ID><a:WEM_Entity_ID>" + entity + "</a:WEM_Entity_ID><a:WEM_Display_Priority>2</a:WEM_Display_Priority></a:WorkflowEntityMapping>";
        }

        [Fact]
        public void getWEMDetails_Checker_AnswersTheUnverifiedRequests()
        {
            // Request 3 is unverified and request 4 is verified.
            _b.Rows("Workflow_Entity_Mapping_Checker", "WEM_Checker_ID:bigint,WEM_ID:int,entity_name,WEM_VerifiedYN", "3,7,London -> Paris,N", "4,8,Tokyo,Y");

            var (status, body) = Call("getWEMDetails_Checker", "<Mode>checker</Mode>");

            Assert.True(200 == (int)status, body);
            XNamespace a = Wf;
            // Only request 3 comes back, with its "London -> Paris" text.
            Assert.Equal(new[] { "3:London -> Paris" }, XDocument.Parse(body).Descendants(a + "WorkflowEntityMapping_Checker")
                .Select(m => (string)m.Element(a + "WEM_Checker_id") + ":" + (string)m.Element(a + "entity_name")).ToArray());
        }

        [Fact]
        public void iudWEMdetails_UpdateAuditsTheMappingThenUpdatesIt()
        {
            // Mapping 7 is seeded.
            _b.Rows("Workflow_Entity_Mapping", "WEM_ID:int", "7");

            // Update mode for mapping 7.
            var (status, body) = Call("iudWEMdetails", "<wemDetailslist xmlns:a=\"" + Wf + "\">" + Wem(7, 3, 2) + "</wemDetailslist><dbMode>Update</dbMode><user>maker1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("iudWEMdetailsResult>true<", body);
            string sql = Sql();
            // The audit (U, 7) comes before the update, which binds its fields.
            Assert.Contains("@tableUniColumnValueChanged=7 @IUD_Type=U", sql);
            Assert.Contains("WHERE WEM_ID = @wemid @workflowid=3 @entityid=2 @priority=2 @wemid=7 @updatedBy=maker1", sql);
        }

        [Fact]
        public void iudWEMdetails_Checker_RecordsAnUpdateRequestForEachMapping()
        {
            // UPDATE mode for mappings 7 and 8.
            var (status, body) = Call("iudWEMdetails_Checker", "<wemDetailslist xmlns:a=\"" + Wf + "\">" + Wem(7, 3, 2) + Wem(8, 3, 5) + "</wemDetailslist><dbMode>UPDATE</dbMode><user>maker1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("iudWEMdetails_CheckerResult>true<", body);
            // Two requests are expected, and the second carries mapping 8's fields and maker.
            var requests = _b.SqlOutput.Split('\n').Where(l => l.Contains("'UPDATE',@WEM_Requested_By")).ToArray();
            Assert.Equal(2, requests.Length);
            Assert.Contains("@workflowid=3 @entityid=5 @priority=2 @wemid=8 @updatedBy=maker1 @WEM_VerifiedYN=N @WEM_Requested_By=maker1", requests[1]);
        }

        [Fact]
        public void VerifyWEMDetails_ADeleteRequestDeletesTheMappingAndMarksTheRequestDeleted()
        {
            // Request 3 is a DELETE and request 4 an INSERT.
            _b.Rows("Workflow_Entity_Mapping_Checker", "WEM_Checker_id:bigint,WEM_Action", "3,DELETE", "4,INSERT");
            _b.Rows("Workflow_Entity_Mapping", "WEM_ID:int", "7");

            // Mapping 7 is tied to request 3, with DeleteFlag true.
            var (status, body) = Call("VerifyWEMDetails", "<wemDetailslist xmlns:a=\"" + Wf + "\">" + Wem(7, 3, 2, 3) + "</wemDetailslist><DeleteFlag>true</DeleteFlag><user>chk1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("VerifyWEMDetailsResult>true<", body);
            string sql = Sql();
            // Mapping 7 is deleted, and request 3 is marked deleted by chk1.
            Assert.Contains("WHERE WEM_ID = @wemid @wemid=7", sql);
            Assert.Contains("WEM_DeletedYN='Y', WEM_Deleted_At=Getdate(), WEM_Deleted_By=@verifiedBy Where WEM_Checker_id = 3 @verifiedBy=chk1", sql);
        }

        [Fact]
        public void VerifyWEMDetails_Checker_InsertsTheRequestedMappingAndMarksItVerified()
        {
            // Request 3 is an INSERT, and request 6 an UPDATE.
            _b.Rows("Workflow_Entity_Mapping_Checker", "WEM_Checker_ID:bigint,WEM_ID:bigint,WEM_WTM_ID:bigint,WEM_Entity_ID:bigint,WEM_Display_Priority:bigint,WEM_Action,WEM_Requested_By",
                "3,,4,5,1,INSERT,maker1", "6,9,4,6,1,UPDATE,maker1");

            // Verifying request 3 inserts its mapping.
            var (status, body) = Call("VerifyWEMDetails_Checker", "<CheckerId>3</CheckerId><DeleteFlag>false</DeleteFlag><user>chk1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("VerifyWEMDetails_CheckerResult>true<", body);
            string sql = Sql();
            // The insert binds the mapping fields, with chk1 as the creator. Request 3 is then
            // marked verified.
            Assert.Contains("@workflowid=4 @entityid=5 @priority=1 @createdBy=chk1", sql);
            Assert.Contains("WEM_Verified_By=@verifiedBy Where WEM_Checker_id = 3 @verifiedBy=chk1", sql);
        }

        [Fact]
        public void RejectWEMDetails_MarksTheRequestRejected()
        {
            // Rejection binds the rejecting login and request 3.
            var (status, body) = Call("RejectWEMDetails", "<CheckerID>3</CheckerID><deleteFlag>false</deleteFlag><WEM_Id>7</WEM_Id><Login>chk1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("RejectWEMDetailsResult>true<", body);
            Assert.Contains("WEM_Rejected_By=@rejectedBy Where WEM_Checker_id = @checkerId @rejectedBy=chk1 @checkerId=3", Sql());
        }

        /// <summary>get_WEM_EntityNames, getEMdetails: the entities of Entity_Master.</summary>
        [Fact]
        public void EntityNames_AnswerTheEntities()
        {
            // Entities 2 and 5 are seeded.
            _b.Rows("Entity_Master", "entity_id:int,entity_name", "2,London", "5,Singapore");

            // Both operations read the same table and must return both ids in order.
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
            // A row is seeded only where a column name is given.
            if (column != null) _b.Rows(table, column, "R-" + op);

            // Page 3 of 20 rows, under each operation's own element names.
            var (status, body) = Call(op, "<" + page + ">3</" + page + "><" + rows + ">20</" + rows + ">");

            Assert.True(200 == (int)status, body);
            // Where a row was seeded, its value must come back.
            if (column != null) Assert.Contains(column + ">R-" + op + "<", body);
            // The paged select must name the table and bind the page 3 and size 20 values in that
            // order.
            Assert.Matches("\\.\\." + table + " .*OFFSET .*@\\w+ ?=3 @\\w+ ?=20", Sql());
        }

        /// <summary>
        /// getSetUpReport_RowsCountWTM, getSetUpReport_RowsCountQM, getSetUpReport_RowsCountWB, getSetUpReport_RowsCountWUM, getSetUpReport_RowsCountQUG,
        /// getSetUpReport_RowsCountQBA, getSetUpReport_RowsCountWBM, getSetUpReport_RowsCountQBM, getSetUpReport_RowsCountWEM, getSetUpReport_RowsCountCUG,
        /// getSetUpReport_RowsCountBUG, getSetUpReport_RowsCountFAC, getSetUpReport_RowsCountAT: each answers the count that its query gives
        /// (the stand-in counts the rows of its table).
        /// </summary>
        [Fact]
        public void SetupReportCounts_AnswerTheCountOfTheirTables()
        {
            // Each entry pairs the operation suffix with its table.
            var tables = new[] { "WTM:Workflow_Type_Master", "QM:QueueMaster", "WB:Workflow_Buttons", "WUM:Workflow_Usergroup_Map", "QUG:Queue_User_Group",
                "QBA:Queue_Background_Actions", "WBM:Workflow_Blotter_Metadata", "QBM:Queue_Button_Mapping", "WEM:Workflow_Entity_Mapping",
                "CUG:Column_User_Group", "BUG:Workflow_Button_User_Group_Map", "FAC:First_Access_Control", "AT:Access_type" };
            for (int i = 0; i < tables.Length; i++)
            {
                string op = "getSetUpReport_RowsCount" + tables[i].Split(':')[0], table = tables[i].Split(':')[1];
                // Table i gets i+1 rows: the first gets 1, the second 2, and so on up to 13. Each
                // operation's result is therefore distinct.
                _b.Rows(table, new[] { "Id:int" }.Concat(Enumerable.Range(1, i + 1).Select(n => n.ToString())).ToArray());

                var (status, body) = Call(op, "");

                Assert.True(200 == (int)status, op + body);
                // The result must equal the seeded row count. The last COUNT statement must name
                // the table.
                Assert.Contains(op + "Result>" + (i + 1) + "<", body);
                Assert.Matches("(?i)SELECT COUNT\\(\\w+\\) FROM \\w*\\.\\." + table + " ", Sql().Split('\n').Last(l => l.ToUpper().Contains("COUNT(")));
            }
        }

        [Fact]
        public void WemLogs_AnswerTheLogOfTheMappingAndTheLoggedIds()
        {
            // Mapping 7 has an insert log and mapping 8 an update log.
            _b.Rows("Workflow_Entity_Mapping_Log", "WEM_ID:bigint,Audit_id:bigint,IUD_Type", "7,1,I", "8,2,U");

            // The details for 8, then all logged ids.
            var (status, body) = Call("get_WEM_Log_Details", "<selectedID>8</selectedID>");
            var (idsStatus, ids) = Call("get_WEM_Log_Details_ID", "");

            Assert.True(200 == (int)status, body);
            Assert.True(200 == (int)idsStatus, ids);
            XNamespace a = Wf;
            // Mapping 8 returns only its U entry. The id list returns 7 and 8.
            Assert.Equal(new[] { "U" }, XDocument.Parse(body).Descendants(a + "IUD_Type").Select(e => e.Value).ToArray());
            Assert.Equal(new[] { "7", "8" }, XDocument.Parse(ids).Descendants(a + "WEM_ID").Select(e => e.Value).ToArray());
        }

        [Fact]
        public void get_Log_tables_AnswersTheAuditRowsOfAnyOtherTableAsADataSet()
        {
            // Two audit rows, for ids 3 and 4.
            _b.Rows("Access_type_Log", "Audit_id:int,AT_id,AT_Code", "2,3,RFQ", "1,4,RFS");

            // The log table, its id column and id 3 are named.
            var (status, body) = Call("get_Log_tables", "<tableName>Access_type_Log</tableName><tableIdHeader>AT_id</tableIdHeader><selectedId>3</selectedId>");

            Assert.True(200 == (int)status, body);
            // The result is a serialized DataSet read as text, so it is searched with string
            // checks.
            string ds = XDocument.Parse(body).Descendants(XName.Get("get_Log_tablesResult", "http://tempuri.org/")).Single().Value;
            Assert.Contains("<AT_Code>RFQ</AT_Code>", ds);
            Assert.DoesNotContain("RFS", ds);
            // Only id 3's row comes back. The table and column go in brackets with NOLOCK.
            Assert.Contains("[Access_type_Log] WITH (NOLOCK) WHERE [AT_id] ='3'", Sql());
        }

        [Fact]
        public void get_uniqueID_Log_Tables_AnswersTheLoggedWorkflowTypes()
        {
            // One logged type with its label column.
            _b.Rows("Workflow_Type_Master_Log", "column1,WTM_ID:int", "FX Deals {4},4");

            var (status, body) = Call("get_uniqueID_Log_Tables", "<tableName>Workflow_Type_Master_Log</tableName><idHeaderColumn>WTM_ID</idHeaderColumn>");

            Assert.True(200 == (int)status, body);
            // The label must come back inside the DataSet text.
            Assert.Contains("<column1>FX Deals {4}</column1>", XDocument.Parse(body).Descendants(XName.Get("get_uniqueID_Log_TablesResult", "http://tempuri.org/")).Single().Value);
        }

        [Fact]
        public void get_WorkflowQueueStatistics_CallsTheProcedureWhereItStands()
        {
            // The procedure name is seeded as an existing object.
            _b.Rows("objects", "name", "USP_WF_GetWorkflowQueueStatisticsData");
            // The procedure's result is a queue with a count.
            _b.Rows("USP_WF_GetWorkflowQueueStatisticsData", "WTM_ID:int,QM_Name,Count:int", "4,Approval,6");

            var (status, body) = Call("get_WorkflowQueueStatistics", "<fromDate>01-Jan-2026</fromDate><toDate>31-Jan-2026</toDate><userGroup>ops1</userGroup>"
                + "<entityID>2</entityID><searchText>FX</searchText><refSearchText>R1</refSearchText>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("QM_Name>Approval<", body);
            Assert.Contains("Count>6<", body);
            // The login, entity and search texts are bound.
            Assert.Contains("@loginId=ops1 @entityId=2 @searchText=FX @refSearchText=R1", Sql());
        }

        [Fact]
        public void WorkflowQueueStatisticsPermissions_CountTheLoginsGroupsForTheWorkflowAndItsQueue()
        {
            // Login ops1 is mapped to workflow 4.
            _b.Rows("Workflow_Usergroup_Map", "L_Id,WorkflowID:int", "ops1,4", "ops2,5");
            // Login ops1 is a group member of queue 15.
            _b.Rows("Queue_User_Group", "L_Id,QUG_Queue_ID:int", "ops1,15");

            // The workflow count is 1. The queue count is 1 for queue 15 with workflow 4, and 0
            // for queue 16 or for workflow 5.
            Assert.Contains("get_WorkflowQueueStatistics_WFPermissionsResult>1<", Call("get_WorkflowQueueStatistics_WFPermissions", "<loginID>ops1</loginID><workflowID>4</workflowID>").Body);
            Assert.Contains("get_WorkflowQueueStatistics_Queue_PermissionsResult>1<", Call("get_WorkflowQueueStatistics_Queue_Permissions", "<loginID>ops1</loginID><queueID>15</queueID><workflowID>4</workflowID>").Body);
            Assert.Contains("get_WorkflowQueueStatistics_Queue_PermissionsResult>0<", Call("get_WorkflowQueueStatistics_Queue_Permissions", "<loginID>ops1</loginID><queueID>16</queueID><workflowID>4</workflowID>").Body);
            Assert.Contains("get_WorkflowQueueStatistics_Queue_PermissionsResult>0<", Call("get_WorkflowQueueStatistics_Queue_Permissions", "<loginID>ops1</loginID><queueID>15</queueID><workflowID>5</workflowID>").Body);
        }

        [Fact]
        public void GetSearchedRef_AnswersTheQueuesHoldingTheReference()
        {
            // One queue row holding the reference.
            _b.Rows("QueueMaster", "WTM_ID:int,WTM_Title,QM_ID:int,QM_Name,Count:int", "4,FX Deals(3),15,Approval,1");

            // "FX'1" holds a single quote.
            var (status, body) = Call("GetSearchedRef", "<refNo>FX'1</refNo>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("WTM_Title>FX Deals(3)<", body);
            // The quote must be doubled inside the written LIKE pattern.
            Assert.Contains("TI_DealNo like '%FX''1%'", Sql());
        }

        [Fact]
        public void getFromDateOffset_AnswersTheOffsetsOrNullWhereNoneStand()
        {
            // Before seeding, no Data_Value comes back.
            Assert.DoesNotContain("Data_Value", Call("getFromDateOffset", "").Body);
            // One offset row and one other row.
            _b.Rows("Common_Data", "Data_Type,Data_Value,Misc1", "WF_NavigatorFromDateOffset,-7,1", "Other,-1,2");

            var (status, body) = Call("getFromDateOffset", "");

            Assert.True(200 == (int)status, body);
            // Only the offset row's value, -7, comes back.
            Assert.Equal(new[] { "-7" }, XDocument.Parse(body).Descendants(XName.Get("Data_Value", Wf)).Select(e => e.Value).ToArray());
        }
    

        private static string Wsm(int id, string key, string level = "Entity")
        {
            // Builds one sequence entry for workflow 4 with priority 1 and rank 2. The id, key and
            // level vary.
            return "<a:Workflow_Sequence_Master><a:WSM_Display_Priority>1</a:WSM_Display_Priority><a:WSM_Id>" + id + "</a:WSM_Id><a:WSM_Selection_key>" + key
                + "</a:WSM_Selection_key><a:WSM_Selection_level>" + level + "</a:WSM_Selection_level><a:WSM_Selection_rank>2</a:WSM_Selection_rank><a:WSM_WTM_ID>4</a:WSM_WTM_ID></a:Workflow_Sequence_Master>";
        }

        /// <summary>getWorkflowSequenceMasterData, getWorkflowSequenceMasterData_ALL, GetWorkflowNames, getWSSWorkflowNames: the rows of their procedure or table.</summary>
        [Fact]
        public void WorkflowSequenceLists_AnswerTheirRows()
        {
            // One row from the procedure and two from the table.
            _b.Rows("USP_GetWorkflowSequenceMaster", "WSM_Id:int,WSM_Selection_key", "5,SG");
            _b.Rows("Workflow_Sequenece_Master", "WSM_Id:int,WSM_Selection_key", "5,SG", "6,HK");
            _b.Rows("Workflow_Type_Master", "WTM_ID:int,WTM_Code,WTM_Title", "4,FXD,FX Deals", "5,BND,Bonds");

            // The procedure gets @workflowId. The _ALL call returns both table rows.
            Assert.Contains("WSM_Selection_key>SG<", Call("getWorkflowSequenceMasterData", "<workflowId>4</workflowId>").Body);
            Assert.Contains("@workflowId=4", Sql());
            Assert.Equal(2, XDocument.Parse(Call("getWorkflowSequenceMasterData_ALL", "").Body).Descendants(XName.Get("WSM_Id", Wf)).Count());
            Assert.Contains("WTM_Code>BND<", Call("GetWorkflowNames", "").Body);
            // Only workflow 5's title may come back.
            string wss = Call("getWSSWorkflowNames", "<wtmid>5</wtmid>").Body;
            Assert.Contains("WTM_Title>Bonds<", wss);
            Assert.DoesNotContain("FX Deals", wss);
        }

        [Fact]
        public void getWorkflowSequenceMasterData_Checker_AsksForThePendingRequestsOfTheWorkflow()
        {
            // One pending request, 9, reading "SG -> HK".
            _b.Rows("Workflow_Sequenece_Master_Checker", "WSM_Checker_ID:int,WSM_ID:int,WSM_Action,WSM_Selection_key", "9,5,Update,SG -> HK");

            var (status, body) = Call("getWorkflowSequenceMasterData_Checker", "<workflowId>4</workflowId><mode>Checker</mode>");

            Assert.True(200 == (int)status, body);
            // The > is escaped, and workflow 4 is filtered.
            Assert.Contains("WSM_Selection_key>SG -&gt; HK<", body);
            Assert.Contains("WHERE C.WSM_WTM_ID = 4 AND (C.WSM_VerifiedYN = 'N'", Sql());
            // Workflow 0 drops the workflow filter, leaving "WHERE 1 = 1".
            Call("getWorkflowSequenceMasterData_Checker", "<workflowId>0</workflowId><mode>Checker</mode>");
            Assert.Contains("WHERE 1 = 1 AND (C.WSM_VerifiedYN = 'N'", Sql());
        }

        [Fact]
        public void SetWorkflowSequenceSetting_Checker_RecordsAnUpdateRequestForAStoredSequence()
        {
            // Sequence 5 stores Entity SG for workflow 4.
            _b.Rows("Workflow_Sequenece_Master", "WSM_Id:int,WSM_Selection_level,WSM_Selection_key,WSM_WTM_ID:int", "5,Entity,SG,4");

            // Edit mode for sequence 5 with key HK.
            var (status, body) = Call("SetWorkflowSequenceSetting_Checker", "<arr xmlns:a=\"" + Wf + "\">" + Wsm(5, "HK") + "</arr><mode>Edit</mode><user>maker1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SetWorkflowSequenceSetting_CheckerResult>true<", body);
            // An Update request binds the fields and empty reviewer logins.
            Assert.Contains("@WSM_Id=5 @WSM_Display_Priority=1 @WSM_VerifiedYN=N @WSM_Verified_By= @WSM_Rejected_By= @WSM_Deleted_By= @WSM_Action=Update @WSM_Requested_By=maker1", Sql());
        }

        [Fact]
        public void VerifyRejectWSMData_VerifyInsertsANewSequenceThenMarksTheRequest()
        {
            // Request 9 has an empty WSM_Id, so it is new.
            _b.Rows("Workflow_Sequenece_Master_Checker", "WSM_Checker_ID:int,WSM_Id:int,WSM_Selection_rank:int,WSM_Selection_key,WSM_Selection_level,WSM_WTM_ID:int", "9,,2,SG,Entity,4");

            var (status, body) = Call("VerifyRejectWSMData", "<CheckerId>9</CheckerId><actionName>Verify</actionName><user>chk1</user>");

            // The new sequence is inserted with the request's fields, and request 9 is marked
            // verified by chk1.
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
            // Entity SG for workflow 4 is stored.
            _b.Rows("Workflow_Sequenece_Master", "WSM_Id:int,WSM_Selection_level,WSM_Selection_key,WSM_WTM_ID:int", "5,Entity,SG,4");

            // HK is new and is saved. SG duplicates the stored sequence and is refused.
            Assert.Contains("SetWorkflowSequenceSettingResult>true<", Call("SetWorkflowSequenceSetting", "<arr xmlns:a=\"" + Wf + "\">" + Wsm(0, "HK") + "</arr>").Body);
            Assert.Contains("SetWorkflowSequenceSettingResult>false<", Call("SetWorkflowSequenceSetting", "<arr xmlns:a=\"" + Wf + "\">" + Wsm(0, "SG") + "</arr>").Body);
            // Only one INSERT across both calls.
            Assert.Single(Regex.Matches(Sql(), "INSERT INTO"));
        }

        [Fact]
        public void DeleteWorkflowSequenceSetting_DeletesTheSequenceAndItsSettings()
        {
            // The settings of sequence 5 are deleted by bound id.
            var (status, body) = Call("DeleteWorkflowSequenceSetting", "<WSM_Id>5</WSM_Id>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteWorkflowSequenceSettingResult>true<", body);
            Assert.Contains("WHERE WSS_WSM_ID = @WSM_Id @WSM_Id=5", Sql());
        }

        [Fact]
        public void GetAllUsersWSS_AnswersTheListOfTheSelectionLevel()
        {
            // Ops is mapped to FXD and Sales to BND.
            _b.Rows("Workflow_Usergroup_Map", "Usergrp,WorkflowID", "Ops,FXD", "Sales,BND");
            // One entity is seeded.
            _b.Rows("Entity_Master", "entity_name", "London");

            // Level UserGroup returns FXD's groups. Level Entity returns the entities.
            string groups = Call("GetAllUsersWSS", "<WorkflowCode>FXD</WorkflowCode><selection_level>UserGroup</selection_level>").Body;
            Assert.Contains("Usergrp>Ops<", groups);
            Assert.DoesNotContain("Sales", groups);
            Assert.Contains("entity_name>London<", Call("GetAllUsersWSS", "<WorkflowCode>FXD</WorkflowCode><selection_level>Entity</selection_level>").Body);
        }
    

        [Fact]
        public void InsertUpdateWorkflowSequenceSettings_PassesTheFilterFlagWhereTheProcedureTakesSix()
        {
            // The setting fields with filter flag Y.
            string call = "<column_name>Amount</column_name><display_Priority>3</display_Priority><wtm_Id>4</wtm_Id><selection_Key>SG</selection_Key>"
                + "<selection_Level>Entity</selection_Level><use_as_filter>Y</use_as_filter>";
            // Five PARAMETERS rows make the procedure take five arguments.
            _b.Rows("PARAMETERS", "SPECIFIC_SCHEMA,SPECIFIC_NAME", "dbo,USP_InsertUpdateWorkflowSequenceSettings", "dbo,USP_InsertUpdateWorkflowSequenceSettings",
                "dbo,USP_InsertUpdateWorkflowSequenceSettings", "dbo,USP_InsertUpdateWorkflowSequenceSettings", "dbo,USP_InsertUpdateWorkflowSequenceSettings");

            Assert.Contains("InsertUpdateWorkflowSequenceSettingsResult>true<", Call("InsertUpdateWorkflowSequenceSettings", call).Body);
            // Six rows (not counting USP_Other) make it take six.
            _b.Rows("PARAMETERS", "SPECIFIC_SCHEMA,SPECIFIC_NAME", "dbo,USP_InsertUpdateWorkflowSequenceSettings", "dbo,USP_InsertUpdateWorkflowSequenceSettings", "dbo,USP_InsertUpdateWorkflowSequenceSettings",
                "dbo,USP_InsertUpdateWorkflowSequenceSettings", "dbo,USP_InsertUpdateWorkflowSequenceSettings", "dbo,USP_InsertUpdateWorkflowSequenceSettings", "dbo,USP_Other");
            Assert.Contains("InsertUpdateWorkflowSequenceSettingsResult>true<", Call("InsertUpdateWorkflowSequenceSettings", call).Body);

            // Lines start with "EXEC" once collapsed.
            var execs = Sql().Split('\n').Where(l => l.StartsWith("EXEC USP_InsertUpdateWorkflowSequenceSettings")).ToArray();
            Assert.Equal(2, execs.Length);
            // Five arguments leave out the filter flag. Six pass @UseAsFilterYN=Y.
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
            // The procedure's rows are seeded under its name, with a value unique to the
            // operation.
            _b.Rows(procedure, column, "R-" + op);

            var (status, answer) = Call(op, body);

            Assert.True(200 == (int)status, answer);
            Assert.Contains(column + ">R-" + op + "<", answer);
            // Trim drops the trailing space when there are no arguments, so the EXEC text ends
            // right before " =>".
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
            // The table is seeded with a value unique to the operation.
            _b.Rows(table, column, "R-" + op);

            var (status, answer) = Call(op, body);

            Assert.True(200 == (int)status, answer);
            // The seeded value must come back under the column name.
            Assert.Contains(column + ">R-" + op + "<", answer);
        }

        [Fact]
        public void getWorkflowBlotterMetaData_WSS_AnswersOnlyTheActiveColumnsOfTheWorkflow()
        {
            // Trade is active and Old is not.
            _b.Rows("Workflow_Blotter_Metadata", "WBM_Blotter_Header,WBM_Active_YN", "Trade,Y", "Old,N");

            var (status, body) = Call("getWorkflowBlotterMetaData_WSS", "<workflowId>4</workflowId><Selection_level>Entity</Selection_level>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("WBM_Blotter_Header>Trade<", body);
            // Only the active column may come back.
            Assert.DoesNotContain(">Old<", body);
        }

        [Fact]
        public void GetUserId_AnswersTheUserOfTheLogin()
        {
            // Logins ops1 and ops2 belong to users U7 and U8.
            _b.Rows("Login", "U_Id,L_Id", "U7,ops1", "U8,ops2");

            // An unknown login gives an empty result. Replace turns a self-closing element into an
            // empty pair so one check covers both forms.
            Assert.Contains("GetUserIdResult>U8<", Call("GetUserId", "<LoginID>ops2</LoginID>").Body);
            Assert.Contains("GetUserIdResult><", Call("GetUserId", "<LoginID>ops9</LoginID>").Body.Replace("GetUserIdResult/>", "GetUserIdResult><"));
        }

        [Fact]
        public void Update_User_Access_Log_PassesTheEntryToItsProcedure()
        {
            // One access entry: template 12, workflow 4, page Blotter, user ops1.
            var (status, body) = Call("Update_User_Access_Log", "<wfam xmlns:a=\"" + Wf + "\"><a:Action_At>05-Jan-2026</a:Action_At><a:UAL_ID2>12</a:UAL_ID2><a:UAL_ID3>4</a:UAL_ID3>"
                + "<a:UAL_ID4>Blotter</a:UAL_ID4><a:User_ID>ops1</a:User_ID></wfam>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Update_User_Access_LogResult>true<", body);
            // The entry's fields go to the procedure as named arguments.
            Assert.Contains("EXEC USP_WFUpdateUserAccessLog @templateID=12 @workflowID=4 @page=Blotter @UserID=ops1 @Action_At=05-Jan-2026", Sql());
        }

        [Fact]
        public void SetWBPelriVoData_PassesThePathsAndExpressionsToItsProcedure()
        {
            // Button 9's paths and expressions.
            var (status, body) = Call("SetWBPelriVoData", "<WbId>9</WbId><successpath>ok</successpath><failPath>ko</failPath><initExpression>i</initExpression>"
                + "<pathExpression>p</pathExpression><outputExpression>o</outputExpression>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SetWBPelriVoDataResult>true<", body);
            // Each value is passed to its named argument in order.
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
            // Row R1 and column C1 are mapped on workflow 4 by ops1. The page code picks the
            // procedure.
            var (status, body) = Call("MapUnmap", "<workflowId>4</workflowId><pageIdentifier>" + page + "</pageIdentifier><operation>MAP</operation><user>ops1</user>"
                + "<rowIdentifier>R1</rowIdentifier><columnIdentifier>C1</columnIdentifier>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("MapUnmapResult>true<", body);
            // Each page's EXEC line names its procedure and arguments.
            Assert.Contains(exec, Sql());
        }

        [Fact]
        public void WorkflowExportScripts_NamesTheThreeScriptFilesOfTheWorkflow()
        {
            // Script sets 1 and 2.
            _b.Rows("USP_CreateWorkflowSetupScripts_SP_FUNCTIONS", "Script", "<?xCREATE PROC P1 AS SELECT 1?>");
            // Set 2's script is split over two rows.
            _b.Rows("USP_CreateWorkflowSetupScripts_SP_FUNCTIONS.2", "Script", "CREATE FUNCTION F1", "() RETURNS INT");

            var (status, body) = Call("WorkflowExportScripts", "<workflowCode>FXD</workflowCode>");

            Assert.True(200 == (int)status, body);
            // The dictionary items are read as key and value.
            var files = XDocument.Parse(body).Descendants().Where(e => e.Name.LocalName == "KeyValueOfstringstring")
                .ToDictionary(e => e.Elements().First().Value, e => e.Elements().Last().Value);
            // Set 1 becomes the stored procedure file with its markers removed, and set 2 becomes
            // the function file joined from its rows. The data script is empty, and DB_Response
            // reports success.
            Assert.Equal("CREATE PROC P1 AS SELECT 1", files["\\Stored Procedure_Step3\\FXD_SP1.sql"]);
            Assert.Equal("CREATE FUNCTION F1() RETURNS INT", files["\\Function_Step1\\FXD_SP2.sql"]);
            Assert.Equal("", files["\\Data script_Step2\\FXD.sql"]);
            Assert.Equal("Db_Successful", files["DB_Response"]);
        }
    

        // SetupWorkflow_MultiEdit: iudQBAdetails_multiDelete .. SaveButtonDetailsWFB_Checker_MultiEdit

        [Fact]
        public void iudQBAdetails_multiDelete_DeletesEachActionAndCountsTheDeleted()
        {
            // Only action 21 is stored.
            _b.Rows("Queue_Background_Actions", "QBA_ID:int", "21");

            // Actions 21 and 0 are deleted, and only 21 is counted and audited.
            var (status, body) = MultiEdit("iudQBAdetails_multiDelete", "<qbaDetailslist xmlns:a=\"" + Wf + "\">" + Qba(21, 5, 9) + Qba(0, 6, 9) + "</qbaDetailslist><user>maker1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("iudQBAdetails_multiDeleteResult>1<", body);
            Assert.Contains("@tableUniColumnValueChanged=21 @IUD_Type=D", Sql());
        }

        [Fact]
        public void iudQBAdetails_Checker_multiDelete_CountsTheWholeListOnceRecorded()
        {
            // Both delete requests are recorded, giving a count of 2.
            var (status, body) = MultiEdit("iudQBAdetails_Checker_multiDelete", "<qbaDetailslist xmlns:a=\"" + Wf + "\">" + Qba(21, 5, 9) + Qba(22, 6, 9) + "</qbaDetailslist><user>maker1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("iudQBAdetails_Checker_multiDeleteResult>2<", body);
            Assert.Equal(2, Sql().Split('\n').Count(l => l.Contains("@QBA_Action=Delete")));
        }

        [Fact]
        public void iudQBAdetails_Checker_multiEdit_RecordsAnUpdateForAStoredActionAndAnInsertForANewOne()
        {
            // Action 21 is stored.
            _b.Rows("Queue_Background_Actions", "QBA_ID:int", "21");

            // 21 is recorded as an Update, and 0 as an Insert with an empty @QBA_ID.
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
            // Mappings 7 and 8 are stored.
            _b.Rows("Workflow_Entity_Mapping", "WEM_ID:int", "7", "8");

            // Both mappings are deleted by bound id and counted.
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
            // Entity SG for workflow 4 is stored.
            _b.Rows("Workflow_Sequenece_Master", "WSM_Id:int,WSM_Selection_level,WSM_Selection_key,WSM_WTM_ID:int", "5,Entity,SG,4");

            // HK is saved and SG is refused, so the count is 1 with one INSERT.
            var (status, body) = MultiEdit("SetWorkflowSequenceSetting_multiEdit", "<arr xmlns:a=\"" + Wf + "\">" + Wsm(0, "HK") + Wsm(0, "SG") + "</arr>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SetWorkflowSequenceSetting_multiEditResult>1<", body);
            Assert.Contains("@WSM_Selection_key=HK", Sql().Split('\n').Single(l => l.Contains("INSERT INTO")));
        }
    

        [Fact]
        public void InsertUpdateWorkflowSequenceSettings_MultiEdit_PassesEachSettingToTheProcedureAndCountsThem()
        {
            // One setting template. The column and priority vary.
            string setting = "<a:Workflow_Sequence_Master_MultiEdit><a:column_name>{0}</a:column_name><a:display_Priority>{1}</a:display_Priority><a:selection_Key>SG</a:selection_Key>"
                + "<a:selection_Level>Entity</a:selection_Level><a:use_as_filter>Y</a:use_as_filter><a:wtm_Id>4</a:wtm_Id></a:Workflow_Sequence_Master_MultiEdit>";

            // Two settings go to the procedure without the filter flag, giving a count of 2.
            var (status, body) = MultiEdit("InsertUpdateWorkflowSequenceSettings_MultiEdit", "<Workflow_Sequence_Master_MultiEdit xmlns:a=\"" + Wf + "\">"
                + string.Format(setting, "Amount", 1) + string.Format(setting, "Ccy", 2) + "</Workflow_Sequence_Master_MultiEdit>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertUpdateWorkflowSequenceSettings_MultiEditResult>2<", body);
            Assert.Contains("EXEC USP_InsertUpdateWorkflowSequenceSettings @WBM_Column_Name=Ccy @Display_Priority=2 @WTM_Id=4 @Selection_Key=SG @Selection_Level=Entity =>", Sql());
        }

        [Fact]
        public void SetWorkflowSequenceSetting_Checker_MultiEdit_IsTrueOnlyWhenEveryRequestIsRecorded()
        {
            // Entity SG for workflow 4 is stored.
            _b.Rows("Workflow_Sequenece_Master", "WSM_Id:int,WSM_Selection_level,WSM_Selection_key,WSM_WTM_ID:int", "5,Entity,SG,4");

            // HK and TK are both recorded, so the result is true.
            Assert.Contains("SetWorkflowSequenceSetting_Checker_MultiEditResult>true<", MultiEdit("SetWorkflowSequenceSetting_Checker_MultiEdit",
                "<arr xmlns:a=\"" + Wf + "\">" + Wsm(0, "HK") + Wsm(0, "TK") + "</arr><mode>Add</mode><user>maker1</user>").Body);
            // SG duplicates the stored sequence, so the result is false.
            Assert.Contains("SetWorkflowSequenceSetting_Checker_MultiEditResult>false<", MultiEdit("SetWorkflowSequenceSetting_Checker_MultiEdit",
                "<arr xmlns:a=\"" + Wf + "\">" + Wsm(0, "HK") + Wsm(0, "SG") + "</arr><mode>Add</mode><user>maker1</user>").Body);
            // Three Insert requests in all, so HK of the second call is still recorded.
            Assert.Equal(3, Sql().Split('\n').Count(l => l.Contains("@WSM_Action=Insert @WSM_Requested_By=maker1")));
        }

        [Fact]
        public void iudWEMdetails_Checker_MultiEdit_RecordsTheInsertRequest()
        {
            // One new mapping in INSERT mode.
            var (status, body) = MultiEdit("iudWEMdetails_Checker_MultiEdit", "<wemDetailslist xmlns:a=\"" + Wf + "\">" + Wem(0, 3, 2) + "</wemDetailslist><dbMode>INSERT</dbMode><user>maker1</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("iudWEMdetails_Checker_MultiEditResult>true<", body);
            // The request binds the mapping, both logins and the unverified flag.
            Assert.Contains("'INSERT',@WEM_Requested_By ) @workflowid=3 @entityid=2 @priority=2 @createdBy=maker1 @updatedBy=maker1 @WEM_VerifiedYN=N @WEM_Requested_By=maker1", Sql());
        }
    

        private static string WfType(int id, string code)
        {
            // Builds one type entry with super type FX, display sequence 3 and the dashboard and
            // button flags. The title is the code plus " deals".
            return "<a:WFTypeMaster><a:ShowButtonsOnWorkflow>Y</a:ShowButtonsOnWorkflow><a:ShowOnDashBoard>N</a:ShowOnDashBoard><a:WTM_ActiveYN>Y</a:WTM_ActiveYN><a:WTM_Code>" + code
                + "</a:WTM_Code><a:WTM_Display_seqence>3</a:WTM_Display_seqence><a:WTM_ID>" + id + "</a:WTM_ID><a:WTM_NAME>" + code + " deals</a:WTM_NAME><a:superType>FX</a:superType></a:WFTypeMaster>";
        }

        [Fact]
        public void SaveWFTypeData_MultiEdit_InsertsEachTypeWithItsPartnersColumnWhereItStandsAndAuditsIt()
        {
            // The partner column is found.
            _b.Rows("columns", "Found:int", "1");
            // FXD has id 11 and BND has id 12.
            _b.Rows("Workflow_Type_Master", "WTM_ID:int,WTM_Code", "11,FXD", "12,BND");

            // Two new types are inserted and counted.
            var (status, body) = MultiEdit("SaveWFTypeData_MultiEdit", "<arr xmlns:a=\"" + Wf + "\">" + WfType(0, "FXD") + WfType(0, "BND") + "</arr><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveWFTypeData_MultiEditResult>2<", body);
            string sql = Sql();
            // The insert lists the partner column. BND's values come in order, and its audit
            // reports 12.
            Assert.Contains("WTM_Display_seqence ,WTM_Partner_Workflows", sql);
            Assert.Contains("'BND' ,N'BND deals' ,'Y' ,GETDATE() ,'FX' ,'maker1' ,'N' ,'Y' ,'3'", sql);
            Assert.Contains("@tableUniColumnValueChanged=12 @IUD_Type=I", sql);
        }

        [Fact]
        public void UpdateWFTypeData_MultiEdit_UpdatesEachTypeAuditingItBeforeAndAfter()
        {
            // Type 11 is updated.
            var (status, body) = MultiEdit("UpdateWFTypeData_MultiEdit", "<arr xmlns:a=\"" + Wf + "\">" + WfType(11, "FXD") + "</arr><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("UpdateWFTypeData_MultiEditResult>1<", body);
            string sql = Sql();
            // The update sets code and title by id 11, and the type is audited before (O) and
            // after (N).
            Assert.Contains("WTM_Code= 'FXD' ,WTM_Title = N'FXD deals'", sql);
            Assert.Contains("WHERE WTM_ID in('11')", sql);
            Assert.Contains("@tableUniColumnValueChanged=11 @IUD_Type=U @old_new_flag=O", sql);
            Assert.Contains("@tableUniColumnValueChanged=11 @IUD_Type=U @old_new_flag=N", sql);
        }

        [Fact]
        public void SaveWFTypeData_Checker_MultiEdit_RecordsAnInsertRequestForEachType()
        {
            // Two new types are recorded as Insert requests.
            var (status, body) = MultiEdit("SaveWFTypeData_Checker_MultiEdit", "<arr xmlns:a=\"" + Wf + "\">" + WfType(0, "FXD") + WfType(0, "BND") + "</arr><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveWFTypeData_Checker_MultiEditResult>2<", body);
            // Two requests are expected, and the second is BND's.
            var requests = Sql().Split('\n').Where(l => l.Contains("Workflow_Type_Master_Checker")).ToArray();
            Assert.Equal(2, requests.Length);
            Assert.Contains("'BND' ,N'BND deals'", requests[1]);
            Assert.Contains(", 'Insert' ,'maker1' )", requests[1]);
        }

        [Fact]
        public void UpdateWFTypeData_Checker_MultiEdit_RecordsAnUpdateRequestForTheType()
        {
            // Type 11 is recorded as an Update request.
            var (status, body) = MultiEdit("UpdateWFTypeData_Checker_MultiEdit", "<arr xmlns:a=\"" + Wf + "\">" + WfType(11, "FXD") + "</arr><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("UpdateWFTypeData_Checker_MultiEditResult>1<", body);
            // The request carries id 11 and the unverified flag.
            string request = Sql().Split('\n').Single(l => l.Contains("Workflow_Type_Master_Checker"));
            Assert.Contains(",'11' , 'N'", request);
            Assert.Contains("'Update'", request);
        }
    

        [Fact]
        public void DeleteQueue_MultiEdit_DeletesTheQueuesInOneBatchAuditingTheFirst()
        {
            // Queues 15 and 16 are deleted.
            var (status, body) = MultiEdit("DeleteQueue_MultiEdit", "<I_FillStruAddQueue xmlns:a=\"" + Wf + "\"><a:AddQueueInput><a:strQId>15</a:strQId></a:AddQueueInput>"
                + "<a:AddQueueInput><a:strQId>16</a:strQId></a:AddQueueInput></I_FillStruAddQueue><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteQueue_MultiEditResult>true<", body);
            string sql = Sql();
            // Both deletes are in one batch, and only 15 is audited, with O and maker1.
            Assert.Contains("Where QM_Id = '15' Delete from PelroRioCommon..QueueMaster", sql);
            Assert.Contains("Where QM_Id = '16'", sql);
            Assert.Contains("@tableUniColumnValueChanged=15 @IUD_Type=D @old_new_flag=O @actionby=maker1", sql);
        }

        [Fact]
        public void DeleteButtons_Checker_MultiEdit_RecordsADeleteRequestForEachButton()
        {
            // Buttons 9 and 10 are recorded for deletion.
            var (status, body) = MultiEdit("DeleteButtons_Checker_MultiEdit", "<buttonmaster xmlns:a=\"" + Wf + "\"><a:ButtonMaster><a:WBCaption>Approve</a:WBCaption><a:WFBID>9</a:WFBID></a:ButtonMaster>"
                + "<a:ButtonMaster><a:WBCaption>Reject</a:WBCaption><a:WFBID>10</a:WFBID></a:ButtonMaster></buttonmaster><WFId>4</WFId><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteButtons_Checker_MultiEditResult>true<", body);
            // Two requests are expected, and the second carries '10', 'Reject' and DELETE.
            var requests = Sql().Split('\n').Where(l => l.Contains("Workflow_Buttons_Checker")).ToArray();
            Assert.Equal(2, requests.Length);
            Assert.Contains("VALUES( '10' ,'Reject'", requests[1]);
            Assert.Contains(",'DELETE' ,'' ,'maker1'", requests[1]);
        }
    

        [Fact]
        public void SaveButtonDetailsWFB_MultiEdit_InsertsEachNewButtonAndAuditsItsId()
        {
            // Approve is 31 and Reject is 32 on workflow 4. Reject is 33 on workflow 5.
            _b.Rows("Workflow_Buttons", "WB_ID:int,WB_Caption,WB_WorkFlow_Type_ID", "31,Approve,4", "32,Reject,4", "33,Reject,5");
            // One new-button template for workflow 4. Only the caption varies.
            string button = "<a:ButtonMaster><a:WBCaption>{0}</a:WBCaption><a:WBWorkFlowTypeID>4</a:WBWorkFlowTypeID><a:WFBID>0</a:WFBID></a:ButtonMaster>";

            // Both buttons are inserted and counted.
            var (status, body) = MultiEdit("SaveButtonDetailsWFB_MultiEdit", "<buttonmaster xmlns:a=\"" + Wf + "\">" + string.Format(button, "Approve") + string.Format(button, "Reject")
                + "</buttonmaster><WFId>4</WFId><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveButtonDetailsWFB_MultiEditResult>2<", body);
            string sql = Sql();
            // Reject's insert, with audits 31 and 32 found by caption and workflow.
            Assert.Contains("VALUES( N'Reject' ,''", sql);
            Assert.Contains("@tableUniColumnValueChanged=31 @IUD_Type=I", sql);
            Assert.Contains("@tableUniColumnValueChanged=32 @IUD_Type=I", sql);
        }
    

        [Fact]
        public void SaveButtonDetailsWFB_Checker_MultiEdit_RecordsAnInsertRequestForANewButtonAndAnUpdateRequestForAStoredOne()
        {
            // Button template with caption and id.
            string button = "<a:ButtonMaster><a:WBCaption>{0}</a:WBCaption><a:WFBID>{1}</a:WFBID></a:ButtonMaster>";

            // An empty id is recorded as INSERT, and id 9 as UPDATE.
            var (status, body) = MultiEdit("SaveButtonDetailsWFB_Checker_MultiEdit", "<buttonmaster xmlns:a=\"" + Wf + "\">" + string.Format(button, "Approve", "")
                + string.Format(button, "Reject", "9") + "</buttonmaster><WFId>4</WFId><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveButtonDetailsWFB_Checker_MultiEditResult>true<", body);
            // Only the request lines with VALUES( are counted. They must follow list order.
            var requests = Sql().Split('\n').Where(l => l.Contains("Workflow_Buttons_Checker") && l.Contains("VALUES(")).ToArray();
            Assert.Equal(2, requests.Length);
            Assert.Contains("VALUES( 'Approve'", requests[0]);
            Assert.Contains(",'INSERT' ,'maker1'", requests[0]);
            Assert.Contains("VALUES( '9' ,'Reject'", requests[1]);
            Assert.Contains(",'UPDATE' ,'maker1'", requests[1]);
        }

        [Fact]
        public void updateMetadataRecords_MultiEdit_InsertsTheNewColumnsAndUpdatesTheStoredOnes()
        {
            // Column 21 belongs to workflow 5, and column 31 to workflow 4's Deal.
            _b.Rows("Workflow_Blotter_Metadata", "WBM_ID:int,WBM_WTM_ID:int,WBM_Workflow_SubType", "21,5,Deal", "31,4,Deal");

            // Id 0 is inserted and id 21 is updated.
            var (status, body) = MultiEdit("updateMetadataRecords_MultiEdit", Records(0, 21) + "<userId>maker1</userId><workflowId>4</workflowId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("values(4,'Deal','Deal_No'", Line("INSERT INTO PelroRioCommon..Workflow_Blotter_Metadata ("));
            Assert.Contains("WHERE WBM_ID=21;", Line("UPDATE PelroRioCommon..Workflow_Blotter_Metadata "));
            // Audits follow list order: the insert's 31, then the update's 21.
            string[] audits = _b.SqlOutput.Split('\n').Where(l => l.Contains("USP_AuditWorkflowTables")).ToArray();
            Assert.Contains("@tableUniColumnValueChanged=31 @IUD_Type=I", audits[0]);
            Assert.Contains("@tableUniColumnValueChanged=21 @IUD_Type=U", audits[1]);
        }

        [Fact]
        public void InsertQueue_MultiEdit_UpdatesEachQueueOfTheWorkflowTypeAndCountsThem()
        {
            // Queue 15 belongs to workflow 4, and queue 16 to workflow 5.
            _b.Rows("QueueMaster", "QM_Id:int,QM_workflow_Type_ID:int", "15,4", "16,5");
            // Rename template. The id sets the name as Q plus the id.
            string q = "<a:AddQueueInput><a:strQId>{0}</a:strQId><a:strQName>Q{0}</a:strQName></a:AddQueueInput>";

            // Both queues are sent for workflow 4.
            var (status, body) = MultiEdit("InsertQueue_MultiEdit", "<I_FillStruAddQueue xmlns:a=\"" + Wf + "\">" + string.Format(q, 15) + string.Format(q, 16)
                + "</I_FillStruAddQueue><strSchemeID>0</strSchemeID><intProdid>0</intProdid><intWFTypeID>4</intWFTypeID><Login>maker1</Login>");

            Assert.True(200 == (int)status, body);
            // Only queue 15 is renamed, so the count is 1. Queue 16 is skipped.
            Assert.Contains("InsertQueue_MultiEditResult>1<", body);
            Assert.Contains("WHERE QM_Id = '15'", Line("SET QM_Name = N'Q15'"));
            Assert.DoesNotContain("QM_Name = N'Q16'", _b.SqlOutput);
        }

        [Fact]
        public void InsertQueue_Checker_MultiEdit_RecordsEachQueueWithItsOwnColours()
        {
            // Queue template with code, id and name.
            string q = "<a:AddQueueInput><a:strQCode>{0}</a:strQCode><a:strQId>{1}</a:strQId><a:strQName>{0}</a:strQName></a:AddQueueInput>";

            // The colour arrays hold one value per queue: 255 and 9 for APR, 128 and 7 for STL.
            var (status, body) = MultiEdit("InsertQueue_Checker_MultiEdit", "<I_FillStruAddQueue xmlns:a=\"" + Wf + "\">" + string.Format(q, "APR", 15) + string.Format(q, "STL", 16)
                + "</I_FillStruAddQueue><strSchemeID>0</strSchemeID><intProdid>0</intProdid><intWFTypeID>4</intWFTypeID>"
                + "<QueueColourCode xmlns:c=\"" + Arrays + "\"><c:long>255</c:long><c:long>128</c:long></QueueColourCode>"
                + "<QueueForeColourCode xmlns:c=\"" + Arrays + "\"><c:long>9</c:long><c:long>7</c:long></QueueForeColourCode><Login>maker1</Login><mode>Update</mode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertQueue_Checker_MultiEditResult>true<", body);
            // Two requests are expected. Each takes the colours at its own list position, and the
            // second binds code STL.
            string[] sql = _b.SqlOutput.Split('\n').Where(l => l.Contains("INSERT INTO PelroRioCommon..QueueMaster_Checker")).ToArray();
            Assert.Equal(2, sql.Length);
            Assert.Matches("'Update'\\s+,'maker1'\\s+,255\\s+,9", sql[0]);
            Assert.Matches("'Update'\\s+,'maker1'\\s+,128\\s+,7", sql[1]);
            Assert.Contains("@QP0=STL", sql[1]);
        }

    }
}
