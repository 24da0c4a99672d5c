using System.Runtime.Serialization;
using System;

namespace Pelrorio.Services.RuleSchedule.DataContract
{
    /// <summary>
    /// Represents the data contract class to hold Rule Schedule Details. 
    /// </summary>
    public class DC_Schedule_Details
    {
        #region - Properties

        /// <summary>
        /// PRE_DATE
        /// </summary>
        [DataMember(IsRequired = true, Name = "PRE_DATE", Order = 0)]
        public System.Nullable<System.DateTime> PRE_DATE { get; set; }

        /// <summary>
        /// SCHEDULE_DATE
        /// </summary>
        [DataMember(IsRequired = true, Name = "SCHEDULE_DATE", Order = 1)]
        public System.Nullable<System.DateTime> SCHEDULE_DATE { get; set; }

        /// <summary>
        /// EXCLUDE_FLAG
        /// </summary>
        [DataMember(IsRequired = true, Name = "EXCLUDE_FLAG", Order = 2)]
        public string EXCLUDE_FLAG { get; set; }

        /// <summary>
        /// ACTIVE_YN
        /// </summary>
        [DataMember(IsRequired = true, Name = "ACTIVE_YN", Order = 3)]
        public string ACTIVE_YN { get; set; }

        /// <summary>
        /// STATUS
        /// </summary>
        [DataMember(IsRequired = true, Name = "RS_STATUS", Order = 4)]
        public string RS_STATUS { get; set; }

        /// <summary>
        /// REMARKS
        /// </summary>
        [DataMember(IsRequired = true, Name = "REMARKS", Order = 5)]
        public string REMARKS { get; set; }

        /// <summary>
        /// RS_MISC1
        /// </summary>
        [DataMember(IsRequired = true, Name = "RS_MISC1", Order = 6)]
        public string RS_MISC1 { get; set; }

        /// <summary>
        /// RS_MISC2
        /// </summary>
        [DataMember(IsRequired = true, Name = "RS_MISC2", Order = 7)]
        public string RS_MISC2 { get; set; }

        /// <summary>
        /// RS_MISC3
        /// </summary>
        [DataMember(IsRequired = true, Name = "RS_MISC3", Order = 8)]
        public string RS_MISC3 { get; set; }

        /// <summary>
        /// ENDDATE
        /// </summary>
        [DataMember(IsRequired = true, Name = "RS_ACCRUAL_ENDDATE", Order = 9)]
        public string RS_ACCRUAL_ENDDATE { get; set; }
        /// <summary>
        /// STARTDATE
        /// </summary>
        [DataMember(IsRequired = true, Name = "RS_ACCRUAL_STARTDATE", Order = 10)]
        public string RS_ACCRUAL_STARTDATE { get; set; }
        /// <summary>
        /// RESTARTDATE
        /// </summary>
        [DataMember(IsRequired = true, Name = "RESTART_DATE", Order = 11)]
        public string RESTART_DATE { get; set; }
        /// <summary>
        /// REENDDATE
        /// </summary>
        [DataMember(IsRequired = true, Name = "REEND_DATE", Order = 12)]
        public string REEND_DATE { get; set; }
        /// <summary>
        /// RS_RM_ID
        /// </summary>
        [DataMember(IsRequired = true, Name = "RS_RM_ID", Order = 13)]
        public string RS_RM_ID { get; set; }

        #endregion
    }
}
