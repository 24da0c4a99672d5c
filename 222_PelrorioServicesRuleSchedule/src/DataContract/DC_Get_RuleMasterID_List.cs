using System.Runtime.Serialization;

namespace Pelrorio.Services.RuleSchedule.DataContract
{
    /// <summary>
    /// Represents datacontract class for Get_RuleMasterID_List
    /// </summary>
    public class DC_Get_RuleMasterID_List
    {
        #region - Properties

        /// <summary>
        /// RM_ID
        /// </summary>
        [DataMember(IsRequired = true, Name = "RM_ID", Order = 0)]
        public int RM_ID { get; set; }

        #endregion
    }
}
