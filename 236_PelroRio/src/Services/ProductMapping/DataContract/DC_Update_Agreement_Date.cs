/*
 * Carries a customer-product row with its audit fields: customer and product ids, audit id,
 * include/exclude marker, creation stamp, five CP_Misc values, IUDType, old/new flag, audit actor,
 * five AuditMisc values, IP, sequence id and active flag. All 22 members are IsRequired. It
 * matches DC_Process_Mapping's members except that it has no AuditActionAt.
 */
namespace PelroRio.Services.ProductMapping.DataContract
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>dbo.SP_Update_Agreement_Date product mapping data contract.</summary>
    [DataContract()]
    public class DC_Update_Agreement_Date
    {
        [DataMember(Name = "CP_Customer_Id", IsRequired = true, Order = 0)]
        public long CP_Customer_Id { get; set; }

        [DataMember(Name = "CP_Product_Id", IsRequired = true, Order = 1)]
        public long CP_Product_Id { get; set; }

        /// <summary>
        /// Order 2 here, while DC_Process_Mapping gives AuditId Order 0, so the two contracts write
        /// their first three elements in different orders.
        /// </summary>
        [DataMember(Name = "AuditId", IsRequired = true, Order = 2)]
        public long AuditId { get; set; }

        [DataMember(Name = "CP_Include_Exclude", IsRequired = true, Order = 3)]
        public string CP_Include_Exclude { get; set; }

        [DataMember(Name = "Created_By", IsRequired = true, Order = 4)]
        public string Created_By { get; set; }

        /// <summary>
        /// Required DateTime, so the element must exist and parse as a date; it has no null form.
        /// </summary>
        [DataMember(Name = "Created_At", IsRequired = true, Order = 5)]
        public System.DateTime Created_At { get; set; }

        [DataMember(Name = "CP_Misc1", IsRequired = true, Order = 6)]
        public string CP_Misc1 { get; set; }

        [DataMember(Name = "CP_Misc2", IsRequired = true, Order = 7)]
        public string CP_Misc2 { get; set; }

        [DataMember(Name = "CP_Misc3", IsRequired = true, Order = 8)]
        public string CP_Misc3 { get; set; }

        [DataMember(Name = "CP_Misc4", IsRequired = true, Order = 9)]
        public string CP_Misc4 { get; set; }

        [DataMember(Name = "CP_Misc5", IsRequired = true, Order = 10)]
        public string CP_Misc5 { get; set; }

        [DataMember(Name = "IUDType", IsRequired = true, Order = 11)]
        public string IUDType { get; set; }

        [DataMember(Name = "Old_New_Flag", IsRequired = true, Order = 12)]
        public string Old_New_Flag { get; set; }

        [DataMember(Name = "AuditActionBy", IsRequired = true, Order = 13)]
        public string AuditActionBy { get; set; }

        /// <summary>
        /// Order jumps from 13 to 16. The unused 14 and 15 change nothing, as only relative order
        /// matters.
        /// </summary>
        [DataMember(Name = "AuditMisc1", IsRequired = true, Order = 16)]
        public string AuditMisc1 { get; set; }

        [DataMember(Name = "AuditMisc2", IsRequired = true, Order = 17)]
        public string AuditMisc2 { get; set; }

        [DataMember(Name = "AuditMisc3", IsRequired = true, Order = 18)]
        public string AuditMisc3 { get; set; }

        [DataMember(Name = "AuditMisc4", IsRequired = true, Order = 19)]
        public string AuditMisc4 { get; set; }

        /// <summary>
        /// Order 21 skips 20. AuditMisc5 still follows AuditMisc4, as in DC_Process_Mapping where
        /// both use 19.
        /// </summary>
        [DataMember(Name = "AuditMisc5", IsRequired = true, Order = 21)]
        public string AuditMisc5 { get; set; }

        [DataMember(Name = "AuditIp", IsRequired = true, Order = 22)]
        public string AuditIp { get; set; }

        /// <summary>
        /// Long and required, so a missing or non-numeric value fails deserialization.
        /// </summary>
        [DataMember(Name = "SequenceId", IsRequired = true, Order = 23)]
        public long SequenceId { get; set; }

        [DataMember(Name = "CP_Active_YN", IsRequired = true, Order = 24)]
        public string CP_Active_YN { get; set; }
    }
}
