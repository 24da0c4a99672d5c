/*
 * Serializable data contract answering a deal-lock request for one deal number, with a lock flag,
 * a success flag and a free-text description.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/09/MAR/2018/DealLockResponseDTO")]
    public class DealLockResponseDTO
    {
        [DataMember]
        public long Deal_No { get; set; }

        [DataMember]
        public bool DealLockYN { get; set; }

        [DataMember]
        public bool LockUnlockSuccessful { get; set; }

        [DataMember]
        public string LockDescription { get; set; }
    }
}
