/*
 * Defines a WCF data contract for a quote-and-order record that carries every member name of
 * DRA_Acum_RFQ_ORDER_LOGDC and adds more, such as tenor parts, department, underlying names and
 * currencies, extra exchanges, and coupon and upfront fields. All of these are auto-properties
 * with no logic. The two classes are unrelated types, so moving a record from one to the other
 * means copying it member by member. Members absent from a message deserialize as null or 0, and
 * because none sets an Order, the serializer writes them alphabetically by name.
 */
using System;
using System.Data.SqlClient;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Runtime.Serialization;

namespace PelroRio.Services.RFQLOG_EQC
{
    [DataContract]
    public class ProductBasedDRA_Acum_RFQ_ORDERBest_DC
    {
        /// <summary>
        /// EP_Order_Cancel_RejReason here and EP_Order_Cancel_RejReason_Text further down are
        /// separate members with separate wire names, and each is filled independently.
        /// </summary>
        [DataMember]
        public string EP_Order_Cancel_RejReason { get; set; }

        [DataMember]
        public string Internal_RFQ_ID { get; set; }

        [DataMember]
        public string Quote_Request_ID { get; set; }

        [DataMember]
        public string Internal_Order_ID { get; set; }

        [DataMember]
        public string External_Quote_ID { get; set; }

        [DataMember]
        public string External_Order_ID { get; set; }

        [DataMember]
        public string CashCurrency { get; set; }

        [DataMember]
        public string Provider { get; set; }

        [DataMember]
        public string Exchange { get; set; }

        [DataMember]
        public string Quote_Status { get; set; }

