/*
 * Holds one row that names an entity and a product, with two flag strings and two int ids.
 */
namespace PelroRio.DataContracts.ProductMaster
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// The wire order by ordinal name is Active_YN, Auto_Subscribe_YN, EPM_ID, EPM_ProductId,
    /// Entity_Name, Product_Name. The EPM_ members precede Entity_Name because uppercase 'P' sorts
    /// before lowercase 'n'.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class EntityProductSelect : object
    {
        
        private string Entity_NameField;
        
        private string Product_NameField;
        
        /// <summary>
        /// Auto_Subscribe_YN and Active_YN are strings with no enforced values, so null, empty or
        /// any text is carried unchanged.
        /// </summary>
        private string Auto_Subscribe_YNField;
        
        private string Active_YNField;
        
        /// <summary>
        /// EPM_ProductId and EPM_ID are ints that read as 0 when absent. Entity_Product_Map uses
        /// the same two names with the same type.
        /// </summary>
        private int EPM_ProductIdField;
        
        private int EPM_IDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Entity_Name
        {
            get
            {
                return this.Entity_NameField;
            }
            set
            {
                this.Entity_NameField = value;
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
        public string Auto_Subscribe_YN
        {
            get
            {
                return this.Auto_Subscribe_YNField;
            }
            set
            {
                this.Auto_Subscribe_YNField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Active_YN
        {
            get
            {
                return this.Active_YNField;
            }
            set
            {
                this.Active_YNField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EPM_ProductId
        {
            get
            {
                return this.EPM_ProductIdField;
            }
            set
            {
                this.EPM_ProductIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EPM_ID
        {
            get
            {
                return this.EPM_IDField;
            }
            set
            {
                this.EPM_IDField = value;
            }
        }
    }
}
