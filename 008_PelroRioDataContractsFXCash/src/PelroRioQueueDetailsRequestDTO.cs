/*
 * Defines shapes for deal detail lookups: a request holding a header and a deal number, a response
 * holding a header and an array of deal details, and a split-deal response that adds pair
 * information, an NDF pair flag and queue details.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    #region Request Response12

    public class PelroRioDealDetailsRequestDTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { set; get; }

        /// <summary>
        /// Deal_No is a string here, while ChildDealDetailsDTO and PushTokenResponseDTO hold deal
        /// numbers as long.
        /// </summary>
        [DataMember(Order = 2)]
        public string Deal_No { set; get; }
    }


    #endregion
}

namespace PelroRio.DataContracts.FXCash
{
    public class PelroRioDealDetailsResponseDTO
    {
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { set; get; }

        [DataMember(Order = 2)]
        public DealDetailsDTO[] DealDetails { set; get; }

    }
}







namespace PelroRio.DataContracts.FXCash
{
    public class PelrorioSplitDealDetailsResponseDTO
    {

        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { set; get; }

        [DataMember(Order = 2)]
        public SplitDealDetailsDTO[] DealDetails { set; get; }

        [DataMember(Order = 3)]
        public EntityTradablePairsDTO DealPairInfo { set; get; }

        [DataMember(Order = 4)]
        public bool NDFPairYN { set; get; }

        [DataMember(Order = 5)]
        public QueueDetailsDTO[] DealQueueDetails { set; get; }
    }
}
