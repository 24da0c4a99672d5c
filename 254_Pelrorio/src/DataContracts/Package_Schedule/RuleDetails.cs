/*
 * Carries one scheduled rule event: schedule and pre-schedule dates, rule id, serial number,
 * accrual start, frequency, action class, user-facing event text, an RS_ID link, message format
 * and a numeric extra. No member is IsRequired, so a missing element leaves DateTime.MinValue, 0
 * or null.
 */
using System;
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.Package_Schedule
{
    [DataContract]
    public class RuleDetails
    {

        [DataMember(Order = 1)]
        public DateTime Event_Schedule_Date { get; set; }
         [DataMember(Order = 2)]
        public DateTime Event_SchedulePre_Date { set; get; }
         [DataMember(Order = 3)]
        public string RM_Description { set; get; }
         /// <summary>
         /// Rule_Id, Sr_No and RS_ID are long here, wider than the int ids in RuleScheduleDetails.
         /// </summary>
         [DataMember(Order = 4)]
         public long Rule_Id { set; get; }
         [DataMember(Order = 5)]
         public long Sr_No { set; get; }
         [DataMember(Order = 6)]
         public DateTime Accrual_Start_Date { set; get; }
         [DataMember(Order = 7)]
         public string RM_Frequency { set; get; }
         [DataMember(Order = 8)]
         public string RM_Action_Class { set; get; }
         [DataMember(Order = 9)]
         public string RM_User_Facing_Event { set; get; }
         [DataMember(Order = 10)]
        public long RS_ID { set; get; }
         [DataMember(Order = 11)]
         public string RM_Message_Format { set; get; }
         /// <summary>
         /// Typed double here, while RuleScheduleDetails holds RM_Misc2 as a string.
         /// </summary>
         [DataMember(Order = 12)]
         public double RM_Misc2 { set; get; }
    }
}
