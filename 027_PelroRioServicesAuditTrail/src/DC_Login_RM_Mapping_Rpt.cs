/*
 * Carries one report row of audit data as a serializable data contract with twelve string members,
 * written in the sequence set by each Order value.
 */
using System;
using System.Runtime.Serialization;



namespace PelroRio.Services.AuditTrail
{
    #region Data Contract

    /// <summary>
    /// Every member sets IsRequired, so deserializing input that lacks any one of these elements
    /// throws a SerializationException instead of leaving the property null.
    /// </summary>
    [DataContract]
    public class DC_Login_RM_Mapping_Rpt
    {
        [DataMember(IsRequired = true, Order = 0, Name = "Login_Entity_Id")]
        public string Login_Entity_Id { get; set; }

        [DataMember(IsRequired = true, Order = 1, Name = "Audit_No")]
        public string Audit_No { get; set; }

        [DataMember(IsRequired = true, Order = 2, Name = "Record_Id")]
        public string Record_Id { get; set; }

        [DataMember(IsRequired = true, Order = 3, Name = "Login_RM_Id")]
        public string Login_RM_Id { get; set; }

        [DataMember(IsRequired = true, Order = 4, Name = "RM_Name")]
        public string RM_Name { get; set; }

        [DataMember(IsRequired = true, Order = 5, Name = "RM_GroupKey")]
        public string RM_GroupKey { get; set; }

        [DataMember(IsRequired = true, Order = 6, Name = "LoginID")]
        public string LoginID { get; set; }

        [DataMember(IsRequired = true, Order = 7, Name = "Action")]
        public string Action { get; set; }

        [DataMember(IsRequired = true, Order = 8, Name = "Image")]
        public string Image { get; set; }
        /// <summary>
        /// AuditActionAt holds its time as a plain string, so this contract checks no date format.
        /// </summary>
        [DataMember(IsRequired = true, Order = 9, Name = "AuditActionAt ")]
        public string AuditActionAt { get; set; }
        [DataMember(IsRequired = true, Order = 10, Name = "AuditActionBy")]
        public string AuditActionBy { get; set; }
        /// <summary>
        /// With Order 11, RM_ParentGroupKey is written after AuditActionBy rather than beside
        /// RM_GroupKey; a new member needs Order 12 or higher to keep the existing element
        /// sequence.
        /// </summary>
        [DataMember(IsRequired = true, Order = 11, Name = "RM_ParentGroupKey")]
        public string RM_ParentGroupKey { get; set; }


       
    }

    #endregion DataContract

    
}
