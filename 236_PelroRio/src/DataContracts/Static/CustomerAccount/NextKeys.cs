/*
 * Carries a key pair for serialization: the next key value and the maximum key, both as long.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    [DataContract]
    public class NextKeys
    {
        [DataMember]
        public long Next_Key { get; set; }
        [DataMember]
        public long Max_Key { get; set; }
    }
}
