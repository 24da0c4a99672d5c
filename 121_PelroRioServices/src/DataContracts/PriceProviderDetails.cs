using PelroRio.Services.DataContracts;


using QuickFix;

namespace PelroRio.Services.DataContracts
{
    /// <summary>
    /// Contains the Price Provider Details with respective Quote ID attached for the corresponding RFS
    /// This details will be used by FIXRFSService to Process the Quote for the RFS that been requested for
    /// </summary>
    public class PriceProviderResponse
    {
        /// <summary>
        /// One instance per provider answer to an RFS; every field is a string, including
        /// timestamps and rates.
        /// </summary>
        public string QuoteId { get; set; }

        public string ExternalQuoteID { get; set; }

        public string QuoteResponseAt { get; set; }

        public string QuoteValidTill { get; set; }

        /// <summary>
        /// Flag kept apart from ResponseReceived, so a provider may have replied without the reply
        /// being counted as valid.
        /// </summary>
        public string ValidResponseReceived { get; set; }

        public string ResponseReceived { get; set; }

        /// <summary>
        /// Priority is text; ranking by it needs numeric parsing, otherwise "10" sorts before "9".
        /// </summary>
        public string Priority { get; set; }

        public string TradeDate { get; set; }

        public string NearValueDate { get; set; }

        public string NearFixingDate { get; set; }

        public string NearMaturityDate { get; set; }

        /// <summary>
        /// The Near fields describe the first leg; the Far fields are filled only for two-legged
        /// deals.
        /// </summary>
        public string NearSpotRate { get; set; }

        public string NearSwapPoint { get; set; }

        public string NearForwardRate { get; set; }

        public string FarValueDate { get; set; }

        public string FarFixingDate { get; set; }

        public string FarMaturityDate { get; set; }

        public string FarSpotRate { get; set; }

        public string FarSwapPoint { get; set; }

        public string FarForwardRate { get; set; }

        public string PriceProviderCode { get; set; }

        /// <summary>
        /// Best-price outcome and its log are carried per response, so each row can show why it was
        /// or was not chosen.
        /// </summary>
        public string BestPriceProvider { get; set; }

        public string FXCash_RFQID { get; set; }

        public string BestPriceLog { get; set; }

        public string QuoteAckStatus { get; set; }

        public string RejectionReason { get; set; }

        public string QuoteRequestId { get; set; }

        public string PriceProviderId { get; set; }

        public string PricingMode { get; set; }

        public string LoginID { get; set; }

    }

    /// <summary>
    /// Contains the Price Provider Details with respective Quote ID attached for the corresponding RFS
    /// This details will be used by FIXRFSService to Send the orders for respective Price Provider 
    /// and Associate the Quote ID
    /// </summary>
    public class PriceProviderRequest
    {
        /// <summary>
        /// Minimal key set for sending an order against a chosen quote; External_Quote_ID is the
        /// provider's own quote reference.
        /// </summary>
        public string RFQ_ID { get; set; }

        public string RFQ_Request_ID { get; set; }

        public string Price_Provider_ID { get; set; }

        public string External_Quote_ID { get; set; }

        public string Direction { get; set; }
    }
}
