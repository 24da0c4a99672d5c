/*
 * Error payload serialized as a data contract named Webexception, with StatusDiscription written
 * under the name Error after Message.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DCIAPI
{
    [DataContract(Name = "Webexception")]
    public class PelroRioWebException
    {
        [DataMember(Order = 0, Name = "Message")]
        public string Message { get; set; }

        [DataMember(Order = 1, Name = "Error")]
        public string StatusDiscription { get; set; }
    }
}
