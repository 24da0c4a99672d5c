/*
 * Wraps a Logger for the export service. The constructor builds it with a log directory from
 * entity configuration and with level and format from the INI LOG section. writelog stamps each
 * message with local time. If the configuration lookup or a file write fails, the message goes to
 * the Windows event log instead. Failures there are swallowed, so writelog never throws.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Reflection;

namespace PelroRio.Services.UCPExport.Common
{
	class MyLog
	{
		#region "Variables"
		Logger logObj = null;
        /// <summary>
        /// Starts as true and is never changed in this class, so writelog always writes.
        /// </summary>
        bool writedebuglog = true;
        #endregion

        #region "Constructor"
        public MyLog(string user)
		{
            // The path lookup is asked for entity id 0, and AppMode is the executing assembly's
            // name.
            logObj = new PelroRio.NDLib.Core.Com.Logger(UserID: user, AppMode: System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                EntityName: "UCP_Service_Log" ,
                LogDirectoryPath: (GetFilePath("UCPScriptGenerationPath",0)),
                LogLevel: PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                LogFormat: PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
		}

        internal string GetFilePath(string configName, long entityId)
        {
            try
            {
                String strDir = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(configName, entityId, "");
                // Falls back to the fixed logs folder both when the setting is empty and when the
                // lookup throws. In the second case the error message also goes to the event log.
                if (strDir == null || String.IsNullOrEmpty(strDir))
                {
                    return @"C:\PelroRio\Dat\logs\";
                }
                else
                {
                    return strDir;
                }
            }
            catch (Exception ex)
            {
                writeErrorToEventLog(ex.Message);
                return @"C:\PelroRio\Dat\logs\";
            }
        }

        /// <summary>
        /// Writing custom message to log file
        /// </summary>
        public void writelog(NDLib.Core.Com.Core_Log.LogType logtype, string message)
        {
            try
            {
                if (writedebuglog == true)
                    logObj.WriteLog(logtype, message + " : " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss.fff tt"));
            }
            catch (Exception ex)
            {
                writeErrorToEventLog(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Writing method entry to Log File
        /// </summary>
        public void writeMethodEntry()
        {
            // GetFrame(1) is the calling method, so the entry names whoever called
            // writeMethodEntry. Entries use the Error_log type.
            writelog(Core_Log.LogType.Error_log, "Method '" + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name + "' Start");
        }

        /// <summary>
        /// Writing method exit to Log file
        /// </summary>
        public void writeMethodExit()
        {
            writelog(Core_Log.LogType.Error_log, "Method '" + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name + "' End");
        }

        /// <summary>
        /// Writing error messages into Windows Event Viewer if file writing failed
        /// </summary>
        public void writeErrorToEventLog(string error)
        {
            try
            {
                using (System.Diagnostics.EventLog eventLogObj = new System.Diagnostics.EventLog(Assembly.GetExecutingAssembly().GetName().Name))
                {
                    eventLogObj.Source = Assembly.GetExecutingAssembly().GetName().Name;
                    // The event source is the assembly name, and each entry uses event id 101 and
                    // category 1. Any exception here is discarded because this is the last
                    // fallback.
                    eventLogObj.WriteEntry(error, System.Diagnostics.EventLogEntryType.Error, 101, 1);
                }
            }
            catch (Exception)
            {
            }

        }
        #endregion
    }
}
