/*
 * Reads and writes FX swap-point rows in the rates database's RatesSwapPoints table, joining to
 * the definition database's CrossDef to keep only active FX pairs. Each method lazily opens a
 * database accessor in the shared oConn field, builds its SQL from database names supplied by
 * PELRORIO_DBN, and passes caller values as IN parameters. The two methods that write
 * RatesSwapPoints directly run their statements inside a transaction on that accessor, then either
 * commit and return true or roll back and return false. DB_InsertTenureINRatesSwapPointDetails
 * also sets oConn back to null when it ends, so the next call opens a fresh accessor. The read
 * methods return null rather than an empty table, so callers must test for null before using the
 * result.
 */
namespace PelroRio.Services.MarketServices.DB {
    using System;
    using System.Data;
    using System.Text;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.Xml.Serialization;
    using PelroRio.Services.MarketServices.DataContract;
    using SVCLib.Core.DB;
    using Microsoft.VisualBasic;
    using static Microsoft.VisualBasic.Strings;

    [Serializable]
    internal class DB_SwapPointSetup
    {
        /// <summary>
        /// Parameter list for the current query. Each method that binds parameters replaces it with
        /// a new list before adding to it, so values from an earlier call are never carried into a
        /// later one.
        /// </summary>
        private List<IDbDataParameter> parameters;

        /// <summary>
        /// Accessor shared by every method of this instance. It is created on first use and then
        /// reused until DB_InsertTenureINRatesSwapPointDetails clears it, so whichever method runs
        /// first decides which database name the accessor was opened with.
        /// </summary>
        private IFINIQDBAccess oConn;


        /// <summary>
        /// Holds the object most recently built by GetInstance; nothing shown here reads it back.
        /// </summary>
        private static DB_SwapPointSetup _Instance;

