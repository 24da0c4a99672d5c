using System.Runtime.Serialization;
using System;

namespace Pelrorio.Services.RuleSchedule.DataContract
{
    /// <summary>
    /// Represents datacontract class for Get_Rule_Schedule
    /// </summary>
    public class DC_Get_Rule_Schedule
    {
        #region - Properties

        /// <summary>
        /// RS_ID
        /// </summary>
        [DataMember(IsRequired = true, Name = "RS_ID", Order = 0)]
        public int RS_ID { get; set; }

        /// <summary>
        /// RS_RM_ID
        /// </summary>
        [DataMember(IsRequired = true, Name = "RS_RM_ID", Order = 1)]
        public int RS_RM_ID { get; set; }

        /// <summary>
        /// RS_SCHEDULE_PREDATE
        /// </summary>
        [DataMember(IsRequired = true, Name = "RS_SCHEDULE_PREDATE", Order = 2)]
        public System.Nullable<System.DateTime> RS_SCHEDULE_PREDATE { get; set; }

        /// <summary>
        /// RS_SCHEDULE_DATE
        /// </summary>
        [DataMember(IsRequired = true, Name = "RS_SCHEDULE_DATE", Order = 3)]
        public System.Nullable<System.DateTime> RS_SCHEDULE_DATE { get; set; }

        /// <summary>
        /// RS_STATUS
        /// </summary>
        [DataMember(IsRequired = true, Name = "RS_STATUS", Order = 4)]
        public string RS_STATUS { get; set; }

        /// <summary>
        /// RS_ACCRUAL_STARTDATE
        /// </summary>
        [DataMember(IsRequired = true, Name = "RS_ACCRUAL_STARTDATE", Order = 5)]
        public System.Nullable<System.DateTime> RS_ACCRUAL_STARTDATE { get; set; }

        /// <summary>
        /// RS_ACCRUAL_ENDDATE
        /// </summary>
        [DataMember(IsRequired = true, Name = "RS_ACCRUAL_ENDDATE", Order = 6)]
        public System.Nullable<System.DateTime> RS_ACCRUAL_ENDDATE { get; set; }

        /// <summary>
        /// RS_MISC1
        /// </summary>
        [DataMember(IsRequired = true, Name = "RS_MISC1", Order = 7)]
        public string RS_MISC1 { get; set; }

        /// <summary>
        /// RS_MISC2
        /// </summary>
        [DataMember(IsRequired = true, Name = "RS_MISC2", Order = 8)]
        public string RS_MISC2 { get; set; }

        /// <summary>
        /// RS_MISC3
        /// </summary>
        [DataMember(IsRequired = true, Name = "RS_MISC3", Order = 9)]
        public string RS_MISC3 { get; set; }

        /// <summary>
        /// RS_EXCLUDE_YN
        /// </summary>
        [DataMember(IsRequired = true, Name = "RS_EXCLUDE_YN", Order = 10)]
        public string RS_EXCLUDE_YN { get; set; }

        /// <summary>
        /// RS_ACTIVE_YN
        /// </summary>
        [DataMember(IsRequired = true, Name = "RS_ACTIVE_YN", Order = 11)]
        public string RS_ACTIVE_YN { get; set; }

        /// <summary>
        /// RS_REMARKS
        /// </summary>
        [DataMember(IsRequired = true, Name = "RS_REMARKS", Order = 12)]
        public string RS_REMARKS { get; set; }

        #endregion
    }
}
