using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Web;
using System.Xml;
using PelroRio.WebSSO.V47;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 290_PelroRioWebSSOV47: the single sign-on library, which has no service: called in the tests' process, with the
    /// settings of the tests' App.config. No response here passes its checks: the identity provider's certificate in the
    /// metadata has no private key anywhere; the refusals are seen in the validator's log of each check.
    /// </summary>
    [Collection("BackEnd")]
    public class WebSSOTests
    {
        private const string IdpCertificate = "MIIBdTCCAR+gAwIBAgIUXs4fLMkBY0S3wIRwvT/67QXT2LcwDQYJKoZIhvcNAQELBQAwDjEMMAoGA1UEAwwDaWRwMCAXDTI2MTIxNDIzMTE1OFoYDzIxMjYxMTIwMjMxMTU4WjAOMQwwCgYDVQQDDANpZHAwXDANBgkqhkiG9w0BAQEFAANLADBIAkEAyXe7K94k0YeEMmFNHvhhE0Uav35BcdhHizr2zfjpAa87GC+eM8ZwBpO5stFUUgWxdfMPjgJ81sirpndyTfDVxwIDAQABo1MwUTAdBgNVHQ4EFgQUydQV9dKugrJD19vvgST0UYt7vs8wHwYDVR0jBBgwFoAUydQV9dKugrJD19vvgST0UYt7vs8wDwYDVR0TAQH/BAUwAwEB/zANBgkqhkiG9w0BAQsFAANBADaGHj3Pdn6FjhO1L/LCikFF78xT7e5JswuxeBbaqEFNSpZsL1uBXONn9K1PTrCAP42NJOfrSWAcTZeUObJ25mI=";
        private static readonly string Log = Path.Combine(Environment.CurrentDirectory, "WebSSO.log");

        public WebSSOTests(BackEndFixture b)
        {
            File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "OAMMetaData.xml"),
                "<md:EntityDescriptor xmlns:md=\"urn:oasis:names:tc:SAML:2.0:metadata\" xmlns:ds=\"http://www.w3.org/2000/09/xmldsig#\"><md:IDPSSODescriptor><md:KeyDescriptor use=\"signing\">"
                + "<ds:KeyInfo><ds:X509Data><ds:X509Certificate>" + IdpCertificate + "</ds:X509Certificate></ds:X509Data></ds:KeyInfo></md:KeyDescriptor></md:IDPSSODescriptor></md:EntityDescriptor>");
        }

        private static string Response(string status = "Success", string notOnOrAfter = "2999-01-01T00:00:00Z") =>
            "<samlp:Response xmlns:samlp=\"urn:oasis:names:tc:SAML:2.0:protocol\" xmlns:saml=\"urn:oasis:names:tc:SAML:2.0:assertion\" ID=\"r1\"><saml:Issuer ID=\"i1\">idp</saml:Issuer>"
            + "<samlp:Status><samlp:StatusCode Value=\"urn:oasis:names:tc:SAML:2.0:status:" + status + "\"/></samlp:Status><saml:Assertion ID=\"a1\"><saml:Subject><saml:NameID>alice</saml:NameID>"
            + "<saml:SubjectConfirmation><saml:SubjectConfirmationData NotOnOrAfter=\"" + notOnOrAfter + "\"/></saml:SubjectConfirmation></saml:Subject></saml:Assertion></samlp:Response>";

        /// <summary>The response signed, by a key of the test's own, over the element of the id.</summary>
        private static string Signed(string xml, string id)
        {
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(xml);
            var signed = new SignedXml(doc) { SigningKey = new RSACryptoServiceProvider(1024) };
            var reference = new Reference("#" + id);
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signed.AddReference(reference);
            signed.ComputeSignature();
            doc.DocumentElement.AppendChild(doc.ImportNode(signed.GetXml(), true));
            return doc.OuterXml;
        }

        private static SAMLResponseValidator Validator(string xml) => new SAMLResponseValidator(Convert.ToBase64String(Encoding.UTF8.GetBytes(xml)), "test");

        /// <summary>IsValid, and what it logged of each check.</summary>
        private static (bool, string) IsValid(string xml)
        {
            long start = File.Exists(Log) ? new FileInfo(Log).Length : 0;
            bool valid = Validator(xml).IsValid();
            return (valid, File.ReadAllText(Log).Substring((int)start));
        }

        [Fact]
        public void IsValid_RefusesAResponseWithoutSignature()
        {
            var (valid, log) = IsValid(Response());

            Assert.False(valid);
            Assert.Contains("Signature node count ::  0", log);
        }

        [Fact]
        public void IsValid_RefusesASignatureByAKeyThatTheMetadataDoesNotHold()
        {
            var (valid, log) = IsValid(Signed(Response(), "a1"));

            Assert.False(valid);
            Assert.Contains("Signature reference :: Is Valid ::  TRUE", log);
            Assert.Contains("External certificate data exists ::  TRUE", log);
            Assert.Contains("Signature :: Is Valid ::  FALSE", log);
            Assert.Contains("Expired ::  FALSE", log);
        }

        [Fact]
        public void IsValid_RefusesASignatureOverAnotherElementAndAnExpiredAssertion()
        {
            var (valid, log) = IsValid(Signed(Response(notOnOrAfter: "2000-01-01T00:00:00Z"), "i1"));

            Assert.False(valid);
            Assert.Contains("Signature reference :: Is Valid ::  FALSE", log);
            Assert.Contains("Expired ::  TRUE", log);
        }

        [Fact]
        public void GetNameID_AnswersTheSubjectOnSuccessOnly_AndOpensNoEncryptedAssertionWithoutTheStoreKey()
        {
            Assert.Equal("alice", Validator(Response()).GetNameID());
            Assert.Equal("", Validator(Response("Requester")).GetNameID());

            string encrypted = Response().Replace("<saml:Assertion ID=\"a1\">", "<saml:EncryptedAssertion><xenc:EncryptedData xmlns:xenc=\"http://www.w3.org/2001/04/xmlenc#\"/></saml:EncryptedAssertion><saml:Assertion ID=\"a1\">");
            Assert.ThrowsAny<Exception>(() => Validator(encrypted).GetNameID());
        }

        [Fact]
        public void WebSSO_ReadsTheAssertionIdAndTheNameIdOnSuccessOnly()
        {
            var sso = new WebSSO();

            Assert.Equal("a1", sso.GetIDFromResponse(Response()));
            Assert.Equal("alice", sso.GetValuesFromXML(Response()));
            Assert.Equal("", sso.GetValuesFromXML(Response("AuthnFailed")));
            Assert.Null(sso.GetCertificateFromStoreBySubject("CN=PelroRio WebSSO"));
        }

        [Fact]
        public void UtilClasses_DeflatesTheRequestAndDecodesItBack()
        {
            string request = Response();
            string encoded = UtilClasses.EncodeSamlAuthnRequest(request);

            Assert.NotEqual(Convert.ToBase64String(Encoding.UTF8.GetBytes(request)), encoded);
            Assert.Equal(request, UtilClasses.DecodeSamlAuthnRequest(HttpUtility.UrlEncode(encoded)));
        }
    }
}
