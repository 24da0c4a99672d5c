/*
 * Data contract that pairs an entity name and id with a member id; all three are required strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.TwoWayMap.DataContract
{
    [DataContract]
    internal class LoginEntity_DTO
    {
        [DataMember(IsRequired = true)]
        public string entity_name { get; set; }
        [DataMember(IsRequired = true)]
        public string entity_id { get; set; }
        [DataMember(IsRequired = true)]
        public string Member_Id { get; set; }
    }
}
