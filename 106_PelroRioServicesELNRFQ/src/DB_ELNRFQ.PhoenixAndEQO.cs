/*
 * Data-access helpers for an RFQ order workflow that read and write pricing, order, pool,
 * booking-branch and default-settings data. Each method gets its own accessor from the database
 * factory for a named database, binds every caller value as a typed parameter, and then runs
 * either an inline SQL string or a stored procedure. Reads return a DataTable, a scalar or a
 * count. The default-settings save and both order updates run their stored procedure inside a
 * transaction opened on the same accessor. No state is shared between methods, and the finally
 * blocks only drop local references.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;

using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.ELNRFQ
{
    /// <summary>
    /// ELN Price RFQ
    /// </summary>

    internal partial class DB_ELNRFQ
    {
        #region Phoenix Methods

        #region PHOENIX Changes for Phase 2

        /// <summary>
        /// Is used to fetch the number of entity mapped for given login user
        /// </summary>
        /// <param name="user">Login user id</param>
        /// <returns>Number of entity mapped.</returns>
        public int DB_Get_NoOfEntityMapped(string user)
        {
            IFINIQDBAccess accessor = null;
            IDbDataParameter[] parms = null;
            StringBuilder sbQuery = null;

            try
            {
                // Members are looked up in the common database; the factory call sits inside the
                // try, so a connection failure here also ends in the catch below.
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parms = new IDbDataParameter[1];
                sbQuery = new StringBuilder();

                // The database name comes from the configured instance, so the same query targets
                // whichever common database is configured; only the member id is supplied at run
                // time.
                sbQuery.Append(" SELECT count(*) FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..[Entity_Member_Map] with (NOLOCK) ");
                sbQuery.Append(" where Member_id =  @user ");

                // The user id is bound as a parameter and never spliced into the SQL text.
                parms[0] = accessor.GetINParameter("@user", user, DbType.String);

                // The count of mapping rows is returned directly, e.g. a member mapped to three
                // entities yields 3 and an unmapped member yields 0.
                return accessor.ExecuteIntegerScalar(sbQuery.ToString(), parms);
            }
            catch (Exception)
            {
                // Any exception, from connecting through executing, is swallowed and reported as
                // 0, the same value an unmapped user gets.
                return 0;
            }
            finally
            {
                accessor = null;
                parms = null;
                sbQuery = null;
            }
        }


        /// <summary>
        /// method to get Submit Order Details from PHX_Submit_Order_Details based on RFQID
        /// </summary>
        /// <param name="RFQID"></param>
        /// <returns></returns>
        internal System.Data.DataTable DB_Get_PHX_Submit_Order_Details(string RFQID)
        {
            


            IDbDataParameter[] parms = new IDbDataParameter[1];
            StringBuilder sbQuery = null;
            IFINIQDBAccess accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                sbQuery = new StringBuilder();

                // The RFQ id is the only input the stored procedure receives.
                parms[0] = accessor.GetINParameter("@RFQID", RFQID, DbType.String);

                // The stored procedure name is passed exactly as written, and its result set comes
                // back unchanged to the caller.
                return accessor.GetDataTableFromStProc("USP_Get_PHX_SubmirOrder_Details", parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                accessor = null;
                parms = null;
                sbQuery = null;

            }
        }

        /// <summary>
        /// Is used to fetch Redirected Order details for given order_id
        /// </summary>
        /// <returns></returns>

        public System.Data.DataTable DB_Get_PHX_Redirected_Order_Details(string Order_ID)
        {
            System.Data.DataTable I_DataTable = null;
            IDbDataParameter[] I_pstrParameters = new IDbDataParameter[2];
            IFINIQDBAccess accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {

                // Only the order id is bound; it selects which redirected order the procedure
                // reports on.
                I_pstrParameters[0] = accessor.GetINParameter("@Order_ID", Order_ID, DbType.String);


                // The procedure's result set is taken as the method's result.
                I_DataTable = accessor.GetDataTableFromStProc("USP_Get_PHX_Redirected_Order_Details", I_pstrParameters);

                return I_DataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                accessor = null;
                I_pstrParameters = null;
                if (I_DataTable != null) I_DataTable.Dispose();
            }
        }
        /// <summary>
        /// Method to get Pool Record data
        /// </summary>
        /// <param name="strPoolId"></param>
        /// <returns></returns>

        public System.Data.DataTable DB_GetPHXPoolRecordData(string strPoolId)
        {
            IFINIQDBAccess obj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            System.Data.DataTable dt = null;

            IDbDataParameter[] parms = new IDbDataParameter[3];

            try
            {
                // The pool id is passed as a string; any conversion is left to the stored
                // procedure.
                parms[0] = obj.GetINParameter("@Pool_ID", strPoolId, DbType.String);

                // The procedure looks up order pool details by pool id and returns them as a
                // table.
                dt = obj.GetDataTableFromStProc("USP_Get_PHX_Order_Pool_Details_From_Pool_ID", parms);

                return dt;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                obj = null;
                parms = null;
                if (dt != null) dt.Dispose();
            }

        }

        /// <summary>
        /// Method to get CustBookingBranch Details
        /// </summary>
        /// <returns></returns>

        public DataTable Db_GetCustBookingBranch(string entityId)
        {
            IFINIQDBAccess adb = null;
            StringBuilder sbQuery = null;
            IDbDataParameter[] idbParam = null;
            try
            {
                // Unlike the other methods, this one reads from the DCD database, where the book
                // details live.
                adb = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                idbParam = new IDbDataParameter[2];
                sbQuery = new StringBuilder();
                sbQuery.AppendLine("SELECT BookName ");
                // The WNLC() text is appended straight after the table name, so it must be valid
                // SQL in that position.
                sbQuery.AppendLine("FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails " + DB_Com_Methods.WNLC());
                // Only books whose activation flag is 0 are listed.
                sbQuery.AppendLine("WHERE BookActivationFlag = 0");
                // With a null entityId no entity filter is added and the parameter slot stays
                // empty, so every book with flag 0 is returned; an empty string still filters,
                // matching only books whose entity id is empty.
                if (entityId != null)
                {
                    idbParam[0] = adb.GetINParameter("@entityId", entityId, DbType.String);
                    // The AND clause depends on the WHERE line above, so it must be appended after
                    // it.
                    sbQuery.AppendLine("AND Book_Entity_Id = @entityId ");
                }
                return adb.GetDataTable(sbQuery.ToString(), idbParam);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                adb = null;
                sbQuery = null;
                idbParam = null;

            }
        }
        /// <summary>
        /// Method for Min Max limit selection
        /// </summary>
        /// <returns></returns>
        internal System.Data.DataTable DB_GetMinMaxLimitforRFQ(string RFQID)
        {
            IFINIQDBAccess obj = null;
            StringBuilder sbQuery = null;

            IDbDataParameter[] parms = null;

            try
            {
                obj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parms = new IDbDataParameter[2];

                sbQuery = new StringBuilder();

                // The RFQ id is the only filter value.
                parms[0] = obj.GetINParameter("@RFQID", RFQID, DbType.String);

                // The notional limits are read from the price response rows for the RFQ; one row
                // comes back per matching response, and none if the RFQ has no response.
                sbQuery.Append(" SELECT EP_MaxNotional,EP_MinNotional FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ELN_Price_Response_Details").Append(DB_Com_Methods.WNLC())
                    .AppendLine(" WHERE EP_ER_QuoteRequestId = @RFQID ");

                return obj.GetDataTable(sbQuery.ToString(), parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                obj = null;
                parms = null;
                sbQuery = null;
            }
        }
        /// <summary>
        /// Method to Save Bank Default value
        /// </summary>
        /// <param name="o_strXMLNote_DefaultValues"></param>
        /// <param name="Entity_ID"></param>
        /// <param name="Login_Id"></param>
        /// <param name="Application_ID"></param>
        /// <returns></returns>
        public bool DB_Insert_PHX_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID, string Setting_Type, string Created_By)
        {
            IDataParameter[] parms = new IDataParameter[7];
            StringBuilder sbQuery = new StringBuilder();
            IFINIQDBAccess accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // ToString is called on the XML argument, so a null value throws here before any
                // database work and surfaces through the catch.
                parms[0] = accessor.GetINParameter("@xmlDefaultSettings", o_strXMLNote_DefaultValues.ToString(), DbType.String);
                parms[1] = accessor.GetINParameter("@Entity_Id", Entity_ID, DbType.String);
                parms[2] = accessor.GetINParameter("@Login_Id", Login_Id, DbType.String);
                parms[3] = accessor.GetINParameter("@Application_ID", Application_ID, DbType.String);
                parms[4] = accessor.GetINParameter("@Setting_Type", Setting_Type, DbType.String);
                parms[5] = accessor.GetINParameter("@Created_By", Created_By, DbType.String);

                // The transaction is opened before the procedure runs, so a save that reports
                // failure can be undone as a whole.
                accessor.BeginTransaction(OnErrorAction.RollBack);
                if (accessor.ExecuteStoredProc("usp_Insert_PHX_DefaultSettings", parms))
                {
                    // The procedure reported success, so the settings are committed and true is
                    // returned.
                    accessor.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;

                }
                else
                {

                    // A false result rolls back whatever the procedure wrote, and false tells the
                    // caller nothing was saved.
                    accessor.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                accessor = null;
                sbQuery = null;
                parms = null;

            }
        }
        /// <summary>
        /// Method used to Verify order placement eligibility for Physically settled Equity Linked Notes RFQ Tickets.
        /// </summary>
        /// <param name="RFQId"></param>
        /// <returns></returns>
        public DataTable Db_GetOrderPlacingEligibilityForOldRFQsForPhx(string RFQId)
        {
            IFINIQDBAccess adb = null;
            try
            {
                // The eligibility check reads the common database.
                adb = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder sbQuery = null;
                IDbDataParameter[] idbParam = new IDbDataParameter[2];
                sbQuery = new System.Text.StringBuilder();

                idbParam[0] = adb.GetINParameter("@EP_ER_QuoteRequestId", RFQId, DbType.String);

                // This variant omits EP_CouponPercentage and EP_Order_Requested_YN, which
                // Db_GetOrderPlacingEligibilityForOldRFQs also returns; callers that need those
                // columns must use that method.
                sbQuery.AppendLine("SELECT EP_Order_Requested_At, EP_Active_YN, EP_Quote_Expiry_Time, EP_Quote_Ack_Status , EP_ValidUntilTime ,EP_Trade_Proceed_YN,EP_RedirectYN,EP_Quote_Request_At,EP_SuitablityRequestYN");
                sbQuery.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ELN_Price_Response_Details " + DB_Com_Methods.WNLC());
                sbQuery.AppendLine("WHERE EP_ER_QuoteRequestId = @EP_ER_QuoteRequestId");
                return adb.GetDataTable(sbQuery.ToString(), idbParam);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                adb = null;
            }
        }

        #region EQO Function

        /// <summary>
        /// method used to calculate maturity date
        /// </summary>
        /// <param name="EntityId"></param>
        /// <param name="Deposit_Currency"></param>
        /// <param name="Alternate_Currency"></param>
        /// <param name="BankLocalCurrency"></param>
        /// <param name="Trade_Date"></param>
        /// <param name="Settlement_Days"></param>
        /// <param name="Expiry_date"></param>
        /// <param name="Exchange"></param>
        /// <returns></returns>
        public string Db_GetMaturityDateForEQO(string EntityId, string Deposit_Currency, string Alternate_Currency, string BankLocalCurrency, string Trade_Date, string Settlement_Days, string Expiry_date, string Exchange)
        {
            // Nine parameters are bound; slot 7 is an output that carries the calculated maturity
            // date back from the procedure.
            IDataParameter[] sqlParam = new IDataParameter[9];
            IFINIQDBAccess adb = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // The deposit and alternate currencies are sent as @Base_Ccy and @Quanto_ccy; the
                // names the procedure expects differ from the argument names.
                sqlParam[0] = adb.GetINParameter("@Base_Ccy", Deposit_Currency, DbType.String);
                sqlParam[1] = adb.GetINParameter("@Quanto_ccy", Alternate_Currency, DbType.String);
                sqlParam[2] = adb.GetINParameter("@BankLocalCcy", BankLocalCurrency, DbType.String);
                sqlParam[3] = adb.GetINParameter("@Trade_Date", Trade_Date, DbType.String);
                // Dates and the settlement day count stay strings, so parsing them is left to the
                // procedure.
                sqlParam[4] = adb.GetINParameter("@Settlement_Days", Settlement_Days, DbType.String);
                sqlParam[5] = adb.GetINParameter("@EntityId", EntityId, DbType.String);
                sqlParam[6] = adb.GetINParameter("@Expiry_Date", Expiry_date, DbType.String);
                // The output parameter is declared with size 500, which is the longest maturity
                // text that can come back.
                sqlParam[7] = adb.GetOUTParameter("@Maturity_Date", 500, DbType.String);
                sqlParam[8] = adb.GetINParameter("@Exchange", Exchange, DbType.String);
                // Only a successful run reads the output; a failed run returns an empty string, so
                // callers treat "" as no maturity date.
                if (adb.ExecuteStoredProc("usp_PelroRio_EQO_ManualMatDate_Calculation", sqlParam))
                {
                    if (sqlParam[7].Value.ToString() != null)
                    {
                        // The output value is returned in its string form; a DBNull output becomes
                        // an empty string.
                        return sqlParam[7].Value.ToString();
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            catch (Exception exDB)
            {
                // The error is wrapped with the method name and the original exception is kept as
                // the inner exception.
                throw new Exception("Error occurred at Db_GetMaturityDateForEQO : " + exDB.Message, exDB);
            }
            finally
            {
                adb = null;
            }
        }
        #endregion EQO Function

        /// <summary>
        /// DB methods for order placement
        /// </summary>
        /// <param name="orderQuantity"></param>
        /// <param name="strOrderType"></param>
        /// <param name="strLimitPrice1"></param>
        /// <param name="strLimitPrice2"></param>
        /// <param name="strLimitPrice3"></param>
        /// <param name="strLimitPrice4"></param>
        /// <param name="ER_QuoteRequestId"></param>
        /// <param name="sOrderComment"></param>
        /// <returns></returns>
        public bool DB_Get_orderPlaced_with_Margin_Price_Yield_WithOptionalParameter_Phx
            (string orderQuantity, string strOrderType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string strLimitPrice4, string ER_QuoteRequestId, string sPoolID, string sRedirectOrderID,
            string sUser, string sOrderComment = "", string strMargin = "", string strClientPrice = "", string strClientYield = "", string strBookingBranch = "", string strRMNameforOrderConfirm = "",
            string strRMEmailIdforOrderConfirm = "", string strConfirmReason = "", string strPreTradeXml = "", string strAdvisoryReason = "", string ReturnMsg = "")
        {
            IFINIQDBAccess adb = null;
            bool bFound = false;
            IDataParameter[] sqlParam = new IDataParameter[21];

            try
            {
                // The accessor is created inside the try, so a factory failure also reaches the
                // catch below.
                adb = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The quantity is parsed as a double and then rounded to a whole number, e.g.
                // "1500.4" becomes "1500", while "1500.5" also becomes "1500" and "1501.5" becomes
                // "1502" because Convert rounds halves to even; non-numeric text throws a
                // FormatException.
                sqlParam[0] = adb.GetINParameter("@OrderQty", Convert.ToString(Convert.ToInt32(Convert.ToDouble(orderQuantity))), DbType.String);
                sqlParam[1] = adb.GetINParameter("@ER_QuoteRequestId", ER_QuoteRequestId, DbType.String);
                sqlParam[2] = adb.GetINParameter("@OrderType", strOrderType, DbType.String);
                sqlParam[3] = adb.GetINParameter("@ER_LimitPrice1", strLimitPrice1, DbType.String);
                sqlParam[4] = adb.GetINParameter("@ER_LimitPrice2", strLimitPrice2, DbType.String);
                sqlParam[5] = adb.GetINParameter("@ER_LimitPrice3", strLimitPrice3, DbType.String);
                sqlParam[6] = adb.GetINParameter("@ER_LimitPrice4", strLimitPrice4, DbType.String);

                // The margin, client price, client yield and booking branch are passed on as the
                // caller gave them, with "" as the default for each.
                sqlParam[7] = adb.GetINParameter("@EP_RM_Margin", strMargin, DbType.String);
                sqlParam[8] = adb.GetINParameter("@EP_Client_Price", strClientPrice, DbType.String);
                sqlParam[9] = adb.GetINParameter("@EP_Client_Yield", strClientYield, DbType.String);
                sqlParam[10] = adb.GetINParameter("@EP_Deal_Booking_Branch", strBookingBranch, DbType.String);
                sqlParam[11] = adb.GetINParameter("@ER_RMName", strRMNameforOrderConfirm, DbType.String);
                sqlParam[12] = adb.GetINParameter("@ER_EmailId", strRMEmailIdforOrderConfirm, DbType.String);
                // The pool id must be integer text; a null string converts to 0 and is sent as
                // "0", while text such as "12.5" throws before the call.
                sqlParam[13] = adb.GetINParameter("@PoolID", Convert.ToString(Convert.ToInt32(sPoolID)), DbType.String);
                // The redirected order id follows the same rule as the pool id, so a null value is
                // sent as "0".
                sqlParam[14] = adb.GetINParameter("@RedirectedOrderId", Convert.ToString(Convert.ToInt32(sRedirectOrderID)), DbType.String);
                sqlParam[15] = adb.GetINParameter("@User", sUser, DbType.String);
                sqlParam[16] = adb.GetINParameter("@OrderComment", sOrderComment, DbType.String);
                sqlParam[17] = adb.GetINParameter("@DealConfirmReason", strConfirmReason, DbType.String);
                sqlParam[18] = adb.GetINParameter("@PreTradeXml", strPreTradeXml, DbType.String);
                sqlParam[19] = adb.GetINParameter("@AdvisoryReason", strAdvisoryReason, DbType.String);
                // @ReturnMsg is registered as an output of size 100; the method's result comes
                // from the procedure's return flag, not from this output.
                sqlParam[20] = adb.GetOUTParameter("@ReturnMsg", 100, DbType.String);

                // The transaction is opened after all parameters are built, so a conversion
                // failure above never leaves a transaction open.
                adb.BeginTransaction(OnErrorAction.RollBack);
                // The procedure's success flag is recorded in bFound and becomes the return value.
                if (adb.ExecuteStoredProc("usp_Update_Order_Request_Details_YN_With_Margin_Price_Yield_Phx", sqlParam))
                {
                    bFound = true;
                }
                else
                {
                    bFound = false;
                }
                // The commit runs on both outcomes, so a procedure that reports failure still has
                // its changes committed; only an exception leads to a rollback.
                adb.CommitTransaction(OnErrorAction.RollBack, true);
            }
            catch (Exception exDB)
            {
                ReturnMsg = "Error";
                // The rollback is tried only while the accessor reports a live connection.
                if (adb.IsConnected()) adb.RollBackTransaction(true);
                throw new Exception("Error occurred at DB_Get_orderPlaced_with_Margin_Price_Yield_WithOptionalParameter : " + exDB.Message, exDB);
            }
            finally
            {
                adb = null;
                sqlParam = null;
            }
            return bFound;
        }
        /// <summary>
        /// Method used to Db_update_RedirectedOrders with Margin_Price_Yield
        /// </summary>
        /// <param name="orderQuantity"></param>
        /// <param name="strType"></param>
        /// <param name="strLimitPrice1"></param>
        /// <param name="strLimitPrice2"></param>
        /// <param name="strLimitPrice3"></param>
        /// <param name="strLimitPrice4"></param>
        /// <param name="ER_QuoteRequestId"></param>
        /// <param name="LoginUser"></param>
        /// <returns></returns>
        internal bool DB_Update_RedirectedOrders_with_Margin_Price_Yield_For_DB_Phx(string orderQuantity, string strType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string strLimitPrice4, string ER_QuoteRequestId, string LoginUser,
  string strMargin, string strClientPrice, string strClientYield, string strBookingBranch, string strRMNameforOrderConfirm, string strRMEmailIdforOrderConfirm, string strOrderComment,
  string strConfirmReason, string strAdvisoryReason, string strPreTradeXml)
        {
            // Eighteen parameters are bound; unlike the order-placement method there are no pool
            // or redirect ids, and the comment goes to @EP_OrderComment.
            IDataParameter[] sqlParam = new IDataParameter[18];
            IFINIQDBAccess adb = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                StringBuilder sbSql = new StringBuilder();
                // The quantity is passed through as text without the integer rounding that the
                // order-placement method applies.
                sqlParam[0] = adb.GetINParameter("@OrderQty", orderQuantity, DbType.String);

                sqlParam[1] = adb.GetINParameter("@ER_QuoteRequestId", ER_QuoteRequestId, DbType.String);
                sqlParam[2] = adb.GetINParameter("@OrderType", strType, DbType.String);
                sqlParam[3] = adb.GetINParameter("@ER_LimitPrice1", strLimitPrice1, DbType.String);
                sqlParam[4] = adb.GetINParameter("@ER_LimitPrice2", strLimitPrice2, DbType.String);
                sqlParam[5] = adb.GetINParameter("@ER_LimitPrice3", strLimitPrice3, DbType.String);
                sqlParam[6] = adb.GetINParameter("@ER_LimitPrice4", strLimitPrice4, DbType.String);

                sqlParam[7] = adb.GetINParameter("@EP_RM_Margin", strMargin, DbType.String);
                sqlParam[8] = adb.GetINParameter("@EP_Client_Price", strClientPrice, DbType.String);
                sqlParam[9] = adb.GetINParameter("@EP_Client_Yield", strClientYield, DbType.String);
                sqlParam[10] = adb.GetINParameter("@EP_Deal_Booking_Branch", strBookingBranch, DbType.String);
                sqlParam[11] = adb.GetINParameter("@ER_RMName", strRMNameforOrderConfirm, DbType.String);
                sqlParam[12] = adb.GetINParameter("@ER_EmailId", strRMEmailIdforOrderConfirm, DbType.String);
                sqlParam[13] = adb.GetINParameter("@EP_OrderComment", strOrderComment, DbType.String);
                sqlParam[14] = adb.GetINParameter("@User", LoginUser, DbType.String);
                sqlParam[15] = adb.GetINParameter("@DealConfirmReason", strConfirmReason, DbType.String);
                sqlParam[16] = adb.GetINParameter("@AdvisoryReason", strAdvisoryReason, DbType.String);
                sqlParam[17] = adb.GetINParameter("@PreTradeXml", strPreTradeXml, DbType.String);
                // The transaction covers only the procedure call; the commit or rollback below
                // depends on its result.
                adb.BeginTransaction(OnErrorAction.RollBack);
                if (adb.ExecuteStoredProc("usp_Update_Order_Redirect_Details_YN_With_Margin_Price_Yield_Phx", sqlParam))
                {
                    // Success commits the redirect update and returns true.
                    adb.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    // Failure rolls the redirect update back, so a false result leaves no partial
                    // change.
                    adb.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception exDB)
            {
                throw new Exception("Error occurred at DB_update_RedirectedOrders_with_Margin_Price_Yield : " + exDB.Message, exDB);
            }
            finally
            {
                adb = null;
            }
        }
        /// <summary>
        /// Method for UDT Schema
        /// </summary>
        /// <param name="I_sUDTName"></param>
        /// <returns></returns>
        internal System.Data.DataTable DB_GetUDTSchema_Phx(string I_sUDTName)
        {
            System.Data.DataTable I_DataTable = null;
            StringBuilder I_sSQLString;
            IFINIQDBAccess accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // A type name cannot be bound as a parameter, so it is spliced into the SQL and
                // checked first; only word characters, dots and square brackets are allowed, e.g.
                // "dbo.OrderType" passes but "dbo.Order Type" fails on the space.
                if (I_sUDTName == null || !Regex.IsMatch(I_sUDTName, @"^[\w\.\[\]]+$"))
                {
                    // The ArgumentException is caught and rethrown by the catch below, so callers
                    // see it unchanged.
                    throw new ArgumentException("Invalid UDT name");
                }
                I_sSQLString = new StringBuilder();
                // A table variable of the given type is declared and selected from; the result has
                // no rows but carries the type's column schema.
                I_sSQLString.AppendLine("DECLARE @udt AS " + I_sUDTName);
                I_sSQLString.AppendLine(" SELECT * FROM @udt");

                I_DataTable = accessor.GetDataTable(I_sSQLString.ToString());

                return I_DataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                accessor = null;
                I_sSQLString = null;
                if (I_DataTable != null) I_DataTable.Dispose();
            }
        }

        /// <summary>
        /// Method used to Verify order placement eligibility for RFQ Tickets.
        /// </summary>
        /// <param name="RFQId"></param>
        /// <returns></returns>
        public DataTable Db_GetOrderPlacingEligibilityForOldRFQs(string RFQId)
        {
            IFINIQDBAccess adb = null;
            try
            {
                // This is the fuller eligibility check on the common database.
                adb = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder sbQuery = null;
                IDbDataParameter[] idbParam = new IDbDataParameter[2];
                sbQuery = new System.Text.StringBuilder();

                idbParam[0] = adb.GetINParameter("@EP_ER_QuoteRequestId", RFQId, DbType.String);

                // Beyond the Phx variant's columns, this query also returns EP_CouponPercentage
                // and EP_Order_Requested_YN.
                sbQuery.AppendLine("SELECT EP_Order_Requested_At, EP_Active_YN, EP_Quote_Expiry_Time, EP_Quote_Ack_Status , EP_ValidUntilTime ,EP_Trade_Proceed_YN,EP_RedirectYN,EP_Quote_Request_At,EP_CouponPercentage,EP_SuitablityRequestYN,EP_Order_Requested_YN");
                // The WNLC() text is appended after the table name, the same way as in the other
                // ELN_Price_Response_Details queries.
                sbQuery.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ELN_Price_Response_Details ").AppendLine(DB_Com_Methods.WNLC());
                sbQuery.AppendLine(" WHERE EP_ER_QuoteRequestId = @EP_ER_QuoteRequestId");
                return adb.GetDataTable(sbQuery.ToString(), idbParam);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                adb = null;
            }
        }

        /// <summary>
        /// method to get Submit Order Details from Submit_Order_Details based on strRFQID
        /// </summary>
        /// <param name="strRFQID"></param>
        /// <returns></returns>
        internal System.Data.DataTable DB_Get_WorkFlow_EQCOrder_Details(string strRFQID)
        {
            IFINIQDBAccess accessor = null;
            IDbDataParameter[] parms = null;

            try
            {
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parms = new IDbDataParameter[1];

                // The procedure expects the parameter name @strRFQID, not the @RFQID used by the
                // PHX submit-order lookup.
                parms[0] = accessor.GetINParameter("@strRFQID", strRFQID, DbType.String);

                // Workflow order details come straight from the stored procedure's result set.
                return accessor.GetDataTableFromStProc("usp_Get_WorkFlow_EQCOrder_Details", parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                accessor = null;
                parms = null;
            }
        }
        /// <summary>
        /// Db method to Coupon BE N Verify
        /// </summary>
        /// <param name="RFQId"></param>
        /// <returns></returns>
        public object Db_Verify_CouponBEN(string RFQId)
        {
            IFINIQDBAccess adb = null;
            try
            {
                adb = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder sbQuery = null;
                IDbDataParameter[] idbParam = new IDbDataParameter[2];
                sbQuery = new System.Text.StringBuilder();

                // The RFQ id is the only filter; it selects the price response whose coupon is
                // read.
                idbParam[0] = adb.GetINParameter("@EP_ER_QuoteRequestId", RFQId, DbType.String);

                // Only the coupon percentage is selected, so the scalar is that column from the
                // first matching row.
                sbQuery.AppendLine("SELECT EP_CouponPercentage ");
                sbQuery.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ELN_Price_Response_Details ").AppendLine(DB_Com_Methods.WNLC());
                sbQuery.AppendLine(" WHERE EP_ER_QuoteRequestId = @EP_ER_QuoteRequestId");
                // The value is returned as object, leaving type conversion and empty-result
                // handling to the caller.
                return adb.ExecuteScalar(sbQuery.ToString(), idbParam, "");
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                adb = null;
            }
        }
        /// <summary>
        /// DB method to update trade proceed status
        /// </summary>
        /// <returns></returns>
        public bool DB_Update_Trade_Proceed_Status(string ER_QuoteRequestId)
        {
            IFINIQDBAccess adb = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder sbQuery = new System.Text.StringBuilder();
            try
            {

                // Only slot 0 is filled; the RFQ id is the only value the procedure receives.
                IDataParameter[] parms = new IDataParameter[2];
                parms[0] = adb.GetINParameter("@ER_QuoteRequestId", ER_QuoteRequestId, DbType.String);
                // The procedure name is prefixed with the common database name, so it runs in that
                // database whatever the connection's default. The call runs without a transaction
                // and its success flag is returned as is.
                if (adb.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..Usp_Update_Trade_Proceed_Status", parms))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exDB)
            {
                // Failures are wrapped with the method name, and the original exception is kept as
                // the inner exception.
                throw new Exception("Error occurred at DB_Update_Trade_Proceed_Status : " + exDB.Message, exDB);
            }
        }
        #endregion PHOENIX
        #endregion PHOENIX
    }
}
