/*
 * Defines a deal verification record and a request that pairs it with a PelroRioRequestHeaderDTO.
 * Every DealVerificationDTO field except Mode is a string, including the _At timestamps and
 * Deal_No, so the contract enforces no date or number format.
 */
using System.Runtime.Serialization;


namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// None of the members sets Order, so the serializer writes them alphabetically by name. As a
    /// result the BO_ fields come out ahead of Deal_No, whatever order they are declared in.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/11/MAY/2018/DealVerificationDTO")]
    public class DealVerificationDTO
    {
        [DataMember]
        public string Deal_No { get; set; }
        [DataMember]
        public string BO_Verified_YN { get; set; }
        [DataMember]
        public string BO_Verified_Remark { get; set; }
        [DataMember]
        public string BO_Verified_By { get; set; }
        [DataMember]
        public string BO_Verified_At { get; set; }
        [DataMember]
        public string BO_Rejected_At { get; set; }
        [DataMember]
        public string BO_Rejected_YN { get; set; }
        [DataMember]
        public string BO_Rejected_Reason { get; set; }
        [DataMember]
        public string BO_Rejected_Remark { get; set; }
        [DataMember]
        public string BO_Rejected_By { get; set; }
        [DataMember]
        public string BO_Verified_Reason { get; set; }
        /// <summary>
        /// Mode uses the same DealInsertionModeDTO type that PelroRioDealInsertRequestDTO carries.
        /// </summary>
        [DataMember]
        public DealInsertionModeDTO Mode { get; set; }
        /// <summary>
        /// temp_id is a string here, while SplitDealDetailsDTO types temp_id as a nullable long, so
        /// moving a value between the two needs parsing or formatting.
        /// </summary>
        [DataMember]
        public string temp_id { get; set; }
        [DataMember]
        public string TM_SR_No { get; set; }
        [DataMember]
        public string Forward_Remark { get; set; }

    }
    public class DealVerificationRequestDTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }

        [DataMember(Order = 2)]
        public DealVerificationDTO DealVerificationData { get; set; }
    }
}
