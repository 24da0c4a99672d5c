/*
 * Data contract for an entity, serialized in this order: its long id, its name and a rate set
 * name.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.RuleProcessing
{
    [DataContract]
    public class EntityDetails
    {
		[DataMember(Order = 1)]
        public long ENTITY_ID { get; set; }

		[DataMember(Order = 2)]
        public string ENTITY_NAME { get; set; }
		
		[DataMember(Order = 3)]
        public string RateSet_Name { get; set; }

	}
}
