using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using PelroRio.SVCLib.Core.DB;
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

        // A password changed through the service is the one that 002's database factory then reads, for each of the three
        // users, under the host's KeyGenerationMethod (DEFAULT), MSDN and none: the login and alt users' password files
        // (the settings' ReadFilePathName) are backed up beside themselves, overwritten with the padded cipher and their
        // backups deleted; the application user's cipher goes to the login database's store table (backed up first), which
        // the stand-in does not keep: the test writes the cipher that the service sent there. The INI and the factory's
        // password are read once a process: the test sets the method in the file that the reader reads, has both read again
        // (as after a restart), and puts the files and the row back after.
        [Theory]
        [InlineData("DEFAULT")]
        [InlineData("MSDN")]
        [InlineData("")]
        public void UpdatePassword_IsThePasswordThatTheDatabaseFactoryThenReads(string method)
        {
            string ini = PELRORIO_INI_READER.Instance().FINIQINIPATH;
            string login = Path.GetFullPath(PELRORIO_INI_READER.Instance().Read("ReadFilePathName", "PelroRio_Value", ""));
            string alt = Path.GetFullPath(PELRORIO_INI_READER.Instance().Read("ReadFilePathName", "PelroRio_Value_Alt", ""));
            string table = Path.Combine(_b.DataFolder, "PelroRioLoginTable.csv");
            var shipped = new[] { ini, login, alt, table }.ToDictionary(f => f, File.ReadAllText);
            IFinIQDBFactory factory = PELRORIO_DB_FACTORY.CreateFactory();
            try
            {
                File.WriteAllText(ini, shipped[ini].Replace("<KeyGenerationMethod>DEFAULT<", "<KeyGenerationMethod>" + method + "<"));
                PELRORIO_INI_READER.Instance().Dispose();

                Assert.Contains("Password overriden successfully!", Call("FINIQLOGIN", "Fjord#2026w", "Fjord#2026w").Body);
                Assert.Equal("Fjord#2026w", new SqlConnectionStringBuilder(factory.PelroRioLogin_Accessor().FINIQDBConnection().ConnectionString).Password);
                Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(login), "PelroRio_Value_Backup.txt")));

                Assert.Contains("Password overriden successfully!", Call("FINIQALT", "Fjord#2026x", "Fjord#2026x").Body);
                Assert.Equal("Fjord#2026x", factory.GetExternalPelroRioAltPassword());

                int from = _b.SqlOutput.Length;
                Assert.Contains("Status>Succeed<", Call("finiqapp", "Fjord#2026y", "Fjord#2026y").Body);
                string sql = _b.SqlOutput.Substring(from);
                Assert.Contains("Insert Into Bkp_PelroRioLoginTable(PelroRioLoginPassword) Select PelroRioLoginPassword From PelroRioLoginTable", sql);
                _b.Rows("PelroRioLoginTable", "PelroRioLoginPassword", Regex.Match(sql, @"SET PelroRioLoginPassword = @PWD @PWD=(\S+)").Groups[1].Value);
                Assert.Equal("Fjord#2026y", AppPassword(factory));
            }
            finally
            {
                foreach (var file in shipped) File.WriteAllText(file.Key, file.Value);
                PELRORIO_INI_READER.Instance().Dispose();
                AppPassword(factory);
            }
        }

        // The application user's password as the factory reads it anew (its cache emptied, as in a new process).
        private static string AppPassword(IFinIQDBFactory factory)
        {
            factory.GetType().GetField("_FinIQDBPassword", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "");
            return new SqlConnectionStringBuilder(factory.GetAccessor().FINIQDBConnection().ConnectionString).Password;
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
