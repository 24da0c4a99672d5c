/*
 * Wraps one Template_Name string for serialization. The value is passed through unchanged, so null
 * and empty names are both carried as given.
 */
namespace PelroRio.DataContracts.PurposeCode
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute()]
    public class TakeupTemplate_Data : object
    {
        
        private string Template_NameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Template_Name
        {
            get
            {
                return this.Template_NameField;
            }
            set
            {
                this.Template_NameField = value;
            }
        }
    }
}
