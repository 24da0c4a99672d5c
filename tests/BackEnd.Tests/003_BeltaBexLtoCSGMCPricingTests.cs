using Xunit;

namespace BackEnd.Tests
{
    /// <summary>003_BeltaBexLtoCSGMCPricing (with 186_ParserCSWithIndent's converter), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class BeltaBexLtoCSGMCPricingTests
    {
        private const string Part = "003_BeltaBexLtoCSGMCPricing";
        private readonly BackEndFixture _b;

        public BeltaBexLtoCSGMCPricingTests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void Get_GMC_CS_AnswersWithTheConvertedScript()
        {
            var (status, body) = _b.Soap(_b.Address(Part, "PelriVo_GMCParser"), "IPelriVo_GMCParser", "Get_GMC_CS",
                "<BeltaBexLsource>x = 1</BeltaBexLsource>");
            Assert.Equal(200, (int)status);
            Assert.Contains("<Get_GMC_CSResult>x = 1", body);
            Assert.DoesNotContain("ERROR in Parsing", body);
        }
    }
}
