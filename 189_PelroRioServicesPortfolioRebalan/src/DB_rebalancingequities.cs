/*
 * Wraps the database reads behind portfolio rebalancing: equity, bond and fund rebalancing lists,
 * per-instrument detail and allocation rows, buy and sell quantity checks, currency decimal
 * places, trade and document history, chart data and corporate action pages. Each method gets an
 * accessor for the common database from the factory and builds input parameters from its
 * arguments. It then selects from a table-valued function, calls a stored procedure by name, or
 * reads one string from a scalar function. Every argument except the corporate-action page number
 * is sent as a string, so any numeric or date reading of the inputs happens in the database. The
 * only state carried between calls is the three instance fields. Most methods clear them in a
 * finally block, and DB_GetcorporateActionDetails reuses an accessor still held in oconn instead
 * of creating one.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
namespace PelroRio.Services.PortfolioRebalancing_equities
{
    /// <summary>
    /// Data access for rebalancing screens; every method opens its own accessor on the
    /// common database and returns raw rows or a scalar string. The shared fields make one
    /// instance unsuited to concurrent calls, since each call overwrites and then nulls them.
    /// </summary>
    internal class DB_rebalancingequities
    {
        /// <summary>
        /// Query builder used only by the fund list, fund detail, fund allocation and decimal-place
        /// methods. Several other methods declare a local of the same name, so their finally blocks
        /// clear that local and leave this field untouched.
        /// </summary>
        private StringBuilder strSQL = null;
        /// <summary>
        /// Accessor for the common database. Each method assigns it a fresh accessor, except
        /// DB_GetcorporateActionDetails, which creates one only when this field is null.
        /// </summary>
        private IFINIQDBAccess oconn = null;
        /// <summary>
        /// Parameter list filled with Add by the same methods that use strSQL. The methods that
        /// bind through fixed-size arrays never fill it and only reset it to null.
        /// </summary>
        private List<IDbDataParameter> oparam = null; 

        /// <summary>
        /// Returns all columns and rows from the table-valued function
        /// dbo.GetPortfolioRebalancing_equities for one direction, customer, amount and portfolio.
        /// The amount is passed as text, so it must be in a form the function can read.
        /// </summary>
        internal DataTable DB_GetPortfolioRebalancing_equities(String BuySell, String CustID, String rebalanceamount, String portfolio)
        {
            try
            {
                DataTable resultSet = new DataTable();
                // The array length must equal the number of placeholders in the SELECT below;
                // adding a function argument means growing this array and editing the SQL text
                // together.
                IDbDataParameter[] param = new IDbDataParameter[4];
                string strSql = "";
                // A new accessor is taken on every call and its reference is dropped in finally.
                // Nothing in this method closes or disposes it, so connection handling is left to
                // the accessor itself.
                oconn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                param[0] = oconn.GetINParameter("@BuySell", BuySell, DbType.String);
                param[1] = oconn.GetINParameter("@CustID", CustID, DbType.String);
                param[2] = oconn.GetINParameter("@rebalanceamount", rebalanceamount, DbType.String);
                param[3] = oconn.GetINParameter("@portfolio", portfolio, DbType.String);

                // strSql starts empty, so the query text is exactly this one SELECT over the
                // function with four named placeholders.
                strSql += " SELECT * from dbo.GetPortfolioRebalancing_equities(@BuySell,@CustID,@rebalanceamount,@portfolio) ";

                resultSet = oconn.GetDataTable(strSql.ToString(), param);
                return resultSet;
            }
            catch (Exception ex)
            {
                // Rethrows to the caller; no logging or translation of the error happens in this
                // class.
                throw ex;
            }
            finally
            {
                oparam = null;
                strSQL = null;
                oconn = null;
            }
        }

        /// <summary>
        /// Same inputs and parameter order as the equities list, but reads
        /// dbo.GetPortfolioRebalancing_bonds, so a caller switches asset class only by choosing the
        /// method.
        /// </summary>
        internal DataTable DB_GetPortfolioRebalancing_bonds(String BuySell, String CustID, String rebalanceamount, String portfolio)
        {
            try
            {
                DataTable resultSet = new DataTable();
                IDbDataParameter[] param = new IDbDataParameter[4];
                string strSql = "";
                oconn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                param[0] = oconn.GetINParameter("@BuySell", BuySell, DbType.String);
                param[1] = oconn.GetINParameter("@CustID", CustID, DbType.String);
                param[2] = oconn.GetINParameter("@rebalanceamount", rebalanceamount, DbType.String);
                param[3] = oconn.GetINParameter("@portfolio", portfolio, DbType.String);

                strSql += " SELECT * from dbo.GetPortfolioRebalancing_bonds(@BuySell,@CustID,@rebalanceamount,@portfolio) ";

                resultSet = oconn.GetDataTable(strSql.ToString(), param);
                return resultSet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oparam = null;
                strSQL = null;
                oconn = null;
            }
        }
        

        /// <summary>
        /// Detail rows for one share within the rebalancing set. It takes the equities-list inputs
        /// plus the share code and reads them from dbo.GetPortfolioRebalancing_equities_Share.
        /// </summary>
        internal DataTable DB_Get_ShareDetails(String sharecode, String BuySell, String CustID, String rebalanceamount, String portfolio)
        {
            try
            {
                string strSql = "";
                DataTable resultSet = new DataTable();
                IDbDataParameter[] param = new IDbDataParameter[5];

                oconn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                param[0] = oconn.GetINParameter("@BuySell", BuySell, DbType.String);
                param[1] = oconn.GetINParameter("@CustID", CustID, DbType.String);
                // @sharecode sits third in the array, matching its third position in the function
                // call below.
                param[2] = oconn.GetINParameter("@sharecode", sharecode, DbType.String);
                param[3] = oconn.GetINParameter("@rebalanceamount", rebalanceamount, DbType.String);
                param[4] = oconn.GetINParameter("@portfolio", portfolio, DbType.String);

                strSql += " SELECT * from dbo.GetPortfolioRebalancing_equities_Share(@BuySell,@CustID,@sharecode,@rebalanceamount,@portfolio) ";

                resultSet = oconn.GetDataTable(strSql.ToString(), param);
                return resultSet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                oconn = null;
                oparam = null;
            }
        }

        /// <summary>
        /// Allocation rows for one share from
        /// dbo.GetPortfolioRebalancing_equities_Share_Allocation. The inputs and bindings are the
        /// same as in DB_Get_ShareDetails; only the function name differs.
        /// </summary>
        internal DataTable DB_Get_ShareDetailsAllocation(String sharecode, String BuySell, String CustID, String rebalanceamount, String portfolio)
        {
            try
            {
                string strSql = "";
                DataTable resultSet = new DataTable();
                IDbDataParameter[] param = new IDbDataParameter[5];

                oconn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                param[0] = oconn.GetINParameter("@BuySell", BuySell, DbType.String);
                param[1] = oconn.GetINParameter("@CustID", CustID, DbType.String);
                param[2] = oconn.GetINParameter("@sharecode", sharecode, DbType.String);
                param[3] = oconn.GetINParameter("@rebalanceamount", rebalanceamount, DbType.String);
                param[4] = oconn.GetINParameter("@portfolio", portfolio, DbType.String);


                strSql += " SELECT * from dbo.GetPortfolioRebalancing_equities_Share_Allocation(@BuySell,@CustID,@sharecode,@rebalanceamount,@portfolio) ";

                resultSet = oconn.GetDataTable(strSql.ToString(), param);
                return resultSet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oparam = null;
                strSQL = null;
                oconn = null;
            }
        }

        /// <summary>
        /// Buy-side quantity check: binds quantity, direction, unit price, customer, currency and
        /// portfolio in the order dbo.ucp_BuyQuantity_Validation_EQC takes them. It returns that
        /// function's single value as a string, and what the string means is decided by the
        /// function.
        /// </summary>
        internal string DB_FunctionalValidation1(String QtyToSell, String CustID, String BSDirection, string Portfolio, string Stock_Code, string UnitPrice, string Ccy)
        {
            StringBuilder strSb = new StringBuilder();
            try
            {
                IDbDataParameter[] param = new IDbDataParameter[6];

                oconn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                param[0] = oconn.GetINParameter("@QtyToSell", QtyToSell, DbType.String);
                param[1] = oconn.GetINParameter("@BSDirection", BSDirection, DbType.String);
                param[2] = oconn.GetINParameter("@UnitPrice", UnitPrice, DbType.String);
                param[3] = oconn.GetINParameter("@CustID", CustID, DbType.String);
                param[4] = oconn.GetINParameter("@Ccy", Ccy, DbType.String);
                param[5] = oconn.GetINParameter("@Portfolio", Portfolio, DbType.String);

                // With ARITHABORT ON, an arithmetic overflow or divide-by-zero inside the function
                // ends the query with an error instead of producing a NULL result.
                strSb.AppendLine("SET ArithAbort ON");
                strSb.AppendLine("SELECT dbo.ucp_BuyQuantity_Validation_EQC(@QtyToSell,@BSDirection,@UnitPrice,@CustID,@Ccy,@Portfolio)");
                // Sets the option OFF before the batch ends. In an ad hoc batch, a SET otherwise
                // stays in effect for the rest of the connection's session.
                strSb.AppendLine("SET ArithAbort OFF");

                // The two SET statements return no rows, so the scalar read comes from the SELECT
                // between them.
                return oconn.ExecuteStringScalar(strSb.ToString(), param, "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSb = null;
                oconn = null;
            }
        }

        /// <summary>
        /// Sell-side check: passes quantity, direction, client, portfolio and stock code to
        /// dbo.Sell_Order_validation_EQC and returns its scalar as a string. Unlike the buy check,
        /// it sends the stock code and no price or currency.
        /// </summary>
        internal string DB_FunctionalValidation2(String QtyToSell, String BSDirection, String ClientID, string Portfolio, string Stock_Code)
        {
            StringBuilder strSb = new StringBuilder();
            try
            {
                IDbDataParameter[] param = new IDbDataParameter[5];

                oconn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                param[0] = oconn.GetINParameter("@QtyToSell", QtyToSell, DbType.String);
                param[1] = oconn.GetINParameter("@BSDirection", BSDirection, DbType.String);
                param[2] = oconn.GetINParameter("@ClientID", ClientID, DbType.String);
                param[3] = oconn.GetINParameter("@Portfolio", Portfolio, DbType.String);
                param[4] = oconn.GetINParameter("@Stock_Code", Stock_Code, DbType.String);

                // Same ARITHABORT bracketing as the buy check.
                strSb.AppendLine("SET ArithAbort ON");
                strSb.AppendLine("SELECT dbo.Sell_Order_validation_EQC(@QtyToSell,@BSDirection,@ClientID,@Portfolio,@Stock_Code)");
                strSb.AppendLine("SET ArithAbort OFF");

                return oconn.ExecuteStringScalar(strSb.ToString(), param, "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSb = null;
                oconn = null;
            }
        }

        /// <summary>
        /// Fund rebalancing list from dbo.GetPortfolioRebalancing_funds. It builds the query with
        /// the shared oparam list and strSQL builder instead of locals, and ToArray creates the
        /// array form the accessor takes.
        /// </summary>
        internal DataTable DB_GetPortfolioRebalancing_Funds(String BuySell, String CustID, String rebalanceamount, String portfolio)
        {
            try
            {
                DataTable resultSet = new DataTable();
                oparam = new List<IDbDataParameter>();
                strSQL = new StringBuilder();
                oconn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oparam.Add(oconn.GetINParameter("@BuySell", BuySell, DbType.String));
                oparam.Add(oconn.GetINParameter("@CustID", CustID, DbType.String));
                oparam.Add(oconn.GetINParameter("@rebalanceamount", rebalanceamount, DbType.String));
                oparam.Add(oconn.GetINParameter("@portfolio", portfolio, DbType.String));


                // The line break added by AppendLine is only trailing whitespace to the server.
                strSQL.AppendLine(" SELECT * from dbo.GetPortfolioRebalancing_funds(@BuySell,@CustID,@rebalanceamount,@portfolio) ");


                resultSet = oconn.GetDataTable(strSQL.ToString(), oparam.ToArray());

                return resultSet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oparam = null;
                strSQL = null;
                oconn = null;
            }
        }

        /// <summary>
        /// Per-fund detail rows keyed by sharecode, as for equities, from
        /// dbo.GetPortfolioRebalancing_equities_Funds. The accessor is fetched before the list and
        /// builder are created, the reverse of DB_GetPortfolioRebalancing_Funds. The order does not
        /// matter, because nothing runs until GetDataTable.
        /// </summary>
        internal DataTable DB_Get_FundDetails(String sharecode, String BuySell, String CustID, String rebalanceamount, String portfolio)
        {
            try
            {
                DataTable resultSet = new DataTable();

                oconn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oparam = new List<IDbDataParameter>();
                strSQL = new StringBuilder();

                oparam.Add(oconn.GetINParameter("@BuySell", BuySell, DbType.String));
                oparam.Add(oconn.GetINParameter("@CustID", CustID, DbType.String));
                oparam.Add(oconn.GetINParameter("@sharecode", sharecode, DbType.String));
                oparam.Add(oconn.GetINParameter("@rebalanceamount", rebalanceamount, DbType.String));
                oparam.Add(oconn.GetINParameter("@portfolio", portfolio, DbType.String));

                strSQL.AppendLine(" SELECT * from dbo.GetPortfolioRebalancing_equities_Funds(@BuySell, @CustID, @sharecode, @rebalanceamount,@portfolio) ");

                resultSet = oconn.GetDataTable(strSQL.ToString(), oparam.ToArray());

                return resultSet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oparam = null;
                strSQL = null;
                oconn = null;
            }
        }

        /// <summary>
        /// Fund allocation rows from dbo.GetPortfolioRebalancing_equities_Funds_Allocation, with
        /// inputs identical to DB_Get_FundDetails.
        /// </summary>
        internal DataTable DB_Get_FundDetailsAllocation(String sharecode, String BuySell, String CustID, String rebalanceamount, String portfolio)
        {
            try
            {
                DataTable resultSet = new DataTable();

                oconn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oparam = new List<IDbDataParameter>();
                strSQL = new StringBuilder();

                oparam.Add(oconn.GetINParameter("@BuySell", BuySell, DbType.String));
                oparam.Add(oconn.GetINParameter("@CustID", CustID, DbType.String));
                oparam.Add(oconn.GetINParameter("@sharecode", sharecode, DbType.String));
                oparam.Add(oconn.GetINParameter("@rebalanceamount", rebalanceamount, DbType.String));
                oparam.Add(oconn.GetINParameter("@portfolio", portfolio, DbType.String));

                strSQL.AppendLine(" SELECT * from dbo.GetPortfolioRebalancing_equities_Funds_Allocation(@BuySell, @CustID, @sharecode, @rebalanceamount,@portfolio) ");


                resultSet = oconn.GetDataTable(strSQL.ToString(), oparam.ToArray());

                return resultSet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oparam = null;
                strSQL = null;
                oconn = null;
            }
        }

        /// <summary>
        /// Reads DecimalAmount and DecimalRate for one asset code from AssetDef in the definition
        /// database, not the common one. An unknown code yields a table with no rows, and a code
        /// stored twice yields two rows.
        /// </summary>
        internal DataTable DB_GetDecimalPlaces(string Currency)
        {
            try
            {
                strSQL = new StringBuilder();
                oconn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>();

                // Only the database name is concatenated into the text, and it comes from
                // PELRORIO_DBN's instance, not from the caller. The double dot selects that
                // database's default schema. For a definition database named Defs, the text reads
                // SELECT DecimalAmount, DecimalRate FROM Defs..AssetDef WHERE CODE = @Currency.
                strSQL.AppendLine(" SELECT DecimalAmount, DecimalRate FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef WHERE CODE = @Currency ");

                // The parameter is added after the text is built; the order is irrelevant, because
                // nothing is sent until GetDataTable.
                oparam.Add(oconn.GetINParameter("@Currency", Currency, DbType.String));

                return oconn.GetDataTable(strSQL.ToString(), oparam.ToArray());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                oconn = null;
                oparam = null;
            }
        }

        /// <summary>
        /// Bond counterpart of DB_FunctionalValidation1: it calls
        /// dbo.ucp_BuyQuantity_Validation_EQC_Bonds with the same six parameters. It has no finally
        /// block, so its accessor stays in oconn after it returns.
        /// </summary>
        internal string DB_FunctionalValidation1_bonds(String QtyToSell, String CustID, String BSDirection, string Portfolio, string Stock_Code, string UnitPrice, string Ccy)
        {
            StringBuilder strSb = new StringBuilder();
            try
            {
                IDbDataParameter[] param = new IDbDataParameter[6];

                oconn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                param[0] = oconn.GetINParameter("@QtyToSell", QtyToSell, DbType.String);
                param[1] = oconn.GetINParameter("@BSDirection", BSDirection, DbType.String);
                param[2] = oconn.GetINParameter("@UnitPrice", UnitPrice, DbType.String);
                param[3] = oconn.GetINParameter("@CustID", CustID, DbType.String);
                param[4] = oconn.GetINParameter("@Ccy", Ccy, DbType.String);
                param[5] = oconn.GetINParameter("@Portfolio", Portfolio, DbType.String);

                strSb.AppendLine("SET ArithAbort ON");
                strSb.AppendLine("SELECT dbo.ucp_BuyQuantity_Validation_EQC_Bonds(@QtyToSell,@BSDirection,@UnitPrice,@CustID,@Ccy,@Portfolio)");
                strSb.AppendLine("SET ArithAbort OFF");

                return oconn.ExecuteStringScalar(strSb.ToString(), param, "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
           
        }

        /// <summary>
        /// Bond counterpart of DB_FunctionalValidation2 through
        /// dbo.Sell_Order_validation_EQC_bonds. Like the bond buy check, it leaves its accessor in
        /// oconn.
        /// </summary>
        internal string DB_FunctionalValidation2_bonds(String QtyToSell, String BSDirection, String ClientID, string Portfolio, string Stock_Code)
        {
            StringBuilder strSb = new StringBuilder();
            try
            {
                IDbDataParameter[] param = new IDbDataParameter[5];

                oconn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                param[0] = oconn.GetINParameter("@QtyToSell", QtyToSell, DbType.String);
                param[1] = oconn.GetINParameter("@BSDirection", BSDirection, DbType.String);
                param[2] = oconn.GetINParameter("@ClientID", ClientID, DbType.String);
                param[3] = oconn.GetINParameter("@Portfolio", Portfolio, DbType.String);
                param[4] = oconn.GetINParameter("@Stock_Code", Stock_Code, DbType.String);

                strSb.AppendLine("SET ArithAbort ON");
                strSb.AppendLine("SELECT dbo.Sell_Order_validation_EQC_bonds(@QtyToSell,@BSDirection,@ClientID,@Portfolio,@Stock_Code)");
                strSb.AppendLine("SET ArithAbort OFF");

                return oconn.ExecuteStringScalar(strSb.ToString(), param, "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }


        /// <summary>
        /// Runs stored procedure USP_FXCashTradeSummaryData for one customer and returns the rows
        /// it produces.
        /// </summary>
        internal DataTable DB_FXCashTradeSummaryData(String CustomerID)
        {
            DataTable resultSet = new DataTable();
            // This local shadows the strSQL field, so the finally below clears the local and the
            // field keeps whatever value it had.
            StringBuilder strSQL = new StringBuilder();
            try
            {
                oconn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = oconn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                resultSet = oconn.GetDataTableFromStProc("USP_FXCashTradeSummaryData", param);

                return resultSet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null; oconn = null;
            }
        }

        /// <summary>
        /// Same pattern for procedure USP_FXStructuresTradeSummaryData; the procedure name ends in
        /// Data while the method name does not.
        /// </summary>
        internal DataTable DB_FXStructuresTradeSummary(String CustomerID)
        {
            DataTable resultSet = new DataTable();
            StringBuilder strSQL = new StringBuilder();
            try
            {
                oconn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = oconn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                resultSet = oconn.GetDataTableFromStProc("USP_FXStructuresTradeSummaryData", param);

                return resultSet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null; oconn = null;
            }
        }

        /// <summary>
        /// Same pattern for procedure USP_OTCTradeSummaryData.
        /// </summary>
        internal DataTable DB_OTCTradeSummaryData(String CustomerID)
        {
            DataTable resultSet = new DataTable();
            StringBuilder strSQL = new StringBuilder();
            try
            {
                oconn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = oconn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                resultSet = oconn.GetDataTableFromStProc("USP_OTCTradeSummaryData", param);

                return resultSet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null; oconn = null;
            }
        }

        /// <summary>
        /// Reads one string from scalar function dbo.Get_InstructionID for a customer, portfolio
        /// and currency. Unlike the validation calls, it sets no ARITHABORT option, and it leaves
        /// its accessor in oconn.
        /// </summary>
        internal string DB_Get_InstructionID(string CustomerID, string portfolio, string currency)
        {
            StringBuilder strSb = new StringBuilder();
            try
            {
                oconn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[3];
                param[0] = oconn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                param[1] = oconn.GetINParameter("@portfolio", portfolio, DbType.String);
                param[2] = oconn.GetINParameter("@currency", currency, DbType.String);

                strSb.AppendLine("SELECT dbo.Get_InstructionID(@CustomerID,@portfolio,@currency)");
               
                return oconn.ExecuteStringScalar(strSb.ToString(), param, "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }

        /// <summary>
        /// Rows from procedure Get_FixingValueDate_chartdata for one stock code. FromDate, ToDate
        /// and TimePeriod are passed through unchanged as strings, so their format must be one the
        /// procedure parses.
        /// </summary>
        internal DataTable DB_Get_FixingValueDate_chartdata(String StockCode, String FromDate, String ToDate, String TimePeriod)
        {
            DataTable resultSet = new DataTable();
            StringBuilder strSQL = new StringBuilder();
            try
            {
                oconn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[4];

                param[0] = oconn.GetINParameter("@StockCode", StockCode, DbType.String);
                param[1] = oconn.GetINParameter("@FromDate", FromDate, DbType.String);
                param[2] = oconn.GetINParameter("@ToDate", ToDate, DbType.String);
                param[3] = oconn.GetINParameter("@TimePeriod", TimePeriod, DbType.String);

                resultSet = oconn.GetDataTableFromStProc("Get_FixingValueDate_chartdata", param);

                return resultSet;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null; oconn = null;
            }
        }

        /// <summary>
        /// One page of corporate action rows between two dates from procedure
        /// USP_GetCorpActionByAsset. pageNo is the only non-string argument in the class.
        /// </summary>
        internal DataTable DB_GetcorporateActionDetails(int pageNo, string FromDate,string ToDate)
        {
            StringBuilder strSQL;

            try
            {
                strSQL = new StringBuilder();
                IDbDataParameter[] param = new IDbDataParameter[3];
                DataTable resultSet = new DataTable();

                // An accessor is created only when oconn is null. If an earlier call on this
                // instance left one there, as the bond checks, DB_Get_InstructionID and
                // DB_Get_AccountType do, that accessor is reused.
                if (oconn == null)
                    oconn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // SqlParameter is built directly instead of through GetINParameter, so its type is
                // inferred from the value: Int for pageNo and NVarChar for the date strings. A
                // null string leaves Value null rather than DBNull.Value, which SqlClient treats
                // as not supplied.
                param[0] = new SqlParameter("@pageNo", pageNo);
                param[1] = new SqlParameter("@FromDate", FromDate);
                param[2] = new SqlParameter("@ToDate", ToDate);

                resultSet = oconn.GetDataTableFromStProc("USP_GetCorpActionByAsset", param);

                return resultSet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oconn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Same shape as DB_Get_InstructionID but reads dbo.Get_AccountType; it also leaves its
        /// accessor in oconn.
        /// </summary>
        internal string DB_Get_AccountType(string CustomerID, string portfolio, string currency)
        {
            StringBuilder strSb = new StringBuilder();
            try
            {
                oconn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[3];
                param[0] = oconn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                param[1] = oconn.GetINParameter("@portfolio", portfolio, DbType.String);
                param[2] = oconn.GetINParameter("@currency", currency, DbType.String);

                strSb.AppendLine("SELECT dbo.Get_AccountType(@CustomerID,@portfolio,@currency)");

                return oconn.ExecuteStringScalar(strSb.ToString(), param, "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }


        internal DataTable DB_GetDocumentHistoryData(String Note_MasterID)
        {
            DataTable resultSet = new DataTable();
            StringBuilder strSQL = new StringBuilder();
            try
            {
                oconn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = oconn.GetINParameter("@NoteMasterID", Note_MasterID, DbType.String);
                resultSet = oconn.GetDataTableFromStProc("Document_history_by_product", param);

                return resultSet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null; oconn = null;
            }
        }

        /// <summary>
        /// Customer document history from procedure Document_history_by_product_PDF. DateFilter,
        /// the date range and Offset are all sent as strings.
        /// </summary>
        internal DataTable DB_Document_history_by_product_PDF(String CustomerID, String DateFilter, String FromDate, String ToDate, String Offset)
        {
            DataTable resultSet = new DataTable();
            StringBuilder strSQL = new StringBuilder();
            try
            {
                oconn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[5];
                param[0] = oconn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                param[1] = oconn.GetINParameter("@DateFilter", DateFilter, DbType.String);
                param[2] = oconn.GetINParameter("@FromDate", FromDate, DbType.String);
                param[3] = oconn.GetINParameter("@ToDate", ToDate, DbType.String);
                param[4] = oconn.GetINParameter("@Offset", Offset, DbType.String);

                resultSet = oconn.GetDataTableFromStProc("Document_history_by_product_PDF", param);

                return resultSet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null; oconn = null;
            }
        }

        /// <summary>
        /// Payment history counterpart through procedure Payment_history_by_product_PDF, with the
        /// same five string parameters.
        /// </summary>
        internal DataTable DB_Payment_history_by_product_PDF(String CustomerID, String DateFilter, String FromDate, String ToDate, String Offset)
        {
            DataTable resultSet = new DataTable();
            StringBuilder strSQL = new StringBuilder();
            try
            {
                oconn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[5];
                param[0] = oconn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                param[1] = oconn.GetINParameter("@DateFilter", DateFilter, DbType.String);
                param[2] = oconn.GetINParameter("@FromDate", FromDate, DbType.String);
                param[3] = oconn.GetINParameter("@ToDate", ToDate, DbType.String);
                param[4] = oconn.GetINParameter("@Offset", Offset, DbType.String);
                resultSet = oconn.GetDataTableFromStProc("Payment_history_by_product_PDF", param);

                return resultSet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null; oconn = null;
            }
        }
    }
}
