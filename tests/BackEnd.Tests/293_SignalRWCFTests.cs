using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Microsoft.Owin.Hosting;
using Owin;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>293_SignalRWCF: the SignalR publishing service (SOAP), against a SignalR 2 hub hosted in the test.</summary>
    [Collection("BackEnd")]
    public class SignalRWCFTests : IClassFixture<SignalRWCFTests.HubHost>
    {
        private readonly BackEndFixture _b;
        private readonly HubHost _hub;

        public SignalRWCFTests(BackEndFixture b, HubHost hub)
        {
            _b = b;
            _hub = hub;
        }

        /// <summary>The hub (OWIN over HttpListener) on a free port, for the class's tests.</summary>
        public sealed class HubHost : IDisposable
        {
            public string Url { get; } = "http://127.0.0.1:" + BackEndFixture.FreePort() + "/";
            private readonly IDisposable _app;

            public HubHost()
            {
                _app = WebApp.Start(Url, app => app.MapSignalR());
            }

            public void Dispose()
            {
                _app.Dispose();
            }
        }

        /// <summary>The hub that the service names: each method records what arrived, with the connection's User and Group.</summary>
        [HubName("MessageHub")]
        public class MessageHub : Hub
        {
            internal static readonly ConcurrentQueue<string> Received = new ConcurrentQueue<string>();

            private void Record(string method, string message)
            {
                Received.Enqueue(method + " " + Context.QueryString["User"] + "/" + Context.QueryString["Group"] + ": " + message);
            }

            public void PublishEQPricestoSubsciber(string message) { Record("PublishEQPricestoSubsciber", message); }
            public void PublishBondsPriceToSubscriber(string message) { Record("PublishBondsPriceToSubscriber", message); }
            public void PublishNews(string message) { Record("PublishNews", message); }
            public void SubscriptionStatusChange(string message) { Record("SubscriptionStatusChange", message); }
            public void TrancheStatusChange(string message) { Record("TrancheStatusChange", message); }
        }

        // Each operation opens a connection to the hub of the settings (its user and group in the query string) and
        // invokes the hub method of its name with the message; the last two name the hub by SignalR_HubName.
        [Theory]
        [InlineData("PublishEQPricestoSubsciber", "<MesssageContent>EQ 101.5</MesssageContent>", "BPIPE/BPIPE: EQ 101.5")]
        [InlineData("PublishBondsPriceToSubscriber", "<MesssageContent>UST 99.2</MesssageContent>", "Bonds Prices/BPIPE: UST 99.2")]
        [InlineData("PublishNews", "<News xmlns:a=\"http://schemas.datacontract.org/2004/07/SignalR_WCF\"><a:LoginID>bob</a:LoginID><a:MessageContent>Rates up</a:MessageContent></News>", "bob/DOR: Rates up")]
        [InlineData("SubscriptionStatusChange", "<feeddata>S1 Active</feeddata>", "Callback/Notification: S1 Active")]
        [InlineData("TrancheStatusChange", "<feeddata>T1 Closed</feeddata>", "Callback/Notification: T1 Closed")]
        public void Operation_InvokesTheHubMethodOfItsName(string operation, string bodyXml, string expected)
        {
            _b.Settings("SignalRBondsURL," + _hub.Url + ",0,", "SignalR_HubName,MessageHub,0,");

            // Mono answers a Task-returning operation with a fault (it can't serialize the Task that the operation returns), at
            // once, and the operation goes on after it: only what reached the hub is checked, once it is there.
            var (status, body) = _b.Soap(_b.Address("293_SignalRWCF", "SignalR_WCF"), "ISignalR_WCF", operation, bodyXml);

            string arrived = operation + " " + expected;
            for (var watch = Stopwatch.StartNew(); !MessageHub.Received.Contains(arrived) && watch.ElapsedMilliseconds < 15000; ) Thread.Sleep(50);
            Assert.True(MessageHub.Received.Contains(arrived), status + " " + body + " | " + string.Join("; ", MessageHub.Received));
        }
    }
}
