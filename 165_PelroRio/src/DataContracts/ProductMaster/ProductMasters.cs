/*
 * Describes one product master row: a long id, a code, a name, an internal class and two further
 * strings.
 */
namespace PelroRio.DataContracts.ProductMaster
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// No member sets Order, so the wire order is CustomerExcludeInclude, InternalProductClass,
    /// ProductCode, ProductDocumentType, ProductId, ProductName.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ProductMasters : object
    {
        
        /// <summary>
        /// ProductId is a long, wider than the int Product_ID of ESSProductList, so an id such as
        /// 3000000000 fits here but not there.
        /// </summary>
        private long ProductIdField;
        
        private string ProductCodeField;
        
        private string ProductNameField;
        
        private string InternalProductClassField;
        
        /// <summary>
        /// CustomerExcludeInclude and ProductDocumentType are unchecked strings, so any text, or
        /// null, is carried as given.
        /// </summary>
        private string CustomerExcludeIncludeField;
        
        private string ProductDocumentTypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ProductId
        {
            get
            {
                return this.ProductIdField;
            }
            set
            {
                this.ProductIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductCode
        {
            get
            {
                return this.ProductCodeField;
            }
            set
            {
                this.ProductCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductName
        {
            get
            {
                return this.ProductNameField;
            }
            set
            {
                this.ProductNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InternalProductClass
        {
            get
            {
                return this.InternalProductClassField;
            }
            set
            {
                this.InternalProductClassField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerExcludeInclude
        {
            get
            {
                return this.CustomerExcludeIncludeField;
            }
            set
            {
                this.CustomerExcludeIncludeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductDocumentType
        {
            get
            {
                return this.ProductDocumentTypeField;
            }
            set
            {
                this.ProductDocumentTypeField = value;
            }
        }
    }
}
