/*
 * Reads and writes workflow-to-entity mapping rows in the common database under a maker-checker
 * scheme. iudWEMdetails_Checker records requested insert, update or delete changes as rows in
 * Workflow_Entity_Mapping_Checker. DB_VerifyWEMDetails later reads a request's stored action,
 * applies it to Workflow_Entity_Mapping through iudWEMdetails and stamps the request verified,
 * while DB_RejectWEMDetails stamps a request rejected. iudWEMdetails also calls
 * USP_AuditWorkflowTables with the affected WEM_ID and the caller's address for each live change.
 * The methods share the class's oConn and strSQl fields, and most reset them to null in finally,
 * so a method that may run after another creates a fresh accessor when oConn is null.
 */
namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
    using PelroRio.DataContracts.Setup.Workflow;
    using PelroRio.NDLib.Core.Com;
    using PelroRio.SVCLib.Core.DB;
    using PelroRio.SVCLib.Core.LSS;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Text;

    internal partial class DB_Setup
    {
        /// <summary>
        /// Database Access function - iudWEMdetails
        /// Insert, update and delete the selected WorkflowEntityMapping Information in the Database
        /// </summary>
        internal bool iudWEMdetails(List<WorkflowEntityMapping> wemdetails, string dbMode, string user)
        {
            // result stays false unless a branch finishes. The method returns true when the chosen
            // branch's loop ends normally, including for an empty list, and false when the first
            // item fails or has no positive WEM_ID.
            bool result = false;
            RemoteEndpointMessageProperty endpointProperty = null;
            IDbDataParameter[] dbInputParam;
            IDbDataParameter[] dbInputParam1;
            StringBuilder strUpdate;
            // The remote endpoint comes from the current WCF OperationContext so the audit rows
            // can record the caller's address. The method must therefore run inside a service
            // operation, because OperationContext.Current is null outside one.
            endpointProperty = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
            try
            {
                // dbMode is compared ignoring case. "INSERT" and "UPDATE" select their branches,
                // and any other value, including null, falls through to the delete branch.
                if (string.Compare("INSERT", dbMode, true) == 0)
                {
                    // Five parameters are used for the row statement and eight for the audit
                    // procedure. Both arrays are refilled for each item rather than rebuilt.
                    dbInputParam = new IDbDataParameter[5];
                    dbInputParam1 = new IDbDataParameter[8];
                    strSQl = new StringBuilder();

                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    // Created_At and Updated_At are set by the server's GETDATE(), while
                    // Created_By and Updated_By both take the user argument.
                    strSQl.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Entity_Mapping (WEM_WTM_ID,WEM_Entity_ID,WEM_Display_Priority,Created_At,Created_By,Updated_At,Updated_By)");
                    strSQl.Append(" VALUES (@workflowid,@entityid,@priority,GETDATE(),@createdBy,GETDATE(),@updatedBy)");
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    // The loop handles at most one item. It breaks after the first successful
                    // insert and returns false after the first failed one, so later entries in
                    // wemdetails are not written.
                    foreach (WorkflowEntityMapping wem in wemdetails)
                    {
                        dbInputParam[0] = new SqlParameter("@workflowid", wem.WEM_WTM_ID);
                        dbInputParam[1] = new SqlParameter("@entityid", wem.WEM_Entity_ID);
                        dbInputParam[2] = new SqlParameter("@priority", wem.WEM_Display_Priority);
                        dbInputParam[3] = new SqlParameter("@createdBy", user);
                        dbInputParam[4] = new SqlParameter("@updatedBy", user);
                        if (oConn.ExecuteSQL(strSQl.ToString(), dbInputParam))
                        {
                            strSQl.Remove(0, strSQl.Length);
                            // After the insert succeeds, the same builder is cleared and reused to
                            // look up the new row's WEM_ID by its workflow and entity pair,
                            // because the insert statement does not return the key.
                            strSQl.Append("SELECT TOP 1 WEM_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Entity_Mapping WHERE WEM_WTM_ID= '").Append(wem.WEM_WTM_ID).Append("' AND WEM_Entity_ID ='").Append(wem.WEM_Entity_ID).Append("' ORDER BY  WEM_WTM_ID DESC");

                            // The audit call identifies the changed row by database name, table
                            // name, key column and key value. The key value is the lookup's scalar
                            // result converted to text.
                            dbInputParam1[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                            dbInputParam1[1] = new SqlParameter("@tableName", "Workflow_Entity_Mapping");
                            dbInputParam1[2] = new SqlParameter("@tableUniColumnName", "WEM_ID");
                            dbInputParam1[3] = new SqlParameter("@tableUniColumnValueChanged", oConn.ExecuteScalar(strSQl.ToString(), "").ToString());
                            // IUD_Type "I" marks an insert; the other branches pass "U" and "D".
                            // old_new_flag is "N" in every branch.
                            dbInputParam1[4] = new SqlParameter("@IUD_Type", "I");
                            dbInputParam1[5] = new SqlParameter("@old_new_flag", "N");
                            // Only the audit copy of user passes through
                            // Core_String.gFixSQLString. The table columns receive user unchanged
                            // through SqlParameter.
                            dbInputParam1[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(user));
                            dbInputParam1[7] = new SqlParameter("@audit_ip", endpointProperty.Address);

                            oConn.ExecuteStoredProc("USP_AuditWorkflowTables", dbInputParam1);
                            // The commit is issued only after both the insert and the audit
                            // procedure have run on the same accessor.
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                            result = true;
                            break;
                        }
                        else
                        {
                            // A failed insert rolls back through the accessor and returns false at
                            // once. The finally block still clears the shared fields.
                            oConn.RollBackTransaction(true);
                            return false;
                        }
                    }

                }
                else if (string.Compare("UPDATE", dbMode, true) == 0)
                {
                    dbInputParam = new IDbDataParameter[5];
                    dbInputParam1 = new IDbDataParameter[8];
                    strUpdate = new StringBuilder();
                    strSQl = new StringBuilder();
                    // The statement changes the workflow, entity, priority and Updated_By of the
                    // row selected by @wemid. Updated_At is not part of the SET list.
                    strUpdate.Append("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Entity_Mapping SET WEM_WTM_ID = @workflowid,  WEM_Entity_ID = @entityid, WEM_Display_Priority = @priority , Updated_By = @updatedBy  WHERE WEM_ID = @wemid   ");
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    foreach (WorkflowEntityMapping wem in wemdetails)
                    {
                        // An item without a positive WEM_ID cannot name a row, so the method
                        // returns false. As with insert, only the first item is processed because
                        // of the break after it.
                        if (wem.WEM_ID > 0)
                        {
                            strSQl.Clear();
                            // The key lookup and the audit procedure run before the UPDATE
                            // statement, so the audit call is made while the row still holds its
                            // old values.
                            strSQl.Append("SELECT TOP 1 WEM_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Entity_Mapping WITH (NOLOCK) WHERE WEM_ID = '").Append(wem.WEM_ID).Append("' ORDER BY WEM_ID DESC");

                            dbInputParam1[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                            dbInputParam1[1] = new SqlParameter("@tableName", "Workflow_Entity_Mapping");
                            dbInputParam1[2] = new SqlParameter("@tableUniColumnName", "WEM_ID");
                            dbInputParam1[3] = new SqlParameter("@tableUniColumnValueChanged", oConn.ExecuteScalar(strSQl.ToString(), "").ToString());
                            dbInputParam1[4] = new SqlParameter("@IUD_Type", "U");
                            dbInputParam1[5] = new SqlParameter("@old_new_flag", "N");
                            dbInputParam1[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(user));
                            dbInputParam1[7] = new SqlParameter("@audit_ip", endpointProperty.Address);

                            oConn.ExecuteStoredProc("USP_AuditWorkflowTables", dbInputParam1);

                            // The update parameters are filled after the audit call. @wemid only
                            // selects the row; WEM_ID itself is never changed.
                            dbInputParam[0] = new SqlParameter("@workflowid", wem.WEM_WTM_ID);
                            dbInputParam[1] = new SqlParameter("@entityid", wem.WEM_Entity_ID);
                            dbInputParam[2] = new SqlParameter("@priority", wem.WEM_Display_Priority);
                            dbInputParam[3] = new SqlParameter("@wemid", wem.WEM_ID);
                            dbInputParam[4] = new SqlParameter("@updatedBy", user);
                            oConn.ExecuteSQL(strUpdate.ToString(), dbInputParam);
                            result = true;
                            break;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }

                else
                {
                    // The DELETE needs only @wemid. The eight audit parameters mirror the other
                    // branches, with IUD_Type "D".
                    dbInputParam = new IDbDataParameter[1];
                    dbInputParam1 = new IDbDataParameter[8];
                    strSQl = new StringBuilder();
                    strUpdate = new StringBuilder();
                    strUpdate.Append(" DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Entity_Mapping ");
                    strUpdate.Append("WHERE WEM_ID = @wemid");
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    foreach (WorkflowEntityMapping wem in wemdetails)
                    {
                        if (wem.WEM_ID > 0)
                        {
                            // The audit lookup must run before the DELETE, because once the row is
                            // gone the SELECT on WEM_ID finds nothing to pass as the changed key.
                            strSQl.Append("SELECT TOP 1 WEM_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Entity_Mapping WITH (NOLOCK) WHERE WEM_ID = '").Append(wem.WEM_ID).Append("' ORDER BY WEM_ID DESC");

                            dbInputParam1[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                            dbInputParam1[1] = new SqlParameter("@tableName", "Workflow_Entity_Mapping");
                            dbInputParam1[2] = new SqlParameter("@tableUniColumnName", "WEM_ID");
                            dbInputParam1[3] = new SqlParameter("@tableUniColumnValueChanged", oConn.ExecuteScalar(strSQl.ToString(), "").ToString());
                            dbInputParam1[4] = new SqlParameter("@IUD_Type", "D");
                            dbInputParam1[5] = new SqlParameter("@old_new_flag", "N");
                            dbInputParam1[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(user));
                            dbInputParam1[7] = new SqlParameter("@audit_ip", endpointProperty.Address);

                            oConn.ExecuteStoredProc("USP_AuditWorkflowTables", dbInputParam1);

                            dbInputParam[0] = new SqlParameter("@wemid", wem.WEM_ID);
                            oConn.ExecuteSQL(strUpdate.ToString(), dbInputParam);
                            // The delete branch commits after both the audit call and the DELETE.
                            // A non-positive WEM_ID instead rolls back and returns false.
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                            result = true;
                            break;
                        }
                        else
                        {
                            oConn.RollBackTransaction(true);
                            return false;
                        }
                    }
                }

                // This line is reached after any branch's loop ends normally, including for an
                // empty list, so the method reports success in those cases.
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                throw ex;
            }
            finally
            {
                // Clearing the shared oConn and strSQl means a caller that reuses this instance
                // must recreate the accessor before its next query, as DB_VerifyWEMDetails does
                // after each call here.
                oConn = null;
                strSQl = null;

            }
            return result;
        }

        /// <summary>
        /// Records requested changes in Workflow_Entity_Mapping_Checker instead of the live table.
        /// WEM_Action is fixed per branch as the literal 'INSERT', 'UPDATE' or 'DELETE'.
        /// WEM_Requested_By, Created_By and Updated_By all take the user argument. No audit
        /// procedure is called on this path.
        /// </summary>
        internal bool iudWEMdetails_Checker(List<WorkflowEntityMapping> wemdetails, string dbMode, string user)
        {
            bool result = false;
            RemoteEndpointMessageProperty endpointProperty = null;
            endpointProperty = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
            try
            {
                // Mode matching mirrors iudWEMdetails: INSERT and UPDATE are matched ignoring
                // case, and any other value is treated as a delete request.
                if (string.Compare("INSERT", dbMode, true) == 0)
                {
                    IDbDataParameter[] dbInputParam = new IDbDataParameter[8];
                    _ = new IDbDataParameter[8];
                    strSQl = new StringBuilder();

                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                    // New requests carry no WEM_ID, since the live row does not exist yet.
                    // WEM_VerifiedYN is copied from the item.
                    strSQl.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Entity_Mapping_Checker (WEM_WTM_ID,WEM_Entity_ID,WEM_Display_Priority,Created_At,Created_By,Updated_At,Updated_By,WEM_VerifiedYN,WEM_Action,WEM_Requested_By)");
                    strSQl.Append(" VALUES (@workflowid,@entityid,@priority,GETDATE(),@createdBy,GETDATE(),@updatedBy,@WEM_VerifiedYN,'INSERT',@WEM_Requested_By )");

                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    // Like the live insert, this loop writes only the first item, because both
                    // outcomes end with break.
                    foreach (WorkflowEntityMapping wem in wemdetails)
                    {
                        dbInputParam[0] = new SqlParameter("@workflowid", wem.WEM_WTM_ID);
                        dbInputParam[1] = new SqlParameter("@entityid", wem.WEM_Entity_ID);
                        dbInputParam[2] = new SqlParameter("@priority", wem.WEM_Display_Priority);
                        dbInputParam[3] = new SqlParameter("@createdBy", user);
                        dbInputParam[4] = new SqlParameter("@updatedBy", user);
                        dbInputParam[5] = new SqlParameter("@WEM_VerifiedYN", wem.WEM_VerifiedYN);
                        dbInputParam[6] = new SqlParameter("@WEM_Requested_By", user);
                        // A failed insert calls RollBackTransaction and sets result to false
                        // before the loop ends.
                        if (oConn.ExecuteSQL(strSQl.ToString(), dbInputParam))
                        {
                            result = true;
                            break;
                        }
                        else
                        {
                            oConn.RollBackTransaction(true);
                            result = false;
                            break;
                        }
                    }
                    return result;
                }
                else if (string.Compare("UPDATE", dbMode, true) == 0)
                {
                    IDbDataParameter[] dbInputParam = new IDbDataParameter[8];
                    IDbDataParameter[] dbInputParam1 = new IDbDataParameter[8];
                    StringBuilder strUpdate = new StringBuilder();
                    strSQl = new StringBuilder();

                    // Update requests store the live WEM_ID in the checker row so that
                    // verification can later target that row.
                    strSQl.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Entity_Mapping_Checker (WEM_ID,WEM_WTM_ID,WEM_Entity_ID,WEM_Display_Priority,Created_At,Created_By,Updated_At,Updated_By,WEM_VerifiedYN,WEM_Action,WEM_Requested_By)");
                    strSQl.Append(" VALUES (@wemid,@workflowid,@entityid,@priority,GETDATE(),@createdBy,GETDATE(),@updatedBy,@WEM_VerifiedYN,'UPDATE',@WEM_Requested_By )");

                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    // Each item with a positive WEM_ID gets its own request row, and the first
                    // item without one ends the method with false. For example, with items whose
                    // ids are 4, 9 and 0, rows for 4 and 9 are written and stay in place, then
                    // false is returned.
                    foreach (WorkflowEntityMapping wem in wemdetails)
                    {
                        if (wem.WEM_ID > 0)
                        {
                            dbInputParam[0] = new SqlParameter("@workflowid", wem.WEM_WTM_ID);
                            dbInputParam[1] = new SqlParameter("@entityid", wem.WEM_Entity_ID);
                            dbInputParam[2] = new SqlParameter("@priority", wem.WEM_Display_Priority);
                            dbInputParam[3] = new SqlParameter("@wemid", wem.WEM_ID);
                            dbInputParam[4] = new SqlParameter("@updatedBy", user);
                            dbInputParam[5] = new SqlParameter("@WEM_VerifiedYN", wem.WEM_VerifiedYN);
                            dbInputParam[6] = new SqlParameter("@WEM_Requested_By", user);
                            dbInputParam[7] = new SqlParameter("@createdBy", user);

                            if (oConn.ExecuteSQL(strSQl.ToString(), dbInputParam))
                            {
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }

                    return true;
                }

                else
                {
                    // The delete request uses nine parameters, because it also stores
                    // WEM_DeletedYN from the item.
                    IDbDataParameter[] dbInputParam = new IDbDataParameter[9];
                    _ = new IDbDataParameter[8];
                    strSQl = new StringBuilder();
                    _ = new StringBuilder();



                    strSQl.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Entity_Mapping_Checker (WEM_ID,WEM_WTM_ID,WEM_Entity_ID,WEM_Display_Priority,Created_At,Created_By,Updated_At,Updated_By,WEM_VerifiedYN,WEM_Action,WEM_Requested_By,WEM_DeletedYN)");
                    strSQl.Append(" VALUES (@wemid,@workflowid,@entityid,@priority,GETDATE(),@createdBy,GETDATE(),@updatedBy,@WEM_VerifiedYN,'DELETE',@WEM_Requested_By,@WEM_DeletedYN )");


                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    foreach (WorkflowEntityMapping wem in wemdetails)
                    {
                        // Delete requests skip items without a positive WEM_ID instead of failing.
                        // This branch therefore reaches the final return true unless an exception
                        // occurs.
                        if (wem.WEM_ID > 0)
                        {
                            dbInputParam[0] = new SqlParameter("@workflowid", wem.WEM_WTM_ID);
                            dbInputParam[1] = new SqlParameter("@entityid", wem.WEM_Entity_ID);
                            dbInputParam[2] = new SqlParameter("@priority", wem.WEM_Display_Priority);
                            dbInputParam[3] = new SqlParameter("@wemid", wem.WEM_ID);
                            dbInputParam[4] = new SqlParameter("@updatedBy", user);
                            dbInputParam[5] = new SqlParameter("@WEM_VerifiedYN", wem.WEM_VerifiedYN);
                            dbInputParam[6] = new SqlParameter("@WEM_Requested_By", user);
                            dbInputParam[7] = new SqlParameter("@createdBy", user);
                            dbInputParam[8] = new SqlParameter("@WEM_DeletedYN", wem.WEM_DeletedYN);
                            oConn.ExecuteSQL(strSQl.ToString(), dbInputParam);
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                result = false;
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQl = null;

            }

        }


        /// <summary>
        /// Database Access function - DB_VerifyWEMDetails
        /// Verify the selected WEM Information in the Databse
        /// </summary>
        internal bool DB_VerifyWEMDetails(List<WorkflowEntityMapping> wemDetails, bool DeleteFlag, string user)
        {
            try
            {
                StringBuilder EntCheTabSql = new StringBuilder();

                // oConn may already be null from an earlier method's finally, so an accessor is
                // created only when it is missing.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Items are processed in order, and the method returns true as soon as one request
                // is applied and stamped; later items are left untouched. For example, with
                // request A (an UPDATE that fails) and request B (an INSERT that succeeds), A is
                // skipped, B is applied and verified, and true is returned.
                foreach (WorkflowEntityMapping wem in wemDetails)
                {
                    EntCheTabSql.AppendLine(" Select WEM_Action from " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Entity_Mapping_Checker").Append(DB_Com_Methods.WNLC());
                    EntCheTabSql.AppendLine(" Where WEM_Checker_id = " + wem.WEM_Checker_id.ToString());
                    // The operation is decided by the request's stored WEM_Action, which is found
                    // by WEM_Checker_id. The value is taken from the first row of the result.
                    string action = oConn.GetDataTable(EntCheTabSql.ToString()).Rows[0]["WEM_Action"].ToString();
                    // ToUpper makes the match case-insensitive, so "insert" and "INSERT" behave
                    // the same.
                    if (action.ToUpper() == "INSERT" || action.ToUpper() == "UPDATE")
                    {
                        bool applied = false;
                        if (action.ToUpper() == "INSERT")
                        {
                            // Only the current item is passed to iudWEMdetails, and the checker
                            // row is marked verified only if the live change succeeded.
                            applied = iudWEMdetails(new List<WorkflowEntityMapping> { wem }, "INSERT", user);
                        }
                        else
                        {
                            if (action.ToUpper() == "UPDATE")
                            {
                                applied = iudWEMdetails(new List<WorkflowEntityMapping> { wem }, "UPDATE", user);
                            }
                        }
                        // iudWEMdetails clears oConn in its finally. So before moving to the next
                        // item, the builder is reset and the accessor recreated, and the request
                        // stays unverified.
                        if (!applied)
                        {
                            EntCheTabSql = new StringBuilder();
                            if (oConn == null)
                            {
                                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            }
                            continue;
                        }


                        EntCheTabSql = new StringBuilder();
                        // The verify UPDATE is built only after the live change succeeded. It
                        // stamps WEM_VerifiedYN, the server time and the verifying user on the
                        // request row.
                        EntCheTabSql.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Entity_Mapping_Checker").Append(DB_Com_Methods.WRLC());
                        EntCheTabSql.AppendLine(" SET ");
                        EntCheTabSql.AppendLine("     WEM_VerifiedYN='Y', ");
                        EntCheTabSql.AppendLine("     WEM_Verified_At=Getdate(),  ");
                        EntCheTabSql.AppendLine("     WEM_Verified_By=@verifiedBy  ");
                        EntCheTabSql.AppendLine(" Where WEM_Checker_id = " + wem.WEM_Checker_id.ToString());

                        IDbDataParameter[] verifyParam = new IDbDataParameter[1];
                        verifyParam[0] = new SqlParameter("@verifiedBy", user);

                        // This check is needed because the iudWEMdetails call just made has set
                        // oConn to null.
                        if (oConn == null)
                        {
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        }
                        // If stamping fails, the loop moves on to the next item even though the
                        // live change has already been made.
                        if (!oConn.ExecuteSQL(EntCheTabSql.ToString(), verifyParam))
                        {
                            continue;
                        }
                        return true;
                    }
                    else if (action.ToUpper() == "DELETE")
                    {
                        // For DELETE, the whole wemDetails list is passed rather than the current
                        // item. The delete path of iudWEMdetails acts on the first entry of that
                        // list.
                        if (iudWEMdetails(wemDetails, "DELETE", user))
                        {
                            EntCheTabSql = new StringBuilder();
                            // Besides the verified stamp, a delete also sets WEM_DeletedYN,
                            // WEM_Deleted_At and WEM_Deleted_By, using the same user parameter.
                            EntCheTabSql.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Entity_Mapping_Checker").Append(DB_Com_Methods.WRLC());
                            EntCheTabSql.AppendLine(" SET ");
                            EntCheTabSql.AppendLine("     WEM_VerifiedYN='Y', ");
                            EntCheTabSql.AppendLine("     WEM_Verified_At=Getdate(),  ");
                            EntCheTabSql.AppendLine("     WEM_Verified_By=@verifiedBy,");
                            EntCheTabSql.AppendLine("     WEM_DeletedYN='Y', ");
                            EntCheTabSql.AppendLine("     WEM_Deleted_At=Getdate(),  ");
                            EntCheTabSql.AppendLine("     WEM_Deleted_By=@verifiedBy  ");
                            EntCheTabSql.AppendLine(" Where WEM_Checker_id = " + wem.WEM_Checker_id.ToString());

                            IDbDataParameter[] deleteParam = new IDbDataParameter[1];
                            deleteParam[0] = new SqlParameter("@verifiedBy", user);

                            if (oConn == null)
                            {
                                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            }
                            if (oConn.ExecuteSQL(EntCheTabSql.ToString(), deleteParam))
                            {
                                return true;
                            }
                        }
                    }
                }
                // False is returned when no item succeeded or the action matched none of
                // INSERT, UPDATE or DELETE.
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clearing oConn and strSQl here, as in the other methods, leaves the next caller
                // to create a new accessor.
                oConn = null;
                strSQl = null;
            }
        }

        /// <summary>
        /// Database Access function - DB_RejectWEMDetails
        /// Databse Access function to Reject the specific WEM Information in the Database
        /// </summary>
        internal bool DB_RejectWEMDetails(string CheckerID, bool deleteFlag, string WEM_Id, string Login)
        {
            try
            {
                StringBuilder SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Only the request row is stamped rejected. The live mapping table is not touched.
                SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Entity_Mapping_Checker").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" SET ");
                SQL.AppendLine("     WEM_RejectedYN='Y', ");
                SQL.AppendLine("     WEM_Rejected_At=Getdate(),  ");
                SQL.AppendLine("     WEM_Rejected_By=@rejectedBy  ");
                SQL.AppendLine(" Where WEM_Checker_id = @checkerId");

                IDbDataParameter[] rejectParam = new IDbDataParameter[2];
                // A null Login or CheckerID is sent as DBNull.Value, because ADO.NET treats a
                // SqlParameter whose Value is null as not supplied.
                rejectParam[0] = new SqlParameter("@rejectedBy", (object)Login ?? DBNull.Value);
                rejectParam[1] = new SqlParameter("@checkerId", (object)CheckerID ?? DBNull.Value);

                // The method returns false when ExecuteSQL reports failure. Exceptions propagate
                // after finally clears the shared fields.
                if (!oConn.ExecuteSQL(SQL.ToString(), rejectParam)) { return false; }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }


        /// <summary>
        /// Database Access function - CheckInsertUpdateWorkflowEntityRecord
        /// Check whether the WorkflowEntityMapping Information exist in the Database or not.
        /// </summary>
        internal bool CheckInsertUpdateWorkflowEntityRecord(WorkflowEntityMapping wem)
        {
            StringBuilder SQL;
            try
            {
                DataTable result = new DataTable();
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The method returns true when at least one live row has the item's WEM_ID, and
                // false otherwise. It checks only for existence and reads no column values.
                SQL.Append("SELECT  WEM_ID FROM ");
                SQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Entity_Mapping ").Append(DB_Com_Methods.WNLC());
                // The WEM_ID value is written directly into the SQL text rather than passed as a
                // parameter.
                SQL.Append("WHERE WEM_ID=" + wem.WEM_ID.ToString());
                result = oConn.GetDataTable(SQL.ToString());
                if (result.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQL = null;
            }
        }

        /// <summary>
        /// Returns how many live rows share the item's workflow and entity pair, with one
        /// adjustment for existing records. When WEM_ID is positive and exactly one row matches, a
        /// second query also filters by WEM_ID: if that single match is the item itself the result
        /// stays 1, otherwise it becomes -1. Examples: a new item (WEM_ID 0) with no match returns
        /// 0; record 7 whose pair is held only by record 7 returns 1; record 7 whose pair is held
        /// by record 9 returns -1; any item whose pair appears twice returns 2.
        /// </summary>
        internal int CheckDuplicateWorkflowEntityRecord(WorkflowEntityMapping wem)
        {
            DataTable result = null;
            StringBuilder SQL;
            int duplicateCount = -1;
            try
            {
                result = new DataTable();
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.Append("SELECT WEM_ID FROM ");
                SQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Entity_Mapping ").Append(DB_Com_Methods.WNLC());
                _ = SQL.Append(" WHERE WEM_WTM_ID = " + wem.WEM_WTM_ID.ToString() + " AND WEM_Entity_ID = " + wem.WEM_Entity_ID.ToString());
                result = oConn.GetDataTable(SQL.ToString());
                duplicateCount = result.Rows.Count;

                if ((wem.WEM_ID > 0) && (result.Rows.Count == 1))
                {
                    SQL.Clear();
                    SQL.Append("SELECT WEM_ID FROM ");
                    SQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Entity_Mapping ").Append(DB_Com_Methods.WNLC());
                    _ = SQL.Append(" WHERE WEM_WTM_ID = " + wem.WEM_WTM_ID.ToString() + " AND WEM_Entity_ID = " + wem.WEM_Entity_ID.ToString() + " AND WEM_ID =" + wem.WEM_ID.ToString());

                    result.Clear();
                    result = oConn.GetDataTable(SQL.ToString());
                    if (result.Rows.Count == 1)
                    {
                        duplicateCount = result.Rows.Count;
                    }
                    else
                    {
                        duplicateCount = -1;
                    }
                }

                return duplicateCount;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the checker request row for checkerId, or null instead of an empty table when no
        /// row matches. Unlike the two check methods above, it clears oConn in finally.
        /// </summary>
        internal DataTable Get_EntityMapping_Data(int checkerId, string Login)
        {
            DataTable DtWem = null;
            StringBuilder SQL;
            RemoteEndpointMessageProperty endpointProperty = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
            try
            {
                SQL = new StringBuilder();
                RemoteEndpointMessageProperty endpointProperty1 = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();

                SQL.AppendLine(" select WEM_Checker_ID, WEM_ID,WEM_WTM_ID,WEM_Entity_ID,WEM_Display_Priority,WEM_Action,WEM_Requested_By ");
                SQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Entity_Mapping_Checker").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" WHERE  WEM_Checker_ID  = " + checkerId.ToString());

                DtWem = oConn.GetDataTable(SQL.ToString());
                if (DtWem.Rows.Count > 0)
                {
                    return DtWem;
                }
                return null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Lists entity ids and names from Entity_Master in ascending name order. Failures reach
        /// the client as a FaultException carrying only the innermost exception's message.
        /// </summary>
        internal DataTable getEMdetails()
        {
            DataTable result;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQl = new StringBuilder();

                strSQl.Append("SELECT entity_id,entity_name");
                strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master ").Append(DB_Com_Methods.WNLC());
                strSQl.Append(" ORDER BY entity_name ASC ");


                result = oConn.GetDataTable(strSQl.ToString());

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
            return result;
        }


        /// <summary>
        /// Treats a config value as true only when it equals "True", "Yes" or "Y", ignoring case;
        /// null, empty and any other text give false. For example, "yes" gives true and "1" gives
        /// false. Exceptions from the config lookup propagate to the caller.
        /// </summary>
        internal bool isConfigTrueOrFalse(string configName, long entityId)
        {
            bool result;
            try
            {
                string configValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(configName, entityId, "");
                if (configValue == null || string.IsNullOrEmpty(configValue))
                {
                    result = false;
                }
                if (string.Compare(configValue, "True", true) == 0 || string.Compare(configValue, "Yes", true) == 0 || string.Compare(configValue, "Y", true) == 0)
                { result = true; }
                else { result = false; }
            }
            catch (Exception ex)
            {
                result = false;
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Returns all log rows for one WEM_ID from Workflow_Entity_Mapping_Log. selectedID is
        /// passed as a parameter rather than spliced into the SQL text, and errors are wrapped in a
        /// FaultException as in getEMdetails.
        /// </summary>
        internal DataTable get_DB_WEM_Log_Details(string selectedID)
        {
            DataTable result;

            try
            {
                IDbDataParameter[] dbInputParam = new IDbDataParameter[1];
                dbInputParam[0] = new SqlParameter("@selectedID", selectedID);
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQl = new StringBuilder();

                strSQl.Append("SELECT * ");
                strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Entity_Mapping_Log WITH (NOLOCK) ");
                strSQl.Append(" WHERE WEM_ID= @selectedID");
                strSQl.Append(" ORDER BY WEM_ID ASC ");

                result = oConn.GetDataTable(strSQl.ToString(), dbInputParam);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
            return result;
        }


    }

}
