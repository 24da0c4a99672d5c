using PelroRio.DataContracts.Enums.Com;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Common
{
    /// <summary>
    /// Base response of the services: the process status and a message.
    /// </summary>
    [DataContract]
    public class PelroRioCommonResponse
    {
        [DataMember]
        public PelroRioProcessStatus Status;

        [DataMember]
        public string ResponseMessage;
    }
}
