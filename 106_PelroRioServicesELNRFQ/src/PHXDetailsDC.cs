/*
 * Holds one quote-and-order record as a WCF data contract. It flattens identifiers, product terms,
 * KI and KO settings, request and response timestamps, and limit and execution prices into one
 * object. Every member is a string, so dates, percentages, prices and quantities travel as text,
 * and any parsing, format or range check falls to the code that fills or reads them. No member
 * sets a Name or Order. Each property name is therefore its wire element name, and the serializer
 * writes the elements in alphabetical order, so renaming a property, including odd spellings such
 * as SettlmentDate, changes the contract that peers see.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class PHXDetailsDC
    {


        /// <summary>
        /// The five RFQ, quote and order identifiers are independent strings, and nothing here
        /// links them or requires any one of them to be set.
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
        /// Quote and order execution status are free text, so the class enforces no set of allowed
        /// values and no transition order.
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
        /// Trade, settlement, expiry and maturity dates are strings with no fixed format, so a
        /// reader must know the writer's format before parsing them.
        /// </summary>
        [DataMember]
        public string TradeDate { get; set; }


        [DataMember]
        public string SettlmentDate { get; set; }


        [DataMember]
        public string ExpiryDate { get; set; }


        [DataMember]
        public string Maturity_Date { get; set; }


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


        /// <summary>
        /// KOPercentage and KO_Level are separate members with no derivation between them, so
        /// setting one leaves the other untouched.
        /// </summary>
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


        /// <summary>
        /// The _YN members are strings rather than bools, so they can hold any text, including
        /// null, and callers must compare the exact text they expect.
        /// </summary>
        [DataMember]
        public string OTC_YN { get; set; }


        [DataMember]
        public string ConversionStrikePercentage { get; set; }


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
        /// LimitPrice1–3 are separate from ER_LimitPrice1–3 further down, and likewise
        /// CashOrderQuantity from ER_CashOrderQuantity; no copying happens between the pairs.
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

        /// <summary>
        /// AvgPrice is stored, not computed from Execution_Price1–3 or Filled_Qty, so the class
        /// keeps no consistency between them.
        /// </summary>
        [DataMember]
        public string AvgPrice { get; set; }

        [DataMember]
        public string Filled_Qty { get; set; }

        [DataMember]
        public string User_RFQ_ID { get; set; }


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
    }
}
