/*
 * Wraps an RFQ price enquiry behind the shared request header.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace= "http://PelroRio/DataContracts/16/APR/2018/PelroRioPriceEnquiryRFQRequestDTO")]
    public class PelroRioPriceEnquiryRFQRequestDTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }

        /// <summary>
        /// Typed as the base class, whose KnownType lets a PriceEnquiryRFQExternalRequestDTO
        /// carrying PricingType travel in this member.
        /// </summary>
        [DataMember(Order = 2)]
        public PriceEnquiryRFQRequestDTO PriceEnquiryRequest { get; set; }

    }
}
