/*
 * Checks the bond calculation service over SOAP. `Bond` stages one fixed-coupon bond with its
 * template, currency decimals, coupon schedule and schedule-date procedure rows. `M` serialises
 * request members in ordinal name order, and `With` appends override pairs so later values replace
 * defaults. Quotes, yield solving, accrued interest, spreads and day counts are then compared with
 * values worked from the bond in the class summary. On a nominal of 1,000,000, each price per 100
 * scales by 10,000. `V` reads single answer elements, and some tests also check the SQL the
 * service ran.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 033_PelroRioServicesBondCalculation: the bond calculation service (BondCalculation), as the host hosts it.
    /// The bond of the tests: 5% semiannual, 30/360, face 100, coupons 15 Jan/15 Jul, maturing 15-Jul-2025; settled on
    /// 15-Apr-2024 it has 90 days accrued (1.25 per 100) and three flows left, 2.5 at 0.5, 1.5 and 2.5 periods plus 100.
    /// Its ask 98.803552 is the clean price at a 6% yield; the bid 98.303552 is 50 cents lower.
    /// </summary>
    [Collection("BackEnd")]
    public class BondCalculationTests
    {
        /// <summary>
        /// Prefix `a` for the service's data contract namespace, used by every request object that
        /// `M` builds.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.BondCalculation.DataContracts\"";
        private readonly BackEndFixture _b;

        public BondCalculationTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Posts to the `BondCalculation` endpoint on `IBondCalculation` and fails with the answer
        /// text unless the status is HTTP 200.
        /// </summary>
        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("033_PelroRioServicesBondCalculation", "BondCalculation"), "IBondCalculation", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        /// <summary>The value of an answer's element (the first of that name).</summary>
        private static string V(string answer, string name)
        {
            // Captures the text after the first `name>` up to the next `<`; it also matches
            // prefixed tags such as `a:YTM>`. On no match the group value is an empty string,
            // which the tests use to check that a field is absent.
            return Regex.Match(answer, name + ">([^<]*)<").Groups[1].Value;
        }

        /// <summary>Data contract members (name, value, ...), in the order the serializer reads them; later pairs replace earlier ones.</summary>
        private static string M(params string[] nameValues)
        {
            // Ordinal sorting gives the alphabetical member order that DataContractSerializer
            // expects by default; an element out of that order could be skipped. The dictionary
            // indexer lets a repeated name keep its last value.
            var m = new SortedDictionary<string, string>(System.StringComparer.Ordinal);
            for (int i = 0; i < nameValues.Length; i += 2) m[nameValues[i]] = nameValues[i + 1];
            return string.Concat(m.Select(kv => "<a:" + kv.Key + ">" + kv.Value + "</a:" + kv.Key + ">"));
        }

        private static string[] With(string[] defaults, string[] changes)
        {
            // Changes are appended after the defaults, so in `M` or in `Bond`'s dictionary they
            // overwrite same-named defaults.
            return defaults.Concat(changes).ToArray();
        }

        /// <summary>The bond's rows: its note (columns as GetBondData names them; pairs given replace them), template, currency, schedule.</summary>
        internal void Bond(params string[] changes)
        {
            var note = new Dictionary<string, string>();
            string[] pairs = With(new[] { "Note_Master_ID", "B1", "ISIN", "XS0001", "Currency", "USD", "Face_Value", "100", "CouponType", "FIXED", "Maturity_Date", "15-Jul-2025",
                "Next_Coupon_Date", "15-Jul-2024", "Last_Coupon_Date", "15-Jan-2024", "Next_Call_Date", "01-Jan-1900", "Next_Put_Date", "01-Jan-1900", "Workout_Date", "01-Jan-1900",
                "Refix_Date", "01-Jan-1900", "Par_Quoted", "Y", "Redem_Val", "100", "PX_DIRTY_CLEAN", "CLEAN", "Misc6", "30/360", "Value_Date", "15-Jul-2020", "Misc5", "6",
                "Coupon_Rate", "5", "Coupon_Frequency", "SEMIANNUAL", "Ask_Price", "98.803552", "Bid_Price", "98.303552", "Minimum_Investment_Amount", "0", "Prematured_YN", "N",
                "PENULTIMATE_CPN_DT", "15-Jan-2025", "Ex_Div", "", "Accrued_Int", "" }, changes);
            // Later pairs overwrite earlier ones, so `{ "Ex_Div", "05-Jul-2024" }` replaces the
            // blank default.
            for (int i = 0; i < pairs.Length; i += 2) note[pairs[i]] = pairs[i + 1];
            // These columns are always set blank after the overrides, so a change naming one of
            // them has no effect.
            foreach (string empty in "Calc_typ_Des,Sinkable,Sinking_Fund_Factor,INT_ACC,MARKET_SECTOR_DES,VariablePriceYN,Curve_Name,Spread_bps,Workout_Price,Next_Call_Price,Next_Put_Price,Country,Settlement_Date,Days_Accrued".Split(','))
                note[empty] = "";
            // A single `Note_Master` row whose columns are the dictionary keys.
            _b.Rows("Note_Master", string.Join(",", note.Keys), string.Join(",", note.Values));
            _b.Rows("Template_Master", "Template_Code", "BOND");
            _b.Rows("AssetDef", "DecimalAmount:int", "2");
            _b.Rows("Rule_Master", "rm_id:int,EventName,RM_Note_master_ID", "1,COUPON,B1");
            // Passing an `RS_Misc3` pair blanks the frequency on all four schedule rows (otherwise
            // 2); that pair also ends up as a column of the note row.
            string frequency = changes.Contains("RS_Misc3") ? "" : "2";
            // Four semiannual coupon rows from Jan-2024 to the Jul-2025 maturity, each with period
            // start and end dates.
            _b.Rows("Rule_Schedule", "Event,Schedule Date:datetime,Payment Date:datetime,Period Start Date:datetime,Period End Date:datetime,RS_Id:int,RS_Active_YN,RS_Remarks,RS_Misc2,RS_Misc3,CouponType",
                "COUPON,2024-01-15,2024-01-15,2023-07-15,2024-01-15,1,Y,,5," + frequency + ",FIXED", "COUPON,2024-07-15,2024-07-15,2024-01-15,2024-07-15,2,Y,,5," + frequency + ",FIXED",
                "COUPON,2025-01-15,2025-01-15,2024-07-15,2025-01-15,3,Y,,5," + frequency + ",FIXED", "COUPON,2025-07-15,2025-07-15,2025-01-15,2025-07-15,4,Y,,5," + frequency + ",FIXED");
            // The schedule procedure answers last coupon 15-Jan-2024, next coupon and ex-dividend
            // 15-Jul-2024, and status Y.
            _b.Rows("USP_GET_Bond_Schedule_Dates_New_Calculations", "O_Last_Coupon_Date:datetime,O_Next_Coupon_Date:datetime,O_ExDiv_Date:datetime,O_Next_Par_Date:datetime,O_Status",
                "2024-01-15,2024-07-15,2024-07-15,1900-01-01,Y");
        }

        /// <summary>
        /// Default request: buy 1,000,000 nominal at market on 15-Apr-2024 with a 50 bps spread,
        /// applied in the tests as 0.50 on the price.
        /// </summary>
        private static readonly string[] Request = { "productID", "B1", "templateID", "7", "settlementDate", "15-Apr-2024", "nominalAmount", "1000000", "bankBaseCurrency", "USD",
            "baseCurrency", "USD", "callDays", "", "assumedRate", "", "refixIndex", "", "BuySellDirection", "BUY", "orderType", "MARKET ORDER", "perpCheck", "N", "discountMargin", "0",
            "spreadBPS", "50", "EntityID", "1" };

        private string Quote(string[] bond, params string[] request)
        {
            Bond(bond);
            // `interbankLimitPrice` and `quantoFXRate` come before the caller's pairs, so a test
            // can override them (the limit-order test does).
            return Call("PelroRioBondCalculations", "<oBondReq " + Dc + ">" + M(With(With(Request, new[] { "interbankLimitPrice", "0", "quantoFXRate", "" }), request)) + "</oBondReq>");
        }

        private string Days(string from, string to, string convention, string end = "2030-01-01")
        {
            return V(Call("getAccrualDays", "<fromDate>" + from + "T00:00:00</fromDate><toDate>" + to + "T00:00:00</toDate><convention>" + convention
                + "</convention><endDate>" + end + "T00:00:00</endDate>"), "getAccrualDaysResult");
        }

        [Fact]
        public void getAccrualDays_CountsByTheConvention()
        {
            // Jan-15 to Jul-15-2024 is 182 actual days. 30/360 keeps the 31st as 31 when the start
            // is not the 30th or 31st: 180+16 = 196. 30U/360 starts on the 30th, so the 31st
            // counts as 30: 180. 30E/360 always caps at 30: 195. German 30/360 counts the 28 Feb
            // month end as 30: 30. NL/365 drops 29 Feb: 60−1 = 59. An unknown convention gives 0.
            Assert.Equal("182", Days("2024-01-15", "2024-07-15", "ACT/360"));
            Assert.Equal("196", Days("2024-01-15", "2024-07-31", "30/360"));
            Assert.Equal("180", Days("2024-01-30", "2024-07-31", "30U/360"));
            Assert.Equal("195", Days("2024-01-15", "2024-07-31", "30E/360"));
            Assert.Equal("30", Days("2023-02-28", "2023-03-31", "GERMAN:30/360"));
            Assert.Equal("59", Days("2024-01-01", "2024-03-01", "NL/365"));
            Assert.Equal("0", Days("2024-01-01", "2024-03-01", "NO SUCH"));
        }

        /// <summary>NL/365 leaves out a 29 February only inside the period (it left one out for any leap year the dates touched).</summary>
        [Fact]
        public void getAccrualDays_NoLeapDropsOnlyAFebruary29InsideThePeriod()
        {
            // 92 days with no leap day inside; 379 across the 2023–24 turn of the year, which has
            // no 29 Feb inside; Jun-2023 to Jun-2024 holds 29 Feb, so 366−1 = 365.
            Assert.Equal("92", Days("2024-03-01", "2024-06-01", "NL/365"));
            Assert.Equal("379", Days("2023-01-01", "2024-01-15", "NL/365"));
            Assert.Equal("365", Days("2023-06-01", "2024-06-01", "NL/365"));
        }

        /// <summary>30E/360 (ISDA) counts an end on the last day of February as day 30, except at the end date (it did so only within one February).</summary>
        [Fact]
        public void getAccrualDays_30E360IsdaCountsFebruaryEndAs30()
        {
            // The start on the 31st counts as 30, and 29 Feb counts as 30, giving 180. When 29 Feb
            // is also the end date it stays 29, giving 179.
            Assert.Equal("180", Days("2023-08-31", "2024-02-29", "30E/360(ISDA)"));
            Assert.Equal("179", Days("2023-08-31", "2024-02-29", "30E/360(ISDA)", "2024-02-29"));
        }

        /// <summary>30/360 EOM with a date in February counts a start as 30 only on February's last day or the 31st (a 28th or a 31st of another month was miscounted).</summary>
        [Fact]
        public void getAccrualDays_30360EomCountsOnlyAFebruaryEndOrThe31stAs30()
        {
            // 31 Jan counts as 30: 15 days. 28 Jan is no month end: 17 days. 28 Feb 2023 is
            // February's last day, so it and the 31st both count as 30: 30 days.
            Assert.Equal("15", Days("2023-01-31", "2023-02-15", "30/360 EOM"));
            Assert.Equal("17", Days("2023-01-28", "2023-02-15", "30/360 EOM"));
            Assert.Equal("30", Days("2023-02-28", "2023-03-31", "30/360 EOM"));
        }

        [Fact]
        public void PelroRioBondCalculations_QuotesABuyFromTheAskPrice()
        {
            string q = Quote(new string[0]);

            Assert.Equal("6.000000", V(q, "marketYield"));
            Assert.Equal("5.577322", V(q, "YTM"));           // the yield of 98.803552 + 0.50 (the spread in cents)
            // Ask plus spread: 98.803552 + 0.50 = 99.303552, shown to four decimals.
            Assert.Equal("99.3036", V(q, "customerCleanPrice"));
            Assert.Equal("100.5536", V(q, "dirtyPrice"));
            // 90 days × 5/360 = 1.25 per 100, times 10,000 = 12,500.
            Assert.Equal("12500.00", V(q, "accruedInterest"));
            // (99.303552 + 1.25) × 10,000 = 1,005,535.52.
            Assert.Equal("1005535.52", V(q, "customerCost"));
            // The spread of 0.50 × 10,000.
            Assert.Equal("5000.00", V(q, "marginAmount"));
            // Coupon over customer clean price: 5 / 99.303552 × 100.
            Assert.Equal("5.035067", V(q, "currentYield"));
            Assert.Equal("1.180625", V(q, "modifiedDuration"));
            Assert.Equal("0.019958", V(q, "convexity"));
            Assert.Equal("true", V(q, "successFlag"));
            Assert.Contains("WHERE NM.Note_Master_ID = 'B1'", _b.SqlOutput);
        }

        /// <summary>A sell quotes from the bid, less the spread; its duration is over the dirty price per 100 (it divided by the accrued amount of the nominal).</summary>
        [Fact]
        public void PelroRioBondCalculations_QuotesASellFromTheBidPrice()
        {
            // Bid minus spread: 98.303552 − 0.50 = 97.803552; the market yield is the yield of the
            // bid.
            string q = Quote(new string[0], "BuySellDirection", "SELL");

            Assert.Equal("6.425714", V(q, "marketYield"));
            Assert.Equal("6.854501", V(q, "YTM"));
            Assert.Equal("97.8036", V(q, "customerCleanPrice"));
            Assert.Equal("1.173026", V(q, "modifiedDuration"));
        }

        [Fact]
        public void PelroRioBondCalculations_LimitOrderTakesTheSpreadOffTheTargetPrice()
        {
            // The limit price less the spread: 99.303552 − 0.50 = 98.803552, which is the ask
            // again, hence 6%.
            string q = Quote(new string[0], "orderType", "LIMIT ORDER", "interbankLimitPrice", "99.303552");

            Assert.Equal("98.8036", V(q, "targetCoverPrice"));
            Assert.Equal("6.000000", V(q, "marketYield"));
        }

        /// <summary>Between the ex-dividend date and the coupon the days to the coupon accrue negatively and the coming coupon is not the buyer's.</summary>
        [Fact]
        public void PelroRioBondCalculations_InsideTheExDividendWindowAccruesNegatively()
        {
            // Settling 10-Jul-2024 with ex-dividend 05-Jul puts the trade 5 days before the
            // coupon: −5 × 5/360 = −0.069444 per 100, times 10,000 = −694.44.
            string q = Quote(new[] { "Ex_Div", "05-Jul-2024" }, "settlementDate", "10-Jul-2024");

            Assert.Equal("-5", V(q, "daysAccrued"));
            Assert.Equal("-694.44", V(q, "accruedInterest"));
            Assert.Equal("6.237190", V(q, "marketYield"));
        }

        /// <summary>ACT/ACT accrues the half coupon over the period's days (60 of 182) and times the flows in periods.</summary>
        [Fact]
        public void PelroRioBondCalculations_ActActAccruesOverThePeriod()
        {
            // Settling 15-Mar-2024 is 60 days into the 182-day period: 2.5 × 60/182 = 0.824176 per
            // 100, or 8,241.76.
            string q = Quote(new[] { "Misc6", "ACT/ACT" }, "settlementDate", "15-Mar-2024");

            Assert.Equal("8241.76", V(q, "accruedInterest"));
            Assert.Equal("5.938960", V(q, "marketYield"));
        }

        [Fact]
        public void PelroRioBondCalculations_PricesPerFaceWhenNotQuotedAsPercentOfPar()
        {
            // Prices per 1,000 face: 988.03552 is the per-100 ask scaled by 10. Accrued is 12.5
            // per 1,000 face on 10 bonds, giving 125.
            string q = Quote(new[] { "Par_Quoted", "N", "Face_Value", "1000", "Ask_Price", "988.03552", "Redem_Val", "1000" }, "nominalAmount", "10");

            Assert.Equal("988.0355", V(q, "marketCleanPrice"));
            Assert.Equal("125.00", V(q, "accruedInterest"));
            Assert.Equal("6.000000", V(q, "marketYield"));
        }

        [Fact]
        public void PelroRioBondCalculations_PrematuredBondTakesItsStoredAccruedInterest()
        {
            // The stored 1.1 per 100 gives 11,000 on the nominal, and no yields are computed (NC).
            string q = Quote(new[] { "Prematured_YN", "Y", "Accrued_Int", "1.1" });

            Assert.Equal("11000.00", V(q, "accruedInterest"));
            Assert.Equal("NC", V(q, "marketYield"));
            Assert.Equal("NC", V(q, "YTM"));
        }

        /// <summary>A schedule row without its frequency (RS_Misc3) takes the bond's (the test was the wrong way round: a blank one failed the quote).</summary>
        [Fact]
        public void PelroRioBondCalculations_ScheduleWithoutFrequencyTakesTheBonds()
        {
            // A blank schedule frequency falls back to the bond's, so the quote is unchanged at
            // 6%.
            Assert.Equal("6.000000", V(Quote(new[] { "RS_Misc3", "" }), "marketYield"));
        }

        [Fact]
        public void PelroRioBondCalculations_WarnsOfMissingBondDataAndSchedule()
        {
            // With `Face_Value` blank, the quote stops with a warning and `successFlag` false.
            string noFace = Quote(new[] { "Face_Value", "" });
            Bond();
            // Re-staging the bond and then a status N schedule row makes the schedule lookup fail
            // for settlement 20-Jul-2024, passed directly in the request.
            _b.Rows("USP_GET_Bond_Schedule_Dates_New_Calculations", "O_Status", "N");
            string noSchedule = Call("PelroRioBondCalculations", "<oBondReq " + Dc + ">" + M(With(Request, new[] { "interbankLimitPrice", "0", "quantoFXRate", "", "settlementDate", "20-Jul-2024" })) + "</oBondReq>");

            Assert.Equal("Please save face value for the selected bond.", V(noFace, "warningMsg"));
            Assert.Equal("false", V(noFace, "successFlag"));
            Assert.StartsWith("Error retrieving schedule.", V(noSchedule, "warningMsg"));
            Assert.Contains("USP_GET_Bond_Schedule_Dates_New_Calculations @Note_ID=B1 @Settlement_Date=20-Jul-2024", _b.SqlOutput);
        }

        /// <summary>The ask side solves from its price rounded to the display decimals (98.8036), the bid from its own.</summary>
        [Fact]
        public void UpdateYieldAndPrice_SolvesYieldsFromPricesOrPricesFromYields()
        {
            Bond();
            string Update(string ask, string bid, string askYield, string bidYield, string solveFor) => Call("UpdateYieldAndPrice", "<oYCReq " + Dc + ">" + M("strNotemasterID", "B1",
                "askPrice", ask, "bidPrice", bid, "askYield", askYield, "bidYield", bidYield, "EntityID", "1", "settlementDate", "15-Apr-2024") + "</oYCReq><solveFor>" + solveFor + "</solveFor>");

            // Ask yield just below 6 because it is solved from 98.8036, not 98.803552; the bid
            // yield equals the sell quote's market yield.
            string yields = Update("98.803552", "98.303552", "0", "0", "YIELD");
            // Solving prices from yields: 6% gives back the ask to four decimals.
            string prices = Update("0", "0", "6", "6.5", "PRICE");
            // With all prices and yields zero, nothing can be solved and a warning is answered.
            string none = Update("0", "0", "0", "0", "YIELD");

            Assert.Equal("5.999959", V(yields, "askYield"));
            Assert.Equal("6.425714", V(yields, "bidYield"));
            Assert.Equal("98.8036", V(prices, "askPrice"));
            Assert.Equal("98.2167", V(prices, "bidPrice"));
            Assert.Equal("Please input correct price.", V(none, "warningMsg"));
            Assert.Equal("false", V(none, "successFlag"));
        }

        [Fact]
        public void GetQuoteBasedOnInputs_SolvesFromTheFlaggedInput()
        {
            Bond();
            string Tabout(string flag) => Call("GetQuoteBasedOnInputs", "<_oBCReq " + Dc + ">" + M(With(Request, new[] { "commissionTaboutValue", "", "YTMTaboutValue", "6",
                "priceTaboutValue", "98.803552", "traderPriceTaboutValue", "" })) + "</_oBCReq><outputFlag>" + flag + "</outputFlag>");

            // PRICE solves the yield from `priceTaboutValue`, YTM solves the price from
            // `YTMTaboutValue`, and an unknown flag leaves `YTM` empty (`V` answers "").
            string price = Tabout("PRICE");
            string ytm = Tabout("YTM");
            string none = Tabout("NO SUCH");

            Assert.Equal("6.000000", V(price, "YTM"));
            Assert.Equal("12500.00", V(price, "accruedInterest"));
            // Bank cost carries no spread: (98.803552 + 1.25) × 10,000.
            Assert.Equal("1000535.52", V(price, "bankCost"));
            Assert.Equal("1.178086", V(price, "modifiedDuration"));
            Assert.Equal("98.8036", V(ytm, "customerCleanPrice"));
            Assert.Equal("", V(none, "YTM"));
        }

        private static readonly string[] AIRequest = { "productID", "B1", "templateID", "7", "settlementDate", "15-Apr-2024", "nominalAmount", "1000000", "customerBuySell", "BUY",
            "orderType", "MARKET ORDER", "EntityID", "1", "spreadBPS", "50", "quantoFXRate", "", "baseCurrency", "USD" };

        private string AI(string operation, string after, params string[] changes)
        {
            // Each call re-stages the bond before sending the accrued-interest request.
            Bond();
            return Call(operation, "<_oAIReq " + Dc + ">" + M(With(AIRequest, changes)) + "</_oAIReq>" + after);
        }

        [Fact]
        public void GetAIAndCurrentYieldForGivenInputs_AccruesAndYieldsOnTheGivenPrice()
        {
            string r = AI("GetAIAndCurrentYieldForGivenInputs", "<outputFlag>PRICE</outputFlag>", "customerPrice", "", "priceTaboutValue", "98.803552",
                "solveUsing", "98.803552", "customerLimitPrice", "0", "interbankPrice", "98.803552");

            Assert.Equal("12500.00", V(r, "accruedInterest"));
            // On the given price without spread: 5 / 98.803552 × 100 = 5.0605; the dirty price is
            // 98.803552 + 1.25.
            Assert.Equal("5.060547", V(r, "currentYield"));
            Assert.Equal("100.0536", V(r, "dirtyPrice"));
            Assert.Equal("1000535.52", V(r, "CustomerCost"));
        }

        /// <summary>An empty spread is no spread (it failed the call while rounding it); an entity's use-spread-from-input setting N is taken (it was always Y).</summary>
        [Fact]
        public void GetAIAndCurrentYieldForGivenInputs_TakesAnEmptySpreadAndTheEntitysSpreadSetting()
        {
            string r = AI("GetAIAndCurrentYieldForGivenInputs", "<outputFlag>PRICE</outputFlag>", "customerPrice", "", "priceTaboutValue", "98.803552",
                "solveUsing", "98.803552", "customerLimitPrice", "0", "interbankPrice", "98.803552", "spreadBPS", "");
            Assert.Equal("12500.00", V(r, "accruedInterest"));

            try
            {
                // The entity setting N stops the input spread from being used, so the customer
                // clean price equals the ask. `finally` clears the settings so later tests in the
                // collection see the defaults.
                _b.Settings("UseSpreadFromInputConfigValue,N,1,");
                string q = Quote(new string[0]);
                Assert.Equal("98.8036", V(q, "customerCleanPrice"));
            }
            finally
            {
                _b.Settings();
            }
        }

        [Fact]
        public void GetAIAndCurrentYield_AddsTheSpreadToTheAskAndAccrues()
        {
            // The customer price is the ask plus 0.50, and the interbank price is the ask itself.
            string r = AI("GetAIAndCurrentYield", "", "ManualFlag", "N", "customerLimitPrice", "0");

            Assert.Equal("99.3036", V(r, "customerCleanPrice"));
            Assert.Equal("98.8036", V(r, "interbankPrice"));
            Assert.Equal("12500.00", V(r, "accruedInterest"));
            Assert.Equal("5.035067", V(r, "currentYield"));
            Assert.Equal("1005535.52", V(r, "CustomerCost"));
            Assert.Equal("true", V(r, "successFlag"));
        }

        /// <summary>The trade's own accrued interest is used; the quanto cost divides by the FX rate unless multiplyDivide starts with M.</summary>
        [Fact]
        public void GetAIAndCurrentYieldTSOX_TakesTheTradesAccruedInterest()
        {
            // With `multiplyDivide` D the cost is divided by the FX rate: 1,005,535.52 / 1.25 =
            // 804,428.42.
            string r = AI("GetAIAndCurrentYieldTSOX", "", "quantoFXRate", "1.25", "multiplyDivide", "D", "executionCleanPrice", "98.803552", "accruedInterest", "12500", "bankCost", "");

            Assert.Equal("1.25", V(r, "AIFactor"));
            // 98.803552 + 0.50 spread + 1.25 accrued.
            Assert.Equal("100.5536", V(r, "dirtyPrice"));
            Assert.Equal("1005535.52", V(r, "CustomerCost"));
            Assert.Equal("804428.42", V(r, "CustomerCostQuanto"));
        }

        [Fact]
        public void GetSpreadForGivenPricesCalc_IsTheClientsSideOfTheExecutionPriceInCents()
        {
            Bond();
            string Spread(string side) => V(Call("GetSpreadForGivenPricesCalc", "<_oSpreadReq " + Dc + ">" + M("productID", "B1", "templateID", "7", "customerBuySell", side,
                "EntityID", "1", "clientPrice", "99.303552", "executionPrice", "98.803552") + "</_oSpreadReq>"), "MarginSpread");

            // (99.303552 − 98.803552) × 100 = 50 cents; a sell reports the same gap with the sign
            // turned.
            Assert.Equal("50.00", Spread("BUY"));
            Assert.Equal("-50.00", Spread("SELL"));
        }

        /// <summary>Customer clean price, market clean and dirty prices, YTW, YTC, cost, margin, margin amount, AI, YTN, strip yield, customer, current and market yields, ...
        /// (the yields failed before: the yield routine read a settlement date that the operation never set).</summary>
        [Fact]
        public void GetQuoteForUCP_AnswersTheQuoteDelimited()
        {
            Bond();
            string r = V(Call("GetQuoteForUCP", "<productID>B1</productID><baseCurrency>USD</baseCurrency><templateID>7</templateID><settlementDate>15-Apr-2024</settlementDate>"
                + "<nominalAmount>1000000</nominalAmount><bankBaseCurrency>USD</bankBaseCurrency><callDays></callDays><assumedRate></assumedRate><refixIndex></refixIndex>"
                + "<BuySellDirection>BUY</BuySellDirection><orderType>MARKET ORDER</orderType><perpCheck>N</perpCheck><discountMargin>0</discountMargin><spreadBPS>50</spreadBPS>"
                + "<yield></yield><EntityID>1</EntityID>"), "GetQuoteForUCPResult");

            // The spread here is 0.5% of the price: 98.803552 × 1.005 = 99.29757.
            Assert.StartsWith("99.2976;98.8036;100.0536;5.582361;NA;1005475.7000;0.5000;4940.1776;12500.0000;NA;NA;5.582361;5.035370;6.000000;", r);
        }

        [Fact]
        public void FinIQTSOXInterfaceCalculations_QuotesTheExecution()
        {
            Bond();
            // `multiplyDivide` M with no quanto rate; the trade's own accrued 12,500 and execution
            // price are used.
            string r = Call("FinIQTSOXInterfaceCalculations", "<_oTSOXCalc " + Dc + ">" + M(With(Request, new[] { "quantoFXRate", "", "accruedInterest", "12500",
                "executionCleanPrice", "98.803552", "multiplyDivide", "M", "bankCost", "" })) + "</_oTSOXCalc>");

            Assert.Equal("6.000000", V(r, "marketYield"));
            Assert.Equal("5.577281", V(r, "YTM"));               // on the client price rounded to 99.3036
            Assert.Equal("100.5536", V(r, "customerDirtyPrice"));
            // From the rounded dirty price: 100.5536 × 10,000 = 1,005,536.00.
            Assert.Equal("1005536.00", V(r, "customerCost"));
        }

        /// <summary>Pass-through family: GetScheduleCSV (the schedule function's CSV) and GetDataForTesting (the staged bonds' rows).</summary>
        [Fact]
        public void GetScheduleCSVAndGetDataForTesting_AnswerTheDatabasesRows()
        {
            // The staged value is quoted because it contains a comma; the answer carries it
            // without the quotes.
            _b.Rows("Return_Schedule_CSV", "Schedule", "\"15-Jan-2024,15-Jul-2024\"");
            _b.Rows("Note_Master", "Note_Master_Id,ISIN,PX_ASK,DAY_CNT", "B1,XS0001,98.8,30/360");

            string csv = Call("GetScheduleCSV", "<IssueDate>15-Jul-2020</IssueDate><MaturityDate_Adjusted>15-Jul-2025</MaturityDate_Adjusted><MaturityDate_Unadjusted>15-Jul-2025</MaturityDate_Unadjusted>"
                + "<First_Period_End_Date></First_Period_End_Date><Last_Period_Start_Date></Last_Period_Start_Date><settlementFrequency>SEMIANNUAL</settlementFrequency>"
                + "<settlementFrequencyUserDefined>0</settlementFrequencyUserDefined><Coupon_Frequency>SEMIANNUAL</Coupon_Frequency><Coupon_Frequency_UserDefined>0</Coupon_Frequency_UserDefined>"
                + "<Settlement_HolidayCcy>USD</Settlement_HolidayCcy><Fixing_HolidayCcy>USD</Fixing_HolidayCcy><Intermediate_HolidayCcy>USD</Intermediate_HolidayCcy><Payment_Lag>2</Payment_Lag>"
                + "<Reset_Lag>1</Reset_Lag><Schedule_From_End>Y</Schedule_From_End><Maturity_Adjusted>Y</Maturity_Adjusted><Concatenate_Stub>N</Concatenate_Stub><Check_End_of_month>N</Check_End_of_month>"
                + "<Payment_At_End>Y</Payment_At_End><inArrears>N</inArrears><Business_Day_Convention>MF</Business_Day_Convention><Day_Count_Convention>30/360</Day_Count_Convention>");
            string rows = Call("GetDataForTesting", "");

            Assert.Equal("15-Jan-2024,15-Jul-2024", V(csv, "GetScheduleCSVResult"));
            // The function receives reset lag 1 before payment lag 2, in the reverse of the order
            // in the request.
            Assert.Contains("Return_Schedule_CSV ('15-Jul-2020','15-Jul-2025','15-Jul-2025','','','SEMIANNUAL','0','SEMIANNUAL','0','USD','USD','USD','1','2','Y','N','N','Y','N','MF','30/360')", _b.SqlOutput);
            Assert.Equal("XS0001", V(rows, "ISIN"));
            Assert.Equal("98.8", V(rows, "PX_ASK"));
            Assert.Equal("30/360", V(rows, "DAY_CNT"));
        }
    }
}
