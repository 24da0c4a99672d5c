/*
 * Has the same text fields as FixingCrossRate_NonUSD_ImportContracts plus Diff. Diff sorts between
 * DecimalRate and fixingRate because capitalized names precede lowercase ones in ordinal order.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MarketServices.DataContract
{
   [DataContract]
   public class FixingSpotRate_USD_ImportContracts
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
        [DataMember]
        public string Diff { get; set; }
    }
}
