/*
 * Defines a serializable record for one account balance row: customer and account identity,
 * product, base currency, balances, earmarked, float and overdraft amounts, exchange rate and the
 * payable and receivable values. AvailableBalance2, Payable and Receivable are decimals; every
 * other member is a string.
 */
using System.Runtime.Serialization;
using System.Data.SqlClient;

namespace PelroRio.Services.CustomerHoldingReport.DataContract
{
    /// <summary>
    /// Serialized in Order 0 to 15, each element named after its property.
    /// </summary>
    [DataContract]
    public class DC_Get_CASA_Data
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
        public string BaseCurrency { get; set; }

        [DataMember(Order = 6)]
        public string LedgerBalance { get; set; }

        [DataMember(Order = 7)]
        public string EarmarkedAmount { get; set; }

        [DataMember(Order = 8)]
        public string FloatAmount { get; set; }

        [DataMember(Order = 9)]
        public string ODLimit { get; set; }

        [DataMember(Order = 10)]
        public string AvailableBalance1 { get; set; }

        /// <summary>
        /// AvailableBalance2 is a decimal while AvailableBalance1 is a string, so the two differ in
        /// type and not only in name.
        /// </summary>
        [DataMember(Order = 11)]
        public decimal AvailableBalance2 { get; set; }

        [DataMember(Order = 12)]
        public string MarketExchangeRate { get; set; }

        [DataMember(Order = 13)]
        public string Processing_Date { get; set; }

        [DataMember(Order = 14)]
        public decimal Payable { get; set; }

        [DataMember(Order = 15)]
        public decimal Receivable { get; set; }
    }
}
