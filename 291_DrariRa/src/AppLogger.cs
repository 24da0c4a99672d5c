/*
 * Wraps a single Logger built in the constructor from fixed identifying strings and the caller's
 * log directory. It gives one write method per severity, each forwarding the message with the
 * matching Core_Log.LogType, and Info, Error, Debug, Critical and Warning all share that one
 * Logger instance.
 */
using PelroRio.NDLib.Core.Com;

namespace DrariRa
{
    public class AppLogger
    {
        private Logger oLogger;

        public void WriteInformation(string Message)
        {
            oLogger.WriteLog(Core_Log.LogType.Info_Log, Message);
        }

        public void WriteError(string Message)
        {
            oLogger.WriteLog(Core_Log.LogType.Error_log, Message);
        }

        public void WriteDebug(string Message)
        {
            oLogger.WriteLog(Core_Log.LogType.Debug_Log, Message);
        }

        public void WriteCritical(string Message)
        {
            oLogger.WriteLog(Core_Log.LogType.Critical_log, Message);
        }

        public void WriteWarning(string Message)
        {
            oLogger.WriteLog(Core_Log.LogType.Warning_Log, Message);
        }

        public AppLogger(string LogDirPath)
        {
            oLogger = new Logger("ADMIN", "PWDMGT", "SYSTEM", LogDirPath, false, "DEBUG", "INTERNAL");
        }
    }

}
