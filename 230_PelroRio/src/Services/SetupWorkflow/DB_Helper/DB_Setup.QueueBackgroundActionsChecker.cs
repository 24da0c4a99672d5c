/*
 * Records maker-checker requests for queue background actions and reads workflow-to-entity
 * mappings from the common database. iudQBAdetails_Checker writes one pending row per action into
 * Queue_Background_Actions_Checker, tagged Insert, Update or Delete with QBA_VerifiedYN 'N'.
 * DB_UPDATE_QueueBackgroundActions_Checker_Data later stamps a row as verified, rejected or
 * deleted by its QBA_Checker_ID, and Get_QueueBackgroundActionsChecker_Data reads that row back.
 * Every method puts its data accessor in the shared oConn field and clears it in a finally block,
 * along with the SQL or strSQl builder, so calls on one instance must not overlap. The two WEM
 * methods list Workflow_Entity_Mapping rows, and the checker variant renders pending or decided
 * changes as old -> new text.
 */
using PelroRio.DataContracts.Setup.Workflow;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;

namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
    internal partial class DB_Setup
    {
        #region DBO

        /// <summary>
        /// Queues each action as a checker row and returns true only if every row was written. An
        /// empty list returns true in all three branches. A null list throws from the foreach, and
        /// that exception is rethrown.
        /// </summary>
        internal bool iudQBAdetails_Checker(List<QueueBackgroundActions> qbadetails, string dbMode, string user)
        {
            bool blnSucess = false;
            // OperationContext.Current is read before the try, so calling this outside a WCF
            // operation fails with a NullReferenceException that the catch below never sees.
            RemoteEndpointMessageProperty endpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
            try
            {
                // The comparison ignores case, so "insert" and "Insert" both match. Any value
                // other than INSERT or UPDATE, including null, falls through to the delete branch.
                if (string.Compare("INSERT", dbMode, true) == 0)
                {
                    // The twelve slots match the twelve @ placeholders in the statement below. The
                    // same array is refilled for every row.
                    IDbDataParameter[] para = new IDbDataParameter[12];
                    StringBuilder strSql = new StringBuilder();

                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    // The statement text is built once and executed once per row. Only the
                    // parameter values change between executions.
                    strSql.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_Background_Actions_Checker (QBA_QM_ID,QBA_WB_ID,QBA_Execution_constraint,QBA_Execution_Priority,QBA_Created_at,QBA_Created_by, ");
                    strSql.Append("QBA_ID,QBA_VerifiedYN,  QBA_Verified_By, QBA_Rejected_By,QBA_Deleted_By,QBA_Action,QBA_Requested_By)");
                    // GETDATE() stamps the creation time on the database server rather than the
                    // service host.
                    strSql.Append(" VALUES (@queueid,@buttonid,@constraint,@priority,GETDATE(),@createdBy,");
                    strSql.Append(" @QBA_ID,@QBA_VerifiedYN, ");
                    strSql.Append(" @QBA_Verified_By,@QBA_Rejected_By,@QBA_Deleted_By,@QBA_Action,@QBA_Requested_By)");

                    foreach (QueueBackgroundActions details in qbadetails)
                    {
                        // Fresh SqlParameter objects are created on each pass, so parameters from
                        // the previous row are never reused.
                        para[0] = new SqlParameter("@queueid", details.QBA_QM_ID);
                        para[1] = new SqlParameter("@buttonid", details.QBA_WB_ID);
                        para[2] = new SqlParameter("@constraint", details.QBA_Execution_constraint);
                        para[3] = new SqlParameter("@priority", details.QBA_Execution_Priority);
                        para[4] = new SqlParameter("@createdBy", user);
                        // A new request has no live QBA_ID yet, so an empty string is stored in
                        // that column.
                        para[5] = new SqlParameter("@QBA_ID", "");
                        // 'N' together with blank verifier, rejecter and deleter marks the row as
                        // awaiting a checker's decision.
                        para[6] = new SqlParameter("@QBA_VerifiedYN", "N");
                        para[7] = new SqlParameter("@QBA_Verified_By", "");
                        para[8] = new SqlParameter("@QBA_Rejected_By", "");
                        para[9] = new SqlParameter("@QBA_Deleted_By", "");
                        para[10] = new SqlParameter("@QBA_Action", "Insert");
                        para[11] = new SqlParameter("@QBA_Requested_By", user);

                        if (oConn.ExecuteSQL(strSql.ToString(), para))
                        {
                            blnSucess = true;
                        }
                        else
                        {
                            blnSucess = false;
                        }
                        // Returns false at the first failed row without trying the rest. Rows
                        // written before that point stay written as far as this method is
                        // concerned.
                        if (!blnSucess)
                            return blnSucess;
                    }
                    // Reached only when every row succeeded, or when the list was empty.
                    blnSucess = true;
                }
                else if (string.Compare("UPDATE", dbMode, true) == 0)
                {
                    IDbDataParameter[] para = new IDbDataParameter[12];
                    StringBuilder strSql = new StringBuilder();

                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    strSql.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_Background_Actions_Checker (QBA_QM_ID,QBA_WB_ID,QBA_Execution_constraint,QBA_Execution_Priority,QBA_Created_at,QBA_Created_by, ");
                    strSql.Append("QBA_ID,QBA_VerifiedYN,  QBA_Verified_By, QBA_Rejected_By,QBA_Deleted_By,QBA_Action,QBA_Requested_By)");
                    strSql.Append(" VALUES (@queueid,@buttonid,@constraint,@priority,GETDATE(),@createdBy,");
                    strSql.Append(" @QBA_ID,@QBA_VerifiedYN,@QBA_Verified_By,@QBA_Rejected_By,@QBA_Deleted_By,@QBA_Action,@QBA_Requested_By)");

                    foreach (QueueBackgroundActions details in qbadetails)
                    {
                        para[0] = new SqlParameter("@queueid", details.QBA_QM_ID);
                        para[1] = new SqlParameter("@buttonid", details.QBA_WB_ID);
                        para[2] = new SqlParameter("@constraint", details.QBA_Execution_constraint);
                        para[3] = new SqlParameter("@priority", details.QBA_Execution_Priority);
                        para[4] = new SqlParameter("@createdBy", user);
                        // The live action's id links this request to the row it would change.
                        para[5] = new SqlParameter("@QBA_ID", details.QBA_ID);
                        para[6] = new SqlParameter("@QBA_VerifiedYN", "N");
                        para[7] = new SqlParameter("@QBA_Verified_By", "");
                        para[8] = new SqlParameter("@QBA_Rejected_By", "");
                        para[9] = new SqlParameter("@QBA_Deleted_By", "");
                        para[10] = new SqlParameter("@QBA_Action", "Update");
                        para[11] = new SqlParameter("@QBA_Requested_By", user);
                        if (oConn.ExecuteSQL(strSql.ToString(), para))
                        {
                            blnSucess = true;
                        }
                        else
                        {
                            blnSucess = false;
                        }
                        if (!blnSucess)
                            return blnSucess;
                    }
                    blnSucess = true;
                }
                else
                {
                    // Thirteen slots here because the delete request also fills QBA_DeletedYN.
                    IDbDataParameter[] para = new IDbDataParameter[13];
                    StringBuilder strSql = new StringBuilder();
                    int Count = 0;
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    strSql.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_Background_Actions_Checker (QBA_QM_ID,QBA_WB_ID,QBA_Execution_constraint,QBA_Execution_Priority,QBA_Created_at,QBA_Created_by, ");
                    strSql.Append("QBA_ID,QBA_VerifiedYN,  QBA_DeletedYN, QBA_Verified_By, QBA_Rejected_By,QBA_Deleted_By,QBA_Action,QBA_Requested_By)");
                    strSql.Append(" VALUES (@queueid,@buttonid,@constraint,@priority,GETDATE(),@createdBy,");
                    strSql.Append(" @QBA_ID,@QBA_VerifiedYN,@QBA_DeletedYN,@QBA_Verified_By,@QBA_Rejected_By,@QBA_Deleted_By,@QBA_Action,@QBA_Requested_By)");

                    foreach (QueueBackgroundActions details in qbadetails)
                    {
                        para[0] = new SqlParameter("@queueid", details.QBA_QM_ID);
                        para[1] = new SqlParameter("@buttonid", details.QBA_WB_ID);
                        para[2] = new SqlParameter("@constraint", details.QBA_Execution_constraint);
                        para[3] = new SqlParameter("@priority", details.QBA_Execution_Priority);
                        para[4] = new SqlParameter("@createdBy", user);
                        para[5] = new SqlParameter("@QBA_ID", details.QBA_ID);
                        para[6] = new SqlParameter("@QBA_VerifiedYN", "N");
                        // The deleted flag is set to 'Y' on the request itself, while VerifiedYN
                        // stays 'N' until a checker acts on it.
                        para[7] = new SqlParameter("@QBA_DeletedYN", "Y");
                        para[8] = new SqlParameter("@QBA_Verified_By", "");
                        para[9] = new SqlParameter("@QBA_Rejected_By", "");
                        para[10] = new SqlParameter("@QBA_Deleted_By", "");
                        para[11] = new SqlParameter("@QBA_Action", "Delete");
                        para[12] = new SqlParameter("@QBA_Requested_By", user);

                        if (oConn.ExecuteSQL(strSql.ToString(), para))
                        {
                            // Counts successful inserts so that the total can be compared with the
                            // list size after the loop.
                            Count += 1;
                            continue;
                        }

                        blnSucess = false;
                        break;
                    }

                    // With 3 rows where the second fails, the loop breaks with Count 1. Since 1
                    // does not equal 3, the result is false. With 0 rows, 0 equals 0, so the
                    // result is true.
                    if (qbadetails.Count == Count)
                    {
                        blnSucess = true;
                    }
                    else
                    {
                        blnSucess = false;
                    }
                }
            }
            catch (Exception)
            {
                // Rethrows the original exception with its stack intact. The finally block still
                // runs first.
                throw;
            }
            finally
            {
                // Clears the shared fields so a later call on this instance creates its own
                // accessor and builder.
                oConn = null;
                strSQl = null;
            }
            return blnSucess;
        }


        /// <summary>
        /// Applies each array element as a separate single-item UPDATE request through
        /// iudQBAdetails. The mode comparison is case-sensitive.
        /// </summary>
        internal bool DB_UPDATE_VerifyQueueBackgroundActionsData(QueueBackgroundActions[] QBADetails, string mode, string user)
        {
            IDbDataParameter[] para = new IDbDataParameter[8];
            RemoteEndpointMessageProperty endpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
            bool blnSuccess = false;
            try
            {
                // Visits indexes 0 through Length - 1, so an empty array skips the loop and
                // returns the initial false.
                for (int i = 0; i <= QBADetails.Length - 1; i++)
                {
                    if (mode == "Update" )
                    {
                        List<QueueBackgroundActions> details = new List<QueueBackgroundActions>();
                        details.Add(QBADetails[i]);
                        // Each pass overwrites blnSuccess, so the value returned reflects only the
                        // last element processed, not all of them.
                        blnSuccess = iudQBAdetails(details, "UPDATE", user);
                    }
                    // "NoDelete" writes nothing and reports success for a non-empty array. Any
                    // other mode leaves the result false.
                    if (mode == "NoDelete")
                    {
                        blnSuccess = true;
                    }
                }
                return blnSuccess;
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
        /// Marks one checker row as verified, rejected or deleted by the given login, and returns
        /// whether the database call succeeded. Exceptions propagate unchanged.
        /// </summary>
        internal bool DB_UPDATE_QueueBackgroundActions_Checker_Data(string flagName, int checkerId, string Login)
        {
            IDbDataParameter[] para = new IDbDataParameter[1];
            RemoteEndpointMessageProperty endpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
            try
            {
                SQL = new StringBuilder();
                RemoteEndpointMessageProperty ep = (RemoteEndpointMessageProperty)System.ServiceModel.OperationContext.Current.IncomingMessageProperties[System.ServiceModel.Channels.RemoteEndpointMessageProperty.Name];
                // Reuses an accessor already held in oConn, or else creates one. The finally block
                // clears it either way.
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The table name is followed by whatever DB_Com_Methods.WRLC() returns, before the
                // SET clause.
                SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Background_Actions_Checker").Append(DB_Com_Methods.WRLC());

                // Equals is case-sensitive, and a null flagName throws here. "Verify", "Reject"
                // and "Delete" each supply the SET clause.
                if (flagName.Equals("Verify"))
                {
                    SQL.AppendLine(" SET QBA_VerifiedYN='Y' ");
                    SQL.AppendLine("     ,QBA_Verified_At=getdate() ");
                    SQL.AppendLine("     ,QBA_Verified_By= @Login");
                }

                if (flagName.Equals("Reject"))
                {
                    SQL.AppendLine(" SET QBA_RejectedYN='Y'");
                    SQL.AppendLine("     ,QBA_Rejected_At=getdate() ");
                    SQL.AppendLine("     ,QBA_Rejected_By= @Login");
                }
                // A confirmed delete also sets QBA_VerifiedYN to 'Y', so the row leaves the
                // pending list in the same way a verified one does.
                if (flagName.Equals("Delete"))
                {
                    SQL.AppendLine(" SET QBA_DeletedYN='Y'");
                    SQL.AppendLine("     ,QBA_Deleted_At=getdate() ");
                    SQL.AppendLine("     ,QBA_Deleted_By= @Login");
                    SQL.AppendLine(" , QBA_VerifiedYN='Y' ");
                }
                // checkerId is an int, so concatenation cannot inject text. For example, 42 yields
                // "WHERE  QBA_Checker_ID  = 42".
                SQL.AppendLine(" WHERE  QBA_Checker_ID  = " + checkerId.ToString());
                // A null login is stored as an empty string rather than as a database NULL.
                para[0] = new SqlParameter("@Login", Login ?? string.Empty);

                if (this.oConn.ExecuteSQL(SQL.ToString(), para))
                    return true;
                return false;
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
        /// Reads the queue, button, priority and constraint columns of one checker row. It returns
        /// null, not an empty table, when no row matches, so callers must null-check the result.
        /// </summary>
        internal DataTable Get_QueueBackgroundActionsChecker_Data(int checkerId, string Login)
        {
            DataTable dtData = null;
            RemoteEndpointMessageProperty endpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
            try
            {
                SQL = new StringBuilder();
                RemoteEndpointMessageProperty ep = (RemoteEndpointMessageProperty)System.ServiceModel.OperationContext.Current.IncomingMessageProperties[System.ServiceModel.Channels.RemoteEndpointMessageProperty.Name];
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL = new StringBuilder();
                SQL.AppendLine(" Select QBA_ID, QBA_QM_ID ");
                SQL.AppendLine(", QBA_WB_ID, QBA_Execution_Priority, QBA_Execution_constraint ");
                SQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Background_Actions_Checker").Append(DB_Com_Methods.WRLC());
                // Same integer concatenation as the update above; a checkerId of 7 gives "WHERE
                // QBA_Checker_ID  = 7".
                SQL.AppendLine(" WHERE  QBA_Checker_ID  = " + checkerId.ToString());
                dtData = this.oConn.GetDataTable(SQL.ToString());
                // Turns an empty result into null.
                if (dtData.Rows.Count > 0)
                    return dtData;

                return null;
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
        /// Lists the live workflow-to-entity mappings with the workflow title and entity name,
        /// ordered by title and then by entity name.
        /// </summary>
        internal DataTable getWEMdetails()
        {

            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQl = new StringBuilder();
                strSQl.Append("SELECT WEM_ID, WEM_WTM_ID,WTM_Title, WEM_Entity_ID, EM.entity_name, WEM_Display_Priority");
                strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Entity_Mapping WITH (NOLOCK) ");
                strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master EM WITH (NOLOCK) ON entity_id = WEM_Entity_ID ");
                strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WITH (NOLOCK) ON WTM_ID = WEM_WTM_ID ");
                strSQl.Append(" ORDER BY WTM_Title, EM.entity_name ");

                return oConn.GetDataTable(strSQl.ToString());

            }
            catch (Exception ex)
            {
                // Any failure reaches the WCF client as a FaultException that carries only the
                // innermost exception's message.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }

        /// <summary>
        /// This code helps to get Workflow_Entity_Mapping_Checker details for 'MAKER' and 'CHECKER' mode
        /// </summary>
        /// <param name="Mode">Mode - Browse and unverified for MAKER</param>
        internal DataTable getWEMDetails_Checker(string Mode)
        {

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQl = new StringBuilder();

                // ToUpper makes the mode check case-insensitive. A null Mode throws inside the try
                // and comes back as a FaultException.
                if (Mode.ToUpper() == "MAKER")
                {
                    // The MAKER query is the same as the one in getWEMdetails and reads only the
                    // live mapping table.
                    strSQl.Append("SELECT WEM_ID, WEM_WTM_ID,WTM_Title, WEM_Entity_ID, EM.entity_name, WEM_Display_Priority");
                    strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Entity_Mapping WITH (NOLOCK) ");
                    strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master EM WITH (NOLOCK) ON entity_id = WEM_Entity_ID ");
                    strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WITH (NOLOCK) ON WTM_ID = WEM_WTM_ID ");
                    strSQl.Append(" ORDER BY WTM_Title, EM.entity_name ");

                }
                else if (Mode.ToUpper() == "CHECKER" || Mode.ToUpper() == "VIEWER")
                {
                    // CHECKER and VIEWER read the pending-change table C and compare each row
                    // against its live counterpart O.
                    strSQl.Append("SELECT C.WEM_Checker_ID,C.WEM_ID,C.WEM_Entity_ID, ");

                    // For an 'Update' action whose entity changes from Sales to Finance, this
                    // column shows "Sales -> Finance". If the names are equal after trimming, only
                    // the old name is shown. Other actions show the new name only.
                    strSQl.Append("CASE WEM_Action ");
                    strSQl.Append("WHEN 'Update' ");

                    strSQl.Append("THEN CASE ");
                    strSQl.Append("WHEN LTRIM(RTRIM(OLD.entity_name)) = LTRIM(RTRIM( NEW.entity_name)) ");
                    strSQl.Append("THEN LTRIM(RTRIM(OLD.entity_name)) ");
                    strSQl.Append("ELSE LTRIM(RTRIM(OLD.entity_name)) + ' -> ' + LTRIM(RTRIM(NEW.entity_name)) ");
                    strSQl.Append("END ");
                    strSQl.Append("ELSE LTRIM(RTRIM(NEW.entity_name)) ");
                    strSQl.Append(" END entity_name ");
                    strSQl.Append(" ,C.WEM_WTM_ID ");

                    strSQl.Append(", CASE WEM_Action ");
                    strSQl.Append("WHEN 'Update' ");

                    strSQl.Append("THEN CASE ");
                    strSQl.Append(" WHEN LTRIM(RTRIM(oWM.WTM_Title)) = LTRIM(RTRIM(nWM.WTM_Title)) ");
                    strSQl.Append(" THEN LTRIM(RTRIM(oWM.WTM_Title)) ");
                    strSQl.Append(" ELSE LTRIM(RTRIM(oWM.WTM_Title)) + ' -> ' + LTRIM(RTRIM(nWM.WTM_Title)) ");
                    strSQl.Append("END ");
                    strSQl.Append("ELSE LTRIM(RTRIM(nWM.WTM_Title)) ");
                    strSQl.Append("END WTM_Title ");

                    strSQl.Append(", CASE WEM_Action ");
                    strSQl.Append(" WHEN 'Update' ");

                    strSQl.Append("THEN CASE ");
                    // Priorities are converted to NVARCHAR so they can be compared as text and
                    // joined with ' -> '. For example, 2 changing to 5 shows as "2 -> 5".
                    strSQl.Append("WHEN LTRIM(RTRIM(CONVERT(NVARCHAR(50), O.WEM_Display_Priority))) = LTRIM(RTRIM(CONVERT(NVARCHAR(50), C.WEM_Display_Priority))) ");
                    strSQl.Append("THEN LTRIM(RTRIM(CONVERT(NVARCHAR(50), O.WEM_Display_Priority))) ");
                    strSQl.Append("ELSE LTRIM(RTRIM(CONVERT(NVARCHAR(50), O.WEM_Display_Priority))) + ' -> ' + LTRIM(RTRIM(CONVERT(NVARCHAR(50), C.WEM_Display_Priority))) ");
                    strSQl.Append("END ");
                    strSQl.Append("ELSE LTRIM(RTRIM(CONVERT(NVARCHAR(50), C.WEM_Display_Priority))) ");
                    strSQl.Append("END WEM_Display_Priority ");

                    strSQl.Append(" ,C.WEM_VerifiedYN,C.WEM_Verified_At,C.WEM_Verified_By,C.WEM_RejectedYN,C.WEM_Rejected_At,C.WEM_Rejected_By ");
                    strSQl.Append(" ,C.WEM_DeletedYN,C.WEM_Deleted_At,C.WEM_Deleted_By,C.WEM_Requested_By,C.WEM_Action ");
                    strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Entity_Mapping_Checker C WITH (NOLOCK) ");
                    // LEFT JOINs keep checker rows that have no live mapping, such as new inserts,
                    // for which the O, OLD and oWM columns come back NULL.
                    strSQl.Append(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Entity_Mapping O WITH (NOLOCK) ON C.WEM_ID = O.WEM_ID ");
                    strSQl.Append(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master OLD WITH (NOLOCK) ON OLD.entity_id  = O.WEM_Entity_ID   ");
                    strSQl.Append(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master NEW WITH (NOLOCK) ON NEW.entity_id = C.WEM_Entity_ID ");
                    strSQl.Append(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master oWM WITH (NOLOCK) ON oWM.WTM_ID  = O.WEM_WTM_ID ");
                    strSQl.Append(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master nWM WITH (NOLOCK) ON nWM.WTM_ID  = C.WEM_WTM_ID ");
                    if (Mode.ToUpper() == "VIEWER")
                    {
                        // VIEWER shows requests that have already been decided, either verified or
                        // rejected.
                        strSQl.Append(" WHERE WEM_VerifiedYN='Y' OR WEM_RejectedYN='Y' ");
                    }
                    else
                    {
                        // CHECKER shows only undecided requests, meaning not yet verified and with
                        // no rejection recorded.
                        strSQl.Append(" WHERE WEM_VerifiedYN='N' AND WEM_RejectedYN IS NULL  ");
                    }
                }

                // The same accessor runs whichever query text the mode produced.
                return oConn.GetDataTable(strSQl.ToString());

            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }

        }
        #endregion
    }
}
