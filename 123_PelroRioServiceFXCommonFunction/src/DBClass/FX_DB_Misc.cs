/*
 * Runs queries against the customer, common and deal databases and returns the results either as
 * DataTables or as single strings. Only one method also writes: it updates a lifecycle timestamp.
 * Each method follows the same pattern. It gets an accessor for its target database from the
 * factory, builds SQL text with named parameters or names a stored procedure, and runs it through
 * that accessor. It then clears the shared fields in finally. Those fields, SQL and oConn, are
 * overwritten by every call, so two calls on one instance should not run at the same time.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text;
using System.Data.Common;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using System.Linq;




namespace PelroRio.Service.FXCommonFunction.DBClass
{
    /// <summary>
    /// Holds one query method per lookup. An instance keeps no result state between calls, only the
    /// logger and two working fields that each call resets.
    /// </summary>
    class FX_DB_Misc
    {
        /// <summary>
        /// Working query builder. Some methods create it at the start, and every method sets it to
        /// null in finally.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Accessor for the call in progress. Each method obtains it from the factory and sets it
        /// to null in finally, so no accessor is held between calls.
        /// </summary>
        IFINIQDBAccess oConn;

        /// <summary>
        /// Logger given to the constructor and used only on the error paths of the methods that log
        /// before rethrowing.
        /// </summary>
        Logger oLogger;
        /// <summary>
        /// Only stores the logger; no database work happens until a query method is called.
        /// </summary>
        public FX_DB_Misc(Logger oLogger1)
        {
            this.oLogger = oLogger1;
        }

        /// <summary>
        /// Returns the region, entity id, risk profile, long name, counterparty reference and
        /// client type for one customer. When strUseCAI_ID is exactly "Y", the reference and client
        /// type come from the additional-information row whose CAI_ID matches, through an inner
        /// join, so a missing row gives an empty table. Any other value, including "y" or null,
        /// reads both from the misc table and ignores CAI_ID.
        /// </summary>
        public DataTable DB_Get_Customer_Details(string customerId, string CAI_ID, string strUseCAI_ID)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] param = new IDbDataParameter[2];
            DataTable dtbl = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                SQL.AppendLine(" SELECT CDM.CDM_Region, CD.Customer_Entity_Id, CDM.CDM_Risk_Profile, LongName ");
                if (strUseCAI_ID == "Y")
                {
                    // ISNULL falls back to the external id when the additional-information
                    // reference is NULL. For example, a NULL reference with external id 'X1'
                    // yields MXCPRef 'X1'.
                    SQL.AppendLine(",ISNULL(CAI.CAI_MurexCounterPartyRef,CDM.CDM_External_Id_1) As MXCPRef");
                    SQL.AppendLine(",CAI.CAI_ClientType As ClientType");
                }
                else
                {
                    SQL.AppendLine(",ISNULL(CDM.CDM_MurexCounterPartyRef,CDM.CDM_External_Id_1) As MXCPRef");
                    SQL.AppendLine(",CDM.CDM_ClientType As ClientType");
                }
                // Each table is qualified with the configured customer database name and "..",
                // which uses that database's default schema. with(nolock) reads without shared
                // locks, so uncommitted rows can appear in the result.
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM with(nolock) ");
                SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD with(nolock) ");
                SQL.AppendLine(" ON CD.CustomerID= CDM.CDM_Customer_ID ");

                if (strUseCAI_ID == "Y")
                {
                    SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Additional_Information CAI with(nolock) ");
                    SQL.AppendLine(" ON CAI.CAI_Customer_ID  = CD.CustomerID ");
                }
                // The customer filter applies in both branches. The CAI_ID condition below is
                // added only together with the join that supplies the CAI alias.
                SQL.AppendLine(" WHERE CDM_Customer_ID = @customerId");
                if (strUseCAI_ID == "Y")
                {
                    SQL.AppendLine(" AND CAI.CAI_ID = @CAI_ID");
                }

                // The array always has two slots. When the flag is not "Y", the second slot stays
                // null and the array is passed as it is.
                param = new IDbDataParameter[2];
                param[0] = oConn.GetINParameter("@customerId", customerId, DbType.String);
                if (strUseCAI_ID == "Y")
                {
                    param[1] = oConn.GetINParameter("@CAI_ID", CAI_ID, DbType.String);
                }

                return oConn.GetDataTable(SQL.ToString(), param);
            }
            catch (Exception ex)
            {
                // The inner exception is logged when present, otherwise the exception itself.
                oLogger.LogErrorMessage("Error in function 'DB_Get_Customer_Details' " + (ex.InnerException ?? ex).ToString());
                // The caller receives a plain Exception that carries only the original message;
                // the detail went to the log above.
                throw new Exception(ex.Message);
            }
            finally
            {

                // Clearing the fields here means the next call starts without the previous
                // accessor or builder.
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns the same column set as DB_Get_Customer_Details, so callers can read both results
        /// alike. MXCPRef is fixed to an empty string, ClientType is fixed to 'NON-MARGIN', and
        /// there is no additional-information join. Errors are rethrown without being logged.
        /// </summary>
        public DataTable DB_Get_Customer_Details_PCI(string customerId)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] param = new IDbDataParameter[2];
            DataTable dtbl = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                SQL.AppendLine("SELECT CDM.CDM_Region, CD.Customer_Entity_Id, CDM.CDM_Risk_Profile, LongName ");
                SQL.AppendLine(",'' As MXCPRef");
                SQL.AppendLine(",'NON-MARGIN' As ClientType");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM with(nolock)");
                SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD with(nolock) ");
                SQL.AppendLine(" ON CD.CustomerID= CDM.CDM_Customer_ID ");
                SQL.AppendLine(" WHERE CDM_Customer_ID = @customerId");

                // Only one parameter is used, so the array is recreated with a single slot.
                param = new IDbDataParameter[1];
                param[0] = oConn.GetINParameter("@customerId", customerId, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), param);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {

                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Calls the scalar function getPortfolioCode in the common database with the seven flags
        /// and codes, and returns its result as a string.
        /// </summary>
        public string DB_Get_Portfolio_Details(string metalYN, string SGDCrossYN, string NDFYN, string productID, string entityid, string BookingCenter, string ClientType)
        {
            IDbDataParameter[] param = new IDbDataParameter[7];
            string strResult = string.Empty;
            SQL = new StringBuilder();

            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param = new IDbDataParameter[7];

              
                // The function receives its arguments by position, so the order of the
                // placeholders here decides which argument gets which value. The parameter names
                // only bind values to those placeholders.
                SQL.AppendLine(" SELECT  [dbo].[getPortfolioCode] ");
                SQL.AppendLine(" ( @metalYN ");
                SQL.AppendLine(" , @SGDCrossYN ");
                SQL.AppendLine(" , @NDFYN ");
                SQL.AppendLine(" , @productID ");
                SQL.AppendLine(" , @entityid ");
                SQL.AppendLine(" , @BookingCenter ");
                SQL.AppendLine(" , @ClientType )");

                param[0] = oConn.GetINParameter("@metalYN", metalYN, DbType.String);
                param[1] = oConn.GetINParameter("@SGDCrossYN", SGDCrossYN, DbType.String);
                param[2] = oConn.GetINParameter("@NDFYN", NDFYN, DbType.String);
                param[3] = oConn.GetINParameter("@productID", productID, DbType.String);
                param[4] = oConn.GetINParameter("@entityid", entityid, DbType.String);
                param[5] = oConn.GetINParameter("@BookingCenter", BookingCenter, DbType.String);
                param[6] = oConn.GetINParameter("@ClientType", ClientType, DbType.String);

                // The single value produced by the function call is the portfolio code.
                object obj = oConn.ExecuteScalar(SQL.ToString(), param, "");
                return (obj.ToString());

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Portfolio_Details' " + ex.InnerException.ToString());

                throw new Exception(ex.Message);
            }
            finally
            {

                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Reads the PersonalSettings rows whose ObjectName and LoginName match by LIKE. A % or _
        /// in either input therefore acts as a wildcard, and input without them matches exactly.
        /// I_EntityID must parse as a 64-bit integer; otherwise Int64.Parse throws before any query
        /// runs.
        /// </summary>
        public DataTable GetPersonalSettings(string ObjectName, string LoginName, string I_EntityID)
        {
            IDbDataParameter[] param = new IDbDataParameter[3];
            try
            {

                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("SELECT * FROM PersonalSettings (NOLOCK) ");
                SQL.AppendLine(" WHERE ObjectName LIKE @ObjectName AND ");
                SQL.AppendLine(" LoginName LIKE @LoginName ");

                // The entity filter is added only when the AllowCrossEntityLRDealsAccess setting
                // is true for this entity. The && short-circuits, so the column-existence check
                // runs only in that case. For example, "12" parses to 12 for the config lookup.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowCrossEntityLRDealsAccess", Int64.Parse(I_EntityID), "") && oConn.ColumnExists("PersonalSettings", "PS_Entity_Id"))
                {
                    SQL.AppendLine("   and PS_Entity_Id = @I_EntityID ");

                }

                // @I_EntityID is always supplied, even when the filter above was not added, in
                // which case the query text does not use it.
                param[0] = oConn.GetINParameter("@I_EntityID", I_EntityID.ToString(), DbType.String);
                param[1] = oConn.GetINParameter("@ObjectName", ObjectName, DbType.String);
                param[2] = oConn.GetINParameter("@LoginName", LoginName, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// Calls getMXStrategyCode with the product, entity and exotic short name. Convert.ToString
        /// turns a null or DBNull result into an empty string, so a missing code comes back as "".
        /// </summary>
        public string DB_Get_Strategy_Code(string productID, string entityid, string Exotic_ShortName)
        {
            IDbDataParameter[] param = new IDbDataParameter[3];
            string strResult = string.Empty;
            string SSQL = string.Empty;

            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param = new IDbDataParameter[3];

                SSQL = "";

                SSQL = "select  [dbo].[getMXStrategyCode]";
                SSQL = SSQL + " (@ProductID";
                SSQL = SSQL + " , @entityid";
                SSQL = SSQL + " , @Exotic_ShortName)"; ;

                param[0] = oConn.GetINParameter("@productID", productID, DbType.String);
                param[1] = oConn.GetINParameter("@entityid", entityid, DbType.String);
                param[2] = oConn.GetINParameter("@Exotic_ShortName", Exotic_ShortName, DbType.String);

                object obj = oConn.ExecuteScalar(SSQL.ToString(), param, "");
                return (Convert.ToString(obj));

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Strategy_Code' " + ex.InnerException.ToString());

                throw new Exception(ex.Message);
            }
            finally
            {

                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// For one customer, returns the relationship manager, book name, book id, dealer id and
        /// both activation flags. Book details are joined on book name, and dealer details on
        /// dealer name matching RelManager, both from the deal database. Because both are inner
        /// joins, a customer without a matching book or dealer gives no row, and several matches
        /// give several rows.
        /// </summary>
        public DataTable DB_GetBookRMDetails(string CustID)
        {
            IDbDataParameter[] param = new IDbDataParameter[1];
            string strQuery = string.Empty;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                strQuery = "";
                strQuery = "select RelManager,CD.BookName,BD.BookId ,DD.DealerId , DD.DealerActivationFlag , BD.BookActivationFlag";
                strQuery = strQuery + " from " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD with(nolock)";
                strQuery = strQuery + " Inner JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..Bookdetails BD with(nolock) on BD.BookName = CD.BookName";
                strQuery = strQuery + " Inner JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD with(nolock) on DD.DealerName = CD.RelManager";
                strQuery = strQuery + " where CD.CustomerID = @CustID";
                param[0] = oConn.GetINParameter("@CustID", CustID.ToString(), DbType.String);
                return oConn.GetDataTable(strQuery.ToString(), param);
            }
            catch (Exception ex) { throw ex; }
            finally { oConn = null; SQL = null; }
        }
        /// <summary>
        /// Runs usp_Get_ExecutionReport_Details for one RFQ id. It returns the table only when it
        /// has rows and returns null otherwise, so callers must test for null rather than for an
        /// empty table.
        /// </summary>
        public DataTable DB_GetExecutionDetails(string sRFQID)
        {
            IDbDataParameter[] param = new IDbDataParameter[1];
            DataTable dtbl = new DataTable();
            DC_ExecutionDetails[] objExecutionDetails = new DC_ExecutionDetails[1];

            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                param[0] = oConn.GetINParameter("@RFQ", sRFQID.ToString(), DbType.String);

                dtbl = oConn.GetDataTableFromStProc("usp_Get_ExecutionReport_Details", param);
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl;

                }
                return null;
            }
            catch (Exception ex) { throw ex; }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// Releases an RFQ lock when asked, then loads the RFQ rows and fills a new DLC_ID column
        /// from DealLifeCycle. When the picked-time column exists, it stamps that time for the
        /// first RFQ. It returns null when no RFQ rows come back, or when the timestamp update
        /// reports failure.
        /// </summary>
        public DataTable DB_GetRFQDetails(string sNoteMasterId, string sOpenDealEntry, string LoginID, string Mode, string RFQLockTime)
        {

            IDbDataParameter[] param = new IDbDataParameter[1];
            DataTable dtbl = new DataTable();
            string strQuery = string.Empty;
            DataTable dtblDealLifeCycle = new DataTable();

            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                //Realase RFQ Lock
                if (LoginID != "" && Mode != "QEN")
                {
                    // The lock procedure runs only when LoginID is non-empty and Mode is not
                    // "QEN". LoginID must not be null: null passes the empty-string test and then
                    // its ToString call throws.
                    param = new IDbDataParameter[3];
                    param[0] = oConn.GetINParameter("@Note_Master_Id", sNoteMasterId.ToString(), DbType.String);
                    param[1] = oConn.GetINParameter("@LockedBy", LoginID.ToString(), DbType.String);
                    param[2] = oConn.GetINParameter("@RFQLockTime", RFQLockTime, DbType.String);
                    // The procedure's outcome is not inspected; the RFQ fetch below runs either
                    // way.
                    oConn.ExecuteStoredProc("usp_Get_DI_RFQ_LockStatus", param);
                }

                //fetch RFQ Details
                param = new IDbDataParameter[1];
                param[0] = oConn.GetINParameter("@Note_Master_Id", sNoteMasterId.ToString(), DbType.String);
                // sOpenDealEntry must be exactly "WFL" to select the FromRFQ procedure. Any other
                // value, including null, uses the general procedure.
                if (sOpenDealEntry == "WFL")
                {
                    dtbl = oConn.GetDataTableFromStProc("usp_Get_RFQ_Details_FromRFQ", param);
                }
                else
                {
                    dtbl = oConn.GetDataTableFromStProc("usp_Get_RFQ_Details", param);
                }
                // The column is added before the row check and starts as null in every row. Rows
                // that find no lifecycle match keep that null.
                dtbl.Columns.Add("DLC_ID", typeof(System.String));
                if (dtbl.Rows.Count > 0)
                {
                    // When the DealLifeCycle table does not exist, the RFQ rows are returned with
                    // DLC_ID left null.
                    if (oConn.IsTableExists(PELRORIO_DBN.Instance().CommonDBName, "DealLifeCycle"))
                    {
                        strQuery = "";
                        strQuery = "Select *";
                        strQuery = strQuery + " from " + PELRORIO_DBN.Instance().CommonDBName + "..DealLifeCycle with(nolock)";
                        // The whole DealLifeCycle table is read without a filter and matched in
                        // memory below, so the cost of this step grows with that table.
                        dtblDealLifeCycle = oConn.GetDataTable(strQuery.ToString());
                        if (dtblDealLifeCycle.Rows.Count > 0)
                        {
                            // Each row's DLC_ID is taken from the DealLifeCycle row whose trade
                            // request RFQ id matches that row's RFQ_ID.
                            if (dtblDealLifeCycle.Columns.Contains("DLC_Trade_Req_RFQ_Id"))
                            {
                                // Each RFQ row scans every lifecycle row. If several lifecycle
                                // rows match, the last one read sets DLC_ID. The ids are compared
                                // as strings, so a numeric 1001 and the text "1001" match.
                                foreach (DataRow drRFQ in dtbl.Rows)
                                {
                                    foreach (DataRow drDLC in dtblDealLifeCycle.Rows)
                                    {
                                        if (Convert.ToString(drDLC["DLC_Trade_Req_RFQ_Id"]) == Convert.ToString(drRFQ["RFQ_ID"]))
                                        {
                                            drRFQ["DLC_ID"] = drDLC["DLC_ID"];
                                        }
                                    }
                                }
                            }
                            // The timestamp is written only when this column exists. Otherwise
                            // control falls through to the return after this block, and the filled
                            // table is returned.
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "DealLifeCycle", "DLC_RFQ_RequestPickedTime"))
                            {
                                strQuery = "";
                                strQuery = strQuery + "UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..DealLifeCycle ";
                                strQuery = strQuery + "SET DLC_RFQ_RequestPickedTime = GETDATE()";
                                // Only the first RFQ row's id is used, inserted as an unquoted
                                // literal. For example, RFQ_ID 1001 produces "WHERE
                                // DLC_Trade_Req_RFQ_Id = 1001", so other RFQ rows get no
                                // timestamp.
                                strQuery = strQuery + "WHERE DLC_Trade_Req_RFQ_Id = " + Convert.ToString(dtbl.Rows[0]["RFQ_ID"]);
                                if (oConn.ExecuteSQL(strQuery.ToString()))
                                {
                                    return dtbl;
                                }
                                return null;
                            }
                        }
                        else
                        {
                            // With an empty DealLifeCycle table, the RFQ rows are returned with
                            // DLC_ID null.
                            if (dtbl.Rows.Count > 0)
                            {
                                return dtbl;

                            }
                            return null;
                        }
                    }
                    else
                    {
                        return dtbl;
                    }
                    return dtbl;

                }
                // No RFQ rows gives null, though the lock release above may already have run.
                return null;
            }
            catch (Exception ex) { throw ex; }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// Returns the scheme name for one customer and additional-information id pair, or "" when
        /// no row matches. The table names are unqualified, so they resolve in whatever database
        /// the common-database accessor connects to.
        /// </summary>
        public string DB_Get_SchemeName(string CustomerId, string CAI_ID)
        {
            IDbDataParameter[] param = new IDbDataParameter[2];
            string strResult = string.Empty;
            string SSQL = string.Empty;

            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param = new IDbDataParameter[3];

                SSQL = "";

                SSQL = "select CAI.CAI_SchemeName As SchemeName";
                SSQL = SSQL + " from CustomerDetails CD WITH (NOLOCK) ";
                SSQL = SSQL + " INNER JOIN Customer_Additional_Information CAI WITH (NOLOCK) ";
                SSQL = SSQL + " on CAI.CAI_Customer_ID  = CD.CustomerID  ";
                SSQL = SSQL + " WHERE CD.CustomerID = @customerId ";
                SSQL = SSQL + " AND CAI.CAI_ID  = @CAI_ID";

                param[0] = oConn.GetINParameter("@customerId", CustomerId, DbType.String);
                param[1] = oConn.GetINParameter("@CAI_ID", CAI_ID, DbType.String);

                object obj = oConn.ExecuteScalar(SSQL.ToString(), param, "");
                return (Convert.ToString(obj));

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_SchemeName' " + ex.InnerException.ToString());

                throw new Exception(ex.Message);
            }
            finally
            {

                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns the raw counterparty reference for one customer and CAI_ID pair. Unlike
        /// DB_Get_Customer_Details, there is no fallback to the external id, so a NULL reference
        /// comes back as "".
        /// </summary>
        public string DB_Get_MurexCounterPartyRef(string CustomerId, string CAI_ID)
        {
            IDbDataParameter[] param = new IDbDataParameter[2];
            string strResult = string.Empty;
            string SSQL = string.Empty;

            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param = new IDbDataParameter[3];

                SSQL = "";

                SSQL = "select CAI.CAI_MurexCounterPartyRef As MXCPRef ";
                SSQL = SSQL + " from CustomerDetails CD WITH (NOLOCK) ";
                SSQL = SSQL + "INNER JOIN Customer_Additional_Information CAI WITH (NOLOCK) ";
                SSQL = SSQL + "on CAI.CAI_Customer_ID  = CD.CustomerID ";
                SSQL = SSQL + "WHERE CD.CustomerID = @customerId ";
                SSQL = SSQL + "AND CAI.CAI_ID  = @CAI_ID";

                param[0] = oConn.GetINParameter("@customerId", CustomerId, DbType.String);
                param[1] = oConn.GetINParameter("@CAI_ID", CAI_ID, DbType.String);

                object obj = oConn.ExecuteScalar(SSQL.ToString(), param, "");
                return (Convert.ToString(obj));

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_MurexCounterPartyRef' " + ex.InnerException.ToString());

                throw new Exception(ex.Message);
            }
            finally
            {

                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Looks up a queue's name by its id and returns "" when the id is not found.
        /// </summary>
        public string DB_Get_QueueName(string sQueueId)
        {
            IDbDataParameter[] param = new IDbDataParameter[1];
            string result = string.Empty;
            string SSQL = string.Empty;

            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param = new IDbDataParameter[1];

                SSQL = "";

                // QM_Name is listed first so that it is the first column of the result; the
                // columns expanded from * follow it.
                SSQL = "select QM_Name,* from QueueMaster where QM_ID = @sQueueId";

                param[0] = oConn.GetINParameter("@sQueueId", sQueueId, DbType.String);

                object obj = oConn.ExecuteScalar(SSQL.ToString(), param, "");
                return (Convert.ToString(obj));

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_QueueName' " + ex.InnerException.ToString());

                throw new Exception(ex.Message);
            }
            finally
            {

                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Runs usp_Get_Leg_Details for a deal number and returns the table as it is, even when
        /// empty, unlike DB_GetExecutionDetails, which turns an empty result into null.
        /// </summary>
        public DataTable DB_Get_LegDetails(string DealNo)
        {
            IDbDataParameter[] param = new IDbDataParameter[1];
            string result = string.Empty;
            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                param[0] = oConn.GetINParameter("@DealNo", DealNo.ToString(), DbType.String);

                return oConn.GetDataTableFromStProc("usp_Get_Leg_Details", param);



            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_LegDetails' " + ex.InnerException.ToString());

                throw new Exception(ex.Message);
            }
            finally
            {

                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns the product group for a product id from product_class, or "" when the id has no
        /// row.
        /// </summary>
        public string DB_Get_ProductGroup(string Product_ID)
        {
            IDbDataParameter[] param = new IDbDataParameter[1];
            string result = string.Empty;
            string SSQL = string.Empty;

            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param = new IDbDataParameter[1];

                SSQL = "";

                SSQL = "select product_group from product_class where product_ID = @Product_ID";

                param[0] = oConn.GetINParameter("@Product_ID", Product_ID, DbType.String);

                object obj = oConn.ExecuteScalar(SSQL.ToString(), param, "");
                return (Convert.ToString(obj));

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_ProductGroup' " + ex.InnerException.ToString());

                throw new Exception(ex.Message);
            }
            finally
            {

                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Runs USP_Get_Price_Provider_Ccy_Map. strLP_ID is passed whole as one string value, so
        /// any list of provider ids must already be in the form the procedure reads.
        /// </summary>
        public DataTable DB_Get_PriceProviderList(string Entity_ID, string Product_ID, string strLP_ID, string Ccy)
        {
            IDbDataParameter[] param = new IDbDataParameter[4];
            DataTable dtbl = new DataTable();
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                param = new IDbDataParameter[4];
                param[0] = oConn.GetINParameter("@Entity_ID", Entity_ID, DbType.String);
                param[1] = oConn.GetINParameter("@Product_ID", Product_ID, DbType.String);
                param[2] = oConn.GetINParameter("@Price_Provider_IDs", strLP_ID, DbType.String);
                param[3] = oConn.GetINParameter("@Currency_Code", Ccy, DbType.String);

                return oConn.GetDataTableFromStProc("USP_Get_Price_Provider_Ccy_Map", param);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_PriceProviderList' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns the non-settlement dates between TradeDate and SettlementDate (BETWEEN includes
        /// both ends) for one entity. Rows marked 'ALL' for product, provider or currency match any
        /// value. Each date is returned as text in style 101, mm/dd/yyyy.
        /// </summary>
        public DataTable DB_Get_NonSettlementDates_For_LP(string Product_Code, string Entity_ID, string PP_Code, string CcyPair, string TradeDate, string SettlementDate)
        {
            IDbDataParameter[] param = new IDbDataParameter[7];
            string SSQL = string.Empty;

            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                string[] CcyArray = new string[2];
                // The pair must contain '-'. For example, "USD - SGD" splits into "USD " and "
                // SGD", which are trimmed below. A pair without '-' yields a single element, and
                // reading the second one throws.
                CcyArray = CcyPair.Split('-');

                SSQL = "";

                SSQL = "select (Convert(VARCHAR(11), CONVERT(DATE, Settlement_Date, 101), 101)) as Settlement_Date , Currency, Priority";
                SSQL = SSQL + " from " + PELRORIO_DBN.Instance().CommonDBName + "..Counterparty_NonSettlement_Date with(nolock)";
                SSQL = SSQL + " where ( Product_Code = @Product_Code OR Product_Code = 'ALL')";
                SSQL = SSQL + " AND (PP_Code = @PP_Code OR PP_Code = 'ALL')";
                SSQL = SSQL + " AND (Currency = @Ccy1 OR Currency = @Ccy2 OR Currency = 'ALL')";
                SSQL = SSQL + " AND CONVERT(DATE,Settlement_Date) between @TradeDate and @SettlementDate";
                SSQL = SSQL + " AND Entity_Id = @Entity_ID";

                param[0] = oConn.GetINParameter("@Product_Code", Product_Code.ToString(), DbType.String);
                param[1] = oConn.GetINParameter("@PP_Code", PP_Code.ToString(), DbType.String);
                param[2] = oConn.GetINParameter("@Ccy1", CcyArray[0].Trim(), DbType.String);
                param[3] = oConn.GetINParameter("@Ccy2", CcyArray[1].Trim(), DbType.String);
                // Both dates go in as strings and are compared against DATE values, so they must
                // be in a format the server can convert.
                param[4] = oConn.GetINParameter("@TradeDate", TradeDate.ToString(), DbType.String);
                param[5] = oConn.GetINParameter("@SettlementDate", SettlementDate.ToString(), DbType.String);
                param[6] = oConn.GetINParameter("@Entity_ID", Entity_ID.ToString(), DbType.String);

                return oConn.GetDataTable(SSQL.ToString(), param);


            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oConn = null; SQL = null; }
        }
        /// <summary>
        /// Returns one row per mandatory field for a product, from the Common_Data rows tagged
        /// 'MandatoryFields' whose Misc1 equals the product name.
        /// </summary>
        public DataTable DB_GetMandatoryFieldsForBulkUpload(string ProductName)
        {
            IDbDataParameter[] param = new IDbDataParameter[1];
            string strQuery = string.Empty;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strQuery = "";
                strQuery = " select Misc1 as Product_Name, data_value as Field_Name ";
                strQuery = strQuery + " from " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data  with(nolock) ";
                strQuery = strQuery + " where Data_Type = 'MandatoryFields' and Misc1 =  @ProductName";

                param[0] = oConn.GetINParameter("@ProductName", ProductName.ToString(), DbType.String);
                return oConn.GetDataTable(strQuery.ToString(), param);
            }
            catch (Exception ex) { throw ex; }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// Classifies the active additional-information row for CAI_ID. A MARGIN client whose
        /// scheme starts with OTCPLUS gives 'OTC + RM (MM)', and any other MARGIN client gives 'OTC
        /// + DACS (MM)'. Any other client type, including NULL, gives 'OTC Derivatives (T24)'. For
        /// example, MARGIN with scheme 'OTCPLUS01' yields 'OTC + RM (MM)'.
        /// </summary>
        public string DB_GetAccountTypeForCustomer(string CAI_ID)
        {
            IDbDataParameter[] param = new IDbDataParameter[1];
            DataTable dtbl;
            string strQuery = string.Empty;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strQuery = "";
                strQuery += "SELECT CASE ";
                strQuery += "WHEN c.CAI_ClientType = 'MARGIN' ";
                strQuery += "THEN( ";
                strQuery += "    CASE ";
                strQuery += "WHEN(C.CAI_SchemeName LIKE 'OTCPLUS%') ";
                strQuery += "THEN 'OTC + RM (MM)' ";
                strQuery += "ELSE 'OTC + DACS (MM)' ";
                strQuery += "END ";
                strQuery += ") ";
                strQuery += "ELSE 'OTC Derivatives (T24)' ";
                strQuery += "END AS Acct_Type ";
                strQuery += "FROM ";
                strQuery += "Customer_Additional_Information c WITH(NOLOCK) ";
                strQuery += "WHERE CAI_ID = @CAI_ID ";
                strQuery += "AND c.CAI_Active_YN = 'Y' ";


                param[0] = oConn.GetINParameter("@CAI_ID", CAI_ID.ToString(), DbType.String);
                dtbl = oConn.GetDataTable(strQuery.ToString(), param);
                if (dtbl != null && dtbl.Rows.Count > 0)
                {
                    // Only the first row's value is used. An inactive or unknown CAI_ID returns
                    // "".
                    return dtbl.Rows[0][0].ToString();
                }
                return "";
            }
            catch (Exception ex) { throw ex; }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// Returns FX_Party_ID from the first Dealsfx row whose Misc_Long4 equals the deal number.
        /// Any exception is swallowed and returns "", so an empty result can mean either no match
        /// or a failed query.
        /// </summary>
        public string DB_GetPartyIDfromDealsfx(string Deal_No)
        {
            IDbDataParameter[] param = new IDbDataParameter[1];
            DataTable dtbl;
            string strQuery = string.Empty;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                strQuery = "";
                strQuery += "SELECT FX_Party_ID ";
                strQuery = strQuery + " from " + PELRORIO_DBN.Instance().DCDDBName + "..Dealsfx  with(nolock) ";
                strQuery += " where Misc_Long4 = @Deal_No";

                param[0] = oConn.GetINParameter("@Deal_No", Deal_No.ToString(), DbType.String);
                dtbl = oConn.GetDataTable(strQuery.ToString(), param);
                if (dtbl != null && dtbl.Rows.Count > 0)
                {
                    // A DBNull party id also becomes "" through ToString.
                    return dtbl.Rows[0][0].ToString();
                }
                return "";
            }
            catch (Exception) { return ""; }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// Returns the product code and RFQ id for a deal number. The query joins the RFQ table in
        /// the deal database to product_class in the common database on product id. The accessor is
        /// for the deal database, and the common table is reached through its qualified name.
        /// </summary>
        public DataTable DB_GetDealDetails(string DealNo)
        {
            IDbDataParameter[] param = new IDbDataParameter[1];
            string result = string.Empty;
            string SSQL = string.Empty;

            try
            {

                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SSQL = "";
                SSQL = "select Product_Code,RFQ_Id ";
                SSQL = SSQL + " from " + PELRORIO_DBN.Instance().DCDDBName + "..dcd_rfq R with(nolock)" +
                    "  join " + PELRORIO_DBN.Instance().CommonDBName + "..Product_class P ";
                SSQL = SSQL + " on R.Product_Id = P.Product_id ";
                SSQL = SSQL + " where R.Dealnum = @DealNo";

                param[0] = oConn.GetINParameter("@DealNo", DealNo.ToString(), DbType.String);

                return oConn.GetDataTable(SSQL.ToString(), param);


            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oConn = null; SQL = null; }
        }
        //End of Public Methods
    }
}
