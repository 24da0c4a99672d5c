/*
 * Carries one full entity system state row: the entity, the system object and key it concerns,
 * current and previous values, action details, update fields, product and rateset identifiers, and
 * several extra strings. All twenty-three members are plain pass-through properties. Most are
 * strings; RatesetID and Product_ID are ints and Updated_At is a DateTime.
 */
namespace PelroRio.DataContracts.EntitySystemState
{
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// No member sets Order, so members are written by ordinal name. Capitalised names come first,
    /// from Action_Prompt through Updated_At, and updated_By comes last because of its lowercase
    /// first letter.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class EntitySystemStateData : object
    {
        
        /// <summary>
        /// Entity_Id is a string in this contract but a long in EntitySystemStateLogData, so
        /// copying it between them needs a numeric conversion.
        /// </summary>
        private string Entity_IdField;
        
        /// <summary>
        /// Entity_name uses a lowercase n, and element names are case-sensitive, so a payload
        /// carrying Entity_Name does not fill this member.
        /// </summary>
        private string Entity_nameField;
        
        private string System_ObjectField;
        
        /// <summary>
        /// Key_Field and Key_Value are independent strings. Nothing here requires both to be set
        /// together or checks that they agree.
        /// </summary>
        private string Key_FieldField;
        
        private string Key_ValueField;
        
        /// <summary>
        /// Current_Value and Prev_Value are both kept as text. Setting one does not compare it with
        /// the other or copy it across.
        /// </summary>
        private string Current_ValueField;
        
        private string Prev_ValueField;
        
        private string Action_TypeField;
        
        private string Action_PromptField;
        
        /// <summary>
        /// A missing Updated_At element leaves DateTime.MinValue, which cannot be distinguished
        /// here from a real timestamp at that instant.
        /// </summary>
        private System.DateTime Updated_AtField;
        
        /// <summary>
        /// Because of its lowercase first letter, updated_By sorts after every capitalised member
        /// and is the final element written.
        /// </summary>
        private string updated_ByField;
        
        private string ReasonField;
        
        private string Misc1Field;
        
        private string Misc2Field;
        
        private string Misc3Field;
        
        /// <summary>
        /// System_State_Manual_YN is a string, so any text, including null or empty, is accepted
        /// unchanged.
        /// </summary>
        private string System_State_Manual_YNField;
        
        /// <summary>
        /// RatesetID is an int here but a string in EntitySystemStateLogData, and an absent element
        /// reads as 0.
        /// </summary>
        private int RatesetIDField;
        
        private string FXProductCodeField;
        
        private string FXRateSet_DisplayNameField;
        
        /// <summary>
        /// Product_ID defaults to 0 and is an int, the same type ESSProductList uses for its
        /// Product_ID.
        /// </summary>
        private int Product_IDField;
        
        private string Product_NameField;
        
        /// <summary>
        /// ConfigValue is stored as received, with no parsing or trimming.
        /// </summary>
        private string ConfigValueField;
        
        private string ManualPriorityField;
        
        /// <summary>
        /// Element names are taken from property names exactly, so renaming any property here
        /// changes the contract.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Entity_Id
        {
            get
            {
                return this.Entity_IdField;
            }
            set
            {
                this.Entity_IdField = value;
            }
        }
        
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
        public string Action_Prompt
        {
            get
            {
                return this.Action_PromptField;
            }
            set
            {
                this.Action_PromptField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Updated_At
        {
            get
            {
                return this.Updated_AtField;
            }
            set
            {
                this.Updated_AtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string updated_By
        {
            get
            {
                return this.updated_ByField;
            }
            set
            {
                this.updated_ByField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Misc1
        {
            get
            {
                return this.Misc1Field;
            }
            set
            {
                this.Misc1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Misc2
        {
            get
            {
                return this.Misc2Field;
            }
            set
            {
                this.Misc2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Misc3
        {
            get
            {
                return this.Misc3Field;
            }
            set
            {
                this.Misc3Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string System_State_Manual_YN
        {
            get
            {
                return this.System_State_Manual_YNField;
            }
            set
            {
                this.System_State_Manual_YNField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RatesetID
        {
            get
            {
                return this.RatesetIDField;
            }
            set
            {
                this.RatesetIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FXProductCode
        {
            get
            {
                return this.FXProductCodeField;
            }
            set
            {
                this.FXProductCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FXRateSet_DisplayName
        {
            get
            {
                return this.FXRateSet_DisplayNameField;
            }
            set
            {
                this.FXRateSet_DisplayNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Product_ID
        {
            get
            {
                return this.Product_IDField;
            }
            set
            {
                this.Product_IDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Product_Name
        {
            get
            {
                return this.Product_NameField;
            }
            set
            {
                this.Product_NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ConfigValue
        {
            get
            {
                return this.ConfigValueField;
            }
            set
            {
                this.ConfigValueField = value;
            }
        }
        
        /// <summary>
        /// ManualPriority is a string and is never parsed, so "2" and "02" stay distinct. Although
        /// declared last, ordinal order writes it between Key_Value and Misc1.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ManualPriority
        {
            get
            {
                return this.ManualPriorityField;
            }
            set
            {
                this.ManualPriorityField = value;
            }
        }
    }
}
