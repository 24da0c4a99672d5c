namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// Contains the price quote response to PelroRioEnquiry.
    /// </summary>
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PriceEnquiryResponseDTO))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PriceEnquiryExtendedResponseDTO))] 
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio/DataContracts/05/OCT/2018/PriceEnquiryResponseDTO")]
    public class PriceEnquiryResponseDTO
    {
        /// <summary>
        /// These defaults are not applied on deserialization, so a received response may carry null
        /// legs or details.
        /// </summary>
        public PriceEnquiryResponseDTO()
        {
            this.NearLeg = new PricingLegDTO();
            this.FarLeg = new PricingLegDTO();            
            this.ResponseDetails = new ResponseDetailsDTO();
        }
        /// <summary>
        /// Gets or sets the PelroRio generated unique reference number for the price quote.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public long PriceQuoteRef
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the price details for the first tenor leg for a spot/swap trade in case of near or spot tenor trades
        /// Case 1:
        /// If currency pair = SGD/JPY and trade date = 20 June 2015, then
        ///     Near tenor leg - fixing date = 20 June 2015, SpotDate = 22 June 2015
        ///     Far tenor leg - fixing date = 22 June 2015, SpotDate = 24 Jun 2015  
        /// Case 2:
        /// If currency pair = USD/PHP and trade date = 20 June 2015, then
        ///     Near tenor leg - fixing date = 20 June 2015, SpotDate = 23 June 2015
        ///     Far tenor leg - fixing date = 20 June 2015, SpotDate = 23 Jun 2015
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 2)]
        public PricingLegDTO NearLeg
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the price details for the second tenor leg for a spot/swap trade.
        /// In case of near or spot tenor trades, the far leg spot date will be same as near leg spot date.
        /// Case 1:
        /// If currency pair = SGD/JPY and trade date = 20 June 2015, then
        ///     Near tenor leg - fixing date = 20 June 2015, SpotDate = 22 June 2015
        ///     Far tenor leg - fixing date = 22 June 2015, SpotDate = 24 Jun 2015  
        /// Case 2:
        /// If currency pair = USD/PHP and trade date = 20 June 2015, then
        ///     Near tenor leg - fixing date = 20 June 2015, SpotDate = 23 June 2015
        ///     Far tenor leg - fixing date = 20 June 2015, SpotDate = 23 Jun 2015
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 3)]
        public PricingLegDTO FarLeg
        {
            get;
            set;
        }

        /// <summary>
        /// True if the prices fetched are not final prices. This is indicative prices meant for only price display purpose.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 4)]
        public bool IsIndicativePrice
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the quote start time.
        /// Format - yyyy-MM-dd HH:mm:ss.ff
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 5)]
        public string QuoteStartDatetime
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the quote end time.
        /// Format - yyyy-MM-dd HH:mm:ss.ff
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 6)]
        public string QuoteEndDateTime
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the dealer remark. its optional field.
        /// if dealer remark is null or empty then price quote remark will be used for logging purpose at the end of the deal.        
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 7)]
        public string DealerRemark
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the response details for price inquiry such as MessageCode, Message
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 8)]
        public ResponseDetailsDTO ResponseDetails
        {
            get;
            set;
        } 
    }
}
