/*
 * Answers market-data freshness and lookup questions with SQL run through a database accessor. The
 * checks cover whether FX spot rates, yield-curve points or board rates are older than a
 * threshold; the lookups cover spot spread, holidays, strike tolerance, price providers and RFQ
 * details. Each method builds its statement in the class-level SQL builder, takes a new accessor
 * from the factory into oConn, runs the query into a DataTable, and returns it or reduces it to a
 * scalar or response object. Both members are reassigned at the start of every method and set to
 * null in its finally block, so no call depends on state left by another. Any exception is caught
 * and rethrown to the caller.
 */
using System;
using System.Linq;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.Text;
using PelroRio.DataContracts.PelroRio_GetAll_Market_Data;

namespace PelroRio.Services.PelroRio_GetAll_Market_Data.DB_Provider
{
    partial class PelroRio_DB_DCI_Market_Data
    {
        /// <summary>
        /// Tries three lookups in turn and returns the first table that has rows; the third is
        /// returned even when empty. sCurrencyPair must be at least nine characters, because
        /// characters 0–2 and 6–8 are taken as the two currencies; a shorter string makes Substring
        /// throw before any query runs.
        /// </summary>
        public DataTable DB_Staleness_Check_For_FX_Spot(string sCurrencyPair)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                // Stale is '1' when more seconds have passed since UpdatedAt than the row's
                // SP_RateFeedDownTimeThreshold; for example, 400 s against a threshold of 300
                // gives '1'. This first query returns only the Stale column, with no CODE.
                SQL.AppendLine(" SELECT (CASE WHEN DATEDIFF(S, RS.UpdatedAt, GETDATE()) > SP_RateFeedDownTimeThreshold THEN '1' ELSE '0' END) AS Stale ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk RS (ROWLOCK) , ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD (NOLOCK) ");
                SQL.AppendLine(" WHERE RS.PairCode = CD.Code ");
                SQL.AppendLine(" AND (CD.CODE = @sCcyPair ");
                SQL.AppendLine(" OR CD.CODE = @sConcatPair  ) ");
                // For an input such as "EUR - JPY", @sConcatPair rebuilds "EUR - JPY" from the two
                // three-letter codes, so the pair matches either as passed or in that rebuilt
                // form.
                IDbDataParameter[] IDP = new IDbDataParameter[]{
                    oConn.GetINParameter("@sCcyPair", sCurrencyPair, DbType.String),
                    oConn.GetINParameter("@sConcatPair", sCurrencyPair.Substring(0, 3) + " - " + sCurrencyPair.Substring(6, 3), DbType.String)
                };