        /// <summary>
        /// Returns a new DB_SwapPointSetup on every call rather than a cached one, and records that
        /// object in _Instance.
        /// </summary>
        internal static DB_SwapPointSetup GetInstance()
        {
            DB_SwapPointSetup oInstance;
            try
            {
                oInstance = new DB_SwapPointSetup();
                _Instance = oInstance;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return oInstance;
        }

        /// <summary>
        /// Lists each distinct swap-points code, sorted ascending. Rows with an empty code are
        /// excluded by the &lt;&gt; '' filter. The method returns null when no rows match, for
        /// example when the table holds only blank codes.
        /// </summary>
        public DataTable DB_GetSwapCodeDetails()
        {
            StringBuilder sbSQL = new StringBuilder("");
            parameters = new List<IDbDataParameter>();
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            }
            try
            {
                DataTable dtMainSQL = new DataTable("MainSQL");
                sbSQL.AppendLine("SELECT  DISTINCT RSP_SwapPointsCode as Code ");
                sbSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSwapPoints  WITH(NOLOCK) where RSP_SwapPointsCode <>'' ORDER BY RSP_SwapPointsCode ASC ");
                dtMainSQL = oConn.GetDataTable(sbSQL.ToString());
                // An empty result is turned into null, so callers see null rather than a zero-row
                // table.
                if (dtMainSQL.Rows.Count > 0)
                {
                    return dtMainSQL;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Get_Swap_Code_Details :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Upserts one swap-point row, keyed on currency pair, tenor and swap-points code. It first
        /// looks for a matching row; if one exists, the bid points, ask points and tenor days of
        /// the first match are updated, otherwise a new row is inserted under the next RSP_ID. The
        /// lookup matches the tenor against strMaturity, but an insert stores StrTenorCode, so a
        /// later call finds the inserted row only when the two strings are equal.
        /// </summary>
        public bool DB_InsertRatesNDFRateSwapPointDetails(string strCCy, string strMaturity, string strRate, string strMode, string strBidSpot, string strAskSpot, string strBidAskFwd, string I_Id, string I_Pair, string StrTenorCode, string strRSPSwapPointsCode, string strTenorDays, string strUserID)
        {
            DataTable dtTableData = null;
            bool blnProcessed = false;
            string strSQLMain = "";
            try
            {
                parameters = new List<IDbDataParameter>();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }
                // Both the lookup and the write that follows run inside this transaction. Each
                // branch below ends it with a commit or a rollback before returning.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                strSQLMain = "";

                strSQLMain = "";
                strSQLMain = strSQLMain + " SELECT RSP.RSP_ID, RSP.RSP_Ccy_Pair, RSP.RSP_TenorCode ";
                strSQLMain = strSQLMain + " FROM ";
                strSQLMain = strSQLMain + PELRORIO_DBN.Instance().RatesDBName + "..RatesSwapPoints RSP WITH(NOLOCK)";
                strSQLMain = strSQLMain + " WHERE";
                // The column is upper-cased but strCCy is compared as given, so a lower-case
                // strCCy such as "usdinr" matches no row and falls through to the insert branch.
                strSQLMain = strSQLMain + " UPPER(RSP_Ccy_Pair) =@strCCy";
                strSQLMain = strSQLMain + " AND  RSP_TenorCode =@strMaturity";
                strSQLMain = strSQLMain + " And RSP_SwapPointsCode =@strRSPSwapPointsCode";

                parameters.Add(oConn.GetINParameter("@strCCy", strCCy, DbType.String));
                parameters.Add(oConn.GetINParameter("@strMaturity", strMaturity, DbType.String));
                parameters.Add(oConn.GetINParameter("@strRSPSwapPointsCode", strRSPSwapPointsCode, DbType.String));
                dtTableData = oConn.GetDataTable(strSQLMain, parameters.ToArray());

                // When several rows match, only Rows[0] is used; its RSP_ID, together with the
                // swap code, targets the update.
                if (dtTableData.Rows.Count > 0)
                {
                    string strSqlUpdtMain = "";
                    List<IDbDataParameter> updtParameters = new List<IDbDataParameter>();

                    strSqlUpdtMain = "";
                    strSqlUpdtMain = " Update " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSwapPoints ";
                    strSqlUpdtMain = strSqlUpdtMain + " SET ";
                    strSqlUpdtMain = strSqlUpdtMain + " RSP_Bid_Points = @BidPoints,";
                    strSqlUpdtMain = strSqlUpdtMain + " RSP_Ask_Points = @AskPoints,";
                    strSqlUpdtMain = strSqlUpdtMain + " RSP_TenorDays = @TenorDays,";
                    strSqlUpdtMain = strSqlUpdtMain + " Updated_At = Getdate(),";
                    strSqlUpdtMain = strSqlUpdtMain + " Updated_By = @UserID";
                    strSqlUpdtMain = strSqlUpdtMain + " where RSP_ID =@RSP_ID";
                    strSqlUpdtMain = strSqlUpdtMain + " And RSP_SwapPointsCode =@strRSPSwapPointsCode";

                    // Thousands separators are removed before binding, so "1,234.50" becomes
                    // "1234.50". A null result from Replace is passed as an empty string.
                    updtParameters.Add(oConn.GetINParameter("@BidPoints", Replace(strBidSpot, ",", System.String.Empty, 1, -1, CompareMethod.Binary) ?? string.Empty, DbType.String));
                    updtParameters.Add(oConn.GetINParameter("@AskPoints", Replace(strAskSpot, ",", System.String.Empty, 1, -1, CompareMethod.Binary) ?? string.Empty, DbType.String));
                    updtParameters.Add(oConn.GetINParameter("@TenorDays", Replace(strTenorDays, ",", System.String.Empty, 1, -1, CompareMethod.Binary) ?? string.Empty, DbType.String));
                    updtParameters.Add(oConn.GetINParameter("@UserID", strUserID ?? string.Empty, DbType.String));
                    updtParameters.Add(oConn.GetINParameter("@RSP_ID", dtTableData.Rows[0]["RSP_ID"].ToString(), DbType.String));
                    updtParameters.Add(oConn.GetINParameter("@strRSPSwapPointsCode", strRSPSwapPointsCode, DbType.String));

                    if (oConn.ExecuteSQL(strSqlUpdtMain, updtParameters.ToArray()))
                    {
                        blnProcessed = true;
                    }
                    else
                    {
                        blnProcessed = false;
                    }

                    // The transaction is committed only when ExecuteSQL reports success. Otherwise
                    // it is rolled back and the method returns false rather than throwing.
                    if (blnProcessed == true)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        return false;
                    }
                }
                else
                {
                    int nNextVal;
                    // The new key comes from DB_Com_Methods.GetNextValue over RSP_ID. It is read
                    // inside the same transaction that performs the insert.
                    nNextVal = DB_Com_Methods.GetNextValue(oConn, "RatesSwapPoints", "RSP_ID");

                    strSQLMain = "";
                    strSQLMain = strSQLMain + " Insert into " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSwapPoints ";
                    strSQLMain = strSQLMain + " (RSP_ID,RSP_Ccy_Pair,RSP_Bid_Points,RSP_Ask_Points,RSP.RSP_TenorCode,RSP_SwapPointsCode)";
                    strSQLMain = strSQLMain + "Values (";
                    strSQLMain = strSQLMain + "@RSP_ID,@strCCy,@strBidSpot,@strAskSpot,@StrTenorCode,@strRSPSwapPointsCode) ";

                    List<IDbDataParameter> insParameters = new List<IDbDataParameter>();
                    insParameters.Add(oConn.GetINParameter("@RSP_ID", nNextVal.ToString(), DbType.String));
                    insParameters.Add(oConn.GetINParameter("@strCCy", strCCy ?? string.Empty, DbType.String));
                    insParameters.Add(oConn.GetINParameter("@strBidSpot", strBidSpot ?? string.Empty, DbType.String));
                    insParameters.Add(oConn.GetINParameter("@strAskSpot", strAskSpot ?? string.Empty, DbType.String));
                    insParameters.Add(oConn.GetINParameter("@StrTenorCode", StrTenorCode ?? string.Empty, DbType.String));
                    insParameters.Add(oConn.GetINParameter("@strRSPSwapPointsCode", strRSPSwapPointsCode ?? string.Empty, DbType.String));

                    try
                    {
                        // If ExecuteSQL throws, the catch below handles it and blnProcessed stays
                        // false. The transaction is then rolled back and the method returns false
                        // instead of raising the error.
                        if (oConn.ExecuteSQL(strSQLMain, insParameters.ToArray()))
                        {
                            blnProcessed = true;
                        }
                        else
                        {
                            blnProcessed = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            strSQLMain = "";
                            strSQLMain = " Insert into " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSwapPoints ";
                            strSQLMain = strSQLMain + " (RSP_Ccy_Pair,RSP_Bid_Points,RSP_Ask_Points,RSP.RSP_TenorCode,RSP_SwapPointsCode)";
                            strSQLMain = strSQLMain + "Values (";
                            strSQLMain = strSQLMain + "'";
                            strSQLMain = strSQLMain + strCCy + "','" + strBidSpot + "','" + strAskSpot + "','" + StrTenorCode + "','" + strRSPSwapPointsCode + "') ";
                        }
                        catch (Exception ex1)
                        {
                            throw ex1;
                        }
                    }

                    if (blnProcessed == true)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other exception is wrapped in a new exception whose message is prefixed with
                // this method's label; the original exception is kept as the inner exception.
                throw new Exception("Error occurred at DB_InsertINTO_RatesNDFRate_SwapPoint :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns bid points, ask points, tenor code and tenor days for every active FX pair under
        /// one swap-points code, sorted by pair and then by tenor length. It returns null when
        /// nothing matches.
        /// </summary>
        public DataTable DB_GetSwapCcyPairSpreadsDetails(string strMM_LIBOR, string strSwapCode)
        {
            StringBuilder sbSQL = new StringBuilder("");
            parameters = new List<IDbDataParameter>();
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            }
            try
            {
                DataTable dtMainSQL = new DataTable("dtMainSQL");
                sbSQL.AppendLine("SELECT AD.Code as[YCCurrency] ,");
                sbSQL.AppendLine(" RSP_Bid_Points as [Rate_Bid],RSP_Ask_Points as [Rate_Ask] , RSP_TenorCode ,RSP_TenorDays");
                sbSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSwapPoints  WITH(NOLOCK) left join");
                sbSQL.AppendLine(PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef AD WITH(NOLOCK) ON  RSP_Ccy_Pair= AD.Code ");
                sbSQL.AppendLine("where");
                // These filters apply to CrossDef columns in the WHERE clause. As a result,
                // swap-point rows with no active FX CrossDef entry are dropped even though the
                // join is written as a left join.
                sbSQL.AppendLine("  AD.ActivationFlag = 1 AND AD.TypeMarket = 'FX' AND AD.TypeAsset = 'FX' and RSP_SwapPointsCode=@strSwapCode");
                // The sort has two tenor keys. The first ranks tenors by their last letter: ON=1,
                // any other code ending in N such as TN=2, D=2, W=3, M=4, Y=5, and anything else
                // 6. The second key sorts within a rank by the numeric prefix, scaled so that 2W
                // gives 14 and 1Y gives 12, while 6M stays 6.
                sbSQL.AppendLine(" ORDER BY AD.Code,Case Right(RSP_TenorCode, 1) WHEN 'N' THEN (CASE WHEN LEFT(RSP_TenorCode,1)='O' THEN 1 ELSE 2 END) WHEN 'D' THEN 2 WHEN 'W' THEN 3 WHEN 'M' ");
                sbSQL.AppendLine(" THEN 4 WHEN 'Y' THEN 5 ELSE 6 END, Case Right(RSP_TenorCode, 1) WHEN 'D'  ");
                sbSQL.AppendLine(" THEN LEFT(RTRIM(RSP_TenorCode), LEN(RTRIM(RSP_TenorCode)) -1) WHEN 'W'  ");
                sbSQL.AppendLine(" THEN 7*LEFT(RTRIM(RSP_TenorCode), LEN(RTRIM(RSP_TenorCode)) -1) WHEN 'M'  ");
                sbSQL.AppendLine(" THEN LEFT(RTRIM(RSP_TenorCode), LEN(RTRIM(RSP_TenorCode)) -1) WHEN 'Y'  ");
                sbSQL.AppendLine(" THEN 12*LEFT(RTRIM(RSP_TenorCode), LEN(RTRIM(RSP_TenorCode)) -1) End ");
                parameters.Add(oConn.GetINParameter("@strSwapCode", strSwapCode, DbType.String));
                dtMainSQL = oConn.GetDataTable(sbSQL.ToString(), parameters.ToArray());
                if (dtMainSQL.Rows.Count > 0)
                {
                    return dtMainSQL;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_GET_Swap_CcyPair_Spreads :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns one row per active FX pair and tenor, with its tenor days, so that day counts
        /// can be reviewed. It returns null when there are no rows and also when any exception
        /// occurs.
        /// </summary>
        public DataTable DB_GETUpdateDayCountCcyPairSpreadsDetails(bool blnSoft_Maturity_MODE)
        {
            string sSQL = "";
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            }
            try
            {
                DataTable dtMainSQL = new DataTable("MainSQL");
                sSQL = sSQL + " SELECT X.* FROM (SELECT AD.CODE AS CURRENCY,RYC.RSP_TENORCODE Tenor,RYC.RSP_TENORDAYS AS TENORDAYS, "; ;
                sSQL = sSQL + " RYC.RSP_TENORCODE,RYC.RSP_ID FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RATESSWAPPOINTS RYC WITH (NOLOCK) LEFT OUTER JOIN ";
                sSQL = sSQL + " " + PELRORIO_DBN.Instance().DefinitionDBName + "..CROSSDEF AD WITH (NOLOCK) ON RYC.RSP_CCY_PAIR = AD.CODE WHERE AD.ACTIVATIONFLAG = 1 ";
                // Subquery Y takes the highest RSP_ID for each pair and tenor across all
                // swap-points codes. Joining X.RSP_ID to Y.Y_ID therefore keeps only the newest
                // row of each pair and tenor. For example, rows with IDs 4 and 9 for the same pair
                // and 1M tenor reduce to the row with ID 9.
                sSQL = sSQL + " AND AD.TYPEMARKET = 'FX' AND AD.TYPEASSET = 'FX') X,(SELECT Max(RSP_ID) Y_ID,RYC.RSP_Ccy_Pair Y_Currency ";
                sSQL = sSQL + " ,RYC.RSP_TENORCODE Y_Tenor FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RATESSWAPPOINTS RYC GROUP BY RYC.RSP_Ccy_Pair,RYC.RSP_TENORCODE) Y ";
                // Uses the same two-key tenor ordering as DB_GetSwapCcyPairSpreadsDetails, so ON
                // comes first, then TN and day tenors, then weeks, months and years.
                sSQL = sSQL + " WHERE X.RSP_ID = Y.Y_ID ORDER BY CURRENCY ,CASE RIGHT(RSP_TENORCODE, 1) WHEN 'N' THEN (CASE WHEN ";
                sSQL = sSQL + " LEFT(RSP_TENORCODE, 1) = 'O' THEN 1 ELSE 2 END) WHEN 'D' THEN 2 WHEN 'W' THEN 3 WHEN 'M' THEN 4 ";
                sSQL = sSQL + " WHEN 'Y' THEN 5 ELSE 6 END,CASE RIGHT(RSP_TENORCODE, 1) WHEN 'D' THEN LEFT(RTRIM(RSP_TENORCODE), ";
                sSQL = sSQL + " LEN(RTRIM(RSP_TENORCODE)) - 1) WHEN 'W' THEN 7 * LEFT(RTRIM(RSP_TENORCODE), LEN(RTRIM(RSP_TENORCODE)) - 1) ";
                sSQL = sSQL + " WHEN 'M' THEN LEFT(RTRIM(RSP_TENORCODE), LEN(RTRIM(RSP_TENORCODE)) - 1) ";
                sSQL = sSQL + " WHEN 'Y' THEN 12 * LEFT(RTRIM(RSP_TENORCODE), LEN(RTRIM(RSP_TENORCODE)) - 1) END ";

                dtMainSQL = oConn.GetDataTable(sSQL);
                if (dtMainSQL.Rows.Count > 0)
                {
                    return dtMainSQL;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Errors are not raised from this method. A query failure looks the same to the
                // caller as an empty result.
                return null;
            }
        }

        /// <summary>
        /// Applies the tenor days from each RatesSwapPoint element to RatesSwapPoints, keyed on
        /// currency pair and tenor, in one transaction. Matching rows are updated and missing ones
        /// are inserted. Processing stops at the first statement that reports failure, and the
        /// whole batch is then rolled back.
        /// </summary>
        public bool DB_InsertTenureINRatesSwapPointDetails(RatesSwapPoint[] I_RatesSwapPoint)
        {
            string sSQL = "";
            DataTable dtTableData;

            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            }
            try
            {

                bool blnInsertFailed = true;
                // An empty array returns true straight away, without opening a transaction.
                if (I_RatesSwapPoint.Length == 0)
                {
                    return true;
                }
                oConn.BeginTransaction(OnErrorAction.RollBack);
                for (int i = 0; i <= I_RatesSwapPoint.Length - 1; i++)
                {
                    sSQL = "";
                    parameters = new List<IDbDataParameter>();
                    sSQL = sSQL + " SELECT *";
                    sSQL = sSQL + " FROM ";
                    sSQL = sSQL + PELRORIO_DBN.Instance().RatesDBName + "..RatesSwapPoints WITH(NOLOCK)";
                    sSQL = sSQL + " WHERE";
                    // This lookup ignores the swap-points code. A row under any code counts as
                    // existing for the pair and tenor.
                    sSQL = sSQL + " UPPER(RSP_Ccy_Pair) =@CCy";
                    sSQL = sSQL + " AND  RSP_TenorCode =@Maturity";
                    parameters.Add(oConn.GetINParameter("@CCy", I_RatesSwapPoint[i].CCy, DbType.String));
                    parameters.Add(oConn.GetINParameter("@Maturity", I_RatesSwapPoint[i].Maturity, DbType.String));
                    dtTableData = oConn.GetDataTable(sSQL, parameters.ToArray());
                    if (dtTableData.Rows.Count > 0)
                    {
                        sSQL = " ";
                        parameters = new List<IDbDataParameter>();
                        sSQL = " Update " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSwapPoints " + DB_Com_Methods.WRLC();
                        sSQL = sSQL + " SET RSP_TenorDays = @TenorDays ";
                        // Both sides are upper-cased here, and no swap-code filter is applied. The
                        // update therefore sets the tenor days on every row for the pair and
                        // tenor, whatever their swap-points code.
                        sSQL = sSQL + " WHERE UPPER(RSP_Ccy_Pair) = UPPER(@CCy) ";
                        sSQL = sSQL + " AND  RSP_TenorCode =@Maturity";
                        parameters.Add(oConn.GetINParameter("@TenorDays", Convert.ToString(I_RatesSwapPoint[i].TenureDays) ?? string.Empty, DbType.String));
                        parameters.Add(oConn.GetINParameter("@CCy", I_RatesSwapPoint[i].CCy, DbType.String));
                        parameters.Add(oConn.GetINParameter("@Maturity", I_RatesSwapPoint[i].Maturity, DbType.String));
                        if (!oConn.ExecuteSQL(sSQL, parameters.ToArray()))
                        {
                            // Despite its name, blnInsertFailed starts true and is set false only
                            // on a failed statement; true therefore means every statement
                            // succeeded.
                            blnInsertFailed = false;
                            break;
                        }
                    }
                    else
                    {
                        sSQL = "";
                        parameters = new List<IDbDataParameter>();
                        sSQL = " Insert into " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSwapPoints " + DB_Com_Methods.WRLC();
                        sSQL = sSQL + " (RSP_TenorDays,";
                        sSQL = sSQL + " RSP_TenorCode,";
                        sSQL = sSQL + " RSP_Ccy_Pair) Values (";
                        sSQL = sSQL + "@TenorDays,";
                        sSQL = sSQL + "@Maturity,";
                        sSQL = sSQL + "@CCy)";
                        parameters.Add(oConn.GetINParameter("@TenorDays", Convert.ToString(I_RatesSwapPoint[i].TenureDays) ?? string.Empty, DbType.String));
                        parameters.Add(oConn.GetINParameter("@Maturity", I_RatesSwapPoint[i].Maturity ?? string.Empty, DbType.String));
                        // The pair is upper-cased before insert. This lets later lookups, which
                        // compare against UPPER(RSP_Ccy_Pair), match it when they are passed an
                        // upper-case pair.
                        parameters.Add(oConn.GetINParameter("@CCy", UCase(I_RatesSwapPoint[i].CCy), DbType.String));
                        if (!oConn.ExecuteSQL(sSQL, parameters.ToArray()))
                        {
                            blnInsertFailed = false;
                            break;
                        }
                    }
                }
                if (blnInsertFailed)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // An exception from any statement rolls back the whole batch, and the error is
                // then rethrown wrapped with this method's label.
                oConn.RollBackTransaction(true);
                throw new Exception("Error occurred at DB_InsertTenureIN_RatesYieldCurve :" + ex.Message, ex);
            }
            finally
            {
                // Clearing oConn here, on success or failure, makes the next method call create a
                // new accessor.
                oConn = null;
                sSQL = null;
            }
        }

        public bool DB_UpdateDayCountNewDetails(string strUserID)
        {
            if (oConn == null)
            {
                // CommonDBName is used only when no accessor exists yet. If an earlier call on
                // this instance already set oConn, that accessor is reused.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            try
            {
                IDbDataParameter[] daramaters = new IDbDataParameter[1];
                daramaters[0] = oConn.GetINParameter("@AppUser", strUserID, DbType.String);
                if (oConn.ExecuteStoredProc("usp_PelroRio_Day_Count", daramaters))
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
                return false;
            }
        }


    }
}
