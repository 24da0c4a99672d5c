/*
 * Contract for archiving a log file that has outgrown a kilobyte limit, used by both log adapters.
 */
namespace PelroRio.NDLib.LFSC.Interfaces
{
    public interface ILogFileSizeController
    {
        bool LogGrowthShouldBeControlled { set; get; }
        int FileSizeGrowthLimitInKiloBytes { set; get; }
        bool ControlLogFileSize(string FullyQualifiedLogFileName, ref string FullyQualifiedArchivedFileName);
    }
}
