/*
 * Sends the service's log writes to a shared Logger, and gates debug and information output on
 * per-entity configuration switches. The constructor reads both switches once and normalises each
 * to "Y", "YES" or "N". DebugLog and InformationLog check their switch on every call, while
 * WarningLog and ErrorLog always write. Each level then passes through WriteLog, which maps the
 * LogType to a one-letter code and dispatches to the matching Logger method. OLogger is used
 * without a null check, so it must be set before any log call.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using System;

namespace PelroRio.Services.UCP_RFQ
{
    internal class LogMessages
    {
        /// <summary>
        /// Receives every write; the constructor assigns it and the setter can replace it later.
        /// </summary>
        internal Logger OLogger { get; set; }

        /// <summary>
        /// Internal levels; LogMessageType gives each of these four members its own one-letter
        /// code.
        /// </summary>
        private enum LogType
        {
            Debug_Log = 0,
            Info_Log = 1,
            Error_log = 2,
            Warning_Log = 3,
        }

        /// <summary>
        /// Normalised debug switch: after construction it holds "Y", "YES" or "N", and only the
        /// first two enable DebugLog.
        /// </summary>
        private string DocGenEnableDebugLogWritting { get; set; }
        private string DocGenEnableInformationLogWritting { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public LogMessages(Logger PLogger, int HomeEntityId)
        {
            this.OLogger = PLogger;
            // The config value is upper-cased and trimmed before it is tested, so " yes " becomes
            // "YES" and enables logging, while "true" or "1" fall through to "N".
            DocGenEnableDebugLogWritting = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UcpRfq_EnableDebugLogWritting", HomeEntityId, "").ToUpper().Trim();
            // An empty or blank setting turns debug logging on by default instead of off.
            if (string.IsNullOrEmpty(DocGenEnableDebugLogWritting) || string.IsNullOrWhiteSpace(DocGenEnableDebugLogWritting))
            {
                DocGenEnableDebugLogWritting = "Y";
            }
            else
            {
                if (DocGenEnableDebugLogWritting.ToUpper().Trim() == "Y" || DocGenEnableDebugLogWritting.ToUpper().Trim() == "YES")
                {
                    DocGenEnableDebugLogWritting = DocGenEnableDebugLogWritting.ToUpper().Trim();
                }
                else
                {
                    DocGenEnableDebugLogWritting = "N";
                }
            }
            // The information switch follows the same rules: blank becomes "Y", "Y" and "YES" are
            // kept, and anything else becomes "N". The early returns end the constructor once the
            // value is settled.
            DocGenEnableInformationLogWritting = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UcpRfq_EnableInformationLogWritting", HomeEntityId, "").ToUpper().Trim();
            if (string.IsNullOrEmpty(DocGenEnableInformationLogWritting) || string.IsNullOrWhiteSpace(DocGenEnableInformationLogWritting))
            {
                DocGenEnableInformationLogWritting = "Y";
                return;
            }
            if (DocGenEnableInformationLogWritting.ToUpper().Trim() == "Y" || DocGenEnableInformationLogWritting.ToUpper().Trim() == "YES")
            {
                DocGenEnableInformationLogWritting = DocGenEnableInformationLogWritting.ToUpper().Trim();
                return;
            }
            DocGenEnableInformationLogWritting = "N";
        }

        /// <summary>
        /// Debug Log
        /// </summary>
        internal void DebugLog(string logMessage)
        {
            // Compares against the exact normalised forms set in the constructor, so a switch of
            // "N" drops the message without any trace.
            if (DocGenEnableDebugLogWritting == "YES" || DocGenEnableDebugLogWritting == "Y")
            {
                this.WriteLog(LogType.Debug_Log, logMessage);
            }
        }

        /// <summary>
        /// Warning Log
        /// </summary>
        internal void WarningLog(string logMessage)
        {
            // Warnings bypass both switches and are always written.
            this.WriteLog(LogType.Warning_Log, logMessage);
        }

        /// <summary>
        /// Information Log
        /// </summary>
        internal void InformationLog(string logMessage)
        {
            if (DocGenEnableInformationLogWritting == "YES" || DocGenEnableInformationLogWritting == "Y")
            {
                this.WriteLog(LogType.Info_Log, logMessage);
            }
        }

        /// <summary>
        /// Error Log
        //          NOTE : Inner Exception Added
        /// </summary>
        internal void ErrorLog(string logMessage, Exception _Exception = null)
        {
            // When an exception is passed, logMessage itself is not written. Instead the log gets
            // the exception's full ToString text, followed by one labelled entry for each inner
            // exception, up to five levels. Without an exception, only logMessage is written.
            if (_Exception != null)
            {

                this.WriteLog(LogType.Error_log, _Exception.ToString());

                // The nested checks find how deep the inner chain goes, capped at five. For
                // example, an exception that wraps two inner exceptions fails the third-level
                // test, so exactly two inner entries are written. Inner exceptions below the fifth
                // level get no separate entry.
                if (_Exception.InnerException != null)
                {

                    if (_Exception.InnerException.InnerException != null)
                    {

                        if (_Exception.InnerException.InnerException.InnerException != null)
                        {

                            if (_Exception.InnerException.InnerException.InnerException.InnerException != null)
                            {

                                if (_Exception.InnerException.InnerException.InnerException.InnerException.InnerException != null)
                                {
                                    this.WriteLog(LogType.Error_log, "Inner Exception Level1 : " + _Exception.InnerException.ToString());
                                    this.WriteLog(LogType.Error_log, "Inner Exception Level2 : " + _Exception.InnerException.InnerException.ToString());
                                    this.WriteLog(LogType.Error_log, "Inner Exception Level3 : " + _Exception.InnerException.InnerException.InnerException.ToString());
                                    this.WriteLog(LogType.Error_log, "Inner Exception Level4 : " + _Exception.InnerException.InnerException.InnerException.InnerException.ToString());
                                    this.WriteLog(LogType.Error_log, "Inner Exception Level5 : " + _Exception.InnerException.InnerException.InnerException.InnerException.InnerException.ToString());
                                }
                                else
                                {
                                    this.WriteLog(LogType.Error_log, "Inner Exception Level1 : " + _Exception.InnerException.ToString());
                                    this.WriteLog(LogType.Error_log, "Inner Exception Level2 : " + _Exception.InnerException.InnerException.ToString());
                                    this.WriteLog(LogType.Error_log, "Inner Exception Level3 : " + _Exception.InnerException.InnerException.InnerException.ToString());
                                    this.WriteLog(LogType.Error_log, "Inner Exception Level4 : " + _Exception.InnerException.InnerException.InnerException.InnerException.ToString());
                                }
                            }
                            else {
                                this.WriteLog(LogType.Error_log, "Inner Exception Level1 : " + _Exception.InnerException.ToString());
                                this.WriteLog(LogType.Error_log, "Inner Exception Level2 : " + _Exception.InnerException.InnerException.ToString());
                                this.WriteLog(LogType.Error_log, "Inner Exception Level3 : " + _Exception.InnerException.InnerException.InnerException.ToString());
                            }
                        }
                        else {
                            this.WriteLog(LogType.Error_log, "Inner Exception Level1 : " + _Exception.InnerException.ToString());
                            this.WriteLog(LogType.Error_log, "Inner Exception Level12 : " + _Exception.InnerException.InnerException.ToString()); 
                        }
                    }
                    else {
                        this.WriteLog(LogType.Error_log, "Inner Exception Level1 : " + _Exception.InnerException.ToString());
                    }

                }
            }
            else
            {
                this.WriteLog(LogType.Error_log, logMessage);
            }
        }

        /// <summary>
        /// writing log.
        /// </summary>
        private void WriteLog(LogType eLogType, string logMessage)
        {
            // Every level passes through here; the method only forwards to write_to_doc_log_file.
            this.write_to_doc_log_file(eLogType, logMessage);
        }

        private void write_to_doc_log_file(LogType eLogType, string print_string)
        {
            // The letter from LogMessageType selects the Logger method. The empty code, returned
            // only for a value outside the four defined members, falls to the information writer.
            switch (LogMessageType(eLogType))
            {
                case "D":
                    this.OLogger.LogDebugMessage(print_string);
                    return;
                case "I":
                    this.OLogger.LogInformationMessage(print_string);
                    return;
                case "E":
                    this.OLogger.LogErrorMessage(print_string);
                    return;
                case "W":
                    this.OLogger.LogWarningMessage(print_string);
                    return;
                default:
                    this.OLogger.LogInformationMessage(print_string);
                    return;
            }
        }

        private string LogMessageType(LogType eLogType)
        {
            try
            {
                // Debug maps to "D", Error to "E", Info to "I" and Warning to "W"; these letters
                // must match the cases in write_to_doc_log_file.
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
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
