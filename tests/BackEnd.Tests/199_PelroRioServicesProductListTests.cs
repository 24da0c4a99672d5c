/*
 * Tests the recommended product list SOAP service, whose operations are checked against
 * USP_RecommendedProductList with a @Mode of SELECT, INSERT, UPDATE or DELETE. Product builds the
 * data contract body with its members in name order, so only the id changes between the insert,
 * update and delete cases. The constructor clears rows before every test, so each test starts with
 * nothing given.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>199_PelroRioServicesProductList: the recommended product list service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class ProductListTests
    {
        private readonly BackEndFixture _b;

        public ProductListTests(BackEndFixture b)
        {
            _b = b;
            _b.ClearRows();
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            // Targets this service's folder, endpoint and contract, and returns the status as an
            // int for the 200 checks.
            var (status, answer) = _b.Soap(_b.Address("199_PelroRioServicesProductList", "ProductList"), "IProductList", operation, body);
            return ((int)status, answer);
        }

        private static string Product(string id)
        {
            // An empty id stands for a new product. The creator mk and the updater ck are both
            // filled in, so the SQL shows which one each mode sends.
            return "<Product xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.ProductList\"><d:PSL_Active_YN>Y</d:PSL_Active_YN>"
                + "<d:PSL_Asset_Class>EQ</d:PSL_Asset_Class><d:PSL_Code>P1</d:PSL_Code><d:PSL_Created_By>mk</d:PSL_Created_By><d:PSL_Currency>USD</d:PSL_Currency>"
                + "<d:PSL_ID>" + id + "</d:PSL_ID><d:PSL_ISIN>XS123</d:PSL_ISIN><d:PSL_Note_Master_ID>9</d:PSL_Note_Master_ID><d:PSL_Product_Name>Autocall</d:PSL_Product_Name>"
                + "<d:PSL_Sector>Tech</d:PSL_Sector><d:PSL_Underlying_Risk_Rating>3</d:PSL_Underlying_Risk_Rating><d:PSL_Updated_By>ck</d:PSL_Updated_By></Product>";
        }

        // The list is the procedure's rows in SELECT mode.
        [Fact]
        public void GetProductList_ReadsTheProceduresRows()
        {
            _b.Rows("USP_RecommendedProductList", "PSL_ID,PSL_ISIN,PSL_Product_Name,PSL_Currency", "4,XS123,Autocall,USD", "5,XS456,Twin Win,EUR");

            var (status, body) = Call("GetProductList", "");

            Assert.True(status == 200, body);
            Assert.Contains("PSL_ISIN>XS123<", body);
            Assert.Contains("PSL_Product_Name>Twin Win<", body);
            Assert.Contains("PSL_Currency>EUR<", body);
            // Reading the list sends only the mode, SELECT.
            Assert.Contains("USP_RecommendedProductList @Mode=SELECT", _b.SqlOutput);
        }

        // A product without an id is inserted by its creator; one with an id is updated by its updater.
        [Fact]
        public void InsertUpdateProduct_ModeByTheId()
        {
            var (status, inserted) = Call("InsertUpdateProduct", Product(""));
            var (_, updated) = Call("InsertUpdateProduct", Product("4"));

            Assert.True(status == 200, inserted);
            Assert.Contains("InsertUpdateProductResult>true<", inserted);
            Assert.Contains("InsertUpdateProductResult>true<", updated);
            string sql = _b.SqlOutput;
            // For the insert, the currency and creator are followed by INSERT, then the risk
            // rating 3 taken from PSL_Underlying_Risk_Rating, then the code.
            Assert.Contains("@Currency=USD @Created_By=mk @Mode=INSERT @RiskRating=3 @Code=P1", sql);
            // The update starts with @ID=4, sends the updater ck where the insert sends the
            // creator, and ends with UPDATE.
            Assert.Contains("USP_RecommendedProductList @ID=4 @ISIN=XS123 @Product_Name=Autocall @Asset_Class=EQ @Note_Master_ID=9 @Sector=Tech @Active_YN=Y @Currency=USD @Updated_By=ck @Mode=UPDATE", sql);
        }

        // A delete sends only the id, in DELETE mode.
        [Fact]
        public void DeleteProduct_SendsTheId()
        {
            // The whole product is sent, yet the procedure gets the id and then the mode straight
            // after it, with none of the product's other values between them.
            var (status, body) = Call("DeleteProduct", Product("4"));

            Assert.True(status == 200, body);
            Assert.Contains("DeleteProductResult>true<", body);
            Assert.Contains("USP_RecommendedProductList @ID=4 @Mode=DELETE", _b.SqlOutput);
        }
    }
}
