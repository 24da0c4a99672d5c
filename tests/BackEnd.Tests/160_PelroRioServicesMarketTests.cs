using Xunit;

namespace BackEnd.Tests
{
    /// <summary>160_PelroRioServicesMarket, as the host hosts it: the date services over the holiday calendar.</summary>
    [Collection("BackEnd")]
    public class MarketTests
    {
        private const string Part = "160_PelroRioServicesMarket";
        // The contracts name a namespace without a trailing slash, so the SOAP action has one between it and the contract.
        private const string NDNs = "http://PelroRio.com/NDDates/FinIQNDDatesService";
        private const string DatesNs = "http://PelroRio.com/Dates/PelroRioDatesService";
        private readonly BackEndFixture _b;

        public MarketTests(BackEndFixture b)
        {
            _b = b;
            _b.Rows("HolidayCalendar", "HolidayCcy,HolidayDate:datetime,HolidayName",
                "USD,2027-03-08,Test Day", "USD,2027-05-31,Memorial Day");
        }

        [Fact]
        public void HostOpensTheServicesOfThePart()
        {
            foreach (var service in new[] { "PelroRioDatesService", "FinIQNDDatesService", "PelroRioAssetService", "PelroRioRatesService", "PelroRioPairService" })
                Assert.Contains(_b.Address(Part, service), _b.HostOutput);
        }

        [Fact]
        public void AddWorkingDay_SkipsTheWeekendAndTheCurrencysHolidays()
        {
            var (status, body) = _b.Soap(_b.Address(Part, "FinIQNDDatesService"), "/IFinIQNDDatesService", "AddWorkingDay",
                "<InputDate>2027-03-05T00:00:00</InputDate><HolidayCcysCSV>USD</HolidayCcysCSV><DaysToAdd>1</DaysToAdd>", NDNs);
            Assert.True(200 == (int)status, body);
            Assert.Contains("AddWorkingDayResult>09-Mar-2027<", body);
            Assert.Contains("HolidayCalendar", _b.SqlOutput);

            var (_, otherCcy) = _b.Soap(_b.Address(Part, "FinIQNDDatesService"), "/IFinIQNDDatesService", "AddWorkingDay",
                "<InputDate>2027-03-05T00:00:00</InputDate><HolidayCcysCSV>EUR</HolidayCcysCSV><DaysToAdd>1</DaysToAdd>", NDNs);
            Assert.Contains("AddWorkingDayResult>08-Mar-2027<", otherCcy);
        }

        [Fact]
        public void CalcAllBusinessDates_KeepsTheMaturityInItsMonthAndFixesBeforeIt()
        {
            // Spot 30-Apr-2027 (T+2 from Wed 28-Apr); 1M gives Sun 30-May, Mon 31-May is a USD holiday,
            // so the maturity goes back to Fri 28-May instead of into June; fixing two working days before.
            var (status, body) = _b.Soap(_b.Address(Part, "FinIQNDDatesService"), "/IFinIQNDDatesService", "CalculateAllBusinessDates",
                "<TradeDate>2027-04-28T00:00:00</TradeDate><DealPair>USD - INR</DealPair><Tenor>1M</Tenor><ValueDays>2</ValueDays>"
                + "<o_FinIQNDDatesInfo/><CSVCcysFixingHoliday>USD</CSVCcysFixingHoliday><CSVCcysSettlementHoliday>USD</CSVCcysSettlementHoliday><FixingDays>2</FixingDays>", NDNs);
            Assert.True(200 == (int)status, body);
            Assert.Contains("SpotDate>2027-04-30T00:00:00<", body);
            Assert.Contains("MaturityDate>2027-05-28T00:00:00<", body);
            Assert.Contains("FixingDate>2027-05-26T00:00:00<", body);
        }

        [Fact]
        public void CalcTodToSpot_IsTwoWorkingDaysButOneForUsdCad()
        {
            var (status, body) = _b.Soap(_b.Address(Part, "PelroRioDatesService"), "/IPelroRioDatesService", "CalculateTodayToSpotDate",
                "<Ccy1>EUR</Ccy1><Ccy2>USD</Ccy2><TodaysDate>2027-03-04T00:00:00</TodaysDate><o_PelroRioDatesInfo/>", DatesNs);
            Assert.True(200 == (int)status, body);
            Assert.Contains("OutputDate>2027-03-09T00:00:00<", body);

            var (_, cad) = _b.Soap(_b.Address(Part, "PelroRioDatesService"), "/IPelroRioDatesService", "CalculateTodayToSpotDate",
                "<Ccy1>USD</Ccy1><Ccy2>CAD</Ccy2><TodaysDate>2027-03-04T00:00:00</TodaysDate><o_PelroRioDatesInfo/>", DatesNs);
            Assert.Contains("OutputDate>2027-03-05T00:00:00<", cad);
        }

        [Fact]
        public void AddTenor_RejectsAnUnknownTenorAsAFault()
        {
            var (status, body) = _b.Soap(_b.Address(Part, "FinIQNDDatesService"), "/IFinIQNDDatesService", "GetHardMaturityDays",
                "<SoftMaturity>1Q</SoftMaturity><TransactionDate>2027-03-04T00:00:00</TransactionDate>", NDNs);
            Assert.Equal(500, (int)status);
            Assert.Contains("s:Fault", body);
        }
    }
}
