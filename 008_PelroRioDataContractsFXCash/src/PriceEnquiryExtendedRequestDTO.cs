/*
 * Extends the price enquiry request with extra quote parameters, static information and pricing
 * flags, which the serializer writes after the base class's members. The base class lists this
 * type as a known type, so it can be sent where a PriceEnquiryRequestDTO is expected.
 */
namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// Holds the request parameters to get price of multiple currency pairs
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio/DataContracts/26/JUN/2018/PriceEnquiryExtendedRequestDTO")]
    public class PriceEnquiryExtendedRequestDTO : PriceEnquiryRequestDTO
    {
        /// <summary>
        /// The base constructor runs first and fills CustomerInfo and QuoteParams, and this one
        /// fills the other three. Neither constructor runs during deserialization.
        /// </summary>
        public PriceEnquiryExtendedRequestDTO()
        {
            AddtionalQuoteParams = new AdditionalQuoteRequestParamsDTO();
            AdditionalStaticInfo = new StaticInformation();
            PricingFlags = new PriceRequestFlagsDTO();
        }
        /// <summary>
        /// Input parameters for price enquiry.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 3)]
        public AdditionalQuoteRequestParamsDTO AddtionalQuoteParams
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember(Order = 4)]
        public StaticInformation AdditionalStaticInfo
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember(Order = 5)]
        public PriceRequestFlagsDTO PricingFlags
        {
            get;
            set;
        }
    }
}
