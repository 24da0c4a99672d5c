/*
 * Defines a serializable record for one share holding row: customer and account identity, pledge
 * flag, share and market identifiers, quantity, cost, dividend, price and value figures, and
 * profit and return results. Apart from MarketValue_LCYE, Payable and Receivable, which are
 * decimals, every value is carried as a string, including Quantity.
 */
using System.Runtime.Serialization;
using System.Data.SqlClient;

namespace PelroRio.Services.CustomerHoldingReport.DataContract
{
    /// <summary>
    /// Serialized by DataContractSerializer in Order 0 to 25. Changing any Order value or property
    /// name changes the element sequence or names on the wire.
    /// </summary>
    [DataContract]
    public class DC_Cust_Shares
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
        public string ShareName { get; set; }

        [DataMember(Order = 6)]
        public string TradeDate { get; set; }

        [DataMember(Order = 7)]
        public string MarketCodeDesc { get; set; }

        [DataMember(Order = 8)]
        public string ISINCode { get; set; }

        [DataMember(Order = 9)]
        public string StockCode { get; set; }

        [DataMember(Order = 10)]
        public string Quantity { get; set; }

        [DataMember(Order = 11)]
        public string BaseCcy { get; set; }

        [DataMember(Order = 12)]
        public string AvgCostPrice { get; set; }

        [DataMember(Order = 13)]
        public string NetCostValue { get; set; }

        [DataMember(Order = 14)]
        public string AccCashDividend { get; set; }

        [DataMember(Order = 15)]
        public string MarketPriceBaseCcy { get; set; }

        [DataMember(Order = 16)]
        public string MarketValueBaseCcy { get; set; }

        /// <summary>
        /// Typed decimal, while MarketPriceBaseCcy and MarketValueBaseCcy just above it are
        /// strings.
        /// </summary>
        [DataMember(Order = 17)]
        public decimal MarketValue_LCYE { get; set; }

        [DataMember(Order = 18)]
        public string MarketExchangeRate { get; set; }

        [DataMember(Order = 19)]
        public string UnrealizedPNLAmt { get; set; }

        [DataMember(Order = 20)]
        public string TotalReturnAmt { get; set; }

        [DataMember(Order = 21)]
        public string UnrealizedPNLPer { get; set; }

        /// <summary>
        /// Despite the same LCYE suffix as MarketValue_LCYE, this member is a string. The suffix
        /// gives no guide to the type.
        /// </summary>
        [DataMember(Order = 22)]
        public string TotalReturnPer_LCYE { get; set; }

        [DataMember(Order = 23)]
        public string Processing_Date { get; set; }

        /// <summary>
        /// Both decimals default to 0, so a row that never sets them still serializes numeric
        /// zeros.
        /// </summary>
        [DataMember(Order = 24)]
        public decimal Payable { get; set; }

        [DataMember(Order = 25)]
        public decimal Receivable { get; set; }
    }
}
