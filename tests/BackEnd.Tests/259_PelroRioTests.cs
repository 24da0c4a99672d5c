/*
 * Checks the product search over SOAP in two calls with the same search text. The call made before
 * any rows are seeded must answer nil. After rows are seeded under the procedure's name, the call
 * must return the seeded product, and the SQL log must show the procedure with its search
 * argument.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 259_PelroRio: the UCP product search service, as the host hosts it.
    /// </summary>
    [Collection("BackEnd")]
    public class UCPProductSearchTests
    {
        private readonly BackEndFixture _b;

        public UCPProductSearchTests(BackEndFixture b)
        {
            _b = b;
        }

        // The products like the search from UCPGetProductDetails; none answers no array.
        [Fact]
        public void GetProductDetails_AnswersTheMatchingProductsOrNothing()
        {
            string url = _b.Address("259_PelroRio", "UCP_ProductSearch");
            // This call runs before Rows seeds anything, so its body is kept to check the nil
            // answer at the end. The status it returns is discarded.
            var (_, none) = _b.Soap(url, "IUCP_ProductSearch", "GetProductDetails", "<sSearchLike>Note</sSearchLike>");
            _b.Rows("UCPGetProductDetails", "NoteMasterId:int,ProductName,Asset,RiderCode", "42,Autocall Note,SPX,R1");

            var (status, body) = _b.Soap(url, "IUCP_ProductSearch", "GetProductDetails", "<sSearchLike>Note</sSearchLike>");

            Assert.True(status == System.Net.HttpStatusCode.OK, body);
            Assert.Contains("NoteMasterId>42<", body);
            Assert.Contains("ProductName>Autocall Note<", body);
            Assert.Contains("UCPGetProductDetails @SearchLike=Note", _b.SqlOutput);
            Assert.Contains("i:nil=\"true\"", none);
        }
    }
}
