/*
 * Reads a customer's holdings and portfolio data from SQL Server and hands it to the holdings
 * report service as typed arrays, DataTables, a DataSet or single strings. Nearly every method
 * gets an accessor from PELRORIO_DB_FACTORY and binds SqlParameters. It then runs either a stored
 * procedure or a SQL string built in the shared strSQL builder, with database names taken from
 * PELRORIO_DBN. The ten holdings methods follow one shape: four filter values go to a Holdings_*
 * procedure between a begin and a commit, and each returned row is copied column by column into a
 * data contract. Empty LCYE, Payable and Receivable cells become decimal zero. The accessor and
 * the builder are instance fields that each call replaces and many calls set to null in a finally
 * block, so calls on one instance must not overlap.
 */
#region Using directives
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using PelroRio.Services.CustomerHoldingReport.DataContract;
using PelroRio.NDLib.Core.Com;
#endregion

namespace PelroRio.Services.CustomerHoldingReport.DB_Provider
{
    /// <summary>
    /// Data-access class for the customer holdings report; every method opens its own accessor at
    /// entry, so no call depends on an earlier one having run.
    /// </summary>
    public class DB_CustHoldingReport
    {
        /// <summary>
        /// Shared builder for inline SQL text; each method that builds SQL assigns a new
        /// StringBuilder before appending, and most finally blocks reset it to null.
        /// Get_KYCFeedbackdetails declares a local of the same name, so it never touches this
        /// field.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Shared accessor that each method reassigns before first use. It comes from
        /// DBN.CommonDBName everywhere except DB_GetCustomerInvestObjective, which asks for
        /// DBN.CustomerDbName. DB_Get_StockSector_Chart_Data uses a local accessor instead and
        /// leaves this field as it was.
        /// </summary>
        IFINIQDBAccess I_dbConn;
        #region SD_SCOPE

        /// <summary>
        /// Returns one DC_get_CustSDData per row of Holdings_GTD_SD, in the procedure's row order.
        /// The result is filtered by entity, CIF, customer name and account number. It is a
        /// zero-length array when no rows come back, and an exception when a named column is
        /// missing or a numeric cell cannot be parsed.
        /// </summary>
        internal DataContract.DC_get_CustSDData[] DB_get_CustSDData(string Entity, string CustomerCif, string customer_name, string accountNo)
        {
            DataTable custdata = new DataTable();
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                custdata = new DataTable("Holdings_GTD_SD");
                // Starts as a zero-length array, so the no-rows branch returns an empty, non-null
                // array instead of null.
                DC_get_CustSDData[] cc = new DC_get_CustSDData[0];
                // These four parameter names are shared by every Holdings_* procedure in this
                // class and must match the procedure's declared names. A C# null argument reaches
                // SQL Server as an omitted parameter, not as SQL NULL, so the procedure's own
                // default or error applies.
                IDbDataParameter[] SP_params = new IDbDataParameter[4];
                SP_params[0] = new SqlParameter("@I_Entity_ID", Entity);
                SP_params[1] = new SqlParameter("@I_CIFNumber", CustomerCif);
                SP_params[2] = new SqlParameter("@custname", customer_name);
                SP_params[3] = new SqlParameter("@accno", accountNo);

                // The read runs between BeginTransaction and CommitTransaction on the same
                // accessor; mapping of the rows happens only after the commit has returned.
                I_dbConn.BeginTransaction(OnErrorAction.DoNothing);
                custdata = I_dbConn.GetDataTableFromStProc("Holdings_GTD_SD", SP_params);
                I_dbConn.CommitTransaction(OnErrorAction.DoNothing, true);

                // An empty result skips the mapping loop and falls through to the zero-length
                // array built above.
                if (custdata.Rows.Count > 0)
                {
                    // The array is sized to the row count before the loop, so slot i always holds
                    // row i; with 3 rows the loop runs for i = 0, 1 and 2.
                    cc = new DC_get_CustSDData[custdata.Rows.Count];
                    for (int i = 0; i <= custdata.Rows.Count - 1; i++)
                    {
                        DC_get_CustSDData objCust_Hol_report = new DC_get_CustSDData();
                        // Each cell is read by column name and turned into text. A SQL NULL is
                        // DBNull, whose ToString is an empty string, so text properties get ""
                        // rather than null. A column name absent from the result raises
                        // ArgumentException and aborts the whole call.
                        objCust_Hol_report.CustomerCIF = custdata.Rows[i]["Customer CIF"].ToString();
                        objCust_Hol_report.CustomerName = custdata.Rows[i]["Customer Name"].ToString();
                        objCust_Hol_report.AccountName = custdata.Rows[i]["Account Name"].ToString();
                        objCust_Hol_report.AccountNumber = custdata.Rows[i]["Account Number"].ToString();
                        objCust_Hol_report.ProductName = custdata.Rows[i]["Product Name"].ToString();
                        objCust_Hol_report.ReceiptNumber = custdata.Rows[i]["Receipt Number"].ToString();
                        objCust_Hol_report.BaseCurrency = custdata.Rows[i]["Base Currency"].ToString();
                        objCust_Hol_report.StartDate = custdata.Rows[i]["Start Date"].ToString();
                        objCust_Hol_report.MaturityDate = custdata.Rows[i]["Maturity Date"].ToString();
                        // Base-currency principal is passed through as text exactly as the
                        // procedure formatted it; only the LCYE amount below is parsed.
                        objCust_Hol_report.PrincipalAmountBase = custdata.Rows[i]["Principal Amount(Base Currency)"].ToString();
                        // This column name has no space before the parenthesis, unlike the ELN and
                        // Max Yield procedures, and spaces and punctuation must match the result
                        // exactly. Traced: DBNull gives "" and so 0; "1500.25" gives 1500.25m.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Principal Amount(LCYE)"].ToString()))
                        {
                            objCust_Hol_report.PrincipalAmountLCYE = 0;
                        }
                        else
                        {
                            // Convert.ToDecimal(string) parses with the current thread culture, so
                            // separators depend on the server's culture. Text that is not a number
                            // throws FormatException, which leaves through the catch below.
                            objCust_Hol_report.PrincipalAmountLCYE = Convert.ToDecimal(custdata.Rows[i]["Principal Amount(LCYE)"].ToString());
                        }
                        objCust_Hol_report.MarketExchangeRate = custdata.Rows[i]["Market Exchange Rate"].ToString();
                        objCust_Hol_report.Tenor = custdata.Rows[i]["Tenor"].ToString();
                        objCust_Hol_report.AccumulatedCouponAmount = custdata.Rows[i]["Accumulated Coupon Amount"].ToString();
                        objCust_Hol_report.MaturityInstruction = custdata.Rows[i]["Maturity Instruction"].ToString();

                        // Pledge Indicator, Tenorcode and Processing_Date are copied as text with
                        // no checking of their content.
                        objCust_Hol_report.Pledge_Indicator = custdata.Rows[i]["Pledge Indicator"].ToString();
                        objCust_Hol_report.TenorCode = custdata.Rows[i]["Tenorcode"].ToString();
                        objCust_Hol_report.Processing_Date = custdata.Rows[i]["Processing_Date"].ToString();
                        // Payable and Receivable follow the same rule in every holdings method
                        // here: empty text, including SQL NULL, becomes 0, and any other text is
                        // parsed as a decimal.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Payable"].ToString()))
                        {
                            objCust_Hol_report.Payable = 0;
                        }
                        else
                        {
                            objCust_Hol_report.Payable = Convert.ToDecimal(custdata.Rows[i]["Payable"].ToString());
                        }
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Receivable"].ToString()))
                        {
                            objCust_Hol_report.Receivable = 0;
                        }
                        else
                        {
                            objCust_Hol_report.Receivable = Convert.ToDecimal(custdata.Rows[i]["Receivable"].ToString());
                        }
                        // Filling by index keeps the output in the same order as the procedure's
                        // rows.
                        cc[i] = objCust_Hol_report;
                    }
                    return cc;
                }
                else
                {
                    return cc;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on both the return and the throw paths, clearing the shared accessor and
                // builder fields.
                I_dbConn = null;
                strSQL = null;
            }
        }

        #endregion

