/*
 * Holds one row of entity pair setup data as nine serializable properties over private fields,
 * with no logic of their own. Every member is a string except Created_At, which is a DateTime.
 */
namespace PelroRio.DataContracts.EntityPairSetup
{
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// No member sets Order, so the wire order is by ordinal name: Allowed_YN, Created_At,
    /// Created_By, Cross_Pair, Entity_Name, Entity_Tradable_Pair_ID, Pair_Type, Priority,
    /// reverse_yn. reverse_yn starts with a lowercase letter, so it follows every capitalised name.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DCGet_All_EntityPairSetup_Data : object
    {
        
        private string Entity_NameField;
        
        private string Pair_TypeField;
        
        private string Cross_PairField;
        
        /// <summary>
        /// Priority is text here, while DC_GetPairSetupData carries _EPS_Priority as an int. A
        /// value such as "10" is therefore neither parsed nor range-checked by this class.
        /// </summary>
        private string PriorityField;
        
        private string Allowed_YNField;
        
        /// <summary>
        /// Created_At is a value type, so a record read without this element keeps
        /// DateTime.MinValue rather than null.
        /// </summary>
        private System.DateTime Created_AtField;
        
        private string Created_ByField;
        
        private string Entity_Tradable_Pair_IDField;
        
        private string reverse_ynField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Entity_Name
        {
            get
            {
                return this.Entity_NameField;
            }
            set
            {
                this.Entity_NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Pair_Type
        {
            get
            {
                return this.Pair_TypeField;
            }
            set
            {
                this.Pair_TypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Cross_Pair
        {
            get
            {
                return this.Cross_PairField;
            }
            set
            {
                this.Cross_PairField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Priority
        {
            get
            {
                return this.PriorityField;
            }
            set
            {
                this.PriorityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Allowed_YN
        {
            get
            {
                return this.Allowed_YNField;
            }
            set
            {
                this.Allowed_YNField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Created_At
        {
            get
            {
                return this.Created_AtField;
            }
            set
            {
                this.Created_AtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Created_By
        {
            get
            {
                return this.Created_ByField;
            }
            set
            {
                this.Created_ByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Entity_Tradable_Pair_ID
        {
            get
            {
                return this.Entity_Tradable_Pair_IDField;
            }
            set
            {
                this.Entity_Tradable_Pair_IDField = value;
            }
        }
        
        /// <summary>
        /// The lowercase name is the element name on the wire. Changing its case to match the other
        /// members would stop existing payloads from filling it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string reverse_yn
        {
            get
            {
                return this.reverse_ynField;
            }
            set
            {
                this.reverse_ynField = value;
            }
        }
    }
}
