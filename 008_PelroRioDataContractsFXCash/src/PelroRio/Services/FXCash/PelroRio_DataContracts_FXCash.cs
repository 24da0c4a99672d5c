/*
 * Declares data contracts for a spot-position risk query and a workflow blotter query, each as a
 * request type and a response row type, plus a paged variant of the blotter request. No DataMember
 * attribute sets an Order or Name, so each member is serialized under its property name in
 * alphabetical order, not in declaration order. Most values, including dates, rates and amounts,
 * travel as strings, leaving parsing and formatting to each side; only CustomerId, the paging
 * fields, the two counts and three Single fields are numeric.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.Services.FXCash
{
    /// <summary>
    /// With no namespace given, the contract namespace comes from the CLR namespace
    /// PelroRio.Services.FXCash. Moving or renaming the class therefore changes the wire contract
    /// that existing clients expect.
    /// </summary>
    [DataContract()]
    public class DC_RiskTradesSpotPositionResponseDTO
    {
        /// <summary>
        /// Without an Order, the serializer sorts these members by name, so this class writes
        /// AskRate first and WAvgSellRate last, wherever they sit in the source.
        /// </summary>
        [DataMember()]
        public string Pair { get; set; }
        [DataMember()]
        public string NetPosition { get; set; }
        [DataMember()]
        public string WAvgNetRate { get; set; }
        [DataMember()]
        public string MTM_PNL { get; set; }
        [DataMember()]
        public string PNL { get; set; }
        [DataMember()]
        public string CurrentMKTRate { get; set; }
        [DataMember()]
        public string USDEqvPosition { get; set; }
        [DataMember()]
        public string USDMktSpot { get; set; }
        [DataMember()]
        public string NetBought { get; set; }
        [DataMember()]
        public string WAvgBuyRate { get; set; }
        [DataMember()]
        public string Buy_MTM_PNL { get; set; }
        [DataMember()]
        public string NetSold { get; set; }
        [DataMember()]
        public string WAvgSellRate { get; set; }
        [DataMember()]
        public string Sell_MTM_PNL { get; set; }
        [DataMember()]
        public string RateDecimal { get; set; }
        [DataMember()]
        public string Ccy1AmountDecimal { get; set; }
        [DataMember()]
        public string Ccy2AmountDecimal { get; set; }
        [DataMember()]
        public string SBFunding { get; set; }
        [DataMember()]
        public string DealNos { get; set; }
        [DataMember()]
        public string FX_Spot_Factor { get; set; }
        [DataMember()]
        public string Spot_Date { get; set; }
        [DataMember()]
        public string USDBankCcyPairMidRate { get; set; }
        [DataMember()]
        public string USDBankCcyPairBidRate { get; set; }
        [DataMember()]
        public string USDBankCcyPairAskRate { get; set; }
        [DataMember()]
        public string BidRate { get; set; }
        [DataMember()]
        public string AskRate { get; set; }
        [DataMember()]
        public string OrderPriority { get; set; }
        [DataMember()]
        public string RiskIDs { get; set; }
        [DataMember()]
        public string TotalPNL { get; set; }
        [DataMember()]
        public string SpotDateTime { get; set; }







    }
    /// <summary>
    /// FromDate and ToDate are plain strings, so the contract checks neither their format nor that
    /// FromDate comes before ToDate.
    /// </summary>
    [DataContract()]
    public class DC_RiskTradesSpotPositionRequestDTO
    {
        [DataMember()]
        public string Currency { get; set; }
        [DataMember()]
        public string PositionType { get; set; }
        [DataMember()]
        public string BankBaseCurrency { get; set; }
        [DataMember()]
        public string EntityID { get; set; }
        [DataMember()]
        public string FromDate { get; set; }
        [DataMember()]
        public string ToDate { get; set; }
    }
    [DataContract()]
    public class DC_WorkflowBlotterRequestDTO
    {
        [DataMember()]
        public string LoginID { get; set; }
        [DataMember()]
        public string FromDate { get; set; }
        [DataMember()]
        public string ToDate { get; set; }
        [DataMember()]
        public string Flag { get; set; }
    }
    /// <summary>
    /// Repeats the four members of DC_WorkflowBlotterRequestDTO instead of deriving from it, so the
    /// two are separate contracts and a change to one does not reach the other.
    /// </summary>
    [DataContract()]
    public class DC_WorkflowBlotterRequestDTO_Paging
    {
        [DataMember()]
        public string LoginID { get; set; }
        [DataMember()]
        public string FromDate { get; set; }
        [DataMember()]
        public string ToDate { get; set; }
        [DataMember()]
        public string Flag { get; set; }
        [DataMember()]
        public long CustomerId { get; set; }
        [DataMember()]
        public string UsePagingYN { get; set; }
        /// <summary>
        /// PageNumber and RowsPerPage are not required, so a sender that omits them delivers 0 for
        /// each, and UsePagingYN is free text with no value enforced here.
        /// </summary>
        [DataMember()]
        public long PageNumber { get; set; }
        [DataMember()]
        public long RowsPerPage { get; set; }
        [DataMember()]
        public string CurrencyPair { get; set; }

    }
    /// <summary>
    /// RecordCount and NumberOfPages sit on every row, so a page of rows repeats the same totals on
    /// each row rather than carrying them once in an envelope.
    /// </summary>
    [DataContract()]
    public class DC_WorkfloBlotterResponseDTO
    {
        [DataMember()]
        public string OrderID { get; set; }
        [DataMember()]
        public string CurrencyPair { get; set; }
        [DataMember()]
        public string TradeDateandTime { get; set; }
        [DataMember()]
        public string Direction { get; set; }
        [DataMember()]
        public string CreditCurrency { get; set; }
        [DataMember()]
        public string BillingCurrency { get; set; }
        [DataMember()]
        public string Rate { get; set; }
        [DataMember()]
        public string Status { get; set; }
        /// <summary>
        /// Single keeps about seven significant digits, so 12,345,678.90 arrives as 12,345,679; the
        /// string members Ccy1_Amount and Ccy2_Amount travel alongside and can hold the full text.
        /// </summary>
        [DataMember()]
        public Single Ccy1Amount { get; set; }
        [DataMember()]
        public Single Ccy2Amount { get; set; }
        [DataMember()]
        public string TranDateandTime { get; set; }
        [DataMember()]
        public string Product { get; set; }
        [DataMember()]
        public string DealType { get; set; }
        [DataMember()]
        public string Value_Date { get; set; }
        [DataMember()]
        public string Ccy1_Amount { get; set; }
        [DataMember()]
        public string Ccy2_Amount { get; set; }
        [DataMember()]
        public long RecordCount { get; set; }
        [DataMember()]
        public long NumberOfPages { get; set; }
        [DataMember()]
        public string Revenue { get; set; }
        [DataMember()]
        public string Bank_Rate { get; set; }
        /// <summary>
        /// Like the two Single amounts, Spread is non-nullable and reads as 0 when absent from the
        /// message.
        /// </summary>
        [DataMember()]
        public Single Spread { get; set; }

    }
}
