/*
 * Writes service log output in two ways: writelog passes messages straight to a Logger built from
 * the INI LOG settings, while debugMessage only stamps each message and buffers it in memory under
 * its full file path. Buffered text reaches disk only when CloseBufferLogFile appends each buffer
 * to its file and empties the buffer. CreateLogObject registers each new instance in a static
 * dictionary under a lock and CloseBufferLogFile removes it, so such an instance stays referenced
 * until closed.
 */
#region NAME SPACES
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Text;
using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
#endregion
namespace PelroRio.Services.WhatIf.Common
{
    #region Class: Log Creation
    internal class MyLog
    {
        #region Constants: Variables
        Logger logObj;
        /// <summary>
        /// File name only, without directory; fixed by GenerateFileName in the constructor and
        /// joined to the log directory by debugMessage on each call.
        /// </summary>
        String _FileName;
        /// <summary>
        /// One buffer per full file path; CloseBufferLogFile writes every entry and then replaces
        /// the whole dictionary.
        /// </summary>
        private Dictionary<string, StringBuilder> _dicBufferedLogFile = new Dictionary<string, StringBuilder>();
        bool writedebuglog = true;
        /// <summary>
        /// Registry key set only by CreateLogObject; it stays null for instances built with the
        /// constructor, and CloseBufferLogFile then skips the removal step.
        /// </summary>
        private string _sSessionKey;
        #endregion

