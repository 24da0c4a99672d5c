using System.ServiceModel;
using System.Collections.Generic;

namespace Pelrorio.Services.RuleSchedule.Services
{
    /// <summary>
    /// Represents operation contract interface class for Rule_Schedule_Import.
    /// </summary>
    [ServiceContract]
    public interface IRuleSchedule
    {
        /// <summary>
        /// Service Method to get Rule Info.
        /// </summary>
        /// <returns>Rule Info</returns>
        [OperationContract]
        Pelrorio.Services.RuleSchedule.DataContract.DC_Get_Rule_Info[] Get_Rule_Info(string i_strRuleID);

        /// <summary>
        /// Service Method to get Rule Schedule.
        /// </summary>
        /// <returns>Rule Schedule</returns>
        [OperationContract]
        Pelrorio.Services.RuleSchedule.DataContract.DC_Get_Rule_Schedule[] Get_Rule_Schedule(string i_strRuleID);

        /// <summary>
        /// Service Method to get LastProcess_Schedule_Date.
        /// </summary>
        /// <returns>LastProcess_Schedule_Date</returns>
        [OperationContract]
        Pelrorio.Services.RuleSchedule.DataContract.DC_Get_LastProcess_Schedule_Date[] Get_LastProcess_Schedule_Date(int i_strRuleID);

        /// <summary>
        /// Service Method to get Rule Master ID List.
        /// </summary>
        /// <returns>Rule Master ID List</returns>
        [OperationContract]
        Pelrorio.Services.RuleSchedule.DataContract.DC_Get_RuleMasterID_List[] Get_RuleMasterID_List(string i_note_MAster_ID, string I_StrFrequency);

        /// <summary>
        /// Service Method to save Rule Schedule.
        /// </summary>
        /// <returns>Save Rule Schedule</returns>
        [OperationContract]
        bool Save_Rule_Schedule(Pelrorio.Services.RuleSchedule.DataContract.DC_Rule_Schedule_Matrix i_arr_Rule_Schedule, Pelrorio.Services.RuleSchedule.DataContract.DC_Schedule_Details[] objSchedule_Details);

        /// <summary>
        /// Service Method to save Rule Schedule Audit Trail
        /// </summary>
        /// <returns>Save Rule Schedule Audit Trail</returns>
        [OperationContract]
        bool Get_CDB_Insert_Rule_Schedule_AuditTrailCy_Share(string I_IUDType, Pelrorio.Services.RuleSchedule.DataContract.DC_I_RuleSchedule[] I_RuleSchedule);

        /// <summary>
        /// Service Method to save Rule Schedule upload.
        /// </summary>
        /// <returns>Save Rule Schedule Upload</returns>
        [OperationContract]
        bool Import_Save_Rule_Schedule(Pelrorio.Services.RuleSchedule.DataContract.DC_Rule_Schedule_Matrix i_arr_Rule_Schedule, Pelrorio.Services.RuleSchedule.DataContract.DC_Schedule_Details[] objSchedule_Details);

        /// <summary>
        /// Service Method to get Start End DATE.
        /// </summary>
        /// <returns>Start End DATE</returns>
        [OperationContract]
        DataContract.DC_Get_Start_End_DATE[] Get_Start_End_DATE(string i_strRuleID);
    }
}
