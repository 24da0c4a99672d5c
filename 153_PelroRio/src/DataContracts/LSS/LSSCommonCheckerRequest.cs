/*
 * Two data contracts for DataContractSerializer, each property reading and writing its own private
 * field with no checks. UserDeletionMakerRequest carries a proposal's ID, user, group, proposer
 * and timestamp bytes. LSSCommonCheckerRequest carries a ProposalID, a remark, the
 * ProposalTimeStamp bytes and a nested PelroRioAuditRequest.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    /// <summary>
    /// Every member is optional. Members serialize in ordinal order (ProposalID, ProposalTimeStamp,
    /// ProposedBy, ProposedOn, UserGroupID, UserID), and a missing ProposalID reads as 0.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/UserDeletionMakerRequest/")]
    public class UserDeletionMakerRequest
    {
        private long _ProposalID;
        [DataMember]
        public long ProposalID 
        {
            get { return this._ProposalID; }
            set { this._ProposalID = value; }
        }

        private string _UserID;
        [DataMember]
        public string UserID
        {
            get { return this._UserID; }
            set { this._UserID = value; }
        }

        private string _UserGroupID;
        [DataMember]
        public string UserGroupID
        {
            get { return this._UserGroupID; }
            set { this._UserGroupID = value; }
        }

        private string _ProposedBy;
        [DataMember]
        public string ProposedBy
        {
            get { return this._ProposedBy; }
            set { this._ProposedBy = value; }
        }

        private string _ProposedOn;
        /// <summary>
        /// A string, so no date format is enforced by the contract.
        /// </summary>
        [DataMember]
        public string ProposedOn
        {
            get { return this._ProposedOn; }
            set { this._ProposedOn = value; }
        }

        private byte[] _ProposalTimeStamp;
        [DataMember]
        public byte[] ProposalTimeStamp
        {
            get { return this._ProposalTimeStamp; }
            set { this._ProposalTimeStamp = value; }
        }
    }

    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/LSSCommonCheckerRequest/")]
    public class LSSCommonCheckerRequest
    {
        private long _ProposalID;
        [DataMember]
        public long ProposalID
        {
            get { return this._ProposalID; }
            set { this._ProposalID = value; }
        }

        private string _Remark;
        [DataMember]
        public string Remark
        {
            get { return this._Remark; }
            set { this._Remark = value; }
        }
        
        private byte[] _ProposalTimeStamp;
        /// <summary>
        /// Passed through as base64 text. The property stores and returns the caller's array
        /// without copying it.
        /// </summary>
        [DataMember]
        public byte[] ProposalTimeStamp
        {
            get { return this._ProposalTimeStamp; }
            set { this._ProposalTimeStamp = value; }
        }

        private PelroRioAuditRequest _AuditInfo;
        /// <summary>
        /// A nested contract that is not required, so it can be null after deserialization.
        /// </summary>
        [DataMember]
        public PelroRioAuditRequest AuditInfo
        {
            get { return this._AuditInfo; }
            set { this._AuditInfo = value; }
        }
    }
}
