/*
 * Logs a session's messages in one of two ways, fixed at construction by the UCPInternalLoggerYN
 * app setting. It either buffers timestamped messages in memory for later file writes or passes
 * them straight to a MyLog instance. In buffered mode the three message methods append to a
 * StringBuilder keyed by full path. Nothing reaches disk until CloseBufferLogFile appends each
 * buffer to its file and clears the buffers. Nothing is logged at all unless the constructor's
 * enable flag starts with Y, and logging failures are swallowed.
 */
using System;
using System.Text;
using PelroRio.NDLib.Core.Com;
using System.IO;
using System.Collections.Generic;
using PelroRio.SVCLib.Core.LSS;
using System.Configuration;
using System.Diagnostics;

namespace PelroRio.Services.UCPCTL.Common
{
    class New_Log
    {
        #region Fields

        Logger logObj;
        /// <summary>
        /// This holds the file name only; each level's folder is prefixed to it, so info, debug and
        /// error messages share one name.
        /// </summary>
        private string _FileName;
        private int iEntityIdGlobal = 0;
        /// <summary>
        /// When false, every message method does nothing in both modes.
        /// </summary>
        private bool _AllowLogsConfig;
        MyLog oFinIQlogger;
        /// <summary>
        /// Pending text per full file path, with lines joined by NewLine and no trailing newline.
        /// </summary>
        private Dictionary<string, StringBuilder> _dicBufferedLogFile = new Dictionary<string, StringBuilder>();
        //For UCP Internal Logger
        private string _UCPInternalLoggerYN = "Y";
        private bool writedebuglog = true;
        /// <summary>
        /// These are static, so the first instance to resolve them fixes them for every later
        /// instance, whatever that instance's entity id.
        /// </summary>
        static string UCPDeugLogFilePath = null;
        static string UCPInfoLogFilePath = null;
        static string UCPErrorLogFilePath = null;
        static string UCPBaseLogFilePath = null;

        #endregion

