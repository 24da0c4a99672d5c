using Xunit;

namespace BackEnd.Tests
{
    /// <summary>122_PelroRio (the FX cash rates service), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class FXCashRatesTests
    {
        private const string Part = "122_PelroRio";
        private readonly BackEndFixture _b;

        public FXCashRatesTests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void GetRollOverRatesFromLPs_AddsTheMidPointAdjustmentAndThePL()
        {
            _b.Rows("CrossDef", "PairID:bigint,PairCode,PointShift:decimal,Asset1,Asset2", "1,EURUSD,4,EUR,USD");

            var (status, body) = _b.Soap(_b.Address(Part, "FXCashRatesService"), "IFXCashRatesService", "GetRollOverRatesFromLPs",
                "<oFXRatesRequest xmlns:a=\"http://PelroRio/DataContracts/20/MAR/2018/FXRatesLegWiseRequest\"><a:DealRate>1.1</a:DealRate>"
                + "<a:CoverSwap>10</a:CoverSwap><a:CloseRate>1.2</a:CloseRate><a:Spread>5</a:Spread><a:BuyAmount>90</a:BuyAmount><a:BuyCcy>EUR</a:BuyCcy>"
                + "<a:PLCcy>EUR</a:PLCcy><a:SellCcy>USD</a:SellCcy><a:StandardCcyPair>EURUSD</a:StandardCcyPair><a:OrgBuyAmt>100</a:OrgBuyAmt></oFXRatesRequest>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("NewRate>1.2015<", body);
            Assert.Contains("PLAmount>10<", body);
        }
    }
}
