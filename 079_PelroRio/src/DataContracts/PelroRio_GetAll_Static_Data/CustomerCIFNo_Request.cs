/*
 * Wraps one customer identifier string as a serializable data contract request.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Static_Data
{
    [DataContract]
    public class CustomerCIFNo_Request
    {
        [DataMember]
        public string CustomerID { get; set; }
    }
}
