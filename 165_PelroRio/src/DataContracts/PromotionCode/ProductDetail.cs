/*
 * Holds three strings, Product_acrynm, Rate_Type and Side, as a plain serializable record.
 */
namespace PelroRio.DataContracts.PromotionCode
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Ordinal order writes Product_acrynm, Rate_Type, Side. Side is not restricted to any set of
    /// values here, so any text passes.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ProductDetail : object
    {
        
        /// <summary>
        /// The lowercase part of Product_acrynm belongs to the element name, and matching is
        /// case-sensitive.
        /// </summary>
        private string Product_acrynmField;
        
        private string Rate_TypeField;
        
        private string SideField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Product_acrynm
        {
            get
            {
                return this.Product_acrynmField;
            }
            set
            {
                this.Product_acrynmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Rate_Type
        {
            get
            {
                return this.Rate_TypeField;
            }
            set
            {
                this.Rate_TypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Side
        {
            get
            {
                return this.SideField;
            }
            set
            {
                this.SideField = value;
            }
        }
    }
}
