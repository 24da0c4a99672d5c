/*
 * Exposes login-account operations by copying each incoming contract into the matching LSS
 * administration, authentication or password-management request, calling that service, and mapping
 * its status enum back onto this contract's result type. Several operations also run parameterised
 * SQL against the common database: reading a user's status, fetching an email address, reading the
 * OTP validity setting, and setting a login's L_Status to 'E' after an authorisation or a password
 * override. Creating a login passes the password through EncryptPassword before storing it.
 * Sending a one-time password queues it through DB_InsertEmail_Generic and then blanks it in the
 * reply. Exceptions that escape a public method are wrapped in PelroRioServiceException and
 * rethrown; UserLogin instead turns a logon-service exception into a normal result.
 */
using System;
using PelroRio.Services.LoginWrapperAPI.DataContract;
using PelroRio.Services.LoginWrapperAPI.ServiceContract;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.LSS;
using PelroRio.DataContracts.LSS;
using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.Enums.LSS;
using PelroRio.DataContracts.Enums.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.Core.Com;
using System.Data;
using System.Text;
using System.Collections.Generic;

namespace PelroRio.Services.LoginWrapperAPI.Service
{
    /// <summary>
    /// Declares no fields: every call builds its own service objects and database accessor, so
    /// calls share no in-memory state and affect each other only through the database rows they
    /// read and write.
    /// </summary>
    public class LoginWrapper : ILoginWrapper
    {
        #region Create User
        /// <summary>
        /// The result is built in one of three ways. A duplicate ID returns a Failed result without
        /// calling CreateNewUser. A successful or failed CreateNewUser status becomes Succeed or
        /// Failed with a message naming the user. NONE becomes None with no message. A null user or
        /// audit DTO in the request throws NullReferenceException, which the catch wraps.
        /// </summary>
        public pelroRioCommonResponse CreateLoginID(DataContract.Request oRequest)
        {
            /*
             * Creates a common user login account in the central 
             * database, unless a user with the same ID already exists.
             * The password is encrypted before the user is stored.
             */

            LSSAdministrationService oLSSAdministrationService = null;

            try
            {
                // Used only on the duplicate-ID branch, where it becomes the tail of the returned
                // message.
                string sUserExistsFlag = string.Empty;
                

                // Both the existence check and the creation go through this one service instance.
                oLSSAdministrationService = new LSSAdministrationService();

                // The existence check runs before any copying or encryption, so a duplicate ID
                // costs one lookup and never reaches CreateNewUser.
                if (!oLSSAdministrationService.IsUserExists(oRequest.pelroRioUserInfoDTO.UserID))
                {
                    pelroRioCommonResponse oResult = new pelroRioCommonResponse();
                    PelroRioCommonResponse oPelroRioCommonResponseDTO = new PelroRioCommonResponse();

                    #region Setting Parameter
                    // Copies the request's user DTO into the LSS DTO field by field, so a field
                    // added to the contract reaches the store only if it is also copied here. The
                    // plaintext password copied below is overwritten with its encrypted form
                    // before the create call.
                    PelroRioUserInfoDTO ouserInfoDTO = new PelroRioUserInfoDTO();
                    ouserInfoDTO.UserID = oRequest.pelroRioUserInfoDTO.UserID;
                    ouserInfoDTO.GroupID = oRequest.pelroRioUserInfoDTO.GroupID;
                    ouserInfoDTO.UserStatus = oRequest.pelroRioUserInfoDTO.UserStatus;
                    ouserInfoDTO.UserPassword = oRequest.pelroRioUserInfoDTO.UserPassword;
                    ouserInfoDTO.SelectAccess = oRequest.pelroRioUserInfoDTO.SelectAccess;
                    ouserInfoDTO.InsertAccess = oRequest.pelroRioUserInfoDTO.InsertAccess;
                    ouserInfoDTO.UpdateAccess = oRequest.pelroRioUserInfoDTO.UpdateAccess;
                    ouserInfoDTO.DeleteAccess = oRequest.pelroRioUserInfoDTO.DeleteAccess;
                    ouserInfoDTO.IPAddress = oRequest.pelroRioUserInfoDTO.IPAddress;
                    ouserInfoDTO.UserHostName = oRequest.pelroRioUserInfoDTO.UserHostName;
                    ouserInfoDTO.PrinterAccess = oRequest.pelroRioUserInfoDTO.PrinterAccess;
                    ouserInfoDTO.UserActive = oRequest.pelroRioUserInfoDTO.UserActive;
                    ouserInfoDTO.UserPasswordChangeDate = oRequest.pelroRioUserInfoDTO.UserPasswordChangeDate;
                    ouserInfoDTO.UserPasswordExpiryDate = oRequest.pelroRioUserInfoDTO.UserPasswordExpiryDate;
                    ouserInfoDTO.UserEntityID = oRequest.pelroRioUserInfoDTO.UserEntityID;
                    ouserInfoDTO.PasswordHistory1 = oRequest.pelroRioUserInfoDTO.PasswordHistory1;
                    ouserInfoDTO.PasswordHistory2 = oRequest.pelroRioUserInfoDTO.PasswordHistory2;
                    ouserInfoDTO.PasswordHistory3 = oRequest.pelroRioUserInfoDTO.PasswordHistory3;
                    ouserInfoDTO.NextPasswordHistoryField = oRequest.pelroRioUserInfoDTO.NextPasswordHistoryField;
                    ouserInfoDTO.ExternalUserID = oRequest.pelroRioUserInfoDTO.ExternalUserID;
                    ouserInfoDTO.PrimaryEmailAddress = oRequest.pelroRioUserInfoDTO.PrimaryEmailAddress;
                    ouserInfoDTO.SecondaryEmailAddress = oRequest.pelroRioUserInfoDTO.SecondaryEmailAddress;
                    ouserInfoDTO.PrimaryPhoneNumber = oRequest.pelroRioUserInfoDTO.PrimaryPhoneNumber;
                    ouserInfoDTO.SecondaryPhoneNumber = oRequest.pelroRioUserInfoDTO.SecondaryPhoneNumber;
                    ouserInfoDTO.LogonHourBitmap = oRequest.pelroRioUserInfoDTO.LogonHourBitmap;
                    ouserInfoDTO.UserStatusReason = oRequest.pelroRioUserInfoDTO.UserStatusReason;
                    ouserInfoDTO.UserDomainName = oRequest.pelroRioUserInfoDTO.UserDomainName;
                    ouserInfoDTO.UserRole = oRequest.pelroRioUserInfoDTO.UserRole;
                    ouserInfoDTO.StoredPassword = oRequest.pelroRioUserInfoDTO.StoredPassword;
                    ouserInfoDTO.TableFlag = oRequest.pelroRioUserInfoDTO.TableFlag;
                    ouserInfoDTO.MarkedForDeletion = oRequest.pelroRioUserInfoDTO.MarkedForDeletion;
                    ouserInfoDTO.IsFirstTimeLogin = oRequest.pelroRioUserInfoDTO.IsFirstTimeLogin;
                    ouserInfoDTO.IsLoginDisabled = oRequest.pelroRioUserInfoDTO.IsLoginDisabled;
                    ouserInfoDTO.IsPasswordExpired = oRequest.pelroRioUserInfoDTO.IsPasswordExpired;
                    ouserInfoDTO.AutoCreateRM = oRequest.pelroRioUserInfoDTO.AutoCreateRM;
                    ouserInfoDTO.DepartmentName = oRequest.pelroRioUserInfoDTO.DepartmentName;

                    // The audit details travel separately from the user DTO and are handed to
                    // CreateNewUser as a second argument.
                    PelroRioAuditRequest oPelroRioAuditInfo = new PelroRioAuditRequest();
                    oPelroRioAuditInfo.ApplicationMode = oRequest.pelroRioAuditRequest.ApplicationMode;
                    oPelroRioAuditInfo.ClientIP = oRequest.pelroRioAuditRequest.ClientIP;
                    oPelroRioAuditInfo.ClientMachineName = oRequest.pelroRioAuditRequest.ClientMachineName;
                    oPelroRioAuditInfo.ClientOperatingSystem = oRequest.pelroRioAuditRequest.ClientOperatingSystem;
                    oPelroRioAuditInfo.ApplicationStartupPath = oRequest.pelroRioAuditRequest.ApplicationStartupPath;
                    oPelroRioAuditInfo.AuditActionBy = oRequest.pelroRioAuditRequest.AuditActionBy;
                    oPelroRioAuditInfo.AuditUserHomeEntityID = oRequest.pelroRioAuditRequest.AuditUserHomeEntityID;
                    oPelroRioAuditInfo.AuditUserRole = oRequest.pelroRioAuditRequest.AuditUserRole;
                    oPelroRioAuditInfo.AuditUserSessionStartedAt = oRequest.pelroRioAuditRequest.AuditUserSessionStartedAt;
                    #endregion

                    // The raw UserID and plaintext password come from the request, not from
                    // ouserInfoDTO, so the earlier copy of UserPassword has no influence on what
                    // is stored.
                    ouserInfoDTO.UserPassword = EncryptPassword(oRequest.pelroRioUserInfoDTO.UserID, oRequest.pelroRioUserInfoDTO.UserPassword);
                    PelroRioCommonResponse oResponse = oLSSAdministrationService.CreateNewUser(ouserInfoDTO, oPelroRioAuditInfo);

                    // Translates the LSS process status into this contract's enum. Any value not
                    // listed falls to default and leaves both Status and ResponseMessage as the
                    // constructor left them.
                    switch (oResponse.Status)
                    {
                        case PelroRio.DataContracts.Enums.Com.PelroRioProcessStatus.Success:
                            oResult.Status = DataContract.PelroRioProcessStatus.Succeed;
                            // The message echoes the requested ID in brackets; for example, ID
                            // "jdoe" gives "User [jdoe] created successfully!".
                            oResult.ResponseMessage = "User [" + oRequest.pelroRioUserInfoDTO.UserID + "] created successfully!";
                            
                            break;
                        case PelroRio.DataContracts.Enums.Com.PelroRioProcessStatus.Failed:
                            oResult.ResponseMessage = "User [" + oRequest.pelroRioUserInfoDTO.UserID + "] creation failed!";
                            oResult.Status = DataContract.PelroRioProcessStatus.Failed;
                            break;
                        // NONE is mapped without a message, so callers see an empty
                        // ResponseMessage for this outcome.
                        case PelroRio.DataContracts.Enums.Com.PelroRioProcessStatus.NONE:
                            oResult.Status = DataContract.PelroRioProcessStatus.None;
                            break;
                        default:
                            break;
                    }
                    return oResult;
                }
                else
                {
                    // For ID "jdoe" the returned message reads "Operation failed! User [jdoe]
                    // already exists!".
                    sUserExistsFlag = "User [" + oRequest.pelroRioUserInfoDTO.UserID + "] already exists!";
                    pelroRioCommonResponse oResult_AlreadyExists = new pelroRioCommonResponse();
                    oResult_AlreadyExists.Status = DataContract.PelroRioProcessStatus.Failed;
                    oResult_AlreadyExists.ResponseMessage = "Operation failed! " + sUserExistsFlag;
                    return oResult_AlreadyExists;
                }
            }
            catch (Exception oEx)
            {
                // Any failure, including one from EncryptPassword, which already wraps its own
                // errors, is wrapped again here, so callers always receive
                // PelroRioServiceException.
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                // Only drops the local reference; the returned result is unaffected.
                oLSSAdministrationService = null;
            }
        }
        #endregion
        #region Authorise User
        /// <summary>
        /// Reads a status from the Users table for the request's GroupID and uses it to decide the
        /// group-table flag. It then sends a single authorisation request to AuthoriseUser. Only
        /// when that request is reported as processed does it copy the outcome into the result and
        /// mark the login's L_Status as 'E' in the Login table. When the request is not processed,
        /// the result keeps its constructor defaults and no update runs.
        /// </summary>
        public WAuthorisePelroRioUserResponse AuthoriseLoginID(AuthRequest request)
        {
            /*
             * Finishing last step on a newly created user login 
             * account to be authorised for allowing login.
            */
            WAuthorisePelroRioUserResponse oResult;
            // A single accessor serves both the status lookup and the later update, which is why
            // it is declared outside the try.
            IFINIQDBAccess oDBAccessor;
            StringBuilder oSB;
            List<IDbDataParameter> arrParam = null;
            try
            {
                LSSAdministrationService oLSSAdministrationService = new LSSAdministrationService();

                oResult = new WAuthorisePelroRioUserResponse();
                AuthorisePelroRioUserResponse[] oResponse = new AuthorisePelroRioUserResponse[1];
                PelroRioAuditRequest oPelroRioAuditInfo = new PelroRioAuditRequest();
                AuthorisePelroRioUserRequest[] arrAuthorisePelroRioUserRequest = new AuthorisePelroRioUserRequest[1];
                AuthorisePelroRioUserRequest oAuthorisePelroRioUserRequest = new AuthorisePelroRioUserRequest();

                #region Validate User Blocked

                // The accessor is bound to the common database, and the SQL text also prefixes the
                // tables with that database's name.
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrParam = new List<IDbDataParameter>();
                oSB = new StringBuilder();
                
                // ISNULL around the subquery turns a missing Users row into 'N'. An ID with no row
                // is therefore treated the same as one whose stored status is 'N'.
                oSB.AppendLine(" Select ISNULL((Select U_Status FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users with (NOLOCK) ");
                oSB.AppendLine(" WHERE U_id = @U_ID),'N') L_Status ");
                // The value is sent as a bound parameter rather than concatenated into the SQL
                // text.
                arrParam.Add(oDBAccessor.GetINParameter("@U_ID", Core_String.gFixSQLString(request.authorisePelroRioUserRequest.GroupID), DbType.String));

                // The caller's flags are copied first, so the check below can overwrite only
                // GroupTableFlag.
                oAuthorisePelroRioUserRequest.AuthoriseFlag = request.authorisePelroRioUserRequest.AuthoriseFlag;
                oAuthorisePelroRioUserRequest.GroupID = request.authorisePelroRioUserRequest.GroupID;
                oAuthorisePelroRioUserRequest.GroupTableFlag = request.authorisePelroRioUserRequest.GroupTableFlag;
                // The scalar is upper-cased before comparing, so a stored 'n' also matches. In
                // that case GroupTableFlag is forced to "N" whatever the caller sent; any other
                // status keeps the caller's flag.
                if ("N" == oDBAccessor.ExecuteStringScalar(oSB.ToString(), arrParam.ToArray(), "").ToUpper())
                {
                    oAuthorisePelroRioUserRequest.GroupTableFlag = "N";
                }
                oAuthorisePelroRioUserRequest.UserHomeEntityID = request.authorisePelroRioUserRequest.UserHomeEntityID;
                oAuthorisePelroRioUserRequest.UserID = request.authorisePelroRioUserRequest.UserID;
                oAuthorisePelroRioUserRequest.UserTableFlag = request.authorisePelroRioUserRequest.UserTableFlag;
                // AuthoriseUser takes an array, so the single request goes in slot 0, and only
                // slot 0 of the reply is read.
                arrAuthorisePelroRioUserRequest[0] = oAuthorisePelroRioUserRequest;
                #endregion
                
                oPelroRioAuditInfo.ApplicationMode = request.pelroRioAuditRequest.ApplicationMode;
                oPelroRioAuditInfo.ApplicationStartupPath = request.pelroRioAuditRequest.ApplicationStartupPath;
                oPelroRioAuditInfo.AuditActionBy = request.pelroRioAuditRequest.AuditActionBy;
                oPelroRioAuditInfo.AuditUserHomeEntityID = request.pelroRioAuditRequest.AuditUserHomeEntityID;
                oPelroRioAuditInfo.AuditUserRole = request.pelroRioAuditRequest.AuditUserRole;
                oPelroRioAuditInfo.AuditUserSessionStartedAt = request.pelroRioAuditRequest.AuditUserSessionStartedAt;
                oPelroRioAuditInfo.ClientIP = request.pelroRioAuditRequest.ClientIP;
                oPelroRioAuditInfo.ClientMachineName = request.pelroRioAuditRequest.ClientMachineName;
                oPelroRioAuditInfo.ClientOperatingSystem = request.pelroRioAuditRequest.ClientOperatingSystem;

                // If the service returns a null or empty array, the index access below throws, and
                // the catch wraps the error.
                oResponse = oLSSAdministrationService.AuthoriseUser(arrAuthorisePelroRioUserRequest, oPelroRioAuditInfo);
                if (oResponse[0].RequestProcessed)
                {                    
                    // Replaces whatever message the service produced with a fixed success text
                    // built from the request's UserID.
                    oResponse[0].ProcessResponseMessage = "User [" + arrAuthorisePelroRioUserRequest[0].UserID + "] authorised successfully!";

                    oResult.ProcessResponseMessage = oResponse[0].ProcessResponseMessage;
                    oResult.RequestProcessed = oResponse[0].RequestProcessed;
                    oResult.UserID = oResponse[0].UserID;                    
                }
                // Fresh builder and parameter list, so nothing from the status query carries over
                // into the update.
                oSB = new StringBuilder();
                arrParam = new List<IDbDataParameter>();
                
                // The update is prepared whether or not authorisation succeeded, but it is
                // executed only in the guarded block below.
                oSB.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Login with (ROWLOCK) ");
                oSB.AppendLine(" Set L_Status = 'E' Where L_Id = @L_ID ");
                // The update targets the login by the request's UserID, while the earlier status
                // lookup used the request's GroupID.
                arrParam.Add(oDBAccessor.GetINParameter("@L_ID", Core_String.gFixSQLString(request.authorisePelroRioUserRequest.UserID), DbType.String));

                // Sets L_Status to 'E', the value that VerifyUser reports as an active user.
                if (oResponse[0].RequestProcessed)
                {
                    oDBAccessor.ExecuteSQL(oSB.ToString(), arrParam.ToArray());
                }

                // When RequestProcessed was false, the caller gets an empty result: no message, no
                // UserID and RequestProcessed left at its default.
                return oResult;
            }
            catch (Exception oEx)
            {
                // Errors from the SQL calls and from AuthoriseUser are all rethrown as
                // PelroRioServiceException.
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oDBAccessor = null;
                oSB = null;
                arrParam = null;
            }
        }
        #endregion
        #region Login
        /// <summary>
        /// Logs the user in to the workspace
        /// </summary>
        /// <param name="pelroRioLogonRequest"></param>
        /// <returns></returns>
        public WPelroRioLogonResponse UserLogin(LogonRequest pelroRioLogonRequest)
        {
            /*
             * Authenticates a user for logging in to the workspace
             * and returns the user's profile and login UI details.
             */


            LSSAuthenticationService oLSSAuthenticationService = null;
            // Created up front so the early-return branches can return oResult without the logon
            // DTO ever being used.
            var pelroRioLogonInfoDTO = new PelroRioLogonRequest();
            var oResult = new WPelroRioLogonResponse();
            // Stays unassigned unless the logon service returns a response, because the email
            // lookup is the only step that opens a database accessor.
            IFINIQDBAccess oDBAccessor;
            StringBuilder oSB;
            List<IDbDataParameter> arrParam = null;
            try
            {
                // Only the logon call uses this service; the email lookup goes straight to the
                // database.
                oLSSAuthenticationService = new LSSAuthenticationService();

                // Blank means empty after trimming, so "   " counts as blank. The early return
                // sets only StatusMessage and ResponseDateTime and leaves Status unset. A null ID
                // or password throws on Trim, and the outer catch wraps it.
                if (pelroRioLogonRequest.pelroRioLogonRequest.InputUserID.Trim() == "" || pelroRioLogonRequest.pelroRioLogonRequest.InputPassword.Trim() == "")
                {
                    oResult.StatusMessage = "User ID/ Password is blank.";
                    oResult.ResponseDateTime = DateTime.Now;
                    return oResult;
                }
                var pelroRioLogonResponseDTO = new PelroRioLogonResponse();
                // Only client details and credentials are forwarded; the audit-style fields used
                // by other operations are not part of the logon request.
                pelroRioLogonInfoDTO.ClientMachineOSName = pelroRioLogonRequest.pelroRioLogonRequest.ClientMachineOSName;
                pelroRioLogonInfoDTO.InputPassword = pelroRioLogonRequest.pelroRioLogonRequest.InputPassword;
                pelroRioLogonInfoDTO.InputUserID = pelroRioLogonRequest.pelroRioLogonRequest.InputUserID;
                pelroRioLogonInfoDTO.LSSApplicationStartupPath = pelroRioLogonRequest.pelroRioLogonRequest.LSSApplicationStartupPath;
                pelroRioLogonInfoDTO.LSSClientMachineIP = pelroRioLogonRequest.pelroRioLogonRequest.LSSClientMachineIP;
                pelroRioLogonInfoDTO.LSSClientMachineName = pelroRioLogonRequest.pelroRioLogonRequest.LSSClientMachineName;
                pelroRioLogonInfoDTO.LSSClientPortNumber = pelroRioLogonRequest.pelroRioLogonRequest.LSSClientPortNumber;
                // The application type is fixed here rather than taken from the caller.
                pelroRioLogonInfoDTO.LSSApplicationType = PelroRioApplicationType.PelroRioWork;

                // A PelroRioServiceException from the logon service becomes an ordinary reply:
                // empty profile and UI objects plus the exception's message. Any other exception
                // type skips this catch and reaches the outer one, which rethrows it wrapped.
                try
                {
                    pelroRioLogonResponseDTO = oLSSAuthenticationService.LogonPelroRio(pelroRioLogonInfoDTO);
                }
                catch (PelroRioServiceException oEx)
                {
                    var oUserProfile = new WPelroRioUserProfile();
                    oResult.WLoginUserInfo = oUserProfile;
                    var oLoginUIResponse = new WPelroRioLoginUIResponse();
                    oResult.UIResponse = oLoginUIResponse;
                    oResult.StatusMessage = oEx.Message;
                    return oResult;
                }
                // The email lookup runs only when the logon service returned a response object,
                // and it is keyed by the user ID as typed, not by an ID from the response.
                if (pelroRioLogonResponseDTO != null)
                {
                    #region Get Email ID

                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    arrParam = new List<IDbDataParameter>();
                    oSB = new StringBuilder();

                    // Reads Primary_Email_Address for the login whose l_id matches the typed user
                    // ID.
                    oSB.AppendLine(" Select Primary_Email_Address FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login with (NOLOCK) ");
                    oSB.AppendLine(" WHERE l_id=@LoginID ");
                    arrParam.Add(oDBAccessor.GetINParameter("@LoginID", Core_String.gFixSQLString(pelroRioLogonRequest.pelroRioLogonRequest.InputUserID), DbType.String));

                    // Whatever ExecuteStringScalar returns for this query is placed straight into
                    // the result.
                    oResult.Primary_Email_Address = oDBAccessor.ExecuteStringScalar(oSB.ToString(), arrParam.ToArray(), "");                    
                    #endregion
                }
                // The timestamp, client details, status message and session token are all taken
                // from the logon service's response.
                oResult.ResponseDateTime = pelroRioLogonResponseDTO.ResponseDateTime;
                oResult.RequestedClientMachineIP = pelroRioLogonResponseDTO.RequestedClientMachineIP;
                oResult.RequestedClientMachineName = pelroRioLogonResponseDTO.RequestedClientMachineName;
                oResult.StatusMessage = pelroRioLogonResponseDTO.StatusMessage;
                oResult.SessionToken = pelroRioLogonResponseDTO.SessionToken;
                // A one-to-one translation by name between the two status enums. A status not
                // listed here leaves oResult.Status at its default.
                switch (pelroRioLogonResponseDTO.Status)
                {
                    case PelroRioAuthenticationStatus.LoginSucceeded:
                        oResult.Status = DataContract.LoginStatus.LoginSucceeded;
                        break;
                    case PelroRioAuthenticationStatus.SessionUnavailable:
                        oResult.Status = DataContract.LoginStatus.SessionUnavailable;
                        break;
                    case PelroRioAuthenticationStatus.LoginAttemptsExceeded:
                        oResult.Status = DataContract.LoginStatus.LoginAttemptsExceeded;
                        break;
                    case PelroRioAuthenticationStatus.LoginDisabled:
                        oResult.Status = DataContract.LoginStatus.LoginDisabled;
                        break;
                    case PelroRioAuthenticationStatus.ExceptionOccurred:
                        oResult.Status = DataContract.LoginStatus.ExceptionOccurred;
                        break;
                    case PelroRioAuthenticationStatus.InactiveUser:
                        oResult.Status = DataContract.LoginStatus.InactiveUser;
                        break;
                    case PelroRioAuthenticationStatus.LoginDormantPeriodExceeded:
                        oResult.Status = DataContract.LoginStatus.LoginDormantPeriodExceeded;
                        break;
                    case PelroRioAuthenticationStatus.AlreadyLoggedIn:
                        oResult.Status = DataContract.LoginStatus.AlreadyLoggedIn;
                        break;
                    case PelroRioAuthenticationStatus.InvalidGroupID:
                        oResult.Status = DataContract.LoginStatus.InvalidGroupID;
                        break;
                    case PelroRioAuthenticationStatus.InvalidLoginID:
                        oResult.Status = DataContract.LoginStatus.InvalidLoginID;
                        break;
                    case PelroRioAuthenticationStatus.InvalidPassword:
                        oResult.Status = DataContract.LoginStatus.InvalidPassword;
                        break;
                    case PelroRioAuthenticationStatus.UnAuthorisedLogin:
                        oResult.Status = DataContract.LoginStatus.UnAuthorisedLogin;
                        break;
                    case PelroRioAuthenticationStatus.UnknownError:
                        oResult.Status = DataContract.LoginStatus.UnknownError;
                        break;
                    case PelroRioAuthenticationStatus.LogonHourDenied:
                        oResult.Status = DataContract.LoginStatus.LogonHourDenied;
                        break;
                    case PelroRioAuthenticationStatus.PasswordExpired:
                        oResult.Status = DataContract.LoginStatus.PasswordExpired;
                        break;
                    default:
                        break;
                }
                // The profile is copied only when the service supplied one; otherwise this method
                // leaves WLoginUserInfo untouched.
                if (pelroRioLogonResponseDTO.LoginUserInfo != null)
                {
                    var UserProfile = new WPelroRioUserProfile();
                    UserProfile.PreviousLoginTime = pelroRioLogonResponseDTO.LoginUserInfo.PreviousLoginTime;
                    UserProfile.PreviousLogoutTime = pelroRioLogonResponseDTO.LoginUserInfo.PreviousLogoutTime;
                    UserProfile.PelroRioUserRole = pelroRioLogonResponseDTO.LoginUserInfo.PelroRioUserRole;
                    UserProfile.PelroRioUserID = pelroRioLogonResponseDTO.LoginUserInfo.PelroRioUserID;
                    UserProfile.PelroRioGroupID = pelroRioLogonResponseDTO.LoginUserInfo.PelroRioGroupID;
                    UserProfile.HomeEntityName = pelroRioLogonResponseDTO.LoginUserInfo.HomeEntityName;
                    UserProfile.HomeEntityID = pelroRioLogonResponseDTO.LoginUserInfo.HomeEntityID;
                    UserProfile.CSVOfMappedEntityIDs = pelroRioLogonResponseDTO.LoginUserInfo.CSVOfMappedEntityIDs;
                    UserProfile.ExternalUserID = pelroRioLogonResponseDTO.LoginUserInfo.ExternalUserID;
                    UserProfile.PelroRioUserName = pelroRioLogonResponseDTO.LoginUserInfo.PelroRioUserName;
                    oResult.WLoginUserInfo = UserProfile;
                }

                // As with the profile, the UI block is copied only when present, and then field by
                // field into the contract type.
                if (pelroRioLogonResponseDTO.UIResponse != null)
                {
                    var UIResponse = new WPelroRioLoginUIResponse();
                    UIResponse.AppAccessByGroupID = pelroRioLogonResponseDTO.UIResponse.AppAccessByGroupID;
                    UIResponse.ShowPasswordChangeScreen = pelroRioLogonResponseDTO.UIResponse.ShowPasswordChangeScreen;
                    UIResponse.DisplaySessionCount = pelroRioLogonResponseDTO.UIResponse.DisplaySessionCount;
                    UIResponse.DisplayLoginDetails = pelroRioLogonResponseDTO.UIResponse.DisplayLoginDetails;
                    UIResponse.CurrentActiveSessionCount = pelroRioLogonResponseDTO.UIResponse.CurrentActiveSessionCount;
                    UIResponse.NotifyPasswordExpirationToUser = pelroRioLogonResponseDTO.UIResponse.NotifyPasswordExpirationToUser;
                    UIResponse.PasswordExpiryNotficationMessage = pelroRioLogonResponseDTO.UIResponse.PasswordExpiryNotficationMessage;
                    UIResponse.IDManagementUsingExternalID = pelroRioLogonResponseDTO.UIResponse.IDManagementUsingExternalID;
                    oResult.UIResponse = UIResponse;
                }
                return oResult;
            }
            catch (Exception oEx)
            {
                // Errors from the blank check, the email lookup or the response mapping are all
                // wrapped here.
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLSSAuthenticationService = null;
                oSB = null;
                arrParam = null;
                oDBAccessor = null;
            }
        }
        #endregion

