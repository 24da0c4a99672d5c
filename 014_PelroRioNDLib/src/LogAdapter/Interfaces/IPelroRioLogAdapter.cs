/*
 * Common contract for both adapters: accept one message and expose an optional size controller.
 */
using PelroRio.NDLib.LogAdapter.DTO;
using PelroRio.NDLib.LFSC.Interfaces;

namespace PelroRio.NDLib.LogAdapter.Interfaces
{
    public interface IPelroRioLogAdapter
    {
        void LogMessage(LogData LogData);
        ILogFileSizeController LogFileSizeController { set; get; }
    }
}
