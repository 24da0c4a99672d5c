/*
 * Writes each message straight to its log file on the caller's thread, first letting an optional
 * size controller archive the file.
 */
using System;
using PelroRio.NDLib.LogAdapter.Interfaces;
using PelroRio.NDLib.LogAdapter.DTO;
using System.IO;
using PelroRio.NDLib.LFSC.Interfaces;

namespace PelroRio.NDLib.LogAdapter.Concrete.DefLA
{
    internal class DefaultLogAdapter : IPelroRioLogAdapter
    {
        internal DefaultLogAdapter()
        {           

        }

        public void LogMessage (LogData logData)
        {
            try
            {
                string ArchivedFQLogFileName = string.Empty;
                // The size check runs before the append, so when the file is archived, the new
                // file gets the continued-from line and then this message.
                if (LogFileSizeController != null && LogFileSizeController.LogGrowthShouldBeControlled)
                {
                    if (LogFileSizeController.ControlLogFileSize(logData.FullyQualifiedLogFilePath, ref ArchivedFQLogFileName))
                    {
                        File.AppendAllText(logData.FullyQualifiedLogFilePath, "... continued from " + ArchivedFQLogFileName + "\r\n");
                    }
                }
                File.AppendAllText(logData.FullyQualifiedLogFilePath, logData.LogMessage);                
            }
            catch (Exception e)
            {
                // Exceptions are rethrown, so unlike the queued adapter, a failed write reaches
                // the caller.
                throw e;
            }
        }

        public ILogFileSizeController LogFileSizeController { set; get; }
    }
}
