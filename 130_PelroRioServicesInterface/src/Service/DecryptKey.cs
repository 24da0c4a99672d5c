/*
 * Provides symmetric encryption, decryption and hashing helpers, and each call is bracketed by the
 * passed-in logger's begin and end debug markers. The first two methods hand a key and a value to
 * the PelroRio crypto processor and turn any failure into an empty string. The External methods
 * instead use AES-CBC with PKCS7 padding directly, and they log and rethrow on failure.
 * ExternalEncryptData and ExternalDecryptData work as a pair: the decryptor takes the first 16
 * bytes of the Base64 payload as its IV, matching the extra 16-byte block the encryptor places
 * ahead of the text. The SHA-256 helper is static and needs no instance.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Cryptography;
using System;
using System.Text;

namespace PelroRio.Services.Interface.Service
{
    internal class DecryptKey
    {
               

        /// <summary>
        /// Returns the processor's decrypted value for the given key and value, or an empty string
        /// when either input is blank or whitespace-only. Every failure is caught, logged and
        /// turned into an empty string, including a null argument reaching Trim. Callers therefore
        /// cannot tell a failed decryption from blank input.
        /// </summary>
        internal string GetDescryptValue(Logger logger, string keyValue, string plainTxt)
        {
            string I_Key = string.Empty;
            string I_PlainText = string.Empty;

            string DecryptedColValue = string.Empty;
            PELRORIO_ED_PROCESSOR oFinIQEDPProcessor;

            try
            {
                logger.WriteMethodBeginDebugSymbol();

                I_Key = keyValue;
                I_PlainText = plainTxt;

                // The blank check runs before the processor is built; for example, a key of "  "
                // skips decryption entirely and returns "".
                if (I_Key.Trim() != "" && I_PlainText.Trim() != "")
                {                
                    // The factory pairs the key and value under the Other context; GetEncryptValue
                    // builds the processor the same way.
                    oFinIQEDPProcessor = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(I_Key, I_PlainText, PelroRioCyptoContext.Other));
                    DecryptedColValue = oFinIQEDPProcessor.Get_Decrypted_Val();
                }

                return DecryptedColValue;
            }
            catch (Exception oException)
            {
                String errorMessage = oException.ToString();
                logger.LogErrorMessage("Error while Descrypt " + errorMessage);
                return "";

            }
            finally
            {
                logger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Mirrors GetDescryptValue but asks the processor for the encrypted value under the Other
        /// context. Blank input and any exception both yield an empty string here too.
        /// </summary>
        internal string GetEncryptValue(Logger logger, string keyValue, string plainTxt)
        {
            string I_Key = string.Empty;
            string I_PlainText = string.Empty;

            string EncryptedColValue = string.Empty;
            PELRORIO_ED_PROCESSOR oFinIQEDPProcessor;

            try
            {
                logger.WriteMethodBeginDebugSymbol();

                I_Key = keyValue;
                I_PlainText = plainTxt;

                if (I_Key.Trim() != "" && I_PlainText.Trim() != "")
                {
                    oFinIQEDPProcessor = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(I_Key, I_PlainText, PelroRioCyptoContext.Other));
                    EncryptedColValue = oFinIQEDPProcessor.Get_Encrypted_Val(PelroRioCyptoContext.Other);
                }

                return EncryptedColValue;
            }
            catch (Exception oException)
            {
                String errorMessage = oException.ToString();
                logger.LogErrorMessage("Error while GetEncryptValue " + errorMessage);
                return "";

            }
            finally
            {
                logger.WriteMethodEndDebugSymbol();
            }
        }

        // CASA-279195 To encrypt the REST GET Request URL with encrypted data; encryption methos is AES CBC with PKCS 7 padding.
        internal string ExternalEncryptData(Logger logger, string textData, string Encryptionkey)
        {
            // Mode, padding and key are set before the encryptor is created. IV is never assigned,
            // so the algorithm's own generated IV is used and is not returned to the caller.
            System.Security.Cryptography.RijndaelManaged objrij = new System.Security.Cryptography.RijndaelManaged();
            //set the mode for operation of the algorithm   
            try
            {
                logger.WriteMethodBeginDebugSymbol();
                objrij.Mode = System.Security.Cryptography.CipherMode.CBC;
                //set the padding mode used in the algorithm.   
                //PaddingMode.PKCS7;  The PKCS #7 padding string consists of a sequence of bytes, each of which is equal to the total number of padding bytes added.
                objrij.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                //set the key; must be 16, 24 or 32 bytes
                var keyBytes = System.Text.Encoding.UTF8.GetBytes(Encryptionkey);
                byte[] IVBytes = new byte[16];
                // A wrong-length key fails at this assignment rather than during encryption, and
                // the catch below logs and rethrows it.
                objrij.Key = keyBytes;
                //Creates a symmetric AES encryptor object using the current key and initialization vector (IV).  
                byte[] oEncryptedData = Encoding.UTF8.GetBytes(textData);
                // The output is the Base64 of one extra 16-byte block followed by the encrypted
                // text. Under CBC, that first cipher block acts as the IV for every later block,
                // which is how ExternalDecryptData recovers the text without the generated IV. For
                // example, 5 bytes of text make a 21-byte buffer, which PKCS7 pads to 32 bytes,
                // giving 44 Base64 characters.
                byte[] encryptedDataWithIV = new byte[oEncryptedData.Length + 16]; // 16 bytes -> 128 bit 

                Array.Copy(IVBytes, 0, encryptedDataWithIV, 0, 16);
                Array.Copy(oEncryptedData, 0, encryptedDataWithIV, 16, oEncryptedData.Length);
                string cipherText = Convert.ToBase64String(objrij.CreateEncryptor().TransformFinalBlock(encryptedDataWithIV, 0, encryptedDataWithIV.Length));
                return cipherText;

            }
            catch (Exception oException)
            {
                String errorMessage = oException.ToString();
                logger.LogErrorMessage("Error while ExternalEncryptData " + errorMessage);
                throw oException;
            }
            finally
            {
                logger.WriteMethodEndDebugSymbol();
            }
        }

        // Input your Encrypted Data & Encryption Secret.
        internal string ExternalDecryptData(Logger logger, string EncryptedText, string Encryptionkey)
        {
            System.Security.Cryptography.RijndaelManaged objrij = new System.Security.Cryptography.RijndaelManaged();
            try
            {
                logger.WriteMethodBeginDebugSymbol();
                objrij.Mode = System.Security.Cryptography.CipherMode.CBC;
                objrij.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                // Text that is not valid Base64 throws a FormatException here; like every failure
                // in this method, it is logged and rethrown.
                byte[] combinedIvCt = Convert.FromBase64String(EncryptedText);
                //Gets or sets the symmetric key that is used for decryption.
                var keyBytes = System.Text.Encoding.UTF8.GetBytes(Encryptionkey);


                // The first cipher block becomes the IV, so decrypting the remaining blocks
                // returns exactly the text that followed the prefix block; the prefix never
                // appears in the result.
                byte[] oriIv = new byte[16]; // 16 bytes -> 128 bit
                Array.Copy(combinedIvCt, 0, oriIv, 0, oriIv.Length);
                objrij.Key = keyBytes;
                objrij.IV = oriIv;

                // A payload shorter than 16 bytes makes this length negative and throws. The
                // remainder must be a multiple of 16 with valid PKCS7 padding for the decryptor to
                // accept it.
                byte[] ciphertextBytes = new byte[combinedIvCt.Length - 16];
                Array.Copy(combinedIvCt, 16, ciphertextBytes, 0, ciphertextBytes.Length);

                // Creates an ICryptoTransform used to decrypt the data. 
                byte[] plaintextBytesAfterDecryption = objrij.CreateDecryptor().TransformFinalBlock(ciphertextBytes, 0, ciphertextBytes.Length);

                return System.Text.Encoding.UTF8.GetString(plaintextBytesAfterDecryption);
            }
            catch (Exception oException)
            {
                string errorMessage = oException.ToString();
                logger.LogErrorMessage("Error while ExternalEncryptData " + errorMessage);
                throw oException;
            }
            finally
            {
                logger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns the SHA-256 digest of the UTF-8 bytes of text as lowercase hex, two characters
        /// per byte, so the result is always 64 characters; for example, a byte 0x0A appends "0a".
        /// A null text throws, which is logged and rethrown.
        /// </summary>
        internal static string ExternalEncryptDataHashSha256(Logger logger, string text)
        {
            try
            {
                logger.WriteMethodBeginDebugSymbol();
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
                System.Security.Cryptography.SHA256Managed hashstring = new System.Security.Cryptography.SHA256Managed();
                byte[] hash = hashstring.ComputeHash(bytes);
                string hashString = string.Empty;
                foreach (byte x in hash)
                {
                    hashString += String.Format("{0:x2}", x);
                }

                return hashString;
            }
            catch (Exception ex)
            {
                string errorMessage = ex.ToString();
                logger.LogErrorMessage("Error while ExternalEncryptDataHashSha256 " + errorMessage);
                throw ex;
            }
            finally
            {
                logger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
