/*
 * Builds and runs the SQL that exports and imports a workflow's queue setup in the common
 * database: it reads right-click actions, queue IDs, allowed transitions and existence checks, and
 * writes user groups, buttons, right-click actions and allowed-queue rows for an imported queue.
 * Each query method starts a new builder in the shared SQL field, takes an accessor from
 * PELRORIO_DB_FACTORY when oConn is null, runs the text, and clears both fields in finally, so the
 * next call gets a fresh accessor. Caller values reach the text only through SqlLiteral and
 * SqlInList. Read methods rethrow errors, while write methods turn any exception into false after
 * a rollback.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Security.Principal;
using Microsoft.Win32;
using System.ServiceModel.Web;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using System.ServiceModel;
using System.ServiceModel.Channels;


namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
    partial class DB_Setup
    {
        /// <summary>
        /// Returns every right-click action linked to the given queues, with the queue name and its
        /// workflow type code, ordered by queue ID so an exporter can group rows per queue. QueueID
        /// may hold several comma-separated IDs; an empty match yields null rather than an empty
        /// table.
        /// </summary>
        internal DataTable GET_RightClicklabelDetailsForExport(string QueueID)
        {
            try
            {
                SQL = new StringBuilder();

                // The accessor is created only when none is held; since finally sets oConn back to
                // null, in practice every call creates one.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                
                SQL.AppendLine(" SELECT RCA_ID,   ");
                SQL.AppendLine("        RCA_Label,     ");
                SQL.AppendLine("        QA_ID,     ");
                SQL.AppendLine("        QA_RCA_ID,     ");
                SQL.AppendLine("        QA_Display_Sequence,     ");
                SQL.AppendLine("        QA_QM_ID  ");
                SQL.AppendLine("       ,QM.QM_Name  as QueueName ");
                SQL.AppendLine("       ,WTM.WTM_Code as WorkflowTypeTitle  ");
                // CommonDBName..Table is the T-SQL three-part name with the default schema, so the
                // query always targets the common database whatever the accessor's default. The
                // four tables are joined by the conditions in the WHERE clause below, and the
                // WNLC() text follows each table reference.
                SQL.AppendLine(" FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..Right_Click_Actions RCA  ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("      , " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Actions QA   ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("      , " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster QM  ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("      , " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master WTM  ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE RCA.RCA_ID = QA.QA_RCA_ID  ");
                // SqlInList turns a value such as 12, '34' into '12','34', so one ID or a list
                // both fit the IN clause.
                SQL.AppendLine("       AND QA.QA_QM_ID IN (" + SqlInList(QueueID) + ")    ");
                SQL.AppendLine("       AND QA_QM_ID = QM_ID   ");
                SQL.AppendLine("       AND WTM.WTM_ID = QM.QM_Workflow_Type_ID    ");
                SQL.AppendLine("       Order by QA_QM_ID    ");

                DataTable DT = oConn.GetDataTable(SQL.ToString());

                // Callers must test for null, not for zero rows.
                if (DT.Rows.Count > 0)
                    return DT;
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // Clearing both shared fields means no query text or connection carries over into
                // the next method called on this instance.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Reports whether the USERS table has any row whose U_Id equals the given value, by
        /// comparing COUNT(*) with zero.
        /// </summary>
        internal bool Chk_UserGroupExist(string StrUserNM)
        {
            try
            {
                SQL = new StringBuilder();
                
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                
                SQL.AppendLine(" SELECT COUNT(*) FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..USERS  ").Append(DB_Com_Methods.WNLC()).Append(" WHERE U_Id='" + SqlLiteral(StrUserNM) + "' ");

                if (oConn.ExecuteIntegerScalar(SQL.ToString()) > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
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
        /// Looks up a right-click action by exact label and returns RCA_Label and RCA_ID. Unlike
        /// the other readers this returns the table even when it is empty, so callers check
        /// Rows.Count; the RCA_ID found can be passed to DB_Import_RCLDetails to reuse the action
        /// instead of inserting it.
        /// </summary>
        internal DataTable Chk_RCA_LabelExist(string StrRCALabel)
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine(" Select RCA_Label ,RCA_ID from  " + PELRORIO_DBN.Instance().CommonDBName + "..Right_Click_Actions  ").Append(DB_Com_Methods.WNLC()).Append(" where RCA_Label='" + SqlLiteral(StrRCALabel) + "' ");


                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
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
        /// Resolves a queue name to its QM_ID within one scheme alias, product and workflow type,
        /// returning null when no queue matches. If several rows match, the first one the server
        /// returns is used.
        /// </summary>
        internal string GET_NextStepQID(string StrUserNM , string QName, string I_SchemeNM, string I_ProductNM, string I_WorkFlowTypeNM)
        {
            DataTable DT = null;

            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine(" SELECT QM_ID, QM_Code, Scheme_Alias_Code, Qm_Product_Id, QM_Workflow_Type_ID ");
                SQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Scheme_Alias_Code='" + SqlLiteral(I_SchemeNM) + "' ");
                SQL.AppendLine("   And QM_Product_Id='" + SqlLiteral(I_ProductNM) + "' ");
                SQL.AppendLine("   And QM_Workflow_Type_ID='" + SqlLiteral(I_WorkFlowTypeNM) +"'");
                SQL.AppendLine("   And QM_NAME='" + SqlLiteral(QName) + "'");

                DT = oConn.GetDataTable(SQL.ToString());
                      
                if (DT.Rows.Count > 0)
                    return DT.Rows[0]["QM_ID"].ToString();
                else
                    return null;
            }
            catch (Exception ex)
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
        /// Inserts a Queue_User_Group row linking a queue to a group, then writes an insert audit
        /// entry and commits. Returns false, after a rollback, when the insert reports failure or
        /// anything throws.
        /// </summary>
        internal bool DB_Import_QUserGroup(string I_NewQ_ID, string StrUserGrp,string Login)
        {
            StringBuilder SB = new StringBuilder();
            IDataParameter[] AuditSqlParameters = new IDataParameter[8];
            RemoteEndpointMessageProperty endpoint = null;
            try
            {
                SQL = new StringBuilder();
                SB = new StringBuilder();
                AuditSqlParameters = new IDataParameter[8];
                // Needs a current WCF operation context; the client address from it is stored as
                // the audit IP.
                endpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine(" ");
                SQL.AppendLine("  INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_User_Group  ").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine("     (QUG_Queue_ID, ");
                SQL.AppendLine("      QUG_Group_ID,");
                SQL.AppendLine("      QUG_Created_At,");
                SQL.AppendLine("      QUG_Created_By) ");
                SQL.AppendLine("  VALUES(");
                SQL.AppendLine("      '" + SqlLiteral(I_NewQ_ID) + "'");
                SQL.AppendLine("      ,'" + SqlLiteral(StrUserGrp) + "'");
                SQL.AppendLine("      ,GETDATE()");
                // The login passes through Core_String.gFixSQLString rather than SqlLiteral, and
                // the same processed value is recorded as the audit actor.
                SQL.AppendLine("      ,'" + Core_String.gFixSQLString(Login) + "') ");

                // The audit runs only after the insert succeeds, because it needs the QUG_ID of
                // the row just created.
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    // Finds a QUG_ID for this queue and group pair; the text is built in SB so the
                    // SQL field still holds the insert.
                    SB.Append("SELECT TOP 1 QUG_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName);
                    SB.Append("..Queue_User_Group WITH (NOLOCK) WHERE QUG_Queue_ID = '");
                    SB.Append(SqlLiteral(I_NewQ_ID));
                    SB.Append("' and QUG_Group_ID= '");
                    SB.Append(SqlLiteral(StrUserGrp));
                    SB.Append("' ORDER BY QUG_Queue_ID DESC ");

                    AuditSqlParameters[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                    AuditSqlParameters[1] = new SqlParameter("@tableName", "Queue_User_Group");
                    AuditSqlParameters[2] = new SqlParameter("@tableUniColumnName", "QUG_ID");
                    // The scalar result is converted with ToString and recorded as the changed key
                    // value for the audit procedure.
                    AuditSqlParameters[3] = new SqlParameter("@tableUniColumnValueChanged", (oConn.ExecuteScalar(SB.ToString(), "")).ToString());
                    AuditSqlParameters[4] = new SqlParameter("@IUD_Type", "I");
                    AuditSqlParameters[5] = new SqlParameter("@old_new_flag", "N");
                    AuditSqlParameters[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                    AuditSqlParameters[7] = new SqlParameter("@audit_ip", endpoint.Address);

                    oConn.ExecuteStoredProc("USP_AuditWorkflowTables", AuditSqlParameters);
                    // The audit call comes before the commit, so the new row and its audit entry
                    // are committed together.
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                return false;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    
        /// <summary>
        /// Writes one button for a queue. With I_MODE other than UPDATE in any letter case,
        /// including the default empty string, it inserts the title and stored procedure without a
        /// next step; with UPDATE it fills QB_Next_Step on the matching button. This lets buttons
        /// be imported first and linked to their next-step queue once that queue's ID is known, for
        /// example from GET_NextStepQID.
        /// </summary>
        internal bool DB_Import_ButtonsDetails(string Button_Title, string Button_Execute_SP, string I_NewQ_ID, string I_NextStepQID = "" , string I_MODE= "")
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // A null I_MODE throws on ToUpper inside the try, so the call ends as false after
                // a rollback.
                if (I_MODE.ToUpper() != "UPDATE")
                {
                    SQL.AppendLine("  INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Button_Details  ").Append(DB_Com_Methods.WRLC()).Append("( ");
                    SQL.AppendLine("      QB_QM_ID ");
                    SQL.AppendLine("     ,QB_Button_Title");
                    SQL.AppendLine("     ,QB_Execute_SP");
                    SQL.AppendLine("        )");
                    SQL.AppendLine("  VALUES( ");
                    SQL.AppendLine("      '" + SqlLiteral(I_NewQ_ID) + "'");
                    SQL.AppendLine("     ,'" + SqlLiteral(Button_Title) + "'");
                    SQL.AppendLine("     ,'" + SqlLiteral(Button_Execute_SP) + "'");
                    SQL.AppendLine("   )");
                }
                else
                {
                    // The button is matched on queue, title and stored procedure together, so a
                    // pair of buttons sharing all three would both receive the same next step.
                    SQL.AppendLine("  UPDATE  " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Button_Details  ").Append(DB_Com_Methods.WRLC());
                    SQL.AppendLine("  Set QB_Next_Step= '" + SqlLiteral(I_NextStepQID) + "' ");
                    SQL.AppendLine("  WHERE QB_QM_ID ='" + SqlLiteral(I_NewQ_ID) + "' ");
                    SQL.AppendLine("    AND QB_Button_Title='" + SqlLiteral(Button_Title) + "' ");
                    SQL.AppendLine("    AND QB_Execute_SP='" + SqlLiteral(Button_Execute_SP) + "' ");
                }
               

                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                return false;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
      
        /// <summary>
        /// Attaches a right-click action to a queue in one batch. When IntRCA_Id is 0 the batch
        /// first inserts a Right_Click_Actions row for the label, then inserts the Queue_actions
        /// row; otherwise it reuses the given RCA_ID.
        /// </summary>
        internal bool DB_Import_RCLDetails(string RCA_Label, string App_Name, string QA_Display_Sequence, string I_NewQ_ID, int IntRCA_Id, string Login)
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                
                // Both statements go into the same SQL text, so they run in one ExecuteSQL call
                // and one commit or rollback.
                if (IntRCA_Id == 0) //Insert Right_Click_Actions
                {
                    SQL.AppendLine("   INSERT INTO  " + PELRORIO_DBN.Instance().CommonDBName + "..Right_Click_Actions  ").Append(DB_Com_Methods.WRLC());
                    SQL.AppendLine("              (RCA_Label, ");
                    SQL.AppendLine("               RCA_Created_At, ");
                    SQL.AppendLine("               RCA_Created_By) ");
                    SQL.AppendLine("       VALUES ('" + SqlLiteral(RCA_Label) + "', ");
                    SQL.AppendLine("                Getdate(), ");
                    SQL.AppendLine("               '" + Core_String.gFixSQLString(Login) + "' ) ");
                }
                SQL.AppendLine("  INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_actions  ").Append(DB_Com_Methods.WRLC()).Append(" ( ");
                SQL.AppendLine("      QA_QM_ID ");
                SQL.AppendLine("     ,QA_Right_click_label");
                SQL.AppendLine("     ,QA_App_NAme");
                SQL.AppendLine("      ,QA_RCA_ID, QA_Display_Sequence ");
                SQL.AppendLine("        )");
                SQL.AppendLine("  VALUES( ");
                SQL.AppendLine("     '" + SqlLiteral(I_NewQ_ID) + "'");
                SQL.AppendLine("     ,'" + SqlLiteral(RCA_Label) + "'");
                SQL.AppendLine("     ,'" + SqlLiteral(App_Name) + "'");
                if (IntRCA_Id == 0)   
                {
                    // The new RCA_ID is found again by label through a scalar subquery; if the
                    // label exists on more than one row, SQL Server rejects the subquery and the
                    // method returns false.
                    SQL.AppendLine("     ,  (SELECT RCA_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Right_Click_Actions  ").Append(DB_Com_Methods.WNLC()).Append(" WHERE RCA_Label = '" + SqlLiteral(RCA_Label) + "') ");
                }
                else
                {
                    // An existing ID such as 7 is written as the quoted literal '7'.
                    SQL.AppendLine("     ,'" + IntRCA_Id.ToString() + "'");
                }

                SQL.AppendLine("     ,'" + SqlLiteral(QA_Display_Sequence) + "'");
                SQL.AppendLine("   )");

                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                return false;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Writes allowed-status data for a queue. With IUFlag null or empty it inserts a row
        /// allowing a move from I_NewQ_ID to QCS_Allowed_Queue_ID; with any other flag it runs the
        /// update below instead.
        /// </summary>
        internal bool DB_Import_AllowedQDetails(string QM_ID, string QCS_Allowed_Queue_ID, string I_NewQ_ID, string Login ,string IUFlag="")
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                if (string.IsNullOrEmpty(IUFlag))
                {
                    SQL.AppendLine("  INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Change_Status  ").Append(DB_Com_Methods.WRLC()).Append("( ");
                    SQL.AppendLine("      QCS_Queue_ID ");
                    SQL.AppendLine("     ,QCS_Allowed_Queue_ID");
                    SQL.AppendLine("     ,QCS_Created_At");
                    SQL.AppendLine("     ,QCS_Created_By ");
                    SQL.AppendLine("        )");
                    SQL.AppendLine("  VALUES( ");
                    SQL.AppendLine("     '" + SqlLiteral(I_NewQ_ID) + "'");
                    SQL.AppendLine("     ,'" + SqlLiteral(QCS_Allowed_Queue_ID) + "'");
                    SQL.AppendLine("     ,GETDATE()");
                    SQL.AppendLine("     ,'" + Core_String.gFixSQLString(Login) + "'");
                    SQL.AppendLine("   )");
                }
                else
                {
                    // Repoints every row whose allowed target is QM_ID, for any source queue: with
                    // QM_ID 15 and I_NewQ_ID 42, all rows allowing a move to 15 then allow a move
                    // to 42.
                    SQL.AppendLine("  Update  " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Change_Status  ").Append(DB_Com_Methods.WRLC());
                    SQL.AppendLine("  SET QCS_Allowed_Queue_ID = '" + SqlLiteral(I_NewQ_ID) + "' ");
                    SQL.AppendLine("  WHERE QCS_Allowed_Queue_ID = '" + SqlLiteral(QM_ID) + "'   ");
                }

                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                return false;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    
        /// <summary>
        /// Removes a queue's user groups, actions, buttons, allowed-status rows and button mappings
        /// in one batch, writing two delete audit entries first. I_Q_ID may list several
        /// comma-separated IDs for the deletes.
        /// </summary>
        internal bool DB_DeleteExstingData(string I_Q_ID, string Login)
        {
            IDataParameter[] AuditSqlParameters = new IDataParameter[8];
            IDataParameter[] AuditSqlParameters1 = new IDataParameter[8];
            RemoteEndpointMessageProperty endpoint = null;
            try
            {
                SQL = new StringBuilder();
                AuditSqlParameters = new IDataParameter[8];
                AuditSqlParameters1 = new IDataParameter[8];
                StringBuilder SBAuditTLog = new StringBuilder();
                StringBuilder SBAuditTLog1 = new StringBuilder();
                endpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine(" DELETE  " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_User_Group ").Append(DB_Com_Methods.WRLC());
                // The list is built once and reused in all five DELETE statements.
                string qIdList = SqlInList(I_Q_ID);
                SQL.AppendLine(" WHERE QUG_Queue_ID IN ("+qIdList+") ");
                SQL.AppendLine(" DELETE  " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Actions ").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" WHERE QA_QM_ID   IN ("+qIdList+") ");
                SQL.AppendLine(" DELETE  " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Button_Details  ").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" WHERE Qb_QM_ID IN (" + qIdList + ") ");
                SQL.AppendLine(" DELETE  " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Change_Status ").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" WHERE QCS_Queue_ID IN ("+qIdList+") ");
                SQL.AppendLine(" DELETE  " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Button_Mapping ").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" WHERE QBM_QM_ID IN (" + qIdList + ") ");

        
                // An empty ID returns false before any statement runs; a null ID throws here and
                // the catch returns false.
                if (I_Q_ID.Equals(""))
                {
                    return false;
                }
                else
                {
                    SBAuditTLog.Clear();

                    // The audit lookups run before the batch, because the rows they read are gone
                    // once the deletes execute. This lookup matches I_Q_ID as a single quoted
                    // value, not as a list.
                    SBAuditTLog.Append("SELECT TOP 1 QBM_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName);
                    SBAuditTLog.Append("..Queue_Button_Mapping WITH (NOLOCK) WHERE QBM_QM_ID='");
                    SBAuditTLog.Append(SqlLiteral(I_Q_ID));
                    SBAuditTLog.Append("' ORDER BY QBM_ID DESC");

                    AuditSqlParameters[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                    AuditSqlParameters[1] = new SqlParameter("@tableName", "Queue_Button_Mapping");
                    AuditSqlParameters[2] = new SqlParameter("@tableUniColumnName", "QBM_ID");
                    AuditSqlParameters[3] = new SqlParameter("@tableUniColumnValueChanged", (oConn.ExecuteScalar(SBAuditTLog.ToString(), "")).ToString());
                    AuditSqlParameters[4] = new SqlParameter("@IUD_Type", "D");
                    AuditSqlParameters[5] = new SqlParameter("@old_new_flag", "N");
                    AuditSqlParameters[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                    AuditSqlParameters[7] = new SqlParameter("@audit_ip", endpoint.Address);

                    oConn.ExecuteStoredProc("USP_AuditWorkflowTables", AuditSqlParameters);

                    SBAuditTLog1.Clear();

                    // The second audit entry is built the same way from a Queue_User_Group lookup
                    // and sent with its own parameter array.
                    SBAuditTLog1.Append("SELECT TOP 1 QUG_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName);
                    SBAuditTLog1.Append("..Queue_User_Group WITH (NOLOCK) WHERE QUG_ID = '");
                    SBAuditTLog1.Append(SqlLiteral(I_Q_ID)).Append("' ORDER BY QUG_ID DESC ");

                    AuditSqlParameters1[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                    AuditSqlParameters1[1] = new SqlParameter("@tableName", "Queue_Background_Actions");
                    AuditSqlParameters1[2] = new SqlParameter("@tableUniColumnName", "QUG_ID");
                    AuditSqlParameters1[3] = new SqlParameter("@tableUniColumnValueChanged", (oConn.ExecuteScalar(SBAuditTLog1.ToString(), "")).ToString());
                    AuditSqlParameters1[4] = new SqlParameter("@IUD_Type", "D");
                    AuditSqlParameters1[5] = new SqlParameter("@old_new_flag", "N");
                    AuditSqlParameters1[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                    AuditSqlParameters1[7] = new SqlParameter("@audit_ip", endpoint.Address);

                    oConn.ExecuteStoredProc("USP_AuditWorkflowTables", AuditSqlParameters1);

                    // The method's result is whether the delete batch executed.
                    if (oConn.ExecuteSQL(SQL.ToString()))
                        return true;
                    else
                        return false;
                   
                }
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                return false;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    
        /// <summary>
        /// Reports whether the workflow type already has an Initial or Terminal queue that belongs
        /// to no scheme alias and no product, so only workflow-level queues count.
        /// </summary>
        internal bool Check_QM_Status(string intProdCode, string intProdName, string intWFTypeID, string strStatus)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine("  SELECT  QM_Queue_Status , QM_Workflow_Type_ID ");
                SQL.AppendLine("  FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster ").Append(DB_Com_Methods.WNLC());

                // Only the exact, case-sensitive value Initial selects initial queues; any other
                // value, including null, checks for a terminal queue.
                if (strStatus == "Initial")
                {
                    SQL.AppendLine("  WHERE QM_Queue_Status='Initial Queue' ");
                }
                else
                {
                    SQL.AppendLine("  WHERE QM_Queue_Status='Terminal Queue' ");
                }
               
                SQL.AppendLine("  And Scheme_Alias_Code is NULL ");
                SQL.AppendLine("  And QM_Product_Id is NULL");
                SQL.AppendLine("  And QM_Workflow_Type_ID='" + SqlLiteral(intWFTypeID) + "' ");

                
                // A queue of the status stands when the statement answers a row.
                if (oConn.GetDataTable(SQL.ToString()).Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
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
        /// Lists the queues of one workflow type split into two groups: those Int_QueueID may
        /// already move to, with their Queue_Change_Status values, and all others of that type,
        /// with empty strings in the QCS columns. For example, with queues 1, 2 and 3 of the type
        /// and one row allowing 1 to move to 2, querying queue 1 returns queue 2 with its QCS_ID
        /// and queues 1 and 3 with blanks.
        /// </summary>
        internal DataTable GET_AllowQueueDetails(string I_strQName, int Int_QueueID, string I_StrWFType_Id_)
        {
            DataTable DT = null;

            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine(" SELECT QCS_ID, ");
                SQL.AppendLine(" QCS_Allowed_Queue_ID, ");
                SQL.AppendLine(" QCS_Queue_ID, ");
                SQL.AppendLine(" QM.QM_Name , QM.QM_ID ");
                SQL.AppendLine(" FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Change_Status QCS  ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("       ," + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster QM  ").Append(DB_Com_Methods.WNLC());
                // WHERE 1 = 1 lets every real condition start with AND, including the optional
                // name filter.
                SQL.AppendLine(" WHERE 1 = 1  ");
                SQL.AppendLine("  AND QCS.QCS_Allowed_Queue_ID = QM.QM_ID ");
                SQL.AppendLine("  AND QM.QM_Workflow_Type_ID = '" + SqlLiteral(I_StrWFType_Id_) + "'");
                SQL.AppendLine("  AND QCS_Queue_ID = '" + Int_QueueID.ToString() + "' ");
                
                // The name filter is added to both halves of the union so they stay consistent; a
                // null name still passes this test and yields LIKE '%%', which matches every
                // non-null name.
                if (I_strQName != string.Empty)
                {
                    SQL.AppendLine("  AND QM_Name like ('%" + SqlLiteral(I_strQName) + "%')");
                }
                // UNION ALL takes its column names from the first SELECT, so the result column is
                // QM_Name, not QueueName.
                SQL.AppendLine(" UNION ALL  ");
                SQL.AppendLine(" SELECT '' AS QCS_ID, ");
                SQL.AppendLine("        '' AS QCS_Allowed_Queue_ID, ");
                SQL.AppendLine("        '' AS QCS_Queue_ID, ");
                SQL.AppendLine("        QM_Name as QueueName, QM_ID ");
                SQL.AppendLine("  FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("           WHERE 1 = 1  ");
                SQL.AppendLine("              AND QM_Workflow_Type_ID = '" + SqlLiteral(I_StrWFType_Id_) + "'");
                // The subquery gathers the targets already allowed from this queue; the outer
                // workflow-type condition limits the second half to the same type.
                SQL.AppendLine("              AND QM_Id NOT IN(SELECT QCS_Allowed_Queue_ID  ");
                SQL.AppendLine("                             FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Change_Status QCS  ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("                                   ," + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster QM  ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("                              WHERE 1 = 1 ");
                SQL.AppendLine("                                    AND QCS.QCS_Allowed_Queue_ID = QM.QM_ID ");
                SQL.AppendLine("                                    AND QCS_Queue_ID = '" + Int_QueueID.ToString() + "')  ");
                
                if (I_strQName != string.Empty)
                {
                    SQL.AppendLine("  AND QM_Name like ('%" + SqlLiteral(I_strQName) + "%')");
                }
                DT = oConn.GetDataTable(SQL.ToString());
           
                // No match in either half gives null.
                if (DT.Rows.Count > 0)
                    return DT;
                else
                    return null;
            }
            catch (Exception ex)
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
        /// Doubles each single quote so the value can sit inside a quoted SQL literal: O'Neil
        /// becomes O''Neil. A null input returns null, which the callers' string concatenation
        /// renders as nothing between the quotes.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated list into quoted SQL literals for an IN clause. Each item is
        /// trimmed, stripped of one pair of surrounding quotes with doubled inner quotes restored,
        /// and then quoted again through SqlLiteral, so items already quoted are not quoted twice.
        /// </summary>
        private static string SqlInList(string values)
        {
            // IN (NULL) matches no row in SQL Server, so a null list makes the filter select
            // nothing.
            if (values == null)
                return "NULL";
            string[] items = values.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                string item = items[i].Trim();
                // Example: the item 'O''Neil' becomes O'Neil here and 'O''Neil' again below; a
                // lone quote character is shorter than two and is escaped as it is.
                if (item.Length >= 2 && item[0] == '\'' && item[item.Length - 1] == '\'')
                    item = item.Substring(1, item.Length - 2).Replace("''", "'");
                items[i] = "'" + SqlLiteral(item) + "'";
            }
            // Items are rejoined with commas and no spaces, for example '12','34'.
            return string.Join(",", items);
        }

    }
}
