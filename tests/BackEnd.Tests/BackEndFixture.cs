using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Threading;
using PelroRio.Host;
using PelroRio.SVCLib.Core.LSS;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (on the port that PelroRio_INI_XML.xml names) with a data folder of
    /// the tests' own, and hosts every service of the parts as the host does, under BaseAddress.
    /// </summary>
    public sealed class BackEndFixture : IDisposable
    {
        public const string BaseAddress = "http://127.0.0.1:18080/";
        public const int SqlPort = 14330;

        private readonly Process _sql;
        private List<ServiceHost> _hosts;
        private readonly StringBuilder _sqlOutput = new StringBuilder();
        private int _marksSent, _marksSeen;

        public string DataFolder { get; }
        public string HostOutput { get; }
        internal static BackEndFixture Current { get; private set; }

        public BackEndFixture()
        {
            Current = this;
            Environment.SetEnvironmentVariable("MONO_IOMAP", "all");
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            DataFolder = Path.Combine(Path.GetTempPath(), "BackEndTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataFolder);
            // The application's database password (the DEFAULT cipher of "standin"), which the accessor looks up in the login database.
            Rows("PelroRioLoginTable", "PelroRioLoginPassword", "snisfyxz{hukpu");

            var ready = new ManualResetEventSlim(false);
            _sql = new Process
            {
                StartInfo = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "SqlServerStandIn.exe") + "\" " + SqlPort + " \"" + DataFolder + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                }
            };
            // The stand-in's lines are read on a thread of the fixture's own: the pool's threads lag when it is busy.
            var reader = new Thread(() =>
            {
                string line;
                while ((line = _sql.StandardOutput.ReadLine()) != null)
                {
                    lock (_sqlOutput)
                    {
                        if (line == "#mark") _marksSeen++; else _sqlOutput.AppendLine(line);
                        Monitor.PulseAll(_sqlOutput);
                    }
                    if (line.Contains("listening")) ready.Set();
                }
            }) { IsBackground = true };
            _sql.Start();
            reader.Start();
            _sql.BeginErrorReadLine();
            if (!ready.Wait(TimeSpan.FromSeconds(30)))
            {
                throw new InvalidOperationException("The SQL Server stand-in did not start: " + _sqlOutput);
            }

            // Mono's ServiceHost.Open leaves an ambient transaction on the thread that opens it, which the
            // tests' own database calls would then join: the hosts are opened on a thread of their own.
            var output = new StringWriter();
            var opener = new Thread(() => _hosts = ServiceHosting.OpenAll(bin, new Uri(BaseAddress), output));
            opener.Start();
            opener.Join();
            HostOutput = output.ToString();
        }

        /// <summary>
        /// What the stand-in printed so far: a line a request. The stand-in prints a request before it answers, and
        /// prints back a mark sent to it after all it printed before: once the mark is read, so are the requests.
        /// </summary>
        public string SqlOutput
        {
            get
            {
                lock (_sqlOutput)
                {
                    int mark = ++_marksSent;
                    _sql.StandardInput.WriteLine("#mark");
                    _sql.StandardInput.Flush();
                    while (_marksSeen < mark && Monitor.Wait(_sqlOutput, 10000)) { }
                    return _sqlOutput.ToString();
                }
            }
        }

        /// <summary>What the stand-in printed, once it holds the text or 15 s have passed (for work done after the call answers).</summary>
        public string WaitSql(string text)
        {
            string sql = SqlOutput;
            for (var watch = Stopwatch.StartNew(); !sql.Contains(text) && watch.ElapsedMilliseconds < 15000; sql = SqlOutput) Thread.Sleep(200);
            return sql;
        }

        /// <summary>Writes the rows that a procedure or table answers with.</summary>
        public void Rows(string name, params string[] lines)
        {
            // The stand-in matches names regardless of case: the same name written in another case goes.
            foreach (string old in Directory.GetFiles(DataFolder, "*.csv").Where(f => string.Equals(Path.GetFileName(f), name + ".csv", StringComparison.OrdinalIgnoreCase)))
            {
                File.Delete(old);
            }
            File.WriteAllLines(Path.Combine(DataFolder, name + ".csv"), lines);
        }

        /// <summary>Drops the rows that a test wrote, keeping the fixture's own, and what the stand-in printed, so that the next test starts from none.</summary>
        public void ClearRows()
        {
            lock (_sqlOutput) _sqlOutput.Clear();
            foreach (string file in Directory.GetFiles(DataFolder, "*.csv").Where(f => !Path.GetFileName(f).Equals("PelroRioLoginTable.csv", StringComparison.OrdinalIgnoreCase)))
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Writes the entity settings (rows of VU_PELRORIO_CONFIGS: name,value,entity,default) and has the
        /// services read them again, since they are read once a process.
        /// </summary>
        public void Settings(params string[] rows)
        {
            Rows("VU_PELRORIO_CONFIGS", new[] { "SETTING_NAME,SOLVEDVALUE,ENTITY_ID:bigint,DEFAULT_VALUE" }.Concat(rows).ToArray());
            PELRORIO_ENTITY_CONFIG.Instance().LoadConfigs();
        }

        /// <summary>A loopback port that nothing listens on now.</summary>
        internal static int FreePort()
        {
            var free = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            return port;
        }

        public string Address(string part, string service)
        {
            return BaseAddress + part + "/" + service + ".svc";
        }

        /// <summary>Posts a JSON body to a webHttp operation; the status and the answer.</summary>
        public (HttpStatusCode Status, string Body) PostJson(string url, string json)
        {
            return Send(url, "application/json", null, json);
        }

        /// <summary>Calls a SOAP operation (basicHttp, tempuri namespace unless given).</summary>
        public (HttpStatusCode Status, string Body) Soap(string url, string contract, string operation, string bodyXml, string ns = "http://tempuri.org/")
        {
            string envelope = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><" + operation + " xmlns=\"" + ns + "\">"
                + bodyXml + "</" + operation + "></s:Body></s:Envelope>";
            return SoapEnvelope(url, ns + contract + "/" + operation, envelope);
        }

        /// <summary>Posts a whole SOAP envelope (for message contracts and headers) with its action.</summary>
        public (HttpStatusCode Status, string Body) SoapEnvelope(string url, string action, string envelope)
        {
            return Send(url, "text/xml; charset=utf-8", "\"" + action + "\"", envelope);
        }

        private static (HttpStatusCode, string) Send(string url, string contentType, string soapAction, string body)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = contentType;
            request.Timeout = 180000;
            // A fresh connection a call: a kept-alive one that the listener has just closed is reset under the next call.
            request.KeepAlive = false;
            if (soapAction != null) request.Headers.Add("SOAPAction", soapAction);
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            using (var stream = request.GetRequestStream()) stream.Write(bytes, 0, bytes.Length);
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                response = (HttpWebResponse)ex.Response;
            }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return (response.StatusCode, reader.ReadToEnd());
            }
        }

        public void Dispose()
        {
            foreach (var host in _hosts) host.Abort();
            try { if (!_sql.HasExited) _sql.Kill(); } catch (InvalidOperationException) { }
            try { Directory.Delete(DataFolder, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("BackEnd")]
    [ClearRowsAfterTest]
    public class BackEndCollection : ICollectionFixture<BackEndFixture>
    {
    }

    /// <summary>After each test of the collection, the rows it wrote and the requests it made go (a test class's constructor writes its own again).</summary>
    public sealed class ClearRowsAfterTestAttribute : Xunit.Sdk.BeforeAfterTestAttribute
    {
        public override void After(System.Reflection.MethodInfo methodUnderTest)
        {
            if (BackEndFixture.Current != null) BackEndFixture.Current.ClearRows();
        }
    }
}
