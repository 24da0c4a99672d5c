using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 251_PelroRioServicesTWRRMWRR: the time- and money-weighted rates of return, as the host hosts it. The snapshot rows
    /// below: 1000 at the start, 100 invested after a year (value 1150), 100 more at the end of the second (value 1300).
    /// The batch reads fold only the first row's investment into the start, so the later 100s are flows: periods of 4.55% and 4%
    /// chain to 8.73%, 4.27% a year over 730 days; the money-weighted rate of -1000 now, -100 after a year and 1200 after two
    /// years is found by bisection near 4.64%.
    /// </summary>
    [Collection("BackEnd")]
    public class TwrrMwrrTests
    {
        private static readonly string[] Snapshots =
        {
            "Date,Balance,Invested,Realised,EOD_MTM", "2024-01-01,1000,0,0,1000", "2025-01-01,0,100,0,1150", "2025-12-31,0,100,0,1300"
        };
        private readonly BackEndFixture _b;

        public TwrrMwrrTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("251_PelroRioServicesTWRRMWRR", "TWRR_MWRR"), "ITWRR_MWRR", operation, body);
            return ((int)status, answer);
        }

        // The customer's TWRR from USP_Get_TWRR, over the whole period or annualised.
        [Fact]
        public void DB_GET_TWRR_ChainsThePeriodsAndAnnualisesOnY()
        {
            _b.Rows("USP_Get_TWRR", Snapshots);

            var (status, whole) = Call("DB_GET_TWRR", "<strCustID>C1</strCustID><strAnnYN>N</strAnnYN>");
            var (_, annual) = Call("DB_GET_TWRR", "<strCustID>C1</strCustID><strAnnYN>Y</strAnnYN>");

            Assert.True(status == 200, whole);
            Assert.Contains("DB_GET_TWRRResult>8.73<", whole);
            Assert.Contains("DB_GET_TWRRResult>4.27<", annual);
            Assert.Contains("USP_Get_TWRR @customerid=C1", _b.SqlOutput);
        }

        // The customer's MWRR: the rate at which the flows' present values sum to nothing.
        [Fact]
        public void DB_GET_MWRR_BisectsToTheRateOfNoNetValue()
        {
            _b.Rows("USP_Get_TWRR", Snapshots);

            var (status, body) = Call("DB_GET_MWRR", "<strCustID>C1</strCustID>");

            Assert.True(status == 200, body);
            Assert.Contains("DB_GET_MWRRResult>4.64<", body);
        }

        // Each customer's annualised TWRR and MWRR are written by USP_Update_TWRRMWRR.
        [Fact]
        public void insert_calculated_TWRRMWRR_WritesEachCustomersRates()
        {
            _b.Rows("USP_Get_TWRRMWRR_GroupByCustomer", "customer_id", "C1");
            _b.Rows("USP_Get_TWRR", Snapshots);

            var (status, body) = Call("insert_calculated_TWRRMWRR", "");

            Assert.True(status == 200, body);
            Assert.Contains("insert_calculated_TWRRMWRRResult>true<", body);
            Assert.Contains("USP_Update_TWRRMWRR @TWRRValue=4.27 @MWRRValue=4.64 @customerid=C1", _b.SqlOutput);
        }

        // The same by customer and portfolio (facility).
        [Fact]
        public void insert_calculated_TWRRMWRR_Facility_WritesEachPortfoliosRates()
        {
            _b.Rows("USP_Get_TWRRMWRR_CustomerPorfolio", "customer_id,Facility_Code", "C1,F1");
            _b.Rows("USP_Get_TWRRMWRR_Facility", Snapshots);

            var (status, body) = Call("insert_calculated_TWRRMWRR_Facility", "");

            Assert.True(status == 200, body);
            Assert.Contains("insert_calculated_TWRRMWRR_FacilityResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("USP_Get_TWRRMWRR_Facility @customerid=C1 @FacilityCode=F1", sql);
            Assert.Contains("USP_Update_TWRRMWRR_Facility @TWRRValue=4.27 @MWRRValue=4.64 @customerid=C1 @FacilityCode=F1", sql);
        }

        // The same by customer and month.
        [Fact]
        public void insert_calculated_TWRRMWRRMonthly_WritesEachCustomersMonth()
        {
            _b.Rows("USP_Get_TWRRMWRR_GroupByCustomerMonth", "customer_id,Date_Year,Date_Month", "C1,2025,12");
            _b.Rows("USP_Get_TWRR_Monthly", Snapshots);

            var (status, body) = Call("insert_calculated_TWRRMWRRMonthly", "");

            Assert.True(status == 200, body);
            Assert.Contains("insert_calculated_TWRRMWRRMonthlyResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("USP_Get_TWRR_Monthly @customerid=C1 @Year=2025 @Month=12", sql);
            Assert.Contains("USP_Update_TWRRMWRR_Monthly @TWRRValue=4.27 @MWRRValue=4.64 @customerid=C1 @Date_Year=2025 @Date_Month=12", sql);
        }

        // The same by customer, portfolio and month.
        [Fact]
        public void insert_calculated_TWRRMWRR_FacilityMonthly_WritesEachPortfoliosMonth()
        {
            _b.Rows("USP_Get_TWRRMWRR_CustomerPorfolioMonth", "customer_id,Facility_Code,Date_Year,Date_Month", "C1,F1,2025,12");
            _b.Rows("USP_Get_TWRRMWRR_Facility_Monthly", Snapshots);

            var (status, body) = Call("insert_calculated_TWRRMWRR_FacilityMonthly", "");

            Assert.True(status == 200, body);
            Assert.Contains("insert_calculated_TWRRMWRR_FacilityMonthlyResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("USP_Get_TWRRMWRR_Facility_Monthly @customerid=C1 @FacilityCode=F1 @Year=2025 @Month=12", sql);
            Assert.Contains("USP_Update_TWRRMWRR_Facility_Monthly @TWRRValue=4.27 @MWRRValue=4.64 @customerid=C1 @FacilityCode=F1 @Date_Year=2025 @Date_Month=12", sql);
        }

        // No customer, or one whose rates can't be worked out (all snapshots on one day: no annual TWRR, MWRR 0), writes nothing: false.
        [Fact]
        public void insert_calculated_TWRRMWRR_SkipsACustomerWithoutRatesAndIsFalseForNone()
        {
            var (_, none) = Call("insert_calculated_TWRRMWRR", "");
            _b.Rows("USP_Get_TWRRMWRR_GroupByCustomer", "customer_id", "C1");
            _b.Rows("USP_Get_TWRR", "Date,Balance,Invested,Realised,EOD_MTM", "2025-01-01,1000,0,0,1000", "2025-01-01,0,0,0,1100");

            var (_, skipped) = Call("insert_calculated_TWRRMWRR", "");

            Assert.Contains("insert_calculated_TWRRMWRRResult>false<", none);
            Assert.Contains("insert_calculated_TWRRMWRRResult>false<", skipped);
            Assert.DoesNotContain("USP_Update_TWRRMWRR", _b.SqlOutput);
        }

        // A range of a customer: as in the batch reads the first row's investment is folded, so the second one's 100 is a flow
        // (TWRR 4.55% and 4%: 8.73%, 4.27% a year; MWRR 4.64%).
        [Fact]
        public void DB_GET_NewCallingConvention_TWRMWR_GivesTheThreeRatesOfTheRange()
        {
            _b.Rows("USP_Get_NewCallingConvention_TWRRMWR_Customer", Snapshots);

            var (status, body) = Call("DB_GET_NewCallingConvention_TWRMWR", "<CustomerId>C1</CustomerId><Portfolio></Portfolio><FromDate>01-Jan-2024</FromDate><ToDate>31-Dec-2025</ToDate>");

            Assert.True(status == 200, body);
            Assert.Contains("MWRR>4.64<", body);
            Assert.Contains("TWRR>8.73<", body);
            Assert.Contains("TWRRA>4.27<", body);
            Assert.Contains("USP_Get_NewCallingConvention_TWRRMWR_Customer @customerid=C1 @FromDate=01-Jan-2024 @ToDate=31-Dec-2025", _b.SqlOutput);
        }

        // What it answers without rows: blank arguments, no customer, a range the wrong way round, or no snapshot at all.
        [Fact]
        public void DB_GET_NewCallingConvention_TWRMWR_SaysWhyThereAreNoRates()
        {
            string Ask(string c, string p, string f, string t) => Call("DB_GET_NewCallingConvention_TWRMWR",
                "<CustomerId>" + c + "</CustomerId><Portfolio>" + p + "</Portfolio><FromDate>" + f + "</FromDate><ToDate>" + t + "</ToDate>").Body;

            Assert.Contains("TWRR>All (CustomerId,Portfolio,FromDate,ToDate) parameter blank.<", Ask("", "", "", ""));
            Assert.Contains("MWRR>Customer id blank.<", Ask("", "F1", "", ""));
            Assert.Contains("TWRRA>From date cannot be later than to date.<", Ask("C1", "F1", "31-Dec-2025", "01-Jan-2024"));
            Assert.Contains("TWRR>No snapshot data found.<", Ask("C1", "", "01-Jan-2024", "31-Dec-2025"));
            Assert.Contains("USP_Get_NewCallingConvention_TWRRMWR_Portfolio @customerid=C1 @FacilityCode=F1 @FromDate=31-Dec-2025", _b.SqlOutput);
        }
    }
}
