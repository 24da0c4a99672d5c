using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Setup.Workflow
{
    // Written after the wire form of this contract that 209's client of the setup workflow service holds
    // (209_PelroRioServicesRestAPISetupWork/src/SetupWorkflowService/ProcessMetaData.cs): 029's class of this name,
    // which carries the same members, is in 029's namespace on the wire, which that client does not read.
    [DataContract]
    public class ProcessMetaData
    {
        [DataMember]
        public long CS_ID { get; set; }
        [DataMember]
        public string CS_SPName { get; set; }
        [DataMember]
        public string No_Of_Tokens { get; set; }
        [DataMember]
        public long QM_ID { get; set; }
        [DataMember]
        public string QM_Name { get; set; }
        [DataMember]
        public string QM_ProcessQuery { get; set; }
        [DataMember]
        public string QM_Workflow_Type_ID { get; set; }
        [DataMember]
        public string WTM_Code { get; set; }
    }
}
