/*
 * Carries a product's name, id, tradable marker and document type as a data contract with a fixed
 * member order.
 */
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ProductClassData
    {
        /// <summary>
        /// Order fixes the element sequence as listed, and IsRequired makes deserialization fail
        /// with a SerializationException when any of the four members is missing.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1, IsRequired = true)]
        public string Product_Name
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2, IsRequired = true)]
        public string Product_Id
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3, IsRequired = true)]
        public string Tradable_Product
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4, IsRequired = true)]
        public string Product_Document_Type
        {
            get;
            set;
        }
    }
}
