using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash.Enums
{
    /// <summary>
    /// This namespace is the same one used by PelroRioPricingType, so both contracts share one XML
    /// namespace and differ only by type name.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/27/MAR/2018/PelroRioPricingType")]
    public enum PelroRioInquiryType
    {
        /// <summary>
        /// Represents the case where the customer is seeking indicative prices without committing to a trade
        /// </summary>
        [EnumMember]
        RFQ,

        /// <summary>
        /// Represents the case where the customer is seeking firm prices for the purpose of entering into a trade
        /// </summary>
        [EnumMember]
        Deal
    }
}
