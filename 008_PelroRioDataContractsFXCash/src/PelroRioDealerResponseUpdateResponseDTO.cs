/*
 * Reply to a dealer response update, made of a header, a bool DealerResponseUpdated flag and a
 * free-text remark.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    public class PelroRioDealerResponseUpdateResponseDTO
    {
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }

        /// <summary>
        /// The flag defaults to false when never set.
        /// </summary>
        [DataMember(Order = 2)]
        public bool DealerResponseUpdated { get; set; }

        [DataMember(Order = 3)]
        public string DealerResponseUpdatedRemark { get; set; }
    }
}
