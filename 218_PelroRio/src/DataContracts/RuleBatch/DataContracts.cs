/*
 * Defines the WCF data contracts for rule-batch results. ProductData carries a product's
 * identifiers, rule engine indicator, currency, issue date and schedule dates. ScheduleData
 * carries only the two schedule dates.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.RuleBatch
{
    [DataContract]
    public class ProductData
    {
        [DataMember]
        public string NOTE_MASTER_ID { get; set; }
        [DataMember]
        public string Template_ID { get; set; }
        [DataMember]
        public string Rule_Engine_Indicator { get; set; }
        [DataMember]
        public string Currency { get; set; }
        [DataMember]
        public DateTime RS_Schedule_PreDate { get; set; }
        [DataMember]
        public DateTime RS_Schedule_Date { get; set; }
        [DataMember]
        public DateTime ISSUE_DATE { get; set; }
    }
    [DataContract]
    public class ScheduleData
    {
        /// <summary>
        /// The property names match the columns selected by the schedule query in DB_RuleBatch.
        /// </summary>
        [DataMember]
        public DateTime RS_Schedule_PreDate { get; set; }
        [DataMember]
        public DateTime RS_Schedule_Date { get; set; }
    }
}
