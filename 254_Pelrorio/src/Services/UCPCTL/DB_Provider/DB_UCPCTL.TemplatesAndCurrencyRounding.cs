/*
 * Reads template, rule, schedule, workflow, customer and currency-rounding data through a data
 * accessor, mostly from the common database and sometimes from tables in the definition database.
 * Almost every method first replaces the shared oConn field with a fresh accessor from the
 * factory, builds SQL in a StringBuilder (often the shared SQLData field), runs it, and in many
 * cases nulls both fields in a finally block. Because these fields are shared, each method sets
 * them itself rather than relying on a value left by an earlier call. GetFirstValue reads through
 * whatever oConn holds, so callers must assign oConn before using it. Errors become FaultException
 * in some methods, a wrapped Exception in one, and are rethrown in the rest.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PelroRio.SVCLib.Core.DB;
using System.Text;
using System.ServiceModel;
using System.Data.SqlClient;



namespace PelroRio.Services.UCPCTL.DB_Provider
{
    internal partial class DB_UCPCTL
    {
        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted literal in a DataTable.Select
        /// filter; for example O'Neil becomes O''Neil. A null value becomes an empty string, so the
        /// filter compares against ''.
        /// </summary>
        private static string ToFilterLiteral(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the first column of the first row as text. It returns defaultValue when there
        /// are no rows, no columns, or the cell is null or DBNull. For example, the rounding
        /// lookups pass "0", so a currency with no row yields 0 decimal places.
        /// </summary>
        private string GetFirstValue(string sql, string defaultValue, params IDbDataParameter[] parameters)
        {
            // Uses whatever accessor is in oConn at call time, so the caller must have set it
            // first.
            DataTable dt = oConn.GetDataTable(sql, parameters);
            if (dt.Rows.Count > 0 && dt.Columns.Count > 0 && dt.Rows[0][0] != null && dt.Rows[0][0] != DBNull.Value)
            {
                return dt.Rows[0][0].ToString();
            }
            return defaultValue;
        }

        /// <summary>
        /// Returns active templates with their product id, scheme code, name, id and code. When
        /// StaticList is true, the list is narrowed to the template ids mapped in the static access
        /// matrix for the first matching target. Login is checked first, then user group, then
        /// entity.
        /// </summary>
        public DataTable DB_GetAllTemplates(string usergroup, string loginId, string entityId, bool StaticList,string Application)
        {
            StringBuilder GetConfiguredUsers = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
             DataTable QueryResult =new DataTable();
            List<IDbDataParameter> objParams = new List<IDbDataParameter>();
            try
            {
                // The whole matrix is loaded first so the target checks below can run in memory
                // with DataTable.Select, before the second batch is built.
                GetConfiguredUsers.AppendLine("select USAM_Type,USAM_Target_Value from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Static_Access_Matrix with (nolock) ");
                        QueryResult = oConn.GetDataTable(GetConfiguredUsers.ToString());

                // The builder is replaced so the second batch does not contain the matrix query.
                GetConfiguredUsers = new StringBuilder();

                if (StaticList)
                {
                    // @sValues receives the mapped comma-separated id list, and @Dealer_Templates
                    // holds the ids parsed from it.
                    GetConfiguredUsers.AppendLine("DECLARE @sValues NVARCHAR(MAX) = '' ");
                    GetConfiguredUsers.AppendLine("Declare @count nvarchar(max)");
                    GetConfiguredUsers.AppendLine("DECLARE @Dealer_Templates TABLE (Template_ID BIGINT)");

                    // The comparisons are case-insensitive through ToUpper. For example,
                    // "Postcard" reads USAM_MappedPostcardTemplates.
                    if (Application.ToUpper() == "DEAL ENTRY")
                    {
                    GetConfiguredUsers.AppendLine("select @sValues = USAM_MappedTemplates ");
                    }
                    else if(Application.ToUpper() == "MULTIUCP")
                    {
                        GetConfiguredUsers.AppendLine("select @sValues = USAM_MappedMultiUCPTemplates ");
                    }
                    else if(Application.ToUpper() == "POSTCARD")
                    {
                        GetConfiguredUsers.AppendLine("select @sValues = USAM_MappedPostcardTemplates ");
                    }

                    GetConfiguredUsers.AppendLine("from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Static_Access_Matrix with (nolock) ");
                        // The first type whose row matches decides the WHERE clause, and later
                        // types are not consulted. Here the value is embedded as a quoted filter
                        // literal, while the SQL below receives it as a parameter.
                        if (QueryResult.Select("USAM_Type = 'Login' AND USAM_Target_Value = '" + ToFilterLiteral(loginId) + "'").Length != 0)
                        {
                            // The SQL filter is on the target value alone. The type was already
                            // checked in memory above.
                            GetConfiguredUsers.AppendLine("where USAM_Target_Value = @TargetValue");
                            objParams.Add(oConn.GetINParameter("@TargetValue", loginId ?? string.Empty, DbType.String));
                        }
                        else if (QueryResult.Select("USAM_Type = 'User Group' AND USAM_Target_Value = '" + ToFilterLiteral(usergroup) + "'").Length != 0)
                        {
                            GetConfiguredUsers.AppendLine("where USAM_Target_Value = @TargetValue");
                            objParams.Add(oConn.GetINParameter("@TargetValue", usergroup ?? string.Empty, DbType.String));
                        }
                        else if (QueryResult.Select("USAM_Type = 'Entity' AND USAM_Target_Value = '" + ToFilterLiteral(entityId) + "'").Length != 0)
                        {
                            GetConfiguredUsers.AppendLine("where USAM_Target_Value = @TargetValue");
                            objParams.Add(oConn.GetINParameter("@TargetValue", entityId ?? string.Empty, DbType.String));
                        }
                        else
                        {
                            // No row is selected, so @sValues keeps the value it was declared
                            // with.
                            GetConfiguredUsers.AppendLine("where 1 = 0");
                        }
                    GetConfiguredUsers.AppendLine("INSERT INTO @Dealer_Templates ");
                    // ParmsToList is given the id list and a comma separator, and its rows fill
                    // @Dealer_Templates.
                    GetConfiguredUsers.AppendLine("SELECT * FROM [dbo].[ParmsToList](@sValues, ',')");
                    GetConfiguredUsers.AppendLine("select @count = count(*) from @Dealer_Templates");

                    // If any ids were parsed, the first SELECT inner-joins on them and returns
                    // only those templates. For example, ids 12 and 15 return just those two, if
                    // they are active and linked to a scheme. Otherwise the else branch returns
                    // every active template with the same columns, so callers always get one
                    // result shape.
                    GetConfiguredUsers.AppendLine("if @count > 0");
                    GetConfiguredUsers.AppendLine("SELECT PC.Product_Id ");
                    GetConfiguredUsers.AppendLine(",SC.Scheme_Code ");
                    GetConfiguredUsers.AppendLine(",TM.Template_Name ");
                    GetConfiguredUsers.AppendLine(",ST_Template_ID AS Template_ID ");
                    GetConfiguredUsers.AppendLine(",TM.Template_Code ");
                    GetConfiguredUsers.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH (NOLOCK)");
                    GetConfiguredUsers.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC WITH (NOLOCK) ON pc.Product_Id = sc.Misc2 ");
                    GetConfiguredUsers.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST WITH (NOLOCK) ON st.ST_Scheme_Code = sc.Scheme_Code ");
                    GetConfiguredUsers.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH (NOLOCK) ON TM.Template_id = st.ST_Template_ID ");
                    GetConfiguredUsers.AppendLine("INNER JOIN @Dealer_Templates DT on TM.Template_Id = DT.Template_ID");

                    // ISNULL treats a template with a null flag as active.
                    GetConfiguredUsers.AppendLine(" where ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");
                    GetConfiguredUsers.AppendLine("Order By Template_Name");   
                    GetConfiguredUsers.AppendLine("else");
                    GetConfiguredUsers.AppendLine("SELECT PC.Product_Id ");
                    GetConfiguredUsers.AppendLine(",SC.Scheme_Code ");
                    GetConfiguredUsers.AppendLine(",TM.Template_Name ");
                    GetConfiguredUsers.AppendLine(",ST_Template_ID AS Template_ID ");
                    GetConfiguredUsers.AppendLine(",TM.Template_Code ");
                    GetConfiguredUsers.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH (NOLOCK)");
                    GetConfiguredUsers.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC WITH (NOLOCK) ON pc.Product_Id = sc.Misc2 ");
                    GetConfiguredUsers.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST WITH (NOLOCK) ON st.ST_Scheme_Code = sc.Scheme_Code ");
                    GetConfiguredUsers.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH (NOLOCK) ON TM.Template_id = st.ST_Template_ID ");
                    GetConfiguredUsers.AppendLine(" where ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");
                    GetConfiguredUsers.AppendLine("Order By Template_Name");
                }
                else
                {
                    // Without the static list, every active template linked to a scheme and a
                    // product is returned, with no access filtering.
                    GetConfiguredUsers.AppendLine("SELECT PC.Product_Id ");
                    GetConfiguredUsers.AppendLine(",SC.Scheme_Code ");
                    GetConfiguredUsers.AppendLine(",TM.Template_Name ");
                    GetConfiguredUsers.AppendLine(",ST_Template_ID AS Template_ID ");
                    GetConfiguredUsers.AppendLine(",TM.Template_Code ");
                    GetConfiguredUsers.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH (NOLOCK)");
                    GetConfiguredUsers.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC WITH (NOLOCK) ON pc.Product_Id = sc.Misc2 ");
                    GetConfiguredUsers.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST WITH (NOLOCK) ON st.ST_Scheme_Code = sc.Scheme_Code ");
                    GetConfiguredUsers.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH (NOLOCK) ON TM.Template_id = st.ST_Template_ID ");
                    GetConfiguredUsers.AppendLine(" where ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");
                    GetConfiguredUsers.AppendLine("Order By Template_Name");
                }
                // objParams is empty unless one of the matrix checks added @TargetValue.
                return oConn.GetDataTable(GetConfiguredUsers.ToString(), objParams.ToArray());
            }
            catch (Exception Exp)
            {
                // Only the innermost exception's message reaches the service caller, carried in a
                // FaultException.
                throw new FaultException(Exp.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Runs caller-supplied SQL as a scalar query against the common database and returns the
        /// result as text. Failures become FaultException with the base message.
        /// </summary>
        public string ExecuteScalarSQL(string sSql)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                string iTemp = oConn.ExecuteScalar(sSql.ToString(), "0").ToString();
                return iTemp;
            }
            catch (Exception Exp)
            {
                throw new FaultException(Exp.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Runs caller-supplied SQL against the common database and returns all rows. Failures
        /// become FaultException with the base message.
        /// </summary>
        public DataTable ExecuteDataTableSQL(string sSql)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                DataTable dtTemp = oConn.GetDataTable(sSql.ToString());
                return dtTemp;
            }
            catch (Exception Exp)
            {
                throw new FaultException(Exp.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Looks up an id by name through the scalar function UCP_Get_RM_ID and returns the first
        /// cell as text. It returns null when no row comes back. A NULL function result becomes ""
        /// through DBNull's ToString.
        /// </summary>
        public string getRMIDfromRMName(string sRMName)
        {
            StringBuilder SQLData = new StringBuilder();
            IDbDataParameter[] objParams = new IDbDataParameter[1];
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQLData.AppendLine("select  dbo.UCP_Get_RM_ID( @RMName)");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                objParams[0] = oConn.GetINParameter("@RMName", sRMName ?? string.Empty, DbType.String);
                DataTable iResult = oConn.GetDataTable(SQLData.ToString(), objParams);
                
                // A scalar-function SELECT returns one row, so the null branch only applies if the
                // accessor yields no rows.
                if (iResult.Rows.Count > 0) { return iResult.Rows[0][0].ToString(); }
                else { return null; }
            }
            catch (Exception exp) { throw exp; }
            finally { oConn = null; SQLData = null; }
        }

        /// <summary>
        /// Passes sCustID to the table-valued function Get_CustomerBookId and returns the first
        /// column of its first row. It returns an empty string when there is no row or the value is
        /// NULL. The function name is unqualified, so it resolves in the accessor's database.
        /// </summary>
        public string getBookIDfromBookName(string sCustID)
        {
            StringBuilder SQLData = new StringBuilder();
            IDbDataParameter[] objParams = new IDbDataParameter[1];
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            string sBookId = string.Empty;
            try
            {
                SQLData.AppendLine("select  * from Get_CustomerBookId( @CustID)");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                objParams[0] = oConn.GetINParameter("@CustID", sCustID ?? string.Empty, DbType.String);
                // sBookId still holds string.Empty here, so it acts as GetFirstValue's fallback.
                sBookId = GetFirstValue(SQLData.ToString(), sBookId, objParams);
                return sBookId;
            }
            catch (Exception exp) { throw exp; }
            finally { oConn = null; SQLData = null; }
        }
        
        /// <summary>
        /// Returns the distinct, non-empty frequency sources of active rule and schedule rows for
        /// one template. UNION ALL combines both tables, and the outer DISTINCT collapses
        /// duplicates, so a source present in both tables appears once.
        /// </summary>
        internal DataTable DB_GetScheduleCSVS(string templateID)
        {
            this.SQLData = new StringBuilder();
            this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            List<IDbDataParameter> objParams = new List<IDbDataParameter>();
            try
            {
                this.SQLData.AppendLine("SELECT DISTINCT (RM_Frequency_Source) FROM (");
                // The next AppendLine text follows with(NOLOCK) without a space, which T-SQL
                // accepts because the closing parenthesis ends the token.
                this.SQLData.AppendLine("select RM_Frequency_Source from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Master_Source with(NOLOCK)");
                this.SQLData.AppendLine("where RM_Template_ID= @TemplateID and RM_Active_YN='Y' and RM_Frequency_Source <> ''");
                this.SQLData.AppendLine("UNION ALL");
                this.SQLData.AppendLine(" select tsm_frequency_source as  RM_Frequency_Source from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..template_schedule_master  with(NOLOCK)");
                // The trailing A names the derived table, which SQL Server requires for a subquery
                // in FROM.
                this.SQLData.AppendLine("where TSM_Template_ID=@TemplateID and TSM_Active_YN='Y' and TSM_Frequency_Source<>'')A");
                objParams.Add(this.oConn.GetINParameter("@TemplateID", templateID, DbType.String));

                return this.oConn.GetDataTable(this.SQLData.ToString(), objParams.ToArray());
            }
            catch (Exception exp)
            { throw exp; }
            finally
            {
                this.oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns every column of the active rules for one note, ordered by RM_Seq_No. When
        /// IsUserFacingYN is true, only user-facing events are kept. The id is written as a quoted
        /// literal; for example, 42 becomes RM_Note_Master_ID='42', and SQL Server converts it for
        /// the comparison.
        /// </summary>
        public DataTable DB_GetRuleMasterData(long iNoteMasterID,bool IsUserFacingYN)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT * ");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master RM WITH (NOLOCK)");
                SQLData.AppendLine("where  RM_Note_Master_ID='" + iNoteMasterID + "'");
                SQLData.AppendLine("AND  RM_Active_YN='Y'");
                if (IsUserFacingYN)
                {
                    SQLData.AppendLine("AND RM.User_Facing_event='Y'");
                }
                SQLData.AppendLine("ORDER BY RM_Seq_No");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception exp)
            { throw exp; }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Sends four DataTables as table-valued parameters, plus a note id and mode flags, to the
        /// stored procedure UCP_SaveRulesAndSchedule and returns its result set. Each DataTable's
        /// columns must match the procedure's table type.
        /// </summary>
        internal DataTable DB_ScheduleCreation(DataTable dtRuleSchedule, DataTable dtProductSchedule, DataTable dtMutationScehdule, DataTable dtPackageSchedule, int iNoteMasterId, string sIUMode, string isScheduleChanged,string isMutationChanged,string sUCPMODE)
        {
            IDbDataParameter[] objParams = new IDbDataParameter[9];
            try
            {
                // Both branches end with a fresh accessor, so any accessor left in oConn by an
                // earlier call is replaced.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                else
                {
                    oConn = null;
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                objParams[0] = new SqlParameter("@NoteMasterID", iNoteMasterId);
                // SqlParameter infers a structured (table-valued) type from a DataTable value, so
                // no SqlDbType is set.
                objParams[1] = new SqlParameter("@RuleSchedule", dtRuleSchedule);
                objParams[2] = new SqlParameter("@ProductSchedule", dtProductSchedule);
                objParams[3] = new SqlParameter("@MutatingSchedule", dtMutationScehdule);
                objParams[4] = new SqlParameter("@PackageSchedule", dtPackageSchedule);
                objParams[5] = new SqlParameter("@InsertUpdateMode", sIUMode);
                objParams[6] = new SqlParameter("@ScheduleChangedFlag", isScheduleChanged);
                objParams[7] = new SqlParameter("@MutationChangedFlag", isMutationChanged);
                objParams[8] = new SqlParameter("@EntryMode", sUCPMODE);
                return oConn.GetDataTableFromStProc("UCP_SaveRulesAndSchedule", objParams);

            }
            catch (Exception exp)
            { throw exp; }
            finally
            {
                objParams = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Returns the active basket function definitions for a template. BAFD columns are renamed
        /// to UFD_-prefixed names, and a constant FunctionMode of 'Custom' is added. BAFD_Misc1 is
        /// exposed both as Priority and as UFD_Misc1, and also orders the rows.
        /// </summary>
        internal DataTable DB_getBasketEntryFunctionDetails(Int64 templateId)
        {
            DataTable dtBasketFunctionDetails = null;
            SQLData = new StringBuilder();
            try
            {
                SQLData.AppendLine("SELECT 'Custom' as 'FunctionMode' ,");
                SQLData.AppendLine("[BAFD_ID] as 'UFD_ID',");
                SQLData.AppendLine("BAFD_Mode as 'Event',ISNULL([BAFD_Restrict_WFL_Button],'')as Restrict_WFL_Button,[BAFD_Misc1] as 'Priority'");
                SQLData.AppendLine(",[BAFD_Function_Type] as UFD_Function_Type ");
                SQLData.AppendLine(",[BAFD_DB_Name] as UFD_DB_Name");
                SQLData.AppendLine(",[BAFD_Class_Name] as UFD_Class_Name");
                SQLData.AppendLine(",[BAFD_Function_Name] as UFD_Function_Name");
                SQLData.AppendLine(",[BAFD_Target_Field] as UFD_Target_Field");
                SQLData.AppendLine(",[BAFD_Function_Output_Form] as UFD_Function_Output_form,[BAFD_Function_Prototype] as UDF_Function_Prototype");
                SQLData.AppendLine(",[BAFD_Tab_Name] as UFD_Tab_Name ,[BAFD_Tab_Type] as UFD_Tab_Type,[BAFD_Mode] as UFD_Mode,[BAFD_Event] as UFD_Event,[BAFD_CSV_Input] as UFD_CSV_Input");
                SQLData.AppendLine(",[BAFD_Cascade_YN] as UFD_Cascade_YN ");
                // 'Both', 'All', NULL and empty all expand to the full list 'Deal Entry,Deal
                // Details,Interface'. Any other value, such as 'Interface', passes through
                // unchanged.
                SQLData.AppendLine(",case isnull(BAFD_Execution,'') when 'Both' then 'Deal Entry,Deal Details,Interface' WHEN 'All' THEN 'Deal Entry,Deal Details,Interface' when '' then 'Deal Entry,Deal Details,Interface' else BAFD_Execution end as 'Function_Execution'");
                SQLData.AppendLine(",[BAFD_Reference_Object_CSV] as UFD_Reference_Object_CSV");
                SQLData.AppendLine(",[BAFD_Restrict_WFL_Button] as UFD_Restrict_WFL_Button,[BAFD_Remote_Acnt_LogIN] as UFD_Remote_Acnt_LogIN");
                SQLData.AppendLine(",[BAFD_cacheYN] as UFD_cacheYN,[BAFD_Misc1] as UFD_Misc1,[BAFD_Misc2] as UFD_SampleRequest");
                SQLData.AppendLine(" ,[BAFD_Misc3] as UFD_Misc3");
                SQLData.AppendLine(",[BAFD_Misc4] as UFD_SampleResponse");
                SQLData.AppendLine(",[BAFD_Misc5] as UFD_Parameter_CSV");
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Basket_Array_Function_Definition with(nolock)");
                SQLData.AppendLine("where  BAFD_Template_ID= " + templateId);
                SQLData.AppendLine("AND BAFD_Active_YN='Y'");
                SQLData.AppendLine(" order by BAFD_Misc1 ASC");
                // The accessor is created only after the SQL text is built. Any failure is
                // rethrown as an Exception naming the template id and the base message.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dtBasketFunctionDetails = oConn.GetDataTable(SQLData.ToString());
                
            }
            catch (Exception e)
            {
                throw new Exception("Exception while fetching basket function details for Template id '" + templateId + "' :" + e.GetBaseException().Message);
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
            return dtBasketFunctionDetails;
        }
        /// <summary>
        /// Reads the amount decimal places for a currency code from AssetDef in the definition
        /// database. A missing row or NULL value gives 0. Convert.ToInt32 throws if the stored text
        /// is not an integer.
        /// </summary>
        internal int GetCurrencyRounding_AmountDecimalPlacesFromDbQuery(string Currency)
        {
            try
            {
                SQLData = new StringBuilder();
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("SELECT DecimalAmount");
                // The accessor is opened on the common database, but the table is named with its
                // database, so the query reaches the definition database.
                SQLData.AppendLine("FROM   [" + PELRORIO_DBN.Instance().DefinitionDBName + "].[DBO].[AssetDef] WITH(NOLOCK)");
                SQLData.AppendLine("WHERE  Code = @Currency");
                IDbDataParameter[] objParams = { oConn.GetINParameter("@Currency", Currency ?? string.Empty, DbType.String) };
                return Convert.ToInt32(GetFirstValue(SQLData.ToString(), "0", objParams));
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Same lookup as the amount version, but reads DecimalRate. A missing row or NULL value
        /// gives 0.
        /// </summary>
        internal int GetCurrencyRounding_RateDecimalPlacesFromDbQuery(string Currency)
        {
            try
            {
                SQLData = new StringBuilder();
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("SELECT DecimalRate");
                SQLData.AppendLine("FROM   [" + PELRORIO_DBN.Instance().DefinitionDBName + "].[DBO].[AssetDef] WITH(NOLOCK)");
                SQLData.AppendLine("WHERE  Code = @Currency");
                IDbDataParameter[] objParams = { oConn.GetINParameter("@Currency", Currency ?? string.Empty, DbType.String) };
                return Convert.ToInt32(GetFirstValue(SQLData.ToString(), "0", objParams));
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Reads rate decimal places for a currency-pair code from CrossDef instead of AssetDef. A
        /// missing pair gives 0.
        /// </summary>
        internal int GetCurrencyPairRounding_RateDecimalPlacesFromDbQuery(string CurrencyPair)
        {
            try
            {
                SQLData = new StringBuilder();
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("SELECT Decimalrate");
                SQLData.AppendLine("FROM   [" + PELRORIO_DBN.Instance().DefinitionDBName + "].[DBO].[CrossDef] WITH (NOLOCK)");
                SQLData.AppendLine("WHERE Code = @CurrencyPair");
                IDbDataParameter[] objParams = { oConn.GetINParameter("@CurrencyPair", CurrencyPair ?? string.Empty, DbType.String) };

                return Convert.ToInt32(GetFirstValue(SQLData.ToString(), "0", objParams));
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Finds the note for an electronic order whose Misc1 equals the RFQ id. It returns the
        /// first row's id, or "" when none matches.
        /// </summary>
        public string DB_GetNoteMasterIDFromRFQID(string sRFQID)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            List<IDbDataParameter> objParams = new List<IDbDataParameter>();
                       try
            {
                
                string sRetValue = "";

                SQLData.AppendLine("select NM.Note_Master_Id  from " + PELRORIO_DBN.Instance().CommonDBName + "..note_master NM with(nolock)");
                SQLData.AppendLine("where NM.EQC_Order_Type='Electronic Order'");
                // The parameter is converted to NVARCHAR(100) before it is compared with Misc1.
                SQLData.AppendLine("and NM.Misc1 = convert(NVARCHAR(100), @RFQID)");
                objParams.Add(oConn.GetINParameter("@RFQID", sRFQID ?? string.Empty, DbType.String));
                
               DataTable dtNM = oConn.GetDataTable(SQLData.ToString(), objParams.ToArray());

                if (dtNM.Rows.Count > 0) { sRetValue = dtNM.Rows[0][0].ToString(); }

                return sRetValue;
            }

            catch (Exception exp)
            { throw exp; }

            finally
            {
                SQLData = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Maps a workflow code to its WTM_ID. It returns the first match, or "" when there is
        /// none.
        /// </summary>
        public string DB_GetWorkFlowIDFromName(string sWorkFlowName)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            List<IDbDataParameter> objParams = new List<IDbDataParameter>();
            try
            {

                string sRetValue = "";

                SQLData.AppendLine("select WTM_ID  from " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master with(nolock)");                
                SQLData.AppendLine(" WHERE wtm_code=@WorkFlowName");
                objParams.Add(oConn.GetINParameter("@WorkFlowName", sWorkFlowName ?? string.Empty, DbType.String));

                DataTable dtWF = oConn.GetDataTable(SQLData.ToString(), objParams.ToArray());
                if (dtWF.Rows.Count > 0) { sRetValue = dtWF.Rows[0][0].ToString(); }

                return sRetValue;
            }

            catch (Exception exp)
            { throw exp; }

            finally
            {
                SQLData = null;
                oConn = null;
            }
        }       

        /// <summary>
        /// Returns the deal-entry control sequence of the active template with this code. When no
        /// active row exists, it returns the fixed default sequence. A row whose column is NULL
        /// returns "" instead, because DBNull's ToString is empty.
        /// </summary>
        internal string DB_GetTemplateSequence(string templateName)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            List<IDbDataParameter> objParams = new List<IDbDataParameter>();
            try
            {
                this.SQLData.AppendLine("select DealEntryControlSequence from ");
                // The database name starts a new line after "from", and the following Appends stay
                // on that same line.
                this.SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..template_master WITH(NOLOCK)");
                this.SQLData.Append(" WHERE Template_Code = @TemplateCode");
                this.SQLData.Append(" AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");
                objParams.Add(oConn.GetINParameter("@TemplateCode", templateName ?? string.Empty, DbType.String));
                DataTable dt = oConn.GetDataTable(this.SQLData.ToString(), objParams.ToArray());
                if (dt.Rows.Count > 0)
                    return dt.Rows[0][0].ToString();
                return "#Custom~#UDF~#CustomerGrid";
            }
            catch (Exception exp)
            { throw exp; }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Reads allowscheduleFireandForget for one active template id. An empty result is replaced
        /// by "Y", so the method returns "Y" unless a non-empty value is stored.
        /// </summary>
        internal string GetTemplateDetails(Int64 iTemplateId)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQLData = new StringBuilder();
            SQLData.AppendLine("select allowscheduleFireandForget from " + PELRORIO_DBN.Instance().CommonDBName + "..[Template_Master] WITH (NOLOCK) WHERE Template_ID=" + iTemplateId);
            SQLData.Append(" AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");
            string toReturn = oConn.ExecuteScalar(SQLData.ToString(), "Y").ToString();
            if (string.IsNullOrEmpty(toReturn))
            {
                toReturn = "Y";
            }
            return toReturn;
        }

        /// <summary>
        /// Reads SaveChild_YN for one active template id. An empty result is replaced by "N",
        /// unlike GetTemplateDetails, which substitutes "Y".
        /// </summary>
        internal string GetTemplateChildYN(Int64 iTemplateId)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQLData = new StringBuilder();
            SQLData.AppendLine("select SaveChild_YN from " + PELRORIO_DBN.Instance().CommonDBName + "..[Template_Master] WITH (NOLOCK) WHERE Template_ID=" + iTemplateId);
            SQLData.Append(" AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");
            string toReturn = oConn.ExecuteScalar(SQLData.ToString(), "Y").ToString();
            if (string.IsNullOrEmpty(toReturn))
            {
                toReturn = "N";
            }
            return toReturn;
        }
        /// <summary>
        /// Reads ScheduleLogic for one active template id. ISNULL turns a NULL column into 'Old',
        /// and the empty toReturn is passed as the accessor's second argument.
        /// </summary>
        internal string GetScheduleLogicFlag(Int64 iTemplateId)
        {
            string toReturn = string.Empty;
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQLData = new StringBuilder();
            SQLData.AppendLine("select ISNULL(ScheduleLogic,'Old') from " + PELRORIO_DBN.Instance().CommonDBName + "..[Template_Master] WITH (NOLOCK) WHERE Template_ID=" + iTemplateId);
            SQLData.Append(" AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");
            toReturn = oConn.ExecuteScalar(SQLData.ToString(), toReturn).ToString();
            return toReturn;
        }

        /// <summary>
        /// Returns every FX asset with its code and both decimal settings in one query, covering in
        /// bulk what the single-currency rounding lookups read one at a time.
        /// </summary>
        internal DataTable DB_GetCurrency()
        {
            SQLData = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("SELECT ID,Code,DecimalRate,DecimalAmount ");
                SQLData.AppendLine("FROM   [" + PELRORIO_DBN.Instance().DefinitionDBName + "].[DBO].[AssetDef] WITH(NOLOCK)");
                SQLData.AppendLine("WHERE  typeAsset = 'FX'");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Returns every FX currency pair from CrossDef with its code and decimal settings.
        /// </summary>
        internal DataTable DB_GetCurrencyPair()
        {
            SQLData = new StringBuilder();
            try
            {
                SQLData = new StringBuilder();
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("SELECT ID, Code, DecimalRate, DecimalAmount");
                SQLData.AppendLine("FROM   [" + PELRORIO_DBN.Instance().DefinitionDBName + "].[DBO].[CrossDef] WITH (NOLOCK)");
                SQLData.AppendLine("WHERE TypeAsset = 'FX'");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// For the exact, case-sensitive level "HOLDING", returns distinct customer-id and
        /// schedule-id pairs from active rule output history for the note. RH_Target_Field is
        /// compared with the note id, and level and action class are passed as parameters.
        /// </summary>
        public DataTable DB_GetCustomerCountFromROH(int iNoteMasterId, string sRuleLevel, string sActionClass)
        {
            string sWhereClause = string.Empty;
            string sSql = string.Empty;
            List<IDbDataParameter> objParams = new List<IDbDataParameter>();

            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                if (sRuleLevel == "HOLDING")
                {
                    SQLData.AppendLine("SELECT distinct rh_misc2 as CustId,RH_Schedule_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Output_History with(nolock)");
                    SQLData.AppendLine("WHERE RH_Target_Field = " + iNoteMasterId + "AND RH_Active_YN = 'Y' AND RH_Rule_Level = @RuleLevel and Rh_Action_Class = @ActionClass");
                    objParams.Add(oConn.GetINParameter("@RuleLevel", sRuleLevel, DbType.String));
                    objParams.Add(oConn.GetINParameter("@ActionClass", sActionClass ?? string.Empty, DbType.String));
                }
                return oConn.GetDataTable(SQLData.ToString(), objParams.ToArray());
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns the static customer-grid field names and free-format tags for a template code.
        /// The template_Master subquery is unqualified, so it resolves in the accessor's database.
        /// Unlike the other template lookups, it does not check ActiveYN_Flag. If several templates
        /// share the code, SQL Server raises an error because the subquery must return at most one
        /// value.
        /// </summary>
        public DataTable DB_GetCustomerGridStaticFields(string template_code)
        {
            List<IDbDataParameter> objParams = new List<IDbDataParameter>();
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("SELECT UCGM_Field_Name");
                SQLData.AppendLine(" ,UCGM_Free_Format_Tag");
                SQLData.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" ..UCP_Customer_Grid_Mapping WITH (NOLOCK)");
                SQLData.AppendLine(" WHERE UCGM_Active_YN = 'Y'");
                SQLData.AppendLine(" AND UCGM_ColumnType = 'Static'");
                SQLData.AppendLine(" AND ucgm_template_id = (");
                SQLData.AppendLine(" SELECT template_ID");
                SQLData.AppendLine(" FROM template_Master WITH (NOLOCK)");
                SQLData.AppendLine(" WHERE template_Code = @TemplateCode)");
                objParams.Add(oConn.GetINParameter("@TemplateCode", template_code ?? string.Empty, DbType.String));
                return oConn.GetDataTable(SQLData.ToString(), objParams.ToArray());
            }
            catch (Exception exp)
            { throw exp; }
        }
    }
}
