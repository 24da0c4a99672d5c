using System.IO;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.SVCLib.Core.Util;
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
        // the password in the login user's password file (the settings' ReadFilePathName/PelroRio_Value): the store is backed
        // up, the new cipher (KeyGenerationMethod DEFAULT) written and the backup emptied.
        [Fact]
        public void UpdatePassword_OfTheApplicationUserStoresItsCipher()
        {
            var (status, body) = Call("finiqapp", "N3w!pwd", "N3w!pwd");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Status>Succeed<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("Insert Into Bkp_PelroRioLoginTable(PelroRioLoginPassword) Select PelroRioLoginPassword From PelroRioLoginTable", sql);
            Assert.Contains("UPDATE PelroRioLoginTable SET PelroRioLoginPassword = @PWD @PWD=" + new PELRORIO_ENCRYPT_DECRYPT().Encrypt("N3w!pwd"), sql);
        }

        // The login user's password file, named by the settings' ReadFilePathName/PelroRio_Value, is backed up beside itself,
        // overwritten with the new cipher, and its backup deleted. The test puts the shipped file back.
        [Fact]
        public void UpdatePassword_OfTheLoginUserWritesItsPasswordFile()
        {
            string file = Path.GetFullPath(PELRORIO_INI_READER.Instance().Read("ReadFilePathName", "PelroRio_Value", ""));
            string shipped = File.ReadAllText(file);
            try
            {
                var (status, body) = Call("FINIQLOGIN", "N3w!pwd", "N3w!pwd");

                Assert.True(200 == (int)status, body);
                Assert.Contains("Password overriden successfully!", body);
                Assert.Equal(new PELRORIO_ENCRYPT_DECRYPT().Encrypt("N3w!pwd"), File.ReadAllText(file));
                Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(file), "PelroRio_Value_Backup.txt")));
            }
            finally
            {
                File.WriteAllText(file, shipped);
            }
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
