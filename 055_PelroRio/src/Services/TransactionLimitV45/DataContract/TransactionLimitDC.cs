/*
 * Data contract for a per-currency transaction limit. It carries current and unverified minimum
 * and maximum order limits, their BaseEqvi counterparts, verification, update and rejection
 * details, and audit-log fields such as IUDType and Old_New_Flag. Limits and identifiers are
 * strings, and all timestamps are nullable DateTime, so missing values serialize as null rather
 * than as a default date.
 */
using System;
using System.Web;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace PelroRio.Services.TransactionLimitV45.DataContract
{
    [DataContract]
    public class TransactionLimitDC
    {
        [DataMember]
        public string ID { get; set; }
        [DataMember]
        public string Currency { get; set; }
        [DataMember]
        public string MinLimit { get; set; }
        [DataMember]
        public string MaxLimit { get; set; }
        [DataMember]
        public DateTime? CreatedAt { get; set; }
        [DataMember]
        public string CreatedBy { get; set; }
        [DataMember]
        public string ClientIP { get; set; }

        [DataMember]
        public string LoginId { get; set; }
        [DataMember]
        public string EntityId { get; set; }
        [DataMember]
        public string UnverifiedMinOrderLimit { get; set; }
        [DataMember]
        public string UnverifiedMaxOrderLimit { get; set; }
        [DataMember]
        public string Verified_YN { get; set; }
        [DataMember]
        public DateTime? VerifiedAt { get; set; }
        [DataMember]
        public string VerifiedBy { get; set; }

        [DataMember]
        public string MaximumOrderLimit { get; set; }
        [DataMember]
        public string MinimumOrderLimit { get; set; }

        /// <summary>
        /// Each of these four BaseEqvi members is a separate string with nothing shown linking it
        /// to its plain counterpart, so the caller must keep the two sets consistent.
        /// </summary>
        [DataMember]
        public string UnverifiedMaxOrderLimitBaseEqvi { get; set; }
        [DataMember]
        public string UnverifiedMinOrderLimitBaseEqvi { get; set; }
        [DataMember]
        public string MinimumOrderLimitBaseEqvi { get; set; }
        [DataMember]
        public string MaximumOrderLimitBaseEqvi { get; set; }
        [DataMember]
        public string Updated_By { get; set; }
        [DataMember]
        public DateTime? Updated_At { get; set; }
        [DataMember]
        public string Delete_status { get; set; }
        /// <summary>
        /// This DataMember attribute applies to AuditId; the comment lines between them do not
        /// detach it.
        /// </summary>
        [DataMember]

        //Audit Part
        public string AuditId { get; set; }
        [DataMember]
        public string SequenceId { get; set; }

        [DataMember]
        public string IUDType { get; set; }
        /// <summary>
        /// Together with IUDType this flag distinguishes insert, delete, old-image update and
        /// new-image update entries, in the same way as the log columns queried by the order-limit
        /// report.
        /// </summary>
        [DataMember]
        public string Old_New_Flag { get; set; }
        [DataMember]
        public string AuditIp { get; set; }
        [DataMember]
        public string AuditActionBy { get; set; }
        [DataMember]
        public DateTime? AuditActionAt { get; set; }
        /// <summary>
        /// Action is a separate string member next to IUDType, so a readable label can be carried
        /// alongside the code.
        /// </summary>
        [DataMember]
        public string Action { get; set; }
        [DataMember]
        public string Rejected_YN { get; set; }
        [DataMember]
        public DateTime? RejectedAt { get; set; }
        [DataMember]
        public string RejectedBy { get; set; }
    }
}
