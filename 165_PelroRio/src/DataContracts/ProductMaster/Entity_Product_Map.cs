/*
 * Represents one row keyed by three ints, with two flag strings and five general strings, all as
 * pass-through data members under a shared EPM_ prefix.
 */
namespace PelroRio.DataContracts.ProductMaster
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Every member carries the EPM_ prefix, so the sequence is decided by the rest of the name:
    /// EPM_ActiveYN, EPM_AutoSubscribeYN, EPM_EntityId, EPM_ID, EPM_Misc1 to EPM_Misc5,
    /// EPM_ProductId.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Entity_Product_Map : object
    {
        
        /// <summary>
        /// EPM_ID, EPM_EntityId and EPM_ProductId are ints that default to 0. Nothing here ties
        /// them to any other record.
        /// </summary>
        private int EPM_IDField;
        
        private int EPM_EntityIdField;
        
        private int EPM_ProductIdField;
        
        /// <summary>
        /// These flag members are named differently from Auto_Subscribe_YN and Active_YN in
        /// EntityProductSelect, so the two contracts do not share these elements.
        /// </summary>
        private string EPM_AutoSubscribeYNField;
        
        private string EPM_ActiveYNField;
        
        /// <summary>
        /// EPM_Misc1 through EPM_Misc5 are free strings. A new EPM_Misc6 would sort after EPM_Misc5
        /// and before EPM_ProductId on the wire.
        /// </summary>
        private string EPM_Misc1Field;
        
        private string EPM_Misc2Field;
        
        private string EPM_Misc3Field;
        
        private string EPM_Misc4Field;
        
        private string EPM_Misc5Field;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EPM_ID
        {
            get
            {
                return this.EPM_IDField;
            }
            set
            {
                this.EPM_IDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EPM_EntityId
        {
            get
            {
                return this.EPM_EntityIdField;
            }
            set
            {
                this.EPM_EntityIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EPM_ProductId
        {
            get
            {
                return this.EPM_ProductIdField;
            }
            set
            {
                this.EPM_ProductIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EPM_AutoSubscribeYN
        {
            get
            {
                return this.EPM_AutoSubscribeYNField;
            }
            set
            {
                this.EPM_AutoSubscribeYNField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EPM_ActiveYN
        {
            get
            {
                return this.EPM_ActiveYNField;
            }
            set
            {
                this.EPM_ActiveYNField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EPM_Misc1
        {
            get
            {
                return this.EPM_Misc1Field;
            }
            set
            {
                this.EPM_Misc1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EPM_Misc2
        {
            get
            {
                return this.EPM_Misc2Field;
            }
            set
            {
                this.EPM_Misc2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EPM_Misc3
        {
            get
            {
                return this.EPM_Misc3Field;
            }
            set
            {
                this.EPM_Misc3Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EPM_Misc4
        {
            get
            {
                return this.EPM_Misc4Field;
            }
            set
            {
                this.EPM_Misc4Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EPM_Misc5
        {
            get
            {
                return this.EPM_Misc5Field;
            }
            set
            {
                this.EPM_Misc5Field = value;
            }
        }
    }
}
