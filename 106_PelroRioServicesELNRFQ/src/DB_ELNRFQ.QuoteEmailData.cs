/*
 * Reads and writes quote and order data in the common database for the partial DB_ELNRFQ class,
 * returning DataTables or strings to its callers. Each method asks PELRORIO_DB_FACTORY for an
 * accessor on DBN.CommonDBName and builds its parameters through it. It then either selects from a
 * function or table whose database prefix comes from PELRORIO_DBN.Instance().CommonDBName, or runs
 * a named stored procedure. The per-order email methods first call DB_UpdateOrderEmailClick, so
 * each read runs usp_updateOrderEmailClick and feeds its output string into the email function;
 * the multi-quote email methods skip that step. DB_Insert_dt_EQORFQ wraps its procedure in a
 * transaction and, depending on a cached configuration flag, first takes a number from
 * MutexRFQGenerator.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace PelroRio.Services.ELNRFQ
{
    partial class DB_ELNRFQ
    {
        #region EMailData
        /// <summary>
        /// Returns the rows of getELNOrderEmailDetails for one RFQ and entity. Calling it is not
        /// read-only: building the second parameter runs DB_UpdateOrderEmailClick, so the update
        /// procedure executes once per call, before the select.
        /// </summary>
        public System.Data.DataTable DB_getELNQuoteEmailData(string rfqID, string Entity_ID)
        {
            System.Data.DataTable dtRes = null;
            // The accessor is obtained before the try block, so a failure here reaches the caller
            // as it is, without the method-name prefix added in the catch below.
            IFINIQDBAccess dataAccessUtilities = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                System.Text.StringBuilder sbQuery = new System.Text.StringBuilder();
                IDbDataParameter[] parms = new IDbDataParameter[3];

                parms[0] = dataAccessUtilities.GetINParameter("@rfqID", rfqID, System.Data.DbType.String);
                // The update runs here, while the array is being filled, and its output string
                // becomes @OrderEmailClick; when usp_updateOrderEmailClick reports failure the
                // function receives an empty string instead.
                parms[1] = dataAccessUtilities.GetINParameter("@OrderEmailClick", DB_UpdateOrderEmailClick(rfqID), System.Data.DbType.String);
                parms[2] = dataAccessUtilities.GetINParameter("@Entity_ID", Entity_ID, System.Data.DbType.String);

                // Only the database name is concatenated into the text. The two dots leave the
                // schema part empty, so the function resolves in that database's default schema,
                // and the three values travel as parameters rather than inside the SQL string.
                sbQuery.Append("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..getELNOrderEmailDetails(@rfqID,@OrderEmailClick,@Entity_ID)");
                dtRes = dataAccessUtilities.GetDataTable(sbQuery.ToString(), parms);
                
                return dtRes;
            }
            catch (Exception ex)
            {
                // The new exception keeps the original as InnerException, so the provider's error
                // and its stack stay available beneath the prefixed message.
                throw new Exception("Error occurred at DB_getELNQuoteEmailData : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Same steps as the ELN variant, targeting getBENOrderEmailDetails. Example: fetching ELN
        /// and then BEN email data for the same rfqID runs usp_updateOrderEmailClick twice, and
        /// each function may receive a different click value.
        /// </summary>
        public System.Data.DataTable DB_getBENQuoteEmailData(string rfqID, string Entity_ID)
        {
            System.Data.DataTable dtRes = null;

            IFINIQDBAccess dataAccessUtilities = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                System.Text.StringBuilder sbQuery = new System.Text.StringBuilder();
                IDbDataParameter[] parms = new IDbDataParameter[3];

                parms[0] = dataAccessUtilities.GetINParameter("@rfqID", rfqID, System.Data.DbType.String);
                // Like every per-order email method here, this triggers a fresh update call rather
                // than reusing a value from an earlier call.
                parms[1] = dataAccessUtilities.GetINParameter("@OrderEmailClick", DB_UpdateOrderEmailClick(rfqID), System.Data.DbType.String);
                parms[2] = dataAccessUtilities.GetINParameter("@Entity_ID", Entity_ID, System.Data.DbType.String);

                sbQuery.Append("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..getBENOrderEmailDetails(@rfqID,@OrderEmailClick,@Entity_ID)");
                dtRes = dataAccessUtilities.GetDataTable(sbQuery.ToString(), parms);
                return dtRes;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_getBENQuoteEmailData : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Takes no entity, so only rfqID and the click value are sent and the array has two slots.
        /// </summary>
        public System.Data.DataTable DB_getAccDecQuoteEmailData(string rfqID)
        {
            System.Data.DataTable dtRes = null;

            IFINIQDBAccess dataAccessUtilities = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                System.Text.StringBuilder sbQuery = new System.Text.StringBuilder();
                IDbDataParameter[] parms = new IDbDataParameter[2];

                parms[0] = dataAccessUtilities.GetINParameter("@rfqID", rfqID, System.Data.DbType.String);

                parms[1] = dataAccessUtilities.GetINParameter("@OrderEmailClick", DB_UpdateOrderEmailClick(rfqID), System.Data.DbType.String);

                // The function is called with two arguments, matching the two parameters filled
                // above.
                sbQuery.Append("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..getAccDecOrderEmailDetails(@rfqID,@OrderEmailClick)");

                dtRes = dataAccessUtilities.GetDataTable(sbQuery.ToString(), parms);
                return dtRes;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_getAccDecQuoteEmailData : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Serves two products with one method: strProduct picks between the FCN and DRA
        /// order-email functions, while the parameters and the click update are the same for both.
        /// </summary>
        public System.Data.DataTable DB_getDRAFCNQuoteEmailData(string rfqID, string strProduct, string Entity_ID)
        {
            System.Data.DataTable dtRes = null;

            IFINIQDBAccess dataAccessUtilities = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                System.Text.StringBuilder sbQuery = new System.Text.StringBuilder();
                IDbDataParameter[] parms = new IDbDataParameter[3];

                parms[0] = dataAccessUtilities.GetINParameter("@rfqID", rfqID, System.Data.DbType.String);

                parms[1] = dataAccessUtilities.GetINParameter("@OrderEmailClick", DB_UpdateOrderEmailClick(rfqID), System.Data.DbType.String);

                parms[2] = dataAccessUtilities.GetINParameter("@Entity_ID", Entity_ID, System.Data.DbType.String);

                // Plain == on strings is an ordinal, case-sensitive match. "FCN" selects the FCN
                // function, while "fcn", null, an empty string or any other value falls through to
                // the DRA function.
                if (strProduct == "FCN")
                    sbQuery.Append("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..getFCNOrderEmailDetails(@rfqID,@OrderEmailClick,@Entity_ID)");
                else
                {
                    sbQuery.Append("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..getDRAOrderEmailDetails(@rfqID,@OrderEmailClick,@Entity_ID)");
                }

                dtRes = dataAccessUtilities.GetDataTable(sbQuery.ToString(), parms);
                return dtRes;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_getDRAFCNQuoteEmailData : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Same shape as the ELN variant, reading getPHXOrderEmailDetails with rfqID, the click
        /// value and Entity_ID.
        /// </summary>
        public System.Data.DataTable DB_getPHXQuoteEmailData(string rfqID, string Entity_ID)
        {
            System.Data.DataTable dtRes = null;

            IFINIQDBAccess dataAccessUtilities = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                System.Text.StringBuilder sbQuery = new System.Text.StringBuilder();
                IDbDataParameter[] parms = new IDbDataParameter[3];

                parms[0] = dataAccessUtilities.GetINParameter("@rfqID", rfqID, System.Data.DbType.String);

                parms[1] = dataAccessUtilities.GetINParameter("@OrderEmailClick", DB_UpdateOrderEmailClick(rfqID), System.Data.DbType.String);

                parms[2] = dataAccessUtilities.GetINParameter("@Entity_ID", Entity_ID, System.Data.DbType.String);

                sbQuery.Append("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..getPHXOrderEmailDetails(@rfqID,@OrderEmailClick,@Entity_ID)");
                dtRes = dataAccessUtilities.GetDataTable(sbQuery.ToString(), parms);
                return dtRes;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_getPHXQuoteEmailData : " + ex.Message, ex);
            }
        }
        /// <summary>
        /// Like the AccDec variant, takes only rfqID, so getEQOOrderEmailDetails gets the RFQ and
        /// the click value but no entity.
        /// </summary>
        public System.Data.DataTable DB_getEQOQuoteEmailData(string rfqID)
        {
            System.Data.DataTable dtRes = null;

            IFINIQDBAccess dataAccessUtilities = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                System.Text.StringBuilder sbQuery = new System.Text.StringBuilder();
                IDbDataParameter[] parms = new IDbDataParameter[2];

                parms[0] = dataAccessUtilities.GetINParameter("@rfqID", rfqID, System.Data.DbType.String);

                parms[1] = dataAccessUtilities.GetINParameter("@OrderEmailClick", DB_UpdateOrderEmailClick(rfqID), System.Data.DbType.String);

                sbQuery.Append("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..getEQOOrderEmailDetails(@rfqID,@OrderEmailClick)");

                dtRes = dataAccessUtilities.GetDataTable(sbQuery.ToString(), parms);
                return dtRes;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_getEQOQuoteEmailData : " + ex.Message, ex);
            }
        }

        public string DB_UpdateOrderEmailClick(string strRFQID)
        {
            string strOutputValue = "";

            IFINIQDBAccess dataAccessUtilities = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                System.Text.StringBuilder sbQuery = new System.Text.StringBuilder();
                IDataParameter[] parms = new IDataParameter[2];

                // Built as a SqlParameter directly rather than through GetINParameter; SqlClient
                // infers the parameter type from the string value.
                parms[0] = new SqlParameter("@RFQID", strRFQID);
                // The output slot is declared as a string of size 30; its value is only available
                // after the procedure has run.
                parms[1] = dataAccessUtilities.GetOUTParameter("@CurrentDateTime", 30, DbType.String);

                // parms[1] is read only on the true branch; on false the empty initial value is
                // returned and the output slot is never touched.
                if (dataAccessUtilities.ExecuteStoredProc("usp_updateOrderEmailClick", parms))
                {
                    strOutputValue = parms[1].Value.ToString() ?? "";
                    return strOutputValue;
                }
                return strOutputValue;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Insert_dt_EQORFQ : " + ex.Message, ex);
            }
            finally
            {
                dataAccessUtilities = null;
            }
        }

        /// <summary>
        /// Multi-quote variant: reads getELNQuoteEmailDetails with only rfqID and Entity_ID. Unlike
        /// the per-order methods it does not call DB_UpdateOrderEmailClick, so it has no update
        /// side effect and can be repeated without running the procedure.
        /// </summary>
        public System.Data.DataTable DB_getELNMultiQuoteEmailData(string rfqID, string Entity_ID)
        {
            System.Data.DataTable dtRes = null;

            IFINIQDBAccess dataAccessUtilities = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                System.Text.StringBuilder sbQuery = new System.Text.StringBuilder();
                IDbDataParameter[] parms = new IDbDataParameter[3];

                parms[0] = dataAccessUtilities.GetINParameter("@rfqID", rfqID, System.Data.DbType.String);

                parms[1] = dataAccessUtilities.GetINParameter("@Entity_ID", Entity_ID, System.Data.DbType.String);

                // The function takes two arguments, so the second parameter slot carries Entity_ID
                // here rather than a click value.
                sbQuery.Append("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..getELNQuoteEmailDetails(@rfqID,@Entity_ID)");
                dtRes = dataAccessUtilities.GetDataTable(sbQuery.ToString(), parms);

                return dtRes;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_getELNMultiQuoteEmailData : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Multi-quote counterpart of DB_getDRAFCNQuoteEmailData, choosing between
        /// getFCNQuoteEmailDetails and getDRAQuoteEmailDetails without any click update.
        /// </summary>
        public System.Data.DataTable DB_getDRAFCNMultiQuoteEmailData(string rfqID, string strProduct, string Entity_ID)
        {
            System.Data.DataTable dtRes = null;

            IFINIQDBAccess dataAccessUtilities = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                System.Text.StringBuilder sbQuery = new System.Text.StringBuilder();
                IDbDataParameter[] parms = new IDbDataParameter[2];

                parms[0] = dataAccessUtilities.GetINParameter("@rfqID", rfqID, System.Data.DbType.String);

                parms[1] = dataAccessUtilities.GetINParameter("@Entity_ID", Entity_ID, System.Data.DbType.String);

                // Same case-sensitive test as the per-order method: only the exact string "FCN"
                // reaches the FCN function, and anything else reads DRA data.
                if (strProduct == "FCN")
                    sbQuery.Append("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..getFCNQuoteEmailDetails(@rfqID,@Entity_ID)");
                else
                {
                    sbQuery.Append("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..getDRAQuoteEmailDetails(@rfqID,@Entity_ID)");
                }

                dtRes = dataAccessUtilities.GetDataTable(sbQuery.ToString(), parms);

                return dtRes;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_getDRAFCNMultiQuoteEmailData : " + ex.Message, ex);
            }
        }
        /// <summary>
        /// Reads getBENQuoteEmailDetails for an RFQ and entity, with no click update.
        /// </summary>
        public System.Data.DataTable DB_getBENMultiQuoteEmailData(string rfqID, string Entity_ID)
        {
            System.Data.DataTable dtRes = null;

            IFINIQDBAccess dataAccessUtilities = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                System.Text.StringBuilder sbQuery = new System.Text.StringBuilder();
                IDbDataParameter[] parms = new IDbDataParameter[2];

                parms[0] = dataAccessUtilities.GetINParameter("@rfqID", rfqID, System.Data.DbType.String);

                parms[1] = dataAccessUtilities.GetINParameter("@Entity_ID", Entity_ID, System.Data.DbType.String);

                sbQuery.Append("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..getBENQuoteEmailDetails(@rfqID,@Entity_ID)");
                dtRes = dataAccessUtilities.GetDataTable(sbQuery.ToString(), parms);

                return dtRes;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_getBENMultiQuoteEmailData : " + ex.Message, ex);
            }
        }
        /// <summary>
        /// Unlike DB_getAccDecQuoteEmailData, this multi-quote variant does pass Entity_ID, to
        /// getACCDECQuoteEmailDetails.
        /// </summary>
        public System.Data.DataTable DB_getACCDECMultiQuoteEmailData(string rfqID, string Entity_ID)
        {
            System.Data.DataTable dtRes = null;

            IFINIQDBAccess dataAccessUtilities = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                System.Text.StringBuilder sbQuery = new System.Text.StringBuilder();
                IDbDataParameter[] parms = new IDbDataParameter[2];

                parms[0] = dataAccessUtilities.GetINParameter("@rfqID", rfqID, System.Data.DbType.String);

                parms[1] = dataAccessUtilities.GetINParameter("@Entity_ID", Entity_ID, System.Data.DbType.String);

                sbQuery.Append("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..getACCDECQuoteEmailDetails(@rfqID,@Entity_ID)");
                dtRes = dataAccessUtilities.GetDataTable(sbQuery.ToString(), parms);

                return dtRes;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_getACCDECMultiQuoteEmailData : " + ex.Message, ex);
            }
        }
        /// <summary>
        /// Unlike DB_getEQOQuoteEmailData, this variant passes Entity_ID, to
        /// getEQOQuoteEmailDetails, and skips the click update.
        /// </summary>
        public System.Data.DataTable DB_getEQOMultiQuoteEmailData(string rfqID, string Entity_ID)
        {
            System.Data.DataTable dtRes = null;

            IFINIQDBAccess dataAccessUtilities = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                System.Text.StringBuilder sbQuery = new System.Text.StringBuilder();
                IDbDataParameter[] parms = new IDbDataParameter[2];

                parms[0] = dataAccessUtilities.GetINParameter("@rfqID", rfqID, System.Data.DbType.String);

                parms[1] = dataAccessUtilities.GetINParameter("@Entity_ID", Entity_ID, System.Data.DbType.String);

                sbQuery.Append("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..getEQOQuoteEmailDetails(@rfqID,@Entity_ID)");
                dtRes = dataAccessUtilities.GetDataTable(sbQuery.ToString(), parms);

                return dtRes;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_getEQOMultiQuoteEmailData : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Reads getPHXQuoteEmailDetails for an RFQ and entity, with no click update.
        /// </summary>
        public System.Data.DataTable DB_getPHXMultiQuoteEmailData(string rfqID, string Entity_ID)
        {
            System.Data.DataTable dtRes = null;

            IFINIQDBAccess dataAccessUtilities = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                System.Text.StringBuilder sbQuery = new System.Text.StringBuilder();
                IDbDataParameter[] parms = new IDbDataParameter[2];

                parms[0] = dataAccessUtilities.GetINParameter("@rfqID", rfqID, System.Data.DbType.String);

                parms[1] = dataAccessUtilities.GetINParameter("@Entity_ID", Entity_ID, System.Data.DbType.String);

                sbQuery.Append("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..getPHXQuoteEmailDetails(@rfqID,@Entity_ID)");
                dtRes = dataAccessUtilities.GetDataTable(sbQuery.ToString(), parms);

                return dtRes;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_getPHXMultiQuoteEmailData : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Selects from getTRDSDocgenEmailDetails3 with the RFQ id as its only argument. Unlike the
        /// email methods above, errors are rethrown without a method-name prefix.
        /// </summary>
        public DataTable getTRDSDocGenEmailDetails3(string rfqID)
        {
            IFINIQDBAccess dataAccessUtilities = null;
            DataTable dtRes = null;
            StringBuilder sbQuery;
            IDbDataParameter[] parms;
            try
            {
                // Here the accessor is created inside the try, so a factory failure goes through
                // the same catch as a query failure.
                dataAccessUtilities = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sbQuery = new StringBuilder();
                parms = new IDbDataParameter[2];
                parms[0] = dataAccessUtilities.GetINParameter("@rfqID", rfqID, DbType.String);

                // AppendLine puts line breaks after the database name and after the function call,
                // so the query text spans several lines.
                sbQuery.Append("select * from ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..getTRDSDocgenEmailDetails3(@rfqID)");

                dtRes = dataAccessUtilities.GetDataTable(sbQuery.ToString(), parms);
                return dtRes;
            }
            catch (Exception ex) { throw ex; }
            finally
            {
                dataAccessUtilities = null;
                parms = null;
                sbQuery = null;
                if (dtRes != null) dtRes.Dispose();
            }
        }

        /// <summary>
        /// Same steps as getTRDSDocGenEmailDetails3, against getTRDSDocgenEmailDetails4; here the
        /// accessor is created before the try.
        /// </summary>
        public DataTable getTRDSDocGenEmailDetails4(string rfqID)
        {
            IFINIQDBAccess dataAccessUtilities = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dtRes = null;
            StringBuilder sbQuery;
            IDbDataParameter[] parms;
            try
            {
                sbQuery = new StringBuilder();
                dtRes = new DataTable();
                parms = new IDbDataParameter[2];
                // Only @rfqID is filled; it is the function's single argument.
                parms[0] = dataAccessUtilities.GetINParameter("@rfqID", rfqID, DbType.String);

                sbQuery.Append("select * from ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..getTRDSDocgenEmailDetails4(@rfqID)");

                dtRes = dataAccessUtilities.GetDataTable(sbQuery.ToString(), parms);
                return dtRes;
            }
            catch (Exception ex) { throw ex; }
            finally
            {
                sbQuery = null;
                parms = null;
                dataAccessUtilities = null;
                if (dtRes != null) dtRes.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Looks up ER_SolveFor in ELN_RFQ for the row whose ER_QuoteRequestId equals strQuoteID
        /// and returns it as a string. Example: an unknown quote id yields no rows, and the method
        /// returns "".
        /// </summary>
        public string DB_Get_Solve_For(string strQuoteID)
        {
            IFINIQDBAccess dataAccessUtilities = null;
            IDbDataParameter[] parms = null;
            string strVal = string.Empty;
            DataTable dt = null;
            StringBuilder strQuery;

            try
            {
                dataAccessUtilities = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parms = new IDbDataParameter[2];

                strQuery = new StringBuilder();
                strQuery.Append(" SELECT ER_SolveFor ");
                // NOLOCK lets the read proceed without waiting for locks held by writers, so it
                // can see a value from a transaction that has not yet committed.
                strQuery.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_RFQ with(NOLOCK)");
                strQuery.Append(" WHERE ER_QuoteRequestId = @strQuoteID ");

                parms[0] = dataAccessUtilities.GetINParameter("@strQuoteID", strQuoteID, DbType.String);

                dt = dataAccessUtilities.GetDataTable(strQuery.ToString(), parms);

                // A null table and an empty table both give "". A database NULL in the column also
                // becomes "" through DBNull.ToString(). If several rows match, only the first
                // returned is used, and with no ORDER BY which row comes first is not fixed.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        strVal = dt.Rows[0]["ER_SolveFor"].ToString();
                        return strVal;
                    }
                    else
                        return "";
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strQuery = null;
                dataAccessUtilities = null;
                parms = null;
                if (dt != null) dt.Dispose();
            }
        }

        public DataTable DB_Get_Order_History_For_Quote(string strQuoteID)
        {
            IFINIQDBAccess dataAccessUtilities = null;
            IDbDataParameter[] parms = null;
            DataTable dt = null;

            try
            {

                #region Async_Barrier_changes
                
                dataAccessUtilities = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parms = new IDbDataParameter[2];
                parms[0] = dataAccessUtilities.GetINParameter("@QuoteID", strQuoteID, DbType.String);

                // GetDataTableFromStProc runs the named procedure rather than SQL text.
                dt = dataAccessUtilities.GetDataTableFromStProc("usp_Get_ELN_Order_History_For_Quote", parms);
                return dt;

                #endregion
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dataAccessUtilities = null;
                parms = null;
                if (dt != null) dt.Dispose();
            }

        }

        /// <summary>
        /// Passes eleven filters for the order-history grid to usp_Get_ELN_Grid_Order_History and
        /// returns its result directly. Every value, including the trade date and row count, is
        /// sent as DbType.String, so parsing and validating them is left to the procedure.
        /// </summary>
        public DataTable DB_Get_Order_History(string prdCode, string strSchemeName, string strUserName, string strTradeDate, string strRowCount, string strMode, string LoginHostName, string RFQID, string branch_entity, string strOrderMode, string UserRole)
        {
            IDbDataParameter[] parms = null;
            try
            {
                IFINIQDBAccess dataAccessUtilities = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parms = new IDbDataParameter[11];
                parms[0] = dataAccessUtilities.GetINParameter("@UserName", strUserName, DbType.String);
                parms[1] = dataAccessUtilities.GetINParameter("@TradeDate", strTradeDate, DbType.String);
                parms[2] = dataAccessUtilities.GetINParameter("@SchemeName", strSchemeName, DbType.String);
                parms[3] = dataAccessUtilities.GetINParameter("@FilterMode", strMode, DbType.String);
                // The row count travels as text: a caller passing "50" sends the string "50", not
                // a number.
                parms[4] = dataAccessUtilities.GetINParameter("@Count", strRowCount, DbType.String);

                parms[5] = dataAccessUtilities.GetINParameter("@PrdCode", prdCode, DbType.String);
                parms[6] = dataAccessUtilities.GetINParameter("@LoginHostName", LoginHostName, DbType.String);
                parms[7] = dataAccessUtilities.GetINParameter("@RFQID", RFQID, DbType.String);
                parms[8] = dataAccessUtilities.GetINParameter("@branch_entity", branch_entity, DbType.String);
                parms[9] = dataAccessUtilities.GetINParameter("@sOrderMode", strOrderMode, DbType.String);
                parms[10] = dataAccessUtilities.GetINParameter("@UserRole", UserRole, DbType.String);



                return dataAccessUtilities.GetDataTableFromStProc("usp_Get_ELN_Grid_Order_History", parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                parms = null;
            }
        }

        /// <summary>
        /// Returns each price provider's id and upper-cased code. The query has no WHERE clause, so
        /// every row of Price_provider contributes to the result.
        /// </summary>
        public DataTable DB_Get_All_Of_PriceProvider(string PP_CODE)
        {
            IDbDataParameter[] parms = null;
            try
            {
                parms = new IDbDataParameter[7];
                IFINIQDBAccess dataAccessUtilities = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                StringBuilder strQuery = new StringBuilder();
                // DISTINCT applies after UPPER, so rows with the same PP_ID whose codes differ
                // only in case collapse: id 4 with "abc" and "ABC" gives one row, 4 and ABC.
                strQuery.AppendLine("select distinct PP_ID,UPPER( PP_CODE )PP_CODE ");
                strQuery.Append("  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Price_provider PP With(NOLOCK) ");

                // This GetDataTable overload takes only the SQL text, since the query has no
                // placeholders to bind.
                return dataAccessUtilities.GetDataTable(strQuery.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                parms = null;
            }

        }

        public DataTable DB_Get_orderperformance_Details_Chart(string ProductType, string strUserName)
        {
            IDbDataParameter[] parms;
            try
            {
                parms = new IDbDataParameter[3];
                IFINIQDBAccess dataAccessUtilities = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parms[0] = dataAccessUtilities.GetINParameter("@Product", ProductType, DbType.String);
                parms[1] = dataAccessUtilities.GetINParameter("@CreatedBy", strUserName, DbType.String);

                return dataAccessUtilities.GetDataTableFromStProc("usp_EQ_Get_orderperformance", parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                parms = null;
            }
        }

        public string DB_Insert_dt_EQORFQ(DataTable dtRFQData)
        {
            #region Local Variables

            string strOutputValue = string.Empty;
            IFINIQDBAccess dataAccessUtilities = null;
            StringBuilder sbQuery = null;
            IDataParameter[] parms = null;
            DataTable submitOrdereq = null;

            #endregion

            try
            {
                dataAccessUtilities = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sbQuery = new StringBuilder();
                parms = new IDataParameter[3];

                #region RFQ_GENREATION_CHANGES - for reducing the RFQ id generation time

                // The input rows are mapped to UDT_EQORFQ_DC objects and back to a table. Below,
                // only this table's row count is used, and the procedure receives the original
                // dtRFQData.
                submitOrdereq = dtRFQData.ToList<UDT_EQORFQ_DC>().ToDataTable();
                long v_lastRFQId = 0;
                // The flag is looked up through a new DB_ELNRFQ only while the field is null; once
                // set, later calls reuse the cached value without another configuration read.
                if (MutexRFQGenerator_YN == null)
                {
                    DB_ELNRFQ objDB_BERFQ = null;
                    objDB_BERFQ = new DB_ELNRFQ();
                    MutexRFQGenerator_YN = objDB_BERFQ.GetConfigValueService("EQC_MutexRFQGenerator_YN", "0", "NO");
                }
                // ToUpper makes the check case-insensitive: "yes", "Yes", "Y" or "y" enable the
                // generator, while "NO", "N" or any other value leave v_lastRFQId at 0.
                if (MutexRFQGenerator_YN.ToUpper() == "YES" || MutexRFQGenerator_YN.ToUpper() == "Y")
                {
                    // The row count of the mapped table is passed. For a 3-row table this calls
                    // GetLatestRFQNumber(3), and the returned number is sent as @lastRFQId.
                    v_lastRFQId = MutexRFQGenerator.GetLatestRFQNumber(submitOrdereq.Rows.Count);
                }

                #endregion
                // A DataTable value makes SqlClient treat the parameter as table-valued, so the
                // whole batch is sent in one procedure call.
                parms[0] = new SqlParameter("@udtRFQData", dtRFQData);
                parms[1] = new SqlParameter("@lastRFQId", v_lastRFQId);
                // Output string of size 500 that the procedure fills; it is read only after a
                // successful run.
                parms[2] = dataAccessUtilities.GetOUTParameter("@CSVRFQIds", 500, System.Data.DbType.String);
                // The transaction starts after the parameters are built and before the procedure,
                // so its insert can be undone by the rollback below.
                dataAccessUtilities.BeginTransaction(OnErrorAction.RollBack);

                if (dataAccessUtilities.ExecuteStoredProc("usp_Insert_dt_EQORFQ", parms))
                {
                    // The output value is already set by the time the procedure returns, so
                    // reading it after the commit still gets it.
                    dataAccessUtilities.CommitTransaction(OnErrorAction.RollBack, true);
                    strOutputValue = parms[2].Value.ToString() ?? "";
                    return strOutputValue;
                }
                // A false result from ExecuteStoredProc rolls back and returns the empty initial
                // value.
                dataAccessUtilities.RollBackTransaction(true);
                return strOutputValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                parms = null;
                dataAccessUtilities = null;
                sbQuery = null;
            }
        }

        /// <summary>
        /// Runs usp_Check_Price_Response_Multiple_New for one quote request and timeout and returns
        /// its result. The timeout is passed as a string, so its unit and parsing are decided by
        /// the procedure.
        /// </summary>
        public DataTable DB_CheckForAsyncBarrierResponsewithMail(string strQuote_ID, string strTimeout)
        {
            DataTable dt = null;
            IDbDataParameter[] parms = null;
            IFINIQDBAccess dataAccessUtilities = null;
            try
            {
                #region Async_Barrier_changes
                dataAccessUtilities = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parms = new IDbDataParameter[3];
                parms[0] = dataAccessUtilities.GetINParameter("@RFQ_Request_ID", strQuote_ID, DbType.String);
                parms[1] = dataAccessUtilities.GetINParameter("@timeout", strTimeout, DbType.String);
                dt = dataAccessUtilities.GetDataTableFromStProc("usp_Check_Price_Response_Multiple_New", parms);
                return dt;
                #endregion

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dataAccessUtilities = null;
                parms = null;
                if (dt != null) dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the result of USP_Get_ELN_Redirected_Order_Details for one order id. The method
        /// is internal, so only code in the same assembly can call it.
        /// </summary>
        internal DataTable DB_Get_ELN_Redirected_Order_Details(string Order_ID)
        {
            StringBuilder strBuilder = null;
            IDbDataParameter[] parms = null;
            DataTable dt = null;
            IFINIQDBAccess dataAccessUtilities = null;
            try
            {
                #region Async_Barrier_changes

                parms = new IDbDataParameter[1];
                dataAccessUtilities = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strBuilder = new StringBuilder();

                parms[0] = dataAccessUtilities.GetINParameter("@Order_ID", Order_ID, DbType.String);

                dt = dataAccessUtilities.GetDataTableFromStProc("USP_Get_ELN_Redirected_Order_Details", parms);
                return dt;
                #endregion

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dataAccessUtilities = null;
                parms = null;
                if (dt != null) dt.Dispose();
            }

        }

        /// <summary>
        /// Returns the EQC_Prd_Price_Limit rows whose product and currency both match, selecting
        /// every column of the table.
        /// </summary>
        internal DataTable DB_Get_EQC_Price_Limit(string Product_name, string Currency_name)
        {
            IDbDataParameter[] parms = null;
            DataTable dt = null;
            IFINIQDBAccess dataAccessUtilities = null;
            StringBuilder strBuilder = null;
            try
            {
                dataAccessUtilities = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                parms = new IDbDataParameter[2];
                strBuilder = new StringBuilder();

                strBuilder.Append("SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..EQC_Prd_Price_Limit WITH(NOLOCK) ");
                // Both conditions must hold. Whether, for example, "usd" matches "USD" depends on
                // the columns' collation in the database.
                strBuilder.AppendLine("WHERE EQCPPL_Product = @Prd AND EQCPPL_Ccy = @Ccy");

                parms[0] = dataAccessUtilities.GetINParameter("@Prd", Product_name, DbType.String);
                // The two values are bound as @Prd and @Ccy rather than being placed in the SQL
                // text.
                parms[1] = dataAccessUtilities.GetINParameter("@Ccy", Currency_name, DbType.String);
                dt = dataAccessUtilities.GetDataTable(strBuilder.ToString(), parms);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dataAccessUtilities = null;
                parms = null;
                strBuilder = null;
                if (dt != null) dt.Dispose();
            }
        }

    }
}
