/*
 * Carries one rule schedule row: its own id and the rule id, schedule dates, description, active
 * and exclude flags, frequency, message format, status, start and accrual dates, action class,
 * sequence and source ids, event text and an accrual-day count. All 20 members are IsRequired and
 * their Order follows declared order, so a reply missing any element fails to deserialize.
 */
using System;
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.Package_Schedule
{
    [DataContract]
    public class RuleScheduleDetails
    {
        /// <summary>
        /// These ids are int, while RuleDetails carries the matching Rule_Id and RS_ID as long, so
        /// copying from there narrows the values.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public int RS_Id { set; get; }
        [DataMember(Order = 2, IsRequired = true)]
        public int RS_RM_ID { set; get; }
        /// <summary>
        /// The schedule date and the pre-date before it are paired like Event_Schedule_Date and
        /// Event_SchedulePre_Date in RuleDetails.
        /// </summary>
        [DataMember(Order = 3, IsRequired = true)]
        public DateTime RS_Schedule_Date { set; get; }
        [DataMember(Order = 4, IsRequired = true)]
        public DateTime RS_Schedule_PreDate { set; get; }
        [DataMember(Order = 5, IsRequired = true)]
        public string RM_Description { set; get; }
        /// <summary>
        /// Flag held as text; the exclude flag at Order 11 uses the same form.
        /// </summary>
        [DataMember(Order = 6, IsRequired = true)]
        public string RS_Active_YN { set; get; }
        /// <summary>
        /// Text here, whereas RuleDetails types Sr_No as long.
        /// </summary>
        [DataMember(Order = 7, IsRequired = true)]
        public string Sr_No { set; get; }
        [DataMember(Order = 8, IsRequired = true)]
        public string RM_Frequency { set; get; }
        /// <summary>
        /// Text here, whereas RuleDetails types RM_Misc2 as double.
        /// </summary>
        [DataMember(Order = 9, IsRequired = true)]
        public string RM_Misc2 { set; get; }
        [DataMember(Order = 10, IsRequired = true)]
        public string RS_Message_Format { set; get; }
        [DataMember(Order = 11, IsRequired = true)]
        public string RS_Exclude_YN { set; get; }
        [DataMember(Order = 12, IsRequired = true)]
        public string RS_Status { set; get; }
        [DataMember(Order = 13, IsRequired = true)]
        public DateTime RS_Schedule_start_date { set; get; }
        [DataMember(Order = 14, IsRequired = true)]
        public DateTime RS_Accrual_StartDate { set; get; }
        [DataMember(Order = 15, IsRequired = true)]
        public DateTime RS_Accrual_EndDate { set; get; }
        [DataMember(Order = 16, IsRequired = true)]
        public string RM_Action_Class { set; get; }
        /// <summary>
        /// The sequence number and source id are plain ints with no range set by this contract.
        /// </summary>
        [DataMember(Order = 17, IsRequired = true)]
        public int RM_Seq_No { set; get; }
        [DataMember(Order = 18, IsRequired = true)]
        public int RM_RMDSRC_ID { set; get; }
        [DataMember(Order = 19, IsRequired = true)]
        public string User_Facing_event { set; get; }
        /// <summary>
        /// The day count travels as a string, so any arithmetic on it needs the caller to parse it
        /// first.
        /// </summary>
        [DataMember(Order = 20, IsRequired = true)]
        public string AccrualDays { set; get; }
    }
}
