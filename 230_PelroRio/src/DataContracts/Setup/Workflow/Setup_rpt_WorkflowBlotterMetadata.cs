/*
 * Describes one blotter column for a workflow. It holds the target database and value the column
 * reads, its header, data type, format, display sequence and size, and flags for filtering, shared
 * data and active state. Five string spare slots and audit fields follow. The workflow title comes
 * first as display text. Each DataMember fixes the element name and order, so a property's C#
 * casing can differ from what is written on the wire.
 */
#region using

using System;
using System.Runtime.Serialization;

#endregion

namespace PelroRio.DataContracts.Setup.Workflow
{
    [DataContract()]
    public class Setup_rpt_WorkflowBlotterMetadata
    {
        [DataMember(Order = 1, Name = "WTM_Title")]
        public string WTM_Title { get; set; }
        [DataMember(Order = 2, Name = "WBM_Id")]
        public int WBM_Id { get; set; }
        /// <summary>
        /// The numeric workflow ID sits next to the WTM_Title text at Order 1, which names the same
        /// workflow for display.
        /// </summary>
        [DataMember(Order = 3, Name = "WBM_WTM_Id")]
        public int WBM_WTM_Id { get; set; }
        [DataMember(Order = 4, Name = "WBM_Workflow_SubType")]
        public string WBM_Workflow_SubType { get; set; }
        [DataMember(Order = 5, Name = "WBM_Target_Database")]
        public string WBM_Target_Database { get; set; }
        /// <summary>
        /// The property is spelled WBM_Target_value, but Name writes and reads it as
        /// WBM_Target_Value.
        /// </summary>
        [DataMember(Order = 6, Name = "WBM_Target_Value")]
        public string WBM_Target_value { get; set; }
        [DataMember(Order = 7, Name = "WBM_Blotter_Header")]
        public string WBM_Blotter_Header { get; set; }
        [DataMember(Order = 8, Name = "WBM_Column_Data_Type")]
        public string WBM_Column_Data_Type { get; set; }
        [DataMember(Order = 9, Name = "WBM_Format_Type")]
        public string WBM_Format_Type { get; set; }
        /// <summary>
        /// Sequence and size are ints that read 0 when unset, so an unset column and one explicitly
        /// set to 0 look the same.
        /// </summary>
        [DataMember(Order = 10, Name = "WBM_Sequence")]
        public int WBM_Sequence { get; set; }
        /// <summary>
        /// The filter, common data and active flags are plain strings with no restriction on their
        /// values here.
        /// </summary>
        [DataMember(Order = 11, Name = "WBM_UseForFilter")]
        public string WBM_UseForFilter { get; set; }
        [DataMember(Order = 12, Name = "WBM_Common_Data_Field")]
        public string WBM_Common_Data_Field { get; set; }
        [DataMember(Order = 13, Name = "WBM_Active_YN")]
        public string WBM_Active_YN { get; set; }
        [DataMember(Order = 14, Name = "WBM_Misc1")]
        public string WBM_Misc1 { get; set; }
        [DataMember(Order = 15, Name = "WBM_Misc2")]
        public string WBM_Misc2 { get; set; }
        [DataMember(Order = 16, Name = "WBM_Misc3")]
        public string WBM_Misc3 { get; set; }
        [DataMember(Order = 17, Name = "WBM_Misc4")]
        public string WBM_Misc4 { get; set; }
        [DataMember(Order = 18, Name = "WBM_Misc5")]
        public string WBM_Misc5 { get; set; }
        [DataMember(Order = 19, Name = "WBM_Size")]
        public int WBM_Size { get; set; }
        [DataMember(Order = 20, Name = "WBM_Created_By")]
        public string WBM_Created_By { get; set; }
        [DataMember(Order = 21, Name = "WBM_Created_At")]
        public DateTime WBM_Created_At { get; set; }
        [DataMember(Order = 22, Name = "WBM_Updated_By")]
        public string WBM_Updated_By { get; set; }
        /// <summary>
        /// The property is WBM_updated_At in C#, and Name maps it to the element WBM_Updated_At.
        /// </summary>
        [DataMember(Order = 23, Name = "WBM_Updated_At")]
        public DateTime WBM_updated_At { get; set; }
    }
}
