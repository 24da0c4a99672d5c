/*
 * Exercises the hosted market part over SOAP: two date services plus the rates, pair, asset and
 * holiday services. xUnit builds a new instance per test, so the constructor seeds a USD holiday
 * calendar, two cross-definition rows and one asset row before every test; some tests then reseed
 * tables themselves. The helpers post to a service address with a contract and namespace, assert
 * HTTP 200 and return the reply. Assertions match fragments of the reply XML or of the SQL text
 * the fixture exposes. Fault cases call the fixture directly, because the helpers fail on any
 * status other than 200. Expected dates are traced through the seeded calendar.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>160_PelroRioServicesMarket, as the host hosts it: the date services over the holiday calendar.</summary>
    [Collection("BackEnd")]
    public class MarketTests
    {
        /// <summary>
        /// Part name combined with each service name to build every endpoint address in this class.
        /// </summary>
        private const string Part = "160_PelroRioServicesMarket";
        // The contracts name a namespace without a trailing slash, so the SOAP action has one between it and the contract.
        private const string NDNs = "http://PelroRio.com/NDDates/FinIQNDDatesService";
        /// <summary>
        /// Paired with the slashed contract name "/IPelroRioDatesService" in the Dates helper, as
        /// NDNs is paired with "/IFinIQNDDatesService".
        /// </summary>
        private const string DatesNs = "http://PelroRio.com/Dates/PelroRioDatesService";
        /// <summary>
        /// Shared fixture injected through the BackEnd collection; it hosts the services, accepts
        /// seeded rows and exposes host and SQL output.
        /// </summary>
        private readonly BackEndFixture _b;

        /// <summary>
        /// Runs before each test. Every date expectation below rests on these rows: Mon 08-Mar-2027
        /// and Mon 31-May-2027 are USD holidays, and no other currency has one.
        /// </summary>
        public MarketTests(BackEndFixture b)
        {
            _b = b;
            // Only USD rows exist, so any check limited to EUR, INR or CAD skips weekends alone.
            // Mon 08-Mar is the holiday the tests name as "Test Day".
            _b.Rows("HolidayCalendar", "HolidayCcy,HolidayDate:datetime,HolidayName",
                "USD,2027-03-08,Test Day", "USD,2027-05-31,Memorial Day");
            // Pair and Rates keep CrossDef (and Rates AssetDef) from their first read, so every test writes the same rows.
            _b.Rows("CrossDef", "PairID:int,PairCode,LongName,RateDecimalPlaces:int,PointShift:int,AssetCrossFlag,AssetOrder,ExoticTradableYN,MinExoticPointsAllowed,"
                + "MaxExoticPointsAllowed,QuoteType,TypeMarket,TypeAsset,Left_USD_Pair,Right_USD_Pair,Bid_Calculation_Method,Ask_Calculation_Method,SpotFactor,ActivationFlag,"
                + "PAIR_BID_RATE:decimal,PAIR_ASK_RATE:decimal,Bid_Calculation_Divide_Multiply",
                "7,EUR - USD,Euro Dollar,4,4,N,STANDARD,YES,1,9,D,FX,FX,EUR - USD,,,,,0,1.1012,1.1016,",
                "8,USD - JPY,Dollar Yen,2,2,N,STANDARD,False,1,9,D,FX,SPOT,USD - JPY,USD - JPY,LB,LA,2,1,150.1,150.2,");
            // One asset row: EUR with id 14 and a short-term year basis of 360, which the
            // interest-rate yield test relies on. The CrossDef rows above give EUR - USD id 7, bid
            // 1.1012, ask 1.1016, exotic flag YES, blank spot factor and activation 0. USD - JPY
            // gets id 8, type SPOT, methods LB and LA, spot factor 2 and activation 1.
            _b.Rows("AssetDef", "AssetId:int,AssetCode,LongName,YearBasisShortTerm:int", "14,EUR,Euro,360");
        }

        /// <summary>
        /// Posts to the dates service and asserts status 200. The reply is the assertion message,
        /// so a fault body is printed when the call fails.
        /// </summary>
        private string Dates(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, "PelroRioDatesService"), "/IPelroRioDatesService", operation, body, DatesNs);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        /// <summary>
        /// Same shape as Dates, aimed at the ND dates service with its slashed contract name and
        /// NDNs.
        /// </summary>
        private string ND(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, "FinIQNDDatesService"), "/IFinIQNDDatesService", operation, body, NDNs);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        /// <summary>
        /// Generic form for the rates, pair, asset and holiday services. Rates and holiday use the
        /// plain contract name with the default tempuri namespace; pair and asset pass a slashed
        /// contract with their own namespace.
        /// </summary>
        private string Call(string service, string contract, string ns, string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, service), contract, operation, body, ns);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        /// <summary>
        /// Binds the prefix a to the Market data-contract namespace, so an element such as
        /// a:OutputDate fills the date field of a structured info parameter.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.Market\"";
        /// <summary>
        /// Pair parameters shared by many Dates calls. Because Ccy2 is USD, the pair's holiday
        /// checks pick up Mon 08-Mar.
        /// </summary>
        private const string EurUsd = "<Ccy1>EUR</Ccy1><Ccy2>USD</Ccy2>";

        [Fact]
        public void HostOpensTheServicesOfThePart()
        {
            // The host writes each opened service address to its output. The check covers the five
            // listed services.
            foreach (var service in new[] { "PelroRioDatesService", "FinIQNDDatesService", "PelroRioAssetService", "PelroRioRatesService", "PelroRioPairService" })
                Assert.Contains(_b.Address(Part, service), _b.HostOutput);
        }

        [Fact]
        public void AddWorkingDay_SkipsTheWeekendAndTheCurrencysHolidays()
        {
            // From Fri 05-Mar, one USD working day skips Sat, Sun and the Mon 08-Mar holiday to
            // reach Tue 09-Mar. The result comes back as dd-MMM-yyyy text, not as an XML date.
            var (status, body) = _b.Soap(_b.Address(Part, "FinIQNDDatesService"), "/IFinIQNDDatesService", "AddWorkingDay",
                "<InputDate>2027-03-05T00:00:00</InputDate><HolidayCcysCSV>USD</HolidayCcysCSV><DaysToAdd>1</DaysToAdd>", NDNs);
            Assert.True(200 == (int)status, body);
            Assert.Contains("AddWorkingDayResult>09-Mar-2027<", body);
            // Proves the holiday list came from the HolidayCalendar table rather than from
            // weekends alone.
            Assert.Contains("HolidayCalendar", _b.SqlOutput);

            // With EUR, which has no seeded holidays, the same step stops at Mon 08-Mar.
            var (_, otherCcy) = _b.Soap(_b.Address(Part, "FinIQNDDatesService"), "/IFinIQNDDatesService", "AddWorkingDay",
                "<InputDate>2027-03-05T00:00:00</InputDate><HolidayCcysCSV>EUR</HolidayCcysCSV><DaysToAdd>1</DaysToAdd>", NDNs);
            Assert.Contains("AddWorkingDayResult>08-Mar-2027<", otherCcy);
        }

        [Fact]
        public void CalcAllBusinessDates_KeepsTheMaturityInItsMonthAndFixesBeforeIt()
        {
            // Operation: CalcAllBusinessDates
            // Spot 30-Apr-2027 (T+2 from Wed 28-Apr); 1M gives Sun 30-May, Mon 31-May is a USD holiday,
            // so the maturity goes back to Fri 28-May instead of into June; fixing two working days before.
            var (status, body) = _b.Soap(_b.Address(Part, "FinIQNDDatesService"), "/IFinIQNDDatesService", "CalculateAllBusinessDates",
                "<TradeDate>2027-04-28T00:00:00</TradeDate><DealPair>USD - INR</DealPair><Tenor>1M</Tenor><ValueDays>2</ValueDays>"
                + "<o_FinIQNDDatesInfo/><CSVCcysFixingHoliday>USD</CSVCcysFixingHoliday><CSVCcysSettlementHoliday>USD</CSVCcysSettlementHoliday><FixingDays>2</FixingDays>", NDNs);
            Assert.True(200 == (int)status, body);
            Assert.Contains("SpotDate>2027-04-30T00:00:00<", body);
            Assert.Contains("MaturityDate>2027-05-28T00:00:00<", body);
            // Counting back from Fri 28-May, Thu 27-May is the first fixing day and Wed 26-May the
            // second.
            Assert.Contains("FixingDate>2027-05-26T00:00:00<", body);
        }

        [Fact]
        public void CalcTodToSpot_IsTwoWorkingDaysButOneForUsdCad()
        {
            // Operation: CalcTodToSpot
            var (status, body) = _b.Soap(_b.Address(Part, "PelroRioDatesService"), "/IPelroRioDatesService", "CalculateTodayToSpotDate",
                "<Ccy1>EUR</Ccy1><Ccy2>USD</Ccy2><TodaysDate>2027-03-04T00:00:00</TodaysDate><o_PelroRioDatesInfo/>", DatesNs);
            Assert.True(200 == (int)status, body);
            // Thu 04-Mar plus two working days for EUR - USD: Fri 05 is one; Sat, Sun and the USD
            // holiday on Mon 08 are skipped; Tue 09 is two.
            Assert.Contains("OutputDate>2027-03-09T00:00:00<", body);

            var (_, cad) = _b.Soap(_b.Address(Part, "PelroRioDatesService"), "/IPelroRioDatesService", "CalculateTodayToSpotDate",
                "<Ccy1>USD</Ccy1><Ccy2>CAD</Ccy2><TodaysDate>2027-03-04T00:00:00</TodaysDate><o_PelroRioDatesInfo/>", DatesNs);
            // USD - CAD takes a single working day, so the spot from Thu 04-Mar is Fri 05-Mar.
            Assert.Contains("OutputDate>2027-03-05T00:00:00<", cad);
        }

        [Fact]
        public void AddTenor_RejectsAnUnknownTenorAsAFault()
        {
            // 1Q is not accepted as a tenor, so instead of a result the call returns a SOAP fault
            // with status 500. The helper ND would fail the test here, so the fixture is called
            // directly.
            var (status, body) = _b.Soap(_b.Address(Part, "FinIQNDDatesService"), "/IFinIQNDDatesService", "GetHardMaturityDays",
                "<SoftMaturity>1Q</SoftMaturity><TransactionDate>2027-03-04T00:00:00</TransactionDate>", NDNs);
            Assert.Equal(500, (int)status);
            Assert.Contains("s:Fault", body);
        }

        // ---- FinIQNDDatesService: the NDDates engine over the holiday calendar (USD holidays Mon 08-Mar and Mon 31-May-2027).

        [Fact]
        public void CalcSpotFromTrade_CountsValueDaysOverWeekendAndSecondCurrencysHoliday()
        {
            var body = ND("CalcSpotFromTrade", "<TradeDate>2027-03-04T00:00:00</TradeDate><DealPair>EUR - USD</DealPair><Tenor>1M</Tenor><ValueDays>2</ValueDays>"
                + "<SpotDate/><CSVCcysForHolidayCheck>EUR,USD</CSVCcysForHolidayCheck>");
            // Thu 04-Mar plus two value days over EUR and USD: Fri 05 counts, the weekend and Mon
            // 08 are skipped, and Tue 09 is the spot. The 1M tenor plays no part in the asserted
            // spot.
            Assert.Contains("SpotDate>2027-03-09T00:00:00<", body);
        }

        [Fact]
        public void CalculateFixingDateFromTradeDate_FixesTwoWorkingDaysBeforeTheMaturity()
        {
            // Operation: CalcFixingFromTrade
            // Spot Tue 02-Mar (T+2 from Fri 26-Feb), 1W gives Tue 09-Mar; two USD working days back skip Mon 08-Mar.
            var body = ND("CalculateFixingDateFromTradeDate", "<TradeDate>2027-02-26T00:00:00</TradeDate><DealPair>USD - INR</DealPair><Tenor>1W</Tenor><ValueDays>2</ValueDays>"
                + "<FixingDate/><CSVCcysFixingHoliday>USD</CSVCcysFixingHoliday><CSVCcysSettlementHoliday>USD</CSVCcysSettlementHoliday>");
            Assert.Contains("MaturityDate>2027-03-09T00:00:00<", body);
            // Back from Tue 09-Mar: Mon 08 is a USD holiday, Fri 05 is the first working day and
            // Thu 04 the second.
            Assert.Contains("FixingDate>2027-03-04T00:00:00<", body);
        }

        [Fact]
        public void CalculateFixingDateFromMaturityDate_GoesBackTheFixingDaysOverTheFixingCurrencysHoliday()
        {
            // Operation: CalcFixingFromMaturity
            var body = ND("CalculateFixingDateFromMaturityDate", "<MaturityDate>2027-03-09T00:00:00</MaturityDate><DealPair>USD - INR</DealPair><FixingDate/>"
                + "<CSVCcysFixingHoliday>USD</CSVCcysFixingHoliday><fixingDays>1</fixingDays>");
            // One fixing day back from Tue 09-Mar skips the USD holiday on Mon 08 and lands on Fri
            // 05-Mar.
            Assert.Contains("FixingDate>2027-03-05T00:00:00<", body);
        }

        [Fact]
        public void CalculateMaturityDateFromFixingDate_AddsWorkingDaysOfTheSettlementCurrencies()
        {
            // Operation: CalcMaturityFromFixing
            var body = ND("CalculateMaturityDateFromFixingDate", "<TradeDate>2027-03-01T00:00:00</TradeDate><DealPair>USD - INR</DealPair><Tenor>1W</Tenor>"
                + "<FixingDate>2027-03-05T00:00:00</FixingDate><MaturityDate/><CSVCcysFixingHoliday>INR</CSVCcysFixingHoliday>"
                + "<CSVCcysSettlementHoliday>USD</CSVCcysSettlementHoliday><matDays>2</matDays>");
            // INR has no seeded holidays, so the given fixing date Fri 05-Mar comes back
            // unchanged.
            Assert.Contains("FixingDate>2027-03-05T00:00:00<", body);
            // Two USD settlement working days from Fri 05-Mar: Mon 08 is skipped, Tue 09 is one
            // and Wed 10 is two. The trade date and tenor do not move this result.
            Assert.Contains("MaturityDate>2027-03-10T00:00:00<", body);
        }

        [Fact]
        public void CalculateMaturityDateFromSpotDate_RollsForwardInsideTheMonth()
        {
            // Operation: CalcMaturityFromSpot
            // Mon 01-Mar + 1W = Mon 08-Mar, a USD holiday: following to Tue 09-Mar (no month end crossed).
            var body = ND("CalculateMaturityDateFromSpotDate", "<SpotDate>2027-03-01T00:00:00</SpotDate><DealPair>USD - INR</DealPair><Tenor>1W</Tenor>"
                + "<MaturityDate/><CSVCcysSettlementHoliday>USD</CSVCcysSettlementHoliday>");
            Assert.Contains("MaturityDate>2027-03-09T00:00:00<", body);
        }

        [Fact]
        public void GetHardMaturityDays_CountsCalendarDaysOfTheTenorToTheMonthsLastDay()
        {
            // One month from Sun 31-Jan-2027 has no 31st in February, so it ends on 28-Feb: a span
            // of 28 calendar days.
            Assert.Contains("GetHardMaturityDaysResult>28<", ND("GetHardMaturityDays", "<SoftMaturity>1M</SoftMaturity><TransactionDate>2027-01-31T00:00:00</TransactionDate>"));
        }

        [Fact]
        public void FindNextAndPreviousWorkingDay_StepOverTheHolidayBothWays()
        {
            // Next USD working day after Fri 05-Mar passes Sat, Sun and the Mon 08 holiday.
            Assert.Contains("OutputDate>2027-03-09T00:00:00<", ND("FindNextWorkingDay", "<InputDate>2027-03-05T00:00:00</InputDate><HolidayCcys>USD</HolidayCcys><OutputDate/>"));
            // The reverse step from Tue 09-Mar skips the same Monday and weekend back to Fri
            // 05-Mar.
            Assert.Contains("OutputDate>2027-03-05T00:00:00<", ND("FindPreviousWorkingDay", "<InputDate>2027-03-09T00:00:00</InputDate><HolidayCcys>USD</HolidayCcys><OutputDate/>"));
        }

        [Fact]
        public void CheckDateForHoliday_IgnoresCurrencyHolidaysUnlessAsked()
        {
            // With CheckCcyHolidays N, only weekends count. Mon 08-Mar is then neither a holiday
            // nor moved, even though USD is listed.
            var body = ND("CheckDateForHoliday", "<o_FinIQNDDatesInfo/><AdjInputDate>2027-03-08T00:00:00</AdjInputDate><CheckCcyHolidays>N</CheckCcyHolidays><HolidayCcys>USD</HolidayCcys>");
            Assert.Contains("HolidayYN>N<", body);
            Assert.Contains("OutputDate>2027-03-08T00:00:00<", body);
        }

        [Fact]
        public void CheckDateForHolidayUsingBizDateConvention_ModifiedFollowingStaysInTheMonth()
        {
            // Operation: CheckDateForHolidayUsingBizConvention
            var body = ND("CheckDateForHolidayUsingBizDateConvention", "<InputDate " + Dc + "><a:OutputDate>2027-05-29T00:00:00</a:OutputDate></InputDate>"
                + "<AdjBizDayConvention>ModifiedFollowing</AdjBizDayConvention><CSVHolidayCcys>USD</CSVHolidayCcys><UseBizMonthEnd>true</UseBizMonthEnd>");
            // Sat 29-May following would pass Sun 30 and the Mon 31 USD holiday into Tue 01-Jun.
            // Modified following refuses to leave May, so it goes back to Fri 28-May.
            Assert.Contains("OutputDate>2027-05-28T00:00:00<", body);
        }

        [Fact]
        public void CheckDateForHolidayUsingBizDateConvention_PrecedingGoesBack()
        {
            var body = ND("CheckDateForHolidayUsingBizDateConvention", "<InputDate " + Dc + "><a:OutputDate>2027-03-08T00:00:00</a:OutputDate></InputDate>"
                + "<AdjBizDayConvention>Preceding</AdjBizDayConvention><CSVHolidayCcys>USD</CSVHolidayCcys><UseBizMonthEnd>false</UseBizMonthEnd>");
            // Preceding from the Mon 08-Mar holiday passes the weekend back to Fri 05-Mar.
            Assert.Contains("OutputDate>2027-03-05T00:00:00<", body);
        }

        // ---- PelroRioDatesService: the FX dates of a pair (Dates).

        [Fact]
        public void CalcTodToTom_CountsBothCurrenciesHolidaysUnlessTheFlagIsN()
        {
            // Operation: CalcTodToTom
            Assert.Contains("OutputDate>2027-03-09T00:00:00<", Dates("CalculateTodayToTomorrowDate", EurUsd + "<TodaysDate>2027-03-05T00:00:00</TodaysDate><TomorrowDate/>"));
            // The first call counts both currencies' holidays, so tomorrow from Fri 05-Mar is Tue
            // 09-Mar. With CheckHolidayYN N, Mon 08-Mar counts as a working day and is the answer.
            Assert.Contains("OutputDate>2027-03-08T00:00:00<", Dates("CalculateTodayToTomorrowDateWithHolidayAndDirectionCheck",
                EurUsd + "<TodaysDate>2027-03-05T00:00:00</TodaysDate><o_PelroRioDatesInfo/><CheckHolidayYN>N</CheckHolidayYN><MonthEndDirection>F</MonthEndDirection>"));
        }

        /// <summary>
        /// Yesterday from Tue 09-Mar skips the Mon 08 USD holiday and the weekend to Fri 05-Mar.
        /// </summary>
        [Fact]
        public void CalcTodToYesterday_StepsBackOverHolidayAndWeekend()
        {
            // Operation: CalcTodToYesterday
            Assert.Contains("OutputDate>2027-03-05T00:00:00<", Dates("CalculateTodayToYesterdayDate", EurUsd + "<TodaysDate>2027-03-09T00:00:00</TodaysDate><o_PelroRioDatesInfo/>"));
        }

        /// <summary>
        /// From tomorrow Fri 05-Mar, one working day on the pair passes the weekend and Mon 08 to
        /// Tue 09-Mar.
        /// </summary>
        [Fact]
        public void CalcTomToSpot_IsOneWorkingDayAfterTomorrow()
        {
            // Operation: CalcTomToSpot
            Assert.Contains("OutputDate>2027-03-09T00:00:00<", Dates("CalculateTomorrowToSpotDate", EurUsd + "<TomorrowsDate>2027-03-05T00:00:00</TomorrowsDate><o_PelroRioDatesInfo/>"));
        }

        [Fact]
        public void CheckHoliday_IsTrueOnTheSecondCurrencysHolidayAndWeekendOnlyWithFlagN()
        {
            // Mon 08-Mar is a holiday only for USD, the second currency, and that alone makes the
            // check true.
            Assert.Contains("CheckHolidayResult>true<", Dates("CheckHoliday", EurUsd + "<CurrentDate>2027-03-08T00:00:00</CurrentDate>"));
            // With CheckHolidayYN N, only weekends count, so the same Monday is not a holiday for
            // the fixing check.
            Assert.Contains("CheckHolidayForFixingCcyResult>false<", Dates("CheckHolidayForFixingCcy",
                EurUsd + "<CurrentDate>2027-03-08T00:00:00</CurrentDate><CheckHolidayYN>N</CheckHolidayYN><Fixingdate>2027-03-08T00:00:00</Fixingdate>"));
        }

        [Fact]
        public void CheckMaturityDate_RollsForwardIntoTheNextMonth()
        {
            // Sat 29-May rolls forward past Sun 30 and the Mon 31 USD holiday into Tue 01-Jun.
            // This operation lets the date leave the month.
            var body = Dates("CheckMaturityDate", "<Ccy1>USD</Ccy1><Ccy2>INR</Ccy2><o_PelroRioDatesInfo " + Dc + "><a:OutputDate>2027-05-29T00:00:00</a:OutputDate></o_PelroRioDatesInfo>");
            Assert.Contains("OutputDate>2027-06-01T00:00:00<", body);
        }

        [Fact]
        public void CheckMaturityDateForMonthEnd_GoesBackToTheMonthsLastWorkingDay()
        {
            // Direction P with holidays checked keeps the date in May: back from Sat 29-May to Fri
            // 28-May.
            var body = Dates("CheckMaturityDateForMonthEnd", "<Ccy1>USD</Ccy1><Ccy2>INR</Ccy2><o_PelroRioDatesInfo " + Dc + "><a:OutputDate>2027-05-29T00:00:00</a:OutputDate></o_PelroRioDatesInfo>"
                + "<MonthEndDirection>P</MonthEndDirection><CheckHolidayYN>Y</CheckHolidayYN>");
            Assert.Contains("OutputDate>2027-05-28T00:00:00<", body);
        }

        [Fact]
        public void CalcTodToTomUSDCAD_IsTheNextWorkingDayOfBoth()
        {
            // Next working day of USD and CAD after Fri 05-Mar: the weekend and the USD Monday are
            // skipped, giving Tue 09-Mar.
            Assert.Contains("OutputDate>2027-03-09T00:00:00<", Dates("CalcTodToTomUSDCAD", "<Ccy1>USD</Ccy1><Ccy2>CAD</Ccy2><TodaysDate>2027-03-05T00:00:00</TodaysDate><o_PelroRioDatesInfo/>"));
        }

        /// <summary>
        /// Two working days before Wed 10-Mar: Tue 09 is one, Mon 08 is skipped as a USD holiday,
        /// and Fri 05 is two.
        /// </summary>
        [Fact]
        public void CalcMatToFixing_IsTwoWorkingDaysBeforeTheMaturity()
        {
            // Operation: CalcMatToFixing
            Assert.Contains("OutputDate>2027-03-05T00:00:00<", Dates("CalculateMaturitytoFixingDate", EurUsd + "<MaturityDate>2027-03-10T00:00:00</MaturityDate><o_PelroRioDatesInfo/>"));
        }

        /// <summary>
        /// The working day before yesterday Tue 09-Mar skips Mon 08 and the weekend to Fri 05-Mar.
        /// </summary>
        [Fact]
        public void CalcYesterdayToFixingDate_IsTheWorkingDayBeforeYesterday()
        {
            // Operation: CalcYesterdayToFixingDate
            Assert.Contains("OutputDate>2027-03-05T00:00:00<", Dates("CalculateDayBeforeYesterdayDate", EurUsd + "<YesterdayDate>2027-03-09T00:00:00</YesterdayDate><o_PelroRioDatesInfo/>"));
        }

        [Fact]
        public void CalcTodToFixing_AddsCalendarDaysAndRollsOverThePairsHoliday()
        {
            // Thu 04-Mar plus 4 calendar days is Mon 08-Mar, a USD holiday of the pair, so the
            // result rolls to Tue 09-Mar.
            Assert.Contains("OutputDate>2027-03-09T00:00:00<", Dates("CalcTodToFixing", EurUsd + "<TodaysDate>2027-03-04T00:00:00</TodaysDate><OptDays>4</OptDays><o_PelroRioDatesInfo/>"));
        }

        [Fact]
        public void CalcTodToFixingUsingCSVHolidayCcys_TakesTheListedCurrenciesInsteadOfThePair()
        {
            // Only EUR is listed, so Mon 08-Mar is a working day and the 4 calendar days from Thu
            // 04-Mar stand.
            Assert.Contains("OutputDate>2027-03-08T00:00:00<", Dates("CalcTodToFixingUsingCSVHolidayCcys",
                EurUsd + "<TodaysDate>2027-03-04T00:00:00</TodaysDate><OptDays>4</OptDays><o_PelroRioDatesInfo/><CSVHolidayCcys>EUR</CSVHolidayCcys>"));
        }

        [Fact]
        public void CalcFixingToMaturity_SettlesTheSpotDaysAfterTheFixing()
        {
            // Two spot days from Fri 05-Mar skip the weekend and the USD Monday: Tue 09 is one and
            // Wed 10 is two.
            Assert.Contains("OutputDate>2027-03-10T00:00:00<", Dates("CalcFixingToMaturity", EurUsd + "<FixingDate>2027-03-05T00:00:00</FixingDate><o_PelroRioDatesInfo/>"));
        }

        [Fact]
        public void PelroRioGetMatDays_CountsCalendarDays()
        {
            // 30-Apr to 31-May is 31 calendar days. The USD holiday on the maturity does not
            // change the count.
            Assert.Contains("PelroRioGetMatDaysResult>31<", Dates("PelroRioGetMatDays", "<SpotDate>2027-04-30T00:00:00</SpotDate><MaturityDate>2027-05-31T00:00:00</MaturityDate>"));
        }

        [Fact]
        public void MonthDaysAndDefaultRange_FollowToday()
        {
            // These three results depend on the run date, so the expected text is built from today
            // using the invariant culture's month abbreviations.
            var today = System.DateTime.Today;
            // Days in the current month, the first day of the month as 01-MMM-yyyy, and today as
            // dd-MMM-yyyy.
            Assert.Contains("PelroRioGetMonthDaysResult>" + System.DateTime.DaysInMonth(today.Year, today.Month) + "<", Dates("PelroRioGetMonthDays", ""));
            Assert.Contains("PelroRioSetFromDateResult>01-" + today.ToString("MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture) + "<", Dates("PelroRioSetFromDate", ""));
            Assert.Contains("PelroRioSetToDateResult>" + today.ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture) + "<", Dates("PelroRioSetToDate", ""));
        }

        [Fact]
        public void DatesFindNextAndPreviousWorkingDay_ReadBackTheTextDate()
        {
            // Same dates as the ND service's working-day pair, but read from the dates service's
            // info object.
            Assert.Contains("OutputDate>2027-03-09T00:00:00<", Dates("FindNextWorkingDay", "<InputDate>2027-03-05T00:00:00</InputDate><HolidayCcys>USD</HolidayCcys><o_PelroRioDatesInfo/>"));
            Assert.Contains("OutputDate>2027-03-05T00:00:00<", Dates("FindPreviousWorkingDay", "<InputDate>2027-03-09T00:00:00</InputDate><HolidayCcys>USD</HolidayCcys><o_PelroRioDatesInfo/>"));
        }

        [Fact]
        public void AddWorkingDaysWithSatSundayCheck_CountsSaturdayWhenWeekendsAreNotChecked()
        {
            // EUR has no holidays, so one working day from Fri 05-Mar skips only the weekend, to
            // Mon 08-Mar.
            Assert.Contains("AddWorkingDayResult>08-Mar-2027<", Dates("AddWorkingDay", "<InputDate>2027-03-05T00:00:00</InputDate><HolidayCcysCSV>EUR</HolidayCcysCSV><DaysToAdd>1</DaysToAdd>"));
            // With CheckSatSun false, Saturday counts as a working day, so one day from Fri 05-Mar
            // is Sat 06-Mar.
            Assert.Contains("AddWorkingDaysWithSatSundayCheckResult>06-Mar-2027<", Dates("AddWorkingDaysWithSatSundayCheck",
                "<InputDate>2027-03-05T00:00:00</InputDate><HolidayCcysCSV>EUR</HolidayCcysCSV><DaysToAdd>1</DaysToAdd><CheckSatSun>false</CheckSatSun>"));
        }

        [Fact]
        public void DatesCheckDateForHoliday_NamesTheHolidayAndGivesTheNextWorkingDay()
        {
            // Mon 08-Mar with currency checks on and EUR,USD listed: the USD row supplies the name
            // and currency, and the next working day is Tue 09-Mar.
            var body = Dates("CheckDateForHoliday", "<InputDate/><AdjInputDate>2027-03-08T00:00:00</AdjInputDate><CheckCcyHolidays>Y</CheckCcyHolidays><HolidayCcys>EUR,USD</HolidayCcys>");
            Assert.Contains("HolidayYN>Y<", body);
            Assert.Contains("HolidayName>Test Day<", body);
            Assert.Contains("HolidayCcy>USD<", body);
            Assert.Contains("OutputDate>2027-03-09T00:00:00<", body);
        }

        [Fact]
        public void CalcSpotToFwd_AddsTheForwardDaysAndRollsOverTheHoliday()
        {
            // Tue 02-Mar plus 6 calendar days is Mon 08-Mar, the USD holiday, so the forward date
            // rolls to Tue 09-Mar.
            Assert.Contains("OutputDate>2027-03-09T00:00:00<", Dates("CalcSpotToFwd", EurUsd + "<SpotDate>2027-03-02T00:00:00</SpotDate><ForwardDays>6</ForwardDays><ForwardDate/>"));
        }

        // ---- PelroRioRatesService

        [Fact]
        public void GetFXBidAskRateDetails_GivesTheStandardPairsBidAndAsk()
        {
            // Operation: DBGetFXBidAskRate (its four overloads: GetFXBidAskRateDetails, GetMTMFXBidAskRateDetails, GetFXBidAskRate, GetMTMFXBidAskRate)
            var body = Call("PelroRioRatesService", "IPelroRioRatesService", "http://tempuri.org/", "GetFXBidAskRateDetails",
                EurUsd + "<EnableRateFeedDownTimeCheck>N</EnableRateFeedDownTimeCheck><ActionIfRateStale></ActionIfRateStale><o_PelroRioRatesInfo/>");
            // Bid and ask come from the PAIR_BID_RATE and PAIR_ASK_RATE values seeded for EUR -
            // USD.
            Assert.Contains("BidRate>1.1012<", body);
            Assert.Contains("AskRate>1.1016<", body);
            Assert.Contains("RESULT_BID_ASK>B<", body);
            Assert.Contains("LCY_USD_Position>R<", body);
            // The rate query selects the cross definition by pair code.
            Assert.Contains("CD.Code = 'EUR - USD'", _b.SqlOutput);
        }

        [Fact]
        public void GetFXBidAskRate_TurnsAnUnknownOrderRoundToTheStandardPairsAsk()
        {
            // USD/EUR is the reverse of the seeded EUR - USD. The reply names the stored pair and
            // marks A, yet BidRate still carries that pair's stored bid 1.1012.
            var body = Call("PelroRioRatesService", "IPelroRioRatesService", "http://tempuri.org/", "GetFXBidAskRate", "<Ccy1>USD</Ccy1><Ccy2>EUR</Ccy2><BidRate/>");
            Assert.Contains("RESULT_BID_ASK>A<", body);
            Assert.Contains("RCY_USD_Pair>EUR - USD<", body);
            Assert.Contains("BidRate>1.1012<", body);
        }

        [Fact]
        public void GetMTMFXBidAskRate_ReadsTheMtmRates()
        {
            // With calcMode MTM, the rates are read through the RatesSpotBidAsk_MTM source; the
            // SQL text is checked below.
            var body = Call("PelroRioRatesService", "IPelroRioRatesService", "http://tempuri.org/", "GetMTMFXBidAskRate", EurUsd + "<calcMode>MTM</calcMode><o_PelroRioRatesInfo/>");
            Assert.Contains("BidRate>1.1012<", body);
            // Read once so both assertions inspect the same SQL text.
            var sql = _b.SqlOutput;
            Assert.Contains("RatesSpotBidAsk_MTM", sql);
            Assert.Contains("CD.Code = 'EUR - USD'", sql);
        }

        [Fact]
        public void IsFXRateStale_TakesTheFeedsFlagAndTheDefaultReason()
        {
            // Operation: DBIsFXRateStale
            _b.Rows("RateFeed_Master", "RF_CODE,STALE_YN,RF_Downtime_Reason", "FXSPOT,Y,");
            // The FXSPOT feed row is stale and has a blank reason, so the reply gives a default
            // reason text in its place.
            var body = Call("PelroRioRatesService", "IPelroRioRatesService", "http://tempuri.org/", "IsFXRateStale", "<o_PelroRioRatesInfo/>");
            Assert.Contains("IsFXRateStaleYN>Y<", body);
            Assert.Contains("FXRateDowntimeReason>FX spot rate is STALE", body);
        }

        [Fact]
        public void GetInterestRate_InterpolatesTheCurveAndTurnsItIntoAYield()
        {
            // 4 at 30 days and 5 at 90 give 4.5 at 60; as a yield on the asset's 360 basis: 100 ln(1 + 4.5% x 60/360) / (60/365) = 4.54548.
            _b.Rows("RatesMoney", "Xaxis:int,Yaxis:decimal", "30,4", "90,5");
            var body = Call("PelroRioRatesService", "IPelroRioRatesService", "http://tempuri.org/", "GetInterestRate",
                "<Ccy>EUR</Ccy><Days>60</Days><DepoYN>N</DepoYN><SingleRateYN>Y</SingleRateYN><BidMidAskBMA>M</BidMidAskBMA><RateSetName/><RateSetType/>"
                + "<UseRateSet>N</UseRateSet><DCDDefaultBidMidAskChoice/><DCDInterestRatesBidAskAllowed/><calcMode/>");
            // Only the leading digits are matched, so the tail of the double does not affect the
            // test.
            Assert.Contains("GetInterestRateResult>4.54547", body);
        }

        /// <summary>
        /// Basis 0 falls back to 360: 100 ln(1 + 5% x 90/360) / (90/365) = 100 x 0.0124225 /
        /// 0.246575 = 5.03802.
        /// </summary>
        [Fact]
        public void DepoToYieldPelroRio_FallsBackToBasis360()
        {
            var body = Call("PelroRioRatesService", "IPelroRioRatesService", "http://tempuri.org/", "DepoToYieldPelroRio",
                "<Depo>5</Depo><Tenure>90</Tenure><Basis>0</Basis><o_PelroRioRatesInfo/>");
            Assert.Contains("Return_Yield>5.03802", body);
        }

        [Fact]
        public void GetGLSpotRate_ReadsTheRegulatorySpot()
        {
            // A single regulatory spot row; the reply must hand its rate back unchanged.
            _b.Rows("RatesSpotRegulatory", "RegSpotRate:decimal", "1.2345");
            var body = Call("PelroRioRatesService", "IPelroRioRatesService", "http://tempuri.org/", "GetGLSpotRate",
                "<CurrencyPair>EUR - USD</CurrencyPair><EntityID>3</EntityID><o_PelroRioRatesInfo/>");
            Assert.Contains("GLSpotRate>1.2345<", body);
        }

        // ---- PelroRioPairService and PelroRioAssetService

        private const string PairNs = "http://PelroRio.com/Pair/PelroRioPairService";

        [Fact]
        public void GetPairID_HandsOnThePairsColumn()
        {
            // USD - JPY carries PairID 8 in the constructor's CrossDef rows.
            Assert.Contains("GetPairIDResult>8<", Call("PelroRioPairService", "/IPelroRioPairService", PairNs, "GetPairID", "<PairCode>USD - JPY</PairCode>"));
        }

        [Fact]
        public void GetLeftAndRightAsset_SplitThePairCode()
        {
            // EUR - USD splits around its separator into the left asset EUR and the right asset
            // USD.
            Assert.Contains("GetLeftAssetResult>EUR<", Call("PelroRioPairService", "/IPelroRioPairService", PairNs, "GetLeftAsset", "<Pair>EUR - USD</Pair>"));
            Assert.Contains("GetRightAssetResult>USD<", Call("PelroRioPairService", "/IPelroRioPairService", PairNs, "GetRightAsset", "<Pair>EUR - USD</Pair>"));
        }

        [Fact]
        public void GetExoticTradableYN_ReadsYesAsTrue()
        {
            // The seeded ExoticTradableYN text YES is read as true.
            Assert.Contains("GetExoticTradableYNResult>true<", Call("PelroRioPairService", "/IPelroRioPairService", PairNs, "GetExoticTradableYN", "<PairCode>EUR - USD</PairCode>"));
        }

        [Fact]
        public void GetSpotFactor_IsOneWhenBlank()
        {
            // EUR - USD has a blank SpotFactor, which comes back as 1.
            Assert.Contains("GetSpotFactorResult>1<", Call("PelroRioPairService", "/IPelroRioPairService", PairNs, "GetSpotFactor", "<PairCode>EUR - USD</PairCode>"));
        }

        [Fact]
        public void GetActiveYNPairs_FiltersOnMarketAssetTypeAndActivation()
        {
            // Operations: GetAllPairs (GetActiveYNPairs; the parameterless GetAllPairs passes FX, FX, true down the same path)
            var body = Call("PelroRioPairService", "/IPelroRioPairService", PairNs, "GetActiveYNPairs", "<i_TypeMarket>FX</i_TypeMarket><i_TypeAsset>SPOT</i_TypeAsset><i_ActiveYN>true</i_ActiveYN>");
            // USD - JPY is the only seeded pair with TypeAsset SPOT and ActivationFlag 1. EUR -
            // USD has type FX and flag 0.
            Assert.Contains("PairCode>USD - JPY<", body);
            // The filtered row keeps its seeded SpotFactor of 2.
            Assert.Contains("SpotFactor>2<", body);
        }

        [Fact]
        public void ReadDealsUnderlyingPair_SplitsTheFieldsInOrder()
        {
            // Fourteen space-separated tokens fill the pair fields by position: the first gives
            // Pair_CP, the fifth DC_Pair and the fourteenth AC_LongTermBasis.
            var body = Call("PelroRioPairService", "/IPelroRioPairService", PairNs, "ReadDealsUnderlyingPair", "<I_UnderlyingPair>A B C D E F G H I J K L M N</I_UnderlyingPair>");
            Assert.Contains("Pair_CP>A<", body);
            Assert.Contains("DC_Pair>E<", body);
            Assert.Contains("AC_LongTermBasis>N<", body);
        }

        [Fact]
        public void GetAssetID_HandsOnTheAssetsColumn()
        {
            // EUR has AssetId 14 in the constructor's AssetDef row.
            Assert.Contains("GetAssetIDResult>14<", Call("PelroRioAssetService", "/IPelroRioAssetService", "http://marketservices.example/Asset/PelroRioAssetService",
                "GetAssetID", "<AssetCode>EUR</AssetCode>"));
        }

        // ---- The overloads with the holiday flag and month-end direction, and the day counts.

        [Fact]
        public void DirectionCheckOverloads_LeaveTheMonthOnlyWhenNotPreceding()
        {
            // Thu 29-Apr-2027: spot Mon 03-May leaves April, so direction P goes back to Fri 30-Apr; F keeps 03-May.
            Assert.Contains("OutputDate>2027-04-30T00:00:00<", Dates("CalculateTodayToSpotDateWithHolidayandDirectionCheck",
                EurUsd + "<TodaysDate>2027-04-29T00:00:00</TodaysDate><o_PelroRioDatesInfo/><CheckHolidayYN>Y</CheckHolidayYN><MonthEndDirection>P</MonthEndDirection>"));
            // Tomorrow Fri 30-Apr plus one working day is Mon 03-May. Direction F accepts the move
            // into May.
            Assert.Contains("OutputDate>2027-05-03T00:00:00<", Dates("CalculateTomorrowToSpotDateWithHolidayandDirectionCheck",
                EurUsd + "<TomorrowsDate>2027-04-30T00:00:00</TomorrowsDate><o_PelroRioDatesInfo/><CheckHolidayYN>Y</CheckHolidayYN><MonthEndDirection>F</MonthEndDirection>"));
        }

        [Fact]
        public void DirectionCheckOverloads_StepBackOverWeekendsOnlyWithFlagN()
        {
            // Mon 08-Mar is a USD holiday: with flag N it counts as a working day.
            Assert.Contains("OutputDate>2027-03-08T00:00:00<", Dates("CalculateTodayToYesterdayDateWithHolidayAndDirectionCheck",
                EurUsd + "<TodaysDate>2027-03-09T00:00:00</TodaysDate><o_PelroRioDatesInfo/><CheckHolidayYN>N</CheckHolidayYN><MonthEndDirection>F</MonthEndDirection>"));
            // With flag N, two working days back from Wed 10-Mar are Tue 09 and Mon 08, the USD
            // holiday counting as a day.
            Assert.Contains("OutputDate>2027-03-08T00:00:00<", Dates("CalculateMaturitytoFixingDateWithHolidayandDirectionCheck",
                EurUsd + "<MaturityDate>2027-03-10T00:00:00</MaturityDate><o_PelroRioDatesInfo/><CheckHolidayYN>N</CheckHolidayYN><MonthEndDirection>F</MonthEndDirection>"));
            // With flag N, the working day before yesterday Tue 09-Mar is Mon 08-Mar, where the
            // plain call gives Fri 05-Mar.
            Assert.Contains("OutputDate>2027-03-08T00:00:00<", Dates("CalculateDayBeforeYesterdayDateWithHolidayandDirectionCheck",
                EurUsd + "<YesterdayDate>2027-03-09T00:00:00</YesterdayDate><o_PelroRioDatesInfo/><CheckHolidayYN>N</CheckHolidayYN><MonthEndDirection>F</MonthEndDirection>"));
        }

        [Fact]
        public void FixingFwdAndFixingMatDays_CountCalendarDaysBetweenTheirDates()
        {
            // Plain calendar differences that ignore weekends and holidays: 04-Mar to 09-Mar is 5.
            Assert.Contains("PelroRioGetFixingDaysResult>5<", Dates("PelroRioGetFixingDays", "<TransactionDate>2027-03-04T00:00:00</TransactionDate><FixingDate>2027-03-09T00:00:00</FixingDate>"));
            // 01-Feb to 02-Mar spans February's 28 days plus one, so 29.
            Assert.Contains("PelroRioGetFwdDaysResult>29<", Dates("PelroRioGetFwdDays", "<ValueDate>2027-02-01T00:00:00</ValueDate><MaturityDate>2027-03-02T00:00:00</MaturityDate>"));
            // 08-Mar to 10-Mar is 2, even though 08-Mar is a USD holiday.
            Assert.Contains("PelroRioGetFixingMatDaysResult>2<", Dates("PelroRioGetFixingMatDays", "<FixingDate>2027-03-08T00:00:00</FixingDate><MaturityDate>2027-03-10T00:00:00</MaturityDate>"));
        }

        // ---- PelroRioHolidayService

        [Fact]
        public void CheckCurrencyHoliday_NamesTheCurrencysHoliday()
        {
            // Operation: CheckCurrencyHolidayFromCache
            var usd = Call("PelroRioHolidayService", "IPelroRioHolidayService", "http://tempuri.org/", "CheckCurrencyHoliday",
                "<Ccy1>USD</Ccy1><CurrentDate>2027-03-08T00:00:00</CurrentDate><o_PelroRioHolidayInfo/>");
            // The USD row for Mon 08-Mar answers with its flag and its name.
            Assert.Contains("HolidayYN>Y<", usd);
            Assert.Contains("HolidayName>Test Day<", usd);
            // EUR has no row for that date, so the same day is not a holiday.
            Assert.Contains("HolidayYN>N<", Call("PelroRioHolidayService", "IPelroRioHolidayService", "http://tempuri.org/", "CheckCurrencyHoliday",
                "<Ccy1>EUR</Ccy1><CurrentDate>2027-03-08T00:00:00</CurrentDate><o_PelroRioHolidayInfo/>"));
        }

        [Fact]
        public void HolidayCheckHoliday_LooksThroughTheCurrenciesInGroupsOfFive()
        {
            // USD is sixth in the list, past the first five currencies, and its Mon 08-Mar holiday
            // is still found.
            var body = Call("PelroRioHolidayService", "IPelroRioHolidayService", "http://tempuri.org/", "CheckHoliday",
                "<InputDate>2027-03-08T00:00:00</InputDate><HolidayCcysCSV>AUD,CHF,EUR,GBP,JPY,USD</HolidayCcysCSV>");
            Assert.Contains("HolidayYN>Y<", body);
            Assert.Contains("HolidayCcy>USD<", body);
        }

        [Fact]
        public void GetHolidayCcyPairsAndRefresh_ReadTheWholeCalendar()
        {
            // RefreshCachedHolidays goes through GetHolidayCcyPairs: one path.
            Assert.Contains("GetHolidayCcyPairsResult>Db_Successful<", Call("PelroRioHolidayService", "IPelroRioHolidayService", "http://tempuri.org/", "GetHolidayCcyPairs", ""));
            // The refresh reply is not checked; the call must only succeed.
            Call("PelroRioHolidayService", "IPelroRioHolidayService", "http://tempuri.org/", "RefreshCachedHolidays", "");
            // The calendar read selects currency, date and name without a filter on either.
            Assert.Contains("Select HolidayCcy,HolidayDate,HolidayName from", _b.SqlOutput);
        }

        // ---- Rates: the stale check, the selected asset's rate and the curves.

        [Fact]
        public void GetMTMFXBidAskRateDetails_ChecksTheFeedAndFailsWithoutAnFxSpotRow()
        {
            // Shared by both calls: the downtime check is on and calcMode is MTM.
            const string Body = EurUsd + "<EnableRateFeedDownTimeCheck>Y</EnableRateFeedDownTimeCheck><ActionIfRateStale/><i_calcMode>MTM</i_calcMode><o_PelroRioRatesInfo/>";
            // A stale FXSPOT row with a reason: the rate is still returned, flagged stale.
            _b.Rows("RateFeed_Master", "RF_CODE,STALE_YN,RF_Downtime_Reason", "FXSPOT,Y,Feed down");
            var body = Call("PelroRioRatesService", "IPelroRioRatesService", "http://tempuri.org/", "GetMTMFXBidAskRateDetails", Body);
            Assert.Contains("IsFXRateStaleYN>Y<", body);
            Assert.Contains("BidRate>1.1012<", body);
            Assert.Contains("RatesSpotBidAsk_MTM", _b.SqlOutput);

            // Header only, so RateFeed_Master is now empty. Without an FXSPOT row the same call
            // becomes a 500 fault, so the fixture is called directly.
            _b.Rows("RateFeed_Master", "RF_CODE,STALE_YN,RF_Downtime_Reason");
            var (status, _) = _b.Soap(_b.Address(Part, "PelroRioRatesService"), "IPelroRioRatesService", "GetMTMFXBidAskRateDetails", Body, "http://tempuri.org/");
            Assert.Equal(500, (int)status);
        }

        [Fact]
        public void GetBidAskRateForSeclectedAsset_ReadsTheSpotQuotesAndRejectsABlankBid()
        {
            // Operation: DBGetFXBidAskRateUsingSQL
            const string Body = EurUsd + "<i_calcMode/><I_TypeAsset>SPOT</I_TypeAsset><o_PelroRioRatesInfo/>";
            // CrossDef is reseeded with the columns this query reads, giving spot quotes 1.1011
            // and 1.1017 that differ from the pair rates.
            _b.Rows("CrossDef", "Code,AssetOrder,TypeAsset,ActivationFlag:int,SpotBidQuote,SpotAskQuote", "EUR - USD,STANDARD,SPOT,1,1.1011,1.1017");
            var body = Call("PelroRioRatesService", "IPelroRioRatesService", "http://tempuri.org/", "GetBidAskRateForSeclectedAsset", Body);
            Assert.Contains("BidSpot>1.1011<", body);
            Assert.Contains("AskSpot>1.1017<", body);
            // The query filters the cross definitions on the requested TypeAsset.
            Assert.Contains("CM.TypeAsset = 'SPOT'", _b.SqlOutput);

            // The same row with an empty bid quote turns the call into a 500 fault.
            _b.Rows("CrossDef", "Code,AssetOrder,TypeAsset,ActivationFlag:int,SpotBidQuote,SpotAskQuote", "EUR - USD,STANDARD,SPOT,1,,1.1017");
            var (status, _) = _b.Soap(_b.Address(Part, "PelroRioRatesService"), "IPelroRioRatesService", "GetBidAskRateForSeclectedAsset", Body, "http://tempuri.org/");
            Assert.Equal(500, (int)status);
        }

        [Fact]
        public void Interpolation_ReadsTheYieldCurvesChosenSideAndClampsOutsideIt()
        {
            // A two-point curve: 4 at 30 days and 5 at 90 days.
            _b.Rows("RatesYieldCurve", "Xaxis:int,Yaxis:decimal", "30,4", "90,5");
            // Ask(days) posts Interpolation for EUR with BidMidAskBMA B and no rate set, varying
            // only the day count.
            string Ask(int days) => Call("PelroRioRatesService", "IPelroRioRatesService", "http://tempuri.org/", "Interpolation",
                "<xvalue>" + days + "</xvalue><IType>MR</IType><strCcy1>EUR</strCcy1><strCcy2/><IMethod/><SingleRateYN>N</SingleRateYN><BidMidAskBMA>B</BidMidAskBMA>"
                + "<RateSetName/><RateSetType/><UseRateSet>N</UseRateSet><I_vntEntity_Id>0</I_vntEntity_Id><EnableMultiEntity>N</EnableMultiEntity><calcMode/>");
            // 60 days is halfway between 30 and 90, so the linear value is 4.5.
            Assert.Contains("InterpolationResult>4.5<", Ask(60));
            // Side B makes the curve query read the bid column.
            Assert.Contains("A.YCRateBid as Yaxis", _b.SqlOutput);
            // 10 days lies before the first point, so the result is clamped to that point's 4
            // rather than extrapolated.
            Assert.Contains("InterpolationResult>4<", Ask(10));
        }

        // ---- Pair and Asset lookups

        [Fact]
        public void PairGetters_ReadTheirColumnOfThePairsRow()
        {
            // One family: GetPairCode, GetLongName, GetRateDecimalPlaces, GetPointShift, GetAssetCrossFlag, GetAssetOrder, GetMin/MaxExoticPointsAllowed, GetQuoteType, GetLeft/RightUSDPair, GetBid/AskCalculationMethod, GetActiveYN, GetTypeAsset.
            // Spelled out: GetMinExoticPointsAllowed GetMaxExoticPointsAllowed GetLeftUSDPair GetRightUSDPair GetAskCalculationMethod
            string Pair(string op, string code) => Call("PelroRioPairService", "/IPelroRioPairService", PairNs, op, op == "GetTypeAsset" ? "<i_AssetCode>" + code + "</i_AssetCode>" : "<PairCode>" + code + "</PairCode>");
            // USD - JPY's seeded Bid_Calculation_Method is LB.
            Assert.Contains("GetBidCalculationMethodResult>LB<", Pair("GetBidCalculationMethod", "USD - JPY"));
            // ActivationFlag 1 is read as true.
            Assert.Contains("GetActiveYNResult>true<", Pair("GetActiveYN", "USD - JPY"));
            // GetTypeAsset takes its code as i_AssetCode rather than PairCode, hence the switch in
            // Pair; the seeded type is SPOT.
            Assert.Contains("GetTypeAssetResult>SPOT<", Pair("GetTypeAsset", "USD - JPY"));
            // GBP - USD has no seeded row, so the decimal places come back as 0 rather than a
            // fault.
            Assert.Contains("GetRateDecimalPlacesResult>0<", Pair("GetRateDecimalPlaces", "GBP - USD"));
        }

        [Fact]
        public void PairInitialize_ReadsTheCrossDefinitions()
        {
            // The operation name is lower case; the call takes no parameters.
            Call("PelroRioPairService", "/IPelroRioPairService", PairNs, "initialize", "");
            // The cross-definition read includes FX_Spot_Factor under the SpotFactor alias.
            Assert.Contains("FX_Spot_Factor SpotFactor, ActivationFlag", _b.SqlOutput);
        }

        private const string AssetNs = "http://marketservices.example/Asset/PelroRioAssetService";
        /// <summary>
        /// Full AssetDef column list shared by the asset tests. Typed columns carry a suffix as in
        /// the other seeded tables, and the two year bases are left as text.
        /// </summary>
        private const string AssetHeader = "AssetId:int,AssetCode,LongName,QuotedAgainst,DecimalAmount:int,DecimalRate:int,YearBasisShortTerm,YearBasisLongTerm,SettlementCutOff,"
            + "SettlementMode,AlternateIdentifierAlias,TypeMarket,TypeAsset,CategoryRisk,ActivationFlag:int,LotSize:decimal,Unit:decimal,RateInterpolationBasis,Misc1";

        /// <summary>
        /// Posts to the asset service with its slashed contract and AssetNs.
        /// </summary>
        private string Asset(string operation, string body) => Call("PelroRioAssetService", "/IPelroRioAssetService", AssetNs, operation, body);

        [Fact]
        public void AssetGetters_ReadTheirColumnWithTheirConversion()
        {
            // One family: GetLongName, GetAlternateAlias, GetQuotedAgainst, GetShort/LongTermBasis, GetAmt/IntRateDecimalPlaces, GetSettlementCutOff, GetTypeAsset, GetTypeMarket, GetActivationFlag, GetLotSize, GetUnit, GetCategoryRisk, GetAssetCategory.
            // Spelled out: GetAmtDecimalPlaces GetIntRateDecimalPlaces GetShortTermBasis GetLongTermBasis (the long-term basis takes a strict integer conversion)
            _b.Rows("AssetDef", AssetHeader, "14,EUR,Euro,USD,2,4,360.6,365,15:00,CLS,EURO,FX,SPOT,LOW,1,1000,1,,G10");
            // The short-term basis text 360.6 comes back rounded to 361.
            Assert.Contains("GetShortTermBasisResult>361<", Asset("GetShortTermBasis", "<AssetCode>EUR</AssetCode>"));
            // The long-term basis 365 is already whole.
            Assert.Contains("GetLongTermBasisResult>365<", Asset("GetLongTermBasis", "<AssetCode>EUR</AssetCode>"));
            // ActivationFlag 1 is read as true.
            Assert.Contains("GetActivationFlagResult>true<", Asset("GetActivationFlag", "<AssetCode>EUR</AssetCode>"));
            // The asset category comes from the last column, Misc1, which holds G10.
            Assert.Contains("GetAssetCategoryResult>G10<", Asset("GetAssetCategory", "<AssetCode>EUR</AssetCode>"));
            // XAU has no row, so the lot size comes back as 0.
            Assert.Contains("GetLotSizeResult>0<", Asset("GetLotSize", "<AssetCode>XAU</AssetCode>"));
        }

        [Fact]
        public void GetAssetInfo_TakesAnAssetWhoseOptionalColumnsAreEmpty()
        {
            // The CHF row leaves the cutoff, settlement mode, alias, risk category, lot size,
            // unit, interpolation basis and Misc1 empty.
            _b.Rows("AssetDef", AssetHeader, "16,CHF,Franc,USD,2,4,360,365,,,,FX,SPOT,,1,,,,");
            var info = Asset("GetAssetInfo", "<AssetCode>CHF</AssetCode>");
            Assert.Contains("AssetCode>CHF<", info);
            // An empty LotSize becomes 0 instead of failing the whole record.
            Assert.Contains("LotSize>0<", info);
        }

        [Fact]
        public void GetAssetInfoAndGetAllAssets_FillTheWholeRecord()
        {
            // Two rows, so GetAssetInfo must pick the EUR row by code rather than take the first
            // one.
            _b.Rows("AssetDef", AssetHeader, "15,GBP,Sterling,USD,2,4,365,365,15:00,CLS,CABLE,FX,FWD,LOW,1,1000,1,,G10", "14,EUR,Euro,USD,2,4,360,365,15:00,CLS,EURO,FX,SPOT,LOW,1,1000,1,,G10");
            var info = Asset("GetAssetInfo", "<AssetCode>EUR</AssetCode>");
            // ExchangeName is filled from the SettlementMode column, CLS.
            Assert.Contains("ExchangeName>CLS<", info);
            Assert.Contains("ShortTermBasis>360<", info);
            // EUR is FX, SPOT and active, so it matches this filter; its EURO alias appears as
            // AlternateAlias.
            var all = Asset("GetAllAssets", "<TypeMarket>FX</TypeMarket><TypeAsset>SPOT</TypeAsset><ActiveYN>true</ActiveYN>");
            Assert.Contains("AssetCode>EUR<", all);
            Assert.Contains("AlternateAlias>EURO<", all);
        }
    }
}
