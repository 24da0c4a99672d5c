using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 038_PelroRio (SOLARCESProfilingService) and 232_PelroRio (its other version), as the host hosts them.
    /// The imports and the export are one-way; no SFTP server answers here, so the WinSCP stub's session
    /// fails and the tests look at what the jobs did before it: the stand-in's requests and the files written.
    /// </summary>
    [Collection("BackEnd")]
    public class ProfilingServiceTests
    {
        private const string Ns = "http://PelroRio/Services/SOLAR/09/MAR/2022/ISOLARCESProfilingService/";
        private const string Audit = "http://PelroRio/DataContracts/Profiling/09/MAR/2022/PelroRioAuditRequest/";
        private readonly BackEndFixture _b;

        public ProfilingServiceTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string part, string operation, string body)
        {
            return _b.Soap(_b.Address(part, "SOLARCESProfilingService"), "ISOLARCESProfilingService", operation, body, Ns).Body;
        }

        /// <summary>A request of the given data contract namespace, for entity 38 and user PROFUSR.</summary>
        private static string Request(string ns)
        {
            return "<Request xmlns:a=\"" + ns + "\"><a:AuditInfo><AuditActionBy xmlns=\"" + Audit + "\">PROFUSR</AuditActionBy>"
                + "<AuditUserHomeEntityID xmlns=\"" + Audit + "\">38</AuditUserHomeEntityID></a:AuditInfo>"
                + "<a:EventCode>INIT</a:EventCode><a:ProductCode>SOLAR</a:ProductCode><a:TemplateCode>SOL_SFTP</a:TemplateCode></Request>";
        }

        private void Template(string localFolder, string localFile)
        {
            _b.Rows("TELVODEX_Template_master", "FTDP_Field7,FTDP_Field8,FTDP_Debug_YN", localFolder + "," + localFile + ",N");
        }

        [Theory]
        [InlineData("038_PelroRio")]
        [InlineData("232_PelroRio")]
        public void GetINIParams_AnswersTheLogSettingsWithTheirDefaults(string part)
        {
            string answer = Call(part, "GetINIParams", "");
            // LogLevel from the INI; the others are missing there and take their defaults.
            Assert.Contains(">ERROR<", answer);
            Assert.Contains(">INTERNAL<", answer);
            Assert.Contains(">true<", answer);
            Assert.Contains(">1024<", answer);
        }

        [Fact]
        public void ImportMDCData_038_PurgesTheStagingTableBeforeTheDownload()
        {
            Template("/tmp", "MDC_038.csv");
            int before = Count("CES_MDC_STAGING");
            Call("038_PelroRio", "ImportMDCData", Request("http://PelroRio/DataContracts/Profiling/09/MAR/2022/MDCDataImportRequest/"));
            Assert.True(Sql("DELETE FROM", "CES_MDC_STAGING", before + 1));
        }

        [Fact]
        public void ImportMDAData_038_ReadsItsTemplateAndPurgesNothing()
        {
            Template("/tmp", "MDA_038.csv");
            int purges = Count("CES_MDC_STAGING");
            int templates = Count("TELVODEX_Template_master");
            Call("038_PelroRio", "ImportMDAData", Request("http://PelroRio/DataContracts/Profiling/10/MAR/2022/MDADataImportRequest/"));
            Assert.True(Sql("@TELVODEX_Template_Code", "TELVODEX_Template_master", templates + 1));
            Assert.Equal(purges, Count("CES_MDC_STAGING"));
        }

        [Fact]
        public void ImportMDCData_232_PurgesTheMDCStagingTable()
        {
            Template("/tmp", "MDC_232.csv");
            int before = Count("CES_MDC_STAGING");
            Call("232_PelroRio", "ImportMDCData", Request("http://PelroRio/DataContracts/Profiling/15/MAR/2022/CESPROFILERequest/"));
            Assert.True(Sql("DELETE FROM", "CES_MDC_STAGING", before + 1));
        }

        [Fact]
        public void ImportMDAData_232_RunsOnlyWhenTodaysMDCRecordsAreStaged()
        {
            const string ns = "http://PelroRio/DataContracts/Profiling/15/MAR/2022/CESPROFILERequest/";
            Template("/tmp", "MDA_232.csv");
            int counts = Count("CES_MDC_Staging");
            int purges = Count("CES_MDA_STAGING");
            _b.Rows("CES_MDC_Staging", "Count:int", "0");
            Call("232_PelroRio", "ImportMDAData", Request(ns));
            Assert.True(Sql("COUNT(1)", "CES_MDC_Staging", counts + 1));
            Thread.Sleep(500);
            Assert.Equal(purges, Count("CES_MDA_STAGING"));

            _b.Rows("CES_MDC_Staging", "Count:int", "2");
            Call("232_PelroRio", "ImportMDAData", Request(ns));
            Assert.True(Sql("DELETE FROM", "CES_MDA_STAGING", purges + 1));
        }

        [Fact]
        public void ExportPOSData_232_WritesThePaddedPOSFileBeforeTheUpload()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pos232");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "POS_232.csv");
            File.Delete(file);
            Template(folder, "POS_232.csv");
            _b.Rows("LOGIN", "UserCode,RoleName", "U1,PROFILING", "U22,TRADER");
            Call("232_PelroRio", "ExportPOSData", Request("http://PelroRio/DataContracts/Profiling/15/MAR/2022/CESPROFILERequest/"));
            for (int i = 0; i < 60 && !File.Exists(file); i++) Thread.Sleep(100);
            Thread.Sleep(300);
            // The upload fails here (no SFTP server), so the file stays where it was written, not archived.
            Assert.Equal(new[] { "U1      ," + "PROFILING".PadRight(40), "U22     ," + "TRADER".PadRight(40) }, File.ReadAllLines(file));
        }

        private int Count(string text)
        {
            return _b.SqlOutput.Split('\n').Count(l => l.Contains(text));
        }

        /// <summary>Waits for the stand-in's lines (they come asynchronously) until n of them hold both texts.</summary>
        private bool Sql(string text, string table, int n)
        {
            for (int i = 0; i < 60 && Lines(text, table) < n; i++) Thread.Sleep(100);
            return Lines(text, table) >= n;
        }

        private int Lines(string text, string table)
        {
            return _b.SqlOutput.Split('\n').Count(l => l.Contains(text) && l.Contains(table));
        }
    }
}
