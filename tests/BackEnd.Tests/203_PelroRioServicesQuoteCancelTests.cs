/*
 * Calls the quote cancel SOAP contract and checks each reply against the rows seeded under a table
 * or procedure name, and against the SQL text the fixture logs. Call returns the status instead of
 * asserting it, so a test can make follow-up calls without checking each one.
 * UpdateQuoteCancelDetails is called three times with different CancelBy modes, and a single read
 * of SqlOutput afterwards is expected to hold the parameter lists from all three.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>203_PelroRioServicesQuoteCancel: the quote cancel service (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class QuoteCancelTests
    {
        private readonly BackEndFixture _b;

        public QuoteCancelTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            // The endpoint is addressed by service part and contract name, and the action by the
            // IQuoteCancel interface plus the operation.
            var (status, answer) = _b.Soap(_b.Address("203_PelroRioServicesQuoteCancel", "QuoteCancel"), "IQuoteCancel", operation, body);
            return ((int)status, answer);
        }

        // The providers mapped to the cancel screen's products, from the two-way map joined to the providers.
        [Fact]
        public void Get_PriceProvider_ListsTheMappedProviders()
        {
            // Two providers are seeded; the reply must carry BNK from the first and PP_ID 5 from
            // the second.
            _b.Rows("Two_Way_Map", "Price_Provider,PP_ID:bigint", "BNK,3", "XYZ,5");

            var (status, body) = Call("Get_PriceProvider", "<Product>ELN</Product>");

            Assert.True(status == 200, body);
            Assert.Contains("Price_Provider>BNK<", body);
            Assert.Contains("PP_ID>5<", body);
            // The request passes ELN, yet the assertion expects the query's product list to begin
            // with 'ELI'.
            Assert.Contains("WHERE product IN ('ELI'", _b.SqlOutput);
        }

        [Fact]
        public void GetQuoteCancelData_ReturnsTheProceduresQuotes()
        {
            _b.Rows("usp_ELI_getDataForQuoteCancel", "ExtQuoteID,QuoteID,Underlying,Quote_Status", "E1,Q1,AAPL,Open");

            // The three request values are bound, in order, as the procedure's parameters.
            var (status, body) = Call("GetQuoteCancelData", "<PP_ID>3</PP_ID><CancelBy>QuoteID</CancelBy><FilterList>Q1</FilterList>");

            Assert.True(status == 200, body);
            Assert.Contains("QuoteID>Q1<", body);
            Assert.Contains("Underlying>AAPL<", body);
            Assert.Contains("usp_ELI_getDataForQuoteCancel @PP_ID=3 @CancelBy=QuoteID @FilterList=Q1", _b.SqlOutput);
        }

        // The cancel list goes in as internal quote ids, underlyings, or (any other mode) exchanges; the provider always.
        [Fact]
        public void UpdateQuoteCancelDetails_PutsTheListWhereTheModeSays()
        {
            _b.Rows("usp_UpdateQuotePullback_EmailPP", "QuoteRequestId,ER_UnderlyingCode,Status", "Q1,AAPL,Cancelled");

            // The lowercase "quoteid" still routes the list to @InternalQuoteIDList, so the mode
            // comparison ignores case.
            var (status, body) = Call("UpdateQuoteCancelDetails", "<CancelBy>quoteid</CancelBy><CancelList>Q1,Q2</CancelList><PP_Name>BNK</PP_Name>");
            // The Underlying mode puts AAPL in @UnderlyingList and leaves the other lists empty.
            Call("UpdateQuoteCancelDetails", "<CancelBy>Underlying</CancelBy><CancelList>AAPL</CancelList><PP_Name>BNK</PP_Name>");
            // An empty CancelBy falls through to the exchange list, with XYZ as the provider.
            Call("UpdateQuoteCancelDetails", "<CancelBy></CancelBy><CancelList>XNAS</CancelList><PP_Name>XYZ</PP_Name>");

            Assert.True(status == 200, body);
            Assert.Contains("QuoteRequestId>Q1<", body);
            Assert.Contains("Status>Cancelled<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@QuoteIDList= @InternalQuoteIDList=Q1,Q2 @ProductCountryList= @ProductList= @ppName=BNK", sql);
            Assert.Contains("@UnderlyingList=AAPL @QuoteIDList= @InternalQuoteIDList= @ProductCountryList= @ProductList= @ppName=BNK", sql);
            Assert.Contains("@ExchangeList=XNAS @UnderlyingList= ", sql);
            Assert.Contains("@ppName=XYZ", sql);
        }
    }
}
