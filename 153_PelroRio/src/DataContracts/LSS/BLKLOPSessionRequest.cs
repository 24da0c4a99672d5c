/*
 * Carries the session user and role for a session-start call as a WCF message contract. Because
 * the contract demands EncryptAndSign, WCF needs a binding that can both encrypt and sign the
 * body.
 */
using System.Security.Cryptography;
using System.ServiceModel;
using System.Net.Security;

namespace PelroRio.DataContracts.LSS
{
    /// <summary>
    /// Begin LOP Session Request
    /// </summary>
    [MessageContract(ProtectionLevel = ProtectionLevel.EncryptAndSign, WrapperNamespace = "http://PelroRio/DataContracts/LSS/22/JAN/2016/BLKLOPSessionRequest/")]
    public class BLKLOPSessionRequest
    {
        private string _SessionUserRole;
        private string _SessionUser;

        public BLKLOPSessionRequest() { }

        /// <summary>
        /// Both members are body parts rather than headers, so the body protection level covers
        /// them.
        /// </summary>
        [MessageBodyMember]
        public string SessionUserRole { get { return _SessionUserRole; } set { _SessionUserRole = value; } }

        [MessageBodyMember]
        public string SessionUser { get { return _SessionUser; } set { _SessionUser = value; } }
    }
}
