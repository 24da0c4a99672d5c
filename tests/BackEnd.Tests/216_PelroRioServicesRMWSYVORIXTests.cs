using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 216_PelroRioServicesRMWSYVORIX: the SYVORIX workbench service (RMW, SOAP) as the host hosts it: underlyings,
    /// document paths, the booking entities of a login, the sliders' ranges.
    /// </summary>
    [Collection("BackEnd")]
    public class RMWSYVORIXTests
    {
        private readonly BackEndFixture _b;

        public RMWSYVORIXTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("216_PelroRioServicesRMWSYVORIX", "RMW"), "IRMW", operation, body);
            return ((int)status, answer);
        }

        // The underlyings: the assets settled in HKG.
        [Fact]
        public void GetUnderlyings_ReadsTheHKGAssets()
        {
            _b.Rows("AssetDef", "Code,SettlementMode", "0005.HK,HKG", "AAPL,USA");

            var (status, body) = Call("GetUnderlyings", "");

            Assert.True(status == 200, body);
            Assert.Contains("Code>0005.HK<", body);
            Assert.DoesNotContain("AAPL", body);
        }

        // A note's generated documents' paths.
        [Fact]
        public void GetDocumentOutputPath_ReadsTheNotesDocuments()
        {
            _b.Rows("Docgen_Tracking", "Note_Ref_Id,Document_Output_Path", "N1,/docs/n1.pdf", "N2,/docs/n2.pdf");

            var (status, body) = Call("GetDocumentOutputPath", "<I_strNoteMasterId> N1 </I_strNoteMasterId>");

            Assert.True(status == 200, body);
            Assert.Contains("Document_Output_Path>/docs/n1.pdf<", body);
            Assert.DoesNotContain("n2.pdf", body);
        }

        // A login's booking entities, joined by commas.
        [Fact]
        public void GetEntities_JoinsTheEntitiesWithCommas()
        {
            _b.Rows("Common_data", "entity_Id,Data_Type", "E1,EQC_SCB_BookingCenters", "E2,EQC_SCB_BookingCenters", "E3,Other");

            var (status, body) = Call("GetEntities", "<strLogin> U1 </strLogin>");

            Assert.True(status == 200, body);
            Assert.Contains("GetEntitiesResult>E1,E2<", body);
            Assert.Contains("@login=U1", _b.SqlOutput);
        }

        // The sliders' ranges, as the query computes them.
        [Fact]
        public void GetMinMaxValuesForRMWSliderFilters_ReadsTheRanges()
        {
            _b.Rows("Note_Master", "MinTenor,MaxTenor,MinKI,MaxKI", "3,24,60,90");

            var (status, body) = Call("GetMinMaxValuesForRMWSliderFilters", "");

            Assert.True(status == 200, body);
            Assert.Matches("MaxKI>90<.*MaxTenor>24<.*MinKI>60<.*MinTenor>3<", body);
        }
    }
}
