/*
 * Wraps one response as a header followed by an RMW body, in fixed order. Either part may arrive
 * null.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW.DataContract
{
    [DataContract]
    public class FinIQRMWResponseDTO
    {
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }

        [DataMember(Order = 2)]
        public RMWResponseDTO RMWResponse { get; set; }
    }
}
