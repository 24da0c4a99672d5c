/*
 * Builds one log line per call in an INTERNAL or EXTERNAL layout chosen by a format name, and
 * passes it to the adapter's LogMessage together with the logger identifier and the target file
 * path. Callers go through the Write_Log_To_File overload that takes a debug flag, then through
 * the format dispatcher, and then into one layout method. On any exception, each layout method
 * adds a warning entry to the Windows event log and rethrows, so the caller still sees the
 * failure.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Text;
using System.Reflection;
using PelroRio.NDLib.LogAdapter;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


namespace PelroRio.NDLib.Core.Com
{
    /// <summary>
    /// Writes log lines through an IPelroRioLogAdapter in one of two line layouts, and writes to
    /// the Windows event log when that fails.
    /// </summary>
    public class Core_Log
    {
        private const string P_ConstApplication_Name = "PelroRio";
        private const string P_ConstEvent_Log_Name = "Application";

        #region "System.Diagnostics.EventLogEntryType Error/Warning/information"

        /// <summary>
        /// The event source name is PELRORIO- plus the current app domain's friendly name. Any
        /// failure of the write is caught and returned as false, so this can be called from error
        /// handling without throwing again.
        /// </summary>
        public static bool WriteToWindowsEventLog(string MessageText, System.Diagnostics.EventLogEntryType eEventType = System.Diagnostics.EventLogEntryType.Information)
        {
            try
            {
                MessageText = EncryptLogMessageIf(MessageText);

                System.Diagnostics.EventLog.WriteEntry("PELRORIO-" + AppDomain.CurrentDomain.FriendlyName, MessageText, eEventType);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        #endregion

        #region "LOG FILE FUNCTION"


        /// <summary>
        /// The format name is trimmed and upper-cased, so internal, INTERNAL and " External " are
        /// all recognised. Blank or unknown names use the INTERNAL layout.
        /// </summary>
        internal static Core_Const.ProcessStatus Write_Log_To_File(LogType eLogType, string AppMode, string LogMessage, string LogFileName, string EntityName, string LogFileFormat, string LoggerIdentifier, PelroRio.NDLib.LogAdapter.Interfaces.IPelroRioLogAdapter LogAdpater)
        {
            Core_Const.ProcessStatus functionReturnValue ;

            string LogFileFormatType = Strings.UCase(Strings.Trim(LogFileFormat));

            switch (LogFileFormatType)
            {
                case "INTERNAL":
                    functionReturnValue = Write_Log_To_File_INTERNAL_Way(eLogType, AppMode, LogMessage, LogFileName, EntityName, LoggerIdentifier, LogAdpater);
                    break;
                case "EXTERNAL":
                    functionReturnValue = Write_Log_To_File_EXTERNAL_Way(eLogType, AppMode, LogMessage, LogFileName, EntityName, LoggerIdentifier, LogAdpater);
                    break;
                default:
                    functionReturnValue = Write_Log_To_File_INTERNAL_Way(eLogType, AppMode, LogMessage, LogFileName, EntityName, LoggerIdentifier, LogAdpater);
                    break;
            }

            return functionReturnValue;

        }

        /// <summary>
        /// Writes an EXTERNAL line: yyyy-MM-dd|HH:mm:ss|fff|LEVEL|APPLICATION|ENTITY|-|message,
        /// with no line break at the end.
        /// </summary>
        private static Core_Const.ProcessStatus Write_Log_To_File_EXTERNAL_Way(LogType eLogType, string AppMode, string LogMessage, string LogFileName, string EntityName, string LoggerIdentifier, PelroRio.NDLib.LogAdapter.Interfaces.IPelroRioLogAdapter LogAdpater)
        {
            Core_Const.ProcessStatus functionReturnValue;
            StringBuilder LogMessageToLog = null;

            try
            {
                LogMessageToLog = new StringBuilder();

                // An error message containing carriage returns is logged as one line per piece,
                // each with its own prefix. With CRLF text, every piece after the first starts
                // with the line feed. The pieces hold no carriage return, so the recursive call
                // never splits again, and a failure in any piece propagates.
                if (eLogType == LogType.Error_log)
                {
                    var arrLogMessage = LogMessage.Split('\r');
                    if (arrLogMessage.Length > 1)
                    {
                        foreach (string DetLogMessage in arrLogMessage)
                            Write_Log_To_File_EXTERNAL_Way(eLogType, AppMode, DetLogMessage, LogFileName, EntityName, LoggerIdentifier, LogAdpater);
                        return Core_Const.ProcessStatus.PS_Successful;
                    }
                }

                LogMessageToLog.Append(Strings.Format(DateAndTime.Now.Date, "yyyy-MM-dd")).Append("|");
                LogMessageToLog.Append(Strings.Format(DateAndTime.Now.ToLocalTime(), "HH:mm:ss")).Append("|");
                LogMessageToLog.Append(Strings.Format(DateTime.Now, "fff")).Append("|");

                switch (eLogType)
                {
                    case LogType.Debug_Log:
                        LogMessageToLog.Append("DEBUG");
                        break;
                    case LogType.Info_Log:
                        LogMessageToLog.Append("INFO");
                        break;
                    case LogType.Error_log:
                        LogMessageToLog.Append("ERROR");
                        break;
                    case LogType.Warning_Log:
                        LogMessageToLog.Append("WARNING");
                        break;
                    case LogType.Critical_log:
                        LogMessageToLog.Append("CRITICAL");
                        break;


                }
                LogMessageToLog.Append("|");
                // Application field is the entry assembly name in upper case with PELRORIO, DNET
                // and '_' removed. GetEntryAssembly can be null when the entry point is not a
                // managed executable.
                string Application_Name = Assembly.GetEntryAssembly().GetName().Name;
                // For an entry assembly named PelroRio_Batch_DNet, these steps give
                // PELRORIO_BATCH_DNET, then _BATCH_DNET, then _BATCH_, and finally BATCH.
                Application_Name = Application_Name.ToUpper().Replace("PELRORIO", "");
                Application_Name = Application_Name.ToUpper().Replace("DNET", "");
                Application_Name = Application_Name.ToUpper().Replace("_", "");

                LogMessageToLog.Append(Application_Name).Append("|");

                // Nothing sorts below the empty string, and CompareString treats null as empty, so
                // only an empty or null name gets the ENTITY placeholder; a name made only of
                // spaces is kept.
                if (Operators.CompareString(EntityName, "", false) <= 0)
                {
                    EntityName = "ENTITY";
                }

                LogMessageToLog.Append(EntityName).Append("|");
                LogMessageToLog.Append("-").Append("|").Append(LogMessage);

                // The blank file name check comes after the line is built, and the
                // FileNotFoundException it throws goes through the catch below like any other
                // failure.
                if (Operators.CompareString(Strings.Trim(LogFileName), "", false) == 0)
                {
                    throw new FileNotFoundException("Log filename is blank.");
                }
                var strLogMessageEncr = EncryptLogMessageIf(LogMessageToLog.ToString());
                LogMessageToLog = null;
                LogMessageToLog = new StringBuilder(strLogMessageEncr);
                LogAdpater.LogMessage(new LogAdapter.DTO.LogData() { LoggerIdentifier = LoggerIdentifier, LogMessage = LogMessageToLog.ToString(), FullyQualifiedLogFilePath = LogFileName });
                return Core_Const.ProcessStatus.PS_Successful;
            }
            catch (Exception ex)
            {
                functionReturnValue = Core_Const.ProcessStatus.PS_Unsuccessful;
                // The event log entry is written only when the exception message is not blank. It
                // records the exception source and message and the original log text, and the
                // exception is rethrown in both cases.
                if (Operators.CompareString(Strings.Trim(ex.Message), "", false) != 0)
                {
                    WriteToWindowsEventLog("Error Source : " + ex.Source + "\r\n" + "Function Name : Write_PelroRio_Log_To_File \r\n"
                    + "Error Number : " + Conversions.ToString(Information.Err().Number) + "\r\n"
                    + "Error Description : " + ex.Message + "\r\n"
                    + "Original Error Description : " + LogMessage, System.Diagnostics.EventLogEntryType.Warning);
                }
                throw ex;
            }
            finally
            {
                LogMessageToLog = null;
            }
        }

        /// <summary>
        /// Writes an INTERNAL line: the level letter D, I, E, W or C, then dd-MMM-yyyy
        /// HH:mm:ss.fff, AppMode, LoggerIdentifier, and the trimmed entity name with " : " before
        /// the message, ending in a line break from AppendLine. Unlike EXTERNAL, a multi-line error
        /// message stays a single entry.
        /// </summary>
        private static Core_Const.ProcessStatus Write_Log_To_File_INTERNAL_Way(LogType eLogType, string AppMode, string LogMessage, string LogFileName, string EntityName, string LoggerIdentifier, PelroRio.NDLib.LogAdapter.Interfaces.IPelroRioLogAdapter LogAdpater)
        {
            Core_Const.ProcessStatus functionReturnValue;
            StringBuilder LogMessageToLog = null;

            try
            {
                LogMessageToLog = new StringBuilder();
                switch (eLogType)
                {
                    case LogType.Debug_Log:
                        LogMessageToLog.Append("D");
                        break;
                    case LogType.Info_Log:
                        LogMessageToLog.Append("I");
                        break;
                    case LogType.Error_log:
                        LogMessageToLog.Append("E");
                        break;
                    case LogType.Warning_Log:
                        LogMessageToLog.Append("W");
                        break;
                    case LogType.Critical_log:
                        LogMessageToLog.Append("C");
                        break;
                }

                LogMessageToLog.Append("|");

                LogMessageToLog.Append(Strings.Format(DateAndTime.Now.Date, "dd-MMM-yyyy")).Append(" ").Append(Strings.Format(DateAndTime.Now.ToLocalTime(), "HH:mm:ss.fff")).Append("|");

                LogMessageToLog.Append(AppMode).Append("|");

                LogMessageToLog.Append(LoggerIdentifier).Append("|");

                LogMessageToLog.Append(Strings.Trim(EntityName)).Append(" : ").Append(LogMessage).AppendLine();

                if (Operators.CompareString(Strings.Trim(LogFileName), "", false) == 0)
                {
                    throw new FileNotFoundException("Log filename is blank.");
                }

                LogAdpater.LogMessage(new LogAdapter.DTO.LogData() { LoggerIdentifier = LoggerIdentifier, LogMessage = EncryptLogMessageIf(LogMessageToLog.ToString()), FullyQualifiedLogFilePath = LogFileName });

                return Core_Const.ProcessStatus.PS_Successful;
            }
            catch (Exception ex)
            {
                functionReturnValue = Core_Const.ProcessStatus.PS_Unsuccessful;
                if (Operators.CompareString(Strings.Trim(ex.Message), "", false) != 0)
                {
                    WriteToWindowsEventLog("Error Source : " + ex.Source + "\r\n" + "Function Name : Write_PelroRio_Log_To_File \r\n"
                    + "Error Number : " + Conversions.ToString(Information.Err().Number) + "\r\n"
                    + "Error Description : " + ex.Message + "\r\n"
                    + "Original Error Description : " + LogMessage, System.Diagnostics.EventLogEntryType.Warning);
                }
                throw ex;
            }

        }

        /// <summary>
        /// When DebugFlag is false, debug entries are reported as successful without being written.
        /// Every other level is always passed on.
        /// </summary>
        internal static Core_Const.ProcessStatus Write_Log_To_File(LogType eLogType, string AppMode, string LogMessage, string LogFileName, string EntityName, bool DebugFlag, string LogFileFormat, string LoggerIdentifier, PelroRio.NDLib.LogAdapter.Interfaces.IPelroRioLogAdapter LogAdpater)
        {
            Core_Const.ProcessStatus functionReturnValue;

            switch (eLogType)
            {
                case LogType.Debug_Log:
                    if (DebugFlag)
                        functionReturnValue = Write_Log_To_File(LogType.Debug_Log, AppMode, LogMessage, LogFileName, EntityName, LogFileFormat, LoggerIdentifier, LogAdpater);
                    else
                        functionReturnValue = Core_Const.ProcessStatus.PS_Successful;
                    break;
                default:
                    functionReturnValue = Write_Log_To_File(eLogType, AppMode, LogMessage, LogFileName, EntityName, LogFileFormat, LoggerIdentifier, LogAdpater);
                    break;
            }
            return functionReturnValue;
        }


        public enum LogType
        {
            Debug_Log,
            Info_Log,
            Error_log,
            Warning_Log,
            Critical_log
        }


        private enum enmErrLevel : int
        {
            lInfo = 1536,
            lWarning = 2560,
            lError = 3584
        }

        #endregion

        #region "Encryption / Decryption for Log"

        private static string EncryptLogMessageIf(string PlainText)
        {
            return PlainText;
        }

        private static string DecryptLogMessageIf(Object CipherText)
        {
            return Conversions.ToString(CipherText);
        }
        #endregion
    }
}
