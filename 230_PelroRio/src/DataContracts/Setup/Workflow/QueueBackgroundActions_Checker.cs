/*
 * Carries one pending row for a queue background action: the same identifiers as
 * QueueBackgroundActions plus the action, the requester, and the verified, rejected and deleted
 * marks with who and when. No member has an Order, so all are written alphabetically by ordinal
 * comparison, which is the order listed here.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Setup.Workflow
{
    // Written after the wire form of this contract that 209's client of the setup workflow service holds
    // (209_PelroRioServicesRestAPISetupWork/src/SetupWorkflowService/RestAPISetupWorkflow.cs).
    [DataContract]
    public class QueueBackgroundActions_Checker
    {
        [DataMember]
        public string QBA_Action { get; set; }
        [DataMember]
        public int QBA_Checker_ID { get; set; }
        [DataMember]
        public string QBA_DeletedYN { get; set; }
        [DataMember]
        public string QBA_Deleted_At { get; set; }
        [DataMember]
        public string QBA_Deleted_By { get; set; }
        /// <summary>
        /// QBA_Execution_Priority, QBA_QM_ID and QBA_WB_ID are strings here, while
        /// QueueBackgroundActions carries them as int and long, so copying a value between the two
        /// needs a conversion.
        /// </summary>
        [DataMember]
        public string QBA_Execution_Priority { get; set; }
        [DataMember]
        public string QBA_Execution_constraint { get; set; }
        [DataMember]
        public int QBA_ID { get; set; }
        [DataMember]
        public string QBA_QM_ID { get; set; }
        [DataMember]
        public string QBA_RejectedYN { get; set; }
        [DataMember]
        public string QBA_Rejected_At { get; set; }
        [DataMember]
        public string QBA_Rejected_By { get; set; }
        [DataMember]
        public string QBA_Requested_By { get; set; }
        [DataMember]
        public string QBA_VerifiedYN { get; set; }
        [DataMember]
        public string QBA_Verified_At { get; set; }
        [DataMember]
        public string QBA_Verified_By { get; set; }
        [DataMember]
        public string QBA_WB_ID { get; set; }
    }
}
