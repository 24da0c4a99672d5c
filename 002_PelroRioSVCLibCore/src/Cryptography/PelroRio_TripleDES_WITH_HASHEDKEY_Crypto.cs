/*
 * Derives a Triple DES key and IV from a string and passes them to PelroRio_TripleDES_Crypto,
 * either to encrypt text to bytes or to decrypt Base64 text back to a string. The first pair of
 * overloads hashes the UTF-16 bytes of the key with a named algorithm. The second pair uses the
 * UTF-16 bytes of the given key directly. In every overload the key is forced to exactly 24 bytes
 * and the IV comes from an IVGenerator built on the same key string with 8. Encryption and
 * decryption therefore build the key and IV the same way from the same inputs.
 */
using System;
using System.Security.Cryptography;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.SVCLib.Core.Cryptography
{
    class PelroRio_TripleDES_WITH_HASHEDKEY_Crypto
    {
        public PelroRio_TripleDES_WITH_HASHEDKEY_Crypto()
        {
        }

        internal byte[] Encrypt(string Key, string PlainText, string HashingAlgorithm)
        {
            try
            {
                PelroRio_TripleDES_Crypto objCrypto = new PelroRio_TripleDES_Crypto();

                byte[] key;
                using (HashAlgorithm objHashProvider = HashAlgorithm.Create(HashingAlgorithm))
                {
                    key = objHashProvider.ComputeHash(System.Text.Encoding.Unicode.GetBytes(Key));
                    // TransformFinalBlock returns a copy of its input, so key still holds the
                    // digest from ComputeHash.
                    key = objHashProvider.TransformFinalBlock(key, 0, key.Length);
                    objHashProvider.Clear();
                }
                // CopyArray copies as many leading bytes as fit into the new 24-byte array and
                // leaves the rest zero. A 20-byte SHA1 digest gains 4 zero bytes, and a 32-byte
                // SHA256 digest loses its last 8.
                if (key.Length < 24 || key.Length > 24)
                {
                    key = (byte[])Utils.CopyArray((Array)key, (Array)new byte[24]);
                }

                byte[] IV;
                using (IVGenerator objIVGenerator = new IVGenerator(Key, 8))
                {
                    IV = objIVGenerator.GetIV();
                }

                // Encryption starts from the plain string, while the matching Decrypt starts from
                // Base64 text.
                byte[] PWDBytes = Core_String.StringToByte(PlainText);
                return objCrypto.Encrypt(key, IV, PWDBytes);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal string Decrypt(string Key, string CipherText, string HashingAlgorithm)
        {
            try
            {
                PelroRio_TripleDES_Crypto objCrypto = new PelroRio_TripleDES_Crypto();

                byte[] key;
                using (HashAlgorithm objHashProvider = HashAlgorithm.Create(HashingAlgorithm))
                {
                    key = objHashProvider.ComputeHash(System.Text.Encoding.Unicode.GetBytes(Key));
                    key = objHashProvider.TransformFinalBlock(key, 0, key.Length);
                    objHashProvider.Clear();
                }
                if (key.Length < 24 || key.Length > 24)
                {
                    key = (byte[])Utils.CopyArray((Array)key, (Array)new byte[24]);
                }

                byte[] IV;
                using (IVGenerator objIVGenerator = new IVGenerator(Key, 8))
                {
                    IV = objIVGenerator.GetIV();
                }

                // CipherText must be Base64. Encrypt returns raw bytes, so a caller converts them
                // to Base64 before passing them here.
                byte[] PWDBytes = Convert.FromBase64String(CipherText);
                return objCrypto.Decrypt(key, IV, PWDBytes);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal byte[] Encrypt(string HashedKey, string PlainText)
        {
            try
            {
                PelroRio_TripleDES_Crypto objCrypto = new PelroRio_TripleDES_Crypto();

                // Unicode encoding gives two bytes per character. A 12-character key fills the 24
                // bytes exactly, an 8-character key gives 16 bytes padded with 8 zeros, and longer
                // keys are cut to their first 12 characters.
                byte[] key = System.Text.Encoding.Unicode.GetBytes(HashedKey);
                if (key.Length < 24 || key.Length > 24)
                {
                    key = (byte[])Utils.CopyArray((Array)key, (Array)new byte[24]);
                }

                byte[] IV;
                using (IVGenerator objIVGenerator = new IVGenerator(HashedKey, 8))
                {
                    IV = objIVGenerator.GetIV();
                }

                byte[] PWDBytes = Core_String.StringToByte(PlainText);
                return objCrypto.Encrypt(key, IV, PWDBytes);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal string Decrypt(string HashedKey, string CipherText)
        {
            try
            {
                PelroRio_TripleDES_Crypto objCrypto = new PelroRio_TripleDES_Crypto();

                byte[] key = System.Text.Encoding.Unicode.GetBytes(HashedKey);
                if (key.Length < 24 || key.Length > 24)
                {
                    key = (byte[])Utils.CopyArray((Array)key, (Array)new byte[24]);
                }

                byte[] IV;
                using (IVGenerator objIVGenerator = new IVGenerator(HashedKey, 8))
                {
                    IV = objIVGenerator.GetIV();
                }

                // As in the hashed-key Decrypt, CipherText must be Base64.
                byte[] PWDBytes = Convert.FromBase64String(CipherText);
                return objCrypto.Decrypt(key, IV, PWDBytes);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
