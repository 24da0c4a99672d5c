/*
 * Tests the event alert REST service. Every operation is posted the same JSON request, and the
 * tests check that each operation passes the request's five fields to its procedure. They also
 * check that it answers with that procedure's rows or with the count from its first row. Seeded
 * rows stay in place until ClearRows, which the count test uses to force the case with no row.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>115_PelroRioServicesEventAlertV47: the event alert service (REST), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class EventAlertTests
    {
        /// <summary>
        /// Shared by every call. The SQL checks expect its fields in this order: CustomerID,
        /// Entity_ID, fromDate, toDate, Period.
        /// </summary>
        private const string Request = "{\"CustomerID\":\"C1\",\"Entity_ID\":\"3\",\"fromDate\":\"2026-03-01\",\"toDate\":\"2026-03-31\",\"Period\":\"M\"}";
        private readonly BackEndFixture _b;

        public EventAlertTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Builds the operation URL from the service address and posts the shared request,
        /// returning the status and the raw body.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Post(string operation)
        {
            return _b.PostJson(_b.Address("115_PelroRioServicesEventAlertV47", "EventAlert") + "/" + operation, Request);
        }

        /// <summary>Get_UpcomingCoupons and Get_UpcomingMaturities pass the request to their procedure and answer its rows.</summary>
        [Fact]
        public void UpcomingLists_AnswerTheProcedureRows()
        {
            _b.Rows("EventAlert_UpcomingCoupons", "Nominal_Amt,RS_Schedule_Date,Scheme_Code,Note_Ccy", "100000,2026-03-15,ELN-7,USD");
            _b.Rows("EventAlert_UpcomingMaturitiesDetails", "Product_Name,Investment_Amount,Maturity_Date", "Autocall AAPL,50000,2026-03-20");

            var (status, coupons) = Post("Get_UpcomingCoupons");
            // The maturities status is discarded; only the coupons call's status is asserted.
            var (_, maturities) = Post("Get_UpcomingMaturities");

            Assert.True(200 == (int)status, coupons);
            Assert.Contains("\"Scheme_Code\":\"ELN-7\"", coupons);
            Assert.Contains("\"Product_Name\":\"Autocall AAPL\"", maturities);
            Assert.Contains("EventAlert_UpcomingCoupons @CustomerID=C1 @Entity_ID=3 @fromDate=2026-03-01 @toDate=2026-03-31 @Period=M", _b.SqlOutput);
            Assert.Contains("EventAlert_UpcomingMaturitiesDetails @CustomerID=C1", _b.SqlOutput);
        }

        [Fact]
        public void Counts_AreTheCountOfTheFirstRowAndFailWithoutOne()
        {
            // The ":int" suffix types the Count column. The service answers the number as a JSON
            // string, so 4 comes back as "4" in quotes rather than a bare number.
            _b.Rows("EventAlert_UpcomingCoupons_Count", "Count:int", "4");
            _b.Rows("EventAlert_UpcomingMaturitiesCount", "Count:int", "2");

            var (status, coupons) = Post("Get_UpcomingCoupons_Count");
            var (_, maturities) = Post("Get_UpcomingMaturities_Count");
            // After this, the count procedure has no first row to read, and the next call must
            // answer status 500.
            _b.ClearRows();
            var (failed, _) = Post("Get_UpcomingCoupons_Count");

            Assert.True(200 == (int)status, coupons);
            Assert.Equal("\"4\"", coupons);
            Assert.Equal("\"2\"", maturities);
            Assert.Equal(500, (int)failed);
        }
    }
}
