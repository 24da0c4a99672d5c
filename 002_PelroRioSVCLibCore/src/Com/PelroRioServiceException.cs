using System;
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.SVCLib.Core.Com
{
    /// <summary>
    /// The one fault that the services send their callers: it carries the failure's message as its
    /// reason, and writes the failure to the log destination (the service log file by default).
    /// </summary>
    public class PelroRioServiceException : FaultException
    {
        public PelroRioServiceException(Exception ex) : this(ex, LogDestination.DISKFILE)
        {
        }

        public PelroRioServiceException(Exception ex, string Message) : base(new FaultReason(Message))
        {
            Log(Message + Environment.NewLine + ex, LogDestination.DISKFILE);
        }

        /// <summary>The failure written to the service log file, and to the event log too where asked.</summary>
        public PelroRioServiceException(Exception ex, bool LogToEventLog) : this(ex, LogToEventLog ? LogDestination.DISKFILE | LogDestination.EVENTLOG : LogDestination.DISKFILE)
        {
        }

        public PelroRioServiceException(Exception ex, LogDestination Destination) : base(new FaultReason(ex.GetBaseException().Message))
        {
            Log(ex.ToString(), Destination);
        }

        /// <summary>The failure logged under the method that met it, and the login that called it where given.</summary>
        public PelroRioServiceException(Exception ex, LogDestination Destination, string MethodName, string LoginID = null) : base(new FaultReason(ex.GetBaseException().Message))
        {
            Log(MethodName + (string.IsNullOrEmpty(LoginID) ? "" : " (" + LoginID + ")") + Environment.NewLine + ex, Destination);
        }

        private static void Log(string Text, LogDestination Destination)
        {
            try
            {
                if ((Destination & LogDestination.EVENTLOG) == LogDestination.EVENTLOG)
                {
                    Core_Log.WriteToWindowsEventLog(Text, System.Diagnostics.EventLogEntryType.Error);
                }
                if ((Destination & LogDestination.DISKFILE) == LogDestination.DISKFILE)
                {
                    string folder = PELRORIO_INI_READER.Instance().Read("Log", "ServiceLogPath", "");
                    if (folder.Length > 0)
                    {
                        System.IO.Directory.CreateDirectory(folder);
                        System.IO.File.AppendAllText(System.IO.Path.Combine(folder, "PelroRioServiceException.log"), DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss.fff") + " " + Text + Environment.NewLine);
                    }
                }
            }
            catch (Exception)
            {
                // The fault still goes to the caller when the log can't be written.
            }
        }
    }
}
