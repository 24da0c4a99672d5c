/*
 * Marked [DataContract]; returns seven strings in Order 1 to 7: an option premium, an ATM vol,
 * IR1, IR2, and the option delta, gamma and vega, all as text rather than numbers.
 */
using System.Runtime.Serialization;
using System.ServiceModel;


namespace PelroRio.DataContract.PremiumCalculations
{
    [DataContract]
    public class ResponsePremiumJSONWrapper
    {
        [DataMember(Order = 1)]
        public string OptionPremium { get; set; }
        [DataMember(Order = 2)]
        public string ATMVol { get; set; }

        [DataMember(Order = 3)]
        public string IR1 { get; set; }

        [DataMember(Order = 4)]
        public string IR2 { get; set; }

        [DataMember(Order = 5)]
        public string OptionDelta { get; set; }

        [DataMember(Order = 6)]
        public string OptionGamma { get; set; }

        [DataMember(Order = 7)]
        public string OptionVega { get; set; }
    }
}
