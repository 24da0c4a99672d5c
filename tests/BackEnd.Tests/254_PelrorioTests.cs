using Xunit;

namespace BackEnd.Tests
{
    /// <summary>254_Pelrorio (the UCP services), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PelrorioUCPTests
    {
        private const string Part = "254_Pelrorio";
        private readonly BackEndFixture _b;

        public PelrorioUCPTests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void UCP_Trace_GetProductNamebyNMID_ReadsTheNotesProductName()
        {
            _b.Rows("Note_Master", "product_Name", "Autocall EUR 3Y");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Trace"), "IUCP_Trace", "GetProductNamebyNMID", "<NMID>4711</NMID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetProductNamebyNMIDResult>Autocall EUR 3Y</GetProductNamebyNMIDResult>", body);
            Assert.Contains("note_master_id='4711'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_PayoffSimulationBasket_GetTemplateCode_ReadsTheTemplatesCode()
        {
            _b.Rows("template_master", "Template_Code", "FCN_BASKET");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_PayoffSimulationBasket"), "IUCP_PayoffSimulationBasket", "GetTemplateCode", "<strTemplateID>12</strTemplateID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetTemplateCodeResult>FCN_BASKET</GetTemplateCodeResult>", body);
        }
    }
}
