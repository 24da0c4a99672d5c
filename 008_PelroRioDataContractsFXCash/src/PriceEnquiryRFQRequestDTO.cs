using System;
using System.Runtime.Serialization;
using PelroRio.DataContracts.FXCash.Enums;

namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// KnownType lets a PriceEnquiryRFQExternalRequestDTO be sent where this base type is declared;
    /// removing it makes the serializer reject the derived type.
    /// </summary>
    [KnownType(typeof(PriceEnquiryRFQExternalRequestDTO))]
    [DataContract(Namespace = "http://PelroRio/DataContracts/16/APR/2018/PriceEnquiryRFQRequestDTO")]
    public class PriceEnquiryRFQRequestDTO
    {
        /// <summary>
        /// PelroRio Price Quote Ref 
        /// This Parameter is mandatory
        /// </summary>
        [DataMember(Order = 1)]
        public string PriceQuoteRef { get; set; }
    }

    /// <summary>
    /// PelroRio External Quote Price Enquiry RFQ Request DTO
    /// </summary>
    public class PriceEnquiryRFQExternalRequestDTO : PriceEnquiryRFQRequestDTO
    {
        /// <summary>
        /// PelroRio External Market Method Pricing Type.
        /// This Parameter is mandatory.
        /// </summary>
        [DataMember(Order = 2)]
        public PelroRioPricingType PricingType { get; set; }

    }
}
