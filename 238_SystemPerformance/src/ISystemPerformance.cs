/*
 * Declares a WCF service contract through which a client can query the host's running processes,
 * operating system, processor, memory and active TCP connections.
 */
using System.ServiceModel;

namespace PelroRio.Service.SystemPerformance
{
    /// <summary>
    /// WCF exposes only the members marked OperationContract as remote operations.
    /// </summary>
    [ServiceContract]
    public interface ISystemPerformance
    {
        [OperationContract]
        string[] GetAllRunningProcesses();

        [OperationContract]
        OperatingSystemInfo GetOSInfo();

        [OperationContract]
        ProcessorInfo GetProcessorInfo();

        [OperationContract]
        CombinedProcessInfo GetSystemProcessInfo();

        [OperationContract]
        RAMInfo GetSystemRAMInfo();

        [OperationContract]
        SelectedProcessInfo GetProcessDetails(string processName, int logicalCores);

        [OperationContract]
        TCPIPInfo GetActiveTCPConnections();
    }
}
