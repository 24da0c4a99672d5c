/*
 * Wraps a single user identifier string, U_ID, as a data contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Threshold
{
    [DataContract]
    public class UserName
    {
        [DataMember]
        public string U_ID { get; set; }
    }
}
