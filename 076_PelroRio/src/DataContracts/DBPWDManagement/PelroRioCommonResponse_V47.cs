/*
 * Defines the reply the password-update service sends back, a status and a message, both
 * serialized as WCF data contract members.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DBPWDManagement
{
  [DataContract(Namespace = "http://PelroRio/DataContracts/DBPWDManagement/22/March/2016/PelroRioCommonResponse/")]
    public class PelroRioCommonResponse
    {
        [DataMember]
        public PelroRioProcessStatus Status;
        [DataMember]
        public string ResponseMessage;
    }

    /// <summary>
    /// Values are 1, 2 and 4; the service below sets only Succeed or Failed.
    /// </summary>
    public enum PelroRioProcessStatus
    {
        [EnumMember]
        Succeed = 1,
        [EnumMember]
        Failed = 2,
        [EnumMember]
        None = 4,
    }
}
