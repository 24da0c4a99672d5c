/*
 * Wraps a single login id string, serialized as the element L_ID.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.PelroRio_BookSetUp
{
    [DataContract(Name = "Login_Detail")]
    public class Login_Detail
    {
        [DataMember(Order = 1, Name = "L_ID")]
        public string L_ID { get; set; }
    }
}
