/*
 * Data contract for one quote-request record, mixing string fields with five DateTime members. No
 * member sets Order, so DataContractSerializer writes them alphabetically, and each is named
 * exactly as its property, case included.
 */
using System;
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.Services.ELI_Flexi_Pricer
{
    [DataContract()]
    public class RFQDC
    {

        [DataMember()]
        public string ER_Nominal_Amount { get; set; }
        [DataMember()]
        public string EP_OfferPrice { get; set; }
        [DataMember()]
        public string ER_QuoteRequestId { get; set; }
        [DataMember()]
        public string PP_CODE { get; set; }
        [DataMember()]
        public string ER_Type { get; set; }
        /// <summary>
        /// TradeDate through MaturityDate, like ER_TransactionTime, are value types, so when they
        /// are absent from incoming data they stay DateTime.MinValue rather than null.
        /// </summary>
        [DataMember()]
        public DateTime TradeDate { get; set; }
        [DataMember()]
        public DateTime SettlmentDate { get; set; }
        [DataMember()]
        public DateTime ExpiryDate { get; set; }
        [DataMember()]
        public DateTime MaturityDate { get; set; }
        [DataMember()]
        public string Template_Code { get; set; }
        [DataMember()]
        public string ER_Exchange { get; set; }
        [DataMember()]
        public string ER_UnderlyingCode { get; set; }
        /// <summary>
        /// EP_StrikePercentage and StrikePercentage further down are two distinct members.
        /// </summary>
        [DataMember()]
        public string EP_StrikePercentage { get; set; }
        [DataMember()]
        public string ER_BarrierPercentage { get; set; }
        [DataMember()]
        public string ER_BarrierMonitoringMode { get; set; }
        [DataMember()]
        public string ER_CashOrderQuantity { get; set; }
        [DataMember()]
        public string ER_Issuer_Date_Offset { get; set; }
        [DataMember()]
        public string ER_RFQTenor { get; set; }
        [DataMember()]
        public string ER_Tenor { get; set; }
        [DataMember()]
        public string ER_CashCurrency { get; set; }
        [DataMember()]
        public string ER_Frequency { get; set; }
        [DataMember()]
        public DateTime ER_TransactionTime { get; set; }
        [DataMember()]
        public string ER_SolveFor { get; set; }
        [DataMember()]
        public string EP_Quote_Request_Rejection_Reason { get; set; }
        [DataMember()]
        public string EP_ExternalQuoteId { get; set; }
        [DataMember()]
        public string ClubbingRFQId { get; set; }
        [DataMember()]
        public string ER_Upfront { get; set; }
        [DataMember()]
        public string Quote_Status { get; set; }
        [DataMember()]
        public string EP_Client_Price { get; set; }
        [DataMember()]
        public string EP_Client_Yield { get; set; }
        [DataMember()]
        public string ER_Created_By { get; set; }
        [DataMember()]
        public string ER_OTC_YN { get; set; }
        /// <summary>
        /// er_note_id keeps its lower-case name on the wire, unlike most members prefixed ER_.
        /// </summary>
        [DataMember()]
        public string er_note_id { get; set; }
        [DataMember()]
        public string ER_Client_Link_Id { get; set; }
        [DataMember()]
        public string EP_Quote_Order_Email_Bitmap { get; set; }
        [DataMember()]
        public string EP_Parent_Link_Id { get; set; }
        [DataMember()]
        public string NM_ID { get; set; }
        [DataMember()]
        public string CurrentPoolAmt { get; set; }
        [DataMember()]
        public string bitmap { get; set; }
        /// <summary>
        /// User_RFQ_ID, TEMP_User_RFQ_ID and TEMP_User_RFQ_ID2 are three independent strings.
        /// </summary>
        [DataMember()]
        public string User_RFQ_ID { get; set; }
        [DataMember()]
        public string EP_BestPrice_YN { get; set; }
        [DataMember()]
        public string TEMP_User_RFQ_ID { get; set; }
        [DataMember()]
        public string TEMP_User_RFQ_ID2 { get; set; }
        [DataMember()]
        public string TenorType { get; set; }
        [DataMember()]
        public string TenorValue { get; set; }
        [DataMember()]
        public string StrikePercentage { get; set; }
        /// <summary>
        /// Created_At is a string, unlike the DateTime members above, so its format is whatever the
        /// sender supplied.
        /// </summary>
        [DataMember()]
        public string Created_At { get; set; }
        /// <summary>
        /// ER_host and ER_Host below differ only in case. Data contract names are case-sensitive,
        /// so they serialize as two separate elements with separate values.
        /// </summary>
        [DataMember()]
        public string ER_host { get; set; }
        [DataMember()]
        public string Group_ID { get; set; }
        /// <summary>
        /// Best_Price_Rate_Price, Best_Price_Rate_Strike and BESTYN are plain strings, and nothing
        /// here ties them to EP_BestPrice_YN.
        /// </summary>
        [DataMember()]
        public string Best_Price_Rate_Price { get; set; }
        [DataMember()]
        public string Best_Price_Rate_Strike { get; set; }
        [DataMember()]
        public string BESTYN { get; set; }
        [DataMember()]
        public string ER_Host { get; set; }

        /// <summary>
        /// This is separate from ER_QuoteRequestId, and the class keeps no link between the two.
        /// </summary>
        [DataMember()]
        public string ER_QuoteRequestId_BEST { get; set; }

        [DataMember()]
        public string ER_KI_ObservationFrequency { get; set; }

        [DataMember()]
        public string ER_KO_Level { get; set; }

        [DataMember()]
        public string ER_KO_Type { get; set; }

        [DataMember]
        public string ER_KI_Type { get; set; }

        [DataMember]
        public string ER_KI_Level { get; set; }

        /// <summary>
        /// ER_CouponPercentage, ER_High_Coupon and ER_Low_Coupon are independent strings with no
        /// range enforced.
        /// </summary>
        [DataMember]
        public string ER_CouponPercentage { get; set; }

        [DataMember]
        public string ER_High_Coupon { get; set; }

        [DataMember]
        public string ER_Low_Coupon { get; set; }

        /// <summary>
        /// [DataMember] and [DataMember()] are the same attribute, so these last members serialize
        /// just like the earlier ones.
        /// </summary>
        [DataMember]
        public string ER_CouponBarrier { get; set; }
    }
}
