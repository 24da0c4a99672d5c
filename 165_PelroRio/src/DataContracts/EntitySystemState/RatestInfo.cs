/*
 * Describes one rateset as three plain serialized members: an int id, a name and a display name.
 */
namespace PelroRio.DataContracts.EntitySystemState
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// The wire order is RatesetDisplayName, RatesetID, RatesetName, because after the shared
    /// prefix 'D' sorts before 'I' and 'I' before 'N'.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class RatestInfo : object
    {
        
        /// <summary>
        /// RatesetID reads as 0 when absent, which this class does not distinguish from a real id
        /// of 0.
        /// </summary>
        private int RatesetIDField;
        
        private string RatesetNameField;
        
        private string RatesetDisplayNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RatesetID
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
        public string RatesetName
        {
            get
            {
                return this.RatesetNameField;
            }
            set
            {
                this.RatesetNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RatesetDisplayName
        {
            get
            {
                return this.RatesetDisplayNameField;
            }
            set
            {
                this.RatesetDisplayNameField = value;
            }
        }
    }
}
