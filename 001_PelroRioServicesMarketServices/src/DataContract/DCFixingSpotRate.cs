/*
 * Holds one spot fixing rate for a currency pair, with every member carried as text except the
 * bool SwapCurrencyPairsRatePresent.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.MarketServices.DataContract
{
    [DataContract]
    public class DCFixingSpotRate
    {
        
        /// <summary>
        /// No Order is set, so members serialize in ordinal name order: CurrencyDateTime precedes
        /// CurrencySpotRate on the wire despite the declaration order.
        /// </summary>
        [DataMember]
        public string CurrencySpotRate { get; set; }
        [DataMember]
        public string CurrencyDateTime { get; set; }
        [DataMember]
        public string CurrencyPairMnemonic { get; set; }
        [DataMember]
        public bool SwapCurrencyPairsRatePresent { get; set; }
        [DataMember]
        public string DecimalRate { get; set; }
        [DataMember]
        public string OptionCutLocation { get; set; }

        [DataMember]
        public string Entity_ID { get; set; }

        [DataMember] // Identifies the fixing rate source cut-off
        public string FRC_Cut_Off_Time { get; set; }
    }
}
