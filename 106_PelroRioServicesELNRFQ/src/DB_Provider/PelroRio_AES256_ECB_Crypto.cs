namespace PelroRio.Services.ELNRFQ.DB_Provider
{
    using System;
    using System.Security.Cryptography;
    using System.IO;
    using System.Web;
    internal class PelroRio_AES256_ECB_Crypto
    {
        /// <summary>
        /// Encrypt the plain binary data into cipher text 
        /// </summary>
        /// <param name="Key">Secret key binary data</param>
        /// <param name="paramCipherMode">Cipher mode used for the encryption process (CBC, OFB, CFB, ECB)</param>
        /// <param name="paramPaddingMode">Padding mode used to fill up the last block (for example PKCS7)</param>
        /// <returns>Cipher text binrary data</returns>
        internal byte[] Encrypt(byte[] Key, byte[] IV, byte[] PWDBytes, System.Security.Cryptography.CipherMode paramCipherMode, System.Security.Cryptography.PaddingMode paramPaddingMode)
        {
            byte[] EncryptedBytes = null;
            try
            {
                using (AesCryptoServiceProvider AES = new AesCryptoServiceProvider())
                {
                    AES.KeySize = 256;
                    AES.BlockSize = 128;

                    AES.Mode = paramCipherMode;
                    bool IsECB = true;
                    AES.Padding = paramPaddingMode;

                    AES.Key = Key;
                    AES.IV = IV;

                    //This is the ecryptyion process
                    using (ICryptoTransform Encryptor = AES.CreateEncryptor())
                    {
                        //The MemoryStream is acting as resizable in-memory buffer. So we don't have write any value to file to get the encrypted text
                        using (MemoryStream MStrm = new MemoryStream())
                        {
                            using (CryptoStream CStrm = new CryptoStream(MStrm, Encryptor, CryptoStreamMode.Write))
                            {
                                CStrm.Write(PWDBytes, 0, PWDBytes.Length);

                                CStrm.FlushFinalBlock();
                                CStrm.Close();
                            }

                            EncryptedBytes = MStrm.ToArray();
                            MStrm.Close();
                        }
                    }

                    AES.Clear();
                }

                return EncryptedBytes;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Decrypt into the cipher text into plain text 
        /// </summary>
        /// <param name="Key">Secret key binary data</param>
        /// <param name="CipherBytes">Cipher text binrary data</param>
        /// <returns>Plain text</returns>
        internal string Decrypt(byte[] Key, byte[] IV, byte[] CipherBytes)
        {
            string PlainText = string.Empty;
            try
            {
                using (AesCryptoServiceProvider AES = new AesCryptoServiceProvider())
                {
                    AES.KeySize = 256;
                    AES.BlockSize = 128;

                    AES.Mode = CipherMode.ECB;
                    AES.Key = Key;
                    AES.IV = IV;

                    //This is the decryptyion process
                    using (ICryptoTransform Decryptor = AES.CreateDecryptor())
                    {
                        //The MemoryStream is acting as resizable in-memory buffer. So we don't have read any values from the file to get the encrypted text
                        using (MemoryStream MStrm = new MemoryStream(CipherBytes))
                        {
                            using (CryptoStream CStrm = new CryptoStream(MStrm, Decryptor, CryptoStreamMode.Read))
                            {
                                PlainText = StreamToString(CStrm);
                                CStrm.Close();
                            }

                            MStrm.Close();
                        }
                    }

                    AES.Clear();
                }

                return PlainText;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        private string StreamToString(CryptoStream Buff)
        {
            string strMsg = "";
            try
            {
                if ((Buff == null) || (Buff.CanRead == false))
                {
                    return string.Empty;
                }
                using (StreamReader reader = new StreamReader(Buff))
                {
                    strMsg = reader.ReadToEnd();
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }
            return strMsg;
        }

    }
}
