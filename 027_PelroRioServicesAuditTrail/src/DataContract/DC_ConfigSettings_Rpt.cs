/*
 * Describes one configuration-setting audit row for data contract serialization, with eleven text
 * members in orders 0 to 10, each marked required.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]

    public class DC_ConfigSettings_Rpt
    {
        /// <summary>
        /// IsRequired makes data contract deserialization reject a payload that lacks this member,
        /// and the same holds for every member of the class.
        /// </summary>
        [DataMember(Order = 0, Name = "Audit_No", IsRequired = true)]
        public string Audit_No { get; set; }


        [DataMember(Order = 1, Name = "Record_Id", IsRequired = true)]
        public string Record_Id { get; set; }

        /// <summary>
        /// Setting id, name, default value, level and section describe the setting itself.
        /// </summary>
        [DataMember(Order = 2, Name = "Setting_Id", IsRequired = true)]
        public string Setting_Id { get; set; }
        [DataMember(Order = 3, Name = "Setting_Name", IsRequired = true)]
        public string Setting_Name { get; set; }
        [DataMember(Order = 4, Name = "Default_Value", IsRequired = true)]
        public string Default_Value { get; set; }
        [DataMember(Order = 5, Name = "Setting_Level", IsRequired = true)]
        public string Setting_Level { get; set; }
        [DataMember(Order = 6, Name = "Setting_Section", IsRequired = true)]
        public string Setting_Section { get; set; }



        [DataMember(Order = 7, Name = "Action", IsRequired = true)]
        public string Action { get; set; }

        [DataMember(Order = 8, Name = "Image", IsRequired = true)]
        public string Image { get; set; }






        /// <summary>
        /// The serialized name ends with a space, so readers must match "AuditActionAt " exactly.
        /// </summary>
        [DataMember(Order = 9, Name = "AuditActionAt ", IsRequired = true)]
        public string AuditActionAt { get; set; }

        [DataMember(Order = 10, Name = "AuditActionBy", IsRequired = true)]
        public string AuditActionBy { get; set; }
    }


}
