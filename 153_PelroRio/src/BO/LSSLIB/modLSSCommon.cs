/*
 * Shared static helpers for the LSS code: fixed role and login name lists with case-insensitive
 * membership tests, the rule for who may run a password override, and two kinds of logging.
 * WriteLoginStatistics appends lines to a dated text file whose location comes from the INI
 * reader, with optional rollover through Logger.ControlLogFileSize. The Write*Log methods forward
 * to two cached Logger objects: a shared one built once, and one tied to a user and application
 * mode that is rebuilt whenever either changes.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.NDLib.Core.Com;
using System.Security.Authentication;
using PelroRio.NDLib.Core.SysUtil;
using System.IO;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.LSS;
using System.Linq;

namespace PelroRio.BO.LSSLIB
{
    /// <summary>
    /// Marked as a Visual Basic standard module, so its members are used without an instance, and
    /// every one of them is static or constant.
    /// </summary>
    [StandardModule()]
    sealed class modLSSCommon
    {
        #region "MODULE CONSTANTS"

        /// <summary>
        /// Role lists are comma-separated with no spaces. CheckExistsInCSV does not trim entries
        /// and the QList methods quote around each comma, so a space would become part of a name.
        /// </summary>
        internal const string C_SYS_GROUPROLE = "SysAdm,SysAut,SysReg,SupAdm,SupAut";
        internal const string C_ENT_GROUPROLE = "EntAdm,EntAut";
        internal const string C_GRP_GROUPROLE = "GrpAdm,GrpAut";
        internal const string C_AAR_LOGINS = "Adm,Aut,Reg";
        internal const string C_AUT_GROUPROLE = "SysAut,SupAut,EntAut,GrpAut";

        #endregion


        internal static string QListOfSystemGroupRole()
        {
            // For example, C_SYS_GROUPROLE becomes 'SysAdm','SysAut','SysReg','SupAdm','SupAut'.
            return "'" + C_SYS_GROUPROLE.Replace(",", "','") + "'";
        }

        internal static string QListOfEntityGroupRole()
        {
            return "'" + C_ENT_GROUPROLE.Replace(",", "','") + "'";
        }

        internal static string QListOfAllGroupRoles()
        {
            // Puts the system list and then the entity list into one quoted list of seven names;
            // group roles are left out.
            return "'" + C_SYS_GROUPROLE.Replace(",", "','") + "'" + "," + "'" + C_ENT_GROUPROLE.Replace(",", "','") + "'";
        }

        internal static string QListOfGroupAdministrationRoles()
        {
            return "'" + C_GRP_GROUPROLE.Replace(",", "','") + "'";
        }

        /// <summary>
        /// Checks whether the search term existant in the CSVString
        /// </summary>
        /// <param name="CSVSource">String Containing a CSV</param>
        /// <param name="SearchText">The word which has to be searched</param>
        /// <returns>TRUE if the search text found in the CSVSource else FALSE</returns>
        internal static bool CheckExistsInCSV(string CSVSource, string SearchText)
        {
            // Empty entries from doubled commas are dropped, and any entry equal to SearchText
            // ignoring case gives true, so ("Adm,Aut,Reg", "aut") is true. An entry " Aut" would
            // not match, and a null CSVSource throws NullReferenceException.
            return CSVSource.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries).Where(
                    word => 
                            string.Equals(word.ToLowerInvariant(), SearchText.ToLowerInvariant(), StringComparison.OrdinalIgnoreCase)
                        ).Count() > 0;
        }

        internal static bool IsAARUser(string UserName)
        {
            // Null or empty names return false before the lookup. Otherwise Adm, Aut or Reg in any
            // letter case counts, so "adm" is true.
            if (string.IsNullOrEmpty(UserName))
                return false;
            else if (string.CompareOrdinal(UserName, string.Empty) <= 0)
                    return false;
            else
                return CheckExistsInCSV(C_AAR_LOGINS, UserName);
        }

        internal static bool HAS_GRP_ADMAUT_ROLE(string Role)
        {
            // Follows the same pattern as IsAARUser: true only for GrpAdm or GrpAut, in any letter
            // case.
            if (string.IsNullOrEmpty(Role))
                return false;
            else if (string.CompareOrdinal(Role, string.Empty) <= 0)
                return false;
            else
                return CheckExistsInCSV(C_GRP_GROUPROLE, Role);
        }

        internal static bool Has_Non_ApplicationRole(string RoleOfUser)
        {
            // CompareOrdinal ranks null and empty at or below the empty string, so both count as
            // non-application roles and return true. Other values are trimmed and upper-cased, so
            // " application " returns false.
            if (string.CompareOrdinal(RoleOfUser, string.Empty) <= 0)
                return true;
            else
                return (string.CompareOrdinal(RoleOfUser.Trim().ToUpper(), "APPLICATION") != 0);
        }

        internal static bool IsSingleUser()
        {
            return true;
        }

        /// <summary>
        /// Builds the login-statistics file path from the INI LogPath, the login name when
        /// user-specific logging is on, and the current date. With no LogPath and login Adm, the
        /// result is the temp folder plus Login_Adm_, then the day, abbreviated month and
        /// four-digit year, then .log.
        /// </summary>
        private static string GetLogPath(string LoginName)
        {
            string strLogPath = string.Empty;
            string strTempPath = string.Empty;
            string strTempFile = string.Empty;

            strLogPath = PELRORIO_INI_READER.Instance().Read("Log", "LogPath", "");

            // Any non-empty LogPath is used; an empty or missing one falls back to the temp folder
            // and Login.log.
            if (string.CompareOrdinal(strLogPath, "") > 0)
            {
                strTempPath = PelroRio_FileInfo.GetDirectoryPath(strLogPath);
                strTempFile = PelroRio_FileInfo.GetFileName(strLogPath);
            }
            else
            {
                strTempPath = Path.GetTempPath();
                strTempFile = "Login.log";
            }

            var objFileInfo = new FileInfo(strTempFile);
            // Splitting on the extension leaves the base name in the last piece, so the suffixes
            // land before the extension, which is added back once.
            string[] strArr = strTempFile.Split(new string[] { objFileInfo.Extension }, StringSplitOptions.RemoveEmptyEntries);
            if ((string.CompareOrdinal(LoginName, "") > 0) && (LSS_PARAM.Instance().UserSpecificLog))
            {
                strArr[strArr.Length - 1] += "_" + LoginName;
            }

            strArr[strArr.Length - 1] = strArr[strArr.Length - 1] + "_" + Strings.Format(DateAndTime.Now, "ddMMMyyyy") + objFileInfo.Extension;

            strTempFile = (string.Join("", strArr));
            // Runs of \ / ? : * " < > | in the file name, such as ones coming from the login name,
            // become a single underscore; the directory part is not touched.
            strTempFile = Regex.Replace(strTempFile, @"[\\/?:*""><|]+", "_", RegexOptions.Compiled);
            strLogPath = strTempPath + @"\" + strTempFile;

            return strLogPath;
        }

        /// <summary>
        /// Appends LogMessage to the file from GetLogPath. A new StreamWriter is opened and closed
        /// for each write, so the file is not held between calls, and exceptions propagate
        /// unchanged.
        /// </summary>
        internal static void WriteLoginStatistics(string LogMessage, string LoginName, bool bAppendToFile = true)
        {
            string strLogPath = string.Empty;

            try
            {
                strLogPath = GetLogPath(LoginName);

                string strLogFileNameWithTimeStamp = string.Empty;
                int iMaximumSizeAllowedForLogFileInKiloBytes = 0;

                // Growth control applies only when the setting, trimmed, starts with an upper-case
                // Y. A non-numeric size falls back to 512 KB.
                if (PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth","").Trim().StartsWith("Y"))
                {
                    if (!int.TryParse(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes",""), out iMaximumSizeAllowedForLogFileInKiloBytes))
                    {
                        iMaximumSizeAllowedForLogFileInKiloBytes = 512;
                    }

                    // When Logger.ControlLogFileSize returns true, a "Continued from" note naming
                    // the value it left in strLogFileNameWithTimeStamp is written ahead of the
                    // message.
                    if (Logger.ControlLogFileSize(strLogPath, iMaximumSizeAllowedForLogFileInKiloBytes, ref strLogFileNameWithTimeStamp))
                    {
                        using (StreamWriter objWriter = new StreamWriter(strLogPath, bAppendToFile))
                        {
                            objWriter.WriteLine("\r\n" + "... Continued from " + strLogFileNameWithTimeStamp + "\r\n");
                        }
                    }
                }

                using (StreamWriter objWriter = new StreamWriter(strLogPath, bAppendToFile))
                {
                    objWriter.WriteLine(LogMessage);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Takes the same steps as the overload above but with no login name, so the file name
        /// never carries a user suffix.
        /// </summary>
        internal static void WriteLoginStatistics(string I_strLog, bool bAppendToFile = true)
        {
            try
            {
                string strLogPath = GetLogPath(string.Empty);
                string strLogFileNameWithTimeStamp = string.Empty;

                int iMaximumSizeAllowedForLogFileInKiloBytes = 0;

                if (PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "").Trim().StartsWith("Y"))
                {
                    if (!int.TryParse(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", ""), out iMaximumSizeAllowedForLogFileInKiloBytes))
                    {
                        iMaximumSizeAllowedForLogFileInKiloBytes = 512;
                    }

                    if (Logger.ControlLogFileSize(strLogPath, iMaximumSizeAllowedForLogFileInKiloBytes, ref strLogFileNameWithTimeStamp))
                    {
                        using (StreamWriter objWriter = new StreamWriter(strLogPath, bAppendToFile))
                        {
                            objWriter.WriteLine("\r\n" + "... Continued from " + strLogFileNameWithTimeStamp + "\r\n");
                        }
                    }
                }

                using (StreamWriter objWriter = new StreamWriter(strLogPath, bAppendToFile))
                {
                    objWriter.WriteLine(I_strLog);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true unless multi-entity mode is on and the entity setting
        /// NonAdmBasedPasswordOverride is false. In that case only the exact, case-sensitive roles
        /// SysAdm, EntAdm, SupAdm or GrpAdm pass, so EntAut and sysadm give false.
        /// </summary>
        internal static bool CanRunPasswordOverride(string Role)
        {
            if (PelroRio_LoginHandler.IsMultiEntityEnabled())
            {
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("NonAdmBasedPasswordOverride", 0L) == false)
                {
                    // The non-short-circuit & evaluates all four comparisons. CompareOrdinal
                    // accepts a null Role, which matches none and so returns false.
                    if (string.CompareOrdinal(Role, "SysAdm") != 0 & string.CompareOrdinal(Role, "EntAdm") != 0 & string.CompareOrdinal(Role, "SupAdm") != 0 & string.CompareOrdinal(Role, "GrpAdm") != 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Message-only overloads write through the shared logger from GetLogger(), while the
        /// overloads taking UserID and AppMode use the user-specific one.
        /// </summary>
        internal static void WriteDebugLog(string sMessage)
        {
            GetLogger().WriteLog(global::PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, sMessage);
        }

        internal static void WriteDebugLog(string sMessage, string UserID, string AppMode)
        {
            GetLogger(UserID, AppMode).WriteLog(global::PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, sMessage);
        }

        internal static void WriteInfoLog(string sMessage)
        {
            GetLogger().WriteLog(global::PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, sMessage);
        }

        internal static void WriteErrorLog(string sMessage)
        {
            GetLogger().WriteLog(global::PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, sMessage);
        }

        internal static void WriteErrorLog(string sMessage, string UserID, string AppMode)
        {
            GetLogger(UserID, AppMode).WriteLog(global::PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, sMessage);
        }

        internal static void WriteWarningLog(string sMessage)
        {
            GetLogger().WriteLog(global::PelroRio.NDLib.Core.Com.Core_Log.LogType.Warning_Log, sMessage);
        }

        internal static void WriteWarningLog(string sMessage, string UserID, string AppMode)
        {
            GetLogger(UserID, AppMode).WriteLog(global::PelroRio.NDLib.Core.Com.Core_Log.LogType.Warning_Log, sMessage);
        }

        internal static void WriteCriticalLog(string sMessage)
        {
            GetLogger().WriteLog(global::PelroRio.NDLib.Core.Com.Core_Log.LogType.Critical_log, sMessage);
        }

        internal static void WriteInfoLog(string sMessage, string UserID, string AppMode)
        {
            GetLogger(UserID, AppMode).WriteLog(global::PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, sMessage);
        }

        static object SyncRoot_GetUserSpecificLogger = new object();

        static Logger _GetUserSpecificLogger = null;

        private static Logger GetLogger(string UserID, string AppMode)
        {
            // The cached logger is reused only while its AppMode and UserName equal the arguments
            // ordinally. A change of either builds a new Logger, so alternating users rebuild it
            // on every call.
            if ((_GetUserSpecificLogger == null) || (string.CompareOrdinal(_GetUserSpecificLogger.AppMode, AppMode) != 0) || (string.CompareOrdinal(_GetUserSpecificLogger.UserName, UserID) != 0))
            {
                lock (SyncRoot_GetUserSpecificLogger)
                {
                    // A null or empty UserID becomes ADMIN and an empty AppMode becomes LSS. The
                    // directory of ServiceLogPath, the log level (defaulting to DEBUG) and the
                    // file format all come from the INI reader.
                    _GetUserSpecificLogger = new Logger(
                            Conversions.ToString(Interaction.IIf(string.CompareOrdinal(UserID, "") <= 0, "ADMIN", UserID)),
                            Conversions.ToString(Interaction.IIf(string.CompareOrdinal(AppMode, "") <= 0, "LSS", AppMode)),
                            "SYSTEM",
                            PelroRio_FileInfo.GetDirectoryPath(PELRORIO_INI_READER.Instance().Read("Log", "ServiceLogPath", "")),
                            PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", "DEBUG"),
                        PELRORIO_INI_READER.Instance().Read("Log", "WriteLogFileFormat", ""));
                }
            }
            return _GetUserSpecificLogger;
        }

        static object SyncRoot_GetNonUserLogger = new object();

        static Logger _GetNonUserLogger = null;

        /// <summary>
        /// Creates the shared logger on first use with user ADMIN and mode LSS, and never replaces
        /// it afterwards.
        /// </summary>
        private static Logger GetLogger()
        {
            try
            {
                if (_GetNonUserLogger == null)
                {
                    lock (SyncRoot_GetNonUserLogger)
                    {
                        _GetNonUserLogger = new Logger("ADMIN", "LSS",
                            "SYSTEM", PelroRio_FileInfo.GetDirectoryPath(PELRORIO_INI_READER.Instance().Read("Log", "ServiceLogPath","")),
                            true, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel","DEBUG"),
                        PELRORIO_INI_READER.Instance().Read("Log", "WriteLogFileFormat",""), true);
                    }
                }
                return _GetNonUserLogger;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
