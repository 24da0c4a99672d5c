/*
 * Declares two entity member rows with the same eight fields: entity id, name and code, active and
 * verify flags, and member map details. EntityTenorDefinition also has Product_id. The two classes
 * share no base class, so a change to one is not carried to the other.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.EntityMapping.FX
{
    [DataContract]
    public class EntityValueDays
    {
        [DataMember]
        public long entity_id { get; set; }

        [DataMember]
        public string entity_name { get; set; }

        [DataMember]
        public string entity_code { get; set; }

        [DataMember]
        public string ActiveYN { get; set; }

        [DataMember]
        public string VerifyYN { get; set; }

        [DataMember]
        public long Entity_MemberMap_Id { get; set; }

        [DataMember]
        public string Member_Id { get; set; }

        [DataMember]
        public string Member_Type { get; set; }
    }

    /// <summary>
    /// Product_id is a string, while entity_id and Entity_MemberMap_Id are long, so an absent
    /// product reads as null but absent ids read as 0.
    /// </summary>
    [DataContract]
    public class EntityTenorDefinition
    {
        [DataMember]
        public long entity_id { get; set; }

        [DataMember]
        public string entity_name { get; set; }

        [DataMember]
        public string entity_code { get; set; }

        [DataMember]
        public string ActiveYN { get; set; }

        [DataMember]
        public string VerifyYN { get; set; }

        [DataMember]
        public long Entity_MemberMap_Id { get; set; }

        [DataMember]
        public string Member_Id { get; set; }

        [DataMember]
        public string Member_Type { get; set; }

        [DataMember]
        public string Product_id { get; set; }
    }
}
