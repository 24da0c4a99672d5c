/*
 * Wraps a single Data_Value string. It has the same shape as DataValue in ProductMaster but its
 * own contract name and namespace.
 */
namespace PelroRio.DataContracts.PurposeCode
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute()]
    public class LimitPurpose_Data : object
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
