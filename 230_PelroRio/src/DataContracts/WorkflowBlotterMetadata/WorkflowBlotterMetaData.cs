/*
 * Data contract of sixteen members, each with an explicit Order from 1 to 16 and a Name equal to
 * its property name. The fixed Name keeps the serialized element names stable if a property is
 * renamed, and the Order fixes the sequence DataContractSerializer writes and expects on reading.
 * Members such as WBM_Active_YN and WBM_UseForFilter are plain strings, so no allowed values are
 * enforced here.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.WorkflowBlotterMetadata
{
    [DataContract]
    public class WorkflowBlotterMetaData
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
        /// Sequence and size are ints here, unlike the string members of the checker contract, so
        /// an absent element leaves them at 0.
        /// </summary>
        [DataMember(Order = 7, Name = "WBM_Sequence")]
        public int  WBM_Sequence { get; set; }

        [DataMember(Order = 8, Name = "WBM_UseForFilter")]
        public string WBM_UseForFilter { get; set; }

        [DataMember(Order = 9, Name = "WBM_Size")]
        public int  WBM_Size { get; set; }

        [DataMember(Order = 10, Name = "WBM_Active_YN")]
        public string WBM_Active_YN { get; set; }

        [DataMember(Order = 11, Name = "WBM_Common_Data_field")]
        public string WBM_Common_Data_field { get; set; }
        
        [DataMember(Order = 12, Name = "WBM_Workflow_sub_type")]
        public string WBM_Workflow_sub_type { get; set; }
                
        [DataMember(Order = 13, Name = "WBM_Workflow_Css_Style")]
        public string WBM_Workflow_Css_Style { get; set; }

        [DataMember(Order = 14, Name = "WBM_Misc2")]
        public string WBM_Misc2 { get; set; }

        [DataMember(Order = 15, Name = "WBM_Misc3")]
        public string WBM_Misc3 { get; set; }
        /// <summary>
        /// The checker id is a long, the same type as member 16 of the checker contract.
        /// </summary>
        [DataMember(Order = 16, Name = "WBM_Checker_id")]
        public long WBM_Checker_id { get; set; }
    }
}
