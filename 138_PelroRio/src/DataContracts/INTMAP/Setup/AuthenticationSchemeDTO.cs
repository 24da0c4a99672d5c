/*
 * Serializable contract pairing a long identifier with a name, written in the Order given on each
 * member.
 */
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace PelroRio.DataContracts.INTMAP.Setup
{
    [DataContract(Namespace = "http://PelroRio.com/Services/INTMAP/Setup/AuthenticationScheme")]
    public class AuthenticationSchemeDTO
    {
        [DataMember(Order = 1)]
        public long IAPD_ID { get; set; }

        [DataMember(Order = 2)]
        public string IAPD_Name { get; set; }
    }
}
