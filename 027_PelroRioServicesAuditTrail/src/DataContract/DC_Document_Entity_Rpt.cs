/*
 * Carries one audit row for a document record. All members are strings, written in Order sequence
 * under the given names. No member sets IsRequired, so a message missing any element still
 * deserializes and leaves that property null.
 */
using System;
using System.Runtime.Serialization;
namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_Document_Entity_Rpt
    {
        /// <summary>
        /// Doc_ID takes Order 0, so it comes ahead of Audit_No and Record_Id in each serialized
        /// row.
        /// </summary>
        [DataMember(Order = 0, Name = "Doc_ID")]
        public string Doc_ID { get; set; }
        [DataMember(Order = 1, Name = "Audit_No")]
        public string Audit_No { get; set; }
        [DataMember(Order = 2, Name = "Record_Id")]
        public string Record_Id { get; set; }
        [DataMember(Order = 3, Name = "Doc_Type")]
        public string Doc_Type { get; set; }
        [DataMember(Order = 4, Name = "MemberType")]
        public string MemberType { get; set; }

        [DataMember(Order = 5, Name = "Action")]
        public string Action { get; set; }

        [DataMember(Order = 6, Name = "Image")]
        public string Image { get; set; }

        [DataMember(Order = 7, Name = "AuditActionAt")]
        public string AuditActionAt { get; set; }

        [DataMember(Order = 8, Name = "AuditActionBy")]
        public string AuditActionBy { get; set; }
    }
}
