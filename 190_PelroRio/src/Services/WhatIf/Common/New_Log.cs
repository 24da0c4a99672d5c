/*
 * Sends a session's log messages either to its own log files or to a separate MyLog logger.
 * CreateLogObject registers each new New_Log in a static dictionary under a unique key. The
 * constructor reads the UCPInternalLoggerYN app setting once to pick the mode. In the internal
 * mode, info, error and debug messages are timestamped and held in memory per target file. They
 * reach disk only when CloseBufferLogFile appends every buffer to its file and unregisters the
 * object, so messages logged before that call are lost if it is never made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;


namespace PelroRio.Services.WhatIf.Common
{
	/// <summary>
	/// Functionality is to log step by step messages in to the log file.
	/// </summary>

    class New_Log
    {

        Logger logObj;

        private string _FileName;

        private bool writedebuglog = true;
        /// <summary>
        /// Registry of live loggers shared by all threads; every access below is inside
        /// lock(sLogSessionName), and CloseBufferLogFile removes entries by _sSessionKey.
        /// </summary>
        private static Dictionary<string, New_Log> sLogSessionName = new Dictionary<string, New_Log>();
        /// <summary>
        /// Key under which this object sits in sLogSessionName. It stays null for objects built
        /// directly with the constructor, and CloseBufferLogFile then skips the registry removal.
        /// </summary>
        private string _sSessionKey;

        /// <summary>
        /// Maps a full log file path to the text collected for it so far. Filled by
        /// WriteLogMessageToBuffer and emptied by CloseBufferLogFile.
        /// </summary>
        private Dictionary<string, StringBuilder> _dicBufferedLogFile = new Dictionary<string, StringBuilder>();

        /// <summary>
        /// Only the exact value "Y" selects internal file logging. A missing setting becomes "" and
        /// any other value selects the MyLog branch.
        /// </summary>
        private string _UCPInternalLoggerYN = "Y";private bool _AllowLogsConfig;
        /// <summary>
        /// Set only when internal logging is off; in internal mode it stays null and is never used.
        /// </summary>
        private MyLog oFinIQlogger;

        public New_Log(string user, string log_session, string sEnableLogYN)
        {
            // Any value starting with "y" or "Y" enables logging, because it is upper-cased first.
            // A null sEnableLogYN throws here.
            _AllowLogsConfig = sEnableLogYN.ToUpper().StartsWith("Y") ? true : false;

            _UCPInternalLoggerYN = System.Configuration.ConfigurationManager.AppSettings.Get("UCPInternalLoggerYN") == null ? "" : System.Configuration.ConfigurationManager.AppSettings.Get("UCPInternalLoggerYN").ToString();
            // The two modes are exclusive. _FileName is set only in internal mode and oFinIQlogger
            // only otherwise, and the setting is not read again later.
            if (_UCPInternalLoggerYN == "Y")
                GenerateFileName(user, log_session);
            else
                oFinIQlogger = new MyLog(user, sEnableLogYN);
        }

        public static New_Log CreateLogObject(string _sLogSessionName, string user, string sEnableLogYN)
        {
            New_Log oLogObject;
            string sCurrentDateTime = DateTime.Now.ToString("hh.mm.ss.ffffff");
            // The key gets a time-of-day stamp plus a random number, so the TryGetValue lookup
            // almost never finds an entry. Each call therefore adds a new logger to the static
            // dictionary, and CloseBufferLogFile removes it again.
            string sThirdPartID = sCurrentDateTime + new Random(Guid.NewGuid().GetHashCode()).Next().ToString(); // To make the string unique.
            lock (sLogSessionName)
            {
                if (!sLogSessionName.TryGetValue(user + _sLogSessionName + sThirdPartID, out oLogObject))
                {
                    // The constructor reads configuration and may build a MyLog while the registry
                    // lock is held.
                    oLogObject = new New_Log(user, _sLogSessionName, sEnableLogYN);
                    oLogObject._sSessionKey = user + _sLogSessionName + sThirdPartID;
                    sLogSessionName.Add(user + _sLogSessionName + sThirdPartID, oLogObject);
                }
                else
                {
                    oLogObject = sLogSessionName[user + _sLogSessionName + sThirdPartID];
                }
            }

            return oLogObject;
        }

        /// <summary>
        /// Builds the file name as user_id_&lt;day&gt;&lt;month
        /// name&gt;&lt;year&gt;_&lt;time&gt;.log. For example, user "u1" and id "Pricing" on the
        /// 5th of March give "u1_Pricing_5March&lt;year&gt;_hh.mm.ss.ffffff.log". Here hh is the
        /// 12-hour clock, so morning and evening times of the same value look alike apart from the
        /// microseconds.
        /// </summary>
        public void GenerateFileName(string suserID, string sLogFileID)
        {
            StringBuilder strbld2 = new StringBuilder();
            StringBuilder sbldFileName = new StringBuilder();

            DateTime currentDate = System.DateTime.Now;

            int cday = currentDate.Day;
            int cmonth = currentDate.Month;
            string cyear = (currentDate.Year).ToString();
            string cmonthText = currentDate.ToString("MMMM");
            string sCurrentDateTime = DateTime.Now.ToString("hh.mm.ss.ffffff");

            sbldFileName.Append(suserID);
            sbldFileName.Append("_");
            sbldFileName.Append(sLogFileID);
            sbldFileName.Append("_");

            sbldFileName.Append(cday);
            sbldFileName.Append(cmonthText);
            sbldFileName.Append(cyear);
            sbldFileName.Append("_");
            sbldFileName.Append(sCurrentDateTime);
            sbldFileName.Append(".log");
            _FileName = sbldFileName.ToString();
        }

		/// <summary>
		/// Logs nothing unless logging was enabled in the constructor. Any exception is swallowed,
		/// so a failing log call never reaches the caller.
		/// </summary>
		public void infoMessage(string strmsg)
		{
            try
            {
                if (_AllowLogsConfig == true)
                {
                    if (_UCPInternalLoggerYN == "Y")
                    {
                        // Targets the UCP_Info subfolder of the configured path. If that folder is
                        // missing, it falls back to the base path itself.
                        string slogfolderpath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPScriptGenerationPath", 4, "") + "\\" + "UCP_Info\\";

                        if (Directory.Exists(slogfolderpath) == false)
                            slogfolderpath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPScriptGenerationPath", 4, "");

                        // Makes sure the path ends with a separator before the file name is
                        // appended. This covers a base path configured without a trailing
                        // backslash.
                        if (!slogfolderpath.EndsWith("\\"))
                            slogfolderpath += "\\";

                        slogfolderpath += _FileName;
                        // The timestamp uses a 24-hour clock with six fractional digits, unlike
                        // the 12-hour time in the file name.
                        strmsg = (DateTime.Now).ToString("dd-MMM-yyyy HH:mm:ss:ffffff") + " : " + strmsg;
                        WriteLogMessageToBuffer(strmsg, slogfolderpath);
                    }
                    else
                    {
                        oFinIQlogger.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, strmsg);
                    }

                }

            }
            catch (Exception ex)
            {
            }

		}

		/// <summary>
		/// Works the same way as infoMessage but uses the UCP_Error subfolder and the MyLog error
		/// type.
		/// </summary>
		public void errorMessage(string strmsg)
		{
            try
            {
                if (_AllowLogsConfig == true)
                {
                    if (_UCPInternalLoggerYN == "Y")
                    {
                        // If UCP_Error is missing, error messages fall back to the same base file
                        // as info or debug messages that also fell back, so they share one buffer
                        // entry.
                        string slogfolderpath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPScriptGenerationPath", 4, "") + "\\" + "UCP_Error\\";

                        if (Directory.Exists(slogfolderpath) == false)
                            slogfolderpath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPScriptGenerationPath", 4, "");

                        if (!slogfolderpath.EndsWith("\\"))
                            slogfolderpath += "\\";

                        slogfolderpath += _FileName;
                        strmsg = (DateTime.Now).ToString("dd-MMM-yyyy HH:mm:ss:ffffff") + " : " + strmsg;
                        WriteLogMessageToBuffer(strmsg, slogfolderpath);
                    }
                    else
                        oFinIQlogger.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, strmsg);
                }
            }
            catch (Exception ex)
            {
            }
		}

		/// <summary>
		/// Works the same way as infoMessage but uses the UCP_Debug subfolder and the MyLog debug
		/// type.
		/// </summary>
		public void debugMessage(string strmsg)
		{
            try
            {
                if (_AllowLogsConfig == true)
                {
                    if (_UCPInternalLoggerYN == "Y")
                    {
                        string slogfolderpath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPScriptGenerationPath", 4, "") + "\\" + "UCP_Debug\\";

                        if (Directory.Exists(slogfolderpath) == false)
                            slogfolderpath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPScriptGenerationPath", 4, "");

                        if (!slogfolderpath.EndsWith("\\"))
                            slogfolderpath += "\\";

                        slogfolderpath += _FileName;
                        // This timestamp has five fractional digits, while info and error
                        // timestamps have six.
                        strmsg = (DateTime.Now).ToString("dd-MMM-yyyy HH:mm:ss:fffff") + " : " + strmsg;
                        WriteLogMessageToBuffer(strmsg, slogfolderpath);
                    }
                    else
                        oFinIQlogger.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, strmsg);
                }
            }
            catch (Exception ex)
            {
            }
		}

        /// <summary>
        /// Appends to the buffer for strFullFilePath, creating it on first use. Each later message
        /// is preceded by a newline, so entries are separated without a trailing newline. Calls for
        /// different paths on one object build separate buffers.
        /// </summary>
        public void WriteLogMessageToBuffer(string strMessage, string strFullFilePath)
        {
            try
            {
                StringBuilder sbFileE;
                if (_dicBufferedLogFile.TryGetValue(strFullFilePath, out sbFileE))
                {
                    sbFileE.Append(Environment.NewLine);
                    sbFileE.Append(strMessage);
                }
                else
                {
                    sbFileE = new StringBuilder();
                    sbFileE.Append(strMessage);
                    _dicBufferedLogFile.Add(strFullFilePath, sbFileE);
                }
            }
            catch(Exception ex) { }
        }

        /// <summary>
        /// Flushes every buffer by appending it to its file, which is created if needed. The
        /// buffers are then reset.
        /// </summary>
        public void CloseBufferLogFile()
        {
            StreamWriter fi;
            try
            {
                foreach (KeyValuePair<string, StringBuilder> s in _dicBufferedLogFile)
                {
                    if (s.Key != null)
                    {
                        // AppendText keeps earlier content, so several sessions that generate the
                        // same file name add to one file instead of overwriting it.
                        fi = System.IO.File.AppendText(s.Key);
                        try
                        {
                            // WriteLine writes the whole buffer at once and adds the single
                            // trailing newline the buffer lacks.
                            fi.WriteLine(s.Value.ToString());
                            fi.Close();
                        }
                        catch (Exception ex)
                        { throw ex; }
                        finally
                        {
                            // Closes the writer again in case WriteLine threw before the close in
                            // the try block. Closing an already closed StreamWriter does not
                            // throw.
                            if (!fi.Equals(System.IO.StreamWriter.Null))
                                fi.Close();
                        }
                    }
                }
                // This reset is reached only when every file was written. If any write throws, the
                // outer catch swallows the error, later paths are not written, and the buffers are
                // kept.
                _dicBufferedLogFile = new Dictionary<string, StringBuilder>();
            }
            catch (Exception ex)
            { }
            finally
            {
                fi = null;
                // Runs even if writing failed, so the object is always removed from the registry
                // once this method is called.
                if (_sSessionKey != null)
                {
                    lock (sLogSessionName)
                    {
                        sLogSessionName.Remove(_sSessionKey);
                    }
                }
            }
        }

        public void closebuff()
        {
            
        }
    }
}
