/*
 * Drives the maths SOAP service end to end through the shared back-end fixture. Each test seeds
 * the fixture's table rows and settings, sends one operation, and reads numbers out of the reply.
 * El, Els, Arr, A and H write the message parts, and Call wraps them in a SOAP 1.1 envelope. Value
 * and Num then pull a number back out of the reply text. Expected values come from closed forms
 * coded here, mostly Black-Scholes with the N approximation. Monte Carlo operations are therefore
 * held to wide bands and analytic ones to many decimals.
 */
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
        /// <summary>
        /// Hosted part name given to the fixture's Address together with the service name. Every
        /// operation in this class, the collar calls included, goes to that one address.
        /// </summary>
        private const string Part = "166_PelroRio";
        /// <summary>
        /// Target namespace of the service contract. The request element, every header built by H,
        /// and the SOAP action (Ns + IPelroRioMath/ + operation) all use it.
        /// </summary>
        private const string Ns = "http://tempuri.org/";
        /// <summary>
        /// Fixture shared across the BackEnd collection. Its Rows and Settings calls decide what
        /// the service reads, and its SqlOutput is checked after the calibration and collar calls.
        /// </summary>
        private readonly BackEndFixture _b;

        public PelroRioMathTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Builds the envelope by hand. The header is raw XML placed inside s:Header. The body's
        /// elements go inside an element named request, whose xmlns makes Ns their default
        /// namespace. The operation must be the contract's exact name, which can differ in case
        /// from the request element, as perform_Interpolation shows. Returns the status as an int
        /// together with the reply text.
        /// </summary>
        private (int, string) Call(string operation, string request, string header, string body)
        {
            var (status, text) = _b.SoapEnvelope(_b.Address(Part, "PelroRioMath"), Ns + "IPelroRioMath/" + operation,
                "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Header>" + header + "</s:Header><s:Body><" + request
                + " xmlns=\"" + Ns + "\">" + body + "</" + request + "></s:Body></s:Envelope>");
            return ((int)status, text);
        }

        /// <summary>
        /// Parses with the invariant culture and float styles, so text such as 1E-08 or -2 reads
        /// the same on any machine. A failed parse fails the test and shows the text, rather than
        /// throwing.
        /// </summary>
        private static double Num(string text)
        {
            Assert.True(double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double v), "not a number: " + text);
            return v;
        }

        /// <summary>
        /// Writes an element with no prefix and no escaping, so it inherits the enclosing default
        /// namespace. Because the value goes in as raw XML, a value built by A can place a nested
        /// array item inside it.
        /// </summary>
        private static string El(string name, string value) => "<" + name + ">" + value + "</" + name + ">";

        /// <summary>
        /// Returns the text of the first element whose tag is exactly name, with or without
        /// attributes. A longer tag such as PriceX is not taken, because the name must be followed
        /// by whitespace or '&gt;'. Prefixed tags are not matched either, which is why the collar
        /// replies have d4p1: stripped first. An empty element gives an empty string; a
        /// self-closing one fails the assert.
        /// </summary>
        private static string Value(string body, string name)
        {
            var m = Regex.Match(body, "<" + name + "(?:\\s[^>]*)?>([^<]*)<");
            // On no match the whole reply becomes the failure message, so the test output shows
            // what actually came back.
            Assert.True(m.Success, body);
            return m.Groups[1].Value;
        }

        // Black-Scholes call S=100, K=100, r=5%, q=0, vol 20%, 1 year: 10.4506; delta 0.6368.
        private const string Payoff = "premium = Math.Max(spot_sim[0] - K, 0) * Math.Exp(-rateList[0] * (totalTenor - startDay + 1) / dayBasis);";

        /// <summary>
        /// The stored row gives a variance of 0.04 both at the start and in the long run, with a
        /// vol of variance of only 0.0001. The variance therefore barely moves, and the model
        /// reduces to Black-Scholes at 20% vol. Time to expiry is (TotalTenor - StartDay + 1) /
        /// dayBasis = (73 - 1 + 1) / 73, which is 1 year.
        /// </summary>
        [Fact]
        public void HestonPricingForGMC_WithoutVolOfVolGivesTheBlackScholesPriceAndDelta()
        {
            // Seeds the single Params column with one quoted CSV string. The fields are in the
            // order Kappa, Theta, Sigma, V0, Rho, which is the order the calibration tests read
            // back.
            _b.Rows("FX_HestonParams", "Params", "\"1,0.04,0.0001,0.04,0\"");
            // Seeded travels as a header element while every other input is a body field. The
            // ±0.35 band on the price leaves room for the Monte Carlo error of 20000 paths.
            var (status, body) = Call("PelroRio_HestonPricingForGMC", "HestonPricingRequest", "<Seeded xmlns=\"" + Ns + "\">Y</Seeded>",
                El("AP_User", "u") + El("AssetList", "EURUSD") + El("ConnectionTest", "false") + El("Correlation", "0") + El("CurrencyStr", "")
                + El("DividendYield", "0") + El("GreekListcsv", "DELTA") + El("InitExpression", "double dayBasis = 73; double K = 100;")
                + El("InitialSpot", "100") + El("Method", "DE") + El("NumberOfUnderlyings", "1") + El("PathExpression", "")
                + El("PayoffExpression", Payoff) + El("Rate", "0.05") + El("Simulations", "20000") + El("StartDay", "1")
                + El("TotalTenor", "73") + El("Volatility", "0.2"));

            Assert.True(200 == status, body);
            // The reply packs the price and the requested greeks into one '~'-separated string.
            // Index 0 is the price; index 1 is the DELTA requested in GreekListcsv.
            string[] result = Value(body, "HestonPrice").Split('~');
            Assert.InRange(Num(result[0]), 10.45 - 0.35, 10.45 + 0.35);
            Assert.InRange(Num(result[1]), 0.637 - 0.03, 0.637 + 0.03);
        }

        // The double Heston script's parameters: Kappa1,Theta1,Sigma1,Vo1,Rho1,Kappa2,Theta2,Sigma2,Vo2,Rho2. A calibration
        // flag outside Y/YES/N/NO/"" prices with the stored parameters as they are.
        [Fact]
        public void DoubleHestonPricingForGMC_WithOneFactorFlatAndTheOtherTinyGivesTheBlackScholesPriceAndDelta()
        {
            // Factor one carries the whole 0.04 variance. Factor two's theta and V0 of 1E-08 add
            // almost nothing, so together the two factors behave as a single 20% Black-Scholes
            // process.
            _b.Rows("FX_HestonParams", "Params", "\"1,0.04,0.0001,0.04,0,1,1E-08,0.0001,1E-08,0\"");
            // Same inputs as the single-factor test, with Method DH, the operation's own request
            // element, and CalibrateY_N added.
            var (status, body) = Call("PelroRio_DoubleHestonPricingForGMC", "DoubleHestonPricingRequest", "<Seeded xmlns=\"" + Ns + "\">Y</Seeded>",
                El("AP_User", "u") + El("AssetList", "EURUSD") + El("CalibrateY_N", "X") + El("ConnectionTest", "false") + El("Correlation", "0")
                + El("CurrencyStr", "") + El("DividendYield", "0") + El("GreekListcsv", "DELTA") + El("InitExpression", "double dayBasis = 73; double K = 100;")
                + El("InitialSpot", "100") + El("Method", "DH") + El("NumberOfUnderlyings", "1") + El("PathExpression", "")
                + El("PayoffExpression", Payoff) + El("Rate", "0.05") + El("Simulations", "20000") + El("StartDay", "1")
                + El("TotalTenor", "73") + El("Volatility", "0.2"));

            Assert.True(200 == status, body);
            // Same '~' layout as HestonPrice: the price first, then the delta.
            string[] result = Value(body, "DoubleHestonPrice").Split('~');
            Assert.InRange(Num(result[0]), 10.45 - 0.35, 10.45 + 0.35);
            // The delta is the price change for a 1% move of the spot: 0.6368 at 100.
            Assert.InRange(Num(result[1]), 0.637 - 0.03, 0.637 + 0.03);
        }

        /// <summary>
        /// The factors are swapped relative to the tests above. A price near 10.45 therefore shows
        /// that the wrapper prices with the second factor's variance, not with the first factor's
        /// alone.
        /// </summary>
        [Fact]
        public void DoubleHestonPricingForGMCWrapper_PricesWithTheSecondFactorsVariance()
        {
            // Now the second factor carries the 20% vol and the first is tiny: Black-Scholes' price again, without greeks.
            _b.Rows("FX_HestonParams", "Params", "\"1,1E-08,0.0001,1E-08,0,1,0.04,0.0001,0.04,0\"");
            // The request element is named after the operation. Seeded, which other tests pass as
            // a header, is a body field here, so the header is left empty.
            var (status, body) = Call("PelroRio_DoubleHestonPricingForGMCWrapper", "PelroRio_DoubleHestonPricingForGMCWrapper", "",
                El("Seeded", "Y") + El("CalibrateY_N", "X") + El("AP_User", "u") + El("ConnectionTest", "False") + El("InitialSpot", "100")
                + El("StartDay", "1") + El("Rate", "0.05") + El("DividendYield", "0") + El("Volatility", "0.2") + El("TotalTenor", "73")
                + El("NumberOfUnderlyings", "1") + El("Correlation", "0") + El("Simulations", "20000")
                + El("InitExpression", "double dayBasis = 73; double K = 100;") + El("PathExpression", "") + El("PayoffExpression", Payoff)
                + El("CurrencyStr", "") + El("GreekListcsv", "") + El("AssetList", "EURUSD") + El("Method", "DH"));

            Assert.True(200 == status, body);
            // With GreekListcsv empty, the result element holds the price alone, with no '~' list
            // to split.
            Assert.InRange(Num(Value(body, "PelroRio_DoubleHestonPricingForGMCWrapperResult")), 10.45 - 0.35, 10.45 + 0.35);
        }

        /// <summary>
        /// Each per-asset field is a comma list with one entry per asset, matching
        /// NumberOfUnderlyings 2. The payoff reads only spot_sim[0], so the second asset must
        /// simply leave the first one's price unchanged.
        /// </summary>
        [Fact]
        public void DoubleHestonPricingForGMC_PricesABasketOfTwo()
        {
            // Two uncorrelated shares, the payoff on the first: Black-Scholes' price again.
            _b.Rows("FX_HestonParams", "Params", "\"1,0.04,0.0001,0.04,0,1,1E-08,0.0001,1E-08,0\"");
            var (status, body) = Call("PelroRio_DoubleHestonPricingForGMC", "DoubleHestonPricingRequest", "<Seeded xmlns=\"" + Ns + "\">Y</Seeded>",
                El("AP_User", "u") + El("AssetList", "EURUSD,EURUSD") + El("CalibrateY_N", "X") + El("ConnectionTest", "false") + El("Correlation", "0")
                + El("CurrencyStr", "") + El("DividendYield", "0,0") + El("GreekListcsv", "") + El("InitExpression", "double dayBasis = 73; double K = 100;")
                + El("InitialSpot", "100,100") + El("Method", "DH") + El("NumberOfUnderlyings", "2") + El("PathExpression", "")
                + El("PayoffExpression", Payoff) + El("Rate", "0.05,0.05") + El("Simulations", "20000") + El("StartDay", "1")
                + El("TotalTenor", "73") + El("Volatility", "0.2,0.2"));

            Assert.True(200 == status, body);
            // Only the price is checked, since no greeks are requested.
            Assert.InRange(Num(Value(body, "DoubleHestonPrice").Split('~')[0]), 10.45 - 0.35, 10.45 + 0.35);
        }

        /// <summary>
        /// Solving for K starts from solveForRoot 100; the header's initExpression also sets K =
        /// 100 and dayBasis = 73. The target premium is the Black-Scholes value at K=105. The ±1.5
        /// band allows for Monte Carlo error in each of the 10 iterations.
        /// </summary>
        [Fact]
        public void BackSolveUsingHeston_FindsTheStrikeOfTheTargetPremium()
        {
            // Same single-factor row as the first test, so the back-solve prices on an effectively
            // flat 20% vol.
            _b.Rows("FX_HestonParams", "Params", "\"1,0.04,0.0001,0.04,0\"");
            // Black-Scholes call at K=105 (as above): 8.0214.
            var (status, body) = Call("PelroRio_BackSolveUsingHeston", "BackSolveHestonPricingRequest",
                "<initExpression xmlns=\"" + Ns + "\">double dayBasis = 73; double K = 100;</initExpression>",
                El("AP_User", "u") + El("Method", "DE") + El("assetList", "EURUSD") + El("basketSize", "1") + El("correlationString", "0")
                + El("divYieldString", "0") + El("flatVolYN", "Y") + El("hardTenor", "73") + El("iterations", "10") + El("numsim", "20000") + El("pathExpression", "") + El("payoffExpression", Payoff)
                + El("riskFreeRateString", "0.05") + El("solveFor", "STRIKE") + El("solveForRoot", "100") + El("spotList", "100")
                + El("targetPremium", "8.0214") + El("varName", "K") + El("volatility", "0.2"));

            Assert.True(200 == status, body);
            // Any strike from 103.5 to 106.5 passes.
            Assert.InRange(Num(Value(body, "BackSolveValue")), 103.5, 106.5);
        }

        /// <summary>
        /// The surface has three tenors with ATM vol 10 and every wing at 0. The yield curve is a
        /// flat 2 from 1 to 3650 days. The Settings row is one comma-separated setting.
        /// </summary>
        [Fact]
        public void DoubleHestonCalibration_FitsAFlatSurfaceAndStoresTheParameters()
        {
            _b.Settings("ExcludeOnlyRMMarginFromInternalCost,N,0,N");
            _b.Rows("VolatilitySurface", "RCount:int,Pair,Maturity:int,SoftMaturity,s10DC:decimal,s25DC:decimal,ATM:decimal,s25DP:decimal,s10DP:decimal",
                "3,EURUSD,30,1M,0,0,10,0,0", "3,EURUSD,91,3M,0,0,10,0,0", "3,EURUSD,365,1Y,0,0,10,0,0");
            _b.Rows("RatesYieldCurve", "YCTenorDays:int,YCRATEMID:decimal", "1,2", "3650,2");
            // CcyPair travels as a header. NumbersOfGeneration 8 and NumbersOfPopulation 25 keep
            // the search short enough for a unit test.
            var (status, body) = Call("PelroRio_DoubleHestonCalibration", "DoubleHestonCalibrationRequest", "<CcyPair xmlns=\"" + Ns + "\">EURUSD</CcyPair>",
                El("AP_User", "u") + El("Abscissa2use", "2") + El("ConnectionTest", "false") + El("DayBasis", "365")
                + El("NumbersOfGeneration", "8") + El("NumbersOfPopulation", "25") + El("Spot", "1.1") + El("StartValues", "") + El("TenorInDays", "365"));

            Assert.True(200 == status, body);
            // The reply's comma list holds the ten parameters, in the Kappa1..Rho2 order given
            // above, followed by the objective's value at index 10. That makes 11 numbers, and
            // p[3] and p[8] are the two V0 values.
            string[] stored = Value(body, "DoubleHestonCalibratedParams").Split(',');
            double[] p = stored.Select(Num).ToArray();
            Assert.Equal(11, p.Length);
            // A flat 10% surface: the two variances add up to 0.01, and the prices are met.
            Assert.InRange(p[3] + p[8], 0.0085, 0.0115);
            // An objective below 1e-6 means the fitted prices reproduce the surface's prices.
            Assert.True(p[10] < 1e-6, "objective " + p[10]);
            // SqlOutput collects what the fixture saw written. The stored Kappa1 must be the very
            // text returned in the reply, not a re-formatted number.
            Assert.Contains("@CcyPair=EURUSD @Method=DH @Kappa1=" + stored[0], _b.SqlOutput);
        }

        /// <summary>
        /// Writes a data-contract double array: the named element declares prefix a for the
        /// Serialization/Arrays namespace, and each value becomes an a:double item in invariant
        /// culture.
        /// </summary>
        private static string Arr(string name, params double[] v) => "<" + name + " xmlns:a=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\">"
            + string.Concat(v.Select(x => "<a:double>" + x.ToString(CultureInfo.InvariantCulture) + "</a:double>")) + "</" + name + ">";

        /// <summary>
        /// Headers sit outside the request element that sets the default namespace, so each one
        /// carries Ns explicitly.
        /// </summary>
        private static string H(string name, string value) => "<" + name + " xmlns=\"" + Ns + "\">" + value + "</" + name + ">";

        // Standard normal distribution (Abramowitz-Stegun 26.2.17, |error| < 7.5e-8).
        private static double N(double x)
        {
            // For |x| the polynomial gives the upper tail. The last line then uses the symmetry
            // N(x) = 1 - N(-x): it returns 1 - tail for x >= 0 and the tail itself for negative x.
            // Worked case: at x = 0, t = 1 and the bracket sums to 1.2533; multiplied by 0.3989
            // that gives 0.5, so N(0) = 0.5.
            double t = 1 / (1 + 0.2316419 * Math.Abs(x));
            double tail = Math.Exp(-x * x / 2) / Math.Sqrt(2 * Math.PI)
                * t * (0.319381530 + t * (-0.356563782 + t * (1.781477937 + t * (-1.821255978 + t * 1.330274429))));
            return x >= 0 ? 1 - tail : tail;
        }

        /// <summary>
        /// The expected value is 100 * ln(1.0125) * basis / 90, since 1 + 0.05 * 90 / 360 = 1.0125.
        /// On 360 that is 100 * 0.0124225 * 4 = 4.969. On 365 it is 5.038. Only the basis used for
        /// annualising differs between the two operations.
        /// </summary>
        [Theory]
        [InlineData("IR_Compounding_YearBasis", "IR_Compounding_YearBasisRequest", 360.0)]
        [InlineData("IR_Compounding_365Basis", "IR_Compounding_365BasisRequest", 365.0)]
        public void IR_Compounding_TurnsTheSimpleRateIntoTheContinuousOne(string operation, string request, double annualisedOn)
        {
            // 5% simple over 90 days on 360: ln(1 + 90/360 * 5%), annualised on 360 or on 365.
            var (status, body) = Call(operation, request, H("T_day", "90"), El("IR_Annualized", "5") + El("YearBasis", "360"));

            Assert.True(200 == status, body);
            // The check uses nine decimals because the expectation is an exact closed form,
            // leaving only floating-point rounding to differ.
            Assert.Equal(100 * Math.Log(1.0125) * annualisedOn / 90, Num(Value(body, "Coumponded_IR")), 9);
        }

        /// <summary>
        /// Inputs shared by the yield tests: 90 days on a 360 basis, so the annualising factor is
        /// 360 / 90 = 4. The premium goes in separately as a header.
        /// </summary>
        private const string YieldInputs = "<BoardRate>0.02</BoardRate><CcyBasis>360</CcyBasis><MMSpread>0.001</MMSpread><PremiumSpread>0.002</PremiumSpread><RMMargin>0.003</RMMargin><T_Days>90</T_Days>";

        [Fact]
        public void CalEnhancedYield_GrossesUpTheDepositYieldByThePremium()
        {
            var (status, body) = Call("CalEnhancedYield", "CalEnhancedYield_Request", H("Premium", "0.01"), YieldInputs);

            Assert.True(200 == status, body);
            // 0.012 is Premium 0.01 plus PremiumSpread 0.002, and 0.004 is MMSpread 0.001 plus
            // RMMargin 0.003. That gives 0.072 / 0.988 = 0.0728745. The scaling factor is then
            // 1.0182186, and the scaled-up premium is 0.0122186.
            double yield = (0.02 + 0.012 * 4 + 0.004) / (1 - 0.012);
            Assert.Equal(yield, Num(Value(body, "EnhancedYield")), 9);
            Assert.Equal(1 + yield / 4, Num(Value(body, "ScalingFactor")), 9);
            Assert.Equal(0.012 * (1 + yield / 4), Num(Value(body, "ScaledUpPremium")), 9);
        }

        [Fact]
        public void CalEnhancedYieldAndTotalYield_TotalIsBoardRatePlusTheScaledPremiumAnnualised()
        {
            var (status, body) = Call("CalEnhancedYieldAndTotalYield", "CalEnhancedYieldAndTotalYieldRequest", H("Premium", "0.01"),
                YieldInputs + El("UseRMMarginToCalculateScaledUpYield", "N") + El("excludeRMMarginFromInternalCost", "N"));

            Assert.True(200 == status, body);
            double yield = (0.02 + 0.012 * 4 + 0.004) / (1 - 0.012);
            Assert.Equal(yield, Num(Value(body, "EnhancedYield")), 9);
            // TotalYield uses the enhanced yield rounded to 4 places while EnhancedYield is
            // reported unrounded. Worked: 0.02 + 0.012 * (1 + 0.0729 / 4) * 4 = 0.0688748.
            Assert.Equal(0.02 + 0.012 * (1 + Math.Round(yield, 4) / 4) * 4, Num(Value(body, "TotalYield")), 9);
        }

        [Fact]
        public void CalEnhancedYieldAndTotalYield_V2_AddsTheRMMarginAfterTheGrossUpAndTakesTheCostsOff()
        {
            var (status, body) = Call("CalEnhancedYieldAndTotalYield_V2", "CalEnhancedYieldAndTotalYield_V2_Request", H("Premium", "0.01"),
                YieldInputs + El("UseRMMarginToCalculateScaledUpYield", "N") + El("excludeRMMarginFromInternalCost", "N"));

            Assert.True(200 == status, body);
            // Here only MMSpread 0.001 enters the numerator, and RMMargin 0.003 is added after the
            // division: 0.069 / 0.988 + 0.003 = 0.0728381.
            double yield = (0.02 + 0.012 * 4 + 0.001) / (1 - 0.012) + 0.003;
            Assert.Equal(yield, Num(Value(body, "EnhancedYield")), 9);
            // The costs taken off are RMMargin 0.003, plus PremiumSpread 0.002 annualised by 4,
            // plus MMSpread 0.001. That is 0.012 in all, leaving a TotalYield of 0.0608381.
            Assert.Equal(yield - (0.003 + 0.002 * 4 + 0.001), Num(Value(body, "TotalYield")), 9);
        }

        // Call S=K=100, domestic 5% (IR2), foreign 2% (IR1), vol 20%, 1 year: d1 = 0.25.
        private const string DeltaInputs = "<Spot>100</Spot><Strike>100</Strike><IR2>5</IR2><IR1>2</IR1><Volatility>20</Volatility><OptionDays>365</OptionDays>"
            + "<DepoYearBasis>365</DepoYearBasis><OptionDaysBasisFactor>365</OptionDaysBasisFactor>";

        /// <summary>
        /// Rates and vol are given in percent. d1 = (ln 1 + (0.05 - 0.02 + 0.2² / 2) * 1) / 0.2 =
        /// 0.25, so the spot delta is e^-0.02 * N(0.25) = 0.9802 * 0.5987, about 0.5869.
        /// </summary>
        [Fact]
        public void DeltaCalc_IsTheSpotDeltaOfTheCall()
        {
            var (status, body) = Call("DeltaCalc", "DeltaCalc_Request", H("CPFlag", "C"), DeltaInputs);

            Assert.True(200 == status, body);
            Assert.Equal(Math.Exp(-0.02) * N(0.25), Num(Value(body, "Delta")), 6);
        }

        /// <summary>
        /// Same request element and inputs as DeltaCalc. Leaving out the foreign discount factor
        /// gives N(0.25), about 0.5987.
        /// </summary>
        [Fact]
        public void DeltaCalculation_IsTheForwardDeltaOfTheCall()
        {
            var (status, body) = Call("DeltaCalculation", "DeltaCalc_Request", H("CPFlag", "C"), DeltaInputs);

            Assert.True(200 == status, body);
            Assert.Equal(N(0.25), Num(Value(body, "Delta")), 6);
        }

        // Nodes on a line: linear and cubic spline both give the line, flat the node on the left.
        [Theory]
        [InlineData("LINEAR", 1.1)]
        [InlineData("cubic_spline", 1.1)]
        [InlineData("Flat", 1.0)]
        public void BoardRateInterpolation_TakesTheMethodAskedFor(string method, double expected)
        {
            // The target 45 lies midway between the nodes at 30 and 60. Linear gives (1.0 + 1.2) /
            // 2 = 1.1, and so does the spline through collinear points. Flat keeps 1.0, the node
            // on the left. xCount and yCount give the array lengths.
            var (status, body) = Call("BoardRateInterpolation", "BoardRate_InterpolationRequest", H("MethodUsed", method),
                El("TgtValue", "45") + Arr("X", 30, 60, 90) + Arr("Y", 1.0, 1.2, 1.4) + El("xCount", "3") + El("yCount", "3"));

            Assert.True(200 == status, body);
            Assert.Equal(expected, Num(Value(body, "BoardRate")), 9);
        }

        [Fact]
        public void Perform_Interpolation_InterpolatesLinearly()
        {
            // This operation's name is lower-cased, and its count fields are spelled Xcount and
            // Ycount. At 75 it is halfway from 1.2 to 1.5, giving 1.35.
            var (status, body) = Call("perform_Interpolation", "perform_Interpolation_Request", H("MethodUsed", "LINEAR"),
                El("TgtValue", "75") + Arr("X", 30, 60, 90) + Arr("Y", 1.0, 1.2, 1.5) + El("Xcount", "3") + El("Ycount", "3"));

            Assert.True(200 == status, body);
            Assert.Equal(1.35, Num(Value(body, "Result")), 9);
        }

        // Message body parts go in ordinal order of their names.
        private static string Els(params string[] nameValue)
        {
            // Pairs (name, value) from the flat array and sorts them ordinally by name. Every
            // upper-case initial therefore sorts before any lower-case one: Volatility comes
            // before assetPair, and AP_User before ExpiryDay. Values are inserted as raw XML, so
            // A(...) arrays can be passed as values.
            var parts = Enumerable.Range(0, nameValue.Length / 2).Select(i => (nameValue[2 * i], nameValue[2 * i + 1]))
                .OrderBy(p => p.Item1, StringComparer.Ordinal);
            return string.Concat(parts.Select(p => El(p.Item1, p.Item2)));
        }

        // An accumulator of quarterly fixings over a year: spot 100, strike 95, rd 5% (IR1), rf 2% (IR2), vol 10%, leverage 2,
        // knock-out at 105 after the first (guaranteed) fixing.
        private static string[] Accum(bool ko, params string[] more) => new[] { "AP_User", "u", "ExpiryDay", "1", "ForwardDay", "1", "Guarantee", "1",
            "IR1", "0.05", "IR2", "0.02", "KOFlag", ko ? "true" : "false", "KOFrequency", "0.25", "Leverage", "2", "Notionalperfixing", "1",
            "Product", "AQ", "SettlementFrequency", "0.25", "Spot", "100", "Volatility", "0.1" }.Concat(more).ToArray();

        /// <summary>
        /// Prices the accumulator at strike 95 with upper barrier 105, knock-out on or off, with
        /// OptionType AQ as a header.
        /// </summary>
        private double AccumPrice(bool ko)
        {
            var (status, body) = Call("PelroRio_AccumPricing", "FXAccumPriceRequest", H("OptionType", "AQ"), Els(Accum(ko, "Strike", "95", "UpperBarrier", "105")));
            Assert.True(200 == status, body);
            return Num(Value(body, "Price"));
        }

        [Fact]
        public void AccumPricing_WithoutKnockOut_IsTheAverageOfCallLessLeveragedPutPerFixing()
        {
            // t steps through 0.25, 0.5, 0.75 and 1.0. These multiples of 0.25 are exact in
            // binary, so the loop runs exactly four times. In d1, 0.03 is (5% - 2%) over the
            // 1-year forward, and 0.005 * t is half of 0.1² over the fixing's own time.
            double sum = 0;
            for (double t = 0.25; t <= 1; t += 0.25)
            {
                // The drift runs over the forward tenor (1 year) at every fixing, the variance over the fixing's own.
                double d1 = (Math.Log(100 / 95.0) + 0.03 + 0.005 * t) / (0.1 * Math.Sqrt(t)), d2 = d1 - 0.1 * Math.Sqrt(t);
                // Each fixing's call discounts the spot by the 2% rate and the strike by the 5%
                // rate, over the fixing's own time t.
                double call = 100 * Math.Exp(-0.02 * t) * N(d1) - 95 * Math.Exp(-0.05 * t) * N(d2);
                double put = 95 * Math.Exp(-0.05 * t) * N(-d2) - 100 * Math.Exp(-0.02 * t) * N(-d1);
                // Leverage 2 doubles the put that the holder is short on each fixing.
                sum += call - 2 * put;
            }
            // Dividing by 400 averages the four fixings and expresses the result per unit of the
            // 100 spot. The tolerance is 1e-4.
            Assert.InRange(AccumPrice(false), sum / 400 - 1e-4, sum / 400 + 1e-4);
        }

        [Fact]
        public void AccumBackSolves_FindTheStrikeAndTheBarrierOfThePrice()
        {
            // The "R" format keeps every digit of the knock-out price, so both back-solves aim at
            // exactly the value priced at strike 95 and barrier 105.
            string price = AccumPrice(true).ToString("R", CultureInfo.InvariantCulture);

            // The strike search starts at 90 with Barrier (not UpperBarrier) at 105. The barrier
            // search starts at 110 with the strike at 95. Each should recover the other original
            // input.
            var (status, strike) = Call("PelroRio_FXAccumBackSolvePricingForStrike", "FXAccumBackSolveRequest", H("OptionType", "AQ"),
                Els(Accum(true, "Strike", "90", "Barrier", "105", "PremiumPercentage", price)));
            var (_, barrier) = Call("PelroRio_FXAccumBackSolvePricingForBarrier", "FXAccumBackSolveRequest", H("OptionType", "AQ"),
                Els(Accum(true, "Strike", "95", "Barrier", "110", "PremiumPercentage", price)));

            // Only the first status is checked. A failed barrier call would still fail at Value,
            // which puts the reply in its message.
            Assert.True(200 == status, strike);
            Assert.InRange(Num(Value(strike, "BackSolveStrike")), 94.99, 95.01);
            Assert.InRange(Num(Value(barrier, "BackSolveBarrier")), 104.99, 105.01);
        }

        [Fact]
        public void CalPremiumAndEnhancedYield_V1_PricesTheCallInPercentOfSpot()
        {
            // IR1 2 is the foreign rate and IR2 5 the domestic one, giving d1 = 0.25 and d2 =
            // 0.05. The call is 58.685 - 49.458 = 9.227 percent of spot; three decimals are
            // checked.
            var (status, body) = Call("CalPremiumAndEnhancedYield", "CalPremiumAndEnhancedYieldRequest", H("S0", "100"),
                Els("X", "100", "FwdDays", "365", "OptionDays", "365", "DepositDays", "365", "Basis1", "365", "Basis2", "365", "Vol", "20",
                    "IR1", "2", "IR2", "5", "PremiumSpread", "0", "BoardRate", "1", "MMSpread", "0", "RMMargin", "0", "CPFlag", "C",
                    "PremSpreadBasedOn", "NOTIONAL", "OptionPremBasedOn", "NOTIONAL", "version", "1", "EntityID", "0", "MethodType", ""));

            Assert.True(200 == status, body);
            Assert.Equal(100 * Math.Exp(-0.02) * N(0.25) - 100 * Math.Exp(-0.05) * N(0.05), Num(Value(body, "BS_Premium_Perc")), 3);
        }

        /// <summary>
        /// A single array item that declares its own a namespace. Passed through Els, it lets the
        /// surrounding element name come from Els.
        /// </summary>
        private static string A(double x) => "<a:double xmlns:a=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\">" + x.ToString(CultureInfo.InvariantCulture) + "</a:double>";

        // A barrier deal on EUR - USD priced on the binomial tree: spot = strike = 100, one year, the caller's vol 10% (MarketValue NO).
        private string Barrier(string type, double ko, double ki)
        {
            // The type's last letter picks the put or call flag. The KO and KI levels go in with
            // invariant formatting, and a level of 0 marks the barrier that the type does not use.
            // inputVolType travels as a header.
            var (status, body) = Call("PelroRio_BarrierPricing", "BarrierRequest", H("inputVolType", "SMILE"),
                Els("AP_User", "u", "BarrierSytle", "AMERICAN", "CurrentDate", "13-Dec-2026", "ID_2", "0", "InvestmentCurrency", "EUR", "InputVol", "10", "KIbarrier", ki.ToString(CultureInfo.InvariantCulture),
                    "KObarrier", ko.ToString(CultureInfo.InvariantCulture), "MarketValue", "NO", "Notional", "100", "PricingModel", "BINOMIAL", "StrikeCount", "1",
                    "bankBuySellFlag", "BUY", "inputCPFlag", type.EndsWith("P") ? "P" : "C", "inputCcy1Basis", "365", "inputCcy2Basis", "365",
                    "inputCcyPair", "EUR - USD", "inputExpiryDays", "365", "inputSpot", "100", "optiontype", type, "premiumccy", "EUR", "SoftTenorCode", "1Y",
                    "inputFixing_Days", A(365), "inputForward_Days", A(365), "inputSDValue", A(100)));
            Assert.True(200 == status, body);
            return body;
        }

        /// <summary>
        /// Reads the premium amount from the priced barrier reply.
        /// </summary>
        private double BarrierPremium(string type, double ko, double ki) => Num(Value(Barrier(type, ko, ki), "OptionPremiumAmount"));

        // No rates come from the market (0), so the vanilla is 100 (2 N(0.05) - 1) = 3.9878 on a notional of 100.
        private static readonly double Vanilla = 100 * (2 * N(0.05) - 1);

        /// <summary>
        /// With zero rates, d1 = 0.01 / 2 / 0.1 = 0.05, and both the call and the put at the money
        /// are 100 * (2 N(0.05) - 1). The put pair is therefore checked against the same Vanilla.
        /// </summary>
        [Fact]
        public void BarrierPricing_Binomial_FarBarrierIsTheVanillaAndOutPlusInIsTheVanilla()
        {
            // A knock-out at 1000 is never reached on a 10% vol, so the up-and-out call prices as
            // the vanilla.
            Assert.InRange(BarrierPremium("UAOC", 1000, 0), Vanilla - 0.01, Vanilla + 0.01);
            // Out plus in at the same level pays the vanilla on every path, so the sum must match
            // whatever the barrier's own value is.
            Assert.InRange(BarrierPremium("UAOC", 110, 0) + BarrierPremium("UAIC", 0, 110), Vanilla - 0.01, Vanilla + 0.01);
            Assert.InRange(BarrierPremium("DAOP", 90, 0) + BarrierPremium("DAIP", 0, 90), Vanilla - 0.01, Vanilla + 0.01);
        }

        // A forward-plus on EUR - USD: three monthly fixings, spot 100, strike 95, notional 3 (1 a fixing), rates 0 (flat 0% curves).
        [Fact]
        public void FXFPPricing_BlackScholes_FarBarrierIsTheForwardLessTheStrike()
        {
            // The schedule and calendar rows must be seeded before the call. Both smile tenors are
            // a flat 10, and the EUR curve is 0 at both ends, so the forward stays at 100. The
            // expected 15 is three fixings × (100 - 95) × a notional of 1.
            FXFPSchedule();
            _b.Rows("RatesVolatilitySmile", "Pair,Maturity:int,25 Delta Put:decimal,ATM Vol:decimal,25 Delta Call:decimal", "EUR - USD,30,10,10,10", "EUR - USD,365,10,10,10");
            _b.Rows("RatesYieldCurve", "YCCurrency,YCTenorDays:int,YCRATEMID:decimal", "EUR,1,0", "EUR,3650,0");
            var (status, body) = Call("PelroRio_FXFPPricing", "FXFPRequest", H("SoftTenorCode", "4M"),
                Els("AP_User", "u", "ConnectionTest", "false", "EntityID", "0", "PricingModel", "BlackScholes", "ReferencePrice", "100", "TemplateCode_VegaRangeByCcyPair", "",
                    "TemplateCode_VegaRangeByNotional", "", "TemplateCode_VegaRangeByOption", "", "TemplateCode_VegaRangeByTenor", "", "TotalInvAmount", "3",
                    "assetPair", "EUR - USD", "barrierRate", "1", "buySell", "Buy", "conversionRate", "95", "currentDate", "13-Dec-2026", "debugLogPath", "",
                    "fixingFrequency", "MONTHLY", "investmentCurrency", "USD", "no_of_Fixings", "3", "referenceRate", "100", "settlementFrequency", "MONTHLY",
                    "showDebugMsgYN", "N", "solveFor", "Premium", "yearBasis", "365"));

            Assert.True(200 == status, body);
            // A knock-out call less a knock-out put whose barrier is never near: the forward (S - K) on each fixing's notional.
            Assert.InRange(Num(Value(body, "FXFP_Value")), 3 * 5 - 0.01, 3 * 5 + 0.01);
        }

        /// <summary>
        /// Seeds the single ';'-separated schedule row, plus the holiday and weekday tables read
        /// with it. FXFP and every collar call use this helper.
        /// </summary>
        private void FXFPSchedule()
        {
            _b.Rows("Return_OPS_Schedule_CSV", "S", "15-Jan-2027;15-Apr-2027;15-Apr-2027;;;MONTHLY;0;MONTHLY;0;USD;USD;USD;0;0;NNNNNNNNNNN;ACT/360");
            _b.Rows("GetHolidayFromDB", "HolidayDate:datetime", "2020-01-01");
            _b.Rows("GetWeekendFromDB", "MON:int,TUE:int,WED:int,THU:int,FRI:int,SAT:int,SUN:int", "0,0,0,0,0,0,0");
            _b.Rows("GetAllHolidaysBetweenGivenDatesv2", "HolidayDate:datetime");
            _b.Rows("GetFixedHolidayDetails", "MON:int,TUE:int,WED:int,THU:int,FRI:int,SAT:int,SUN:int", "0,0,0,0,0,0,0");
        }

        // The same forward-plus (strike 95) on 300, 100 a fixing: on flat 10% smiles and 0% curves its far-barrier premium is
        // 3 * 5 * 100 / 100 = 15; the backsolve finds the up barrier that brings it to 10, and the Vanna-Volga pricer agrees.
        private string FXFP(string operation, string request, params string[] more)
        {
            // The caller's extra fields are appended after the shared ones and sorted by Els, so
            // their order doesn't matter. The pricing and back-solve operations share every other
            // input.
            FXFPSchedule();
            _b.Settings();
            _b.Rows("RatesVolatilitySmile", "Pair,Maturity:int,25 Delta Put:decimal,ATM Vol:decimal,25 Delta Call:decimal", "EUR - USD,30,10,10,10", "EUR - USD,365,10,10,10");
            _b.Rows("RatesYieldCurve", "YCCurrency,tenor:int,YCRateMid:decimal,YCRateAsk:decimal,YCRateBid:decimal", "EUR,1,0,0,0", "EUR,3650,0,0,0", "USD,1,0,0,0", "USD,3650,0,0,0");
            _b.Rows("AssetDef", "Code,YearBasisShortTerm:int", "EUR,365", "USD,365");
            _b.Rows("CrossDef", "Code,PointShift:int", "EUR - USD,4");
            var (status, body) = Call(operation, request, H("SoftTenorCode", "4M"),
                Els(new[] { "AP_User", "u", "ConnectionTest", "false", "EntityID", "0", "PricingModel", "VannaVolga", "ReferencePrice", "10", "TemplateCode_VegaRangeByCcyPair", "",
                    "TemplateCode_VegaRangeByNotional", "", "TemplateCode_VegaRangeByOption", "", "TemplateCode_VegaRangeByTenor", "", "TotalInvAmount", "300",
                    "assetPair", "EUR - USD", "buySell", "Buy", "currentDate", "13-Dec-2026", "debugLogPath", "",
                    "fixingFrequency", "MONTHLY", "investmentCurrency", "USD", "no_of_Fixings", "3", "referenceRate", "100", "settlementFrequency", "MONTHLY",
                    "showDebugMsgYN", "N", "yearBasis", "365" }.Concat(more).ToArray()));
            Assert.True(200 == status, body);
            return body;
        }

        [Fact]
        public void FXFPBackSolvePricing_FindsTheBarrierOfTheReferencePrice()
        {
            // The back-solve sends barrierRate 0 and only the first of the three conversion rates.
            // The reply is six ';'-separated values, with the solved barrier first.
            string[] result = Value(FXFP("PelroRio_FXFPBackSolvePricing", "FXFPBackSolveRequest", "barrierRate", "0", "conversionRate1", "95",
                "conversionRate2", "", "conversionRate3", "", "solveFor", "Barrier"), "FXFPBackSolve_Value").Split(';');

            Assert.Equal(6, result.Length);
            double barrier = Num(result[0]);
            // Reprices at the solved barrier, passed with "R" so that no digits are lost, to check
            // that it brings the premium to the 10 reference price.
            string[] price = Value(FXFP("PelroRio_FXFPPricing", "FXFPRequest", "barrierRate", barrier.ToString("R", CultureInfo.InvariantCulture),
                "conversionRate", "95", "solveFor", "Premium"), "FXFP_Value").Split(';');
            // Joins both replies into one failure message for the asserts that follow.
            string both = string.Join(";", result) + " / " + string.Join(";", price);
            Assert.True(barrier > 100, both);
            Assert.InRange(Num(price[0]), 9.9, 10.1);
            // Fields 1 and 2 of the back-solve must be "0", and field 3 must equal field 1 of the
            // pricing reply.
            Assert.Equal(new[] { "0", "0" }, new[] { result[1], result[2] });
            Assert.Equal(result[3], price[1]);
        }

        [Fact]
        public void CalPremiumAndEnhancedYield_tr_TruncatesThePremiumAndYieldsOnTheTruncatedOne()
        {
            // Same inputs as the V1 premium test, plus the tier fields; config 1 and digits 2
            // select the truncated path.
            _b.Settings();
            var (status, body) = Call("CalPremiumAndEnhancedYield_tr", "CalPremiumAndEnhancedYield_Truncate_Request", H("S0", "100"),
                Els("X", "100", "FwdDays", "365", "OptionDays", "365", "DepositDays", "365", "Basis1", "365", "Basis2", "365", "Vol", "20",
                    "IR1", "2", "IR2", "5", "PremiumSpread", "0", "BoardRate", "1", "MMSpread", "0", "RMMargin", "0", "CPFlag", "C",
                    "PremSpreadBasedOn", "NOTIONAL", "OptionPremBasedOn", "NOTIONAL", "useNotionalTiers", "N", "notionalTiersForPremSpreadIn", "",
                    "premSpreadMultiplier", "1", "version", "1", "config", "1", "digits", "2"));

            Assert.True(200 == status, body);
            double perc = Num(Value(body, "BS_Premium_Perc")), tr = Num(Value(body, "BS_Premium_Perc_tr"));
            Assert.Equal(100 * Math.Exp(-0.02) * N(0.25) - 100 * Math.Exp(-0.05) * N(0.05), perc, 3);
            // Truncation to 2 digits cuts 9.227 to 9.22, whatever the third digit is.
            Assert.Equal(Math.Truncate(perc * 100) / 100, tr, 9);
            // config on: the yield grosses up the truncated premium (board rate 1%, no spreads).
            Assert.Equal(100 * (0.01 + tr / 100) / (1 - tr / 100), Num(Value(body, "CustomerYield")), 9);
        }

        // A call S=100, K=105, rd 5%, rf 0, vol 20%, 1 year costs 8.0214% of the spot.
        [Fact]
        public void Backsolve_Strike_Using_Iterations_V3_FindsTheStrikeOfThePremiumAtTheGivenVol()
        {
            // Q 0 and R 5 are the rates, and Vol 20 is used as given. A premium of 8.0214 should
            // lead back to the 105 strike, and the reply echoes the volatility as 20.
            _b.Settings();
            var (status, body) = Call("Backsolve_Strike_Using_Iterations", "Backsolve_Strike_Using_Iterations_Request", H("S0", "100"),
                Els("AP_User", "u", "Adjspot", A(0), "CPFlag", "CALL", "CcyBasis1", "365", "CcyBasis2", "365", "CcyPair", "EURUSD", "CustomerYield", "0",
                    "EntityID", "0", "Expiry", "365", "FD", "0", "FixingDays", A(365), "ForwardDays", A(365), "IRIM", "", "MMSpread", "0",
                    "OptionPremBasedOn", "PRINCIPAL", "Premium", "8.0214", "PremSpread", "0", "PremSpreadBasedOn", "NOTIONAL", "Q", "0", "R", "5",
                    "RMMargin", "0", "TSDFlag", "N", "T_fwd", "1", "T_mat", "1", "T_set", "1", "Todtospot", A(0), "USDNotional", "0", "VIM", "",
                    "Version", "3", "Vol", "20", "VolqueryMethodType", "1", "adjustedSpread", "0", "dailyBasisFactor", "1", "notional", "0",
                    "volMultiplier", "1", "volType_Bid_Mid_Ask", "MID"));

            Assert.True(200 == status, body);
            Assert.InRange(Num(Value(body, "Strike")), 104.99, 105.01);
            Assert.Equal(20, Num(Value(body, "Volatility")));
        }

        /// <summary>
        /// Same request as the test above, with CPFlag C in place of CALL. It must find the same
        /// strike.
        /// </summary>
        [Fact]
        public void Backsolve_Strike_Using_Iterations_V3_TakesTheShortCallFlagForACall()
        {
            _b.Settings();
            var (status, body) = Call("Backsolve_Strike_Using_Iterations", "Backsolve_Strike_Using_Iterations_Request", H("S0", "100"),
                Els("AP_User", "u", "Adjspot", A(0), "CPFlag", "C", "CcyBasis1", "365", "CcyBasis2", "365", "CcyPair", "EURUSD", "CustomerYield", "0",
                    "EntityID", "0", "Expiry", "365", "FD", "0", "FixingDays", A(365), "ForwardDays", A(365), "IRIM", "", "MMSpread", "0",
                    "OptionPremBasedOn", "PRINCIPAL", "Premium", "8.0214", "PremSpread", "0", "PremSpreadBasedOn", "NOTIONAL", "Q", "0", "R", "5",
                    "RMMargin", "0", "TSDFlag", "N", "T_fwd", "1", "T_mat", "1", "T_set", "1", "Todtospot", A(0), "USDNotional", "0", "VIM", "",
                    "Version", "3", "Vol", "20", "VolqueryMethodType", "1", "adjustedSpread", "0", "dailyBasisFactor", "1", "notional", "0",
                    "volMultiplier", "1", "volType_Bid_Mid_Ask", "MID"));

            Assert.True(200 == status, body);
            Assert.InRange(Num(Value(body, "Strike")), 104.99, 105.01);
        }

        [Fact]
        public void BacksolveForStrikeUsingIterations_TakesThePremiumFromTheCustomerYield()
        {
            // The request element is named after the operation, and its fields go in the order
            // written, not through Els. With no costs and one year, the customer yield 8.0214 is
            // the premium itself, which leads back to strike 105.
            _b.Settings();
            // Premium on notional, option on principal: the premium is the yield over the tenor (1 year) less the costs (none).
            var (status, body) = Call("BacksolveForStrikeUsingIterations", "BacksolveForStrikeUsingIterations", "",
                El("Spot", "100") + El("CPFlag", "CALL") + El("IR1", "0") + El("IR2", "5") + El("Volatility", "20") + El("SettlementDays", "1")
                + El("MaturityDays", "1") + El("ForwardDay", "1") + El("BoardRate", "0") + El("RM_Margin", "0") + El("MM_Spread", "0") + El("Prem_Spread", "0")
                + El("CustomerYield", "8.0214") + El("PremSpreadBasedOn", "NOTIONAL") + El("OptionPremBasedOn", "PRINCIPAL") + El("volType_Bid_Mid_Ask", "MID")
                + El("CcyPair", "EURUSD") + El("TSDFlag", "N") + El("ExpiryDays", "365") + El("Ccy_Basis1", "365") + El("Ccy_Basis2", "365") + El("VIM", "")
                + El("IRIM", "") + El("AP_User", "u") + El("To_Do_Spot", "0") + El("EntityID", "0") + El("Notional", "0") + El("USD_Notional", "0")
                + El("AdjustedSpread", "0") + El("VolqueryMethodType", "1"));

            Assert.True(200 == status, body);
            Assert.InRange(Num(Value(body, "BacksolveForStrikeUsingIterationsResult")), 104.99, 105.01);
        }

        /// <summary>
        /// The same flat 10 ATM surface and 2% curve as the double-factor calibration, for the
        /// single-factor calibrations.
        /// </summary>
        private void FlatSurface()
        {
            _b.Settings();
            _b.Rows("VolatilitySurface", "RCount:int,Pair,Maturity:int,SoftMaturity,s10DC:decimal,s25DC:decimal,ATM:decimal,s25DP:decimal,s10DP:decimal",
                "3,EURUSD,30,1M,0,0,10,0,0", "3,EURUSD,91,3M,0,0,10,0,0", "3,EURUSD,365,1Y,0,0,10,0,0");
            _b.Rows("RatesYieldCurve", "YCTenorDays:int,YCRATEMID:decimal", "1,2", "3650,2");
        }

        [Fact]
        public void HestonDECalibration_CalibratesInsideTheBoundsAndStoresTheParameters()
        {
            FlatSurface();
            // Three generations of six members keep the search short; StartValues gives a start in
            // the Kappa, Theta, Sigma, V0, Rho order.
            var (status, body) = Call("PelroRio_HestonDECalibration", "HestonDECalibritionRequest", H("CcyPair", "EURUSD"),
                Els("AP_User", "u", "Abscissa2use", "0", "CallsAndPuts", "false", "ConnectionTest", "false", "CrossOverRatio", "0.8", "DayBasis", "365",
                    "MutationFactor", "0.5", "NumbersOfGenerations", "3", "NumbersOfPopulations", "6", "Spot", "1.1", "StartValues", "1,0.01,0.1,0.01,0"));

            Assert.True(200 == status, body);
            string[] stored = Value(body, "DECalibratedParams").Split(',');
            // Kappa, Theta, Sigma, V0, Rho, each inside the search's bounds, then the objective's value.
            double[] p = stored.Select(Num).ToArray(), lo = { 0.001, 0.001, 0.001, 0.001, -0.999 }, hi = { 20, 2, 2, 2, 0.999 };
            Assert.Equal(6, p.Length);
            // Each of the five parameters must fall inside its bound; the objective at index 5 is
            // left unchecked.
            Assert.All(Enumerable.Range(0, 5), i => Assert.InRange(p[i], lo[i], hi[i]));
            Assert.Contains("@CcyPair=EURUSD @Method=DE @Kappa=" + stored[0], _b.SqlOutput);
        }

        [Fact]
        public void HestonCuiCalibration_StoresTheParametersItReturns()
        {
            FlatSurface();
            // Only the shape of the reply is checked, five parameters plus the objective, together
            // with the stored line that must carry the returned Kappa.
            var (status, body) = Call("PelroRio_HestonCuiCalibration", "HestonCuiCalibritionRequest", H("CcyPair", "EURUSD"),
                Els("AP_User", "u", "Abscissa2use", "0", "ConnectionTest", "false", "DayBasis", "365", "Spot", "1.1", "StartValues", "1,0.01,0.1,0.01,-0.1"));

            Assert.True(200 == status, body);
            string[] stored = Value(body, "CuiCalibratedParams").Split(',');
            Assert.Equal(6, stored.Length);
            Assert.Contains("@CcyPair=EURUSD @Method=Cui @Kappa=" + stored[0], _b.SqlOutput);
        }

        [Fact]
        public void Wrapper_BSBarrierCalculation_PricesTheRowOnBlackScholes()
        {
            // The asset table is seeded under the upper-case name ASSETDEF. The KO level of 1000
            // is far out, so the up-and-out call should price as the vanilla.
            _b.Settings();
            _b.Rows("ASSETDEF", "Code,YearBasisShortTerm:int", "EUR,365", "USD,365");
            // The far up-and-out call of the barrier test above, on Black-Scholes.
            var (status, body) = Call("Wrapper_BSBarrierCalculation", "Wrapper_BSBarrierCalculation", "",
                El("fixingDay", "365") + El("bankBuySell", "BUY") + El("Barrier", "0") + El("KIBarrier", "0") + El("KOBbarrier", "1000")
                + El("UpperBarier", "0") + El("LowerBarrier", "0") + El("BarrierSytle", "AMERICAN") + El("CurrencyPair", "EUR - USD")
                + El("Call_PutFlag", "C") + El("Input_Strike", "100") + El("InputSpot", "100") + El("InputInvestmentCurrency", "EUR")
                + El("InputNotional", "100") + El("InputOptionType", "UAOC") + El("InputPremiumCurrency", "EUR")
                + El("Input_PricingModel", "BS") + El("EntityID", "0") + El("totalCount", "1") + El("InputBF25", "0") + El("InputRR25", "0")
                + El("InputVol", "10") + El("MarketValue", "NO"));

            Assert.True(200 == status, body);
            string result = Value(body, "Wrapper_BSBarrierCalculationResult");
            // The result is one ';'-separated row ending in '|'. The pipe is trimmed before
            // splitting, and the row must hold ten fields.
            string[] row = result.TrimEnd('|').Split(';');
            Assert.EndsWith("|", result);
            Assert.Equal(10, row.Length);
            // The vol as given, and the premium in percent: the vanilla, give or take the stealth charge.
            Assert.Equal(10, Num(row[2]));
            Assert.InRange(Num(row[3]), Vanilla - 0.01, Vanilla + 0.01);
        }

        // FX collars on EUR - USD, spot 100, the FXFP schedule above, notional in EUR and premium in USD (kept as priced).
        private string Collar(string operation, string strikes, string product, string solveFor, string upfront = null, bool assetDef = true, bool vols = false, string smile = "0,0,10,0,0")
        {
            // Always seeds the schedule, a flat 10 smile, 0% curves and CrossDef. With vols set,
            // it also seeds the vol query's settings and the surface built from smile. assetDef
            // false skips the AssetDef row.
            FXFPSchedule();
            _b.Settings();
            _b.Rows("RatesVolatilitySmile", "Pair,Maturity:int,25 Delta Put:decimal,ATM Vol:decimal,25 Delta Call:decimal", "EUR - USD,30,10,10,10", "EUR - USD,365,10,10,10");
            _b.Rows("RatesYieldCurve", "YCCurrency,tenor:int,YCRateMid:decimal,YCRateAsk:decimal,YCRateBid:decimal", "EUR,1,0,0,0", "EUR,3650,0,0,0", "USD,1,0,0,0", "USD,3650,0,0,0");
            if (assetDef) _b.Rows("AssetDef", "Code,YearBasisShortTerm:int", "EUR,365", "USD,365");
            _b.Rows("CrossDef", "Code,PointShift:int", "EUR - USD,4");
            if (vols)
            {
                // The vol query's rows and settings of 271's test: a 10 ATM surface, its wings (10D and 25D call, ATM, 25D and 10D put, the wings over ATM) given by smile, flat by default; and 0% rates.
                _b.Settings("GetVolSourceMode,TRADER,0,", "IRMethodToUseForInterpolation,LINEAR,0,", "VolTypeToUseForInterpolation,LINEAR,0,");
                _b.Rows("ASSETDEF", "Code,DECIMALRATE:decimal,RATEINTERPOLATIONBASIS,USDBASIS:decimal,YearBasisShortTerm:int", "EUR,2,DEPO,360,365", "USD,2,DEPO,360,365");
                _b.Rows("RatesYieldCurve", "YCCURRENCY,QUOTED_USD_IR_DAYS:int,BID_USD_IR:decimal,ASK_USD_IR:decimal,MID_USD_IR:decimal,YCTenorDays:int,YCRATEMID:decimal",
                    "USD,30,0,0,0,30,0", "USD,365,0,0,0,365,0");
                _b.Rows("CrossDef", "Interpolation_Method,Code,Delta_Reference_Ccy,Source_Smile_Input_Term,Source_Delta_Type_Term,Source_ATM_Type_Term,PointShift:int",
                    "LINEAR,EUR - USD,EUR,Non Prem Adj,Spot Delta,ATM Fwd,4");
                _b.Rows("VolatilitySurface", "RCount:int,Pair,Maturity:decimal,SoftMaturity,s10dC:decimal,s25dC:decimal,ATM:decimal,s25dP:decimal,s10dP:decimal,Misc1,Premium_Spread_PC_Bid:decimal,Premium_Spread_PC_Ask:decimal,Premium_Spread_To_Use,cmpResult:int",
                    "3,EUR - USD,30,1M," + smile + ",,0,0,0,0", "3,EUR - USD,91,3M," + smile + ",,0,0,0,0", "3,EUR - USD,365,1Y," + smile + ",,0,0,0,0");
            }
            // Request fields belong to this data-contract namespace rather than to Ns, so they are
            // written with the prefix a.
            string ns = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Maths";
            string[] fields = { "EntityID", "0", "NotionalPerFix", "100", "ProductType", product, "SoftTenorCode", "4M", "assetPair", "EUR - USD", "buySell", "Buy",
                "currentDate", "13-Dec-2026", "fixingFrequency", "MONTHLY", "no_of_Fixings", "3", "notionalCurrency", "EUR", "premiumCurrency", "USD",
                "settlementFrequency", "MONTHLY", "solveFor", solveFor, "spot", "100", "yearBasis", "365" };
            string param = "objFXCollarRequest";
            // The fields are built with Els, then every tag is prefixed: '<' becomes '<a:', and
            // the '<a:/' this makes is turned back into '</a:'. Only the wrapping parameter
            // element stays unprefixed. This call goes through the fixture's Soap with the
            // contract name, not through Call.
            var (status, body) = _b.Soap(_b.Address(Part, "PelroRioMath"), "IPelroRioMath", operation,
                "<" + param + " xmlns:a=\"" + ns + "\">" + Els(fields.Concat(strikes.Split(',')).Concat(upfront == null ? new string[0] : new[] { "Upfront", upfront }).ToArray()).Replace("<", "<a:").Replace("<a:/", "</a:") + "</" + param + ">");
            Assert.True(200 == (int)status, body);
            return body;
        }

        // With no vol surface the vol query answers 0 for both legs: the legs are worth their intrinsic value (rates 0).
        // Long collar: the 102 put less the 110 call, 2 a fixing; the short collar is the call less the put, -2.
        [Fact]
        public void FXCollarPricing_LongIsThePutLessTheCallAndShortTheOpposite()
        {
            // The reply's fields carry the d4p1: prefix, which is stripped so that Value's pattern
            // can match them.
            string[] longCollar = Value(Collar("PelroRio_FXCollarPricing", "lowerStrike,102,upperStrike,110", "Collar (Long)", "").Replace("d4p1:", ""), "FXCollarPremium").Split(';');
            string[] shortCollar = Value(Collar("PelroRio_FXCollarPricing", "lowerStrike,102,upperStrike,110", "Collar (Short)", "").Replace("d4p1:", ""), "FXCollarPremium").Split(';');

            // Intrinsic values at spot 100: the 102 put is worth 2 and the 110 call 0, giving 2.
            // The short collar is the negative, -2.
            Assert.Equal(2, Num(longCollar[0]), 9);
            Assert.Equal(-2, Num(shortCollar[0]), 9);
            Assert.Contains("@settlementCcy=USD|EUR|USD", _b.SqlOutput);
        }

        // Black-Scholes with no rates, vol 10%, spot 100, tenor in years.
        private static double BsPut(double k, double t) => k * N(-(Math.Log(100 / k) - 0.005 * t) / (0.1 * Math.Sqrt(t))) - 100 * N(-(Math.Log(100 / k) + 0.005 * t) / (0.1 * Math.Sqrt(t)));
        /// <summary>
        /// The call comes from put-call parity at zero rates: call(110) = put(110) + 100 - 110.
        /// </summary>
        private static double BsCollar(double t) => BsPut(102, t) - (BsPut(110, t) + 100 - 110);

        /// <summary>
        /// Wing vols in the surface's order: 10-delta call, 25-delta call, ATM, 25-delta put,
        /// 10-delta put.
        /// </summary>
        private const string Smile = "3,1.5,10,1.5,3";

        /// <summary>
        /// Prices the collar with the vol surface seeded and returns only the first ';' field, the
        /// premium text, so that it can be passed on as an upfront.
        /// </summary>
        private string CollarPrice(string lower, string upper = "110", string product = "Collar (Long)", string smile = "0,0,10,0,0") =>
            Value(Collar("PelroRio_FXCollarPricing", "lowerStrike," + lower + ",upperStrike," + upper, product, "", vols: true, smile: smile).Replace("d4p1:", ""), "FXCollarPremium").Split(';')[0];

        // On a flat 10% vol the long collar is the average of its fixings' put less call (fixings 15 Feb, 15 Mar and
        // 15 Apr 2027: 64, 92 and 123 days from 13 Dec 2026), 3.1067 against the no-vol test's 2.
        [Fact]
        public void FXCollarPricing_WithAFlatVol_IsTheBlackScholesPutLessCallOfTheFixings()
        {
            // The three fixings are 64, 92 and 123 days away, on a 365 basis; the result is
            // checked to nine decimals.
            double premium = Num(CollarPrice("102"));
            Assert.Equal((BsCollar(64 / 365.0) + BsCollar(92 / 365.0) + BsCollar(123 / 365.0)) / 3, premium, 9);
        }

        // The backsolve finds the lower strike whose collar (upper strike 110) prices to the upfront, on a 0.1 grid below spot.
        [Fact]
        public void FXCollarBackSolve_FindsTheLowerStrikeOfTheUpfront()
        {
            // Prices the 97/110 collar first and feeds its premium back as the upfront. The solved
            // lower strike must then be within 0.05 of 97.
            string upfront = CollarPrice("97");
            string[] result = Value(Collar("PelroRio_FXCollarBackSolve", "UpperorLowerStrike,110", "Collar (Long)", "Lower Strike", upfront, vols: true).Replace("d4p1:", ""), "FXCollarBackSolve").Split(';');

            Assert.InRange(Num(result[0]), 96.95, 97.05);
        }

        // The upper strike likewise (lower strike 97), on a 0.1 grid above spot, for the long collar (put less call)
        // and the short one (call less put). On a smile (the 25-delta vols 1.5 above ATM, the 10-delta 3), so that the
        // put at the known strike and the call at each candidate must each take their own strike's vol.
        [Theory]
        [InlineData("Collar (Long)")]
        [InlineData("Collar (Short)")]
        public void FXCollarBackSolve_FindsTheUpperStrikeOfTheUpfront(string product)
        {
            // Prices the 97/104 collar on the smile, then solves for the upper strike with 97
            // fixed. The result must come back within 0.05 of 104 for both directions.
            string upfront = CollarPrice("97", "104", product, Smile);
            string[] result = Value(Collar("PelroRio_FXCollarBackSolve", "UpperorLowerStrike,97", product, "Upper Strike", upfront, vols: true, smile: Smile).Replace("d4p1:", ""), "FXCollarBackSolve").Split(';');

            Assert.InRange(Num(result[0]), 103.95, 104.05);
        }
    }
}
