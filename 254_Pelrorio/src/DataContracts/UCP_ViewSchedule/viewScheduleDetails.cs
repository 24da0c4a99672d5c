/*
 * Contract of 20 required members for one row of a schedule view: six ints for IDs, sequence,
 * event and day count, five DateTime dates, and nine strings for description, flags, format and
 * status.
 */
using System.Runtime.Serialization;
using System;

namespace PelroRio.DataContracts.UCP_ViewSchedule
{
    /// <summary>
    /// Unlike RuleScheduleDetails, every member here is required, so a message missing any element,
    /// such as AccrualDays, fails deserialization instead of falling back to a default.
    /// </summary>
    [DataContract]
    public class ViewScheduleDetails
    {
        [DataMember(Order = 1, IsRequired = true)]
        public int RS_Id { get; set; }     
          
     [DataMember(Order = 2, IsRequired = true)]
        public int RS_RM_ID { get; set; }
     [DataMember(Order = 3, IsRequired = true)]
        public DateTime RS_Schedule_Date { get; set; }
     [DataMember(Order = 4, IsRequired = true)]
        public DateTime RS_Schedule_PreDate { get; set; }
     [DataMember(Order = 5, IsRequired = true)]
        public string RM_Description { get; set; }
     [DataMember(Order = 6, IsRequired = true)]
        public string RS_Active_YN { get; set; }
     [DataMember(Order = 7, IsRequired = true)]
        public string Sr_No { get; set; }
     [DataMember(Order = 8, IsRequired = true)]
        public string RM_Frequency { get; set; }
     [DataMember(Order = 9, IsRequired = true)]
        public string RM_Misc2 { get; set; }
     [DataMember(Order = 10, IsRequired = true)]
        public string RS_Message_Format { get; set; }
     [DataMember(Order = 11, IsRequired = true)]
        public string RS_Exclude_YN { get; set; }   

     [DataMember(Order = 12, IsRequired = true)]
        public string RS_Status { get; set; }

     /// <summary>
     /// RS_Schedule_start_date is a DateTime value type, so it always holds a value, and an unset
     /// one serializes as DateTime.MinValue.
     /// </summary>
     [DataMember(Order = 13, IsRequired = true)]
        public DateTime RS_Schedule_start_date { get; set; }

     [DataMember(Order = 14, IsRequired = true)]
        public DateTime RS_Accrual_StartDate { get; set; }
     [DataMember(Order = 15, IsRequired = true)]
        public DateTime RS_Accrual_EndDate { get; set; }
     [DataMember(Order = 16, IsRequired = true)]
        public string RM_Action_Class { get; set; } 
     [DataMember(Order = 17, IsRequired = true)]
        public int RM_Seq_No { get; set; }

     [DataMember(Order = 18, IsRequired = true)]
        public int RM_RMDSRC_ID { get; set; }

        /// <summary>
        /// User_Facing_event is an int here but a string of the same name in RuleScheduleDetails
        /// and RevisedRuleMasterDetails. Moving a value between them needs conversion, and
        /// non-numeric text cannot be stored here.
        /// </summary>
        [DataMember(Order = 19, IsRequired = true)]
        public int User_Facing_event { get; set; }
        /// <summary>
        /// AccrualDays is an independent int that nothing here computes from RS_Accrual_StartDate
        /// and RS_Accrual_EndDate, so all three values are carried exactly as the sender set them.
        /// </summary>
        [DataMember(Order = 20, IsRequired = true)]
        public int AccrualDays { get; set; }

    }
}
