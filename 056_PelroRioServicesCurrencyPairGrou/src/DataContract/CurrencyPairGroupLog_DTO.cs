/*
 * Carries one audit-log row for a currency pair group across the WCF boundary, with audit fields
 * first and then the group record's own fields. It is the element type that CurrencyPairGroup_Rpt
 * returns. Each DataMember is serialized under its own property name.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.CurrencyPairGroup.DataContract
{
    /// <summary>
    /// The explicit Namespace is part of the wire contract, so changing it breaks clients built
    /// against it; DC_CurrencyPairGroup instead uses the default namespace derived from its CLR
    /// namespace.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio.com/DataContract/CurrencyPairGroup.DataContract/CurrencyPairGroupLog_DTO")]
    public class CurrencyPairGroupLog_DTO
    {

        [DataMember]
        public long AuditID { get; set; }

        [DataMember]
        public long SequenceId { get; set; }

        [DataMember]
        public string Action { get; set; }

        [DataMember]
        public string Old_New_Flag { get; set; }

        [DataMember]
        public string AuditIp { get; set; }

        [DataMember]
        public string AuditActionBy { get; set; }

        [DataMember]
        public DateTime? AuditActionAt { get; set; }



        /// <summary>
        /// From here the names resemble DC_CurrencyPairGroup's, but Entity_Id is a long against a
        /// string Entity_ID, dates are nullable, and Verify_YN and DeletePendingYN differ from
        /// Verified_YN and DeletePending_YN, so copying between the two types needs explicit
        /// mapping.
        /// </summary>
        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public long Entity_Id { get; set; }

        [DataMember]
        public string CurrencypairGroup { get; set; }

        [DataMember]
        public DateTime? Created_At { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public DateTime? Updated_At { get; set; }

        [DataMember]
        public string Updated_By { get; set; }

        [DataMember]
        public string Verify_YN { get; set; }

        [DataMember]
        public DateTime? Verified_At { get; set; }

        [DataMember]
        public string Verified_By { get; set; }

        [DataMember]
        public string Rejected_YN { get; set; }

        [DataMember]
        public DateTime? Rejected_At { get; set; }

        [DataMember]
        public string Rejected_By { get; set; }

        [DataMember]
        public string DeletePendingYN { get; set; }

        [DataMember]
        public string Priority { get; set; }
    }

}
