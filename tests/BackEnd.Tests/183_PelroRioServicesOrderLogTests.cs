/*
 * Drives the FX order log service over webHttp. Post sends a JSON body to the operation's address
 * and fails the test on any status but 200. Each test then checks the JSON answer and the SQL text
 * in SqlOutput. The constructor clears the fixture rows, so each test starts from only the rows it
 * seeds. Leg builds a full order leg for the operations that take one bare, and Range holds the
 * date and entity filter shared by several reads.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>183_PelroRioServicesOrderLog: the FX order log service (OrderLog, webHttp), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class OrderLogTests
    {
        private readonly BackEndFixture _b;

        public OrderLogTests(BackEndFixture b)
        {
            _b = b;
            // xUnit builds a new instance for every test, so this runs before each one and keeps
            // rows seeded by an earlier test out of these reads.
            _b.ClearRows();
        }

        private string Post(string operation, string json)
        {
            // The operation name is appended as a path segment to the service address.
            var (status, body) = _b.PostJson(_b.Address("183_PelroRioServicesOrderLog", "OrderLog") + "/" + operation, json);
            Assert.True(200 == (int)status, body);
            return body;
        }

        // One leg (DC_FxOrderLogDetails, whose members are all required), as the bare operations take it.
        private static string Leg()
        {
            // Keyed by member name, so a later assignment replaces an earlier default.
            var v = new Dictionary<string, string>();
            // Every member of the leg must be present. Text members default to the empty JSON
            // string, numeric ones to 0, and the timestamps to null.
            foreach (string m in ("CustomerName Order_Type Order_Leg Trigger_Status Expiry Timezone Ready_YN Order_Created_By Order_Triggered_By Order_Filled_By"
                + " Order_Cancelled_By Order_Updated_By DecimalRate DecimalAmount1 DecimalAmount2 CustomerSegment Customer_CIF Call_Email Comm_Medium Client_Type"
                + " Remark DRM_ID RM_Name Deal_Branch data_input Order_Rate ExecutionType").Split(' ')) v[m] = "\"\"";
            foreach (string m in "Order_Amount Target_Rate Spot_Ref OrderRemaining Amount1 Amount2 Customer_ID SL TP".Split(' ')) v[m] = "0";
            foreach (string m in "Order_Created_At Order_Triggered_At Order_Filled_At Order_Cancelled_At Order_Updated_At Order_Expiry_At".Split(' ')) v[m] = "null";
            // The chained assignment sets both flags to "N".
            v["Active_YN"] = v["AutoExecute_YN"] = "\"N\"";
            // Each token is name=value, with the value already in JSON form (a quoted string or a
            // bare number); splitting on '=' works because no value holds one. These give the fill
            // checked below: order FX7, leg 1 of MAIN, fill rate 1.25, login dealer, trade T9.
            foreach (string m in "OrderID=\"FX7\" Direction=\"B\" Block_Type=\"MAIN\" Leg_No=1 Pair=\"EURUSD\" OD_Entity_Id=1 Fill_Rate=1.25 Order_Status=\"FILLED\" LoginID=\"dealer\" Trade_ID=\"T9\"".Split(' '))
                v[m.Split('=')[0]] = m.Split('=')[1];
            // Writes each pair as "name":value with no escaping, which none of the values above
            // need.
            return "{" + string.Join(",", v.Select(p => "\"" + p.Key + "\":" + p.Value)) + "}";
        }

        /// <summary>
        /// JSON members without braces, spliced into request bodies; EntityID 1 is what keeps the
        /// entity 2 rows out of the answers.
        /// </summary>
        private const string Range = "\"FromDate\":\"2026-12-01\",\"ToDate\":\"2026-12-14\",\"EntityID\":\"1\"";

        [Fact]
        public void Get_DisplayGridData_ReadsTheEntitysOrders_NoPairFilterForAll()
        {
            // FX5 belongs to entity 1 and FX6 to entity 2, so only FX5 may come back.
            _b.Rows("Order_Master", "OM_ID:bigint,OrderID,OM_Entity_Id,CustomerName,Active_YN", "5,FX5,1,Tan,Y", "6,FX6,2,Lee,Y");

            // A ccy of All means no pair filter, so the statement must carry no @ccy parameter.
            string body = Post("Get_DisplayGridData", "{" + Range + ",\"ccy\":\"All\"}");

            Assert.Contains("\"OM_ID\":5,\"OrderID\":\"FX5\"", body);
            Assert.Contains("\"Active_YN\":\"Y\"", body);
            Assert.Contains("\"CustomerName\":\"Tan\"", body);
            Assert.DoesNotContain("FX6", body);
            string sql = _b.SqlOutput;
            Assert.Contains("Where OM.Customer_ID=CD.CustomerID   AND CONVERT(DATE, CONVERT(varchar(11), OM.Order_Created_At, 101)) BETWEEN", sql);
            Assert.DoesNotContain("@ccy", sql);
        }

        [Fact]
        public void GetOrderLog_expandedDetails_ReadsTheLegsOfTheOrder_ByPair()
        {
            // Leg 1 matches both order and pair, leg 2 has another pair, and leg 3 belongs to
            // order 6, so only OD_ID 1 should be read.
            _b.Rows("Order_Details", "OD_ID:bigint,OM_ID,OD_Entity_Id,Watch_Pair,Direction,Spot_Ref:float", "1,5,1,EURUSD,Buy,1.1", "2,5,1,USDJPY,Sell,150", "3,6,1,EURUSD,Buy,1.2");

            string body = Post("GetOrderLog_expandedDetails", "{\"EntityID\":\"1\",\"OM_ID\":\"5\",\"fromDate\":\"2026-12-01\",\"ToDate\":\"2026-12-14\",\"ccy\":\"EURUSD\"}");

            Assert.Contains("\"OD_ID\":1", body);
            Assert.Contains("\"Spot_Ref\":1.1", body);
            Assert.DoesNotContain("\"OD_ID\":2", body);
            Assert.DoesNotContain("\"OD_ID\":3", body);
            Assert.Contains("AND OD.Watch_Pair =@ccy", _b.SqlOutput);
        }

        [Fact]
        public void GetOrderLog_currencyPair_ListsTheActiveStandardFxPairs()
        {
            // Only EURUSD is Standard, FX and active; USDEUR fails on AssetOrder and GBPUSD on
            // ActivationFlag.
            _b.Rows("CrossDef", "ID:bigint,Code,AssetOrder,TypeMarket,ActivationFlag:int", "1,EURUSD,Standard,FX,1", "2,USDEUR,Reverse,FX,1", "3,GBPUSD,Standard,FX,0");

            string body = Post("GetOrderLog_currencyPair", "{}");

            Assert.Contains("\"Code\":\"EURUSD\"", body);
            Assert.DoesNotContain("USDEUR", body);
            Assert.DoesNotContain("GBPUSD", body);
        }

        [Fact]
        public void GetFxOrderLogData_ReadsTheEntitysLog_FilteredByPairUnlessAll()
        {
            // FX1 and FX2 are entity 1 with different pairs, and FX3 is entity 2. EURUSD keeps FX1
            // alone, while All keeps FX1 and FX2.
            _b.Rows("FX_Order_Log", "OrderID,Pair,EntityID,Target_Rate:float", "FX1,EURUSD,1,1.3", "FX2,USDJPY,1,151", "FX3,EURUSD,2,1.4");

            string pair = Post("GetFxOrderLogData", "{" + Range + ",\"ccy\":\"EURUSD\"}");
            string all = Post("GetFxOrderLogData", "{" + Range + ",\"ccy\":\"All\"}");

            Assert.Contains("\"OrderID\":\"FX1\"", pair);
            Assert.Contains("\"Target_Rate\":1.3", pair);
            Assert.DoesNotContain("FX2", pair);
            Assert.Contains("FX2", all);
            Assert.DoesNotContain("FX3", all);
        }

        [Fact]
        public void UpdateFxOrderLog_PassesTheFillToTheProcedure()
        {
            // The reply is only checked to contain true; the fill values from Leg must show, in
            // order, in the procedure call.
            Assert.Contains("true", Post("UpdateFxOrderLog", Leg()));

            Assert.Contains("usp_UpdateOrderAndDealStatus @OrderID=FX7 @Fill_Rate=1.25 @OrderStatus=FILLED @OrderRemaining=0 @LoginID=dealer @BlockType=MAIN @Leg_No=1", _b.SqlOutput);
        }

        // The updates by SQL: each answers true once its statement ran.
        [Theory]
        [InlineData("UpdateTradeExecutedYN", null, "Trade_ID = @TradeID , AutoExecute_YN = 'Y' ,  Order_Status = 'EXECUTED'", "@TradeID=T9")]
        [InlineData("UpdateMasterExecutedStatus", "{\"OrderId\":\"FX7\"}", "Set  OM_Status = 'EXECUTED'  , Order_Amended_By = null", "@OrderID=FX7")]
        [InlineData("DBUpdateOrderMaster", "{\"OrderID\":\"FX7\",\"EntityID\":\"3\"}", "Set   OM_Entity_Id = @EntityID", "@EntityID=3")]
        [InlineData("UpdateOrderDetailsAmount", "{\"OrderID\":\"FX7\",\"BlockType\":\"MAIN\",\"LegNo\":\"1\",\"Amount1\":\"100\",\"Amount2\":\"125\",\"EntityId\":\"1\"}",
            "Amount1 = @Amount1 , Amount2 = @Amount2", "@Amount2=125")]
        public void Updates_RunTheirStatement(string operation, string json, string sql, string parameter)
        {
            // A null json posts the full leg from Leg instead. Both the statement text and one of
            // its parameters must appear.
            Assert.Contains("true", Post(operation, json ?? Leg()));

            string output = _b.SqlOutput;
            Assert.Contains(sql, output);
            Assert.Contains(parameter, output);
        }

        [Fact]
        public void Get_RmName_ReadsTheDealerOfTheEntity()
        {
            // The dealer id repeats across entities; entity 1 picks out the first dealer's name
            // only.
            _b.Rows("DealerDetails", "DealerId,DealerName,Dealer_Entity_Id", "D1,Ann,1", "D1,Bob,2");

            string body = Post("Get_RmName", "{\"EntityID\":\"1\",\"DealerID\":\"D1\"}");

            Assert.Contains("\"DealerName\":\"Ann\"", body);
            Assert.DoesNotContain("Bob", body);
        }

        [Fact]
        public void GetWFButtonInfo_ReadsTheButtonOfTheType()
        {
            // Both buttons share type FX. The subtype Reject picks id 12, and the absence of "11"
            // shows Approve was left out.
            _b.Rows("Workflow_Buttons", "WB_ID:int,WB_execution_object_type,WB_execution_object_subtype", "11,FX,Approve", "12,FX,Reject");

            string body = Post("GetWFButtonInfo", "{\"ButtonType\":\"FX\",\"ButtonSubType\":\"Reject\"}");

            Assert.Contains("\"WB_ID\":12", body);
            Assert.DoesNotContain("11", body);
        }

        [Fact]
        public void GetWFToken_ReadsTheFxOrderToken()
        {
            // Only token 21 is both deal FX7 and workflow FXOrder.
            _b.Rows("TokenInstance", "TI_ID:int,TI_DealNo,TI_Workflow_type", "21,FX7,FXOrder", "22,FX7,Bond", "23,FX8,FXOrder");

            string body = Post("GetWFToken", "{\"OrderID\":\"FX7\"}");

            Assert.Contains("\"TI_ID\":21", body);
            Assert.DoesNotContain("22", body);
            Assert.DoesNotContain("23", body);
        }

        [Fact]
        public void UpdateDealQueue_PushesTheTokenByTheWrapper()
        {
            // The call sends no remark, so the parameter list shows @Remark= with no value.
            Assert.Contains("true", Post("UpdateDealQueue", "{\"loginid\":\"dealer\",\"tokenid\":\"21\",\"buttonid\":\"12\"}"));

            Assert.Contains("USP_PUSH_NEXT_Wrapper", _b.SqlOutput);
            Assert.Contains("@button_id=12 @Remark= @login_ID=dealer", _b.SqlOutput);
        }

        // The statuses read from the first cell of the matching leg: Get_OrderFilledStatus (Trigger_Status), Get_OrderStatus
        // (Order_Status), Get_DealExecutedStatus (AutoExecute_YN); none when no leg matches.
        [Theory]
        [InlineData("Get_OrderFilledStatus", "{\"OrderID\":\"FX7\",\"Direction\":\"B\",\"OrderType\":\"Limit\",\"BlockType\":\"MAIN\",\"LegNo\":\"1\",\"OrderStatus\":\"\",\"Pair\":\"EURUSD\",\"EntityId\":\"1\"}", "Trigger_Status", "TRIGGERED")]
        [InlineData("Get_OrderStatus", "{\"OrderID\":\"FX7\",\"Direction\":\"B\",\"BlockType\":\"MAIN\",\"LegNo\":\"1\",\"Pair\":\"EURUSD\",\"EntityId\":\"1\"}", "Order_Status", "EXECUTED")]
        [InlineData("Get_DealExecutedStatus", null, "AutoExecute_YN", "Y")]
        public void LegStatuses_ReadTheMatchingLeg(string operation, string json, string column, string status)
        {
            // The column under test is prepended to the header. The two FX7 legs differ only by
            // direction: the S leg holds N and the B leg holds the expected status. So the answer
            // shows the B direction was matched.
            _b.Rows("Order_Details", column + ",OrderID,Order_Dir,Block_Type,Leg_No,Watch_Pair,OD_Entity_Id", "N,FX7,S,MAIN,1,EURUSD,1", status + ",FX7,B,MAIN,1,EURUSD,1");

            Assert.Contains("\"" + status + "\"", Post(operation, json ?? Leg()));
            // Reseeding with only a leg of FX8 leaves nothing matching FX7, so the answer must be
            // the empty JSON string.
            _b.Rows("Order_Details", column + ",OrderID", "N,FX8");
            Assert.Contains("\"\"", Post(operation, json ?? Leg()));
        }

        [Fact]
        public void Get_FinalTradeExecutedStatus_AnswersTheFunctionsStatus()
        {
            // One row for the function's result, which the call must return as a JSON string.
            _b.Rows("Order_Execution_Status", "ExecutedStatus", "PARTIAL");

            // The order type IfThen and the order id are passed through to the function in that
            // order.
            Assert.Contains("\"PARTIAL\"", Post("Get_FinalTradeExecutedStatus", "{\"OrderType\":\"IfThen\",\"OrderId\":\"FX7\",\"BlockType\":\"MAIN\",\"LegNo\":\"1\",\"EntityId\":\"1\"}"));
            Assert.Contains("@OrderType=IfThen @OrderId=FX7", _b.SqlOutput);
        }

        [Fact]
        public void getFXOrderDetails_SLTP_MapsTheStopLossAndTakeProfit()
        {
            // Only the MAIN leg of FX1 carries stop loss and take profit. The IFTHEN leg, the
            // Limit order FX2 and the entity 2 order FX3 all have empty cells.
            _b.Rows("FX_Order_Log", "OrderID,Block_Type,Leg_No:int,Order_Type,EntityId,SL:float,TP:float",
                "FX1,MAIN,1,IfThenOCO,1,1.05,1.2", "FX1,IFTHEN,1,IfThenOCO,1,,", "FX2,MAIN,1,Limit,1,,", "FX3,MAIN,1,IfThenOCO,2,,");

            string body = Post("getFXOrderDetails_SLTP", "{" + Range + "}");

            Assert.Contains("\"SL\":1.05", body);
            Assert.Contains("\"TP\":1.2", body);
            Assert.Contains("\"Block_Type\":\"MAIN\"", body);
        }

        [Fact]
        public void getHistoricalTrades_ReadsTheDealsOfTheExecutedOrders()
        {
            _b.Rows("FXCashDeals", "OrderID,Deal_No,Deal_Pair,PNL_Amount", "FX1,D100,EURUSD,25.5");

            // The amount is asserted as the JSON string "25.5"; its column is seeded with no type.
            string body = Post("getHistoricalTrades", "{" + Range + "}");

            Assert.Contains("\"Deal_No\":\"D100\"", body);
            Assert.Contains("\"PNL_Amount\":\"25.5\"", body);
            Assert.Contains("where Order_Type = 'IfThenOCO' and Order_Status = 'EXECUTED'", _b.SqlOutput);
        }

        [Fact]
        public void FirstLegExecutedOrNot_TrueOnlyWhenTheMainLegIsExecuted()
        {
            // FX7's MAIN leg is EXECUTED and FX8's is OPEN, so the first answers true and the
            // second false.
            _b.Rows("Order_Details", "OrderID,Order_Status,Block_Type,OD_Entity_Id", "FX7,EXECUTED,MAIN,1", "FX8,OPEN,MAIN,1");

            Assert.Contains("true", Post("FirstLegExecutedOrNot", "{\"OrderID\":\"FX7\",\"EntityID\":\"1\"}"));
            Assert.Contains("false", Post("FirstLegExecutedOrNot", "{\"OrderID\":\"FX8\",\"EntityID\":\"1\"}"));
        }
    }
}
