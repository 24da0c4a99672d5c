/*
 * Identifies an entity by both ID and name; either may arrive null when omitted.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
    [DataContract()]
    public class ShowContainerID_Request
    {
        [DataMember]
        public string EntityID { get; set; }
        [DataMember]
        public string EntityName { get; set; }
    }
}
