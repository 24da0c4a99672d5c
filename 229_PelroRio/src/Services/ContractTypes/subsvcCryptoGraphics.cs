using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.ServiceModel;
using System.Threading.Tasks;
using PelroRio.Services.ContractTypes;
using System.Xml;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.Services.svcCryptoGraphics;

namespace PelroRio.Services.ContractTypes
{
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.SVCLib.Core.Cryptography")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.SVCLib.Core.Cryptography", IsNullable=true)]
    public enum PelroRioCyptoContext {
        
        ApplicationUserPassword,
        
        PelroRioAltPassword,
        
        PelroRioLoginPassword,
        
        PelroRioAppPassword,
        
        Other,
        
        PelroRioLicenseString,
    }
}

namespace PelroRio.Services.svcCryptoGraphics
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/", ConfigurationName="svcCryptoGraphics.IPelroRioCryptographicService")]
    public interface IPelroRioCryptographicService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/IPelroRioCryptogr" +
            "aphicService/GetEncryptedString", ReplyAction="http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/IPelroRioCryptogr" +
            "aphicService/GetEncryptedStringResponse")]
        string GetEncryptedString(string Key, string PlainText, PelroRio.SVCLib.Core.Cryptography.PelroRioCyptoContext CryptoContext);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/IPelroRioCryptogr" +
            "aphicService/GetEncryptedString", ReplyAction="http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/IPelroRioCryptogr" +
            "aphicService/GetEncryptedStringResponse")]
        System.Threading.Tasks.Task<string> GetEncryptedStringAsync(string Key, string PlainText, PelroRio.SVCLib.Core.Cryptography.PelroRioCyptoContext CryptoContext);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/IPelroRioCryptogr" +
            "aphicService/GetDecryptedString", ReplyAction="http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/IPelroRioCryptogr" +
            "aphicService/GetDecryptedStringResponse")]
        string GetDecryptedString(string Key, string CipherText, PelroRio.SVCLib.Core.Cryptography.PelroRioCyptoContext CryptoContext);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/IPelroRioCryptogr" +
            "aphicService/GetDecryptedString", ReplyAction="http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/IPelroRioCryptogr" +
            "aphicService/GetDecryptedStringResponse")]
        System.Threading.Tasks.Task<string> GetDecryptedStringAsync(string Key, string CipherText, PelroRio.SVCLib.Core.Cryptography.PelroRioCyptoContext CryptoContext);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/IPelroRioCryptogr" +
            "aphicService/GetCustomEncryptedString", ReplyAction="http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/IPelroRioCryptogr" +
            "aphicService/GetCustomEncryptedStringResponse")]
        string GetCustomEncryptedString(string PlainText);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/IPelroRioCryptogr" +
            "aphicService/GetCustomEncryptedString", ReplyAction="http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/IPelroRioCryptogr" +
            "aphicService/GetCustomEncryptedStringResponse")]
        System.Threading.Tasks.Task<string> GetCustomEncryptedStringAsync(string PlainText);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/IPelroRioCryptogr" +
            "aphicService/GetCustomDecryptedString", ReplyAction="http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/IPelroRioCryptogr" +
            "aphicService/GetCustomDecryptedStringResponse")]
        string GetCustomDecryptedString(string CipherText);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/IPelroRioCryptogr" +
            "aphicService/GetCustomDecryptedString", ReplyAction="http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/IPelroRioCryptogr" +
            "aphicService/GetCustomDecryptedStringResponse")]
        System.Threading.Tasks.Task<string> GetCustomDecryptedStringAsync(string CipherText);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/IPelroRioCryptogr" +
            "aphicService/GetCustomEncryptedStringByKey", ReplyAction="http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/IPelroRioCryptogr" +
            "aphicService/GetCustomEncryptedStringByKeyResponse")]
        string GetCustomEncryptedStringByKey(string Key, string PlainText);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/IPelroRioCryptogr" +
            "aphicService/GetCustomEncryptedStringByKey", ReplyAction="http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/IPelroRioCryptogr" +
            "aphicService/GetCustomEncryptedStringByKeyResponse")]
        System.Threading.Tasks.Task<string> GetCustomEncryptedStringByKeyAsync(string Key, string PlainText);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/IPelroRioCryptogr" +
            "aphicService/GetCustomDecryptedStringByKey", ReplyAction="http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/IPelroRioCryptogr" +
            "aphicService/GetCustomDecryptedStringByKeyResponse")]
        string GetCustomDecryptedStringByKey(string Key, string CipherText);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/IPelroRioCryptogr" +
            "aphicService/GetCustomDecryptedStringByKey", ReplyAction="http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/IPelroRioCryptogr" +
            "aphicService/GetCustomDecryptedStringByKeyResponse")]
        System.Threading.Tasks.Task<string> GetCustomDecryptedStringByKeyAsync(string Key, string CipherText);
    }
}
