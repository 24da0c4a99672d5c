/*
 * Carries a blotter's BCM_ID with its long name and code; the id is a long here, unlike the string
 * BCM_ID in PartnerMPG.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Service.MPG_Master
{
    [DataContract]
    public class DC_get_blottercode
    {
        [DataMember]
        public long BCM_ID
        { get; set; }
        [DataMember]
        public string BCM_long_name
        { get; set; }
        [DataMember]
        public string BCM_Code
        { get; set; }
    }
}
