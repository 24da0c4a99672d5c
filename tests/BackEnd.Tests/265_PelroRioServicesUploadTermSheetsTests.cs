using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 265_PelroRioServicesUploadTermSheets, as the host hosts it. The stand-in answers every
    /// Common_Data look-up with the same row, so the SFTP settings here stop the job before it connects.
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

        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, "UploadTermSheets"), "IUploadTermSheets", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        private void Rfq(long entity, string payoff, string allowed)
        {
            _b.Rows("usp_Get_EntityID_from_RFQID", "EntityID:bigint", entity.ToString());
            _b.Settings("EQC_AllowedPayoffsForAvaloqTermsheetSFTP," + allowed + "," + entity + ",");
            _b.Rows("usp_Get_Payoff_From_RFQID", "Payoff", payoff);
        }

        [Fact]
        public void UploadSFTPFileByWinSCP_PayoffNotAllowed_UploadsNothing()
        {
            Rfq(2651, "FCN", "AUTOCALL/RC");
            Assert.Contains("UploadSFTPFileByWinSCPResult>false<", Call("UploadSFTPFileByWinSCP", "<rfqid>R2651</rfqid>"));
            Assert.True(Sql("usp_Get_Payoff_From_RFQID @RFQID=R2651", 1));
            Assert.DoesNotContain("usp_Get_Avaloq_SFTP_FileLocation @RFQID=R2651", _b.SqlOutput);
        }

        [Fact]
        public void UploadSFTPFileByWinSCP_AllowedPayoffWithItsFile_ReadsTheSftpSettings()
        {
            string file = Path.GetTempFileName();
            Rfq(2652, "rc", "AUTOCALL/RC");
            _b.Rows("usp_Get_Avaloq_SFTP_FileLocation", "FileLocation", file);
            _b.Rows("usp_Get_Avaloq_SFTP_FileName", "Filename", "TS_R2652");
            _b.Rows("Common_Data", "Data_Value", "FALSE");
            Assert.Contains("UploadSFTPFileByWinSCPResult>false<", Call("UploadSFTPFileByWinSCP", "<rfqid>R2652</rfqid>"));
            Assert.True(Sql("usp_Get_Avaloq_SFTP_FileName @RFQID=R2652", 1));
            Assert.True(Sql("@Data_Type=EQC_Avaloq_SFTP_HostName", 1));
            Assert.True(File.Exists(file)); // a file that was there is not deleted
            File.Delete(file);
        }

        [Fact]
        public void UploadFileBySFTP_StopsWithoutFolderOrWithAPathOutOfIt()
        {
            const string host = "@Data_Type=EQC_Avaloq_SFTP_HostName";
            int before = Count(host);
            _b.Rows("Common_Data", "Data_Value");
            Assert.Contains("UploadFileBySFTPResult>false<", Call("UploadFileBySFTP", "<FileLocation>/tmp/a.pdf</FileLocation><FileName>a.pdf</FileName>"));
            _b.Rows("Common_Data", "Data_Value", "/upload/");
            Assert.Contains("UploadFileBySFTPResult>false<", Call("UploadFileBySFTP", "<FileLocation>/tmp/a.pdf</FileLocation><FileName>../a.pdf</FileName>"));
            Assert.Contains("UploadFileBySFTPResult>false<", Call("UploadFileBySFTP", "<FileLocation>/tmp/a.pdf</FileLocation><FileName>a.pdf</FileName>"));
            // Only the last call reaches the SFTP settings: the others stop at the missing folder and at the name leaving it.
            Assert.True(Sql(host, before + 1));
            Thread.Sleep(300);
            Assert.Equal(before + 1, Count(host));
        }

        private int Count(string text)
        {
            return _b.SqlOutput.Split('\n').Count(l => l.Contains(text));
        }

        /// <summary>Waits for the stand-in's lines (they come asynchronously) until text stands in n of them.</summary>
        private bool Sql(string text, int n)
        {
            for (int i = 0; i < 40 && Count(text) < n; i++) Thread.Sleep(50);
            return Count(text) >= n;
        }
    }
}
