/*
 * Returns a party id with its key, status and type, all as text, in Order 1 to 4 on the wire.
 */
using System.Runtime.Serialization;
namespace PelroRio.Service.FXCommonFunction
{
    public class DC_PartyIDResponse
    {
        [DataMember(Order = 1)]
        public string Party_ID { get; set; }
        [DataMember(Order = 2)]
        public string Key { get; set; }
        [DataMember(Order = 3)]
        public string PartyStatus { get; set; }
        [DataMember(Order = 4)]
        public string PartyType { get; set; }
    }
}
