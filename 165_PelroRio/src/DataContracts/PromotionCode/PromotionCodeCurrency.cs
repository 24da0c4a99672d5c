/*
 * Holds three long ids, ID, PCC_ID and PC_ID, together with a CCY_Pair string.
 */
namespace PelroRio.DataContracts.PromotionCode
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// The wire order is CCY_Pair, ID, PCC_ID, PC_ID. PCC_ID precedes PC_ID because 'C' sorts
    /// before '_'.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class PromotionCodeCurrency : object
    {
        
        /// <summary>
        /// All three ids read as 0 when missing, and nothing here checks that PC_ID matches a PC_ID
        /// in CcyDetail or any other record.
        /// </summary>
        private long IDField;
        
        private long PCC_IDField;
        
        private long PC_IDField;
        
        private string CCY_PairField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ID
        {
            get
            {
                return this.IDField;
            }
            set
            {
                this.IDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long PCC_ID
        {
            get
            {
                return this.PCC_IDField;
            }
            set
            {
                this.PCC_IDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long PC_ID
        {
            get
            {
                return this.PC_IDField;
            }
            set
            {
                this.PC_IDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CCY_Pair
        {
            get
            {
                return this.CCY_PairField;
            }
            set
            {
                this.CCY_PairField = value;
            }
        }
    }
}
