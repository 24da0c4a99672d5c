/*
 * Carries one product's code, name, internal class and ID, all as text, with explicit wire names
 * and orders 1 to 4.
 */
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.Bands
{
    [DataContract(Name = "Product_Detail")]
    public class Product_Detail
    {
        [DataMember(Name = "ProductCode", Order = 1)]
        public string ProductCode { get; set; }

        [DataMember(Name = "ProductName", Order = 2)]
        public string ProductName { get; set; }


        [DataMember(Name = "IntProductClass", Order = 3)]
        public string IntProductClass { get; set; }

        [DataMember(Name = "ProductID", Order = 4)]
        public string ProductID { get; set; }

    }
}
