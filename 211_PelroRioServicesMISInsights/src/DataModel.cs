/*
 * Defines string-valued data contracts that carry report rows: time-of-day fill figures,
 * per-product distributions and pie-chart totals, per-deal detail records for several segments,
 * and asset names. The types hold no logic. A serializer from System.Runtime.Serialization reads
 * and writes them, and each member's wire name is its property name, since no DataMember sets
 * Name, while its position comes from Order. DC_getDealDetails gathers the FX cash, funds, bonds
 * RFQ and bonds order columns into one flat row. DC_getDealDetails_Funds, _Bonds, _EQC and _DCI
 * each carry one segment's columns on their own.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.MISInsights
{
    /// <summary>
    /// Every figure travels as a string, counts and averages included, so a client parses numbers
    /// itself and gets whatever text format the filling code produced. DataContractSerializer
    /// writes members by ascending Order and, when reading XML, expects them in that sequence.
    /// Renumbering a member therefore changes the contract that existing callers see.
    /// </summary>
    [DataContract]
    public class DC_FillInsights_All
    {
        [DataMember(Order = 1)]
        public string TimeOfTheDay { get; set; }

        [DataMember(Order = 2)]
        public string HourPart { get; set; }

        [DataMember(Order = 3)]
        public string RFQCount { get; set; }

        [DataMember(Order = 4)]
        public string OrderCount { get; set; }

        /// <summary>
        /// Averages are strings, so rounding and the decimal separator are set by the code that
        /// fills them, not by this type.
        /// </summary>
        [DataMember(Order = 5)]
        public string AvgRFQNotional { get; set; }

        [DataMember(Order = 6)]
        public string AvgOrderNotional { get; set; }

        [DataMember(Order = 7)]
        public string AvgPercentBP { get; set; }

        [DataMember(Order = 8)]
        public string AvgUSDRevenue { get; set; }

    }

    /// <summary>
    /// Per-product row that, unlike DC_FillInsights_All, carries TradeCount and TimeToSave, and
    /// gives revenue and trade notional as totals rather than averages.
    /// </summary>
    [DataContract]
    public class DC_FinancialProductDistribution
    {
        [DataMember(Order = 1)]
        public string Product { get; set; }

        [DataMember(Order = 2)]
        public string RFQCount { get; set; }

        [DataMember(Order = 3)]
        public string OrderCount { get; set; }

        [DataMember(Order = 4)]
        public string TradeCount { get; set; }

        [DataMember(Order = 5)]
        public string AvgPercentBP { get; set; }

        [DataMember(Order = 6)]
        public string TotalUSDRevenue { get; set; }

        [DataMember(Order = 7)]
        public string TimeToSave { get; set; }

        [DataMember(Order = 8)]
        public string TotalTradeNotional { get; set; }
    }

    /// <summary>
    /// Smallest row shape: one averaged value keyed by time of day and deal pair, with three
    /// members at Order 1 to 3.
    /// </summary>
    [DataContract]
    public class DC_FillInsights
    {
        [DataMember(Order = 1)]
        public string Avg_Value { get; set; }

        [DataMember(Order = 2)]
        public string TimeOfTheDay { get; set; }

        [DataMember(Order = 3)]
        public string Deal_Pair { get; set; }
    }

    /// <summary>
    /// Members left unset stay null but are still written, as nil elements in XML or nulls in JSON,
    /// because no DataMember sets EmitDefaultValue to false. A serialized row therefore always
    /// carries all 55 members, whichever group was filled.
    /// </summary>
    [DataContract]
    public class DC_getDealDetails
    {
        //FXCash
        [DataMember(Order = 1)]
        public string Deal_No { get; set; }

        /// <summary>
        /// Orders 1 to 18 form the FX cash group. Names mix styles, as in Deal_Pair, ccy1_amt and
        /// USDNotional, and must stay as written because each property name is its wire name.
        /// </summary>
        [DataMember(Order = 2)]
        public string Segment { get; set; }

        [DataMember(Order = 3)]
        public string Deal_Pair { get; set; }

        [DataMember(Order = 4)]
        public string USDNotional { get; set; }

        [DataMember(Order = 5)]
        public string Trade_Date { get; set; }

        [DataMember(Order = 6)]
        public string Spread { get; set; }

        [DataMember(Order = 7)]
        public string Customer { get; set; }

        [DataMember(Order = 8)]
        public string Deal_Strike { get; set; }

        [DataMember(Order = 9)]
        public string Deal_Spot { get; set; }

        [DataMember(Order = 10)]
        public string USDEqvRevenue { get; set; }

        [DataMember(Order = 11)]
        public string ccy1_amt { get; set; }

        [DataMember(Order = 12)]
        public string ccy2_amt { get; set; }

        [DataMember(Order = 13)]
        public string Value_Date { get; set; }

        [DataMember(Order = 14)]
        public string deal_type { get; set; }

        [DataMember(Order = 15)]
        public string DealBy { get; set; }

        [DataMember(Order = 16)]
        public string Created_At { get; set; }

        [DataMember(Order = 17)]
        public string bp { get; set; }

        [DataMember(Order = 18)]
        public string RM { get; set; }


        //Funds
        [DataMember(Order = 19)]
        public string ApplicationType { get; set; }

        /// <summary>
        /// Funds group, Orders 19 to 28: the same ten members, in the same relative order, as
        /// DC_getDealDetails_Funds from ApplicationType on. That type also has its own Deal_No at
        /// Order 1, whereas here Order 1 is the FX cash Deal_No.
        /// </summary>
        [DataMember(Order = 20)]
        public string CustomerName { get; set; }

        [DataMember(Order = 21)]
        public string Asset { get; set; }

        [DataMember(Order = 22)]
        public string FundCode { get; set; }

        [DataMember(Order = 23)]
        public string Amount { get; set; }

        [DataMember(Order = 24)]
        public string SalesRevenue { get; set; }

        [DataMember(Order = 25)]
        public string SettlementAmount { get; set; }

        /// <summary>
        /// TradeDate is a separate member from Trade_Date at Order 5; the two names differ only by
        /// the underscore, and both are written.
        /// </summary>
        [DataMember(Order = 26)]
        public string TradeDate { get; set; }

        [DataMember(Order = 27)]
        public string Units { get; set; }

        [DataMember(Order = 28)]
        public string ApplicationStatus { get; set; }


        //BondsRFQ
        [DataMember(Order = 29)]
        public string RFQIDBondsRFQ { get; set; }

        /// <summary>
        /// BondsRFQ group, Orders 29 to 39. The BondsRFQ suffix keeps these wire names distinct
        /// from FX cash and funds members of similar meaning, for example NotionalBondsRFQ beside
        /// USDNotional.
        /// </summary>
        [DataMember(Order = 30)]
        public string TypeBondsRFQ { get; set; }

        [DataMember(Order = 31)]
        public string ProductNameBondsRFQ { get; set; }

        [DataMember(Order = 32)]
        public string CurrencyBondsRFQ { get; set; }

        [DataMember(Order = 33)]
        public string NotionalBondsRFQ { get; set; }

        [DataMember(Order = 34)]
        public string ISINBondsRFQ { get; set; }

        [DataMember(Order = 35)]
        public string RatingBondsRFQ { get; set; }

        [DataMember(Order = 36)]
        public string SectorBondsRFQ { get; set; }

        [DataMember(Order = 37)]
        public string BuySellBondsRFQ { get; set; }

        [DataMember(Order = 38)]
        public string InterestRateBondsRFQ { get; set; }

        [DataMember(Order = 39)]
        public string TradeDateBondsRFQ { get; set; }


        //BondsOrder
        [DataMember(Order = 40)]
        public string CreatedByBondsOrder {get; set;}
        /// <summary>
        /// The BondsOrder group runs from Order 40 to 55 and starts with CreatedByBondsOrder, just
        /// above. DC_getDealDetails_Bonds holds the same members but puts CreatedByBondsOrder last,
        /// at Order 26, so the two types serialize these members in different sequences.
        /// </summary>
        [DataMember(Order = 41)]
        public string DealNoBondsOrder {get; set;}
        [DataMember(Order = 42)]
        public string BondSrNoBondsOrder {get; set;}
        [DataMember(Order = 43)]
        public string ProductNameBondsOrder {get; set;}
        [DataMember(Order = 44)]
        public string CustomerBondsOrder {get; set;}
        [DataMember(Order = 45)]
        public string RMBondsOrder {get; set;}
        [DataMember(Order = 46)]
        public string NotionalBondsOrder {get; set;}
        [DataMember(Order = 47)]
        public string RevenueBondsOrder {get; set;}
        [DataMember(Order = 48)]
        public string BasisPointsBondsOrder {get; set;}
        [DataMember(Order = 49)]
        public string CustomerPriceBondsOrder {get; set;}
        [DataMember(Order = 50)]
        public string Dealer_PriceBondsOrder {get; set;}
        [DataMember(Order = 51)]
        public string SectorBondsOrder {get; set;}
        [DataMember(Order = 52)]
        public string TradeDateBondsOrder {get; set;}
        [DataMember(Order = 53)]
        public string SettlementDateBondsOrder {get; set;}
        [DataMember(Order = 54)]
        public string CurrencyBondsOrder {get; set;}
        [DataMember(Order = 55)]
        public string CreatedAtBondsOrder {get; set;}
    }

    /// <summary>
    /// Standalone deal row of 15 members with no matching group in DC_getDealDetails. Members such
    /// as SolveFor, Upfront and AverageSpread appear nowhere else in these contracts.
    /// </summary>
    [DataContract]
    public class DC_getDealDetails_EQC
    {
        [DataMember(Order = 1)]
        public string Deal_No{get; set;}
        [DataMember(Order = 2)]
        public string RMName{get; set;}
        [DataMember(Order = 3)]
        public string Type{get; set;}
        [DataMember(Order = 4)]
        public string CashOrderQuantity{get; set;}
        [DataMember(Order = 5)]
        public string USDEqivalentNotional{get; set;}
        [DataMember(Order = 6)]
        public string TradeDate{get; set;}
        [DataMember(Order = 7)]
        public string SettlmentDate{get; set;}
        [DataMember(Order = 8)]
        public string ExpiryDate{get; set;}
        [DataMember(Order = 9)]
        public string MaturityDate{get; set;}
        [DataMember(Order = 10)]
        public string SolveFor{get; set;}
        [DataMember(Order = 11)]
        public string Upfront{get; set;}
        [DataMember(Order = 12)]
        public string AverageSpread{get; set;}
        [DataMember(Order = 13)]
        public string USDEqvRevenue{get; set;}
        [DataMember(Order = 14)]
        public string CreatedAt{get; set;}
        [DataMember(Order = 15)]
        public string CreatedBy{get; set;}

    }

    /// <summary>
    /// Funds-only row: Deal_No plus the same ten members as the funds group of DC_getDealDetails,
    /// with the same names and relative order, numbered from 1 instead of 19.
    /// </summary>
    [DataContract]
    public class DC_getDealDetails_Funds
    {
        [DataMember(Order = 1)]
        public string Deal_No {get; set;}
        [DataMember(Order = 2)]
        public string ApplicationType {get; set;}
        [DataMember(Order = 3)]
        public string CustomerName {get; set;}
        [DataMember(Order = 4)]
        public string Asset {get; set;}
        [DataMember(Order = 5)]
        public string FundCode {get; set;}
        [DataMember(Order = 6)]
        public string Amount {get; set;}
        [DataMember(Order = 7)]
        public string SalesRevenue {get; set;}
        [DataMember(Order = 8)]
        public string SettlementAmount {get; set;}
        [DataMember(Order = 9)]
        public string TradeDate {get; set;}
        [DataMember(Order = 10)]
        public string Units {get; set;}
        [DataMember(Order = 11)]
        public string ApplicationStatus {get; set;}
    }

    /// <summary>
    /// Bonds row with the RFQ members at Orders 1 to 11 and the order members from 12 on, without
    /// the CreatedBy-first layout used in DC_getDealDetails.
    /// </summary>
    [DataContract]
    public class DC_getDealDetails_Bonds
    {
        [DataMember(Order = 1)]
        public string RFQIDBondsRFQ { get; set; }
        [DataMember(Order = 2)]
        public string TypeBondsRFQ { get; set; }
        [DataMember(Order = 3)]
        public string ProductNameBondsRFQ { get; set; }
        [DataMember(Order = 4)]
        public string CurrencyBondsRFQ { get; set; }
        [DataMember(Order = 5)]
        public string NotionalBondsRFQ { get; set; }
        [DataMember(Order = 6)]
        public string ISINBondsRFQ { get; set; }
        [DataMember(Order = 7)]
        public string RatingBondsRFQ { get; set; }
        [DataMember(Order = 8)]
        public string SectorBondsRFQ { get; set; }
        [DataMember(Order = 9)]
        public string BuySellBondsRFQ { get; set; }
        [DataMember(Order = 10)]
        public string InterestRateBondsRFQ { get; set; }
        [DataMember(Order = 11)]
        public string TradeDateBondsRFQ { get; set; }


        /// <summary>
        /// The order members start here. The serializer sorts by Order, not by position in the
        /// source, so where a member sits in this class does not set its place on the wire.
        /// </summary>
        [DataMember(Order = 12)]
        public string DealNoBondsOrder { get; set; }
        [DataMember(Order = 13)]
        public string BondSrNoBondsOrder { get; set; }
        [DataMember(Order = 14)]
        public string ProductNameBondsOrder { get; set; }
        [DataMember(Order = 15)]
        public string CustomerBondsOrder { get; set; }
        [DataMember(Order = 16)]
        public string RMBondsOrder { get; set; }
        [DataMember(Order = 17)]
        public string NotionalBondsOrder { get; set; }
        [DataMember(Order = 18)]
        public string RevenueBondsOrder { get; set; }
        [DataMember(Order = 19)]
        public string BasisPointsBondsOrder { get; set; }
        [DataMember(Order = 20)]
        public string CustomerPriceBondsOrder { get; set; }
        /// <summary>
        /// Order 10 equals that of InterestRateBondsRFQ. Members with equal Order are written in
        /// ordinal name order, and 'D' sorts before 'I'. This member is therefore emitted between
        /// BuySellBondsRFQ (9) and InterestRateBondsRFQ, not next to CustomerPriceBondsOrder.
        /// </summary>
        [DataMember(Order = 10)]
        public string Dealer_PriceBondsOrder { get; set; }
        [DataMember(Order = 21)]
        public string SectorBondsOrder { get; set; }
        [DataMember(Order = 22)]
        public string TradeDateBondsOrder { get; set; }
        [DataMember(Order = 23)]
        public string SettlementDateBondsOrder { get; set; }
        [DataMember(Order = 24)]
        public string CurrencyBondsOrder { get; set; }
        [DataMember(Order = 25)]
        public string CreatedAtBondsOrder { get; set; }
        [DataMember(Order = 26)]
        public string CreatedByBondsOrder { get; set; }
    }

    /// <summary>
    /// Deal row with option fields, RFQ quote fields from RFQ_ID on, and pair-level rates. Several
    /// concepts appear twice under different names, such as Strike and Strike_Rate, Spot and
    /// Spot_Rate, and Customer and Customer_Name, and each is a separate member.
    /// </summary>
    [DataContract]
    public class DC_getDealDetails_DCI
    {
        [DataMember(Order = 1)]
        public string OptionID { get; set; }
        [DataMember(Order = 2)]
        public string Customer { get; set; }
        [DataMember(Order = 3)]
        public string OptionEnhancedYield { get; set; }
        [DataMember(Order = 4)]
        public string OptionDate { get; set; }
        [DataMember(Order = 5)]
        public string OptionValueDate { get; set; }
        [DataMember(Order = 6)]
        public string OptionFixingDate { get; set; }
        [DataMember(Order = 7)]
        public string OptionMaturity { get; set; }
        [DataMember(Order = 8)]
        public string DepositCurrency { get; set; }
        [DataMember(Order = 9)]
        public string OptionNotional { get; set; }
        [DataMember(Order = 10)]
        public string USD_Notional { get; set; }
        [DataMember(Order = 11)]
        public string InterestAtMat { get; set; }
        [DataMember(Order = 12)]
        public string Repayment1 { get; set; }
        [DataMember(Order = 13)]
        public string AlternateCurrency { get; set; }
        [DataMember(Order = 14)]
        public string Repayment2 { get; set; }
        [DataMember(Order = 15)]
        public string Strike { get; set; }
        [DataMember(Order = 16)]
        public string Spot { get; set; }
        [DataMember(Order = 17)]
        public string USD_Profit { get; set; }
        [DataMember(Order = 18)]
        public string ProfitPercent { get; set; }
        [DataMember(Order = 19)]
        public string RMDealing { get; set; }
        [DataMember(Order = 20)]
        public string RMMain { get; set; }
        /// <summary>
        /// OptionType shares Order 10 with USD_Notional. Ordinal name order puts OptionType first,
        /// so on the wire it follows OptionNotional (9) and precedes USD_Notional.
        /// </summary>
        [DataMember(Order = 10)]
        public string OptionType { get; set; }
        [DataMember(Order = 21)]
        public string UpperBarrier { get; set; }
        [DataMember(Order = 22)]
        public string LowerBarrier { get; set; }
        [DataMember(Order = 23)]
        public string DealSavedAt { get; set; }
        [DataMember(Order = 24)]
        public string RFQ_ID { get; set; }
        [DataMember(Order = 25)]
        public string Customer_Name { get; set; }
        [DataMember(Order = 26)]
        public string Dealer_Name { get; set; }
        [DataMember(Order = 27)]
        public string Deal_Pair { get; set; }
        [DataMember(Order = 28)]
        public string Strike_Rate { get; set; }
        [DataMember(Order = 29)]
        public string Spot_Rate { get; set; }
        [DataMember(Order = 30)]
        public string Tenor { get; set; }
        [DataMember(Order = 31)]
        public string Deposit_USD_Amt { get; set; }
        /// <summary>
        /// Deposit_USD_Amt, OptionTypeRFQ and Quoted_At all use Order 31. They are written in
        /// ordinal name order, D then O then Q, which happens to match their order in the source.
        /// </summary>
        [DataMember(Order = 31)]
        public string OptionTypeRFQ { get; set; }
        [DataMember(Order = 31)]
        public string Quoted_At { get; set; }
    }

    /// <summary>
    /// Wraps one asset name so that it serializes as an object with an AssetName member rather than
    /// as a bare string.
    /// </summary>
    [DataContract]
    public class Asset
    {
         [DataMember(Order = 1)]
        public string AssetName { get; set; }
    }

    /// <summary>
    /// Per-product totals with RFQ and order notionals split out. Unlike
    /// DC_FinancialProductDistribution it has no TradeCount or TimeToSave, and unlike
    /// DC_FillInsights_All it totals notionals instead of averaging them.
    /// </summary>
    [DataContract]
    public class DC_FillInsights_FXCash_PieChart
    {
        [DataMember(Order = 1)]
        public string Product { get; set; }

        [DataMember(Order = 2)]
        public string RFQCount { get; set; }

        [DataMember(Order = 3)]
        public string TotalRFQNotional { get; set; }

        [DataMember(Order = 4)]
        public string OrderCount { get; set; }

        [DataMember(Order = 5)]
        public string TotalOrderNotional { get; set; }

        [DataMember(Order = 6)]
        public string AvgPercentBP { get; set; }

        [DataMember(Order = 7)]
        public string TotalUSDRevenue { get; set; }

    }
}
