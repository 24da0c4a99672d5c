/*
 * Describes one tradable currency pair for an entity: the pair and its two assets as strings, then
 * long precision and shift settings, serialized in Order sequence.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract( Namespace = "http://PelroRio/DataContracts/11/APR/2018/EntityTradablePairsDTO")]
    public class EntityTradablePairsDTO
    {

        [DataMember(Order = 1)]
        public string Pair { get; set; }

        [DataMember(Order = 2)]
        public string Asset1 { get; set; }

        [DataMember(Order = 3)]
        public string Asset2 { get; set; }

        [DataMember(Order = 4)]
        public string AssetOrder { get; set; }

        [DataMember(Order = 5)]
        public string AssetCross { get; set; }

        [DataMember(Order = 6)]
        public string Pair_GoodorderYN { get; set; }

        /// <summary>
        /// These longs are not nullable, so an unset value is sent as 0 rather than left out.
        /// </summary>
        [DataMember(Order = 7)]
        public long Ccy1AmountDecimal { get; set; }

        [DataMember(Order = 8)]
        public long Ccy2AmountDecimal { get; set; }

        [DataMember(Order = 9)]
        public long RateDecimal { get; set; }

        [DataMember(Order = 10)]
        public long FX_Spot_Factor { get; set; }

        [DataMember(Order = 11)]
        public long PointShift { get; set; }     

        /// <summary>
        /// Shares Order 11 with PointShift; DataContractSerializer breaks such ties by name, so
        /// FX_Swap_DecimalRate is written before PointShift.
        /// </summary>
        [DataMember(Order = 11)]
        public long FX_Swap_DecimalRate { get; set; }      

        [DataMember(Order = 12)]
        public long CurrencyID { get; set; }     


    }

}
