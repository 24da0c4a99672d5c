/*
 * Exercises the JBPM pre-trade SOAP service. Each test seeds rows under a procedure or function
 * name and posts an operation through Call. It then checks the response and the EXEC or SELECT
 * text in SqlOutput. Req carries only the auditing user, and every operation here sends it except
 * GetINIParams, which takes no body and reads the host's INI instead of rows.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>140_PelroRio: the JBPM pre-trade service (JBPM_PreTrade, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class JBPM_PreTradeTests
    {
        /// <summary>
        /// A minimal request: AuditInfo with AuditActionBy is the only member set.
        /// </summary>
        private const string Req = "<preTradeRequest xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.JBPM_PreTrade\">"
            + "<a:AuditInfo><a:AuditActionBy>ops</a:AuditActionBy></a:AuditInfo></preTradeRequest>";
        private readonly BackEndFixture _b;

        public JBPM_PreTradeTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode, string) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("140_PelroRio", "JBPM_PreTrade"), "IJBPM_PreTrade", operation, body);
        }

        [Fact]
        public void SaveCounterpartyDetails_SendsTheResponseAndMurexCode()
        {
            // preTradeResponse declares the a: prefix again because it is a sibling of
            // preTradeRequest, so the earlier declaration is out of scope.
            var (status, body) = Call("SaveCounterpartyDetails", Req
                + "<preTradeResponse xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.JBPM_PreTrade\"><a:cdfId>CDF9</a:cdfId>"
                + "<a:cdfStatus>ACTIVE</a:cdfStatus><a:distributionAgreement>DA1</a:distributionAgreement><a:distributorCode>D7</a:distributorCode>"
                + "<a:typeOfAgreement>MASTER</a:typeOfAgreement></preTradeResponse><murexCode>MX42</murexCode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveCounterpartyDetailsResult>true<", body);
            // The EXEC lists the parameters in its own order, not the order sent: agreement type
            // first and the Murex code last.
            Assert.Contains("EXEC USP_SavePreTrade_CounterpartyDetails @AgreementType=MASTER @CdfId=CDF9 @DistributionCode=D7 @CdfStatus=ACTIVE @DistributionAgreement=DA1 @MurexCode=MX42", _b.SqlOutput);
        }

        [Fact]
        public void Get_JBPMPreTrade_TemplateMapping_MapsTheTemplatesRows()
        {
            // The template row supplies the HTTP method and URL path that the response must carry.
            _b.Rows("USP_Get_JBPMPreTrade_TemplateMapping", "HTTPMethod,URLPATH,ProductName,EventName", "POST,/api/pretrade,EQO,BOOK");

            var (status, body) = Call("Get_JBPMPreTrade_TemplateMapping", Req
                + "<TemplateCode>PRE</TemplateCode><EventCode>BOOK</EventCode><ProductCode>EQO</ProductCode><EntityID>14</EntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("HTTPMethod>POST<", body);
            Assert.Contains("URLPATH>/api/pretrade<", body);
            // All four selectors reach the procedure, including the numeric EntityID as 14.
            Assert.Contains("EXEC USP_Get_JBPMPreTrade_TemplateMapping @TemplateCode=PRE @EventCode=BOOK @ProductCode=EQO @EntityID=14", _b.SqlOutput);
        }

        [Fact]
        public void GetCounterpartyDetailsList_AnswersTheMurexCodes_OrNoneWithoutRows()
        {
            // Called before any row is seeded, so this answer is the no-rows case.
            var (_, none) = Call("GetCounterpartyDetailsList", Req);
            _b.Rows("USP_GetCounterpartyDetails", "MurexCode,CdfId", "MX1,C1", "MX2,C2");

            var (status, body) = Call("GetCounterpartyDetailsList", Req);

            Assert.True(200 == (int)status, body);
            // Only MurexCode reaches the answer, as string elements in row order: MX1 directly
            // followed by MX2.
            Assert.Matches("string>MX1</[^>]*string>\\s*<[^>]*string>MX2<", body);
            // With no rows the result is nil, not an empty list.
            Assert.Matches("GetCounterpartyDetailsListResult[^>]*nil=\"true\"", none);
        }

        [Fact]
        public void GetINIParams_AnswersTheLogSettingsOfTheIni()
        {
            var (status, body) = Call("GetINIParams", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("LogLevel>ERROR<", body);
            Assert.Contains("LogFormat>INTERNAL<", body);
            // The values come from the INI log section, with the size limit given in kilobytes.
            Assert.Contains("FileSizeLimitInKBs>1024<", body);
        }

        [Fact]
        public void GetJBPM_PreTrade_ApiKey_AnswersTheFunctionsKey()
        {
            _b.Rows("Get_JBPM_APIKey", "ApiKey", "k-140");

            var (status, body) = Call("GetJBPM_PreTrade_ApiKey", Req);

            Assert.True(200 == (int)status, body);
            Assert.Contains("GetJBPM_PreTrade_ApiKeyResult>k-140<", body);
            // The key comes from a table-valued function selected with a literal argument, not
            // from a procedure.
            Assert.Contains("SELECT * FROM Get_JBPM_APIKey('')", _b.SqlOutput);
        }
    }
}
