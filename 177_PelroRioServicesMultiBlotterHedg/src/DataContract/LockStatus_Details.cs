/*
 * Reports who holds a lock and since when. LockedAt becomes DateTime.MinValue if it is absent.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DataContract
{
    [DataContract]
    public class LockStatus_Details
    {
        [DataMember]
        public string LockedBy { get; set; }

        [DataMember]
        public DateTime LockedAt { get; set; }

    }
}
