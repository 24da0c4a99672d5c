/*
 * Carries one industry record: a long id, a code, two description strings, a type, creation and
 * update fields, a long entity id and one further string. Each property passes its value straight
 * to its field.
 */
namespace PelroRio.DataContracts.IndustryDescription
{
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// Ordinal order writes ActualYN, Code, Created_At, Created_By, Description_ENG,
    /// Description_TH, EntityID, IndustryID, Industry_Type, Updated_At, Updated_By. IndustryID
    /// precedes Industry_Type because 'I' sorts before '_'.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class IndustryData : object
    {
        
        /// <summary>
        /// IndustryID and EntityID are longs, so missing elements read as 0 and non-numeric text
        /// fails deserialization.
        /// </summary>
        private long IndustryIDField;
        
        private string CodeField;
        
        /// <summary>
        /// The two description members are independent strings, and neither falls back to the other
        /// when null.
        /// </summary>
        private string Description_THField;
        
        private string Description_ENGField;
        
        private string Industry_TypeField;
        
        private string Created_ByField;
        
        /// <summary>
        /// Created_At and Updated_At are DateTime values that default to DateTime.MinValue. The
        /// class does not require Updated_At to be later than Created_At.
        /// </summary>
        private System.DateTime Created_AtField;
        
        private System.DateTime Updated_AtField;
        
        private string Updated_ByField;
        
        private long EntityIDField;
        
        /// <summary>
        /// ActualYN is an unchecked string, and it is written first on the wire because 'A' leads
        /// every other member name.
        /// </summary>
        private string ActualYNField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long IndustryID
        {
            get
            {
                return this.IndustryIDField;
            }
            set
            {
                this.IndustryIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code
        {
            get
            {
                return this.CodeField;
            }
            set
            {
                this.CodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description_TH
        {
            get
            {
                return this.Description_THField;
            }
            set
            {
                this.Description_THField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description_ENG
        {
            get
            {
                return this.Description_ENGField;
            }
            set
            {
                this.Description_ENGField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Industry_Type
        {
            get
            {
                return this.Industry_TypeField;
            }
            set
            {
                this.Industry_TypeField = value;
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
        public string Updated_By
        {
            get
            {
                return this.Updated_ByField;
            }
            set
            {
                this.Updated_ByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long EntityID
        {
            get
            {
                return this.EntityIDField;
            }
            set
            {
                this.EntityIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ActualYN
        {
            get
            {
                return this.ActualYNField;
            }
            set
            {
                this.ActualYNField = value;
            }
        }
    }
}
