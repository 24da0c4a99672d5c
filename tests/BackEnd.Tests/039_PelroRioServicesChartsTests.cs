/*
 * Exercises the price history chart service over HTTP through the shared BackEndFixture. Each test
 * stages rows for a procedure with Rows, then calls an operation by posting JSON, or by a plain
 * GET for the price route. It checks both the answer and SqlOutput, where the procedure name
 * appears with its parameters. The chart tests first point entity 4's chart folder setting at a
 * fresh temp directory, then inspect the PNG the service writes there. They call Settings with no
 * entries once the service has answered.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>039_PelroRioServicesCharts: the price history chart service (PelroRioHistoryChartService, REST), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PelroRioHistoryChartTests
    {
        /// <summary>
        /// Passed with the service name to Address to build the base URL of this hosted part.
        /// </summary>
        private const string Part = "039_PelroRioServicesCharts";
        private readonly BackEndFixture _b;

        public PelroRioHistoryChartTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Joins the base address and operation as "base/operation" and posts the JSON body. For
        /// example, posting "\"INFY.NS\"" sends a bare JSON string that is the RIC itself.
        /// </summary>
        private (HttpStatusCode Status, string Body) Call(string operation, string json)
        {
            return _b.PostJson(_b.Address(Part, "PelroRioHistoryChartService") + "/" + operation, json);
        }

        private void History()
        {
            // Stages two dated rows for the RIC under the columns RIC, TradeDate and ClosePrice.
            // The tests look for 1522.25 in the POST answer and 1510.5 in the GET answer.
            _b.Rows("usp_getAdjustedPrice_Simple", "RIC,TradeDate,ClosePrice", "INFY.NS,2026-03-02,1510.5", "INFY.NS,2026-03-03,1522.25");
        }

        [Fact]
        public void GetPriceHistory_Data_AnswersTheAdjustedPricesOfTheRic()
        {
            History();

            var (status, body) = Call("GetPriceHistory_Data", "\"INFY.NS\"");

            // The body is the assertion message, so a non-200 status shows what the service
            // answered.
            Assert.True(200 == (int)status, body);
            Assert.Contains("1522.25", body);
            // The posted string reaches the procedure as @RIC, which proves the RIC was passed
            // through rather than fixed.
            Assert.Contains("usp_getAdjustedPrice_Simple @RIC=INFY.NS", _b.SqlOutput);
        }

        [Fact]
        public void GetPriceHistory_Data_JSON_AnswersTheSamePricesByGet()
        {
            History();

            // This route carries the RIC in the path and is read by GET, so WebClient is used here
            // instead of Call.
            string body = new WebClient().DownloadString(_b.Address(Part, "PelroRioHistoryChartService") + "/History/Price/INFY.NS");

            // "[{" shows the answer is a JSON array of objects, and the quoted "1510.5" shows the
            // close price comes back as text.
            Assert.StartsWith("[{", body);
            Assert.Contains("\"ClosePrice\":\"1510.5\"", body);
            Assert.Contains("usp_getAdjustedPrice_Simple @RIC=INFY.NS", _b.SqlOutput);
        }

        [Fact]
        public void getActiveStocks_AnswersTheActiveStocksOfTheEntity()
        {
            _b.Rows("USP_Get_ActiveStocks_HistoryDataExtraction", "Code,QuotedAgainst,XIGNITECODE", "INFY,INR,XINFY");

            // The entity id is posted as the JSON string "4" and arrives as @EntityID=4.
            var (status, body) = Call("getActiveStocks", "\"4\"");

            Assert.True(200 == (int)status, body);
            Assert.Contains("XINFY", body);
            Assert.Contains("USP_Get_ActiveStocks_HistoryDataExtraction @EntityID=4", _b.SqlOutput);
        }

        [Fact]
        public void getRFQDetails_AnswersTheRicsOfTheRfq()
        {
            _b.Rows("usp_Get_RFQ_Details_For_TR_Chart", "RIC_CODE", "TCS.NS");

            var (status, body) = Call("getRFQDetails", "\"RFQ9\"");

            Assert.True(200 == (int)status, body);
            Assert.Contains("TCS.NS", body);
            Assert.Contains("usp_Get_RFQ_Details_For_TR_Chart @RFQID=RFQ9", _b.SqlOutput);
        }

        [Fact]
        public void InsertUpdateMarketPriceHistory_SendsTheContentsAsTheProceduresTable()
        {
            // The Contents rows use keys with spaces, such as "Trade Date". The SQL shows them
            // sent as one table-valued parameter, and the date and price must appear inside it.
            var (status, body) = Call("InsertUpdateMarketPriceHistory",
                "{\"Contents\":[{\"IdentifierType\":\"RIC\",\"Identifier\":\"INFY.NS\",\"RIC\":\"INFY.NS\",\"Trade Date\":\"2026-03-02\",\"Universal Close Price\":\"1510.5\"}]}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("true", body);
            string sql = _b.SqlOutput;
            Assert.Contains("usp_Insert_MarketPriceHistory @UnderlyingData=[TVP", sql);
            Assert.Contains("2026-03-02", sql);
            Assert.Contains("1510.5", sql);
        }

        [Fact]
        public void InsertUpdateMarketAdjustmentFactorHistory_SendsTheContentsAsTheProceduresTable()
        {
            var (status, body) = Call("InsertUpdateMarketAdjustmentFactorHistory",
                "{\"Contents\":[{\"RIC\":\"INFY.NS\",\"Actual Adjustment Type\":\"SPL\",\"Adjustment Factor\":\"0.5\",\"Capital Change Ex Date\":\"2026-02-10\"}]}");

            Assert.True(200 == (int)status, body);
            string sql = _b.SqlOutput;
            Assert.Contains("usp_Insert_MarketAdjustmentFactorHistory @UnderlyingData=[TVP", sql);
            Assert.Contains("SPL", sql);
            Assert.Contains("0.5", sql);
        }

        [Fact]
        public void InsertUpdateMarketPriceHistory_Xignite_SendsTheRowsAsTheProceduresTable()
        {
            // Unlike the previous two inserts, this operation takes a bare JSON array rather than
            // an object with Contents.
            var (status, body) = Call("InsertUpdateMarketPriceHistory_Xignite", "[{\"RIC\":\"INFY.NS\",\"Close_Price\":\"1533.75\",\"Currency\":\"INR\"}]");

            Assert.True(200 == (int)status, body);
            string sql = _b.SqlOutput;
            Assert.Contains("usp_Insert_MarketPriceHistory_Xignite @UnderlyingData=[TVP", sql);
            Assert.Contains("1533.75", sql);
        }

        [Fact]
        public void ClearTablesForNewMarketData_RunsTheClearingProcedure()
        {
            // The operation takes no input, so an empty object is posted.
            var (status, body) = Call("ClearTablesForNewMarketData", "{}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("true", body);
            Assert.Contains("usp_ClearMarketData", _b.SqlOutput);
        }

        [Fact]
        public void getUDTReponseSchema_AnswersTheRowsOfTheXigniteTableType()
        {
            // Rows are staged under the table type's name, and the SQL declares @UnderlyingData of
            // that type. The schema answer therefore comes from a variable of the type, and BBG000
            // must come back.
            _b.Rows("udt_MarketPriceHistory_Xignite", "RIC,FIGI,Close_Price", "INFY.NS,BBG000,1");

            var (status, body) = Call("getUDTReponseSchema", "{}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("BBG000", body);
            Assert.Contains("DECLARE @UnderlyingData [udt_MarketPriceHistory_Xignite]", _b.SqlOutput);
        }

        /// <summary>A chart folder of the test's own as entity 4's TR_AdjustedPriceChartImageFolderPath.</summary>
        private string Folder()
        {
            // The "N" format gives 32 hex digits without hyphens, so each call gets its own
            // folder, stored with a trailing slash.
            string dir = Path.Combine(Path.GetTempPath(), "chart039-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(dir);
            // The entry holds the key, the folder and entity id 4, which matches the EntityID the
            // chart tests post.
            _b.Settings("TR_AdjustedPriceChartImageFolderPath," + dir + ",4,");
            return dir;
        }

        private void Prices()
        {
            // Column types are given after colons. The three trading days give the chart a Close
            // and an Index value for each date.
            _b.Rows("usp_getAdjustedPrice", "TradeDate:datetime,Close:decimal,Index:decimal", "2026-03-02,1510.5,102.5", "2026-03-03,1522.25,103", "2026-03-04,1498,101.25");
        }

        [Fact]
        public void GetHistoryChart_Path_DrawsThePriceColumnsIntoAPngInTheEntitysFolder()
        {
            string dir = Folder();
            Prices();

            var (status, body) = Call("GetHistoryChart_Path", "{\"Underlyingcode\":\"INFY.NS\",\"RFQID\":\"RFQ9\",\"EntityID\":\"4\"}");
            // The settings reset comes before the assertions, so it still runs when one of them
            // fails.
            _b.Settings();

            Assert.True(200 == (int)status, body);
            // Single fails unless exactly one file was written into the fresh folder.
            string file = Directory.GetFiles(dir).Single();
            // The file name starts with "Graph_" and the posted RFQID, and the answer must contain
            // the name.
            Assert.StartsWith("Graph_RFQ9_", Path.GetFileName(file));
            Assert.Contains(Path.GetFileName(file), body);
            using (var image = System.Drawing.Image.FromFile(file))
            {
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Png.Guid, image.RawFormat.Guid);
                // The chart is drawn at 600 by 300 pixels.
                Assert.Equal(600, image.Width);
                Assert.Equal(300, image.Height);
            }
            // Both the RIC and the RFQID reach usp_getAdjustedPrice.
            Assert.Contains("usp_getAdjustedPrice @RIC=INFY.NS @RFQID=RFQ9", _b.SqlOutput);
            // Cleanup is reached only when every assertion has passed.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void GetHistoryChart_Path_IsEmptyWithoutRowsAndForAnRfqIdUnfitForAFileName()
        {
            string dir = Folder();
            // This first call comes before Prices, so the procedure has no rows to chart.
            var (_, none) = Call("GetHistoryChart_Path", "{\"Underlyingcode\":\"INFY.NS\",\"RFQID\":\"RFQ9\",\"EntityID\":\"4\"}");
            Prices();
            // Rows are staged by now, but "R/9" holds a slash and cannot form a file name.
            var (_, unfit) = Call("GetHistoryChart_Path", "{\"Underlyingcode\":\"INFY.NS\",\"RFQID\":\"R/9\",\"EntityID\":\"4\"}");
            _b.Settings();

            Assert.DoesNotContain("Graph_", none);
            Assert.DoesNotContain("Graph_", unfit);
            // Neither call may leave any file in the folder.
            Assert.Empty(Directory.GetFiles(dir));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void GetHistoryChart_Image_AnswersTheChartsPng()
        {
            string dir = Folder();
            Prices();

            var (status, body) = Call("GetHistoryChart_Image", "{\"Underlyingcode\":\"INFY.NS\",\"RFQID\":\"RFQ8\",\"EntityID\":\"4\"}");
            _b.Settings();

            Assert.True(200 == (int)status, body);
            // A PNG starts with byte 0x89 followed by the letters "PNG", so characters 1 to 3 of
            // the body must read "PNG".
            Assert.Equal("PNG", body.Substring(1, 3));
            Directory.Delete(dir, true);
        }
    }
}
