/*
 * A Logger whose constructor forwards the identity, mode, directory and format settings to the
 * base with a fixed true flag, and then applies the log file size limit settings.
 */
using PelroRio.NDLib.Core.Com;

namespace PelroRio.BL.Profiling
{    
    internal class InterfaceLogger : Logger
    {
        
        internal InterfaceLogger(string UserID, string EntityName, string AppMode, string LogDirectoryPath, string LogLevel, string LogFormat, bool LogGrowthIsControlled, int FileSizeLimitInKiloBytes)
        : base(UserID, AppMode, EntityName, LogDirectoryPath, true, LogLevel, LogFormat)
        {
            base.SetLogSizeControlParams(
                            LogGrowthIsControlled,
                            FileSizeLimitInKiloBytes
                            );

        }

        

    }

}
