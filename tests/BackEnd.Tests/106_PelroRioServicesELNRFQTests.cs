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
            [Fact]
        public void ProcessRepricedRFQ_RFQNotRepriced_MovesNoToken()
        {
            _b.Settings("IsRepriceEnabled,Y,7,N");
            _b.Rows("usp_Get_EntityID_from_RFQID", "EntityID:bigint", "7");
            _b.Rows("usp_Check_Repriced_RFQ", "RFQSource", "PRICED");

            var (status, body) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/ProcessRepricedRFQ", "\"R91\"");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">false</boolean>", body);
            Assert.Contains("usp_Check_Repriced_RFQ @RFQID=R91", _b.SqlOutput);
            Assert.DoesNotContain("usp_Repriced_Old_Note_Master_Details @RFQID=R91", _b.SqlOutput);
        }

        [Fact]
        public void GenerateNotemasterAndMoveToken_NoOldNoteMaster_Fails()
        {
            _b.Rows("usp_Repriced_Old_Note_Master_Details", "oldnoteMasterID,createdBy");

            var (status, body) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/GenerateNotemasterAndMoveToken", "\"R92\"");

            Assert.Equal(500, (int)status);
            Assert.Contains("usp_Repriced_Old_Note_Master_Details @RFQID=R92", _b.SqlOutput);
            Assert.DoesNotContain("usp_Repriced_RFQ_Move_token_Avaloq", _b.SqlOutput);
        }

        [Fact]
        public void CheckHolidays_ReadsTheHolidayFunctionsAnswer()
        {
            _b.Rows("Func_CheckForHoliday_EQC", "IsWorkingDay", "True");

            string body = new System.Net.WebClient().DownloadString(_b.Address(Part, "ELNRFQ")
                + "/CheckHolidays?Trade_Date=02-Mar-2026&Input_Date=04-Mar-2026&Base_Ccy=USD&Quanto_ccy=HKD&BankLocalCcy=SGD&DateMode=F&EntityId=7&Exchange=HKEX");

            Assert.Contains("\"CheckHolidaysResult\":true", body);
            Assert.Contains("@Input_Date=04-Mar-2026", _b.SqlOutput);
        }

        [Fact]
        public void Check_Validity_AnyRowGrantsTheCrossBorderTrade()
        {
            _b.Rows("usp_Check_Validity_For_CrossBorderTrdes", "CBUM_Day", "Monday");

            var (status, body) = _b.Soap(_b.Address(Part, "ELNRFQCommonFunctions"), "IELNRFQCommonFunctions", "Check_Validity",
                "<Booking_Center>SG</Booking_Center><strLoginId>rm1</strLoginId><localTime>2026-03-02T10:00:00</localTime>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<Check_ValidityResult>true</Check_ValidityResult>", body);
            Assert.Contains("@I_LoginId=rm1", _b.SqlOutput);
        }
    }
}
