/*
 * Runs parameterised SQL queries and one stored-procedure call for FX pricing data: spot and board
 * rates, swap and NDF points, yield curves, spot factors, settlement days, value dates, rollover
 * amounts and interest rates. Most methods get a fresh accessor for one named database, build SQL
 * in a StringBuilder, and qualify each table with a database name from PELRORIO_DBN followed by
 * the DB_Com_Methods.WNLC() fragment. Inputs are bound through GetINParameter, and each method
 * returns a DataTable, a scalar or a flag. The only state shared between calls is the logger.
 * CalculateDates calls FetchProductID to turn a product code into an ID. Most failures are logged
 * with the base exception message and then rethrown.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;


/// <summary>
/// Keeps no accessor or query between calls, because every query method gets its own accessor when
/// it runs, so one instance can serve repeated calls.
/// </summary>
class DBFunctions
{
    /// <summary>
    /// Set once by the constructor. The catch blocks write the base exception message here before
    /// rethrowing, and CalculateDates also writes its begin and end debug markers here.
    /// </summary>
    private PelroRio.NDLib.Core.Com.Logger oLogger;

    public DBFunctions(PelroRio.NDLib.Core.Com.Logger oLog)
    {
        this.oLogger = oLog;
    }

    /// <summary>
    /// Fetch Spots (Bid and Ask) for any currency pair for (Live, Board and Static)
    /// </summary>
    public DataTable FetchSpotRate(string ccyPair, string RateSource)
    {
        IFINIQDBAccess rtDBAccess = null;
        DataTable dtRates = new DataTable();
        StringBuilder sbRates = null;
        IDbDataParameter[] parms = new IDbDataParameter[1];
        try
        {
            // The accessor is bound to the rates database, and the view name is still fully
            // qualified with the rates database name in the SQL text.
            rtDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

            sbRates = new StringBuilder();
            // A null RateSource skips both queries and returns the empty DataTable created above,
            // which has no columns and no rows.
            if (RateSource != null)
            {
                // LIVE and EDIST are matched after upper-casing and trimming, so " live " also
                // matches, and they read the spot bid/ask view. Any other non-null source, BOARD
                // or STATIC included, falls through to the board-rates view.
                if (RateSource.ToUpper().Trim().Equals("LIVE") || (RateSource.ToUpper().Trim().Equals("EDIST")))
                {
                    sbRates.AppendLine("SELECT PairBidRate as BidSpot, PairAskRate as AskSpot ");
                    sbRates.AppendLine("FROM " + PELRORIO_DBN.Instance().RatesDBName + ".dbo.VW_FXSpotBidAskRate" + DB_Com_Methods.WNLC());
                    sbRates.AppendLine("WHERE Code = @CcyPair");
                    // Only rows whose UpdatedAt falls on today's server date qualify. A pair that
                    // was not updated today therefore yields zero rows rather than an older rate.
                    sbRates.AppendLine("AND CONVERT(DATE,UpdatedAt) = CONVERT(DATE, GETDATE())");

                    parms[0] = rtDBAccess.GetINParameter("@CcyPair", ccyPair, DbType.String);
                    dtRates = rtDBAccess.GetDataTable(sbRates.ToString(), parms);
                }
                else
                {
                    // Uses the same BidSpot and AskSpot aliases as the live branch, so callers see
                    // the same columns whichever view is read.
                    sbRates.AppendLine("SELECT PairBidRate as BidSpot, PairAskRate as AskSpot ");
                    sbRates.AppendLine("FROM " + PELRORIO_DBN.Instance().RatesDBName + ".dbo.VW_FXRatesBoardRates" + DB_Com_Methods.WNLC());
                    sbRates.AppendLine("WHERE Code = @CcyPair");
                    sbRates.AppendLine("AND CONVERT(DATE,UpdatedAt) = CONVERT(DATE, GETDATE())");

                    parms[0] = rtDBAccess.GetINParameter("@CcyPair", ccyPair, DbType.String);
                    dtRates = rtDBAccess.GetDataTable(sbRates.ToString(), parms);
                }
            }
            return dtRates;
        }
        catch (Exception ex)
        {
            // Logged at information level, while most other methods in this class log at error
            // level; the exception is then rethrown to the caller.
            oLogger.LogInformationMessage(ex.GetBaseException().Message);
            throw ex;
        }
        finally
        {
            // Clearing the locals here does not change the DataTable already evaluated as the
            // return value.
            rtDBAccess = null;
            sbRates = null;
            dtRates = null;
        }
    }

    /// <summary>
    /// Fetch Spots Factor by Currency Pair 
    /// </summary>
    public double FetchSpotFactor(string CcyPair)
    {
        IFINIQDBAccess rtDBAccess = null;
        IDbDataParameter[] parms = new IDbDataParameter[1];
        string spotFactor = string.Empty;
        StringBuilder sbSpot = null;

        try
        {
            rtDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

            spotFactor = string.Empty;
            sbSpot = new StringBuilder();

            // The CASE turns a stored factor of 0 into 1. For example, a pair defined with factor
            // 0 yields 1.0 instead of a zero multiplier.
            sbSpot.AppendLine("SELECT CASE FX_Spot_Factor WHEN NULL THEN 1 WHEN 0 THEN 1 ELSE FX_Spot_Factor END AS FX_Spot_Factor from " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WNLC());
            sbSpot.AppendLine(" WHERE code = @I_ActualPair ");
            parms[0] = rtDBAccess.GetINParameter("@I_ActualPair", CcyPair, DbType.String);

            // The string "1" is passed as the accessor's third argument, and the scalar is turned
            // into text before it is parsed.
            spotFactor = rtDBAccess.ExecuteScalar(sbSpot.ToString(), parms, "1").ToString();

            // An empty-string result is mapped to "1", so the parse below returns 1.0 in that
            // case.
            if (spotFactor == "")
            {
                spotFactor = "1";
            }

            return Convert.ToDouble(spotFactor);
        }
        catch (Exception ex)
        {
            oLogger.LogInformationMessage(ex.GetBaseException().Message);
            throw ex;
        }
        finally
        {
            rtDBAccess = null;
            sbSpot = null;
        }
    }

    /// <summary>
    /// Fetch Swap Points (bid and ask respectively) for any currency pair for (Live, Board)
    /// </summary>
    public DataTable FetchSwapPoints(string ccyPair, string RateSource)
    {
        try
        {
            IFINIQDBAccess rtDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            DataTable dtRates = new DataTable();
            StringBuilder sbRates = new StringBuilder();
            IDbDataParameter[] parms = new IDbDataParameter[1];

            // These aliases define the column names callers read: CurrencyPair, TenorDays,
            // BidSwapPoints, AskSwapPoints, PointShift and TenorCode.
            sbRates.AppendLine("SELECT RSP_Ccy_Pair AS CurrencyPair, RSP_TENORDAYS AS TenorDays, RSP_Bid_Points AS  BidSwapPoints,");
            sbRates.AppendLine(" RSP_Ask_Points AS AskSwapPoints , RSP_Pointshift as PointShift, RSP_TenorCode AS TenorCode");
            sbRates.AppendLine("FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSwapPoints " + DB_Com_Methods.WNLC());
            // IN with one bound parameter matches exactly one pair string. A comma-separated list
            // would be compared as a single value.
            sbRates.AppendLine("WHERE RSP_Ccy_Pair in (@CcyPair)");
            // Rows are dropped if they lack tenor days, bid points, ask points or the point shift.
            sbRates.AppendLine("AND RSP_TENORDAYS is Not NULL AND RSP_Bid_Points IS NOT NULL AND RSP_Ask_Points IS NOT NULL  AND RSP_Pointshift IS NOT NULL ");
            // Freshness uses updated_at, or created_at for a row that was never updated, and that
            // date must equal today's server date.
            sbRates.AppendLine("AND CONVERT(date,COALESCE(updated_at,Created_At)) = CONVERT(date, getdate()) ");
            // Rows are ranked by the last letter of the tenor code: a code ending in N ranks 1 if
            // it starts with O and 2 otherwise; D ranks 2, W 3, M 4, Y 5 and anything else 6. Ties
            // are broken by tenor days. For example, ON, TN, 1W, 3M, 1M and 1Y come back as ON,
            // TN, 1W, 1M, 3M, 1Y, because 1M has fewer days than 3M.
            sbRates.AppendLine("ORDER BY RSP_Ccy_Pair, CASE Right(COALESCE(RSP_TenorCode, ''), 1)");
            sbRates.AppendLine("WHEN 'N' THEN (CASE WHEN LEFT(COALESCE(RSP_TenorCode, ''), 1) = 'O' THEN 1 ELSE 2 END)");
            sbRates.AppendLine("WHEN 'D' THEN 2 WHEN 'W' THEN 3 WHEN 'M' THEN 4    WHEN 'Y' THEN 5 ELSE 6 END ASC,RSP_TenorDays ASC");

            parms[0] = rtDBAccess.GetINParameter("@CcyPair", ccyPair, DbType.String);
            dtRates = rtDBAccess.GetDataTable(sbRates.ToString(), parms);
            int tempCounter = dtRates.Rows.Count;
            return dtRates;
        }
        catch (Exception ex)
        {
            oLogger.LogErrorMessage(ex.GetBaseException().Message);
            throw ex;
        }
        finally
        {
        }
    }

    /// <summary>
    /// Returns every row of the spot bid/ask view, with no pair or date filter. The Spot_ aliases
    /// match FXAllSpotDTO property names where both exist. Spot_QuoteType, Spot_MidRate,
    /// Spot_PreviousMidRate and Spot_DecimalRate have no matching property there.
    /// </summary>
    public DataTable FetchAllSpotRates()
    {
        StringBuilder sbRates = null;
        try
        {
            IFINIQDBAccess rtDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            DataTable dtRates = new DataTable();
            sbRates = new StringBuilder();

            sbRates.AppendLine("SELECT Code as Spot_CurrencyPair, QuoteType as Spot_QuoteType, PairBidRate as Spot_BidRate, PairAskRate as Spot_AskRate,");
            sbRates.AppendLine(" PairMidRate as Spot_MidRate, PairPreviousBidRate as Spot_PreviousBidRate, PairPreviousAskRate as Spot_PreviousAskRate, PairPreviousMidRate as Spot_PreviousMidRate,");
            sbRates.AppendLine(" UpdatedAt as Spot_UpdatedAt, DecimalRate as Spot_DecimalRate ");
            sbRates.AppendLine("FROM " + PELRORIO_DBN.Instance().RatesDBName + ".dbo.VW_FXSpotBidAskRate" + DB_Com_Methods.WNLC());

            // No parameters are bound here, so the overload without a parameter array is used.
            return rtDBAccess.GetDataTable(sbRates.ToString());
        }
        catch (Exception ex)
        {
            oLogger.LogInformationMessage(ex.GetBaseException().Message);
            throw ex;
        }
        finally
        {
            sbRates = null;
        }
    }

    /// <summary>
    /// Returns the ETSD_Default_Dr_Days value for one pair, product and entity as text, and throws
    /// when no non-blank value comes back.
    /// </summary>
    public string FetchSettlementType(string CcyPair, string productCode, string EntityId)
    {
        string settType;
        StringBuilder sbSettType = null;
        IFINIQDBAccess rtDBAccess;
        IDbDataParameter[] parms = new IDbDataParameter[3];

        try
        {
            // The accessor targets the common database, while the join also reaches the
            // definitions database through its qualified name.
            rtDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            sbSettType = new StringBuilder();
            sbSettType.AppendLine("SELECT ETSD_Default_Dr_Days");
            sbSettType.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tradable_Settlement_Days " + DB_Com_Methods.WNLC());
            // The pair code is resolved to an ID through CrossDef and the product code through
            // Product_Class. Callers therefore supply codes, not IDs.
            sbSettType.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD " + DB_Com_Methods.WNLC() + " ON CD.ID = ETSD_Pair_ID");
            sbSettType.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC " + DB_Com_Methods.WNLC() + " ON PC.Product_Id = ETSD_Product_Id ");
            sbSettType.AppendLine("WHERE CD.Code =  @CcyPair ");
            sbSettType.AppendLine("AND PC.Product_Code = @ProductCode");
            sbSettType.AppendLine("AND ETSD_Entity_ID = @EntityId");

            parms[0] = rtDBAccess.GetINParameter("@CcyPair", CcyPair, DbType.String);
            parms[1] = rtDBAccess.GetINParameter("@ProductCode", productCode, DbType.String);
            parms[2] = rtDBAccess.GetINParameter("@EntityId", EntityId, DbType.String);

            // A single space is passed as the third argument, and a result of " " is treated below
            // the same way as an empty string.
            settType = rtDBAccess.ExecuteStringScalar(sbSettType.ToString(), parms, " ").ToString();

            // A blank result raises an exception whose message ends in ";1114". The catch below
            // logs that message and rethrows it to the caller.
            if (settType.Equals(" ") || settType == null || (settType.Equals("")))
            {
                throw new Exception("Settlement Type not found for pair:" + CcyPair + ";1114");
            }

            return settType;
        }
        catch (Exception ex)
        {
            oLogger.LogErrorMessage(ex.GetBaseException().Message);
            throw ex;
        }
        finally
        {
            sbSettType = null;
        }
    }

    /// <summary>
    /// Delegates value-date calculation to the stored procedure usp_Date_Calculation_FXCash and
    /// returns the table it fills. CurrencyPair, BankLocalCurrency, TenorCode and OptionCut are
    /// trimmed first, so passing null for any of them throws before the procedure runs. OptionCut
    /// defaults to an empty string.
    /// </summary>
    public DataTable CalculateDates(string CurrencyPair, string BankLocalCurrency, DateTime TradeDate, string TenorCode, long EntityId, string ProductCode, string OptionCut = "", string NearSettlementDate = "")
    {
        DataTable dtSettlementDate = new DataTable();
        List<IDbDataParameter> lstParams = null;
        lstParams = new List<IDbDataParameter>();

        try
        {
            // This pairs with WriteMethodEndDebugSymbol in finally, so the end marker is written
            // whether the procedure succeeds or fails.
            oLogger.WriteMethodBeginDebugSymbol();

            // The procedure runs on the definitions database.
            IFINIQDBAccess dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

            lstParams.Add(dbAccess.GetINParameter("@CurrencyPair", CurrencyPair.Trim(), DbType.String));
            lstParams.Add(dbAccess.GetINParameter("@BankLocalCurrency", BankLocalCurrency.Trim(), DbType.String));
            // The trade date is sent as the string produced by Core_Date.PelroRioDate, not as a
            // DateTime.
            lstParams.Add(dbAccess.GetINParameter("@Trade_Date", Core_Date.PelroRioDate(TradeDate), DbType.String));
            lstParams.Add(dbAccess.GetINParameter("@Tenor_Code", TenorCode.Trim(), DbType.String));
            // EntityId is converted to text but declared as Int64 to the accessor.
            lstParams.Add(dbAccess.GetINParameter("@EntityId", EntityId.ToString(), DbType.Int64));
            // The product code is turned into an ID by a separate query first. An unknown code
            // yields "4" from FetchProductID instead of an error.
            lstParams.Add(dbAccess.GetINParameter("@ProductId", FetchProductID(ProductCode).ToString(), DbType.Int64));
            lstParams.Add(dbAccess.GetINParameter("@OptionCut", OptionCut.Trim(), DbType.String));

            // The @NearValueDate parameter is added only when NearSettlementDate is non-empty, so
            // otherwise the procedure receives six parameters.
            if (!string.IsNullOrEmpty(NearSettlementDate))
                lstParams.Add(dbAccess.GetINParameter("@NearValueDate", NearSettlementDate.Trim(), DbType.String));

            // The table is passed by ref, and the accessor fills it with the procedure's result.
            dbAccess.FillDataTableFromStProc(ref dtSettlementDate, "usp_Date_Calculation_FXCash", lstParams.ToArray());

            return dtSettlementDate;
        }
        catch (Exception)
        {
            // Rethrows with the original stack trace; unlike the other methods, nothing is logged
            // here.
            throw;
        }
        finally
        {
            lstParams = null;
            oLogger.WriteMethodEndDebugSymbol();
        }
    }

    /// <summary>
    /// Returns Product_ID from Product_Class as a string for the given product code. The first row
    /// is used if several match, and "4" is returned when none match.
    /// </summary>
    internal string FetchProductID(string ProductCode)
    {
        StringBuilder sbQuery = null;
        IFINIQDBAccess dbAccess;
        IDbDataParameter[] parms = new IDbDataParameter[1];
        DataTable dtProductCode = null;

        try
        {
            dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            sbQuery = new StringBuilder();

            sbQuery.AppendLine("SELECT Product_ID ");
            sbQuery.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class " + DB_Com_Methods.WNLC());
            sbQuery.AppendLine("WHERE Product_Code =  @ProductCode");

            parms[0] = dbAccess.GetINParameter("@ProductCode", ProductCode, DbType.String);
            dtProductCode = dbAccess.GetDataTable(sbQuery.ToString(), parms);
            if (dtProductCode.Rows.Count > 0)
            {
                return dtProductCode.Rows[0]["Product_ID"].ToString();
            }
            else
            {
                return "4";
            }
        }
        catch (Exception ex)
        {
            oLogger.LogErrorMessage(ex.GetBaseException().Message);
            throw ex;
        }
        finally
        {
            sbQuery = null;
        }
    }

    /// <summary>
    /// Returns one pair's NDF rows from RatesSwapPoints, exposing the bid and ask points under the
    /// names BidNDFRate and AskNDFRate.
    /// </summary>
    public DataTable FetchNDFRates(string ccyPair, string RateSource)
    {
        try
        {
            IFINIQDBAccess rtDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            DataTable dtNDFRates = new DataTable();
            StringBuilder sbRates = new StringBuilder();
            IDbDataParameter[] parms = new IDbDataParameter[1];

            sbRates.AppendLine("SELECT RSP_TENORDAYS AS TenorDays, RSP_Bid_Points AS BidNDFRate, ");
            sbRates.AppendLine(" RSP_Ask_Points AS AskNDFRate, RSP_TenorCode ");
            sbRates.AppendLine("FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSwapPoints " + DB_Com_Methods.WNLC());
            sbRates.AppendLine("WHERE RSP_Ccy_Pair = @CcyPair");
            sbRates.AppendLine("AND RSP_TENORDAYS is Not NULL AND RSP_Bid_Points IS NOT NULL AND RSP_Ask_Points IS NOT NULL ");
            // A row qualifies only if updated_at falls on today's server date, with no created_at
            // fallback as in FetchSwapPoints, and only RSP_SwapPointsCode 'NDF' rows are taken.
            sbRates.AppendLine("AND CONVERT(date,updated_at) = CONVERT(date, getdate()) AND RSP_SwapPointsCode = 'NDF' ");
            // The CASE ranks rows by the last and first characters of RSP_TenorDays, and ties are
            // then ordered by RSP_TenorDays ascending.
            sbRates.AppendLine("ORDER BY CASE Right(COALESCE(RSP_TenorDays, ''), 1)");
            sbRates.AppendLine("WHEN 'N' THEN (CASE WHEN LEFT(COALESCE(RSP_TenorDays, ''), 1) = 'O' THEN 1 ELSE 2 END)");
            sbRates.AppendLine("WHEN 'D' THEN 2 WHEN 'W' THEN 3 WHEN 'M' THEN 4    WHEN 'Y' THEN 5 ELSE 6 END ,RSP_TenorDays ASC");

            parms[0] = rtDBAccess.GetINParameter("@CcyPair", ccyPair, DbType.String);
            dtNDFRates = rtDBAccess.GetDataTable(sbRates.ToString(), parms);
            return dtNDFRates;
        }
        catch (Exception ex)
        {
            oLogger.LogErrorMessage(ex.GetBaseException().Message);
            throw ex;
        }
        finally
        {

        }
    }

    /// <summary>
    /// Returns one currency's yield curve as mid rate (IR), tenor days (DayCount) and tenor code,
    /// ascending by tenor days. There is no date filter, so every stored point for the currency
    /// comes back.
    /// </summary>
    public DataTable FetchYieldCurveData(string yieldCurveCurrency)
    {
        StringBuilder sbRates = null;
        try
        {
            IFINIQDBAccess rtDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            DataTable dtYieldCurveData = new DataTable();
            IDbDataParameter[] parms = new IDbDataParameter[1];
            sbRates = new StringBuilder();

            sbRates.AppendLine("SELECT YCRateMid AS IR,YCTenorDays AS DayCount,YCTenorCode AS TenorCode ");
            sbRates.AppendLine("FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve " + DB_Com_Methods.WNLC());
            // AppendLine ends the WHERE line with a newline, which keeps ORDER BY separate from
            // the parameter name.
            sbRates.AppendLine("WHERE YCCurrency = @YieldCurveCurrency").Append("ORDER BY YCTenorDays");

            parms[0] = rtDBAccess.GetINParameter("@YieldCurveCurrency", yieldCurveCurrency, DbType.String);
            return rtDBAccess.GetDataTable(sbRates.ToString(), parms);
        }
        catch (Exception ex)
        {
            oLogger.LogErrorMessage(ex.GetBaseException().Message);
            throw ex;
        }
        finally
        {
            sbRates = null;
        }
    }

    /// <summary>
    /// Reports whether a row updated today exists for the pair. BOARD checks the board-rates view,
    /// and any source other than BOARD and STATIC checks the spot bid/ask view. A null RateSource
    /// throws on ToUpper before any query runs.
    /// </summary>
    public bool CheckForFeed(string Ccypair, string RateSource)
    {
        DataTable dtRates;
        StringBuilder sbRates = null;
        IFINIQDBAccess rtDBAccess = null;
        IDbDataParameter[] parms = new IDbDataParameter[1];
        try
        {
            rtDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            dtRates = new DataTable();
            sbRates = new StringBuilder();
            // The pair parameter is bound once before branching, and both queries refer to the
            // same @CcyPair name.
            parms[0] = rtDBAccess.GetINParameter("@CcyPair", Ccypair, DbType.String);
            if (RateSource.ToUpper().Trim().Equals("STATIC"))
            { }
            else
            {
                if (RateSource.ToUpper().Trim().Equals("BOARD"))
                {
                    sbRates.AppendLine("SELECT Code ");
                    sbRates.AppendLine("FROM " + PELRORIO_DBN.Instance().RatesDBName + ".dbo.VW_FXRatesBoardRates" + DB_Com_Methods.WNLC());
                    sbRates.AppendLine("WHERE Code = @CcyPair");
                    sbRates.AppendLine("AND CONVERT(DATE,UpdatedAt) = CONVERT(DATE, GETDATE())");
                }
                else
                {
                    sbRates.AppendLine("SELECT PairBidRate as BidSpot, PairAskRate as AskSpot ");
                    sbRates.AppendLine("FROM " + PELRORIO_DBN.Instance().RatesDBName + ".dbo.VW_FXSpotBidAskRate" + DB_Com_Methods.WNLC());
                    sbRates.AppendLine("WHERE Code = @CcyPair");
                    sbRates.AppendLine("AND CONVERT(DATE,UpdatedAt) = CONVERT(DATE, GETDATE())");
                }
            }


            dtRates = rtDBAccess.GetDataTable(sbRates.ToString(), parms);
            // A null table and a table with zero rows both count as no feed.
            if ((dtRates == null) || dtRates.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }

        }
        catch (Exception ex)
        {
            oLogger.LogErrorMessage(ex.GetBaseException().Message);
            throw ex;
        }
        finally
        {
            dtRates = null;
            sbRates = null;
        }

    }

    /// <summary>
    /// Returns true only when the entity's UseMTMForForwardRollover setting, upper-cased, starts
    /// with Y. For example, "yes" or "Y" gives true, while "N" or "" gives false.
    /// </summary>
    public bool CheckForwardRolloverConfig(long EntitiyId)
    {
        if (!PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseMTMForForwardRollover", EntitiyId, "").ToString().ToUpper().StartsWith("Y"))
            return false;

        return true;
    }

    /// <summary>
    /// Calls the database scalar function CalCusFXRollOverRate with twelve arguments, in the order
    /// of its parameter list, and returns the result as a decimal.
    /// </summary>
    public decimal CalculateCustomerFXRolloverSwapPoints(string CusBuyCcy,decimal CusBuyAmt,
        string CusSellCcy,decimal CusSellAmt,string SpotDate,
        string StartDate,string EndDate,string DealtCcy,double SpotRate,
        double DealRate,string FixPLCcy,string QueryOption)
    {
        object result = null;
        StringBuilder sbQuery = null;
        IFINIQDBAccess rtDBAccess;
        IDbDataParameter[] parms = new IDbDataParameter[12];

        try
        {
            rtDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

            sbQuery = new StringBuilder();
            sbQuery.AppendLine("select "+ PELRORIO_DBN.Instance().RatesDBName + ".dbo.CalCusFXRollOverRate(@CusBuyCcy,@CusBuyAmt,@CusSellCcy,@CusSellAmt,@SpotDate,@StartDate,@EndDate,@DealtCcy,@SpotRate,@DealRate,@FixPLCcy,@QueryOption)");
            
            // Every argument, amounts and rates included, is bound as a string. Numeric values go
            // through ToString with the current culture, so 1234.5m becomes "1234,5" under a
            // culture that uses a comma as the decimal separator.
            parms[0] = rtDBAccess.GetINParameter("@CusBuyCcy", CusBuyCcy, DbType.String);
            parms[1] = rtDBAccess.GetINParameter("@CusBuyAmt", CusBuyAmt.ToString(), DbType.String);
            parms[2] = rtDBAccess.GetINParameter("@CusSellCcy", CusSellCcy, DbType.String);
            parms[3] = rtDBAccess.GetINParameter("@CusSellAmt", CusSellAmt.ToString(), DbType.String);
            parms[4] = rtDBAccess.GetINParameter("@SpotDate", SpotDate, DbType.String);
            parms[5] = rtDBAccess.GetINParameter("@StartDate", StartDate, DbType.String);
            parms[6] = rtDBAccess.GetINParameter("@EndDate", EndDate, DbType.String);
            parms[7] = rtDBAccess.GetINParameter("@DealtCcy", DealtCcy, DbType.String);
            parms[8] = rtDBAccess.GetINParameter("@SpotRate", SpotRate.ToString(), DbType.String);
            parms[9] = rtDBAccess.GetINParameter("@DealRate", DealRate.ToString(), DbType.String);
            parms[10] = rtDBAccess.GetINParameter("@FixPLCcy", FixPLCcy, DbType.String);
            parms[11] = rtDBAccess.GetINParameter("@QueryOption", QueryOption, DbType.String);

            result = rtDBAccess.ExecuteScalar(sbQuery.ToString(), parms, " ");

            // A null scalar maps to 0 instead of reaching Convert.ToDecimal.
            if (result == null)
            {
                return 0;
            }

            return Convert.ToDecimal(result);
        }
        catch (Exception ex)
        {
            oLogger.LogErrorMessage(ex.GetBaseException().Message);
            throw ex;
        }
        finally
        {
            sbQuery = null;
        }
    }

    /// <summary>
    /// Calls the database scalar function GetInterestRates for a currency, a date range and a
    /// direction, and returns the result as a decimal.
    /// </summary>
    public decimal GetInterestRates(string Currency, DateTime StartDate, DateTime EndDate, string Direction)
    {
        StringBuilder sbQuery = null;
        IFINIQDBAccess rtDBAccess;
        IDbDataParameter[] parms = new IDbDataParameter[12];

        try
        {
            rtDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

            sbQuery = new StringBuilder();
            sbQuery.AppendLine("select "+ PELRORIO_DBN.Instance().RatesDBName + ".dbo.GetInterestRates(@Ccy,@StartDate,@EndDate,@Direction)");

            parms[0] = rtDBAccess.GetINParameter("@Ccy", Currency, DbType.String);
            // Dates are sent as text through Convert.ToString, so their format follows the current
            // culture.
            parms[1] = rtDBAccess.GetINParameter("@StartDate", Convert.ToString(StartDate), DbType.String);
            parms[2] = rtDBAccess.GetINParameter("@EndDate", Convert.ToString(EndDate), DbType.String);
            parms[3] = rtDBAccess.GetINParameter("@Direction", Convert.ToString(Direction), DbType.String);

            // There is no explicit null check here; Convert.ToDecimal turns a null object into 0.
            return Convert.ToDecimal(rtDBAccess.ExecuteScalar(sbQuery.ToString(), parms, " "));
        }
        catch (Exception ex)
        {
            oLogger.LogErrorMessage(ex.GetBaseException().Message);
            throw ex;
        }
        finally
        {
            sbQuery = null;
        }
    }
}
