/*
 * Serializable data contract for a deal-lock request, naming the deal, who locks it and when, and
 * the lock type and action; each property is a data member, so it is sent over the wire.
 */
using PelroRio.DataContracts.FXCash.Enums;
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/09/MAR/2018/DealLockRequestDTO")]
    public class DealLockRequestDTO
    {
        [DataMember]
        public long Deal_No { get; set; }
        [DataMember]
        public string Deal_Lock_By { get; set; }
        /// <summary>
        /// Nullable, so a request may leave the lock time unset.
        /// </summary>
        [DataMember]
        public DateTime? Deal_Lock_At { get; set; }

        [DataMember]
        public FinTELREREXEntryMode LockType { get; set; }

        [DataMember]
        public DealLockAction LockAction { get; set; }
    }
}
