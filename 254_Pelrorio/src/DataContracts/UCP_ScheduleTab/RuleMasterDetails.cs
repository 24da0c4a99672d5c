/*
 * Carries one rule master record: template, sequence, description, level, frequency, date range,
 * pre-days, action class, payment and asset settings, formula, audit stamps and batch fields.
 * Every one of the thirty members is a string except RM_Seq_No, so dates, counts and flags arrive
 * as text and must be parsed by whoever uses them.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCP_ScheduleTab
{
    [DataContract]
    public class RuleMasterDetails
    {
        [DataMember(Order = 1)]
        public string click { get; set; }

        [DataMember(Order = 2)]
        public string RM_Id { get; set; }

        [DataMember(Order = 3)]
        public string UA_Field_Name { get; set; }

        [DataMember(Order = 4)]
        public string RM_Template_ID { get; set; }

        /// <summary>
        /// RM_Seq_No is the only numeric member and defaults to 0 when absent. Sorting by it is
        /// numeric, whereas RD_Seq_No in RuleDetails is text, where "10" sorts before "9".
        /// </summary>
        [DataMember(Order = 5)]
        public long RM_Seq_No { get; set; }

        [DataMember(Order = 6)]
        public string RM_Description { get; set; }

        [DataMember(Order = 7)]
        public string RM_Rule_Level { get; set; }

        [DataMember(Order = 8)]
        public string RM_Frequency { get; set; }

        /// <summary>
        /// Start and end dates are strings here, so no date validation happens on deserialization,
        /// and an empty string passes through unchanged.
        /// </summary>
        [DataMember(Order = 9)]
        public string RM_Start_Date { get; set; }

        [DataMember(Order = 10)]
        public string RM_End_Date { get; set; }

        [DataMember(Order = 11)]
        public string RM_Pre_Days { get; set; }

        [DataMember(Order = 12)]
        public string RM_Action_Class { get; set; }

        [DataMember(Order = 13)]
        public string RM_Payment_YN { get; set; }

        [DataMember(Order = 14)]
        public string Active_YN { get; set; }

        [DataMember(Order = 15)]
        public string RM_Entity_ID { get; set; }

        [DataMember(Order = 16)]
        public string ODD_AT_START { get; set; }

        /// <summary>
        /// The creation and update time and user fields are plain strings with no format enforced.
        /// </summary>
        [DataMember(Order = 17)]
        public string RM_Created_At { get; set; }

        [DataMember(Order = 18)]
        public string RM_Created_By { get; set; }

        [DataMember(Order = 19)]
        public string RM_Updated_At { get; set; }

        [DataMember(Order = 20)]
        public string RM_Updated_By { get; set; }

        /// <summary>
        /// Total_Schedules is a count held as text.
        /// </summary>
        [DataMember(Order = 21)]
        public string Total_Schedules { get; set; }

        [DataMember(Order = 22)]
        public string RM_Payment_Type { get; set; }

        [DataMember(Order = 23)]
        public string RM_Asset { get; set; }

        [DataMember(Order = 24)]
        public string RM_Formula { get; set; }

        [DataMember(Order = 25)]
        public string RM_OTHERWISE_TEXT { get; set; }

        [DataMember(Order = 26)]
        public string RM_Misc1 { get; set; }

        [DataMember(Order = 27)]
        public string GAM_ID { get; set; }

        [DataMember(Order = 28)]
        public string GAM_AMOUNT_CODE { get; set; }

        [DataMember(Order = 29)]
        public string RM_Pointer { get; set; }

        [DataMember(Order = 30)]
        public string RM_RULE_BATCH { get; set; }
    }
}
