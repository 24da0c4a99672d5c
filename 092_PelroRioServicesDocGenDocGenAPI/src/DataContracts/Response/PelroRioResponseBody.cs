/*
 * Result of one call: reference id, document id and SUCCESS or FAIL status. GeneratedDocument is
 * filled on success and ErrorDetails on failure, and both ids are 0 on failure.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.DocGenAPI.DataContracts.Response
{
    [DataContract(Name="Body")]
    public class PelroRioResponseBody
    {
        [DataMember(Order=1, Name="PelroRioReferenceId", IsRequired=true)]
        public int PelroRioReferenceId { get; set; }
        
        [DataMember(Order=2, Name="DocumentId", IsRequired=true)]
        public int DocumentID { get; set; }
        
        [DataMember(Order=3, Name="Status", IsRequired=true)]
        public string Status { get; set; }

        /// <summary>
        /// Shares order 3 with Status, so the serializer places these two alphabetically by member
        /// name, with GeneratedDocument first.
        /// </summary>
        [DataMember(Order = 3, Name="GeneratedDocument", IsRequired = true)]
        public PelroRioResponseBodyGeneratedFile GeneratedFile { get; set; }
        
        [DataMember(Order=4)]
        public PelroRioResponseBodyErrorDetails ErrorDetails { get; set; }

    }

}
