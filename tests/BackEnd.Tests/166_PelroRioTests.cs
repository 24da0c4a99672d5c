using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>166_PelroRio (PelroRioMath), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PelroRioMathTests
    {
        private const string Part = "166_PelroRio";
        private const string Ns = "http://tempuri.org/";
        private readonly BackEndFixture _b;

        public PelroRioMathTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int, string) Call(string operation, string request, string header, string body)
        {
            var (status, text) = _b.SoapEnvelope(_b.Address(Part, "PelroRioMath"), Ns + "IPelroRioMath/" + operation,
                "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Header>" + header + "</s:Header><s:Body><" + request
                + " xmlns=\"" + Ns + "\">" + body + "</" + request + "></s:Body></s:Envelope>");
            return ((int)status, text);
        }

        private static double Num(string text)
        {
            Assert.True(double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double v), "not a number: " + text);
            return v;
        }

        private static string El(string name, string value) => "<" + name + ">" + value + "</" + name + ">";

        private static string Value(string body, string name)
        {
            var m = Regex.Match(body, "<" + name + "[^>]*>([^<]*)<");
            Assert.True(m.Success, body);
            return m.Groups[1].Value;
        }

        // Black-Scholes call S=100, K=100, r=5%, q=0, vol 20%, 1 year: 10.4506; delta 0.6368.
        private const string Payoff = "premium = Math.Max(spot_sim[0] - K, 0) * Math.Exp(-rateList[0] * (totalTenor - startDay + 1) / dayBasis);";

        [Fact]
        public void HestonPricingForGMC_WithoutVolOfVolGivesTheBlackScholesPriceAndDelta()
        {
            _b.Rows("FX_HestonParams", "Params", "\"1,0.04,0.0001,0.04,0\"");
            var (status, body) = Call("PelroRio_HestonPricingForGMC", "HestonPricingRequest", "<Seeded xmlns=\"" + Ns + "\">Y</Seeded>",
                El("AP_User", "u") + El("AssetList", "EURUSD") + El("ConnectionTest", "false") + El("Correlation", "0") + El("CurrencyStr", "")
                + El("DividendYield", "0") + El("GreekListcsv", "DELTA") + El("InitExpression", "double dayBasis = 365; double K = 100;")
                + El("InitialSpot", "100") + El("Method", "DE") + El("NumberOfUnderlyings", "1") + El("PathExpression", "")
                + El("PayoffExpression", Payoff) + El("Rate", "0.05") + El("Simulations", "20000") + El("StartDay", "1")
                + El("TotalTenor", "365") + El("Volatility", "0.2"));

            Assert.True(200 == status, body);
            string[] result = Value(body, "HestonPrice").Split('~');
            Assert.InRange(Num(result[0]), 10.45 - 0.35, 10.45 + 0.35);
            Assert.InRange(Num(result[1]), 0.637 - 0.03, 0.637 + 0.03);
        }

        [Fact]
        public void BackSolveUsingHeston_FindsTheStrikeOfTheTargetPremium()
        {
            _b.Rows("FX_HestonParams", "Params", "\"1,0.04,0.0001,0.04,0\"");
            // Black-Scholes call at K=105 (as above): 8.0214.
            var (status, body) = Call("PelroRio_BackSolveUsingHeston", "BackSolveHestonPricingRequest",
                "<initExpression xmlns=\"" + Ns + "\">double dayBasis = 365; double K = 100;</initExpression>",
                El("AP_User", "u") + El("Method", "DE") + El("assetList", "EURUSD") + El("basketSize", "1") + El("correlationString", "0")
                + El("divYieldString", "0") + El("flatVolYN", "Y") + El("hardTenor", "365") + El("iterations", "10") + El("numsim", "20000") + El("pathExpression", "") + El("payoffExpression", Payoff)
                + El("riskFreeRateString", "0.05") + El("solveFor", "STRIKE") + El("solveForRoot", "100") + El("spotList", "100")
                + El("targetPremium", "8.0214") + El("varName", "K") + El("volatility", "0.2"));

            Assert.True(200 == status, body);
            Assert.InRange(Num(Value(body, "BackSolveValue")), 103.5, 106.5);
        }

        [Fact]
        public void DoubleHestonCalibration_FitsAFlatSurfaceAndStoresTheParameters()
        {
            _b.Settings("ExcludeOnlyRMMarginFromInternalCost,N,0,N");
            _b.Rows("VolatilitySurface", "RCount:int,Pair,Maturity:int,SoftMaturity,s10DC:decimal,s25DC:decimal,ATM:decimal,s25DP:decimal,s10DP:decimal",
                "3,EURUSD,30,1M,0,0,10,0,0", "3,EURUSD,91,3M,0,0,10,0,0", "3,EURUSD,365,1Y,0,0,10,0,0");
            _b.Rows("RatesYieldCurve", "YCTenorDays:int,YCRATEMID:decimal", "1,2", "3650,2");
            var (status, body) = Call("PelroRio_DoubleHestonCalibration", "DoubleHestonCalibrationRequest", "<CcyPair xmlns=\"" + Ns + "\">EURUSD</CcyPair>",
                El("AP_User", "u") + El("Abscissa2use", "2") + El("ConnectionTest", "false") + El("DayBasis", "365")
                + El("NumbersOfGeneration", "8") + El("NumbersOfPopulation", "25") + El("Spot", "1.1") + El("StartValues", "") + El("TenorInDays", "365"));

            Assert.True(200 == status, body);
            string[] stored = Value(body, "DoubleHestonCalibratedParams").Split(',');
            double[] p = stored.Select(Num).ToArray();
            Assert.Equal(11, p.Length);
            // A flat 10% surface: the two variances add up to 0.01, and the prices are met.
            Assert.InRange(p[3] + p[8], 0.0085, 0.0115);
            Assert.True(p[10] < 1e-6, "objective " + p[10]);
            Assert.Contains("@CcyPair=EURUSD @Method=DH @Kappa1=" + stored[0], _b.SqlOutput);
        }
    }
}
