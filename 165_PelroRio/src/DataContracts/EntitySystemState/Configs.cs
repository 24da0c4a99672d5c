/*
 * Bundles eight configuration values, all strings, into one contract so they travel together. Each
 * property passes its field through untouched, and nothing here interprets the values.
 */
namespace PelroRio.DataContracts.EntitySystemState
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Ordinal ordering puts uppercase-led names first, so the wire order is
    /// AllowAutoOnlineofflineSystemState, AppMode, ISRatesetIDExistsYN, IncludeFXAInSYSSTA,
    /// IncludeFXOInSYSSTA, p_Debug_Flag, strEnableBackwardCompatiblityForENTSYS,
    /// strShow_System_Online_Offline_GUI. ISRatesetIDExistsYN precedes IncludeFXAInSYSSTA because
    /// 'S' sorts before 'n'.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Configs : object
    {
        
        /// <summary>
        /// The flag-like members are strings, so no spelling or casing of their values is enforced,
        /// and null passes through as a nil element.
        /// </summary>
        private string ISRatesetIDExistsYNField;
        
        private string AppModeField;
        
        private string AllowAutoOnlineofflineSystemStateField;
        
        private string strShow_System_Online_Offline_GUIField;
        
        private string p_Debug_FlagField;
        
        private string IncludeFXOInSYSSTAField;
        
        private string IncludeFXAInSYSSTAField;
        
        private string strEnableBackwardCompatiblityForENTSYSField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ISRatesetIDExistsYN
        {
            get
            {
                return this.ISRatesetIDExistsYNField;
            }
            set
            {
                this.ISRatesetIDExistsYNField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AppMode
        {
            get
            {
                return this.AppModeField;
            }
            set
            {
                this.AppModeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AllowAutoOnlineofflineSystemState
        {
            get
            {
                return this.AllowAutoOnlineofflineSystemStateField;
            }
            set
            {
                this.AllowAutoOnlineofflineSystemStateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strShow_System_Online_Offline_GUI
        {
            get
            {
                return this.strShow_System_Online_Offline_GUIField;
            }
            set
            {
                this.strShow_System_Online_Offline_GUIField = value;
            }
        }
        
        /// <summary>
        /// The p_ and str prefixes belong to the element names. Dropping them from the property
        /// names would change the contract that senders must match.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string p_Debug_Flag
        {
            get
            {
                return this.p_Debug_FlagField;
            }
            set
            {
                this.p_Debug_FlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IncludeFXOInSYSSTA
        {
            get
            {
                return this.IncludeFXOInSYSSTAField;
            }
            set
            {
                this.IncludeFXOInSYSSTAField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IncludeFXAInSYSSTA
        {
            get
            {
                return this.IncludeFXAInSYSSTAField;
            }
            set
            {
                this.IncludeFXAInSYSSTAField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strEnableBackwardCompatiblityForENTSYS
        {
            get
            {
                return this.strEnableBackwardCompatiblityForENTSYSField;
            }
            // This name, spelling included, is the element name on the wire, so any edit to it has
            // to be matched by every party that reads or writes the contract.
            set
            {
                this.strEnableBackwardCompatiblityForENTSYSField = value;
            }
        }
    }
}
