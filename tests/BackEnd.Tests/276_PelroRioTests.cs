/*
 * Tests for the WorkflowBlotter SOAP service of the "276_PelroRio" area, run against the shared
 * BackEndFixture. Most tests follow the same order. First they seed rows that a procedure, table
 * or view will answer, using `_b.Rows` or `_b.Settings`. Then they call an IWorkflowBlotter
 * operation through Call or Ok. Last, they check a fragment of the answer body and the SQL text
 * the fixture collected in SqlOutput. Because the class sits in the xUnit "BackEnd" collection,
 * its tests share one fixture instance and do not run in parallel with other tests of that
 * collection.
 */
using System.Linq;
using System.Net;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>276_PelroRio: the workflow blotter service (WorkflowBlotter), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class WorkflowBlotterTests
    {
        private const string Filter = "<filter xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter\"><a:Filter><a:sQueueId>Q7</a:sQueueId></a:Filter></filter>";
        /// <summary>
        /// Fixture given by the "BackEnd" collection, so seeded rows, settings and SqlOutput belong
        /// to every test of that collection.
        /// </summary>
        private readonly BackEndFixture _b;

        /// <summary>
        /// xUnit passes the collection's fixture here; the constructor only keeps it.
        /// </summary>
        public WorkflowBlotterTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Returns the HTTP status and body without asserting anything, so tests that expect a 500
        /// use this instead of Ok. The body argument is the inner XML of the operation's
        /// parameters.
        /// </summary>
        private (HttpStatusCode Status, string Body) Call(string operation, string body)
        {
            // The address is built from the area "276_PelroRio" and the service "WorkflowBlotter",
            // and every call names the contract IWorkflowBlotter.
            return _b.Soap(_b.Address("276_PelroRio", "WorkflowBlotter"), "IWorkflowBlotter", operation, body);
        }

        /// <summary>
        /// Asserts a 200 answer and returns the body for further checks.
        /// </summary>
        private string Ok(string operation, string body)
        {
            var (status, answer) = Call(operation, body);
            // The message carries the operation name and the answer, so a failing case shows the
            // fault text the service sent back.
            Assert.True(200 == (int)status, operation + ": " + answer);
            return answer;
        }

        /// <summary>
        /// The jobs that answer the rows of one procedure or table as the contract's type, by column name: the dashboard
        /// figures (getTopPayoffs ... getWorkflowQueueCounts), the token's menus and buttons, templates, child tokens, new
        /// requests, payment types, popups, custom and sequence settings, favourites, common data, tiles, the action trail.
        /// </summary>
        [Theory]
        [InlineData("getTopPayoffs", "<LoginID>ops</LoginID>", "USP_WFLGetTopPayoffs", "Template_ID,Template_Name,Total_Count", "12,Autocall,40", "Template_Name>Autocall<")]
        [InlineData("getRfqBySource", "<LoginID>ops</LoginID>", "USP_WFLGetRfqBySource", "RFQ_Source,RFQ_Source_count", "API,9", "RFQ_Source_count>9<")]
        [InlineData("getTopCurrencies", "<LoginID>ops</LoginID><TemplateID>4</TemplateID>", "USP_WFLGetTopCurrencies", "Currency,TotalCount", "USD,7", "Currency>USD<")]
        [InlineData("getTopUnderlyings", "<LoginID>ops</LoginID>", "USP_WFLGetTopUnderlyings", "Underlying,TotalCount", "AAPL,3", "Underlying>AAPL<")]
        [InlineData("getRfqsPerHour", "<LoginID>ops</LoginID><CurrentDate>2026-03-05</CurrentDate>", "USP_WFLGetRfqPerHour", "RFQCount,Hour,QM_Name", "5,14,Priced", "Hour>14<")]
        [InlineData("getRfqsPerMin", "<LoginID>ops</LoginID><CurrentDate>2026-03-05</CurrentDate>", "USP_WFLGetRfqPerMinute", "RFQCount,Minutes", "5,33", "Minutes>33<")]
        [InlineData("getRfqOrderTicketCount", "<LoginID>ops</LoginID><FromDate>2026-03-01</FromDate><ToDate>2026-03-05</ToDate>", "USP_WFLGetTotalRfqOrderTicketCount", "TotalCount,WTM_Title", "2.5,RFQ", "TotalCount>2.5<")]
        [InlineData("getFranchiseAmt", "<LoginID>ops</LoginID>", "USP_WFLGetFranchiseAmt", "FranchiseAmt,Customer", "1000,C9", "FranchiseAmt>1000<")]
        [InlineData("getClientDetails", "<LoginID>ops</LoginID>", "USP_WFLGetClientDetails", "CustomerID,CustomerName", "C9,Acme", "CustomerName>Acme<")]
        [InlineData("getStatisticsData", "<LoginID>ops</LoginID>", "USP_WFLGetStatiscticsData", "Template_ID,TotalCountMe", "3,11", "TotalCountMe>11<")]
        [InlineData("getErrorsPerHour", "<LoginID>ops</LoginID>", "USP_WFLGetErrorsPerHour", "QueueName,DateF", "Failed,13", "DateF>13<")]
        [InlineData("getTopBasketsList", "<LoginID>ops</LoginID>", "USP_WFLGetTopBasketsList", "Basket,BasketCount", "AAPL/MSFT,6", "Basket>AAPL/MSFT<")]
        [InlineData("getTopTradedBasketsList", "<LoginID>ops</LoginID>", "USP_WFLGetTopTradedBasketsList", "Basket,BasketCount", "NVDA,2", "Basket>NVDA<")]
        [InlineData("getTopTradedUnderlyings", "<LoginID>ops</LoginID>", "USP_WFLGetTopTradedUnderlyings", "Underlying,TotalCount", "TSLA,8", "TotalCount>8<")]
        [InlineData("getStatisticsData_RFQ", "<LoginID>ops</LoginID>", "USP_WFLGetStatisticsData_RFQ", "Template_Name,Counts", "FCN,21", "Counts>21<")]
        [InlineData("getWorkflowQueueCounts", "<LoginID>ops</LoginID>", "USP_WFLGetWorkflowQueueCounts", "QueueName,QueueCount", "Pending,4", "QueueCount>4<")]
        [InlineData("getLeftClickOperationurl", "<userId>ops</userId>", "USP_GetPelroRioRefNoClickExecDetails", "EXE_Name,first", "viewer.exe,R1", "first>R1<")]
        [InlineData("GetSetWFQueuesToHide", "<LoginId>ops</LoginId><Operation>GET</Operation>", "USP_WF_GetSetQueuesToHide", "QM_ID,QM_Name,QueueVisibility", "3,Pending,N", "QueueVisibility>N<")]
        [InlineData("getFavWorkflowList", "<loginId>ops</loginId>", "USP_WF_GetFavWorkflowList", "WTM_ID,WTM_Code", "5,FCN", "WTM_Code>FCN<")]
        [InlineData("pushTokenQueue", "<tokenId>ops</tokenId>", "USP_ManualTokenStateChange", "QM_ID,QM_Name", "8,Booked", "QM_Name>Booked<")]
        [InlineData("getWorkflowCustomSettings", "<Login_Id>ops</Login_Id>", "USP_WF_GetCustomSettingData", "WCS_Login_Id,WCS_Page_Size", "ops,50", "WCS_Page_Size>50<")]
        [InlineData("getWorkflowSequenceMasterData", "<workflowid>77</workflowid>", "USP_GetWorkflowSequenceMaster", "WSM_Id,WSM_Selection_key", "2,ops", "WSM_Selection_key>ops<")]
        [InlineData("GetAllProductButtons", "<LoginId>ops</LoginId>", "USP_GetAllButtonsForPelroRioRefNo", "TI_DealNo,Actions", "D1,Approve", "Actions>Approve<")]
        [InlineData("getWorkflowTemplateMapping", "<userId>ops</userId><selectedEntityId>3</selectedEntityId>", "USP_GetWorkflowsFromTemplateEntityMapping", "Id,Value", "6,Notes", "Value>Notes<")]
        [InlineData("getButtonDetail", "<userId>ops</userId>", "workflow_buttons", "WB_ID,WB_Caption,VisibleYN", "4,Approve,Y", "WB_Caption>Approve<")]
        [InlineData("getChildTokenDetails", "<parentTokenid>ops</parentTokenid>", "TOKENINSTANCE", "TI_Id,TI_DealNo", "91,D91", "TI_DealNo>D91<")]
        [InlineData("getNewRequest", "<userid>ops</userid>", "VU_NewRequestInQ", "RequestNo,L_ID", "N5,ops", "RequestNo>N5<")]
        [InlineData("getNewRequest_withoutwtmid", "<userid>ops</userid>", "VU_NewRequestInQ", "RequestNo,L_ID", "N6,ops", "RequestNo>N6<")]
        [InlineData("getPaymentTypes", "", "Tranche_event_master", "Payment_Code,Payment_Name", "CPN,Coupon", "Payment_Name>Coupon<")]
        [InlineData("PopupCheck", "<buttonID>4</buttonID>", "Workflow_Buttons", "WB_ID,Display_PopUp,PopUp_Message", "4,Y,Sure?", "PopUp_Message>Sure?<")]
        [InlineData("getQueueWFCustSettings", "<L_Id>ops</L_Id><wtm_id>5</wtm_id>", "Queue_User_Group", "QM_Name,QUG_Queue_ID", "Pending,3", "QUG_Queue_ID>3<")]
        [InlineData("GetWorkflowNames", "", "Workflow_Type_Master", "WTM_ID,WTM_Code", "5,FCN", "WTM_Code>FCN<")]
        [InlineData("getWSSWorkflowNames", "<Selection_key>ops</Selection_key><selection_level>Login</selection_level>", "Workflow_Sequenece_Master", "WSM_WTM_ID,WTM_Title", "5,Notes", "WTM_Title>Notes<")]
        [InlineData("getCustomViewData", "<wtmId>5</wtmId><loginId>ops</loginId>", "WFB_PersonalCustomViews_Settings", "PCS_ViewName,PCS_LoginId", "Mine,ops", "PCS_ViewName>Mine<")]
        [InlineData("getWfPersDateRange", "", "Common_Data", "Data_Type,Data_Value", "WF_PersDateRange,Today", "Data_Value>Today<")]
        [InlineData("getWfStatusAlertTypes", "", "Common_Data", "Data_Type,Data_Value", "WF_StatusAlertTypes,Mail", "Data_Value>Mail<")]
        [InlineData("getSearchFilterToolTip", "", "Common_Data", "Data_Type,Data_Value", "WF_SearchFilterToolTip,By deal", "Data_Value>By deal<")]
        [InlineData("checkNewReqestPopupViewExits", "", "VIEWS", "E", "exists", "Result>true<")]
        [InlineData("checkLastModified", "<tokenid>91</tokenid>", "TokenInstance", "TS_LastModified,TI_ID", "2026-03-05 10:15:00,91", "Result>2026-03-05T10:15:00<")]
        [InlineData("serverTimeStamp", "", "GETDATE", "Now", "2026-03-05 10:15:00", "Result>2026-03-05T10:15:00<")]
        [InlineData("GetProductName", "<noteMasterID>44</noteMasterID>", "TokenInstance", "TI_Name,TI_Linked_Trade_ID", "Autocall,44", "Result>Autocall<")]
        [InlineData("GetUserId", "<LoginID>ops</LoginID>", "Login", "U_Id,L_Id", "G7,ops", "Result>G7<")]
        [InlineData("GetAllUsers", "<selection_level>Entity</selection_level>", "Entity_Master", "entity_name", "HK", "entity_name>HK<")]
        [InlineData("getMenuDetails", "<tokneid>91</tokneid>", "TokenInstance", "RCA_Label,ButtonID", "Approve,5", "RCA_Label>Approve<")]
        [InlineData("getTemplateDetails", "<wtmCode>All</wtmCode>", "Template_Master", "Template_Name,Id", "FCN,3", "Template_Name>FCN<")]
        [InlineData("getQueuesforToken", "<TokenId>91</TokenId>", "QueueMaster", "QM_ID,QM_Name", "3,Pending", "QM_Name>Pending<")]
        [InlineData("getWorkflowBlotterMetaData", "<callIdentifier>All</callIdentifier>", "Workflow_Blotter_Metadata", "WBM_Target_Value,WBM_Blotter_Header", "TI_DealNo,Deal", "WBM_Blotter_Header>Deal<")]
        [InlineData("getSearchedTokensDetail", Filter + "<tokenid>NULL</tokenid><searchedValue>ABC</searchedValue>", "TokenInstance", "WTM_Code,TI_Template_ID", "FCN,12", "WTM_Code>FCN<")]
        [InlineData("GetSearchedRef", "<refNo>D1</refNo>", "Workflow_Type_Master", "WTM_ID,WTM_Title,Count", "5,Notes,2", "Count>2<")]
        [InlineData("getTileDetails", "<UserName>ops</UserName>", "WFLDashboardTiles", "ID,TileName", "1,Payoffs", "TileName>Payoffs<")]
        [InlineData("getTileUserMapping", "<UserName>ops</UserName>", "WFLDashboardUserMap", "UserName,Sequence", "ops,1|2", "Sequence>1|2<")]
        public void TheJobsOfOneQuery_AnswerItsRows(string operation, string args, string source, string header, string row, string expected)
        {
            // Seeds the source with one row under the comma-separated header. For example,
            // getTopPayoffs gets USP_WFLGetTopPayoffs with Template_ID,Template_Name,Total_Count
            // and the row 12,Autocall,40, and must then answer "Template_Name>Autocall<".
            _b.Rows(source, header, row);

            string body = Ok(operation, args);

            // The expected text is the tail of an element name, its value and the next '<', so it
            // matches whatever namespace prefix the serializer puts on the element.
            Assert.Contains(expected, body);
            // The source must appear in the SQL sent. The comparison ignores case because seeded
            // names such as "workflow_buttons" and "Workflow_Buttons" differ in case between
            // cases.
            Assert.Contains(source, _b.SqlOutput, System.StringComparison.OrdinalIgnoreCase);
        }
            /// <summary>The action trail's jobs name their tables without a database ("..Table"): the page and the reference go as parameters.</summary>
        [Theory]
        [InlineData("getDB_QBA_Execution_Trail_Details", "<pageNumber>2</pageNumber><rowsPerPage>10</rowsPerPage>", "@PageNumber=2 @RowspPage=10")]
        [InlineData("getDB_QBA_Execution_Trail_Particular_Ref_No", "<refNo>R9</refNo>", "=R9")]
        public void TheActionTrail_IsReadByPageOrReference(string operation, string args, string sent)
        {
            // Only the SQL is checked here; the answer just has to come back with a 200.
            Ok(operation, args);

            // The table is named with an empty database part, so the SQL holds
            // "..Queue_Background_Actions_Execution_trail".
            Assert.Contains("..Queue_Background_Actions_Execution_trail", _b.SqlOutput);
            // For pageNumber 2 and rowsPerPage 10 the SQL carries "@PageNumber=2 @RowspPage=10",
            // with the parameter names spelled as they are sent. A reference R9 shows up as "=R9".
            Assert.Contains(sent, _b.SqlOutput);
        }

        /// <summary>Where the database holds the procedure (sys.objects), these jobs call it instead of their own query.</summary>
        [Theory]
        [InlineData("getQueuesforToken", "<TokenId>91</TokenId>", "USP_GetQueuesforToken", "QM_ID,QM_Name", "4,Booked", "QM_Name>Booked<")]
        [InlineData("getWorkflowBlotterMetaData", "<loginid>ops</loginid><callIdentifier>All</callIdentifier>", "USP_GetBlotterColumnMetadataWSS", "WSS_Visible_YN", "N", "WSS_Visible_YN>N<")]
        [InlineData("getSearchedTokensDetail", Filter + "<tokenid>91</tokenid>", "USP_GetWorkflowBlotterSearchedData", "WTM_Code", "ELN", "WTM_Code>ELN<")]
        [InlineData("GetSearchedRef", "<refNo>D1</refNo>", "USP_WF_AdvanceSearch", "QM_Name", "Booked", "QM_Name>Booked<")]
        public void WhereTheProcedureStands_TheJobCallsIt(string operation, string args, string procedure, string header, string row, string expected)
        {
            // A row under "objects" named after the procedure is what makes the service's lookup
            // find the procedure and take that path.
            _b.Rows("objects", "name", procedure);
            // These are the rows the procedure itself then answers, and they replace the
            // operation's own query.
            _b.Rows(procedure, header, row);

            Assert.Contains(expected, Ok(operation, args));
            // The procedure must have been run with EXEC, not only looked up.
            Assert.Contains("EXEC " + procedure, _b.SqlOutput);
        }

        [Fact]
        public void getQueues_SendsTheFiltersAndAnswersNoneWithoutRows()
        {
            _b.Rows("USP_GetWorkflowBlotterQueueData", "QM_ID,QM_Name,TokenCount", "Q7,Pending,3");

            // IncludeAllDate is sent as lowercase "y", and the next assertion expects it to arrive
            // upper-cased as @IncludeAllDates=Y.
            Assert.Contains("TokenCount>3<", Ok("getQueues", Filter + "<Login>ops</Login><IncludeAllDate>y</IncludeAllDate>"));
            Assert.Contains("@IncludeAllDates=Y", _b.SqlOutput);
            // Only the SQL from @Filter onward is searched, so Q7 must travel inside the filter
            // parameter rather than anywhere else in the statement.
            Assert.Contains("Q7", _b.SqlOutput.Substring(_b.SqlOutput.IndexOf("@Filter")));
            // No rows are seeded for the archived procedure, so its result comes back as a nil
            // element rather than an empty list.
            Assert.Contains("nil=\"true\"", Ok("getQueuesArchivedData", Filter + "<Login>ops</Login>"));
            Assert.Contains("EXEC USP_GetWorkflowBlotterQueueData_Archived", _b.SqlOutput);
        }

        /// <summary>getDataFromUSP, getDataFromUSPCustomFilter, its export and the archived one: the page's rows as JSON.</summary>
        [Theory]
        [InlineData("getDataFromUSP", "", "USP_GetWorkflowBlotterData")]
        [InlineData("getDataFromUSPCustomFilter", "<I_strApplyDealCreatedByFilter> N </I_strApplyDealCreatedByFilter><IncludeAllDate>n</IncludeAllDate>", "USP_GetWorkflowBlotterData")]
        [InlineData("getDataFromUSPCustomFilterExportToExcel", "<I_strApplyDealCreatedByFilter>N</I_strApplyDealCreatedByFilter><IncludeAllDate>n</IncludeAllDate>", "USP_GetWorkflowBlotterData")]
        [InlineData("getArchivedDataFromUSPCustomFilter", "<I_strApplyDealCreatedByFilter>N</I_strApplyDealCreatedByFilter>", "USP_GetWorkflowBlotterData_Archived")]
        public void TheBlotterPage_IsAnsweredAsJson(string operation, string args, string procedure)
        {
            // The ":int" suffix types TI_ID as an integer, so the JSON renders 91 unquoted and D91
            // as a quoted string.
            _b.Rows(procedure, "TI_ID:int,TI_DealNo", "91,D91");

            // Every case shares the filter, login and paging; args only adds the options specific
            // to each operation.
            string body = Ok(operation, Filter + "<login>ops</login><rowsPerPage>50</rowsPerPage><pageNo>2</pageNo>" + args);

            // The JSON travels as text inside XML with quotes escaped as &quot;, so they are put
            // back before matching. The expected JSON is the single seeded row.
            Assert.Contains("[{\"TI_ID\":91,\"TI_DealNo\":\"D91\"}]", body.Replace("&quot;", "\""));
            Assert.Contains("EXEC " + procedure + " @Filter=", _b.SqlOutput);
            // rowsPerPage 50 and pageNo 2 reach the procedure as "@RowsPerPage=50 @PageNo=2".
            Assert.Contains("@RowsPerPage=50 @PageNo=2", _b.SqlOutput);
        }

        [Theory]
        [InlineData("MAKER", "TRUE", "true", "@AccessType=MAKER")]
        [InlineData(null, "no", "false", "@AccessType=ALL")]
        public void checkIfRightClickAllowed_AsksTheProcedureWithTheUsersAccessType(string access, string allowed, string expected, string sent)
        {
            // The access row is seeded only in the MAKER case, leaving the null case with no
            // Second_Access_Control row.
            if (access != null) _b.Rows("Second_Access_Control", "AT_Code", access);
            _b.Rows("USP_CheckSecondaccessRightClick", "isallowed", allowed);

            // The token goes under the element name "tokenind", as the operation's parameter is
            // named.
            Assert.Contains("Result>" + expected + "<", Ok("checkIfRightClickAllowed", "<tokenind>91</tokenind><workflowTypeId>5</workflowTypeId><userId>ops</userId>"));
            Assert.Contains(sent, _b.SqlOutput);
        }

        [Theory]
        [InlineData("ops", "[Deal]")]
        [InlineData("ann", "NotAllowed")]
        public void getLeftClickOperationFunctionNameIfExists_NamesTheScreenOfTheUsersButton(string user, string expected)
        {
            // One button row for login ops with subtype "Deal]". For ops the answer is "[Deal]";
            // for ann, who has no row, it is "NotAllowed".
            _b.Rows("Workflow_Buttons", "WB_execution_object_subtype,L_Id", "Deal],ops");

            Assert.Contains("Result>" + expected + "<", Ok("getLeftClickOperationFunctionNameIfExists", "<workflowId>5</workflowId><userId>" + user + "</userId>"));
        }

        [Theory]
        [InlineData("Exists", "Yes", "Sure?")]
        [InlineData("Exists", "N", "")]
        [InlineData("DoesNotExists", "Yes", "NotEnabled")]
        public void ispopupPropForButtonEnabled_AnswersTheMessageOfAPopupButton(string column, string flag, string expected)
        {
            // The COLUMNS row answers the column check: "Exists" lets the button's popup columns
            // be read, while "DoesNotExists" gives NotEnabled whatever the flag.
            _b.Rows("COLUMNS", "Exists", column);
            // Button 4 with popup flag Yes or N and the message "Sure?". Flag Yes answers the
            // message, and flag N answers an empty result.
            _b.Rows("Workflow_Buttons", "WB_ID,WB_Display_PopUp_YN,WB_PopupMessage", "4," + flag + ",Sure?");

            string body = Ok("ispopupPropForButtonEnabled", "<buttonId>4</buttonId>");

            // An empty result may come back as an open and a close tag. Replacing "Result></" with
            // "Result/></" turns "<xResult></xResult>" into text holding "Result/>", so both empty
            // forms match the same check.
            Assert.Contains(expected == "" ? "Result/>" : "Result>" + expected + "<", body.Replace("Result></", "Result/></"));
        }

        [Theory]
        [InlineData("showButtonForThisWorkflowType", "YN", "n", 5, "false")]
        [InlineData("showButtonForThisWorkflowType", "YN", "", 5, "true")]
        [InlineData("showButtonForThisWorkflowType", "YN", "Y", 6, "false")]
        [InlineData("isDateFilterApplicableForWorkflow", "WTM_Apply_Date_Filter", "No", 5, "false")]
        [InlineData("isDateFilterApplicableForWorkflow", "WTM_Apply_Date_Filter", "Y", 5, "true")]
        public void TheWorkflowTypesFlags_AreReadAsYesOrNo(string operation, string column, string flag, int id, string expected)
        {
            // The column check answers "Exists", so the flag column is read from
            // Workflow_Type_Master.
            _b.Rows("columns", "Exists", "Exists");
            // Only workflow type 5 has a row. Flag "n" and "No" give false, an empty flag gives
            // true, "Y" gives true, and id 6 with no row gives false.
            _b.Rows("Workflow_Type_Master", "WTM_ID:int," + column, "5," + flag);

            // Both workflowid and workflowTypeId carry the same id, so each operation finds the
            // parameter it reads.
            Assert.Contains("Result>" + expected + "<", Ok(operation, "<workflowid>" + id + "</workflowid><workflowTypeId>" + id + "</workflowTypeId>"));
        }
            /// <summary>The writes that answer whether their statement ran: a product's new name, a favourite's or a sequence's delete, the personal settings' delete.</summary>
        [Theory]
        [InlineData("UpdateProductName", "<noteMasterID>44</noteMasterID><productName>Autocall</productName>", "EXEC USP_PELRORIO_UPDATE_PRODUCTDATA @Note_Product_Id=44 @New_ProductName=Autocall")]
        [InlineData("DeleteWorkflowCustomSetting", "<wfID>7</wfID><L_Id>ops</L_Id>", "@wfId=7 @L_Id=ops")]
        [InlineData("DeleteWorkflowSequenceSetting", "<WSM_Id>2</WSM_Id>", "..Workflow_Sequenece_Setting")]
        [InlineData("deletePersonalSetting", "<loginID>ops</loginID>", "@loginID=ops")]
        public void TheWrites_AnswerTrueOnceSent(string operation, string args, string sent)
        {
            // No rows are seeded: the answer is true once the statement has been sent, and the SQL
            // check below shows what was sent.
            Assert.Contains("Result>true<", Ok(operation, args));
            Assert.Contains(sent, _b.SqlOutput);
        }

        /// <summary>setCustomSettingView, deleteCsutomView and CheckQueueDuplicate are true when their procedure or query answers a row.</summary>
        [Theory]
        [InlineData("setCustomSettingView", "USP_WF_setCustomSettingView", "R", "1", "true")]
        [InlineData("deleteCsutomView", "USP_WF_DeleteCustomSettingView", "R", "1", "true")]
        [InlineData("deleteCsutomView", "none", "R", "1", "false")]
        [InlineData("CheckQueueDuplicate", "TokenInstance", "QI_ID_Current,TI_ID", "3,91", "true")]
        [InlineData("CheckQueueDuplicate", "TokenInstance", "QI_ID_Current,TI_ID", "4,91", "false")]
        public void TheChecks_AreTrueWithARow(string operation, string source, string header, string row, string expected)
        {
            // For deleteCsutomView the "none" source leaves its procedure without a row, so it
            // answers false. For CheckQueueDuplicate, queue 3 on token 91 matches strQueue 3 and
            // gives true, while queue 4 gives false.
            _b.Rows(source, header, row);

            // One argument set carries the parameters of all three operations; each operation
            // reads only its own.
            Assert.Contains("Result>" + expected + "<", Ok(operation, "<wtmId>5</wtmId><ViewName>Mine</ViewName><LoginId>ops</LoginId><strQueue>3</strQueue><tokenid>91</tokenid>"));
        }

        [Theory]
        [InlineData("91", "true")]
        [InlineData("92", "false")]
        public void ActiveYNCheck_IsTrueForAnInactiveDeal(string token, string expected)
        {
            // Deal 91 is seeded with Active_YNFlag N, so 91 answers true. Deal 92 has no row and
            // answers false.
            _b.Rows("note_deals", "TI_ID,Active_YNFlag", "91,N");

            Assert.Contains("Result>" + expected + "<", Ok("ActiveYNCheck", "<noteDealID>" + token + "</noteDealID>"));
        }

        [Theory]
        [InlineData("true", "USP_WFLGetRfqErrorsPerClient")]
        [InlineData("false", "USP_WFLGetTopActiveClients")]
        public void getTopActiveClients_CountsErrorsOrRfqs(string withError, string procedure)
        {
            // withError true reads USP_WFLGetRfqErrorsPerClient and false reads
            // USP_WFLGetTopActiveClients. Only the expected procedure is seeded, so a wrong choice
            // would miss the Acme row.
            _b.Rows(procedure, "Counterparty,RFQCount", "Acme,4");

            Assert.Contains("Counterparty>Acme<", Ok("getTopActiveClients", "<LoginID>ops</LoginID><withError>" + withError + "</withError>"));
        }

        [Theory]
        [InlineData("PRODUCTISSUEDATE", "USP_WFLGetProductsIssueDate")]
        [InlineData("PENDINGBOOKINGS", "USP_WFLGetPendingBookings")]
        [InlineData("Other", "USP_WFLGetWorkflowsRecentActivities")]
        public void getRecentActivities_ReadsTheProcedureOfTheTile(string tile, string procedure)
        {
            // PRODUCTISSUEDATE and PENDINGBOOKINGS each have their own procedure. Any other tile
            // name, such as "Other", reads USP_WFLGetWorkflowsRecentActivities.
            _b.Rows(procedure, "S_ID,Underlying", "9,AAPL");

            Assert.Contains("Underlying>AAPL<", Ok("getRecentActivities", "<LoginId>ops</LoginId><TileName>" + tile + "</TileName>"));
        }

        /// <summary>The function is called with as many arguments as it declares (INFORMATION_SCHEMA.PARAMETERS): 2, 3 or 4.</summary>
        [Theory]
        [InlineData(4, "getModeButtonDetails", "(@tokenId,@entityId,8,@UserID)")]
        [InlineData(3, "getModeButtonDetails", "(@tokenId,@entityId,8)")]
        [InlineData(0, "getModeButtonDetails_AddOn", "(@tokenId,@entityId)")]
        public void getModeButtonDetails_CallsTheButtonsFunction(int declared, string operation, string call)
        {
            // The array holds the header "P" followed by `declared` rows of "1", so the row count
            // acts as the number of parameters the function declares. Four adds @UserID, three
            // stops at the button id, and the AddOn variant with none passes only token and
            // entity.
            _b.Rows("PARAMETERS", new[] { "P" }.Concat(Enumerable.Repeat("1", declared)).ToArray());
            // The function fnOpen is seeded like a table, so its call answers this row.
            _b.Rows("fnOpen", "EXE_Name,first", "viewer.exe,91");

            // buttonid 8 appears as a literal 8 in the call text rather than as a parameter.
            Assert.Contains("first>91<", Ok(operation, "<functionName>fnOpen</functionName><tokenid>91</tokenid><buttonid>8</buttonid><noteMasterID>false</noteMasterID>"));
            Assert.Contains("fnOpen" + call, _b.SqlOutput);
        }

        [Theory]
        [InlineData("3,4,", "true", "@Misc2=3,4,7,")]
        [InlineData("1,2,3,4,5,", "false", "Misc2")]
        public void InsertWorkflowCustomSetting_AddsAFavouriteUpToFive(string favourites, string expected, string sent)
        {
            // Misc2 is quoted because its value contains commas. With "3,4," the new favourite 7
            // is appended as "3,4,7," and the answer is true. With five favourites already stored,
            // the answer is false.
            _b.Rows("Workflow_Custom_Settings", "Misc2,WCS_Login_Id", "\"" + favourites + "\",ops");

            Assert.Contains("Result>" + expected + "<", Ok("InsertWorkflowCustomSetting", "<wfID>7</wfID><L_Id>ops</L_Id>"));
            Assert.Contains(sent, _b.SqlOutput);
        }
            [Fact]
        public void processTokenonButtonClick_RunsTheProcedureForEachTokenOfTheButtonsWorkflow()
        {
            // Status alerts are switched off, so no callback is attempted after the procedure
            // runs.
            _b.Settings("WF_StatusAlertEnable,N,0,N");
            // Only tokens 91 and 93 have TokenInstance rows; token 92 has none.
            _b.Rows("TokenInstance", "TI_ID,QM_Name,WB_Caption,WTM_Title,TI_Linked_Trade_ID", "91,Pending,Approve,Notes,44", "93,Pending,Approve,Notes,45");
            _b.Rows("USP_Approve", "return_queue_name", "Approved");

            // The token ids travel as a serialized string array: 91, 92 and 93.
            string body = Ok("processTokenonButtonClick", "<tokenid xmlns:a=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"><a:string>91</a:string><a:string>92</a:string><a:string>93</a:string></tokenid>"
                + "<processName>USP_Approve</processName><userid>ops</userid><action>Approve</action><buttonId>4</buttonId><remark>ok</remark>");

            // One "Approved" per token that was run, joined by a comma. Two rows give
            // "Approved,Approved".
            Assert.Contains("Result>Approved,Approved<", body);
            Assert.Contains("EXEC USP_Approve @TokenID=91 @login_ID=ops @button_name=Approve @button_id=4 @Remark=ok", _b.SqlOutput);
            // Token 92 has no row, so the procedure is never run for it.
            Assert.DoesNotContain("@TokenID=92", _b.SqlOutput);
        }

        /// <summary>With status alerts on, a move and a new object are notified to the callback service, which has no endpoint here: a fault.</summary>
        [Fact]
        public void StatusAlerts_GoToTheCallbackService()
        {
            // With alerts off, NotifyBlotterONObjectCreation answers false without contacting
            // anything.
            _b.Settings("WF_StatusAlertEnable,N,0,N");
            Assert.Contains("Result>false<", Ok("NotifyBlotterONObjectCreation", "<objectRefNo>D1</objectRefNo><LoginID>ops</LoginID><message>created</message>"));

            // Alerts on: after this, the calls below try the callback service.
            _b.Settings("WF_StatusAlertEnable,Y,0,Y");
            _b.Rows("TokenInstance", "TI_ID,QM_Name,WB_Caption,WTM_Title,TI_Linked_Trade_ID", "91,Pending,Approve,Notes,44");
            var (status, body) = Call("processTokenonButtonClick", "<tokenid xmlns:a=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"><a:string>91</a:string></tokenid>"
                + "<dealRefNo xmlns:a=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"><a:string>D1</a:string></dealRefNo><processName>USP_Approve</processName>"
                + "<userid>ops</userid><action>Approve</action><buttonId>4</buttonId><remark>ok</remark>");

            // The call still answers 500 even though the procedure has run, as the next assertion
            // shows its EXEC in the SQL.
            Assert.True(500 == (int)status, body);
            Assert.Contains("EXEC USP_Approve @TokenID=91", _b.SqlOutput);
            Assert.Equal(500, (int)Call("NotifyBlotterONObjectCreation", "<LoginID>ops</LoginID>").Status);
            // Settings is called with no arguments before the test ends, because the fixture and
            // its settings are shared with the other tests of the collection.
            _b.Settings();
        }

        [Theory]
        [InlineData("ops", "UPDATE", "@WCS_GP_ZoomScale=150")]
        [InlineData("ann", "INSERT INTO", "@WCS_GP_ZoomScale=150")]
        public void SetWorkflowCustomSettings_UpdatesOrInsertsTheLoginsRow(string login, string statement, string sent)
        {
            // Three GP column names are seeded, so WCS_GP_ZoomScale is recognised as a real column
            // and sent with the value 150.
            _b.Rows("COLUMNS", "COLUMN_NAME", "WCS_GP_ZoomScale", "WCS_GP_ConnectorColor", "WCS_GP_TraveledColor");
            // Login ops already has a row and gets an UPDATE. Login ann has none and gets an
            // INSERT INTO.
            _b.Rows("Workflow_Custom_Settings", "WCS_Login_Id", "ops");

            Assert.Contains("Result>true<", Ok("SetWorkflowCustomSettings", "<arr xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter\"><a:WCS_Login_Id>" + login
                + "</a:WCS_Login_Id><a:WCS_Page_Size>50</a:WCS_Page_Size><a:WCS_GP_ZoomScale>150</a:WCS_GP_ZoomScale></arr>"));
            Assert.Contains(statement + " PelroRioCommon..Workflow_Custom_Settings", _b.SqlOutput);
            Assert.Contains("@WCS_Page_Size=50", _b.SqlOutput);
            Assert.Contains(sent, _b.SqlOutput);
        }

        [Theory]
        [InlineData(2, "ops", "true", "UPDATE")]
        [InlineData(3, "ops", "true", "INSERT INTO")]
        [InlineData(2, "ann", "false", "SELECT WSM_Id")]
        public void SetWorkflowSequenceSetting_RefusesASecondSequenceOfTheSameKey(int id, string key, string expected, string statement)
        {
            // The stored sequence is id 2, level Login, key ann, workflow 5. Id 2 with key ops
            // answers true with an UPDATE. Id 3 with key ops answers true with an INSERT INTO. Id
            // 2 with key ann answers false, and its SQL holds the SELECT WSM_Id lookup.
            _b.Rows("Workflow_Sequenece_Master", "WSM_Id:int,WSM_Selection_level,WSM_Selection_key,WSM_WTM_ID:int", "2,Login,ann,5");

            Assert.Contains("Result>" + expected + "<", Ok("SetWorkflowSequenceSetting", "<arr xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter\"><a:Workflow_Sequence_Master><a:WSM_Id>" + id
                + "</a:WSM_Id><a:WSM_Selection_key>" + key + "</a:WSM_Selection_key><a:WSM_Selection_level>Login</a:WSM_Selection_level><a:WSM_WTM_ID>5</a:WSM_WTM_ID></a:Workflow_Sequence_Master></arr>"));
            Assert.Contains(statement, _b.SqlOutput);
        }

        [Theory]
        [InlineData(6, "ops", "@UseAsFilterYN=Y")]
        [InlineData(5, "ann", "INSERT INTO PelroRioCommon..Workflow_Sequenece_Master")]
        public void InsertUpdateWorkflowSequenceSettings_SendsEachColumnToTheProcedure(int declared, string key, string sent)
        {
            // As in the buttons test, `declared` rows stand for the procedure's parameter count.
            // With six, @UseAsFilterYN=Y is sent.
            _b.Rows("PARAMETERS", new[] { "P" }.Concat(Enumerable.Repeat("1", declared)).ToArray());
            // A master row exists only for key ops, so key ann leads to an INSERT INTO
            // Workflow_Sequenece_Master.
            _b.Rows("Workflow_Sequenece_Master", "WSM_Id:int,WSM_Selection_key", "2,ops");

            Assert.Contains("Result>true<", Ok("InsertUpdateWorkflowSequenceSettings", "<wf_seq_settings_records xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter\"><a:Workflow_Sequence_Setting>"
                + "<a:Column_Name>Notional</a:Column_Name><a:Selection_Key>" + key + "</a:Selection_Key><a:Use_As_Filter>Y</a:Use_As_Filter><a:WTM_ID>5</a:WTM_ID></a:Workflow_Sequence_Setting></wf_seq_settings_records>"));
            // Each record's column name goes to the procedure as @WBM_Column_Name, here Notional.
            Assert.Contains("EXEC USP_InsertUpdateWorkflowSequenceSettings @WBM_Column_Name=Notional", _b.SqlOutput);
            Assert.Contains(sent, _b.SqlOutput);
        }

        [Fact]
        public void mapTileToUser_ReplacesTheUsersTiles()
        {
            // The user ops already maps tiles 1|2. The call deletes the user's rows before sending
            // the new sequence 3|1.
            _b.Rows("WFLDashboardUserMap", "UserName,Sequence", "ops,1|2");

            Assert.Contains("Result>true<", Ok("mapTileToUser", "<UserName>ops</UserName><Sequence>3|1</Sequence>"));
            Assert.Contains("Delete from PelroRioCommon..WFLDashboardUserMap", _b.SqlOutput);
            Assert.Contains("@Sequence=3|1", _b.SqlOutput);
        }

        /// <summary>getWorkflowTokenMovement has no query in the data layer, and getWorkflowQueueTokenCount's query text is empty: each faults.</summary>
        [Theory]
        [InlineData("getWorkflowTokenMovement")]
        [InlineData("getWorkflowQueueTokenCount")]
        public void TheJobsWithoutAQuery_Fault(string operation)
        {
            // The operation is sent with an empty body, and only the 500 status is checked.
            Assert.Equal(500, (int)Call(operation, "").Status);
        }
    }
}
