using System;
using System.Runtime;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// This type has the same member set as RatesFarLegCurrencyPairRates but a different contract
    /// namespace. A change to one must be mirrored in the other if the two are to stay in step.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/22/NOV/2018/RatesNearLegCurrencyPairRates")]

    public class RatesNearLegCurrencyPairRates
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