        #region UT_SCOPE
        /// <summary>
        /// Returns one DC_GetUTData per row of Holdings_UT, with the same four filters and the same
        /// transaction wrapping as the other holdings methods. This procedure's columns use
        /// underscores instead of spaces. The result is a zero-length array when no rows are
        /// returned.
        /// </summary>
        internal DataContract.DC_GetUTData[] DB_get_UT(string Entity, string CustomerCif, string customer_name, string accountNo)
        {
            DataTable custdata = new DataTable();
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                custdata = new DataTable("Holdings_UT");
                // Zero-length default so that an empty result still yields a non-null array.
                DC_GetUTData[] dcGetUTD = new DC_GetUTData[0];
                IDbDataParameter[] SP_params = new IDbDataParameter[4];
                SP_params[0] = new SqlParameter("@I_Entity_ID", Entity);
                SP_params[1] = new SqlParameter("@I_CIFNumber", CustomerCif);
                SP_params[2] = new SqlParameter("@custname", customer_name);
                SP_params[3] = new SqlParameter("@accno", accountNo);

                I_dbConn.BeginTransaction(OnErrorAction.DoNothing);
                // The whole result is loaded into one DataTable before mapping starts, so the row
                // count is fixed for the loop below.
                custdata = I_dbConn.GetDataTableFromStProc("Holdings_UT", SP_params);
                I_dbConn.CommitTransaction(OnErrorAction.DoNothing, true);

                if (custdata.Rows.Count > 0)
                {
                    dcGetUTD = new DC_GetUTData[custdata.Rows.Count];
                    for (int i = 0; i <= custdata.Rows.Count - 1; i++)
                    {
                        DC_GetUTData objUT_Report = new DC_GetUTData();
                        // Column names here use underscores, such as Customer_CIF, and they must
                        // match the Holdings_UT result for each lookup to succeed.
                        objUT_Report.Customer_CIF = custdata.Rows[i]["Customer_CIF"].ToString();
                        objUT_Report.Customer_Name = custdata.Rows[i]["Customer_Name"].ToString();
                        objUT_Report.Account_Name = custdata.Rows[i]["Account_Name"].ToString();
                        objUT_Report.Account_Number = custdata.Rows[i]["Account_Number"].ToString();
                        objUT_Report.Fund_Name = custdata.Rows[i]["Fund_Name"].ToString();
                        objUT_Report.Fund_Code = custdata.Rows[i]["Fund_Code"].ToString();
                        objUT_Report.ISIN_Code = custdata.Rows[i]["ISIN_Code"].ToString();
                        objUT_Report.Fund_Currency = custdata.Rows[i]["Fund_Currency"].ToString();
                        objUT_Report.Investment_Type = custdata.Rows[i]["Investment_Type"].ToString();
                        // Quantities, cost, NAV and market value stay as the text the procedure
                        // returned, so any rounding or formatting comes from the database side.
                        objUT_Report.Current_Quantity = custdata.Rows[i]["Current_Quantity"].ToString();
                        objUT_Report.Pledged_Quantity = custdata.Rows[i]["Pledged_Quantity"].ToString();
                        objUT_Report.Pending_Subscription_Quantity = custdata.Rows[i]["Pending_Subscription_Quantity"].ToString();
                        objUT_Report.Pending_Redemption_Quantity = custdata.Rows[i]["Pending_Redemption_Quantity"].ToString();
                        objUT_Report.Average_Cost = custdata.Rows[i]["Average_Cost"].ToString();
                        objUT_Report.Net_Cost_Value = custdata.Rows[i]["Net_Cost_Value"].ToString();
                        objUT_Report.Current_NAV = custdata.Rows[i]["Current_NAV"].ToString();
                        objUT_Report.Market_Value = custdata.Rows[i]["Market_Value"].ToString();
                        // Market_Value_LCYE is the only amount in a unit trust row parsed to
                        // decimal besides Payable and Receivable. Traced: DBNull becomes 0, and
                        // "2048.10" becomes 2048.10m.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Market_Value_LCYE"].ToString()))
                        {
                            objUT_Report.Market_Value_LCYE = 0;
                        }
                        else
                        {
                            objUT_Report.Market_Value_LCYE = Convert.ToDecimal(custdata.Rows[i]["Market_Value_LCYE"].ToString());
                        }
                        objUT_Report.Market_Exchange_Rate = custdata.Rows[i]["Market_Exchange_Rate"].ToString();
                        objUT_Report.Accumulated_Cash_Dividend = custdata.Rows[i]["Accumulated_Cash_Dividend"].ToString();
                        // Unrealised profit and loss amount and percentage are copied as text; no
                        // arithmetic is done on them here.
                        objUT_Report.Unrealised_PL_Amount = custdata.Rows[i]["Unrealised_PL_Amount"].ToString();
                        objUT_Report.Unrealised_PL_PC = custdata.Rows[i]["Unrealised_PL_PC"].ToString();
                        objUT_Report.Processing_Date = custdata.Rows[i]["Processing_Date"].ToString();
                        // Same empty-to-zero rule as the other holdings methods for Payable.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Payable"].ToString()))
                        {
                            objUT_Report.Payable = 0;
                        }
                        else
                        {
                            objUT_Report.Payable = Convert.ToDecimal(custdata.Rows[i]["Payable"].ToString());
                        }
                        // Same empty-to-zero rule for Receivable.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Receivable"].ToString()))
                        {
                            objUT_Report.Receivable = 0;
                        }
                        else
                        {
                            objUT_Report.Receivable = Convert.ToDecimal(custdata.Rows[i]["Receivable"].ToString());
                        }
                        // Row i of the table becomes element i of the returned array.
                        dcGetUTD[i] = objUT_Report;
                    }
                    return dcGetUTD;
                }
                else
                {
                    return dcGetUTD;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clears the shared fields whether the method returned or threw.
                I_dbConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns one DC_Get_CASA_Data per row of Holdings_CASA, with the same four filters.
        /// Unlike most holdings methods, a failure here calls RollBackTransaction before the
        /// exception is rethrown. The finally block also drops the local table.
        /// </summary>
        internal DataContract.DC_Get_CASA_Data[] DB_Get_CASA_Data(string Entity, string CustomerCif, string customer_name, string accountNo)
        {
            DataTable custdata = new DataTable();

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                custdata = new DataTable("dt_GetData");

                // Zero-length default, returned unchanged when the procedure yields no rows.
                DC_Get_CASA_Data[] CASA_Data = new DC_Get_CASA_Data[0];
                IDbDataParameter[] SP_params = new IDbDataParameter[4];
                SP_params[0] = new SqlParameter("@I_Entity_ID", Entity);
                SP_params[1] = new SqlParameter("@I_CIFNumber", CustomerCif);
                SP_params[2] = new SqlParameter("@custname", customer_name);
                SP_params[3] = new SqlParameter("@accno", accountNo);

                I_dbConn.BeginTransaction(OnErrorAction.DoNothing);
                // The procedure name differs from the table name set just above; the table
                // returned by the accessor replaces that one.
                custdata = I_dbConn.GetDataTableFromStProc("Holdings_CASA", SP_params);
                I_dbConn.CommitTransaction(OnErrorAction.DoNothing, true);

                if (custdata.Rows.Count > 0)
                {
                    CASA_Data = new DC_Get_CASA_Data[custdata.Rows.Count];

                    for (int i = 0; i <= custdata.Rows.Count - 1; i++)
                    {
                        DC_Get_CASA_Data objCust_Hol_report = new DC_Get_CASA_Data();

                        objCust_Hol_report.CustomerCIF = custdata.Rows[i]["Customer CIF"].ToString();
                        objCust_Hol_report.CustomerName = custdata.Rows[i]["Customer Name"].ToString();
                        objCust_Hol_report.AccountName = custdata.Rows[i]["Account Name"].ToString();
                        objCust_Hol_report.AccountNumber = custdata.Rows[i]["Account Number"].ToString();
                        objCust_Hol_report.ProductName = custdata.Rows[i]["Product Name"].ToString();
                        objCust_Hol_report.BaseCurrency = custdata.Rows[i]["Base Currency"].ToString();
                        // Ledger, earmarked, float and overdraft amounts are kept as returned
                        // text.
                        objCust_Hol_report.LedgerBalance = custdata.Rows[i]["Ledger Balance"].ToString();
                        objCust_Hol_report.EarmarkedAmount = custdata.Rows[i]["Earmarked Amount"].ToString();
                        objCust_Hol_report.FloatAmount = custdata.Rows[i]["Float Amount"].ToString();
                        objCust_Hol_report.ODLimit = custdata.Rows[i]["OD Limit"].ToString();
                        // AvailableBalance1 holds the base-currency balance as text, while
                        // AvailableBalance2 below holds the LCYE balance as a decimal.
                        objCust_Hol_report.AvailableBalance1 = custdata.Rows[i]["Available Balance (Base Ccy)"].ToString();
                        // Traced: DBNull or an empty string gives 0, and "-350.00" gives -350.00m;
                        // a non-numeric value throws FormatException into the rollback branch.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Available Balance (LCYE)"].ToString()))
                        {
                            objCust_Hol_report.AvailableBalance2 = 0;
                        }
                        else
                        {
                            objCust_Hol_report.AvailableBalance2 = Convert.ToDecimal(custdata.Rows[i]["Available Balance (LCYE)"].ToString());
                        }

                        objCust_Hol_report.MarketExchangeRate = custdata.Rows[i]["Market Exchange Rate"].ToString();

                        // Processing_Date uses an underscore, while the other columns in this
                        // result use spaces.
                        objCust_Hol_report.Processing_Date = custdata.Rows[i]["Processing_Date"].ToString();
                        // Payable follows the empty-to-zero rule.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Payable"].ToString()))
                        {
                            objCust_Hol_report.Payable = 0;
                        }
                        else
                        {
                            objCust_Hol_report.Payable = Convert.ToDecimal(custdata.Rows[i]["Payable"].ToString());
                        }
                        // Receivable follows the empty-to-zero rule.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Receivable"].ToString()))
                        {
                            objCust_Hol_report.Receivable = 0;
                        }
                        else
                        {
                            objCust_Hol_report.Receivable = Convert.ToDecimal(custdata.Rows[i]["Receivable"].ToString());
                        }

                        // Keeps row order in the returned array.
                        CASA_Data[i] = objCust_Hol_report;
                    }

                    return CASA_Data;
                }
                else
                {
                    return CASA_Data;
                }
            }
            catch (Exception)
            {
                // The rollback is called for any failure inside the try, including a column lookup
                // or decimal parse during mapping, which run after the commit. A bare throw then
                // passes on the original exception with its stack trace.
                I_dbConn.RollBackTransaction(true);
                throw;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
                // Also drops the local table reference along with the shared fields.
                custdata = null;
            }
        }
        #endregion UT_SCOPE

        #region GTD_SCOPE  deposit
        /// <summary>
        /// Returns one DC_Get_GTD_Data per row of Holdings_GTD_TD, using the same four filters and
        /// the begin, commit and rollback-on-failure pattern as the CASA method. The result is
        /// empty, not null, when the procedure returns nothing.
        /// </summary>
        internal DataContract.DC_Get_GTD_Data[] DB_Get_GTDData(string Entity, string CustomerCif, string customer_name, string accountNo)
        {
            DataTable custdata = new DataTable();

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                custdata = new DataTable("dt_GetData");
                // Zero-length default so an empty result still returns a usable array.
                DC_Get_GTD_Data[] GTDTD_Data = new DC_Get_GTD_Data[0];
                IDbDataParameter[] SP_params = new IDbDataParameter[4];
                SP_params[0] = new SqlParameter("@I_Entity_ID", Entity);
                SP_params[1] = new SqlParameter("@I_CIFNumber", CustomerCif);
                SP_params[2] = new SqlParameter("@custname", customer_name);
                SP_params[3] = new SqlParameter("@accno", accountNo);

                I_dbConn.BeginTransaction(OnErrorAction.DoNothing);
                custdata = I_dbConn.GetDataTableFromStProc("Holdings_GTD_TD", SP_params);
                I_dbConn.CommitTransaction(OnErrorAction.DoNothing, true);

                if (custdata.Rows.Count > 0)
                {
                    GTDTD_Data = new DC_Get_GTD_Data[custdata.Rows.Count];

                    for (int i = 0; i <= custdata.Rows.Count - 1; i++)
                    {
                        DC_Get_GTD_Data objCust_Hol_report = new DC_Get_GTD_Data();
                        objCust_Hol_report.CustomerCIF = custdata.Rows[i]["Customer CIF"].ToString();
                        objCust_Hol_report.CustomerName = custdata.Rows[i]["Customer Name"].ToString();
                        objCust_Hol_report.AccountName = custdata.Rows[i]["Account Name"].ToString();
                        objCust_Hol_report.AccountNumber = custdata.Rows[i]["Account Number"].ToString();
                        objCust_Hol_report.ProductName = custdata.Rows[i]["Product Name"].ToString();
                        objCust_Hol_report.ReceiptNumber = custdata.Rows[i]["Receipt Number"].ToString();
                        objCust_Hol_report.BaseCurrency = custdata.Rows[i]["Base Currency"].ToString();
                        // Deposits report a Value Date column, where the SD procedure reports
                        // Start Date.
                        objCust_Hol_report.ValueDate = custdata.Rows[i]["Value Date"].ToString();
                        objCust_Hol_report.MaturityDate = custdata.Rows[i]["Maturity Date"].ToString();
                        objCust_Hol_report.OriginalPrincipalAmount = custdata.Rows[i]["Original Principal Amount"].ToString();
                        // Original and outstanding base-currency principal stay as text; only the
                        // LCYE outstanding amount is parsed.
                        objCust_Hol_report.OutstandingPrincipalAmountBaseCurrency = custdata.Rows[i]["Outstanding Principal Amount (Base Currency)"].ToString();
                        // Here the name has a space before the parenthesis, unlike the SD
                        // procedure's column. Traced: DBNull gives 0, and "10000" gives 10000m.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Outstanding Principal Amount (LCYE)"].ToString()))
                        {
                            objCust_Hol_report.OutstandingPrincipalAmountLCYE = 0;
                        }
                        else
                        {
                            objCust_Hol_report.OutstandingPrincipalAmountLCYE = Convert.ToDecimal(custdata.Rows[i]["Outstanding Principal Amount (LCYE)"].ToString());
                        }

                        objCust_Hol_report.MarketExchangeRate = custdata.Rows[i]["Market Exchange Rate"].ToString();
                        // Interest rate, amount and paid are copied as text without parsing.
                        objCust_Hol_report.InterestRate = custdata.Rows[i]["Interest Rate"].ToString();
                        objCust_Hol_report.InterestAmount = custdata.Rows[i]["Interest Amount"].ToString();
                        objCust_Hol_report.InterestPaid = custdata.Rows[i]["Interest Paid"].ToString();
                        objCust_Hol_report.MaturityInstruction = custdata.Rows[i]["Maturity Instruction"].ToString();
                        objCust_Hol_report.Tenor = custdata.Rows[i]["Tenor"].ToString();
                        objCust_Hol_report.Pledge_Indicator = custdata.Rows[i]["Pledge Indicator"].ToString();
                        // DataRow lookups by name ignore case when only one column matches, so
                        // TenorCode here and Tenorcode in the SD method both resolve; spaces must
                        // still match.
                        objCust_Hol_report.Tenorcode = custdata.Rows[i]["TenorCode"].ToString();
                        objCust_Hol_report.Processing_Date = custdata.Rows[i]["Processing_Date"].ToString();
                        // Payable: empty becomes 0, otherwise parsed with the current culture.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Payable"].ToString()))
                        {
                            objCust_Hol_report.Payable = 0;
                        }
                        else
                        {
                            objCust_Hol_report.Payable = Convert.ToDecimal(custdata.Rows[i]["Payable"].ToString());
                        }
                        // Receivable: empty becomes 0, otherwise parsed with the current culture.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Receivable"].ToString()))
                        {
                            objCust_Hol_report.Receivable = 0;
                        }
                        else
                        {
                            objCust_Hol_report.Receivable = Convert.ToDecimal(custdata.Rows[i]["Receivable"].ToString());
                        }
                        GTDTD_Data[i] = objCust_Hol_report;
                    }
                    return GTDTD_Data;
                }
                else
                {
                    return GTDTD_Data;
                }
            }
            catch (Exception)
            {
                // Rolls back on any failure in the try, including mapping errors after the commit,
                // and rethrows the original exception.
                I_dbConn.RollBackTransaction(true);
                throw;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
                // Releases the local table reference as well as the shared fields.
                custdata = null;
            }
        }
        #endregion GTD_SCOPE

