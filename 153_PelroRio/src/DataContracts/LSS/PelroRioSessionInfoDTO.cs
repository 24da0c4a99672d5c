/*
 * Carries one user's session record as a data contract. It holds the group, user and external user
 * identities, the application code and client IP, and the login and logout times of both this
 * session and the previous one.
 */
using System;
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.LSS
{
    [DataContractAttribute(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioSessionInfoDTO/")]
    public class PelroRioSessionInfoDTO
    {
        #region "Private Data Members"
        private string _GroupId;
        private string _UserId;
        private string _ExternalUserID;
        /// <summary>
        /// None of the four DateTime fields is nullable. An unset time is therefore serialised as
        /// DateTime.MinValue rather than left out, and a reader has to compare against that value
        /// to detect it.
        /// </summary>
        private DateTime _LoginTime;
        private DateTime _LogoutTime;
        private string _AppCode;
        private string _SessionIP;
        private DateTime _PreviousLoginTime;
        private DateTime _PreviousLogoutTime;
        #endregion

        #region "Public Properties"
        /// <summary>
        /// With no Order set, the serialiser writes members alphabetically, starting with AppCode
        /// and ExternalUserID, not in declaration order.
        /// </summary>
        [DataMemberAttribute]
        public string GroupId { get => _GroupId; set => _GroupId = value; }
        [DataMemberAttribute]
        public string UserId { get => _UserId; set => _UserId = value; }
        [DataMemberAttribute]
        public string ExternalUserID { get => _ExternalUserID; set => _ExternalUserID = value; }
        [DataMemberAttribute]
        public DateTime LoginTime { get => _LoginTime; set => _LoginTime = value; }
        [DataMemberAttribute]
        public DateTime LogoutTime { get => _LogoutTime; set => _LogoutTime = value; }
        [DataMemberAttribute]
        public string AppCode { get => _AppCode; set => _AppCode = value; }
        [DataMemberAttribute]
        public string SessionIP { get => _SessionIP; set => _SessionIP = value; }
        [DataMemberAttribute]
        public DateTime PreviousLoginTime { get => _PreviousLoginTime; set => _PreviousLoginTime = value; }
        [DataMemberAttribute]
        public DateTime PreviousLogoutTime { get => _PreviousLogoutTime; set => _PreviousLogoutTime = value; }
        #endregion
    }
}
