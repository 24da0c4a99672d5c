/*
 * Drives the hosted LogoutCapture SOAP service's UpdateLogin operation. A login ID runs the update
 * procedure and the answer is true. An empty or absent ID is answered true without any SQL. A
 * procedure whose answer row holds a value its column type can't take ends in a SOAP fault.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>151_PelroRioServiceLogoutCapture: the logout capture service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class LogoutCaptureTests
    {
        private readonly BackEndFixture _b;

        public LogoutCaptureTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Sends UpdateLogin with the login in a Login_Id element. The status is returned as an
        /// HttpStatusCode.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Update(string login)
        {
            return _b.Soap(_b.Address("151_PelroRioServiceLogoutCapture", "LogoutCapture"), "I_LogoutCapture", "UpdateLogin",
                "<Login_Id>" + login + "</Login_Id>");
        }

        [Fact]
        [ClearRowsAfterTest]
        public void UpdateLogin_RunsTheUpdateProcedureForTheLogin()
        {
            var (status, body) = Update("jdoe");

            Assert.True(200 == (int)status, body);
            Assert.Contains("UpdateLoginResult>true<", body);
            Assert.Contains("USP_Update_Login", _b.SqlOutput);
            // The login ID is passed on to the procedure.
            Assert.Contains("jdoe", _b.SqlOutput);
        }

        [Fact]
        [ClearRowsAfterTest]
        public void UpdateLogin_AnEmptyIdSkipsTheDatabase_AFailingProcedureIsAFault()
        {
            // The int column holds "x", so every call that reaches the procedure meets a row it
            // can't read as an int.
            _b.Rows("USP_Update_Login", "Id:int", "x");

            // The empty ID is checked before the procedure is reached, so the bad row above does
            // not affect this call.
            var (_, empty) = Update("");
            Assert.Contains("UpdateLoginResult>true<", empty);
            Assert.DoesNotContain("USP_Update_Login", _b.SqlOutput);

            // A non-empty ID does reach the procedure and comes back as a fault.
            var (_, fault) = Update("jdoe2");
            Assert.Contains("s:Fault", fault);
        }

        [Fact]
        [ClearRowsAfterTest]
        public void UpdateLogin_ANullIdSkipsTheDatabase()
        {
            // An empty body sends no Login_Id element, so the operation receives no ID at all.
            var (status, body) = _b.Soap(_b.Address("151_PelroRioServiceLogoutCapture", "LogoutCapture"), "I_LogoutCapture", "UpdateLogin", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("UpdateLoginResult>true<", body);
            Assert.DoesNotContain("USP_Update_Login", _b.SqlOutput);
        }
    }
}
