/*
 * Tests that drive the batch job monitor service over REST through the shared BackEndFixture. Each
 * test seeds Common_Data rows or starts a process, posts JSON to one operation, and then checks
 * the HTTP status, the response body and, in one test, the SQL the fixture recorded. Process tests
 * copy the sleep binary under a chosen name into a per-instance temp folder, so the service can
 * find or end the process by that name. Dispose kills any process the service left running and
 * deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>035_PelroRioServicesBatchJobMonitorV: the batch job monitor service (BTCJBMService, REST), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class BatchJobMonitorTests : IDisposable
    {
        /// <summary>
        /// Passed with the service name to _b.Address to build the base URL of every call.
        /// </summary>
        private const string Part = "035_PelroRioServicesBatchJobMonitorV";
        private readonly BackEndFixture _b;
        /// <summary>
        /// The GUID ("N" format, 32 hex digits without hyphens) keeps this instance's copies and
        /// files apart from leftovers of earlier runs.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "bjm035-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Holds only the last process Start launched, and each test calls Start at most once.
        /// </summary>
        private Process _proc;

        public BatchJobMonitorTests(BackEndFixture b)
        {
            _b = b;
            // Created up front because Start copies into it and StartBatch writes its script
            // there.
            Directory.CreateDirectory(_dir);
        }

        private (System.Net.HttpStatusCode Status, string Body) Call(string operation, string json)
        {
            // The operation is appended as a path segment, e.g. base address + "/StartBatch".
            return _b.PostJson(_b.Address(Part, "BTCJBMService") + "/" + operation, json);
        }

        /// <summary>Starts a process of the given name (a copy of sleep), which the test ends if the service did not.</summary>
        private Process Start(string name)
        {
            string exe = Path.Combine(_dir, name);
            // File.Copy throws if the target exists, which the unique _dir rules out.
            File.Copy("/bin/sleep", exe);
            // Long enough to outlast a slow process listing (one took 80 s here); Dispose kills it.
            _proc = Process.Start(exe, "600");
            // The child takes its name when it execs, a moment after Start returns.
            for (var watch = Stopwatch.StartNew(); Process.GetProcessesByName(name).Length == 0 && watch.ElapsedMilliseconds < 10000; ) Thread.Sleep(50);
            // Returns even if the name never appeared within 10 s; the test's assertions then
            // fail.
            return _proc;
        }

        public void Dispose()
        {
            // The HasExited check skips Kill when the service already ended the process.
            if (_proc != null && !_proc.HasExited) _proc.Kill();
            // Recursive, so the copied binaries, job.sh and the ran marker all go with the folder.
            Directory.Delete(_dir, true);
        }

        private void Batches()
        {
            // Both rows share the table but differ in Data_Type, so each Get operation must return
            // only its own type: the batch row or the log path row.
            _b.Rows("Common_Data", "CommonData_ID,Data_value,Misc1,Data_Type",
                "1,bjm035kill.exe,Nightly,PelroRio_BATCHES", "2,/var/log/batches,Logs,PelroRio_BATCHES_LogPath");
        }

        [Fact]
        public void Get_CommonDataDeatils_AnswersTheBatchRows()
        {
            Batches();

            var (status, body) = Call("Get_CommonDataDeatils", "{}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"Data_value\":\"bjm035kill.exe\"", body);
            Assert.DoesNotContain("/var/log", body);
            // Checks the filter on the Data_Type the batch row uses.
            Assert.Contains("Where data_type= 'PelroRio_BATCHES' order by", _b.SqlOutput);
        }

        [Fact]
        public void Get_LogPath_CommonDataDeatils_AnswersTheLogPathRows()
        {
            Batches();

            var (status, body) = Call("Get_LogPath_CommonDataDeatils", "{}");

            Assert.True(200 == (int)status, body);
            // The body has the slashes escaped as \/, which is why the expected text escapes them.
            Assert.Contains("\"Data_value\":\"\\/var\\/log\\/batches\"", body);
            Assert.DoesNotContain("bjm035kill", body);
        }

        [Fact]
        public void GetAllRunningProcesses_NamesTheRunningProcesses()
        {
            Start("bjm035list");

            var (status, body) = Call("getAllRunningProcesses", "{}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"bjm035list\"", body);
        }

        [Fact]
        public void ServiceExists_IsTrueOnlyForARunningProcessOfTheName()
        {
            Start("bjm035exists");

            var (_, running) = Call("ServiceExists", "{\"ServiceName\":\"bjm035exists\",\"ServiceType\":\"P\"}");
            var (_, missing) = Call("ServiceExists", "{\"ServiceName\":\"bjm035none\",\"ServiceType\":\"P\"}");

            Assert.Contains("true", running);
            Assert.Contains("false", missing);
        }

        [Fact]
        public void serviceIsRunning_EndsTheProcessesOfTheName()
        {
            var proc = Start("bjm035run");

            var (status, body) = Call("serviceIsRunning", "{\"ServiceName\":\"bjm035run\",\"ServiceType\":\"P\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("true", body);
            // True only if the process ended within 5 s, which shows the service killed it.
            Assert.True(proc.WaitForExit(5000));
        }

        [Fact]
        public void StopAllServices_EndsTheProcessesOfTheBatchRowsWithoutTheirExe()
        {
            Batches();
            // The batch row names bjm035kill.exe, but the process runs as bjm035kill, so the
            // service must match the name without .exe.
            var proc = Start("bjm035kill");

            var (status, body) = Call("StopAllServices", "{}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("true", body);
            Assert.True(proc.WaitForExit(5000));
        }

        [Fact]
        public void StartBatch_RunsTheBatchOfTheFolder()
        {
            string batch = Path.Combine(_dir, "job.sh");
            // The script creates "ran" in _dir, and that file is the proof the service ran it from
            // strBatchLocation.
            File.WriteAllText(batch, "#!/bin/sh\ntouch " + _dir + "/ran\n");
            // WriteAllText creates a non-executable file, so the script needs the execute bit
            // before the service can run it.
            Process.Start("chmod", "+x " + batch).WaitForExit();

            var (status, body) = Call("StartBatch", "{\"strBatchLocation\":\"" + _dir + "\",\"strBatchName\":\"job.sh\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("true", body);
            // Checked straight after the answer with no wait, so this passes only if the script
            // has finished by then.
            Assert.True(File.Exists(Path.Combine(_dir, "ran")));
        }
    }
}
