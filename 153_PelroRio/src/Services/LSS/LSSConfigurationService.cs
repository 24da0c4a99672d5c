/*
 * Answers LSS configuration questions. Almost every method passes straight through to the object
 * returned by BO.LSSLIB.LSS_PARAM.Instance(), calling Instance() again on each request. A few
 * settings come from elsewhere: the server name and log settings are read from
 * SVCLib.Core.Util.PELRORIO_INI_READER under the "Backend" and "Log" sections, and
 * ServerDateTimeRegion comes from the PELRORIO_ENTITY_CONFIG singleton. Status messages and role
 * lists are returned as constant strings. Some settings take an EntityID, a role or a client type
 * and are read per entity. The class holds no state of its own, so its methods can be called in
 * any order.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;

namespace PelroRio.Services.LSS
{
    /// <summary>
    /// Implements ILSSConfigurationService as a thin adapter, so callers depend on the interface
    /// rather than on the LSS_PARAM, INI reader and entity config singletons directly.
    /// </summary>
    public class LSSConfigurationService : ILSSConfigurationService
    {

        /// <summary>
        /// Empty constructor; there are no fields to set up, and every value is read from a
        /// singleton when its method is called.
        /// </summary>
        public LSSConfigurationService()
        {
        }


        #region Implementation of Interface PelroRio.Services.LSS.ILSSConfigurationService

        public string BankName()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().BankName;
        }

        public string DefaultLoginGroup()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().DefaultLoginGroup;
        }

        /// <summary>
        /// VB Conversions.ToString turns the result of LSS_PARAM's DefaultLoginID() into a string,
        /// so the interface can expose it as a string whatever type that method returns.
        /// </summary>
        public string DefaultLoginID()
        {
            return Conversions.ToString(BO.LSSLIB.LSS_PARAM.Instance().DefaultLoginID());
        }

        /// <summary>
        /// Does not consult any configuration: Conversions.ToString(true) yields "True" on every
        /// call, so a caller comparing against "true" with case-sensitive equality will not match.
        /// </summary>
        public string IsMultiEntityEnabled()
        {
            return Conversions.ToString(true);
        }

        public string LSS_GENERIC_PASSWORD_MESSAGE()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().LSS_GENERIC_PASSWORD_MESSAGE;
        }

        public string LSS_Use_Generic_Password_Message()
        {
            // The flag from LSS_PARAM is converted with Conversions.ToString, so callers receive
            // its text form instead of the raw value.
            return Conversions.ToString(BO.LSSLIB.LSS_PARAM.Instance().LSS_Use_Generic_Password_Message);
        }

        public string ServerDateTimeRegion()
        {
            // Looks up the "ServerDateTimeRegion" key in the entity configuration, passing 0L and
            // "" as the other two arguments, rather than going through LSS_PARAM like most
            // settings here.
            return (SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance()).GetConfigValue("ServerDateTimeRegion", 0L, "");
        }

       public string ServerName()
        {
            // Reads "ServerName" from the INI "Backend" section, then trims and upper-cases it, so
            // a stored value of "  app01 " is returned as "APP01". This makes comparisons against
            // the result independent of spacing and case.
            return SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Backend", "ServerName", "").Trim().ToUpper();
        }

        public bool DonotCountLoginAttemptsForAARUsers()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().DonotCountLoginAttemptsForAARUsers;
        }

        public bool UseDateRangeInLogonHours(int EntityID)
        {
            // Per-entity setting: C# reaches a property that takes an argument through its get_
            // accessor, here with the caller's EntityID.
            return BO.LSSLIB.LSS_PARAM.Instance().get_UseDateRangeInLogonHours(EntityID);
        }

        public string KeyGenerationMethod()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().KeyGenerationMethod;
        }

        public bool EnableLSSLogonHours(int EntityID)
        {
            // Per-entity, like UseDateRangeInLogonHours; each EntityID can hold its own value.
            return BO.LSSLIB.LSS_PARAM.Instance().get_EnableLSSLogonHours(EntityID);
        }

        public bool SuppressSessionCheckWhileLogin()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().SuppressSessionCheckWhileLogin;
        }

        public bool LSSImplementsGroupLevelAdministration()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration;
        }

        public bool IgnoreLicenseCheckForAdminLevelUsers()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().IgnoreLicenseCheckForAdminLevelUsers;
        }

        public int Login_Attempts()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().Login_Attempts;
        }

        public string FinIQLSSAuthenticationMethod(DataContracts.Enums.Com.PelroRioApplicationType LSSClientType)
        {
            // The authentication method is chosen per application type, so different client kinds
            // can be configured to authenticate differently.
            return BO.LSSLIB.LSS_PARAM.Instance().get_FinIQLSSAuthenticationMethod(LSSClientType);
        }

        public string DistinguishedName()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().DistinguishedName;
        }

        public bool AllowLoginLogoutAuditInLSS()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().AllowLoginLogoutAuditInLSS;
        }
        public int LoginDormantPeriodInDays()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().LoginDormantPeriodInDays;
        }
        public bool UseADSAuthentication()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().UseADSAuthentication;
        }

        public string ActiveDirectoryServiceIdPasswordFilePath()
        {
            // The value is read from the PelroRio_Value_ADServiceId setting.
            return BO.LSSLIB.LSS_PARAM.Instance().PelroRio_Value_ADServiceId;
        }

        public string PreviousKeyGenerationMethod()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().PreviousKeyGenerationMethod;
        }
        public string ActiveDirectoryServiceUserID()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().ActiveDirectoryServiceUserID;
        }

        public bool AllowApplicationAccessToAdminLevelUsers()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().AllowApplicationAccessToAdminLevelUsers;
        }

        public bool AllowEntityDefinitionAccessToEntAdm()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().AllowEntityDefinitionAccessToEntAdm;
        }

        public bool AllowEscForAARPassword()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().AllowEscForAARPassword;
        }

        public bool AllowSecurityReportGenerationForSuperAdminInLSS()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().AllowSecurityReportGenerationForSuperAdminInLSS;
        }

        public bool AllowSecurityReportGenerationForSystemAdminInLSS()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().AllowSecurityReportGenerationForSystemAdminInLSS;
        }

        public bool AllowSecurityReportGenerationForEntityAdminInLSS()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().AllowSecurityReportGenerationForEntityAdminInLSS;
        }

        public string PasswordOverrideMode()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().PasswordOverrideMode;
        }

        public string TemplateDocumentProtectionAccessLevel()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().TemplateDocumentProtectionAccessLevel;
        }

        public bool AllowEntityDefinitionAccessToSupAdm()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().AllowEntityDefinitionAccessToSupAdm;
        }

        public bool ShowLoginAttemptsInformationInLSS()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().ShowLoginAttemptsInformationInLSS;
        }

        public bool Use_LSS_Disclaimer()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().Use_LSS_Disclaimer;
        }

        public bool UseMakerCheckerForOverridingLoginStatus()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().UseMakerCheckerForOverridingLoginStatus;
        }

        public bool UseMakerCheckerForUserDeletion()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().UseMakerCheckerForUserDeletion;
        }

        public bool UseMakerCheckerInApplicationAccess()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().UseMakerCheckerInApplicationAccess;
        }

        public bool EnableLSSAutoLogout()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().EnableLSSAutoLogout;
        }

        public string MasterExePath()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().MasterExePath;
        }

        public bool EXEDateMismatchAllowed()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().EXEDateMismatchAllowed;
        }

        public bool CopyAllExecutables()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().CopyAllExecutables;
        }

        public bool LSS_Sync_Regd_Files_WAANA()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().LSS_Sync_Regd_Files_WAANA;
        }

        public string LSSFileSyncMethod()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().LSSFileSyncMethod;
        }

        public bool SyncSourceFolderFilesToClient()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().SyncSourceFolderFilesToClient;
        }

        public bool AutoCloseOnExit()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().AutoCloseOnExit;
        }

        public string ExeTypeCalledByLSS()
        {
            // Unlike most neighbours this calls a method on LSS_PARAM rather than reading a
            // property.
            return BO.LSSLIB.LSS_PARAM.Instance().ExeTypeCalledByLSS();
        }

        public int LoginTimeOutPeriodInMinutes()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().LoginTimeOutPeriodInMinutes;
        }

        public string AccessControlFlagForEntMstByLSS(string Role, int EntityID)
        {
            // Keyed on both a role and an entity; the pair selects which access-control flag
            // string is returned.
            return BO.LSSLIB.LSS_PARAM.Instance().get_AccessControlFlagForEntMstByLSS(Role, EntityID);
        }

        public bool ChkSpecialCharacterInPassword(int EntityID)
        {
            // Calls an LSS_PARAM method with the EntityID, so the special-character rule can
            // differ per entity.
            return BO.LSSLIB.LSS_PARAM.Instance().ChkSpecialCharacterInPassword(EntityID);
        }

        public DataContracts.Enums.LSS.LSSPasswordValidationPolicy PasswordValidationMethod()
        {
            // Returns the enum value unchanged, with no string conversion.
            return BO.LSSLIB.LSS_PARAM.Instance().PasswordValidationMethod;
        }

        public string PasswordChangeInformationFileName(int EntityID)
        {
            // Per-entity file name, read through the get_ accessor with the EntityID.
            return BO.LSSLIB.LSS_PARAM.Instance().get_PasswordChangeInformationFileName(EntityID);
        }

        public bool ShowPasswordChangeInformationInLSS(int EntityID)
        {
            // Reads LSS_PARAM's indexer with the EntityID rather than a named accessor; the method
            // returns whatever boolean that indexer gives for the entity.
            return BO.LSSLIB.LSS_PARAM.Instance()[EntityID];
        }

        public bool AllowAdminToForceLogoutRemoteLSSUserSession()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().AllowAdminToForceLogoutRemoteLSSUserSession;
        }

        public bool ClearPreviousSessionDetails()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().ClearPreviousSessionDetails;
        }

        public bool RestrictMultipleApplicationInstancesFromLSS()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().RestrictMultipleApplicationInstancesFromLSS;
        }

        public string LSSApplicationAccessView()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().LSSApplicationAccessView;
        }

        public string FTPFileSyncINTMAPSettings()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().FTPFileSyncINTMAPSettings;
        }

        public int LSSAdminBroadcastPortNumber()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().LSSAdminBroadcastPortNumber;
        }

        public string LogPath()
        {
            // Log settings come from the INI "Log" section with "" passed as the default argument,
            // not from LSS_PARAM.
            return SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "LogPath", "");
        }

        public string LogFileFormat()
        {
            // The INI key read is "WriteLogFileFormat", which differs from this method's name.
            return SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "WriteLogFileFormat", "");
        }

        public string LogLevel()
        {
            return SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "LogLevel", "");
        }

        public string C_DORMANCY_EXCEEDED_MESSAGE()
        {
            // Upper-cased at call time, so callers get "DORMANT PERIOD EXCEEDED", while the other
            // status messages below keep their mixed case.
            return "Dormant period exceeded".ToUpper();
        }

        public string C_MC_DORMANCY_ACTIVATION_MESSAGE()
        {
            // Fixed text for a dormant user's reactivation that has passed the maker step and
            // awaits the checker.
            return "Dormant user reactivation : Maker done and Checker pending";
        }

        public string C_MAKER_ENABLE_BY_ADMIN_MESSAGE()
        {
            return "Maker requested login status activation";
        }

        public string C_ENABLE_BY_ADMIN_MESSAGE()
        {
            return "Login status activated by ADMIN";
        }

        public string C_MAKER_DISABLE_BY_ADMIN_MESSAGE()
        {
            return "Maker requested login status deactivation";
        }

        public string C_DISABLE_BY_ADMIN_MESSAGE()
        {
            return "Login status deactivated by ADMIN";
        }

        public string C_NA_MESSAGE()
        {
            // Constant "NA" text supplied by the service instead of being written inline by
            // callers.
            return "NA";
        }

        public bool UseMCLogicWhileReactivatingDormantUser()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().UseMCLogicWhileReactivatingDormantUser;
        }

        public string C_GRP_GROUPROLE()
        {
            // Comma-separated role codes with no spaces; splitting on ',' gives two entries,
            // "GrpAdm" and "GrpAut".
            return "GrpAdm,GrpAut";
        }

        public string C_SYS_GROUPROLE()
        {
            // Same format as C_GRP_GROUPROLE; splitting on ',' gives five role codes.
            return "SysAdm,SysAut,SysReg,SupAdm,SupAut";
        }

        public bool MarkMandatoryInputFieldsInLSS()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().MarkMandatoryInputFieldsInLSS;
        }

        public int MaxGroupIDLength()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().MaxGroupIDLength;
        }

        public bool UsePasswordInEncryptionKey()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().UsePasswordInEncryptionKey;
        }

        public bool AllowUserDeletionDuringLoginSession()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().AllowUserDeletionDuringLoginSession;
        }

        public bool CaptureADDomainNameByLogin()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().CaptureADDomainNameByLogin;
        }

        public bool CaptureIPByLoginHostNameInLSS()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().CaptureIPByLoginHostNameInLSS;
        }

        public bool ForceExternalIDSameAsLoginIDInLSS()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().ForceExternalIDSameAsLoginIDInLSS;
        }

        public int MaxLoginLength()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().MaxLoginLength;
        }

        public int MinLoginLength()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().MinLoginLength;
        }

        public bool EnableTestRunInLSS()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().EnableTestRunInLSS;
        }

        public bool DisableUserUnAuthorisationInLSS()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().DisableUserUnAuthorisationInLSS;
        }

        public bool AuthoriseUsingRightClick()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().AuthoriseUsingRightClick;
        }

        public string ExportToExcelPath()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().ExportToExcelPath;
        }

        public string EXCEL_LAUNCH_SAVE_OPTION()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().EXCEL_LAUNCH_SAVE_OPTION;
        }

        public string LSSApplicationPasswordPolicy()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().LSSApplicationPasswordPolicy;
        }

        public int MaximumPasswordLength()
        {
            // Convert.ToInt32 narrows the result of MaximumPasswordLength() to int; for a numeric
            // value outside int's range Convert throws OverflowException instead of wrapping.
            return Convert.ToInt32(BO.LSSLIB.LSS_PARAM.Instance().MaximumPasswordLength());
        }

        public int MinimumPasswordLength(string UserRole, int UserHomeEntityID)
        {
            // The int entity ID is widened with Convert.ToInt64, which cannot fail, to match
            // LSS_PARAM's argument; the returned length is then narrowed back to int with
            // Convert.ToInt32.
            return Convert.ToInt32(BO.LSSLIB.LSS_PARAM.Instance().MinimumPasswordLength(UserRole, Convert.ToInt64(UserHomeEntityID)));
        }

        public string LSSApplicationAccessBasedOn(int EntityID)
        {
            // Per-entity choice of what application access is based on, read through the get_
            // accessor.
            return BO.LSSLIB.LSS_PARAM.Instance().get_LSSApplicationAccessBasedOn(EntityID);
        }

        public string DynamicDepartmentSelectionEnabledFor()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().DynamicDepartmentSelectionEnabledFor;
        }

        public string SourceOfDepartmentDataForLSSGroups()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().SourceOfDepartmentDataForLSSGroups;
        }

        public bool LSSAllowsExternalUserProfileBrowsing()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().LSSAllowsExternalUserProfileBrowsing;
        }

        public bool EnableSelfSyncExternalProfileInLSS()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().EnableSelfSyncExternalProfileInLSS;
        }

        public bool ControlLogFileGrowth()
        {
            // The key is read as written, including its trailing space. The trimmed value counts
            // as on only when it starts with an upper-case "Y": "Yes" or "Y" give true, while
            // "yes", "N" or an empty string give false.
            return SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth ", "").Trim().StartsWith("Y");
        }

        public int MaximumSizeAllowedForLogFileInKiloBytes()
        {
            // The initial 0 never reaches the caller, because TryParse always assigns its out
            // argument and the fallback below handles failure.
            int SizeFromConfigFile = 0;
            // Any text that int.TryParse rejects falls back to 1024 KB: missing, empty,
            // non-numeric such as "2MB", or beyond int's range. For example, "2048" returns 2048
            // and " 512 " returns 512, since surrounding whitespace is allowed. A negative value
            // such as "-5" parses and is returned unchanged.
            if ((!int.TryParse(SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", ""), out SizeFromConfigFile)))
            {
                SizeFromConfigFile = 1024;
            }

            return SizeFromConfigFile;
        }

        public bool UseMakerCheckerForEditingUserDetails()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().UseMakerCheckerForEditingUserDetails;
        }

        public bool AutoCreateRMForLoginFromLSS(int EntityID)
        {
            // Reads the per-entity get_AUTOSET_LOGINRMMAPPING accessor, which carries a different
            // name from this method.
            return BO.LSSLIB.LSS_PARAM.Instance().get_AUTOSET_LOGINRMMAPPING(EntityID);
        }

        public bool CaptureDepartmentOfUserInLSS(int EntityID)
        {
            // Reads the per-entity get_LSS_Capture_DeptName accessor for the given EntityID.
            return BO.LSSLIB.LSS_PARAM.Instance().get_LSS_Capture_DeptName(EntityID);
        }

        public bool EnableEditingApplicationIDInRegistration()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().EnableEditingApplicationIDInRegistration;
        }

        public bool EnableDomainSelectionInLSSLoginScreen()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().EnableDomainSelectionInLSSLoginScreen;
        }

        public bool RestrictConflictingRolesOfExternalUserInLSS()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().RestrictConflictingRolesOfExternalUserInLSS;
        }

        public bool DisableHardDeleteOfUserGroupsInLSS()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().DisableHardDeleteOfUserGroupsInLSS;
        }

        public bool DisableHardDeleteOfUsersInLSS()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().DisableHardDeleteOfUsersInLSS;
        }

        public bool EnableBulkSoftDeleteOfUsersInLSS()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().EnableBulkSoftDeleteOfUsersInLSS;
        }

        public bool UseMakerCheckerForNewUserCreation()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().UseMakerCheckerForNewUserCreation;
        }

        public bool LSSAllowsToAuthoriseUserGroup()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().LSSAllowsToAuthoriseUserGroup;
        }

        public bool UseMakerCheckerForAuthUnAuthExistingUsers()
        {
            return BO.LSSLIB.LSS_PARAM.Instance().UseMakerCheckerForAuthUnAuthExistingUsers;
        }

        #endregion
    }
}
