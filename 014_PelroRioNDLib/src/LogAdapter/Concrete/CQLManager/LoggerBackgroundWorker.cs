/*
 * BackgroundWorker that also carries the folder holding queue backup files.
 */
using System.ComponentModel;

namespace PelroRio.NDLib.LogAdapter.Concrete.CQLManager
{
    internal class LoggerBackgroundWorker : BackgroundWorker
    {
        internal string FullyQualifiedDirectoryPathForQueueBackup=string.Empty;
    }
}
