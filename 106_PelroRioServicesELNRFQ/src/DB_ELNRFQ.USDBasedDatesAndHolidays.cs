/*
 * Database helpers for the DB_ELNRFQ partial class. Each public method gets an accessor for one
 * named database from PELRORIO_DB_FACTORY and binds its string arguments as named parameters. It
 * then runs either a stored procedure or SQL text built in a StringBuilder, with database names
 * filled in from PELRORIO_DBN.Instance(). Results come back as output parameters copied into a
 * USDBasedDatesDC, a first cell converted to bool or string, or a DataTable. The methods share no
 * state: every call builds its own accessor and parameter array. The order update and the
 * default-settings insert wrap their procedure in BeginTransaction and CommitTransaction, and roll
 * back when an exception reaches the catch while the accessor is connected.
 */
using System;
using System.Data.SqlClient;
using Telerik.Web.UI;
using System.Data;
using System.Web.UI.WebControls;
using PelroRio.SVCLib.Core.DB;
using System.Text;
using System.Collections.Generic;

namespace PelroRio.Services.ELNRFQ
{
    partial class DB_ELNRFQ
    {
        #region USDBasedDatesDC -- Get calculate Date
        /// <summary>
        /// Calculates dates by calling usp_PelroRio_ELN_Date_Calculation on the common database. It
        /// returns a one-element array, or null when ExecuteStoredProc reports false. Dates and day
        /// counts travel as strings in both directions, so Trade_Date, Settlement_Days and
        /// Maturity_Days reach the procedure exactly as the caller formats them. Deposit_Currency
        /// is dereferenced by Equals, so a null value throws NullReferenceException before any
        /// database work.
        /// </summary>
        public USDBasedDatesDC[] DB_GetUSDBasedDates(string EntityId, string Deposit_Currency, string Alternate_Currency, string BankLocalCurrency, string SoftTenor,
            string Trade_Date, string Settlement_Days, string Maturity_Days, string Friday_Preferred_YN, string strExchange)
        {
            StringBuilder strSql;
            IDbDataParameter[] objParams = null;
            USDBasedDatesDC[] objUSDBasedDatesDC = null;
            IFINIQDBAccess objGlobalAccessManager = null;
            try
            {
                objParams = new IDbDataParameter[18];
                objUSDBasedDatesDC = new USDBasedDatesDC[1];


                objGlobalAccessManager = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSql = new StringBuilder();


                // Deposit_Currency is bound as @Base_Ccy and Alternate_Currency as @Quanto_ccy, so
                // the caller picks which currency plays each role by argument position.
                objParams[0] = objGlobalAccessManager.GetINParameter("@Base_Ccy", Deposit_Currency, System.Data.DbType.String);
                objParams[1] = objGlobalAccessManager.GetINParameter("@Quanto_ccy", Alternate_Currency, System.Data.DbType.String);
                objParams[2] = objGlobalAccessManager.GetINParameter("@BankLocalCcy", BankLocalCurrency, System.Data.DbType.String);
                objParams[3] = objGlobalAccessManager.GetINParameter("@Trade_Date", Trade_Date, System.Data.DbType.String);
                objParams[4] = objGlobalAccessManager.GetINParameter("@Settlement_Days", Settlement_Days, System.Data.DbType.String);
                if (Deposit_Currency.Equals("USD"))
                {
                    objParams[5] = objGlobalAccessManager.GetINParameter("@Fixing_Offset", Maturity_Days, System.Data.DbType.String);
                }
                else
                {
                    objParams[5] = objGlobalAccessManager.GetINParameter("@Fixing_Offset", Maturity_Days, System.Data.DbType.String);
                }
                objParams[6] = objGlobalAccessManager.GetINParameter("@Tenor_Code", SoftTenor, System.Data.DbType.String);
                objParams[7] = objGlobalAccessManager.GetINParameter("@EntityId", EntityId, System.Data.DbType.String);
                objParams[8] = objGlobalAccessManager.GetINParameter("@Friday_Preferred_YN", Friday_Preferred_YN, System.Data.DbType.String);
                // These output slots of up to 500 characters receive the calculated dates as
                // strings. They are read back by array index after the call, so reordering this
                // array changes which date lands in which result field.
                objParams[9] = objGlobalAccessManager.GetOUTParameter("@Spot_Date", 500, DbType.String);
                objParams[10] = objGlobalAccessManager.GetOUTParameter("@Settlement_Date", 500, DbType.String);
                objParams[11] = objGlobalAccessManager.GetOUTParameter("@Expiry_Date", 500, DbType.String);
                objParams[12] = objGlobalAccessManager.GetOUTParameter("@Maturity_Date", 500, DbType.String);
                objParams[13] = objGlobalAccessManager.GetINParameter("@Exchange", strExchange, System.Data.DbType.String);

                // The array passed here holds both the inputs and the outputs. When the call
                // succeeds, the output parameters' Value properties carry the procedure's results.
                if (objGlobalAccessManager.ExecuteStoredProc("usp_PelroRio_ELN_Date_Calculation", objParams))
                {
                    objUSDBasedDatesDC[0] = new USDBasedDatesDC();
                    // The fields map across names: Value_Date takes @Settlement_Date (index 10),
                    // Fixing_Date takes @Expiry_Date (index 11) and Maturity_Date takes
                    // @Maturity_Date (index 12). Convert.ToString turns a DBNull or null output
                    // into an empty string.
                    objUSDBasedDatesDC[0].Value_Date = System.Convert.ToString(objParams[10].Value);
                    objUSDBasedDatesDC[0].Fixing_Date = System.Convert.ToString(objParams[11].Value);
                    objUSDBasedDatesDC[0].Maturity_Date = System.Convert.ToString(objParams[12].Value);
                }
                else
                {
                    // Null rather than an empty array marks a procedure call that returned false,
                    // so callers must null-check before reading element 0.
                    objUSDBasedDatesDC = null;
                }



                return objUSDBasedDatesDC;
            }


            catch (Exception objException)
            {

                throw objException;
            }
            finally
            {
                // Only locals are cleared here. The array returned above was already captured as
                // the return value, so the caller still receives it.
                objGlobalAccessManager = null;
                objUSDBasedDatesDC = null;
                strSql = null;
                objParams = null;
            }
        }

