using System.Net;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>208_PelroRioServicesRESTtoUCPAdaptor: the REST-to-UCP adaptor service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class RESTtoUCPAdaptorTests
    {
        private const string Template = "{\"Quote\":\"[ER_QuoteRequestId]\",\"Notional\":\"[ER_Notional$2]\"}";
        private readonly BackEndFixture _b;

        public RESTtoUCPAdaptorTests(BackEndFixture b)
        {
            _b = b;
        }

        // Every operation takes the same eleven strings; the tests vary the request JSON, the caller and the template.
        private string Call(string operation, string json, string template = Template, string app = "APP1")
        {
            string body = "<responseJSON>" + WebUtility.HtmlEncode(json) + "</responseJSON><DealRef>D1</DealRef><Product_Code>ELN</Product_Code>"
                + "<Template_Code>T1</Template_Code><Event_Code>E1</Event_Code><UCP_Template_Id>1</UCP_Template_Id><App_UID>" + app + "</App_UID>"
                + "<Entity_Id>1</Entity_Id><UCPTokenId>77</UCPTokenId><UCPButtonId>B1</UCPButtonId><responseTemplateContent>"
                + WebUtility.HtmlEncode(template) + "</responseTemplateContent>";
            var (status, answer) = _b.Soap(_b.Address("208_PelroRioServicesRESTtoUCPAdaptor", "REST_to_UCP_Adaptor"), "IREST_to_UCP_Adaptor", operation, body);
            Assert.True(status == HttpStatusCode.OK, answer);
            return WebUtility.HtmlDecode(answer);
        }

        // The quote's tags are read from the deal procedure and the numeric one formatted at its precision.
        private void Quote(string owner, string state)
        {
            _b.Rows("usp_SOLAR_RESTAPI_ValidateQuoteIDWithOBOClientName", "OBOClientName", owner);
            _b.Rows("USP_SOLAR_RESTAPI_CheckIfRFQIsResponded", "ReturnVal", state);
            _b.Rows("USP_Interface_Get_Tags_Info", "COLUMN_NAME,DTI_DATA_TYPE,DTI_PRECISION", "ER_QuoteRequestId,VARCHAR,0", "ER_Notional,DECIMAL,2");
            _b.Rows("USP_INTERFACE_GET_STP_DEAL_INFO_FILGEN", "ER_QuoteRequestId,ER_Notional", "Q9,1234567.5");
        }

        [Fact]
        public void GetQuoteResponse_FillsTheTemplateFromTheQuoteAndFlagsAResponse()
        {
            Quote("APP1", "RESPONDED");
            _b.Rows("usp_Update_FlagStaus_SellSide", "Done", "1");

            string answer = Call("GetQuoteResponse", "{\"QuoteId\":\"Q9\"}");

            Assert.Contains("{\"Quote\":\"Q9\",\"Notional\":\"1,234,567.50\"}", answer);
            Assert.Contains("usp_Update_FlagStaus_SellSide", _b.SqlOutput);
        }

        // A quote of another application, or a request without its id, is refused before any tag is read.
        [Fact]
        public void GetQuoteResponse_RefusesAQuoteOfAnotherCallerOrNoQuoteId()
        {
            Quote("APP2", "OPEN");

            Assert.Contains("Invalid QuoteID", Call("GetQuoteResponse", "{\"QuoteId\":\"Q9\"}"));
            Assert.Contains("QuoteId not found.", Call("GetQuoteResponse", "{\"Other\":\"Q9\"}"));
            Assert.DoesNotContain("FILGEN", _b.SqlOutput);
        }

        // Mandatory fields are checked in turn; an on-behalf-of client other than the caller is refused.
        [Fact]
        public void RestToUCPAdaptor_ChecksTheRequestsFields()
        {
            Assert.Contains("ProductName not found.", Call("RestToUCPAdaptor", "{\"SolveFor\":\"Coupon\"}"));
            Assert.Contains("Invalid SolveFor.", Call("RestToUCPAdaptor", "{\"ProductName\":\"ELN\",\"SolveFor\":\"\"}"));
            Assert.Contains("BuysideRFQID not found.", Call("RestToUCPAdaptor", "{\"ProductName\":\"ELN\",\"SolveFor\":\"Coupon\"}"));
            Assert.Contains("Invalid OBOClientName", Call("RestToUCPAdaptor", "{\"ProductName\":\"ELN\",\"SolveFor\":\"Coupon\",\"BuysideRFQID\":\"B7\",\"OBOClientName\":\"APP2\"}"));
        }

        // With no user mapped to the client the request is staged and answered with a failure.
        [Fact]
        public void RestToUCPAdaptor_StagesARequestOfAnUnmappedClient()
        {
            string answer = Call("RestToUCPAdaptor", "{\"ProductName\":\"ELN\",\"SolveFor\":\"Coupon\",\"BuysideRFQID\":\"B7\"}");

            Assert.Contains("Error occurred while processing", answer);
            Assert.Contains("USP_StageRequest_SolarAPI", _b.SqlOutput);
        }

        // A ticket's status fills the template from its quote; an unknown ticket is refused.
        [Fact]
        public void TicketRequestStatus_AnswersFromTheTicketsQuote()
        {
            Quote("APP1", "OPEN");
            _b.Rows("USP_FetchRFQIDFromNoteDealID_SOLAR", "ER_quoterequestid", "Q9");

            Assert.Contains("\"Quote\":\"Q9\"", Call("TicketRequestStatus", "{\"TicketId\":\"T5\"}"));
            _b.Rows("USP_FetchRFQIDFromNoteDealID_SOLAR", "ER_quoterequestid");
            Assert.Contains("Invalid TicketId.", Call("TicketRequestStatus", "{\"TicketId\":\"T6\"}"));
        }

        // Only the procedure's "Y" cancels the ticket.
        [Fact]
        public void TicketRequestCancel_CancelsOnlyWhenTheProcedureSaysY()
        {
            Quote("APP1", "OPEN");
            _b.Rows("USP_FetchRFQIDFromNoteDealID_SOLAR", "ER_quoterequestid", "Q9");
            _b.Rows("usp_Update_Pending_Order_Cancel", "SuccessYN", "Y");
            Assert.Contains("Ticket cancelled.", Call("TicketRequestCancel", "{\"TicketId\":\"T5\"}"));

            _b.Rows("usp_Update_Pending_Order_Cancel", "SuccessYN", "N");
            Assert.Contains("Order cannot be cancelled.", Call("TicketRequestCancel", "{\"TicketId\":\"T5\"}"));
        }

        // The indicative termsheet of an owned quote is asked of the product creation wrapper, then the template answered.
        [Fact]
        public void DocRequest_AnswersOnceTheTermsheetIsRequested()
        {
            Quote("APP1", "OPEN");
            _b.Rows("USP_SOLAR_CheckifTermsheetExists", "ReturnVal", "TRUE");

            Assert.Contains("\"Notional\":\"1,234,567.50\"", Call("DocRequest", "{\"QuoteId\":\"Q9\"}"));
            Assert.Contains("USP_SOLAR_CheckifTermsheetExists", _b.SqlOutput);
        }

        // The KID request answers the template only once the quote's KID is there.
        [Fact]
        public void DocRequestKID_AnswersOnlyWhenTheKidExists()
        {
            Quote("APP1", "OPEN");
            Assert.Contains("Error occurred while processing", Call("DocRequestKID", "{\"QuoteId\":\"Q9\"}"));

            _b.Rows("USP_SOLAR_CheckifKIDExists", "ReturnVal", "TRUE");
            Assert.Contains("\"Notional\":\"1,234,567.50\"", Call("DocRequestKID", "{\"QuoteId\":\"Q9\"}"));
            Assert.Contains("USP_SOLAR_CheckifKIDExists @QuoteID=Q9", _b.SqlOutput);
        }

        // The final and the individual file requests answer the owned quote's template without asking for any document.
        [Theory]
        [InlineData("DocRequestFinal")]
        [InlineData("DocRequestIndFile")]
        public void DocRequestFinalAndIndFile_AnswerTheTemplateWithoutADocumentRequest(string operation)
        {
            Quote("APP1", "OPEN");

            Assert.Contains("{\"Quote\":\"Q9\",\"Notional\":\"1,234,567.50\"}", Call(operation, "{\"QuoteId\":\"Q9\"}"));
            Assert.DoesNotContain("USP_SOLAR_Checkif", _b.SqlOutput);
        }

        // An order needs the quote's product fields, a quote forwarded to the client and no earlier ticket.
        [Fact]
        public void PlaceOrder_RefusesAnOrderTheQuoteDoesNotAllow()
        {
            const string order = "{\"QuoteId\":\"Q9\",\"ClientTicketId\":\"C1\",\"OrderType\":\"Market\",\"TradeType\":\"Buy\"";
            Quote("APP1", "OPEN");
            _b.Rows("USP_SOLAR_GetFieldsForTicketRequestFromRFQID", "ER_CashCurrency,ER_Product", "USD,Accumulator");
            Assert.Contains("NoOfSharesPerDay not found.", Call("PlaceOrder", order + "}"));

            Assert.Contains("Action not allowed at this stage of the quote", Call("PlaceOrder", order + ",\"NoOfSharesPerDay\":\"100\"}"));

            _b.Rows("USP_SOLAR_RESTAPI_CheckIfRFQIsResponded", "ReturnVal", "FORWARDED");
            _b.Rows("USP_SOLAR_RESTAPI_FetchTicketIDFromRFQID", "ReturnVal", "T5");
            Assert.Contains("Order has already been placed for this quote!", Call("PlaceOrder", order + ",\"NoOfSharesPerDay\":\"100\"}"));
        }

        // A client-format request: its product found by the mapped script, turned into the adaptor's JSON by the request
        // mapping, refused for want of a user and the failure answered through the sync-fail mapping (the stand-in gives one for both).
        [Fact]
        public void ExternalAPIFormatRequest_MapsTheClientsRequestAndItsFailure()
        {
            _b.Rows("usp_Get_API_ProductIdentification_Data", "Script,Product,Provider", "return (string)JSON.Prod;,ELN,PP1");
            _b.Rows("usp_fetch_API_Mappings", "JSONTemplate",
                "\"{\"\"ProductName\"\":\"\"JSON.Prod\"\",\"\"SolveFor\"\":\"\"JSON.Solve\"\",\"\"BuysideRFQID\"\":\"\"JSON.Ref\"\",\"\"Msg\"\":\"\"JSON.Message\"\"}\"");

            string answer = Call("ExternalAPIFormatRequest", "{\"Prod\":\"ELN\",\"Solve\":\"Coupon\",\"Ref\":\"B7\"}");

            Assert.Contains("\"Msg\":\"Error occurred while processing", answer);
            Assert.Contains("USP_StageRequest_SolarAPI", _b.SqlOutput);
        }

        [Fact]
        public void RestToUCPAdaptorDummy_AnswersSuccess()
        {
            Assert.Contains("{\"Status\": \"SUCCESS\", \"Message\": \"\"}", Call("RestToUCPAdaptorDummy", "{}"));
        }
    }
}
