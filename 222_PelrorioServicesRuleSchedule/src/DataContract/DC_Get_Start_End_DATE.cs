using System.Runtime.Serialization;

namespace Pelrorio.Services.RuleSchedule.DataContract
{
    /// <summary>
    /// Represent a Service DataContract Class for DC_Get_Start_End_DATE
    /// </summary>
    [DataContract]
    public class DC_Get_Start_End_DATE
    {
        #region Properties

        /// <summary>
        /// RS_Schedule_Date
        /// </summary>
        [DataMember(Order = 0)]
        public string RS_Schedule_Date { get; set; }

        /// <summary>
        /// RS_Schedule_PreDate
        /// </summary>
        [DataMember(Order = 1)]
        public string RS_Schedule_PreDate { get; set; }

        #endregion
    }
}
