/*
 * Reports a pool status, two hedge status members and an expiry moment, all as strings, so the
 * expiry time is free text and no format is enforced here.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DataContract
{
    [DataContract]
    public class OrderPoolStatusDC
    {
        [DataMember]
        public string poolStatus { get; set; }

        [DataMember]
        public string manualHedgeStatus { get; set; }

        [DataMember]
        public string hedgeStatus { get; set; }

        [DataMember]
        public string PoolExpiryDateTime { get; set; }
    }
}
