/*
 * Customer id and name pair. The long id reads 0 and the name null when their elements are absent.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.PelroRio_BookSetUp
{
    [DataContract(Name = "Customer_Detail")]
    public class Customer_Detail
    {
        [DataMember(Order = 1, Name = "CustomerID")]
        public long CustomerID { get; set; }

        [DataMember(Order = 2, Name = "CustomerName")]
        public string CustomerName { get; set; }
    }
}
