/*
 * Envelope for a cancel response. The constructor creates the header and body, but the body
 * creates no details object. OrdCancelResDetails therefore stays null until a caller assigns it,
 * unlike in the amend response.
 */
using PelroRio.DataContracts;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace PelroRio.DataContracts.APIBonds
{
    [DataContract]
    public class PelroRio_Order_Cancel_Res_DTO
    {
        public PelroRio_Order_Cancel_Res_DTO()
        {
            PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
            Ord_Cancel_Res_DTO = new Order_Cancel_Res_DTO();
        }
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }
        [DataMember(Order = 2)]
        public Order_Cancel_Res_DTO Ord_Cancel_Res_DTO { get; set; }
    }
}
