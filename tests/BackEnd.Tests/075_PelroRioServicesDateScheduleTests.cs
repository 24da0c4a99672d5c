using Xunit;

namespace BackEnd.Tests
{
    /// <summary>075_PelroRioServicesDateSchedule: the date schedule service (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class DateScheduleTests
    {
        private readonly BackEndFixture _b;

        public DateScheduleTests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void GetDateSchedule_Records_ReadsTheSchedulesFromTheDate()
        {
            _b.Rows("USP_GetDateSchedule", "Id:int,Freq_Type,Country,TradeDate:datetime,Tenor,Exch_B_Days:int", "3,M,SG,2026-03-02,1M,2");
            var (status, body) = _b.Soap(_b.Address("075_PelroRioServicesDateSchedule", "DateSchedule"), "IDateSchedule", "GetDateSchedule_Records", "<strFromDate>01-Mar-2026</strFromDate>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("Id>3</", body);
            Assert.Contains("TradeDate>2026-03-02T00:00:00</", body);
            Assert.Contains("Exch_B_Days>2</", body);
            Assert.Contains("EXEC USP_GetDateSchedule @FromDate=01-Mar-2026", _b.SqlOutput);
        }
    }
}
