/*
 * Mirrors one stored FX counterparty setup row whose FCS_-prefixed fields correspond by name to
 * those of CounterParty_Parameter: entity, currency pair code and id, active and skip-threshold
 * flags, position transfer type, downstream and risk books, net minimum and maximum amounts,
 * specified time, hedge spread and audit stamps. Every member has an explicit wire name and none
 * sets Order, so DataContractSerializer emits them alphabetically.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.FXDownStreamSetUp
{
    [DataContract(Name = "FXCounterparty_Table")]
    public class FXCounterparty_Table
    {
        [DataMember(Name = "FCS_ID")]
        public long FCS_ID { get; set; }
        [DataMember(Name = "FCS_Entity_ID")]
        public long FCS_Entity_ID { get; set; }
        [DataMember(Name = "FCS_Ccypair_Code")]
        public string FCS_Ccypair_Code { get; set; }
        [DataMember(Name = "FCS_Active_YN")]
        public string FCS_Active_YN { get; set; }
        [DataMember(Name = "FCS_Created_By")]
        public string FCS_Created_By { get; set; }
        /// <summary>
        /// Created and updated stamps are non-nullable DateTime, so unset values serialize as
        /// DateTime.MinValue.
        /// </summary>
        [DataMember(Name = "FCS_Created_At")]
        public DateTime FCS_Created_At { get; set; }
        [DataMember(Name = "FCS_Updated_By")]
        public string FCS_Updated_By { get; set; }
        [DataMember(Name = "FCS_Updated_At")]
        public DateTime FCS_Updated_At { get; set; }
        [DataMember(Name = "FCS_Skip_Threshold_Check")]
        public string FCS_Skip_Threshold_Check { get; set; }
        [DataMember(Name = "FCS_Position_Transfer_Type")]
        public string FCS_Position_Transfer_Type { get; set; }
        [DataMember(Name = "FCS_DownStream_Book")]
        public string FCS_DownStream_Book { get; set; }
        /// <summary>
        /// The net amounts are double, so they hold binary floating-point values rather than exact
        /// decimals.
        /// </summary>
        [DataMember(Name = "FCS_Net_Minimum_Amount")]
        public double FCS_Net_Minimum_Amount { get; set; }
        [DataMember(Name = "FCS_Net_Maximum_Amount")]
        public double FCS_Net_Maximum_Amount { get; set; }
        [DataMember(Name = "FCS_Specified_Time")]
        public string FCS_Specified_Time { get; set; }
        [DataMember(Name = "FCS_Risk_Book")]
        public string FCS_Risk_Book { get; set; }
        [DataMember(Name = "FCS_Ccypair_ID")]
        public long FCS_Ccypair_ID { get; set; }
        /// <summary>
        /// Hedge_Spread and Pips_Per drop the FCS_ prefix in both property and wire name, matching
        /// CounterParty_Parameter.
        /// </summary>
        [DataMember(Name = "Hedge_Spread")]
        public Double Hedge_Spread { get; set; }
        [DataMember(Name = "Pips_Per")]
        public string Pips_Per { get; set; }
    }
}
