/*
 * Wraps a single Code string for serialization. It has the same shape as DCGet_Asset_Data but its
 * own contract name, so the two are not interchangeable on the wire.
 */
namespace PelroRio.DataContracts.EntityPairSetup
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DCGet_Pair_Data : object
    {
        
        private string CodeField;
        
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
