using System.Runtime.Serialization;

namespace Pelrorio.Services.RuleSchedule.DataContract
{
    /// <summary>
    /// Represents datacontract class for Get_Rule_Info
    /// </summary>
    public class DC_Get_Rule_Info
    {
        #region - Properties

        /// <summary>
        /// CURRENCY
        /// </summary>
        [DataMember(IsRequired = true, Name = "CURRENCY", Order = 0)]
        public string CURRENCY { get; set; }

        /// <summary>
        /// RM_NOTE_MASTER_ID
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_NOTE_MASTER_ID", Order = 1)]
        public int RM_NOTE_MASTER_ID { get; set; }
        /// <summary>
        /// RM_ID
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_ID", Order = 2)]
        public int RM_ID { get; set; }

        /// <summary>
        /// RM_ACTION_CLASS
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_ACTION_CLASS", Order = 3)]
        public string RM_ACTION_CLASS { get; set; }

        /// <summary>
        /// RM_TEMPLATE_ID
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_TEMPLATE_ID", Order = 4)]
        public int RM_TEMPLATE_ID { get; set; }

        /// <summary>
        /// TEMPLATE_NAME
        /// </summary>
        [DataMember(IsRequired = true, Name = "TEMPLATE_NAME", Order = 5)]
        public string TEMPLATE_NAME { get; set; }

        /// <summary>
        /// RM_SEQ_NO
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_SEQ_NO", Order = 6)]
        public int RM_SEQ_NO { get; set; }

        /// <summary>
        /// RM_RULE_LEVEL
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_RULE_LEVEL", Order = 7)]
        public string RM_RULE_LEVEL { get; set; }

        /// <summary>
        /// RM_OTHERWISE_TEXT
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_OTHERWISE_TEXT", Order = 8)]
        public string RM_OTHERWISE_TEXT { get; set; }

        /// <summary>
        /// RM_FREQUENCY
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_FREQUENCY", Order = 9)]
        public string RM_FREQUENCY { get; set; }

        /// <summary>
        /// RM_START_DATE
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_START_DATE", Order = 10)]
        public System.Nullable<System.DateTime> RM_START_DATE { get; set; }

        /// <summary>
        /// RM_END_DATE
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_END_DATE", Order = 11)]
        public System.Nullable<System.DateTime> RM_END_DATE { get; set; }

        /// <summary>
        /// RM_PRE_DAYS
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_PRE_DAYS", Order = 12)]
        public int RM_PRE_DAYS { get; set; }

        /// <summary>
        /// RM_ACTIVE_YN
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_ACTIVE_YN", Order = 13)]
        public string RM_ACTIVE_YN { get; set; }

        /// <summary>
        /// RM_ENTITY_ID
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_ENTITY_ID", Order = 14)]
        public int RM_ENTITY_ID { get; set; }

        /// <summary>
        /// RM_MISC1
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_MISC1", Order = 15)]
        public string RM_MISC1 { get; set; }

        /// <summary>
        /// RM_MISC2
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_MISC2", Order = 16)]
        public string RM_MISC2 { get; set; }

        /// <summary>
        /// RM_MISC3
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_MISC3", Order = 17)]
        public string RM_MISC3 { get; set; }

        /// <summary>
        /// RM_SCHEDULE_DATE_ADJUSTMENT
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_SCHEDULE_DATE_ADJUSTMENT", Order = 18)]
        public string RM_SCHEDULE_DATE_ADJUSTMENT { get; set; }

        /// <summary>
        /// RM_PRE_DATE_ADJUSTMENT
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_PRE_DATE_ADJUSTMENT", Order = 19)]
        public string RM_PRE_DATE_ADJUSTMENT { get; set; }

        /// <summary>
        /// RM_HOLIDAY_CHECK_YN
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_HOLIDAY_CHECK_YN", Order = 20)]
        public string RM_HOLIDAY_CHECK_YN { get; set; }

        /// <summary>
        /// RM_HOLIDAY_CCYS
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_HOLIDAY_CCYS", Order = 21)]
        public string RM_HOLIDAY_CCYS { get; set; }

        /// <summary>
        /// RM_DUPLICATE_EVENTS_PER_DAY_YN
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_DUPLICATE_EVENTS_PER_DAY_YN", Order = 22)]
        public string RM_DUPLICATE_EVENTS_PER_DAY_YN { get; set; }

        /// <summary>
        /// RM_FWD_NEXT_MONTH_YN
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_FWD_NEXT_MONTH_YN", Order = 23)]
        public string RM_FWD_NEXT_MONTH_YN { get; set; }

        /// <summary>
        /// RM_WEEKEND_HOLIDAY_CHECK_YN
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_WEEKEND_HOLIDAY_CHECK_YN", Order = 24)]
        public string RM_WEEKEND_HOLIDAY_CHECK_YN { get; set; }

        /// <summary>
        /// RM_ALLOW_FIXING_ON_HOLIDAY_YN
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_ALLOW_FIXING_ON_HOLIDAY_YN", Order = 25)]
        public string RM_ALLOW_FIXING_ON_HOLIDAY_YN { get; set; }

        #endregion
    }
}
