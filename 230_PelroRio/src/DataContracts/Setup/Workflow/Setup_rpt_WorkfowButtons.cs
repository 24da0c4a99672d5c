/*
 * Holds the full definition of a workflow button. This covers its caption, a processing stored
 * procedure with success and fail queue IDs, its workflow type, display priority and several Y/N
 * style display flags. It also has primary and secondary execution object types, remarks, spare
 * slots, pop-up settings, condition strings and audit fields. The workflow title comes first as
 * display text. Every member has an explicit name and order, so adding a field needs a new Order
 * value after 38 to keep earlier positions unchanged.
 */
#region using

using System;
using System.Runtime.Serialization;

#endregion

namespace PelroRio.DataContracts.Setup.Workflow
{
    [DataContract()]
    public class Setup_rpt_WorkfowButtons
    {
        [DataMember(Order = 1, Name = "WTM_Title")]
        public string WTM_Title { get; set; }
        [DataMember(Order = 2, Name = "WB_ID")]
        public int WB_ID { get; set; }
        [DataMember(Order = 3, Name = "WB_Caption")]
        public string WB_Caption { get; set; }
        /// <summary>
        /// The stored procedure name is only carried as text, and nothing in this contract runs or
        /// checks it.
        /// </summary>
        [DataMember(Order = 4, Name = "WB_Process_SP_Name")]
        public string WB_Process_SP_Name { get; set; }
        /// <summary>
        /// The success and fail queue IDs are strings here, while SetUp_Report_Queue_Button_Mapping
        /// holds its queue IDs as shorts, so moving a value between the two needs a parse.
        /// </summary>
        [DataMember(Order = 5, Name = "WB_Process_Success_Queue_ID")]
        public string WB_Process_Success_Queue_ID { get; set; }
        [DataMember(Order = 6, Name = "WB_Process_Fail_Queue_ID")]
        public string WB_Process_Fail_Queue_ID { get; set; }
        /// <summary>
        /// The active, enable, color, visible and pop-up flags are all plain strings, and the
        /// contract does not restrict their values.
        /// </summary>
        [DataMember(Order = 7, Name = "WB_Active_YN")]
        public string WB_Active_YN { get; set; }
        /// <summary>
        /// The workflow type is given both as an int ID and, at Order 9, as a text code.
        /// </summary>
        [DataMember(Order = 8, Name = "WB_Workflow_Type_ID")]
        public int WB_Workflow_Type_ID { get; set; }
        [DataMember(Order = 9, Name = "WB_Workflow_Type_Code")]
        public string WB_Workflow_Type_Code { get; set; }
        [DataMember(Order = 10, Name = "WB_Display_Priority")]
        public int WB_Display_Priority { get; set; }
        [DataMember(Order = 11, Name = "WB_Enable_YN")]
        public string WB_Enable_YN { get; set; }
        [DataMember(Order = 12, Name = "WB_Color_YN")]
        public string WB_Color_YN { get; set; }
        [DataMember(Order = 13, Name = "WB_Visible_YN")]
        public string WB_Visible_YN { get; set; }
        /// <summary>
        /// Primary and secondary execution object types each carry a type and a subtype string,
        /// four members in all.
        /// </summary>
        [DataMember(Order = 14, Name = "WB_execution_object_type")]
        public string WB_execution_object_type { get; set; }
        [DataMember(Order = 15, Name = "WB_execution_object_subtype")]
        public string WB_execution_object_subtype { get; set; }
        [DataMember(Order = 16, Name = "WB_execution_object_type_Sec")]
        public string WB_execution_object_type_Sec { get; set; }
        [DataMember(Order = 17, Name = "WB_execution_object_subtype_Sec ")]
        public string WB_execution_object_subtype_Sec { get; set; }
        [DataMember(Order = 18, Name = "WB_Subtype")]
        public string WB_Subtype { get; set; }
        /// <summary>
        /// Five remark strings and five spare strings follow, and none of them has a meaning in
        /// this contract.
        /// </summary>
        [DataMember(Order = 19, Name = "WB_Remark1 ")]
        public string WB_Remark1 { get; set; }
        [DataMember(Order = 20, Name = "WB_Remark2")]
        public string WB_Remark2 { get; set; }
        [DataMember(Order = 21, Name = "WB_Remark3")]
        public string WB_Remark3 { get; set; }
        [DataMember(Order = 22, Name = "WB_Remark4")]
        public string WB_Remark4 { get; set; }
        [DataMember(Order = 23, Name = "WB_Remark5")]
        public string WB_Remark5 { get; set; }
        [DataMember(Order = 24, Name = "WB_Misc1")]
        public string WB_Misc1 { get; set; }
        [DataMember(Order = 25, Name = "WB_Misc2")]
        public string WB_Misc2 { get; set; }
        [DataMember(Order = 26, Name = "WB_Misc3")]
        public string WB_Misc3 { get; set; }
        [DataMember(Order = 27, Name = "WB_Misc4")]
        public string WB_Misc4 { get; set; }
        [DataMember(Order = 28, Name = "WB_Misc5")]
        public string WB_Misc5 { get; set; }
        [DataMember(Order = 29, Name = "WB_Display_PopUp_YN")]
        public string WB_Display_PopUp_YN { get; set; }
        [DataMember(Order = 30, Name = "WB_PopUpMessage")]
        public string WB_PopUpMessage { get; set; }
        /// <summary>
        /// The condition, editable column list and UDF condition with its remark are opaque
        /// strings, and this contract parses none of them.
        /// </summary>
        [DataMember(Order = 31, Name = "WB_Condition")]
        public string WB_Condition { get; set; }
        [DataMember(Order = 32, Name = "WB_EditUCPColumns")]
        public string WB_EditUCPColumns { get; set; }
        [DataMember(Order = 33, Name = "WB_UDFCondition")]
        public string WB_UDFCondition { get; set; }
        [DataMember(Order = 34, Name = "WB_UDFConditionRemark")]
        public string WB_UDFConditionRemark { get; set; }
        /// <summary>
        /// The created and modified times are non-nullable DateTimes, so they read
        /// DateTime.MinValue when unset.
        /// </summary>
        [DataMember(Order = 35, Name = "WB_Created_At")]
        public DateTime WB_Created_At { get; set; }
        [DataMember(Order = 36, Name = "WB_Created_By")]
        public string WB_Created_By { get; set; }
        [DataMember(Order = 37, Name = "WB_Modified_At")]
        public DateTime WB_Modified_At { get; set; }
        [DataMember(Order = 38, Name = "WB_Modified_By")]
        public string WB_Modified_By { get; set; }
    }
}
