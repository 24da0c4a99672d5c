/*
 * Carries an offer price and a bid price, both as strings that consumers must parse.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DataContract
{
    [DataContract]
    public class RFQ_Details
    {

        [DataMember]
        public string BPRD_OfferPrice { get; set; }

        [DataMember]
        public string BPRD_BidPrice { get; set; }
    }
}
