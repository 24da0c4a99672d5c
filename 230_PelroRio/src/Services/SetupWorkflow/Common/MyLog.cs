/*
 * Wraps a Logger set up from the LOG section of the INI reader so workflow service code can write
 * timestamped entries to a log file. Every write is gated by one entity-config flag that is read
 * once, at construction. The entry and exit helpers find the caller's name from the stack and pass
 * through writeLog. Failures while logging or reading config go to the Windows event log instead,
 * and failures there are swallowed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.Services.SetupWorkflow.Common
{
    /*
     * MyLog Class is wrapper class to log any service related information in file.
     * BY default log information is captured in constructor configuration (INI file)
     * 
     */
    class MyLog
    {
        /// <summary>
        /// Created in the constructor; all file writes go through it.
        /// </summary>
        Logger objLog;
        /// <summary>
        /// Set only at construction, so a later change to WF_EnableDebugLogging affects only
        /// instances created afterwards.
        /// </summary>
        bool writeDebugLog;

        public MyLog(string user)
        {
            //Read Log Path from INI File.
            string svcLogPath = PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "");
            // A missing key yields an empty string, which is passed to Logger unchanged.
            string logLevel = PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", "");
            string writelogfileFormat = PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", "");
            //Create Logger Object
            objLog = new Logger
                    (
                      user,
                      "SetupWorkflow",
                      "",
                      Path.GetDirectoryName(svcLogPath),
                      false,
                      logLevel,
                      writelogfileFormat
                    );

            //Check is setting are configured to log debug Info
            writeDebugLog = isConfigTrueOrFalse("WF_EnableDebugLogging", 0);
        }

        /// <summary>
        /// When the flag is off nothing is written at any log type, errors included. The timestamp
        /// follows the message as day-month-year in 12-hour time with milliseconds and an AM/PM
        /// marker.
        /// </summary>
        public void writeLog(Core_Log.LogType logType, string msg)
        {
            try
            {
                if (writeDebugLog)
                {
                    //Write Log
                    objLog.WriteLog(logType, msg + " : " + DateTime.Now.ToString("dd-MM-yyyy hh:mm:ss.fff tt"));
                }
            }
            catch (Exception ex)
            {
                //Log Issue to Event viewer
                writeErroToEventLog(ex.Message.ToString());
            }
        }

        public void writeMethodEntry()
        {
            // Frame 1 is the method that called this helper, so the entry names the caller.
            writeLog(Core_Log.LogType.Info_Log, "Method   '" + new StackTrace().GetFrame(1).GetMethod().Name + "'   Starts");
        }

        public void writeMethodExit()
        {
            writeLog(Core_Log.LogType.Info_Log, "Method   '" + new StackTrace().GetFrame(1).GetMethod().Name + "'   End");
        }

        public void writeErroToEventLog(string Error)
        {
            try
            {
                // The executing assembly's name serves as both log and source; any exception here
                // is dropped so error reporting never throws.
                using (EventLog eventLog = new EventLog(Assembly.GetExecutingAssembly().GetName().Name))
                {
                    eventLog.Source = Assembly.GetExecutingAssembly().GetName().Name;
                    eventLog.WriteEntry(Error, EventLogEntryType.Error, 101, 1);
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Values 'True', 'Yes' or 'Y' in any letter case give true; null, any other value, or an
        /// exception (reported to the event log) gives false.
        /// </summary>
        internal Boolean isConfigTrueOrFalse(string configName, long entityId)
        {
            try
            {
                var configValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(configName, entityId, "");
                if (configValue != null)
                {
                    if (string.Compare(configValue, "True", true) == 0 || string.Compare(configValue, "Yes", true) == 0 || string.Compare(configValue, "Y", true) == 0)
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                writeErroToEventLog(ex.Message.ToString());
                return false;
            }

        }
    }
}
