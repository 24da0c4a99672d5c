/*
 * Exercises the single sign-on library in-process and checks its results through return values and
 * the validator's log. The constructor writes identity-provider metadata into the working
 * directory. Helpers build a SAML response, can sign it with a throwaway RSA key, and hand it to a
 * validator as base64. IsValid returns only the part of WebSSO.log appended during one call, so
 * each test asserts on its own checks. Other tests cover reading the name and assertion id,
 * signing and verifying a request with the provider's PKCS#12 certificate, and the deflate round
 * trip of an encoded request.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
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
        /// <summary>
        /// Base64 DER certificate that the constructor embeds as the metadata's signing key; the
        /// signatures made in Signed use a freshly generated key that is unrelated to it.
        /// </summary>
        private const string IdpCertificate = "MIIBdTCCAR+gAwIBAgIUXs4fLMkBY0S3wIRwvT/67QXT2LcwDQYJKoZIhvcNAQELBQAwDjEMMAoGA1UEAwwDaWRwMCAXDTI2MTIxNDIzMTE1OFoYDzIxMjYxMTIwMjMxMTU4WjAOMQwwCgYDVQQDDANpZHAwXDANBgkqhkiG9w0BAQEFAANLADBIAkEAyXe7K94k0YeEMmFNHvhhE0Uav35BcdhHizr2zfjpAa87GC+eM8ZwBpO5stFUUgWxdfMPjgJ81sirpndyTfDVxwIDAQABo1MwUTAdBgNVHQ4EFgQUydQV9dKugrJD19vvgST0UYt7vs8wHwYDVR0jBBgwFoAUydQV9dKugrJD19vvgST0UYt7vs8wDwYDVR0TAQH/BAUwAwEB/zANBgkqhkiG9w0BAQsFAANBADaGHj3Pdn6FjhO1L/LCikFF78xT7e5JswuxeBbaqEFNSpZsL1uBXONn9K1PTrCAP42NJOfrSWAcTZeUObJ25mI=";
        /// <summary>The service provider's own certificate and key (PKCS#12, password "x"), which signs its requests.</summary>
        private const string ProviderPfx = "MIIESQIBAzCCBA8GCSqGSIb3DQEHAaCCBAAEggP8MIID+DCCAhcGCSqGSIb3DQEHBqCCAggwggIEAgEAMIIB/QYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQMwDgQI4jZ3vDIOVZ0CAggAgIIB0Le1rk+TWVMOfngzSfTgbNJhTHPaXx9Fkb7A3r/lnpNlcG+Bw9axHla9OL8xVP6UEPWhcukNJAEAGazRnyP1Z4EOUOyZhLPHctpO4dZgHrxBSwiwTnTOWatvlF/tp53M+L/C67Iq7xZvMOraXKBt1Z2z1PdqlB0HmzeLA2z9SaCe1rdw2mrF/TjqcF33Db1c2rCwKvTYrNGjN09thLFSK9YkBJctRIRt2kpFDf84BHg/nlJWyEKql/4lOBm24c8e5sL2sDXzaV8jKJPVnKCQv16vxT+YBgFQMQhskn0cM8BQWDXtA/DFXEEQqm1Y2musB/DEU7oVal2P6UVNw9Ls4Qmk9EZX9wbxPVEUBrKyl29ttWxLi76w4Dr1LmiYshfzkMoU13lC+ZXcfY/DMpMl/hV/7cwKlz6XWbrBr10F1104miM6MOxvsQqjAEikuknxVbARnacq28Xav1YU6IOpwto+0NcJ4YaEmD9KDSucMpZ3isu3kBmQTU/7Igke5rgHHLa4sMsbofoCzPcWLDZm84dHz4dchCD9baDsVbyOXvoc79Hfq5CwP3SDmLU/my7vCeGLKxfdLTc1hOkxYklq8fQT+bBzERA4pr5suobuBvpbMIIB2QYJKoZIhvcNAQcBoIIBygSCAcYwggHCMIIBvgYLKoZIhvcNAQwKAQKgggGGMIIBgjAcBgoqhkiG9w0BDAEDMA4ECOb+irDCOE8aAgIIAASCAWCHGW762Z1rF2GnkZ70DJlMFKsuNvuZ2D0cpMZDocjFQSdooASRZq/fICeMqeJwyHHgX57RDGAHFu6jYPXrME5ULAy3O5rcWSawlnf3X6+QLg8X6aya8TVX4AjyuDX6D7raaIYtpHdtL3tIb/r9VKafXDW68mtbK+HbrQNgeMTqiOkxIrmrYfsWnaftLCjCbOLpK/dWPqLahLZj3QnAcXxDbokLg+2tCmzwfOK9cfvMPNlS475J+11wpbWfGtwhaXs1etA5BCUQ2JYI5YoTbnMk+tI+b9puBwYgLNiY7bEw1Jid/BGYP3uIKAEEg0A2WG/AZTG9EJKeStMra7YqMxjzQuR47noRB70MITOCT5TUeC/cESBSixloORyyi7ppWWih01trFY4zEVAV+wxSGd2ZuMIUzgUbAbQWL9/6Ojmfady0N+FG+QzcrKLrugrQXl+HWp7AMeCSHef5BsYzFqxJMSUwIwYJKoZIhvcNAQkVMRYEFF2pDFJUMRmwzgfflwjaIpY6qwCdMDEwITAJBgUrDgMCGgUABBS/tONUkxWR3BSHpVkEFeBDdPwjrAQIfKITfqS0QOECAggA";
        /// <summary>
        /// Log in the working directory that the validator appends to; IsValid takes its length
        /// before a call as the start of that call's lines.
        /// </summary>
        private static readonly string Log = Path.Combine(Environment.CurrentDirectory, "WebSSO.log");

        /// <summary>
        /// xunit builds the class anew for each test, so OAMMetaData.xml is rewritten before every
        /// test and the validator always finds this certificate as the signing key.
        /// </summary>
        public WebSSOTests(BackEndFixture b)
        {
            File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "OAMMetaData.xml"),
                "<md:EntityDescriptor xmlns:md=\"urn:oasis:names:tc:SAML:2.0:metadata\" xmlns:ds=\"http://www.w3.org/2000/09/xmldsig#\"><md:IDPSSODescriptor><md:KeyDescriptor use=\"signing\">"
                + "<ds:KeyInfo><ds:X509Data><ds:X509Certificate>" + IdpCertificate + "</ds:X509Certificate></ds:X509Data></ds:KeyInfo></md:KeyDescriptor></md:IDPSSODescriptor></md:EntityDescriptor>");
        }

        /// <summary>
        /// Minimal response whose ids are r1 for the response, i1 for the issuer and a1 for the
        /// assertion, so Signed can reference any of them. The status is appended to the SAML
        /// status prefix, so "Requester" gives urn:oasis:names:tc:SAML:2.0:status:Requester.
        /// NotOnOrAfter defaults to a far-future time, and only the expired test passes a past one.
        /// </summary>
        private static string Response(string status = "Success", string notOnOrAfter = "2999-01-01T00:00:00Z") =>
            "<samlp:Response xmlns:samlp=\"urn:oasis:names:tc:SAML:2.0:protocol\" xmlns:saml=\"urn:oasis:names:tc:SAML:2.0:assertion\" ID=\"r1\"><saml:Issuer ID=\"i1\">idp</saml:Issuer>"
            + "<samlp:Status><samlp:StatusCode Value=\"urn:oasis:names:tc:SAML:2.0:status:" + status + "\"/></samlp:Status><saml:Assertion ID=\"a1\"><saml:Subject><saml:NameID>alice</saml:NameID>"
            + "<saml:SubjectConfirmation><saml:SubjectConfirmationData NotOnOrAfter=\"" + notOnOrAfter + "\"/></saml:SubjectConfirmation></saml:Subject></saml:Assertion></samlp:Response>";

        /// <summary>The response signed, by a key of the test's own, over the element of the id.</summary>
        private static string Signed(string xml, string id)
        {
            // PreserveWhitespace keeps the loaded text unchanged, so the digest matches what the
            // validator recomputes over the same bytes.
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(xml);
            // A new 1024-bit RSA key on every call, unrelated to the metadata certificate.
            var signed = new SignedXml(doc) { SigningKey = new RSACryptoServiceProvider(1024) };
            // "#" plus id refers to the element whose ID attribute equals id: a1 signs the
            // assertion, while i1 signs only the issuer.
            var reference = new Reference("#" + id);
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signed.AddReference(reference);
            signed.ComputeSignature();
            // The signature is imported and appended as the last child of the response root,
            // outside the referenced element.
            doc.DocumentElement.AppendChild(doc.ImportNode(signed.GetXml(), true));
            return doc.OuterXml;
        }

        /// <summary>
        /// The validator takes the response as base64 of its UTF-8 bytes, with "test" as its second
        /// argument.
        /// </summary>
        private static SAMLResponseValidator Validator(string xml) => new SAMLResponseValidator(Convert.ToBase64String(Encoding.UTF8.GetBytes(xml)), "test");

        /// <summary>IsValid, and what it logged of each check.</summary>
        private static (bool, string) IsValid(string xml)
        {
            // Log length before the call, or 0 when no log exists yet; the substring from this
            // offset holds only this call's lines, and the int cast limits the offset to the int
            // range.
            long start = File.Exists(Log) ? new FileInfo(Log).Length : 0;
            bool valid = Validator(xml).IsValid();
            return (valid, File.ReadAllText(Log).Substring((int)start));
        }

        [Fact]
        public void IsValid_RefusesAResponseWithoutSignature()
        {
            // An unsigned response: the validator logs that it found zero signature nodes and
            // refuses it.
            var (valid, log) = IsValid(Response());

            Assert.False(valid);
            Assert.Contains("Signature node count ::  0", log);
        }

        [Fact]
        public void IsValid_RefusesASignatureByAKeyThatTheMetadataDoesNotHold()
        {
            // Signed over the assertion, so the reference digest checks out and the metadata
            // certificate is found, but the signature fails against that certificate; the
            // far-future NotOnOrAfter is logged as not expired.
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
            // Signing only the issuer i1 makes the reference check fail, and the past NotOnOrAfter
            // is logged as expired; both appear in one call's log.
            var (valid, log) = IsValid(Signed(Response(notOnOrAfter: "2000-01-01T00:00:00Z"), "i1"));

            Assert.False(valid);
            Assert.Contains("Signature reference :: Is Valid ::  FALSE", log);
            Assert.Contains("Expired ::  TRUE", log);
        }

        [Fact]
        public void GetNameID_AnswersTheSubjectOnSuccessOnly_AndOpensNoEncryptedAssertionWithoutTheStoreKey()
        {
            // GetNameID reads the NameID of an unsigned response; a non-Success status such as
            // Requester yields an empty string.
            Assert.Equal("alice", Validator(Response()).GetNameID());
            Assert.Equal("", Validator(Response("Requester")).GetNameID());

            // Inserts an empty EncryptedAssertion ahead of the plain assertion; the call is then
            // expected to throw NullReferenceException rather than return alice.
            string encrypted = Response().Replace("<saml:Assertion ID=\"a1\">", "<saml:EncryptedAssertion><xenc:EncryptedData xmlns:xenc=\"http://www.w3.org/2001/04/xmlenc#\"/></saml:EncryptedAssertion><saml:Assertion ID=\"a1\">");
            Assert.Throws<NullReferenceException>(() => Validator(encrypted).GetNameID());
        }

        [Fact]
        public void WebSSO_ReadsTheAssertionIdAndTheNameIdOnSuccessOnly()
        {
            // WebSSO's readers take the response text directly, not its base64.
            var sso = new WebSSO();

            Assert.Equal("a1", sso.GetIDFromResponse(Response()));
            Assert.Equal("alice", sso.GetValuesFromXML(Response()));
            Assert.Equal("", sso.GetValuesFromXML(Response("AuthnFailed")));
            // The lookup by this subject answers null in the test environment.
            Assert.Null(sso.GetCertificateFromStoreBySubject("CN=PelroRio WebSSO"));
        }

        [Fact]
        public void SignTheXMLEnvelopedSHA2WithPrefix_SignsTheRequestSoThatItsCertificateVerifiesIt()
        {
            var sso = new WebSSO();
            // Loads the embedded PKCS#12 together with its private key; RawData later supplies the
            // public certificate that verifies the signature.
            var provider = new X509Certificate2(Convert.FromBase64String(ProviderPfx), "x");
            string request = "<samlp:AuthnRequest xmlns:samlp=\"urn:oasis:names:tc:SAML:2.0:protocol\" xmlns:saml=\"urn:oasis:names:tc:SAML:2.0:assertion\" ID=\"q1\"><saml:Issuer>sp</saml:Issuer></samlp:AuthnRequest>";

            // Signs over the element with ID q1 and writes the signature elements with the ds
            // prefix.
            string signed = sso.SignTheXMLEnvelopedSHA2WithPrefix(request, provider, "q1", "ds");

            Assert.Contains("<ds:SignatureValue>", signed);
            Assert.Contains("<ds:Reference URI=\"#q1\">", signed);
            string certificate = Convert.ToBase64String(provider.RawData);
            // Verification passes on the signed text and fails once the issuer text changes from
            // sp to other, because the digest covers that text.
            Assert.True(sso.VerifySAMLRequest(certificate, signed));
            Assert.False(sso.VerifySAMLRequest(certificate, signed.Replace(">sp<", ">other<")));
        }

        [Fact]
        public void UtilClasses_DeflatesTheRequestAndDecodesItBack()
        {
            string request = Response();
            // The request is deflated before base64, so the result differs from plain base64 of
            // its UTF-8 bytes.
            string encoded = UtilClasses.EncodeSamlAuthnRequest(request);

            Assert.NotEqual(Convert.ToBase64String(Encoding.UTF8.GetBytes(request)), encoded);
            // Decoding takes the URL-encoded form, as a query string would carry it, and inflates
            // back to the same text.
            Assert.Equal(request, UtilClasses.DecodeSamlAuthnRequest(HttpUtility.UrlEncode(encoded)));
        }
    }
}