        #region Logout
        /// <summary>
        /// Copies the logout request and its nested AuditInfo into the LSS types and calls
        /// LogoutPelroRio. If the service returns null, the result keeps its constructor defaults.
        /// A null nested request or AuditInfo throws NullReferenceException, which the catch wraps.
        /// </summary>
        public WPelroRioLogoutResponse UserLogOut(LogoutRequest pelroRioLogoutRequest)
        {
            try
            {
                LSSAuthenticationService oLSSAuthenticationService = new LSSAuthenticationService();
                PelroRioLogoutResponse oPelroRioLogoutResponse = new PelroRioLogoutResponse();
                PelroRioLogoutRequest oPelroRioLogoutRequest = new PelroRioLogoutRequest();
                PelroRioAuditRequest oPelroRioAuditInfo = new PelroRioAuditRequest();

                WPelroRioLogoutResponse oResult = new WPelroRioLogoutResponse();

                oPelroRioLogoutRequest.UserID = pelroRioLogoutRequest.pelroRioLogoutRequest.UserID;
                oPelroRioLogoutRequest.UserGroupID = pelroRioLogoutRequest.pelroRioLogoutRequest.UserGroupID;
                oPelroRioLogoutRequest.UserHomeEntityID = pelroRioLogoutRequest.pelroRioLogoutRequest.UserHomeEntityID;
                oPelroRioLogoutRequest.UserSessionToken = pelroRioLogoutRequest.pelroRioLogoutRequest.UserSessionToken;
                // The session start time is forwarded as given; this method does no validation of
                // the session token or the time.
                oPelroRioLogoutRequest.LoginSessionStartedDateTime = pelroRioLogoutRequest.pelroRioLogoutRequest.LoginSessionStartedDateTime;
                #region Audit
                // Unlike CreateLoginID, the audit data here comes from inside the logout request
                // rather than from a sibling audit object.
                oPelroRioAuditInfo.ApplicationMode = pelroRioLogoutRequest.pelroRioLogoutRequest.AuditInfo.ApplicationMode;
                oPelroRioAuditInfo.ClientIP = pelroRioLogoutRequest.pelroRioLogoutRequest.AuditInfo.ClientIP;
                oPelroRioAuditInfo.ClientMachineName = pelroRioLogoutRequest.pelroRioLogoutRequest.AuditInfo.ClientMachineName;
                oPelroRioAuditInfo.ClientOperatingSystem = pelroRioLogoutRequest.pelroRioLogoutRequest.AuditInfo.ClientOperatingSystem;
                oPelroRioAuditInfo.ApplicationStartupPath = pelroRioLogoutRequest.pelroRioLogoutRequest.AuditInfo.ApplicationStartupPath;
                oPelroRioAuditInfo.AuditActionBy = pelroRioLogoutRequest.pelroRioLogoutRequest.AuditInfo.AuditActionBy;
                oPelroRioAuditInfo.AuditUserHomeEntityID = pelroRioLogoutRequest.pelroRioLogoutRequest.AuditInfo.AuditUserHomeEntityID;
                oPelroRioAuditInfo.AuditUserRole = pelroRioLogoutRequest.pelroRioLogoutRequest.AuditInfo.AuditUserRole;
                oPelroRioAuditInfo.AuditUserSessionStartedAt = pelroRioLogoutRequest.pelroRioLogoutRequest.AuditInfo.AuditUserSessionStartedAt;
                oPelroRioLogoutRequest.AuditInfo = new PelroRioAuditRequest();
                oPelroRioLogoutRequest.AuditInfo = oPelroRioAuditInfo;
                #endregion

                // Only LoggedOut and MessageCollection are carried back; other fields of the
                // service response are not exposed.
                oPelroRioLogoutResponse = oLSSAuthenticationService.LogoutPelroRio(oPelroRioLogoutRequest);
                if (oPelroRioLogoutResponse != null)
                {
                    oResult.LoggedOut = oPelroRioLogoutResponse.LoggedOut;
                    oResult.MessageCollection = oPelroRioLogoutResponse.MessageCollection;
                }
                return oResult;
            }
            catch (Exception oEx)
            {
                throw new PelroRioServiceException(oEx);
            }
        }
        #endregion

