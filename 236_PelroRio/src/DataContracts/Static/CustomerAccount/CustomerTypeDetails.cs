/*
 * Wraps one customer type string as a single-member data contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    [DataContract]
    public class CustomerTypeDetails
    {
        [DataMember]
        public string CustomerType { get; set; }
    }
}
