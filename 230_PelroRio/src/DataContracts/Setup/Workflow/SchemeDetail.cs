using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Setup.Workflow
{
    // Written after the wire form of this contract that 209's client of the setup workflow service holds
    // (209_PelroRioServicesRestAPISetupWork/src/SetupWorkflowService/SchemeDetail.cs).
    [DataContract]
    public class SchemeDetail
    {
        [DataMember]
        public long Scheme_Code { get; set; }
        [DataMember]
        public string Scheme_Name { get; set; }
    }
}
