/*
 * Describes one equity-option order with its quote request, pricing, fill and allocation
 * quantities, client and dealer details, and values spread across numbered properties. Like the
 * sibling contracts it is pure data: the DataContractSerializer builds it without a constructor
 * and sets each DataMember by property name, leaving strings null and doubles 0 when a member is
 * absent. Numeric-looking values are split between double members and string members, so the
 * declared type decides whether a caller gets a number or text that still needs parsing.
 */
#pragma warning disable CS1591

namespace PelroRio.Services.RFQLOG_EQC
{
    /// <summary>
    /// With no explicit Name, Namespace or Order, element names match property names exactly, case
    /// included, and members go out in alphabetical order; ER_BuySell and BuySell, or SettlmentDate
    /// and SettlementDate, are distinct members and each serializes on its own.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class EQO_OrderDC
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_QuoteRequestId { get; set; }

        /// <summary>
        /// ER_SolveFor and ER_BuySell are free text; the class does not restrict them to a set of
        /// values, so an unexpected value deserializes without error.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_SolveFor { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_BuySell { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PP_Code { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_Type { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_UnderlyingCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_UnderlyingProduct { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_StrikeType { get; set; }

        /// <summary>
        /// ER_StrikePercentage is a plain double with no range check, so whether 80 or 0.8 is meant
        /// is set only by whoever fills it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ER_StrikePercentage { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ER_Upfront { get; set; }

        /// <summary>
        /// EP_OfferPrice and EP_Client_Price sit together but nothing here computes one from the
        /// other or keeps them consistent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EP_OfferPrice { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EP_Client_Price { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_BarrierMonitoringMode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ER_BarrierPercentage { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ER_Tenor { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_CashCurrency { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_UnderlyingCcy { get; set; }

        /// <summary>
        /// Cash, underlying and quanto currency are three separate strings; the class does not
        /// check that they are valid codes or that they agree.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_Quanto_Currency { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_SettlementType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ELN_Order_Type { get; set; }

        /// <summary>
        /// The prices in this group are doubles that default to 0, so a zero limit or execution
        /// price cannot be told apart from a missing one.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LimitPrice1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EP_Execution_Price1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EP_AveragePrice { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_ExerciseType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_SecuritySubType { get; set; }

        /// <summary>
        /// ER_CashOrderQuantity, Filled_Qty, PreAllocatedQty and AllocatedQty are separate doubles
        /// with no relation enforced between them; a filled 150 against an ordered 100 is stored
        /// exactly as given.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ER_CashOrderQuantity { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Filled_Qty { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_EQO_Quantity_Type { get; set; }

        /// <summary>
        /// Dates below are strings in whatever format the producer wrote; SettlmentDate here and
        /// SettlementDate further down are two independent members.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TradeDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SettlmentDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExpiryDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MaturityDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_Exchange { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_Issuer_Date_Offset { get; set; }

        /// <summary>
        /// Rejection reason, order remark, cancel text and comment are four separate free-text
        /// members, each of which can be null on its own.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_Quote_Request_Rejection_Reason { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_Order_Remark1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_Order_Cancel_RejReason_Text { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_OrderComment { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field_DisplayAliasName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_ExternalQuoteId { get; set; }

        /// <summary>
        /// Quote_Request_At is a string, so the timestamp keeps the producer's formatting and the
        /// type implies no time zone.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Quote_Request_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Created_By { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeptName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double PreAllocatedQty { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double AllocatedQty { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_Released_By { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_InternalOrderID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string User_RFQ_ID { get; set; }

        /// <summary>
        /// BESTYN, EP_RedirectYN and EP_AutoExpired_YN are string flags rather than bools, so any
        /// text is accepted and callers compare values themselves.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BESTYN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_RedirectYN { get; set; }

        /// <summary>
        /// TTL_Time is text; nothing here turns it into a duration or checks expiry.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TTL_Time { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_AutoExpired_YN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_RMName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_Deal_Booking_Branch { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_EmailId { get; set; }

