/*
 * Service methods for managing login users under a maker-checker flow: authorising users in
 * batches, listing the applications a user can reach, reading pending proposals for status
 * changes, deletions and detail edits, approving or rejecting them, and raising detail-change
 * proposals. Each method creates its own PELRORIO_LSS_DB and hands the work to it, so no state is
 * shared between calls apart from the LSS_PARAM.Instance() settings. Failures are wrapped in
 * PelroRioServiceException and rethrown, with two exceptions: AuthoriseUser turns per-request
 * failures into failed responses, and WriteStatistics discards errors. Approve and reject share
 * one DB method each and differ only in the action code, "A" or "R".
 */
using System;

using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.Enums.Com;
using PelroRio.DataContracts.Enums.LSS;
using PelroRio.DataContracts.LSS;
using PelroRio.DataContracts.CVP;
using PelroRio.BO.LSSLIB;

namespace PelroRio.Services.LSS
{
    #region LSS Administration Service
    public partial class LSSAdministrationService : ILSSAdministrationService
    {
        /// <summary>
        /// Processes every request in the batch on its own and returns one response per request, in
        /// input order. A request can fail on a duplicate external ID, a role conflict, a missing
        /// group, a failed DB call or an exception. Only an error outside the loop, such as a null
        /// request array, aborts the whole call with an exception.
        /// </summary>
        public AuthorisePelroRioUserResponse[] AuthoriseUser(AuthorisePelroRioUserRequest[] UserAuthorisationRequest,
            
            PelroRio.DataContracts.LSS.PelroRioAuditRequest AuditInfo )
        {

            // Declared outside the try so the finally block can clear it on every exit path.
            PELRORIO_LSS_DB objLSS = null;

            try
            {
                objLSS = new PELRORIO_LSS_DB();
                System.Text.StringBuilder strLogMessageBldr = new System.Text.StringBuilder();

                List<AuthorisePelroRioUserResponse> Responses = new List<AuthorisePelroRioUserResponse>();

                // Each iteration adds exactly one response to Responses. The early-exit branches
                // add theirs before "continue", and every other path, including a caught
                // exception, reaches the Add at the end of the loop body.
                foreach (AuthorisePelroRioUserRequest Request in UserAuthorisationRequest)
                {

                    AuthorisePelroRioUserResponse objResp = new AuthorisePelroRioUserResponse();

                    try
                    {
                        string strMsg1 = string.Empty; string strMsg2 = string.Empty;
                        PELRORIO_Login_Info objLoginInfo;
                        // Only the flag "E" reads the "Login" table. Any other value, including
                        // null, reads "NewLogin", and the flag is compared exactly as given, with
                        // no trimming or case change.
                        if (Request.UserTableFlag == "E")
                        {
                            objLoginInfo = LSSCommonDB.DB_Read_LoginData("Login", Request.UserID);
                        }
                        else
                        {
                            objLoginInfo = LSSCommonDB.DB_Read_LoginData("NewLogin", Request.UserID);
                        }

                        // The requested active flag is set on the loaded record before any check
                        // runs, so Authorise_User_Login receives it through objLoginInfo.
                        objLoginInfo.p_Active = Request.AuthoriseFlag;
                        // The ordinal comparison against "" is positive only for a non-empty ID,
                        // for example "EXT01" compared with "" gives a positive result. The group
                        // duplicate check therefore runs only when authorising a user who has an
                        // external ID; a null or empty ID skips it.
                        if (Request.AuthoriseFlag && (string.CompareOrdinal(objLoginInfo.p_ExternalID ?? "", "") > 0))
                        {
                            if (objLSS.IsExternalIDDuplicatedInGroup(objLoginInfo.p_ExternalID, objLoginInfo.p_U_Id, objLoginInfo.p_L_Id, null) == true)
                            {
                                // In this branch the response UserID comes from the loaded
                                // record's p_L_Id rather than Request.UserID, and the failure is
                                // also written to the error log with the auditing user and
                                // application mode.
                                objResp.RequestProcessed = false;
                                objResp.ProcessResponseMessage = string.Format("Operation failed! Same external id [{0}] cannot be mapped for multiple users in the group [{1}]"
                                    , objLoginInfo.p_ExternalID, objLoginInfo.p_U_Id);
                                objResp.UserID = objLoginInfo.p_L_Id;
                                Responses.Add(objResp);

                                modLSSCommon.WriteErrorLog(string.Format("Authorize operation failed for user [{0}]! Same external id [{1}] cannot be mapped for multiple users in the group [{2}]"
                                    , objLoginInfo.p_L_Id, objLoginInfo.p_ExternalID, objLoginInfo.p_U_Id), AuditInfo.AuditActionBy, AuditInfo.ApplicationMode);
                                continue;
                            }
                        }

                        // The role-conflict check runs whenever the setting is on, whether the
                        // request authorises or deactivates and whether or not an external ID is
                        // present.
                        if (LSS_PARAM.Instance().RestrictConflictingRolesOfExternalUserInLSS)
                        {
                            string strMsg = string.Empty;
                            int intRetCode = 0;

                            // The checked cast throws OverflowException when the entity ID is
                            // outside the int range. The per-request catch then turns that into a
                            // failed response for this user only.
                            if (objLSS.IsExternalUserIDAlreadyMappped(new ExternalUserRoleConflictCheckRequest()
                            {
                                ExternalUserID = objLoginInfo.p_ExternalID,
                                PelroRioEntityID = checked((int)objLoginInfo.p_EnityID),
                                PelroRioGroupID = objLoginInfo.p_U_Id,
                                PelroRioGroupRole = objLoginInfo.LoginRole,
                                PelroRioUserID = objLoginInfo.p_L_Id
                            }, ref strMsg, ref intRetCode))
                            {

                                objResp.RequestProcessed = false;
                                // strMsg is filled by IsExternalUserIDAlreadyMappped through its
                                // ref parameter and carries the conflict details back to the
                                // caller.
                                objResp.ProcessResponseMessage = "Operation failed! " + strMsg;
                                objResp.UserID = objLoginInfo.p_L_Id;
                                Responses.Add(objResp);

                                continue;
                            }
                        }
                        

                        DataTable dtGroup;

                        //When multiple login request is being authorized, will search the group in new user table always, because external group is added automatically as part of batch upload
                        //So, group authorized in the new table section of input file, the same group in external group table section of input file will be searched
                        //Then an error will be thrown by following logic in many cases, to prevent this error, following logic has been followed for batch upload
                        dtGroup = objLSS.GetGroupInfoByID(Request.GroupTableFlag, Request.GroupID);
                        // The fallback to the external group table applies only to batches. For
                        // example, a single request with flag "N" and an unknown group gets the
                        // "No group found" response, while the same request inside a two-request
                        // batch is looked up again with "E". Trim and ToUpper make " n" match as
                        // well.
                        if (Request.GroupTableFlag.Trim().ToUpper() == "N" && dtGroup.Rows.Count <= 0 && UserAuthorisationRequest.Count() > 1)
                        {
                            dtGroup = objLSS.GetGroupInfoByID("E", Request.GroupID);
                        }

                        List<PelroRioGroupInfoDTO> lstGroups = new List<PelroRioGroupInfoDTO>();
                        // Every group row is converted to a DTO, but only the first one is used
                        // below.
                        lstGroups = dtGroup.Rows.Cast<DataRow>().Select(dr => dr).Select(dr => objLSS.GetGroupInfoDTOFromRow(dr, DataRowVersion.Current)).ToList();

                        

                        if (lstGroups.Count > 0)
                        {
                            PelroRioGroupInfoDTO objGroup = lstGroups[0];
                            // objGroup is passed by ref and written back into the list afterwards,
                            // so the list holds the version Authorise_User_Login may have changed.
                            // strMsg1 and strMsg2 carry the DB messages for the failure path.
                            Database_Transaction_Response enuResult = objLSS.Authorise_User_Login(ref objGroup, ref objLoginInfo, AuditInfo.ClientIP, AuditInfo.AuditActionBy, AuditInfo.AuditUserHomeEntityID, AuditInfo.AuditUserSessionStartedAt, AuditInfo.ApplicationMode, AuditInfo.ApplicationStartupPath, AuditInfo.ClientMachineName, AuditInfo.ClientOperatingSystem, ref strMsg1, ref strMsg2);
                            lstGroups[0] = objGroup;
                            if (enuResult == Database_Transaction_Response.Db_Successful)
                            {
                                objResp.RequestProcessed = true;
                                objResp.UserID = Request.UserID;
                                objResp.ProcessResponseMessage = string.Empty;
                            }
                            else
                            {
                                if (string.CompareOrdinal(strMsg1 ?? "", "") <= 0)
                                    strLogMessageBldr.Append(strMsg1).AppendLine();
                                if (string.CompareOrdinal(strMsg2 ?? "", "") <= 0)
                                    strLogMessageBldr.Append(strMsg2).AppendLine();

                                objResp.RequestProcessed = false;
                                objResp.UserID = Request.UserID;
                                // Both DB messages are joined with a CRLF, so a failure can report
                                // two lines.
                                objResp.ProcessResponseMessage = strMsg1 + "\r\n" + strMsg2;
                            }
                        }
                        else
                        {
                            objResp.RequestProcessed = false;
                            objResp.UserID = Request.UserID;
                            objResp.ProcessResponseMessage = "No group [" + Request.GroupID + "] found in the system";

                        }

                    }
                    catch (Exception ex)
                    {
                        // A failure here is reported only in this request's response, using the
                        // innermost exception's message, and the loop moves on to the next
                        // request.
                        objResp.RequestProcessed = false;
                        objResp.UserID = Request.UserID;
                        objResp.ProcessResponseMessage = ex.GetBaseException().Message;
                        new PelroRioServiceException(ex, LogDestination.DISKFILE);
                    }

                    Responses.Add(objResp);
                }


                return Responses.ToArray();
            }
            catch (Exception ex)
            {
                if (!(AuditInfo == null))
                {
                    throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
                }
                else
                {
                    throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
                }
            }
            finally
            {

                // Runs after both the return and the rethrow, dropping the reference to the DB
                // object.
                objLSS = null;

            }

        }


