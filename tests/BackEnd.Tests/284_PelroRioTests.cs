/*
 * Calls the wrapper's webHttp operations with JSON bodies. Each test seeds the rows a procedure
 * returns, then checks the JSON answer and the parameters recorded in the fixture's SQL output.
 * Post builds the operation URL from the fixture's address for the part and service. The status
 * assertions pass the body as their message, so a failure shows the service's error.
 */
using System.Net;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>284_PelroRio: the barrier watch wrapper (WrapperPelriVo, webHttp), as the host hosts it.</summary>
    [Collection("BackEnd")]
    [ClearRowsAfterTest]
    public class WrapperPelriVoTests
    {
        private readonly BackEndFixture _b;

        public WrapperPelriVoTests(BackEndFixture b)
        {
            _b = b;
        }

        private (HttpStatusCode Status, string Body) Post(string operation, string json)
        {
            return _b.PostJson(_b.Address("284_PelroRio", "WrapperPelriVo") + "/" + operation, json);
        }

        [Fact]
        public void Get_KI_KO_WatchData_AnswersTheWatchRowsOfItsProcedure()
        {
            // Numbers are seeded as text and come back as JSON strings, as the "0.93" assertion
            // shows.
            _b.Rows("USP_Get_KI_KO_Watch_Data_New", "note_master_ID,STATUS,Ratio", "N7,KI,0.93");
            var (status, body) = Post("Get_KI_KO_WatchData", "{\"FromDate\":\"01-Jan-2026\",\"ToDate\":\"31-Jan-2026\",\"DateFilterType\":\"T\",\"view\":\"KI\",\"scheme\":\"S1\"}");
            Assert.True(status == HttpStatusCode.OK, body);
            Assert.Contains("\"note_master_ID\":\"N7\"", body);
            Assert.Contains("\"Ratio\":\"0.93\"", body);
            Assert.Contains("@FromDate=01-Jan-2026", _b.SqlOutput);
            Assert.Contains("@scheme=S1", _b.SqlOutput);
        }

        // Each view has its own procedure; a view of none names no procedure and the call fails.
        [Fact]
        public void Get_Infographics_Data_CallsTheViewsProcedure_AndFailsForAnUnknownView()
        {
            _b.Rows("USP_Get_Infographics_Data_DTM", "Product_Name,No_Of_Orders", "Autocall,4");
            var (status, body) = Post("Get_Infographics_Data", "{\"View\":\"DTM\",\"Scheme\":\"S2\"}");
            Assert.True(status == HttpStatusCode.OK, body);
            Assert.Contains("\"No_Of_Orders\":\"4\"", body);
            Assert.Contains("@Scheme=S2", _b.SqlOutput);
            // The same body with an unknown view gets HTTP 500, not an empty answer.
            Assert.Equal(HttpStatusCode.InternalServerError, Post("Get_Infographics_Data", "{\"View\":\"XX\",\"Scheme\":\"S2\"}").Status);
        }

        // The template's script runs on each row of the email XML, with the template's columns that the XML lacks as N/A.
        [Fact]
        public void Get_PelriVoWrapper_Data_RunsTheTemplatesScriptOnEachRow()
        {
            // Two rows list the template's columns: Ccy and Desk.
            _b.Rows("Usp_FetchInitEXP", "Column_Name", "Ccy", "Desk");
            _b.Rows("Usp_FetchPelriVoScript", "Script", "return Email.Qty + \"/\" + Email.Ccy + \"/\" + Email.Desk;");
            string xml = "<NewDataSet><Email><Qty>5</Qty></Email><Email><Qty>9</Qty><Ccy>USD</Ccy></Email></NewDataSet>";
            var (status, body) = Post("Get_PelriVoWrapper_Data", "{\"strEmailXML\":\"" + xml.Replace("\"", "\\\"") + "\",\"strTemplate\":\"T284c\"}");
            Assert.True(status == HttpStatusCode.OK, body);
            // Row one has Qty 5 and no Ccy. Ccy exists from row two, so it is empty. No row has
            // Desk, so it becomes N/A. That gives "5//N/A", then "9/USD/N/A", joined by a comma.
            Assert.True(body.Contains(">5//N/A,9/USD/N/A<"), body);
            Assert.Contains("@DataType=Email_PelriVoScripts_EvaluateSolveFor", _b.SqlOutput);
        }

        [Fact]
        public void Get_PelriVoWrapper_Data_FailsOnAScriptThatDoesNotCompile()
        {
            // The script names an undefined identifier, so compiling it fails and the call answers
            // HTTP 500.
            _b.Rows("Usp_FetchPelriVoScript", "Script", "return nope;");
            var (status, _) = Post("Get_PelriVoWrapper_Data", "{\"strEmailXML\":\"<D><E><A>1</A></E></D>\",\"strTemplate\":\"T284b\"}");
            Assert.Equal(HttpStatusCode.InternalServerError, status);
        }
    }
}
