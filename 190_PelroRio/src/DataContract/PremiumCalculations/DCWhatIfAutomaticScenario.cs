/*
 * Marked [DataContract], so the serializer writes only the six [DataMember] properties, in Order 1
 * to 6; every value, ROI included, is a string.
 */
using System.Runtime.Serialization;
using System.ServiceModel;


namespace PelroRio.DataContract.PremiumCalculations
{
    [DataContract]
    public class DCWhatIfAutomaticScenario
    {
        [DataMember(Order = 1)]
        public string Note_Master_ID { get; set; }
        [DataMember(Order = 2)]
        public string Scenario_name { get; set; }
        [DataMember(Order = 3)]
        public string Payoff_Outcome { get; set; }
        [DataMember(Order = 4)]
        public string ROI { get; set; }
        [DataMember(Order = 5)]
        public string KIEvent { get; set; }
        [DataMember(Order = 6)]
        public string KODay { get; set; }
    }
}
