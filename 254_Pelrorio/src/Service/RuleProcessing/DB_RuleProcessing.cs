/*
 * Runs the SQL and stored-procedure calls behind the rule-processing service and returns raw
 * DataTables or a reset status. Each query method gets a fresh accessor for the common database
 * from the factory and stores it (and, for inline SQL, the query builder) in instance fields. The
 * finally block clears both, so nothing is held between calls. Most failures are logged with the
 * inner exception's text and rethrown wrapped in PelroRioServiceException, using the logger from
 * the constructor; DB_ResetEvents instead turns a no-rules error into a status.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Text;

namespace PelroRio.Service.RuleProcessing
{
    internal class DB_RuleProcessing
    {
        /// <summary>
        /// Query builder for the inline-SQL methods; each method sets it at the start and nulls it
        /// in finally.
        /// </summary>
        private StringBuilder strSQL;
        /// <summary>
        /// Accessor for the current call only; each method assigns it from the factory and nulls it
        /// in finally.
        /// </summary>
        private IFINIQDBAccess oConn;
        private Logger oLogger;

        public DB_RuleProcessing(Logger oLogger1)
        {
            oLogger = oLogger1;
        }

        /// <summary>
        /// Asks USP_EVTFIX_Details_CSharpRuleEngine for event rows with ProcessStatus Pending;
        /// DB_getProcessedEventsData calls the same procedure with Process, so the two differ only
        /// in that value. Dates are sent as strings, so their format is left to the procedure.
        /// </summary>
        public DataTable DB_GetPendingEventData(string NoteMasterID, string FromDate, string ToDate, String EntityID, String TemplateID)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParam = new IDbDataParameter[]
                {
                    oConn.GetINParameter("@NM_ID", NoteMasterID,DbType.String),
                    oConn.GetINParameter("@FromDate", FromDate,DbType.String),
                    oConn.GetINParameter("@ToDate", ToDate,DbType.String),
                    oConn.GetINParameter("@EntityID", EntityID,DbType.String),
                    oConn.GetINParameter("@Template_ID", TemplateID,DbType.String),
                    oConn.GetINParameter("@ProcessStatus", "Pending",DbType.String)
                };
                return oConn.GetDataTableFromStProc("USP_EVTFIX_Details_CSharpRuleEngine", oParam);
            }
            catch (Exception ex)
            {
                // This reads InnerException when there is one, and the exception itself otherwise,
                // so the original error is always wrapped.
                oLogger.LogErrorMessage("Error occurred in function 'DB_GetPendingEventData' : " + (ex.InnerException ?? ex).ToString());
                // The original exception is handed to the wrapper, so callers handle a single
                // exception type for database failures here.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Returns each template name with its scheme name for one template. The subquery limits
        /// schemes to those of that template, and the outer filter pins template_id again, so a
        /// template with no matching scheme gives an empty table. Only template_id is a parameter;
        /// the database name is concatenated into the text.
        /// </summary>
        public DataTable DB_gettemplate_schedule_names(string template_id)
        {
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable oDT = new DataTable();
            IDbDataParameter[] oParam = new IDbDataParameter[1];
            try
            {
                oParam[0] = oConn.GetINParameter("@template_id", template_id, System.Data.DbType.String);
                strSQL.AppendLine("select TM.template_name, SM.Scheme_name from " + PELRORIO_DBN.Instance().CommonDBName + "..template_master TM inner join " + PELRORIO_DBN.Instance().CommonDBName + "..scheme_codes SM ON");
                strSQL.AppendLine(" TM.TM_Scheme_Code = SM.scheme_code where SM.scheme_code in (select distinct tm_scheme_code as scheme_code from " + PELRORIO_DBN.Instance().CommonDBName + "..template_master where template_id  = @template_id) and tm.template_id = @template_id");
                return oConn.GetDataTable(strSQL.ToString(), oParam);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_gettemplate_schedule_names' in Database.cs" + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        public DataTable DB_getSchemeCodes()
        {
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dt = new DataTable();
            try
            {
                // NOLOCK reads without taking shared locks, so rows from uncommitted transactions
                // can appear; DISTINCT drops repeated code and name pairs.
                strSQL.AppendLine(" select distinct Scheme_Code, Scheme_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes with (NOLOCK)");

                dt = oConn.GetDataTable(strSQL.ToString());
                return dt;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getSchemeCodes' in Database.cs" + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Looks up the templates of the active scheme with the given name. The '=' subquery must
        /// yield at most one code: no match gives an empty table, and two active schemes with the
        /// same name make SQL Server raise an error that is logged and wrapped.
        /// </summary>
        public DataTable DB_getTemplateName(string Scheme_Name)
        {
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dt = new DataTable();
            IDbDataParameter[] oParam = new IDbDataParameter[1];

            try
            {
                oParam[0] = oConn.GetINParameter("@Scheme_Name", Scheme_Name, DbType.String);
                // Template_Id is aliased to Template_Code, so the result column carries that name
                // to the caller.
                strSQL.AppendLine("select distinct Template_Id as Template_Code, Template_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master" +
                    DB_Com_Methods.WRLC() + "where TM_Scheme_Code = (Select scheme_code from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes" +
                    DB_Com_Methods.WRLC() + "where scheme_name = @Scheme_Name and Active_YN = 'Y')");
                dt = oConn.GetDataTable(strSQL.ToString(), oParam);
                return dt;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getTemplateName' in Database.cs" + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Lists every rule in the rule master, highest Rule_ID first because of the descending
        /// sort.
        /// </summary>
        public DataTable DB_getRules()
        {
            strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                strSQL.AppendLine(" Select Rule_ID, Rule_Desc, Rule_Type, Rule_Target,Rule_Frequency from " + PELRORIO_DBN.Instance().CommonDBName + "..CSRule_EngineMaster WITH(NOLOCK)");
                strSQL.AppendLine(" Order By Rule_ID Desc");

                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred in function 'DB_getRules' : " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Runs usp_FetchRuleExpression_CSharpRuleEngine for one note. RuleProcessing.fetchRuleExp
        /// reads columns 0 to 5 of the first row by position, so the procedure's column order is a
        /// contract with that method.
        /// </summary>
        public DataTable DB_fetchRuleExp(String strNoteMasterID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oParam = new IDbDataParameter[1];
            try
            {
                oParam[0] = oConn.GetINParameter("@NoteMasterId", strNoteMasterID, System.Data.DbType.String);
                return oConn.GetDataTableFromStProc("usp_FetchRuleExpression_CSharpRuleEngine", oParam);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred in function 'DB_fetchRuleExp' : " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Identical to DB_GetPendingEventData apart from ProcessStatus being Process.
        /// </summary>
        public DataTable DB_getProcessedEventsData(string NoteMasterID, string FromDate, string ToDate, string EntityID, string TemplateID)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParam = new IDbDataParameter[]
                {
                    oConn.GetINParameter("@NM_ID", NoteMasterID,DbType.String),
                    oConn.GetINParameter("@FromDate", FromDate,DbType.String),
                    oConn.GetINParameter("@ToDate", ToDate,DbType.String),
                    oConn.GetINParameter("@EntityID", EntityID,DbType.String),
                    oConn.GetINParameter("@Template_ID", TemplateID,DbType.String),
                    oConn.GetINParameter("@ProcessStatus", "Process",DbType.String)
                };
                return oConn.GetDataTableFromStProc("USP_EVTFIX_Details_CSharpRuleEngine", oParam);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred in function 'DB_getProcessedEventsData' : " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Collects event fixing process details through a ten-parameter procedure call that also
        /// passes the common database name as a value.
        /// </summary>
        public DataTable DB_EVTFIX_Process_Detail(string Fromdate, string Todate, string Issuer, string Ccy, string Scheme, string Template_Id, string Note_Master_ID, string ND_Entity_ID, string DateFilterType)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oParam = new IDbDataParameter[10];
            strSQL = new StringBuilder();
            try
            {
                // Overwrites the argument, so the procedure always receives Event Date whatever
                // the caller passed.
                DateFilterType = "Event Date";
                oParam[0] = oConn.GetINParameter("@Fromdate", Fromdate, DbType.String);
                oParam[1] = oConn.GetINParameter("@Todate", Todate, DbType.String);
                oParam[2] = oConn.GetINParameter("@Issuer", Issuer, DbType.String);
                oParam[3] = oConn.GetINParameter("@Ccy", Ccy, DbType.String);
                oParam[4] = oConn.GetINParameter("@Scheme", Scheme, DbType.String);
                oParam[5] = oConn.GetINParameter("@Template", Template_Id, DbType.String);
                oParam[6] = oConn.GetINParameter("@Note_Master_ID", Note_Master_ID, DbType.String);
                oParam[7] = oConn.GetINParameter("@ND_Entity_ID", ND_Entity_ID, DbType.String);
                oParam[8] = oConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                oParam[9] = oConn.GetINParameter("@DateFilterType", DateFilterType, DbType.String);
                return oConn.GetDataTableFromStProc("USP_EVTFIX_Process_Details_CSharpRuleEngine", oParam);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred in function 'DB_EVTFIX_Process_Detail' : " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Lists the entities a login belongs to, sorted by entity name; COALESCE returns a null
        /// RateSet_Name as an empty string.
        /// </summary>
        public DataTable DB_GetEntityDetails(string appUser)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oParam = new IDbDataParameter[1];
            strSQL = new StringBuilder();
            try
            {
                strSQL.AppendLine("SELECT EM.ENTITY_ID,EM.ENTITY_NAME,COALESCE(EM.RateSet_Name,'') RateSet_Name ");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ENTITY_MASTER EM  With (nolock) ,");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..ENTITY_MEMBER_MAP EMM  With (nolock) ");
                // MEMBER_ID is upper-cased in SQL but @appUser is not, so the caller must pass
                // upper case: abc is compared with ABC and never matches. The comma join plus the
                // ID equality acts as an inner join, limited to member type L.
                strSQL.AppendLine("WHERE EM.ENTITY_ID=EMM.ENTITY_ID AND EMM.MEMBER_TYPE='L' AND UPPER(MEMBER_ID)=@appUser  ");
                strSQL.AppendLine(" order by EM.ENTITY_NAME asc");
                oParam[0] = oConn.GetINParameter("@appUser", appUser, DbType.String);
                return oConn.GetDataTable(strSQL.ToString(), oParam);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred in function 'DB_GetEntityDetails' : " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        #region Reset Events

        /// <summary>
        /// Runs the reset procedure and maps its outcome to a status: true gives SUCCESS and false
        /// gives ERROR.
        /// </summary>
        internal DC_Rule_Reset_Status DB_ResetEvents(String NoteMasterID, String LoginID, String FromDate, String ToDate, string RuleBatch)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oParam = new IDbDataParameter[6];
            try
            {
                oParam[0] = oConn.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String);
                oParam[1] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                // FromDate and ToDate arrive as strings but are typed Date, so the provider must
                // be able to convert their text to a date before the call runs.
                oParam[2] = oConn.GetINParameter("@FromDate", FromDate, DbType.Date);
                oParam[3] = oConn.GetINParameter("@ToDate", ToDate, DbType.Date);
                oParam[4] = oConn.GetINParameter("@RuleBatch", RuleBatch, DbType.String); //added RuleBatch column in this method to enter RuleBatch name
                // The database user name is fixed here, not taken from the caller.
                oParam[5] = oConn.GetINParameter("@DBUserName", "finiqapp", DbType.String);

                if (oConn.ExecuteStoredProc("USP_RuleReset_CSharpRuleEngine", oParam))
                {
                    return DC_Rule_Reset_Status.SUCCESS;
                }
                else
                {
                    return DC_Rule_Reset_Status.ERROR;
                }
            }
            catch (Exception ex)
            {
                // The no-rules case is found by a case-insensitive match on the message text of
                // the inner exception. If the procedure's error text changes, this turns into a
                // thrown error. A missing InnerException is also raised as a thrown error.
                if (ex.InnerException != null && ex.InnerException.Message.ToUpper().Contains("NO RULES"))
                {
                    // A no-rules reset is not treated as a failure: only a debug line is written,
                    // and the status is returned without throwing.
                    oLogger.LogDebugMessage("Error occurred in function 'DB_ResetEvents' : ");
                    return DC_Rule_Reset_Status.NO_RULES_FOUND;
                }
                else
                {
                    // Unlike the other methods, this path does not log; the caller
                    // RuleProcessing.ResetEvents logs the message before wrapping the exception
                    // again.
                    throw new PelroRioServiceException(ex);
                }
            }
            finally
            {
                oConn = null;
            }
        }
        #endregion
    }
}
