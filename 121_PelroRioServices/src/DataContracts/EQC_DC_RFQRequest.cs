/*
 * Holds one request-for-quote record as a flat set of public auto-properties that callers fill
 * through setters and read back by name. The class declares no methods or validation. Every value
 * is plain text, including dates, percentages, prices, amounts and the _YN flags, so any parsing
 * or format rule belongs to the code that reads the object. Properties marked with the
 * System.Runtime.Serialization DataMember attribute are tagged for data-contract serialization.
 * Details for several underlyings repeat in sets that share a numeric suffix from 1 to 4.
 */
using System.Web;
using System.Runtime.Serialization; 



namespace PelroRio.Services.DataContracts
{
    /// <summary>
    /// No property has an initializer, so each one starts as null. A request that is created with
    /// new and only partly filled carries nulls in every member it never set.
    /// </summary>
    public class EQC_DC_RFQRequest
    {
        /// <summary>
        /// ER_ID is the one property in this class declared without a DataMember attribute.
        /// </summary>
        public string ER_ID {get;set;}

        [DataMember]
        public string ER_PP_ID {get;set;}

        [DataMember]
        public string ER_Type {get;set;}

        /// <summary>
        /// Like the trade, expiry, maturity, interest start and EffectiveDate values, this date is
        /// a string, so the class fixes no format. Two callers who write the same day differently
        /// get values that compare unequal as text.
        /// </summary>
        [DataMember]
        public string ER_SettlmentDate {get;set;}

        [DataMember]
        public string ER_ExpiryDate {get;set;}

        [DataMember]
        public string ER_MaturityDate {get;set;}

        /// <summary>
        /// Percentages and levels are stored as text with no scaling applied. Nothing here decides
        /// whether 95 or 0.95 stands for ninety-five percent, and nothing converts between the two.
        /// </summary>
        [DataMember]
        public string ER_StrikePercentage {get;set;}

        [DataMember]
        public string ER_BarrierPercentage {get;set;}

        [DataMember]
        public string ER_BarrierMonitoringMode {get;set;}

        [DataMember]
        public string ER_InterBankPrice {get;set;}

        /// <summary>
        /// Every _YN member is a string rather than a bool. Besides whatever letters callers agree
        /// on, it can also hold null, an empty string or any other text, and a reader has to handle
        /// all of these.
        /// </summary>
        [DataMember]
        public string ER_InterBankPriceSolve_YN {get;set;}

        [DataMember]
        public string ER_UnderlyingCode_Type {get;set;}

        [DataMember]
        public string ER_UnderlyingCode {get;set;}

        [DataMember]
        public string ER_TenorType {get;set;}

        [DataMember]
        public string ER_Tenor {get;set;}

        [DataMember]
        public string ER_TradeDate {get;set;}

        /// <summary>
        /// Price, bid, offer and average price are kept as strings. Arithmetic or comparison needs
        /// a parse first, and a culture-specific decimal separator in the text would change what
        /// that parse yields.
        /// </summary>
        [DataMember]
        public string ER_Price {get;set;}

        [DataMember]
        public string ER_QuoteRequestId {get;set;}

        [DataMember]
        public string ER_SecurityDescription {get;set;}

        [DataMember]
        public string ER_QuoteType {get;set;}

        [DataMember]
        public string ER_BuySell {get;set;}

        [DataMember]
        public string ER_CashOrderQuantity {get;set;}

        [DataMember]
        public string ER_CashCurrency {get;set;}

        [DataMember]
        public string ER_TransactionTime {get;set;}
       

        [DataMember]
        public string ER_BidPrice {get;set;}

        [DataMember]
        public string ER_OfferPrice {get;set;}

        [DataMember]
        public string ER_ProductDefinition {get;set;}

         [DataMember]
        public string ER_Text {get;set;}

         [DataMember]
        public string ER_Symbol {get;set;}

         [DataMember]
         public string ER_AveragePrice { get; set; }

         /// <summary>
         /// The audit timestamps and user fields are ordinary settable strings. Nothing in the
         /// class fills them automatically or stops a caller from overwriting them.
         /// </summary>
         [DataMember]
        public string ER_Created_At {get;set;}

        [DataMember]
        public string ER_Created_By {get;set;}

        [DataMember]
        public string ER_Updated_At {get;set;}

        [DataMember]
        public string ER_Updated_By {get;set;}

        /// <summary>
        /// These remark and misc slots impose no structure, length or meaning of their own.
        /// </summary>
        [DataMember]
        public string ER_Remark1 {get;set;}

        [DataMember]
        public string ER_Remark2 {get;set;}

        [DataMember]
        public string ER_Misc1 {get;set;}

        [DataMember]
        public string ER_Misc2 {get;set;}

        [DataMember]
        public string ER_Active_YN {get;set;}

        [DataMember]
        public string ER_SubScheme {get;set;}

        [DataMember]
        public string ER_Exchange {get;set;}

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

        /// <summary>
        /// LimitPrice1 to LimitPrice3 are declared here, while LimitPrice4 sits further down beside
        /// the other fourth-underlying members. Callers address each one by name, so the spread has
        /// no effect on setting them.
        /// </summary>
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
        /// EP_RedirectYN and EP_Notional_Amount4 carry the EP_ prefix instead of ER_. No Name is
        /// given on their DataMember attributes, so the serialized member names match these exact
        /// spellings.
        /// </summary>
        [DataMember]
        public string EP_RedirectYN{ get; set; }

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
        /// BBG codes 1 to 3 are declared here and code 4 comes later. Each slot is independent, and
        /// nothing ties it to the Underlying, UnderlyingCcy or Exchange member with the same
        /// suffix.
        /// </summary>
        [DataMember]
        public string ER_UnderlyingBBGCode1 { get; set; }

        [DataMember]
        public string ER_UnderlyingBBGCode2 { get; set; }

        [DataMember]
        public string ER_UnderlyingBBGCode3 { get; set; }

        [DataMember]
        public string ER_RFQ_UID { get; set; }
        [DataMember]
        public string TEMPLATE_DOCUMENT_PATH { get; set; }
        /// <summary>
        /// Each recipient field is a single string. If it holds several addresses, the separator
        /// between them is not defined by this class.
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
        /// Underlying1 to Underlying4, UnderlyingCcy1 to UnderlyingCcy4 and Exchange1 to Exchange4
        /// form parallel sets. An unused slot simply stays null.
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

        [DataMember]
        public string EP_Notional_Amount4 { get; set; }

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

        [DataMember]
        public string ER_NONCALLDURATION { get; set; }


        [DataMember]
        public string ER_PP_Code {get;set;}

        /// <summary>
        /// OnBehalfOfCompID and EffectiveDate drop the ER_ prefix. Callers have to use these names
        /// exactly as declared.
        /// </summary>
        [DataMember]
        public string OnBehalfOfCompID { get; set; }

        [DataMember]
        public string ER_Denom { get; set; }

        [DataMember]
        public string EffectiveDate { get; set; }

    }
}
