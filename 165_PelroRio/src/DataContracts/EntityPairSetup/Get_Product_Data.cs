/*
 * Carries a product id and name, both as strings, in an explicit serialization order.
 */
namespace PelroRio.DataContracts.EntityPairSetup
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Get_Product_Data : object
    {
        
        private string Product_IdField;
        
        private string Product_NameField;
        
        /// <summary>
        /// Order=1 and Order=2 put Product_Id before Product_Name. Ordinal ordering would give the
        /// same sequence, so the explicit values keep it fixed even if a property is later renamed.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string Product_Id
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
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
