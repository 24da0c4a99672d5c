/*
 * Holds one flat set of string properties: request fields prefixed ER_, a larger block of quote
 * and order fields prefixed EP_, and a short unprefixed group at the end. The class has no logic.
 * Callers fill the properties they need, and whatever reads the object gets the same text back.
 * Every value is stored as text, including dates, amounts, percentages and flags, so parsing,
 * formatting and validation belong to the code on either side. Properties nobody sets stay null,
 * because the constructor assigns nothing.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DataContracts
{
	/// <summary>
	/// The class carries no [DataContract] attribute. None of its [DataMember] attributes sets
	/// Name, Order or IsRequired, so each marked member takes the attribute defaults, and its
	/// default member name is exactly its property name. Renaming a property therefore also changes
	/// that default name.
	/// </summary>
	public class EQC_DC_OrderRequest
	{
		/// <summary>
		/// ER_ID is the only property in the class without a [DataMember] attribute, which sets it
		/// apart from every other member when deciding which fields are marked.
		/// </summary>
		public string ER_ID { get; set; }
		#region DataMember Get Set
		/// <summary>
		/// Many ER_ members have an EP_ twin with the same suffix, such as ER_Type and EP_Type or
		/// ER_Price and EP_Price. Each twin is a separate auto-property, so writing one never
		/// changes the other.
		/// </summary>
		[DataMember]
		public string ER_PP_ID { get; set; }
		[DataMember]
		public string ER_Type { get; set; }
		/// <summary>
		/// Dates like this are plain strings with no format enforced here. Writer and reader must
		/// agree on the text layout, and a null or empty value is stored exactly as given.
		/// </summary>
		[DataMember]
		public string ER_SettlmentDate { get; set; }
		[DataMember]
		public string ER_ExpiryDate { get; set; }
		[DataMember]
		public string ER_MaturityDate { get; set; }
		/// <summary>
		/// Percentages and levels are strings with no range check. A value written as "105" and one
		/// written as "1.05" are both accepted, and only the consuming code decides which scale it
		/// means.
		/// </summary>
		[DataMember]
		public string ER_StrikePercentage { get; set; }
		[DataMember]
		public string ER_BarrierPercentage { get; set; }
		[DataMember]
		public string ER_BarrierMonitoringMode { get; set; }
		[DataMember]
		public string ER_InterBankPrice { get; set; }
		/// <summary>
		/// Properties ending in _YN are strings, not booleans. Any text can be stored in them, so
		/// the accepted flag values are purely a convention between the setting and reading code.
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
		[DataMember]
		public string ER_TradeDate { get; set; }
		[DataMember]
		public string ER_Price { get; set; }
		/// <summary>
		/// ER_QuoteRequestId has a separate counterpart, EP_ER_QuoteRequestId, in the EP_ block.
		/// Nothing here keeps the two equal; code that relies on both must set both.
		/// </summary>
		[DataMember]
		public string ER_QuoteRequestId { get; set; }
		[DataMember]
		public string ER_SecurityDescription { get; set; }
		[DataMember]
		public string ER_QuoteType { get; set; }
		[DataMember]
		public string ER_BuySell { get; set; }
		[DataMember]
		public string ER_CashOrderQuantity { get; set; }
		[DataMember]
		public string ER_CashCurrency { get; set; }
		[DataMember]
		public string ER_TransactionTime { get; set; }
		[DataMember]
		public string ER_BidPrice { get; set; }
		[DataMember]
		public string ER_OfferPrice { get; set; }
		[DataMember]
		public string ER_ProductDefinition { get; set; }
		[DataMember]
		public string ER_Text { get; set; }
		[DataMember]
		public string ER_Symbol { get; set; }
		[DataMember]
		public string ER_AveragePrice { get; set; }
		/// <summary>
		/// The created and updated at/by stamps are text as well, so neither a time zone nor a
		/// format is fixed by this type.
		/// </summary>
		[DataMember]
		public string ER_Created_At { get; set; }
		[DataMember]
		public string ER_Created_By { get; set; }
		[DataMember]
		public string ER_Updated_At { get; set; }
		[DataMember]
		public string ER_Updated_By { get; set; }
		[DataMember]
		public string ER_Remark1 { get; set; }
		[DataMember]
		public string ER_Remark2 { get; set; }
		[DataMember]
		public string ER_Misc1 { get; set; }
		[DataMember]
		public string ER_Misc2 { get; set; }
		[DataMember]
		public string ER_Active_YN { get; set; }
		[DataMember]
		public string ER_SubScheme { get; set; }
		[DataMember]
		public string ER_Exchange { get; set; }
		[DataMember]
		public string ER_Quote_Request_YN { get; set; }
		[DataMember]
		public string ER_Quote_Response_YN { get; set; }
		[DataMember]
		public string ER_Entity_ID { get; set; }
		[DataMember]
		public string ER_Issuer_Date_Offset { get; set; }
		[DataMember]
		public string ER_Template_ID { get; set; }
		[DataMember]
		public string ER_Frequency { get; set; }
		[DataMember]
		public string ER_Nominal_Amount { get; set; }
		[DataMember]
		public string ER_LeverageRatio { get; set; }
		[DataMember]
		public string ER_Upfront { get; set; }
		[DataMember]
		public string ER_UseSoftTenor_YN { get; set; }
		[DataMember]
		public string ER_GuaranteedDuration { get; set; }
		[DataMember]
		public string ER_SolveFor { get; set; }
		[DataMember]
		public string ER_KOSettlement { get; set; }
		[DataMember]
		public string ER_GuaranteedDurationType { get; set; }
		[DataMember]
		public string ER_KOPercentage { get; set; }
		[DataMember]
		public string ER_Mode { get; set; }
		[DataMember]
		public string ER_Quanto_Currency { get; set; }
		[DataMember]
		public string ER_KI_Type { get; set; }
		[DataMember]
		public string ER_KI_Level { get; set; }
		[DataMember]
		public string ER_KI_ObservationFrequency { get; set; }
		[DataMember]
		public string ER_CouponPercentage { get; set; }
		[DataMember]
		public string ER_KO_Type { get; set; }
		[DataMember]
		public string ER_KO_Level { get; set; }
		[DataMember]
		public string ER_OTC_YN { get; set; }
		[DataMember]
		public string ER_LimitPrice1 { get; set; }
		[DataMember]
		public string ER_LimitPrice2 { get; set; }
		[DataMember]
		public string ER_LimitPrice3 { get; set; }
		[DataMember]
		public string ER_EntityName { get; set; }
		[DataMember]
		public string ER_RMName { get; set; }
		[DataMember]
		public string ER_EmailId { get; set; }
		[DataMember]
		public string ER_Branch { get; set; }
		[DataMember]
		public string ER_High_Coupon { get; set; }
		[DataMember]
		public string ER_Low_Coupon { get; set; }
		[DataMember]
		public string ER_Spot { get; set; }
		[DataMember]
		public string ER_Coupon_Frequency { get; set; }
		[DataMember]
		public string ER_Barrier_Level { get; set; }
		[DataMember]
		public string ER_Barrier_Type { get; set; }
		[DataMember]
		public string ER_Day_Count_Basis { get; set; }
		[DataMember]
		public string ER_Interest_Start_Date { get; set; }
		[DataMember]
		public string ER_Fixed_Coupon { get; set; }
		[DataMember]
		public string ER_NoOfGUFixing { get; set; }
		[DataMember]
		public string ER_RFQ_RMName { get; set; }
		[DataMember]
		public string ER_SecuritySubType { get; set; }
		[DataMember]
		public string ER_ExerciseType { get; set; }
		[DataMember]
		public string ER_SettlementType { get; set; }
		[DataMember]
		public string ER_UnderlyingAltCode { get; set; }
		[DataMember]
		public string ER_UnderlyingAltCodeType { get; set; }
		[DataMember]
		public string ER_StrikeType { get; set; }
		[DataMember]
		public string ER_LotSize { get; set; }
		[DataMember]
		public string ER_Premium { get; set; }
		[DataMember]
		public string ER_DailyRun_YN { get; set; }
		/// <summary>
		/// EP_RedirectYN has the EP_ prefix but is declared among the ER_ members. Its prefix, not
		/// its position, is its name, and it is independent of every ER_ flag.
		/// </summary>
		[DataMember]
		public string EP_RedirectYN { get; set; }
		[DataMember]
		public string ER_Alt_Exchange { get; set; }
		[DataMember]
		public string ER_UnderlyingCcy { get; set; }
		[DataMember]
		public string ER_UnderlyingProduct { get; set; }
		[DataMember]
		public string ER_RFQ_Source { get; set; }
		[DataMember]
		public string ER_EQO_Quantity_Type { get; set; }
		[DataMember]
		public string ER_LongDays { get; set; }
		[DataMember]
		public string ER_USD_Eqv_Notional { get; set; }
		/// <summary>
		/// Underlying data uses numbered positional slots, and 4 is the highest number in this
		/// class. Slot n of one family (underlying, currency, exchange, long name, BBG code) is
		/// tied to slot n of another only by the shared number in the names; nothing in the class
		/// links them.
		/// </summary>
		[DataMember]
		public string ER_UnderlyingBBGCode1 { get; set; }
		[DataMember]
		public string ER_UnderlyingBBGCode2 { get; set; }
		[DataMember]
		public string ER_UnderlyingBBGCode3 { get; set; }
		[DataMember]
		public string ER_RFQ_UID { get; set; }
		/// <summary>
		/// TEMPLATE_DOCUMENT_PATH and ER_HOST are ordinary strings. Nothing here checks that the
		/// path exists or that the host text has any particular form.
		/// </summary>
		[DataMember]
		public string TEMPLATE_DOCUMENT_PATH { get; set; }
		/// <summary>
		/// ER_EmailIDTo and ER_EmailIDCC are each a single string, so several addresses have to be
		/// packed into one value in a way the sender and receiver agree on.
		/// </summary>
		[DataMember]
		public string ER_EmailIDTo { get; set; }
		[DataMember]
		public string ER_EmailIDCC { get; set; }
		[DataMember]
		public string ER_HOST { get; set; }
		[DataMember]
		public string ER_RiskRating { get; set; }
		[DataMember]
		public string ER_UnderlyingLongName1 { get; set; }
		[DataMember]
		public string ER_UnderlyingLongName2 { get; set; }
		[DataMember]
		public string ER_UnderlyingLongName3 { get; set; }
		[DataMember]
		public string ER_DenomPerNote { get; set; }
		/// <summary>
		/// Slots 1 to 3 for underlying, currency and exchange are declared together here, while
		/// their slot 4 members come later. Declaration order plays no part in which slot a value
		/// belongs to.
		/// </summary>
		[DataMember]
		public string ER_Underlying1 { get; set; }
		[DataMember]
		public string ER_Underlying2 { get; set; }
		[DataMember]
		public string ER_Underlying3 { get; set; }
		[DataMember]
		public string ER_UnderlyingCcy1 { get; set; }
		[DataMember]
		public string ER_UnderlyingCcy2 { get; set; }
		[DataMember]
		public string ER_UnderlyingCcy3 { get; set; }
		[DataMember]
		public string ER_Exchange1 { get; set; }
		[DataMember]
		public string ER_Exchange2 { get; set; }
		[DataMember]
		public string ER_Exchange3 { get; set; }
		[DataMember]
		public string ER_Product { get; set; }
		[DataMember]
		public string ER_PDD { get; set; }
		[DataMember]
		public string ER_ClientClickTiming { get; set; }
		/// <summary>
		/// The fourth-slot ER_ members start here, apart from slots 1 to 3. Nothing in the class
		/// loops over slots, so any new slot number needs its own explicit member in each family.
		/// </summary>
		[DataMember]
		public string ER_LimitPrice4 { get; set; }
		[DataMember]
		public string ER_Exchange4 { get; set; }
		[DataMember]
		public string ER_Underlying4 { get; set; }
		[DataMember]
		public string ER_UnderlyingCcy4 { get; set; }
		[DataMember]
		public string ER_UnderlyingLongName4 { get; set; }
		[DataMember]
		public string ER_UnderlyingBBGCode4 { get; set; }
		/// <summary>
		/// EP_Notional_Amount4 carries the EP_ prefix but is declared among the ER_ fourth-slot
		/// members, while EP_Notional_Amount1 to 3 sit in the EP_ block. All four are independent
		/// properties of the same object.
		/// </summary>
		[DataMember]
		public string EP_Notional_Amount4 { get; set; }
		/// <summary>
		/// ER_StepDown and EP_stepDown differ in letter case as well as prefix. Default member
		/// names keep the property's exact case, so the two names stay different wherever those
		/// names are used.
		/// </summary>
		[DataMember]
		public string ER_StepDown { get; set; }
		[DataMember]
		public string ER_CouponBarrier { get; set; }
		[DataMember]
		public string ER_CouponType { get; set; }
		[DataMember]
		public string ER_AccountCenter { get; set; }
		[DataMember]
		public string ER_QuantoYN { get; set; }
		/// <summary>
		/// ER_NONCALLDURATION is upper case after the prefix, unlike its neighbours. Map it by
		/// exactly this spelling.
		/// </summary>
		[DataMember]
		public string ER_NONCALLDURATION { get; set; }

		/// <summary>
		/// ER_PP_Code here and PP_CODE in the final group are separate members with similar names.
		/// Setting one leaves the other null.
		/// </summary>
		[DataMember]
		public string ER_PP_Code { get; set; }
		/// <summary>
		/// OnBehalfOfCompID and EffectiveDate have no prefix, although they are declared between
		/// the ER_ and EP_ blocks.
		/// </summary>
		[DataMember]
		public string OnBehalfOfCompID { get; set; }
		[DataMember]
		public string ER_Denom { get; set; }
		[DataMember]
		public string EffectiveDate { get; set; }
		/// <summary>
		/// The EP_ block, the largest group, starts here. Besides twins of ER_ fields, it holds
		/// identifiers, statuses, timestamps and reason texts, all stored again as strings.
		/// </summary>
		[DataMember]
		public string EP_ID { get; set; }
		/// <summary>
		/// EP_ER_QuoteRequestId and EP_ER_PP_ID combine both prefixes. They are distinct from
		/// ER_QuoteRequestId and ER_PP_ID, and no code here copies values between them.
		/// </summary>
		[DataMember]
		public string EP_ER_QuoteRequestId { get; set; }
		[DataMember]
		public string EP_ER_PP_ID { get; set; }
		[DataMember]
		public string EP_ExternalQuoteId { get; set; }
		/// <summary>
		/// External, internal, execution and order identifiers are separate strings, along with
		/// EP_Order_ID further down and Cl_Order_ID at the end. None is derived from another in
		/// this class.
		/// </summary>
		[DataMember]
		public string EP_ExternalOrderId { get; set; }
		[DataMember]
		public string EP_InternalOrderID { get; set; }
		[DataMember]
		public string EP_ExecutionID { get; set; }
		[DataMember]
		public string EP_ExecutionType { get; set; }
		[DataMember]
		public string EP_OrderStatus { get; set; }
		[DataMember]
		public string EP_Type { get; set; }
		[DataMember]
		public string EP_SettlmentDate { get; set; }
		[DataMember]
		public string EP_ExpiryDate { get; set; }
		[DataMember]
		public string EP_MaturityDate { get; set; }
		[DataMember]
		public string EP_StrikePercentage { get; set; }
		[DataMember]
		public string EP_BarrierPercentage { get; set; }
		[DataMember]
		public string EP_BarrierMonitoringMode { get; set; }
		[DataMember]
		public string EP_InterBankPrice { get; set; }
		[DataMember]
		public string EP_InterBankPriceSolve_YN { get; set; }
		[DataMember]
		public string EP_UnderlyingCode_Type { get; set; }
		[DataMember]
		public string EP_UnderlyingCode { get; set; }
		[DataMember]
		public string EP_TenorType { get; set; }
		[DataMember]
		public string EP_Tenor { get; set; }
		[DataMember]
		public string EP_TradeDate { get; set; }
		[DataMember]
		public string EP_Price { get; set; }
		[DataMember]
		public string EP_SecurityDescription { get; set; }
		[DataMember]
		public string EP_QuoteType { get; set; }
		[DataMember]
		public string EP_BuySell { get; set; }
		[DataMember]
		public string EP_CashOrderQuantity { get; set; }
		[DataMember]
		public string EP_CashCurrency { get; set; }
		[DataMember]
		public string EP_TransactionTime { get; set; }
		[DataMember]
		public string EP_BidPrice { get; set; }
		[DataMember]
		public string EP_OfferPrice { get; set; }
		/// <summary>
		/// Quantities and prices here are strings, so any arithmetic, such as comparing
		/// EP_CummulativeQuantity with EP_LeavesQuantity, must parse them first and deal with null
		/// or empty text before parsing.
		/// </summary>
		[DataMember]
		public string EP_CummulativeQuantity { get; set; }
		[DataMember]
		public string EP_LeavesQuantity { get; set; }
		[DataMember]
		public string EP_HandlingInstruction { get; set; }
		[DataMember]
		public string EP_OrderType { get; set; }
		[DataMember]
		public string EP_TimeInForce { get; set; }
		[DataMember]
		public string EP_ProductDefinition { get; set; }
		[DataMember]
		public string EP_Text { get; set; }
		[DataMember]
		public string EP_Symbol { get; set; }
		[DataMember]
		public string EP_AveragePrice { get; set; }
		[DataMember]
		public string EP_LastQuantity { get; set; }
		[DataMember]
		public string EP_LastPrice { get; set; }
		[DataMember]
		public string EP_Created_At { get; set; }
		[DataMember]
		public string EP_Created_By { get; set; }
		[DataMember]
		public string EP_Updated_At { get; set; }
		[DataMember]
		public string EP_Updated_By { get; set; }
		[DataMember]
		public string EP_Remark1 { get; set; }
		[DataMember]
		public string EP_Remark2 { get; set; }
		[DataMember]
		public string EP_Misc1 { get; set; }
		[DataMember]
		public string EP_Misc2 { get; set; }
		[DataMember]
		public string EP_Active_YN { get; set; }
		/// <summary>
		/// Status fields are free text rather than enums. A new status value needs no change to
		/// this class, but it also gets no compile-time checking.
		/// </summary>
		[DataMember]
		public string EP_Trade_Order_Status { get; set; }
		[DataMember]
		public string EP_Trade_Book_Status { get; set; }
		[DataMember]
		public string EP_Quote_Ack_Status { get; set; }
		[DataMember]
		public string EP_Quote_Request_Rejection_Reason { get; set; }
		[DataMember]
		public string EP_Quote_Rejection_Reason { get; set; }
		[DataMember]
		public string EP_Quote_Cancel_Type { get; set; }
		[DataMember]
		public string EP_Quote_Cancel_Level { get; set; }
		/// <summary>
		/// Several steps below are recorded as a _YN flag plus _At and _By strings, for example
		/// Quote_Request, Quote_Response, Trade_Proceed and Order_Requested. The three are set
		/// independently, so a flag can be present without its time or user.
		/// </summary>
		[DataMember]
		public string EP_Quote_Request_YN { get; set; }
		[DataMember]
		public string EP_Quote_Request_At { get; set; }
		[DataMember]
		public string EP_Quote_Request_By { get; set; }
		[DataMember]
		public string EP_Quote_Response_YN { get; set; }
		[DataMember]
		public string EP_Quote_Response_At { get; set; }
		[DataMember]
		public string EP_Quote_Response_By { get; set; }
		[DataMember]
		public string EP_Acknowledged_At { get; set; }
		[DataMember]
		public string EP_Acknowledged_By { get; set; }
		[DataMember]
		public string EP_Cancelled_At { get; set; }
		[DataMember]
		public string EP_Cancelled_By { get; set; }
		[DataMember]
		public string EP_Trade_Proceed_YN { get; set; }
		[DataMember]
		public string EP_Trade_Proceed_At { get; set; }
		[DataMember]
		public string EP_Trade_Proceed_By { get; set; }
		[DataMember]
		public string EP_Order_Requested_YN { get; set; }
		[DataMember]
		public string EP_Order_Requested_At { get; set; }
		[DataMember]
		public string EP_Order_Requested_By { get; set; }
		[DataMember]
		public string EP_Order_Response_At { get; set; }
		[DataMember]
		public string EP_Order_Response_By { get; set; }
		[DataMember]
		public string EP_Note_RFQ { get; set; }
		[DataMember]
		public string EP_Order_ID { get; set; }
		[DataMember]
		public string EP_LeverageRatio { get; set; }
		[DataMember]
		public string EP_GuaranteedDuration { get; set; }
		[DataMember]
		public string EP_Frequency { get; set; }
		[DataMember]
		public string EP_Upfront { get; set; }
		[DataMember]
		public string EP_SolveFor { get; set; }
		[DataMember]
		public string EP_KOSettlement { get; set; }
		[DataMember]
		public string EP_KOPercentage { get; set; }
		[DataMember]
		public string EP_GuaranteedDurationType { get; set; }
		[DataMember]
		public string EP_CouponPercentage { get; set; }
		[DataMember]
		public string EP_KI_Type { get; set; }
		[DataMember]
		public string EP_KI_Level { get; set; }
		[DataMember]
		public string EP_KI_ObservationFrequency { get; set; }
		[DataMember]
		public string EP_KO_Type { get; set; }
		[DataMember]
		public string EP_KO_Level { get; set; }
		[DataMember]
		public string EP_OTC_YN { get; set; }
		[DataMember]
		public string EP_conversionStrikePercentage { get; set; }
		/// <summary>
		/// Notional amounts 1 to 3 are declared here; slot 4 is EP_Notional_Amount4 in the ER_
		/// block.
		/// </summary>
		[DataMember]
		public string EP_Notional_Amount1 { get; set; }
		[DataMember]
		public string EP_Notional_Amount2 { get; set; }
		[DataMember]
		public string EP_Notional_Amount3 { get; set; }
		/// <summary>
		/// The execution price, underlying code and absolute strike, KO and KI families each run 1
		/// to 3 here, with slot 4 near the end of this block. Slots line up by the number in the
		/// name only.
		/// </summary>
		[DataMember]
		public string EP_Execution_Price1 { get; set; }
		[DataMember]
		public string EP_Execution_Price2 { get; set; }
		[DataMember]
		public string EP_Execution_Price3 { get; set; }
		[DataMember]
		public string EP_UnderlyingCode1 { get; set; }
		[DataMember]
		public string EP_UnderlyingCode2 { get; set; }
		[DataMember]
		public string EP_UnderlyingCode3 { get; set; }
		[DataMember]
		public string EP_NumberOfDaysAccrual { get; set; }
		[DataMember]
		public string EP_Execution_Strike1 { get; set; }
		[DataMember]
		public string EP_Execution_Denomination { get; set; }
		[DataMember]
		public string EP_ValidUntilTime { get; set; }
		[DataMember]
		public string EP_Trade_Export_YN { get; set; }
		/// <summary>
		/// EP_Order_Cancel_Request_YNR ends in _YNR rather than _YN. Being a string, it can hold
		/// more than two values, so readers should not assume a two-way flag.
		/// </summary>
		[DataMember]
		public string EP_Order_Cancel_Request_YNR { get; set; }
		[DataMember]
		public string EP_Order_Cancel_Requested_At { get; set; }
		[DataMember]
		public string EP_Order_Cancel_Ack_At { get; set; }
		[DataMember]
		public string EP_Order_Cancel_Response_At { get; set; }
		[DataMember]
		public string EP_Order_Cancel_RejReason { get; set; }
		[DataMember]
		public string EP_Order_Cancel_RejReason_Text { get; set; }
		[DataMember]
		public string EP_Order_Remark1 { get; set; }
		[DataMember]
		public string EP_RM_Margin { get; set; }
		[DataMember]
		public string EP_Client_Yield { get; set; }
		[DataMember]
		public string EP_Client_Price { get; set; }
		[DataMember]
		public string EP_Deal_Booking_Branch { get; set; }
		[DataMember]
		public string EP_High_Coupon { get; set; }
		[DataMember]
		public string EP_Low_Coupon { get; set; }
		[DataMember]
		public string EP_SettlementOffset { get; set; }
		[DataMember]
		public string EP_MaxUsdPayOff { get; set; }
		[DataMember]
		public string EP_MinUsdPayOff { get; set; }
		[DataMember]
		public string EP_OfferSize { get; set; }
		[DataMember]
		public string EP_RedirectBy { get; set; }
		[DataMember]
		public string EP_RedirectAt { get; set; }
		[DataMember]
		public string EP_HedgingOrderId { get; set; }
		[DataMember]
		public string EP_OrderComment { get; set; }
		[DataMember]
		public string EP_ExecReport_Sent_YN { get; set; }
		[DataMember]
		public string EP_OrderCancelID { get; set; }
		[DataMember]
		public string EP_Schedule { get; set; }
		[DataMember]
		public string EP_HedgedFor { get; set; }
		[DataMember]
		public string EP_HedgedForPoolId { get; set; }
		[DataMember]
		public string EP_UnderlyingProduct { get; set; }
		[DataMember]
		public string EP_Barrier_Type { get; set; }
		[DataMember]
		public string EP_RFQLevelYield { get; set; }
		[DataMember]
		public string EP_MinNotional { get; set; }
		[DataMember]
		public string EP_MaxNotional { get; set; }
		[DataMember]
		public string EP_MaxNotionalLimitCcy { get; set; }
		[DataMember]
		public string EP_MinNotionalLimitCcy { get; set; }
		[DataMember]
		public string EP_Abs_Strike1 { get; set; }
		[DataMember]
		public string EP_Abs_Strike2 { get; set; }
		[DataMember]
		public string EP_Abs_Strike3 { get; set; }
		[DataMember]
		public string EP_Abs_KO1 { get; set; }
		[DataMember]
		public string EP_Abs_KO2 { get; set; }
		[DataMember]
		public string EP_Abs_KO3 { get; set; }
		[DataMember]
		public string EP_Abs_KI1 { get; set; }
		[DataMember]
		public string EP_Abs_KI2 { get; set; }
		[DataMember]
		public string EP_Abs_KI3 { get; set; }
		[DataMember]
		public string EP_Order_Price { get; set; }
		[DataMember]
		public string EP_Lookup_YN { get; set; }
		[DataMember]
		public string EP_Lookup_Value { get; set; }
		[DataMember]
		public string EP_Lookup_Type { get; set; }
		[DataMember]
		public string EP_Price_Calculated_YN { get; set; }
		[DataMember]
		public string EP_AutoExpired_YN { get; set; }
		[DataMember]
		public string EP_Released_By { get; set; }
		[DataMember]
		public string EP_DealerRedirectionValidityTime { get; set; }
		[DataMember]
		public string EP_DealConfirmReason { get; set; }
		[DataMember]
		public string EP_BestPrice_YN { get; set; }
		[DataMember]
		public string EP_NotionalLimitCcy { get; set; }
		[DataMember]
		public string EP_RFQLevelIssuerYield { get; set; }
		[DataMember]
		public string EP_NotionalInUSD { get; set; }
		[DataMember]
		public string EP_UserInputUpfront { get; set; }
		[DataMember]
		public string EP_CashOrderQuantity_USDEq { get; set; }
		[DataMember]
		public string EP_Quote_UID { get; set; }
		[DataMember]
		public string EP_AdvReasonCode { get; set; }
		[DataMember]
		public string EP_IssuerNumberOfDaysAccrual { get; set; }
		[DataMember]
		public string EP_Order_Accepted_At { get; set; }
		[DataMember]
		public string EP_Order_Filled_At { get; set; }
		[DataMember]
		public string EP_TR_FX_EOD_Rate { get; set; }
		[DataMember]
		public string EP_Profit_Loss_In_USD { get; set; }
		[DataMember]
		public string EP_Product { get; set; }
		/// <summary>
		/// MandateRequestYN has no prefix even though it sits inside the EP_ block.
		/// </summary>
		[DataMember]
		public string MandateRequestYN { get; set; }
		[DataMember]
		public string EP_AccDec_IndicativeNotional { get; set; }
		[DataMember]
		public string EP_Quote_Expiry_Time { get; set; }
		[DataMember]
		public string EP_IssueDate { get; set; }
		[DataMember]
		public string EP_UpFrontPaymentDate { get; set; }
		/// <summary>
		/// The fourth-slot EP_ members are declared here, away from their slots 1 to 3 above.
		/// </summary>
		[DataMember]
		public string EP_Execution_Price4 { get; set; }
		[DataMember]
		public string EP_Abs_Strike4 { get; set; }
		[DataMember]
		public string EP_Abs_KO4 { get; set; }
		[DataMember]
		public string EP_Abs_KI4 { get; set; }
		[DataMember]
		public string EP_UnderlyingCode4 { get; set; }
		[DataMember]
		public string EP_Order_Cancel_Reject_ForwardedYN { get; set; }
		[DataMember]
		public string EP_Order_FIX_SessionID { get; set; }
		[DataMember]
		public string EP_Order_Response_ForwardedYN { get; set; }
		[DataMember]
		public string EP_Quote_Response_ForwardedYN { get; set; }
		[DataMember]
		public string EP_FIX_SessionID { get; set; }
		/// <summary>
		/// EP_stepDown keeps a lower-case letter after the prefix, unlike ER_StepDown. Any code
		/// that maps names has to use each spelling exactly.
		/// </summary>
		[DataMember]
		public string EP_stepDown { get; set; }
		[DataMember]
		public string EP_CouponType { get; set; }
		[DataMember]
		public string EP_Filename { get; set; }
		[DataMember]
		public string EP_URL { get; set; }
		[DataMember]
		public string EP_TermsheetType { get; set; }
		[DataMember]
		public string EP_ISIN { get; set; }
		[DataMember]
		public string EP_Valoren { get; set; }
		[DataMember]
		public string EP_MIFID_DropCopy_YN { get; set; }
		[DataMember]
		public string EP_OrderRequestBy_Host { get; set; }
		[DataMember]
		public string EP_ReleasedBy_Host { get; set; }

		/// <summary>
		/// The final group has no prefix and shares names with earlier members: PP_CODE with
		/// ER_PP_Code, Symbol with ER_Symbol and EP_Symbol, and UnderlyingCode and SecuritySubType
		/// with their ER_ forms. Each is stored separately, so a reader of this group sees null
		/// unless these exact properties were filled.
		/// </summary>
		[DataMember]
		public string PP_CODE { get; set; }
		/// <summary>
		/// Trade_Date is a third trade date string beside ER_TradeDate and EP_TradeDate, with no
		/// link between the three.
		/// </summary>
		[DataMember]
		public string Trade_Date { get; set; }
		[DataMember]
		public string Symbol { get; set; }
		[DataMember]
		public string UnderlyingCode { get; set; }
		[DataMember]
		public string UnderlyingCodeType { get; set; }
		[DataMember]
		public string SecurityType { get; set; }
		[DataMember]
		public string SecuritySubType { get; set; }
		/// <summary>
		/// Cl_Order_ID is one more order identifier, independent of EP_Order_ID, EP_InternalOrderID
		/// and EP_ExternalOrderId.
		/// </summary>
		[DataMember]
		public string Cl_Order_ID { get; set; }
		#endregion

		/// <summary>
		/// The parameterless constructor assigns nothing, so every property starts null, ER_ID
		/// included. Code that builds or reads an instance must treat null, not an empty string, as
		/// the default for each field.
		/// </summary>
		public EQC_DC_OrderRequest()
		{
		}
	}
}
