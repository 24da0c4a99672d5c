/*
 * Holds one counterparty entry; unlike the trader types, its CPID is a string rather than a long.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.RuleSpread.DataContract
{
    [DataContract(Name = "DC_Fill_CounterParty_Combo")]
    public class DC_Fill_CounterParty_Combo
    {
        [DataMember(Name = "CPID", Order = 1)]
        public string CPID { get; set; }
        [DataMember(Name = "CPName", Order = 2)]
        public string CPName { get; set; }
    }
}
