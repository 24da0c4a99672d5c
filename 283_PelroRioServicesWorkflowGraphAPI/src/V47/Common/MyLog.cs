/*
 * Wraps a Logger for the workflow graph service, configured from the LOG section of the INI
 * reader. It writes messages only when the WF_EnableDebugLogging entity setting is on. Logging
 * errors and config lookup errors go to the Windows event log instead of being thrown, so callers
 * are not broken by logging.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace PelroRio.Services.WorkflowGraphAPI.V47.Common
{
    class MyLog
    {
        Logger logObj;
        /// <summary>
        /// Set once in the constructor; while false, writelog discards every message.
        /// </summary>
        bool writedebuglog = false;

        public MyLog(string user)
        {
            //log file is intialized to "WorkflowGraph" module file by default  
            logObj = new Logger(user, "WorkflowGraph", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

            // The comparison is case-sensitive, so only YES or Y turns on size control; since the
            // default is NO, a missing key leaves it off.
            if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
            {
                // The limit is in kilobytes, 1024 by default; a non-numeric value makes
                // Convert.ToInt32 throw out of the constructor.
                logObj.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
            }

            // Looks the setting up for entity id 0.
            writedebuglog = isConfigTrueOrFalse("WF_EnableDebugLogging", 0);
        }

        public void writelog(NDLib.Core.Com.Core_Log.LogType logtype, string message)
        {
            try
            {
                if (writedebuglog)
                {
                    // Appends the local time as day, month abbreviation and year, with a 12-hour
                    // clock, milliseconds and an AM/PM marker.
                    logObj.WriteLog(logtype, message + " : " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss.fff tt"));
                }
            }
            catch (Exception ex)
            {
                writeErrorToEventLog(ex.Message.ToString());
            }
        }

        public void writeMethodEntry()
        {
            // Frame 1 is the method that called writeMethodEntry, so that caller's name is logged.
            writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "Method '" + new StackTrace().GetFrame(1).GetMethod().Name + "' Start");
        }

        public void writeMethodExit()
        {
            writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "Method '" + new StackTrace().GetFrame(1).GetMethod().Name + "' End");
        }

        public void writeErrorToEventLog(string error)
        {
            try
            {
                // Uses the executing assembly's name as both log name and source, with event id
                // 101 and category 1; any error here is swallowed, so reporting an error cannot
                // throw.
                using (EventLog eventLog = new EventLog(Assembly.GetExecutingAssembly().GetName().Name))
                {
                    eventLog.Source = Assembly.GetExecutingAssembly().GetName().Name;
                    eventLog.WriteEntry(@error, EventLogEntryType.Error, 101, 1);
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
                string ccVal = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(configName, entityId, "");
                if (ccVal == null || string.IsNullOrEmpty(ccVal))
                {
                    return false;
                }
                // Case-insensitive: True, yes or Y give true; anything else, such as 1 or false,
                // gives false.
                if (string.Compare(ccVal, "True", true) == 0 || string.Compare(ccVal, "Yes", true) == 0 || string.Compare(ccVal, "Y", true) == 0 )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                writeErrorToEventLog(e.Message);
                return false;
            }
        }

        internal bool isDebugEnabled(string actualVal)
        {
            try
            {
                if (actualVal == null || string.IsNullOrEmpty(actualVal))
                {
                    return false;
                }
                // Returns true only for Debug, in any letter case.
                if (string.Compare(actualVal, "Debug", true) == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                writeErrorToEventLog(e.Message);
                return false;
            }
        }

    }
}
