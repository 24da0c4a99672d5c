using System.Runtime.Serialization;

namespace Pelrorio.Services.RuleSchedule.DataContract
{
    /// <summary>
    /// Represents datacontract class for Insert-Rule Schedule
    /// </summary>
    public class DC_I_RuleSchedule
    {
        #region - Properties

        /// <summary>
        /// StartDate
        /// </summary>
        [DataMember(IsRequired = true, Name = "RS_ACCRUAL_STARTDATE", Order = 0)]
        public string RS_ACCRUAL_STARTDATE { get; set; }

        /// <summary>
        /// EndDate
        /// </summary>
        [DataMember(IsRequired = true, Name = "RS_ACCRUAL_ENDDATE", Order = 1)]
        public string RS_ACCRUAL_ENDDATE { get; set; }

        /// <summary>
        /// PreDate
        /// </summary>
        [DataMember(IsRequired = true, Name = "RSL_RS_SCHEDULE_PREDATE", Order = 2)]
        public string RSL_RS_SCHEDULE_PREDATE { get; set; }

        /// <summary>
        /// SchedDate
        /// </summary>
        [DataMember(IsRequired = true, Name = "RSL_RS_SCHEDULE_DATE", Order = 3)]
        public string RSL_RS_SCHEDULE_DATE { get; set; }

        /// <summary>
        /// RMID
        /// </summary>
        [DataMember(IsRequired = true, Name = "RSL_RS_RM_ID", Order = 4)]
        public string RSL_RS_RM_ID { get; set; }

        /// <summary>
        /// STATUS
        /// </summary>
        [DataMember(IsRequired = true, Name = "RSL_RS_STATUS", Order = 5)]
        public string RSL_RS_STATUS { get; set; }

        /// <summary>
        /// MISC1
        /// </summary>
        [DataMember(IsRequired = true, Name = "RSL_RS_MISC1", Order = 6)]
        public string RSL_RS_MISC1 { get; set; }

        /// <summary>
        /// MISC2
        /// </summary>
        [DataMember(IsRequired = true, Name = "RSL_RS_MISC2", Order = 7)]
        public string RSL_RS_MISC2 { get; set; }

        /// <summary>
        /// MISC3
        /// </summary>
        [DataMember(IsRequired = true, Name = "RSL_RS_MISC3", Order = 8)]
        public string RSL_RS_MISC3 { get; set; }

        /// <summary>
        /// EXCLUDE
        /// </summary>
        [DataMember(IsRequired = true, Name = "RSL_EXCLUDE_YN", Order = 9)]
        public string RSL_EXCLUDE_YN { get; set; }

        /// <summary>
        /// ACTIVE_YN
        /// </summary>
        [DataMember(IsRequired = true, Name = "RSL_ACTIVE_YN", Order = 10)]
        public string RSL_ACTIVE_YN { get; set; }

        /// <summary>
        /// REMARKS
        /// </summary>
        [DataMember(IsRequired = true, Name = "RSL_REMARKS", Order = 11)]
        public string RSL_REMARKS { get; set; }

        /// <summary>
        /// AUDITMISC1
        /// </summary>
        [DataMember(IsRequired = true, Name = "RSL_AUDITMISC1", Order = 12)]
        public string RSL_AUDITMISC1 { get; set; }

        /// <summary>
        /// AUDITMISC2
        /// </summary>
        [DataMember(IsRequired = true, Name = "RSL_AUDITMISC2", Order = 13)]
        public string RSL_AUDITMISC2 { get; set; }

        /// <summary>
        /// AUDITMISC3
        /// </summary>
        [DataMember(IsRequired = true, Name = "RSL_AUDITMISC3", Order = 14)]
        public string RSL_AUDITMISC3 { get; set; }

        /// <summary>
        /// AUDITMISC4
        /// </summary>
        [DataMember(IsRequired = true, Name = "RSL_AUDITMISC4", Order = 15)]
        public string RSL_AUDITMISC4 { get; set; }

        /// <summary>
        /// AUDITMISC5
        /// </summary>
        [DataMember(IsRequired = true, Name = "RSL_AUDITMISC5", Order = 16)]
        public string RSL_AUDITMISC5 { get; set; }

        /// <summary>
        /// OLD_NEW_FLAG
        /// </summary>
        [DataMember(IsRequired = true, Name = "RSL_OLD_NEW_FLAG", Order = 17)]
        public string RSL_OLD_NEW_FLAG { get; set; }

		/// <summary>
		/// Global_Server_Date
		/// </summary>
		[DataMember(IsRequired = true, Name = "Global_Server_Date", Order = 18)]
        public string Global_Server_Date { get; set; }

        /// <summary>
        /// UserID
        /// </summary>
        [DataMember(IsRequired = true, Name = "UserID", Order = 19)]
        public string UserID { get; set; }



        #endregion
    }
}
