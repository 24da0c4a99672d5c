/*
 * Defines a serializable record for one bond holding row: customer and account identity, pledge
 * flag, bond identifiers, trade and maturity dates, coupon, cost, price, interest, profit and
 * return figures, and the payable and receivable values. Every member is a string except
 * MarketValue_LCYE, Payable and Receivable, which are decimals.
 */
using System.Runtime.Serialization;
using System.Data.SqlClient;

namespace PelroRio.Services.CustomerHoldingReport.DataContract
{
    /// <summary>
    /// Member order comes from the explicit Order values, not from declaration order or the
    /// alphabet. Pledge_Indicator sits at Order 4 here but at Order 25 in the yield contract, so
    /// each class keeps its own independent sequence.
    /// </summary>
    [DataContract]
    public class DC_Cust_Bond_Details
    {
        [DataMember(Order = 0)]
        public string CustomerCIF { get; set; }

        [DataMember(Order = 1)]
        public string CustomerName { get; set; }

        [DataMember(Order = 2)]
        public string AccountName { get; set; }

        [DataMember(Order = 3)]
        public string AccountNumber { get; set; }

        [DataMember(Order = 4)]
        public string Pledge_Indicator { get; set; }

        [DataMember(Order = 5)]
        public string BondName { get; set; }

        [DataMember(Order = 6)]
        public string ISINCode { get; set; }

        [DataMember(Order = 7)]
        public string BaseCcy { get; set; }

        [DataMember(Order = 8)]
        public string TradeDate { get; set; }

        [DataMember(Order = 9)]
        public string MaturityDate { get; set; }

        [DataMember(Order = 10)]
        public string CouponRate { get; set; }

        [DataMember(Order = 11)]
        public string NominalAmt { get; set; }

        [DataMember(Order = 12)]
        public string AvgCostPrice { get; set; }

        [DataMember(Order = 13)]
        public string NetCostValue { get; set; }

        [DataMember(Order = 14)]
        public string InitialAccInt { get; set; }

        [DataMember(Order = 15)]
        public string NetSettlementAmt { get; set; }

        [DataMember(Order = 16)]
        public string MarketPrice { get; set; }

        [DataMember(Order = 17)]
        public string MarketValue_BaseCcy { get; set; }

        /// <summary>
        /// The only market-value member typed decimal. MarketValue_BaseCcy and MarketExchangeRate
        /// stay strings, so any arithmetic across them has to parse those two first.
        /// </summary>
        [DataMember(Order = 18)]
        public decimal MarketValue_LCYE { get; set; }

        [DataMember(Order = 19)]
        public string MarketExchangeRate { get; set; }

        [DataMember(Order = 20)]
        public string CurrentAccInt { get; set; }

        [DataMember(Order = 21)]
        public string AccumulatedCoupon { get; set; }

        [DataMember(Order = 22)]
        public string UnrealizedPNLAmt { get; set; }

        [DataMember(Order = 23)]
        public string TotalReturnAmt { get; set; }

        [DataMember(Order = 24)]
        public string UnrealizedPNLPer { get; set; }

        [DataMember(Order = 25)]
        public string TotalReturnPer { get; set; }

        [DataMember(Order = 26)]
        public string Processing_Date { get; set; }

        /// <summary>
        /// Left unset, a decimal serializes as 0 rather than being omitted. EmitDefaultValue keeps
        /// its default of true here, so both elements always appear in the output.
        /// </summary>
        [DataMember(Order = 27)]
        public decimal Payable { get; set; }

        [DataMember(Order = 28)]
        public decimal Receivable { get; set; }
    }
    
}
