/*
 * Defines the serializable messages of a best-price exchange: a request carrying an RFQ and its
 * pricing limits, a response holding one entry per price provider, a callback pair that carries
 * the same quote data as text, and a booking request and response for one chosen quote. Each inner
 * message is wrapped in an outer type that adds a request or response header. Every member has an
 * explicit DataMember Order and every type has its own contract namespace, so these attributes fix
 * the wire order and type identity, not the class or declaration layout. Response types create
 * their nested objects in constructors, so a newly built response can be filled in without null
 * checks.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PelroRio.DataContracts.FXCash;
using PelroRio.DataContracts.FXCash.Enums;

namespace PelroRio.DataContracts.FinTELREREXBestPrice
{
	#region FXBestPriceRequestDTO 
	[DataContract(Namespace = "http://PelroRio/DataContracts/27/MAR/2018/FXBestPriceRequestDTO")]
	public class FXBestPriceRequestDTO
	{
		/// <summary>
		/// No member here is marked IsRequired, so a message that omits a value-type member such as
		/// FXCash_RFQ_Id, MaxQuoteTimeOut or UseMaxTimeToLive deserializes to 0 or false instead of
		/// failing.
		/// </summary>
		[DataMember(Order = 1)]
		public long FXCash_RFQ_Id { get; set; }
		[DataMember(Order = 2)]
		public RFQDetailsDTO oRFQDetails { get; set; }
		[DataMember(Order = 3)]
		public string ClientDirection { get; set; }
		/// <summary>
		/// Order 4 is unused; Order values only rank members, so the gap changes nothing on the
		/// wire, but a member added later with Order 4 would be written between ClientDirection and
		/// PricingType.
		/// </summary>
		[DataMember(Order = 5)]
		public PelroRioPricingType PricingType { get; set; }
		[DataMember(Order = 6)]
		public string PriceProviders { get; set; }
		[DataMember(Order = 7)]
		public int MaxQuoteTimeOut { get; set; }
		[DataMember(Order = 8)]
		public int MinQuoteTimeOutForFirstQuoteRFQ { get; set; }
		[DataMember(Order = 9)]
		public int MinQuoteValidityPeriodRFQ { get; set; }
		[DataMember(Order = 10)]
		public bool UseMaxTimeToLive { get; set; }
		[DataMember(Order = 11)]
		public int MaxTimeToLive { get; set; }
		[DataMember(Order = 12)]
		public bool IgnoreValidTill { get; set; }
		[DataMember(Order = 13)]
		public PelroRioExternalPricingMode PricingMode { get; set; }
		[DataMember(Order = 14)]
		public string ProductCode { get; set; }

	}
	#endregion FXBestPriceRequestDTO

	#region PriceProviderCallbackRequestDTO 
	/// <summary>
	/// The callback request names a provider quote entirely through string ids, unlike the long ids
	/// used in FXBestPriceBookingRequestDTO, so numeric ids must be turned into text before they
	/// are set here.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/06/Jun/2018/PriceProviderCallbackRequestDTO")]
    public class PriceProviderCallbackRequestDTO
    {
		[DataMember(Order = 1)]
		public string RFQ_ID { get; set; }
		[DataMember(Order = 2)]
		public string RFQ_Request_ID { get; set; }
		[DataMember(Order = 3)]
		public string Price_Provider_ID { get; set; }
		[DataMember(Order = 4)]
		public string External_Quote_ID { get; set; }
		[DataMember(Order = 5)]
		public string LoginId { get; set; }
	}
	#endregion PriceProviderCallbackRequestDTO

    #region FXBestPriceResponseDTO 
    [DataContract(Namespace = "http://PelroRio/DataContracts/27/MAR/2018/FXBestPriceResponseDTO")]
	public class FXBestPriceResponseDTO
	{
		/// <summary>
		/// DataContractSerializer does not run constructors when it reads a message, so
		/// PriceResponse and ResponseDetails are non-null only for objects created in code; a
		/// deserialized response that lacks those elements leaves them null.
		/// </summary>
		public FXBestPriceResponseDTO()
		{
			this.PriceResponse = new List<PriceProviderResponseDTO>();
			this.ResponseDetails = new ResponseDetailsDTO();
		}

		/// <summary>
		/// One entry per provider quote, in the order the producer added them; an empty list means
		/// no quote was added, and each entry carries its own Priority instead of relying on list
		/// position.
		/// </summary>
		[DataMember(Order = 1)]
		public List<PriceProviderResponseDTO> PriceResponse { get; set; }
		[DataMember(Order = 2)]
		public ResponseDetailsDTO ResponseDetails { get; set; }
	}
	#endregion FXBestPriceResponseDTO

	#region PriceProviderCallbackResponseDTO 
	/// <summary>
	/// Text mirror of PriceProviderResponseDTO: Orders 1 to 28 match it member for member, but
	/// dates, rates, flags and Priority are strings, so a QuoteId of 1001 travels as "1001" and the
	/// receiver does the parsing. It then adds PricingMode at 29 and LoginId at 30, which moves
	/// AllInSwapPoints from Order 29 in the typed class to 31 here, so one cannot be read as the
	/// other.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/06/Jun/2018/PriceProviderCallbackResponseDTO")]
    public class PriceProviderCallbackResponseDTO
    {
        [DataMember(Order = 1)]
        public string QuoteId { get; set; }
        [DataMember(Order = 2)]		
		public string ExternalQuoteID { get; set; }
        [DataMember(Order = 3)]		
		public string QuoteResponseAt { get; set; }
        [DataMember(Order = 4)]		
		public string QuoteValidTill { get; set; }
        [DataMember(Order = 5)]
        public string ValidResponseReceived { get; set; }
        [DataMember(Order = 6)]
        public string ResponseReceived { get; set; }
        [DataMember(Order = 7)]
        public string Priority { get; set; }
        [DataMember(Order = 8)]
        public string TradeDate { get; set; }
        [DataMember(Order = 9)]
        public string NearValueDate { get; set; }
        [DataMember(Order = 10)]
        public string NearFixingDate { get; set; }
        [DataMember(Order = 11)]
        public string NearMaturityDate { get; set; }
        [DataMember(Order = 12)]
        public string NearSpotRate { get; set; }
        [DataMember(Order = 13)]
        public string NearSwapPoint { get; set; }
        [DataMember(Order = 14)]
        public string NearForwardRate { get; set; }
        [DataMember(Order = 15)]
        public string FarValueDate { get; set; }
        [DataMember(Order = 16)]
        public string FarFixingDate { get; set; }
        [DataMember(Order = 17)]
        public string FarMaturityDate { get; set; }
        [DataMember(Order = 18)]
        public string FarSpotRate { get; set; }
        [DataMember(Order = 19)]
        public string FarSwapPoint { get; set; }
        [DataMember(Order = 20)]
        public string FarForwardRate { get; set; }
        [DataMember(Order = 21)]
        public string PriceProviderCode { get; set; }
        [DataMember(Order = 22)]
        public string BestPriceProvider { get; set; }
        [DataMember(Order = 23)]
        public string FXCash_RFQID { get; set; }
		[DataMember(Order = 24)]
		public string BestPriceLog { get; set; }
		[DataMember(Order = 25)]
		public string QuoteAckStatus { get; set; }
		[DataMember(Order = 26)]
		public string RejectionReason { get; set; }
		[DataMember(Order = 27)]
		public string QuoteRequestId { get; set; }
		[DataMember(Order = 28)]
		public string PriceProviderId { get; set; }
		[DataMember(Order = 29)]
		public string PricingMode { get; set; }
		[DataMember(Order = 30)]
		public string LoginId { get; set; }
		[DataMember(Order = 31)]
		public string AllInSwapPoints { get; set; }
	}
	#endregion PriceProviderCallbackResponseDTO

	#region PriceProviderResponseDTO 
	/// <summary>
	/// Typed provider quote. Nullable dates and doubles let a quote leave any of them unset instead
	/// of showing 0 or DateTime.MinValue, while QuoteId, Priority and the two bools are
	/// non-nullable and read as 0 or false when missing.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/02/APR/2018/PriceProviderResponseDTO")]
	public class PriceProviderResponseDTO
	{
		[DataMember(Order = 1)]
		public long QuoteId { get; set; }
		[DataMember(Order = 2)]
		public string ExternalQuoteID { get; set; }
		[DataMember(Order = 3)]
		public DateTime? QuoteResponseAt { get; set; }
		[DataMember(Order = 4)]
		public DateTime? QuoteValidTill { get; set; }
		[DataMember(Order = 5)]
		public bool ValidResponseReceived { get; set; }
		[DataMember(Order = 6)]
		public bool ResponseReceived { get; set; }
		[DataMember(Order = 7)]
		public int Priority { get; set; }
		[DataMember(Order = 8)]
		public DateTime? TradeDate { get; set; }
		[DataMember(Order = 9)]
		public DateTime? NearValueDate { get; set; }
		[DataMember(Order = 10)]
		public DateTime? NearFixingDate { get; set; }
		[DataMember(Order = 11)]
		public DateTime? NearMaturityDate { get; set; }
		[DataMember(Order = 12)]
		public double? NearSpotRate { get; set; }
		[DataMember(Order = 13)]
		public double? NearSwapPoint { get; set; }
		[DataMember(Order = 14)]
		public double? NearForwardRate { get; set; }
		[DataMember(Order = 15)]
		public DateTime? FarValueDate { get; set; }
		[DataMember(Order = 16)]
		public DateTime? FarFixingDate { get; set; }
		[DataMember(Order = 17)]
		public DateTime? FarMaturityDate { get; set; }
		[DataMember(Order = 18)]
		public double? FarSpotRate { get; set; }
		[DataMember(Order = 19)]
		public double? FarSwapPoint { get; set; }
		[DataMember(Order = 20)]
		public double? FarForwardRate { get; set; }
		[DataMember(Order = 21)]
		public string PriceProviderCode { get; set; }
		[DataMember(Order = 22)]
		public string BestPriceProvider { get; set; }
        [DataMember(Order = 23)]
        public string FXCash_RFQID { get; set; }
		[DataMember(Order = 24)]
		public string BestPriceLog { get; set; }
		[DataMember(Order = 25)]
		public string QuoteAckStatus { get; set; }
		[DataMember(Order = 26)]
		public string RejectionReason { get; set; }
		[DataMember(Order = 27)]
		public string QuoteRequestId { get; set; }
		[DataMember(Order = 28)]
		public string PriceProviderId { get; set; }
		[DataMember(Order = 29)]
		public double? AllInSwapPoints { get; set; }
	}
	#endregion PriceProviderResponseDTO

	#region FinTELREREXBestPriceRequestDTO 
	/// <summary>
	/// Pairs a request header with the best-price body; with no constructor, both members stay null
	/// until the caller sets them.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/02/APR/2018/FinTELREREXBestPriceRequestDTO")]
    public class FinTELREREXBestPriceRequestDTO
    {
		[DataMember(Order = 1)]
		public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }
		[DataMember(Order = 2)]
        public FXBestPriceRequestDTO BestPriceEnquiryRequest { get; set; }
	}
	#endregion FinTELREREXBestPriceRequestDTO

	#region FinTELREREXBestPriceResponseDTO 
	[DataContract(Namespace = "http://PelroRio/DataContracts/02/APR/2018/FinTELREREXBestPriceResponseDTO")]
	public class FinTELREREXBestPriceResponseDTO
	{
		/// <summary>
		/// Creating this wrapper runs the FXBestPriceResponseDTO constructor too, so new
		/// FinTELREREXBestPriceResponseDTO() already has BestPriceResponseDTO.PriceResponse as an
		/// empty list and ResponseDetails as an empty object; as with the inner type,
		/// deserialization skips these constructors.
		/// </summary>
		public FinTELREREXBestPriceResponseDTO()
		{
			this.PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
			this.BestPriceResponseDTO = new FXBestPriceResponseDTO();
		}

		[DataMember(Order = 1)]
		public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }
		[DataMember(Order = 2)]
        public FXBestPriceResponseDTO BestPriceResponseDTO { get; set; }
	}
	#endregion FinTELREREXBestPriceResponseDTO

	#region FXBestPriceBookingResponseDTO 
	[DataContract(Namespace = "http://PelroRio/DataContracts/19/APR/2018/FXBestPriceBookingResponseDTO")]
	public class FXBestPriceBookingResponseDTO
	{
		/// <summary>
		/// Holds a single quote, not a list; the one built here has every nullable field null,
		/// QuoteId 0 and both bools false until it is filled.
		/// </summary>
		public FXBestPriceBookingResponseDTO()
		{
			this.PriceResponse = new PriceProviderResponseDTO();
			this.ResponseDetails = new ResponseDetailsDTO();
		}

		[DataMember(Order = 1)]
		public PriceProviderResponseDTO PriceResponse { get; set; }
		/// <summary>
		/// The client rates are decimal, while the provider quote in PriceResponse holds doubles,
		/// so copying a value such as NearForwardRate into one of these needs an explicit (decimal)
		/// cast.
		/// </summary>
		[DataMember(Order = 2)]
		public Decimal NearLegClientRate { get; set; }
		[DataMember(Order = 3)]
		public Decimal FarLegClientRate { get; set; }
		[DataMember(Order = 4)]
		public Decimal RMSpread { get; set; }
		[DataMember(Order = 5)]
		public StickyRateParameter StickyType { get; set; }
		[DataMember(Order = 6)]
		public ResponseDetailsDTO ResponseDetails { get; set; }
	}
	#endregion FXBestPriceBookingResponseDTO

	#region FinTELREREXBestPriceBookingResponseDTO 
	[DataContract(Namespace = "http://PelroRio/DataContracts/19/APR/2018/FinTELREREXBestPriceBookingResponseDTO")]
	public class FinTELREREXBestPriceBookingResponseDTO
    {
        /// <summary>
        /// Same pattern as FinTELREREXBestPriceResponseDTO: constructing it also constructs the
        /// booking body and its empty PriceResponse and ResponseDetails.
        /// </summary>
        public FinTELREREXBestPriceBookingResponseDTO()
        {
            this.PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
            this.BestPriceBookingResponseDTO = new FXBestPriceBookingResponseDTO();
        }

        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }
        [DataMember(Order = 2)]
        public FXBestPriceBookingResponseDTO BestPriceBookingResponseDTO { get; set; }
    }
	#endregion FinTELREREXBestPriceBookingResponseDTO

	#region FXBestPriceBookingRequestDTO 
	/// <summary>
	/// Booking request for one quote: it repeats the timing limits of FXBestPriceRequestDTO under
	/// different Order numbers (MaxQuoteTimeOut is 7 there and 5 here) and adds the spreads and
	/// rate checks applied to the chosen price.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/19/APR/2018/FXBestPriceBookingRequestDTO")]
	public class FXBestPriceBookingRequestDTO
	{
		[DataMember(Order = 1)]
		public long PelroRioPriceQuoteId { get; set; }
		[DataMember(Order = 2)]
		public string ExternalQuoteID { get; set; }
		/// <summary>
		/// PriceProviderId is a long here but a string in PriceProviderResponseDTO, so a value such
		/// as "17" taken from a quote must be parsed before it is set.
		/// </summary>
		[DataMember(Order = 3)]
		public long PriceProviderId { get; set; }
		[DataMember(Order = 4)]
		public string PriceProviderCode { get; set; }
		[DataMember(Order = 5)]
		public int MaxQuoteTimeOut { get; set; }
		[DataMember(Order = 6)]
		public bool UsePublishSubscribeModeForExternalPricing { get; set; }
		[DataMember(Order = 7)]
		public PelroRioExternalPricingMode PricingMode { get; set; }
		[DataMember(Order = 8)]
		public string ClientDirection { get; set; }
		[DataMember(Order = 9)]
		public long FXCash_RFQ_Id { get; set; }
		[DataMember(Order = 10)]
		public int MinQuoteTimeOutForFirstQuoteRFQ { get; set; }
		[DataMember(Order = 11)]
		public int MinQuoteValidityPeriodRFQ { get; set; }
		[DataMember(Order = 12)]
		public bool UseMaxTimeToLive { get; set; }
		[DataMember(Order = 13)]
		public int MaxTimeToLive { get; set; }
		[DataMember(Order = 14)]
		public decimal BestPriceValue { get; set; }
		[DataMember(Order = 15)]
		public decimal BankSpread { get; set; }
		[DataMember(Order = 16)]
		public decimal RMSpread { get; set; }
		[DataMember(Order = 17)]
		public decimal MinSpread { get; set; }
		[DataMember(Order = 18)]
		public decimal MaxSpread { get; set; }
		[DataMember(Order = 19)]
		public StickyRateParameter StickyType { get; set; }
		[DataMember(Order = 20)]
		public string ProductCode { get; set; }
		[DataMember(Order = 21)]
		public bool OverrideMinSpreadRules { get; set; }
		[DataMember(Order = 22)]
		public bool ValidateDealRateAgainstBoardRate { get; set; }
		/// <summary>
		/// BoardRate and ValidateDealRateAgainstVarianceInPercent both use Order 23; the serializer
		/// orders members with equal Order by name, so BoardRate is written first, and both come
		/// before Order 24.
		/// </summary>
		[DataMember(Order = 23)]
		public decimal BoardRate { get; set; }
		[DataMember(Order = 23)]
		public bool ValidateDealRateAgainstVarianceInPercent { get; set; }
		/// <summary>
		/// Nothing in the contract requires the minimum to be at most the maximum, and these
		/// percentages are doubles while BoardRate and the spreads are decimal, so comparing them
		/// needs a conversion.
		/// </summary>
		[DataMember(Order = 24)]
		public double MinAllowedDealRateVariancePercentage { get; set; }
		[DataMember(Order = 25)]
		public double MaxAllowedDealRateVariancePercentage { get; set; }
	}
	#endregion FXBestPriceBookingRequestDTO

	#region FinTELREREXBestPriceBookingRequestDTO 
	/// <summary>
	/// Header plus booking body; there is no constructor, so both members are null until set.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/19/APR/2018/FinTELREREXBestPriceBookingRequestDTO")]
	public class FinTELREREXBestPriceBookingRequestDTO
	{
		[DataMember(Order = 1)]
		public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }
		[DataMember(Order = 2)]
		public FXBestPriceBookingRequestDTO BestPriceBookingRequest { get; set; }
    }
	#endregion FinTELREREXBestPriceBookingRequestDTO
}
