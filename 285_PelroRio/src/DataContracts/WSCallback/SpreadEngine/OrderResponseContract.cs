/*
 * Data contract with a single LID string as its first serialized member.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.WSCallback.SpreadEngine
{
    [DataContract]
    public class OrderResponseContract
    {
        [DataMember(Order = 1)]
        public string LID { get; set; }

 
    }
}
