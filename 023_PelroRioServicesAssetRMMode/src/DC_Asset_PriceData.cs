/*
 * Carries one row of asset price data, with every value held as a string; its members have no
 * Order, so the serializer writes them alphabetically.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Asset_RMMode
{
    [DataContract]
    public class DC_Asset_PriceData
    {
          [DataMember]
        public string PAIR_BID_RATE { get; set; }

        [DataMember]
        public string PAIR_ASK_RATE { get; set; }
        [DataMember]
        public string OpenRate { get; set; }

        [DataMember]
        public string DayHigh { get; set; }

       
        [DataMember]
        public string DayLow { get; set; }


        [DataMember]
        public string PreviousClose { get; set; }
    }
}
