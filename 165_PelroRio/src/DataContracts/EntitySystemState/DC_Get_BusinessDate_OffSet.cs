/*
 * Wraps a single DateTime member named date. Being a value type, it reads back as
 * DateTime.MinValue when the element is missing, never as null.
 */
namespace PelroRio.DataContracts.EntitySystemState
{
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DC_Get_BusinessDate_OffSet : object
    {
        
        private System.DateTime dateField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime date
        {
            get
            {
                return this.dateField;
            }
            set
            {
                this.dateField = value;
            }
        }
    }
}
