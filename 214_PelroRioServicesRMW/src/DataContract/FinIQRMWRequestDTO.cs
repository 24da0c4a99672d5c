/*
 * Wraps one request as a header followed by an RMW body, in that fixed order. Either part may
 * arrive null.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW.DataContract
{
    [DataContract]
    public class FinIQRMWRequestDTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }

        [DataMember(Order = 2)]
        public RMWRequestDTO RMWRequest { get; set; }
    }
}
