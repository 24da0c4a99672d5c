/*
 * Represents one pair setup record as eight data members whose names all start with _EPS_, and
 * each property simply reads or writes its backing field. The id and priority are ints, the
 * creation time is a DateTime, and the rest are strings.
 */
namespace PelroRio.DataContracts.EntityPairSetup
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// No member sets Order, so the part after the shared prefix decides the sequence: _EPS_Allow,
    /// _EPS_CreatedAt, _EPS_CreatedBy, _EPS_Entity, _EPS_Id, _EPS_Pair, _EPS_Priority, _EPS_Type.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DC_GetPairSetupData : object
    {
        
        /// <summary>
        /// _EPS_Id defaults to 0 when the element is absent, which cannot be told apart from a real
        /// id of 0.
        /// </summary>
        private int _EPS_IdField;
        
        private string _EPS_EntityField;
        
        private string _EPS_TypeField;
        
        private string _EPS_PairField;
        
        /// <summary>
        /// Because _EPS_Priority is an int, a payload value such as "high", or one above
        /// 2147483647, fails deserialization instead of being stored.
        /// </summary>
        private int _EPS_PriorityField;
        
        private string _EPS_AllowField;
        
        private System.DateTime _EPS_CreatedAtField;
        
        private string _EPS_CreatedByField;
        
        /// <summary>
        /// The leading underscore is part of the element name, since the attribute gives no Name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int _EPS_Id
        {
            get
            {
                return this._EPS_IdField;
            }
            set
            {
                this._EPS_IdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string _EPS_Entity
        {
            get
            {
                return this._EPS_EntityField;
            }
            set
            {
                this._EPS_EntityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string _EPS_Type
        {
            get
            {
                return this._EPS_TypeField;
            }
            set
            {
                this._EPS_TypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string _EPS_Pair
        {
            get
            {
                return this._EPS_PairField;
            }
            set
            {
                this._EPS_PairField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int _EPS_Priority
        {
            get
            {
                return this._EPS_PriorityField;
            }
            set
            {
                this._EPS_PriorityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string _EPS_Allow
        {
            get
            {
                return this._EPS_AllowField;
            }
            set
            {
                this._EPS_AllowField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime _EPS_CreatedAt
        {
            get
            {
                return this._EPS_CreatedAtField;
            }
            set
            {
                this._EPS_CreatedAtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string _EPS_CreatedBy
        {
            get
            {
                return this._EPS_CreatedByField;
            }
            set
            {
                this._EPS_CreatedByField = value;
            }
        }
    }
}
