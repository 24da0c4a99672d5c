/*
 * Calls the market-wise forecast and vol service over SOAP for reads, a delete, and inserts or
 * updates, checking both the replies and the statements in the fixture's SQL output. Call turns
 * the status into an int and never asserts, so each test checks the status itself. Record and D
 * build the data contract records that the insert operation takes.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>164_PelroRioServicesMarketWiseFV: the market-wise forecast and vol service (ImportService), as the host hosts it.</summary>
    [Collection("BackEnd")]
    [ClearRowsAfterTest]
    public class MarketWiseFVTests
    {
        /// <summary>
        /// This is the namespace of the record data contract. The d prefix in Record's elements
        /// resolves through it, so each record must be sent inside an element that carries this
        /// declaration.
        /// </summary>
        private const string D = "xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketWiseFV\"";
        private readonly BackEndFixture _b;

        public MarketWiseFVTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("164_PelroRioServicesMarketWiseFV", "ImportService"), "IMarketWiseFV", operation, body);
            return ((int)status, answer);
        }

        /// <summary>
        /// Emits the members in alphabetical order (Forecast, ID, Market, Vol), which is the order
        /// the data contract serializer reads by default.
        /// </summary>
        private static string Record(string id, string market, string forecast, string vol)
        {
            return "<d:DC_InsertRecord><d:MWFV_Forecast>" + forecast + "</d:MWFV_Forecast><d:MWFV_ID>" + id + "</d:MWFV_ID><d:MWFV_Market>" + market
                + "</d:MWFV_Market><d:MWFV_Vol>" + vol + "</d:MWFV_Vol></d:DC_InsertRecord>";
        }

        [Fact]
        public void GetMarketGridDetails_AnswersTheStoredRowsAndNothingForNone()
        {
            // This call comes before any row is given, so its result is expected to be nil rather
            // than an empty list.
            var (_, none) = Call("getMarketGridDetails", "");
            _b.Rows("MarketWiseForecastAndVol", "MWFV_ID:int,MWFV_Market,MWFV_Forecast,MWFV_Vol", "7,NSE,1.25,18.5");

            var (status, body) = Call("getMarketGridDetails", "");

            Assert.True(status == 200, body);
            Assert.Contains("MWFV_ID>7<", body);
            Assert.Contains("MWFV_Market>NSE<", body);
            Assert.Contains("MWFV_Vol>18.5<", body);
            Assert.Matches("getMarketGridDetailsResult[^>]*nil=\"true\"", none);
        }

        [Fact]
        public void GetExchangeName_AnswersTheExchanges()
        {
            _b.Rows("Note_Exchange", "Exchange_Name", "NSE", "LSE");

            var (status, body) = Call("getExchangeName", "");

            Assert.True(status == 200, body);
            Assert.Contains("Exchange_Name>LSE<", body);
            Assert.Contains("select Exchange_Name from", _b.SqlOutput);
        }

        [Fact]
        public void DeleteRecord_DeletesTheRowOfTheId()
        {
            var (status, body) = Call("DeleteRecord", "<Id>7</Id>");

            Assert.True(status == 200, body);
            Assert.Contains("DeleteRecordResult>true<", body);
            // The pattern accepts the id logged as 7, '7 or N'7, so the test does not depend on
            // how the parameter value is quoted.
            Assert.Matches("DELETE FROM .*MarketWiseForecastAndVol .*MWFV_ID=@MWFV_ID.*@MWFV_ID=N?'?7", _b.SqlOutput);
        }

        [Fact]
        public void InsertRecord_InsertsInModeIUpdatesByIdInModeUAndWritesNothingElse()
        {
            // The record has an empty id in mode I, and the expected column list leaves MWFV_ID
            // out of the insert.
            var (status, inserted) = Call("InsertRecord", "<InsertRecord " + D + ">" + Record("", "NSE", "1.25", "18.5") + "</InsertRecord><mode>I</mode>");
            var (_, updated) = Call("InsertRecord", "<InsertRecord " + D + ">" + Record("7", "LSE", "2", "20") + "</InsertRecord><mode>U</mode>");
            // The SQL output is captured after the two valid calls. The lowercase u call below
            // must add nothing to it, which shows that mode matching is case sensitive.
            string sql = _b.SqlOutput;
            var (_, other) = Call("InsertRecord", "<InsertRecord " + D + ">" + Record("7", "LSE", "2", "20") + "</InsertRecord><mode>u</mode>");

            Assert.True(status == 200, inserted);
            Assert.Contains("InsertRecordResult>true<", inserted);
            Assert.Contains("InsertRecordResult>true<", updated);
            Assert.Contains("InsertRecordResult>false<", other);
            Assert.Contains("(MWFV_Market,MWFV_Forecast,MWFV_Vol)", sql);
            Assert.Contains("NSE", sql);
            Assert.Contains("where  MWFV_ID = @MWFV_ID", sql);
            Assert.Contains("LSE", sql);
            // Skipping the captured length leaves only the output written by the lowercase u call.
            Assert.DoesNotContain("MarketWiseForecastAndVol", _b.SqlOutput.Substring(sql.Length));
        }
    }
}
