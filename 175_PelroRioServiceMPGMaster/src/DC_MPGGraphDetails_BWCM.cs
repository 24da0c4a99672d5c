/*
 * Groups one record's graph settings as strings: a BCM_GraphYN flag, two X-axis values, one Y-axis
 * value and a graph type. With no Order set, they serialize alphabetically by name.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Service.MPG_Master
{
    [DataContract]
    public class DC_MPGGraphDetails_BWCM
    {
        [DataMember]
        public string BCM_GraphYN
        { get; set; }

        [DataMember]
        public string BCM_XAxis1
        { get; set; }

        [DataMember]
        public string BCM_XAxis2
        { get; set; }

        [DataMember]
        public string  BCM_YAxis
        { get; set; }

        [DataMember]
        public string BCM_GraphType
        { get; set; }
    }
}
