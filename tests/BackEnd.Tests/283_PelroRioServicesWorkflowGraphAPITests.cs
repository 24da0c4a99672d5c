/*
 * Runs the workflow graph REST service as its own mono-service process and checks its JSON
 * operations against rows seeded through the shared BackEndFixture. The Service class fixture
 * copies the exe and its settings into a fresh folder per port, rewrites the config's two
 * addresses, starts the process and polls its port. Every test in the class shares that one
 * instance, while the stop-signal test starts a second one through Start. Ok posts JSON, requires
 * HTTP 200 and unwraps the operation's Result member, which tests compare along with the SQL text
 * the fixture records.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Web.Script.Serialization;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 283_PelroRioServicesWorkflowGraphAPI: the workflow graph's REST API (RestAPIWorkflowGraph), a Windows service run
    /// under mono-service, whose client calls 282's WorkflowGraphService where the fixture hosts it.
    /// </summary>
    [Collection("BackEnd")]
    [ClearRowsAfterTest]
    public class WorkflowGraphAPITests : IClassFixture<WorkflowGraphAPITests.Service>
    {
        private readonly BackEndFixture _b;
        private readonly Service _service;

        /// <summary>
        /// xUnit supplies the BackEndFixture from the "BackEnd" collection and the Service from
        /// IClassFixture, so the process starts once for the whole class.
        /// </summary>
        public WorkflowGraphAPITests(BackEndFixture b, Service service)
        {
            _b = b;
            _service = service;
        }

        /// <summary>
        /// The service under mono-service (--debug: in the foreground), from a work folder of its own holding the exe and
        /// its App.config with the REST API on a free port and the client at the fixture's 282, and the settings files
        /// (PelroRio_INI_XML.xml names the SQL Server stand-in's port); its assemblies come from the tests' folder.
        /// </summary>
        public sealed class Service : IDisposable
        {
            /// <summary>
            /// The GUID makes the folder unique per fixture, and every started instance gets a
            /// subfolder inside it, so Dispose removes all of them with one delete.
            /// </summary>
            public string Work { get; } = Path.Combine(Path.GetTempPath(), "WorkflowGraphAPI-" + Guid.NewGuid().ToString("N"));
            public string Url { get; }
            private readonly Process _run;

            public Service()
            {
                // This first instance is the one tests reach through Url; _run is kept so Dispose
                // can stop it.
                Url = Start(out _run);
            }

            /// <summary>
            /// Each call picks a new port and folder, so a second instance shares no files with the
            /// first. The URL is returned even if the port never answered, and the first request
            /// then fails instead.
            /// </summary>
            public string Start(out Process run)
            {
                string bin = AppDomain.CurrentDomain.BaseDirectory, exe = "283_PelroRioServicesWorkflowGraphAPI.exe";
                int port = BackEndFixture.FreePort();
                string dir = Path.Combine(Work, port.ToString());
                Directory.CreateDirectory(dir);
                foreach (string settings in new[] { exe, "PelroRio_INI_XML.xml", "PELRORIO_LOG_CFG.xml" }) File.Copy(Path.Combine(bin, settings), Path.Combine(dir, settings));
                // The API's address becomes the free port, and the client's address becomes the
                // fixture's base address minus its first seven characters.
                File.WriteAllText(Path.Combine(dir, exe + ".config"), File.ReadAllText(Path.Combine(bin, exe + ".config"))
                    .Replace("127.0.0.1:8283/", "127.0.0.1:" + port + "/").Replace("127.0.0.1:8080/", BackEndFixture.BaseAddress.Substring(7)));
                // -l puts mono-service's lock file in the instance folder, so two instances in one
                // run do not collide on a lock.
                var start = new ProcessStartInfo("mono-service", "--debug -l:" + Path.Combine(dir, "lock") + " " + exe) { WorkingDirectory = dir, UseShellExecute = false };
                // Only the exe was copied, so MONO_PATH lets Mono load the service's assemblies
                // from the tests' output folder.
                start.EnvironmentVariables["MONO_PATH"] = bin;
                start.EnvironmentVariables["MONO_IOMAP"] = "all";
                run = Process.Start(start);
                string url = "http://127.0.0.1:" + port + "/283_PelroRioServicesWorkflowGraphAPI/RestAPIWorkflowGraph.svc";
                // Polls every 100 ms until the port accepts a connection, 30 s pass or the process
                // exits; a timeout is not reported here.
                for (var watch = Stopwatch.StartNew(); !Answers(url) && watch.ElapsedMilliseconds < 30000 && !run.HasExited; ) System.Threading.Thread.Sleep(100);
                return url;
            }

            /// <summary>
            /// Only tests that something accepts TCP on the URL's port at 127.0.0.1. It sends no
            /// HTTP request and ignores the URL's host.
            /// </summary>
            public static bool Answers(string url)
            {
                try { using (var c = new TcpClient()) { c.Connect("127.0.0.1", new Uri(url).Port); return true; } }
                catch (SocketException) { return false; }
            }

            /// <summary>Ends the service as `kill` does (SIGTERM: mono-service calls its OnStop).</summary>
            public static void Stop(Process run)
            {
                // Process.Kill on Unix sends SIGKILL, which would skip OnStop, so the system kill
                // command sends SIGTERM. The forced kill only follows if the service is still
                // running after 15 s.
                using (var kill = Process.Start("kill", "-TERM " + run.Id)) kill.WaitForExit();
                if (!run.WaitForExit(15000)) run.Kill();
            }

            public void Dispose()
            {
                // Both steps swallow their expected failure, so a stop that throws still lets the
                // folder be deleted, and a folder that cannot be deleted is simply left.
                try { Stop(_run); } catch (InvalidOperationException) { }
                try { Directory.Delete(Work, true); } catch (IOException) { }
            }
        }

        private string Ok(string operation, string json)
        {
            var (status, body) = _b.PostJson(_service.Url + "/" + operation, json);
            Assert.True(200 == (int)status, body);
            // The body is a JSON object whose "<operation>Result" member holds a string; the cast
            // fails if that member is not a string.
            return (string)new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(body)[operation + "Result"];
        }

        // 282's nodes of the workflow, unplaced ones on its circle; getAllNodes, which the client's contract lacks, takes its default (shown nodes only).
        [Fact]
        public void GetWorkflowNodes_AnswersThe282sNodesOfTheWorkflow()
        {
            // Node 3 belongs to workflow type 9 and must be left out. Nodes 1 and 2 sit at 0,0, so
            // the answer gives them the placed positions asserted below.
            _b.Rows("QueueMaster", "QM_ID:int,QM_Name,QM_Success_Queue:int,Qm_Fail_Queue:int,QM_Queue_Status,QM_PosX:int,QM_PosY:int,QM_DisplayOnDashboard,Qm_AutoProcessYN,QM_Exceptional_Queue_Type,QM_Workflow_Type_ID:int",
                "1,Entry,2,0,A,0,0,Y,N,,14", "2,Approval,0,0,A,0,0,Y,N,,14", "3,Other,0,0,A,0,0,Y,N,,9");

            string json = Ok("GetWorkflowNodes", "{\"WorkFlowTypeId\":\"14\"}");

            Assert.Matches("^\\[\\{\"QM_ID\":1,\"QM_Name\":\"Entry\",.*\"QM_PosX\":1300,\"QM_PosY\":450,.*\\},\\{\"QM_ID\":2,\"QM_Name\":\"Approval\",.*\"QM_PosX\":500,\"QM_PosY\":450,.*\\}\\]$", json);
            Assert.Contains("ISNULL(QM_DisplayOnDashboard, 'Y') <> 'N' @WorkFlowTypeId=14", _b.SqlOutput);
        }

        [Fact]
        public void GetWorkflowTitle_AnswersTheTitle()
        {
            _b.Rows("Workflow_Type_Master", "WTM_Title,WTM_ID", "Payments,3");

            Assert.Equal("Payments", Ok("GetWorkflowTitle", "{\"WTM_ID\":\"3\"}"));
        }

        [Fact]
        public void Update_WorkFlowGraph_Coordinates_SavesEachNodesPosition()
        {
            // The array of nodes travels as a string inside WorkFlowTypeId, escaped once for the
            // C# literal and once for the outer JSON: node 6 at x 30, y 40.
            Assert.Equal("Successful", Ok("Update_WorkFlowGraph_Coordinates", "{\"WorkFlowTypeId\":\"[{\\\"id\\\":\\\"6\\\",\\\"a\\\":\\\"\\\",\\\"b\\\":\\\"\\\",\\\"c\\\":\\\"\\\",\\\"d\\\":\\\"\\\",\\\"x\\\":\\\"30\\\",\\\"y\\\":\\\"40\\\"}]\"}"));
            Assert.Contains("QM_PosX = '30',", _b.SqlOutput);
        }

        // 282's answer as it is: the formatted table and its types, joined by '~'.
        [Fact]
        public void Get_QueueMovementHistory_AnswersThe282sTableAndItsTypes()
        {
            _b.Rows("UCP_GetQueueMovementHistory", "Queue,Amount", "Approvals,3.14159");
            _b.Rows("UCP_GetQueueMovementHistory.2", "Queue,Amount", "STRING,FLOAT");
            _b.Rows("UCP_GetQueueMovementHistory.3", "STRING,FLOAT", "s,f");

            // The answer carries the formatted table and its types row joined by '~', so splitting
            // must give exactly two parts.
            string[] parts = Ok("Get_QueueMovementHistory", "{\"TokenId\":\"55\",\"LoginId\":\"ann\"}").Split('~');

            Assert.Equal(2, parts.Length);
            // 3.14159 comes back as 3.14, which shows the first part is the formatted table. The
            // second part carries the seeded types row.
            Assert.Contains("<Amount>3.14</Amount>", parts[0]);
            Assert.Contains("<Amount>FLOAT</Amount>", parts[1]);
            Assert.Contains("@tokenId=55 @loginId=ann", _b.SqlOutput);
        }

        [Fact]
        public void Service_ClosesTheApiAndEndsOnTheStopSignal()
        {
            // A separate instance, so stopping it leaves the shared fixture's service running for
            // the other tests.
            string url = _service.Start(out Process run);
            Assert.True(Service.Answers(url));

            Service.Stop(run);

            // A clean stop exits with code 0 and closes the API's port.
            Assert.Equal(0, run.ExitCode);
            Assert.False(Service.Answers(url));
        }
    }
}
