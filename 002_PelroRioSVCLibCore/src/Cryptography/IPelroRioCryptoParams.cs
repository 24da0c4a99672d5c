/*
 * Exposes a key string, a password string and a read-only flag.
 */
namespace PelroRio.SVCLib.Core.Cryptography
{
    interface IPelroRioCryptoParams
    {
        string CryptoKey();
        string Password();
        bool  UsePasswordInEncryptionKey { get; }
    }
}
