/*
 * Builds a deal cancellation request from a PelroRioRequestHeaderDTO and a DealCancelDTO record.
 * None of DealCancelDTO's members sets Order, so the serializer writes them alphabetically:
 * Deal_No, Deleted_At, Deleted_By, EntryMode, Reason_Code, Remarks1.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/17/JUL/2018/DealCancelDTO")]
    public class DealCancelDTO
    {
        [DataMember]
        public string Deal_No { get; set; }
        [DataMember]
        public DateTime? Deleted_At { get; set; }
        [DataMember]
        public string Deleted_By { get; set; }
        [DataMember]
        public string Remarks1 { get; set; }
        [DataMember]
        public string Reason_Code { get; set; }
        [DataMember]
        public string EntryMode { get; set; }
    }
    public class DealCancellationRequestDTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }

        [DataMember(Order = 2)]
        public DealCancelDTO DealCancellationData { get; set; }
    }
}
