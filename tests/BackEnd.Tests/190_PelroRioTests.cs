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
        public void BacksolveForStrikeUsingIterations_FindsTheStrikeOfThePremiumOnTheSurface()
        {
            VolQuery();
            // A 1-year call struck at 105 on spot 100, vol 10% and no rates costs 2.0640% of the spot.
            double premium = Gk(true, 100, 105, 0, 0, 0.1, 1) / 100 * 100;

            Assert.Equal(105, double.Parse(Text("BacksolveForStrikeUsingIterations", "Spot=100", "CPFlag=CALL", "Forward_Day=365", "CcyPair=EUR - USD",
                "ExpiryDays=365", "Ccy_Basis1=365", "Ccy_Basis2=365", "AP_User=u", "EntityID=0", "Premium=" + premium.ToString("R", CultureInfo.InvariantCulture), "BankBuySell=BUY")), 3);
        }

        [Fact]
        public void VanillaBackSolveUCP_GivesTheStrikeOfTheDelta()
        {
            VolQuery();

            // The 25-delta call strike, 1 year, vol 10%, no rates: 100 x exp(0.1 x N^-1(0.75) + 0.1^2 / 2).
            Assert.Equal(100 * Math.Exp(0.1 * 0.6744897502 + 0.005), double.Parse(Text("VanillaBackSolveUCP", "CcyPair=EUR - USD", "Spot=100", "ExpiryDays=365",
                "EntityID=0", "CallPut=CALL", "DeltaCcy=EUR", "PremCcy=USD", "Delta=25", "BuySell=BUY")), 4);
        }

        private string Dcd(string model)
        {
            return Text("DCD_Pricer", "CcyPair=EUR-USD", "spot=1.1", "strike=1.1", "notional=1000000", "fixing_days=90", "forward_days=90", "currentdate=2026-01-15",
                "rmmargin=0", "mmspread=0", "annual_or_noannual_rmmargin=N", "annual_or_noannual_mmspread=N", "annual_or_noannual_premiumspread=N", "premiumspread=0",
                "boardrate=2", "premiumspreadbasedon=", "OptionPremBasedOn=", "notionalccy=EUR", "premiumccy=EUR", "pricingmodel=" + model, "optiontype=CALL",
                "KI_barrier=0", "KO_barrier=0", "ccybasis1=360", "ccybasis2=360", "depositdays=90", "Entity_ID=4", "strike2=0");
        }

        [Fact]
        public void DCD_Pricer_GivesTheCallPremiumInPercentOfSpotAndItsAnnualisedYield()
        {
            FxMarket();

            var dcd = Numbers(Dcd("BLACKSCHOLES"));

            // Rates on the 360-day bases; the option runs 90/365 of a year.
            double rd = Continuous(0.05, 90, 360), rf = Continuous(0.02, 90, 360), premium = Gk(true, 1.1, 1.1, rd, rf, 0.1, 90 / 365.0) / 1.1 * 100;
            Near(dcd.Skip(5), 4, premium * 360 / 90, premium, 10, rf * 100, rd * 100, dcd[10]);
            Assert.Contains("CASE ASSETORDER WHEN 'REVERSE'", _b.SqlOutput);
        }

        private string Strategy(string strategy)
        {
            return Text("StrategyPricerCalculator", "strategyname=" + strategy, "callputflag=C", "spot=1.1", "strike1=1.1", "strike2=0", "strike3=0", "SoftTenorCode1=90",
                "SoftTenorCode2=", "currentDate=2026-01-15", "assetPair=EUR-USD", "Notional=EUR", "BuySell=BUY", "EntityID=4", "yearBasis=365", "premiumccy=EUR");
        }

        [Fact]
        public void StrategyPricerCalculator_PricesEachStrategyFromItsLegs()
        {
            FxMarket();
            double rd = Continuous(0.05, 90, 365), rf = Continuous(0.02, 90, 365), t = 90 / 365.0;

            Assert.Equal(Gk(true, 1.1, 1.1, rd, rf, 0.1, t) / 1.1, double.Parse(Strategy("CALL")), 6);
            Assert.Equal((Gk(true, 1.1, 1.1, rd, rf, 0.1, t) + Gk(false, 1.1, 1.1, rd, rf, 0.1, t)) / 1.1, double.Parse(Strategy("STRADDLE")), 6);
        }

        private string Accumulator(string model, string guaranteed, string buySell)
        {
            return Text("AccumulatorPriceCalculator", "SoftTenorCode=3M", "currentDate=2026-01-15", "assetPair=EUR-USD", "conversionRate=1.08", "referenceRate=1.1",
                "KI_barrier=0", "KO_barrier=1.15", "settlementFrequency=MONTHLY", "fixingFrequency=MONTHLY", "investmentCurrency=EUR", "TotalInvAmount=1000000",
                "PricingModel=" + model, "no_of_Fixings=3", "KI_Type=", "Gauranteed=" + guaranteed, "BuySell=" + buySell, "EntityID=4", "yearBasis=365");
        }

        [Fact]
        public void AccumulatorPriceCalculator_SumsTheFixingsOptionsOnTheMarketsRates()
        {
            FxMarket();
            _b.Rows("Return_OPS_Schedule_CSV", "V", "16-Jan-2026;16-Apr-2026;16-Apr-2026;;;MONTHLY;0;MONTHLY;0;SGA;SGA;SGA;0;0;NNNNNNNNNNN;ACT/360");

            var bs = Numbers(Accumulator("BLACKSCHOLES", "0", "BUY"));
            var vv = Numbers(Accumulator("VANNAVOLGA", "0", "BUY"));

            // The last fixing's vol and rates, each as a continuous rate (x100, and x100 again by the Black-Scholes reply).
            Near(bs.Skip(1), 0, 1000, 199, 497);
            // On a flat smile vanna-volga is Black-Scholes; its reply is in percent, Black-Scholes' in hundredths of one.
            Assert.Equal(bs[0], vv[0] * 100, 9);
            Assert.NotEqual(bs[0], Numbers(Accumulator("BLACKSCHOLES", "3", "BUY"))[0]);
        }

        private string Unfunded(string model, string buySell)
        {
            return Text("GetUnfundedAccumulatorPrice", "SoftTenorCode=3M", "currentDate=2026-01-15", "assetPair=EUR-USD", "conversionRate=1.08", "referenceRate=1.1",
                "barrierRate=1.15", "settlementFrequency=MONTHLY", "fixingFrequency=MONTHLY", "investmentCurrency=EUR", "TotalInvAmount=1000000", "PricingModel=" + model,
                "no_of_Fixings=3", "buySell=" + buySell, "leverage=1", "gauranteedperiod=0");
        }

        [Fact]
        public void GetUnfundedAccumulatorPrice_PricesWithTheMarketsVolAndRates()
        {
            FxMarket();
            _b.Rows("Return_OPS_Schedule_CSV", "V", "16-Jan-2026;16-Apr-2026;16-Apr-2026;;;MONTHLY;0;MONTHLY;0;SGA;SGA;SGA;0;0;NNNNNNNNNNN;ACT/360");

            Near(Numbers(Unfunded("BLACKSCHOLES", "BUY")).Skip(1), 6, 10, 2, 5);
            var vv = Numbers(Unfunded("VANNAVOLGA", "BUY"));
            Near(vv.Skip(1), 2, 10, 5, 2);
            Assert.Equal(-vv[0], Numbers(Unfunded("VANNAVOLGA", "SELL"))[0], 9);
        }

        // PelroRioMath's vol query on EUR - USD: a flat 10% surface, 0% rates.
        private void VolQuery()
        {
            _b.Settings("GetVolSourceMode,TRADER,0,", "IRMethodToUseForInterpolation,LINEAR,0,", "VolTypeToUseForInterpolation,LINEAR,0,");
            _b.Rows("ASSETDEF", "Code,DECIMALRATE:decimal,RATEINTERPOLATIONBASIS,USDBASIS:decimal,YearBasisShortTerm:int", "EUR,2,DEPO,360,365", "USD,2,DEPO,360,365");
            _b.Rows("RatesYieldCurve", "YCCURRENCY,QUOTED_USD_IR_DAYS:int,BID_USD_IR:decimal,ASK_USD_IR:decimal,MID_USD_IR:decimal,YCTenorDays:int,YCRATEMID:decimal",
                "USD,30,0,0,0,30,0", "USD,365,0,0,0,365,0");
            _b.Rows("CrossDef", "Interpolation_Method,Code,Delta_Reference_Ccy,Source_Smile_Input_Term,Source_Delta_Type_Term,Source_ATM_Type_Term,PointShift:int",
                "LINEAR,EUR - USD,EUR,Non Prem Adj,Spot Delta,ATM Fwd,4");
            _b.Rows("VolatilitySurface", "RCount:int,Pair,Maturity:decimal,SoftMaturity,s10dC:decimal,s25dC:decimal,ATM:decimal,s25dP:decimal,s10dP:decimal,Misc1,Premium_Spread_PC_Bid:decimal,Premium_Spread_PC_Ask:decimal,Premium_Spread_To_Use,cmpResult:int",
                "3,EUR - USD,30,1M,0,0,10,0,0,,0,0,0,0", "3,EUR - USD,91,3M,0,0,10,0,0,,0,0,0,0", "3,EUR - USD,365,1Y,0,0,10,0,0,,0,0,0,0");
        }

        private string Collar(string operation, string strike, string solveFor, params string[] more)
        {
            _b.Rows("Return_OPS_Schedule_CSV", "S", "15-Jan-2027;15-Apr-2027;15-Apr-2027;;;MONTHLY;0;MONTHLY;0;USD;USD;USD;0;0;NNNNNNNNNNN;ACT/360");
            return Text(operation, new[] { "SoftTenorCode=4M", strike, "ProductType=Collar (Long)", "currentDate=13-Dec-2026", "assetPair=EUR - USD", "buySell=Buy",
                "settlementFrequency=MONTHLY", "fixingFrequency=MONTHLY", "notionalCurrency=EUR", "premiumCurrency=USD", "yearBasis=365", "NotionalPerFix=100",
                "EntityID=0", "solveFor=" + solveFor, "no_of_Fixings=3", "spot=100" }.Concat(more).ToArray());
        }

        [Fact]
        public void FXCollarPricing_WithoutVolsIsTheLowerPutLessTheUpperCall()
        {
            Calendar();
            _b.Settings();
            _b.Rows("RatesYieldCurve", "YCCurrency,tenor:int,YCRateMid:decimal,YCRateAsk:decimal,YCRateBid:decimal", "EUR,1,0,0,0", "EUR,3650,0,0,0", "USD,1,0,0,0", "USD,3650,0,0,0");
            _b.Rows("CrossDef", "Code,PointShift:int", "EUR - USD,4");
            _b.Rows("AssetDef", "Code,YearBasisShortTerm:int", "EUR,365", "USD,365");

            // No vol surface: each fixing's put at 102 less its call at 110 is worth 2 on spot 100.
            Assert.Equal(2, Numbers(Collar("FXCollarPricing", "lowerStrike=102", "", "upperStrike=110"))[0], 9);
        }

        [Fact]
        public void FXBackSolveCollarPricing_FindsTheLowerStrikeOfTheUpfront()
        {
            Calendar();
            VolQuery();
            string upfront = Collar("FXCollarPricing", "lowerStrike=97", "", "upperStrike=110").Split(';')[0];

            Assert.InRange(Numbers(Collar("FXBackSolveCollarPricing", "UpperorLowerStrike=110", "Lower Strike", "UpFront=" + upfront))[0], 96.95, 97.05);
        }

        // A one-year at-the-money call on one asset, spot 100, 5% rate, vol 20%, seeded: Black-Scholes gives 10.4506.
        private static readonly string[] CallScripts = { "initExpression=double dayBasis = 365; double strike = 100;", "pathExpression=",
            "payoffExpression=premium = discounted(Math.Max(spot_sim[0]-strike,0), totalTenor, rateList[0], dayBasis);", "correlationString=1",
            "riskFreeRateString=0.05", "divYieldString=0", "spotList=100", "hardTenor=365", "basketSize=1", "Numsims=4000", "varName=strike",
            "assetList=ABC", "solveForRoot=100", "maxIterations=5" };

        private string Solve(string operation, string solveFor, string target, params string[] more)
        {
            return Text(operation, CallScripts.Concat(new[] { "solveFor=" + solveFor, "targetPremium=" + target }).Concat(more).ToArray());
        }

        // The strike's vol comes from the three-point smile, flat at 20% here.
        private void Smile()
        {
            _b.Rows("EquityVolatility_ThreePoint", "MaturityDays:int,Strike90pc:decimal,StrikeATM:decimal,Strike110pc:decimal", "30,20,20,20", "365,20,20,20", "730,20,20,20");
        }

        [Fact]
        public void BackSolve_PricesOrSolvesTheStrikeOnTheSmileOrAnotherVariableOnTheFlatVol()
        {
            Smile();

            var price = Numbers(Solve("BackSolve", "PRICE", "0", "volatility=0.2", "flatVolYN=Y"));
            Assert.InRange(price[0], 10.15, 10.75);
            Assert.Equal(new double[] { 0, 0 }, price.Skip(1));
            // The strike of a premium of 8.0214 is 105.
            Assert.InRange(Numbers(Solve("BackSolve", "STRIKE", "8.0214", "volatility=0.2", "flatVolYN=Y"))[1], 104.7, 105.3);
            Assert.InRange(Numbers(Solve("BackSolve", "K", "8.0214", "volatility=0.2", "flatVolYN=Y"))[2], 104.7, 105.3);
        }

        [Fact]
        public void BackSolveForTarf_SolvesTheStrikeInTheSecondSlot()
        {
            Smile();
            Assert.InRange(Numbers(Solve("BackSolveForTarf", "STRIKE", "8.0214", "volatility=0.2", "flatVolYN=Y"))[1], 104.7, 105.3);
        }

        [Fact]
        public void BackSolveForPivot_SolvesAnyStrikeKindInTheSecondSlot()
        {
            Assert.InRange(Numbers(Solve("BackSolveForPivot", "upperstrike", "8.0214", "volatility=0.2", "flatVolYN=Y"))[1], 104.7, 105.3);
        }

        // Flat 20% local vols at five strike pillars and four maturities.
        private const string DupireSurface = "{{0,60,80,100,120,140},{30,0.2,0.2,0.2,0.2,0.2},{180,0.2,0.2,0.2,0.2,0.2},{365,0.2,0.2,0.2,0.2,0.2},{730,0.2,0.2,0.2,0.2,0.2}}";

        [Fact]
        public void BackSolveDupire_PricesOnTheStoredLocalVolSurface()
        {
            _b.Rows("common_data", "Data_Value,PillarNo", "60,Vol_Pillar1", "80,Vol_Pillar2", "100,Vol_Pillar3", "120,Vol_Pillar4", "140,Vol_Pillar5");
            // The stand-in answers the vols as written (the query divides the stored percents by 100).
            _b.Rows("EquityVolatility_ThreePoint", "MaturityDays:int,Vol_Pillar1:float,Vol_Pillar2:float,Vol_Pillar3:float,Vol_Pillar4:float,Vol_Pillar5:float",
                "30,0.2,0.2,0.2,0.2,0.2", "180,0.2,0.2,0.2,0.2,0.2", "365,0.2,0.2,0.2,0.2,0.2", "730,0.2,0.2,0.2,0.2,0.2");

            Assert.InRange(Numbers(Solve("BackSolveDupire", "PRICE", "0"))[0], 10.15, 10.75);
            Assert.Contains("where assetSymbol = 'ABC'  and Vol_Pillar1 IS NOT NULL", _b.SqlOutput);
        }

        [Fact]
        public void BackSolveDupireUsingExternalData_PricesOnTheGivenSurface()
        {
            Assert.InRange(Numbers(Solve("BackSolveDupireUsingExternalData", "PRICE", "0", "externalData=" + DupireSurface, "rows=5", "cols=6"))[0], 10.15, 10.75);
        }

        private string Gmc(string marketData, string volList, string rateList)
        {
            _b.Rows("AssetDef", "AssetId:int,AssetCode,LongName,QuotedAgainst,DecimalAmount:int,DecimalRate:int,YearBasisShortTerm,YearBasisLongTerm,SettlementCutOff,"
                + "SettlementMode,AlternateIdentifierAlias,TypeMarket,TypeAsset,CategoryRisk,ActivationFlag:int,LotSize:decimal,Unit:decimal,RateInterpolationBasis,Misc1",
                "1,ABC,Abc,USD,2,4,365,365,15:00,CLS,ABC,EQ,EQ,LOW,1,1,1,,");
            return Text("GetPremiumAndGreeksUsingGMC", "initialSpot=100", "strikeList=100", "volList=" + volList, "rateList=" + rateList, "correlationList=1", "tenor=365",
                CallScripts[0].Replace("initExpression", "init_Expressions"), "path_Expression=", CallScripts[2].Replace("payoffExpression", "payoff_Expression"),
                "output_Expression=", "numSimulation=4000", "startDay=1", "templateName=T", "currency=USD", "shareList=ABC", "dayBasis=365", "greekSelect=DELTA",
                "getMarketDataFromDB=" + marketData, "EntityID=4", "dividendYieldList=0");
        }

        [Fact]
        public void GetPremiumAndGreeksUsingGMC_GivesThePremiumAndDeltaOfTheGivenOrStoredMarket()
        {
            var given = Numbers(Gmc("N", "0.2", "0.05"));

            Assert.InRange(given[0], 10.15, 10.75);
            Assert.InRange(given[1], 0.61, 0.66);
            Assert.Equal(new double[] { 0, 0, 0, 0 }, given.Skip(2));
            // From the database: the surface's vol at the moneyness and tenor, the option curve's rate; the same seeded run.
            _b.Rows("Equity_Volatility_Surface", "Strike:float,ExpiryDays:int,Volatility:float", "100,30,20", "100,365,20");
            _b.Rows("OptionRatesYieldCurve", "Pair,Tenor:int,Rate:float", "USD,30,5", "USD,365,5");
            Assert.Equal(given[0], Numbers(Gmc("YES", "", ""))[0]);
        }

        [Fact]
        public void GetPremiumAndGreeksUsingHestonMonteCarlo_PricesWithTheMarketsStoredHestonParameters()
        {
            _b.Settings("MonteCarloLogFilePath," + _b.DataFolder + ",4,");
            _b.Rows("AssetDef", "AssetId:int,AssetCode,QuotedAgainst", "1,ABC,USD");
            _b.Rows("Heston_Parameters", "Market,Rho:float,Kappa:float,Theta:float,Variance:float,Sigma:float,Lambda:float", "ABC,-0.5,2,0.04,0.04,0.3,0");
            _b.Rows("USP_GetIndexHistoryForCurrentSpot_Whatif", "IndexValue:float", "100", "101", "99", "102");

            // Undiscounted, v0 = theta = 4% (a 20% vol): near the Black-Scholes 10.4506 x exp(5%) = 10.99.
            double premium = double.Parse(Text("GetPremiumAndGreeksUsingHestonMonteCarlo", "initialSpot=100", "volatility=0.2", "tenor=365",
                "init_Expressions=double strike = 100;", "path_Expression=", "payoff_Expression=premium = Math.Max(spot_sim[0]-strike,0);", "output_Expression=",
                "numSimulation=2000", "startDay=1", "templateName=T", "currency=USD", "shareList=ABC", "underLyingIndexList=ABC", "dayBasis=365",
                "greekSelect=PREMIUM", "interestRate=0.05", "marketInfo=ABC", "EntityID:4"), CultureInfo.InvariantCulture);
            Assert.InRange(premium, 10, 12);
            Assert.Contains("Heston_Parameters  WITH (NOLOCK)  WHERE CONVERT(DATE,Trade_Date) = CONVERT(DATE,@CurrentDate) AND Market in (@Asset) @Asset=ABC", _b.SqlOutput);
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
