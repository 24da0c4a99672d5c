using System.ServiceModel;
using PelroRio.Services.UserStatusReport.DataContract;

namespace PelroRio.Services.UserStatusReport.ServiceContract
{
    /// <summary>
    /// User Status Report Service Contract
    /// </summary>
    [ServiceContract]
    internal interface IUserStatusReport
    {
        /// <summary>
        /// To call Get User ID Reportstatus
        /// </summary>
        [OperationContract]
        DCGetUserIDStatusData[] DB_GetUserIDStatusData();
        /// <summary>
        /// To call User Status Report
        /// </summary>
        [OperationContract]
        DCGetUserStatusReportData[] DB_Get_UserStatus_ReportData(string FlagUserOrGroup, string FlagCheckListChecked, string strSearch, string I_EntityId,string I_UserStatus, string SelectedEntityID, string LoginId, string sRole);
        /// <summary>
        /// To get Group
        /// </summary>
        [OperationContract]
        DCGetGroup[] DB_GetGroup(string GroupName);
        /// <summary>
        /// To get User Names
        /// </summary>
        [OperationContract]
        DCGetUserNames[] DB_GetUserNames(string UserName);
    }
}
