/*
 * Drives the UCP RFQ generation SOAP service and checks it from outside. Most tests seed rows
 * through the fixture's Rows, send one operation through Call, and then check three things: the
 * HTTP status, the response text, and the SQL text read back from SqlOutput or WaitSql. Requests
 * combine the shared Who identity elements with the operation's own elements. Many result checks
 * look for entity-escaped tags because rows come back as XML text inside a string result. The
 * PlaceOrder tests share the NoteRows seeding and the escaped Orders document, and they trace how
 * orders become booked legs, a deal id answer and a queue push.
 */
using System.Net;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>255_PelroRioServicesUCPRFQ: the UCP RFQ generation and order booking service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class UCPRFQTests
    {
        /// <summary>
        /// Service folder name that Address combines with the endpoint name. Every call in this
        /// class reaches the service through Call with it.
        /// </summary>
        private const string Part = "255_PelroRioServicesUCPRFQ";
        private readonly BackEndFixture _b;

        public UCPRFQTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Sends one operation to the UCPRFQGeneration endpoint under the IUCPRFQGeneration
        /// contract and returns the status with the raw response body. The body argument is the
        /// operation's inner parameter XML.
        /// </summary>
        private (HttpStatusCode, string) Call(string operation, string body)
        {
            return _b.Soap(_b.Address(Part, "UCPRFQGeneration"), "IUCPRFQGeneration", operation, body);
        }

        private const string Who = "<EntityId>4</EntityId><HomeEntityName>HOU</HomeEntityName><LoginId>dealer1</LoginId>";

        [Fact]
        public void RFQGenerationService_SendsTheRequestToTheGenerateProcedure()
        {
            // The request object is a data contract in its own namespace, bound to the prefix a,
            // so every member element must carry that prefix to be read.
            var (status, body) = Call("RFQGenerationService", "<OUcpRfqRequestParam xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.UCP_RFQ\">"
                + "<a:HomeEntityId>4</a:HomeEntityId><a:HomeEntityCode>HOU</a:HomeEntityCode><a:HomeEntityName>House</a:HomeEntityName>"
                + "<a:LoginId>dealer1</a:LoginId><a:Note_Master_Id>812</a:Note_Master_Id><a:Param6>PRICE</a:Param6></OUcpRfqRequestParam>");

            // Any status below 300 passes here, unlike the exact 200 checks in the other tests.
            Assert.True((int)status < 300, body);
            // WaitSql is given the procedure name, and the SQL text it returns is what the next
            // line searches.
            string sql = _b.WaitSql("USP_UCP_GenerateRFQ");
            // The request's Note_Master_Id of 812 reaches the procedure as @Param5, and Param6
            // passes through unchanged as PRICE.
            Assert.Contains("USP_UCP_GenerateRFQ @HomeEntityId=4 @HomeEntityCode=HOU @HomeEntityName=House @LoginId=dealer1 @Param5=812 @Param6=PRICE", sql);
        }

        [Fact]
        public void GetBuyerIssuerMapping_AnswersTheProcedureRowsAsXml()
        {
            // Two mapping rows with PP_ID typed int. The assert looks for the second row's code,
            // so both rows must survive into the answer.
            _b.Rows("USP_UCP_GetBuyerIssuerMapping", "PP_ID:int,PP_CODE", "3,BNPP", "5,SG");

            var (status, body) = Call("GetBuyerIssuerMapping", Who + "<ProductCode>ELN</ProductCode>");

            Assert.True(200 == (int)status, body);
            // The rows come back as an XML document inside a string result, so its tags arrive
            // escaped as &lt; and &gt;.
            Assert.Contains("&lt;PP_CODE&gt;SG&lt;/PP_CODE&gt;", body);
            // Parameter order is fixed: HomeEntityName takes HOU from Who, and the ProductCode
            // element becomes @ProductCode.
            Assert.Contains("USP_UCP_GetBuyerIssuerMapping @HomeEntityName=HOU @LoginId=dealer1 @EntityId=4 @ProductCode=ELN", _b.SqlOutput);
        }

        [Fact]
        public void GetProductDetails_AnswersTheNoteRows()
        {
            // Nominal_Amount is typed decimal. The same two columns are reused by NoteRows for
            // PlaceOrder.
            _b.Rows("USP_UCP_GetProductDetails", "Issuer,Nominal_Amount:decimal", "BNPP,500000");

            var (status, body) = Call("GetProductDetails", Who + "<NoteMasterId>812</NoteMasterId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("&lt;Issuer&gt;BNPP&lt;/Issuer&gt;", body);
            // The request's NoteMasterId element is passed through as @NoteMasterId after the
            // three identity parameters.
            Assert.Contains("USP_UCP_GetProductDetails @HomeEntityName=HOU @LoginId=dealer1 @EntityId=4 @NoteMasterId=812", _b.SqlOutput);
        }

        [Fact]
        public void GetBookingCenterInfo_ReadsTheLoginsBookingCenters()
        {
            // The operation reads the login's booking centers from this mapping table rather than
            // from a procedure.
            _b.Rows("User_Group_Booking_Center_Mapping", "BookingCenterName,BookingCenterCode", "Hong Kong,HK");

            var (status, body) = Call("GetBookingCenterInfo", Who + "<Note_Master_ID>812</Note_Master_ID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("&lt;BookingCenterCode&gt;HK&lt;", body);
            // The login id from Who is written into the WHERE clause as a quoted literal, not as a
            // parameter.
            Assert.Contains("WHERE L_Id = 'dealer1'", _b.SqlOutput);
        }

        [Fact]
        public void GetTransactionShareDetails_SplitsTheNotesAssets()
        {
            // One Index row per asset, and the test expects the second value to reach the body.
            _b.Rows("Split", "Index", "0700.HK", "0005.HK");

            var (status, body) = Call("GetTransactionShareDetails", Who + "<Note_Master_ID>812</Note_Master_ID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("0005.HK", body);
            // The note id 812 is inlined unquoted into the filter on the note master alias NM.
            Assert.Contains("WHERE NM.Note_Master_Id = 812", _b.SqlOutput);
        }

        [Fact]
        public void GetOrderType_ReadsTheOrderTypesOfCommonData()
        {
            // Common_Data holds rows of several data types. Only the row typed Order Type should
            // come back.
            _b.Rows("Common_Data", "OrderType,Data_Type", "Limit,Order Type", "Weekly,Frequency");

            var (status, body) = Call("GetOrderType", Who + "<Note_Master_ID>812</Note_Master_ID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Limit", body);
            // Weekly's row has Data_Type Frequency, so its absence shows the answer is filtered by
            // Data_Type.
            Assert.DoesNotContain("Weekly", body);
        }

        [Fact]
        public void GetCustomerMapedRmDetails_AnswersTheFirstRowsRMName()
        {
            // Two RM rows for the same customer. Only the first is expected in the answer.
            _b.Rows("USP_UCP_GetCustomerMappedRMDetails", "RMName,CustomerName", "Alice Wong,ACME", "Bob Li,ACME");

            var (status, body) = Call("GetCustomerMapedRmDetails", Who + "<BookingBranch>HK</BookingBranch><CustomerName>ACME</CustomerName><NoteMasterId>812</NoteMasterId>");

            Assert.True(200 == (int)status, body);
            // The result is the first row's RMName as plain text, not escaped XML, and the second
            // row's name is ignored.
            Assert.Contains("GetCustomerMapedRmDetailsResult>Alice Wong<", body);
            // BookingBranch and CustomerName from the request are passed as parameters in that
            // order.
            Assert.Contains("@BookingBranch=HK @CustomerName=ACME", _b.SqlOutput);
        }

        [Fact]
        public void GetBookingCenterDetails_AnswersTheProcedureRows()
        {
            _b.Rows("USP_UCP_GetBookingCenterDetails", "Booking_Center", "SG");

            var (status, body) = Call("GetBookingCenterDetails", Who + "<NoteMasterId>812</NoteMasterId>");

            Assert.True(200 == (int)status, body);
            // Same escaped-XML answer shape as the other row-returning operations.
            Assert.Contains("&lt;Booking_Center&gt;SG&lt;", body);
        }

        [Fact]
        public void UpdateOrderType_RunsTheUpdateProcedure()
        {
            var (status, body) = Call("UpdateOrderType", Who + "<NoteMasterId>812</NoteMasterId><OrderType>Limit</OrderType><Share>0700.HK</Share><OrderTypeAmount>350</OrderTypeAmount>");

            Assert.True(200 == (int)status, body);
            // The operation answers a boolean, true after the update procedure runs.
            Assert.Contains("UpdateOrderTypeResult>true<", body);
            // The procedure takes OrderType before NoteMasterId, an order that differs from the
            // request's.
            Assert.Contains("USP_Update_OrderTypeDetails @OrderType=Limit @NoteMasterId=812 @Share=0700.HK @OrderTypeAmount=350", _b.SqlOutput);
        }

        /// <summary>
        /// One order, entity-escaped because OrderDetailsXml is sent as the text of a string
        /// element. Its Notional is 1000 and its OriginalNotional is 1200, and the booked amount
        /// comes from the latter.
        /// </summary>
        private const string Orders = "&lt;Orders&gt;&lt;Order&gt;&lt;BookingCenter&gt;HK&lt;/BookingCenter&gt;&lt;CifPan&gt;ACME&lt;/CifPan&gt;&lt;RMName&gt;Alice Wong&lt;/RMName&gt;"
            + "&lt;Notional&gt;1000&lt;/Notional&gt;&lt;OriginalNotional&gt;1200&lt;/OriginalNotional&gt;&lt;/Order&gt;&lt;/Orders&gt;";

        /// <summary>
        /// Seeds the six sources PlaceOrder reads: the note row, the issuer and nominal from
        /// product details, customer ids and dealer ids looked up by name, the deal id from the
        /// insert procedure, and the queue name from the push wrapper. The note row leaves
        /// Customer_Yield and Strike_Price empty.
        /// </summary>
        private void NoteRows()
        {
            _b.Rows("Note_Master", "Note_Master_Id:int,Currency,Customer_Price:decimal,Customer_Yield:decimal,Current_Spot:decimal,Strike_Price:decimal", "812,USD ,99.5,,301.2,");
            _b.Rows("USP_UCP_GetProductDetails", "Issuer,Nominal_Amount:decimal", "BNPP,500000");
            _b.Rows("CustomerDetails", "CustomerID:int,CustomerName", "71,BNPP", "72,ACME");
            _b.Rows("DealerDetails", "DealerId:int,DealerName", "9,Alice Wong");
            _b.Rows("UCP_InsertNoteDealsNoteOrders", "NoteDealID", "D-1");
            _b.Rows("USP_PUSH_NEXT_Wrapper", "return_queue_name", "BOOKED");
        }

        [Fact]
        public void PlaceOrder_BooksTheIssuerSellAndTheBuyLegsAndPushesTheQueue()
        {
            NoteRows();

            var (status, body) = Call("PlaceOrder", Who + "<TokenId>55</TokenId><ButtonId>6</ButtonId><NoteMasterId>812</NoteMasterId><AdvRsn>adv</AdvRsn>"
                + "<NonBestPriceRsn>late</NonBestPriceRsn><NonBestPriceOtherRsn>other</NonBestPriceOtherRsn><OrderDetailsXml>" + Orders + "</OrderDetailsXml>");

            Assert.True(200 == (int)status, body);
            // The seeded insert procedure answers the deal id D-1, which becomes the whole result
            // for one order.
            Assert.Contains("PlaceOrderResult>D-1<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("UCP_InsertNoteDealsNoteOrders", sql);
            // TokenId 55 and ButtonId 6 reach the push wrapper with the fixed remark Book Building
            // and the login from Who.
            Assert.Contains("USP_PUSH_NEXT_Wrapper @tokenid=55 @button_id=6 @Remark=Book Building @login_ID=dealer1", sql);
            Assert.Contains("EP_Trade_Proceed_YN", sql);
        }

        [Fact]
        public void PlaceOrder_BooksTheIssuerAsCounterpartySellAndAnswersOnlyTheBuyersBookIds()
        {
            NoteRows();
            // Adds a second order whose CifPan matches the issuer name from product details, with
            // an empty RMName, Notional 1 and OriginalNotional 300.
            string two = Orders.Replace("&lt;/Orders&gt;", "&lt;Order&gt;&lt;BookingCenter&gt;SG&lt;/BookingCenter&gt;&lt;CifPan&gt;BNPP&lt;/CifPan&gt;&lt;RMName/&gt;"
                + "&lt;Notional&gt;1&lt;/Notional&gt;&lt;OriginalNotional&gt;300&lt;/OriginalNotional&gt;&lt;/Order&gt;&lt;/Orders&gt;");

            var (status, body) = Call("PlaceOrder", Who + "<TokenId>56</TokenId><ButtonId>6</ButtonId><NoteMasterId>812</NoteMasterId><OrderDetailsXml>" + two + "</OrderDetailsXml>");

            Assert.True(200 == (int)status, body);
            // Two deal ids are answered, joined by a comma, both D-1 because the seeded insert
            // procedure answers that one id.
            Assert.Contains("PlaceOrderResult>D-1,D-1<", body);
            string sql = _b.SqlOutput;
            // Worked trace of the issuer's leg: a CounterParty sell with no dealer, the product's
            // nominal 500000 written twice, and the issuer's customer id 71 from CustomerDetails.
            Assert.True(sql.Contains("(CounterParty, Sell, BNPP, , , , 500000, 500000, 71"), sql);
            // Worked trace of the customer's leg: a buy with dealer id 9 and the order's
            // OriginalNotional 1200 (not its Notional 1000) written twice, under customer id 72.
            Assert.True(sql.Contains("(Customer, Buy, ACME, Alice Wong, 9, , 1200, 1200, 72"), sql);
            // The dealer id is found by inlining the order's RM name as a quoted literal.
            Assert.Contains("WHERE DD.DealerName ='Alice Wong'", sql);
        }

        [Fact]
        public void PlaceOrder_AnswersEmptyAndBooksNothingWhenTheOrdersLackTheNotional()
        {
            NoteRows();

            // The same order with its OriginalNotional element removed.
            var (status, body) = Call("PlaceOrder", Who + "<TokenId>57</TokenId><ButtonId>6</ButtonId><NoteMasterId>812</NoteMasterId><OrderDetailsXml>"
                + Orders.Replace("&lt;OriginalNotional&gt;1200&lt;/OriginalNotional&gt;", "") + "</OrderDetailsXml>");

            Assert.True(200 == (int)status, body);
            // An empty result may be serialized as an empty pair of tags or as a self-closing tag.
            // The body is normalized so that either form passes.
            Assert.Contains("<PlaceOrderResult/>", body.Replace("<PlaceOrderResult></PlaceOrderResult>", "<PlaceOrderResult/>"));
            // No booking insert runs when an order lacks OriginalNotional.
            Assert.DoesNotContain("UCP_InsertNoteDealsNoteOrders", _b.SqlOutput);
        }
    }
}
