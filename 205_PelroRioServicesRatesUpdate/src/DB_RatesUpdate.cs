/*
 * Reads and writes the foreign-exchange rates board for the RatesUpdate service, which wraps every
 * failure here in a PelroRioServiceException. The two read methods build SQL text against the
 * ratesboardrates table in the rates database. Each returns a DataTable that the service maps to
 * DC_RatesUpdate or DC_CCY arrays. The three write methods instead call stored procedures on the
 * common database and pass on the accessor's boolean result. The strSQL and ParamList fields are
 * rebuilt at the start of each read and strSQL is cleared afterwards, so one instance can carry
 * only one read at a time.
 */
namespace PelroRio.Services.RatesUpdate
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using PelroRio.NDLib.Core.ExtendedMethods;
    using PelroRio.SVCLib.Core.Com;
    using PelroRio.SVCLib.Core.DB;

    internal class DB_RatesUpdate
    {
        /// <summary>
        /// Query text shared by the read methods; set to null in their finally blocks, so it is
        /// only valid during a call.
        /// </summary>
        private StringBuilder strSQL;
        private List<IDbDataParameter> ParamList;
        /// <summary>
        /// Accessor kept on the instance by DB_ImportUpdate only; the other methods use a local
        /// accessor.
        /// </summary>
        private IFINIQDBAccess I_dbConn;

        /// <summary>Db_s the get_ rates update.</summary>
        /// <returns>Results</returns>
        internal DataTable DB_Get_RatesUpdate(string CcyPair)
        {
            this.strSQL = new StringBuilder();
            IFINIQDBAccess dbAccessor = null;
            this.ParamList = new List<IDbDataParameter>();

            try
            {
                dbAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                // The mid rate is computed in SQL as the bid/ask average rounded to the pair's own
                // decimal count. For example, bid 1.10, ask 1.20 and RBR_Decimal 2 give RBR_Mid
                // 1.15.
                this.strSQL.AppendLine("select RBR_Id,CurrencyPairMnemonic,RBR_Bid,RBR_Ask,ROund((RBR_Bid+RBR_Ask)/2,RBR_Decimal) as RBR_Mid,RBR_Decimal,Quote_Unit,RBR_Updated_At,RBR_Updated_By ");
                // The database name is concatenated into the text as a three-part name with the
                // default schema. NOLOCK reads without taking shared locks, so uncommitted rows
                // can appear.
                this.strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().RatesDBName + "..ratesboardrates WITH (NOLOCK)");

                DataTable dt;

                // Only the exact, case-sensitive value "ALL" (after trimming) returns every row;
                // "all" is treated as a pair name. A null CcyPair throws here, before any query
                // runs.
                if (CcyPair.ToString().Trim() != "ALL")
                {
                    this.strSQL.AppendLine(" where CurrencyPairMnemonic = @CcyPair");
                    // The filter value is bound as a parameter and is passed untrimmed, so
                    // surrounding spaces become part of the match.
                    this.ParamList.Add(dbAccessor.GetINParameter("@CcyPair", CcyPair, DbType.String));
                    dt = dbAccessor.GetDataTable(strSQL.ToString(), this.ParamList.ToArray());
                }
                else
                {
                    dt = dbAccessor.GetDataTable(strSQL.ToString());
                }


                var RowCount = dt.Rows.Count;
                return dt;
            }
            catch (Exception ex)
            {
                // Exceptions go back to the caller unchanged; RatesUpdate wraps them.
                throw ex;
            }
            finally
            {
                dbAccessor = null;
                this.strSQL = null;
            }
        }

        /// <summary>Db_s the get_ RATE decimal.</summary>
        /// <returns>results</returns>
        internal DataTable DB_Get_ddlCCY()
        {
            this.strSQL = new StringBuilder();

            this.ParamList = new List<IDbDataParameter>();
            try
            {
                IFINIQDBAccess dbAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                // Yields one column of distinct pair names, which maps onto DC_CCY.
                this.strSQL.AppendLine("select distinct(CurrencyPairMnemonic) ");
                this.strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().RatesDBName + "..ratesboardrates WITH (NOLOCK)");

                DataTable dt = dbAccessor.GetDataTable(strSQL.ToString());
                var RowCount = dt.Rows.Count;
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.strSQL = null;
            }
        }

        /// <summary>Db_s the update rates.</summary>
        /// <param name="RBR_Bid">The rb r_ bid.</param>
        /// <param name="RBR_Ask">The rb r_ ask.</param>
        /// <param name="RBR_Mid">The rb r_ mid.</param>
        /// <param name="RBR_Id">The rb r_ id.</param>
        /// <param name="strDecimal">The string decimal.</param>
        /// <param name="Unit">The unit.</param>
        /// <param name="RBR_Updated_By">The rb r_ updated by.</param>
        /// <returns>results</returns>
        internal bool DB_UpdateRates(string RBR_Bid, string RBR_Ask, string RBR_Mid, string RBR_Id, string strDecimal, string Unit, string RBR_Updated_By)
        {
            IFINIQDBAccess dbAccessor = null;
            // The accessor is obtained before the try and targets the common database rather than
            // the rates database.
            dbAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            // All seven values are sent as strings. Their names must match the parameters of
            // UCP_UpdateFxRates. The mid rate is taken from the caller here, not recomputed as in
            // the read.
            SqlParameter[] sqlParam = new SqlParameter[7];
            try
            {
                sqlParam[0] = new SqlParameter("@RBR_Bid", RBR_Bid);
                sqlParam[1] = new SqlParameter("@RBR_Ask", RBR_Ask);
                sqlParam[2] = new SqlParameter("@RBR_Mid", RBR_Mid);
                sqlParam[3] = new SqlParameter("@RBR_Id", RBR_Id);
                sqlParam[4] = new SqlParameter("@RBR_Decimal", strDecimal);
                sqlParam[5] = new SqlParameter("@Quote_Unit", Unit);
                sqlParam[6] = new SqlParameter("@RBR_Updated_By", RBR_Updated_By);

                if  (dbAccessor.ExecuteStoredProc("UCP_UpdateFxRates", sqlParam))

                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>Db_s the update all data.</summary>
        /// <param name="RBR_Updated_By">The rb r_ updated by.</param>
        /// <returns>results</returns>
        internal bool DB_UpdateAllData(string RBR_Updated_By)
        {
            IFINIQDBAccess dbAccessor = null;
            dbAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SqlParameter[] sqlParam = new SqlParameter[1];
            try
            {
                // The procedure parameter is named @Updated_By, not @RBR_Updated_By.
                sqlParam[0] = new SqlParameter("@Updated_By", RBR_Updated_By);

                if (dbAccessor.ExecuteStoredProc("USP_Update_Sync_Data", sqlParam))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>Import Rate Update.</summary>
        /// <param name="rates">Rates Data</param>
        /// <returns>True or false.</returns>
        internal bool DB_ImportUpdate(DC_RatesUpdate[] rates)
        {
            try
            {
                this.I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> pm = new List<IDbDataParameter>();
                // The whole array is converted by the ToDataTable extension and sent as one
                // table-valued parameter, so USP_RatesUpdate receives every row in a single call.
                pm.Add(new SqlParameter("@udt_RatesUpdate", rates.ToDataTable<DC_RatesUpdate>()));

                if (this.I_dbConn.ExecuteStoredProc("USP_RatesUpdate", pm.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
