/*
 * Reads pending maker proposals for login deletion and user-detail edits from the common database,
 * narrowed to the rows the calling checker's role may act on. It also applies a checker's response
 * to deletion and login-status-override proposals. The query methods build SQL in a StringBuilder
 * and pick a view from the time-zone setting of the checker's home entity. They then add a role
 * filter and an optional search filter, and map the resulting DataTable to a
 * Database_Transaction_Response. The action methods open one accessor, begin a transaction, reload
 * the proposal by ID and timestamp, apply the change on approval and record the checker status.
 * Any false result or exception rolls back, and that same accessor is passed to every helper so
 * all writes share one transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.BO.LSSLIB
{
    
    
    internal partial class PELRORIO_LSS_DB
    {
        
        /// <summary>
        /// Get Login Deletion PROPOSALS (Pending)
        /// </summary>
        internal Database_Transaction_Response GetLoginDeletionProposals(ref DataTable dt, string CheckerLoginID, string CheckerLoginRole, PelroRio.DataContracts.Enums.LSS.FilterOn SearchInField, string SearchText)
        {
            // Declared outside the try so the finally block can clear them on both the return and
            // the throw paths.
            StringBuilder oSB;
            List<IDbDataParameter> oParameters;

            try
            {
                oSB = new StringBuilder();
                // sb is only a second reference to oSB, so appends through sb build oSB's text;
                // nulling sb later leaves the query intact in oSB.
                StringBuilder sb = oSB;
                oParameters = new List<IDbDataParameter>();
                // This one accessor creates every parameter and runs the final query, so parameter
                // objects and command come from the same provider.
                IFINIQDBAccess oFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb.Append(" SELECT [UserID] ");
                sb.Append($" ,[UserGroupID] ");
                sb.Append($" ,[ProposedBy] ");
                sb.Append($" ,[ProposedOn] ");
                sb.Append($" ,[Maker_IUDType] ");
                sb.Append($" ,[Maker_IUDSubType] ");
                sb.Append($" ,[ProposalID] ");
                sb.Append($" ,[ProposalTimeStamp] ");
                sb.Append($" ,[HomeEntityIDOfUser] ");
                sb.Append($" ,[HomeEntityIDOfMaker] ");
                sb.Append($" ,[MakerRole] ");
                
                // Loaded from the checker's login ID; supplies HomeEntityID for the time-zone
                // check and entity filter, and GroupID for the GRPAUT filter.
                PelroRio_Login_Entity_Manager loManager = new PelroRio_Login_Entity_Manager(CheckerLoginID);
                // HomeEntityID must convert to an int. When time zone is enabled for that entity
                // the WithBDConversion view is read, otherwise the plain pending-deletion view;
                // both expose the same selected columns.
                if (LSS_PARAM.Instance().get_EnableTimeZone(Convert.ToInt32(loManager.HomeEntityID)) == true)
                {
                    sb.Append($" FROM  [{PELRORIO_DBN.Instance().CommonDBName}].[dbo].[vuPendingUserDeletionProposalsWithBDConversion] [P] WITH(NOLOCK)");
                }
                else
                {
                    sb.Append($" FROM  [{PELRORIO_DBN.Instance().CommonDBName}].[dbo].[vuPendingUserDeletionProposals] [P] WITH(NOLOCK)");
                }

                // Always restricts rows to the USRDEL subtype, bound as a parameter rather than
                // written into the text.
                sb.Append($" WHERE [P].[Maker_IUDSubType] = @Maker_IUDSubType");
                oParameters.Add(oFINIQDBAccess.GetINParameter("@Maker_IUDSubType", MakerIUDSubType.USRDEL.ToString(), DbType.String));

                // Roles are compared after Trim and ToUpper, so " supaut" matches too; a null role
                // throws NullReferenceException before any query runs.
                if (CheckerLoginRole.Trim().ToUpper() == "SUPAUT")
                {
                    string sCSV = "";
                    // The returned CSV is spliced into the SQL text rather than bound, so it must
                    // already be a valid IN list: "3,7" yields "AND [P].[HomeEntityIDOfUser] IN
                    // (3,7)".
                    sCSV = GetMappedEntityCSVForSupAut(CheckerLoginID);
                    if (sCSV != "")
                    { sb.Append($" AND [P].[HomeEntityIDOfUser] IN ({sCSV})"); }
                    else
                    {
                        // With no mapped entities the SUPAUT checker falls back to proposals whose
                        // MakerRole equals the literal "SupAdm".
                        sb.Append($" AND [P].[MakerRole] = @MakerRole");
                        oParameters.Add(oFINIQDBAccess.GetINParameter("@MakerRole", "SupAdm", DbType.String));
                    }
                    
                }
                else if (CheckerLoginRole.Trim().ToUpper() == "SYSAUT")
                {
                    // SYSAUT sees every proposal made by the maker role GetMakerRoleByChecker
                    // returns for it, with no entity restriction.
                    sb.Append($" AND [P].[MakerRole] = @MakerRole");
                    oParameters.Add(oFINIQDBAccess.GetINParameter("@MakerRole", GetMakerRoleByChecker(CheckerLoginRole), DbType.String));
                }
                else if (CheckerLoginRole.Trim().ToUpper() == "ENTAUT")
                {
                    sb.Append($" AND [P].[MakerRole] = @MakerRole");
                    oParameters.Add(oFINIQDBAccess.GetINParameter("@MakerRole", GetMakerRoleByChecker(CheckerLoginRole), DbType.String));

                    // ENTAUT is limited both by maker role and to makers whose home entity equals
                    // the checker's own home entity.
                    sb.Append($" AND [P].[HomeEntityIDOfMaker] = @HomeEntityIDOfChecker ");
                    oParameters.Add(oFINIQDBAccess.GetIntParameter("@HomeEntityIDOfChecker", Convert.ToInt32(loManager.HomeEntityID)));
                }
                else if (CheckerLoginRole.Trim().ToUpper() == "GRPAUT")
                {
                    sb.Append($" AND [P].[MakerRole] = @MakerRole");
                    oParameters.Add(oFINIQDBAccess.GetINParameter("@MakerRole", GetMakerRoleByChecker(CheckerLoginRole), DbType.String));

                    // GRPAUT keeps a proposal only when the proposed user's group row in Users has
                    // Group_Aut equal to the checker's GroupID.
                    sb.Append($" AND EXISTS ( ");
                    sb.Append($" SELECT 1 ");
                    sb.Append($" FROM [{PELRORIO_DBN.Instance().CommonDBName}]..[Users] [UG] WITH (NOLOCK) ");
                    sb.Append($" WHERE [UG].[U_Id] = [P].[UserGroupID] ");
                    sb.Append($" 	AND [UG].[Group_Aut] = @CheckerGroup ");
                    sb.Append($" ) ");
                    oParameters.Add(oFINIQDBAccess.GetINParameter("@CheckerGroup", loManager.GroupID, DbType.String));
                }
                else
                {
                    // Any other role gets an always-false predicate, so the query returns no rows
                    // and the method reports Db_No_Data rather than failing.
                    sb.Append(" AND 1 <> 1");
                }

                // GroupID and UserID filters are exact matches on SearchText; NoFilter adds
                // nothing; any other enum value throws NotSupportedException before the query
                // executes.
                if (SearchInField == PelroRio.DataContracts.Enums.LSS.FilterOn.GroupID)
                {
                    sb.Append(" AND [P].[UserGroupID] = @SearchText ");
                    oParameters.Add(oFINIQDBAccess.GetINParameter("@SearchText", SearchText, DbType.String));
                }
                else if (SearchInField == PelroRio.DataContracts.Enums.LSS.FilterOn.UserID)
                {
                    sb.Append(" AND [P].[UserID] = @SearchText ");
                    oParameters.Add(oFINIQDBAccess.GetINParameter("@SearchText", SearchText, DbType.String));
                }
                else if (SearchInField != PelroRio.DataContracts.Enums.LSS.FilterOn.NoFilter)
                {
                    throw new NotSupportedException($"Filter based on the field [{SearchInField.ToString()}] is not supported!");
                }

                sb = null;
                // Runs the assembled text with the collected parameters; dt is assigned through
                // ref even when the table comes back empty.
                dt = oFINIQDBAccess.GetDataTable(oSB.ToString(), oParameters.ToArray());
                // A null table maps to DB_Unsuccessful, zero rows to Db_No_Data and one or more
                // rows to Db_Successful.
                if (!(dt is null))
                {
                    if (dt.Rows.Count > 0)
                    {
                        return Database_Transaction_Response.Db_Successful;
                    }
                    else
                    {
                        return Database_Transaction_Response.Db_No_Data;
                        
                    }
                }
                else
                {
                    return Database_Transaction_Response.DB_Unsuccessful;
                    
                }
                
            }
            catch (Exception ex)
            {
                // A bare throw rethrows with the original stack trace; the finally block still
                // runs first.
                throw;
            }
            finally
            {
                oParameters = null;
                oSB = null;
            }
            

        }

        /// <summary>
        /// Maps a checker role to its maker role after Trim and ToUpper, e.g. " entaut " gives
        /// "ENTADM"; an unmatched role returns an empty string.
        /// </summary>
        private string GetMakerRoleByChecker(string CheckerRole)
        {

            string sRetValue = string.Empty;
            if (CheckerRole.Trim().ToUpper() == "SYSAUT")
            { sRetValue = "SYSADM"; }
            else if (CheckerRole.Trim().ToUpper() == "ENTAUT")
            { sRetValue = "ENTADM"; }
            else if (CheckerRole.Trim().ToUpper() == "GRPAUT")
            { sRetValue = "GRPADM"; }
            else if (CheckerRole.Trim().ToUpper() == "SUPAUT")
            { sRetValue = "SUPADM"; }
            return sRetValue;
        }

        /// <summary>
        /// Get User Details Update PROPOSALS
        /// </summary>
        internal Database_Transaction_Response GetUserDetailsUpdateProposals(ref DataTable dtPendingProposals, string CheckerUserID, string CheckerUserRole, PelroRio.DataContracts.Enums.LSS.FilterOn SearchInField, string SearchText)
        {
            
            try
            {

                IFINIQDBAccess oFINIQDBAccess;
                StringBuilder oSB = new StringBuilder();
                List<IDbDataParameter> oParameters;
                StringBuilder sb = oSB;

                // Same flow as the deletion query, but for the EDITUSER subtype and with old and
                // new values of each editable field.
                PelroRio_Login_Entity_Manager loManager = new PelroRio_Login_Entity_Manager(CheckerUserID);
                string tableName = string.Empty;
                // Chooses the modification view by the checker entity's time-zone setting; the
                // chosen name is used both for the column lookup and the FROM clause.
                if (LSS_PARAM.Instance().get_EnableTimeZone(Convert.ToInt32(loManager.HomeEntityID)) == true)
                {
                    tableName = "vuPendingUserModificationProposalsWithBDConversion";
                }
                else
                {
                    tableName = "vuPendingUserModificationProposals";
                }


                oParameters = new List<IDbDataParameter>();
                oFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Column names of the chosen view, used below to select the MFA columns only when
                // that view actually has them.
                ArrayList oAL = oFINIQDBAccess.GetColumnNames(tableName);

                sb.Append($" SELECT [UserID] ");
                sb.Append($" ,[UserGroupID] ");
                sb.Append($" ,[ProposedBy] ");
                sb.Append($" ,[ProposedOn] ");
                sb.Append($" ,[Maker_IUDType] ");
                sb.Append($" ,[Maker_IUDSubType] ");
                sb.Append($" ,[ProposalID] ");
                sb.Append($" ,[ProposalTimeStamp] ");

                // New_ columns hold proposed values and Old_ columns the values at proposal time,
                // letting the checker compare them side by side.
                sb.Append($" ,[New_ExternalID] ");
                sb.Append($" ,[New_IPAddress] ");
                sb.Append($" ,[New_Host] ");
                sb.Append($" ,[New_PrimaryEmailAddress] ");
                sb.Append($" ,[New_SecondaryEmailAddress] ");
                sb.Append($" ,[New_PrimaryPhoneNumber] ");
                sb.Append($" ,[New_SecondaryPhoneNumber] ");
                sb.Append($" ,[New_LogonHoursBitmap] ");
                sb.Append($" ,[New_LoginADDomain] ");


                sb.Append($" ,[Old_ExternalID] ");
                sb.Append($" ,[Old_IPAddress] ");
                sb.Append($" ,[Old_Host] ");
                sb.Append($" ,[Old_PrimaryEmailAddress] ");
                sb.Append($" ,[Old_SecondaryEmailAddress] ");
                sb.Append($" ,[Old_PrimaryPhoneNumber] ");
                sb.Append($" ,[Old_SecondaryPhoneNumber] ");
                sb.Append($" ,[Old_LogonHoursBitmap] ");
                sb.Append($" ,[Old_LoginADDomain] ");
                
                sb.Append($" ,[HomeEntityIDOfUser] ");
                sb.Append($" ,[HomeEntityIDOfMaker] ");
                sb.Append($" ,[MakerRole] ");

                // Columns of the login table; the department and region pairs are selected only
                // when the matching base column exists there.
                var columnNames = GetLoginTableColumns();

                // Department columns are aliased to Old_DepartmentName and New_DepartmentName, so
                // callers read those names instead of the DeptName ones.
                if (columnNames.Contains("DeptName"))
                {
                    sb.Append($" ,[Old_DeptName] [Old_DepartmentName]");
                    sb.Append($" ,[New_DeptName] [New_DepartmentName]");
                }
                if (columnNames.Contains("Region"))
                {
                    sb.Append($" ,[Old_Region] [Old_Region]");
                    sb.Append($" ,[New_Region] [New_Region]");
                }
                  
                // The null check lets a failed column lookup simply omit the MFA columns instead
                // of throwing.
                if ((oAL != null) && (oAL.Contains("New_MFARequired")))
                {
                    sb.Append($" ,[New_MFARequired] ");
                }
                if ((oAL != null) && (oAL.Contains("Old_MFARequired")))
                {
                    sb.Append($" ,[Old_MFARequired] ");
                }

                // tableName is always one of the two fixed view names chosen above, so
                // interpolating it adds no caller-supplied text.
                sb.Append($" FROM  [{PELRORIO_DBN.Instance().CommonDBName}].[dbo].[{tableName.Trim()}] [P] WITH(NOLOCK)");

                sb.Append($" WHERE [P].Maker_IUDSubType = @Maker_IUDSubType");
                oParameters.Add(oFINIQDBAccess.GetINParameter("@Maker_IUDSubType", MakerIUDSubType.EDITUSER.ToString(), DbType.String));

                // Role filtering repeats the deletion query's rules exactly: SUPAUT by mapped
                // entities or "SupAdm", SYSAUT by maker role, ENTAUT by maker role and entity,
                // GRPAUT by group authoriser, others see nothing.
                if (CheckerUserRole.Trim().ToUpper() == "SUPAUT")
                {
                    string sCSV = "";
                    sCSV = GetMappedEntityCSVForSupAut(CheckerUserID);
                    if (sCSV != "")
                    { sb.Append($" AND [P].[HomeEntityIDOfUser] IN ({sCSV})"); }
                    else
                    {
                        sb.Append($" AND [P].[MakerRole] = @MakerRole");
                        oParameters.Add(oFINIQDBAccess.GetINParameter("@MakerRole", "SupAdm", DbType.String));

                    }
                }
                else if (CheckerUserRole.Trim().ToUpper() == "SYSAUT")
                {
                    sb.Append($" AND [P].[MakerRole] = @MakerRole");
                    oParameters.Add(oFINIQDBAccess.GetINParameter("@MakerRole", GetMakerRoleByChecker(CheckerUserRole), DbType.String));
                }
                else if (CheckerUserRole.Trim().ToUpper() == "ENTAUT")
                {
                    sb.Append($" AND [P].[MakerRole] = @MakerRole");
                    oParameters.Add(oFINIQDBAccess.GetINParameter("@MakerRole", GetMakerRoleByChecker(CheckerUserRole), DbType.String));

                    sb.Append($" AND [P].[HomeEntityIDOfMaker] = @HomeEntityIDOfChecker ");
                    oParameters.Add(oFINIQDBAccess.GetIntParameter("@HomeEntityIDOfChecker", Convert.ToInt32(loManager.HomeEntityID)));
                }
                else if (CheckerUserRole.Trim().ToUpper() == "GRPAUT")
                {
                    sb.Append($" AND [P].[MakerRole] = @MakerRole");
                    oParameters.Add(oFINIQDBAccess.GetINParameter("@MakerRole", GetMakerRoleByChecker(CheckerUserRole), DbType.String));

                    sb.Append($" AND EXISTS ( ");
                    sb.Append($" SELECT 1 ");
                    sb.Append($" FROM [{PELRORIO_DBN.Instance().CommonDBName}]..[Users] [UG] WITH (NOLOCK) ");
                    sb.Append($" WHERE [UG].[U_Id] = [P].[UserGroupID] ");
                    sb.Append($" 	AND [UG].[Group_Aut] = @CheckerGroup ");
                    sb.Append($" ) ");
                    oParameters.Add(oFINIQDBAccess.GetINParameter("@CheckerGroup", loManager.GroupID, DbType.String));
                }
                else
                {
                    sb.Append(" AND 1 <> 1 ");
                }


                // Search filtering matches the deletion query: exact GroupID or UserID match,
                // nothing for NoFilter, NotSupportedException otherwise.
                if (SearchInField == PelroRio.DataContracts.Enums.LSS.FilterOn.GroupID)
                {
                    sb.Append(" AND [P].[UserGroupID] = @SearchText ");
                    oParameters.Add(oFINIQDBAccess.GetINParameter("@SearchText", SearchText, DbType.String));
                }
                else if (SearchInField == PelroRio.DataContracts.Enums.LSS.FilterOn.UserID)
                {
                    sb.Append(" AND [P].[UserID] = @SearchText ");
                    oParameters.Add(oFINIQDBAccess.GetINParameter("@SearchText", SearchText, DbType.String));
                }
                else if (SearchInField != PelroRio.DataContracts.Enums.LSS.FilterOn.NoFilter)
                {
                    throw new NotSupportedException($"Filter based on the field [{SearchInField.ToString()}] is not supported!");
                }

                sb = null;
                // Same result mapping as above: null table, empty table and populated table give
                // DB_Unsuccessful, Db_No_Data and Db_Successful.
                dtPendingProposals = oFINIQDBAccess.GetDataTable(oSB.ToString(), oParameters.ToArray());
                if (!(dtPendingProposals is null))
                {
                    if (dtPendingProposals.Rows.Count > 0)
                    {
                        return Database_Transaction_Response.Db_Successful;
                       
                    }
                    else
                    {
                        return Database_Transaction_Response.Db_No_Data;
                        
                    }
                }
                else
                {
                    return Database_Transaction_Response.DB_Unsuccessful;
                    
                }
            }
            catch (Exception ex)
            {
                // This method has no finally block; locals simply go out of scope.
                throw;
            }
        }

        
        /// <summary>
        /// Returns true only after the transaction commits; every false return rolls back first,
        /// and exceptions roll back and rethrow.
        /// </summary>
        internal bool PerformCheckerUserDeleteAction(string Checker_Name, string Checker_Remark, int CheckerUserHomeEntityID, string Checker_Response_IP,
           string Checker_APR_Status, long Proposal_ID, string CurrentHostName, byte[] ProposalTimeStamp, string UserSessionStartedAt, string ApplicationMode,
            string ApplicationStartupPath, string CurrentHostOSName, string CheckerUserRole)
        {
            IFINIQDBAccess oDBAccessor = null;
            PELRORIO_Login_Info oDeletedLogin;
            string Ref_LoginID = string.Empty;
            string Ref_GroupID = string.Empty;
            try
            {
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The transaction must begin before the proposal lookup so the read, the status
                // update and the deletion all run on the same accessor.
                oDBAccessor.BeginTransaction();
                // The proposal must still match both ID and timestamp; a mismatch or missing row
                // rolls back and returns false without touching anything.
                if (!GetUserDeletionProposalData(Proposal_ID, ProposalTimeStamp, ref Ref_LoginID, ref Ref_GroupID, oDBAccessor))
                {
                    oDBAccessor.RollBackTransaction();
                    return false;
                }
                
                // Built from the login ID read from the proposal, not from caller input, so the
                // deleted login is the one the proposal names.
                oDeletedLogin = new PELRORIO_Login_Info(Ref_LoginID, "E");
                
                    // The checker status is written before the deletion; since both share the
                    // transaction, a failed deletion also undoes the status update.
                    if (UpdateCheckerStatus(Checker_Name, Checker_Remark, Checker_Response_IP,
                                   Checker_APR_Status, Proposal_ID.ToString(), ProposalTimeStamp, oDBAccessor) == true
                       )
                    {
                        // Only "A" triggers DeleteUser; any other status commits just the recorded
                        // checker response.
                        if (Checker_APR_Status == "A")
                        {
                            string sErrDesc = string.Empty;
                            // UserSessionStartedAt is parsed with Convert.ToDateTime, so an
                            // unparsable string throws, reaches the catch, and the transaction is
                            // rolled back.
                            if (DeleteUser(oDeletedLogin, Checker_Name, CheckerUserHomeEntityID, Checker_Response_IP,
                            Convert.ToDateTime(UserSessionStartedAt), ApplicationMode, ApplicationStartupPath, CurrentHostName,
                            CurrentHostOSName, CheckerUserRole, ref sErrDesc, oDBAccessor) != Database_Transaction_Response.Db_Successful)
                            {
                                oDBAccessor.RollBackTransaction();
                                return false;
                            }
                        }
                        // Commit also closes the connection; the accessor is not used after this
                        // point.
                        oDBAccessor.CommitTransaction(CloseConnection: true);
                        return true;
                    }
                    else
                    {
                        oDBAccessor.RollBackTransaction();
                        return false;
                    }
                
            }
            catch (Exception ex)
            {
                // The accessor is null only when the factory call itself threw, in which case
                // there is no transaction to roll back.
                if (!(oDBAccessor is null))
                {
                    oDBAccessor.RollBackTransaction();
                }
                throw;
            }
        }

        /// <summary>
        /// Loads the login and group IDs of a pending deletion proposal, matched on proposal ID,
        /// timestamp, type 'D', status 'P' and subtype USRDEL.
        /// </summary>
        private bool GetUserDeletionProposalData(long Proposal_ID, byte[] ProposalTimeStamp, ref string Ref_LoginID, 
            ref string Ref_GroupID, IFINIQDBAccess oDBAccessor)
        {
            StringBuilder oSB = new StringBuilder();
            StringBuilder sb = oSB;
            sb.Append("Select LM.l_Id [UserID]");
            sb.Append(",LM.U_Id [UserGroupID]");
            sb.Append(" FROM  ");
            sb.Append($"{PELRORIO_DBN.Instance().CommonDBName}..login_Maker LM WITH(NOLOCK),");
            sb.Append($"{PELRORIO_DBN.Instance().CommonDBName}..login L WITH(NOLOCK) ");
            sb.Append(" Where LM.Maker_IUDType='D' ");
            sb.Append(" AND LM.APR_Status = 'P' ");
            // Joining to login means a proposal whose login row no longer exists returns no data
            // and is treated like a missing proposal.
            sb.Append(" AND LM.L_ID = L.L_ID ");
            sb.Append(" AND LM.Maker_IUDSubType = @Maker_IUDSubType");
            sb.Append(" AND LM. Checker_Proposal_ID = @ProposalID ");
            sb.Append(" AND LM.ProposalTimeStamp = @PTS ");
            // When no accessor is passed a fresh one is created, and the read then runs outside
            // any caller transaction.
            if (oDBAccessor is null) { oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
            List<IDbDataParameter> oParams = new List<IDbDataParameter>();
            oParams.Add(oDBAccessor.GetINParameter("@Maker_IUDSubType", MakerIUDSubType.USRDEL.ToString(), DbType.String));
            oParams.Add(oDBAccessor.GetINParameter("@ProposalID", Proposal_ID.ToString(), DbType.String));
            // The timestamp is compared as binary, so a proposal changed since the caller read it
            // no longer matches and the action fails.
            oParams.Add(oDBAccessor.GetINObjectParameter("@PTS", ProposalTimeStamp, DbType.Binary));

            DataTable dtAddInfo = oDBAccessor.GetDataTable(oSB.ToString(), oParams.ToArray());
            oParams = null;
            oSB = null;
            // No matching row logs two error lines and returns false, which makes the caller roll
            // back.
            if (dtAddInfo == null || dtAddInfo.Rows.Count <= 0)
            {
                modLSSCommon.WriteErrorLog("No maker proposal found for the given proposal id (" + Proposal_ID.ToString() + "). Checker action will fail to complete!");
                modLSSCommon.WriteErrorLog("Reason could be any of 1). Proposal updated by another user. 2). Invalid proposal id.");
                return false;
            }

            // Only the first row is read; the values come back to the caller through the ref
            // parameters.
            Ref_LoginID = dtAddInfo.Rows[0].GetRecordValue("UserID").ToString();
            Ref_GroupID = dtAddInfo.Rows[0].GetRecordValue("UserGroupID").ToString();

            // CompareTo("") is positive for any non-empty string, so this is true only when both
            // login ID and group ID are non-empty.
            return (Ref_LoginID.CompareTo("") > 0 && Ref_GroupID.CompareTo("") > 0);
        }

        /// <summary>
        /// Same lookup as the deletion helper but for type 'U' and subtype MLSUR; it also returns
        /// the current status from login, the proposed status from login_Maker and the proposing
        /// maker.
        /// </summary>
        private bool GetLoginStatusOverrideProposalData(long Proposal_ID, byte[] ProposalTimeStamp,
           ref string Ref_LoginID, ref string Ref_GroupID, ref string Ref_OldStatus, ref string Ref_NewStatus, ref string Ref_Maker_LoginID, IFINIQDBAccess oDBAccessor)
        {
            StringBuilder oSB = new StringBuilder();
            StringBuilder sb = oSB;
            sb.Append("Select LM.l_Id [UserID]");
            sb.Append(",LM.U_Id [UserGroupID]");
            sb.Append(",LM.Maker_ActionBy [ProposedBy]");
            // ProposedLoginStatus comes from the maker row and CurrentLoginStatus from the live
            // login row, so the old status reflects the value at approval time, not at proposal
            // time.
            sb.Append(",LM.L_Status [ProposedLoginStatus]");
            sb.Append(",L.L_Status [CurrentLoginStatus] ");

            sb.Append(" FROM  ");
            sb.Append($"{PELRORIO_DBN.Instance().CommonDBName}..login_Maker LM WITH(NOLOCK),");
            sb.Append($"{PELRORIO_DBN.Instance().CommonDBName}..login L WITH(NOLOCK) ");
            sb.Append(" Where LM.Maker_IUDType='U' ");
            sb.Append(" AND LM.APR_Status = 'P' ");
            sb.Append(" AND LM.L_ID = L.L_ID ");
            sb.Append(" AND LM.Maker_IUDSubType = @Maker_IUDSubType");
            sb.Append(" AND LM. Checker_Proposal_ID = @ProposalID ");
            sb.Append(" AND LM.ProposalTimeStamp = @PTS ");
            if (oDBAccessor is null) { oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
            List<IDbDataParameter> oParams = new List<IDbDataParameter>();
            oParams.Add(oDBAccessor.GetINParameter("@Maker_IUDSubType", MakerIUDSubType.MLSUR.ToString(), DbType.String));
            oParams.Add(oDBAccessor.GetINParameter("@ProposalID", Proposal_ID.ToString(), DbType.String));
            oParams.Add(oDBAccessor.GetINObjectParameter("@PTS", ProposalTimeStamp, DbType.Binary));

            DataTable dtAddInfo = oDBAccessor.GetDataTable(oSB.ToString(), oParams.ToArray());
            oParams = null;
            oSB = null;
            if (dtAddInfo == null || dtAddInfo.Rows.Count <= 0)
            {
                modLSSCommon.WriteErrorLog("No maker proposal found for the given proposal id (" + Proposal_ID.ToString() + "). Checker action will fail to complete!");
                modLSSCommon.WriteErrorLog("Reason could be any of 1). Proposal updated by another user. 2). Invalid proposal id.");
                return false;
            }
            
            Ref_LoginID = dtAddInfo.Rows[0].GetRecordValue("UserID").ToString();
            Ref_GroupID = dtAddInfo.Rows[0].GetRecordValue("UserGroupID").ToString();
            Ref_OldStatus = dtAddInfo.Rows[0].GetRecordValue("CurrentLoginStatus").ToString();
            Ref_NewStatus = dtAddInfo.Rows[0].GetRecordValue("ProposedLoginStatus").ToString();
            Ref_Maker_LoginID = dtAddInfo.Rows[0].GetRecordValue("ProposedBy").ToString();

            // All four of login, group, old and new status must be non-empty; the maker login ID
            // is not checked here.
            return (Ref_LoginID.CompareTo("") > 0 && Ref_GroupID.CompareTo("") > 0 && Ref_OldStatus.CompareTo("") > 0 && Ref_NewStatus.CompareTo("") > 0);
        }
        

        /// <summary>
        /// Action On Pending USER LOGIN STATUS OVERRIDE PROPOSAL By Checker
        /// </summary>
        internal bool PerformCheckerLoginStatusOverrideAction(string Checker_Name, int CheckerUserHomeEntityID, string Checker_Remark,
            string CurrentHostName, string CurrentHostOSName, string Checker_Response_IP, string Checker_APR_Status, string Proposal_ID,
            byte[] ProposalTimeStamp, DateTime UserSessionStartedAt, string ApplicationMode, string ApplicationStartupPath)
        {

            // Unlike the deletion action, this one applies the override first and records the
            // checker status afterwards, all in one transaction.
            IFINIQDBAccess oDBAccessor = null;
            string UserID = string.Empty;
            string GroupID = string.Empty;
            string OldStatus = string.Empty;
            string NewStatus = string.Empty;
            string Ref_Maker_LoginID = string.Empty;

            try
            {
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oDBAccessor.BeginTransaction();
                // Proposal_ID arrives as a string and is converted with Convert.ToInt64; a
                // non-numeric value throws and the catch rolls back.
                if (!GetLoginStatusOverrideProposalData(Convert.ToInt64(Proposal_ID), ProposalTimeStamp,
                    ref UserID, ref GroupID, ref OldStatus, ref NewStatus,ref Ref_Maker_LoginID, oDBAccessor))
                {
                    oDBAccessor.RollBackTransaction();
                    return false;
                }

                // Only "A" changes the login status; other statuses skip straight to recording the
                // checker response.
                if (Checker_APR_Status == "A")
                {
                    PELRORIO_LoginStatus_DB oLSDB = new PELRORIO_LoginStatus_DB();
                    // Audit text naming both parties, e.g. checker "c1" and maker "m1" give "c1
                    // (checker) approved m1 (maker) request".
                    string makerFullDetails = $"{Checker_Name} (checker) approved {Ref_Maker_LoginID} (maker) request";
                    // The shared accessor keeps the override inside this transaction; a false
                    // result rolls back and returns false.
                    if (oLSDB.OverrideLoginStatus(UserID, GroupID, OldStatus, NewStatus, makerFullDetails, Checker_Name, CheckerUserHomeEntityID,
                        CurrentHostName, Checker_Response_IP, CurrentHostOSName, UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, oDBAccessor) == false)
                    {
                        oDBAccessor.RollBackTransaction();
                        return false;
                    }
                }

                bool bRetVal = false;

               
                    // Proposal_ID is already a string here, so ToString passes it through
                    // unchanged.
                    bRetVal = UpdateCheckerStatus(Checker_Name, Checker_Remark, Checker_Response_IP,
                                       Checker_APR_Status, Proposal_ID.ToString(), ProposalTimeStamp, oDBAccessor);
                    if (bRetVal == true)
                    {
                        // Commit and close happen only when both the optional override and the
                        // status update succeeded.
                        oDBAccessor.CommitTransaction(CloseConnection: true);
                        return true;
                    }
                    else
                    {
                        oDBAccessor.RollBackTransaction();
                        return false;
                    }
                
            }
            catch (Exception ex)
            {
               
                    // Rolls back whatever ran before the exception, then rethrows with the
                    // original stack trace.
                    if (!(oDBAccessor is null))
                        oDBAccessor.RollBackTransaction();
                    throw;
                
            }

        }
    }
}
