/*
 * Represents one audit row for an entity configuration setting. Every member is a string, written
 * in the fixed Order 0 to 11 and required when read back.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_EntityConfigLog_Rpt
    {
        /// <summary>
        /// The setting name takes Order 0, ahead of Record_Id and Audit_No, so it is the first
        /// element of each serialized row.
        /// </summary>
        [DataMember(Order = 0, Name = "Main_SettingName", IsRequired = true)]
        public string Main_SettingName { get; set; }

        [DataMember(Order = 1, Name = "Record_Id", IsRequired = true)]
        public string Record_Id { get; set; }

        [DataMember(Order = 2, Name = "Audit_No", IsRequired = true)]
        public string Audit_No { get; set; }

        [DataMember(Order = 3, Name = "Setting_Id", IsRequired = true)]
        public string Setting_Id { get; set; }

        [DataMember(Order = 4, Name = "Main_ConfigValue", IsRequired = true)]
        public string Main_ConfigValue { get; set; }

        [DataMember(Order = 5, Name = "Main_Misc1", IsRequired = true)]
        public string Main_Misc1 { get; set; }

        [DataMember(Order = 6, Name = "Main_Misc2", IsRequired = true)]
        public string Main_Misc2 { get; set; }

        [DataMember(Order = 7, Name = "Main_Misc3", IsRequired = true)]
        public string Main_Misc3{ get; set; }

        [DataMember(Order = 8, Name = "AuditActionBy", IsRequired = true)]
        public string AuditActionBy { get; set; }

        /// <summary>
        /// AuditActionBy is ordered before AuditActionAt here. The contract name has a trailing
        /// space, so a reader must use "AuditActionAt " exactly.
        /// </summary>
        [DataMember(Order = 9, Name = "AuditActionAt ", IsRequired = true)]
        public string AuditActionAt { get; set; }

        [DataMember(Order = 10, Name = "Action", IsRequired = true)]
        public string Action { get; set; }

        [DataMember(Order = 11, Name = "Image", IsRequired = true)]
        public string Image { get; set; }
    }
}
