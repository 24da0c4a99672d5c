/*
 * Carries one audit row for an RM-to-customer-group mapping as a WCF data contract. Every member
 * is a required string with an explicit contract name and order.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_RM_CustomerGroup_Mapping_Rpt
    {

        /// <summary>
        /// This member shares Order 0 with CustomerGroupName, and ties are broken by ordinal name.
        /// 'G' sorts before '_', so CustomerGroupName is written first and Customer_Entity_Id
        /// second, both ahead of Audit_No at Order 1.
        /// </summary>
        [DataMember(IsRequired = true, Order = 0, Name = "Customer_Entity_Id")]
        public string Customer_Entity_Id { get; set; }

        [DataMember(IsRequired = true, Order = 1, Name = "Audit_No")]
        public string Audit_No { get; set; }

        [DataMember(IsRequired = true, Order = 2, Name = "Record_Id")]
        public string Record_Id { get; set; }

        [DataMember(IsRequired = true, Order = 3, Name = "RCM_Id")]
        public string RCM_Id { get; set; }

        [DataMember(IsRequired = true, Order = 4, Name = "RM_GroupName")]
        public string RM_GroupName { get; set; }

        [DataMember(IsRequired = true, Order = 5, Name = "RM_Name")]
        public string RM_Name { get; set; }

        [DataMember(IsRequired = true, Order = 6, Name = "Action")]
        public string Action { get; set; }

       

        [DataMember(IsRequired = true, Order = 7, Name = "Image")]
        public string Image { get; set; }

        /// <summary>
        /// The contract name is the quoted string exactly, trailing space included, so it is not
        /// the same string as the property name. A client matching by name must use that string,
        /// and editing it changes the contract.
        /// </summary>
        [DataMember(IsRequired = true, Order = 8, Name = "AuditActionAt ")]
        public string AuditActionAt { get; set; }

        [DataMember(IsRequired = true, Order = 9, Name = "AuditActionBy")]
        public string AuditActionBy { get; set; }

        [DataMember(IsRequired = true, Order = 0, Name = "CustomerGroupName")]
        public string CustomerGroupName { get; set; }

        [DataMember(IsRequired = true, Order = 10, Name = "AccessType")]
        public string AccessType { get; set; }

        [DataMember(IsRequired = true, Order = 11, Name = "CustomerName")]
        public string CustomerName { get; set; }
    }
}
