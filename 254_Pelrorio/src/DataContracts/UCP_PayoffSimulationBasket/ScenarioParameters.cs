/*
 * Defines one simulation scenario by code, name, description and curve, with two numeric settings.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCP_PayoffSimulationBasket
{
    [DataContract]
    public class ScenarioParameters
    {
        [DataMember(Order = 1)]
        public string SM_ScenarioCode { get; set; }

        [DataMember(Order = 2)]
        public string SM_ScenarioName { get; set; }

        [DataMember(Order = 3)]
        public string SM_ScenarioDescription { get; set; }

        [DataMember(Order = 4)]
        public string SM_Curvename { get; set; }

        /// <summary>
        /// Single-precision float keeps about seven significant digits; 0.1f widened to double
        /// reads 0.100000001490116.
        /// </summary>
        [DataMember(Order = 5)]
        public float SM_Vol { get; set; }

        [DataMember(Order = 6)]
        public float SM_Target { get; set; }
    }
}
