/*
 * Holds the parts of an underlying pair string as a serialisable data contract with no logic.
 * Every member is a string, including the rounding and basis values, so a caller that calculates
 * with them has to parse them first.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Market
{
    /// <summary>
    /// Data contract of a deal's underlying pair string, split by Pair.Read_Deals_UnderlyingPair into its fourteen fields.
    /// </summary>
    [DataContract]
    public class UnderlyingInfo
    {
        [DataMember] public string Pair_CP { get; set; }
        [DataMember] public string GO_CurrencyPair { get; set; }
        [DataMember] public string GO_FXRateRounding { get; set; }
        [DataMember] public string GO_RoundingPointShift { get; set; }
        /// <summary>
        /// The DC_ and AC_ groups have the same five fields: pair, interest rate rounding, amount
        /// rounding, short-term basis and long-term basis.
        /// </summary>
        [DataMember] public string DC_Pair { get; set; }
        [DataMember] public string DC_InterestRateRounding { get; set; }
        [DataMember] public string DC_AmountRounding { get; set; }
        [DataMember] public string DC_ShortTermBasis { get; set; }
        [DataMember] public string DC_LongTermBasis { get; set; }
        [DataMember] public string AC_Pair { get; set; }
        [DataMember] public string AC_InterestRateRounding { get; set; }
        [DataMember] public string AC_AmountRounding { get; set; }
        [DataMember] public string AC_ShortTermBasis { get; set; }
        [DataMember] public string AC_LongTermBasis { get; set; }
    }
}
