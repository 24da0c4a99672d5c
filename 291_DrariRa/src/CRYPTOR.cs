/*
 * Encrypts and decrypts password strings with one of two back-end ciphers, chosen by the
 * KeyGenerationMethod setting. Login and alt ciphers are also padded with random characters for
 * storage in password files. Encrypt picks the cipher, strips escape characters from its output,
 * then pads it when the context calls for that. StripPelroRioChars reverses the padding when a
 * file is read, while Decrypt picks the cipher the same way and does not remove any padding
 * itself. A method value that is neither empty, DEFAULT nor MSDN makes both Encrypt and Decrypt
 * return an empty string.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Cryptography;
using System;
namespace DrariRa {
    public class Cryptor {
        public Cryptor() {
        }
        /// <summary>
        /// Key is used only on the MSDN path. CryptoContext feeds the MSDN cipher and also decides
        /// whether the result is padded, even on the DEFAULT path.
        /// </summary>
        public static string Encrypt(string Key, string PlainText, PelroRio.SVCLib.Core.Cryptography.PelroRioCyptoContext CryptoContext) {
            try {
                string retVal = string.Empty;
                // The value is trimmed and uppercased. An empty value selects DEFAULT. Any other
                // value than DEFAULT or MSDN makes Encrypt return an empty string.
                string UpVal = CFGSET.KeyGenerationMethod().Trim().ToUpper();
                if (string.Compare(UpVal, "", false) == 0 || string.Compare(UpVal, "DEFAULT", false) == 0) {
                    PELRORIO_ENCRYPT_DECRYPT Encryptor = new PELRORIO_ENCRYPT_DECRYPT();
                    retVal = Core_String.RemoveEscapeCharacter(Encryptor.Encrypt(PlainText));
                }
                else if (Operators.CompareString(UpVal, "MSDN", false) == 0) {
                    var PELRORIO_ED_PROCESSORobj = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(Key, PlainText, CryptoContext));
                    retVal = Core_String.RemoveEscapeCharacter((PELRORIO_ED_PROCESSORobj.Get_Encrypted_Val()));
                }
                var CryptoContextCopy = CryptoContext;
                // Only the login and alt ciphers, which go to password files, get random padding.
                // StripPelroRioChars and the files' readers remove it by keeping every tenth
                // character.
                if (CryptoContextCopy == PelroRioCyptoContext.PelroRioLoginPassword || CryptoContextCopy == PelroRioCyptoContext.PelroRioAltPassword) {
                    // A cipher of n characters comes back 10n characters long. An empty result
                    // from an unrecognised method stays empty.
                    retVal = EmbedPelroRioChars(retVal);
                }
                return retVal;
            }
            catch (Exception ex) {
                throw ex;
            }
        }
        /// <summary>
        /// Chooses the cipher with the same empty, DEFAULT and MSDN rules as Encrypt, but applies
        /// no padding step, so padded text must be stripped before it reaches this method.
        /// </summary>
        public static string Decrypt(string Key, string Cipher, PelroRio.SVCLib.Core.Cryptography.PelroRioCyptoContext CryptoContext) {
            try {
                string retVal = string.Empty;
                string fin = string.Empty;
                fin = CFGSET.KeyGenerationMethod().Trim();
                // As in Encrypt, this value is trimmed, so " MSDN" selects MSDN. An empty value
                // selects DEFAULT.
                if (Operators.CompareString(fin, "", false) == 0 | Operators.CompareString((fin.ToUpper()), "DEFAULT", false) == 0) {
                    PELRORIO_ENCRYPT_DECRYPT Decryptor = new PELRORIO_ENCRYPT_DECRYPT();
                    retVal = Core_String.RemoveEscapeCharacter(Decryptor.Decrypt(Cipher));
                }
                else if (Operators.CompareString((fin.ToUpper()), "MSDN", false) == 0) {
                    var PELRORIO_ED_PROCESSORobj = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(Key, Cipher, CryptoContext));
                    retVal = Core_String.RemoveEscapeCharacter((PELRORIO_ED_PROCESSORobj.Get_Decrypted_Val()));
                }
                return retVal;
            }
            catch (Exception ex) {
                throw ex;
            }
        }
        /// <summary>
        /// Inserts nine random characters after each cipher character, so input character k lands
        /// at position 10(k-1)+1. Example: "AB" becomes "A", nine random characters, "B", nine
        /// more, 20 characters in all. Keeping positions 1 and 11 gives back "AB".
        /// </summary>
        private static string EmbedPelroRioChars(string Cipher) {
            int i = 0;
            string sRandomChar = string.Empty;
            string c1 = string.Empty;
            int iIndex = 0;
            // Each entry is a character code, and every padding character is drawn from these 25
            // codes.
            string[] ValidRandomChars = "41,94,45,63,92,37,58,95,44,39,59,125,93,38,64,104,36,121,40,123,56,81,65,89,99"
                .Split(',');
            int iEnd = Strings.Len(Cipher);

            for (i = 1; i <= iEnd; i += 1) {
                sRandomChar = "";
                var iLoop = 1;
                // Each pass adds one character while iLoop counts from 1 to 9, giving nine padding
                // characters per cipher character.
                do {
                    // Rnd returns a value in [0,1), so 25 times it, truncated, gives an index from
                    // 0 to 24, which stays inside the 25-entry array.
                    iIndex = (int)(Conversion.Int(25 * (VBMath.Rnd())));
                    if (iIndex <= 25)
                        sRandomChar += (Conversions.ToString(Strings.Chr((int)(Conversions.ToInteger(ValidRandomChars[iIndex])))));
                    else
                        iLoop -= 1;
                    iLoop += 1;
                } while (iLoop <= 9);
                c1 = c1 + Strings.Mid(Cipher, i, 1) + sRandomChar;
            }
            return c1;
        }
        /// <summary>
        /// Reads the file lines, joins them with no separator, decodes the text, then keeps
        /// characters 1, 11, 21 and so on. This is the inverse of EmbedPelroRioChars.
        /// </summary>
        public static string StripPelroRioChars(string PasswordFileName) {
            try {
                string strPassWord = string.Empty;
                string[] prePass;
                string DecodedEncodedPassword = string.Empty;
                string DecodedEncodedPasswordFinal = string.Empty;

                prePass = PelroRio.NDLib.Core.SysUtil.PelroRio_FileInfo.GetFileDataArray(PasswordFileName);
                for (int J = 0; J <= Information.UBound(prePass, 1); J += 1) {
                    strPassWord += prePass[J];
                }
                DecodedEncodedPassword = CryptLibMethods.DecodeStringIf(strPassWord);

                int Length = Strings.Len(DecodedEncodedPassword);
                // A decoded length of 20 keeps K = 1 and K = 11. A length of 0 skips the loop and
                // returns an empty string.
                for (int K = 1; K <= Length; K += 10) {
                    DecodedEncodedPasswordFinal = DecodedEncodedPasswordFinal + Strings.Mid(DecodedEncodedPassword, K, 1);
                }

                return DecodedEncodedPasswordFinal;
            }
            catch (Exception ex) {
                throw ex;
            }
        }
    }
}
