using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Setup.Workflow
{
    /// <summary>
    /// Data contract for user group ID
    /// </summary>
    [DataContract]
    public class UserGrpID
    {
        /// <summary>
        /// ID of the user group
        /// </summary>
        [DataMember]
        public string Group_ID { get; set; }
    }

    /// <summary>
    /// Data contract for queue master details
    /// </summary>
    [DataContract]
    public class QueueMDetail
    {
        /// <summary>
        /// Primary key of the queue
        /// </summary>
        [DataMember]
        public long ID { get; set; }

        /// <summary>
        /// Queue name
        /// </summary>
        [DataMember]
        public string Name { get; set; }
    }

    /// <summary>
    /// Data contract for tab details
    /// </summary>
    [DataContract]
    public class TabDetail
    {
        /// <summary>
        /// Whether the tab is selected
        /// </summary>
        [DataMember(Order = 1)]
        public bool Selected { get; set; }

        /// <summary>
        /// ID of the queue
        /// </summary>
        [DataMember(Order = 2)]
        public string ID { get; set; }

        /// <summary>
        /// Queue name
        /// </summary>
        [DataMember(Order = 3)]
        public string Name { get; set; }
    }

    /// <summary>
    /// Data contract for user group
    /// </summary>
    [DataContract]
    public class UserGroup
    {
        /// <summary>
        /// ID of the user or group
        /// </summary>
        [DataMember]
        public string U_Id { get; set; }

        /// <summary>
        /// Name of the user
        /// </summary>
        [DataMember]
        public string Name { get; set; }
    }

    /// <summary>
    /// Data contract for common data
    /// </summary>
    [DataContract]
    public class CommonData
    {
        /// <summary>
        /// Type of the data
        /// </summary>
        [DataMember]
        public string Data_Type { get; set; }

        /// <summary>
        /// Value of the data
        /// </summary>
        [DataMember]
        public string Data_Value { get; set; }
    }

    /// <summary>
    /// Data contract for BUG mapping
    /// </summary>
    [DataContract]
    public class BUGMap
    {
        /// <summary>
        /// ID of the workflow button
        /// </summary>
        [DataMember]
        public long BUG_Button_ID { get; set; }

        /// <summary>
        /// ID of the user group
        /// </summary>
        [DataMember]
        public string BUG_Group_ID { get; set; }
    }

    /// <summary>
    /// Data contract for button master details
    /// </summary>
    [DataContract]
    public class ButtonMasterDetail
    {
        /// <summary>
        /// Primary key of the workflow button
        /// </summary>
        [DataMember]
        public long WB_ID { get; set; }

        /// <summary>
        /// Caption for the button control
        /// </summary>
        [DataMember]
        public string WB_Caption { get; set; }

        /// <summary>
        /// The database procedure name that will be executed when the button is clicked
        /// </summary>
        [DataMember]
        public string WB_Process_SP_Name { get; set; }

        /// <summary>
        /// Queue ID to which the successfully processed item will be moved
        /// </summary>
        [DataMember]
        public long WB_Process_Success_Queue_ID { get; set; }

        /// <summary>
        /// Queue ID to which the unsuccessfully processed item will be moved
        /// </summary>
        [DataMember]
        public long WB_Process_Fail_Queue_ID { get; set; }

        /// <summary>
        /// Display order within the buttons
        /// </summary>
        [DataMember]
        public long WB_Display_Priority { get; set; }

        /// <summary>
        /// Records which is actively being used (Y/N)
        /// </summary>
        [DataMember]
        public string WB_Active_YN { get; set; }

        /// <summary>
        /// ID of the workflow type which uses this button
        /// </summary>
        [DataMember]
        public long WB_WorkFlow_Type_ID { get; set; }

        /// <summary>
        /// Created by (Login ID)
        /// </summary>
        [DataMember]
        public string WB_Created_By { get; set; }

        /// <summary>
        /// Time at which the record was created
        /// </summary>
        [DataMember]
        public string WB_Created_At { get; set; }

        /// <summary>
        /// Determines whether the button should be enabled or not (Y/N)
        /// </summary>
        [DataMember]
        public string WB_Enable_YN { get; set; }

        /// <summary>
        /// Determines whether the button should changes it's color or not (Y/N)
        /// </summary>
        [DataMember]
        public string WB_Color_YN { get; set; }

        /// <summary>
        /// Determines whether the button should be visible or not (Y/N)
        /// </summary>
        [DataMember]
        public string WB_Visible_YN { get; set; }

        /// <summary>
        /// Execution object subtype
        /// </summary>
        [DataMember]
        public string WB_execution_object_subtype { get; set; }

        /// <summary>
        /// Execution object type
        /// </summary>
        [DataMember]
        public string WB_execution_object_type { get; set; }

        /// <summary>
        /// Secondary execution object subtype
        /// </summary>
        [DataMember]
        public string WB_execution_object_subtype_sec { get; set; }

        /// <summary>
        /// Secondary execution object type
        /// </summary>
        [DataMember]
        public string WB_execution_object_type_sec { get; set; }

        /// <summary>
        /// Sub type
        /// </summary>
        [DataMember]
        public string WB_SubType { get; set; }

        /// <summary>
        /// Remark 1 field
        /// </summary>
        [DataMember]
        public string WB_Remark1 { get; set; }

        /// <summary>
        /// Remark 2 field
        /// </summary>
        [DataMember]
        public string WB_Remark2 { get; set; }

        /// <summary>
        /// Remark 3 field
        /// </summary>
        [DataMember]
        public string WB_Remark3 { get; set; }

        /// <summary>
        /// Determines whether the pop up should be displayed on process completion (Y/N)
        /// </summary>
        [DataMember]
        public string WB_Display_PopUp_YN { get; set; }

        /// <summary>
        /// Message value that should be displayed in the PopUp
        /// </summary>
        [DataMember]
        public string WB_PopUpMessage { get; set; }

        /// <summary>
        /// Miscellaneous field 1
        /// </summary>
        [DataMember]
        public string WB_Misc1 { get; set; }

        /// <summary>
        /// Miscellaneous field 2
        /// </summary>
        [DataMember]
        public string WB_Misc2 { get; set; }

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
        /// Remark 4 field
        /// </summary>
        [DataMember]
        public string WB_Remark4 { get; set; }

        /// <summary>
        /// Remark 5 field
        /// </summary>
        [DataMember]
        public string WB_Remark5 { get; set; }

        /// <summary>
        /// Checker ID
        /// </summary>
        [DataMember]
        public long WB_Checker_id { get; set; }

        /// <summary>
        /// Whether the record has been verified or not (N/Y)
        /// </summary>
        [DataMember]
        public string WB_Verified_YN { get; set; }

        /// <summary>
        /// Time at which the maker action was verified
        /// </summary>
        [DataMember]
        public string WB_Verified_At { get; set; }

        /// <summary>
        /// Name of the person who verified the maker action
        /// </summary>
        [DataMember]
        public string WB_Verified_By { get; set; }

        /// <summary>
        /// Whether the record has been rejected or not (N/Y)
        /// </summary>
        [DataMember]
        public string WB_Rejected_YN { get; set; }

        /// <summary>
        /// Time at which the maker action was rejected
        /// </summary>
        [DataMember]
        public string WB_Rejected_At { get; set; }

        /// <summary>
        /// Name of the person who rejected the maker action
        /// </summary>
        [DataMember]
        public string WB_Rejected_By { get; set; }

        /// <summary>
        /// Whether the record has been deleted or not (N/Y)
        /// </summary>
        [DataMember]
        public string WB_Deleted_YN { get; set; }

        /// <summary>
        /// Time at which the maker action was deleted
        /// </summary>
        [DataMember]
        public string WB_Deleted_At { get; set; }

        /// <summary>
        /// Name of the person who deleted the maker action
        /// </summary>
        [DataMember]
        public string WB_Deleted_By { get; set; }

        /// <summary>
        /// The login ID of the requestor
        /// </summary>
        [DataMember]
        public string WB_Requested_By { get; set; }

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
        /// Button code
        /// </summary>
        [DataMember]
        public string WB_Code { get; set; }
    }

    /// <summary>
    /// Data contract for button master detail checker
    /// </summary>
    [DataContract]
    public class ButtonMasterDetail_Checker
    {
        /// <summary>
        /// Primary key of the workflow button
        /// </summary>
        [DataMember]
        public string WB_ID { get; set; }

        /// <summary>
        /// Caption for the button control
        /// </summary>
        [DataMember]
        public string WB_Caption { get; set; }

        /// <summary>
        /// The database procedure name that will be executed when the button is clicked
        /// </summary>
        [DataMember]
        public string WB_Process_SP_Name { get; set; }

        /// <summary>
        /// Queue ID to which the successfully processed item will be moved
        /// </summary>
        [DataMember]
        public string WB_Process_Success_Queue_ID { get; set; }

        /// <summary>
        /// Queue name to which the successfully processed item will be moved
        /// </summary>
        [DataMember]
        public string QM_Name_Success { get; set; }

        /// <summary>
        /// Queue ID to which the unsuccessfully processed item will be moved
        /// </summary>
        [DataMember]
        public string WB_Process_Fail_Queue_ID { get; set; }

        /// <summary>
        /// Queue name to which the unsuccessfully processed item will be moved
        /// </summary>
        [DataMember]
        public string QM_Name_Fail { get; set; }

        /// <summary>
        /// Display order within the buttons
        /// </summary>
        [DataMember]
        public string WB_Display_Priority { get; set; }

        /// <summary>
        /// Records which is actively being used (Y/N)
        /// </summary>
        [DataMember]
        public string WB_Active_YN { get; set; }

        /// <summary>
        /// ID of the workflow type which uses this button
        /// </summary>
        [DataMember]
        public string WB_WorkFlow_Type_ID { get; set; }

        /// <summary>
        /// Created by (Login ID)
        /// </summary>
        [DataMember]
        public string WB_Created_By { get; set; }

        /// <summary>
        /// Time at which the record was created
        /// </summary>
        [DataMember]
        public string WB_Created_At { get; set; }

        /// <summary>
        /// Determines whether the button should be enabled or not (Y/N)
        /// </summary>
        [DataMember]
        public string WB_Enable_YN { get; set; }

        /// <summary>
        /// Determines whether the button should changes it's color or not (Y/N)
        /// </summary>
        [DataMember]
        public string WB_Color_YN { get; set; }

        /// <summary>
        /// Determines whether the button should be visible or not (Y/N)
        /// </summary>
        [DataMember]
        public string WB_Visible_YN { get; set; }

        /// <summary>
        /// Execution object subtype
        /// </summary>
        [DataMember]
        public string WB_execution_object_subtype { get; set; }

        /// <summary>
        /// Execution object type
        /// </summary>
        [DataMember]
        public string WB_execution_object_type { get; set; }

        /// <summary>
        /// Secondary execution object subtype
        /// </summary>
        [DataMember]
        public string WB_execution_object_subtype_sec { get; set; }

        /// <summary>
        /// Secondary execution object type
        /// </summary>
        [DataMember]
        public string WB_execution_object_type_sec { get; set; }

        /// <summary>
        /// Sub type
        /// </summary>
        [DataMember]
        public string WB_SubType { get; set; }

        /// <summary>
        /// Remark 1 field
        /// </summary>
        [DataMember]
        public string WB_Remark1 { get; set; }

        /// <summary>
        /// Remark 2 field
        /// </summary>
        [DataMember]
        public string WB_Remark2 { get; set; }

        /// <summary>
        /// Remark 3 field
        /// </summary>
        [DataMember]
        public string WB_Remark3 { get; set; }

        /// <summary>
        /// Determines whether the pop up should be displayed on process completion (Y/N)
        /// </summary>
        [DataMember]
        public string WB_Display_PopUp_YN { get; set; }

        /// <summary>
        /// Message value that should be displayed in the PopUp
        /// </summary>
        [DataMember]
        public string WB_PopUpMessage { get; set; }

        /// <summary>
        /// Miscellaneous field 1
        /// </summary>
        [DataMember]
        public string WB_Misc1 { get; set; }

        /// <summary>
        /// Miscellaneous field 2
        /// </summary>
        [DataMember]
        public string WB_Misc2 { get; set; }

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
        /// Remark 4 field
        /// </summary>
        [DataMember]
        public string WB_Remark4 { get; set; }

        /// <summary>
        /// Remark 5 field
        /// </summary>
        [DataMember]
        public string WB_Remark5 { get; set; }

        /// <summary>
        /// Checker ID
        /// </summary>
        [DataMember]
        public long WB_Checker_id { get; set; }

        /// <summary>
        /// Whether the record has been verified or not (N/Y)
        /// </summary>
        [DataMember]
        public string WB_Verified_YN { get; set; }

        /// <summary>
        /// Time at which the maker action was verified
        /// </summary>
        [DataMember]
        public string WB_Verified_At { get; set; }

        /// <summary>
        /// Name of the person who verified the maker action
        /// </summary>
        [DataMember]
        public string WB_Verified_By { get; set; }

        /// <summary>
        /// Whether the record has been rejected or not (N/Y)
        /// </summary>
        [DataMember]
        public string WB_Rejected_YN { get; set; }

        /// <summary>
        /// Time at which the maker action was rejected
        /// </summary>
        [DataMember]
        public string WB_Rejected_At { get; set; }

        /// <summary>
        /// Name of the person who rejected the maker action
        /// </summary>
        [DataMember]
        public string WB_Rejected_By { get; set; }

        /// <summary>
        /// Whether the record has been deleted or not (N/Y)
        /// </summary>
        [DataMember]
        public string WB_Deleted_YN { get; set; }

        /// <summary>
        /// Time at which the maker action was deleted
        /// </summary>
        [DataMember]
        public string WB_Deleted_At { get; set; }

        /// <summary>
        /// Name of the person who deleted the maker action
        /// </summary>
        [DataMember]
        public string WB_Deleted_By { get; set; }

        /// <summary>
        /// The login ID of the requestor
        /// </summary>
        [DataMember]
        public string WB_Requested_By { get; set; }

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
        /// Button code
        /// </summary>
        [DataMember]
        public string WB_Code { get; set; }
    }

    /// <summary>
    /// Data contract for requested by
    /// </summary>
    [DataContract]
    public class RequestedBy
    {
        /// <summary>
        /// The login ID of the requestor
        /// </summary>
        [DataMember]
        public string WB_Requested_By { get; set; }
    }

    /// <summary>
    /// Data contract for workflow type master
    /// </summary>
    [DataContract]
    public class WFTypeMaster
    {
        /// <summary>
        /// ID of the user group
        /// </summary>
        [DataMember]
        public string Group_ID { get; set; }

        /// <summary>
        /// Primary key of the workflow type
        /// </summary>
        [DataMember]
        public int WTM_ID { get; set; }

        /// <summary>
        /// Code of the workflow type
        /// </summary>
        [DataMember]
        public string WTM_Code { get; set; }

        /// <summary>
        /// Short title for a Workflow
        /// </summary>
        [DataMember]
        public string WTM_Title { get; set; }

        /// <summary>
        /// Name of the workflow type
        /// </summary>
        [DataMember]
        public string WTM_NAME { get; set; }

        /// <summary>
        /// Records which is actively being used (Y/N)
        /// </summary>
        [DataMember]
        public string WTM_ActiveYN { get; set; }

        /// <summary>
        /// The time at which the record was created
        /// </summary>
        [DataMember]
        public long WTM_Created_At { get; set; }

        /// <summary>
        /// The name of the person who created the record
        /// </summary>
        [DataMember]
        public string WTM_Created_By { get; set; }

        /// <summary>
        /// The time at which the record was last modified
        /// </summary>
        [DataMember]
        public string WTM_LastModified_At { get; set; }

        /// <summary>
        /// The name of the person who made the last modification to the record
        /// </summary>
        [DataMember]
        public string WTM_LastModified_By { get; set; }

        /// <summary>
        /// The entity this workflow applies to
        /// </summary>
        [DataMember]
        public string EntityID { get; set; }

        /// <summary>
        /// The super type of this workflow
        /// </summary>
        [DataMember]
        public string superType { get; set; }

        /// <summary>
        /// Whether the workflow should be shown in the dashboard (Y/N)
        /// </summary>
        [DataMember]
        public string ShowOnDashBoard { get; set; }

        /// <summary>
        /// Whether the workflow should show buttons as well (Y/N)
        /// </summary>
        [DataMember]
        public string ShowButtonsOnWorkflow { get; set; }

        /// <summary>
        /// Super type of the workflow
        /// </summary>
        [DataMember]
        public string WTM_Super_type { get; set; }

        /// <summary>
        /// Whether to show on dashboard (Y/N) - WTM specific
        /// </summary>
        [DataMember]
        public string WTM_ShowOnDashBoardYN { get; set; }

        /// <summary>
        /// Whether to show buttons on workflow (Y/N) - WTM specific
        /// </summary>
        [DataMember]
        public string WTM_ShowButtonsOnWFYN { get; set; }

        /// <summary>
        /// Display sequence number
        /// </summary>
        [DataMember]
        public int WTM_Display_seqence { get; set; }

        /// <summary>
        /// List of partner workflows
        /// </summary>
        [DataMember]
        public string WTM_Partner_Workflows { get; set; }

        /// <summary>
        /// Link to the page
        /// </summary>
        [DataMember]
        public string WTM_Page_Link { get; set; }

        /// <summary>
        /// Column specifier of the workflow
        /// </summary>
        [DataMember]
        public string WF_Column_Specifier { get; set; }

        /// <summary>
        /// WTM_Apply_Date_Filter
        /// </summary>
        [DataMember]
        public string WTM_Apply_Date_Filter { get; set; }

        /// <summary>
        /// Source stored procedure name
        /// </summary>
        [DataMember]
        public string WTM_SourceSP { get; set; }

        /// <summary>
        /// Stop push notification
        /// </summary>
        [DataMember]
        public string WTM_StopPushNotification { get; set; }
    }

    /// <summary>
    /// Workflow type master checker
    /// </summary>
    public class WFTypeMaster_Checker
    {
        /// <summary>
        /// ID of the user group
        /// </summary>
        [DataMember]
        public string Group_ID { get; set; }

        /// <summary>
        /// Primary key of the workflow type
        /// </summary>
        [DataMember]
        public int WTM_ID { get; set; }

        /// <summary>
        /// Code of the workflow type
        /// </summary>
        [DataMember]
        public string WTM_Code { get; set; }

        /// <summary>
        /// Short title for a Workflow
        /// </summary>
        [DataMember]
        public string WTM_Title { get; set; }

        /// <summary>
        /// Name of the workflow type
        /// </summary>
        [DataMember]
        public string WTM_NAME { get; set; }

        /// <summary>
        /// Records which is actively being used (Y/N)
        /// </summary>
        [DataMember]
        public string WTM_ActiveYN { get; set; }

        /// <summary>
        /// The time at which the record was created
        /// </summary>
        [DataMember]
        public long WTM_Created_At { get; set; }

        /// <summary>
        /// The name of the person who created the record
        /// </summary>
        [DataMember]
        public string WTM_Created_By { get; set; }

        /// <summary>
        /// The time at which the record was last modified
        /// </summary>
        [DataMember]
        public string WTM_LastModified_At { get; set; }

        /// <summary>
        /// The name of the person who made the last modification to the record
        /// </summary>
        [DataMember]
        public string WTM_LastModified_By { get; set; }

        /// <summary>
        /// The entity this workflow applies to
        /// </summary>
        [DataMember]
        public string EntityID { get; set; }

        /// <summary>
        /// The super type of this workflow
        /// </summary>
        [DataMember]
        public string superType { get; set; }

        /// <summary>
        /// Whether the workflow should be shown in the dashboard (Y/N)
        /// </summary>
        [DataMember]
        public string ShowOnDashBoard { get; set; }

        /// <summary>
        /// Whether the workflow should show buttons as well (Y/N)
        /// </summary>
        [DataMember]
        public string ShowButtonsOnWorkflow { get; set; }

        /// <summary>
        /// Super type of the workflow
        /// </summary>
        [DataMember]
        public string WTM_Super_type { get; set; }

        /// <summary>
        /// Whether to show on dashboard (Y/N) - WTM specific
        /// </summary>
        [DataMember]
        public string WTM_ShowOnDashBoardYN { get; set; }

        /// <summary>
        /// Whether to show buttons on workflow (Y/N) - WTM specific
        /// </summary>
        [DataMember]
        public string WTM_ShowButtonsOnWFYN { get; set; }

        /// <summary>
        /// Display sequence number
        /// </summary>
        [DataMember]
        public string WTM_Display_seqence { get; set; }

        /// <summary>
        /// List of partner workflows
        /// </summary>
        [DataMember]
        public string WTM_Partner_Workflows { get; set; }

        /// <summary>
        /// Link to the page
        /// </summary>
        [DataMember]
        public string WTM_Page_Link { get; set; }

        /// <summary>
        /// Column specifier of the workflow
        /// </summary>
        [DataMember]
        public string WF_Column_Specifier { get; set; }

        /// <summary>
        /// WTM_Apply_Date_Filter
        /// </summary>
        [DataMember]
        public string WTM_Apply_Date_Filter { get; set; }

        /// <summary>
        /// Whether the record has been verified or not (Y/N)
        /// </summary>
        [DataMember]
        public string WTM_VerifiedYN { get; set; }

        /// <summary>
        /// Whether the record has been rejected or not (Y/N)
        /// </summary>
        [DataMember]
        public string WTM_RejectedYN { get; set; }

        /// <summary>
        /// Whether the record has been deleted or not (Y/N)
        /// </summary>
        [DataMember]
        public string WTM_DeletedYN { get; set; }

        /// <summary>
        /// Time at which the maker action was verified
        /// </summary>
        [DataMember]
        public string WTM_Verified_At { get; set; }

        /// <summary>
        /// Name of the person who verified the maker action
        /// </summary>
        [DataMember]
        public string WTM_Verified_By { get; set; }

        /// <summary>
        /// Time at which the maker action was rejected
        /// </summary>
        [DataMember]
        public string WTM_Rejected_At { get; set; }

        /// <summary>
        /// Name of the person who rejected the maker action
        /// </summary>
        [DataMember]
        public string WTM_Rejected_By { get; set; }

        /// <summary>
        /// Time at which the maker action was deleted
        /// </summary>
        [DataMember]
        public string WTM_Deleted_At { get; set; }

        /// <summary>
        /// Name of the person who deleted the maker action
        /// </summary>
        [DataMember]
        public string WTM_Deleted_By { get; set; }

        /// <summary>
        /// Action (Create/Edit/Delete)
        /// </summary>
        [DataMember]
        public string WTM_Action { get; set; }

        /// <summary>
        /// Checker ID
        /// </summary>
        [DataMember]
        public int WTM_Checker_ID { get; set; }

        /// <summary>
        /// The login ID of the requestor
        /// </summary>
        [DataMember]
        public string WTM_Requested_By { get; set; }

        /// <summary>
        /// Source stored procedure name
        /// </summary>
        [DataMember]
        public string WTM_SourceSP { get; set; }
    }

    /// <summary>
    /// User group
    /// </summary>
    public class Usergrp
    {
        /// <summary>
        /// Users of the group
        /// </summary>
        [DataMember]
        public string Users { get; set; }
    }

    /// <summary>
    /// User person
    /// </summary>
    public class Userp
    {
        /// <summary>
        /// Name of the user
        /// </summary>
        [DataMember]
        public string Users { get; set; }
    }

    /// <summary>
    /// Data contract for workflow template mapping
    /// </summary>
    [DataContract]
    public class WFLTempMap
    {
        /// <summary>
        /// Primary key of the workflow template mapping
        /// </summary>
        [DataMember]
        public long WT_ID { get; set; }

        /// <summary>
        /// ID of the template
        /// </summary>
        [DataMember]
        public long WT_Template_ID { get; set; }

        /// <summary>
        /// Name of the template
        /// </summary>
        [DataMember]
        public string WT_Template_Name { get; set; }

        /// <summary>
        /// Name of the workflow used for the current mapping
        /// </summary>
        [DataMember]
        public string WT_Workflow_Name { get; set; }

        /// <summary>
        /// ID of the workflow type
        /// </summary>
        [DataMember]
        public long WT_Workflow_Type_ID { get; set; }

        /// <summary>
        /// Hedging type of the mapping
        /// </summary>
        [DataMember]
        public string WT_Hedging_Type { get; set; }

        /// <summary>
        /// The time at which the record was created
        /// </summary>
        [DataMember]
        public string WT_Created_At { get; set; }

        /// <summary>
        /// The name of the person who created the record
        /// </summary>
        [DataMember]
        public string WT_Created_By { get; set; }

        /// <summary>
        /// Checker ID
        /// </summary>
        [DataMember]
        public long WT_Checker_id { get; set; }

        /// <summary>
        /// Whether the record has been verified or not (N/Y)
        /// </summary>
        [DataMember]
        public string WT_Verified_YN { get; set; }

        /// <summary>
        /// Time at which the maker action was verified
        /// </summary>
        [DataMember]
        public string WT_Verified_At { get; set; }

        /// <summary>
        /// Name of the person who verified the maker action
        /// </summary>
        [DataMember]
        public string WT_Verified_By { get; set; }

        /// <summary>
        /// Whether the record has been rejected or not (N/Y)
        /// </summary>
        [DataMember]
        public string WT_Rejected_YN { get; set; }

        /// <summary>
        /// Time at which the maker action was rejected
        /// </summary>
        [DataMember]
        public string WT_Rejected_At { get; set; }

        /// <summary>
        /// Name of the person who rejected the maker action
        /// </summary>
        [DataMember]
        public string WT_Rejected_By { get; set; }

        /// <summary>
        /// Whether the record has been deleted or not (N/Y)
        /// </summary>
        [DataMember]
        public string WT_Deleted_YN { get; set; }

        /// <summary>
        /// Time at which the maker action was deleted
        /// </summary>
        [DataMember]
        public string WT_Deleted_At { get; set; }

        /// <summary>
        /// Name of the person who deleted the maker action
        /// </summary>
        [DataMember]
        public string WT_Deleted_By { get; set; }

        /// <summary>
        /// The login ID of the requestor
        /// </summary>
        [DataMember]
        public string WT_Requested_By { get; set; }

        /// <summary>
        /// Action (Create/Edit/Delete)
        /// </summary>
        [DataMember]
        public string WT_Action { get; set; }
    }

    /// <summary>
    /// Data contract for template detail
    /// </summary>
    [DataContract]
    public class TemplateDetail
    {
        /// <summary>
        /// ID of the template
        /// </summary>
        [DataMember]
        public long Template_id { get; set; }

        /// <summary>
        /// Name of the template
        /// </summary>
        [DataMember]
        public string Template_Name { get; set; }
    }

    /// <summary>
    /// Data contract for first access control
    /// </summary>
    [DataContract]
    public class FirstAccessControl
    {
        /// <summary>
        /// ID of the first access rule
        /// </summary>
        [DataMember]
        public string FAC_ID { get; set; }

        /// <summary>
        /// ID of the workflow type
        /// </summary>
        [DataMember]
        public string FAC_WTID { get; set; }

        /// <summary>
        /// Access type ID
        /// </summary>
        [DataMember]
        public string FAC_Access_Type_ID { get; set; }

        /// <summary>
        /// User group
        /// </summary>
        [DataMember]
        public string FAC_User_Group { get; set; }

        /// <summary>
        /// Created By
        /// </summary>
        [DataMember]
        public string FAC_CreatedBy { get; set; }

        /// <summary>
        /// Checker ID
        /// </summary>
        [DataMember]
        public long FAC_Checker_id { get; set; }

        /// <summary>
        /// Whether the record has been verified or not (N/Y)
        /// </summary>
        [DataMember]
        public string FAC_Verified_YN { get; set; }

        /// <summary>
        /// Whether the record has been rejected or not (N/Y)
        /// </summary>
        [DataMember]
        public string FAC_Rejected_YN { get; set; }

        /// <summary>
        /// Whether the record has been deleted or not (N/Y)
        /// </summary>
        [DataMember]
        public string FAC_Deleted_YN { get; set; }

        /// <summary>
        /// Action (Create/Edit/Delete)
        /// </summary>
        [DataMember]
        public string FAC_Action { get; set; }
    }
}
