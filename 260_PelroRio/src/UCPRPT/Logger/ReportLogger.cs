using PelroRio.NDLib.Core.Com;

namespace PelroRio.UCPRPT.Logger
{
    /// <summary>
    /// Report logger provides access to logging properties and it is used to enable the logging of error and debug messages to debug folder.
    /// </summary>
    internal class ReportLogger : PelroRio.NDLib.Core.Com.Logger
    {
        /// <summary>
        /// construction of the object will intialize the logging 
        /// with parameters that has been passed.
        /// </summary>
        /// <param name="SessionUserID">User ID for whom the server services are initiated. Stored in Database</param>
        /// <param name="HomeEntityName">Entity Name for the entity a user logged, gets stored in Database</param>
        /// <param name="LogDirectoryPath">Log file has to be written to this location</param>
        /// <param name="LogLevel">Only to write log which falls under this log level</param>
        /// <param name="LogFormat">Log file formmat can be Internal | XML format.</param>
        internal ReportLogger(string SessionUserID, string HomeEntityName, string LogDirectoryPath, string LogLevel, string LogFormat, bool LogGrowthIsControlled, int FileSizeLimitInKiloBytes)
            : base(SessionUserID, "GUI", HomeEntityName, LogDirectoryPath, true, LogLevel, LogFormat)
        {
            /* COP-3345  */
            this.SetLogSizeControlParams(LogGrowthIsControlled, FileSizeLimitInKiloBytes);
            /* COP-3345  */
        }
    }
}
