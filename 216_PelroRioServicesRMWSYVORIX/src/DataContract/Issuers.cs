/*
 * Holds one issuer name string as a serializable data contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW_SYVORIX.DataContract
{
    [DataContract]
    public class Issuers
    {
        [DataMember]
        public string Issuer_Name { get; set; }
    }
}
