/*
 * Two shapes for field links: LinkInterface holds a field name alone, and InterfaceLinkData pairs
 * that name with its link string at Order 2.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class LinkInterface
    {
        [DataMember(Order=1)]
        public string Field_Name { get; set; }
    }

    [DataContract]
    public class InterfaceLinkData
    {
        [DataMember(Order=1)]
        public string Field_Name { get; set; }

        [DataMember(Order = 2)]
        public string InterFace_Link { get; set; }
    }
}
