/*
 * Defines the logout message as a WCF message contract rather than a data contract. Each property
 * becomes a body part inside a wrapper element, and the audit details are nested as a
 * PelroRioAuditRequest.
 */
using System.ServiceModel;

namespace PelroRio.DataContracts.LSS
{
    /// <summary>
    /// With EncryptAndSign, WCF rejects this contract at startup on any binding that cannot both
    /// sign and encrypt the message.
    /// </summary>
    [MessageContractAttribute(WrapperNamespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioLogoutRequest/", ProtectionLevel =  System.Net.Security.ProtectionLevel.EncryptAndSign)]
    public class PelroRioLogoutRequest
    {

        #region "Private Data Members"
        private string _UserID;
        private string _UserGroupID;
        private int _UserHomeEntityID;
        private string _UserSessionToken;
        /// <summary>
        /// This is held as a string, not a DateTime, so its format is whatever the sender writes;
        /// nothing here parses or checks it.
        /// </summary>
        private string _LoginSessionStartedDateTime;
        private PelroRioAuditRequest _AuditInfo;


        #endregion

        #region "Public Properties"
        [MessageBodyMemberAttribute]
        public string UserID { get => _UserID; set => _UserID = value; }
        [MessageBodyMemberAttribute]
        public string UserGroupID { get => _UserGroupID; set => _UserGroupID = value; }
        [MessageBodyMemberAttribute]
        public int UserHomeEntityID { get => _UserHomeEntityID; set => _UserHomeEntityID = value; }
        [MessageBodyMemberAttribute]
        public string UserSessionToken { get => _UserSessionToken; set => _UserSessionToken = value; }
        [MessageBodyMemberAttribute]
        public string LoginSessionStartedDateTime { get => _LoginSessionStartedDateTime; set => _LoginSessionStartedDateTime = value; }
        [MessageBodyMemberAttribute]
        public PelroRioAuditRequest AuditInfo { get => _AuditInfo; set => _AuditInfo = value; }


        #endregion

    }
}
