/*
 * Declares the WCF contract through which clients read server settings, one operation per setting,
 * each returning a single value as text, a flag, a number or an enum. Most operations take no
 * input. Some take an entity ID, a role or an application type, so their answer can differ from
 * one caller to the next. The contract links no operation to another, so clients may call them in
 * any order and share no state through it. Several yes/no settings are typed as string rather than
 * bool, which leaves their reading to the client.
 */
using System.ServiceModel;
using PelroRio.DataContracts.Enums.Com;
using PelroRio.DataContracts.Enums.LSS;
namespace PelroRio.Services.LSS
{
    /// <summary>
    /// The Namespace value fixes the XML namespace of this contract's messages and metadata, so
    /// changing it breaks clients built against the current one.
    /// </summary>
    [ServiceContract(Namespace = "http://PelroRio/Services/LSS/09/SEP/2015/ILSSConfigurationService/")]
    public interface ILSSConfigurationService
    {
        /// <summary>
        /// Only members carrying this attribute are exposed as operations. A string result reaches
        /// the client as plain text with no further typing.
        /// </summary>
        [OperationContract]
        string ServerName();

        [OperationContract]
        string BankName();

        [OperationContract]
        string DefaultLoginGroup();

        [OperationContract]
        string DefaultLoginID();

        /// <summary>
        /// Although phrased as a yes/no question, this returns a string, not a bool, so each caller
        /// must compare or parse the text itself.
        /// </summary>
        [OperationContract]
        string IsMultiEntityEnabled();

        [OperationContract]
        string ServerDateTimeRegion();

        [OperationContract]
        string LSS_Use_Generic_Password_Message();

        [OperationContract]
        string LSS_GENERIC_PASSWORD_MESSAGE();

        [OperationContract]
        bool DonotCountLoginAttemptsForAARUsers();

        /// <summary>
        /// The EntityID argument lets the answer vary per entity. The same holds for every other
        /// operation in this contract that takes an EntityID.
        /// </summary>
        [OperationContract]
        bool UseDateRangeInLogonHours(int EntityID);

        [OperationContract]
        string KeyGenerationMethod();

        [OperationContract]
        bool EnableLSSLogonHours(int EntityID);

        [OperationContract]
        bool SuppressSessionCheckWhileLogin();

        [OperationContract]
        bool LSSImplementsGroupLevelAdministration();

        /// <summary>
        /// The contract puts no range on this int. Zero, negative or very large counts are not
        /// excluded here, so any limit comes from the implementation.
        /// </summary>
        [OperationContract]
        int Login_Attempts();

        [OperationContract]
        bool IgnoreLicenseCheckForAdminLevelUsers();

        /// <summary>
        /// The answer can differ by the application-type enum passed in. Enum values travel by
        /// member name, so renaming members of that enum changes the wire contract.
        /// </summary>
        [OperationContract]
        string FinIQLSSAuthenticationMethod(PelroRioApplicationType LSSClientType);

        [OperationContract]
        string DistinguishedName();

        [OperationContract]
        bool AllowLoginLogoutAuditInLSS();

        [OperationContract]
        int LoginDormantPeriodInDays();

        [OperationContract]
        bool UseADSAuthentication();

        [OperationContract]
        string PreviousKeyGenerationMethod();

        [OperationContract]
        string ActiveDirectoryServiceIdPasswordFilePath();

        [OperationContract]
        string ActiveDirectoryServiceUserID();

        [OperationContract]
        bool AllowApplicationAccessToAdminLevelUsers();

        [OperationContract]
        bool AllowEntityDefinitionAccessToEntAdm();

        [OperationContract]
        bool AllowEntityDefinitionAccessToSupAdm();

        [OperationContract]
        bool AllowEscForAARPassword();

        [OperationContract]
        bool AllowSecurityReportGenerationForSystemAdminInLSS();

        [OperationContract]
        bool AllowSecurityReportGenerationForSuperAdminInLSS();

        [OperationContract]
        bool AllowSecurityReportGenerationForEntityAdminInLSS();

        [OperationContract]
        string PasswordOverrideMode();

        [OperationContract]
        string TemplateDocumentProtectionAccessLevel();

        [OperationContract]
        bool ShowLoginAttemptsInformationInLSS();

        [OperationContract]
        bool Use_LSS_Disclaimer();

        [OperationContract]
        bool UseMakerCheckerInApplicationAccess();

        [OperationContract]
        bool UseMakerCheckerForOverridingLoginStatus();

        [OperationContract]
        bool UseMakerCheckerForUserDeletion();

        [OperationContract]
        bool EnableLSSAutoLogout();

        [OperationContract]
        string MasterExePath();

        [OperationContract]
        bool EXEDateMismatchAllowed();

        [OperationContract]
        string LSSFileSyncMethod();

        [OperationContract]
        bool SyncSourceFolderFilesToClient();

        [OperationContract]
        bool CopyAllExecutables();

        [OperationContract]
        bool LSS_Sync_Regd_Files_WAANA();

        [OperationContract]
        bool AutoCloseOnExit();

        [OperationContract]
        string ExeTypeCalledByLSS();

        [OperationContract]
        int LoginTimeOutPeriodInMinutes();

        /// <summary>
        /// Takes both a role string and an entity ID, so the returned flag text can differ for each
        /// role and entity pair.
        /// </summary>
        [OperationContract]
        string AccessControlFlagForEntMstByLSS(string Role, int EntityID);

        [OperationContract]
        bool ChkSpecialCharacterInPassword(int EntityID);

