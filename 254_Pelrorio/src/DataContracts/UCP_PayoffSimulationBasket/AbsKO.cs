/*
 * Pairs a current spot value with scenario parameters, both held as strings, so any numbers in
 * them must be parsed before use.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCP_PayoffSimulationBasket
{
    [DataContract]
    public class AbsKO
    {
        [DataMember(Order = 1)]
        public string Current_Spot { get; set; }

        [DataMember(Order = 2)]
        public string ScenarioParameters { get; set; }
    }
}
