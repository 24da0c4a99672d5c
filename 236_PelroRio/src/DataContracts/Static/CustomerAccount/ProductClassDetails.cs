/*
 * Holds a product's numeric id, code and name as a data contract. Product_Id is non-nullable, so
 * an absent element reads as 0.
 */
using System.Runtime.Serialization;
using System.Security;
using System.Security.Cryptography;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    [DataContract]
    public class ProductClassDetails
    {
        [DataMember]
        public long Product_Id { get; set; }
        [DataMember]
        public string Product_Code { get; set; }
        [DataMember]
        public string Product_Name { get; set; }
    }
}
