/*
 * Pairs a long entity_id with its entity_name; both wire element names keep their lower-case
 * spelling.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.MetaDataSetup
{
    [DataContract]
    public class Entity_Master_DB_Get_No_Of_Entity
    {
        [DataMember]
        public long entity_id
        {
            get;
            set;
        }

        [DataMember]
        public string entity_name
        {
            get;
            set;
        }
    }
}
