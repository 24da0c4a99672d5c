/*
 * Response envelopes for saved orders. The single form builds its header and body in its
 * constructor. The multi form has no constructor, so its header and array are null until assigned.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.APIBonds
{
    [DataContract]
    public class PelroRio_Order_Save_Res_DTO
    {
        public PelroRio_Order_Save_Res_DTO()
        {
            PelroRioResponseHeader = new PelroRioResponseHeaderDTO();            
            Order_Save_Res_DTO = new Order_Save_Res_DTO();
        }
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }
        [DataMember(Order = 2)]
        public Order_Save_Res_DTO Order_Save_Res_DTO { get; set; }
    }

    /// <summary>
    /// Its result array at order 2 is created neither here nor by the serializer when it is absent
    /// from the input. Readers must therefore allow for null.
    /// </summary>
    [DataContract]
    public class PelroRio_Order_Multi_Save_Res_DTO
    {
         
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }
        [DataMember(Order = 2)]
        public Order_Save_Res_DTO[] Order_Save_Res_DTO { get; set; }
    }
}
