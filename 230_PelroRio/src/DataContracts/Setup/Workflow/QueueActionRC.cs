using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Setup.Workflow
{
    // Written after the wire form of this contract that 209's client of the setup workflow service holds
    // (209_PelroRioServicesRestAPISetupWork/src/SetupWorkflowService/SetupWorkflow.V47.cs).
    [DataContract]
    public class QueueActionRC
    {
        [DataMember]
        public long QA_Display_Sequence { get; set; }
        [DataMember]
        public long QA_ID { get; set; }
        [DataMember]
        public long QA_QM_ID { get; set; }
        [DataMember]
        public long QA_RCA_ID { get; set; }
        [DataMember]
        public string QueueName { get; set; }
        [DataMember]
        public long RCA_ID { get; set; }
        [DataMember]
        public string RCA_Label { get; set; }
        [DataMember]
        public string WorkflowTypeTitle { get; set; }
    }
}
