/*
 * Summarizes a threshold rule by id, action type, product, UID and rate set name, the
 * THR_-prefixed counterparts of fields in Threshold_Data.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Threshold
{
    [DataContract]
    public class Threshold_RuleData
    {
        [DataMember]
        public Int64 THR_RuleID { get; set; }
        [DataMember]
        public string THR_ActionType { get; set; }
        [DataMember]
        public string THR_Product { get; set; }
        [DataMember]
        public string THR_UID { get; set; }
        [DataMember]
        public string THR_RateSet_Name { get; set; }
    }
}
