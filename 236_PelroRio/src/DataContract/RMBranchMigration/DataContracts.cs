/*
 * Declares plain data-transfer shapes for the RM branch migration area: counts, lookups of an RM's
 * current RM group and customer group, and the fields for inserting a new RM group. Every member
 * is a string with a serialized name and position and no behaviour, so any parsing or formatting
 * happens in the code that fills or reads them.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.RMBranchMigration
{
    /// <summary>
    /// The contract name TradeCountForRM replaces the class name; count is a string, so callers
    /// parse it before doing arithmetic.
    /// </summary>
    [DataContract(Name = "TradeCountForRM")]
    public class DC_TradeCountForRM
    {
        [DataMember(Name = "count", Order = 1)]
        public string count { get; set; }

    }
  

    public class DC_NoCustomerTaggedToRM
    {
        [DataMember(Name = "count", Order = 1)]
        public string count { get; set; }
       
    }
 

    public class DC_GetCurrentRMGroupForRM
    {
        [DataMember(Name = "RMGroupName", Order = 1)]
        public string RMGroupName { get; set; }

        [DataMember(Name = "RMID", Order = 2)]
        public string RMID { get; set; }

        [DataMember(Name = "RMGroupKey", Order = 3)]
        public string RMGroupKey { get; set; }
    }


    /// <summary>
    /// The first three members repeat DC_GetCurrentRMGroupForRM at positions 1-3, and three
    /// customer-side members follow at 4-6.
    /// </summary>
    public class DC_GetCurrentCustGroupForRM
    {
        [DataMember(Name = "RMGroupName", Order = 1)]
        public string RMGroupName { get; set; }

        [DataMember(Name = "RMID", Order = 2)]
        public string RMID { get; set; }

        [DataMember(Name = "RMGroupKey", Order = 3)]
        public string RMGroupKey { get; set; }

        [DataMember(Name = "CustomerGroupName", Order = 4)]
        public string CustomerGroupName { get; set; }

        [DataMember(Name = "CustomerName", Order = 5)]
        public string CustomerName { get; set; }

        [DataMember(Name = "RelManagerName", Order = 6)]
        public string RelManagerName { get; set; }
    }


    /// <summary>
    /// Keys and the *_YN members are all strings, so callers supply them already in the text form
    /// the receiver expects.
    /// </summary>
    public class DC_InsertNewRMGroup
    {
        [DataMember(Name = "RM_Key", Order = 1)]
        public string RM_Key { get; set; }

        [DataMember(Name = "RM_Group_Key", Order = 2)]
        public string RM_Group_Key { get; set; }

        [DataMember(Name = "Rel_Manager_Name", Order = 3)]
        public string Rel_Manager_Name { get; set; }

        [DataMember(Name = "RMMainGroup_YN", Order = 4)]
        public string RMMainGroup_YN { get; set; }

        [DataMember(Name = "AutoMap_YN", Order = 5)]
        public string AutoMap_YN { get; set; }

        [DataMember(Name = "RM_ID", Order = 6)]
        public string RM_ID { get; set; }

        [DataMember(Name = "Primary_group_YN", Order = 7)]
        public string Primary_group_YN { get; set; }
    }
}
