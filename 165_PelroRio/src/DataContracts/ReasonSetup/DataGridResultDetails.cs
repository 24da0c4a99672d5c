/*
 * Carries one reason row as a data grid shows it: a RowId beside the record ID, unverified and
 * verified cancel reason and applicable values side by side, description, code and active,
 * verified, rejected and deleted flags, with who and when for create, update, verify and reject.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.ReasonSetup
{
    [DataContract]
    public class DataGridResultDetails
    {
        [DataMember]
        public Int64 RowId { get; set; }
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
        public string Code { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        /// <summary>
        /// Audit times are DateTime?, so an unset time serializes as null rather than
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? Created_At { get; set; }

        [DataMember]
        public string Updated_By { get; set; }

        [DataMember]
        public DateTime? Updated_At { get; set; }

        [DataMember]
        public string VerifiedYN { get; set; }

        [DataMember]
        public string Verified_By { get; set; }

        [DataMember]
        public DateTime? Verified_At { get; set; }

        [DataMember]
        public string RejectedYN { get; set; }

        [DataMember]
        public string Rejected_By { get; set; }

        [DataMember]
        public DateTime? Rejected_At { get; set; }

        [DataMember]
        public string DeletedYN { get; set; }
    }
}
