using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Setup.Workflow
{
    /// <summary>
    /// Data contract for workflow button master
    /// </summary>
    [DataContract]
    public class ButtonMaster
    {
        /// <summary>
        /// Button ID
        /// </summary>
        [DataMember]
        public string WFBID { get; set; }

        /// <summary>
        /// Caption for the button control
        /// </summary>
        [DataMember]
        public string WBCaption { get; set; }

        /// <summary>
        /// The database procedure name that will be executed when the button is clicked
        /// </summary>
        [DataMember]
        public string WBProcess_SP_Name { get; set; }

        /// <summary>
        /// Queue ID to which the successfully processed item will be moved
        /// </summary>
        [DataMember]
        public string WBProcess_Success_Queue_ID { get; set; }

        /// <summary>
        /// Queue ID to which the unsuccessfully processed item will be moved
        /// </summary>
        [DataMember]
        public string WBProcess_Fail_Queue_ID { get; set; }

        /// <summary>
        /// Display order within the buttons
        /// </summary>
        [DataMember]
        public string WBDisplay_Priority { get; set; }

        /// <summary>
        /// Records which is actively being used (Y/N)
        /// </summary>
        [DataMember]
        public string WBActive_YN { get; set; }

        /// <summary>
        /// ID of the workflow type which uses this button
        /// </summary>
        [DataMember]
        public string WBWorkFlowTypeID { get; set; }

        /// <summary>
        /// Code of the workflow type which uses this button
        /// </summary>
        [DataMember]
        public string WBWorkFlowTypeCode { get; set; }

        /// <summary>
        /// Determines whether the button should be enabled or not (Y/N)
        /// </summary>
        [DataMember]
        public string WFBEnableYN { get; set; }

        /// <summary>
        /// Determines whether the button should be visible or not (Y/N)
        /// </summary>
        [DataMember]
        public string WFBVisibleYN { get; set; }

        /// <summary>
        /// Execution object type
        /// </summary>
        [DataMember]
        public string ExecutionObjecType { get; set; }

        /// <summary>
        /// Execution object subtype
        /// </summary>
        [DataMember]
        public string ExecutionObjectSubtype { get; set; }

        /// <summary>
        /// Secondary execution object type
        /// </summary>
        [DataMember]
        public string SecondaryExecutionType { get; set; }

        /// <summary>
        /// Secondary execution object code
        /// </summary>
        [DataMember]
        public string SecondaryExecutionCode { get; set; }

        /// <summary>
        /// Sub type
        /// </summary>
        [DataMember]
        public string SubType { get; set; }

        /// <summary>
        /// Remark 1 field
        /// </summary>
        [DataMember]
        public string Remark1 { get; set; }

        /// <summary>
        /// Remark 2 field
        /// </summary>
        [DataMember]
        public string Remark2 { get; set; }

        /// <summary>
        /// Remark 3 field
        /// </summary>
        [DataMember]
        public string Remark3 { get; set; }

        /// <summary>
        /// Color of the button
        /// </summary>
        [DataMember]
        public string WFBColor { get; set; }

        /// <summary>
        /// Determines whether the pop up should be displayed at process completion (Y/N)
        /// </summary>
        [DataMember]
        public string WFBDisPopUpYN { get; set; }

        /// <summary>
        /// Message value that should be displayed in the PopUp
        /// </summary>
        [DataMember]
        public string WFBDisPopUpMsg { get; set; }

        /// <summary>
        /// Miscellaneous field 2
        /// </summary>
        [DataMember]
        public string WB_Misc2 { get; set; }

        /// <summary>
        /// Checker ID
        /// </summary>
        [DataMember]
        public string WB_Checker_id { get; set; }

        /// <summary>
        /// Whether the record has been verified or not (N/Y)
        /// </summary>
        [DataMember]
        public string WB_Verified_YN { get; set; }

        /// <summary>
        /// Whether the record has been rejected or not (N/Y)
        /// </summary>
        [DataMember]
        public string WB_Rejected_YN { get; set; }

        /// <summary>
        /// Whether the record has been deleted or not (N/Y)
        /// </summary>
        [DataMember]
        public string WB_Deleted_YN { get; set; }

        /// <summary>
        /// Action (Create/Edit/Delete)
        /// </summary>
        [DataMember]
        public string WB_Action { get; set; }

        /// <summary>
        /// UDF Condition
        /// </summary>
        [DataMember]
        public string WB_UDFCondition { get; set; }

        /// <summary>
        /// UDF Condition Remark
        /// </summary>
        [DataMember]
        public string WB_UDFConditionRemark { get; set; }

        /// <summary>
        /// Condition
        /// </summary>
        [DataMember]
        public string WB_Condition { get; set; }

        /// <summary>
        /// Edit UCP Columns
        /// </summary>
        [DataMember]
        public string WB_EditUCPColumns { get; set; }

        /// <summary>
        /// Miscellaneous field 1
        /// </summary>
        [DataMember]
        public string WB_Misc1 { get; set; }

        /// <summary>
        /// Miscellaneous field 3
        /// </summary>
        [DataMember]
        public string WB_Misc3 { get; set; }

        /// <summary>
        /// Miscellaneous field 4
        /// </summary>
        [DataMember]
        public string WB_Misc4 { get; set; }

        /// <summary>
        /// Miscellaneous field 5
        /// </summary>
        [DataMember]
        public string WB_Misc5 { get; set; }

        /// <summary>
        /// Button code
        /// </summary>
        [DataMember]
        public string WB_Code { get; set; }
    }
}
