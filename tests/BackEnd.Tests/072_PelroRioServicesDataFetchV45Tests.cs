/*
 * Tests the data fetch SOAP service, whose operations run SQL text given by the caller. Call posts
 * one IDataFetch operation and fails the test on any status but 200. GetDataForSQL answers the
 * selected rows as XML elements named after their columns, and InsertUpdateDataForSQL answers the
 * count of rows affected.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>072_PelroRioServicesDataFetchV45: the data fetch service (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class DataFetchTests
    {
        private readonly BackEndFixture _b;

        public DataFetchTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("072_PelroRioServicesDataFetchV45", "DataFetch"), "IDataFetch", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        [Fact]
        public void GetDatabaseNames_ReadsTheServersDatabases()
        {
            // The seeded databases rows are the server's database list that GetDatabaseNames
            // reads, one Name element per row.
            _b.Rows("databases", "name", "CommonDB", "RatesDB");
            string body = Call("GetDatabaseNames", "");
            Assert.Contains("Name>CommonDB</", body);
            Assert.Contains("Name>RatesDB</", body);
        }

        [Fact]
        public void GetDataForSQL_AnswersTheRowsOfTheQuery()
        {
            _b.Rows("Trades", "Id:int,Pair", "1,EURUSD");
            string body = Call("GetDataForSQL", "<strSQLstring>SELECT Id, Pair FROM Trades</strSQLstring>");
            Assert.Contains("<Pair>EURUSD</Pair>", body);
            Assert.Contains("SELECT Id, Pair FROM Trades", _b.SqlOutput);
        }

        [Fact]
        public void InsertUpdateDataForSQL_AnswersTheRowsAffected()
        {
            _b.Rows("Trades", "Id:int,Pair", "1,EURUSD", "2,EURUSD", "3,USDJPY");
            // Two of the three seeded rows have EURUSD, so the update affects 2 rows and that
            // count is the result.
            Assert.Contains("InsertUpdateDataForSQLResult>2<", Call("InsertUpdateDataForSQL", "<strSQLstring>UPDATE Trades SET Pair = 'X' WHERE Pair = 'EURUSD'</strSQLstring>"));
        }
    }
}
