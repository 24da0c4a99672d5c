/*
 * Gathers the values of a reason record for saving: id, unverified and verified reason and
 * applicable values, active, verified and rejected flags, code, creator and updater with nullable
 * times, and entity.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.ReasonSetup
{
    [DataContract]
    public class ReasonSave
    {
        /// <summary>
        /// CR_id and EntityId are strings, while DataGridResultDetails holds ID as Int64, so moving
        /// a value between the two needs a conversion.
        /// </summary>
        [DataMember]
        public string CR_id { get; set; }
        
        [DataMember]
        public string Unverified_Cancel_Reason { get; set; }

        [DataMember]
        public string Unverified_Applicable { get; set; }

        [DataMember]
        public string Verified_Cancel_Reason { get; set; }

        [DataMember]
        public string Verified_Applicable { get; set; }

        [DataMember]
        public string ActiveYN { get; set; }

        [DataMember]
        public string VerifiedYN { get; set; }

        [DataMember]
        public string RejectedYN { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public DateTime? Created_At { get; set; }

        [DataMember]
        public string Updated_By { get; set; }

        [DataMember]
        public DateTime? Updated_At { get; set; }

        [DataMember]
        public string EntityId { get; set; }
    }
}
