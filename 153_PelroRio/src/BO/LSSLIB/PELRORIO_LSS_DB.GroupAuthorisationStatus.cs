/*
 * Builds maker proposals that change a group's authorisation status, and applies or rejects such
 * proposals as the checker step. It also offers two lookups: departments for a group and
 * group-division info for application access. On the maker path,
 * Make_Proposal_For_Modifying_AuthorisationStatus_OfAllUsersInAGroup reads the group row and turns
 * it into a DTO. CreateMakerProposalForUpdatingGroupAuthorisationStatus then has
 * GetMakerProposalForGroupData build a one-row DataSet, adds the proposed flag, and sends it as
 * XML to USP_Group_Maker. On the checker path,
 * PerformCheckerActionOnExistingUserAuthorisationStatusUpdate opens a transaction and loads the
 * pending proposal through GetExistingUserAuthStatusUpdateProposalData. It records the checker
 * decision and, on approval, applies the flag through Authorise_User_Login, committing or rolling
 * back at every exit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Microsoft.VisualBasic;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.LSS;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.BO.LSSLIB
{
    internal partial class PELRORIO_LSS_DB
    {
        /// <summary>
        /// Returns DB_Unsuccessful when the group lookup does not yield exactly one row, and
        /// Db_Error when the row cannot be turned into a DTO. Otherwise it returns whatever the
        /// proposal step returns.
        /// </summary>
        internal Database_Transaction_Response Make_Proposal_For_Modifying_AuthorisationStatus_OfAllUsersInAGroup(string GroupId, bool ProposedActiveFlag, string Reason,
            string MakerUserID, string MakerGroupID, string MakerRequestIP,
            ref string ResponseMessage)
        {
            try
            {
                // Read existing group DTO
                DataTable dtGroup = GetGroupInfoByID("E", GroupId);
                PelroRioGroupInfoDTO GroupDTO = new PelroRioGroupInfoDTO();
                // Zero rows and duplicate rows are both rejected, so the proposal is only built
                // from one unambiguous group record.
                if (dtGroup == null || dtGroup.Rows.Count != 1)
                {
                    ResponseMessage = "Group data not found!";
                    return Database_Transaction_Response.DB_Unsuccessful;
                }

                // Retrofit to new GroupDTO structure
                GroupDTO = GetGroupInfoDTOFromRow(dtGroup.Rows[0], DataRowVersion.Current);
                if (GroupDTO == null)
                {
                    ResponseMessage = "Group DTO creation failed!";
                    return Database_Transaction_Response.Db_Error;
                }
                // The proposal is tagged as an update ("U") with subtype GASUR. GASUR is one of
                // the two subtypes the checker-side query accepts, alongside UASUR.
                return CreateMakerProposalForUpdatingGroupAuthorisationStatus(GroupDTO,
                    MakerUserID, MakerGroupID, MakerRequestIP, "U", MakerIUDSubType.GASUR,
                    ProposedActiveFlag,
                    ref ResponseMessage);
            }
            catch (Exception exc)
            {
                throw;
            }
        }
        /// <summary>
        /// Builds an untyped DataSet holding one table and one row: the maker audit fields followed
        /// by the group's fields. Columns are added without a type, so every value is stored as a
        /// string. A null or empty TableName falls back to "Group". The only caller in this file
        /// passes "Group" and then looks the table up by that name, so the two must match.
        /// </summary>
        private DataSet GetMakerProposalForGroupData(PelroRioGroupInfoDTO GroupDTO,
            string MakerUserID, string MakerGroupID, string MakerIP,
            string IUDType, MakerIUDSubType IUDSubType,
            string TableName)
        {
            try
            {
                if (string.IsNullOrEmpty(TableName))
                {
                    TableName = "Group";
                }

                // The DataSet name becomes the root element of the XML produced later by GetXml,
                // so the stored procedure sees that root name.
                DataSet dsMakerAction = new DataSet("dsMakerAction");
                DataTable dtAction = dsMakerAction.Tables.Add(TableName);
                dtAction.Columns.Add("U_Id");
                dtAction.Columns.Add("Maker_ActionBy");
                dtAction.Columns.Add("Maker_GroupID");
                dtAction.Columns.Add("Maker_IUDType");
                dtAction.Columns.Add("Maker_IUDSubType");
                dtAction.Columns.Add("Maker_Request_IP");
                dtAction.Columns.Add("U_Status");
                dtAction.Columns.Add("Name");
                dtAction.Columns.Add("Group");
                dtAction.Columns.Add("Address");
                dtAction.Columns.Add("Mobile");
                dtAction.Columns.Add("Phone");
                dtAction.Columns.Add("Fax");
                dtAction.Columns.Add("Email");
                dtAction.Columns.Add("U_LogonHoursBitmap");
                dtAction.Columns.Add("Group_Admin");
                dtAction.Columns.Add("Group_Aut");

                DataRow dr = dtAction.NewRow();
                dr["U_Id"] = GroupDTO.p_U_Id;
                dr["Maker_ActionBy"] = MakerUserID;
                dr["Maker_GroupID"] = MakerGroupID;
                dr["Maker_IUDType"] = IUDType;
                // The enum member name, not its numeric value, is stored, e.g. "GASUR".
                dr["Maker_IUDSubType"] = IUDSubType.ToString();
                dr["Maker_Request_IP"] = MakerIP;
                dr["U_Status"] = GroupDTO.p_U_Status;
                dr["Name"] = GroupDTO.p_Name;
                dr["Group"] = GroupDTO.p_Group;
                dr["Address"] = GroupDTO.p_Address;
                dr["Mobile"] = GroupDTO.p_Mobile;
                dr["Phone"] = GroupDTO.p_Phone;
                dr["Fax"] = GroupDTO.p_Fax;
                dr["Email"] = GroupDTO.p_Email;
                dr["U_LogonHoursBitmap"] = GroupDTO.p_LogonHoursBitmap;
                dr["Group_Admin"] = GroupDTO.p_Group_Admin;
                dr["Group_Aut"] = GroupDTO.p_Group_Aut;

                dtAction.Rows.Add(dr);

                // AcceptChanges marks the new row as Unchanged. GetXml still writes current
                // values, so this does not affect the serialised proposal.
                dtAction.AcceptChanges();
                dsMakerAction.AcceptChanges();
                return dsMakerAction;
            }
            catch (Exception exc)
            {
                throw;
            }
        }
        private Database_Transaction_Response CreateMakerProposalForUpdatingGroupAuthorisationStatus(PelroRioGroupInfoDTO GroupDTO,
            string MakerUserID, string MakerGroupID, string MakerIP,
            string IUDType, MakerIUDSubType IUDSubType, bool ProposedAuthorisationFlag,
            ref string MakerActionResponse)
        {
            IDbDataParameter[] oParams;
            IFINIQDBAccess accessor = null;

            // Exactly two parameters are used: the XML input and the message output.
            oParams = new IDbDataParameter[2];

            try
            {
                DataSet dsMakerAction = this.GetMakerProposalForGroupData(GroupDTO,
                    MakerUserID, MakerGroupID, MakerIP,
                    IUDType, IUDSubType, "Group");

                // Guards against a missing table or row before index 0 is read below.
                if (dsMakerAction == null || dsMakerAction.Tables.Contains("Group") == false || dsMakerAction.Tables["Group"].Rows.Count <= 0)
                {
                    MakerActionResponse = "Failed to retrieve maker proposal data!";
                    return Database_Transaction_Response.Db_Error;
                }

                var dtAction = dsMakerAction.Tables["Group"];
                // This column is added after the row exists and is typed as bool, so GetXml writes
                // it as "true" or "false".
                dtAction.Columns.Add("ProposedAuthorisationFlag", typeof(bool));
                dtAction.Rows[0]["ProposedAuthorisationFlag"] = ProposedAuthorisationFlag;
                dtAction.AcceptChanges();

                dsMakerAction.AcceptChanges();

                StringBuilder sbXml = new StringBuilder();
                // Strips the default xmlns attribute text from the XML, so the stored procedure
                // receives elements without a namespace.
                sbXml.Append(dsMakerAction.GetXml().ToString().Replace("xmlns=\"http://tempuri.org/dsMakerAction.xsd\"", ""));

                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oParams[0] = accessor.GetINParameter("@xmlGroup", sbXml.ToString(), DbType.String);
                // The output message is sized at 200 characters.
                oParams[1] = accessor.GetOUTParameter("@msgOut", 200, DbType.String);

                accessor.ExecuteStoredProc("USP_Group_Maker", oParams);

                // string.Compare(x, "") > 0 holds only for a non-empty string. For example, a
                // returned "" compares as 0 and leads to the success branch.
                if (Information.IsDBNull(oParams[1].Value) == false && string.Compare(Convert.ToString(oParams[1].Value), "") > 0)
                {
                    MakerActionResponse = Convert.ToString(oParams[1].Value);
                    return Database_Transaction_Response.Db_Error;
                }
                else
                {
                    return Database_Transaction_Response.Db_Successful;
                }
            }
            catch (Exception exc)
            {
                throw;
            }
            finally
            {
                oParams = null;
            }
        }

        /// <summary>
        /// Applies a checker's decision to a pending authorisation-status proposal inside one
        /// transaction on the common database. "A" approves the proposal and applies the proposed
        /// active flag to the user. "R" rejects it and commits only the checker status update. Any
        /// other flag rolls back. Every return path commits or rolls back explicitly. When the
        /// proposal cannot be loaded, the reason goes to the error log and ActionResponseMessage is
        /// left as passed in.
        /// </summary>
        internal bool PerformCheckerActionOnExistingUserAuthorisationStatusUpdate(string Checker_Name,
            string Checker_Remark, int CheckerUserHomeEntityID,
            string Checker_Response_IP, string Checker_APR_Status,
            long Proposal_ID, string CurrentHostName, byte[] ProposalTimeStamp, string UserSessionStartedAt,
            string ApplicationMode, string ApplicationStartupPath, string CurrentHostOSName,
            ref string ActionResponseMessage)
        {
            IFINIQDBAccess accessor = null;
            PelroRioTransaction oTrans = null;
            try
            {
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oTrans = accessor.BeginTransaction(OnErrorAction.RollBack);

                // Read proposal data
                string LoginID = string.Empty;
                string GroupID = string.Empty;
                bool ProposedActiveStatus = false;
                // The proposal is read through the same accessor as the transaction. The timestamp
                // match means a proposal changed since the checker loaded it is not found, and the
                // whole action is rolled back.
                if (!GetExistingUserAuthStatusUpdateProposalData(Proposal_ID, ProposalTimeStamp, ref LoginID, ref GroupID, ref ProposedActiveStatus, accessor))
                {
                    oTrans = accessor.RollBackTransaction();
                    return false;
                }

                // Update maker and checker action status
                if (!this.UpdateCheckerStatus(Checker_Name, Checker_Remark, Checker_Response_IP,
                    Checker_APR_Status, Proposal_ID.ToString(), ProposalTimeStamp, accessor))
                {
                    // The checker status update is undone here as well, so a failed status write
                    // leaves the proposal still pending.
                    oTrans = accessor.RollBackTransaction();
                    ActionResponseMessage = "Operation failed! Updating checker action status failed.";
                    return false;
                }

                // Approval path: the login is reloaded, its new flag is validated against
                // external-ID rules, and then the flag is applied together with the group record.
                if (string.Compare(Checker_APR_Status, "A") == 0)
                {
                    string strLocalDBErrorMsg = string.Empty;
                    string strSharedDBErrorMsg = string.Empty;

                    // Modify existing user's active status
                    PELRORIO_Login_Info LoginInfo = LSSCommonDB.DB_Read_LoginData("Login", LoginID);
                    // A missing login aborts the approval, because this operation only modifies
                    // users that already exist.
                    if (LoginInfo == null)
                    {
                        oTrans = accessor.RollBackTransaction();
                        ActionResponseMessage = "Operation failed! Failed to find an existing user with id [" + LoginID + "]. Only existing user's authorisation status can be modified through this operation.";
                        return false;
                    }
                    else
                    {
                        // The flag is set only on the in-memory object here. It is later handed to
                        // Authorise_User_Login by ref along with the group DTO.
                        LoginInfo.p_Active = ProposedActiveStatus;

                        // The duplicate external-ID check runs only when activating a user who has
                        // a non-empty external ID. Deactivation skips it.
                        if (ProposedActiveStatus && string.Compare(LoginInfo.p_ExternalID, "") > 0 && IsExternalIDDuplicatedInGroup(LoginInfo.p_ExternalID, LoginInfo.p_U_Id, LoginInfo.p_L_Id, accessor))
                        {
                            oTrans = accessor.RollBackTransaction();
                            ActionResponseMessage = "Operation failed! Same external id cannot be mapped for multiple users in a group";
                            return false;
                        }

                        #region :: External User - strictly assign correct domain role to external users ::
                        // This role-conflict check is controlled by an LSS parameter and runs
                        // whether the user is being activated or deactivated. A reported conflict
                        // aborts with the failure reason it supplies.
                        if (LSS_PARAM.Instance().RestrictConflictingRolesOfExternalUserInLSS == true)
                        {
                            string failureReason = string.Empty;
                            int conflictingUID = 0;
                            if (IsExternalUserIDAlreadyMappped(new ExternalUserRoleConflictCheckRequest
                                                                {
                                                                    ExternalUserID = LoginInfo.p_ExternalID,
                                                                    PelroRioEntityID = Convert.ToInt32(LoginInfo.p_EnityID),
                                                                    PelroRioGroupID = LoginInfo.p_U_Id,
                                                                    PelroRioGroupRole = LoginInfo.LoginRole,
                                                                    PelroRioUserID = LoginInfo.p_L_Id
                                                                }, ref failureReason, ref conflictingUID))
                            {
                                oTrans = accessor.RollBackTransaction();
                                ActionResponseMessage = "Operation failed! " + failureReason;
                                return false;
                            }
                        }
                        #endregion

                        // Read group information
                        DataTable dtGroup = GetGroupInfoByID("E", GroupID);
                        // Every returned group row is converted to a DTO, but only the first is
                        // used below.
                        var ExistingGroupInfoDTOs = dtGroup.Rows.Cast<DataRow>().Select(dr => GetGroupInfoDTOFromRow(dr, DataRowVersion.Current)).ToList();
                        if (ExistingGroupInfoDTOs.Count <= 0)
                        {
                            oTrans = accessor.RollBackTransaction();
                            ActionResponseMessage = "No group [" + GroupID + "] found in the system";
                            return false;
                        }
                        else
                        {
                            var GroupDTO = ExistingGroupInfoDTOs[0];
                            // Only a Db_Successful result commits. Commit is the last step, so the
                            // checker status update and the login change are persisted together.
                            if (this.Authorise_User_Login(ref GroupDTO, ref LoginInfo,
                                Checker_Response_IP,
                                Checker_Name, CheckerUserHomeEntityID, Convert.ToDateTime(UserSessionStartedAt),
                                ApplicationMode, ApplicationStartupPath, CurrentHostName, CurrentHostOSName,
                                ref strLocalDBErrorMsg, ref strSharedDBErrorMsg) == Database_Transaction_Response.Db_Successful)
                            {
                                ActionResponseMessage = string.Empty;
                                oTrans = accessor.CommitTransaction();
                                return true;
                            }
                            else
                            {
                                oTrans = accessor.RollBackTransaction();
                                // Both error texts are joined on separate lines even if one of
                                // them is empty.
                                ActionResponseMessage = strLocalDBErrorMsg + "\r\n" + strSharedDBErrorMsg;
                                return false;
                            }
                        }
                    }
                }
                else if (string.Compare(Checker_APR_Status, "R") == 0)
                {
                    // Rejection needs no change to the login; committing persists only the checker
                    // status recorded above.
                    ActionResponseMessage = string.Empty;
                    oTrans = accessor.CommitTransaction();
                    return true;
                }
                else
                {
                    oTrans = accessor.RollBackTransaction();
                    ActionResponseMessage = "Operation failed! Checker action flag [" + Checker_APR_Status + "] is not supported.";
                    return false;
                }
            }
            catch (Exception exc)
            {
                // Rolls back only if the transaction began and is still open, so a rollback
                // already done on another path is not repeated. The exception is then rethrown.
                if (accessor != null && oTrans != null && oTrans.BeginSuccess() && oTrans.State() == PelroRioTransactionState.InTransaction)
                {
                    accessor.RollBackTransaction();
                }
                ActionResponseMessage = "Error occurred while processing checker action!";
                throw;
            }
            finally
            {
                // Clearing these references releases them for the caller's next use; the
                // transaction itself was already ended on every path above.
                oTrans = null;
                accessor = null;
            }
        }
        /// <summary>
        /// Loads a pending update proposal joined to the current login row. The proposal must be in
        /// 'P' status with IUD type 'U' and subtype UASUR or GASUR, and must match both the
        /// proposal ID and its binary timestamp. Returns true only when the user and group IDs are
        /// non-empty and the proposed active status differs from the current one; the ref values
        /// are filled as soon as a row is found.
        /// </summary>
        private bool GetExistingUserAuthStatusUpdateProposalData(long Proposal_ID,
                                        byte[] ProposalTimeStamp,
                                        ref string Ref_LoginID,
                                        ref string Ref_GroupID,
                                        ref bool Ref_ProposedActiveStatus,
                                        IFINIQDBAccess oDBAccessor)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("Select LM.l_Id [UserID]");
            sbSql.Append(",LM.U_Id [UserGroupID]");
            sbSql.Append(",LM.Maker_ActionBy [ProposedBy]");
            sbSql.Append(",LM.Active [ProposedActiveStatus]");
            sbSql.Append(",L.Active [CurrentActiveStatus] ");
            sbSql.Append(" FROM  ");
            // Both tables are qualified with the common database name and read WITH(NOLOCK).
            sbSql.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login_Maker LM WITH(NOLOCK),");
            sbSql.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login L WITH(NOLOCK) ");
            sbSql.Append(" Where LM.Maker_IUDType='U' ");
            sbSql.Append(" AND LM.APR_Status = 'P' ");
            sbSql.Append(" AND LM.L_ID = L.L_ID ");
            sbSql.Append(" AND (LM.Maker_IUDSubType = @Maker_IUDSubType1 OR LM.Maker_IUDSubType = @Maker_IUDSubType2)");
            sbSql.Append(" AND LM. Checker_Proposal_ID = @ProposalID ");
            sbSql.Append(" AND LM.ProposalTimeStamp = @PTS ");

            // A null accessor is replaced with a fresh one. That one is not part of any
            // transaction the caller has open.
            if (oDBAccessor == null)
            {
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }

            var lstParams = new List<IDbDataParameter>();
            lstParams.Add(oDBAccessor.GetINParameter("@Maker_IUDSubType1", MakerIUDSubType.UASUR.ToString(), DbType.String));
            lstParams.Add(oDBAccessor.GetINParameter("@Maker_IUDSubType2", MakerIUDSubType.GASUR.ToString(), DbType.String));
            // The numeric proposal ID is sent as a string parameter.
            lstParams.Add(oDBAccessor.GetINParameter("@ProposalID", Proposal_ID.ToString(), DbType.String));
            lstParams.Add(oDBAccessor.GetINObjectParameter("@PTS", ProposalTimeStamp, DbType.Binary));
            DataTable dtProposalData = oDBAccessor.GetDataTable(sbSql.ToString(), lstParams.ToArray());
            lstParams = null;
            sbSql = null;

            // No matching row means the proposal is absent, already processed, or its timestamp
            // changed; the cause is logged and false is returned.
            if (dtProposalData == null || dtProposalData.Rows.Count <= 0)
            {
                modLSSCommon.WriteErrorLog("No maker proposal found for the given proposal id (" + Proposal_ID.ToString() + "). Checker action will fail to complete!");
                modLSSCommon.WriteErrorLog("Reason could be any of 1). Proposal updated by another user. 2). Invalid proposal id.");
                return false;
            }
            else
            {
                // Only the first matching row is used.
                Ref_LoginID = Convert.ToString(dtProposalData.Rows[0].GetRecordValue("UserID"));
                Ref_GroupID = Convert.ToString(dtProposalData.Rows[0].GetRecordValue("UserGroupID"));
                Ref_ProposedActiveStatus = Convert.ToBoolean(dtProposalData.Rows[0].GetRecordValue("ProposedActiveStatus"));
                var CurrentActiveStatus = Convert.ToBoolean(dtProposalData.Rows[0].GetRecordValue("CurrentActiveStatus"));

                // A proposal that would not change anything is refused. For example, a proposed
                // status of true for a user who is already active gives true == true, so it is
                // logged and false is returned.
                if (Ref_ProposedActiveStatus == CurrentActiveStatus)
                {
                    modLSSCommon.WriteErrorLog("Checker action will fail to complete! Reason:- Current(" + Convert.ToString(CurrentActiveStatus) + ") and proposed(" + Convert.ToString(Ref_ProposedActiveStatus) + ") authorisation status is same.");
                    return false;
                }

                // The status comparison here always holds at this point. The result therefore
                // depends on both IDs being non-null and non-empty.
                return (string.Compare(Ref_LoginID, "") > 0
                    && string.Compare(Ref_GroupID, "") > 0
                    && Ref_ProposedActiveStatus != CurrentActiveStatus);
            }
        }

        /// <summary>
        /// Returns the departments for a group from USP_get_DeptORBookForLogin. The ref arguments
        /// receive the column names a caller binds as display text and value.
        /// </summary>
        public DataTable GetAllRMDepartmentsByGroup(string GroupID, ref string DisplayMember, ref string ValueMember)
        {
            try
            {
                DisplayMember = "DepartmentName";
                ValueMember = "DepartmentCode";

                var accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                var lstParams = new List<IDbDataParameter>();
                lstParams.Add(accessor.GetINParameter("@U_ID", GroupID, DbType.String));
                return accessor.GetDataTableFromStProc("USP_get_DeptORBookForLogin", lstParams.ToArray());

            }
            catch (Exception exc)
            {
                throw;
            }
        }

        internal DataTable DB_GetGroupDivisionInfoForAppAccess(string LoggedInUserID, string LoggedInUserGroupID, string LoggedInUserRole, int LoggedInUserHomeEntityID)
        {
            IFINIQDBAccess accessor = null;
            List<IDbDataParameter> lstParams;
            string FilterXML = string.Empty;

            try
            {
                // accessor is always null here, so a new common-database accessor is always
                // obtained.
                if (accessor == null)
                {
                    accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // nameof(FilterParams) makes the XML root "FilterParams", and the column names
                // come from that type's property names. The role column is therefore named
                // LoggedInUserGroupRole even though the argument is LoggedInUserRole.
                DataSet dsFilterParams = new DataSet(nameof(FilterParams));
                DataTable dtUserInfo = dsFilterParams.Tables.Add("UserInfo");
                dtUserInfo.Columns.Add(nameof(FilterParams.LoggedInUserID), typeof(string));
                dtUserInfo.Columns.Add(nameof(FilterParams.LoggedInUserGroupID), typeof(string));
                dtUserInfo.Columns.Add(nameof(FilterParams.LoggedInUserGroupRole), typeof(string));
                dtUserInfo.Columns.Add(nameof(FilterParams.LoggedInUserHomeEntityID), typeof(int));
                // The array order must match the column order above: user ID, group ID, role, home
                // entity ID.
                dtUserInfo.Rows.Add(new object[] { LoggedInUserID, LoggedInUserGroupID, LoggedInUserRole, LoggedInUserHomeEntityID });
                dsFilterParams.AcceptChanges();
                FilterXML = dsFilterParams.GetXml();

                lstParams = new List<IDbDataParameter>();
                lstParams.Add(accessor.GetINParameter("@FilterParamXML", FilterXML, DbType.Xml));

                // The size is given as 0 because the parameter is an Int32.
                var oParam1 = accessor.GetOUTParameter("@ErrorCode", 0, DbType.Int32);
                lstParams.Add(oParam1);

                var oParam2 = accessor.GetOUTParameter("@ErrorMessage", 4000, DbType.String);
                lstParams.Add(oParam2);

                var dt = accessor.GetDataTableFromStProc(PELRORIO_DBN.Instance().CommonDBName + "..GET_GROUP_DIVISION_INFO_FOR_AA", lstParams.ToArray());

                // Only error codes above zero are treated as errors. Zero or DB-null passes
                // silently.
                if (Information.IsDBNull(oParam1.Value) == false && Convert.ToInt32(oParam1.Value) > 0)
                {
                    StringBuilder sbErrorJson = new StringBuilder();
                    sbErrorJson.Append("Error returned from SP [GET_GROUP_DIVISION_INFO_FOR_AA] :- Error Code = " + oParam1.Value.ToString());
                    // The message is appended only when it is non-null and non-empty.
                    if (Information.IsDBNull(oParam2.Value) == false && string.Compare(oParam2.Value.ToString(), "") > 0)
                    {
                        sbErrorJson.Append(", Error Message = ").Append(oParam2.Value.ToString());
                    }

                    modLSSCommon.WriteErrorLog(sbErrorJson.ToString(), LoggedInUserID, string.Empty);
                }

                return dt;
            }
            catch (Exception exc)
            {
                throw;
            }
            finally
            {
                accessor = null;
                lstParams = null;
            }
        }
    }
}
