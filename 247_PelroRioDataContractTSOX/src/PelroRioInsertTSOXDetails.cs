/*
 * Carries the fields needed to record a new order request: instrument id and code, currency,
 * internal id, dates, price and price type, side, quantities, order type, symbol, notional,
 * requester, party, expiry, time in force, multiplier, original client order id and an inquiry
 * flag. All twenty-six members are required and are written in Order 1 to 26 under their own
 * namespace.
 */
using System;
using System.Web;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    /// <summary>
    /// Changing this namespace URI or any Name below changes the XML clients must send. Renaming a
    /// C# property alone does not.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContract/TSOX/PelroRioInsertTSOXDetails/")]
    public class PelroRioInsertTSOXDetails
    {
        /// <summary>
        /// FBM_ID, FBOReq_InternalOrderID and FBOReq_OrigClOrdID are 64-bit longs, so ids above
        /// 2147483647 fit.
        /// </summary>
        [DataMember(Name = "FBM_ID", IsRequired = true, Order = 1)]
        public long FBM_ID { get; set; }

        [DataMember(Name = "FBOReq_UnderlyingCode_Type", IsRequired = true, Order = 2)]
        public string FBOReq_UnderlyingCode_Type { get; set; }

        [DataMember(Name = "FBOReq_UnderlyingCode", IsRequired = true, Order = 3)]
        public string FBOReq_UnderlyingCode { get; set; }

        [DataMember(Name = "FBOReq_CashCurrency", IsRequired = true, Order = 4)]
        public string FBOReq_CashCurrency { get; set; }

        [DataMember(Name = "FBOReq_InternalOrderID", IsRequired = true, Order = 5)]
        public long FBOReq_InternalOrderID { get; set; }

        /// <summary>
        /// The settlement, trade, transaction, request and expiry dates are non-nullable DateTime
        /// values. Any left unassigned are sent as DateTime.MinValue.
        /// </summary>
        [DataMember(Name = "FBOReq_SettlmentDate", IsRequired = true, Order = 6)]
        public DateTime FBOReq_SettlmentDate { get; set; }

        [DataMember(Name = "FBOReq_SettlementType", IsRequired = true, Order = 7)]
        public string FBOReq_SettlementType { get; set; }

        [DataMember(Name = "FBOReq_TradeDate", IsRequired = true, Order = 8)]
        public DateTime FBOReq_TradeDate { get; set; }

        /// <summary>
        /// Price, cash quantity, notional and multiplier are float values. A notional of 12345678.5
        /// is stored as 12345678, because float holds about seven significant digits.
        /// </summary>
        [DataMember(Name = "FBOReq_Price", IsRequired = true, Order = 9)]
        public float FBOReq_Price { get; set; }

        [DataMember(Name = "FBOReq_Price_Type", IsRequired = true, Order = 10)]
        public string FBOReq_Price_Type { get; set; }

        [DataMember(Name = "FBOReq_BuySell", IsRequired = true, Order = 11)]
        public string FBOReq_BuySell { get; set; }

        [DataMember(Name = "FBOReq_CashOrderQuantity", IsRequired = true, Order = 12)]
        public float FBOReq_CashOrderQuantity { get; set; }

        [DataMember(Name = "FBOReq_TransactionTime", IsRequired = true, Order = 13)]
        public DateTime FBOReq_TransactionTime { get; set; }

        [DataMember(Name = "FBOReq_OrderType", IsRequired = true, Order = 14)]
        public string FBOReq_OrderType { get; set; }

        [DataMember(Name = "FBOReq_Symbol", IsRequired = true, Order = 15)]
        public string FBOReq_Symbol { get; set; }

        [DataMember(Name = "FBOReq_Notional_Amount", IsRequired = true, Order = 16)]
        public float FBOReq_Notional_Amount { get; set; }

        /// <summary>
        /// The request flag and FBOReq_StagedOrderIsInquiry are strings, not booleans, so any text
        /// passes through unchecked.
        /// </summary>
        [DataMember(Name = "FBOReq_Order_Requested_YN", IsRequired = true, Order = 17)]
        public string FBOReq_Order_Requested_YN { get; set; }


        [DataMember(Name = "FBOReq_Order_Requested_At", IsRequired = true, Order = 18)]
        public DateTime FBOReq_Order_Requested_At { get; set; }

        [DataMember(Name = "FBOReq_Order_Requested_By", IsRequired = true, Order = 19)]
        public string FBOReq_Order_Requested_By { get; set; }


        [DataMember(Name = "FBOReq_PartyID", IsRequired = true, Order = 20)]
        public string FBOReq_PartyID { get; set; }

        
        [DataMember(Name = "FBOReq_ExpiryDate", IsRequired = true, Order = 21)]
        public DateTime FBOReq_ExpiryDate { get; set; }

        [DataMember(Name = "FBOReq_TimeInForce", IsRequired = true, Order = 22)]
        public string FBOReq_TimeInForce { get; set; }


        /// <summary>
        /// FBOReq_QtyType is a long in this contract, so the XML must carry a whole number.
        /// </summary>
        [DataMember(Name = "FBOReq_QtyType", IsRequired = true, Order = 23)]
        public long FBOReq_QtyType { get; set; }


        [DataMember(Name = "FBOReq_Contract_Multiplier", IsRequired = true, Order = 24)]
        public float FBOReq_Contract_Multiplier { get; set; }


        [DataMember(Name = "FBOReq_OrigClOrdID", IsRequired = true, Order = 25)]
        public long FBOReq_OrigClOrdID { get; set; }

        [DataMember(Name = "FBOReq_StagedOrderIsInquiry", IsRequired = true, Order = 26)]
        public string FBOReq_StagedOrderIsInquiry { get; set; }

    }

}
