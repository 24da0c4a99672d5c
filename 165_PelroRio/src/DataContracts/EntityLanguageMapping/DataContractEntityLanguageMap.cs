/*
 * Defines data contracts for mapping entities to languages: an editable map row, a database read
 * row, a language lookup row and a wrapper for one entity id. The map row has an int Entity_Id but
 * string language ids. The read row holds every value as a string, the creation time included.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.EntityLanguageMapping
{
    [DataContract]
    public class Entity_Language_Map
    {
        [DataMember]
        public string Entity_Name { get; set; }
        [DataMember]
        public string Language_Name { get; set; }
        [DataMember]
        public int Entity_Id { get; set; }
        [DataMember]
        public string Language_Id { get; set; }
        [DataMember]
        public string New_Entity_Id { get; set; }
        [DataMember]
        public string New_Language_Id { get; set; }
    }

    [DataContract]
    public class DCDB_Get_EntityLanguageMap_Data
    {
       
        /// <summary>
        /// IsRequired makes deserialization throw when this element is missing from an incoming
        /// message, and it applies to all six members of this class.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public string entity_name { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string language_name { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public string entity_id { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public string language_id { get; set; }
        
        [DataMember(Order = 5, IsRequired = true)]
        public string created_at { get; set; }

        [DataMember(Order = 6, IsRequired = true)]
        public string created_by { get; set; }
    }

    [DataContract]
    public class DCDB_Get_Language_Data
    {
        [DataMember(Order = 1)]
        public string Language_Name { get; set; }
        [DataMember(Order = 2)]
        public string Language_Id { get; set; }
    }

    [DataContract]
    public class DCI_Entity_Id
    {
        [DataMember]
        public string strEntityId { get; set; }
    }
}
