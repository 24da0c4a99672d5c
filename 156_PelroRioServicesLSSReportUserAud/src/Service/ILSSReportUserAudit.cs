/*
 * Defines the WCF service contract for user-audit reporting. Every operation returns an array of
 * one of the DataContract types. Most reports come in two forms: one takes loose parameters, and
 * an underscored counterpart takes a UserAuditReportRequest or a single xmlParam string. The names
 * have to stay distinct, because WCF requires unique operation names within a contract and would
 * reject plain overloads.
 */
using System.ServiceModel;
using PelroRio.Services.LSSReportUserAudit.DataContract;
using System;
using System.Data.SqlClient;



namespace PelroRio.Services.LSSReportUserAudit.Service
{
    [ServiceContract]
    public interface ILSSReportUserAudit
    {
        /// <summary>
        /// Dates arrive here as DateTime values. GetApplicationAccessViewData, by contrast, takes
        /// them as strings. The two maker-checker options are passed as strings rather than
        /// booleans.
        /// </summary>
        [OperationContract]
        DCGetUserAuditData[] GetUserAuditData(string FlagView, string strFilterData, int EntityID, string sRole, string LoginId, string MappedEntityCSVList, string SelectedEntity, DateTime FromDate, DateTime ToDate, string strUseMakerCheckerForOverridingLoginStatus, string strUseMakerCheckerForUserDeletion);

        [OperationContract]
        DCGetApplicationAccessAudit[] GetApplicationAccessAudit(string FlagView, string strFilterData, string SelectedEntityID, string sRole, string LoginId, string InlineOrSP);

        [OperationContract]
        DCGetGroupAdminReportData[] GetGroupAdminReportData(string LoginId, string LoginUserRole, int EntityId, string MappedEntityCSVList, string SelectedEntity, DateTime fromdate, DateTime todate);

        [OperationContract]
        DCLSSReportUserIDList[] GetUserIdReport(string FlagActive, string SelectedEntityID, string HomeEntityName, string LoginID, string EntityID);

        [OperationContract]
        DCGetApplicationAccessViewData[] GetApplicationAccessViewData(string FlagView, string strFilterData, string SelectedEntityID, string sRole, string LoginId, string fromdate, string todate, string CSVSelectedEntities);

        [OperationContract]
        DCGetApplicationAccessViewData[] Get_ApplicationAccessViewData(UserAuditReportRequest userAuditReq, string FlagView, string strFilterData);

        [OperationContract]
        DCLSSReportUserIDList[] Get_UserIdReport(UserAuditReportRequest userIdReportReq,string GrouporUserName,string FlagUserOrGroup);

        /// <summary>
        /// This operation and the next two receive every filter value inside one XML string.
        /// Changing which values are sent therefore leaves the operation signature and existing
        /// clients' proxies unchanged.
        /// </summary>
        [OperationContract]
        DCGetApplicationAccessAudit[] Get_ApplicationAccessAudit(string xmlParam);

        [OperationContract]
        DCGetUserAuditData[] Get_UserAuditTrail(string xmlParam);

        [OperationContract]
        DCGetGroupAdminReportData[] Get_GroupAdminReport(string xmlParam);

        /// <summary>
        /// The entity IDs and both dates arrive as plain strings, so the contract itself does not
        /// check their format.
        /// </summary>
        [OperationContract]
        DCUserAuditReportData[] Get_UserAuditReportData(string csvEntityIds, string strFromDate, string strToDate);
    }


}
