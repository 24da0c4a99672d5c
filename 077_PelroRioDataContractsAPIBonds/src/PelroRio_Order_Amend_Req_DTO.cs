/*
 * Envelope for an amend-order request: the request header first, then the amendment body. It has
 * no constructor, so both are null until set.
 */
using PelroRio.DataContracts;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.APIBonds
{
    [DataContract]
    public class PelroRio_Order_Amend_Req_DTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }
        [DataMember(Order = 2)]
        public PelroRio_Bonds_Amend_Order Order_Amend_Req_DTO { get; set; }
    }
}
