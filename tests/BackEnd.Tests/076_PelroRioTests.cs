using Xunit;

namespace BackEnd.Tests
{
    /// <summary>076_PelroRio: the database password management service (SOAP), on 291_DrariRa's password managers, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class DBPWDManagementTests
    {
        private const string Part = "076_PelroRio";
        private readonly BackEndFixture _b;

        public DBPWDManagementTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode Status, string Body) Call(string user, string newPassword, string confirm)
        {
            return _b.Soap(_b.Address(Part, "DBPWDManagementService"), "IDBPWDManagementService", "UpdatePassword",
                "<DatabaseUserName>" + user + "</DatabaseUserName><NewPassword>" + newPassword + "</NewPassword><ConfirmPassword>" + confirm + "</ConfirmPassword>");
        }

        // The application user's password lives in the login database's store table, which the login user's accessor opens with
        // the password in the login user's password file (ReadFilePathName/PelroRio_Value): the host's settings name no such
        // file, so the change stops at the store's backup, before anything is written, and answers why.
        [Fact]
        public void UpdatePassword_OfTheApplicationUserStopsWithoutTheLoginPasswordFile()
        {
            var (status, body) = Call("finiqapp", "N3w!pwd", "N3w!pwd");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Status>Failed<", body);
            Assert.Contains("Failed to backup original password.", body);
            Assert.Contains("PelroRioLoginDB accessor creation failed!", body);
            Assert.DoesNotContain("PelroRioLoginTable", _b.SqlOutput);
        }

        // The login user's password file is named by the INI's ReadFilePathName/PelroRio_Value, which is not set here:
        // the backup finds no directory and the change fails without touching the database.
        [Fact]
        public void UpdatePassword_OfTheLoginUserNeedsItsPasswordFilesDirectory()
        {
            var (status, body) = Call("FINIQLOGIN", "N3w!pwd", "N3w!pwd");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Status>Failed<", body);
            Assert.Contains("directory donot exists!", body);
            Assert.DoesNotContain("PelroRioLoginTable", _b.SqlOutput);
        }

        // The validator's checks, in order; a failed one answers its message and changes nothing.
        [Theory]
        [InlineData("", "", "Database user password should be a non empty string!")]
        [InlineData("N3w!pwd", "other", "New password and confirm password does not match!")]
        public void UpdatePassword_AnswersTheValidationFailure(string newPassword, string confirm, string message)
        {
            var (status, body) = Call("FINIQALT", newPassword, confirm);

            Assert.True(200 == (int)status, body);
            Assert.Contains("Status>Failed<", body);
            Assert.Contains(message, body);
        }

        [Fact]
        public void UpdatePassword_FaultsForAUserThatIsNoDatabaseUser()
        {
            var (status, body) = Call("SA", "N3w!pwd", "N3w!pwd");

            Assert.Equal(500, (int)status);
            Assert.Contains("s:Fault", body);
        }
    }
}
