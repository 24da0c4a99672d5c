using System;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.BO.LSSLIB;
using PelroRio.DataContracts.LSS;
using PelroRio.DataContracts.Enums.LSS;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PelroRio.BO.LSS
{
    internal class PelroRio_AUTH_DEFAULT : PelroRio_AUTH_BASE
    {
        PelroRio_Login_Entity_Manager oLEMgr;

        internal PelroRio_AUTH_DEFAULT()
        {
            LoginAttemptedCount = 0;
            IDManagementUsingExternalID = false;
        }

        internal override PelroRioLogonResponse PerformAuthentication(PelroRioLogonRequest AuthRequest)
        {
            PelroRioLogonResponse functionReturnValue = default(PelroRioLogonResponse);

            PelroRioLogonResponse localLogonResponse = default(PelroRioLogonResponse);

            localLogonResponse = new PelroRioLogonResponse();

            string GroupID;
            int EntityID;
            PelroRioAuthenticationStatus loginResultStatus;

            try
            {
                //' Attempt count.
                if (string.Compare(PreviousUserName, AuthRequest.InputUserID, true) == 0)
                {
                    LoginAttemptedCount++;
                }
                else
                {
                    LoginAttemptedCount = 1;
                    PreviousUserName = AuthRequest.InputUserID;
                }

                oLEMgr = new PelroRio_Login_Entity_Manager(AuthRequest.InputUserID);

                p_oLSSSecurity = new PelroRio_Security((int)oLEMgr.HomeEntityID);

                GroupID = oLEMgr.GroupID;

                p_udtLogin_Violation = new PELRORIO_Login_Violation();

                p_udtLogin_Violation.p_LV_L_Id = AuthRequest.InputUserID;
                p_udtLogin_Violation.p_LV_U_Id = GroupID;
                p_udtLogin_Violation.p_LV_Attempts = Conversions.ToString(LoginAttemptedCount);
                p_udtLogin_Violation.p_LV_Misc1 = Environment.UserName;
                EntityID = (int)oLEMgr.HomeEntityID;
                p_udtLogin_Violation.p_LV_Entity_Id = Conversions.ToString(EntityID);

                // Machine IP address for recording purpose
                p_udtLogin_Violation.ClientIPAddress = AuthRequest.LSSClientMachineIP;

                /*--------------------------------------------------------------------------------------
                 * Check whether user group status and status in this entity and application session restriction status are Valid and Active or not
                 * If previously user has logged in
                 * there is session, user logged in time is within the configured session timeout, user not logged out
                 * and the total active session count for this login is not exceeding the max session configured for this login,
                 * then don't allow this user to start another session.
                 * If session is timed out, or if the user has logged out, or max session for this login has been reached earlier,
                 * then login may be allowed to start another new session.
                 ' --------------------------------------------------------------------------------------*/
                if (!IsSessionAvailable(AuthRequest, ref localLogonResponse))
                {
                    functionReturnValue = localLogonResponse;
                    return functionReturnValue;
                }


                /*-------------------------------------------------------------
                 If violation count of  both user and user group is exceeded
                 -------------------------------------------------------------*/
                if (LogonAttemptCountExceeded(AuthRequest, ref localLogonResponse))
                {
                    functionReturnValue = localLogonResponse;
                    return functionReturnValue;
                }

                /*-------------------------------------------------------------
                ' Verify user whether it is valid or not
                -------------------------------------------------------------*/
                loginResultStatus = LSSCommonDB.IsValidUser(AuthRequest.InputUserID, AuthRequest.InputPassword);

                localLogonResponse.LoginUserInfo = (loginResultStatus == PelroRioAuthenticationStatus.LoginSucceeded)
                    ? GetUserProfileInformation(AuthRequest.InputUserID, oLEMgr)
                    : null;

                localLogonResponse.Status = loginResultStatus;
                localLogonResponse.UIResponse = new PelroRioLoginUIResponse
                {
                    AppAccessByGroupID = false,
                    ShowPasswordChangeScreen = false,
                    DisplaySessionCount = DisplaySessionCount(),
                    DisplayLoginDetails = DisplayLoginDetails(),
                    CurrentActiveSessionCount = GetSessionCount(EntityID),
                    IDManagementUsingExternalID = IDManagementUsingExternalID
                };
                localLogonResponse.StatusMessage = "";
                localLogonResponse.ResponseDateTime = (System.DateTime)DateAndTime.Now;

                if (IsUserAlreadyLoggedIn(AuthRequest, ref localLogonResponse))
                {
                    functionReturnValue = localLogonResponse;
                    return functionReturnValue;
                }

                if (!IsValidLogonTime(EntityID, oLEMgr.GroupID, AuthRequest, ref localLogonResponse))
                {
                    functionReturnValue = localLogonResponse;
                    return functionReturnValue;
                }

                functionReturnValue = ProcessAuthenticationResult(AuthRequest, localLogonResponse);

            }
            catch (Exception)
            {
                throw;
            }
            return functionReturnValue;
        }

        protected override bool HandlePasswordManagement
        {
            get
            {
                return true; // in other implementations, this should return false.
            }
        }
    }
}
