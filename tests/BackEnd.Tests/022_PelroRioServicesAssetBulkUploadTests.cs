/*
 * Checks the asset bulk upload service over SOAP. Tests seed AssetDef rows, call an operation
 * through Call, then check the answer and the recorded SQL. The save test posts two venue/ISIN
 * records, one containing apostrophes. It expects one update per record, with each apostrophe
 * doubled inside its quoted literal.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>022_PelroRioServicesAssetBulkUpload: the asset bulk upload service (execution venues by ISIN), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class AssetBulkUploadTests
    {
        /// <summary>
        /// The prefix for the namespace of the record data contract, used for the items in the save
        /// request.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.Asset_BulkUpload\"";
        private readonly BackEndFixture _b;

        public AssetBulkUploadTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode, string) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("022_PelroRioServicesAssetBulkUpload", "Asset_bulkupload"), "IAsset_bulkupload", operation, body);
        }

        [Fact]
        public void Get_AssetBulkupload_ListsTheIsinsWithTheirVenues()
        {
            // Two ISINs with different venues. Both must be listed, each with its venue.
            _b.Rows("AssetDef", "ISIN_code,ExecutionVenue", "DE0001,XETRA", "US0002,NYSE");

            var (status, body) = Call("Get_AssetBulkupload", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("ExecutionVenue>XETRA<", body);
            Assert.Contains("ISIN_code>DE0001<", body);
            Assert.Contains("ISIN_code>US0002<", body);
            // The query uses distinct, so an ISIN/venue pair repeated in the table would be listed
            // once.
            Assert.Contains("SELECT distinct ISIN_code ,ExecutionVenue", _b.SqlOutput);
        }

        [Fact]
        public void Get_ISINCode_ListsTheIsins()
        {
            _b.Rows("AssetDef", "ISIN_code", "FR0003");

            var (status, body) = Call("Get_ISINCode", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("ISIN_code>FR0003<", body);
            // Null and empty codes are excluded, and the list is sorted ascending.
            Assert.Contains("where ISIN_code IS NOT NULL and ISIN_code != '' order by ISIN_code asc", _b.SqlOutput);
        }

        [Fact]
        public void DB_Save_AssetBulkUpload_Excel_Records_UpdatesEachIsinsVenueWithQuotesDoubled()
        {
            // dc_Asset_ is the operation's parameter element, and each item inside it is one
            // DC_Asset_bulkupload record.
            var (status, body) = Call("DB_Save_AssetBulkUpload_Excel_Records", "<dc_Asset_ " + Dc + ">"
                + "<a:DC_Asset_bulkupload><a:ExecutionVenue>LSE</a:ExecutionVenue><a:ISIN_code>GB0004</a:ISIN_code></a:DC_Asset_bulkupload>"
                + "<a:DC_Asset_bulkupload><a:ExecutionVenue>O'Hare</a:ExecutionVenue><a:ISIN_code>US'5</a:ISIN_code></a:DC_Asset_bulkupload></dc_Asset_>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Save_AssetBulkUpload_Excel_RecordsResult>true<", body);
            string sql = _b.SqlOutput;
            // Each record produces its own update, setting the venue where the ISIN matches.
            Assert.Contains("ExecutionVenue = 'LSE'", sql);
            Assert.Contains("Where ISIN_code ='GB0004'", sql);
            // Each single quote becomes two, so the value stays inside its quoted literal, for
            // both the venue and the ISIN.
            Assert.Contains("ExecutionVenue = 'O''Hare'", sql);
            Assert.Contains("Where ISIN_code ='US''5'", sql);
        }
    }
}
