/*
 * Wraps a single Code string as a serializable contract. The property passes the value through
 * unchanged, so null or empty text is carried as given.
 */
namespace PelroRio.DataContracts.EntityPairSetup
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DCGet_Asset_Data : object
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
