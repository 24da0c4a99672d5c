/*
 * Checks the hosted REST latest-transactions endpoint. It stages one procedure row, then posts a
 * customer and a portfolio. The JSON reply must carry that row's fields, with Created_At in the
 * WCF "\/Date(" form and the untyped amount as text. The SQL output must show the procedure called
 * with both posted values.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>157_PelroRioServicesLTransAPIV47: the customer's latest transactions (LTransAPI, REST), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class LTransAPITests
    {
        private readonly BackEndFixture _b;

        public LTransAPITests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void GetCustomerLatestTransactions_MapsTheCustomersRows()
        {
            _b.Rows("USP_GetCustomerLatestTransactions", "Created_At:datetime,Note_Product_Name,Note_Ccy,Nominal_Amt,Customer_Id", "2026-01-02 10:00:00,Note A,USD,1000,C001");

            var (status, body) = _b.PostJson(_b.Address("157_PelroRioServicesLTransAPIV47", "LTransAPI") + "/GetCustomerLatestTransactions", "{\"CustomerID\":\"C001\",\"Portfolio\":\"P1\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"Note_Product_Name\":\"Note A\"", body);
            Assert.Contains("\"Nominal_Amt\":\"1000\"", body);
            Assert.Contains("\"Created_At\":\"\\/Date(", body);
            Assert.Contains("USP_GetCustomerLatestTransactions @CutomerID=C001 @Portfolio=P1", _b.SqlOutput);
        }
    }
}
