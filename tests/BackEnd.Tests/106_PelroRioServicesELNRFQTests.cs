using Xunit;

namespace BackEnd.Tests
{
    /// <summary>106_PelroRioServicesELNRFQ with 121_PelroRioServices (one project), as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class ELNRFQTests
    {
        private const string Part = "106_PelroRioServicesELNRFQ";
        private readonly BackEndFixture _b;

        public ELNRFQTests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void CheckForAsyncPriceResponsewithMail_Rewrite_MapsThePricesOfTheQuote()
        {
            _b.Rows("usp_Check_Price_Response_Multiple_New", "EP_ER_QuoteRequestId,Response,ClientYield", "Q55,Y,4.25");

            var (status, body) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/CheckForAsyncPriceResponsewithMail_Rewrite",
                "{\"strQuote_ID\":\"Q55\",\"strTimeout\":\"30\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"EP_ER_QuoteRequestId\":\"Q55\"", body);
            Assert.Contains("\"ClientYield\":\"4.25\"", body);
            Assert.Contains("@RFQ_Request_ID=Q55", _b.SqlOutput);
        }

        [Fact]
        public void FXQuickOrderRequest_InternalStream_BooksTheRFQInternally()
        {
            _b.Settings("FXCash_EnableInternalPriceStream,Y,0,Y");
            const string dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.DataContracts\"";

            var (status, body) = _b.Soap(_b.Address(Part, "FIXFXRFS"), "IFIXFXRFS", "FXQuickOrderRequest",
                "<oOrderRequest " + dc + "><a:External_Quote_ID>Q77_1</a:External_Quote_ID><a:FR_Future_Settlement_Date1>2026-03-02</a:FR_Future_Settlement_Date1>"
                + "<a:RFQ_ID>R77</a:RFQ_ID><a:RFQ_Request_ID>R77A</a:RFQ_Request_ID></oOrderRequest>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("usp_Update_FX_Internal_Booking_RFS @RFQ_ID=R77 @ExternalQuoteID=Q77_1", _b.SqlOutput);
        }
    }
}
