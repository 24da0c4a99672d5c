/*
 * Defines a serializable record for one yield-product holding row in the customer holding report.
 * It carries customer and account identity, deal references, barrier, spot, strike and yield
 * terms, dates, currencies, amounts and the payable and receivable figures. Most values travel as
 * strings exactly as they were set. Only three members are decimals: PrinAmtLCYE, Payable and
 * Receivable.
 */
using System.Runtime.Serialization;
using System.Data.SqlClient;

namespace PelroRio.Services.CustomerHoldingReport.DataContract
{
    /// <summary>
    /// DataContractSerializer writes only members marked DataMember, in ascending Order. Each
    /// element name is the property name, so renaming a property or renumbering an Order changes
    /// the payload that clients read.
    /// </summary>
    [DataContract]
    public class DC_CustMax_YieldData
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
        public string DealRefNo { get; set; }

        [DataMember(Order = 6)]
        public string ReceiptNumber { get; set; }

        [DataMember(Order = 7)]
        public string PrinAmtBaseCCY { get; set; }

        /// <summary>
        /// Typed decimal, unlike the string PrinAmtBaseCCY beside it, so it is serialized as a
        /// number. Because DataMember is not marked IsRequired, an absent element leaves the
        /// default 0 on deserialization.
        /// </summary>
        [DataMember(Order = 8)]
        public decimal PrinAmtLCYE { get; set; }

        [DataMember(Order = 9)]
        public string MarketExRate { get; set; }

        [DataMember(Order = 10)]
        public string Barrier_Type_Upper { get; set; }

        [DataMember(Order = 11)]
        public string Barrier_Level_Upper { get; set; }

        [DataMember(Order = 12)]
        public string Barrier_Type_Lower { get; set; }

        [DataMember(Order = 13)]
        public string Barrier_Level_Lower { get; set; }

        [DataMember(Order = 14)]
        public string Spot_Price { get; set; }

        [DataMember(Order = 15)]
        public string Strike_Price { get; set; }

        [DataMember(Order = 16)]
        public string Yield_Rate { get; set; }

        [DataMember(Order = 17)]
        public string Tenor { get; set; }

        [DataMember(Order = 18)]
        public string ValueDate { get; set; }

        [DataMember(Order = 19)]
        public string FixingDate { get; set; }

        [DataMember(Order = 20)]
        public string MaturityDate { get; set; }

        [DataMember(Order = 21)]
        public string Base_Currency { get; set; }

        [DataMember(Order = 22)]
        public string Alternate_Currency { get; set; }

        [DataMember(Order = 23)]
        public string Base_Amount { get; set; }

        [DataMember(Order = 24)]
        public string Alternate_Amount { get; set; }

        [DataMember(Order = 25)]
        public string Pledge_Indicator { get; set; }

        [DataMember(Order = 26)]
        public string TenorCode { get; set; }

        [DataMember(Order = 27)]
        public string Processing_Date { get; set; }

        /// <summary>
        /// Payable and Receivable close the sequence at Orders 28 and 29. A member added later
        /// needs Order 30 or above to keep every existing element in its current position.
        /// </summary>
        [DataMember(Order = 28)]
        public decimal Payable { get; set; }

        [DataMember(Order = 29)]
        public decimal Receivable { get; set; }
    }
}
