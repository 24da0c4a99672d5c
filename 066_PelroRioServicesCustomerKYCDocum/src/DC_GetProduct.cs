/*
 * Holds one product row from DB_Get_Products, with its name, numeric id and code, for the product
 * list that GetProductData returns.
 */
using System.Runtime.Serialization;



namespace PelroRio.Services.CustomerKYCDocumentCheck
{
    [DataContract]
    public class DC_GetProduct
    {
        [DataMember(Name = "Product_Name", IsRequired = true, Order = 0)]
        public string Product_Name { get; set; }
        [DataMember(Name = "Product_Id", IsRequired = true, Order = 1)]
        public long Product_Id { get; set; }
        [DataMember(Name = "Product_Code", IsRequired = true, Order = 2)]
        public string Product_Code { get; set; }
    }



}
