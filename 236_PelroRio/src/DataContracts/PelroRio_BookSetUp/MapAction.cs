/*
 * Map and unmap actions, marked EnumMember but with no DataContract attribute.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.PelroRio_BookSetUp
{
    public enum MapAction
    {
        [EnumMember]
        Map,
        [EnumMember]
        UnMap,
    }
}
