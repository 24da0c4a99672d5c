/*
 * Describes one inserted deal as it is returned to the caller. Its 13 members are serialized in
 * the fixed Order 1 to 13, and PelroRioDealInsertResponseDTO carries an array of these records.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// The Namespace string is part of the XML contract: changing it changes the element namespace
    /// that every client must match.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/09/MAR/2018/DealInsertResponseDTO")]
    public class DealInsertResponseDTO
    {
        [DataMember(Order = 1)]
        public long DealNo { get; set; }

        [DataMember(Order = 2)]
        public long RowNo { get; set; }

        [DataMember(Order = 3)]
        public long ParentRefDealsFx { get; set; }

        [DataMember(Order = 4)]
        public string ExternalReferenceNumber { get; set; }

        [DataMember(Order = 5)]
        public string EnteredBy { get; set; }

        /// <summary>
        /// Amount1 and Amount2 are plain doubles, so they can't be null and an unset amount is sent
        /// as 0.
        /// </summary>
        [DataMember(Order = 6)]
        public double Amount1 { get; set; }

        [DataMember(Order = 7)]
        public double Amount2 { get; set; }

        [DataMember(Order = 8)]
        public string GUAction { get; set; }

        [DataMember(Order = 9)]
        public string Deal_Facing_Type { get; set; }

        [DataMember(Order = 10)]
        public long EntityID { get; set; }

        [DataMember(Order = 11)]
        public string ReleaseYN { get; set; }

        /// <summary>
        /// Entered_At is a non-nullable DateTime, so if it is never set it is sent as
        /// DateTime.MinValue.
        /// </summary>
        [DataMember(Order = 12)]
        public DateTime Entered_At { get; set; }

        [DataMember(Order = 13)]
        public string FWD_Contract_No { get; set; }
    }
}
