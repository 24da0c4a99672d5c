using System.Runtime.Serialization;
using System;

namespace Pelrorio.Services.RuleSchedule.DataContract
{
    /// <summary>
    /// Represents the data contract class to hold Rule Schedule of Rule Matrix. 
    /// </summary>
    public class DC_Rule_Schedule_Matrix
    {
        #region - Properties

        /// <summary>
        /// RS_RM_ID
        /// </summary>
        [DataMember(IsRequired = true, Name = "RS_RM_ID", Order = 0)]
        public string RS_RM_ID { get; set; }

        /// <summary>
        /// START_DATE
        /// </summary>
        [DataMember(IsRequired = true, Name = "START_DATE", Order = 1)]
        public System.Nullable<System.DateTime> START_DATE { get; set; }

        /// <summary>
        /// END_DATE
        /// </summary>
        [DataMember(IsRequired = true, Name = "END_DATE", Order = 2)]
        public System.Nullable<System.DateTime> END_DATE { get; set; }

        /// <summary>
        /// FREQUENCY
        /// </summary>
        [DataMember(IsRequired = true, Name = "FREQUENCY", Order = 3)]
        public string FREQUENCY { get; set; }

        /// <summary>
        /// PREDAYS
        /// </summary>
        [DataMember(IsRequired = true, Name = "PREDAYS", Order = 4)]
        public string PREDAYS { get; set; }
        /// <summary>
        /// RM_SCHEDULE_DATE_ADJUSTMENT
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_SCHEDULE_DATE_ADJUSTMENT", Order = 5)]
        public string RM_SCHEDULE_DATE_ADJUSTMENT { get; set; }
        /// <summary>
        /// RM_PRE_DATE_ADJUSTMENT
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_PRE_DATE_ADJUSTMENT", Order = 6)]
        public string RM_PRE_DATE_ADJUSTMENT { get; set; }
        /// <summary>
        /// RM_HOLIDAY_CHECK_YN
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_HOLIDAY_CHECK_YN", Order = 7)]
        public string RM_HOLIDAY_CHECK_YN { get; set; }
        /// <summary>
        /// RM_HOLIDAY_CCYS
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_HOLIDAY_CCYS", Order = 8)]
        public string RM_HOLIDAY_CCYS { get; set; }
        /// <summary>
        /// RM_DUPLICATE_EVENTS_PER_DAY_YN
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_DUPLICATE_EVENTS_PER_DAY_YN", Order = 9)]
        public string RM_DUPLICATE_EVENTS_PER_DAY_YN { get; set; }
        /// <summary>
        /// RM_FWD_NEXT_MONTH_YN
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_FWD_NEXT_MONTH_YN", Order = 10)]
        public string RM_FWD_NEXT_MONTH_YN { get; set; }
        /// <summary>
        /// RM_WEEKEND_HOLIDAY_CHECK_YN
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_WEEKEND_HOLIDAY_CHECK_YN", Order = 11)]
        public string RM_WEEKEND_HOLIDAY_CHECK_YN { get; set; }
        /// <summary>
        /// RM_ALLOW_FIXING_ON_HOLIDAY_YN
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_ALLOW_FIXING_ON_HOLIDAY_YN", Order = 12)]
        public string RM_ALLOW_FIXING_ON_HOLIDAY_YN { get; set; }
        /// <summary>
        /// RESTART_DATE
        /// </summary>
        [DataMember(IsRequired = true, Name = "RESTART_DATE", Order = 13)]
        public System.Nullable<System.DateTime> RESTART_DATE { get; set; }
        /// <summary>
        /// REEND_DATE
        /// </summary>
        [DataMember(IsRequired = true, Name = "REEND_DATE", Order = 14)]
        public System.Nullable<System.DateTime> REEND_DATE { get; set; }
        #endregion
    }
}
