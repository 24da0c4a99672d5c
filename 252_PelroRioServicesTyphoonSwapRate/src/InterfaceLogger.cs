/*
 * Adapts the shared Logger for this service, passing the log settings to the base constructor and
 * then applying the growth and size-limit settings.
 */
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.Typhoon_SwapRate
{
    internal class InterfaceLogger : Logger
    {
        /// <summary>
        /// The base receives AppMode before EntityName, the reverse of this constructor's parameter
        /// order.
        /// </summary>
        internal InterfaceLogger(string UserID, string EntityName, string AppMode, string LogDirectoryPath, string LogLevel, string LogFormat, bool LogGrowthIsControlled, int FileSizeLimitInKiloBytes) :
            base(UserID, AppMode, EntityName, LogDirectoryPath, true, LogLevel, LogFormat)
        {
            this.SetLogSizeControlParams(LogGrowthIsControlled, FileSizeLimitInKiloBytes);
        }
       
    }
}