        [DataMember]
        public string Order_Execution_Status { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string Direction { get; set; }

        [DataMember]
        public string QuoteType { get; set; }

        [DataMember]
        public string Underlying { get; set; }

        [DataMember]
        public string UnderlyingType { get; set; }

        [DataMember]
        public double CashOrderQuantity { get; set; }

        [DataMember]
        public double StrikePercentage { get; set; }

        /// <summary>
        /// DigiStrike is a double, so if the sender omits it, a receiver sees 0, the same as an
        /// explicit 0.
        /// </summary>
        [DataMember]
        public double DigiStrike { get; set; }

        [DataMember]
        public double OfferPrice { get; set; }

        [DataMember]
        public double Price { get; set; }

        [DataMember]
        public double CouponPercentage { get; set; }

        [DataMember]
        public double Upfront { get; set; }

        /// <summary>
        /// Tenor is numeric while TenorType and TenorValue are strings; the three are independent
        /// members, and nothing here keeps them consistent with each other.
        /// </summary>
        [DataMember]
        public double Tenor { get; set; }
        [DataMember]
        public string TenorType { get; set; }
        [DataMember]
        public string TenorValue { get; set; }

        [DataMember]
        public string GuaranteedDuration { get; set; }

        [DataMember]
        public string SolveFor { get; set; }

        [DataMember]
        public string KI_Type { get; set; }

        [DataMember]
        public double KI_Level { get; set; }

        [DataMember]
        public string KI_ObservationFrequency { get; set; }

        [DataMember]
        public string KO_Type { get; set; }
        [DataMember]
        public double KO_Level { get; set; }
        [DataMember]
        public string OTC_YN { get; set; }
        [DataMember]
        public double ConversionStrikePercentage { get; set; }
        [DataMember]
        public string Quote_Request_YN { get; set; }
        [DataMember]
        public string Quote_Request_At { get; set; }
        [DataMember]
        public string Quote_Request_By { get; set; }
        [DataMember]
        public string Quote_Remark { get; set; }

        [DataMember]
        public string Quote_Ack_At { get; set; }

        [DataMember]
        public string Quote_Response_At { get; set; }

        [DataMember]
        public string Order_Requested_At { get; set; }

        [DataMember]
        public string Order_Response_At { get; set; }
        [DataMember]
        public string Created_At { get; set; }
        [DataMember]
        public string Created_By { get; set; }
        /// <summary>
        /// DeptName and SettlWeeks are strings, so SettlWeeks may carry any text rather than a
        /// checked number.
        /// </summary>
        [DataMember]
        public string DeptName { get; set; }
        [DataMember]
        public string SettlWeeks { get; set; }
        [DataMember]
        public double LimitPrice1 { get; set; }
        [DataMember]
        public double LimitPrice2 { get; set; }
        [DataMember]
        public double LimitPrice3 { get; set; }
        [DataMember]
        public double LimitPrice4 { get; set; }
        [DataMember]
        public string ELN_Order_Type { get; set; }
        [DataMember]
        public double Notional_Amount1 { get; set; }
        [DataMember]
        public double Execution_Price1 { get; set; }
        [DataMember]
        public double Execution_Price2 { get; set; }
        [DataMember]
        public double Execution_Price3 { get; set; }
        [DataMember]
        public double Execution_Price4 { get; set; }
        /// <summary>
        /// TEMP_User_RFQ_ID and User_RFQ_ID further down are distinct members, so a sender that
        /// sets only one leaves the other null on receipt.
        /// </summary>
        [DataMember]
        public string TEMP_User_RFQ_ID { get; set; }

        [DataMember]
        public double EP_RM_Margin { get; set; }
        [DataMember]
        public double EP_Client_Price { get; set; }
        [DataMember]
        public string ER_Branch { get; set; }
        [DataMember]
        public string ER_RMName { get; set; }
        [DataMember]
        public string EP_Deal_Booking_Branch { get; set; }
        [DataMember]
        public string ER_SecurityDescription { get; set; }
        [DataMember]
        public string ER_SolveFor { get; set; }
        [DataMember]
        public double Filled_Qty { get; set; }
        [DataMember]
        public string Order_Status { get; set; }
        [DataMember]
        public string KOSettlement { get; set; }
        [DataMember]
        public string LeverageRatio { get; set; }
        [DataMember]
        public double KOPercentage { get; set; }    
        /// <summary>
        /// ER_GuaranteedDuration is a string here but a double in DRA_Acum_RFQ_ORDER_LOGDC, so
        /// copying between the two classes needs a parse or format step, and a non-numeric value
        /// has no double to map to.
        /// </summary>
        [DataMember]
        public string ER_GuaranteedDuration { get; set; }
        [DataMember]
        public string Frequency { get; set; }
        [DataMember]
        public string EP_Order_Remark1 { get; set; }
        [DataMember]
        public string EP_Order_Cancel_RejReason_Text { get; set; }
        [DataMember]
        public double EP_NumberOfDaysAccrual { get; set; }
        [DataMember]
        public double TotalShares { get; set; }
        [DataMember]
        public double AvgPrice { get; set; }
        [DataMember]
        public string User_RFQ_ID { get; set; }
        /// <summary>
        /// BESTYN, Parent_ID and MinValue are plain strings, so this contract does not compare or
        /// check MinValue numerically.
        /// </summary>
        [DataMember]
        public string BESTYN { get; set; }
        [DataMember]
        public string Parent_ID { get; set; }
        [DataMember]
        public string MinValue { get; set; }
        /// <summary>
        /// EP_CashOrderQuantity_USDEq is a separate double from CashOrderQuantity, and nothing here
        /// derives one from the other.
        /// </summary>
        [DataMember]
        public double EP_CashOrderQuantity_USDEq { get; set; }
        [DataMember]
        public string ER_PDD { get; set; }
        [DataMember]
        public double ER_NoncallDuration { get; set; }
        /// <summary>
        /// ER_Exchange1 to ER_Exchange4 sit alongside the single Exchange member above; with four
        /// fixed slots, there is no member for a fifth entry.
        /// </summary>
        [DataMember]
        public string ER_Exchange1 { get; set; }
        [DataMember]
        public string ER_Exchange2 { get; set; }
        [DataMember]
        public string ER_Exchange3 { get; set; }
        [DataMember]
        public string ER_Exchange4 { get; set; }
        [DataMember]
        public string EP_OrderComment { get; set; }
        [DataMember]
        public string ER_RiskRating { get; set; }
        /// <summary>
        /// ER_CouponBarrier and ER_Stepdown are doubles while ER_CouponType and ER_Fixed_Coupon are
        /// strings, so ER_Fixed_Coupon text is carried without numeric conversion.
        /// </summary>
        [DataMember]
        public double ER_CouponBarrier { get; set; }
        [DataMember]
        public string ER_CouponType { get; set; }
        [DataMember]
        public string ER_Fixed_Coupon { get; set; }
        [DataMember]
        public double ER_Stepdown { get; set; }

        /// <summary>
        /// The name sets differ in casing and numbering: BBGStock_Name and Stock_Name start without
        /// a digit and continue with 2 to 4, while stockname and stockccy run from 1 to 4 in lower
        /// case. Wire names are case-sensitive and match the property names exactly, so a sender
        /// must use these spellings.
        /// </summary>
        [DataMember]
        public string Bloomberg_Code { get; set; }
        [DataMember]
        public string BBGStock_Name { get; set; }
        [DataMember]
        public string BBGStock_Name2 { get; set; }
        [DataMember]
        public string BBGStock_Name3 { get; set; }
        [DataMember]
        public string BBGStock_Name4 { get; set; }
        [DataMember]
        public string stockccy1 { get; set; }
        [DataMember]
        public string stockccy2 { get; set; }
        [DataMember]
        public string stockccy3 { get; set; }
        [DataMember]
        public string stockccy4 { get; set; }
        [DataMember]
        public string stockname1 { get; set; }
        [DataMember]
        public string stockname2 { get; set; }
        [DataMember]
        public string stockname3 { get; set; }
        [DataMember]
        public string stockname4 { get; set; }
        [DataMember]
        public string OrderRedirectedBy { get; set; }
        [DataMember]
        public string Stock_Name { get; set; }
        [DataMember]
        public string Stock_Name2 { get; set; }
        [DataMember]
        public string Stock_Name3 { get; set; }
        [DataMember]
        public string Stock_Name4 { get; set; }
        /// <summary>
        /// UserUpfront and IssuerUpfront are strings, unlike the double Upfront member above, so a
        /// receiver that needs numbers has to parse them.
        /// </summary>
        [DataMember]
        public string UserUpfront { get; set; }
        [DataMember]
        public string IssuerUpfront { get; set; }
    }
}
