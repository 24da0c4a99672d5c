/*
 * Carries one workflow-to-entity mapping row together with its pending-change marks: action,
 * checker id, requester, and who verified, rejected or deleted it and when.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Setup.Workflow
{
    // Written after the wire form of this contract that 209's client of the setup workflow service holds
    // (209_PelroRioServicesRestAPISetupWork/src/SetupWorkflowService/RestAPISetupWorkflow.cs).
    [DataContract]
    public class WorkflowEntityMapping
    {
        /// <summary>
        /// The twelve members without an Order are written first, alphabetically by ordinal
        /// comparison.
        /// </summary>
        [DataMember]
        public string WEM_Action { get; set; }
        [DataMember]
        public long WEM_Checker_id { get; set; }
        [DataMember]
        public string WEM_DeletedYN { get; set; }
        [DataMember]
        public string WEM_Deleted_At { get; set; }
        [DataMember]
        public string WEM_Deleted_By { get; set; }
        [DataMember]
        public string WEM_RejectedYN { get; set; }
        [DataMember]
        public string WEM_Rejected_At { get; set; }
        [DataMember]
        public string WEM_Rejected_By { get; set; }
        [DataMember]
        public string WEM_Requested_By { get; set; }
        [DataMember]
        public string WEM_VerifiedYN { get; set; }
        [DataMember]
        public string WEM_Verified_At { get; set; }
        [DataMember]
        public string WEM_Verified_By { get; set; }
        /// <summary>
        /// Orders 12 to 17 follow those twelve, so WEM_ID is the thirteenth element on the wire;
        /// adding another unordered member keeps the ordered ones last but shifts their positions.
        /// </summary>
        [DataMember(Order=12)]
        public int WEM_ID { get; set; }
        [DataMember(Order=13)]
        public long WEM_WTM_ID { get; set; }
        [DataMember(Order=14)]
        public string WTM_Title { get; set; }
        [DataMember(Order=15)]
        public long WEM_Entity_ID { get; set; }
        [DataMember(Order=16)]
        public string entity_name { get; set; }
        /// <summary>
        /// WEM_Display_Priority is an int here and a string in WorkflowEntityMapping_Checker.
        /// </summary>
        [DataMember(Order=17)]
        public int WEM_Display_Priority { get; set; }
    }
}
