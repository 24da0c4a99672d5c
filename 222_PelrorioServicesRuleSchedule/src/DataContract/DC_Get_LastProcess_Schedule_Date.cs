using System.Runtime.Serialization;

namespace Pelrorio.Services.RuleSchedule.DataContract
{
    /// <summary>
    /// Represents datacontract class for Get_LastProcess_Schedule_Date
    /// </summary>
    public class DC_Get_LastProcess_Schedule_Date
    {
        #region - Properties

        /// <summary>
        /// RS_SCHEDULE_DATE
        /// </summary>
        [DataMember(IsRequired = true, Name = "RS_SCHEDULE_DATE", Order = 0)]
        public System.Nullable<System.DateTime> RS_SCHEDULE_DATE { get; set; }

        #endregion
    }
}
