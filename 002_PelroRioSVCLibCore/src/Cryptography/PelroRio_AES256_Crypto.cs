using System;
using System.IO;
using System.Security.Cryptography;
using Microsoft.VisualBasic;

namespace PelroRio.SVCLib.Core.Cryptography
{
    class PelroRio_AES256_Crypto
    {
        public PelroRio_AES256_Crypto()
        {
        }

        internal byte[] Encrypt(byte[] Key, byte[] IV, byte[] PWDBytes)
        {
            try
            {
                byte[] encrypted = null;
                using (AesCryptoServiceProvider objCryptoProvider = new AesCryptoServiceProvider())
                {
                    objCryptoProvider.KeySize = 256;
                    objCryptoProvider.BlockSize = 128;
                    objCryptoProvider.Mode = CipherMode.CBC;
                    objCryptoProvider.Key = Key;
                    objCryptoProvider.IV = IV;
                    using (ICryptoTransform objEncryptor = objCryptoProvider.CreateEncryptor())
                    {
                        using (MemoryStream MSStream = new MemoryStream())
                        {
                            using (CryptoStream CSEncrypt = new CryptoStream(MSStream, objEncryptor, CryptoStreamMode.Write))
                            {
                                CSEncrypt.Write(PWDBytes, 0, PWDBytes.Length);
                                CSEncrypt.FlushFinalBlock();
                                CSEncrypt.Close();
                            }
                            encrypted = MSStream.ToArray();
                            MSStream.Close();
                        }
                    }
                    objCryptoProvider.Clear();
                }
                return encrypted;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal string Decrypt(byte[] Key, byte[] IV, byte[] CipherBytes)
        {
            string DecyptedString = string.Empty;
            try
            {
                using (AesCryptoServiceProvider objCryptoProvider = new AesCryptoServiceProvider())
                {
                    objCryptoProvider.KeySize = 256;
                    objCryptoProvider.BlockSize = 128;
                    objCryptoProvider.Mode = CipherMode.CBC;
                    objCryptoProvider.Key = Key;
                    objCryptoProvider.IV = IV;
                    using (ICryptoTransform objDecryptor = objCryptoProvider.CreateDecryptor())
                    {
                        using (MemoryStream MSStream = new MemoryStream(CipherBytes))
                        {
                            using (CryptoStream CSDecrypt = new CryptoStream(MSStream, objDecryptor, CryptoStreamMode.Read))
                            {
                                DecyptedString = StreamToString(CSDecrypt);
                                CSDecrypt.Close();
                            }
                            MSStream.Close();
                        }
                    }
                    objCryptoProvider.Clear();
                }
                return DecyptedString;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private string StreamToString(CryptoStream buff)
        {
            try
            {
                string Returnstr = "";
                if (Information.IsNothing(buff) || !buff.CanRead)
                {
                    return string.Empty;
                }
                using (StreamReader objreader = new StreamReader(buff))
                {
                    Returnstr = objreader.ReadToEnd();
                }
                return Returnstr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
