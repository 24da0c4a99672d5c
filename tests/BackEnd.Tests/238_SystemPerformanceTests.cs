using System.Diagnostics;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 238_SystemPerformance: the system performance service, as the host hosts it (in this process). Its WMI
    /// queries (operating system, processor, RAM, TCP) are Windows-only and are not tried here.
    /// </summary>
    [Collection("BackEnd")]
    public class SystemPerformanceTests
    {
        private readonly BackEndFixture _b;

        public SystemPerformanceTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("238_SystemPerformance", "SystemPerformance"), "ISystemPerformance", operation, body);
            return ((int)status, answer);
        }

        // The running processes' names, once each: this process is among them.
        [Fact]
        public void GetAllRunningProcesses_NamesThisProcess()
        {
            // The list faults when a process ends between its listing and the read of its name (busy machine): called again then.
            var (status, body) = Call("GetAllRunningProcesses", "");
            for (int i = 0; i < 5 && status != 200; i++) (status, body) = Call("GetAllRunningProcesses", "");

            Assert.True(status == 200, body);
            Assert.Contains(">" + Process.GetCurrentProcess().ProcessName + "<", body);
        }

        // A process name's instances, each with its id and memory; the totals are summed over them.
        [Fact]
        public void GetProcessDetails_ListsEachInstanceOfTheName()
        {
            var me = Process.GetCurrentProcess();

            var (status, body) = Call("GetProcessDetails", "<processName>" + me.ProcessName + "</processName><logicalCores>1</logicalCores>");

            Assert.True(status == 200, body);
            Assert.Contains("ProcessId>" + me.Id + "<", body);
            Assert.Contains("StatusCode>1</", body);
        }
    }
}
