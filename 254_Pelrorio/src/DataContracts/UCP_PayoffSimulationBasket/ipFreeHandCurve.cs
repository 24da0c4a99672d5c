/*
 * Input carrying a scenario count as text and two string arrays. Absent arrays deserialize as
 * null, not empty.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCP_PayoffSimulationBasket
{
    [DataContract]
    public class ipFreeHandCurve
    {
        [DataMember(Order = 1)]
        public string strScenarioCount { get; set; }

        [DataMember(Order = 2)]
        public string[] arrStrike { get; set; }


        [DataMember(Order = 3)]
        public string[] strId { get; set; }

    }

}
