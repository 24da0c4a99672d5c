/*
 * Describes one rule line: a sequence, condition and result text, a start and end date, and
 * payment, asset and formula fields.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCP_ScheduleTab
{
    [DataContract]
    public class RuleDetails
    {
        [DataMember(Order = 1)]
        public long RD_ID { get; set; }

        [DataMember(Order = 2)]
        public string RD_RM_ID { get; set; }

        [DataMember(Order = 3)]
        public string RD_Seq_No { get; set; }

        [DataMember(Order = 4)]
        public string RD_Condition_Text { get; set; }

        [DataMember(Order = 5)]
        public string RD_Result_Text { get; set; }

        /// <summary>
        /// The dates are non-nullable DateTime, unlike the string dates in RuleMasterDetails. An
        /// absent date reads as DateTime.MinValue, which falls before any real start.
        /// </summary>
        [DataMember(Order = 6)]
        public DateTime RD_Start_Date { get; set; }

        [DataMember(Order = 7)]
        public DateTime RD_End_Date { get; set; }

        [DataMember(Order = 8)]
        public string RD_Active_YN { get; set; }

        [DataMember(Order = 9)]
        public string RD_Payment_Type { get; set; }

        [DataMember(Order = 10)]
        public string RD_Asset { get; set; }

        [DataMember(Order = 11)]
        public string RD_Formula { get; set; }
    }
}
