/*
 * Data contract pairing a required integer id with a required name, sent on the wire as EntityId
 * and EntityName rather than the property names.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.DocumentHistory
{
    [DataContract(
    Name = "DCEntityMaster")]
    public class DCEntityMaster
    {
        [DataMember(Order = 1, IsRequired = true, Name = "EntityId")]
        public Int32 Entity_Id { get; set; }

        [DataMember(Order = 2, IsRequired = true, Name = "EntityName")]
        public String Entity_Name { get; set; }
    }
}
