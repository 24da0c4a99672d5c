/*
 * Carries one audit row for a template-to-document path mapping as a WCF data contract. It has
 * optional string fields and a DateTime audit time.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_Template_Document_Map_Rpt
    {
        [DataMember(Name = "Template_Name", Order = 0)]
        public string Template_Name { get; set; }

        [DataMember(Name = "Language_Name", Order = 1)]
        public string Language_Name { get; set; }

        [DataMember(Name = "Audit_No", Order = 2)]
        public string Audit_No { get; set; }

        [DataMember(Name = "Record_Id", Order = 3)]
        public string Record_Id { get; set; }

        [DataMember(Name = "TDP_ID", Order = 4)]
        public string TDP_ID { get; set; }

        [DataMember(Name = "Template_Document_Path", Order = 5)]
        public string Template_Document_Path { get; set; }

        [DataMember(Name = "Output_Document_Path", Order = 6)]
        public string Output_Document_Path { get; set; }

        [DataMember(Name = "Action", Order = 7)]
        public string Action { get; set; }

        [DataMember(Name = "Image", Order = 8)]
        public string Image { get; set; }

        /// <summary>
        /// The contract name is the quoted string exactly, with a leading and a trailing space, so
        /// it is not the property name. Any client matching by name must use the same string, and
        /// trimming it changes the contract.
        /// </summary>
        [DataMember(Name = " AuditActionAt ", Order = 9)]
        public DateTime AuditActionAt { get; set; }

        [DataMember(Name = "AuditActionBy", Order = 10)]
        public string AuditActionBy { get; set; }
    }
}
