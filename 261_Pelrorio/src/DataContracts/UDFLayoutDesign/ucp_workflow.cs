/*
 * Carries a workflow code, its numeric WTM_ID and a workflow type code as a data contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [DataContract]
    public class ucp_workflow
    {
        [DataMember]
        public string WTM_Code { get; set; }
        [DataMember]

        public long WTM_ID { get; set; }
        [DataMember]

        public string WB_Workflow_Type_Code { get; set; }
    }
}
