/*
 * Names hash algorithms; implicit values run 0, 1, 2 in declaration order.
 */
namespace PelroRio.SVCLib.Core.Cryptography
{
    enum CryptoHashAlgorithm
    {
        SHA256,
        MD5,
        PBKDF2
    }
}
