/*
 * Data contract for one queue row, carrying its ID and display name from QueueMaster.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.WorkflowDocMapping
{
    [DataContract]
   public class DC_FIllQueue
    {
        [DataMember]
        public long QM_ID { get; set; }

        [DataMember]
        public string QM_Name { get; set; }
    }
}
