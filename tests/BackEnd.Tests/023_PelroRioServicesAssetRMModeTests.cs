/*
 * Checks the RM mode asset service over SOAP. One theory covers every operation named in its
 * summary. For each, it seeds a one-column result for the named procedure and calls the operation
 * with the given body. It then expects the value in the answer and an EXEC of that procedure, with
 * its parameters, in the recorded SQL. A separate test covers two operations that each answer one
 * scalar value.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>023_PelroRioServicesAssetRMMode: the RM mode asset service (prices, holdings, exchanges, RMs), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class AssetRMModeTests
    {
        private readonly BackEndFixture _b;

        public AssetRMModeTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode, string) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("023_PelroRioServicesAssetRMMode", "Asset_RMMode"), "IAsset_RMMode", operation, body);
        }

        /// <summary>
        /// The operations that pass their arguments to one procedure and answer its rows: Get_AssetPriceData, Get_PriceHistoryData,
        /// GetCustomerHoldingsData, AllExchanges, GetExchange, Get_PricegraphData and GetRMnames.
        /// </summary>
        [Theory]
        [InlineData("Get_AssetPriceData", "<LoginID>rm1</LoginID><AssetCode>VOD</AssetCode><AssetName>Vodafone</AssetName><AssetType>EQ</AssetType>",
            "USP_Get_Security_Price_Data_RM", "DayHigh", "101.5", "@LoginID=rm1 @Code=VOD @name=Vodafone @AssetType=EQ")]
        [InlineData("Get_PriceHistoryData", "<StockCode>VOD</StockCode><FromDate>2026-01-01</FromDate><ToDate>2026-02-01</ToDate><TimePeriod>1M</TimePeriod>",
            "Get_PriceHistoryData", "IH_Fixing_Value", "99.25", "@StockCode=VOD @FromDate=2026-01-01 @ToDate=2026-02-01 @TimePeriod=1M")]
        [InlineData("GetCustomerHoldingsData", "<Id>7</Id><custId>C42</custId><sharename>Vodafone</sharename><RM>rm1</RM>",
            "USP_Get_SecurityHolding_Details_By_Asset_RM", "CEHD_Available_Qty", "1200", "@Id=7 @custId=C42 @sharename=Vodafone @RM=rm1")]
        [InlineData("AllExchanges", "<RM>rm1</RM>", "USP_ExpandAll_Exchanges_RM", "IM_Index_Code", "FTSE100", "@RM=rm1")]
        [InlineData("GetExchange", "<RM>rm2</RM>", "Get_exchange_list_RM", "Long_Name", "London Stock Exchange", "@RM=rm2")]
        [InlineData("Get_PricegraphData", "", "Get_pricegraphdata", "paircode_Audit", "VOD.L", "")]
        [InlineData("GetRMnames", "<User>jdoe</User><entityID>3</entityID>", "Get_RMForUser", "Dealing_RM", "rm3", "@I_UserID=jdoe @I_EntityID=3")]
        public void ProcedureOperations_AnswerTheProcedureRows(string operation, string body, string procedure, string column, string value, string parameters)
        {
            // Seeds one row with one column, so the answer must carry exactly this column and
            // value.
            _b.Rows(procedure, column, value);

            var (status, answer) = Call(operation, body);

            // On failure, the message shows the answer body.
            Assert.True(200 == (int)status, answer);
            Assert.Contains(column + ">" + value + "<", answer);
            // Trim removes the trailing space when the parameters are empty: for
            // Get_PricegraphData the expected text is "EXEC Get_pricegraphdata". Parameter names
            // can differ from the request's names, as when GetRMnames sends User and entityID as
            // @I_UserID and @I_EntityID.
            Assert.Contains(("EXEC " + procedure + " " + parameters).Trim(), _b.SqlOutput);
        }

        [Fact]
        public void GetObjectName_RM_And_GetExchangeCcy_RM_AnswerTheFunctionsValue()
        {
            // Each operation reads its own source, so each gets its own single value.
            _b.Rows("Get_objectName_RM", "Name", "RM_ASSETS");
            _b.Rows("Get_ExchangeCcy_RM", "Ccy", "GBP");

            var (status, name) = Call("GetObjectName_RM", "");
            var (_, ccy) = Call("GetExchangeCcy_RM", "<security>VOD</security>");

            Assert.True(200 == (int)status, name);
            Assert.Contains("GetObjectName_RMResult>RM_ASSETS<", name);
            Assert.Contains("GetExchangeCcy_RMResult>GBP<", ccy);
            // Only GetExchangeCcy_RM takes an argument, and it is passed on as @security.
            Assert.Contains("@security=VOD", _b.SqlOutput);
        }
    }
}
