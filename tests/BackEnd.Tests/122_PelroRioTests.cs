/*
 * Drives the FX cash rates service over SOAP through the shared fixture `_b` and checks the
 * numbers it answers. Each test first gives `_b` the rows for the tables and procedures the
 * service reads. It then posts a hand-built `oFXRatesRequest` and looks for expected element
 * values in the answer text. `Rates`, `Leg` and `MarketRows` build the request envelope, a dated
 * leg, and a common EURUSD/GBPUSD market that the GetFXRates-family tests share. Row setup has to
 * come before the call, because the service reads those rows while it answers.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>122_PelroRio (the FX cash rates service), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class FXCashRatesTests
    {
        /// <summary>
        /// The part name passed to `_b.Address` for every call in this class, so all requests reach
        /// the same hosted service.
        /// </summary>
        private const string Part = "122_PelroRio";
        /// <summary>
        /// The fixture is shared through the "BackEnd" collection, and xUnit does not run tests of
        /// one collection in parallel, so rows set here are not raced by other tests.
        /// </summary>
        private readonly BackEndFixture _b;

        public FXCashRatesTests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void GetRollOverRatesFromLPs_AddsTheMidPointAdjustmentAndThePL()
        {
            // Point shift 4 makes one point worth 0.0001, which is the scale the expected rate
            // below depends on.
            _b.Rows("CrossDef", "PairID:bigint,PairCode,PointShift:decimal,Asset1,Asset2", "1,EURUSD,4,EUR,USD");

            // The expected NewRate 1.2015 is the close rate 1.2 plus 15 points at shift 4, where
            // 15 is the cover swap 10 and the spread 5 together. PLAmount 10 is the original buy
            // amount 100 less the buy amount 90, since the PL currency EUR is the bought one.
            var (status, body) = _b.Soap(_b.Address(Part, "FXCashRatesService"), "IFXCashRatesService", "GetRollOverRatesFromLPs",
                "<oFXRatesRequest xmlns:a=\"http://PelroRio/DataContracts/20/MAR/2018/FXRatesLegWiseRequest\"><a:DealRate>1.1</a:DealRate>"
                + "<a:CoverSwap>10</a:CoverSwap><a:CloseRate>1.2</a:CloseRate><a:Spread>5</a:Spread><a:BuyAmount>90</a:BuyAmount><a:BuyCcy>EUR</a:BuyCcy>"
                + "<a:PLCcy>EUR</a:PLCcy><a:SellCcy>USD</a:SellCcy><a:StandardCcyPair>EURUSD</a:StandardCcyPair><a:OrgBuyAmt>100</a:OrgBuyAmt></oFXRatesRequest>");

            // The status is cast to int so that a failure prints the whole answer body as the
            // message.
            Assert.True(200 == (int)status, body);
            Assert.Contains("NewRate>1.2015<", body);
            Assert.Contains("PLAmount>10<", body);
        }

        [Fact]
        public void GetRollOverRatesFromLPs_TakesThePLOfTheSellAmountsWhenThePLCurrencyIsTheSoldOne()
        {
            _b.Rows("CrossDef", "PairID:bigint,PairCode,PointShift:decimal,Asset1,Asset2", "1,EURUSD,4,EUR,USD");

            // Here the customer buys USD and sells EUR, and the sell amounts (90 now, 100
            // originally) are the ones the PL comes from.
            var (status, body) = _b.Soap(_b.Address(Part, "FXCashRatesService"), "IFXCashRatesService", "GetRollOverRatesFromLPs",
                "<oFXRatesRequest xmlns:a=\"http://PelroRio/DataContracts/20/MAR/2018/FXRatesLegWiseRequest\"><a:DealRate>1.1</a:DealRate>"
                + "<a:CoverSwap>10</a:CoverSwap><a:CloseRate>1.2</a:CloseRate><a:Spread>5</a:Spread><a:BuyCcy>USD</a:BuyCcy><a:PLCcy>EUR</a:PLCcy>"
                + "<a:SellCcy>EUR</a:SellCcy><a:SellAmount>90</a:SellAmount><a:StandardCcyPair>EURUSD</a:StandardCcyPair><a:OrgBuyAmt>110</a:OrgBuyAmt><a:OrgSellAmt>100</a:OrgSellAmt></oFXRatesRequest>");

            // EUR sold now less EUR sold originally, not less the original USD bought.
            Assert.True(200 == (int)status, body);
            Assert.Contains("PLAmount>-10<", body);
        }
    
        /// <summary>
        /// The shared start of the data contract namespaces; `Rates` appends the contract name to
        /// form each prefix.
        /// </summary>
        private const string Dto = "http://PelroRio/DataContracts/20/MAR/2018/";

        // A request for the pair, the bank buying, live rates: legs are "<NearLegDetails>..." etc.
        private (System.Net.HttpStatusCode, string) Rates(string operation, string product, string pair, string legs)
        {
            // The request is fixed to a bank BUY, entity 0, login u1 and LIVE rates, and the
            // caller's leg XML is placed just before the closing tag.
            return _b.Soap(_b.Address(Part, "FXCashRatesService"), "IFXCashRatesService", operation,
                "<oFXRatesRequest xmlns:a=\"" + Dto + "FXRatesRequestDTO\" xmlns:l=\"" + Dto + "FXRatesLegWiseRequest\" xmlns:p=\"" + Dto + "PairDateInfoDTO\""
                + " xmlns:d=\"http://PelroRio/DataContracts/27/APR/2018/DateInfoDTO\"><a:CurrencyPair>" + pair + "</a:CurrencyPair><a:BankDealDirection>BUY</a:BankDealDirection>"
                + "<a:ProductCode>" + product + "</a:ProductCode><a:EntityID>0</a:EntityID><a:LoginID>u1</a:LoginID><a:RateSource>LIVE</a:RateSource>" + legs + "</oFXRatesRequest>");
        }

        // A leg of tenor 1M, spot 2024-01-03 and the value date given; the USD legs' dates are left out.
        private static string Leg(string name, string valueDate)
        {
            // The trade date sits two days before spot, and the day count that interpolation uses
            // runs from the spot date to the given value date.
            return "<a:" + name + "><l:TenorCode>1M</l:TenorCode><l:PairDates><p:TradeDate>2024-01-01T00:00:00</p:TradeDate><p:PairDateInfo><d:SpotDate>2024-01-03T00:00:00</d:SpotDate>"
                + "<d:ValueDate>" + valueDate + "T00:00:00</d:ValueDate></p:PairDateInfo></l:PairDates></a:" + name + ">";
        }

        // EURUSD (or EURGBP, of legs EURUSD/GBPUSD) spot 1.1/1.1002 with swap points 20/25 at 30 days and 40/50 at 60 days (point shift 4), GBPUSD points 10/28 flat.
        private void MarketRows(string asset2 = "USD")
        {
            // The pair is EUR against `asset2`, built from the EURUSD and GBPUSD legs. Rate
            // decimals, point shift and swap decimals are all 4, which `GetRolloverRates` relies
            // on when it rounds the points.
            _b.Rows("CrossDef", "PairID:bigint,PairCode,RateDecimalPlaces:decimal,PointShift:decimal,Asset1,Asset2,Left_USD_Pair,Right_USD_Pair,Bid_Calculation_Method,Ask_Calculation_Method,FX_Swap_DecimalRate:decimal",
                "1,EUR" + asset2 + ",4,4,EUR," + asset2 + ",EURUSD,GBPUSD,LBDRA,LADRB,4");
            _b.Rows("VW_FXSpotBidAskRate", "BidSpot:decimal,AskSpot:decimal", "1.1,1.1002");
            // The 30- and 60-day rows bracket the 45-day leg. GBPUSD has the same points at both
            // tenors, so its forward does not depend on interpolation.
            _b.Rows("RatesSwapPoints", "CurrencyPair,TenorDays:int,BidSwapPoints:decimal,AskSwapPoints:decimal,PointShift:decimal,TenorCode",
                "EURUSD,30,20,25,4,1M", "EURUSD,60,40,50,4,2M", "GBPUSD,30,10,28,4,1M", "GBPUSD,60,10,28,4,2M");
        }

        [Fact]
        public void GetFXRates_AddsTheInterpolatedSwapPointsToTheSpotBid()
        {
            MarketRows();

            // The leg's value date is 45 days after spot, halfway between the 30- and 60-day rows.
            // Bid points come to 20 + 0.5 × 20 = 30, which is 0.003 at shift 4, so the forward is
            // 1.1 + 0.003 = 1.103.
            var (status, body) = Rates("GetFXRates", "FXC", "EURUSD", Leg("NearLegDetails", "2024-02-17"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("SpotRate>1.1<", body);
            Assert.Contains("SwapPoint>0.003<", body);
            Assert.Contains("ForwardRate>1.103<", body);
            // Mid spot is (1.1 + 1.1002) / 2 = 1.1001. Ask points are 25 + 0.5 × 25 = 37.5, so mid
            // points are (30 + 37.5) / 2 = 33.75, or 0.003375. That gives 1.1001 + 0.003375 =
            // 1.103475.
            Assert.Contains("MidForwardRate>1.103475<", body);
        }

        [Fact]
        public void GetSpotRatesAndSpotFactor_AnswersTheSpotBidAndFactor()
        {
            MarketRows();

            var (status, body) = Rates("GetSpotRatesAndSpotFactor", "FXC", "EURUSD", Leg("NearLegDetails", "2024-02-17"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("RequestStatus>true<", body);
            Assert.Contains("SpotRate>1.1<", body);
            // With a spot of 1.1 the expected spot factor is 1.
            Assert.Contains("SpotFactor>1<", body);
        }

        [Fact]
        public void GetRatesForSimulator_TakesTheCrossDatesFromTheDateCalculation()
        {
            MarketRows("GBP");
            // These rows stand for the date calculation procedure's result. The assertion on
            // `SqlOutput` shows it is called with the cross pair EURGBP.
            _b.Rows("usp_Date_Calculation_FXCash", "Spot Date:datetime,Adjusted Date:datetime,Expiry Date:datetime", "2024-01-03,2024-02-17,2024-02-15");
            _b.Rows("Product_Class", "Product_ID:bigint", "7");

            // The replace adds empty left- and right-pair date blocks after the leg's own dates,
            // so the cross legs' dates have to come from the date calculation rows.
            var (status, body) = Rates("GetRatesForSimulator", "FXC", "EURGBP", Leg("NearLegDetails", "2024-02-17").Replace("</p:PairDateInfo>",
                "</p:PairDateInfo><p:LHSPairDateInfo/><p:RHSPairDateInfo/>"));

            // EURUSD bid forward 1.1 + 0.003 over GBPUSD ask forward 1.1002 + 0.0028.
            Assert.True(200 == (int)status, body);
            Assert.Contains("usp_Date_Calculation_FXCash @CurrencyPair=EURGBP", _b.SqlOutput);
            // The ratio 1.103 / 1.103 is exactly 1, so the rounded cross forward reads 1.
            Assert.Contains("ForwardRateRounded>1<", body);
        }

        [Fact]
        public void GetRolloverRates_AddsTheCustomerSwapPointsAtTheSpotAskToTheDealRate()
        {
            MarketRows();
            // The points that the rollover rate function returns: 0.00256 before rounding.
            _b.Rows("CalCusFXRollOverRate", "Points:decimal", "0.00256");

            // The near leg settles at spot and the far leg at the 45-day value date. The rollover
            // block carries deal rate 1.09, a customer buy amount of 100, and USD as the PL
            // currency.
            var (status, body) = Rates("GetRolloverRates", "FXSW", "EURUSD", Leg("NearLegDetails", "2024-01-03") + Leg("FarLegDetails", "2024-02-17")
                + "<a:RolloverLegDetails><l:DealRate>1.09</l:DealRate><l:CustBuyAmount>100</l:CustBuyAmount><l:PLCcy>USD</l:PLCcy></a:RolloverLegDetails>");

            // The function's points, rounded to FX_Swap_DecimalRate (4), go on the deal rate for the far leg.
            Assert.True(200 == (int)status, body);
            // The customer buys EUR, the pair's first asset, and sells USD. The spot passed along
            // is the ask 1.1002, not the bid.
            Assert.Contains("@CusBuyCcy=EUR @CusBuyAmt=100 @CusSellCcy=USD", _b.SqlOutput);
            Assert.Contains("@SpotRate=1.1002 @DealRate=1.09", _b.SqlOutput);
            // The 0.00256 points round to 0.0026 at 4 decimals, and 1.09 + 0.0026 = 1.0926.
            Assert.Contains("ForwardRate>1.0926<", body);
            Assert.Contains("SwapPoint>0.0026<", body);
        }
    }
}
