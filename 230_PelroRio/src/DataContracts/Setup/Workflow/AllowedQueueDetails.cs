using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Setup.Workflow
{
    // Written after the wire form of this contract that 209's client of the setup workflow service holds
    // (209_PelroRioServicesRestAPISetupWork/src/SetupWorkflowService/AllowedQueueDetails.cs).
    [DataContract]
    public class AllowedQueueDetails
    {
        [DataMember]
        public long QCS_Allowed_Queue_ID { get; set; }
        [DataMember]
        public long QCS_ID { get; set; }
        [DataMember]
        public long QCS_Queue_ID { get; set; }
        [DataMember]
        public long QM_ID { get; set; }
        [DataMember]
        public string QM_Name { get; set; }
        [DataMember]
        public string WorkflowTypeTitle { get; set; }
    }
}
