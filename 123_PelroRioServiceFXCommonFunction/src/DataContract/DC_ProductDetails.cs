/*
 * Holds eight string members describing a product, its scheme and its template. Each member has
 * its own DataMember order from 1 to 8, in declaration order.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.FXCommonFunction.DataContract
{
    public class DC_ProductDetails
    {
        /// <summary>
        /// Product_Id and Template_Id are typed as strings, so a caller that needs numeric ids must
        /// parse them itself, and a missing id arrives as null.
        /// </summary>
        [DataMember(Order = 1)]
        public string Product_Id { get; set; }
        [DataMember(Order = 2)]
        public string product_code { get; set; }
        [DataMember(Order = 3)]
        public string Product_Name { get; set; }
        [DataMember(Order = 4)]
        public string Internal_Product_Class { get; set; }
        [DataMember(Order = 5)]
        public string Scheme_Name { get; set; }
        [DataMember(Order = 6)]
        public string Template_Id { get; set; }
        [DataMember(Order = 7)]
        public string Template_Code { get; set; }
        [DataMember(Order = 8)]
        public string Template_Name { get; set; }
    }
}
