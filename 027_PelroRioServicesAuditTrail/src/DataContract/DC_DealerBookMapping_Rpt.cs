/*
 * Describes one audit row for a dealer-to-book mapping. Members are written under explicit names
 * in Order sequence, and every one is required when a message is read.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_DealerBookMapping_Rpt
    {
        [DataMember(Order = 0, Name = "Audit_No", IsRequired = true)]
        public long Audit_No { get; set; }
        
        [DataMember(Order = 1, Name = "Record_Id", IsRequired = true)]
        public string Record_Id { get; set; }

        [DataMember(Order = 2, Name = "DealerId", IsRequired = true)]
        public long DealerId { get; set; }

        [DataMember(Order = 3, Name = "DealerName", IsRequired = true)]
        public string DealerName { get; set; }

        [DataMember(Order = 4, Name = "PhoneNumber", IsRequired = true)]
        public string PhoneNumber { get; set; }

        [DataMember(Order = 5, Name = "Action", IsRequired = true)]
        public string Action { get; set; }

        [DataMember(Order = 6, Name = "Image", IsRequired = true)]
        public string Image { get; set; }

        /// <summary>
        /// Order jumps from 6 to 9. The serializer only compares Order values, so the gap changes
        /// nothing and BookName and DealerType still follow AuditActionBy. The contract name here
        /// is "AuditActionAt " with a trailing space, and that is the element name a reader must
        /// match.
        /// </summary>
        [DataMember(Order = 9, Name = "AuditActionAt ", IsRequired = true)]
        public string AuditActionAt { get; set; }

        [DataMember(Order = 10, Name = "AuditActionBy", IsRequired = true)]
        public string AuditActionBy { get; set; }

        [DataMember(Order = 11, Name = "BookName", IsRequired = true)]
        public string BookName { get; set; }

        [DataMember(Order = 12, Name = "DealerType", IsRequired = true)]
        public string DealerType { get; set; }
    }
}
