using System.IO;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 241_PelroRio (PelroRio_TempBlacklist), as the host hosts it: the import takes its file from the SFTP server that
    /// .ci/sftp starts (SftpServer) by the INTMAP SFTP template, archives it and saves its codes by one procedure call.
    /// </summary>
    [Collection("BackEnd")]
    public class TempBlacklistTests
    {
        private const string Dc = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.TempBlacklist";
        private readonly BackEndFixture _b;

        public TempBlacklistTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string operation, string body = "")
        {
            return _b.Soap(_b.Address("241_PelroRio", "PelroRio_TempBlacklist"), "IPelroRio_TempBlacklist", operation, body).Body;
        }

        private string Import()
        {
            return Call("ImportTemlBlacklistData", "<Request xmlns:a=\"" + Dc + "\"><a:AuditInfo><a:AuditActionBy>TBLUSR</a:AuditActionBy>"
                + "<a:AuditUserHomeEntityID>241</a:AuditUserHomeEntityID></a:AuditInfo><a:EventCode>IMP</a:EventCode><a:ProductCode>TBL</a:ProductCode>"
                + "<a:TemplateCode>TBL_SFTP</a:TemplateCode></Request>");
        }

        /// <summary>
        /// Puts the file on the SFTP server (none for null) and writes the template that fetches it into an empty local
        /// folder, which is also the archive folder; that folder.
        /// </summary>
        private string Remote(string name, string content)
        {
            string local = Path.Combine(Path.GetTempPath(), "tbl241");
            if (Directory.Exists(local)) Directory.Delete(local, true);
            Directory.CreateDirectory(local);
            string remote = Path.Combine(SftpServer.Folder, name);
            File.Delete(remote);
            if (content != null) File.WriteAllText(remote, content);
            _b.Rows("TELVODEX_Template_master",
                "FTDP_Field1,FTDP_Field2,FTDP_Field3,FTDP_Field4,FTDP_Field5,FTDP_Field6,FTDP_Field7,FTDP_Field8,FTDP_Field9,FTDP_Misc4,FTDP_Debug_YN",
                string.Join(",", SftpServer.Host, SftpServer.User, SftpServer.PasswordCipher(), SftpServer.Port, SftpServer.Folder + "/", name,
                    local, name, local, SftpServer.Fingerprint(), "Y"));
            return local;
        }

        [Fact]
        public void ImportTemlBlacklistData_FaultsWhenTheFileIsNotOnTheServer()
        {
            Remote("TBL_none.txt", null);
            Assert.Contains("s:Fault", Import());
            Assert.DoesNotContain("USP_SaveTempBlacklistData", _b.SqlOutput);
        }

        // The file is fetched, archived beside it as Archived_<name>, and its codes (below the header, blank lines skipped) saved in one call.
        [Fact]
        public void ImportTemlBlacklistData_FetchesArchivesAndSavesTheCodes()
        {
            string local = Remote("TBL_ok.txt", "CODE\nM1\n\nM2\n");

            Assert.Contains("ImportTemlBlacklistDataResult>true<", Import());
            Assert.True(File.Exists(Path.Combine(local, "Archived_TBL_ok.txt")));
            Assert.Contains("USP_SaveTempBlacklistData @murexCodes=M1,M2 ", _b.SqlOutput);
        }

        // An archive of the same name, left by an earlier import of the day, is overwritten.
        [Fact]
        public void ImportTemlBlacklistData_OverwritesAnArchiveOfTheSameName()
        {
            string local = Remote("TBL_again.txt", "CODE\nM3\n");
            File.WriteAllText(Path.Combine(local, "Archived_TBL_again.txt"), "CODE\nOLD\n");

            Assert.Contains("ImportTemlBlacklistDataResult>true<", Import());
            Assert.Contains("M3", File.ReadAllText(Path.Combine(local, "Archived_TBL_again.txt")));
        }

        [Fact]
        public void GetINIParams_AnswersTheLogSettingsOfTheINI()
        {
            string answer = Call("GetINIParams");
            Assert.Contains("LogLevel>ERROR<", answer);
            Assert.Contains("FileSizeLimitInKBs>1024<", answer);
        }
    }
}
