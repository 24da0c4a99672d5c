using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Setup.Workflow
{
    // Written after the wire form of this contract that 209's client of the setup workflow service holds
    // (209_PelroRioServicesRestAPISetupWork/src/SetupWorkflowService/GL_Account_MasterDetail.cs).
    [DataContract]
    public class GL_Account_MasterDetail
    {
        [DataMember]
        public string AM_Account_No { get; set; }
        [DataMember]
        public long AM_ID { get; set; }
    }
}
