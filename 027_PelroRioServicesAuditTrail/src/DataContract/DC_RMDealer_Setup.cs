/*
 * Carries one audit row for a dealer setup record as a WCF data contract. AuditId and SequenceId
 * are 64-bit numbers, while the other fields, the audit timestamp included, are strings.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_RMDealer_Setup
    {
        /// <summary>
        /// This member is not marked IsRequired, so a payload without the element still
        /// deserializes, leaving the value at 0 instead of failing.
        /// </summary>
        [DataMember(Name = "AuditId", Order = 0)]
        public long AuditId { get; set; }

        [DataMember(Name = "SequenceId", Order = 1)]
        public long SequenceId { get; set; }

        [DataMember(Name = "DealerId", Order = 2)]
        public string DealerId { get; set; }

        [DataMember(Name = "DealerName", Order = 3)]
        public string DealerName { get; set; }

        [DataMember(Name = "PhoneNumber", Order = 4)]
        public string PhoneNumber { get; set; }

        [DataMember(Name = "DealerType", Order = 5)]
        public string DealerType { get; set; }

        [DataMember(Name = "AuditActionBy", Order = 6)]
        public string AuditActionBy { get; set; }

        [DataMember(Name = "AuditActionAt", Order = 7)]
        public string AuditActionAt { get; set; }

        [DataMember(Name = "Action", Order = 8)]
        public string Action { get; set; }
        [DataMember(Name = "Image", Order = 9)]
        public string Image { get; set; }
        [DataMember(Name = "BookName", Order = 10)]
        public string BookName { get; set; }
        /// <summary>
        /// Five members share Order 11, and DataContractSerializer breaks ties by ordinal name.
        /// After BookName at Order 10 they are written as Addresss, CTOCode, DealerCode, Email,
        /// LongName. The contract name Addresss is matched exactly as spelled.
        /// </summary>
        [DataMember(Name = "LongName", Order = 11)]
        public string LongName { get; set; }
        [DataMember(Name = "Email", Order = 11)]
        public string Email { get; set; }
        [DataMember(Name = "Addresss", Order = 11)]
        public string Addresss { get; set; }
        [DataMember(Name = "CTOCode", Order = 11)]
        public string CTOCode { get; set; }
        [DataMember(Name = "DealerCode", Order = 11)]
        public string DealerCode { get; set; }
    }
}
