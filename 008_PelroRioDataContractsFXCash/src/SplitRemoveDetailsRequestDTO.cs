/*
 * Request envelope pairing the shared request header with the SplitRemoveDetailsDTO describing the
 * deal to act on.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    public class SplitRemoveDetailsRequestDTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }

        [DataMember(Order = 2)]
        public SplitRemoveDetailsDTO SplitRemoveDetails { get; set; }
    }
}
