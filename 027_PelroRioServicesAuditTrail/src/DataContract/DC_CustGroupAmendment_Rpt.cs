/*
 * Describes one customer-group amendment audit row for data contract serialization, with ten
 * required text members in orders 0 to 9.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{

    /// <summary>
    /// Data Contract for Customer 
    /// </summary>
    [DataContract]
    public class DC_CustGroupAmendment_Rpt
    {

        /// <summary>
        /// The entity id comes first, at order 0, ahead of the audit number.
        /// </summary>
        [DataMember(Order = 0, Name = "Customer_Entity_Id", IsRequired = true)]
        public string Customer_Entity_Id { get; set; }

        /// <summary>
        /// Every member is required, so deserialization fails when any one is missing.
        /// </summary>
        [DataMember(Order = 1, Name = "Audit_No", IsRequired = true)]
        public string Audit_No { get; set; }

        [DataMember(Order = 2, Name = "Record_Id", IsRequired = true)]
        public string Record_Id { get; set; }

        [DataMember(Order = 3, Name = "CustomerId", IsRequired = true)]
        public string CustomerId { get; set; }

        [DataMember(Order = 4, Name = "Main_CustomerName", IsRequired = true)]
        public string Main_CustomerName { get; set; }

        [DataMember(Order = 5, Name = "Main_CustomerGroup", IsRequired = true)]
        public string Main_CustomerGroup { get; set; }

        /// <summary>
        /// The audit user and time are text.
        /// </summary>
        [DataMember(Order = 6, Name = "Main_AuditActionBy", IsRequired = true)]
        public string Main_AuditActionBy { get; set; }

        [DataMember(Order = 7, Name = "Main_AuditActionAt", IsRequired = true)]
        public string Main_AuditActionAt { get; set; }

        /// <summary>
        /// IUDType and the old/new flag are two separate members here, unlike the concatenated code
        /// the validity-time query filters on.
        /// </summary>
        [DataMember(Order = 8, Name = "Main_IUDType", IsRequired = true)]
        public string Main_IUDType { get; set; }



        [DataMember(Order = 9, Name = "Main_OldNewFlag", IsRequired = true)]
        public string Main_OldNewFlag { get; set; }

    }
}
