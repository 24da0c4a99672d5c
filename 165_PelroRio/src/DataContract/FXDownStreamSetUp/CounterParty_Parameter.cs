/*
 * Carries a counterparty downstream setup through a data contract: position transfer type, risk
 * and downstream books, currency pair, net minimum and maximum amounts, specified time, threshold
 * skip flag, hedge spread, pips setting, ids, login and audit fields. Each member names its wire
 * element explicitly, so renaming a property leaves the serialized name unchanged. Only
 * Position_Transfer_Type and RiskBook set Order; DataContractSerializer writes the members without
 * Order first, alphabetically, then these two last as 1 then 2.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.FXDownStreamSetUp
{
    [DataContract(Name = "CounterParty_Parameter")]
    public class CounterParty_Parameter
    {
        [DataMember(Name = "Position_Transfer_Type", Order = 1)]
        public string Position_Transfer_Type { get; set; }
        [DataMember(Name = "RiskBook", Order = 2)]
        public string RiskBook { get; set; }
        /// <summary>
        /// The wire name begins lowercase, and data member names are case-sensitive, so an element
        /// named CurrencyPair would not bind here.
        /// </summary>
        [DataMember(Name = "currencyPair")]
        public string currencyPair { get; set; }
        [DataMember(Name = "NetMinimumAmount")]
        public Double NetMinimumAmount { get; set; }
        [DataMember(Name = "NetMaximumAmount")]
        public Double NetMaximumAmount { get; set; }
        [DataMember(Name = "SpecifiedTime")]
        public string SpecifiedTime { get; set; }
        [DataMember(Name = "SkipThresholdCheck")]
        public string SkipThresholdCheck { get; set; }
        [DataMember(Name = "ActiveYN")]
        public string ActiveYN { get; set; }
        [DataMember(Name = "UpdatedBy")]
        public string UpdatedBy { get; set; }
        /// <summary>
        /// UpdatedAt and CreatedAt are strings, unlike the DateTime stamps in FXCounterparty_Table,
        /// so moving them between the two types needs a conversion.
        /// </summary>
        [DataMember(Name = "UpdatedAt")]
        public String UpdatedAt { get; set; }
        [DataMember(Name = "CreatedBy")]
        public string CreatedBy { get; set; }
        [DataMember(Name = "CreatedAt")]
        public String CreatedAt { get; set; }
        [DataMember(Name = "DownStream_Book")]
        public String DownStream_Book { get; set; }
        [DataMember(Name = "LoginID")]
        public String LoginID { get; set; }
        [DataMember(Name = "EntityID")]
        public Int64 EntityID { get; set; }
        [DataMember(Name = "FCS_ID")]
        public Int64 FCS_ID { get; set; }
        [DataMember(Name = "FCS_Ccypair_ID")]
        public Int64 FCS_Ccypair_ID { get; set; }
        [DataMember(Name = "CurrencyPair_Id")]
        public Int64 CurrencyPair_Id { get; set; }
        /// <summary>
        /// Product_Id and Rateset_ID are strings, while the other ids here are Int64.
        /// </summary>
        [DataMember(Name = "Product_Id")]
        public string Product_Id { get; set; }
        [DataMember(Name = "Rateset_ID")]
        public string Rateset_ID { get; set; }
        [DataMember(Name = "Hedge_Spread")]
        public Double Hedge_Spread { get; set; }
        [DataMember(Name = "Pips_Per")]
        public string Pips_Per { get; set; }
    }
}
