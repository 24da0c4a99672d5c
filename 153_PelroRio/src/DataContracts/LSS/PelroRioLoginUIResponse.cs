/*
 * Tells the login screen what to show after sign-in. It carries flags for a forced password
 * change, access by group ID, session-count and login-detail display, and password-expiry notice
 * with its message text. It also holds the current active session count and two optional flags,
 * for external ID management and multi-factor authentication, which are sent only when true.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioLoginUIResponse/")]
    public class PelroRioLoginUIResponse
    {
        private bool _ShowPasswordChangeScreen;
        private bool _AppAccessByGroupID;
        private bool _DisplaySessionCount;
        private bool _DisplayLoginDetails;
        private int _CurrentActiveSessionCount;
        private bool _NotifyPasswordExpirationToUser;
        private string _PasswordExpiryNotficationMessage;
        private bool _IDManagementUsingExternalID;
        private bool _NeedMultiFactorAuthentication;
        
        /// <summary>
        /// Sets two flags to false, which is already the bool default; the deserializer does not
        /// run this constructor either way.
        /// </summary>
        public PelroRioLoginUIResponse()
        {
            ShowPasswordChangeScreen = false;
            NotifyPasswordExpirationToUser = false;
        }
        [DataMember]
        public bool ShowPasswordChangeScreen { get { return _ShowPasswordChangeScreen; } set { _ShowPasswordChangeScreen = value; } }

        [DataMember]
        public bool AppAccessByGroupID { get { return _AppAccessByGroupID; } set { _AppAccessByGroupID = value; } }

        [DataMember]
        public bool DisplaySessionCount { get { return _DisplaySessionCount; } set { _DisplaySessionCount = value; } }

        [DataMember]
        public bool DisplayLoginDetails { get { return _DisplayLoginDetails; } set { _DisplayLoginDetails = value; } }

        [DataMember]
        public int CurrentActiveSessionCount { get { return _CurrentActiveSessionCount; } set { _CurrentActiveSessionCount = value; } }

        [DataMember]
        public bool NotifyPasswordExpirationToUser { get { return _NotifyPasswordExpirationToUser; } set { _NotifyPasswordExpirationToUser = value; } }

        /// <summary>
        /// The property name as it stands is the wire element name, so renaming it changes the
        /// contract. The value is null unless set.
        /// </summary>
        [DataMember]
        public string PasswordExpiryNotficationMessage { get { return _PasswordExpiryNotficationMessage; } set { _PasswordExpiryNotficationMessage = value; } }

        /// <summary>
        /// EmitDefaultValue=false leaves the element out when the value is false, so a reader must
        /// treat a missing element as false.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public bool IDManagementUsingExternalID { get { return _IDManagementUsingExternalID; } set { _IDManagementUsingExternalID = value; } }
        
        /// <summary>
        /// It is likewise sent only when true; a client that never sees the element should assume
        /// no multi-factor step.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public bool NeedMultiFactorAuthentication { get { return _NeedMultiFactorAuthentication; } set { _NeedMultiFactorAuthentication = value; } }
    }
}
