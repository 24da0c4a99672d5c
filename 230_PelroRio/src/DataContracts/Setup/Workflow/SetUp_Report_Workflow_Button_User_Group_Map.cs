/*
 * Maps a workflow button to a user group as one serializable record. It has an integer mapping ID,
 * the button caption, the group ID as text and creation audit fields. It ends with three string
 * and two integer spare slots, the workflow title and the workflow type code.
 */
#region using

using System;
using System.Runtime.Serialization;

#endregion

namespace PelroRio.DataContracts.Setup.Workflow
{
    public class SetUp_Report_Workflow_Button_User_Group_Map
    {
        [DataMember(Order = 1, Name = "BUG_ID")]
        public int BUG_ID { get; set; }
        [DataMember(Order = 2, Name = "WB_Caption")]
        public string WB_Caption { get; set; }
        /// <summary>
        /// The group ID is a string, while the row's own BUG_ID is an int.
        /// </summary>
        [DataMember(Order = 3, Name = "BUG_Group_ID")]
        public string BUG_Group_ID { get; set; }
        [DataMember(Order = 4, Name = "BUG_Created_At")]
        public DateTime BUG_Created_At { get; set; }
        [DataMember(Order = 5, Name = "BUG_Created_By")]
        public string BUG_Created_By { get; set; }
        /// <summary>
        /// Three string spare slots follow, then two int spare slots that read 0 when unset.
        /// </summary>
        [DataMember(Order = 6, Name = "BUG_Misc1")]
        public string BUG_Misc1 { get; set; }
        [DataMember(Order = 7, Name = "BUG_Misc2")]
        public string BUG_Misc2 { get; set; }
        [DataMember(Order = 8, Name = "BUG_Misc3")]
        public string BUG_Misc3 { get; set; }
        [DataMember(Order = 9, Name = "BUG_Misc4_Int")]
        public int BUG_Misc4_Int { get; set; }
        [DataMember(Order = 10, Name = "BUG_Misc5_Int")]
        public int BUG_Misc5_Int { get; set; }
        /// <summary>
        /// These descriptive workflow fields come after all the BUG_ columns, at Order 11 and 12.
        /// </summary>
        [DataMember(Order = 11, Name = "WTM_Title")]
        public string WTM_Title { get; set; }
        [DataMember(Order = 12, Name = "WB_Workflow_Type_Code")]
        public string WB_Workflow_Type_Code { get; set; }
    }
}
