/*
 * Describes one special spread entry in a single flat record. The entry is keyed by customer,
 * dealer and book (each as key, code and name), by band codes and by currency. It also holds the
 * spread value and its percentage limits, entered/checked audit fields, a validity window and
 * scheme or template settings. Priorities, ids and counterparty are long, and the spread figures
 * are double. All other members, including dates and flags, are strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
    [DataContract]
    public class Special_Spread
    {
        [DataMember]
        public long SpreadID { get; set; }
        /// <summary>
        /// Two separate long priorities, both 0 when absent, so a record with no priority set reads
        /// the same as one with priority 0.
        /// </summary>
        [DataMember]
        public long ManualPriority { get; set; }
        [DataMember]
        public long SystemPriority { get; set; }
        [DataMember]
        public string Product { get; set; }
        [DataMember]
        public string CustomerKey { get; set; }
        [DataMember]
        public string CustomerCode { get; set; }
        [DataMember]
        public string CustomerName { get; set; }
        [DataMember]
        public string DealerKey { get; set; }
        [DataMember]
        public string DealerCode { get; set; }
        [DataMember]
        public string DealerName { get; set; }
        [DataMember]
        public string BookKey { get; set; }
        [DataMember]
        public string BookCode { get; set; }
        [DataMember]
        public string BookName { get; set; }
        /// <summary>
        /// Band references are stored as strings, not as the Int64 IDs of the band contracts, so
        /// matching them to a band needs a lookup outside this type.
        /// </summary>
        [DataMember]
        public string MaturityBand { get; set; }
        [DataMember]
        public string NotionalBand { get; set; }
        [DataMember]
        public string DeltaBand { get; set; }
        [DataMember]
        public string YieldBand { get; set; }
        [DataMember]
        public string DepositCurrency { get; set; }
        [DataMember]
        public string SpreadDefault { get; set; }
        [DataMember]
        public string CurrencyPair { get; set; }
        /// <summary>
        /// SalesSpread, the percentage limits and Max_Deal_Notional are double. Nothing here checks
        /// that the spread lies between Min_Spread_Percentage and Max_Spread_Percentage.
        /// </summary>
        [DataMember]
        public double SalesSpread { get; set; }
        [DataMember]
        public string Denomination { get; set; }
        [DataMember]
        public string EnteredBy { get; set; }
        [DataMember]
        public string EnteredAt { get; set; }
        [DataMember]
        public string CheckedBy { get; set; }
        [DataMember]
        public string CheckedAt { get; set; }
        [DataMember]
        public string PermissionMask { get; set; }
        [DataMember]
        public string DisabledEntry { get; set; }
        /// <summary>
        /// The validity window is two strings, so its date format and the order of ValidFrom and
        /// ValidTo are not enforced here.
        /// </summary>
        [DataMember]
        public string ValidFrom { get; set; }
        [DataMember]
        public string ValidTo { get; set; }
        [DataMember]
        public string Remarks { get; set; }
        [DataMember]
        public long Spread_Entity_Id { get; set; }
        [DataMember]
        public string CustomerID_Type { get; set; }
        [DataMember]
        public string DealerGroup { get; set; }
        [DataMember]
        public string Relationship_Package_Code { get; set; }
        [DataMember]
        public double Min_Spread_Percentage { get; set; }
        [DataMember]
        public double Max_Spread_Percentage { get; set; }
        [DataMember]
        public double Max_Deal_Notional { get; set; }
        [DataMember]
        public string Spread_Type { get; set; }
        [DataMember]
        public long CounterParty_ID { get; set; }
        [DataMember]
        public string Accredited_Investor_YN { get; set; }
        [DataMember]
        public string Spread_Mode { get; set; }
        [DataMember]
        public string Customer_Tier { get; set; }
        [DataMember]
        public string Scheme { get; set; }
        [DataMember]
        public string Template { get; set; }
        [DataMember]
        public string Volatility { get; set; } 
    }
}
