/*
 * Defines a serializable record for one SD holding row: customer and account identity, product and
 * receipt, currency, start and maturity dates, principal amounts, exchange rate, tenor, coupon,
 * maturity instruction, pledge flag and the payable and receivable values. PrincipalAmountLCYE,
 * Payable and Receivable are decimals; every other member is a string.
 */
using System.Runtime.Serialization;
using System.Data.SqlClient;

namespace PelroRio.Services.CustomerHoldingReport.DataContract
{
    /// <summary>
    /// Serialized by DataContractSerializer in Order 0 to 19.
    /// </summary>
    [DataContract]
    public class DC_get_CustSDData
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
        public string StartDate { get; set; }

        [DataMember(Order = 8)]
        public string MaturityDate { get; set; }

        [DataMember(Order = 9)]
        public string PrincipalAmountBase { get; set; }

        /// <summary>
        /// The only decimal among the principal figures; PrincipalAmountBase stays a string.
        /// </summary>
        [DataMember(Order = 10)]
        public decimal PrincipalAmountLCYE { get; set; }

        [DataMember(Order = 11)]
        public string MarketExchangeRate { get; set; }

        [DataMember(Order = 12)]
        public string Tenor { get; set; }

        [DataMember(Order = 13)]
        public string AccumulatedCouponAmount { get; set; }

        [DataMember(Order = 14)]
        public string MaturityInstruction { get; set; }

        [DataMember(Order = 15)]
        public string Pledge_Indicator { get; set; }

        /// <summary>
        /// Named TenorCode, matching the yield contract but not the Tenorcode of the deposit
        /// contract.
        /// </summary>
        [DataMember(Order = 16)]
        public string TenorCode { get; set; }

        [DataMember(Order = 17)]
        public string Processing_Date { get; set; }

        /// <summary>
        /// Unset decimals serialize as 0, so both always appear in the payload.
        /// </summary>
        [DataMember(Order = 18)]
        public decimal Payable { get; set; }

        [DataMember(Order = 19)]
        public decimal Receivable { get; set; }

    }
}
