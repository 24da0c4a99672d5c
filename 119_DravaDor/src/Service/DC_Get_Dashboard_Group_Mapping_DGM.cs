/*
 * Pairs a U_id string with a Dashboard_Group string in an unordered data contract.
 */
using System.Runtime.Serialization;

namespace DravaDor.Service
{

    [DataContract]
    public class DC_Get_Dashboard_Group_Mapping_DGM
    {
        [DataMember]
        public string U_id { get; set; }
        [DataMember]
        public string Dashboard_Group { get; set; }
    }
}
