/*
 * Encrypts bytes with AES-CBC under a caller's key and IV, and decrypts them back to text; both
 * directions build the cipher through one helper so their settings match. Decrypt reads the
 * plaintext as UTF-8 unless it starts with a byte-order mark.
 */
using System.IO;
using System.Security.Cryptography;

namespace PelroRio.SVCLib.Core.Cryptography
{
    /// <summary>
    /// AES-256 in CBC mode with the given key and IV; the counterpart of PelroRio_TripleDES_Crypto.
    /// </summary>
    class PelroRio_AES256_Crypto
    {
        internal byte[] Encrypt(byte[] Key, byte[] IV, byte[] PWDBytes)
        {
            using (Aes aes = Create(Key, IV))
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                // The default PKCS7 padding rounds output up to whole 16-byte blocks: 20 bytes
                // give 32, and 16 give 32.
                return encryptor.TransformFinalBlock(PWDBytes, 0, PWDBytes.Length);
            }
        }

        internal string Decrypt(byte[] Key, byte[] IV, byte[] CipherBytes)
        {
            using (Aes aes = Create(Key, IV))
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            using (StreamReader reader = new StreamReader(new MemoryStream(decryptor.TransformFinalBlock(CipherBytes, 0, CipherBytes.Length))))
            {
                return reader.ReadToEnd();
            }
        }

        private static Aes Create(byte[] Key, byte[] IV)
        {
            Aes aes = new AesCryptoServiceProvider();
            aes.KeySize = 256;
            aes.BlockSize = 128;
            aes.Mode = CipherMode.CBC;
            aes.Key = Key;
            // The IV must be 16 bytes, matching the block size, or this throws.
            aes.IV = IV;
            return aes;
        }
    }
}
