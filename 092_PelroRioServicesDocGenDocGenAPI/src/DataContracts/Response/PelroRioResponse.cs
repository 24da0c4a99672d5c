/*
 * Response for both outcomes: a Header with time and source, then a Body with status plus either
 * the file or error details.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.DocGenAPI.DataContracts.Response
{
    [DataContract(Name = "Response")]
    public class PelroRioResponse
    {
        [DataMember(Order = 1, IsRequired = true)]
        public PelroRioResponseHeader Header { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public PelroRioResponseBody Body { get; set; }

    }
}
