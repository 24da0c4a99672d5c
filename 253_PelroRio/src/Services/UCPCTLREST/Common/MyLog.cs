/*
 * Wraps a Logger for service code. The constructor builds it from the LOG settings and reads a
 * debug switch for entity 0. writelog then passes each message on, stamped with the local time,
 * only while that switch is on. writeMethodEntry and writeMethodExit name their caller from the
 * stack. A failure while logging or reading the switch goes to the Windows event log instead, and
 * a failure there is dropped.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;

using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.UCPCTLREST.Common
{
    internal class MyLog
    {
        private Logger logObj;
        private bool writedebuglog;

        public MyLog(string user)
        {
            // Both tests must hold, so only a null or empty user gets the default name; a
            // whitespace-only name is kept as given.
            if (string.IsNullOrEmpty(user) && string.IsNullOrWhiteSpace(user)) { user = "PelroRioServiceUser"; }

            // Only the directory part of ServiceLogPath is passed, so for a value such as
            // C:\logs\svc.log the logger gets C:\logs and the file name is dropped.
            logObj = new Logger(user, Assembly.GetExecutingAssembly().GetName().Name, "UCP_Service_Log",
                                            Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false,
                                            PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", "")
                                            , PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

            
            // The switch is read once, so a changed setting only takes effect in a new MyLog.
            writedebuglog = isConfigTrueOrFalse("UCPService_EnableDebugLogging", 0);
            

            

        }
        public void writelog(Core_Log.LogType logtype, string message)
        {
            try
            {
                // Every log type, errors included, is written only when the debug switch is on.
                if (writedebuglog)
                {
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
            StackTrace st = new StackTrace();
            // Frame 0 is this method, so frame 1 is the caller whose name goes into the message;
            // JIT inlining can shift which method that frame holds.
            StackFrame sf = st.GetFrame(1);
            writelog(Core_Log.LogType.DEBUG_LOG, "Method '" + sf.GetMethod().Name + "' Start");
        }

        public void writeMethodExit()
        {
            StackTrace st = new StackTrace();
            StackFrame sf = st.GetFrame(1);
            writelog(Core_Log.LogType.DEBUG_LOG, "Method '" + sf.GetMethod().Name + "' End");
        }
        public void writeErrorToEventLog(string error)
        {
            try
            {
                using (EventLog ev = new EventLog(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name))
                {
                    ev.Source = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
                    // Event id 101 and category 1 are fixed, and any exception while writing is
                    // swallowed so logging never throws back to the caller.
                    ev.WriteEntry(error, EventLogEntryType.Error, 101, 1);
                }
            }
            catch (Exception ex)
            {

            }
        }
        internal bool isConfigTrueOrFalse(string configName, long entityId)
        {
            try
            {
                string strConfigEnabled = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(configName, entityId, "");
                if (strConfigEnabled == null || string.IsNullOrEmpty(strConfigEnabled))
                {
                    return false;
                }
                else
                {
                    // The comparison ignores case, so values such as true, YES or y give true; any
                    // other text gives false.
                    if (string.Compare(strConfigEnabled, "True", true) == 0 || string.Compare(strConfigEnabled, "Yes", true) == 0 || string.Compare(strConfigEnabled, "Y", true) == 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }

            }
            catch (Exception ex)
            {
                // A failed read counts as false, which leaves debug logging off.
                writeErrorToEventLog(ex.Message);
                return false;
            }


        }
    }
}
