/*
 * Carries an entity's member id, int entity id, name, code and rateset name as a flat serializable
 * record.
 */
namespace PelroRio.DataContracts.ProductMaster
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Apart from its namespace and the type of Entity_ID, this contract matches
    /// DC_Get_Entity_Details member for member; that contract holds Entity_ID as a string.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class EntityDetails : object
    {
        
        private string Member_IDField;
        
        /// <summary>
        /// Entity_ID is an int, so a missing element gives 0, and a value above 2147483647 or
        /// containing letters fails to deserialize.
        /// </summary>
        private int Entity_IDField;
        
        private string Entity_NameField;
        
        private string Entity_CodeField;
        
        private string Rateset_NameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Member_ID
        {
            get
            {
                return this.Member_IDField;
            }
            set
            {
                this.Member_IDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Entity_ID
        {
            get
            {
                return this.Entity_IDField;
            }
            set
            {
                this.Entity_IDField = value;
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Rateset_Name
        {
            get
            {
                return this.Rateset_NameField;
            }
            set
            {
                this.Rateset_NameField = value;
            }
        }
    }
}
