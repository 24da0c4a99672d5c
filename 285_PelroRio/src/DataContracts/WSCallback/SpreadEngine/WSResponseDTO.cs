/*
 * Data contracts for callback traffic. WSResponseDTO names the target login IDs plus a message
 * type and content. WSClientResponseDTO carries only the type and content, and it is the object
 * serialized to JSON for each client.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.WSCallback.SpreadEngine
{
    [DataContract]
    public class WSResponseDTO
    {
        [DataMember(Order=1)]
        public string[] LoginID { get; set; }
        [DataMember(Order = 2)]
        public string MesssageType { get; set; }
        [DataMember(Order = 3)]
        public string MessageContent { get; set; }
    }

    [DataContract]
    public class WSClientResponseDTO
    {
        [DataMember(Order = 1)]
        public string MesssageType { get; set; }
        [DataMember(Order = 2)]
        public string MessageContent { get; set; }
    }
}
