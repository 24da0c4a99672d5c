/*
 * Encrypts and decrypts byte arrays with Triple DES under a key taken from configuration. The
 * constructor reads ByteEncryptionKey from the Backend section, appends a fixed suffix and hashes
 * the result into the key. The IV is hashed the same way from an empty string, so it does not
 * depend on configuration. Instances built with the same setting share key and IV, so bytes from
 * EncryptData on one instance decrypt with DecryptData on another.
 */
using System;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.SVCLib.Core.Cryptography
{
    public class PELRORIO_BYTE_ENCRYPT_DECRYPT
    {
        private System.Security.Cryptography.TripleDESCryptoServiceProvider TripleDes = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
        private const string KeyAppendText = "AdditionalSecurity";

        public PELRORIO_BYTE_ENCRYPT_DECRYPT()
        {
            System.Text.StringBuilder sefKey = new System.Text.StringBuilder();
            string appName = string.Empty;

            appName = PELRORIO_INI_READER.Instance().Read("Backend", "ByteEncryptionKey", "").Trim();

            sefKey.Append(appName);
            sefKey.Append(KeyAppendText);

            // With the provider's default 192-bit key, KeySize / 8 asks for 24 bytes. SHA-1 yields
            // only 20, so TruncateHash leaves the last 4 key bytes zero. BlockSize / 8 gives an
            // 8-byte IV.
            TripleDes.Key = TruncateHash(sefKey.ToString(), TripleDes.KeySize / 8);
            TripleDes.IV = TruncateHash("", TripleDes.BlockSize / 8);
        }

        /// <summary>
        /// Hashes the UTF-16 bytes of key with SHA-1 and copies the first length bytes; any bytes
        /// beyond the 20-byte hash stay zero.
        /// </summary>
        private byte[] TruncateHash(string key, int length)
        {
            System.Security.Cryptography.SHA1CryptoServiceProvider sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider();
            byte[] keyBytes = System.Text.Encoding.Unicode.GetBytes(key);
            byte[] hash = sha1.ComputeHash(keyBytes);
            byte[] truncated = new byte[length];
            Array.Copy(hash, truncated, Math.Min(hash.Length, length));
            return truncated;
        }

        /// <summary>
        /// FlushFinalBlock writes the padded last block into the memory stream before ToArray reads
        /// it; without it the output would lack its final block.
        /// </summary>
        public byte[] EncryptData(byte[] plainByte)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                using (System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, TripleDes.CreateEncryptor(), System.Security.Cryptography.CryptoStreamMode.Write))
                {
                    cs.Write(plainByte, 0, plainByte.Length);
                    cs.FlushFinalBlock();
                    return ms.ToArray();
                }
            }
        }

        /// <summary>
        /// Mirror of EncryptData; FlushFinalBlock checks and strips the padding, so a wrong key or
        /// damaged input can throw here.
        /// </summary>
        public byte[] DecryptData(byte[] encryptedByte)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                using (System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, TripleDes.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Write))
                {
                    cs.Write(encryptedByte, 0, encryptedByte.Length);
                    cs.FlushFinalBlock();
                    return ms.ToArray();
                }
            }
        }
    }
}
