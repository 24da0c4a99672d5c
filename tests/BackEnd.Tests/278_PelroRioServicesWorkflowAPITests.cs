/*
 * Posts JSON requests to the webHttp workflow API and checks the answers for trades and orders.
 * Every request carries the same header, and Login seeds the three look-ups that validate it: the
 * login, its entity and the login info. A valid request runs a procedure with the body's fields
 * plus the entity code and login from the header, and answers the rows with Code 0000. A request
 * that finds nothing answers 1000. A bad header or a missing workflow type answers 1001 or 1003
 * without running any workflow procedure.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>278_PelroRioServicesWorkflowAPI: the trade and order workflow API (webHttp), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class WorkflowAPITests
    {
        /// <summary>
        /// Names entity SG and login bob; this SG is the value InvalidRequests replaces with HK.
        /// </summary>
        private const string Header = "\"PelroRioRequestHeader\":{\"EntityCode\":\"SG\",\"LoginID\":\"bob\",\"SourceSystem\":\"WEB\",\"MachineIP\":\"1.2.3.4\",\"RequestID\":\"R9\",\"RequestAt\":\"now\"}";
        private readonly BackEndFixture _b;

        public WorkflowAPITests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Every operation answers HTTP 200, failures included, so the outcome is read from the
        /// Code inside the body.
        /// </summary>
        private string Call(string operation, string json)
        {
            var (status, body) = _b.PostJson(_b.Address("278_PelroRioServicesWorkflowAPI", "WorkflowAPIService") + "/" + operation, json);
            Assert.True(200 == (int)status, body);
            return body;
        }

        // The login that the requests name: known, of entity SG.
        private void Login()
        {
            // Login bob belongs to entity id 8, and the login info for bob names entity 8 with
            // code SG, which matches the header.
            _b.Rows("Login", "l_id,Login_Entity_Id:int", "bob,8");
            _b.Rows("Entity_Master", "entity_code", "SG");
            _b.Rows("PELRORIO_GET_LOGIN_INFO", "entity_id:bigint,entity_name,entity_code,LoginID,MapType,Role,group_id", "8,Singapore,SG,bob,H,Dealer,g1");
        }

        private static string Trade(string type, int count)
        {
            // Builds a trade request with a fixed date range and CIF C77, while type and count
            // vary per test; Trade("Trade", 50) shows up as @NoOfRecords=50 in the logged call.
            return "{" + Header + ",\"TradeWorkflowAPIRequest\":{\"WorkflowType\":\"" + type + "\",\"FromDate\":\"01-Jan-2026\",\"ToDate\":\"31-Jan-2026\",\"NoOfRecords\":" + count + ",\"CIF\":\"C77\"}}";
        }

        [Fact]
        public void GetTradeWorkflowDetails_AnswersTheTradesOfTheProcedure()
        {
            Login();
            // One trade row for CIF C77; the answer must carry its TradeID and its Spread as
            // strings.
            _b.Rows("usp_trade_WorkflowAPI_Copy", "TradeID,ProductName,Status,Currency,Side,Quantity,MaturityDate,TradeDate,OrderID,SettlementDate,SettlementAmount,"
                + "DealerPrice,CustomerPrice,TotalProceeds,DealerYield,CustomerYield,CreatedAt,UpdatedAt,CreatedBy,UpdatedBy,BBGID,ISIN,CIF,Spread",
                "T1,Bond,Done,USD,Buy,100,,02-Jan-2026,O1,04-Jan-2026,,99.5,100.1,10010,,,,,,,BBG1,XS1,C77,0.6");

            string body = Call("GetTradeWorkflowDetails", Trade("Trade", 50));

            Assert.Contains("\"TradeID\":\"T1\"", body);
            Assert.Contains("\"Spread\":\"0.6\"", body);
            Assert.Contains("\"Code\":\"0000\"", body);
            // After the request's own fields, the header adds @lEntityCode=SG and @LoginID=bob.
            Assert.Contains("usp_trade_WorkflowAPI_Copy @WorkflowType=Trade @FromDate=01-Jan-2026 @ToDate=31-Jan-2026 @NoOfRecords=50 @lEntityCode=SG @LoginID=bob @CIF=C77", _b.SqlOutput);
        }

        [Fact]
        public void GetOrderWorkflowDetails_AnswersTheOrdersOfTheProcedure()
        {
            Login();
            _b.Rows("usp_order_WorkflowAPI", "OrderID,Status,SourcingRM,ProductName,Currency,Side,Quantity,FilledQuantity,PendingQuantity,OrderExpiryDate,TradeDate,"
                + "SettlementDate,DealerPrice,CreatedAt,UpdatedAt,CreatedBy,UpdatedBy,BBGID,ISIN,CIF,AssignedTo,OrderType,TIF,LimitInterbankPrice,SettlementCurrency",
                "O1,Open,rm1,Bond,USD,Sell,100,40,60,,02-Jan-2026,,99.5,,,,,BBG1,XS1,C77,desk,Limit,GTC,99.4,EUR");

            // The order request carries no CIF, and free-text dates such as a and b are passed
            // through unchanged.
            string body = Call("GetOrderWorkflowDetails", "{" + Header + ",\"OrderWorkflowAPIRequest\":{\"WorkflowType\":\"Order\",\"FromDate\":\"a\",\"ToDate\":\"b\",\"NoOfRecords\":5}}");

            Assert.Contains("\"PendingQuantity\":\"60\"", body);
            Assert.Contains("\"SettlementCurrency\":\"EUR\"", body);
            Assert.Contains("\"Code\":\"0000\"", body);
            Assert.Contains("usp_order_WorkflowAPI @WorkflowType=Order @FromDate=a @ToDate=b @NoOfRecords=5 @lEntityCode=SG @LoginID=bob", _b.SqlOutput);
        }

        // CIF and the dates are optional: a request without them is processed, as the procedure's parameters left unset.
        [Fact]
        public void RequestsWithoutTheOptionalFields_AreProcessed()
        {
            Login();
            _b.Rows("usp_trade_WorkflowAPI_Copy", "TradeID,ProductName,Status,Currency,Side,Quantity,MaturityDate,TradeDate,OrderID,SettlementDate,SettlementAmount,"
                + "DealerPrice,CustomerPrice,TotalProceeds,DealerYield,CustomerYield,CreatedAt,UpdatedAt,CreatedBy,UpdatedBy,BBGID,ISIN,CIF,Spread",
                "T1,Bond,Done,USD,Buy,100,,02-Jan-2026,O1,04-Jan-2026,,99.5,100.1,10010,,,,,,,BBG1,XS1,C77,0.6");
            _b.Rows("usp_order_WorkflowAPI", "OrderID,Status,SourcingRM,ProductName,Currency,Side,Quantity,FilledQuantity,PendingQuantity,OrderExpiryDate,TradeDate,"
                + "SettlementDate,DealerPrice,CreatedAt,UpdatedAt,CreatedBy,UpdatedBy,BBGID,ISIN,CIF,AssignedTo,OrderType,TIF,LimitInterbankPrice,SettlementCurrency",
                "O1,Open,rm1,Bond,USD,Sell,100,40,60,,02-Jan-2026,,99.5,,,,,BBG1,XS1,C77,desk,Limit,GTC,99.4,EUR");

            // Only WorkflowType and NoOfRecords are given here.
            string trade = Call("GetTradeWorkflowDetails", "{" + Header + ",\"TradeWorkflowAPIRequest\":{\"WorkflowType\":\"Trade\",\"NoOfRecords\":50}}");
            string order = Call("GetOrderWorkflowDetails", "{" + Header + ",\"OrderWorkflowAPIRequest\":{\"WorkflowType\":\"Order\",\"NoOfRecords\":5}}");

            Assert.Contains("\"TradeID\":\"T1\"", trade);
            Assert.Contains("\"Code\":\"0000\"", trade);
            Assert.Contains("\"PendingQuantity\":\"60\"", order);
            Assert.Contains("\"Code\":\"0000\"", order);
        }

        // A type other than the operation's, or no rows, reads nothing or finds nothing: the request failed (1000).
        [Fact]
        public void NoRowsOrOtherType_Fails()
        {
            Login();
            string none = Call("GetTradeWorkflowDetails", Trade("Trade", 50));
            // No rows are seeded for the trade procedure, so both calls find nothing; the second
            // call also names a type other than the operation's.
            string order = Call("GetTradeWorkflowDetails", Trade("Order", 50));

            Assert.Contains("\"Code\":\"1000\"", none);
            Assert.Contains("\"Code\":\"1000\"", order);
            // At least one call reached the trade procedure, so code 1000 is not a rejection by
            // the header checks.
            Assert.Contains("usp_trade_WorkflowAPI_Copy", _b.SqlOutput);
        }

        // The header is checked against the login and its entity, and the workflow type must be given.
        [Fact]
        public void InvalidRequests_AnswerTheirCodes()
        {
            Login();
            // Only the header's EntityCode changes, to HK, which no longer matches the SG entity
            // of login bob.
            string otherEntity = Call("GetTradeWorkflowDetails", Trade("Trade", 50).Replace("\"SG\"", "\"HK\""));
            // A type made only of whitespace counts as missing.
            string noType = Call("GetTradeWorkflowDetails", Trade(" ", 50));
            // Reseeds Login with no rows, so bob is no longer a known login.
            _b.Rows("Login", "l_id");
            string unknown = Call("GetOrderWorkflowDetails", "{" + Header + ",\"OrderWorkflowAPIRequest\":{\"WorkflowType\":\"Order\",\"FromDate\":\"a\",\"ToDate\":\"b\",\"NoOfRecords\":5}}");

            Assert.Contains("\"Code\":\"1001\",\"Description\":\"Request Header : Entity Code is missing.\"", otherEntity);
            Assert.Contains("\"Code\":\"1003\",\"Description\":\"WorkflowAPI enquiry : WorkflowType missing.\"", noType);
            Assert.Contains("\"Code\":\"1001\",\"Description\":\"Request Header : Login ID is missing. \"", unknown);
            // None of the three rejected requests ran a workflow procedure.
            Assert.DoesNotContain("_WorkflowAPI", _b.SqlOutput);
        }
    }
}
