/*
 * Exposes LSS user-administration operations: maker proposals and checker approvals or rejections,
 * creation and removal of pending users, group authorisation, locked users, login sessions,
 * passwords, OTPs and the user agreement. Most methods create a fresh BO.LSSLIB.PELRORIO_LSS_DB
 * and hand their arguments to one of its calls. They then turn the returned DataTable, bool, ref
 * outputs or Database_Transaction_Response into DTOs, arrays or a PelroRioCommonResponse. This
 * part of the class keeps no state between calls, so the methods need no particular order. Every
 * method rethrows any exception wrapped in PelroRioServiceException, and some also pass
 * LogDestination.DISKFILE.
 */
using System;
using System.Collections.Generic;
using PelroRio.DataContracts.CVP;
using PelroRio.SVCLib.Core.Com;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Data;
using PelroRio.DataContracts.LSS;
using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.Enums.Com;
using PelroRio.DataContracts.Enums.LSS;
using PelroRio.DataContracts.Division;
using System.Runtime.CompilerServices;

namespace PelroRio.Services.LSS
{
    public partial class LSSAdministrationService : ILSSAdministrationService
    {
        /// <summary>
        /// Checker rejection of a pending proposal to change an existing user's authorisation
        /// status. It passes action code "R" with the proposal ID and timestamp. The remark gets
        /// the application mode appended in brackets, so remark "Not needed" in mode WEB is sent as
        /// "Not needed [WEB]". Any message the database call produces comes back through
        /// ResponseMessage by ref.
        /// </summary>
        public PelroRioCommonResponse RejectMakerRequestForExistingUserAuthorisationStatusModification(LSSCommonCheckerRequest Request)
        {
            try
            {
                var oResponse = new PelroRioCommonResponse() { Status = PelroRioProcessStatus.NONE, ResponseMessage = string.Empty };
                var Authentication = new BO.LSSLIB.PELRORIO_LSS_DB();
                bool Status = Authentication.PerformCheckerActionOnExistingUserAuthorisationStatusUpdate(Request.AuditInfo.AuditActionBy, Request.Remark + " [" + Request.AuditInfo.ApplicationMode + "]", Request.AuditInfo.AuditUserHomeEntityID, Request.AuditInfo.ClientIP, "R", Request.ProposalID, Request.AuditInfo.ClientMachineName, Request.ProposalTimeStamp, Conversions.ToString(Request.AuditInfo.AuditUserSessionStartedAt), Request.AuditInfo.ApplicationMode, Request.AuditInfo.ApplicationStartupPath, Request.AuditInfo.ClientOperatingSystem, ref oResponse.ResponseMessage);
                // Interaction.IIf returns the chosen enum boxed as object, so it is converted to
                // int and cast back. True gives Success and false gives Failed, so the initial
                // NONE never survives this line.
                oResponse.Status = (PelroRioProcessStatus)Conversions.ToInteger(Interaction.IIf(Status, PelroRioProcessStatus.Success, PelroRioProcessStatus.Failed));
                return oResponse;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

            finally
            {
            }
        }

        /// <summary>
        /// Lists the RM departments of one group as code/value pairs. The database call returns the
        /// table and also, through the two ref strings, the names of its code and value columns.
        /// Each row is read by those names, so no column name is fixed here. An empty table gives
        /// an empty array.
        /// </summary>
        public CVPair[] GetAllRMDepartmentsByGroup(string GroupID)
        {
            try
            {
                var Departments = new List<CVPair>();
                var store = new BO.LSSLIB.PELRORIO_LSS_DB();
                string ValueFieldName = string.Empty;
                string CodeFieldName = string.Empty;
                DataTable RMDepartments = store.GetAllRMDepartmentsByGroup(GroupID, ref ValueFieldName, ref CodeFieldName);
                // Each row becomes one CVPair in table order. Both fields pass through
                // Conversions.ToString, so numeric codes arrive as strings.
                foreach (DataRow Department in RMDepartments.Rows)
                    Departments.Add(new CVPair() { Code = Conversions.ToString(DataExtendedMethods.GetRecordValue(Department, CodeFieldName)), Value = Conversions.ToString(DataExtendedMethods.GetRecordValue(Department, ValueFieldName)) });
                return Departments.ToArray();
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

            finally
            {
            }
        }

        /// <summary>
        /// Returns the division-to-group mappings for the logged-in user's ID, group, role and home
        /// entity, mapped onto PelroRioDivisionGroupMapDTO with DataExtendedMethods.ToList.
        /// </summary>
        public PelroRioDivisionGroupMapDTO[] GetGroupDivisionInfoForAppAccess(string LoggedInUserID, string LoggedInUserGroupID, string LoggedInUserRole, int LoggedInUserHomeEntityID)
        {
            try
            {
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                return DataExtendedMethods.ToList<PelroRioDivisionGroupMapDTO>(DB.DB_GetGroupDivisionInfoForAppAccess(LoggedInUserID, LoggedInUserGroupID, LoggedInUserRole, LoggedInUserHomeEntityID)).ToArray();
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }

            finally
            {
            }
        }

        /// <summary>
        /// Records acceptance of the user agreement. UpdateFlag is fixed at true, so this method
        /// can only set the flag, never clear it. It returns the bool that
        /// UpdateUserAgreementFlagFor reports.
        /// </summary>
        public bool AcceptUserAgreement(string LoggedInUserID, string LoggedInUserGroupID, string LoggedInUserRole, int LoggedInUserHomeEntityID)
        {
            try
            {
                bool UpdateFlag = true;
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                return DB.UpdateUserAgreementFlagFor(LoggedInUserID, LoggedInUserGroupID, LoggedInUserRole, LoggedInUserHomeEntityID, UpdateFlag);
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }

            finally
            {
            }
        }

        /// <summary>
        /// Takes the same four user keys as AcceptUserAgreement and returns the database acceptance
        /// flag unchanged.
        /// </summary>
        public bool HasAcceptedUserAgreement(string LoggedInUserID, string LoggedInUserGroupID, string LoggedInUserRole, int LoggedInUserHomeEntityID)
        {
            try
            {
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                return DB.GetUserAgreementAcceptanceFlagFor(LoggedInUserID, LoggedInUserGroupID, LoggedInUserRole, LoggedInUserHomeEntityID);
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }

            finally
            {
            }
        }

        /// <summary>
        /// Asks the database layer to produce a one-time password for two-step login. It copies the
        /// OTP, its generation time and any message into a PelroRioTwoStepAuth. The method and
        /// validity period are passed through as strings without checks.
        /// </summary>
        public PelroRioTwoStepAuth senOTP_For_TwoStepAuth(string Uid, string EntityId, string LoginId, string IPAddress, string TwoFactorAuthenticationMethod, string TwoFactorOTPValidityPeriod)
        {
            var objTwoStepAuth = new PelroRioTwoStepAuth();
            try
            {
                string oneTimePassword = "";
                string Message = "";
                // Starts at DateTime.MinValue, so if the call leaves it unset the result carries
                // MinValue rather than a real time.
                DateTime OTPGeneratedAt = DateTime.MinValue;
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                DB.DB_senOTP_For_TwoStepAuth(Uid, EntityId, LoginId, IPAddress, TwoFactorAuthenticationMethod, TwoFactorOTPValidityPeriod, ref oneTimePassword, ref OTPGeneratedAt, ref Message);
                objTwoStepAuth.ErrMsg = Message;
                objTwoStepAuth.OneTimePassword = oneTimePassword;
                objTwoStepAuth.OTPGeneratedAt = OTPGeneratedAt;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

            // Reached only when the database call returned normally; on an exception the partly
            // filled object is discarded.
            return objTwoStepAuth;
        }

        /// <summary>
        /// Same column-name lookup and CVPair mapping as GetAllRMDepartmentsByGroup, filtered by
        /// entity ID. In this database call the entity ID goes last, after the two ref column
        /// names.
        /// </summary>
        public CVPair[] GetAllRMDepartments_WithEntityID(string EntityID)
        {
            try
            {
                var Departments = new List<CVPair>();
                var store = new BO.LSSLIB.PELRORIO_LSS_DB();
                string ValueFieldName = string.Empty;
                string CodeFieldName = string.Empty;
                DataTable RMDepartments = store.GetAllRMDepartments_WithEntityID(ref ValueFieldName, ref CodeFieldName, EntityID);
                foreach (DataRow Department in RMDepartments.Rows)
                    Departments.Add(new CVPair() { Code = Conversions.ToString(DataExtendedMethods.GetRecordValue(Department, CodeFieldName)), Value = Conversions.ToString(DataExtendedMethods.GetRecordValue(Department, ValueFieldName)) });
                return Departments.ToArray();
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

            finally
            {
            }
        }

        /// <summary>
        /// Checks that a user's session identifier is still live. Null or empty inputs are rejected
        /// with Failed and a message before any database work. Otherwise the database reports a
        /// PelroRioLoginSessionState, and the switch below turns only Valid into Success.
        /// </summary>
        public PelroRioCommonResponse ValidateUserSessionSecurityToken(string PelroRioUserID, string PelroRioUserSessionID)
        {
            try
            {
                var oResponse = new PelroRioCommonResponse() { Status = PelroRioProcessStatus.NONE, ResponseMessage = string.Empty };
                // ReferenceEquals is tested first, so Length is never read on a null string, and
                // Length <= 0 then only catches the empty string.
                if (ReferenceEquals(PelroRioUserID, null) || PelroRioUserID.Length <= 0)
                {
                    oResponse.Status = PelroRioProcessStatus.Failed;
                    oResponse.ResponseMessage = "User id should be a non-empty string!";
                    return oResponse;
                }

                if (ReferenceEquals(PelroRioUserSessionID, null) || PelroRioUserSessionID.Length <= 0)
                {
                    oResponse.Status = PelroRioProcessStatus.Failed;
                    oResponse.ResponseMessage = "PelroRio user session identifier should be a non-empty string!";
                    return oResponse;
                }

                // Seeded with Suspicious before the ref call; the switch reads it only after the
                // call returns true.
                var SessionState = PelroRioLoginSessionState.Suspicious;
                var Authentication = new BO.LSSLIB.PELRORIO_LSS_DB();
                // A false return from the validation call is treated as an error, not as a failed
                // session. It throws, and the catch below wraps it with LogDestination.DISKFILE.
                if (!Authentication.DB_ValidateLoginSession(PelroRioUserID, PelroRioUserSessionID, ref SessionState))
                    throw new Exception("Failed to validate login session state!");
                // Expired, Loggedout, Suspicious and Terminated each give Failed with their own
                // message. Valid gives Success with an empty message.
                switch (SessionState)
                {
                    case PelroRioLoginSessionState.Expired:
                        {
                            oResponse.Status = PelroRioProcessStatus.Failed;
                            oResponse.ResponseMessage = "Session expired!";
                            break;
                        }

                    case PelroRioLoginSessionState.Loggedout:
                        {
                            oResponse.Status = PelroRioProcessStatus.Failed;
                            oResponse.ResponseMessage = "Session logged out!";
                            break;
                        }

                    case PelroRioLoginSessionState.Suspicious:
                        {
                            oResponse.Status = PelroRioProcessStatus.Failed;
                            oResponse.ResponseMessage = "Session suspicious!";
                            break;
                        }

                    case PelroRioLoginSessionState.Terminated:
                        {
                            oResponse.Status = PelroRioProcessStatus.Failed;
                            oResponse.ResponseMessage = "Session terminated!";
                            break;
                        }

                    case PelroRioLoginSessionState.Valid:
                        {
                            oResponse.Status = PelroRioProcessStatus.Success;
                            oResponse.ResponseMessage = string.Empty;
                            break;
                        }

                    // Any gives Failed with "Unknown reason!". Any other state passes through
                    // unchanged, so the response keeps Status NONE and the empty message from its
                    // initialiser.
                    default:
                        {
                            if (SessionState == PelroRioLoginSessionState.Any)
                            {
                                oResponse.Status = PelroRioProcessStatus.Failed;
                                oResponse.ResponseMessage = "Unknown reason!";
                            }

                            break;
                        }
                }

                return oResponse;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Returns the state string from DB_ValidateLoginSessionBySecurityToken unchanged. The
        /// inputs are passed without the empty checks that ValidateUserSessionSecurityToken makes.
        /// </summary>
        public string GetUserLoginSessionStateBySecurityToken(string LoginID, string UserGroup)
        {
            try
            {
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                return DB.DB_ValidateLoginSessionBySecurityToken(LoginID, UserGroup);
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Looks up a login by login ID and e-mail and packs the four ref outputs into a
        /// PelroRioPasswordOverrideDTO. The error text goes into O_ErrMsg and the new password into
        /// I_NewPwd, along with the user ID and login entity ID. Any output the call does not set
        /// stays empty, and all policy settings are passed through as strings.
        /// </summary>
        public PelroRioPasswordOverrideDTO ValidateLoginIDExist(string LoginID, string EmailID, string IPAddress, string PasswordHistoryCount, string LSS_Password_NotificationMethod, string UsePasswordHistory, string EnableMultiEntity, string GlobalServerDateTime)
        {
            try
            {
                string ErrMsg = string.Empty;
                string NewPwd = string.Empty;
                string U_ID = string.Empty;
                string Login_Entity_Id = string.Empty;
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                DB.DB_ValidateLoginIDExist(LoginID, EmailID, IPAddress, PasswordHistoryCount, LSS_Password_NotificationMethod, UsePasswordHistory, EnableMultiEntity, GlobalServerDateTime, ref ErrMsg, ref NewPwd, ref U_ID, ref Login_Entity_Id);
                return new PelroRioPasswordOverrideDTO() { I_NewPwd = NewPwd, O_ErrMsg = ErrMsg, U_ID = U_ID, Login_Entity_Id = Login_Entity_Id };
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Passes the login to authorise, the caller's IP and the acting login ID to
        /// DB_Authorise_Locked_Login and returns its bool.
        /// </summary>
        public bool Authorise_Locked_Login(string strLoginIDToAuthorise, string strIP, string sLoginID)
        {
            try
            {
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                return DB.DB_Authorise_Locked_Login(strLoginIDToAuthorise, strIP, sLoginID);
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Searches locked users by search type and text, scoped by the caller's entity, role and
        /// ID, and maps the table onto LockedUsersDTO objects.
        /// </summary>
        public LockedUsersDTO[] Get_LockedUsers(string SearchType, string SearchText, string LoggedInUsersEntityID, string LoggedInUserRole, string LoggedInUserID)
        {
            try
            {
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                return DataExtendedMethods.ToList<LockedUsersDTO>(DB.DB_Get_LockedUsers(SearchType, SearchText, LoggedInUsersEntityID, LoggedInUserRole, LoggedInUserID)).ToArray();
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Forwards the user, group, login, entity, server date and both IP strings to the database
        /// ActiveInactive call and returns its bool.
        /// </summary>
        public bool ActiveInactive(string UserID, string GroupID, string LoginID, string EntityId, string ServerDate, string g_SS_IP, string IP)
        {
            try
            {
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                return DB.ActiveInactive(UserID, GroupID, LoginID, EntityId, ServerDate, g_SS_IP, IP);
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Fills three ref strings with the previous login, previous logout and current login times
        /// and returns them in a PelroRioLoginLogoutDetailsDTO. A time the call leaves untouched
        /// comes back as an empty string.
        /// </summary>
        public PelroRioLoginLogoutDetailsDTO Get_Users_LoginLogout_Details(string I_strLoginId)
        {
            try
            {
                string PrvLoginTime = string.Empty;
                string PrvLogoutTime = string.Empty;
                string LoginTime = string.Empty;
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                DB.DB_Get_Users_LoginLogout_Details(I_strLoginId, ref PrvLoginTime, ref PrvLogoutTime, ref LoginTime);
                return new PelroRioLoginLogoutDetailsDTO() { IO_strPrvLoginTime = PrvLoginTime, IO_strPrvLogoutTime = PrvLogoutTime, IO_strLoginTime = LoginTime };
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Maps the creation details for a login and user ID onto PelroRioCreatedDeatils objects.
        /// </summary>
        public PelroRioCreatedDeatils[] GetCreateddetails(string LoginId, string Uid)
        {
            try
            {
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                return DataExtendedMethods.ToList<PelroRioCreatedDeatils>(DB.DB_GetCreateddetails(LoginId, Uid)).ToArray();
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public PelroRioCurrentStatus GetCurrentStatus_User(string U_Id, string LoginId)
        {
            try
            {
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                var Statuses = DataExtendedMethods.ToList<PelroRioCurrentStatus>(DB.GetCurrentStatus_User(U_Id, LoginId));
                // An empty list gives a new default PelroRioCurrentStatus instead of null. If
                // several rows come back, only the first is returned.
                return Statuses.Count > 0 ? Statuses[0] : new PelroRioCurrentStatus();
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the PelroRioGroupID the database layer builds for the searched login, with the
        /// caller's entity, role and ID passed along.
        /// </summary>
        public PelroRioGroupID GetGroupID_V2(string Searched_LoginID, string LoggedInUsersEntityID, string LoggedInUserRole, string LoggedInUserID)
        {
            try
            {
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                return DB.GetGroupID_V2(Searched_LoginID, LoggedInUsersEntityID, LoggedInUserRole, LoggedInUserID);
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the database bool for the given user ID and user type, passing both strings
        /// unchanged.
        /// </summary>
        public bool checkUserEmailID(string I_StrUserID, string I_StrUserType)
        {
            try
            {
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                return DB.checkUserEmailID(I_StrUserID, I_StrUserType);
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Sets a new password for a user, generated when I_AutoGenPasswd is true and then of
        /// length I_PasswdLength. The branch depends on I_isNewLogin, and the response carries the
        /// new password and any error text.
        /// </summary>
        public PelroRioPasswordOverrideDTO Change_PasswordOverride_AutoGenerate(string I_UserId, int I_PasswordHistoryCount, string I_UsePasswordHistory, string I_EnableMultiEntity, string I_GroupID, string I_GlobalServerDateTime, string I_IPAddress, string I_isNewLogin, bool I_AutoGenPasswd, int I_PasswdLength, string I_LSS_Password_NotificationMethod, string I_Loggedin_LID, string I_ChangePass_YN)
        {
            try
            {
                var oResponse = new PelroRioPasswordOverrideDTO() { I_NewPwd = string.Empty, O_ErrMsg = string.Empty };
                string NewPwd = string.Empty;
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                // A user still in NewLogin gets its password set there; an existing user goes
                // through the override with the history rules.
                if (string.Equals(I_isNewLogin, "Y", StringComparison.OrdinalIgnoreCase) || string.Equals(I_isNewLogin, "YES", StringComparison.OrdinalIgnoreCase))
                {
                    // The returned string becomes O_ErrMsg as is. "y", "Yes" and "YES" all lead
                    // here, while null or "N" take the override branch.
                    oResponse.O_ErrMsg = DB.Change_Password_NewLogin(I_UserId, ref NewPwd, "", I_GroupID, I_GlobalServerDateTime, I_IPAddress, I_Loggedin_LID, I_AutoGenPasswd, I_PasswdLength);
                }
                else if (!DB.Change_PasswordOverride(I_UserId, ref NewPwd, "", I_PasswordHistoryCount, I_UsePasswordHistory, I_EnableMultiEntity, I_GroupID, I_GlobalServerDateTime, I_IPAddress, I_Loggedin_LID, I_AutoGenPasswd, I_PasswdLength, I_ChangePass_YN))
                {
                    // The override call reports only a bool, so a false return gets this fixed
                    // text. On success O_ErrMsg stays empty.
                    oResponse.O_ErrMsg = "Password override failed!";
                }
                // NewPwd is copied on every path, failure included, so I_NewPwd on its own does
                // not show that the change succeeded.
                oResponse.I_NewPwd = NewPwd;
                return oResponse;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Takes the same search and scoping inputs as Get_LockedUsers, but reads
        /// DB_Get_ReActiveLogins and maps the result onto PelroRioReActiveLoginsDTO objects.
        /// </summary>
        public PelroRioReActiveLoginsDTO[] Get_ReActiveLogins(string SearchType, string SearchText, string LoggedInUsersEntityID, string LoggedInUserRole, string LoggedInUserID)
        {
            try
            {
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                return DataExtendedMethods.ToList<PelroRioReActiveLoginsDTO>(DB.DB_Get_ReActiveLogins(SearchType, SearchText, LoggedInUsersEntityID, LoggedInUserRole, LoggedInUserID)).ToArray();
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Takes the same three arguments as Authorise_Locked_Login but calls
        /// DB_Update_LockRequest_YN, returning its bool.
        /// </summary>
        public bool Update_LockRequest_YN(string strLoginIDToAuthorise, string strIP, string sLoginID)
        {
            try
            {
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                return DB.DB_Update_LockRequest_YN(strLoginIDToAuthorise, strIP, sLoginID);
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Ends the login sessions of the given users in one database call. Each ID becomes an
        /// N'...' literal with its single quotes doubled, and the literals are joined with commas.
        /// Status starts as Failed and becomes Success only when DB_Update_Login_Details returns
        /// true.
        /// </summary>
        public PelroRioCommonResponse ForceCloseUserSessions(string[] UserIDs, PelroRioAuditRequest AuditRequest)
        {
            try
            {
                var oResponse = new PelroRioCommonResponse() { Status = PelroRioProcessStatus.Failed, ResponseMessage = string.Empty };
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                var QuotedIDs = new List<string>();
                // For example, IDs "u1" and "O'Neil" become N'u1' and N'O''Neil', joined as
                // N'u1',N'O''Neil'. An empty array gives an empty string, and a null entry throws
                // on Replace and is wrapped below.
                foreach (string UserID in UserIDs)
                    QuotedIDs.Add("N'" + UserID.Replace("'", "''") + "'");
                // A false return keeps Status Failed and sets the failure message.
                if (DB.DB_Update_Login_Details(string.Join(",", QuotedIDs)))
                    oResponse.Status = PelroRioProcessStatus.Success;
                else
                    oResponse.ResponseMessage = "Failed to close the user sessions!";
                return oResponse;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Fetches the registration row for an application ID and converts it with
        /// GetapplicationInfoDTOFromDataRow. A null or empty table returns null rather than
        /// throwing, and only the first row is used.
        /// </summary>
        public PelroRioApplicationInfoDTO GetRegistrationDataByApplicationID(string ApplicationID)
        {
            try
            {
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                DataTable dt = DB.DB_Get_Registration_Data_By(ApplicationID, false);
                if (dt == null || dt.Rows.Count <= 0)
                    return null;
                return GetapplicationInfoDTOFromDataRow(dt.Rows[0]);
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Removes a user that still sits in the NewLogin store. The record is loaded first because
        /// DB_Delete_Login takes the full PELRORIO_Login_Info. A missing user returns Failed with
        /// "User data not found!" and nothing is deleted.
        /// </summary>
        public PelroRioCommonResponse DeleteNewUser(PelroRioUserDeletionRequest UserDeletionRequest)
        {
            try
            {
                var oResponse = new PelroRioCommonResponse() { Status = PelroRioProcessStatus.Failed, ResponseMessage = string.Empty };
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                BO.LSSLIB.PELRORIO_Login_Info LoginInfo = BO.LSSLIB.LSSCommonDB.DB_Read_LoginData("NewLogin", UserDeletionRequest.UserIDToDelete);
                if (LoginInfo == null)
                {
                    oResponse.ResponseMessage = "User data not found!";
                    return oResponse;
                }
                var AuditInfo = UserDeletionRequest.AuditInfo;
                // Status becomes Success only on Db_Successful. Any other result keeps Failed,
                // together with whatever message the call wrote through ResponseMessage. This
                // empty string is where RejectMakerRequestForUserCreation passes its rejection
                // code.
                if (DB.DB_Delete_Login("NewLogin", LoginInfo, "", AuditInfo.ClientIP, AuditInfo.AuditActionBy, AuditInfo.AuditUserHomeEntityID, AuditInfo.AuditUserSessionStartedAt, AuditInfo.ApplicationMode, AuditInfo.ApplicationStartupPath, AuditInfo.ClientMachineName, AuditInfo.ClientOperatingSystem, string.Empty, ref oResponse.ResponseMessage) == SVCLib.Core.DB.Database_Transaction_Response.Db_Successful)
                    oResponse.Status = PelroRioProcessStatus.Success;
                return oResponse;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        public PelroRioCommonResponse RejectMakerRequestForUserCreation(PelroRioNewUserRejectionRequest NewUserRejectionRequest)
        {
            try
            {
                var oResponse = new PelroRioCommonResponse() { Status = PelroRioProcessStatus.Failed, ResponseMessage = string.Empty };
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                // Loads the pending user from NewLogin by NewUserIDToBeRejected. A missing record
                // returns Failed with "User data not found!" and nothing is removed.
                BO.LSSLIB.PELRORIO_Login_Info LoginInfo = BO.LSSLIB.LSSCommonDB.DB_Read_LoginData("NewLogin", NewUserRejectionRequest.NewUserIDToBeRejected);
                if (LoginInfo == null)
                {
                    oResponse.ResponseMessage = "User data not found!";
                    return oResponse;
                }
                var AuditInfo = NewUserRejectionRequest.AuditInfo;
                // Same removal as DeleteNewUser, audited as the checker's rejection of the request.
                if (DB.DB_Delete_Login("NewLogin", LoginInfo, "", AuditInfo.ClientIP, AuditInfo.AuditActionBy, AuditInfo.AuditUserHomeEntityID, AuditInfo.AuditUserSessionStartedAt, AuditInfo.ApplicationMode, AuditInfo.ApplicationStartupPath, AuditInfo.ClientMachineName, AuditInfo.ClientOperatingSystem, "CHKR_REJ_NEWUSR_CREATE_REQ", ref oResponse.ResponseMessage) == SVCLib.Core.DB.Database_Transaction_Response.Db_Successful)
                    oResponse.Status = PelroRioProcessStatus.Success;
                return oResponse;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Returns the export-to-Excel path the database holds for the entity ID.
        /// </summary>
        public string EXPORTTOEXCELPATH(int EntityID)
        {
            try
            {
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                return DB.DB_Read_ExportToExcelPath(EntityID);
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Inserts a new login built from the DTO by GetUserInfoBOFromDTO, passing the audit fields
        /// to DB_Insert_NewLogin. The transaction result becomes a PelroRioCommonResponse through
        /// GetFCRFromDTR.
        /// </summary>
        public PelroRioCommonResponse CreateNewUser(PelroRioUserInfoDTO NewUserInfo, PelroRioAuditRequest AuditRequest)
        {
            try
            {
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                string LicenseAlertMessage = string.Empty;
                var oResponse = CommonModules.modCommon.GetFCRFromDTR(DB.DB_Insert_NewLogin(AuditRequest.AuditActionBy, AuditRequest.AuditUserHomeEntityID, AuditRequest.AuditUserSessionStartedAt, GetUserInfoBOFromDTO(NewUserInfo), AuditRequest.ClientMachineName, AuditRequest.ClientIP, AuditRequest.ClientOperatingSystem, AuditRequest.ApplicationMode, AuditRequest.ApplicationStartupPath, ref LicenseAlertMessage));
                // Replaces any message GetFCRFromDTR set with the licence alert text, which stays
                // empty if the insert leaves it unset.
                oResponse.ResponseMessage = LicenseAlertMessage;
                return oResponse;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Hands both requests to ProcessApplicationAccessRequest and returns its response. This
        /// method only adds the wrapping of exceptions with LogDestination.DISKFILE.
        /// </summary>
        public PelroRioCommonResponse ProcessApplicationAccess(PelroRioApplicationAccessProcessingRequest Request, PelroRioAuditRequest AuditRequest)
        {
            try
            {
                return ProcessApplicationAccessRequest(Request, AuditRequest);
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Checker rejection of a user-details edit proposal. It returns only the bool from the
        /// database call, so no message reaches the caller. The remark gets the application mode in
        /// brackets, as in the other checker actions.
        /// </summary>
        public bool RejectMakerRequestForUserDetailsModification(LSSCommonCheckerRequest Request)
        {
            try
            {
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                // Same call as the approval, but with "R" to reject the proposal.
                return DB.PerformCheckerActionOnUserDetailsEdit(Request.AuditInfo.AuditActionBy, Request.Remark + " [" + Request.AuditInfo.ApplicationMode + "]", Request.AuditInfo.AuditUserHomeEntityID, Request.AuditInfo.ClientIP, "R", Request.ProposalID, Request.AuditInfo.ClientMachineName, Request.ProposalTimeStamp, Conversions.ToString(Request.AuditInfo.AuditUserSessionStartedAt), Request.AuditInfo.ApplicationMode, Request.AuditInfo.ApplicationStartupPath, Request.AuditInfo.ClientOperatingSystem);
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Unfiltered RM department list, with the same ref column-name lookup and CVPair mapping
        /// and no group or entity passed.
        /// </summary>
        public CVPair[] GetAllRMDepartments()
        {
            try
            {
                var Departments = new List<CVPair>();
                var store = new BO.LSSLIB.PELRORIO_LSS_DB();
                string ValueFieldName = string.Empty;
                string CodeFieldName = string.Empty;
                DataTable RMDepartments = store.GetAllRMDepartments(ref ValueFieldName, ref CodeFieldName);
                foreach (DataRow Department in RMDepartments.Rows)
                    Departments.Add(new CVPair() { Code = Conversions.ToString(DataExtendedMethods.GetRecordValue(Department, CodeFieldName)), Value = Conversions.ToString(DataExtendedMethods.GetRecordValue(Department, ValueFieldName)) });
                return Departments.ToArray();
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Checks whether the request's external user IDs are already mapped and returns the
        /// conflict list with the message and error code the database call reports. ErrorCode
        /// starts at 0 and the message empty, so these are returned if the call leaves them alone.
        /// </summary>
        public ExternalUserRoleConflictCheckResponse CheckExternalUserRoleConflicts(ExternalUserRoleConflictCheckRequest Request)
        {
            try
            {
                var oResponse = new ExternalUserRoleConflictCheckResponse();
                string ResponseMessage = string.Empty;
                int ErrorCode = 0;
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                oResponse.MappingConflicts = DB.IsExternalUserIDAlreadyMappped(Request, ref ResponseMessage, ref ErrorCode);
                oResponse.ResponseMessage = ResponseMessage;
                oResponse.ErrorCode = ErrorCode;
                return oResponse;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Authorises a batch of pending groups one at a time and returns one response per request,
        /// in request order, each tagged with its GroupID. A failing group does not stop the rest.
        /// An exception does: the caller then gets no responses, even though groups handled before
        /// it have already gone through Authorise_Group.
        /// </summary>
        public AuthorisePelroRioGroupResponse[] AuthorizeGroup(AuthorisePelroRioGroupRequest[] GroupAuthorisationRequest, PelroRioAuditRequest AuditInfo)
        {
            try
            {
                var Responses = new List<AuthorisePelroRioGroupResponse>();
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                foreach (AuthorisePelroRioGroupRequest Request in GroupAuthorisationRequest)
                {
                    var oResp = new AuthorisePelroRioGroupResponse() { GroupID = Request.GroupID, RequestProcessed = false, ProcessResponseMessage = string.Empty };
                    // Groups awaiting authorisation stand in the new-group table.
                    DataTable dtGroup = DB.GetGroupInfoByID("N", Request.GroupID);
                    // Zero rows and more than one row are both reported as not found, so a group
                    // is authorised only when its ID matches exactly one row.
                    if (dtGroup == null || dtGroup.Rows.Count != 1)
                    {
                        oResp.ProcessResponseMessage = "Group data not found!";
                        Responses.Add(oResp);
                        continue;
                    }
                    // Converts the row's current values, the same conversion
                    // GetFilteredBrandNewGroupsForChecker uses. The DTO is then passed by ref to
                    // Authorise_Group.
                    PelroRioGroupInfoDTO GroupDTO = DB.GetGroupInfoDTOFromRow(dtGroup.Rows[0], DataRowVersion.Current);
                    string LicenseAlertMessage = string.Empty;
                    string ResponseMessage = string.Empty;
                    // RequestProcessed is true only for Db_Successful.
                    oResp.RequestProcessed = DB.Authorise_Group(ref GroupDTO, AuditInfo.ClientIP, AuditInfo.AuditActionBy, AuditInfo.AuditUserHomeEntityID, AuditInfo.AuditUserSessionStartedAt, AuditInfo.ApplicationMode, AuditInfo.ApplicationStartupPath, AuditInfo.ClientMachineName, AuditInfo.ClientOperatingSystem, string.Empty, ref LicenseAlertMessage, ref ResponseMessage) == SVCLib.Core.DB.Database_Transaction_Response.Db_Successful;
                    // For example, ResponseMessage "Done" and an empty licence alert give "Done",
                    // and two empty strings give an empty message after Trim.
                    oResp.ProcessResponseMessage = (ResponseMessage + " " + LicenseAlertMessage).Trim();
                    Responses.Add(oResp);
                }
                return Responses.ToArray();
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Unlike AuthorizeGroup, the whole batch and the audit data go to the database layer in
        /// one call, and its list is returned as an array.
        /// </summary>
        public AuthorisePelroRioGroupResponse[] UnAuthorizeGroup(AuthorisePelroRioGroupRequest[] GroupAuthorisationRequest, PelroRioAuditRequest AuditInfo)
        {
            try
            {
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                return DB.UnAuthorizeGroup(GroupAuthorisationRequest, AuditInfo).ToArray();
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Returns pending user-details edit proposals that match the search field and text, scoped
        /// by the session user's ID and role, mapped onto UserDetailsEditMakerRequest.
        /// </summary>
        public UserDetailsEditMakerRequest[] GetFilteredPendingMakerRequestsForEditedUserDetails(MakerProposalRetrievalRequest Request)
        {
            try
            {
                DataTable Dt = null;
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                // A failed query returns an empty array, as the unfiltered list does.
                if (DB.GetUserDetailsUpdateProposals(ref Dt, Request.SessionUserID, Request.SessionUserRole, Request.SearchIn, Request.SearchFor) == SVCLib.Core.DB.Database_Transaction_Response.Db_Successful)
                    return DataExtendedMethods.ToList<UserDetailsEditMakerRequest>(Dt).ToArray();
                return new UserDetailsEditMakerRequest[0];
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Login-status change proposals: the table is filled through the ref argument and mapped
        /// only when the call reports Db_Successful, otherwise an empty array comes back.
        /// </summary>
        public UserStatusModificationMakerRequest[] GetFilteredPendingMakerRequestsForLoginStatusModification(MakerProposalRetrievalRequest Request)
        {
            try
            {
                DataTable Dt = null;
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                if (DB.GetLoginStatusUpdateProposals(ref Dt, Request.SessionUserID, Request.SessionUserRole, Request.SearchIn, Request.SearchFor) == SVCLib.Core.DB.Database_Transaction_Response.Db_Successful)
                    return DataExtendedMethods.ToList<UserStatusModificationMakerRequest>(Dt).ToArray();
                return new UserStatusModificationMakerRequest[0];
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// User-deletion proposals, returned as UserDeletionMakerRequest objects, or as an empty
        /// array when the query does not succeed.
        /// </summary>
        public UserDeletionMakerRequest[] GetFilteredPendingMakerRequestsForUserDeletion(MakerProposalRetrievalRequest Request)
        {
            try
            {
                DataTable Dt = null;
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                if (DB.GetLoginDeletionProposals(ref Dt, Request.SessionUserID, Request.SessionUserRole, Request.SearchIn, Request.SearchFor) == SVCLib.Core.DB.Database_Transaction_Response.Db_Successful)
                    return DataExtendedMethods.ToList<UserDeletionMakerRequest>(Dt).ToArray();
                return new UserDeletionMakerRequest[0];
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Authorisation-status change proposals, mapped onto
        /// UserAuthorisationStatusChangeMakerProposals under the same success check.
        /// </summary>
        public UserAuthorisationStatusChangeMakerProposals[] GetFilteredPendingMakerRequestsForUserActiveStatusChange(MakerProposalRetrievalRequest Request)
        {
            try
            {
                DataTable Dt = null;
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                if (DB.GetUserAuthorisationStatusUpdateProposals(ref Dt, Request.SessionUserID, Request.SessionUserRole, Request.SearchIn, Request.SearchFor) == SVCLib.Core.DB.Database_Transaction_Response.Db_Successful)
                    return DataExtendedMethods.ToList<UserAuthorisationStatusChangeMakerProposals>(Dt).ToArray();
                return new UserAuthorisationStatusChangeMakerProposals[0];
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Lists groups awaiting checker action, filtered by the given field and text and scoped by
        /// the session user. Each row goes through GetGroupInfoDTOFromRow with current values, in
        /// table order.
        /// </summary>
        public PelroRioGroupInfoDTO[] GetFilteredBrandNewGroupsForChecker(string SessionUserID, string SessionUserRole, int SessionUserHomeEntityID, FilterOn SearchInField, string SearchFor)
        {
            try
            {
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                var Groups = new List<PelroRioGroupInfoDTO>();
                foreach (DataRow Group in DB.GetFilteredBrandNewGroupsForChecker(SessionUserID, SessionUserRole, SessionUserHomeEntityID, SearchInField, SearchFor).Rows)
                    Groups.Add(DB.GetGroupInfoDTOFromRow(Group, DataRowVersion.Current));
                return Groups.ToArray();
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Lists users awaiting checker action, filtered by the MakerProposalRetrievalRequest
        /// fields and mapped onto PelroRioUserInfoDTO objects.
        /// </summary>
        public PelroRioUserInfoDTO[] GetFilteredBrandNewUsersForChecker(MakerProposalRetrievalRequest Request)
        {
            try
            {
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                return DataExtendedMethods.ToList<PelroRioUserInfoDTO>(DB.GetFilteredBrandNewUsersForChecker(Request.SessionUserID, Request.SessionUserRole, Request.SearchIn, Request.SearchFor)).ToArray();
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Raises a maker proposal to change one existing user's active status. The record is read
        /// from the Login store, not NewLogin, so a user still pending creation is reported as not
        /// found.
        /// </summary>
        public PelroRioCommonResponse CreateProposalToOverrideAuthorisationStatusOfSelectedUser(UserAuthorisationStatusChangeRequest Request)
        {
            try
            {
                var oResponse = new PelroRioCommonResponse() { Status = PelroRioProcessStatus.Failed, ResponseMessage = string.Empty };
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                BO.LSSLIB.PELRORIO_Login_Info LoginInfo = BO.LSSLIB.LSSCommonDB.DB_Read_LoginData("Login", Request.UserID);
                if (LoginInfo == null)
                {
                    oResponse.ResponseMessage = "User data not found!";
                    return oResponse;
                }
                // Only p_Active is changed; every other field goes into the proposal as read.
                LoginInfo.p_Active = Request.ProposedActiveStatus;
                // Success only on Db_Successful; the database call may put its reason into
                // ResponseMessage by ref.
                if (DB.Make_Proposal_For_Modifying_AuthorisationStatus_OfUser(LoginInfo, Request.MakerRequestIP, Request.MakerUserID, Request.MakerGroupID, ref oResponse.ResponseMessage) == SVCLib.Core.DB.Database_Transaction_Response.Db_Successful)
                    oResponse.Status = PelroRioProcessStatus.Success;
                return oResponse;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Raises one proposal covering every user in a group, passing the group ID, proposed
        /// status, reason and maker details in a single call. No user record is read here.
        /// </summary>
        public PelroRioCommonResponse CreateProposalToOverrideAuthorisationStatusOfAllUsersInSelectedGroup(GroupAuthorisationStatusChangeRequest Request)
        {
            try
            {
                var oResponse = new PelroRioCommonResponse() { Status = PelroRioProcessStatus.Failed, ResponseMessage = string.Empty };
                var DB = new BO.LSSLIB.PELRORIO_LSS_DB();
                if (DB.Make_Proposal_For_Modifying_AuthorisationStatus_OfAllUsersInAGroup(Request.GroupID, Request.ProposedActiveStatus, Request.MakerReason, Request.MakerUserID, Request.MakerGroupID, Request.MakerRequestIP, ref oResponse.ResponseMessage) == SVCLib.Core.DB.Database_Transaction_Response.Db_Successful)
                    oResponse.Status = PelroRioProcessStatus.Success;
                return oResponse;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Approval counterpart of
        /// RejectMakerRequestForExistingUserAuthorisationStatusModification, with the same
        /// arguments except action code "A". The bool-to-status conversion is the same as well.
        /// </summary>
        public PelroRioCommonResponse ApproveMakerRequestForExistingUserAuthorisationStatusModification(LSSCommonCheckerRequest Request)
        {
            try
            {
                var oResponse = new PelroRioCommonResponse() { Status = PelroRioProcessStatus.NONE, ResponseMessage = string.Empty };
                var Authentication = new BO.LSSLIB.PELRORIO_LSS_DB();
                bool Status = Authentication.PerformCheckerActionOnExistingUserAuthorisationStatusUpdate(Request.AuditInfo.AuditActionBy, Request.Remark + " [" + Request.AuditInfo.ApplicationMode + "]", Request.AuditInfo.AuditUserHomeEntityID, Request.AuditInfo.ClientIP, "A", Request.ProposalID, Request.AuditInfo.ClientMachineName, Request.ProposalTimeStamp, Conversions.ToString(Request.AuditInfo.AuditUserSessionStartedAt), Request.AuditInfo.ApplicationMode, Request.AuditInfo.ApplicationStartupPath, Request.AuditInfo.ClientOperatingSystem, ref oResponse.ResponseMessage);
                oResponse.Status = (PelroRioProcessStatus)Conversions.ToInteger(Interaction.IIf(Status, PelroRioProcessStatus.Success, PelroRioProcessStatus.Failed));
                return oResponse;
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
    }
}
