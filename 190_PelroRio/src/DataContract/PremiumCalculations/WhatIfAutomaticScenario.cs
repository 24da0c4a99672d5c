/*
 * Marked [DataContract], so only these ten [DataMember] properties are serialized, in Order 1 to
 * 10. ROIPercentage is the only number and defaults to 0 when unset; every other value,
 * AutocallDay and KnockIn included, is a string.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContract.PremiumCalculations
{
    [DataContract]
    public class WhatIfAutomaticScenario
    {
        [DataMember(Order = 1)]
        public string Note_Master_ID { get; set; }
        [DataMember(Order = 2)]
        public string Asset { get; set; }
        [DataMember(Order = 3)]
        public string Scenario_CurveName { get; set; }
        [DataMember(Order = 4)]
        public string Test_Case_Number { get; set; }
        [DataMember(Order = 5)]
        public double ROIPercentage { get; set; }
        [DataMember(Order = 6)]
        public string AutocallDay { get; set; }
        [DataMember(Order = 7)]
        public string KnockIn { get; set; }
        [DataMember(Order = 8)]
        public string PayOff_Outcome { get; set; }
        [DataMember(Order = 9)]
        public string Updated_By { get; set; }
        [DataMember(Order = 10)]
        public string ConfigError { get; set; }
    }
}
