/*
 * Describes one row of the status data that usp_GetSystemMonitorData returns for an entity.
 * GetSystemStatusData converts each row of that procedure's table into this type and returns them
 * to the caller as an array.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.SystemMonitor
{
    [DataContract(Name = "SystemStatusDataDTO", Namespace = "http://PelroRio.example/DataContracts/SystemMonitor/SystemStatusDataDTO")]
    public class SystemStatusDataDTO
    {
        [DataMember(Order = 1)]
        public string JobCode { get; set; }

        [DataMember(Order = 2)]
        public string JobName { get; set; }

        [DataMember(Order = 3)]
        public string JobDescription { get; set; }

        [DataMember(Order = 4)]
        public string JobType { get; set; }

        [DataMember(Order = 5)]
        public string Status { get; set; }

        [DataMember(Order = 6)]
        public string Sucessful_Status { get; set; }

        [DataMember(Order = 7)]
        public string ActivityBy { get; set; }

        /// <summary>
        /// StartedAt and FinishedAt are nullable, so a row without a recorded start or finish time
        /// can still be carried.
        /// </summary>
        [DataMember(Order = 8)]
        public DateTime? StartedAt { get; set; }

        [DataMember(Order = 9)]
        public DateTime? FinishedAt { get; set; }
    }
}
