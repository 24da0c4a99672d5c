/*
 * Exercises the DCI landing page SOAP operations through the shared BackEnd fixture. Each test
 * seeds table or procedure rows, calls one operation through Call, then checks the HTTP status,
 * the answer body and the SQL text the fixture recorded. Call fixes the part, service and contract
 * names, so each test passes only the operation and its argument elements.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>080_DCILanding: the DCI landing page service (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class DCILandingPageTests
    {
        private const string Part = "080_DCILanding";
        private readonly BackEndFixture _b;

        public DCILandingPageTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Answers the status and the raw body together without asserting success, so the fault
        /// test can check the 500 itself.
        /// </summary>
        private (System.Net.HttpStatusCode Status, string Body) Call(string operation, string body)
        {
            return _b.Soap(_b.Address(Part, "DCILandingPage"), "IDCLanding", operation, body);
        }

        // The FX pairs tradable by the entity and product: the rows of the joined query, as the table's XML.
        [Fact]
        public void GetDCICcyPair_AnswersTheTradablePairsAsXml()
        {
            // Of three candidates only EURUSD is both FX and active: XAUUSD has the wrong asset
            // type and GBPUSD has flag 0, so the query must filter out both.
            _b.Rows("CrossDef", "Asset_Pair,TypeAsset,ActivationFlag:int", "EURUSD,FX,1", "XAUUSD,CMD,1", "GBPUSD,FX,0");

            var (status, body) = Call("getDCICcyPair", "<strEntityId>7</strEntityId><strProductId>DCI</strProductId>");

            Assert.True(200 == (int)status, body);
            // The table XML travels as a string inside the SOAP body, so its tags appear
            // entity-escaped as &lt; and &gt;.
            Assert.Contains("&lt;Asset_Pair&gt;EURUSD&lt;/Asset_Pair&gt;", body);
            Assert.DoesNotContain("XAUUSD", body);
            Assert.DoesNotContain("GBPUSD", body);
            string sql = _b.SqlOutput;
            // The recorded SQL shows CrossDef joined with a filter on entity and product as
            // parameters, and those parameters bound as 7 and DCI.
            Assert.Contains("FROM PelroRioDefinition..CrossDef CD WITH (NOLOCK),", sql);
            Assert.Contains("STP.STP_Entity_ID = @strEntityId AND STP.ProductId = @strProductId ORDER BY Asset_Pair ASC", sql);
            Assert.Contains("@strEntityId=7 @strProductId=DCI", sql);
        }

        // Family: getDCITopData (USP_Get_DCI_Landing_Page_Data) and getDCIHolidayDates (USP_Get_Holiday_Dates) pass their
        // arguments trimmed to their procedure and answer its rows as the table's XML.
        [Theory]
        [InlineData("getDCITopData", "<DataFor> TOP </DataFor><StartDate>2026-01-01</StartDate><EndDate>2026-02-01 </EndDate>",
            "USP_Get_DCI_Landing_Page_Data", "@DataFor=TOP @StartDate=2026-01-01 @EndDate=2026-02-01")]
        [InlineData("getDCIHolidayDates", "<Ccy> USD</Ccy><Month>3</Month><Year>2026</Year>", "USP_Get_Holiday_Dates", "@Ccy=USD @Month=3 @Year=2026")]
        public void ProcedureReads_AnswerTheProcedureRowsAsXml(string operation, string args, string procedure, string parameters)
        {
            // The rows are seeded under the procedure's name, so the same data serves both
            // operations of the family.
            _b.Rows(procedure, "Pair,Value", "EURUSD,1.25");

            var (status, body) = Call(operation, args);

            Assert.True(200 == (int)status, body);
            Assert.Contains("&lt;Pair&gt;EURUSD&lt;/Pair&gt;", body);
            Assert.Contains("&lt;Value&gt;1.25&lt;/Value&gt;", body);
            // The expected parameters carry no padding: ' TOP ' arrives as TOP and '2026-02-01 '
            // as 2026-02-01, which is what proves the trimming.
            Assert.Contains("EXEC " + procedure + " " + parameters, _b.SqlOutput);
        }

        [Fact]
        public void GetDCITopData_FaultsOnAMissingArgument()
        {
            // EndDate is left out. The 500, the s:Fault and the absence of the procedure from the
            // SQL show the call fails before the database is reached.
            var (status, body) = Call("getDCITopData", "<DataFor>TOP</DataFor><StartDate>2026-01-01</StartDate>");

            Assert.Equal(500, (int)status);
            Assert.Contains("s:Fault", body);
            Assert.DoesNotContain("USP_Get_DCI_Landing_Page_Data", _b.SqlOutput);
        }

        [Fact]
        public void GetDCIHolidayCcy_MapsTheCalendarCurrencies()
        {
            _b.Rows("holidaycalendar", "HolidayCcy", "EUR", "USD");

            var (status, body) = Call("getDCIHolidayCcy", "");

            Assert.True(200 == (int)status, body);
            // Each calendar row maps to its own HolidayCcy element. These are plain tags, unlike
            // the escaped table XML of the other operations.
            Assert.Contains("HolidayCcy>EUR<", body);
            Assert.Contains("HolidayCcy>USD<", body);
            Assert.Contains("SELECT DISTINCT(HolidayCcy) FROM PelroRioDefinition..holidaycalendar", _b.SqlOutput);
        }

        [Fact]
        public void GetDCIHolidayCcy_AnswersNullWithoutRows()
        {
            // No rows are seeded, so the result element comes back with i:nil="true" instead of an
            // empty list.
            var (status, body) = Call("getDCIHolidayCcy", "");

            Assert.True(200 == (int)status, body);
            Assert.Matches("getDCIHolidayCcyResult[^>]*i:nil=\"true\"", body);
        }
    }
}
