/*
 * Serializable data contracts for the order-limit service. MaxOrderLimit_DTO mirrors the columns
 * of a MaxFXWatchOrderLimitMaintenance row and is filled from the DataTables that the provider
 * reads. CheckerMaxOrderLimit_DTO carries a checker's verify or reject input.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.CurrencyLimit_V45.DataContract
{
    [DataContract(Namespace = "http://PelroRio.example/DataContract/CurrencyLimit_V45.DataContract/MaxOrderLimit_DTO")]
    public class MaxOrderLimit_DTO
    {
        /// <summary>
        /// The explicit Order values fix the member sequence in the serialized form regardless of
        /// declaration order.
        /// </summary>
        [DataMember(Order = 1)]
        public int LimitID { get; set; }
        [DataMember(Order = 2)]
        public string OrderType { get; set; }
        [DataMember(Order = 3)]
        public int MaxOrderCount { get; set; }
        [DataMember(Order = 4)]
        public int EntityId { get; set; }
        [DataMember(Order = 5)]
        public DateTime LastModifiedAt { get; set; }
        [DataMember(Order = 6)]
        public string LastModifiedBy { get; set; }
        [DataMember(Order = 7)]
        public string VerifiedYN { get; set; }
        [DataMember(Order = 8)]
        public string RejectedYN { get; set; }
        /// <summary>
        /// Holds the proposed count written by UpdateMaxOrderLimit, while MaxOrderCount holds the
        /// count written by the last verify.
        /// </summary>
        [DataMember(Order = 9)]
        public int VerifiedMaxOrderCount { get; set; }
        /// <summary>
        /// Nullable because update and verify reset RejectedAt to NULL, and new rows are inserted
        /// with it NULL; VerifiedAt is cleared the same way.
        /// </summary>
        [DataMember(Order = 10)]
        public DateTime? RejectedAt { get; set; }
        [DataMember(Order = 11)]
        public string RejectedBy { get; set; }
        [DataMember(Order = 12)]
        public string VerifiedBy { get; set; }
        [DataMember(Order = 13)]
        public DateTime? VerifiedAt { get; set; }
    }

    [DataContract(Namespace = "http://PelroRio.example/DataContract/CurrencyLimit_V45.DataContract/CheckerMaxOrderLimit_DTO")]
    public class CheckerMaxOrderLimit_DTO
    {
        /// <summary>
        /// The provider reads only MaxOrderCount and VerifiedBy from this contract when verifying,
        /// and RejecteBy and VerifiedBy when rejecting.
        /// </summary>
        [DataMember]
        public int MaxOrderCount { get; set; }
        [DataMember]
        public string VerifiedYN { get; set; }
        [DataMember]
        public string VerifiedAt { get; set; }
        [DataMember]
        public string VerifiedBy { get; set; }
        [DataMember]
        public string RejectedYN { get; set; }
        [DataMember]
        public string RejecteAt { get; set; }
        [DataMember]
        public string RejecteBy { get; set; }
    }
}
