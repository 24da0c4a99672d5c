/*
 * Describes one threshold rule line: id and sequence, a Parameter with Condition1, Value, Unit and
 * Condition2, the action type and product, and UID, active flag, rule id, rate set id and name,
 * and group name.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Threshold
{
    [DataContract]
    public class Threshold_Data
    {
        [DataMember]
        public Int64 ID { get; set; }
        [DataMember]
        public Int64 Sequence { get; set; }
        [DataMember]
        public string Parameter { get; set; }
        [DataMember]
        public string Condition1 { get; set; }
        /// <summary>
        /// Value is a string, so any numeric comparison needs parsing outside this type.
        /// </summary>
        [DataMember]
        public string Value { get; set; }
        [DataMember]
        public string Unit { get; set; }
        [DataMember]
        public string Condition2 { get; set; }
        [DataMember]
        public string ActionType { get; set; }
        [DataMember]
        public string Product { get; set; }
        [DataMember]
        public string UID { get; set; }
        [DataMember]
        public string Active_YN { get; set; }
        [DataMember]
        public Int64 RuleID { get; set; }
        [DataMember]
        public Int64 THR_RateSet_ID { get; set; }
        [DataMember]
        public string THR_RateSet_Name { get; set; }
        [DataMember]
        public string THR_GroupName { get; set; }
    }
}