        #endregion

        #region Check Holidays find the input date result working or holiday -- DB_CheckHolidays
        /// <summary>
        /// Evaluates the DCD database's scalar function Func_CheckForHoliday_EQC for the eight
        /// string arguments and returns its value as a bool. It returns false when the query yields
        /// no table or no rows.
        /// </summary>
        public bool DB_CheckHolidays(string Trade_Date, string Input_Date, string Base_Ccy, string Quanto_ccy, string BankLocalCcy, string DateMode, string EntityId, string Exchange)
        {
            IDbDataParameter[] objParams = null;
            System.Data.DataTable objDt = null;
            StringBuilder strSql = null;
            IFINIQDBAccess objDbAccess = null;
            try
            {
                objParams = new IDbDataParameter[8];
                strSql = new StringBuilder();

                objDbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                // The database name comes from PELRORIO_DBN at run time, giving a three-part name
                // such as <DCD db>.dbo.Func_CheckForHoliday_EQC. Scalar-function arguments in
                // T-SQL are positional, so the order of the placeholders on the next line, not the
                // parameter names, decides which value fills which argument.
                strSql.AppendLine(" select ").AppendLine(PELRORIO_DBN.Instance().DCDDBName).AppendLine(".dbo.Func_CheckForHoliday_EQC ");
                strSql.AppendLine(" ( @Trade_Date, @Input_Date, @Base_Ccy, @Quanto_ccy, @BankLocalCcy, @DateMode, @EntityId, @Exchange)");

                objParams[0] = objDbAccess.GetINParameter("@Trade_Date", Trade_Date, System.Data.DbType.String);
                objParams[1] = objDbAccess.GetINParameter("@Input_Date", Input_Date, System.Data.DbType.String);
                objParams[2] = objDbAccess.GetINParameter("@Base_Ccy", Base_Ccy, System.Data.DbType.String);
                objParams[3] = objDbAccess.GetINParameter("@Quanto_ccy", Quanto_ccy, System.Data.DbType.String);
                objParams[4] = objDbAccess.GetINParameter("@BankLocalCcy", BankLocalCcy, System.Data.DbType.String);
                objParams[5] = objDbAccess.GetINParameter("@DateMode", DateMode, System.Data.DbType.String);
                objParams[6] = objDbAccess.GetINParameter("@EntityId", EntityId, System.Data.DbType.String);
                objParams[7] = objDbAccess.GetINParameter("@Exchange", Exchange, System.Data.DbType.String);

                // A SELECT of one scalar function returns a single row with a single column, so
                // only cell [0][0] is meaningful.
                objDt = objDbAccess.GetDataTable(strSql.ToString(), objParams);

                if (objDt != null)
                {
                    if (objDt.Rows.Count > 0)
                    {
                        // Convert.ToBoolean accepts a bit or boolean value, a number (non-zero
                        // means true) or the strings "True" and "False". A SQL NULL arrives as
                        // DBNull and throws InvalidCastException, which the catch rethrows.
                        return System.Convert.ToBoolean(objDt.Rows[0][0]);
                    }
                }
                // Reached when GetDataTable returned null or an empty table, so a missing answer
                // counts as false.
                return false;
            }
            catch (Exception objException)
            {

                throw objException;
            }
            finally
            {
                strSql = null;
                objDbAccess = null;
                objParams = null;
                // The bool has already been extracted, so disposing the table here does not affect
                // the result.
                if (objDt != null) objDt.Dispose();

            }
        }

