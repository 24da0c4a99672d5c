/*
 * Extends the price enquiry response with an exception-rule result and an external quote response,
 * both written after the base members. The constructor creates ExternalPriceResponse, while
 * ExcpetionRule starts null.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio/DataContracts/05/OCT/2018/PriceEnquiryExtendedResponseDTO")]
    public class PriceEnquiryExtendedResponseDTO : PriceEnquiryResponseDTO
    {
        /// <summary>
        /// This constructor is skipped during deserialization, so an absent ExternalPriceResponse
        /// element leaves the property null.
        /// </summary>
        public PriceEnquiryExtendedResponseDTO()
        {
            ExternalPriceResponse = new ExternalPricingResponseDTO();
        }
        [System.Runtime.Serialization.DataMember(Order = 8)]
        public FXExceptionRulesResponseDTO ExcpetionRule { get; set; }

        /// <summary>
        /// External Quote Response from other Third Party Quote Provider
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 9)]
        public ExternalPricingResponseDTO ExternalPriceResponse { get; set; }
    }
}
