/*
 * Wraps a Logger configured from the LOG section of the INI settings, and adds helpers that log
 * method entry and exit and read yes/no entity settings. writelog is the single write path, and
 * the entry and exit helpers build their messages from the caller's stack frame before passing
 * them to it. Exceptions from writing or from config lookup are caught and sent to the Windows
 * event log rather than rethrown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.Services.UCPCTL.Common
{
    class MyLog
    {

        /// <summary>
        /// Created once in the constructor and shared by every write.
        /// </summary>
        private Logger logObj;
        /// <summary>
        /// Gates all writes; it starts true and nothing in this class changes it.
        /// </summary>
        private bool writedebuglog = true;
        public MyLog(string user)
        {
            logObj = new Logger(
                user,
                System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                "UCP_Service_Log",
                Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                false,
                PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", "")
                );
        }

        public void writelog(Core_Log.LogType logtype, string message)
        {
            try
            {
                if (this.writedebuglog)
                {
                    logObj.WriteLog(logtype, message);
                }
            }
            catch (Exception e)
            {
                // The event log is named after the executing assembly and gets only the exception
                // message, with event id 101 and category 1.
                using (EventLog eventLog = new EventLog(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name))
                {
                    eventLog.Source = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
                    eventLog.WriteEntry(e.Message, EventLogEntryType.Error, 101, 1);
                }
            }
        }

        /// <summary>
        /// Debug Log function to be used by all methods of the DB class 
        /// </summary>
        public void writeMethodEntry()
        {
            // Frame 1 is the caller, so a method named Load that calls this logs "Method 'Load'
            // Start".
            this.writelog(Core_Log.LogType.Info_Log, "Method '" + new StackTrace().GetFrame(1).GetMethod().Name + "' Start");
        }

        /// <summary>
        /// Debug Log function to be used by all methods of the DB class 
        /// </summary>
        public void writeMethodExit()
        {
            this.writelog(Core_Log.LogType.Info_Log, "Method '" + new StackTrace().GetFrame(1).GetMethod().Name + "' End");
        }

        internal bool isConfigTrueOrFalse(string configName, long entityId)
        {
            try
            {
                string strFlag = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(configName, entityId, "");

                //if not found or null or empty, take it as false
                if (strFlag == null || string.IsNullOrEmpty(strFlag))
                {
                    return false;
                }

                // The comparison ignores case, so "yes" and "y" give true, while "1" or "on" give
                // false.
                if (string.Compare(strFlag, "True", true) == 0 || string.Compare(strFlag, "Yes", true) == 0 || string.Compare(strFlag, "Y", true) == 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                // A lookup error is logged like a write error, and the setting is read as false.
                using (EventLog eventLog = new EventLog(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name))
                {
                    eventLog.Source = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
                    eventLog.WriteEntry(e.Message, EventLogEntryType.Error, 101, 1);
                }

                return false;
            }
        }
    }
}
