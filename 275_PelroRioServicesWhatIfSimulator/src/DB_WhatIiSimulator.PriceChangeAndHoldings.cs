/*
 * Reads and writes the what-if simulator's data through database accessors obtained from
 * PELRORIO_DB_FACTORY. It saves, activates and deactivates simulated stock prices in
 * Simulation_Stock_Price, and sums a customer's simulated holdings. It also reads margin and
 * force-sell ratios, customer status and account numbers, deactivates or lists draft deals, and
 * lists exchanges and equity stocks. Every query is built as SQL text, with values escaped by
 * FixSQLValue, quoted by GetDBString, or rebuilt as plain numbers by ToIdList. The methods from
 * Get_MarginCallRatio onward assign the class's I_dbConn member instead of a local, and several
 * reuse the strSQL member, so calls on one instance should not overlap.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace PelroRio.Services.WhatIfSimulator
{
    public partial class DB_WhatIiSimulator
    {
        #region to save wi if simulator EQ Price
        /// <summary>
        /// Saves a batch of edited price rows in one accessor session on the collateral database. A
        /// row whose PS_ID converts to a nonzero integer updates that row's Price, Active_YN and
        /// update stamp; a PS_ID that converts to 0 (including null, which Convert.ToInt32 turns
        /// into 0) inserts a new row. For example, rows with PS_ID 5 and 0 give one UPDATE for row
        /// 5 and then one INSERT.
        /// </summary>
        public bool SavePriceChange (DC_SimulationPrice[] EditedRows)
        {
            IFINIQDBAccess I_dbConn = null;
            bool isSuccess = false;
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                // The transaction is opened once before the loop, but it is committed or rolled
                // back inside the loop after each update.
                I_dbConn.BeginTransaction(OnErrorAction.RollBack);
                foreach (DC_SimulationPrice DCPriceSim in EditedRows)
                {
                    // A PS_ID that is not numeric makes Convert.ToInt32 throw, which jumps to the
                    // catch block and ends the whole batch with false.
                    if (Convert.ToInt32(DCPriceSim.PS_ID) != 0)
                    {
                      
                        StringBuilder strSQL = new StringBuilder();
                        strSQL.Append(" UPDATE " + PELRORIO_DBN.Instance().CollateralDBName + "..Simulation_Stock_Price " + DB_Com_Methods.WRLC());
                        strSQL.Append(" SET");
                        // GetDBString writes an empty Price or Active_YN as an unquoted NULL,
                        // while the timestamp and user fields below use FixSQLValue inside literal
                        // quotes, so a null there becomes an empty string ''.
                        strSQL.Append("  Price  = " + GetDBString(DCPriceSim.Price));
                        strSQL.Append("  ,Active_YN  = " + GetDBString(DCPriceSim.Active_YN));
                        strSQL.Append("  ,Updated_At ='" + FixSQLValue(DCPriceSim.Updated_At) + "'");
                        strSQL.Append("  ,Updated_by  = '" + FixSQLValue(DCPriceSim.Updated_By) + "'");
                        strSQL.Append(" WHERE PS_ID  = " + Convert.ToInt32(DCPriceSim.PS_ID));

                        // Each successful update is committed immediately, so rows that were
                        // already committed stay saved even if a later row fails. A failed update
                        // is rolled back and leaves isSuccess unchanged.
                        if (I_dbConn.ExecuteSQL(strSQL.ToString()))
                        {
                            I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                            isSuccess = true;
                        }
                        else
                            I_dbConn.RollBackTransaction(true);
                        strSQL = null;
                    }
                    else
                    {
                        // Insert branch for rows without an ID. The database supplies PS_ID, so it
                        // is not in the column list.
                        StringBuilder strSQL = new StringBuilder();

                        strSQL.AppendLine("INSERT INTO");
                        strSQL.AppendLine(PELRORIO_DBN.Instance().CollateralDBName + "..Simulation_Stock_Price " + DB_Com_Methods.WRLC());
                        strSQL.AppendLine(" ( ");
                        strSQL.AppendLine("   ExchangeName  ");
                        strSQL.AppendLine("   ,Stock_Code  ");
                        strSQL.AppendLine("   ,Price  ");
                        strSQL.AppendLine("  ,Active_YN  ");
                        strSQL.AppendLine("  ,Created_At  ");
                        strSQL.AppendLine("  ,Created_By  ");
                        strSQL.AppendLine(", Updated_At ");
                        strSQL.AppendLine(", Updated_By ");
                        strSQL.AppendLine(" ) ");
                        strSQL.AppendLine("   VALUES ");
                        strSQL.AppendLine(" ( " +  GetDBString(DCPriceSim.ExchangeName));
                        strSQL.AppendLine("," + GetDBString(DCPriceSim.Stock_Code));
                        strSQL.AppendLine("," + GetDBString(DCPriceSim.Price));
                        strSQL.AppendLine("," + GetDBString(DCPriceSim.Active_YN));
                        strSQL.AppendLine(",'" + FixSQLValue(DCPriceSim.Created_At) + "'");
                        strSQL.AppendLine(", '" + FixSQLValue(DCPriceSim.Created_By) + "'");
                        strSQL.AppendLine(",'" + FixSQLValue(DCPriceSim.Updated_At) + "'");
                        strSQL.AppendLine(",'" + FixSQLValue(DCPriceSim.Updated_By) + "'");
                        strSQL.AppendLine(" ) ");
                        // Unlike the update branch, an insert issues no commit or rollback call of
                        // its own in this method.
                        if(I_dbConn.ExecuteSQL(strSQL.ToString()))
                        {
                            // isSuccess reflects only the most recent insert or committed update.
                            isSuccess = true;
                        }
                        else
                        {
                            isSuccess = false;
                        }

                    }
                }
                return isSuccess;
            }
            catch (Exception e)
            {
                // Any exception rolls back and reports false instead of propagating to the caller.
                I_dbConn.RollBackTransaction(true);
                return false;
            }
            finally
            {
                I_dbConn = null;
            }
        }
        
        /// <summary>
        /// Returns the available quantity of one stock held by one customer, read from
        /// EQCash_Holding_Details in the common database. Only the first matching row is used. When
        /// the table is null or has no rows, the result is 0. Exceptions are rethrown to the
        /// caller.
        /// </summary>
        public int GetAvailableHoldingQuantity(string customerID,string stockCode)
        {
            DataTable dtTable=null;
            int availableHoldingQuantity =0;
            try
            {
                IFINIQDBAccess I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder strSql = new StringBuilder();
                dtTable = new DataTable();

                strSql.Append(" SELECT CEHD_Available_Qty as HoldingQty ");
                strSql.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..EQCash_Holding_Details " + DB_Com_Methods.WNLC());
                strSql.AppendLine(" WHERE CEHD_Customer_ID = '" + FixSQLValue(customerID) +"'");
                strSql.AppendLine(" AND CEHD_Stock_Code = '"+FixSQLValue(stockCode)+"'");

                // The column is aliased HoldingQty so the row lookups below can read it by that
                // name.
                dtTable = I_dbConn.GetDataTable(strSql.ToString());
                if(dtTable != null)
                {
                    if(dtTable.Rows.Count > 0)
                    {
                        // This tests for a null reference only. A database NULL arrives as
                        // DBNull.Value, which is not null, so it is passed straight to
                        // Convert.ToInt32.
                        if (dtTable.Rows[0]["HoldingQty"] != null)
                        {
                            availableHoldingQuantity = Convert.ToInt32(dtTable.Rows[0]["HoldingQty"]);
                        }
                        else
                        {
                            availableHoldingQuantity = 0;
                        }
                    }
                }
                else
                {
                    availableHoldingQuantity = 0;
                }
                return availableHoldingQuantity;
            }
            catch(Exception Ex)
            {
                availableHoldingQuantity = 0;
                throw Ex;
            }
            finally
            {
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the total simulated quantity a user has entered for one customer and stock,
        /// counting only active rows tagged SIMULATION. Purchases and sales are summed from
        /// Exposure_Deals. Any other transaction type is summed from Collateral_deals, excluding
        /// rows whose CollateralDesc starts with PLEDGE. A missing sum or a total of zero or less
        /// gives 0.
        /// </summary>
        public int GetAvailableHoldingQuantitySimulation(string customerID, string stockCode, string transactionType, string portfolio, string UserID)
        {
            int availableHoldingQuantity;
            DataTable dtTable = null;
            try
            {
                IFINIQDBAccess I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                StringBuilder strSql = new StringBuilder();
                dtTable = new DataTable();
                // The type test is case-insensitive, so "sell" and "Pur" also choose the exposure
                // branch. The non-short-circuit | evaluates both ToUpper calls, so a null
                // transactionType throws here.
                if (transactionType.ToUpper() == "PUR" | transactionType.ToUpper() == "SELL")
                {
                    strSql.AppendLine(" SELECT sum(Num1) as HoldingQty ");
                    strSql.AppendLine(" FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..Exposure_Deals " + DB_Com_Methods.WNLC());
                    strSql.AppendLine(" WHERE Customer_ID = '" + FixSQLValue(customerID) + "'");
                    strSql.AppendLine(" AND Exporef = '" + FixSQLValue(stockCode) + "'");
                    strSql.AppendLine(" AND inserted_By = '" + FixSQLValue(UserID) + "'");
                    // In the exposure table the portfolio is matched against Facility_Type; in the
                    // collateral branch below it is matched against char5.
                    strSql.AppendLine(" AND Char10 = 'SIMULATION' and Facility_Type = '" + FixSQLValue(portfolio) + "'");
                    strSql.AppendLine(" AND Active_yn = 'y' ");
                }
                else
                {
                    strSql.Append(" SELECT sum(Num1) as HoldingQty ");
                    strSql.AppendLine(" FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..Collateral_deals " + DB_Com_Methods.WNLC());
                    strSql.AppendLine(" WHERE Customer_ID = '" + FixSQLValue(customerID) + "'");
                    strSql.AppendLine(" AND Colref = '" + FixSQLValue(stockCode) + "'");
                    strSql.AppendLine(" AND inserted_By = '" + FixSQLValue(UserID) + "'");
                    strSql.AppendLine(" AND Char10 = 'SIMULATION' and char5 = '" + FixSQLValue(portfolio) + "' AND CollateralDesc not like 'PLEDGE%' ");
                    strSql.AppendLine(" AND Active_yn = 'y' ");
                }
                dtTable = I_dbConn.GetDataTable(strSql.ToString());
                // SUM with no matching rows still returns one row whose value is NULL, so the row
                // count alone cannot tell whether anything matched.
                if (dtTable.Rows.Count > 0)
                {
                    // A database NULL comes back as DBNull, whose ToString is empty, so an
                    // unmatched sum ends here as 0.
                    if(dtTable.Rows[0]["HoldingQty"] != null && dtTable.Rows[0]["HoldingQty"].ToString() != "")
                    {
                        // A net negative total, for example -40 after more sales than purchases,
                        // is reported as 0 rather than passed through.
                        if (Convert.ToInt32(dtTable.Rows[0]["HoldingQty"]) > 0)
                        {
                            availableHoldingQuantity = Convert.ToInt32(dtTable.Rows[0]["HoldingQty"]);
                        }
                        else
                        {
                            availableHoldingQuantity = 0;
                        }
                    }
                    else
                    {
                        availableHoldingQuantity = 0;
                    }
                }
                else
                {
                    availableHoldingQuantity = 0;
                }
                return availableHoldingQuantity;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                strSQL = null;
            }
        }

        /// <summary>
        /// Reports whether a Simulation_Stock_Price row with the given PS_ID exists. It is static
        /// and gets its own accessor. Although it selects every column, only the row count decides
        /// the result. Exceptions are rethrown.
        /// </summary>
        public static bool CheckPS_IDPresent(string PS_ID)
        {
            try
            {
                IFINIQDBAccess I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                StringBuilder strSql = new StringBuilder();
                strSql.AppendLine(" SELECT ");
                strSql.AppendLine(" PS_ID ");
                strSql.AppendLine(" ,ExchangeName  ");
                strSql.AppendLine(" ,Stock_Code  ");
                strSql.AppendLine(" ,Price  ");
                strSql.AppendLine(" ,Active_YN ");
                strSql.AppendLine(" ,Created_At ");
                strSql.AppendLine(" ,Created_By ");
                strSql.AppendLine(" ,Updated_At ");
                strSql.AppendLine(" ,Updated_by ");
                strSql.AppendLine("  FROM " + PELRORIO_DBN.Instance().CollateralDBName + "..Simulation_Stock_Price " + DB_Com_Methods.WNLC());
                // PS_ID is compared as a quoted, escaped string literal, so the caller may pass it
                // as text.
                strSql.AppendLine("Where PS_ID = '"+FixSQLValue(PS_ID)+"'");

                DataTable dtTable = I_dbConn.GetDataTable(strSql.ToString());

                if (dtTable != null && dtTable.Rows.Count > 0)
                {
                    return true;
                }
                return false; 
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
               
            }
        }
        /// <summary>
        /// Turns a value into a SQL literal. Text that is empty after ToString becomes the bare
        /// keyword NULL; anything else becomes the escaped text wrapped in single quotes. For
        /// example, "" gives NULL and 12.5 gives '12.5' after escaping. A null argument makes
        /// ToString throw, and that exception is rethrown.
        /// </summary>
        public string GetDBString(object Value)
        {
            try
            {
                if (Value.ToString() == string.Empty)
                {
                    return "NULL";
                }
                else
                    return "'" + Core_String.gFixSQLString(Value.ToString()) + "'";
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Escapes a value for placement inside quotes that the caller writes itself. Null becomes
        /// an empty string, so a null field is stored as '' rather than NULL, unlike with
        /// GetDBString.
        /// </summary>
        private static string FixSQLValue(object Value)
        {
            if (Value == null)
            {
                return string.Empty;
            }
            return Core_String.gFixSQLString(Value.ToString());
        }

        /// <summary>
        /// Rebuilds a comma-separated ID list as plain numbers for an IN clause.
        /// </summary>
        private static string ToIdList(string ids)
        {
            // Each piece is trimmed of spaces, then of single quotes, then of spaces again, and
            // parsed as a long. For example, "'12', ' 7 '" becomes "12,7". An empty or non-numeric
            // piece, including an empty input string, makes long.Parse throw, so no text other
            // than digits reaches the SQL.
            return string.Join(",", ids.Split(',').Select(id => long.Parse(id.Trim().Trim('\'').Trim(), System.Globalization.CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Sets Active_YN to 'N' and stamps the update time and user on every
        /// Simulation_Stock_Price row whose PS_ID is in the comma-separated EditedRows list, all in
        /// a single statement. It commits on success and rolls back on failure. Any exception,
        /// including a malformed ID list, rolls back and returns false.
        /// </summary>
        public bool DeactivateRecords(string UpdatedAt, string UserName, string EditedRows)
        {
            IFINIQDBAccess I_dbConn = null;
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                I_dbConn.BeginTransaction(OnErrorAction.RollBack);

                StringBuilder strSQL = new StringBuilder();

                strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CollateralDBName + "..Simulation_Stock_Price " + DB_Com_Methods.WRLC());
                strSQL.AppendLine(" Set Active_YN='N' ");
                strSQL.AppendLine(", Updated_at = '" + FixSQLValue(UpdatedAt) + "'");
                strSQL.AppendLine(", Updated_By = '" + FixSQLValue(UserName) + "'");
                strSQL.AppendLine("   WHERE ");
                // ToIdList runs after BeginTransaction, so a parse failure lands in the catch
                // block, which rolls back the open transaction.
                strSQL.AppendLine("   PS_ID  in ( " + ToIdList(EditedRows) + ")");

                if (I_dbConn.ExecuteSQL(strSQL.ToString()))
                {
                    I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    I_dbConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception Ex)
            {
                I_dbConn.RollBackTransaction(true);
                return false;
            }
            finally
            {
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Mirror of DeactivateRecords that sets Active_YN to 'Y' on the listed PS_IDs. It has the
        /// same single statement, the same commit or rollback, and returns false on any exception.
        /// </summary>
        public bool ActivateRecords(string UpdatedAt, string UserName, string EditedRows)
        {
            IFINIQDBAccess I_dbConn = null;
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                I_dbConn.BeginTransaction(OnErrorAction.RollBack);

                StringBuilder strSQL = new StringBuilder();

                strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CollateralDBName + "..Simulation_Stock_Price " + DB_Com_Methods.WRLC());
                strSQL.AppendLine(" Set Active_YN='Y' ");
                strSQL.AppendLine(", Updated_at = '" + FixSQLValue(UpdatedAt) + "'");
                strSQL.AppendLine(", Updated_By = '" + FixSQLValue(UserName) + "'");
                strSQL.AppendLine("   WHERE ");
                strSQL.AppendLine("   PS_ID  in ( " + ToIdList(EditedRows) + ")");

                if (I_dbConn.ExecuteSQL(strSQL.ToString()))
                {
                    I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    I_dbConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception Ex)
            {
                I_dbConn.RollBackTransaction(true);
                return false;
            }
            finally
            {
                I_dbConn = null;
            }
        }
        #endregion
  

        /// <summary>
        /// Reads the margin-call ratio from the Common_Data row whose Data_Type is
        /// Margin_Call_Ratio, converting the first row's Data_Value to a double. No row gives 0,
        /// and so does any exception, so a caller cannot tell a missing or unreadable setting from
        /// a configured ratio of zero.
        /// </summary>
        public Double Get_MarginCallRatio()
        {
            StringBuilder strSQL = null;
            DataTable dtMarginCallRatio = null;
            Double MarginCallRatio = 0;
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.Append("select Data_Value from " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC());
                strSQL.AppendLine("where Data_Type='Margin_Call_Ratio'");
                dtMarginCallRatio = new DataTable("MarginCallRatio");
                dtMarginCallRatio = I_dbConn.GetDataTable(strSQL.ToString());
                if (dtMarginCallRatio.Rows.Count > 0)
                {
                    MarginCallRatio = Convert.ToDouble(dtMarginCallRatio.Rows[0]["Data_Value"]);
                }
                else
                {
                    MarginCallRatio = 0;
                }
                return MarginCallRatio;

            }
            catch (Exception Ex)
            {
                MarginCallRatio = 0;
                return MarginCallRatio;
            }
            finally
            {
                strSQL = null;
            }
        }

        /// <summary>
        /// Same pattern as Get_MarginCallRatio, but reads the Force_Sell_Ratio row. It returns 0
        /// when no row exists or when anything throws.
        /// </summary>
        public Double Get_ForceCallRatio()
        {
            StringBuilder strSQL = null;
            DataTable dtForceCallRatio = null;
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.Append("select Data_Value from " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC());
                strSQL.AppendLine("where Data_Type='Force_Sell_Ratio'");
                dtForceCallRatio = new DataTable("ForceCallRatio");
                dtForceCallRatio = I_dbConn.GetDataTable(strSQL.ToString());
                Double ForceCallRatio = 0;
                if (dtForceCallRatio.Rows.Count > 0)
                {
                    ForceCallRatio = Convert.ToDouble(dtForceCallRatio.Rows[0]["Data_Value"]);
                }
                else
                {
                    ForceCallRatio = 0;
                }
                return ForceCallRatio;
            }
            catch (Exception Ex)
            {
                return 0;
            }
            finally
            {
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the customer's DisabledFlag from CustomerDetails as a bool. The text "False" is
        /// passed as ExecuteScalar's second argument. Convert.ToBoolean accepts "True"/"False" text
        /// or a numeric bit, and any exception, including an unconvertible value, makes the method
        /// return false.
        /// </summary>
        public bool GetCustomerStatus(string CustId)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                strSql.AppendLine(" SELECT DisabledFlag ");
                strSql.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails " + DB_Com_Methods.WNLC());
                strSql.AppendLine(" WHERE ");
                strSql.AppendLine("  CustomerID = '" + FixSQLValue(CustId) + "'");
                return Convert.ToBoolean(I_dbConn.ExecuteScalar(strSql.ToString(), false.ToString()));
            }
            catch (Exception ex)
            {
                return false;
            }

        }


        /// <summary>
        /// Marks draft deals inactive for one customer. ColType "E" targets exposure_deals by ED_ID
        /// and "C" targets collateral_deals by CD_ID; both branches match only rows with char10 =
        /// 'DRAFT'. It commits when the statement succeeds, rolls back otherwise, and rethrows any
        /// exception. NoteDealID does not appear in the SQL.
        /// </summary>
        public bool Deactivate_Exposure_Collateral_Simulation_deals(string CustomerID, string NoteDealID, string ColType, string CDEDID)
        {
            bool IsSaved = false;
            try
            {
                // A new builder is assigned to the shared strSQL member so that text from an
                // earlier call is not reused.
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);

                // Any ColType other than "E" or "C" leaves the builder empty, and that empty text
                // is what gets executed.
                if (ColType == "E")
                {
                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CollateralDBName + "..exposure_deals " + DB_Com_Methods.WRLC());
                    strSQL.AppendLine(" SET Active_YN = 'N' ");
                    strSQL.AppendLine(" WHERE customer_id = '" + FixSQLValue(CustomerID) + "'");
                    // CDEDID goes through ToIdList, so a malformed list throws before any SQL
                    // runs, and the exception reaches the caller.
                    strSQL.AppendLine(" AND ED_ID IN ( " + ToIdList(CDEDID) + ")");
                    strSQL.AppendLine(" AND char10 = 'DRAFT' ");
                }
                else if (ColType == "C")
                {
                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CollateralDBName + "..collateral_deals " + DB_Com_Methods.WRLC());
                    strSQL.AppendLine(" SET Active_YN = 'N' ");
                    strSQL.AppendLine(" WHERE customer_id = '" + FixSQLValue(CustomerID) + "'");
                    strSQL.AppendLine(" AND CD_ID IN ( " + ToIdList(CDEDID) + ")");
                    strSQL.AppendLine(" AND char10 = 'DRAFT' ");
                }
                if (I_dbConn.ExecuteSQL(strSQL.ToString()))
                {
                    IsSaved = true;
                }
                else
                {
                    IsSaved = false;
                }
                if (!IsSaved)
                {
                    I_dbConn.RollBackTransaction(true);
                }
                else
                {
                    I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                }
                return IsSaved;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Lists a customer's active draft collateral deals inserted today and last updated by the
        /// given user, ordered by Char5. Each row carries its security data and a converted amount.
        /// Both joins are left outer joins, so a deal with no matching security or rate row is
        /// still returned, with nulls in those columns.
        /// </summary>
        public DataTable Get_Collateral_Simulation_deals(string CustomerID, string UserID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);

                DataTable dtCollateralDeals = new DataTable();
                strSQL.AppendLine(" Select CLD.Customer_id ");
                strSQL.AppendLine(" ,AccNo ");
                strSQL.AppendLine(" ,SysCode ");
                strSQL.AppendLine(" ,ColRef ");
                strSQL.AppendLine(" ,Currency ");
                strSQL.AppendLine(" ,ColAmt ");
                strSQL.AppendLine(" ,CollateralDesc ");
                // The spot rate is cast to DECIMAL(36,6) and rounded to six places. For example,
                // 1.2345678 becomes 1.234568, and with ColAmt 1000 the next column gives
                // 1234.568000.
                strSQL.AppendLine(" ,round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6) AS ExchRate ");
                strSQL.AppendLine(" ,(round(CAST((RS.CurrencySpotRate) as DECIMAL(36,6)),6) * ColAmt) HKDEqvAmt ");
                strSQL.AppendLine(" ,coltype ");
                // Empty-string dates are turned into NULL so they do not read back as a default
                // date.
                strSQL.AppendLine(" ,(CASE CLD.Date1 WHEN '' THEN NULL else CLD.Date1 end )as Date1 ");
                strSQL.AppendLine(" ,(CASE CLD.Date2 WHEN '' THEN NULL else CLD.Date2 end )as Date2 ");
                strSQL.AppendLine(" ,(CASE CLD.Date3 WHEN '' THEN NULL else CLD.Date3 end )as Date3 ");
                strSQL.AppendLine(" ,(CASE CLD.Date4 WHEN '' THEN NULL else CLD.Date4 end )as Date4 ");
                strSQL.AppendLine(" ,(CASE CLD.Date5 WHEN '' THEN NULL else CLD.Date5 end )as Date5 ");
                strSQL.AppendLine(" ,(CASE CLD.Date6 WHEN '' THEN NULL else CLD.Date6 end )as Date6 ");
                strSQL.AppendLine(" ,(CASE CLD.Date7 WHEN '' THEN NULL else CLD.Date7 end )as Date7 ");
                strSQL.AppendLine(" ,(CASE CLD.Date8 WHEN '' THEN NULL else CLD.Date8 end )as Date8 ");
                strSQL.AppendLine(" ,(CASE CLD.Date9 WHEN '' THEN NULL else CLD.Date9 end )as Date9 ");
                strSQL.AppendLine(" ,(CASE CLD.Date10 WHEN '' THEN NULL else CLD.Date10 end )as Date10 ");
                strSQL.AppendLine(" ,Num1,Num2,Num3,Num4,Num5,Num6,Num7,Num8,Num9,Num10 ");
                strSQL.AppendLine(" ,Char1,Char2,Char3,Char4,Char5,Char6,Char7,Char8,Char9,Char10 ");
                strSQL.AppendLine(" ,CSM.sec_grp1 ");
                // This expression has no alias, so its column comes back without a name and can
                // only be read by position.
                strSQL.AppendLine(" ,round(CAST((CSM.Mid_Price1) AS DECIMAL(36, 6)), 6) ");
                strSQL.AppendLine(" ,CSM.pricecap ");
                strSQL.AppendLine(",CLD.CD_Id");
                // Rows whose Syscode is FNQ are labelled Simulation, and every other row is
                // labelled Pending For Verification.
                strSQL.AppendLine(" ,( CASE Syscode WHEN 'FNQ' THEN 'Simulation' ELSE 'Pending For Verification' End ) AS Status ");
                strSQL.AppendLine(" FROM  ");
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CollateralDBName + "..COLLATERAL_DEALS CLD  " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CollateralDBName + "..Coll_Security_Master CSM " + DB_Com_Methods.WNLC() + " on CSM.scs_code=CLD.colref ");
                // The rate row is found by building a mnemonic from the deal's currency. For
                // example, Currency 'USD' must match a currencyPairMnemonic of exactly 'USD - SGD
                // ', including the spaces.
                strSQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates rs  " + DB_Com_Methods.WNLC() + " on  RS.currencyPairMnemonic = CLD.Currency + ' - SGD '");
                strSQL.AppendLine(" WHERE ");
                strSQL.AppendLine(" CLD.Active_YN='Y' ");
                strSQL.AppendLine(" AND CLD.Customer_ID = '" + FixSQLValue(CustomerID) + "'");
                strSQL.AppendLine(" AND CLD.Char10 = 'DRAFT' ");
                // Both sides are converted to style 106 text (day, month name, year) and back to
                // smalldatetime, which drops the time of day. Only deals inserted on the server's
                // current date match.
                strSQL.AppendLine(" AND Convert(smalldatetime, convert(varchar(11),CLD.Inserted_At,106))= Convert(smalldatetime, convert(varchar(11),GetDate(),106))");
                strSQL.AppendLine(" AND CLD.Updated_by = '" + FixSQLValue(UserID) + "'");
                strSQL.AppendLine(" Order by Char5 ");
                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns exchange data from Note_Exchange. Collateral mode, matched case-insensitively,
        /// gives the distinct non-empty currencies sorted by CCY; any other mode gives every
        /// exchange name with its currency, sorted by name. A null DealMode throws on ToUpper, and
        /// that exception is rethrown.
        /// </summary>
        public DataTable Get_Exchange(string DealMode)
        {
            DataTable dt_Exchange = new DataTable();
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder(" ");
                if (DealMode.ToUpper() == "COLLATERAL")
                {
                    strSQL.AppendLine("SELECT distinct CCY FROM ");
                }
                else
                {
                    strSQL.AppendLine("SELECT Exchange_Name,CCY FROM ");
                }
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Note_Exchange " + DB_Com_Methods.WNLC());
                // This test repeats the one above, and the two must stay the same so that the
                // WHERE and ORDER BY clauses match the chosen column list.
                if (DealMode.ToUpper() == "COLLATERAL") 
                {
                    strSQL.AppendLine(" Where CCY <> '' order by CCY");
                    
                }
                else
                {
                    strSQL.AppendLine("  order by Exchange_name");
                }
                

                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Looks up the active account number for a customer, portfolio and currency in
        /// SSIDefinition. Its local strSQL builder leaves the shared member untouched.
        /// </summary>
        public string Get_Customer_AccountNo(string I_CustomerId, string I_Portfolio,string I_Currency)
        {
            string AccountNo = string.Empty;
            try
            {
                StringBuilder strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                strSQL.AppendLine(" SELECT AccountNo");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition " + DB_Com_Methods.WNLC());
                // GetDBString quotes each filter value, and an empty argument becomes NULL, which
                // matches no row under the = comparison.
                strSQL.AppendLine(" WHERE CustomerId = " + GetDBString(I_CustomerId) + " AND Facility_Description = " + GetDBString(I_Portfolio));
                strSQL.AppendLine(" and SICurrency = " + GetDBString(I_Currency) + " and activationflag=1");
                // The scalar is passed back through GetDBString, so the caller receives a SQL
                // literal and not the raw value. An account ABC comes back as 'ABC', and an empty
                // result comes back as the text NULL. Any exception gives an empty string.
                return GetDBString(I_dbConn.ExecuteScalar(strSQL.ToString(), string.Empty));
            }
            catch (Exception Ex)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns every exchange name in Note_Exchange, sorted alphabetically. Exceptions are
        /// rethrown.
        /// </summary>
        public DataTable Get_Exchange_Name()
        {
            DataTable dtExchange = new DataTable();
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" SELECT Exchange_Name");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Exchange " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" ORDER BY Exchange_Name ");
               
                dtExchange = I_dbConn.GetDataTable(strSQL.ToString());
                return dtExchange;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Lists equity stocks from AssetDef where both TypeMarket and TypeAsset are EQ, returning
        /// code, long name and settlement mode ordered by long name. It uses a local builder but
        /// assigns the shared I_dbConn member.
        /// </summary>
        public DataTable Get_Stock_Data()
        {
            try
            {
                DataTable dtStockData = new DataTable("Stock");
                StringBuilder strSQL=new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQL.AppendLine(" SELECT Code ,LongName,SettlementMode ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE TypeMarket = 'EQ' ");
                strSQL.AppendLine(" AND TypeAsset = 'EQ' ");
                strSQL.AppendLine(" order by LongName");
                dtStockData = I_dbConn.GetDataTable(strSQL.ToString());
                return dtStockData;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
    }
}
