/*
 * Envelope for a cancel request pairing the request header with the cancel body. It has no
 * constructor, so both start null.
 */
using PelroRio.DataContracts;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.APIBonds
{
    [DataContract]
    public class PelroRio_Order_Cancel_Req_DTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }
        [DataMember(Order = 2)]
        public Order_Cancel_Req_DTO Order_Cancel_Req_DTO { get; set; }
    }
}
