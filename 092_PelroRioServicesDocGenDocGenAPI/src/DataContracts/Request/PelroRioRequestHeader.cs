/*
 * Caller metadata. RequestEntityId and RequestEntityName go to document generation, RequestBy
 * becomes both the logger's and the generator's login id, and the remaining fields are only
 * validated.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.DocGenAPI.DataContracts.Request
{
    [DataContract(Name="Header")]
    public class PelroRioRequestHeader
    {
        [DataMember(Order=1, IsRequired = true)]
        public int RequestEntityId { get; set; }
        
        [DataMember(Order=2, IsRequired = true)]
        public string RequestEntityName { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public string RequestId { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public string RequestBy { get; set; }

        /// <summary>
        /// Kept as a string; validation only checks that it is non-null, so any text is accepted.
        /// </summary>
        [DataMember(Order = 5, IsRequired = true)]
        public string RequestAt { get; set; }

        [DataMember(Order = 6, IsRequired = true)]
        public string RequestSourceSystem { get; set; }
    }
}
