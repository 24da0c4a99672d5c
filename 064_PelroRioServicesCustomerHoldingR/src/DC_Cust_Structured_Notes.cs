/*
 * Defines a serializable record for one structured-note holding row: customer and account
 * identity, pledge flag, product and issuer details, dates, investment and market values, coupon,
 * issue price, the payable and receivable values and two trailing text fields. Five members are
 * decimals; the rest are strings.
 */
using System.Runtime.Serialization;
using System.Data.SqlClient;

namespace PelroRio.Services.CustomerHoldingReport.DataContract
{
    /// <summary>
    /// Serialized in Order 0 to 22 by DataContractSerializer, with property names used as element
    /// names.
    /// </summary>
    [DataContract]
    public class DC_Cust_Structured_Notes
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
        public string ProductName { get; set; }

        [DataMember(Order = 6)]
        public string ISINCode { get; set; }

        [DataMember(Order = 7)]
        public string TradeDate { get; set; }

        [DataMember(Order = 8)]
        public string IssueDate { get; set; }

        [DataMember(Order = 9)]
        public string MaturityDate { get; set; }

        [DataMember(Order = 10)]
        public string BaseCcy { get; set; }

        [DataMember(Order = 11)]
        public string Issuer { get; set; }

        [DataMember(Order = 12)]
        public string InvestmentAmt_BaseCcy { get; set; }

        /// <summary>
        /// The element name matches the property name exactly as spelled, so correcting the
        /// spelling would change the contract that consumers bind to.
        /// </summary>
        [DataMember(Order = 13)]
        public decimal IncestmentAmt_LCYE { get; set; }

        [DataMember(Order = 14)]
        public string AccumulatedCoupon { get; set; }

        [DataMember(Order = 15)]
        public string IsuePrice { get; set; }

        /// <summary>
        /// Typed decimal here, while the base-currency value members of the other holding contracts
        /// are strings.
        /// </summary>
        [DataMember(Order = 16)]
        public decimal MarketValue_BaseCcy { get; set; }

        [DataMember(Order = 17)]
        public decimal MarketValue { get; set; }
        
        [DataMember(Order = 18)]
        public string Processing_Date { get; set; }

        [DataMember(Order = 19)]
        public decimal Payable { get; set; }

        [DataMember(Order = 20)]
        public decimal Receivable { get; set; }

        /// <summary>
        /// MTMper and Exchange take Orders 21 and 22, so they serialize after Payable and
        /// Receivable, not next to the valuation members.
        /// </summary>
        [DataMember(Order = 21)]
        public string MTMper { get; set; }

        [DataMember(Order = 22)]
        public string Exchange { get; set; }
    }
}
