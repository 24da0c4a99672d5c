/*
 * Builds a logger from the base logger class and applies the given file-size growth settings as
 * part of construction.
 */
namespace PelroRio.BL.Profiling
{
    /// <summary>
    /// Contains method to call ProfilingLogger class
    /// </summary>
    internal class InterfaceLogger : NDLib.Core.Com.Logger
    {
        /// <summary>
        /// The base receives AppMode before EntityName, the reverse of this constructor's parameter
        /// order.
        /// </summary>
        internal InterfaceLogger(string UserID, string EntityName, string AppMode, string LogDirectoryPath, string LogLevel, string LogFormat, bool LogGrowthIsControlled, int FileSizeLimitInKiloBytes) :
            base(UserID, AppMode, EntityName, LogDirectoryPath, true, LogLevel, LogFormat)
        {
            SetLogSizeControlParams(LogGrowthIsControlled, FileSizeLimitInKiloBytes);
        }
    }
}