        /// <summary>
        /// Returns the applications visible to the session user. Which query runs depends on the
        /// maker-checker flag and, when that flag is on, on whether access is resolved by division
        /// or by group.
        /// </summary>
        public PelroRioApplicationQueryResponse[] GetApplications(PelroRioApplicationQueryRequest Request)
        {

            PELRORIO_LSS_DB objLSS = null;

            try
            {


                objLSS = new PELRORIO_LSS_DB();

                // If MakerCheckerEnabled is false, DB_Get_Application runs with an empty filter.
                // If it is true and access is by DIVISION, the division query runs with
                // QueryingGroupID converted to an integer. A non-numeric ID makes that conversion
                // throw, and the catch below wraps the error. In every other case the group query
                // runs and receives the AppAccessQueryBasedOn value itself.
                return (Request.MakerCheckerEnabled ? ((Request.AppAccessQueryBasedOn == ApplicationAccessBasedOn.DIVISION) ? objLSS.DB_Get_Application_MC_Division(Request.SessionUserID, Request.SessionUserRole, Request.SessionUserHomeEntityID, Request.ApplicationAccessFilter, Conversions.ToInteger(Request.QueryingGroupID), Conversions.ToString(Request.QueryingGroupEntityID) , Request.QueryingUserID)
                    : objLSS.DB_Get_Application_MC_Group(Request.SessionUserID, Request.SessionUserRole, Request.SessionUserHomeEntityID, Request.ApplicationAccessFilter, Request.QueryingGroupID, Conversions.ToString(Request.QueryingGroupEntityID),Request.QueryingUserID,Request.AppAccessQueryBasedOn)) 
                    : objLSS.DB_Get_Application(Request.SessionUserID, Request.SessionUserRole, Request.SessionUserHomeEntityID, "")).ToList<PelroRioApplicationQueryResponse>().ToArray();

            }
            catch (Exception ex)
            {

                if (!(Request == null))
                {
                    throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
                }
                else
                {
                    throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
                }

            }
            finally
            {

                objLSS = null;
            }
        }

