/*
 * Reads and writes login records in the common database for user locking, session checks and the
 * audit trail of password overrides. Every public method gets its own accessor from
 * PELRORIO_DB_FACTORY and runs parameterised SQL against it. DB_Authorise_Locked_Login runs two
 * updates in order, re-reads the Login row and then writes an audit record inside a transaction it
 * opens on the same accessor. DB_Get_LockedUsers picks one of three queries from the caller's
 * role, and any other role gets null. The private audit-trail writer can join a transaction the
 * caller passes in, or open and close its own.
 */
using PelroRio.SVCLib.Core.DB;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace PelroRio.BO.LSSLIB
{
    internal partial class PELRORIO_LSS_DB
    {

        /// <summary>
        /// Writes one audit row for a Login or NewLogin record through
        /// PELRORIO_PASSWORD_OVERRIDE_AUDITTRAIL, built from the first row of dtLogin_Old. When
        /// oDBAccessor is null it opens its own accessor and transaction and commits or rolls back
        /// that transaction itself. A transaction that comes with a caller's accessor is never
        /// committed or rolled back here. Any exception is rethrown after the cleanup.
        /// </summary>
        private Database_Transaction_Response DB_InsertUpdate_PasswordOverride_AuditTrail(
            string I_strTableName,
            string strIUDType,
            string I_strLoginId,
            long HomeEntityID,
            string AuditActionBy,
            string CurrentHostIPAddress,
            DataTable dtLogin_Old = null,
            IFINIQDBAccess oDBAccessor = null)
        {
            int lngSequenceId = 0;
            int lngAuditID = 0;
            // Only slots 0 to 34 are filled below.
            IDataParameter[] oDBParameters = new IDataParameter[37];
            string strHostIP = "";
            // Set only when this method created the accessor, and it decides whether begin, commit
            // and rollback happen here or are left to the caller.
            bool blnInternalTransaction = false;
            Database_Transaction_Response enumFinalReturnCode;

            try
            {

                if (Information.IsNothing(oDBAccessor))
                {
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    blnInternalTransaction = true;
                }

                strHostIP = CurrentHostIPAddress;
                // Keeps at most the first 20 characters, so a 39-character IPv6 address is cut to
                // 20.
                strHostIP = Strings.Left(strHostIP, 20);

                // If the table does not exist, no audit row is written and the method goes on to
                // report success.
                if (oDBAccessor.IsTableExists(I_strTableName))
                {
                    // Returns before any transaction begins, so a null or empty old-row table
                    // needs no rollback.
                    if (Information.IsNothing(dtLogin_Old) || dtLogin_Old.Rows.Count <= 0)
                    {
                        enumFinalReturnCode = Database_Transaction_Response.DB_Unsuccessful;
                        return enumFinalReturnCode;
                    }

                    if (blnInternalTransaction)
                    {
                        oDBAccessor.BeginTransaction(OnErrorAction.DoNothing);
                    }

                    // The trimmed name is compared case-sensitively, so only "Login" and
                    // "NewLogin" get new IDs from their _Log tables. Any other name leaves both
                    // IDs at 0.
                    if (Strings.Trim(I_strTableName) == "Login")
                    {
                        lngSequenceId = DB_Com_Methods.GetNextValue(oDBAccessor, "Login_Log", "SequenceID");
                        lngAuditID = DB_Com_Methods.GetNextValue(oDBAccessor, "Login_Log", "AuditId");
                    }
                    else if (Strings.Trim(I_strTableName) == "NewLogin")
                    {
                        lngSequenceId = DB_Com_Methods.GetNextValue(oDBAccessor, "NewLogin_Log", "SequenceID");
                        lngAuditID = DB_Com_Methods.GetNextValue(oDBAccessor, "NewLogin_Log", "AuditId");
                    }

                    // Every value comes from row 0 of dtLogin_Old, and any further rows are
                    // ignored.
                    oDBParameters[0] = oDBAccessor.GetINParameter("@TableName", I_strTableName);
                    oDBParameters[1] = oDBAccessor.GetIntParameter("@AuditID", lngAuditID);
                    oDBParameters[2] = oDBAccessor.GetIntParameter("@SequenceID", lngSequenceId);
                    oDBParameters[3] = oDBAccessor.GetINParameter("@UserID", DB_Com_Methods.Get_Record_Value(dtLogin_Old.Rows[0], "L_Id"));
                    oDBParameters[4] = oDBAccessor.GetINParameter("@IUDType", strIUDType);
                    // This test is not trimmed and ignores case. For example, "login" selects
                    // Login_Entity_Id here but gets zero IDs above, because the test there is
                    // case-sensitive.
                    oDBParameters[5] = oDBAccessor.GetINParameter("@UserHomeEntityId", Conversions.ToString(DB_Com_Methods.Get_Record_Value(dtLogin_Old.Rows[0], I_strTableName.ToUpper() == "LOGIN" ? "Login_Entity_Id" : "NL_Entity_Id")));
                    oDBParameters[6] = oDBAccessor.GetINParameter("@HostIPAddress", strHostIP);
                    oDBParameters[7] = oDBAccessor.GetINParameter("@AuditLoginID", AuditActionBy);

                    oDBParameters[8] = oDBAccessor.GetINParameter("@OLD_IPAddress", DB_Com_Methods.Get_Record_Value(dtLogin_Old.Rows[0], "IP_Address"));
                    oDBParameters[9] = oDBAccessor.GetINParameter("@OLD_LoginStatus", NULL_If_NewLogin(dtLogin_Old.Rows[0], "L_Status", I_strTableName));
                    // The flag from FALSE_If_NewLogin is converted to an int and negated, so a
                    // value that converts to 1 is sent as -1 and 0 stays 0. The same applies to
                    // the other access flags.
                    oDBParameters[10] = oDBAccessor.GetIntParameter("@OLD_Active", -(Convert.ToInt32(FALSE_If_NewLogin(dtLogin_Old.Rows[0], "Active", I_strTableName))));
                    oDBParameters[11] = oDBAccessor.GetINParameter("@OLD_GroupID", DB_Com_Methods.Get_Record_Value(dtLogin_Old.Rows[0], "U_Id"));
                    oDBParameters[12] = oDBAccessor.GetINParameter("@OLD_Password1", DB_Com_Methods.Get_Record_Value(dtLogin_Old.Rows[0], "Password_1"));
                    oDBParameters[13] = oDBAccessor.GetINParameter("@OLD_Password2", DB_Com_Methods.Get_Record_Value(dtLogin_Old.Rows[0], "Password_2"));
                    oDBParameters[14] = oDBAccessor.GetIntParameter("@OLD_Select_Access", -(Convert.ToInt32(FALSE_If_NewLogin(dtLogin_Old.Rows[0], "Select_Access", I_strTableName))));
                    oDBParameters[15] = oDBAccessor.GetIntParameter("@OLD_Insert_Access", -(Convert.ToInt32(FALSE_If_NewLogin(dtLogin_Old.Rows[0], "Insert_Access", I_strTableName))));
                    oDBParameters[16] = oDBAccessor.GetIntParameter("@OLD_Update_Access", -(Convert.ToInt32(FALSE_If_NewLogin(dtLogin_Old.Rows[0], "Update_Access", I_strTableName))));
                    oDBParameters[17] = oDBAccessor.GetIntParameter("@OLD_Delete_Access", -(Convert.ToInt32(FALSE_If_NewLogin(dtLogin_Old.Rows[0], "Delete_Access", I_strTableName))));
                    oDBParameters[18] = oDBAccessor.GetINParameter("@OLD_Host", DB_Com_Methods.Get_Record_Value(dtLogin_Old.Rows[0], "Host"));
                    oDBParameters[19] = oDBAccessor.GetIntParameter("@OLD_Printer", -(Convert.ToInt32(FALSE_If_NewLogin(dtLogin_Old.Rows[0], "Printer", I_strTableName))));
                    oDBParameters[20] = oDBAccessor.GetINParameter("@OLD_EncPasswordChangedDate", NULL_If_NewLogin(dtLogin_Old.Rows[0], "L_Password_Changed", I_strTableName));
                    oDBParameters[21] = oDBAccessor.GetINParameter("@OLD_EncPasswordExpiryDate", NULL_If_NewLogin(dtLogin_Old.Rows[0], "L_Password_Expiry", I_strTableName));
                    oDBParameters[22] = oDBAccessor.GetINParameter("@OLD_Misc1", NULL_If_NewLogin(dtLogin_Old.Rows[0], "Misc1", I_strTableName));
                    oDBParameters[23] = oDBAccessor.GetINParameter("@OLD_Misc2", NULL_If_NewLogin(dtLogin_Old.Rows[0], "Misc2", I_strTableName));
                    oDBParameters[24] = oDBAccessor.GetINParameter("@OLD_Misc3", NULL_If_NewLogin(dtLogin_Old.Rows[0], "Misc3", I_strTableName));
                    oDBParameters[25] = oDBAccessor.GetINParameter("@OLD_Misc4", NULL_If_NewLogin(dtLogin_Old.Rows[0], "Misc4", I_strTableName));
                    oDBParameters[26] = oDBAccessor.GetINParameter("@OLD_Misc5", NULL_If_NewLogin(dtLogin_Old.Rows[0], "Misc5", I_strTableName));
                    oDBParameters[27] = oDBAccessor.GetINParameter("@OLD_Misc6", NULL_If_NewLogin(dtLogin_Old.Rows[0], "Misc6", I_strTableName));
                    oDBParameters[28] = oDBAccessor.GetINParameter("@OLD_Misc7", NULL_If_NewLogin(dtLogin_Old.Rows[0], "Misc7", I_strTableName));
                    oDBParameters[29] = oDBAccessor.GetINParameter("@OLD_Misc8", NULL_If_NewLogin(dtLogin_Old.Rows[0], "Misc8", I_strTableName));
                    oDBParameters[30] = oDBAccessor.GetINParameter("@OLD_Misc9", NULL_If_NewLogin(dtLogin_Old.Rows[0], "Misc9", I_strTableName));
                    oDBParameters[31] = oDBAccessor.GetINParameter("@OLD_Misc10", NULL_If_NewLogin(dtLogin_Old.Rows[0], "Misc10", I_strTableName));
                    oDBParameters[32] = oDBAccessor.GetINParameter("@OLD_Misc11", NULL_If_NewLogin(dtLogin_Old.Rows[0], "Misc11", I_strTableName));
                    oDBParameters[33] = oDBAccessor.GetINParameter("@OLD_LoginStatusReason", NULL_If_NewLogin(dtLogin_Old.Rows[0], "L_Status_Reason", I_strTableName));

                    // Output slot sized 512 for the procedure's message text.
                    oDBParameters[34] = oDBAccessor.GetOUTParameter("@ResultMsg", 512);

                    // When the procedure reports failure, only a transaction this method opened is
                    // rolled back before it returns DB_Unsuccessful.
                    if (!oDBAccessor.ExecuteStoredProc("PELRORIO_PASSWORD_OVERRIDE_AUDITTRAIL", oDBParameters))
                    {
                        if (blnInternalTransaction)
                        {
                            oDBAccessor.RollBackTransaction(true);
                        }

                        enumFinalReturnCode = Database_Transaction_Response.DB_Unsuccessful;
                        return enumFinalReturnCode;
                    }
                }

                // Reached after a successful procedure call, or when the table does not exist.
                if (blnInternalTransaction)
                {
                    oDBAccessor.CommitTransaction(OnErrorAction.DoNothing, true);
                }

                enumFinalReturnCode = Database_Transaction_Response.Db_Successful;
            }
            catch (Exception excp)
            {
                enumFinalReturnCode = Database_Transaction_Response.DB_Unsuccessful;
                // The accessor check matters because the factory call itself may be what threw.
                // After the rollback the exception goes to the caller, so the caller never
                // receives the return code set above.
                if (blnInternalTransaction && !Information.IsNothing(oDBAccessor))
                {
                    oDBAccessor.RollBackTransaction(true);
                }

                throw;
            }

            return enumFinalReturnCode;
        }

        /// <summary>
        /// Returns UserSecurityToken from the first active-session row whose User_Name equals
        /// UserGroup and whose Login_Id equals LoginID. It returns an empty string when no row
        /// matches.
        /// </summary>
        public string DB_ValidateLoginSessionBySecurityToken(string LoginID, string UserGroup)
        {
            try
            {
                string retVal = "";
                StringBuilder str_Query = new StringBuilder();
                // NOLOCK is a SQL Server hint that lets this read see rows other transactions have
                // not yet committed.
                str_Query.Append(" SELECT UserSecurityToken FROM LoginDetails  WITH (NOLOCK) ");
                str_Query.Append(" WHERE User_Name = @UserGroup ");
                str_Query.Append(" AND Login_Id = @LoginID ");
                str_Query.Append(" AND ActiveSession = 1 ");

                IFINIQDBAccess DBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> paramList = new List<IDbDataParameter>();

                paramList.Add(DBAccess.GetINParameter("@UserGroup", UserGroup));
                paramList.Add(DBAccess.GetINParameter("@LoginID", LoginID));

                DataTable dt = DBAccess.GetDataTable(str_Query.ToString(), paramList.ToArray());
                if (dt.Rows.Count > 0)
                {
                    // A NULL token comes back as an empty string, because DBNull.ToString returns
                    // "".
                    retVal = dt.Rows[0][0].ToString();
                }

                return retVal;
            }
            catch (Exception excp)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the pending LOCKUSER rows from LOGIN_MAKER that the caller's role may see.
        /// SearchType "GROUP" filters on U_Id, "USER" filters on L_Id, and "ALL" or any other value
        /// adds no filter. Role and SearchType are compared without regard to case. Any role
        /// outside the three handled pairs returns null.
        /// </summary>
        public DataTable DB_Get_LockedUsers(string SearchType, string SearchText, string LoggedInUsersEntityID, string LoggedInUserRole, string LoggedInUserID)
        {
            DataTable dtLockedUsers = null;
            try
            {
                StringBuilder strSql = new StringBuilder();
                IFINIQDBAccess oDBAccessor = null;

                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // System-level roles see pending lock requests for users of every listed admin and
                // authoriser role, across all entities.
                if (LoggedInUserRole.ToUpper() == "SysAdm".ToUpper() || LoggedInUserRole.ToUpper() == "SysAut".ToUpper())
                {
                    IDbDataParameter[] oDBParameters = new IDbDataParameter[2];
                    // DISTINCT applies to the whole selected row and not only to L_Id, so one
                    // login can appear more than once if its other columns differ.
                    strSql.AppendLine("SELECT DISTINCT(LM.L_Id),LM.U_Id,LM.L_Status,LM.Maker_ActionBy, COALESCE(CD.Data_Value,'') as DeptName FROM LOGIN_MAKER LM with (nolock)");
                    strSql.AppendLine("INNER JOIN Users U with (nolock) ON LM.U_Id = U.U_Id");
                    // DeptName is matched to Common_Data.Misc1, and COALESCE turns a missing match
                    // into ''.
                    strSql.AppendLine(" LEFT OUTER JOIN Common_Data CD  WITH(NOLOCK) ON LM.DeptName = CD.Misc1 AND CD.Data_Type = 'EQC_RM_DeptName'");
                    strSql.AppendLine(" WHERE LM.APR_Status='P' and LM.Maker_IUDSubType='LOCKUSER' ");
                    strSql.AppendLine("AND U.[Role] IN ('SysAdm','SysAut','EntAdm','EntAut','SysReg','SupAdm','SupAut')");

                    if (SearchType.ToUpper() != "ALL")
                    {
                        if (SearchType.ToUpper() == "GROUP")
                            strSql.AppendLine("And LM.U_ID = @SearchText");
                        else if (SearchType.ToUpper() == "USER")
                            strSql.AppendLine("And LM.L_ID = @SearchText");
                    }

                    strSql.AppendLine("order by LM.U_Id,LM.L_Id asc");
                    // @SearchText is bound even when SearchType adds no filter that uses it.
                    oDBParameters[0] = oDBAccessor.GetINParameter("@SearchText", SearchText);
                    dtLockedUsers = oDBAccessor.GetDataTable(strSql.ToString(), oDBParameters);
                }
                else if (LoggedInUserRole.ToUpper() == "EntAdm".ToUpper() || LoggedInUserRole.ToUpper() == "EntAut".ToUpper())
                {
                    // Entity-level roles see only EntAdm, EntAut and Application users whose
                    // Users_Entity_Id equals the caller's entity.
                    IDbDataParameter[] oDBParameters = new IDbDataParameter[3];
                    strSql.AppendLine("SELECT DISTINCT(LM.L_Id),LM.U_Id,LM.L_Status,LM.Maker_ActionBy, COALESCE(CD.Data_Value,'') as DeptName FROM LOGIN_MAKER LM with(nolock)");
                    strSql.AppendLine("INNER JOIN Users U with (nolock) ON LM.U_Id = U.U_Id");
                    strSql.AppendLine(" LEFT OUTER JOIN Common_Data CD  WITH(NOLOCK) ON LM.DeptName = CD.Misc1 AND CD.Data_Type = 'EQC_RM_DeptName'");
                    strSql.AppendLine(" WHERE LM.APR_Status='P' and LM.Maker_IUDSubType='LOCKUSER' ");
                    strSql.AppendLine("AND U.[Role] IN ('EntAdm','EntAut','Application')");
                    strSql.AppendLine("AND U.Users_Entity_Id = @LoggedInUsersEntityID");

                    if (SearchType.ToUpper() != "ALL")
                    {
                        if (SearchType.ToUpper() == "GROUP")
                            strSql.AppendLine("And LM.U_ID = @SearchText");
                        else if (SearchType.ToUpper() == "USER")
                            strSql.AppendLine("And LM.L_ID = @SearchText");
                    }

                    strSql.AppendLine("order by LM.U_Id,LM.L_Id asc");
                    oDBParameters[0] = oDBAccessor.GetINParameter("@SearchText", SearchText);
                    oDBParameters[1] = oDBAccessor.GetINParameter("@LoggedInUsersEntityID", LoggedInUsersEntityID);
                    dtLockedUsers = oDBAccessor.GetDataTable(strSql.ToString(), oDBParameters);
                }
                else if (LoggedInUserRole.ToUpper() == "SupAdm".ToUpper() || LoggedInUserRole.ToUpper() == "SupAut".ToUpper())
                {
                    // Super-admin roles see only Application users in entities that
                    // Entity_Member_Map links to the caller's login ID with Member_Type 'SELA'.
                    IDbDataParameter[] oDBParameters = new IDbDataParameter[3];
                    strSql.AppendLine("SELECT DISTINCT(LM.L_Id),LM.U_Id,LM.L_Status,LM.Maker_ActionBy, COALESCE(CD.Data_Value,'') as DeptName FROM LOGIN_MAKER LM with (nolock)");
                    strSql.AppendLine("INNER JOIN Users U with (nolock) ON LM.U_Id = U.U_Id");
                    strSql.AppendLine(" LEFT OUTER JOIN Common_Data CD  WITH(NOLOCK) ON LM.DeptName = CD.Misc1 AND CD.Data_Type = 'EQC_RM_DeptName'");
                    strSql.AppendLine("AND U.[Role] IN ('Application')");
                    strSql.AppendLine("AND U.Users_Entity_Id IN (SELECT EM.Entity_ID FROM Entity_Member_Map EM with (nolock) WHERE EM.Member_Id = @LoggedInUserID AND EM.Member_Type = 'SELA')");
                    strSql.AppendLine(" WHERE LM.APR_Status='P' and LM.Maker_IUDSubType='LOCKUSER' ");
                    strSql.AppendLine("AND U.[Role] IN ('Application')");
                    strSql.AppendLine("AND U.Users_Entity_Id IN (SELECT EM.Entity_ID FROM Entity_Member_Map EM with (nolock) WHERE EM.Member_Id = @LoggedInUserID AND EM.Member_Type = 'SELA')");

                    if (SearchType.ToUpper() != "ALL")
                    {
                        if (SearchType.ToUpper() == "GROUP")
                            strSql.AppendLine("And LM.U_ID = @SearchText");
                        else if (SearchType.ToUpper() == "USER")
                            strSql.AppendLine("And LM.L_ID = @SearchText");
                    }

                    strSql.AppendLine("order by LM.U_Id,LM.L_Id asc");
                    oDBParameters[0] = oDBAccessor.GetINParameter("@SearchText", SearchText);
                    oDBParameters[1] = oDBAccessor.GetINParameter("@LoggedInUserID", LoggedInUserID);
                    dtLockedUsers = oDBAccessor.GetDataTable(strSql.ToString(), oDBParameters);
                }

                // Still null here when the role matched none of the branches.
                return dtLockedUsers;
            }
            catch (Exception excp)
            {
                throw;
            }
        }

        /// <summary>
        /// Approves a lock request in three steps on one accessor. It marks the maker rows for the
        /// login as approved, sets the Login row's L_Status to 'D', then re-reads that row and
        /// writes an audit entry. It returns false if either update fails or the re-read finds no
        /// row. Once both updates succeed and the row is found, it returns true whether the audit
        /// write commits or rolls back.
        /// </summary>
        public bool DB_Authorise_Locked_Login(string strLoginIDToAuthorise, string strIP, string sLoginID)
        {
            bool retVal = false;
            try
            {
                StringBuilder str_Query = new StringBuilder();
                IFINIQDBAccess oFinReadDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oFinReadParams = new IDbDataParameter[3];

                // The WHERE clause matches on L_ID alone, so every Login_Maker row for that login
                // gets the checker details and APR_Status 'A'.
                str_Query.AppendLine(" Update Login_Maker " + DB_Com_Methods.WRLC());
                str_Query.AppendLine(" Set Checker_ActionBy=@actionBy,Checker_ActionAt=getdate(),Checker_Remark='Locked user is authorised',Checker_Response_IP=@IP ");
                str_Query.AppendLine(" ,APR_Status='A' Where L_ID=@LoginID ");

                oFinReadParams[0] = oFinReadDB.GetINParameter("@LoginID", strLoginIDToAuthorise.Trim());
                oFinReadParams[1] = oFinReadDB.GetINParameter("@IP", strIP.Trim());
                oFinReadParams[2] = oFinReadDB.GetINParameter("@actionBy", sLoginID.Trim());

                // The status update runs only after the maker update succeeds. Both run before the
                // transaction opened further down, so each one stands on its own.
                if (oFinReadDB.ExecuteSQL(str_Query.ToString(), oFinReadParams))
                {
                    oFinReadParams = null;
                    // The builder and parameter array are reset so the second statement starts
                    // empty.
                    str_Query.Remove(0, str_Query.Length);

                    oFinReadParams = new IDbDataParameter[1];

                    str_Query.AppendLine(" Update Login " + DB_Com_Methods.WRLC());
                    str_Query.AppendLine(" Set L_Status='D' ");
                    str_Query.AppendLine(" Where L_ID=@LoginID ");

                    oFinReadParams[0] = oFinReadDB.GetINParameter("@LoginID", strLoginIDToAuthorise.Trim());
                    if (oFinReadDB.ExecuteSQL(str_Query.ToString(), oFinReadParams))
                    {
                        UserData objUserData = new UserData();
                        IDbDataParameter[] oDBParametersObj = new IDbDataParameter[2];
                        DataTable dt = new DataTable("DTData");

                        oDBParametersObj[0] = oFinReadDB.GetINParameter("@UserID", strLoginIDToAuthorise);
                        // Re-reads the Login row after its status change, so the audit record
                        // carries L_Status 'D'.
                        dt = oFinReadDB.GetDataTable("SELECT * FROM Login  " + DB_Com_Methods.WNLC() + " WHERE L_Id=@UserID", oDBParametersObj);

                        objUserData = new UserData();
                        oDBParametersObj = null;

                        if (dt.Rows.Count > 0)
                        {
                            objUserData.L_Status = dt.Rows[0]["L_Status"].ToString();
                            // Active is converted to a boolean and stored as the text "1" or "0".
                            if (Conversions.ToBoolean(dt.Rows[0]["Active"]))
                                objUserData.Active = "1";
                            else
                                objUserData.Active = "0";

                            objUserData.Host = dt.Rows[0]["Host"].ToString();
                            objUserData.U_Id = dt.Rows[0]["U_Id"].ToString();
                            objUserData.L_Id = dt.Rows[0]["L_Id"].ToString();

							// NULL passwords are stored as empty strings so UserData never holds
							// DBNull text.
							if (Information.IsDBNull(dt.Rows[0]["Password_1"]))
								objUserData.Password_1 = "";

							else
								objUserData.Password_1 = dt.Rows[0]["Password_1"].ToString();

							if (Information.IsDBNull(dt.Rows[0]["Password_2"]))
								objUserData.Password_2 = "";
							else
								objUserData.Password_2 = dt.Rows[0]["Password_2"].ToString();

							// The Login table's Login_Entity_Id fills the NL_Entity_Id field of
							// UserData.
							objUserData.NL_Entity_Id = dt.Rows[0]["Login_Entity_Id"].ToString();

                            // The transaction covers only the audit write, not the two updates
                            // above.
                            oFinReadDB.BeginTransaction(OnErrorAction.DoNothing);

                            // The accessor is passed by ref so DBLoginAuditTrail writes inside the
                            // transaction opened on it just above.
                            if (DBLoginAuditTrail("U", objUserData, strLoginIDToAuthorise, ref oFinReadDB, strIP))
                            {
                                oFinReadDB.CommitTransaction(OnErrorAction.DoNothing, true);
                                retVal = true;
                            }
                            else
                            {
                                // The audit rows are discarded, but the result stays true because
                                // both updates have already taken effect.
                                oFinReadDB.RollBackTransaction(true);
                                retVal = true;
                            }
                        }
                    }
                    else
                    {
                        retVal = false;
                    }
                }
                else
                {
                    retVal = false;
                }

                return retVal;
            }
            catch (Exception excp)
            {
                throw;
            }
        }
    }
}
