/*
 * Returns the outcome of a logon as a WCF message contract. It carries when the service answered,
 * which client machine asked, an authentication status and message, the user profile, a UI
 * response object and a session token. Each value sits in a private field exposed through a
 * [MessageBodyMember] property, and the contract computes nothing itself.
 */
using PelroRio.DataContracts.Enums.LSS;
using System;
using System.ServiceModel;

namespace PelroRio.DataContracts.LSS
{
    /// <summary>
    /// Uses the same protection level as the logon request, so WCF sends this response only over a
    /// binding able to sign and encrypt it.
    /// </summary>
    [MessageContract(ProtectionLevel = System.Net.Security.ProtectionLevel.EncryptAndSign, WrapperNamespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioLogonResponse/")]
    public class PelroRioLogonResponse
    {
        private DateTime _ResponseDateTime;
        /// <summary>
        /// The client IP and name are plain strings with no format check, and nothing here copies
        /// them from the request.
        /// </summary>
        private string _RequestedClientMachineIP;
        private string _RequestedClientMachineName;
        /// <summary>
        /// Status is independent of the other members: nothing here stops a failed status from
        /// travelling with a profile or token, so the status alone does not show which of them are
        /// filled.
        /// </summary>
        private PelroRioAuthenticationStatus _Status;
        private string _StatusMessage;
        private PelroRioUserProfile _LoginUserInfo;
        private PelroRioLoginUIResponse _UIResponse;
        private string _SessionToken;

        public PelroRioLogonResponse()
        {

        }

        /// <summary>
        /// No body member has an Order, so WCF writes them alphabetically: LoginUserInfo,
        /// RequestedClientMachineIP, RequestedClientMachineName, ResponseDateTime, SessionToken,
        /// Status, StatusMessage, UIResponse. Setting Order on some members changes this sequence.
        /// </summary>
        [MessageBodyMember]
        public DateTime ResponseDateTime
        {
            get
            {
                return _ResponseDateTime;
            }
            set
            {
                _ResponseDateTime = value;
            }
        }

        [MessageBodyMember]
        public string RequestedClientMachineIP
        {
            get
            {
                return _RequestedClientMachineIP;
            }
            set
            {
                _RequestedClientMachineIP = value;
            }
        }

        [MessageBodyMember]
        public string RequestedClientMachineName
        {
            get
            {
                return _RequestedClientMachineName;
            }
            set
            {
                _RequestedClientMachineName = value;
            }
        }

        [MessageBodyMember]
        public PelroRioAuthenticationStatus Status
        {
            get
            {
                return _Status;
            }
            set
            {
                _Status = value;
            }
        }

        [MessageBodyMember]
        public string StatusMessage
        {
            get
            {
                return _StatusMessage;
            }
            set
            {
                _StatusMessage = value;
            }
        }

        [MessageBodyMember]
        public PelroRioUserProfile LoginUserInfo
        {
            get
            {
                return _LoginUserInfo;
            }
            set
            {
                _LoginUserInfo = value;
            }
        }

        [MessageBodyMember]
        public PelroRioLoginUIResponse UIResponse
        {
            get
            {
                return _UIResponse;
            }
            set
            {
                _UIResponse = value;
            }
        }

        [MessageBodyMember]
        public string SessionToken
        {
            get
            {
                return _SessionToken;
            }
            set
            {
                _SessionToken = value;
            }
        }
    }
}
