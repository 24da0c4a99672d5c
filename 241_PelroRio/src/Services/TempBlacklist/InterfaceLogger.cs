/*
 * A Logger that takes all its settings in one call and then applies the file growth limit. It
 * passes AppMode to the base before EntityName, which is the reverse of its own parameter order.
 */
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.TempBlacklist
{
    internal class InterfaceLogger : Logger
    {
        internal InterfaceLogger(string UserID
            , string EntityName
            , string AppMode
            , string LogDirectoryPath
            , string LogLevel
            , string LogFormat
            , bool LogGrowthIsControlled
            , int FileSizeLimitInKiloBytes)
            : base(UserID
                  , AppMode
                  , EntityName
                  , LogDirectoryPath
                  , true
                  , LogLevel
                  , LogFormat)
        {
            SetLogSizeControlParams(LogGrowthIsControlled, FileSizeLimitInKiloBytes);
        }
    }
}
