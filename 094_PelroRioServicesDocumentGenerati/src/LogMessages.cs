/*
 * Sends service log messages either to a shared logger or to an in-memory buffer, as set by
 * per-entity configuration read once in the constructor. The four flags for debug, detailed debug,
 * information and local buffering are each normalised to "Y", "YES" or "N", so the log methods
 * compare only against those values. Each public method filters by its flag, then passes the
 * message to WriteLog. WriteLog adds a timestamp in buffered mode and hands the text to
 * Write_to_doc_log_file, which maps the level to a one-letter code. That letter decides whether a
 * prefixed line is appended to MyLocalLoggerSB or the matching logger method is called.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Text;

namespace PelroRio.Services.DocumentGeneration
{
    class LogMessages
    {
        /// <summary>
        /// Receives every message while local logging is on, one line each made of a level letter,
        /// a pipe and the text; the field is public, so other code can read or replace it.
        /// </summary>
        public StringBuilder MyLocalLoggerSB;

        #region "Properties"
        /// <summary>
        /// Gets every message while local logging is off; it is used without a null check, so it
        /// must be set whenever that mode is active.
        /// </summary>
        internal Logger OLogger { get; set; }
        /// <summary>
        /// After construction, each flag below holds only "Y", "YES" or "N".
        /// </summary>
        private string EnableDebugLogWritting { get; set; }
        private string EnableInformationLogWritting { get; set; }
        private string UseLocalLogger { get; set; }
        private string EnableDetailedDebugLogWritting { get; set; }
        #endregion

        #region "constructor"
        /// <summary>
        /// HomeEntityId selects the entity whose configuration values are read; each flag is read
        /// only once here, so this instance does not see configuration changes made after
        /// construction.
        /// </summary>
        public LogMessages(Logger PLogger, int HomeEntityId)
        {
            OLogger = PLogger;

            // The value is upper-cased and trimmed before the test, so " yes " becomes "YES" and
            // is kept, while other text such as "true" or "1" becomes "N"; an empty or whitespace
            // result also gives "N".
            this.EnableDebugLogWritting = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_EnableDebugLogWritting", HomeEntityId, "").ToUpper().Trim();
            if (String.IsNullOrEmpty(this.EnableDebugLogWritting) || String.IsNullOrWhiteSpace(this.EnableDebugLogWritting))
            {
                this.EnableDebugLogWritting = "N";
            }
            else if (this.EnableDebugLogWritting.ToUpper().Trim() == "Y" || this.EnableDebugLogWritting.ToUpper().Trim() == "YES")
            {
                this.EnableDebugLogWritting = this.EnableDebugLogWritting.ToUpper().Trim();
            }
            else
            {
                this.EnableDebugLogWritting = "N";
            }

            // Same normalisation as the debug flag, applied to information messages.
            this.EnableInformationLogWritting = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_EnableInformationLogWritting", HomeEntityId, "").ToUpper().Trim();
            if (String.IsNullOrEmpty(this.EnableInformationLogWritting) || String.IsNullOrWhiteSpace(this.EnableInformationLogWritting))
            {
                this.EnableInformationLogWritting = "N";
            }
            else if (this.EnableInformationLogWritting.ToUpper().Trim() == "Y" || this.EnableInformationLogWritting.ToUpper().Trim() == "YES")
            {
                this.EnableInformationLogWritting = this.EnableInformationLogWritting.ToUpper().Trim();
            }
            else
            {
                this.EnableInformationLogWritting = "N";
            }
            // When set, every message goes to the MyLocalLoggerSB buffer instead of OLogger, and
            // each line gets a timestamp.
            this.UseLocalLogger = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_UseLocalLogger", HomeEntityId, "").ToUpper().Trim();
            if (String.IsNullOrEmpty(this.UseLocalLogger) || String.IsNullOrWhiteSpace(this.UseLocalLogger))
            {
                this.UseLocalLogger = "N";
            }
            else if (this.UseLocalLogger.ToUpper().Trim() == "Y" || this.UseLocalLogger.ToUpper().Trim() == "YES")
            {
                this.UseLocalLogger = this.UseLocalLogger.ToUpper().Trim();
            }
            else
            {
                this.UseLocalLogger = "N";
            }
            // Has an effect only together with the debug flag, because DetailedDebugLog routes its
            // messages through DebugLog.
            this.EnableDetailedDebugLogWritting = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_EnableDetailedDebugLogWritting", HomeEntityId, "").ToUpper().Trim();
            if (String.IsNullOrEmpty(this.EnableDetailedDebugLogWritting) || String.IsNullOrWhiteSpace(this.EnableDetailedDebugLogWritting))
            {
                this.EnableDetailedDebugLogWritting = "N";
            }
            else if (this.EnableDetailedDebugLogWritting.ToUpper().Trim() == "Y" || this.EnableDetailedDebugLogWritting.ToUpper().Trim() == "YES")
            {
                this.EnableDetailedDebugLogWritting = this.EnableDetailedDebugLogWritting.ToUpper().Trim();
            }
            else
            {
                this.EnableDetailedDebugLogWritting = "N";
            }

            MyLocalLoggerSB = new StringBuilder();
            // The buffer always starts with one blank line before any message.
            MyLocalLoggerSB.AppendLine("");
        }
        #endregion

        #region "Funtions"
        internal void DebugLog(String logMessage)
        {
            if(this.EnableDebugLogWritting=="YES" || this.EnableDebugLogWritting=="Y")
                WriteLog(LogType.Debug_Log, logMessage);
        }

        /// <summary>
        /// Needs both the detailed debug flag and the plain debug flag; with only the detailed flag
        /// set, the message is dropped inside DebugLog.
        /// </summary>
        internal void DetailedDebugLog(String logMessage)
        {
            if(this.EnableDetailedDebugLogWritting == "YES" || this.EnableDetailedDebugLogWritting=="Y")
                DebugLog(logMessage);
        }

        /// <summary>
        /// No flag is checked, so warnings are always written.
        /// </summary>
        internal void WarningLog(String logMessage)
        {
            WriteLog(LogType.Warning_Log, logMessage);
        }

        internal void InformationLog(String logMessage)
        {
            if (this.EnableInformationLogWritting == "YES" || this.EnableInformationLogWritting == "Y")
                WriteLog(LogType.Info_Log, logMessage);
        }

        /// <summary>
        /// When an exception is passed, logMessage itself is not written: the exception's ToString
        /// goes out first, then one line per inner exception. For example, an exception with two
        /// nested inner exceptions gives three lines: the outer text, "Inner Exception Level1" and
        /// "Inner Exception Level2". Exception.ToString already contains the inner exception text,
        /// so the same details also appear in the first line.
        /// </summary>
        internal void ErrorLog(String logMessage, Exception _Exception = null)
        {
            if (_Exception != null)
            {
                WriteLog(LogType.Error_log, _Exception.ToString());
                if (_Exception.InnerException != null)
                {
                    if (_Exception.InnerException.InnerException != null)
                    {
                        if (_Exception.InnerException.InnerException.InnerException != null)
                        {
                            if (_Exception.InnerException.InnerException.InnerException.InnerException != null)
                            {
                                // Five levels is as deep as the chain is followed; any sixth or
                                // deeper inner exception appears only inside the ToString output
                                // of the levels above it.
                                if (_Exception.InnerException.InnerException.InnerException.InnerException.InnerException != null)
                                {
                                    WriteLog(LogType.Error_log, "Inner Exception Level1 : " + _Exception.InnerException.ToString());
                                    WriteLog(LogType.Error_log, "Inner Exception Level2 : " + _Exception.InnerException.InnerException.ToString());
                                    WriteLog(LogType.Error_log, "Inner Exception Level3 : " + _Exception.InnerException.InnerException.InnerException.ToString());
                                    WriteLog(LogType.Error_log, "Inner Exception Level4 : " + _Exception.InnerException.InnerException.InnerException.InnerException.ToString());
                                    WriteLog(LogType.Error_log, "Inner Exception Level5 : " + _Exception.InnerException.InnerException.InnerException.InnerException.InnerException.ToString());
                                }
                                else
                                {
                                    WriteLog(LogType.Error_log, "Inner Exception Level1 : " + _Exception.InnerException.ToString());
                                    WriteLog(LogType.Error_log, "Inner Exception Level2 : " + _Exception.InnerException.InnerException.ToString());
                                    WriteLog(LogType.Error_log, "Inner Exception Level3 : " + _Exception.InnerException.InnerException.InnerException.ToString());
                                    WriteLog(LogType.Error_log, "Inner Exception Level4 : " + _Exception.InnerException.InnerException.InnerException.InnerException.ToString());
                                }
                            }
                            else
                            {
                                WriteLog(LogType.Error_log, "Inner Exception Level1 : " + _Exception.InnerException.ToString());
                                WriteLog(LogType.Error_log, "Inner Exception Level2 : " + _Exception.InnerException.InnerException.ToString());
                                WriteLog(LogType.Error_log, "Inner Exception Level3 : " + _Exception.InnerException.InnerException.InnerException.ToString());
                            }
                        }
                        else
                        {
                            WriteLog(LogType.Error_log, "Inner Exception Level1 : " + _Exception.InnerException.ToString());
                            WriteLog(LogType.Error_log, "Inner Exception Level2 : " + _Exception.InnerException.InnerException.ToString());
                        }
                    }
                    else
                    {
                        WriteLog(LogType.Error_log, "Inner Exception Level1 : " + _Exception.InnerException.ToString());
                    }
                }

            }
            else
            {
                // Without an exception, only the plain message is written, at error level.
                WriteLog(LogType.Error_log, logMessage);
            }

        }

        private void WriteLog(LogType eLogType, String logMessage)
        {
            // Timestamps are added only in buffered mode, as "Time : 14:05:09:123 : " followed by
            // the message; the shared logger gets the bare text.
            if (UseLocalLogger=="Y" || UseLocalLogger=="YES")
                this.Write_to_doc_log_file(eLogType, "Time : "+ DateTime.Now.ToString("HH:mm:ss:fff")+ " : " + logMessage);
            else
                this.Write_to_doc_log_file(eLogType, logMessage);
        }

        private void Write_to_doc_log_file(LogType eLogType, String print_string)
        {
            // The buffer field is public and may have been set to null from outside, so it is
            // recreated before anything is appended.
            if (MyLocalLoggerSB == null)
                MyLocalLoggerSB = new StringBuilder();

            // Each level either becomes a buffer line prefixed with its letter or goes to the
            // OLogger method of the same level.
            switch (LogMessageType(eLogType))
            {
                case "D":                    
                    if (UseLocalLogger=="Y" || UseLocalLogger=="YES")
                        MyLocalLoggerSB.AppendLine("D|" + print_string);
                    else
                        OLogger.LogDebugMessage(print_string);
                    break;
                case "I":
                    if (UseLocalLogger == "Y" || UseLocalLogger == "YES")
                        MyLocalLoggerSB.AppendLine("I|" + print_string);
                    else
                        OLogger.LogInformationMessage(print_string);
                        break;
                case "E":
                    if (UseLocalLogger == "Y" || UseLocalLogger == "YES")
                        MyLocalLoggerSB.AppendLine("E|" + print_string);
                    else
                        OLogger.LogErrorMessage(print_string);
                    break;
                case "W":
                    if (UseLocalLogger == "Y" || UseLocalLogger == "YES")
                        MyLocalLoggerSB.AppendLine("W|" + print_string);
                    else
                        OLogger.LogWarningMessage(print_string);
                    break;
                // Reached only for the empty letter that LogMessageType returns for values outside
                // the enum; such messages are handled as information.
                default:
                    if (UseLocalLogger == "Y" || UseLocalLogger == "YES")
                        MyLocalLoggerSB.AppendLine("I|" + print_string);
                    else
                        OLogger.LogInformationMessage(print_string);
                    break;
            }


        }

        /// <summary>
        /// Maps the level to the single letter that serves both as the switch key and as the prefix
        /// of buffered lines; any value not listed gives an empty string.
        /// </summary>
        private String LogMessageType(LogType eLogType)
        {
            try
            {

                switch (eLogType)
                {
                    case LogType.Debug_Log:
                        return "D";
                    case LogType.Error_log:
                        return "E";
                    case LogType.Info_Log:
                        return "I";
                    case LogType.Warning_Log:
                        return "W";
                    default:
                        return "";
                }

            }
            catch (Exception e)
            {
                throw e;
            }

        }

        #region Enums
        /// <summary>
        /// Used only inside this class to choose the level letter; the code here never reads the
        /// numeric values.
        /// </summary>
        private enum LogType
        {
            Debug_Log = 0,
            Info_Log = 1,
            Error_log = 2,
            Warning_Log = 3
        }
        #endregion
        #endregion

    }
}
