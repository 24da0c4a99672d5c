using PelroRio.DataContracts.FinTELREREXBestPrice;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// This Data Contract returns the response to the FXCash for External Pricing.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://PelroRio/DataContracts/27/JUN/2018/ExternalPricingResponseDTO")]
    public class ExternalPricingResponseDTO
    {
        /// <summary>
        /// The constructor fills the provider list, so code building a response can add to it
        /// directly. The DataContractSerializer does not run constructors, so a deserialized
        /// message with no provider entries can still leave this list null.
        /// </summary>
        public ExternalPricingResponseDTO()
        {
            // Callers reading a received message should check for null before enumerating this
            // list.
            PriceProviderResponse = new List<PriceProviderResponseDTO>();
        }
        /// <summary>
        /// Attribute This contains the unique id which can be used to book the quote returned for the selected provider
        /// </summary>
        [DataMember(Order = 1)]
        public string BestPriceQuoteId { get; set; }

        /// <summary>
        /// Attribute This contains the external quote id corresponding to the selected quote returned from different providers.
        /// </summary>
        [DataMember(Order = 2)]
        public string BestPriceExternalQuoteID { get; set; }

        /// <summary>
        /// Attribute This contains the details of the service provider whose quote is returned for best price (Quote with highest rate).
        /// </summary>
        [DataMember(Order = 3)]
        public string BestPriceProviderID { get; set; }

        /// <summary>
        /// Attribute This contains the expiry time of the quote that is being returned (Quote with highest rate).
        /// </summary>
        [DataMember(Order = 4)]
        public DateTime? BestPriceQuoteValidTill { get; set; }

        /// <summary>
        /// List This contains the pricing information from different third party providers.
        /// </summary>
        [DataMember(Order = 5)]
        public List<PriceProviderResponseDTO> PriceProviderResponse { get; set; }

    }
}
