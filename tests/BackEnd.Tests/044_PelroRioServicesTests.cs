using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using PelroRio.SVCLib.Core.LSS;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>044_PelroRioServices, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PelroRioServicesTests
    {
        private const string Part = "044_PelroRioServices";
        private readonly BackEndFixture _b;

        public PelroRioServicesTests(BackEndFixture b)
        {
            _b = b;
        }

        private static string Ns(string area, string contract) => "http://PelroRio/Services/" + area + "/09/SEP/2015/" + contract + "/";

        private (HttpStatusCode Status, string Body) Call(string service, string area, string contract, string operation, string body)
        {
            return _b.Soap(_b.Address(Part, service), contract, operation, body, Ns(area, contract));
        }

        // A message-contract operation: the body is the request's wrapper element itself.
        private (HttpStatusCode Status, string Body) CallMessage(string operation, string wrapper, string wrapperNs, string members)
        {
            string ns = Ns("Common", "ILibraryMethodsService");
            return _b.SoapEnvelope(_b.Address(Part, "LibraryMethodsService"), ns + "ILibraryMethodsService/" + operation,
                "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><" + wrapper + " xmlns=\"" + wrapperNs + "\">"
                + Regex.Replace(members, "<(\\w+)>", "<$1 xmlns=\"" + ns + "\">") + "</" + wrapper + "></s:Body></s:Envelope>");
        }

        [Fact]
        public void HostOpensEveryServiceOfThePart()
        {
            foreach (var service in new[] { "CVPDataService", "LibraryMethodsService", "PelroRioConfigurationProviderService", "PelroRioCryptographicService", "FinIQINTMAPService", "MarketAssetDataService", "PelroRioTimeZoneService" })
            {
                Assert.Contains(_b.Address(Part, service), _b.HostOutput);
            }
        }

        // CVP

        [Fact]
        public void CVP_GetData_PairsTheColumnsTheProcedureNamesSortedByNameOrCode()
        {
            _b.Rows("PELRORIO_CVP_DATA", "prmDM,prmVM,Picker_Name,Picker_Id:int", "Picker_Name,Picker_Id,Zeta,1", "Picker_Name,Picker_Id,Alpha,2");
            string request = "<Request xmlns:a=\"http://PelroRio/DataContracts/CVP/09/SEP/2015/CVPRequest/\"><a:AddALLToListIfNoDataFound>false</a:AddALLToListIfNoDataFound>"
                + "<a:SortBy>{0}</a:SortBy><a:TypeOfCVP>CVP_PICKER_NAMES</a:TypeOfCVP></Request>";

            var (status, byName) = Call("CVPDataService", "CVP", "ICVPDataService", "GetData", string.Format(request, "DescriptionAsc"));
            var (_, byCode) = Call("CVPDataService", "CVP", "ICVPDataService", "GetData", string.Format(request, "BY_ID"));

            Assert.True(200 == (int)status, byName);
            Assert.Matches("Code>2<.*Value>Alpha<.*Code>1<.*Value>Zeta<", byName);
            Assert.Matches("Code>1<.*Value>Zeta<.*Code>2<.*Value>Alpha<", byCode);
            Assert.Contains("PELRORIO_CVP_DATA @prmCVPType=CVP_PICKER_NAMES", _b.SqlOutput);
        }

        // Library methods

        [Fact]
        public void GlobalServerDate_FallsBackToTheLocalClockWhenTheServerSaysNothing()
        {
            var (status, body) = Call("LibraryMethodsService", "Common", "ILibraryMethodsService", "GlobalServerDate", "");
            Assert.True(200 == (int)status, body);
            Assert.Contains("GlobalServerDateResult>" + DateTime.Now.ToString("yyyy-MM-dd"), body);
        }

        [Fact]
        public void DoesClientAndServerDateMatch_AllowsAMismatchUnlessTheIniForbidsIt()
        {
            var (status, body) = Call("LibraryMethodsService", "Common", "ILibraryMethodsService", "DoesClientAndServerDateMatch", "<ClientDate>2001-01-01T00:00:00</ClientDate>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("DoesClientAndServerDateMatchResult>true<", body);
        }

        [Fact]
        public void CreateApplicationSession_RefusesAUserSessionTheLoginTableDoesNotHold()
        {
            _b.Rows("LoginDetails", "Login_ID,UserSecurityToken,ActiveSession:int");
            var (status, body) = CallMessage("CreateApplicationSession", "PelroRioCreateApplicationSessionRequest", "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioCreateApplicationSessionRequest/",
                "<SessionUserID>alice</SessionUserID><UserSessionToken>T1</UserSessionToken>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("User session is invalid!", body);
            Assert.Contains("@LoginID=alice @SessionToken=T1", _b.SqlOutput);
        }

        [Fact]
        public void ValidateApplicationSession_ChecksTheTokensAgainstTheSessionTables()
        {
            _b.Rows("LoginDetails", "Login_ID,UserSecurityToken,ActiveSession:int");
            var (status, body) = CallMessage("ValidateApplicationSession", "ApplicationSessionRequest", "http://PelroRio/DataContracts/LSS/2015/09/15/ApplicationSessionRequest/",
                "<CommandLine>U9 A9</CommandLine>");
            var (_, three) = CallMessage("ValidateApplicationSession", "ApplicationSessionRequest", "http://PelroRio/DataContracts/LSS/2015/09/15/ApplicationSessionRequest/",
                "<CommandLine>U9 A9 X</CommandLine>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Invalid user/application session!", body);
            Assert.Contains("@APPTOKEN=A9 @USERTOKEN=U9", _b.SqlOutput);
            Assert.Contains("Invalid session parameters received!", three);
        }

        [Fact]
        public void ValidateInterfaceApplicationSession_BuildsTheProfileFromTheCommandLineAndTheLoginsEntities()
        {
            _b.Rows("PELRORIO_GET_LOGIN_INFO", "entity_id:bigint,entity_name,entity_code,LoginID,MapType,Role,group_id",
                "5,London,LDN,bob,M,Dealer,G1", "3,Singapore,SG,bob,H,Dealer,G1");
            var (status, body) = CallMessage("ValidateInterfaceApplicationSession", "InterfaceApplicationSessionRequest", "http://PelroRio/DataContracts/LSS/2015/12/09/InterfaceApplicationSessionRequest/",
                "<ApplicationName>Blotter</ApplicationName><CommandLine>a b FX~Desk bob 4 5 6 7 8 9 10 11 12</CommandLine>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("ApplicationMode>FX Desk<", body);
            Assert.Matches("CSVMappedEntityIDs[^>]*>5,3<", body);
            Assert.Contains("EntityCode>SG<", body);
            Assert.Matches("SessionUserRole[^>]*>Dealer<", body);
            Assert.Matches("ValidSession[^>]*>true<", body);
        }

        // Configuration

        [Fact]
        public void GetTextValue_TakesTheEntitysValueElseTheDefault()
        {
            _b.Settings("FeedName,Reuters,441,Bloomberg");
            var (status, own) = Call("PelroRioConfigurationProviderService", "Configuration", "IPelroRioConfigurationProviderService", "GetTextValue", "<ConfigurationName>FeedName</ConfigurationName><EntityID>441</EntityID>");
            var (_, other) = Call("PelroRioConfigurationProviderService", "Configuration", "IPelroRioConfigurationProviderService", "GetTextValue", "<ConfigurationName>FeedName</ConfigurationName><EntityID>442</EntityID>");

            Assert.True(200 == (int)status, own);
            Assert.Contains("GetTextValueResult>Reuters<", own);
            Assert.Contains("GetTextValueResult>Bloomberg<", other);
        }

        [Fact]
        public void GetBoolValue_IsTrueForAValueStartingWithY()
        {
            _b.Settings("AutoBook, yes,443,N");
            var (status, yes) = Call("PelroRioConfigurationProviderService", "Configuration", "IPelroRioConfigurationProviderService", "GetBoolValue", "<ConfigurationName>AutoBook</ConfigurationName><EntityID>443</EntityID>");
            var (_, no) = Call("PelroRioConfigurationProviderService", "Configuration", "IPelroRioConfigurationProviderService", "GetBoolValue", "<ConfigurationName>AutoBook</ConfigurationName><EntityID>444</EntityID>");

            Assert.True(200 == (int)status, yes);
            Assert.Contains("GetBoolValueResult>true<", yes);
            Assert.Contains("GetBoolValueResult>false<", no);
        }

        // Cryptography

        private string Crypto(string operation, string body)
        {
            var (status, answer) = Call("PelroRioCryptographicService", "Crypto", "IPelroRioCryptographicService", operation, body);
            Assert.True(200 == (int)status, answer);
            return WebUtility.HtmlDecode(Regex.Match(answer, operation + "Result>([^<]*)<").Groups[1].Value);
        }

        private static string X(string s) => WebUtility.HtmlEncode(s);

        [Fact]
        public void GetEncryptedString_GetDecryptedString_GiveTheTextBack()
        {
            string cipher = Crypto("GetEncryptedString", "<Key>k1</Key><PlainText>Secret#1</PlainText><CryptoContext>Other</CryptoContext>");
            Assert.NotEqual("Secret#1", cipher);
            Assert.Equal("Secret#1", Crypto("GetDecryptedString", "<Key>k1</Key><CipherText>" + X(cipher) + "</CipherText><CryptoContext>Other</CryptoContext>"));
        }

        [Fact]
        public void GetEncryptedStringWithHashParamStoreAction_EncryptsAsTheThreeArgumentForm()
        {
            string plain = Crypto("GetEncryptedString", "<Key>k2</Key><PlainText>abc</PlainText><CryptoContext>Other</CryptoContext>");
            string withAction = Crypto("GetEncryptedStringWithHashParamStoreAction", "<Key>k2</Key><PlainText>abc</PlainText><CryptoContext>Other</CryptoContext><HashParamStoreAction>ReadFromStore</HashParamStoreAction>");
            Assert.Equal(plain, withAction);
        }

        [Fact]
        public void GetCustomEncryptedString_GetCustomDecryptedString_GiveTheTextBack()
        {
            string cipher = Crypto("GetCustomEncryptedString", "<PlainText>Hello</PlainText>");
            Assert.Equal("olleHHello".Length, cipher.Length);
            Assert.Equal("Hello", Crypto("GetCustomDecryptedString", "<CipherText>" + X(cipher) + "</CipherText>"));
            // A blank text travels as a marker and comes back blank.
            Assert.Equal("", Crypto("GetCustomDecryptedString", "<CipherText>" + X(Crypto("GetCustomEncryptedString", "<PlainText> </PlainText>")) + "</CipherText>"));
        }

        [Fact]
        public void GetCustomEncryptedStringByKey_GetCustomDecryptedStringByKey_GiveTheDateBack()
        {
            string cipher = Crypto("GetCustomEncryptedStringByKey", "<Key>APP0042</Key><PlainText>31-Dec-2027</PlainText>");
            Assert.DoesNotContain("2027", cipher);
            Assert.Equal("31-Dec-2027", Crypto("GetCustomDecryptedStringByKey", "<Key>APP0042</Key><CipherText>" + X(cipher) + "</CipherText>"));
        }

        // Interface map: each channel's operation reads its template row (of its channel; GetTemplateInfo takes the row's channel).

        [Theory]
        [InlineData("GetEmailTemplateInfo", "E-MAIL", "OutgoingMailServerName>smtp.local<")]
        [InlineData("GetFTPTemplateInfo", "FTP", "FTPServerName>smtp.local<")]
        [InlineData("GetHardDriveTemplateInfo", "HARDDRIVE", "HD_ExportFilePath>smtp.local<")]
        [InlineData("GetMQTemplateInfo", "MQSERIES", "Put_QManagerName>smtp.local<")]
        [InlineData("GetSFTPTemplateInfo", "SFTP", "HostKey>ssh-rsa<")]
        [InlineData("GetBrarariaTemplateInfo", "BRARARIA API", "ServerAddress>smtp.local<")]
        [InlineData("GetBrarariaSSLTemplateInfo", "BRARARIA SSL API", "SSLProtocol>ssh-rsa<")]
        [InlineData("GetSonicMQTemplateInfo", "SONICMQ", "SMQ_URL>smtp.local<")]
        [InlineData("GetHTTPPostTemplateInfo", "HTTP POST", "ExportURL>smtp.local<")]
        [InlineData("GetTemplateInfo", "sftp ", "SFTPTemplateDetailsDTO")]
        public void INTMAP_Operation_AnswersTheTemplatesRow(string operation, string channel, string expected)
        {
            _b.Rows("TELVODEX_Template_master", "FTDP_Export_Channel_ID,FTDP_Field1,FTDP_Misc4,FTDP_Sent_To,FTDP_Entity_ID:int",
                channel + ",smtp.local,ssh-rsa,ops@bank,45");
            var (status, body) = Call("FinIQINTMAPService", "INTMAP", "IFinIQINTMAPService", operation,
                "<TemplateCode>CONF</TemplateCode><EntityID>45</EntityID><ProductCode>FXD</ProductCode><EventCode>NEW</EventCode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(expected, body);
            Assert.Matches("SentTo[^>]*>ops@bank<", body);
        }

        [Fact]
        public void INTMAP_WithoutATemplateRow_Faults()
        {
            _b.Rows("TELVODEX_Template_master", "FTDP_Export_Channel_ID,FTDP_Field1");
            var (status, _) = Call("FinIQINTMAPService", "INTMAP", "IFinIQINTMAPService", "GetFTPTemplateInfo",
                "<TemplateCode>NONE</TemplateCode><EntityID>45</EntityID><ProductCode>FXD</ProductCode><EventCode></EventCode>");
            Assert.Equal(500, (int)status);
        }

        // Market asset data

        [Fact]
        public void GetMarketAssetData_ListsTheAssetsOfTheDefinitionTable()
        {
            _b.Settings("EnableSystemTradablePairs,N,445,N");
            _b.Rows("AssetDef", "Asset_Code,Asset_Id:int,TypeMarket", "USD,11,BS", "JPY,12,BS");
            var (status, body) = Call("MarketAssetDataService", "MAD", "IMarketAssetDataService", "GetMarketAssetData",
                "<Request xmlns:a=\"http://PelroRio/DataContracts/MAD/09/SEP/2015/MarketAssetDataRequest/\"><a:AllowSuspendedAsset>true</a:AllowSuspendedAsset>"
                + "<a:EntityId>445</a:EntityId><a:IncludeAllOption>true</a:IncludeAllOption><a:MarketAssetType>Asset</a:MarketAssetType></Request>");

            Assert.True(200 == (int)status, body);
            Assert.Matches("Code>11<.*Value>USD<.*Code>12<.*Value>JPY<", body);
            Assert.Contains("StatusFlag>true<", body);
            Assert.Matches("AssetDef CD .*UNION SELECT 'ALL' Asset_Code", _b.SqlOutput);
        }

        // Time zone

        [Fact]
        public void GetBusinessDate_TakesTheEntitysDatesFromTheProcedure()
        {
            _b.Settings("EnableTimeZone,Y,446,N", "UseStoredProcedureForTimezone,Yes,446,N");
            _b.Rows("USP_GetEntityBusinessDate", "Business_Date,Local_Time", "15-Jan-2027,15-Jan-2027 10:30:00");
            var (status, body) = Call("PelroRioTimeZoneService", "Timezone", "IPelroRioTimeZoneService", "GetBusinessDate", "<EntityID>446</EntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("BusinessDate>2027-01-15T00:00:00<", body);
            Assert.Contains("BusinessDateTime>2027-01-15T10:30:00<", body);
            Assert.Contains("USP_GetEntityBusinessDate @EntityId=446", _b.SqlOutput);
        }

        [Fact]
        public void GetBusinessDate_WithoutTimeZonesIsTheServersDate()
        {
            _b.Settings("EnableTimeZone,N,447,Y");
            var (status, body) = Call("PelroRioTimeZoneService", "Timezone", "IPelroRioTimeZoneService", "GetBusinessDate", "<EntityID>447</EntityID>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("BusinessDate>" + DateTime.Now.ToString("yyyy-MM-dd") + "T00:00:00<", body);
        }
    }
}
