/*
 * Returns bulk split deal details as an array, together with the entity's tradable pair
 * information and an array of queue details, all under the response header.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    public class PelroRioBulkSplitDealDetailsResponseDTO
	{
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }
        [DataMember(Order = 2)]
        public BulkSplitDealDetailsDTO[] DealDetails { get; set; }
        [DataMember(Order = 3)]
        public EntityTradablePairsDTO DealPairInfo { get; set; }
        [DataMember(Order = 4)]
        public QueueDetailsDTO[] DealQueueDetails { get; set; }
	}
}
