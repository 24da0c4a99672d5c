/*
 * Serializable record of one schedule row with 20 required, ordered members: four int ids, five
 * DateTime values, and text flags, codes and descriptions. Sr_No and AccrualDays travel as
 * strings, while RM_Seq_No and RM_RMDSRC_ID are int.
 */
using System;
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class RuleScheduleDetails
    {
        [DataMember(Order = 1, IsRequired = true)]
        public int RS_Id { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public int RS_RM_ID { get; set; }

        /// <summary>
        /// Each DateTime member is a value type emitted by default, so an unassigned one is sent as
        /// DateTime.MinValue rather than left out.
        /// </summary>
        [DataMember(Order = 3, IsRequired = true)]
        public DateTime RS_Schedule_Date { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public DateTime RS_Schedule_PreDate { get; set; }

        [DataMember(Order = 5, IsRequired = true)]
        public string RM_Description { get; set; }

        /// <summary>
        /// Flags ending in _YN are strings, so the contract accepts any text for them, not only two
        /// values.
        /// </summary>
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
        /// The lower-case e is part of the element name, and peers must spell it exactly the same.
        /// </summary>
        [DataMember(Order = 19, IsRequired = true)]
        public string User_Facing_event { get; set; }

        /// <summary>
        /// A day count sent as text is neither parsed nor range-checked here.
        /// </summary>
        [DataMember(Order = 20, IsRequired = true)]
        public string AccrualDays { get; set; }
    }
}
