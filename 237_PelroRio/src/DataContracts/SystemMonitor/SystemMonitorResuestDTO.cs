/*
 * Describes one job event that a monitored job reports. Start, complete and heartbeat calls all
 * pass it to usp_SystemMonitorJobDetails, and its Status and FailureReason also shape the text of
 * the Windows event log entry.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.SystemMonitor
{
    [DataContract(Name = "SystemMonitorResuestDTO", Namespace = "http://PelroRio.example/DataContracts/SystemMonitor/SystemMonitorResuestDTO")]
    public class SystemMonitorResuestDTO
    {
        [DataMember(Order = 1)]
        public string JobCode { get; set; }

        [DataMember(Order = 2)]
        public string JobType { get; set; }

        [DataMember(Order = 3)]
        public long EntityId { get; set; }

        [DataMember(Order = 4)]
        public string LoginId { get; set; }

        /// <summary>
        /// Sent to the procedure as the enum member's name. For COMPLETE, only Successful and
        /// Unsuccessful produce an event log entry.
        /// </summary>
        [DataMember(Order = 5)]
        public JobStatus Status { get; set; }

        [DataMember(Order = 6)]
        public string FailureReason { get; set; }
    }
}
