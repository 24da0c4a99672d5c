/*
 * Drives the SDFTyphoon imports over SOAP against the SFTP server in SftpServer. Template seeds a
 * template row with the server's connection fields, the remote file or prefix and a fresh local
 * folder. Remote writes files into the server's folder with a chosen modification time. Call wraps
 * fixed audit, event, product and template codes in the operation's request element. Tests check
 * which parsed rows reach each procedure in the logged SQL and that the download is archived under
 * an Archived_ prefix. A missing remote file must fault, and GetINIParams answers the log settings
 * with no request body.
 */
using System;
using System.IO;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 228_PelroRio: the SDF Typhoon market data imports, as the host hosts them: each file downloaded from the SFTP
    /// server that .ci/sftp starts (SftpServer), archived, parsed and saved by its procedure's table parameter.
    /// </summary>
    [Collection("BackEnd")]
    public class SDFTyphoonTests
    {
        private const string Ns = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.SDFTyphoon";
        private readonly BackEndFixture _b;

        public SDFTyphoonTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode Status, string Body) Call(string operation, string parameter)
        {
            // Every import request carries the same audit user, entity and codes; only the
            // wrapping parameter element changes with the operation.
            return _b.Soap(_b.Address("228_PelroRio", "SDFTyphoon"), "ISDFTyphoon", operation, "<" + parameter + " xmlns:a=\"" + Ns
                + "\"><a:AuditInfo><a:AuditActionBy>SDFUSR</a:AuditActionBy><a:AuditUserHomeEntityID>28</a:AuditUserHomeEntityID></a:AuditInfo>"
                + "<a:EventCode>IMP</a:EventCode><a:ProductCode>SDF</a:ProductCode><a:TemplateCode>SDF_SFTP</a:TemplateCode></" + parameter + ">");
        }

        /// <summary>The template: the remote file name (a prefix for the newest-file imports), the local file name; a fresh local folder, also the archive.</summary>
        private string Template(string remoteFile, string localFile)
        {
            // A Guid-named folder for each call keeps one test's downloads and archives out of
            // another's assertions.
            string local = Path.Combine(Path.GetTempPath(), "sdf228-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(local);
            // The values are joined with commas into a single row, so none of them may contain a
            // comma; the local folder is given twice, as the download folder and as the archive
            // folder.
            _b.Rows("TELVODEX_Template_master", "FTDP_Field1,FTDP_Field2,FTDP_Field3,FTDP_Field4,FTDP_Field5,FTDP_Field6,FTDP_Field7,FTDP_Field8,FTDP_Field9,FTDP_Misc4",
                string.Join(",", SftpServer.Host, SftpServer.User, SftpServer.PasswordCipher(), SftpServer.Port, SftpServer.Folder + "/", remoteFile,
                    local, localFile, local, SftpServer.Fingerprint()));
            return local;
        }

        private static void Remote(string name, string content, int minutesAgo = 0)
        {
            string path = Path.Combine(SftpServer.Folder, name);
            File.WriteAllText(path, content);
            // The write time is set back by minutesAgo, so the newest-file choice is decided by
            // this value rather than by the order of writes.
            File.SetLastWriteTime(path, DateTime.Now.AddMinutes(-minutesAgo));
        }

        [Fact]
        public void ImportFXSpotData_SavesTheValidRowsOfTheNewestMatchingFileAndArchivesIt()
        {
            // An empty local file name makes the download keep the remote file's name, which the
            // archive name checked at the end bears out.
            string local = Template("SDFFX228.csv", "");
            Remote("SDFFX228_old.csv", "Pair;Ric;Value\nGBPUSD;GBP=;1.27\n", 60);
            // The newer file uses CRLF line ends and has one good row, a non-numeric value, a row
            // with no pair and a row with two fields; only EURUSD may be saved, and the older
            // GBPUSD file must be ignored.
            Remote("SDFFX228_new.csv", "Pair;Ric;Value\r\nEURUSD;EUR=;1.085\r\nUSDJPY;JPY=;n/a\r\n;X=;2\r\nAUDUSD;AUD=\r\n");

            var (status, body) = Call("ImportFXSpotData", "FXSpotRequest");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("USP_UpdateSDFTyphoonFXSpot", sql);
            Assert.Contains("EURUSD, EUR=, 1.085)", sql);
            Assert.DoesNotContain("JPY", sql);
            Assert.DoesNotContain("GBPUSD", sql);
            Assert.DoesNotContain("AUD", sql);
            Assert.True(File.Exists(Path.Combine(local, "Archived_SDFFX228_new.csv")));
        }

        [Fact]
        public void ImportEquitySpotData_SavesTheLabelsRicsAndValues()
        {
            // The remote name is given without an extension here and still matches the file
            // written next.
            Template("SDFEQ228", "");
            Remote("SDFEQ228.csv", "Label;Ric;Value\nHSI;.HSI;17000.5\n");

            var (status, body) = Call("ImportEquitySpotData", "EquitySpotRequest");

            Assert.Contains(">true<", body);
            Assert.Contains("USP_UpdateSDFTyphoonEquitySpot", _b.SqlOutput);
            Assert.Contains("HSI, .HSI, 17000.5)", _b.SqlOutput);
        }

        [Fact]
        public void ImportLiquidityData_DownloadsTheNamedFileToItsLocalNameAndSavesTwoFieldRows()
        {
            string local = Template("LIQ228.csv", "LIQ228_in.csv");
            // Liquidity rows need exactly two fields, so the three-field row must be dropped; the
            // file is saved locally as LIQ228_in.csv.
            Remote("LIQ228.csv", "Label;Value\nHSBC;high\nbad;row;three\n");

            var (status, body) = Call("ImportLiquidityData", "LiquidityRequest");

            Assert.Contains(">true<", body);
            Assert.Contains("USP_UpdateSDFLiquidity", _b.SqlOutput);
            Assert.Contains("HSBC, high)", _b.SqlOutput);
            Assert.DoesNotContain("three", _b.SqlOutput);
            // The archived copy must be byte for byte the downloaded file, named after the local
            // name with the Archived_ prefix.
            Assert.Equal(File.ReadAllText(Path.Combine(local, "LIQ228_in.csv")), File.ReadAllText(Path.Combine(local, "Archived_LIQ228_in.csv")));
        }

        [Fact]
        public void ImportVolatilityData_SavesSixFieldRows()
        {
            Template("VOL228.csv", "VOL228_in.csv");
            Remote("VOL228.csv", "ASOFDATE;UNDERLYING;STRIKE;BUCKET_DATE;BUCKET_EXCEL;VOL\n20240105;HSI;100;20240405;45387;0.21\n");

            var (status, body) = Call("ImportVolatilityData", "VolatilityRequest");

            Assert.Contains(">true<", body);
            Assert.Contains("USP_UpdateSDFVolatility", _b.SqlOutput);
            // The header line is skipped, and the six fields reach the procedure in file order.
            Assert.Contains("20240105, HSI, 100, 20240405, 45387, 0.21)", _b.SqlOutput);
        }

        [Fact]
        public void ImportFXSpotData_NoMatchingFileIsAFault()
        {
            Template("NONE228.csv", "");

            var (status, body) = Call("ImportFXSpotData", "FXSpotRequest");

            // With no matching remote file the call faults with status 500 before any save is
            // issued.
            Assert.Equal(500, (int)status);
            Assert.DoesNotContain("USP_UpdateSDFTyphoonFXSpot", _b.SqlOutput);
        }

        [Fact]
        public void GetINIParams_AnswersTheLogSettings()
        {
            var (status, body) = _b.Soap(_b.Address("228_PelroRio", "SDFTyphoon"), "ISDFTyphoon", "GetINIParams", "");

            Assert.True(200 == (int)status, body);
            // The answer carries the log format and the file size limit in kilobytes.
            Assert.Contains("LogFormat>INTERNAL<", body);
            Assert.Contains("FileSizeLimitInKBs>1024<", body);
        }
    }
}
