/*
 * Wraps one Data_Value string. It has the same single member as LimitPurpose_Data but a different
 * contract name and namespace.
 */
namespace PelroRio.DataContracts.ProductMaster
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DataValue : object
    {
        
        private string Data_ValueField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Data_Value
        {
            get
            {
                return this.Data_ValueField;
            }
            set
            {
                this.Data_ValueField = value;
            }
        }
    }
}
