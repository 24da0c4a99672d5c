/*
 * Defines a serializable record for one deposit holding row: customer and account identity,
 * product and receipt, currency, tenor, dates, principal amounts, interest, maturity instruction,
 * pledge flag and the payable and receivable values. OutstandingPrincipalAmountLCYE, Payable and
 * Receivable are decimals; every other member is a string.
 */
using System.Runtime.Serialization;
using System.Data.SqlClient;

namespace PelroRio.Services.CustomerHoldingReport.DataContract
{
    /// <summary>
    /// DataContractSerializer emits the members in Order 0 to 22, each under its property name.
    /// </summary>
    [DataContract]
    public class DC_Get_GTD_Data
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

        [DataMember(Order = 7)]
        public string Tenor { get; set; }

        [DataMember(Order = 8)]
        public string ValueDate { get; set; }

        [DataMember(Order = 9)]
        public string MaturityDate { get; set; }

        [DataMember(Order = 10)]
        public string OriginalPrincipalAmount { get; set; }

        [DataMember(Order = 11)]
        public string OutstandingPrincipalAmountBaseCurrency { get; set; }

        /// <summary>
        /// Typed decimal, unlike the base-currency principal above it, so an absent element
        /// deserializes as 0 rather than null.
        /// </summary>
        [DataMember(Order = 12)]
        public decimal OutstandingPrincipalAmountLCYE { get; set; }

        [DataMember(Order = 13)]
        public string MarketExchangeRate { get; set; }

        [DataMember(Order = 14)]
        public string InterestRate { get; set; }

        [DataMember(Order = 15)]
        public string InterestAmount { get; set; }

        [DataMember(Order = 16)]
        public string InterestPaid { get; set; }

        [DataMember(Order = 17)]
        public string MaturityInstruction { get; set; }

        [DataMember(Order = 18)]
        public string Pledge_Indicator { get; set; }

        /// <summary>
        /// Spelled Tenorcode, with a lower-case c, unlike TenorCode in the yield and SD contracts.
        /// XML element names are case-sensitive, so the two do not match.
        /// </summary>
        [DataMember(Order = 19)]
        public string Tenorcode { get; set; }

        [DataMember(Order = 20)]
        public string Processing_Date { get; set; }

        /// <summary>
        /// The last two members. New members need Order 23 or above to leave the existing sequence
        /// intact.
        /// </summary>
        [DataMember(Order = 21)]
        public decimal Payable { get; set; }

        [DataMember(Order = 22)]
        public decimal Receivable { get; set; }

    }
}
