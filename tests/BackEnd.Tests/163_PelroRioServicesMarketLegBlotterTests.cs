/*
 * Calls the market leg blotter service's two read operations over SOAP. The tests check that
 * fixture rows come back as elements, that the arguments reach the SQL output, and that a failing
 * procedure yields a fault.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>163_PelroRioServicesMarketLegBlotter: the market leg blotter service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class MarketLegBlotterTests
    {
        private readonly BackEndFixture _b;

        public MarketLegBlotterTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Returns the status and body without asserting, so the fault test can inspect a failed
        /// reply; no user element is added to the body.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("163_PelroRioServicesMarketLegBlotter", "MarketLegBlotter"), "IMarketLegBlotter", operation, body);
        }

        [Fact]
        public void Get_MarketLegBlotterDetails_AnswersTheFillsOfTheDateRange()
        {
            _b.Rows("USP_Market_Leg_Blotter", "Trade_Ref,Broker_Counterparty_Name,ISIN,Filled_qty_Nominal", "T1,Broker A,XS0001,1500", "T2,Broker B,XS0002,250");

            var (status, body) = Call("Get_MarketLegBlotterDetails", "<I_FromDate>01-Dec-2026</I_FromDate><I_Todate>14-Dec-2026</I_Todate>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<d4p1:Broker_Counterparty_Name>Broker A</d4p1:Broker_Counterparty_Name>", body);
            Assert.Contains("<d4p1:Filled_qty_Nominal>250</d4p1:Filled_qty_Nominal>", body);
            Assert.Contains("<d4p1:Trade_Ref>T2</d4p1:Trade_Ref>", body);
            // The date strings should reach the procedure unchanged, in the same dd-Mon-yyyy form
            // they were sent in.
            string sql = _b.SqlOutput;
            Assert.Contains("01-Dec-2026", sql);
            Assert.Contains("14-Dec-2026", sql);
        }

        [Fact]
        public void Get_MarketLegBlotterOrderDetails_AnswersTheOrdersOfTheDeal()
        {
            _b.Rows("USP_Market_Leg_Blotter_Order_Details", "Trade_Ref,Customer_Name,Price", "D7,Jane Doe,101.25");

            var (status, body) = Call("Get_MarketLegBlotterOrderDetails", "<I_DealID>D7</I_DealID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<d4p1:Customer_Name>Jane Doe</d4p1:Customer_Name>", body);
            Assert.Contains("<d4p1:Price>101.25</d4p1:Price>", body);
            // The deal id is expected to travel as the procedure's @DealID parameter.
            Assert.Contains("@DealID", _b.SqlOutput);
        }

        [Fact]
        public void AFailingProcedureIsAFault()
        {
            // The value x cannot be read as the int that the column spec declares. This is
            // expected to make the procedure call fail, so that the service answers with a SOAP
            // fault.
            _b.Rows("USP_Market_Leg_Blotter_Order_Details", "Price:int", "x");

            var (_, body) = Call("Get_MarketLegBlotterOrderDetails", "<I_DealID>D8</I_DealID>");

            Assert.Contains("s:Fault", body);
        }
    }
}
