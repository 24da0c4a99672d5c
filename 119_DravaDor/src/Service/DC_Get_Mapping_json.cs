/*
 * Data contract with a single ScenarioHeader string, given Order 1.
 */
using System.Runtime.Serialization;

namespace DravaDor.Service
{
    [DataContract]
    public class DC_Get_Mapping_json
    {
        [DataMember(Order = 1)]
        public string ScenarioHeader { get; set; }
    }
}
