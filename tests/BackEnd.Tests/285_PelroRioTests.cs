using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 285_PelroRio (the spread engine's WebSocket callback services), as the host hosts them (basicHttp). The Action="*"
    /// operations take the client's text "KIND|loginId" as their body (byte[]); every send to a client goes as a
    /// ByteStreamMessage, which Mono lacks, and fails into the service's error log (the INI's level is ERROR): a failed
    /// send is a subscribed client reached. The logs are /tmp/PelroRio_SERVICE_&lt;name&gt;_Auto_&lt;pid&gt;_&lt;date&gt;.Log.
    /// </summary>
    [Collection("BackEnd")]
    public class SpreadEngineWSCallbackTests
    {
        private const string Part = "285_PelroRio";
        private readonly BackEndFixture _b;

        public SpreadEngineWSCallbackTests(BackEndFixture b)
        {
            _b = b;
        }

        private static string Log(string service) => service == "StreamingWSCallback" ? "WSCallbackServiceSR" : service == "WSCallback_RatesViewer" ? "WSCallbackServiceRV" : "WSCallbackService";

        private static string[] Errors(string log) => Directory.GetFiles("/tmp", "PelroRio_SERVICE_" + log + "_Auto_" + Process.GetCurrentProcess().Id + "_*.Log")
            .SelectMany(File.ReadAllLines).Where(l => l.StartsWith("E|")).ToArray();

        /// <summary>The error lines written after the first <paramref name="from"/>, once there are <paramref name="n"/> of them (15 s at most).</summary>
        private static string[] NewErrors(string log, int from, int n)
        {
            string[] lines = Errors(log);
            for (var watch = Stopwatch.StartNew(); lines.Length < from + n && watch.ElapsedMilliseconds < 15000; lines = Errors(log)) Thread.Sleep(100);
            return lines.Skip(from).ToArray();
        }

        /// <summary>Sends a client's text and waits for the two error lines of its reply's failed send.</summary>
        private void Exchange(string service, string text)
        {
            int from = Errors(Log(service)).Length;
            Send(service, text);
            Assert.Equal(2, NewErrors(Log(service), from, 2).Length);
        }

        private void Send(string service, string text)
        {
            var (status, body) = _b.SoapEnvelope(_b.Address(Part, service), "urn:ws",
                "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><base64Binary xmlns=\"http://schemas.microsoft.com/2003/10/Serialization/\">"
                + Convert.ToBase64String(Encoding.UTF8.GetBytes(text)) + "</base64Binary></s:Body></s:Envelope>");
            Assert.True((int)status < 300, status + " " + body);
        }

        private void Push(string service, string op, params string[] logins)
        {
            string contract = service == "WSCallback_RatesViewer" ? "IWSCallback_RatesViewer" : "IWSCallback";
            var (status, body) = _b.Soap(_b.Address(Part, service), contract, op,
                "<oCallbackData xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.WSCallback.SpreadEngine\">"
                + "<d:LoginID xmlns:a=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\">" + string.Concat(logins.Select(l => "<a:string>" + l + "</a:string>"))
                + "</d:LoginID><d:MesssageType>PRICE</d:MesssageType><d:MessageContent>1.25</d:MessageContent></oCallbackData>");
            Assert.True((int)status < 300, status + " " + body);
        }

        /// <summary>
        /// Calls ResponseAfterPlacingRFQ, whose lines ("Message while sending data -> ...", one a subscriber: a send to every
        /// subscriber) come after what the calls before it wrote: the error lines written from <paramref name="from"/> up to them.
        /// </summary>
        private string[] Marked(string service, int from)
        {
            Push(service, "ResponseAfterPlacingRFQ", "nobody");
            string[] lines = NewErrors(Log(service), from, 1);
            for (var watch = Stopwatch.StartNew(); !lines.Any(l => l.Contains("Message while sending data -> ")) && watch.ElapsedMilliseconds < 15000; lines = NewErrors(Log(service), from, 1)) Thread.Sleep(100);
            for (int n = -1; n != lines.Length; lines = NewErrors(Log(service), from, 1)) { n = lines.Length; Thread.Sleep(300); }
            string[] marks = lines.SkipWhile(l => !l.Contains("Message while sending data -> ")).ToArray();
            Assert.NotEmpty(marks);
            Assert.All(marks, l => Assert.Contains("Message while sending data -> Could not load file or assembly 'System.ServiceModel.Channels", l));
            return lines.Take(lines.Length - marks.Length).ToArray();
        }

        /// <summary>
        /// ExchangeWSMessage's MASTERSUBSCRIBE and MASTERUNSUBSCRIBE, then InvokeWSCallback: only a listed login that is
        /// still subscribed is sent to (StreamingWSCallback takes the login before its '#'); then ResponseAfterPlacingRFQ
        /// sends to every subscriber, whatever login its data names.
        /// </summary>
        [Theory]
        [InlineData("WSCallback", "")]
        [InlineData("WSCallback_RFQRequestResponse", "")]
        [InlineData("StreamingWSCallback", "#7")]
        public void InvokeWSCallback_SendsToTheListedLoginsStillSubscribed(string service, string suffix)
        {
            string a = service + "-a", b = service + "-b";
            Exchange(service, "MASTERSUBSCRIBE|" + a);
            Exchange(service, "MASTERSUBSCRIBE|" + b);
            Exchange(service, "MASTERUNSUBSCRIBE|" + a);
            int from = Errors(Log(service)).Length;

            Push(service, "InvokeWSCallback", a, service + "-never");
            Push(service, "InvokeWSCallback", b + suffix);

            Assert.Contains("System.ServiceModel.Channels", Assert.Single(Marked(service, from)));
        }

        /// <summary>A login that never subscribed is not unsubscribed: nothing is sent back.</summary>
        [Fact]
        public void ExchangeWSMessage_UnsubscribeOfAnUnknownLogin_SendsNothing()
        {
            Exchange("WSCallback", "MASTERSUBSCRIBE|WSCallback-known");
            int from = Errors("WSCallbackService").Length;

            Send("WSCallback", "MASTERUNSUBSCRIBE|WSCallback-unknown");

            Assert.Empty(Marked("WSCallback", from));
        }

        /// <summary>Another text is broadcast to the subscribers by WSCallback and WSCallback_RFQRequestResponse (a failed send: two lines), and ignored by StreamingWSCallback.</summary>
        [Theory]
        [InlineData("WSCallback", 2)]
        [InlineData("WSCallback_RFQRequestResponse", 2)]
        [InlineData("StreamingWSCallback", 0)]
        public void ExchangeWSMessage_OtherText_BroadcastOrIgnored(string service, int lines)
        {
            Exchange(service, "MASTERSUBSCRIBE|" + service + "-cast");
            int from = Errors(Log(service)).Length;

            Send(service, "PRICE|1.25");

            Assert.Equal(lines, Marked(service, from).Length);
        }

        /// <summary>StreamingWSCallback's MASTERUNSUBSCRIBEM drops the login's request but keeps its connection: it is still sent to.</summary>
        [Fact]
        public void StreamingWSCallback_UnsubscribeM_KeepsTheConnection()
        {
            Exchange("StreamingWSCallback", "MASTERSUBSCRIBE|sr-m");
            Exchange("StreamingWSCallback", "MASTERUNSUBSCRIBEM|sr-m");
            int from = Errors("WSCallbackServiceSR").Length;

            Push("StreamingWSCallback", "InvokeWSCallback", "sr-m");

            Assert.Single(Marked("StreamingWSCallback", from));
        }

        /// <summary>The rates viewer's ExchangeWSMessage_RatesViewer subscription, then InvokeWSCallback_RatesViewer sends to the subscribers.</summary>
        [Fact]
        public void RatesViewer_SubscribeThenInvoke_SendsToTheSubscribers()
        {
            Exchange("WSCallback_RatesViewer", "MASTERSUBSCRIBE|rv-1");
            int from = Errors("WSCallbackServiceRV").Length;

            Push("WSCallback_RatesViewer", "InvokeWSCallback_RatesViewer");

            Assert.Contains("System.ServiceModel.Channels", NewErrors("WSCallbackServiceRV", from, 1).Single());
        }
    }
}