        #region Check User
        /// <summary>
        /// Looks up L_Status for a login whose ID and primary email address both match the request.
        /// An existing login paired with a different email therefore gives no row and is reported
        /// as a user that does not exist.
        /// </summary>
        public VerifyUserResponse VerifyUser(PelroRioVerifyUserRequest finiqverifyUserRequest)
        {
            IFINIQDBAccess oDBAccessor;
            StringBuilder oSB;
            List<IDbDataParameter> arrParam = null;
            string sUserStatus = string.Empty;
            try
            {
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrParam = new List<IDbDataParameter>();

                // Status is true for both active and new users, so callers must read StatusMessage
                // to tell the two apart.
                VerifyUserResponse oResult = new VerifyUserResponse();

                oSB = new StringBuilder();
                oSB.AppendLine(" Select L_Status FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login with (NOLOCK) ");
                // Both conditions sit in one WHERE clause, so the query checks ownership of the
                // email address and the login's existence in the same step.
                oSB.AppendLine(" WHERE l_id=@LoginID AND Primary_Email_Address=@EmailID ");
                arrParam.Add(oDBAccessor.GetINParameter("@LoginID", Core_String.gFixSQLString(finiqverifyUserRequest.verifyUserRequest.UserID), DbType.String));
                arrParam.Add(oDBAccessor.GetINParameter("@EmailID", Core_String.gFixSQLString(finiqverifyUserRequest.verifyUserRequest.EmailID), DbType.String));
                sUserStatus = oDBAccessor.ExecuteStringScalar(oSB.ToString(), arrParam.ToArray(),"");
                // The comparison trims and upper-cases the stored value; for example, " e "
                // becomes "E" and is reported as "Active User!".
                if (sUserStatus.Trim().ToUpper() == "E")
                {
                    oResult.Status = true;
                    oResult.StatusMessage = "Active User!";
                }
                else if (sUserStatus.Trim().ToUpper() == "D")
                {
                    oResult.Status = false;
                    oResult.StatusMessage = "Deactivated User!";
                }
                else if (sUserStatus.Trim().ToUpper() == "N")
                {
                    oResult.Status = true;
                    oResult.StatusMessage = "New User!"; 
                }
                else
                {
                    // Catches every other value, including an empty scalar when no row matched.
                    oResult.Status = false;
                    oResult.StatusMessage = "User does not exists!"; 
                }

                return oResult;
            }
            catch (Exception oEx)
            {
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oDBAccessor = null;
                oSB = null;
                arrParam = null;
            }
        }
        #endregion
        #region OverridePassword
        /// <summary>
        /// Maps the caller's override request onto the LSS password-management request, calls
        /// OverridePassword, and translates the returned status. It copies the service's message
        /// whenever a response comes back. When the status is PasswordModified, it also sets the
        /// login's L_Status to 'E' in the Login table. A null service response yields an empty
        /// result.
        /// </summary>
        public PasswordOverrideResponse OverridePassword(PelroRioPasswordOverrideRequest pelroRioPasswordOverrideRequest)
        {
            PasswordOverrideResponse oResult;
            PelroRioUserSecurityTextOverrideRequest oPasswordOverrideRequest;
            PelroRioUserSecurityTextChangeResponse oUserSecurityTextChangeResponse;
            IFINIQDBAccess oDBAccessor;
            StringBuilder oSB = null;
            List<IDbDataParameter> arrParam = null;
            try
            {
                oResult = new PasswordOverrideResponse();

                LSSPasswordManagementService oLSSPasswordManagementService = new LSSPasswordManagementService();
                oPasswordOverrideRequest = new PelroRioUserSecurityTextOverrideRequest();
                oPasswordOverrideRequest.UserID = pelroRioPasswordOverrideRequest.passwordOverrideRequest.UserID;
                oPasswordOverrideRequest.GroupID = pelroRioPasswordOverrideRequest.passwordOverrideRequest.GroupID;
                // The contract's NewPassword and ConfirmPassword feed the LSS fields NewSecurity
                // and ConfirmNewSecurity.
                oPasswordOverrideRequest.NewSecurity = pelroRioPasswordOverrideRequest.passwordOverrideRequest.NewPassword;
                oPasswordOverrideRequest.ConfirmNewSecurity = pelroRioPasswordOverrideRequest.passwordOverrideRequest.ConfirmPassword;
                oPasswordOverrideRequest.SessionSecurityToken = pelroRioPasswordOverrideRequest.passwordOverrideRequest.SessionSecurityToken;
                PelroRioAuditRequest oPelroRioAuditInfo = new PelroRioAuditRequest();
                // ApplicationMode is fixed to "WEB_PWD_OVRDE" for every override, replacing
                // whatever mode the caller's AuditInfo carried; the other audit fields are copied
                // as given.
                oPelroRioAuditInfo.ApplicationMode = "WEB_PWD_OVRDE";
                oPelroRioAuditInfo.ClientIP = pelroRioPasswordOverrideRequest.passwordOverrideRequest.AuditInfo.ClientIP;
                oPelroRioAuditInfo.ClientMachineName = pelroRioPasswordOverrideRequest.passwordOverrideRequest.AuditInfo.ClientMachineName;
                oPelroRioAuditInfo.ClientOperatingSystem = pelroRioPasswordOverrideRequest.passwordOverrideRequest.AuditInfo.ClientOperatingSystem;
                oPelroRioAuditInfo.ApplicationStartupPath = pelroRioPasswordOverrideRequest.passwordOverrideRequest.AuditInfo.ApplicationStartupPath;
                oPelroRioAuditInfo.AuditActionBy = pelroRioPasswordOverrideRequest.passwordOverrideRequest.AuditInfo.AuditActionBy;
                oPelroRioAuditInfo.AuditUserHomeEntityID = pelroRioPasswordOverrideRequest.passwordOverrideRequest.AuditInfo.AuditUserHomeEntityID;
                oPelroRioAuditInfo.AuditUserRole = pelroRioPasswordOverrideRequest.passwordOverrideRequest.AuditInfo.AuditUserRole;
                oPelroRioAuditInfo.AuditUserSessionStartedAt = pelroRioPasswordOverrideRequest.passwordOverrideRequest.AuditInfo.AuditUserSessionStartedAt;
                oPasswordOverrideRequest.AuditInfo = new PelroRioAuditRequest();
                oPasswordOverrideRequest.AuditInfo = oPelroRioAuditInfo;
                oUserSecurityTextChangeResponse = new PelroRioUserSecurityTextChangeResponse();
                // The instance created on the line above is replaced by the service's return
                // value, so only that return value is inspected.
                oUserSecurityTextChangeResponse = oLSSPasswordManagementService.OverridePassword(oPasswordOverrideRequest);
                if (oUserSecurityTextChangeResponse != null)
                {
                    switch (oUserSecurityTextChangeResponse.Status)
                    {
                        // Only this branch writes to the database. The update runs after the
                        // override call has already returned, so a failure in the update surfaces
                        // as a wrapped exception even though the override call itself completed.
                        case PelroRioPasswordChangeStatus.PasswordModified:
                            oResult.Status = PasswordChangeStatus.PasswordModified;
                            oSB = new StringBuilder();
                            arrParam = new List<IDbDataParameter>();
                            oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                            oSB.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Login with (ROWLOCK) ");
                            oSB.AppendLine(" Set L_Status = 'E' Where L_Id = @L_ID ");
                            // The login row is chosen by the request's UserID, the same ID sent to
                            // the password service.
                            arrParam.Add(oDBAccessor.GetINParameter("@L_ID", Core_String.gFixSQLString(pelroRioPasswordOverrideRequest.passwordOverrideRequest.UserID), DbType.String));

                            oDBAccessor.ExecuteSQL(oSB.ToString(), arrParam.ToArray());

                            break;
                        case PelroRioPasswordChangeStatus.InvalidOldPassword:
                            oResult.Status = PasswordChangeStatus.InvalidOldPassword;
                            break;
                        case PelroRioPasswordChangeStatus.InvalidNewPassword:
                            oResult.Status = PasswordChangeStatus.InvalidNewPassword;
                            break;
                        case PelroRioPasswordChangeStatus.InvalidGroupName:
                            oResult.Status = PasswordChangeStatus.InvalidGroupName;
                            break;
                        case PelroRioPasswordChangeStatus.InvalidUserName:
                            oResult.Status = PasswordChangeStatus.InvalidUserName;
                            break;
                        case PelroRioPasswordChangeStatus.PasswordMismatch:
                            oResult.Status = PasswordChangeStatus.PasswordMismatch;
                            break;
                        case PelroRioPasswordChangeStatus.PasswordChangeFailed:
                            oResult.Status = PasswordChangeStatus.PasswordChangeFailed;
                            break;
                        case PelroRioPasswordChangeStatus.ExceptionOccurred:
                            oResult.Status = PasswordChangeStatus.ExceptionOccurred;
                            break;
                        case PelroRioPasswordChangeStatus.ValidPassword:
                            oResult.Status = PasswordChangeStatus.ValidPassword;
                            break;
                        case PelroRioPasswordChangeStatus.Unknown:
                            oResult.Status = PasswordChangeStatus.Unknown;
                            break;
                        case PelroRioPasswordChangeStatus.InvalidPasswordPolicy:
                            oResult.Status = PasswordChangeStatus.InvalidPasswordPolicy;
                            break;
                        // A status not listed here leaves oResult.Status at its default, but the
                        // message below is still copied.
                        default:
                            break;
                    }
                    // Set for every non-null response, including the failure statuses, so callers
                    // can show the service's own explanation.
                    oResult.StatusMessage = oUserSecurityTextChangeResponse.Message;
                }
                return oResult;
            }
            catch (Exception oEx)
            {
                throw new PelroRioServiceException(oEx);
            }
        }
        #endregion

