/*
 * Declares response contracts for product lookups: a bare product name, a product with acronym,
 * sub-product and code, a channel-mapped product name, and product details with priority and
 * codes. Every member in these contracts is a string.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.LoginChannelMap
{
    #region GetProduct
    [DataContract]
    public class GetProductResponse
    {
        [DataMember]
        public string Product { get; set; }
    }
    #endregion

    #region GetProductSubProduct
    [DataContract]
    public class GetProductSubProductResponse
    {
        [DataMember]
        public string Product_Acrynm { get; set; }
        [DataMember]
        public string Product { get; set; }
        [DataMember]
        public string Sub_Product { get; set; }
        [DataMember]
        public string Code { get; set; }
    }
    #endregion

    #region GetChannelProductMap
    [DataContract]
    public class GetChannelProductMapResponse
    {
        [DataMember]
        public string Product_Name { get; set; }
    }
    #endregion

    #region GetProductSubProuctDetails
    [DataContract]
    public class GetProductSubProuctDetailsResponse
    {
        [DataMember]
        public string Product { get; set; }
        [DataMember]
        public string Product_Acrynm { get; set; }
        /// <summary>
        /// Priority is text, so sorting on it compares characters, and "10" sorts before "9" unless
        /// the caller parses it first.
        /// </summary>
        [DataMember]
        public string Priority { get; set; }
        [DataMember]
        public string CPRCode { get; set; }
        [DataMember]
        public string L_Id_GS_Type { get; set; }
      
      
    }
    #endregion



}
