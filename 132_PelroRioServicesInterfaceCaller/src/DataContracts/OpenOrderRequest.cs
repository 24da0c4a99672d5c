/*
 * Data contract for an open-order request: six string members and an integer entity id, all public
 * and serialized under their own names.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.InterfaceCaller.DataContracts
{
    [DataContract]
    public class OpenOrderRequest
    {
        [DataMember]
        public string productCode { get; set; }
        [DataMember]
        public string templateCode { get; set; }
        [DataMember]
        public string eventCode { get; set; }
        [DataMember]
        public string msgId { get; set; }
        [DataMember]
        public string msgContent { get; set; }
        [DataMember]
        public string loginId { get; set; }
        /// <summary>
        /// An int, so it reads 0 rather than null when unset.
        /// </summary>
        [DataMember]
        public int entityId { get; set; }
    }
}
