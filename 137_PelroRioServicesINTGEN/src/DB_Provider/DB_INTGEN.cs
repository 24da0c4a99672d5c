/*
 * Runs SQL against the common database through accessors from PELRORIO_DB_FACTORY. It counts and
 * sums rows in staging tables by their validation flag, builds exception-report rows, bulk-inserts
 * DataTables, deletes rows in capped batches, looks up template, event and product data, and calls
 * stored procedures and scalar functions. Each method fills the shared oDBAccess, strSQL and
 * lstParams fields afresh, and many clear them in finally, so one instance must not serve
 * overlapping calls. Methods that log use oLogger, which only the Logger constructor sets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.INTGEN.DB_Provider
{
    /// <summary>
    /// Each method is self-contained: it takes an accessor, builds its SQL or parameter list, runs
    /// it and returns a scalar, a bool or a DataTable. Methods that open a transaction close it
    /// before returning or in their catch.
    /// </summary>
    public class DB_INTGEN
    {
        #region variables

        /// <summary>
        /// Accessor shared by all methods. DB_GetTransactionDate, Get_TemplateCode and
        /// DB_GetCustomFileName reuse it when it is non-null. The other methods always replace it,
        /// and many set it back to null in finally.
        /// </summary>
        IFINIQDBAccess oDBAccess = null;
        /// <summary>
        /// Query text for the current call. Each method assigns a new builder before appending, so
        /// nothing carries over from a previous call.
        /// </summary>
        StringBuilder strSQL = null;
        Logger oLogger = null;
        /// <summary>
        /// Parameter list for the current call. It is rebuilt per call and passed on as an array
        /// with ToArray.
        /// </summary>
        List<IDbDataParameter> lstParams = null;

        #endregion;

        /// <summary>
        /// The only constructor that sets oLogger. Use it whenever a method that logs will be
        /// called.
        /// </summary>
        public DB_INTGEN(Logger oLogger1) {
            oLogger = oLogger1;
        }
        /// <summary>
        /// Leaves oLogger null. DB_GetTemplateCodeFromId and DB_ShowLogs write to the logger on
        /// entry, and many catch blocks log, so this instance suits only methods that do not touch
        /// the logger.
        /// </summary>
        public DB_INTGEN()
        {

        }

        internal string DB_GetTransactionDate(int EntityId)
        {
            strSQL = new StringBuilder();
            try
            {
                // The accessor is not cleared in this method, so a later call on the same instance
                // reuses it, as does any other method that checks for null first.
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strSQL.AppendLine(" SELECT FTD_Transaction_Date ");
                // The text returned by DB_Com_Methods.WNLC() sits between the table name and
                // WHERE, as in the other staging-table queries here.
                strSQL.AppendLine(" FROM PelroRio_Trade_Date  " + DB_Com_Methods.WNLC() + "WHERE FTD_Entity_Id = @EntityId");

                lstParams = new List<IDbDataParameter>();
                // Built directly as a SqlParameter rather than through GetINParameter, so its type
                // is inferred from the int value.
                lstParams.Add(new SqlParameter("@EntityId", EntityId));

                return oDBAccess.ExecuteStringScalar(strSQL.ToString(), lstParams.ToArray(), "");
            }
            catch (Exception ex) { throw ex; }
        }
        internal bool Call_SP(DataTable dt_INTGEN_Body, string SPName, string UDTName, string strLoginId,string sMode,string sEntityId)
        {
            try
            {
                // Always takes a new accessor, whatever an earlier call left in the field.
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                return (oDBAccess.ExecuteStoredProc(SPName, new object[] { new SqlParameter("@LoginID", strLoginId), new SqlParameter("@Mode", sMode), new SqlParameter("@EntityId", sEntityId), new SqlParameter("@O_errOut", 500) }));
            }
            catch (Exception e) { throw e; }
        }
        /// <summary>
        /// Runs USP_Report_generation for one template code and returns the accessor's bool result.
        /// The parameter array holds a null third element alongside the two SqlParameters.
        /// </summary>
        internal bool Call_Generic_SP(string Template_Code)
        {
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                return (oDBAccess.ExecuteStoredProc("USP_Report_generation", new object[] { new SqlParameter("@template_code", Template_Code), new SqlParameter("@O_errOut", 500), null }));
            }
            catch (Exception e) { throw e; }
        }
        /// <summary>The column that marks a table's rows as validated: Validate_YN where the table has it, else ValidateYN.</summary>
        internal static string ValidateColumn(IFINIQDBAccess oAccess, string strTable)
        {
            // The column is looked up on every call, so each query that uses it costs one extra
            // existence check. If Validate_YN is absent, "ValidateYN" is returned without checking
            // that it exists.
            return oAccess.ColumnExists(strTable, "Validate_YN") ? "Validate_YN" : "ValidateYN";
        }
        /// <summary>
        /// Counts rows of strTable whose validation column is 'N', inside a transaction that
        /// commits after the read. On any error it rolls back, logs the message and rethrows
        /// wrapped in PelroRioServiceException.
        /// </summary>
        internal int GetUnloadedRecordCount(string strTable)
        {
            try
            {
                strSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);

                // strTable is concatenated as <CommonDBName>..<strTable>, so it resolves in the
                // default schema and must be a bare table name.
                strSQL.AppendLine("SELECT count(*) FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + strTable + " " + DB_Com_Methods.WNLC());
                // ValidateColumn runs on the same accessor, inside the transaction just opened,
                // before the count itself.
                strSQL.AppendLine(" where " + ValidateColumn(oDBAccess, strTable) + "='N' ");
                int iCount = oDBAccess.ExecuteIntegerScalar(strSQL.ToString());
                oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                return iCount;
            }
            catch (Exception ex)
            {
                // Rollback comes before logging, so the transaction is closed even if logging
                // fails.
                oDBAccess.RollBackTransaction(true);
                oLogger.LogDebugMessage("Unloaded Record Count Error : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns one sum per comma-separated column over the rows still flagged 'N', each
        /// prefixed with a comma. Example: "Amt,,Qty" splits into Amt and Qty (empty entries
        /// removed) and yields something like ",1500,3". An empty col_Sum gives "".
        /// </summary>
        internal string GetFailedRecordSum(string col_Sum, string strTable)
        {
            try
            {
                // Column names are spliced into the SQL unchanged, so each entry must be a valid
                // column expression for strTable.
                string[] arrcolSum = col_Sum.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                string strRows = string.Empty;

                for (int i = 0; i < arrcolSum.Length; i++)
                {
                    strSQL = new StringBuilder();
                    // A new accessor is taken on every loop iteration. No transaction is opened
                    // for these reads.
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    // The inner ISNULL treats NULL values as 0, and the outer ISNULL turns the
                    // NULL sum of an empty row set into 0. With no 'N' rows, each column
                    // contributes ",0".
                    strSQL.AppendLine("SELECT isnull(sum(isnull(" + arrcolSum[i] + ",0)),0) FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + strTable + " " + DB_Com_Methods.WNLC());
                   
                    strSQL.AppendLine(" where " + ValidateColumn(oDBAccess, strTable) + "='N' ");
                    // Results are concatenated in the order of col_Sum, so callers can match them
                    // to columns by position after dropping the leading comma.
                    strRows = strRows + "," + oDBAccess.ExecuteStringScalar(strSQL.ToString(), "");
                }
                return strRows;
            }
            catch (Exception ex)
            {
                oLogger.LogDebugMessage("Failed Record Sum Error : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns every row of strTable projected to ReportCols, plus a constant Reason column
        /// holding strReason. No validation-flag filter is applied here.
        /// </summary>
        internal DataTable GetExceptionReportData(string ReportCols, string strReason, string strTable)
        {
            try
            {
                strSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Only the reason is parameterised. ReportCols and strTable go into the SQL text
                // as given.
                IDbDataParameter[] arrParams = new IDbDataParameter[]
                {
                    oDBAccess.GetINParameter("@Reason", strReason, DbType.String),
                };

                // "@Reason as [Reason]" repeats the bound parameter value on every row, giving
                // each report row the same explanation column.
                strSQL.AppendLine("SELECT " + ReportCols + ",@Reason as [Reason] FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + strTable + " " + DB_Com_Methods.WNLC());


                return oDBAccess.GetDataTable(strSQL.ToString(), arrParams);
            }
            catch (Exception ex)
            {
                oLogger.LogDebugMessage("Failed Record Sum Error : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns the Data_Value rows of Common_Data whose Data_Type matches the given template
        /// code.
        /// </summary>
        internal DataTable DB_GetCommonData_Value(string str_Template_Code)
        {
            strSQL = new StringBuilder();
            try
            {
                strSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] arrParams = new IDbDataParameter[]
                {
                    oDBAccess.GetINParameter("@str_Template_Code", str_Template_Code, DbType.String),
                };

                strSQL.AppendLine("select Data_Value from ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + " ..Common_Data WITH (NOLOCK) ");
                // Because the WHERE tests a column of the joined template table, Common_Data rows
                // without a matching template row are dropped, so the LEFT JOIN returns only
                // matched rows.
                strSQL.AppendLine(" LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Template_Master WITH (NOLOCK) ON Data_Type = TELVODEX_Template_Code");
                strSQL.AppendLine("WHERE TELVODEX_Template_Code = @str_Template_Code");

                return oDBAccess.GetDataTable(strSQL.ToString(), arrParams);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clearing the accessor here makes the next method that checks for null take a
                // fresh one.
                oDBAccess = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Bulk-copies dt_UCP into I_TableName using columnMapping, inside a transaction. It
        /// commits and returns true when the copy reports success. Otherwise it rolls back and
        /// returns false.
        /// </summary>
        internal bool insertIntoMainTable(DataTable dt_UCP, string[,] columnMapping, string I_TableName)
        {
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);
                //Insert Into UCP main Table
                if (oDBAccess.BulkCopyFromDataTable(dt_UCP, I_TableName.ToString().Trim(), columnMapping))
                {
                    oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oDBAccess.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The inner exception's message is logged separately because the bulk-copy cause
                // is often wrapped. The original exception is then rethrown inside
                // PelroRioServiceException.
                oLogger.LogErrorMessage("Error occured while inserting records from main table.");
                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage(ex.InnerException.Message);
                }
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Deletes at most loopCount rows from I_TableName with DELETE TOP, so emptying a large
        /// table takes repeated calls. Example: 25000 rows with loopCount "10000" need three calls.
        /// </summary>
        internal bool DB_DeleteFromMainTable(string loopCount, string I_TableName)
        {
            try
            {
                strSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Deletes From UCP main Table     

                if (I_TableName.ToUpper().Contains("[FINIQAPP]."))
                {
                    // loopCount is inserted as text into TOP(...), so it must be a numeric string.
                    strSQL.AppendLine("delete Top(" + loopCount + ") from " + PELRORIO_DBN.Instance().CommonDBName + "." + I_TableName.ToString().Trim());
                }
                else
                {
                    strSQL.AppendLine("delete Top(" + loopCount + ") from " + PELRORIO_DBN.Instance().CommonDBName + ".." + I_TableName.ToString().Trim());
                }
                  
                // No transaction is opened here. The delete's outcome is whatever ExecuteSQL
                // reports.
                if (oDBAccess.ExecuteSQL(strSQL.ToString()))
                {                   
                    return true;
                }
                else return false;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occured while deleting records from main table.");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                strSQL = null;
                oDBAccess = null;
            }
        }
        /// <summary>
        /// Same capped delete as DB_DeleteFromMainTable, but always uses the
        /// &lt;db&gt;..&lt;table&gt; form, so a schema-qualified name is not handled.
        /// </summary>
        internal bool DB_DeleteFromSnapShot(string loopCount, string I_TableName)
        {
            try
            {
                strSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("delete Top(" + loopCount + ") from " + PELRORIO_DBN.Instance().CommonDBName + ".." + I_TableName.ToString().Trim());
                if (oDBAccess.ExecuteSQL(strSQL.ToString()))
                {
                    return true;
                }
                else return false;
            }
            catch (Exception ex)
            {

                oLogger.LogErrorMessage("Error occured while deleting records from snapshot table.");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                strSQL = null;
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns the row count of I_TableName as a string, read WITH(NOLOCK). It applies the same
        /// [FINIQAPP] single-dot rule as DB_DeleteFromMainTable.
        /// </summary>
        internal string GetMainTableCount(string I_TableName)
        {
            try
            {
                strSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                if (I_TableName.ToUpper().Contains("[FINIQAPP]."))
                {
                    strSQL.AppendLine("Select Count(*) from " + PELRORIO_DBN.Instance().CommonDBName + "." + I_TableName.ToString().Trim() + "  WITH(NOLOCK) ");
                }
                else
                {
                    strSQL.AppendLine("Select Count(*) from " + PELRORIO_DBN.Instance().CommonDBName + ".." + I_TableName.ToString().Trim() + "  WITH(NOLOCK) ");
                }
                
                return oDBAccess.ExecuteStringScalar(strSQL.ToString(), "");
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Row count read WITH(NOLOCK) and returned as a string. It always uses the
        /// &lt;db&gt;..&lt;table&gt; form, like DB_DeleteFromSnapShot.
        /// </summary>
        internal string GetSnapshotCount(string I_TableName)
        {
            try
            {
                strSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("Select Count(*) from " + PELRORIO_DBN.Instance().CommonDBName + ".." + I_TableName.ToString().Trim() + "  WITH(NOLOCK) ");
                return oDBAccess.ExecuteStringScalar(strSQL.ToString(), "");
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns UCP_Reference_template for one template, event and product. It joins the
        /// template master through TELVODEX_Template_Document_Map to the event master and
        /// Product_Class, and all three codes must match.
        /// </summary>
        internal string Get_TemplateCode(string str_Template_Code, string str_Event_Code, string str_Product_code)
        {
            strSQL = new StringBuilder();
            try
            {
                lstParams = new List<IDbDataParameter>();

                // The accessor is reused if an earlier call left one, but finally clears it, so
                // the next call on this instance starts fresh.
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                lstParams.Add(oDBAccess.GetINParameter("@str_Template_Code", str_Template_Code, DbType.String));
                lstParams.Add(oDBAccess.GetINParameter("@str_Event_Code", str_Event_Code, DbType.String));
                lstParams.Add(oDBAccess.GetINParameter("@str_Product_code", str_Product_code, DbType.String));

                // Uses Append rather than AppendLine, so every fragment starts with a space to
                // keep keywords and names apart.
                strSQL.Append(" SELECT UCP_Reference_template ");
                strSQL.Append(" From");
                strSQL.Append(" " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_template_master WITH(NOLOCK) Join");
                strSQL.Append(" " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Template_Document_Map WITH (NOLOCK) ON TELVODEX_Template_Id = FTDP_Template_ID Join");
                strSQL.Append(" " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Event_Master EM WITH (NOLOCK) ON em.TELVODEX_Event_Id = FTDP_Event_ID  Join");
                strSQL.Append(" " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(NOLOCK) on pc.Product_Id = FTDP_Product_ID");
                strSQL.Append(" WHERE");
                strSQL.Append(" TELVODEX_Template_Code = @str_Template_Code");
                strSQL.Append(" AND TELVODEX_Event_Code= @str_Event_Code");
                strSQL.Append(" AND  Product_Code= @str_Product_code");



                return oDBAccess.ExecuteStringScalar(strSQL.ToString(),lstParams.ToArray(), string.Empty);
            }
            catch (Exception ex)
            {
                // Logs only the message text, then rethrows the same exception object.
                oLogger.LogDebugMessage("Get_TemplateCode Error : " + ex.Message);
                throw ex;
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Counts tokeninstance rows belonging to the template with the given code. Unlike the
        /// staging-table queries, table names are unqualified and resolve in the accessor's current
        /// database.
        /// </summary>
        internal int getCountTK(string TemplateCode)
        {
            try
            {
               
                strSQL = new StringBuilder();
                lstParams = new List<IDbDataParameter>();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                lstParams.Add(oDBAccess.GetINParameter("@TemplateCode", TemplateCode, DbType.String));
                // If no template_master row has the code, the subquery yields NULL and the count
                // is 0. If more than one row has it, SQL Server raises an error, because the
                // subquery is compared with '='.
                strSQL.AppendLine(" select count(*) from tokeninstance with(nolock) where ti_template_id = (select template_id from template_master with(nolock) where template_code = @TemplateCode)");   
   
                return oDBAccess.ExecuteIntegerScalar(strSQL.ToString(), lstParams.ToArray());
            }
            catch (Exception ex)
            {

                // Both the accessor and the logger are checked for null before use, so this catch
                // works even with the parameterless constructor.
                if (oDBAccess != null)
                {
                    oDBAccess.RollBackTransaction(true);
                }

                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error while getting count of Tokeninstance.");
                }
                throw ex;
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
                lstParams = null;
            }
        }
        /// <summary>
        /// Deletes at most 100000 tokeninstance rows for the template in a transaction, committing
        /// on success and rolling back otherwise. Example: 250000 rows need three calls, and
        /// getCountTK can show when none are left.
        /// </summary>
        internal bool deleteBeforeInsertionTK(string TemplateCode)
        {
            try
            {
                strSQL = new StringBuilder();
                lstParams = new List<IDbDataParameter>();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                lstParams.Add(oDBAccess.GetINParameter("@TemplateCode", TemplateCode, DbType.String));
                // The transaction is opened after the parameter is built and before ExecuteSQL, so
                // the delete runs inside it.
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);
                strSQL.AppendLine("	DELETE TOP (100000)");
                strSQL.AppendLine("	FROM tokeninstance where ti_template_id = (select template_id from template_master with(nolock) where template_code = @TemplateCode)");

                if (oDBAccess.ExecuteSQL(strSQL.ToString(),lstParams.ToArray()))
                {
                    oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oDBAccess.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {

                oDBAccess.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error while deleting records.");
                throw ex;
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
                lstParams = null;
            }

        }
        /// <summary>
        /// Counts Note_Master rows for the template code, with the same subquery rule as
        /// getCountTK: an unknown code gives 0.
        /// </summary>
        internal int getCountNM(string TemplateCode)
        {
            try
            {

                strSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                lstParams = new List<IDbDataParameter>();
                lstParams.Add(oDBAccess.GetINParameter("@TemplateCode", TemplateCode, DbType.String));

                strSQL.AppendLine(" select count(*) from Note_Master with(nolock) where template_id = (select template_id from template_master with(nolock) where template_code = @TemplateCode) ");

                return oDBAccess.ExecuteIntegerScalar(strSQL.ToString(), lstParams.ToArray());
            }
            catch (Exception ex)
            {
                oDBAccess.RollBackTransaction(true);

                oLogger.LogDebugMessage("Error while getting count of Note Master.");
                throw ex;
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
                lstParams = null;
            }
        }
        /// <summary>
        /// Counts Note_Deals rows for the template code, with the same subquery rule as getCountTK.
        /// </summary>
        internal int getCountND(string TemplateCode)
        {
            try
            {

                strSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                lstParams = new List<IDbDataParameter>();
                lstParams.Add(oDBAccess.GetINParameter("@TemplateCode", TemplateCode, DbType.String));

                strSQL.AppendLine(" select count(*) from Note_Deals with(nolock) where template_id = (select template_id from template_master with(nolock) where template_code = @TemplateCode) ");

                return oDBAccess.ExecuteIntegerScalar(strSQL.ToString(), lstParams.ToArray());
            }
            catch (Exception ex)
            {
                oDBAccess.RollBackTransaction(true);

                oLogger.LogDebugMessage("Error while getting count of Note Deals.");
                throw ex;
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
                lstParams = null;
            }
        }

        /// <summary>
        /// Capped delete of up to 100000 Note_Master rows for the template, in its own transaction.
        /// It pairs with getCountNM for repeating until empty.
        /// </summary>
        internal bool deleteBeforeInsertionNM(string TemplateCode)
        {
            try
            {

                strSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);

                lstParams = new List<IDbDataParameter>();
                lstParams.Add(oDBAccess.GetINParameter("@TemplateCode", TemplateCode, DbType.String));
                strSQL.AppendLine("	DELETE TOP (100000)");
                strSQL.AppendLine("	FROM Note_Master where template_id = (select template_id from template_master with(nolock) where template_code = @TemplateCode)");

                if (oDBAccess.ExecuteSQL(strSQL.ToString(), lstParams.ToArray()))
                {
                    oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oDBAccess.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {

                oDBAccess.RollBackTransaction(true);
                oLogger.LogDebugMessage("Error while deleting records from Note_Master.");
                throw ex;
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
                lstParams = null;
            }

        }
        /// <summary>
        /// Capped delete of up to 100000 Note_Deals rows for the template, in its own transaction.
        /// It pairs with getCountND.
        /// </summary>
        internal bool deleteBeforeInsertionND(string TemplateCode)
        {
            try
            {
                strSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);

                lstParams = new List<IDbDataParameter>();
                lstParams.Add(oDBAccess.GetINParameter("@TemplateCode", TemplateCode, DbType.String));
                strSQL.AppendLine("	DELETE TOP (100000)");
                strSQL.AppendLine("	FROM Note_Deals where template_id = (select template_id from template_master with(nolock) where template_code = @TemplateCode)");

                if (oDBAccess.ExecuteSQL(strSQL.ToString(), lstParams.ToArray()))
                {
                    oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oDBAccess.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {

                oDBAccess.RollBackTransaction(true);
                oLogger.LogDebugMessage("Error while deleting records from Note_Deals.");
                throw ex;
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
                lstParams = null;
            }

        }
        /// <summary>
        /// Returns reference template, template name, event name and product name for the three
        /// codes, using the same joins and filters as Get_TemplateCode.
        /// </summary>
        internal DataTable GetTemplate_Event_ProductName(string I_Template_Code, string I_Event_Code, string I_Product_Code)
        {
            IDbDataParameter[] arrParams;
            try
            {
                strSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                arrParams = new IDbDataParameter[]
                               {
                                    oDBAccess.GetINParameter("@I_Template_Code", I_Template_Code, DbType.String),
                                    oDBAccess.GetINParameter("@I_Event_Code", I_Event_Code, DbType.String),
                                    oDBAccess.GetINParameter("@I_Product_Code", I_Product_Code, DbType.String),
                               };

                strSQL.AppendLine("SELECT UCP_Reference_template,TELVODEX_Template_Name ,TELVODEX_Event_Name,Product_Name   from " + PELRORIO_DBN.Instance().CommonDBName);
                strSQL.AppendLine("..TELVODEX_template_master WITH(NOLOCK)  join " + PELRORIO_DBN.Instance().CommonDBName + " ..TELVODEX_Template_Document_Map WITH (NOLOCK) ON TELVODEX_Template_Id = FTDP_Template_ID ");
                strSQL.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Event_Master EM WITH (NOLOCK) ON em.TELVODEX_Event_Id = FTDP_Event_ID ");
                strSQL.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + " ..Product_Class PC WITH(NOLOCK) on pc.Product_Id = FTDP_Product_ID ");
                strSQL.AppendLine(" where TELVODEX_Template_Code =@I_Template_Code AND TELVODEX_Event_Code=@I_Event_Code AND Product_Code=@I_Product_Code ");




                return oDBAccess.GetDataTable(strSQL.ToString(), arrParams);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
                arrParams = null;
            }

        }
        /// <summary>
        /// Deletes every row from Definition_Branch_TellerId_Mapping and then from its AuditTrail
        /// table, sent to the server as one batch through a single ExecuteSQL call.
        /// </summary>
        internal bool DeleteFromTable_FR()
        {
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
               
                // This local builder hides the strSQL field. The field is only cleared in finally,
                // through this.strSQL.
                StringBuilder strSQL = new StringBuilder();
                // Deletes From table_for_FR 
                strSQL.AppendLine("Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..Definition_Branch_TellerId_Mapping  ");
                strSQL.AppendLine("");
                strSQL.AppendLine("Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..Definition_Branch_TellerId_Mapping_AuditTrail ");

                return (oDBAccess.ExecuteSQL(strSQL.ToString()));
            }
            catch (Exception ex)
            {
                oDBAccess.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                oDBAccess = null;
                this.strSQL = null;
            }
        }

        internal bool Call_SP_FOR_EXCEL(DataTable dt_Body, string UserID, string R_Mode, string entityID,string SPName)
        {
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);
                // For @UDT_ExcelImport, dt_Body's columns must match the table type the procedure
                // declares, in order and type.
                if (oDBAccess.ExecuteStoredProc(SPName, new object[] {
                        new SqlParameter("@LoginID", UserID),
                        new SqlParameter("@UDT_ExcelImport", dt_Body),
                        new SqlParameter("@Mode", R_Mode),
                        new SqlParameter("@EntityId", entityID),
                        new SqlParameter("@Misc1", ""),
                        new SqlParameter("@Misc2", ""),
                        new SqlParameter("@Misc3", ""),
                        new SqlParameter("@Misc4", ""),
                        new SqlParameter("@Misc5", ""),
                        new SqlParameter("@O_errOut",500)
                        }))
                {
                    oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oDBAccess.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex) { throw ex; }
        }


        /// <summary>
        /// Resolves a template id to its code through the scalar function dbo.Get_TemplateCode.
        /// Entry and exit markers are written to the logger in try and finally, so oLogger must be
        /// set.
        /// </summary>
        internal string DB_GetTemplateCodeFromId(int TemplateId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                strSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                lstParams = new List<IDbDataParameter> {
                oDBAccess.GetIntParameter("@template_id", TemplateId),
            };

                strSQL.AppendLine("SELECT DBO.[Get_TemplateCode] (@template_id)");
                return oDBAccess.ExecuteStringScalar(strSQL.ToString(), lstParams.ToArray(), string.Empty);
            }
            catch (Exception)
            {
                oLogger.LogErrorMessage("Error in function: DB_GetTemplateCodeFromId");
                // A bare throw rethrows with the original stack trace after the error is logged.
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Calls USP_INTGENEnableLOG with the template value and returns true when the procedure
        /// returns at least one row.
        /// </summary>
        internal bool DB_ShowLogs(string Template)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                strSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                lstParams = new List<IDbDataParameter>();
                // The value goes in as a plain SqlParameter built from a string, named
                // @template_id.
                lstParams.Add(new SqlParameter("@template_id", Template));
                
                DataTable dt_ShowLogs = oDBAccess.GetDataTableFromStProc("USP_INTGENEnableLOG", lstParams.ToArray());
                if(dt_ShowLogs.Rows.Count>0)
                    return true;
                else return false;
            }
            catch (Exception)
            {
                oLogger.LogErrorMessage("Error in function: DB_GetTemplateCodeFromId");
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Counterpart of GetUnloadedRecordCount that counts rows whose validation column is not
        /// 'N'. Rows with NULL in that column satisfy neither '=' nor '&lt;&gt;', so the two counts
        /// can add up to less than the table's size.
        /// </summary>
        internal int GetValidRecordCount(string strTable)
        {
            try
            {
                strSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);
                strSQL.AppendLine("SELECT count(*) FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + strTable + " " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" where " + ValidateColumn(oDBAccess, strTable) + " <> 'N' ");
                int iCount = oDBAccess.ExecuteIntegerScalar(strSQL.ToString());
                oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                return iCount;
            }
            catch (Exception ex)
            {
                oDBAccess.RollBackTransaction(true);
                oLogger.LogDebugMessage("Unloaded Record Count Error : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the result of the scalar function dbo.GetCustomFileName for a file name, event,
        /// template and product. Errors are logged with the base exception and the stack trace,
        /// then null is returned instead of thrown, so callers must expect null.
        /// </summary>
        internal string DB_GetCustomFileName(string INTMAPFilename, string eventcode, string template, string product)
        {
            StringBuilder strSQL = null;
            strSQL = new StringBuilder();
            IDbDataParameter[] arrParams = new IDbDataParameter[4];
            try
            {
                // The accessor is reused when present and is not cleared afterwards, so it stays
                // in the field for later methods that check for null.
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL.AppendLine(" select dbo.GetCustomFileName(@INTMAPFilename,@EVENT,@TEMPLATE,@Product)");
                arrParams[0] = oDBAccess.GetINParameter("@INTMAPFilename", INTMAPFilename, DbType.String);
                arrParams[1] = oDBAccess.GetINParameter("@EVENT", eventcode, DbType.String);
                arrParams[2] = oDBAccess.GetINParameter("@TEMPLATE", template, DbType.String);
                arrParams[3] = oDBAccess.GetINParameter("@Product", product, DbType.String);
                return oDBAccess.ExecuteStringScalar(strSQL.ToString(), arrParams, "");
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("ERROR :- DB_GetCommonData : " + ex.GetBaseException());
                oLogger.LogErrorMessage("ERROR :- DB_GetCommonData : " + ex.StackTrace);
                return null;
            }
        }
    }           
}
