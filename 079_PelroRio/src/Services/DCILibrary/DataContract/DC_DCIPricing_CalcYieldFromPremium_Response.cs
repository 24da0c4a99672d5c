/*
 * Returns customer yield, internal cost, margin, annualised and market premium as strings.
 * isSolvedSuccessfully is the only typed member, and there is no error text field.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DCILibrary.DataContract
{
    [DataContract]
    public class DC_DCIPricing_CalcYieldFromPremium_Response
    {
        [DataMember]
        public string CustomerYield { get; set; }

        [DataMember]
        public string InternalCost { get; set; }

        [DataMember]
        public string Margin { get; set; }

        [DataMember]
        public string PremiumAnnualised { get; set; }

        [DataMember]
        public string MarketPremium { get; set; }

        [DataMember]
        public bool isSolvedSuccessfully { get; set; }
    }
}