        #region Constructor
        /// <summary>
        /// A null or empty user is logged as System; sEnableLogYN must be non-null because ToUpper
        /// is called on it.
        /// </summary>
        public New_Log(string user, string log_session, string sEnableLogYN, int iEntityId)
        {

            if (string.IsNullOrEmpty(user))
            {
                user = "System";
            }
            // Case-insensitive prefix test: Y, y, Yes or yes enables logging, while any other
            // value disables it.
            _AllowLogsConfig = sEnableLogYN.ToUpper().StartsWith("Y");
            iEntityIdGlobal = iEntityId;

            // A missing setting becomes empty and selects MyLog; only the exact, case-sensitive
            // value Y selects buffered mode.
            _UCPInternalLoggerYN = ConfigurationManager.AppSettings.Get("UCPInternalLoggerYN") == null ? "" : ConfigurationManager.AppSettings.Get("UCPInternalLoggerYN").ToString();
            if (_UCPInternalLoggerYN == "Y")
            {
                // The name must exist before buffering, since each target path is a folder plus
                // this name.
                GenerateFileName(user, log_session);
                GetFilePaths();
            }
            else
            {
                oFinIQlogger = new MyLog(user);
            }
        }
        #endregion
        /// <summary>
        /// Builds the name as user, an underscore and the session id, then the day without padding,
        /// the full month name and the four-digit year, then the time as hh.mm.ss.ffffff and .log.
        /// The hour uses a 12-hour clock with no AM/PM marker, so 15:05:09 and 03:05:09 both print
        /// as 03.05.09.
        /// </summary>
        public void GenerateFileName(string suserID, string sLogFileID)
        {

            StringBuilder sbFileName = new StringBuilder();
            DateTime dt = DateTime.Now;
            int iDate = dt.Day;
            string syear = dt.Year.ToString();
            string sMName = dt.ToString("MMMM");
            string sTime = DateTime.Now.ToString("hh.mm.ss.ffffff");
            sbFileName.Append(suserID);
            sbFileName.Append("_");
            sbFileName.Append(sLogFileID);
            sbFileName.Append("_");
            sbFileName.Append(iDate);
            sbFileName.Append(sMName);
            sbFileName.Append(syear);
            sbFileName.Append("_");
            sbFileName.Append(sTime);
            sbFileName.Append(".log");
            _FileName = sbFileName.ToString();
        }
        /// <summary>
        /// Each level uses its subfolder of the base when that folder exists, otherwise the base
        /// itself, and always ends in a backslash. For example, a base of C:\Logs where only
        /// UCP_Error exists sends both info and debug messages to C:\Logs\. Exceptions are
        /// swallowed.
        /// </summary>
        protected void GetFilePaths()
        {
            try
            {
                if (_UCPInternalLoggerYN == "Y")
                {
                    // The base is looked up with this instance's entity id, but only while it is
                    // still empty; an empty result makes the next call look it up again.
                    if (string.IsNullOrEmpty(UCPBaseLogFilePath))
                    {
                        UCPBaseLogFilePath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPScriptGenerationPath", this.iEntityIdGlobal, "");
                    }

                    if (string.IsNullOrEmpty(UCPInfoLogFilePath))
                    {
                        UCPInfoLogFilePath = UCPBaseLogFilePath + "\\UCP_Info\\";
                        if (!(System.IO.Directory.Exists(UCPInfoLogFilePath)))
                        {
                            UCPInfoLogFilePath = UCPBaseLogFilePath;
                        }
                        // This is needed after falling back to a base without a trailing
                        // backslash, because the file name is appended directly.
                        if (!UCPInfoLogFilePath.EndsWith("\\"))
                        {
                            UCPInfoLogFilePath = UCPInfoLogFilePath + "\\";
                        }
                    }

                    if (string.IsNullOrEmpty(UCPDeugLogFilePath))
                    {
                        UCPDeugLogFilePath = UCPBaseLogFilePath + "\\UCP_Debug\\";
                        if (!(System.IO.Directory.Exists(UCPDeugLogFilePath)))
                        {
                            UCPDeugLogFilePath = UCPBaseLogFilePath;
                        }
                        if (!UCPDeugLogFilePath.EndsWith("\\"))
                        {
                            UCPDeugLogFilePath = UCPDeugLogFilePath + "\\";
                        }
                    }

                    if (string.IsNullOrEmpty(UCPErrorLogFilePath))
                    {
                        UCPErrorLogFilePath = UCPBaseLogFilePath + "\\UCP_Error\\";
                        if (!(System.IO.Directory.Exists(UCPErrorLogFilePath)))
                        {
                            UCPErrorLogFilePath = UCPBaseLogFilePath;
                        }
                        if (!UCPErrorLogFilePath.EndsWith("\\"))
                        {
                            UCPErrorLogFilePath = UCPErrorLogFilePath + "\\";
                        }
                    }

                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// In buffered mode the message is kept in memory only and is lost if CloseBufferLogFile is
        /// never called.
        /// </summary>
        public void infoMessage(string strmsg)
        {
            try
            {
                if (this._AllowLogsConfig == true)
                {
                    if (_UCPInternalLoggerYN == "Y")
                    {
                        string UCPFilePath = UCPInfoLogFilePath + this._FileName;
                        strmsg = System.DateTime.Now.ToString("HH:mm:ss:ffffff") + " : " + strmsg;
                        WriteLogMessageToBuffer(strmsg, UCPFilePath);
                    }
                    else
                    {
                        oFinIQlogger.writelog(Core_Log.LogType.Info_Log, strmsg);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Same flow as infoMessage, but it writes into the error folder and puts the date, as
        /// dd-MMM-yyyy, before the time.
        /// </summary>
        public void errorMessage(string strmsg)
        {
            try
            {
                if (this._AllowLogsConfig == true)
                {
                    if (_UCPInternalLoggerYN == "Y")
                    {
                        string UCPFilePath = UCPErrorLogFilePath + this._FileName;
                        strmsg = System.DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss:ffffff") + " : " + strmsg;
                        WriteLogMessageToBuffer(strmsg, UCPFilePath);
                    }
                    else
                    {
                        oFinIQlogger.writelog(Core_Log.LogType.Error_log, strmsg);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Same flow as infoMessage, but it writes to the debug folder path.
        /// </summary>
        public void debugMessage(string strmsg)
        {
            try
            {
                if (this._AllowLogsConfig == true)
                {
                    if (_UCPInternalLoggerYN == "Y")
                    {
                        string UCPFilePath = UCPDeugLogFilePath + this._FileName;
                        strmsg = System.DateTime.Now.ToString("HH:mm:ss:ffffff") + " : " + strmsg;
                        WriteLogMessageToBuffer(strmsg, UCPFilePath);
                    }
                    else
                    {
                        oFinIQlogger.writelog(Core_Log.LogType.Debug_Log, strmsg);
                    }
                }
            }

            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds the message to the buffer for this path, or starts a new buffer. Each later message
        /// is preceded by NewLine, so messages A then B give A, a newline, then B. A null path
        /// makes the dictionary throw, which is swallowed, and the message is dropped.
        /// </summary>
        public void WriteLogMessageToBuffer(string strMessage, string strFullFilePath)
        {
            try
            {
                StringBuilder sbLogfile;
                if (_dicBufferedLogFile.TryGetValue(strFullFilePath, out sbLogfile))
                {
                    sbLogfile.Append(System.Environment.NewLine);
                    sbLogfile.Append(strMessage);
                }
                else
                {
                    sbLogfile = new StringBuilder();
                    sbLogfile.Append(strMessage);
                    _dicBufferedLogFile.Add(strFullFilePath, sbLogfile);
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Appends each buffer plus one newline to its file, so repeated calls keep adding to the
        /// same files. The dictionary is reset only after every buffer has been written; an error
        /// on any file stops the loop before that reset and is swallowed.
        /// </summary>
        public void CloseBufferLogFile()
        {
            StreamWriter fsTese = null;
            try
            {               
                foreach (KeyValuePair<string, StringBuilder> send in _dicBufferedLogFile)
                {
                    if (send.Key != null)
                    {
                        fsTese = File.AppendText(send.Key);
                        try
                        {
                            // WriteLine adds the trailing newline that the buffer lacks, so the
                            // next flush to this file starts on a fresh line.
                            fsTese.WriteLine(send.Value.ToString());
                            fsTese.Close();
                        }
                        catch (Exception ex)
                        {

                            throw ex;
                        }
                        finally
                        {
                            // This finally block closes the writer when WriteLine throws; after a
                            // successful write it repeats the earlier Close, which then does
                            // nothing.
                            if (!fsTese.Equals(StreamWriter.Null))
                            {
                                fsTese.Close();
                            }
                        }
                    }
                }
                _dicBufferedLogFile = new Dictionary<string, StringBuilder>();


            }
            catch (Exception)
            {
            }
            finally
            {
                fsTese = null;
            }

        }

        public void closebuff()
        {

        }

    }
}
