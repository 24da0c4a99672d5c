/*
 * Describes an underlying as text: a call/put flag, the currency pair, FX rate rounding and a
 * point shift. These are followed by two matching groups of currency, interest-rate rounding,
 * amount rounding, and short- and long-term basis, one prefixed Depo and one prefixed Alt.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.FXCommonFunction.DataContract
{
    public class DC_UnderlyingText
    {
        [DataMember(Order = 1)]
        public string CallPutFlag { get; set; }

        [DataMember(Order = 2)]
        public string CurrencyPair { get; set; }

        /// <summary>
        /// Rounding and point-shift values are strings, so they must be parsed before being used in
        /// any arithmetic.
        /// </summary>
        [DataMember(Order = 3)]
        public string FXRateRounding { get; set; }

        [DataMember(Order = 4)]
        public string RoundingPointShift { get; set; }

        /// <summary>
        /// The five Depo members here mirror the five Alt members at orders 10 to 14 one for one.
        /// Code that reads one group can read the other the same way by swapping the prefix.
        /// </summary>
        [DataMember(Order = 5)]
        public string DepoCcy { get; set; }

        [DataMember(Order = 6)]
        public string DepoInterestRateRounding { get; set; }

        [DataMember(Order = 7)]
        public string DepoAmountRounding { get; set; }

        [DataMember(Order = 8)]
        public string DepoShortTermBasis { get; set; }

        [DataMember(Order = 9)]
        public string DepoLongTermBasis { get; set; }

        [DataMember(Order = 10)]
        public string AltCcy { get; set; }

        [DataMember(Order = 11)]
        public string AltInterestRateRounding { get; set; }

        [DataMember(Order = 12)]
        public string AltAmountRounding { get; set; }

        [DataMember(Order = 13)]
        public string AltShortTermBasis { get; set; }

        [DataMember(Order = 14)]
        public string AltLongTermBasis { get; set; }
    }
}
