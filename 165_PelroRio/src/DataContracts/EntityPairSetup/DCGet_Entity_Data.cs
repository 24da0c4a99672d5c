/*
 * Carries an entity's id, name and code as three string data members, with no conversion or
 * validation.
 */
namespace PelroRio.DataContracts.EntityPairSetup
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Member names mix case, and ordinal ordering writes Entity_Code before entity_id and
    /// entity_name because uppercase letters sort ahead of lowercase ones.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DCGet_Entity_Data : object
    {
        
        private string entity_idField;
        
        private string entity_nameField;
        
        private string Entity_CodeField;
        
        /// <summary>
        /// entity_id is text, so a numeric id arrives with no range check, and element-name
        /// matching is case-sensitive.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string entity_id
        {
            get
            {
                return this.entity_idField;
            }
            set
            {
                this.entity_idField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string entity_name
        {
            get
            {
                return this.entity_nameField;
            }
            set
            {
                this.entity_nameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Entity_Code
        {
            get
            {
                return this.Entity_CodeField;
            }
            set
            {
                this.Entity_CodeField = value;
            }
        }
    }
}
