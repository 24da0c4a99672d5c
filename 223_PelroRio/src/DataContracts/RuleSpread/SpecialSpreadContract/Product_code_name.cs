/*
 * Carries a product's name, code and internal class, all as text.
 */
using System.Web;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.RuleSpread.SpecialSpreadContract
{
    [DataContract]
    public class Product_code_name
    {
        [DataMember]
        public string Product_Name { get; set; }

        [DataMember]
        public string Product_Code { get; set; }
        /// <summary>
        /// This attribute still applies to Internal_Product_Class despite the blank line between
        /// them.
        /// </summary>
        [DataMember]

        public string Internal_Product_Class { get; set; }

    }
}
