/*
 * Tests the 265 part's UploadTermSheets SOAP service through the fixture shared by the BackEnd
 * collection. Each test gives the fixture the rows its procedures and settings answer, calls one
 * operation, and checks both the SOAP answer and the SQL text in the fixture's log. The upload
 * tests first open a TCP connection to port 22, so a missing server fails with a plain message
 * rather than a refused upload. They then read the uploaded file back from the server's folder.
 * Because the log fills asynchronously, checks on it go through Sql, which polls Count.
 */
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 265_PelroRioServicesUploadTermSheets, as the host hosts it. Its SFTP settings name no port, so its uploads go to
    /// the tests' SFTP server (SftpServer, .ci/sftp) on 127.0.0.1:22.
    /// </summary>
    [Collection("BackEnd")]
    public class UploadTermSheetsTests
    {
        private const string Part = "265_PelroRioServicesUploadTermSheets";
        private readonly BackEndFixture _b;

        public UploadTermSheetsTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Sends the operation to the part's IUploadTermSheets endpoint and fails the test on any
        /// status but 200, putting the answer in the failure message.
        /// </summary>
        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, "UploadTermSheets"), "IUploadTermSheets", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        /// <summary>
        /// Gives the fixture the entity that an RFQ id resolves to, that entity's allowed payoffs
        /// as a slash-separated setting, and the RFQ's payoff.
        /// </summary>
        private void Rfq(long entity, string payoff, string allowed)
        {
            _b.Rows("usp_Get_EntityID_from_RFQID", "EntityID:bigint", entity.ToString());
            _b.Settings("EQC_AllowedPayoffsForAvaloqTermsheetSFTP," + allowed + "," + entity + ",");
            _b.Rows("usp_Get_Payoff_From_RFQID", "Payoff", payoff);
        }

        [Fact]
        public void UploadSFTPFileByWinSCP_PayoffNotAllowed_UploadsNothing()
        {
            // Payoff FCN is not in AUTOCALL/RC, so the service answers false.
            Rfq(2651, "FCN", "AUTOCALL/RC");
            Assert.Contains("UploadSFTPFileByWinSCPResult>false<", Call("UploadSFTPFileByWinSCP", "<rfqid>R2651</rfqid>"));
            // Waits until the payoff lookup is in the log, so the negative check below runs after
            // the service got that far and cannot pass just because the log lagged.
            Assert.True(Sql("usp_Get_Payoff_From_RFQID @RFQID=R2651", 1));
            Assert.DoesNotContain("usp_Get_Avaloq_SFTP_FileLocation @RFQID=R2651", _b.SqlOutput);
        }

        // The SFTP settings of the tests' server, Common_Data holding the upload folder too.
        private void SftpSettings(string folder)
        {
            try
            {
                // Opening the client connects at once and disposing closes it; only the failure
                // matters here.
                using (new TcpClient(SftpServer.Host, 22)) { }
            }
            catch (SocketException)
            {
                Assert.Fail("No SFTP server on 127.0.0.1:22: .ci/sftp listens there when the port is free.");
            }
            // Host, user, password and host-key fingerprint of the test server, with
            // MTM_SFTP_FolderName set to the given folder.
            _b.Rows("Common_Data", "Data_Type,Data_Value", "EQC_Avaloq_SFTP_HostName," + SftpServer.Host, "EQC_Avaloq_SFTP_Username," + SftpServer.User,
                "EQC_Avaloq_SFTP_Password," + SftpServer.Password, "EQC_Avaloq_SFTP_SshPrivateKeyPath,\"\"", "EQC_Avaloq_SFTP_PrivateKeyPassphrase,\"\"",
                "EQC_Avaloq_SFTP_SshHostKeyFingerprint," + SftpServer.Fingerprint(), "MTM_SFTP_FolderName," + folder);
            _b.Rows("Config_Settings", "Setting_Name,Default_Value", "Other_Setting,NO", "Set_Avaloq_SFTP_Password,YES");
        }

        [Fact]
        public void UploadSFTPFileByWinSCP_AllowedPayoffWithItsFile_UploadsItUnderItsName()
        {
            // The remote path is the server folder plus the name usp_Get_Avaloq_SFTP_FileName
            // answers below.
            string file = Path.GetTempFileName(), remote = Path.Combine(SftpServer.Folder, "TS_R2652");
            File.WriteAllText(file, "term sheet R2652");
            // Clearing the remote copy first keeps a file from an earlier run from satisfying the
            // read-back check.
            File.Delete(remote);
            // The lower-case payoff "rc" must still count as allowed by AUTOCALL/RC for the upload
            // to answer true.
            Rfq(2652, "rc", "AUTOCALL/RC");
            _b.Rows("usp_Get_Avaloq_SFTP_FileLocation", "FileLocation", file);
            _b.Rows("usp_Get_Avaloq_SFTP_FileName", "Filename", "TS_R2652");
            // The folder setting points elsewhere, yet the term sheet is expected at the server
            // folder's root.
            SftpSettings("/nowhere/");

            Assert.Contains("UploadSFTPFileByWinSCPResult>true<", Call("UploadSFTPFileByWinSCP", "<rfqid>R2652</rfqid>"));
            Assert.Equal("term sheet R2652", File.ReadAllText(remote));
            Assert.True(File.Exists(file)); // a file that was there is not deleted
            File.Delete(file);
        }

        [Fact]
        public void UploadFileBySFTP_UploadsIntoTheFolder()
        {
            string file = Path.GetTempFileName(), remote = Path.Combine(SftpServer.Folder, "MTM_265.csv");
            File.WriteAllText(file, "mtm");
            File.Delete(remote);
            // The trailing slash makes the folder setting plus MTM_265.csv the remote path checked
            // below.
            SftpSettings(SftpServer.Folder + "/");

            Assert.Contains("UploadFileBySFTPResult>true<", Call("UploadFileBySFTP", "<FileLocation>" + file + "</FileLocation><FileName>MTM_265.csv</FileName>"));
            Assert.Equal("mtm", File.ReadAllText(remote));
            File.Delete(file);
        }

        [Fact]
        public void UploadFileBySFTP_StopsWithoutFolderOrWithAPathOutOfIt()
        {
            const string host = "@Data_Type=EQC_Avaloq_SFTP_HostName", folder = "@Data_Type=MTM_SFTP_FolderName";
            // Counts taken before the calls, so that log lines from earlier calls are not mistaken
            // for new ones.
            int before = Count(host), folders = Count(folder);
            _b.Rows("Common_Data", "Data_Type,Data_Value", "EQC_Avaloq_SFTP_HostName,127.0.0.1");
            // Only the host name is given, with no folder, so the upload is refused.
            Assert.Contains("UploadFileBySFTPResult>false<", Call("UploadFileBySFTP", "<FileLocation>/tmp/a.pdf</FileLocation><FileName>a.pdf</FileName>"));
            _b.Rows("Common_Data", "Data_Type,Data_Value", "EQC_Avaloq_SFTP_HostName,127.0.0.1", "MTM_SFTP_FolderName,/upload/");
            // A folder is now set, but the name climbs out of it with "..", so this upload is
            // refused too.
            Assert.Contains("UploadFileBySFTPResult>false<", Call("UploadFileBySFTP", "<FileLocation>/tmp/a.pdf</FileLocation><FileName>../a.pdf</FileName>"));
            // Neither call reaches the SFTP settings: they stop at the missing folder and at the name leaving it.
            Assert.True(Sql(folder, folders + 2));
            // Gives a late host-name lookup time to reach the log before the count is compared.
            Thread.Sleep(300);
            Assert.Equal(before, Count(host));
        }

        /// <summary>
        /// Counts log lines that contain the text, including lines logged before the current test's
        /// calls.
        /// </summary>
        private int Count(string text)
        {
            return _b.SqlOutput.Split('\n').Count(l => l.Contains(text));
        }

        /// <summary>Waits for the stand-in's lines (they come asynchronously) until text stands in n of them.</summary>
        private bool Sql(string text, int n)
        {
            // Polls at most 40 times, 50 ms apart, so it gives up after about two seconds and
            // returns false if the count is still short.
            for (int i = 0; i < 40 && Count(text) < n; i++) Thread.Sleep(50);
            return Count(text) >= n;
        }
    }
}
