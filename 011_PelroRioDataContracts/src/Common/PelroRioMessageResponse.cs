using PelroRio.DataContracts.Enums.Com;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Common
{
    /// <summary>
    /// A response carrying only the process status and a message for the user.
    /// </summary>
    [DataContract]
    public class PelroRioMessageResponse
    {
        [DataMember]
        public PelroRioProcessStatus Status;

        [DataMember]
        public string ResponseMessage;
    }
}
