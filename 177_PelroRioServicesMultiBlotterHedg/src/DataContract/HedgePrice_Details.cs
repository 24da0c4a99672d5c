/*
 * Carries ask and bid prices and yields as doubles. An absent member deserializes as 0, which a
 * reader cannot tell apart from a real zero quote.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DataContract
{
    [DataContract]
    public class HedgePrice_Details
    {
        [DataMember]
        public double NMP_Ask_Price { get; set; }

        [DataMember]
        public double NMP_Bid_Price { get; set; }

        [DataMember]
        public double NMP_Ask_Yield { get; set; }

        [DataMember]
        public double NMP_Bid_Yield { get; set; }
    }
}
