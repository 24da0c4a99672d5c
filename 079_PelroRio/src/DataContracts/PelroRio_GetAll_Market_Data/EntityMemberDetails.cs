/*
 * Wraps a single member identifier, held as a string, in a serializable data contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
    [DataContract]
    public class EntityMemberDetails
    {
        [DataMember]
        public string Member_Id { get; set; }
    }
}
