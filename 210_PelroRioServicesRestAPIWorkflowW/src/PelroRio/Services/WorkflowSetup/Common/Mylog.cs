/*
 * Writes timestamped messages to a file logger for one user and reports its own failures to the
 * Windows event log. The constructor reads the log folder, level and file format from the INI
 * reader. It also reads the entity config flag WF_EnableDebugLogging for entity 0, and only if
 * that flag is on does writelog write anything. The flag is read once, so an existing instance
 * does not see later changes. writeMethodEntry and writeMethodExit go through writelog, so the
 * flag governs them too. Errors during logging or config reads are not passed to callers.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Reflection;
using System.Diagnostics;
using System.IO;

namespace PelroRio.Services.WorkflowSetup.Common
{
    class MyLog
    {
        /// <summary>
        /// Per instance, so each MyLog writes to the logger created for its own user.
        /// </summary>
        private Logger logObj;
        private Boolean writedebuglog;
        public MyLog(string user)
        {            
            // Path.GetDirectoryName keeps only the folder part of ServiceLogPath, so a value
            // ending in a file name resolves to the folder that contains it.
            logObj = new Logger(user, Assembly.GetExecutingAssembly().GetName().Name, "logwfl", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
            writedebuglog = isConfigTrueOrFalse("WF_EnableDebugLogging", 0);
        }
        public void writelog(Core_Log.LogType logtype, String message)
        {           
            try
            {
                if (writedebuglog)
                {
                    // The time is added after the message in 12-hour form with milliseconds and
                    // AM/PM.
                    logObj.WriteLog(logtype, message + " : " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss.fff tt"));
                }
            }
            catch (Exception e)
            {
                // A failed write goes to the event log and is not thrown to the caller.
                writeErrorToEventLog(e.Message.ToString());
            }
        }
        
        public void writeMethodEntry()
        {
            // Frame 0 is this method and frame 1 is its caller, so the logged name is the method
            // that called writeMethodEntry.
            StackTrace st = new StackTrace();

            writelog(Core_Log.LogType.Debug_Log, "Method '" + st.GetFrame(1).GetMethod().Name + "' Start");
        }

        public void writeMethodExit()
        {
            StackTrace st = new StackTrace();

            writelog(Core_Log.LogType.Debug_Log, "Method '" + st.GetFrame(1).GetMethod().Name + "' End");
        }

        public void writeErrorToEventLog(String error)
        {
            try
            {
                // The assembly name is both the log name and the source, and entries use event ID
                // 101 and category 1. If writing to the event log fails, the error is dropped, so
                // this method never throws.
                using (EventLog eventLog = new EventLog(Assembly.GetExecutingAssembly().GetName().Name))
                {
                    eventLog.Source = Assembly.GetExecutingAssembly().GetName().Name;
                    eventLog.WriteEntry(error, EventLogEntryType.Error, 101, 1);
                }
            }
            catch (Exception)
            {

            }
        }

        internal bool isConfigTrueOrFalse(string configName, long entityId)
        {
            try
            {
                string value = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(configName, entityId, "");
                // A null or empty value counts as false.
                if (null == value || string.IsNullOrEmpty(value))
                {
                    return false;
                }
                else
                {
                    // The comparison ignores case and accepts only True, Yes or Y. Any other text,
                    // such as "1" or "on", gives false.
                    if ((string.Compare(value, "True", true) == 0) || (string.Compare(value, "Yes", true) == 0) || (string.Compare(value, "Y", true) == 0))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch(Exception er)
            {
                // If the config read fails, the setting is treated as false.
                writeErrorToEventLog(er.Message);
                return false;
            }
        }
        internal bool isDebugEnabled(String actualVal)
        {
            try
            {
                if (null == actualVal || string.IsNullOrEmpty(actualVal))
                {
                    return false;
                }
                else
                {
                    // Only "Debug", in any case, counts, so "DEBUG" gives true and "Info" gives
                    // false.
                    if (string.Compare(actualVal, "Debug", true) == 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch(Exception er)
            {
                writeErrorToEventLog(er.Message);
                return false;
            }
        }
    }
}
