using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace= "http://PelroRio/DataContracts/27/JUN/2018/QuoteRequestParamsDTO")]
    public class QuoteRequestParamsDTO
    {

        /// <summary>
        /// Both legs are created so code building a request can fill them in directly. A
        /// deserialized request skips this constructor, so a leg missing from the message stays
        /// null.
        /// </summary>
        public QuoteRequestParamsDTO() 
        {
            NearLeg = new PriceRequestLegDTO();
            // FarLeg always exists after construction, even for single-leg products, so check
            // whether it is in use rather than whether it is null.
            FarLeg = new PriceRequestLegDTO();
        }

        /// <summary>
        /// Attribute This parameter identifies the product code for the product being requested. These codes are known only by the external system in addition to PelroRio middle tier system.<para>Accepted value: "SPOT" , "FORWARD", "SWAP, "NDF", "NDFSWAP"</para> <para>This paramenter is Mandatory</para>
        /// </summary>
        [DataMember(Order = 1)]
        public string ProductCode { get; set; }

        /// <summary>
        /// Attribute This parameter identifies the currency pair which is being requested. This code is known only by the external system. The code entered here must match a code defined within the mid-market feed.
        /// </summary>
        [DataMember(Order = 2)]
        public string CurrencyPair { get; set; }
        /// <summary>
        ///  This parameter identifies the side being requested. In most FX applications the currency pair is identified in the <CcyPairCode> so the direction is needed clarify the want to buy or sell the left currency.<para>This paramenter is Mandatory</para><para>Accepted value: "BUY", "SELL".</para>
        /// </summary>
        [DataMember(Order = 3)]
        public string Direction { get; set; }
        /// <summary>
        /// Attribute This parameter identifies the purpose code for external system which would be applicable for the corresponding trade booking.
        /// </summary>
        [DataMember(Order = 4)]
        public string PurposeCode { get; set; }
        /// <summary>
        /// Attribute  <para>This parameter identifies the near leg information for the pricing</para><para>This paramenter is Mandatory</para>
        /// </summary>
        [DataMember(Order = 5)]
        public PriceRequestLegDTO NearLeg { get; set; }
        /// <summary>
        /// Attribute <para> This parameter identifies the far leg information for the pricing</para> <para>This paramenter is Mandatory</para>
        /// </summary>
        [DataMember(Order = 6)]
        public PriceRequestLegDTO FarLeg { get; set; }
        /// <summary>
        /// Attribute This parameter indicates that the request is for indicative pricing irrespective of the Chanel or Pricing Type.
        /// </summary>
        [DataMember(Order = 7)]
        public bool IsIndicativePrice { get; set; }
        /// <summary>
        /// Attribute <para>This parameter indicates that the request is for TOD/TOM pricing irrespective of the Chanel or Pricing Type</para>
        /// </summary>
        [DataMember(Order = 8)]
        public bool IsTimeOptions { get; set; }
    }
}