                DataTable dt = new DataTable("Staleness");
                dt = oConn.GetDataTable(SQL.ToString(), IDP);
                // A row exists only when the pair has both a CrossDef entry and a spot quote, so
                // an empty table means the direct pair is not quoted and the USD legs are tried
                // instead.
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                {
                    SQL = null;
                    SQL = new StringBuilder();
                    // From here on each row carries CD.CODE, because two legs can match and the
                    // caller needs to know which leg each Stale flag belongs to.
                    SQL.AppendLine(" SELECT CD.CODE, (CASE WHEN DATEDIFF(S, RS.UpdatedAt, GETDATE()) > SP_RateFeedDownTimeThreshold THEN '1' ELSE '0' END) AS Stale ");
                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk RS (ROWLOCK)  , ");
                    SQL.AppendLine(" " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD (NOLOCK) ");
                    SQL.AppendLine(" WHERE RS.PairCode = CD.Code ");
                    SQL.AppendLine(" AND (RS.PairCode = @sConcatDepoUSD OR RS.PairCode = @sConcatUSDAlt ) ");
                    // For "EUR - JPY" this looks up "EUR - USD" and "USD - JPY": the deposit
                    // currency against USD and USD against the alternate currency.
                    IDP = new IDbDataParameter[]{
                    oConn.GetINParameter("@sCcyPair", sCurrencyPair, DbType.String),
                    oConn.GetINParameter("@sConcatDepoUSD", sCurrencyPair.Substring(0, 3) + " - " + "USD", DbType.String),
                    oConn.GetINParameter("@sConcatUSDAlt", "USD - " + sCurrencyPair.Substring(6, 3), DbType.String)
                    };
                    dt = new DataTable("Staleness");
                    dt = oConn.GetDataTable(SQL.ToString(), IDP);
                    if (dt.Rows.Count > 0)
                    {
                        return dt;
                    }
                    else
                    {
                        SQL = null;
                        SQL = new StringBuilder();
                        SQL.AppendLine(" SELECT CD.CODE, (CASE WHEN DATEDIFF(S, RS.UpdatedAt, GETDATE()) > SP_RateFeedDownTimeThreshold THEN '1' ELSE '0' END) AS Stale ");
                        SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk RS (ROWLOCK) , ");
                        SQL.AppendLine(" " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD (NOLOCK) ");
                        SQL.AppendLine(" WHERE RS.PairCode = CD.Code ");
                        SQL.AppendLine(" AND (RS.PairCode = @sConcatAltUSD  OR RS.PairCode = @sConcatUSDDepo )");
                        // Last attempt with the legs in the other orientation; for "EUR - JPY"
                        // that is "JPY - USD" and "USD - EUR". Its table is returned even when no
                        // leg is quoted.
                        IDP = new IDbDataParameter[]{
                    oConn.GetINParameter("@sCcyPair", sCurrencyPair, DbType.String),
                    oConn.GetINParameter("@sConcatAltUSD", sCurrencyPair.Substring(6, 3) + " - " + "USD", DbType.String),
                    oConn.GetINParameter("@sConcatUSDDepo", "USD - " + sCurrencyPair.Substring(0, 3), DbType.String)
                    };
                        dt = new DataTable("Staleness");
                        dt = oConn.GetDataTable(SQL.ToString(), IDP);
                        return dt;
                    }
                    
                }
                

            }
            catch (Exception ex)
            {
                
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

       
        /// <summary>
        /// Returns a single Stale value for a yield-curve point. It first looks for an exact index
        /// match built from the currency and soft tenor; if that finds nothing, it falls back to
        /// the curve points nearest the hard tenor, measured in days.
        /// </summary>
        public DataTable DB_Staleness_Check_For_YC_Rates(string sCurrency, string sSoftTenor,string sHardTenor)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                
                // MAX over the CASE means '1' wins if any matching curve row is stale. Without
                // GROUP BY the aggregate always yields one row, and that row is NULL when nothing
                // matches.
                SQL.AppendLine("  SELECT MAX(CASE WHEN DATEDIFF(S, RYC.YCUpdatedAt, GETDATE()) > YC_RateFeedDownTimeThreshold THEN '1' ELSE '0' END) AS Stale ");
                SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve RYC (ROWLOCK) , ");
                SQL.AppendLine("  " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD (NOLOCK) ");
                SQL.AppendLine("  WHERE RYC.YCCurrency = AD.Code ");
                // Spaces are stripped from YCIndex before the compare, so for sCurrency "USD" and
                // sSoftTenor "3M" the parameter "USD-3M" also matches an index stored with spaces
                // around the dash.
                SQL.AppendLine("  AND REPLACE(RYC.YCIndex,' ','') = @sConcatCcySoftTenor ");
                IDbDataParameter[] IDP = new IDbDataParameter[]{
                    oConn.GetINParameter("@sConcatCcySoftTenor", sCurrency + "-" + sSoftTenor, DbType.String),
                };
                DataTable dt = new DataTable("Staleness");
                dt = oConn.GetDataTable(SQL.ToString(), IDP);
                // The check is on an empty string and not on the row count, because the aggregate
                // always returns one row; with no matches, Stale is DBNull, whose ToString is "".
                if (dt.Rows.Count > 0 && dt.Rows[0]["Stale"].ToString() != "")
                {
                    return dt;
                }
                else
                {
                    SQL = null;
                    SQL = new StringBuilder();
                    SQL.AppendLine("  SELECT MAX(CASE WHEN DATEDIFF(s, RYC.YCUpdatedAt , GETDATE()) > YC_RateFeedDownTimeThreshold THEN '1' ELSE '0' END) AS Stale ");
                    SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve RYC (ROWLOCK) , ");
                    SQL.AppendLine("  " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD (NOLOCK) ");
                    SQL.AppendLine("  WHERE RYC.YCCurrency = AD.Code ");
                    // The IN list holds at most two indexes: that of the longest tenor strictly
                    // below sHardTenor and that of the shortest tenor strictly above it. With
                    // tenors 60, 90 and 120 days and a hard tenor of 90, it picks the 60 and 120
                    // points, and the 90 point itself is excluded.
                    SQL.AppendLine("  AND RYC.YCIndex IN (");
                    SQL.AppendLine("  SELECT CA.* FROM (");
                    SQL.AppendLine("  SELECT TOP 1 YCIndex FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve (ROWLOCK) ");
                    SQL.AppendLine("  WHERE YCCurrency = @sCurrency  AND YCtenorDays < @sHardTenor");
                    SQL.AppendLine("  ORDER BY YCtenorDays DESC ) CA ");
                    SQL.AppendLine("  UNION ");
                    SQL.AppendLine("  SELECT TOP 1 YCIndex FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve (ROWLOCK) ");
                    SQL.AppendLine("  WHERE YCCurrency = @sCurrency AND YCtenorDays > @sHardTenor ORDER BY YCTenorDays ASC ");
                    SQL.AppendLine("  )");
                    IDP = null;
                    dt = null;
                    // The SQL compares YCtenorDays with @sHardTenor, which is passed as a string,
                    // so it must hold a whole number of days.
                    IDP = new IDbDataParameter[]{
                    oConn.GetINParameter("@sCurrency", sCurrency, DbType.String),
                    oConn.GetINParameter("@sSoftTenor", sSoftTenor ,DbType.String),
                    oConn.GetINParameter("@sHardTenor", sHardTenor ,DbType.String)   
                    };
                    dt = new DataTable("Staleness");
                    dt = oConn.GetDataTable(SQL.ToString(), IDP);
                    return dt;
                }
                
            }
            catch (Exception ex)
            { 
                throw ex; 
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns a single Stale value (1 or 0) over the curve points up to the hard tenor. A
        /// point counts as stale when its Rate_Type is 'N' or, if a schedule time is given, when it
        /// is older than that many seconds. The table names in this batch are unqualified, so they
        /// resolve against the database the accessor was opened for.
        /// </summary>
        public DataTable DB_Staleness_Check_For_YC_Rates_For_Bootstrap(string sCurrency, string sSoftTenor, string sHardTenor,string BootstrapBasedUSDIRCalculationScheduleTime)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                IDbDataParameter[] IDB = new IDbDataParameter[]{
                    oConn.GetINParameter("@sCurrency", sCurrency, DbType.String),
                    oConn.GetINParameter("@sSoftTenor", sSoftTenor ,DbType.String),
                    oConn.GetINParameter("@sHardTenor", sHardTenor ,DbType.String),
                    oConn.GetINParameter("@sScheduleTime", BootstrapBasedUSDIRCalculationScheduleTime ,DbType.String)
                    };

                // Excluding the O/N, T/N and SPOT tenor codes means only term points decide
                // whether the hard tenor sits exactly on a curve point.
                SQL.AppendLine("  IF ((SELECT COUNT(YCIndex) FROM RatesYieldCurve (NOLOCK) ");
                SQL.AppendLine("  WHERE YCCurrency = @sCurrency AND YCTenorDays = @sHardTenor AND YCTenorCode NOT IN ('O/N', 'T/N', 'SPOT')) > 0) ");
                SQL.AppendLine("  BEGIN ");
                SQL.AppendLine("  SELECT MAX (");
                // Each row produces a BIT; the optional second BIT is ORed in with |, the result
                // is turned into INT and MAX is applied, so a single flagged row makes Stale 1.
                SQL.AppendLine("  CONVERT(INT, CONVERT(BIT, (CASE WHEN COALESCE(Rate_Type, '') = 'N' THEN '1' ELSE '0' END)) ");
                // With an empty schedule time the age test is left out entirely, and only
                // Rate_Type 'N' marks a point stale. For example, with "3600", a point updated
                // 5000 s ago is stale.
                if (BootstrapBasedUSDIRCalculationScheduleTime != "")
                {
                    SQL.AppendLine("  | CONVERT(BIT, (CASE WHEN DATEDIFF(S, YCUpdatedAt, GETDATE()) > @sScheduleTime THEN '1' ELSE '0' END)) ");
                }
                SQL.AppendLine("  )) AS Stale ");
                SQL.AppendLine("  FROM RatesYieldCurve (ROWLOCK) ");
                SQL.AppendLine("  WHERE YCCurrency = @sCurrency AND YCTenorDays <= @sHardTenor ");
                SQL.AppendLine("  END ");
                SQL.AppendLine("  ELSE ");
                SQL.AppendLine("  BEGIN ");
                // Used when no point sits exactly on the hard tenor: it proceeds only if a term
                // point exists below or above it. If neither exists, neither SELECT runs and the
                // batch returns no result set.
                SQL.AppendLine("  IF (SELECT COUNT(CA.YCIndex) FROM ( ");
                SQL.AppendLine("  SELECT YCIndex FROM (SELECT TOP 1 YCIndex FROM RatesYieldCurve (NOLOCK) ");
                SQL.AppendLine("  WHERE YCCurrency = @sCurrency AND YCTenorDays < @sHardTenor AND YCTenorCode NOT IN ('O/N', 'T/N', 'SPOT') ORDER BY YCTenorDays DESC ) A1 ");
                SQL.AppendLine("  UNION ");
                SQL.AppendLine("  SELECT YCIndex FROM (SELECT TOP 1 YCIndex FROM RatesYieldCurve (NOLOCK) ");
                SQL.AppendLine("  WHERE YCCurrency = @sCurrency AND YCTenorDays > @sHardTenor AND YCTenorCode NOT IN ('O/N', 'T/N', 'SPOT') ORDER BY YCTenorDays ASC ) A2 ");
                SQL.AppendLine("  ) CA) > 0 ");
                SQL.AppendLine("  BEGIN ");
                SQL.AppendLine("  SELECT MAX ( ");
                SQL.AppendLine("  CONVERT(INT, CONVERT(BIT, (CASE WHEN COALESCE(Rate_Type, '') = 'N' THEN '1' ELSE '0' END)) ");
                if (BootstrapBasedUSDIRCalculationScheduleTime != "")
                {
                    SQL.AppendLine("  | CONVERT(BIT, (CASE WHEN DATEDIFF(S, YCUpdatedAt, GETDATE()) > @sScheduleTime THEN '1' ELSE '0' END)) ");
                }
                SQL.AppendLine("  )) AS Stale ");
                SQL.AppendLine("  FROM RatesYieldCurve RYC (NOLOCK) ");
                SQL.AppendLine("  WHERE ");
                SQL.AppendLine("  RYC.YCCurrency = @sCurrency AND ");
                // The upper bound is the larger of the nearest tenor below and the nearest above,
                // which is the next tenor above when one exists. With points at 60 and 120 days
                // and a hard tenor of 90, all points up to 120 days are checked; this inner lookup
                // does not exclude O/N, T/N or SPOT.
                SQL.AppendLine("  RYC.YCTenorDays <= ( ");
                SQL.AppendLine("  SELECT CONVERT(NVARCHAR, MAX(YCTenorDays)) FROM ( ");
                SQL.AppendLine("  SELECT YCTenorDays FROM (SELECT TOP 1 YCTenorDays FROM RatesYieldCurve (NOLOCK) ");
                SQL.AppendLine("  WHERE YCCurrency = @sCurrency AND YCTenorDays < @sHardTenor ORDER BY YCTenorDays DESC ) B1 ");
                SQL.AppendLine("  UNION ");
                SQL.AppendLine("  SELECT YCTenorDays FROM (SELECT TOP 1 YCTenorDays FROM RatesYieldCurve (NOLOCK) ");
                SQL.AppendLine("  WHERE YCCurrency = @sCurrency  AND YCTenorDays > @sHardTenor ORDER BY YCTenorDays ASC ) B2 ");
                SQL.AppendLine("  ) CA ) ");
                SQL.AppendLine("  END ");
                SQL.AppendLine("  END ");

                DataTable dt = new DataTable("Staleness");
                return oConn.GetDataTable(SQL.ToString(), IDB);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Reports whether the newest money-market rate of a rate set and deposit currency is older
        /// than the configured number of minutes. ResposeStatus is true whenever a query completes;
        /// an exception is rethrown instead of returning a response.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Staleness_BoardRate_Response DB_Staleness_Check_For_BoardRate(PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Staleness_BoardRate_Request oReq)
        {
            PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Staleness_BoardRate_Response oRes = new PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Staleness_BoardRate_Response();
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                IDbDataParameter[] IDB = new IDbDataParameter[]{
                    oConn.GetINParameter("@RateSetName", oReq.RateSetName, DbType.String),
                    oConn.GetINParameter("@DepoCcy", oReq.DepoCcy ,DbType.String)  
                    };

                oRes.isBoardRateStale = false;
                oRes.ResposeStatus = false;
                SQL.AppendLine(" SELECT ");
                // MoneyDate (style 101) and Moneytime (style 114) are joined into one DATETIME,
                // the latest is taken, and its age in minutes is compared with the request value.
                // For example, an ageing limit of 30 with a latest rate 45 minutes old gives '1'.
                SQL.AppendLine(" CASE WHEN DATEDIFF(MINUTE,MAX(CONVERT(DATETIME, CONVERT(NVARCHAR, MoneyDate, 101) + ' ' + CONVERT(NVARCHAR, Moneytime, 114))),GETDATE()) > " + Convert.ToString(oReq.DCDBoardRateAgeingValidationInMinutes) + " ");
                SQL.AppendLine(" THEN '1' ELSE '0' END AS STALE ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RateSet_RatesMoney WITH(NOLOCK)  ");
                SQL.AppendLine(" WHERE RMY_Entity_Name =@RateSetName and CurrencyMnemonic=@DepoCcy ");
                // Only rows with a yield and a non-zero maturity count. When none match, MAX is
                // NULL, the CASE falls to ELSE, and the result is '0', not an empty table.
                SQL.AppendLine(" AND MoneyYield IS NOT NULL AND MoneyMaturity <> 0  ");

                DataTable dt = new DataTable("Staleness");
                dt = oConn.GetDataTable(SQL.ToString(), IDB);
                if (dt.Rows.Count > 0)
                {
                    oRes.ResposeStatus = true;
                    // The query names the column STALE; the "Stale" lookup still finds it because
                    // DataTable column-name lookup falls back to a case-insensitive match. Any
                    // value other than "1", including DBNull, counts as not stale.
                    oRes.isBoardRateStale = Convert.IsDBNull(dt.Rows[0]["Stale"]) ? false : (dt.Rows[0]["Stale"].ToString() == "1" ? true : false);
                }
                else 
                {
                    oRes.ResposeStatus = true;
                    oRes.isBoardRateStale = false;
                }
                return oRes;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the spot spread stored in CrossDef.Misc2 for the pair, with 0 when the pair has
        /// no row. Misc2 is parsed with double.Parse in the current culture, so a non-numeric value
        /// throws and is rethrown.
        /// </summary>
        public double DB_Get_Pair_SpotSpread(string I_ActualPair , string I_ProductCode,string I_Mode)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine("  select coalesce(Misc2,'0') as Spot_Spread from " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef (NOLOCK) where code = @I_ActualPair ");
                IDbDataParameter[] IDB = new IDbDataParameter[]{
                    oConn.GetINParameter("@I_ActualPair", I_ActualPair, DbType.String)
                    };
                DataTable dt = oConn.GetDataTable(SQL.ToString(), IDB);
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["Spot_Spread"].ToString() != "")
                        return double.Parse(dt.Rows[0]["Spot_Spread"].ToString());
                }                
                return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
      
        /// <summary>
        /// Returns one row for each listed currency whose holiday calendar has an entry on I_Date,
        /// each row tagged HolidayYN 'Y'. An empty table means none of the currencies has a holiday
        /// that day.
        /// </summary>
        public DataTable DB_CheckHoliday(string I_Date, string I_Currencies)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine("  select HolidayCcy,HolidayDate,HolidayName,'Y' as HolidayYN from " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar (NOLOCK) ");
                // I_Currencies is a comma-separated list handed to ParmsToList with ',' as the
                // delimiter, and its value column gives the set of currency codes to match.
                SQL.AppendLine("  where HolidayCcy in (select value from " + PELRORIO_DBN.Instance().CommonDBName + "..ParmsToList(@I_Currencies,','))  ");
                // Converting to NVARCHAR(11) keeps only the "mon dd yyyy" part of the default
                // datetime text, so time parts on both sides are dropped and matching is by
                // calendar day.
                SQL.AppendLine("  and  CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, HolidayDate))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, @I_Date))) ");
                IDbDataParameter[] IDB = new IDbDataParameter[]{
                    oConn.GetINParameter("@I_Currencies", I_Currencies, DbType.String),
                    oConn.GetINParameter("@I_Date", I_Date, DbType.String)
                    };
                return oConn.GetDataTable(SQL.ToString(), IDB);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the scalar result of CheckForStrikePriceTolerance for the pair, pips, entity and
        /// product as text. It returns an empty string when no row comes back, and a NULL result
        /// also becomes an empty string through DBNull.ToString.
        /// </summary>
        public string Web_Check_Strike_Price_Tolerance_V2(string Pair, string Pips, string EntityID, string ProductID)
        {
            try
            {
                
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("  Select " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.CheckForStrikePriceTolerance(@Pair,@Pips,@EntityID,@ProductID) ");
                IDbDataParameter[] IDB = new IDbDataParameter[]{
                    oConn.GetINParameter("@Pair", Pair, DbType.String),oConn.GetINParameter("@Pips", Pips, DbType.String),
                    oConn.GetINParameter("@EntityID", EntityID, DbType.String),oConn.GetINParameter("@ProductID", ProductID, DbType.String),
                    };
                DataTable dt = oConn.GetDataTable(SQL.ToString(), IDB);
                if(dt.Rows.Count > 0)
                    return dt.Rows[0][0].ToString();
                return "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Lists active price providers mapped to a product class that take part in best price,
        /// optionally limited to an entity and to sub-product mappings, ordered by provider code.
        /// </summary>
        public DataTable DB_GetPriceProviderList(Boolean EnableEntityProductPriceProviderMap,String EntityId,string InternalProductClass,Boolean DisplayPriceProvidersMappedToSubProducts, string ExoticLongName)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // DISTINCT applies to the whole selected row, not just pp_code, so a provider
                // appears once per distinct combination of these columns.
                SQL.AppendLine("SELECT distinct((PP.pp_code)) as PP_code,PP.PP_ID as PP_ID , COALESCE(PP.Code, '') as PPExternalCode, PP.PP_Name  ");
                SQL.AppendLine(" ,COALESCE(PP_Customer_Id,0) PP_CustomerId, COALESCE(PP_Type, '') PP_Type ");
                SQL.AppendLine(" ,COALESCE(PP_Round_Strike_Diff, 0) PP_Round_Strike_Diff ");
                SQL.AppendLine(" , COALESCE(PPPM.PP_Misc1, 'N') PP_TwoStepOrderExecutionYN ");
                SQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider PP with (NOLOCK)  ");
                SQL.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider_Product_Map PPPM WITH (NOLOCK)  ");
                // The sub-product table is joined only when the flag is set and ExoticLongName,
                // trimmed and upper-cased, is not VANILLA. This condition must stay identical to
                // the one that adds the PPSM filters; otherwise PPSM is either referenced without
                // being in FROM or cross-joined without constraint. A null ExoticLongName throws
                // here when the flag is set.
                if(DisplayPriceProvidersMappedToSubProducts && ExoticLongName.Trim().ToUpper() != "VANILLA")
                {
                    SQL.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider_SubProductMap PPSM WITH (NOLOCK) ");

                }
                SQL.AppendLine("WHERE PP.PP_ID = PPPM.PP_Price_Provider_ID  ");
                if(EnableEntityProductPriceProviderMap == true)
                {
                    SQL.AppendLine("AND PPPM.PP_Entity_Id=@EntityId ");
                }
                SQL.AppendLine("AND PP_Product_Id in( ");
                // An empty InternalProductClass widens the filter to both the DCD and CLD product
                // classes.
                if(InternalProductClass == "")
                {
                    SQL.AppendLine("Select Product_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class WITH (NOLOCK) where Product_Code in('DCD','CLD')) ");
                }
                else
                {
                    SQL.AppendLine("Select Product_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class WITH (NOLOCK) where Product_Code =@InternalProductClass) ");
                }
                SQL.AppendLine("AND PPPM.PP_ActiveYN_Flag='Y' ");
                SQL.AppendLine("AND PP.PP_ActiveYN='Y'  ");
                SQL.AppendLine("AND PP_ConsiderForBestPriceYN='Y' ");

                if (DisplayPriceProvidersMappedToSubProducts && ExoticLongName.Trim().ToUpper() != "VANILLA")
                 {
                     SQL.AppendLine(" AND PPSM.LP_ID = PP.PP_ID ");
                     SQL.AppendLine(" AND PPSM.AutoMapped = '1' ");
                    
                     // A blank exotic name keeps every auto-mapped sub-product mapping of the
                     // provider instead of one exotic type.
                     if (ExoticLongName.Trim() != "")
                     {
                         SQL.AppendLine(" AND PPSM.Exotic_LongName = @ExoticLongName ");
                     }
                 }

                 SQL.AppendLine("ORDER BY PP.PP_Code asc");

                 // All three parameters are always supplied, including those whose clauses were
                 // not added to the SQL.
                 IDbDataParameter[] IDB = new IDbDataParameter[]{
                    oConn.GetINParameter("@EntityId", EntityId, DbType.String),
                    oConn.GetINParameter("@InternalProductClass", InternalProductClass, DbType.String),
                    oConn.GetINParameter("@ExoticLongName", ExoticLongName, DbType.String)
                    };

                 return oConn.GetDataTable(SQL.ToString(), IDB);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the stored DCD RFQ row for the given RFQ_ID, with several columns renamed for
        /// the caller, such as spread_PA as RM_Margin_PC and Option_Start_Date as TradeDate. The
        /// table is empty when the ID is unknown.
        /// </summary>
        public DataTable DB_GET_DIRFQDETAILS(string RFQID, string I_Mode)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                
                SQL.AppendLine(" Select Product_Code,Product_Id,Input_Tenure,Deposit_Ccy,Alternate_Ccy,Input_Principal,Target_Solve_Field,spread_PA as [RM_Margin_PC],RM_Name,RM_ID,Value_Days_Type,  ");
                SQL.AppendLine(" Target_Solve_Field,Customer_ID,Customer_Name,Entity_ID,Entity_Name,OptionCut,Spot_Rate,Strike_Rate,Enhanced_Yield_PA,Dealer_Name,Dealer_ID,CAI_ID,Remark_Txt,RM_Remark,Dealer_Remark,Pricing_Remarks,Book_Name,Book_ID,Customer_BookName,ISNULL(DI_YN,'N') as [DI_YN],DealNum ");
                // ParentRFQNumber and Note_Master_Id are turned from NULL into empty strings, and
                // DI_YN defaults to 'N', so callers get plain values for these.
                SQL.AppendLine(" ,ISNULL(ParentRFQNumber,'') as [ParentRFQNumber],ISNULL(Note_Master_Id,'') as [NoteMasterID]");
                SQL.AppendLine(" ,Internal_Cost_PA , Volatility_PA as [Vol],Premium_PC, IR1_Call_Ccy_PA as [IR1],	IR2_Put_Ccy_PA as [IR2] ");
                SQL.AppendLine(" , Spread_Amt,Profit_USD_Amt, Repayment1_Amt,Repayment2_Amt,InterestAmountDepo,InterestAmountAlt ");
                SQL.AppendLine(" , Option_Start_Date as [TradeDate],Option_Expiry_Date as [ExpiryDate],Deposit_Start_Date as [ValueDate],Deposit_End_Date as [MaturityDate], Deposit_Days as [DepositDays], SpotDate   ");
                // The table is qualified with DCDDBName, so the query reaches it even though the
                // accessor was opened for CommonDBName.
                SQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ with(NOLOCK) where RFQ_ID = @RFQID ");
                IDbDataParameter[] IDB = new IDbDataParameter[]{
                oConn.GetINParameter("@RFQID", RFQID, DbType.String)                    
                };
                return oConn.GetDataTable(SQL.ToString(), IDB);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    }
}
