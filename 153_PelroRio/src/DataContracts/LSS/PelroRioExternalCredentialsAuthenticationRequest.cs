/*
 * Sends externally supplied credentials for authentication as a WCF message contract, together
 * with the client machine's IP and name, the application type and the time of the request.
 * EncryptAndSign on the contract means the binding must encrypt and sign the body that holds the
 * password.
 */
using System;
using System.Security.Cryptography;
using System.ServiceModel;
using PelroRio.DataContracts.Enums.Com;
using System.Net.Security;

namespace PelroRio.DataContracts.LSS
{
    /// <summary>
    /// LSS Authenticate Request
    /// </summary>
    [MessageContract(WrapperNamespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioExternalCredentialsAuthenticationRequest/", ProtectionLevel = ProtectionLevel.EncryptAndSign)]
    public class PelroRioExternalCredentialsAuthenticationRequest
    {
        private string _UserID;
        /// <summary>
        /// The password travels as a body member, so it relies on the contract's EncryptAndSign
        /// protection while on the wire.
        /// </summary>
        private string _UserPassword;
        private string _UserDomainName;
        private PelroRioApplicationType _LSSApplicationType;
        /// <summary>
        /// IP and machine name are plain strings with no format checks in this class.
        /// </summary>
        private string _LSSClientMachineIP;
        private string _LSSClientMachineName;
        /// <summary>
        /// If the caller never sets this, it goes out as DateTime.MinValue; the serialized value
        /// carries the DateTime's Kind.
        /// </summary>
        private DateTime _AuthenticationRequestedAt;

        public PelroRioExternalCredentialsAuthenticationRequest() { }

        [MessageBodyMember]
        public string UserID { get { return _UserID; } set { _UserID = value; } }

        [MessageBodyMember]
        public string UserPassword { get { return _UserPassword; } set { _UserPassword = value; } }

        [MessageBodyMember]
        public string UserDomainName { get { return _UserDomainName; } set { _UserDomainName = value; } }

        [MessageBodyMember]
        public PelroRioApplicationType LSSApplicationType { get { return _LSSApplicationType; } set { _LSSApplicationType = value; } }

        [MessageBodyMember]
        public string LSSClientMachineIP { get { return _LSSClientMachineIP; } set { _LSSClientMachineIP = value; } }

        [MessageBodyMember]
        public string LSSClientMachineName { get { return _LSSClientMachineName; } set { _LSSClientMachineName = value; } }

        [MessageBodyMember]
        public DateTime AuthenticationRequestedAt { get { return _AuthenticationRequestedAt; } set { _AuthenticationRequestedAt = value; } }
    }
}
