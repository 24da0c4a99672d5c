/*
 * Drives the ELI trade limit SOAP service through the shared fixture. Each test seeds what a
 * procedure or table answers, calls one operation, and checks the body and the SQL recorded in
 * _b.SqlOutput. The Limits constant carries amounts with group separators, and the SQL assertions
 * expect them without, so 2,500,000 becomes 2500000. The save and update answers depend on the
 * Success value seeded for their procedure.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 246_PelroRioServicesTradeLimitELI: the ELI product trade limit service, as the host hosts it.
    /// </summary>
    [Collection("BackEnd")]
    public class TradeLimitELITests
    {
        private const string Limits = "<EntityID>E1</EntityID><Product_Code>ELI</Product_Code><Sub_Product_Code>S1</Sub_Product_Code><Currency>USD</Currency>"
            + "<MinLimit>1,000</MinLimit><MaxLimit>2,500,000</MaxLimit><MinOrderSize>10,000</MinOrderSize><Denom>1,000</Denom>";
        private readonly BackEndFixture _b;

        public TradeLimitELITests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("246_PelroRioServicesTradeLimitELI", "TradeLimitService"), "ITradeLimit", operation, body);
            // Converts the status to int so the tests compare it with 200 directly.
            return ((int)status, answer);
        }

        // The limits of a product, sub-product and currency from usp_GetProductTradeLimitDetails.
        [Fact]
        public void GetProductTradeLimitDetails_MapsTheLimitRows()
        {
            _b.Rows("usp_GetProductTradeLimitDetails", "ID,Product,Ccy,MIN_LIMIT,MAX_LIMIT,PPCode", "4,ELI,USD,1000,2500000,PP1");

            var (status, body) = Call("GetProductTradeLimitDetails", "<Product_Code>ELI</Product_Code><Sub_Product_Code>S1</Sub_Product_Code><Currency>USD</Currency>");

            Assert.True(status == 200, body);
            Assert.Contains("MAX_LIMIT>2500000<", body);
            Assert.Contains("PPCode>PP1<", body);
            Assert.Contains("usp_GetProductTradeLimitDetails @ProductCode=ELI @subProductCode=S1 @Ccy=USD", _b.SqlOutput);
        }

        // Look-ups: a product's sub-products from Common_Data, the active FX currencies from AssetDef, a product's price
        // providers from Usp_get_PPName_ELI and the retail (HKR) entity's id from Entity_Master.
        [Fact]
        public void LookUps_AnswerSubProductsCurrenciesProvidersAndTheRetailEntity()
        {
            _b.Rows("Common_Data", "Data_Type,Data_Value,Misc1", "ELI,ELI_A,x");
            _b.Rows("AssetDef", "CODE", "EUR");
            _b.Rows("Usp_get_PPName_ELI", "Price_Provider", "BANK_A");
            _b.Rows("Entity_Master", "entity_id:int", "9");

            // The product is padded and lower case; the recorded query compares UPPER(Data_Type)
            // with 'ELI', so the value reaches it trimmed and upper-cased, and the double space
            // belongs to the expected text.
            var (_, sub) = Call("Fill_SubProduct", "<Product> eli </Product>");
            var (_, ccy) = Call("getCcy", "");
            var (_, pp) = Call("getPriceProvider", "<Product_Code>ELI</Product_Code><EntityID>E1</EntityID>");
            // Only this call's status is kept and checked; the three calls before it are checked
            // by their bodies alone.
            var (status, retail) = Call("getRetailEntityID", "");

            Assert.Contains("Data_Value>ELI_A<", sub);
            Assert.Contains("UPPER(Data_Type)  ='ELI'", _b.SqlOutput);
            Assert.Contains("CODE>EUR<", ccy);
            Assert.Contains("Price_Provider>BANK_A<", pp);
            Assert.Contains("Usp_get_PPName_ELI @Entity_ID=E1 @Product=ELI", _b.SqlOutput);
            Assert.True(status == 200, retail);
            Assert.Contains("getRetailEntityIDResult>9<", retail);
        }

        // A save sends the amounts without their group separators and is true only when the procedure's @Success is 1.
        [Fact]
        public void SaveTradeLimit_IsTrueOnlyOnSuccessOne()
        {
            // Success is seeded as 1 for the first save and reseeded as 0 before the second, which
            // is what must turn the second answer false.
            _b.Rows("usp_InsertProductTradeLimits", "Success", "1");
            var (status, saved) = Call("SaveTradeLimit", Limits + "<LoginID>U1</LoginID>");
            _b.Rows("usp_InsertProductTradeLimits", "Success", "0");
            var (_, refused) = Call("SaveTradeLimit", Limits + "<LoginID>U1</LoginID>");

            Assert.True(status == 200, saved);
            Assert.Contains("SaveTradeLimitResult>true<", saved);
            Assert.Contains("SaveTradeLimitResult>false<", refused);
            // The separators are dropped, as 1,000 to 1000 and 10,000 to 10000, PPCode goes out
            // empty, and LoginID comes last.
            Assert.Contains("@MinLimit=1000 @MaxLimit=2500000 @MinOrderSize=10000 @Denom=1000 @PPCode= @LoginID=U1", _b.SqlOutput);
        }

        // An update names the limit's id; true on @Success 1.
        [Fact]
        public void UpdateTradeLimit_SendsTheIdAndAnswersSuccess()
        {
            _b.Rows("usp_UpdateProductTradeLimits", "Success", "1");

            var (status, body) = Call("UpdateTradeLimit", "<ID>4</ID>" + Limits + "<PPCode>PP1</PPCode><LoginID>U1</LoginID>");

            Assert.True(status == 200, body);
            Assert.Contains("UpdateTradeLimitResult>true<", body);
            // @Success is passed as NULL right after @ID, and the true answer rests on the seeded
            // Success of 1.
            Assert.Contains("@EntityID=E1 @ID=4 @Success=NULL", _b.SqlOutput);
        }

        // A delete without configuration (N/NO) removes the product's currency rows, else the one row by its id.
        [Fact]
        public void DeleteTradeLimit_ByProductAndCurrencyOnNoElseById()
        {
            // The config value NO deletes the product's currency rows, and the second call with Y
            // deletes the single row by its id, quoted as '4'; the SQL of both calls is read
            // together below.
            var (status, body) = Call("DeleteTradeLimit", "<ID>4</ID><strConfigValue>NO</strConfigValue><strProductCode>ELI</strProductCode><strCcy>USD</strCcy>");
            Call("DeleteTradeLimit", "<ID>4</ID><strConfigValue>Y</strConfigValue><strProductCode>ELI</strProductCode><strCcy>USD</strCcy>");

            Assert.True(status == 200, body);
            Assert.Contains("WHERE EQCPPL_Product = 'ELI' AND EQCPPL_Ccy = 'USD'", _b.SqlOutput);
            Assert.Contains("WHERE EQCPPL_ID = '4'", _b.SqlOutput);
        }
    }
}
