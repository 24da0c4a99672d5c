namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// KnownType lets the extended request be sent where this base type is declared. Without it,
    /// serialization of the subtype fails.
    /// </summary>
    [System.Runtime.Serialization.KnownType(typeof(PriceEnquiryExtendedRequestDTO))]
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio/DataContracts/07/MAR/2018/PriceEnquiryRequestDTO")]
    public class PriceEnquiryRequestDTO
    {
        /// <summary>
        /// DataContractSerializer does not run constructors when reading a message, so these
        /// defaults apply only to objects built in code. A received message without these elements
        /// leaves them null.
        /// </summary>
        public PriceEnquiryRequestDTO()
        {
            this.CustomerInfo = new CustomerInformationDTO();
            this.QuoteParams = new QuoteRequestParamsDTO();
        }

        /// <summary>
        /// Gets or sets the information on the customer.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public CustomerInformationDTO CustomerInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the input parameters for price enquiry.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 2)]
        public QuoteRequestParamsDTO QuoteParams
        {
            get;
            set;
        }
    }
}
