/*
 * Exercises the FX order entry and order watch SOAP service through the shared fixture. Call posts
 * an operation body to the IFXOrderEntry contract and fails on any status but 200; tests compare
 * the XML answer with the rows seeded by _b.Rows and the SQL recorded in SqlOutput. Two theories
 * cover the table reads and the procedure calls, one data row each. The facts cover calls whose
 * bodies wrap members in the Dc namespace, or whose answers combine several outputs, count rows or
 * number new ones. The constructor clears the rows before each test.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>184_PelroRio: the FX order entry and order watch service (OrderEntry, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class FXOrderEntryTests
    {
        /// <summary>
        /// Namespace given to the members inside wrapped request objects: Token, Req, zone
        /// definitions and the order list.
        /// </summary>
        private const string Dc = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.OrderEntry";
        private readonly BackEndFixture _b;

        public FXOrderEntryTests(BackEndFixture b)
        {
            _b = b;
            _b.ClearRows();
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("184_PelroRio", "OrderEntry"), "IFXOrderEntry", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        // The reads that answer the rows of one table or view, filtered as their SQL says: GetOrderData (by customer),
        // GetOrderLogData (by the filters not ALL), GetOrderDetails, GetChildren, GetOrderAuditTrailLog, checkOrderSystemStatus
        // (the entity's ORDER product), GetCCYThresholdSetupData, GetZonesForPair, GetReadyOrdersData, GetCancellationReason
        // (verified, active, CANCEL), GetOrderDetailseForPairAndTarget (pair and target).
        [Theory]
        [InlineData("GetOrderData", "<Pageno>0</Pageno><RowsperPage>0</RowsperPage><CustID>7</CustID>", "VW_FXOrderDetails", "OrderID:bigint,Customer_ID:bigint", "1,7", "2,8", "OrderID>1<", "OrderID>2<")]
        [InlineData("GetOrderLogData", "<custId>0</custId><ccypair>EURUSD</ccypair><Direction>ALL</Direction><orderType>all</orderType><OrderDateFrom></OrderDateFrom><OrderDateTo></OrderDateTo><entityId>1</entityId>",
            "VW_FX_Order_Details", "OrderID:bigint,Ccy Pair,Bank,OD_Entity_Id", "1,EURUSD,B,1", "2,USDJPY,B,1", "OrderID>1<", "OrderID>2<")]
        [InlineData("GetOrderDetails", "<OrderID>2</OrderID>", "VW_FX_Order_Details", "OrderID:bigint,CustomerName", "1,Tan", "2,Lee", "CustomerName>Lee<", "Tan")]
        [InlineData("GetChildren", "<OrderID>2</OrderID>", "VW_FX_Order_Details", "OrderID:bigint,CustomerName", "1,Tan", "2,Lee", "CustomerName>Lee<", "Tan")]
        [InlineData("GetOrderAuditTrailLog", "<DealNo>2</DealNo>", "order_details_auditlog", "orderid:bigint,Customer_ID:bigint", "1,11", "2,22", "Customer_ID>22<", "Fault")]
        [InlineData("checkOrderSystemStatus", "<EntityID>1</EntityID>", "Product_Class", "EPM_ActiveYN,EPM_AutoExecuteYN,Internal_Product_Class,EPM_EntityId", "Y,N,ORDER,1", "N,N,ORDER,2", "EPM_ActiveYN>Y<", "EPM_ActiveYN>N<")]
        [InlineData("GetCCYThresholdSetupData", "", "OrderWatch_Ccy_ThresholdSetup", "ID:bigint,Ccy_Pair,Near_Threshold:float", "4,EURUSD,0.5", "5,USDJPY,0.7", "Near_Threshold>0.7<", "Fault")]
        [InlineData("GetZonesForPair", "<PairCode>EURUSD</PairCode>", "OrderZones", "ZoneID:int,ZoneName,OZ_PairCode", "1,Near,EURUSD", "2,Far,USDJPY", "ZoneName>Near<", "Far")]
        [InlineData("GetReadyOrdersData", "", "VW_FX_Ready_Orders", "OrderID:bigint,Amount1:float", "9,1000", "10,500", "Amount1>500<", "Fault")]
        [InlineData("GetCancellationReason", "", "Cancellation_Reason", "verified_Cancel_Reason,verified_Applicable,ActiveYN,verifiedYN", "Client,CANCEL,Y,Y", "Old,CANCEL,N,Y", "Client<", "Old")]
        [InlineData("GetOrderDetailseForPairAndTarget", "<CurrencyPair>EURUSD</CurrencyPair><TargetRate>1.25</TargetRate><Direction>B</Direction><Ready_YN>Y</Ready_YN><OrderType>LIMIT</OrderType>",
            "VW_FXOrderDetails", "OrderID:bigint,Watch_Pair,Watch_Level1:float", "1,EURUSD,1.25", "2,EURUSD,1.3", "OrderID>1<", "OrderID>2<")]
        public void Reads_AnswerTheRowsTheirSqlSelects(string operation, string body, string table, string header, string kept, string other, string expected, string absent)
        {
            // Each data row gives a table or view, its header, a row the call must return and a
            // row it must not. Where absent is "Fault", both rows may come back, and the check
            // only rules out a SOAP fault.
            _b.Rows(table, header, kept, other);

            string answer = Call(operation, body);

            Assert.Contains(expected, answer);
            Assert.DoesNotContain(absent, answer);
        }

        [Fact]
        public void GetOrderAuditTrailLog_ReadsTheAskedOrderOnly()
        {
            // Two audit rows for different orders; asked for deal 2, only customer 22 may appear,
            // which the theory row for this call leaves unchecked.
            _b.Rows("order_details_auditlog", "orderid:bigint,Customer_ID:bigint", "1,11", "2,22");

            string answer = Call("GetOrderAuditTrailLog", "<DealNo>2</DealNo>");

            Assert.Contains("Customer_ID>22<", answer);
            Assert.DoesNotContain("Customer_ID>11<", answer);
        }

        // The procedure calls that pass their arguments and answer its rows or success: UpdateCoverRates, UpdateOrderAndDealStatus,
        // GetOrderPairForTrader, SuspendCancelOrder, CancelFXOrders.
        [Theory]
        [InlineData("UpdateCoverRates", "<pair>EURUSD</pair><direction>B</direction><bidaskratetype>BID</bidaskratetype><rates>1.25</rates>", "USP_Update_CounterRates", "@ccypair=EURUSD @Direction=B @BidAskRateType=BID @Rate=1.25", ">true<")]
        [InlineData("UpdateOrderAndDealStatus", "<OrderID>7</OrderID><DealNo>D1</DealNo><OrderStatus>FILLED</OrderStatus><OrderRemaining>0</OrderRemaining><LoginID>ops</LoginID>",
            "usp_UpdateOrderAndDealStatus", "@OrderID=7 @DealNo=D1 @OrderStatus=FILLED", "ErrorDesc>none<")]
        [InlineData("GetOrderPairForTrader", "<LoginID>ops</LoginID><UseTraderPairMappingInFXOrderWatch>Y</UseTraderPairMappingInFXOrderWatch>", "usp_GetFXOrderWatchPairs", "@LoginId=ops @UseTraderPairMappingInFXOrderWatch=Y", "Code>EURUSD<")]
        [InlineData("SuspendCancelOrder", "<OrderID>7</OrderID><LoginID>ops</LoginID><TraderName>Ann</TraderName><Mode>SUSPEND</Mode>", "USP_Suspend_CancelOrder", "@OrderID=7 @LoginID=ops @TraderName=Ann @MODE=SUSPEND", ">true<")]
        [InlineData("CancelFXOrders", "<OrderId>7</OrderId><CancellationReason>Client</CancellationReason><LoginId>ops</LoginId>", "CancelFXOrders", "@OrderId=7 @CancellationReason=Client @LoginId=ops", ">true<")]
        public void Procedures_TakeTheArguments(string operation, string body, string procedure, string args, string expected)
        {
            // Seeds the procedure's result under its own name, with columns enough for all five
            // calls: Success for the boolean answers, ErrorDesc for the status update, and Code
            // and SB_Bid for the pair list.
            _b.Rows(procedure, "Success,ErrorDesc,Code,SB_Bid:float", "Y,none,EURUSD,1.1");

            Assert.Contains(expected, Call(operation, body));
            // The procedure name must be followed by its arguments in call order.
            Assert.Contains(procedure + " " + args, _b.SqlOutput);
        }

        [Fact]
        public void PushOrderToken_AnswersTheQueueTheTokenMovedTo()
        {
            // The procedure answers one row holding the queue the token moved to.
            _b.Rows("USP_TokenMovement_Order", "return_queue_name", "Verify");

            // The Token members carry the Dc namespace; Order_No 7 must come back as OrderNO next
            // to the queue name.
            string body = Call("PushOrderToken", "<Token><ButtonName xmlns=\"" + Dc + "\">Submit</ButtonName><LoginID xmlns=\"" + Dc + "\">ops</LoginID><Order_No xmlns=\"" + Dc + "\">7</Order_No><Remark xmlns=\"" + Dc + "\">r</Remark></Token>");

            Assert.Contains("OrderNO>7<", body);
            Assert.Contains("QueueName>Verify<", body);
            Assert.Contains("@OrderNO=7 @loginid=ops @button_name=Submit @remark=r", _b.SqlOutput);
        }

        [Fact]
        public void GetCustomers_from_Login_AnswersTheFunctionsList()
        {
            // The quotes keep the comma-separated list in one cell, which must come back whole.
            _b.Rows("GetPANCSVForLogin", "List", "\"C1,C2\"");

            Assert.Contains(">C1,C2<", Call("GetCustomers_from_Login", "<strLoginID>ops</strLoginID>"));
            Assert.Contains("@strLoginID=ops", _b.SqlOutput);
        }

        [Fact]
        public void CheckOrderProximity_AnswersTheProceduresOutputs()
        {
            // FailedReason is left empty; the answer is checked only for the two thresholds.
            _b.Rows("usp_Check_Order_Proximity", "Executable,NearThreshold,FarThreshold,SuccessfulYN,FailedReason", "N,0.5,1.5,Y,");

            // The Req members sit in the Dc namespace. The procedure receives them in another
            // order than the body lists them: direction, pair, target, rateset.
            string body = Call("CheckOrderProximity", "<Req><Bank_Dir xmlns=\"" + Dc + "\">B</Bank_Dir><Ccy_Pair xmlns=\"" + Dc + "\">EURUSD</Ccy_Pair><Rateset_Name xmlns=\"" + Dc + "\">STD</Rateset_Name><Target_Rate xmlns=\"" + Dc + "\">1.25</Target_Rate></Req>");

            Assert.Contains("NearThreshold>0.5<", body);
            Assert.Contains("FarThreshold>1.5<", body);
            Assert.Contains("@Bank_Direction=B @Pair=EURUSD @Target_Rate=1.25 @Rateset_Name=STD", _b.SqlOutput);
        }

        [Fact]
        public void GetOrderPosition_ShowsTheZoneRangeOfSeveralOrdersAtDifferentLevels()
        {
            // EURUSD has two orders between 1.1 and 1.2. USDJPY has three orders all at 150, and
            // GBPUSD has a single order, so neither of those has a range to show. ZoneRange is
            // empty in every seeded row.
            _b.Rows("VW_GetOrderPositionByZone", "Pair,Direction,MinTargetLevel:float,MaxTargetLevel:float,OrderCount:int,ZoneRange",
                "EURUSD,B,1.1,1.2,2,", "USDJPY,S,150,150,3,", "GBPUSD,B,1.3,1.4,1,");

            string body = Call("GetOrderPosition", "<LoginID>ops</LoginID>");

            // Levels are written with five decimals (1.1 as 1.10000) and joined by " : ".
            Assert.Contains("ZoneRange>1.10000 : 1.20000<", body);
            // Splitting on " : " and subtracting one counts the separators; exactly one means only
            // the EURUSD row got a range.
            Assert.Equal(1, body.Split(new[] { " : " }, System.StringSplitOptions.None).Length - 1);
        }

        private static string Zone(int id, string name, string pair)
        {
            // One OrderZoneDef in the Dc namespace with a fixed limit of 1.5; the zone added below
            // uses id 0.
            return "<OrderZoneDef xmlns=\"" + Dc + "\"><PairCode>" + pair + "</PairCode><ZoneID>" + id + "</ZoneID><ZoneLimit>1.5</ZoneLimit><ZoneName>" + name + "</ZoneName></OrderZoneDef>";
        }

        [Fact]
        public void DeleteZones_AndSaveZones_CountTheRowsTheyChanged()
        {
            // Only zone 1 exists, so deleting zones 1 and 2 must report one of two.
            _b.Rows("OrderZones", "OZ_ZoneID:int,OZ_ZoneName,OZ_LowerZoneLimit:float,OZ_PairCode", "1,Near,1.5,EURUSD");

            string deleted = Call("DeleteZones", "<ZonesToDelete>" + Zone(1, "Near", "EURUSD") + Zone(2, "Far", "EURUSD") + "</ZonesToDelete>");
            // Zone 1 is renamed and one zone is added. The update message counts the one modified
            // zone, and the added zone must go through the INSERT asserted below.
            string saved = Call("SaveZones", "<ModifiedZones>" + Zone(1, "Nearer", "EURUSD") + "</ModifiedZones><AddedZones>" + Zone(0, "Far", "EURUSD") + "</AddedZones>");

            Assert.Contains("1 of 2 zones deleted successfully!", deleted);
            Assert.Contains("1 of 1 zones updated successfully!", saved);
            Assert.Contains("Status>Success<", saved);
            Assert.Contains("VALUES  (@ZoneName , @ZoneLimit, @PairCode)", _b.SqlOutput);
        }

        // The order watch thresholds: the insert (the next id), the update and the delete by id, and the duplicate check of a
        // pair with both thresholds (the service hands its arguments on in the order of the DB method: pair, far, near).
        [Fact]
        public void CcyThresholdSetup_SaveDeleteAndDuplicate()
        {
            // COLUMNPROPERTY answering 0 says the ID column is not an identity, so the insert
            // takes the next id itself: MAXVAL 4 gives @CCYThreshold_ID=5.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // The existing EURUSD row with near 0.5 and far 1.5 is what the duplicate check
            // matches.
            _b.Rows("OrderWatch_Ccy_ThresholdSetup", "ID:bigint,Ccy_Pair,Near_Threshold,Far_Threshold,MAXVAL:int", "4,EURUSD,0.5,1.5,4");

            string inserted = Call("InsertCCYThresholdSetup", "<CCYPair>USDJPY</CCYPair><NearThreshold>0.25</NearThreshold><FarThreshold>2</FarThreshold>");
            string updated = Call("UpdateCCYThresholdSetup", "<CCYThresholdID>4</CCYThresholdID><CCYPair>EURUSD</CCYPair><NearThreshold>0.75</NearThreshold><FarThreshold>1.5</FarThreshold>");
            string deleted = Call("DeleteCCYThresholdSetup", "<CCYThresholdID>4</CCYThresholdID>");
            string dup = Call("Is_Duplicate_OrderWatchThresholdSetup", "<Ccy_Pair>EURUSD</Ccy_Pair><Near_Threshold>0.5</Near_Threshold><Far_Threshold>1.5</Far_Threshold>");
            // The same values with near and far swapped must not count as a duplicate.
            string swapped = Call("Is_Duplicate_OrderWatchThresholdSetup", "<Ccy_Pair>EURUSD</Ccy_Pair><Near_Threshold>1.5</Near_Threshold><Far_Threshold>0.5</Far_Threshold>");

            Assert.Contains("InsertCCYThresholdSetupResult>true<", inserted);
            Assert.Contains("UpdateCCYThresholdSetupResult>true<", updated);
            Assert.Contains("DeleteCCYThresholdSetupResult>true<", deleted);
            Assert.Contains("Is_Duplicate_OrderWatchThresholdSetupResult>true<", dup);
            Assert.Contains("Is_Duplicate_OrderWatchThresholdSetupResult>false<", swapped);
            string sql = _b.SqlOutput;
            Assert.Contains("@CCYThreshold_ID=5", sql);
            Assert.Contains("@CCYPair=USDJPY @NearThreshold=0.25 @FarThreshold=2", sql);
            Assert.Contains("@NearThreshold=0.75", sql);
            Assert.Contains("where ID =@CCYThresholdID", sql);
        }

        // An open order's details for cancel and rebook: its order row.
        [Fact]
        public void GetOrderDetailsForCancelAndRebook_AnswersTheOrdersRow()
        {
            // One active Limit order whose row the call must return.
            _b.Rows("Order_Master", "OrderID,Active_YN,Order_Type", "11,Y,Limit");

            string found = Call("GetOrderDetailsForCancelAndRebook", "<OrderId>11</OrderId>");

            Assert.Contains("Order_Type>Limit<", found);
            Assert.Contains("AND OM.OrderID = @OrderId", _b.SqlOutput);
        }

        // The orders go as one table to BookFXOrders (a new order) or, as an RFQ, to USP_InsertOrderRFQ; the procedure's rows answer.
        [Theory]
        [InlineData("false", "BookFXOrders")]
        [InlineData("true", "USP_InsertOrderRFQ")]
        public void InsertUpdateFXOrder_SendsTheOrdersToTheirProcedure(string rfq, string procedure)
        {
            // The chosen procedure answers one booked order.
            _b.Rows(procedure, "OrderID:bigint,OM_Status", "7,BOOKED");

            // ISRFQ picks the procedure, and the order list travels in iReq with prefix a bound to
            // Dc.
            string body = Call("InsertUpdateFXOrder", "<iReq xmlns:a=\"" + Dc + "\"><a:OrderUDT><a:OrderID>7</a:OrderID><a:CustomerID>11</a:CustomerID></a:OrderUDT></iReq><ISRFQ>" + rfq + "</ISRFQ><Mode>NEWORDER</Mode>");

            Assert.Contains("OM_Status>BOOKED<", body);
            // The orders arrive as one table-valued parameter named @UDT_FXOrderData.
            Assert.Contains(procedure + " @UDT_FXOrderData=[TVP", _b.SqlOutput);
        }
    }
}