        #region ELN_SCOPE
        /// <summary>
        /// Returns one DC_get_CustELNData per row of Holdings_GTD_ELN, filtered and wrapped in a
        /// transaction like the other holdings reads. It parses three amounts to decimal besides
        /// Payable and Receivable. The result is a zero-length array when there are no rows.
        /// </summary>
        internal DataContract.DC_get_CustELNData[] DB_get_CustELNData(string Entity, string CustomerCif, string customer_name, string accountNo)
        {
            DataTable custdata = new DataTable();

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                custdata = new DataTable("Holdings_GTD_ELN");
                // Zero-length default returned when no rows come back.
                DC_get_CustELNData[] cc = new DC_get_CustELNData[0];
                IDbDataParameter[] SP_params = new IDbDataParameter[4];
                SP_params[0] = new SqlParameter("@I_Entity_ID", Entity);
                SP_params[1] = new SqlParameter("@I_CIFNumber", CustomerCif);
                SP_params[2] = new SqlParameter("@custname", customer_name);
                SP_params[3] = new SqlParameter("@accno", accountNo);

                I_dbConn.BeginTransaction(OnErrorAction.DoNothing);
                custdata = I_dbConn.GetDataTableFromStProc("Holdings_GTD_ELN", SP_params);
                I_dbConn.CommitTransaction(OnErrorAction.DoNothing, true);

                if (custdata.Rows.Count > 0)
                {
                    cc = new DC_get_CustELNData[custdata.Rows.Count];

                    for (int i = 0; i <= custdata.Rows.Count - 1; i++)
                    {
                        DC_get_CustELNData objCust_Hol_report = new DC_get_CustELNData();
                        objCust_Hol_report.CustomerCIF = custdata.Rows[i]["Customer CIF"].ToString();
                        objCust_Hol_report.CustomerName = custdata.Rows[i]["Customer Name"].ToString();
                        objCust_Hol_report.AccountName = custdata.Rows[i]["Account Name"].ToString();
                        objCust_Hol_report.AccountNumber = custdata.Rows[i]["Account Number"].ToString();
                        objCust_Hol_report.ProductName = custdata.Rows[i]["Product Name"].ToString();
                        objCust_Hol_report.ReceiptNumber = custdata.Rows[i]["Receipt Number"].ToString();
                        objCust_Hol_report.BaseCurrency = custdata.Rows[i]["Base Currency"].ToString();
                        // The property name TradetDate is used as declared on the data contract,
                        // and it is filled from the Trade Date column.
                        objCust_Hol_report.TradetDate = custdata.Rows[i]["Trade Date"].ToString();
                        objCust_Hol_report.MaturityDate = custdata.Rows[i]["Maturity Date"].ToString();
                        // Base-currency principal is text; the LCYE principal below is parsed.
                        objCust_Hol_report.PrincipalAmountBase = custdata.Rows[i]["Principal Amount (Base Currency)"].ToString();

                        // The column name includes a space before "(LCYE)". Traced: DBNull gives
                        // 0, and "25000.5" gives 25000.5m.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Principal Amount (LCYE)"].ToString()))
                        {
                            objCust_Hol_report.PrincipalAmountLCYE = 0;
                        }
                        else
                        {
                            objCust_Hol_report.PrincipalAmountLCYE = Convert.ToDecimal(custdata.Rows[i]["Principal Amount (LCYE)"].ToString());
                        }
                        // Issue, strike and mark-to-market prices are copied as text.
                        objCust_Hol_report.IssuePrice = custdata.Rows[i]["Issue Price"].ToString();
                        objCust_Hol_report.StrikePrice = custdata.Rows[i]["Strike Price"].ToString();
                        objCust_Hol_report.MarketPriceMTM = custdata.Rows[i]["Market Price(MTM)"].ToString();

                        // In this result the base-currency market value is parsed to decimal too,
                        // unlike most base-currency amounts in the class, so a non-numeric value
                        // here throws FormatException.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Market Value (Base Currency)"].ToString()))
                        {
                            objCust_Hol_report.MarketValueBaseCCY = 0;
                        }
                        else
                        {
                            objCust_Hol_report.MarketValueBaseCCY = Convert.ToDecimal(custdata.Rows[i]["Market Value (Base Currency)"].ToString());
                        }
                        // LCYE market value: empty becomes 0, otherwise parsed.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Market Value (LCYE)"].ToString()))
                        {
                            objCust_Hol_report.MarketValueLCYE = 0;
                        }
                        else
                        {
                            objCust_Hol_report.MarketValueLCYE = Convert.ToDecimal(custdata.Rows[i]["Market Value (LCYE)"].ToString());
                        }
                        // Yield rate and amount remain text.
                        objCust_Hol_report.YieldRate = custdata.Rows[i]["Yield Rate"].ToString();
                        objCust_Hol_report.YieldAmount = custdata.Rows[i]["Yield Amount"].ToString();
                        objCust_Hol_report.PledgeIndicator = custdata.Rows[i]["Pledge Indicator"].ToString();
                        objCust_Hol_report.Processing_Date = custdata.Rows[i]["Processing_Date"].ToString();
                        // Payable follows the empty-to-zero rule.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Payable"].ToString()))
                        {
                            objCust_Hol_report.Payable = 0;
                        }
                        else
                        {
                            objCust_Hol_report.Payable = Convert.ToDecimal(custdata.Rows[i]["Payable"].ToString());
                        }
                        // Receivable follows the empty-to-zero rule.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Receivable"].ToString()))
                        {
                            objCust_Hol_report.Receivable = 0;
                        }
                        else
                        {
                            objCust_Hol_report.Receivable = Convert.ToDecimal(custdata.Rows[i]["Receivable"].ToString());
                        }
                        // Slot i takes row i, keeping the procedure's order.
                        cc[i] = objCust_Hol_report;
                    }
                    return cc;
                }
                else
                {
                    return cc;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clears the shared fields on both paths out of the method.
                I_dbConn = null;
                strSQL = null;
            }
        }
        #endregion ELN_SCOPE

        #region YA_SCOPE