        /// <summary>
        /// Writes a login statistics line for the session user.
        /// </summary>
        public void WriteStatistics(string SessionUserID, string LogMessage, bool AppendToFile)
        {
            // Any error while writing is swallowed, so writing statistics never fails the caller.
            try
            {
                PelroRio.BO.LSSLIB.modLSSCommon.WriteLoginStatistics(LogMessage, SessionUserID, AppendToFile);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the session state recorded for the user, and throws if validation fails instead
        /// of returning a default.
        /// </summary>
        public PelroRioLoginSessionState GetUserLoginSessionState(string PelroRioUserID)
        {
            try
            {
                // Suspicious is only the starting value. DB_ValidateLoginSession overwrites it
                // through the ref argument, and it is returned only when that call reports
                // success.
                PelroRioLoginSessionState enuLoginSessionState = PelroRioLoginSessionState.Suspicious;
                var objLSS = new PELRORIO_LSS_DB();
                if (objLSS.DB_ValidateLoginSession(PelroRioUserID, string.Empty, ref enuLoginSessionState) == false)
                {
                    throw new Exception("Failed to validate login session state!");
                }
                else
                {
                    return enuLoginSessionState;
                }
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);

            }
        }

        /// <summary>
        /// Builds code/value pairs from the department column named by the DB call, where each pair
        /// uses the same field for both its code and its value.
        /// </summary>
        public CVPair[] GetDepartmentList()
        {
            try
            {
                string strCommonField = string.Empty;
                string strFieldFriendlyName = string.Empty;

                List<CVPair> lstCVPair = new List<CVPair>();

                PELRORIO_LSS_DB objLSSDB = new PELRORIO_LSS_DB();


                // GetDepartmentList returns the table and also sets strCommonField, the name of
                // the column read below, through its ref argument.
                DataTable Dt = objLSSDB.GetDepartmentList(ref strCommonField, ref strFieldFriendlyName);
                // When the DB yields no rows, a one-column table under the same column name is
                // built with two fixed departments, so the result always has at least two entries.
                if (Dt == null || Dt.Rows.Count <= 0)
                {
                    Dt = new DataTable();
                    Dt.Columns.Add(strCommonField);
                    Dt.Rows.Add(new object[1] { "Treasury" });
                    Dt.Rows.Add(new object[1] { "Non Treasury" });
                }

                foreach (DataRow drw in Dt.Rows)
                {
                    lstCVPair.Add(new CVPair()
                    {
                        Code = Conversions.ToString(drw.GetRecordValue(strCommonField)),
                        Value = Conversions.ToString(drw.GetRecordValue(strCommonField))
                    });
                }


                return lstCVPair.ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Lists pending maker proposals to change login status that the session user can see, with
        /// no filter applied.
        /// </summary>
        public UserStatusModificationMakerRequest[] GetPendingMakerRequestsForLoginStatusModification(string SessionUserID, string SessionUserRole)
        {
            DataTable Dt = null;
            try
            {
                List<UserStatusModificationMakerRequest> Responses = null;

                PELRORIO_LSS_DB objLSSDB = new PELRORIO_LSS_DB();



                // If the DB call reports anything other than success, the method returns an empty
                // array rather than an error, so callers cannot tell "no proposals" apart from a
                // failed read.
                if (objLSSDB.GetLoginStatusUpdateProposals(ref Dt, SessionUserID, SessionUserRole, FilterOn.NoFilter, string.Empty)
                    == Database_Transaction_Response.Db_Successful)
                {
                    // Dt is filled by GetLoginStatusUpdateProposals through its ref argument
                    // before it is converted here.
                    Responses = Dt.ToList<UserStatusModificationMakerRequest>();
                }
                else
                {
                    Responses = new List<UserStatusModificationMakerRequest>();
                }


                return Responses.ToArray();
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex);

            }
            finally
            {
                Dt = null;
            }
        }

        /// <summary>
        /// Lists pending user deletion proposals visible to the session user; a non-successful DB
        /// result also yields an empty array here.
        /// </summary>
        public UserDeletionMakerRequest[] GetPendingMakerRequestsForUserDeletion(string SessionUserID, string SessionUserRole)
        {
            try
            {

                List<UserDeletionMakerRequest> Responses;

                DataTable Dt = null;
                PELRORIO_LSS_DB objLSSDB = new PELRORIO_LSS_DB();



                if (objLSSDB.GetLoginDeletionProposals(ref Dt, SessionUserID, SessionUserRole, FilterOn.NoFilter, string.Empty)
                    == Database_Transaction_Response.Db_Successful)
                {
                    Responses = Dt.ToList<UserDeletionMakerRequest>();
                }
                else
                {
                    Responses = new List<UserDeletionMakerRequest>();
                }


                return Responses.ToArray();
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex);

            }
        }


        /// <summary>
        /// Approves a login status proposal by passing action code "A" to the shared override
        /// action. The remark gets the application mode appended in brackets, for example remark
        /// "ok" with mode "WEB" becomes "ok [WEB]".
        /// </summary>
        public bool ApproveMakerRequestForLoginStatusModification(LSSCommonCheckerRequest Request)
        {
            try
            {
                PELRORIO_LSS_DB objLSSDB = new PELRORIO_LSS_DB();

                // ProposalID is converted to a string for this DB method, while the session start
                // time is passed as it is.
                return objLSSDB.PerformCheckerLoginStatusOverrideAction(Request.AuditInfo.AuditActionBy, Request.AuditInfo.AuditUserHomeEntityID, Request.Remark + " [" + Request.AuditInfo.ApplicationMode + "]", Request.AuditInfo.ClientMachineName, Request.AuditInfo.ClientOperatingSystem, Request.AuditInfo.ClientIP, "A" , Conversions.ToString(Request.ProposalID), Request.ProposalTimeStamp, Request.AuditInfo.AuditUserSessionStartedAt, Request.AuditInfo.ApplicationMode, Request.AuditInfo.ApplicationStartupPath);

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
        /// Approves a deletion proposal with action code "A". Unlike the status methods, this one
        /// converts the session start time to a string and passes ProposalID as it is, together
        /// with the auditing user's role.
        /// </summary>
        public bool ApproveMakerRequestForUserDeletion(LSSCommonCheckerRequest Request)
        {
            try
            {
                PELRORIO_LSS_DB objLSSDB = new PELRORIO_LSS_DB();
                return objLSSDB.PerformCheckerUserDeleteAction(Request.AuditInfo.AuditActionBy, Request.Remark + " [" + Request.AuditInfo.ApplicationMode + "]", Request.AuditInfo.AuditUserHomeEntityID, Request.AuditInfo.ClientIP, "A", Request.ProposalID, Request.AuditInfo.ClientMachineName, Request.ProposalTimeStamp, Conversions.ToString(Request.AuditInfo.AuditUserSessionStartedAt), Request.AuditInfo.ApplicationMode, Request.AuditInfo.ApplicationStartupPath, Request.AuditInfo.ClientOperatingSystem, Request.AuditInfo.AuditUserRole);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Rejects a login status proposal. It makes the same call as the approval except for
        /// action code "R".
        /// </summary>
        public bool RejectMakerRequestForLoginStatusModification(LSSCommonCheckerRequest Request)
        {
            try
            {
                PELRORIO_LSS_DB objLSSDB = new PELRORIO_LSS_DB();

                return objLSSDB.PerformCheckerLoginStatusOverrideAction(Request.AuditInfo.AuditActionBy, Request.AuditInfo.AuditUserHomeEntityID, Request.Remark + " [" + Request.AuditInfo.ApplicationMode + "]", Request.AuditInfo.ClientMachineName,  Request.AuditInfo.ClientOperatingSystem, Request.AuditInfo.ClientIP, "R" ,Conversions.ToString(Request.ProposalID), Request.ProposalTimeStamp, Request.AuditInfo.AuditUserSessionStartedAt, Request.AuditInfo.ApplicationMode, Request.AuditInfo.ApplicationStartupPath);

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
        /// Rejects a deletion proposal. It makes the same call as
        /// ApproveMakerRequestForUserDeletion except for action code "R".
        /// </summary>
        public bool RejectMakerRequestForUserDeletion(LSSCommonCheckerRequest Request)
        {
            try
            {
                PELRORIO_LSS_DB objLSSDB = new PELRORIO_LSS_DB();
                return objLSSDB.PerformCheckerUserDeleteAction(Request.AuditInfo.AuditActionBy, Request.Remark + " [" + Request.AuditInfo.ApplicationMode + "]", Request.AuditInfo.AuditUserHomeEntityID, Request.AuditInfo.ClientIP, "R", Request.ProposalID, Request.AuditInfo.ClientMachineName, Request.ProposalTimeStamp, Conversions.ToString(Request.AuditInfo.AuditUserSessionStartedAt), Request.AuditInfo.ApplicationMode, Request.AuditInfo.ApplicationStartupPath, Request.AuditInfo.ClientOperatingSystem, Request.AuditInfo.AuditUserRole);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the status maintenance record of the searched user, or a placeholder record with
        /// every field empty.
        /// </summary>
        public PelroRioStatusMaintenanceDTO GetStatusMaintenanceInfoOfUser(string SessionUserId, string SessionUserRole, string SearchedUserId)
        {
            DataTable dt = null;
            try
            {

                PELRORIO_LSS_DB objLSSDB = new PELRORIO_LSS_DB();
                List<PelroRioStatusMaintenanceDTO> lstInfo = new List<PelroRioStatusMaintenanceDTO>();

                // The first query serves only as a gate. The status query runs only when it
                // returns exactly one row, so zero or several rows lead to the placeholder.
                dt = objLSSDB.DB_Get_Login_StatusMaintenanceInfo(SessionUserId, SessionUserRole, SearchedUserId);

                if (dt != null && dt.Rows.Count == 1)
                {
                    PELRORIO_LoginStatus_DB objLoginStatusDB = new PELRORIO_LoginStatus_DB();
                    // dt is replaced by the status rows of the searched user, and only the first
                    // mapped row is returned.
                    dt = objLoginStatusDB.DB_Get_LoginStatus_By_User(SearchedUserId);
                    lstInfo = dt.ToList<PelroRioStatusMaintenanceDTO>();
                }


                // The placeholder keeps First() from throwing on an empty list, so callers always
                // get an object back.
                if (lstInfo.Count <= 0)
                {
                    lstInfo = new List<PelroRioStatusMaintenanceDTO>();

                    lstInfo.Add(new PelroRioStatusMaintenanceDTO()
                    {
                        CurrentStatus = string.Empty,
                        CurrentStatusDescription = string.Empty,
                        MakerProposedStatus = string.Empty,
                        ProposedStatus = string.Empty,
                        ProposedStatusDescription = string.Empty,
                        Reason = string.Empty,
                        UserID = string.Empty,
                        GroupID = string.Empty
                    }
                    );
                }

                return lstInfo.ToArray().First();

            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);

            }
            finally
            {
                dt = null;
            }
        }


        /// <summary>
        /// Raises a maker proposal to change a user's details. When the conflict setting is on, it
        /// first refuses a change whose external ID is already mapped in a way that conflicts with
        /// the role.
        /// </summary>
        public PelroRioCommonResponse CreateChangeRequestForUserInfo(PelroRioUserInfoDTO UserInfo,string MakerUserID,string MakerGroupID,string MakerIP , PelroRioApplicationType ApplicationType)
        {
            PELRORIO_LSS_DB objLSS = null;
            PELRORIO_Login_Info objPELRORIO_Login_Info = null;
            try
            {
                objLSS = new PELRORIO_LSS_DB();

                if (LSS_PARAM.Instance().RestrictConflictingRolesOfExternalUserInLSS)
                {
                    string strMsg = string.Empty;
                    int intRetCode = 0;

                    // PelroRioUserID is filled with the login ID here, as in AuthoriseUser.
                    // The checked cast throws on entity IDs outside the int
                    // range, and that exception is rethrown to the caller.
                    if (objLSS.IsExternalUserIDAlreadyMappped(new ExternalUserRoleConflictCheckRequest()
                    {
                        ExternalUserID = UserInfo.ExternalUserID,
                        PelroRioEntityID = checked((int)UserInfo.UserEntityID),
                        PelroRioGroupID = UserInfo.GroupID,
                        PelroRioGroupRole = UserInfo.UserRole,
                        PelroRioUserID = UserInfo.UserID
                    }, ref strMsg, ref intRetCode))
                    {
                        // A conflict returns a failed response straight away, and no proposal is
                        // created.
                        return new PelroRioCommonResponse()
                        {
                            Status = PelroRioProcessStatus.Failed,
                            ResponseMessage = "Operation failed! " + strMsg
                        };
                    }
                }


                PelroRioCommonResponse objResp = new PelroRioCommonResponse();
                // The DTO is converted into the login record shape that the proposal call expects.
                objPELRORIO_Login_Info = GetUserInfoBOFromDTO(UserInfo);

                // ResponseMessage is passed by ref, so the DB call can write its message straight
                // into the response on both success and failure.
                if (objLSS.Make_Proposal_For_Modifying_User_Details(objPELRORIO_Login_Info, MakerIP, MakerUserID, MakerGroupID, ref objResp.ResponseMessage) == Database_Transaction_Response.Db_Successful)
                {
                    objResp.Status = PelroRioProcessStatus.Success;
                }
                else
                {
                    objResp.Status = PelroRioProcessStatus.Failed;
                }

                return objResp;


            }
            catch (Exception ex)
            {

                if (!string.IsNullOrEmpty(MakerUserID))
                {
                    throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
                }
                else
                {
                    throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
                }


            }
            finally
            {

                objLSS = null; objPELRORIO_Login_Info = null;
            }

        }

        /// <summary>
        /// Lists pending proposals to edit user details that the session user can see; a
        /// non-successful DB result yields an empty array.
        /// </summary>
        public UserDetailsEditMakerRequest[] GetPendingMakerRequestsForEditedUserDetails(string SessionUserID,string SessionUserRole)
        {
            DataTable Dt = null;
            try
            {
                List<UserDetailsEditMakerRequest> Responses = null;

                PELRORIO_LSS_DB objLSSDB = new PELRORIO_LSS_DB();



                // Dt is filled through the ref argument and converted only when the DB call
                // reports success.
                if (objLSSDB.GetUserDetailsUpdateProposals(ref Dt, SessionUserID, SessionUserRole, FilterOn.NoFilter, string.Empty )
                    == Database_Transaction_Response.Db_Successful)
                {
                    Responses = Dt.ToList<UserDetailsEditMakerRequest>();
                }
                else
                {
                    Responses = new List<UserDetailsEditMakerRequest>();
                }


                return Responses.ToArray();
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex);

            }
            finally
            {
                Dt = null;
            }
        }

        /// <summary>
        /// Approves a user-details edit proposal with action code "A", using the same remark format
        /// and audit fields as the other approvals.
        /// </summary>
        public bool ApproveMakerRequestForUserDetailsModification(LSSCommonCheckerRequest Request)
        {
            try
            {
                PELRORIO_LSS_DB objLSSDB = new PELRORIO_LSS_DB();

                // The session start time is converted to a string here, as in the deletion
                // methods, and ProposalID is passed as it is.
                return objLSSDB.PerformCheckerActionOnUserDetailsEdit(Request.AuditInfo.AuditActionBy, Request.Remark + " [" + Request.AuditInfo.ApplicationMode + "]", Request.AuditInfo.AuditUserHomeEntityID, Request.AuditInfo.ClientIP, "A", Request.ProposalID, Request.AuditInfo.ClientMachineName, Request.ProposalTimeStamp, Conversions.ToString( Request.AuditInfo.AuditUserSessionStartedAt), Request.AuditInfo.ApplicationMode, Request.AuditInfo.ApplicationStartupPath , Request.AuditInfo.ClientOperatingSystem );

            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex);

            }
            finally
            {

            }

        }
    }
    #endregion

}
