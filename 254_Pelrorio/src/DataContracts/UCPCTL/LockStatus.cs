/*
 * Records a lock on an object: the object's type and code, when, by whom and from which address it
 * was locked, the lock type, and three spare strings.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class LockStatus
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string ObjectType { get; set; }

        [DataMember]
        public string ObjectCode { get; set; }

        /// <summary>
        /// If never set, this stays DateTime.MinValue and is serialized as that value.
        /// </summary>
        [DataMember]
        public DateTime LockedAt { get; set; }

        [DataMember]
        public string LockedBy { get; set; }

        [DataMember]
        public string LockedIP { get; set; }

        [DataMember]
        public string LockedType { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public string Misc2 { get; set; }

        [DataMember]
        public string Misc3 { get; set; }
    }
}
