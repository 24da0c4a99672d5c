/*
 * Pairs a BCM_ID with its BCM_ActiveYN flag; an unset id serializes as 0 and an unset flag as
 * null.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Service.MPG_Master
{
    [DataContract]
    public class DC_MPGActiveYN_BWCM
    {
        [DataMember]
        public long BCM_ID
        { get; set; }

        [DataMember]
        public string BCM_ActiveYN
        { get; set; }
    }
}
