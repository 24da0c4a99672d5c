/*
 * Carries one audit-log row for the maximum order count setting, returned by the report operation
 * of IMaxFXWatchOrderLimitMaintenance. It holds the audit key and type, the limit's order type and
 * counts, the modify, verify and reject stamps, and the acting IP, user and time. Order starts at
 * 0 here, unlike the contracts numbered from 1, and it fixes the element sequence on the wire.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.CurrencyLimit_V45.DataContract
{
    /// <summary>
    /// The explicit Namespace names this contract on the wire, and changing it renames it for every
    /// client.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio.example/DataContract/CurrencyLimit_V45.DataContract/CheckerMaxOrderLimitLog_DTO")]
    public class CheckerMaxOrderLimitLog_DTO
    {
        [DataMember(Order = 0)]
        public long AuditID { get; set; }

        [DataMember(Order = 1)]
        public long SequenceId { get; set; }

        [DataMember(Order = 2)]
        public string IUDType { get; set; }

        [DataMember(Order = 3)]
        public string Old_New_Flag { get; set; }

        [DataMember(Order = 4)]
        public long LimitID { get; set; }

        [DataMember(Order = 5)]
        public string OrderType { get; set; }

        [DataMember(Order = 6)]
        public long MaxOrderCount { get; set; }

        [DataMember(Order = 7)]
        public long EntityId { get; set; }

        [DataMember(Order = 8)]
        public DateTime? LastModifiedAt { get; set; }

        [DataMember(Order = 9)]
        public string LastModifiedBy { get; set; }

        [DataMember(Order = 10)]
        public string VerifiedYN { get; set; }

        [DataMember(Order = 11)]
        public DateTime? VerifiedAt { get; set; }

        [DataMember(Order = 12)]
        public string VerifiedBy { get; set; }

        /// <summary>
        /// VerifiedMaxOrderCount sits beside MaxOrderCount, so a single row carries both counts.
        /// </summary>
        [DataMember(Order = 13)]
        public long VerifiedMaxOrderCount { get; set; }

        [DataMember(Order = 14)]
        public string RejectedYN { get; set; }

        [DataMember(Order = 15)]
        public DateTime? RejectedAt { get; set; }

        [DataMember(Order = 16)]
        public string RejectedBy { get; set;  }

        [DataMember(Order = 17)]
        public string AuditIp { get; set; }

        [DataMember(Order = 18)]
        public string AuditActionBy { get; set; }

        [DataMember(Order = 19)]
        public DateTime? AuditActionAt { get; set; }

        [DataMember(Order = 20)]
        public string Action { get; set; }
    }
}
