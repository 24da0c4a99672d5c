/*
 * Answers a security text check with a password-change status enum and a message, sent as public
 * fields in a signed and encrypted WCF message contract. With no Order set, Message comes before
 * Status in the body.
 */
using PelroRio.DataContracts.Enums.LSS;
using System.ServiceModel;

namespace PelroRio.DataContracts.LSS
{
    [MessageContract(WrapperNamespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioUserSecurityTextValidationResponse/", ProtectionLevel = System.Net.Security.ProtectionLevel.EncryptAndSign)]
    public class PelroRioUserSecurityTextValidationResponse
    {
        [MessageBodyMember]
        public PelroRioPasswordChangeStatus Status;

        [MessageBodyMember]
        public string Message;
    }
}
