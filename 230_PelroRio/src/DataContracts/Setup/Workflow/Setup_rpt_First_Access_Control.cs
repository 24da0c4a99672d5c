/*
 * Grants a login group a type of access to a workflow. It holds the workflow ID, the group as
 * text, an access type ID, four string and four integer spare slots, the workflow title, its own
 * ID, creation audit fields and a view string. The access type's code and long name close the
 * record, so one row can be shown without a second lookup. Members carry DataMember attributes
 * with names and order.
 */
#region using

using System;
using System.Runtime.Serialization;

#endregion

namespace PelroRio.DataContracts.Setup.Workflow
{
    public class Setup_rpt_First_Access_Control
    {
        /// <summary>
        /// The workflow is identified both by this integer ID and by the WTM_Title text later in
        /// the record.
        /// </summary>
        [DataMember(Order = 1, Name = "FAC_WTM_id")]
        public int FAC_WTM_id { get; set; }
        [DataMember(Order = 2, Name = "FAC_Login_Group")]
        public string FAC_login_Group { get; set; }
        /// <summary>
        /// This integer ID sits in the same record as AT_Code and AT_LongName at the end, which
        /// describe an access type.
        /// </summary>
        [DataMember(Order = 3, Name = "FAC_Access_Type_ID")]
        public int FAC_Access_Type_ID { get; set; }
        /// <summary>
        /// Four string spare slots come first, then four int spare slots that default to 0 when
        /// unset.
        /// </summary>
        [DataMember(Order = 4, Name = "FAC_Misc1")]
        public string FAC_Misc1 { get; set; }
        [DataMember(Order = 5, Name = "FAC_Misc2")]
        public string FAC_Misc2 { get; set; }
        [DataMember(Order = 6, Name = "FAC_Misc3")]
        public string FAc_Misc3 { get; set; }
        [DataMember(Order = 7, Name = "FAC_Misc4")]
        public string FAC_Misc4 { get; set; }
        [DataMember(Order = 8, Name = "FAC_Misc1_int")]
        public int FAC_Misc1_int { get; set; }
        [DataMember(Order = 9, Name = "FAC_Misc2_int")]
        public int FAC_Misc2_int { get; set; }
        [DataMember(Order = 10, Name = "FAC_Misc3_int")]
        public int FAC_Misc3_int { get; set; }
        [DataMember(Order = 11, Name = "FAC_ Misc4_int")]
        public int FAC_Misc4_int { get; set; }
        [DataMember(Order = 12, Name = " WTM_Title")]
        public string WTM_Title { get; set; }
        /// <summary>
        /// The record's own ID comes after the workflow title instead of leading the record.
        /// </summary>
        [DataMember(Order = 13, Name = "FAC_ID")]
        public int FAC_ID { get; set; }
        [DataMember(Order = 14, Name = "FAC_Created_At")]
        public DateTime FAC_Created_At { get; set; }
        [DataMember(Order = 15, Name = "FAC_Created_By")]
        public string FAc_Created_By { get; set; }
        /// <summary>
        /// The view value is free text, and this contract does not interpret it.
        /// </summary>
        [DataMember(Order = 16, Name = "FAC_View")]
        public string FAC_View { get; set; }
        [DataMember(Order = 17, Name = "AT_Code")]
        public string AT_Code { get; set; }
        [DataMember(Order = 13, Name = "AT_LongName")]
        public string AT_LongName { get; set; }
    }
}
