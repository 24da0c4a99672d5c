/*
 * Request body for cancelling an order: two order identifiers and a remark, written as data
 * members in the order 1 to 3.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.APIBonds
{
    [DataContract]
    public class Order_Cancel_Req_DTO
    {
        private double _Default;
        [DataMember(Order = 1)]
        public string ExternalOrderID { get; set; }
        [DataMember(Order = 2)]
        public string ClOrdID { get; set; }
        [DataMember(Order = 3)]
        public string Remark { get; set; }
        private string _DefaultString = "";
    }
}
