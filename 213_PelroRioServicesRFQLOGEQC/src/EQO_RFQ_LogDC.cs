/*
 * Defines a WCF data contract carrying one record's amounts, date strings, underlying, barrier,
 * strike and pricing fields as auto-properties with no logic. Dates such as TradeDate and
 * MaturityDate are strings, so their format is whatever the sender supplies. Doubles arrive as 0
 * when they are absent from a message.
 */
using System.Data.SqlClient;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Runtime.Serialization;

namespace PelroRio.Services.RFQLOG_EQC
{
    [DataContract]
    public class EQO_RFQ_LogDC
    {
        [DataMember]
        public double ER_Nominal_Amount { get; set; }
        [DataMember]
        public double EP_OfferPrice { get; set; }
        [DataMember]
        public string ER_QuoteRequestId { get; set; }
        [DataMember]
        public string PP_CODE { get; set; }
        [DataMember]
        public string ER_Type { get; set; }
        [DataMember]
        public string TradeDate { get; set; }
        /// <summary>
        /// The wire name matches the property name exactly as spelled, SettlmentDate, so a message
        /// element under any other spelling leaves this member null.
        /// </summary>
        [DataMember]
        public string SettlmentDate { get; set; }
        [DataMember]
        public string ExpiryDate { get; set; }
        [DataMember]
        public string MaturityDate { get; set; }
        [DataMember]
        public string Template_Code { get; set; }
        [DataMember]
        public string ER_Exchange { get; set; }
        [DataMember]
        public string ER_UnderlyingCode { get; set; }
        /// <summary>
        /// EP_StrikePercentage and ER_StrikePercentage further down are two separate members, and
        /// setting one leaves the other untouched.
        /// </summary>
        [DataMember]
        public double EP_StrikePercentage { get; set; }
        [DataMember]
        public double ER_BarrierPercentage { get; set; }
        [DataMember]
        public string ER_BarrierMonitoringMode { get; set; }
        [DataMember]
        public double ER_CashOrderQuantity { get; set; }
        [DataMember]
        public string ER_Issuer_Date_Offset { get; set; }
        [DataMember]
        public double ER_Tenor { get; set; }
        [DataMember]
        public string ER_CashCurrency { get; set; }
        [DataMember]
        public string ER_Frequency { get; set; }
        /// <summary>
        /// ER_TransactionTime is kept as text like the other date and time members, so comparing
        /// two values as times requires parsing them first.
        /// </summary>
        [DataMember]
        public string ER_TransactionTime { get; set; }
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
        public double ER_Premium { get; set; }
        [DataMember]
        public string ER_Quanto_Currency { get; set; }
        [DataMember]
        public string ER_SettlementType { get; set; }
        [DataMember]
        public string ER_ExerciseType { get; set; }
        [DataMember]
        public string ER_SecuritySubType { get; set; }
        [DataMember]
        public string Quote_Request_At { get; set; }
        [DataMember]
        public string ER_UnderlyingProduct { get; set; }
        [DataMember]
        public double ER_Upfront { get; set; }
        /// <summary>
        /// ClubbingRFQId is not marked IsRequired, so when the sender omits it the member
        /// deserializes as null.
        /// </summary>
        [DataMember]
        public string ClubbingRFQId { get; set; }
        [DataMember]
        public string ER_Created_By { get; set; }
        [DataMember]
        public string ER_UnderlyingCcy { get; set; }
        [DataMember]
        public double ER_StrikePercentage { get; set; }
        [DataMember]
        public double EP_Client_Price { get; set; }
    }
}
