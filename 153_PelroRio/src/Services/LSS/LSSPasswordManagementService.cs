/*
 * Password change, override and validation service built on ChangeRequestProcessor. ChangePassword
 * checks the session when the change is voluntary, maps the request to a ChangeRequest, runs the
 * processor, and after a successful change may rewrite the login details and hand a new session
 * token back through the request. OverridePassword and IsValidPassword fetch the target user's
 * home entity and role through GetUserDetails, which returns an anonymous object read by late
 * binding. ValidateOverrideActionCredentials and HasPasswordOverrideAuthority decide whether a
 * session may override another user's password. A null processor result is reported as status
 * Unknown.
 */
using PelroRio.BO.LSSLIB;
using PelroRio.BO.LSSLIB.PWDMGMT;
using PelroRio.DataContracts.Enums.LSS;
using PelroRio.DataContracts.LSS;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PelroRio.Services.LSS
{
    public class LSSPasswordManagementService : ILSSPasswordManagementService
    {


        public LSSPasswordManagementService()
        {

        }



        /// <summary>
        /// Only a voluntary change needs a valid session for the profile's user; a forced change
        /// skips that check. VoluntaryChange also picks the audit text given to the processor.
        /// </summary>
        public PelroRioUserSecurityTextChangeResponse ChangePassword(PelroRioUserSecurityTextChangeRequest Request)
        {
            ChangeResponse lobjResponse = null;
            PelroRioUserSecurityTextChangeResponse lobjPelroRioResponse = null;
            PELRORIO_LSS_DB lobjPELRORIO_LSS_DB = null;

            try
            {
                lobjPelroRioResponse = new PelroRioUserSecurityTextChangeResponse();
                lobjPELRORIO_LSS_DB = new PELRORIO_LSS_DB();

                if (Request.VoluntaryChange == true)
                {

                    // A bad session is returned as status ExceptionOccurred rather than thrown, so
                    // the caller gets a normal response.
                    if (PelroRio_LoginHandler.IsUserSessionValid(Request.SessionSecurityToken, Request.SessionUserProfile.PelroRioUserID) == false)
                    {
                        lobjPelroRioResponse.Status = PelroRioPasswordChangeStatus.ExceptionOccurred;
                        lobjPelroRioResponse.Message = "User session is not valid!";
                        return lobjPelroRioResponse;

                    }
                }

                // The mapping reads AuditRequest and SessionUserProfile directly, so a null for
                // either throws, and the catch below wraps that exception.
                ChangeRequest lobjChangeRequest = Convert_PelroRioCredentialChangeRequestDTO_To_BO(Request);
                ChangeRequestProcessor lobjProcessor = new ChangeRequestProcessor();
                // IIf evaluates both branches and returns an object, so Conversions.ToString turns
                // the chosen text back into a string: "Password changed (user)" when voluntary,
                // otherwise "Password changed (forced)".
                lobjResponse = lobjProcessor.ChangePassword(lobjChangeRequest, Conversions.ToString(Interaction.IIf(Request.VoluntaryChange == true, "Password changed (user)", "Password changed (forced)")));

                // Only the PasswordModified status triggers the follow-up write of login details;
                // every other status skips straight to building the response.
                if (lobjResponse.Status == PelroRioPasswordChangeStatus.PasswordModified)
                {

                    string pstrloactionIP = string.Empty;

                    // DB_Get_Logins_IP fills pstrloactionIP through ref. Only a return value of
                    // exactly 1 leads to the write below.
                    if (LSSCommonDB.DB_Get_Logins_IP(lobjChangeRequest.LoginID, ref pstrloactionIP, lobjChangeRequest.AuditIP) == 1)
                    {
                        string lstrSessionSecurityToken = Request.SessionSecurityToken;
                        // The token is passed by ref, so DB_InsertUpdate_LoginDetails may replace
                        // it. It goes through a local because a property cannot be passed by ref.
                        lobjPELRORIO_LSS_DB.DB_InsertUpdate_LoginDetails(lobjChangeRequest.LoginID, lobjChangeRequest.GroupID, "O", lobjChangeRequest.AuditIP, 0, lobjChangeRequest.ApplicationMode, ref lstrSessionSecurityToken, null);
                        // The possibly new token is written back into the caller's request object,
                        // which is how the caller sees it.
                        Request.SessionSecurityToken = lstrSessionSecurityToken;
                    }

                }

                // Copies the processor's status and message. A null result becomes Unknown with a
                // fixed message.
                if (!(lobjResponse == null))
                {
                    lobjPelroRioResponse.Status = lobjResponse.Status;
                    lobjPelroRioResponse.Message = lobjResponse.Message;
                }
                else
                {
                    lobjPelroRioResponse.Status = PelroRioPasswordChangeStatus.Unknown;
                    lobjPelroRioResponse.Message = "No response returned by the process!";
                }


                return lobjPelroRioResponse;
            }
            catch (Exception ex)
            {
                // Both branches wrap the exception the same way and log it to the disk file and
                // the event log.
                if (!(Request == null) && !(Request.SessionUserProfile == null))
                {
                    throw new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
                }
                else
                {
                    throw new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
                }

            }
            finally
            {
                lobjPELRORIO_LSS_DB = null;
            }
        }



        /// <summary>
        /// Guards first: Request and AuditInfo must not be null, and the session must be valid for
        /// AuditActionBy, the acting user, not the target. It then builds a ChangeRequest from the
        /// target's stored entity and role plus the AuditInfo fields, and runs the processor's
        /// override with the audit text "Password overridden".
        /// </summary>
        public PelroRioUserSecurityTextChangeResponse OverridePassword(PelroRioUserSecurityTextOverrideRequest Request)
        {

            try
            {

                ChangeResponse lobjResponse = null;
                PelroRioUserSecurityTextChangeResponse lobjPelroRioResponse = new PelroRioUserSecurityTextChangeResponse();

                if (Request == null || Request.AuditInfo == null)
                {
                    lobjPelroRioResponse.Status = PelroRioPasswordChangeStatus.ExceptionOccurred;
                    lobjPelroRioResponse.Message = "Request and AuditInfo inputs should not be null!";
                    return lobjPelroRioResponse;
                }

                if (!PelroRio_LoginHandler.IsUserSessionValid(Request.SessionSecurityToken, Request.AuditInfo.AuditActionBy))
                {
                    lobjPelroRioResponse.Status = PelroRioPasswordChangeStatus.ExceptionOccurred;
                    lobjPelroRioResponse.Message = "User session is not valid!";
                    return lobjPelroRioResponse;
                }


                object lobjUserDetails;
                string lstrUserGroupID;


                lobjUserDetails = GetUserDetails(Request.UserID);
                // The group comes from the request, while entity and role come from the database
                // lookup.
                lstrUserGroupID = Request.GroupID;

                // LateGet reads the property by its name on the anonymous object. Renaming
                // EntityID or Role in GetUserDetails therefore breaks this only at run time, with
                // a member-not-found error.
                int lintUserHomeEntityID = Conversions.ToInteger(NewLateBinding.LateGet(lobjUserDetails, null, "EntityID", new object[0], null, null, null));
                string lstrUserRole = Conversions.ToString(NewLateBinding.LateGet(lobjUserDetails, null, "Role", new object[0], null, null, null));


                ChangeRequest CHANGE_REQUEST = new ChangeRequest();

                CHANGE_REQUEST.ConfirmedPassword = Request.ConfirmNewSecurity;
                CHANGE_REQUEST.GroupID = lstrUserGroupID;
                CHANGE_REQUEST.LoginID = Request.UserID;
                CHANGE_REQUEST.NewPassword = Request.NewSecurity;
                // An override supplies no current password, so OldPassword is set empty.
                CHANGE_REQUEST.OldPassword = string.Empty;
                CHANGE_REQUEST.UserHomeEntityID = lintUserHomeEntityID;
                CHANGE_REQUEST.UserRole = lstrUserRole;
                CHANGE_REQUEST.AuditIP = Request.AuditInfo.ClientIP;
                CHANGE_REQUEST.AuditUserRole = Request.AuditInfo.AuditUserRole;
                CHANGE_REQUEST.AuditActionBy = Request.AuditInfo.AuditActionBy;
                CHANGE_REQUEST.ApplicationMode = Request.AuditInfo.ApplicationMode;
                CHANGE_REQUEST.ApplicationStartupPath = Request.AuditInfo.ApplicationStartupPath;
                CHANGE_REQUEST.AuditUserHomeEntityID = Request.AuditInfo.AuditUserHomeEntityID;
                CHANGE_REQUEST.AuditUserSessionStartedAt = Request.AuditInfo.AuditUserSessionStartedAt;
                CHANGE_REQUEST.AuditHostName = Request.AuditInfo.ClientMachineName;
                CHANGE_REQUEST.AuditHostOSName = Request.AuditInfo.ClientOperatingSystem;

                ChangeRequestProcessor lobjProcessor = new ChangeRequestProcessor();

                lobjResponse = lobjProcessor.OverridePassword(CHANGE_REQUEST, "Password overridden");
                if (!(lobjResponse == null))
                {
                    lobjPelroRioResponse.Status = lobjResponse.Status;
                    lobjPelroRioResponse.Message = lobjResponse.Message;
                }
                else
                {
                    lobjPelroRioResponse.Status = PelroRioPasswordChangeStatus.Unknown;
                    lobjPelroRioResponse.Message = "No response returned by the process!";
                }

                return lobjPelroRioResponse;

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
            }
        }



        /// <summary>
        /// Builds PELRORIO_OverridePassword_DB for the user id and returns an anonymous object
        /// carrying its home entity id and role. Because the declared return type is object,
        /// callers read those members by name through late binding. The bare throw rethrows with
        /// the original stack trace kept.
        /// </summary>
        private object GetUserDetails(string UserID)
        {
            PELRORIO_OverridePassword_DB lobjDB = null;

            try
            {
                lobjDB = new PELRORIO_OverridePassword_DB(UserID);

                return new
                {
                    EntityID = lobjDB.UserHomeEntityID,
                    Role = lobjDB.UserRole
                };
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                lobjDB = null;
            }
        }



        /// <summary>
        /// A null request yields an empty ChangeRequest. Otherwise the session user is both target
        /// and actor: for user "u1" with role "R", LoginID and AuditActionBy are both "u1", and
        /// UserRole and AuditUserRole are both "R". Audit host, IP and mode come from AuditRequest.
        /// </summary>
        private ChangeRequest Convert_PelroRioCredentialChangeRequestDTO_To_BO(PelroRioUserSecurityTextChangeRequest Request)
        {

            ChangeRequest lobjChangeRequest = new ChangeRequest();

            if (!(Request == null))
            {

                PelroRioUserSecurityTextChangeRequest pobjReq = Request;

                lobjChangeRequest.ConfirmedPassword = pobjReq.ConfirmNewSecurity;
                lobjChangeRequest.AuditIP = pobjReq.AuditRequest.ClientIP;
                lobjChangeRequest.GroupID = pobjReq.SessionUserProfile.PelroRioGroupID;
                lobjChangeRequest.LoginID = pobjReq.SessionUserProfile.PelroRioUserID;
                lobjChangeRequest.NewPassword = pobjReq.NewSecurity;
                lobjChangeRequest.OldPassword = pobjReq.OldSecurity;
                lobjChangeRequest.UserHomeEntityID = Request.SessionUserProfile.HomeEntityID;
                lobjChangeRequest.UserRole = Request.SessionUserProfile.PelroRioUserRole;
                lobjChangeRequest.AuditUserRole = Request.SessionUserProfile.PelroRioUserRole;
                lobjChangeRequest.AuditActionBy = Request.SessionUserProfile.PelroRioUserID;
                lobjChangeRequest.ApplicationMode = Request.AuditRequest.ApplicationMode;
                lobjChangeRequest.ApplicationStartupPath = Request.AuditRequest.ApplicationStartupPath;
                lobjChangeRequest.AuditHostName = Request.AuditRequest.ClientMachineName;
                lobjChangeRequest.AuditHostOSName = Request.AuditRequest.ClientOperatingSystem;
                lobjChangeRequest.AuditUserHomeEntityID = Request.AuditRequest.AuditUserHomeEntityID;
                lobjChangeRequest.AuditUserSessionStartedAt = Request.AuditRequest.AuditUserSessionStartedAt;

                pobjReq = null;

            }


            return lobjChangeRequest;

        }





        /// <summary>
        /// Builds a ChangeRequest as if the user were changing to PasswordToValidate, and lets the
        /// processor's IsValidPassword judge it. Because the same value is used for both new and
        /// confirmed, the two always match. OldPassword and AuditIP are left empty.
        /// </summary>
        public PelroRioUserSecurityTextValidationResponse IsValidPassword(PelroRioUserSecurityTextValidationRequest Request)
        {
            try
            {

                ChangeResponse lobjResponse = null;
                PelroRioUserSecurityTextValidationResponse lobjPelroRioResponse = new PelroRioUserSecurityTextValidationResponse();
                ChangeRequestProcessor lobjProcessor = new ChangeRequestProcessor();
                int pintEntityID = 0;
                string pstrRole = string.Empty;
                object locallobjUserDetails = null;

                // Entity and role are looked up from the database by UserID, and the group comes
                // from the request.
                locallobjUserDetails = GetUserDetails(Request.UserID);

                if (!(locallobjUserDetails == null))
                {
                    pintEntityID = Conversions.ToInteger(NewLateBinding.LateGet(locallobjUserDetails, null, "EntityID", new object[0], null, null, null));
                    pstrRole = Conversions.ToString(NewLateBinding.LateGet(locallobjUserDetails, null, "Role", new object[0], null, null, null));
                }

                // AuditUserRole is read from SessionUserProfile, so a null profile throws here,
                // and the catch below wraps it.
                ChangeRequest CHANGE_REQUEST = new ChangeRequest()
                {
                    ConfirmedPassword = Request.PasswordToValidate,
                    AuditIP = "",
                    GroupID = Request.GroupID,
                    LoginID = Request.UserID,
                    NewPassword = Request.PasswordToValidate,
                    OldPassword = string.Empty,
                    AuditUserRole = Request.SessionUserProfile.PelroRioUserRole,
                    UserHomeEntityID = pintEntityID,
                    UserRole = pstrRole
                };


                lobjResponse = lobjProcessor.IsValidPassword(CHANGE_REQUEST);
                
                if (!(lobjResponse == null))
                {
                    lobjPelroRioResponse.Status = lobjResponse.Status;
                    lobjPelroRioResponse.Message = lobjResponse.Message;
                }
                else
                {
                    lobjPelroRioResponse.Status = PelroRioPasswordChangeStatus.Unknown;
                    lobjPelroRioResponse.Message = "No response returned by the process!";
                }

                return lobjPelroRioResponse;

            }
            catch (Exception ex)
            {

                if (!(Request == null) && !(Request.SessionUserProfile == null))
                {
                    throw new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
                }
                else
                {
                    throw new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
                }
            }

        }


        /// <summary>
        /// Delegates to modLSSCommon.CanRunPasswordOverride with the role alone, and wraps any
        /// exception in PelroRioServiceException.
        /// </summary>
        public bool HasPasswordOverrideAuthority(string SessionUserRole)
        {

            try
            {

                return PelroRio.BO.LSSLIB.modLSSCommon.CanRunPasswordOverride(SessionUserRole);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
            }

        }


        /// <summary>
        /// Loads the target user by InputUserID. A NotSupportedException from that load is turned
        /// into a response with OverrideAllowed false and the exception message appended, while any
        /// other exception is wrapped and thrown. On success it copies the target's id, role, home
        /// entity and group, then asks CanAllowToOverride whether this session user may override
        /// that target.
        /// </summary>
        public PelroRioValidateOverrideCredentialsResponse ValidateOverrideActionCredentials(PelroRioValidateOverrideCredentialsRequest Request)
        {

            PELRORIO_OverridePassword_DB lobjPELRORIO_OverridePassword_DB = null;
            PelroRioValidateOverrideCredentialsResponse lobjPelroRioResponse = null;

            try
            {
                lobjPelroRioResponse = new PelroRioValidateOverrideCredentialsResponse();

                try
                {
                    lobjPELRORIO_OverridePassword_DB = new PELRORIO_OverridePassword_DB(Request.InputUserID);
                }
                catch (NotSupportedException ex)
                {

                    lobjPelroRioResponse.OverrideAllowed = false;
                    lobjPelroRioResponse.ResponseMessage = "Exception occurred while validating credentials!" + Environment.NewLine + ex.Message;
                    return lobjPelroRioResponse;
                }

                lobjPelroRioResponse.UserID = lobjPELRORIO_OverridePassword_DB.LoginID;
                lobjPelroRioResponse.UserRole = lobjPELRORIO_OverridePassword_DB.UserRole;
                lobjPelroRioResponse.UserHomeEntityName = lobjPELRORIO_OverridePassword_DB.UserHomeEntityName;
                lobjPelroRioResponse.UserHomeEntityID = lobjPELRORIO_OverridePassword_DB.UserHomeEntityID;
                lobjPelroRioResponse.UserGroupID = lobjPELRORIO_OverridePassword_DB.UserGroupID;

                // The message goes through a local because a property cannot be passed by ref.
                // CanAllowToOverride may set it, and its final value is copied back below.
                string lstrResponseMessage = lobjPelroRioResponse.ResponseMessage;
                lobjPelroRioResponse.OverrideAllowed = lobjPELRORIO_OverridePassword_DB.CanAllowToOverride(Request.SessionUserID, Request.SessionUserRole, Request.SessionUserEntityID, Request.InputUserID, ref lstrResponseMessage);
                lobjPelroRioResponse.ResponseMessage = lstrResponseMessage;

                return lobjPelroRioResponse;
            }
            catch (Exception ex)
            {
                if (!(Request == null))
                {
                    throw new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
                }
                else
                {
                    throw new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
                }
            }
            finally
            {
                // If the constructor threw, the variable is still null and nothing is disposed;
                // otherwise the database object is disposed on every exit, including after
                // exceptions.
                if (lobjPELRORIO_OverridePassword_DB != null)
                {
                    lobjPELRORIO_OverridePassword_DB.Dispose();
                }
            }

        }




    }

}
