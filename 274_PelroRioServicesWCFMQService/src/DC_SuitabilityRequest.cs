/*
 * Defines a WCF data contract that carries one suitability request as a flat set of strings:
 * fields prefixed ER_ and EP_, product-code fields, and four fixed slots for up to four
 * underlyings. Every member is a string, so dates, prices, percentages and flags travel as text,
 * and nothing here parses or checks them. EQC_Suitability_Details in ParseFIXResponse.cs holds a
 * list of these records.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.WCFMQService
{
	/// <summary>
	/// With no Name or Namespace set, the contract name is the class name and its namespace comes
	/// from the CLR namespace PelroRio.Services.WCFMQService, so renaming or moving the class
	/// changes the contract that callers must match.
	/// </summary>
	[DataContract]
    public class DC_SuitabilityRequest
    {
        /// <summary>
        /// DownStream_PP_ID, ER_PP_ID and PP_CODE are three separate members; setting one does not
        /// fill the others.
        /// </summary>
        [DataMember]
        public string DownStream_PP_ID { get; set; }

        /// <summary>
        /// Members without an Order are serialized in alphabetical order by name, not in
        /// declaration order, so rearranging these declarations leaves the wire output unchanged.
        /// </summary>
        [DataMember]
        public string ER_Type { get; set; }

        [DataMember]
        public string ER_BarrierMonitoringMode { get; set; }

        /// <summary>
        /// Flags whose names end in _YN are plain strings; any text, including null, is accepted,
        /// and readers must compare the exact values the sender writes.
        /// </summary>
        [DataMember]
        public string ER_InterBankPriceSolve_YN { get; set; }

        [DataMember]
        public string ER_UnderlyingCode_Type { get; set; }

        [DataMember]
        public string ER_UnderlyingCode { get; set; }

        [DataMember]
        public string ER_TenorType { get; set; }

        [DataMember]
        public string ER_Tenor { get; set; }

        /// <summary>
        /// Dates and times such as ER_TradeDate and ER_TransactionTime are never converted to
        /// DateTime here, so their format is whatever the sender put in the string.
        /// </summary>
        [DataMember]
        public string ER_TradeDate { get; set; }

        [DataMember]
        public string ER_QuoteRequestId { get; set; }

        [DataMember]
        public string ER_SecurityDescription { get; set; }

        [DataMember]
        public string ER_QuoteType { get; set; }

        [DataMember]
        public string ER_BuySell { get; set; }

        /// <summary>
        /// Quantities and amounts are held as text, so "1000000" and "1,000,000" are both accepted,
        /// and any numeric conversion happens wherever the values are read.
        /// </summary>
        [DataMember]
        public string ER_CashOrderQuantity { get; set; }

        [DataMember]
        public string ER_CashCurrency { get; set; }

        [DataMember]
        public string ER_TransactionTime { get; set; }

        [DataMember]
        public string ER_ProductDefinition { get; set; }

        [DataMember]
        public string ER_Text { get; set; }

        [DataMember]
        public string ER_Symbol { get; set; }

        [DataMember]
        public string ER_Exchange { get; set; }

        [DataMember]
        public string ER_SolveFor { get; set; }

        [DataMember]
        public string ER_UseSoftTenor_YN { get; set; }

        [DataMember]
        public string ER_KI_ObservationFrequency { get; set; }

        /// <summary>
        /// This begins the first of four underlying slots, each with the same eight members: a BBG
        /// code field followed by Code, LongName, RiskRating, AdvisoryFlag, ISINCode, LongName2 and
        /// Currency. A request with fewer underlyings leaves the later slots null.
        /// </summary>
        [DataMember]
        public string ER_UnderlyingBBGCode1 { get; set; }

        [DataMember]
        public string EP_CouponPercentage { get; set; }

        [DataMember]
        public string EP_BarrierPercentage { get; set; }

        [DataMember]
        public string EP_IssueDate { get; set; }

        [DataMember]
        public string Underlying1Code { get; set; }

        [DataMember]
        public string Underlying1LongName { get; set; }

        [DataMember]
        public string Underlying1RiskRating { get; set; }

        [DataMember]
        public string Underlying1AdvisoryFlag { get; set; }

        [DataMember]
        public string Underlying1ISINCode { get; set; }

        [DataMember]
        public string Underlying1LongName2 { get; set; }

        [DataMember]
        public string Underlying1Currency { get; set; }

        /// <summary>
        /// Second underlying slot, with the same eight-member shape as the first.
        /// </summary>
        [DataMember]
        public string ER_UnderlyingBBGCode2 { get; set; }

        [DataMember]
        public string Underlying2Code { get; set; }

        [DataMember]
        public string Underlying2LongName { get; set; }

        [DataMember]
        public string Underlying2RiskRating { get; set; }

        [DataMember]
        public string Underlying2AdvisoryFlag { get; set; }

        [DataMember]
        public string Underlying2ISINCode { get; set; }

        [DataMember]
        public string Underlying2LongName2 { get; set; }

        [DataMember]
        public string Underlying2Currency { get; set; }

        [DataMember]
        public string ER_UnderlyingBBGCode3 { get; set; }

        [DataMember]
        public string Underlying3Code { get; set; }

        [DataMember]
        public string Underlying3LongName { get; set; }

        [DataMember]
        public string Underlying3RiskRating { get; set; }

        [DataMember]
        public string Underlying3AdvisoryFlag { get; set; }

        [DataMember]
        public string Underlying3ISINCode { get; set; }

        [DataMember]
        public string Underlying3LongName2 { get; set; }

        [DataMember]
        public string Underlying3Currency { get; set; }

        [DataMember]
        public string ER_UnderlyingBBGCode4 { get; set; }

        [DataMember]
        public string Underlying4Code { get; set; }

        [DataMember]
        public string Underlying4LongName { get; set; }

        [DataMember]
        public string Underlying4RiskRating { get; set; }

        [DataMember]
        public string Underlying4AdvisoryFlag { get; set; }

        [DataMember]
        public string Underlying4ISINCode { get; set; }

        [DataMember]
        public string Underlying4LongName2 { get; set; }

        [DataMember]
        public string Underlying4Currency { get; set; }

        /// <summary>
        /// Element names are case-sensitive, so PP_CODE here and PP_Code in DC_SendFIXMsgOnQueue
        /// are different elements and do not map onto each other by name.
        /// </summary>
        [DataMember]
        public string PP_CODE { get; set; }

        [DataMember]
        public string PP_Name { get; set; }

        [DataMember]
        public string ER_PP_ID { get; set; }

        [DataMember]
        public string ER_RFQ_Source { get; set; }

        [DataMember]
        public string ER_KO_Type { get; set; }

        /// <summary>
        /// tenor and ER_Tenor are distinct members with distinct element names; a value written to
        /// one never appears in the other.
        /// </summary>
        [DataMember]
        public string tenor { get; set; }

        [DataMember]
        public string ER_Issuer_Date_Offset { get; set; }

        [DataMember]
        public string ER_SettlementType { get; set; }

        [DataMember]
        public string ER_GuaranteedDuration { get; set; }

        [DataMember]
        public string ER_GuaranteedDurationType { get; set; }

        [DataMember]
        public string KIType { get; set; }

        [DataMember]
        public string EP_ExternalQuoteID { get; set; }

        /// <summary>
        /// The property name as spelled is the element name on the wire; renaming it without adding
        /// a DataMember Name would stop existing senders' values from binding.
        /// </summary>
        [DataMember]
        public string EP_SettlmentDate { get; set; }

        [DataMember]
        public string EP_ExpiryDate { get; set; }

        [DataMember]
        public string EP_MaturityDate { get; set; }

        [DataMember]
        public string EP_StrikePercentage { get; set; }

        [DataMember]
        public string EP_InterbankPrice { get; set; }

        [DataMember]
        public string EP_Price { get; set; }

        [DataMember]
        public string EP_BidPrice { get; set; }

        [DataMember]
        public string EP_OfferPrice { get; set; }

        [DataMember]
        public string EP_Quote_Request_At { get; set; }

        [DataMember]
        public string EP_Quote_Request_By { get; set; }

        [DataMember]
        public string EP_Quote_Response_At { get; set; }

        [DataMember]
        public string EP_Quote_Response_By { get; set; }

        [DataMember]
        public string EP_KOPercentage { get; set; }

        [DataMember]
        public string EP_KI_Level { get; set; }

        [DataMember]
        public string EP_KO_Level { get; set; }

        [DataMember]
        public string EP_Upfront { get; set; }

        [DataMember]
        public string EP_High_Coupon { get; set; }

        [DataMember]
        public string EP_Low_Coupon { get; set; }

        [DataMember]
        public string EP_MinNotionalLimitCcy { get; set; }

        [DataMember]
        public string EP_MinNotional { get; set; }

        [DataMember]
        public string EP_MaxNotional { get; set; }

        [DataMember]
        public string EP_MaxNotionalLimitCcy { get; set; }

        [DataMember]
        public string EP_Quote_Expiry_Time { get; set; }

        /// <summary>
        /// When left null, Response and every other member is still written, as an empty nil
        /// element, because EmitDefaultValue is not turned off.
        /// </summary>
        [DataMember]
        public string Response { get; set; }

        [DataMember]
        public string BestPriceYN { get; set; }

        [DataMember]
        public string EP_DealConfirmReason { get; set; }

        [DataMember]
        public string ER_NONCALLDURATION { get; set; }

        [DataMember]
        public string ER_Product_Type { get; set; }

        [DataMember]
        public string LEI { get; set; }

        [DataMember]
        public string ER_LeverageRatio { get; set; }

        [DataMember]
        public string ER_KOPercentage { get; set; }

        [DataMember]
        public string ER_Frequency { get; set; }

        [DataMember]
        public string EP_Frequency { get; set; }

        [DataMember]
        public string EP_NumberOfDaysAccrual { get; set; }


        [DataMember]
        public string ER_SecuritySubType { get; set; }

        /// <summary>
        /// Although it is declared last, SuitabilityID is serialized at its alphabetical position
        /// among the members.
        /// </summary>
        [DataMember]
        public string SuitabilityID { get; set; }

    }
}
