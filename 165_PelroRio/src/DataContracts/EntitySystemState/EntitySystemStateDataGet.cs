/*
 * Carries a reduced entity system state row of eight strings: entity name, system object, key
 * field and value, current and previous values, action type and reason. Its member names and types
 * match the same-named members of EntitySystemStateData.
 */
namespace PelroRio.DataContracts.EntitySystemState
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// No member sets Order, so the wire order is Action_Type, Current_Value, Entity_name,
    /// Key_Field, Key_Value, Prev_Value, Reason, System_Object.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class EntitySystemStateDataGet : object
    {
        
        /// <summary>
        /// Entity_name keeps its lowercase n, so a sender using Entity_Name does not fill this
        /// member.
        /// </summary>
        private string Entity_nameField;
        
        private string System_ObjectField;
        
        private string Key_FieldField;
        
        private string Key_ValueField;
        
        /// <summary>
        /// Current_Value and Prev_Value are independent, and setting one leaves the other as it
        /// was.
        /// </summary>
        private string Current_ValueField;
        
        private string Prev_ValueField;
        
        private string Action_TypeField;
        
        /// <summary>
        /// Reason is free text carried without length or content checks, and null is written as a
        /// nil element.
        /// </summary>
        private string ReasonField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Entity_name
        {
            get
            {
                return this.Entity_nameField;
            }
            set
            {
                this.Entity_nameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string System_Object
        {
            get
            {
                return this.System_ObjectField;
            }
            set
            {
                this.System_ObjectField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Key_Field
        {
            get
            {
                return this.Key_FieldField;
            }
            set
            {
                this.Key_FieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Key_Value
        {
            get
            {
                return this.Key_ValueField;
            }
            set
            {
                this.Key_ValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Current_Value
        {
            get
            {
                return this.Current_ValueField;
            }
            set
            {
                this.Current_ValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Prev_Value
        {
            get
            {
                return this.Prev_ValueField;
            }
            set
            {
                this.Prev_ValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Action_Type
        {
            get
            {
                return this.Action_TypeField;
            }
            set
            {
                this.Action_TypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Reason
        {
            get
            {
                return this.ReasonField;
            }
            set
            {
                this.ReasonField = value;
            }
        }
    }
}
