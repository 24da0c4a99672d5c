/*
 * Exercises the market data import SOAP service: configuration look-ups, downloads that skip FTP
 * and take a file from a template's output folder, CSV reads that keep only active currency pairs
 * or underlyings before sending a table-valued parameter to an update procedure, and a company
 * description fetched over HTTP. Each test seeds fixture rows, writes any input files under
 * DataFolder, calls one operation through Call, then checks the reply and SqlOutput. The download
 * replies carry the same file details (isFileDownloaded, downloadedFileName, templateCode) that
 * the read operations take as input, which these tests build by hand. The description test runs a
 * local HttpListener in place of the remote API and closes it in finally.
 */
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using PelroRio.SVCLib.Core.Cryptography;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>129_PelroRioServicesInterfaceMarketD: the market data import service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class MarketDataImportTests
    {
        /// <summary>
        /// Prefix a for the V47 data contract namespace, placed on each contract element in the
        /// requests below.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.Interface.MarketDataImport.V47.DataContracts\"";
        private readonly BackEndFixture _b;

        public MarketDataImportTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// All operations go to the PelroRioMarketDataImportService endpoint under contract
        /// IPelroRioMarketDataImportService.
        /// </summary>
        private (System.Net.HttpStatusCode Status, string Body) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("129_PelroRioServicesInterfaceMarketD", "PelroRioMarketDataImportService"), "IPelroRioMarketDataImportService", operation, body);
        }

        /// <summary>
        /// Builds the config contract with mail alerts off, the FX FTP download skipped and FX
        /// archiving off. multiEntity fills EQC_MultiEntityMarketDataFeed_YN, which chooses between
        /// the single and the multi-entity update procedure.
        /// </summary>
        private static string Settings(string multiEntity = "N")
        {
            return "<oPelroRio_ConfigSettings " + Dc + "><a:SENDMAILALERT_YN>NO</a:SENDMAILALERT_YN><a:EQC_SKIPFTPFILEDOWNLOAD_FXRTIM_YN>Y</a:EQC_SKIPFTPFILEDOWNLOAD_FXRTIM_YN>"
                + "<a:EQC_MultiEntityMarketDataFeed_YN>" + multiEntity + "</a:EQC_MultiEntityMarketDataFeed_YN><a:EQC_ArchiveFile_FXRTIM_YN_>N</a:EQC_ArchiveFile_FXRTIM_YN_></oPelroRio_ConfigSettings>";
        }

        [Fact]
        public void Test_AnswersOK()
        {
            // The test operation takes no arguments, so the body is empty.
            Assert.Contains("testResult>OK<", Call("test", "").Body);
        }

        [Fact]
        public void GetConfigSettings_TakesTheSystemDefaultTheEntitysValueOrTheFirstDefault()
        {
            // Worked cases for entity 9. SMTP_Mail_Port sits at SYSTEM level and answers its
            // default 25, not its config value 2525. SMTP_Mail_Server has ENTITY rows for 7 and 9
            // and answers entity 9's smtp9. SMTP_Mail_User has only entity 3's row, so it falls
            // back to its default udef.
            _b.Rows("USP_GET_Configuration_Settings_Interface", "SETTING_NAME,SETTING_LEVEL,ENTITY_ID:int,CONFIG_VALUE,DEFAULT_VALUE",
                "SMTP_Mail_Port,SYSTEM,0,2525,25", "SMTP_Mail_Server,ENTITY,7,smtp7,smtpdef", "SMTP_Mail_Server,ENTITY,9,smtp9,smtpdef", "SMTP_Mail_User,ENTITY,3,u3,udef");

            var (status, body) = Call("getConfigSettings", "<configName>MKDT</configName><EntityID>9</EntityID><UserID>ops</UserID>");

            Assert.True(200 == (int)status, body);
            // Setting names come back upper-cased as element names.
            Assert.Contains("SMTP_MAIL_PORT>25<", body);
            Assert.Contains("SMTP_MAIL_SERVER>smtp9<", body);
            Assert.Contains("SMTP_MAIL_USER>udef<", body);
            // SHAREFILESTALELIMITCHECKINMINUTES has no seeded row, yet it answers 1440.
            Assert.Contains("SHAREFILESTALELIMITCHECKINMINUTES>1440<", body);
            Assert.Contains("EXEC USP_GET_Configuration_Settings_Interface @configName=MKDT @EntityID=9", _b.SqlOutput);
        }

        [Fact]
        public void GetCompanyDescription_ReadsTheUnderlyingsDescription()
        {
            _b.Rows("USP_GetUnderlyingDescription", "COMPANY_DESCRIPTION", "Makes widgets.");

            var (status, body) = Call("getCompanyDescription", "<UnderlyingCode>VOD.L</UnderlyingCode><EntityID>9</EntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("getCompanyDescriptionResult>Makes widgets.<", body);
            Assert.Contains("@UnderlyingCode=VOD.L @EntityID=9", _b.SqlOutput);
        }

        [Fact]
        public void DownloadFXRatesFile_WithTheDownloadSkipped_TakesTheFileFromTheTemplatesFolder()
        {
            // The trailing slash matters because the template's output path is joined directly
            // with the file name, and the reply's downloadedFileName is exactly folder + fx.csv.
            string folder = Path.Combine(_b.DataFolder, "fx129") + "/";
            Directory.CreateDirectory(folder);
            // The file is written first, so the path that the reply names points at an existing
            // file.
            File.WriteAllText(folder + "fx.csv", "h\n");
            // FTDP_Field6 holds the file name fx.csv and FTDP_OutPut_Document_Path holds the
            // folder; together they make the downloaded file name.
            _b.Rows("TELVODEX_Template_master", "FTDP_Field1,FTDP_Field2,FTDP_Field3,FTDP_Field4,FTDP_Field5,FTDP_Field6,FTDP_OutPut_Document_Path,FTDP_Field9",
                "127.0.0.1,ftpu,,21,/in,fx.csv," + folder + ",/arch");
            string args = "<ProductCode>EQ</ProductCode><TemplateCode>FXPRICE_IMPORT</TemplateCode><EventCode>IMP</EventCode><EntityID>9</EntityID><UserID>ops</UserID>" + Settings();

            var (status, body) = Call("downloadFXRatesFile", args);

            Assert.True(200 == (int)status, body);
            Assert.Contains("isFileDownloaded>true<", body);
            Assert.Contains("downloadedFileName>" + folder + "fx.csv<", body);
            Assert.Contains("templateCode>FXPRICE_IMPORT<", body);
            // The template is read for the FTP channel and the product sent in ProductCode.
            Assert.Contains("@TELVODEX_Template_Code=FXPRICE_IMPORT @FTDP_Export_Channel_ID=FTP @Product_Code=EQ", _b.SqlOutput);
        }

        [Fact]
        public void ReadAndUpdateFXRatesFromFile_SendsTheActivePairsInEitherOrder()
        {
            string file = Path.Combine(_b.DataFolder, "fx129.csv");
            // Header plus three pairs; the second pair has a bid of 0.
            File.WriteAllText(file, "Base,Sec,Bid,Ask\nUSD,EUR,1.1,1.2\nUSD,GBP,0,0.8\nAUD,JPY,99,98\n");
            _b.Rows("udtAssetImportudtFXAssetImportTRDSS", "Base_Currency_Code,Secondary_Currency_Code,Universal_Bid_Price:float,Universal_Ask_Price:float");
            // Active currencies are listed as a code and what it is quoted against. EUR against
            // USD matches the file's USD,EUR pair in reverse order, and USD against GBP matches
            // USD,GBP directly. No row covers AUD,JPY, so that pair is dropped.
            _b.Rows("USP_Get_ActiveCcy", "Code,QuotedAgainst", "EUR,USD", "USD,GBP");
            string details = "<objFXRatesFileDetails " + Dc + "><a:isFileDownloaded>true</a:isFileDownloaded><a:downloadedFileName>" + file
                + "</a:downloadedFileName><a:templateCode>FXPRICE_IMPORT</a:templateCode></objFXRatesFileDetails><EntityID>9</EntityID><UserID>ops</UserID>";

            var (status, body) = Call("readAndUpdateFXRatesFromFile", details + Settings());
            // The same file is read again with the multi-entity flag set to Y, so the second
            // procedure also sees the same two pairs.
            var (_, multi) = Call("readAndUpdateFXRatesFromFile", details + Settings("Y"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("readAndUpdateFXRatesFromFileResult>true<", body);
            Assert.Contains("readAndUpdateFXRatesFromFileResult>true<", multi);
            string sql = _b.SqlOutput;
            // The zero bid of the USD,GBP pair is kept; only the inactive pair is filtered out.
            Assert.Contains("EXEC Usp_update_insert_FXprice @UnderlyingData=[TVP: (USD, EUR, 1.1, 1.2); (USD, GBP, 0, 0.8)] @LogMsg=NULL =>", sql);
            // The multi-entity variant adds @EntityId=9 taken from the request.
            Assert.Contains("EXEC Usp_update_insert_FXprice_MultiEntity @UnderlyingData=[TVP: (USD, EUR, 1.1, 1.2); (USD, GBP, 0, 0.8)] @LogMsg=NULL @EntityId=9", sql);
        }

        [Fact]
        public void ReadAndUpdateFXRatesFromFile_WithoutTheFileOrActiveCurrencies_UpdatesNothing()
        {
            string file = Path.Combine(_b.DataFolder, "fx129b.csv");
            File.WriteAllText(file, "Base,Sec,Bid,Ask\nUSD,EUR,1.1,1.2\n");
            _b.Rows("udtAssetImportudtFXAssetImportTRDSS", "Base_Currency_Code,Secondary_Currency_Code,Universal_Bid_Price:float,Universal_Ask_Price:float");

            // isFileDownloaded false gives false before any file is read.
            var (_, notDownloaded) = Call("readAndUpdateFXRatesFromFile", "<objFXRatesFileDetails " + Dc + "><a:isFileDownloaded>false</a:isFileDownloaded><a:templateCode>FXPRICE_IMPORT</a:templateCode></objFXRatesFileDetails><EntityID>9</EntityID><UserID>ops</UserID>" + Settings());
            // This call names a real file, but no USP_Get_ActiveCcy rows are seeded in this test,
            // and the reply is still false.
            var (_, noCurrencies) = Call("readAndUpdateFXRatesFromFile", "<objFXRatesFileDetails " + Dc + "><a:isFileDownloaded>true</a:isFileDownloaded><a:downloadedFileName>" + file
                + "</a:downloadedFileName><a:templateCode>FXPRICE_IMPORT</a:templateCode></objFXRatesFileDetails><EntityID>9</EntityID><UserID>ops</UserID>" + Settings());

            Assert.Contains("readAndUpdateFXRatesFromFileResult>false<", notDownloaded);
            Assert.Contains("readAndUpdateFXRatesFromFileResult>false<", noCurrencies);
            // Neither call reaches an FX update procedure.
            Assert.DoesNotContain("Usp_update_insert_FXprice", _b.SqlOutput);
        }

        /// <summary>downloadIntradayRatesFile, downloadEODRatesFile and downloadInstrumentInfoFile (each template of its list) take the template's file as downloadFXRatesFile does.</summary>
        [Fact]
        public void DownloadOtherFiles_WithTheDownloadSkipped_TakeTheTemplatesFile()
        {
            string folder = Path.Combine(_b.DataFolder, "dl129") + "/";
            Directory.CreateDirectory(folder);
            File.WriteAllText(folder + "p.csv", "h\n");
            _b.Rows("TELVODEX_Template_master", "FTDP_Field1,FTDP_Field2,FTDP_Field3,FTDP_Field4,FTDP_Field5,FTDP_Field6,FTDP_OutPut_Document_Path,FTDP_Field9", "127.0.0.1,u,,21,/in,p.csv," + folder + ",/arch");
            // The skip flags are spelt Y, YES and y, and every download in this test still takes
            // the template's file.
            string cfg = "<oPelroRio_ConfigSettings " + Dc + "><a:EQC_SKIPFTPFILEDOWNLOAD_EQTRDS_YN>Y</a:EQC_SKIPFTPFILEDOWNLOAD_EQTRDS_YN><a:EQC_SKIPFTPFILEDOWNLOAD_RTIMPT_YN>YES</a:EQC_SKIPFTPFILEDOWNLOAD_RTIMPT_YN>"
                + "<a:EQC_SKIPFTPFILEDOWNLOAD_TRDSIM_YN>y</a:EQC_SKIPFTPFILEDOWNLOAD_TRDSIM_YN></oPelroRio_ConfigSettings>";
            // Closes the TemplateCode element, so each call below only supplies the template code
            // before it.
            string rest = "</TemplateCode><EventCode>IMP</EventCode><EntityID>9</EntityID><UserID>ops</UserID>" + cfg;

            string intraday = Call("downloadIntradayRatesFile", "<ProductCode>EQ</ProductCode><TemplateCode>EQ_INTRADAY_PRICE_IMPORT" + rest).Body;
            string eod = Call("downloadEODRatesFile", "<ProductCode>EQ</ProductCode><TemplateCode>PRICE_IMPORT" + rest).Body;
            // The two codes are separated by a semicolon; each yields its own file details, both
            // resolved from the one seeded template row.
            string instrument = Call("downloadInstrumentInfoFile", "<ProductCode>EQ</ProductCode><TemplateCode>TRDSS_INTRADAY;TRDSS_DIVIDENDS" + rest).Body;

            // Nested results use the d4p1 prefix, so the expected text includes it between the two
            // elements.
            Assert.Contains("isFileDownloaded>true</d4p1:isFileDownloaded><d4p1:downloadedFileName>" + folder + "p.csv<", intraday);
            Assert.Contains("isFileDownloaded>true</d4p1:isFileDownloaded><d4p1:downloadedFileName>" + folder + "p.csv<", eod);
            Assert.Contains("templateCode>TRDSS_INTRADAY<", instrument);
            Assert.Contains("templateCode>TRDSS_DIVIDENDS<", instrument);
            // Exactly one file per listed template code is reported as downloaded.
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(instrument, "isFileDownloaded>true<").Count);
        }

        [Fact]
        public void ReadAndUpdateIntradayAndEODRates_SendTheActiveStocksOfTheirCurrency()
        {
            string intraday = Path.Combine(_b.DataFolder, "in129.csv"), eod = Path.Combine(_b.DataFolder, "eod129.csv");
            // Intraday rows: the first is in gbp, the second has a last price of 0, and the third
            // is the same RIC in EUR.
            File.WriteAllText(intraday, "h\nVOD.L,Vodafone,gbp,LSE,72.5,10:00,10:01\nBP.L,BP,GBP,LSE,0,10:00,10:01\nVOD.L,Vodafone,EUR,X,70,10:00,10:01\n");
            File.WriteAllText(eod, "h\nVOD.L,Vodafone,GBP,L,LSE,72.5,72.4,72.45,2001-01-01,2027-03-05\nSAP.DE,SAP,EUR,DE,XETRA,150,149,149.5,2001-01-01,2027-03-05\n");
            _b.Rows("udtEQ_TRDSS_IntradayPrice", "RIC,Instrument_Name,Currency_Code,Exchange_Description,Last_Price:float,Last_Update_Time,Instrument_Snap_Time");
            _b.Rows("udtAssetImport", "RIC,Issuer_Name,Currency_Code,Exchange_Code,Exchange_Description,Close_Price:float,Alternate_Close_Price:float,VWAP_Price:float,First_Trade_Date,Last_Updated_Close_Price_Date");
            // The active underlyings pair each RIC with a currency in the opposite case from the
            // file (GBP against gbp, gbp against GBP). Both still match, so the currency
            // comparison ignores case, while the third intraday row fails on EUR.
            _b.Rows("USP_Get_ActiveUnderlyings", "Code,QuotedAgainst", "VOD.L,GBP", "BP.L,gbp");
            string cfg = "<oPelroRio_ConfigSettings " + Dc + "><a:SENDMAILALERT_YN>NO</a:SENDMAILALERT_YN><a:EQC_MultiEntityMarketDataFeed_YN>N</a:EQC_MultiEntityMarketDataFeed_YN>"
                + "<a:EQC_ArchiveFile_EQTRDS_YN_>N</a:EQC_ArchiveFile_EQTRDS_YN_><a:EQC_ArchiveFile_RTIMPT_YN_>N</a:EQC_ArchiveFile_RTIMPT_YN_></oPelroRio_ConfigSettings>";

            string a = Call("readAndUpdateIntradayRatesFromFile", "<objIntradayRatesFileDetails " + Dc + "><a:isFileDownloaded>true</a:isFileDownloaded><a:downloadedFileName>" + intraday
                + "</a:downloadedFileName><a:templateCode>EQ_INTRADAY_PRICE_IMPORT</a:templateCode></objIntradayRatesFileDetails><EntityID>9</EntityID><UserID>ops</UserID>" + cfg).Body;
            string b = Call("readAndUpdateEODRatesFromFile", "<objEODRatesFileDetails " + Dc + "><a:isFileDownloaded>true</a:isFileDownloaded><a:downloadedFileName>" + eod
                + "</a:downloadedFileName><a:templateCode>PRICE_IMPORT</a:templateCode></objEODRatesFileDetails><EntityID>9</EntityID><UserID>ops</UserID>" + cfg).Body;

            Assert.Contains("readAndUpdateIntradayRatesFromFileResult>true<", a);
            Assert.Contains("readAndUpdateEODRatesFromFileResult>true<", b);
            string sql = _b.SqlOutput;
            // Rows keep the file's own casing and the zero price; the EUR row is gone.
            Assert.Contains("EXEC Usp_update_insert_TRDSS_Intraday_stockprice @UnderlyingData=[TVP: (VOD.L, Vodafone, gbp, LSE, 72.5, 10:00, 10:01); (BP.L, BP, GBP, LSE, 0, 10:00, 10:01)] @LogMsg=NULL =>", sql);
            // Only the first EOD row survives, because the RIC of the second has no active
            // underlying row.
            Assert.Contains("EXEC usp_Update_Insert_StockPrice @UnderlyingData=[TVP: (VOD.L, Vodafone, GBP, L, LSE, 72.5, 72.4, 72.45, 2001-01-01, 2027-03-05)] @LogMsg=NULL =>", sql);
        }

        [Fact]
        public void ReadAndUpdateInstrumentInfoFromFile_SendsTheFileInItsTemplatesTableWithNumbersCleaned()
        {
            string file = Path.Combine(_b.DataFolder, "trd129.csv");
            // The quoted field "1,071.5" stays one field despite its comma, and x is no number.
            File.WriteAllText(file, "h1,h2,h3\nVOD.L,73,\"1,071.5\"\nBP.L,x,4\n");
            // These four template tables are seeded with columns only; they are sent empty in the
            // update call.
            foreach (string udt in new[] { "UDT_TRDSS_SHORT_TECH", "UDT_TRDSS_DIVIDENDS", "UDT_TRDSS_ACTUAL_MULTI_ESTIM", "UDT_TRDSS_COMPOSITE" }) _b.Rows(udt, "RIC,Val:float");
            _b.Rows("UDT_TRDSS_INTRADAY", "RIC,High:float,Low:float");

            var (status, body) = Call("readAndUpdateInstrumentInfoFromFile", "<objInstrumentFileDetails " + Dc + "><a:DownlodedFileDetails><a:DownlodedFileDetails><a:isFileDownloaded>true</a:isFileDownloaded><a:downloadedFileName>" + file
                + "</a:downloadedFileName><a:templateCode>TRDSS_INTRADAY</a:templateCode></a:DownlodedFileDetails></a:DownlodedFileDetails></objInstrumentFileDetails><UserID>ops</UserID><EntityID>9</EntityID>"
                + "<oPelroRio_ConfigSettings " + Dc + "><a:SENDMAILALERT_YN>NO</a:SENDMAILALERT_YN><a:EQC_MultiEntityMarketDataFeed_YN>N</a:EQC_MultiEntityMarketDataFeed_YN><a:EQC_ArchiveFile_TRDSIM_YN_>N</a:EQC_ArchiveFile_TRDSIM_YN_></oPelroRio_ConfigSettings>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("readAndUpdateInstrumentInfoFromFileResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("EXEC uspPrepareTRDSForDataImport", sql);
            // Traced: "1,071.5" loses its thousands comma and becomes 1071.5, and x becomes 0.
            // Tables of the other templates appear as [TVP: ].
            Assert.Contains("EXEC USP_Update_TRDS_Stock_Data @UDT_TRDSS_SHORT_TECH=[TVP: ] @UDT_TRDSS_INTRADAY=[TVP: (VOD.L, 73, 1071.5); (BP.L, 0, 4)] @UDT_TRDSS_DIVIDENDS=[TVP: ]", sql);
            Assert.Contains("@TemplateID=TRDSS_INTRADAY @EntityId=9 @UserID=ops @MultiEntityMarketDataFeed_YN=N", sql);
        }

        [Fact]
        public void SaveCompanyDescription_AsksTheRkdApiWithTheStoredTokenAndSavesTheBusinessSummary()
        {
            // The password column must hold the value encrypted by the same crypto library under
            // the Other context, not the plain text pw.
            string cipher = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject("rkduser", "pw", PelroRioCyptoContext.Other)).Get_Encrypted_Val(PelroRioCyptoContext.Other);
            // Entity 9 matches the request, and the API URL points at the local listener started
            // below.
            _b.Settings("EQC_RKD_Credentials,EQ:RKD_AUTH:IMP,9,", "EQC_RKDCompanyInfoAPIURL,http://127.0.0.1:18729/rkd/,9,", "EQC_UseRKDProxy,N,9,");
            // FTDP_Sent_By app7 is expected later in the X-Trkd-Auth-ApplicationID header.
            _b.Rows("TELVODEX_Template_master", "FTDP_Field1,FTDP_Field2,FTDP_Field3,FTDP_Sent_By", "http://127.0.0.1:18729/auth,rkduser," + cipher + ",app7");
            // The token is stamped with the current time, and tok1 is expected in the auth header,
            // so the stored token is used rather than a new one fetched from the auth URL.
            _b.Rows("USP_GetTRSessionToken", "TRSTS_SessionToken,TRSTS_UpdatedAt:datetime", "tok1," + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            _b.Rows("udtShareInfo", "RIC,Exchange_Code,ShareInfo");
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18729/rkd/");
            // The listener is started before the call, so the service's request finds the port
            // open.
            listener.Start();
            string asked = null;
            // Serves exactly one request on a background task while Call blocks. It records the
            // two auth headers and the body, then answers with a text list in which only one entry
            // is a Business Summary.
            Task serve = Task.Run(() =>
            {
                var context = listener.GetContext();
                asked = context.Request.Headers["X-Trkd-Auth-Token"] + " " + context.Request.Headers["X-Trkd-Auth-ApplicationID"] + " " + new StreamReader(context.Request.InputStream).ReadToEnd();
                byte[] json = Encoding.UTF8.GetBytes("{\"GetGeneralInformation_Response_1\":{\"GeneralInformation\":{\"TextInfo\":{\"Text\":[{\"Type\":\"Business Summary\",\"Value\":\"Makes calls.\"},{\"Type\":\"Other\",\"Value\":\"x\"}]}}}}");
                context.Response.OutputStream.Write(json, 0, json.Length);
                context.Response.Close();
            });
            try
            {
                // The service's HTTP request is made during this call and is answered by the task
                // above.
                var (status, body) = Call("saveCompanyDescription", "<UnderlyingCode>VOD.L</UnderlyingCode><EntityID>9</EntityID>");

                // Waits up to five seconds and ignores whether the task finished; if no request
                // arrived, asked stays null and the assertion on it fails.
                serve.Wait(5000);
                Assert.True(200 == (int)status, body);
                // Of the two text entries, only the Business Summary value is returned.
                Assert.Contains("saveCompanyDescriptionResult>Makes calls.<", body);
                // The body starts with GetGeneralInformation_Request_1 carrying the underlying
                // code as companyId.
                Assert.Contains("tok1 app7  {\"GetGeneralInformation_Request_1\": {\"companyId\": \"VOD.L\"", asked);
                // The saved row holds the RIC, an empty exchange code and the summary text.
                Assert.Contains("EXEC [usp_Update_StockInfo] @UnderlyingData=[TVP: (VOD.L, , Makes calls.)]", _b.SqlOutput);
            }
            finally
            {
                // Runs even when an assertion fails, so the port is released and Settings is
                // called again with no entries.
                listener.Close();
                _b.Settings();
            }
        }
    }
}