        #region constructors
        /// <summary>
        /// The log directory for both the Logger and debugMessage is the directory part of the INI
        /// ServiceLogPath value, not the full value; a setting of C:\Logs\svc.log gives C:\Logs.
        /// </summary>
        public MyLog(string user, string functionName)
        {
            logObj = new Logger(user, Assembly.GetExecutingAssembly().GetName().Name, "UCP_Service_Log", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
            GenerateFileName(user, functionName);
        }
        #endregion

        #region Methods: writeLog for Debug
        public void writelog(Core_Log.LogType logtype, string message)
        {
            // A Logger failure is written to the Windows event log as an error with event id 101
            // instead of reaching the caller; an exception thrown by that event log write is not
            // caught.
            try
            {
                if (writedebuglog == true)
                {
                        logObj.WriteLog(logtype, message);
                    
                }
            }
            catch (Exception ex)
            {
                using (EventLog ELog = new EventLog(Assembly.GetExecutingAssembly().GetName().Name))
                {
                    ELog.Source = Assembly.GetExecutingAssembly().GetName().Name;
                    ELog.WriteEntry(ex.Message, EventLogEntryType.Error, 101, (short)PELRORIO_EventLogCATEGORY.EXTERNAL_ERROR);
                }
            }
        }
        #endregion

        public void writeMethodEntry()
        {
            // Frame 0 is this method and frame 1 its caller, so a call from a method named Price
            // logs "Method 'Price' Start"; writeMethodExit does the same with "End".
            StackTrace stackTrace = new StackTrace();        // get call stack
            StackFrame stackFrame = stackTrace.GetFrame(1);  // get calling method frame

            writelog(Core_Log.LogType.Info_Log, "Method '" + stackFrame.GetMethod().Name + "' Start");


        }

        public void writeMethodExit()
        {
            StackTrace stackTrace = new StackTrace();        // get call stack
            StackFrame stackFrame = stackTrace.GetFrame(1);  // get calling method frame

            writelog(Core_Log.LogType.Info_Log, "Method '" + stackFrame.GetMethod().Name + "' End");


        }

        #region Methods: IsConfigTrueOrFalse
        /// <summary>
        /// Returns true only when the entity config value equals True, Yes or Y ignoring case;
        /// "yes" gives true, while "1", "false", null, an empty value or any exception while
        /// reading gives false.
        /// </summary>
        internal bool isConfigTrueOrFalse(string configName, long entityId)
        {

            try
            {
                string config = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(configName, entityId, "");

                if (config == null || string.IsNullOrEmpty(config))
                    return false;
                if (String.Compare(config, "True", true) == 0 || String.Compare(config, "Yes", true) == 0 || String.Compare(config, "Y", true) == 0)
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                using (EventLog ELog = new EventLog(Assembly.GetExecutingAssembly().GetName().Name))
                {
                    ELog.Source = Assembly.GetExecutingAssembly().GetName().Name;
                    ELog.WriteEntry(ex.Message, EventLogEntryType.Error, 101, (short)PELRORIO_EventLogCATEGORY.EXTERNAL_ERROR);
                }
                return false;
            }

        }
        #endregion

        #region Methods: Message
        public void debugMessage(string strmsg)
        {
          
            
                // Any exception on the way, such as from a malformed ServiceLogPath, is swallowed
                // and the message is dropped.
                try
                {                    
                    string outPutFilePath = ""; outPutFilePath = System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
                    // If the directory does not exist the path is reset to empty, and the next
                    // step turns it into a single backslash, so the file name is then rooted at
                    // the current drive.
                    if (!Directory.Exists(outPutFilePath))
                    {
                        outPutFilePath = "";
                    }

                    if (!outPutFilePath.EndsWith("\\"))
                    {
                        outPutFilePath += "\\";
                    }

                    outPutFilePath += _FileName;

                    strmsg = DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss:fffff") + " : " + strmsg;
                    WriteLogMessageToBuffer(strmsg, outPutFilePath);
                }
                catch (Exception)
                { }
            
        }
        #endregion


        #region Methods: WriteLogMessageToBuffer
        /// <summary>
        ///Function to append a message to the buffer of a log file
        /// </summary>        
        /// <returns>void</returns>
        public void WriteLogMessageToBuffer(string strMessage, string strFullFilePath)
        {
            try
            {
                
                StringBuilder sbMessage;

                
                
                // The first message for a path starts its buffer; each later one is preceded by a
                // newline, so the buffer never ends with one and the WriteLine in
                // CloseBufferLogFile supplies the final line break.
                if (_dicBufferedLogFile.TryGetValue(strFullFilePath,out sbMessage))
                {
                    sbMessage.Append(System.Environment.NewLine);
                    sbMessage.Append(strMessage);
                    
                }
                else
                {
                    sbMessage = new StringBuilder();
                    sbMessage.Append(strMessage);
                    _dicBufferedLogFile.Add(strFullFilePath, sbMessage);
                }
            }

            catch (Exception)
            { }
        }
        #endregion

        #region Methods: Log File
        /// <summary>
        /// Builds user_function_{day}{month}{year}_{time}.log: the day has no leading zero, the
        /// month is the full name in the current culture, and the time is hh.mm.ss.ffffff on a
        /// 12-hour clock, so the name does not tell morning from evening.
        /// </summary>
        public void GenerateFileName(string suserID, string sLogFileID)
        {
            StringBuilder strBldrFolderPath = new StringBuilder();
            StringBuilder strBldrFileName = new StringBuilder();

            DateTime dt = System.DateTime.Now;
            int day = dt.Day;
            int month = dt.Month;
            String strYear = dt.Year + "";
            String strGetMonth = dt.ToString("MMMM");

            String strHourMinuteSec = System.DateTime.Now.ToString("hh.mm.ss.ffffff");

            strBldrFileName.Append(suserID);
            strBldrFileName.Append("_");
            strBldrFileName.Append(sLogFileID);
            strBldrFileName.Append("_");
            strBldrFileName.Append(day);
            strBldrFileName.Append(strGetMonth);
            strBldrFileName.Append(strYear);
            strBldrFileName.Append("_");
            strBldrFileName.Append(strHourMinuteSec);
            strBldrFileName.Append(".log");

            _FileName = strBldrFileName.ToString();
        }
        #endregion

        #region Methods: CreateLogObject
        /// <summary>
        /// The key includes a timestamp and a random number, so a lookup almost never finds an
        /// existing entry. Each call in practice adds a new instance to the static dictionary;
        /// CloseBufferLogFile removes it again.
        /// </summary>
        public static MyLog CreateLogObject(String _sLogSessionName, String user, String sEnableLogYN)
        {
            MyLog objMyLog;
            // The unique part is the 12-hour time plus a non-negative random int from a Random
            // seeded by a new Guid's hash, so two instances made in the same microsecond differ
            // unless the random values collide.
            String FileUniqueId = System.DateTime.Now.ToString("hh.mm.ss.ffffff")+ new Random(Guid.NewGuid().GetHashCode()).Next();

            // Locking the static dictionary itself serializes lookups and adds across threads;
            // CloseBufferLogFile takes the same lock for removal.
            lock (sLogSessionName)
            {
                if (!sLogSessionName.TryGetValue((user+_sLogSessionName+FileUniqueId), out objMyLog))
                {
                    // sEnableLogYN is passed as the constructor's functionName, so its value
                    // becomes the second part of the log file name.
                    objMyLog = new MyLog(user, sEnableLogYN);
                    objMyLog._sSessionKey = user + _sLogSessionName + FileUniqueId;
                    sLogSessionName.Add(user + _sLogSessionName + FileUniqueId, objMyLog);
                }
                else
                {
                    objMyLog = sLogSessionName[user + _sLogSessionName + FileUniqueId];
                }
            }
            return objMyLog;
        }

        /// <summary>
        /// Removes the registry entry first, then appends each buffer to its file; File.AppendText
        /// creates a file that does not yet exist.
        /// </summary>
        public void CloseBufferLogFile()
        {
            if (_sSessionKey != null)
            {
                lock (sLogSessionName)
                {
                    sLogSessionName.Remove(_sSessionKey);
                }
            }
            StreamWriter sw = null;
            // If any file write fails, the loop stops, the outer catch swallows the error and the
            // reset below is skipped, so all buffers stay in memory, including those already
            // written.
            try
            {
                foreach (KeyValuePair<string, StringBuilder> LogMsg in _dicBufferedLogFile)
                {
                    if (LogMsg.Key != null)
                    {
                        sw = File.AppendText(LogMsg.Key);

                        try
                        {
                            sw.WriteLine(LogMsg.Value.ToString());
                            sw.Close();
                        }

                        catch (Exception ex)
                        {
                            throw ex;
                        }

                        finally
                        {
                            // After a successful write Close runs a second time here; closing an
                            // already closed StreamWriter has no further effect.
                            if (!sw.Equals(StreamWriter.Null))
                            {
                                sw.Close();
                            }
                        }
                    }

                }
                // Reached only after every buffer is written, so later debugMessage calls on this
                // instance start fresh buffers.
                _dicBufferedLogFile = new Dictionary<string, StringBuilder>();
            }
            catch (Exception)
            {

            }

        }
        #endregion
        /// <summary>
        /// Static. Concurrent CreateLogObject calls on service threads share this Dictionary,
        /// so every access is made under a lock on it.
        /// </summary>
        static Dictionary<String, MyLog> sLogSessionName = new Dictionary<String, MyLog>();
    }
    #endregion
}
