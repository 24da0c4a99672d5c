/*
 * Handles workflow sequence rows under a maker-checker scheme, using a live table
 * Workflow_Sequenece_Master and a staging table Workflow_Sequenece_Master_Checker. Requested
 * inserts, updates and deletes wait in the staging table with an action name and Y/N flags until a
 * checker verifies, rejects or deletes them. The write methods read only the first array element.
 * They look up the master table by id to choose update or insert, and they refuse with false when
 * a master row already has the same level, key and workflow id. All methods share the class field
 * oConn: each creates an accessor when it is null, the two check helpers reuse the caller's
 * accessor and leave it set, and the outer methods clear it in finally. Lookup methods list
 * workflow types, a workflow title, and the candidate values for a selection level.
 */
namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
    using PelroRio.DataContracts.Setup.Workflow;
    using PelroRio.NDLib.Core.Com;
    using PelroRio.SVCLib.Core.DB;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Text;

    internal partial class DB_Setup
    {
        /// <summary>
        /// Lists staged sequence rows for the checker screen, optionally for one workflow type,
        /// filtered by mode, and sorted by selection level. For Update requests, rank, key and
        /// level are shown as the live value alone when unchanged, or as "old -&gt; new" when
        /// changed. For every other action only the staged value is shown.
        /// </summary>
        public DataTable DB_getWorkflowSequenceMasterData_Checker(long workflowid, string mode)
        {
            DataTable dOutput = null;
            StringBuilder sqlDB = null;

            try
            {
                dOutput = new DataTable();
                // A new accessor is always taken here rather than reusing oConn, and the finally
                // block clears it again.
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sqlDB = new StringBuilder();
                sqlDB.AppendLine("SELECT ");
                sqlDB.AppendLine(" C.WSM_ID, C.WSM_Action ");
                // Rank is compared and shown as nvarchar text. For example, a live rank of 2 with
                // a staged rank of 3 on an Update row gives "2 -> 3", while 2 against 2 gives "2".
                sqlDB.AppendLine(" ,CASE C.WSM_Action WHEN 'Update' THEN CASE WHEN Convert(nvarchar(10),O.WSM_Selection_rank) = Convert(nvarchar(10),C.WSM_Selection_rank) THEN Convert(nvarchar(10),O.WSM_Selection_rank) ELSE Convert(nvarchar(10),O.WSM_Selection_rank) + ' -> ' + Convert(nvarchar(10),C.WSM_Selection_rank) END ELSE Convert(nvarchar(10),C.WSM_Selection_rank)  END WSM_Selection_rank ");
                // Keys and levels are compared after trimming spaces on both sides, but the
                // untrimmed live and staged values are what get displayed.
                sqlDB.AppendLine(" ,CASE C.WSM_Action WHEN 'Update' THEN CASE WHEN  LTRIM(RTRIM(O.WSM_Selection_key)) =  LTRIM(RTRIM(C.WSM_Selection_key)) THEN O.WSM_Selection_key ELSE O.WSM_Selection_key + ' -> ' + C.WSM_Selection_key END ELSE C.WSM_Selection_key END WSM_Selection_key ");
                sqlDB.AppendLine(" ,CASE C.WSM_Action WHEN 'Update' THEN CASE WHEN  LTRIM(RTRIM(O.WSM_Selection_level)) =  LTRIM(RTRIM(C.WSM_Selection_level)) THEN O.WSM_Selection_level ELSE O.WSM_Selection_level + ' -> ' + C.WSM_Selection_level END ELSE C.WSM_Selection_level END WSM_Selection_level ");
                sqlDB.AppendLine(" ,C.WSM_WTM_ID ");
                sqlDB.AppendLine(" ,C.WSM_Display_Priority ");
                sqlDB.AppendLine(" ,C.WSM_VerifiedYN ");
                sqlDB.AppendLine(" ,C.WSM_RejectedYN ");
                sqlDB.AppendLine(" ,C.WSM_DeletedYN ");
                sqlDB.AppendLine(" ,C.WSM_Verified_At ");
                sqlDB.AppendLine(" ,C.WSM_Verified_By ");
                sqlDB.AppendLine(" ,C.WSM_Rejected_At ");
                sqlDB.AppendLine(" ,C.WSM_Rejected_By ");
                sqlDB.AppendLine(" ,C.WSM_Deleted_At ");
                sqlDB.AppendLine(" ,C.WSM_Deleted_By ");
                sqlDB.AppendLine(" ,C.WSM_Requested_By ");
                sqlDB.AppendLine(" ,C.WSM_Checker_ID ");
                sqlDB.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Sequenece_Master_Checker C WITH (NOLOCK) ");
                // LEFT JOIN keeps staged rows that have no live row with the same WSM_ID. The O
                // columns are only read in the Update branches above.
                sqlDB.AppendLine(" LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Sequenece_Master O WITH (NOLOCK) ON C.WSM_ID = O.WSM_ID ");

                // The WHERE keyword is always written, with the workflow id filter only when an id
                // above zero is given. The mode filters below begin with AND and are appended after it.
                if (workflowid > 0)
                {
                    sqlDB.Append(" WHERE C.WSM_WTM_ID = ").Append(workflowid);
                }
                else
                    sqlDB.Append(" WHERE 1 = 1 ");

                // Checker mode keeps pending rows: not yet verified and not rejected, where a NULL
                // rejected flag counts as not rejected. Any mode other than Checker or Viewer adds
                // no status filter.
                if (mode == "Checker")
                {
                    sqlDB.AppendLine(" AND (C.WSM_VerifiedYN = 'N' and (C.WSM_RejectedYN = 'N' or  C.WSM_RejectedYN  Is NULL))  ");
                }
                else if (mode == "Viewer")
                {
                    // Viewer mode keeps rows that are finished in any way. A staged Delete request
                    // has WSM_DeletedYN 'Y' from the moment it is written, so it shows in Viewer
                    // and in Checker until it is acted on.
                    sqlDB.AppendLine(" AND (C.WSM_VerifiedYN = 'Y' Or C.WSM_RejectedYN = 'Y' Or C.WSM_DeletedYN = 'Y' ) ");
                }

                sqlDB.AppendLine("Order by C.WSM_Selection_level ");
                dOutput = this.oConn.GetDataTable(sqlDB.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clearing the shared field makes the next method on this instance create its own
                // accessor.
                this.oConn = null;
            }

            return dOutput;
        }

        /// <summary>
        /// Returns the id and code of every workflow type, ordered by code, as a list to pick from.
        /// </summary>
        public DataTable DB_GetWorkflows()
        {
            DataTable dtWf = null;
            StringBuilder sbWf = null;

            try
            {
                dtWf = new DataTable();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sbWf = new StringBuilder();
                sbWf.AppendLine("SELECT WTM_ID, WTM_Code FROM ");
                sbWf.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master WITH(NOLOCK)");
                sbWf.AppendLine("Order by WTM_Code ");
                dtWf = this.oConn.GetDataTable(sbWf.ToString());
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                this.oConn = null;
            }

            return dtWf;
        }

        /// <summary>
        /// Writes the first array element straight to the master table, with no staging step. An
        /// empty array fails on arr[0] and the exception is rethrown. It returns false when the
        /// duplicate check matches or when ExecuteSQL reports failure.
        /// </summary>
        internal bool DB_SetWorkflowSequenceSetting(Workflow_Sequence_Master[] arr)
        {
            StringBuilder sbBoth = null;

            try
            {
                sbBoth = new StringBuilder();
                // The accessor created here stays in oConn while CheckWSSDup and
                // CheckInsertUpdateDuplicateRecords run, because both reuse a non-null oConn and
                // neither clears it.
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // An existing WSM_Id in the master table selects the UPDATE path; otherwise the
                // method falls through to INSERT.
                if (this.CheckWSSDup(arr[0].WSM_Id))
                {
                    IDbDataParameter[] pUpdate = new IDbDataParameter[6];
                    pUpdate[0] = new SqlParameter(parameterName: "@" + "WSM_Selection_rank", value: arr[0].WSM_Selection_rank);
                    pUpdate[1] = new SqlParameter(parameterName: "@" + "WSM_Selection_key", arr[0].WSM_Selection_key);
                    pUpdate[2] = new SqlParameter(parameterName: "@" + "WSM_Selection_level", arr[0].WSM_Selection_level);
                    pUpdate[3] = new SqlParameter(parameterName: "@" + "WSM_WTM_ID", arr[0].WSM_WTM_ID);
                    pUpdate[4] = new SqlParameter(parameterName: "@" + "WSM_Id", arr[0].WSM_Id);
                    pUpdate[5] = new SqlParameter(parameterName: "@" + "WSM_Display_Priority", arr[0].WSM_Display_Priority);

                    // The check looks for any master row with the same level, key and workflow id,
                    // and does not exclude the row being updated. An update that leaves those
                    // three values as they are therefore matches its own row and returns false.
                    if (CheckInsertUpdateDuplicateRecords(arr[0].WSM_Selection_level, arr[0].WSM_Selection_key, arr[0].WSM_WTM_ID))
                    {
                        return false;
                    }

                    sbBoth.Append("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Sequenece_Master");
                    sbBoth.Append(" SET ");
                    sbBoth.Append(" WSM_Selection_rank = @WSM_Selection_rank,");
                    sbBoth.Append(" WSM_Selection_key = @WSM_Selection_key,");
                    sbBoth.Append(" WSM_Selection_level = @WSM_Selection_level, ");
                    sbBoth.Append(" WSM_WTM_ID = @WSM_WTM_ID,");
                    sbBoth.Append(" WSM_Display_Priority = @WSM_Display_Priority");
                    sbBoth.Append(" WHERE WSM_Id = @WSM_Id");
                    sbBoth.Append(string.Empty);

                    // The boolean from ExecuteSQL is passed straight back to the caller.
                    if (this.oConn.ExecuteSQL(sbBoth.ToString(), pUpdate))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

                // Insert path: five parameters, because the INSERT below has no WSM_Id column.
                IDbDataParameter[] p = new IDbDataParameter[5];
                p[0] = new SqlParameter(parameterName: "@" + "WSM_Selection_rank", value: arr[0].WSM_Selection_rank);
                p[1] = new SqlParameter(parameterName: "@" + "WSM_Selection_key", value: arr[0].WSM_Selection_key);
                p[2] = new SqlParameter(parameterName: "@" + "WSM_Selection_level", value: arr[0].WSM_Selection_level);
                p[3] = new SqlParameter(parameterName: "@" + "WSM_WTM_ID", value: arr[0].WSM_WTM_ID);
                p[4] = new SqlParameter(parameterName: "@" + "WSM_Display_Priority", value: arr[0].WSM_Display_Priority);

                if (CheckInsertUpdateDuplicateRecords(arr[0].WSM_Selection_level, arr[0].WSM_Selection_key, arr[0].WSM_WTM_ID))
                {
                    return false;
                }

                // WSM_Id is left out of the column list, so the table supplies its value for the
                // new row.
                sbBoth.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Sequenece_Master");
                sbBoth.Append("(WSM_Selection_rank,WSM_Selection_key,WSM_Selection_level,WSM_WTM_ID,WSM_Display_Priority)");
                sbBoth.Append("VALUES");
                sbBoth.Append("(");
                sbBoth.Append("@WSM_Selection_rank,@WSM_Selection_key,@WSM_Selection_level,@WSM_WTM_ID,@WSM_Display_Priority");
                sbBoth.Append(")");

                if (this.oConn.ExecuteSQL(sbBoth.ToString(), p))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                sbBoth = null;
                // Clearing oConn here also ends the accessor shared with the two helper checks.
                this.oConn = null;
            }
        }

        /// <summary>
        /// Returns true when a master row with this WSM_Id exists. Callers use it to choose between
        /// update and insert.
        /// </summary>
        internal bool CheckWSSDup(int WSM_Id)
        {
            StringBuilder sbAll = null;

            try
            {
                sbAll = new StringBuilder();

                // When a caller has already set oConn, that accessor is reused, so this check runs
                // against the same accessor as the caller's write.
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] p = new IDbDataParameter[1];
                p[0] = new SqlParameter(parameterName: "@" + "WSM_Id", value: WSM_Id);

                sbAll.Append("Select WSM_Id FROM ");
                sbAll.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Sequenece_Master").Append(DB_Com_Methods.WNLC());
                sbAll.AppendLine("WHERE WSM_Id = @WSM_Id");

                if (this.oConn.GetDataTable(sbAll.ToString(), p).Rows.Count > 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                // Only the builder is cleared. oConn is left set on purpose so the calling method
                // can continue with it.
                sbAll = null;
            }
        }

        /// <summary>
        /// Returns true when the master table already holds a row with the same selection level,
        /// key and workflow type id. Staged checker rows are not examined.
        /// </summary>
        internal bool CheckInsertUpdateDuplicateRecords(string selectionLevel, string selectionKey, int wtmId)
        {
            DataTable dt = new DataTable();
            StringBuilder sbAll = new StringBuilder(); ;

            try
            {
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] p = new IDbDataParameter[3];
                // A null level or key is sent as an empty string, so it only matches master rows
                // whose stored value equals the empty string.
                p[0] = new SqlParameter(parameterName: "@" + "WSM_Selection_level", value: (object)selectionLevel ?? string.Empty);
                p[1] = new SqlParameter(parameterName: "@" + "WSM_Selection_key", value: (object)selectionKey ?? string.Empty);
                p[2] = new SqlParameter(parameterName: "@" + "WSM_WTM_ID", value: wtmId);

                sbAll.Append("SELECT WSM_Id FROM ");
                sbAll.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Sequenece_Master").Append(DB_Com_Methods.WNLC());
                sbAll.Append("WHERE WSM_Selection_level=@WSM_Selection_level AND WSM_Selection_key=@WSM_Selection_key AND WSM_WTM_ID=@WSM_WTM_ID");

                // A match on any row, including the caller's own row, counts as a duplicate.
                if (this.oConn.GetDataTable(sbAll.ToString(), p).Rows.Count > 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                sbAll = null;
            }
        }

        /// <summary>
        /// Deletes a master row and its setting rows directly, without staging. The id arrives as a
        /// string, and null becomes an empty string.
        /// </summary>
        internal bool DB_DeleteWFSequece(string WSM_Id)
        {
            StringBuilder sbAll = null;
            try
            {
                sbAll = new StringBuilder();
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] p = new IDbDataParameter[1];
                // The same @WSM_Id parameter feeds both DELETE statements in the batch.
                p[0] = new SqlParameter(parameterName: "@" + "WSM_Id", value: (object)WSM_Id ?? string.Empty);

                sbAll.Append("DELETE ");
                sbAll.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Sequenece_Master").Append(DB_Com_Methods.WRLC());
                sbAll.Append(" WHERE WSM_Id = @WSM_Id");

                // The second statement removes Workflow_Sequenece_Setting rows whose WSS_WSM_ID
                // points at the deleted master row. Both statements go to the server as one batch.
                sbAll.Append("  DELETE ");
                sbAll.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Sequenece_Setting").Append(DB_Com_Methods.WRLC());
                sbAll.Append(" WHERE WSS_WSM_ID = @WSM_Id");

                string tdData = sbAll.ToString();
                // The result of ExecuteSQL is discarded, so the method returns true unless an
                // exception is thrown.
                _ = this.oConn.ExecuteSQL(tdData, p);
                return true;
            }
            catch (Exception exForm)
            {
                throw exForm;
            }
            finally
            {
                this.oConn = null;
                sbAll = null;
            }
        }

        /// <summary>
        /// Stages a change request in the checker table instead of touching the master table. Mode
        /// "Delete" stages a delete. Any other mode stages an Update when the id exists in the
        /// master table, or an Insert when it does not. Every staged row starts unverified, with
        /// empty verifier, rejecter and deleter names, and records user as the requester.
        /// </summary>
        internal bool DB_SetWorkflowSequenceSetting_Checker(Workflow_Sequence_Master[] arr, string mode, string user)
        {
            StringBuilder sbBoth = null;

            try
            {
                sbBoth = new StringBuilder();
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Delete requests skip the duplicate check and copy the caller's values into the
                // staged row as they are.
                if (mode == "Delete")
                {
                    IDbDataParameter[] p = new IDbDataParameter[13];
                    p[0] = new SqlParameter(parameterName: "@" + "WSM_Selection_rank", value: arr[0].WSM_Selection_rank);
                    p[1] = new SqlParameter(parameterName: "@" + "WSM_Selection_key", value: arr[0].WSM_Selection_key);
                    p[2] = new SqlParameter(parameterName: "@" + "WSM_Selection_level", value: arr[0].WSM_Selection_level);
                    p[3] = new SqlParameter(parameterName: "@" + "WSM_WTM_ID", value: arr[0].WSM_WTM_ID);
                    p[4] = new SqlParameter(parameterName: "@" + "WSM_Id", value: arr[0].WSM_Id);
                    p[5] = new SqlParameter(parameterName: "@" + "WSM_Display_Priority", value: arr[0].WSM_Display_Priority);
                    p[6] = new SqlParameter(parameterName: "@" + "WSM_VerifiedYN", value: "N");
                    // DeletedYN 'Y' together with VerifiedYN 'N' makes the row pending in Checker
                    // mode of DB_getWorkflowSequenceMasterData_Checker while it also appears in
                    // Viewer mode.
                    p[7] = new SqlParameter(parameterName: "@" + "WSM_DeletedYN", value: "Y");
                    p[8] = new SqlParameter(parameterName: "@" + "WSM_Verified_By", value: string.Empty);
                    p[9] = new SqlParameter(parameterName: "@" + "WSM_Rejected_By", value: string.Empty);
                    p[10] = new SqlParameter(parameterName: "@" + "WSM_Deleted_By", value: string.Empty);
                    p[11] = new SqlParameter(parameterName: "@" + "WSM_Action", value: "Delete");
                    p[12] = new SqlParameter(parameterName: "@" + "WSM_Requested_By", value: user);

                    sbBoth.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Sequenece_Master_Checker");
                    sbBoth.Append("(WSM_Selection_rank,WSM_Selection_key,WSM_Selection_level,WSM_WTM_ID,WSM_Id,WSM_Display_Priority, ");
                    sbBoth.Append("WSM_VerifiedYN,WSM_DeletedYN,WSM_Verified_By,WSM_Rejected_By,WSM_Deleted_By,WSM_Action,WSM_Requested_By)");
                    sbBoth.Append("VALUES");
                    sbBoth.Append("(");
                    sbBoth.Append("@WSM_Selection_rank,@WSM_Selection_key,@WSM_Selection_level,@WSM_WTM_ID,@WSM_Id,@WSM_Display_Priority,");
                    sbBoth.Append("@WSM_VerifiedYN,@WSM_DeletedYN,@WSM_Verified_By,@WSM_Rejected_By,@WSM_Deleted_By,@WSM_Action,@WSM_Requested_By");
                    sbBoth.Append(")");

                    if (this.oConn.ExecuteSQL(sbBoth.ToString(), p))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

                // Update versus insert is decided against the live master table, the same way as
                // in DB_SetWorkflowSequenceSetting.
                if (this.CheckWSSDup(arr[0].WSM_Id))
                {
                    IDbDataParameter[] pUpdate = new IDbDataParameter[12];
                    pUpdate[0] = new SqlParameter(parameterName: "@" + "WSM_Selection_rank", value: arr[0].WSM_Selection_rank);
                    pUpdate[1] = new SqlParameter(parameterName: "@" + "WSM_Selection_key", arr[0].WSM_Selection_key);
                    pUpdate[2] = new SqlParameter(parameterName: "@" + "WSM_Selection_level", arr[0].WSM_Selection_level);
                    pUpdate[3] = new SqlParameter(parameterName: "@" + "WSM_WTM_ID", arr[0].WSM_WTM_ID);
                    pUpdate[4] = new SqlParameter(parameterName: "@" + "WSM_Id", arr[0].WSM_Id);
                    pUpdate[5] = new SqlParameter(parameterName: "@" + "WSM_Display_Priority", arr[0].WSM_Display_Priority);
                    pUpdate[6] = new SqlParameter(parameterName: "@" + "WSM_VerifiedYN", value: "N");
                    pUpdate[7] = new SqlParameter(parameterName: "@" + "WSM_Verified_By", value: string.Empty);
                    pUpdate[8] = new SqlParameter(parameterName: "@" + "WSM_Rejected_By", value: string.Empty);
                    pUpdate[9] = new SqlParameter(parameterName: "@" + "WSM_Deleted_By", value: string.Empty);
                    pUpdate[10] = new SqlParameter(parameterName: "@" + "WSM_Action", value: "Update");
                    pUpdate[11] = new SqlParameter(parameterName: "@" + "WSM_Requested_By", value: user);

                    // This duplicate test reads only the master table, so two staged requests for
                    // the same level, key and workflow can both be accepted.
                    if (CheckInsertUpdateDuplicateRecords(arr[0].WSM_Selection_level, arr[0].WSM_Selection_key, arr[0].WSM_WTM_ID))
                    {
                        return false;
                    }

                    sbBoth.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Sequenece_Master_Checker");
                    sbBoth.Append("(WSM_Selection_rank,WSM_Selection_key,WSM_Selection_level,WSM_WTM_ID,WSM_Id,WSM_Display_Priority, ");
                    sbBoth.Append("WSM_VerifiedYN,WSM_Verified_By,WSM_Rejected_By,WSM_Deleted_By,WSM_Action,WSM_Requested_By)");
                    sbBoth.Append("VALUES");
                    sbBoth.Append("(");
                    sbBoth.Append("@WSM_Selection_rank,@WSM_Selection_key,@WSM_Selection_level,@WSM_WTM_ID,@WSM_Id,@WSM_Display_Priority,");
                    sbBoth.Append("@WSM_VerifiedYN,@WSM_Verified_By,@WSM_Rejected_By,@WSM_Deleted_By,@WSM_Action,@WSM_Requested_By");
                    sbBoth.Append(")");

                    if (this.oConn.ExecuteSQL(sbBoth.ToString(), pUpdate))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

                // Insert request: the same twelve columns as an update, including the caller's
                // WSM_Id, with the action set to "Insert".
                IDbDataParameter[] p1 = new IDbDataParameter[12];
                p1[0] = new SqlParameter(parameterName: "@" + "WSM_Selection_rank", value: arr[0].WSM_Selection_rank);
                p1[1] = new SqlParameter(parameterName: "@" + "WSM_Selection_key", value: arr[0].WSM_Selection_key);
                p1[2] = new SqlParameter(parameterName: "@" + "WSM_Selection_level", value: arr[0].WSM_Selection_level);
                p1[3] = new SqlParameter(parameterName: "@" + "WSM_WTM_ID", value: arr[0].WSM_WTM_ID);
                p1[4] = new SqlParameter(parameterName: "@" + "WSM_Id", value: arr[0].WSM_Id);
                p1[5] = new SqlParameter(parameterName: "@" + "WSM_Display_Priority", value: arr[0].WSM_Display_Priority);
                p1[6] = new SqlParameter(parameterName: "@" + "WSM_VerifiedYN", value: "N");
                p1[7] = new SqlParameter(parameterName: "@" + "WSM_Verified_By", value: string.Empty);
                p1[8] = new SqlParameter(parameterName: "@" + "WSM_Rejected_By", value: string.Empty);
                p1[9] = new SqlParameter(parameterName: "@" + "WSM_Deleted_By", value: string.Empty);
                p1[10] = new SqlParameter(parameterName: "@" + "WSM_Action", value: "Insert");
                p1[11] = new SqlParameter(parameterName: "@" + "WSM_Requested_By", value: user);

                if (CheckInsertUpdateDuplicateRecords(arr[0].WSM_Selection_level, arr[0].WSM_Selection_key, arr[0].WSM_WTM_ID))
                {
                    return false;
                }

                sbBoth.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Sequenece_Master_Checker");
                sbBoth.Append("(WSM_Selection_rank,WSM_Selection_key,WSM_Selection_level,WSM_WTM_ID,WSM_Id,WSM_Display_Priority, ");
                sbBoth.Append("WSM_VerifiedYN,WSM_Verified_By,WSM_Rejected_By,WSM_Deleted_By,WSM_Action,WSM_Requested_By)");
                sbBoth.Append("VALUES");
                sbBoth.Append("(");
                sbBoth.Append("@WSM_Selection_rank,@WSM_Selection_key,@WSM_Selection_level,@WSM_WTM_ID,@WSM_Id,@WSM_Display_Priority,");
                sbBoth.Append("@WSM_VerifiedYN,@WSM_Verified_By,@WSM_Rejected_By,@WSM_Deleted_By,@WSM_Action,@WSM_Requested_By");
                sbBoth.Append(")");

                if (this.oConn.ExecuteSQL(sbBoth.ToString(), p1))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                sbBoth = null;
                this.oConn = null;
            }
        }

        /// <summary>
        /// Makes no database call. It returns true for mode "Update" or "NoDelete" and false for
        /// any other mode, including null.
        /// </summary>
        internal bool DB_UPDATE_Verify_WorkflowSequenceMasterData(int WSM_Id, string mode)
        {
            IDbDataParameter[] p = new IDbDataParameter[8];
            // This line runs before the try block and reads OperationContext.Current, so the
            // method can only be called inside a WCF operation; outside one, Current is null and
            // the cast line throws.
            RemoteEndpointMessageProperty clientEndpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

            try
            {
                if (mode == "Update")
                {
                    return true;
                }

                if (mode == "NoDelete")
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The finally block still clears the shared oConn and SQL fields, even though this
                // method never set them.
                this.oConn = null;
                this.SQL = null;
            }
        }

        /// <summary>
        /// Marks one staged row, found by checkerId, as verified, rejected or deleted, and stamps
        /// the server time and login. Only the checker table changes here; nothing in this method
        /// writes to Workflow_Sequenece_Master. It returns the result of ExecuteSQL.
        /// </summary>
        internal bool DB_UPDATE_WorkFlowSequenceMaster_Checker_Data(string flagName, int checkerId, string Login)
        {
            IDbDataParameter[] p = new IDbDataParameter[1];
            RemoteEndpointMessageProperty clientEndpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
            try
            {
                this.SQL = new StringBuilder();
                clientEndpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Login is the only bound parameter. A null login is stored as an empty string.
                p[0] = new SqlParameter(parameterName: "@" + "Login", value: (object)Login ?? string.Empty);

                this.SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Sequenece_Master_Checker").Append(DB_Com_Methods.WRLC());

                // The flag names are compared with case-sensitive Equals, and a null flagName
                // throws here. Only "Verify", "Reject" and "Delete" write a SET clause.
                if (flagName.Equals("Verify"))
                {
                    this.SQL.AppendLine(" SET WSM_VerifiedYN='Y' ");
                    this.SQL.AppendLine("     ,WSM_Verified_At=getdate() ");
                    this.SQL.AppendLine("     ,WSM_Verified_By= @Login");
                }

                if (flagName.Equals("Reject"))
                {
                    this.SQL.AppendLine(" SET WSM_RejectedYN='Y'");
                    this.SQL.AppendLine("     ,WSM_Rejected_At=getdate() ");
                    this.SQL.AppendLine("     ,WSM_Rejected_By= @Login");
                }

                if (flagName.Equals("Delete"))
                {
                    this.SQL.AppendLine(" SET WSM_DeletedYN='Y'");
                    this.SQL.AppendLine("     ,WSM_Deleted_At=getdate() ");
                    this.SQL.AppendLine("     ,WSM_Deleted_By= @Login");
                    // Delete also sets VerifiedYN 'Y', which removes the row from the Checker-mode
                    // pending list, since that list requires VerifiedYN 'N'.
                    this.SQL.AppendLine(" , WSM_VerifiedYN='Y' ");
                }

                // checkerId is an int and is written into the SQL text directly rather than bound
                // as a parameter.
                this.SQL.AppendLine(" WHERE  WSM_Checker_ID  = " + checkerId);

                if (this.oConn.ExecuteSQL(this.SQL.ToString(), p))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }

        /// <summary>
        /// Reads the staged values of one checker row, in the column set that the master table
        /// stores. It returns null rather than an empty table when no row matches.
        /// </summary>
        internal DataTable Get_WorkflowSequenceChecker_Data(int checkerId, string Login)
        {
            DataTable dOut = null;
            RemoteEndpointMessageProperty clientEndpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

            try
            {
                this.SQL = new StringBuilder();
                clientEndpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                this.SQL = new StringBuilder();
                this.SQL.AppendLine(" Select WSM_Id, WSM_Selection_rank ");
                this.SQL.AppendLine(",WSM_Selection_key");
                this.SQL.AppendLine(",WSM_Selection_level");
                this.SQL.AppendLine(",WSM_WTM_ID");
                this.SQL.AppendLine(",WSM_Display_Priority");
                this.SQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Sequenece_Master_Checker").Append(DB_Com_Methods.WRLC());
                this.SQL.AppendLine(" WHERE  WSM_Checker_ID  = " + checkerId);

                dOut = this.oConn.GetDataTable(this.SQL.ToString());

                // An empty result becomes null, so callers must check for null before reading
                // Rows.
                if (dOut.Rows.Count > 0)
                {
                    return dOut;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }

        /// <summary>
        /// Always runs all four lookups, then returns the one named by selection_level: "Entity",
        /// "Login", "System" or "UserGroup". Any other value returns null after every query has
        /// already run.
        /// </summary>
        public DataTable DB_GetAllUSersWSS(string WorkflowCode, string selection_level)
        {
            StringBuilder sbAll = null;
            StringBuilder sbEntity = null;
            DataTable dtUserGrp = null;
            DataTable dtEntity = null;
            DataTable dtSystemInfo = null;
            DataTable dtLoginInfo = null;

            try
            {
                sbAll = new StringBuilder();
                sbEntity = new StringBuilder();
                sbEntity = new StringBuilder();
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                sbAll.Append("SELECT L_id as Logingrp ");
                sbAll.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login ").Append(DB_Com_Methods.WNLC());
                // The login list leaves out every U_Id that contains adm, aut or reg anywhere in
                // it.
                sbAll.Append(" WHERE (U_Id not like '%adm%' and U_Id not like '%aut%' and U_Id not like '%reg%') ");
                sbAll.Append(" ORDER BY L_Id ASC ");

                dtLoginInfo = this.oConn.GetDataTable(sbAll.ToString());

                // Each later query gets a fresh accessor from the factory instead of reusing the
                // one from the query before.
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sbEntity.Append("SELECT  entity_name ");
                sbEntity.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master ").Append(DB_Com_Methods.WNLC());

                dtEntity = this.oConn.GetDataTable(sbEntity.ToString());

                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sbEntity.Clear();
                sbEntity.Append("SELECT  Usergrp");
                sbEntity.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Usergroup_Map ").Append(DB_Com_Methods.WNLC());
                sbEntity.Append(" WHERE WorkflowID  = @WorkflowID");

                IDbDataParameter[] p = new IDbDataParameter[1];
                // A null WorkflowCode is sent as DBNull. Under standard SQL comparison,
                // "WorkflowID = NULL" matches no rows, so the user-group table comes back empty.
                p[0] = new SqlParameter(parameterName: "@" + "WorkflowID", value: (object)WorkflowCode ?? DBNull.Value);

                dtUserGrp = this.oConn.GetDataTable(sbEntity.ToString(), p);

                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sbEntity.Clear();
                // This returns a single constant row reading "System" when the Login table has at
                // least one row, and no rows when that table is empty.
                sbEntity.Append("SELECT TOP 1 'System' as SystemName ");
                sbEntity.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login").Append(DB_Com_Methods.WNLC());

                dtSystemInfo = this.oConn.GetDataTable(sbEntity.ToString());

                if (selection_level == "Entity")
                {
                    return dtEntity;
                }
                else if (selection_level == "Login")
                {
                    return dtLoginInfo;
                }
                else if (selection_level == "System")
                {
                    return dtSystemInfo;
                }
                else if (selection_level == "UserGroup")
                {
                    return dtUserGrp;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                this.oConn = null;
                sbAll = null;
            }
        }

        /// <summary>
        /// Returns the id and title of the workflow type with the given id. A missing id gives an
        /// empty table.
        /// </summary>
        public DataTable DB_getWSSWorkflowNames(long wtmid)
        {
            DataTable dOutput = null;
            StringBuilder sqlDB = null;

            try
            {
                dOutput = new DataTable();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sqlDB = new StringBuilder();
                sqlDB.AppendLine("Select WTM_ID , WTM_title FROM ");
                sqlDB.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_master WITH(NOLOCk) ");
                // wtmid is a long and is appended directly to the SQL text. The line break that
                // AppendLine adds before the number is ignored by SQL.
                sqlDB.AppendLine(" WHERE WTM_ID =").Append(wtmid);
                dOutput = this.oConn.GetDataTable(sqlDB.ToString());
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                this.oConn = null;
            }

            return dOutput;
        }
    }
}
