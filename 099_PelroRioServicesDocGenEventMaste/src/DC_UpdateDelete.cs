/*
 * Carries one item of a batch update or delete; delete reads only EventId, update uses all three.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.EventMaster
{
    [DataContract(Name = "DC_UpdateDelete")]
    public class DC_UpdateDelete
    {
        [DataMember(Order = 1)]
        public int EventId { get; set; }

        [DataMember(Order = 2)]
        public string EventName { get; set; }

        [DataMember(Order = 3)]
        public string EventCode { get; set; }
    }
}
