/*
 * Performs AES-256 encryption of text with a key taken either from a hash of a key string or from
 * the UTF-16 bytes of an already hashed key string. The IV always comes from IVGenerator over that
 * same key string, so encrypting and decrypting with one key rebuild the same IV without storing
 * it. Encrypt returns raw bytes while Decrypt expects Base64 text, so callers must Base64-encode
 * the ciphertext between the two.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace PelroRio.SVCLib.Core.Cryptography
{
    class PelroRio_AES256_WITH_HASHEDKEY_Crypto
    {
        public PelroRio_AES256_WITH_HASHEDKEY_Crypto()
        {
        }
        internal byte[] Encrypt(string Key, string PlainText, string HashingAlgorithm)
        {
            byte[] hashedkey;
            byte[] inputvector;
            PelroRio_AES256_Crypto enc;
            byte[] Ret = null;
            try
            {
                enc = new PelroRio_AES256_Crypto();
                // Only the name SHA256 uses SHA256CryptoServiceProvider directly; other names go
                // through HashAlgorithm.Create, which returns null for unknown names, so the call
                // on it throws.
                if (HashingAlgorithm.ToUpper() == "SHA256")
                {
                    using (var hasher = new System.Security.Cryptography.SHA256CryptoServiceProvider())
                    {
                        hashedkey = hasher.ComputeHash(Encoding.Unicode.GetBytes(Key));
                        // TransformFinalBlock returns a copy of the bytes it is given, so
                        // hashedkey ends up as the ComputeHash digest: 32 bytes for SHA256, 16 for
                        // MD5.
                        hashedkey = hasher.TransformFinalBlock(hashedkey, 0, hashedkey.Length);
                        hasher.Clear();
                    }
                }
                else
                {
                    using (var hasher = System.Security.Cryptography.HashAlgorithm.Create(HashingAlgorithm))
                    {
                        hashedkey = hasher.ComputeHash(Encoding.Unicode.GetBytes(Key));
                        hashedkey = hasher.TransformFinalBlock(hashedkey, 0, hashedkey.Length);
                        hasher.Clear();
                    }
                }
                // The IV is built from the unhashed key, and GetIV is called before disposal
                // clears the generator's reference.
                using (IVGenerator ivg = new IVGenerator(Key)) { inputvector = ivg.GetIV(); }
                byte[] PlainTextBytes = NDLib.Core.Com.Core_String.StringToByte(PlainText);
                Ret = enc.Encrypt(hashedkey, inputvector, PlainTextBytes);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                enc = null;
            }
            return Ret;
        }
        internal string Decrypt(string Key, string CipherText, string HashingAlgorithm)
        {
            string Ret = null;
            try
            {
                byte[] hashedkey;
                byte[] inputvector = null;
                PelroRio_AES256_Crypto dec = new PelroRio_AES256_Crypto();
                // Decryption always resolves the algorithm through HashAlgorithm.Create, including
                // for SHA256.
                using (var hasher = System.Security.Cryptography.HashAlgorithm.Create(HashingAlgorithm))
                {
                    hashedkey = hasher.ComputeHash(Encoding.Unicode.GetBytes(Key));
                    hashedkey = hasher.TransformFinalBlock(hashedkey, 0, hashedkey.Length);
                    hasher.Clear();
                }
                using (IVGenerator ivg = new IVGenerator(Key)) { inputvector = ivg.GetIV(); }
                // The ciphertext must be Base64; invalid input throws FormatException.
                byte[] CipherTextBytes = Convert.FromBase64String(CipherText);
                Ret = dec.Decrypt(hashedkey, inputvector, CipherTextBytes);
            }
            catch (Exception ex)
            {
                throw;
            }
            return Ret;
        }
        internal byte[] Encrypt(string HashedKey, string PlainText)
        {
            byte[] inputvector;
            PelroRio_AES256_Crypto enc;
            byte[] Ret = null;
            try
            {
                enc = new PelroRio_AES256_Crypto();
                // The hashed key string's UTF-16 bytes are used directly as the AES key, two bytes
                // per character, so a 16-character string gives 32 bytes.
                byte[] hashedkey = Encoding.Unicode.GetBytes(HashedKey);
                // Here the IV is derived from the hashed key string itself.
                using (IVGenerator ivg = new IVGenerator(HashedKey)) { inputvector = ivg.GetIV(); }
                byte[] PlainTextBytes = NDLib.Core.Com.Core_String.StringToByte(PlainText);
                Ret = enc.Encrypt(hashedkey, inputvector, PlainTextBytes);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                enc = null;
            }
            return Ret;
        }
        internal string Decrypt(string HashedKey, string CipherText)
        {
            string Ret = null;
            try
            {
                byte[] inputvector = null;
                PelroRio_AES256_Crypto dec = new PelroRio_AES256_Crypto();
                byte[] hashedkey = Encoding.Unicode.GetBytes(HashedKey);
                using (IVGenerator ivg = new IVGenerator(HashedKey)) { inputvector = ivg.GetIV(); }
                byte[] CipherTextBytes = Convert.FromBase64String(CipherText);
                Ret = dec.Decrypt(hashedkey, inputvector, CipherTextBytes);
            }
            catch (Exception ex)
            {
                throw;
            }
            return Ret;
        }
    }
}
