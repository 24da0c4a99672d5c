/*
 * Describes one customer group creation audit record as a WCF data contract of fourteen string
 * members, serialized in Order 0 to 13. Every member sets IsRequired, so DataContractSerializer
 * throws a SerializationException when it reads a message that lacks any of these elements. A null
 * value is still written and read back as a nil element.
 */
namespace PelroRio.Services.AuditTrail.DataContract
{
    using System;
    using System.Data.SqlClient;
    using System.Runtime.Serialization;
    using System.ServiceModel;

    [DataContractAttribute]
    public class DC_CustomerGroupCreation_Rpt
    {
        [DataMemberAttribute(Order = 0, IsRequired = true, Name = "Audit_No")]
        public string Audit_No { get; set; }

        /// <summary>
        /// The wire element is Record_ID while the property is Record_Id. XML names are
        /// case-sensitive, so clients must use the Name spelling.
        /// </summary>
        [DataMemberAttribute(Order = 1, IsRequired = true, Name = "Record_ID")]
        public string Record_Id { get; set; }

        [DataMemberAttribute(Order = 2, IsRequired = true, Name = "Group_Id")]
        public string Group_Id { get; set; }

        [DataMemberAttribute(Order = 3, IsRequired = true, Name = "GroupName")]
        public string GroupName { get; set; }

        [DataMemberAttribute(Order = 4, IsRequired = true, Name = "GroupCode")]
        public string GroupCode { get; set; }

        [DataMemberAttribute(Order = 5, IsRequired = true, Name = "Misc3")]
        public string Misc3 { get; set; }

        [DataMemberAttribute(Order = 6, IsRequired = true, Name = "Action")]
        public string Action { get; set; }

        [DataMemberAttribute(Order = 7, IsRequired = true, Name = "Image")]
        public string Image { get; set; }

        [DataMemberAttribute(Order = 8, IsRequired = true, Name = "AuditActionAt")]
        public string AuditActionAt { get; set; }

        [DataMemberAttribute(Order = 9, IsRequired = true, Name = "AuditActionBy")]
        public string AuditActionBy { get; set; }

        /// <summary>
        /// ValidFrom and ValidTill are strings, so this contract does no date parsing and no check
        /// that one precedes the other.
        /// </summary>
        [DataMemberAttribute(Order = 10, IsRequired = true, Name = "ValidFrom")]
        public string ValidFrom { get; set; }

        [DataMemberAttribute(Order = 11, IsRequired = true, Name = "ValidTill")]
        public string ValidTill { get; set; }

        [DataMemberAttribute(Order = 12, IsRequired = true, Name = "GroupLocation")]
        public string GroupLocation { get; set; }

        [DataMemberAttribute(Order = 13, IsRequired = true, Name = "GroupPhoneNumber")]
        public string GroupPhoneNumber { get; set; }


    }
}
