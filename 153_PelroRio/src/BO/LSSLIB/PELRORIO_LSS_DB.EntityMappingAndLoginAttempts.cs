/*
 * Persists user-login records for the LSS layer and reports facts about login sessions.
 * DB_TransferUpdate_Login either creates a login through a stored-procedure wrapper and then maps
 * it to entities, or rewrites an existing Login row. Both paths write audit records, and the
 * method commits or rolls back only a transaction it opened itself. Entity mapping flows from
 * ConfiguredNonHomeNonPelroRioEntityIDList, which filters a CSV of IDs, through
 * MapConfiguredEntitiesToUser, which checks the identity setting once, to MapSingleEntityToUser
 * for each ID. LoginAttemptWarningMessage builds its text from LoginAttemptCount, while the other
 * helpers read column lists, column existence and open LoginDetails sessions, mostly through
 * accessors taken from the database factory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace PelroRio.BO.LSSLIB
{
    internal partial class PELRORIO_LSS_DB
    {
        /// <summary>
        /// Creates (optTransfer) or updates (optUpdate) a login and writes its audit trail. When
        /// oDBAccess is null the method opens its own accessor and transaction and must commit or
        /// roll back; when the caller passes an accessor, all work joins the caller's transaction
        /// and the caller decides the outcome. Other InsertUpdateOptions values match neither
        /// branch of the switch or of the later audit blocks.
        /// </summary>
        protected void DB_TransferUpdate_Login(string LoggedInUserID, int LoggedInUserHomeEntityID, DateTime UserSessionStartedAt, PELRORIO_Login_Info I_LoginInfo, InsertUpdateOptions UpdateTransferFlag, string CurrentHostIPAddress, string CurrentHostName, string CurrentHostOSName, string ApplicationMode, string ApplicationStartupPath, IFINIQDBAccess oDBAccess = null)
        {
            // Records whether this call owns the transaction; only then does it commit or roll
            // back, including in the catch block.
            var bIsDBTransaction = default(bool);
            int iActive = default, iSel = default, iIns = default, iUpd = default, iDel = default, iPrinter = default;
            long lEntity_MemberMap_Id = default;
            StringBuilder sbSQL = null;
            StringBuilder sbSQL2 = null;
            // Fixed 21-slot array; the transfer path fills slots 0 through 17 for the
            // stored-procedure call, and the update path later reuses slot 0 for the dealer
            // deactivation call.
            var oSqlParams = new IDbDataParameter[21];
            var IDbDataParameterList = new List<IDbDataParameter>();
            Database_Transaction_Response DatabaseTransactionResp;
            try
            {
                // A null accessor means there is no caller transaction, so one is opened here with
                // rollback as its error action.
                if (oDBAccess is null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    oDBAccess.BeginTransaction(OnErrorAction.RollBack);
                    bIsDBTransaction = true;
                }

                IDbDataParameterList = new List<IDbDataParameter>();
                // Each boolean on the login info becomes 0 or 1 because the matching SQL
                // parameters are created as int parameters.
                if (I_LoginInfo.p_Active)
                {
                    iActive = 1;
                }

                if (I_LoginInfo.p_Select_Access)
                {
                    iSel = 1;
                }

                if (I_LoginInfo.p_Insert_Access)
                {
                    iIns = 1;
                }

                if (I_LoginInfo.p_Update_Access)
                {
                    iUpd = 1;
                }

                if (I_LoginInfo.p_Delete_Access)
                {
                    iDel = 1;
                }

                if (I_LoginInfo.p_Printer)
                {
                    iPrinter = 1;
                }

                switch (UpdateTransferFlag)
                {
                    case InsertUpdateOptions.optTransfer:
                        {
                            // A transferred login always starts with status N and reason "New
                            // user"; these are set before the parameters and the login XML are
                            // built so both carry them.
                            I_LoginInfo.p_L_Status = "N";
                            I_LoginInfo.p_L_Status_Reason = "New user";
                            IFINIQDBAccess oDB = oDBAccess;
                            oSqlParams[0] = oDB.GetINParameter("@LoginID", I_LoginInfo.p_L_Id, DbType.String);
                            oSqlParams[1] = oDB.GetINParameter("@GroupID", I_LoginInfo.p_U_Id, DbType.String);
                            oSqlParams[2] = oDB.GetINParameter("@Password", I_LoginInfo.p_Password, DbType.String);
                            oSqlParams[3] = oDB.GetIntParameter("@IsActive", iActive);
                            oSqlParams[4] = oDB.GetIntParameter("@IsSelect", iSel);
                            oSqlParams[5] = oDB.GetIntParameter("@IsInsert", iIns);
                            oSqlParams[6] = oDB.GetIntParameter("@IsUpdate", iUpd);
                            oSqlParams[7] = oDB.GetIntParameter("@IsDelete", iDel);
                            oSqlParams[8] = oDB.GetINParameter("@IPAddress", I_LoginInfo.p_IP_Address, DbType.String);
                            oSqlParams[9] = oDB.GetINParameter("@Host", I_LoginInfo.p_Host, DbType.String);
                            oSqlParams[10] = oDB.GetIntParameter("@IsPrinter", iPrinter);
                            // IIf returns a boxed 1 or 0, which is converted back to int for the
                            // flag parameter.
                            oSqlParams[11] = oDB.GetIntParameter("@MultiEntityEnabled", Conversions.ToInteger(Interaction.IIf(PelroRio_LoginHandler.IsMultiEntityEnabled(), 1, 0)));
                            oSqlParams[12] = oDB.GetINParameter("@EntityID", Conversions.ToString(I_LoginInfo.p_EnityID), DbType.String);
                            oSqlParams[13] = oDB.GetINParameter("@PasswordChangedDate", I_LoginInfo.p_L_Password_ChangeDate, DbType.String);
                            oSqlParams[14] = oDB.GetINParameter("@PasswordExpiryDate", I_LoginInfo.p_L_Password_ExpiryDate, DbType.String);
                            oSqlParams[15] = oDB.GetINParameter("@LoginStatusReason", I_LoginInfo.p_L_Status_Reason, DbType.String);
                            oSqlParams[16] = oDB.GetINParameter("@xmlLoginData", LSSCommonDB.LoginDataXML(I_LoginInfo), DbType.String);
                            // Output parameter of up to 256 characters through which the procedure
                            // reports a failure message.
                            oSqlParams[17] = oDB.GetOUTParameter("@ResultMsg", 256, DbType.String);
                            sbSQL = new StringBuilder();
                            // The returned text is kept in sbSQL and later handed to the insert
                            // audit as the statement that was run.
                            sbSQL.Append(CALL_PELRORIO_TRANSFER_LOGIN(oSqlParams, oDBAccess));
                            // A non-null, non-empty result message counts as failure: throwing
                            // here sends control to the catch, which rolls back when this call
                            // owns the transaction.
                            if (!(oSqlParams[17].Value is DBNull) && Operators.ConditionalCompareObjectGreater(oSqlParams[17].Value, "", false))
                            {
                                throw new Exception(Convert.ToString(oSqlParams[17].Value));
                            }

                            // The parameter array is dropped once the call is done; sbSQL still
                            // holds the text needed for auditing.
                            oSqlParams = null;
                            oDB = null;
                            // Only in multi-entity mode does the new login get a row tying it to
                            // its own home entity, with member type L.
                            if (PelroRio_LoginHandler.IsMultiEntityEnabled())
                            {
                                // Create the Entity Member Map
                                sbSQL2 = new StringBuilder();
                                var IDbDataParameterListES = new List<IDbDataParameter>();

                                // The checked cast throws OverflowException if the entity ID does
                                // not fit in an int, which aborts the method and rolls back an
                                // owned transaction.
                                IDbDataParameterListES.Add(oDBAccess.GetIntParameter("@Entity_Id", checked((int)I_LoginInfo.p_EnityID)));
                                IDbDataParameterListES.Add(oDBAccess.GetINParameter("@Member_Id", I_LoginInfo.p_L_Id, DbType.String));
                                int iRowsAffected = 0;
                                // Two insert forms depending on whether the table generates
                                // Entity_MemberMap_Id itself. With an identity column,
                                // SCOPE_IDENTITY is read back through an output parameter;
                                // otherwise the next value is fetched with GetNextValue and
                                // inserted explicitly, and its checked int cast throws if the
                                // value exceeds int range.
                                if (oDBAccess.IsIdentitySet("Entity_Member_Map", "Entity_MemberMap_Id"))
                                {
                                    sbSQL2.Append(" INSERT INTO Entity_Member_Map (Entity_Id,Member_Id,Member_Type)");
                                    sbSQL2.Append(" VALUES (@Entity_Id, @Member_Id, 'L'); Select @Entity_MemberMap_Id = SCOPE_IDENTITY()");
                                    {
                                        var withBlock = oDBAccess;
                                        var oParam = withBlock.GetOUTParameter("@Entity_MemberMap_Id", 0, DbType.Int64);
                                        IDbDataParameterListES.Add(oParam);
                                        withBlock.ExecuteSQL(sbSQL2.ToString(), IDbDataParameterListES.ToArray(), ref iRowsAffected);
                                        // The new ID is taken only when the output parameter holds
                                        // a value; otherwise lEntity_MemberMap_Id stays 0.
                                        if (oParam is object && !Information.IsDBNull(oParam.Value))
                                        {
                                            lEntity_MemberMap_Id = Conversions.ToLong(oParam.Value);
                                        }
                                    }
                                }
                                else
                                {
                                    lEntity_MemberMap_Id = DB_Com_Methods.GetNextValue(oDBAccess, "Entity_Member_Map", "Entity_MemberMap_Id");
                                    IDbDataParameterListES.Add(oDBAccess.GetIntParameter("@Entity_MemberMap_Id", checked((int)lEntity_MemberMap_Id)));
                                    sbSQL2.Append(" INSERT INTO Entity_Member_Map (Entity_MemberMap_Id,Entity_Id,Member_Id,Member_Type)");
                                    sbSQL2.Append(" VALUES (@Entity_MemberMap_Id, ");
                                    sbSQL2.Append(" @Entity_Id, @Member_Id, 'L')");
                                    {
                                        var withBlock1 = oDBAccess;
                                        withBlock1.ExecuteSQL(sbSQL2.ToString(), IDbDataParameterListES.ToArray(), ref iRowsAffected);
                                    }
                                }

                                IDbDataParameterListES = null;
                                // The mapping audit entry is written only when the insert reported
                                // affected rows.
                                if (iRowsAffected > 0)
                                {
                                    DB_Entiy_MemberMap_IU_AuditTrail(LoggedInUserID, Conversions.ToString(lEntity_MemberMap_Id), I_LoginInfo.p_L_Id, "I", oDBAccess, Conversions.ToString(I_LoginInfo.p_EnityID), "L", CurrentHostIPAddress);
                                }
                            }

                            // Application-role users and super-admin users can be mapped to extra
                            // entities listed in configuration. The checks are exclusive: a user
                            // in both roles gets only the application mapping with member type L,
                            // while super admins get member type SELA.
                            if (LSS_PARAM.Instance().EnableMEMToApplicationUser && I_LoginInfo.IsInRole(PelroRioRoles.Application, oDBAccess))
                            {
                                // The candidate list excludes the home entity and, when the
                                // known-entity lookup returns rows, any ID that is not in it.
                                var ListOfNonHomeEntityIDsForMapping = ConfiguredNonHomeNonPelroRioEntityIDList(checked((int)I_LoginInfo.p_EnityID), LSS_PARAM.Instance().CSVOfEntityIDsToBeMappedToApplicationUser, oDBAccess);
                                if (ListOfNonHomeEntityIDsForMapping is object && ListOfNonHomeEntityIDsForMapping.Count > 0)
                                {
                                    MapConfiguredEntitiesToUser(LoggedInUserID, I_LoginInfo.p_L_Id, ListOfNonHomeEntityIDsForMapping, "L", CurrentHostIPAddress, oDBAccess);
                                }

                                // Clear runs even when the list is null, so this depends on
                                // ConfiguredNonHomeNonPelroRioEntityIDList always returning a
                                // list.
                                ListOfNonHomeEntityIDsForMapping.Clear();
                                ListOfNonHomeEntityIDsForMapping = null;
                            }
                            else if (LSS_PARAM.Instance().EnableMEMToSuperUsers && I_LoginInfo.IsInRole(PelroRioRoles.SupAdm, oDBAccess))
                            {
                                var ListOfNonHomeEntityIDsForMapping = ConfiguredNonHomeNonPelroRioEntityIDList(checked((int)I_LoginInfo.p_EnityID), LSS_PARAM.Instance().CSVOfEntityIDsToBeMappedToSuperUsers, oDBAccess);
                                if (ListOfNonHomeEntityIDsForMapping is object && ListOfNonHomeEntityIDsForMapping.Count > 0)
                                {
                                    MapConfiguredEntitiesToUser(LoggedInUserID, I_LoginInfo.p_L_Id, ListOfNonHomeEntityIDsForMapping, "SELA", CurrentHostIPAddress, oDBAccess);
                                }

                                ListOfNonHomeEntityIDsForMapping.Clear();
                                ListOfNonHomeEntityIDsForMapping = null;
                            }

                            break;
                        }

                    case InsertUpdateOptions.optUpdate:
                        {
                            // Before updating, the status reason is rewritten from the incoming
                            // text. Each rewrite indexes the second piece of a split, so the
                            // incoming reason must contain the split marker, or an
                            // IndexOutOfRangeException reaches the catch block.
                            if (I_LoginInfo.p_Active)
                            {
                                if (LSS_PARAM.Instance().UseMCLogicWhileReactivatingDormantUser)
                                {
                                    // With maker-checker reactivation enabled, a reason whose text
                                    // before the first " (by " is exactly the maker-done,
                                    // checker-pending message becomes the checker-done message and
                                    // keeps whatever followed the first " by ".
                                    if (Strings.Split(Conversions.ToString(I_LoginInfo.p_L_Status_Reason), " (by ")[0] == "Dormant user reactivation : Maker done and Checker pending")
                                    {
                                        {
                                            var withBlock2 = I_LoginInfo;
                                            withBlock2.p_L_Status_Reason = "Dormant user reactivation: Maker done and checker done (by " + Strings.Split(withBlock2.p_L_Status_Reason, " by ")[1];
                                        }
                                    }
                                    else
                                    {
                                        // Any other reason keeps only the text after the first ")
                                        // (by ", wrapped as "Login activated (...)".
                                        I_LoginInfo.p_L_Status_Reason = "Login activated (" + Strings.Split(I_LoginInfo.p_L_Status_Reason, ") (by ")[1] + ")";
                                    }
                                }
                                else
                                {
                                    I_LoginInfo.p_L_Status_Reason = "Login activated (" + Strings.Split(I_LoginInfo.p_L_Status_Reason, ") (by ")[1] + ")";
                                }
                            }
                            else
                            {
                                // Deactivation uses the same extraction, wrapped as "Login
                                // deactivated (...)".
                                I_LoginInfo.p_L_Status_Reason = "Login deactivated (" + Strings.Split(I_LoginInfo.p_L_Status_Reason, ") (by ")[1] + ")";
                            }

                            IDbDataParameterList.Add(oDBAccess.GetINParameter("@L_Id", I_LoginInfo.p_L_Id, DbType.String));
                            IDbDataParameterList.Add(oDBAccess.GetINParameter("@U_Id", I_LoginInfo.p_U_Id, DbType.String));
                            IDbDataParameterList.Add(oDBAccess.GetIntParameter("@Active", iActive));
                            IDbDataParameterList.Add(oDBAccess.GetIntParameter("@Select_Access", iSel));
                            IDbDataParameterList.Add(oDBAccess.GetIntParameter("@Insert_Access", iIns));
                            IDbDataParameterList.Add(oDBAccess.GetIntParameter("@Update_Access", iUpd));
                            IDbDataParameterList.Add(oDBAccess.GetIntParameter("@Delete_Access", iDel));
                            IDbDataParameterList.Add(oDBAccess.GetINParameter("@IP_Address", I_LoginInfo.p_IP_Address, DbType.String));
                            IDbDataParameterList.Add(oDBAccess.GetINParameter("@Host", I_LoginInfo.p_Host, DbType.String));
                            IDbDataParameterList.Add(oDBAccess.GetIntParameter("@Printer", iPrinter));
                            // The UPDATE is only built here; it runs after the before-image is
                            // read further down. It matches on both L_Id and U_Id, so a login
                            // whose stored U_Id differs from p_U_Id is not updated.
                            sbSQL = new StringBuilder();
                            var withBlock3 = sbSQL;
                            withBlock3.Append("UPDATE Login WITH(ROWLOCK) SET L_Id = @L_Id");
                            withBlock3.Append(",U_Id = @U_Id");
                            withBlock3.Append(",Active = @Active");
                            withBlock3.Append(",Select_Access = @Select_Access");
                            withBlock3.Append(",Insert_Access = @Insert_Access");
                            withBlock3.Append(",Update_Access = @Update_Access");
                            withBlock3.Append(",Delete_Access = @Delete_Access");
                            withBlock3.Append(",IP_Address = @IP_Address");
                            withBlock3.Append(",Host = @Host");
                            withBlock3.Append(",Printer = @Printer");
                            // The status reason is written only when the Login table has that
                            // column, so the same code runs against schemas without it.
                            if (oDBAccess.ColumnExists("Login", "L_Status_Reason"))
                            {
                                IDbDataParameterList.Add(oDBAccess.GetINParameter("@L_Status_Reason", I_LoginInfo.p_L_Status_Reason, DbType.String));
                                withBlock3.Append(",L_Status_Reason = @L_Status_Reason");
                            }

                            withBlock3.Append(" WHERE L_Id = @L_Id");
                            withBlock3.Append(" AND U_Id = @U_Id");
                            break;
                        }

                    default:
                        {
                            break;
                        }
                }

                // Auditing and finishing the transaction happen after the switch, in one block per
                // option.
                if (UpdateTransferFlag == InsertUpdateOptions.optTransfer)
                {
                    // The login audit trail runs first, and the general insert audit runs only if
                    // it succeeded. The transaction is committed only if both succeeded and rolled
                    // back otherwise, in each case only when this call owns it.
                    DatabaseTransactionResp = PELRORIO_LSS_AuditTrail.Instance().DB_InsertUpdate_Login_AuditTrail("Login", "I", ref I_LoginInfo, LoggedInUserID, CurrentHostIPAddress, oDBAccess, null);
                    if (DatabaseTransactionResp == Database_Transaction_Response.Db_Successful)
                    {
                        DatabaseTransactionResp = PELRORIO_Audit_Manager.DB_AddInsertAudit(DBN.CommonDBName, "User", I_LoginInfo.p_L_Id, CurrentHostName, CurrentHostIPAddress, CurrentHostOSName, LoggedInUserID, LoggedInUserHomeEntityID, UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, sbSQL.ToString(), "", oDBAccess);
                    }

                    if (DatabaseTransactionResp == Database_Transaction_Response.Db_Successful)
                    {
                        if (bIsDBTransaction)
                        {
                            oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                    }
                    else if (bIsDBTransaction)
                    {
                        oDBAccess.RollBackTransaction(true);
                    }
                }
                else if (UpdateTransferFlag == InsertUpdateOptions.optUpdate)
                {
                    // A snapshot of the row is read before the update so the audit trail can
                    // compare old and new values; moving this after ExecuteSQL would lose the
                    // before-image.
                    var DBParamList = new List<IDbDataParameter>();
                    DBParamList.Add(oDBAccess.GetINParameter("@L_ID", Strings.Trim(I_LoginInfo.p_L_Id), DbType.String));
                    string BefUpdSQL = "SELECT * FROM Login WITH(NOLOCK) WHERE L_Id = @L_ID";
                    var befUpd = oDBAccess.GetDataTable(BefUpdSQL, DBParamList.ToArray());
                    DBParamList = null;
                    // Dealer deactivation, Login_Misc stamping, auditing and commit happen only
                    // when ExecuteSQL reports success.
                    if (oDBAccess.ExecuteSQL(sbSQL.ToString(), IDbDataParameterList.ToArray()))
                    {
                        // De-activate RM
                        if (LSS_PARAM.Instance().LSS_Login_AutoCreateRM)
                        {
                            // When RM auto-creation is configured, the dealer record for this
                            // login is deactivated through USP_Deactivate_Dealer, using an
                            // accessor freshly taken from the factory that replaces oDBAccess for
                            // the rest of the method.
                            oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            oSqlParams[0] = oDBAccess.GetINParameter("@Login", Strings.Trim(I_LoginInfo.p_L_Id), DbType.String);
                            // The 21-slot array is passed with only slot 0 set.
                            oDBAccess.ExecuteStoredProc("USP_Deactivate_Dealer", (object[])oSqlParams);
                        }

                        // add Login_Misc Audit_By data --only update for Login_Misc table because we need to verify enhanced Rm data only
                        if (oDBAccess.IsTableExists("Login_Misc"))
                        {
                            var DBParamListMisc = new List<IDbDataParameter>();
                            string sqlMisc = string.Empty;
                            sqlMisc = "UPDATE Login_Misc WITH(ROWLOCK) Set ";
                            if (iActive != 0)
                            {
                                // reactivate the user 
                                DBParamListMisc.Add(oDBAccess.GetINParameter("@Reactivated_At", Core_Date.PelroRioDateTime(oDBAccess.GetServerDateTime()), DbType.String));
                                DBParamListMisc.Add(oDBAccess.GetINParameter("@Reactivated_By", LoggedInUserID, DbType.String));
                                sqlMisc += " Reactivated_At = @Reactivated_At, ";
                                sqlMisc += " Reactivated_By = @Reactivated_By ";
                            }
                            else
                            {
                                // deactivate the user 
                                DBParamListMisc.Add(oDBAccess.GetINParameter("@Deactivated_At", Core_Date.PelroRioDateTime(oDBAccess.GetServerDateTime()), DbType.String));
                                DBParamListMisc.Add(oDBAccess.GetINParameter("@Deactivated_By", LoggedInUserID, DbType.String));
                                sqlMisc += " Deactivated_At = @Deactivated_At, ";
                                sqlMisc += " Deactivated_By = @Deactivated_By ";
                            }

                            // before where clause
                            DBParamListMisc.Add(oDBAccess.GetINParameter("@L_ID", I_LoginInfo.p_L_Id, DbType.String));
                            sqlMisc += " WHERE L_ID = @L_ID";
                            oDBAccess.ExecuteSQL(sqlMisc, DBParamListMisc.ToArray());
                            DBParamListMisc = null;
                        }

                        // The update audit receives befUpd so old values can be recorded; the
                        // commit and rollback rules match the transfer path.
                        DatabaseTransactionResp = PELRORIO_LSS_AuditTrail.Instance().DB_InsertUpdate_Login_AuditTrail("Login", "U", ref I_LoginInfo, LoggedInUserID, CurrentHostIPAddress, oDBAccess, befUpd);
                        if (DatabaseTransactionResp == Database_Transaction_Response.Db_Successful)
                        {
                            DatabaseTransactionResp = PELRORIO_Audit_Manager.DB_AddUpdateAudit(DBN.CommonDBName, "User", I_LoginInfo.p_L_Id, CurrentHostName, CurrentHostIPAddress, CurrentHostOSName, LoggedInUserID, LoggedInUserHomeEntityID, UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, sbSQL.ToString(), "", oDBAccess);
                        }

                        if (DatabaseTransactionResp == Database_Transaction_Response.Db_Successful)
                        {
                            if (bIsDBTransaction)
                            {
                                oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                            }
                        }
                        else if (bIsDBTransaction)
                        {
                            oDBAccess.RollBackTransaction(true);
                        }
                    }
                }

                return;
            }
            catch (Exception Exp)
            {
                ProjectData.SetProjectError(Exp);
                var objEx = Exp;
                // Rollback happens only for a transaction this call opened; a caller-supplied
                // transaction is left to the caller, and the exception is rethrown either way.
                if (bIsDBTransaction && !(oDBAccess is null))
                {
                    oDBAccess.RollBackTransaction(true);
                }

                throw;
            }
            finally
            {
                sbSQL = null;
                sbSQL2 = null;
            }
        }

        /// <summary>
        /// Turns a comma-separated configuration string into the entity IDs to map. Example: with
        /// home entity 5 and text "3,5,x,7", 3 and 7 are kept if known, 5 is dropped as the home
        /// entity and x fails to parse. Duplicate IDs in the text stay duplicated. A null string
        /// makes Split throw, and the exception is rethrown.
        /// </summary>
        private List<int> ConfiguredNonHomeNonPelroRioEntityIDList(int HomeEntityID, string CSVOfEntityIDsToBeMapped, IFINIQDBAccess oDBAccess)
        {
            try
            {
                var Result = new List<int>();
                // The IDs in the entityid column of this lookup form the known set; the role codes
                // are passed through as given.
                var dtEntityCodeName = DB_GET_ALL_ENTITY_ID_NAME_PAIRS(oDBAccess, new string[] { "SysAdm", "SysAut", "SupAdm", "SupAut", "EntAdm", "EntAut", "SysReg" });
                IEnumerable<int> ExistingEntityIDs = null;
                // If the lookup returns nothing, ExistingEntityIDs stays null and every parsed
                // non-home ID is accepted without checking.
                if (!(dtEntityCodeName is null) && dtEntityCodeName.Rows.Count > 0)
                {
                    // Select is lazy, so the projection over the table rows runs again for each
                    // Contains check below.
                    ExistingEntityIDs = dtEntityCodeName.AsEnumerable().Select(r => Conversions.ToInteger(r["entityid"]));
                }

                int iEntityID;
                string[] EntityIDs = CSVOfEntityIDsToBeMapped.Split(Conversions.ToChar(","));
                for (int i = 0; i < EntityIDs.Length; i++)
                {
                    // int.TryParse accepts surrounding whitespace, so " 7" parses; empty pieces
                    // from consecutive commas fail and are skipped.
                    if (int.TryParse(EntityIDs[i], out iEntityID) && iEntityID != HomeEntityID)
                    {
                        if (ExistingEntityIDs is null || ExistingEntityIDs.Contains(iEntityID))
                        {
                            Result.Add(iEntityID);
                        }
                    }
                }

                return Result;
            }
            catch (Exception Exp)
            {
                ProjectData.SetProjectError(Exp);
                var objEx = Exp;
                throw;
            }
        }

        /// <summary>
        /// Inserts one Entity_Member_Map row for the login and entity, then writes the mapping
        /// audit entry.
        /// </summary>
        private void MapSingleEntityToUser(string LoggedInUserID, string LoginID, int EntityID, string MemberType, bool Entity_MemberMap_Id_Is_Identity_Column, string CurrentHostIPAddress, IFINIQDBAccess oDBAccess)
        {
            StringBuilder sbSQL;
            long Entity_MemberMap_Id = default;
            try
            {
                var oSqlParams = new List<IDbDataParameter>();
                oSqlParams.Add(oDBAccess.GetIntParameter("@Entity_Id", EntityID));
                oSqlParams.Add(oDBAccess.GetINParameter("@Member_Id", LoginID, DbType.String));
                oSqlParams.Add(oDBAccess.GetINParameter("@Member_Type", MemberType, DbType.String));
                sbSQL = new StringBuilder();
                // IF NOT EXISTS makes the insert a no-op when a row with the same entity, member
                // and member type is already present, so repeated or duplicate IDs do not create
                // extra rows.
                sbSQL.Append("IF NOT EXISTS (");
                sbSQL.Append("\t\tSELECT * ");
                sbSQL.Append("\t\tFROM Entity_Member_Map WITH(NOLOCK) ");
                sbSQL.Append("\t\tWHERE Entity_Id = @Entity_Id");
                sbSQL.Append("\t\t\tAND Member_Id = @Member_Id");
                sbSQL.Append("\t\t\tAND Member_Type = @Member_Type");
                sbSQL.Append("\t\t) ");
                // With an identity column the database assigns the ID and Entity_MemberMap_Id
                // stays 0 in this method; otherwise the next value is fetched and written into the
                // statement text as a number.
                if (Entity_MemberMap_Id_Is_Identity_Column)
                {
                    sbSQL.Append(" INSERT INTO Entity_Member_Map (Entity_Id,Member_Id,Member_Type)");
                    sbSQL.Append(" VALUES (@Entity_Id,@Member_Id,@Member_Type)");
                }
                else
                {
                    Entity_MemberMap_Id = DB_Com_Methods.GetNextValue(oDBAccess, "Entity_Member_Map", "Entity_MemberMap_Id");
                    sbSQL.Append(" INSERT INTO Entity_Member_Map (Entity_MemberMap_Id,Entity_Id,Member_Id,Member_Type)");
                    sbSQL.Append(" VALUES (" + Conversions.ToString(Entity_MemberMap_Id));
                    sbSQL.Append(" ,@Entity_Id,@Member_Id,@Member_Type)");
                }

                oDBAccess.ExecuteSQL(sbSQL.ToString(), oSqlParams.ToArray());
                DB_Entiy_MemberMap_IU_AuditTrail(LoggedInUserID, Conversions.ToString(Entity_MemberMap_Id), LoginID, "I", oDBAccess, Conversions.ToString(EntityID), MemberType, CurrentHostIPAddress);
                return;
            }
            catch (Exception exp)
            {
                ProjectData.SetProjectError(exp);
                var objEx = exp;
                throw;
            }
            finally
            {
                sbSQL = null;
            }
        }

        /// <summary>
        /// The identity status is looked up once and reused for every entity. Mapping stops at the
        /// first failing entity and the exception is rethrown, which in DB_TransferUpdate_Login
        /// leads to rollback of an owned transaction.
        /// </summary>
        private void MapConfiguredEntitiesToUser(string LoggedInUserID, string LoginID, List<int> ListOfNonHomeEntityIDsForMapping, string MemberType, string CurrentHostIPAddress, IFINIQDBAccess oDBAccess)
        {
            bool iEntity_MemberMap_Id_Is_Identity_Column;
            try
            {
                iEntity_MemberMap_Id_Is_Identity_Column = oDBAccess.IsIdentitySet("Entity_Member_Map", "Entity_MemberMap_Id");
                foreach (var iEntityID in ListOfNonHomeEntityIDsForMapping)
                {
                    MapSingleEntityToUser(LoggedInUserID, LoginID, iEntityID, MemberType, iEntity_MemberMap_Id_Is_Identity_Column, CurrentHostIPAddress, oDBAccess);
                }
            }
            catch (Exception Exp)
            {
                ProjectData.SetProjectError(Exp);
                var objEx = Exp;
                throw;
            }
        }

        /// <summary>
        /// Both column-list helpers ask the common database for a table's column names: Users for
        /// group columns and Login for login columns.
        /// </summary>
        private List<string> GetGroupTableColumns(IFINIQDBAccess oDBAccessor = null)
        {
            return GetColumnList(PELRORIO_DBN.Instance().CommonDBName, "Users");
        }

        internal List<string> GetLoginTableColumns()
        {
            return GetColumnList(PELRORIO_DBN.Instance().CommonDBName, "Login");
        }

        /// <summary>
        /// Each call gets a new accessor from the factory; any failure is rethrown.
        /// </summary>
        private List<string> GetColumnList(string DatabaseName, string TableName)
        {
            try
            {
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetColumnNames(DatabaseName, TableName);
            }
            catch (Exception Exp)
            {
                ProjectData.SetProjectError(Exp);
                var objEx = Exp;
                throw;
            }
        }

        /// <summary>
        /// The table name is spelled Registeration, the same name that
        /// CheckColumnExistInRegistrationTable uses.
        /// </summary>
        private List<string> GetRegistrationTableColumns()
        {
            return GetColumnList(PELRORIO_DBN.Instance().CommonDBName, "Registeration");
        }

        /// <summary>
        /// Counts unsuccessful login attempts recorded after the time kept in the user's
        /// LoginDetails Misc2 column and returns the latest such time through LastLoginViolationOn.
        /// Any failure is swallowed and 0 is returned.
        /// </summary>
        private int LoginAttemptCount(string UserID, string GroupID, ref string LastLoginViolationOn)
        {
            StringBuilder MySQL = null;
            IDataReader Rdr = null;
            try
            {
                int LoginAttempts = 0;
                LastLoginViolationOn = "";
                MySQL = new StringBuilder();
                // Rows whose action is 'Login Successful' are excluded. The subquery must yield at
                // most one row; with several LoginDetails rows for the user, SQL Server raises an
                // error, which ends up as a count of 0. With no LoginDetails row the comparison is
                // against NULL and nothing is counted.
                MySQL.Append(" SELECT ISNULL(COUNT(LV_Attempts),0) LoginAttempts, MAX(LV_DateTime) LastLoginViolationOn FROM Login_Violation ");
                MySQL.Append(DB_Com_Methods.WNLC());
                MySQL.Append(" WHERE LV_L_Id = " + Core_String.QuotedString(UserID));
                MySQL.Append(" AND LV_U_ID = " + Core_String.QuotedString(GroupID));
                MySQL.Append(" AND CONVERT(DATETIME,LV_DateTime) > ");
                MySQL.Append(" (SELECT CONVERT(DATETIME,Misc2) FROM LoginDetails ");
                MySQL.Append(DB_Com_Methods.WNLC());
                MySQL.Append(" WHERE Login_Id = " + Core_String.QuotedString(UserID));
                MySQL.Append(" )" + " AND LV_Action <> 'Login Successful'");
                Console.WriteLine(MySQL.ToString());
                Rdr = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataReader(MySQL.ToString(), CommandBehavior.CloseConnection);
                // The aggregate returns one row. MAX is NULL when nothing matched, so the date is
                // read only when the count is positive.
                while (Rdr.Read())
                {
                    LoginAttempts = Rdr.GetInt32(0);
                    if (LoginAttempts > 0)
                    {
                        LastLoginViolationOn = Core_Date.PelroRioDateTime(Rdr.GetDateTime(1));
                    }
                }

                return LoginAttempts;
            }
            catch (Exception exp)
            {
                ProjectData.SetProjectError(exp);
                var objEx = exp;
                ProjectData.ClearProjectError();
            }
            finally
            {
                if (!(Rdr is null))
                {
                    Rdr.Close();
                }

                Rdr = null;
                MySQL = null;
            }

            return 0;
        }

        /// <summary>
        /// Builds the post-login warning text. Example: 3 attempts give "There have been 3
        /// unsuccessful login attempt(s) since you last logged in at ..." followed by the time of
        /// the last attempt; 0 attempts give "no" and no extra sentence. Any exception yields an
        /// empty string.
        /// </summary>
        internal string LoginAttemptWarningMessage(string LoggedInUserID, string LoggedInUserGroupID, string PreviousLoginTime, [Optional][DefaultParameterValue(false)] ref bool UnsuccessfulLoginAttemptOccurred)
        {
            StringBuilder MySQL = null;
            int LoginAttempts = 0;
            var PrevLoginTime = default(DateTime);
            string LastLoginViolationOn = string.Empty;
            try
            {
                MySQL = new StringBuilder();
                // Placeholders: {0} is the count, {1} the time as hh:mm:ss tt and {2} the date as
                // dd-MMM-yyyy.
                MySQL.Append("There have been {0} unsuccessful login attempt(s) since you last logged in at {1} on {2}.");
                LoginAttempts = LoginAttemptCount(LoggedInUserID, LoggedInUserGroupID, ref LastLoginViolationOn);
                // This is set before any later step can fail, so the flag may be true even when an
                // empty string is returned.
                UnsuccessfulLoginAttemptOccurred = LoginAttempts > 0;
                // CompareString against "" is greater than zero exactly when the string is
                // non-empty.
                if (Operators.CompareString(LastLoginViolationOn, "", false) > 0)
                {
                    MySQL.Append(" Last unsuccessful login attempt occurred on ");
                    MySQL.Append(LastLoginViolationOn + ".");
                }

                // A previous login time that cannot be parsed falls back to the current local time
                // instead of failing.
                if (!DateTime.TryParse(PreviousLoginTime, out PrevLoginTime))
                {
                    PrevLoginTime = DateAndTime.Now;
                }

                return string.Format(MySQL.ToString(), Interaction.IIf(LoginAttempts > 0, LoginAttempts, "no"), PrevLoginTime.ToString("hh:mm:ss tt"), PrevLoginTime.ToString("dd-MMM-yyyy"));
            }
            catch (Exception Exp)
            {
                ProjectData.SetProjectError(Exp);
                var objEx = Exp;
                ProjectData.ClearProjectError();
            }

            return "";
        }

        /// <summary>
        /// Null or empty names return false without touching the database; VB's CompareString
        /// treats null as an empty string.
        /// </summary>
        internal bool CheckColumnExistInRegistrationTable(string RegTableColumnName, IFINIQDBAccess oDBAccessor = null)
        {
            if (Operators.CompareString(RegTableColumnName, "", false) <= 0)
            {
                return false;
            }

            try
            {
                // Uses the caller's accessor when one is given, otherwise a new one from the
                // factory.
                if (oDBAccessor is null)
                {
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                return oDBAccessor.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Registeration", RegTableColumnName);
            }
            catch (Exception Exp)
            {
                ProjectData.SetProjectError(Exp);
                var objEx = Exp;
                throw;
            }
        }

        /// <summary>
        /// Reports whether the login has an open session in LoginDetails, meaning a row whose
        /// LogOut_Time is NULL or compares at or below an empty string. From the first such row it
        /// fills LogOnTime from Login_Time and LogOnIP from Misc1; either ref value is left
        /// unchanged when its column is NULL or no row exists.
        /// </summary>
        internal bool UserIsLoggedIn(string LoginID, ref string LogOnIP, ref DateTime? LogOnTime)
        {
            StringBuilder sbSQL = null;
            IFINIQDBAccess oDBAccess = null;
            var oSqlParams = new IDbDataParameter[1];
            try
            {
                sbSQL = new StringBuilder();
                sbSQL.Append(" Select * From ");
                sbSQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..LoginDetails ").Append(DB_Com_Methods.WNLC());
                sbSQL.Append(" WHERE ((LogOut_Time IS NULL) OR (LogOut_Time <= '')) ");
                sbSQL.Append(" AND (Login_Id = @LoginID ) ");
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oSqlParams[0] = oDBAccess.GetINParameter("@LoginID", LoginID, DbType.String);
                var dt = oDBAccess.GetDataTable(sbSQL.ToString(), oSqlParams);
                if (dt.Rows.Count > 0)
                {
                    if (!dt.Rows[0].IsNull("Login_Time"))
                    {
                        // The cast expects Login_Time to come back as a DateTime value.
                        LogOnTime = (DateTime?)dt.Rows[0]["Login_Time"];
                    }

                    if (!dt.Rows[0].IsNull("Misc1"))
                    {
                        LogOnIP = Conversions.ToString(dt.Rows[0]["Misc1"]);
                    }
                }

                return dt.Rows.Count > 0;
            }
            catch (Exception Exp)
            {
                ProjectData.SetProjectError(Exp);
                var objEx = Exp;
                throw;
            }
            finally
            {
                oSqlParams = null;
                sbSQL = null;
                oDBAccess = null;
            }
        }
    }
}
