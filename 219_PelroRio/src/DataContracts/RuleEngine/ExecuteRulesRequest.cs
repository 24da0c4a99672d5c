/*
 * Carries the input for a rule-run request as a WCF data contract: an optional list of note IDs,
 * an optional date window, string selectors, a login ID, an entity number and a mode string.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.RuleEngine
{
    [DataContract]
    public class ExecuteRulesRequest
    {
        /// <summary>
        /// Explicit Order values fix the wire sequence, so any new member needs a number above 8.
        /// </summary>
        [DataMember(Order = 1)]
        public long[] NoteMasterID { get; set; }
        [DataMember(Order = 2)]
        public DateTime? FromDate { get; set; }
        [DataMember(Order = 3)]
        public DateTime? ToDate { get; set; }
        [DataMember(Order = 4)]
        public string RuleLevel { get; set; }
        [DataMember(Order = 5)]
        public string RuleBatch { get; set; }
        [DataMember(Order = 6)]
        public string LoginID { get; set; }
        [DataMember(Order = 7)]
        public long EntityID { get; set; }
        [DataMember(Order = 8)]
        public string Mode { get; set; }
    }
}
