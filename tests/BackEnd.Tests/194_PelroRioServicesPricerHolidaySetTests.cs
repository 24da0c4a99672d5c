/*
 * Drives the holiday settings SOAP service through the shared fixture. Each test seeds table rows
 * with Rows, calls an operation through Call, then checks both the XML answer and the SQL text
 * gathered in SqlOutput. Call builds the endpoint from the service folder and endpoint name and
 * always posts to the IHolidaySetting contract. Rule builds the one data-contract payload that
 * both the insert and the update send, so those tests share the same rule values.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>194_PelroRioServicesPricerHolidaySet: the pricer holiday settings service (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PricerHolidaySettingTests
    {
        /// <summary>
        /// Data-contract namespace that the d prefix binds to in Rule and in the delete body; the
        /// rule members are read under it.
        /// </summary>
        private const string Ns = "http://schemas.datacontract.org/2004/07/PelroRio.Services.PricerHolidaySetting.DataContract";
        private readonly BackEndFixture _b;

        public PricerHolidaySettingTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// The status is cast to int so assertions compare it with 200, and the body is also the
        /// assertion message, so a failed call shows the service's reply.
        /// </summary>
        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("194_PelroRioServicesPricerHolidaySet", "HolidaySetting"), "IHolidaySetting", operation, body);
            return ((int)status, answer);
        }

        // One rule row in the contract's order.
        private static string Rule(string element) =>
            "<" + element + " xmlns:d=\"" + Ns + "\"><d:DC_InsertHoliday><d:DateMode>SPOTDATE</d:DateMode><d:Product_Id>7</d:Product_Id><d:DCY_HOL>Y</d:DCY_HOL>"
            + "<d:ACY_HOL>N</d:ACY_HOL><d:LCY_HOL>Y</d:LCY_HOL><d:GCY_HOL>N</d:GCY_HOL><d:DCD_HOL>N</d:DCD_HOL><d:Direction>F</d:Direction>"
            + "<d:LCY_WeekEnd_HOL>Y</d:LCY_WeekEnd_HOL><d:WeekEnd_Direction>B</d:WeekEnd_Direction><d:HCY_HOL>N</d:HCY_HOL><d:USD_HOL>Y</d:USD_HOL>"
            + "<d:GCY_IN_Deal_Pair_HOL>N</d:GCY_IN_Deal_Pair_HOL><d:entityid>45</d:entityid><d:DCY_NDF_HOL>Y</d:DCY_NDF_HOL><d:ACY_NDF_HOL>N</d:ACY_NDF_HOL>"
            + "<d:Created_By>ops</d:Created_By></d:DC_InsertHoliday></" + element + ">";

        // The products and the date modes, each without the rows whose name or value is blank.
        [Fact]
        public void ProductListAndDateMode_DropBlankRows()
        {
            // Product 8 has an empty name, which makes it the row the product list must drop.
            _b.Rows("product_class", "Product_Id,Product_Name", "7,FX Forward", "8,", "9,Swap");
            // The middle row holds only spaces in both columns, so it counts as blank and only two
            // date modes should come back.
            _b.Rows("common_data", "data_value,DataValue", "SPOTDATE,SPOTDATE", " , ", "VALUEDATE,VALUEDATE");

            var (status, products) = Call("Get_ProductList", "");
            var (_, modes) = Call("Get_DateMode", "");

            Assert.True(status == 200, products);
            Assert.Contains("Product_Name>FX Forward<", products);
            Assert.Contains("Product_Id>9<", products);
            Assert.DoesNotContain("Product_Id>8<", products);
            Assert.Contains("data_value>VALUEDATE<", modes);
            // Counts opening tags ending in data_value (the pattern refuses a slash after the
            // bracket, so closing tags are skipped); a count of two means the blank row was
            // dropped.
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(modes, "<[^/>][^>]*data_value>").Count);
            Assert.Contains("WHERE data_type = 'HolidaySettingDateMode'", _b.SqlOutput);
        }

        // An entity's rules, of one product or ("0") of all.
        [Fact]
        public void Get_HolidayGrid_FiltersTheProductUnlessZero()
        {
            _b.Rows("NetQEN_HolidaySettings", "DateMode,DCY_HOL,Product_Name,Product_Id,Updated_By", "SPOTDATE,Y,FX Forward,7,ops");

            // Product 7 takes the query with the product clause, and product 0 takes the one
            // without it; the two WHERE assertions tell them apart.
            var (status, grid) = Call("Get_HolidayGrid", "<entityid>45</entityid><productid>7</productid>");
            Call("Get_HolidayGrid", "<entityid>45</entityid><productid>0</productid>");

            Assert.True(status == 200, grid);
            Assert.Contains("DateMode>SPOTDATE<", grid);
            Assert.Contains("DCY_HOL>Y<", grid);
            Assert.Contains("Updated_By>ops<", grid);
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE entityid = @entityid And HO.Product_Id = @productid", sql);
            Assert.Contains("WHERE entityid = @entityid ORDER BY", sql);
            // Product 0 is still sent as @productid, although the all-products query does not
            // filter on it.
            Assert.Contains("@entityid=45 @productid=0", sql);
        }

        // A rule is inserted only where none of its date mode, entity and product stands.
        [Fact]
        public void Get_InsertHoliday_InsertsUnlessTheRuleStands()
        {
            // A header-only table makes the existence check find no rule, so the insert runs.
            _b.Rows("NetQEN_HolidaySettings", "datemode");
            var (status, inserted) = Call("Get_InsertHoliday", Rule("I_DC_InsertHoliday"));

            Assert.True(status == 200, inserted);
            // The insert answers a string, "True" with a capital letter, unlike the lowercase
            // booleans returned by update and delete.
            Assert.Contains("Get_InsertHolidayResult>True<", inserted);
            string sql = _b.SqlOutput;
            Assert.Contains("Insert into PelroRioCommon..NetQEN_HolidaySettings", sql);
            Assert.Contains("@DateMode=SPOTDATE @Product_Id=7 @DCY_HOL=Y", sql);
            Assert.Contains("@Updated_By=ops @Created_By=ops", sql);

            // Reseeding with a matching SPOTDATE row makes the existence check find the rule, so
            // the same payload now gets the message instead of an insert.
            _b.Rows("NetQEN_HolidaySettings", "datemode", "SPOTDATE");
            Assert.Contains("Get_InsertHolidayResult>Record already exists.<", Call("Get_InsertHoliday", Rule("I_DC_InsertHoliday")).Body);
        }

        // Update and delete of the rule of a date mode, entity and product.
        [Fact]
        public void UpdateAndDelete_ChangeTheRuleOfTheKey()
        {
            // The update reuses the insert payload; the assertions below show Created_By arriving
            // as @updatedBy.
            var (status, updated) = Call("Get_UpdateHoliday", Rule("I_DC_InsertHoliday"));
            var (_, deleted) = Call("Get_DeleteHoliday", "<I_DC_DeleteHoliday xmlns:d=\"" + Ns + "\"><d:DC_DeleteHoliday><d:DateMode>SPOTDATE</d:DateMode>"
                + "<d:Product_Id>7</d:Product_Id><d:entityid>45</d:entityid></d:DC_DeleteHoliday></I_DC_DeleteHoliday>");

            Assert.True(status == 200, updated);
            Assert.Contains("Get_UpdateHolidayResult>true<", updated);
            Assert.Contains("Get_DeleteHolidayResult>true<", deleted);
            string sql = _b.SqlOutput;
            Assert.Contains("Updated_By = @updatedBy", sql);
            Assert.Contains("@entityid=45 @LCY_WeekEnd_HOL=Y", sql);
            Assert.Contains("@updatedBy=ops", sql);
            Assert.Contains("Delete from PelroRioCommon..NetQEN_HolidaySettings", sql);
            // The delete binds entity, product (as @productid) and date mode in that order.
            Assert.Contains("@entityid=45 @productid=7 @DateMode=SPOTDATE", sql);
        }
    }
}
