/*
 * Contract of 18 members for one rule master row. Every member is a string, including RM_Id,
 * RM_Seq_No, RM_Pre_Days and the two override dates, so no date or number is parsed during
 * deserialization.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class RevisedRuleMasterDetails
    {
        /// <summary>
        /// Override_EndDate comes before Override_StartDate because the members are ordered
        /// alphabetically, not by meaning. Nothing here checks that the end date is not earlier
        /// than the start date.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public string Override_EndDate { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string Override_StartDate { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public string RM_Action_Class { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public string RM_DayBasis { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public string RM_Description { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public string RM_FixingCurrency { get; set; }
        [DataMember(Order = 7, IsRequired = true)]
        public string RM_Frequency { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public string RM_Frequency_Source { get; set; }
        /// <summary>
        /// Order values 1 to 18 follow the alphabetical order of the member names, so inserting a
        /// member in the middle means renumbering the later ones, which changes the serialized
        /// layout.
        /// </summary>
        [DataMember(Order = 9, IsRequired = true)]
        public string RM_Id { get; set; }
        [DataMember(Order = 10, IsRequired = true)]
        public string RM_IntermediateCurrency { get; set; }
        [DataMember(Order = 11, IsRequired = true)]
        public string RM_Message_Format { get; set; }
        [DataMember(Order = 12, IsRequired = true)]
        public string RM_Misc2 { get; set; }
        [DataMember(Order = 13, IsRequired = true)]
        public string RM_Pre_Days { get; set; }
        [DataMember(Order = 14, IsRequired = true)]
        public string RM_ResetLag { get; set; }
        [DataMember(Order = 15, IsRequired = true)]
        public string RM_ScheduleConfig { get; set; }
        /// <summary>
        /// RM_Seq_No is text here, while RuleScheduleDetails holds it as a long and
        /// ViewScheduleDetails as an int, so moving a value between them needs parsing.
        /// </summary>
        [DataMember(Order = 16, IsRequired = true)]
        public string RM_Seq_No { get; set; }
        [DataMember(Order = 17, IsRequired = true)]
        public string RM_SettlementCurrency { get; set; }
        [DataMember(Order = 18, IsRequired = true)]
        public string User_Facing_event { get; set; }

      

    }
}
