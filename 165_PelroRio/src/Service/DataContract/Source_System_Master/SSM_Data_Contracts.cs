/*
 * Data contracts exchanged for source system master maintenance: the full master record, its audit
 * log entry, a parameter set, an id wrapper and user mapping rows. None of them hold logic; each
 * is serialized by DataContractSerializer as a set of [DataMember] properties. Only
 * Source_System_Master_Details fixes explicit member names and order, so its wire layout does not
 * depend on property names or on alphabetical order.
 */
using System;
using System.Runtime.Serialization;
using PelroRio.SVCLib.Core.DB;
namespace PelroRio.Service.DataContract.Source_System_Master
{
    /// <summary>
    /// A Class which define the method of Source_System_Master_Maintenance
    /// </summary>
    [DataContract]
    public class Source_System_Master_Details
    {
        /// <summary>
        /// Name and Order pin each member's wire name and its position, 1 to 18. Renaming a
        /// property keeps the wire name, but changing Name or Order changes the contract that
        /// clients see.
        /// </summary>
        [DataMember(Name = "SSM_ID", Order = 1)]
        public int SSM_ID { get; set; }

        [DataMember(Name = "SSM_Code", Order = 2)]
        public string SSM_Code { get; set; }

        [DataMember(Name = "SSM_Name", Order = 3)]
        public string SSM_Name { get; set; }

        [DataMember(Name = "SSM_Active_YN", Order = 4)]
        public string SSM_Active_YN { get; set; }

        [DataMember(Name = "Misc1", Order = 5)]
        public string Misc1 { get; set; }

        [DataMember(Name = "Created_By", Order = 6)]
        public string Created_By { get; set; }

        /// <summary>
        /// Timestamps here are nullable, so a record that was never created, updated, verified or
        /// rejected can carry no date instead of DateTime.MinValue.
        /// </summary>
        [DataMember(Name = "Created_At", Order = 7)]
        public Nullable<DateTime> Created_At { get; set; }

        [DataMember(Name = "Updated_By", Order = 8)]
        public string Updated_By { get; set; }

        [DataMember(Name = "Updated_At", Order = 9)]
        public Nullable<DateTime> Updated_At { get; set; }

        /// <summary>
        /// Wire names keep their mixed case as written, such as VErified_YN and REjected_AT. XML
        /// element names are case-sensitive, so clients must use these names exactly.
        /// </summary>
        [DataMember(Name = "VErified_YN", Order = 10)]
        public string VErified_YN { get; set; }

        [DataMember(Name = "VErified_At", Order = 11)]
        public Nullable<DateTime> VErified_At { get; set; }

        [DataMember(Name = "VErified_By", Order = 12)]
        public string VErified_By { get; set; }

        [DataMember(Name = "rejected_YN", Order = 13)]
        public string rejected_YN { get; set; }

        [DataMember(Name = "REjected_AT", Order = 14)]
        public Nullable<DateTime> REjected_AT { get; set; }

        [DataMember(Name = "Rejected_By", Order = 15)]
        public string Rejected_By { get; set; }

        [DataMember(Name = "Deleted_YN", Order = 16)]
        public string Deleted_YN { get; set; }

        [DataMember(Name = "UserMapping", Order = 17)]
        public string UserMapping { get; set; }

        [DataMember(Name = "Dealer_Code_Mandatory_YN", Order = 18)]
        public string Dealer_Code_Mandatory_YN { get; set; }
    }


    /// <summary>
    /// Carries a single id as a long, while Source_System_Master_Details.SSM_ID holds it as an int.
    /// </summary>
    [DataContract]
    public class SSM_ID
    {
        [DataMember]
        public long SSM_Id { get; set; }

    }

    /// <summary>
    /// A flat parameter set with short lower-case names and no Order, so its members are serialized
    /// in alphabetical order of those names.
    /// </summary>
    [DataContract]
    public class Source_System_Master_Parameter
    {
        [DataMember]
        public long sid { get; set; }

        [DataMember]
        public string scode { get; set; }

        [DataMember]
        public string sname { get; set; }

        [DataMember]
        public string active { get; set; }

        [DataMember]
        public string type { get; set; }

        [DataMember]
        public string UserID { get; set; }

        [DataMember]
        public string EntityID { get; set; }

        [DataMember]
        public string Dealer_Code_Mandatory_YN { get; set; }

    }

    /// <summary>
    /// A Class which define the method of Source_System_Master_Log_Details
    /// </summary>
    [DataContract]
    public class Source_System_Master_Log_Details
    {
        [DataMember]
        public string Action { get; set; }
        [DataMember]
        public string AuditID { get; set; }
        [DataMember]
        public string SequenceId { get; set; }
        [DataMember]
        public string IUDType { get; set; }
        [DataMember]
        public string Old_New_Flag { get; set; }
        [DataMember]
        public int SSM_ID { get; set; }
        [DataMember]
        public string SSM_Code { get; set; }
        [DataMember]
        public string SSM_Name { get; set; }
        [DataMember]
        public string SSM_Active_YN { get; set; }
        [DataMember]
        public int SSM_Entity_ID { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Created_By { get; set; }
        /// <summary>
        /// Unlike the master record, the log keeps its dates as strings, so the serializer parses
        /// no dates for it.
        /// </summary>
        [DataMember]
        public string Created_At { get; set; }
        [DataMember]
        public string Updated_By { get; set; }
        [DataMember]
        public string Updated_At { get; set; }
        [DataMember]
        public string AuditIp { get; set; }
        [DataMember]
        public string AuditActionBy { get; set; }
        [DataMember]
        public string AuditActionAt { get; set; }		
    }

    [DataContract]
    public class UsersMapping_Details
    {
        [DataMember]
        public string U_ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// CheckboxValue is text rather than a bool, so it holds whatever string the producer sets.
        /// </summary>
        [DataMember]
        public string CheckboxValue { get; set; }
    }

    [DataContract]
    public class Save_UsersMapping_Details
    {
        /// <summary>
        /// Both ids are Int64, while the master record holds SSM_ID as an int.
        /// </summary>
        [DataMember]
        public Int64 ID { get; set; }

        [DataMember]
        public Int64 EntityID { get; set; }

        [DataMember]
        public string UserMappingName { get; set; }
    }
}