        /// <summary>
        /// Returns one DC_CustMax_YieldData per row of Holdings_GTD_Max_Yield, with the same four
        /// filters and transaction wrapping. The contract holds deal, barrier, price, date and
        /// two-currency fields. It is empty, not null, when no rows are found.
        /// </summary>
        internal DataContract.DC_CustMax_YieldData[] DB_get_CustMax_YieldData(string Entity, string CustomerCif, string customer_name, string accountNo)
        {
            DataTable custdata = new DataTable();

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                custdata = new DataTable("Holdings_GTD_Max_Yield");
                // Zero-length default used when the procedure returns nothing.
                DC_CustMax_YieldData[] dcGTDData = new DC_CustMax_YieldData[0];
                IDbDataParameter[] SP_params = new IDbDataParameter[4];
                SP_params[0] = new SqlParameter("@I_Entity_ID", Entity);
                SP_params[1] = new SqlParameter("@I_CIFNumber", CustomerCif);
                SP_params[2] = new SqlParameter("@custname", customer_name);
                SP_params[3] = new SqlParameter("@accno", accountNo);

                I_dbConn.BeginTransaction(OnErrorAction.DoNothing);
                custdata = I_dbConn.GetDataTableFromStProc("Holdings_GTD_Max_Yield", SP_params);
                I_dbConn.CommitTransaction(OnErrorAction.DoNothing, true);

                if (custdata.Rows.Count > 0)
                {
                    dcGTDData = new DC_CustMax_YieldData[custdata.Rows.Count];
                    for (int i = 0; i <= custdata.Rows.Count - 1; i++)
                    {
                        DC_CustMax_YieldData objcustMaxYield_Report = new DC_CustMax_YieldData();
                        objcustMaxYield_Report.CustomerCIF = custdata.Rows[i]["Customer CIF"].ToString();
                        objcustMaxYield_Report.CustomerName = custdata.Rows[i]["Customer Name"].ToString();
                        objcustMaxYield_Report.AccountName = custdata.Rows[i]["Account Name"].ToString();
                        objcustMaxYield_Report.AccountNumber = custdata.Rows[i]["Account Number"].ToString();
                        objcustMaxYield_Report.ProductName = custdata.Rows[i]["Product Name"].ToString();
                        // The deal reference is read from the "Deal Reference Number" column into
                        // DealRefNo.
                        objcustMaxYield_Report.DealRefNo = custdata.Rows[i]["Deal Reference Number"].ToString();
                        objcustMaxYield_Report.ReceiptNumber = custdata.Rows[i]["Receipt Number"].ToString();
                        // Base-currency principal is text; only the LCYE principal is parsed.
                        objcustMaxYield_Report.PrinAmtBaseCCY = custdata.Rows[i]["Principal Amount (Base Currency)"].ToString();
                        // Traced: DBNull gives 0, and "75000" gives 75000m; any other non-numeric
                        // text throws FormatException.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Principal Amount (LCYE)"].ToString()))
                        {
                            objcustMaxYield_Report.PrinAmtLCYE = 0;
                        }
                        else
                        {
                            objcustMaxYield_Report.PrinAmtLCYE = Convert.ToDecimal(custdata.Rows[i]["Principal Amount (LCYE)"].ToString());
                        }
                        objcustMaxYield_Report.MarketExRate = custdata.Rows[i]["Market Exchange Rate"].ToString();
                        // Barrier column names contain " - " and a lower-case "level". Case is
                        // ignored when matching, but the spaces and hyphen must match exactly.
                        objcustMaxYield_Report.Barrier_Type_Upper = custdata.Rows[i]["Barrier Type - Upper"].ToString();
                        objcustMaxYield_Report.Barrier_Level_Upper = custdata.Rows[i]["Barrier level - Upper"].ToString();
                        objcustMaxYield_Report.Barrier_Type_Lower = custdata.Rows[i]["Barrier Type - Lower"].ToString();
                        objcustMaxYield_Report.Barrier_Level_Lower = custdata.Rows[i]["Barrier level - Lower"].ToString();
                        // Spot, strike and yield values are copied as text.
                        objcustMaxYield_Report.Spot_Price = custdata.Rows[i]["Spot Price"].ToString();
                        objcustMaxYield_Report.Strike_Price = custdata.Rows[i]["Strike Price"].ToString();
                        objcustMaxYield_Report.Yield_Rate = custdata.Rows[i]["Yield Rate"].ToString();
                        objcustMaxYield_Report.Tenor = custdata.Rows[i]["Tenor"].ToString();
                        objcustMaxYield_Report.Base_Currency = custdata.Rows[i]["Base Currency"].ToString();
                        objcustMaxYield_Report.ValueDate = custdata.Rows[i]["Value Date"].ToString();
                        objcustMaxYield_Report.FixingDate = custdata.Rows[i]["Fixing Date"].ToString();
                        objcustMaxYield_Report.MaturityDate = custdata.Rows[i]["Maturity Date"].ToString();
                        // Alternate currency and amounts are text fields next to the base currency
                        // and amount.
                        objcustMaxYield_Report.Alternate_Currency = custdata.Rows[i]["Alternate Currency"].ToString();
                        objcustMaxYield_Report.Base_Amount = custdata.Rows[i]["Base Amount"].ToString();
                        objcustMaxYield_Report.Alternate_Amount = custdata.Rows[i]["Alternate Amount"].ToString();
                        objcustMaxYield_Report.Pledge_Indicator = custdata.Rows[i]["Pledge Indicator"].ToString();
                        // TenorCode and Processing_Date follow the barrier and currency fields.
                        objcustMaxYield_Report.TenorCode = custdata.Rows[i]["TenorCode"].ToString();
                        objcustMaxYield_Report.Processing_Date = custdata.Rows[i]["Processing_Date"].ToString();
                        // Payable follows the empty-to-zero rule.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Payable"].ToString()))
                        {
                            objcustMaxYield_Report.Payable = 0;
                        }
                        else
                        {
                            objcustMaxYield_Report.Payable = Convert.ToDecimal(custdata.Rows[i]["Payable"].ToString());
                        }
                        // Receivable follows the empty-to-zero rule.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Receivable"].ToString()))
                        {
                            objcustMaxYield_Report.Receivable = 0;
                        }
                        else
                        {
                            objcustMaxYield_Report.Receivable = Convert.ToDecimal(custdata.Rows[i]["Receivable"].ToString());
                        }
                        // Row order is preserved in the array.
                        dcGTDData[i] = objcustMaxYield_Report;
                    }
                    return dcGTDData;
                }
                else
                {
                    return dcGTDData;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clears the shared fields on return or throw.
                I_dbConn = null;
                strSQL = null;
            }
        }

        #endregion YA_SCOPE

        #region Bonds

        /// <summary>
        /// Returns one DC_Cust_Bond_Details per row of Holdings_Bonds, using the four standard
        /// filters inside a begin and commit. This procedure's column names use underscores. Only
        /// Market_Value_LCYE, Payable and Receivable are parsed to decimal.
        /// </summary>
        internal DataContract.DC_Cust_Bond_Details[] DB_get_Cust_Bond_Details_dData(string Entity, string CustomerCif, string customer_name, string accountNo)
        {
            DataTable custdata = new DataTable();

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                custdata = new DataTable("Holdings_Bonds");
                // Zero-length default for an empty result.
                DC_Cust_Bond_Details[] BondReport = new DC_Cust_Bond_Details[0];
                IDbDataParameter[] SP_params = new IDbDataParameter[4];
                SP_params[0] = new SqlParameter("@I_Entity_ID", Entity);
                SP_params[1] = new SqlParameter("@I_CIFNumber", CustomerCif);
                SP_params[2] = new SqlParameter("@custname", customer_name);
                SP_params[3] = new SqlParameter("@accno", accountNo);

                I_dbConn.BeginTransaction(OnErrorAction.DoNothing);
                custdata = I_dbConn.GetDataTableFromStProc("Holdings_Bonds", SP_params);
                I_dbConn.CommitTransaction(OnErrorAction.DoNothing, true);

                if (custdata.Rows.Count > 0)
                {
                    BondReport = new DC_Cust_Bond_Details[custdata.Rows.Count];

                    for (int i = 0; i <= custdata.Rows.Count - 1; i++)
                    {
                        DC_Cust_Bond_Details objCust_Hol_report = new DC_Cust_Bond_Details();
                        objCust_Hol_report.CustomerCIF = custdata.Rows[i]["Customer_CIF"].ToString();
                        objCust_Hol_report.CustomerName = custdata.Rows[i]["Customer_Name"].ToString();
                        objCust_Hol_report.AccountName = custdata.Rows[i]["Account_Name"].ToString();
                        objCust_Hol_report.AccountNumber = custdata.Rows[i]["Account_Number"].ToString();
                        // Pledge_Indicator is read near the start in this method, but order of
                        // assignment has no effect; every column listed must exist in the result.
                        objCust_Hol_report.Pledge_Indicator = custdata.Rows[i]["Pledge_Indicator"].ToString();
                        objCust_Hol_report.BondName = custdata.Rows[i]["Bond_Name"].ToString();
                        objCust_Hol_report.ISINCode = custdata.Rows[i]["ISIN_Code"].ToString();
                        objCust_Hol_report.BaseCcy = custdata.Rows[i]["Base_Currency"].ToString();
                        objCust_Hol_report.TradeDate = custdata.Rows[i]["Trade_Date"].ToString();
                        objCust_Hol_report.MaturityDate = custdata.Rows[i]["Maturity_Date"].ToString();
                        objCust_Hol_report.CouponRate = custdata.Rows[i]["Coupon_Rate"].ToString();
                        // Nominal amount, cost price, net cost and accrued interest are copied as
                        // text.
                        objCust_Hol_report.NominalAmt = custdata.Rows[i]["Nominal_Amount"].ToString();
                        objCust_Hol_report.AvgCostPrice = custdata.Rows[i]["Average_Cost_Price"].ToString();
                        objCust_Hol_report.NetCostValue = custdata.Rows[i]["Net_Cost_Value"].ToString();
                        objCust_Hol_report.InitialAccInt = custdata.Rows[i]["Initial_Accrued_Interest"].ToString();
                        objCust_Hol_report.NetSettlementAmt = custdata.Rows[i]["Net_Settlement_Amount"].ToString();
                        objCust_Hol_report.MarketPrice = custdata.Rows[i]["Market_Price"].ToString();
                        // MarketValue_BaseCcy takes the Market_Value column as text, while the
                        // LCYE figure below is parsed to decimal.
                        objCust_Hol_report.MarketValue_BaseCcy = custdata.Rows[i]["Market_Value"].ToString();
                        // Traced: DBNull gives 0, and "98765.43" gives 98765.43m.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Market_Value_LCYE"].ToString()))
                        {
                            objCust_Hol_report.MarketValue_LCYE = 0;
                        }
                        else
                        {
                            objCust_Hol_report.MarketValue_LCYE = Convert.ToDecimal(custdata.Rows[i]["Market_Value_LCYE"].ToString());
                        }
                        objCust_Hol_report.MarketExchangeRate = custdata.Rows[i]["Market_Exchange_Rate"].ToString();
                        // Current accrued interest, accumulated coupon, profit and loss and total
                        // return figures stay as text.
                        objCust_Hol_report.CurrentAccInt = custdata.Rows[i]["Current_Accrued_Interest"].ToString();
                        objCust_Hol_report.AccumulatedCoupon = custdata.Rows[i]["Accumulated_Coupon_Collected"].ToString();
                        objCust_Hol_report.UnrealizedPNLAmt = custdata.Rows[i]["Unrealised_PL_Amount"].ToString();
                        objCust_Hol_report.TotalReturnAmt = custdata.Rows[i]["Total_Return_Amount"].ToString();
                        objCust_Hol_report.UnrealizedPNLPer = custdata.Rows[i]["Unrealised_PL_PC"].ToString();
                        objCust_Hol_report.TotalReturnPer = custdata.Rows[i]["Total_Return_PC"].ToString();
                        objCust_Hol_report.Processing_Date = custdata.Rows[i]["Processing_Date"].ToString();
                        // Payable follows the empty-to-zero rule.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Payable"].ToString()))
                        {
                            objCust_Hol_report.Payable = 0;
                        }
                        else
                        {
                            objCust_Hol_report.Payable = Convert.ToDecimal(custdata.Rows[i]["Payable"].ToString());
                        }
                        // Receivable follows the empty-to-zero rule.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Receivable"].ToString()))
                        {
                            objCust_Hol_report.Receivable = 0;
                        }
                        else
                        {
                            objCust_Hol_report.Receivable = Convert.ToDecimal(custdata.Rows[i]["Receivable"].ToString());
                        }
                        // Element i corresponds to row i.
                        BondReport[i] = objCust_Hol_report;
                    }

                    return BondReport;
                }
                else
                {
                    return BondReport;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clears the shared fields on both exit paths.
                I_dbConn = null;
                strSQL = null;
            }
        }

