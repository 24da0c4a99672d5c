/*
 * WCF data contract for one entry of the entity list, carrying the entity's id and name, both
 * required.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DateDefination.DataContract
{
    [DataContract]
    public class DC_GetEntity
    {
     
        [DataMember(Name = "Entity_Id", IsRequired = true, Order = 0)]
        public long Entity_Id { get; set; }

        [DataMember(Name = "Entity_Name", IsRequired = true, Order = 1)]
        public string Entity_Name { get; set; }
    }
}
