using System;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace PelroRio.WebSSO
{
    /// <summary>
    /// A SignedXml whose Signature element and children carry a namespace prefix (e.g. "ds:"), as
    /// WebSSO.SignTheXMLEnvelopedSHA2WithPrefix signs the SAML request: the signature value is computed over the
    /// prefixed SignedInfo, so that it verifies in the prefixed form that GetXml(prefix) gives.
    /// </summary>
    public class CustomSignedXml : SignedXml
    {
        private byte[] prefixedSignatureValue;

        public CustomSignedXml(XmlDocument document) : base(document)
        {
        }

        public void ComputeSignature(string prefix)
        {
            ComputeSignature();
            XmlElement signedInfo = SignedInfo.GetXml();
            SetPrefix(signedInfo, prefix);
            var document = new XmlDocument { PreserveWhitespace = true };
            document.AppendChild(document.ImportNode(signedInfo, true));
            Transform canonicalization = SignedInfo.CanonicalizationMethodObject;
            canonicalization.LoadInput(document);
            var description = (SignatureDescription)CryptoConfig.CreateFromName(SignedInfo.SignatureMethod);
            HashAlgorithm hash = description.CreateDigest();
            canonicalization.GetDigestedOutput(hash);
            prefixedSignatureValue = description.CreateFormatter(SigningKey).CreateSignature(hash);
        }

        public XmlElement GetXml(string prefix)
        {
            XmlElement signature = GetXml();
            SetPrefix(signature, prefix);
            signature.GetElementsByTagName("SignatureValue", XmlDsigNamespaceUrl)[0].InnerText = Convert.ToBase64String(prefixedSignatureValue);
            return signature;
        }

        private static void SetPrefix(XmlNode node, string prefix)
        {
            if (node is XmlElement)
                node.Prefix = prefix;
            foreach (XmlNode child in node.ChildNodes)
                SetPrefix(child, prefix);
        }
    }
}