        #endregion

        #region Structured_Notes
        /// <summary>
        /// Returns one DC_Cust_Structured_Notes per row of Holdings_SN, with the same filters and
        /// transaction wrapping. Several amounts here are parsed to decimal, so a non-numeric cell
        /// in any of them aborts the call. The result is a zero-length array when there are no
        /// rows.
        /// </summary>
        internal DataContract.DC_Cust_Structured_Notes[] DB_get_Cust_Structured_Notes_Data(string Entity, string CustomerCif, string customer_name, string accountNo)
        {
            DataTable custdata = new DataTable();

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                custdata = new DataTable("Holdings_SN");
                // Zero-length default for the no-rows case.
                DC_Cust_Structured_Notes[] StructuredNotesReport = new DC_Cust_Structured_Notes[0];
                IDbDataParameter[] SP_params = new IDbDataParameter[4];
                SP_params[0] = new SqlParameter("@I_Entity_ID", Entity);
                SP_params[1] = new SqlParameter("@I_CIFNumber", CustomerCif);
                SP_params[2] = new SqlParameter("@custname", customer_name);
                SP_params[3] = new SqlParameter("@accno", accountNo);

                I_dbConn.BeginTransaction(OnErrorAction.DoNothing);
                custdata = I_dbConn.GetDataTableFromStProc("Holdings_SN", SP_params);
                I_dbConn.CommitTransaction(OnErrorAction.DoNothing, true);

                if (custdata.Rows.Count > 0)
                {
                    StructuredNotesReport = new DC_Cust_Structured_Notes[custdata.Rows.Count];

                    for (int i = 0; i <= custdata.Rows.Count - 1; i++)
                    {
                        DC_Cust_Structured_Notes objCust_Hol_report = new DC_Cust_Structured_Notes();
                        objCust_Hol_report.CustomerCIF = custdata.Rows[i]["Customer_CIF"].ToString();
                        objCust_Hol_report.CustomerName = custdata.Rows[i]["Customer_Name"].ToString();
                        objCust_Hol_report.AccountName = custdata.Rows[i]["Account_Name"].ToString();
                        objCust_Hol_report.AccountNumber = custdata.Rows[i]["Account_Number"].ToString();
                        objCust_Hol_report.Pledge_Indicator = custdata.Rows[i]["Pledge_Indicator"].ToString();
                        objCust_Hol_report.ProductName = custdata.Rows[i]["Product_Name"].ToString();
                        objCust_Hol_report.ISINCode = custdata.Rows[i]["ISIN_Code"].ToString();
                        objCust_Hol_report.TradeDate = custdata.Rows[i]["Trade_Date"].ToString();
                        objCust_Hol_report.IssueDate = custdata.Rows[i]["Issue_Date"].ToString();
                        objCust_Hol_report.MaturityDate = custdata.Rows[i]["Maturity_Date"].ToString();
                        objCust_Hol_report.BaseCcy = custdata.Rows[i]["Base_Currency"].ToString();
                        // Issuer is copied as text.
                        objCust_Hol_report.Issuer = custdata.Rows[i]["Issuer"].ToString();
                        // The LCYE investment amount goes into the property spelled
                        // IncestmentAmt_LCYE. Traced: DBNull gives 0, and "5000" gives 5000m.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Investment_Amount_LCYE"].ToString()))
                        {
                            objCust_Hol_report.IncestmentAmt_LCYE = 0;
                        }
                        else
                        {
                            objCust_Hol_report.IncestmentAmt_LCYE = Convert.ToDecimal(custdata.Rows[i]["Investment_Amount_LCYE"].ToString());
                        }
                        // The base-currency investment amount stays as text.
                        objCust_Hol_report.InvestmentAmt_BaseCcy = custdata.Rows[i]["Investment_Amount"].ToString();
                        objCust_Hol_report.AccumulatedCoupon = custdata.Rows[i]["Accumulated_Coupon_Collected"].ToString();
                        objCust_Hol_report.IsuePrice = custdata.Rows[i]["Issue_Price"].ToString();
                        // Market_Value is parsed to decimal into MarketValue_BaseCcy, so an empty
                        // cell gives 0 here rather than an empty string.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Market_Value"].ToString()))
                        {
                            objCust_Hol_report.MarketValue_BaseCcy = 0;
                        }
                        else
                        {
                            objCust_Hol_report.MarketValue_BaseCcy = Convert.ToDecimal(custdata.Rows[i]["Market_Value"].ToString());
                        }
                        // Market_Value_LCYE is parsed into the property named MarketValue.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Market_Value_LCYE"].ToString()))
                        {
                            objCust_Hol_report.MarketValue = 0;
                        }
                        else
                        {
                            objCust_Hol_report.MarketValue = Convert.ToDecimal(custdata.Rows[i]["Market_Value_LCYE"].ToString());
                        }
                        objCust_Hol_report.Processing_Date = custdata.Rows[i]["Processing_Date"].ToString();
                        // Payable follows the empty-to-zero rule.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Payable"].ToString()))
                        {
                            objCust_Hol_report.Payable = 0;
                        }
                        else
                        {
                            objCust_Hol_report.Payable = Convert.ToDecimal(custdata.Rows[i]["Payable"].ToString());
                        }
                        // Receivable follows the empty-to-zero rule.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Receivable"].ToString()))
                        {
                            objCust_Hol_report.Receivable = 0;
                        }
                        else
                        {
                            objCust_Hol_report.Receivable = Convert.ToDecimal(custdata.Rows[i]["Receivable"].ToString());
                        }

                        // MTMper and Exchange are read after the amounts; both columns must be
                        // present or the lookup throws.
                        objCust_Hol_report.MTMper = custdata.Rows[i]["MTMper"].ToString();
                        objCust_Hol_report.Exchange = custdata.Rows[i]["Exchange"].ToString();
                        StructuredNotesReport[i] = objCust_Hol_report;
                    }
                    return StructuredNotesReport;
                }
                else
                {
                    return StructuredNotesReport;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clears the shared fields on return or throw.
                I_dbConn = null;
                strSQL = null;
            }
        }
        #endregion

        #region Shares
        /// <summary>
        /// Returns one DC_Cust_Shares per row of Holdings_Shares, using the four standard filters
        /// inside a begin and commit. Column names use underscores. One LCYE value plus Payable and
        /// Receivable are parsed to decimal. The result is a zero-length array when there are no
        /// rows.
        /// </summary>
        internal DataContract.DC_Cust_Shares[] DB_get_Cust_Shares_Data(string Entity, string CustomerCif, string customer_name, string accountNo)
        {
            DataTable custdata = new DataTable();

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                custdata = new DataTable("Holdings_Shares");
                // Zero-length default used when nothing comes back.
                DC_Cust_Shares[] ShareReport = new DC_Cust_Shares[0];
                IDbDataParameter[] SP_params = new IDbDataParameter[4];
                SP_params[0] = new SqlParameter("@I_Entity_ID", Entity);
                SP_params[1] = new SqlParameter("@I_CIFNumber", CustomerCif);
                SP_params[2] = new SqlParameter("@custname", customer_name);
                SP_params[3] = new SqlParameter("@accno", accountNo);

                I_dbConn.BeginTransaction(OnErrorAction.DoNothing);
                custdata = I_dbConn.GetDataTableFromStProc("Holdings_Shares", SP_params);
                I_dbConn.CommitTransaction(OnErrorAction.DoNothing, true);

                if (custdata.Rows.Count > 0)
                {
                    ShareReport = new DC_Cust_Shares[custdata.Rows.Count];

                    for (int i = 0; i <= custdata.Rows.Count - 1; i++)
                    {
                        DC_Cust_Shares objCust_Hol_report = new DC_Cust_Shares();
                        objCust_Hol_report.CustomerCIF = custdata.Rows[i]["Customer_CIF"].ToString();
                        objCust_Hol_report.CustomerName = custdata.Rows[i]["Customer_Name"].ToString();
                        objCust_Hol_report.AccountName = custdata.Rows[i]["Account_Name"].ToString();
                        objCust_Hol_report.AccountNumber = custdata.Rows[i]["Account_Number"].ToString();
                        objCust_Hol_report.Pledge_Indicator = custdata.Rows[i]["Pledge_Indicator"].ToString();
                        objCust_Hol_report.ShareName = custdata.Rows[i]["Shares_Name"].ToString();
                        objCust_Hol_report.TradeDate = custdata.Rows[i]["Trade_Date"].ToString();
                        objCust_Hol_report.MarketCodeDesc = custdata.Rows[i]["Market_Code_Description"].ToString();
                        objCust_Hol_report.ISINCode = custdata.Rows[i]["ISIN_Code"].ToString();
                        objCust_Hol_report.StockCode = custdata.Rows[i]["Stock_Code"].ToString();
                        // Quantity is kept as the procedure's text, so any fractional or grouped
                        // formatting passes through as is.
                        objCust_Hol_report.Quantity = custdata.Rows[i]["Quantity"].ToString();
                        objCust_Hol_report.BaseCcy = custdata.Rows[i]["Base_Currency"].ToString();
                        objCust_Hol_report.AvgCostPrice = custdata.Rows[i]["Average_Cost_Price"].ToString();
                        objCust_Hol_report.NetCostValue = custdata.Rows[i]["Net_Cost_Value"].ToString();
                        // The accumulated dividend column name has a lower-case "dividend"; name
                        // matching ignores case when only one column fits.
                        objCust_Hol_report.AccCashDividend = custdata.Rows[i]["Accumulated_Cash_dividend"].ToString();
                        objCust_Hol_report.MarketPriceBaseCcy = custdata.Rows[i]["Market_Price"].ToString();
                        objCust_Hol_report.MarketValueBaseCcy = custdata.Rows[i]["Market_Value"].ToString();
                        // The LCYE decimal for a share row is read from the Market_Price_LCYE
                        // column. Traced: DBNull gives 0, and "12.75" gives 12.75m.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Market_Price_LCYE"].ToString()))
                        {
                            objCust_Hol_report.MarketValue_LCYE = 0;
                        }
                        else
                        {
                            objCust_Hol_report.MarketValue_LCYE = Convert.ToDecimal(custdata.Rows[i]["Market_Price_LCYE"].ToString());
                        }
                        objCust_Hol_report.MarketExchangeRate = custdata.Rows[i]["Market_Exchange_Rate"].ToString();
                        // Profit and loss and total return figures are copied as text.
                        objCust_Hol_report.UnrealizedPNLAmt = custdata.Rows[i]["Unrealised_PL_Amount"].ToString();
                        objCust_Hol_report.TotalReturnAmt = custdata.Rows[i]["Total_Return_Amount"].ToString();
                        objCust_Hol_report.UnrealizedPNLPer = custdata.Rows[i]["Unrealised_PL_PC"].ToString();
                        objCust_Hol_report.TotalReturnPer_LCYE = custdata.Rows[i]["Total_Return_PC"].ToString();
                        objCust_Hol_report.Processing_Date = custdata.Rows[i]["Processing_Date"].ToString();
                        // Payable follows the empty-to-zero rule.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Payable"].ToString()))
                        {
                            objCust_Hol_report.Payable = 0;
                        }
                        else
                        {
                            objCust_Hol_report.Payable = Convert.ToDecimal(custdata.Rows[i]["Payable"].ToString());
                        }
                        // Receivable follows the empty-to-zero rule.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Receivable"].ToString()))
                        {
                            objCust_Hol_report.Receivable = 0;
                        }
                        else
                        {
                            objCust_Hol_report.Receivable = Convert.ToDecimal(custdata.Rows[i]["Receivable"].ToString());
                        }
                        // Row order is kept in the array.
                        ShareReport[i] = objCust_Hol_report;
                    }

                    return ShareReport;
                }
                else
                {
                    return ShareReport;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clears the shared fields on both exit paths.
                I_dbConn = null;
                strSQL = null;
            }
        }

