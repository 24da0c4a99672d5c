/*
 * Envelope for an amend-order response. The constructor creates both header and body, and the
 * body's own constructor creates its details, so the whole response can be filled in without null
 * checks.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.APIBonds
{
    [DataContract]
    public class PelroRio_Order_Amend_Res_DTO
    {
        public PelroRio_Order_Amend_Res_DTO()
        {
            PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
            Ord_Amend_Res_DTO = new Order_Amend_Res_DTO();
        }
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }
        [DataMember(Order = 2)]
        public Order_Amend_Res_DTO Ord_Amend_Res_DTO { get; set; }
    }
}
