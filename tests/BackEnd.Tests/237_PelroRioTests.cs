/*
 * Tests for the SystemMonitorService SOAP endpoint, run through the shared BackEnd fixture. Each
 * test first seeds canned rows for a procedure or table with _b.Rows, then sends one operation
 * through Call. It checks two things: the response body text, and the SQL text the fixture
 * recorded in SqlOutput. Because SqlOutput is shared across calls, assertions look for statements
 * tied to each test's own job codes and entity ids.
 */
using System.Threading;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>237_PelroRio: the system monitor service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class SystemMonitorTests
    {
        /// <summary>
        /// Part and the service name together select the endpoint address through _b.Address.
        /// </summary>
        private const string Part = "237_PelroRio";
        /// <summary>
        /// Declares the namespace bound to prefix a, so the a: child elements in Request belong to
        /// the request contract; it is kept as spelled.
        /// </summary>
        private const string Req = "xmlns:a=\"http://PelroRio.example/DataContracts/SystemMonitor/SystemMonitorResuestDTO\"";
        private const string Master = "xmlns:a=\"http://PelroRio.example/DataContracts/SystemMonitor/SystemMonitorMasterDTO\"";
        private readonly BackEndFixture _b;

        public SystemMonitorTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Returns the HTTP status and the raw response body; body becomes the inner XML of the
        /// named operation.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Call(string operation, string body)
        {
            return _b.Soap(_b.Address(Part, "SystemMonitorService"), "ISystemMonitorService", operation, body);
        }

        /// <summary>
        /// Only job code, entity id and status vary. JobType EOD, LoginId ops and FailureReason
        /// "disk full" are fixed, so Request("JOB_DONE", 22, "Unsuccessful") still carries "disk
        /// full".
        /// </summary>
        private static string Request(string job, long entity, string status)
        {
            return "<oRequest " + Req + "><a:JobCode>" + job + "</a:JobCode><a:JobType>EOD</a:JobType><a:EntityId>" + entity
                + "</a:EntityId><a:LoginId>ops</a:LoginId><a:Status>" + status + "</a:Status><a:FailureReason>disk full</a:FailureReason></oRequest>";
        }

        [Fact]
        public void RegisterServiceStart_IsCompleteWhenTheProcedureSaysSuccessful()
        {
            // The procedure answers upper-case SUCCESSFUL with an empty Reason, and the response
            // is expected to be complete.
            _b.Rows("usp_SystemMonitorJobDetails", "RequestResult,Reason", "SUCCESSFUL,");

            var (status, body) = Call("RegisterServiceStart", Request("JOB_START", 21, "Successful"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("RequestComplete>true<", body);
            // The recorded EXEC passes the job code as both @JobCode and @JobName.
            Assert.Contains("EXEC usp_SystemMonitorJobDetails @JobCode=JOB_START @JobName=JOB_START @JobType=EOD @EntityId=21", _b.SqlOutput);
            Assert.Contains("@Status=Successful @Mode=START", _b.SqlOutput);
        }

        [Fact]
        public void RegisterServiceComplete_AnswersTheProcedureReasonWhenNotSuccessful()
        {
            // Unlike the first test, RequestResult is mixed-case Successful and Reason is set. The
            // response is expected to be incomplete and to echo that reason.
            _b.Rows("usp_SystemMonitorJobDetails", "RequestResult,Reason", "Successful,Job not registered");

            var (status, body) = Call("RegisterServiceComplete", Request("JOB_DONE", 22, "Unsuccessful"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("RequestComplete>false<", body);
            Assert.Contains("FailureReason>Job not registered<", body);
            // COMPLETE mode forwards the request's FailureReason to the procedure.
            Assert.Contains("@Status=Unsuccessful @Mode=COMPLETE @FailureReason=disk full", _b.SqlOutput);
        }

        [Fact]
        public void RegisterServiceHeartbeat_RecordsTheHeartbeat()
        {
            _b.Rows("usp_SystemMonitorJobDetails", "RequestResult,Reason", "SUCCESSFUL,");

            var (status, _) = Call("RegisterServiceHeartbeat", Request("JOB_BEAT", 23, "Successful"));

            // Only a non-error status is checked; the body is discarded.
            Assert.True((int)status < 300);
            // Polls up to 50 times at 100 ms, about five seconds, because the heartbeat's SQL may
            // be recorded after the response returns.
            for (int i = 0; i < 50 && !_b.SqlOutput.Contains("@JobCode=JOB_BEAT"); i++) Thread.Sleep(100);
            // Searches from this job's own statement so that an earlier heartbeat in SqlOutput
            // cannot satisfy the check. If the job code never appeared, IndexOf gives -1 and
            // Substring throws, failing the test.
            Assert.Contains("@Mode=HeartBeat", _b.SqlOutput.Substring(_b.SqlOutput.IndexOf("@JobCode=JOB_BEAT")));
        }

        [Fact]
        public void GetSystemMonitorMasterData_MapsTheRowsOfTheEntity()
        {
            // Columns are written as name:type, and untyped columns are text. The bit value 1 is
            // expected to map to Active_YN true.
            _b.Rows("System_Monitor_Master", "Id:int,Priority:int,EntityId:bigint,JobCode,JobName,Active_YN:bit,Interval",
                "7,2,31,EOD_RATES,Rates,1,15");

            var (status, body) = Call("GetSystemMonitorMasterData", "<EntityId>31</EntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Id>7<", body);
            Assert.Contains("JobCode>EOD_RATES<", body);
            Assert.Contains("Active_YN>true<", body);
            Assert.Contains("System_Monitor_Master", _b.SqlOutput);
            // The entity id appears quoted inside the recorded WHERE clause.
            Assert.Contains("WHERE EntityId = '31'", _b.SqlOutput);
        }

        [Fact]
        public void GetSystemMonitorMasterData_bySearch_AddsTheJobCodeFilter()
        {
            _b.Rows("System_Monitor_Master", "Id:int,Priority:int,EntityId:bigint,JobCode", "8,1,32,EOD_FX");

            var (status, body) = Call("GetSystemMonitorMasterData_bySearch", "<EntityId>32</EntityId><JobcodeSearch>FX</JobcodeSearch>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("JobCode>EOD_FX<", body);
            // The expected text keeps the double space before AND. The search term goes in through
            // the @JobCode parameter, not inline.
            Assert.Contains("WHERE EntityId = '32'  AND JobCode like '%' + @JobCode + '%'", _b.SqlOutput);
        }

        [Fact]
        public void Update_System_Monitor_Master_UpdatesEachRowWithItsActiveFlag()
        {
            // The master element wraps a list, here holding a single SystemMonitorMasterDTO entry.
            var (status, body) = Call("Update_System_Monitor_Master",
                "<oSystemMonitorMasterDTO " + Master + "><a:SystemMonitorMasterDTO><a:Id>41</a:Id><a:Priority>3</a:Priority><a:JobCode>UPD_JOB</a:JobCode>"
                + "<a:Active_YN>true</a:Active_YN><a:UpdatedBy>ops</a:UpdatedBy></a:SystemMonitorMasterDTO></oSystemMonitorMasterDTO>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Update_System_Monitor_MasterResult>true<", body);
            Assert.Contains("..System_Monitor_Master set Priority=@Priority", _b.SqlOutput);
            Assert.Contains("@JobCode=UPD_JOB", _b.SqlOutput);
            // Active_YN true reaches the SQL as 1.
            Assert.Contains("@ActiveYN=1", _b.SqlOutput);
        }

        [Fact]
        public void GetSystemStatusData_MapsTheProcedureRows()
        {
            // The datetime column is expected back in ISO form with a T separator.
            _b.Rows("usp_GetSystemMonitorData", "JobCode,JobName,Status,StartedAt:datetime", "EOD_POS,Positions,Running,2026-03-05 10:00:00");

            var (status, body) = Call("GetSystemStatusData", "<EntityId>33</EntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("JobCode>EOD_POS<", body);
            Assert.Contains("StartedAt>2026-03-05T10:00:00", body);
            Assert.Contains("EXEC usp_GetSystemMonitorData @EntityID=33", _b.SqlOutput);
        }

        [Fact]
        public void JobStatusAndJobCodeChecks_AreTrueOnlyForANonZeroCount()
        {
            // Seeds a row matching EOD_A for entity 34, so both checks find a count of one. The
            // existence check is sent with a space-padded code and still expects true.
            _b.Rows("System_Monitor_Master", "JobCode,EntityId:int", "EOD_A,34");
            var (_, finished) = Call("GetSystemMonitorJobStatus", "<JobCode>EOD_A</JobCode><EntityID>34</EntityID>");
            var (_, exists) = Call("CheckIfJobCodeExist", "<JobCode> EOD_A </JobCode><EntityID>34</EntityID>");
            // After this re-seed only EOD_B rows are present, so the same EOD_A queries count zero
            // and answer false.
            _b.Rows("System_Monitor_Master", "JobCode,EntityId:int", "EOD_B,34");
            var (_, notFinished) = Call("GetSystemMonitorJobStatus", "<JobCode>EOD_A</JobCode><EntityID>34</EntityID>");
            var (_, missing) = Call("CheckIfJobCodeExist", "<JobCode>EOD_A</JobCode><EntityID>34</EntityID>");

            Assert.Contains("GetSystemMonitorJobStatusResult>true<", finished);
            Assert.Contains("CheckIfJobCodeExistResult>true<", exists);
            Assert.Contains("GetSystemMonitorJobStatusResult>false<", notFinished);
            Assert.Contains("CheckIfJobCodeExistResult>false<", missing);
            Assert.Contains("@JobCode=EOD_A @EntityID=34", _b.SqlOutput);
        }

        [Fact]
        public void InitializeClientLogger_AnswersTheLogLevelOfTheIni()
        {
            // Sends an empty body; the expected ERROR level comes from the host's ini settings
            // rather than the request.
            var (status, body) = Call("InitializeClientLogger", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("LogLevel>ERROR<", body);
        }
    }
}
