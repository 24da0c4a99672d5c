/*
 * Reads and updates trade interface data for a traffic monitor service. The lookups return
 * template, product and entity lists; the monitor grids call stored procedures; the update methods
 * mark interface file monitor rows and deals for resend or manual processing. Every method builds
 * its SQL, gets a fresh accessor from the database factory, runs one or two statements and returns
 * a DataTable, a bool or a string. The only shared state is the logger field, and every method
 * except SendDealsForFileGeneration reads it. Several methods depend on each other: the resend
 * updates first check for an active EQD monitor row, and the deal checks first look up the note
 * master id.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using System.Text;

namespace PelroRio.Services.InterfaceTrafficMonitor.DB_Provider
{
    /// <summary>
    /// Data-access class for the traffic monitor. No connection or accessor is kept between calls;
    /// each public method opens its own through the factory, so the methods can be called in any
    /// order and from separate requests.
    /// </summary>
    class DB_TrafficMonitor
    {
        /// <summary>
        /// Logger used for begin and end markers, debug lines and error text. Only the second
        /// constructor sets it.
        /// </summary>
        Logger oLogger;
        /// <summary>
        /// Leaves oLogger null. Every method except SendDealsForFileGeneration calls the field as
        /// its first step, or in its catch block, so on an instance built this way those methods
        /// end in a NullReferenceException.
        /// </summary>
        public DB_TrafficMonitor()
        {

        }
        /// <summary>
        /// Stores the logger that all data methods write to, including the private
        /// DB_GetNoteMasterID.
        /// </summary>
        public DB_TrafficMonitor(Logger ologger)
        {
            this.oLogger = ologger;
        }
        /// <summary>
        /// Returns Id, Code and Name from the interface template master for seven fixed template
        /// codes, sorted by code. A code that has no row in the table is simply missing from the
        /// result; no error is raised.
        /// </summary>
        public DataTable DB_GetTemplateDetails()
        {
            StringBuilder sbSQL = null;
            try
            {
                // The begin marker is matched by the end marker in finally, so the log shows a
                // closed pair even when the query throws.
                oLogger.WriteMethodBeginDebugSymbol();
                sbSQL = new StringBuilder();
                // A new factory and accessor are created on every call. Nothing is cached on the
                // instance, so this method does not depend on earlier calls.
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                IFINIQDBAccess oAccess = dbFactory.GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] dbParameter = new System.Data.IDbDataParameter[2];
                // The filter is a constant list with no caller input. The "..Table" form puts the
                // common database name in front of each table and uses the default schema. NOLOCK
                // reads without shared locks, so rows that are not yet committed may appear.
                sbSQL.AppendLine("SELECT TELVODEX_Template_Id, TELVODEX_Template_Code, TELVODEX_Template_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Template_Master WITH (NOLOCK) " +
                                 " where TELVODEX_Template_Code in ('NEW_TRADE','ADDON_TRADE','CANCEL_TRADE','FIXING_TRADE','KO','UNWIND_TRADE','SCTRSC') " +
                                 "Order By TELVODEX_Template_Code  ");
                return oAccess.GetDataTable(sbSQL.ToString(), dbParameter);
            }
            catch (Exception ex)
            {
                // The log gets the full exception text, including the stack trace and inner
                // exceptions, because the client only receives the short message below.
                oLogger.LogErrorMessage("Error while DB_GetTemplateDetails " + ex.ToString());
                // Rethrown as a WCF FaultException that carries only the innermost exception's
                // message. For example, a SqlException wrapped in another exception reaches the
                // client as the SqlException's message.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                sbSQL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same query as DB_GetTemplateDetails, limited to the two template codes NEW_TRADE and
        /// INSTRUMENT_STATIC_DATA, for the bond screens.
        /// </summary>
        public DataTable DB_GetTemplateDetailsBond()
        {
            StringBuilder sbSQL = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                sbSQL = new StringBuilder();
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                IFINIQDBAccess oAccess = dbFactory.GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] dbParameter = new System.Data.IDbDataParameter[2];
                // Only the IN list differs from DB_GetTemplateDetails; the columns are the same,
                // so callers can bind either result the same way.
                sbSQL.AppendLine("SELECT TELVODEX_Template_Id, TELVODEX_Template_Code, TELVODEX_Template_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Template_Master WITH (NOLOCK) " +
                                 " where TELVODEX_Template_Code in ('NEW_TRADE','INSTRUMENT_STATIC_DATA') " +
                                 "Order By TELVODEX_Template_Code  ");
                return oAccess.GetDataTable(sbSQL.ToString(), dbParameter);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while DB_GetTemplateDetailsBond " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                sbSQL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Lists every row of the general Template_Master table, not the interface template table,
        /// ordered by Template_Name, with no filter.
        /// </summary>
        public DataTable DB_GetProductDetails()
        {
            StringBuilder sbSQL = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                sbSQL = new StringBuilder();
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                IFINIQDBAccess oAccess = dbFactory.GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] dbParameter = new System.Data.IDbDataParameter[2];

                // This table uses the column names Template_Id, Template_Code and Template_Name,
                // while the interface template queries above return columns with a prefix. A
                // consumer switching between the two results must change its column names.
                sbSQL.AppendLine("SELECT Template_Id, Template_Code, Template_Name");
                sbSQL.AppendLine("FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master WITH(nolock) Order By Template_Name");

                return oAccess.GetDataTable(sbSQL.ToString(), dbParameter);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while DB_GetProductDetails " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                sbSQL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns every Product_Class row as Product_Id and Product_Name, ordered by name. The
        /// query has no WHERE clause, so every call gets the same list.
        /// </summary>
        public DataTable DB_EQD_GetProductDetails(string entitycode)
        {
            StringBuilder sbSQL = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                sbSQL = new StringBuilder();
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                IFINIQDBAccess oAccess = dbFactory.GetAccessor(DBN.CommonDBName);

                sbSQL.AppendLine("SELECT Product_Id, Product_Name");
                sbSQL.AppendLine("FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class WITH(nolock)  Order By Product_Name");

                // Uses the GetDataTable overload that takes no parameter array, because the
                // statement has no placeholders.
                return oAccess.GetDataTable(sbSQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while DB_EQD_GetProductDetails " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                sbSQL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Lists the active entities mapped to one login. Entity_Member_Map is joined to
        /// Entity_Master on Entity_Id and filtered to Member_Type 'L' and ActiveYN 'Y'. A login
        /// mapped to three active entities returns three rows; an unmapped login returns an empty
        /// table.
        /// </summary>
        public DataTable DB_GetEntityDetails(string loginid)
        {
            StringBuilder sbSQL = null;
            IFINIQDBAccess oAccess = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                sbSQL = new StringBuilder();
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                oAccess = dbFactory.GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] dbParameter = new System.Data.IDbDataParameter[2];
                sbSQL.AppendLine(" SELECT EMM.Entity_Id,em.entity_name, em.entity_code ");
                sbSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map EMM WITH(NOLOCK) INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM WITH(NOLOCK) " +
                                " ON EMM.Entity_Id = EM.entity_id " +
                                " WHERE  EMM.Member_Id = @loginid AND EMM.Member_Type = 'L' AND EM.ActiveYN = 'Y' ");
                // The login id is bound as @loginid rather than concatenated into the statement,
                // so its text cannot change the SQL.
                dbParameter[0] = new SqlParameter("@loginid", loginid);

                return oAccess.GetDataTable(sbSQL.ToString(), dbParameter);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while DB_GetEntityDetails " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oAccess = null;
                sbSQL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Overload with no arguments: returns all entities except the three named system entities,
        /// ordered by entity_name, with no active-flag filter.
        /// </summary>
        public DataTable DB_GetEntityDetails()
        {
            StringBuilder sbSQL = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                sbSQL = new StringBuilder();
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                IFINIQDBAccess oAccess = dbFactory.GetAccessor(DBN.CommonDBName);
                sbSQL.AppendLine(" SELECT EM.Entity_Id,em.entity_name, em.entity_code ");
                // The NOT IN list matches exact names only. An entity whose name differs from
                // these only by spaces would still be listed, unless the database collation
                // ignores the difference.
                sbSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM WITH(NOLOCK) WHERE entity_name Not In ('SysAdm','SysAut','SysReg') Order By entity_name");
                return oAccess.GetDataTable(sbSQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while DB_GetEntityDetails " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                sbSQL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the Entity_Master row for one entity id: one row if the id exists, an empty
        /// table if it does not.
        /// </summary>
        public DataTable DB_GetSingleEntityDetails(string entityID)
        {
            StringBuilder sbSQL = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                sbSQL = new StringBuilder();
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                IFINIQDBAccess oAccess = dbFactory.GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] dbParameter = new System.Data.IDbDataParameter[1];
                sbSQL.AppendLine(" SELECT EM.Entity_Id,EM.entity_name, EM.entity_code ");
                sbSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM WITH(NOLOCK) WHERE EM.Entity_Id = @entityID");
                // A null id is bound as DBNull. Under SQL Server's default ANSI_NULLS setting,
                // "Entity_Id = NULL" matches nothing, so a null id returns an empty table rather
                // than throwing.
                dbParameter[0] = new SqlParameter("@entityID", (object)entityID ?? DBNull.Value);
                return oAccess.GetDataTable(sbSQL.ToString(), dbParameter);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while DB_GetSingleEntityDetails " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                sbSQL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Loads the bond traffic monitor grid from the stored procedure USP_BOND_TRAFFIC_MONITOR.
        /// Every filter is passed as a string, and the procedure does the date parsing and
        /// filtering; this method only maps the arguments to parameter names.
        /// </summary>
        public DataTable DB_Get_EQOTrafficMonitor_Data(string DateType, string intEntityID, string fromDate, string toDate, string Interface_ID, string intProductID, string strStatus, string sDealFilter, string sDealNo, string RejectionFilter)
        {
            DataTable dtOut = new DataTable("Dummy");
            List<IDbDataParameter> oParam = null;
            StringBuilder sbSQL = null;
            IFINIQDBAccess oAccess = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // oAccess was set to null just above, so this branch always runs and a new
                // accessor is created for each call.
                if (oAccess == null)
                {
                    IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                    oAccess = dbFactory.GetAccessor(DBN.CommonDBName);
                }
                sbSQL = new StringBuilder();
                oParam = new List<IDbDataParameter>();

                // The parameter names must match the procedure's declared parameters. Renaming one
                // here without changing the procedure breaks the call at run time.
                oParam.Add(oAccess.GetINParameter("@DateType", DateType, DbType.String));
                oParam.Add(oAccess.GetINParameter("@intEntityID", intEntityID, DbType.String));
                oParam.Add(oAccess.GetINParameter("@FromDt", fromDate, DbType.String));
                oParam.Add(oAccess.GetINParameter("@ToDt", toDate, DbType.String));
                // "0" is the "all interfaces" choice and is sent as an empty string. For example,
                // "0" becomes "" and "12" stays "12". A null Interface_ID throws a
                // NullReferenceException here, which the catch block logs and rethrows.
                if (Interface_ID.Equals("0"))
                {
                    oParam.Add(oAccess.GetINParameter("@Interface_ID", "", DbType.String));
                }
                else
                {
                    oParam.Add(oAccess.GetINParameter("@Interface_ID", Interface_ID, DbType.String));
                }

                // Same rule for the product filter: "0" is sent as "", and any other value is sent
                // unchanged.
                if (intProductID.Equals("0"))
                {
                    oParam.Add(oAccess.GetINParameter("@intProductID", "", DbType.String));
                }
                else
                {
                    oParam.Add(oAccess.GetINParameter("@intProductID", intProductID, DbType.String));
                }

                oParam.Add(oAccess.GetINParameter("@strStatus", strStatus, DbType.String));
                // The deal number is passed through Core_String.gFixSQLString before it is bound.
                // The other filters are bound exactly as received.
                oParam.Add(oAccess.GetINParameter("@DealNo", Core_String.gFixSQLString(sDealNo), DbType.String));
                oParam.Add(oAccess.GetINParameter("@RejectedDeals", RejectionFilter, DbType.String));

                // Only the procedure name goes into the builder; GetDataTableFromStProc runs it
                // with the parameter array.
                sbSQL.Append("USP_BOND_TRAFFIC_MONITOR");

                // The list is turned into an array in the order the parameters were added.
                return oAccess.GetDataTableFromStProc(sbSQL.ToString(), oParam.ToArray());
            }
            catch (Exception ioApplnException)
            {
                oLogger.LogErrorMessage("Error while DB_Get_EQOTrafficMonitor_Data " + ioApplnException.ToString());
                // Unlike the lookup methods, this one rethrows a plain Exception. The message has
                // the method name in front, and the original exception is kept as the inner
                // exception, so callers can still reach the database error.
                throw new Exception("Error while DB_Get_EQOTrafficMonitor_Data : " + ioApplnException.GetBaseException().Message, ioApplnException);
            }
            finally
            {
                oAccess = null;
                sbSQL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same parameters and mapping as DB_Get_EQOTrafficMonitor_Data, but it runs
        /// USP_EQD_Traffic_Monitor, giving the instrument view of the grid.
        /// </summary>
        public DataTable DB_Get_EQOTrafficMonitor_Data_Instrument(string DateType, string intEntityID, string fromDate, string toDate, string Interface_ID, string intProductID, string strStatus, string sDealFilter, string sDealNo, string RejectionFilter)
        {
            DataTable dtOut = new DataTable("Dummy");
            List<IDbDataParameter> oParam = null;
            StringBuilder sbSQL = null;
            IFINIQDBAccess oAccess = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                if (oAccess == null)
                {
                    IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                    oAccess = dbFactory.GetAccessor(DBN.CommonDBName);
                }
                sbSQL = new StringBuilder();
                oParam = new List<IDbDataParameter>();

                oParam.Add(oAccess.GetINParameter("@DateType", DateType, DbType.String));
                oParam.Add(oAccess.GetINParameter("@intEntityID", intEntityID, DbType.String));
                oParam.Add(oAccess.GetINParameter("@FromDt", fromDate, DbType.String));
                oParam.Add(oAccess.GetINParameter("@ToDt", toDate, DbType.String));
                // Same "0" rule as in the bond method: "0" means all interfaces and becomes an
                // empty string.
                if (Interface_ID.Equals("0"))
                {
                    oParam.Add(oAccess.GetINParameter("@Interface_ID", "", DbType.String));
                }
                else
                {
                    oParam.Add(oAccess.GetINParameter("@Interface_ID", Interface_ID, DbType.String));
                }

                if (intProductID.Equals("0"))
                {
                    oParam.Add(oAccess.GetINParameter("@intProductID", "", DbType.String));
                }
                else
                {
                    oParam.Add(oAccess.GetINParameter("@intProductID", intProductID, DbType.String));
                }

                oParam.Add(oAccess.GetINParameter("@strStatus", strStatus, DbType.String));
                oParam.Add(oAccess.GetINParameter("@DealNo", Core_String.gFixSQLString(sDealNo), DbType.String));
                oParam.Add(oAccess.GetINParameter("@RejectedDeals", RejectionFilter, DbType.String));
                // This procedure gets the same nine parameters as the bond call: no deal filter
                // and no paging values.
                sbSQL.Append("USP_EQD_Traffic_Monitor");

                return oAccess.GetDataTableFromStProc(sbSQL.ToString(), oParam.ToArray());
            }
            catch (Exception ioApplnException)
            {
                oLogger.LogErrorMessage("Error while DB_Get_EQOTrafficMonitor_Data_Instrument " + ioApplnException.ToString());
                throw new Exception("Error while DB_Get_EQOTrafficMonitor_Data_Instrument : " + ioApplnException.GetBaseException().Message, ioApplnException);
            }
            finally
            {
                oAccess = null;
                sbSQL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public DataTable DB_Get_MIFIDTrafficMonitor_Data_Instrument(string DateType, string intEntityID, string fromDate, string toDate, string Interface_ID, string intProductID, string strStatus, string sDealFilter, string sDealNo, string RejectionFilter, int PageNumber, int PageSize)
        {
            DataTable dtOut = new DataTable("Dummy");
            List<IDbDataParameter> oParam = null;
            StringBuilder sbSQL = null;
            IFINIQDBAccess oAccess = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                if (oAccess == null)
                {
                    IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                    oAccess = dbFactory.GetAccessor(DBN.CommonDBName);
                }
                sbSQL = new StringBuilder();
                oParam = new List<IDbDataParameter>();

                oParam.Add(oAccess.GetINParameter("@DateType", DateType, DbType.String));
                oParam.Add(oAccess.GetINParameter("@intEntityID", intEntityID, DbType.String));
                oParam.Add(oAccess.GetINParameter("@FromDt", fromDate, DbType.String));
                oParam.Add(oAccess.GetINParameter("@ToDt", toDate, DbType.String));
                // The "0" rule applies here as well, with null again ending in the catch block.
                if (Interface_ID.Equals("0"))
                {
                    oParam.Add(oAccess.GetINParameter("@Interface_ID", "", DbType.String));
                }
                else
                {
                    oParam.Add(oAccess.GetINParameter("@Interface_ID", Interface_ID, DbType.String));
                }

                if (intProductID.Equals("0"))
                {
                    oParam.Add(oAccess.GetINParameter("@intProductID", "", DbType.String));
                }
                else
                {
                    oParam.Add(oAccess.GetINParameter("@intProductID", intProductID, DbType.String));
                }

                oParam.Add(oAccess.GetINParameter("@strStatus", strStatus, DbType.String));
                // This is the only grid method that sends the deal filter to the procedure.
                oParam.Add(oAccess.GetINParameter("@DealFilter", sDealFilter, DbType.String));
                oParam.Add(oAccess.GetINParameter("@DealNo", Core_String.gFixSQLString(sDealNo), DbType.String));
                oParam.Add(oAccess.GetINParameter("@RejectedDeals", RejectionFilter, DbType.String));
                // The paging values are sent as strings. For example, page 3 of size 50 is sent as
                // "3" and "50", and the procedure converts them.
                oParam.Add(oAccess.GetINParameter("@PageNumber", PageNumber.ToString(), DbType.String));
                oParam.Add(oAccess.GetINParameter("@PageSize", PageSize.ToString(), DbType.String));
                sbSQL.Append("USP_EQD_Traffic_Monitor");

                return oAccess.GetDataTableFromStProc(sbSQL.ToString(), oParam.ToArray());
            }
            catch (Exception ioApplnException)
            {
                oLogger.LogErrorMessage("Error while DB_Get_MIFIDTrafficMonitor_Data_Instrument " + ioApplnException.ToString());
                throw new Exception("Error while DB_Get_MIFIDTrafficMonitor_Data_Instrument : " + ioApplnException.GetBaseException().Message, ioApplnException);
            }
            finally
            {
                oAccess = null;
                sbSQL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Marks an EQD monitor row for regeneration. First it checks that the row is active, then
        /// it deactivates the row and records who asked for the manual resend. For ADDON_TRADE and
        /// UNWIND_TRADE it also clears the deal's Lead_Generator_Name. It returns false at the
        /// first step that fails, and true only when every step that runs succeeds.
        /// </summary>
        public bool DB_Update_Resend_Flag(string FIMID, string noteDealId, string vardate, string product_id, string template_code, string userid, string businessdate, long entityid, Logger ologger)
        {
            List<string> oCollection = new List<string>();
            DataTable dtIn = new DataTable();
            List<IDbDataParameter> oParam = null;
            StringBuilder sbSQL = null;
            IFINIQDBAccess oAccess = null;
            try
            {
                ologger.WriteMethodBeginDebugSymbol();
                sbSQL = new StringBuilder();
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                oAccess = dbFactory.GetAccessor(DBN.CommonDBName);
                oParam = new List<IDbDataParameter>();

                // Guard: only a FIM id with an active row in the EQD monitor table gets past here.
                // An inactive or unknown id returns false, and nothing is updated.
                if (DB_GetFIMIDEQD(FIMID))
                {

                    sbSQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..EQD_TELVODEX_INTERFACE_FILE_MONITOR with (rowlock)");
                    // Setting FIM_Active_YN to 'N' also makes the same id fail later checks
                    // through DB_GetFIMIDEQD, so a second call for the same id returns false.
                    sbSQL.AppendLine("SET FIM_Active_YN = 'N',FIM_Manual_Process_YN = 'Y', FIM_Manual_Remark='REGENERATE AND RESEND', FIM_Manual_Updated_At = GETDATE()");
                    sbSQL.AppendLine(" , FIM_Manual_Updated_By = @LoginID ");
                    sbSQL.AppendLine("Where FIM_id =  @FIMID ");

                    oParam.Add(oAccess.GetINParameter("@FIMID", FIMID, DbType.String));
                    oParam.Add(oAccess.GetINParameter("@LoginID", userid, DbType.String));

                    // The deal update below runs only if this monitor update succeeded. The two
                    // statements are separate ExecuteSQL calls.
                    if (oAccess.ExecuteSQL(sbSQL.ToString(), oParam.ToArray()))
                    {
                        // The list is cleared so the second statement receives only @noteDealId
                        // and not the two parameters of the first update.
                        oParam.Clear();
                        // ToUpper makes the check case-insensitive, so "addon_trade" also matches.
                        // A null template_code throws here, and the catch block turns it into a
                        // FaultException.
                        if (template_code.ToUpper() == "ADDON_TRADE" || template_code.ToUpper() == "UNWIND_TRADE")
                        {
                            sbSQL.Clear();

                            // Clearing Lead_Generator_Name to NULL is what lets
                            // DB_ValidateBulkDeal count this deal again for add-on and unwind
                            // templates, because that check compares ISNULL of the column with a
                            // fixed marker value.
                            sbSQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals with (rowlock)");
                            sbSQL.AppendLine("SET Lead_Generator_Name = NULL ");
                            sbSQL.AppendLine("Where Note_Deal_Id =  @noteDealId ");

                            oParam.Add(oAccess.GetINParameter("@noteDealId", noteDealId, DbType.String));

                            if (oAccess.ExecuteSQL(sbSQL.ToString(), oParam.ToArray()))
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }

                        }
                        else
                        {
                            // Other templates need only the monitor update, so success is reported
                            // here.
                            return true;
                        }


                    }
                    else
                    {
                        return false;
                    }
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                // The error goes to the oLogger field, not to the ologger argument, so the field
                // must be set even when an argument is passed.
                oLogger.LogErrorMessage("Error while DB_Update_Resend_Flag " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                sbSQL = null;
                oAccess = null;
                ologger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Returns true when any deal under the same note master as this FIM id has a non-empty
        /// External_Ref_No. For example, three deals with one of them booked give a count of 1, and
        /// the method returns true.
        /// </summary>
        public bool DB_Check_Deal_Booking(string FIMID)
        {
            List<string> oCollection = new List<string>();
            DataTable dtIn = new DataTable();
            List<IDbDataParameter> oParam = null;
            StringBuilder sbSQL = null;
            IFINIQDBAccess oAccess = null;
            string noteMasterID = string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                sbSQL = new StringBuilder();
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                oAccess = dbFactory.GetAccessor(DBN.CommonDBName);
                oParam = new List<IDbDataParameter>();

                // The note master id is looked up first. A blank FIMID makes DB_GetNoteMasterID
                // throw "FIM ID is blank", which reaches this caller's catch block and comes back
                // out as a FaultException with the same message.
                noteMasterID = DB_GetNoteMasterID(FIMID);

                sbSQL.AppendLine("SELECT COUNT(*) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND WITH(NOLOCK) ");
                sbSQL.AppendLine("WHERE ND.Note_Master_Id = @NoteMasterID");
                // ISNULL(...,'') <> '' treats a NULL reference and an empty one alike, so neither
                // counts as booked.
                sbSQL.AppendLine("AND ISNULL(ND.External_Ref_No,'') <> '' ");

                // The integer id from DB_GetNoteMasterID comes back as text and is bound as a
                // string parameter.
                oParam.Add(oAccess.GetINParameter("@NoteMasterID", noteMasterID, DbType.String));

                // Any count above zero means at least one deal is booked. DB_Update_ProcessTrade
                // is the method in this class that writes External_Ref_No.
                if (oAccess.ExecuteIntegerScalar(sbSQL.ToString(), oParam.ToArray()) > 0)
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
                oLogger.LogErrorMessage("Error while DB_Check_Deal_Booking " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oParam = null;
                sbSQL = null;
                oAccess = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Sets FIF_Exported_Remark2 to 'RESEND' on every initial-file row linked to the given id,
        /// but only after DB_GetFIMIDEQD finds an active EQD monitor row with that id. Otherwise it
        /// returns false without updating.
        /// </summary>
        public bool DB_Update_FIF_Exported_Remark(string noteDealId, string vardate)
        {
            StringBuilder sbSQL = null;
            IFINIQDBAccess oAccess = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                sbSQL = new StringBuilder();
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                oAccess = dbFactory.GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] dbParameter = new System.Data.IDbDataParameter[3];

                // The same string is used for the active-row check and as the FIF_FIM_id value in
                // the update below.
                if (DB_GetFIMIDEQD(noteDealId))
                {
                    sbSQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..FXO_FI_Interface_File_Initial with (rowlock)");
                    sbSQL.AppendLine("SET FIF_Exported_Remark2 = 'RESEND'  ");
                    sbSQL.AppendLine("Where FIF_FIM_id = @noteDealId ");

                    // A null id is bound as an empty string. That only matters if the guard above
                    // passes for an empty id.
                    dbParameter[0] = new SqlParameter("@noteDealId", noteDealId ?? string.Empty);

                    // Returns whatever ExecuteSQL reports. The update has no row count check of
                    // its own here.
                    if (oAccess.ExecuteSQL(sbSQL.ToString(), dbParameter))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                    return false;

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while DB_Update_FIF_Exported_Remark " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                sbSQL = null;
                oAccess = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Deactivates the EQD monitor row and stamps FIM_Resend_At with the caller's vardate
        /// string. The existence guard checks the EQD monitor table.
        /// </summary>
        public bool DB_Update_Resend_Flag_EQD(string noteDealId, string vardate)
        {

            StringBuilder sbSQL = null;
            IFINIQDBAccess oAccess = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                sbSQL = new StringBuilder();
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                oAccess = dbFactory.GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] dbParameter = new System.Data.IDbDataParameter[3];

                // The same active-row guard as the other EQD resend paths. An unknown or already
                // deactivated id returns false.
                if (DB_GetFIMIDEQD(noteDealId))
                {
                    sbSQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..EQD_TELVODEX_Interface_File_Monitor with (rowlock)");
                    // @vardate is sent to the server as the caller's string. Any conversion to the
                    // column's type happens in SQL Server, and a text it cannot convert makes
                    // ExecuteSQL fail.
                    sbSQL.AppendLine("SET FIM_Active_YN = 'N', FIM_Resend_At = @vardate ");
                    sbSQL.AppendLine("Where FIM_id = @noteDealId ");

                    // Only the first two entries of the three-slot array are filled; null
                    // arguments are bound as empty strings.
                    dbParameter[0] = new SqlParameter("@noteDealId", noteDealId ?? string.Empty);
                    dbParameter[1] = new SqlParameter("@vardate", vardate ?? string.Empty);

                    if (oAccess.ExecuteSQL(sbSQL.ToString(), dbParameter))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                    return false;

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while DB_Update_Resend_Flag_EQD " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                sbSQL = null;
                oAccess = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// True when BOND_TELVODEX_Interface_File_Monitor has an active row (FIM_Active_YN = 'Y') with
        /// this FIM id. The FX and EQD variants below follow the same pattern on their own tables.
        /// </summary>
        public bool DB_GetFIMID(string noteDealId)
        {
            // The active-row check reads whole rows with SELECT * only to count them. Only the
            // bond monitor table is read; the EQD resend paths use DB_GetFIMIDEQD instead.
            DataTable dt = new DataTable();
            StringBuilder sbSQL = null;
            IFINIQDBAccess oAccess = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                sbSQL = new StringBuilder();
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                oAccess = dbFactory.GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] dbParameter = new System.Data.IDbDataParameter[2];

                sbSQL.AppendLine("SELECT * ");
                sbSQL.AppendLine("FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..BOND_TELVODEX_Interface_File_Monitor WITH(nolock) Where FIM_id = @noteDealId and FIM_Active_YN ='Y' ");

                // A null id becomes an empty string, so a null argument returns false unless a row
                // has an empty FIM_id.
                dbParameter[0] = new SqlParameter("@noteDealId", noteDealId ?? string.Empty);

                dt = oAccess.GetDataTable(sbSQL.ToString(), dbParameter);
                // One or more active rows give true; zero rows give false.
                if (dt.Rows.Count > 0) { return true; } else { return false; }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while DB_GetFIMID " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                sbSQL = null;
                oAccess = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same active-row check as DB_GetFIMID, run against the FX monitor table.
        /// </summary>
        public bool DB_GetFIMIDFX(string noteDealId)
        {
            DataTable dt = new DataTable();
            StringBuilder sbSQL = null;
            IFINIQDBAccess oAccess = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                sbSQL = new StringBuilder();
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                oAccess = dbFactory.GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] dbParameter = new System.Data.IDbDataParameter[2];

                sbSQL.AppendLine("SELECT * ");
                sbSQL.AppendLine("FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..FX_TELVODEX_Interface_File_Monitor WITH(nolock) Where FIM_id = @noteDealId and FIM_Active_YN ='Y' ");

                dbParameter[0] = new SqlParameter("@noteDealId", noteDealId ?? string.Empty);

                dt = oAccess.GetDataTable(sbSQL.ToString(), dbParameter);
                // True when at least one active FX monitor row has this FIM id.
                if (dt.Rows.Count > 0) { return true; } else { return false; }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while DB_GetFIMIDFX " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                sbSQL = null;
                oAccess = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Active-row check on the EQD monitor table. DB_Update_Resend_Flag,
        /// DB_Update_FIF_Exported_Remark and DB_Update_Resend_Flag_EQD all run it before they
        /// update anything.
        /// </summary>
        public bool DB_GetFIMIDEQD(string noteDealId)
        {
            DataTable dt = new DataTable();
            List<IDbDataParameter> oParam = null;
            StringBuilder sbSQL = null;
            IFINIQDBAccess oAccess = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                sbSQL = new StringBuilder();
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                oAccess = dbFactory.GetAccessor(DBN.CommonDBName);
                oParam = new List<IDbDataParameter>();
                sbSQL.AppendLine("SELECT * ");
                sbSQL.AppendLine("FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..EQD_TELVODEX_INTERFACE_FILE_MONITOR WITH(nolock) Where FIM_id =@FIMID and FIM_Active_YN ='Y' ");

                // Unlike the bond and FX checks, the id is bound through the accessor's
                // GetINParameter rather than a SqlParameter, and a null argument is passed through
                // unchanged.
                oParam.Add(oAccess.GetINParameter("@FIMID", noteDealId, DbType.String));

                dt = oAccess.GetDataTable(sbSQL.ToString(), oParam.ToArray());
                if (dt.Rows.Count > 0) { return true; } else { return false; }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while DB_GetFIMIDEQD " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                sbSQL = null;
                oAccess = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Counts customer deals under this FIM id's note master that are eligible for the given
        /// template, and returns true when at least one is found. The deal-status filter is chosen
        /// by the template code, compared without regard to case.
        /// </summary>
        public bool DB_ValidateBulkDeal(string FIMID, string templateCode)
        {
            StringBuilder sbSQL = null;
            IFINIQDBAccess oAccess = null;
            List<IDbDataParameter> oParam = null;
            string noteMasterID = string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                sbSQL = new StringBuilder();
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                oAccess = dbFactory.GetAccessor(DBN.CommonDBName);
                oParam = new List<IDbDataParameter>();
                // The lookup runs before the query is built, so a blank FIMID ends here with the
                // "FIM ID is blank" fault.
                noteMasterID = DB_GetNoteMasterID(FIMID);

                sbSQL.AppendLine("SELECT COUNT(*) ");
                sbSQL.AppendLine("FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND WITH(NOLOCK) ");
                sbSQL.AppendLine("WHERE ND.Note_Master_Id = @NoteMasterID ");
                // Only deals with Deal_Customer_Type 'CUSTOMER' are counted; other customer types
                // never make the check pass.
                sbSQL.AppendLine("AND ND.Deal_Customer_Type = 'CUSTOMER' ");
                // Add-on case: the deal must have status 'ADD ON' and the add-on flag set to 'Y',
                // and its lead generator must not already hold the marker value.
                // DB_Update_Resend_Flag clears that column to NULL, which ISNULL turns into '' so
                // the deal passes again.
                if (templateCode.ToUpper() == "ADDON_TRADE")
                {
                    sbSQL.AppendLine("AND ND.deal_status = 'ADD ON' ");
                    sbSQL.AppendLine("AND ISNULL(ND.RM_Addon_Info,'') = 'Y' ");
                    sbSQL.AppendLine("AND ISNULL(ND.Lead_Generator_Name,'') <> 'ADDON_T24' ");
                }
                else if (templateCode.ToUpper() == "UNWIND_TRADE")
                {
                    sbSQL.AppendLine("AND ND.deal_status = 'UNWIND' ");
                    sbSQL.AppendLine("AND ISNULL(ND.Prematured_YN_Flag,'') = 'Y' ");
                    sbSQL.AppendLine("AND ISNULL(ND.Lead_Generator_Name,'') <> 'UNWIND_T24' ");
                }
                else
                {
                    sbSQL.AppendLine("AND ND.deal_status <> 'UNWIND' ");
                    sbSQL.AppendLine("AND ND.deal_status <> 'ADD ON' ");
                }

                oParam.Add(oAccess.GetINParameter("@NoteMasterID", noteMasterID, DbType.String));

                // A count above zero means at least one eligible deal. For example, two new-trade
                // deals and one add-on under a NEW_TRADE template give 2, and the method returns
                // true.
                if (oAccess.ExecuteIntegerScalar(sbSQL.ToString(), oParam.ToArray()) > 0)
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
                oLogger.LogErrorMessage("Error while DB_ValidateBulkDeal " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                sbSQL = null;
                oAccess = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Maps an EQD monitor FIM id to its deal's Note_Master_ID. It joins Note_Deals to the
        /// monitor table on the deal number and returns the id as a string.
        /// </summary>
        private string DB_GetNoteMasterID(string FIMID)
        {
            List<IDbDataParameter> oParam = null;
            StringBuilder sbSQL = null;
            IFINIQDBAccess oAccess = null;
            string noteMasterID = string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                sbSQL = new StringBuilder();
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();

                oAccess = dbFactory.GetAccessor(DBN.CommonDBName);
                oParam = new List<IDbDataParameter>();

                sbSQL.AppendLine("SELECT DISTINCT(D.Note_Master_ID) ");
                sbSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals D WITH(NOLOCK) ");
                sbSQL.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..EQD_TELVODEX_Interface_File_Monitor FI WITH(NOLOCK) ");
                sbSQL.AppendLine("ON D.Note_Deal_Id = FI.FIM_Deal_No ");
                sbSQL.AppendLine("WHERE FI.FIM_ID = @FIMID ");

                // The blank check comes after the SQL text is built but before any database call.
                // Null, empty and whitespace-only ids are all rejected.
                if (string.IsNullOrWhiteSpace(FIMID))
                {
                    // This message passes through the catch block below as a FaultException.
                    // Because that exception has no inner exception, its own message is what
                    // callers and clients see.
                    throw new Exception("FIM ID is blank");
                }

                // These debug lines record the id and the parameter count. Both are written only
                // after the blank check has passed.
                oLogger.LogDebugMessage(" DB_GetNoteMasterID " + FIMID);
                oParam.Add(oAccess.GetINParameter("@FIMID", FIMID, DbType.String));
                oLogger.LogDebugMessage(" DB_GetNoteMasterID oParam Count = " + oParam.Count);

                // ExecuteIntegerScalar reads the scalar as an integer, and ToString turns it back
                // into text for the callers, which bind it as a string parameter.
                return oAccess.ExecuteIntegerScalar(sbSQL.ToString(), oParam.ToArray()).ToString();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while DB_GetNoteMasterID " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                sbSQL = null;
                oAccess = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Finds the active EQD monitor row for a leg deal number and returns that row's first
        /// column as a string. It returns null when no active row matches.
        /// </summary>
        public string DB_GetFIMIDEQDMonitor(string legdealno)
        {
            StringBuilder sbSQL = null;
            IFINIQDBAccess oAccess = null;
            DataTable dt = new DataTable();
            string fimid = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                sbSQL = new StringBuilder();
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                oAccess = dbFactory.GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] dbParameter = new System.Data.IDbDataParameter[2];

                sbSQL.AppendLine("SELECT * ");
                sbSQL.AppendLine("FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..EQD_TELVODEX_Interface_File_Monitor WITH(nolock) Where FIM_leg_deal_no = @noteDealId and FIM_Active_YN ='Y' ");
                // A null leg deal number is bound as an empty string.
                dbParameter[0] = new SqlParameter("@noteDealId", legdealno ?? string.Empty);

                dt = oAccess.GetDataTable(sbSQL.ToString(), dbParameter);
                // SELECT * has no ORDER BY, so when several active rows share the leg deal number,
                // which one comes first is not defined. The value taken is whichever column the
                // table defines first.
                if (dt.Rows.Count > 0) { fimid = dt.Rows[0][0].ToString(); }
                return fimid;

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while DB_GetFIMIDEQDMonitor " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                sbSQL = null;
                oAccess = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Records a manual booking. The monitor row gets the remark, the manual flag and the deal
        /// book id; then the same deal book id is copied into External_Ref_No of the deal that the
        /// row points to. It returns false if either update reports failure, and the second update
        /// runs only after the first succeeds.
        /// </summary>
        public bool DB_Update_ProcessTrade(string FIMID, string remark, string UserID, string DealBookID)
        {
            DataTable dtTemp = new DataTable("Dummy");
            StringBuilder sbSQL = null;
            IFINIQDBAccess oAccess = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                sbSQL = new StringBuilder();
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                oAccess = dbFactory.GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] dbParameter = new IDbDataParameter[4];
                sbSQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..EQD_TELVODEX_INTERFACE_FILE_MONITOR with (rowlock)");
                sbSQL.AppendLine("SET FIM_Manual_Process_YN = 'Y', FIM_Manual_Remark = @remark,FIM_DEAL_BOOK_ID = @FIM_Deal_Book_ID");
                sbSQL.AppendLine("Where FIM_id = @FIMID");
                // The values are bound by name; the array order does not have to follow the order
                // of the placeholders in the statement.
                dbParameter[0] = new SqlParameter("@FIMID", FIMID);
                dbParameter[1] = new SqlParameter("@I_User", UserID);
                dbParameter[2] = new SqlParameter("@remark", remark);
                dbParameter[3] = new SqlParameter("@FIM_Deal_Book_ID", DealBookID);
                // The deal is updated only if the monitor update succeeded, so a failed first step
                // leaves Note_Deals unchanged.
                if (oAccess.ExecuteSQL(sbSQL.ToString(), dbParameter))
                {
                    // A new builder and a two-slot array are used so the second statement gets
                    // only its own two parameters.
                    sbSQL = new StringBuilder();
                    dbParameter = new IDbDataParameter[2];
                    sbSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals WITH (ROWLOCK)");
                    sbSQL.AppendLine(" SET External_Ref_No = @FIM_Deal_Book_ID");
                    // The subquery resolves the deal id from the monitor row's FIM_Deal_No. If no
                    // monitor row has this FIM_ID, the comparison is with NULL and no deal
                    // changes.
                    sbSQL.AppendLine(" WHERE Note_Deal_ID = (SELECT FIM_Deal_No FROM " + PELRORIO_DBN.Instance().CommonDBName + " ..EQD_TELVODEX_INTERFACE_FILE_MONITOR WITH (NOLOCK)");
                    sbSQL.AppendLine(" WHERE FIM_ID = @FIMID)");
                    dbParameter[0] = new SqlParameter("@FIM_Deal_Book_ID", DealBookID);
                    dbParameter[1] = new SqlParameter("@FIMID", FIMID);

                    // After this succeeds, DB_Check_Deal_Booking returns true for any FIM id under
                    // the same note master, as long as DealBookID was not empty.
                    if (oAccess.ExecuteSQL(sbSQL.ToString(), dbParameter))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ioApplnException)
            {
                oLogger.LogErrorMessage("Error while DB_Update_ProcessTrade " + ioApplnException.ToString());
                // As in the grid methods, this rethrows a plain Exception with the method name in
                // front and the original as inner exception, not a FaultException.
                throw new Exception("Error while DB_Update_ProcessTrade : " + ioApplnException.GetBaseException().Message, ioApplnException);
            }
            finally
            {
                oAccess = null;
                sbSQL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Deactivates bond monitor rows for a comma-separated list of FIM ids in one statement.
        /// Unlike the EQD resend paths, there is no active-row check first, and the vardate
        /// argument is not used.
        /// </summary>
        public bool DB_Update_Resend_Flag_MiFID(string noteDealId, string vardate)
        {
            StringBuilder sbSQL = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                sbSQL = new StringBuilder();
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                IFINIQDBAccess oAccess = dbFactory.GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> oParam = new List<IDbDataParameter>();
                List<string> idNames = new List<string>();
                // A null input is treated as an empty string, and the split drops empty entries.
                // For example, "'12', 15,,16" gives the three entries "'12'", " 15" and "16".
                string[] ids = (noteDealId ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < ids.Length; i++)
                {
                    // Each id gets its own numbered placeholder. The three entries above become
                    // @noteDealId0, @noteDealId1 and @noteDealId2, with the values "12", "15" and
                    // "16" after trimming spaces and single quotes.
                    string paramName = "@noteDealId" + i;
                    idNames.Add(paramName);
                    // Spaces are trimmed first and then single quotes, so a quoted id with spaces
                    // inside the quotes keeps those inner spaces.
                    oParam.Add(new SqlParameter(paramName, ids[i].Trim().Trim('\'')));
                }

                // Unlike the EQD resend paths, this one updates BOND_TELVODEX_Interface_File_Monitor,
                // sets the resend time from the server clock and ignores vardate.
                sbSQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..BOND_TELVODEX_Interface_File_Monitor with (rowlock)");
                sbSQL.AppendLine("SET FIM_Active_YN = 'N'  , FIM_RESEND_AT =getdate() ");
                // Only placeholder names are joined into the SQL, never the ids themselves. A null
                // or comma-only input gives an empty IN list, which SQL Server rejects; the call
                // then ends in the catch block.
                sbSQL.AppendLine("Where FIM_id in (" + string.Join(", ", idNames) + ") ");

                IDbDataParameter[] dbParameter = oParam.ToArray();
                // Returns ExecuteSQL's result for the whole batch; there is no count of how many
                // listed ids actually matched.
                if (oAccess.ExecuteSQL(sbSQL.ToString(), dbParameter))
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
                oLogger.LogErrorMessage("Error while DB_Update_Resend_Flag_MiFID " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                sbSQL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the interface template row for the single code NEW_TRADE_MIFID, with the same
        /// three columns as the other interface template lookups.
        /// </summary>
        public DataTable GetTemplateDeatils_Mifid()
        {
            StringBuilder sbSQL = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                sbSQL = new StringBuilder();
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                IFINIQDBAccess oAccess = dbFactory.GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] dbParameter = new System.Data.IDbDataParameter[2];
                sbSQL.AppendLine("SELECT TELVODEX_Template_Id, TELVODEX_Template_Code, TELVODEX_Template_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Template_Master WITH (NOLOCK) where TELVODEX_Template_Code ='NEW_TRADE_MIFID' ");
                return oAccess.GetDataTable(sbSQL.ToString(), dbParameter);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while GetTemplateDeatils_Mifid " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                sbSQL = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Passes a list of deal numbers to the interface caller for file generation. It fills the
        /// request contract with the given business date, login, entity, mapped entity, product and
        /// template, and returns true once the call returns without throwing. Database access and
        /// the logger field play no part here.
        /// </summary>
        public Boolean SendDealsForFileGeneration(Logger oLogger, List<string> DealNos, string Template_code, string LoginId, long EntityId, string CSVMappedEntity, string Product_Code, string BusinessDate)
        {
            PelroRio.Services.InterfaceCaller.DataContracts.RequestParameteres oRequestParameters = new PelroRio.Services.InterfaceCaller.DataContracts.RequestParameteres();
            PelroRio.Services.InterfaceCaller.IICaller oICaller = new PelroRio.Services.InterfaceCaller.ICaller();
            try
            {
                oRequestParameters.BusinessDate = BusinessDate;
                // CallingMode is always "DEFAULT_METHOD", and the event code and message type are
                // always sent empty.
                oRequestParameters.CallingMode = "DEFAULT_METHOD";
                oRequestParameters.LoginId = LoginId;
                // The entity id is narrowed from long to int. A value outside the Int32 range
                // makes Convert.ToInt32 throw an OverflowException, and no request is sent.
                oRequestParameters.EntityId = Convert.ToInt32(EntityId);
                oRequestParameters.CSVMappedEntity = CSVMappedEntity;
                oRequestParameters.Product_Code = Product_Code;
                oRequestParameters.TemplateCode = Template_code;
                oRequestParameters.EvenCode = "";
                oRequestParameters.MessageType = "";
                // The list is copied to an array. A null DealNos throws here, before the interface
                // caller is reached.
                oRequestParameters.DealNos = DealNos.ToArray();

                // Any exception from the caller is passed on to the caller of this method. The
                // method never returns false, so a result of true only means that no exception
                // occurred.
                oICaller.SendDealsForFileGeneration(oRequestParameters);

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
