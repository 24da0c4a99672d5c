using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Setup.Workflow
{
    // Written after the wire form of this contract that 209's client of the setup workflow service holds
    // (209_PelroRioServicesRestAPISetupWork/src/SetupWorkflowService/QueueUserGrp.cs).
    [DataContract]
    public class QueueUserGrp
    {
        [DataMember]
        public string NAME { get; set; }
        [DataMember]
        public string Product_Name { get; set; }
        [DataMember]
        public long QM_Name { get; set; }
        [DataMember]
        public string QUG_Group_ID { get; set; }
        [DataMember]
        public long QUG_ID { get; set; }
        [DataMember]
        public long QUG_Queue_ID { get; set; }
        [DataMember]
        public string Scheme_Name { get; set; }
        [DataMember]
        public string U_Id { get; set; }
        [DataMember]
        public string WTM_Code { get; set; }
    }
}
