/*
 * Carries one audit row for RM group details as a WCF data contract, with every member an optional
 * string.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    /// <summary>
    /// Names are set but no Order, so members are written in ordinal order: Action, AuditActionAt,
    /// AuditActionBy, Audit_No, Image, RMGroupName, RMName, RM_Group_Key, Record_Id.
    /// </summary>
    [DataContract]
    public class DC_RM_Group_Details_Rpt
    {
        [DataMember(Name = "Audit_No")]
        public string Audit_No { get; set; }

        [DataMember(Name = "Record_Id")]
        public string Record_Id { get; set; }

        [DataMember(Name = "RM_Group_Key")]
        public string RM_Group_Key { get; set; }

        [DataMember(Name = "RMGroupName")]
        public string RMGroupName { get; set; }

        [DataMember(Name = "RMName")]
        public string RMName { get; set; }

        [DataMember(Name = "Action")]
        public string Action { get; set; }

        [DataMember(Name = "Image")]
        public string Image { get; set; }

        [DataMember(Name = "AuditActionAt")]
        public string AuditActionAt { get; set; }

        [DataMember(Name = "AuditActionBy")]
        public string AuditActionBy { get; set; }
    }
}
