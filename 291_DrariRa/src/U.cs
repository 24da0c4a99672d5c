/*
 * Defines the password-manager interface and static helpers for converting secure strings,
 * choosing the disk text encoding, and reading stored login passwords. The external login password
 * is read from a file named in the INI settings. It is stripped of its random padding and
 * decrypted with the cipher named by PreviousKeyGenerationMethod. The application password is read
 * from a database table whose name comes from the INI file and is checked before it is placed in
 * the query. It is decrypted only when the INI flags select the DEFAULT cipher. Errors are written
 * to one shared logger.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.SysUtil;
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Security;
using System.Runtime.InteropServices;
namespace DrariRa {
    /// <summary>
    /// The single operation that managers implement and call on their inner manager. True means the
    /// change went through, and ProcessResponseMessage carries text back to the caller.
    /// </summary>
    public interface IFinIQDBPasswordManager {
        bool ChangePassword(string DatabaseUserName, string OldPassword, string NewPassword, string Cipher, ref string ProcessResponseMessage);
    }
    public sealed class UtilMethods {
        private static AppLogger oAppLogger = new AppLogger(My.MySettingsProperty.Settings.TRACEPATH);
        /// <summary>
        /// Copies the secure string into an unmanaged Unicode buffer and reads it back as a managed
        /// string. The finally block zeroes and frees the buffer whether or not the read succeeded.
        /// </summary>
        public static string ToUnSecureString(SecureString S) {
            IntPtr unmanagedString = IntPtr.Zero;
            try {
                unmanagedString = System.Runtime.InteropServices.Marshal.SecureStringToGlobalAllocUnicode(S);
                return Marshal.PtrToStringUni(unmanagedString);
            }
            catch (Exception ex) {
                throw ex;
            }
            finally {
                System.Runtime.InteropServices.Marshal.ZeroFreeGlobalAllocUnicode(unmanagedString);
            }
        }
        /// <summary>
        /// A null string throws at s.Length. An empty string gives an empty SecureString. The
        /// result is left writable.
        /// </summary>
        public static SecureString ToSecureString(string s) {
            try {
                SecureString SS = new SecureString();
                if (s.Length > 0) {
                    foreach (char C in s.ToCharArray()) {
                        SS.AppendChar(C);
                    }
                }
                return SS;
            }
            catch (Exception ex) {
                throw ex;
            }
        }
        private static AppLogger Logger() {
            return oAppLogger;
        }
        /// <summary>
        /// Used both to write password files and to read them back in
        /// RemoveRandomCharInjectionFromFile, so writer and reader share the same setting.
        /// </summary>
        public static Encoding TextEncoding() {
            return Encoding.GetEncoding(My.MySettingsProperty.Settings.DiskFileEncoding);
        }
        internal static string GetExternalPelroRioLoginPassword(string CryptoKey, bool UseArgumentAsCryptoKey) {
            Logger().WriteDebug("UtilMethods:GetExternalPelroRioLoginPassword():get external PelroRio Login password");
            string sDecodedEncodedPassword = "";
            string retVal = string.Empty;
            try {
                // The file path comes from the INI file and defaults to empty.
                string sPasswordFileName = PELRORIO_INI_READER.Instance().Read("ReadFilePathName", "PelroRio_Value", "");
                // Unlike in Encrypt and Decrypt, this setting is not trimmed, so a value with
                // surrounding spaces matches neither branch and the result is empty.
                if (Operators.CompareString(CFGSET.PreviousKeyGenerationMethod(), "", false) == 0 | Operators.CompareString(Strings.UCase(CFGSET.PreviousKeyGenerationMethod()), "DEFAULT", false) == 0) {
                    var loCrypt = new PELRORIO_ENCRYPT_DECRYPT();
                    sDecodedEncodedPassword = RemoveRandomCharInjectionFromFile(sPasswordFileName);
                    retVal = Core_String.RemoveEscapeCharacter(loCrypt.Decrypt(sDecodedEncodedPassword));
                }
                else if (Operators.CompareString(Strings.UCase(CFGSET.PreviousKeyGenerationMethod()), "MSDN", false) == 0) {
                    sDecodedEncodedPassword = RemoveRandomCharInjectionFromFile(sPasswordFileName);
                    // With UseArgumentAsCryptoKey true, the MSDN branch decrypts nothing and an
                    // empty string is returned. Otherwise the fixed key name PelroRioLogin is used
                    // with the login context.
                    if (!UseArgumentAsCryptoKey) {
                        var PELRORIO_ED_PROCESSORobj = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject("PelroRioLogin", sDecodedEncodedPassword, PelroRioCyptoContext.PelroRioLoginPassword));
                        retVal = Core_String.RemoveEscapeCharacter((PELRORIO_ED_PROCESSORobj.Get_Decrypted_Val()));
                    }

                }
                return retVal;
            }
            catch (Exception ex) {
                Logger().WriteError(ex.ToString());
                // The error is logged, then rethrown to the caller.
                throw;
            }
        }
        /// <summary>
        /// Same padding removal as StripPelroRioChars, but it reads with the configured encoding
        /// and does not call DecodeStringIf. It keeps characters 1, 11, 21 and so on.
        /// </summary>
        private static string RemoveRandomCharInjectionFromFile(string sFileName) {
            string strPassWord = "";
            string prePass = "";
            int J = 0;
            string[] sArr = PelroRio.NDLib.Core.SysUtil.PelroRio_FileInfo.GetFileDataArray(TextEncoding(), sFileName);
            int sTmpTo = Information.UBound(sArr, 1);
            for (J = 0; J <= sTmpTo; J += 1)
                prePass = prePass + sArr[J];

            int I2 = Strings.Len(prePass);
            for (J = 1; J <= I2; J += 10)
                strPassWord = strPassWord + Strings.Mid(prePass, J, 1);

            return strPassWord;
        }
        public static string GetStoredPelroRioAppPassword() {
            Logger().WriteDebug("UtilMethods:GetStoredPelroRioAppPassword(): get pelrorio App password");
            string encrypted = "";
            string sCryptoMethod = string.Empty;
            string sOldEncryptionLogicFlag = string.Empty;
            string sCryptoKey = string.Empty;
            try {
                // Convert.ToString turns a null or DBNull result into an empty string, which makes
                // the method return empty at once.
                encrypted = Convert.ToString(PELRORIO_DB_FACTORY.CreateFactory().PelroRioLogin_Accessor("").ExecuteScalar("Select PelroRioLoginPassword from " + GetPelroRioAppPasswordStoreName(), ""));
                if (string.Compare(encrypted, "", false) == 0)
                    return "";

                // Missing settings default to MSDN and Y. With those defaults nothing is decrypted
                // and the result is empty.
                sCryptoMethod = PELRORIO_INI_READER.Instance().Read("BackEnd", "PreviousPelroRioAppEncryptionLogic", "");
                if (string.Compare(sCryptoMethod, "", false) == 0)
                    sCryptoMethod = "MSDN";

                sOldEncryptionLogicFlag = PELRORIO_INI_READER.Instance().Read("BackEnd", "OldPelroRioAppPasswordEncrypted", "");
                if (string.Compare(sOldEncryptionLogicFlag, "", false) == 0)
                    sOldEncryptionLogicFlag = "Y";

                sCryptoKey = "";
                // Decryption happens only when the flag starts with an uppercase Y and the method
                // is DEFAULT in any case. Every other combination returns empty.
                if (sOldEncryptionLogicFlag.StartsWith("Y"))
                    if (Operators.CompareString(Strings.UCase(sCryptoMethod), "DEFAULT", false) == 0)
                        sCryptoKey = PelroRio.NDLib.Core.Com.Core_String.RemoveEscapeCharacter(
                    new PELRORIO_ENCRYPT_DECRYPT().Decrypt(encrypted));
            }

            catch (Exception ex) {
                Logger().WriteError(ex.ToString());
                // On error a message box is shown, and the method returns the key built so far,
                // normally empty.
                Interaction.MsgBox("Error while getting User's Password", MsgBoxStyle.Exclamation, (My.MyProject.Application.Info.Title + ":GetStoredPelroRioAppPassword()"));
            }
            return sCryptoKey;
        }
        internal static string GetPelroRioAppPasswordStoreName() {
            string sRetVal = string.Empty;
            try {
                // Example: "dbo.Users" passes the check and is used as it stands. "Users;x" fails
                // the pattern and becomes PelroRioLoginTable.
                sRetVal = PELRORIO_INI_READER.Instance().Read("BackEnd", "DBUserSecurityInfoStoreName", "PelroRioLoginTable");
                // The name is concatenated into SQL, so only letters, digits, underscore, dot and
                // square brackets are accepted. Anything else, including empty, falls back to
                // PelroRioLoginTable.
                if (string.Compare(sRetVal, string.Empty, false) <= 0 || !Regex.IsMatch(sRetVal, @"^[A-Za-z0-9_\.\[\]]+$")) {
                    sRetVal = "PelroRioLoginTable";
                }
            }
            catch (Exception ex) {
                // Any failure while reading the setting is wrapped, with the original kept as the
                // inner exception.
                throw new Exception("GetPelroRioAppPasswordStoreName: PelroRio DB Access Process Failed!.", ex);
            }
            return sRetVal;
        }
    }
}
