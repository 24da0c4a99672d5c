/*
 * Holds one audit row for a customer-type to entity mapping. No member sets Order or Name, so
 * DataContractSerializer writes them alphabetically under their property names, and none is
 * required. If an element is absent, the long members default to 0 and AuditActionAt defaults to
 * DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_Customer_Type_Entity_Mapping
    {
        [DataMember]
        public long Audit_No { get; set; }

        [DataMember]
        public string Record_Id { get; set; }

        [DataMember]
        public long Customer_Type_Id { get; set; }

        [DataMember]
        public long Main_MemberID { get; set; }

        [DataMember]
        public string Main_MemberType { get; set; }

        [DataMember]
        public string Main_AuditActionBy { get; set; }

        [DataMember]
        public DateTime AuditActionAt { get; set; }

        [DataMember]
        public string Action { get; set; }

        [DataMember]
        public string Image { get; set; }
    }
}
