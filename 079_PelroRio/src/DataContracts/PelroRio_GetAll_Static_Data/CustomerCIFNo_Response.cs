/*
 * Carries a CustomerCIFNo string and a boolean ResponseStatus, both serialized as data contract
 * members.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Static_Data
{
    [DataContract]
    public class CustomerCIFNo_Response
    {
        [DataMember]
        public string CustomerCIFNo { get; set; }

        [DataMember]
        public bool ResponseStatus { get; set; }
    }
}
