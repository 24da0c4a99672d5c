/*
 * Carries one purpose code record: a long id and a long code, descriptions, purpose and flag
 * strings, extra strings, and creation, verification and update fields. All nineteen properties
 * are pass-through: two longs, three DateTimes and fourteen strings.
 */
namespace PelroRio.DataContracts.PurposeCode
{
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// No member sets Order, so the wire order is Active_YN, Allow_FWC_YN, Buy_sell_Purpose,
    /// Created_At, Created_By, Description, EnglishDescription, Limit_Purpose, Misc1, Misc2,
    /// Purpose_Code, Purpose_Code_ID, Trade_Type, Underlying_YN, Updated_At, Updated_BY,
    /// Verified_At, Verified_By, Verified_YN.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class PurposeCode_Data : object
    {
        
        /// <summary>
        /// Purpose_Code_ID and Purpose_Code are both longs. A code sent with leading zeros, such as
        /// "007", is read as 7 and written back as 7.
        /// </summary>
        private long Purpose_Code_IDField;
        
        private long Purpose_CodeField;
        
        /// <summary>
        /// Description and EnglishDescription are separate strings, and neither is filled from the
        /// other when null.
        /// </summary>
        private string DescriptionField;
        
        private string Limit_PurposeField;
        
        private string Buy_sell_PurposeField;
        
        /// <summary>
        /// Allow_FWC_YN, Active_YN, Verified_YN and Underlying_YN are strings, and no fixed set of
        /// values is enforced for them here.
        /// </summary>
        private string Allow_FWC_YNField;
        
        private string Active_YNField;
        
        private string Verified_YNField;
        
        private string Misc1Field;
        
        private string Misc2Field;
        
        private string Created_ByField;
        
        /// <summary>
        /// Created_At, Verified_At and Updated_At default to DateTime.MinValue when absent, and no
        /// ordering between them is checked.
        /// </summary>
        private System.DateTime Created_AtField;
        
        /// <summary>
        /// Verified_By and Verified_YN are independent, so a record can carry a verifier with any
        /// flag value.
        /// </summary>
        private string Verified_ByField;
        
        private System.DateTime Verified_AtField;
        
        private string EnglishDescriptionField;
        
        private string Underlying_YNField;
        
        private System.DateTime Updated_AtField;
        
        /// <summary>
        /// Updated_BY ends in a capital BY while Created_By and Verified_By do not. Element names
        /// are case-sensitive, so senders must match each one exactly.
        /// </summary>
        private string Updated_BYField;
        
        private string Trade_TypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Purpose_Code_ID
        {
            get
            {
                return this.Purpose_Code_IDField;
            }
            set
            {
                this.Purpose_Code_IDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Purpose_Code
        {
            get
            {
                return this.Purpose_CodeField;
            }
            set
            {
                this.Purpose_CodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get
            {
                return this.DescriptionField;
            }
            set
            {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Limit_Purpose
        {
            get
            {
                return this.Limit_PurposeField;
            }
            set
            {
                this.Limit_PurposeField = value;
            }
        }
        
        /// <summary>
        /// The lowercase s in Buy_sell_Purpose is part of the element name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Buy_sell_Purpose
        {
            get
            {
                return this.Buy_sell_PurposeField;
            }
            set
            {
                this.Buy_sell_PurposeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Allow_FWC_YN
        {
            get
            {
                return this.Allow_FWC_YNField;
            }
            set
            {
                this.Allow_FWC_YNField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Active_YN
        {
            get
            {
                return this.Active_YNField;
            }
            set
            {
                this.Active_YNField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Verified_YN
        {
            get
            {
                return this.Verified_YNField;
            }
            set
            {
                this.Verified_YNField = value;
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
        public string Verified_By
        {
            get
            {
                return this.Verified_ByField;
            }
            set
            {
                this.Verified_ByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Verified_At
        {
            get
            {
                return this.Verified_AtField;
            }
            set
            {
                this.Verified_AtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EnglishDescription
        {
            get
            {
                return this.EnglishDescriptionField;
            }
            set
            {
                this.EnglishDescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Underlying_YN
        {
            get
            {
                return this.Underlying_YNField;
            }
            set
            {
                this.Underlying_YNField = value;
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
        public string Updated_BY
        {
            get
            {
                return this.Updated_BYField;
            }
            set
            {
                this.Updated_BYField = value;
            }
        }
        
        /// <summary>
        /// Trade_Type is declared last but written thirteenth, between Purpose_Code_ID and
        /// Underlying_YN.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Trade_Type
        {
            get
            {
                return this.Trade_TypeField;
            }
            set
            {
                this.Trade_TypeField = value;
            }
        }
    }
}
