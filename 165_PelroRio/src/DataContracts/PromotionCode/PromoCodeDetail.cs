/*
 * Carries one promotion code row with its validity dates, amount limits, customer, product, spread
 * and rule settings. Ids are longs, dates are DateTimes, amounts and spread are doubles, and the
 * rest are strings. Each property is a plain pass-through, and related values are never checked
 * against one another.
 */
namespace PelroRio.DataContracts.PromotionCode
{
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// Ordinal order puts the members in this sequence: Active_YN, Amt_Ccy, Applicable_For, Basis,
    /// Code, CustName, Cust_Id, Cust_Type, Deal_Direction, Description, End_Date, ID, Max_Amt,
    /// Min_Amt, Product, ROWNUMBER, Rule_Priority, Spread, Spread_Ccy, Start_Date. CustName
    /// precedes Cust_Id because 'N' sorts before '_'.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class PromoCodeDetail : object
    {
        
        /// <summary>
        /// ROWNUMBER and ID are separate long members. Setting one does not change the other, and
        /// both read as 0 when absent.
        /// </summary>
        private long ROWNUMBERField;
        
        private long IDField;
        
        private string CodeField;
        
        private string DescriptionField;
        
        /// <summary>
        /// Start_Date and End_Date are independent DateTime values. Nothing here rejects an
        /// End_Date earlier than Start_Date, and a missing date reads as DateTime.MinValue.
        /// </summary>
        private System.DateTime Start_DateField;
        
        private System.DateTime End_DateField;
        
        private string Amt_CcyField;
        
        /// <summary>
        /// Min_Amt and Max_Amt are doubles, so a decimal amount such as 0.1 is held only
        /// approximately in binary floating point. No check keeps Min_Amt at or below Max_Amt.
        /// </summary>
        private double Min_AmtField;
        
        private double Max_AmtField;
        
        /// <summary>
        /// Cust_Id is a long and CustName a string, and the class keeps no link between them, so a
        /// name may be set with any id or with none.
        /// </summary>
        private long Cust_IdField;
        
        private string Cust_TypeField;
        
        private string ProductField;
        
        /// <summary>
        /// Spread is a double stored beside the string Spread_Ccy, and the class does not require a
        /// currency when a spread is set.
        /// </summary>
        private double SpreadField;
        
        private string CustNameField;
        
        private string BasisField;
        
        private string Applicable_ForField;
        
        private string Spread_CcyField;
        
        private string Rule_PriorityField;
        
        private string Deal_DirectionField;
        
        private string Active_YNField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ROWNUMBER
        {
            get
            {
                return this.ROWNUMBERField;
            }
            set
            {
                this.ROWNUMBERField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ID
        {
            get
            {
                return this.IDField;
            }
            set
            {
                this.IDField = value;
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
        public System.DateTime Start_Date
        {
            get
            {
                return this.Start_DateField;
            }
            set
            {
                this.Start_DateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime End_Date
        {
            get
            {
                return this.End_DateField;
            }
            set
            {
                this.End_DateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Amt_Ccy
        {
            get
            {
                return this.Amt_CcyField;
            }
            set
            {
                this.Amt_CcyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Min_Amt
        {
            get
            {
                return this.Min_AmtField;
            }
            set
            {
                this.Min_AmtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Max_Amt
        {
            get
            {
                return this.Max_AmtField;
            }
            set
            {
                this.Max_AmtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Cust_Id
        {
            get
            {
                return this.Cust_IdField;
            }
            set
            {
                this.Cust_IdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Cust_Type
        {
            get
            {
                return this.Cust_TypeField;
            }
            set
            {
                this.Cust_TypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Product
        {
            get
            {
                return this.ProductField;
            }
            set
            {
                this.ProductField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Spread
        {
            get
            {
                return this.SpreadField;
            }
            set
            {
                this.SpreadField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustName
        {
            get
            {
                return this.CustNameField;
            }
            set
            {
                this.CustNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Basis
        {
            get
            {
                return this.BasisField;
            }
            set
            {
                this.BasisField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Applicable_For
        {
            get
            {
                return this.Applicable_ForField;
            }
            set
            {
                this.Applicable_ForField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Spread_Ccy
        {
            get
            {
                return this.Spread_CcyField;
            }
            set
            {
                this.Spread_CcyField = value;
            }
        }
        
        /// <summary>
        /// Rule_Priority is text, so "10" sorts before "9" if values are compared as strings rather
        /// than parsed.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Rule_Priority
        {
            get
            {
                return this.Rule_PriorityField;
            }
            set
            {
                this.Rule_PriorityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Deal_Direction
        {
            get
            {
                return this.Deal_DirectionField;
            }
            set
            {
                this.Deal_DirectionField = value;
            }
        }
        
        /// <summary>
        /// Active_YN is an unchecked string, and null or empty values pass through unchanged.
        /// Although declared last, it is written first.
        /// </summary>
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
    }
}
