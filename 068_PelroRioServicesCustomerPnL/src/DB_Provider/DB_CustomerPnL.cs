//***************************************************************************** 
//Description           : Wealth management System DB access file
//*******************************************************************************
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.CustomerPnL.DB_Provider
{
    /// <summary>
    /// For database related functions
    /// </summary>
    internal class DB_CustomerPnL
    {
        /// <summary>
        /// For database related functions
        /// </summary>
        IFINIQDBAccess I_dbConn;
        /// <summary>
        /// Shared query builder, used only by DB_getAvgStockPrice_Attatched_To_DT, whose finally
        /// sets it back to null. DB_GetCommonData declares a local of the same name that hides this
        /// field.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// To get the stock PnL report data based on the report mode.
        /// </summary>
        /// <returns></returns>
        public DataTable DB_Stock_PNLData_Rpt(string I_CustomerID, string RptMod)
        {
            // Sized for six parameters, but only slots 0 to 4 are ever filled. A RptMod outside
            // the four cases below also leaves slots 3 and 4 unset.
            IDbDataParameter[] sqlParams = new IDbDataParameter[6];
            try
            {
                // Every public method stores its accessor in the shared I_dbConn field. The
                // DB_Buysell_PNLData_Rpt call below replaces it, and that call's finally leaves it
                // null. All database work of this method therefore has to happen before that call,
                // as it does here.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable d_dtData = new DataTable("dummy");
                // The definition and common database names come from the PELRORIO_DBN singleton
                // and are passed to the procedure as values, together with the customer id.
                sqlParams[0] = I_dbConn.GetINParameter("@strDefinitionDbName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String);
                sqlParams[1] = I_dbConn.GetINParameter("@strCommonDbName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                sqlParams[2] = I_dbConn.GetINParameter("@strCustomerID", I_CustomerID.ToString(), DbType.String);
                // The report mode sets two procedure arguments. The PORTF prefix sends a facility
                // flag of "1" and CIF sends "0"; the FULL suffix sends report type FULL and OUT
                // sends OUTSTANDING. For example, PORTFOUT gives ("1", "OUTSTANDING") and CIFFULL
                // gives ("0", "FULL").
                switch (RptMod)
                {
                    case "PORTFFULL":
                        {
                            sqlParams[3] = I_dbConn.GetINParameter("@strModFacilityONOFF", "1", DbType.String);
                            sqlParams[4] = I_dbConn.GetINParameter("@report_type", "FULL", DbType.String);
                        }
                        break;
                    case "PORTFOUT":
                        {
                            sqlParams[3] = I_dbConn.GetINParameter("@strModFacilityONOFF", "1", DbType.String);
                            sqlParams[4] = I_dbConn.GetINParameter("@report_type", "OUTSTANDING", DbType.String);
                        }
                        break;
                    case "CIFOUT":
                        {
                            sqlParams[3] = I_dbConn.GetINParameter("@strModFacilityONOFF", "0", DbType.String);
                            sqlParams[4] = I_dbConn.GetINParameter("@report_type", "OUTSTANDING", DbType.String);
                        }
                        break;
                    case "CIFFULL":
                        {
                            sqlParams[3] = I_dbConn.GetINParameter("@strModFacilityONOFF", "0", DbType.String);
                            sqlParams[4] = I_dbConn.GetINParameter("@report_type", "FULL", DbType.String);
                        }
                        break;
                    default: 
                        break;
                }               
                DataTable dt_Final = new DataTable("FinalDt");
                // The procedure result is the per-row PnL data. Every later step keys on its Stock
                // column, so that column has to exist and hold strings for the Field<string> read
                // below.
                I_dbConn.FillDataTableFromStProc(ref d_dtData, "USP_StockPNL_Rpt", sqlParams);
                // Empty string columns. For each stock, the loop below fills them on every row
                // with that stock's customer-wide buy and sell totals.
                d_dtData.Columns.Add("Buy_QtyTotal", typeof(string));
                d_dtData.Columns.Add("Sell_QtyTotal", typeof(string));
                DataTable dt_TotalBuySell = new DataTable("TotalBuySell");
                // One entry per distinct stock code in the PnL rows; these codes drive both the
                // totals lookup and the loop.
                string[] sDis_Total_StockArr = d_dtData.AsEnumerable().Select(row => row.Field<string>("Stock")).Distinct().ToArray();
                // Totals come from the non-facility buy and sell procedures for the same customer
                // and this list of codes. This overload never returns null, but it may return a
                // table with no columns when no code had any total.
                dt_TotalBuySell = DB_Buysell_PNLData_Rpt(I_CustomerID, sDis_Total_StockArr, false);
                DataTable dt_Stock_TotalBS;
                DataTable dt_Stock_PNL = new DataTable("StockFromMainDT");
                // For each distinct stock, the loop takes its PnL rows and its totals row, then
                // copies the first totals row's Buy_Qty and Sell_Qty onto each PnL row as text.
                // Example: stock A with three PnL rows and totals (100, 40) ends as three rows
                // with Buy_QtyTotal "100" and Sell_QtyTotal "40".
                for (int StCount = 0; StCount <= sDis_Total_StockArr.Count() - 1; StCount++)
                {
                    try
                    {
                        dt_Stock_TotalBS = new DataTable("StockFromTotalBS");
                        // Reset first, so that if the PnL select fails the catch merges an empty
                        // table instead of the previous stock's rows.
                        dt_Stock_PNL = new DataTable("StockFromMainDT");
                        dt_Stock_PNL = d_dtData.Select(" [Stock] ='" + sDis_Total_StockArr[StCount] + "'").CopyToDataTable();
                        // Throws when the totals table has no row for this stock, because
                        // CopyToDataTable rejects an empty match. It also throws when the totals
                        // table has no Stock column at all. Either way the catch gives the PnL
                        // rows already selected above zero totals.
                        dt_Stock_TotalBS = dt_TotalBuySell.Select(" [Stock] ='" + sDis_Total_StockArr[StCount] + "'").CopyToDataTable();
                        for (int row = 0; row <= dt_Stock_PNL.Rows.Count - 1; row++)
                        {
                            // A null Sell_Qty in the totals row becomes an empty string here,
                            // since DBNull converts to an empty string, not to "0".
                            dt_Stock_PNL.Rows[row]["Buy_QtyTotal"] = dt_Stock_TotalBS.Rows[0]["Buy_Qty"].ToString();
                            dt_Stock_PNL.Rows[row]["Sell_QtyTotal"] = dt_Stock_TotalBS.Rows[0]["Sell_Qty"].ToString();
                        }
                        // dt_Final starts with no columns, so the first Merge brings in the PnL
                        // schema, including the two total columns added above.
                        dt_Final.Merge(dt_Stock_PNL);
                    }
                    catch (Exception)
                    {
                        // Reached when the stock has no usable totals. Its already selected rows
                        // get 0 in both total columns, stored as "0" in these string columns, and
                        // are still kept in the result.
                        for (int row = 0; row <= dt_Stock_PNL.Rows.Count - 1; row++)
                        {
                            dt_Stock_PNL.Rows[row]["Buy_QtyTotal"] = 0;
                            dt_Stock_PNL.Rows[row]["Sell_QtyTotal"] = 0;
                        }
                        dt_Final.Merge(dt_Stock_PNL);
                    }
                }
                // When the procedure returns no rows the loop never runs, and the copy returned is
                // a table with no columns rather than the procedure's schema.
                d_dtData = dt_Final.Copy();
                return d_dtData;
            }
            catch (Exception wEx)
            {
                // Only the inner message is carried, appended straight after the method name with
                // no separator. The original exception is not attached as an inner exception.
                throw new Exception("Exception in DB_Stock_PNLData_Rpt" + wEx.Message);
            }
            finally
            {
                // Leaves the shared accessor field null whether the method returned or threw.
                I_dbConn = null;
            }
        }
        /// <summary>
        /// To get the total buy and sell quantities of the given stocks.
        /// </summary>
        /// <param name="I_CustomerID"></param>
        /// <param name="I_StockCode"></param>
        /// <returns></returns>
        public DataTable DB_Buysell_PNLData_Rpt(string I_CustomerID, string[] I_StockCode, bool FacilityOnOff = false)
        {
            try
            {
                DataTable dtData = new DataTable("dt");
                DataTable dt_Stk = new DataTable("TotalDt");
                DataTable dt_BuyQty = new DataTable("BuyDT");
                DataTable dt_BuyStockDet = new DataTable("BuyStockDetails");
                DataTable dt_SellStockDet = new DataTable("SellStockDetails");
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Three slots are sized, but only the customer id in slot 0 is set, for both
                // procedure calls.
                IDbDataParameter[] sqlParams = new IDbDataParameter[3];
                sqlParams[0] = I_dbConn.GetINParameter("@CustomerID", I_CustomerID, DbType.String);
                // FacilityOnOff picks between the plain and the _Facility buy procedure. The same
                // flag picks the sell procedure below, so both totals always come from the same
                // family.
                if (FacilityOnOff == false)
                {
                    I_dbConn.FillDataTableFromStProc(ref dtData, "GET_Total_Buy_Qty", sqlParams);
                }
                else if (FacilityOnOff == true)
                {
                    I_dbConn.FillDataTableFromStProc(ref dtData, "GET_Total_Buy_Qty_Facility", sqlParams);
                }
                dt_BuyQty = new DataTable("BuyDT");
                // The buy rows are kept in a copy because dtData is reused for the sell call. The
                // fresh table on the next line keeps sell rows from being added to the buy rows.
                dt_BuyQty = dtData.Copy();
                dtData = new DataTable("I_dtData");
                sqlParams[0] = I_dbConn.GetINParameter("@CustomerID", I_CustomerID, DbType.String);
                if (FacilityOnOff == false)
                {
                    I_dbConn.FillDataTableFromStProc(ref dtData, "GET_Total_Sell_Qty", sqlParams);
                }
                else if (FacilityOnOff == true)
                {
                    I_dbConn.FillDataTableFromStProc(ref dtData, "GET_Total_Sell_Qty_Facility", sqlParams);
                }               
                // Example: buy totals {A: 100}, sell totals {A: 40, B: 25} and codes [A, B, C]
                // give rows A (100, 40) and B (0, 25). C has neither total and gets no row.
                for (int StockCodeRows = 0; StockCodeRows <= I_StockCode.Length - 1; StockCodeRows++)
                {

                    try
                    {
                        dt_BuyStockDet = new DataTable("BuyStockDetails");
                        dt_SellStockDet = new DataTable("SellStockDetails");
                        // The row count is checked first because CopyToDataTable throws on an
                        // empty match. The filter then runs a second time to copy the rows.
                        if (dt_BuyQty.Select(" [Stock] ='" + I_StockCode[StockCodeRows] + "'").GetLength(0) > 0)
                            dt_BuyStockDet = dt_BuyQty.Select(" [Stock] ='" + I_StockCode[StockCodeRows] + "'").CopyToDataTable();
                        if (dtData.Select(" [Stock] ='" + I_StockCode[StockCodeRows] + "'").GetLength(0) > 0)
                            dt_SellStockDet = dtData.Select(" [Stock] ='" + I_StockCode[StockCodeRows] + "'").CopyToDataTable();
                        // A stock only sold gets a buy row of 0, which takes its sell total below.
                        if (dt_BuyStockDet.Rows.Count == 0 && dt_SellStockDet.Rows.Count > 0)
                        {
                            // Clone gives the buy table's columns with no rows, so the zero row
                            // has the same schema as real buy rows and merges into the same
                            // columns.
                            dt_BuyStockDet = dt_BuyQty.Clone();
                            dt_BuyStockDet.Rows.Add(dt_BuyStockDet.NewRow());
                            dt_BuyStockDet.Rows[0]["Stock"] = I_StockCode[StockCodeRows];
                            dt_BuyStockDet.Rows[0]["Buy_Qty"] = 0;
                        }
                        // Merging an empty table with no columns, as happens for a code with no
                        // buy and no sell rows, adds nothing.
                        dt_Stk.Merge(dt_BuyStockDet);
                        // Sell_Qty is added once, by name only, so it is a string column, the
                        // default type for such a column.
                        if (!dt_Stk.Columns.Contains("Sell_Qty"))
                        {
                            dt_Stk.Columns.Add("Sell_Qty");
                        }
                        // With no sell total, the row keeps a null Sell_Qty; with neither total the stock has
                        // no row, and no sell total goes to another stock's.
                        if (dt_SellStockDet != null && dt_SellStockDet.Rows.Count > 0 && dt_BuyStockDet.Rows.Count > 0)
                        {
                            // The sell total goes onto the last row of dt_Stk, which is the row
                            // merged just above. If there are several buy rows for one stock, only
                            // the last of them receives it.
                            dt_Stk.Rows[dt_Stk.Rows.Count - 1]["Sell_Qty"] = dt_SellStockDet.Rows[0]["Sell_Qty"];
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catch path for a code whose buy rows were found but whose sell rows were
                        // not. A one-row sell table with Sell_Qty 0 is built, the buy rows are
                        // merged, and the last row gets 0 as its sell total.
                        if (dt_BuyStockDet.Rows.Count > 0 && dt_SellStockDet.Rows.Count == 0)
                        {
                            if (!dt_Stk.Columns.Contains("Sell_Qty"))
                            {
                                dt_Stk.Columns.Add("Sell_Qty");
                            }
                            // The row is added before the columns exist. Adding the columns
                            // afterwards gives that row null values, which the next two lines
                            // overwrite.
                            dt_SellStockDet.Rows.Add();
                            dt_SellStockDet.Columns.Add("Sell_Qty");
                            dt_SellStockDet.Columns.Add("Stock");
                            dt_SellStockDet.Rows[0]["Sell_Qty"] = 0;
                            dt_SellStockDet.Rows[0]["Stock"] = I_StockCode[StockCodeRows];
                            dt_Stk.Merge(dt_BuyStockDet);
                            dt_Stk.Rows[dt_Stk.Rows.Count - 1]["Sell_Qty"] = dt_SellStockDet.Rows[0]["Sell_Qty"];
                            dt_BuyStockDet = new DataTable("BuyStockDetails");
                            dt_SellStockDet = new DataTable("SellStockDetails");
                        }
                        else if (dt_BuyStockDet.Rows.Count == 0)
                        {
                            try
                            {
                                dt_SellStockDet = dtData.Select(" [Stock] ='" + I_StockCode[StockCodeRows] + "'").CopyToDataTable();
                                if (!dt_Stk.Columns.Contains("Sell_Qty"))
                                {
                                    dt_Stk.Columns.Add("Sell_Qty");
                                }
                                dt_BuyStockDet.Rows[0]["Buy_Qty"] = 0;
                                dt_Stk.Merge(dt_BuyStockDet);
                                dt_Stk.Rows[dt_Stk.Rows.Count - 1]["Sell_Qty"] = dt_SellStockDet.Rows[0]["Sell_Qty"];
                            }
                            catch (Exception DExcep)
                            {
                                // The code is skipped: both work tables are reset so the next code
                                // starts clean, and no row is added for this one.
                                dt_BuyStockDet = new DataTable("BuyStockDetails");
                                dt_SellStockDet = new DataTable("SellStockDetails");
                                continue;
                            }
                        }
                    }
                }
                // Returned even with no rows, unlike the DataTable overloads, which return null
                // then. With no rows the table may lack a Stock column, and a Select on [Stock],
                // as in the callers' totals lookup, then throws.
                return dt_Stk;
            }
            catch (Exception Excep)
            {
                throw new Exception("Exception in DB_Stock_BuySell" + Excep.Message);
            }
            finally
            {

                I_dbConn = null;
            }
        }
        public DataTable DB_Buysell_PNLData_Rpt(ref DataTable I_dtData, string I_CustomerID, 
            DataTable I_StockCode, bool FacilityOnOff = false)
        {
            try
            {
                DataTable dt_Stk = new DataTable("TotalDt");
                DataTable dt_BuyQty = new DataTable("BuyDT");
                DataTable dt_BuyStockDet = new DataTable("BuyStockDetails");
                DataTable dt_SellStockDet = new DataTable("SellStockDetails");
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] sqlParams = new IDbDataParameter[3];
                sqlParams[0] = I_dbConn.GetINParameter("@CustomerID", I_CustomerID, DbType.String);
                if (FacilityOnOff == false)
                {
                    I_dbConn.FillDataTableFromStProc(ref I_dtData, "GET_Total_Buy_Qty", sqlParams);
                }
                else if (FacilityOnOff == true)
                {
                    I_dbConn.FillDataTableFromStProc(ref I_dtData, "GET_Total_Buy_Qty_Facility", sqlParams);
                }
                dt_BuyQty = new DataTable("BuyDT");
                // I_dtData first receives the buy totals, which are copied aside here. The
                // caller's variable is then pointed at a new table filled with sell totals, so
                // after the call the caller's reference holds the sell rows, not the buy rows.
                dt_BuyQty = I_dtData.Copy();
                I_dtData = new DataTable("I_dtData");
                sqlParams[0] = I_dbConn.GetINParameter("@CustomerID", I_CustomerID, DbType.String);
                if (FacilityOnOff == false)
                {
                    I_dbConn.FillDataTableFromStProc(ref I_dtData, "GET_Total_Sell_Qty", sqlParams);
                }
                else if (FacilityOnOff == true)
                {
                    I_dbConn.FillDataTableFromStProc(ref I_dtData, "GET_Total_Sell_Qty_Facility", sqlParams);
                }
                // Each row of I_StockCode must have Stock and CEHDF_Facility_Code columns. Both
                // take part in the match, so totals are per stock and facility pair.
                for (int StockCodeRows = 0; StockCodeRows <= I_StockCode.Rows.Count- 1; StockCodeRows++)
                {

                    try
                    {
                        dt_BuyStockDet = new DataTable("BuyStockDetails");
                        dt_SellStockDet = new DataTable("SellStockDetails");
                        // When this match is empty, CopyToDataTable throws before anything is
                        // merged, and the catch sees an empty buy table.
                        dt_BuyStockDet = dt_BuyQty.Select(" [Stock] ='" + I_StockCode.Rows[StockCodeRows]["Stock"]?.ToString() +
                            "' AND [CEHDF_Facility_Code] = '" + I_StockCode.Rows[StockCodeRows]["CEHDF_Facility_Code"]?.ToString() + "'  ").CopyToDataTable();
                        // When only this match is empty, the buy rows are already assigned, so the
                        // catch takes its first branch and records a sell total of 0. Example: buy
                        // {(A, F1): 100} with no sell row gives A, F1 with Buy_Qty 100 and
                        // Sell_Qty 0.
                        dt_SellStockDet = I_dtData.Select(" [Stock] ='" + I_StockCode.Rows[StockCodeRows]["Stock"]?.ToString() +
                         "' AND [CEHDF_Facility_Code] = '" + I_StockCode.Rows[StockCodeRows]["CEHDF_Facility_Code"]?.ToString() + "'  ").CopyToDataTable();
                        dt_Stk.Merge(dt_BuyStockDet);
                        if (!dt_Stk.Columns.Contains("Sell_Qty"))
                        {
                            dt_Stk.Columns.Add("Sell_Qty");
                        }
                        // Sets the first sell row's total on the row merged just above.
                        dt_Stk.Rows[dt_Stk.Rows.Count - 1]["Sell_Qty"] = dt_SellStockDet.Rows[0]["Sell_Qty"];
                    }
                    catch (Exception ex)
                    {
                        if (dt_BuyStockDet.Rows.Count > 0 && dt_SellStockDet.Rows.Count == 0)
                        {
                            if (!dt_Stk.Columns.Contains("Sell_Qty"))
                            {
                                dt_Stk.Columns.Add("Sell_Qty");
                            }
                            dt_SellStockDet.Rows.Add();
                            dt_SellStockDet.Columns.Add("Sell_Qty");
                            dt_SellStockDet.Columns.Add("Stock");
                            dt_SellStockDet.Rows[0]["Sell_Qty"] = 0;
                            dt_SellStockDet.Rows[0]["Stock"] = I_StockCode.Rows[StockCodeRows]["Stock"];
                            
                            dt_Stk.Merge(dt_BuyStockDet);
                            dt_Stk.Rows[dt_Stk.Rows.Count - 1]["Sell_Qty"] = dt_SellStockDet.Rows[0]["Sell_Qty"];
                            dt_BuyStockDet = new DataTable("BuyStockDetails");
                            dt_SellStockDet = new DataTable("SellStockDetails");
                        }
                        else if (dt_BuyStockDet.Rows.Count == 0)
                        {
                            try
                            {
                                // This fallback matches sell rows on Stock alone, without the
                                // facility code.
                                dt_SellStockDet = I_dtData.Select(" [Stock] ='" + I_StockCode.Rows[StockCodeRows]["Stock"].ToString() + "'").CopyToDataTable();
                                if (!dt_Stk.Columns.Contains("Sell_Qty"))
                                {
                                    dt_Stk.Columns.Add("Sell_Qty");
                                }
                                dt_BuyStockDet.Rows[0]["Buy_Qty"] = 0;
                                dt_Stk.Merge(dt_BuyStockDet);
                                dt_Stk.Rows[dt_Stk.Rows.Count - 1]["Sell_Qty"] = dt_SellStockDet.Rows[0]["Sell_Qty"];
                            }
                            catch (Exception DExcep)
                            {
                                dt_BuyStockDet = new DataTable("BuyStockDetails");
                                dt_SellStockDet = new DataTable("SellStockDetails");
                                continue;
                            }
                        }
                    }
                }
                // An empty result is returned as null, so callers must check for null before
                // selecting from it.
                return dt_Stk.Rows.Count != 0 ? dt_Stk : null;
            }
            catch (Exception Excep)
            {
                throw new Exception("Exception in DB_Stock_BuySell" + Excep.Message);
            }
            finally
            {                
                I_dbConn = null;
            }
        }
        /// <summary>
        /// To get the stock PnL report data by facility based on the report mode.
        /// </summary>
        /// <returns></returns>
        public DataTable DB_Stock_PNLData_Rpt_BYFacility(string I_CustomerID, string RptMod)
        {
            try
            {
                DataTable I_dtData = new DataTable("I_dtData");
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] sqlParams = new IDbDataParameter[6];
                sqlParams[0] = I_dbConn.GetINParameter("@strDefinitionDbName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String);
                sqlParams[1] = I_dbConn.GetINParameter("@strCommonDbName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                sqlParams[2] = I_dbConn.GetINParameter("@strCustomerID", I_CustomerID.ToString(), DbType.String);
                // Same report-mode mapping as in DB_Stock_PNLData_Rpt, written as an if chain. An
                // unknown mode leaves slots 3 and 4 unset.
                if (RptMod == "PORTFFULL")
                {
                    sqlParams[3] = I_dbConn.GetINParameter("@strModFacilityONOFF", "1", DbType.String);
                    sqlParams[4] = I_dbConn.GetINParameter("@report_type", "FULL", DbType.String);
                }
                else if (RptMod == "PORTFOUT")
                {
                    sqlParams[3] = I_dbConn.GetINParameter("@strModFacilityONOFF", "1", DbType.String);
                    sqlParams[4] = I_dbConn.GetINParameter("@report_type", "OUTSTANDING", DbType.String);
                }
                else if (RptMod == "CIFOUT")
                {
                    sqlParams[3] = I_dbConn.GetINParameter("@strModFacilityONOFF", "0", DbType.String);
                    sqlParams[4] = I_dbConn.GetINParameter("@report_type", "OUTSTANDING", DbType.String);
                }
                else if (RptMod == "CIFFULL")
                {
                    sqlParams[3] = I_dbConn.GetINParameter("@strModFacilityONOFF", "0", DbType.String);
                    sqlParams[4] = I_dbConn.GetINParameter("@report_type", "FULL", DbType.String);
                }


                DataTable dt_Final = new DataTable("FinalDt");
                // Same flow as DB_Stock_PNLData_Rpt, but the rows of the by-facility procedure are
                // grouped by stock and facility code instead of by stock alone.
                I_dbConn.FillDataTableFromStProc(ref I_dtData, "USP_StockPNL_Rpt_Byfacility", sqlParams);
                I_dtData.Columns.Add("Buy_QtyTotal", typeof(string));
                I_dtData.Columns.Add("Sell_QtyTotal", typeof(string));
                System.Data.DataView view = new System.Data.DataView(I_dtData);
                DataTable dt_TotalBuySell = new DataTable("TotalBuySell");
                DataTable dt_Dis_Total_StockArr = new DataTable("SelectData");
                // ToTable with distinct set to true keeps one row per Stock and
                // CEHDF_Facility_Code pair. For example, rows (A, F1), (A, F1), (A, F2) become (A,
                // F1) and (A, F2).
                dt_Dis_Total_StockArr = view.ToTable(true, "Stock", "CEHDF_Facility_Code");
                // Resolves to the string, DataTable, bool overload, here with the facility
                // procedures. It returns null when no pair has totals; the Select on it below then
                // throws, and every pair falls to the catch with zero totals.
                dt_TotalBuySell = DB_Buysell_PNLData_Rpt(I_CustomerID, dt_Dis_Total_StockArr, true);
                DataTable dt_Stock_TotalBS;

                DataTable dt_Stock_PNL = new DataTable("StockFromMainDT");
                for (int StCount = 0; StCount <= dt_Dis_Total_StockArr.Rows.Count - 1; StCount++)
                {
                    try
                    {
                        dt_Stock_TotalBS = new DataTable("StockFromTotalBS");
                        // Reset first, so that if the PnL select fails the catch merges an empty
                        // table instead of the previous pair's rows.
                        dt_Stock_PNL = new DataTable("StockFromMainDT");
                        dt_Stock_PNL = I_dtData.Select(" [Stock] ='" + dt_Dis_Total_StockArr.Rows[StCount]["Stock"]?.ToString() + "'  " +
                             "AND [CEHDF_Facility_Code]= '" + dt_Dis_Total_StockArr.Rows[StCount]["CEHDF_Facility_Code"]?.ToString() + "' ").CopyToDataTable();
                        // Throws when the pair has no totals row. The PnL rows selected just above
                        // are then given zero totals by the catch.
                        dt_Stock_TotalBS = dt_TotalBuySell.Select(" [Stock] ='" + dt_Dis_Total_StockArr.Rows[StCount]["Stock"]?.ToString() + "'  " +
                            "AND [CEHDF_Facility_Code]= '" + dt_Dis_Total_StockArr.Rows[StCount]["CEHDF_Facility_Code"]?.ToString() + "' ").CopyToDataTable();
                        for (int row = 0; row <= dt_Stock_PNL.Rows.Count - 1; row++)
                        {
                            dt_Stock_PNL.Rows[row]["Buy_QtyTotal"] = dt_Stock_TotalBS.Rows[0]["Buy_Qty"].ToString();
                            dt_Stock_PNL.Rows[row]["Sell_QtyTotal"] = dt_Stock_TotalBS.Rows[0]["Sell_Qty"].ToString();
                        }
                        dt_Final.Merge(dt_Stock_PNL);
                    }
                    catch (Exception d)
                    {
                        // Zero totals are stored as "0" in the string columns, and the pair's rows
                        // are still kept.
                        for (int row = 0; row <= dt_Stock_PNL.Rows.Count - 1; row++)
                        {
                            dt_Stock_PNL.Rows[row]["Buy_QtyTotal"] = 0;
                            dt_Stock_PNL.Rows[row]["Sell_QtyTotal"] = 0;
                        }
                        dt_Final.Merge(dt_Stock_PNL);
                    }
                }
                // As in DB_Stock_PNLData_Rpt, no rows from the procedure gives a result with no
                // columns.
                I_dtData = dt_Final.Copy();
                return I_dtData;
            }
            catch (Exception wEx)
            {
                throw new Exception("Exception in DB_Stock_PNLData_Rpt" + wEx.Message);
            }
            finally
            {
                I_dbConn = null;
            }
        }
        /// <summary>
        /// To get the total buy and sell quantities of the given stocks per facility.
        /// </summary>
        /// <param name="I_CustomerID"></param>
        /// <param name="I_StockCode"></param>
        /// <returns></returns>
        public DataTable DB_Buysell_PNLData_Rpt(string I_CustomerID, DataTable I_StockCode, bool FacilityOnOff = false)
        {
            try
            {
                DataTable I_dtData = new DataTable("dtx");
                DataTable dt_Stk = new DataTable("TotalDt");
                DataTable dt_BuyQty = new DataTable("BuyDT");
                DataTable dt_BuyStockDet = new DataTable("BuyStockDetails");
                DataTable dt_SellStockDet = new DataTable("SellStockDetails");
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] sqlParams = new IDbDataParameter[3];
                sqlParams[0] = I_dbConn.GetINParameter("@CustomerID", I_CustomerID, DbType.String);
                // With FacilityOnOff false the non-facility procedures are called, but the
                // matching below still filters on CEHDF_Facility_Code, so their results need that
                // column.
                if (FacilityOnOff == false)
                {
                    I_dbConn.FillDataTableFromStProc(ref I_dtData, "GET_Total_Buy_Qty", sqlParams);
                }
                else if (FacilityOnOff == true)
                {
                    I_dbConn.FillDataTableFromStProc(ref I_dtData, "GET_Total_Buy_Qty_Facility", sqlParams);
                }
                dt_BuyQty = new DataTable("BuyDT");
                // Buy rows are copied aside because I_dtData is replaced by the sell result next.
                dt_BuyQty = I_dtData.Copy();
                I_dtData = new DataTable("I_dtData");
                sqlParams[0] = I_dbConn.GetINParameter("@CustomerID", I_CustomerID, DbType.String);
                if (FacilityOnOff == false)
                {
                    I_dbConn.FillDataTableFromStProc(ref I_dtData, "GET_Total_Sell_Qty", sqlParams);
                }
                else if (FacilityOnOff == true)
                {
                    I_dbConn.FillDataTableFromStProc(ref I_dtData, "GET_Total_Sell_Qty_Facility", sqlParams);
                }
                // Example: buy {(A, F1): 100}, sell {(A, F1): 30, (B, F2): 20} and pairs (A, F1),
                // (B, F2), (C, F3). A gets 100 and 30 in the try block, and B gets a zero buy row
                // with sell 20 through the catch. C has neither total and is skipped.
                for (int StockCodeRows = 0; StockCodeRows <= I_StockCode.Rows.Count - 1; StockCodeRows++)
                {

                    try
                    {
                        dt_BuyStockDet = new DataTable("BuyStockDetails");
                        dt_SellStockDet = new DataTable("SellStockDetails");
                        // An empty buy match throws here, leaving dt_BuyStockDet as the empty
                        // table from above, which sends the catch to its second branch.
                        dt_BuyStockDet = dt_BuyQty.Select(" [Stock] ='" + I_StockCode.Rows[StockCodeRows]["Stock"]?.ToString() +
                            "' AND [CEHDF_Facility_Code] = '" + I_StockCode.Rows[StockCodeRows]["CEHDF_Facility_Code"]?.ToString() + "'  ").CopyToDataTable();
                        // An empty sell match throws after the buy rows are assigned, which sends
                        // the catch to its first branch with a sell total of 0.
                        dt_SellStockDet = I_dtData.Select(" [Stock] ='" + I_StockCode.Rows[StockCodeRows]["Stock"]?.ToString() +
                         "' AND [CEHDF_Facility_Code] = '" + I_StockCode.Rows[StockCodeRows]["CEHDF_Facility_Code"]?.ToString() + "'  ").CopyToDataTable();
                        dt_Stk.Merge(dt_BuyStockDet);
                        if (!dt_Stk.Columns.Contains("Sell_Qty"))
                        {
                            dt_Stk.Columns.Add("Sell_Qty");
                        }
                        dt_Stk.Rows[dt_Stk.Rows.Count - 1]["Sell_Qty"] = dt_SellStockDet.Rows[0]["Sell_Qty"];
                    }
                    catch (Exception ex)
                    {
                        // A pair with buy rows but no sell rows. A one-row sell table holding 0 is
                        // built, the buy rows are merged, and the last merged row gets Sell_Qty 0.
                        if (dt_BuyStockDet.Rows.Count > 0 && dt_SellStockDet.Rows.Count == 0)
                        {
                            if (!dt_Stk.Columns.Contains("Sell_Qty"))
                            {
                                dt_Stk.Columns.Add("Sell_Qty");
                            }
                            // The row is added before its columns exist. The columns added next
                            // start as null on that row and are then overwritten.
                            dt_SellStockDet.Rows.Add();
                            dt_SellStockDet.Columns.Add("Sell_Qty");
                            dt_SellStockDet.Columns.Add("Stock");
                            dt_SellStockDet.Rows[0]["Sell_Qty"] = 0;
                            dt_SellStockDet.Rows[0]["Stock"] = I_StockCode.Rows[StockCodeRows]["Stock"];
                            
                            dt_Stk.Merge(dt_BuyStockDet);
                            dt_Stk.Rows[dt_Stk.Rows.Count - 1]["Sell_Qty"] = dt_SellStockDet.Rows[0]["Sell_Qty"];
                            dt_BuyStockDet = new DataTable("BuyStockDetails");
                            dt_SellStockDet = new DataTable("SellStockDetails");
                        }
                        else if (dt_BuyStockDet.Rows.Count == 0)
                        {
                            try
                            {
                                // Throws when the pair has no sell rows either; the inner catch
                                // then skips the pair.
                                dt_SellStockDet = I_dtData.Select(" [Stock] ='" + I_StockCode.Rows[StockCodeRows]["Stock"].ToString() +
                                    "' AND [CEHDF_Facility_Code] = '" + I_StockCode.Rows[StockCodeRows]["CEHDF_Facility_Code"]?.ToString() + "'  ").CopyToDataTable();
                                if (!dt_Stk.Columns.Contains("Sell_Qty"))
                                {
                                    dt_Stk.Columns.Add("Sell_Qty");
                                }
                                // A stock only sold in the facility gets a buy row of 0, which takes its sell total.
                                dt_BuyStockDet = dt_BuyQty.Clone();
                                dt_BuyStockDet.Rows.Add(dt_BuyStockDet.NewRow());
                                dt_BuyStockDet.Rows[0]["Stock"] = I_StockCode.Rows[StockCodeRows]["Stock"];
                                // The facility code is set too, so DB_Stock_PNLData_Rpt_BYFacility
                                // can match the zero row on both keys.
                                dt_BuyStockDet.Rows[0]["CEHDF_Facility_Code"] = I_StockCode.Rows[StockCodeRows]["CEHDF_Facility_Code"];
                                dt_BuyStockDet.Rows[0]["Buy_Qty"] = 0;
                                dt_Stk.Merge(dt_BuyStockDet);
                                dt_Stk.Rows[dt_Stk.Rows.Count - 1]["Sell_Qty"] = dt_SellStockDet.Rows[0]["Sell_Qty"];
                            }
                            catch (Exception DExcep)
                            {
                                // Both work tables are reset and the pair gets no row.
                                dt_BuyStockDet = new DataTable("BuyStockDetails");
                                dt_SellStockDet = new DataTable("SellStockDetails");
                                continue;
                            }
                        }
                    }
                }
                // Null instead of an empty table, as in the ref overload.
                return dt_Stk.Rows.Count != 0 ? dt_Stk : null;
            }
            catch (Exception Excep)
            {
                throw new Exception("Exception in DB_Stock_BuySell" + Excep.Message);
            }
            finally
            {
                I_dbConn = null;
            }
        }
        public DataTable DB_getAvgStockPrice_Attatched_To_DT(string CustID)
        {
            string stockcodevalue = string.Empty;
            DataTable dt_AvgPr = null;
            try
            {
                DataTable I_dtData = new DataTable("IdttData");
                dt_AvgPr = new DataTable("dt");
                I_dtData.Columns.Add("CorrAvgPr", System.Type.GetType("System.String"));
                for (int WRows = 0; WRows <= I_dtData.Rows.Count - 1; WRows++)
                {
                    try
                    {
                        I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        stockcodevalue = I_dtData.Rows[WRows]["Stock"].ToString();
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("SELECT CEHD_BUY_Settled_Avg_Price FROM " + PELRORIO_DBN.Instance().CommonDBName + "..EQCash_Holding_Details  WITH(NOLOCK) ");
                        strSQL.AppendLine(" WHERE CEHD_Customer_ID = @CustID AND CEHD_Stock_Code LIKE '%' + @StockCode + '%'  ");
                        IDbDataParameter[] sqlParams = new IDbDataParameter[2];
                        sqlParams[0] = I_dbConn.GetINParameter("@CustID", CustID, DbType.String);
                        sqlParams[1] = I_dbConn.GetINParameter("@StockCode", stockcodevalue, DbType.String);
                        dt_AvgPr = I_dbConn.GetDataTable(strSQL.ToString(), sqlParams);
                        I_dtData.Rows[WRows]["CorrAvgPr"] = dt_AvgPr.Rows[0]["CEHD_BUY_Settled_Avg_Price"];
                        dt_AvgPr.Rows.Clear();
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    finally
                    {
                        strSQL = null;
                        I_dbConn = null;
                    }
                }
                return I_dtData;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message);
            }
        }
        /// <summary>
        /// TWRR MWRR
        /// </summary>
        /// <param name="CustomerID"></param>
        /// <returns></returns>
        public DataTable DB_GetTWRRMWRR(string CustomerID)
        {
            IDbDataParameter[] sqlParams = new IDbDataParameter[1];
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable d_dtData = new DataTable("dummy");
                sqlParams[0] = I_dbConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                // Returns the Get_TWRRMWRR result for the customer as the accessor gives it. On
                // failure, only the message is rethrown.
                return I_dbConn.GetDataTableFromStProc("Get_TWRRMWRR", sqlParams);
            }
            catch (Exception dbex)
            {
                throw new Exception(dbex.Message);
            }
        }
        /// <summary>
        /// TWRR MWRR
        /// </summary>
        /// <param name="CustomerID"></param>
        /// <returns></returns>
        public DataTable DB_GetCustTWRRMWRR(string CustomerID)
        {
            IDbDataParameter[] sqlParams = new IDbDataParameter[1];
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable d_dtData = new DataTable("dummy");
                sqlParams[0] = I_dbConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                // Same as DB_GetTWRRMWRR, but calls Get_CustTWRRMWRR.
                return I_dbConn.GetDataTableFromStProc("Get_CustTWRRMWRR", sqlParams);
            }
            catch (Exception dbex)
            {
                throw new Exception(dbex.Message);
            }
        }

        /// <summary>
        /// get the stock PnL details by portfolio
        /// </summary>
        /// <param name="I_CustomerID"></param>
        /// <param name="RptMod"></param>
        /// <param name="sFacDesc"></param>
        /// <returns></returns>
        public DataTable DB_Stock_PNLData_Rpt_By_Portfolio(string I_CustomerID, string RptMod, string sFacDesc)
        {
            // A list rather than a fixed array, because the facility parameter is added only on
            // request, so the procedure gets three or four parameters.
            List<IDbDataParameter> sqlParams = new List<IDbDataParameter>();
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable d_dtData = new DataTable("dummy");
                sqlParams.Add(I_dbConn.GetINParameter("@strDefinitionDbName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String));
                sqlParams.Add(I_dbConn.GetINParameter("@strCommonDbName", PELRORIO_DBN.Instance().CommonDBName, DbType.String));
                sqlParams.Add(I_dbConn.GetINParameter("@strCustomerID", I_CustomerID.ToString(), DbType.String));
                // Null, empty and the exact text "ALL" send no facility filter. The check is
                // case-sensitive and runs before trimming, so " ALL " is sent as "ALL".
                if (!string.IsNullOrEmpty(sFacDesc) && sFacDesc != "ALL")
                {
                    sqlParams.Add(I_dbConn.GetINParameter("@FacDesc", sFacDesc.Trim(), DbType.String));
                }
                DataTable dt_Final = new DataTable("FinalDt");
                // Unlike the other report methods, no report-mode or facility-flag parameters are
                // sent here.
                I_dbConn.FillDataTableFromStProc(ref d_dtData, "USP_StockPNL_Rpt_ByPortfolio", sqlParams.ToArray());
                d_dtData.Columns.Add("Buy_QtyTotal", typeof(string));
                d_dtData.Columns.Add("Sell_QtyTotal", typeof(string));
                DataTable dt_TotalBuySell = new DataTable("TotalBuySell");
                // From here the steps match DB_Stock_PNLData_Rpt. The totals are customer-wide per
                // stock from the non-facility procedures, not limited to the chosen facility.
                string[] sDis_Total_StockArr = d_dtData.AsEnumerable().Select(row => row.Field<string>("Stock")).Distinct().ToArray();
                dt_TotalBuySell = DB_Buysell_PNLData_Rpt(I_CustomerID, sDis_Total_StockArr, false);
                DataTable dt_Stock_TotalBS;
                DataTable dt_Stock_PNL = new DataTable("StockFromMainDT");
                for (int StCount = 0; StCount <= sDis_Total_StockArr.Count() - 1; StCount++)
                {
                    try
                    {
                        dt_Stock_TotalBS = new DataTable("StockFromTotalBS");
                        dt_Stock_PNL = new DataTable("StockFromMainDT");
                        // The match is on Stock alone, so each stock's rows get the same totals
                        // whatever facility they come from.
                        dt_Stock_PNL = d_dtData.Select(" [Stock] ='" + sDis_Total_StockArr[StCount] + "'").CopyToDataTable();
                        dt_Stock_TotalBS = dt_TotalBuySell.Select(" [Stock] ='" + sDis_Total_StockArr[StCount] + "'").CopyToDataTable();
                        for (int row = 0; row <= dt_Stock_PNL.Rows.Count - 1; row++)
                        {
                            dt_Stock_PNL.Rows[row]["Buy_QtyTotal"] = dt_Stock_TotalBS.Rows[0]["Buy_Qty"].ToString();
                            dt_Stock_PNL.Rows[row]["Sell_QtyTotal"] = dt_Stock_TotalBS.Rows[0]["Sell_Qty"].ToString();
                        }
                        dt_Final.Merge(dt_Stock_PNL);
                    }
                    catch (Exception)
                    {
                        for (int row = 0; row <= dt_Stock_PNL.Rows.Count - 1; row++)
                        {
                            dt_Stock_PNL.Rows[row]["Buy_QtyTotal"] = 0;
                            dt_Stock_PNL.Rows[row]["Sell_QtyTotal"] = 0;
                        }
                        dt_Final.Merge(dt_Stock_PNL);
                    }
                }
                // No rows from the procedure gives a result with no columns.
                d_dtData = dt_Final.Copy();
                return d_dtData;
            }
            catch (Exception wEx)
            {
                throw new Exception("Exception in DB_Stock_PNLData_Rpt_By_Portfolio" + wEx.Message);
            }
            finally
            {
                I_dbConn = null;
            }
        }

        ///To Get Config Value 
        internal string DB_GetConfigValue(string configName)
        {
            IDbDataParameter[] sqlParams;
            StringBuilder strSQl;
            try
            {
                strSQl = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sqlParams = new IDbDataParameter[1];
                // The common database name is placed into the query text, while the config name
                // goes in as a parameter to the scalar function Get_Configvalue.
                strSQl.AppendLine(" SELECT " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Get_Configvalue(@configName) ");

                sqlParams[0] = I_dbConn.GetINParameter("@configName", configName, DbType.String);
                return I_dbConn.ExecuteStringScalar(strSQl.ToString(), sqlParams, string.Empty);
            }
            catch (Exception)
            {
                // throw; rethrows with the original stack trace, and the finally still clears the
                // shared accessor field.
                throw;
            }
            finally
            {
                strSQl = null;
                I_dbConn = null;
                sqlParams = null;
            }
        }


        /// <summary>
        /// To Get Customer Name From customerID  
        /// </summary>
        /// <param name="sCustomerId"></param>
        /// <returns></returns>
        internal string DB_GetCustomerName(string sCustomerId)
        {
            IDbDataParameter[] sqlParams;
            StringBuilder strSQl;
            try
            {
                strSQl = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sqlParams = new IDbDataParameter[1];
                // Same pattern as DB_GetConfigValue, calling the GetCustomerNameFromId function
                // with the id passed as a parameter.
                strSQl.AppendLine(" SELECT " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.GetCustomerNameFromId(@CustomerId) ");

                sqlParams[0] = I_dbConn.GetINParameter("@CustomerId", sCustomerId, DbType.String);
                return I_dbConn.ExecuteStringScalar(strSQl.ToString(), sqlParams, string.Empty);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQl = null;
                I_dbConn = null;
                sqlParams = null;
            }
        }

        internal DataTable DB_GetCommonData(string DataType)
        {
            try
            {
                // This local StringBuilder hides the strSQL field, so the field is left untouched.
                StringBuilder strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] sqlParams = new IDbDataParameter[1];

                // Returns every column of Common_Data for the rows whose DATA_TYPE equals the
                // given value. The NOLOCK hint lets the read skip waiting on locks held by
                // writers.
                strSQL.AppendLine(" SELECT * from " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH(NOLOCK) ");
                strSQL.AppendLine(" WHERE DATA_TYPE = @DataType ");
                sqlParams[0] = I_dbConn.GetINParameter("@DataType", DataType, DbType.String);

                return I_dbConn.GetDataTable(strSQL.ToString(), sqlParams);
            }
            catch (Exception ex)
            {
                // Any failure returns null instead of throwing and drops the exception, so callers
                // must check for null.
                return null;
            }
        }
    }
}
