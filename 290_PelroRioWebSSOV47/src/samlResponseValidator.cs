/*
 * Validates a Base64-encoded SAML 2.0 response and pulls the user identifier out of it. A
 * constructor sets up logging from app settings, loads the signing certificates (from the metadata
 * file named in config, or from one caller-supplied certificate) and parses the response. IsValid
 * then checks the first XML signature's reference target, verifies it against those certificates
 * and checks the NotOnOrAfter expiry. GetNameID reads the status, decrypts and splices in an
 * encrypted assertion when there is exactly one, and returns the configured identifier. Both read
 * the same parsed document, and GetNameID changes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.IO;
using System.Configuration;
using System.Security.Cryptography.X509Certificates;
using SAML2;

namespace PelroRio.WebSSO.V47
{
    /// <summary>
    /// Each instance holds one parsed response; call LoadXml or LoadXmlFromBase64 again to switch
    /// to another, which also rebuilds the namespace manager.
    /// </summary>
    public class SAMLResponseValidator
    {
        /// <summary>
        /// Parsed response shared by every check; GetNameID may append a decrypted assertion to it
        /// and remove the encrypted one, so IsValid sees whatever state the document is in when it
        /// is called.
        /// </summary>
        private XmlDocument xDocSAMLResponse;
        /// <summary>
        /// Bound to the response document's NameTable and supplies the ds, saml and samlp prefixes
        /// used in every XPath here; it is rebuilt on each load.
        /// </summary>
        private XmlNamespaceManager xDocNameSpaceMgr;
        private readonly string FullyQualifiedLogFilePath;
        /// <summary>
        /// The public constructors overwrite this from config before anything is logged, so the
        /// initial true only holds during field setup.
        /// </summary>
        private bool DebugFlagIsOn = true;

        private const String ContextName = "SAML_Response_Validation";

        /// <summary>
        /// Certificates tried in turn by IsValid; an empty list makes signature validation fail.
        /// </summary>
        private readonly List<X509Certificate2> signingIDPCertificates;

        private SAMLResponseValidator()
        {
            this.signingIDPCertificates = new List<X509Certificate2>();
        }

        public SAMLResponseValidator(string Base64EncodedSAMLResponse, string LogIdentifier) : this()
        {
            // Log path and debug flag must be set before loading, because LoadXmlFromBase64
            // already writes debug log entries.
            this.FullyQualifiedLogFilePath = this.GetFullyQualifiedLogFilePath(LogIdentifier);
            this.DebugFlagIsOn = this.GetDebugFlagValue();
            this.LoadXmlFromBase64(Base64EncodedSAMLResponse);
            List<String> SigningCert =this.GetIDPSigningKeysForValidatingAssetionSignature();
            foreach (String x in SigningCert)
            {
                // Each entry is the Base64 text of an X509Certificate element, decoded to DER
                // bytes; a malformed entry throws and aborts construction.
                this.signingIDPCertificates.Add(new X509Certificate2(Convert.FromBase64String(x)));
            }
        }

        /// <summary>
        /// Reads the metadata file path from the OAMMetaData setting, loads the file and returns
        /// the text of every node matched by the configurable XPath, in document order.
        /// </summary>
        private List<String> GetIDPSigningKeysForValidatingAssetionSignature()
        {
            List<String> listSigningCert = new List<String>();
            string sMetaDataXMLPath = ConfigurationManager.AppSettings.Get("OAMMetaData").ToString();
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.Load(sMetaDataXMLPath);
            XmlNamespaceManager namespaceManagerMetaData = new XmlNamespaceManager(xmlDocument.NameTable);
            namespaceManagerMetaData.AddNamespace("md", "urn:oasis:names:tc:SAML:2.0:metadata");
            namespaceManagerMetaData.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");

            XmlElement rootMetaData = xmlDocument.DocumentElement;
                        this.LogMessage("GetIDPSigningKeysForValidatingAssetionSignature", " - Meta data xml file: " + sMetaDataXMLPath);
            this.LogMessage("GetIDPSigningKeysForValidatingAssetionSignature", " - X509 certificate data from meta data xml: " + sMetaDataXMLPath);

            // The setting must exist, since ToString is called on it; only an empty value falls
            // back to the default path.
            string sMetaDataX509CertificateTagName = ConfigurationManager.AppSettings["WebSSO_MetaDataX509CertificateTagNameValue"].ToString();
            {
                this.LogMessage("GetIDPSigningKeysForValidatingAssetionSignature", " - WebSSO_MetaDataX509CertificateTagNameValue: " + sMetaDataX509CertificateTagName);
                if (String.IsNullOrEmpty(sMetaDataX509CertificateTagName))
                {
                    // The default matches every ds:X509Certificate anywhere in the metadata, so
                    // certificates for all uses are collected.
                    sMetaDataX509CertificateTagName = "//ds:X509Certificate";
                }
            }

            int count = 0;
            foreach (XmlNode xNode in rootMetaData.SelectNodes (sMetaDataX509CertificateTagName, namespaceManagerMetaData))
            {

                count += 1;
                listSigningCert.Add(xNode.InnerText);
                this.LogMessage("GetCertificateData",  "certifcate data - " + count.ToString("#.)") + xNode.InnerText);
            }
            return listSigningCert;
        }

        /// <summary>
        /// Constructor bodies run outermost-last: the private byte constructor sets up logging and
        /// the single certificate first, and only then is the response loaded here.
        /// </summary>
        public SAMLResponseValidator(string Base64EncodedSAMLResponse, string EncodedPublicKey, string LogIdentifier) :
            this(StringToByteArray(EncodedPublicKey), LogIdentifier)
        {
            this.LoadXmlFromBase64(Base64EncodedSAMLResponse);
        }
        /// <summary>
        /// Unlike the metadata constructor, the certificate list holds exactly the one supplied
        /// certificate.
        /// </summary>
        private SAMLResponseValidator(Byte[] certificateBytes, String LogIdentifier) : this()
        {
            this.FullyQualifiedLogFilePath = this.GetFullyQualifiedLogFilePath(LogIdentifier);
            this.DebugFlagIsOn = this.GetDebugFlagValue();
            X509Certificate2 idpPublicCert = new X509Certificate2(certificateBytes);
            this.signingIDPCertificates.Add(idpPublicCert);
        }
        /// <summary>
        /// Copies each char's low 8 bits into one byte with no decoding step, e.g. "AB" becomes
        /// {65, 66}; chars above 255 lose their high byte, so the input is expected to carry raw
        /// certificate bytes one per char.
        /// </summary>
        private static byte[] StringToByteArray(string st)
        {
            byte[] bytes = new byte[st.Length];
            for (int i = 0; i < st.Length; i++)
            {
                bytes[i] = (byte)st[i];
            }
            return bytes;
        }

        /// <summary>
        /// Decodes Base64 to bytes, reads them as UTF-8 text and parses the result; invalid Base64
        /// throws FormatException before any XML is parsed.
        /// </summary>
        public void LoadXmlFromBase64(string Base64EncodedSAMLResponse)
        {
            UTF8Encoding encodedSAMLResponse = new UTF8Encoding();
            this.LogDebugMessage("LoadXmlFromBase64 :: Base64EncodedSAMLResponse :: Begin decoding :: ", "<...SAML Response...>");
            this.LoadXml(encodedSAMLResponse.GetString(Convert.FromBase64String(Base64EncodedSAMLResponse)));
        }
        public void LoadXml(String xml)
        {
            this.xDocSAMLResponse = new XmlDocument();
            // Whitespace must survive parsing, or the digests computed by SignedXml would not
            // match the signed bytes.
            this.xDocSAMLResponse.PreserveWhitespace = true;
            // With no resolver, external DTDs and entities are not fetched while parsing.
            this.xDocSAMLResponse.XmlResolver = null;

            this.LogDebugMessage("LoadXml :: SAML Response XML :: After decoding :: ", xml);
            this.xDocSAMLResponse.LoadXml(xml);
            this.xDocNameSpaceMgr = this.GetNamespaceManager();
        }

        private XmlNamespaceManager GetNamespaceManager()
        {
            XmlNamespaceManager xDocNameSpaceMgr = new XmlNamespaceManager(this.xDocSAMLResponse.NameTable);
            xDocNameSpaceMgr.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");
            xDocNameSpaceMgr.AddNamespace("saml", "urn:oasis:names:tc:SAML:2.0:assertion");
            xDocNameSpaceMgr.AddNamespace("samlp", "urn:oasis:names:tc:SAML:2.0:protocol");
            return xDocNameSpaceMgr;
        }

        /// <summary>
        /// Returns true only when the reference check, a certificate match and the expiry check all
        /// pass; every step runs even after an earlier one fails, so all results are logged.
        /// </summary>
        public bool IsValid()
        {

            this.LogDebugMessage("IsValid :: SAML Response XML :: Begin validation :: ", "-----------------");

            this.LogDebugMessage("IsValid :: SAML Response XML :: Begin signature extraction :: ", "-----------------");

            // Searches the whole document, so a signature on the Response or on an Assertion is
            // found; only the first in document order is used.
            XmlNodeList nl = this.xDocSAMLResponse.SelectNodes("//ds:Signature", this.xDocNameSpaceMgr);

            if (nl != null)
            {
                LogMessage("IsValid :: SAML Response XML :: Signature node count :: ", nl.Count.ToString());
            }

            if (nl.Count == 0)
            {
                return false;
            }

            // SignedXml is built over the whole document so the signature's Reference URI can be
            // resolved against any element in it.
            SignedXml signedXml = new SignedXml(this.xDocSAMLResponse);
            this.LogDebugMessage("IsValid :: SignedXml :: Constructed using :: ", this.xDocSAMLResponse.OuterXml);
            signedXml.LoadXml((XmlElement)nl[0]);
            this.LogDebugMessage("IsValid :: SignedXml :: Load signature node's inner XML :: ", nl[0].InnerXml);
            

            bool SignatureReferenceIsValid = this.ValidateSignatureReference(signedXml);
            this.LogMessage("IsValid :: SignedXml :: Signature reference :: Is Valid :: ", SignatureReferenceIsValid.ToString().ToUpper());
            
            bool ExternalCertificateDataExists = this.signingIDPCertificates != null && this.signingIDPCertificates.Count > 0;

            this.LogMessage("IsValid :: SignedXml :: Signature :: Is Valid :: External certificate data exists :: ", ExternalCertificateDataExists.ToString().ToUpper());

            bool SignatureIsValid = false;
            if (ExternalCertificateDataExists)
            {
                foreach (X509Certificate2 signingCert in this.signingIDPCertificates)
                {
                    this.LogDebugMessage("IsValid :: SignedXml :: Signature :: Is Valid :: Signature verifying certificate info :: ", signingCert.ToString());
                    // Passing true checks only the cryptographic signature with this certificate's
                    // public key, without building or validating its certificate chain.
                    SignatureIsValid = (signingCert == null) ? signedXml.CheckSignature() : signedXml.CheckSignature(signingCert, true);
                    this.LogMessage("IsValid :: SignedXml :: Signature :: Is Valid :: ", SignatureIsValid.ToString().ToUpper());
                    // Stops at the first certificate that verifies; if none does, the result stays
                    // false.
                    if (SignatureIsValid)
                    {
                        break;
                    }
                }
            }
            else
            {
                this.LogMessage("IsValid :: SignedXml :: Signature :: Is Valid :: ", SignatureIsValid.ToString().ToUpper());
            }
            // Evaluated even when the signature failed, so the expiry result is always logged.
            bool IsExpired = this.IsExpired();

            this.LogMessage("IsValid :: SignedXml :: Assertion :: Expired :: ", IsExpired.ToString().ToUpper());
            
            return SignatureReferenceIsValid && SignatureIsValid && !IsExpired;
        }
        /// <summary>
        /// Accepts only a single Reference whose target is either the document root or the first
        /// Assertion directly under the Response root; any other target, or zero or several
        /// references, fails.
        /// </summary>
        private bool ValidateSignatureReference(SignedXml signedXml)
        {
            this.LogDebugMessage("ValidateSignatureReference :: SignedXml :: Begin validating signature reference :: ", "-----------------");
            this.LogDebugMessage("ValidateSignatureReference :: SignedXml :: Reference count :: ", signedXml.SignedInfo.References.Count.ToString());

            if (signedXml.SignedInfo.References.Count != 1)
            {
                return false;
            }

            // Strips the leading '#' from a same-document URI, e.g. "#_abc123" gives "_abc123".
            string id = ((Reference)signedXml.SignedInfo.References[0]).Uri.Substring(1);

            this.LogDebugMessage("ValidateSignatureReference :: SignedXml :: Reference URI :: ", id);

            XmlElement idElement = signedXml.GetIdElement(this.xDocSAMLResponse, id);

            this.LogDebugMessage("ValidateSignatureReference :: SignedXml :: ID element :: ", idElement.InnerXml);

            bool IDandDocElementsAreSame = (idElement == xDocSAMLResponse.DocumentElement);

            this.LogDebugMessage("ValidateSignatureReference :: SignedXml :: ID & Document elements are same :: ", IDandDocElementsAreSame.ToString().ToUpper());

            // A signature covering the whole Response also covers every assertion inside it.
            if (idElement == xDocSAMLResponse.DocumentElement)
            {
                return true;
            }


            // Only the first Assertion that is a direct child of the Response root is accepted as
            // the signed element.
            XmlElement assertionNode = xDocSAMLResponse.SelectSingleNode("/samlp:Response/saml:Assertion", this.xDocNameSpaceMgr) as XmlElement;

            this.LogDebugMessage("ValidateSignatureReference :: SignedXml :: Assertion :: ", assertionNode.OuterXml);

            bool IDandAssertionElementsAreSame = (assertionNode == idElement);

            this.LogDebugMessage("ValidateSignatureReference :: SignedXml :: ID & Assertion elements are same :: ", IDandAssertionElementsAreSame.ToString().ToUpper());
            
            if (!IDandAssertionElementsAreSame)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Reads NotOnOrAfter from the first assertion's SubjectConfirmationData; with no such
        /// attribute the limit stays DateTime.MaxValue, so the response counts as not expired.
        /// </summary>
        private bool IsExpired()
        {
            this.LogDebugMessage("IsExpired :: SignedXml :: Begin validating expiry :: ", "-----------------");

            DateTime DateTimeMaxValue = DateTime.MaxValue;
            XmlNode subjectConfirmationDataNode = xDocSAMLResponse.SelectSingleNode("/samlp:Response/saml:Assertion[1]/saml:Subject/saml:SubjectConfirmation/saml:SubjectConfirmationData", this.xDocNameSpaceMgr);
            if (subjectConfirmationDataNode != null && subjectConfirmationDataNode.Attributes["NotOnOrAfter"] != null)
            {
                this.LogDebugMessage("IsExpired :: SignedXml :: /samlp:Response/saml:Assertion[1]/saml:Subject/saml:SubjectConfirmation/saml:SubjectConfirmationData :: ", subjectConfirmationDataNode.InnerXml);
                
                // A value ending in Z is parsed into local time and turned back into UTC below; if
                // parsing fails, the out value becomes DateTime.MinValue and the response is
                // treated as expired.
                DateTime.TryParse(subjectConfirmationDataNode.Attributes["NotOnOrAfter"].Value, out DateTimeMaxValue);
                
                this.LogDebugMessage("IsExpired :: SignedXml :: Expiration DateTime :: ", DateTimeMaxValue.ToString("dd-MMM-yyyy HH:mm:ss.fff"));
            }

            DateTime DateTimeUtcNow = DateTime.UtcNow;
            DateTime DateTimeUniversal = DateTimeMaxValue.ToUniversalTime();

            this.LogDebugMessage("IsExpired :: SignedXml :: UTC Now DateTime :: ", DateTimeUtcNow.ToString("dd-MMM-yyyy HH:mm:ss.fff"));
            this.LogDebugMessage("IsExpired :: SignedXml :: UTC NotOnOrAfter DateTime :: ", DateTimeUniversal.ToString("dd-MMM-yyyy HH:mm:ss.fff"));

            // The comparison is strict, so a response is still accepted at the exact NotOnOrAfter
            // instant.
            return DateTimeUtcNow > DateTimeUniversal;
        }

        /// <summary>
        /// Returns an empty string for any status other than success; on success, it returns the
        /// identifier from the first Assertion after any decryption.
        /// </summary>
        public string GetNameID()
        {
            this.LogDebugMessage("GetNameID :: SignedXml :: Begin extracting name id :: ", "-----------------");

            XmlNode status = xDocSAMLResponse.SelectSingleNode("/samlp:Response/samlp:Status/samlp:StatusCode/@Value", this.xDocNameSpaceMgr);

            this.LogDebugMessage("GetNameID :: SignedXml :: Status code inner XML :: ", status.InnerXml);



            string statusValue = status.Value;

            this.LogMessage("GetNameID :: SignedXml :: Status code value :: ", statusValue);

            // Status values are full URNs such as urn:oasis:names:tc:SAML:2.0:status:Success, so
            // only the suffix is compared.
            if (statusValue.EndsWith("status:Success"))
            {
                string DecryptedAssertion;
                XmlNodeList encryptedAssertionNodeList;
                if (this.TryPlugDecryptedSAMLAssertion(out DecryptedAssertion, out encryptedAssertionNodeList))
                {
                    this.LogMessage("GetNameID :: DecryptedAssertion:: ", DecryptedAssertion);
                    // Sharing the NameTable lets the same prefix manager be used for XPath on the
                    // decrypted fragment.
                    XmlDocument decryptedAssertionDOM = new XmlDocument(this.xDocNameSpaceMgr.NameTable);
                    decryptedAssertionDOM.LoadXml(DecryptedAssertion);
                    // Selecting from the document node finds the root element only if it is
                    // saml:Assertion; it is then imported so it can belong to the response
                    // document.
                    XmlNode xDecryptedAssertionNode = this.xDocSAMLResponse.ImportNode(decryptedAssertionDOM.SelectSingleNode("saml:Assertion", this.xDocNameSpaceMgr), true);
                    // The decrypted assertion is appended as the root's last child, and the
                    // encrypted one is removed, so Assertion[1] in ExtractNameID resolves to it
                    // when no plain assertion precedes it.
                    this.xDocSAMLResponse.DocumentElement.AppendChild(xDecryptedAssertionNode);
                    if (encryptedAssertionNodeList != null && encryptedAssertionNodeList.Count > 0)
                        this.xDocSAMLResponse.DocumentElement.RemoveChild(encryptedAssertionNodeList[0]);
                    return this.ExtractNameID(this.xDocSAMLResponse);
                }
                else
                {
                    return this.ExtractNameID(this.xDocSAMLResponse);
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Chooses between the standard Subject/NameID path and a configured path relative to the
        /// first assertion; a missing node or tag gives an empty string, not an error.
        /// </summary>
        private string ExtractNameID(XmlDocument SAMLAssertionDoc)
        {
            XmlNode nameId;
            // The setting must be present; any value that starts with Y after trimming, e.g. "
            // yes", switches to the configured path.
            String sIsSAMLResponseExternalIDTagNameConfigurable = ConfigurationManager.AppSettings.Get("WebSSO_SAMLResponseExternalIDTagNameIsConfigurable").Trim().ToUpper();
            if (!sIsSAMLResponseExternalIDTagNameConfigurable.StartsWith("Y"))
            { 
                 nameId = SAMLAssertionDoc.SelectSingleNode("/samlp:Response/saml:Assertion[1]/saml:Subject/saml:NameID", this.xDocNameSpaceMgr);

                if (nameId == null)
                {
                    this.LogMessage("GetNameID :: SignedXml ::", "Could not find the node path - " + "/samlp:Response/saml:Assertion[1]/saml:Subject/saml:NameID");
                    return String.Empty;
                }

                this.LogMessage("GetNameID :: SignedXml :: /samlp:Response/saml:Assertion[1]/saml:Subject/saml:NameID :: ", nameId.InnerText);

                return nameId.InnerText;
            }

             String sExternalTag = ConfigurationManager.AppSettings.Get("WebSSO_SAMLResponseExternalIDTagName");
             // The configured value is appended directly, e.g.
             // "saml:AttributeStatement/saml:Attribute/saml:AttributeValue", and may use only the
             // ds, saml and samlp prefixes.
             String sExternalTagPath = "/samlp:Response/saml:Assertion[1]/" + sExternalTag;

             this.LogDebugMessage("GetNameID :: SignedXml :: WebSSO_SAMLResponseExternalIDTagName :: ", sExternalTagPath);

             if (String.IsNullOrEmpty(sExternalTag))
             {
                 this.LogMessage("GetNameID :: SignedXml :: WebSSO_SAMLResponseExternalIDTagName :: ", "<No_External_Tag_Name_Defined>");

                 return String.Empty;
             }

            nameId = SAMLAssertionDoc.SelectSingleNode(sExternalTagPath, this.xDocNameSpaceMgr);
                if (nameId == null)
                {
                    this.LogMessage("GetNameID :: SignedXml ::", "Could not find the node path - " + sExternalTagPath);
                    return String.Empty;
                }

                this.LogMessage("GetConfiguredExternalID :: SignedXml :: " + sExternalTagPath + ":: ", nameId.InnerText);

                return nameId.InnerText;
        }


        /// <summary>
        /// Returns the configured log file path only when WriteLogFile starts with Y, LogFilePath
        /// is not blank and its directory exists; every other case, including a missing setting
        /// that throws, gives an empty string.
        /// </summary>
        private String GetFullyQualifiedLogFilePath(String fileNameIdentifier)
        {
            try
            {
                String fullyQualifiedLogFilePath = String.Empty;

                String WriteLogFile = ConfigurationManager.AppSettings.Get("WriteLogFile").ToString().Trim().ToUpper();

                if (!WriteLogFile.StartsWith("Y"))
                {
                    return String.Empty;
                }

                String logFilePath = ConfigurationManager.AppSettings.Get("LogFilePath").ToString();

                if (logFilePath.Trim().Length > 0 && System.IO.Directory.Exists(Path.GetDirectoryName(logFilePath)))
                {
                    return logFilePath;
                }

                return fullyQualifiedLogFilePath;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Debug logging is on when WebSSO_EnableDebugLog starts with Y; unlike the log path
        /// lookup, this is not wrapped, so a missing setting throws from the constructor.
        /// </summary>
        private bool GetDebugFlagValue()
        {
            String EnableDebugLog = ConfigurationManager.AppSettings.Get("WebSSO_EnableDebugLog").ToString().Trim().ToUpper();
            return EnableDebugLog.StartsWith("Y");
        }

        /// <summary>
        /// Opens the file in append mode for each message and writes the line followed by a blank
        /// line; an empty path makes the StreamWriter constructor throw, and the exception is
        /// swallowed, so nothing is written.
        /// </summary>
        private void LogMessage(String MethodName, String MessageText)
        {
            try
            {
                if (this.FullyQualifiedLogFilePath.Trim().Length < 0)
                {
                    return;
                }
                using (StreamWriter logWriter = new StreamWriter(this.FullyQualifiedLogFilePath, true))
                {
                    logWriter.WriteLine(DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + " " + SAMLResponseValidator.ContextName + " " + MethodName + " " + MessageText);
                    logWriter.WriteLine();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Writes through LogMessage only when the debug flag is on, so debug entries go to the
        /// same file as normal ones.
        /// </summary>
        private void LogDebugMessage(String MethodName, String MessageText)
        {
            try
            {
                if (this.DebugFlagIsOn)
                {
                    this.LogMessage(MethodName, MessageText);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Decrypts only when the root has exactly one EncryptedAssertion child; with none or
        /// several, it returns false without decrypting and the caller reads the document as it is.
        /// </summary>
        private bool TryPlugDecryptedSAMLAssertion(out string DecryptedAssertion, out XmlNodeList encryptedAssertionNodeList)
        {
            DecryptedAssertion = String.Empty;
            encryptedAssertionNodeList = this.xDocSAMLResponse.DocumentElement.SelectNodes("saml:EncryptedAssertion", this.xDocNameSpaceMgr);
            if (encryptedAssertionNodeList == null || encryptedAssertionNodeList.Count != 1)
                return false;

            XmlDocument encryptedAssertionDOM = new XmlDocument();
            // The encrypted element is copied into its own document so the decryptor gets a
            // standalone tree.
            encryptedAssertionDOM.LoadXml(encryptedAssertionNodeList[0].OuterXml);
            String sSubjectDNOfCertWithPrivateKey = ConfigurationManager.AppSettings.Get("subjectValue");
            // The decrypting private key comes from the local machine certificate whose subject
            // matches the subjectValue setting; the key is cast to RSA.
            Saml20EncryptedAssertion token = new Saml20EncryptedAssertion((RSA)GetCertificateFromStoreBySubject(sSubjectDNOfCertWithPrivateKey).PrivateKey,
                                                                            encryptedAssertionDOM);
            token.Decrypt();
            DecryptedAssertion = token.Assertion.InnerXml;

            if (String.IsNullOrEmpty(DecryptedAssertion))
                return false;
            return true;
        }

        /// <summary>
        /// Searches the LocalMachine personal store read-only and returns the first certificate
        /// whose subject matches, or null when none does.
        /// </summary>
        private X509Certificate2 GetCertificateFromStoreBySubject(string subject)
        {
            X509Store store =new  X509Store(StoreName.My,StoreLocation.LocalMachine);
            try
            {
                if (store == null)
                {
                    this.LogMessage("GetCertificateFromStoreBySubject", "START Step2: store object is null");
                    return null;
                }

                store.Open(OpenFlags.ReadOnly);
                foreach (X509Certificate2 cert in store.Certificates)
                {
                    // Spaces are removed from both sides before comparing, so "CN=sp, OU=web"
                    // matches "CN=sp,OU=web"; the comparison is otherwise exact and
                    // case-sensitive.
                    if (cert.Subject.Replace(" ", "") == subject.Replace(" ", ""))
                    return cert;

                }
                store.Close();
                this.LogMessage("In GetCertificateFromStoreBySubject", "Cert NOT received");
                return null;
            }
            catch (Exception e)
            {
                this.LogMessage("GetCertificateFromStoreBySubject", "Exception:" + e.StackTrace.ToString());
                throw e;
            }
            finally
            {
                // Runs on every path, including the early return of a match, so the store is
                // always closed; calling Close a second time after the explicit one is harmless.
                store.Close();
            }
        }
    }
}
