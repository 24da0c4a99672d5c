/*
 * Reads premium-calculation inputs from the definition, common and rates databases: currency-pair
 * ordering, correlations, dividends, index fixing histories, money-market board rates, FX
 * volatility smiles, note and template records, a long-term year basis and a schedule CSV. Most
 * methods follow one pattern. They take an accessor from PELRORIO_DB_FACTORY for a database name,
 * build SQL in the class's strSQL and ParamList members (or a local parameter array for a stored
 * procedure), run it, and return either the whole DataTable or one cell of its first row. Every
 * method rethrows any exception wrapped in PelroRioServiceException. Their finally blocks null
 * oConn, strSQL and ParamList, so those members hold values only while a single call is running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using PelroRio.SVCLib.Core.DB;

using PelroRio.NDLib.Core.Com;

using Microsoft.VisualBasic;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Service.PremiumCalculations
{
    public partial class DatabaseFunctions
    {
        #region "DB Functions"

        /// <summary>
        /// Returns true and sets goodOrderPair when the pair, or its swapped form, exists in
        /// CROSSDEF. When neither form exists it returns false and leaves goodOrderPair unchanged.
        /// It uses a local accessor rather than the shared oConn member. Recursive marks the single
        /// retry with the sides swapped.
        /// </summary>
        public bool makeGoodOrderPair(string ccyPair, ref string goodOrderPair, string LogFile,bool Recursive = false)
        {
            IFINIQDBAccess oDBAccess;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                DataTable dt = new DataTable();
                StringBuilder sbQuery = new StringBuilder();
                // When the row's ASSETORDER is 'REVERSE', the output is the last three characters,
                // then " - ", then the first three. For example, "USD - EUR" becomes "EUR - USD".
                // Any other ASSETORDER returns the code unchanged, so this relies on a
                // three-letter currency at each end.
                sbQuery.Append("SELECT CASE ASSETORDER WHEN 'REVERSE' THEN RIGHT(");
                sbQuery.Append("@CcyPair");
                sbQuery.Append(",3)  + ' - ' +  LEFT(@CcyPair,3)");
                sbQuery.Append(" ELSE @CcyPair END AS CurrencyPair FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CROSSDEF with (nolock)");
                sbQuery.Append("  WHERE CODE  = @CcyPair");

                dt = oDBAccess.GetDataTable(sbQuery.ToString(), new IDbDataParameter[] { oDBAccess.GetINParameter("@CcyPair", ccyPair, DbType.String) });
                // Only the first matching row is read; a null or empty result falls through to the
                // swap-and-retry branch.
                if (dt != null && dt.Rows.Count > 0)
                {
                    goodOrderPair = Convert.ToString(dt.Rows[0]["CurrencyPair"]);
                    return true;
                }
                else
                {
                    // Stops the second lookup from recursing again, so at most two queries run per
                    // call.
                    if (Recursive == true)
                        return false;
                    // The input must contain '-'. Without it ss has one element, ss[1] throws, and
                    // the caller receives a PelroRioServiceException.
                    string[] ss = ccyPair.Split('-');
                    string first = ss[0].Trim();
                    string second = ss[1].Trim();
                    // The retry rebuilds the code with a " - " separator whatever spacing the
                    // caller used. The CASE above then applies the swapped code's own ASSETORDER.
                    // For example, an input "EUR-USD" is retried as "USD - EUR".
                    return makeGoodOrderPair(second + " - " + first, ref goodOrderPair,LogFile, true);
                }
            }
            catch (Exception ex)
            {
                // Wrapping turns database and parsing failures alike into the service's own
                // exception type.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;

            }
        }

        /// <summary>
        /// Returns the correlation for one tenor as a string, or string.Empty when no row matches.
        /// Callers must parse the text themselves.
        /// </summary>
        public string GetCorrelationFromDB(string Asset1, string Asset2, string tenorDays)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                string result = string.Empty;

                //Matches the pair in either order and case
                strSQL.AppendLine("SELECT ECM_Underlying1 As Asset1,ECM_Underlying1 As Asset2,ECM_Trading_Days As Tenor,ECM_Correlation_PC As Correlation ");
                strSQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..EQ_Correlation_Matrix ").AppendLine(DB_Com_Methods.WNLC());
                // The two IN tests accept any row whose two underlyings each equal one of the
                // inputs, which makes the pair order irrelevant. Tenor matches exactly, so every
                // returned row shares the same ECM_Trading_Days.
                strSQL.AppendLine("WHERE (ECM_Underlying1 in (@Asset1,@Asset2) AND ECM_Underlying2 in (@Asset1,@Asset2)) AND ECM_Trading_Days = @TenorDays");
                strSQL.Append("ORDER BY ECM_Trading_Days");

                // Both asset names are upper-cased before binding. A null Asset1 or Asset2 throws
                // here and is wrapped like any other failure.
                ParamList.Add(oConn.GetINParameter("@Asset1", Asset1.ToUpper(), DbType.String));
                ParamList.Add(oConn.GetINParameter("@Asset2", Asset2.ToUpper(), DbType.String));
                // A null tenor is bound as an empty string, so the query runs and normally matches
                // no rows, giving string.Empty.
                ParamList.Add(oConn.GetINParameter("@TenorDays", tenorDays ?? string.Empty, DbType.String));

                DataTable dt = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
                if (dt != null && dt.Rows.Count > 0)
		{
		    // Only the first row's Correlation is used. Any further rows for the same pair and
		    // tenor are ignored.
		    result = dt.Rows[0]["Correlation"].ToString();
		}
                return result;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Returns the dividends whose ex-date lies between tradeDate and maturityDate inclusive,
        /// for one underlying code and dividend currency. Rows with a null amount or ex-date are
        /// left out. The table comes back without any null or row-count check.
        /// </summary>
        public DataTable GetEquityDividend(string underlyingName, DateTime tradeDate, DateTime maturityDate, string investmentCcy)
        {
            DataTable _dt;

            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                // DISTINCT drops rows that repeat code, amount, ex-date, type and day count all
                // together.
                strSQL.AppendLine("SELECT DISTINCT Code, NDR_Dividend_Amt, ");
                strSQL.AppendLine("NDR_Ex_Dividend_Date AS DividendDate,");
                strSQL.AppendLine("NDR_Misc4 AS DividendType, ");
                // DividendDaysTillMaturity counts days from the ex-date up to maturity, for
                // example an ex-date 20 days before maturity gives 20. The literal is built by the
                // same Core_Date.PelroRioDateTime call used for @MaturityDate, so the day count
                // and the upper bound refer to the same maturity.
                strSQL.Append("DateDiff(day,NDR_Ex_Dividend_Date,Convert(DateTime, '").Append(Core_Date.PelroRioDateTime(maturityDate)).AppendLine("')) As DividendDaysTillMaturity ");
                strSQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Dividend_Rate ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append("INNER JOIN ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef ");
                strSQL.AppendLine(" ON NDR_AD_ID = ID");
                strSQL.AppendLine("WHERE Code = @Underlying");
                // Dates travel as strings and SQL Server converts them. The text produced by
                // Core_Date.PelroRioDateTime must therefore be a form Convert(DateTime, ...)
                // accepts.
                strSQL.AppendLine("AND NDR_Ex_Dividend_Date <= Convert(DateTime, @MaturityDate)");
                strSQL.AppendLine("AND NDR_Ex_Dividend_Date >= Convert(DateTime, @TradeDate)");
                strSQL.AppendLine("AND NDR_Dividend_Amt IS NOT NULL AND NDR_Ex_Dividend_Date is NOT NULL");
                strSQL.AppendLine("AND NDR_Dividend_Ccy = @currency");
                strSQL.AppendLine("ORDER BY Code DESC ");

                ParamList.Add(oConn.GetINParameter("@Underlying", underlyingName, DbType.String));
                ParamList.Add(oConn.GetINParameter("@MaturityDate", Core_Date.PelroRioDateTime(maturityDate), DbType.String));
                ParamList.Add(oConn.GetINParameter("@TradeDate", Core_Date.PelroRioDateTime(tradeDate), DbType.String));
                // A null investmentCcy throws here and reaches the caller as a
                // PelroRioServiceException.
                ParamList.Add(oConn.GetINParameter("@currency", investmentCcy.ToString(), DbType.String));
                _dt = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }

            return _dt;
        }

        /// <summary>
        /// Returns the fixing history of "FIX_" + indexName from the stored procedure for the
        /// window ending on tradeDate. It returns null rather than an empty table when nothing
        /// comes back.
        /// </summary>
        public DataTable GetIndexHistory(string indexName, string tradeDate, int historyDays)
        {
            DataTable dt = null;
            string dateMinus1 = "";
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] InParameters = new IDbDataParameter[4];

                // The start of the window is tradeDate minus historyDays calendar days. For
                // example, historyDays 30 puts it 30 days before the trade date, and a negative
                // historyDays puts it after the end date. tradeDate is parsed with
                // Convert.ToDateTime, so it must be in a format the current culture reads.
                dateMinus1 = Core_Date.PelroRioDate(Convert.ToDateTime(tradeDate).AddDays(-1 * (historyDays)));
                tradeDate = Core_Date.PelroRioDate(Convert.ToDateTime(tradeDate));
                indexName = "FIX_" + indexName;
                InParameters[0] = oConn.GetINParameter("@AssetName", indexName, DbType.String);
                InParameters[1] = oConn.GetINParameter("@startTradeDate", dateMinus1, DbType.String);
                InParameters[2] = oConn.GetINParameter("@endTradeDate", tradeDate, DbType.String);
                // The day count is bound as its string form with DbType.Int32, leaving the
                // conversion to the provider. Unlike the what-if methods below, it is passed
                // without adding one.
                InParameters[3] = oConn.GetINParameter("@TotalDays", Convert.ToString(historyDays), DbType.Int32);

                dt = oConn.GetDataTableFromStProc("USP_GetIndexHistoryForCurrentSpot_Whatif", InParameters);

                // Equivalent to dt != null && dt.Rows.Count > 0; an empty result is turned into
                // null for the caller.
                if (dt != null ? dt.Rows.Count > 0 ? true : false : false)
                    return dt;
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Returns every distinct (trading days, correlation) pair stored for the two assets,
        /// across all tenors. The ORDER BY 1, 2 sorts them by trading days and then by correlation.
        /// </summary>
        public DataTable GetCorrelationTableforAssetPair(string asset_one, string asset_two)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                strSQL.AppendLine("SELECT DISTINCT ECM_Trading_Days AS Trading_Days,ECM_Correlation_PC as Correlation FROM " + PELRORIO_DBN.Instance().CommonDBName + "..EQ_Correlation_Matrix " + DB_Com_Methods.WNLC());
                // As in GetCorrelationFromDB, the IN tests make the pair order irrelevant.
                strSQL.AppendLine("WHERE ECM_Underlying1 in (@AssetOne,@AssetTwo)");
                strSQL.AppendLine("AND ECM_Underlying2 in (@AssetOne,@AssetTwo)");
                strSQL.AppendLine("ORDER BY 1 , 2");

                // Names are trimmed but not upper-cased here, so matching depends on the caller's
                // case and the column collation. A null name throws and is wrapped.
                ParamList.Add(oConn.GetINParameter("@AssetOne", asset_one.Trim().ToString(), DbType.String));
                ParamList.Add(oConn.GetINParameter("@AssetTwo", asset_two.Trim().ToString(), DbType.String));

                return oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Reads the money-market curve for DepositCurrency and returns its rate at DepositDays.
        /// The result comes from NumericalFunctions.FlatInterpolation over maturity/yield arrays.
        /// </summary>
        public double GetBoardRate(string DepositCurrency, double DepositDays)
        {

            DataTable dt = null;
            // The curve arrays hold at most 20 points. A qualifying row at index 20 or later
            // throws on assignment, and the caller receives a PelroRioServiceException.
            double[] ratesMoneyYield = new double[20];
            double[] ratesMoneyMaturity = new double[20];
            // method is assigned "FLAT" and not changed, so the switch below always takes the
            // default branch.
            string method = "FLAT";
            NumericalFunctions oNumericalFunctions = new NumericalFunctions(null);

            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                // Rows are sorted by MoneyMaturity, so the arrays are filled in ascending maturity
                // order. A null currency is bound as an empty string.
                strSQL.AppendLine("select *from " + PELRORIO_DBN.Instance().RatesDBName + "..RateSet_RatesMoney where CurrencyMnemonic=@DepositCurrency order by MoneyMaturity");
                ParamList.Add(oConn.GetINParameter("@DepositCurrency", DepositCurrency ?? string.Empty, DbType.String));


                dt = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());

                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {

                        // A row is used only when both columns are non-null and its yield is
                        // positive. A skipped row keeps its slot at maturity 0 and yield 0. For
                        // example, yields 1.2, 0, 1.5 give yield [1.2, 0, 1.5] with the middle
                        // maturity 0.
                        if ((!(dt.Rows[i]["MoneyMaturity"].Equals(DBNull.Value))) & (!(dt.Rows[i]["MoneyYield"].Equals(DBNull.Value))))
                        {
                            if (Convert.ToDouble(dt.Rows[i]["MoneyYield"]) > 0)
                            {
                                ratesMoneyYield[i] = Convert.ToDouble(dt.Rows[i]["MoneyYield"]);
                                ratesMoneyMaturity[i] = Convert.ToDouble(dt.Rows[i]["MoneyMaturity"]);
                            }
                        }


                    }
                    // Unused slots would read as maturity 0 and end the curve with a zero rate.
                    Array.Resize(ref ratesMoneyYield, dt.Rows.Count);
                    // Resizing is skipped when no rows are returned, so the interpolation then
                    // receives the full 20-slot arrays of zeros.
                    Array.Resize(ref ratesMoneyMaturity, dt.Rows.Count);
                }

                switch (method.ToUpper())
                {
                    case "LINEAR":
                        { oNumericalFunctions.Linear_Interpolation(ratesMoneyMaturity, ratesMoneyYield, ratesMoneyMaturity.Length, ratesMoneyYield.Length, DepositDays); break; }
                    case "CUBICSPLINE":
                        { oNumericalFunctions.CubicSpline(ratesMoneyMaturity, ratesMoneyYield, ratesMoneyMaturity.Length, DepositDays); break; }
                    // The flat interpolation result is returned directly; the other two cases fall
                    // through to return 0.0.
                    default:
                        { return oNumericalFunctions.FlatInterpolation(ratesMoneyMaturity, ratesMoneyYield, DepositDays); }
                }


                return 0.0;


            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }


        /// <summary>
        /// Reads the CrossDef settings for one pair. It returns Source_Smile_Input_Term and passes
        /// Delta_Reference_Ccy out through DeltaCcy. The other selected columns are fetched but not
        /// read.
        /// </summary>
        public string GetPremium_Adjusted_Non_Code(string CcyPair, ref string DeltaCcy)
        {

            DataTable dt = null;
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                strSQL.AppendLine("Select CD.Source_Smile_Input_Term , CD.Source_Delta_Type_Term , CD.Source_ATM_Type_Term, CD.Delta_Reference_Ccy , VS.Interpolation_Method");
                strSQL.Append("From " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD WITH(NOLOCK)");
                // The derived table keeps one Interpolation_Method per pair, the MIN. The left
                // outer join keeps pairs that have no volatility surface, giving a NULL method.
                strSQL.Append(" Left Outer join (select Pair, min(Interpolation_Method) as Interpolation_Method from " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitySurface (NOLOCK) group by Pair) VS On VS.Pair = CD.Code ");
                strSQL.Append("Where CD.Code = ");

                strSQL.AppendLine("@CcyPair");
                ParamList.Add(oConn.GetINParameter("@CcyPair", CcyPair, DbType.String));

                dt = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());

                // The first row must exist. A pair missing from CrossDef makes Rows[0] throw, and
                // the caller receives a PelroRioServiceException with DeltaCcy untouched.
                DeltaCcy = dt.Rows[0]["Delta_Reference_Ccy"].ToString();
                return dt.Rows[0]["Source_Smile_Input_Term"].ToString();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Returns the fixings between fromDate and toDate inclusive for the index linked to a
        /// note. The link comes from a UDF_Attributes row of action type 'INDEX' whose index code
        /// is "FIX_" + strAssetName. Rows are sorted by date, oldest first.
        /// </summary>
        public DataTable GetTopLastIndexHistory(string strNote_master_id, string fromDate, string toDate,string strAssetName)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                DataTable dt = new DataTable();
                strSQL.AppendLine("SELECT IH_Fixing_Value IndexValue ,CONVERT(Date,IH_Fixing_Date,106) As IH_Fixing_Date FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Index_History" + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE IH_IM_ID in (");

                // TOP 1 limits the IN list to a single index id, even when several UDF_Attributes
                // rows match the note and code.
                strSQL.AppendLine("select top 1 UA_Link_Id  from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes UA with(nolock) left outer join index_master IM WITH (NOLOCK) on IM.IM_ID = UA.UA_Link_Id where UA_Note_Master_ID = @NoteMasterID and UA_Action_Type = 'INDEX'");
                strSQL.AppendLine("AND IM.IM_Index_Code = @AssetName)");

                // Both sides are cast to Date, so the time of day is ignored and fixings on the
                // boundary days are included. The bounds are parsed with Convert.ToDateTime and
                // written into the SQL text rather than bound as parameters.
                strSQL.AppendLine("AND CONVERT(Date,IH_Fixing_Date) >= CONVERT(Date,'" + Core_Date.PelroRioDateTime(Convert.ToDateTime(fromDate)) + "')");
                strSQL.AppendLine("AND CONVERT(Date,IH_Fixing_Date) <= CONVERT(Date,'" + Core_Date.PelroRioDateTime(Convert.ToDateTime(toDate)) + "')");
                strSQL.AppendLine("ORDER BY CONVERT(Date,IH_Fixing_Date) ASC ");

                ParamList.Add(oConn.GetINParameter("@NoteMasterID", strNote_master_id, DbType.String));
                ParamList.Add(oConn.GetINParameter("@AssetName", "FIX_" + strAssetName, DbType.String));

                return oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Runs USP_GetIndexHistory_Whatif for the note and the "FIX_" series over the given start
        /// and end dates. The procedure's table is returned as is, with no null or row check.
        /// </summary>
        public DataTable GetDateIndependentIndexHistory(string NoteMasterID, string ActualtradeDate, string ScHistoryEndDate, int historyDays, string ScHistoryStartDate, string strAssetName)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] InParameters = new IDbDataParameter[5];
                strAssetName = "FIX_" + strAssetName;

                // Both dates are parsed and reformatted through Core_Date.PelroRioDate before
                // binding. An unparseable string throws and is wrapped.
                ScHistoryEndDate = Core_Date.PelroRioDate(Convert.ToDateTime(ScHistoryEndDate));
                ScHistoryStartDate = Core_Date.PelroRioDate(Convert.ToDateTime(ScHistoryStartDate));

                InParameters[0] = oConn.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String);
                InParameters[1] = oConn.GetINParameter("@ScHistoryEndDate", ScHistoryEndDate, DbType.String);
                // TotalDays is historyDays + 1, for example 250 becomes 251. The back-test variant
                // below passes historyDays unchanged.
                InParameters[2] = oConn.GetINParameter("@TotalDays", Convert.ToString(historyDays + 1), DbType.Int32);
                InParameters[3] = oConn.GetINParameter("@ScHistoryStartDate", ScHistoryStartDate, DbType.String);
                InParameters[4] = oConn.GetINParameter("@AssetName", strAssetName, DbType.String);

                return oConn.GetDataTableFromStProc("USP_GetIndexHistory_Whatif", InParameters);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Same inputs and shaping as GetDateIndependentIndexHistory, but it calls the back-test
        /// procedure and passes historyDays without adding one.
        /// </summary>
        public DataTable GetIndexHistory_WhatIfBackTest(string NoteMasterID, string ActualtradeDate, string ScHistoryEndDate, int historyDays, string ScHistoryStartDate, string strAssetName)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] InParameters = new IDbDataParameter[5];
                strAssetName = "FIX_" + strAssetName;

                ScHistoryEndDate = Core_Date.PelroRioDate(Convert.ToDateTime(ScHistoryEndDate));
                ScHistoryStartDate = Core_Date.PelroRioDate(Convert.ToDateTime(ScHistoryStartDate));

                InParameters[0] = oConn.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String);
                InParameters[1] = oConn.GetINParameter("@ScHistoryEndDate", ScHistoryEndDate, DbType.String);
                InParameters[2] = oConn.GetINParameter("@TotalDays", Convert.ToString(historyDays), DbType.Int32);
                InParameters[3] = oConn.GetINParameter("@ScHistoryStartDate", ScHistoryStartDate, DbType.String);
                InParameters[4] = oConn.GetINParameter("@AssetName", strAssetName, DbType.String);

                return oConn.GetDataTableFromStProc("USP_GetIndexHistory_WhatifBackTest", InParameters);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Returns the listed Note_Master columns for one note id; an unknown id yields an empty
        /// table.
        /// </summary>
        public DataTable GetNoteMasterData(string NoteMasterID)
        {

            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                DataTable dt = new DataTable();
                strSQL.AppendLine("select Asset, AssetClass, ScenarioParameters, Tenor, Product_name, Coupon_Frequency, Strike_price_percentage, Target_Coupon, C_Note_Barrier_PC, NM_Airbag_PC, KI_Frequency, Callable_Frequency, Trade_date from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master" + DB_Com_Methods.WNLC());
                strSQL.AppendLine("where note_master_id = ").Append("@NoteMasterID");
                ParamList.Add(oConn.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String));

                return oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Returns the first column of the first matching row as text. When no row matches, it
        /// returns the literal string "False", so callers must compare against that text. A DBNull
        /// Template_ID comes back as an empty string.
        /// </summary>
        public string DB_GetTemplateIDFromNMID(string NoteMasterID)
        {

            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                DataTable dt = new DataTable();
                strSQL.AppendLine("select Template_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master" + DB_Com_Methods.WNLC());
                strSQL.AppendLine("where note_master_id = ").Append("@NoteMasterID");
                ParamList.Add(oConn.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String));

                dt = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());

                if (dt.Rows.Count == 0)
                    return "False";
                else
                    return dt.Rows[0][0].ToString();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Returns Template_Name rows for one template id; the table is passed back without checks.
        /// </summary>
        public DataTable GetTemplateMasterData(string TemplateID)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                DataTable dt = new DataTable();
                strSQL.AppendLine("select Template_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master" + DB_Com_Methods.WNLC());
                strSQL.AppendLine("where template_id = ").Append("@TemplateID");
                ParamList.Add(oConn.GetINParameter("@TemplateID", TemplateID, DbType.String));

                return oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Returns the first cell of the procedure's first row as a string. An empty result makes
        /// Rows[0] throw, and the caller receives a PelroRioServiceException. All five inputs,
        /// including the test-case count, are bound as strings.
        /// </summary>
        public string DB_GetNumberOfTestCasesAndStartDate(string NoteMasterID, string NumberOfTestcases, string StartDate, string strAssetName, string tenor)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] InParameters = new IDbDataParameter[5];
                strAssetName = "FIX_" + strAssetName;
                InParameters[0] = oConn.GetINParameter("@AssetName", strAssetName, DbType.String);
                InParameters[1] = oConn.GetINParameter("@StartDate", StartDate, DbType.String);
                InParameters[2] = oConn.GetINParameter("@NumTestCases", NumberOfTestcases, DbType.String);
                InParameters[3] = oConn.GetINParameter("@Tenor", tenor, DbType.String);
                InParameters[4] = oConn.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String);
                return oConn.GetDataTableFromStProc("USP_GetStartDateTestCases_Backtest", InParameters).Rows[0][0].ToString();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Identical to GetDateIndependentIndexHistory, including TotalDays = historyDays + 1,
        /// except that the series name gets the "Low_FIX_" prefix.
        /// </summary>
        public DataTable GetDateIndependentIndexHistoryLow(string NoteMasterID, string ActualtradeDate, string ScHistoryEndDate, int historyDays, string ScHistoryStartDate, string strAssetName)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] InParameters = new IDbDataParameter[5];
                strAssetName = "Low_FIX_" + strAssetName;

                ScHistoryEndDate = Core_Date.PelroRioDate(Convert.ToDateTime(ScHistoryEndDate));
                ScHistoryStartDate = Core_Date.PelroRioDate(Convert.ToDateTime(ScHistoryStartDate));

                InParameters[0] = oConn.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String);
                InParameters[1] = oConn.GetINParameter("@ScHistoryEndDate", ScHistoryEndDate, DbType.String);
                InParameters[2] = oConn.GetINParameter("@TotalDays", Convert.ToString(historyDays + 1), DbType.Int32);
                InParameters[3] = oConn.GetINParameter("@ScHistoryStartDate", ScHistoryStartDate, DbType.String);
                InParameters[4] = oConn.GetINParameter("@AssetName", strAssetName, DbType.String);

                return oConn.GetDataTableFromStProc("USP_GetIndexHistory_Whatif", InParameters);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }

        }

        /// <summary>
        /// Identical to GetDateIndependentIndexHistory, including TotalDays = historyDays + 1,
        /// except that the series name gets the "High_FIX_" prefix.
        /// </summary>
        public DataTable GetDateIndependentIndexHistoryHigh(string NoteMasterID, string ActualtradeDate, string ScHistoryEndDate, int historyDays, string ScHistoryStartDate, string strAssetName)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] InParameters = new IDbDataParameter[5];
                strAssetName = "High_FIX_" + strAssetName;

                ScHistoryEndDate = Core_Date.PelroRioDate(Convert.ToDateTime(ScHistoryEndDate));
                ScHistoryStartDate = Core_Date.PelroRioDate(Convert.ToDateTime(ScHistoryStartDate));

                InParameters[0] = oConn.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String);
                InParameters[1] = oConn.GetINParameter("@ScHistoryEndDate", ScHistoryEndDate, DbType.String);
                InParameters[2] = oConn.GetINParameter("@TotalDays", Convert.ToString(historyDays + 1), DbType.Int32);
                InParameters[3] = oConn.GetINParameter("@ScHistoryStartDate", ScHistoryStartDate, DbType.String);
                InParameters[4] = oConn.GetINParameter("@AssetName", strAssetName, DbType.String);

                return oConn.GetDataTableFromStProc("USP_GetIndexHistory_Whatif", InParameters);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }

        }

        /// <summary>
        /// Returns one smile row per maturity, in ascending maturity order. The stored put and call
        /// columns are offsets that are added to ATM. For example, ATM 10.0 with s25dP 1.5 gives a
        /// 25 Delta Put of 11.5. A NULL offset makes that column NULL.
        /// </summary>
        public DataTable GetFXVolFromDB(string assetPair)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                strSQL.AppendLine("SELECT Maturity, s10dP+ATM AS '10 Delta Put' ,s25dP+ATM AS '25 Delta Put',ATM AS 'ATM Vol',s25dC+ATM AS '25 Delta Call',s10dC+ATM AS '10 Delta Call' FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile");
                strSQL.AppendLine("WHERE Pair = @AssetPair AND Maturity IS NOT NULL ");
                strSQL.AppendLine("ORDER BY maturity");
                // A null pair is bound as an empty string, which normally yields an empty table
                // rather than an exception.
                ParamList.Add(oConn.GetINParameter("@AssetPair", assetPair ?? string.Empty, DbType.String));

                return oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }

        }

        public double GetLongYearBasisForAsset(string assetPair)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                ParamList = new List<IDbDataParameter>();



                strSQL.AppendLine("SELECT YearBasisLongTerm FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef");
                strSQL.AppendLine("WHERE Code = @AssetPair");
                ParamList.Add(oConn.GetINParameter("@AssetPair", assetPair, DbType.String));
                return Convert.ToDouble(oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray()).Rows[0][0].ToString());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                strSQL = null;
                oConn = null;
                ParamList = null;
            }

        }

        /// <summary>
        /// Calls the scalar SQL function Return_OPS_Schedule_CSV. It returns the CSV text from the
        /// first cell, or string.Empty when no row comes back.
        /// </summary>
        public string GenerateScheduleCSV(string effectiveDate, string endDateUnadjusted, string settlementFrequency, string fixingFrequency, string settlementCcy, string fixingCcy, string intermediateCcy)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();
                StringBuilder sbQuery = new StringBuilder();

                // The function takes its arguments by position, so the seven placeholders must
                // stay in this order.
                strSQL.AppendLine("SELECT " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Return_OPS_Schedule_CSV(");
                strSQL.AppendLine("@EffectiveDate,");
                strSQL.AppendLine("@EndDateUnadjusted,");
                strSQL.AppendLine("@SettlementFrequency,");
                strSQL.AppendLine("@FixingFrequency,");
                strSQL.AppendLine("@SettlementCcy,");
                strSQL.AppendLine("@FixingCcy,");
                strSQL.AppendLine("@IntermediateCcy)");

                // Every null input is bound as an empty string, so the function always receives
                // seven non-null arguments.
                ParamList.Add(oConn.GetINParameter("@EffectiveDate", effectiveDate ?? string.Empty, DbType.String));
                ParamList.Add(oConn.GetINParameter("@EndDateUnadjusted", endDateUnadjusted ?? string.Empty, DbType.String));
                ParamList.Add(oConn.GetINParameter("@SettlementFrequency", settlementFrequency ?? string.Empty, DbType.String));
                ParamList.Add(oConn.GetINParameter("@FixingFrequency", fixingFrequency ?? string.Empty, DbType.String));
                ParamList.Add(oConn.GetINParameter("@SettlementCcy", settlementCcy ?? string.Empty, DbType.String));
                ParamList.Add(oConn.GetINParameter("@FixingCcy", fixingCcy ?? string.Empty, DbType.String));
                ParamList.Add(oConn.GetINParameter("@IntermediateCcy", intermediateCcy ?? string.Empty, DbType.String));

                DataTable dt = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
                return (dt != null && dt.Rows.Count > 0) ? dt.Rows[0][0].ToString() : string.Empty;

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }
    }
    #endregion


}
