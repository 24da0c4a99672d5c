/*
 * Converts between string keys and text and AES ciphertext. Encrypt uses the key's UTF-8 bytes
 * directly with RijndaelManaged in CBC mode with PKCS7 padding and returns raw cipher bytes.
 * Decrypt hashes the key with a hash algorithm chosen by name, gets an IV from IVGenerator,
 * Base64-decodes the cipher text, and passes all three to PelroRio_AES256_ECB_Crypto.Decrypt,
 * which runs in ECB mode.
 */
namespace PelroRio.Services.ELNRFQ.DB_Provider
{
    using System;
    using System.Security.Cryptography;
    using System.IO;
    using System.Text;
    using System.Web;
    internal class PelroRio_AES256_ECB_WITH_HASHEDKEY_Crypto
    {
        // ''' <summary>
        // ''' Encrypt the plain text into cipher text 
        // ''' </summary>
        // ''' <param name="Key">Plain text key without hashing</param>
        // ''' <param name="PlainText">Plain text data</param>
        // ''' <returns>Cipher text bytes</returns>
        internal byte[] Encrypt(string Key, string PlainText, string HashingAlgorithm)
        {
            try
            {

                RijndaelManaged rijndaelCipher = new RijndaelManaged();

                // The key string must encode to 16, 24 or 32 bytes; a 32-character ASCII key gives
                // 256 bits, while a 20-character key makes the setter throw.
                rijndaelCipher.Key = System.Text.Encoding.UTF8.GetBytes(Key);
                // A 16-character constant gives the 16 bytes that the 128-bit block size requires.
                rijndaelCipher.IV = System.Text.Encoding.UTF8.GetBytes("0000000000000000");
                rijndaelCipher.Mode = CipherMode.CBC;
                rijndaelCipher.Padding = PaddingMode.PKCS7;

                byte[] cipherBytes = EncryptValue(System.Text.Encoding.UTF8.GetBytes(PlainText), rijndaelCipher);

                return cipherBytes;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        public byte[] EncryptValue(byte[] plainBytes, System.Security.Cryptography.RijndaelManaged rijndaelManaged)
        {

            // Encrypts all input in one call with padding; for example, 20 plain bytes pad up to
            // 32 cipher bytes.
            return rijndaelManaged.CreateEncryptor().TransformFinalBlock(plainBytes, 0, plainBytes.Length);
        }

        // ''' <summary>
        // ''' Decrypt into the cipher text into plain text 
        // ''' </summary>
        // ''' <param name="Key">Plain text key without hashing</param>
        // ''' <param name="CipherText">Cipher text base64 string</param>
        // ''' <returns>Decrypted plain text</returns>
        internal string Decrypt(string Key, string CipherText, string HashingAlgorithm)
        {
            byte[] Hash_key = null;
            byte[] hash_IV = null;
            PelroRio_AES256_ECB_Crypto oFinIQAES256ECBCrypto = null;

            try
            {
                oFinIQAES256ECBCrypto = new PelroRio_AES256_ECB_Crypto();
                byte[] Bytes;
                using (HashAlgorithm Hash = System.Security.Cryptography.HashAlgorithm.Create(HashingAlgorithm))
                {
                    // The key is hashed as UTF-16 bytes; the digest becomes the AES key, so its
                    // length must be valid: SHA256 gives 32 bytes. An unknown algorithm name makes
                    // Create return null.
                    Hash_key = Hash.ComputeHash(System.Text.Encoding.Unicode.GetBytes(Key));

                    Hash_key = Hash.TransformFinalBlock(Hash_key, 0, Hash_key.Length);
                    Hash.Clear();
                }

                // The IV is derived from the same key; the ECB decryptor called below does not use
                // the IV.
                using (IVGenerator IV = new IVGenerator(Key))
                {
                    hash_IV = IV.GetIV();
                }


                // The cipher text must be valid Base64; otherwise a FormatException is thrown and
                // rethrown.
                Bytes = Convert.FromBase64String(CipherText);
                return oFinIQAES256ECBCrypto.Decrypt(Hash_key, hash_IV, Bytes);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
