/*
 * Builds SQL text against the workflow and rule databases and returns the results as DataTables,
 * single strings or push responses. Most query methods take a fresh accessor from
 * PELRORIO_DB_FACTORY, store it in the shared oConn field and the query text in the shared SQLData
 * field, and null both in their finally blocks. Because of this, a method that calls another
 * method here (as DB_pushToken does with the button, queue-id and deal lookups) finds oConn
 * cleared afterwards, so it must get its own accessor only after those calls return or hold what
 * it needs in locals. Values placed inside quoted SQL pass through SqlLiteral, and numeric strings
 * pass through SqlNumber. Pushing a token always runs the wrapper stored procedure, and its output
 * parameter decides the message returned to the caller.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.DataContracts.UCPCTL;
using System.Data.SqlClient;
using PelroRio.Services.UCPCTL.Common;

namespace PelroRio.Services.UCPCTL.DB_Provider
{
    partial class DB_UCPCTL
    {
        #region SQL helpers
        /// <summary>
        /// Escapes a value for use inside single quotes in built SQL by doubling each quote, so
        /// "it's" becomes "it''s". It does not add the surrounding quotes; callers write those.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            // A null value stays null, and concatenating null into the SQL text adds nothing, so a
            // null argument ends up as the empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Turns a numeric string into SQL number text, or into the keyword NULL when it does not
        /// parse as a long.
        /// </summary>
        private static string SqlNumber(string value)
        {
            long number;
            // long.TryParse accepts a sign and surrounding whitespace, so " 42" gives "42" and
            // "-7" gives "-7". "abc", an empty string, null and values beyond the long range all
            // give "NULL".
            return long.TryParse(value, out number) ? number.ToString() : "NULL";
        }
        #endregion

        /// <summary>
        /// Runs a database function named by the caller in the database chosen by strDBName, either
        /// as a table-valued function (rows returned) or as a scalar function (a one-row,
        /// one-column table returned).
        /// </summary>
        internal DataTable DB_ExecuteFunction(string strFunctionName, string strDBName, string strFunctionOutputForm, string strParam)
        {
            DataTable dtDBResults = new DataTable("DUMMY");

            try
            {
                StringBuilder SQLData = new StringBuilder();
                // Matching is exact and case-sensitive. Any other name, including null, falls to
                // the default branch and uses the common database.
                switch (strDBName)
                {
                    case "CUSTOMER":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                        break;
                    case "DCD":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                        break;
                    case "DEFINITION":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        break;
                    case "PELRORIO COMMON":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;
                    case "RATES":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                        break;
                    default:
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;
                }

                // Any casing of "dataset" selects the table-valued form. A null
                // strFunctionOutputForm throws a NullReferenceException here, and the finally
                // block still runs.
                if (strFunctionOutputForm.ToUpper() == "DATASET")
                {
                    // strParam is inserted as written, so the caller must pass a complete,
                    // already-quoted argument list, for example "12,'ABC'". An empty string calls
                    // the function with no arguments.
                    SQLData.AppendLine("select * FROM dbo." + strFunctionName + "(" + strParam + ")");
                }
                else
                {
                    // The scalar call is wrapped in SET ArithAbort ON and OFF in the same batch,
                    // so the setting changes only around this call and is switched off again
                    // afterwards.
                    SQLData.AppendLine("SET ArithAbort ON");
                    SQLData.AppendLine("select dbo." + strFunctionName + "(" + strParam + ")");
                    SQLData.AppendLine("SET ArithAbort OFF");
                }
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Clears the shared accessor whether the query succeeded or threw.
                oConn = null;
            }
        }

        #region DB_GetRuleMasterDetails
        /// <summary>
        /// Reads the active Rule_Master_source rows for one template. The action type and flags
        /// choose which action classes are returned, and rows are sorted by RM_Misc2.
        /// </summary>
        public DataTable DB_GetRuleMasterDetails(long iTemplateId, string sActionType, bool IsUserFacingEvent, bool IsPackagedSchedule, string sSchedulePackagedCSV)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.AppendLine("select RM_Id,RM_Frequency, RM_Frequency_Source ,Override_StartDate,Override_EndDate, User_Facing_event  ,");
                // Gives RM_Misc2 a decimal point when it has none: "3" becomes "3.0", while "3.5"
                // is left unchanged.
                SQLData.AppendLine(" case CHARINDEX('.',isnull(rm_misc2,0))  when 0 then RM_Misc2 + '.0' else RM_Misc2 end as RM_Misc2,RM_Description,RM_Action_Class");
                SQLData.AppendLine(",RM_Seq_No,RM_FixingCurrency ,RM_SettlementCurrency ,RM_IntermediateCurrency,RM_ResetLag ,RM_ScheduleConfig ,RM_DayBasis,RM_Pre_Days   ");
                SQLData.AppendLine(",RM_Message_Format ");
                SQLData.AppendLine("from " + PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Master_source with(nolock)");
                SQLData.AppendLine("where RM_Template_ID=" + iTemplateId.ToString());
                SQLData.AppendLine("AND RM_Active_YN='Y'");
                // The packaged-schedule flag is checked first. When it is true, rows must match
                // sActionType exactly and IsUserFacingEvent is ignored.
                if (IsPackagedSchedule)
                {
                    SQLData.AppendLine("AND RM_Action_Class='" + SqlLiteral(sActionType) + "'");
                }
                else if (sActionType == "")
                {
                    // An empty action type returns everything except mutating schedules and
                    // CORPACTION-level rules.
                    SQLData.AppendLine("AND RM_Action_Class<>'Mutating Schedule'");
                    SQLData.AppendLine("AND rm_rule_level<>'CORPACTION'");
                    if (IsUserFacingEvent)
                    {
                        // Only the first character of User_Facing_Event is compared, so any value
                        // starting with 'Y' qualifies.
                        SQLData.AppendLine("And (LEFT(User_Facing_Event,1))='Y'");
                    }
                }
                else
                {
                    // Any non-empty action type, and also a null one (null is not equal to ""),
                    // returns only the mutating schedule rows.
                    SQLData.AppendLine("AND RM_Action_Class='Mutating Schedule'");
                }
                SQLData.AppendLine(" order by RM_Misc2 ");
                
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }
        #endregion

        #region DB_GetTemplateScheduleMasterDetails
        /// <summary>
        /// Loads template schedule data through a stored procedure, passing the template id as a
        /// typed parameter rather than as SQL text.
        /// </summary>
        public DataTable DB_GetTemplateScheduleMasterDetails(long iTemplateId)
        {
            IDbDataParameter[] sqlpm = new IDbDataParameter[1];
            try
            {
                // Both branches end the same way: oConn holds a fresh common-database accessor,
                // whatever it held before.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                else
                {
                    oConn = null;
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sqlpm[0] = new SqlParameter("@TemplateId", iTemplateId);
             
                return oConn.GetDataTableFromStProc("UCP_FetchTemplateScheduleData_CSharpRuleEngine", sqlpm);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                sqlpm = null;
                // Clearing oConn here means this method leaves no accessor behind for a caller to
                // reuse.
                oConn = null;
            }
        }
        #endregion

        #region DB_GetAppTableData
        /// <summary>
        /// Reads one row from a per-template application table. A first query finds the schema that
        /// owns the table, and a second query selects the row by Sr_No.
        /// </summary>
        internal DataTable DB_GetAppTableData(string sTemplateCode,long iSrNo,long EntityID)
        {
            try
            {
                DataTable dtTemplate = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                // Only active templates count; a NULL ActiveYN_Flag is treated as 'Y'.
                SQLData.AppendLine("select TM_AppUserName from " + PELRORIO_DBN.Instance().CommonDBName + "..[Template_Master] WITH (NOLOCK) WHERE Template_Code='" + SqlLiteral(sTemplateCode) + "'");
                SQLData.Append(" AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");

                dtTemplate = oConn.GetDataTable(SQLData.ToString());
                // Rows[0] throws IndexOutOfRangeException when no active template matches. A NULL
                // TM_AppUserName reads as "" through DBNull.ToString. The result is stored in the
                // shared Username field, not in a local.
                Username = dtTemplate.Rows[0].ItemArray[0].ToString();

                if (string.IsNullOrEmpty(Username))
                {
                    // Falls back to a fixed schema name when the template has no application user
                    // name.
                    Username = "PelroRioApp";
                }
                SQLData = new StringBuilder();
                // The table is addressed as common database, then the Username schema, then a
                // table named by the template code itself. For example, template code ABC with
                // user X reads the table X.ABC in the common database.
                SQLData.AppendLine("select  * from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".").Append(Username).Append(".").Append(sTemplateCode);
                SQLData.AppendLine(" WITH(NOLOCK) where Sr_No=" + iSrNo.ToString());
                
                return oConn.GetDataTable(SQLData.ToString());
               
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }
        #endregion

        #region DB_GetStaticDetails_WorkFLow
        /// <summary>
        /// Returns the template, scheme and product details for one Note_Master row, along with its
        /// Link_No (as SubTemplateId), its Template_Sr_No and the template's application user name.
        /// </summary>
        internal DataTable DB_GetStaticData(long iNoteMasterId)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                #region
                SQLData.AppendLine("SELECT NM.Template_ID,NM.Hedging_Type,tm.Template_Name,tm.Template_Code,sc.Scheme_Alias	,sc.Scheme_code	,pc.Product_Name,pc.Product_Id");
                SQLData.AppendLine(",sc.Scheme_Name " + ",NM.Link_No AS 'SubTemplateId'" + ",NM.Template_Sr_No" + ",TM.TM_AppUserName");
                SQLData.AppendLine("from ");
                SQLData.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master NM WITH (NOLOCK)");
                // These are inner joins, so a note whose template has no scheme mapping, scheme
                // code or product class returns an empty table. A template mapped to several
                // schemes returns one row per scheme.
                SQLData.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Master TM WITH (NOLOCK) ON NM.Template_ID = tm.Template_Id");
                SQLData.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Scheme_Template ST WITH (NOLOCK) on NM.Template_ID =st.ST_Template_ID");
                SQLData.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Scheme_Codes SC WITH (NOLOCK) on SC.Scheme_Code=st.ST_Scheme_Code");
                SQLData.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..product_class PC WITH (NOLOCK) on sc.Misc2=pc.Product_Id");
                SQLData.Append("where NM.Note_Master_Id =" + iNoteMasterId.ToString());
                #endregion
               
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }
        #endregion

        #region DB_GetStaticDetailsFromTemplate
        /// <summary>
        /// Same template, scheme and product details as DB_GetStaticData, but looked up by template
        /// code instead of by note.
        /// </summary>
        internal DataTable DB_GetStaticDetailsFromTemplate(string sTemplateCode)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();

                #region
                SQLData.AppendLine("SELECT TM.Template_ID,TM.Template_Name	,TM.Template_Code	,SC.Scheme_Alias	,SC.Scheme_code	,PC.Product_Name	,PC.Product_Id,SC.Scheme_Name " +
                " from ");
                
                SQLData.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Master TM WITH (NOLOCK)");
                SQLData.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Scheme_Template ST WITH (NOLOCK) on TM.Template_ID =ST.ST_Template_ID");
                SQLData.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Scheme_Codes SC WITH (NOLOCK) on SC.Scheme_Code=st.ST_Scheme_Code");
                SQLData.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..product_class PC WITH (NOLOCK) on SC.Misc2=PC.Product_Id");
               
                SQLData.AppendLine("WHERE TM.Template_Code ='" + SqlLiteral(sTemplateCode) + "'");
                // The scheme mapping must be explicitly active, while the template may be active
                // or have a NULL flag.
                SQLData.Append("AND ST.ActiveYN_Flag='Y' AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");
                #endregion
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }
        #endregion

        #region DB_GetLatestTokenId
        /// <summary>
        /// Get Latest Token ID
        /// </summary>
        /// <param name="NoteMasterID"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        internal string DB_GetLatestTokenId(string NoteMasterID, string UserID)
        {
            // The accessor is taken here and again just before the query. The second assignment is
            // the one used.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQLData = new StringBuilder();
            DataTable dtTKID = new DataTable();
            try
            {
                // The function receives a numeric note id (or NULL when it does not parse), the
                // escaped user id and an empty third argument.
                SQLData.AppendLine("select  dbo.Get_LatestTradeTokenID( " + SqlNumber(NoteMasterID) + ",'" + SqlLiteral(UserID) + "','')");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dtTKID = oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
            // A scalar select returns one row, so the usual result is that row's cell as text.
            // When the function returns SQL NULL, DBNull.ToString gives "" rather than null.
            if (dtTKID.Rows.Count > 0)
            {
                return dtTKID.Rows[0][0].ToString();
            }
            else
            {
                return null;
            }
            
        }
        #endregion

        #region DB_GetLatestQueueId
        /// <summary>
        /// Get latest QM ID
        /// </summary>
        /// <param name="NoteMasterID"></param>
        /// <param name="UserID"></param>
        /// <param name="TokenID"></param>
        /// <returns></returns>
        internal string DB_GetLatestQueueId(string NoteMasterID, string UserID, string TokenID)
        {
            // Returns the latest workflow queue id for a note, user and token as text, read from a
            // scalar function.
            SQLData = new StringBuilder();
            DataTable dtTKID = new DataTable();
            try
            {
                // All three values go into the function call: the note id as a number or NULL, and
                // the user and token ids as escaped literals.
                SQLData.AppendLine("select  dbo.Get_TradeWorkflowId_ForTrade( " + SqlNumber(NoteMasterID) + ",'" + SqlLiteral(UserID) + "','" + SqlLiteral(TokenID) + "')");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dtTKID = oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
            // An empty result table gives null. A SQL NULL value gives "", as in
            // DB_GetLatestTokenId.
            if (dtTKID.Rows.Count > 0)
            {
                return dtTKID.Rows[0][0].ToString();
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region DB_GetLastModifiedAt
        /// <summary>
        /// Reads TS_LastModified for one token instance as text, or returns null when no row
        /// matches.
        /// </summary>
        internal string DB_GetLastModifiedAt(string TokenId)
        {
            SQLData = new StringBuilder();
            DataTable dtLastModifiedAt = new DataTable();
            try
            {
                // The token id is compared as a quoted literal, so a token id that is not numeric
                // still builds valid SQL.
                SQLData.AppendLine("select TS_LastModified from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..TokenInstance WITH(NOLOCK) where TI_ID='" + SqlLiteral(TokenId) + "'");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dtLastModifiedAt = oConn.GetDataTable(SQLData.ToString());
                // The return happens inside the try block, so the finally block clears oConn and
                // SQLData after the value has been read.
                if(dtLastModifiedAt.Rows.Count>0)
                    return dtLastModifiedAt.Rows[0][0].ToString();
                else
                    return null;
            }
         catch(Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }
        #endregion

        #region DB_GetLastModifiedBy
        /// <summary>
        /// Returns who last modified a trade token, according to the scalar function.
        /// </summary>
        internal string DB_GetLastModifiedBy(string NoteMasterID, string LoginId, string TokenId, string ButtonId)
        {
            SQLData = new StringBuilder();
            DataTable dtLastModifiedBy = new DataTable();
            try
            {
                // The function's argument order is note id, token id, login id, button id, which
                // differs from this method's parameter order.
                SQLData.AppendLine("select  dbo.Get_LatestTokenModifier_TradeToken( " + SqlNumber(NoteMasterID) + ",'" + SqlLiteral(TokenId) + "','" + SqlLiteral(LoginId) + "','" + SqlLiteral(ButtonId) + "')");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dtLastModifiedBy = oConn.GetDataTable(SQLData.ToString());
                if (dtLastModifiedBy.Rows.Count > 0)
                    return dtLastModifiedBy.Rows[0][0].ToString();
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }
        #endregion

        #region DB_pushToken
        /// <summary>
        /// Pushes a workflow token to its next queue. It resolves the clicked button from the
        /// queue's button list, runs the wrapper stored procedure, reads back the new queue id and
        /// the deal, builds a response message, and may notify a client when the token changed
        /// queue.
        /// </summary>
        internal PushTokenResponse DB_pushToken(PushTokenRequest iPushTokenRequest,New_Log LogExecution)
        {
            string sStoreProcedure = string.Empty, sButton = string.Empty,ButtonID = string.Empty;
            IDbDataParameter[] Para = new IDbDataParameter[6];
            DataTable dtPushDetails = new DataTable();
            DataTable dtButtonDetails = new DataTable();
            string sTokenStatus = string.Empty;
            int QMID_beforeQMovement = 0;
            int QMID_afterQMovement = 0;
            string DestinationQueue = null;
            string SourceQueue = null;

            string dealno = null;
            string dealGroup = string.Empty;

            string sTemplateName = null;

            try
            {
                // Runs before this method takes its own accessor, because the button lookup nulls
                // oConn in its finally block.
                dtButtonDetails = DB_GetQueueButtonDetails(iPushTokenRequest.QueueId, iPushTokenRequest.UserGroup);

                PushTokenResponse iPushTokenResponse = new PushTokenResponse();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                QMID_beforeQMovement = iPushTokenRequest.QueueId;
                // Column 0 of the button query is QM_Name, so the source queue name relies on that
                // column order. An empty button list throws IndexOutOfRangeException here.
                SourceQueue = dtButtonDetails.Rows[0].ItemArray[0].ToString();
                sTemplateName = dtButtonDetails.Rows[0]["WTM_Title"].ToString();
                // DataTable.Select uses an expression syntax where quotes are doubled like SQL, so
                // SqlLiteral escapes the caption. If no caption matches, the button id and button
                // name stay empty strings and the push still runs.
                if (dtButtonDetails.Select("Caption ='" + SqlLiteral(iPushTokenRequest.ButtonName.ToString()) + "'").Count() > 0)
                {
                    DataRow[] routerows = dtButtonDetails.Select(" Caption ='" + SqlLiteral(iPushTokenRequest.ButtonName) + "'");
                    sStoreProcedure = routerows[0]["WB_Process_SP_Name"].ToString().Trim();
                    ButtonID = routerows[0]["WB_ID"].ToString();
                    // A blank procedure name on the button row defaults to USP_PUSH_NEXT. The next
                    // assignment to sStoreProcedure replaces it anyway.
                    sStoreProcedure = string.IsNullOrEmpty((sStoreProcedure)) ? "USP_PUSH_NEXT" : sStoreProcedure;
                    sButton = "PROCESS";
                }
                Para[0] = oConn.GetINParameter("@TokenID", iPushTokenRequest.TokenId.ToString(), System.Data.DbType.String);
                Para[1] = oConn.GetINParameter("@login_ID", iPushTokenRequest.UserID.ToString(), System.Data.DbType.String);
                Para[2] = oConn.GetINParameter("@button_name", sButton.Trim().ToString(), System.Data.DbType.String);
                Para[3] = oConn.GetINParameter("@button_id", ButtonID, System.Data.DbType.String);
                Para[4] = oConn.GetINParameter("@Remark", iPushTokenRequest.Remark , System.Data.DbType.String);
                // The output parameter returns the destination queue name, or a message, to the
                // code that reads Para[5] below.
                Para[5] = oConn.GetOUTParameter("@return_queue_name", 5000, System.Data.DbType.String);
                // Whatever procedure the button row named, the call always goes to this wrapper,
                // which receives the button through @button_id.
                sStoreProcedure = "USP_PUSH_NEXT_Wrapper_WFL"; //Change the USP and sp var only :  USP_PUSH_NEXT_WFL

                // The boolean result from ExecuteStoredProc is mapped to "success" or "-1". Only
                // "-1" is tested afterwards.
                sTokenStatus = oConn.ExecuteStoredProc(sStoreProcedure, Para) ? "success":"-1";

                if (sTokenStatus != "-1")
                {
                    // The queue id text is converted with Convert.ToInt32. A null string converts
                    // to 0, which later turns off the client notification.
                    iPushTokenResponse.QueueId = Convert.ToInt32(DB_GetLatestQueueId(iPushTokenRequest.NoteMasterID.ToString(), iPushTokenRequest.UserID, iPushTokenRequest.TokenId.ToString()));
                    // DB_GetDealNo is expected to return the deal number in column 0 and the deal
                    // group in column 1. No matching row makes the whole push return null, even
                    // though the procedure succeeded.
                    DataTable dtQueueName = DB_GetDealNo(iPushTokenRequest.TokenId);

                    QMID_afterQMovement = iPushTokenResponse.QueueId;   
                    if (dtQueueName.Rows.Count > 0)
                    {
                        dealno = dtQueueName.Rows[0].ItemArray[0].ToString();
                        dealGroup = dtQueueName.Rows[0].ItemArray[1].ToString();

                        // Output containing the marker "mcfailed" is passed on as the message with
                        // the marker removed. For example, "mcfailedLimit breached" becomes "Limit
                        // breached".
                        if (Para[5].Value.ToString().Contains("mcfailed"))
                        {
                            iPushTokenResponse.Message = Para[5].Value.ToString().Replace("mcfailed", "");

                        }
                        else if (Para[5].Value.ToString() == "")
                        {
                            // An empty output means the token stayed in place. In this case, and
                            // in the "mcfailed" case, QueueName is not set.
                            iPushTokenResponse.Message = "Record Amended Successfully";
                        }
                        else
                        {
                            iPushTokenResponse.Message = "Product sent to - " + Para[5].Value?.ToString() + ".";
                            iPushTokenResponse.QueueName = Para[5].Value.ToString();
                        }
                        // DestinationQueue is null unless the output named a queue.
                        DestinationQueue = iPushTokenResponse.QueueName;

                        #region NotifyClient
                        // The alert setting is read for entity 0. Any value other than true, yes
                        // or y (in any case) disables the notification.
                        if (isConfigTrueOrFalse("WF_StatusAlertEnable", 0))
                        {
                            LogExecution.debugMessage("Config: WF_StatusAlertEnable -> 'Y' ");
                            if (QMID_afterQMovement != 0)
                            {
                                // The client is notified only when the token really moved: the
                                // queue id after the push is non-zero and differs from the queue
                                // id in the request. For example, 12 to 15 notifies, but 12 to 12
                                // does not.
                                if (QMID_beforeQMovement != QMID_afterQMovement)
                                {
                                    WSWFCallBackClientProvider.NotifyClient(dealno, iPushTokenRequest.UserID.ToString(),
                                                SourceQueue, DestinationQueue, iPushTokenRequest.ButtonName,
                                                sTemplateName, iPushTokenRequest.TokenId.ToString(), dealGroup, LogExecution);
                                }
                            }
                            else
                            {
                                LogExecution.debugMessage("QMID_afterQMovement == 0 cannot notify to client");
                            }
                        }
                        else
                        {
                            LogExecution.debugMessage("Config: WF_StatusAlertEnable -> 'N'");
                        }
                        #endregion
                        return iPushTokenResponse;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    // A procedure call that failed gives null rather than an exception, so callers
                    // must check for null.
                    return null;
                }
            }
            catch (Exception eException)
            {
                throw eException;

            }
            finally
            {
                sStoreProcedure = null;
                sButton = null;
                ButtonID = null;
                Para = null;
                dtButtonDetails = null;
            }


        }

        #region ISCONFIG
        /// <summary>
        /// Reads an entity-level setting and treats "True", "Yes" or "Y" in any letter case as
        /// true. Null, empty, any other text such as "1", or an exception from the config lookup
        /// all give false.
        /// </summary>
        internal bool isConfigTrueOrFalse(string configName, long entityId)
        {
            Boolean bCorpActionEnabled = false;
            try
            {
                string value = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(configName, entityId, "");
				if (value == null || string.IsNullOrEmpty(value))
                {
                    bCorpActionEnabled = false;
                }


                // string.Compare with ignoreCase true does not throw on null; a null value simply
                // fails all three comparisons.
                if ((string.Compare(value, "True", true) == 0) || (string.Compare(value, "Yes", true) == 0) || (string.Compare(value, "Y", true) == 0))
                {
                    bCorpActionEnabled = true;
                }
                else
                {
                    bCorpActionEnabled = false;
                }
            }
            catch (Exception)
            {
                bCorpActionEnabled = false;
            }

            return bCorpActionEnabled;
        }
        #endregion
        #endregion

        #region DB_pushToken_Schedule
        /// <summary>
        /// The schedule variant of DB_pushToken. It uses the schedule button query and a
        /// 100-character output parameter, confirms the result through DB_GetQueueName instead of
        /// the deal lookup, and sends no client notification.
        /// </summary>
        internal PushTokenResponse DB_pushToken_Schedule(PushTokenRequest iPushTokenRequest)
        {
            string sStoreProcedure = string.Empty, sButton = string.Empty, ButtonID = string.Empty;
            IDbDataParameter[] Para = new IDbDataParameter[6];
            DataTable dtPushDetails = new DataTable();
            DataTable dtButtonDetails = new DataTable();

            try
            {
                // Runs before oConn is set, for the same reason as in DB_pushToken: the lookup
                // clears oConn when it finishes.
                dtButtonDetails = DB_GetQueueButtonDetails_Schedule(iPushTokenRequest.QueueId, iPushTokenRequest.UserGroup);
                PushTokenResponse iPushTokenResponse = new PushTokenResponse();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The caption match works as in DB_pushToken. With no match, the wrapper is called
                // with an empty button name and an empty button id.
                if (dtButtonDetails.Select("Caption ='" + SqlLiteral(iPushTokenRequest.ButtonName.ToString()) + "'").Count() > 0)
                {
                    DataRow[] routerows = dtButtonDetails.Select(" Caption ='" + SqlLiteral(iPushTokenRequest.ButtonName) + "'");
                    sStoreProcedure = routerows[0]["WB_Process_SP_Name"].ToString().Trim();
                    ButtonID = routerows[0]["WB_ID"].ToString();
                    sStoreProcedure = string.IsNullOrEmpty((sStoreProcedure)) ? "USP_PUSH_NEXT" : sStoreProcedure;
                    sButton = "PROCESS";
                }


                Para[0] = oConn.GetINParameter("@TokenID", iPushTokenRequest.TokenId.ToString(), System.Data.DbType.String);
                Para[1] = oConn.GetINParameter("@login_ID", iPushTokenRequest.UserID.ToString(), System.Data.DbType.String);
                Para[2] = oConn.GetINParameter("@button_name", sButton.Trim().ToString(), System.Data.DbType.String);
                Para[3] = oConn.GetINParameter("@button_id", ButtonID, System.Data.DbType.String);
                Para[4] = oConn.GetINParameter("@Remark", iPushTokenRequest.Remark, System.Data.DbType.String);
                // The output size is 100 here, against 5000 in DB_pushToken, so a longer returned
                // queue name or message is limited by this size.
                Para[5] = oConn.GetOUTParameter("@return_queue_name", 100, System.Data.DbType.String); ;
                sStoreProcedure = "USP_PUSH_NEXT_Wrapper_WFL"; //Change the USP and sp var only :  USP_PUSH_NEXT_WFL

                bool PushStatus = false;
                PushStatus = oConn.ExecuteStoredProc(sStoreProcedure, Para);

                // A failed procedure call returns null without querying the queue.
                if (PushStatus == true)
                {
                    iPushTokenResponse.QueueId = Convert.ToInt32(DB_GetLatestQueueId(iPushTokenRequest.NoteMasterID.ToString(), iPushTokenRequest.UserID, iPushTokenRequest.TokenId.ToString()));
                    // The queue-name lookup only decides between returning a response and
                    // returning null; its row data is not used in the message.
                    if (DB_GetQueueName(iPushTokenResponse.QueueId, iPushTokenRequest.NoteMasterID, iPushTokenRequest.TokenId).Rows.Count > 0)
                    {
                        // The message rules match DB_pushToken: a marker-stripped failure text, an
                        // amendment notice for empty output, or the destination queue name.
                        if (Para[5].Value.ToString().Contains("mcfailed"))
                        {
                            iPushTokenResponse.Message = Para[5].Value.ToString().Replace("mcfailed", "");
                            return iPushTokenResponse;
                        }
                        else if (Para[5].Value.ToString() == "")
                        {
                            iPushTokenResponse.Message = "Record Amended Successfully";
                            return iPushTokenResponse;
                        }
                        else
                        {
                            iPushTokenResponse.Message = "Product sent to - " + Para[5].Value?.ToString() + ".";
                            iPushTokenResponse.QueueName = Para[5].Value.ToString();
                            return iPushTokenResponse;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception eException)
            {
                throw eException;

            }
            finally
            {
                sStoreProcedure = null;
                sButton = null;
                ButtonID = null;
                Para = null;
                dtButtonDetails = null;
            }
        }
        #endregion

        #region DB_pushTokenInterFace
        /// <summary>
        /// Pushes a token with a button id supplied by the caller, with no lookup of the queue's
        /// buttons, and reports only whether the wrapper procedure succeeded.
        /// </summary>
        internal bool DB_pushTokenInterFace(PushTokenRequest iPushTokenRequest, string sButtonID)
        {
            string sStoreProcedure = string.Empty, sButton = string.Empty;
            IDbDataParameter[] Para = new IDbDataParameter[6];
            DataTable dtPushDetails = new DataTable();
            DataTable dtButtonDetails = new DataTable();

            try
            {
                PushTokenResponse iPushTokenResponse = new PushTokenResponse();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The button name is always PROCESS here, the same value the other push methods
                // send after a caption match.
                sButton = "PROCESS";

                Para[0] = oConn.GetINParameter("@TokenID", iPushTokenRequest.TokenId.ToString(), System.Data.DbType.String);
                Para[1] = oConn.GetINParameter("@login_ID", iPushTokenRequest.UserID.ToString(), System.Data.DbType.String);
                Para[2] = oConn.GetINParameter("@button_name", sButton, System.Data.DbType.String);
                Para[3] = oConn.GetINParameter("@button_id", sButtonID, System.Data.DbType.String);
                Para[4] = oConn.GetINParameter("@Remark", iPushTokenRequest.Remark, System.Data.DbType.String);
                Para[5] = oConn.GetOUTParameter("@return_queue_name", 100, System.Data.DbType.String); ;

                // Uses the same wrapper as the other push methods. Because this method has no
                // finally block, oConn stays set to this accessor after it returns.
                sStoreProcedure = "USP_PUSH_NEXT_Wrapper_WFL"; //Change the USP and sp var only :  USP_PUSH_NEXT_WFL
                bool PushStatus = false;
                PushStatus = oConn.ExecuteStoredProc(sStoreProcedure, Para);

                if (PushStatus == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception eException)
            {
                throw eException;

            }
        }

        #endregion

        #region  DB_GetQueueButtonDetails
        /// <summary>
        /// Get Button Details   
        /// </summary>
        /// <param name="iQueueId"></param>
        /// <param name="sUserGroup"></param>
        /// <returns></returns>
        internal DataTable DB_GetQueueButtonDetails(long iQueueId, string sUserGroup)
        {
            // Returns the active buttons mapped to a queue that the given user group may use, each
            // with its queue name, caption, execution settings, success queue and workflow title,
            // sorted by display priority.
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // QM_Name must stay the first selected column, because DB_pushToken reads the
                // source queue name by position 0.
                SQLData.AppendLine(" SELECT QM_Name,WB.WB_ID");
                SQLData.AppendLine(" ,WB.WB_Caption AS Caption");
                SQLData.AppendLine(" ,WB.WB_execution_object_type As Mode ");
                SQLData.AppendLine(" ,WB.WB_execution_object_subtype [ModeValue]");
                SQLData.AppendLine(" ,WB.WB_Process_SP_Name");
                SQLData.AppendLine(" ,WB.WB_execution_object_type_sec");
                SQLData.AppendLine(" ,WB.WB_execution_object_subtype_sec");
                SQLData.AppendLine(" ,WB.WB_Display_Priority");
                SQLData.AppendLine(" ,QBM.QBM_WB_ID");
                SQLData.AppendLine(" ,QBM.QBM_Enabled_YN,WB.WB_Color_YN,WB.WB_Visible_YN,WB_Process_Success_Queue_ID");
                SQLData.AppendLine("	,WB.WB_Enable_YN");
                SQLData.AppendLine(",WB.WB_Remark1");
                SQLData.AppendLine(",WB.WB_Misc5");
                SQLData.AppendLine(",WTM.WTM_Title");
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..workflow_buttons WB WITH (NOLOCK)");
                // The user-group filter is part of the join condition, so buttons not mapped to
                // this group are left out entirely.
                SQLData.AppendLine("  join " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Button_User_Group_Map WBUGM with(nolock) on  WBUGM.BUG_Button_ID=WB.WB_ID and WBUGM.BUG_Group_ID ='" + SqlLiteral(sUserGroup) + "'");
                SQLData.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Button_Mapping QBM WITH (NOLOCK)");
                SQLData.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + "..QUEUEMASTER QM WITH (NOLOCK)");
                // Joining Workflow_Type_Master supplies WTM_Title. A queue without a matching
                // workflow type returns no buttons, which makes DB_pushToken fail at Rows[0].
                SQLData.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master WTM WITH (NOLOCK) on QM.QM_Workflow_Type_Id = WTM.WTM_Id");
                SQLData.AppendLine(" WHERE WB.WB_ID = QBM.QBM_WB_ID");
                SQLData.AppendLine(" AND QBM.QBM_QM_ID = QM.QM_ID and WB.WB_Active_YN='Y'");
                // The queue id is a long formatted as a number, so no quoting is needed.
                SQLData.AppendLine(" AND QBM.QBM_QM_ID =" + iQueueId.ToString());
                SQLData.AppendLine(" ORDER BY WB.WB_Display_Priority");

                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }
        #endregion

        #region DB_GetQueueButtonDetails
        /// <summary>
        /// Used for Schedules.
        /// Get Button Details
        /// </summary>
        /// <param name="iQueueId"></param>
        /// <param name="sUserGroup"></param>
        /// <returns></returns>
        internal DataTable DB_GetQueueButtonDetails_Schedule(long iQueueId, string sUserGroup)
        {
            // Returns the active buttons mapped to a queue for the schedule push. The first column
            // is WB_ID, and neither QM_Name nor WTM_Title is selected.
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine(" SELECT WB.WB_ID");
                SQLData.AppendLine(" ,WB.WB_Caption AS Caption");
                SQLData.AppendLine(" ,WB.WB_execution_object_type As Mode ");
                SQLData.AppendLine(" ,WB.WB_execution_object_subtype [ModeValue]");
                SQLData.AppendLine(" ,WB.WB_Process_SP_Name");
                SQLData.AppendLine(" ,WB.WB_execution_object_type_sec");
                SQLData.AppendLine(" ,WB.WB_execution_object_subtype_sec");
                SQLData.AppendLine(" ,WB.WB_Display_Priority");
                SQLData.AppendLine(" ,QBM.QBM_WB_ID");
                SQLData.AppendLine(" ,QBM.QBM_Enabled_YN,WB.WB_Color_YN,WB.WB_Visible_YN,WB_Process_Success_Queue_ID");
                SQLData.AppendLine("	,WB.WB_Enable_YN");
                SQLData.AppendLine(",WB.WB_Remark1");
                SQLData.AppendLine(",WB.WB_Misc5");
                // This query has no user-group join, so every active button mapped to the queue is
                // returned regardless of sUserGroup.
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..workflow_buttons WB WITH (NOLOCK)");
                SQLData.AppendLine(" , " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Button_Mapping QBM WITH (NOLOCK)");
                SQLData.AppendLine(" , " + PELRORIO_DBN.Instance().CommonDBName + "..QUEUEMASTER QM WITH (NOLOCK)");
                SQLData.AppendLine(" WHERE WB.WB_ID = QBM.QBM_WB_ID");
                SQLData.AppendLine(" AND QBM.QBM_QM_ID = QM.QM_ID and WB.WB_Active_YN='Y'");
                SQLData.AppendLine(" AND QBM.QBM_QM_ID =" + iQueueId.ToString());
                // Sorting by display priority decides which row DataTable.Select lists first when
                // two buttons share a caption.
                SQLData.AppendLine(" ORDER BY WB.WB_Display_Priority");

                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }
        #endregion
    }
}
