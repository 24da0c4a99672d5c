/*
 * PBKDF2 helpers: GenerateHash derives 32 bytes with Rfc2898DeriveBytes from a word, a salt and an
 * iteration count, treating a null word as empty. GetRandomSalt returns random bytes from the
 * system generator.
 */
using System.Security.Cryptography;

namespace PelroRio.SVCLib.Core.Cryptography
{
    internal class PelroRio_PBKDF2_Hash
    {

        private const int SaltByteLength = 64;
        private const int DerivedKeyLength = 32;

        public PelroRio_PBKDF2_Hash() { }

        internal static byte[] GenerateHash(string SecurityWord, byte[] Salt, int Iterations)
        {
            string encryptionKey = SecurityWord ?? string.Empty;

            byte[] hashedKey;
            using (Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes(encryptionKey, Salt, Iterations))
            {
                hashedKey = deriveBytes.GetBytes(DerivedKeyLength);
            }

            return hashedKey;
        }

        internal static byte[] GetRandomSalt()
        {
            // The array holds SaltByteLength + 1, that is 65 bytes.
            byte[] salt = new byte[SaltByteLength + 1];
            using (RNGCryptoServiceProvider provider = new RNGCryptoServiceProvider())
            {
                provider.GetBytes(salt);
            }
            return salt;
        }
    }
}
