/*
 * Carries one pending change to a queue's settings: the members of QueueDetails except
 * QM_Exceptional_Queue_Type, plus QM_Action, QM_Checker_ID, the requester, and the verified,
 * rejected and deleted marks with who and when. No member sets an Order, so all are written
 * alphabetically by ordinal comparison, the order listed here.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Setup.Workflow
{
    // Written after the wire form of this contract that 209's client of the setup workflow service holds
    // (209_PelroRioServicesRestAPISetupWork/src/SetupWorkflowService/QueueDetails_Checker.cs).
    [DataContract]
    public class QueueDetails_Checker
    {
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public long ID { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string QM_Accept_Document_Changes { get; set; }
        /// <summary>
        /// QM_Action holds the requested kind of change as free text; the contract does not
        /// restrict its values.
        /// </summary>
        [DataMember]
        public string QM_Action { get; set; }
        [DataMember]
        public string QM_Auto_Docgen_YN { get; set; }
        [DataMember]
        public string QM_BACK_Button_Caption { get; set; }
        [DataMember]
        public string QM_Back_Button_Enabled_YN { get; set; }
        /// <summary>
        /// QM_Back_Fail_Queue, QM_Back_Success_Queue, Qm_success_queue and qm_fail_queue are
        /// strings here but long in QueueDetails, so moving a pending row into the live shape needs
        /// parsing, and a non-numeric value will not convert.
        /// </summary>
        [DataMember]
        public string QM_Back_Fail_Queue { get; set; }
        [DataMember]
        public string QM_Back_Query { get; set; }
        [DataMember]
        public string QM_Back_Success_Queue { get; set; }
        [DataMember]
        public long QM_Checker_ID { get; set; }
        [DataMember]
        public string QM_Default_Queue_Type { get; set; }
        /// <summary>
        /// The DeletedYN, RejectedYN and VerifiedYN members and their At and By companions are all
        /// strings; times arrive as text and nothing in the contract parses them.
        /// </summary>
        [DataMember]
        public string QM_DeletedYN { get; set; }
        [DataMember]
        public string QM_Deleted_At { get; set; }
        [DataMember]
        public string QM_Deleted_By { get; set; }
        [DataMember]
        public string QM_DisplayOnDashboard { get; set; }
        [DataMember]
        public string QM_Failure_Link_Label { get; set; }
        [DataMember]
        public long QM_ID { get; set; }
        [DataMember]
        public string QM_Name { get; set; }
        [DataMember]
        public string QM_Next_Button_Caption { get; set; }
        [DataMember]
        public string QM_Permission { get; set; }
        /// <summary>
        /// QM_Priority and Time_Min are strings here, where QueueDetails carries them as long and
        /// double.
        /// </summary>
        [DataMember]
        public string QM_Priority { get; set; }
        [DataMember]
        public string QM_ProcessQuery { get; set; }
        [DataMember]
        public string QM_Process_Button_Enabled_YN { get; set; }
        [DataMember]
        public string QM_Queue_Status { get; set; }
        [DataMember]
        public string QM_Read_Only_YN { get; set; }
        [DataMember]
        public string QM_RejectedYN { get; set; }
        [DataMember]
        public string QM_Rejected_At { get; set; }
        [DataMember]
        public string QM_Rejected_By { get; set; }
        [DataMember]
        public string QM_Requested_By { get; set; }
        [DataMember]
        public string QM_SPDataBase_Name { get; set; }
        [DataMember]
        public string QM_Screen_Caption { get; set; }
        [DataMember]
        public string QM_Select_Multiple_Tokens { get; set; }
        [DataMember]
        public string QM_Success_Link_Label { get; set; }
        [DataMember]
        public string QM_Updated_At { get; set; }
        [DataMember]
        public string QM_Updated_By { get; set; }
        [DataMember]
        public string QM_VerifiedYN { get; set; }
        [DataMember]
        public string QM_Verified_At { get; set; }
        [DataMember]
        public string QM_Verified_By { get; set; }
        /// <summary>
        /// QM_Workflow_Type_ID, Queue_Colour and Queue_Forecolor have the same long type as in
        /// QueueDetails and copy across unchanged.
        /// </summary>
        [DataMember]
        public long QM_Workflow_Type_ID { get; set; }
        [DataMember]
        public string Qm_AutoProcessYN { get; set; }
        [DataMember]
        public string Qm_GL_Account_No { get; set; }
        [DataMember]
        public string Qm_success_queue { get; set; }
        [DataMember]
        public long Queue_Colour { get; set; }
        [DataMember]
        public long Queue_Forecolor { get; set; }
        [DataMember]
        public string Time_Min { get; set; }
        [DataMember]
        public string WTM_Code { get; set; }
        [DataMember]
        public string qm_fail_queue { get; set; }
        [DataMember]
        public string qm_pendingYN { get; set; }
    }
}
