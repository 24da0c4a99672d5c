/*
 * Pairs entity_name and entity_id strings, written in that order by their explicit Order values.
 */
using System.Runtime.Serialization;

namespace DravaDor.Service
{
    [DataContract]
    public class DC_getEntityMaster
    {
        [DataMember(Order = 1)]
        public string entity_name { get; set; }
        [DataMember(Order = 2)]
        public string entity_id { get; set; }
    }
}
