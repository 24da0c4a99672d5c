/*
 * Describes one product as a data contract: its ID, code and name, internal and external classes,
 * a tradable marker, an include/exclude setting and a document type.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    [DataContract]
    public class ProductDetails
    {
        [DataMember]
        public string Product_ID { get; set; }

        [DataMember]
        public string Product_Code { get; set; }

        [DataMember]
        public string Product_Name { get; set; }

        [DataMember]
        public string Internal_Product_Class { get; set; }

        [DataMember]
        public string External_Product_Class { get; set; }

        /// <summary>
        /// A string, not a bool, so its values are whatever the producer sends.
        /// </summary>
        [DataMember]
        public string Tradable_Product { get; set; }

        [DataMember]
        public string Customer_Include_Exclude { get; set; }

        [DataMember]
        public string Product_Document_Type { get; set; }

    }
}
