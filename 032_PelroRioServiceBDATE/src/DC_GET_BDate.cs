/*
 * Carries one business-date record across a data-contract boundary as a plain property bag with no
 * logic, holding dates, remarks, flags and audit fields as strings and identifiers as integers.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.BDATE
{
    /// <summary>
    /// Under DataContract, only the members marked DataMember are serialized, so a new property
    /// needs that attribute to be sent.
    /// </summary>
    [DataContract]
    public class DC_GET_BDate
    {
        /// <summary>
        /// Declaration for BDate Get
        /// </summary>
        [DataMember]
        public string Transaction_Date { get; set; }

        [DataMember]
        public string FTD_Next_Transaction_Date { get; set; }

        [DataMember]
        public string FTD_Previous_Date { get; set; }

        [DataMember]
        public string FTD_Remark { get; set; }

        [DataMember]
        public string FTD_Verifed_Remark { get; set; }

        /// <summary>
        /// The YN flags are free strings, and nothing here restricts them to particular values.
        /// </summary>
        [DataMember]
        public string FTD_ActiveYN { get; set; }

        [DataMember]
        public string FTD_VerifiedYN { get; set; }

        [DataMember]
        public string FTD_Created_By { get; set; }

        /// <summary>
        /// Timestamps stay strings, so no date format is enforced.
        /// </summary>
        [DataMember]
        public string FTD_Created_At { get; set; }

        [DataMember]
        public string FTD_Updated_By { get; set; }

        [DataMember]
        public string FTD_Updated_At { get; set; }

        [DataMember]
        public string FTD_Verified_By { get; set; }

        [DataMember]
        public string FTD_Verified_At { get; set; }   //Verified at

        [DataMember]
        public string FTD_Unverifiedtransaction_Date { get; set; }   // Unverified transaction date

        [DataMember]
        public int Cnt1 { get; set; }

        /// <summary>
        /// When an integer member is absent from incoming data, it deserializes to zero.
        /// </summary>
        [DataMember]
        public int FTD_ID { get; set; }

        [DataMember]
        public int FTD_Product_ID { get; set; }

        [DataMember]
        public int FTD_Entity_ID { get; set; }

    }
}
