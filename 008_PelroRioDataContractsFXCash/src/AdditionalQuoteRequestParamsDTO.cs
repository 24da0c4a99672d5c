using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// The namespace is part of the contract, so changing it breaks clients that were built against
    /// it.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/27/JUN/2018/AdditionalQuoteRequestParamsDTO")]
    public class AdditionalQuoteRequestParamsDTO
    {
        /// <summary>
        /// Attribute  Comma separated Service Provider Ids for which external pricing is to be done. This attribute is applicable only when PricingType= External   
        /// This attribute is Mandatory
        /// </summary>
        [DataMember(Order = 1)]
        public string PriceProviders { get; set; }

        /// <summary>
        /// This attribute contains the rate key for the quote that should be used to reprice the indicative quote.
        /// This attribute is applicable only when IsIndicativePrice is true
        /// Caution:Please ensure failure is handled where parent quote ref is invalid as pricing will fail
        /// </summary>
        [DataMember(Order = 2)]
        public long ParentPriceQuoteRef { get; set; }

        /// <summary>
        /// Attribute This contains the trade date.
        /// This attribute is Mandatory.
        /// </summary>
        [DataMember(Order = 3, EmitDefaultValue = true)]
        public string TradeDate { get; set; }

        /// <summary>
        /// Attribute This contains the Fixing date if start date is null
        /// This attribute is Mandatory.
        /// </summary>
        [DataMember(Order = 4, EmitDefaultValue = true)]
        public string SpotDate { get; set; }

        /// <summary>
        /// Attribute This is applicable only for External Sticky Quotes
        /// 0 means No Sticky
        /// 1 means Client Side Sticky,
        /// 2 for External Sticky.
        /// 
        /// </summary>
        [DataMember(Order = 5, EmitDefaultValue = true)]
        public long StickyType { get; set; }

        /// <summary>
        /// Attribute Contains the Customer Rate based on the trade details.
        /// This is not Mandatory.
        /// </summary>    
        [DataMember(Order = 6, EmitDefaultValue = true)]
        public double CustomerRate { get; set; }

        /// <summary>
        /// Attribute Contains the RM Spread based on the trade details.
        /// This attribute is Mandatory.
        /// </summary>   
        [DataMember(Order = 7, EmitDefaultValue = true)]
        public double RMSpread { get; set; }

        /// <summary>
        /// Attribute This contains the Value date if the end date is null
        /// This attribute is Mandatory.
        /// </summary>
        [DataMember(Order = 8, EmitDefaultValue = true)]
        public string ValueDate { get; set; }
    }
}
