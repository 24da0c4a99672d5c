/*
 * Defines a message contract for validating a password for a group and user. The session's user
 * profile and security token travel alongside, and every property is a message body part.
 */
using System.ServiceModel;

namespace PelroRio.DataContracts.LSS
{
    /// <summary>
    /// Because the body carries PasswordToValidate and SessionSecurityToken, EncryptAndSign is set.
    /// WCF then refuses this contract on any binding that cannot both sign and encrypt.
    /// </summary>
    [MessageContractAttribute(WrapperNamespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioUserSecurityTextValidationRequest/", ProtectionLevel = System.Net.Security.ProtectionLevel.EncryptAndSign)]
    public class PelroRioUserSecurityTextValidationRequest
    {
        #region"Private Data Members"
        private string _GroupID;
        private string _UserID;
        private string _PasswordToValidate;
        /// <summary>
        /// The whole PelroRioUserProfile object is nested in the body, so that type must itself be
        /// serialisable by WCF for this message to be sent.
        /// </summary>
        private PelroRioUserProfile _SessionUserProfile;
        private string _SessionSecurityToken;
        #endregion

        #region"Public Properties"
        [MessageBodyMemberAttribute]
        public string GroupID { get => _GroupID; set => _GroupID = value; }
        [MessageBodyMemberAttribute]
        public string UserID { get => _UserID; set => _UserID = value; }
        [MessageBodyMemberAttribute]
        public string PasswordToValidate { get => _PasswordToValidate; set => _PasswordToValidate = value; }
        [MessageBodyMemberAttribute]
        public PelroRioUserProfile SessionUserProfile { get => _SessionUserProfile; set => _SessionUserProfile = value; }
        [MessageBodyMemberAttribute]
        public string SessionSecurityToken { get => _SessionSecurityToken; set => _SessionSecurityToken = value; }
        #endregion
    }
}