        /// <summary>
        /// Returns an enum rather than text, so clients receive one of its named members; adding or
        /// renaming members changes what existing clients can read.
        /// </summary>
        [OperationContract]
        LSSPasswordValidationPolicy PasswordValidationMethod();

        [OperationContract]
        bool ShowPasswordChangeInformationInLSS(int EntityID);

        [OperationContract]
        string PasswordChangeInformationFileName(int EntityID);

        [OperationContract]
        bool AllowAdminToForceLogoutRemoteLSSUserSession();

        [OperationContract]
        bool ClearPreviousSessionDetails();

        [OperationContract]
        bool RestrictMultipleApplicationInstancesFromLSS();

        [OperationContract]
        string LSSApplicationAccessView();

        [OperationContract]
        string FTPFileSyncINTMAPSettings();

        /// <summary>
        /// The port arrives as a plain int, and nothing in the contract holds it to the 0 to 65535
        /// port range.
        /// </summary>
        [OperationContract]
        int LSSAdminBroadcastPortNumber();

        [OperationContract]
        string LogPath();

        [OperationContract]
        string LogFileFormat();

        [OperationContract]
        string LogLevel();

        [OperationContract]
        string C_DORMANCY_EXCEEDED_MESSAGE();

        [OperationContract]
        string C_MC_DORMANCY_ACTIVATION_MESSAGE();

        [OperationContract]
        string C_MAKER_ENABLE_BY_ADMIN_MESSAGE();

        [OperationContract]
        string C_ENABLE_BY_ADMIN_MESSAGE();

        [OperationContract]
        string C_MAKER_DISABLE_BY_ADMIN_MESSAGE();

        [OperationContract]
        string C_DISABLE_BY_ADMIN_MESSAGE();

        [OperationContract]
        string C_NA_MESSAGE();

        [OperationContract]
        bool UseMCLogicWhileReactivatingDormantUser();

        [OperationContract]
        string C_GRP_GROUPROLE();

        [OperationContract]
        string C_SYS_GROUPROLE();

        [OperationContract]
        bool MarkMandatoryInputFieldsInLSS();

        /// <summary>
        /// A length limit typed as int with no range fixed by the contract.
        /// </summary>
        [OperationContract]
        int MaxGroupIDLength();

        [OperationContract]
        bool UsePasswordInEncryptionKey();

        [OperationContract]
        bool ForceExternalIDSameAsLoginIDInLSS();

        /// <summary>
        /// Minimum and maximum login lengths come from two separate calls, so nothing in the
        /// contract keeps the minimum at or below the maximum; a client should read both before
        /// checking a login.
        /// </summary>
        [OperationContract]
        int MinLoginLength();

        [OperationContract]
        int MaxLoginLength();

        [OperationContract]
        bool CaptureIPByLoginHostNameInLSS();

        [OperationContract]
        bool CaptureADDomainNameByLogin();

        [OperationContract]
        bool AllowUserDeletionDuringLoginSession();

        [OperationContract]
        bool EnableTestRunInLSS();

        [OperationContract]
        bool DisableUserUnAuthorisationInLSS();

        [OperationContract]
        bool AuthoriseUsingRightClick();

        [OperationContract]
        string ExportToExcelPath();

        [OperationContract]
        string EXCEL_LAUNCH_SAVE_OPTION();

        [OperationContract]
        string LSSApplicationPasswordPolicy();

        /// <summary>
        /// The maximum takes no argument, so it cannot vary by caller input, while the minimum
        /// below is asked per role and home entity. One ceiling can therefore sit above floors that
        /// differ between users.
        /// </summary>
        [OperationContract]
        int MaximumPasswordLength();

        [OperationContract]
        int MinimumPasswordLength(string UserRole, int UserHomeEntityID);

        [OperationContract]
        string LSSApplicationAccessBasedOn(int EntityID);

        [OperationContract]
        string SourceOfDepartmentDataForLSSGroups();

        [OperationContract]
        string DynamicDepartmentSelectionEnabledFor();

        [OperationContract]
        bool LSSAllowsExternalUserProfileBrowsing();

        [OperationContract]
        bool EnableSelfSyncExternalProfileInLSS();

        [OperationContract]
        bool ControlLogFileGrowth();

        /// <summary>
        /// A bare int again: no unit or bound is enforced by the contract beyond what the name
        /// states.
        /// </summary>
        [OperationContract]
        int MaximumSizeAllowedForLogFileInKiloBytes();

        [OperationContract]
        bool UseMakerCheckerForEditingUserDetails();

        /// <summary>
        /// Per-entity flag, like the other EntityID operations above.
        /// </summary>
        [OperationContract]
        bool AutoCreateRMForLoginFromLSS(int EntityID);

        [OperationContract]
        bool CaptureDepartmentOfUserInLSS(int EntityID);

        [OperationContract]
        bool EnableEditingApplicationIDInRegistration();

        [OperationContract]
        bool EnableDomainSelectionInLSSLoginScreen();

        [OperationContract]
        bool RestrictConflictingRolesOfExternalUserInLSS();

        [OperationContract]
        bool DisableHardDeleteOfUserGroupsInLSS();

        [OperationContract]
        bool DisableHardDeleteOfUsersInLSS();

        [OperationContract]
        bool EnableBulkSoftDeleteOfUsersInLSS();

        [OperationContract]
        bool UseMakerCheckerForNewUserCreation();

        [OperationContract]
        bool LSSAllowsToAuthoriseUserGroup();

        /// <summary>
        /// WCF needs operation names in a contract to be unique, so none of these methods can be
        /// overloaded unless each overload gets its own Name in OperationContract.
        /// </summary>
        [OperationContract]
        bool UseMakerCheckerForAuthUnAuthExistingUsers();
    }
}
