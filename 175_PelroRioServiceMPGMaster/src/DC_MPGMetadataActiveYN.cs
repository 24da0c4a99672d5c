/*
 * Pairs a BlotterCode with an Active_YN flag; BlotterCode is a long here but a string in the
 * search-engine metadata.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Service.MPG_Master
{
    [DataContract]
    public class DC_MPGMetadataActiveYN
    {
        [DataMember]
        public long BlotterCode
        { get; set; }

        [DataMember]
        public string Active_YN
        { get; set; }
    }
}
