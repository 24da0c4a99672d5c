namespace PelroRio.DataContracts.Events
{
    using System.Runtime.Serialization;

    /// <summary>
    /// This class defines the data contract to load Event status Tab.
    /// </summary> 
    public class FillEventStatusTab
    {
        /// <summary>
        /// TokenId [Mandatory].
        /// </summary> 
        [DataMember]
        public string tokenId { get; set; }

        /// <summary>
        /// User Id.
        /// </summary> 
        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public string RhActionClass { get; set; }
    }
}
