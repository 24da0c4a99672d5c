/*
 * Starts the 006_ADEInterfaceAPI web application under Mono with Xsp4StandIn.exe and checks its
 * HTTP answers end to end. The Site fixture makes a private work folder, finds the app folder
 * beside BackEnd.sln, and starts one server per Start call, waiting for its "Listening on port"
 * line before returning the URL. Each test sends requests through Call, which posts an empty JSON
 * object by default, and compares the status and raw body. The canned-answer test writes JSON
 * files into the work folder before calling. The last test starts a second server on a copy of the
 * app with edited settings, and Dispose kills every server started.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>006_ADEInterfaceAPI: the ASP.NET Web API application, run by the xsp4 stand-in on its built folder.</summary>
    [Collection("BackEnd")]
    public class ADEInterfaceAPITests : IClassFixture<ADEInterfaceAPITests.Site>
    {
        private readonly Site _site;

        public ADEInterfaceAPITests(Site site)
        {
            _site = site;
        }

        /// <summary>The stand-in (Xsp4StandIn.exe, on MONO_PATH as xsp4's assemblies are in the GAC) on the app folder, started in a
        /// work folder of its own, where the relative paths of the canned answers in Web.config lead.</summary>
        public sealed class Site : IDisposable
        {
            private readonly List<Process> _servers = new List<Process>();
            /// <summary>
            /// A new GUID-named temp folder for each fixture instance, so canned answer files and
            /// copied apps never collide between runs.
            /// </summary>
            public string Work { get; } = Path.Combine(Path.GetTempPath(), "ADEInterfaceAPI-" + Guid.NewGuid().ToString("N"));
            public string App { get; }
            public string Url { get; }

            public Site()
            {
                // The canned answer test writes its JSON files into this folder, so it must exist
                // before the first call.
                Directory.CreateDirectory(Path.Combine(Work, "ADEResponses"));
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                // The copy happens before the loop below, because that loop rewrites dir as it
                // climbs.
                File.Copy(Path.Combine(dir, "Xsp4StandIn.exe"), Path.Combine(Work, "Xsp4StandIn.exe"));
                while (!File.Exists(Path.Combine(dir, "BackEnd.sln"))) dir = Path.GetDirectoryName(dir.TrimEnd('/', '\\'));
                App = Path.Combine(dir, "006_ADEInterfaceAPI");
                Url = Start(App);
            }

            /// <summary>
            /// Can be called more than once. Each server gets its own free port and is recorded in
            /// _servers, so Dispose stops servers started later by tests too.
            /// </summary>
            public string Start(string app)
            {
                int port = BackEndFixture.FreePort();
                var start = new ProcessStartInfo("mono", "Xsp4StandIn.exe --address 127.0.0.1 --port " + port + " --root \"" + app + "\" --nonstop")
                {
                    WorkingDirectory = Work,
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                };
                start.EnvironmentVariables["MONO_PATH"] = Work;
                var server = Process.Start(start);
                _servers.Add(server);
                string line;
                // Blocks until the server prints its listening line, so no request is sent before
                // the port is open; if the process ends first, ReadLine returns null and the URL
                // is still returned.
                while ((line = server.StandardOutput.ReadLine()) != null && !line.StartsWith("Listening on port")) { }
                return "http://127.0.0.1:" + port + "/";
            }

            public void Dispose()
            {
                foreach (var server in _servers)
                {
                    // Kill throws InvalidOperationException for a process that has already exited;
                    // swallowing it lets the loop still stop the remaining servers.
                    try { server.Kill(); server.WaitForExit(); } catch (InvalidOperationException) { }
                }
                // Removes the work folder with the copied exe, canned files and any copied app; an
                // IOException here is ignored so disposal never fails the run.
                try { Directory.Delete(Work, true); } catch (IOException) { }
            }
        }

        /// <summary>
        /// POST with a "{}" JSON body unless get is set; header and value add one request header,
        /// and site replaces the fixture's URL so the second server can be reached. It blocks on
        /// Result and returns the status with the unparsed body.
        /// </summary>
        private (HttpStatusCode Status, string Body) Call(string path, string header = null, string value = null, string site = null, bool get = false)
        {
            using (var client = new HttpClient())
            using (var request = new HttpRequestMessage(get ? HttpMethod.Get : HttpMethod.Post, (site ?? _site.Url) + path))
            {
                if (!get) request.Content = new StringContent("{}", Encoding.UTF8, "application/json");
                if (header != null) request.Headers.Add(header, value);
                var response = client.SendAsync(request).Result;
                return (response.StatusCode, response.Content.ReadAsStringAsync().Result);
            }
        }

        [Fact]
        public void OpenOrderGetProcessor_AnswersHelloByTheConventionalRoute()
        {
            Assert.Equal((HttpStatusCode.OK, "\"Hello !!!\""), Call("api/ADE/OpenOrderGetProcessor", get: true));
        }

        [Fact]
        public void GetADEAlert_AddsTheDealOnlyWithANonBlankApiKey()
        {
            // Any non-blank apikey is accepted; a single space counts as blank and gets code 401
            // in a 200 response, and so does a request with no header at all.
            Assert.Equal((HttpStatusCode.OK, "{\"success\":\"Deal added successfully\",\"code\":200,\"message\":\"\"}"), Call("GetADEAlert", "apikey", "any"));
            Assert.Equal((HttpStatusCode.OK, "{\"success\":\"\",\"code\":401,\"message\":\"API key not present\"}"), Call("GetADEAlert", "apikey", " "));
            Assert.Contains("\"code\":401", Call("GetADEAlert").Body);
        }

        [Fact]
        public void OpenOrderRequestProcess_PostsWithTheRequestIdAndFailsWithoutIt()
        {
            var (status, body) = Call("OpenOrderRequestProcess", "x-request-id", "req-7");

            Assert.Equal(HttpStatusCode.OK, status);
            // The body is a JSON string holding escaped JSON, hence the doubled escapes; it echoes
            // the x-request-id value and a timestamp of the form dd-dd-dddd dd:dd:dd.
            Assert.Matches(@"^""\{\\""code\\"":\\""200\\"",\\""errorCode\\"":null,\\""errors\\"":null,\\""message\\"":\\""Message posted successfully\\"",\\""requestId\\"":\\""req-7\\"",\\""timestamp\\"":\\""\d\d-\d\d-\d{4} \d\d:\d\d:\d\d\\""\}""$", body);
            Assert.Equal(HttpStatusCode.InternalServerError, Call("OpenOrderRequestProcess").Status);
        }

        [Fact]
        public void GetBasketResponse_NamesTheBasketByTheTime()
        {
            var (status, body) = Call("GetBasketResponse");

            Assert.Equal(HttpStatusCode.OK, status);
            // The name is "B-", nine digits, then the local date as yyyyMMdd, taken when the
            // assertion runs.
            Assert.Matches(@"^""\{\\""BaketName\\"":\\""B-\d{9}" + DateTime.Now.ToString("yyyyMMdd") + @"\\""\}""$", body);
        }

        /// <summary>The canned answers: GetIssueDate, GetClientReportingNotionalChange, GetClientReportingFullBookingInfo,
        /// GetClientReportingResponse_IndicativeTS, GetClientReportingResponse_FinalTermsAndTS, Quotepad_Pricing, Quotepad_Counterparty,
        /// Quotepad_Underlying and GetAnalyticaResponse each answer the file that its setting names, on one line, as a JSON string.</summary>
        [Fact]
        public void CannedAnswers_AreTheSettingsFilesOnOneLine()
        {
            var routes = new[]
            {
                "GetIssueDate=ClientReportingIssueDate", "GetClientReportingNotionalChange=ClientReportingResIncreaseDecreaseNotional",
                "GetClientReportingFullBookingInfo=ClientReportingResFullBookingInfo", "GetClientReportingResponse_IndicativeTS=IndicativeTS",
                "GetClientReportingResponse_FinalTermsAndTS=FinalTermsAndTS", "Quotepad_Pricing=QuotepadResponse",
                "Quotepad_Counterparty=QuotepadCpty", "Quotepad_Underlying=QuotepadUnderlying", "GetAnalyticaResponse=AnalyticaRes"
            };
            foreach (string[] route in routes.Select(r => r.Split('=')))
            {
                // The file is written with CRLF, a tab and LF, so the expected answer shows the
                // line breaks and the tab removed while the space after the colon stays: for
                // GetIssueDate the body is the JSON string {"of": "GetIssueDate"}.
                File.WriteAllText(Path.Combine(_site.Work, "ADEResponses", route[1] + ".json"), "{\r\n\t\"of\": \"" + route[0] + "\"\n}");
                Assert.Equal((HttpStatusCode.OK, "\"{\\\"of\\\": \\\"" + route[0] + "\\\"}\""), Call(route[0]));
            }
            // With its file gone, GetAnalyticaResponse must answer 500, not an empty or stale
            // body.
            File.Delete(Path.Combine(_site.Work, "ADEResponses", "AnalyticaRes.json"));
            Assert.Equal(HttpStatusCode.InternalServerError, Call("GetAnalyticaResponse").Status);
        }

        [Fact]
        public void ResponseFalse_AnswersTheConfiguredError()
        {
            // The copy lives under Work, so Dispose deletes it; only bin, Global.asax and an
            // edited Web.config are copied.
            string app = Path.Combine(_site.Work, "app");
            Directory.CreateDirectory(Path.Combine(app, "bin"));
            foreach (string file in Directory.GetFiles(Path.Combine(_site.App, "bin"))) File.Copy(file, Path.Combine(app, "bin", Path.GetFileName(file)));
            File.Copy(Path.Combine(_site.App, "Global.asax"), Path.Combine(app, "Global.asax"));
            // Each Replace needs the exact attribute text; if a setting were written differently,
            // the copy would keep the original value.
            File.WriteAllText(Path.Combine(app, "Web.config"), File.ReadAllText(Path.Combine(_site.App, "Web.config"))
                .Replace("\"Response_true_false\" value=\"true\"", "\"Response_true_false\" value=\"false\"")
                .Replace("\"HTTPPostResponseCode\" value=\"500\"", "\"HTTPPostResponseCode\" value=\"503\""));
            string site = _site.Start(app);

            // With responses turned off, the alert still answers HTTP 200 but carries code 500 and
            // an error message.
            Assert.Equal((HttpStatusCode.OK, "{\"success\":\"\",\"code\":500,\"message\":\"Error while fetching data\"}"), Call("GetADEAlert", "apikey", "k", site));
            var (status, body) = Call("OpenOrderRequestProcess", site: site);
            // The HTTP status comes from the edited HTTPPostResponseCode, 503, rather than the 500
            // named inside the body.
            Assert.Equal(HttpStatusCode.ServiceUnavailable, status);
            Assert.Matches(@"\\""code\\"":\\""\\"",\\""errorCode\\"":\\""500\\"",\\""errors\\"":null,\\""message\\"":\\""Internal Server Error\\"",\\""requestId\\"":null,", body);
        }
    }
}
