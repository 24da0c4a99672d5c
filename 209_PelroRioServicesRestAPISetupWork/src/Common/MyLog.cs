/*
 * Wraps a per-user Logger whose location, level and file format come from the LOG section of the
 * INI reader, and writes messages only when an entity config flag, read once at construction with
 * entity id 0, is enabled. The method entry and exit helpers name the calling method from the
 * stack trace and pass through writelog, which appends a local timestamp. Failures while logging
 * or reading config are caught and sent to the Windows event log, and a failure there is ignored.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace PelroRio.Services.RestAPISetupWorkflow.Common
{
    class MyLog
    {
        /// <summary>
        /// Per instance, so each MyLog writes to the logger created for its own user.
        /// </summary>
        private Logger logObj;
        private bool writedebuglog = false;
        public MyLog(string user)
        {
            // Path.GetDirectoryName drops the last segment of ServiceLogPath, so a value of
            // C:\Logs\svc.log makes the logger use C:\Logs.
            logObj = new Logger(user, Assembly.GetExecutingAssembly().GetName().Name, "logwfl", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
            // The flag is read only here, so a config change affects only MyLog instances created
            // afterward.
            writedebuglog = isConfigTrueOrFalse("WF_EnableDebugLogging", 0);
        }

        public void writelog(Core_Log.LogType logtype, string message)
        {
            try
            {
                // While the flag is off, messages of every log type are dropped, not only debug
                // ones.
                if (writedebuglog)
                {
                    logObj.WriteLog(logtype, message + " : " + System.DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss.fff tt"));
                }
            }
            catch (Exception e)
            {
                writeErrorToEventLog(e.Message.ToString());
            }
        }

        public void writeMethodEntry()
        {
            // Frame 0 is this method, so frame 1 is the method that called writeMethodEntry.
            writelog(Core_Log.LogType.Debug_Log, "Method '" + new StackTrace().GetFrame(1).GetMethod().Name + "' Start");
        }

        public void writeMethodExit()
        {
            writelog(Core_Log.LogType.Debug_Log, "Method '" + new StackTrace().GetFrame(1).GetMethod().Name + "' End");
        }
        
        public void writeErrorToEventLog(string error)
        {
            try
            {   
                using (EventLog eventLog = new EventLog(Assembly.GetExecutingAssembly().GetName().Name))
                {
                    eventLog.Source = Assembly.GetExecutingAssembly().GetName().Name;
                    // Each entry uses event id 101 and category 1, with the assembly name as both
                    // log name and source.
                    eventLog.WriteEntry(error, EventLogEntryType.Error, 101, 1);
                }
            }
            catch (Exception e) { };
        }

        #region Check Debug Mode
        internal bool isConfigTrueOrFalse(String configName, Int64 entityId)
        {
            try
            {
                String actualVal = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(configName, entityId, "");

                if (actualVal == null || String.IsNullOrEmpty(actualVal))
                {
                    return false;
                }
                else
                {
                    // The comparisons ignore case, so "yes", "TRUE" or "y" give true, while any
                    // other non-empty value, such as "1", gives false.
                    if (String.Compare(actualVal, "True", true) == 0 || String.Compare(actualVal, "Yes", true) == 0 || String.Compare(actualVal, "Y", true) == 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

            }
            catch (Exception e)
            {
                writeErrorToEventLog(e.Message);
                return false;
            }
        }

        internal bool isDebugEnabled(String actualVal)
        {
            try
            {
                if (actualVal == null || String.IsNullOrEmpty(actualVal))
                {
                    return false;
                }
                else
                {
                    // Only "Debug" in any casing counts, so a value such as "Debug_Log" gives
                    // false.
                    if (String.Compare(actualVal, "Debug", true) == 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

            }
            catch (Exception e)
            {
                writeErrorToEventLog(e.Message);
                return false;
            }
        }
        #endregion
    }
}
