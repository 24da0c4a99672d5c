/*
 * Exercises the DCI product master SOAP operations: the settings-driven product listing, the
 * Common_Data lookups, delete, the duplicate check, user groups, and insert-or-update of a
 * product. Call asserts HTTP 200 before it answers the body. Every test here therefore reads its
 * outcome (true, false, a count or rows) from the body and from the recorded SQL. Ns and Product
 * build the typed input that the save operation takes.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>081_PelroRioServicesDCIProductMaster: the DCI product master service (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class DCIProductMasterTests
    {
        private const string Part = "081_PelroRioServicesDCIProductMaster";
        /// <summary>
        /// Namespace of the product master data contract. The members of the typed input carry the
        /// a: prefix bound to it.
        /// </summary>
        private const string Ns = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.DCIProductMaster.V47.DataContract\"";
        private readonly BackEndFixture _b;

        public DCIProductMasterTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, "DCIProductMaster"), "IDCIProductMaster", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        // The entity's settings choose the optional columns: ratings only when allowed, the others as blanks when not.
        [Fact]
        public void GetProduct_Informations_SelectsTheColumnsTheEntityAllows()
        {
            // For entity 7, saving ratings is allowed and saving the settlement type is not.
            _b.Settings("AllowToSaveProductRating,Y,7,N", "AllowToSaveSettlementTypeForDealEntry,N,7,N");
            _b.Rows("SysColumns", "COLUMN_NAME", "Market");
            _b.Rows("Product_Class", "Product_Id:int,Product_Code,Product_Name,Customer_Include_Exclude,Market,Product_Rating",
                "3,DCI,Dual currency,INCLUDE,SG,A");
            // The finally clears the settings with an empty call, so these entity settings end
            // with this test even when an assertion fails.
            try
            {
                string body = Call("GetProduct_Informations", "<EntityID>7</EntityID>");

                Assert.Contains("Product_Id>3<", body);
                Assert.Contains("Market>SG<", body);
                Assert.Contains("Product_Rating>A<", body);
                string sql = _b.SqlOutput;
                // The allowed column is selected through COALESCE. The disallowed settlement type
                // and its mode are selected as blank literals.
                Assert.Contains(",COALESCE(Product_Rating, '') Product_Rating", sql);
                Assert.Contains(",'' AS SettlementType, '' AS MultiSettlementMode", sql);
                Assert.Contains("FROM PelroRioCommon..Product_Class  WITH (NOLOCK)  ORDER BY Product_Code", sql);
            }
            finally
            {
                _b.Settings();
            }
        }

        // Family: GetOptionBasedOnTypes (OptionBasedOn), GetSettlementTypes (SettlementType), GetSubProductCode
        // (Sub_Product_Code): the Common_Data values of their type.
        [Theory]
        [InlineData("GetOptionBasedOnTypes", "OptionBasedOn")]
        [InlineData("GetSettlementTypes", "SettlementType")]
        [InlineData("GetSubProductCode", "Sub_Product_Code")]
        public void CommonDataLookups_AnswerTheValuesOfTheirType(string operation, string type)
        {
            // One row of the operation's own type and one of another type are seeded. Only WANTED
            // may come back, which proves the type filter in the WHERE.
            _b.Rows("Common_Data", "Data_Type,Data_Value", type + ",WANTED", "Other,UNWANTED");

            string body = Call(operation, "");

            Assert.Contains("Data_Value>WANTED<", body);
            Assert.DoesNotContain("UNWANTED", body);
            Assert.Contains("PelroRioCommon..Common_Data WHERE Data_Type = '" + type + "'", _b.SqlOutput);
        }

        [Fact]
        public void DeleteProduct_Informations_DeletesTheListedIds()
        {
            // The ids go as one comma-separated parameter, which parmstolist splits inside the IN
            // clause.
            Assert.Contains(">true<", Call("DeleteProduct_Informations", "<ProductIds>3,7</ProductIds>"));
            Assert.Contains("DELETE FROM PelroRioCommon..Product_Class WHERE Product_Id IN (SELECT VALUE FROM PelroRioCommon..parmstolist (@ProductIds, ','))", _b.SqlOutput);
            Assert.Contains("@ProductIds=3,7", _b.SqlOutput);
        }

        // The name count (the first of the two counts) answers; a single space as the id leaves no product out.
        [Theory]
        [InlineData("5", true)]
        [InlineData(" ", false)]
        public void DB_CheckDuplicate_AnswersTheNameCount(string ids, bool excludes)
        {
            // Two Total rows, 2 and 9. The answer is 2, so the first count read is the one
            // returned.
            _b.Rows("Product_Class", "Total:int", "2", "9");

            Assert.Contains("<DB_CheckDuplicateResult>2<", Call("DB_CheckDuplicate", "<ProductIds>" + ids + "</ProductIds><sProductName>Dual</sProductName><sProductCode>DCI</sProductCode>"));
            Assert.Contains("WHERE Product_Name = @sProductName", _b.SqlOutput);
            // With id 5 the query excludes that product by id. With a single space the clause is
            // absent, so no product is left out.
            Assert.Equal(excludes, _b.SqlOutput.Contains("AND Product_Id <> @ProductIds"));
        }

        [Fact]
        public void DB_GetApplicationUserGroups_AnswersTheApplicationUsers()
        {
            // Only the Application role row may appear; the Login row for ops must not.
            _b.Rows("Users", "U_ID,Role", "DEALERS,Application", "ops,Login");

            string body = Call("DB_GetApplicationUserGroups", "");

            Assert.Contains("U_ID>DEALERS<", body);
            Assert.DoesNotContain("ops", body);
        }

        private static string Product(int id, string code) =>
            "<IProductMasterIn " + Ns + "><a:DC_ProductMaster_In><a:CustomerExcludeInclude> I </a:CustomerExcludeInclude><a:EntityID>7</a:EntityID><a:GlobalServerDate>01-Mar-2026</a:GlobalServerDate>"
            + "<a:InternalProductClass>DCI </a:InternalProductClass><a:ProductCode>" + code + "</a:ProductCode><a:ProductId>" + id + "</a:ProductId>"
            + "<a:ProductName>Dual currency</a:ProductName><a:SubProductCode>SUB1</a:SubProductCode><a:UserID>ops</a:UserID></a:DC_ProductMaster_In></IProductMasterIn>";

        // A stored id is updated, a new one inserted (by an identity column here, as sys.syscolumns says: no id is written).
        [Fact]
        public void DB_InsertUpdate_Product_Class_UpdatesAStoredProductAndInsertsANewOne()
        {
            _b.Rows("Product_Class", "Product_Id:int,Product_Code", "5,DCI");
            _b.Rows("syscolumns", "status:int", "128");

            // Id 5 is stored, so the first save updates. SubProductCode lands in PC_Misc1 and ' I
            // ' is bound trimmed.
            Assert.Contains(">true<", Call("DB_InsertUpdate_Product_Class", Product(5, "DCI")));
            Assert.Contains("UPDATE PelroRioCommon..Product_Class SET Product_Name= @ProductName,", _b.SqlOutput);
            Assert.Contains(",PC_Misc1=@SubProductCode", _b.SqlOutput);
            Assert.Contains("@CustomerExcludeInclude=I ", _b.SqlOutput);

            // Id 6 is new, so the second save inserts, and ' NEW ' is bound as NEW.
            Assert.Contains(">true<", Call("DB_InsertUpdate_Product_Class", Product(6, " NEW ")));
            string sql = _b.SqlOutput;
            Assert.Contains("INSERT INTO PelroRioCommon..Product_Class (", sql);
            Assert.Contains("PRODUCT_CODE, PRODUCT_NAME, INTERNAL_PRODUCT_CLASS, CUSTOMER_INCLUDE_EXCLUDE, CREATED_BY, CREATED_AT", sql);
            Assert.Contains("@ProductCode=NEW @ProductName=Dual currency @InternalProductClass=DCI", sql);
            // Searching only from the INSERT onward keeps the earlier UPDATE text in the output
            // out of this check on Product_Id.
            Assert.DoesNotContain("Product_Id, ", sql.Substring(sql.IndexOf("INSERT INTO")));
        }

        // A failed save answers false: a new product without a code can't be inserted.
        [Fact]
        public void DB_InsertUpdate_Product_Class_AnswersFalseWhenTheSaveFails()
        {
            // The ProductCode element is removed entirely, not just emptied. The save answers
            // false and no INSERT is issued.
            string body = Call("DB_InsertUpdate_Product_Class", Product(6, "").Replace("<a:ProductCode></a:ProductCode>", ""));

            Assert.Contains(">false<", body);
            Assert.DoesNotContain("INSERT INTO", _b.SqlOutput);
        }
    }
}
