/*
 * Describes one product as a plain serializable record, with an int id and three strings for name,
 * internal class and code.
 */
namespace PelroRio.DataContracts.EntitySystemState
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Ordinal order writes Internal_Product_Class, Product_Code, Product_ID, Product_Name.
    /// Product_Code comes before Product_ID because 'C' sorts before 'I'.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ESSProductList : object
    {
        
        /// <summary>
        /// Product_ID is an int, so an absent element yields 0 and a value above 2147483647 fails
        /// to deserialize.
        /// </summary>
        private int Product_IDField;
        
        private string Product_NameField;
        
        private string Internal_Product_ClassField;
        
        private string Product_CodeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Product_ID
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
        public string Product_Name
        {
            get
            {
                return this.Product_NameField;
            }
            set
            {
                this.Product_NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Internal_Product_Class
        {
            get
            {
                return this.Internal_Product_ClassField;
            }
            set
            {
                this.Internal_Product_ClassField = value;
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
    }
}
