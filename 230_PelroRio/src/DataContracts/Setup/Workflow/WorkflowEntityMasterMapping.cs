using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Setup.Workflow
{
    // Written after the wire form of this contract that 209's client of the setup workflow service holds
    // (209_PelroRioServicesRestAPISetupWork/src/SetupWorkflowService/Reference.cs).
    [DataContract]
    public class WorkflowEntityMasterMapping
    {
        [DataMember]
        public int entity_id { get; set; }
        [DataMember]
        public string entity_name { get; set; }
    }
}
