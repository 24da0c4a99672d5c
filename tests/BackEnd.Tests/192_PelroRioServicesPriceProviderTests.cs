/*
 * Tests the price provider SOAP service end to end through the shared fixture. Each test seeds
 * table rows with _b.Rows, calls one operation through Call, and then checks the SOAP answer text
 * and the SQL the service ran, read back from _b.SqlOutput. Call fails the test unless the status
 * is 200, so a test reaches its own asserts only on a successful answer. Row and Dc work together
 * to build data-contract list items.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>192_PelroRioServicesPriceProvider: the price provider settings service (PriceProvider, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PriceProviderTests
    {
        /// <summary>
        /// Declares the a: prefix that Row's elements use; it must sit on the list element
        /// (PriceValue or price_details) that encloses them, or the items would not resolve.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.PriceProvider\"";
        /// <summary>
        /// Column list for the grid test's rows; only EPP_ID is given a type (bigint), and the
        /// other columns are given without one.
        /// </summary>
        private const string Grid = "Product_ID,Product_Name,EPP_ID:bigint,EPP_Entity_ID,EPP_PP_ID,EPP_PICOP_Flag";
        private readonly BackEndFixture _b;

        public PriceProviderTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// The answer is also the assert message, so a non-200 status shows the fault body in the
        /// test output.
        /// </summary>
        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("192_PelroRioServicesPriceProvider", "PriceProvider"), "IPriceProvider", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        /// <summary>
        /// fields must already be a:-prefixed elements; joining two Row results gives a two-item
        /// list.
        /// </summary>
        private static string Row(string fields)
        {
            return "<a:DC_PriceProvider>" + fields + "</a:DC_PriceProvider>";
        }

        [Fact]
        public void GetProductCode_MapsTheProductClassRows()
        {
            _b.Rows("Product_Class", "Product_Id,Internal_Product_Class,Product_Name", "FXO,OPT,FX Option");

            string body = Call("GetProductCode", "");

            Assert.Contains("Internal_Product_Class>OPT<", body);
            Assert.Contains("Product_Name>FX Option<", body);
        }

        [Fact]
        public void GetPriceProvider_ListsOnlyActiveProviders()
        {
            _b.Rows("Price_Provider", "PP_ID,PP_Code,PP_ActiveYN", "1,BBG,Y", "2,RTR,N");

            string body = Call("GetPriceProvider", "");

            Assert.Contains("PP_Code>BBG<", body);
            Assert.DoesNotContain("RTR", body);
        }

        [Fact]
        public void DB_Insert_PriceDetails_WritesEveryRowInOneBatchWithTheSharedProvider()
        {
            // Only the first row has a creator, which is why only @EPP_Created_By0 is checked
            // below.
            string rows = Row("<a:EPP_Created_By>ops</a:EPP_Created_By><a:EPP_Entity_ID>3</a:EPP_Entity_ID><a:EPP_Product_ID>FXO</a:EPP_Product_ID>")
                + Row("<a:EPP_Entity_ID>3</a:EPP_Entity_ID><a:EPP_Product_ID>FXS</a:EPP_Product_ID>");

            string body = Call("DB_Insert_PriceDetails", "<PriceValue " + Dc + ">" + rows + "</PriceValue><strpriceprovider>BBG</strpriceprovider>");

            Assert.Contains(">true<", body);
            string sql = _b.SqlOutput;
            // Parameters are numbered by row index: the FXO row gives @EPP_Product_ID0 and the FXS
            // row gives @EPP_Product_ID1, while the provider BBG, passed once, goes in as one
            // @strpriceprovider.
            Assert.Contains("@EPP_Product_ID0=FXO", sql);
            Assert.Contains("@EPP_Product_ID1=FXS", sql);
            Assert.Contains("@EPP_Created_By0=ops", sql);
            Assert.Contains("@strpriceprovider=BBG", sql);
            Assert.Contains("COMMIT TRANSACTION", sql);
        }

        [Fact]
        public void DB_Update_PriceDetails_UpdatesTheRowOfItsEntityAndId()
        {
            string row = Row("<a:EPP_Entity_ID>3</a:EPP_Entity_ID><a:EPP_ID>17</a:EPP_ID><a:EPP_PICOP_Flag>Y</a:EPP_PICOP_Flag><a:EPP_Product_ID>FXO</a:EPP_Product_ID><a:EPP_Updated_By>ops</a:EPP_Updated_By>");

            string body = Call("DB_Update_PriceDetails", "<PriceValue " + Dc + ">" + row + "</PriceValue>");

            Assert.Contains(">true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@EPP_PICOP_Flag0=Y", sql);
            Assert.Contains("@EPP_Updated_By0=ops", sql);
            // The row's entity 3 and id 17 are what select the row to update.
            Assert.Contains("@Entity=3 @ID=17", sql);
        }

        // The rows are updated in one transaction, committed once after the last row.
        [Fact]
        public void DB_Update_PriceDetails_CommitsAllRowsTogether()
        {
            string rows = Row("<a:EPP_Entity_ID>3</a:EPP_Entity_ID><a:EPP_ID>17</a:EPP_ID>") + Row("<a:EPP_Entity_ID>3</a:EPP_Entity_ID><a:EPP_ID>18</a:EPP_ID>");

            Assert.Contains(">true<", Call("DB_Update_PriceDetails", "<PriceValue " + Dc + ">" + rows + "</PriceValue>"));
            string run = _b.SqlOutput;
            // Cutting at the last BEGIN TRANSACTION keeps only this call's run and drops earlier
            // SQL in the shared log.
            run = run.Substring(run.LastIndexOf("BEGIN TRANSACTION"));
            // The second row's update (ID 18) must come before the COMMIT, so a commit after each
            // row would fail this check.
            Assert.Contains("@Entity=3 @ID=18", run.Substring(0, run.IndexOf("COMMIT TRANSACTION")));
        }

        [Fact]
        public void Get_GridDataValue_FiltersByProviderUnlessAll()
        {
            // Entity 3 has an FXO/BBG row and an FXS/RTR row, and entity 4 has an FXF/BBG row; the
            // BBG filter should keep only id 17, and All should keep both entity 3 rows.
            _b.Rows("Product_Class", Grid, "FXO,FX Option,17,3,BBG,Y", "FXS,FX Swap,18,3,RTR,N", "FXF,FX Forward,19,4,BBG,N");

            string one = Call("Get_GridDataValue", "<Entity>3</Entity><strPriceProvider>BBG</strPriceProvider>");
            string all = Call("Get_GridDataValue", "<Entity>3</Entity><strPriceProvider>All</strPriceProvider>");

            Assert.Contains("EPP_ID>17<", one);
            Assert.Contains("EPP_PICOP_Flag>Y<", one);
            Assert.DoesNotContain("FX Swap", one);
            Assert.Contains("FX Swap", all);
            // The entity filter still applies under All, so entity 4's forward stays out.
            Assert.DoesNotContain("FX Forward", all);
        }

        [Fact]
        public void DB_Delete_DeletesEachRowById()
        {
            string body = Call("DB_Delete", "<price_details " + Dc + "><a:DCDelete><a:EPP_ID>17</a:EPP_ID></a:DCDelete></price_details>");

            Assert.Contains(">true<", body);
            Assert.Contains("Entity_Product_Price_Provider_System_Details WITH(ROWLOCK)", _b.SqlOutput);
            Assert.Contains("@ID=17", _b.SqlOutput);
        }

        [Fact]
        public void CheckDuplicate_TrueOnlyWhenTheProductAndProviderPairIsTaken()
        {
            _b.Rows("Entity_Product_Price_Provider_System_Details", "EPP_ID:bigint,EPP_Product_ID,EPP_PP_ID", "17,FXO,BBG");

            // Row 17 already holds the FXO and BBG pair, so this call answers true, while the same
            // product with RTR answers false.
            Assert.Contains(">true<", Call("CheckDuplicate", "<EPP_ID>0</EPP_ID><EPP_Product_ID>FXO</EPP_Product_ID><strpriceprovider>BBG</strpriceprovider>"));
            Assert.Contains(">false<", Call("CheckDuplicate", "<EPP_ID>0</EPP_ID><EPP_Product_ID>FXO</EPP_Product_ID><strpriceprovider>RTR</strpriceprovider>"));
            Assert.Contains("@EPP_ID=0", _b.SqlOutput);
        }

        [Fact]
        public void PriceProviderLog_Rpt_ReadsTheEntitysLogWithTheChosenActions()
        {
            _b.Rows("Product_Class", "Entity_Id,Product_Name,Action,Old_New_Flag,AuditActionBy", "3,FX Option,Insert,New,ops", "4,FX Swap,Delete,Old,ops");
            // Insert and UpdateNew are on while Delete and UpdateOld are off; the asserted action
            // list has IN and UN plus blank entries. The date flag adds the BETWEEN range, and a
            // login other than All adds the AuditActionBy filter.
            string args = "<I_lngEntity>3</I_lngEntity><I_strLogin>ops</I_strLogin><I_From_Date>01 Dec 2026</I_From_Date><I_To_Date>14 Dec 2026</I_To_Date>"
                + "<I_blnDateFlag>true</I_blnDateFlag><I_blnInsertFlag>true</I_blnInsertFlag><I_blnDeleteFlag>false</I_blnDeleteFlag><I_blnUpdateOldFlag>false</I_blnUpdateOldFlag><I_blnUpdateNewFlag>true</I_blnUpdateNewFlag>";

            string body = Call("PriceProviderLog_Rpt", args);

            Assert.Contains("Action>Insert<", body);
            Assert.DoesNotContain("FX Swap", body);
            string sql = _b.SqlOutput;
            Assert.Contains("in  (' ', 'IN','UN', ' ')", sql);
            Assert.Contains("AuditActionBy = @I_strLogin", sql);
            Assert.Contains("BETWEEN CONVERT(smalldatetime,@I_From_Date ,106)", sql);
        }

        [Fact]
        public void PriceProviderLog_Rpt_AnswersNothingWhenNoRowMatches()
        {
            // Login All and a false date flag leave out both the login filter and the date range,
            // and with every action flag false no row matches, so no DTO element comes back.
            string body = Call("PriceProviderLog_Rpt", "<I_lngEntity>3</I_lngEntity><I_strLogin>All</I_strLogin><I_From_Date/><I_To_Date/>"
                + "<I_blnDateFlag>false</I_blnDateFlag><I_blnInsertFlag>false</I_blnInsertFlag><I_blnDeleteFlag>false</I_blnDeleteFlag><I_blnUpdateOldFlag>false</I_blnUpdateOldFlag><I_blnUpdateNewFlag>false</I_blnUpdateNewFlag>");

            Assert.DoesNotContain("PriceProviderLog_DTO", body);
            Assert.DoesNotContain("AuditActionBy = @I_strLogin", _b.SqlOutput);
            Assert.DoesNotContain("BETWEEN", _b.SqlOutput);
        }
    }
}
