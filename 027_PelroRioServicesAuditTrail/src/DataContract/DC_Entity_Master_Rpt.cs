/*
 * Describes one audit row for an entity master record. The keys Audit_No and Entity_Id are long
 * and the descriptive columns are strings, all written in Order 0 to 13 and required on read. A
 * missing element in an incoming message makes deserialization throw, and an unset long is sent as
 * 0.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_Entity_Master_Rpt
    {

        [DataMember(Order = 0, Name = "Audit_No", IsRequired = true)]
        public long Audit_No { get; set; }

        [DataMember(Order = 1, Name = "Record_Id", IsRequired = true)]
        public string Record_Id { get; set; }

        [DataMember(Order = 2, Name = "Entity_Id", IsRequired = true)]
        public long Entity_Id { get; set; }

        [DataMember(Order = 3, Name = "Main_EntityCode", IsRequired = true)]
        public string Main_EntityCode { get; set; }

        [DataMember(Order = 4, Name = "Main_EntityName", IsRequired = true)]
        public string Main_EntityName { get; set; }

        [DataMember(Order = 5, Name = "Main_EntityHomeCcy", IsRequired = true)]
        public string Main_EntityHomeCcy { get; set; }

        [DataMember(Order = 6, Name = "Main_EntityAlias", IsRequired = true)]
        public string Main_EntityAlias { get; set; }

        /// <summary>
        /// The contract name is "Main_MapType " with a trailing space, which differs from the
        /// property name, so readers must use the spaced form.
        /// </summary>
        [DataMember(Order = 7, Name = "Main_MapType ", IsRequired = true)]
        public string Main_MapType { get; set; }

        [DataMember(Order = 8, Name = "Main_RatesetName", IsRequired = true)]
        public string Main_RatesetName { get; set; }

        [DataMember(Order = 9, Name = "Main_ParentEntity", IsRequired = true)]
        public string Main_ParentEntity { get; set; }

        [DataMember(Order = 10, Name = "Action", IsRequired = true)]
        public string Action { get; set; }

        [DataMember(Order = 11, Name = "Image", IsRequired = true)]
        public string Image { get; set; }

        /// <summary>
        /// The audit timestamp and user are strings here, whereas some other contracts type
        /// AuditActionAt as DateTime. Any date formatting therefore happens before this object is
        /// filled.
        /// </summary>
        [DataMember(Order = 12, Name = "AuditActionAt", IsRequired = true)]
        public string AuditActionAt { get; set; }

        [DataMember(Order = 13, Name = "AuditActionBy", IsRequired = true)]
        public string AuditActionBy { get; set; }
    }
}
