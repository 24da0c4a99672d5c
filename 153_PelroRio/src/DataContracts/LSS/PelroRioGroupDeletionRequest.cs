/*
 * Bundles the group to delete with the audit details of the request into one data contract, so
 * both travel together in a single serialized message. Both members are reference types with no
 * null check, so a sender can leave either one out and the receiver gets null.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioGroupDeletionRequest/")]
    public class PelroRioGroupDeletionRequest
    {
        private PelroRioGroupInfoDTO _GroupInfo;
        private PelroRioAuditRequest _AuditInfo;

        public PelroRioGroupDeletionRequest()
        {

        }

        [DataMember]
        public PelroRioGroupInfoDTO GroupInfo
        {
            get
            {
                return _GroupInfo;
            }
            set
            {
                _GroupInfo = value;
            }
        }

        [DataMember]
        public PelroRioAuditRequest AuditInfo
        {
            get
            {
                return _AuditInfo;
            }
            set
            {
                _AuditInfo = value;
            }
        }
    }
}
