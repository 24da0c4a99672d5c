/*
 * Repeats the sixteen members of WorkflowBlotterMetaData under the same orders and names,
 * differing in two member types and one property name, and adds orders 17 to 27: YN, time and
 * by-whom groups for verification, rejection and deletion, plus requester and action strings. Its
 * DateTime members are not nullable, so any that are never set hold DateTime.MinValue and
 * serialize as that value.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.WorkflowBlotterMetadata
{
    public class WorkflowBlotterMetaData_Checker
    {
        [DataMember(Order = 1, Name = "WBM_ID")]
        public int WBM_ID { get; set; }

        [DataMember(Order = 2, Name = "DNAME")]
        public string DNAME { get; set; }

        [DataMember(Order = 3, Name = "TNAME")]
        public string TNAME { get; set; }

        [DataMember(Order = 4, Name = "WBM_Target_Value")]
        public string WBM_Target_Value { get; set; }

        [DataMember(Order = 5, Name = "WBM_Blotter_Header")]
        public string WBM_Blotter_Header { get; set; }

        [DataMember(Order = 6, Name = "WBM_Format_type")]
        public string WBM_Format_type { get; set; }

        /// <summary>
        /// Sequence and size are strings here while the other contract uses int, so copying between
        /// the two needs a parse one way and ToString the other.
        /// </summary>
        [DataMember(Order = 7, Name = "WBM_Sequence")]
        public string WBM_Sequence { get; set; }

        [DataMember(Order = 8, Name = "WBM_UseForFilter")]
        public string WBM_UseForFilter { get; set; }

        [DataMember(Order = 9, Name = "WBM_Size")]
        public string WBM_Size { get; set; }

        [DataMember(Order = 10, Name = "WBM_Active_YN")]
        public string WBM_Active_YN { get; set; }

        [DataMember(Order = 11, Name = "WBM_Common_Data_field")]
        public string WBM_Common_Data_field { get; set; }

        [DataMember(Order = 12, Name = "WBM_Workflow_sub_type")]
        public string WBM_Workflow_sub_type { get; set; }

        /// <summary>
        /// The property is WBM_Misc1 but its declared member name is WBM_Workflow_Css_Style, the
        /// same name as order 13 of the other contract.
        /// </summary>
        [DataMember(Order = 13, Name = "WBM_Workflow_Css_Style")]
        public string WBM_Misc1 { get; set; }

        [DataMember(Order = 14, Name = "WBM_Misc2")]
        public string WBM_Misc2 { get; set; }

        [DataMember(Order = 15, Name = "WBM_Misc3")]
        public string WBM_Misc3 { get; set; }
        /// <summary>
        /// Orders 1 to 16 end here; every later member exists only in this contract.
        /// </summary>
        [DataMember(Order = 16, Name = "WBM_Checker_id")]
        public long WBM_Checker_id { get; set; }
       /// <summary>
       /// Verification, rejection and deletion each use the same triple: a YN string, a DateTime
       /// and a string for who acted.
       /// </summary>
       [DataMember(Order = 17, Name = "WBM_VerifiedYN")]
        public string WBM_VerifiedYN { get; set; }
       [DataMember(Order = 18, Name = "WBM_Verified_At")]
       public DateTime WBM_Verified_At { get; set; }
       [DataMember(Order = 19, Name = "WBM_Verified_By")]
       public string WBM_Verified_By { get; set; }
       [DataMember(Order = 20, Name = "WBM_RejectedYN")]
       public string WBM_RejectedYN { get; set; }
       [DataMember(Order = 21, Name = "WBM_Rejected_At")]
       public DateTime WBM_Rejected_At { get; set; }
       [DataMember(Order = 22, Name = "WBM_Rejected_By")]
       public string WBM_Rejected_By { get; set; }
       [DataMember(Order = 23, Name = "WBM_DeletedYN")]
       public string WBM_DeletedYN { get; set; }
       [DataMember(Order = 24, Name = "WBM_Deleted_At")]
       public DateTime WBM_Deleted_At { get; set; }
       [DataMember(Order = 25, Name = "WBM_Deleted_By")]
       public string WBM_Deleted_By { get; set; }
       [DataMember(Order = 26, Name = "WBM_Requested_By")]
       public string WBM_Requested_By { get; set; }
       /// <summary>
       /// Requester and action are free strings; nothing here restricts their values.
       /// </summary>
       [DataMember(Order = 27, Name = "WBM_Action")]
       public string WBM_Action { get; set; }
    }
}
