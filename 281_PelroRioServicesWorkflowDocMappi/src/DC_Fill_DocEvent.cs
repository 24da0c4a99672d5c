/*
 * Data contract for one Event_Master row: the event's numeric ID and its name.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.WorkflowDocMapping
{
    [DataContract]
    public class DC_Fill_DocEvent
    {
        [DataMember]
        public long Event_Id { get; set; }

        [DataMember]
        public string Event_Name { get; set; }
    }
}
