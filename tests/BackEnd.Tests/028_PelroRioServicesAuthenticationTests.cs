/*
 * Drives the authentication service over SOAP and checks its answers and the SQL it sends. Each
 * test seeds the rows the service reads through the shared fixture, calls one operation, and then
 * checks the reply and, where it matters, the fixture's SqlOutput. Template writes the interface
 * template row and its authentication parameter row. Header builds the SOAP header that
 * ValidateHeader inspects.
 */
using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using PelroRio.SVCLib.Core.LSS;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>028_PelroRioServicesAuthentication, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PelroRioServicesAuthenticationTests
    {
        /// <summary>
        /// Address combines this name with a service name into the endpoint address the tests post
        /// to.
        /// </summary>
        private const string Part = "028_PelroRioServicesAuthentication";
        private readonly BackEndFixture _b;

        public PelroRioServicesAuthenticationTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Returns the HTTP status together with the raw body, so a test can check a fault as well
        /// as a result.
        /// </summary>
        private (HttpStatusCode Status, string Body) Call(string operation, string body)
        {
            return _b.Soap(_b.Address(Part, "AuthenticationService"), "IAuthentication", operation, body);
        }

        // The HTTP POST template of the interface map and its authentication row.
        private void Template(string authName, string authType, string extra, string extraValue)
        {
            // The 9 in FTDP_AuthType_ID is the id that
            // GetAccessToken_UsesTheStoredTokenWhileItLasts later finds as @IAPD_ID=9 in the SQL.
            _b.Rows("TELVODEX_Template_master", "FTDP_AuthType_ID:int,FTDP_ClientCertificateFile", "9,/etc/ssl/certs/ca-certificates.crt");
            // The shared columns (name, type, client id client7, entity 281) are followed by the
            // caller's extra columns; extra names those columns and extraValue gives their values
            // in the same comma-separated order.
            _b.Rows("Interface_Auth_Param_Def", "IAPD_Name,IAPD_Auth_Type,IAPD_ClientID,IAPD_Entity_ID:int," + extra, authName + "," + authType + ",client7,281," + extraValue);
        }

        /// <summary>
        /// An empty entityCode still yields an EntityCode element, but with nothing in it. A null
        /// token drops the Token element altogether. These are how the tests build the blank-code
        /// case and the no-token case.
        /// </summary>
        private static string Header(string entityCode, string token) =>
            "<header xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.Authentication\"><a:EntityCode>" + entityCode + "</a:EntityCode>"
            + "<a:EntityId>281</a:EntityId><a:ExternalRequestId>R1</a:ExternalRequestId><a:LoginId>alice</a:LoginId>"
            + "<a:SourceSystem>API</a:SourceSystem>" + (token == null ? "" : "<a:Token>" + token + "</a:Token>") + "</header>";

        [Fact]
        public void HostOpensTheService()
        {
            Assert.Contains(_b.Address(Part, "AuthenticationService"), _b.HostOutput);
        }

        [Fact]
        public void GetAccessToken_UsesTheStoredTokenWhileItLasts()
        {
            // The token was updated just now and expires after 86400 seconds, so it is still valid
            // and the answer must be the stored tok-123.
            Template("VENDOR1", "OAUTH2", "IAPD_Access_Token,IAPD_Access_Token_Updated_At,IAPD_Token_Expiry_Seconds:int",
                "tok-123," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ",86400");
            var (status, body) = Call("GetAccessToken", "<Product>FXD</Product><Template>PUSH</Template><RequestEvent>NEW</RequestEvent><EntityId>281</EntityId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("GetAccessTokenResult>tok-123<", body);
            Assert.Contains("@IAPD_ID=9", _b.SqlOutput);
        }

        [Fact]
        public void AccessTokenGenerationForConnectivity_Basic_IsTheClientIdAndDecryptedSecret()
        {
            // The secret is first encrypted by the cryptographic service, keyed by the client id,
            // so that IAPD_Client_Secret holds it in the form the authentication service decrypts.
            var (_, enc) = _b.Soap(_b.Address("044_PelroRioServices", "PelroRioCryptographicService"), "IPelroRioCryptographicService", "GetEncryptedString",
                "<Key>client7</Key><PlainText>s3cret</PlainText><CryptoContext>Other</CryptoContext>", "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/");
            // If the pattern does not match, Groups[1].Value is empty and an empty secret is
            // stored.
            string secret = Regex.Match(enc, "GetEncryptedStringResult>([^<]*)<").Groups[1].Value;
            Template("VENDOR2", "BASIC", "IAPD_Client_Secret", secret);
            var (status, body) = Call("AccessTokenGenerationForConnectivity", "<EntityId>281</EntityId><Template>PUSH</Template><Product>FXD</Product><RequestEvent>NEW</RequestEvent>");

            Assert.True(200 == (int)status, body);
            // Basic credentials are base64 of "clientid:secret", here client7:s3cret, so this
            // answer shows the stored secret was decrypted back to s3cret.
            Assert.Contains("AccessTokenGenerationForConnectivityResult>" + Convert.ToBase64String(Encoding.ASCII.GetBytes("client7:s3cret")) + "<", body);
        }

        [Fact]
        public void ValidateHeader_NeedsEveryFieldAndATokenOnlyWhereTheEntityAsks()
        {
            // With EnableAPIAuthentication at N, a header without a token passes, and only the
            // blank entity code is rejected.
            _b.Settings("EnableAPIAuthentication,N,281,N");
            var (status, ok) = Call("ValidateHeader", Header("SG", null));
            var (_, noCode) = Call("ValidateHeader", Header("", null));

            Assert.True(200 == (int)status, ok);
            Assert.Contains("ValidateHeaderResult>Success<", ok);
            Assert.Contains("ValidateHeaderResult>Entity_Code_null_or_blank<", noCode);

            // With the setting at Y a token is required; a missing token and one that is not valid
            // each get their own result code.
            _b.Settings("EnableAPIAuthentication,Y,281,N");
            var (_, noToken) = Call("ValidateHeader", Header("SG", null));
            var (_, badKey) = Call("ValidateHeader", Header("SG", "c2ln"));
            Assert.Contains("ValidateHeaderResult>No_authentication_token_found<", noToken);
            Assert.Contains("ValidateHeaderResult>Invalid_Token<", badKey);
        }
    }
}
