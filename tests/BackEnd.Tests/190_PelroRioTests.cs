/*
 * Exercises the premium-calculation services end to end through the shared BackEndFixture. Each
 * test stages the rows and settings that the services' database queries answer, calls an operation
 * over HTTP, then checks the reply and the SQL the services sent, read from SqlOutput. Operations
 * with web attributes are reached by posting a wrapped JSON object built by Json and Quote, and
 * those without by SOAP through MonteCarlo. Text, Numbers, Near and Close turn replies into
 * checked values, while expected prices are computed here with a Garman-Kohlhagen formula over an
 * erf approximation and a simple-to-continuous rate conversion. Rows must be staged before the
 * call that reads them and SqlOutput read after it, and one test instead runs the console Monte
 * Carlo program under mono on script files it writes.
 */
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
        /// <summary>
        /// The part name given to every _b.Address call, so each helper posts to this part's
        /// services rather than another part's.
        /// </summary>
        private const string Part = "190_PelroRio";
        /// <summary>
        /// The shared fixture: staged rows, settings, the posting helpers and the captured SQL all
        /// live on it, so what one call stages is what the next call in the same test reads.
        /// </summary>
        private readonly BackEndFixture _b;

        /// <summary>
        /// xUnit hands in the one BackEndFixture of the "BackEnd" collection; tests in one
        /// collection run one after another, so the rows one test stages are not read by another
        /// test at the same moment.
        /// </summary>
        public PremiumCalculationsTests(BackEndFixture b)
        {
            _b = b;
        }

        // The arguments "name=text" (a JSON string) or "name:json" (a JSON value as it stands).
        private static string Json(string[] args)
        {
            // Builds one flat JSON object from the arguments in their order. Example: {
            // "spot=100", "EntityID:4" } becomes {"spot":"100","EntityID":4}. With no arguments
            // the result is "{}".
            return "{" + string.Join(",", args.Select(a =>
            {
                // The first '=' or ':' ends the name, so a value may contain either sign, as
                // "payoffExpression=premium = ..." and "assetPair:[\"EUR-USD\"]" do. An argument
                // with neither sign makes i -1 and Substring throws, so each argument needs one.
                int i = a.IndexOfAny(new[] { '=', ':' });
                string value = a.Substring(i + 1);
                // '=' sends the value as a JSON string; ':' pastes it raw, so "SpotSim:null" sends
                // a JSON null, "startDay:1" a number and "softTenor:[\"1M\"]" an array.
                return Quote(a.Substring(0, i)) + ":" + (a[i] == '=' ? Quote(value) : value);
            })) + "}";
        }

        private static string Quote(string text)
        {
            // Backslashes are doubled before quotes are escaped; in the other order, the backslash
            // put in front of each quote would itself be doubled. Only these two characters are
            // escaped.
            return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        private string Call(string operation, params string[] args)
        {
            var (status, body) = _b.PostJson(_b.Address(Part, "PremiumCalculations") + "/" + operation, Json(args));
            // The body is the failure message, so a failing operation shows the service's own
            // error text in the test output.
            Assert.True(200 == (int)status, body);
            return body;
        }

        // An operation of one parameter and no web attribute takes its value bare (a JSON string).
        private string CallBare(string operation, string value)
        {
            // The whole body is one JSON string, for example the value 40 goes out as "40" with
            // its quotes and no surrounding object.
            var (status, body) = _b.PostJson(_b.Address(Part, "PremiumCalculations") + "/" + operation, Quote(value));
            Assert.True(200 == (int)status, body);
            return body;
        }

        // The text that an operation of no web attribute answers (<string ...>text</string>).
        private string Text(string operation, params string[] args)
        {
            // The first '>' that is followed by text up to a "</" wins, so for <string
            // ...>text</string> the group is the text. A body with no such pair gives an empty
            // string rather than an exception, and text holding a '<' is not captured.
            return Regex.Match(Call(operation, args), ">([^<]*)</").Groups[1].Value;
        }

        private static double[] Numbers(string text)
        {
            // Splits on ',' and ';' alike because replies mix both, and parses with the invariant
            // culture so '.' is the decimal point on any machine. An empty field, from "" or a
            // trailing separator, makes double.Parse throw.
            return text.Split(',', ';').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
        }

        private static void Near(System.Collections.Generic.IEnumerable<double> actual, int precision, params double[] expected)
        {
            // The count is checked first because Zip stops at the shorter list and would let
            // missing or extra reply fields pass unseen.
            Assert.Equal(expected.Length, actual.Count());
            // xUnit's precision overload rounds both values to that many decimal places before
            // comparing, so 6 means agreement in the sixth decimal, not a tolerance of 1e-6.
            foreach (var (e, a) in expected.Zip(actual, (e, a) => (e, a))) Assert.Equal(e, a, precision);
        }

        private static void Close(double expected, double actual, double tolerance)
        {
            // Both bounds are inclusive and the tolerance is absolute, in the units of the value
            // itself.
            Assert.InRange(actual, expected - tolerance, expected + tolerance);
        }

        // The standard normal distribution (Abramowitz and Stegun 7.1.26, to 1.5e-7).
        private static double N(double x)
        {
            // The approximation is of erf(z) at z = |x|/sqrt(2), the argument for which the normal
            // distribution is (1 + erf(x/sqrt 2))/2.
            double t = 1 / (1 + 0.3275911 * Math.Abs(x) / Math.Sqrt(2));
            // exp(-x*x/2) is exp(-z*z). At x = 0, t is 1 and the five coefficients sum to
            // 0.999999999, so erf is about 1e-9 and N(0) comes out at 0.5.
            double erf = 1 - ((((1.061405429 * t - 1.453152027) * t + 1.421413741) * t - 0.284496736) * t + 0.254829592) * t * Math.Exp(-x * x / 2);
            // The formula holds for z of zero or more only; a negative x uses erf(-z) = -erf(z),
            // which turns (1 + erf)/2 into (1 - erf)/2.
            return x >= 0 ? (1 + erf) / 2 : (1 - erf) / 2;
        }

        // A Garman-Kohlhagen call (a put by parity) at the domestic rate rd and the foreign rate rf, continuous.
        private static double Gk(bool call, double spot, double strike, double rd, double rf, double vol, double years)
        {
            // The drift rd - rf is the domestic rate less the foreign one, as for a
            // foreign-currency spot. vol or years of zero divides by zero here, so both must be
            // positive.
            double d1 = (Math.Log(spot / strike) + (rd - rf + vol * vol / 2) * years) / (vol * Math.Sqrt(years));
            // The second N takes d2 = d1 - vol*sqrt(years) inline; spot is discounted at rf and
            // strike at rd.
            double c = spot * Math.Exp(-rf * years) * N(d1) - strike * Math.Exp(-rd * years) * N(d1 - vol * Math.Sqrt(years));
            // The put comes from call - spot e^(-rf t) + strike e^(-rd t). Example: spot and
            // strike 100, rf 0, rd 5%, vol 20%, one year: call 10.4506, and 10.4506 - 100 +
            // 95.1229 = 5.5735.
            return call ? c : c - spot * Math.Exp(-rf * years) + strike * Math.Exp(-rd * years);
        }

        // The simple rate r over days on a year of basis days, as a continuous rate.
        private static double Continuous(double r, double days, double basis)
        {
            // Chosen so that exp(-rate x days/basis) equals the simple discount factor 1/(1 + r x
            // days/basis). Example: 5% over 90 days on 365 gives 1.0123288, log 0.0122534, times
            // 365/90 = 4.969%; 2% gives 1.995%. Zero days divides by zero.
            return Math.Log(1 + days / basis * r) * basis / days;
        }

        // EUR-USD: a flat 10% smile, EUR at 2% and USD at 5% on every tenor, no holidays and Saturday-Sunday weekends.
        private void FxMarket()
        {
            // The pair written with a hyphen and no spaces, the form the FX operations below take
            // as assetPair; EUR is its delta reference currency.
            _b.Rows("CrossDef", "CurrencyPair,Source_Smile_Input_Term,Delta_Reference_Ccy", "EUR-USD,PREM ADJ,EUR");
            // All five quotes are 10 at every maturity, so any interpolation in delta or tenor
            // reads 10%; that flatness is what lets the vanna-volga results equal the
            // Black-Scholes ones.
            _b.Rows("Get_VolSurfacePricing", "Maturity:int,ATM Vol:float,25 Delta Put:float,25 Delta Call:float,10 Delta Put:float,10 Delta Call:float",
                "30,10,10,10,10,10", "90,10,10,10,10,10", "180,10,10,10,10,10", "365,10,10,10,10,10");
            // Flat simple rates in percent, so a lookup at any tenor reads 2 for EUR and 5 for
            // USD; the tests turn them into continuous rates with Continuous.
            _b.Rows("ratesyieldcurve", "yccurrency,tenor:int,YCRateMid:float", "EUR,30,2", "EUR,90,2", "EUR,180,2", "EUR,365,2", "USD,30,5", "USD,90,5", "USD,180,5", "USD,365,5");
            // The calendar rows go in with the market because the FX pricers also look up business
            // days.
            Calendar();
        }

        private void Calendar()
        {
            // One holiday row here, while the between-dates queries below answer no rows at all.
            _b.Rows("GetHolidayFromDB", "HolidayDate:datetime", "2020-01-01");
            // All weekend flags are 0 here but Saturday and Sunday are 1 in
            // GetFixedHolidayDetails; which of the two a pricer reads decides whether weekends are
            // business days, and the observation-day test expects them left out.
            _b.Rows("GetWeekendFromDB", "MON:int,TUE:int,WED:int,THU:int,FRI:int,SAT:int,SUN:int", "0,0,0,0,0,0,0");
            _b.Rows("GetAllHolidaysBetweenGivenDatesv2", "HolidayDate:datetime");
            _b.Rows("GetAllHolidaysBetweenGivenDates", "HolidayDate:datetime");
            _b.Rows("GetFixedHolidayDetails", "MON:int,TUE:int,WED:int,THU:int,FRI:int,SAT:int,SUN:int", "0,0,0,0,0,1,1");
        }

        // A monthly schedule of three periods from 15-Jan-2026, fixing and paying on the period end.
        private const string Schedule = "15-Jan-2026;15-Apr-2026;15-Apr-2026;;;MONTHLY;0;MONTHLY;0;SGA;SGA;SGA;0;0;NNNNNNNNNNN;ACT/360";

        /// <summary>
        /// Runs the console program under mono in a folder holding its scripts and reads its
        /// standard output as the premium. The scripts are read by file name from the working
        /// folder, so they are written before either run; the 9.5 to 11.5 band leaves room for the
        /// simulation error around 10.45.
        /// </summary>
        [Fact]
        public void CsharpCMDMonteCarlo_PrintsTheAntitheticPremiumOfTheScripts()
        {
            // A subfolder of the fixture's data folder; CreateDirectory does nothing when it
            // already exists, so repeated runs reuse it.
            string dir = Path.Combine(_b.DataFolder, "cmdmc");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "init.txt"), "double strike=100;");
            // An empty path script: nothing runs at each step of a path.
            File.WriteAllText(Path.Combine(dir, "path.txt"), "");
            // The payoff discounts max(spot_sim[0] - strike, 0) over totalTenor at the first rate
            // on dayBasis; strike comes from init.txt, so both files are needed together.
            File.WriteAllText(Path.Combine(dir, "payoff.txt"), "premium = discounted(Math.Max(spot_sim[0]-strike,0), totalTenor, rateList[0], dayBasis);");
            // An assignment with no expression, which cannot compile, to reach the program's -1
            // answer.
            File.WriteAllText(Path.Combine(dir, "bad.txt"), "premium = ;");
            string Run(string payoff)
            {
                // The program path is quoted so a base folder with spaces stays one argument;
                // UseShellExecute must be false for the output to be redirected.
                var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CsharpCMDMonteCarlo.exe")
                    + "\" true 100 1 365 0.05 0 0.2 365 1 1 4000 init.txt path.txt " + payoff)
                { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true };
                using (var program = Process.Start(start))
                {
                    // Reading the output to its end before WaitForExit keeps the child from
                    // blocking on a full output pipe while the test waits for it to exit.
                    string output = program.StandardOutput.ReadToEnd();
                    program.WaitForExit();
                    // Trim drops the trailing newline, so the failure answer compares exactly as
                    // "-1".
                    return output.Trim();
                }
            }

            // A one-year at-the-money call, 20% vol, 5% rate: Black-Scholes gives 10.45.
            Assert.InRange(Convert.ToDouble(Run("payoff.txt"), System.Globalization.CultureInfo.InvariantCulture), 9.5, 11.5);
            // A payoff that doesn't compile: -1.
            Assert.Equal("-1", Run("bad.txt"));
        }

        /// <summary>
        /// IR1 = 0 leaves only the domestic 5%, so Garman-Kohlhagen reduces to Black-Scholes: a
        /// 10.4506 call and a 5.5735 put, compared to four decimals.
        /// </summary>
        [Fact]
        public void BSCall_AndBSPut_AreGarmanKohlhagenWithIR1TheForeignRate()
        {
            string[] option = { "spot=100", "IR1=0", "IR2=0.05", "Vol=0.2", "Expiry=1", "strike=100" };
            Assert.Equal(10.4506, double.Parse(Text("BSCall", option)), 4);
            Assert.Equal(5.5735, double.Parse(Text("BSPut", option)), 4);
            // An empty spot answers "0" instead of a price or a fault.
            Assert.Equal("0", Text("BSCall", "spot=", "IR1=0", "IR2=0.05", "Vol=0.2", "Expiry=1", "strike=100"));
        }

        // Operations that pass their arguments to one database function and answer its value: GetCorrelationString_SQL
        // (Get_CorrelationCSV_Generic), GetDaysFromSoftTenor (Get_Days_From_Soft_Tenor), GetDividendString_SQL
        // (UCP_Get_dividendyeilds5), GetSpotFromIndex (Get_Spot_From_IndexHistory).
        [Fact]
        public void DatabaseFunctionOperations_AnswerTheFunctionsValue()
        {
            // Each function answers one value in column V; values holding commas are quoted so the
            // row format keeps them as one field.
            _b.Rows("Get_CorrelationCSV_Generic", "V", "\"0.5,0.3,0.2\"");
            _b.Rows("Get_Days_From_Soft_Tenor", "V", "91");
            _b.Rows("UCP_Get_dividendyeilds5", "V", "\"0.02,0.01\"");
            _b.Rows("Get_Spot_From_IndexHistory", "V", "101.5");

            // Each reply is the function's value as it stands, with no reformatting.
            Assert.Equal("0.5,0.3,0.2", Text("GetCorrelationString_SQL", "shareList=A,B,C", "historyDays=252", "EntityID=4"));
            Assert.Equal("91", Text("GetDaysFromSoftTenor", "date=2026-01-02", "softTenor=3M"));
            Assert.Equal("0.02,0.01", Text("GetDividendString_SQL", "shareList=A,B", "noUnderlyings=2"));
            Assert.Equal("101.5", Text("GetSpotFromIndex", "shareName=A", "tradeDate=2026-01-02", "ccy=USD"));
            // SqlOutput is read once, after all four calls, and holds the statements of each of
            // them.
            string sql = _b.SqlOutput;
            // The share list is spread over five fixed argument slots, unused ones as '', before
            // the history days and a last argument.
            Assert.Contains("dbo.Get_CorrelationCSV_Generic ( 'A', 'B', 'C', '', '', '252','3')", sql);
            Assert.Contains("dbo.Get_Days_From_Soft_Tenor ('2026-01-02','3M')", sql);
            // The same five slots with two shares filled, then the count of underlyings as '2'.
            Assert.Contains("dbo.UCP_Get_dividendyeilds5 ( 'A', 'B', '', '', '', '2')", sql);
            // The function's argument order differs from the operation's: trade date first, then
            // share, then currency.
            Assert.Contains("dbo.Get_Spot_From_IndexHistory ('2026-01-02','A','USD')", sql);
        }

        [Fact]
        public void GetVolatilityInterpolation_InterpolatesTheSurfaceAlongExpiry()
        {
            // No surface rows are staged yet, so this call sees an empty surface and answers "1";
            // the rows come only after it.
            Assert.Equal("1", Text("GetVolatilityInterpolation", "expiryDays=60", "strike=100", "asset=ABC"));
            // Two strikes by two expiries; at strike 100 the vol goes from 20 at 30 days to 26 at
            // 90.
            _b.Rows("Equity_Volatility_Surface", "Strike:float,ExpiryDays:int,Volatility:float", "90,30,25", "90,90,29", "100,30,20", "100,90,26");

            // Linear in expiry: 20 + (60 - 30)/(90 - 30) x 6 = 23, while 30 days sits on the
            // pillar and reads 20; one value per listed expiry.
            Assert.Equal("20,23", Text("GetVolatilityInterpolation", "expiryDays=30,60", "strike=100", "asset=ABC"));
            // The surface is read by the ticker as a parameter and sorted on its first two
            // columns.
            Assert.Contains("WHERE EVS_Ticker = @asset ORDER BY 1 , 2 @asset=ABC", _b.SqlOutput);
        }

        [Fact]
        public void GetIRInterpolation_InterpolatesTheCurveThatTheRateTypeNames()
        {
            // Two curves at different levels, so the reply shows which curve the rate type picked.
            _b.Rows("OptionRatesYieldCurve", "Pair,Tenor:int,Rate:float", "USD,30,2", "USD,90,3");
            _b.Rows("RatesYieldCurve", "Pair,Tenor:int,Rate:float", "USD,30,4", "USD,90,5");

            // An empty IRType reads the option curve: 60 days is midway between 2 and 3.
            Assert.Equal("2.5", Text("GetIRInterpolation", "tenorDays=60", "currency=USD", "IRType="));
            // BOND reads RatesYieldCurve: 4.5 at 60 days, and 120 days lies past the last tenor
            // and stays at its rate, 5.
            Assert.Equal("4.5,5", Text("GetIRInterpolation", "tenorDays=60,120", "currency=USD", "IRType=BOND"));
        }

        [Fact]
        public void GetIRInterpolatedString_GivesTheRateAsADecimalForEachShare()
        {
            _b.Rows("OptionRatesYieldCurve", "Pair,Tenor:int,Rate:float", "USD,30,2", "USD,90,3");

            // The option curve's 2.5 at 60 days divided by 100, once for each share in
            // shareString.
            Assert.Equal("0.025,0.025", Text("GetIRInterpolatedString", "tenorDays=60", "currency=USD", "IRType=OPTION", "shareString=A,B"));
        }

        [Fact]
        public void getInterpolatedIRforGivenCcy_InterpolatesTheOptionCurve()
        {
            _b.Rows("OptionRatesYieldCurve", "Pair,Tenor:int,Rate:float", "USD,30,2", "USD,90,3");

            // 2 + (75 - 30)/(90 - 30) x (3 - 2) = 2.75, read from the option curve.
            Assert.Equal("2.75", Text("getInterpolatedIRforGivenCcy", "ccy=USD", "tenor=75"));
            Assert.Contains("OptionRatesYieldCurve  WITH (NOLOCK)  WHERE OYCCurrency = @currency", _b.SqlOutput);
        }

        [Fact]
        public void GetCorrelationFromMatrix_InterpolatesEachPairAtTheTradingDays()
        {
            // Both rows are answered for every pair, and 60 trading days is midway between 0.4 and
            // 0.6.
            _b.Rows("EQ_Correlation_Matrix", "Trading_Days:int,Correlation:float", "30,0.4", "90,0.6");

            // Three shares make three pairs, A-B, A-C and B-C, hence three values.
            Assert.Equal("0.5,0.5,0.5", Text("GetCorrelationFromMatrix", "underlyingString=A,B,C", "tradingDays=60", "EntityID=4"));
            // The B and C pair shows each pair is queried with its own two parameters.
            Assert.Contains("WHERE ECM_Underlying1 in (@AssetOne,@AssetTwo) AND ECM_Underlying2 in (@AssetOne,@AssetTwo) ORDER BY 1 , 2 @AssetOne=B @AssetTwo=C", _b.SqlOutput);
        }

        [Fact]
        public void GetObservationDaysFromSchedule_CountsTheBusinessDaysToEachFixing()
        {
            // Without these rows the business-day lookups have nothing to read; the reply holds
            // one count per fixing, with two decimals.
            Calendar();

            // 15-Jan-2026 to 15-Feb, 15-Mar and 15-Apr, weekends left out.
            Assert.Equal("21.00,41.00,64.00", Text("GetObservationDaysFromSchedule", "scheduleCSV=" + Schedule, "tradeDate=2026-01-15", "exchangeName=SGA"));
        }

        [Fact]
        public void GetInternalRateOfReturn_IsTheMarginOverTheAmountWeightedYears()
        {
            Calendar();
            // The schedule function answers the same Schedule string, from which the operation
            // builds its three fixings.
            _b.Rows("Return_OPS_Schedule_CSV", "V", Schedule);

            // Rates are in percent: noteInterestRate 5 is the 0.05 of the expectation below.
            double irr = double.Parse(Text("GetInternalRateOfReturn", "dailyShares=100", "strike=10", "noteInterestRate=5", "tradeDate=2026-01-15",
                "fixingDate=2026-04-15", "fixingFrequency=MONTHLY", "settlementFrequency=MONTHLY", "investmentCurrency=SGA", "marginFee=0"), CultureInfo.InvariantCulture);

            // 100 shares x 10 x 3 fixings; 90 days between the T+3 dates; 3000, 2000 and 1000 outstanding for 31, 28 and 31 days.
            double margin = 3000 - 3000 / (1 + 0.05 * 90 / 365);
            // Worked: 0.05 x 90/365 = 0.0123288, so the margin is 3000 - 2963.465 = 36.535; the
            // amount-weighted years are 180000/365 = 493.151; 36.535/493.151 x 100 is about 7.408
            // percent.
            Assert.Equal(margin / ((3000 * 31 + 2000 * 28 + 1000 * 31) / 365.0) * 100, irr, 6);
            // The schedule function is called with its parameters in this order.
            Assert.Contains("dbo.Return_OPS_Schedule_CSV( @EffectiveDate, @EndDateUnadjusted, @SettlementFrequency, @FixingFrequency", _b.SqlOutput);
        }

        /// <summary>
        /// A 90-day EUR-USD call struck at the 1.1 spot with no barriers, EUR notional and premium;
        /// only the model and the direction vary.
        /// </summary>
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

            // Reply fields: [0] the premium in percent of notional, [1] the vol, [2] the EUR rate
            // and [3] the USD rate.
            var bs = Numbers(Barrier("BS", "BUY"));

            double rd = Continuous(0.05, 90, 365), rf = Continuous(0.02, 90, 365);
            // Gk gives USD per EUR; dividing by the 1.1 spot makes it a share of the EUR notional
            // and x100 a percent. Worked: d1 about 0.1725, d2 about 0.1229, call about 0.02583, so
            // about 2.35 percent.
            Close(Gk(true, 1.1, 1.1, rd, rf, 0.1, 90 / 365.0) / 1.1 * 100, bs[0], 1e-4);
            // Vol 10 as quoted; the rates come back as the continuous forms of 2% and 5% over 90
            // days, times 100.
            Near(bs.Skip(1).Take(3), 6, 10, rf * 100, rd * 100);
            // Selling exactly negates the buy premium, with no precision allowance.
            Assert.Equal(-bs[0], Numbers(Barrier("BS", "SELL"))[0]);
            // On a flat smile the vanna-volga price (the default model) is the Black-Scholes one.
            Assert.Equal(bs[0], Numbers(Barrier("", "BUY"))[0], 9);
        }

        [Fact]
        public void BarrierCalculator_PricesADoubleNoTouchOnTheBarriersNaturalLogDistances()
        {
            FxMarket();

            // Barriers some four standard deviations from the spot: the no-touch pays almost surely, so it is worth the EUR discount factor (in percent).
            double dnt = Numbers(Text("BarrierCalculator", "SoftTenorCode=90", "currentDate=2026-01-15", "assetPair=EUR-USD", "spot=1.1", "strike=1.1", "KIbarrier=0.9",
                "KObarrier=1.35", "Notional=1000000", "PricingModel=BS", "BuySell=BUY", "EntityID=4", "yearBasis=365", "optiontype=DNT", "investmentCurrency=EUR",
                "premiumccy=EUR", "BarrierStyle=EUROPEAN", "BarrierList="))[0];
            // By Continuous, exp(-0.019951 x 90/365) = 1/(1 + 0.02 x 90/365) = 0.99509, so about
            // 99.51. The barriers lie at ln(0.9/1.1) = -0.20 and ln(1.35/1.1) = 0.205 against a
            // one-deviation move of 0.1 x sqrt(90/365) = 0.0497.
            Close(Math.Exp(-Continuous(0.02, 90, 365) * 90 / 365) * 100, dnt, 0.1);
        }

        private string SolveStrike(string premium)
        {
            // The solver takes the barrier calculator's inputs with the premium in place of the
            // strike, and zero barriers.
            return Text("SolveForStrikeForFXBarrier", "SoftTenorCode=90", "currentDate=2026-01-15", "assetPair=EUR-USD", "spot=1.1", "Premium=" + premium, "KIbarrier=0",
                "KObarrier=0", "Notional=1000000", "PricingModel=BS", "BuySell=BUY", "EntityID=4", "yearBasis=365", "optiontype=CALL", "investmentCurrency=EUR",
                "premiumccy=EUR", "BarrierStyle=EUROPEAN");
        }

        [Fact]
        public void SolveForStrikeForFXBarrier_FindsTheStrikeOfThePremium()
        {
            FxMarket();
            // The target is the raw Gk value at strike 1.12, in USD per EUR rather than percent;
            // "R" keeps every digit so the solved strike can match 1.12 to five decimals.
            string premium = Gk(true, 1.1, 1.12, Continuous(0.05, 90, 365), Continuous(0.02, 90, 365), 0.1, 90 / 365.0).ToString("R", CultureInfo.InvariantCulture);

            Assert.Equal(1.12, double.Parse(SolveStrike(premium)), 5);
            // An empty premium answers this error text instead of a strike.
            Assert.Equal("Error: Wrong No Premium Entered", SolveStrike(""));
        }

        [Fact]
        public void BacksolveForStrikeUsingIterations_FindsTheStrikeOfThePremiumOnTheSurface()
        {
            // VolQuery stages the flat 10% surface and zero rates this operation reads for EUR -
            // USD.
            VolQuery();
            // A 1-year call struck at 105 on spot 100, vol 10% and no rates costs 2.0640% of the spot.
            double premium = Gk(true, 100, 105, 0, 0, 0.1, 1) / 100 * 100;

            // Dividing by the spot and multiplying by 100 gives percent of spot, numerically
            // unchanged at spot 100. Worked: d1 = (ln(100/105) + 0.005)/0.1 = -0.4379, d2 =
            // -0.5379, call = 33.07 - 105 x 0.2953, about 2.064.
            Assert.Equal(105, double.Parse(Text("BacksolveForStrikeUsingIterations", "Spot=100", "CPFlag=CALL", "Forward_Day=365", "CcyPair=EUR - USD",
                "ExpiryDays=365", "Ccy_Basis1=365", "Ccy_Basis2=365", "AP_User=u", "EntityID=0", "Premium=" + premium.ToString("R", CultureInfo.InvariantCulture), "BankBuySell=BUY")), 3);
        }

        [Fact]
        public void VanillaBackSolveUCP_GivesTheStrikeOfTheDelta()
        {
            // The 25-delta call has N(d1) = 0.25, so d1 = -0.6745 and strike = 100 x exp(0.1 x
            // 0.6745 + 0.005) = 100 x exp(0.07245), about 107.51, checked to four decimals.
            VolQuery();

            // The 25-delta call strike, 1 year, vol 10%, no rates: 100 x exp(0.1 x N^-1(0.75) + 0.1^2 / 2).
            Assert.Equal(100 * Math.Exp(0.1 * 0.6744897502 + 0.005), double.Parse(Text("VanillaBackSolveUCP", "CcyPair=EUR - USD", "Spot=100", "ExpiryDays=365",
                "EntityID=0", "CallPut=CALL", "DeltaCcy=EUR", "PremCcy=USD", "Delta=25", "BuySell=BUY")), 4);
        }

        private string Dcd(string model)
        {
            // A 90-day call on 1.1 with every margin and spread 0, both currencies on 360-day
            // bases and 90 deposit days; only the model varies.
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
            // From field 5: the premium x 360/90 (annualised over the 90 deposit days on a 360-day
            // year), the premium, the vol, the EUR and USD rates, and field 10 against itself;
            // Near's count check makes the reply exactly eleven fields long.
            Near(dcd.Skip(5), 4, premium * 360 / 90, premium, 10, rf * 100, rd * 100, dcd[10]);
            // The pricer's SQL reads the pair's asset order to decide which currency is which.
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

            // CALL answers Gk over the spot, a fraction, not the percent BarrierCalculator gives.
            Assert.Equal(Gk(true, 1.1, 1.1, rd, rf, 0.1, t) / 1.1, double.Parse(Strategy("CALL")), 6);
            // STRADDLE sums the call and the put at the same strike, both over the spot.
            Assert.Equal((Gk(true, 1.1, 1.1, rd, rf, 0.1, t) + Gk(false, 1.1, 1.1, rd, rf, 0.1, t)) / 1.1, double.Parse(Strategy("STRADDLE")), 6);
        }

        private string Accumulator(string model, string guaranteed, string buySell)
        {
            // A three-month EUR-USD accumulator with three monthly fixings, a 1.15 knock-out and
            // no knock-in; model, guaranteed fixings and direction vary.
            return Text("AccumulatorPriceCalculator", "SoftTenorCode=3M", "currentDate=2026-01-15", "assetPair=EUR-USD", "conversionRate=1.08", "referenceRate=1.1",
                "KI_barrier=0", "KO_barrier=1.15", "settlementFrequency=MONTHLY", "fixingFrequency=MONTHLY", "investmentCurrency=EUR", "TotalInvAmount=1000000",
                "PricingModel=" + model, "no_of_Fixings=3", "KI_Type=", "Gauranteed=" + guaranteed, "BuySell=" + buySell, "EntityID=4", "yearBasis=365");
        }

        [Fact]
        public void AccumulatorPriceCalculator_SumsTheFixingsOptionsOnTheMarketsRates()
        {
            FxMarket();
            // The schedule starts and ends one day later than Schedule, so the last fixing lies 91
            // days out, the tenor of the expected rates.
            _b.Rows("Return_OPS_Schedule_CSV", "V", "16-Jan-2026;16-Apr-2026;16-Apr-2026;;;MONTHLY;0;MONTHLY;0;SGA;SGA;SGA;0;0;NNNNNNNNNNN;ACT/360");

            // Fields after the premium: the vol x100 (1000), then the EUR and USD continuous rates
            // at 91 days x10000.
            var bs = Numbers(Accumulator("BLACKSCHOLES", "0", "BUY"));
            // Priced on the same market, so only the reply's scale separates the two models.
            var vv = Numbers(Accumulator("VANNAVOLGA", "0", "BUY"));

            // The last fixing's (91 days) vol and rates, the flat curves' own, each as a continuous rate (x100, and x100 again by the Black-Scholes reply).
            Near(bs.Skip(1), 6, 1000, Continuous(0.02, 91, 365) * 10000, Continuous(0.05, 91, 365) * 10000);
            // On a flat smile vanna-volga is Black-Scholes; its reply is in percent, Black-Scholes' in hundredths of one.
            Assert.Equal(bs[0], vv[0] * 100, 9);
            // Three guaranteed fixings change the Black-Scholes premium.
            Assert.NotEqual(bs[0], Numbers(Accumulator("BLACKSCHOLES", "3", "BUY"))[0]);
        }

        private string Unfunded(string model, string buySell)
        {
            // The same accumulator in its unfunded form, with a 1.15 barrier rate, leverage 1 and
            // no guaranteed period.
            return Text("GetUnfundedAccumulatorPrice", "SoftTenorCode=3M", "currentDate=2026-01-15", "assetPair=EUR-USD", "conversionRate=1.08", "referenceRate=1.1",
                "barrierRate=1.15", "settlementFrequency=MONTHLY", "fixingFrequency=MONTHLY", "investmentCurrency=EUR", "TotalInvAmount=1000000", "PricingModel=" + model,
                "no_of_Fixings=3", "buySell=" + buySell, "leverage=1", "gauranteedperiod=0");
        }

        [Fact]
        public void GetUnfundedAccumulatorPrice_PricesWithTheMarketsVolAndRates()
        {
            FxMarket();
            _b.Rows("Return_OPS_Schedule_CSV", "V", "16-Jan-2026;16-Apr-2026;16-Apr-2026;;;MONTHLY;0;MONTHLY;0;SGA;SGA;SGA;0;0;NNNNNNNNNNN;ACT/360");

            // Black-Scholes reports the vol 10 and the simple rates as quoted, EUR 2 then USD 5,
            // to six decimals.
            Near(Numbers(Unfunded("BLACKSCHOLES", "BUY")).Skip(1), 6, 10, 2, 5);
            var vv = Numbers(Unfunded("VANNAVOLGA", "BUY"));
            // Vanna-volga reports them in the other order, USD 5 then EUR 2, and only to two
            // decimals.
            Near(vv.Skip(1), 2, 10, 5, 2);
            // Selling negates the vanna-volga premium to nine decimals.
            Assert.Equal(-vv[0], Numbers(Unfunded("VANNAVOLGA", "SELL"))[0], 9);
        }

        [Fact]
        public void GetUnfundedAccumulatorPrice_ReadsEachCurrencysCurveOnItsOwnTenors()
        {
            FxMarket();
            // USD's curve holds fewer tenors than EUR's.
            _b.Rows("ratesyieldcurve", "yccurrency,tenor:int,YCRateMid:float", "EUR,30,2", "EUR,90,2", "EUR,180,2", "EUR,365,2", "USD,30,5", "USD,90,5", "USD,365,5");
            _b.Rows("Return_OPS_Schedule_CSV", "V", "16-Jan-2026;16-Apr-2026;16-Apr-2026;;;MONTHLY;0;MONTHLY;0;SGA;SGA;SGA;0;0;NNNNNNNNNNN;ACT/360");

            // The same 5 and 2 as with full curves: each flat curve read on its own tenors gives
            // its own rate.
            Near(Numbers(Unfunded("VANNAVOLGA", "BUY")).Skip(1), 2, 10, 5, 2);
        }

        [Fact]
        public void GetUnfundedAccumulatorPrice_DiscountsThePutLegOfABarrierFixingAsOfAGuaranteedOne()
        {
            FxMarket();
            _b.Rows("Return_OPS_Schedule_CSV", "V", "16-Jan-2026;16-Apr-2026;16-Apr-2026;;;MONTHLY;0;MONTHLY;0;SGA;SGA;SGA;0;0;NNNNNNNNNNN;ACT/360");
            // Only the guaranteed period varies. The barrier 2 on a 1.1 spot is ln(2/1.1) = 0.60
            // away, about twelve of the 0.05 moves of a 10% vol over 91 days, so the two prices
            // agree within 0.02.
            string Price(string guaranteed) => Text("GetUnfundedAccumulatorPrice", "SoftTenorCode=3M", "currentDate=2026-01-15", "assetPair=EUR-USD", "conversionRate=1.2",
                "referenceRate=1.1", "barrierRate=2", "settlementFrequency=MONTHLY", "fixingFrequency=MONTHLY", "investmentCurrency=EUR", "TotalInvAmount=1000000",
                "PricingModel=BLACKSCHOLES", "no_of_Fixings=3", "buySell=BUY", "leverage=2", "gauranteedperiod=" + guaranteed);

            // With the barrier far from the spot, the barrier legs are the vanilla legs of the guaranteed fixings.
            Close(Numbers(Price("3"))[0], Numbers(Price("0"))[0], 0.02);
        }

        // PelroRioMath's vol query on EUR - USD: a flat 10% surface, 0% rates.
        private void VolQuery()
        {
            // Settings for the vol source and for linear interpolation of rates and vols.
            _b.Settings("GetVolSourceMode,TRADER,0,", "IRMethodToUseForInterpolation,LINEAR,0,", "VolTypeToUseForInterpolation,LINEAR,0,");
            // Both currencies with a 360 USD basis and a 365-day short-term year.
            _b.Rows("ASSETDEF", "Code,DECIMALRATE:decimal,RATEINTERPOLATIONBASIS,USDBASIS:decimal,YearBasisShortTerm:int", "EUR,2,DEPO,360,365", "USD,2,DEPO,360,365");
            // Every rate column is 0 at 30 and 365 days, so any interpolated rate is 0.
            _b.Rows("RatesYieldCurve", "YCCURRENCY,QUOTED_USD_IR_DAYS:int,BID_USD_IR:decimal,ASK_USD_IR:decimal,MID_USD_IR:decimal,YCTenorDays:int,YCRATEMID:decimal",
                "USD,30,0,0,0,30,0", "USD,365,0,0,0,365,0");
            // The pair code "EUR - USD" with spaces, the form these vol-query operations take as
            // CcyPair; point shift 4.
            _b.Rows("CrossDef", "Interpolation_Method,Code,Delta_Reference_Ccy,Source_Smile_Input_Term,Source_Delta_Type_Term,Source_ATM_Type_Term,PointShift:int",
                "LINEAR,EUR - USD,EUR,Non Prem Adj,Spot Delta,ATM Fwd,4");
            // Only the ATM column is non-zero, 10 at 30, 91 and 365 days, and RCount 3 matches the
            // three rows.
            _b.Rows("VolatilitySurface", "RCount:int,Pair,Maturity:decimal,SoftMaturity,s10dC:decimal,s25dC:decimal,ATM:decimal,s25dP:decimal,s10dP:decimal,Misc1,Premium_Spread_PC_Bid:decimal,Premium_Spread_PC_Ask:decimal,Premium_Spread_To_Use,cmpResult:int",
                "3,EUR - USD,30,1M,0,0,10,0,0,,0,0,0,0", "3,EUR - USD,91,3M,0,0,10,0,0,,0,0,0,0", "3,EUR - USD,365,1Y,0,0,10,0,0,,0,0,0,0");
        }

        private string Collar(string operation, string strike, string solveFor, params string[] more)
        {
            // Staged on every call, before the operation runs: monthly fixings over a quarter, in
            // USD. The column here is named S.
            _b.Rows("Return_OPS_Schedule_CSV", "S", "15-Jan-2027;15-Apr-2027;15-Apr-2027;;;MONTHLY;0;MONTHLY;0;USD;USD;USD;0;0;NNNNNNNNNNN;ACT/360");
            // The strike argument comes whole, such as "lowerStrike=102", so one helper serves the
            // pricer and the back-solver, whose strike argument has another name; extra arguments
            // follow the fixed ones.
            return Text(operation, new[] { "SoftTenorCode=4M", strike, "ProductType=Collar (Long)", "currentDate=13-Dec-2026", "assetPair=EUR - USD", "buySell=Buy",
                "settlementFrequency=MONTHLY", "fixingFrequency=MONTHLY", "notionalCurrency=EUR", "premiumCurrency=USD", "yearBasis=365", "NotionalPerFix=100",
                "EntityID=0", "solveFor=" + solveFor, "no_of_Fixings=3", "spot=100" }.Concat(more).ToArray());
        }

        [Fact]
        public void FXCollarPricing_WithoutVolsIsTheLowerPutLessTheUpperCall()
        {
            Calendar();
            // Called with no arguments, so no settings are staged.
            _b.Settings();
            // Zero rates from 1 to 3650 days. With no vol each option is worth its intrinsic
            // value: max(102 - 100, 0) = 2 for the put and max(100 - 110, 0) = 0 for the call.
            _b.Rows("RatesYieldCurve", "YCCurrency,tenor:int,YCRateMid:decimal,YCRateAsk:decimal,YCRateBid:decimal", "EUR,1,0,0,0", "EUR,3650,0,0,0", "USD,1,0,0,0", "USD,3650,0,0,0");
            _b.Rows("CrossDef", "Code,PointShift:int", "EUR - USD,4");
            // Both currencies on 365-day years.
            _b.Rows("AssetDef", "Code,YearBasisShortTerm:int", "EUR,365", "USD,365");

            // No vol surface: each fixing's put at 102 less its call at 110 is worth 2 on spot 100.
            Assert.Equal(2, Numbers(Collar("FXCollarPricing", "lowerStrike=102", "", "upperStrike=110"))[0], 9);
        }

        [Fact]
        public void FXBackSolveCollarPricing_FindsTheLowerStrikeOfTheUpfront()
        {
            Calendar();
            VolQuery();
            // Prices the collar at a lower strike of 97 and keeps the first ';' field as the
            // upfront.
            string upfront = Collar("FXCollarPricing", "lowerStrike=97", "", "upperStrike=110").Split(';')[0];

            // Solving back with the upper strike fixed at 110 must return 97 within 0.05, so the
            // pricer and the back-solver invert each other.
            Assert.InRange(Numbers(Collar("FXBackSolveCollarPricing", "UpperorLowerStrike=110", "Lower Strike", "UpFront=" + upfront))[0], 96.95, 97.05);
        }

        // A one-year at-the-money call on one asset, spot 100, 5% rate, vol 20%, seeded: Black-Scholes gives 10.4506.
        private static readonly string[] CallScripts = { "initExpression=double dayBasis = 365; double strike = 100;", "pathExpression=",
            "payoffExpression=premium = discounted(Math.Max(spot_sim[0]-strike,0), totalTenor, rateList[0], dayBasis);", "correlationString=1",
            "riskFreeRateString=0.05", "divYieldString=0", "spotList=100", "hardTenor=365", "basketSize=1", "Numsims=4000", "varName=strike",
            "assetList=ABC", "solveForRoot=100", "maxIterations=5" };

        private string Solve(string operation, string solveFor, string target, params string[] more)
        {
            // The shared call scripts, then solveFor and targetPremium, then any extra arguments,
            // in that order.
            return Text(operation, CallScripts.Concat(new[] { "solveFor=" + solveFor, "targetPremium=" + target }).Concat(more).ToArray());
        }

        // The strike's vol comes from the three-point smile, flat at 20% here.
        private void Smile()
        {
            // 20% at the 90%, ATM and 110% strikes for three maturities, so whatever strike and
            // tenor the solver tries, it reads 20%.
            _b.Rows("EquityVolatility_ThreePoint", "MaturityDays:int,Strike90pc:decimal,StrikeATM:decimal,Strike110pc:decimal", "30,20,20,20", "365,20,20,20", "730,20,20,20");
        }

        [Fact]
        public void BackSolve_PricesOrSolvesTheStrikeOnTheSmileOrAnotherVariableOnTheFlatVol()
        {
            Smile();

            // Pricing at strike 100 lands near 10.4506, within the band for simulation error.
            var price = Numbers(Solve("BackSolve", "PRICE", "0", "volatility=0.2", "flatVolYN=Y"));
            Assert.InRange(price[0], 10.15, 10.75);
            // When only pricing, the two solved-value slots stay 0.
            Assert.Equal(new double[] { 0, 0 }, price.Skip(1));
            // The strike of a premium of 8.0214 is 105.
            Assert.InRange(Numbers(Solve("BackSolve", "STRIKE", "8.0214", "volatility=0.2", "flatVolYN=Y"))[1], 104.7, 105.3);
            // "K" puts the strike in slot 2, not slot 1 as STRIKE does. Worked: d1 = (ln(100/105)
            // + 0.07)/0.2 = 0.106, d2 = -0.094, call = 54.22 - 99.88 x 0.4626, about 8.021.
            Assert.InRange(Numbers(Solve("BackSolve", "K", "8.0214", "volatility=0.2", "flatVolYN=Y"))[2], 104.7, 105.3);
        }

        [Fact]
        public void BackSolveForTarf_SolvesTheStrikeInTheSecondSlot()
        {
            Smile();
            // BackSolveForTarf also puts the solved strike in slot 1.
            Assert.InRange(Numbers(Solve("BackSolveForTarf", "STRIKE", "8.0214", "volatility=0.2", "flatVolYN=Y"))[1], 104.7, 105.3);
        }

        // The strike is priced at the smile's vol, 25% here, not at the volatility given: a premium of 8.0214 is 110.
        [Fact]
        public void BackSolveForTarf_SolvesTheStrikeAtTheVolOfTheSmile()
        {
            // 25% at every strike and maturity.
            _b.Rows("EquityVolatility_ThreePoint", "MaturityDays:int,Strike90pc:decimal,StrikeATM:decimal,Strike110pc:decimal", "30,25,25,25", "365,25,25,25", "730,25,25,25");
            // At 25%: d1 = (ln(100/110) + 0.08125)/0.25 = -0.056, d2 = -0.306, call = 47.76 -
            // 104.64 x 0.3797, about 8.03, so a strike of 110 within 0.5.
            Assert.InRange(Numbers(Solve("BackSolveForTarf", "STRIKE", "8.0214", "volatility=0.2", "flatVolYN=Y"))[1], 109.5, 110.5);
        }

        [Fact]
        public void BackSolveForPivot_SolvesAnyStrikeKindInTheSecondSlot()
        {
            // "upperstrike", a strike name other than STRIKE, also lands in slot 1.
            Assert.InRange(Numbers(Solve("BackSolveForPivot", "upperstrike", "8.0214", "volatility=0.2", "flatVolYN=Y"))[1], 104.7, 105.3);
        }

        // Flat 20% local vols at five strike pillars and four maturities.
        private const string DupireSurface = "{{0,60,80,100,120,140},{30,0.2,0.2,0.2,0.2,0.2},{180,0.2,0.2,0.2,0.2,0.2},{365,0.2,0.2,0.2,0.2,0.2},{730,0.2,0.2,0.2,0.2,0.2}}";

        [Fact]
        public void BackSolveDupire_PricesOnTheStoredLocalVolSurface()
        {
            // Maps each pillar name to its strike, 60 to 140.
            _b.Rows("common_data", "Data_Value,PillarNo", "60,Vol_Pillar1", "80,Vol_Pillar2", "100,Vol_Pillar3", "120,Vol_Pillar4", "140,Vol_Pillar5");
            // The stand-in answers the vols as written (the query divides the stored percents by 100).
            _b.Rows("EquityVolatility_ThreePoint", "MaturityDays:int,Vol_Pillar1:float,Vol_Pillar2:float,Vol_Pillar3:float,Vol_Pillar4:float,Vol_Pillar5:float",
                "30,0.2,0.2,0.2,0.2,0.2", "180,0.2,0.2,0.2,0.2,0.2", "365,0.2,0.2,0.2,0.2,0.2", "730,0.2,0.2,0.2,0.2,0.2");

            // Local vols of 20% everywhere price near the Black-Scholes 10.45 again.
            Assert.InRange(Numbers(Solve("BackSolveDupire", "PRICE", "0"))[0], 10.15, 10.75);
            // The local vols are read by asset symbol, skipping rows with no first pillar.
            Assert.Contains("where assetSymbol = 'ABC'  and Vol_Pillar1 IS NOT NULL", _b.SqlOutput);
        }

        [Fact]
        public void BackSolveDupireUsingExternalData_PricesOnTheGivenSurface()
        {
            // rows=5 and cols=6 match DupireSurface: a header row plus four maturities, and a
            // maturity column plus five strikes.
            Assert.InRange(Numbers(Solve("BackSolveDupireUsingExternalData", "PRICE", "0", "externalData=" + DupireSurface, "rows=5", "cols=6"))[0], 10.15, 10.75);
        }

        private string Gmc(string marketData, string volList, string rateList)
        {
            // ABC's asset definition, quoted against USD with 365-day years.
            _b.Rows("AssetDef", "AssetId:int,AssetCode,LongName,QuotedAgainst,DecimalAmount:int,DecimalRate:int,YearBasisShortTerm,YearBasisLongTerm,SettlementCutOff,"
                + "SettlementMode,AlternateIdentifierAlias,TypeMarket,TypeAsset,CategoryRisk,ActivationFlag:int,LotSize:decimal,Unit:decimal,RateInterpolationBasis,Misc1",
                "1,ABC,Abc,USD,2,4,365,365,15:00,CLS,ABC,EQ,EQ,LOW,1,1,1,,");
            // CallScripts' init and payoff entries are reused with their names changed to this
            // operation's init_Expressions and payoff_Expression.
            return Text("GetPremiumAndGreeksUsingGMC", "initialSpot=100", "strikeList=100", "volList=" + volList, "rateList=" + rateList, "correlationList=1", "tenor=365",
                CallScripts[0].Replace("initExpression", "init_Expressions"), "path_Expression=", CallScripts[2].Replace("payoffExpression", "payoff_Expression"),
                "output_Expression=", "numSimulation=4000", "startDay=1", "templateName=T", "currency=USD", "shareList=ABC", "dayBasis=365", "greekSelect=DELTA",
                "getMarketDataFromDB=" + marketData, "EntityID=4", "dividendYieldList=0");
        }

        [Fact]
        public void GetPremiumAndGreeksUsingGMC_GivesThePremiumAndDeltaOfTheGivenOrStoredMarket()
        {
            // Vol 0.2 and rate 0.05 are given, not read from the database.
            var given = Numbers(Gmc("N", "0.2", "0.05"));

            Assert.InRange(given[0], 10.15, 10.75);
            // The delta band surrounds N(d1) = N(0.35), about 0.637.
            Assert.InRange(given[1], 0.61, 0.66);
            // The four remaining fields are 0 when only delta is asked for.
            Assert.Equal(new double[] { 0, 0, 0, 0 }, given.Skip(2));
            // From the database: the surface's vol at the moneyness and tenor, the option curve's rate; the same seeded run.
            _b.Rows("Equity_Volatility_Surface", "Strike:float,ExpiryDays:int,Volatility:float", "100,30,20", "100,365,20");
            _b.Rows("OptionRatesYieldCurve", "Pair,Tenor:int,Rate:float", "USD,30,5", "USD,365,5");
            // Exact equality: on the same seeded run the premium matches only if the stored 20 and
            // 5 become the same 0.2 and 0.05.
            Assert.Equal(given[0], Numbers(Gmc("YES", "", ""))[0]);
        }

        [Fact]
        public void GetPremiumAndGreeksUsingGMC_GivesTheCegaOfTheOnePairOfTwoShares()
        {
            // Two assets, ABC and DEF, with the same definitions.
            _b.Rows("AssetDef", "AssetId:int,AssetCode,LongName,QuotedAgainst,DecimalAmount:int,DecimalRate:int,YearBasisShortTerm,YearBasisLongTerm,SettlementCutOff,"
                + "SettlementMode,AlternateIdentifierAlias,TypeMarket,TypeAsset,CategoryRisk,ActivationFlag:int,LotSize:decimal,Unit:decimal,RateInterpolationBasis,Misc1",
                "1,ABC,Abc,USD,2,4,365,365,15:00,CLS,ABC,EQ,EQ,LOW,1,1,1,,", "2,DEF,Def,USD,2,4,365,365,15:00,CLS,DEF,EQ,EQ,LOW,1,1,1,,");
            // correlationList holds one number, the one pair of two shares.
            string[] greeks = Text("GetPremiumAndGreeksUsingGMC", "initialSpot=100,100", "strikeList=100,100", "volList=0.2,0.2", "rateList=0.05,0.05", "correlationList=0.5",
                "tenor=365", CallScripts[0].Replace("initExpression", "init_Expressions"), "path_Expression=", CallScripts[2].Replace("payoffExpression", "payoff_Expression"),
                "output_Expression=", "numSimulation=1000", "startDay=1", "templateName=T", "currency=USD", "shareList=ABC,DEF", "dayBasis=365", "greekSelect=CEGA",
                "getMarketDataFromDB=N", "EntityID=4", "dividendYieldList=0,0").Split(';');

            // The premium of the call on ABC, and the cega of the one pair.
            Assert.Equal(2, greeks.Length);
            // The payoff reads only spot_sim[0], so the premium is ABC's call alone.
            Assert.InRange(double.Parse(greeks[0], CultureInfo.InvariantCulture), 9, 12);
            // The cega has only to parse; a non-number makes double.Parse throw and fails the
            // test.
            double.Parse(greeks[1], CultureInfo.InvariantCulture);
        }

        [Fact]
        public void GetPremiumAndGreeksUsingHestonMonteCarlo_PricesWithTheMarketsStoredHestonParameters()
        {
            // The log folder setting points into the data folder, which the test run can write.
            _b.Settings("MonteCarloLogFilePath," + _b.DataFolder + ",4,");
            _b.Rows("AssetDef", "AssetId:int,AssetCode,QuotedAgainst", "1,ABC,USD");
            // v0 and theta both 0.04, a 20% vol, with kappa 2, sigma 0.3 and rho -0.5.
            _b.Rows("Heston_Parameters", "Market,Rho:float,Kappa:float,Theta:float,Variance:float,Sigma:float,Lambda:float", "ABC,-0.5,2,0.04,0.04,0.3,0");
            // Index history values for the spot query.
            _b.Rows("USP_GetIndexHistoryForCurrentSpot_Whatif", "IndexValue:float", "100", "101", "99", "102");

            // Undiscounted, v0 = theta = 4% (a 20% vol): near the Black-Scholes 10.4506 x exp(5%) = 10.99.
            double premium = double.Parse(Text("GetPremiumAndGreeksUsingHestonMonteCarlo", "initialSpot=100", "volatility=0.2", "tenor=365",
                "init_Expressions=double strike = 100;", "path_Expression=", "payoff_Expression=premium = Math.Max(spot_sim[0]-strike,0);", "output_Expression=",
                "numSimulation=2000", "startDay=1", "templateName=T", "currency=USD", "shareList=ABC", "underLyingIndexList=ABC", "dayBasis=365",
                "greekSelect=PREMIUM", "interestRate=0.05", "marketInfo=ABC", "EntityID:4"), CultureInfo.InvariantCulture);
            // The payoff is not discounted: 10.4506 x e^0.05 = 10.99, with a band for simulation
            // error.
            Assert.InRange(premium, 10, 12);
            // Parameters are read by trade date and by market.
            Assert.Contains("Heston_Parameters  WITH (NOLOCK)  WHERE CONVERT(DATE,Trade_Date) = CONVERT(DATE,@CurrentDate) AND Market in (@Asset) @Asset=ABC", _b.SqlOutput);
        }

        [Fact]
        public void HestonDE_CalibratesTheSurfaceInsideTheBoundsAndStoresTheParameters()
        {
            // ATM 10 at three maturities for EURUSD, written with no separator.
            _b.Rows("VolatilitySurface", "RCount:int,Pair,Maturity:int,SoftMaturity,s10DC:decimal,s25DC:decimal,ATM:decimal,s25DP:decimal,s10DP:decimal",
                "3,EURUSD,30,1M,0,0,10,0,0", "3,EURUSD,91,3M,0,0,10,0,0", "3,EURUSD,365,1Y,0,0,10,0,0");
            // A flat 2 rate from 1 to 3650 days.
            _b.Rows("RatesYieldCurve", "YCTenorDays:int,YCRATEMID:decimal", "1,2", "3650,2");

            // The reply is split on commas alone into the calibrated values.
            string[] stored = Text("HestonDE", "NG=3", "NP=6", "CR=0.8", "F=0.5", "StartValues=", "AssetList=EURUSD", "S=1.1", "rf=0.02", "q=0.02", "ObjFun=3",
                "dayBasis=365", "FX_Equity=FX").Split(',');

            // Kappa, Theta, Sigma, V0, Rho inside the search's bounds, then the objective's value.
            double[] p = stored.Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray(), lo = { 0.001, 0.001, 0.001, 0.001, -0.999 }, hi = { 20, 2, 2, 2, 0.999 };
            // Five parameters then the objective's value, six in all.
            Assert.Equal(6, p.Length);
            Assert.All(Enumerable.Range(0, 5), i => Assert.InRange(p[i], lo[i], hi[i]));
            // The stored Kappa matches the reply's own text, so what is answered is what is
            // written.
            Assert.Contains("@CcyPair=EURUSD @Method=DE @Kappa=" + stored[0], _b.SqlOutput);
        }

        // A Heston market for ABC: kappa 2, theta = v0 = 4% (a 20% vol), sigma 0.3, rho -0.5, stored under the method DE.
        private const string HestonParameters = "\"2,0.04,0.3,0.04,-0.5\"";

        /// <summary>
        /// seeded=Y, so the solve and the reprice below run the same paths.
        /// </summary>
        private static readonly string[] HestonScripts = { "seeded=Y", "initialSpot=100", "startDay=1", "rate=0.05", "dividendYield=0", "volatility=0.2",
            "totalTenor=365", "noOfUnderlyings=1", "correlation=1", "simulations=2000", "path_Expression=", "currencyStr=USD", "greekListcsv=", "AssetList=ABC", "Method=DE" };

        private string Heston(string operation, string strike, params string[] more)
        {
            // The strike and a zero rebate are set in the init script; the payoff adds the rebate
            // undiscounted to the discounted call.
            return Text(operation, HestonScripts.Concat(new[] { "init_Expression=double dayBasis = 365; double rebate = 0; double strike = " + strike + ";",
                "payoff_Expression=premium = rebate + discounted(Math.Max(spot_sim[0]-strike,0), totalTenor, rateList[0], dayBasis);", "FX_Equity=Equity" }).Concat(more).ToArray());
        }

        [Fact]
        public void BackSolveHeston_FindsTheStrikeThatHestonMonteCarloPremiumPricesAtTheTarget()
        {
            // ABC's stored parameters under DE, quoted so the commas stay in one field.
            _b.Rows("HestonParams", "V", HestonParameters);
            // CallScripts without Numsims and maxIterations, whose roles numsim and iterations
            // take here.
            string strike = Text("BackSolveHeston", CallScripts.Where(a => !a.StartsWith("Numsims") && !a.StartsWith("maxIterations")).Concat(new[] { "volatility=0.2",
                "solveFor=STRIKE", "targetPremium=8", "flatVolYN=Y", "iterations=5", "numsim=2000", "FX_Equity=Equity", "Method=DE" }).ToArray());

            // A target of 8, below the at-the-money 10.45, needs a strike above 100.
            Assert.InRange(double.Parse(strike, CultureInfo.InvariantCulture), 102, 108);
            // Repricing at the solved strike gives the target to two decimals, so the solver and
            // the pricer agree.
            Assert.Equal(8, double.Parse(Heston("HestonMonteCarloPremium", strike)), 2);
            Assert.Contains("HestonParams where Index_Code = @Index_Code AND Method = @Method @Index_Code=ABC @Method=DE", _b.SqlOutput);
        }

        [Fact]
        public void HestonMonteCarloPremiumCube_PricesEachPairOfTheTwoScenarioDimensions()
        {
            // The cube writes its debug log to D:\ (a folder of that name in the current folder here).
            Directory.CreateDirectory(Path.Combine(Environment.CurrentDirectory, "D:"));
            // The same stored parameters as the back-solve test.
            _b.Rows("HestonParams", "V", HestonParameters);

            // Two strikes by two rebates make four prices.
            string result = Heston("HestonMonteCarloPremiumCube", "100", "scenarioCSV=strike:100,110;rebate:0,1");

            Assert.StartsWith("strike rebate:", result);
            // The reply opens with the scenario names and a colon, then the prices.
            var p = Numbers(result.Substring("strike rebate:".Length));
            // p[0] is strike 100 with rebate 0.
            Assert.InRange(p[0], 9.8, 11.2);
            // The rebate varies fastest: p[1] is strike 100 with rebate 1, exactly one more, since
            // the rebate is added undiscounted on the same paths.
            Assert.Equal(p[0] + 1, p[1], 9);
            Assert.Equal(p[2] + 1, p[3], 9);
            // p[2] and p[3] are strike 110, worth less than the at-the-money call.
            Assert.True(p[2] < p[0]);
        }

        // The double-Heston parameters of ABC (two components, each kappa 2, theta = v0 = 2%, sigma 0.3, rho -0.5), stored under DH.
        private static readonly string[] DoubleHeston = { "Seeded=Y", "CalibrateY_N=N", "AP_User=u", "InitialSpot=100", "StartDay=1", "Rate=0.05", "DividendYield=0",
            "Volatility=0.2", "TotalTenor=365", "NumberOfUnderlyings=1", "Correlation=1", "Simulations=1000", "PathExpression=", CallScripts[2].Replace("payoffExpression", "PayoffExpression"),
            "CurrencyStr=USD", "GreekListcsv=", "AssetList=ABC", "Method=DH", "targetPremium=8", "varName=strike", "solveForRoot=100", "iterations=5", "solveFor=PRICE" };

        private void DoubleHestonParameters()
        {
            // Ten numbers, two components of five.
            const string Parameters = "\"2,0.02,0.3,0.02,-0.5,2,0.02,0.3,0.02,-0.5\"";
            _b.Rows("EQ_Params", "V", Parameters);
            // The same string under FX_HestonParams, tagged with CcyPair ABC so an asset named ABC
            // finds it there too.
            _b.Rows("FX_HestonParams", "V,CcyPair", Parameters + ",ABC");
        }

        private string DoubleHestonWrapper(string strike, string connectionTest, string assetClass)
        {
            // The strike is set through the init script; ConnectionTest and assetClass vary.
            return Text("PelroRio_DoubleHestonFrontAndBackSolverForGMCWrapper", DoubleHeston.Concat(new[] { "InitExpression=double dayBasis = 365; double strike = " + strike + ";",
                "ConnectionTest=" + connectionTest, "assetClass=" + assetClass }).ToArray());
        }

        [Fact]
        public void PelroRio_DoubleHestonFrontAndBackSolverForGMCWrapper_PricesOnTheStoredParametersOfTheAssetClass()
        {
            DoubleHestonParameters();

            // An at-the-money price in a wide band.
            double atTheMoney = double.Parse(DoubleHestonWrapper("100", "false", "EQ"));
            Assert.InRange(atTheMoney, 5, 20);
            // A higher strike prices lower, as a call must.
            Assert.True(double.Parse(DoubleHestonWrapper("102.5", "false", "EQ")) < atTheMoney);
            // The EQ class reads EQ_Params by method and asset list.
            Assert.Contains("from PelroRioCommon..EQ_Params where Method = @Method And Assetlist = @assetList @Method=DH @assetList=ABC", _b.SqlOutput);
            // A connection test prices nothing and answers 0.9.
            Assert.Equal("0.9", DoubleHestonWrapper("100", "true", "EQ"));
            // An unknown asset class answers this message.
            Assert.Equal("Please specify asset class", DoubleHestonWrapper("100", "false", "XX"));
        }

        [Fact]
        public void BackSolveUsingDoubleHeston_StepsTheStrikeTowardsTheTarget()
        {
            DoubleHestonParameters();

            // One Newton step from the spot, for a premium below the at-the-money one: a higher strike.
            double strike = double.Parse(Text("BackSolveUsingDoubleHeston", "initExpression=double dayBasis = 365; double strike = 100;", "pathExpression=", CallScripts[2],
                "CalibrateY_N=N", "AP_User=u", "ConnectionTest=false", "StartDay=1", "correlationString=1", "riskFreeRateString=0.05", "divYieldString=0", "spotList=100",
                "volatility=0.2", "totalTenor=365", "basketSize=1", "solveFor=STRIKE", "targetPremium=8", "varName=strike", "assetList=ABC", "solveForRoot=100",
                "iterations=1", "numsim=1000", "Method=DH"), CultureInfo.InvariantCulture);
            // One Newton step from 100 towards a target below the at-the-money price lands above
            // 100 and below 110.
            Assert.InRange(strike, 100.01, 110);
            // This operation reads FX_HestonParams, with the asset list as CcyPair.
            Assert.Contains("FX_HestonParams where Method = @Method And CcyPair = @CcyPair @Method=DH @CcyPair=ABC", _b.SqlOutput);
        }

        #region Double Heston basket
        [Fact]
        public void PelroRio_DoubleHestonFrontAndBackSolverForGMCWrapper_SolvesAndPricesAnEquityBasketOnEachSharesParameters()
        {
            DoubleHestonParameters();
            // Each Replace acts on every argument, so a pattern found in another argument would
            // change it too; each pattern here matches one argument. Correlation 0 makes the two
            // shares independent and iterations 1 keeps one step.
            string[] basket = DoubleHeston.Select(a => a.Replace("InitialSpot=100", "InitialSpot=100,100").Replace("Rate=0.05", "Rate=0.05,0.05")
                .Replace("DividendYield=0", "DividendYield=0,0").Replace("Volatility=0.2", "Volatility=0.2,0.2").Replace("NumberOfUnderlyings=1", "NumberOfUnderlyings=2")
                .Replace("Correlation=1", "Correlation=0").Replace("AssetList=ABC", "AssetList=ABC,DEF").Replace("iterations=5", "iterations=1"))
                .Concat(new[] { "InitExpression=double dayBasis = 365; double strike = 100;", "ConnectionTest=false", "assetClass=EQ" }).ToArray();

            // The solve's reply is not checked; its SQL shows DEF's parameters were read as well
            // as ABC's.
            Text("PelroRio_DoubleHestonFrontAndBackSolverForGMCWrapper", basket.Select(a => a.Replace("solveFor=PRICE", "solveFor=STRIKE")).ToArray());
            Assert.Contains("EQ_Params where Method = @Method And Assetlist = @assetList @Method=DH @assetList=DEF", _b.SqlOutput);
            // The payoff is on the first share alone: its at-the-money price.
            Assert.InRange(double.Parse(Text("PelroRio_DoubleHestonFrontAndBackSolverForGMCWrapper", basket), CultureInfo.InvariantCulture), 5, 20);
        }
        #endregion

        // Note 40's template EQ_NOTE: its what-if columns (trade date, spot, asset, rate, vol, tenor, init, path, payoff, output) and their values.
        private const string WhatIfCsv = "TD;SP;AS;RT;VL;TN;IE;PE;PO;OE";

        private void Template(string spots, string assets, string output = "")
        {
            // Spots and assets are quoted to keep their commas in one field; two rates and two
            // vols, tenor 2, an init script setting k = 1, empty path and payoff, and the output
            // script quoted.
            _b.Rows("EQ_NOTE", "TD,SP,AS,RT,VL,TN,IE,PE,PO,OE", "02-Jan-2025,\"" + spots + "\",\"" + assets + "\",\"0.05,0.05\",\"0.2,0.3\",2,double k = 1;,,,\"" + output + "\"");
        }

        [Fact]
        public void GetTemplateIDFromNMID_GivesTheNotesTemplateOrFalse()
        {
            // Posted directly, without Call's status check; the body alone shows the False answer
            // for an unknown note.
            Assert.Contains("\"GetTemplateIDFromNMIDResult\":\"False\"", _b.PostJson(_b.Address(Part, "PremiumCalculations") + "/GetTemplateIDFromNMID", Json(new[] { "NoteMasterID=40" })).Body);
            _b.Rows("Note_Master", "Template_ID", "7");

            // With the Note_Master row staged, the template ID 7 comes back.
            Assert.Contains("\"GetTemplateIDFromNMIDResult\":\"7\"", Call("GetTemplateIDFromNMID", "NoteMasterID=40"));
            // The note is read by its master ID as a parameter.
            Assert.Contains("..Note_Master WITH (NOLOCK)  where note_master_id =  @NoteMasterID @NoteMasterID=40", _b.SqlOutput);
        }

        [Fact]
        public void GetNumberOfTestCasesAndStartDate_AsksTheProcedureForTheNotesAssetAndTenor()
        {
            // The note's asset and tenor feed the procedure.
            _b.Rows("Note_Master", "Asset,Tenor", "ABC,365");
            _b.Rows("USP_GetStartDateTestCases_Backtest", "V", "01-Jan-2025;12");

            // Its path is GetMaximumNumberOfTestCases.
            Assert.Contains("\"GetNumberOfTestCasesAndStartDateResult\":\"01-Jan-2025;12\"", Call("GetMaximumNumberOfTestCases", "NoteMasterID=40", "TemplateID=7",
                "NumberOfTestcases=12", "StartDate=01-Jan-2025"));
            // The asset goes to the procedure with a FIX_ prefix, with the tenor and note ID
            // beside it.
            Assert.Contains("EXEC USP_GetStartDateTestCases_Backtest @AssetName=FIX_ABC @StartDate=01-Jan-2025 @NumTestCases=12 @Tenor=365 @NoteMasterID=40", _b.SqlOutput);
        }

        [Fact]
        public void GetWhatIfAutomaticScenario_MapsTheProceduresOutcomes()
        {
            // One outcome row for note 40.
            _b.Rows("Get_WhatIfAutomaticScenarioOutcomes", "Note_Master_ID,Scenario_name,Payoff_Outcome,ROI,KIEvent,KODay", "40,Bull,Autocalled,5.2,N,30");

            // Posted bare, since this operation takes its one value as a JSON string.
            string body = CallBare("GetWhatIfAutomaticScenario", "40");

            // Each column comes back as an element of its own name, in the row's order.
            Assert.Contains("<Scenario_name>Bull</Scenario_name><Payoff_Outcome>Autocalled</Payoff_Outcome><ROI>5.2</ROI><KIEvent>N</KIEvent><KODay>30</KODay>", body);
            Assert.Contains("EXEC Get_WhatIfAutomaticScenarioOutcomes @noteMasterID=40", _b.SqlOutput);
        }

        [Fact]
        public void GetInitialSpots_AndGetVolListForWhatIf_ReadTheTemplatesWhatIfColumns()
        {
            // Two assets with spots 100 and 50 and vols 0.2 and 0.3.
            Template("100,50", "ABC,XYZ");

            // GetInitialSpots answers the template's SP column as stored.
            Assert.Equal("100,50", Text("GetInitialSpots", "noteMasterID=40", "templateCode=EQ_NOTE", "templateDataCSV=" + WhatIfCsv));
            // GetVolListForWhatIf answers its VL column.
            Assert.Equal("0.2,0.3", Text("GetVolListForWhatIf", "noteMasterId=40", "templateCSV=" + WhatIfCsv, "templateCode=EQ_NOTE"));
            Assert.Contains("FROM PelroRioCommon.FINIQAPP.[EQ_NOTE]", _b.SqlOutput);
        }

        [Fact]
        public void GetSpotsForNMID_AndGetSpotsFromNMID_GiveTheFixingsOfEachAsset()
        {
            // Note_Master names ABC alone, while the template holds ABC and XYZ.
            Template("100,50", "ABC,XYZ");
            _b.Rows("Note_Master", "Asset", "ABC");
            _b.Rows("Index_History", "IndexValue:float,IH_Fixing_Date:datetime", "100.5,2025-01-02", "101.5,2025-01-03");

            // "EntityID:4" goes as a JSON number.
            string spots = Call("GetSpotsForNMID", "noteMasterID=40", "templateCode=EQ_NOTE", "templateDataCSV=" + WhatIfCsv, "Mode=tradedate", "EntityID:4");
            // Each asset's date and spot side by side, a row a fixing.
            Assert.Matches("<Date1>([^<]*2025[^<]*)</Date1><Date2>\\1</Date2>", spots);
            // Each asset is answered the same history, so both spots read 101.5 on the same row.
            Assert.Contains("<Spot1>101.5</Spot1><Spot2>101.5</Spot2>", spots);
            // XYZ, from the template, is queried too.
            Assert.Contains("@NoteMasterID=40 @AssetName=FIX_XYZ", _b.SqlOutput);

            string from = Call("GetSpotsFromNMID", "noteMasterID=40", "dateFrom=2025-01-01", "dateTo=2025-01-31");
            // Only Note_Master's one asset is read here, so Date2 is null.
            Assert.Matches("\"Date1\":\"[^\"]*2025[^\"]*\",\"Date2\":null", from);
            Assert.Contains("\"Spot1\":\"101.5\"", from);
            // The date range reaches the SQL as formatted date-time text.
            Assert.Contains("CONVERT(Date,IH_Fixing_Date) >= CONVERT(Date,'01-Jan-2025 12:00:00 AM')", _b.SqlOutput);
        }

        [Fact]
        public void getPayoffOutcomeforInputSpot_RunsTheOutputScriptOnEachOfTheFiveScenarioPaths()
        {
            // The output script formats spot_sim[0] x k to one decimal and sets AutocallDay 2
            // above 100; the doubled quotes inside the quoted field each stand for one quote.
            Template("100", "ABC", "outputString = (spot_sim[0] * k).ToString(\"\"F1\"\"); AutocallDay = spot_sim[0] > 100 ? 2 : 0;");
            // The stored paths in percent of the initial spot, one row a day (tenor 2), one column a scenario.
            _b.Rows("USP_GetRecords_Whatif", "Scenario1:float,Scenario2:float,Scenario3:float,Scenario4:float,Scenario5:float",
                "100,100,100,100,100", "105,95,100,102,98", "110,90,100,104,96");

            // Tenor 2 matches the three stored rows, day 0 to day 2; "noOfShares:1" goes as a
            // number.
            string body = Call("getPayoffOutcomeforInputSpot", "noOfShares:1", "tenor=2", "noteMasterId=40", "firstNoteMaster=40", "templateCode=EQ_NOTE",
                "templateDataCSV=" + WhatIfCsv, "scenarioDetails=ABC", "UserName=u");

            // Pairs each OutputSummary with its Autocalled digit.
            var outcomes = Regex.Matches(body, "\"OutputSummary\":\"([^\"]*)\",\"Autocalled\":(\\d)").Cast<Match>().Select(m => m.Groups[1].Value + "/" + m.Groups[2].Value);
            // Day 2's values per scenario, 110, 90, 100, 104 and 96, times k = 1; only 110 and 104
            // exceed 100 and give 2.
            Assert.Equal(new[] { "110.0/2", "90.0/0", "100.0/0", "104.0/2", "96.0/0" }, outcomes);
            // The scenario paths are fetched per scenario, with the user ID.
            Assert.Contains("EXEC USP_GetRecords_Whatif @NoteMasterID=40 @ScenarioNumber=1 @UserID=u", _b.SqlOutput);
        }

        private string WhatIf(string operation, params string[] more)
        {
            // Shared what-if arguments; start day, entity and the flags go as raw JSON, with
            // SpotSim null.
            return Call(operation, new[] { "noteMasterId=40", "HighLow=", "templateCode=EQ_NOTE", "scenarioDetails=", "distt=false", "Amplitude=0", "scenario_no=1",
                "handInputPath=", "midLifeDate=", "startDay:1", "EntityID:4", "AbsoluteSpot:false", "SpotSim:null", "RFQTradeMode:false", "UserID=u" }.Concat(more).ToArray());
        }

        [Fact]
        public void GetWhatIfAnalysis_WithoutTheTemplatesWhatIfPrefixAnswersAConfigError()
        {
            // An empty templateDataCSV with no prefix staged answers a config error inside the
            // reply, not a failed call.
            Assert.Contains("\"OutputSummary\":\"ConfigError: WhatIf prefix for EQ_NOTE not present in Template Master\"", WhatIf("GetWhatIfAnalysis", "templateDataCSV="));
        }

        [Fact]
        public void GetWhatIfAnalysisForComparator_JoinsTheWhatIfOfEachLinkedNote()
        {
            // Two notes linked to note 40, their templates with no what-if prefix.
            _b.Rows("Note_Master", "template_code,note_master_id,What_If_Prefix,Asset", "EQ_NOTE,40,,ABC", "FX_NOTE,41,,XYZ");

            // Two linked notes, each with an empty what-if prefix.
            string body = WhatIf("GetWhatIfAnalysisForComparator", "templateDataCSV=", "noOfShares:1", "shareName=ABC", "Vol1=20", "Target1=110", "Vol2=20", "Target2=90");

            // Each note's answer ends with a backtick, so joining the two leaves one at the end.
            Assert.Contains("\"GetWhatIfAnalysisForComparatorResult\":\"ConfigError: WhatIf prefix for EQ_NOTE not present in Template Master`ConfigError: WhatIf prefix for FX_NOTE not present in Template Master`\"", body);
        }

        [Fact]
        public void GenerateWhatIfAutomaticScenario_NeedsTheNotesShares()
        {
            // The template's prefix is staged, so the check moves on to the shares.
            _b.Rows("template_master", "What_If_Prefix", WhatIfCsv);
            // The template's asset field is empty.
            Template("100", "");

            Assert.Equal("Please check the Share list in Note_master", Text("GenerateWhatIfAutomaticScenario", "noteMasterId=40", "HighLow=", "templateCode=EQ_NOTE",
                "templateID=7", "scenarioDetails=", "distt=false", "Amplitude=0", "scenario_no=1", "handInputPath=", "midLifeDate=", "templateDataCSV=", "startDay:1",
                "EntityID:4", "AbsoluteSpot:false", "SpotSim:null", "RFQTradeMode:false", "UserID=u"));
            // The template is read by the templateID argument.
            Assert.Contains("template_master with(nolock)  where Template_Id='7'", _b.SqlOutput);
        }

        [Fact]
        public void Calculate_Concentration_by_underlyingWhatIf_IsFalseWithoutLiveProducts()
        {
            // With no live products staged the answer is False.
            Assert.Equal("False", Text("Calculate_Concentration_by_underlyingWhatIf", "sigma=1", "days=20", "userID=u"));
        }

        // PremiumCalculationsMonteCarlo's contract has no web operation: a SOAP endpoint. The operation's result text.
        private string MonteCarlo(string operation, string body)
        {
            // SOAP under the contract name IPremiumCalculationsMonteCarlo.
            var (status, reply) = _b.Soap(_b.Address(Part, "PremiumCalculationsMonteCarlo"), "IPremiumCalculationsMonteCarlo", operation, body);
            Assert.True(200 == (int)status, reply);
            // Singleline lets '.' cross newlines, and the greedy .* runs to the last closing
            // result tag. HtmlDecode turns escaped markup back into tags, so DataSet and array
            // results can be matched as XML.
            return System.Net.WebUtility.HtmlDecode(Regex.Match(reply, "<" + operation + "Result[^>]*>(.*)</" + operation + "Result>", RegexOptions.Singleline).Groups[1].Value);
        }

        [Fact]
        public void MonteCarlo_PelroRio_DoubleHestonFrontAndBackSolverForGMCWrapper_TakesTheKnownAssetClassesOnly()
        {
            // The request elements of the double-Heston wrapper, with ConnectionTest true.
            string request = "<Seeded>Y</Seeded><CalibrateY_N>N</CalibrateY_N><AP_User>u</AP_User><ConnectionTest>true</ConnectionTest><InitialSpot>100</InitialSpot>"
                + "<StartDay>1</StartDay><Rate>0.05</Rate><DividendYield>0</DividendYield><Volatility>0.2</Volatility><TotalTenor>365</TotalTenor>"
                + "<NumberOfUnderlyings>1</NumberOfUnderlyings><Correlation>1</Correlation><Simulations>1000</Simulations><InitExpression>double strike = 100;</InitExpression>"
                + "<PathExpression/><PayoffExpression>premium = 1;</PayoffExpression><CurrencyStr>USD</CurrencyStr><GreekListcsv/><AssetList>ABC</AssetList><Method>DH</Method>"
                + "<solveFor>PRICE</solveFor><targetPremium>8</targetPremium><varName>strike</varName><solveForRoot>100</solveForRoot><iterations>5</iterations>";
            // Parameters are staged before either call.
            DoubleHestonParameters();

            // A connection test prices nothing and answers 0.9.
            Assert.Equal("0.9", MonteCarlo("PelroRio_DoubleHestonFrontAndBackSolverForGMCWrapper", request + "<assetClass>EQ</assetClass>"));
            // An unknown asset class answers the message over SOAP too.
            Assert.Equal("Please specify asset class", MonteCarlo("PelroRio_DoubleHestonFrontAndBackSolverForGMCWrapper", request + "<assetClass>XX</assetClass>"));
        }

        /// <summary>
        /// Only the method and the threshold vary.
        /// </summary>
        private string Rebalance(string method, string threshold)
        {
            // Two holdings: spots 5, quantities 10 and 20, current values 100 each.
            return MonteCarlo("portfolioRebalancingWrapper", "<method>" + method + "</method><initialValues>H;EQ,10,100,x,5;EQ,20,100,x,5~H~H</initialValues><threshold>"
                + threshold + "</threshold><clientRiskRating/><indices/><targetAllocation/>");
        }

        [Fact]
        public void MonteCarlo_portfolioRebalancingWrapper_RestoresThePreviousWeights()
        {
            // Previous weights 1/3 and 2/3 of 150; the current 200 split so: 66.67 and 133.33.
            Assert.Equal("EQ,-33.33;EQ,33.33", Rebalance("CALENDAR", "0"));
            // A threshold of 0.1 still rebalances: the weights have drifted from 1/3 and 2/3 to
            // 1/2 each, 1/6 apart.
            Assert.Equal("EQ,-33.33;EQ,33.33", Rebalance("THRESHOLD", "0.1"));
            // A threshold of 10 leaves both holdings unchanged.
            Assert.Equal("EQ,0;EQ,0", Rebalance("THRESHOLD", "10"));
            // An unknown method answers this message.
            Assert.Equal("Please specify rebalancing method", Rebalance("X", "0"));
        }

        private string Bond(string solveFor, string coupon)
        {
            // A two-year annual bond, ACT/365, priced at 100 on a face of 100, settled after its
            // ex-dividend date; the coupon rate and solveFor vary.
            return MonteCarlo("bondIRRPriceCalc", "<BondsIRR xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContract.PremiumCalculations\"><a:noteMasterID>40</a:noteMasterID>"
                + "<a:settlementDate>2026-01-15T00:00:00</a:settlementDate><a:maturityDate>2028-01-15T00:00:00</a:maturityDate><a:frequency>Y</a:frequency><a:convention>ACT/365</a:convention>"
                + "<a:couponRate>" + coupon + "</a:couponRate><a:bondPrice>100</a:bondPrice><a:nominalAmount>100</a:nominalAmount><a:faceValue>100</a:faceValue><a:accruedInterest>0</a:accruedInterest>"
                + "<a:exDividendDate>2025-12-01T00:00:00</a:exDividendDate><a:recordDays>0</a:recordDays></BondsIRR><increment>0</increment><solveFor>" + solveFor + "</solveFor><frontOrBack>FRONTSOLVE</frontOrBack>");
        }

        [Fact]
        public void MonteCarlo_bondIRRPriceCalc_DiscountsTheCashFlowsOrSolvesTheirYield()
        {
            // One rule, with two scheduled rows below.
            _b.Rows("Rule_Master", "rCount:int", "1");
            // A coupon of 5 each year and the 100 principal at maturity.
            _b.Rows("Rule_Schedule", "RS_Principle_Repayment:float,RS_Schedule_PreDate:datetime,RS_Coupon_Payment:float", "0,2027-01-15,5", "100,2028-01-15,5");
            // 100 outstanding.
            _b.Rows("bonds", "amt_Outstanding:float", "100");

            // Settled after the ex-dividend date, the first coupon is not the buyer's: 105 in two years.
            Assert.Equal(105 / Math.Pow(1.05, 730 / 365.0), double.Parse(Bond("PRICE", "5"), CultureInfo.InvariantCulture), 9);
            // At a price of 100 the flows give 100 = 105/(1 + y)^2, so y = sqrt(1.05) - 1, about
            // 2.4695 percent.
            Assert.Equal((Math.Sqrt(1.05) - 1) * 100, double.Parse(Bond("YIELD", "4"), CultureInfo.InvariantCulture), 2);
        }

        // ABC's closes 100, 110 and 99 (the stand-in answers them to every history, benchmark and date query); weight 1.
        private string Analytics(string operation, string solveFor, string period = null)
        {
            // Three closes of ABC on three days.
            _b.Rows("Security_Analytics", "rCount:int,SA_Long_Name,SA_ISIN,SA_Date:datetime,SA_Close:float", "3,ABC,ISIN1,2025-01-02,100", "3,ABC,ISIN1,2025-01-03,110", "3,ABC,ISIN1,2025-01-06,99");
            // A holding of 10 ABC.
            _b.Rows("EQCash_Holding_Details_ByFacility", "rCount:int,CEHDF_Stock_Code,CEHDF_Available_Qty:float", "1,ABC,10");
            // The period element is sent only when given.
            return MonteCarlo(operation, "<securities>ABC</securities><customerID>C1</customerID><facilityCode>F1</facilityCode><solveFor>" + solveFor + "</solveFor><benchmark>ABC</benchmark>"
                + "<riskFreeRate>0</riskFreeRate>" + (period == null ? "" : "<period>" + period + "</period>") + "<date1>2025-01-01</date1><date2>2025-01-31</date2><weights>1</weights>");
        }

        [Fact]
        public void MonteCarlo_performanceWrapper_StandardDeviationOfTheRebasedValues()
        {
            // The sample deviation of the rebased values but the last: 100 and 110.
            Assert.Equal(Math.Sqrt(50), double.Parse(Analytics("performanceWrapper", "STANDARDDEVIATION"), CultureInfo.InvariantCulture), 9);
            // The closes are read by long name.
            Assert.Contains("FROM  PelroRioCommon..Security_Analytics  WITH (NOLOCK) where  SA_Long_Name in (", _b.SqlOutput);
        }

        [Fact]
        public void MonteCarlo_correlationWrapper_CorrelatesEachSecurityWithEachOther()
        {
            // One security: its correlation with itself.
            Assert.Equal("<d4p1:ArrayOfdouble><d4p1:double>1</d4p1:double></d4p1:ArrayOfdouble>", Analytics("correlationWrapper", "X"));
        }

        [Fact]
        public void MonteCarlo_rollingAnalysisWrapper_GivesTheReturnOverEachPeriod()
        {
            // Over one day: 100 to 110 on 3 January (10%); the next day's row falls outside the rolling window.
            string graph = Analytics("rollingAnalysisWrapper", "GRAPH", "1");
            // The one-day return 110/100 - 1 is 10 percent.
            Assert.Matches("<Dates>[^<]*2025[^<]*</Dates>\\s*<Column_x0027_0_x0027_>10</Column_x0027_0_x0027_>", graph);
            // One dated row in the graph.
            Assert.Single(Regex.Matches(graph, "<Dates>"));
        }

        [Fact]
        public void MonteCarlo_contributionWrapper_AllocatesTheWholePortfolioToItsOneSecurity()
        {
            // ABC is the portfolio's only security.
            string table = Analytics("contributionWrapper", "SOURCESOFPORTFOLIORETURNS");
            Assert.Contains("<Security_x0020_Name>ABC</Security_x0020_Name>", table);
            // So its allocation is 100.
            Assert.Contains("<Allocation_x0020_in_x0020_Portfolio>100</Allocation_x0020_in_x0020_Portfolio>", table);
        }

        [Fact]
        public void MonteCarlo_drawdownWrapper_AnswersTheGraphTable()
        {
            // The graph comes back as a serialized DataSet.
            Assert.Contains("<NewDataSet>", Analytics("drawdownWrapper", "GRAPH"));
            // The closes are filtered from date1 on.
            Assert.Contains("SA_date >= @date1", _b.SqlOutput);
        }

        [Fact]
        public void MonteCarlo_SecuritiesAssetsInfoWrapper_ReadsTheHoldingsAndRefusesAnUnknownFigure()
        {
            // One holding of ABC, its name and one close.
            _b.Rows("EQCash_Holding_Details_ByFacility", "rCount:int,CEHDF_Stock_Code,CEHDF_Available_Qty:float", "1,ABC,10");
            _b.Rows("AssetDef", "rCount:int,Code,LongName", "1,ABC,Abc Corp");
            _b.Rows("Security_Analytics", "rCount:int,SA_Long_Name,SA_ISIN,SA_Date:datetime,SA_Close:float", "1,ABC,ISIN1,2025-01-02,100");

            // An unknown figure to solve for answers this text.
            Assert.Equal("return not db", MonteCarlo("SecuritiesAssetsInfoWrapper", "<customerID>C1</customerID><facilityCode>F1</facilityCode><solveFor>X</solveFor>"));
            // Holdings are read by customer and facility.
            Assert.Contains("EQCash_Holding_Details_ByFacility  WITH (NOLOCK)  where CEHDF_Customer_ID in (@customerID) and CEHDF_Facility_Code in (@facilityCode)", _b.SqlOutput);
        }

        [Fact]
        public void MonteCarlo_SecuritiesAssetsInfoWrapper_LeavesOutAHoldingThatTheNamesTableLacks()
        {
            // Two holdings, but only ABC has a name.
            _b.Rows("EQCash_Holding_Details_ByFacility", "rCount:int,CEHDF_Stock_Code,CEHDF_Available_Qty:float", "2,ABC,10", "2,XYZ,5");
            _b.Rows("AssetDef", "rCount:int,Code,LongName", "1,ABC,Abc Corp");
            _b.Rows("Security_Analytics", "rCount:int,SA_Long_Name,SA_ISIN,SA_Date:datetime,SA_Close:float", "2,ABC,ISIN1,2025-01-02,100", "2,XYZ,ISIN2,2025-01-02,50");

            string table = MonteCarlo("SecuritiesAssetsInfoWrapper", "<customerID>C1</customerID><facilityCode>F1</facilityCode><solveFor>Source of Investments</solveFor>");
            Assert.Contains("<Name_of_Security>Abc Corp</Name_of_Security>", table);
            // XYZ's row is left out.
            Assert.Single(Regex.Matches(table, "<Name_of_Security>"));
        }

        [Fact]
        public void MonteCarlo_SecuritiesAssetsInfoWrapper_AddsUpTheExposureOfTwoLotsOfAShare()
        {
            // Two lots of ABC and one close: the latest-data query answers one row for the two codes.
            _b.Rows("EQCash_Holding_Details_ByFacility", "rCount:int,CEHDF_Stock_Code,CEHDF_Available_Qty:float", "2,ABC,10", "2,ABC,5");
            // ABC's name, one close and its security info.
            _b.Rows("AssetDef", "rCount:int,Code,LongName", "1,ABC,Abc Corp");
            _b.Rows("Security_Analytics", "rCount:int,SA_Long_Name,SA_ISIN,SA_Date:datetime,SA_Close:float", "1,ABC,ISIN1,2025-01-02,100");
            _b.Rows("Security_Info", "rCount:int,SA_ISIN,SA_Long_Name,SA_Asset_Class,SA_Market_Type,SA_Market_Cap", "1,ISIN1,ABC,EQ,EQ,Large");

            string table = MonteCarlo("SecuritiesAssetsInfoWrapper", "<customerID>C1</customerID><facilityCode>F1</facilityCode><solveFor>Security Exposure</solveFor>");
            // The two lots make one row.
            Assert.Single(Regex.Matches(table, "<Security_Name>"));
            // The exposure is read from the first Exposure element.
            Assert.Equal(100, double.Parse(Regex.Match(table, "<Exposure[^>]*>([^<]*)<").Groups[1].Value, CultureInfo.InvariantCulture), 9);
        }

        [Fact]
        public void MonteCarlo_portfolioRebalancingWrapper_TacticalListsEquityThenOtherHoldings()
        {
            // Every fixing 100 (the stand-in answers them to every index query): no trend or price signal but the rate's
            // (90-day LIBOR + 0.25 above the 10-year bond), which sells equity at twice (rating 0) its value.
            _b.Rows("index_master", new[] { "IM_Fixing_Current:float,IM_Index_Code,IM_Fixing_Date_Time:datetime" }
                .Concat(Enumerable.Range(0, 360).Select(d => "100,X," + new DateTime(2024, 1, 1).AddDays(d).ToString("yyyy-MM-dd")))
                .Concat(new[] { "100,US90DLIBOR,2024-12-27", "100,US10YBOND,2024-12-28" }).ToArray());
            // EQ and MF as asset types.
            _b.Rows("AssetDef", "TypeAsset,Code", "EQ,EQ", "MF,MF");

            // Equity is listed first, then the other holding.
            Assert.Equal("EQ,-200;MF,0", MonteCarlo("portfolioRebalancingWrapper", "<method>TACTICAL</method><initialValues>H;MF,20,100,x,5;EQ,10,100,x,5~H~H</initialValues>"
                + "<threshold>0</threshold><clientRiskRating/><indices/><targetAllocation>0.5,0.3,0.2</targetAllocation>"));
        }

        [Fact]
        public void MonteCarlo_performanceWrapper_SharpeAndSortinoRatiosOfTheDailyReturns()
        {
            // Daily returns 0.1 and -0.1: their geometric mean over their 2 days, and a mean excess of 0.
            Assert.Equal((Math.Sqrt(0.99) - 1) / Math.Sqrt(0.02), double.Parse(Analytics("performanceWrapper", "SHARPERATIO"), CultureInfo.InvariantCulture), 5);
            // A mean excess return of 0 makes the Sortino ratio 0.
            Assert.Equal("0", Analytics("performanceWrapper", "SORTINORATIO"));
        }

        [Fact]
        public void MonteCarlo_performanceWrapper_AnnualVolatilityAddsEachPairsCovarianceOnce()
        {
            // DEF is twice ABC, held in equal value: the portfolio moves as either, sqrt(0.02) a day.
            _b.Rows("Security_Analytics", "rCount:int,SA_Long_Name,SA_ISIN,SA_Date:datetime,SA_Close:float", "6,ABC,ISIN1,2025-01-02,100", "6,DEF,ISIN2,2025-01-02,200",
                "6,ABC,ISIN1,2025-01-03,110", "6,DEF,ISIN2,2025-01-03,220", "6,ABC,ISIN1,2025-01-06,99", "6,DEF,ISIN2,2025-01-06,198");
            // 10 ABC at 100 and 5 DEF at 200, 1000 each.
            _b.Rows("EQCash_Holding_Details_ByFacility", "rCount:int,CEHDF_Stock_Code,CEHDF_Available_Qty:float", "2,ABC,10", "2,DEF,5");

            // Weights are the held quantities.
            string volatility = MonteCarlo("performanceWrapper", "<securities>ABC,DEF</securities><customerID>C1</customerID><facilityCode>F1</facilityCode><solveFor>ANNUALVOLATILITY</solveFor>"
                + "<benchmark>ABC</benchmark><riskFreeRate>0</riskFreeRate><date1>2025-01-01</date1><date2>2025-01-31</date2><weights>10,5</weights>");
            // With equal weights, 0.25 x 0.02 + 0.25 x 0.02 + 2 x 0.25 x 0.02 = 0.02: the pair's
            // covariance counts once, with its factor 2. sqrt(0.02 x 252) x 100 is about 224.5.
            Assert.Equal(Math.Sqrt(0.02 * 252) * 100, double.Parse(volatility, CultureInfo.InvariantCulture), 6);
        }

        [Fact]
        public void FXPremiumCalculation_PricesWithTheYearBasisOfTheLeftCurrency()
        {
            FxMarket();
            // EUR and USD with 360-day long-term years.
            _b.Rows("AssetDef", "Code,YearBasisLongTerm", "EUR,360", "USD,360");

            // The FX premium service is reached by SOAP.
            var (status, body) = _b.Soap(_b.Address(Part, "FXPremiumCalculation"), "IFXPremiumCalculation", "PremiumCalculationFXAssets",
                "<ProductType>VANILLA</ProductType><OptionType>CALL</OptionType><ScriptYN>N</ScriptYN><ModelType>BS</ModelType><CurrencyPair>EUR-USD</CurrencyPair>"
                + "<NotionalCurrency>EUR</NotionalCurrency><PremiumCurrency>EUR</PremiumCurrency><DepositAmount>1000000</DepositAmount><CurrentDate>2026-01-15</CurrentDate>"
                + "<Spot>1.1</Spot><Strike>1.1</Strike><Tenor>90</Tenor><KIBarrier/><KOBarrier/><KIBarrierStyle/><KOBarrierStyle>EUROPEAN</KOBarrierStyle><NoOfFixing>1</NoOfFixing>"
                + "<FixingFrequency>DAILY</FixingFrequency><SettlementFixing>1</SettlementFixing><GuaranteedPeriod>0</GuaranteedPeriod><Leverage>1</Leverage><KIType/><BuySell>BUY</BuySell><EntityID>4</EntityID>");

            Assert.True(200 == (int)status, body);
            // The first result element's text.
            var premium = Numbers(Regex.Match(body, "Result>([^<]*)<").Groups[1].Value);
            // The Black-Scholes barrier calculator on EUR's 360-day year: 90/360 of a year, rates continuous on 360 days.
            double rd = Continuous(0.05, 90, 360), rf = Continuous(0.02, 90, 360);
            // 90 days on a 360-day year is 0.25 of a year, the rates converted on 360 days too.
            Close(Gk(true, 1.1, 1.1, rd, rf, 0.1, 0.25) / 1.1 * 100, premium[0], 1e-3);
            // Fields 2 and 3 are the EUR and USD continuous rates x100.
            Near(premium.Skip(2).Take(2), 6, rf * 100, rd * 100);
            // EUR's year basis is read from its asset definition.
            Assert.Contains("Select * from PelroRioDefinition..AssetDef where code ='EUR'", _b.SqlOutput);
        }

        [Fact]
        public void PelroRioModelPricingJSONWrapper_SpreadsTheBarrierCalculatorsFieldsOverTheReply()
        {
            // The same flat EUR-USD market as the barrier tests.
            FxMarket();
            // The request body without its opening brace, so each post can put its FunctionName
            // first.
            string request = "\"SoftTenorCode\":\"90\",\"currentDate\":\"2026-01-15\",\"assetPair\":\"EUR-USD\",\"spot\":\"1.1\",\"strike\":\"1.1\",\"KIbarrier\":\"\",\"KObarrier\":\"\","
                + "\"Notional\":\"1000000\",\"PricingModel\":\"BS\",\"BuySell\":\"BUY\",\"EntityID\":\"4\",\"yearBasis\":\"365\",\"optiontype\":\"CALL\",\"investmentCurrency\":\"EUR\","
                + "\"premiumccy\":\"EUR\",\"BarrierStyle\":\"EUROPEAN\",\"ForALNOVIA\":\"N\",\"TSDFlag\":\"\",\"BarrierList\":\"\"}";
            // The wrapper's one operation.
            string url = _b.Address(Part, "PelroRioModelPricingJSONWrapper") + "/PelroRioPricingJSONWraperrFunction";

            // Barrier Calculator sends the fields on to the barrier calculator.
            var (status, body) = _b.PostJson(url, "{\"FunctionName\":\"Barrier Calculator\"," + request);

            Assert.True(200 == (int)status, body);
            double rd = Continuous(0.05, 90, 365), rf = Continuous(0.02, 90, 365);
            // The same premium as the direct barrier call, in percent of the EUR notional.
            Close(Gk(true, 1.1, 1.1, rd, rf, 0.1, 90 / 365.0) / 1.1 * 100, double.Parse(Regex.Match(body, "\"OptionPremium\":\"([^\"]*)\"").Groups[1].Value, CultureInfo.InvariantCulture), 1e-4);
            // The vol comes back as a text field.
            Assert.Contains("\"ATMVol\":\"10\"", body);
            // Any other function prices nothing.
            Assert.Contains("\"OptionPremium\":null", _b.PostJson(url, "{\"FunctionName\":\"Other\"," + request).Body);
        }

        [Fact]
        public void PricingforELI_DD_PricesTheStoredScriptsOnTheFixedBasket()
        {
            // The scripts the database functions hold (GMC, here plain C#, which 003's converter hands back as it is, save
            // the path's comment: an empty script converts to none): a call struck at 100 on the first share.
            _b.Rows("GetTenorDaysFromFrequency", "V", "30");
            // The init script has no comma, so it needs no quotes.
            _b.Rows("GMC_for_ELI_DD_INIT", "V", "double dayBasis = 365; double strike = 100;");
            // A path script that is only a comment.
            _b.Rows("GMC_for_ELI_DD_PATH", "V", "// no path step");
            // The payoff holds a comma in Math.Max, so it is quoted to stay one field.
            _b.Rows("GMC_for_ELI_DD_PAYOFF", "V", "\"premium = Math.Max(spot_sim[0]-strike,0);\"");

            // A 12-month note on two codes at a 100% strike.
            double premium = double.Parse(Text("PricingforELI_DD", "SolveFor=PRICE", "SoftTenorCountInMonths=12", "UnderlyingCode=ABC,XYZ", "StrikePerc=100",
                "KOBarrierPerc=105", "KOType=EUROPEAN", "KIBarrierPerc=80", "IsKIPresent=Y", "KIType=EUROPEAN", "GuaranteedDurationinMonths=0", "KIFrequency=",
                "LowCoupon=1", "HighCoupon=5", "CouponFreqInMonths=1", "interBankPrice=", "EntityID=4"), CultureInfo.InvariantCulture);

            // The fixed market: spot 100.01, vol 20%, no rates, a year: Black-Scholes gives 7.97, undiscounted.
            Close(Gk(true, 100.01, 100, 0, 0, 0.2, 1), premium, 0.3);
            // Both spots are 100.01 and the coupon days 30; the percents are passed formatted with
            // a decimal.
            Assert.Contains("@spotList=100.01,100.01 @strikePerc=100.0 @couponFreqInDays=30 @lowCouponValue=1 @highCouponValue=5.0 @KOPerc=105.0 @KIPerc=80.0", _b.SqlOutput);
        }

        [Fact]
        public void PricingforELI_DD_WithoutKnockInKeepsTheInitFunctionsArguments()
        {
            // The same stored scripts as the test before.
            _b.Rows("GetTenorDaysFromFrequency", "V", "30");
            _b.Rows("GMC_for_ELI_DD_INIT", "V", "double dayBasis = 365; double strike = 100;");
            _b.Rows("GMC_for_ELI_DD_PATH", "V", "// no path step");
            _b.Rows("GMC_for_ELI_DD_PAYOFF", "V", "\"premium = Math.Max(spot_sim[0]-strike,0);\"");

            // IsKIPresent N, with the knock-in fields still sent.
            Text("PricingforELI_DD", "SolveFor=PRICE", "SoftTenorCountInMonths=12", "UnderlyingCode=ABC", "StrikePerc=100", "KOBarrierPerc=105", "KOType=EUROPEAN",
                "KIBarrierPerc=80", "IsKIPresent=N", "KIType=EUROPEAN", "GuaranteedDurationinMonths=0", "KIFrequency=", "LowCoupon=1", "HighCoupon=5",
                "CouponFreqInMonths=1", "interBankPrice=", "EntityID=4");

            // The function takes its arguments by place: no knock-in passes NULL in the barrier's.
            Assert.Contains("@KOPerc, NULL, @KIfreqInDays,", _b.SqlOutput);
        }

        [Fact]
        public void UpdatePublishDetails_PublishesTheStrikeAndBarrierOfEachCombination()
        {
            // Business days for the schedule's dates.
            Calendar();
            // A monthly schedule from tomorrow, the pair's spot 1.1 (bid 1.0998, ask 1.1002) and its 4-decimal points.
            string start = DateTime.Today.AddDays(1).ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture), end = DateTime.Today.AddMonths(3).ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);
            // Dates from tomorrow to three months on, relative to today, so the schedule lies
            // ahead whenever the test runs.
            _b.Rows("Return_OPS_Schedule_CSV", "V", start + ";" + end + ";" + end + ";;;MONTHLY;0;MONTHLY;0;EUR;EUR;EUR;0;0;NNNNNNNNNNN;ACT/360");
            // Two pair rows: the hyphen form, and the spaced form with its quotes, whose mid
            // (1.0998 + 1.1002)/2 is the 1.1 spot.
            _b.Rows("CrossDef", "Code,PointShift:int,AssetOrder,TypeAsset,ActivationFlag:int,SpotBidQuote,SpotAskQuote", "EUR-USD,4,,,,,", "EUR - USD,4,STANDARD,SPOT,1,1.0998,1.1002");
            // Flat 10 smile at 30 and 365 days.
            _b.Rows("RatesVolatilitySmile", "Maturity:int,ATM Vol:float,25 Delta Put:float,25 Delta Call:float,10 Delta Put:float,10 Delta Call:float", "30,10,10,10,10,10", "365,10,10,10,10,10");

            // The arrays go as raw JSON.
            Assert.Contains(">true<", Call("UpdatePublishDetails", "Product_ID=1", "entityID=4", "assetPair:[\"EUR-USD\"]", "softTenor:[\"1M\"]", "strike:[\"10\"]",
                "barrier:[\"95\"]", "user=u"));
            string sql = _b.SqlOutput;
            // The old publish rows are deleted first.
            Assert.Contains("DELETE FROM PelroRioCommon..publish_details", sql);
            // Strike: spot + 10 points; barrier: 95% of spot.
            Assert.Contains("Values( 'EUR-USD', 'EUR-USD', '1M', 1.045, 1.1, 1.101, 'EUR', 'USD',", sql);
            // The 10% vol appears with the model name.
            Assert.Contains("'Black Scholes', 10,", sql);
        }

        [Fact]
        public void GetVolInterpolatedString_AndItsThreePointForm_SplineTheThreeStrikeVolsOfEachAsset()
        {
            // The 90%, ATM and 110% vols at 90 days: 26, 21 and 19.
            _b.Rows("EquityVolatility_ThreePoint", "MaturityDays:int,Strike90pc:decimal,StrikeATM:decimal,Strike110pc:decimal", "30,25,20,18", "90,26,21,19", "365,27,22,20");

            // Both forms must give the same answers.
            foreach (string operation in new[] { "GetVolInterpolatedString", "GetVolInterpolatedString3Point" })
            {
                // Strike 100 is the ATM 21, as 0.21 for each asset.
                Assert.Equal("0.21,0.21", Text(operation, "expiryDays=90", "strikeInput=100", "assetList=A,B"));
                // Strike 90 is the 90% vol, 26.
                Assert.Equal("0.26,0.26", Text(operation, "expiryDays=90", "strikeInput=90", "assetList=A,B"));
                // 105 lies between ATM 21 and 110% 19.
                Assert.InRange(Numbers(Text(operation, "expiryDays=90", "strikeInput=105", "assetList=A"))[0], 0.19, 0.21);
            }
            // Each asset is queried by its own symbol.
            Assert.Contains("EquityVolatility_ThreePoint where AssetSymbol ='B' AND MaturityDays IS NOT NULL Order By MaturityDays", _b.SqlOutput);
        }

        [Fact]
        public void GetCorrelationFromReturns_AndGetCorrelationString_CorrelateTheDailyReturns()
        {
            // The stand-in gives every index the same history, so each pair's returns correlate fully.
            _b.Rows("USP_GetIndexHistoryForCurrentSpot_Whatif", "IndexValue:float", "100", "101", "99", "102");

            // Both indices get the same history, so the correlation is 1.
            Assert.Equal("1", Text("GetCorrelationFromReturns", "index1=A", "index2=B", "historyDays:90", "EntityID:4"));
            // Three shares make three pairs, each 1.
            Assert.Equal("1,1,1", Text("GetCorrelationString", "shareList=A,B,C", "historyDays=90", "EntityID=4"));
            // The history procedure is called with a FIX_ prefix.
            Assert.Contains("EXEC USP_GetIndexHistoryForCurrentSpot_Whatif @AssetName=FIX_B", _b.SqlOutput);
        }

        [Fact]
        public void MigrationFunctions_AndPublishMatrix_HostThePremiumCalculationsContract()
        {
            // Two other services host the same contract.
            foreach (string service in new[] { "MigrationFunctions", "PublishMatrix" })
            {
                // The same BSCall as in the Black-Scholes test.
                var (status, body) = _b.PostJson(_b.Address(Part, service) + "/BSCall", Json(new[] { "spot=100", "IR1=0", "IR2=0.05", "Vol=0.2", "Expiry=1", "strike=100" }));
                Assert.True(200 == (int)status, body);
                // The unrounded 10.4505756.
                Assert.Contains(">10.4505756", body);
            }
        }

        [Fact]
        public void ForwardCalCulationSCBFXD_IsTheForwardOfTheGivenOrTheCurveRates()
        {
            // 1.1 x (1 + 5% x 90/360) / (1 + 2% x 90/360)
            Assert.Equal(1.1082090, double.Parse(Text("ForwardCalCulationSCBFXD", "CurrencyPair=EUR-USD", "spot=1.1", "CallPutFlag=C", "tenor=90",
                "CcyBasis1=360", "CcyBasis2=360", "Flag:true", "IR1=2", "IR2=5")), 6);
            // EUR 2 and USD 5 at 90 days.
            _b.Rows("ratesyieldcurve", "yccurrency,tenor:int,YCRateMid:float", "EUR,30,1", "EUR,90,2", "EUR,180,3", "USD,30,4", "USD,90,5", "USD,180,6");

            // Flag false takes the rates from the curve.
            var forward = Numbers(Text("ForwardCalCulationSCBFXD", "CurrencyPair=EUR-USD", "spot=1.1", "CallPutFlag=C", "tenor=90",
                "CcyBasis1=360", "CcyBasis2=360", "Flag:false", "IR1=", "IR2="));
            // The same forward, followed by the two rates read.
            Near(forward, 6, 1.1082090, 2, 5);
        }
    }
}
