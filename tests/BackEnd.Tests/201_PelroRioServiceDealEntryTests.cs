/*
 * Exercises the deal entry look-ups over JSON posts. Each test seeds rows on the shared fixture,
 * posts to an operation through Call, then checks both the reply and the SQL text the fixture
 * exposes in SqlOutput. Replies come back as XML elements, JSON fields or a nil marker, so the
 * assertions match fragments rather than whole documents. Several tests call an operation before
 * seeding any rows, to capture what it answers when there is nothing to return.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>201_PelroRioServiceDealEntry: the deal entry look-ups (webHttp, as the host hosts it).</summary>
    [Collection("BackEnd")]
    public class DealEntryTests
    {
        /// <summary>
        /// Every request and every row seeding in this class goes through this fixture.
        /// </summary>
        private readonly BackEndFixture _b;

        public DealEntryTests(BackEndFixture b)
        {
            _b = b;
            // xUnit builds a new instance for each test, so this runs before every test here; the
            // constructors of the other test classes below do not call it.
            _b.ClearRows();
        }

        /// <summary>
        /// The status is cast to int so tests can compare it with 200 directly, and the reply text
        /// is passed back unchanged.
        /// </summary>
        private (int Status, string Body) Call(string operation, string json)
        {
            // The address comes from the service part and contract name, with the operation
            // appended as a path segment after a slash.
            var (status, answer) = _b.PostJson(_b.Address("201_PelroRioServiceDealEntry", "PelroRioDealEntry") + "/" + operation, json);
            return ((int)status, answer);
        }

        // The product descriptions as a table; none gives no table (nil).
        [Fact]
        public void GetProductname_TheDescriptionsOrNil()
        {
            // Called before Product_Maintenance is seeded, so this reply is the empty case checked
            // for nil below.
            var (_, none) = Call("GetProductname", "{}");
            _b.Rows("Product_Maintenance", "Product_Description", "Gold Plus", "Silver");

            var (status, body) = Call("GetProductname", "{}");

            Assert.True(status == 200, body);
            Assert.Contains("<Product_Description>Gold Plus</Product_Description>", body);
            Assert.Contains("<Product_Description>Silver</Product_Description>", body);
            Assert.Contains("nil=\"true\"", none);
            // The description is trimmed on both sides in SQL and aliased back to its own name,
            // which is the element name the reply carries.
            Assert.Contains("LTRIM(RTRIM(Product_Description)) Product_Description", _b.SqlOutput);
        }

        // The code and the currency of the first product whose description holds the text (LIKE's wildcards escaped); none gives "".
        [Fact]
        public void GetProductCodeAndCurrency_FirstMatchOrEmpty()
        {
            // The argument is a bare JSON string literal, not an object, because the operation
            // takes a single text value.
            var (_, none) = Call("GetProductCode", "\"Gold\"");
            _b.Rows("Product_Maintenance", "Product_Code,Currency_Code,Product_Description", "GLD,USD,Gold Plus", "GLX,EUR,Gold X");

            var (status, code) = Call("GetProductCode", "\"Gold_1%\"");
            _b.Rows("Product_Maintenance", "Currency_Code,Product_Code", "USD,GLD", "EUR,GLX");
            var (_, ccy) = Call("GetCurrency", "\"Gold\"");

            Assert.True(status == 200, code);
            Assert.Contains(">GLD<", code);
            Assert.Contains(">USD<", ccy);
            // An empty string may serialize either as a self-closing string element or as an empty
            // pair, so the pattern accepts both.
            Assert.Matches("<string [^>]*(/>|></string>)", none);
            string sql = _b.SqlOutput;
            Assert.Contains("Product_Description like '%' + @Product_Description + '%'", sql);
            // Worked example: the input "Gold_1%" is bound as Gold[_]1[%], which bracket-escapes
            // the underscore and percent so that LIKE matches them literally.
            Assert.Contains("@Product_Description=Gold[_]1[%]", sql);
        }

        // The FC codes of common_data; a customer's account holder documents, none giving nil.
        [Fact]
        public void FCCodesAndCustomerData_TheirRows()
        {
            // The Other row exists so the check that X9 is absent proves the FC list filters on
            // data_type.
            _b.Rows("common_data", "data_type,data_value", "FC_Code,FC01", "Other,X9");
            _b.Rows("CustomerDetails", "CustomerID,AH_Doc_ID,AH_Doc_Type,AH_Country", "C1,P123,Passport,SG", "C2,N9,NRIC,MY");

            var (status, codes) = Call("Get_FCCode", "{}");
            var (_, cust) = Call("Get_custdata", "\"C1\"");
            // No C3 row is seeded, so this reply is the nil case.
            var (_, nobody) = Call("Get_custdata", "\"C3\"");

            Assert.True(status == 200, codes);
            Assert.Contains(">FC01<", codes);
            Assert.DoesNotContain("X9", codes);
            Assert.Contains("<AH_Doc_ID>P123</AH_Doc_ID>", cust);
            Assert.DoesNotContain("N9", cust);
            Assert.Contains("nil=\"true\"", nobody);
        }

        // The customer's portfolios in the currency (JSON), from the table function.
        [Fact]
        public void GetPortfolios_FromTheFunction()
        {
            _b.Rows("Get_CustomerPortfolioDesc", "FacDesc,PortfolioName", "FAC1,Growth");

            // Two named JSON fields supply both parameters, and the log shows them bound in the
            // order CustId, then Ccy.
            var (status, body) = Call("DB_GetPortfolios", "{\"CustId\":\"C1\",\"Ccy\":\"USD\"}");

            Assert.True(status == 200, body);
            Assert.Contains("\"FacDesc\":\"FAC1\"", body);
            Assert.Contains("\"PortfolioName\":\"Growth\"", body);
            Assert.Contains("@CustId=C1 @Ccy=USD", _b.SqlOutput);
        }

        // The latest deal number from its function; a description's scheme, product and note master.
        [Fact]
        public void LatestDealNumberAndSchemeProduct()
        {
            // The function's result is seeded under the function's own name, as a single Value
            // column.
            _b.Rows("GetLatestNoteDealNumber", "Value", "DN-0042");
            _b.Rows("product_maintenance", "scheme_alias,product_id,note_master_id", "SCH1,P7,77");

            var (status, number) = Call("DB_GetLatestDealNumber", "{}");
            var (_, scheme) = Call("DB_GetSchemeProductId", "\"Gold Plus\"");

            Assert.True(status == 200, number);
            Assert.Contains(">DN-0042<", number);
            Assert.Contains("<scheme_alias>SCH1</scheme_alias>", scheme);
            Assert.Contains("<note_master_id>77</note_master_id>", scheme);
            Assert.Contains("@sProductDescription=Gold Plus", _b.SqlOutput);
        }
    }
}
