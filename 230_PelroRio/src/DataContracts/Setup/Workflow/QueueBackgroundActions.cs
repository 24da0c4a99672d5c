using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Setup.Workflow
{
    // Written after the wire form of this contract that 209's client of the setup workflow service holds
    // (209_PelroRioServicesRestAPISetupWork/src/SetupWorkflowService/RestAPISetupWorkflow.cs).
    [DataContract]
    public class QueueBackgroundActions
    {
        [DataMember]
        public int QBA_ID { get; set; }
        [DataMember]
        public long QBA_QM_ID { get; set; }
        [DataMember]
        public long QBA_WB_ID { get; set; }
        [DataMember(Order=3)]
        public int QBA_Execution_Priority { get; set; }
        [DataMember(Order=4)]
        public string QBA_Execution_constraint { get; set; }
    }
}
