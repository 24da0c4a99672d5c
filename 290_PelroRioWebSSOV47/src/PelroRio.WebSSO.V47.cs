/*
 * Builds, signs and encodes SAML 2.0 authentication requests, and reads and checks signed SAML
 * responses, with nearly all settings taken from appSettings. PrepareAuthNRequest loads an XML
 * template from the site root and fills its attributes from config and a caller-supplied ID. It
 * then finds a signing certificate in the local machine store and passes the XML to one of the two
 * SHA2 signing methods, chosen by whether a signature prefix is configured, before handing the
 * result to UtilClasses.EncodeSamlAuthnRequest. For responses, GetIDFromResponse and
 * GetValuesFromXML read the assertion ID and subject NameID, while VerifySAMLAssertion,
 * VerifyXmlFile and VerifySAMLRequest check XML signatures. Most steps write through LogMessage,
 * which appends to one file under a shared static lock.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Web;
using System.Xml;
using System.Xml.Linq;
using System.Text;
using PelroRio.WebSSO;
using System.Security.Principal;

namespace PelroRio.WebSSO.V47
{
    /// <summary>
    /// Implements IWebSSO with no instance fields, so each method depends only on its arguments,
    /// the app configuration, the certificate store and the log file.
    /// </summary>
    public class WebSSO : IWebSSO
    {
        /// <summary>
        /// Static so that every instance shares it, which serializes writes to the same log file
        /// from concurrent requests inside this process.
        /// </summary>
        private static readonly object logFileLock = new object();
        /// <summary>
        /// Returns a new random GUID in the default hyphenated 36-character form, suitable as the
        /// uniqueID passed to PrepareAuthNRequest.
        /// </summary>
        public string CreateUniqueGUID()
        {
            return Guid.NewGuid().ToString();
        }
        /// <summary>
        /// Fills the template, signs it and returns the encoded request; any failure is logged with
        /// its full text and rethrown, so a caller never receives a partial request.
        /// </summary>
        public string PrepareAuthNRequest(string uniqueID)
        {
            try
            {
                // Resolves the template against the web application root, so this method only
                // works during an ASP.NET request where HttpContext.Current is set.
                string path = HttpContext.Current.Server.MapPath("~/AuthNRequest.xml");
                string windowsName = WindowsIdentity.GetCurrent().Name;
                // Each appSettings lookup here ends in ToString, so a missing key raises a
                // NullReferenceException that the catch block logs and rethrows.
                string AssertionConsumerServiceURL = ConfigurationManager.AppSettings["AssertionConsumerServiceURL"].ToString();
                string DestinationURL = ConfigurationManager.AppSettings["DestinationURL"].ToString();
                // The request ID is the Base64 of the uniqueID's bytes in the system default
                // encoding; a 36-character ASCII GUID gives 36 bytes, which are 12 three-byte
                // groups and so exactly 48 Base64 characters with no padding.
                string base64bytes = Convert.ToBase64String(Encoding.Default.GetBytes(uniqueID));
                string issuer = ConfigurationManager.AppSettings["Issuer"].ToString();
                // Formats the current UTC time as year-month-day, a literal T,
                // hours:minutes:seconds.milliseconds and a literal Z, with the quoted separators
                // kept culture-independent.
                string issueInstanceDate = DateTime.UtcNow.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'");
                // subjectValue is the certificate subject text that
                // GetCertificateFromStoreBySubject compares against, ignoring spaces.
                string subjectValue = ConfigurationManager.AppSettings["subjectValue"].ToString();
                string AuthnContextClassRef = ConfigurationManager.AppSettings["AuthnContextClassRef"].ToString();
                string ProtocolBinding = ConfigurationManager.AppSettings["ProtocolBinding"].ToString();
                string NameIDPolicy = ConfigurationManager.AppSettings["NameIDPolicy"].ToString();
                string Comparison = ConfigurationManager.AppSettings["Comparison"].ToString();
                // The template must already contain every attribute and element selected below; if
                // one is absent SelectSingleNode returns null and the assignment throws.
                XmlDocument xmlDOC = new XmlDocument();
                xmlDOC.Load(path);
                XNamespace xns = "urn:oasis:names:tc:SAML:2.0:protocol";
                XNamespace xns1 = "urn:oasis:names:tc:SAML:2.0:assertion";
                // The XPath expressions use the prefixes registered here, so the template may use
                // any prefixes as long as its namespace URIs match.
                XmlNamespaceManager xMan = new XmlNamespaceManager(xmlDOC.NameTable);
                xMan.AddNamespace("samlp", "urn:oasis:names:tc:SAML:2.0:protocol");
                xMan.AddNamespace("saml", "urn:oasis:names:tc:SAML:2.0:assertion");
                // The prefix signing path builds its reference URI as "#" plus this same Base64
                // value, so the ID written here and the id passed to the signer must stay
                // identical.
                xmlDOC.SelectSingleNode("/samlp:AuthnRequest/@ID", xMan).Value = base64bytes;
                xmlDOC.SelectSingleNode("/samlp:AuthnRequest/@IssueInstant", xMan).Value = issueInstanceDate;
                xmlDOC.SelectSingleNode("/samlp:AuthnRequest/@Destination", xMan).Value = DestinationURL;
                xmlDOC.SelectSingleNode("/samlp:AuthnRequest/@ProtocolBinding", xMan).Value = ProtocolBinding;
                xmlDOC.SelectSingleNode("/samlp:AuthnRequest/@AssertionConsumerServiceURL", xMan).Value = AssertionConsumerServiceURL;
                xmlDOC.SelectSingleNode("/samlp:AuthnRequest/saml:Issuer", xMan).InnerText = issuer;
                xmlDOC.SelectSingleNode("/samlp:AuthnRequest/samlp:NameIDPolicy/@Format", xMan).Value = NameIDPolicy;
                string xmlDOCContent = string.Empty;
                // InnerXml serializes the filled template, including any XML declaration it had;
                // each signing method reparses this string into its own document.
                xmlDOCContent = xmlDOC.InnerXml;
                LogMessage("In PrepareAuthNRequest", "SamlReq: ", xmlDOCContent.ToString());
                // The certificate is looked up only after the XML is built; a null result aborts
                // with an exception before any signing is attempted.
                X509Certificate2 certificate = GetCertificateFromStoreBySubject(subjectValue);
                if (certificate == null)
                {
                    throw new Exception("Certificate is not found.");
                }
                string encodedSignedAuthnReq = string.Empty;
                // A non-blank prefix selects the CustomSignedXml path, which applies the prefix
                // during signing; a blank value uses the plain SHA2 path. If the key is missing,
                // the value is null and the Trim call throws.
                string WebSSO_SAMLRequest_SignaturePrefix = System.Configuration.ConfigurationManager.AppSettings["WebSSO_SAMLRequest_SignaturePrefix"];
                if (WebSSO_SAMLRequest_SignaturePrefix.Trim().Length > 0)
                {
                    encodedSignedAuthnReq = SignTheXMLEnvelopedSHA2WithPrefix(xmlDOCContent, certificate, base64bytes, WebSSO_SAMLRequest_SignaturePrefix);
                }
                else
                {
                    encodedSignedAuthnReq = SignTheXMLEnvelopedSHA2(xmlDOCContent, certificate, base64bytes);

                }
                // The signed XML text is handed to UtilClasses.EncodeSamlAuthnRequest, and its
                // result is what the caller receives; the signed XML before encoding is logged on
                // the next line.
                string encodedmessage = UtilClasses.EncodeSamlAuthnRequest(encodedSignedAuthnReq);
                LogMessage("In PrepareAuthNRequest", "SamlReq: ", encodedSignedAuthnReq);
                return encodedmessage;
            }
            catch (Exception ex)
            {
                // Logs the whole exception, then rethrows it; because this uses throw ex, the
                // stack trace restarts at this method.
                LogMessage("In PrepareAuthNRequest", "", ex.ToString());
                throw (ex);
            }
            finally
            {

            }
        }
        /// <summary>
        /// Searches the LocalMachine personal store and returns the first certificate, in store
        /// order, whose Subject equals the argument once all spaces are removed from both. For
        /// example, "CN=app, O=Org" matches "CN=app,O=Org". The comparison is case-sensitive and
        /// returns null when nothing matches. Reading the machine store needs suitable permissions
        /// for the process identity.
        /// </summary>
        public X509Certificate2 GetCertificateFromStoreBySubject(string subject)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            try
            {
                if (store == null)
                {
                    LogMessage("In GetCertificateFromStoreBySubject", "START Step2: store object is null  ", "");
                }
                if (store == null)
                {
                    return null;
                }

                // Opened read-only; the finally block closes the store on every exit, including
                // the early return of a match from inside the loop.
                store.Open(OpenFlags.ReadOnly);
                
                foreach (X509Certificate2 cert in store.Certificates)
                {
                    // A null subject throws here, and the exception is logged with its stack trace
                    // and rethrown.
                    if (cert.Subject.Replace(" ", "") == (subject.Replace(" ", "")))
                    {
                        return cert;
                    }

                }
                store.Close();
                return null;
            }
            catch (Exception ex)
            {

                // Only the stack trace is written, not the exception message or type.
                LogMessage("In GetCertificateFromStoreBySubject", "Exception:", ex.StackTrace.ToString());
                throw (ex);
            }
            finally
            {
                store.Close();
            }
        }
        /// <summary>
        /// Signs using the element whose ID attribute equals id, applies only the enveloped
        /// transform, and appends the Signature as the last child of the root. It returns null when
        /// the certificate has no private key. The cast of PrivateKey to RSACryptoServiceProvider
        /// requires a CSP-backed RSA key; any other key type makes the cast throw.
        /// </summary>
        public string SignTheXMLEnveloped(string SamlReq, X509Certificate2 cert, string id)
        {
            XmlDocument xmlDoc = null;
            Reference reference = null;
            try
            {
                xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(SamlReq);
                XNamespace xns = "urn:oasis:names:tc:SAML:2.0:protocol";
                XNamespace xns1 = "urn:oasis:names:tc:SAML:2.0:assertion";
                XmlNamespaceManager xMan = new XmlNamespaceManager(xmlDoc.NameTable);
                xMan.AddNamespace("samlp", "urn:oasis:names:tc:SAML:2.0:protocol");
                xMan.AddNamespace("saml", "urn:oasis:names:tc:SAML:2.0:assertion");
                xMan.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");
                XmlNode authNode = xmlDoc.DocumentElement.SelectSingleNode("/samlp:AuthnRequest", xMan);
                SignedXml signedXml = new SignedXml(xmlDoc);
                KeyInfo keyInfo = new KeyInfo();
                if (cert.HasPrivateKey)
                {
                    signedXml.SigningKey = cert.PrivateKey;
                    reference = new Reference();
                    // SignedXml resolves "#id" by searching for an element with a matching Id, ID
                    // or id attribute, so the root's ID must equal id for the digest to cover the
                    // request.
                    reference.Uri = "#" + id;
                    XmlDsigEnvelopedSignatureTransform env = new XmlDsigEnvelopedSignatureTransform();
                    reference.AddTransform(env);
                    signedXml.AddReference(reference);
                    keyInfo.AddClause(new RSAKeyValue((RSACryptoServiceProvider)cert.PrivateKey));
                    signedXml.ComputeSignature();

                    XmlElement xmlDigitalSignature = signedXml.GetXml();

                    // GetXml returns an element that ImportNode copies into xmlDoc so it can be
                    // appended after the existing children of the root.
                    xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(xmlDigitalSignature, true));
                    // Dropping the XML declaration makes the returned InnerXml start directly with
                    // the root element.
                    if (xmlDoc.FirstChild is XmlDeclaration)
                    {
                        xmlDoc.RemoveChild(xmlDoc.FirstChild);
                    }
                }
                else
                {
                    return null;
                }
                return xmlDoc.InnerXml;
            }
            catch (Exception ex)
            {
                LogMessage("In SignTheXMLEnveloped", "Exception:", ex.StackTrace.ToString());
                throw (ex);
            }
            finally
            {
                xmlDoc = null;
                reference = null;

            }
        }
        /// <summary>
        /// Signs the whole document using a reference with an empty URI, the enveloped transform
        /// followed by exclusive canonicalization, optional X509 KeyInfo, and signature and
        /// canonicalization methods that can be overridden in config. It then renames the
        /// Signature's prefixes if configured and writes the result into a placeholder element or
        /// appends it to the root. Returns null when the certificate has no private key. The id
        /// parameter plays no part in the reference.
        /// </summary>
        public string SignTheXMLEnvelopedSHA2(string SamlReq, X509Certificate2 cert, string id)
        {
            // Starts as "N" but is replaced by the config value; if that key is missing, ToString
            // throws before any XML is parsed.
            string WebSSO_SAMLRequestMustHaveXMLDeclaration = "N";
            try
            {
                LogMessage("In SignTheXMLEnvelopedSHA2", "BEGIN ", "");
                WebSSO_SAMLRequestMustHaveXMLDeclaration = ConfigurationManager.AppSettings["WebSSO_SAMLRequestMustHaveXMLDeclaration"].ToString();
                LogMessage("In WebSSO_SAMLRequestMustHaveXMLDeclaration value ", "BEGIN ", WebSSO_SAMLRequestMustHaveXMLDeclaration);

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(SamlReq);
                XNamespace xns = "urn:oasis:names:tc:SAML:2.0:protocol";
                XNamespace xns1 = "urn:oasis:names:tc:SAML:2.0:assertion";
                XmlNamespaceManager xMan = new XmlNamespaceManager(xmlDoc.NameTable);
                xMan.AddNamespace("samlp", "urn:oasis:names:tc:SAML:2.0:protocol");
                xMan.AddNamespace("saml", "urn:oasis:names:tc:SAML:2.0:assertion");
                xMan.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");
                XmlDocument workingCopySAMLDoc = null;
                string WebSSO_SAMLRequest_SignaturePlaceHolderTag = System.Configuration.ConfigurationManager.AppSettings["WebSSO_SAMLRequest_SignaturePlaceHolderTag"];
                if (WebSSO_SAMLRequest_SignaturePlaceHolderTag.Trim().Length <= 0)
                {
                    // A blank setting falls back to this XPath. Its unprefixed Signature step
                    // matches only a Signature element in no namespace, directly under the
                    // AuthnRequest root.
                    WebSSO_SAMLRequest_SignaturePlaceHolderTag = "/samlp:AuthnRequest/Signature";
                }

                if (xmlDoc.SelectSingleNode(WebSSO_SAMLRequest_SignaturePlaceHolderTag, xMan) != null)
                {
                    // When the placeholder exists, the digest is computed over a copy without it.
                    // The returned document keeps the placeholder and receives the signature's
                    // children, so the signed content and the emitted content differ by that
                    // element.
                    workingCopySAMLDoc = GetWorkingCopySAMLDocument(SamlReq, WebSSO_SAMLRequest_SignaturePlaceHolderTag, xMan);
                }
                XmlNode authNode = xmlDoc.DocumentElement.SelectSingleNode("/samlp:AuthnRequest", xMan);
                SignedXml signedXml = null;
                if (workingCopySAMLDoc != null)
                {
                    signedXml = new SignedXml(workingCopySAMLDoc);
                }
                else
                {
                    signedXml = new SignedXml(xmlDoc);
                }
                LogMessage("In SignTheXMLEnvelopedSHA2 signedXml", "BEGIN ", signedXml.ToString());
                if (cert.HasPrivateKey)
                {
                    LogMessage("In SignTheXMLEnvelopedSHA2", "YES: cert has private key ", "");
                    LogMessage("In SignTheXMLEnvelopedSHA2", "cert details:", cert.ToString());

                    // GetRSAPrivateKey returns the certificate's RSA private key whether it is
                    // CSP- or CNG-backed, unlike the cast used in SignTheXMLEnveloped.
                    signedXml.SigningKey = cert.GetRSAPrivateKey();
                    LogMessage("In SignTheXMLEnvelopedSHA2", "YES: signedXml.SigningKey ", signedXml.SigningKey.ToString());
                    Reference reference = new Reference();
                    // An empty URI references the entire document that the SignedXml was built on,
                    // which is the working copy when a placeholder was found.
                    reference.Uri = "";

                    XmlDsigEnvelopedSignatureTransform xmlDsigEnvelopedSignatureTransform = new XmlDsigEnvelopedSignatureTransform();
                    // The enveloped transform runs first, removing the enclosing signature, and
                    // exclusive canonicalization then produces the bytes that are digested;
                    // changing this order changes the digest.
                    reference.AddTransform(xmlDsigEnvelopedSignatureTransform);
                    XmlDsigExcC14NTransform xmlDsignExcC14NTransform = new XmlDsigExcC14NTransform();
                    reference.AddTransform(xmlDsignExcC14NTransform);
                    signedXml.AddReference(reference);
                    string WebSSO_AddkeyInfoYN = System.Configuration.ConfigurationManager.AppSettings["WebSSO_SAMLRequest_AddkeyInfoYN"].ToString();
                    LogMessage("In SignTheXMLEnvelopedSHA2 WebSSO_AddkeyInfoYN value ", "BEGIN ", WebSSO_AddkeyInfoYN);
                    // Any value whose first non-space character is Y or y, such as "yes" or " Y",
                    // adds a KeyInfo carrying the certificate as X509Data; other values omit
                    // KeyInfo.
                    if ((WebSSO_AddkeyInfoYN.Trim().ToUpper()).StartsWith("Y") == true)
                    {
                        KeyInfo keyInfo = new KeyInfo();
                        KeyInfoX509Data keyInfoData = new KeyInfoX509Data(cert);
                        keyInfo.AddClause(keyInfoData);
                        signedXml.KeyInfo = keyInfo;
                        LogMessage("In SignTheXMLEnvelopedSHA2 signedXml.KeyInfo", "BEGIN ", signedXml.KeyInfo.ToString());
                    }
                    string WebSSO_SignedInfoSignatureMethod = System.Configuration.ConfigurationManager.AppSettings["WebSSO_SAMLRequest_SignedInfoSignatureMethod"];
                    // A blank setting keeps the library's default signature method; a non-blank
                    // value is used as the algorithm URI without further checks.
                    if (WebSSO_SignedInfoSignatureMethod.Trim().Length > 0)
                    {
                        signedXml.SignedInfo.SignatureMethod = WebSSO_SignedInfoSignatureMethod;
                    }

                    string WebSSO_CanonicalizationMethod = System.Configuration.ConfigurationManager.AppSettings["WebSSO_SAMLRequest_CanonicalizationMethod"];
                    // A configured canonicalization URI is applied only if
                    // SafeCanonicalizationMethods lists it; otherwise the default stays in place
                    // without any message.
                    if (WebSSO_CanonicalizationMethod.Trim().Length > 0 && signedXml.SafeCanonicalizationMethods.Contains(WebSSO_CanonicalizationMethod))
                    {

                        signedXml.SignedInfo.CanonicalizationMethod = WebSSO_CanonicalizationMethod;
                    }
                    // Must run after every SignedInfo setting above, because the SignedInfo is
                    // canonicalized and signed here and later changes are not covered.
                    signedXml.ComputeSignature();

                    XmlElement xmlDigitalSignature = signedXml.GetXml();
                    string WebSSO_SAMLRequest_SignaturePrefix = System.Configuration.ConfigurationManager.AppSettings["WebSSO_SAMLRequest_SignaturePrefix"];
                    if (WebSSO_SAMLRequest_SignaturePrefix.Trim().Length > 0)
                    {
                        // Sets the prefix recursively on the generated Signature element after the
                        // signature value already exists; the WithPrefix variant passes the prefix
                        // into the computation instead.
                        SetPrefixToAllNode(xmlDigitalSignature, WebSSO_SAMLRequest_SignaturePrefix);
                    }
                    LogMessage("In SignTheXMLEnvelopedSHA2 xmlDigitalSignature", "BEGIN ", xmlDigitalSignature.InnerXml.ToString());
                    // The placeholder is looked up in the original document, which still contains
                    // it, rather than in the working copy.
                    XmlNode SignatureNode = xmlDoc.SelectSingleNode(WebSSO_SAMLRequest_SignaturePlaceHolderTag, xMan);
                    if (SignatureNode == null)
                    {
                        xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(xmlDigitalSignature, true));
                    }
                    else
                    {
                        // Only the children are copied, so the placeholder keeps its own name,
                        // namespace and attributes and receives SignedInfo, SignatureValue and any
                        // KeyInfo.
                        SignatureNode.InnerXml = xmlDigitalSignature.InnerXml;
                    }
                    LogMessage("In SignTheXMLEnvelopedSHA2 xmlDigitalSignature", "BEGIN ", SignatureNode != null ? SignatureNode.InnerXml.ToString() : xmlDigitalSignature.InnerXml.ToString());
                    // Only the exact word YES, ignoring case and surrounding spaces, keeps the
                    // declaration; "Y" or "N" both remove it.
                    if (!(WebSSO_SAMLRequestMustHaveXMLDeclaration.Trim().ToUpper() == "YES"))
                    {
                        if (xmlDoc.FirstChild is XmlDeclaration)
                        {
                            xmlDoc.RemoveChild(xmlDoc.FirstChild);
                        }
                    }
                }
                else
                {
                    return null;
                }
                return xmlDoc.InnerXml;
            }
            catch (Exception ex)
            {
                LogMessage("In SignTheXMLEnvelopedSHA2", "Exception:", ex.StackTrace.ToString());
                throw (ex);
            }

        }

        /// <summary>
        /// Follows the same steps as SignTheXMLEnvelopedSHA2, but uses CustomSignedXml and passes
        /// the prefix to its ComputeSignature and GetXml overloads. Its reference is "#" plus id,
        /// so only the element with that ID is digested. The Signature is not renamed afterwards.
        /// </summary>
        public string SignTheXMLEnvelopedSHA2WithPrefix(string SamlReq, X509Certificate2 cert, string id, string prefix)
        {
            string WebSSO_SAMLRequestMustHaveXMLDeclaration = "N";
            try
            {
                // Logs under the SHA2 method's labels, so log entries from both signing paths read
                // the same.
                LogMessage("In SignTheXMLEnvelopedSHA2", "BEGIN ", "");
                WebSSO_SAMLRequestMustHaveXMLDeclaration = ConfigurationManager.AppSettings["WebSSO_SAMLRequestMustHaveXMLDeclaration"].ToString();
                LogMessage("In WebSSO_SAMLRequestMustHaveXMLDeclaration value ", "BEGIN ", WebSSO_SAMLRequestMustHaveXMLDeclaration);
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(SamlReq);
                XNamespace xns = "urn:oasis:names:tc:SAML:2.0:protocol";
                XNamespace xns1 = "urn:oasis:names:tc:SAML:2.0:assertion";
                XmlNamespaceManager xMan = new XmlNamespaceManager(xmlDoc.NameTable);
                xMan.AddNamespace("samlp", "urn:oasis:names:tc:SAML:2.0:protocol");
                xMan.AddNamespace("saml", "urn:oasis:names:tc:SAML:2.0:assertion");
                xMan.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");
                XmlDocument workingCopySAMLDoc = null;
                string WebSSO_SAMLRequest_SignaturePlaceHolderTag = System.Configuration.ConfigurationManager.AppSettings["WebSSO_SAMLRequest_SignaturePlaceHolderTag"];
                if (WebSSO_SAMLRequest_SignaturePlaceHolderTag.Trim().Length <= 0)
                {
                    WebSSO_SAMLRequest_SignaturePlaceHolderTag = "/samlp:AuthnRequest/Signature";
                }

                if (xmlDoc.SelectSingleNode(WebSSO_SAMLRequest_SignaturePlaceHolderTag, xMan) != null)
                {
                    // As in the SHA2 path, the placeholder is removed from the copy that is signed
                    // and kept in the document that is returned.
                    workingCopySAMLDoc = GetWorkingCopySAMLDocument(SamlReq, WebSSO_SAMLRequest_SignaturePlaceHolderTag, xMan);
                }

                XmlNode authNode = xmlDoc.DocumentElement.SelectSingleNode("/samlp:AuthnRequest", xMan);
                CustomSignedXml signedXml = null;

                if (workingCopySAMLDoc != null)
                {
                    signedXml = new CustomSignedXml(workingCopySAMLDoc);
                }
                else
                {
                    signedXml = new CustomSignedXml(xmlDoc);
                }

                LogMessage("In SignTheXMLEnvelopedSHA2 signedXml", "BEGIN ", signedXml.ToString());
                if (cert.HasPrivateKey)
                {
                    LogMessage("In SignTheXMLEnvelopedSHA2", "YES: cert has private key ", "");
                    LogMessage("In SignTheXMLEnvelopedSHA2", "cert details:", cert.ToString());
                    signedXml.SigningKey = cert.GetRSAPrivateKey();
                    LogMessage("In SignTheXMLEnvelopedSHA2", "YES: signedXml.SigningKey ", signedXml.SigningKey.ToString());
                    Reference reference = new Reference();
                    // id must match the ID attribute that PrepareAuthNRequest wrote into the
                    // template, or reference resolution finds no element.
                    reference.Uri = "#" + id;

                    XmlDsigEnvelopedSignatureTransform xmlDsigEnvelopedSignatureTransform = new XmlDsigEnvelopedSignatureTransform();
                    reference.AddTransform(xmlDsigEnvelopedSignatureTransform);
                    XmlDsigExcC14NTransform xmlDsignExcC14NTransform = new XmlDsigExcC14NTransform();
                    reference.AddTransform(xmlDsignExcC14NTransform);
                    signedXml.AddReference(reference);
                    string WebSSO_AddkeyInfoYN = System.Configuration.ConfigurationManager.AppSettings["WebSSO_SAMLRequest_AddkeyInfoYN"].ToString();
                    LogMessage("In SignTheXMLEnvelopedSHA2 WebSSO_AddkeyInfoYN value ", "BEGIN ", WebSSO_AddkeyInfoYN);
                    if ((WebSSO_AddkeyInfoYN.Trim().ToUpper()).StartsWith("Y") == true)
                    {
                        KeyInfo keyInfo = new KeyInfo();
                        KeyInfoX509Data keyInfoData = new KeyInfoX509Data(cert);
                        keyInfo.AddClause(keyInfoData);
                        signedXml.KeyInfo = keyInfo;
                        LogMessage("In SignTheXMLEnvelopedSHA2 signedXml.KeyInfo", "BEGIN ", signedXml.KeyInfo.ToString());
                    }
                    string WebSSO_SignedInfoSignatureMethod = System.Configuration.ConfigurationManager.AppSettings["WebSSO_SAMLRequest_SignedInfoSignatureMethod"];
                    if (WebSSO_SignedInfoSignatureMethod.Trim().Length > 0)
                    {
                        signedXml.SignedInfo.SignatureMethod = WebSSO_SignedInfoSignatureMethod;
                    }

                    string WebSSO_CanonicalizationMethod = System.Configuration.ConfigurationManager.AppSettings["WebSSO_SAMLRequest_CanonicalizationMethod"];
                    if (WebSSO_CanonicalizationMethod.Trim().Length > 0 && signedXml.SafeCanonicalizationMethods.Contains(WebSSO_CanonicalizationMethod))
                    {

                        signedXml.SignedInfo.CanonicalizationMethod = WebSSO_CanonicalizationMethod;

                    }
                    // The prefix is passed to both calls so that the signed SignedInfo and the
                    // returned element are built with the same prefix.
                    signedXml.ComputeSignature(prefix);
                    XmlElement xmlDigitalSignature = signedXml.GetXml(prefix);
                    LogMessage("In SignTheXMLEnvelopedSHA2 xmlDigitalSignature", "BEGIN ", xmlDigitalSignature.InnerXml.ToString());
                    XmlNode SignatureNode = xmlDoc.SelectSingleNode(WebSSO_SAMLRequest_SignaturePlaceHolderTag, xMan);
                    if (SignatureNode == null)
                    {
                        xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(xmlDigitalSignature, true));
                    }
                    else
                    {
                        // Copies the prefixed signature's children into the placeholder, leaving
                        // the placeholder element itself unchanged.
                        SignatureNode.InnerXml = xmlDigitalSignature.InnerXml;
                    }
                    LogMessage("In SignTheXMLEnvelopedSHA2 xmlDigitalSignature", "BEGIN ", SignatureNode != null ? SignatureNode.InnerXml.ToString() : xmlDigitalSignature.InnerXml.ToString());
                    // The declaration rule is the same as in the SHA2 path: only YES, in any case,
                    // keeps it.
                    if (!(WebSSO_SAMLRequestMustHaveXMLDeclaration.Trim().ToUpper() == "YES"))
                    {
                        if (xmlDoc.FirstChild is XmlDeclaration)
                        {
                            xmlDoc.RemoveChild(xmlDoc.FirstChild);
                        }
                    }
                }
                else
                {
                    return null;
                }
                return xmlDoc.InnerXml;
            }
            catch (Exception ex)
            {
                LogMessage("In SignTheXMLEnvelopedSHA2", "Exception:", ex.StackTrace.ToString());
                throw (ex);
            }

        }
        /// <summary>
        /// Gives the node and each of its descendants the prefix, depth first; attributes are not
        /// child nodes, so they keep their prefixes.
        /// </summary>
        private void SetPrefixToAllNode(XmlNode xSignatureNode, string prefix)
        {
            xSignatureNode.Prefix = prefix;
            foreach (XmlNode childNode in xSignatureNode)
            {
                SetPrefixToAllNode(childNode, prefix);
            }
        }
        /// <summary>
        /// Parses the template again into a separate document and removes the placeholder from the
        /// AuthnRequest root, leaving the caller's document untouched. RemoveChild only accepts a
        /// direct child of that root, so a deeper placeholder makes it throw.
        /// </summary>
        private XmlDocument GetWorkingCopySAMLDocument(string SAMLRequestTemplateContent, string SignaturePlaceHolderTag, XmlNamespaceManager xMan)
        {
            XmlDocument saml_AuthenticationRequestWorkingCopy = new XmlDocument();
            saml_AuthenticationRequestWorkingCopy.LoadXml(SAMLRequestTemplateContent);

            XmlNode samlHeaderXmlNode = saml_AuthenticationRequestWorkingCopy == null? null: saml_AuthenticationRequestWorkingCopy.SelectSingleNode("/samlp:AuthnRequest", xMan);

            XmlNode samlSignatureNodeXmlNode = saml_AuthenticationRequestWorkingCopy == null ? null : saml_AuthenticationRequestWorkingCopy.SelectSingleNode(SignaturePlaceHolderTag, xMan);

            if (samlHeaderXmlNode != null || samlSignatureNodeXmlNode != null)
            {
                samlHeaderXmlNode.RemoveChild(samlSignatureNodeXmlNode);
            }
            return saml_AuthenticationRequestWorkingCopy;
        }
        /// <summary>
        /// Returns the ID attribute of the Assertion directly under the Response root. If no such
        /// Assertion exists, the null node throws, and the exception is logged and rethrown.
        /// </summary>
        public string GetIDFromResponse(string decodedMessage)
        {
            try
            {

                XmlDocument metadataDoc = new XmlDocument();
                metadataDoc.LoadXml(decodedMessage);
                XNamespace xns = "urn:oasis:names:tc:SAML:2.0:protocol";
                XNamespace xns1 = "urn:oasis:names:tc:SAML:2.0:assertion";
                XmlNamespaceManager xMan = new XmlNamespaceManager(metadataDoc.NameTable);
                xMan.AddNamespace("samlp", "urn:oasis:names:tc:SAML:2.0:protocol");
                xMan.AddNamespace("saml", "urn:oasis:names:tc:SAML:2.0:assertion");
                xMan.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");
                return metadataDoc.SelectSingleNode("/samlp:Response/saml:Assertion/@ID", xMan).Value;
            }
            catch (Exception ex)
            {
                LogMessage("In GetIDFromResponse", "Exception:", ex.StackTrace.ToString());
                throw (ex);
            }


        }
        /// <summary>
        /// Returns the subject NameID text when the top-level StatusCode value ends with
        /// "status:Success", for example urn:oasis:names:tc:SAML:2.0:status:Success. Any other
        /// status returns an empty string. The Assertion ID is looked up first, so a response
        /// without an Assertion throws even when the status is not success.
        /// </summary>
        public string GetValuesFromXML(string decodedMessage)
        {
            try
            {

                XmlDocument metadataDoc = new XmlDocument();
                metadataDoc.LoadXml(decodedMessage);
                XNamespace xns = "urn:oasis:names:tc:SAML:2.0:protocol";
                XNamespace xns1 = "urn:oasis:names:tc:SAML:2.0:assertion";
                XmlNamespaceManager xMan = new XmlNamespaceManager(metadataDoc.NameTable);
                xMan.AddNamespace("samlp", "urn:oasis:names:tc:SAML:2.0:protocol");
                xMan.AddNamespace("saml", "urn:oasis:names:tc:SAML:2.0:assertion");
                xMan.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");
                var StatusCode = metadataDoc.SelectSingleNode("/samlp:Response/samlp:Status/samlp:StatusCode/@Value", xMan);
                var ID = metadataDoc.SelectSingleNode("/samlp:Response/saml:Assertion/@ID", xMan).Value;
                string statusValue = string.Empty;
                // A response with no StatusCode value makes StatusCode null, and this line throws.
                if (StatusCode.Value.EndsWith("status:Success"))
                {
                    statusValue = ("Success").ToUpper();
                }
                else
                {
                    statusValue = ("Denied").ToUpper();

                }
                if (statusValue == "SUCCESS")
                {
                    return metadataDoc.SelectSingleNode("/samlp:Response/saml:Assertion/saml:Subject/saml:NameID", xMan).InnerText;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                LogMessage("In GetValuesFromXML", "Exception:", ex.StackTrace.ToString());
                throw (ex);
            }


        }
        /// <summary>
        /// Verifies the first ds:Signature found in document order, wherever it sits, using the key
        /// its own KeyInfo supplies. Returns false when there is no signature at all; parse and
        /// verification errors are rethrown.
        /// </summary>
        public bool VerifySAMLAssertion(string AuthNResponse)
        {
            XmlDocument doc = null;
            XmlNamespaceManager nsmgr = null;

            try
            {

                doc = new XmlDocument();
                // Preserving whitespace keeps the text as it was signed so canonicalization
                // reproduces the same bytes; a null XmlResolver stops external resources from
                // being resolved while parsing.
                doc.PreserveWhitespace = true;
                doc.XmlResolver = null;

                doc.LoadXml(AuthNResponse);

                nsmgr = new XmlNamespaceManager(doc.NameTable);
                nsmgr.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");
                nsmgr.AddNamespace("saml", "urn:oasis:names:tc:SAML:2.0:assertion");
                nsmgr.AddNamespace("samlp", "urn:oasis:names:tc:SAML:2.0:protocol");
                // The descendant search matches signatures at any depth, so if both the Response
                // and its Assertion are signed, only the one that comes first in document order is
                // checked.
                XmlNodeList signatureElements = doc.SelectNodes("//ds:Signature", nsmgr);
                if (signatureElements.Count == 0)
                    return false;


                // Building SignedXml on the signature's parent gives reference resolution a
                // context element; CheckSignature with no argument takes its key from the loaded
                // KeyInfo.
                SignedXml signedXml = new SignedXml(signatureElements[0].ParentNode as XmlElement);

                signedXml.LoadXml(signatureElements[0] as XmlElement);

                return signedXml.CheckSignature();
            }

            catch (Exception ex)
            {
                throw (ex);
            }



            finally
            {

            }

        }

        /// <summary>
        /// Checks a response signature against the certificate published in metadata, with both
        /// element names taken from config. If the skip setting is "Y", it returns true before
        /// parsing either document. Otherwise it decodes the first matching certificate element in
        /// the metadata and verifies the first matching signature element in the response with that
        /// certificate's RSA key.
        /// </summary>
        public bool VerifyXmlFile(string metadata, string AuthNResponse)
        {

            XmlDocument xmlDoc1 = new XmlDocument();
            XmlDocument xmlDoc2 = new XmlDocument();
            SignedXml signedXml1 = null;
            string strMetaDataX509CertificateValue = "";
            string strSAMLResponseSignatureTagNameValue = "";
            string strSkipCheckSignatureValidationYN = "";
            try
            {
                LogMessage("In VerifyXmlFile", "started web.config settings reading part ", "");
                strMetaDataX509CertificateValue = ConfigurationManager.AppSettings["WebSSO_MetaDataX509CertificateTagNameValue"].ToString();
                strSAMLResponseSignatureTagNameValue = ConfigurationManager.AppSettings["WebSSO_SAMLResponseSignatureTagNameValue"].ToString();
                strSkipCheckSignatureValidationYN = ConfigurationManager.AppSettings["WebSSO_SkipCheckSignatureValidationYN"].ToString();
                LogMessage("In VerifyXmlFile", "strMetaDataX509CertificateValue : ", strMetaDataX509CertificateValue);
                LogMessage("In VerifyXmlFile", "strSAMLResponseSignatureTagNameValue : ", strSAMLResponseSignatureTagNameValue);
                LogMessage("In VerifyXmlFile", "strSkipCheckSignatureValidationYN : ", strSkipCheckSignatureValidationYN);
                // Only an exact uppercase "Y" skips verification; "y" or "YES" both go on to the
                // signature check.
                if (strSkipCheckSignatureValidationYN == "Y")
                {
                    LogMessage("In VerifyXmlFile", "SkipCheckSignatureValidationYN : ", strSkipCheckSignatureValidationYN);
                    LogMessage("In VerifyXmlFile", "End VerifyXmlFile function ", "");
                    return true;
                }
                LogMessage("In VerifyXmlFile", "End web.config settings reading part ", "");
                xmlDoc1.LoadXml(metadata);
                // GetElementsByTagName matches the qualified name as written, so the configured
                // value must include whatever prefix the metadata uses, e.g. ds:X509Certificate.
                // If no element matches, indexing the list yields null and the line throws.
                string publickey = xmlDoc1.GetElementsByTagName(strMetaDataX509CertificateValue)[0].InnerText;
                LogMessage("In VerifyXmlFile", " publickey : ", publickey.ToString());
                X509Certificate2 pubCert = new X509Certificate2(Convert.FromBase64String(publickey));
                xmlDoc2.LoadXml(AuthNResponse);

                signedXml1 = new SignedXml(xmlDoc2);
                XmlNodeList nodeList = xmlDoc2.GetElementsByTagName(strSAMLResponseSignatureTagNameValue);
                LogMessage("In VerifyXmlFile", "strSAMLResponseSignatureTagNameValue : ", strSAMLResponseSignatureTagNameValue.ToString());
                // Loads only the first element with the configured signature name; any later
                // signatures in the response are ignored.
                signedXml1.LoadXml((XmlElement)nodeList[0]);
                LogMessage("In VerifyXmlFile", "strSAMLResponseSignatureTagNameValue : ", ((XmlElement)nodeList[0]).InnerText.ToString());
                // The cast succeeds only when the certificate's public key is a CSP-backed RSA
                // key; any other key type throws and is logged and rethrown.
                RSACryptoServiceProvider key = (RSACryptoServiceProvider)pubCert.PublicKey.Key;
                LogMessage("In VerifyXmlFile", "RSACryptoServiceProvider key: ", key.ToString());
                // Passing the key verifies the signature value and every reference digest against
                // this metadata key alone, whatever KeyInfo the response carries.
                bool result = signedXml1.CheckSignature((AsymmetricAlgorithm)key);
                LogMessage("In VerifyXmlFile", "End VerifyXmlFile function ", "");
                return result;
            }
            catch (Exception ex)
            {
                LogMessage("In VerifyXmlFile", "Exception:", ex.StackTrace.ToString());
                throw (ex);
            }
            finally
            {
                signedXml1 = null;
                xmlDoc1 = null;
                xmlDoc2 = null;
            }

        }

        /// <summary>
        /// Verifies a signed request with a certificate given as Base64 text, locating the
        /// signature through the same placeholder XPath setting that the signing methods fill. The
        /// signature is loaded only when that setting is non-blank; there is no fallback path here
        /// as there is in the signing methods.
        /// </summary>
        public bool VerifySAMLRequest(string publicKeyText,string AuthNRequest)
        {

            XmlDocument xmlDoc1 = new XmlDocument();
            SignedXml signedXml1 = null;
            
            try
            {
                // Logs under the VerifyXmlFile labels, so its entries cannot be told apart from
                // those of VerifyXmlFile in the log.
                LogMessage("In VerifyXmlFile", " publickey : ", publicKeyText.ToString());
                 X509Certificate2 pubCert = new X509Certificate2(Convert.FromBase64String(publicKeyText));
                xmlDoc1.LoadXml(AuthNRequest);

                signedXml1 = new SignedXml(xmlDoc1);
                string WebSSO_SAMLRequest_SignaturePlaceHolderTag = System.Configuration.ConfigurationManager.AppSettings["WebSSO_SAMLRequest_SignaturePlaceHolderTag"];
                if (WebSSO_SAMLRequest_SignaturePlaceHolderTag.Trim().Length > 0)
                {
                    XmlNamespaceManager xMan = new XmlNamespaceManager(xmlDoc1.NameTable);
                    xMan.AddNamespace("samlp", "urn:oasis:names:tc:SAML:2.0:protocol");
                    xMan.AddNamespace("saml", "urn:oasis:names:tc:SAML:2.0:assertion");
                    xMan.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");
                    // Uses the XPath prefixes registered just above, so the setting must use
                    // samlp, saml or ds for namespaced steps.
                    XmlNodeList nodeList = xmlDoc1.SelectNodes(WebSSO_SAMLRequest_SignaturePlaceHolderTag, xMan);
                    LogMessage("In VerifyXmlFile", "strSAMLResponseSignatureTagNameValue : ", WebSSO_SAMLRequest_SignaturePlaceHolderTag.ToString());
                    signedXml1.LoadXml((XmlElement)nodeList[0]);
                    LogMessage("In VerifyXmlFile", "strSAMLResponseSignatureTagNameValue : ", ((XmlElement)nodeList[0]).InnerText.ToString());
                }
                RSACryptoServiceProvider key = (RSACryptoServiceProvider)pubCert.PublicKey.Key;
                LogMessage("In VerifyXmlFile", "RSACryptoServiceProvider key: ", key.ToString());
                // As in VerifyXmlFile, the check uses only the supplied certificate's key, not any
                // KeyInfo in the request.
                bool result = signedXml1.CheckSignature((AsymmetricAlgorithm)key);
                LogMessage("In VerifyXmlFile", "End VerifyXmlFile function ", "");
                return result;
            }
            catch (Exception ex)
            {
                LogMessage("In VerifyXmlFile", "Exception:", ex.StackTrace.ToString());
                throw (ex);
            }
            finally
            {
                signedXml1 = null;
                xmlDoc1 = null;
               
            }

        }

        /// <summary>
        /// Appends a line with a local timestamp in dd-MMM-yyyy HH:mm:ss form, the three texts
        /// joined by spaces, and a blank line to the file named by LogFilePath. It writes only when
        /// WriteLogFile is Y or YES in any case. An empty setting returns at once, while a missing
        /// setting throws, and the throw reaches every caller that logs.
        /// </summary>
        public void LogMessage(string PageName, string MethodName, string MessageText)
        {
            System.IO.StreamWriter file = null;
            // Holding the lock across the read, open, write and close keeps lines from concurrent
            // requests in this process whole and in order.
            lock (logFileLock)
            {
            try
            {
                string WriteLogFile = System.Configuration.ConfigurationManager.AppSettings.Get("WriteLogFile").ToString();
                if (WriteLogFile == "")
                {
                    return;
                }

                // && binds tighter than the non-short-circuit |, so this reads as Y or (YES and
                // not empty); "yes" passes, while "N" or "1" write nothing.
                if (WriteLogFile.ToUpper() == "Y" | WriteLogFile.ToUpper() == "YES" && WriteLogFile != "")
                {
                    string fileName;
                    fileName = System.Configuration.ConfigurationManager.AppSettings.Get("LogFilePath").ToString();
                    if (fileName != "")
                    {
                        // Append mode creates the file if needed, but the folder must already
                        // exist or the constructor throws.
                        file = new System.IO.StreamWriter(fileName, true);
                        file.WriteLine(DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + " " + PageName + " " + MethodName + " " + MessageText);
                        file.WriteLine();
                        file.Close();
                    }

                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                // Closes the writer when WriteLine throws before the explicit Close; closing a
                // writer that is already closed has no further effect.
                if (file != null)
                {
                    file.Close();
                }
            }
            }
        }
    }
}
