/*
 * Saves a deal's settlement-instruction entries into DealsAccounts, reads login-specific settings
 * and lookup tables, and classifies currencies and currency pairs as metal. DB_Save_SI_Instruction
 * walks the capture array and turns each entry's Flag into an insert that replaces any existing
 * row, or into an update. Around each write it can run audit-trail statements built by
 * Get_Audit_Trail_SQL, mark the deal's processing status for the VE entry with Action_No 1, and
 * copy four account numbers back into Deals. All of this uses one accessor and, when the caller
 * asks, one transaction that is committed after the last entry. EscapeSqlLiteral doubles quotes in
 * every string value spliced into SQL text. DB_MetalFunctions loads a deal's pair details from a
 * stored procedure, and its three DB_Is methods only search that array, so callers load it before
 * testing.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using Microsoft.VisualBasic;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.AttachAccounts.DBProvider
{
    public partial class DB_AttachAccounts
    {
        //
        // Description
        // Function to save SI instructions
        //

        public Database_Transaction_Response DB_Save_SI_Instruction(DataContract.SI_Config_Settings_Struct g_udt_SI_Conf, SI_Event_Const i_SI_Event, DataContract.SI_Capture[] i_udt_SI_Save_Capture, bool blnUseTransaction, bool blnSaveInOldTable, string I_User)
        {
            // Returns TR_SUCCESSFUL once every entry has been processed. Returns TR_DATABASE_ERROR
            // as soon as any statement or status update fails, after rolling back when
            // blnUseTransaction is set. Returns TR_DB_CONTEXT_NOT_CREATED for any exception.
            // Without a transaction, statements that ran before a failure stay applied.
            IFINIQDBAccess oFINIQDBAccess = null;

            try
            {
                // The accessor is opened on the common database. The INSERT and UPDATE name
                // DealsAccounts without a database prefix, while the existence check, the DELETE
                // and the Deals update qualify their tables with DCDDBName.
                oFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder sbSQLStmt = new StringBuilder();
                StringBuilder sbAudittrailSQLStmt = new StringBuilder();
                // Passed unchanged as the last argument of every Get_Audit_Trail_SQL call in this
                // method.
                string sDCDDBName = "";

                // Begun before the loop so that every entry's statements share one transaction,
                // with a single commit at the end.
                if (blnUseTransaction)
                {
                    oFINIQDBAccess.BeginTransaction(OnErrorAction.RollBack);
                }
                // Starts at index 1 and stops before Length, so element 0 is never processed. An
                // empty or one-element array runs no statement and still returns TR_SUCCESSFUL.
                for (int i = 1, loopTo = i_udt_SI_Save_Capture.Length; i < loopTo; i++)
                {
                    // Cleared for each entry. An entry whose Flag is neither inserted nor edited
                    // leaves it empty, and the Length check before the shared execute then skips
                    // the write.
                    sbSQLStmt.Clear();
                    // Flag is compared with the SI_Flag_Const member converted to a string, so it
                    // must hold that member's name exactly.
                    if ((i_udt_SI_Save_Capture[i].Flag == Convert.ToString(SI_Flag_Const.SI_Inserted)))
                    {
                        // The INSERT text is only built here. It runs at the shared execute step
                        // after the existence check below, so an inserted entry replaces any row
                        // with the same Deal_No and Entry_Key instead of adding a second one.
                        sbSQLStmt.AppendLine(" INSERT INTO DealsAccounts ");
                        sbSQLStmt.AppendLine(" (Deal_No, Data_Type, Action_No, Action_Code,");
                        sbSQLStmt.AppendLine(" AC_Type, AC_No, FD_No, Entry_Ccy, Entry_Amount,");
                        sbSQLStmt.AppendLine(" Updated_By, Updated_At,");
                        sbSQLStmt.AppendLine(" Remark1, Remark2,");
                        sbSQLStmt.AppendLine(" External_Key, Entry_Key,");
                        sbSQLStmt.AppendLine(" Misc1, Misc2, Misc3,");
                        sbSQLStmt.AppendLine(" Product_Type, External_AC_Type, AC_Tenor, Bank_Name, Swift_Code, Bank_City) ");
                        sbSQLStmt.AppendLine(" VALUES ");
                        // Deal_No, Action_No and Entry_Amount are written with ToString, while
                        // every string field goes through EscapeSqlLiteral.
                        sbSQLStmt.AppendLine(" ('" + i_udt_SI_Save_Capture[i].Deal_No.ToString() + "',");
                        sbSQLStmt.AppendLine(" '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Data_Type) + "',");
                        sbSQLStmt.AppendLine(" '" + i_udt_SI_Save_Capture[i].Action_No.ToString() + "',");
                        sbSQLStmt.AppendLine(" '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Action_Code) + "',");
                        sbSQLStmt.AppendLine(" '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].AC_Type) + "',");
                        sbSQLStmt.AppendLine(" '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].AC_No) + "',");
                        sbSQLStmt.AppendLine(" '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].FD_No) + "',");
                        sbSQLStmt.AppendLine(" '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Entry_Ccy) + "',");
                        sbSQLStmt.AppendLine(" '" + i_udt_SI_Save_Capture[i].Entry_Amount.ToString() + "',");
                        sbSQLStmt.AppendLine(" '" + EscapeSqlLiteral(I_User) + "',");
                        // Updated_At takes the database server's clock through getDate(), not the
                        // caller's.
                        sbSQLStmt.AppendLine(" getDate()" + ",");
                        sbSQLStmt.AppendLine(" '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Remark1) + "',");
                        sbSQLStmt.AppendLine(" '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Remark2) + "',");
                        sbSQLStmt.AppendLine(" '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].External_Key) + "',");
                        sbSQLStmt.AppendLine(" '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Entry_Key) + "',");
                        sbSQLStmt.AppendLine(" '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Misc1) + "',");
                        sbSQLStmt.AppendLine(" '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Misc2) + "',");
                        sbSQLStmt.AppendLine(" '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Misc3) + "',");
                        sbSQLStmt.AppendLine(" '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Product_Type) + "',");
                        sbSQLStmt.AppendLine(" '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].External_AC_Type) + "',");
                        sbSQLStmt.AppendLine(" '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].AC_Tenor) + "',");
                        sbSQLStmt.AppendLine(" '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Bank_Name) + "',");
                        sbSQLStmt.AppendLine(" '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Swift_Code) + "',");
                        sbSQLStmt.AppendLine(" '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Bank_City) + "')");
                        // Looks for an existing row under the new Entry_Key. NOLOCK lets the read
                        // proceed without waiting on other transactions' locks.
                        string strSQL = "SELECT Deal_No FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccounts WITH (NOLOCK) WHERE Deal_No = " + i_udt_SI_Save_Capture[i].Deal_No.ToString() + " AND Entry_Key = '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Entry_Key) + "'";
                        DataTable dt = oFINIQDBAccess.GetDataTable(strSQL);
                        if ((dt != null) && (dt.Rows.Count > 0))
                        {
                            // The DB_DELETE audit statement runs before the DELETE, while the row
                            // still exists. It is keyed on DB_Entry_Key, whereas the check and the
                            // DELETE use Entry_Key.
                            if (g_udt_SI_Conf.EnableAttachAccountTrail.Trim().ToString().Equals("YES") || g_udt_SI_Conf.EnableAttachAccountTrail.Trim().ToString().Equals("Y"))
                            {
                                sbAudittrailSQLStmt = Get_Audit_Trail_SQL(g_udt_SI_Conf, DB_Event_Const.DB_DELETE, i_udt_SI_Save_Capture[i].Deal_No, i_udt_SI_Save_Capture[i].DB_Entry_Key, sDCDDBName);
                                if (oFINIQDBAccess.ExecuteSQL(sbAudittrailSQLStmt.ToString()) == false)
                                {
                                    if (blnUseTransaction)
                                    {
                                        oFINIQDBAccess.RollBackTransaction(true);
                                    }
                                    return Database_Transaction_Response.TR_DATABASE_ERROR;
                                }
                            }
                            strSQL = "";
                            // Removes the old row so that the INSERT run below does not leave two
                            // rows under the same Deal_No and Entry_Key.
                            strSQL = "DELETE FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccounts WHERE Deal_No = " + i_udt_SI_Save_Capture[i].Deal_No.ToString() + " AND Entry_Key = '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Entry_Key) + "'";
                            if (oFINIQDBAccess.ExecuteSQL(strSQL) == false)
                            {
                                if (blnUseTransaction)
                                {
                                    oFINIQDBAccess.RollBackTransaction(true);
                                }
                                return Database_Transaction_Response.TR_DATABASE_ERROR;
                            }
                        }
                    }
                    else if ((i_udt_SI_Save_Capture[i].Flag == Convert.ToString(SI_Flag_Const.SI_Edited)))
                    {
                        // Locates the row by DB_Entry_Key but also sets Entry_Key, so an edit can
                        // rename the row's key. Deal_No, Data_Type and Action_Code are not in the
                        // SET list and stay as stored.
                        sbSQLStmt.AppendLine(" UPDATE DealsAccounts " + "SET ");
                        sbSQLStmt.AppendLine(" AC_Type = '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].AC_Type) + "',");
                        sbSQLStmt.AppendLine(" AC_No = '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].AC_No) + "',");
                        sbSQLStmt.AppendLine(" FD_No = '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].FD_No) + "',");
                        sbSQLStmt.AppendLine(" Entry_Ccy = '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Entry_Ccy) + "',");
                        sbSQLStmt.AppendLine(" Entry_Amount = '" + i_udt_SI_Save_Capture[i].Entry_Amount.ToString() + "',");
                        sbSQLStmt.AppendLine(" Updated_By = '" + EscapeSqlLiteral(I_User) + "',");
                        sbSQLStmt.AppendLine(" Updated_At = getDate()" + ",");
                        sbSQLStmt.AppendLine(" Remark1 = '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Remark1) + "',");
                        sbSQLStmt.AppendLine(" Remark2 = '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Remark2) + "',");
                        sbSQLStmt.AppendLine(" External_Key = '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].External_Key) + "',");
                        sbSQLStmt.AppendLine(" Misc1 = '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Misc1) + "',");
                        sbSQLStmt.AppendLine(" Misc2 = '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Misc2) + "',");
                        sbSQLStmt.AppendLine(" Misc3 = '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Misc3) + "',");
                        sbSQLStmt.AppendLine(" Product_Type = '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Product_Type) + "',");
                        sbSQLStmt.AppendLine(" External_AC_Type = '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].External_AC_Type) + "',");
                        sbSQLStmt.AppendLine(" AC_Tenor = '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].AC_Tenor) + "',");
                        sbSQLStmt.AppendLine(" Bank_Name = '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Bank_Name) + "',");
                        sbSQLStmt.AppendLine(" Swift_Code = '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Swift_Code) + "',");
                        sbSQLStmt.AppendLine(" Bank_City = '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Bank_City) + "',");
                        sbSQLStmt.AppendLine(" Entry_Key = '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].Entry_Key) + "',");
                        sbSQLStmt.AppendLine(" Action_No = '" + i_udt_SI_Save_Capture[i].Action_No.ToString() + "'");
                        sbSQLStmt.AppendLine(" WHERE Deal_No = " + i_udt_SI_Save_Capture[i].Deal_No.ToString() + " ");
                        sbSQLStmt.AppendLine(" AND Entry_Key = '" + EscapeSqlLiteral(i_udt_SI_Save_Capture[i].DB_Entry_Key) + "'");
                    }

                    // For an edit, the pre-update audit must run before the UPDATE executes, and
                    // it uses DB_Entry_Key because that is the key the row still has at that
                    // moment.
                    if ((g_udt_SI_Conf.EnableAttachAccountTrail.Trim().ToString().Equals("YES") || g_udt_SI_Conf.EnableAttachAccountTrail.Trim().ToUpper().Equals("Y")))
                    {
                        if ((i_udt_SI_Save_Capture[i].Flag == Convert.ToString(SI_Flag_Const.SI_Edited)))
                        {
                            sbAudittrailSQLStmt = Get_Audit_Trail_SQL(g_udt_SI_Conf, DB_Event_Const.DB_PREUPDATE, i_udt_SI_Save_Capture[i].Deal_No, i_udt_SI_Save_Capture[i].DB_Entry_Key, sDCDDBName);
                            if (oFINIQDBAccess.ExecuteSQL(sbAudittrailSQLStmt.ToString()) == false)
                            {
                                if (blnUseTransaction)
                                {
                                    oFINIQDBAccess.RollBackTransaction(true);
                                }
                                return Database_Transaction_Response.TR_DATABASE_ERROR;
                            }
                        }
                    }

                    // Single execute point for the INSERT or UPDATE built above; it is skipped
                    // when no statement was built.
                    if (sbSQLStmt.Length > 0 && oFINIQDBAccess.ExecuteSQL(sbSQLStmt.ToString()) == false)
                    {
                        if (blnUseTransaction)
                        {
                            oFINIQDBAccess.RollBackTransaction(true);
                        }
                        return Database_Transaction_Response.TR_DATABASE_ERROR;
                    }
                    // These audits run after the write and use Entry_Key, which for an edit is the
                    // key the UPDATE just wrote.
                    if ((g_udt_SI_Conf.EnableAttachAccountTrail.Trim().ToString().Equals("YES") || g_udt_SI_Conf.EnableAttachAccountTrail.Trim().ToString().Equals("Y")))
                    {
                        if ((i_udt_SI_Save_Capture[i].Flag == Convert.ToString(SI_Flag_Const.SI_Inserted)))
                        {
                            sbAudittrailSQLStmt = Get_Audit_Trail_SQL(g_udt_SI_Conf, DB_Event_Const.DB_INSERT, i_udt_SI_Save_Capture[i].Deal_No, i_udt_SI_Save_Capture[i].Entry_Key, sDCDDBName);
                        }
                        else if ((i_udt_SI_Save_Capture[i].Flag == Convert.ToString(SI_Flag_Const.SI_Edited)))
                        {
                            sbAudittrailSQLStmt = Get_Audit_Trail_SQL(g_udt_SI_Conf, DB_Event_Const.DB_POSTUPDATE, i_udt_SI_Save_Capture[i].Deal_No, i_udt_SI_Save_Capture[i].Entry_Key, sDCDDBName);
                        }
                        else
                        {
                            sbAudittrailSQLStmt = new StringBuilder();
                        }

                        // If the trail is on and the entry is neither inserted nor edited, the
                        // builder is empty and nothing runs here.
                        if (sbAudittrailSQLStmt.Length > 0 && oFINIQDBAccess.ExecuteSQL(sbAudittrailSQLStmt.ToString()) == false)
                        {
                            if (blnUseTransaction)
                            {
                                oFINIQDBAccess.RollBackTransaction(true);
                            }
                            return Database_Transaction_Response.TR_DATABASE_ERROR;
                        }
                    }

                    // A fresh status object for each entry; only FOSIAttached_At and
                    // BOSIAttached_At are set on it.
                    DataContract.Processing_Status_Dates c_strProcess_Status_Flag_Update = new DataContract.Processing_Status_Dates();
                    if (i_udt_SI_Save_Capture[i].Flag == Convert.ToString(SI_Flag_Const.SI_Inserted) || i_udt_SI_Save_Capture[i].Flag == Convert.ToString(SI_Flag_Const.SI_Edited))
                    {
                        // Only an inserted or edited entry with Action_Code VE and Action_No 1
                        // triggers the status update; for example, a VE entry with Action_No 2
                        // does not. DB_Update_Processing_Status is called with "D" and an empty
                        // string, and any result other than PS_Successful is treated as a database
                        // error.
                        if ((i_udt_SI_Save_Capture[i].Action_Code == "VE") && (i_udt_SI_Save_Capture[i].Action_No == 1))
                        {
                            c_strProcess_Status_Flag_Update.FOSIAttached_At = true;
                            c_strProcess_Status_Flag_Update.BOSIAttached_At = false;
                            if (DB_Update_Processing_Status(i_udt_SI_Save_Capture[i].Deal_No,c_strProcess_Status_Flag_Update,"D","") != DataContract.ProcessStatus.PS_Successful)
                            {
                                if (blnUseTransaction)
                                {
                                    oFINIQDBAccess.RollBackTransaction(true);
                                }
                                return Database_Transaction_Response.TR_DATABASE_ERROR;
                            }
                        }
                    }

                    // Runs only when SaveAccountsInOldTable, trimmed and uppercased, is YES or Y
                    // and the caller also passes blnSaveInOldTable. It runs for every processed
                    // entry, whatever its Flag.
                    if ((Convert.ToString(g_udt_SI_Conf.SaveAccountsInOldTable.Trim().ToUpper()).Equals("YES") || Convert.ToString(g_udt_SI_Conf.SaveAccountsInOldTable.Trim().ToUpper()).Equals("Y")) && blnSaveInOldTable)
                    {
                        sbSQLStmt.Clear();
                        // Copies the account numbers of the deal's VE, NF, MO and MA rows
                        // (Data_Type D, Action_No 1) into PI_Account1 to PI_Account4 of Deals. The
                        // joins are left outer joins, so a code with no matching row sets its
                        // column to NULL.
                        sbSQLStmt.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().DCDDBName + ".." + "Deals " + "SET " + "PI_Account1 = " + "DA1.AC_NO,");
                        sbSQLStmt.AppendLine(" " + "PI_Account2 = " + "DA2.AC_NO,");
                        sbSQLStmt.AppendLine(" " + "PI_Account3 = " + "DA3.AC_NO,");
                        sbSQLStmt.AppendLine(" " + "PI_Account4 = " + "DA4.AC_No " + "");
                        sbSQLStmt.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + ".." + "Deals ");
                        sbSQLStmt.AppendLine(" " + "Left Outer Join " + PELRORIO_DBN.Instance().DCDDBName + ".." + "DealsAccounts DA1 " + "on OptionID = " + "DA1.Deal_No AND DA1.Action_Code = 'VE' " + "AND DA1.Data_Type = " + "'D' AND DA1.Action_No = 1 ");
                        sbSQLStmt.AppendLine(" " + "Left Outer Join " + PELRORIO_DBN.Instance().DCDDBName + ".." + "DealsAccounts DA2 " + "on OptionID = " + "DA2.Deal_No AND DA2.Action_Code = 'NF' " + "AND DA2.Data_Type = " + "'D' AND DA2.Action_No = 1 ");
                        sbSQLStmt.AppendLine(" " + "Left Outer Join " + PELRORIO_DBN.Instance().DCDDBName + ".." + "DealsAccounts DA3 " + "on OptionID = " + "DA3.Deal_No AND DA3.Action_Code = 'MO' " + "AND DA3.Data_Type = " + "'D' AND DA3.Action_No = 1 ");
                        sbSQLStmt.AppendLine(" " + "Left Outer Join " + PELRORIO_DBN.Instance().DCDDBName + ".." + "DealsAccounts DA4 " + "on OptionID = " + "DA4.Deal_No AND DA4.Action_Code = 'MA' " + "AND DA4.Data_Type = " + "'D' AND DA4.Action_No = 1 ");
                        // Deals is matched on OptionID equal to the entry's Deal_No, so entries
                        // that share a deal repeat the same update.
                        sbSQLStmt.AppendLine(" Where OptionID = " + i_udt_SI_Save_Capture[i].Deal_No.ToString() + "");

                        if (oFINIQDBAccess.ExecuteSQL(sbSQLStmt.ToString()) == false)
                        {
                            if (blnUseTransaction)
                            {
                                oFINIQDBAccess.RollBackTransaction(true);
                            }
                            return Database_Transaction_Response.TR_DATABASE_ERROR;
                        }
                    }

                }

                // Reached only if no entry returned early on a failure, so the commit covers every
                // entry's statements at once.
                if (blnUseTransaction)
                {
                    oFINIQDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                }
                return Database_Transaction_Response.TR_SUCCESSFUL;

            }
            catch (Exception ex)
            {
                // Any exception, including one from a null capture array or a null configuration
                // string being trimmed, is reported as TR_DB_CONTEXT_NOT_CREATED rather than
                // TR_DATABASE_ERROR.
                return Database_Transaction_Response.TR_DB_CONTEXT_NOT_CREATED;
            }
            finally
            {
                oFINIQDBAccess = null;
            }
        }
        //
        // Description
        // Function to Save DocHistory Details
        //
        public Database_Transaction_Response DB_Save_DocHistoryDetails(string I_strLoginID, string I_OutputDirPath)
        {
            // Stores I_OutputDirPath in Misc1 of the login's Login_Misc row in one batch. If a row
            // exists it is updated; otherwise a row is inserted with Created_By 'Adm'. Both inputs
            // are trimmed first, and a null input throws inside the try, which yields
            // TR_DB_CONTEXT_NOT_CREATED.
            IFINIQDBAccess oFINIQDBAccess = null;

            try
            {
                oFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                string strSQL = "";

                // The IF EXISTS test compares L_ID as stored with the uppercased ID, while the
                // UPDATE compares upper(L_ID). The INSERT branch stores the ID uppercased.
                strSQL = strSQL + " IF EXISTS(SELECT L_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Login_Misc WHERE L_ID='" + EscapeSqlLiteral(I_strLoginID.Trim().ToUpper()) + "')";
                strSQL += " BEGIN ";
                strSQL = strSQL + " Update " + PELRORIO_DBN.Instance().CommonDBName + " ..Login_Misc  SET  Misc1='" + EscapeSqlLiteral(I_OutputDirPath.Trim()) + "' WHERE  upper(L_ID) ='" + EscapeSqlLiteral(I_strLoginID.Trim().ToUpper()) + "'";
                strSQL += " End ";
                strSQL += " Else ";
                strSQL += " BEGIN ";
                strSQL = strSQL + " INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + " ..Login_Misc(L_ID,Misc1,Created_At,Created_By) VALUES('" + EscapeSqlLiteral(I_strLoginID.Trim().ToUpper()) + "','" + EscapeSqlLiteral(I_OutputDirPath.Trim()) + "',GETDATE(),'Adm' )";
                strSQL += " End";

                // A false from ExecuteSQL returns the same code as an exception, so callers cannot
                // tell the two apart.
                if (oFINIQDBAccess.ExecuteSQL(strSQL))
                {
                    return Database_Transaction_Response.TR_SUCCESSFUL;
                }
                return Database_Transaction_Response.TR_DB_CONTEXT_NOT_CREATED;
            }
            catch (Exception ex)
            {
                return Database_Transaction_Response.TR_DB_CONTEXT_NOT_CREATED;
            }
            finally
            {
                oFINIQDBAccess = null;
            }
        }

        
        //
        // Description
        // Function to get DocHistory Details
        //

        public DataTable DB_Get_DocHistoryDetails(string I_strLoginID)
        {
            // Returns every column of the Login_Misc rows whose L_ID equals the trimmed ID, or
            // null on any exception.
            try
            {
                IFINIQDBAccess oFINIQDBAccess = null;
                oFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string strSQL = "";
                strSQL = "SELECT *";
                strSQL += " FROM ";
                strSQL = strSQL + " " + PELRORIO_DBN.Instance().CommonDBName + "..Login_Misc " + "with(nolock) ";
                strSQL += " WHERE ";
                strSQL = strSQL + " L_ID ='" + EscapeSqlLiteral(I_strLoginID.Trim()) + "'";

                return oFINIQDBAccess.GetDataTable(strSQL);
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
            }
        }

        //
        // Description
        // Function to Get SI Event Details
        //

        public DataTable DB_Get_EventDetails(string I_strEntityId)
        {
            // Returns all rows of Event_Master with no WHERE clause, or null on any exception.
            try
            {
                IFINIQDBAccess oFINIQDBAccess = null;
                oFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string strSQL = "";
                strSQL = "SELECT *";
                strSQL += " FROM ";
                strSQL = strSQL + " " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master " + "with(nolock) ";

                return oFINIQDBAccess.GetDataTable(strSQL);
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
            }
        }
        /// <summary>
        /// Looks up DecimalRate for the AssetDef row whose Code equals StrCurrency and returns it
        /// in a column aliased as Code. The currency is bound as a parameter rather than spliced
        /// into the text. Returns the table when it has rows, and null when it has none or on any
        /// exception.
        /// </summary>
        public DataTable DB_GetDacimalRatePlacesYield(string StrCurrency)
        {
            IDbDataParameter[] InParam = new IDbDataParameter[1]; //Input parameters 
            IFINIQDBAccess oFINIQDBAccess = null;
            string strSQL = "";

            try
            {
                oFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                DataTable dtr = new DataTable("ds");
                strSQL = "";
                strSQL = strSQL + " SELECT  DecimalRate as Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "" + "..AssetDef with(NOLOCK)";
                strSQL += " where Code=@StrCurrency ";
                InParam[0] = oFINIQDBAccess.GetINParameter("@StrCurrency", StrCurrency, DbType.String);
                dtr = oFINIQDBAccess.GetDataTable(strSQL, InParam);
                if (dtr.Rows.Count > 0)
                {
                    return dtr;
                }
                return null;
            }

            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                oFINIQDBAccess = null;
            }
        }

        /// <summary>
        /// Returns the trimmed text before the first dash. For "USD-XAU", InStr gives 4, so Left
        /// takes 3 characters and returns USD. Null or empty input returns an empty string. Without
        /// a dash, InStr gives 0, Left is asked for -1 characters and throws, and the catch returns
        /// an empty string.
        /// </summary>
        public string DepositCcy(string IPair)
        {
            string DepositCcy = null;
            DepositCcy = "";
            try
            {
                if (!string.IsNullOrEmpty(IPair))
                {
                    DepositCcy = Strings.Trim(Strings.Left(IPair, Strings.InStr(1, IPair, "-", CompareMethod.Binary) - 1));
                }
                return DepositCcy;
            }
            catch (Exception ex)
            {
                return "";
            }

        }
        
        /// <summary>
        /// Takes from the right end as many characters as precede the first dash. For "USD-XAU" the
        /// dash is at 4, so Right takes 3 and returns XAU. The right part therefore comes out whole
        /// only when it is as long as the left part. Input without a dash throws and returns an
        /// empty string.
        /// </summary>
        public string AlternateCcy(string IPair)
        {
            string AlternateCcy = null;
            AlternateCcy = "";
            try
            {
                if (!string.IsNullOrEmpty(IPair))
                {
                    AlternateCcy = Strings.Trim(Strings.Right(IPair, Strings.InStr(1, IPair, "-", CompareMethod.Binary) - 1));
                }
                return AlternateCcy;
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal; for
        /// example, a'b becomes a''b. Non-string values are converted with Convert.ToString first,
        /// and null becomes an empty string.
        /// </summary>
        private static string EscapeSqlLiteral(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }

    /// <summary>
    /// Holds only a logger. Each method logs any exception and returns null or false instead of
    /// rethrowing.
    /// </summary>
    public class DB_MetalFunctions
    {
        PelroRio.NDLib.Core.Com.Logger oLogger;
        public DB_MetalFunctions(Logger oLogger1)
        {
            this.oLogger = oLogger1;
        }
        //This function gets all the Currency Pair Details, Deposit, Altrenate, Metal Indications
        public DataContract.DC_AttachAccounts_Metals_CurrencyPair_Details[] DB_GetMetalCurrencyPairDetails(string DealNo, string MetalCurrencyGroupName)
        {
            // Calls usp_MetalCurrencyPairDetailsFromDealNo with the deal number and group name and
            // maps each returned row to one details object. Returns null when the procedure gives
            // no rows or when anything throws.
            IFINIQDBAccess oFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            DataTable dt_MetalPairDetails = new DataTable();
            IDbDataParameter[] InParam;

            try
            {
                oFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                InParam = new IDbDataParameter[10];										//Input parameters
                InParam[0] = oFINIQDBAccess.GetINParameter("@DealNo", DealNo, DbType.String);
                InParam[1] = oFINIQDBAccess.GetINParameter("@MetalCurrencyGroupName", MetalCurrencyGroupName, DbType.String);

                dt_MetalPairDetails = oFINIQDBAccess.GetDataTableFromStProc("usp_MetalCurrencyPairDetailsFromDealNo", InParam);

                if ((dt_MetalPairDetails != null) && (dt_MetalPairDetails.Rows.Count > 0))
                {
                    DataContract.DC_AttachAccounts_Metals_CurrencyPair_Details[] MetalPairDetailsCont = new DataContract.DC_AttachAccounts_Metals_CurrencyPair_Details[dt_MetalPairDetails.Rows.Count];
                    for (int i = 0; i < dt_MetalPairDetails.Rows.Count; i++)
                    {
                        MetalPairDetailsCont[i] = new DataContract.DC_AttachAccounts_Metals_CurrencyPair_Details();
                        // CurrencyPair keeps the full GoodOrderLabel, and the two currencies are
                        // cut from it as fixed three-character halves. A label shorter than six
                        // characters throws, and the whole call then returns null.
                        MetalPairDetailsCont[i].CurrencyPair = DB_Com_Methods.Get_Record_Value(dt_MetalPairDetails.Rows[i], "GoodOrderLabel");
                        // GoodOrderYN Y keeps the label's order: for XAUUSD, the deposit currency
                        // is XAU and the alternate is USD. Any other value swaps them, giving USD
                        // as deposit and XAU as alternate.
                        if (DB_Com_Methods.Get_Record_Value(dt_MetalPairDetails.Rows[i], "GoodOrderYN").ToUpper().Trim() == "Y")
                        {
                            MetalPairDetailsCont[i].DepositCurrency = DB_Com_Methods.Get_Record_Value(dt_MetalPairDetails.Rows[i], "GoodOrderLabel").Substring(0, 3);
                            MetalPairDetailsCont[i].AlternateCurrency = DB_Com_Methods.Get_Record_Value(dt_MetalPairDetails.Rows[i], "GoodOrderLabel").Substring(3, 3);
                        }
                        else
                        {
                            MetalPairDetailsCont[i].DepositCurrency = MetalPairDetailsCont[i].CurrencyPair.Substring(3, 3);
                            MetalPairDetailsCont[i].AlternateCurrency = MetalPairDetailsCont[i].CurrencyPair.Substring(0, 3);
                        }
                        // The metal flags come from Asset1_Metal and Asset2_Metal as returned,
                        // regardless of the swap above. Only the text METAL, ignoring case and
                        // surrounding spaces, gives Y.
                        if (DB_Com_Methods.Get_Record_Value(dt_MetalPairDetails.Rows[i], "Asset1_Metal").Trim().ToUpper() == "METAL")
                        {
                            MetalPairDetailsCont[i].DepositCurrency_Metal_YN = "Y";
                        }
                        else
                        {
                            MetalPairDetailsCont[i].DepositCurrency_Metal_YN = "N";
                        }

                        if (DB_Com_Methods.Get_Record_Value(dt_MetalPairDetails.Rows[i], "Asset2_Metal").Trim().ToUpper() == "METAL")
                        {
                            MetalPairDetailsCont[i].AlternateCurrency_Metal_YN = "Y";
                        }
                        else
                        {

                            MetalPairDetailsCont[i].AlternateCurrency_Metal_YN = "N";
                        }
                    }

                    return MetalPairDetailsCont;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetDealDetails' " + ex.ToString());
                return null;
            }
            finally
            {
                oFINIQDBAccess = null;
            }
        }

        //Passing the Deposit currency to the below function, it will identify whether deal is Metal deal or not
        //Based on the MetalCurrencyGroup, Metal prduct currency pair list would come in the 2nd parameter
        //Function will return boolean
        public Boolean DB_IsMetalDeal(string DepositCurrency, DataContract.DC_AttachAccounts_Metals_CurrencyPair_Details[] CurrencyPairDetails)
        {
            try
            {
                // Compares DepositCurrency with each entry's DepositCurrency using an exact,
                // case-sensitive ordinal match and stops at the first hit. A null array or a null
                // DepositCurrency throws, is logged, and yields false, the same result as no
                // match.
                Boolean blnReturn = false;
                if (CurrencyPairDetails.Length > 0)
                {
                    for (long i = 0; i < CurrencyPairDetails.Length; i++)
                    {
                        if (DepositCurrency.Equals(CurrencyPairDetails[i].DepositCurrency))
                        {
                            blnReturn = true;
                            break;
                        }
                    }
                }
                else
                {
                    blnReturn = false;
                }
                return blnReturn;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_IsMetalDeal' " + ex.ToString());
                return false;
            }
        }

        //Passing the Currency Pair to the below function, it will identify whether its Metal currency pair or not
        //Based on the MetalCurrencyGroup, Metal prduct currency pair list would come in the 2nd parameter
        //Function will return boolean
        public bool DB_IsMetalPair(string CurrencyPair, DataContract.DC_AttachAccounts_Metals_CurrencyPair_Details[] CurrencyPairDetails)
        {
            try
            {
                // Same search as DB_IsMetalDeal but on CurrencyPair, which holds the full label
                // such as XAUUSD, so the input must be written the same way.
                Boolean blnReturn = false;
                if (CurrencyPairDetails.Length > 0)
                {
                    for (long i = 0; i < CurrencyPairDetails.Length; i++)
                    {
                        if (CurrencyPair.Equals(CurrencyPairDetails[i].CurrencyPair))
                        {
                            blnReturn = true;
                            break;
                        }
                    }
                }
                else
                {
                    blnReturn = false;
                }
                return blnReturn;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_IsMetalPair' " + ex.ToString());
                return false;
            }
        }

        //Passing the Currency to the below function, it will identify whether its Metal currency or not
        //Based on the MetalCurrencyGroup, Metal prduct currency pair list would come in the 2nd parameter
        //Function will return boolean
        public bool DB_IsMetalCurrency(string Currency, DataContract.DC_AttachAccounts_Metals_CurrencyPair_Details[] CurrencyPairDetails)
        {
            try
            {
                // True when Currency equals either side of any pair, whatever that side's metal
                // flag. For the pair XAUUSD, the non-metal USD also returns true.
                Boolean blnReturn = false;
                if (CurrencyPairDetails.Length > 0)
                {
                    for (long i = 0; i < CurrencyPairDetails.Length; i++)
                    {
                        if ((Currency.Equals(CurrencyPairDetails[i].DepositCurrency) || Currency.Equals(CurrencyPairDetails[i].AlternateCurrency)))
                        {
                            blnReturn = true;
                            break;
                        }
                    }
                }
                else
                {
                    blnReturn = false;
                }
                return blnReturn;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_IsMetalCurrency' " + ex.ToString());
                return false;
            }
        }
    }
}
