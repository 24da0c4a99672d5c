/*
 * Runs the shared steps that follow an authentication attempt: it turns a raw authentication
 * result into the final logon response, checks pre-login rules, and performs logout.
 * ProcessAuthenticationResult dispatches on the result status to the On* handlers.
 * OnValidUserLogin then applies account-state, role, password-expiry and dormancy rules before
 * writing the login audit and session row. Every outcome is built by AUTHResponse, and most are
 * first written as a login-violation action by RecordLoginResponse. Subclasses supply
 * PerformAuthentication and HandlePasswordManagement and call the guard methods (logon hours,
 * already logged in, session availability, attempt count), which report a refusal through a ref
 * response. PerformLogout writes the logout row and audit inside one database transaction.
 */
using PelroRio.BO.LSSLIB;
using PelroRio.DataContracts.Enums.LSS;
using PelroRio.DataContracts.LSS;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Timezone;
using PelroRio.SVCLib.INTMap;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Security.Cryptography;

namespace PelroRio.BO.LSS
{
    /// <summary>
    /// Abstract base for the login providers; the interface members are implemented explicitly and
    /// forward to the virtual members below, so overrides in subclasses take effect when callers go
    /// through IFinIQIDManagement.
    /// </summary>
    internal abstract class PelroRio_AUTH_BASE : IFinIQIDManagement
    {
        protected string PreviousUserName;
        /// <summary>
        /// Failed-attempt counter compared against LSS_PARAM.Login_Attempts by IsLoginAttemptsOver;
        /// within this class it is only ever reset, to zero, on a successful authentication.
        /// </summary>
        protected int LoginAttemptedCount;
        /// <summary>
        /// Violation record that RecordLoginResponse(string) stamps with an action text and
        /// inserts; while it is null, recording is silently skipped.
        /// </summary>
        protected PELRORIO_Login_Violation p_udtLogin_Violation;
        /// <summary>
        /// Security helper used for the license session checks; in this class it is only created,
        /// lazily, by GetSessionCount, so IsSessionAvailable depends on it having been assigned
        /// before it runs.
        /// </summary>
        protected PelroRio_Security p_oLSSSecurity;
        /// <summary>
        /// Copied into the UIResponse of every response that AUTHResponse builds, so a subclass
        /// that sets it affects every outcome it returns.
        /// </summary>
        protected bool IDManagementUsingExternalID = false;
        /// <summary>
        /// When false, OnValidUserLogin skips the password-expiry, first-login and
        /// expiry-notification checks entirely, and PasswordExpired stays false.
        /// </summary>
        protected abstract bool HandlePasswordManagement { get; }
        /// <summary>
        /// Handles a credential check that has already succeeded. It still rejects the login based
        /// on stored account state, in this order: missing login data, disabled login, inactive
        /// user, and an unsupported group role. After those come password expiry, then dormancy.
        /// Only if all of them pass does it write the audit and session row and return
        /// LoginSucceeded together with the session token.
        /// </summary>
        protected virtual PelroRioLogonResponse OnValidUserLogin(PelroRioLogonRequest oAReq, PelroRioLogonResponse oAResp)
        {
            PelroRioLogonResponse functionReturnValue = default(PelroRioLogonResponse);
            try
            {
                // The credentials were accepted, so the failed-attempt count starts over even when
                // a later check in this method refuses the login.
                this.LoginAttemptedCount = 0;
                bool PasswordExpired = false;
                int DateDiff = 0;

                PELRORIO_Login_Info _InputUserAuthInfo = LSSCommonDB.DB_Read_LoginData("Login", oAResp.LoginUserInfo.PelroRioUserID);
                PELRORIO_LSS_DB OOS = new PELRORIO_LSS_DB();
                if (_InputUserAuthInfo is null)
                {
                    this.RecordLoginResponse(PelroRioAuthenticationStatus.UnknownError);
                    functionReturnValue = this.AUTHResponse(oAResp.LoginUserInfo.PelroRioUserID, PelroRioAuthenticationStatus.UnknownError, "Failed to retrieve information of user " + oAResp.LoginUserInfo.PelroRioUserID, false, false, oAResp.LoginUserInfo, oAReq);
                }
                else if (_InputUserAuthInfo.Is_LoginDisabled())
                {
                    this.RecordLoginResponse(PelroRioAuthenticationStatus.LoginDisabled);
                    // The status reason is appended on a new line only when it is non-empty,
                    // because CompareString with "" returns greater than zero only for a non-empty
                    // string.
                    functionReturnValue = this.AUTHResponse(oAResp.LoginUserInfo.PelroRioUserID, PelroRioAuthenticationStatus.LoginDisabled, "[" + oAResp.LoginUserInfo.PelroRioUserID + "] user's login status is deactivated. Please contact your administrator!" + (Interaction.IIf(Operators.CompareString(_InputUserAuthInfo.p_L_Status_Reason, "", false) > 0, "\r\n" + _InputUserAuthInfo.p_L_Status_Reason, "")), false, PasswordExpired, oAResp.LoginUserInfo, oAReq);
                }
                else if (_InputUserAuthInfo.p_Active == false)
                {
                    this.RecordLoginResponse(PelroRioAuthenticationStatus.InactiveUser);
                    functionReturnValue = this.AUTHResponse(oAResp.LoginUserInfo.PelroRioUserID, PelroRioAuthenticationStatus.InactiveUser, "[" + oAResp.LoginUserInfo.PelroRioUserID + "] user's authorization status is revoked. Please contact your authorizer!", false, PasswordExpired, oAResp.LoginUserInfo, oAReq);
                }
                else if (modLSSCommon.CheckExistsInCSV("GrpAdm,GrpAut", oAResp.LoginUserInfo.PelroRioUserRole) && !PelroRio.BO.LSSLIB.LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                {
                    this.RecordLoginResponse(PelroRioAuthenticationStatus.InvalidGroupID);
                    functionReturnValue = this.AUTHResponse(oAResp.LoginUserInfo.PelroRioUserID, PelroRioAuthenticationStatus.InvalidGroupID, "Users with [GrpAdm,GrpAut] roles are not supported to login interactively. Please contact your administrator!", false, PasswordExpired, oAResp.LoginUserInfo, oAReq);
                }

                else
                {
                    string sPasswordChangeMessage = "";
                    bool bHandlePasswordExpiry = false;
                    if (HandlePasswordManagement)
                    {
                        // An expired password and a first-time login both lead to the
                        // password-change screen through PasswordExpired. The else means the
                        // first-login check runs only when the password has not expired.
                        if (_InputUserAuthInfo.Is_Password_Expired())
                        {
                            PasswordExpired = true;
                        }
                        else if (_InputUserAuthInfo.Is_FirstTime_Login())
                        {
                            PasswordExpired = true;
                        }
                        // When an expiry notification is due but bHandlePasswordExpiry comes back
                        // false, the method returns PasswordExpired at once. It skips the dormancy
                        // check, the audit and RecordLoginResponse, and it forces
                        // ShowPasswordChangeScreen to true.
                        if (_InputUserAuthInfo.NotifyPasswordExpiry(ref sPasswordChangeMessage, ref bHandlePasswordExpiry))
                        {
                            if (!bHandlePasswordExpiry)
                            {
                                functionReturnValue = this.AUTHResponse(oAResp.LoginUserInfo.PelroRioUserID, PelroRioAuthenticationStatus.PasswordExpired, "Password of the user " + oAResp.LoginUserInfo.PelroRioUserID + " expired. Please change the password!", false, true, oAResp.LoginUserInfo, oAReq, false, string.Empty, string.Empty, _InputUserAuthInfo.p_MFARequired);
                                return functionReturnValue;
                            }
                        }
                    }
                    // LoginDormantPeriodExceeded also fills DateDiff with the number of idle days,
                    // and that number is used in the status-change reason text below.
                    if (LoginDormantPeriodExceeded(ref _InputUserAuthInfo, ref DateDiff))
                    {
                        this.RecordLoginResponse(PelroRioAuthenticationStatus.LoginDormantPeriodExceeded);
                        string currLStat = _InputUserAuthInfo.p_L_Status;
                        // The in-memory status is set to "D" before OverrideLoginStatus, so the
                        // old value captured in currLStat and the new value "D" are both passed
                        // into the status override.
                        _InputUserAuthInfo.p_L_Status = "D";
                        PELRORIO_LoginStatus_DB OLStatusDB = new PELRORIO_LoginStatus_DB();
                        // The entity id is cast unchecked, so a value outside the int range wraps
                        // instead of throwing; the reason text records the idle days, for example
                        // "Not logged in for last 20 days".
                        bool OLSDBStatus = OLStatusDB.OverrideLoginStatus(_InputUserAuthInfo.p_L_Id, _InputUserAuthInfo.p_U_Id, currLStat, _InputUserAuthInfo.p_L_Status, (("Dormant period exceeded. Not logged in for last " + Conversions.ToString(DateDiff)) + " days"), _InputUserAuthInfo.p_L_Id, unchecked((int)_InputUserAuthInfo.p_EnityID), oAReq.LSSClientMachineName, oAReq.LSSClientMachineIP, oAReq.ClientMachineOSName, oAResp.ResponseDateTime, Convert.ToString(oAReq.LSSApplicationType), oAReq.LSSApplicationStartupPath);
                        bool DBUpdateStatus = false;
                        // The follow-up update depends on the status before the change. For "N"
                        // the change-password date is updated; for "E" the deactivated-at field in
                        // the login misc data is set. For any other status DBUpdateStatus stays
                        // false, and the retry message is returned.
                        if (Operators.CompareString(currLStat.Trim().ToUpper(), "N", false) == 0)
                        {
                            DBUpdateStatus = (OOS.DB_Update_ChangePassword_Date(_InputUserAuthInfo.p_L_Id, oAResp.LoginUserInfo, oAReq.LSSClientMachineName, oAReq.LSSClientMachineIP, oAReq.ClientMachineOSName, oAResp.ResponseDateTime, oAReq.LSSApplicationType.ToString(), oAReq.LSSApplicationStartupPath) == Database_Transaction_Response.Db_Successful);
                        }
                        else if (Operators.CompareString(currLStat.Trim().ToUpper(), "E", false) == 0)
                        {
                            DBUpdateStatus = (OOS.DB_Update_LoginStatus_DeactivatedAt_In_LoginMisc(_InputUserAuthInfo.p_L_Id, _InputUserAuthInfo.p_L_Id) == Database_Transaction_Response.Db_Successful);
                        }
                        if (DBUpdateStatus)
                        {
                            functionReturnValue = this.AUTHResponse(oAResp.LoginUserInfo.PelroRioUserID, PelroRioAuthenticationStatus.LoginDormantPeriodExceeded, "Your a/c has been disabled due to inactivity.\r\nPlease contact your administrator.", false, PasswordExpired, oAResp.LoginUserInfo, oAReq, bHandlePasswordExpiry, sPasswordChangeMessage, "", _InputUserAuthInfo.p_MFARequired);
                        }
                        else
                        {
                            functionReturnValue = this.AUTHResponse(oAResp.LoginUserInfo.PelroRioUserID, PelroRioAuthenticationStatus.LoginDormantPeriodExceeded, "Dormant period limit exceeded and user status deactivation attempt failed. Please try again.", false, PasswordExpired, oAResp.LoginUserInfo, oAReq, bHandlePasswordExpiry, sPasswordChangeMessage, "", _InputUserAuthInfo.p_MFARequired);
                        }
                    }
                    else
                    {
                        // The login audit is written before the session row, so it is recorded
                        // even if DB_InsertUpdate_LoginDetails below fails.
                        if (PelroRio.BO.LSSLIB.LSS_PARAM.Instance().AllowLoginLogoutAuditInLSS)
                            OOS.AddLoginAudit(Core_Date.PelroRioDateTime(oAResp.ResponseDateTime), oAReq.LSSClientMachineName, oAReq.LSSClientMachineIP, oAResp.LoginUserInfo.PelroRioUserID, oAResp.LoginUserInfo.HomeEntityID, oAReq.ClientMachineOSName, oAReq.LSSApplicationStartupPath, null);
                        string RetMsg = string.Empty;
                        // The "I" mode inserts the login session. The login counts as successful
                        // only when the call succeeds and RetMsg comes back non-empty, because
                        // RetMsg is then returned as the response's SessionToken.
                        if (OOS.DB_InsertUpdate_LoginDetails(oAResp.LoginUserInfo.PelroRioUserID, oAResp.LoginUserInfo.PelroRioGroupID, "I", oAReq.LSSClientMachineIP, oAReq.LSSClientPortNumber, Convert.ToString(oAReq.LSSApplicationType), ref RetMsg, null) == Database_Transaction_Response.Db_Successful & Operators.CompareString(RetMsg, "", false) > 0)
                        {
                            modLSSCommon.WriteLoginStatistics("User " + oAResp.LoginUserInfo.PelroRioGroupID + "." + oAResp.LoginUserInfo.PelroRioUserID + " Login on " + Core_Date.PelroRioCurrentDateTime() + " From Host " + oAReq.LSSClientMachineName + " and IP Address " + oAReq.LSSClientMachineIP + " and LSS client used is " + Convert.ToString(oAReq.LSSApplicationType), oAResp.LoginUserInfo.PelroRioUserID, true);
                            this.RecordLoginResponse(PelroRioAuthenticationStatus.LoginSucceeded);
                            functionReturnValue = this.AUTHResponse(oAResp.LoginUserInfo.PelroRioUserID, PelroRioAuthenticationStatus.LoginSucceeded, "Login succeeded!", false, PasswordExpired, oAResp.LoginUserInfo, oAReq, bHandlePasswordExpiry, sPasswordChangeMessage, RetMsg, _InputUserAuthInfo.p_MFARequired);
                        }
                        else
                        {
                            this.RecordLoginResponse(PelroRioAuthenticationStatus.UnknownError);
                            functionReturnValue = this.AUTHResponse(oAResp.LoginUserInfo.PelroRioUserID, PelroRioAuthenticationStatus.UnknownError, "Failed to create session id for the login user!", false, false, oAResp.LoginUserInfo, oAReq);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Refuses a login whose group was not found. When the generic-message flag is set, the
        /// configured generic text hides whether the group exists; otherwise the group id is named.
        /// </summary>
        protected virtual PelroRioLogonResponse OnInvalidGroupID(PelroRioLogonRequest oAReq, PelroRioLogonResponse oAResp)
        {
            PelroRioLogonResponse functionReturnValue = default(PelroRioLogonResponse);
            try
            {
                this.RecordLoginResponse(PelroRioAuthenticationStatus.InvalidGroupID);
                string sErrMsg;
                if (PelroRio.BO.LSSLIB.LSS_PARAM.Instance().LSS_Use_Generic_Password_Message)
                {
                    sErrMsg = PelroRio.BO.LSSLIB.LSS_PARAM.Instance().LSS_GENERIC_PASSWORD_MESSAGE;
                }
                else
                {
                    sErrMsg = "Group " + oAResp.LoginUserInfo.PelroRioGroupID + " does not exist";
                }

                functionReturnValue = this.AUTHResponse(oAReq.InputUserID, PelroRioAuthenticationStatus.InvalidGroupID, sErrMsg, false, false, oAResp.LoginUserInfo, oAReq);
            }
            catch (Exception ex)
            {
                throw;
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Refuses an unknown login id, using the same generic-message switch as the other failure
        /// handlers so that the reply can avoid confirming whether the user exists.
        /// </summary>
        protected virtual PelroRioLogonResponse OnInvalidLoginID(PelroRioLogonRequest oAReq, PelroRioLogonResponse oAResp)
        {
            PelroRioLogonResponse functionReturnValue = default(PelroRioLogonResponse);
            try
            {
                this.RecordLoginResponse(PelroRioAuthenticationStatus.InvalidLoginID);
                string sErrMsg;
                if (PelroRio.BO.LSSLIB.LSS_PARAM.Instance().LSS_Use_Generic_Password_Message)
                {
                    sErrMsg = PelroRio.BO.LSSLIB.LSS_PARAM.Instance().LSS_GENERIC_PASSWORD_MESSAGE;
                }
                else
                {
                    sErrMsg = "User " + oAReq.InputUserID + " does not exist!";
                }
                functionReturnValue = this.AUTHResponse(oAReq.InputUserID, PelroRioAuthenticationStatus.InvalidLoginID, sErrMsg, false, false, oAResp.LoginUserInfo, oAReq);
            }
            catch (Exception ex)
            {
                throw;
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Refuses a wrong password with either the configured generic message or a fixed text; the
        /// attempt counter itself is not changed here.
        /// </summary>
        protected virtual PelroRioLogonResponse OnInvalidPassword(PelroRioLogonRequest oAReq, PelroRioLogonResponse oAResp)
        {
            PelroRioLogonResponse functionReturnValue = default(PelroRioLogonResponse);
            try
            {
                this.RecordLoginResponse(PelroRioAuthenticationStatus.InvalidPassword);
                string sErrMsg;
                if (PelroRio.BO.LSSLIB.LSS_PARAM.Instance().LSS_Use_Generic_Password_Message)
                {
                    sErrMsg = PelroRio.BO.LSSLIB.LSS_PARAM.Instance().LSS_GENERIC_PASSWORD_MESSAGE;
                }
                else
                {
                    sErrMsg = "User login fails due to wrong password ";
                }

                functionReturnValue = this.AUTHResponse(oAReq.InputUserID, PelroRioAuthenticationStatus.InvalidPassword, sErrMsg, false, false, oAResp.LoginUserInfo, oAReq);
            }
            catch (Exception ex)
            {
                throw;
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Records and returns UnAuthorisedLogin with a fixed message; unlike the handlers above it
        /// offers no generic-message option.
        /// </summary>
        protected virtual PelroRioLogonResponse OnUnAuthorisedLogin(PelroRioLogonRequest oAReq, PelroRioLogonResponse oAResp)
        {
            try
            {
                this.RecordLoginResponse(PelroRioAuthenticationStatus.UnAuthorisedLogin);
                return this.AUTHResponse(oAReq.InputUserID, PelroRioAuthenticationStatus.UnAuthorisedLogin, "User not Authorized", false, false, oAResp.LoginUserInfo, oAReq);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Builds every response that this class returns. The active session count is looked up
        /// only when a profile is supplied, and is 0 otherwise. ResponseDateTime is the local
        /// DateAndTime.Now. The UI flags, the session token and the requesting client's IP and name
        /// are copied in. The optional parameters default to no expiry notice, an empty token and
        /// no MFA.
        /// </summary>
        protected PelroRioLogonResponse AUTHResponse(string InputUserID, PelroRioAuthenticationStatus Status, string StatusMessage, bool AppAccessByGroupID, bool ShowPasswordChangeScreen, PelroRioUserProfile UserProfile, PelroRioLogonRequest AuthRequest, bool NotifyPasswordExpirationToUser = false, string PasswordExpiryNotficationMessage = "", string SessionToken = "", bool MFARequired = false)
        {
            int iSessionCount;
            if (UserProfile is null)
            {
                iSessionCount = 0;
            }
            else
            {
                // GetSessionCount creates p_oLSSSecurity from this HomeEntityID on first use only,
                // so later calls reuse the helper built for the first entity.
                iSessionCount = this.GetSessionCount(UserProfile.HomeEntityID);
            }

            var oReturnValue = new PelroRioLogonResponse() { ResponseDateTime = DateAndTime.Now, Status = Status, StatusMessage = StatusMessage,
                UIResponse = new PelroRioLoginUIResponse() { AppAccessByGroupID = AppAccessByGroupID, ShowPasswordChangeScreen = ShowPasswordChangeScreen, DisplaySessionCount = DisplaySessionCount(), DisplayLoginDetails = DisplayLoginDetails(), CurrentActiveSessionCount = iSessionCount, NotifyPasswordExpirationToUser = NotifyPasswordExpirationToUser, PasswordExpiryNotficationMessage = PasswordExpiryNotficationMessage, IDManagementUsingExternalID = this.IDManagementUsingExternalID, NeedMultiFactorAuthentication = MFARequired },
                LoginUserInfo = UserProfile, RequestedClientMachineIP = AuthRequest.LSSClientMachineIP, RequestedClientMachineName = AuthRequest.LSSClientMachineName, SessionToken = SessionToken };
            return oReturnValue;

        }
        /// <summary>
        /// Decides whether a license session can be taken for the user. A non-application role
        /// bypasses the check when IgnoreLicenseCheckForAdminLevelUsers is set; the role is only
        /// looked up when multi-entity mode is enabled, and is "" otherwise. One specific BankName
        /// value also always passes. Every other case defers to p_oLSSSecurity.
        /// </summary>
        protected bool IsSessionAvailable(string UserName)
        {
            bool functionReturnValue;
            string Role;

            if (PelroRio_LoginHandler.IsMultiEntityEnabled())
            {
                PelroRio_Login_Entity_Manager LEMGR = new PelroRio_Login_Entity_Manager(UserName);

                Role = LEMGR.Role;
            }
            else
            {
                Role = "";
            }

            if (modLSSCommon.Has_Non_ApplicationRole(Role) && (LSS_PARAM.Instance().IgnoreLicenseCheckForAdminLevelUsers))
            {
                return true;
            }

            if (Operators.CompareString(LSS_PARAM.Instance().BankName, "MIDENO", false) != 0)
            {
                functionReturnValue = p_oLSSSecurity.IsSessionAvailable();
            }
            else
            {
                functionReturnValue = true;
            }
            return functionReturnValue;
        }
        /// <summary>
        /// True only when the count is strictly above the limit, so with Login_Attempts = 3 a count
        /// of 3 still passes and a count of 4 fails.
        /// </summary>
        protected virtual bool IsLoginAttemptsOver()
        {
            return this.LoginAttemptedCount > LSS_PARAM.Instance().Login_Attempts;
        }
        /// <summary>
        /// Reports whether the user has been idle longer than the allowed number of days, and
        /// returns the idle day count through intDateDiff. For status "N" the count runs from the
        /// decrypted password-change date. For status "E" the check runs only if the entity flag
        /// EnableDormancyCheckInLSSForExistingUsers is on. Any other status returns false.
        /// </summary>
        protected virtual bool LoginDormantPeriodExceeded(ref PELRORIO_Login_Info p_udtLoginInfo, ref int intDateDiff)
        {
            bool functionReturnValue = default;
            try
            {
                // Val reads the leading number of the setting, so "30" gives 30, while an empty or
                // non-numeric setting gives 0. Any result of 0 or less falls back to 15 days.
                int intAllowedDays = checked((int)Math.Round(Conversion.Val(LSS_PARAM.Instance().LoginDormantPeriodInDays)));
                if (intAllowedDays <= 0)
                {
                    intAllowedDays = 15;
                }

                string _LPCDate = Core_String.RemoveEscapeCharacter(new PELRORIO_ENCRYPT_DECRYPT().Decrypt(p_udtLoginInfo.p_L_Password_ChangeDate));
                // All three conditions must hold: status "N", a non-blank stored change date, and
                // a decrypted value that parses as a date. Otherwise, and unless the status is
                // "E", the method returns false.
                if (Operators.CompareString(Strings.UCase(p_udtLoginInfo.p_L_Status), "N", false) == 0 & Strings.Len(Strings.Trim(p_udtLoginInfo.p_L_Password_ChangeDate)) > 0 & Information.IsDate(_LPCDate))
                {
                    // DateDiff with "d" counts the day boundaries from the change date up to the
                    // common database server's clock, so the result does not depend on the
                    // client's time. For example, a change date 20 days before server time gives
                    // 20.
                    intDateDiff = checked((int)DateAndTime.DateDiff("d", Conversions.ToDate(_LPCDate), PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetServerDateTime(), Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1));
                    // The check is strictly greater than the limit. With the default of 15, an
                    // idle count of 15 passes and 16 is dormant. A zero or negative count, from a
                    // future date, never triggers.
                    if (intDateDiff > 0 & intAllowedDays > 0 & intDateDiff > intAllowedDays)
                    {
                        functionReturnValue = true;
                        return functionReturnValue;
                    }
                }
                else if (Operators.CompareString(Strings.UCase(p_udtLoginInfo.p_L_Status), "E", false) == 0)
                {
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableDormancyCheckInLSSForExistingUsers", 0L, ""))
                    {
                        functionReturnValue = CheckDormancyForExistingUsers(p_udtLoginInfo, intAllowedDays, ref intDateDiff);
                        return functionReturnValue;
                    }
                }
                functionReturnValue = false;
                return functionReturnValue;
            }

            catch (Exception ex)
            {
                throw;        
            }
        }

        /// <summary>
        /// Dormancy for "E" users is measured from the previous login time, or from the last
        /// reactivation of the login status if that is later. For example, with a previous login 40
        /// days ago, a reactivation 10 days ago and a 15-day limit, the count is 10, so the user is
        /// not dormant. An unparseable previous login time returns false.
        /// </summary>
        protected virtual bool CheckDormancyForExistingUsers(PELRORIO_Login_Info p_udtLoginInfo, int AllowedDormancyInDays, ref int intDateDiff)
        {
            bool functionReturnValue = default;
            try
            {
                DateTime _LoginDormancyCheckEnableDateTime;
                // The status is re-checked here because subclasses may call this method directly.
                // TryParse failing on PreviousLoginTime leaves no baseline, so the method falls
                // through and returns false.
                if (Operators.CompareString(p_udtLoginInfo.p_L_Status.Trim().ToUpper(), "E", false) == 0 && DateTime.TryParse(new PelroRio_Login_Entity_Manager(p_udtLoginInfo.p_L_Id).PreviousLoginTime, out _LoginDormancyCheckEnableDateTime))
                {
                    PELRORIO_LSS_DB db = new PELRORIO_LSS_DB();
                    DateTime? LoginStatusReactivatedDateTime = db.GetLastLoginStatusReactivatedDateTime(p_udtLoginInfo.p_L_Id);
                    if (LoginStatusReactivatedDateTime.HasValue && LoginStatusReactivatedDateTime?.CompareTo(_LoginDormancyCheckEnableDateTime) > 0)
                    {
                        // check the no of days from LoginStatus set to Active since _LoginDormancyCheckEnableDateTime
                        intDateDiff = checked((int)DateAndTime.DateDiff("d", LoginStatusReactivatedDateTime, PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetServerDateTime(), Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1));
                    }
                    else
                    {
                        // check the no of days from _LoginDormancyCheckEnableDateTime
                        intDateDiff = checked((int)DateAndTime.DateDiff("d", _LoginDormancyCheckEnableDateTime, PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetServerDateTime(), Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1));
                    }
                        
                    if (intDateDiff > 0 && AllowedDormancyInDays > 0 && intDateDiff > AllowedDormancyInDays)
                    {
                        functionReturnValue = true;
                        return functionReturnValue;
                    }
                }
                functionReturnValue = false;
                return functionReturnValue;
            }

            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Entry point after a subclass has authenticated: it maps the raw status to its handler. A
        /// null result, ExceptionOccurred and UnknownError all become UnknownError with no profile.
        /// Any unlisted status, such as AlreadyLoggedIn, falls to the default and is also reported
        /// as UnknownError.
        /// </summary>
        protected virtual PelroRioLogonResponse ProcessAuthenticationResult(PelroRioLogonRequest oPelroRioAuthReq, PelroRioLogonResponse oPelroRioAuthRslt)
        {
            PelroRioLogonResponse functionReturnValue = default(PelroRioLogonResponse);
            if (oPelroRioAuthRslt is null)
            {
                functionReturnValue = this.AUTHResponse(string.Empty, PelroRioAuthenticationStatus.UnknownError, "Unknown error occurred!", false, false, null, oPelroRioAuthReq);
            }

            else
            {
                switch (oPelroRioAuthRslt.Status)
                {
                    case PelroRioAuthenticationStatus.LoginSucceeded:
                        {
                            functionReturnValue = this.OnValidUserLogin(oPelroRioAuthReq, oPelroRioAuthRslt);
                            break;
                        }

                    case PelroRioAuthenticationStatus.InvalidLoginID:
                        {
                            functionReturnValue = this.OnInvalidLoginID(oPelroRioAuthReq, oPelroRioAuthRslt);
                            break;
                        }

                    case PelroRioAuthenticationStatus.InvalidPassword:
                        {
                            functionReturnValue = this.OnInvalidPassword(oPelroRioAuthReq, oPelroRioAuthRslt);
                            break;
                        }

                    case PelroRioAuthenticationStatus.InvalidGroupID:
                        {
                            functionReturnValue = this.OnInvalidGroupID(oPelroRioAuthReq, oPelroRioAuthRslt);
                            break;
                        }

                    case PelroRioAuthenticationStatus.UnAuthorisedLogin:
                        {
                            functionReturnValue = this.OnUnAuthorisedLogin(oPelroRioAuthReq, oPelroRioAuthRslt);
                            break;
                        }

                    case PelroRioAuthenticationStatus.ExceptionOccurred:
                    case PelroRioAuthenticationStatus.UnknownError:
                        {
                            functionReturnValue = this.AUTHResponse(oPelroRioAuthReq.InputUserID, PelroRioAuthenticationStatus.UnknownError, "Login failed due to unexpected exception!", false, false, null, oPelroRioAuthReq);
                            break;
                        }

                    default:
                        {
                            functionReturnValue = this.AUTHResponse(oPelroRioAuthReq.InputUserID, PelroRioAuthenticationStatus.UnknownError, "Login failed due to unknown reason!", false, false, null, oPelroRioAuthReq);
                            break;
                        }
                }
            }

            return functionReturnValue;
        }
        /// <summary>
        /// Translates a status into the violation action text. Statuses without a case here, such
        /// as UnknownError or PasswordExpired, record nothing. InvalidGroupID is recorded as "User
        /// is invalid".
        /// </summary>
        protected virtual void RecordLoginResponse(PelroRioAuthenticationStatus eUIResp)
        {
            var switchExpr = eUIResp;
            switch (switchExpr)
            {
                case PelroRioAuthenticationStatus.SessionUnavailable:
                    {
                        this.RecordLoginResponse("Session not available");
                        break;
                    }

                case PelroRioAuthenticationStatus.LoginAttemptsExceeded:
                    {
                        this.RecordLoginResponse("Login Attempts Over");
                        break;
                    }

                case PelroRioAuthenticationStatus.LoginSucceeded:
                    {
                        this.RecordLoginResponse("Login Successful");
                        break;
                    }

                case PelroRioAuthenticationStatus.InvalidGroupID:
                    {
                        this.RecordLoginResponse("User is invalid");
                        break;
                    }

                case PelroRioAuthenticationStatus.InvalidLoginID:
                    {
                        this.RecordLoginResponse("Login is invalid");
                        break;
                    }

                case PelroRioAuthenticationStatus.InvalidPassword:
                    {
                        this.RecordLoginResponse("Password is invalid");
                        break;
                    }

                case PelroRioAuthenticationStatus.UnAuthorisedLogin:
                    {
                        this.RecordLoginResponse("User not authorized");
                        break;
                    }

                case PelroRioAuthenticationStatus.AlreadyLoggedIn:
                    {
                        this.RecordLoginResponse("Already logged in");
                        break;
                    }

                case PelroRioAuthenticationStatus.LogonHourDenied:
                    {
                        this.RecordLoginResponse("Logon-Hour is invalid");
                        break;
                    }

                case PelroRioAuthenticationStatus.LoginDisabled:
                    {
                        this.RecordLoginResponse("User login status is deactivated");
                        break;
                    }

                case PelroRioAuthenticationStatus.InactiveUser:
                    {
                        this.RecordLoginResponse("User authorization is revoked");
                        break;
                    }

                case PelroRioAuthenticationStatus.LoginDormantPeriodExceeded:
                    {
                        this.RecordLoginResponse("Dormant period limit exceeded");
                        break;
                    }
            }
        }


        /// <summary>
        /// The same shared violation object is reused: each call overwrites p_LV_Action and inserts
        /// it again, so one login can produce several violation rows that differ only in the
        /// action.
        /// </summary>
        protected virtual void RecordLoginResponse(string sMessage)
        {
            if (p_udtLogin_Violation is not null)
            {
                p_udtLogin_Violation.p_LV_Action = sMessage;
                LSSCommonDB.DB_Insert_Login_Violation(p_udtLogin_Violation);
            }
        }
        /// <summary>
        /// Builds a chain of permitters: the time-of-day processor always runs, and it is wrapped
        /// in the date-range processor when the home entity uses date ranges in logon hours.
        /// CanLoginAt on the outermost permitter gives the final answer for the given time.
        /// </summary>
        protected virtual bool CheckLogonPermittedAt(string PelroRioLoginID, string PelroRioGroupID, int HomeEntityID, DateTime CurrentClientDateTime)
        {
            bool functionReturnValue = default;
            LogonPermitterBase LP = null;
            try
            {
                LP = new LogonTimeProcessor(PelroRioLoginID, PelroRioGroupID);
                if (LSS_PARAM.Instance().get_UseDateRangeInLogonHours(HomeEntityID))
                {
                    LP = new LogonDateProcessor(LP, PelroRioLoginID, PelroRioGroupID);
                }

                functionReturnValue = LP.CanLoginAt(CurrentClientDateTime);
            }

            catch (Exception ex)
            {
                throw;
            }

            finally
            {
                LP = null;
            }

            return functionReturnValue;
        }
        /// <summary>
        /// Returns true when the login may proceed. The check applies only when logon hours are
        /// enabled for the entity and the user is not an AAR user. On a refusal it records
        /// LogonHourDenied, stores the response in oAR and returns false.
        /// </summary>
        protected virtual bool IsValidLogonTime(int HomeEntityID, string GroupID, PelroRioLogonRequest AuthRequest, ref PelroRioLogonResponse oAR)
        {
            bool functionReturnValue = false;
            if (LSS_PARAM.Instance().get_EnableLSSLogonHours(HomeEntityID) && !modLSSCommon.IsAARUser(AuthRequest.InputUserID))
            {
                string sCurrCBD = string.Empty;
                string sBusinessDateOut = "";

                // The time tested is the entity's current business date rather than the wall
                // clock; when that text does not parse, the current system date-time is used
                // instead.
                PelroRioBusinessDate.GetBusinessDate(HomeEntityID, ref sBusinessDateOut, ref sCurrCBD);

                if (!DateTime.TryParse(sCurrCBD, out DateTime dtCurrCBD))
                {
                    dtCurrCBD = Conversions.ToDate(Core_Date.PelroRioCurrentDateTime());
                }

                if (CheckLogonPermittedAt(AuthRequest.InputUserID, GroupID, HomeEntityID, dtCurrCBD) == false)
                {
                    RecordLoginResponse(PelroRioAuthenticationStatus.LogonHourDenied);
                    oAR = AUTHResponse(AuthRequest.InputUserID, PelroRioAuthenticationStatus.LogonHourDenied, "'" + AuthRequest.InputUserID + "' is not allowed to login at " + Core_Date.PelroRioDateTime(dtCurrCBD) + "!", false, false, null, AuthRequest);
                    return functionReturnValue;
                }
            }

            functionReturnValue = true;
            return functionReturnValue;
        }

        /// <summary>
        /// Unlike the other guards, true means refuse. That happens when DB_Get_Logins_IP reports
        /// exactly 1 for the user and client IP and SuppressSessionCheckWhileLogin is off; the
        /// AlreadyLoggedIn response is then placed in oAR.
        /// </summary>
        protected virtual bool IsUserAlreadyLoggedIn(PelroRioLogonRequest AuthRequest, ref PelroRioLogonResponse oAR)
        {
            bool functionReturnValue = false;
            string SessionID = "";

            if ((LSSCommonDB.DB_Get_Logins_IP(AuthRequest.InputUserID, ref SessionID, AuthRequest.LSSClientMachineIP) == 1) & !PelroRio.BO.LSSLIB.LSS_PARAM.Instance().SuppressSessionCheckWhileLogin)
            {
                RecordLoginResponse(PelroRioAuthenticationStatus.AlreadyLoggedIn);
                oAR = AUTHResponse(AuthRequest.InputUserID, PelroRioAuthenticationStatus.AlreadyLoggedIn, "'" + AuthRequest.InputUserID + "' is already logged-in!", false, false, null, AuthRequest);
                functionReturnValue = true;
            }
            else
            {
                functionReturnValue = false;
            }


            return functionReturnValue;
        }
        /// <summary>
        /// Wraps the license check for callers that need a response: false means no session is
        /// available, and oAR then holds a SessionUnavailable response.
        /// </summary>
        protected bool IsSessionAvailable(PelroRioLogonRequest AuthRequest, ref PelroRioLogonResponse oAR)
        {
            bool functionReturnValue = false;
            if (IsSessionAvailable(AuthRequest.InputUserID) == false)
            {
                RecordLoginResponse(PelroRioAuthenticationStatus.SessionUnavailable);
                oAR = AUTHResponse(AuthRequest.InputUserID, PelroRioAuthenticationStatus.SessionUnavailable, (("Session not available! This could be due to " + "licensing limitations.") + " Please contact your system administrator."), false, false, null, AuthRequest);
            }
            else
            {
                functionReturnValue = true;
            }

            return functionReturnValue;
        }
        /// <summary>
        /// Attempts are checked unless the user is an AAR user and
        /// DonotCountLoginAttemptsForAARUsers is set. When the limit is passed, the login status is
        /// also disabled in the database, so later attempts stop at OnValidUserLogin's disabled
        /// check even once the counter is reset.
        /// </summary>
        protected virtual bool LogonAttemptCountExceeded(PelroRioLogonRequest AuthRequest, ref PelroRioLogonResponse oAR)
        {
            bool functionReturnValue = false;
            if (!modLSSCommon.IsAARUser(AuthRequest.InputUserID) || !PelroRio.BO.LSSLIB.LSS_PARAM.Instance().DonotCountLoginAttemptsForAARUsers)
            {
                if (IsLoginAttemptsOver())
                {
                    RecordLoginResponse(PelroRioAuthenticationStatus.LoginAttemptsExceeded);
                    LSSCommonDB.SetLoginStatusDisable(AuthRequest.InputUserID, "Login attempts exceeded", AuthRequest.LSSClientMachineIP);
                    oAR = AUTHResponse(AuthRequest.InputUserID, PelroRioAuthenticationStatus.LoginAttemptsExceeded, "Sorry! your login attempts are over.\r\nPlease contact Administrator.", false, false, null, AuthRequest);
                    functionReturnValue = true;
                }
                else
                {
                    functionReturnValue = false;
                }
            }
            else
            {
                functionReturnValue = false;
            }

            return functionReturnValue;
        }
        internal virtual PelroRioLogonResponse PerformAuthentication(PelroRioLogonRequest AuthRequest)
        {
            //Should never be called!!!
            //This will be overridden in child classes

            return AUTHResponse(AuthRequest.InputUserID, PelroRioAuthenticationStatus.UnknownError, "Invalid method call. Should be overridden in child class!", false, false, null, AuthRequest);
        }

        /// <summary>
        /// Hides the session count only for one specific BankName value, the same value that
        /// IsSessionAvailable lets through without a license check.
        /// </summary>
        internal virtual bool DisplaySessionCount()
        {
            bool bDisplaySessionCount;
            if (Operators.CompareString(LSS_PARAM.Instance().BankName, "MIDENO", false) != 0)
            {
                bDisplaySessionCount = true;
            }
            else
            {
                bDisplaySessionCount = false;
            }


            return bDisplaySessionCount;
        }
        /// <summary>
        /// Creates p_oLSSSecurity for the given entity only when it is still null, then reads the
        /// active session count through a ref out-parameter; that count is what AUTHResponse shows
        /// as CurrentActiveSessionCount.
        /// </summary>
        internal virtual int GetSessionCount(int HomeEntityID)
        {
            int functionReturnValue = 0;

            try
            {
                if (p_oLSSSecurity == null)
                    p_oLSSSecurity = new PelroRio_Security(HomeEntityID);

                int iSessionCount = 0;
                p_oLSSSecurity.DB_GetSessionCount(ref iSessionCount);
                functionReturnValue = iSessionCount;
            }
            catch (Exception ex)
            {
                throw;
            }
            return functionReturnValue;
        }
        internal virtual bool DisplayLoginDetails()
        {


            return true;
        }
        #region "IMPLEMENT IFINIQIDManagement"
        PelroRioLogonResponse IFinIQIDManagement.PerformAuthentication(PelroRioLogonRequest AuthRequest)
        {
            return PerformAuthentication(AuthRequest);
        }
        bool IFinIQIDManagement.DisplaySessionCount()
        {
            return DisplaySessionCount();
        }
        int IFinIQIDManagement.GetSessionCount(int HomeEntityID)
        {
            return GetSessionCount(HomeEntityID);
        }
        bool IFinIQIDManagement.DisplayLoginDetails()
        {
            return DisplayLoginDetails();
        }
        #endregion

        #region USER PROFILE

        /// <summary>
        /// Merges the login record, which supplies the external id and p_Host as the user name,
        /// with the entity manager's role, group, home entity and mapped entity ids. A previous
        /// login or logout time that does not parse is left as DateTime.MinValue. The checked cast
        /// throws if HomeEntityID is outside the int range.
        /// </summary>
        protected virtual PelroRioUserProfile GetUserProfileInformation(string PelroRioUserID, PelroRio_Login_Entity_Manager LEMGR)
        {
            PELRORIO_Login_Info oLIH = new PELRORIO_Login_Info(PelroRioUserID);
            var functionReturnValue = new PelroRioUserProfile() { ExternalUserID = oLIH.p_ExternalID, PelroRioUserID = PelroRioUserID };
            functionReturnValue.PelroRioUserRole = LEMGR.Role;
            functionReturnValue.PelroRioGroupID = LEMGR.GroupID;
            functionReturnValue.HomeEntityID = checked((int)LEMGR.HomeEntityID);
            functionReturnValue.HomeEntityName = LEMGR.HomeEntity().EntityName;
            DateTime dtPreviousLoginTime;
            DateTime.TryParse(LEMGR.PreviousLoginTime, out dtPreviousLoginTime);
            functionReturnValue.PreviousLoginTime = dtPreviousLoginTime;
            DateTime dtPreviousLogoutTime;
            DateTime.TryParse(LEMGR.PreviousLogoutTime, out dtPreviousLogoutTime);
            functionReturnValue.PreviousLogoutTime = dtPreviousLogoutTime;
            functionReturnValue.CSVOfMappedEntityIDs = LEMGR.CSVMappedEntityIDs;
            functionReturnValue.PelroRioUserName = oLIH.p_Host;
            return functionReturnValue;
        }
        #endregion

        #region LOGOUT
        /// <summary>
        /// Logs the user out in one transaction on the common database, in this order: write the
        /// "O" login-details row, then add the logout audit if auditing is enabled, then commit.
        /// Archiving of the session's security data runs after the commit, outside the transaction.
        /// </summary>
        internal PelroRioLogoutResponse PerformLogout(PelroRioLogoutRequest Request)
        {
            IFINIQDBAccess AccessorLSS = null;
            try
            {
                PelroRioLogoutResponse oResponse = new PelroRioLogoutResponse() { LoggedOut = false, MessageCollection = new List<string>() };
                string sRetMsg = string.Empty;
                string sLogoutRetMsg = string.Empty;

                PELRORIO_LSS_DB OOS = new PELRORIO_LSS_DB();

                AccessorLSS = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The same accessor is passed to both database writes below, so the logout row and
                // the audit row commit or roll back together.
                AccessorLSS.BeginTransaction(OnErrorAction.RollBack);
                if (OOS.DB_InsertUpdate_LoginDetails(Request.UserID, Request.UserGroupID, "O", "", 0, Request.AuditInfo.ApplicationMode, ref sLogoutRetMsg, AccessorLSS) == Database_Transaction_Response.Db_Successful)
                {
                    oResponse.LoggedOut = true;

                    if (PelroRio.BO.LSSLIB.LSS_PARAM.Instance().AllowLoginLogoutAuditInLSS)
                    {
                        var iDBRslt = OOS.AddLogoutAudit(Request.LoginSessionStartedDateTime, Request.AuditInfo.ClientMachineName, Request.AuditInfo.ClientIP, Request.UserID, Request.UserHomeEntityID, Request.AuditInfo.ClientOperatingSystem, Request.AuditInfo.ApplicationStartupPath, AccessorLSS);
                        if (iDBRslt != Database_Transaction_Response.Db_Successful)
                        {
                            AccessorLSS.RollBackTransaction(true);
                            oResponse.LoggedOut = false;
                            oResponse.MessageCollection.Add("Logout auditing failed.");
                        }
                    }

                    modLSSCommon.WriteLoginStatistics("'" + Request.UserID + "' Logged out at " + Core_Date.PelroRioCurrentDateTime() + " From Host " + Request.AuditInfo.ClientMachineName + " and IP Address " + Request.AuditInfo.ClientIP + "", Request.UserID, true);
                    AccessorLSS.CommitTransaction(OnErrorAction.RollBack, true);

                    // Archiving runs after the commit, so when it fails LoggedOut stays true and
                    // only a message is added, with the reason attached when sRetMsg is non-empty.
                    if (!OOS.ArchiveApplicationSecurityData(Request.UserSessionToken, ref sRetMsg))
                    {
                        oResponse.MessageCollection.Add("Archiving application security data failed." + Conversions.ToString(Interaction.IIf((Operators.CompareString(sRetMsg, "", false) > 0), "(Reason:- " + sRetMsg + ")", string.Empty)));
                    }
                }
                else
                {
                    AccessorLSS.RollBackTransaction(true);
                    oResponse.LoggedOut = false;
                    oResponse.MessageCollection.Add("Logout operation failed.");
                }

                return oResponse;
            }

            catch (Exception ex)
            {
                // The accessor is null only if obtaining it threw, so rollback is attempted only
                // once a transaction could have begun.
                if (AccessorLSS is not null)
                    AccessorLSS.RollBackTransaction(true);

                throw;
            }
        }

        PelroRioLogoutResponse IFinIQIDManagement.PerformLogout(PelroRioLogoutRequest Request)
        {
            return PerformLogout(Request);
        }
        #endregion
    }
}
