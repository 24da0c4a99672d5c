/*
 * Returns premium results as strings. It gives the spread and the customer premium, and also the
 * premiums and the spread restated in another currency and in pips. With no Order set, the members
 * serialize alphabetically.
 */
using System.Runtime.Serialization;
namespace PelroRio.Service.FXCommonFunction
{

    [DataContract]
    public class DC_OPTPremiumCalculationResp
    {
        [DataMember]
        public string sSpread { get; set; }
        [DataMember]
        public string sSpreadInOtherCcy { get; set; }
        [DataMember]
        public string sCustPremium { get; set; }
        [DataMember]
        public string sCptyPremInOtherCcy { get; set; }
        [DataMember]
        public string sCustPremInOtherCcy { get; set; }
        [DataMember]
        public string sSpreadInPips { get; set; }
        [DataMember]
        public string sCptyPremiumInPips { get; set; }
        [DataMember]
        public string sCustPremiumInPips { get; set; }
    }
}
