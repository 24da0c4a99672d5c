using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace PelroRio.Services.ContractTypes
{
    [Serializable]
    [GeneratedCode("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/")]
    [XmlRoot(Namespace = "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/", IsNullable = false)]
    public class GetEncryptedString
    {
        [XmlElement(IsNullable = true)]
        public string Key { get; set; }

        [XmlElement(IsNullable = true)]
        public string PlainText { get; set; }

        public PelroRioCyptoContext CryptoContext { get; set; }

        [XmlIgnore]
        public bool CryptoContextSpecified { get; set; }
    }

    [Serializable]
    [GeneratedCode("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/")]
    [XmlRoot(Namespace = "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/", IsNullable = false)]
    public class GetEncryptedStringResponse
    {
        [XmlElement(IsNullable = true)]
        public string GetEncryptedStringResult { get; set; }
    }

    [Serializable]
    [GeneratedCode("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/")]
    [XmlRoot(Namespace = "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/", IsNullable = false)]
    public class GetDecryptedString
    {
        [XmlElement(IsNullable = true)]
        public string Key { get; set; }

        [XmlElement(IsNullable = true)]
        public string CipherText { get; set; }

        public PelroRioCyptoContext CryptoContext { get; set; }

        [XmlIgnore]
        public bool CryptoContextSpecified { get; set; }
    }

    [Serializable]
    [GeneratedCode("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/")]
    [XmlRoot(Namespace = "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/", IsNullable = false)]
    public class GetDecryptedStringResponse
    {
        [XmlElement(IsNullable = true)]
        public string GetDecryptedStringResult { get; set; }
    }
}

namespace PelroRio.Services.ContractTypes
{
    [Serializable]
    [GeneratedCode("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/")]
    [XmlRoot(Namespace = "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/", IsNullable = false)]
    public class GetCustomEncryptedString
    {
        [XmlElement(IsNullable = true)]
        public string PlainText { get; set; }
    }

    [Serializable]
    [GeneratedCode("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/")]
    [XmlRoot(Namespace = "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/", IsNullable = false)]
    public class GetCustomEncryptedStringResponse
    {
        [XmlElement(IsNullable = true)]
        public string GetCustomEncryptedStringResult { get; set; }
    }

    [Serializable]
    [GeneratedCode("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/")]
    [XmlRoot(Namespace = "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/", IsNullable = false)]
    public class GetCustomDecryptedString
    {
        [XmlElement(IsNullable = true)]
        public string CipherText { get; set; }
    }

    [Serializable]
    [GeneratedCode("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/")]
    [XmlRoot(Namespace = "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/", IsNullable = false)]
    public class GetCustomDecryptedStringResponse
    {
        [XmlElement(IsNullable = true)]
        public string GetCustomDecryptedStringResult { get; set; }
    }

    [Serializable]
    [GeneratedCode("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/")]
    [XmlRoot(Namespace = "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/", IsNullable = false)]
    public class GetCustomEncryptedStringByKey
    {
        [XmlElement(IsNullable = true)]
        public string Key { get; set; }

        [XmlElement(IsNullable = true)]
        public string PlainText { get; set; }
    }

    [Serializable]
    [GeneratedCode("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/")]
    [XmlRoot(Namespace = "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/", IsNullable = false)]
    public class GetCustomEncryptedStringByKeyResponse
    {
        [XmlElement(IsNullable = true)]
        public string GetCustomEncryptedStringByKeyResult { get; set; }
    }

    [Serializable]
    [GeneratedCode("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/")]
    [XmlRoot(Namespace = "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/", IsNullable = false)]
    public class GetCustomDecryptedStringByKey
    {
        [XmlElement(IsNullable = true)]
        public string Key { get; set; }

        [XmlElement(IsNullable = true)]
        public string CipherText { get; set; }
    }

    [Serializable]
    [GeneratedCode("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/")]
    [XmlRoot(Namespace = "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/", IsNullable = false)]
    public class GetCustomDecryptedStringByKeyResponse
    {
        [XmlElement(IsNullable = true)]
        public string GetCustomDecryptedStringByKeyResult { get; set; }
    }
}
