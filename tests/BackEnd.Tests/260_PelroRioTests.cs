/*
 * Tests the report service over SOAP through one helper, which points every call at the same
 * service and contract. Each test seeds named row sets, calls one operation, then checks both the
 * XML answer and the SQL text the fixture recorded. The tests cover the log settings, a configured
 * report run that also stamps its token, names looked up by token, and the launch-key parameters
 * of a note.
 */
using System.Net;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>260_PelroRio: the UCP report service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class UCPReportTests
    {
        private const string Part = "260_PelroRio";
        private readonly BackEndFixture _b;

        public UCPReportTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Every test here goes through this helper, so the part, service and contract names are
        /// fixed in one place. It returns the raw status and body and leaves all assertions to the
        /// caller.
        /// </summary>
        private (HttpStatusCode, string) Call(string operation, string body)
        {
            return _b.Soap(_b.Address(Part, "UCPReportService"), "IUCPReportService", operation, body);
        }

        [Fact]
        public void GetUCPReportLogSettings_AnswersTheINIsLogSettings()
        {
            var (status, body) = Call("GetUCPReportLogSettings", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("LogLevel>ERROR<", body);
            Assert.Contains("FileSizeLimitInKiloBytes>1024<", body);
        }

        [Fact]
        public void GetUCPReportInfo_RunsTheConfiguredReportAndStampsTheToken()
        {
            // The Reports row for serial R7 gives two select columns, one where clause (Ccy = USD)
            // and the date and launch keys. The expected SELECT, the DateFilterKey of Trade_Date
            // and HasProductLaunchKey of true are all built from these values.
            _b.Rows("Reports", "Sr_No,ReportName,SELECT1,SELECT2,WHERE1,OPERATOR1,FIELD1,W_CONDITION1,DATEFILTERKEY,PRODUCTLAUNCHKEY",
                "R7,VW_UCP_Deals,Deal_Id,Amount,Ccy,=,USD,,Trade_Date,Deal_Id");
            _b.Rows("VW_UCP_Deals", "Deal_Id,Amount:decimal", "D1,150");

            var (status, body) = Call("GetUCPReportInfo", "<SerialNumber>R7</SerialNumber><TokenID>31</TokenID><SessionUserID>ops</SessionUserID>"
                + "<HomeEntityID>4</HomeEntityID><HomeEntityName>HOU</HomeEntityName>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("ReportGenerationSucceeded>true<", body);
            Assert.Contains("DateFilterKey>Trade_Date<", body);
            Assert.Contains("HasProductLaunchKey>true<", body);
            string sql = _b.SqlOutput;
            // Assert.Contains compares substrings verbatim, so the double spaces around WHERE and
            // AND in the expected text must match the generated SQL exactly.
            Assert.Contains("SELECT  [Deal_Id], [Amount] FROM VW_UCP_Deals WITH(NOLOCK)  WHERE 1 = 1  AND [Ccy] = 'USD'", sql);
            Assert.Contains("TokenInstance TI WHERE TI_ID = @TokenID", sql);
            Assert.Contains("@SessionUserID=ops @TokenID=31", sql);

            // A serial with no Reports row answers why, the report not generated (it faulted reading the filter keys).
            (status, body) = Call("GetUCPReportInfo", "<SerialNumber>RPT-99</SerialNumber><TokenID>32</TokenID><SessionUserID>ops</SessionUserID>"
                + "<HomeEntityID>4</HomeEntityID><HomeEntityName>HOU</HomeEntityName>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("ErrorMessage>Report [RPT-99] is not configured!!!. Report generation failed.<", body);
            Assert.Contains("ReportGenerationSucceeded>false<", body);
        }

        // Each token's product name, in the order asked; a token without a row gets a placeholder.
        [Fact]
        public void GetReportNamesByToken_AnswersEachTokensProductName()
        {
            // Token 32 is seeded before 31, yet the answer must list 31, the placeholder for 99,
            // then 32. The output order therefore follows the request, not the table.
            _b.Rows("NOTE_MASTER", "TOKENID,PRODUCT_NAME", "32,Range Accrual", "31,Fixed Coupon Note");

            // The third token carries a leading space, and Range Accrual for 32 is still expected
            // in third place. Each list item becomes its own @TokenID parameter, numbered from 0.
            var (status, body) = Call("GetReportNamesByToken", "<TokenId xmlns:a=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\">"
                + "<a:string>31</a:string><a:string>99</a:string><a:string> 32</a:string></TokenId>");

            Assert.True(200 == (int)status, body);
            Assert.Matches(">Fixed Coupon Note</[^>]*><[^>]*>No report name found!!!</[^>]*><[^>]*>Range Accrual<", body);
            Assert.Contains("WHERE TI_ID IN (@TokenID0,@TokenID1,@TokenID2) @TokenID0=31 @TokenID1=99", _b.SqlOutput);
        }

        [Fact]
        public void GetProductLaunchKeyParams_AnswersTheNotesTradeToken()
        {
            // Two TokenInstance rows share note 812. Only the row whose deal type is PRODUCT holds
            // T:5 and Q:6, and these are the values Param11 and Param12 must carry, so the QUOTE
            // row must not be chosen.
            _b.Rows("TokenInstance", "T,Q,N,TI_Linked_Trade_ID,TI_SuperWorkflowType,TI_Deal_Type", "T:5,Q:6,N:812,812,TRADE,PRODUCT", "T:9,Q:9,N:812,812,TRADE,QUOTE");

            var (status, body) = Call("GetProductLaunchKeyParams", "<NoteMasterID>812</NoteMasterID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Param11>T:5<", body);
            Assert.Contains("Param12>Q:6<", body);
            Assert.Contains("Param13>N:812<", body);
        }
    }
}
