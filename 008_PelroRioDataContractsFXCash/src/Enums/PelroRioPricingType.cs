using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash.Enums
{
    /// <summary>
    /// The namespace matches PelroRioInquiryType, so the two contracts share one XML namespace.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/27/MAR/2018/PelroRioPricingType")]
    public enum PelroRioPricingType
    {
        /// <summary>
        /// Represents the case where PelroRio pricing engine is required to internally compute the prices based on the input rates
        /// </summary>
        [EnumMember]
        PELRORIO_INTERNAL,

        /// <summary>
        /// Represents the case where the customer is providing internal prices which PelroRio can use instead of computing themselves
        /// </summary>
        [EnumMember]
        INTERNAL,

        /// <summary>
        /// Represents the case where customer is requesting PelroRio pricing engine to get prices from a list of price providers
        /// </summary>
        [EnumMember]
        EXTERNAL,

        /// <summary>
        /// Represents the case where the customer is requesting PelroRio pricing engine to execute a price engine which will query both the PelroRio pricing engine and list of external price providers and use the best solution
        /// </summary>
        [EnumMember]
        BEST_PRICE
    }
}
