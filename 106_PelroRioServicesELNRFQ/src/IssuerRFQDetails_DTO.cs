/*
 * Defines a WCF data contract in which every member is a string, covering ER_, EP_ and unprefixed
 * fields. Amounts, percentages, dates and counts are all strings too, so the contract fixes no
 * number or date format. Any unset member is serialized as a nil element, because DataMember emits
 * default values unless told otherwise. Element names come straight from the property names, and
 * members go on the wire in alphabetical order.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class IssuerRFQDetails_DTO
    {
        [DataMember]
        public string Internal_RFQ_ID { get; set; }
        [DataMember]
        public string Parent_ID { get; set; }
        [DataMember]
        public string Provider { get; set; }
        [DataMember]
        public string ER_UnderlyingCode { get; set; }
        [DataMember]
        public string ER_CashCurrency { get; set; }
        [DataMember]
        public string ER_SolveFor { get; set; }
        [DataMember]
        public string ER_Type { get; set; }
        [DataMember]
        public string Quote_Status { get; set; }
        [DataMember]
        public string CptResponse { get; set; }
        [DataMember]
        public string BestCptResponse { get; set; }
        [DataMember]
        public string EP_Quote_Request_At { get; set; }
        [DataMember]
        public string EP_Quote_Response_At { get; set; }
        [DataMember]
        public string Quote_Remark { get; set; }
        [DataMember]
        public string ER_Created_At { get; set; }
        /// <summary>
        /// StrikePercentage, OfferPrice and CouponPercentage have no EP_ prefix. Their values
        /// appear under these bare names rather than under the EP_ names used in the other two
        /// contracts.
        /// </summary>
        [DataMember]
        public string StrikePercentage { get; set; }
        [DataMember]
        public string OfferPrice { get; set; }
        [DataMember]
        public string CouponPercentage { get; set; }
        [DataMember]
        public string Upfront { get; set; }
        [DataMember]
        public string EP_Client_Price { get; set; }
        [DataMember]
        public string EP_Client_Yield { get; set; }
        /// <summary>
        /// EP_RM_Margin is a string here but a float in DRASwapWOAutocallRFQDC. Moving a value
        /// between them means formatting or parsing it.
        /// </summary>
        [DataMember]
        public string EP_RM_Margin { get; set; }
        [DataMember]
        public string EP_RM_Margin_Acc { get; set; }
        [DataMember]
        public string CashOrderQuantity { get; set; }
        [DataMember]
        public string BarrierPercentage { get; set; }
        [DataMember]
        public string BarrierMonitoringMode { get; set; }
        [DataMember]
        public string Tenor { get; set; }
        [DataMember]
        public string TradeDate { get; set; }
        /// <summary>
        /// The property name is the wire element name exactly as spelled. Renaming it changes the
        /// element name that callers must match.
        /// </summary>
        [DataMember]
        public string SettlmentDate { get; set; }
        [DataMember]
        public string ExpiryDate { get; set; }
        [DataMember]
        public string Maturity_Date { get; set; }
        [DataMember]
        public string Notional_Amount1 { get; set; }
        [DataMember]
        public string ER_Branch { get; set; }
        [DataMember]
        public string SettlementDays { get; set; }
        /// <summary>
        /// SettlementDays and SettlementDaysNO are independent strings. Nothing in the contract
        /// keeps them consistent with each other.
        /// </summary>
        [DataMember]
        public string SettlementDaysNO { get; set; }
        [DataMember]
        public string KO_Type { get; set; }
        [DataMember]
        public string EP_NumberOfDaysAccrual { get; set; }
        [DataMember]
        public string TotalShares { get; set; }
        [DataMember]
        public string KOPercentage { get; set; }
        [DataMember]
        public string KOSettlement { get; set; }
        [DataMember]
        public string GuaranteedDuration { get; set; }
        [DataMember]
        public string LeverageRatio { get; set; }
        [DataMember]
        public string KO_Level { get; set; }
        [DataMember]
        public string OTC_YN { get; set; }
        [DataMember]
        public string KI_ObservationFrequency { get; set; }
        [DataMember]
        public string KI_Type { get; set; }
        [DataMember]
        public string ER_BuySell { get; set; }
        [DataMember]
        public string ER_StrikeType { get; set; }
        [DataMember]
        public string ER_UnderlyingCcy { get; set; }
        [DataMember]
        public string ER_SettlementType { get; set; }
        [DataMember]
        public string ER_Quanto_Currency { get; set; }
        [DataMember]
        public string ER_ExerciseType { get; set; }
        [DataMember]
        public string ER_SecuritySubType { get; set; }
        [DataMember]
        public string ER_EQO_Quantity_Type { get; set; }
        [DataMember]
        public string ER_TypeOpt { get; set; }
        [DataMember]
        public string ER_UnderlyingProduct { get; set; }
        /// <summary>
        /// Exchange has no prefix here, while the other contracts call it ER_Exchange. The
        /// serialized element names therefore differ.
        /// </summary>
        [DataMember]
        public string Exchange { get; set; }
        [DataMember]
        public string ER_KI_Level { get; set; }
        [DataMember]
        public string ER_PDD { get; set; }
        [DataMember]
        public string ER_Frequency { get; set; }
        [DataMember]
        public string ER_InterBankPrice { get; set; }
        [DataMember]
        public string EQOPremium { get; set; }
        [DataMember]
        public string EQOEP_Client_Price { get; set; }
        [DataMember]
        public string ER_Created_By { get; set; }
        /// <summary>
        /// User_RFQ_ID and Internal_RFQ_ID are separate strings. The contract neither requires nor
        /// checks any link between them.
        /// </summary>
        [DataMember]
        public string User_RFQ_ID { get; set; }
    }
}
