using System.IO;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 206_PelroRioServicesRDRInterface (RDR_Counterparty, RDR_Basket), as the host hosts them: the imports take their
    /// file from the SFTP server that .ci/sftp starts (SftpServer) by the INTMAP SFTP template, archive it and save its
    /// records by a table-valued parameter.
    /// </summary>
    [Collection("BackEnd")]
    public class RDRInterfaceTests
    {
        private const string Dc = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.RDRInterface";
        private readonly BackEndFixture _b;

        public RDRInterfaceTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string service, string operation, string body = "")
        {
            return _b.Soap(_b.Address("206_PelroRioServicesRDRInterface", service), "I" + service, operation, body).Body;
        }

        /// <summary>The import request of entity 206 and user RDRUSR, with the template RDR_SFTP.</summary>
        private static string Request()
        {
            return "<Request xmlns:a=\"" + Dc + "\"><a:AuditInfo><a:AuditActionBy>RDRUSR</a:AuditActionBy>"
                + "<a:AuditUserHomeEntityID>206</a:AuditUserHomeEntityID></a:AuditInfo><a:EventCode>INIT</a:EventCode>"
                + "<a:ProductCode>RDR</a:ProductCode><a:TemplateCode>RDR_SFTP</a:TemplateCode></Request>";
        }

        /// <summary>
        /// Puts the file on the SFTP server (none for null) and writes the template that fetches it into an empty local
        /// folder, which is also the archive folder; that folder.
        /// </summary>
        private string Remote(string name, string content)
        {
            string local = Path.Combine(Path.GetTempPath(), "rdr206");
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
        public void ImportCounterpartyData_SavesTheFilesRecordsWithAMurexCodeAndFiveFields_AndArchivesIt()
        {
            const string file = "Name|LEI|Role|Country|Entity\r\nAcme Ltd | L1 | MX1 | GB | E1\r\n\r\nNo Code|L2| |FR|E2\r\nShort|L3|MX3\r\nBeta|L4|MX4|US|E4\r\n";
            string local = Remote("CPTY_206.txt", file);
            Assert.Contains(">true<", Call("RDR_Counterparty", "ImportCounterpartyData", Request()));
            Assert.Contains("USP_SaveRDRCounterpartySetup @udt_RDRCounterpartySetup=[TVP: (Acme Ltd, L1, MX1, GB, E1, NULL, NULL, NULL, NULL); "
                + "(Beta, L4, MX4, US, E4, NULL, NULL, NULL, NULL)]", _b.SqlOutput);
            Assert.Equal(file, File.ReadAllText(Path.Combine(local, "Archived_CPTY_206.txt")));

            // A second import on the same day, whose archive is there already, saves too.
            Assert.Contains(">true<", Call("RDR_Counterparty", "ImportCounterpartyData", Request()));
        }

        [Fact]
        public void ImportCounterpartyData_FaultsWhenTheFileIsNotOnTheServer()
        {
            Remote("CPTY_none.txt", null);
            Assert.Contains("s:Fault", Call("RDR_Counterparty", "ImportCounterpartyData", Request()));
            Assert.DoesNotContain("USP_SaveRDRCounterpartySetup", _b.SqlOutput);
        }

        [Fact]
        public void GetINIParams_AnswersTheLogSettingsOfTheINI()
        {
            string answer = Call("RDR_Counterparty", "GetINIParams");
            Assert.Contains("LogLevel>ERROR<", answer);
            Assert.Contains("FileSizeLimitInKBs>1024<", answer);
        }

        [Fact]
        public void ImportBasketData_SavesARowForEachMarketOfTheBasketsWhoseUnderlyingsAllStand()
        {
            // The stand-in answers the Assetdef look-up with both rows whatever the codes: a basket of two underlyings
            // matches, one of three does not, and one of seven is over the six columns.
            _b.Rows("Assetdef", "Code", "AST1", "AST2");
            Remote("Basket_206.json",
                "{\"BASKET_CODE\":\"B1\",\"BASKET_NAME\":\"Tech\",\"MARKETS\":[{\"MARKET\":\"XNAS\",\"CURRENCY\":\"USD\"},{\"MARKET\":\"XLON\",\"CURRENCY\":\"GBP\"}],\"UNDERLYINGS\":[\"AAPL\",\"MSFT\"]}"
                + "{\"BASKET_CODE\":\"B2\",\"BASKET_NAME\":\"Three\",\"MARKETS\":[{\"MARKET\":\"XNAS\",\"CURRENCY\":\"USD\"}],\"UNDERLYINGS\":[\"A\",\"B\",\"C\"]}"
                + "{\"BASKET_CODE\":\"B3\",\"BASKET_NAME\":\"Seven\",\"MARKETS\":[{\"MARKET\":\"XNAS\",\"CURRENCY\":\"USD\"}],\"UNDERLYINGS\":[\"1\",\"2\",\"3\",\"4\",\"5\",\"6\",\"7\"]}");
            Assert.DoesNotContain("s:Fault", Call("RDR_Basket", "ImportBasketData", Request()));
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE MurexCode IN (@MurexCode0,@MurexCode1)", sql);
            Assert.Contains("@MurexCode0=AAPL @MurexCode1=MSFT", sql);
            Assert.Matches(@"SP_SaveBasketArrayData @UDT_SP_Baskets=\[TVP: \(0, Tech, AAPL, MSFT, NULL, NULL, NULL, NULL, AST1,AST2, USD, , [^,]+, , NULL, , B1, XNAS\); "
                + @"\(0, Tech, AAPL, MSFT, NULL, NULL, NULL, NULL, AST1,AST2, GBP, , [^,]+, , NULL, , B1, XLON\)\]", sql);

            // A second import on the same day, whose archive is there already, saves too.
            Assert.DoesNotContain("s:Fault", Call("RDR_Basket", "ImportBasketData", Request()));
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(_b.SqlOutput, "SP_SaveBasketArrayData").Count);
        }

        [Fact]
        public void ImportBasketData_AFailedImportFaultsAndLetsTheNextRun()
        {
            Remote("Basket_none.json", null);
            Assert.Contains("s:Fault", Call("RDR_Basket", "ImportBasketData", Request()));
            Remote("Basket_206.json", "");
            Assert.DoesNotContain("s:Fault", Call("RDR_Basket", "ImportBasketData", Request()));
            Assert.Contains("SP_SaveBasketArrayData", _b.SqlOutput);
        }
    }
}
