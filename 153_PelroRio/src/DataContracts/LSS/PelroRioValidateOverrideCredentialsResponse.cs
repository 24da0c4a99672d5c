/*
 * Returns the outcome of an override-credentials check: the validated user's ID, role, group and
 * home entity, whether the override is allowed, and a message for the caller.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioValidateOverrideCredentialsResponse/")]
    public class PelroRioValidateOverrideCredentialsResponse
    {
        private string _UserID;
        private string _UserRole;
        private string _UserGroupID;
        /// <summary>
        /// Int64 is the same type as long; it is 0 when the service leaves it unset.
        /// </summary>
        private Int64 _UserHomeEntityID;
        private string _UserHomeEntityName;
        /// <summary>
        /// Defaults to false, so a response built without setting this flag denies the override.
        /// </summary>
        private bool _OverrideAllowed;
        /// <summary>
        /// Null unless the service sets it; callers should not assume a message accompanies every
        /// result.
        /// </summary>
        private string _ResponseMessage;

        public PelroRioValidateOverrideCredentialsResponse() { }

        [DataMember]
        public string UserID { get { return _UserID; } set { _UserID = value; } }

        [DataMember]
        public string UserRole { get { return _UserRole; } set { _UserRole = value; } }

        [DataMember]
        public string UserGroupID { get { return _UserGroupID; } set { _UserGroupID = value; } }

        [DataMember]
        public Int64 UserHomeEntityID { get { return _UserHomeEntityID; } set { _UserHomeEntityID = value; } }

        [DataMember]
        public string UserHomeEntityName { get { return _UserHomeEntityName; } set { _UserHomeEntityName = value; } }

        [DataMember]
        public bool OverrideAllowed { get { return _OverrideAllowed; } set { _OverrideAllowed = value; } }

        [DataMember]
        public string ResponseMessage { get { return _ResponseMessage; } set { _ResponseMessage = value; } }
    }
}
