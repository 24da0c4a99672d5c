using System;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.BO.LSSLIB;
using PelroRio.DataContracts.LSS;
using PelroRio.DataContracts.Enums.LSS;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PelroRio.BO.LSS
{
    internal class PelroRio_EXTERNAL_QUERYSTRING_HANDLER : PelroRio_AUTH_BASE
    {
        PelroRio_Login_Entity_Manager oLEMgr;

        internal PelroRio_EXTERNAL_QUERYSTRING_HANDLER()
        {
            LoginAttemptedCount = 0;
            IDManagementUsingExternalID = false;
        }

        internal override PelroRioLogonResponse PerformAuthentication(PelroRioLogonRequest AuthRequest)
        {
            PelroRioLogonResponse functionReturnValue = default(PelroRioLogonResponse);
            string LoginInfo;
            string ErrorMessage;
            PelroRioLogonResponse localLogonResponse = default(PelroRioLogonResponse);

            localLogonResponse = new PelroRioLogonResponse();

            try
            {
                LoginInfo = string.Empty;
                ErrorMessage = string.Empty;

                string ExternalLoginInfo = AuthRequest.InputUserID;
                string ExternalID, DateTimeInfo;
                DateTime AccessDateTime;
                int EntityID;
                long ReceivedSSOTimeDifferenceInMinute;
                PelroRioAuthenticationStatus loginResultStatus;

                //' Attempt count.
                if (string.Compare(PreviousUserName, ExternalLoginInfo, true) == 0)
                {
                    LoginAttemptedCount += 1;
                }
                else
                {
                    LoginAttemptedCount = 1;
                    PreviousUserName = ExternalLoginInfo;
                }

                /*------------------------------------------------------
                 * Obtain External_ID and timestamp from the query string
                 * -----------------------------------------------------*/

                //...all of these values are temporary
                //   we use these values globally to try to do a login 
                p_udtLogin_Violation = new PELRORIO_Login_Violation();
                PELRORIO_Login_Violation udtLoginViolation = p_udtLogin_Violation;
                udtLoginViolation.p_LV_Attempts = Conversions.ToString(LoginAttemptedCount);
                udtLoginViolation.ClientIPAddress = AuthRequest.LSSClientMachineIP;
                udtLoginViolation.p_LV_L_Id = "NO_FNQ_USR";
                udtLoginViolation.p_LV_U_Id = "NO_FNQ_GRP";
                udtLoginViolation.p_LV_Entity_Id = Conversions.ToString(0);
                udtLoginViolation.p_LV_Misc1 = Environment.UserName;
                udtLoginViolation.p_LV_Misc2 = ExternalLoginInfo;
                p_udtLogin_Violation.p_LV_Misc3 = string.Empty;

                if (!DecryptURL(ExternalLoginInfo, ref LoginInfo, ref ErrorMessage))
                {
                    p_udtLogin_Violation.p_LV_Misc3 = LoginInfo;
                    RecordLoginResponse("BAD URL...");

                    functionReturnValue = AUTHResponse(ExternalLoginInfo, PelroRioAuthenticationStatus.UnknownError,
                        "BAD URL..., please contact system support", false, false, null, AuthRequest, false);
                }
                else
                {
                    /* LoginID, datetime...user is identified, entity is sent */
                    ExternalID = Strings.Trim(LoginInfo.Substring(0, 15));
                    DateTimeInfo = LoginInfo.Substring(16, 14);
                    DateTimeInfo = DateTimeInfo.Substring(4, 4) + "-" + DateTimeInfo.Substring(2, 2) + "-" + DateTimeInfo.Substring(0, 2) + " " + DateTimeInfo.Substring(8, 2) + ":" + DateTimeInfo.Substring(10, 2) + ":" + DateTimeInfo.Substring(12, 2);
                    DateTimeInfo = Strings.FormatDateTime(Conversions.ToDate(DateTimeInfo), DateFormat.GeneralDate);
                    AccessDateTime = Conversions.ToDate(DateTimeInfo);

                    AuthRequest.InputUserID = ExternalID;

                    oLEMgr = new PelroRio_Login_Entity_Manager(AuthRequest.InputUserID);

                    EntityID = (int)oLEMgr.HomeEntityID;
                    p_udtLogin_Violation.p_LV_L_Id = AuthRequest.InputUserID;
                    p_udtLogin_Violation.p_LV_U_Id = oLEMgr.GroupID;
                    p_udtLogin_Violation.p_LV_Misc3 = LoginInfo;

                    /*------------------------------------------------
                    ' Obtain SSO timedifference in minutes value from config file.
                    ' If timedifference is less than the one in received then allow login
                    '-------------------------------------------------*/
                    ReceivedSSOTimeDifferenceInMinute = 0;
                    string SSOTimeDiff = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SSOTimeDifferenceInMinute", 0, "");
                    int SSOTimeDifferenceInMinute = (int)ReceivedSSOTimeDifferenceInMinute;
                    int.TryParse(SSOTimeDiff, out SSOTimeDifferenceInMinute);
                    ReceivedSSOTimeDifferenceInMinute = SSOTimeDifferenceInMinute;

                    /*------------------------------------------------
                    ' Compare with current.
                    '-------------------------------------------------*/
                    if (Math.Abs(DateAndTime.DateDiff(DateInterval.Minute, AccessDateTime, DateAndTime.Now)) > ReceivedSSOTimeDifferenceInMinute)
                    {
                        RecordLoginResponse("Session accessed has expired");
                        functionReturnValue = AUTHResponse(AuthRequest.InputUserID, PelroRioAuthenticationStatus.InvalidLoginID,
                            "Session accessed has expired", false, false, null, AuthRequest, false);
                        return functionReturnValue;
                    }

                    p_oLSSSecurity = new PelroRio_Security(EntityID);

                    /*-------------------------------------------------------------
                     ' Check whether user group status and status in this entity and
                     ' application session restriction status are Valid and Active or not.
                     ' If the user has previously logged in
                     ' there is session, user logged in time is within the configured session
                     ' timeout, user not logged out and the total active session count for 
                     ' this login is not exceeding the max session configured for this login,
                     ' then don't allow this user to start another session. If session is 
                     ' timed out, or if the user has logged out, or max session for this 
                     ' login has been reached earlier, then login may be allowed to start another 
                     ' new session.
                     ' --------------------------------------------------------------*/

                    if (!IsSessionAvailable(AuthRequest, ref localLogonResponse))
                    {
                        functionReturnValue = localLogonResponse;
                        return functionReturnValue;
                    }

                    /*-------------------------------------------------------------
                    ' If violation count of both user and user group is exceeded
                    '-------------------------------------------------------------*/
                    if (LogonAttemptCountExceeded(AuthRequest, ref localLogonResponse))
                    {
                        functionReturnValue = localLogonResponse;
                        return functionReturnValue;
                    }

                    /*-------------------------------------------------------------
                    ' If user is already logged in
                    '-------------------------------------------------------------*/
                    if (IsUserAlreadyLoggedIn(AuthRequest, ref localLogonResponse))
                    {
                        functionReturnValue = localLogonResponse;
                        return functionReturnValue;
                    }

                    /*-------------------------------------------------------------
                    ' If valid logon time.
                    '-------------------------------------------------------------*/
                    if (!IsValidLogonTime(EntityID, oLEMgr.GroupID, AuthRequest, ref localLogonResponse))
                    {
                        functionReturnValue = localLogonResponse;
                        return functionReturnValue;
                    }

                    /*-------------------------------------------------------------
                    ' Verify user whether it is valid or not
                    '-------------------------------------------------------------*/
                    loginResultStatus = PelroRioAuthenticationStatus.LoginSucceeded;
                    PelroRioLogonResponse localLogonResponse1 = localLogonResponse;
                    localLogonResponse1.LoginUserInfo = GetUserProfileInformation(ExternalID, oLEMgr);
                    localLogonResponse1.Status = loginResultStatus;
                    localLogonResponse1.UIResponse = new PelroRioLoginUIResponse
                    {
                        AppAccessByGroupID = false,
                        ShowPasswordChangeScreen = false,
                        DisplaySessionCount = DisplaySessionCount(),
                        DisplayLoginDetails = DisplayLoginDetails(),
                        CurrentActiveSessionCount = GetSessionCount(EntityID),
                        IDManagementUsingExternalID = IDManagementUsingExternalID
                    };
                    localLogonResponse1.StatusMessage = "";
                    localLogonResponse1.ResponseDateTime = (System.DateTime)DateAndTime.Now;

                    functionReturnValue = ProcessAuthenticationResult(AuthRequest, localLogonResponse);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return functionReturnValue;
        }

        private bool DecryptURL(string URLQueryString, ref string PlainURLQueryString, ref string ResponseMessage)
        {
            try
            {
                ResponseMessage = string.Empty;
                PlainURLQueryString = string.Empty;

                string KeyFromConfigString = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SSODecryptKey", 0, "");

                if (Operators.CompareString(KeyFromConfigString, string.Empty, false) <= 0)
                {
                    ResponseMessage = "SSO configuration setting [SSODecryptKey] missing. Please contact support. ";
                    return false;
                }

                /* Obtain login details such as login id and datetime. If any error occurs in processing the input means then
                URLPlain will have a value that is without 30 characters */
                ExternalQueryStringToken_1_Handler objExtQueryString = new ExternalQueryStringToken_1_Handler();
                PlainURLQueryString = objExtQueryString.Get_URL_Plane(URLQueryString, KeyFromConfigString);
                objExtQueryString.Dispose();

                return PlainURLQueryString.Length >= 30;
            }
            catch (Exception)
            {
                throw;
            }
        }

        protected override bool HandlePasswordManagement
        {
            get
            {
                return false;
            }
        }
    }
}
