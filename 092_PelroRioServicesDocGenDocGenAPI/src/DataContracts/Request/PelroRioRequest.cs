/*
 * Top-level GenerateDocument request: a required Header of caller metadata, then a required Body
 * carrying the product.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.DocGenAPI.DataContracts.Request
{
    [DataContract(Name = "Request")]
    public class PelroRioRequest
    {
        [DataMember(Order=1, IsRequired = true)]
        public PelroRioRequestHeader Header { get; set; }

        [DataMember(Order=2, IsRequired = true)]
        public PelroRioRequestBody Body { get; set; }

    }
}
