/*
 * Holds an order amendment result: the status, the client and external order ids, and a nested
 * details block. The Order numbers put OrdStatus first and the details last.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace PelroRio.DataContracts.APIBonds
{
    public class Order_Amend_Response_Details
    {
        [DataMember(Order = 4)]
        public ResponseDetailsDTO OrdResponseDetails { get; set; }

        [DataMember(Order = 3)]
        public string ExternalOrderID { get; set; }

        [DataMember(Order = 1)]
        public string OrdStatus { get; set; }
        
        [DataMember(Order = 2)]
        public string ClOrdID { get; set; }

       
    }
}
