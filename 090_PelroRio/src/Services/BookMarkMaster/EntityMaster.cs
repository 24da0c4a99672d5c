/*
 * Pairs an entity id with its name as a WCF data contract; both elements are required, so a
 * message missing either fails to deserialize.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.BookMarkMaster
{
    [DataContract(Name = "EntityMaster", Namespace = "PelroRio.Services.BookMarkMaster")]
    public class EntityMaster
    {
        [DataMember(Order = 1, IsRequired = true, Name = "Entity_Id")]
        public int Entity_Id { get; set; }

        [DataMember(Order = 2, IsRequired = true, Name = "Entity_Name")]
        public string Entity_Name { get; set; }
    }
}
