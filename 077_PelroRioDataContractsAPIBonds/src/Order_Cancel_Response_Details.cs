/*
 * Holds an order cancellation result: a nested code, description and remark block, then the
 * external and client order ids, then the order status.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.APIBonds
{
    [DataContract()]
    public class Order_Cancel_Response_Details
    {
        [DataMember(Order = 1)]
        public ResponseDetailsDTO OrdResponseDetails { get; set; }

        [DataMember(Order = 2)]
        public string ExternalOrderID { get; set; }

        [DataMember(Order = 3)]
        public string ClOrdID { get; set; }

        [DataMember(Order = 4)]
        public string OrdStatus { get; set; }
       
    }
}