        /// <summary>
        /// EPOF_AllocateOrPoolFill and Night are strings, so any value passes through and callers
        /// branching on them must handle unknown text.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EPOF_AllocateOrPoolFill { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Night { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SecuritiesDescription { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SettlementDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FixingDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CostPrice { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string col_call { get; set; }

        /// <summary>
        /// Stock, Spot and Strike are numbered 2 to 4, while Call, KI, Perf, ClPx and PxRow are
        /// numbered 1 to 4; each numbered member is independent, so code that walks a group must
        /// name every property in turn.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Stock2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Stock3 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Stock4 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Spot2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Spot3 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Spot4 { get; set; }

        /// <summary>
        /// NotionalUSD, PLUSD and CCYUSDRate are strings, so any USD arithmetic on them needs
        /// parsing first, and text with thousands separators or a locale-specific decimal mark
        /// parses differently by culture.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NotionalUSD { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PLUSD { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Reference { get; set; }

        /// <summary>
        /// Strike2 to Strike4 and Call1 to Call4 are doubles, while the Stock, Spot, KI, Perf and
        /// ClPx groups are strings, so an empty slot reads as 0 in one group and null in another.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Strike2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Strike3 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Strike4 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Call1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Call2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Call3 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Call4 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KI1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KI2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KI3 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KI4 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WPS { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WPSRef { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Perf1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Perf2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Perf3 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Perf4 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClPx1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClPx2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClPx3 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClPx4 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CCYUSDRate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BuySell { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MODE { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KOCol { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NoStock { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PeriodEndKO { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ColStart { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ColEnd { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PxRow1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PxRow2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PxRow3 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PxRow4 { get; set; }

        /// <summary>
        /// ObDt1 to ObDt12 are twelve separate string slots; the class holds no count of how many
        /// are used, so an unused slot is null or whatever the producer sent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObDt1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObDt2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObDt3 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObDt4 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObDt5 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObDt6 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObDt7 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObDt8 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObDt9 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObDt10 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObDt11 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObDt12 { get; set; }

        /// <summary>
        /// ClientSpread, Covered, T24Margin and the members after them are strings even where they
        /// hold amounts or prices, so no numeric validation happens at this layer.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientSpread { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Covered { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string T24Margin { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EntryDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ISIN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PositionAmount { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReferencePrice { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OptionExpiryDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UnderlyingDeliveryDate { get; set; }

        /// <summary>
        /// ClientPremiumAmount and PremiumCurrency are separate strings that nothing pairs, so an
        /// amount can arrive without its currency or the reverse.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientPremiumAmount { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PremiumCurrency { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WholesalePrice { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Markup { get; set; }

        /// <summary>
        /// InternalOrderID, Order_ID and the earlier EP_InternalOrderID are three distinct members;
        /// each serializes separately and nothing here keeps them equal.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InternalOrderID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_HedgedForPoolId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BBGStock_Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Option_Product { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EQO_SecuritiesDescription { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EQO_covered { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Order_ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_Order_Requested_At { get; set; }

        /// <summary>
        /// EP_CashOrderQuantity_USDEq and ep_profit_loss_in_Usd are text, unlike the double
        /// quantities above, and the lower-case spelling of the second is its exact wire name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_CashOrderQuantity_USDEq { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ep_profit_loss_in_Usd { get; set; }

        /// <summary>
        /// cust_CIF keeps its lower-case spelling on the wire, because element names come straight
        /// from property names and matching is case-sensitive.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cust_CIF { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_PDD { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Recorded_Best_Execution { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Advisory_Reason { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_RiskRating { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OrderRequestedBy { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Bloomberg_Code { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_Misc1 { get; set; }

        /// <summary>
        /// Stock_Name to Stock_Name4 include an unnumbered first slot, unlike the Stock group,
        /// which begins at Stock2.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Stock_Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Stock_Name2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Stock_Name3 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Stock_Name4 { get; set; }

        /// <summary>
        /// UserUpfront and IssuerUpfront are strings while ER_Upfront is a double, so the three do
        /// not share a type and comparing them needs parsing.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserUpfront { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IssuerUpfront { get; set; }
    }
}
#pragma warning restore CS1591