        #region SentOTP for TwoStep
        /// <summary>
        /// Reads the OTP validity setting and falls back to "120" when it is missing or not an
        /// integer. It then asks the administration service to generate an OTP and passes that OTP
        /// to DB_InsertEmail_Generic for queueing. Finally it blanks OneTimePassword before
        /// returning, so the code travels only through the queued email and never in the reply.
        /// </summary>
        public PelroRioTwoStepAuth SentOTP_For_TwoStep(WAuthorise_TwoStp OWAuthorise_TwoStp)
        {
            PelroRioTwoStepAuth oResult;
            IFINIQDBAccess oDBAccessor;
            StringBuilder oSB;
            List<IDbDataParameter> arrParam = null;
            string sTokenExpiryTime = "";
            try
            {
                LSSAdministrationService oLSSAdministrationService = new LSSAdministrationService();


                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrParam = new List<IDbDataParameter>();
                oSB = new StringBuilder();
                // ISNULL turns a missing Config_Settings row into an empty string, which the check
                // below replaces with the default.
                oSB.AppendLine(" SELECT ISNULL((Select Default_Value From Config_Settings  with (nolock) where Setting_Name = @Config),'') Default_Value ");
                arrParam.Add(oDBAccessor.GetINParameter("@Config", Core_String.gFixSQLString("TwoFactorOTPValidityPeriod"), DbType.String));

                // Upper-casing does not alter a numeric value; the setting is kept as text because
                // the service call takes it as a string.
                sTokenExpiryTime = oDBAccessor.ExecuteStringScalar(oSB.ToString(), arrParam.ToArray(), "").ToUpper();
                int nNumeric;
                // Worked cases: "" becomes "120", "abc" fails the parse and becomes "120", and "
                // 300 " parses after trimming and stays as it is. nNumeric serves only as the out
                // target.
                if ("" == sTokenExpiryTime || !(Int32.TryParse(sTokenExpiryTime.Trim(), out nNumeric)))
                { sTokenExpiryTime = "120"; }


                // The value is passed trimmed, so " 300 " arrives as "300". IsValidOTP applies the
                // same value as a number of seconds.
                oResult = oLSSAdministrationService.senOTP_For_TwoStepAuth(OWAuthorise_TwoStp.GroupID, OWAuthorise_TwoStp.EntityID, OWAuthorise_TwoStp.UserID, OWAuthorise_TwoStp.IPAddress, OWAuthorise_TwoStp.AuthMethod,sTokenExpiryTime.Trim());

                // Passes the OTP as the token argument alongside fixed literal values for the
                // other fields. The helper reports failure by returning false rather than
                // throwing, and this method returns the result either way.
                this.DB_InsertEmail_Generic(OWAuthorise_TwoStp.UserID, "NONSTANDARDREFERANCE", "SendOTP", "100", oResult.OneTimePassword, "Misc");

                // This must come after the queueing call, which reads the OTP from this same
                // object; blanking first would queue an empty code.
                oResult.OneTimePassword = "";

                return oResult;
            }
            catch (Exception oEx)
            {
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oDBAccessor = null;
                oSB = null;
                arrParam = null;
            }
        }
        #endregion

