using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>293_SignalRWCF: the SignalR publishing service (SOAP), against the hub stand-in (stubs/SignalRHubStandIn).</summary>
    [Collection("BackEnd")]
    public class SignalRWCFTests : IClassFixture<SignalRWCFTests.Hub>
    {
        private readonly BackEndFixture _b;
        private readonly Hub _hub;

        public SignalRWCFTests(BackEndFixture b, Hub hub)
        {
            _b = b;
            _hub = hub;
        }

        /// <summary>The hub stand-in, in a process of its own on a free port; the lines that it prints, a line a message.</summary>
        public sealed class Hub : IDisposable
        {
            private readonly Process _process;
            private readonly List<string> _lines = new List<string>();
            public string Url { get; }

            public Hub()
            {
                int port = BackEndFixture.FreePort();
                Url = "http://127.0.0.1:" + port + "/";
                _process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SignalRHubStandIn.exe") + "\" " + port)
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true
                });
                new Thread(() =>
                {
                    string line;
                    while ((line = _process.StandardOutput.ReadLine()) != null) lock (_lines) { _lines.Add(line); Monitor.PulseAll(_lines); }
                }) { IsBackground = true }.Start();
                Assert.True(Wait("listening on " + Url), string.Join("; ", _lines));
            }

            /// <summary>Whether the hub printed the line within 15 s.</summary>
            public bool Wait(string line)
            {
                var watch = Stopwatch.StartNew();
                lock (_lines)
                {
                    while (!_lines.Contains(line) && watch.ElapsedMilliseconds < 15000) Monitor.Wait(_lines, 200);
                    return _lines.Contains(line);
                }
            }

            public override string ToString()
            {
                lock (_lines) return string.Join("; ", _lines);
            }

            public void Dispose()
            {
                try { _process.Kill(); _process.WaitForExit(); } catch (InvalidOperationException) { }
            }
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
            // once, and the operation goes on after it: what reached the hub is checked, once it is there.
            var (status, body) = _b.Soap(_b.Address("293_SignalRWCF", "SignalR_WCF"), "ISignalR_WCF", operation, bodyXml);

            Assert.True(_hub.Wait(operation + " " + expected), status + " " + body + " | " + _hub);
        }
    }
}
