/*
 * Reports quote and order status for the Phx flow. Unlike QuoteOrderPlacedStatus, its order and
 * quote request times are strings, while expiry and valid-until are non-nullable DateTime values
 * that default to DateTime.MinValue when unset.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class QuoteOrderPlacedStatus_Phx
    {
        [DataMember]
        public string EP_Order_Requested_At { get; set; }

        [DataMember]
        public string EP_Active_YN { get; set; }

        [DataMember]
        public DateTime EP_Quote_Expiry_Time { get; set; }

        [DataMember]
        public DateTime EP_ValidUntilTime { get; set; }

        [DataMember]
        public string EP_Quote_Ack_Status { get; set; }

        [DataMember]
        public string EP_Trade_Proceed_YN { get; set; }

        [DataMember]
        public string EP_RedirectYN { get; set; }

        [DataMember]
        public string EP_Quote_Request_At { get; set; }
    }
}
