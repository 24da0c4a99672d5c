/*
 * Three small data contracts. Member_Id and Link_Provider_Name are marked IsRequired, so
 * deserializing a message that lacks them throws SerializationException. The three members of
 * DC_Entity_forLogin may all be absent and stay null.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELI_Flexi_Pricer
{
    [DataContract()]
    public class TenorList_Json_DTO
    {
        [DataMember(IsRequired = true, Name = "Member_Id")]
        public string Member_Id { get; set; }
    }

    [DataContract()]
    public class PP_Name_DTO
    {
        [DataMember(IsRequired = true, Name = "Link_Provider_Name")]
        public string Link_Provider_Name { get; set; }
    }

    [DataContract()]
    public class DC_Entity_forLogin
    {
        [DataMember()]
        public string Entity_code { get; set; }
        [DataMember()]
        public string Entity_ID { get; set; }
        [DataMember()]
        public string Entity_name { get; set; }
    }
}
