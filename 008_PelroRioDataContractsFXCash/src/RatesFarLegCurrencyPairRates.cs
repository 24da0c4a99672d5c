using System;
using System.Runtime;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// No Order is set, so members go out alphabetically. The near-leg type uses a different
    /// contract namespace, so the two types are not interchangeable on the wire.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/22/NOV/2018/RatesFarLegCurrencyPairRates")]

    public class RatesFarLegCurrencyPairRates
    {
        /// <summary>
        /// TBL_WEB_Currency_Pair_Rates
        /// PACK_DT_TM
        /// Currency Pair
        /// </summary>
        [DataMember]
        public String CurrencyPair { get; set; }

        /// <summary>
        /// TBL_WEB_Currency_Pair_Rates
        /// PACK_DT_TM
        /// Forward rate
        /// </summary>
        [DataMember]
        public Decimal ForwardRate { get; set; }
        /// <summary>
        /// TBL_WEB_Currency_Pair_Rates
        /// PACK_DT_TM
        /// MidForwardRate
        /// </summary>
        [DataMember]
        public Decimal MidForwardRate { get; set; }
        /// <summary>
        /// TBL_WEB_Currency_Pair_Rates
        /// PACK_DT_TM
        /// ON Swap Point
        /// </summary>
        [DataMember]
        public Decimal ONSwapPoint { get; set; }
        /// <summary>
        /// TBL_WEB_Currency_Pair_Rates
        /// PACK_DT_TM
        /// Spot Factor
        /// </summary>
        [DataMember]
        public Int64 SpotFactor { get; set; }
        /// <summary>
        /// TBL_WEB_Currency_Pair_Rates
        /// PACK_DT_TM
        /// Spot Rate
        /// </summary>
        [DataMember]
        public Decimal SpotRate { get; set; }
        /// <summary>
        /// TBL_WEB_Currency_Pair_Rates
        /// PACK_DT_TM
        /// Swap Point
        /// </summary>
        [DataMember]
        public Decimal SwapPoint { get; set; }
        /// <summary>
        /// TBL_WEB_Currency_Pair_Rates
        /// PACK_DT_TM
        /// TND Days
        /// </summary>
        [DataMember]
        public Decimal TNDays { get; set; }
        /// <summary>
        /// TBL_WEB_Currency_Pair_Rates
        /// PACK_DT_TM
        /// TN Swap Point
        /// </summary>
        [DataMember]
        public Decimal TNSwapPoint { get; set; }
        /// <summary>
        /// TBL_WEB_Currency_Pair_Rates
        /// PACK_DT_TM
        /// ON Days
        /// </summary>
        [DataMember]
        public Decimal ONDays { get; set; }
    }
}
