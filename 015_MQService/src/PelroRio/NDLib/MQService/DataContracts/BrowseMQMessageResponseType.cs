/*
 * Pairs a message identifier string with its text content, one entry of a browse result.
 */
using System.Runtime.Serialization;

namespace PelroRio.NDLib.MQService.DataContracts
{
    public class BrowseMQMessageResponseType
    {
        [DataMember]
        public string MessageId { get; set; }

        [DataMember]
        public string MessageContent { get; set; }

        public BrowseMQMessageResponseType()
        { }
    }
}
