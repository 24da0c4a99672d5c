/*
 * Wraps an RFQ status query, which holds only a price quote reference, under the standard request
 * header.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    public class FinIQRFQStatusRequestDTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }
        [DataMember(Order = 2)]
        public RFQStatusRequestDTO RFQStatusRequest { get; set; }
    }
}
