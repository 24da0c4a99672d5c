/*
 * Carries the fields of an order submission as a WCF data contract. It repeats every member of
 * PHXDetailsDC under the same names and adds eight more: ER_Branch, PP_CODE, ER_Fixed_Coupon,
 * SettlWeeks, ER_CouponType, ER_CouponBarrier, ER_Stepdown and NonCall. Neither class derives from
 * the other, so a member added or renamed in one is not reflected in the other, and any copy
 * between them is written member by member. All members are strings with no Name or Order set, so
 * property names are the wire names and elements serialize alphabetically.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class PHXSubmitOrderDetailsDC
    {


        /// <summary>
        /// The RFQ, quote-request, order and external identifiers are separate strings, and none is
        /// required or checked against the others.
        /// </summary>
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
        public string Exchange { get; set; }

        /// <summary>
        /// Status members accept any text; the contract fixes neither allowed values nor an order
        /// in which they change.
        /// </summary>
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
        public string ER_EmailId { get; set; }

        [DataMember]
        public string UnderlyingType { get; set; }


        [DataMember]
        public string CashOrderQuantity { get; set; }


        [DataMember]
        public string EP_LastPrice { get; set; }


        [DataMember]
        public string StrikePercentage { get; set; }


        [DataMember]
        public string Price { get; set; }


        [DataMember]
        public string CouponPercentage { get; set; }


        /// <summary>
        /// Dates are strings in no enforced format, and SettlmentDate keeps that spelling as its
        /// wire name, so renaming it would change what peers receive.
        /// </summary>
        [DataMember]
        public string TradeDate { get; set; }


        [DataMember]
        public string SettlmentDate { get; set; }


        [DataMember]
        public string ExpiryDate { get; set; }


        [DataMember]
        public string Maturity_Date { get; set; }

        /// <summary>
        /// Frequency, leverage ratio, upfront, KO settlement and guaranteed duration are kept as
        /// text, so numeric meaning depends entirely on the caller.
        /// </summary>
        [DataMember]
        public string Frequency { get; set; }
        [DataMember]
        public string LeverageRatio { get; set; }

        [DataMember]
        public string EP_GuaranteedDurationType { get; set; }

        [DataMember]
        public string Upfront { get; set; }

        [DataMember]
        public string KOSettlement { get; set; }

        [DataMember]
        public string GuaranteedDuration { get; set; }


        [DataMember]
        public string Tenor { get; set; }


        [DataMember]
        public string TenorType { get; set; }


        [DataMember]
        public string KOPercentage { get; set; }


        [DataMember]
        public string SolveFor { get; set; }

        [DataMember]
        public string KI_Type { get; set; }


        [DataMember]
        public string KI_Level { get; set; }


        [DataMember]
        public string KI_ObservationFrequency { get; set; }


        [DataMember]
        public string KO_Type { get; set; }


        [DataMember]
        public string KO_Level { get; set; }


        [DataMember]
        public string OTC_YN { get; set; }


        [DataMember]
        public string ConversionStrikePercentage { get; set; }


        /// <summary>
        /// Each _YN flag is a string, not a bool, so a reader has to match the exact text the
        /// writer used.
        /// </summary>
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
        /// LimitPrice1–3, Execution_Price1–3 and AvgPrice are stored independently; AvgPrice is
        /// never derived here from the execution prices or Filled_Qty.
        /// </summary>
        [DataMember]
        public string LimitPrice1 { get; set; }


        [DataMember]
        public string LimitPrice2 { get; set; }


        [DataMember]
        public string LimitPrice3 { get; set; }


        [DataMember]
        public string ELN_Order_Type { get; set; }

        [DataMember]
        public string Notional_Amount1 { get; set; }

        [DataMember]
        public string Execution_Price1 { get; set; }

        [DataMember]
        public string Execution_Price2 { get; set; }

        [DataMember]
        public string Execution_Price3 { get; set; }

        [DataMember]
        public string AvgPrice { get; set; }

        [DataMember]
        public string Filled_Qty { get; set; }

        [DataMember]
        public string User_RFQ_ID { get; set; }


        /// <summary>
        /// PPID here and PP_CODE below are distinct members that are set and serialized separately.
        /// </summary>
        [DataMember]
        public string PPID { get; set; }

        [DataMember]
        public string EP_OrderType { get; set; }

        [DataMember]
        public string EP_RM_Margin { get; set; }

        [DataMember]
        public string EP_Client_Price { get; set; }

        [DataMember]
        public string EP_Client_Yield { get; set; }

        [DataMember]
        public string EP_Deal_Booking_Branch { get; set; }

        /// <summary>
        /// ER_Branch is one of the members not present in PHXDetailsDC, alongside
        /// EP_Deal_Booking_Branch above.
        /// </summary>
        [DataMember]
        public string ER_Branch { get; set; }
        [DataMember]
        public string ER_CashOrderQuantity { get; set; }
        [DataMember]
        public string ER_LimitPrice1 { get; set; }
        [DataMember]
        public string ER_LimitPrice2 { get; set; }
        [DataMember]
        public string ER_LimitPrice3 { get; set; }
        [DataMember]
        public string ER_RMName { get; set; }
        /// <summary>
        /// From here to the end are members absent from PHXDetailsDC, so data read into that class
        /// loses these values.
        /// </summary>
        [DataMember]
        public string PP_CODE { get; set; }
        [DataMember]
        public string ER_Fixed_Coupon { get; set; }
        [DataMember]
        public string SettlWeeks { get; set; }
        [DataMember]
        public string ER_CouponType { get; set; }
        [DataMember]
        public string ER_CouponBarrier { get; set; }
        [DataMember]
        public string ER_Stepdown { get; set; }
        [DataMember]
        public string NonCall { get; set; }
    }
}
