using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using PelroRio.SVCLib.Core.Cryptography;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 038_PelroRio (SOLARCESProfilingService) and 232_PelroRio (its other version), as the host hosts them.
    /// The imports and the export are one-way: the tests look at what the jobs did, the stand-in's requests and
    /// the files downloaded, archived and uploaded, through the SFTP server that .ci/sftp starts (SftpServer).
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

        /// <summary>
        /// A template pointing at the tests' SFTP server: the remote file name in its folder, the local
        /// folder and file, and the archive folder.
        /// </summary>
        private static string[] SftpTemplate(string remoteFile, string localFolder, string localFile, string archive)
        {
            return new[]
            {
                "FTDP_Field1,FTDP_Field2,FTDP_Field3,FTDP_Field4,FTDP_Field5,FTDP_Field6,FTDP_Field7,FTDP_Field8,FTDP_Field9,FTDP_Misc4,FTDP_Debug_YN",
                string.Join(",", SftpServer.Host, SftpServer.User, SftpServer.PasswordCipher(), SftpServer.Port, SftpServer.Folder + "/", remoteFile,
                    localFolder, localFile, archive, SftpServer.Fingerprint(), "Y")
            };
        }

        [Theory]
        [InlineData("038_PelroRio")]
        [InlineData("232_PelroRio")]
        public void GetINIParams_AnswersTheLogSettingsWithTheirDefaults(string part)
        {
            string answer = Call(part, "GetINIParams", "");
            // LogLevel from the INI; the others are missing there and take their defaults (not
            // ControlLogFileGrowth: the INI reader keeps the first default that any part read it with).
            Assert.Contains(">ERROR<", answer);
            Assert.Contains(">INTERNAL<", answer);
            Assert.Contains(">1024<", answer);
        }

        [Fact]
        public void ImportMDCData_038_PurgesTheStagingTableThenDownloadsArchivesStagesAndProcessesTheFile()
        {
            string local = Folder("mdc038");
            Remote("MDC_038.csv", "U1,ROLE 12\nU2,Role7\n");
            _b.Rows("TELVODEX_Template_master", SftpTemplate("MDC_038.csv", local, "MDC_038.csv", local));
            _b.Rows("CES_MDC_STAGING", "Field1,Field2,InternalGroupID,CreatedAt:datetime,ProcessingStatus"); // its columns
            int purges = Lines("DELETE FROM", "CES_MDC_STAGING");
            Call("038_PelroRio", "ImportMDCData", Request("http://PelroRio/DataContracts/Profiling/09/MAR/2022/MDCDataImportRequest/"));
            Assert.True(Sql("DELETE FROM", "CES_MDC_STAGING", purges + 1));
            Assert.Equal("U1,ROLE 12\nU2,Role7\n", Archived(local));
            // The staged rows (SqlBulkCopy): the group is the role without its prefix.
            Assert.True(Sql("BULK CES_MDC_STAGING Field1=U1 Field2=ROLE 12 InternalGroupID=12 CreatedAt=", "ProcessingStatus=PENDING", 1));
            Assert.True(Sql("BULK CES_MDC_STAGING Field1=U2 Field2=Role7 InternalGroupID=7 CreatedAt=", "ProcessingStatus=PENDING", 1));
            // Then processed, with no ExpiryDays setting: the password expires the day it is changed (today), both encrypted.
            string today = new PELRORIO_ENCRYPT_DECRYPT().Encrypt(System.DateTime.Today.ToString("dd-MMM-yyyy"));
            Assert.True(Sql("@PelroRioPasswordChangeDate=" + today + " @PelroRioPasswordExpiryDate=" + today + " ", "SP_CUD_MDC_UserProfiles_In_PelroRio", 1));
        }

        [Fact]
        public void ImportMDAData_038_PurgesNothingAndProcessesEachRecordOfTheDownloadedFile()
        {
            string local = Folder("mda038");
            Remote("MDA_038.csv", "U1,S1,ROLE,TRADER\nU2,S1,LICENSEASSIGNED,NO\n");
            _b.Rows("TELVODEX_Template_master", SftpTemplate("MDA_038.csv", local, "MDA_038.csv", local));
            _b.Rows("SP_MDA_UserProfiles_In_PelroRio", "ActionResult:bit,ActionResponseMessage", "1,done");
            int purges = Count("CES_MDC_STAGING");
            Call("038_PelroRio", "ImportMDAData", Request("http://PelroRio/DataContracts/Profiling/10/MAR/2022/MDADataImportRequest/"));
            Assert.True(Sql("@UserID=U1 @AttributeName=ROLE @AttributeValue=TRADER", "SP_MDA_UserProfiles_In_PelroRio", 1));
            Assert.True(Sql("@UserID=U2 @AttributeName=LICENSEASSIGNED @AttributeValue=NO", "SP_MDA_UserProfiles_In_PelroRio", 1));
            Assert.Equal(purges, Count("CES_MDC_STAGING"));
        }

        [Fact]
        public void ImportMDCData_232_PurgesTheMDCStagingTableThenTakesTheFileOffTheServerStagesAndProcessesIt()
        {
            string local = Folder("mdc232");
            const string line = "U3,ROLE 5,Ann,Lee,Ng,ann@x,EU,OU1\n"; // 232's MDC line: 8 fields
            string remote = Remote("MDC_232.csv", line);
            _b.Rows("TELVODEX_Template_master", SftpTemplate("MDC_232.csv", local, "MDC_232.csv", local));
            _b.Rows("CES_MDC_STAGING", "Id:bigint,UserCode,RoleName,InternalGroupID,UserFirstName,UserLastName1,UserLastName2,Email,Geography,OrganizationalUnit,CreatedAt:datetime,ProcessingStatus");
            int purges = Lines("DELETE FROM", "CES_MDC_STAGING");
            Call("232_PelroRio", "ImportMDCData", Request("http://PelroRio/DataContracts/Profiling/15/MAR/2022/CESPROFILERequest/"));
            Assert.True(Sql("DELETE FROM", "CES_MDC_STAGING", purges + 1));
            Assert.Equal(line, Archived(local));
            Assert.False(File.Exists(remote)); // 180's SFTPHelper removes what it downloads
            Assert.True(Sql("BULK CES_MDC_STAGING Id=1 UserCode=U3 RoleName=ROLE 5 InternalGroupID=5 UserFirstName=Ann UserLastName1=Lee UserLastName2=Ng Email=ann@x Geography=EU OrganizationalUnit=OU1 CreatedAt=", "ProcessingStatus=PENDING", 1));
            // Then processed, with no ExpiryDays setting: the password expires the day it is changed (today), both encrypted.
            string today = new PELRORIO_ENCRYPT_DECRYPT().Encrypt(System.DateTime.Today.ToString("dd-MMM-yyyy"));
            Assert.True(Sql("@PelroRioPasswordChangeDate=" + today + " @PelroRioPasswordExpiryDate=" + today + " ", "SP_CUD_MDC_UserProfiles_In_PelroRio", 1));
        }

        [Fact]
        public void ImportMDAData_232_RunsOnlyWhenTodaysMDCRecordsAreStaged()
        {
            const string ns = "http://PelroRio/DataContracts/Profiling/15/MAR/2022/CESPROFILERequest/";
            string local = Folder("mda232");
            Remote("MDA_232.csv", "U4,S1,ROLE,SALES\n");
            _b.Rows("TELVODEX_Template_master", SftpTemplate("MDA_232.csv", local, "MDA_232.csv", local));
            int counts = Count("CES_MDC_Staging");
            _b.Rows("CES_MDA_STAGING", "Id:bigint,UserCode,SetCode,AttributeName,AttributeValue,CreatedAt:datetime,ProcessingStatus");
            int purges = Lines("DELETE FROM", "CES_MDA_STAGING");
            _b.Rows("CES_MDC_Staging", "UserCode");
            Call("232_PelroRio", "ImportMDAData", Request(ns));
            Assert.True(Sql("COUNT(1)", "CES_MDC_Staging", counts + 1));
            Thread.Sleep(500);
            Assert.Equal(purges, Lines("DELETE FROM", "CES_MDA_STAGING"));

            _b.Rows("CES_MDC_Staging", "UserCode", "U1", "U2");
            Call("232_PelroRio", "ImportMDAData", Request(ns));
            Assert.True(Sql("DELETE FROM", "CES_MDA_STAGING", purges + 1));
            Assert.Equal("U4,S1,ROLE,SALES\n", Archived(local));
            Assert.True(Sql("BULK CES_MDA_STAGING Id=1 UserCode=U4 SetCode=S1 AttributeName=ROLE AttributeValue=SALES CreatedAt=", "ProcessingStatus=PENDING", 1));
        }

        [Fact]
        public void ExportPOSData_232_UploadsThePaddedPOSFileAndArchivesIt()
        {
            string local = Folder("pos232");
            string remote = Path.Combine(SftpServer.Folder, "POS_232.csv");
            File.Delete(remote);
            _b.Rows("TELVODEX_Template_master", SftpTemplate("", local, "POS_232.csv", local));
            _b.Rows("LOGIN", "UserCode,RoleName", "U1,PROFILING", "U22,TRADER");
            Call("232_PelroRio", "ExportPOSData", Request("http://PelroRio/DataContracts/Profiling/15/MAR/2022/CESPROFILERequest/"));
            string archived = Archived(local);
            Assert.Equal(new[] { "U1      ," + "PROFILING".PadRight(40), "U22     ," + "TRADER".PadRight(40) }, File.ReadAllLines(remote));
            Assert.Equal(File.ReadAllText(remote), archived);
        }

        /// <summary>Puts a file in the SFTP server's folder; its path there.</summary>
        private static string Remote(string name, string content)
        {
            SftpServer.Fingerprint();
            string path = Path.Combine(SftpServer.Folder, name);
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>Waits for the one archived file (Archived_...) in the folder; its content.</summary>
        private static string Archived(string folder)
        {
            for (int i = 0; i < 100 && Directory.GetFiles(folder, "Archived_*").Length == 0; i++) Thread.Sleep(100);
            Thread.Sleep(100);
            return File.ReadAllText(Assert.Single(Directory.GetFiles(folder, "Archived_*")));
        }

        /// <summary>An empty folder of the given name in the temp folder.</summary>
        private static string Folder(string name)
        {
            string folder = Path.Combine(Path.GetTempPath(), name);
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            return folder;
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

    /// <summary>The tests' SFTP server, started by .ci/sftp: 127.0.0.1:2222, user backendsftp, home /tmp/backend-sftp/files.</summary>
    internal static class SftpServer
    {
        public const string Host = "127.0.0.1", User = "backendsftp", Password = "backendsftp", Folder = "/tmp/backend-sftp/files";
        public const int Port = 2222;

        /// <summary>The server's host key fingerprint (WinSCP form); fails the test when no server answers.</summary>
        public static string Fingerprint()
        {
            try
            {
                using (new TcpClient(Host, Port)) { }
            }
            catch (SocketException)
            {
                Assert.Fail("No SFTP server on 127.0.0.1:2222: start it with `sudo .ci/sftp` (see README).");
            }
            return File.ReadAllText("/tmp/backend-sftp/fingerprint").Trim();
        }

        /// <summary>The password as the template stores it: encrypted with the user name as key, as SFTPHelper decrypts it.</summary>
        public static string PasswordCipher()
        {
            return new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(User, Password, PelroRioCyptoContext.Other)).Get_Encrypted_Val(PelroRioCyptoContext.Other);
        }
    }
}
