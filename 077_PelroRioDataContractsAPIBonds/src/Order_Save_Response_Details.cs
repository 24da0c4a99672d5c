/*
 * Holds an order save result: a nested details block, the client order id and the status. Order 3
 * is unused, and only relative order counts.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace PelroRio.DataContracts.APIBonds
{
    [DataContract()]
    public class Order_Save_Response_Details
    {
        [DataMember(Order = 1)]
        public ResponseDetailsDTO OrdResponseDetails { get; set; }

        [DataMember(Order = 2)]
        public string ClOrdID { get; set; }

        [DataMember(Order = 4)]
        public string OrdStatus { get; set; }
    }
}
