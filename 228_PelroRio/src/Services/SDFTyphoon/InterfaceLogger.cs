/*
 * Wraps the base Logger with log-size control: settings pass to the base, which takes AppMode
 * before EntityName, then growth limits are applied.
 */
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.SDFTyphoon
{
    class InterfaceLogger : Logger
    {
        internal InterfaceLogger(string UserID, string EntityName, string AppMode, string LogDirectoryPath, string LogLevel, string LogFormat, bool LogGrowthIsControlled, int FileSizeLimitInKiloBytes)
            : base(UserID, AppMode, EntityName, LogDirectoryPath, true, LogLevel, LogFormat)
        {
            SetLogSizeControlParams(LogGrowthIsControlled, FileSizeLimitInKiloBytes);
        }
    }
}
