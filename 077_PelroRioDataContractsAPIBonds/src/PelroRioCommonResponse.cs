/*
 * Base response holding a message and a process status as public fields. Without Order values they
 * serialize alphabetically, ResponseMessage first.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.APIBonds
{
    [DataContract()]
    public class PelroRioCommonResponse
    {
        [DataMember]
        public string ResponseMessage;

        [DataMember]
        public PelroRioProcessStatus Status;
    }
}
