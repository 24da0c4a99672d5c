/*
 * Calls the workflow dashboard SOAP operations with one fixed argument set. Each operation must
 * answer the rows of its procedure, or a nil result when the procedure returns none.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>280_PelroRioServicesWorkflowDashboar: the workflow dashboard service (WorkflowDashboardService), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class WorkflowDashboardTests
    {
        /// <summary>
        /// Shared by every call: a from and to date, login ops, entity 1 and workflow 5. The toDate
        /// and the wfId are what the asserts look for in the logged SQL.
        /// </summary>
        private const string Args = "<fromDate>2026-03-01</fromDate><toDate>2026-03-05</toDate><loginId>ops</loginId><entityId>1</entityId><wfId>5</wfId>";
        private readonly BackEndFixture _b;

        public WorkflowDashboardTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode Status, string Body) Call(string operation)
        {
            return _b.Soap(_b.Address("280_PelroRioServicesWorkflowDashboar", "WorkflowDashboardService"), "IWorkflowDashboard", operation, Args);
        }

        /// <summary>getTokenData and getWFName read the workflows' token counts, getWFTokenList one workflow's queues.</summary>
        [Theory]
        [InlineData("getTokenData", "USP_WF_GetDashboardTokenCount", "WTM_ID,WTM_Title,TOKEN_COUNT", "5,Notes,4", "TOKEN_COUNT>4<")]
        [InlineData("getWFName", "USP_WF_GetDashboardTokenCount", "WTM_ID,WTM_Title,TOKEN_COUNT", "5,Notes,4", "WTM_Title>Notes<")]
        [InlineData("getWFTokenList", "USP_WF_GetDashboardQueuewiseData", "QM_ID,QM_Name,Count", "3,Pending,2", "QM_Name>Pending<")]
        public void TheCounts_AreTheProceduresRows(string operation, string procedure, string header, string row, string expected)
        {
            // Seeds the procedure the operation should run; getTokenData and getWFName share one
            // procedure and differ only in the column that is checked.
            _b.Rows(procedure, header, row);

            var (status, body) = Call(operation);

            Assert.True(200 == (int)status, body);
            Assert.Contains(expected, body);
            Assert.Contains("EXEC " + procedure, _b.SqlOutput);
            Assert.Contains("2026-03-05", _b.SqlOutput);
        }

        [Fact]
        public void NoRows_AnswerNone()
        {
            var (status, body) = Call("getWFTokenList");

            Assert.True(200 == (int)status, body);
            // With no rows seeded the result element comes back nil, yet the procedure still ran
            // with workflow 5.
            Assert.Contains("nil=\"true\"", body);
            Assert.Contains("@wfId=5", _b.SqlOutput);
        }
    }
}
