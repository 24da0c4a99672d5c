using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 190_PelroRio: the premium-calculation services as the host hosts them, and the CsharpCMDMonteCarlo program.
    /// PremiumCalculations' contract has web operations, so the host gives it a webHttp endpoint: every operation is a
    /// POST of a wrapped JSON body to .../PremiumCalculations.svc/Operation.
    /// </summary>
    [Collection("BackEnd")]
    public class PremiumCalculationsTests
    {
        private const string Part = "190_PelroRio";
        private readonly BackEndFixture _b;

        public PremiumCalculationsTests(BackEndFixture b)
        {
            _b = b;
        }

        // The arguments "name=text" (a JSON string) or "name:json" (a JSON value as it stands).
        private static string Json(string[] args)
        {
            return "{" + string.Join(",", args.Select(a =>
            {
                int i = a.IndexOfAny(new[] { '=', ':' });
                string value = a.Substring(i + 1);
                return Quote(a.Substring(0, i)) + ":" + (a[i] == '=' ? Quote(value) : value);
            })) + "}";
        }

        private static string Quote(string text)
        {
            return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        private string Call(string operation, params string[] args)
        {
            var (status, body) = _b.PostJson(_b.Address(Part, "PremiumCalculations") + "/" + operation, Json(args));
            Assert.True(200 == (int)status, body);
            return body;
        }

        // The text that an operation of no web attribute answers (<string ...>text</string>).
        private string Text(string operation, params string[] args)
        {
            return Regex.Match(Call(operation, args), ">([^<]*)</").Groups[1].Value;
        }

        private static double[] Numbers(string text)
        {
            return text.Split(',', ';').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
        }

        private static void Near(System.Collections.Generic.IEnumerable<double> actual, int precision, params double[] expected)
        {
            Assert.Equal(expected.Length, actual.Count());
            foreach (var (e, a) in expected.Zip(actual, (e, a) => (e, a))) Assert.Equal(e, a, precision);
        }

        // The standard normal distribution (Abramowitz and Stegun 7.1.26, to 1.5e-7).
        private static double N(double x)
        {
            double t = 1 / (1 + 0.3275911 * Math.Abs(x) / Math.Sqrt(2));
            double erf = 1 - ((((1.061405429 * t - 1.453152027) * t + 1.421413741) * t - 0.284496736) * t + 0.254829592) * t * Math.Exp(-x * x / 2);
            return x >= 0 ? (1 + erf) / 2 : (1 - erf) / 2;
        }

        // A Garman-Kohlhagen call (a put by parity) at the domestic rate rd and the foreign rate rf, continuous.
        private static double Gk(bool call, double spot, double strike, double rd, double rf, double vol, double years)
        {
            double d1 = (Math.Log(spot / strike) + (rd - rf + vol * vol / 2) * years) / (vol * Math.Sqrt(years));
            double c = spot * Math.Exp(-rf * years) * N(d1) - strike * Math.Exp(-rd * years) * N(d1 - vol * Math.Sqrt(years));
            return call ? c : c - spot * Math.Exp(-rf * years) + strike * Math.Exp(-rd * years);
        }

        // The simple rate r over days on a year of basis days, as a continuous rate.
        private static double Continuous(double r, double days, double basis)
        {
            return Math.Log(1 + days / basis * r) * basis / days;
        }

        // EUR-USD: a flat 10% smile, EUR at 2% and USD at 5% on every tenor, no holidays and Saturday-Sunday weekends.
        private void FxMarket()
        {
            _b.Rows("CrossDef", "CurrencyPair,Source_Smile_Input_Term,Delta_Reference_Ccy", "EUR-USD,PREM ADJ,EUR");
            _b.Rows("Get_VolSurfacePricing", "Maturity:int,ATM Vol:float,25 Delta Put:float,25 Delta Call:float,10 Delta Put:float,10 Delta Call:float",
                "30,10,10,10,10,10", "90,10,10,10,10,10", "180,10,10,10,10,10", "365,10,10,10,10,10");
            _b.Rows("ratesyieldcurve", "yccurrency,tenor:int,YCRateMid:float", "EUR,30,2", "EUR,90,2", "EUR,180,2", "EUR,365,2", "USD,30,5", "USD,90,5", "USD,180,5", "USD,365,5");
            Calendar();
        }

        private void Calendar()
        {
            _b.Rows("GetHolidayFromDB", "HolidayDate:datetime", "2020-01-01");
            _b.Rows("GetWeekendFromDB", "MON:int,TUE:int,WED:int,THU:int,FRI:int,SAT:int,SUN:int", "0,0,0,0,0,0,0");
            _b.Rows("GetAllHolidaysBetweenGivenDatesv2", "HolidayDate:datetime");
            _b.Rows("GetAllHolidaysBetweenGivenDates", "HolidayDate:datetime");
            _b.Rows("GetFixedHolidayDetails", "MON:int,TUE:int,WED:int,THU:int,FRI:int,SAT:int,SUN:int", "0,0,0,0,0,1,1");
        }

        // A monthly schedule of three periods from 15-Jan-2026, fixing and paying on the period end.
        private const string Schedule = "15-Jan-2026;15-Apr-2026;15-Apr-2026;;;MONTHLY;0;MONTHLY;0;SGA;SGA;SGA;0;0;NNNNNNNNNNN;ACT/360";

        [Fact]
        public void CsharpCMDMonteCarlo_PrintsTheAntitheticPremiumOfTheScripts()
        {
            string dir = Path.Combine(_b.DataFolder, "cmdmc");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "init.txt"), "double strike=100;");
            File.WriteAllText(Path.Combine(dir, "path.txt"), "");
            File.WriteAllText(Path.Combine(dir, "payoff.txt"), "premium = discounted(Math.Max(spot_sim[0]-strike,0), totalTenor, rateList[0], dayBasis);");
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CsharpCMDMonteCarlo.exe")
                + "\" true 100 1 365 0.05 0 0.2 365 1 1 4000 init.txt path.txt payoff.txt")
            { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true };
            using (var program = Process.Start(start))
            {
                string output = program.StandardOutput.ReadToEnd();
                program.WaitForExit();
                // A one-year at-the-money call, 20% vol, 5% rate: Black-Scholes gives 10.45.
                Assert.InRange(Convert.ToDouble(output.Trim(), System.Globalization.CultureInfo.InvariantCulture), 9.5, 11.5);
            }
        }

        [Fact]
        public void BSCall_AndBSPut_AreGarmanKohlhagenWithIR1TheForeignRate()
        {
            string[] option = { "spot=100", "IR1=0", "IR2=0.05", "Vol=0.2", "Expiry=1", "strike=100" };
            Assert.Equal(10.4506, double.Parse(Text("BSCall", option)), 4);
            Assert.Equal(5.5735, double.Parse(Text("BSPut", option)), 4);
            Assert.Equal("0", Text("BSCall", "spot=", "IR1=0", "IR2=0.05", "Vol=0.2", "Expiry=1", "strike=100"));
        }

        // Operations that pass their arguments to one database function and answer its value: GetCorrelationString_SQL
        // (Get_CorrelationCSV_Generic), GetDaysFromSoftTenor (Get_Days_From_Soft_Tenor), GetDividendString_SQL
        // (UCP_Get_dividendyeilds5), GetSpotFromIndex (Get_Spot_From_IndexHistory).
        [Fact]
        public void DatabaseFunctionOperations_AnswerTheFunctionsValue()
        {
            _b.Rows("Get_CorrelationCSV_Generic", "V", "\"0.5,0.3,0.2\"");
            _b.Rows("Get_Days_From_Soft_Tenor", "V", "91");
            _b.Rows("UCP_Get_dividendyeilds5", "V", "\"0.02,0.01\"");
            _b.Rows("Get_Spot_From_IndexHistory", "V", "101.5");

            Assert.Equal("0.5,0.3,0.2", Text("GetCorrelationString_SQL", "shareList=A,B,C", "historyDays=252", "EntityID=4"));
            Assert.Equal("91", Text("GetDaysFromSoftTenor", "date=2026-01-02", "softTenor=3M"));
            Assert.Equal("0.02,0.01", Text("GetDividendString_SQL", "shareList=A,B", "noUnderlyings=2"));
            Assert.Equal("101.5", Text("GetSpotFromIndex", "shareName=A", "tradeDate=2026-01-02", "ccy=USD"));
            string sql = _b.SqlOutput;
            Assert.Contains("dbo.Get_CorrelationCSV_Generic ( 'A', 'B', 'C', '', '', '252','3')", sql);
            Assert.Contains("dbo.Get_Days_From_Soft_Tenor ('2026-01-02','3M')", sql);
            Assert.Contains("dbo.UCP_Get_dividendyeilds5 ( 'A', 'B', '', '', '', '2')", sql);
            Assert.Contains("dbo.Get_Spot_From_IndexHistory ('2026-01-02','A','USD')", sql);
        }

        [Fact]
        public void GetVolatilityInterpolation_InterpolatesTheSurfaceAlongExpiry()
        {
            Assert.Equal("1", Text("GetVolatilityInterpolation", "expiryDays=60", "strike=100", "asset=ABC"));
            _b.Rows("Equity_Volatility_Surface", "Strike:float,ExpiryDays:int,Volatility:float", "90,30,25", "90,90,29", "100,30,20", "100,90,26");

            Assert.Equal("20,23", Text("GetVolatilityInterpolation", "expiryDays=30,60", "strike=100", "asset=ABC"));
            Assert.Contains("WHERE EVS_Ticker = @asset ORDER BY 1 , 2 @asset=ABC", _b.SqlOutput);
        }

        [Fact]
        public void GetIRInterpolation_InterpolatesTheCurveThatTheRateTypeNames()
        {
            _b.Rows("OptionRatesYieldCurve", "Pair,Tenor:int,Rate:float", "USD,30,2", "USD,90,3");
            _b.Rows("RatesYieldCurve", "Pair,Tenor:int,Rate:float", "USD,30,4", "USD,90,5");

            Assert.Equal("2.5", Text("GetIRInterpolation", "tenorDays=60", "currency=USD", "IRType="));
            Assert.Equal("4.5,5", Text("GetIRInterpolation", "tenorDays=60,120", "currency=USD", "IRType=BOND"));
        }

        [Fact]
        public void GetIRInterpolatedString_GivesTheRateAsADecimalForEachShare()
        {
            _b.Rows("OptionRatesYieldCurve", "Pair,Tenor:int,Rate:float", "USD,30,2", "USD,90,3");

            Assert.Equal("0.025,0.025", Text("GetIRInterpolatedString", "tenorDays=60", "currency=USD", "IRType=OPTION", "shareString=A,B"));
        }

        [Fact]
        public void getInterpolatedIRforGivenCcy_InterpolatesTheOptionCurve()
        {
            _b.Rows("OptionRatesYieldCurve", "Pair,Tenor:int,Rate:float", "USD,30,2", "USD,90,3");

            Assert.Equal("2.75", Text("getInterpolatedIRforGivenCcy", "ccy=USD", "tenor=75"));
            Assert.Contains("OptionRatesYieldCurve  WITH (NOLOCK)  WHERE OYCCurrency = @currency", _b.SqlOutput);
        }

        [Fact]
        public void GetCorrelationFromMatrix_InterpolatesEachPairAtTheTradingDays()
        {
            _b.Rows("EQ_Correlation_Matrix", "Trading_Days:int,Correlation:float", "30,0.4", "90,0.6");

            Assert.Equal("0.5,0.5,0.5", Text("GetCorrelationFromMatrix", "underlyingString=A,B,C", "tradingDays=60", "EntityID=4"));
            Assert.Contains("WHERE ECM_Underlying1 in (@AssetOne,@AssetTwo) AND ECM_Underlying2 in (@AssetOne,@AssetTwo) ORDER BY 1 , 2 @AssetOne=B @AssetTwo=C", _b.SqlOutput);
        }

        [Fact]
        public void GetObservationDaysFromSchedule_CountsTheBusinessDaysToEachFixing()
        {
            Calendar();

            // 15-Jan-2026 to 15-Feb, 15-Mar and 15-Apr, weekends left out.
            Assert.Equal("21.00,41.00,64.00", Text("GetObservationDaysFromSchedule", "scheduleCSV=" + Schedule, "tradeDate=2026-01-15", "exchangeName=SGA"));
        }

        [Fact]
        public void GetInternalRateOfReturn_IsTheMarginOverTheAmountWeightedYears()
        {
            Calendar();
            _b.Rows("Return_OPS_Schedule_CSV", "V", Schedule);

            double irr = double.Parse(Text("GetInternalRateOfReturn", "dailyShares=100", "strike=10", "noteInterestRate=5", "tradeDate=2026-01-15",
                "fixingDate=2026-04-15", "fixingFrequency=MONTHLY", "settlementFrequency=MONTHLY", "investmentCurrency=SGA", "marginFee=0"), CultureInfo.InvariantCulture);

            // 100 shares x 10 x 3 fixings; 90 days between the T+3 dates; 3000, 2000 and 1000 outstanding for 31, 28 and 31 days.
            double margin = 3000 - 3000 / (1 + 0.05 * 90 / 365);
            Assert.Equal(margin / ((3000 * 31 + 2000 * 28 + 1000 * 31) / 365.0) * 100, irr, 6);
            Assert.Contains("dbo.Return_OPS_Schedule_CSV( @EffectiveDate, @EndDateUnadjusted, @SettlementFrequency, @FixingFrequency", _b.SqlOutput);
        }

        private string Barrier(string model, string buySell)
        {
            return Text("BarrierCalculator", "SoftTenorCode=90", "currentDate=2026-01-15", "assetPair=EUR-USD", "spot=1.1", "strike=1.1", "KIbarrier=", "KObarrier=",
                "Notional=1000000", "PricingModel=" + model, "BuySell=" + buySell, "EntityID=4", "yearBasis=365", "optiontype=CALL", "investmentCurrency=EUR",
                "premiumccy=EUR", "BarrierStyle=EUROPEAN", "BarrierList=");
        }

        [Fact]
        public void BarrierCalculator_PricesAVanillaAsGarmanKohlhagenInPercentOfTheEurNotional()
        {
            FxMarket();

            var bs = Numbers(Barrier("BS", "BUY"));

            double rd = Continuous(0.05, 90, 365), rf = Continuous(0.02, 90, 365);
            Assert.Equal(Gk(true, 1.1, 1.1, rd, rf, 0.1, 90 / 365.0) / 1.1 * 100, bs[0], 3);
            Near(bs.Skip(1).Take(3), 6, 10, rf * 100, rd * 100);
            Assert.Equal(-bs[0], Numbers(Barrier("BS", "SELL"))[0]);
            // On a flat smile the vanna-volga price (the default model) is the Black-Scholes one.
            Assert.Equal(bs[0], Numbers(Barrier("", "BUY"))[0], 9);
        }

        private string SolveStrike(string premium)
        {
            return Text("SolveForStrikeForFXBarrier", "SoftTenorCode=90", "currentDate=2026-01-15", "assetPair=EUR-USD", "spot=1.1", "Premium=" + premium, "KIbarrier=0",
                "KObarrier=0", "Notional=1000000", "PricingModel=BS", "BuySell=BUY", "EntityID=4", "yearBasis=365", "optiontype=CALL", "investmentCurrency=EUR",
                "premiumccy=EUR", "BarrierStyle=EUROPEAN");
        }

        [Fact]
        public void SolveForStrikeForFXBarrier_FindsTheStrikeOfThePremium()
        {
            FxMarket();
            string premium = Gk(true, 1.1, 1.12, Continuous(0.05, 90, 365), Continuous(0.02, 90, 365), 0.1, 90 / 365.0).ToString("R", CultureInfo.InvariantCulture);

            Assert.Equal(1.12, double.Parse(SolveStrike(premium)), 5);
            Assert.Equal("Error: Wrong No Premium Entered", SolveStrike(""));
        }

        [Fact]
        public void ForwardCalCulationSCBFXD_IsTheForwardOfTheGivenOrTheCurveRates()
        {
            // 1.1 x (1 + 5% x 90/360) / (1 + 2% x 90/360)
            Assert.Equal(1.1082090, double.Parse(Text("ForwardCalCulationSCBFXD", "CurrencyPair=EUR-USD", "spot=1.1", "CallPutFlag=C", "tenor=90",
                "CcyBasis1=360", "CcyBasis2=360", "Flag:true", "IR1=2", "IR2=5")), 6);
            _b.Rows("ratesyieldcurve", "yccurrency,tenor:int,YCRateMid:float", "EUR,30,1", "EUR,90,2", "EUR,180,3", "USD,30,4", "USD,90,5", "USD,180,6");

            var forward = Numbers(Text("ForwardCalCulationSCBFXD", "CurrencyPair=EUR-USD", "spot=1.1", "CallPutFlag=C", "tenor=90",
                "CcyBasis1=360", "CcyBasis2=360", "Flag:false", "IR1=", "IR2="));
            Near(forward, 6, 1.1082090, 2, 5);
        }
    }
}