        #endregion

        /// <summary>
        /// Sends a whole DataTable plus a login id to USP_UT_CustomerHoldings and returns the
        /// accessor's boolean result. No transaction is opened here, and with no finally the field
        /// keeps this accessor after the call.
        /// </summary>
        internal bool Call_SP(DataTable dt, string strlID)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] SP_params = new IDbDataParameter[2];
                // ADO.NET infers a table-valued (Structured) parameter from a DataTable value; the
                // table's columns are matched to the user-defined table type by position, so their
                // order and types must fit that type.
                SP_params[0] = new SqlParameter("@UDT_UT_CustomerHoldings", dt);
                SP_params[1] = new SqlParameter("@LoginID", strlID);

                return I_dbConn.ExecuteStoredProc("USP_UT_CustomerHoldings", SP_params);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the table from USP_Get_Portfolio_Summary_Headers for one entity; there is no
        /// finally, so the shared accessor field stays set afterwards.
        /// </summary>
        internal DataTable DB_Get_Portfolio_Summary_Headers(string strEntityID)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] SP_Params = new IDbDataParameter[1];
                // The entity id passes through Core_String.gFixSQLString and is bound as a
                // DbType.String input parameter built by the accessor.
                SP_Params[0] = I_dbConn.GetINParameter("@EntityID", Core_String.gFixSQLString(strEntityID), DbType.String);
                return I_dbConn.GetDataTableFromStProc("USP_Get_Portfolio_Summary_Headers", SP_Params);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns one DC_Get_Insurance per row of Holdings_Insurance, with the same four filters
        /// and transaction wrapping as the other holdings reads. Policy, premium, life-assured and
        /// owner fields are mostly copied as text. Any exception is rethrown as is, and the shared
        /// fields are not cleared afterwards.
        /// </summary>
        internal DataContract.DC_Get_Insurance[] Get_Insurance_Data(string Entity, string CustomerCif, string customer_name, string accountNo)
        {
            DataTable custdata = new DataTable();

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                custdata = new DataTable("Holdings_Insurance");
                // Zero-length default for an empty result.
                DC_Get_Insurance[] dcGetInsuranceData = new DC_Get_Insurance[0];
                IDbDataParameter[] SP_params = new IDbDataParameter[4];
                SP_params[0] = new SqlParameter("@I_Entity_ID", Entity);
                SP_params[1] = new SqlParameter("@I_CIFNumber", CustomerCif);
                SP_params[2] = new SqlParameter("@custname", customer_name);
                SP_params[3] = new SqlParameter("@accno", accountNo);

                I_dbConn.BeginTransaction(OnErrorAction.DoNothing);
                custdata = I_dbConn.GetDataTableFromStProc("Holdings_Insurance", SP_params);
                I_dbConn.CommitTransaction(OnErrorAction.DoNothing, true);

                if (custdata.Rows.Count > 0)
                {
                    dcGetInsuranceData = new DC_Get_Insurance[custdata.Rows.Count];
                    for (int i = 0; i <= custdata.Rows.Count - 1; i++)
                    {
                        DC_Get_Insurance objInsuranceReport = new DC_Get_Insurance();
                        objInsuranceReport.Customer_CIF = custdata.Rows[i]["Customer_CIF"].ToString();
                        objInsuranceReport.Customer_Name = custdata.Rows[i]["Customer_Name"].ToString();
                        objInsuranceReport.Policy_Name = custdata.Rows[i]["Policy_Name"].ToString();
                        objInsuranceReport.Policy_Number = custdata.Rows[i]["Policy_Number"].ToString();
                        objInsuranceReport.Insurer = custdata.Rows[i]["Insurer"].ToString();
                        objInsuranceReport.Policy_Currency = custdata.Rows[i]["Policy_Currency"].ToString();
                        // Sum assured and face values are copied as text in both currencies; only
                        // the LCYE sum assured is parsed below.
                        objInsuranceReport.Sum_Assured_BaseCcy = custdata.Rows[i]["Sum_Assured_BaseCcy"].ToString();
                        objInsuranceReport.Face_Value_BaseCcy = custdata.Rows[i]["Face_Value_BaseCcy"].ToString();
                        objInsuranceReport.Face_Value_LCYECcy = custdata.Rows[i]["Face_Value_LCYECcy"].ToString();
                        objInsuranceReport.Policy_Tenor = custdata.Rows[i]["Policy_Tenor"].ToString();
                        objInsuranceReport.Premium_Amount = custdata.Rows[i]["Premium_Amount"].ToString();
                        objInsuranceReport.Premium_Tenor = custdata.Rows[i]["Premium_Tenor"].ToString();
                        objInsuranceReport.Premium_Payment_Mode = custdata.Rows[i]["Premium_Payment_Mode"].ToString();
                        objInsuranceReport.Policy_Inception_Date = custdata.Rows[i]["Policy_Inception_Date"].ToString();
                        objInsuranceReport.Maturity_Date = custdata.Rows[i]["Maturity_Date"].ToString();
                        objInsuranceReport.Surrender_Value_BaseCcy = custdata.Rows[i]["Surrender_Value_BaseCcy"].ToString();
                        // Traced: DBNull gives 0, and "200000" gives 200000m.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Sum_Assured_LCYECcy"].ToString()))
                        {
                            objInsuranceReport.Sum_Assured_LCYECcy = 0;
                        }
                        else
                        {
                            objInsuranceReport.Sum_Assured_LCYECcy = Convert.ToDecimal(custdata.Rows[i]["Sum_Assured_LCYECcy"].ToString());
                        }
                        // Unlike the other LCYE columns, an empty surrender value is not turned
                        // into 0; the property is assigned a parsed decimal only when the text is
                        // non-empty.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Surrender_Value_LCYECcy"].ToString()))
                        {
                            if (custdata.Rows[i]["Surrender_Value_LCYECcy"] == null)
                            {
                                objInsuranceReport.Surrender_Value_LCYECcy = null;
                            }
                        }
                        else
                        {
                            // Non-empty text is parsed with the current culture; non-numeric text
                            // throws FormatException.
                            objInsuranceReport.Surrender_Value_LCYECcy = Convert.ToDecimal(custdata.Rows[i]["Surrender_Value_LCYECcy"].ToString());
                        }
                        objInsuranceReport.Market_Exchange_Rate = custdata.Rows[i]["Market_Exchange_Rate"].ToString();
                        // Up to two life-assured names and ID numbers and one policy owner are
                        // read, and each column must exist even when the cell is empty.
                        objInsuranceReport.Life_Assured_1_Name = custdata.Rows[i]["Life_Assured_1_Name"].ToString();
                        objInsuranceReport.Life_Assured_1_Legal_ID_number = custdata.Rows[i]["Life_Assured_1_Legal_ID_number"].ToString();
                        objInsuranceReport.Life_Assured_2_Name = custdata.Rows[i]["Life_Assured_2_Name"].ToString();
                        objInsuranceReport.Life_Assured_2_Legal_ID_number = custdata.Rows[i]["Life_Assured_2_Legal_ID_number"].ToString();
                        objInsuranceReport.Policy_Owner_1_Name = custdata.Rows[i]["Policy_Owner_1_Name"].ToString();
                        objInsuranceReport.Policy_Owner_1_Legal_ID_number = custdata.Rows[i]["Policy_Owner_1_Legal_ID_number"].ToString();
                        objInsuranceReport.Next_premium_due_date = custdata.Rows[i]["Next_premium_due_date"].ToString();
                        objInsuranceReport.Premium_policy_status = custdata.Rows[i]["Premium_policy_status"].ToString();
                        objInsuranceReport.Outstanding_premium_due_amount = custdata.Rows[i]["Outstanding_premium_due_amount"].ToString();
                        objInsuranceReport.Policy_Risk_Status = custdata.Rows[i]["Policy_Risk_Status"].ToString();
                        objInsuranceReport.Policy_Risk_Commencement_Date = custdata.Rows[i]["Policy_Risk_Commencement_Date"].ToString();
                        // Processing_date is written with a lower-case d; column lookup ignores
                        // case when only one column matches.
                        objInsuranceReport.Processing_date = custdata.Rows[i]["Processing_date"].ToString();
                        // Payable follows the empty-to-zero rule.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Payable"].ToString()))
                        {
                            objInsuranceReport.Payable = 0;
                        }
                        else
                        {
                            objInsuranceReport.Payable = Convert.ToDecimal(custdata.Rows[i]["Payable"].ToString());
                        }
                        // Receivable follows the empty-to-zero rule.
                        if (string.IsNullOrEmpty(custdata.Rows[i]["Receivable"].ToString()))
                        {
                            objInsuranceReport.Receivable = 0;
                        }
                        else
                        {
                            objInsuranceReport.Receivable = Convert.ToDecimal(custdata.Rows[i]["Receivable"].ToString());
                        }
                        dcGetInsuranceData[i] = objInsuranceReport;
                    }
                    return dcGetInsuranceData;
                }
                else
                {
                    return dcGetInsuranceData;
                }
            }
            catch (Exception)
            {
                // A bare throw passes on the original exception with its stack trace; no rollback
                // is issued in this method.
                throw;
            }
        }

        /// <summary>
        /// Maps a CIF number to a CustomerID in two steps: the subquery finds the AH_Doc_ID for
        /// that CIF in the common database's Account_Holder, and the outer query takes the
        /// CustomerID whose ExternalId equals it in the customer database.
        /// </summary>
        internal string DB_GetCustIDfromCIF(string CIFNO)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                IDbDataParameter[] SP_Params = new IDbDataParameter[1];
                // A null CIF is bound as an empty string.
                SP_Params[0] = new SqlParameter("@CIFNO", CIFNO ?? string.Empty);
                // The database names come from PELRORIO_DBN at call time and are joined into the
                // text in "db..table" form, which uses the default schema; only the CIF value is a
                // parameter.
                strSQL.AppendLine("select CustomerID from " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails WITH(NOLOCK) ");

                // A subquery used with "=" must yield at most one row, or SQL Server raises an
                // error. With no row it yields NULL and nothing matches. "in(@CIFNO)" with one
                // parameter compares against a single value, so "A,B" is matched as one literal.
                strSQL.AppendLine("where ExternalId=(select AH_Doc_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder where AH_CIF_NO in(@CIFNO))");
                return I_dbConn.ExecuteStringScalar(strSQL.ToString(), SP_Params, "");
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns, for one CIF, the summed benchmark allocation per scheme by walking from the
        /// account holder to the customer, the customer's misc record, the benchmark, its
        /// allocations and the scheme names.
        /// </summary>
        internal DataTable DB_GetGraphDataForAllocation(string CIFNO)
        {
            try
            {
                var dtResult = new DataTable("dt");

                IDbDataParameter[] SP_PARAM = new IDbDataParameter[4];
                // Only the first slot of this parameter array is filled, with the CIF used in the
                // WHERE clause.
                SP_PARAM[0] = new SqlParameter("@CIFNO", CIFNO);

                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();
                // Allocations are converted to float before summing. For example, two rows for one
                // scheme holding 40 and 20 give a single row with BA_Allocation 60.
                strSQL.AppendLine("select ba.BA_Scheme_Id,SC.Scheme_Name,sum(convert(float,BA.BA_Allocation)) BA_Allocation ");
                strSQL.AppendLine("from " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder AH with(nolock) left join ");
                // Here the customer is matched on AH_CIF_NO = ExternalId, while
                // DB_GetCustIDfromCIF matches ExternalId against AH_Doc_ID.
                strSQL.AppendLine(PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD with(nolock) on AH.AH_CIF_NO=CD.ExternalId left join ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM with(nolock) on CD.CustomerID=CDM.CDM_Customer_Id left join ");
                // The benchmark is chosen through CDM_Misc2, the same column that
                // DB_GetCustomerInvestObjective returns as custObjective.
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Benchmark_Master BM with(nolock) on CDM.CDM_Misc2=bm.Benchmark_misc1 left join ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Benchmark_Allocation BA with(nolock) on BM.Benchmark_Id=BA.Benchmark_Id left join  ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC with(nolock) on  BA.BA_Scheme_Id=sc.Scheme_Code ");
                // The filter is on the account holder table, so an unknown CIF gives no rows. A
                // holder with no benchmark still yields one group whose scheme id, name and sum
                // are NULL, because every join is a left join.
                strSQL.AppendLine("where ah.AH_CIF_NO=@CIFNO  ");
                strSQL.AppendLine("group by ba.BA_Scheme_Id,SC.Scheme_Name ");

                // Runs the built text as a plain query with the CIF parameter and returns the
                // grouped table.
                return I_dbConn.GetDataTable(strSQL.ToString(), SP_PARAM);
            }
            catch
            {
                throw;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the table from SP_Get_Benchmark_Allocation for a CIF, benchmark name and
        /// investment objective, and clears the shared fields afterwards.
        /// </summary>
        internal DataTable DB_GetChartData(string CIFNO, string benchmark, string investmentobjective)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                DataTable custdata = new DataTable("Holdings_UT");
                DataContract.DC_GetUTData[] dcGetUTD = new DataContract.DC_GetUTData[0];
                IDbDataParameter[] SP_params = new IDbDataParameter[3];
                SP_params[0] = new SqlParameter("@CIFNO", CIFNO);
                SP_params[1] = new SqlParameter("@BenchmarkName", benchmark);
                SP_params[2] = new SqlParameter("@investmentobjective", investmentobjective);

                // The three values go to the procedure as they are; none is defaulted when null.
                return I_dbConn.GetDataTableFromStProc("SP_Get_Benchmark_Allocation", SP_params);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns compound annualized returns from SP_Compound_Annualized_Returns for a customer
        /// id and investment objective; with no finally, the shared accessor field stays set.
        /// </summary>
        internal DataTable DB_GetCompound_AR(string strCustomerId, string strInvObjective)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] SP_Params = new IDbDataParameter[2];

                SP_Params[0] = new SqlParameter("@CustomerId", strCustomerId);
                SP_Params[1] = new SqlParameter("@Investment_Objective", strInvObjective);

                return I_dbConn.GetDataTableFromStProc("SP_Compound_Annualized_Returns", SP_Params);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns calendar-year returns from SP_Calendar_Year_Returns, taking the same two inputs
        /// as the compound-returns call.
        /// </summary>
        internal DataTable DB_GetCalendar_YR(string strCustomerId, string strInvObjective)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] SP_Params = new IDbDataParameter[2];
                SP_Params[0] = new SqlParameter("@CustomerId", strCustomerId);
                SP_Params[1] = new SqlParameter("@Investment_Objective", strInvObjective);

                return I_dbConn.GetDataTableFromStProc("SP_Calendar_Year_Returns", SP_Params);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal DataTable DB_Alert_Feed(string strCustomerId, string strEntityId)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] SP_Params = new IDbDataParameter[2];
                SP_Params[0] = new SqlParameter("@CIFNO", strCustomerId);
                SP_Params[1] = new SqlParameter("@EntityId", strEntityId);

                return I_dbConn.GetDataTableFromStProc("SP_KYC_Alert_Feed", SP_Params);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns Data_type, Data_value and Misc1 rows from the common database's Common_Data
        /// table for one data type, and clears the shared fields afterwards.
        /// </summary>
        internal DataTable DB_GetCommonData(string datatype)
        {
            var dtResult = new DataTable();

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();
                IDbDataParameter[] SP_Params = new IDbDataParameter[1];
                // A null data type is bound as an empty string, which matches only rows whose
                // Data_Type is empty.
                SP_Params[0] = new SqlParameter("@DataType", datatype ?? string.Empty);
                // The common database name is put into the SQL text, and the data type is bound as
                // a parameter.
                strSQL.AppendLine("select Data_type,Data_value,Misc1 from " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH(NOLOCK) ");

                strSQL.AppendLine("where Data_Type=@DataType");
                return dtResult = I_dbConn.GetDataTable(strSQL.ToString(), SP_Params);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the table from SP_Get_Benchmark_Allocation_Expected_Return; it takes the same
        /// three inputs as DB_GetChartData but calls a different procedure.
        /// </summary>
        internal DataTable DB_GetExpectedReturn(string CIFNO, string benchmark, string investmentobjective)
        {
            var dtResult = new DataTable();

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] SP_params = new IDbDataParameter[3];
                SP_params[0] = new SqlParameter("@CIFNO", CIFNO);
                SP_params[1] = new SqlParameter("@BenchmarkName", benchmark);
                SP_params[2] = new SqlParameter("@investmentobjective", investmentobjective);

                // The procedure's table is returned directly to the caller.
                return I_dbConn.GetDataTableFromStProc("SP_Get_Benchmark_Allocation_Expected_Return", SP_params);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the risk and return table from PMS_Get_RISK_Return for a customer id and a from
        /// and to date, all bound as strings.
        /// </summary>
        internal DataTable DB_Get_AUM1(string CustomerID, string fromDate, string toDate)
        {
            // The accessor is fetched before the try, so a failure here leaves the method without
            // running the finally below.
            I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            DataTable dtAUMResult = new DataTable();
            IDbDataParameter[] SP_params_ = new IDbDataParameter[1];
            try
            {
                Array.Resize(ref SP_params_, 14);
                SP_params_[0] = I_dbConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                SP_params_[1] = I_dbConn.GetINParameter("@fromDate", fromDate, DbType.String);
                // ToString on the incoming string returns the same text; a null toDate throws
                // NullReferenceException here, which is rethrown.
                SP_params_[2] = I_dbConn.GetINParameter("@toDate", toDate.ToString(), DbType.String);

                // The date strings reach the procedure unchanged; any date parsing happens on the
                // database side.
                dtAUMResult = I_dbConn.GetDataTableFromStProc("PMS_Get_RISK_Return", SP_params_);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }

            return dtAUMResult;
        }

        /// <summary>
        /// Returns the rows of the GetAccountNosFromCIF_Portfolio table-valued function for one
        /// CIF.
        /// </summary>
        internal DataTable DB_Get_AccountNo_ForCIF(string CIFNo)
        {
            I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            var dtResult = new DataTable();
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] SP_Param = new IDbDataParameter[1];
                SP_Param[0] = new SqlParameter("@CIFNo", CIFNo);

                // The function name has no database prefix, so it resolves in whatever database
                // the accessor's connection is using.
                dtResult = I_dbConn.GetDataTable("select * from GetAccountNosFromCIF_Portfolio (@CIFNo)", SP_Param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
            return dtResult;
        }

        /// <summary>
        /// Returns the customer's objective, cdm_misc2 aliased as custObjective, from
        /// CustomerDetails_Misc. This is the only method that asks the factory for the customer
        /// database accessor.
        /// </summary>
        internal DataTable DB_GetCustomerInvestObjective(string CustomerId)
        {
            var dtCustomerResult = new DataTable();

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                strSQL = new StringBuilder();
                IDbDataParameter[] SP_Params = new IDbDataParameter[1];
                // A null customer id is bound as an empty string.
                SP_Params[0] = new SqlParameter("@CustomerId", CustomerId ?? string.Empty);
                strSQL.AppendLine("select cdm_misc2 as custObjective from " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc WITH(NOLOCK) ");

                strSQL.AppendLine("where CDM_Customer_Id=@CustomerId");

                return dtCustomerResult = I_dbConn.GetDataTable(strSQL.ToString(), SP_Params);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the table from Portfolio_AUM for one customer id; the shared fields are not
        /// cleared afterwards.
        /// </summary>
        internal DataTable DB_Get_AUM(string strCustomerId)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] SP_Params = new IDbDataParameter[1];
                SP_Params[0] = new SqlParameter("@CustomerId", strCustomerId);

                return I_dbConn.GetDataTableFromStProc("Portfolio_AUM", SP_Params);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Calls Portfolio_PRR with the same four filter parameters as the holdings procedures, but
        /// without a transaction, and returns the raw table without mapping.
        /// </summary>
        internal DataTable DB_Get_PRR(string strEntityID, string strCustomerId, string strCustName, string strAccNo)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] SP_Params = new IDbDataParameter[4];

                SP_Params[0] = new SqlParameter("@I_Entity_ID", strEntityID);
                SP_Params[1] = new SqlParameter("@I_CIFNumber", strCustomerId);
                SP_Params[2] = new SqlParameter("@custname", strCustName);
                SP_Params[3] = new SqlParameter("@accno", strAccNo);

                return I_dbConn.GetDataTableFromStProc("Portfolio_PRR", SP_Params);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the CustomerName stored for a CustomerID in the customer database's
        /// CustomerDetails, read as a single string.
        /// </summary>
        internal string DB_GetCustNameFromID(string CustomerID)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                IDbDataParameter[] SP_Params = new IDbDataParameter[1];
                // A null id is bound as an empty string.
                SP_Params[0] = new SqlParameter("@CustomerID", CustomerID ?? string.Empty);
                strSQL.AppendLine("select CustomerName from " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails WITH(NOLOCK) ");

                strSQL.AppendLine("where CustomerID =@CustomerID");

                return I_dbConn.ExecuteStringScalar(strSQL.ToString(), SP_Params, "");
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the benchmark name linked to a customer through CDM_BenchmarkID as a single
        /// string; there is no finally, so the shared fields stay set.
        /// </summary>
        internal string DB_Get_Benchmark(string CustomerID)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                var IDbParam_Params = new IDbDataParameter[1];
                IDbParam_Params[0] = new SqlParameter("@CustomerID", CustomerID);
                // DISTINCT collapses duplicate names, so a customer with several misc rows
                // pointing at one benchmark yields that name once.
                strSQL.AppendLine("select distinct Benchmark_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..Benchmark_Master BM WITH(NOLOCK) inner join  " + PELRORIO_DBN.Instance().CustomerDbName + "..customerdetails_misc CDM WITH(NOLOCK)  ");

                // The customer filter sits in the ON clause of an inner join, which has the same
                // effect as a WHERE condition.
                strSQL.AppendLine("on BM.Benchmark_Id=cdm.CDM_BenchmarkID and cdm.CDM_Customer_Id=@CustomerID ");

                return I_dbConn.ExecuteStringScalar(strSQL.ToString(), IDbParam_Params, "");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Fills a DataSet from Dashboard_SectorWise_Holding for an asset class and customer id,
        /// using a local accessor and command rather than the shared fields.
        /// </summary>
        internal DataSet DB_Get_StockSector_Chart_Data(string assetclass, string CustomerID)
        {
            try
            {
                DataSet dataSet = new DataSet();
                string commandText = "";
                // The command object is built here and handed to FillDataSet with the parameters
                // below.
                IDbCommand dbCommand = new SqlCommand();
                IFINIQDBAccess ifiniqdbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] sqlParameterArray = new IDbDataParameter[2];
                sqlParameterArray[0] = new SqlParameter("@assetclass", assetclass);
                sqlParameterArray[1] = new SqlParameter("@CustomerID", CustomerID);
                commandText = "Dashboard_SectorWise_Holding";
                // The command's connection comes from a second GetAccessor call, while the fill
                // runs through the accessor created above.
                dbCommand.Connection = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).FINIQDBConnection();
                dbCommand.CommandText = commandText;
                // Marking the command as a stored procedure makes the command text the procedure
                // name rather than a SQL batch.
                dbCommand.CommandType = CommandType.StoredProcedure;
                // Results go into a table named "Table" inside the returned DataSet.
                ifiniqdbAccess.FillDataSet(dataSet, dbCommand, sqlParameterArray, "Table");
                return dataSet;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the CIF for an integer customer id by calling the scalar function
        /// GetCIFfromCustomerID.
        /// </summary>
        internal string DB_GetCIF(int CustomerID)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                IDbDataParameter[] CP_param = new IDbDataParameter[1];
                // The integer is sent as its string form, for example 42 becomes "42".
                CP_param[0] = new SqlParameter("@CustomerID", CustomerID.ToString());
                // The function is called as dbo.GetCIFfromCustomerID without a database name, so
                // it resolves in the accessor's current database.
                strSQL.AppendLine("select dbo.GetCIFfromCustomerID(@CustomerID)");

                return I_dbConn.ExecuteStringScalar(strSQL.ToString(), CP_param, "");
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        internal DataTable DB_Get_OtherTransationsData(string FromDate, string ToDate, string customer_name)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] SP_params = new IDbDataParameter[3];
                SP_params[0] = new SqlParameter("@FromDate", FromDate);
                SP_params[1] = new SqlParameter("@ToDate", ToDate);
                SP_params[2] = new SqlParameter("@ClientID", customer_name);
                return I_dbConn.GetDataTableFromStProc("Customerwise_All_Deals_List", SP_params);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs Holdings_XAUGold with the four standard filters between a begin and a commit, and
        /// returns the raw table without mapping it to a contract.
        /// </summary>
        internal DataTable DB_Get_XAUGold_Data(string Entity, string CustomerCif, string customer_name, string accountNo)
        {
            var custdata = new DataTable();

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                custdata = new DataTable("Holdings_XAUGold");
                IDbDataParameter[] SP_params = new IDbDataParameter[4];
                SP_params[0] = new SqlParameter("@I_Entity_ID", Entity);
                SP_params[1] = new SqlParameter("@I_CIFNumber", CustomerCif);
                SP_params[2] = new SqlParameter("@custname", customer_name);
                SP_params[3] = new SqlParameter("@accno", accountNo);

                // The read is wrapped in a transaction like the typed holdings methods, but a
                // failure here is rethrown with no rollback call.
                I_dbConn.BeginTransaction(OnErrorAction.DoNothing);
                custdata = I_dbConn.GetDataTableFromStProc("Holdings_XAUGold", SP_params);
                I_dbConn.CommitTransaction(OnErrorAction.DoNothing, true);

                return custdata;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns benchmark_misc1, benchmark_id and benchmark_name for the benchmark whose name
        /// equals the upper-cased cdm_misc3 of the given customer.
        /// </summary>
        internal DataTable DB_GetModelPortfolioDetails(string strCustomerId)
        {
            DataTable dtCustomerResult = new DataTable();
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();
                IDbDataParameter[] SP_Params = new IDbDataParameter[1];
                // A null customer id is bound as an empty string.
                SP_Params[0] = new SqlParameter("@CustomerId", strCustomerId ?? string.Empty);
                strSQL.AppendLine("select benchmark_misc1,benchmark_id, benchmark_name from " + PELRORIO_DBN.Instance().CommonDBName + "..benchmark_master BM with(nolock) join ");
                // The benchmark is matched on its name equal to the upper-cased cdm_misc3 value,
                // not on an id column.
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CustomerDbName + "..customerdetails_misc  CDM with(nolock) on bm.benchmark_name = upper(cdm.cdm_misc3) ");
                // The subquery reads the same customer's cdm_misc3, so it must return at most one
                // row, or SQL Server raises an error for the "=" comparison.
                strSQL.AppendLine(" and cdm.cdm_misc3=upper((select cdm.cdm_misc3 from " + PELRORIO_DBN.Instance().CustomerDbName + "..customerdetails_misc CDM with(nolock) where cdm_customer_id =@CustomerId)) and cdm.cdm_customer_id =@CustomerId");
                dtCustomerResult = I_dbConn.GetDataTable(strSQL.ToString(), SP_Params);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }

            return dtCustomerResult;
        }

        /// <summary>
        /// Returns the portfolio name from the scalar function GetCustomerPortfolio in the common
        /// database for a customer id and investment objective.
        /// </summary>
        internal string DB_GetPortfolioName(string Customer_ID, string InvestmentObj)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                var parameterList = new List<IDbDataParameter>();

                strSQL.AppendLine(" select ");
                strSQL.AppendLine("  " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.GetCustomerPortfolio(@Customer_ID,@InvestmentObj) ");

                // Both values are bound as DbType.String inputs built by the accessor, in the
                // order the function takes them.
                parameterList.Add(I_dbConn.GetINParameter("@Customer_ID", Customer_ID, DbType.String));
                parameterList.Add(I_dbConn.GetINParameter("@InvestmentObj", InvestmentObj, DbType.String));

                return I_dbConn.ExecuteStringScalar(strSQL.ToString(), parameterList.ToArray(), "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Returns the group id for a customer from the scalar function Get_GroupIDForCustomer in
        /// the common database.
        /// </summary>
        internal string DB_GetGroupIDForCustomer(string Customer_ID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                var parameterList = new List<IDbDataParameter>();

                strSQL.AppendLine(" select ");
                strSQL.AppendLine("  " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Get_GroupIDForCustomer(@CustID) ");

                // The customer id is bound as @CustID, the name used in the SQL text above.
                parameterList.Add(I_dbConn.GetINParameter("@CustID", Customer_ID, DbType.String));

                return I_dbConn.ExecuteStringScalar(strSQL.ToString(), parameterList.ToArray(), "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Returns a configuration value by name from the scalar function Get_Configvalue in the
        /// common database.
        /// </summary>
        internal string Get_Configvalue(string configName)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                var parameterList = new List<IDbDataParameter>();

                strSQL.AppendLine(" select ");
                strSQL.AppendLine("  " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Get_Configvalue(@configName) ");

                parameterList.Add(I_dbConn.GetINParameter("@configName", configName, DbType.String));

                // The function result is read as a single string and returned.
                return I_dbConn.ExecuteStringScalar(strSQL.ToString(), parameterList.ToArray(), "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Returns the table from Get_KYCFeedbackdetails for one feedback id, bound as a
        /// DbType.String input.
        /// </summary>
        internal DataTable Get_KYCFeedbackdetails(string FeedbackID)
        {
            DataTable Returndata = new DataTable();
            // This local StringBuilder has the same name as the field, so the field is neither set
            // nor cleared by this method.
            StringBuilder strSQL = new StringBuilder();
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] SP_Params = new IDbDataParameter[1];
                SP_Params[0] = I_dbConn.GetINParameter("@FeedbackID", FeedbackID, DbType.String);

                Returndata = I_dbConn.GetDataTableFromStProc("Get_KYCFeedbackdetails", SP_Params);
                return Returndata;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Only the shared accessor is cleared; the local builder is simply released when
                // the method returns.
                I_dbConn = null;
            }
        }
    }
}
