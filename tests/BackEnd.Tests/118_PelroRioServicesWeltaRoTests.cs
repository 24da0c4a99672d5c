/*
 * Tests the document save of the WeltaRo SOAP service. The service decodes the Base64 file from
 * the response JSON and writes it into a folder under the configured response directory. It picks
 * that folder from the kind the common-data procedure maps the event to, then records a link
 * through the doc flow procedure. Each test gets its own temporary directory with Indicative and
 * Final subfolders, set up in the constructor and removed in Dispose. The cases cover both linked
 * kinds, another kind, empty data and data that is not Base64.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>118_PelroRioServicesWeltaRo: the client reporting document download (WeltaRo), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class WeltaRoTests : IDisposable
    {
        private const string Part = "118_PelroRioServicesWeltaRo";
        private readonly BackEndFixture _b;
        /// <summary>
        /// A fresh folder name per test instance, so parallel or earlier runs never share files.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "welta118-" + Guid.NewGuid().ToString("N"));

        public WeltaRoTests(BackEndFixture b)
        {
            _b = b;
            Directory.CreateDirectory(Path.Combine(_dir, "Indicative"));
            Directory.CreateDirectory(Path.Combine(_dir, "Final"));
            // Points the response directory and link prefix at this test's folder for entity 4,
            // the Entity_Id the request sends.
            _b.Settings("ClientReporting_Response," + _dir + ",4,", "ClientReporting_Response_Link,http://portal/ts?f=,4,");
        }

        public void Dispose()
        {
            // Recursive, so any files written by the service go with the folder.
            Directory.Delete(_dir, true);
            _b.Settings();
        }

        // "EV_D1_" is six characters, so the Base64 file name of "EV_D1_<15 digits>" holds no '/'.
        private (System.Net.HttpStatusCode Status, string Body) Save(string fileBase64, string kind = null)
        {
            // Maps event EV to the given kind through Misc1; with no kind, nothing is seeded here.
            if (kind != null) _b.Rows("USP_Get_CommonDataValSolar_ClientReporting", "Data_Type,Data_Value,Misc1", "SOLAR_INTMap_IndicativeFinal,EV," + kind);
            return _b.Soap(_b.Address(Part, "WeltaRo"), "IWeltaRo", "CR_DownloadSave_DocData_InDocgen",
                "<responseJSON>{\"dataHandler\":\"h\",\"fileBase64\":\"" + fileBase64 + "\"}</responseJSON><DealRef>D1</DealRef><Product_Code>FCN</Product_Code>"
                + "<Template_Code>T</Template_Code><Event_Code>EV</Event_Code><UCP_Template_Id>U</UCP_Template_Id><App_UID>ops</App_UID>"
                + "<Entity_Id>4</Entity_Id><UCPTokenId>K</UCPTokenId><UCPButtonId>B</UCPButtonId><responseTemplateContent>x</responseTemplateContent>");
        }

        /// <summary>
        /// Base64 of the four bytes "%PDF"; the SQL records the document type as PDF.
        /// </summary>
        private static string Pdf = Convert.ToBase64String(Encoding.ASCII.GetBytes("%PDF"));

        [Fact]
        public void CR_DownloadSave_DocData_InDocgen_StoresTheIndicativeFileAndRecordsItsLink()
        {
            var (status, body) = Save(Pdf, "Indicative");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CR_DownloadSave_DocData_InDocgenResult>true<", body);
            // Exactly one file must be written to Indicative, and its content must be the decoded
            // bytes.
            string file = Assert.Single(Directory.GetFiles(Path.Combine(_dir, "Indicative")));
            Assert.Equal("%PDF", File.ReadAllText(file));
            string sql = _b.SqlOutput;
            Assert.Contains("USP_Get_CommonDataValSolar_ClientReporting @DataType=SOLAR_INTMap_IndicativeFinal @DataValue=EV", sql);
            Assert.Contains("USP_Update_CR_DocFlow_Response_In_Docgen @ResponseData=", sql);
            // The Indicative link is the prefix followed by the file name and TSType; the
            // ampersand appears as &amp; in the logged call.
            Assert.Contains("@DealRefID=D1 @Event_Code=EV @DOC_TYPE=PDF @ResponseLink=http://portal/ts?f=" + Path.GetFileName(file) + "&amp;TSType=Indicative", sql);
        }

        [Fact]
        public void CR_DownloadSave_DocData_InDocgen_LinksTheFinalFileById()
        {
            var (_, body) = Save(Pdf, "Final");

            Assert.Contains("Result>true<", body);
            string file = Assert.Single(Directory.GetFiles(Path.Combine(_dir, "Final")));
            // The Final link instead puts the file name after ID=, leaving f= empty.
            Assert.Contains("@ResponseLink=http://portal/ts?f=&amp;ID=" + Path.GetFileName(file) + "&amp;TSType=Final", _b.SqlOutput);
        }

        [Fact]
        public void CR_DownloadSave_DocData_InDocgen_WritesNoFileForAnotherKindAndNothingWithoutData()
        {
            var (_, other) = Save(Pdf, "Draft");
            // The log is taken before the empty save so its doc flow count can be compared
            // afterwards.
            string sql = _b.SqlOutput;
            var (_, none) = Save("");

            Assert.Contains("Result>true<", other);
            // An unmapped kind still records the response, but with an empty link.
            Assert.Contains("@DealRefID=D1 @Event_Code=EV @DOC_TYPE=PDF @ResponseLink= =>", sql);
            // Neither call writes a file anywhere under the folder.
            Assert.Empty(Directory.GetFiles(_dir, "*", SearchOption.AllDirectories));
            Assert.Contains("Result>false<", none);
            // Equal counts show that the empty save made no further doc flow call.
            Assert.Equal(Regex.Matches(sql, "CR_DocFlow").Count, Regex.Matches(_b.SqlOutput, "CR_DocFlow").Count);
        }

        [Fact]
        public void CR_DownloadSave_DocData_InDocgen_FaultsOnDataThatIsNoBase64()
        {
            // Decoding fails, which faults the call with status 500.
            var (status, body) = Save("not base64!", "Indicative");

            Assert.Equal(500, (int)status);
            Assert.Contains("Fault", body);
            // The doc flow update is never reached, so the link is recorded only after the data
            // decodes.
            Assert.DoesNotContain("USP_Update_CR_DocFlow", _b.SqlOutput);
        }
    }
}
