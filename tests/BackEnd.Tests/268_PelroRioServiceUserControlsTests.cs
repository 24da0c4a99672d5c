/*
 * Tests the 268 part's UpdateShellType with shell type CAPSULE and application Pricer. An App_Id
 * runs the registration procedure with that id, and an empty App_Id answers true without running
 * it.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>268_PelroRioServiceUserControls's UserControls, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class UserControlsTests
    {
        private readonly BackEndFixture _b;

        public UserControlsTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Returns the status as an int together with the body, so each test asserts the status
        /// itself.
        /// </summary>
        private (int Status, string Body) Call(string appId)
        {
            var (status, answer) = _b.Soap(_b.Address("268_PelroRioServiceUserControls", "UserControls"), "I_UserControls", "UpdateShellType",
                "<ShellType>CAPSULE</ShellType><App_Id>" + appId + "</App_Id><App_Name>Pricer</App_Name>");
            return ((int)status, answer);
        }

        [Fact]
        public void UpdateShellType_RunsTheRegistrationProcedure()
        {
            var (status, body) = Call("42");
            Assert.True(200 == status, body);
            Assert.Contains("<UpdateShellTypeResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("USP_Update_Registration_forCapsule", sql);
            Assert.Contains("@App_Id=42", sql);
            Assert.Contains("@ShellType=CAPSULE", sql);
        }

        [Fact]
        public void UpdateShellType_WithoutAppIdChangesNothing()
        {
            // An empty App_Id still answers true, but no update procedure appears in the log.
            var (status, body) = Call("");
            Assert.True(200 == status, body);
            Assert.Contains("<UpdateShellTypeResult>true<", body);
            Assert.DoesNotContain("USP_Update_Registration_forCapsule", _b.SqlOutput);
        }
    }
}
