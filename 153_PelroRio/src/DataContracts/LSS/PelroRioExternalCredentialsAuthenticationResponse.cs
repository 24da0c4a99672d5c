/*
 * Returns the result of an external-credentials authentication: a success flag, a message and the
 * mapped group information. It is a message contract with EncryptAndSign protection.
 */
using System.Security.Cryptography;
using System.ServiceModel;
using System.Net.Security;

namespace PelroRio.DataContracts.LSS
{
    /// <summary>
    /// LSS Authenticate Response
    /// </summary>
    [MessageContract(WrapperNamespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioExternalCredentialsAuthenticationResponse/", ProtectionLevel = ProtectionLevel.EncryptAndSign)]
    public class PelroRioExternalCredentialsAuthenticationResponse
    {
        /// <summary>
        /// Defaults to false, so a response built without setting it reports a failed
        /// authentication.
        /// </summary>
        private bool _Authenticated;
        private string _AuthenticationResponseMessage;
        /// <summary>
        /// Stays null unless the service sets it, so readers must handle a missing group mapping.
        /// </summary>
        private PelroRioMappedLoginGroupInfo _MappedPelroRioUserGroups;

        public PelroRioExternalCredentialsAuthenticationResponse() { }

        [MessageBodyMember]
        public bool Authenticated { get { return _Authenticated; } set { _Authenticated = value; } }

        [MessageBodyMember]
        public string AuthenticationResponseMessage { get { return _AuthenticationResponseMessage; } set { _AuthenticationResponseMessage = value; } }

        [MessageBodyMember]
        public PelroRioMappedLoginGroupInfo MappedPelroRioUserGroups { get { return _MappedPelroRioUserGroups; } set { _MappedPelroRioUserGroups = value; } }
    }
}
