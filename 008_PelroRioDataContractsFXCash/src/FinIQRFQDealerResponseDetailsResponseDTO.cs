/*
 * Response envelope for a dealer RFQ lookup: the response header, then the quoted pair, the RFQ's
 * own details and the dealer's reply record, in that serialized order.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    public class FinIQRFQDealerResponseDetailsResponseDTO
    {
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }

        [DataMember(Order = 2)]
        public EntityTradablePairsDTO QuotedPairInformation { get; set; }

        [DataMember(Order = 3)]
        public RFQDetailsDTO RFQDetails { get; set; }

        [DataMember(Order = 4)]
        public RFQDealerResponseDetailsDTO RFQDealerResponseDetails { get; set; }

    }

}
