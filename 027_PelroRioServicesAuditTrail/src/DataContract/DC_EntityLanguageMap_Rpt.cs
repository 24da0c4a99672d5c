/*
 * Holds one audit row for an entity-language mapping as plain strings. With no Order or Name set,
 * DataContractSerializer writes the members alphabetically under their property names and treats
 * all of them as optional.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_EntityLanguageMap_Rpt
    {

        [DataMember]
        public string Main_LanguageName { get; set; }

        [DataMember]
        public string Audit_No { get; set; }

        [DataMember]
        public string Record_Id { get; set; }

        [DataMember]
        public string Main_LanguageID { get; set; }

        [DataMember]
        public string Action { get; set; }

        [DataMember]
        public string Image { get; set; }

        [DataMember]
        public string AuditActionAt { get; set; }

        [DataMember]
        public string AuditActionBy { get; set; }
    }
}
