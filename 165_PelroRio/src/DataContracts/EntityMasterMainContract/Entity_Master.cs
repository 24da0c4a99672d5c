/*
 * Carries one entity master record as fourteen string members, each exposed through a data-member
 * property over a private backing field. Nothing is computed or checked: whatever text arrives is
 * kept as sent, and null is accepted for every member.
 */
namespace PelroRio.DataContracts.EntityMasterMainContract
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// No Name or Namespace is given, so the contract name is the class name and the XML namespace
    /// comes from the CLR namespace; moving or renaming the class changes what clients must send.
    /// No member sets Order, so DataContractSerializer writes members in ordinal name order:
    /// Active, Alias, CCY, Code, Entity_ID, MapType, Misc11, Misc12, Misc13, Name, ParentKey,
    /// Rateset, Verified, Volset_Name. CCY comes before Code because 'C' sorts ahead of 'o'.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Entity_Master : object
    {
        
        /// <summary>
        /// The backing fields are not data members; only the properties are. A field can therefore
        /// be renamed freely, but renaming a property changes its element name on the wire.
        /// </summary>
        private string CodeField;
        
        private string NameField;
        
        private string RatesetField;
        
        private string CCYField;
        
        private string AliasField;
        
        private string MapTypeField;
        
        private string ParentKeyField;
        
        /// <summary>
        /// Active and Verified are plain strings, not booleans. Any text passes through without
        /// conversion, and null is serialized as a nil element by default.
        /// </summary>
        private string ActiveField;
        
        private string VerifiedField;
        
        /// <summary>
        /// Entity_ID is text here, so a numeric id travels as a string and gets no range check.
        /// </summary>
        private string Entity_IDField;
        
        private string Misc11Field;
        
        private string Misc12Field;
        
        private string Misc13Field;
        
        private string Volset_NameField;
        
        /// <summary>
        /// Each element name is taken from the property name exactly, case included, because the
        /// attribute sets no Name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code
        {
            get
            {
                return this.CodeField;
            }
            // This setter must stay. DataContractSerializer assigns property data members through
            // their set accessor when reading, and a property data member without one makes the
            // contract invalid.
            set
            {
                this.CodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Rateset
        {
            get
            {
                return this.RatesetField;
            }
            set
            {
                this.RatesetField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CCY
        {
            get
            {
                return this.CCYField;
            }
            set
            {
                this.CCYField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Alias
        {
            get
            {
                return this.AliasField;
            }
            set
            {
                this.AliasField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MapType
        {
            get
            {
                return this.MapTypeField;
            }
            set
            {
                this.MapTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParentKey
        {
            get
            {
                return this.ParentKeyField;
            }
            set
            {
                this.ParentKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Active
        {
            get
            {
                return this.ActiveField;
            }
            set
            {
                this.ActiveField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Verified
        {
            get
            {
                return this.VerifiedField;
            }
            set
            {
                this.VerifiedField = value;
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
        
        /// <summary>
        /// A new member without Order is slotted by ordinal name. For example, adding Misc14 would
        /// place it after Misc13 and before Name, shifting the sequence that existing readers
        /// expect.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Misc11
        {
            get
            {
                return this.Misc11Field;
            }
            set
            {
                this.Misc11Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Misc12
        {
            get
            {
                return this.Misc12Field;
            }
            set
            {
                this.Misc12Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Misc13
        {
            get
            {
                return this.Misc13Field;
            }
            set
            {
                this.Misc13Field = value;
            }
        }
        
        /// <summary>
        /// Volset_Name is written last because its 'o' follows the 'e' of Verified in ordinal
        /// comparison.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Volset_Name
        {
            get
            {
                return this.Volset_NameField;
            }
            set
            {
                this.Volset_NameField = value;
            }
        }
    }
}
