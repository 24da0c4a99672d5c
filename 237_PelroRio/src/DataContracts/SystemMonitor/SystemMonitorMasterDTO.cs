/*
 * Describes one job row of System_Monitor_Master. DB_GetSystemMonitorMasterData reads these rows
 * for an entity and the service converts them into this type. Update_System_Monitor_Master sends
 * them back to update the table. It holds the job's identity and schedule fields, plus the current
 * and previous activity times, users and success status of the job.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.SystemMonitor
{
    /// <summary>
    /// The explicit contract Name and Namespace fix the wire name, so renaming the class does not
    /// change what clients see.
    /// </summary>
    [DataContract(Name = "SystemMonitorMasterDTO", Namespace = "http://PelroRio.example/DataContracts/SystemMonitor/SystemMonitorMasterDTO")]
    public class SystemMonitorMasterDTO
    {
        [DataMember(Order = 0)]
        public int Id { get; set; }

        /// <summary>
        /// The value is passed as an int but sent to the update as an Int16 parameter.
        /// </summary>
        [DataMember(Order = 1)]
        public int Priority { get; set; }

        [DataMember(Order = 2)]
        public long? EntityId { get; set; }

        [DataMember(Order = 3)]
        public string JobCode { get; set; }

        [DataMember(Order = 4)]
        public string JobName { get; set; }

        [DataMember(Order = 5)]
        public string JobDescription { get; set; }

        [DataMember(Order = 6)]
        public string JobType { get; set; }

        /// <summary>
        /// In the update, true becomes "1", and both false and null become "0".
        /// </summary>
        [DataMember(Order = 7)]
        public bool? Active_YN { get; set; }

        [DataMember(Order = 8)]
        public string CreatedBy { get; set; }

        [DataMember(Order = 9)]
        public DateTime? CreatedAt { get; set; }

        /// <summary>
        /// The update writes this into UpdatedBy, but sets UpdatedAt from the server's getdate(),
        /// not from this DTO.
        /// </summary>
        [DataMember(Order = 10)]
        public string UpdatedBy { get; set; }

        [DataMember(Order = 11)]
        public DateTime? UpdatedAt { get; set; }

        [DataMember(Order = 12)]
        public DateTime? ActivityStartAt { get; set; }

        [DataMember(Order = 13)]
        public DateTime? ActivityEndAt { get; set; }

        [DataMember(Order = 14)]
        public string ActivityBy { get; set; }

        [DataMember(Order = 15)]
        public DateTime? PrevActivityStartAt { get; set; }

        [DataMember(Order = 16)]
        public DateTime? PrevActivityEndAt { get; set; }

        [DataMember(Order = 17)]
        public string PrevActivityBy { get; set; }

        /// <summary>
        /// The current success status of the job. The previous run's status is kept separately in
        /// PrevSucessful_Status.
        /// </summary>
        [DataMember(Order = 18)]
        public string Sucessful_Status { get; set; }

        [DataMember(Order = 19)]
        public string PrevSucessful_Status { get; set; }

        [DataMember(Order = 20)]
        public DateTime? ScheduleStart { get; set; }

        [DataMember(Order = 21)]
        public DateTime? ScheduleEnd { get; set; }

        [DataMember(Order = 22)]
        public string Frequency { get; set; }

        [DataMember(Order = 23)]
        public string Interval { get; set; }

        [DataMember(Order = 24)]
        public string Dependency { get; set; }

        [DataMember(Order = 25)]
        public string Status { get; set; }
    }
}
