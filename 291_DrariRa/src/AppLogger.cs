using PelroRio.NDLib.Core.Com;

namespace DrariRa
{
    /// <summary>
    /// Wraps one Logger that writes to the given directory, one method per log level.
    /// </summary>
    public class AppLogger
    {
        private Logger oLogger;

        public void WriteInformation(string Message)
        {
            oLogger.WriteLog(Core_Log.LogType.INFORMATION, Message);
        }

        public void WriteError(string Message)
        {
            oLogger.WriteLog(Core_Log.LogType.ERROR, Message);
        }

        public void WriteDebug(string Message)
        {
            oLogger.WriteLog(Core_Log.LogType.DEBUG, Message);
        }

        public void WriteCritical(string Message)
        {
            oLogger.WriteLog(Core_Log.LogType.CRITICAL, Message);
        }

        public void WriteWarning(string Message)
        {
            oLogger.WriteLog(Core_Log.LogType.WARNING, Message);
        }

        public AppLogger(string LogDirPath)
        {
            oLogger = new Logger("ADMIN", "PWDMGT", "SYSTEM", LogDirPath, false, "DEBUG", "INTERNAL");
        }
    }

}
