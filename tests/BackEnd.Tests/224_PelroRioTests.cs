using Xunit;

namespace BackEnd.Tests
{
    /// <summary>224_PelroRio (schedule generation), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class ScheduleGenerationTests
    {
        private const string Part = "224_PelroRio";
        private readonly BackEndFixture _b;

        public ScheduleGenerationTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string operation, string parameters)
        {
            var (status, body) = _b.Soap(_b.Address(Part, "ScheduleGeneration"), "IScheduleGeneration", operation, parameters);
            Assert.True(200 == (int)status, body);
            return body;
        }

        [Fact]
        public void GetNumberOfBusinessDays_SkipsTheHolidaysAndWeekendsOfTheCurrencies()
        {
            _b.Rows("GetAllHolidaysBetweenGivenDates", "HolidayDate:datetime", "2026-12-09");
            _b.Rows("GetFixedHolidayDetails", "MON:int,TUE:int,WED:int,THU:int,FRI:int,SAT:int,SUN:int", "0,0,0,0,0,1,1");

            var body = Call("GetNumberOfBusinessDays", "<startDate>2026-12-07</startDate><endDate>2026-12-14</endDate><holidayCurrencyCsv>USD,EUR</holidayCurrencyCsv>");

            Assert.Contains("<GetNumberOfBusinessDaysResult>3</GetNumberOfBusinessDaysResult>", body);
            Assert.Contains("GetAllHolidaysBetweenGivenDates", _b.SqlOutput);
        }

        [Fact]
        public void GetNumberOfBusinessDays_IsZeroWhenTheEndComesFirst()
        {
            var body = Call("GetNumberOfBusinessDays", "<startDate>2026-12-14</startDate><endDate>2026-12-07</endDate><holidayCurrencyCsv>USD</holidayCurrencyCsv>");

            Assert.Contains("<GetNumberOfBusinessDaysResult>0</GetNumberOfBusinessDaysResult>", body);
        }
    }
}
