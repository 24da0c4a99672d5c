/*
 * Pairs a product code with its name, the same two fields that ProductDetails carries.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    [DataContract]
    public class ProductName
    {
        [DataMember]
        public string Product_Code { get; set; }

        [DataMember]
        public string Product_Name { get; set; }

    }
}
