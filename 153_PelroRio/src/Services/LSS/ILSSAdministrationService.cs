/*
 * Declares three WCF service contracts shared by the host and its callers. The first is an
 * administration contract covering logins, groups, users, sessions and registered applications,
 * along with maker-style proposals and their approve and reject calls. The second is an
 * authentication contract for external-credential checks, logon and logout. The third is a smaller
 * contract that validates a session and lists entities, groups, and authorised or unauthorised
 * users. No logic lives here: each member is a signature whose name, parameter names, order and
 * types make up the wire contract, so generated metadata and client proxies follow these
 * declarations exactly.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel; //** - case 90035
using System.ServiceModel.Activation;
using PelroRio.DataContracts.LSS;
using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.Enums.LSS;
using LSSDC = PelroRio.DataContracts.LSS;
using LSSEnum = PelroRio.DataContracts.Enums.LSS;
using PelroRio.DataContracts.CVP;
using PelroRio.DataContracts.Enums.Com;
using PelroRio.DataContracts.Division;
using BLKLPO = PelroRio.DataContracts.BLKLPO;

namespace PelroRio.Services.LSS
{
    /// <summary>
    /// The Namespace string becomes the XML namespace of every message and action in this contract.
    /// Changing it, or renaming any operation below, breaks clients built from earlier metadata.
    /// Operation names must also be unique, so look-alike operations need distinct method names
    /// rather than overloads.
    /// </summary>
    [ServiceContract(Namespace = "http://PelroRio/Services/LSS/09/SEP/2015/ILSSAdministrationService/")]
    public interface ILSSAdministrationService
    {
        //ADDED-2023-TP CASE#201285516
        [OperationContract]
        string GetUserLoginSessionStateBySecurityToken(string LoginID, string UserGroup);
        /// <summary>
        /// Password-history count, the notification method, the multi-entity flag and the server
        /// date-time all arrive as strings. Change_PasswordOverride_AutoGenerate, which returns the
        /// same DTO type, takes the history count as int instead. So the contract itself enforces
        /// no numeric or date format here.
        /// </summary>
        [OperationContract]
        LSSDC.PelroRioPasswordOverrideDTO ValidateLoginIDExist(string LoginID, string EmailID, string IPAddress, string PasswordHistoryCount, string LSS_Password_NotificationMethod, string UsePasswordHistory, string EnableMultiEntity, string GlobalServerDateTime);
        /// <summary>
        /// Takes the same three strings in the same order as Update_LockRequest_YN: the login acted
        /// on, an IP, then the acting login. Because all three are strings, swapping them at a call
        /// site still compiles.
        /// </summary>
        [OperationContract]
        Boolean Authorise_Locked_Login(string strLoginIDToAuthorise, string strIP, string sLoginID);
        /// <summary>
        /// Get_LockedUsers and Get_ReActiveLogins share one signature. A search type and text come
        /// first, and the last three strings describe the calling user rather than the search.
        /// </summary>
        [OperationContract]
        LockedUsersDTO[] Get_LockedUsers(string SearchType, string SearchText, string LoggedInUsersEntityID, string LoggedInUserRole, string LoggedInUserID);
        /// <summary>
        /// All seven parameters are strings, including two separate IP values, so only their
        /// position tells them apart at a call site.
        /// </summary>
        [OperationContract]
        bool ActiveInactive(string UserID, string GroupID, string LoginID, string EntityId, string ServerDate, string g_SS_IP, string IP);
        [OperationContract]
        PelroRioLoginLogoutDetailsDTO Get_Users_LoginLogout_Details(string I_strLoginId);
        [OperationContract]
        PelroRioCreatedDeatils[] GetCreateddetails(string LoginId, string Uid);
        [OperationContract]
        PelroRioCurrentStatus GetCurrentStatus_User(string U_Id, string LoginId);
        /// <summary>
        /// Takes the searched login first, then the same three caller fields, in the same order, as
        /// Get_LockedUsers.
        /// </summary>
        [OperationContract]
        LSSDC.PelroRioGroupID GetGroupID_V2(string Searched_LoginID, string LoggedInUsersEntityID, string LoggedInUserRole, string LoggedInUserID);
        [OperationContract]
        bool checkUserEmailID(string I_StrUserID, string I_StrUserType);
        /// <summary>
        /// Mixes int, bool and string parameters. The auto-generate switch and password length are
        /// typed, while the new-login and change-password flags travel as strings. In a WCF message
        /// body the parameter names become element names, so renaming any of these thirteen
        /// parameters changes the contract just as renaming the method would.
        /// </summary>
        [OperationContract]
        LSSDC.PelroRioPasswordOverrideDTO Change_PasswordOverride_AutoGenerate(string I_UserId, int I_PasswordHistoryCount, string I_UsePasswordHistory, string I_EnableMultiEntity, string I_GroupID, string I_GlobalServerDateTime, string I_IPAddress, string I_isNewLogin, bool I_AutoGenPasswd, int I_PasswdLength, string I_LSS_Password_NotificationMethod, string I_Loggedin_LID, string I_ChangePass_YN);
        [OperationContract]
        PelroRioReActiveLoginsDTO[] Get_ReActiveLogins(string SearchType, string SearchText, string LoggedInUsersEntityID, string LoggedInUserRole, string LoggedInUserID);
        [OperationContract]
        bool Update_LockRequest_YN(String strLoginIDToAuthorise, String strIP, String sLoginID);

        #region << Added For SELA Maintenance >>
        /// <summary>
        /// Accepts an array of user IDs with one PelroRioAuditRequest and reports through
        /// PelroRioCommonResponse rather than a bool, the pattern most audited write operations
        /// below follow.
        /// </summary>
        [OperationContract]
        PelroRioCommonResponse ForceCloseUserSessions(string[] UserIDs, PelroRioAuditRequest AuditRequest);
        #endregion << Added For SELA Maintenance >>

        #region << "Application Access Maintenance" >>

        [OperationContract]
        PelroRioApplicationInfoDTO GetRegistrationDataByApplicationID(string ApplicationID);

        /// <summary>
        /// DeleteGroup and DeleteNewGroup have identical signatures and share
        /// PelroRioGroupDeletionRequest. They are distinguishable on the wire only by operation
        /// name. DeleteUser and DeleteNewUser follow the same pairing.
        /// </summary>
        [OperationContract]
        PelroRioCommonResponse DeleteGroup(PelroRioGroupDeletionRequest GroupDeletionRequest);

        //**20052016
        [OperationContract]
        PelroRioCommonResponse DeleteNewGroup(PelroRioGroupDeletionRequest GroupDeletionRequest);

        [OperationContract]
        PelroRioCommonResponse DeleteUser(PelroRioUserDeletionRequest UserDeletionRequest);

        //**20052016
        [OperationContract]
        PelroRioCommonResponse DeleteNewUser(PelroRioUserDeletionRequest UserDeletionRequest);

        [OperationContract]
        string EXPORTTOEXCELPATH(int EntityID);

        /// <summary>
        /// Added and modified groups travel as separate arrays in one call, sharing a single audit
        /// request and a single response.
        /// </summary>
        [OperationContract]
        PelroRioCommonResponse UpdateGroups(PelroRioGroupInfoDTO[] GroupsAdded, PelroRioGroupInfoDTO[] GroupsModified, PelroRioAuditRequest AuditRequest);

        [OperationContract]
        PelroRioCommonResponse CreateNewUser(PelroRioUserInfoDTO NewUserInfo, PelroRioAuditRequest AuditRequest);

        [OperationContract]
        PelroRioCommonResponse ProcessApplicationAccess(PelroRioApplicationAccessProcessingRequest Request, PelroRioAuditRequest AuditRequest);

        /// <summary>
        /// The group and user variants both take the caller's entity ID as int and a
        /// FileExtensionsFilter array. The user variant also needs the group ID.
        /// </summary>
        [OperationContract]
        PelroRioApplicationInfoDTO[] GetApplicationsGrantedToGroup(string GroupID, int LoggedInUserEntityID, string[] FileExtensionsFilter);

        [OperationContract]
        PelroRioApplicationInfoDTO[] GetApplicationsGrantedToUser(string UserID, string GroupID, int LoggedInUserEntityID, string[] FileExtensionsFilter);

        #endregion << "Application Access Maintenance" >>


        [OperationContract]
        PelroRioCommonResponse UpdateUsers(PelroRioUserInfoDTO UserInfo, PelroRioAuditRequest AuditRequest);

        [OperationContract]
        AttemptedLoginInfoResponse LoginAttemptedWarningMessage(PelroRioUserProfile AuthenticatedUserProfile);

        [OperationContract]
        bool CheckColumnExistInRegistrationTable(string RegTableColumnName);

        [OperationContract]
        PelroRioUserLogonInfo IsUserLoggedOn(string UserID);

        /// <summary>
        /// Takes both the old and new login status along with a reason and an audit request. The
        /// caller therefore supplies the status it expects to replace.
        /// </summary>
        [OperationContract]
        bool UpdateUserLoginStatus(string GroupID, string UserID, string OldLoginStatus, string NewLoginStatus, string LoginStatusChangeReason, PelroRioAuditRequest AuditRequest);

        [OperationContract]
        bool UnLockAllApplicationsForUser(string UserID);

        /// <summary>
        /// Returns the common response type despite only recording data. The running instance count
        /// is the one typed parameter among seven.
        /// </summary>
        [OperationContract]
        PelroRioCommonResponse CaptureLaunchedApplicationInfo(String RegisteredApplicationID, String ProcessName
                                                      , String HostName, String HostIP, String LoggedInUserID
                                                      , String LoggedInGroupID, Int32 RunningInstanceCount);


        /// <summary>
        /// WCF describes collection types as arrays in metadata, so a generated client may see
        /// string[] here unless its proxy is configured to map collections back to List.
        /// </summary>
        [OperationContract]
        List<string> GetListOfExecutablePaths();

        [OperationContract]
        string[] GetRegisteredApplicationPathsLSSShouldCloseOnExit();

        [OperationContract]
        PelroRioUserInfoDTO GetUserInfo(string UserID);

        [OperationContract]
        PelroRioLoginStatusDTO[] GetLoginStatusMasterList();

        [OperationContract]
        bool SaveLoginStatusMasterList(PelroRioLoginStatusDTO[] ModifiedData, PelroRioAuditRequest AuditRequest);

        /// <summary>
        /// GetAuthorisedGroupListBy and GetAuthorisedGroupListForGrantRevokeApplicationAccessBy
        /// take the same three session strings and return the same pair type. Only the operation
        /// name separates them.
        /// </summary>
        [OperationContract]
        PelroRioGroupEntityPairDTO[] GetAuthorisedGroupListBy(string SessionUserID, string SessionUserHomeEntityName
                                                        , string SessionUserRole);

        [OperationContract]
        PelroRioGroupEntityPairDTO[] GetAuthorisedGroupListForGrantRevokeApplicationAccessBy(string SessionUserID, string SessionUserHomeEntityName
                                                                                        , string SessionUserRole);

        [OperationContract]
        PelroRioStatusMaintenanceDTO[] GetStatusMaintenanceInfoOfUsersByGroup(string GroupID);

        [OperationContract]
        bool IsAARUser(string UserID);

        /// <summary>
        /// The params modifier only affects C# callers compiled directly against this interface. On
        /// the wire FieldNames is an ordinary string array, and generated proxies expect an
        /// explicit array.
        /// </summary>
        [OperationContract]
        PelroRioApplicationInfoDTO[] GetRegistrationDataFor(string ApplicationID, bool SelectOnlyConfiguredExtensions, params string[] FieldNames);

        [OperationContract]
        PelroRioApplicationInfoDTO[] GetRegisteredFilesWithAppAccessNotAllowed();

        /// <summary>
        /// Seven positional strings: the target user, group, status and reason first, then the
        /// maker's user, group and IP.
        /// </summary>
        [OperationContract]
        PelroRioCommonResponse CreateStatusOverrideProposal(string UserID, string GroupID, string Status
                                                                , string Reason, string MakerUserID
                                                                , string MakerGroupID, string MakerRequestIP);

        [OperationContract]
        bool IsGroupExists(string GroupID);

        [OperationContract]
        string QListOfSystemGroupRole();

        [OperationContract]
        string QListOfGroupAdministrationRoles();

        [OperationContract]
        bool ExternalIDColumnExists();

        [OperationContract]
        PelroRioEntityDTO[] GetSELAEntityListForUser(string UserID);

        /// <summary>
        /// As with GetRegistrationDataFor, params applies only to direct C# callers; remote callers
        /// pass an explicit array of entity names.
        /// </summary>
        [OperationContract]
        PelroRioEntityDTO[] GetEntityListAfterExclusions(params string[] ExcludeEntityNames);

        [OperationContract]
        string[] GetAllDefinedRoles();

        [OperationContract]
        int GetUserCountInGroup(string GroupID);

        [OperationContract]
        PelroRioGroupEntityPairDTO[] GetAllGroupLevelAdministratorsByEntity(int EntityID);

        [OperationContract]
        PelroRioGroupEntityPairDTO[] GetAllGroupLevelAuthorizersByEntity(int EntityID);

        /// <summary>
        /// FilterOn and LoginUsersCategory are enum parameters. A value defined on only one side of
        /// the connection fails serialization instead of reaching the service.
        /// </summary>
        [OperationContract]
        PelroRioGroupInfoDTO[] GetFilteredGroupsList(string SessionUserID, string SessionUserGroupID
                                                , string SessionUserRole, string SessionUserHomeEntityName
                                                , FilterOn SearchIn, string SearchFor, LoginUsersCategory AuthorizationStatus);

        [OperationContract]
        PelroRioUserInfoDTO[] GetAllUsersInGroup(string GroupID, LoginUsersCategory AuthorizationStatus);

        [OperationContract]
        bool IsUserExists(string UserID);

        [OperationContract]
        string[] GetLoginTableColumnList();

        [OperationContract]
        PelroRioCommonResponse MakeProposalForUserDeletion(PelroRioMakerUserDeletionRequest Request);

        [OperationContract]
        PelroRioApplicationInfoDTO[] GetFilteredRegistrationData(FilterOn SearchedOn, string SearchedFor);

        /// <summary>
        /// Rows to add and rows to modify are separate arrays under one audit request.
        /// DeleteRegistrationData takes deletions in its own call.
        /// </summary>
        [OperationContract]
        PelroRioCommonResponse SaveRegistrationData(PelroRioApplicationInfoDTO[] RegistrationDataToBeAdded
                                               , PelroRioApplicationInfoDTO[] RegistrationDataToBeModified
                                               , PelroRioAuditRequest AuditRequest);

        [OperationContract]
        PelroRioCommonResponse DeleteRegistrationData(PelroRioApplicationInfoDTO[] RegistrationDataToBeDeleted
                                                , PelroRioAuditRequest AuditRequest);

        [OperationContract]
        PelroRioColumnExistDataOfRegistrationTable GetColumnExistDataForRegistrationTable();

        /// <summary>
        /// Batch operation: an array of requests under one audit object yields an array of
        /// per-request responses instead of a single result.
        /// </summary>
        [OperationContract]
        AuthorisePelroRioUserResponse[] AuthoriseUser(AuthorisePelroRioUserRequest[] UserAuthorisationRequest, PelroRioAuditRequest AuditInfo);

        /// <summary>
        /// Combines the caller's identity with a FilterOn field, search text and a
        /// PelroRioLoginSessionState value to select sessions.
        /// </summary>
        [OperationContract]
        PelroRioSessionInfoDTO[] GetUserSessionDetails(string SessionUserID, string SessionUserHomeEntityName, FilterOn SearchedOn, string SearchedFor, PelroRioLoginSessionState SessionState);

        [OperationContract]
        PelroRioApplicationQueryResponse[] GetApplications(PelroRioApplicationQueryRequest Request);

        /// <summary>
        /// IsOneWay means the client returns as soon as the message is sent. It receives no result
        /// and no fault from the service logic, and WCF rejects a one-way operation that declares a
        /// return value.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void WriteStatistics(string SessionUserID, string LogMessage, bool AppendToFile);

        /// <summary>
        /// Returns the session state as the enum, whereas GetUserLoginSessionStateBySecurityToken
        /// returns it as a string.
        /// </summary>
        [OperationContract]
        PelroRioLoginSessionState GetUserLoginSessionState(string PelroRioUserID);

        [OperationContract]
        CVPair[] GetDepartmentList();

        /// <summary>
        /// GetPendingMakerRequests… calls take only the session user and role. The
        /// GetFilteredPendingMakerRequests… variants further down take a
        /// MakerProposalRetrievalRequest instead.
        /// </summary>
        [OperationContract]
        UserStatusModificationMakerRequest[] GetPendingMakerRequestsForLoginStatusModification(string SessionUserID, string SessionUserRole);

        [OperationContract]
        UserDeletionMakerRequest[] GetPendingMakerRequestsForUserDeletion(string SessionUserID, string SessionUserRole);

        /// <summary>
        /// The four approve and reject calls for status modification and deletion each take
        /// LSSCommonCheckerRequest and return bool. The later approve and reject pair for
        /// authorisation-status changes returns PelroRioCommonResponse instead.
        /// </summary>
        [OperationContract]
        bool ApproveMakerRequestForLoginStatusModification(LSSCommonCheckerRequest Request);

        [OperationContract]
        bool RejectMakerRequestForLoginStatusModification(LSSCommonCheckerRequest Request);

        [OperationContract]
        bool ApproveMakerRequestForUserDeletion(LSSCommonCheckerRequest Request);

        [OperationContract]
        bool RejectMakerRequestForUserDeletion(LSSCommonCheckerRequest Request);

        [OperationContract]
        PelroRioStatusMaintenanceDTO
               GetStatusMaintenanceInfoOfUser(string SessionUserId, string SessionUserRole, string SearchedUserId);

        /// <summary>
        /// Records the maker's user, group and IP alongside the edited user info and a
        /// PelroRioApplicationType value.
        /// </summary>
        [OperationContract]
        PelroRioCommonResponse CreateChangeRequestForUserInfo(PelroRioUserInfoDTO UserInfo, string MakerUserID, string MakerGroupID, string MakerIP, PelroRioApplicationType ApplicationType);

        [OperationContract]
        UserDetailsEditMakerRequest[] GetPendingMakerRequestsForEditedUserDetails(string SessionUserID, string SessionUserRole);

        [OperationContract]
        bool ApproveMakerRequestForUserDetailsModification(LSSCommonCheckerRequest Request);

        [OperationContract]
        bool RejectMakerRequestForUserDetailsModification(LSSCommonCheckerRequest Request);

        [OperationContract]
        CVPair[] GetAllRMDepartments();

        [OperationContract]
        ExternalUserRoleConflictCheckResponse CheckExternalUserRoleConflicts(ExternalUserRoleConflictCheckRequest Request);

        #region "Group Levels Authentication and UnAuthentication"

        /// <summary>
        /// AuthorizeGroup and UnAuthorizeGroup share one request array type and one response type.
        /// The operation name alone decides the direction.
        /// </summary>
        [OperationContract]
        AuthorisePelroRioGroupResponse[] AuthorizeGroup(AuthorisePelroRioGroupRequest[] GroupAuthorisationRequest, PelroRioAuditRequest AuditInfo);
        [OperationContract]
        AuthorisePelroRioGroupResponse[] UnAuthorizeGroup(AuthorisePelroRioGroupRequest[] GroupAuthorisationRequest, PelroRioAuditRequest AuditInfo);

        #endregion << Group Levels Authentication and UnAuthentication >>

        [OperationContract]
        PelroRioCommonResponse RejectMakerRequestForUserCreation(PelroRioNewUserRejectionRequest NewUserRejectionRequest);
        [OperationContract]
        UserDetailsEditMakerRequest[] GetFilteredPendingMakerRequestsForEditedUserDetails(MakerProposalRetrievalRequest Request);
        [OperationContract]
        UserStatusModificationMakerRequest[] GetFilteredPendingMakerRequestsForLoginStatusModification(MakerProposalRetrievalRequest Request);
        [OperationContract]
        UserDeletionMakerRequest[] GetFilteredPendingMakerRequestsForUserDeletion(MakerProposalRetrievalRequest Request);
        [OperationContract]
        PelroRioGroupInfoDTO[] GetFilteredBrandNewGroupsForChecker(string SessionUserID, string SessionUserRole, int SessionUserHomeEntityID, FilterOn SearchInField, string SearchFor);
        [OperationContract]
        PelroRioUserInfoDTO[] GetFilteredBrandNewUsersForChecker(MakerProposalRetrievalRequest Request);
        [OperationContract]
        UserAuthorisationStatusChangeMakerProposals[] GetFilteredPendingMakerRequestsForUserActiveStatusChange(MakerProposalRetrievalRequest Request);
        /// <summary>
        /// One proposal targets a single user through UserAuthorisationStatusChangeRequest. The
        /// next targets every user of a group through GroupAuthorisationStatusChangeRequest.
        /// </summary>
        [OperationContract]
        PelroRioCommonResponse CreateProposalToOverrideAuthorisationStatusOfSelectedUser(UserAuthorisationStatusChangeRequest Request);
        [OperationContract]
        PelroRioCommonResponse CreateProposalToOverrideAuthorisationStatusOfAllUsersInSelectedGroup(GroupAuthorisationStatusChangeRequest Request);
        [OperationContract]
        PelroRioCommonResponse ApproveMakerRequestForExistingUserAuthorisationStatusModification(LSSCommonCheckerRequest Request);
        [OperationContract]
        PelroRioCommonResponse RejectMakerRequestForExistingUserAuthorisationStatusModification(LSSCommonCheckerRequest Request);
        [OperationContract]
        CVPair[] GetAllRMDepartmentsByGroup(string GroupID);
        /// <summary>
        /// This and the two user-agreement operations share one four-parameter caller shape: user,
        /// group, role, and home entity ID as Int32.
        /// </summary>
        [OperationContract]
        PelroRioDivisionGroupMapDTO[] GetGroupDivisionInfoForAppAccess(String LoggedInUserID, String LoggedInUserGroupID
                                                                   , String LoggedInUserRole, Int32 LoggedInUserHomeEntityID);
        [OperationContract]
        Boolean AcceptUserAgreement(String LoggedInUserID, String LoggedInUserGroupID
                                   , String LoggedInUserRole, Int32 LoggedInUserHomeEntityID);
        [OperationContract]
        Boolean HasAcceptedUserAgreement(String LoggedInUserID, String LoggedInUserGroupID
                                        , String LoggedInUserRole, Int32 LoggedInUserHomeEntityID);

        /// <summary>
        /// The authentication method and OTP validity period both travel as strings, so the
        /// contract enforces no numeric period.
        /// </summary>
        [OperationContract]
        PelroRioTwoStepAuth senOTP_For_TwoStepAuth(String Uid, String EntityId, String LoginId, String IPAddress, String TwoFactorAuthenticationMethod, String TwoFactorOTPValidityPeriod);

        [OperationContract]
        CVPair[] GetAllRMDepartments_WithEntityID(string EntityID);

        /// <summary>
        /// Takes the user ID and session ID as strings and reports through PelroRioCommonResponse
        /// rather than a bool.
        /// </summary>
        [OperationContract]
        PelroRioCommonResponse ValidateUserSessionSecurityToken(String PelroRioUserID, String PelroRioUserSessionID);
    }

    /// <summary>
    /// SessionMode.Allowed lets this contract use a transport session when the binding provides
    /// one, without requiring one. Any per-session state therefore depends on the binding chosen at
    /// hosting time.
    /// </summary>
    [ServiceContract(Namespace = "http://PelroRio/Services/LSS/09/SEP/2015/ILSSAuthenticationService/"
                    , SessionMode = SessionMode.Allowed)]
    public interface ILSSAuthenticationService
    {
        [OperationContract]
        PelroRioExternalCredentialsAuthenticationResponse AuthenticateExternalCredentials(PelroRioExternalCredentialsAuthenticationRequest Request);

        /// <summary>
        /// Logon and logout each take and return a dedicated request and response type rather than
        /// loose strings, unlike most administration operations.
        /// </summary>
        [OperationContract]
        PelroRioLogonResponse LogonPelroRio(PelroRioLogonRequest Request);

        [OperationContract]
        PelroRioLogoutResponse LogoutPelroRio(PelroRioLogoutRequest Request);

    }

    /// <summary>
    /// Its group and user result types come through the BLKLPO alias, not the LSSDC types used by
    /// the administration contract.
    /// </summary>
    [ServiceContract(Namespace = "http://PelroRio/Services/LSS/22/JAN/2016/ILSSBulkPasswordOverrideService/")]
    public interface ILSSBulkPasswordOverrideService
    {
        [OperationContract]
        PelroRioMessageResponse ValidateApplicationSession(BLKLOPSessionRequest Request);

        /// <summary>
        /// Caller identity is passed on every call here, as explicit user ID, role and home entity
        /// ID parameters.
        /// </summary>
        [OperationContract]
        PelroRioEntityDTO[] GetEntityList(string SessionUserID, string SessionUserRole, int SessionUserHomeEntityID);

        [OperationContract]
        BLKLPO.PelroRioGroupInfo[] GetGroupsByEntity(string SessionUserRole, string SessionUserID, int SelectedEntityID);

        /// <summary>
        /// GetAuthorisedUserList and GetUnAuthorisedUserList share one signature: the caller's ID
        /// and role, then the selected entity and group. Only the operation name distinguishes
        /// them.
        /// </summary>
        [OperationContract]
        BLKLPO.PelroRioUserInfo[] GetAuthorisedUserList(string SessionUserID, string SessionUserRole, int SelectedEntityID, string SelectedGroupID);

        [OperationContract]
        BLKLPO.PelroRioUserInfo[] GetUnAuthorisedUserList(string SessionUserID, string SessionUserRole, int SelectedEntityID, string SelectedGroupID);
    }
}
