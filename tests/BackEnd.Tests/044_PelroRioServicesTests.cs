/*
 * Checks the services hosted by the 044 part through the fixture's SOAP helpers: CVP picker data,
 * library date and session methods, configuration values, cryptography round trips, interface-map
 * templates, market asset data, customer search and time-zone business dates. Data-contract
 * operations go through Call, which builds the namespace with Ns. Message-contract operations
 * (sessions and customer search) build the whole envelope so that the request wrapper is the body
 * itself. Tests seed rows and per-entity settings through the fixture, then match the answer's XML
 * text and the captured SQL with Contains and regular expressions.
 */
using System;
using System.IO;
using System.Linq;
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
        /// <summary>
        /// Combined with each service name in the fixture's Address to build the endpoints.
        /// </summary>
        private const string Part = "044_PelroRioServices";
        private readonly BackEndFixture _b;

        public PelroRioServicesTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Area and contract slot into one fixed namespace pattern that ends with "/". The same
        /// string is the prefix of the SOAP action built in CallMessage and Search.
        /// </summary>
        private static string Ns(string area, string contract) => "http://PelroRio/Services/" + area + "/09/SEP/2015/" + contract + "/";

        private (HttpStatusCode Status, string Body) Call(string service, string area, string contract, string operation, string body)
        {
            // The namespace is passed explicitly so the operation's elements are written in the
            // contract's own namespace.
            return _b.Soap(_b.Address(Part, service), contract, operation, body, Ns(area, contract));
        }

        // A message-contract operation: the body is the request's wrapper element itself.
        private (HttpStatusCode Status, string Body) CallMessage(string operation, string wrapper, string wrapperNs, string members)
        {
            // Message-contract members live in the library service namespace, while the wrapper
            // element carries its own data-contract namespace.
            string ns = Ns("Common", "ILibraryMethodsService");
            // The SOAP action is the namespace, the contract name, "/" and the operation. The
            // regex adds the service xmlns to each opening member tag, turning "<CommandLine>"
            // into "<CommandLine xmlns=...>"; closing tags do not match "<(\w+)>" and stay as
            // written.
            return _b.SoapEnvelope(_b.Address(Part, "LibraryMethodsService"), ns + "ILibraryMethodsService/" + operation,
                "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><" + wrapper + " xmlns=\"" + wrapperNs + "\">"
                + Regex.Replace(members, "<(\\w+)>", "<$1 xmlns=\"" + ns + "\">") + "</" + wrapper + "></s:Body></s:Envelope>");
        }

        [Fact]
        public void HostOpensEveryServiceOfThePart()
        {
            foreach (var service in new[] { "CVPDataService", "LibraryMethodsService", "PelroRioConfigurationProviderService", "PelroRioCryptographicService", "FinIQINTMAPService", "MarketAssetDataService", "PelroRioTimeZoneService", "CustomerSearchService" })
            {
                // Each of the eight service addresses must appear in the host's output.
                Assert.Contains(_b.Address(Part, service), _b.HostOutput);
            }
        }

        // CVP

        [Fact]
        public void CVP_GetData_PairsTheColumnsTheProcedureNamesSortedByNameOrCode()
        {
            // prmDM and prmVM hold column names, Picker_Name and Picker_Id, that say which columns
            // give the value and the code. The two data rows are Zeta with code 1 and Alpha with
            // code 2.
            _b.Rows("PELRORIO_CVP_DATA", "prmDM,prmVM,Picker_Name,Picker_Id:int", "Picker_Name,Picker_Id,Zeta,1", "Picker_Name,Picker_Id,Alpha,2");
            // {0} is filled by string.Format with the sort order; the template has no other braces
            // that Format would trip on.
            string request = "<Request xmlns:a=\"http://PelroRio/DataContracts/CVP/09/SEP/2015/CVPRequest/\"><a:AddALLToListIfNoDataFound>false</a:AddALLToListIfNoDataFound>"
                + "<a:SortBy>{0}</a:SortBy><a:TypeOfCVP>CVP_PICKER_NAMES</a:TypeOfCVP></Request>";

            var (status, byName) = Call("CVPDataService", "CVP", "ICVPDataService", "GetData", string.Format(request, "DescriptionAsc"));
            var (_, byCode) = Call("CVPDataService", "CVP", "ICVPDataService", "GetData", string.Format(request, "BY_ID"));

            Assert.True(200 == (int)status, byName);
            // DescriptionAsc sorts by value, so Alpha (code 2) must come before Zeta (code 1).
            Assert.Matches("Code>2<.*Value>Alpha<.*Code>1<.*Value>Zeta<", byName);
            // BY_ID sorts by code, which reverses that order: 1 before 2.
            Assert.Matches("Code>1<.*Value>Zeta<.*Code>2<.*Value>Alpha<", byCode);
            // The CVP type from the request reaches the procedure as @prmCVPType.
            Assert.Contains("PELRORIO_CVP_DATA @prmCVPType=CVP_PICKER_NAMES", _b.SqlOutput);
        }

        // Library methods

        [Fact]
        public void GlobalServerDate_FallsBackToTheLocalClockWhenTheServerSaysNothing()
        {
            // An empty body and nothing seeded: the server gives no date, so the local clock
            // supplies it.
            var (status, body) = Call("LibraryMethodsService", "Common", "ILibraryMethodsService", "GlobalServerDate", "");
            Assert.True(200 == (int)status, body);
            // Only the date part is compared, in yyyy-MM-dd form, against the test machine's local
            // date.
            Assert.Contains("GlobalServerDateResult>" + DateTime.Now.ToString("yyyy-MM-dd"), body);
        }

        [Fact]
        public void DoesClientAndServerDateMatch_AllowsAMismatchUnlessTheIniForbidsIt()
        {
            // An old client date is sent on purpose; with no setting forbidding it, a mismatch is
            // still allowed.
            var (status, body) = Call("LibraryMethodsService", "Common", "ILibraryMethodsService", "DoesClientAndServerDateMatch", "<ClientDate>2001-01-01T00:00:00</ClientDate>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("DoesClientAndServerDateMatchResult>true<", body);
        }

        [Fact]
        public void CreateApplicationSession_RefusesAUserSessionTheLoginTableDoesNotHold()
        {
            // A header with no rows: the login table holds no session for the user.
            _b.Rows("LoginDetails", "Login_ID,UserSecurityToken,ActiveSession:int");
            var (status, body) = CallMessage("CreateApplicationSession", "PelroRioCreateApplicationSessionRequest", "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioCreateApplicationSessionRequest/",
                "<SessionUserID>alice</SessionUserID><UserSessionToken>T1</UserSessionToken>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("User session is invalid!", body);
            // The session user and token reach the query as @LoginID and @SessionToken.
            Assert.Contains("@LoginID=alice @SessionToken=T1", _b.SqlOutput);
        }

        [Fact]
        public void ValidateApplicationSession_ChecksTheTokensAgainstTheSessionTables()
        {
            // Empty login table again, so the tokens cannot be found.
            _b.Rows("LoginDetails", "Login_ID,UserSecurityToken,ActiveSession:int");
            // The command line is split on spaces: with two tokens the first is the user token and
            // the second the application token, which is why the query shows APPTOKEN=A9 and
            // USERTOKEN=U9.
            var (status, body) = CallMessage("ValidateApplicationSession", "ApplicationSessionRequest", "http://PelroRio/DataContracts/LSS/2015/09/15/ApplicationSessionRequest/",
                "<CommandLine>U9 A9</CommandLine>");
            // A third token makes the parameters invalid before any lookup, giving a different
            // message.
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
            // Two entity rows for the same login, London with MapType M first and Singapore with
            // MapType H second.
            _b.Rows("PELRORIO_GET_LOGIN_INFO", "entity_id:bigint,entity_name,entity_code,LoginID,MapType,Role,group_id",
                "5,London,LDN,bob,M,Dealer,G1", "3,Singapore,SG,bob,H,Dealer,G1");
            // The third command-line token "FX~Desk" is the application mode and the fourth is the
            // login; the tokens after them are padding.
            var (status, body) = CallMessage("ValidateInterfaceApplicationSession", "InterfaceApplicationSessionRequest", "http://PelroRio/DataContracts/LSS/2015/12/09/InterfaceApplicationSessionRequest/",
                "<ApplicationName>Blotter</ApplicationName><CommandLine>a b FX~Desk bob 4 5 6 7 8 9 10 11 12</CommandLine>");

            Assert.True(200 == (int)status, body);
            // The "~" in the command line comes back as a space.
            Assert.Contains("ApplicationMode>FX Desk<", body);
            // The mapped entity IDs are joined with commas in row order: 5,3.
            Assert.Matches("CSVMappedEntityIDs[^>]*>5,3<", body);
            // The entity code expected is the second row's, the one with MapType H, not the first
            // row's.
            Assert.Contains("EntityCode>SG<", body);
            Assert.Matches("SessionUserRole[^>]*>Dealer<", body);
            Assert.Matches("ValidSession[^>]*>true<", body);
        }

        // Configuration

        [Fact]
        public void GetTextValue_TakesTheEntitysValueElseTheDefault()
        {
            // The setting holds one value for entity 441 and a default for every other entity.
            _b.Settings("FeedName,Reuters,441,Bloomberg");
            var (status, own) = Call("PelroRioConfigurationProviderService", "Configuration", "IPelroRioConfigurationProviderService", "GetTextValue", "<ConfigurationName>FeedName</ConfigurationName><EntityID>441</EntityID>");
            var (_, other) = Call("PelroRioConfigurationProviderService", "Configuration", "IPelroRioConfigurationProviderService", "GetTextValue", "<ConfigurationName>FeedName</ConfigurationName><EntityID>442</EntityID>");

            Assert.True(200 == (int)status, own);
            // Entity 441 gets its own value.
            Assert.Contains("GetTextValueResult>Reuters<", own);
            // Entity 442 has no value of its own and falls back to the default.
            Assert.Contains("GetTextValueResult>Bloomberg<", other);
        }

        [Fact]
        public void GetBoolValue_IsTrueForAValueStartingWithY()
        {
            // The entity's value is " yes", with a leading space and a lower-case y; the default
            // is N.
            _b.Settings("AutoBook, yes,443,N");
            var (status, yes) = Call("PelroRioConfigurationProviderService", "Configuration", "IPelroRioConfigurationProviderService", "GetBoolValue", "<ConfigurationName>AutoBook</ConfigurationName><EntityID>443</EntityID>");
            var (_, no) = Call("PelroRioConfigurationProviderService", "Configuration", "IPelroRioConfigurationProviderService", "GetBoolValue", "<ConfigurationName>AutoBook</ConfigurationName><EntityID>444</EntityID>");

            Assert.True(200 == (int)status, yes);
            // " yes" still counts as true, so the test shows the value is trimmed and its first
            // letter compared without case.
            Assert.Contains("GetBoolValueResult>true<", yes);
            // Entity 444 falls back to N and is false.
            Assert.Contains("GetBoolValueResult>false<", no);
        }

        // Cryptography

        private string Crypto(string operation, string body)
        {
            // Every crypto call must return 200 before its result is extracted.
            var (status, answer) = Call("PelroRioCryptographicService", "Crypto", "IPelroRioCryptographicService", operation, body);
            Assert.True(200 == (int)status, answer);
            // The text of the <operation>Result element is taken up to the next '<' and
            // HTML-decoded, because characters such as & or < in a ciphertext arrive
            // entity-escaped.
            return WebUtility.HtmlDecode(Regex.Match(answer, operation + "Result>([^<]*)<").Groups[1].Value);
        }

        /// <summary>
        /// Encodes a ciphertext before it goes back into a request body, so its special characters
        /// cannot break the XML.
        /// </summary>
        private static string X(string s) => WebUtility.HtmlEncode(s);

        [Fact]
        public void GetEncryptedString_GetDecryptedString_GiveTheTextBack()
        {
            // The ciphertext must differ from the plain text.
            string cipher = Crypto("GetEncryptedString", "<Key>k1</Key><PlainText>Secret#1</PlainText><CryptoContext>Other</CryptoContext>");
            Assert.NotEqual("Secret#1", cipher);
            // Decrypting with the same key and context gives the plain text back.
            Assert.Equal("Secret#1", Crypto("GetDecryptedString", "<Key>k1</Key><CipherText>" + X(cipher) + "</CipherText><CryptoContext>Other</CryptoContext>"));
        }

        [Fact]
        public void GetEncryptedStringWithHashParamStoreAction_EncryptsAsTheThreeArgumentForm()
        {
            // Same key, text and context as the three-argument form.
            string plain = Crypto("GetEncryptedString", "<Key>k2</Key><PlainText>abc</PlainText><CryptoContext>Other</CryptoContext>");
            string withAction = Crypto("GetEncryptedStringWithHashParamStoreAction", "<Key>k2</Key><PlainText>abc</PlainText><CryptoContext>Other</CryptoContext><HashParamStoreAction>ReadFromStore</HashParamStoreAction>");
            // The hash-parameter action does not change the result: both forms give the identical
            // ciphertext.
            Assert.Equal(plain, withAction);
        }

        [Fact]
        public void GetCustomEncryptedString_GetCustomDecryptedString_GiveTheTextBack()
        {
            string cipher = Crypto("GetCustomEncryptedString", "<PlainText>Hello</PlainText>");
            // A five-character text encrypts to ten characters, twice its length.
            Assert.Equal("olleHHello".Length, cipher.Length);
            // The custom pair needs no key and restores the text.
            Assert.Equal("Hello", Crypto("GetCustomDecryptedString", "<CipherText>" + X(cipher) + "</CipherText>"));
            // A blank text travels as a marker and comes back blank.
            Assert.Equal("", Crypto("GetCustomDecryptedString", "<CipherText>" + X(Crypto("GetCustomEncryptedString", "<PlainText> </PlainText>")) + "</CipherText>"));
        }

        [Fact]
        public void GetCustomEncryptedStringByKey_GetCustomDecryptedStringByKey_GiveTheDateBack()
        {
            // The key travels with the text, and the same key is needed to decrypt.
            string cipher = Crypto("GetCustomEncryptedStringByKey", "<Key>APP0042</Key><PlainText>31-Dec-2027</PlainText>");
            // The year of the plain text must not appear in the ciphertext.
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
            // One template row for entity 45 whose first column is the channel under test. Field1
            // and Misc4 feed each channel's own field names: HostKey for SFTP and SSLProtocol for
            // the SSL API come from Misc4, the rest from Field1.
            _b.Rows("TELVODEX_Template_master", "FTDP_Export_Channel_ID,FTDP_Field1,FTDP_Misc4,FTDP_Sent_To,FTDP_Entity_ID:int",
                channel + ",smtp.local,ssh-rsa,ops@bank,45");
            // Each operation reads the CONF template for entity 45 with the product and event
            // codes.
            var (status, body) = Call("FinIQINTMAPService", "INTMAP", "IFinIQINTMAPService", operation,
                "<TemplateCode>CONF</TemplateCode><EntityID>45</EntityID><ProductCode>FXD</ProductCode><EventCode>NEW</EventCode>");

            Assert.True(200 == (int)status, body);
            // For GetTemplateInfo the row's channel "sftp " is lower case with a trailing space,
            // yet the SFTP detail type must come back, so the channel is compared trimmed and
            // without case.
            Assert.Contains(expected, body);
            // Every channel carries the row's Sent_To column as SentTo.
            Assert.Matches("SentTo[^>]*>ops@bank<", body);
        }

        [Fact]
        public void INTMAP_WithoutATemplateRow_Faults()
        {
            // A header with no rows: no template exists for the request.
            _b.Rows("TELVODEX_Template_master", "FTDP_Export_Channel_ID,FTDP_Field1");
            var (status, _) = Call("FinIQINTMAPService", "INTMAP", "IFinIQINTMAPService", "GetFTPTemplateInfo",
                "<TemplateCode>NONE</TemplateCode><EntityID>45</EntityID><ProductCode>FXD</ProductCode><EventCode></EventCode>");
            // The missing row surfaces as an HTTP 500 answer rather than an empty result.
            Assert.Equal(500, (int)status);
        }

        // Market asset data

        [Fact]
        public void GetMarketAssetData_ListsTheAssetsOfTheDefinitionTable()
        {
            // Tradable pairs are off for entity 445, so the asset list comes from the definition
            // table.
            _b.Settings("EnableSystemTradablePairs,N,445,N");
            // Two assets, USD with ID 11 and JPY with ID 12.
            _b.Rows("AssetDef", "Asset_Code,Asset_Id:int,TypeMarket", "USD,11,BS", "JPY,12,BS");
            var (status, body) = Call("MarketAssetDataService", "MAD", "IMarketAssetDataService", "GetMarketAssetData",
                "<Request xmlns:a=\"http://PelroRio/DataContracts/MAD/09/SEP/2015/MarketAssetDataRequest/\"><a:AllowSuspendedAsset>true</a:AllowSuspendedAsset>"
                + "<a:EntityId>445</a:EntityId><a:IncludeAllOption>true</a:IncludeAllOption><a:MarketAssetType>Asset</a:MarketAssetType></Request>");

            Assert.True(200 == (int)status, body);
            // The assets come back in row order, each as code and value.
            Assert.Matches("Code>11<.*Value>USD<.*Code>12<.*Value>JPY<", body);
            // StatusFlag true marks a successful read.
            Assert.Contains("StatusFlag>true<", body);
            // IncludeAllOption adds an "ALL" entry through a UNION in the query.
            Assert.Matches("AssetDef CD .*UNION SELECT 'ALL' Asset_Code", _b.SqlOutput);
        }

        // Customer search

        // The picker's fields (CustomerPickerParams, Serializable: every field, in this order): what a test sets ("Entity_Id=448"), else these.
        private const string PickerDefaults = "AccountHolderIDFilter=,Account_Type=Customer,AutoPickIfSearchCriteriaMatchesSingleCustomer=true,Banking_Type_Filter=None,CA_Filter=Account,"
            + "CounterPartyFilter=,Customer_Filter=NONE,Customer_ID=,Customer_Name=,Customer_Type=None,Deactivated=Exclude,Entity_Id=0,ExcludeCustomerInterfaceDefaultCustGroup=false,"
            + "IncludeChildCustomers=true,Login_Id=,ParentCompanyIDFilter=,Produt_Filter=,RM_Name=,SSICheck=false,SearchedCustomerNameFragment=,ShowCounterpartyCode=false,"
            + "ShowCustomerHavingAtleastOnePool=false,ShowOnlyCollateralPoolCustomers=false,ShowOnlyPrimaryPool=false,Unverified=All,UseCounterPartyFilter=false,UseLimitStatusIndicatorForCustomer=false";

        // GetSearchResult (a message contract): the query's members (<Name>...</Name>) and the picker's fields.
        private (HttpStatusCode Status, string Body) Search(string query, params string[] picker)
        {
            // The action and the c: prefix use the customer search contract's namespace; the
            // picker fields use the data-contract namespace under a:.
            string ns = Ns("Customer", "ICustomerSearchService");
            // Each "name=default" pair of PickerDefaults becomes an element "_name", in that
            // order. The value is taken from a picker argument that starts with "name=", or else
            // the default. Split with a limit of 2 keeps everything after the first "=", so a
            // value may itself contain "=". For example "Entity_Id=448" gives
            // <a:_Entity_Id>448</a:_Entity_Id>, and without it the value is 0.
            string fields = string.Concat(PickerDefaults.Split(',').Select(f => f.Split('=')).Select(f =>
                "<a:_" + f[0] + ">" + (picker.FirstOrDefault(p => p.StartsWith(f[0] + "=")) ?? "=" + f[1]).Split(new[] { '=' }, 2).Last() + "</a:_" + f[0] + ">"));
            // The regex puts a: in front of every query tag, opening and closing alike, so
            // "</PageNumber>" becomes "</a:PageNumber>".
            return _b.SoapEnvelope(_b.Address(Part, "CustomerSearchService"), ns + "ICustomerSearchService/GetSearchResult",
                "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><CustomerSearchRequest xmlns=\"http://PelroRio/DataContracts/CustomerPicker/15/SEP/2015/CustomerSearchRequest/\" xmlns:c=\""
                + ns + "\" xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.CustomerPicker\"><c:SearchQuery>" + Regex.Replace(query, "<(/?)(\\w+)>", "<$1a:$2>")
                + "</c:SearchQuery><c:PickerParameters>" + fields + "</c:PickerParameters></CustomerSearchRequest></s:Body></s:Envelope>");
        }

        /// <summary>
        /// The searched text is HTML-encoded so a quote, ampersand or bracket keeps the XML well
        /// formed; the exact flag is written as lower-case xs:boolean.
        /// </summary>
        private static string Query(string field, string text, bool exact = false) =>
            "<PageNumber>1</PageNumber><SearchForExactMatch>" + (exact ? "true" : "false") + "</SearchForExactMatch><SearchedFieldName>" + field + "</SearchedFieldName><SearchedText>" + X(text) + "</SearchedText>";

        /// <summary>
        /// Data-contract customer search operations that are not message contracts.
        /// </summary>
        private (HttpStatusCode Status, string Body) CallSearch(string operation, string body) => Call("CustomerSearchService", "Customer", "ICustomerSearchService", operation, body);

        [Fact]
        public void CustomerSearch_GetSearchResult_ListsTheEntitysActiveAccountsWhoseNameHoldsTheText()
        {
            // A page size of 20 for entity 448, with 5 as the default for other entities.
            _b.Settings("DataPageSize,20,448,5");
            // Three rows. Abbot is active and in entity 448. Cabot is in 448 but has activation
            // flag 1. Abel is in entity 449.
            _b.Rows("CustomerDetails", "TotalCount:int,PAN,Name,Type,Searched By,Customer_Entity_Id:int,CustomerActivationFlag",
                "2,1001,Abbot Ltd,Corporate,Abbot Ltd,448,0", "2,1002,Cabot Ltd,Corporate,Cabot Ltd,448,1", "2,1003,Abel SA,Bank,Abel SA,449,0");
            // Searches the name field for "ab" in entity 448, with every other picker field at its
            // default, including Deactivated=Exclude.
            var (status, body) = Search(Query("Customer Name", "ab"), "Entity_Id=448");

            Assert.True(200 == (int)status, body);
            // Each result carries the ID, the name and the searched-by column as SearchedFor.
            Assert.Matches("ID>1001<.*Name>Abbot Ltd<.*SearchedFor>Abbot Ltd<", body);
            // Cabot contains "ab" but has activation flag 1, so the default exclusion of
            // deactivated accounts drops it.
            Assert.DoesNotContain("Cabot", body);
            // Abel belongs to entity 449 and is outside the searched entity.
            Assert.DoesNotContain("Abel", body);
            // TotalMatches comes from the TotalCount column (2), not from the one row returned.
            Assert.Matches("TotalMatches[^>]*>2<", body);
            Assert.Matches("PageSize[^>]*>20<", body);
            Assert.Contains("CD.CustomerName LIKE @SearchText", _b.SqlOutput);
            // A non-exact search wraps the text in % on both sides: "ab" becomes "%ab%".
            Assert.Contains("@SearchText=%ab%", _b.SqlOutput);
        }

        [Fact]
        public void CustomerSearch_CaptureAdditionalCustomerDetails_NeedsTheMiscTableAndTheEntitysYes()
        {
            // Entity 449 says " yes", and every other entity defaults to N.
            _b.Settings("SaveAdditionalCustomerDetails, yes,449,N");
            // A sysobjects row shows that the misc table exists as a user table.
            _b.Rows("sysobjects", "name,xtype", "CustomerDetails_Misc,U");
            var (status, yes) = CallSearch("CaptureAdditionalCustomerDetails", "<EntityID>449</EntityID>");
            var (_, no) = CallSearch("CaptureAdditionalCustomerDetails", "<EntityID>450</EntityID>");

            Assert.True(200 == (int)status, yes);
            // The table exists and entity 449 says yes, so the answer is true.
            Assert.Contains("CaptureAdditionalCustomerDetailsResult>true<", yes);
            // Entity 450 falls back to N, so the answer is false even though the table exists.
            Assert.Contains("CaptureAdditionalCustomerDetailsResult>false<", no);
        }

        [Fact]
        public void CustomerSearch_SearchFieldList_NamesTheCounterpartyFieldsAndDefaultsToTheAIOAccount()
        {
            // Entity 451 captures the AIO account number; others default to N.
            _b.Settings("CaptureAIOAccountNoInCustomerSetup,Y,451,N");
            var (status, body) = CallSearch("SearchFieldList", "<Request xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.CustomerPicker\">"
                + "<a:AccountType>InterBank</a:AccountType><a:C_Or_A_Filter>Account</a:C_Or_A_Filter><a:EntityID>451</a:EntityID></Request>");

            Assert.True(200 == (int)status, body);
            // The counterparty fields come back in the order Name, CIN, PAN, AIO Account Number,
            // and index 3, counting from 0, points at the AIO account.
            Assert.Matches("DefaultSearchFieldIndex>3<.*>Counterparty Name<.*>CIN<.*>Counterparty PAN<.*>AIO Account Number<", body);
        }

        [Fact]
        public void CustomerSearch_SearchFieldList_FromCommonDataWhenTheEntitySaysDynamic()
        {
            // DYNAMIC makes entity 452 take its search fields from Common_Data instead of a fixed
            // list.
            _b.Settings("CustomerPickerSearchCriteriaSource,DYNAMIC,452,N");
            // Only the first row's data type matches an interbank account-holder search; the
            // second is the customer type.
            _b.Rows("Common_Data", "Data_Type,Data_Value,Misc1", "Find_CPTY_Filter_Type_AH,1,Holder Name", "Find_Cust_Filter_Type_AH,2,Other");
            var (status, body) = CallSearch("SearchFieldList", "<Request xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.CustomerPicker\">"
                + "<a:AccountType>InterBank</a:AccountType><a:C_Or_A_Filter>AccountHolder</a:C_Or_A_Filter><a:EntityID>452</a:EntityID></Request>");

            Assert.True(200 == (int)status, body);
            // SearchFields must hold exactly one child, "Holder Name", so the customer row is not
            // included.
            Assert.Matches("SearchFields[^>]*><[^>]*>Holder Name</[^>]*></[^>]*SearchFields>", body);
        }

        [Fact]
        public void CustomerSearch_CustomColumnNameList_PairsTheCounterpartyColumnsOfItsFilter()
        {
            // One CVP row pairs code 7 with the value "Doc Id".
            _b.Rows("PELRORIO_CVP_DATA", "prmDM,prmVM,Picker_Name,Picker_Id:int", "Picker_Name,Picker_Id,Doc Id,7");
            var (status, body) = CallSearch("CustomColumnNameList", "<Request xmlns:a=\"http://PelroRio/DataContracts/CustomerPicker/12/JUL/2016/SearchResultFieldNamesRequest/\">"
                + "<a:AccountType>InterBank</a:AccountType><a:C_Or_A_Filter>AccountHolder</a:C_Or_A_Filter><a:EntityID>453</a:EntityID></Request>");

            Assert.True(200 == (int)status, body);
            Assert.Matches("Code>7<.*Value>Doc Id<", body);
            // An interbank account-holder request selects the counterparty column names for
            // account holders as the CVP filter.
            Assert.Contains("@prmFILTER= Data_Type = 'SRCHRSLT_CPTY_COL_NAMES_AH'", _b.SqlOutput);
        }

        [Theory]
        [InlineData("Only", "Only", "CD.CustomerActivationFlag = '1'", "DisabledFlag = 1")]
        [InlineData("Exclude", "Exclude", "CD.CustomerActivationFlag = '0'", "DisabledFlag = 0")]
        [InlineData("X_Deactivations_N_Not_Approved", "All", "CD.CustomerActivationFlag = '0'", null)]
        public void CustomerSearch_TheActivationAndVerificationFiltersNarrowTheAccounts(string deactivated, string unverified, string activation, string verification)
        {
            // Searches the PAN field while varying only the two picker filters.
            var (status, body) = Search(Query("Customer PAN", "10"), "Deactivated=" + deactivated, "Unverified=" + unverified);
            Assert.True(200 == (int)status, body);
            // Deactivated Only keeps flag '1' and Exclude keeps '0'. The third value still keeps
            // only flag '0'.
            Assert.Contains(activation, _b.SqlOutput);
            // Unverified Only and Exclude add a DisabledFlag clause of 1 or 0; All adds none,
            // which is checked by the clause text being absent.
            Assert.Equal(verification != null, _b.SqlOutput.Contains(verification ?? "DisabledFlag ="));
        }

        [Fact]
        public void CustomerSearch_AccountHolders_OfTheEntityAndCustomerType()
        {
            // Two account holders, one in entity 454 and one in entity 455.
            _b.Rows("Account_Holder", "TotalCount:int,AH Id,Name,CIF No,AH_Entity_Id:int",
                "1,71,Ann Lee,C71,454", "1,73,Lee Ho,C73,455");
            // CA_Filter AccountHolder switches the search to the account-holder table, while
            // Customer_Type narrows it by holder type.
            var (status, body) = Search(Query("Customer PAN", "7"), "CA_Filter=AccountHolder", "Customer_Type=Individual", "Entity_Id=454");

            Assert.True(200 == (int)status, body);
            // An account holder answers with CIF number, ID and name.
            Assert.Matches("CIFNo>C71<.*ID>71<.*Name>Ann Lee<", body);
            // The holder in entity 455 is left out.
            Assert.DoesNotContain("C73", body);
            // The PAN field maps to the holder ID column, and the customer type to AH_Type_1.
            Assert.Matches("AH.AH_ID LIKE @SearchText.*AH.AH_Type_1 = 'Individual'", _b.SqlOutput);
        }

        [Fact]
        public void CustomerSearch_ExactMatchEscapesTheWildcardsElseATypedPercentStays()
        {
            // An exact match escapes LIKE wildcards by bracketing each one: "_" becomes "[_]", "%"
            // becomes "[%]" and "[" becomes "[[]".
            Search(Query("Customer Name", "A_B%[", true));
            // A non-exact text that already holds a % is sent as typed, without the surrounding %.
            Search(Query("Customer Name", "Ab%"));
            Assert.Contains("@SearchText=A[_]B[%][[]", _b.SqlOutput);
            Assert.Contains("@SearchText=Ab%", _b.SqlOutput);
            // The typed "Ab%" must not be wrapped into "%Ab%".
            Assert.DoesNotContain("@SearchText=%Ab%", _b.SqlOutput);
        }

        [Fact]
        public void CustomerSearch_CustomerFilters_JoinTheLoginsRMCustomersAndTheMassMarket()
        {
            // LRC_AND_MASSMARKET joins the login's RM customers with a UNION over the mass-market
            // customers of entity 456, and the login goes in as @LoginID.
            Search(Query("Customer Name", "a"), "Customer_Filter=LRC_AND_MASSMARKET", "Login_Id=bob", "Entity_Id=456");
            Assert.Matches("RM_Customer_Group_Map RMC .*WHERE LoginID=@LoginID.* UNION .*cs.misc3=1.*cs.cs_entity_id=456.*@LoginID=bob", _b.SqlOutput);
            // ENTITY_LRC_SELECTED_RM filters on the relationship manager's name, passed as a
            // parameter instead of inline text.
            Search(Query("Customer Name", "a"), "Customer_Filter=ENTITY_LRC_SELECTED_RM", "RM_Name=RM1");
            Assert.Contains("Rel_Manager_Name = @Rel_Manager_Name", _b.SqlOutput);
            Assert.Contains("@Rel_Manager_Name=RM1", _b.SqlOutput);
        }

        [Fact]
        public void CustomerSearch_WithoutSearchTextOrForAnUnknownField_SendsNeitherThePlaceholderNorADanglingAnd()
        {
            // Only the SQL captured after this point is examined, so earlier tests' output cannot
            // satisfy or spoil the assertions.
            int from = _b.SqlOutput.Length;
            Search(Query("Customer Name", ""));
            Search(Query("Customer Name", ""), "CA_Filter=AccountHolder");
            Search(Query("Nickname", "a"));
            string sql = _b.SqlOutput.Substring(from);

            // Without searched text the query still names the [Searched By] column.
            Assert.Contains("[Searched By]", sql);
            // The field-name placeholder must be replaced in every case, including the unknown
            // field "Nickname".
            Assert.DoesNotContain("<<SEARCHED_FIELD_NAME>>", sql);
            // "\s+" allows any whitespace between two ANDs, so a dropped search condition cannot
            // leave an empty clause behind.
            Assert.DoesNotMatch("AND\\s+AND", sql);
        }

        [Fact]
        public void CustomerSearch_GroupBasedMapping_AsksTheLoginsOrTheRMsProcedure()
        {
            // Group-based mapping is on for entity 457 only.
            _b.Settings("EnableGroupBasedMapping,Y,457,N");
            // The login procedure's row, whose external ID is the CIF number in the answer.
            _b.Rows("usp_Get_GroupBased_LC_Customers", "PAN,Name,CDM_External_Id_1", "1201,O'Brien,CIF9");
            // ParentCompanyIDFilter carries two serialized string elements as its value; the "="
            // inside their xmlns survives because Search splits only at the first "=".
            var (status, body) = Search(Query("Customer Name", "O'B"), "Customer_Filter=ENTITY_LRC", "Deactivated=X_Deactivations_N_Not_Approved", "Entity_Id=457", "Login_Id=bob",
                "ParentCompanyIDFilter=<string xmlns=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\">P1</string><string xmlns=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\">P2</string>");

            Assert.True(200 == (int)status, body);
            // The answer is built from the procedure's row, and its name is also the searched-for
            // text.
            Assert.Matches("CIFNo>CIF9<.*ID>1201<.*Name>O'Brien<.*SearchedFor>O'Brien<", body);
            Assert.Contains("usp_Get_GroupBased_LC_Customers @LoginID=bob", _b.SqlOutput);
            // The procedure gets its options as XML elements. X_Deactivations_N_Not_Approved
            // becomes N, the parent companies become the quoted list 'P1','P2', and the single
            // quote in "O'B" is doubled inside the LIKE filter.
            Assert.Matches("<Deactivated>N</Deactivated>.*<ParentCompanyIDFilter>'P1','P2'</ParentCompanyIDFilter>.*<FilterString> Name LIKE '%O''B%'</FilterString>", _b.SqlOutput);
            Search(Query("Customer Name", "x"), "Customer_Filter=ENTITY_LRC_SELECTED_RM", "Entity_Id=457", "RM_Name=RM1");
            // ENTITY_LRC_SELECTED_RM calls the RM's procedure with the RM name instead of the
            // login's.
            Assert.Contains("usp_Get_GroupBased_RC_Customers @RM_Name=RM1", _b.SqlOutput);
        }

        [Fact]
        public void CustomerSearch_PageSize_AboveFiftyIsTenBelowFiveIsFive()
        {
            // Entity 458 asks for 80 rows per page and entity 459 for 3.
            _b.Settings("DataPageSize,80,458,5", "DataPageSize,3,459,5");
            // Any size above fifty becomes ten, so 80 gives 10.
            Assert.Matches("PageSize[^>]*>10<", Search(Query("Customer Name", "a"), "Entity_Id=458").Body);
            // Any size below five becomes five, so 3 gives 5.
            Assert.Matches("PageSize[^>]*>5<", Search(Query("Customer Name", "a"), "Entity_Id=459").Body);
        }

        // Time zone

        [Fact]
        public void GetBusinessDate_TakesTheEntitysDatesFromTheProcedure()
        {
            // Entity 446 has time zones on and asks for the stored procedure; both settings are
            // needed.
            _b.Settings("EnableTimeZone,Y,446,N", "UseStoredProcedureForTimezone,Yes,446,N");
            // The procedure's row gives the business date and the local time as day-month-year
            // text.
            _b.Rows("USP_GetEntityBusinessDate", "Business_Date,Local_Time", "15-Jan-2027,15-Jan-2027 10:30:00");
            var (status, body) = Call("PelroRioTimeZoneService", "Timezone", "IPelroRioTimeZoneService", "GetBusinessDate", "<EntityID>446</EntityID>");

            Assert.True(200 == (int)status, body);
            // BusinessDate is the procedure's date at midnight, in ISO form.
            Assert.Contains("BusinessDate>2027-01-15T00:00:00<", body);
            // BusinessDateTime keeps the local time from the procedure's second column.
            Assert.Contains("BusinessDateTime>2027-01-15T10:30:00<", body);
            // The entity ID reaches the procedure as @EntityId.
            Assert.Contains("USP_GetEntityBusinessDate @EntityId=446", _b.SqlOutput);
        }

        [Fact]
        public void GetBusinessDate_WithoutTimeZonesIsTheServersDate()
        {
            // Time zones are off for entity 447, while the default for other entities is Y.
            _b.Settings("EnableTimeZone,N,447,Y");
            var (status, body) = Call("PelroRioTimeZoneService", "Timezone", "IPelroRioTimeZoneService", "GetBusinessDate", "<EntityID>447</EntityID>");
            Assert.True(200 == (int)status, body);
            // Without time zones the business date is the test machine's local date at midnight.
            Assert.Contains("BusinessDate>" + DateTime.Now.ToString("yyyy-MM-dd") + "T00:00:00<", body);
        }
    }
}