        #endregion

        #region Order placement with margin, price and yield -- DB_Get_orderPlaced_with_Margin_Price_Yield_WithOptionalParameter
        public string DB_Get_orderPlaced_with_Margin_Price_Yield_WithOptionalParameter(string orderQuantity, string strOrderType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string strLimitPrice4, string ER_QuoteRequestId, string sPoolID, string sRedirectOrderID, string sUser, string sOrderComment = "", string strMargin = "", string strClientPrice = "", string strClientYield = "", string strBookingBranch = "", string strRMNameforOrderConfirm = "", string strRMEmailIdforOrderConfirm = "", string strConfirmReason = "", string strPreTradeXml = "", string strAdvisoryReason = "", string ReturnMsg = "", string Mode = "")
        {
            IFINIQDBAccess gDataBaseAccess = null;
            IDataParameter[] objDataParameter = null;

            try
            {
                objDataParameter = new IDataParameter[22];

                gDataBaseAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                objDataParameter[0] = gDataBaseAccess.GetINParameter("@OrderQty", System.Convert.ToString(System.Convert.ToInt32(System.Convert.ToDouble(orderQuantity))), DbType.String);
                objDataParameter[1] = gDataBaseAccess.GetINParameter("@ER_QuoteRequestId", ER_QuoteRequestId, DbType.String);
                objDataParameter[2] = gDataBaseAccess.GetINParameter("@OrderType", strOrderType, DbType.String);
                objDataParameter[3] = gDataBaseAccess.GetINParameter("@ER_LimitPrice1", strLimitPrice1, DbType.String);
                objDataParameter[4] = gDataBaseAccess.GetINParameter("@ER_LimitPrice2", strLimitPrice2, DbType.String);
                objDataParameter[5] = gDataBaseAccess.GetINParameter("@ER_LimitPrice3", strLimitPrice3, DbType.String);
                objDataParameter[6] = gDataBaseAccess.GetINParameter("@ER_LimitPrice4", strLimitPrice4, DbType.String);
                objDataParameter[7] = gDataBaseAccess.GetINParameter("@EP_RM_Margin", strMargin, DbType.String);
                objDataParameter[8] = gDataBaseAccess.GetINParameter("@EP_Client_Price", strClientPrice, DbType.String);
                objDataParameter[9] = gDataBaseAccess.GetINParameter("@EP_Client_Yield", strClientYield, DbType.String);
                objDataParameter[10] = gDataBaseAccess.GetINParameter("@EP_Deal_Booking_Branch", strBookingBranch, DbType.String);
                objDataParameter[11] = gDataBaseAccess.GetINParameter("@ER_RMName", strRMNameforOrderConfirm, DbType.String);
                objDataParameter[12] = gDataBaseAccess.GetINParameter("@ER_EmailId", strRMEmailIdforOrderConfirm, DbType.String);
                // PoolID and RedirectedOrderId must be whole-number strings.
                // Convert.ToInt32(string) throws FormatException on "12.0" or "abc" and gives 0
                // for null. The round trip drops surrounding spaces and leading zeros, so " 007"
                // becomes "7".
                objDataParameter[13] = gDataBaseAccess.GetINParameter("@PoolID", System.Convert.ToString(System.Convert.ToInt32(sPoolID)), DbType.String);
                objDataParameter[14] = gDataBaseAccess.GetINParameter("@RedirectedOrderId", System.Convert.ToString(System.Convert.ToInt32(sRedirectOrderID)), DbType.String);
                objDataParameter[15] = gDataBaseAccess.GetINParameter("@User", sUser, DbType.String);
                objDataParameter[16] = gDataBaseAccess.GetINParameter("@OrderComment", sOrderComment, DbType.String);
                objDataParameter[17] = gDataBaseAccess.GetINParameter("@DealConfirmReason", strConfirmReason, DbType.String);
                objDataParameter[18] = gDataBaseAccess.GetINParameter("@PreTradeXml", strPreTradeXml, DbType.String);
                objDataParameter[19] = gDataBaseAccess.GetINParameter("@AdvisoryReason", strAdvisoryReason, DbType.String);
                objDataParameter[20] = gDataBaseAccess.GetINParameter("@Mode", Mode, DbType.String);
                // The output message is limited to 100 characters. It sits at index 21, the slot
                // read back after execution.
                objDataParameter[21] = gDataBaseAccess.GetOUTParameter("@ReturnMsg", 100, DbType.String);

                // The transaction covers only the single procedure call. The commit below runs
                // whether ExecuteStoredProc returned true or false.
                gDataBaseAccess.BeginTransaction(OnErrorAction.DoNothing);

                if (gDataBaseAccess.ExecuteStoredProc("usp_Update_Order_Request_Details_YN_With_Margin_Price_Yield", objDataParameter))
                {
                    ReturnMsg = System.Convert.ToString(objDataParameter[21].Value);
                }

                gDataBaseAccess.CommitTransaction(OnErrorAction.DoNothing, true);
            }
            catch (Exception objEx)
            {
                // After rolling back (only while the accessor is still connected), the catch
                // rethrows. Callers therefore see the exception rather than a returned message.
                ReturnMsg = "Error";
                {
                    if (gDataBaseAccess.IsConnected()) gDataBaseAccess.RollBackTransaction(true);
                    throw objEx;
                }
            }
            finally
            {
                gDataBaseAccess = null;
                objDataParameter = null;
            }

            return ReturnMsg;
        }
        #endregion

