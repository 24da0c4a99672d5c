/*
 * Carries one special-date swap point row between the service and its clients as a WCF data
 * contract. Every member except Created_At is a string, so points, counts and the other dates are
 * parsed and formatted by the code on each side.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.MarketServices.SpreadEngine.DataContract
{
    /// <summary>
    /// A special date swap point row (SpecialDateSwapPoints): what GetSpecialSwapSetupDetail reads and Insert_UpdateSpecialSwapSetupDetail saves; Created_At is a date (the save writes it as text in the current culture's format).
    /// </summary>
    [DataContract]
    public class DC_SpecialSwapSetup
    {
        /// <summary>
        /// No DataMember sets Order, so DataContractSerializer writes the members alphabetically by
        /// name, and reordering these declarations leaves the wire format unchanged.
        /// </summary>
        [DataMember]
        public string SDSP_ID { get; set; }
        [DataMember]
        public string Ccy_Pair { get; set; }
        [DataMember]
        public string Bid_Points { get; set; }
        [DataMember]
        public string Ask_Points { get; set; }
        [DataMember]
        public string Pointshift { get; set; }
        [DataMember]
        public string Entity_ID { get; set; }
        /// <summary>
        /// Created_At is a non-nullable DateTime, so when it is never set it is still serialized,
        /// as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime Created_At { get; set; }
        [DataMember]
        public string Created_By { get; set; }
        [DataMember]
        public string Updated_At { get; set; }
        [DataMember]
        public string Updated_By { get; set; }
        [DataMember]
        public string SwapPointDate { get; set; }
        [DataMember]
        public string RSP_SwapPointsCode { get; set; }
        [DataMember]
        public string RSP_ImportBatchID { get; set; }
        [DataMember]
        public string RSP_Update_Count { get; set; }
        [DataMember]
        public string RSP_Update_Time { get; set; }
        [DataMember]
        public string Verified_YN { get; set; }
        /// <summary>
        /// The wire names are the property names as spelled here, so renaming Verfied_At or
        /// Verfied_By breaks the clients bound to them.
        /// </summary>
        [DataMember]
        public string Verfied_At { get; set; }
        [DataMember]
        public string Verfied_By { get; set; }
        [DataMember]
        public string Rejected_YN { get; set; }
        [DataMember]
        public string Rejected_At { get; set; }
        [DataMember]
        public string Rejected_By { get; set; }
        [DataMember]
        public string Deleted_YN { get; set; }
    }
}
