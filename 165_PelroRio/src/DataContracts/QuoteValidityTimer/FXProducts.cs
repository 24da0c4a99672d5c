/*
 * Describes one product with a long Product_ID, a Product_Code string and a Product string.
 */
namespace PelroRio.DataContracts.QuoteValidityTimer
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// The wire order is Product, Product_Code, Product_ID, because a name that is a prefix of a
    /// longer one sorts first.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class FXProducts : object
    {
        
        /// <summary>
        /// Product_ID is a long here but an int in ESSProductList, so an id above 2147483647 fits
        /// only this contract.
        /// </summary>
        private long Product_IDField;
        
        private string Product_CodeField;
        
        private string ProductField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Product_ID
        {
            get
            {
                return this.Product_IDField;
            }
            set
            {
                this.Product_IDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Product_Code
        {
            get
            {
                return this.Product_CodeField;
            }
            set
            {
                this.Product_CodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Product
        {
            get
            {
                return this.ProductField;
            }
            set
            {
                this.ProductField = value;
            }
        }
    }
}
