/*
 * Groups six string fields of a product. Without Order, the serializer writes them sorted by name,
 * not as declared: Customer_Include_Exclude first, Product_Name last.
 */
namespace PelroRio.Services.PelriVo
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    [DataContract]
    public class DC_GetProductDetails
    {
        [DataMember]
        public string Product_Id { get; set; }

        [DataMember]
        public string Product_Code { get; set; }

        [DataMember]
        public string Product_Name { get; set; }

        [DataMember]
        public string Internal_Product_Class { get; set; }

        [DataMember]
        public string Customer_Include_Exclude { get; set; }

        [DataMember]
        public string Product_Document_Type { get; set; }
    }
}
