/*
 * Wraps a Logger with per-entity switches. The constructor reads two config flags once and
 * normalises each to "Y", "YES" or "N". DebugLog and InformationLog write only when their flag is
 * on, while WarningLog and ErrorLog always write. Every message passes through WriteLog, which
 * adds a time stamp, then write_to_doc_log_file, which maps the LogType via LogMessageType to a
 * one-letter code and calls the matching Logger method. The flags are fixed at construction, so a
 * config change needs a new instance.
 */
using System;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.DocGen.TemplateUsedTags
{
    class LogMessages
    {
        #region Property Declaration
        /// <summary>
        /// Every write goes through this logger, so a null one throws on the first message that is
        /// actually written.
        /// </summary>
        internal Logger OLogger { get; set; }
        private string DocGenEnableDebugLogWritting { get; set; }
        private string DocGenEnableInformationLogWritting { get; set; }

        #endregion

        #region
        public LogMessages(Logger PLogger, int HomeEntityId)
        {
            OLogger = PLogger;
            // The value is upper-cased and trimmed as soon as it is read, so " yes " reaches the
            // checks below as "YES". A null from the lookup would throw on ToUpper before the
            // blank check.
            DocGenEnableDebugLogWritting = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_EnableDebugLogWritting", HomeEntityId, "").ToUpper().Trim();

            if (string.IsNullOrEmpty(DocGenEnableDebugLogWritting) || string.IsNullOrWhiteSpace(DocGenEnableDebugLogWritting))
                DocGenEnableDebugLogWritting = "N";
            else
            {
                // Only "Y" and "YES" are kept; anything else, such as "TRUE" or "1", becomes "N".
                // That is why DebugLog tests for just those two values.
                if (DocGenEnableDebugLogWritting.ToUpper().Trim() == "Y")
                    DocGenEnableDebugLogWritting = DocGenEnableDebugLogWritting.ToUpper().Trim();
                else if (DocGenEnableDebugLogWritting.ToUpper().Trim() == "YES")
                    DocGenEnableDebugLogWritting = DocGenEnableDebugLogWritting.ToUpper().Trim();
                else
                    DocGenEnableDebugLogWritting = "N";

            }

            // Same normalisation, read independently so debug and information logging can be
            // switched separately. Unlike ConfigData, which turns a blank value into "Y" for these
            // keys, a blank here gives "N" and the logging stays off.
            DocGenEnableInformationLogWritting = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_EnableInformationLogWritting", HomeEntityId, "").ToUpper().Trim();

            if (string.IsNullOrEmpty(DocGenEnableInformationLogWritting) || string.IsNullOrWhiteSpace(DocGenEnableInformationLogWritting))
                DocGenEnableInformationLogWritting = "N";
            else
            {
                if (DocGenEnableInformationLogWritting.ToUpper().Trim() == "Y")
                    DocGenEnableInformationLogWritting = DocGenEnableInformationLogWritting.ToUpper().Trim();
                else if (DocGenEnableInformationLogWritting.ToUpper().Trim() == "YES")
                    DocGenEnableInformationLogWritting = DocGenEnableInformationLogWritting.ToUpper().Trim();
                else
                    DocGenEnableInformationLogWritting = "N";
            }

        }
        #endregion

        #region User defined enum
        /// <summary>
        /// Internal categories only; LogMessageType converts each one into the letter that
        /// write_to_doc_log_file switches on.
        /// </summary>
        private enum LogType
        {
            Debug_Log,
            Info_Log,
            Error_log,
            Warning_Log
        }
        #endregion

        #region
        /// <summary>
        /// When the flag is off, the message is dropped before any time stamp is built.
        /// </summary>
        internal void DebugLog(string logMessage)
        {
            if (DocGenEnableDebugLogWritting == "YES" || DocGenEnableDebugLogWritting == "Y")
            {
                WriteLog(LogType.Debug_Log, logMessage);
            }
        }
        #endregion
        #region
        /// <summary>
        /// No flag check, so warnings are written whatever the configuration says.
        /// </summary>
        internal void WarningLog(string logMessage)
        {           

            WriteLog(LogType.Warning_Log, logMessage);

           
        }
        #endregion
        #region
        internal void InformationLog(string logMessage)
        {
            if (DocGenEnableInformationLogWritting == "YES" || DocGenEnableInformationLogWritting == "Y")
            {
                WriteLog(LogType.Info_Log, logMessage);
            }
        }
        #endregion
        #region
        /// <summary>
        /// When an exception is passed, logMessage itself is not written. Instead the exception's
        /// ToString() is logged, followed by one entry per inner exception, outermost first, up to
        /// five levels. For example, an exception with two nested inners produces three entries.
        /// Deeper levels appear only inside the first entry, because Exception.ToString() already
        /// includes inner exceptions.
        /// </summary>
        internal void ErrorLog(string logMessage, Exception _Exception = null)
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
                                if (_Exception.InnerException.InnerException.InnerException.InnerException.InnerException != null)
                                {
                                    //Inner Exception Level 5
                                    WriteLog(LogType.Error_log, "Inner Exception Level1 : " + _Exception.InnerException.ToString());
                                    WriteLog(LogType.Error_log, "Inner Exception Level2 : " + _Exception.InnerException.InnerException.ToString());
                                    WriteLog(LogType.Error_log, "Inner Exception Level3 : " + _Exception.InnerException.InnerException.InnerException.ToString());
                                    WriteLog(LogType.Error_log, "Inner Exception Level4 : " + _Exception.InnerException.InnerException.InnerException.InnerException.ToString());
                                    WriteLog(LogType.Error_log, "Inner Exception Level5 : " + _Exception.InnerException.InnerException.InnerException.InnerException.InnerException.ToString());
                                }
                                else
                                {
                                    //Inner Exception Level 4
                                    WriteLog(LogType.Error_log, "Inner Exception Level1 : " + _Exception.InnerException.ToString());
                                    WriteLog(LogType.Error_log, "Inner Exception Level2 : " + _Exception.InnerException.InnerException.ToString());
                                    WriteLog(LogType.Error_log, "Inner Exception Level3 : " + _Exception.InnerException.InnerException.InnerException.ToString());
                                    WriteLog(LogType.Error_log, "Inner Exception Level4 : " + _Exception.InnerException.InnerException.InnerException.InnerException.ToString());
                                }
                            }
                            else
                            {
                                //Inner Exception Level 3
                                WriteLog(LogType.Error_log, "Inner Exception Level1 : " + _Exception.InnerException.ToString());
                                WriteLog(LogType.Error_log, "Inner Exception Level2 : " + _Exception.InnerException.InnerException.ToString());
                                WriteLog(LogType.Error_log, "Inner Exception Level3 : " + _Exception.InnerException.InnerException.InnerException.ToString());
                            }
                        }
                        else
                        {
                            //Inner Exception Level 2
                            WriteLog(LogType.Error_log, "Inner Exception Level1 : " + _Exception.InnerException.ToString());
                            WriteLog(LogType.Error_log, "Inner Exception Level12 : " + _Exception.InnerException.InnerException.ToString());
                        }
                    }
                    else
                    {
                        //Inner Exception Level 1
                        WriteLog(LogType.Error_log, "Inner Exception Level1 : " + _Exception.InnerException.ToString());
                    }
                }
            }

            else
            {
                // Without an exception only the plain message is written, and no configuration
                // flag is checked.
                WriteLog(LogType.Error_log, logMessage);
            }
        }

        #endregion
        #region
        /// <summary>
        /// The prefix uses local time of day only, e.g. "Time : 14:05:09:037 : message"; the date
        /// is not included.
        /// </summary>
        private void WriteLog(LogType eLogType, string logMessage)
        {
            write_to_doc_log_file(eLogType, "Time : " + DateTime.Now.ToString("HH:mm:ss:fff") + " : " + logMessage);
        }
        #endregion
        #region
        /// <summary>
        /// A code that matches no case, such as the "" from LogMessageType's default, is written as
        /// information.
        /// </summary>
        private void write_to_doc_log_file(LogType eLogType, string print_string)
        {
            switch (LogMessageType(eLogType))
            {
                case "D":
                    OLogger.LogDebugMessage(print_string);
                    break;
                case "I":
                    OLogger.LogInformationMessage(print_string);
                    break;
                case "E":
                    OLogger.LogErrorMessage(print_string);
                    break;
                case "W":
                    OLogger.LogWarningMessage(print_string);
                    break;
                default:
                    OLogger.LogInformationMessage(print_string);
                    break;

            }

        }
        #endregion
        #region
        private string LogMessageType(LogType eLogType)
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
            catch (Exception ex)
            {

                throw ex;
            }

        }
        #endregion
    }
}
