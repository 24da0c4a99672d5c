/*
 * Data contract for one active workflow type: its numeric ID and code from Workflow_Type_Master.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.WorkflowDocMapping
{
    [DataContract]
    public class dcWorkflowType
    {
        [DataMember]
        public long WTM_ID { get; set; }

        [DataMember]
        public string WTM_Code { get; set; }
    }
}
