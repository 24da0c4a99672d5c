/*
 * Holds one non-USD cross fixing row entirely as text. It serializes in ordinal name order, so the
 * lowercase fixingRate and newDateTime follow all the capitalized members.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.MarketServices.DataContract
{
    [DataContract]
    public class FixingCrossRate_NonUSD_ImportContracts
    {
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string CurrencySpotRate { get; set; }
        [DataMember]
        public string CurrencyDate { get; set; }
        [DataMember]
        public string DecimalRate { get; set; }
        [DataMember]
        public string fixingRate { get; set; }
        [DataMember]
        public string newDateTime { get; set; }
    }
}
