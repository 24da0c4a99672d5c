/*
 * Data contract pairing an event code with its display name, both as strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_EventMaster
    {
        [DataMember]
        public string EventCode { get; set; }

        [DataMember]
        public string EventName { get; set; }
    }
}
