/*
 * Defines two contracts: LinkInterface carries only a field name, and InterfaceLinkData adds the
 * link text; both put Field_Name at order 1, so their first member is written the same way.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Web;

namespace PelroRio.DataContracts.UCPCTLREST
{
    [DataContract]
    public class LinkInterface
    {
        [DataMember(Order = 1)]
        public string Field_Name { get; set; }
    }
    [DataContract]
    public class InterfaceLinkData
    {
        [DataMember(Order = 1)]
        public string Field_Name { get; set; }
        [DataMember(Order = 2)]
        public string InterFace_Link { get; set; }

    }
}
