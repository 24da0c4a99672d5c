/*
 * Declares one wide record of string values for a WCF data contract. It has no behaviour of its
 * own. Every member is a string, so numbers, dates and flags arrive as unparsed text, and any
 * conversion or checking is left to the code that fills or reads the object.
 * EQC_Suitability_Details keeps instances of this type in a list.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DataContracts
{
    /// <summary>
    /// No member sets Name, Order or IsRequired. Each element is therefore named exactly after its
    /// property, and an absent element simply leaves the property null. DataContractSerializer
    /// writes the members sorted by ordinal name rather than in the order declared here, and
    /// renaming a property, even changing only its casing, changes the contract that callers see.
    /// </summary>
    [DataContract]
    public class DC_SuitabilityRequest
    {
        /// <summary>
        /// DownStream_PP_ID, ER_PP_ID and PP_CODE are three unrelated members as far as this class
        /// is concerned. Setting one never fills the others.
        /// </summary>
        [DataMember]
        public string DownStream_PP_ID { get; set; }
        [DataMember]
        public string ER_Type { get; set; }
        [DataMember]
        public string ER_BarrierMonitoringMode { get; set; }
        /// <summary>
        /// With the default ordinal ordering, the XML reader expects elements in sorted sequence.
        /// ER_InterBankPriceSolve_YN, for example, is expected before ER_KI_ObservationFrequency,
        /// whatever order the properties are declared in here.
        /// </summary>
        [DataMember]
        public string ER_InterBankPriceSolve_YN { get; set; }
        [DataMember]
        public string ER_UnderlyingCode_Type { get; set; }
        [DataMember]
        public string ER_UnderlyingCode { get; set; }
        [DataMember]
        public string ER_TenorType { get; set; }
        /// <summary>
        /// ER_Tenor and the lower-case tenor member further down are separate values, and nothing
        /// here keeps them in step.
        /// </summary>
        [DataMember]
        public string ER_Tenor { get; set; }
        /// <summary>
        /// ER_TradeDate is text here, while ELNRFQDC declares a member of the same name as
        /// DateTime. Moving a value between the two needs an explicit parse or format step.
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
        /// ER_CashOrderQuantity and the later EP_CashOrderQuantity are independent members. The
        /// class does no copying between differently prefixed members that share a suffix.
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
        /// This is the first of four parallel underlying slots. Slot N has ER_UnderlyingBBGCodeN
        /// followed by UnderlyingNCode, LongName, RiskRating, AdvisoryFlag, ISINCode, LongName2 and
        /// Currency, plus an UnderlyingNFigiCode declared near the end of the class. The slots are
        /// fixed members, not a collection, so adding a fifth underlying would mean new members on
        /// both sides of the contract.
        /// </summary>
        [DataMember]
        public string ER_UnderlyingBBGCode1 { get; set; }
        /// <summary>
        /// Percentages stay strings, so a value such as "5.25" arrives exactly as sent and only
        /// becomes a number once the consumer parses it.
        /// </summary>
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
        /// Slot 2 of the underlying block follows the same member pattern as slot 1. An unused slot
        /// just stays null.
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
        /// <summary>
        /// Slot 3 of the underlying block follows the same member pattern.
        /// </summary>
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
        /// <summary>
        /// Slot 4 is the last underlying slot the contract can express.
        /// </summary>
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
        /// PP_CODE keeps its all-caps spelling on the wire, because the element name matches the
        /// property name exactly.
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
        /// The lower-case tenor is distinct from ER_Tenor. Ordinal sorting places every lower-case
        /// letter after every upper-case one, and every other member name here begins with an
        /// upper-case letter, so tenor is written as the final element.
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
        /// The wire name is exactly EP_SettlmentDate as spelled. It is independent of the
        /// unprefixed SettlementDate member further down.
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
        /// <summary>
        /// EP_KOPercentage, ER_KOPercentage, EP_KO_Level and ER_KO_Level are four separate strings.
        /// Filling one leaves the others null.
        /// </summary>
        [DataMember]
        public string EP_KOPercentage { get; set; }
        [DataMember]
        public string EP_KI_Level { get; set; }
        [DataMember]
        public string EP_KO_Level { get; set; }
        /// <summary>
        /// EP_Upfront and the later ER_Upfront are separate members with no link between them.
        /// </summary>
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
        /// Response here is a plain string. ResponseDetails declares its own Response member, and
        /// nothing in either class connects the two.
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
        /// <summary>
        /// LEI, LEID and GuarantorLEI are three distinct members. Their ordinal positions on the
        /// wire are unaffected by where they are declared.
        /// </summary>
        [DataMember]
        public string LEI { get; set; }
        [DataMember]
        public string ER_LeverageRatio { get; set; }
        [DataMember]
        public string ER_KOPercentage { get; set; }
        /// <summary>
        /// ER_Frequency and EP_Frequency are separate members, so both must be set if both are
        /// expected.
        /// </summary>
        [DataMember]
        public string ER_Frequency { get; set; }
        [DataMember]
        public string EP_Frequency { get; set; }
        [DataMember]
        public string EP_NumberOfDaysAccrual { get; set; }
        [DataMember]
        public string ER_SecuritySubType { get; set; }
        [DataMember]
        public string SuitabilityID { get; set; }
        [DataMember]
        public string AvaloqID { get; set; }
        [DataMember]
        public string QuoteValidYN { get; set; }
        [DataMember]
        public string EP_Trade_Order_Status { get; set; }
        [DataMember]
        public string EP_Execution_Price { get; set; }
        [DataMember]
        public string EP_LeavesQuantity { get; set; }
        [DataMember]
        public string EP_CummulativeQuantity { get; set; }
        [DataMember]
        public string EP_OrderType { get; set; }
        /// <summary>
        /// The limit prices are numbered 1 to 4, like the underlying slots, but the class itself
        /// ties none of them to a particular slot.
        /// </summary>
        [DataMember]
        public string ER_LimitPrice1 { get; set; }
        [DataMember]
        public string ER_LimitPrice2 { get; set; }
        [DataMember]
        public string ER_LimitPrice3 { get; set; }
        [DataMember]
        public string ER_LimitPrice4 { get; set; }
        [DataMember]
        public string EP_AveragePrice { get; set; }
        [DataMember]
        public string EP_Execution_Price1 { get; set; }
        [DataMember]
        public string EP_Execution_Price2 { get; set; }
        [DataMember]
        public string EP_Execution_Price3 { get; set; }
        [DataMember]
        public string EP_Execution_Price4 { get; set; }
        /// <summary>
        /// The EP_Abs_Strike, EP_Abs_KO and EP_Abs_KI groups each run from 1 to 4 as separate
        /// string members. They are read and written one by one rather than through an index.
        /// </summary>
        [DataMember]
        public string EP_Abs_Strike1 { get; set; }
        [DataMember]
        public string EP_Abs_Strike2 { get; set; }
        [DataMember]
        public string EP_Abs_Strike3 { get; set; }
        [DataMember]
        public string EP_Abs_Strike4 { get; set; }
        [DataMember]
        public string EP_Abs_KO1 { get; set; }
        [DataMember]
        public string EP_Abs_KO2 { get; set; }
        [DataMember]
        public string EP_Abs_KO3 { get; set; }
        [DataMember]
        public string EP_Abs_KO4 { get; set; }
        [DataMember]
        public string EP_Abs_KI1 { get; set; }
        [DataMember]
        public string EP_Abs_KI2 { get; set; }
        [DataMember]
        public string EP_Abs_KI3 { get; set; }
        [DataMember]
        public string EP_Abs_KI4 { get; set; }
        [DataMember]
        public string EP_IndicativeTS_URL { get; set; }
        [DataMember]
        public string EP_FinalTS_URL { get; set; }
        [DataMember]
        public string EP_Termsheet_ForwardedYN { get; set; }
        /// <summary>
        /// This group is numbered 1 to 3 only, unlike the four-member groups above.
        /// </summary>
        [DataMember]
        public string EP_AbsCouponBarrier1 { get; set; }
        [DataMember]
        public string EP_AbsCouponBarrier2 { get; set; }
        [DataMember]
        public string EP_AbsCouponBarrier3 { get; set; }
        [DataMember]
        public string MessageType { get; set; }
        /// <summary>
        /// These unprefixed members are distinct from the prefixed ones above; SettlementDate and
        /// EP_SettlmentDate, for example, are different properties. Because they are plain strings,
        /// no date format is enforced.
        /// </summary>
        [DataMember]
        public string AccrualStartDate { get; set; }
        [DataMember]
        public string AccrualEndDate { get; set; }
        [DataMember]
        public string FixingDate { get; set; }
        [DataMember]
        public string SettlementDate { get; set; }
        [DataMember]
        public string NoOfAccuDays { get; set; }
        [DataMember]
        public string ProductISIN { get; set; }
        [DataMember]
        public string PDDRefNo { get; set; }
        [DataMember]
        public string EP_Deal_Booking_Branch { get; set; }
        [DataMember]
        public string ER_BarrierPercentage { get; set; }
        [DataMember]
        public string ER_Upfront { get; set; }
        [DataMember]
        public string EP_OrderComment { get; set; }
        [DataMember]
        public string ER_KO_Level { get; set; }
        [DataMember]
        public string EP_validUntilTime { get; set; }
        [DataMember]
        public string AtlasCode { get; set; }
        [DataMember]
        public string LEID { get; set; }
        [DataMember]
        public string BICCode { get; set; }
        [DataMember]
        public string EP_CashOrderQuantity { get; set; }
        [DataMember]
        public string EP_Created_At { get; set; }
        /// <summary>
        /// The FIGI codes complete the four underlying slots by number. They are declared apart
        /// from the rest of each slot, and declaration position has no effect on the serialized
        /// order.
        /// </summary>
        [DataMember]
        public string Underlying1FigiCode { get; set; }
        [DataMember]
        public string Underlying2FigiCode { get; set; }
        [DataMember]
        public string Underlying3FigiCode { get; set; }
        [DataMember]
        public string Underlying4FigiCode { get; set; }
        [DataMember]
        public string GuarantorLEI { get; set; }
        [DataMember]
        public string Denomination { get; set; }
        [DataMember]
        public string UpFrontPaymentDate { get; set; }
        [DataMember]
        public string TraderID { get; set; }
    }
}
