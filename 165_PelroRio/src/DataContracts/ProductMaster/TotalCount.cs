/*
 * Wraps a single int Total. An absent element reads as 0, which this class cannot tell apart from
 * a real count of zero.
 */
namespace PelroRio.DataContracts.ProductMaster
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute()]
    public class TotalCount : object
    {
        
        private int TotalField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Total
        {
            get
            {
                return this.TotalField;
            }
            set
            {
                this.TotalField = value;
            }
        }
    }
}
