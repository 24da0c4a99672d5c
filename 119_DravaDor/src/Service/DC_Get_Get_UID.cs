/*
 * Data contract holding U_Id and entity_Name strings, serialized under these exact, case-sensitive
 * names.
 */
using System.Runtime.Serialization;

namespace DravaDor.Service
{
    [DataContract]
    public class DC_Get_Get_UID
    {
        [DataMember]
        public string U_Id { get; set; }
        [DataMember]
        public string entity_Name { get; set; }
    }
}
