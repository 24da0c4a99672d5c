/*
 * Reads and writes customer allocation simulation data in SQL Server databases: plans, benchmarks,
 * investment objectives, net worth, risk scores, template codes, product recommendations and cash
 * balances. Each method follows one pattern. It gets an IFINIQDBAccess accessor from
 * PELRORIO_DB_FACTORY when the shared field is null, builds SQL in the shared StringBuilder with
 * named IN parameters, and runs it through that accessor. Its finally block then clears the shared
 * fields, so the next call starts with a fresh accessor. Table names are qualified as
 * database..table from PELRORIO_DBN.Instance(), so one accessor can reach both the common and the
 * customer database. The two write methods use a transaction, commit only when their statements
 * report success, and roll back when an exception is caught.
 */
using System;
using System.Data;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using System.Text;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using Microsoft.VisualBasic;
using System.Collections.Generic;

namespace PelroRio.Services.CustAllocSimulation
{
    partial class DBCustAllocSim
    {
        /// <summary>
        /// Logger handed in by the constructor; readonly, so only the constructor can assign it.
        /// </summary>
        readonly Logger oLogger=null;
        /// <summary>
        /// Accessor shared by every method of this instance. Each method creates it when it is null
        /// and sets it back to null in its finally block, so no accessor outlives a single call.
        /// </summary>
        IFINIQDBAccess objDBAcc = null;
        /// <summary>
        /// SQL text of the statement being built; each method starts a new builder rather than
        /// appending to an earlier one.
        /// </summary>
        StringBuilder strSQL = null;
        /// <summary>
        /// Parameters bound by name to the @ placeholders of the current statement; each method
        /// replaces the array before it runs its query.
        /// </summary>
        IDbDataParameter[] param = null;
        /// <summary>
        /// List form of the parameters, used only by the portfolio name and account number lookups
        /// and turned into an array before execution.
        /// </summary>
        List<IDbDataParameter> oparam = null;

        /// <summary>
        /// Only stores the logger; no accessor is opened here, because each data method opens its
        /// own on demand.
        /// </summary>
        public DBCustAllocSim(Logger oLogger1)
        {
            oLogger = oLogger1;
        }

