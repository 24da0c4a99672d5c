/*
 * Holds two string flags, CustomerActivationFlag and DisabledFlag, describing a customer's state
 * through data contract serialization.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Static_Data
{
    [DataContract]
    public class CustomerStatus
    {
        [DataMember]
        public string CustomerActivationFlag { get; set; }

        [DataMember]
        public string DisabledFlag { get; set; }
    }
}
