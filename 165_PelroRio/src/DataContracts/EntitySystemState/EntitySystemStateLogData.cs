/*
 * Holds fifteen values describing a logged change to entity system state: the entity and the
 * object and key affected, current and previous values, a record id, a change type and flag, who
 * acted and when, and rateset and FX product details. Entity_Id is the only non-string member, a
 * long; even the action time is held as a string.
 */
namespace PelroRio.DataContracts.EntitySystemState
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// No member sets Order, so the wire order is AuditActionAt, AuditActionBy, Current_Value,
    /// Entity_Id, FXProductCode, FXProductName, FXRateSet_DisplayName, IUDType, Key_Field,
    /// Key_Value, OldNewFlag, Prev_Value, RatesetID, RecordID, System_Object.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class EntitySystemStateLogData : object
    {
        
        /// <summary>
        /// Entity_Id is a long here, unlike the string Entity_Id of EntitySystemStateData.
        /// Non-numeric text fails deserialization, and a missing element reads as 0.
        /// </summary>
        private long Entity_IdField;
        
        private string System_ObjectField;
        
        private string Key_FieldField;
        
        private string Key_ValueField;
        
        private string Current_ValueField;
        
        private string Prev_ValueField;
        
        /// <summary>
        /// RecordID is a string, so ids of any length or format are carried without numeric
        /// overflow.
        /// </summary>
        private string RecordIDField;
        
        /// <summary>
        /// IUDType and OldNewFlag are unchecked strings, and this class accepts any combination of
        /// the two.
        /// </summary>
        private string IUDTypeField;
        
        private string OldNewFlagField;
        
        private string AuditActionByField;
        
        /// <summary>
        /// AuditActionAt is text rather than a DateTime, so its format is whatever the sender
        /// writes, and no date parsing or time-zone handling happens on read.
        /// </summary>
        private string AuditActionAtField;
        
        /// <summary>
        /// RatesetID is a string here, while EntitySystemStateData and RatestInfo hold RatesetID as
        /// an int. A value such as "12" must be parsed before it can be compared with theirs.
        /// </summary>
        private string RatesetIDField;
        
        private string FXProductCodeField;
        
        private string FXRateSet_DisplayNameField;
        
        private string FXProductNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Entity_Id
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
        public string RecordID
        {
            get
            {
                return this.RecordIDField;
            }
            set
            {
                this.RecordIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IUDType
        {
            get
            {
                return this.IUDTypeField;
            }
            set
            {
                this.IUDTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OldNewFlag
        {
            get
            {
                return this.OldNewFlagField;
            }
            set
            {
                this.OldNewFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AuditActionBy
        {
            get
            {
                return this.AuditActionByField;
            }
            set
            {
                this.AuditActionByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AuditActionAt
        {
            get
            {
                return this.AuditActionAtField;
            }
            set
            {
                this.AuditActionAtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RatesetID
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
        
        /// <summary>
        /// FXProductName is declared last but written sixth, since without Order values declaration
        /// order has no effect.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FXProductName
        {
            get
            {
                return this.FXProductNameField;
            }
            set
            {
                this.FXProductNameField = value;
            }
        }
    }
}
