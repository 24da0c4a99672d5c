/*
 * Schedule row contract in which IsRequired is false on every member. A message missing an element
 * still deserializes, and that member keeps its default: DateTime.MinValue for dates, 0 for the
 * long values and null for strings.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCP_ScheduleTab
{
    [DataContract]
    public class RuleScheduleDetails
    {
        /// <summary>
        /// RS_Schedule_Date and RS_Schedule_PreDate are non-nullable DateTime, so an absent date
        /// cannot be told apart from DateTime.MinValue.
        /// </summary>
        [DataMember(Order = 1, IsRequired = false)]
        public DateTime RS_Schedule_Date  { get; set; }

        [DataMember(Order = 2, IsRequired = false)]
        public DateTime RS_Schedule_PreDate { get; set; }

        [DataMember(Order = 3, IsRequired = false)]
        public string RM_Description { get; set; }

        /// <summary>
        /// RS_RM_ID and RM_RMDSRC_ID are long here but int in ViewScheduleDetails, so a value above
        /// 2147483647 held here does not fit there.
        /// </summary>
        [DataMember(Order = 4, IsRequired = false)]
        public long RS_RM_ID { get; set; }                

        [DataMember(Order = 5, IsRequired = false)]
        public long RM_RMDSRC_ID { get; set; }
               

        [DataMember(Order = 6, IsRequired = false)]
        public string Sr_No { get; set; }

        [DataMember(Order = 7, IsRequired = false)]
        public DateTime RS_Accrual_StartDate { get; set; }

        [DataMember(Order = 8, IsRequired = false)]
        public DateTime RS_Accrual_EndDate { get; set; }

        [DataMember(Order = 9, IsRequired = false)]
        public string RM_Frequency { get; set; }
            
        [DataMember(Order = 10, IsRequired = false)]
        public string RM_Action_Class { get; set; }

        [DataMember(Order = 11, IsRequired = false)]
        public string User_Facing_event { get; set; }

        /// <summary>
        /// RS_ID sits at Order 12 here, while the RS_Id member of ViewScheduleDetails comes first
        /// and is typed int.
        /// </summary>
        [DataMember(Order = 12, IsRequired = false)]
        public long RS_ID { get; set; }

        [DataMember(Order = 13, IsRequired = false)]
        public string RS_Status { get; set; }

        [DataMember(Order = 14, IsRequired = false)]
        public string RS_Remarks { get; set; }

        [DataMember(Order = 15, IsRequired = false)]
        public string RS_Exclude_YN { get; set; }

        [DataMember(Order = 16, IsRequired = false)]
        public string RM_Misc2 { get; set; }

        /// <summary>
        /// RM_Seq_No is a long here but a string in RevisedRuleMasterDetails, so copying between
        /// the two needs parsing.
        /// </summary>
        [DataMember(Order = 17, IsRequired = false)]
        public long RM_Seq_No { get; set; }
    }
}
