/*
 * Defines the message shapes that the TSOX service sends and receives: order detail fields, RFQ
 * rows, manual RFQ rows, repair deal rows, dealer execution-venue mappings and bond order request
 * fields. Every member is a string, so numbers, dates and Y/N flags travel as text and are parsed
 * by whoever reads them. For classes marked [DataContract], DataContractSerializer writes only the
 * [DataMember] properties, placing members without an Order first in alphabetical order and then
 * the rest in ascending Order value. RFQ_Details sets its own XML namespace, while the other
 * contracts use the default one derived from the CLR namespace.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    /// <summary>
    /// Groups the dealer price, direction, currency and the TSOX selections for settlement, price,
    /// quantity, time in force, staging and expiry for one order; the Order values 1 to 11 fix the
    /// element sequence, so a new member given an Order above 11 leaves the existing elements where
    /// they are.
    /// </summary>
    [DataContract]
    public class TSOX_Order_Details
    {

        [DataMember(Order = 1)]
        public string Dealer_Price { get; set; }

        [DataMember(Order = 2)]
        public string BS_Direction { get; set; }

        [DataMember(Order = 3)]
        public string Currency { get; set; }

        [DataMember(Order = 4)]
        public string TSOX_settlement_type { get; set; }

        [DataMember(Order = 5)]
        public string TSOX_Dealer { get; set; }

        [DataMember(Order = 6)]
        public string TSOX_Price_type { get; set; }

        [DataMember(Order = 7)]
        public string Exotic_type { get; set; }

        [DataMember(Order = 8)]
        public string TSOX_Order_QTY_type { get; set; }

        [DataMember(Order = 9)]
        public string TSOX_Time_in_Force { get; set; }

        [DataMember(Order = 10)]
        public string TSOX_Stage_order { get; set; }

        /// <summary>
        /// Held as text, so the date format is whatever the producer writes; no type here enforces
        /// it.
        /// </summary>
        [DataMember(Order = 11)]
        public string TSOX_Expiry_date { get; set; }


    }

    /// <summary>
    /// One shape serves GetROIDDetails, GetCustDetails, GetAmendDetails and GetMarketOrderDetails;
    /// any member a lookup leaves null is still written as a nil element because EmitDefaultValue
    /// stays at its default of true, and changing the Namespace string breaks clients generated
    /// against it.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContract/TSOX/PelroRioGetRFQ_Details/")]
    public class RFQ_Details
    {

        [DataMember(Order = 1)]
        public string Nominal_Amount { get; set; }

        [DataMember(Order = 2)]
        public string RO_Id { get; set; }

        [DataMember(Order = 3)]
        public string OrderType { get; set; }

        [DataMember(Order = 4)]
        public string Code { get; set; }

        [DataMember(Order = 5)]
        public string CodeType { get; set; }

        [DataMember(Order = 6)]
        public string settlement_type { get; set; }

        [DataMember(Order = 7)]
        public string Settlement_Date { get; set; }

        [DataMember(Order = 8)]
        public string Price { get; set; }

        [DataMember(Order = 9)]
        public string Price_Type { get; set; }

        [DataMember(Order = 10)]
        public string Order_QTY_type { get; set; }

        [DataMember(Order = 11)]
        public string contract_multiplier { get; set; }

        [DataMember(Order = 12)]
        public string Currency { get; set; }

        [DataMember(Order = 13)]
        public string Time_in_Force { get; set; }

        [DataMember(Order = 14)]
        public string Expiry_date { get; set; }

        [DataMember(Order = 15)]
        public string ProductName { get; set; }

        [DataMember(Order = 16)]
        public string IssueCurr { get; set; }

        [DataMember(Order = 17)]
        public string ISIN { get; set; }

        [DataMember(Order = 18)]
        public string CustomerOrderNo { get; set; }

        /// <summary>
        /// Customer, pending, routed and filled amounts are all strings, so any arithmetic between
        /// them requires the reader to parse each one first.
        /// </summary>
        [DataMember(Order = 19)]
        public string CustomerAmount { get; set; }

        [DataMember(Order = 20)]
        public string PendingAmt { get; set; }

        [DataMember(Order = 21)]
        public string RoutedToTSOX { get; set; }

        [DataMember(Order = 22)]
        public string FilledAmount { get; set; }

        [DataMember(Order = 23)]
        public string CPTYRoutedToTSOX { get; set; }

        [DataMember(Order = 24)]
        public string CPTYFilledAmount { get; set; }

        [DataMember(Order = 23)]
        public string Minimum_Investment_Amount { get; set; }

        [DataMember(Order = 24)]
        public string Denomination { get; set; }

        [DataMember(Order = 25)]
        public string CurrentQueueNo { get; set; }

        [DataMember(Order = 26)]
        public string TI_Remark { get; set; }

        [DataMember(Order = 27)]
        public string No_of_Shares { get; set; }

        [DataMember(Order = 28)]
        public string CusNo_of_Shares { get; set; }

        [DataMember(Order = 29)]
        public string BS_Direction { get; set; }

        [DataMember(Order = 29)]
        public string BBID { get; set; }
        

    }

    /// <summary>
    /// Returned by GetManualRFQDetails; having no explicit Namespace, it serializes under the
    /// default contract namespace, unlike RFQ_Details.
    /// </summary>
    [DataContract]
    public class Manual_RFQ_Details
    {

        [DataMember(Order = 1)]
        public string ISIN { get; set; }

        [DataMember(Order = 2)]
        public string Ccy { get; set; }


    }

    /// <summary>
    /// Returned by GetTSOXRepairDealDetails for one MO_ID; many members share names with
    /// InsertTSOXDetailsFromMultiBlotter parameters, such as TradeDate, SettlDate, AccIntrst, YTM,
    /// FXRate and SettlementAmtInAlternateCcy, and all of them are text.
    /// </summary>
    [DataContract]
    public class TSOXRepairDealDetails
    {
        [DataMember(Order = 1)]
        public string Amount { get; set; }

        [DataMember(Order = 2)]
        public string CounterPartyName { get; set; }

        [DataMember(Order = 3)]
        public string ExternalOrderID { get; set; }

        [DataMember(Order = 4)]
        public string Price { get; set; }


        [DataMember(Order = 5)]
        public string TradeDate { get; set; }

        [DataMember(Order = 6)]
        public string SettlDate { get; set; }

        [DataMember(Order = 7)]
        public string AccIntrst { get; set; }

        [DataMember(Order = 8)]
        public string SettleAmt { get; set; }

        [DataMember(Order = 9)]
        public string YTM { get; set; }

        [DataMember(Order = 10)]
        public string FXRate { get; set; }

        [DataMember(Order = 11)]
        public string SettlementAmtInAlternateCcy { get; set; }

        [DataMember(Order = 12)]
        public string ExecTime { get; set; }

        [DataMember(Order = 13)]
        public string OrderNo { get; set; }

        [DataMember(Order = 14)]
        public string OrderHedgedAmt { get; set; }

        /// <summary>
        /// Status is free text, so callers comparing it must match the exact string the service
        /// fills in.
        /// </summary>
        [DataMember(Order = 15)]
        public string Status { get; set; }

        [DataMember(Order = 16)]
        public string FxOps { get; set; }

        [DataMember(Order = 17)]
        public string OrderType { get; set; }

        [DataMember(Order = 18)]
        public string Units { get; set; }

        [DataMember(Order = 19)]
        public string DealerPortfolio { get; set; }

    }

    /// <summary>
    /// Returned by CheckDealerBloombergIDMapping and GetDealerExecVenueIdDetails; its User_Id,
    /// Execution_Venue, Execution_Venue_Id, Created_By and Active_YN members share names with the
    /// Insert_DealerExecVenIdmap parameters.
    /// </summary>
    public class DealerExecVenueId_Details
    {

        [DataMember(Order = 1)]
        public string User_Id { get; set; }

        [DataMember(Order = 2)]
        public string Execution_Venue { get; set; }

        [DataMember(Order = 3)]
        public string Execution_Venue_Id { get; set; }

        [DataMember(Order = 4)]
        public string Created_By { get; set; }

        /// <summary>
        /// Creation and update times are kept as text alongside the user names, so ordering rows by
        /// time needs parsing first.
        /// </summary>
        [DataMember(Order = 5)]
        public string Created_At { get; set; }

        [DataMember(Order = 6)]
        public string Updated_By { get; set; }

        [DataMember(Order = 7)]
        public string Updated_At { get; set; }

        [DataMember(Order = 7)]
        public string Active_YN { get; set; }

    }

    /// <summary>
    /// Collects one bond order request: the order and user ids, accrued interest, settle amount,
    /// execution time, units and FBM_ID, followed by FBOReq_-prefixed fields for the instrument,
    /// quantity, price, dates, party, FX values, expiry and time in force.
    /// </summary>
    public class DC_Bond_Order_Request_Details
    {
        [DataMember]
        public string RO_ID { get; set; }

        [DataMember]
        public string User_ID { get; set; }

        [DataMember]
        public string AccIntrst { get; set; }

        [DataMember]
        public string SettleAmt { get; set; }

        [DataMember]
        public string ExectutionTime { get; set; }

        [DataMember]
        public string NoOfUnits { get; set; }

        [DataMember]
        public string FBM_ID { get; set; }

        [DataMember]
        public string FBOReq_UnderlyingCode { get; set; }
        [DataMember]
        public string FBOReq_UnderlyingCode_Type { get; set; }
        [DataMember]
        public string FBOReq_OrderType { get; set; }
        [DataMember]
        public string FBOReq_CashOrderQuantity { get; set; }
        [DataMember]
        public string FBOReq_Price { get; set; }
        [DataMember]
        public string FBOReq_BuySell { get; set; }
        [DataMember]
        public string FBOReq_Symbol { get; set; }
        [DataMember]
        public string FBOReq_TransactionTime { get; set; }
        [DataMember]
        public string FBOReq_SettlementType { get; set; }
        [DataMember]
        public string FBOReq_SettlmentDate { get; set; }
        [DataMember]
        public string FBOReq_TradeDate { get; set; }
        [DataMember]
        public string FBOReq_Price_Type { get; set; }
        [DataMember]
        public string FBOReq_QtyType { get; set; }
        [DataMember]
        public string FBOReq_CashCurrency { get; set; }
        [DataMember]
        public string FBOReq_PartyID { get; set; }
        [DataMember]
        public string FBOReq_Contract_Multiplier { get; set; }
        [DataMember]
        public string FBOReq_Order_Requested_YN { get; set; }
        [DataMember]
        public string FBOReq_Order_Requested_At { get; set; }
        [DataMember]
        public string FBOReq_Order_Requested_By { get; set; }
        [DataMember]
        public string FBOReq_ExpiryDate { get; set; }
        /// <summary>
        /// FXRate, FXOps, SettlInAltCcy, YTM and ExOrderID line up by meaning with the like-named
        /// parameters of InsertTSOXDetailsFromMultiBlotter, again all carried as text.
        /// </summary>
        [DataMember]
        public string FBOReq_FXRate { get; set; }
        [DataMember]
        public string FBOReq_FXOps { get; set; }
        [DataMember]
        public string FBOReq_SettlInAltCcy { get; set; }
        [DataMember]
        public string FBOReq_YTM { get; set; }
        [DataMember]
        public string FBOReq_ExOrderID { get; set; }
        [DataMember]
        public string FBOReq_TimeInForce { get; set; }
        [DataMember]
        public string FBOReq_StagedOrderIsInquiry { get; set; }


    }
}
