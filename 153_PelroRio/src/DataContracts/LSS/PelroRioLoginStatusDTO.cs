/*
 * Carries a status code and its description as two public fields. The DataMember names rename them
 * to Code and Description on the wire.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    [DataContractAttribute(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioLoginStatusDTO/")]
    public class PelroRioLoginStatusDTO
    {
        #region "Public Data"
        [DataMemberAttribute(Name = "Code")]
        public string StatusCode;
        [DataMemberAttribute(Name = "Description")]
        public string StatusDescription;
        #endregion
    }
}
