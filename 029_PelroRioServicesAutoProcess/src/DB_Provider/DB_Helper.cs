/*
 * Builds and runs the SQL Server queries and stored-procedure calls behind automatic token
 * processing: finding a queue and the tokens in it, reading token rows, moving a token through
 * USP_AutoProcessToken, listing a queue's background action buttons, calling a button's database
 * function for a token and logging each action's outcome. Every accessor comes from
 * PELRORIO_DB_FACTORY for one database key, and every object name is prefixed with PELRORIO_DBN's
 * CommonDBName. Text values are put inside SQL literals through SqlText and numeric ids through
 * SqlNumber; only the stored-procedure calls use IDbDataParameter arrays. The oConn field is
 * shared: four internal query methods assign it and reset it to null in finally,
 * getStoredProcParameters and insertActionExecutionTrail create it only when it is null, and four
 * public methods declare a local oConn that hides it. Several lookups return null when nothing
 * matches, while getQueueDetail and getTokenData throw instead.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.AutoProcess.DB_Provider
{
    public class DB_Helper
    {
        /// <summary>
        /// Every accessor obtained in this class is requested for this one DBN value.
        /// </summary>
        private const DBN defaultDataBase = (DBN)5;
        /// <summary>
        /// Used only by insertActionExecutionTrail, so calls on the same instance share this
        /// builder.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Created on demand by getStoredProcParameters and insertActionExecutionTrail but cleared
        /// by the internal query methods' finally blocks, so the next on-demand user after one of
        /// those fetches a new accessor.
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// Returns the queue's id and processing query, aliased Id and spName, for a queue name and
        /// workflow type code, both compared case-insensitively; the name is trimmed first.
        /// </summary>
        public DataTable getQueueDetail(string queuename,string workflowType)
        {
            StringBuilder sbQueueDetailsQuery = null;
            IFINIQDBAccess oQueService = null;
            DataTable QueueDetails = null;
            try
            {
                QueueDetails = new DataTable("Dummy");
                sbQueueDetailsQuery = new StringBuilder();
                sbQueueDetailsQuery.Append("SELECT QM_ID AS Id,QM_ProcessQuery AS spName ");
                sbQueueDetailsQuery.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster  ").Append(DB_Com_Methods.WNLC());
                sbQueueDetailsQuery.Append("WHERE UPPER(QM_Name) = UPPER('").Append(SqlText(queuename.Trim())).Append("')");
                // The workflow type is resolved by a subquery on WTM_Code, so the queue row must
                // carry that type's id as well as the matching name.
                sbQueueDetailsQuery.Append(" AND QM_Workflow_Type_ID = (Select WTM_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master ").Append(DB_Com_Methods.WNLC());
                sbQueueDetailsQuery.Append(" WHERE UPPER(WTM_Code) = UPPER('").Append(SqlText(workflowType)).Append("'))");
                if (oQueService == null)
                {
                    oQueService = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(defaultDataBase);
                }
                QueueDetails = oQueService.GetDataTable(sbQueueDetailsQuery.ToString());
                if (QueueDetails.Rows.Count > 0)
                {
                    return QueueDetails;
                }
                else
                {
                    // This throw, like any other failure including a null queuename reaching Trim,
                    // is caught below and rethrown as a new Exception that keeps only the message
                    // text.
                    throw new Exception("No data for auto processing for the queue named " + queuename + ". ");
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                oQueService = null;
            }            
        }
        /// <summary>
        /// Lists tokens whose QI_ID_Current equals currentQId, compared as a quoted text literal,
        /// and whose workflow type matches case-insensitively, lowest TI_ID first. Zero rows gives
        /// null rather than an empty table, so callers must test for null; exceptions are rethrown.
        /// </summary>
        public DataTable getTradeTokenDetails(string currentQId, string workflowType)
        {
            StringBuilder sbNewTradeTokenQuery = null;
            IFINIQDBAccess oTradeTokenService = null;
            DataTable tradeTokenDetails = null;
            try
            {
                tradeTokenDetails = new DataTable("Dummy");
                sbNewTradeTokenQuery = new StringBuilder();
                sbNewTradeTokenQuery.Append(" SELECT TI_ID,TI_Name,TI_Workflow_type,TI_DealNo ");
                sbNewTradeTokenQuery.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TokenInstance  ").Append(DB_Com_Methods.WNLC());
                sbNewTradeTokenQuery.Append(" WHERE QI_ID_Current ='").Append(SqlText(currentQId));
                sbNewTradeTokenQuery.Append("' AND UPPER(TI_Workflow_type) =UPPER('").Append(SqlText(workflowType)).Append("') ");
                sbNewTradeTokenQuery.Append(" ORDER BY TI_ID ASC");
                if (oTradeTokenService == null)
                {
                    oTradeTokenService = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(defaultDataBase);
                }
                tradeTokenDetails = oTradeTokenService.GetDataTable(sbNewTradeTokenQuery.ToString());
                if (tradeTokenDetails.Rows.Count > 0)
                {
                    return tradeTokenDetails;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oTradeTokenService = null;
            }
        }

        private IDbDataParameter[] getStoredProcParameters(string storedProcName, string spDBname, string tokenId,string loginID)
        {
            StringBuilder params_sql = null;
            DataTable dtParams = null;
            DataTable dtTknData = null;
            object locker = new object();
            // Ten slots: an eleventh parameter raises an index error that the catch reports, and
            // unused slots stay null.
            IDbDataParameter[] arrParams = new IDbDataParameter[10];             
            try
            {                
                dtTknData = new DataTable("Dummy");
                lock (locker)
                {
                    if (oConn == null)
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(defaultDataBase);
                    }
                    params_sql = new StringBuilder();
                    params_sql.Append("SELECT ORDINAL_POSITION,PARAMETER_MODE,PARAMETER_NAME,DATA_TYPE,CHARACTER_MAXIMUM_LENGTH ");
                    params_sql.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".information_schema.PARAMETERS ");
                    params_sql.Append("WHERE UPPER(SPECIFIC_NAME) = UPPER('").Append(SqlText(storedProcName)).Append("') ");
                    params_sql.Append("ORDER BY ORDINAL_POSITION ASC");
                    dtParams = oConn.GetDataTable(params_sql.ToString());
                    if (dtParams.Rows.Count > 0)
                    {
                       
                        dtTknData = getTokenData(storedProcName, tokenId,loginID);
                        for (int p = 0; p <= dtParams.Rows.Count - 1; p++)
                        {                            
                            if (string.Compare(dtParams.Rows[p]["PARAMETER_MODE"].ToString(), "INOUT") == 0)
                            {
                                arrParams[p] = oConn.GetOUTParameter(dtParams.Rows[p]["PARAMETER_NAME"].ToString(), int.Parse(dtParams.Rows[p]["CHARACTER_MAXIMUM_LENGTH"].ToString()), DbType.String);
                            }
                            else
                            {
                                // Pairing is by position p across all parameters, so an input
                                // parameter at position 3 or later has no token column and raises
                                // an error.
                                arrParams[p] = oConn.GetINParameter(dtParams.Rows[p]["PARAMETER_NAME"].ToString(), dtTknData.Rows[0][p].ToString(), DbType.String);
                            }                                                           
                        }                        
                    }
                    else
                    {
                        // A name with no rows in information_schema yields null, not an empty
                        // array.
                        arrParams = null;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Exception while creating parameters for stored procedure. " + ex.Message);
            }
            finally
            {
                params_sql = null;
            }
            return arrParams;
        }

        /// <summary>
        /// Returns one row holding the token's TI_ID as tokenId, loginID as a literal loginId
        /// column and the constant 'PROCESS' as button_name. Every branch on spName appends the
        /// same query, so spName does not change the result. A missing token, or any other failure,
        /// ends in a new Exception with no message, because the catch drops the original.
        /// </summary>
        public DataTable getTokenData(string spName, string tknId,string loginID)
        {
            StringBuilder data_SQL = new StringBuilder();
            object locker = new object();
            IFINIQDBAccess oConn = null;
            try
            {
                DataTable TokenData = new DataTable("Dummy");
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(defaultDataBase);
                }
                lock (locker)
                {
                    if (String.Compare(spName, "USP_APPLY_STP_EXCEPTION_RULES",true) == 0)
                    {
                        data_SQL.Append("SELECT TI_ID AS tokenId");
                        data_SQL.Append(",'").Append(SqlText(loginID)).Append("' as loginId");
                        data_SQL.Append(",'PROCESS' as button_name ");
                        data_SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TokenInstance  ").Append(DB_Com_Methods.WNLC());
                        // A non-numeric tknId turns the condition into TI_ID =NULL through
                        // SqlNumber.
                        data_SQL.Append(" WHERE TI_ID =").Append(SqlNumber(tknId));
                    }
                    else if (String.Compare(spName, "USP_APPLY_DOCUMENT_STP_RULES", true) == 0)
                    {
                        data_SQL.Append("SELECT TI_ID AS tokenId");
                        data_SQL.Append(",'").Append(SqlText(loginID)).Append("' as loginId");
                        data_SQL.Append(",'PROCESS' as button_name ");
                        data_SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TokenInstance  ").Append(DB_Com_Methods.WNLC());
                        data_SQL.Append(" WHERE TI_ID =").Append(SqlNumber(tknId));
                    }
                    else
                    {
                        data_SQL.Append("SELECT TI_ID AS tokenId");
                        data_SQL.Append(",'").Append(SqlText(loginID)).Append("' as loginId");
                        data_SQL.Append(",'PROCESS' as button_name ");
                        data_SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TokenInstance  ").Append(DB_Com_Methods.WNLC());
                        data_SQL.Append(" WHERE TI_ID =").Append(SqlNumber(tknId));
                    }
                                        
                    TokenData = oConn.GetDataTable(data_SQL.ToString());
                    if (TokenData.Rows.Count > 0)
                    {
                        return TokenData;
                    }
                    else
                    {
                        throw new Exception("No data for auto processing for the token Id " + tknId + ". ");
                    }
                }
            }
            catch (Exception)
            {
                throw new Exception();
            }
        }
        
        public String processToken(String spName, String tokenId,String loginID)
        {
            String returnMessage = string.Empty;            
            IDbDataParameter[] params_MoveToken = new IDbDataParameter[4];   
            IFINIQDBAccess oConn = null;
            try
            {                
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(defaultDataBase);
                }                
                try
                {
                    params_MoveToken[0] = oConn.GetINParameter("@tokenid", tokenId.ToString(), DbType.String);
                    params_MoveToken[1] = oConn.GetINParameter("@login_ID", loginID, DbType.String);
                    params_MoveToken[2] = oConn.GetINParameter("@button_name", "PROCESS", DbType.String);                    
                    // Holds up to 200 characters; if the procedure leaves it null, the success
                    // text reads "sent to  queue" with no name.
                    params_MoveToken[3] = oConn.GetOUTParameter("@return_queue_name", 200, DbType.String);
                    spName = "USP_AutoProcessToken";                    
                    if (oConn.ExecuteStoredProc(spName, params_MoveToken))
                    {
                        returnMessage =  "Token: " + tokenId + " is successfully executed and sent to " + params_MoveToken[3].Value?.ToString() + " queue";
                    }                    
                }
                catch (Exception ex)
                {
                    returnMessage = ex.Message;
                }                
            }
            catch (Exception ex)
            {
                returnMessage = ex.Message;
            }
            finally
            {
                oConn = null;
            }            
            return returnMessage;
        }
        
        /// <summary>
        /// Runs USP_GetAutoProcessMetaData with the login and batch-run value as string parameters,
        /// returning null instead of an empty table when no rows come back; exceptions propagate.
        /// </summary>
        public DataTable DB_GetAutoProcessMetaData(string loginID, string strBatchRunAt)
        {
            IDbDataParameter[] arrParms = new IDbDataParameter[2];
            IFINIQDBAccess oConn = null;
            try
            {
                DataTable dtMetaData = new DataTable("Dummy");
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(defaultDataBase);
                }
                arrParms[0] = oConn.GetINParameter("@login_id", loginID, DbType.String);
                arrParms[1] = oConn.GetINParameter("@BatchRunAt", strBatchRunAt, DbType.String);
                dtMetaData = oConn.GetDataTableFromStProc("USP_GetAutoProcessMetaData", arrParms);
                if (dtMetaData.Rows.Count > 0)
                {
                    return dtMetaData;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
       
        /// <summary>
        /// Runs USP_GetAutoProcessData with the login and queue id as string parameters, returning
        /// null when the procedure yields no rows.
        /// </summary>
        public DataTable DB_GetAutoProcessData(string queueID,string loginID)
        {
            IDbDataParameter[] arrParms = new IDbDataParameter[2];
            object locker = new object();
            IFINIQDBAccess oConn = null;            
            DataTable dtData = null;
            try
            {
                dtData = new DataTable("Dummy");
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(defaultDataBase);
                }
                lock (locker)
                {
                    arrParms[0] = oConn.GetINParameter("@login_id", loginID, DbType.String);
                    arrParms[1] = oConn.GetINParameter("@Qm_id", queueID, DbType.String);
                    dtData = oConn.GetDataTableFromStProc("USP_GetAutoProcessData", arrParms);
                    if (dtData.Rows.Count > 0)
                    {
                        return dtData;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }
        /// <summary>
        /// Reads a token's current queue, deal number, workflow title and linked trade id by
        /// joining TokenInstance to QueueMaster on the current queue and then to
        /// Workflow_Type_Master. An empty result is returned as an empty table, not null.
        /// </summary>
        internal DataTable executeQueue(string tokenid, bool checkAutPrc, ref string returnSQL, string buttonid)
        {
            DataTable dtActionData = null;
            StringBuilder sbData = new StringBuilder();
            try
            {
                sbData = new StringBuilder();
                sbData.Append(" SELECT QM_ID, QM_Name, QI_ID_Current, 'rulecheck' AS WB_Caption, TI_DealNo, WTM_Title, TI_Linked_Trade_ID ");
                sbData.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TokenInstance WITH(NOLOCK) ");
                sbData.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster WITH(NOLOCK) ON QM_ID = QI_ID_Current ");
                sbData.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WITH (NOLOCK) ON QM_Workflow_Type_Id = WTM_ID ");
                sbData.Append(" WHERE TI_ID=").Append(SqlNumber(tokenid)).Append(" ");
                // When checkAutPrc is set, tokens in a queue whose Qm_AutoProcessYN is 'Y' are
                // filtered out; ISNULL treats a missing flag as 'N', so such queues stay included.
                if (checkAutPrc)
                {
                    sbData.Append(" AND ISNULL(Qm_AutoProcessYN,'N') <> 'Y' ");
                }
                // returnSQL is a ref, so the caller keeps the query text even when the execution
                // below throws.
                returnSQL = sbData.ToString();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(defaultDataBase);
                dtActionData = oConn.GetDataTable(sbData.ToString());
            }
            catch (Exception ex)
            {
                // The message carries the full SQL and the inner exception's ToString, including
                // its stack trace.
                throw new Exception("Error in executeQueue : SQL : " + sbData.ToString() + ", Exception--> " + ex.ToString());
            }
            finally { oConn = null; }

            return dtActionData;
        }

        /// <summary>
        /// First tries the table-valued function WF_AUTPRC_GetTokenDataAfterQueueMovement with the
        /// token id, the login and 0. On any failure it falls back to the executeQueue join, adding
        /// 'N' for both stop-push-notification columns so the fallback table still has them.
        /// </summary>
        internal DataTable executeQueueAfter(string tokenid, string loginID, bool checkAutPrc, ref string returnSQL, string buttonid)
        {
            DataTable dtActionData = null;
            StringBuilder sbData = new StringBuilder();
            try
            {
                sbData.Append(" SELECT * ");
                sbData.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.").Append("WF_AUTPRC_GetTokenDataAfterQueueMovement(").Append(SqlNumber(tokenid)).Append(",'").Append(SqlText(loginID)).Append("',").Append(0).Append(")");
                returnSQL = sbData.ToString();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(defaultDataBase);
                dtActionData = oConn.GetDataTable(sbData.ToString());
            }
            catch (Exception ioException)
            {
                try
                {
                    sbData = new StringBuilder();
                    sbData.Append(" SELECT QM_ID, QM_Name, QI_ID_Current, 'rulecheck' AS WB_Caption, TI_DealNo, WTM_Title, TI_Linked_Trade_ID, 'N' AS WTM_StopPushNotification, 'N' AS QM_StopPushNotification ");
                    sbData.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TokenInstance WITH(NOLOCK) ");
                    sbData.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster WITH(NOLOCK) ON QM_ID = QI_ID_Current ");
                    sbData.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WITH (NOLOCK) ON QM_Workflow_Type_Id = WTM_ID ");
                    sbData.Append(" WHERE TI_ID=").Append(SqlNumber(tokenid)).Append(" ");
                    if (checkAutPrc)
                    {
                        sbData.Append(" AND ISNULL(Qm_AutoProcessYN,'N') <> 'Y' ");
                    }
                    // Overwrites returnSQL with the fallback query, so the caller sees the SQL
                    // that produced the table.
                    returnSQL = sbData.ToString();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(defaultDataBase);
                    dtActionData = oConn.GetDataTable(sbData.ToString());
                }
                catch
                {
                    // The fallback's own exception is dropped; the message pairs the fallback SQL
                    // with the first failure.
                    throw new Exception("Error in executeQueue : SQL : " + sbData.ToString() + ", Exception--> " + ioException.ToString());
                }
            }
            finally { oConn = null; }

            return dtActionData;
        }

        /// <summary>
        /// Looks up the database function a workflow button runs (WB_execution_object_subtype) and
        /// calls it for a token, picking the argument list from how many parameters that function
        /// declares in the dbo schema.
        /// </summary>
        internal DataTable getModeButtonExeDetails(string tokenId, string entityId, long buttonid, string loginid)
        {
            DataTable dtActionData = null;
            Int32 paramsCount = 2;
            StringBuilder sbData = new StringBuilder();
            string spName = string.Empty;
            try
            {
                sbData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(defaultDataBase);

                spName = oConn.ExecuteStringScalar("SELECT WB_execution_object_subtype " +
                                                   " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Buttons WITH (NOLOCK) where WB_ID =" + buttonid.ToString(),
                                                string.Empty);

                sbData.Append("SELECT COUNT(*) ");
                sbData.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".INFORMATION_SCHEMA.PARAMETERS WITH (NOLOCK) ");
                sbData.Append("WHERE 1 = 1 ");
                sbData.Append("	AND SPECIFIC_SCHEMA = 'dbo' ");
                // Square brackets are stripped only for this lookup, since SPECIFIC_NAME holds the
                // bare name; the FROM clause below still uses spName as stored.
                sbData.Append("	AND SPECIFIC_NAME = '").Append(SqlText(spName.ToString().Replace("[", "").Replace("]", ""))).Append("'");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(defaultDataBase);
                // The count comes back as text; anything that is not an integer makes int.Parse
                // throw.
                paramsCount = int.Parse(oConn.ExecuteStringScalar(sbData.ToString(),paramsCount.ToString()));

                // Empties the builder so it can be reused for the function call.
                sbData.Remove(0, sbData.Length);

                // Example: tokenId "12", entityId "34", buttonid 5 and four declared parameters
                // produce SELECT * FROM CommonDB.dbo.fn('12',34,5,'user'); three parameters drop
                // the login, and any other count, including 0, passes only token and entity. A
                // non-numeric entityId becomes NULL.
                if (paramsCount == 4)
                {                    
                    sbData.Append(" SELECT * ");
                    sbData.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.").Append(spName);
                    sbData.Append("('").Append(SqlText(tokenId)).Append("',").Append(SqlNumber(entityId)).Append(",").Append(buttonid).Append(",'").Append(SqlText(loginid)).Append("')");
                }
                else if (paramsCount == 3)
                {
                    sbData.Append(" SELECT * ");
                    sbData.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.").Append(spName);
                    sbData.Append("('").Append(SqlText(tokenId)).Append("',").Append(SqlNumber(entityId)).Append(",").Append(buttonid).Append(")");
                }
                else
                {
                    sbData.Append(" SELECT * ");
                    sbData.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.").Append(spName);
                    sbData.Append("('").Append(SqlText(tokenId)).Append("',").Append(SqlNumber(entityId)).Append(")");
                }                
                dtActionData = oConn.GetDataTable(sbData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sbData = null;
                oConn = null;
            }
             
            return dtActionData;
        }

        /// <summary>
        /// Returns the button ids set up as background actions for a queue, aliased ButtonId and
        /// sorted by ascending QBA_Execution_Priority, so row order starts with the lowest priority
        /// value; a non-numeric queueID becomes NULL in the filter.
        /// </summary>
        internal DataTable getQueueBackgroundActionButtonIds(string queueID)
        {
            DataTable dtActionData = null;
            try
            {                
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(defaultDataBase);
                dtActionData = oConn.GetDataTable(" select QBA_WB_ID as [ButtonId] from " + PELRORIO_DBN.Instance().CommonDBName +
                    "..Queue_Background_Actions WITH(NOLOCK) WHERE QBA_QM_ID=" + SqlNumber(queueID) + " order by QBA_Execution_Priority ASC ");
            }
            catch(Exception ex)
            {
                throw ex;
            }
            finally { oConn = null; }

            return dtActionData;
        }

        /// <summary>
        /// Inserts one trail row for a background action: token, queue, button, time, executor and
        /// success flag. Ids go through SqlNumber, so a non-numeric id is stored as NULL. The
        /// shared oConn is created only when absent and is not cleared afterwards, and errors are
        /// rethrown unchanged.
        /// </summary>
        internal void insertActionExecutionTrail(string tokenid, string queueid, string buttonid, DateTime executedat, string executedBy, string successful_YN)
        {
            try
            {
                SQL = new StringBuilder();
                SQL.Append(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Background_Actions_Execution_trail ");
                SQL.Append("(AET_TI_ID");
                SQL.Append(",AET_QM_ID");
                SQL.Append(",AET_WB_ID");
                SQL.Append(",AET_Executed_At");
                SQL.Append(",AET_Executed_By");
                SQL.Append(",AET_successful_YN");
                SQL.Append(")");
                SQL.Append(" VALUES(");
                // The timestamp passes through the culture-dependent DateTime.ToString before
                // PelroRioDateTime formats it.
                SQL.Append(SqlNumber(tokenid)).Append(",").Append(SqlNumber(queueid)).Append(",").Append(SqlNumber(buttonid)).Append(",").Append("'").Append(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(executedat.ToString())).Append("',").Append("'").Append(SqlText(executedBy)).Append("',").Append("'").Append(SqlText(successful_YN)).Append("'");
                SQL.Append(")");
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(defaultDataBase);
                }
                oConn.ExecuteSQL(SQL.ToString());

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value fits inside a quoted SQL literal, e.g. O'Brien
        /// becomes O''Brien; null stays null, which StringBuilder.Append adds as nothing, leaving
        /// ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the value as an invariant-culture decimal literal, or the word NULL when it does
        /// not parse. NumberStyles.Number accepts surrounding spaces, a leading sign, a decimal
        /// point and thousands commas, so " 1,250.50 " becomes 1250.50, while "12a", "" and null
        /// become NULL.
        /// </summary>
        private static string SqlNumber(string value)
        {
            decimal number;
            return decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number) ? number.ToString(CultureInfo.InvariantCulture) : "NULL";
        }
    }
}
