using Xunit;

namespace BackEnd.Tests
{
    /// <summary>213_PelroRioServicesRFQLOGEQC: the EQC RFQ and order log service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class RFQLOG_EQCTests
    {
        private readonly BackEndFixture _b;

        public RFQLOG_EQCTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("213_PelroRioServicesRFQLOGEQC", "RFQLOG_EQC"), "IRFQLOG_EQC", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        [Fact]
        public void CheckTTL_AndCheckTTL1_AnswerTheProceduresStatus()
        {
            _b.Rows("usp_check_TTL", "ttlStatus", "EXPIRED");

            Assert.Contains("CheckTTLResult>true<", Call("CheckTTL", "<sRFQID>R1</sRFQID><sTTLStatus>x</sTTLStatus>"));
            Assert.Contains("CheckTTL1Result>EXPIRED<", Call("CheckTTL1", "<sRFQID>R1</sRFQID>"));
            Assert.Contains("usp_check_TTL @RFQID=R1", _b.SqlOutput);
        }

        [Fact]
        public void Fill_ProviderName_Combo_ListsThePriceProviders()
        {
            _b.Rows("Price_provider", "PP_Code,PP_ID", "BNP,7");

            string body = Call("Fill_ProviderName_Combo", "");

            Assert.Contains("PP_Code>BNP<", body);
            Assert.Contains("PP_ID>7<", body);
        }

        [Fact]
        public void Fill_Entity_ListsTheActiveBooks()
        {
            _b.Rows("BookDetails", "BookName,BookId,BookActivationFlag", "Main,1,0", "Old,2,1");

            string body = Call("Fill_Entity", "");

            Assert.Contains("BookName>Main<", body);
            Assert.DoesNotContain("Old", body);
        }

        /// <summary>
        /// The reads that pass their arguments to one procedure and answer its rows: Get_OrderDisplayStatus
        /// (Usp_get_OrderDisplayStatus), Fill_ELNRFQ_LOG, Fill_ELNORDER_Cancel_LOG, Fill_DRA_Acum_RFQ_ORDER_LOG,
        /// Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG(_Best), Fill_ELN_RFQ_ORDER_LOG_Best, Fill_ProductBased_EQ_ORDER_LOG(_EQD),
        /// Get_OrderFilledDetails, Fill_ELN_DailyRun, Get_EQO_Order, Get_EQO_RFQ_Log(_Best).
        /// </summary>
        [Fact]
        public void Get_OrderDisplayStatus_AnswersTheProceduresRows()
        {
            _b.Rows("Usp_get_OrderDisplayStatus", "Field_Value,Field_DisplayAliasName,Field_DisplayName", "F,Filled,Order filled");

            string body = Call("Get_OrderDisplayStatus", "");

            Assert.Contains("Field_Value>F<", body);
            Assert.Contains("Field_DisplayName>Order filled<", body);
        }

        [Fact]
        public void Update_ShareActivation_AndDelete_Share_CallTheirProcedures()
        {
            Assert.Contains(">true<", Call("Update_ShareActivation", "<strCode>HSI</strCode><boolStatus>1</boolStatus><strEntityID>4</strEntityID>"));
            Assert.Contains(">true<", Call("Delete_Share", "<strCode>HSI</strCode><boolStatus>0</boolStatus>"));
            string sql = _b.SqlOutput;
            Assert.Contains("usp_Update_ShareStatus @strCode=HSI @boolStatus=1 @strEntityID=4", sql);
            Assert.Contains("usp_Delete_ShareStatus @strCode=HSI", sql);
        }
    }
}
