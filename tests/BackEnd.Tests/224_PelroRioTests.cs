/*
 * Tests the 224_PelroRio schedule-generation service end to end over SOAP, using the shared
 * BackEndFixture. Each test first gives the fixture the rows that named database queries return,
 * such as holiday dates, weekend flags or stored schedules. It then calls one operation with an
 * XML parameter fragment and searches the response body for the expected result text. Some tests
 * also search the fixture's SqlOutput for query names or parameter values. Many calendars below
 * make Wednesday 09-Dec-2026 the only holiday, so expected dates can be checked by hand against
 * December 2026, whose 7th is a Monday.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>224_PelroRio (schedule generation), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class ScheduleGenerationTests
    {
        /// <summary>
        /// The fixture's Address combines this with the service name to build the endpoint for
        /// every call.
        /// </summary>
        private const string Part = "224_PelroRio";
        /// <summary>
        /// Without IClassFixture on the class, xUnit can only supply this through the "BackEnd"
        /// collection, so every test class in that collection shares one instance, and those tests
        /// never run in parallel.
        /// </summary>
        private readonly BackEndFixture _b;

        public ScheduleGenerationTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Posts one operation of the IScheduleGeneration contract with the raw parameter XML and
        /// fails on any status other than 200, using the response body as the failure message. It
        /// returns that body so callers can check it as text.
        /// </summary>
        private string Call(string operation, string parameters)
        {
            var (status, body) = _b.Soap(_b.Address(Part, "ScheduleGeneration"), "IScheduleGeneration", operation, parameters);
            Assert.True(200 == (int)status, body);
            return body;
        }

        [Fact]
        public void GetNumberOfBusinessDays_SkipsTheHolidaysAndWeekendsOfTheCurrencies()
        {
            // The first string names the columns and each later string is one row, so the only
            // holiday returned is Wednesday 09-Dec.
            _b.Rows("GetAllHolidaysBetweenGivenDates", "HolidayDate:datetime", "2026-12-09");
            // The flags fill MON to SUN in order, so only Saturday and Sunday are weekend days.
            _b.Rows("GetFixedHolidayDetails", "MON:int,TUE:int,WED:int,THU:int,FRI:int,SAT:int,SUN:int", "0,0,0,0,0,1,1");

            var body = Call("GetNumberOfBusinessDays", "<startDate>2026-12-07</startDate><endDate>2026-12-14</endDate><holidayCurrencyCsv>USD,EUR</holidayCurrencyCsv>");

            // From Monday 07-Dec to Monday 14-Dec the business days are 07, 08, 10, 11 and 14. A
            // result of 3 means only 08, 10 and 11 are counted, the days strictly between the two
            // dates.
            Assert.Contains("<GetNumberOfBusinessDaysResult>3</GetNumberOfBusinessDaysResult>", body);
            // The holiday query must appear in the SQL log, which shows the calendar was read.
            Assert.Contains("GetAllHolidaysBetweenGivenDates", _b.SqlOutput);
        }

        [Fact]
        public void GetNumberOfBusinessDays_IsZeroWhenTheEndComesFirst()
        {
            var body = Call("GetNumberOfBusinessDays", "<startDate>2026-12-14</startDate><endDate>2026-12-07</endDate><holidayCurrencyCsv>USD</holidayCurrencyCsv>");

            // A reversed range gives 0, not a negative count.
            Assert.Contains("<GetNumberOfBusinessDaysResult>0</GetNumberOfBusinessDaysResult>", body);
        }
        // Holidays and weekends of a currency the cached-table path (GetHolidayFromDB/GetWeekendFromDB) reads.
        private void Calendar(string holiday, string weekend)
        {
            _b.Rows("GetHolidayFromDB", "HolidayDate:datetime", holiday);
            // An all-zero weekend string means no weekend days on this path.
            _b.Rows("GetWeekendFromDB", "MON:int,TUE:int,WED:int,THU:int,FRI:int,SAT:int,SUN:int", weekend);
        }

        // Holidays and weekends of the uncached path (GetAllHolidaysBetweenGivenDatesv2/GetFixedHolidayDetails).
        private void FixedCalendar(params string[] holidays)
        {
            // Puts the header before any holiday strings, so a call with no arguments supplies an
            // empty holiday table.
            _b.Rows("GetAllHolidaysBetweenGivenDatesv2", new[] { "HolidayDate:datetime" }.Concat(holidays).ToArray());
            // The weekend is always Saturday and Sunday, whatever holidays are passed in.
            _b.Rows("GetFixedHolidayDetails", "MON:int,TUE:int,WED:int,THU:int,FRI:int,SAT:int,SUN:int", "0,0,0,0,0,1,1");
        }

        // No holiday and no weekend for the date-by-date checks (GetHolidayDetails, getholold/getwendold).
        private void NoDayChecks()
        {
            _b.Rows("GetCurrencyHolidayDetails", "HolidayDate:datetime");
            _b.Rows("GetCurrencyFixedWeekEndHolidays", "WeekdayFlag:int", "0");
            _b.Rows("Get_HolidayCcyDetails", "HolidayDate:datetime");
            // The header has no rows, so no weekday counts as weekend.
            _b.Rows("Get_CcyWeekendDetails", "Day");
        }

        /// <summary>
        /// Builds the element that wraps an operation's return value, for example
        /// Result("GetTPlus2Date", "10-Dec-2026") gives
        /// &lt;GetTPlus2DateResult&gt;10-Dec-2026&lt;/GetTPlus2DateResult&gt;.
        /// </summary>
        private static string Result(string operation, string value) => "<" + operation + "Result>" + value + "</" + operation + "Result>";

        [Fact]
        public void TPlusDates_StepOverHolidaysAndWeekends()
        {
            Calendar("2026-12-09", "0,0,0,0,0,1,1");
            // From Monday 07-Dec, T+1 is Tuesday 08. Wednesday 09 is the holiday, so T+2 lands on
            // Thursday 10. Dates come back as dd-MMM-yyyy.
            Assert.Contains(Result("GetTPlus2Date", "10-Dec-2026"), Call("GetTPlus2Date", "<strDate>2026-12-07</strDate><HolCcy>TPA</HolCcy>"));
            // From Thursday 10-Dec: Friday 11, then over the weekend to Monday 14, then Tuesday
            // 15.
            Assert.Contains(Result("GetTPlus3Date", "15-Dec-2026"), Call("GetTPlus3Date", "<strDate>2026-12-10</strDate><HolCcy>TPB</HolCcy>"));
        }

        [Fact]
        public void GetSpotDateForGivenPair_AddsTheLagInBusinessDays()
        {
            Calendar("2026-12-09", "0,0,0,0,0,1,1");
            // settAddj carries the lag and the currency separated by ';'. One business day after
            // Friday 11-Dec skips the weekend to Monday 14-Dec, and this operation answers in
            // MM/dd/yyyy form.
            Assert.Contains("12/14/2026", Call("GetSpotDateForGivenPair", "<strDate>2026-12-11</strDate><settAddj>1;SPA</settAddj>"));
        }

        [Fact]
        public void GetEffectiveDateForFloatFloatSwap_IsTheTradeDateWithoutASecondIndex()
        {
            // With floatingIndex2 empty, the expected answer is Friday 11-Dec, the trade date
            // unchanged.
            Assert.Contains("12/11/2026", Call("GetEffectiveDateForFloatFloatSwap", "<strTradeDate>2026-12-11</strTradeDate><floatingIndex1>LIBOR3M</floatingIndex1><floatingIndex2></floatingIndex2>"));
        }

        [Fact]
        public void UnadjustedTenors_AddTheTenorToTheDate()
        {
            // No holidays or weekend days are set, so each result below is plain calendar
            // arithmetic.
            NoDayChecks();
            Assert.Contains(Result("GetMaturityDateForTenor", "14-Dec-2026"), Call("GetMaturityDateForTenor", "<StartDate>2026-12-07</StartDate><SoftTenorCode>1W</SoftTenorCode><HolidayCurrencyCsv>USD</HolidayCurrencyCsv>"));
            // 15-Feb-2026 is a Sunday, yet FOLLOWING keeps it because no weekend is set. Compare
            // the 16-Feb result of the ...New test, which has a Saturday–Sunday weekend.
            Assert.Contains(Result("GetMaturityDateForTenorBasedOnConventions", "15-Feb-2026"), Call("GetMaturityDateForTenorBasedOnConventions", "<StartDate>2026-01-15</StartDate><SoftTenorCode>1M</SoftTenorCode><HolidayCurrencyCsv>USD</HolidayCurrencyCsv><dateCalculationConvention>FOLLOWING</dateCalculationConvention>"));
            Assert.Contains(Result("GetMaturityForGivenTenor", "15-Apr-2026"), Call("GetMaturityForGivenTenor", "<strInputDate>2026-01-15</strInputDate><tenor>3M</tenor><holidayCcy>USD</holidayCcy>"));
            // With nothing to adjust around, Monday 07-Dec comes back unchanged in MM/dd/yyyy
            // form.
            Assert.Contains("12/07/2026", Call("GetAdjustedMaturity", "<strInputDate>2026-12-07</strInputDate><holidayCcy>USD</holidayCcy>"));
            // A tenor of -2 steps back two days from Wednesday 09-Dec, which is not a holiday
            // here, to Monday 07-Dec.
            Assert.Contains(Result("GetMaturityDateForNegativeTenor", "07-Dec-2026"), Call("GetMaturityDateForNegativeTenor", "<strInputDate>2026-12-09</strInputDate><strTenor>-2</strTenor><holidayCcy>USD</holidayCcy>"));
        }

        [Fact]
        public void GetMaturityDateUsingBusinessDays_CountsOnlyBusinessDays()
        {
            FixedCalendar("2026-12-09");
            // Three business days after Monday 07-Dec, skipping Wednesday 09, are 08, 10 and 11.
            Assert.Contains(Result("GetMaturityDateUsingBusinessDays", "11-Dec-2026"), Call("GetMaturityDateUsingBusinessDays", "<StartDate>2026-12-07</StartDate><SoftTenorCode>3</SoftTenorCode><HolidayCurrencyCsv>USD</HolidayCurrencyCsv>"));
        }

        [Fact]
        public void GetMaturityDateUsingBusinessDaysNew_UsesTheIntersectedHolidays()
        {
            FixedCalendar();
            // The v2 query returns no holidays, so the 09-Dec holiday can come only from the
            // intersected query. Two days after 07-Dec then run 08 and 10.
            _b.Rows("GetIntersectedHolidayFromDB", "HolidayDate:datetime", "2026-12-09");
            Assert.Contains(Result("GetMaturityDateUsingBusinessDaysNew", "10-Dec-2026"), Call("GetMaturityDateUsingBusinessDaysNew", "<startDate>2026-12-07</startDate><SoftTenorCode>2</SoftTenorCode><holidayCurrencyCsv>USD,EUR</holidayCurrencyCsv><IntersectionHolidayYN>Y</IntersectionHolidayYN>"));
        }

        [Fact]
        public void GetMaturityDateUsingBusinessDaysNew_AsksForTheIntersectedHolidaysFromTheStartToTheMaturity()
        {
            // 07-Dec-2026 + 3M = 07-Mar-2027: the window runs from 30 days before the start to 30 days after the maturity.
            FixedCalendar();
            _b.Rows("GetIntersectedHolidayFromDB", "HolidayDate:datetime", "2026-12-09");
            Call("GetMaturityDateUsingBusinessDaysNew", "<startDate>2026-12-07</startDate><SoftTenorCode>3M</SoftTenorCode><holidayCurrencyCsv>USD,EUR</holidayCurrencyCsv><IntersectionHolidayYN>Y</IntersectionHolidayYN>");
            // The window bounds reach the SQL log as @Date and @Enddate, written in dd-MMM-yyyy
            // form.
            Assert.Contains("@Date=07-Nov-2026", _b.SqlOutput);
            Assert.Contains("@Enddate=06-Apr-2027", _b.SqlOutput);
        }

        [Fact]
        public void GetMaturityDateForTenorBasedOnConventionsNew_FollowsOffAWeekend()
        {
            Calendar("2026-12-09", "0,0,0,0,0,1,1");
            // 15-Jan plus 1M is Sunday 15-Feb. With Saturday and Sunday flagged as weekend,
            // FOLLOWING moves it to Monday 16-Feb.
            Assert.Contains(Result("GetMaturityDateForTenorBasedOnConventionsNew", "16-Feb-2026"), Call("GetMaturityDateForTenorBasedOnConventionsNew", "<StartDate>2026-01-15</StartDate><SoftTenorCode>1M</SoftTenorCode><FixingHolidayCurrencyCsv>CNA</FixingHolidayCurrencyCsv><SettHolidayCurrencyCSV>CNA</SettHolidayCurrencyCSV><dateCalculationConvention>FOLLOWING</dateCalculationConvention><IntersectionHolidayYN>N</IntersectionHolidayYN>"));
        }

        [Fact]
        public void GetFinancialDates_DerivesTheExpiryBackFromTheMaturity()
        {
            // The all-zero weekend flags and a December holiday leave every February day a
            // business day.
            Calendar("2026-12-09", "0,0,0,0,0,0,0");
            var body = Call("GetFinancialDates", "<StrikeDate>2026-01-15</StrikeDate><IssueDate>2026-01-15</IssueDate><Tenor>1M</Tenor><Paymentshifter>2D</Paymentshifter><CalculationMethod>PAYMENT</CalculationMethod><ExpiryDate></ExpiryDate><MaturityDate></MaturityDate><CalculatedExpiryDate></CalculatedExpiryDate><CalculatedMaturityDate></CalculatedMaturityDate><FixingHolidays>FDA</FixingHolidays><PaymentHolidays>FDA</PaymentHolidays><Convention>FOLLOWING</Convention><IntersectionHolidayFlag>N</IntersectionHolidayFlag>");
            // 15-Jan plus 1M gives 15-Feb, and the 2D payment shift puts the two earlier values
            // two days before it, on 13-Feb. All four dates come back as one comma-separated
            // string.
            Assert.Contains(Result("GetFinancialDates", "13-Feb-2026,13-Feb-2026,15-Feb-2026,15-Feb-2026"), body);
        }

        [Fact]
        public void GetNumberOfBusinessDaysV2_CountsTheBusinessDaysAfterTheStart()
        {
            _b.Rows("GetAllHolidaysBetweenGivenDates", "HolidayDate:datetime", "2026-12-09");
            _b.Rows("GetFixedHolidayDetails", "MON:int,TUE:int,WED:int,THU:int,FRI:int,SAT:int,SUN:int", "0,0,0,0,0,1,1");
            // Counting after the start and including the end, 08, 10, 11 and Monday 14 give 4.
            // That is one more than GetNumberOfBusinessDays, which counts only the days strictly
            // between.
            Assert.Contains(Result("GetNumberOfBusinessDaysV2", "4"), Call("GetNumberOfBusinessDaysV2", "<startDate>2026-12-07</startDate><endDate>2026-12-14</endDate><holidayCurrencyCsv>USD</holidayCurrencyCsv>"));
        }

        [Fact]
        public void OffsetDates_StepOverTheHolidays()
        {
            FixedCalendar("2026-12-09");
            // addSub 1 moves forward: two business days after Monday 07-Dec, skipping Wednesday
            // 09, is Thursday 10-Dec, shown here as MM/dd/yyyy.
            Assert.Contains("12/10/2026", Call("GetAssumedDate", "<startDay>2026-12-07</startDay><days>2</days><addSub>1</addSub><holidayCurrencyInvestment>USD</holidayCurrencyInvestment><holidayCurrencySettlement>EUR</holidayCurrencySettlement>"));
            Assert.Contains(Result("GetSettlementDateForFirstFixing", "10-Dec-2026"), Call("GetSettlementDateForFirstFixing", "<startDate>2026-12-07</startDate><offset>2</offset><offsetccy>USD</offsetccy><settlementCcy>EUR</settlementCcy>"));
            // This operation takes no currency, and its offset of 3 from 07-Dec reaches the same
            // 10-Dec.
            Assert.Contains(Result("GetSpotDateFromOffset", "10-Dec-2026"), Call("GetSpotDateFromOffset", "<startDate>2026-12-07</startDate><offset>3</offset>"));
        }

        [Fact]
        public void GetDCFForUCP_DividesTheDaysByTheConventionYear()
        {
            // 15-Jan to 15-Apr-2026 is 16 + 28 + 31 + 15 = 90 actual days, and 90 / 360 = 0.25.
            Assert.Contains(Result("GetDCFForUCP", "0.25"), Call("GetDCFForUCP", "<strFromDate>2026-01-15</strFromDate><strToDate>2026-04-15</strToDate><strConvention>ACT/360</strConvention><strFixingFreq>MONTHLY</strFixingFreq><strFixingFreqUserDef>0</strFixingFreqUserDef><settlementDate></settlementDate><strEndDate></strEndDate>"));
        }

        [Fact]
        public void GetDCFForUCP_DividesEachYearsPartByThatYearsLength()
        {
            // 01-Jul-2027 to 01-Jul-2028: 183 days of 2027's 365, then 183 days of leap 2028's 366.
            string Dcf(string convention) => Call("GetDCFForUCP", "<strFromDate>2027-07-01</strFromDate><strToDate>2028-07-01</strToDate><strConvention>" + convention
                + "</strConvention><strFixingFreq>MONTHLY</strFixingFreq><strFixingFreqUserDef>0</strFixingFreqUserDef><settlementDate></settlementDate><strEndDate></strEndDate>");
            // 183/365 + 183/366 = 0.50137 + 0.5 = 1.00137, compared rounded to four places.
            // Likewise 179/365 + 181/366 = 0.984947 appears as 0.9849.
            Assert.Contains(Result("GetDCFForUCP", "1.0014"), Dcf("ACT/ACT"));
            // 30/ACT: 179 thirty-day-basis days over 365, then 181 over 366.
            Assert.Contains(Result("GetDCFForUCP", "0.9849"), Dcf("30/ACT"));
        }

        [Fact]
        public void GetDCFForUCP_30EIsdaCountsAMonthEndStartAsThe30th()
        {
            // 28-Feb-2027 is February's last day, so it counts as the 30th: six 30-day months to 31-Aug (also the 30th) are 0.5.
            Assert.Contains(Result("GetDCFForUCP", "0.5"), Call("GetDCFForUCP", "<strFromDate>2027-02-28</strFromDate><strToDate>2027-08-31</strToDate><strConvention>30E/360(ISDA)</strConvention>"
                + "<strFixingFreq>MONTHLY</strFixingFreq><strFixingFreqUserDef>0</strFixingFreqUserDef><settlementDate></settlementDate><strEndDate></strEndDate>"));
        }

        [Fact]
        public void SmallJobs_ResetAndSettlementsAndFixingsCount()
        {
            // Resetting the cached dictionaries for a currency answers true.
            Assert.Contains(Result("resetStaticDictionaries", "true"), Call("resetStaticDictionaries", "<ccy>USD</ccy>"));
            // A one-field scheduleCSV of "x" gives a nil result, i:nil="true", with status 200
            // rather than an error status.
            Assert.Contains("<GetNoOfSettlementsAndFixingsResult i:nil=\"true\"", Call("GetNoOfSettlementsAndFixings", "<scheduleCSVSettlementAndFixing>x</scheduleCSVSettlementAndFixing>"));
        }

        // A monthly schedule of three periods, fixing and paying on the period end, on a calendar with no holidays.
        private const string Schedule = "<scheduleCSV>15-Jan-2026;15-Apr-2026;15-Apr-2026;;;MONTHLY;0;MONTHLY;0;SGA;SGA;SGA;0;0;NNNNNNNNNNN;ACT/360</scheduleCSV>";

        private void ScheduleCalendar()
        {
            // The cached path gets no weekend and a single holiday in 2020, far before the
            // schedule. The uncached path gets no holidays and a Saturday–Sunday weekend.
            Calendar("2020-01-01", "0,0,0,0,0,0,0");
            FixedCalendar();
        }

        [Fact]
        public void GenerateScheduleFromCSV_GivesOnePeriodAMonth()
        {
            ScheduleCalendar();
            var body = Call("GenerateScheduleFromCSV", Schedule);
            // 15-Mar-2026 is a Sunday, yet it appears as a period date.
            Assert.Contains("15-Mar-2026</", body);
            // Counts closing ScheduleText tags, with or without a namespace prefix: one for each
            // monthly period from 15-Jan to 15-Apr.
            Assert.Equal(3, Regex.Matches(body, "</[a-z0-9]*:?ScheduleText>").Count);
            // 19 fields (three empty ones after the day count): no spotting fields, so the whole schedule.
            body = Call("GenerateScheduleFromCSV", Schedule.Replace("ACT/360<", "ACT/360;;;<"));
            // Three empty fields appended to the sixteen still produce the same three periods.
            Assert.Equal(3, Regex.Matches(body, "</[a-z0-9]*:?ScheduleText>").Count);
        }

        [Fact]
        public void ScheduleCounts_CountThePeriods()
        {
            ScheduleCalendar();
            // One accrual, one fixing and one settlement for each monthly period.
            Assert.Contains(Result("GetNoOfAccruals", "3"), Call("GetNoOfAccruals", Schedule));
            Assert.Contains(Result("GetNoOfFixing", "3"), Call("GetNoOfFixing", Schedule));
            Assert.Contains(Result("GetNoOfSettlements", "3"), Call("GetNoOfSettlements", Schedule));
            // 0.0778 is 28/360, the 15-Feb to 15-Mar period, so fixingPeriod 1 selects the second
            // period.
            Assert.Contains(Result("GetDayCountFraction", "0.0778"), Call("GetDayCountFraction", Schedule + "<fixingPeriod>1</fixingPeriod>"));
        }

        [Fact]
        public void ScheduleDays_AreCountedFromTheStartOrTradeDate()
        {
            ScheduleCalendar();
            // Offset 2 yields 15-Mar-2026, the second of the fixing dates 15-Feb, 15-Mar and
            // 15-Apr.
            Assert.Contains(Result("GetDateFromOffset", "15-Mar-2026"), Call("GetDateFromOffset", Schedule + "<fixingOrSettlement>FIXING</fixingOrSettlement><offset>2</offset>"));
            // Each figure is two fewer than the calendar days from 15-Jan to each period end,
            // which are 31, 59 and 90.
            Assert.Contains(Result("GetActualDaysFromCSV", "29,57,88"), Call("GetActualDaysFromCSV", Schedule));
            // Counted from the trade date, 25-Jan, there are 21 days to 15-Feb, 49 to 15-Mar and
            // 80 to 15-Apr.
            Assert.Contains(Result("GetActualFixingDaysFromTradeDateAndCSV", "21,49,80"), Call("GetActualFixingDaysFromTradeDateAndCSV", Schedule + "<TradeDate>2026-01-25</TradeDate>"));
            // These match the Monday-to-Friday days from Thursday 15-Jan up to, but not including,
            // each fixing date: 22, 42 and 64.
            Assert.Contains(Result("GetFixingDaysOffsetCSV", "22,42,64"), Call("GetFixingDaysOffsetCSV", Schedule));
        }
        [Fact]
        public void GenerateScheduleFromMultipleCSV_GivesTheRowsOfASingleSchedule()
        {
            ScheduleCalendar();
            // The multiple-schedule operation, given one scheduleCSV, returns the same three
            // periods as MultipleScheduleText elements.
            var body = Call("GenerateScheduleFromMultipleCSV", Schedule);
            Assert.Contains("15-Mar-2026</", body);
            Assert.Equal(3, Regex.Matches(body, "</[a-z0-9]*:?MultipleScheduleText>").Count);
        }

        [Fact]
        public void FixingDaysOffsets_FromTheDatabaseAndFromXml()
        {
            FixedCalendar();
            // Only two stored rows are supplied, so only two offsets are expected, with the dates
            // given as dd-MMM-yyyy strings.
            _b.Rows("usp_FetchScheduleForOffsets", "FixingDate,SettlementDate", "15-Feb-2026,17-Feb-2026", "15-Mar-2026,17-Mar-2026");
            // Trade date 15-Jan with fixing dates 15-Feb and 15-Mar gives the same 22 and 42 as
            // the schedule built from the CSV.
            Assert.Contains(Result("GetFixingDaysOffsetCSV_DB", "22,42"), Call("GetFixingDaysOffsetCSV_DB", "<NotemasterID>1</NotemasterID><scheduleCode>A</scheduleCode><strTradeDate>2026-01-15</strTradeDate><holidayCSV>USD</holidayCSV>"));
            // One Table row with every date set to the fixing date and the schedule code A that
            // the call passes as scheduleCode.
            string row(string fixing) => "<Table><PS_Fixing_Date>" + fixing + "</PS_Fixing_Date><PS_Settlement_Date>" + fixing + "</PS_Settlement_Date><PS_TSM_Code>A</PS_TSM_Code><PS_Accrual_EndDate>" + fixing + "</PS_Accrual_EndDate><PS_Accrual_StartDate>" + fixing + "</PS_Accrual_StartDate></Table>";
            // Escapes the DataSet markup so it travels as text inside the XML parameter, not as
            // child elements of it.
            string xml = System.Security.SecurityElement.Escape("<NewDataSet>" + row("15-Feb-2026") + row("15-Mar-2026") + "</NewDataSet>");
            Assert.Contains(Result("GetFixingDaysOffsetCSV_XML", "22,42"), Call("GetFixingDaysOffsetCSV_XML", "<XML>" + xml + "</XML><scheduleCode>A</scheduleCode><strTradeDate>2026-01-15</strTradeDate><holidayCSV>USD</holidayCSV>"));
        }
    }
}
