/*
 * Exercises the ELN pool order filling SOAP service. Each test seeds procedure or table rows
 * through the shared fixture, calls one operation through Call (or the fixture's Soap directly),
 * and checks element text in the response. Assertions include the closing ">" and the next "<"
 * around a value, so only the exact value matches. Where the SQL matters, the recorded SqlOutput
 * is checked after the calls. Several tests loop over a family of operations that share one shape.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>105_PelroRioServices (ELN pool order filling), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class ELNPoolOrderFillingTests
    {
        /// <summary>
        /// Name of the hosted part, used with the service name to build the SOAP address.
        /// </summary>
        private const string Part = "105_PelroRioServices";
        private readonly BackEndFixture _b;

        public ELNPoolOrderFillingTests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void Get_OrderPool_Limits_TakesThePoolsSizesAndItsFilledOrders()
        {
            // One aggregated row feeds the count (3) and the total (350000); the pool's sizes come
            // from a separate table.
            _b.Rows("ELN_Pool_Order_Filling", "TotalOrderAmount:decimal,TotalOrderCount:int,EPOF_OrderPoolId", "350000,3,P9");
            _b.Rows("ELN_Order_Pool", "EOP_Min_Increment_Size:decimal,EOP_Max_Pool_Size:decimal,EOP_Min_Order_Size:decimal", "10000,1000000,50000");

            // Calls the fixture directly with the same address and contract that Call uses.
            var (status, body) = _b.Soap(_b.Address(Part, "ELNPoolOrderFilling"), "IELNPoolOrderFilling", "Get_OrderPool_Limits",
                "<orderPoolID>P9</orderPoolID>");

            Assert.True(200 == (int)status, body);
            // EOP_Min_Increment_Size comes back as incrementAmt, EOP_Max_Pool_Size as maxLength
            // and EOP_Min_Order_Size as minLength.
            Assert.Contains("incrementAmt>10000<", body);
            Assert.Contains("maxLength>1000000<", body);
            Assert.Contains("minLength>50000<", body);
            Assert.Contains("orderCount>3<", body);
            Assert.Contains("totalOrderAmount>350000<", body);
        }

        private (int, string) Call(string operation, string body)
        {
            // Status is cast to int so tests can compare it with 200 directly.
            var (status, text) = _b.Soap(_b.Address(Part, "ELNPoolOrderFilling"), "IELNPoolOrderFilling", operation, body);
            return ((int)status, text);
        }

        // The mail data of a pool; no mail group, so no mail goes out.
        private const string MailData = "<objSendDataToEmail xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.DataContract\">"
            + "<a:SendDataToEmailDC><a:OrderType>ELN</a:OrderType><a:PoolName>Pool A</a:PoolName><a:TO_GroupMailID></a:TO_GroupMailID></a:SendDataToEmailDC></objSendDataToEmail>";

        [Fact]
        public void Check_OrderPool_Status_ReadsThePoolsFlagsInCapitals()
        {
            // Flags and the expiry are stored in lower or mixed case to show that the service
            // upper-cases them.
            _b.Rows("ELN_Order_Pool", "EOP_PoolOpen_YN,EOP_ManualHedgeYN,EOP_HedgeYN,EOP_Pool_EndDate", "y,n,y,15-Jan-2027 10:00");

            var (status, body) = Call("Check_OrderPool_Status", "<orderPoolID>P9</orderPoolID>");

            Assert.True(200 == status, body);
            Assert.Contains("poolStatus>Y<", body);
            Assert.Contains("manualHedgeStatus>N<", body);
            Assert.Contains("hedgeStatus>Y<", body);
            // "15-Jan-2027 10:00" is answered as "15-JAN-2027 10:00": the whole text is
            // upper-cased, the date included.
            Assert.Contains("PoolExpiryDateTime>15-JAN-2027 10:00<", body);
        }

        [Fact]
        public void Get_OrderCount_And_Get_OrderTotal_CountAndSumThePoolsFilledOrders()
        {
            _b.Rows("ELN_Pool_Order_Filling", "TotalOrderAmount:decimal,TotalOrderCount:int,EPOF_OrderPoolId", "350000,3,P9");

            var (status, count) = Call("Get_OrderCount", "<orderPoolID>P9</orderPoolID>");
            // The second call's status is discarded; only the count call's status is checked.
            var (_, total) = Call("Get_OrderTotal", "<orderPoolID>P9</orderPoolID>");

            Assert.True(200 == status, count);
            Assert.Contains("Get_OrderCountResult>3<", count);
            Assert.Contains("Get_OrderTotalResult>350000<", total);
            // Only active orders are counted and summed; an order whose flag is null counts as
            // active.
            Assert.Contains("AND Upper(Coalesce(EOPF.EPOF_Active_Deal_YN,'Y')) = 'Y'", _b.SqlOutput);
        }

        [Fact]
        public void SetLockMaintenance_AnswersTheLockTheProcedureGives()
        {
            // The lock is held by alice while bob asks for it. The answer is the procedure's row
            // as is, not the caller's request.
            _b.Rows("usp_Lock_Maintenance", "LockStatus,CurrentLockBy", "LOCKED,alice");

            var (status, body) = Call("SetLockMaintenance", "<sObjectType>POOL</sObjectType><sObjectCode>ELN</sObjectCode><sObjectID>P9</sObjectID>"
                + "<sLockedBy>bob</sLockedBy><sLockedIP>127.0.0.1</sLockedIP><sLockOperation>LOCK</sLockOperation>");

            Assert.True(200 == status, body);
            Assert.Contains("LockStatus>LOCKED<", body);
            Assert.Contains("CurrentLockBy>alice<", body);
        }

        [Fact]
        public void Get_All_Pool_ListsThePoolsOfTheProcedure()
        {
            // Two rows of different types are seeded; the body must list both.
            _b.Rows("usp_Get_AllPrd_Order_Pool_Details", "EOP_OrderPoolId,OrderCount,EOP_Type", "P1,2,ELN", "P2,0,DRA");

            var (status, body) = Call("Get_All_Pool", "<strEopType>ELN</strEopType><strCreatedBy>bob</strCreatedBy><strFilterMode>ALL</strFilterMode>"
                + "<strFromDate>01-Jan-2027</strFromDate><strToDate>31-Jan-2027</strToDate><strDateMode>T</strDateMode>");

            Assert.True(200 == status, body);
            Assert.Contains("EOP_OrderPoolId>P1<", body);
            Assert.Contains("EOP_OrderPoolId>P2<", body);
            Assert.Contains("OrderCount>2<", body);
        }

        [Fact]
        public void Insert_ELN_Order_Pool_AnswersTheNewPoolsId()
        {
            _b.Rows("usp_Insert_Pool_Details", "PoolID", "EOP42");

            // The RFQ XML is sent escaped, as text inside the SOAP element. MailData names no mail
            // group.
            var (status, body) = Call("Insert_ELN_Order_Pool", "<strXMLNote_RFQ>&lt;RFQ/&gt;</strXMLNote_RFQ>" + MailData);

            Assert.True(200 == status, body);
            Assert.Contains("Insert_ELN_Order_PoolResult>EOP42<", body);
            Assert.Contains("usp_Insert_Pool_Details", _b.SqlOutput);
        }

        [Fact]
        public void Update_Order_Pool_OpenClose_OpensThePool()
        {
            var (status, body) = Call("Update_Order_Pool_OpenClose", "<strPoolAction>Y</strPoolAction><strPoolID>EOP42</strPoolID><sLoginId>bob</sLoginId>" + MailData);

            Assert.True(200 == status, body);
            Assert.Contains("Update_Order_Pool_OpenCloseResult>true<", body);
            // strPoolAction Y reaches the procedure as @Flag_YN=Y, with the pool id and user.
            Assert.Contains("USP_Update_Order_Pool_OpenClose_Flag @Flag_YN=Y @Pool_ID=EOP42 @User=bob", _b.SqlOutput);
        }

        [Fact]
        public void DeactivatePoolOrder_SetsTheOrderInactive()
        {
            // Only the update's SET clause is checked; the order id is not.
            var (status, body) = Call("DeactivatePoolOrder", "<iPoolOrderId>7</iPoolOrderId><sUserId>bob</sUserId>");

            Assert.True(200 == status, body);
            Assert.Contains("DeactivatePoolOrderResult>true<", body);
            Assert.Contains("SET EPOF_Active_Deal_YN = 'N'", _b.SqlOutput);
        }
            [Fact]
        public void ReadOperations_ListTheRowsOfTheirProcedures()
        {
            // Family: the read operations pass their arguments to one procedure through GetDataTableFromStProc and list its rows.
            const string dates = "<strFromDate>01-Jan-2027</strFromDate><strToDate>31-Jan-2027</strToDate>";
            // Each case is the operation, the procedure it reads, a column to seed and the SOAP
            // arguments.
            var cases = new[]
            {
                ("Get_ACCDCC_Pool_RFQ_Details", "USP_Get_ACCDCC_Pool_RFQ_Details", "ER_QuoteRequestId", "<RFQ_ID>R1</RFQ_ID>"),
                ("Get_DRAFCN_Pool_RFQ_Details", "USP_Get_DRAFCN_Pool_RFQ_Details", "DRAType", "<RFQ_ID>R1</RFQ_ID>"),
                ("Get_ELN_Pool_RFQ_Details", "USP_Get_ELN_Pool_RFQ_Details", "Share", "<RFQ_ID>R1</RFQ_ID>"),
                ("Get_Pool_OrderFilledDetails", "USP_Get_ELN_Order_Pool_Filling_From_Pool_ID", "EPOF_OrderId", "<PoolId>P9</PoolId>"),
                ("Get_ELN_Pool", "usp_Get_ELN_Order_Pool_Details", "EOP_OrderPoolName",
                    "<strEopType>ELN</strEopType><strCreatedBy>bob</strCreatedBy><strFilterMode>ALL</strFilterMode>" + dates),
                ("Get_OrderPoolData_ACCDEC", "usp_Get_ACCDEC_Order_Pool_Details", "EOP_OrderPoolName", "<strEOPType>ACC</strEOPType><strCreatedBy>bob</strCreatedBy>" + dates),
                ("Get_OrderPoolData_DRAFCN", "usp_Get_DRAFCN_Order_Pool_Details", "EOP_OrderPoolName", "<strEopType>DRA</strEopType><strCreatedBy>bob</strCreatedBy>" + dates),
                ("Fill_ELNORDER_LOG_Redirected", "usp_Get_EQ_order_Details_Redirected", "EOP_OrderPoolId",
                    "<scheme_name>S</scheme_name><From_TradeDate>01-Jan-2027</From_TradeDate><To_TradeDate>31-Jan-2027</To_TradeDate>"
                    + "<username>bob</username><RMName>rm</RMName><strMode>ALL</strMode>"),
            };
            // The loop runs in one test, so the seeded rows and the recorded SQL build up across
            // cases.
            foreach (var (operation, proc, column, args) in cases)
            {
                // Values carry the operation's name, e.g. "Get_ELN_Pool-1", so a body can only
                // pass with its own procedure's rows.
                _b.Rows(proc, column, operation + "-1", operation + "-2");

                var (status, body) = Call(operation, args);

                Assert.True(200 == status, operation + ": " + body);
                Assert.Contains(column + ">" + operation + "-1<", body);
                Assert.Contains(column + ">" + operation + "-2<", body);
            }
            // For the DRA/FCN read, strEopType reaches the procedure as @EOP_Description, and
            // @PoolType is sent empty.
            Assert.Contains("usp_Get_DRAFCN_Order_Pool_Details @EOP_Description=DRA @CreatedBy=bob @PoolType= @FromDate=01-Jan-2027 @TODate=31-Jan-2027", _b.SqlOutput);
        }

        [Fact]
        public void Insert_ACCDEC_And_DRAFCN_Order_Pool_AnswerTheNewPoolsIdOfTheirProcedures()
        {
            // Family (with Insert_ELN_Order_Pool): the pool inserts answer their procedure's @PoolID and build the mail in their pool's layout.
            _b.Rows("usp_Insert_ACCDEC_Pool_Details", "PoolID", "ACC7");
            // Each insert procedure is seeded with its own id, so a call routed to the wrong
            // procedure would answer the other id.
            _b.Rows("usp_Insert_DRAFCN_Pool_Details", "PoolID", "DRA8");

            var (status, acc) = Call("Insert_ACCDEC_Order_Pool", "<strXMLNote_RFQ>&lt;RFQ/&gt;</strXMLNote_RFQ>" + MailData);
            var (_, dra) = Call("Insert_DRAFCN_Order_Pool", "<strXMLNote_RFQ>&lt;RFQ/&gt;</strXMLNote_RFQ>" + MailData);

            // Only the first call's status is checked; the second is judged by its result alone.
            Assert.True(200 == status, acc);
            Assert.Contains("Insert_ACCDEC_Order_PoolResult>ACC7<", acc);
            Assert.Contains("Insert_DRAFCN_Order_PoolResult>DRA8<", dra);
        }

        [Fact]
        public void UpdatePools_RunTheirProcedureForThePool()
        {
            // Family: the ELN, ACC/DEC and DRA/FCN pool updates pass the RFQ XML and pool id to their procedure, then mail the pool's group.
            foreach (var (operation, proc) in new[] { ("Update_ELN_Order_Pool", "usp_Update_Pool_Details"),
                ("Update_ACCDEC_Pool", "usp_Update_ACCDEC_Pool_Details"), ("Update_DRAFCN_Pool", "usp_Update_DRFCN_Pool_Details") })
            {
                // Every update gets the same RFQ XML and pool id; only the procedure name differs
                // between cases.
                var (status, body) = Call(operation, "<strXMLNote_RFQ>&lt;RFQ/&gt;</strXMLNote_RFQ><PoolID>EOP42</PoolID>" + MailData);

                Assert.True(200 == status, operation + ": " + body);
                Assert.Contains(operation + "Result>true<", body);
                // SqlOutput accumulates over the loop, so each check looks for its own procedure
                // followed by its arguments.
                Assert.Contains(proc + " @xmlRFQDetails=<RFQ/> @PoolID=EOP42", _b.SqlOutput);
            }
        }

        [Fact]
        public void ManualHedge_ELN_Order_Pool_PassesTheSharesPricesToTheHedgingProcedure()
        {
            // Share 3 has no price, and the SOAP element is left empty.
            var (status, body) = Call("ManualHedge_ELN_Order_Pool", "<strShare1ExecPrc>101.5</strShare1ExecPrc><strShare2ExecPrc>99</strShare2ExecPrc>"
                + "<strShare3ExecPrc></strShare3ExecPrc><PoolID>EOP42</PoolID><sHedgeBy>bob</sHedgeBy>");

            Assert.True(200 == status, body);
            Assert.Contains("ManualHedge_ELN_Order_PoolResult>true<", body);
            // The parameters are recorded in a different order from the request: Share1, PoolID,
            // HedgeBy, then Share2 and Share3. The empty third price stays as an empty value.
            Assert.Contains("usp_PoolManualHedging @Share1ExecPrice=101.5 @PoolID=EOP42 @HedgeBy=bob @Share2ExecPrice=99 @Share3ExecPrice=", _b.SqlOutput);
        }
    }
}
