using Xunit;

namespace BackEnd.Tests
{
    /// <summary>226_PelroRio: the yield curve schedule service (Schedule), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class ScheduleTests
    {
        private readonly BackEndFixture _b;

        public ScheduleTests(BackEndFixture b)
        {
            _b = b;
            _b.ClearRows();
            // 2026-08-06 (a Thursday) is a USD holiday; Monday 2026-05-04 a GBP one.
            _b.Rows("HolidayCalendar", "HolidayDate:datetime,HolidayCcy", "2026-08-06,USD", "2026-05-04,GBP");
        }

        private (int Status, string Body) Bootstrap(string date)
        {
            var (status, answer) = _b.Soap(_b.Address("226_PelroRio", "Schedule"), "ISchedule", "BootstrapScheduleGeneration",
                "<SystemDate>" + date + "</SystemDate><EDFFlag>0</EDFFlag>");
            return ((int)status, answer);
        }

        // From Friday 2026-05-01: O/N runs to the next USD business day (Monday 05-04: the GBP holiday does not count),
        // T/N a day more, 1W a week after T/N; each row keeps its stored quotes, and every tenor past 1W is LIBOR.
        [Fact]
        public void Bootstrap_RewritesTheLiborSchedule()
        {
            _b.Rows("RatesYieldCurve_LIBOR", "Maturity_Label,Rate_BID,Rate_ASK,Created_At:datetime", "O/N,1.1,1.2,2026-04-30 10:00", "T/N,2.1,2.2,2026-04-30", "1W,3.1,3.2,2026-04-30",
                "1M,4.1,4.2,2026-04-30", "2M,5.1,5.2,2026-04-30", "3M,6.1,6.2,2026-04-30", "4M,7.1,7.2,2026-04-30");

            var (status, body) = Bootstrap("2026-05-01T15:30:00");

            Assert.True(status == 200, body);
            Assert.Contains("BootstrapScheduleGenerationResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("RatesYieldCurve_LIBOR values ('USD',CONVERT(datetime,'2026-05-01',101),CONVERT(datetime,'2026-05-04',101),'O/N','','MM','','1.1','1.2','','2026-04-30'", sql);
            Assert.Contains("CONVERT(datetime,'2026-05-04',101),CONVERT(datetime,'2026-05-05',101),'T/N','','MM','','2.1','2.2'", sql);
            Assert.Contains("CONVERT(datetime,'2026-05-05',101),CONVERT(datetime,'2026-05-12',101),'1W','','MM','','3.1','3.2'", sql);
            Assert.Contains("'1M','','LIBOR','','4.1','4.2'", sql);
            Assert.Contains("'4M','','LIBOR','','7.1','7.2'", sql);
        }

        // A 1Y swap from T/N on the GBP and USD calendars (Wednesday 2026-05-06): two semiannual fixed periods and four quarterly
        // float ones, paid modified following (08-06 is a holiday: 08-07); a float row ends on its payment date and names its
        // fixing end (3 months after the previous payment: 11-07, a Saturday, so 11-09).
        [Fact]
        public void Bootstrap_RewritesTheIrsSchedule()
        {
            _b.Rows("RatesYieldCurve_IRS_Master", "Maturity_Label,Rate_BID,Rate_ASK,Created_At:datetime", "1Y,4.1,4.2,2026-04-30");

            var (status, body) = Bootstrap("2026-05-01T00:00:00");

            Assert.True(status == 200, body);
            string sql = _b.SqlOutput;
            Assert.Contains("CONVERT(datetime,'2026-05-06',101),CONVERT(datetime,'2026-11-06',101),NULL,1,'IRS'", sql);
            Assert.Contains("CONVERT(datetime,'2026-11-06',101),CONVERT(datetime,'2027-05-06',101),NULL,1,'IRS'", sql);
            Assert.Contains("CONVERT(datetime,'2026-05-06',101),CONVERT(datetime,'2026-08-07',101),CONVERT(datetime,'2026-08-07',101),0,'IRS'", sql);
            Assert.Contains("CONVERT(datetime,'2026-08-07',101),CONVERT(datetime,'2026-11-06',101),CONVERT(datetime,'2026-11-09',101),0,'IRS'", sql);
            Assert.Contains("RatesYieldCurve_IRS_Master values('USD','2026-05-06','2027-05-06','1Y','','IRS','','4.1','4.2','','2026-04-30'", sql);
        }

        // Quotes with no creation date: the tables are still rewritten, the date left empty.
        [Fact]
        public void Bootstrap_QuotesWithoutACreationDateStillRewriteTheTables()
        {
            _b.Rows("RatesYieldCurve_IRS_Master", "Maturity_Label,Rate_BID,Rate_ASK,Created_At:datetime", "1Y,4.1,4.2,");
            _b.Rows("RatesYieldCurve_LIBOR", "Maturity_Label,Rate_BID,Rate_ASK,Created_At:datetime", "O/N,1.1,1.2,");

            var (status, body) = Bootstrap("2026-05-01T00:00:00");

            Assert.True(status == 200, body);
            Assert.Contains("BootstrapScheduleGenerationResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("RatesYieldCurve_IRS_Master values('USD','2026-05-06','2027-05-06','1Y','','IRS','','4.1','4.2','',''", sql);
            Assert.Contains("'O/N','','MM','','1.1','1.2','',''", sql);
        }

        // No stored quotes: nothing is rewritten.
        [Fact]
        public void Bootstrap_NoQuotesLeavesTheTables()
        {
            var (status, body) = Bootstrap("2026-05-01T00:00:00");

            Assert.True(status == 200, body);
            Assert.Contains("BootstrapScheduleGenerationResult>true<", body);
            Assert.DoesNotContain("DELETE", _b.SqlOutput);
        }
    }
}
