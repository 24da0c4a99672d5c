/*
 * Pairs a long ID with a Code string. ID defaults to 0 when missing, a null Code is written as
 * nil, and the wire order is Code then ID.
 */
namespace PelroRio.DataContracts.PromotionCode
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute()]
    public class AssetCcy : object
    {
        
        private long IDField;
        
        private string CodeField;
        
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
        public string Code
        {
            get
            {
                return this.CodeField;
            }
            set
            {
                this.CodeField = value;
            }
        }
    }
}
