using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;


namespace PelroRio.Services.WorkflowBlotter.Common
{
    /// <summary>
    /// Per-user wrapper over the logger; debug text is written only when the entity-0 debug config
    /// is on, and failures go to the Windows event log.
    /// </summary>
    class MyLog
    {
        Logger logObj = null;
        bool writedebuglog = false;
      

        /// <summary>
        /// Constructor which initializes the logger class
        /// </summary>
        public MyLog(string user)
        {
            // Only the directory part of ServiceLogPath is used, so the configured value may name
            // a file.
            logObj = new Logger(user, "Workflow", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false,
                        PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
            // Growth control turns on only for the exact uppercase values YES or Y; anything else
            // leaves the log size unbounded.
            if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" ||
               PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
            {
                //Default file size 1 MB else value specified in config
                logObj.SetLogSizeControlParams(true, 
                  Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
            }

            // Read once at construction, so changing the debug config later has no effect on this
            // instance.
            this.writedebuglog = this.isConfigTrueOrFalse("WF_EnableDebugLogging", 0);

        }
        /// <summary>
        /// Method to write to log file
        /// </summary>
        public void writelog(Core_Log.LogType logtype, string message)
        {
            // A logging failure must never reach the caller; it is redirected to the event log
            // instead.
            try
            {  
                // When debug logging is off, only ERROR and INFO entries are written.
                if (this.writedebuglog == true || logtype == Core_Log.LogType.Error_log || logtype == Core_Log.LogType.Info_Log)
                {
                    // The timestamp is appended after the message, 12-hour clock with AM/PM, for
                    // example "msg : 05-Mar-2024 02:15:07.123 PM".
                    logObj.WriteLog(logtype, message + " : " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss.fff tt"));
                }
            }
            catch (Exception ex)
            {
                //in case of any exception
                //write to event log
                writeErrorToEventLog(ex.Message.ToString());
            }
        }        

        /// <summary>
        /// Method to write entry of methods
        /// </summary>
        public void writeMethodEntry()
        {
            // Frame 1 is the caller of this method, so it must be called directly from the method
            // being traced; a wrapper would log the wrapper's name.
            writelog(Core_Log.LogType.Debug_Log, "Method '" + new StackTrace().GetFrame(1).GetMethod().Name + "' Start");
        }

        /// <summary>
        /// Method to write exit of methods
        /// </summary>
        public void writeMethodExit()
        {
            // Same frame rule as the entry trace: frame 1 must be the traced method itself.
            writelog(Core_Log.LogType.Debug_Log, "Method '" + new StackTrace().GetFrame(1).GetMethod().Name + "' End");
        }

        /// <summary>
        /// Method to write to event log
        /// </summary>
        public void writeErrorToEventLog(string error)
        {
            try
            {
                // The log name and source are both the executing assembly name.
                using (EventLog eventLog = new EventLog(Assembly.GetExecutingAssembly().GetName().Name))
                {
                    //Below given line is exception line when running in production
                    eventLog.Source = Assembly.GetExecutingAssembly().GetName().Name;
                    // Every entry uses event id 101 and category 1, so entries from this service
                    // can only be told apart by their text.
                    eventLog.WriteEntry(error, EventLogEntryType.Error, 101, (Int16)1);
                }
            }
            catch (Exception ex)
            {
                //If exception comes them suppress it
                //as there is nothing need to be done 
                //in case of error
            }
        }
        #region Config Util
        /// <summary>
        /// Case-insensitive True, Yes or Y give true; null, empty, any other text or a lookup
        /// exception give false.
        /// </summary>
        internal bool isConfigTrueOrFalse(string configName, long entityId)
        {
            try
            {

                string actualVal = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(configName, entityId, "");
                if (actualVal == null || actualVal == string.Empty)
                {
                    return false;
                }
                else if (string.Compare(actualVal, "True", true) == 0 || string.Compare(actualVal, "Yes", true) == 0 || string.Compare(actualVal, "Y", true) == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                writeErrorToEventLog(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// True only for "Debug" in any letter case; null or empty gives false.
        /// </summary>
        internal bool isDebugEnabled(string actualVal)
        {
            try
            {
                if (actualVal == null || actualVal == string.Empty)
                {
                    return false;
                }
                else if (string.Compare(actualVal, "Debug", true) == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                writeErrorToEventLog(ex.Message);
                return false;
            }
        }

        #endregion
    }
}
