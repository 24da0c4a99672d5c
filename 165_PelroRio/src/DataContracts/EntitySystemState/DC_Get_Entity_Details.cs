/*
 * Carries five strings about an entity (member id, entity id, name, code and rateset name) for
 * serialization, with no processing.
 */
namespace PelroRio.DataContracts.EntitySystemState
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// The members match EntityDetails in the ProductMaster namespace by name. However, Entity_ID
    /// is a string here and an int there, and the contract namespaces differ, so one cannot be read
    /// as the other.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DC_Get_Entity_Details : object
    {
        
        /// <summary>
        /// The wire order by ordinal name is Entity_Code, Entity_ID, Entity_Name, Member_ID,
        /// Rateset_Name, because after the shared Entity_ prefix 'C' sorts before 'I' and 'I'
        /// before 'N'.
        /// </summary>
        private string Member_IDField;
        
        private string Entity_IDField;
        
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
        public string Entity_ID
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
