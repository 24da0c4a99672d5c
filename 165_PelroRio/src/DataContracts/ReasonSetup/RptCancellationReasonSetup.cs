/*
 * Carries one cancellation reason row for a report together with its audit trail: the same reason,
 * applicable, description and status fields as DataGridResultDetails, followed by SequenceId,
 * IUDType, audit id, action, audit IP, Old_New_Flag and audit action time and user.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.ReasonSetup
{
    [DataContract]
    public class RptCancellationReasonSetup
    {
        [DataMember]
        public Int64 ID { get; set; }

        [DataMember]
        public string Unverified_Cancel_Reason { get; set; }

        [DataMember]
        public string Unverified_Applicable { get; set; }

        [DataMember]
        public string Verified_Cancel_Reason { get; set; }

        [DataMember]
        public string Verified_Applicable { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string ActiveYN { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        /// <summary>
        /// Every timestamp here is a string rather than DateTime, so the text passes through
        /// unchanged and no DateTime.MinValue default appears.
        /// </summary>
        [DataMember]
        public string Created_At { get; set; }

        [DataMember]
        public string Updated_By { get; set; }

        [DataMember]
        public string Updated_At { get; set; }

        [DataMember]
        public string VerifiedYN { get; set; }

        [DataMember]
        public string Verified_By { get; set; }

        [DataMember]
        public string Verified_At { get; set; }

        [DataMember]
        public string RejectedYN { get; set; }

        [DataMember]
        public string Rejected_By { get; set; }

        [DataMember]
        public string Rejected_At { get; set; }

        [DataMember]
        public string DeletedYN { get; set; }

        /// <summary>
        /// The audit members are all strings, including SequenceId and AuditID, so any comparison
        /// on them is textual, where "10" sorts before "9".
        /// </summary>
        [DataMember]
        public string SequenceId { get; set; }
        [DataMember]
        public string IUDType { get; set; }
        [DataMember]
        public string AuditID { get; set; }
        [DataMember]
        public string Action { get; set; }
        [DataMember]
        public string AuditIP { get; set; }
        [DataMember]
        public string Old_New_Flag { get; set; }
        [DataMember]
        public string AuditActionAt { get; set; }
        [DataMember]
        public string AuditActionBy { get; set; }
    }
}
