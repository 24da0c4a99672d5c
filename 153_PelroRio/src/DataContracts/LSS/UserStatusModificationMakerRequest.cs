/*
 * Holds a proposal made by one user to change another user's login status. It carries the proposed
 * action, reason, proposer, time, current and proposed status, and a byte-array stamp. Every value
 * passes unchanged through a [DataMember] property, so any check on these values, such as whether
 * the current status is still the stored one, happens in the code that reads them.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/UserStatusModificationMakerRequest/")]
    public class UserStatusModificationMakerRequest
    {
        /// <summary>
        /// If never set, the proposal ID serializes as 0, and nothing here tells that apart from a
        /// real ID.
        /// </summary>
        private long _ProposalID;
        private string _UserID;
        private string _UserGroupID;
        private string _ProposedAction;
        private string _StatusReason;
        private string _ProposedBy;
        /// <summary>
        /// ProposedOn is a string, not a DateTime, so its format is whatever the sender writes and
        /// it is not parsed here.
        /// </summary>
        private string _ProposedOn;
        /// <summary>
        /// The current and proposed statuses are free strings; nothing checks that they differ or
        /// belong to a fixed set.
        /// </summary>
        private string _CurrentLoginStatus;
        private string _ProposedLoginStatus;
        /// <summary>
        /// DataContractSerializer writes this byte array as base64 text. A null array is written as
        /// a nil element and read back as null, and an empty array stays empty.
        /// </summary>
        private byte[] _ProposalTimeStamp;

        public UserStatusModificationMakerRequest()
        {

        }

        [DataMember]
        public long ProposalID
        {
            get
            {
                return _ProposalID;
            }
            set
            {
                _ProposalID = value;
            }
        }

        [DataMember]
        public string UserID
        {
            get
            {
                return _UserID;
            }
            set
            {
                _UserID = value;
            }
        }

        [DataMember]
        public string UserGroupID
        {
            get
            {
                return _UserGroupID;
            }
            set
            {
                _UserGroupID = value;
            }
        }

        [DataMember]
        public string ProposedAction
        {
            get
            {
                return _ProposedAction;
            }
            set
            {
                _ProposedAction = value;
            }
        }

        [DataMember]
        public string StatusReason
        {
            get
            {
                return _StatusReason;
            }
            set
            {
                _StatusReason = value;
            }
        }

        [DataMember]
        public string ProposedBy
        {
            get
            {
                return _ProposedBy;
            }
            set
            {
                _ProposedBy = value;
            }
        }

        [DataMember]
        public string ProposedOn
        {
            get
            {
                return _ProposedOn;
            }
            set
            {
                _ProposedOn = value;
            }
        }

        [DataMember]
        public string CurrentLoginStatus
        {
            get
            {
                return _CurrentLoginStatus;
            }
            set
            {
                _CurrentLoginStatus = value;
            }
        }

        [DataMember]
        public string ProposedLoginStatus
        {
            get
            {
                return _ProposedLoginStatus;
            }
            set
            {
                _ProposedLoginStatus = value;
            }
        }

        [DataMember]
        public byte[] ProposalTimeStamp
        {
            // The getter returns the stored array itself, so a caller that edits its bytes also
            // changes this object's stamp.
            get
            {
                return _ProposalTimeStamp;
            }
            set
            {
                _ProposalTimeStamp = value;
            }
        }
    }
}
