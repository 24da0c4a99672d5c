/*
 * Calls the initial evaluation REST service with JSON posts, building each address by appending
 * the operation name. GetCustomerDetails answers with the procedure's rows as JSON text inside the
 * reply, while GetUId answers with them as an array of objects.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>127_PelroRioServicesInitialEvaluatio: the initial evaluation service (InitialEvaluation, REST), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class InitialEvaluationTests
    {
        private readonly BackEndFixture _b;

        public InitialEvaluationTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Url(string operation) => _b.Address("127_PelroRioServicesInitialEvaluatio", "InitialEvaluation") + "/" + operation;

        [Fact]
        public void GetCustomerDetails_AnswersTheProcedureRowsAsJsonText()
        {
            _b.Rows("USPInitialEvaluation", "CIF,Customer_Name", "C001,Ann Lee");

            var (status, body) = _b.PostJson(Url("GetCustomerDetails"), "{\"customerid\":\"C001\"}");

            Assert.True(status == System.Net.HttpStatusCode.OK, body);
            Assert.Contains("GetDataResult", body);
            // The rows are first serialized to JSON text and then embedded as a string value, so
            // their quotes arrive escaped with backslashes.
            Assert.Contains("[{\\\"CIF\\\":\\\"C001\\\",\\\"Customer_Name\\\":\\\"Ann Lee\\\"}]", body);
            Assert.Contains("@customerid", _b.SqlOutput);
        }

        [Fact]
        public void GetUId_MapsTheRowsToUserIds()
        {
            _b.Rows("USPGetUId", "U_ID", "U1", "U2");

            var (status, body) = _b.PostJson(Url("GetUId"), "{\"login\":\"ann\"}");

            Assert.True(status == System.Net.HttpStatusCode.OK, body);
            // [^}]* lets each object carry other members before U_ID, and U1 must come before U2,
            // keeping the seeded row order.
            Assert.Matches("\"GetUIdResult\":\\[\\{[^}]*\"U_ID\":\"U1\"\\},\\{[^}]*\"U_ID\":\"U2\"\\}\\]", body);
        }
    }
}
