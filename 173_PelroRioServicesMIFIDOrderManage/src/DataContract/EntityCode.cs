/*
 * Data contract returned in arrays by Get_DB_EntityCode, carrying an entity's id, code and name as
 * strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.ServicesMIFID.OrderManagement.DataContract
{
    [DataContract]
    public class EntityCode
    {
        [DataMember]
        public string entity_id { get; set; }

        [DataMember]
        public string entity_code { get; set; }

        [DataMember]
        public string entity_name { get; set; }
    }
}
