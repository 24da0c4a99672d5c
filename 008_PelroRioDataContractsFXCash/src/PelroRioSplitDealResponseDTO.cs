/*
 * Split reply that carries the same SplitParentDealDTO and SplitChildDealDTO array shapes as
 * PelroRioSplitDealRequestDTO, plus a header and details.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    public class PelroRioSplitDealResponseDTO
    {
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }

        [DataMember(Order = 2)]
        public SplitParentDealDTO SplitParentDeal { get; set; }

        [DataMember(Order = 3)]
        public SplitChildDealDTO[] SplitChildDeals { get; set; }

        /// <summary>
        /// This class has no constructor that fills ResponseDetails, so the property stays null
        /// until it is assigned.
        /// </summary>
        [DataMember(Order = 4)]
        public ResponseDetailsDTO ResponseDetails { get; set; }
    }
}
