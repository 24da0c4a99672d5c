/*
 * Data contract that pairs a display string with a value string, each serialized as its own
 * member.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DealCancellation
{
    [DataContract]
    public class DC_PenaltyApplicable
    {
        [DataMember]
        public string DisplayMember { get; set; }
        [DataMember]
        public string ValueMember { get; set; }
    }
}
