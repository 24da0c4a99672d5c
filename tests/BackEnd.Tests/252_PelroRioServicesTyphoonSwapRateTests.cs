/*
 * Tests the swap rate service, whose operations, except GetINIParams, take a SwapRateRequest
 * carrying audit information. Req builds that block in the Ns data-contract namespace, and it
 * leads every such body. The last test shows that an empty body answers HTTP 500. Each test
 * registers the rows a procedure or function answers, calls the operation and checks the answer
 * and the recorded procedure text.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>252_PelroRioServicesTyphoonSwapRate: the Typhoon swap rate service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    [ClearRowsAfterTest]
    public class TyphoonSwapRateTests
    {
        /// <summary>
        /// The a: prefix of this namespace serves both the request block and the list of rates,
        /// which share one data-contract namespace.
        /// </summary>
        private const string Ns = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Typhoon_SwapRate\"";
        /// <summary>
        /// Holds the acting user and an empty log file path; each test appends its further argument
        /// elements after this block.
        /// </summary>
        private const string Req = "<SwapRateRequest " + Ns + "><a:AuditInfo><a:AuditActionBy>ops</a:AuditActionBy><a:LogFilePath></a:LogFilePath></a:AuditInfo></SwapRateRequest>";
        private readonly BackEndFixture _b;

        public TyphoonSwapRateTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode, string) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("252_PelroRioServicesTyphoonSwapRate", "Typhoon_SwapRate"), "ITyphoon_SwapRate", operation, body);
        }

        [Fact]
        public void SaveCounterpartyDetails_SavesTheRatesAsATable()
        {
            // Sends one rate item with currency, generator, instrument name, maturity and mid.
            var (status, body) = Call("SaveCounterpartyDetails", Req + "<swapRateResponses " + Ns + "><a:SwapRateResponse><a:currency>USD</a:currency><a:generator>SOFR</a:generator>"
                + "<a:instrumentName>USD 5Y</a:instrumentName><a:maturity>5</a:maturity><a:mid>3.25</a:mid></a:SwapRateResponse></swapRateResponses>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveCounterpartyDetailsResult>true<", body);
            string sql = _b.SqlOutput;
            // The rates reach the save procedure as one table-valued parameter, and its recorded
            // text must hold the instrument name and the mid.
            Assert.Contains("USP_SaveSwapRateInfo @udt_SwapRateInfo=[TVP", sql);
            Assert.Contains("USD 5Y", sql);
            Assert.Contains("3.25", sql);
        }

        [Fact]
        public void Get_TyphoonSwapRate_TemplateMapping_AnswersTheProcedureRows()
        {
            _b.Rows("USP_Get_TyphoonSwapRate_TemplateMapping", "HTTPMethod,URLPATH,EventName", "GET,http://127.0.0.1:9/rates,SWAP");

            // Template, event and product codes and the entity ID are passed to the mapping
            // procedure in argument order.
            var (status, body) = Call("Get_TyphoonSwapRate_TemplateMapping", Req + "<TemplateCode>TY</TemplateCode><EventCode>EV</EventCode><ProductCode>IRS</ProductCode><EntityID>3</EntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("URLPATH>http://127.0.0.1:9/rates<", body);
            Assert.Contains("USP_Get_TyphoonSwapRate_TemplateMapping @TemplateCode=TY @EventCode=EV @ProductCode=IRS @EntityID=3", _b.SqlOutput);
        }

        [Fact]
        public void GetSwapRateGeneratorList_ListsTheGeneratorsElseNull()
        {
            _b.Rows("USP_GetCommonData_ForSwapRateGenerator", "Generator", "SOFR", "ESTR");

            var (status, body) = Call("GetSwapRateGeneratorList", Req);
            // ClearRows removes the two generators, so the second call reads none and its answer
            // holds no generator name.
            _b.ClearRows();
            var (_, none) = Call("GetSwapRateGeneratorList", Req);

            Assert.True(200 == (int)status, body);
            Assert.Contains(">SOFR<", body);
            Assert.Contains(">ESTR<", body);
            Assert.DoesNotContain("SOFR", none);
            Assert.Contains("USP_GetCommonData_ForSwapRateGenerator", _b.SqlOutput);
        }

        [Fact]
        public void GetINIParams_GivesTheLogSettings()
        {
            // Takes no arguments, not even the audit block. Only the presence of the two log
            // settings is checked, not their values.
            var (status, body) = Call("GetINIParams", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("FileSizeLimitInKBs>", body);
            Assert.Contains("LogLevel>", body);
        }

        [Fact]
        public void GetTyphoon_SwapRate_ApiKey_GivesTheKeyOfItsFunction()
        {
            // The key comes from rows registered under this function name and is answered as a
            // plain string result.
            _b.Rows("Get_Typhoon_Correlation_APIKey", "ApiKey", "k-123");

            var (status, body) = Call("GetTyphoon_SwapRate_ApiKey", Req);

            Assert.True(200 == (int)status, body);
            Assert.Contains("GetTyphoon_SwapRate_ApiKeyResult>k-123<", body);
        }

        [Fact]
        public void GetSwapRateGeneratorList_WithoutAuditInfoIsAFault()
        {
            // An empty body leaves out SwapRateRequest entirely, and the call answers HTTP 500.
            var (status, _) = Call("GetSwapRateGeneratorList", "");

            Assert.Equal(500, (int)status);
        }
    }
}
