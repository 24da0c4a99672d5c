using Xunit;

namespace BackEnd.Tests
{
    /// <summary>278_PelroRioServicesWorkflowAPI: the trade and order workflow API (webHttp), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class WorkflowAPITests
    {
        private const string Header = "\"PelroRioRequestHeader\":{\"EntityCode\":\"SG\",\"LoginID\":\"bob\",\"SourceSystem\":\"WEB\",\"MachineIP\":\"1.2.3.4\",\"RequestID\":\"R9\",\"RequestAt\":\"now\"}";
        private readonly BackEndFixture _b;

        public WorkflowAPITests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string operation, string json)
        {
            var (status, body) = _b.PostJson(_b.Address("278_PelroRioServicesWorkflowAPI", "WorkflowAPIService") + "/" + operation, json);
            Assert.True(200 == (int)status, body);
            return body;
        }

        // The login that the requests name: known, of entity SG.
        private void Login()
        {
            _b.Rows("Login", "l_id,Login_Entity_Id:int", "bob,8");
            _b.Rows("Entity_Master", "entity_code", "SG");
        }

        private static string Trade(string type, int count)
        {
            return "{" + Header + ",\"TradeWorkflowAPIRequest\":{\"WorkflowType\":\"" + type + "\",\"FromDate\":\"01-Jan-2026\",\"ToDate\":\"31-Jan-2026\",\"NoOfRecords\":" + count + ",\"CIF\":\"C77\"}}";
        }

        // The header is checked against the login and its entity, and the workflow type must be given.
        [Fact]
        public void InvalidRequests_AnswerTheirCodes()
        {
            Login();
            string otherEntity = Call("GetTradeWorkflowDetails", Trade("Trade", 50).Replace("\"SG\"", "\"HK\""));
            string noType = Call("GetTradeWorkflowDetails", Trade(" ", 50));
            _b.Rows("Login", "l_id");
            string unknown = Call("GetOrderWorkflowDetails", "{" + Header + ",\"OrderWorkflowAPIRequest\":{\"WorkflowType\":\"Order\",\"FromDate\":\"a\",\"ToDate\":\"b\",\"NoOfRecords\":5}}");

            Assert.Contains("\"Code\":\"1001\",\"Description\":\"Request Header : Entity Code is missing.\"", otherEntity);
            Assert.Contains("\"Code\":\"1003\",\"Description\":\"WorkflowAPI enquiry : WorkflowType missing.\"", noType);
            Assert.Contains("\"Code\":\"1001\",\"Description\":\"Request Header : Login ID is missing. \"", unknown);
            Assert.DoesNotContain("usp_", _b.SqlOutput);
        }
    }
}