        /// <summary>
        /// Calls the table-valued function Fun_CheckMaxSettDateChange in the common database with
        /// the trade date, settlement date, quanto currency and holiday code. It returns the first
        /// column as text when exactly one row comes back; zero or several rows give "FALSE". The
        /// result is a string, so callers compare text rather than a bool.
        /// </summary>
        public string DB_CheckMaxSettDateChange(string Trade_Date, string SettlementDate, string Quanto_ccy, string Holiday_c)
        {
            string strReturn = null;
            IFINIQDBAccess objDbAccess = null;
            System.Data.DataTable objDt = null;
            StringBuilder strSql = null;
            IDbDataParameter[] objParams = null;
            try
            {
                objDbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSql = new StringBuilder();
                objParams = new IDbDataParameter[4];

                objParams[0] = objDbAccess.GetINParameter("@Trade_Date", Trade_Date, System.Data.DbType.String);
                objParams[1] = objDbAccess.GetINParameter("@SettlementDate", SettlementDate, System.Data.DbType.String);
                objParams[2] = objDbAccess.GetINParameter("@Quanto_ccy", Quanto_ccy, System.Data.DbType.String);
                objParams[3] = objDbAccess.GetINParameter("@Holiday_c", Holiday_c, System.Data.DbType.String);

                // select * returns every column of the function, but only column 0 of the single
                // row is read, so the function's column order decides what this method returns.
                strSql.AppendLine("  select * from ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).AppendLine(" .. [Fun_CheckMaxSettDateChange](@Trade_Date,@SettlementDate,@Quanto_ccy,@Holiday_c)");
                objDt = objDbAccess.GetDataTable(strSql.ToString(), objParams);

                if (objDt != null)
                {
                    if (objDt.Rows.Count == 1)
                    {
                        // ToString on a DBNull cell gives "", so a NULL result becomes an empty
                        // string rather than "FALSE".
                        strReturn = objDt.Rows[0][0].ToString();
                    }
                    else
                    {
                        strReturn = "FALSE";
                    }
                }
                else
                {
                    strReturn = "FALSE";
                    objDbAccess.RollBackTransaction(true);
                }
                objDbAccess.CommitTransaction(OnErrorAction.DoNothing, true);
            }
            catch (Exception ex)
            {
                strReturn = "FALSE";
                throw ex;
            }
            finally
            {
                objDbAccess = null;
                strSql = null;
                objParams = null;
                if (objDt != null) objDt.Dispose();
            }

            return strReturn;

        }

        #region DB_GetBASEcurrencyforEQO -- Select Base currency of EQO
        /// <summary>
        /// Looks up the currency column of every SecurityList row whose AltCode equals strShare in
        /// the definition database. It returns zero, one or several rows as they come, without
        /// choosing one.
        /// </summary>
        public DataTable DB_GetBASEcurrencyforEQO(string strShare)
        {
            DataTable strFoundrows = null;
            StringBuilder objstrSql;
            IDbDataParameter[] objParams = null;
            IFINIQDBAccess objDbAccess = null;
            try
            {
                objParams = new IDbDataParameter[2];
                objstrSql = new StringBuilder();

                objDbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                strFoundrows = new DataTable();

                // WITH(NOLOCK) reads without taking shared locks, so the query does not wait on
                // writers but may see uncommitted rows.
                objstrSql.Append("  select currency  from ").AppendLine(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..SecurityList  with(NOLOCK) ");
                objstrSql.Append(" where AltCode= @strShare ");

                objParams[0] = objDbAccess.GetINParameter("@strShare", strShare, System.Data.DbType.String);
                strFoundrows = objDbAccess.GetDataTable(objstrSql.ToString(), objParams);

                return strFoundrows;
            }
            catch (Exception objException)
            {
                throw objException;
            }
            finally
            {
                objDbAccess = null;
                objstrSql = null;
                objParams = null;
                if (strFoundrows != null) strFoundrows.Dispose();
            }

        }
        #endregion

        #region DB_Get_Advisoryreason -- select USP_Get_Advisoryreason

        /// <summary>
        /// Returns the table produced by USP_Get_Advisoryreason for the data type, underlying list,
        /// entity and product type. underlyingList is bound as a single string, so any list of
        /// underlyings must already be joined by the caller in the form the procedure reads.
        /// </summary>
        public DataTable DB_Get_Advisoryreason(string Data_Type, string underlyingList, string entity_id, string ProductType)
        {
            IFINIQDBAccess objDbAccess = null;
            System.Data.DataTable objDTHistory = null;
            IDbDataParameter[] objParams;

            try
            {
                objDbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                objParams = new IDbDataParameter[4];

                objParams[0] = objDbAccess.GetINParameter("@Data_Type", Data_Type, System.Data.DbType.String);
                objParams[1] = objDbAccess.GetINParameter("@underlyingList", underlyingList, System.Data.DbType.String);
                objParams[2] = objDbAccess.GetINParameter("@entity_id", entity_id, System.Data.DbType.String);
                objParams[3] = objDbAccess.GetINParameter("@ProductType", ProductType, System.Data.DbType.String);

                objDTHistory = objDbAccess.GetDataTableFromStProc("USP_Get_Advisoryreason", objParams);

                return objDTHistory;
            }
            catch (Exception objException)
            {
                throw objException;
            }
            finally
            {
                objDbAccess = null;
                objParams = null;
                if (objDTHistory != null) objDTHistory.Dispose();
            }

        }
        #endregion


        #region DB_Get_EQO_StockBased_Currency -- select EQO stock currency
        /// <summary>
        /// Runs usp_Get_EQO_StockBased_Currency with null for the parameter array and returns its
        /// table. The empty DataTable created first is simply replaced by the call's result.
        /// </summary>
        public DataTable DB_Get_EQO_StockBased_Currency()
        {
            IFINIQDBAccess objDbAccess = null;
            DataTable objDTHistory = null;
            try
            {
                objDTHistory = new DataTable();
                objDbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                objDTHistory = objDbAccess.GetDataTableFromStProc("usp_Get_EQO_StockBased_Currency", null);

                return objDTHistory;
            }
            catch (Exception objException)
            {
                throw objException;
            }
            finally
            {
                objDbAccess = null;
                if (objDTHistory != null) objDTHistory.Dispose();
            }
        }
        #endregion

        #region DB_Get_RMListWithBook_SelfOwnerYN  RM List fetch from db based on Book and RM_Entity_Id (login table)
        public DataTable DB_Get_RMListWithBook_SelfOwnerYN(string strEntityId, string strLoginName, string strDeptNameYN, string strBookName, String FollowLRC_YN, string strSelfOwnerYN)
        {
            System.Data.DataTable objDt = new System.Data.DataTable();
            // The accessor and the parameter array are created outside the try. A failure while
            // obtaining the accessor therefore reaches the caller as is, without the wrapping
            // applied in the catch.
            IFINIQDBAccess objGlobalAccessManager = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] objDataReaderParameters = new IDbDataParameter[6];
            try
            {
                objDataReaderParameters[0] = objGlobalAccessManager.GetINParameter("@DeptNameYN", strDeptNameYN, System.Data.DbType.String);
                objDataReaderParameters[1] = objGlobalAccessManager.GetINParameter("@FollowLRC_YN", FollowLRC_YN, System.Data.DbType.String);
                objDataReaderParameters[2] = objGlobalAccessManager.GetINParameter("@LoginName", strLoginName, System.Data.DbType.String);
                objDataReaderParameters[3] = objGlobalAccessManager.GetINParameter("@EntityId", strEntityId, System.Data.DbType.String);
                objDataReaderParameters[4] = objGlobalAccessManager.GetINParameter("@BookName", strBookName, System.Data.DbType.String);
                objDataReaderParameters[5] = objGlobalAccessManager.GetINParameter("@SelfOwnerYN", strSelfOwnerYN, System.Data.DbType.String);
                objDt = objGlobalAccessManager.GetDataTableFromStProc("usp_Get_RMListWithBook", objDataReaderParameters);
                return objDt;
            }
            catch (Exception Ex)
            {
                // Wraps any failure in a new Exception whose message starts with the method name
                // and keeps the original as InnerException. Every other method in this class
                // rethrows the caught exception itself.
                throw new Exception("Error occurred at DB_Get_RMListWithBook_SelfOwnerYN : " + Ex.Message, Ex);
            }
            finally
            {
                objGlobalAccessManager = null;
                if (objDt != null) objDt.Dispose();
                objDt = null;
            }
        }
        #endregion

        #region DB_Get_RMListWithBook Rm list passing fetch table depends on Book and RM_Entity_Id
        /// <summary>
        /// Builds the RM list query in code against the definition database's
        /// LRC_List_RM_From_Login. When FollowLRC_YN is Y or YES (trimmed, any case), it returns
        /// rows whose LoginID equals strLoginName within strEntityId, including the LoginID column.
        /// Otherwise it returns DISTINCT manager names and hosts for the entity. A null
        /// FollowLRC_YN throws NullReferenceException at Trim. Results are ordered by the computed
        /// Host column.
        /// </summary>
        public DataTable DB_Get_RMListWithBook(string strEntityId, string strLoginName, string strDeptNameYN, string strBookName, String FollowLRC_YN)
        {
            IFINIQDBAccess objDbAccess = null;
            StringBuilder objStrBuilder = null;
            IDbDataParameter[] objParams = null;
            System.Data.DataTable objDtDependentDepositTargetDateDDLTable = null;

            try
            {
                objDbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                objDtDependentDepositTargetDateDDLTable = new System.Data.DataTable();
                objStrBuilder = new StringBuilder();

                // A null or empty department flag is treated as "NO", so the department suffix is
                // left off by default.
                if (String.IsNullOrEmpty(strDeptNameYN)) { strDeptNameYN = "NO"; }

                switch (FollowLRC_YN.Trim().ToUpper())
                {
                    case "Y":
                    case "YES":
                        switch (strDeptNameYN.ToUpper())
                        {
                            case "Y":
                            case "YES":
                                // Host is L2.Host when that is non-empty, otherwise the manager
                                // name. With the department flag set, " (DeptName)" is added when
                                // L2.DeptName is non-empty. For example, Host '', Rel_Manager_Name
                                // 'RM01' and DeptName 'FX' give 'RM01 (FX)', while DeptName ''
                                // gives 'RM01'.
                                objStrBuilder.AppendLine("Select LRM.LoginID , LRM.Rel_Manager_Name, CASE  COALESCE(L2.Host,'') WHEN '' THEN LRM.Rel_Manager_Name ELSE L2.Host END +  CASE  COALESCE(L2.DeptName,'') WHEN '' THEN '' ELSE ' (' + L2.DeptName + ')' END AS Host   ");
                                break;
                            case "N":
                            case "NO":
                                objStrBuilder.AppendLine("Select LRM.LoginID , LRM.Rel_Manager_Name, CASE  COALESCE(L2.Host,'') WHEN '' THEN LRM.Rel_Manager_Name ELSE L2.Host END AS Host   ");
                                break;
                        }
                        // On this path Login L is inner-joined only to restrict rows to the given
                        // login, within the given entity, with DealerActivationFlag 0. None of L's
                        // columns are selected.
                        objStrBuilder.Append(" from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..LRC_List_RM_From_Login LRM WITH(NOLOCK)    ");
                        objStrBuilder.Append("INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Login L WITH(NOLOCK)");
                        objStrBuilder.AppendLine("ON LRM.LoginID = L.L_Id  AND LRM.LoginID =@strLoginName ");
                        objStrBuilder.AppendLine("AND L.Login_Entity_Id =  @strEntityId       and LRM.DealerActivationFlag = 0      ");
                        break;
                    default:
                        switch (strDeptNameYN.ToUpper())
                        {
                            case "Y":
                            case "YES":
                                // Without LoginID in the select list, DISTINCT collapses rows that
                                // repeat the same manager name and host into one entry.
                                objStrBuilder.AppendLine("Select DISTINCT LRM.Rel_Manager_Name, CASE  COALESCE(L2.Host,'') WHEN '' THEN LRM.Rel_Manager_Name ELSE L2.Host END +  CASE  COALESCE(L2.DeptName,'') WHEN '' THEN '' ELSE ' (' + L2.DeptName + ')' END AS Host   ");
                                break;
                            case "N":
                            case "NO":
                                objStrBuilder.AppendLine("Select DISTINCT LRM.Rel_Manager_Name, CASE  COALESCE(L2.Host,'') WHEN '' THEN LRM.Rel_Manager_Name ELSE L2.Host END AS Host   ");
                                break;
                        }
                        objStrBuilder.Append(" from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..LRC_List_RM_From_Login LRM WITH(NOLOCK)    ");
                        break;
                }
                // L2 is a left join, so a manager with no matching Login row is still listed, and
                // Host falls back to Rel_Manager_Name through COALESCE.
                objStrBuilder.Append("LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Login L2 WITH(NOLOCK) ");
                objStrBuilder.AppendLine("ON LRM.Rel_Manager_Name = L2.L_Id ");


                objStrBuilder.Append("WHERE (");
                // When @varBookName is 'Retail', only rows booked to 'Retail' qualify. For any
                // other value, every row whose book is not 'Retail' qualifies, with a NULL book
                // counted as ''. For example, 'Private' returns rows booked 'Private',
                // 'Institutional' or NULL alike. A NULL book name satisfies neither branch, so the
                // list comes back empty.
                objStrBuilder.AppendLine("(@varBookName =  'Retail' and COALESCE( LRM.cpty_BookName,'') = @varBookName)");
                // The book conditions are grouped, so the entity and activation filter appended
                // below applies to both the Retail and the non-Retail branch.
                objStrBuilder.Append("OR  (@varBookName <>  'Retail' and COALESCE( LRM.cpty_BookName,'') <>  'Retail'))");
                // Only the non-LRC path needs the entity and activation filter in WHERE, because
                // it has no Login join carrying those conditions.
                switch (FollowLRC_YN.Trim().ToUpper())
                {
                    case "Y":
                    case "YES": break;
                    default:
                        objStrBuilder.AppendLine(" AND LRM.RM_Entity_Id =  @strEntityId  and LRM.DealerActivationFlag = 0 ");
                        break;
                }
                objStrBuilder.AppendLine(" order by Host ");
                objParams = new IDbDataParameter[3];
                objParams[0] = objDbAccess.GetINParameter("@strLoginName", strLoginName, System.Data.DbType.String);
                objParams[1] = objDbAccess.GetINParameter("@strEntityId", strEntityId, System.Data.DbType.String);
                objParams[2] = objDbAccess.GetINParameter("@varBookName", strBookName, System.Data.DbType.String);

                objDtDependentDepositTargetDateDDLTable = objDbAccess.GetDataTable(objStrBuilder.ToString(), objParams);

                return objDtDependentDepositTargetDateDDLTable;
            }
            catch (Exception objException)
            {

                throw objException;
            }
            finally
            {
                objDbAccess = null;
                objStrBuilder = null;
                objParams = null;
                if (objDtDependentDepositTargetDateDDLTable != null) objDtDependentDepositTargetDateDDLTable.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Looks up CustomerName in the customer database's CustomerDetails table for a numeric
        /// customer ID. It returns the name when exactly one row matches and an empty string for
        /// zero or several matches.
        /// </summary>
        public string DB_GetCustomerNameFromID(string strCustID)
        {
            string strReturn = string.Empty;
            System.Data.DataTable objDt = null;
            IFINIQDBAccess objDbAccess = null;
            StringBuilder objClientSql = null;
            IDbDataParameter[] objParams = null;

            try
            {
                objDbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                objClientSql = new StringBuilder();
                objClientSql.Append("    select CustomerName from  ").Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine("..CustomerDetails WITH(NOLOCK) ");
                objClientSql.Append(" WHERE customerID = @CustID ");

                objParams = new IDbDataParameter[1];
                // The round trip through int turns "00123" into "123". Non-numeric text throws
                // FormatException before the query runs, and null becomes "0".
                objParams[0] = objDbAccess.GetINParameter("@CustID", System.Convert.ToString(System.Convert.ToInt32(strCustID)), System.Data.DbType.String);

                objDt = objDbAccess.GetDataTable(objClientSql.ToString(), objParams);

                if (objDt != null)
                {
                    if (objDt.Rows.Count == 1)
                    {
                        // The column is read by name, so the query must keep selecting it as
                        // CustomerName.
                        strReturn = objDt.Rows[0]["CustomerName"].ToString();
                    }
                    else
                    {
                        strReturn = "";
                    }
                }
                else
                {
                    strReturn = "";
                    objDbAccess.RollBackTransaction(true);
                }
                objDbAccess.CommitTransaction(OnErrorAction.DoNothing, true);
                return strReturn;
            }
            catch (Exception objException)
            {
                throw objException;
            }
            finally
            {
                objDbAccess = null;
                objClientSql = null;
                objParams = null;
                if (objDt != null) objDt.Dispose();
            }
        }
        /// <summary>
        /// Saves default settings by running usp_Insert_ELN_DefaultSettings inside a transaction.
        /// It commits and returns true when ExecuteStoredProc reports success, and rolls back and
        /// returns false otherwise. The settings XML is bound as an unchanged string; calling
        /// ToString on a null value throws NullReferenceException before the transaction begins.
        /// </summary>
        public bool DB_Insert_ELN_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID, string Setting_Type, string Created_By)
        {
            IFINIQDBAccess objDbAccess = null;
            StringBuilder objBldSqlString = null;
            IDbDataParameter[] objParams = null;

            try
            {
                bool blnReturn = false;
                objParams = new IDbDataParameter[7];

                objDbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                objBldSqlString = new StringBuilder();

                objParams[0] = objDbAccess.GetINParameter("@xmlDefaultSettings", o_strXMLNote_DefaultValues.ToString(), DbType.String);
                objParams[1] = objDbAccess.GetINParameter("@Entity_Id", Entity_ID, DbType.String);
                objParams[2] = objDbAccess.GetINParameter("@Login_Id", Login_Id, DbType.String);
                objParams[3] = objDbAccess.GetINParameter("@Application_ID", Application_ID, DbType.String);
                objParams[4] = objDbAccess.GetINParameter("@Setting_Type", Setting_Type, DbType.String);
                objParams[5] = objDbAccess.GetINParameter("@Created_By", Created_By, DbType.String);


                // The transaction starts only after every parameter is built, so a conversion
                // failure above leaves no transaction open.
                objDbAccess.BeginTransaction(OnErrorAction.DoNothing);
                if (objDbAccess.ExecuteStoredProc("usp_Insert_ELN_DefaultSettings", objParams))
                {
                    objDbAccess.CommitTransaction(OnErrorAction.DoNothing, true);
                    blnReturn = true;
                }
                else
                {
                    objDbAccess.RollBackTransaction(true);
                    blnReturn = false;
                }
                return blnReturn;
            }
            catch (Exception objEx)
            {
                // An exception raised during the call rolls the transaction back only while the
                // accessor is still connected, then propagates to the caller.
                if (objDbAccess.IsConnected()) objDbAccess.RollBackTransaction(true);
                throw objEx;
            }
            finally
            {
                objDbAccess = null;
                objParams = null;
                objBldSqlString = null;
            }
        }
    }
}
