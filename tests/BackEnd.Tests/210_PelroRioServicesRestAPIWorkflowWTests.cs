/*
 * Posts JSON to the workflow wrapper's REST operations, one URL segment per operation. It checks
 * the JSON answer and the SQL text left in SqlOutput by the blotter service behind it. Targeted
 * facts cover filter lists, dashboard rows, paging, a boolean result and a fault. The theory
 * builds every request from the IRestAPIWorkflowWrapper interface by reflection, giving each
 * parameter a value chosen by Value. It then expects the blotter's table or procedure, and one of
 * the sent values, in the SQL.
 */
using System;
using System.Linq;
using System.Net;
using PelroRio.Services.RestAPIWorkflowWrapper;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 210_PelroRioServicesRestAPIWorkflowW: the workflow blotter's REST door (RestAPIWorkflowWrapper), as the host hosts it.
    /// Each job hands its arguments by its client to the workflow blotter service (276's WorkflowBlotter, as the fixture hosts
    /// it: the tests' App.config points the client there), which reads the SQL Server stand-in.
    /// </summary>
    [Collection("BackEnd")]
    public class RestAPIWorkflowWrapperTests
    {
        private readonly BackEndFixture _b;

        public RestAPIWorkflowWrapperTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Appends the operation name to the service address as a path segment and posts the JSON
        /// body there.
        /// </summary>
        private (HttpStatusCode Status, string Body) Post(string operation, string json)
        {
            return _b.PostJson(_b.Address("210_PelroRioServicesRestAPIWorkflowW", "RestAPIWorkflowWrapper") + "/" + operation, json);
        }

        [Fact]
        public void getQueues_HandsOnTheFiltersAndAnswersTheQueues()
        {
            // One queue row is given; its two columns must come back as JSON string members.
            _b.Rows("USP_GetWorkflowBlotterQueueData", "Display_Name,QM_ID", "Pending,Q7");

            // filter is an array of objects, and the remaining arguments are plain strings.
            var (status, body) = Post("getQueues", "{\"filter\":[{\"sQueueId\":\"Q7\",\"sRm\":\"rm1\"}],\"Login\":\"ops\",\"customfilter\":\"\",\"datefilterType\":\"TODAY\","
                + "\"product_Id\":\"ELN\",\"paymentType\":\"ALL\",\"I_strApplyDealCreatedByFilter\":\"N\",\"IncludeAllDate\":\"Y\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"Display_Name\":\"Pending\"", body);
            Assert.Contains("\"QM_ID\":\"Q7\"", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@LoginId=ops", sql);
            // The search starts at "@Filter", so rm1 must appear in the filter argument rather
            // than anywhere earlier. If "@Filter" is absent, IndexOf gives -1 and Substring
            // throws.
            Assert.Contains("rm1", sql.Substring(sql.IndexOf("@Filter")));
        }

        [Fact]
        public void getTopPayoffs_AnswersTheDashboardRowsOfTheBlotter()
        {
            // 276's data contract (Payoffs), which the client's generated types lacked.
            _b.Rows("USP_WFLGetTopPayoffs", "Template_ID,Template_Name,Total_Count", "12,Autocall,40");

            // All four arguments go as JSON strings.
            var (status, body) = Post("getTopPayoffs", "{\"EntityID\":\"1\",\"LoginID\":\"ops\",\"DateFilter\":\"WEEK\",\"CustomerID\":\"C9\"}");

            Assert.True(200 == (int)status, body);
            // Template_ID and Total_Count must come back as unquoted JSON numbers, with the name
            // as a string.
            Assert.Contains("\"Template_ID\":12,\"Template_Name\":\"Autocall\",\"Total_Count\":40", body);
        }

        [Fact]
        public void getDataFromUSP_AnswersTheBlottersText()
        {
            // One row with an int column Token.
            _b.Rows("USP_GetWorkflowBlotterData", "Token:int", "5");

            // An empty filter list with the paging given as JSON numbers; the SQL must show both
            // paging values in order.
            var (status, body) = Post("getDataFromUSP", "{\"filter\":[],\"login\":\"ops\",\"rowsPerPage\":50,\"pageNo\":2}");

            Assert.True(200 == (int)status, body);
            // The result is a JSON string holding serialised rows, so its inner quotes arrive
            // escaped. The literal reads [{\"Token\":5}] in the body.
            Assert.Contains("[{\\\"Token\\\":5}]", body);
            Assert.Contains("@RowsPerPage=50 @PageNo=2", _b.SqlOutput);
        }

        [Fact]
        public void SetWorkflowSequenceSetting_SendsTheRowsAndAnswersTheBlottersFlag()
        {
            var (status, body) = Post("SetWorkflowSequenceSetting", "{\"arr\":[{\"WSM_Display_Priority\":\"3\",\"WSM_Selection_key\":\"ops\"}]}");

            Assert.True(200 == (int)status, body);
            // The whole body is compared: the boolean is wrapped in an object whose member is the
            // operation name plus Result.
            Assert.Equal("{\"SetWorkflowSequenceSettingResult\":true}", body);
            Assert.Contains("@WSM_Display_Priority=3", _b.SqlOutput);
        }

        [Fact]
        public void AFaultOfTheBlotter_IsAFaultOfTheJob()
        {
            // noteMasterId 44 makes the blotter fault in this test.
            var (status, body) = Post("getWorkflowTokenMovement", "{\"noteMasterId\":\"44\"}");

            // (Mono's webHttp endpoint answers the job's FaultException as an internal fault, without its text.)
            Assert.True(500 == (int)status, body);
            // Only the fault marker is checked, since the job's own message does not come through.
            Assert.Contains("InternalServiceFault", body);
        }

        /// <summary>
        /// Each job calls the blotter's operation of its name with its arguments, which reads its query (getButtonDetail,
        /// getMenuDetails, getChildTokenDetails, getNewRequest, getPaymentTypes, PopupCheck, GetUserId, GetProductName,
        /// UpdateProductName, getQueueWFCustSettings, getWorkflowCustomSettings, getWorkflowSequenceMasterData,
        /// getFavWorkflowList, pushTokenQueue, getQueuesforToken, getTileDetails, getTileUserMapping, the dashboard's
        /// figures ...), and answers what it answers.
        /// </summary>
        [Theory]
        [InlineData("getButtonDetail", "workflow_buttons", "v_userId")]
        [InlineData("getMenuDetails", "TokenInstance", "v_tokenid")]
        [InlineData("getChildTokenDetails", "TOKENINSTANCE", "v_parentTokenid")]
        [InlineData("getNewRequest", "VU_NewRequestInQ", "v_workflowid")]
        [InlineData("getPaymentTypes", "Tranche_event_master", "")]
        [InlineData("PopupCheck", "Workflow_Buttons", "v_buttonID")]
        [InlineData("GetUserId", "Login", "v_LoginID")]
        [InlineData("GetProductName", "TokenInstance", "TI_Linked_Trade_ID = 7")]
        [InlineData("UpdateProductName", "USP_PELRORIO_UPDATE_PRODUCTDATA", "v_productName")]
        [InlineData("getQueueWFCustSettings", "Queue_User_Group", "v_L_Id")]
        [InlineData("getWorkflowCustomSettings", "USP_WF_GetCustomSettingData", "v_Login_Id")]
        [InlineData("getWorkflowSequenceMasterData", "USP_GetWorkflowSequenceMaster", "@workflowid=7")]
        [InlineData("getFavWorkflowList", "USP_WF_GetFavWorkflowList", "v_loginId")]
        [InlineData("pushTokenQueue", "USP_ManualTokenStateChange", "v_remark")]
        [InlineData("getQueuesforToken", "QueueMaster", "v_loginID")]
        [InlineData("getTileDetails", "WFLDashboardTiles", "")]
        [InlineData("getTileUserMapping", "WFLDashboardUserMap", "v_UserName")]
        [InlineData("getRfqBySource", "USP_WFLGetRfqBySource", "v_FromDate")]
        [InlineData("getStatisticsData", "USP_WFLGetStatiscticsData", "v_TileName")]
        [InlineData("getWorkflowQueueCounts", "USP_WFLGetWorkflowQueueCounts", "v_WTMCode")]
        public void EachJob_ReachesTheBlottersQueryOfItsName(string operation, string source, string sent)
        {
            // GetMethod returns null for an unknown name, leading to a NullReferenceException
            // here, and throws if the name is overloaded.
            var parameters = typeof(IRestAPIWorkflowWrapper).GetMethod(operation).GetParameters();
            // Builds one JSON member per parameter in declared order. For example, a string
            // parameter named userId becomes "userId":"v_userId", which is the text the sent
            // column looks for.
            string json = "{" + string.Join(",", parameters.Select(p => "\"" + p.Name + "\":" + Value(p.ParameterType, p.Name))) + "}";

            var (status, body) = Post(operation, json);

            Assert.True(200 == (int)status, operation + ": " + body);
            string sql = _b.SqlOutput;
            Assert.Contains(source, sql);
            // Where sent is empty, Contains("") is always true, so those cases check only the
            // source.
            Assert.Contains(sent, sql);
        }

        /// <summary>
        /// The order of tests matters. bool is primitive, so it must be matched before IsPrimitive
        /// or it would be sent as 7. Strings carry the parameter name so the SQL can show which
        /// argument arrived. Every other primitive is 7, which matches the "= 7" and "=7"
        /// expectations. Any other type, including decimal and DateTime, becomes an empty object.
        /// </summary>
        private static string Value(Type type, string name)
        {
            if (type == typeof(string)) return "\"v_" + name + "\"";
            if (type == typeof(bool)) return "true";
            if (type.IsArray) return "[]";
            if (type.IsPrimitive) return "7";
            return "{}";
        }
    }
}
