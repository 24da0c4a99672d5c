/*
 * WCF contract for encrypting and decrypting strings, either with a caller-supplied key and
 * PelroRioCyptoContext or through the custom routines, which may also take a key.
 */
using System.ServiceModel;
using PelroRio.SVCLib.Core.Cryptography;

namespace PelroRio.Services.Crypto
{
    [ServiceContract(Namespace = "http://PelroRio/Services/Crypto/09/SEP/2015/IPelroRioCryptographicService/")]
    public interface IPelroRioCryptographicService
    {
        [OperationContract()]
        string GetEncryptedString(string Key, string PlainText, PelroRioCyptoContext CryptoContext);

        [OperationContract()]
        string GetDecryptedString(string Key, string CipherText, PelroRioCyptoContext CryptoContext);

        [OperationContract()]
        string GetCustomEncryptedString(string PlainText);

        [OperationContract()]
        string GetCustomDecryptedString(string CipherText);

        /// <summary>
        /// WCF does not allow two operations of one name in a contract, so this overload and the
        /// two below carry their own Name, which is the name clients must call.
        /// </summary>
        [OperationContract(Name = "GetCustomEncryptedStringByKey")]
        string GetCustomEncryptedString(string Key, string PlainText);

        [OperationContract(Name = "GetCustomDecryptedStringByKey")]
        string GetCustomDecryptedString(string Key, string CipherText);

        [OperationContract(Name = "GetEncryptedStringWithHashParamStoreAction")]
        string GetEncryptedString(string Key, string PlainText, PelroRioCyptoContext CryptoContext, PelroRioHashParamStoreAction HashParamStoreAction);
    }
}
