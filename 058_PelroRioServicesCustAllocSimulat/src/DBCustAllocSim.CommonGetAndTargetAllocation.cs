/*
 * Reads customer, configuration, allocation, trading and price data from the databases through
 * accessors from PELRORIO_DB_FACTORY, and returns each result as a string, a DataTable or a
 * DataSet. Every method follows the same path: get an accessor, build bound parameters, then run
 * either SQL text (often a call to a scalar function) or a stored procedure. The work goes through
 * the shared instance fields objDBAcc, oparam, strSQL and param, which a method sets at its start
 * and, in most methods, clears in a finally block. Two calls on the same instance therefore use
 * the same fields, and one method's cleanup can affect what the next one finds. Catch blocks only
 * rethrow, so callers see every database error.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace PelroRio.Services.CustAllocSimulation
{
    partial class DBCustAllocSim
    {
        #region Common_Get

        /// <summary>
        /// Returns the customer's print name from the scalar function GetCustomerPrintName in the
        /// common database, as a string.
        /// </summary>
        internal string DB_GetCustomerPrintName(string sCustomerId)
        {
            try
            {
                // Paired with WriteMethodEndDebugSymbol in the finally block, so the end marker is
                // written even when the query throws.
                oLogger.WriteMethodBeginDebugSymbol();

                oparam = new List<IDbDataParameter>();

                // A new accessor is taken from the factory on every call, not reused from an
                // earlier call, because the finally block of each method sets objDBAcc back to
                // null.
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();

                // The customer id is bound as a string parameter and is not joined into the SQL
                // text.
                oparam.Add(
                    objDBAcc.GetINParameter(@"@CustomerId", sCustomerId, DbType.String)
                );

                strSQL.AppendLine(@"SELECT [dbo].[GetCustomerPrintName] (@CustomerId) GO ");

                // The single value from the SELECT comes back through ExecuteStringScalar, so the
                // caller gets a string even when the function returns a number or a date.
                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), "");
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Clearing the shared fields here leaves objDBAcc null once the call ends. The
                // Target_Allocation methods depend on this when they test objDBAcc for null before
                // creating an accessor.
                oparam = null;

                objDBAcc = null;
                strSQL = null;

                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Same steps as DB_GetCustomerPrintName, but the value comes from the scalar function
        /// GetCustomerNameFromId.
        /// </summary>
        internal string DB_GetCustomerName(string sCustomerId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                oparam = new List<IDbDataParameter>();

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();

                oparam.Add(
                    objDBAcc.GetINParameter(@"@CustomerId", sCustomerId, DbType.String)
                );

                strSQL.AppendLine(@"SELECT [dbo].[GetCustomerNameFromId] (@CustomerId) GO ");

                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), "");
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oparam = null;

                objDBAcc = null;
                strSQL = null;

                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Returns the customer's group id from Get_GroupIDForCustomer. The function name is
        /// qualified with the common database name, so the call resolves there whichever database
        /// the accessor's connection starts in.
        /// </summary>
        internal string DB_GetGroupIDForCustomer(string Customer_ID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                strSQL = new StringBuilder();

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oparam = new List<IDbDataParameter>();

                // The common database name comes from PELRORIO_DBN and is joined into the SQL
                // text, so it cannot be a bound parameter. Only the customer id is bound.
                strSQL.AppendLine(@"SELECT " + PELRORIO_DBN.Instance().CommonDBName + @".dbo.Get_GroupIDForCustomer(@CustID) ");

                oparam.Add(
                    objDBAcc.GetINParameter(@"@CustID", Customer_ID, DbType.String));

                // The parameter is added after the SQL text is built. Order does not matter here,
                // because nothing runs until ExecuteStringScalar receives both the text and the
                // array.
                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), "");
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
                oparam = null;

                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Looks up one configuration entry by name through Get_Configvalue and returns its value
        /// as a string. Callers must convert it to a number or a flag themselves.
        /// </summary>
        internal string DB_GetConfigValue(string configName)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                strSQL = new StringBuilder();

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oparam = new List<IDbDataParameter>();

                // The function is qualified with the common database name, as in
                // DB_GetGroupIDForCustomer, and only configName is bound.
                strSQL.AppendLine(@" SELECT " + PELRORIO_DBN.Instance().CommonDBName + @".dbo.Get_Configvalue(@configName) ");

                oparam.Add(
                    objDBAcc.GetINParameter(@"@configName", configName, DbType.String));

                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), "");
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
                oparam = null;

                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the id that Get_LatestFeedbackID gives for the customer.
        /// DB_GetKYCFeedbackDetails takes such an id as its input.
        /// </summary>
        internal string DB_GetLatestFeedbackId(string CustomerID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The accessor must already exist on the line above, because GetINParameter is
                // called on it while the list is being built.
                oparam = new List<IDbDataParameter>(){
                        objDBAcc.GetINParameter(@"@CustomerID", CustomerID, DbType.String),
                };
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT dbo.Get_LatestFeedbackID(@CustomerID)");
                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), "");
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                oparam = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Runs the stored procedure Get_KYCFeedbackdetails for one feedback id and returns its
        /// first result as a DataTable.
        /// </summary>
        internal DataTable DB_GetKYCFeedbackDetails(string FeedbackID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // strSQL is created here only so the finally block has something to clear. The
                // stored procedure call does not use it.
                strSQL = new StringBuilder();
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>()
                {
                    objDBAcc.GetINParameter(@"@FeedbackID", FeedbackID, DbType.String),
                };
                return objDBAcc.GetDataTableFromStProc("Get_KYCFeedbackdetails", oparam.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
                oparam = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// This method and the four after it share one pattern: one customer id in, one scalar
        /// function out, and the result returned as a string. Any numeric parsing is left to the
        /// caller.
        /// </summary>
        internal string DB_GetUpcomingPaymentsCount(string CustomerId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oparam = new List<IDbDataParameter>(){
                        objDBAcc.GetINParameter(@"@CustomerId", CustomerId, DbType.String),
                };
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT dbo.Get_Client_Upcoming_Payments_Count(@CustomerId)");

                // String.Empty here is the same value the earlier methods pass as "".
                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), String.Empty);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                oparam = null;

                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the value of Get_Client_Latest_Order_Count for the customer, as a string.
        /// </summary>
        internal string DB_GetLatestOrderCount(string CustomerId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oparam = new List<IDbDataParameter>(){
                        objDBAcc.GetINParameter(@"@CustomerId", CustomerId, DbType.String),
                };
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT dbo.Get_Client_Latest_Order_Count(@CustomerId)");

                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), String.Empty);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                oparam = null;

                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the value of Get_Client_Invested_Holdings for the customer, as a string.
        /// </summary>
        internal string DB_GetInvestedHoldings(string CustomerId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oparam = new List<IDbDataParameter>(){
                        objDBAcc.GetINParameter(@"@CustomerId", CustomerId, DbType.String),
                };
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT dbo.Get_Client_Invested_Holdings(@CustomerId)");

                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), String.Empty);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                oparam = null;

                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the value of Get_Client_Free_Cash for the customer, as a string.
        /// </summary>
        internal string DB_GetFreeCash(string CustomerId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oparam = new List<IDbDataParameter>(){
                        objDBAcc.GetINParameter(@"@CustomerId", CustomerId, DbType.String),
                };
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT dbo.Get_Client_Free_Cash(@CustomerId)");

                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), String.Empty);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                oparam = null;

                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the value of the scalar function Get_ACB_Value for the customer, as a string.
        /// </summary>
        internal string DB_GetLTVSummary(string CustomerId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oparam = new List<IDbDataParameter>(){
                        objDBAcc.GetINParameter(@"@CustomerId", CustomerId, DbType.String),
                };
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT dbo.Get_ACB_Value(@CustomerId)");

                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), String.Empty);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                oparam = null;

                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region Customer_Allocation_Simulation

        /// <summary>
        /// Reads one row of portfolio settings for a customer and portfolio description from
        /// limit_deals in the collateral database. Unlike the methods above, this one writes no
        /// debug begin or end markers.
        /// </summary>
        internal DataTable DB_GetLimitData(string I_Portfolio, string Customer_ID)
        {
            try
            {
                strSQL = new StringBuilder();
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> objParam = new List<IDbDataParameter>();

                // The generic columns char6, char9 and char8 are renamed to Benchmark, BenchmarkId
                // and Investment_Objective, so callers read the row by those names. There is no
                // ORDER BY, so when several deals match, the server decides which single row comes
                // back.
                strSQL.AppendLine(" select top(1) char6 [Benchmark], char9 [BenchmarkId], char8 [Investment_Objective], PortfolioName ");
                // WITH (NOLOCK) reads without taking shared locks, so rows that another
                // transaction is still changing can be seen before they are committed.
                strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().CollateralDBName + @"..limit_deals WITH (NOLOCK)");
                strSQL.AppendLine(@" Where  customer_id = @Customer_ID and facdesc = @I_Portfolio ");

                // Both inputs are trimmed before binding, so " 1042 " and "1042" match the same
                // rows. A null argument throws a NullReferenceException here, before any query
                // runs.
                objParam.Add(objDBAcc.GetINParameter(@"@Customer_ID", Customer_ID.ToString().Trim(), DbType.String));
                objParam.Add(objDBAcc.GetINParameter(@"@I_Portfolio", I_Portfolio.ToString().Trim(), DbType.String));

                return objDBAcc.GetDataTable(strSQL.ToString(), objParam.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Only strSQL and objDBAcc are cleared, because the parameters sit in the local
                // list objParam rather than in the shared oparam field.
                strSQL = null;
                objDBAcc = null;
            }
        }

        /// <summary>
        /// Lists the portfolio descriptions a customer has in limit_deals, each paired with its
        /// LD_ID.
        /// </summary>
        internal DataTable DB_GetFacDesc(string Customer_ID)
        {
            try
            {
                strSQL = new StringBuilder();
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> objParam = new List<IDbDataParameter>();

                // DISTINCT applies to the pair, not to FacDesc alone. A description held under
                // LD_IDs 7 and 9 appears as two rows. Null and empty descriptions are filtered
                // out.
                strSQL.AppendLine("select distinct FacDesc, LD_ID from " + PELRORIO_DBN.Instance().CollateralDBName + @"..limit_deals where Customer_ID = @Customer_ID and FacDesc is not null and FacDesc <> ''");

                objParam.Add(objDBAcc.GetINParameter("@Customer_ID", Customer_ID.ToString().Trim(), DbType.String));

                return objDBAcc.GetDataTable(strSQL.ToString(), objParam.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }

        /// <summary>
        /// Returns target allocation rows for one customer, portfolio and benchmark from the stored
        /// procedure TargetAllocationByCustomer.
        /// </summary>
        internal DataTable DB_GetTACategoryData(string CustomerId, string Portfolio, int BenchmarkId)
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oparam = new List<IDbDataParameter>(){
                                objDBAcc.GetDoubleParameter(@"@CustomerId", Convert.ToDouble(CustomerId)),
                                objDBAcc.GetINParameter(@"@Portfolio", Portfolio.Trim(), DbType.String),
                                objDBAcc.GetDoubleParameter(@"@BenchmarkId", Convert.ToDouble(BenchmarkId))
                            };

                return objDBAcc.GetDataTableFromStProc("TargetAllocationByCustomer", oparam.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objDBAcc = null;
                oparam = null;
            }
        }

        /// <summary>
        /// Runs the stored procedure USPGetInputStringForStrategies for a customer, portfolio and
        /// record date, and returns its results in a new DataSet.
        /// </summary>
        internal DataSet DB_GetRebalancingStrategiesData(string CustomerId, string Portfolio, string RecordDate)
        {
            try
            {
                DataSet dsStrategiesData = new DataSet();
                // The command is built by hand as a SqlCommand with the connection set from the
                // accessor, because FillDataSet takes a command object rather than a procedure
                // name.
                IDbCommand objCmd = new System.Data.SqlClient.SqlCommand();
                objCmd.Connection = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).FINIQDBConnection();
                objCmd.CommandText = "USPGetInputStringForStrategies";
                objCmd.CommandType = CommandType.StoredProcedure;

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // RecordDate is bound as a string, so its format is passed to the procedure
                // unchanged.
                oparam = new List<IDbDataParameter>(){
                                objDBAcc.GetINParameter(@"@CustomerId", CustomerId, DbType.String),
                                objDBAcc.GetINParameter(@"@Portfolio", Portfolio, DbType.String),
                                objDBAcc.GetINParameter(@"@RecordDate", RecordDate, DbType.String)
                            };

                // The results are loaded into dsStrategiesData under the table name "Table", which
                // is how callers find them in the returned DataSet.
                objDBAcc.FillDataSet(dsStrategiesData, objCmd, oparam.ToArray(), "Table");
                return dsStrategiesData;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objDBAcc = null;
                oparam = null;
            }
        }
        #endregion

        #region Target_Allocation
        /// <summary>
        /// Returns the distinct non-empty CDM_Misc2 values from CustomerDetails_Misc in the
        /// customer database, sorted ascending. The query takes no parameters.
        /// </summary>
        internal DataTable DB_Get_Investment_Objective_ByPortfolio()
        {
            try
            {
                // An accessor is created only when objDBAcc is null. The finally blocks of most
                // methods clear it, but DB_GetSchemeProductFromTemplate has no finally, so a call
                // to that method leaves its accessor set, and the next method here reuses it.
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strSQL = new StringBuilder();
                // The text returned by DB_Com_Methods.WNLC() is placed right after the table name
                // and before the WHERE clause, which begins with a space.
                strSQL.AppendLine("SELECT distinct CDM_Misc2 FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc ").Append(DB_Com_Methods.WNLC());
                // Excluding null and '' means a customer without a value never adds an empty entry
                // to the list.
                strSQL.Append(" where CDM_Misc2 is not null and CDM_Misc2 <> '' ORDER BY CDM_Misc2 Asc");

                return objDBAcc.GetDataTable(strSQL.ToString());
            }
            catch (Exception oEx)
            {
                throw oEx;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns target allocations for every customer that matches one benchmark, investment
        /// objective and entity, through the stored procedure TargetAllocationByPortfolio.
        /// </summary>
        internal DataTable DB_GetTargetAllocationAllCustomers(string Benchmark, string InvestmentObjective, string EntityId)
        {
            try
            {
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Each value is trimmed, passed through Core_String.gFixSQLString and then bound.
                // A null argument throws at Trim before the accessor is used.
                oparam = new List<IDbDataParameter>(){
                                objDBAcc.GetINParameter(@"@EntityId", Core_String.gFixSQLString(EntityId.Trim()), DbType.String),
                                objDBAcc.GetINParameter(@"@Benchmark", Core_String.gFixSQLString(Benchmark.Trim()), DbType.String),
                                objDBAcc.GetINParameter(@"@InvestmentObjective", Core_String.gFixSQLString(InvestmentObjective.Trim()), DbType.String)
                            };

                return objDBAcc.GetDataTableFromStProc("TargetAllocationByPortfolio", oparam.ToArray());
            }
            catch (Exception oEx)
            {
                throw oEx;
            }
            finally
            {
                objDBAcc = null;
                oparam = null;
            }
        }

        /// <summary>
        /// Returns, for one benchmark, each scheme's name and its total target allocation, summed
        /// across templates.
        /// </summary>
        internal DataTable DB_GetTargetAllocationChartData(string I_Benchmark_Id)
        {
            try
            {
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                param = null;
                this.param = new IDbDataParameter[3];

                // Only the first element of the three-slot array is set, and that element holds
                // the benchmark id. The whole array goes to GetDataTable.
                param[0] = objDBAcc.GetINParameter("@I_Benchmark_Id", I_Benchmark_Id, DbType.String);

                strSQL = new StringBuilder();
                // The outer query groups the inner rows by scheme name and sums their allocations
                // after converting them to integer. A scheme given 30 in one template and 20 in
                // another returns one row with TargetAllocation 50.
                strSQL.AppendLine("select SUM(convert(integer,a.BA_Allocation)) [TargetAllocation], MAX(a.Scheme_Name) [Scheme]  from ");
                // TOP 100 PERCENT lets the derived table carry an ORDER BY, which SQL Server
                // rejects in a subquery without TOP. It does not fix the order of the outer
                // result.
                strSQL.AppendLine("(SELECT TOP 100 PERCENT BA_Allocation ");
                strSQL.AppendLine(" 	,MAX(sc.scheme_name) Scheme_Name  ");
                strSQL.AppendLine(" 	,TM.Template_Id  ");
                strSQL.AppendLine("	,TM.Template_Name ");
                strSQL.AppendLine(" 	,NULL AS USD_Equivalent");
                strSQL.AppendLine(" 	,'' AS pct  ");
                strSQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Benchmark_Allocation BA ");
                strSQL.AppendLine(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master TM ON TM.Template_Id = BA.BA_Template_Id ");
                strSQL.AppendLine(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes sc ON sc.Scheme_Code = ba.ba_scheme_id ");
                strSQL.AppendLine(" Where BA.Benchmark_Id = @I_Benchmark_Id ");
                // Rows with a null or empty allocation are dropped here, before the outer
                // convert(integer, ...) runs on them.
                strSQL.AppendLine(" AND isnull(BA.BA_Allocation, '') <> '' ");
                strSQL.AppendLine(" AND isnull(sc.Scheme_Name, '') <> '' ");
                // The inner GROUP BY on template, scheme and allocation merges duplicate rows that
                // have the same template, the same scheme and the same allocation, so each one is
                // counted once in the outer SUM.
                strSQL.AppendLine(" GROUP BY tm.Template_Id ,TM.Template_Name ,ba.ba_scheme_id ,BA_Allocation order by 2 asc ) a group by a.Scheme_Name");

                // The finally block clears param along with the other shared fields.
                return objDBAcc.GetDataTable(strSQL.ToString(), param);
            }
            catch (Exception oEx)
            {
                throw oEx;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                param = null;
            }
        }
        /// <summary>
        /// Looks up a benchmark id from the scalar function GET_BENCHMARKID, given the benchmark's
        /// Misc1 value and its name.
        /// </summary>
        internal string DB_GetBenchmarkId(string Benchmark_Misc1, string Benchmark_Name)
        {
            try
            {
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                oparam = new List<IDbDataParameter>(){
                                objDBAcc.GetINParameter(@"@Benchmark_Misc1", Benchmark_Misc1, DbType.String),
                                objDBAcc.GetINParameter(@"@Benchmark_Name", Benchmark_Name, DbType.String)
                            };

                strSQL = new StringBuilder();
                strSQL.AppendLine("select [dbo].[GET_BENCHMARKID] (@Benchmark_Misc1, @Benchmark_Name) ");

                // This method reads the value through GetDataTable and the first cell, where the
                // other scalar lookups call ExecuteStringScalar.
                DataTable dtResult = objDBAcc.GetDataTable(strSQL.ToString(), oparam.ToArray());

                // A null table and a table with no rows both give an empty string, so the caller
                // has to treat "" as "not found".
                if (dtResult != null)
                {
                    if (dtResult.Rows.Count > 0)
                    {
                        // A NULL result from the function reaches this cell as DBNull, and
                        // DBNull.ToString() is "", so it also gives an empty string.
                        return dtResult.Rows[0][0].ToString();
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
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                oparam = null;
            }
        }
        #endregion

        #region Trade
        /// <summary>
        /// Returns the cash balance quantity for one fund code and facility code from
        /// Get_Cash_Balance_Qty, as a string.
        /// </summary>
        internal string DB_GetCashBalanceQty(string strFacilityCode, string strSecCode)
        {
            try
            {
                strSQL = new StringBuilder();
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> objParam = new List<IDbDataParameter>();

                // The function's first argument is the fund code (strSecCode) and its second is
                // the facility code, which is the reverse of this method's parameter order.
                strSQL.AppendLine(" select " + PELRORIO_DBN.Instance().CommonDBName + @".dbo.Get_Cash_Balance_Qty(@FundCode,@FacilityCode) as Cash_Bal ");

                // The parameters are added in a different order from their places in the SQL text
                // and are tied to them by name.
                objParam.Add(objDBAcc.GetINParameter(@"@FacilityCode", strFacilityCode.Trim(), DbType.String));
                objParam.Add(objDBAcc.GetINParameter(@"@FundCode", strSecCode.Trim(), DbType.String));

                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), objParam.ToArray(), String.Empty);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }
        #endregion

        #region Equities
        /// <summary>
        /// Get Facility data based on Customer Id
        /// </summary>
        internal DataTable DB_GetFacilityType(string CustomerId)
        {
            try
            {
                strSQL = new StringBuilder();
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // strSQL is created above only for the finally block to clear. The customer id is
                // bound untrimmed, unlike the other methods in this region.
                List<IDbDataParameter> objParam = new List<IDbDataParameter>(){ objDBAcc.GetINParameter("@CustomerId", CustomerId, System.Data.DbType.String) };
                return objDBAcc.GetDataTableFromStProc("USP_Get_Facility_Type", objParam.ToArray());
            }
            catch (Exception ex) { throw ex; }
            finally { strSQL = null; objDBAcc = null; }
        }

        /// <summary>
        /// Get Dealer ID
        /// </summary>
        internal string DB_GetDealerId(string strDealerName)
        {
            try
            {
                strSQL = new StringBuilder();
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> objParam = new List<IDbDataParameter>();

                // Both sides of the match are trimmed, the column by RTRIM(LTRIM(...)) and the
                // input by Trim(), so stored "ABC " matches input " ABC".
                strSQL.AppendLine("select DealerId from " + PELRORIO_DBN.Instance().DCDDBName + @"..DealerDetails where RTRIM(LTRIM(DealerName)) = @strDealerName");

                objParam.Add(objDBAcc.GetINParameter(@"@strDealerName", strDealerName.Trim(), DbType.String));

                // When several dealers share one name, only one DealerId comes back as a string.
                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), objParam.ToArray(), String.Empty);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }

        /// <summary>
        /// Get SchemaProduct data from Template Code
        /// </summary>
        internal DataTable DB_GetSchemeProductFromTemplate(string TemplateCode)
        {
            try
            {
                // This method has no finally block, so objDBAcc keeps this accessor after the call
                // ends. The Target_Allocation methods then reuse it instead of creating a new one.
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> objParam = new List<IDbDataParameter>() { objDBAcc.GetINParameter("@TemplateCode", TemplateCode, System.Data.DbType.String) };
                // The template code is bound untrimmed, and all rows come from the stored
                // procedure USPGetSchemeProductFromTemplate.
                return objDBAcc.GetDataTableFromStProc("USPGetSchemeProductFromTemplate", objParam.ToArray());
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// To Get All Exchanges
        /// </summary>
        internal DataTable DB_AllExchanges_EMSX(string sCustomerId, string sFacilityCode, string sAssetCode)
        {
            try
            {
                // Customer, facility and asset codes are trimmed and passed to
                // USP_AssetByPortfolioClientMode. Its first result comes back as a DataTable.
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> objParam = new List<IDbDataParameter>(){
                                                    objDBAcc.GetINParameter(@"@CustomerId", sCustomerId.Trim(), DbType.String),
                                                    objDBAcc.GetINParameter(@"@FacilityCode", sFacilityCode.Trim(), DbType.String),
                                                    objDBAcc.GetINParameter(@"@AssetCode", sAssetCode.Trim(), DbType.String)
                };

                return objDBAcc.GetDataTableFromStProc("USP_AssetByPortfolioClientMode", objParam.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }

        /// <summary>
        /// Get Investment Objective from Portfolio Info based on CustomerID, FacilityCode
        /// </summary>
        internal string DB_GetInvestmentObjective(string sCustomerId, string sFacilityCode)
        {
            try
            {
                strSQL = new StringBuilder();
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> objParam = new List<IDbDataParameter>(){
                                                    objDBAcc.GetINParameter(@"@CustomerId", sCustomerId.Trim(), DbType.String),
                                                    objDBAcc.GetINParameter(@"@FacilityCode", sFacilityCode.Trim(), DbType.String)
                                                };

                // Get_InvestmentObjective takes both the customer id and the facility code, so one
                // customer can have a different objective for each facility.
                strSQL.AppendLine("SELECT [dbo].[Get_InvestmentObjective] (@CustomerId,@FacilityCode)");

                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), objParam.ToArray(), "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }

        /// <summary>
        /// To Get Trade Details
        /// </summary>
        internal DataTable DB_GetTradeDetails(string sCustomerId, string sFacilityCode, string sAssetCode)
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Uses the same three trimmed inputs as DB_AllExchanges_EMSX, but sends them to
                // the trade-details procedure.
                List<IDbDataParameter> objParam = new List<IDbDataParameter>(){
                                                    objDBAcc.GetINParameter(@"@CustomerId", sCustomerId.Trim(), DbType.String),
                                                    objDBAcc.GetINParameter(@"@FacilityCode", sFacilityCode.Trim(), DbType.String),
                                                    objDBAcc.GetINParameter(@"@AssetCode", sAssetCode.Trim(), DbType.String)
                                                };

                return objDBAcc.GetDataTableFromStProc("USP_AssetByPortfolioClientModeTradeDetails", objParam.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }

        /// <summary>
        /// To Get Order Details
        /// </summary>
        internal DataTable DB_GetOrderDetails(string sCustomerId, string sFacilityCode, string sAssetCode, string sQuotedAgainst)
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Adds a fourth trimmed input, QuotedAgainst, to the same customer, facility and
                // asset inputs before calling the order-details procedure.
                List<IDbDataParameter> objParam = new List<IDbDataParameter>(){
                                                    objDBAcc.GetINParameter(@"@CustomerId", sCustomerId.Trim(), DbType.String),
                                                    objDBAcc.GetINParameter(@"@FacilityCode", sFacilityCode.Trim(), DbType.String),
                                                    objDBAcc.GetINParameter(@"@AssetCode", sAssetCode.Trim(), DbType.String),
                                                    objDBAcc.GetINParameter(@"@QuotedAgainst", sQuotedAgainst.Trim(), DbType.String)
                                                };

                return objDBAcc.GetDataTableFromStProc("USP_AssetByPortfolioClientModeOrderDetails", objParam.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }

        /// <summary>
        /// To Get Asset By Portfolio Client Mode Price History
        /// </summary>
        internal DataTable DB_GetPriceHistoryData(string sStockCode, string sFromDate, string sToDate, string sTimePeriod)
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The dates and the time period are trimmed and sent as strings. Their format and
                // meaning are left to Get_PriceHistoryData.
                List<IDbDataParameter> objParam = new List<IDbDataParameter>(){
                                                    objDBAcc.GetINParameter(@"@StockCode", sStockCode.Trim(), DbType.String),
                                                    objDBAcc.GetINParameter(@"@FromDate", sFromDate.Trim(), DbType.String),
                                                    objDBAcc.GetINParameter(@"@ToDate", sToDate.Trim(), DbType.String),
                                                    objDBAcc.GetINParameter(@"@TimePeriod", sTimePeriod.Trim(), DbType.String)
                                                };

                // Any error from the procedure is rethrown unchanged, and the finally block still
                // clears strSQL and objDBAcc.
                return objDBAcc.GetDataTableFromStProc("Get_PriceHistoryData", objParam.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }
        #endregion
    }
}
