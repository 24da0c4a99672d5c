// Plain stand-in for the SAML2 library (namespace SAML2), which NuGet does not serve here, with only what
// 290_PelroRioWebSSOV47's SAMLResponseValidator calls: Saml20EncryptedAssertion, made from the recipient's RSA key
// and an EncryptedAssertion document, whose Decrypt opens the assertion by XML Encryption (the session key in its
// EncryptedKey unwrapped by that RSA key, RSA-OAEP or PKCS#1 v1.5 as its method names, then the EncryptedData)
// into Assertion. It signs no one in and checks no signature: the library's sign-in services are not rebuilt, and
// it holds no key or certificate of its own. The caller's own checks (SAMLResponseValidator.IsValid) decide.
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;

namespace SAML2
{
    public class Saml20EncryptedAssertion
    {
        private readonly RSA transportKey;
        private readonly XmlDocument encryptedAssertion;

        public Saml20EncryptedAssertion(RSA transportKey, XmlDocument encryptedAssertion)
        {
            this.transportKey = transportKey;
            this.encryptedAssertion = encryptedAssertion;
        }

        /// <summary>The decrypted assertion (set by Decrypt).</summary>
        public XmlDocument Assertion { get; private set; }

        public void Decrypt()
        {
            if (transportKey == null)
                throw new InvalidOperationException("No private key to decrypt the assertion with.");
            var ns = new XmlNamespaceManager(encryptedAssertion.NameTable);
            ns.AddNamespace("xenc", EncryptedXml.XmlEncNamespaceUrl);
            var dataElement = encryptedAssertion.SelectSingleNode("//xenc:EncryptedData", ns) as XmlElement;
            var keyElement = encryptedAssertion.SelectSingleNode("//xenc:EncryptedKey", ns) as XmlElement;
            if (dataElement == null || keyElement == null)
                throw new InvalidOperationException("The encrypted assertion holds no EncryptedData or no EncryptedKey.");
            var data = new EncryptedData();
            data.LoadXml(dataElement);
            var key = new EncryptedKey();
            key.LoadXml(keyElement);
            bool oaep = key.EncryptionMethod != null && key.EncryptionMethod.KeyAlgorithm == EncryptedXml.XmlEncRSAOAEPUrl;
            var session = data.EncryptionMethod == null ? null : CryptoConfig.CreateFromName(data.EncryptionMethod.KeyAlgorithm) as SymmetricAlgorithm;
            if (session == null)
                throw new InvalidOperationException("The assertion's encryption method is not supported.");
            session.Key = EncryptedXml.DecryptKey(key.CipherData.CipherValue, transportKey, oaep);
            var assertion = new XmlDocument { PreserveWhitespace = true };
            assertion.LoadXml(Encoding.UTF8.GetString(new EncryptedXml().DecryptData(data, session)));
            Assertion = assertion;
        }
    }
}
