/*
 * Records how an order was filled: internal id, side, cash currency and quantity, execution id,
 * yield, average price, accrued interest, gross amount, responder, time, settlement and trade
 * dates, and party. All fourteen members are required and ordered 1 to 14 under their own
 * namespace.
 */
using System;
using System.Web;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    [DataContract(Namespace = "http://PelroRio/DataContract/TSOX/PelroRioGetTSOXRespondedOrderDetails/")]
    public class PelroRioGetTSOXRespondedOrderDetails
    {
        /// <summary>
        /// FBORes_InternalOrderID is a 64-bit long, so ids beyond int.MaxValue round-trip.
        /// </summary>
        [DataMember(Name = "FBORes_InternalOrderID", IsRequired = true, Order = 1)]
        public long FBORes_InternalOrderID { get; set; }


        [DataMember(Name = "FBORes_BuySell", IsRequired = true, Order = 2)]
        public string FBORes_BuySell { get; set; }


        [DataMember(Name = "FBORes_CashCurrency", IsRequired = true, Order =3)]
        public string FBORes_CashCurrency { get; set; }


        /// <summary>
        /// The quantity, yield, price and amount members are float values with about seven
        /// significant digits. For example, a gross amount of 12345678.5 comes back as 12345678.
        /// </summary>
        [DataMember(Name = "FBORes_CashOrderQuantity", IsRequired = true, Order = 4)]
        public float FBORes_CashOrderQuantity { get; set; }


        [DataMember(Name = "FBORes_ExecutionID", IsRequired = true, Order = 5)]
        public string FBORes_ExecutionID { get; set; }


        [DataMember(Name = "FBORes_Yield", IsRequired = true, Order = 6)]
        public float FBORes_Yield { get; set; }


        [DataMember(Name = "FBORes_AveragePrice", IsRequired = true, Order = 7)]
        public float FBORes_AveragePrice { get; set; }


        [DataMember(Name = "FBORes_AccruedInterestAmt", IsRequired =true, Order = 8)]
        public float FBORes_AccruedInterestAmt { get; set; }


        [DataMember(Name = "FBORes_GrossTradeAmt", IsRequired = true, Order = 9)]
        public float FBORes_GrossTradeAmt { get; set; }


        /// <summary>
        /// The three DateTime members are non-nullable, so unset values are sent as
        /// DateTime.MinValue.
        /// </summary>
        [DataMember(Name = "FBORes_Order_Response_At", IsRequired = true, Order = 10)]
        public DateTime FBORes_Order_Response_At { get; set; }


        [DataMember(Name = "FBORes_Order_Response_By", IsRequired = true, Order = 11)]
        public string FBORes_Order_Response_By { get; set; }


        [DataMember(Name = "FBORes_SettlmentDate", IsRequired = true, Order = 12)]
        public DateTime FBORes_SettlmentDate { get; set; }


        [DataMember(Name = "FBORes_TradeDate", IsRequired = true, Order = 13)]
        public DateTime FBORes_TradeDate { get; set; }


        [DataMember(Name = "FBORes_PartyID", IsRequired = true, Order = 14)]
        public string FBORes_PartyID { get; set; }
    }

}
