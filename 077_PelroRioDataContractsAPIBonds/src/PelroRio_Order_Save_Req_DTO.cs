/*
 * Request envelopes for saving new orders, one with a single order and one with an array. In both,
 * the request header comes first at order 1.
 */
using PelroRio.DataContracts;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.APIBonds
{
    [DataContract]
    public class PelroRio_Order_Save_Req_DTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }
        [DataMember(Order = 2)]
        public PelroRio_Bonds_New_Order Order_Save_Req_DTO { get; set; }
    }
    /// <summary>
    /// Multi-order form. With no constructor, the array is null until set, and nothing here limits
    /// its length or rejects an empty array.
    /// </summary>
    [DataContract]
    public class PelroRio_Order_Multiple_Save_Req_DTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }
        [DataMember(Order = 2)]
        public PelroRio_Bonds_New_Order[] Order_Save_Req_DTO { get; set; }
    }
}
