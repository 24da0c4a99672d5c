/*
 * Drives the client reporting response service by SOAP while a local HttpListener stands in as the
 * server the response's document links point at. The constructor starts that listener and creates
 * Indicative and Final folders under a fresh temp directory. It then points entity 4's response
 * folder and link settings at that directory and a portal prefix, and stages the JSON parser's row
 * of termsheet links. Each test picks a terms kind with Kind and sends Respond. It then checks the
 * SOAP result, the saved files and the tracking procedure's parameters. Dispose closes the
 * listener, deletes the directory and calls Settings with no entries.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 041_PelroRioServicesClientReportingR: the client reporting response service (ClientReportingResAPI), as the host hosts it,
    /// with a document server of the test's own on 127.0.0.1 that answers each link with its path.
    /// </summary>
    [Collection("BackEnd")]
    public class ClientReportingResAPITests : IDisposable
    {
        private const string Part = "041_PelroRioServicesClientReportingR";
        private readonly BackEndFixture _b;
        /// <summary>
        /// Serves the termsheet links staged for USP_Response_SOLAR_JsonParser.
        /// </summary>
        private readonly HttpListener _docs = new HttpListener();
        private readonly string _site;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own directory.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "crr041-" + Guid.NewGuid().ToString("N"));

        public ClientReportingResAPITests(BackEndFixture b)
        {
            _b = b;
            // HttpListener prefixes must end with "/", and the links staged below all sit under
            // this prefix.
            _site = "http://127.0.0.1:" + BackEndFixture.FreePort() + "/docs/";
            _docs.Prefixes.Add(_site);
            _docs.Start();
            // Each request is answered with "doc " and its path, so a saved file shows which link
            // it came from. For example, ts.pdf is saved as "doc /docs/ts.pdf".
            Task.Run(() =>
            {
                while (_docs.IsListening)
                {
                    HttpListenerContext context;
                    // GetContext throws once Dispose closes the listener, and returning ends the
                    // loop.
                    try { context = _docs.GetContext(); } catch (Exception) { return; }
                    byte[] doc = Encoding.UTF8.GetBytes("doc " + context.Request.Url.AbsolutePath);
                    context.Response.OutputStream.Write(doc, 0, doc.Length);
                    context.Response.Close();
                }
            });
            Directory.CreateDirectory(Path.Combine(_dir, "Indicative"));
            Directory.CreateDirectory(Path.Combine(_dir, "Final"));
            _b.Settings("ClientReporting_Response," + _dir + ",4,", "ClientReporting_Response_Link,http://portal/ts?f=,4,");
            // linkFinalTermsPdf is left empty, so the final terms have only a Word link (ft.docx).
            // The indicative termsheet has both ts.docx and ts.pdf.
            _b.Rows("USP_Response_SOLAR_JsonParser", "fileresult,fileresultPdf,linkTermsheet,linkTermsheetPdf,linkFinalTerms,linkFinalTermsPdf",
                "ok,ok," + _site + "ts.docx," + _site + "ts.pdf," + _site + "ft.docx,");
        }

        public void Dispose()
        {
            _docs.Close();
            Directory.Delete(_dir, true);
            _b.Settings();
        }

        private (HttpStatusCode Status, string Body) Respond(string eventCode)
        {
            // DealRef goes out as @RequestId and @idForUpdate, and Entity_Id 4 matches the
            // settings made in the constructor.
            return _b.Soap(_b.Address(Part, "ClientReportingResAPI"), "IClientReportingResAPI", "Get_ClientReporting_Response",
                "<responseJSON>{\"successful\":true}</responseJSON><DealRef>DEAL1</DealRef><Product_Code>FCN</Product_Code><Template_Code>T1</Template_Code>"
                + "<Event_Code>" + eventCode + "</Event_Code><UCP_Template_Id>U1</UCP_Template_Id><App_UID>ops</App_UID><Entity_Id>4</Entity_Id>"
                + "<UCPTokenId>K</UCPTokenId><UCPButtonId>B</UCPButtonId><responseTemplateContent>x</responseTemplateContent>");
        }

        private void Kind(string kind)
        {
            // Maps data value EV to the given kind in Misc1. Respond sends Event_Code EV, so this
            // row decides Indicative, Final or neither.
            _b.Rows("USP_Get_CommonDataValSolar_ClientReporting", "Data_Type,Data_Value,Misc1", "SOLAR_Indicative_Final,EV," + kind);
        }

        [Fact]
        public void Get_ClientReporting_Response_StoresAndTracksTheIndicativeTermsheets()
        {
            Kind("Indicative");
            // The tracking procedure's "INSERTED" result must come back as "Created new record".
            _b.Rows("USP_Insert_Update_ClientReporting_Into_DocGenTracking", "Result", "INSERTED");

            var (status, body) = Respond("EV");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Get_ClientReporting_ResponseResult>Created new record<", body);
            // Ordering by extension puts ".docx" before ".pdf", so files[1] is the PDF.
            string[] files = Directory.GetFiles(Path.Combine(_dir, "Indicative")).OrderBy(Path.GetExtension).ToArray();
            Assert.Equal(new[] { ".docx", ".pdf" }, files.Select(Path.GetExtension));
            Assert.Equal("doc /docs/ts.pdf", File.ReadAllText(files[1]));
            string sql = _b.SqlOutput;
            Assert.Contains("USP_Response_SOLAR_JsonParser @ResponseJSON={\"successful\":true} @RequestId=DEAL1 @ProductCode=FCN", sql);
            Assert.Contains("USP_Get_CommonDataValSolar_ClientReporting @DataType=SOLAR_Indicative_Final @DataValue=EV", sql);
            Assert.Contains("@fileName=" + _site + "ts.pdf @idForUpdate=DEAL1 @Event_Code=EV", sql);
            // Tracking records the PDF with the portal prefix from ClientReporting_Response_Link,
            // followed by the saved file name and "&TSType=Indicative".
            Assert.Contains("@DOC_TYPE=PDF @FolderPath=http://portal/ts?f=", sql);
            Assert.Contains(".pdf&TSType=Indicative", sql);
        }

        /// <summary>The tracked link of a Word termsheet names the .docx file that was saved (it named a .pdf that is not there).</summary>
        [Fact]
        public void Get_ClientReporting_Response_LinksTheWordTermsheetByItsOwnName()
        {
            Kind("Indicative");

            Respond("EV");

            // The link must carry the saved .docx file's own name after the portal prefix.
            string docx = Path.GetFileName(Directory.GetFiles(Path.Combine(_dir, "Indicative"), "*.docx").Single());
            Assert.Contains("http://portal/ts?f=" + docx + "&TSType=Indicative", _b.SqlOutput);
        }

        [Fact]
        public void Get_ClientReporting_Response_TakesTheFinalTermsOnlyAndSaysAnUpdate()
        {
            Kind("Final");
            // "UPDATED" from the tracking procedure must come back as "Record Updated".
            _b.Rows("USP_Insert_Update_ClientReporting_Into_DocGenTracking", "Result", "UPDATED");

            var (status, body) = Respond("EV");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Get_ClientReporting_ResponseResult>Record Updated<", body);
            // For the Final kind only ft.docx is saved, the Indicative folder stays empty, and the
            // indicative ts.docx link is never sent.
            Assert.Single(Directory.GetFiles(Path.Combine(_dir, "Final"), "*.docx"));
            Assert.Empty(Directory.GetFiles(Path.Combine(_dir, "Indicative")));
            Assert.DoesNotContain("ts.docx", _b.SqlOutput);
            Assert.Contains("@fileName=" + _site + "ft.docx", _b.SqlOutput);
        }

        [Fact]
        public void Get_ClientReporting_Response_StoresNothingWithoutAKnownTermsKind()
        {
            // No kind is staged for this first call, and the second call uses "Draft", which is
            // neither known kind.
            var (_, none) = Respond("EV");
            Kind("Draft");
            var (_, other) = Respond("EV");

            // Both empty-element forms are rewritten to "<Get_ClientReporting_ResponseResult/>",
            // so either serialization of an empty result matches.
            Assert.Contains("<Get_ClientReporting_ResponseResult/>", none.Replace(" />", "/>").Replace("></Get_ClientReporting_ResponseResult>", "/>"));
            Assert.Contains("<Get_ClientReporting_ResponseResult/>", other.Replace(" />", "/>").Replace("></Get_ClientReporting_ResponseResult>", "/>"));
            // Without a known kind nothing is tracked and no file is saved in any subfolder.
            Assert.DoesNotContain("DocGenTracking", _b.SqlOutput);
            Assert.Empty(Directory.GetFiles(_dir, "*", SearchOption.AllDirectories));
        }
    }
}
