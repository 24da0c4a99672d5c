/*
 * Pairs an int product id with a product name as a small serializable record.
 */
namespace PelroRio.DataContracts.ProductMaster
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Get_Product_Data holds Product_Id as a string with explicit Order, while this contract uses
    /// an int and default ordering. The wire order is still Product_Id then Product_Name.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ActiveProducts : object
    {
        
        private int Product_IdField;
        
        private string Product_NameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Product_Id
        {
            get
            {
                return this.Product_IdField;
            }
            set
            {
                this.Product_IdField = value;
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
    }
}
