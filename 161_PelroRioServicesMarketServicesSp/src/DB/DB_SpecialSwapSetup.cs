/*
 * Reads and writes special-date swap point rows in the rates database, and reads the active FX
 * currency pairs with their point shift from the definition database. Each method first stores a
 * new accessor from the factory in the instance field oConn, then builds its SQL and runs it on
 * that accessor. The upsert calls CheckDuplicate partway through, which replaces oConn with
 * another rates accessor before the upsert executes. Upsert and hard delete find rows by currency
 * pair plus swap point date, while verify, reject and soft delete find them by SDSP_ID. Every
 * method either returns its result or lets the exception reach the caller.
 */
using System;
using System.Text;
using System.Data;

using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.MarketServices.SpreadEngine.DataContract;
using PelroRio.Services.MarketServices.DataContract;

namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
    /// <summary>
    /// A data-access class for the SpecialDateSwapPoints table and the currency pair list. It keeps
    /// no row data between calls; its only instance state is the accessor field.
    /// </summary>
    [Serializable()]
    internal class DB_SpecialSwapSetup
    {
        /// <summary>
        /// Reassigned at the start of every method, so it holds the accessor for whichever database
        /// the most recent call chose.
        /// </summary>
        IFINIQDBAccess oConn;
        static DB_SpecialSwapSetup _Instance;

        ////////////////////////////////////
        /// <summary>Get Instance For DB_SpecialSwapSetup Class</summary>
        /// <returns>
        /// Return DB_SpecialSwapSetup Instance
        /// </returns>
        static internal DB_SpecialSwapSetup GetInstance()
        {
            try
            {
                _Instance = new DB_SpecialSwapSetup();
            }
            catch (Exception e)
            {
                throw e;
            }
            return _Instance;
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a single-quoted SQL literal, for
        /// example O'Brien becomes O''Brien. A null input returns null, which string concatenation
        /// then adds as nothing.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        internal DataTable GetCurrenciesPair()
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                // The pair list comes from the definition database, unlike every other method
                // here, which uses the rates database.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // The table name is prefixed with the configured database name and "..", so the
                // query names the table in that database directly.
                sb.Append("SELECT Code,PointShift FROM " + PELRORIO_DBN.Instance().DefinitionDBName + ".." + "CrossDef").AppendLine(DB_Com_Methods.WNLC());
                // Only rows that are FX for both asset and market type and have ActivationFlag '1'
                // are returned, sorted by Code.
                sb.AppendLine  ("WHERE TypeAsset = 'FX' AND TypeMarket = 'FX' AND ActivationFlag = '1' order by  Code ");

                return oConn.GetDataTable(sb.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        internal DataTable DB_GetSpecialSwapSetupDetail()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                // Returns every column of every row, with no filter on the Deleted, Rejected or
                // Verified flags, so filtering is left to the caller.
                sb.Append("SELECT * FROM " + PELRORIO_DBN.Instance().RatesDBName + ".." + "SpecialDateSwapPoints").AppendLine(DB_Com_Methods.WNLC());
                return oConn.GetDataTable(sb.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }


        }


        internal bool DB_Insert_UpdateSpecialSwapSetupDetail(DC_SpecialSwapSetup SpecialSwapSetup)
        {
            try
            {
                // All twenty parameters are built whichever statement runs and are all passed to
                // ExecuteSQL. The insert references ten of them and the update references six.
                IDbDataParameter[] parms = new IDbDataParameter[20];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                parms[0] = oConn.GetINParameter("@Ccy_Pair", SpecialSwapSetup.Ccy_Pair, DbType.String);
                parms[1] = oConn.GetINParameter("@Bid_Points", SpecialSwapSetup.Bid_Points, DbType.String);
                parms[2] = oConn.GetINParameter("@Ask_Points", SpecialSwapSetup.Ask_Points, DbType.String);
                parms[3] = oConn.GetINParameter("@Pointshift", SpecialSwapSetup.Pointshift, DbType.String);
                parms[4] = oConn.GetINParameter("@Entity_ID", SpecialSwapSetup.Entity_ID, DbType.String);
                // Created_At is the only value converted with ToString() before binding, so the
                // stored text depends on that type's default formatting.
                parms[5] = oConn.GetINParameter("@Created_At", SpecialSwapSetup.Created_At.ToString(), DbType.String);
                parms[6] = oConn.GetINParameter("@Created_By", SpecialSwapSetup.Created_By, DbType.String);
                parms[7] = oConn.GetINParameter("@Updated_By", SpecialSwapSetup.Updated_By, DbType.String);
                parms[8] = oConn.GetINParameter("@Updated_At", SpecialSwapSetup.Updated_At, DbType.String);
                parms[9] = oConn.GetINParameter("@SwapPointDate", SpecialSwapSetup.SwapPointDate, DbType.String);
                parms[10] = oConn.GetINParameter("@RSP_SwapPointsCode", SpecialSwapSetup.RSP_SwapPointsCode, DbType.String);
                parms[11] = oConn.GetINParameter("@RSP_ImportBatchID", SpecialSwapSetup.RSP_ImportBatchID, DbType.String);
                parms[12] = oConn.GetINParameter("@RSP_Update_Count", SpecialSwapSetup.RSP_Update_Count, DbType.String);
                parms[13] = oConn.GetINParameter("@RSP_Update_Time", SpecialSwapSetup.RSP_Update_Time, DbType.String);
                parms[14] = oConn.GetINParameter("@Verified_YN", SpecialSwapSetup.Verified_YN, DbType.String);
                parms[15] = oConn.GetINParameter("@Rejected_YN", SpecialSwapSetup.Rejected_YN, DbType.String);
                parms[16] = oConn.GetINParameter("@Rejected_At", SpecialSwapSetup.Rejected_At, DbType.String);
                parms[17] = oConn.GetINParameter("@Rejected_By", SpecialSwapSetup.Rejected_By, DbType.String);
                parms[18] = oConn.GetINParameter("@Verfied_At", SpecialSwapSetup.Verfied_At, DbType.String);
                parms[19] = oConn.GetINParameter("@Verfied_By", SpecialSwapSetup.Verfied_By, DbType.String);

                StringBuilder sb = new StringBuilder();

                // CheckDuplicate returns true when no matching row exists, so true leads to the
                // insert. For example, a pair and date with no stored row gives a count of 0, so
                // true, and the new row is inserted with Verified_YN, Rejected_YN and Deleted_YN
                // all set to 'N'. If a row exists, the update branch runs instead.
                if (CheckDuplicate(SpecialSwapSetup.Ccy_Pair, SpecialSwapSetup.SwapPointDate))
                {
                    sb.Append("insert into " + PELRORIO_DBN.Instance().RatesDBName + ".." + "SpecialDateSwapPoints");
                    sb.AppendLine("(Ccy_Pair,Bid_Points,Ask_Points,Pointshift,Entity_ID,Created_By,Created_At,SwapPointDate,Updated_At,Updated_By,Verified_YN,Rejected_YN,Deleted_YN)");
                    sb.AppendLine("values(@Ccy_Pair,@Bid_Points,@Ask_Points,@Pointshift,@Entity_ID,@Created_By,@Created_At,@SwapPointDate,@Updated_At,@Updated_By,'N','N','N') ");
                }
                else
                {
                    // The update changes only the bid and ask points and the update stamp. It also
                    // resets all three Y/N flags to 'N', which clears any earlier verification,
                    // rejection or deletion mark on that row.
                    sb.Append("update " + PELRORIO_DBN.Instance().RatesDBName + ".." + "SpecialDateSwapPoints ");
                    sb.AppendLine("set Bid_Points = @Bid_Points ,Ask_Points = @Ask_Points ,Updated_At =@Updated_At  ,Updated_By=@Updated_By ,Verified_YN='N' ,Rejected_YN='N' ,Deleted_YN='N' ");
                    sb.AppendLine("where Ccy_Pair = @Ccy_Pair and SwapPointDate = @SwapPointDate");

                }

                // The method returns true once ExecuteSQL completes. A failure shows up only as an
                // exception, never as a false return.
                oConn.ExecuteSQL(sb.ToString(), parms);
                return true;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Counts the rows that match the pair and date exactly as the text is given. The values
        /// are quoted with SqlText into a literal query rather than bound as parameters. A count of
        /// 0 or less returns true, meaning the row is not there yet.
        /// </summary>
        internal bool CheckDuplicate(string CurrencyPair, string SwapPointDate)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                sb.Append("select Count(*) from " + PELRORIO_DBN.Instance().RatesDBName + ".." + "SpecialDateSwapPoints ");
                sb.AppendLine("where Ccy_Pair ='"+ SqlText(CurrencyPair) + "'and SwapPointDate ='" + SqlText(SwapPointDate) + "'");
                if (oConn.ExecuteIntegerScalar(sb.ToString()) <= 0)
                {
                    return true;
                }
              return false;

            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// A hard delete keyed on pair plus date that removes the row whatever its flags are. The
        /// method returns true even when no row matched, because the affected-row result of
        /// ExecuteSQL is not checked.
        /// </summary>
        internal bool DB_DeleteSpecialSwapSetupDetail(string CurrencyPair, string SwapPointDate)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                IDbDataParameter[] parms = new IDbDataParameter[2];
                parms[0] = oConn.GetINParameter("@Ccy_Pair", CurrencyPair, DbType.String);
                parms[1] = oConn.GetINParameter("@SwapPointDate", SwapPointDate, DbType.String);

                sb.Append("Delete from " + PELRORIO_DBN.Instance().RatesDBName + ".." + "SpecialDateSwapPoints ");
                sb.AppendLine("where Ccy_Pair = @Ccy_Pair and SwapPointDate = @SwapPointDate");

                oConn.ExecuteSQL(sb.ToString(), parms);
                return true;

            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Sets the verification flag, time and user on the single row with this SDSP_ID and leaves
        /// the rejection and deletion flags as they are. The column names use the Verfied spelling,
        /// and the SQL must match the table.
        /// </summary>
        internal bool DB_VerifySpecialSwapSetupDetail(string Verfied_At, string Verfied_By, string Verified_YN, string SDSP_ID)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                IDbDataParameter[] parms = new IDbDataParameter[4];
                parms[0] = oConn.GetINParameter("@Verified_YN", Verified_YN, DbType.String);
                parms[1] = oConn.GetINParameter("@Verfied_At", Verfied_At, DbType.String);
                parms[2] = oConn.GetINParameter("@Verfied_By", Verfied_By, DbType.String);
                parms[3] = oConn.GetINParameter("@SDSP_ID", SDSP_ID, DbType.String);

                sb.Append("update " + PELRORIO_DBN.Instance().RatesDBName + ".." + "SpecialDateSwapPoints ");
                sb.AppendLine("set Verified_YN = @Verified_YN,Verfied_At = @Verfied_At,Verfied_By= @Verfied_By");
                sb.AppendLine("where SDSP_ID = @SDSP_ID");

                oConn.ExecuteSQL(sb.ToString(), parms);
                return true;

            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Besides the rejection flag, time and user, this method also writes Deleted_YN from
        /// DeleteFlag, so one call can reject a row and mark it deleted at the same time.
        /// </summary>
        internal bool DB_RejectSpecialSwapSetupDetail(string Rejected_At, string Rejected_By, string Rejected_YN, string SDSP_ID, string DeleteFlag)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                IDbDataParameter[] parms = new IDbDataParameter[5];
                parms[0] = oConn.GetINParameter("@Rejected_YN", Rejected_YN, DbType.String);
                parms[1] = oConn.GetINParameter("@Rejected_At", Rejected_At, DbType.String);
                parms[2] = oConn.GetINParameter("@Rejected_By", Rejected_By, DbType.String);
                parms[3] = oConn.GetINParameter("@Deleted_YN", DeleteFlag, DbType.String);
                parms[4] = oConn.GetINParameter("@SDSP_ID", SDSP_ID, DbType.String);

                sb.Append("update " + PELRORIO_DBN.Instance().RatesDBName + ".." + "SpecialDateSwapPoints ");
                sb.AppendLine("set Rejected_YN = @Rejected_YN,Rejected_At = @Rejected_At,Rejected_By= @Rejected_By,Deleted_YN=@Deleted_YN");
                sb.AppendLine("where SDSP_ID = @SDSP_ID");

                oConn.ExecuteSQL(sb.ToString(), parms);
                return true;

            }
            catch
            {
                throw;
            }

        }


        /// <summary>
        /// A soft delete by SDSP_ID. It writes the given Deleted_YN value, resets both the
        /// rejection and verification flags to 'N', and stamps the update time and user, so the row
        /// needs verifying again after the change.
        /// </summary>
        internal bool DB_DeleteYNSpecialSwapSetupDetail(string Deleted_YN, string SDSP_ID, string UpdatedAt, string UpdatedBy)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                IDbDataParameter[] parms = new IDbDataParameter[4];
                parms[0] = oConn.GetINParameter("@Deleted_YN", Deleted_YN, DbType.String);
                parms[1] = oConn.GetINParameter("@Updated_At", UpdatedAt, DbType.String);
                parms[2] = oConn.GetINParameter("@Updated_By", UpdatedBy, DbType.String);
                parms[3] = oConn.GetINParameter("@SDSP_ID", SDSP_ID, DbType.String);

                sb.Append("update " + PELRORIO_DBN.Instance().RatesDBName + ".." + "SpecialDateSwapPoints ");
                sb.AppendLine("set Deleted_YN = @Deleted_YN,Rejected_YN ='N', Verified_YN='N' , Updated_At = @Updated_At  ,Updated_By= @Updated_By");
                sb.AppendLine("where SDSP_ID = @SDSP_ID");

                oConn.ExecuteSQL(sb.ToString(), parms);
                return true;

            }
            catch
            {
                throw;
            }

        }
    }
}
