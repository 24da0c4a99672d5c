/*
 * Single-member contract carrying only an authentication type string, under its own namespace
 * apart from the full record.
 */
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace PelroRio.DataContracts.INTMAP.Setup
{
    [DataContract(Namespace = "http://PelroRio.com/Services/INTMAP/Setup/DistinctAuthenticationType")]
    public class DistinctAuthenticationTypeDTO
    {        
        [DataMember(Order = 1)]
        public string IAPD_Auth_Type { get; set; }
    
    }
}
