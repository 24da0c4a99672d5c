/*
 * Bundles the inputs for an option premium calculation as strings. These cover the deposit,
 * alternate, premium and notional currencies, the call/put and buy/sell flags, spot and strike,
 * the counterparty and customer premiums, the spread, the value to solve for, the product code,
 * both pay/receive directions and a percent-to-pips factor.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.FXCommonFunction
{
    [DataContract]
    public class DC_OPTPremiumCalculationReq
    {
        [DataMember]
        public string sDepoCcy { get; set; }
        [DataMember]
        public string sAltCcy { get; set; }
        [DataMember]
        public string sPremCcy { get; set; }
        [DataMember]
        public string sNotionalCcy { get; set; }
        [DataMember]
        public string sCPFlag { get; set; }
        [DataMember]
        public string sBuySell { get; set; }
        [DataMember]
        public string sSpotRate { get; set; }
        [DataMember]
        public string sStrikeRate { get; set; }
        [DataMember]
        public string sCptyPremium { get; set; }
        [DataMember]
        public string sSolveFor { get; set; }
        [DataMember]
        public string sProductCode { get; set; }
        [DataMember]
        public string sPayReceiveDirection { get; set; }
        [DataMember]
        public string sCustomerPayReceiveDir { get; set; }
        [DataMember]
        public string PercentageToPipsConversionFactor { get; set; }
        /// <summary>
        /// The spread travels as text like every other member, so no numeric range is enforced by
        /// this type.
        /// </summary>
        [DataMember]
        public string dSpread { get; set; }
        [DataMember]
        public string sCustPremium { get; set; }
    }

}
