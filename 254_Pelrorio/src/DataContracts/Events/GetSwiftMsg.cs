using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Events
{
    /// <summary>
    /// This class defines the data contract is to Get Swift Messge
    /// </summary> 
    public class GetSwiftMsg
    {
        /// <summary>
        /// SwiftMessge reads only TokenId, matched against TPS_TI_ID. The other members marked
        /// mandatory are not used by that query.
        /// </summary>
        [DataMember]
        public string TokenId { get; set; }

        /// <summary>
        /// NoteMaster Id [Mandatory]
        /// </summary>
        [DataMember]
        public string NoteMasterId { get; set; }

        /// <summary>
        /// Mode [Mandatory]
        /// </summary>
        [DataMember]
        public string Mode { get; set; }

        /// <summary>
        /// Login ID [Mandatory]
        /// </summary> 
        [DataMember]
        public string LoginId { get; set; }
    }
}
