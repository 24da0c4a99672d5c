/*
 * Response body for an order amendment; the constructor creates the details object, so it is
 * non-null right after construction.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.APIBonds
{
    public class Order_Amend_Res_DTO
    {
        public Order_Amend_Res_DTO()
        {

            objResponseDetails = new Order_Amend_Response_Details();
        }
        [DataMember(Order = 1)]
        public Order_Amend_Response_Details objResponseDetails { get; set; }
    }
}
