/*
 * Carries a long PC_ID and a CCY_Pair string as one serializable record.
 */
namespace PelroRio.DataContracts.PromotionCode
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Ordinal order writes CCY_Pair before PC_ID. PromotionCodeCurrency has the same two members
    /// with identical types.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CcyDetail : object
    {
        
        private long PC_IDField;
        
        private string CCY_PairField;
        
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
