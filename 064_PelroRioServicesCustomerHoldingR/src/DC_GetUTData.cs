/*
 * Defines a serializable record for one unit-trust holding row: customer and account identity,
 * fund identifiers, investment type, quantities, cost and NAV, market value, dividend, profit
 * figures and the payable and receivable values. Market_Value_LCYE, Payable and Receivable are
 * decimals; every other member is a string.
 */
using System.Runtime.Serialization;
using System.Data.SqlClient;

namespace PelroRio.Services.CustomerHoldingReport.DataContract
{
    /// <summary>
    /// Written by DataContractSerializer in Order 0 to 24. Renumbering or renaming members changes
    /// the serialized shape.
    /// </summary>
    [DataContract]
    public class DC_GetUTData
    {
        /// <summary>
        /// Names here use underscores, such as Customer_CIF rather than the CustomerCIF of the
        /// other contracts. The element names therefore differ between these classes even where the
        /// data is alike.
        /// </summary>
        [DataMember(Order = 0)]
        public string Customer_CIF { get; set; }

        [DataMember(Order = 1)]
        public string Customer_Name { get; set; }

        [DataMember(Order = 2)]
        public string Account_Name { get; set; }

        [DataMember(Order = 3)]
        public string Account_Number { get; set; }

        [DataMember(Order = 4)]
        public string Fund_Name { get; set; }

        [DataMember(Order = 5)]
        public string Fund_Code { get; set; }

        [DataMember(Order = 6)]
        public string ISIN_Code { get; set; }

        [DataMember(Order = 7)]
        public string Fund_Currency { get; set; }

        [DataMember(Order = 8)]
        public string Investment_Type { get; set; }

        [DataMember(Order = 9)]
        public string Current_Quantity { get; set; }

        [DataMember(Order = 10)]
        public string Pledged_Quantity { get; set; }

        [DataMember(Order = 11)]
        public string Pending_Subscription_Quantity { get; set; }

        [DataMember(Order = 12)]
        public string Pending_Redemption_Quantity { get; set; }

        [DataMember(Order = 13)]
        public string Average_Cost { get; set; }

        [DataMember(Order = 14)]
        public string Net_Cost_Value { get; set; }

        [DataMember(Order = 15)]
        public string Current_NAV { get; set; }

        [DataMember(Order = 16)]
        public string Market_Value { get; set; }

        /// <summary>
        /// The only numeric value member in the row. Market_Value and Market_Exchange_Rate remain
        /// strings.
        /// </summary>
        [DataMember(Order = 17)]
        public decimal Market_Value_LCYE { get; set; }

        [DataMember(Order = 18)]
        public string Market_Exchange_Rate { get; set; }

        [DataMember(Order = 19)]
        public string Accumulated_Cash_Dividend { get; set; }

        [DataMember(Order = 20)]
        public string Unrealised_PL_Amount { get; set; }

        [DataMember(Order = 21)]
        public string Unrealised_PL_PC { get; set; }

        [DataMember(Order = 22)]
        public string Processing_Date { get; set; }

        /// <summary>
        /// Not marked IsRequired, so a payload missing these elements deserializes with 0 in each.
        /// </summary>
        [DataMember(Order = 23)]
        public decimal Payable { get; set; }

        [DataMember(Order = 24)]
        public decimal Receivable { get; set; }
    }
}
