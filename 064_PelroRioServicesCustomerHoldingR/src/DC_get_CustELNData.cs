/*
 * Defines a serializable record for one ELN holding row: customer and account identity, product
 * and receipt, currency, dates, principal amounts, issue, strike and market prices, market values,
 * yield, pledge flag and the payable and receivable values. Five members are decimals; the rest
 * are strings.
 */
using System.Runtime.Serialization;
using System.Data.SqlClient;

namespace PelroRio.Services.CustomerHoldingReport.DataContract
{
    /// <summary>
    /// Serialized in Order 0 to 21, with property names as element names.
    /// </summary>
    [DataContract]
    public class DC_get_CustELNData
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
        public string ProductName { get; set; }

        [DataMember(Order = 5)]
        public string ReceiptNumber { get; set; }

        [DataMember(Order = 6)]
        public string BaseCurrency { get; set; }

        /// <summary>
        /// The element name is TradetDate, exactly as the property is spelled. Renaming the
        /// property changes what clients must read.
        /// </summary>
        [DataMember(Order = 7)]
        public string TradetDate { get; set; }

        [DataMember(Order = 8)]
        public string MaturityDate { get; set; }

        [DataMember(Order = 9)]
        public string PrincipalAmountBase { get; set; }

        /// <summary>
        /// Typed decimal, while PrincipalAmountBase before it is a string.
        /// </summary>
        [DataMember(Order = 10)]
        public decimal PrincipalAmountLCYE { get; set; }

        [DataMember(Order = 11)]
        public string IssuePrice { get; set; }

        [DataMember(Order = 12)]
        public string StrikePrice { get; set; }

        [DataMember(Order = 13)]
        public string MarketPriceMTM { get; set; }

        /// <summary>
        /// Both market values here are decimals, unlike the string market values of the bond and
        /// share contracts.
        /// </summary>
        [DataMember(Order = 14)]
        public decimal MarketValueBaseCCY { get; set; }

        [DataMember(Order = 15)]
        public decimal MarketValueLCYE { get; set; }

        [DataMember(Order = 16)]
        public string YieldRate { get; set; }

        [DataMember(Order = 17)]
        public string YieldAmount { get; set; }

        /// <summary>
        /// Spelled without the underscore used as Pledge_Indicator elsewhere, so the element name
        /// differs from the other contracts.
        /// </summary>
        [DataMember(Order = 18)]
        public string PledgeIndicator { get; set; }

        [DataMember(Order = 19)]
        public string Processing_Date { get; set; }

        [DataMember(Order = 20)]
        public decimal Payable { get; set; }

        [DataMember(Order = 21)]
        public decimal Receivable { get; set; }
    }
}
