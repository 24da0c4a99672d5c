/*
 * Declares a WCF service contract for report queries on user login IDs, password audit trails,
 * dormant users, sign-on activity, user status and entities, plus lookups for business date,
 * server date and time zone. Each method is marked as an operation and takes one request data
 * contract, a number or nothing, returning a response data contract or a string. The interface
 * holds no state and sets no call order, leaving all behaviour to the implementing service.
 */
using PelroRio.DataContract.LSS.Reports;
using System.ServiceModel;

namespace PelroRio.Services.LSS.Reports
{
    /// <summary>
    /// The concatenated Namespace string becomes the contract's XML namespace, so changing it
    /// alters the published metadata and breaks clients built against it.
    /// </summary>
    [ServiceContract(Namespace = "http://PelroRio/Services/LSS/Reports/21/SEP/2016/" + "ILoginReportsService/")]
    public interface ILoginReportsService
    {
        #region GET USER_ID DETAILS
        [OperationContract]
        MappedEntitiesResponse[] GetMappedEntities(MappedEntitiesRequest MappedEntitiesRequest);

        
        [OperationContract]
        ActiveInActiveUserIDResponse GetUserIDReportData(LoginReportRequest LoginReportRequest);
       
        /// <summary>
        /// Shares its request and response types with GetUserIDReportData, so editing either type
        /// affects both operations.
        /// </summary>
        [OperationContract]
        ActiveInActiveUserIDResponse GetInActiveUserIDReportData(LoginReportRequest LoginReportRequest);

        [OperationContract]
        PasswordAuditTrailResponse GetPasswordAuditTrailData(FilteredRequest PasswordReportRequest);

        [OperationContract]
        UserDorminantIdsResponse GetUserDorminantIDsData(FilteredRequest UserDorminantRequest);

        [OperationContract]
        UserIDByTimeAndLoginResponse GetUserAuditReportByLogin(FilteredRequest UserAuditReportByLoginRequest);

        /// <summary>
        /// Same signature types as GetUserAuditReportByLogin; WCF needs unique operation names in a
        /// contract, so these names must stay distinct.
        /// </summary>
        [OperationContract]
        UserIDByTimeAndLoginResponse GetUserAuditReportByTime(FilteredRequest UserAuditReportByLoginRequest);

        [OperationContract]
        UserIDGroupByBranchResponse GetUserIDReportGroupByBranch(FilteredRequest UserIDReportByBranchRequest);
        #endregion

        #region User status Master
        
        [OperationContract]
        StatusMasterResponse GetStatusMasterData();
        #endregion

        #region User Status Report
        
        [OperationContract]
        UserStatusResponse GetUserStatusReportData(UserStatusRequest UserStatusReportRequest);
        #endregion


        #region Sign On/Off Report

        [OperationContract]
        SignOnOffResponse GetSignOnSuccessfulData(SignOnRequest SignOnSuccessfulRequest);
        #endregion

        #region Get Business Date
        /// <summary>
        /// EntityID is a double, so callers send entity identifiers as floating-point values; the
        /// string's date format is left to the implementation.
        /// </summary>
        [OperationContract]
        string GetBusinessDate(double EntityID);
        #endregion

        #region Get Global Server Date
        [OperationContract]
        string GetGlobalServerDate();
        #endregion

        #region Get Time Zone

        [OperationContract]
        string EnableTimeZone(double EntityID);
        #endregion Timezone

        #region Get Entities on Role Basis
       
        [OperationContract]
        EntityDDLResponse GetEntitiesOnRoleBasis(EntityDDLRequest EntityDDLRequest);

        #endregion

        [OperationContract]
        DormantUsersResponse GetDormantList(DormantUsersRequest DormantUsersRequest);

        [OperationContract]
        PasswordAuditTrailResponse Get_PasswordResetAuditReport(LoginReportReq PasswordReportRequest);

        [OperationContract]
        SignOnOffResponse Get_SignOnReport(SignOnReportRequest SignOnSuccessfulRequest);

        [OperationContract]
        ActiveInActiveUserIDResponse Get_ActiveINActiveLoginReport(ActiveLoginRequest ActiveLoginReq);

        [OperationContract]
        UserIDGroupByBranchResponse Get_ActiveLoginGroupByBranch(LoginReportReq loginReportReq);

        [OperationContract]
        UserIDByTimeAndLoginResponse Get_AuditReport_ByTimeByLogin(LoginIDAuditRequest LoginIDAuditReq);

        /// <summary>
        /// Reuses the request and response types of GetDormantList, so both operations share one
        /// message shape.
        /// </summary>
        [OperationContract]
        DormantUsersResponse GetLoginList(DormantUsersRequest LoginUsersRequest);
    }
}
