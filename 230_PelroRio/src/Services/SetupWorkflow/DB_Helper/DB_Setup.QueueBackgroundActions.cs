/*
 * Provides data access for workflow setup: queue-to-document event mappings, deal statuses, queue
 * background actions, their execution trail and their checker (pending-change) records. Most
 * methods get an accessor for the common database from PELRORIO_DB_FACTORY, build SQL in a
 * StringBuilder, run it, and return a DataTable or a bool. The instance fields oConn and strSQl
 * are shared by all methods. Most methods overwrite oConn on entry and null it in finally, but
 * insertActionExecutionTrail and CheckInsertUpdateDuplicateQueueBackgroundActionsRecord reuse
 * whatever accessor is already set. iudQBAdetails dispatches on dbMode and records each change
 * through the USP_AuditWorkflowTables procedure, using the caller's WCF endpoint address.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Channels;

using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts.Setup.Workflow;

namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
    internal partial class DB_Setup
    {
        #region QueueBackgroundActions
        /// <summary>
        /// Returns every mapping row for one workflow type, ordered by QDE_ID, with QM_Id exposed
        /// under the alias ID.
        /// </summary>
        internal DataTable DB_Fill_QObjEventMapDeails(int workflowId)
        {

            try
            {
                IDbDataParameter[] oSqlParam = new IDbDataParameter[1];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQl = new StringBuilder();
                // The integer id is sent as a string parameter, so the server converts it when
                // comparing it with Workflow_TYPE_ID.
                oSqlParam[0] = oConn.GetINParameter("@workflowId", workflowId.ToString(), DbType.String);
                strSQl.AppendLine(" SELECT QM_Id as ID,QDE_ID, ");
                strSQl.AppendLine("        Workflow_Object_type, ");
                strSQl.AppendLine("        DOc_Event_ID,Active_YN ");
                strSQl.AppendLine("        ,WorkFlow_Type_Code,Workflow_TYPE_ID,Active_YN,Document_Object_Type ");
                strSQl.AppendLine("        ,Created_At, ");
                strSQl.AppendLine("        Created_By,Transaction_Type ");
                strSQl.AppendLine("         ");
                strSQl.AppendLine("  FROM   Queue_Document_Event_Mapping With(NOLOCK) ");
                strSQl.AppendLine("  WHERE Workflow_TYPE_ID=@workflowId");
                strSQl.AppendLine("  ORDER  BY QDE_ID ");
                return (oConn.GetDataTable(strSQl.ToString(), oSqlParam));

            }
            catch (Exception ex)
            {
                // GetBaseException walks down to the innermost exception, so the client receives
                // only that message as a FaultException, not the original exception type or stack.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Clearing the shared fields means the next method creates its own accessor,
                // including the two methods that build one only when oConn is null.
                oConn = null;
                strSQl = null;
            }
        }

        /// <summary>
        /// Lists the distinct non-null Deal_Status values from DealsFX. The accessor is opened on
        /// the common database, but the table is reached by a three-part name built from DCDDBName.
        /// </summary>
        internal DataTable DB_Get_Deal_Status_From_Dealsfx()
        {

            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQl = new StringBuilder();
                // The "db..table" form leaves the schema blank, so the database's default schema
                // is used.
                strSQl.AppendLine("Select distinct(Deal_Status) from " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX  where Deal_Status is not null");
                return (oConn.GetDataTable(strSQl.ToString()));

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
        }

        /// <summary>
        /// Runs the table function configured for a button and returns its rows. The function is
        /// called with two arguments (token, entity) or with three (plus the button id), depending
        /// on how many parameters the function declares.
        /// </summary>
        internal DataTable getModeButtonExeDetails(string tokenId, string entityId, long buttonid)
        {
            DataTable mtable = null;
            int nparam = 2;
            StringBuilder sbQuery = new StringBuilder();
            string procedurename = string.Empty;
            IDbDataParameter[] functionParams = new IDbDataParameter[2];
            try
            {
                sbQuery = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The function name is read from the button's WB_execution_object_subtype column.
                // buttonid is a long and is appended as a numeric literal.
                procedurename = oConn.ExecuteStringScalar("SELECT WB_execution_object_subtype " +
                                                        " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Buttons WITH (NOLOCK) where WB_ID =" + buttonid, "");


                // Counts the rows for that name in INFORMATION_SCHEMA.PARAMETERS within the dbo
                // schema of the common database. This count decides the call shape below.
                sbQuery.Append("SELECT COUNT(*) ");
                sbQuery.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".INFORMATION_SCHEMA.PARAMETERS WITH (NOLOCK) ");
                sbQuery.Append("WHERE 1 = 1 ");
                sbQuery.Append("\tAND SPECIFIC_SCHEMA = 'dbo' ");
                sbQuery.Append("\tAND SPECIFIC_NAME = @procedureName");

                // Brackets are stripped because INFORMATION_SCHEMA holds bare names.
                // QuoteIdentifier then re-wraps the name for the FROM clause, so "[fnA]" is looked
                // up as "fnA" and called as "[fnA]", with any "]" inside doubled.
                string bareProcedureName = procedurename.ToString().Replace("[", "").Replace("]", "");
                string quotedProcedureName = new SqlCommandBuilder().QuoteIdentifier(bareProcedureName);

                // A fresh accessor replaces the one used for the name lookup; both point at the
                // common database.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] nameParams = new IDbDataParameter[1];
                nameParams[0] = oConn.GetINParameter("@procedureName", bareProcedureName, DbType.String);
                DataTable countTable = oConn.GetDataTable(sbQuery.ToString(), nameParams);
                // If the count query returns no table, no rows or NULL, nparam keeps its initial 2
                // and the two-argument form is used.
                if (countTable != null && countTable.Rows.Count > 0 && countTable.Rows[0][0] != DBNull.Value)
                {
                    nparam = int.Parse(countTable.Rows[0][0].ToString());
                }

                // Empties the builder so the same instance can hold the function call.
                sbQuery.Remove(0, sbQuery.Length);

                // Only a count of exactly 3 adds the button id. For example, with button 42 the
                // query becomes "SELECT * FROM <db>.dbo.[fnA](@tokenId,@entityId,42)". Any other
                // count, whether 0, 1, 2 or 4, takes the two-argument form.
                if (nparam == 3)
                {
                    sbQuery.Append(" SELECT * ");
                    sbQuery.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.").Append(quotedProcedureName);
                    sbQuery.Append("(@tokenId,@entityId,").Append(buttonid).Append(")");
                }
                else
                {
                    sbQuery.Append(" SELECT * ");
                    sbQuery.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.").Append(quotedProcedureName);
                    sbQuery.Append("(@tokenId,@entityId)");
                }

                // A null token becomes an empty string; entityId is passed through unchanged.
                functionParams[0] = oConn.GetINParameter("@tokenId", tokenId ?? string.Empty, DbType.String);
                functionParams[1] = oConn.GetINParameter("@entityId", entityId, DbType.String);
                mtable = oConn.GetDataTable(sbQuery.ToString(), functionParams);
            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sbQuery = null;
                oConn = null;
            }

            return mtable;

        }

        /// <summary>
        /// Returns the button ids attached to one queue, aliased ButtonId and sorted so that the
        /// lowest QBA_Execution_Priority value comes first.
        /// </summary>
        internal DataTable getQueueBackgroundActionButtonIds(string queueID)
        {
            DataTable mtable = null;
            StringBuilder sbQuery = new StringBuilder();
            string Exe_Object_name = string.Empty;
            IDbDataParameter[] queueParams = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                queueParams[0] = oConn.GetINParameter("@queueID", queueID, DbType.String);
                mtable = oConn.GetDataTable(" select QBA_WB_ID as [ButtonId] from " + PELRORIO_DBN.Instance().CommonDBName +
                                            "..Queue_Background_Actions WITH(NOLOCK) WHERE QBA_QM_ID=@queueID order by QBA_Execution_Priority ASC ",
                                            queueParams
                    );
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }

            return mtable;
        }


        /// <summary>
        /// Appends one row to the execution trail for a token, queue and button, recording when, by
        /// whom, and whether it succeeded.
        /// </summary>
        internal void insertActionExecutionTrail(string tokenid, string queueid, string buttonid, DateTime executedat, string executedBy, string successful_YN)
        {
            try
            {
                IDbDataParameter[] trailParams = new IDbDataParameter[6];
                SQL = new StringBuilder();
                SQL.Append("  INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Background_Actions_Execution_trail ");
                SQL.Append("     ( AET_TI_ID ");
                SQL.Append("     ,AET_QM_ID");
                SQL.Append("     ,AET_WB_ID");
                SQL.Append("     ,AET_Executed_At");
                SQL.Append("     ,AET_Executed_By");
                SQL.Append("     ,AET_successful_YN");
                SQL.Append("        )");
                SQL.Append("  VALUES( ");
                // The values are bound as parameters in the same order as the six listed columns.
                SQL.Append("@tokenid,@queueid,@buttonid,@executedat,@executedBy,@successful_YN");
                SQL.Append(")");
                trailParams[0] = new SqlParameter("@tokenid", tokenid);
                trailParams[1] = new SqlParameter("@queueid", queueid);
                trailParams[2] = new SqlParameter("@buttonid", buttonid);
                // The DateTime is turned into text with the current culture's default format, and
                // SQL Server converts that text when it stores AET_Executed_At.
                trailParams[3] = new SqlParameter("@executedat", executedat.ToString());
                // Null user and success-flag values are stored as empty strings rather than NULL.
                trailParams[4] = new SqlParameter("@executedBy", executedBy ?? string.Empty);
                trailParams[5] = new SqlParameter("@successful_YN", successful_YN ?? string.Empty);
                // An accessor left set by a previous call is reused. This method never clears
                // oConn, so a later null-checking method will reuse this accessor too.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                oConn.ExecuteSQL(SQL.ToString(), trailParams);

            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Lists background actions for one workflow type, joining queue, button and workflow-type
        /// tables. Inner joins drop any action whose queue, button or type row is missing. Results
        /// are sorted by queue name, then button caption.
        /// </summary>
        internal DataTable getQBAdetails(string workflowtypeid)
        {
            try
            {
                IDbDataParameter[] workflowParams = new IDbDataParameter[1];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQl = new StringBuilder();

                strSQl.Append(" SELECT QBA_ID, QBA_QM_ID, QBA_WB_ID, QBA_Execution_Priority, QBA_Execution_constraint ");
                strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_Background_Actions WITH (NOLOCK) ");
                strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster QM WITH (NOLOCK) ON QM_ID = QBA_QM_ID ");
                strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons WB WITH (NOLOCK) ON WB_ID = QBA_WB_ID ");
                strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WITH (NOLOCK) ON QM_Workflow_Type_ID = WTM_ID ");
                // The WHERE clause ends with a space, so the ORDER BY appended after it on the
                // same line still forms valid SQL.
                strSQl.Append(" WHERE WTM_ID = @workflowtypeid "); strSQl.Append("Order BY QM_Name ASC, WB_Caption ASC ");
                workflowParams[0] = oConn.GetINParameter("@workflowtypeid", workflowtypeid, DbType.String);

                return (oConn.GetDataTable(strSQl.ToString(), workflowParams));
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

        }

        /// <summary>
        /// Inserts, updates or deletes background actions and writes an audit record for each
        /// change. Every branch returns from inside the first loop pass, so only the first list
        /// element is processed. An empty list skips the loops and returns true.
        /// </summary>
        internal bool iudQBAdetails(List<QueueBackgroundActions> qbadetails, string dbMode, string user)
        {
            bool retVal = false;
            IDbDataParameter[] insertParameter;
            IDbDataParameter[] auditParams;
            StringBuilder selectsqlquery;
            RemoteEndpointMessageProperty endpoint = null;
            // Reads the caller's address from the current WCF operation. Outside a WCF call
            // OperationContext.Current is null, so this line throws before the try block is
            // entered.
            endpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
            try
            {
                // The mode comparison ignores case. Any value other than INSERT or UPDATE, null
                // included, falls through to the delete branch.
                if (String.Compare("INSERT", dbMode, true) == 0)
                {

                    insertParameter = new IDbDataParameter[5];
                    auditParams = new IDbDataParameter[8];
                    strSQl = new StringBuilder();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    strSQl.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_Background_Actions (QBA_QM_ID,QBA_WB_ID,QBA_Execution_constraint,QBA_Execution_Priority,QBA_Created_at,QBA_Created_by) ");
                    // The creation time comes from the server's GETDATE(), not from the caller.
                    strSQl.Append(" VALUES (@queueid,@buttonid,@constraint,@priority,GETDATE(),@createdBy)");
                    foreach (QueueBackgroundActions qba in qbadetails)
                    {
                        insertParameter[0] = new SqlParameter("@queueid", qba.QBA_QM_ID);
                        insertParameter[1] = new SqlParameter("@buttonid", qba.QBA_WB_ID);
                        insertParameter[2] = new SqlParameter("@constraint", qba.QBA_Execution_constraint);
                        insertParameter[3] = new SqlParameter("@priority", qba.QBA_Execution_Priority);
                        insertParameter[4] = new SqlParameter("@createdBy", user);
                        // The audit step runs only when ExecuteSQL reports success; otherwise the
                        // transaction is rolled back and false is returned.
                        if (oConn.ExecuteSQL(strSQl.ToString(), insertParameter))
                        {
                            // The same builder is reused for the lookup, because the INSERT text
                            // is no longer needed once that statement has run.
                            strSQl.Remove(0, strSQl.Length);
                            // Reads back a QBA_ID for the queue and button just inserted. The
                            // audit procedure is keyed by that id.
                            strSQl.Append("SELECT TOP 1 QBA_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_Background_Actions WITH (NOLOCK) ");
                            strSQl.Append("WHERE QBA_QM_ID = @queueid and QBA_WB_ID= @buttonid");
                            strSQl.Append(" ORDER BY QBA_QM_ID DESC ");
                            IDbDataParameter[] lookupParams = new IDbDataParameter[2];
                            lookupParams[0] = new SqlParameter("@queueid", qba.QBA_QM_ID);
                            lookupParams[1] = new SqlParameter("@buttonid", qba.QBA_WB_ID);
                            DataTable insertedRow = oConn.GetDataTable(strSQl.ToString(), lookupParams);
                            auditParams[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                            auditParams[1] = new SqlParameter("@tableName", "Queue_Background_Actions");
                            auditParams[2] = new SqlParameter("@tableUniColumnName", "QBA_ID");
                            // If the lookup returns no rows, Rows[0] throws; the catch block
                            // rethrows it, and the commit is never reached.
                            auditParams[3] = new SqlParameter("@tableUniColumnValueChanged", insertedRow.Rows[0][0].ToString());
                            auditParams[4] = new SqlParameter("@IUD_Type", "I");
                            auditParams[5] = new SqlParameter("@old_new_flag", "N");
                            auditParams[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(user));
                            // The client's remote IP address, as reported by WCF, is stored with
                            // the audit record.
                            auditParams[7] = new SqlParameter("@audit_ip", endpoint.Address);
                            oConn.ExecuteStoredProc("USP_AuditWorkflowTables", auditParams);
                            // The commit follows the audit call, so the insert and its audit entry
                            // are committed together.
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                            retVal = true;
                            return (true);
                        }
                        else
                        {
                            oConn.RollBackTransaction(true);
                            return (false);
                        }
                    }
                }

                else if (String.Compare("UPDATE", dbMode, true) == 0)
                {
                    // In update mode the row is addressed by QBA_ID; queue, button, constraint and
                    // priority are all overwritten.
                    insertParameter = new IDbDataParameter[6];
                    auditParams = new IDbDataParameter[8];
                    strSQl = new StringBuilder();
                    selectsqlquery = new StringBuilder();
                    selectsqlquery.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_Background_Actions SET QBA_QM_ID = @queueid ,QBA_WB_ID = @buttonid ,QBA_Execution_constraint = @constraint ,QBA_Execution_Priority = @priority WHERE QBA_ID = @qbaid");
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    foreach (QueueBackgroundActions qba in qbadetails)
                    {
                        // A QBA_ID of zero or less rolls back and returns false without touching
                        // the table.
                        if (qba.QBA_ID > 0)
                        {
                            strSQl.Remove(0, strSQl.Length);
                            strSQl.Append("SELECT TOP 1 QBA_ID  FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_Background_Actions WITH (NOLOCK) ");
                            // The numeric id is embedded as a quoted literal, so an id of 15
                            // becomes '15' and the server converts it for the comparison.
                            strSQl.Append(" WHERE QBA_ID = '").Append(qba.QBA_ID).Append("' ORDER BY QBA_ID DESC ");
                            auditParams[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                            auditParams[1] = new SqlParameter("@tableName", "Queue_Background_Actions");
                            auditParams[2] = new SqlParameter("@tableUniColumnName", "QBA_ID");
                            // The audited key is read from the table, not taken from the request,
                            // so it reflects the row as currently stored.
                            auditParams[3] = new SqlParameter("@tableUniColumnValueChanged", oConn.ExecuteScalar(strSQl.ToString(), "").ToString());
                            auditParams[4] = new SqlParameter("@IUD_Type", "U");
                            auditParams[5] = new SqlParameter("@old_new_flag", "N");
                            auditParams[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(user));
                            auditParams[7] = new SqlParameter("@audit_ip", endpoint.Address);
                            // The audit record is written before the UPDATE statement runs, and
                            // both are committed together below.
                            oConn.ExecuteStoredProc("USP_AuditWorkflowTables", auditParams);

                            insertParameter[0] = new SqlParameter("@queueid", qba.QBA_QM_ID);
                            insertParameter[1] = new SqlParameter("@buttonid", qba.QBA_WB_ID);
                            insertParameter[2] = new SqlParameter("@constraint", qba.QBA_Execution_constraint);
                            insertParameter[3] = new SqlParameter("@priority", qba.QBA_Execution_Priority);
                            insertParameter[4] = new SqlParameter("@qbaid", qba.QBA_ID);
                            insertParameter[5] = new SqlParameter("@createdBy", user);
                            oConn.ExecuteSQL(selectsqlquery.ToString(), insertParameter);
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                            return (true);
                        }
                        else
                        {
                            oConn.RollBackTransaction(true);
                            return (false);
                        }
                    }
                }

                else
                {
                    // In delete mode only QBA_ID is needed for the statement itself, so a single
                    // parameter is enough.
                    insertParameter = new IDbDataParameter[1];
                    auditParams = new IDbDataParameter[8];
                    strSQl = new StringBuilder();
                    selectsqlquery = new StringBuilder();
                    selectsqlquery.Append(" DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_Background_Actions WHERE QBA_ID = @qbaid");
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    foreach (QueueBackgroundActions qba in qbadetails)
                    {
                        if (qba.QBA_ID > 0)
                        {
                            strSQl.Remove(0, strSQl.Length);
                            strSQl.Append("SELECT TOP 1 QBA_ID  FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_Background_Actions WITH (NOLOCK) ");
                            strSQl.Append(" WHERE QBA_ID = '").Append(qba.QBA_ID).Append("' ORDER BY QBA_ID DESC ");
                            auditParams[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                            auditParams[1] = new SqlParameter("@tableName", "Queue_Background_Actions");
                            auditParams[2] = new SqlParameter("@tableUniColumnName", "QBA_ID");
                            auditParams[3] = new SqlParameter("@tableUniColumnValueChanged", oConn.ExecuteScalar(strSQl.ToString(), "").ToString());
                            // Delete audits use type "D" and the same "N" flag as the other
                            // branches.
                            auditParams[4] = new SqlParameter("@IUD_Type", "D");
                            auditParams[5] = new SqlParameter("@old_new_flag", "N");
                            auditParams[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(user));
                            auditParams[7] = new SqlParameter("@audit_ip", endpoint.Address);
                            // As in the update branch, the audit is written before the row is
                            // removed. This branch makes no explicit commit or rollback call.
                            oConn.ExecuteStoredProc("USP_AuditWorkflowTables", auditParams);
                            insertParameter[0] = new SqlParameter("@qbaid", qba.QBA_ID);
                            oConn.ExecuteSQL(selectsqlquery.ToString(), insertParameter);
                            return true;
                        }
                        else
                        {
                            // An item without a positive QBA_ID returns false without any database
                            // call.
                            return false;
                        }
                    }
                }
                // This point is reached only when the list was empty, because every loop pass
                // returns first.
                retVal = true;
            }
            catch (Exception ex)
            {
                retVal = false;
                throw ex;
            }
            finally
            {
                // The finally block runs even after the early returns inside the loops, so the
                // shared fields are always cleared on exit.
                oConn = null;
                strSQl = null;
            }

            return (retVal);
        }

        /// <summary>
        /// Reports whether a Queue_Background_Actions row exists with the given QBA_ID; any row
        /// count above zero gives true. The local strSQl hides the shared field, so that field is
        /// left untouched. oConn is reused if already set and is not cleared afterwards.
        /// </summary>
        internal bool CheckInsertUpdateDuplicateQueueBackgroundActionsRecord(QueueBackgroundActions qba)
        {
            StringBuilder strSQl;
            DataTable dtduplicate;

            try
            {
                dtduplicate = new DataTable();
                strSQl = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQl.Append("SELECT * FROM ");
                strSQl.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_Background_Actions").Append(DB_Com_Methods.WNLC());
                // The id is compared as a quoted literal, so an id of 0 searches for '0'.
                strSQl.Append("WHERE QBA_ID='" + qba.QBA_ID + "'");
                dtduplicate = oConn.GetDataTable(strSQl.ToString());
                if (dtduplicate.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQl = null;
            }
        }
        #endregion

        /// <summary>
        /// Lists pending or completed maker-checker records for a workflow type. Checker rows are
        /// LEFT JOINed to the live table, so rows with no live counterpart still appear, with the O
        /// columns null.
        /// </summary>
        internal DataTable getQBAdetails_Checker(string workflowtypeid, string mode)
        {
            try
            {
                IDbDataParameter[] workflowParams = new IDbDataParameter[1];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQl = new StringBuilder();

                strSQl.Append(" SELECT ");
                strSQl.Append(" QBAC.QBA_ID , QBAC.QBA_Action");
                // For 'Update' actions, each of these columns shows "old -> new" when the live and
                // checker values differ, or just the old value when they match. For example, live
                // priority 2 and checker priority 5 give "2 -> 5". Other actions show the checker
                // value. Values are cast to nvarchar(10) so they can be joined with the arrow
                // text.
                strSQl.Append(" ,CASE QBAC.QBA_Action WHEN 'Update' THEN CASE WHEN Convert(nvarchar(10),O.QBA_QM_ID) = Convert(nvarchar(10),QBAC.QBA_QM_ID) THEN Convert(nvarchar(10),O.QBA_QM_ID) ELSE Convert(nvarchar(10),O.QBA_QM_ID) + ' -> ' + Convert(nvarchar(10),QBAC.QBA_QM_ID) END ELSE Convert(nvarchar(10),QBAC.QBA_QM_ID)  END QBA_QM_ID ");
                strSQl.Append(" ,CASE QBAC.QBA_Action WHEN 'Update' THEN CASE WHEN Convert(nvarchar(10),O.QBA_Wb_ID) = Convert(nvarchar(10),QBAC.QBA_Wb_ID) THEN Convert(nvarchar(10),O.QBA_Wb_ID) ELSE Convert(nvarchar(10),O.QBA_Wb_ID) + ' -> ' + Convert(nvarchar(10),QBAC.QBA_Wb_ID) END ELSE Convert(nvarchar(10),QBAC.QBA_Wb_ID)  END QBA_Wb_ID ");
                strSQl.Append(" ,CASE QBAC.QBA_Action WHEN 'Update' THEN CASE WHEN Convert(nvarchar(10),O.QBA_Execution_Priority) = Convert(nvarchar(10),QBAC.QBA_Execution_Priority) THEN Convert(nvarchar(10),O.QBA_Execution_Priority) ELSE Convert(nvarchar(10),O.QBA_Execution_Priority) + ' -> ' + Convert(nvarchar(10),QBAC.QBA_Execution_Priority) END ELSE Convert(nvarchar(10),QBAC.QBA_Execution_Priority)  END QBA_Execution_Priority ");
                // For the constraint, an empty or null live value shows only the checker value.
                // The comparison trims spaces, so " a " and "a" count as unchanged.
                strSQl.Append(" ,CASE QBAC.QBA_Action WHEN 'Update' THEN CASE when O.QBA_Execution_constraint is null or O.QBA_Execution_constraint = '' Then QBAC.QBA_Execution_constraint Else CASE WHEN  LTRIM(RTRIM(O.QBA_Execution_constraint)) =  LTRIM(RTRIM(QBAC.QBA_Execution_constraint)) THEN O.QBA_Execution_constraint ELSE O.QBA_Execution_constraint + ' -> ' + QBAC.QBA_Execution_constraint END End ELSE QBAC.QBA_Execution_constraint  END QBA_Execution_constraint ");
                strSQl.Append(" ,QBAC.QBA_Created_at ");
                strSQl.Append(" ,QBAC.QBA_Created_by ");
                strSQl.AppendLine(" ,QBAC.QBA_VerifiedYN ");
                strSQl.AppendLine(" ,QBAC.QBA_RejectedYN ");
                strSQl.AppendLine(" ,QBAC.QBA_DeletedYN ");
                strSQl.AppendLine(" ,QBAC.QBA_Verified_At ");
                strSQl.AppendLine(" ,QBAC.QBA_Verified_By ");

                strSQl.AppendLine(" ,QBAC.QBA_Rejected_At ");
                strSQl.AppendLine(" ,QBAC.QBA_Rejected_By ");
                strSQl.AppendLine(" ,QBAC.QBA_Deleted_At ");
                strSQl.AppendLine(" ,QBAC.QBA_Deleted_By ");
                strSQl.AppendLine(" ,QBAC.QBA_Requested_By ");
                strSQl.AppendLine(" ,QBAC.QBA_Checker_ID ");
                strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_Background_Actions_Checker QBAC WITH (NOLOCK) ");
                strSQl.Append(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_Background_Actions O WITH (NOLOCK) ON QBAC.QBA_ID = O.QBA_ID  ");
                strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster QM WITH (NOLOCK) ON QM_ID = QBAC.QBA_QM_ID ");
                strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons WB WITH (NOLOCK) ON WB_ID = QBAC.QBA_WB_ID ");
                strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WITH (NOLOCK) ON QM_Workflow_Type_ID = WTM_ID ");
                strSQl.Append(" WHERE WTM_ID = @workflowtypeid ");
                // "Checker" keeps unverified rows that are not rejected (a null reject flag counts
                // as not rejected). "Viewer" keeps rows that are verified, rejected or deleted.
                // Any other mode, including a differently cased one, adds no filter.
                if (mode == "Checker")
                {
                    strSQl.AppendLine(" AND (QBAC.QBA_VerifiedYN = 'N' and (QBAC.QBA_RejectedYN = 'N' or QBAC.QBA_RejectedYN IS NULL ))  ");
                }
                else if (mode == "Viewer")
                {
                    strSQl.AppendLine(" AND (QBAC.QBA_VerifiedYN = 'Y' Or QBAC.QBA_RejectedYN = 'Y' Or QBAC.QBA_DeletedYN = 'Y' ) ");
                }
                // The preceding AppendLine ends that line with a newline, so the ORDER BY starts
                // on a new line of the SQL text.
                strSQl.Append("Order BY QM.QM_Name ASC, WB.WB_Caption ASC ");
                workflowParams[0] = oConn.GetINParameter("@workflowtypeid", workflowtypeid, DbType.String);

                return (oConn.GetDataTable(strSQl.ToString(), workflowParams));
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

        }
    }
}