        #region Check Valid OTP
        /// <summary>
        /// Returns "SUCCESS" when the code matches within the window, "UNMATCH" when it is within
        /// the window but differs, and "EXPIRED" when the window has passed. It returns "INVALID"
        /// when there is no row or the stored timestamp cannot be parsed. Only the user's newest
        /// OTP row is checked, so an older code still inside its window gives "UNMATCH".
        /// </summary>
        public string IsValidOTP(WAuthorise_TwoStp_Check oWAuthorise_TwoStp_Check)
        {
            IFINIQDBAccess oDBAccessor;
            StringBuilder oSB;
            List<IDbDataParameter> arrParam = null;
            System.Data.DataTable dtOTP;
            string sTokenExpiryTime = "";
            try
            {
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);               
                arrParam = new List<IDbDataParameter>();
                oSB = new StringBuilder();
                
                // TOP 1 with ORDER BY OTPGeneratedAt DESC picks the most recently generated code
                // for this login.
                oSB.AppendLine(" SELECT Top 1 L_ID,OneTimePassword,OTPGeneratedAt FROM " + PELRORIO_DBN.Instance().CommonDBName + "..LoginTwoStepAuthentication with (NOLOCK) ");
                oSB.AppendLine(" WHERE L_Id = @L_ID Order by OTPGeneratedAt desc ");
                arrParam.Add(oDBAccessor.GetINParameter("@L_ID", Core_String.gFixSQLString(oWAuthorise_TwoStp_Check.UserID), DbType.String));
                                
                dtOTP = oDBAccessor.GetDataTable(oSB.ToString(), arrParam.ToArray());
                
                #region Get Configured Values
                // Repeats the validity-period logic of SentOTP_For_TwoStep, including the "120"
                // fallback, so that sending and checking agree on the window; a change to one
                // should be mirrored in the other.
                oSB = new StringBuilder();
                arrParam = new List<IDbDataParameter>();
                oSB.AppendLine(" SELECT ISNULL((Select Default_Value From Config_Settings  with (nolock) where Setting_Name = @Config),'') Default_Value ");
                arrParam.Add(oDBAccessor.GetINParameter("@Config", Core_String.gFixSQLString("TwoFactorOTPValidityPeriod"), DbType.String));

                sTokenExpiryTime = oDBAccessor.ExecuteStringScalar(oSB.ToString(), arrParam.ToArray(), "").ToUpper();
                int nNumeric;
                if ("" == sTokenExpiryTime || !(Int32.TryParse(sTokenExpiryTime.Trim(), out nNumeric)))
                { sTokenExpiryTime = "120"; }
                #endregion

                // Every path where no usable row exists collapses to "INVALID", so callers cannot
                // tell a missing OTP from an unreadable timestamp.
                if (dtOTP != null)
                {
                    if (dtOTP.Rows.Count > 0)
                    {
                        DateTime oDT;
                        // TryParse guards the later DateTime.Parse of the same text, which
                        // therefore cannot throw.
                        if (DateTime.TryParse (dtOTP.Rows[0]["OTPGeneratedAt"].ToString(), out  oDT))
                        {
                            // The window is inclusive and is measured against local DateTime.Now.
                            // For example, an OTP generated at 10:00:00 with a period of 120 is
                            // accepted up to 10:02:00 and is "EXPIRED" at 10:02:01. Double.Parse
                            // cannot fail here because the value already passed Int32.TryParse.
                            if (DateTime.Parse(dtOTP.Rows[0]["OTPGeneratedAt"].ToString()).AddSeconds(Double.Parse(sTokenExpiryTime.Trim())) >= System.DateTime.Now)
                            {
                                // The expiry check comes before the code comparison, so a wrong
                                // code submitted after expiry reports "EXPIRED", not "UNMATCH".
                                // The comparison is exact and case-sensitive.
                                if (oWAuthorise_TwoStp_Check.OTP == dtOTP.Rows[0]["OneTimePassword"].ToString())
                                {
                                    return "SUCCESS";
                                }
                                else
                                {
                                    return "UNMATCH";
                                }
                            }
                            else
                            {
                                return "EXPIRED";
                            }
                        }
                        else
                        {
                            return "INVALID";
                        }
                    }
                    else
                    {
                        return "INVALID";
                    }
                }
                else
                {
                    return "INVALID";
                }
            }
            catch (Exception oEx)
            {
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oDBAccessor = null;
                oSB = null;
                arrParam = null;
                dtOTP = null;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Chooses the encryption routine from the KeyGenerationMethod entry in the BackEnd section
        /// of the INI file. An empty value or "DEFAULT" encrypts the password alone. The other
        /// recognised value builds crypto parameters from the user ID and password pair and returns
        /// the processor's encrypted value.
        /// </summary>
        private string EncryptPassword(string UserID, string password)
        {
            try
            {
                string Password = string.Empty;
                string sKeyGenerationMethod = string.Empty;
                sKeyGenerationMethod = PELRORIO_INI_READER.Instance().Read("BackEnd", "KeyGenerationMethod", "");
                // The non-short-circuit | evaluates both comparisons, which makes no difference
                // for string equality. The match is case-sensitive, so "default" does not select
                // this branch.
                if (sKeyGenerationMethod == "" | sKeyGenerationMethod == "DEFAULT")
                {
                    Password = new PELRORIO_ENCRYPT_DECRYPT().Encrypt(password);
                }
                else if (sKeyGenerationMethod == "MSDN")
                {
                    // Only this branch uses UserID; it is combined with the password through the
                    // crypto parameter factory.
                    PELRORIO_CRYPARAMS_BASE oCryptoParams = PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(UserID, password, default(PelroRioCyptoContext));
                    PELRORIO_ED_PROCESSOR prcessor = new PELRORIO_ED_PROCESSOR(oCryptoParams);
                    Password = prcessor.Get_Encrypted_Val();//This will be the value to be stored in tables as encrypted password
                }
                return Password;
            }
            catch (Exception oEx)
            {
                // Errors here reach CreateLoginID, which wraps them once more.
                throw new PelroRioServiceException(oEx);
            }
        }
        /// <summary>
        /// Sends six string parameters to the stored procedure Email_Insert_CSP and returns the
        /// procedure call's own boolean result. Any exception is caught, so callers learn of a
        /// failure only through a false return, never through a throw.
        /// </summary>
        private bool DB_InsertEmail_Generic(string struser, string strDealType, string strAction, string strDealId, string strTokenID, string strMisc)
        {
            List<IDbDataParameter> arrParam = null;
            IFINIQDBAccess oDBAccessor = null;
            try
            {

                if (oDBAccessor == null)
                {
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                arrParam = new List<IDbDataParameter>();
                // These values are bound as given; unlike the other queries in this class, none
                // passes through Core_String.gFixSQLString.
                arrParam.Add(oDBAccessor.GetINParameter("@loginid", struser, DbType.String));
                arrParam.Add(oDBAccessor.GetINParameter("@ENS_DealType", strDealType, DbType.String));
                arrParam.Add(oDBAccessor.GetINParameter("@ENS_Action_Name", strAction, DbType.String));
                arrParam.Add(oDBAccessor.GetINParameter("@DealId", strDealId, DbType.String));
                arrParam.Add(oDBAccessor.GetINParameter("@tokenID", strTokenID, DbType.String));
                arrParam.Add(oDBAccessor.GetINParameter("@Misc", strMisc, DbType.String));

                if (oDBAccessor.ExecuteStoredProc("Email_Insert_CSP", arrParam.ToArray())) { return true; };
                return false;
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex);
                // The error is swallowed here, so SentOTP_For_TwoStep continues and returns its
                // result even when queueing fails.
                return false;
            }
            finally
            {
                oDBAccessor = null;
            }
        }
        #endregion
    }
}