        /// <summary>
        /// Gets the active plans (id and name) from the database.
        /// </summary>
        internal DataTable DB_Get_Recommendation_Plan_Data()
        {
            
            // Exceptions are rethrown to the caller, and the finally block still clears the shared
            // accessor and builder.
            try
            {
                if (ReferenceEquals(objDBAcc, null))
                {
                    // The accessor is bound to the common database, but the table below is still
                    // named with its database prefix.
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strSQL = new StringBuilder();

                // Only rows whose object type is 'plan' and whose active flag is 'Y' are returned.
                // ORDER BY 2 sorts on the second selected column, PM_Plan_Name, in ascending
                // order.
                strSQL.AppendLine("SELECT PM_Id,PM_Plan_Name FROM ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName + "..plan_master ");
                strSQL.Append(DB_Com_Methods.WNLC());
                strSQL.Append("Where pm_object_type='plan' and pm_active_yn='Y' ORDER BY 2 Asc");
                // No parameters are bound, because the filter values are literals in the SQL text.
                return objDBAcc.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {
                throw ex ;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Gets the net worth of a customer for an entity from the database.
        /// </summary>
        internal string DB_Get_NetWorth(string I_Customer_Id, string EntityId)
        {

            try
            {
                if (ReferenceEquals(objDBAcc, null))
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Each of the two placeholders appears twice in the SQL, once in the total
                // subquery and once in the outer grouping, and both uses bind to the same
                // parameter.
                param = new IDbDataParameter[2];
                param[0] = objDBAcc.GetINParameter("@I_Customer_Id", I_Customer_Id, DbType.String);
                param[1] = objDBAcc.GetINParameter("@EntityId", EntityId, DbType.String);


                strSQL = new StringBuilder();
                // The outer SELECT sums the per-template net amounts of the derived table 'test'
                // into one figure. Pct is computed per template inside that table but is not read
                // by the outer query.
                strSQL.AppendLine("Select SUM(USD_Equivalent) USD_Equivalent From ( ");
                strSQL.AppendLine("SELECT VCHM.Template_Id");
                strSQL.AppendLine(",TM.Template_Name ");
                // Sign convention: 'Pay' rows add USD_Equivalent and 'Recv' rows subtract it. Rows
                // with any other PayReceive value give NULL in the CASE, and SUM ignores them.
                strSQL.AppendLine(",SUM(CASE ");
                strSQL.AppendLine("WHEN PayReceive = 'Pay' ");
                strSQL.AppendLine("THEN USD_Equivalent ");
                strSQL.AppendLine("WHEN PayReceive = 'Recv' ");
                strSQL.AppendLine("THEN USD_Equivalent * - 1 ");
                strSQL.AppendLine("END) AS USD_Equivalent ,( ( ");
                strSQL.AppendLine("SUM(CASE ");
                strSQL.AppendLine("WHEN PayReceive = 'Pay' ");
                strSQL.AppendLine("THEN USD_Equivalent ");
                strSQL.AppendLine("WHEN PayReceive = 'Recv' ");
                strSQL.AppendLine("THEN USD_Equivalent * - 1 ");
                strSQL.AppendLine("END) / ");
                // The scalar subquery repeats the same per-template grouping and sums it again,
                // which gives the customer's total net amount for the entity, used as the divisor
                // for Pct.
                strSQL.AppendLine("--GET TOTAL USD EQ ");
                strSQL.AppendLine("( ");
                strSQL.AppendLine("SELECT SUM(USD_Equivalent) ");
                strSQL.AppendLine("FROM ( ");
                strSQL.AppendLine("SELECT VCHM.Template_Id ");
                strSQL.AppendLine(",SUM(CASE ");
                strSQL.AppendLine("WHEN PayReceive = 'Pay' ");
                strSQL.AppendLine("THEN USD_Equivalent ");
                strSQL.AppendLine("WHEN PayReceive = 'Recv' ");
                strSQL.AppendLine("THEN USD_Equivalent * - 1 ");
                strSQL.AppendLine("END) AS USD_Equivalent ");
                strSQL.AppendLine(",TM.Template_Name ");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[view_Customer_Holding_Bonds] VCHM " + DB_Com_Methods.WNLC());
                strSQL.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM" + DB_Com_Methods.WNLC() + "ON VCHM.Template_Id = TM.Template_id ");
                strSQL.AppendLine("WHERE ");
                strSQL.AppendLine("CustomerID = @I_Customer_Id ");
                strSQL.AppendLine("AND Entity_Id = @EntityId ");
                strSQL.AppendLine("GROUP BY VCHM.Template_Id ");
                strSQL.AppendLine(",TM.Template_Name ");
                // Pct is the template net divided by the total, times 100. Example: template A has
                // Pay 1000 and Recv 200, giving 800; template B has Pay 500, giving 500; the total
                // is 1300, so A's Pct is 800 / 1300 * 100, about 61.5.
                strSQL.AppendLine(") TOTTBL ) ) *100 ) AS Pct ");
                // The outer grouped query covers the same customer and entity as the subquery, so
                // the percentages of all templates add up to about 100.
                strSQL.AppendLine("FROM "+PELRORIO_DBN.Instance().CommonDBName +"..[view_Customer_Holding_Bonds] VCHM " + DB_Com_Methods.WNLC());
                strSQL.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM" + DB_Com_Methods.WNLC() + "ON VCHM.Template_Id = TM.Template_id ");
                strSQL.AppendLine("WHERE ");
                strSQL.AppendLine("CustomerID = @I_Customer_Id ");
                strSQL.AppendLine("AND Entity_Id = @EntityId ");
                strSQL.AppendLine("GROUP BY VCHM.Template_Id ");
                strSQL.AppendLine(",TM.Template_Name ) test ");
                // With the example above, the single result value is 800 + 500 = 1300.
                DataTable _DTData = objDBAcc.GetDataTable(strSQL.ToString(), param);
                // The outer SUM has no GROUP BY, so the query returns one row even when the
                // customer holds nothing. In that case the value is DBNull, and ToString gives an
                // empty string rather than "0.00".
                if (_DTData.Rows.Count > 0)
                {

                    return _DTData.Rows[0][0].ToString();

                }

                // Reached only if the accessor returns a table with no rows.
                return "0.00";


            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                param = null;
            }

        }

        /// <summary>
        /// Gets the investment objective of a customer from the database.
        /// </summary>
        internal DataTable DB_Get_Investment_Objective(string I_Customer_Id)
        {

            try
            {
                if (ReferenceEquals(objDBAcc, null))
                {
                    // The accessor is bound to the common database, while the table is named with
                    // the customer database prefix, so the query reaches the customer database
                    // through the qualified name.
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                param = new IDbDataParameter[1];
                param[0] = objDBAcc.GetINParameter("@I_Customer_Id", I_Customer_Id, DbType.String);

                strSQL = new StringBuilder();

                strSQL.AppendLine("SELECT CDM_Misc2 FROM ");
                strSQL.Append(PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc ");
                strSQL.Append(DB_Com_Methods.WNLC());
                // A customer can have several CustomerDetails_Misc rows, so every CDM_Misc2 value
                // is returned in ascending order. The table is empty when the customer id does not
                // match.
                strSQL.Append("where CDM_Customer_ID =@I_Customer_Id ORDER BY CDM_Misc2 Asc");
                return objDBAcc.GetDataTable(strSQL.ToString(), param);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                param = null;
            }

        }

        /// <summary>
        /// Gets the benchmark allocation with scheme and template data from the database.
        /// </summary>
        internal DataTable DB_Get_Benchmark_Allocation_Data(string I_Benchmark_Id)
        {

            try
            {
                if (ReferenceEquals(objDBAcc, null))
                {
                    // Same lazy creation as the other readers; the accessor is cleared again in
                    // the finally block.
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                param = null;
                param = new IDbDataParameter[3];
                param[0] = objDBAcc.GetINParameter("@I_Benchmark_Id", I_Benchmark_Id, DbType.String);

                strSQL = new StringBuilder();

                // TOP 100 PERCENT keeps every qualifying row. The trailing ORDER BY 2 sorts on the
                // second column, the aggregated Scheme_Name.
                strSQL.AppendLine("SELECT TOP 100 PERCENT BA_Allocation ");
                // Each scheme of a template keeps its own row (grouped by scheme id), since a template
                // can map to several schemes.
                strSQL.AppendLine(" 	,MAX(sc.scheme_name) Scheme_Name  ");
                strSQL.AppendLine(" 	,TM.Template_Id  ");
                strSQL.AppendLine("	,TM.Template_Name ");
                // USD_Equivalent is a constant NULL and pct a constant empty string. They give the
                // result these columns without reading any holding data.
                strSQL.AppendLine(" 	,NULL AS USD_Equivalent");
                strSQL.AppendLine(" 	,'' AS pct  ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Benchmark_Allocation BA ");
                strSQL.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM ON TM.Template_Id = BA.BA_Template_Id ");
                strSQL.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes sc ON sc.Scheme_Code = ba.ba_scheme_id ");
                strSQL.AppendLine(" Where BA.Benchmark_Id = @I_Benchmark_Id ");
                // isnull(...,'') <> '' drops rows whose allocation or scheme name is NULL or
                // empty, so every returned row has both values.
                strSQL.AppendLine(" AND isnull(BA.BA_Allocation, '') <> '' ");
                strSQL.AppendLine(" AND isnull(sc.Scheme_Name, '') <> '' ");
                // BA_Allocation is part of the grouping, so the same template and scheme with two
                // different allocation values give two rows.
                strSQL.AppendLine(" GROUP BY tm.Template_Id ,TM.Template_Name ,ba.ba_scheme_id ,BA_Allocation order by 2 asc ");
                return objDBAcc.GetDataTable(strSQL.ToString(), param);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                param = null;
            }

        }

        /// <summary>
        /// Gets the benchmark portfolios (id and name) for an investment objective from the database.
        /// </summary>
        internal DataTable DB_Get_Benchmark_Portfolio(string I_Investment_Objective)
        {

            try
            {
                if (ReferenceEquals(objDBAcc, null))
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                param = new IDbDataParameter[1];
                param[0] = objDBAcc.GetINParameter("@I_Investment_Objective", I_Investment_Objective, DbType.String);

                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT Benchmark_Id, Benchmark_Name FROM ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName + "..Benchmark_Master ");
                strSQL.Append(DB_Com_Methods.WNLC());
                // Benchmarks are matched on Benchmark_Misc1 holding the investment objective text.
                // Several benchmarks can match, and none gives an empty table.
                strSQL.Append("where Benchmark_Misc1 =@I_Investment_Objective ");
                return objDBAcc.GetDataTable(strSQL.ToString(), param);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                param = null;
            }

        }

        /// <summary>
        /// Gets the benchmark id of a customer from the database.
        /// </summary>
        internal DataTable DB_Get_CDM_Benchmark_Id(string I_Customer_Id)
        {

            try
            {
                if (ReferenceEquals(objDBAcc, null))
                {
                    // Unlike most readers, this accessor is bound to the customer database, where
                    // CustomerDetails_Misc lives.
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }

                param = new IDbDataParameter[1];
                param[0] = objDBAcc.GetINParameter("@I_Customer_Id", I_Customer_Id, DbType.String);

                strSQL = new StringBuilder();

                strSQL.AppendLine("SELECT CDM_BenchmarkID FROM ");
                strSQL.Append(PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc ");
                strSQL.Append(DB_Com_Methods.WNLC());
                strSQL.Append("where CDM_Customer_ID =@I_Customer_Id ");
                // Returns every CDM_BenchmarkID row for the customer; callers pick the row they
                // need.
                return objDBAcc.GetDataTable(strSQL.ToString(), param);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                param = null;
            }

        }

        /// <summary>
        /// Replaces the saved customer allocation rows in the database within one transaction.
        /// </summary>
        internal bool DB_Save_Customer_Allocation(Customer_Allocation[] I_udtCustomer_Allocation)
        {
            // SuccessCount decides the commit below. FailureCount only records how many inserts
            // returned false.
            Int32 SuccessCount = 0, FailureCount =0;
            try
            {

                if (ReferenceEquals(objDBAcc, null))
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Begin transaction
                objDBAcc.BeginTransaction(OnErrorAction.RollBack);


                // UBound gives the last index, not the count: three entries give 2. An empty array
                // gives -1, and the [0] access that follows throws, so the catch block rolls back.
                int rowcount = Information.UBound(I_udtCustomer_Allocation, 1);


                strSQL = new StringBuilder();

                param = new IDbDataParameter[3];
                // The delete is keyed on the first entry's customer, plan and benchmark ids. All
                // entries are therefore expected to share them, or rows for other keys are not
                // cleared.
                param[0] = objDBAcc.GetINParameter("@Customer_Id", I_udtCustomer_Allocation[0].Customer_Id, DbType.String);
                param[1] = objDBAcc.GetINParameter("@PM_Id", I_udtCustomer_Allocation[0].PM_Id, DbType.String);
                param[2] = objDBAcc.GetINParameter("@BM_Id", I_udtCustomer_Allocation[0].BM_Id, DbType.String);

                // Existing rows for the key are removed before the new set is inserted. Both steps
                // run in one transaction, so a rollback restores the old rows.
                strSQL.AppendLine("Delete From " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Allocation" + DB_Com_Methods.WRLC());
                strSQL.AppendLine(" Where Customer_Id=@Customer_Id  ");
                strSQL.AppendLine(" And PM_Id=@PM_Id  ");
                strSQL.AppendLine(" And BM_Id=@BM_Id  ");
                // A false result from the delete stops the method before any insert runs.
                if (!objDBAcc.ExecuteSQL(strSQL.ToString(), param))
                {
                    // If record is not deleted then return False
                    return false;
                }



                // The loop runs from 0 to UBound inclusive, so it visits every entry once, in
                // array order.
                for (int i = 0; i <= Information.UBound(I_udtCustomer_Allocation, 1); i++)
                {
                    strSQL = new StringBuilder();
                    // Fifteen parameters are bound as strings, one for each column written from
                    // the entry.
                    param = new IDbDataParameter[15];

                    param[0] = objDBAcc.GetINParameter("@Customer_Id", I_udtCustomer_Allocation[i].Customer_Id, DbType.String);
                    param[1] = objDBAcc.GetINParameter("@Net_Worth", I_udtCustomer_Allocation[i].Net_Worth, DbType.String);
                    param[2] = objDBAcc.GetINParameter("@Target_AUM", I_udtCustomer_Allocation[i].Target_AUM, DbType.String);
                    param[3] = objDBAcc.GetINParameter("@Investment_Date", I_udtCustomer_Allocation[i].Investment_Date, DbType.String);
                    param[4] = objDBAcc.GetINParameter("@Investment_Objective", I_udtCustomer_Allocation[i].Investment_Objective, DbType.String);
                    param[5] = objDBAcc.GetINParameter("@PM_Id", I_udtCustomer_Allocation[i].PM_Id, DbType.String);
                    param[6] = objDBAcc.GetINParameter("@BM_Id", I_udtCustomer_Allocation[i].BM_Id, DbType.String);
                    param[7] = objDBAcc.GetINParameter("@Template_Id", I_udtCustomer_Allocation[i].Template_Id, DbType.String);
                    param[8] = objDBAcc.GetINParameter("@Client_Target", I_udtCustomer_Allocation[i].Client_Target, DbType.String);
                    param[9] = objDBAcc.GetINParameter("@Client_Actual", I_udtCustomer_Allocation[i].Client_Actual, DbType.String);
                    param[10] = objDBAcc.GetINParameter("@Simulation_Topup", I_udtCustomer_Allocation[i].Simulation_Topup, DbType.String);
                    param[11] = objDBAcc.GetINParameter("@Imbalance", I_udtCustomer_Allocation[i].Imbalance, DbType.String);
                    param[12] = objDBAcc.GetINParameter("@Benchmark", I_udtCustomer_Allocation[i].Benchmark, DbType.String);
                    param[13] = objDBAcc.GetINParameter("@CA_Created_By", I_udtCustomer_Allocation[i].CA_Created_By, DbType.String);
                    param[14] = objDBAcc.GetINParameter("@CA_Created_At", I_udtCustomer_Allocation[i].CA_Created_At, DbType.String);

                    // The column list and the VALUES list below are built in the same order and
                    // must stay aligned when a column is added or removed.
                    strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Allocation with (rowlock) (");

                    // CA_Id is listed only when it is not an identity column; when it is, the
                    // database assigns it. The same test is repeated at the VALUES list so the two
                    // lists stay the same length.
                    if (!objDBAcc.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Customer_Allocation", "CA_Id"))
                    {
                        strSQL.AppendLine(" CA_Id,");
                    }

                    strSQL.AppendLine(" Customer_Id ,");
                    strSQL.AppendLine(" Net_Worth  ,");
                    strSQL.AppendLine(" Target_AUM  ,");
                    strSQL.AppendLine(" Investment_Date  ,");
                    strSQL.AppendLine(" Investment_Objective  ,");
                    strSQL.AppendLine(" PM_Id  ,");
                    strSQL.AppendLine(" BM_Id  ,");
                    strSQL.AppendLine(" Template_Id  ,");
                    strSQL.AppendLine(" Client_Target  ,");
                    strSQL.AppendLine(" Client_Actual  ,");
                    strSQL.AppendLine(" Simulation_Topup  ,");
                    strSQL.AppendLine(" Imbalance  ,");
                    strSQL.AppendLine(" Benchmark  ,");
                    strSQL.AppendLine(" CA_Created_By  ,");
                    strSQL.AppendLine(" CA_Created_At )  ");
                    strSQL.AppendLine(" Values");
                    strSQL.AppendLine(" (");

                    // When CA_Id is not an identity, GetNextValue reads the next number through
                    // the same accessor inside the open transaction, and the number is placed in
                    // the SQL as a quoted literal for this row only.
                    if (!objDBAcc.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Customer_Allocation", "CA_Id"))
                    {
                        // Get CA_Id value
                        int nCA_Id = DB_Com_Methods.GetNextValue(objDBAcc, PELRORIO_DBN.Instance().CommonDBName + "..Customer_Allocation", "CA_Id");
                        strSQL.AppendLine(" '" + nCA_Id.ToString() + "',");
                    }
                    strSQL.AppendLine(" @Customer_Id,");
                    strSQL.AppendLine(" @Net_Worth,");
                    strSQL.AppendLine(" @Target_AUM,");
                    strSQL.AppendLine(" @Investment_Date,");
                    strSQL.AppendLine(" @Investment_Objective,");
                    strSQL.AppendLine(" @PM_Id,");
                    strSQL.AppendLine(" @BM_Id,");
                    strSQL.AppendLine(" @Template_Id,");
                    strSQL.AppendLine(" @Client_Target,");
                    strSQL.AppendLine(" @Client_Actual,");
                    strSQL.AppendLine(" @Simulation_Topup,");
                    strSQL.AppendLine(" @Imbalance,");
                    strSQL.AppendLine(" @Benchmark,");
                    strSQL.AppendLine(" @CA_Created_By,");
                    strSQL.AppendLine(" @CA_Created_At");
                    strSQL.AppendLine(")");

                    // Each insert is counted as a success or a failure, and the loop continues
                    // either way, so every row is attempted before the commit decision.
                    if(objDBAcc.ExecuteSQL(strSQL.ToString() , param))
                    {
                        SuccessCount = SuccessCount + 1;
                    }
                    else
                    {
                        FailureCount = FailureCount + 1;
                    }
                }

                // The commit needs every insert to succeed. With three entries, rowcount is 2 and
                // SuccessCount must be 3, since 2 == 3 - 1; one failed insert leaves SuccessCount
                // at 2 and rolls the whole set back, including the delete.
                if (rowcount == SuccessCount - 1)
                {
                    // Commit uses the RollBack error action, the same one the transaction was
                    // started with.
                    objDBAcc.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                    
                }
                else
                {
                    // Rolling back here also undoes the delete, so the customer keeps the
                    // allocation rows saved before this call.
                    objDBAcc.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including the one from an empty array, rolls back the delete and
                // the inserts before it reaches the caller.
                objDBAcc.RollBackTransaction(true);
                throw ex;
            }

            finally
            {
                // Only the accessor is cleared here; the builder and parameters are replaced on
                // the next call anyway.
                objDBAcc = null;
            }

        }

        /// <summary>
        /// Updates the benchmark id of a customer in the database.
        /// </summary>
        internal bool DB_Update_CustomerDetails_Misc(string I_Customer_Id, string I_Benchmark_Id)
        {
           
            try
            {

                if (ReferenceEquals(objDBAcc, null))
                {
                    // The update targets CustomerDetails_Misc, so the accessor is bound to the
                    // customer database.
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }
                // Begin transaction
                objDBAcc.BeginTransaction(OnErrorAction.RollBack);


                strSQL = new StringBuilder();


                // Sets CDM_BenchmarkID on every row of the customer, because the WHERE clause
                // matches on customer id only.
                strSQL.AppendLine("Update " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc" + DB_Com_Methods.WRLC());
                strSQL.AppendLine(" Set CDM_BenchmarkID = @I_Benchmark_Id ");
                strSQL.AppendLine(" Where CDM_Customer_Id= @I_Customer_Id ");

                // Parameters are bound after the SQL text is built; the order does not matter
                // because they are matched by name.
                param = new IDbDataParameter[2];
                param[0] = objDBAcc.GetINParameter("@I_Customer_Id", I_Customer_Id, DbType.String);
                param[1] = objDBAcc.GetINParameter("@I_Benchmark_Id", I_Benchmark_Id, DbType.String);

                if (!objDBAcc.ExecuteSQL(strSQL.ToString() ,param))
                {
                    // If record is not updated then return False
                    return false;
                }
                // Commit runs only after ExecuteSQL reports success.
                objDBAcc.CommitTransaction(OnErrorAction.RollBack, true);
                return true;

            }
            catch (Exception ex)
            {
                // On an exception the update is rolled back before the exception goes on to the
                // caller.
                objDBAcc.RollBackTransaction(true);
                throw ex;
            }

            finally
            {
                objDBAcc = null;
            }

        }

        /// <summary>
        /// Gets the product template mapping (Data_Value, Misc2) from the database.
        /// </summary>
        internal DataTable DB_GetClientActual()
        {

            try
            {
                if (ReferenceEquals(objDBAcc, null))
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL = new StringBuilder();


                // Reads all Common_Data rows of type 'SPV_ProductTemplateMapping' and returns
                // their Data_Value and Misc2 columns. The filter is a literal, so no parameter is
                // bound.
                strSQL.AppendLine("SELECT Data_Value, Misc2 FROM ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName + "..Common_Data ");
                strSQL.Append(DB_Com_Methods.WNLC());
                strSQL.Append(" where Data_Type = 'SPV_ProductTemplateMapping' ");
                return objDBAcc.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                param = null;
            }

        }

        /// <summary>
        /// Gets the risk score of an investment objective from the database.
        /// </summary>
        internal string DB_Get_RiskScore(string InvestmentObjective)
        {

            try
            {
                if (ReferenceEquals(objDBAcc, null))
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                param = new IDbDataParameter[1];
                param[0] = objDBAcc.GetINParameter("@InvestmentObjective", InvestmentObjective, DbType.String);

                strSQL = new StringBuilder();
                // The risk score is the misc2 column of the Common_Data row of type
                // 'Investment_Objective' whose data_value equals the given objective.
                strSQL.AppendLine("Select misc2 from "+PELRORIO_DBN.Instance().CommonDBName+"..Common_Data where Data_Type = 'Investment_Objective' and data_value = @InvestmentObjective ");
                DataTable _DtData = new DataTable("dtData");
                _DtData = objDBAcc.GetDataTable(strSQL.ToString(), param);
                // Only the first row is read; if several rows match the objective, the others are
                // ignored.
                if (_DtData.Rows.Count > 0)
                {


                    return _DtData.Rows[0][0].ToString();

                }
                // "0" is returned when no row matches the objective.
                return "0";


            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                param = null;
            }

        }

        /// <summary>
        /// Gets the template code of a template from the database.
        /// </summary>
        internal string DB_GetTemplateCode(string sTemplateId)
        {

            try
            {
                if (ReferenceEquals(objDBAcc, null))
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                param = new IDbDataParameter[1];
                param[0] = objDBAcc.GetINParameter("@TemplateId", sTemplateId, DbType.String);

                strSQL = new StringBuilder();
                // Looks up TEMPLATE_CODE in Template_Master by template id.
                strSQL.AppendLine("select TEMPLATE_CODE from  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master where template_id = @TemplateId ");
                DataTable _DtData = objDBAcc.GetDataTable(strSQL.ToString(), param);
                if (_DtData.Rows.Count > 0)
                {

                    
                    // A NULL code is returned as an empty string, because DBNull.ToString gives an
                    // empty string.
                    return _DtData.Rows[0][0].ToString();
                   
                }
                // An unknown template id also gives an empty string, so callers cannot tell it
                // apart from a NULL code.
                return "";


            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                param = null;
            }

        }

        /// <summary>
        /// Gets the product recommendations for the highest and second highest asset classes from the database.
        /// </summary>
        internal DataTable DB_Get_Product_Recommendation(string MajorAssetClass, string MaxAsset, string SecondMaxAsset, string MajorAssetClassSecondMax)
        {

            try
            {
                if (ReferenceEquals(objDBAcc, null))
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The four values are passed by name to the stored procedure. No SQL text is
                // built, so the shared builder is not used.
                param = new IDbDataParameter[4];
                param[0] = objDBAcc.GetINParameter("@MajorAssetClass", MajorAssetClass, DbType.String);
                param[1] = objDBAcc.GetINParameter("@MaxAsset", MaxAsset, DbType.String);
                param[2] = objDBAcc.GetINParameter("@SecondMaxAsset", SecondMaxAsset, DbType.String);
                param[3] = objDBAcc.GetINParameter("@MajorAssetClassSecondMax", MajorAssetClassSecondMax, DbType.String);
                // The procedure's result set is returned unchanged as a DataTable.
                return  objDBAcc.GetDataTableFromStProc("SP_Get_Top_Asset_List", param );
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                param = null;
            }

        }

        /// <summary>
        /// Gets the available cash value from the database.
        /// </summary>
        internal string DB_GetAvailableCash(string CustId, string Portfolio, string AccountNo, string Currency)
        {
           
            try
            {


                if (ReferenceEquals(objDBAcc, null))
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                param = new IDbDataParameter[4];


                // The Portfolio argument is bound to @Facility_Type, and the four parameters feed
                // the scalar database function in this order.
                param[0] = objDBAcc.GetINParameter("@CustomerID", CustId, DbType.String);
                param[1] = objDBAcc.GetINParameter("@Facility_Type", Portfolio, DbType.String);
                param[2] = objDBAcc.GetINParameter("@Account_Number", AccountNo, DbType.String);
                param[3] = objDBAcc.GetINParameter("@settlCcy", Currency, DbType.String);
                
                strSQL = new StringBuilder();


                // A SELECT of a scalar user-defined function returns one value, and
                // ExecuteStringScalar hands it back as a string.
                strSQL.AppendLine("select [dbo].[Get_External_Available_Balance] (@CustomerID, @Facility_Type, @Account_Number, @settlCcy) ");
                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), param, "");  

            }
            catch (Exception)
            {
                // Rethrows the caught exception without wrapping it; the finally block still
                // clears the shared fields.
                throw;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                param = null;
            }

        }

        /// <summary>
        /// Gets the cash receivable value from the database.
        /// </summary>
        internal string DB_GetCashReceivable(string CustId, string Portfolio, string AccountNo, string Currency)
        {
            
            try
            {


                if (ReferenceEquals(objDBAcc, null))
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                param = new IDbDataParameter[4];


                param[0] = objDBAcc.GetINParameter("@CustomerID", CustId, DbType.String);
                param[1] = objDBAcc.GetINParameter("@Facility_Type", Portfolio, DbType.String);
                param[2] = objDBAcc.GetINParameter("@Account_Number", AccountNo, DbType.String);
                param[3] = objDBAcc.GetINParameter("@settlCcy", Currency, DbType.String);

                strSQL = new StringBuilder();


                // Same inputs and binding as the available cash lookup, but a different scalar
                // database function supplies the value.
                strSQL.AppendLine("select [dbo].[Get_Cash_Receivable_Balance] (@CustomerID, @Facility_Type, @Account_Number, @settlCcy) ");
                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), param ,"");  

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                param = null;
            }

        }

        /// <summary>
        /// Gets the cash payable value from the database.
        /// </summary>
        internal string DB_GetCashPayable(string CustId, string Portfolio, string AccountNo, string Currency)
        {
            try
            {

                if (ReferenceEquals(objDBAcc, null))
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                param = new IDbDataParameter[4];


                param[0] = objDBAcc.GetINParameter("@CustomerID", CustId, DbType.String);
                param[1] = objDBAcc.GetINParameter("@Facility_Type", Portfolio, DbType.String);
                param[2] = objDBAcc.GetINParameter("@Account_Number", AccountNo, DbType.String);
                param[3] = objDBAcc.GetINParameter("@settlCcy", Currency, DbType.String);
                strSQL = new StringBuilder();


                // Same inputs and binding as the cash receivable lookup, using the payable balance
                // function.
                strSQL.AppendLine("select [dbo].[Get_Cash_Payable_Balance] (@CustomerID, @Facility_Type, @Account_Number, @settlCcy) ");
                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), param ,"");  
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                param = null;
            }

        }

        /// <summary>
        /// Gets the portfolio name value from the database.
        /// </summary>
        internal string DB_GetPortfolioName(string CustId, string Currency)
        {

            try
            {


                if (ReferenceEquals(objDBAcc, null))
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Builds the parameters as a list; it is turned into an array when the query runs.
                oparam = new List<IDbDataParameter>
                {
                    objDBAcc.GetINParameter("@CustomerId", CustId, DbType.String),
                    objDBAcc.GetINParameter("@currency", Currency, DbType.String)
                };

                strSQL = new StringBuilder();


                // The scalar database function takes the customer id and currency and returns the
                // portfolio name as one value.
                strSQL.AppendLine("select [dbo].[Get_Portfolio_Name_Interface] (@CustomerId, @currency) ");
                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), "");

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                oparam = null;
            }

        }

        /// <summary>
        /// Gets the account number value from the database.
        /// </summary>
        internal string DB_GetAccountNumber(string CustId, string Currency, string portfolio)
        {
            try
            {

                if (ReferenceEquals(objDBAcc, null))
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Three parameters this time: the portfolio narrows the account lookup beyond
                // customer and currency.
                oparam = new List<IDbDataParameter>
                {
                    objDBAcc.GetINParameter("@CustomerId", CustId, DbType.String),
                    objDBAcc.GetINParameter("@currency", Currency, DbType.String),
                    objDBAcc.GetINParameter("@portfolio", portfolio, DbType.String)
                };

                strSQL = new StringBuilder();


                // The scalar database function takes customer id, currency and portfolio and
                // returns the account number as one value.
                strSQL.AppendLine("select [dbo].[Get_Account_Number_Interface] (@CustomerId, @currency, @portfolio) ");
                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), "");

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                // The list is cleared in the finally block together with the accessor and builder,
                // like param in the other methods.
                oparam = null;
            }

        }

    }

}
