/*
 * Envelope that pairs a request header with the RIS wrapper as its body, serialized under the
 * names PelroRioRequestHeader and PelroRioRequestBody.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTLREST
{
    [DataContract]
    public class UCPServiceRequest_RIS
    {
        [DataMember(Name = "PelroRioRequestHeader")]
        public PelroRioServiceRequestHeader PelroRioRequestHeader { get; set; }

        [DataMember(Name = "PelroRioRequestBody")]
        public DC_UCPWrapper_RIS PelroRioRequestBody { get; set; }
    }
}
