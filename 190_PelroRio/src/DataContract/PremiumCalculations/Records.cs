/*
 * Marked [DataContract], so only these seventeen [DataMember] properties are serialized, in Order
 * 1 to 17. Each record carries identifiers, an asset, a simulation day, eight numeric scenario
 * values, and summary and curve-name strings.
 */
using System.Runtime.Serialization;
using System.ServiceModel;


namespace PelroRio.DataContract.PremiumCalculations
{
    [DataContract]
    public class Records
    {
        [DataMember(Order = 1)]
        public string OutputSummary { get; set; }
        [DataMember(Order = 2)]
        public string Id { get; set; }
        [DataMember(Order = 3)]
        public string Asset { get; set; }
        [DataMember(Order = 4)]
        public string SimulationDay { get; set; }
        /// <summary>
        /// The eight scenario values are doubles defaulting to 0, so an unset scenario cannot be
        /// told apart from a genuine zero once serialized.
        /// </summary>
        [DataMember(Order = 5)]
        public double Scenario1 { get; set; }
        [DataMember(Order = 6)]
        public double Scenario2 { get; set; }
        [DataMember(Order = 7)]
        public double Scenario3 { get; set; }
        [DataMember(Order = 8)]
        public double Scenario4 { get; set; }
        [DataMember(Order = 9)]
        public double Scenario5 { get; set; }
        [DataMember(Order = 10)]
        public double Scenario6 { get; set; }
        [DataMember(Order = 11)]
        public double Scenario7 { get; set; }
        [DataMember(Order = 12)]
        public double Scenario8 { get; set; }
        /// <summary>
        /// Updated_At is a string, so no timestamp format is enforced.
        /// </summary>
        [DataMember(Order = 13)]
        public string Updated_At { get; set; }
        [DataMember(Order = 14)]
        public string Scenario_Summary { get; set; }
        [DataMember(Order = 15)]
        public string AutocallDay { get; set; }
        [DataMember(Order = 16)]
        public string Note_Master_Id { get; set; }
        [DataMember(Order = 17)]
        public string Scenario_CurveName { get; set; }
    }
}
