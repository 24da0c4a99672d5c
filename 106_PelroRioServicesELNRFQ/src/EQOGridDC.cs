/*
 * Carries one grid row of quote data across the service boundary as a WCF data contract, with
 * every public property marked for DataContractSerializer. The class has no behaviour: values are
 * set by whoever builds the row and read back unchanged after serialization. Amounts, percentages,
 * tenors and prices travel as strings. Trade, settlement, expiry, maturity, transaction and
 * creation times are DateTime values.
 */
namespace PelroRio.Services.ELNRFQ
{
    using System;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// With no Name or Namespace given, the contract name is the class name and its namespace comes
    /// from the CLR namespace, so moving or renaming the class changes what clients must send.
    /// </summary>
    [DataContract()]
    public class EQOGridDC
    {
        /// <summary>
        /// Each property name is also its element name on the wire, so renaming one breaks clients
        /// built against the current names. Without an Order setting, members are written in
        /// alphabetical order, not in declaration order.
        /// </summary>
        [DataMember]
        public string ER_Nominal_Amount { get; set; }
        [DataMember]
        public string ER_Tenormths { get; set; }
        [DataMember]
        public string EP_OfferPrice { get; set; }
        [DataMember]
        public string ER_QuoteRequestId { get; set; }
        [DataMember]
        public string PP_CODE { get; set; }
        [DataMember]
        public string ER_Type { get; set; }
        [DataMember]
        public string EP_BestPrice_YN { get; set; }
        /// <summary>
        /// DateTime is a value type, so a row whose date was never set carries DateTime.MinValue
        /// rather than null, and a member absent from incoming data keeps that default.
        /// </summary>
        [DataMember]
        public DateTime TradeDate { get; set; }
        [DataMember]
        public DateTime SettlmentDate { get; set; }
        [DataMember]
        public DateTime ExpiryDate { get; set; }
        [DataMember]
        public DateTime MaturityDate { get; set; }
        [DataMember]
        public string Template_Code { get; set; }
        [DataMember]
        public string ER_Exchange { get; set; }
        [DataMember]
        public string ER_UnderlyingCode { get; set; }
        [DataMember]
        public string ER_StrikePercentage { get; set; }
        [DataMember]
        public string ER_BarrierPercentage { get; set; }
        [DataMember]
        public string ER_BarrierMonitoringMode { get; set; }
        /// <summary>
        /// The quantity is a string, so nothing here checks that it is numeric, and readers must
        /// parse it themselves.
        /// </summary>
        [DataMember]
        public string ER_CashOrderQuantity { get; set; }
        [DataMember]
        public string ER_Issuer_Date_Offset { get; set; }
        [DataMember]
        public string ER_Tenor { get; set; }
        [DataMember]
        public string ER_TenorInMonths { get; set; }
        [DataMember]
        public string ER_CashCurrency { get; set; }
        [DataMember]
        public string ER_UnderlyingCcy { get; set; }
        [DataMember]
        public string ER_Frequency { get; set; }
        [DataMember]
        public DateTime ER_TransactionTime { get; set; }
        [DataMember]
        public string ER_SolveFor { get; set; }
        [DataMember]
        public string EP_Quote_Request_Rejection_Reason { get; set; }
        [DataMember]
        public string EP_ExternalQuoteId { get; set; }
        [DataMember]
        public string ER_BuySell { get; set; }
        [DataMember]
        public string ER_QuoteType { get; set; }
        [DataMember]
        public string ER_StrikeType { get; set; }
        [DataMember]
        public string ER_Premium { get; set; }
        [DataMember]
        public string ER_Quanto_Currency { get; set; }
        [DataMember]
        public string ER_SettlementType { get; set; }
        [DataMember]
        public string ER_ExerciseType { get; set; }
        [DataMember]
        public string ER_SecuritySubType { get; set; }
        [DataMember]
        public string ER_UnderlyingProduct { get; set; }
        [DataMember]
        public string ER_Upfront { get; set; }
        [DataMember]
        public string Quote_Status { get; set; }
        [DataMember]
        public string ClubbingRFQId { get; set; }
        [DataMember]
        public string ER_Created_By{ get; set; }
        [DataMember]
        public string ER_EQO_Quantity_Type{ get; set; }
        [DataMember]
        public DateTime Created_At{ get; set; }
        /// <summary>
        /// TEMP_User_RFQ_ID, TEMP_User_RFQ_ID2 and User_RFQ_ID are three independent members, so
        /// setting one leaves the others null.
        /// </summary>
        [DataMember]
        public string TEMP_User_RFQ_ID { get; set; }
        [DataMember]
        public string TenorType { get; set; }
        [DataMember]
        public string TenorValue { get; set; }
        [DataMember]
        public string TEMP_User_RFQ_ID2 { get; set; }
        [DataMember]
        public string Best_Price_Rate_Price { get; set; }
        [DataMember]
        public string ER_host { get; set; }
        [DataMember]
        public string User_RFQ_ID { get; set; }
        [DataMember]
        public string BESTYN { get; set; }
        [DataMember]
        public string ER_QuoteRequestId_BEST { get; set; }
        [DataMember]
        public string EP_MinNotional { get; set; }
        [DataMember]
        public string EP_MaxNotional { get; set; }
        /// <summary>
        /// QuoteExpiryTime, EP_ExpiryDate and ExpiryDate are separate DateTime members, and each
        /// defaults to DateTime.MinValue on its own.
        /// </summary>
        [DataMember]
        public DateTime QuoteExpiryTime { get; set; }
        [DataMember]
        public string ER_TenorType { get; set; }
        [DataMember]
        public DateTime EP_ExpiryDate { get; set; }
        [DataMember]
        public DateTime EP_MaturityDate { get; set; }
        /// <summary>
        /// ER_MaturityDate sits beside MaturityDate and EP_MaturityDate, and nothing here keeps the
        /// three in step.
        /// </summary>
        [DataMember]
        public DateTime ER_MaturityDate { get; set; }
        [DataMember]
        public string ER_Branch { get; set; }
        [DataMember]
        public string Bloomberg_Code { get; set; }
        [DataMember]
        public string ER_Flag { get; set; }
        [DataMember]
        public string ER_Reason { get; set; }
        [DataMember]
        public string ER_UserUpfront { get; set; }
    }
}
