/*
 * Describes a request to move one external user in a group from a current login status to a
 * proposed one, with a reason. All five members are free-form strings. The type itself checks
 * nothing, so both statuses may be null, equal or any text.
 */
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.LSS
{

    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/28/JUL/2017/PelroRioUserLoginStatusUpdateRequest/")]
    public class PelroRioUserLoginStatusUpdateRequest
    {
        #region Class Variables as Backing variables
        private string _ExternalUserID;
        /// <summary>
        /// As in PelroRioGroupInfo.GroupID, the group id is a string; no numeric entity id is
        /// carried here.
        /// </summary>
        private string _PelroRioGroupID;
        private string _CurrentLoginStatus;
        private string _ProposedLoginStatus;
        private string _LoginStatusChangeReason;
        #endregion Class Variables as Backing variables

        #region Constructor
        public PelroRioUserLoginStatusUpdateRequest()
        {
            //* Default Constructor *//
        }
        #endregion Constructor

        #region Public Properties
        [DataMember()]
        public string ExternalUserID
        {
            get { return _ExternalUserID; }
            set { _ExternalUserID = value; }
        }

        [DataMember()]
        public string PelroRioGroupID
        {
            get { return _PelroRioGroupID; }
            set { _PelroRioGroupID = value; }
        }

        /// <summary>
        /// Both statuses go out as given. EmitDefaultValue stays true, so members left unset are
        /// still written, as nil, rather than omitted.
        /// </summary>
        [DataMember()]
        public string CurrentLoginStatus
        {
            get { return _CurrentLoginStatus; }
            set { _CurrentLoginStatus = value; }
        }

        [DataMember()]
        public string ProposedLoginStatus
        {
            get { return _ProposedLoginStatus; }
            set { _ProposedLoginStatus = value; }
        }

        [DataMember()]
        public string LoginStatusChangeReason
        {
            get { return _LoginStatusChangeReason; }
            set { _LoginStatusChangeReason = value; }
        }
        #endregion Public Properties
    }
}
