/*
 * Cancel response body; it has no constructor, so its single details member stays null until a
 * caller assigns it.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.APIBonds
{
    [DataContract]
    public class Order_Cancel_Res_DTO
    {
        [DataMember(Order = 1)]
        public Order_Cancel_Response_Details OrdCancelResDetails { get; set; }
    }
}
