/*
 * Reads market and reference data for premium calculations from the rates, common, customer and
 * definition databases, and writes Heston calibration results and publish rows back. Each method
 * gets a new accessor from the database factory and builds its SQL in the shared strSQL field. The
 * accessor then runs the SQL as a table query, a command or a scalar call. Only the two
 * vol-surface readers call a stored procedure with bound parameters. All other text inputs go
 * through EscapeSqlLiteral, and numeric text goes through SqlNumber before it is placed in the
 * SQL. Methods that first call GetVolPillarsFromCommonData make that call before creating their
 * own builder and accessor, because it clears the shared fields in its finally block.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Globalization;
using System.Text;

namespace PelroRio.Service.PremiumCalculations
{
    public partial class DatabaseFunctions
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. A null input returns null, and string concatenation then turns it into
        /// an empty literal ''.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Checks that a text value parses as a finite invariant-culture number and returns the
        /// trimmed original text for direct use in SQL. For example " 1.5 " returns "1.5", and
        /// "1e3" stays "1e3" rather than being reformatted.
        /// </summary>
        private static string SqlNumber(string value)
        {
            double number;
            // Null, non-numeric text, thousands separators such as "1,000" (not allowed by
            // NumberStyles.Float), and text that parses to NaN or infinity all fail here. DBNull
            // cells reach this point as an empty string, so they fail too.
            if (value == null
                || !double.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                || double.IsNaN(number) || double.IsInfinity(number))
            {
                // Callers inside a try block see this wrapped in PelroRioServiceException.
                // GetEQVolFromDB_ForDupire12Point also uses this method through Array.ConvertAll,
                // so one bad entry there aborts the whole query.
                throw new FormatException("Value is not a number: " + value);
            }
            return value.Trim();
        }

        #region Huge Functions
        /// <summary>
        /// Upserts one row of Heston parameters per asset pair as a single batch: an IF EXISTS
        /// update followed by an IF NOT EXISTS insert. Once the update has run the row exists, so
        /// the insert branch is skipped. A new pair therefore gets exactly one insert.
        /// </summary>
        public void InsertRecordsToHeston(string assetPair, double kappa, double theta, double rho, double sigma, double v0)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // UPDATE for HestonParameters_D3  
                strSQL.AppendLine(" IF EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().RatesDBName + "..HestonParameters_D3 with (nolock) WHERE assetPair='" + EscapeSqlLiteral(assetPair) + "')");
                // The parameters are written as quoted text from double.ToString(), which uses the
                // current thread culture, and the server converts them to the column types.
                strSQL.AppendLine(" BEGIN UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..HestonParameters_D3  With (RowLock) ");
                strSQL.AppendLine(" Set kappa = '" + kappa.ToString() + "',");
                strSQL.AppendLine(" theta = '" + theta.ToString() + "',");
                strSQL.AppendLine(" rho = '" + rho.ToString() + "',");
                strSQL.AppendLine(" sigma = '" + sigma.ToString() + "',");
                strSQL.AppendLine(" v0 = '" + v0.ToString() + "',");
                // The calibration timestamp comes from the database server clock, not from the
                // calling machine.
                strSQL.AppendLine(" last_calibrated_at = GETDATE() ");
                strSQL.AppendLine(" WHERE assetPair='" + EscapeSqlLiteral(assetPair) + "' ");
                strSQL.AppendLine(" END");

                // Insert  HestonParameters_D3
                strSQL.AppendLine(" IF NOT EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().RatesDBName + "..HestonParameters_D3 with (nolock) WHERE assetPair='" + EscapeSqlLiteral(assetPair) + "') ");
                // The insert has no column list, so the table's columns must be in the order pair,
                // kappa, theta, rho, sigma, v0, timestamp.
                strSQL.AppendLine(" BEGIN INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..HestonParameters_D3 VALUES('" + EscapeSqlLiteral(assetPair) + "','" + kappa.ToString() + "','" + theta.ToString() + "','" + rho.ToString() + "','" + sigma.ToString() + "','" + v0.ToString() + "',GETDATE()) END");

                oConn.ExecuteSQL(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Returns the FX smile for one pair, one row per maturity in ascending order. Rows with no
        /// maturity are excluded.
        /// </summary>
        public DataTable GetFXVolFromDB_ForHeston(string assetPair)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                // The wing columns are stored as offsets from ATM, so ATM is added to each. For
                // example, ATM 10 and s25dP 1.2 give a 25 Delta Put of 11.2.
                strSQL.AppendLine("SELECT s10dP+ATM AS '10 Delta Put' ,s25dP+ATM AS '25 Delta Put',ATM AS 'ATM Vol',s25dC+ATM AS '25 Delta Call',s10dC+ATM AS '10 Delta Call' FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile With (NoLock) ");
                strSQL.AppendLine("WHERE Pair = '" + EscapeSqlLiteral(assetPair) + "'AND Maturity IS NOT NULL ");
                strSQL.AppendLine("ORDER BY maturity");

                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }


        /// <summary>
        /// Inserts one publish_details row per row of the input table, each as its own statement
        /// executed before the next is built. An empty table executes nothing and still returns
        /// "true".
        /// </summary>
        public string UpdatePublishMatrix(DataTable publishData)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                // This method does not undo rows already executed when a later row fails. The
                // failure is logged, then rethrown wrapped.
                for (int i = 0; i < publishData.Rows.Count; i++)
                {
                    strSQL = new StringBuilder();
                    strSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..publish_details ");
                    strSQL.AppendLine("(GO_pair,BS_Pair,Soft_Tenor,Strike_Type,GO_Spot,GO_Strike,Deposit_Ccy,Alternate_Ccy,Rounded_Yield,Product_Id,Published_At,Pricing_Source,GO_Points,Computed_Yield,Published_Yield,Published_By,Call_Put,Publish_Key) ");
                    strSQL.AppendLine(" Values( '" + EscapeSqlLiteral(publishData.Rows[i]["GO_pair"]?.ToString()) + "',");
                    strSQL.AppendLine("'" + EscapeSqlLiteral(publishData.Rows[i]["GO_Pair"]?.ToString()) + "',");
                    strSQL.AppendLine("'" + EscapeSqlLiteral(publishData.Rows[i]["Soft_Tenor"]?.ToString()) + "',");
                    // Numeric columns go unquoted through SqlNumber. An empty, DBNull or
                    // non-numeric cell throws FormatException before that row's insert runs. A
                    // column name missing from the table throws from the DataRow indexer.
                    strSQL.AppendLine(SqlNumber(publishData.Rows[i]["Barrier"]?.ToString()) + ",");
                    strSQL.AppendLine(SqlNumber(publishData.Rows[i]["GO_spot"]?.ToString()) + ",");
                    strSQL.AppendLine(SqlNumber(publishData.Rows[i]["GO_strike"]?.ToString()) + ",");
                    strSQL.AppendLine("'" + EscapeSqlLiteral(publishData.Rows[i]["Depoist_ccy"]?.ToString()) + "',");
                    strSQL.AppendLine("'" + EscapeSqlLiteral(publishData.Rows[i]["Alternate_ccy"]?.ToString()) + "',");
                    strSQL.AppendLine(SqlNumber(publishData.Rows[i]["Rounded_yield"]?.ToString()) + ",");
                    strSQL.AppendLine(SqlNumber(publishData.Rows[i]["Product_code"]?.ToString()) + ",");
                    strSQL.AppendLine("'" + EscapeSqlLiteral(publishData.Rows[i]["Published_at"]?.ToString()) + "',");
                    strSQL.AppendLine("'" + EscapeSqlLiteral(publishData.Rows[i]["Pricing_model"]?.ToString()) + "',");
                    strSQL.AppendLine(SqlNumber(publishData.Rows[i]["GO_Points"]?.ToString()) + ",");
                    strSQL.AppendLine(SqlNumber(publishData.Rows[i]["Published_Yield"]?.ToString()) + ",");
                    strSQL.AppendLine(SqlNumber(publishData.Rows[i]["Published_Yield"]?.ToString()) + ",");
                    strSQL.AppendLine("'" + EscapeSqlLiteral(publishData.Rows[i]["User"]?.ToString()) + "' ,");
                    strSQL.AppendLine(SqlNumber(publishData.Rows[i]["Call_Put"]?.ToString()) + ",");
                    // Publish_Key is pair, tenor and points joined with " - ", e.g. EURUSD - 1M -
                    // 25.
                    strSQL.AppendLine("'" + EscapeSqlLiteral(publishData.Rows[i]["GO_pair"]?.ToString() + " - " + publishData.Rows[i]["Soft_Tenor"]?.ToString() + " - " + publishData.Rows[i]["GO_Points"]?.ToString()) + "')");
                    oConn.ExecuteSQL(strSQL.ToString());
                }
                // The success flag is returned as the string "true"; failures surface only as
                // exceptions.
                return "true";
            }
            catch (Exception ex)
            {
                objLog.WriteLog(Core_Log.LogType.Error_log, "in UpdatePublish DB Error:" + ex.Message + " ");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // The shared fields are cleared on both success and failure.
                strSQL = null;
                oConn = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Reads a term structure for the requested rate type and returns its value at the given
        /// number of days by linear interpolation. Unknown data returns 0.
        /// </summary>
        public double GetInterestRatesFromDB(string currencyPair, double days, string rateType, string rateSetName, double depositamount, double customerID, string entityID)
        {
            string currencyMnemonic = string.Empty;
            string tenor = string.Empty;
            double[] maturity = null;
            double[] yield = null;

            try
            {
                PelroRio.Service.PremiumCalculations.ServiceFunctions.MathFunctions mathsFn = new PelroRio.Service.PremiumCalculations.ServiceFunctions.MathFunctions();

                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                DataTable oDBTable = new DataTable();
                oDBTable.TableName = "Rates";


                DataTable dtCustomerRisk = new DataTable();
                dtCustomerRisk.TableName = "Customer Details";

                // The currency mnemonic is the text before the first hyphen, e.g. "USD-INR" gives
                // "USD". The OPSP branch uses the full pair instead.
                currencyMnemonic = currencyPair.Split('-')[0].Trim();
                switch (rateType.ToUpper())
                {
                    // FDRT reads money-market yields by maturity for the named rate set and
                    // currency. It excludes null yields and zero maturities.
                    case "FDRT":
                        strSQL.Append("SELECT MoneyMaturity [Period], MoneyYield [Rate] FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RateSet_RatesMoney ")
                        .AppendLine(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC())
                      .Append("WHERE RMY_Entity_Name ='" + EscapeSqlLiteral(rateSetName) + "' and CurrencyMnemonic='" + EscapeSqlLiteral(currencyMnemonic) + "' AND MoneyYield IS NOT NULL AND MoneyMaturity <> 0 ORDER BY MoneyMaturity");
                        break;
                    // MMSP reads money-market spreads from the same table under the same filters.
                    case "MMSP":
                        strSQL.Append("SELECT MoneyMaturity [Period], MoneySpread [Rate] FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RateSet_RatesMoney ")
                        .AppendLine(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC())
                      .Append("WHERE RMY_Entity_Name ='" + EscapeSqlLiteral(rateSetName) + "' and CurrencyMnemonic='" + EscapeSqlLiteral(currencyMnemonic) + "' AND MoneySpread IS NOT NULL AND MoneyMaturity <> 0 ORDER BY MoneyMaturity");
                        break;
                    // OPSP reads option spreads for the full pair and entity. entityID must be
                    // numeric text, or SqlNumber throws.
                    case "OPSP":
                        strSQL.Append("SELECT OptionMaturity [Period], OptionSpread [Rate] FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RateSet_OptionSpread ")
                        .AppendLine(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC())
                      .Append("WHERE CurrencyPairMnemonic ='" + EscapeSqlLiteral(currencyPair) + "' AND OptionSpread IS NOT NULL AND OptionMaturity <> 0 AND ROS_Entity_ID = " + SqlNumber(entityID));
                        break;
                    // TRBR reads the customer's resident flag and always returns 0 without
                    // reaching the interpolation.
                    case "TRBR":
                        strSQL.Append("SELECT COALESCE(ResidentYN,'') Resident_YN FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails ").AppendLine(DB_Com_Methods.WNLC())
                        .Append(" WHERE CustomerId = " + customerID);
                        dtCustomerRisk = oConn.GetDataTable(strSQL.ToString());
                        if (dtCustomerRisk.Rows.Count > 0) { bool value = dtCustomerRisk.Rows[0]["Resident_YN"].ToString() == "1"; }
                        return 0;
                }

                // The rate-type check here trims the input, while the switch above does not.
                if (rateType.Trim().ToUpper() != "TRBR")
                {
                    oDBTable = oConn.GetDataTable(strSQL.ToString());
                    for (var i = 0; i < oDBTable.Rows.Count; i++)
                    {

                        // Both arrays grow by one element per row, so they stay equal in length
                        // and follow the ORDER BY on maturity.
                        Array.Resize<double>(ref maturity, i + 1);
                        Array.Resize<double>(ref yield, i + 1);
                        maturity[i] = oDBTable.Rows[i]["Period"].ToString() == "" ? 0 : Convert.ToDouble(oDBTable.Rows[i]["Period"].ToString());
                        yield[i] = oDBTable.Rows[i]["Rate"].ToString() == "" ? 0 : Convert.ToDouble(oDBTable.Rows[i]["Rate"].ToString());
                    }
                }

                // With no rows the method returns 0 before touching the arrays, which are still
                // null at that point.
                if (oDBTable.Rows.Count > 0)
                {
                    // Passes the maturity and rate arrays and their lengths to
                    // MathFunctions.LinearInterpolationMathDLL, with days as the point at which
                    // the curve is evaluated.
                    return mathsFn.LinearInterpolationMathDLL(maturity, yield, maturity.Length, yield.Length, days);
                }
                return 0;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Returns the yield curve for one currency as tenor in days with mid, ask and bid rates.
        /// Rows with a null tenor or mid rate are skipped, and the rest are sorted by tenor.
        /// </summary>
        public DataTable GetYieldCurveData(string currency)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                strSQL.AppendLine("SELECT YCTenorDays as tenor, YCRateMid, YCRateAsk, YCRateBid FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + "..ratesyieldcurve with (nolock)");
                strSQL.AppendLine("WHERE yccurrency = '" + EscapeSqlLiteral(currency) + "' ");
                strSQL.AppendLine(" AND YCTenorDays IS NOT NULL ");
                strSQL.AppendLine(" AND YCRateMid IS NOT NULL ");
                strSQL.AppendLine("ORDER BY YCTenorDays");
                return oConn.GetDataTable(strSQL.ToString());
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
        /// Calls the Get_VolSurfacePricing stored procedure with the pair and flag as bound string
        /// parameters. TSDFLAG defaults to an empty string.
        /// </summary>
        public DataTable GetFXVolFromDB_onConfig(string assetPair, string midVolYN, string TSDFLAG = "")
        {
            try
            {
                DataTable dtTent = GetVolPillarsFromCommonData();

                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                IDbDataParameter[] param = new IDbDataParameter[2];
                param[0] = oConn.GetINParameter("@Pair", assetPair, DbType.String);
                param[1] = oConn.GetINParameter("@Flag", TSDFLAG, DbType.String);

                return oConn.GetDataTableFromStProc("Get_VolSurfacePricing", param);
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
        /// Returns the three-point equity vol grid for one asset symbol: strikes at 90 percent, ATM
        /// and 110 percent for each maturity, in ascending maturity order.
        /// </summary>
        public DataTable GetVolFromEquityVolatility_ThreePoint(string ShareName, string midVolYN)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
                strSQL.Append(" Select MaturityDays, Strike90pc As 'Strike90pc', StrikeATM As 'StrikeATM',Strike110pc As 'Strike110pc'" +
                    " from "
                    + PELRORIO_DBN.Instance().CommonDBName + "..EquityVolatility_ThreePoint");
                strSQL.Append(" where AssetSymbol ='" + EscapeSqlLiteral(ShareName) + "' AND MaturityDays IS NOT NULL");
                strSQL.Append(" Order By MaturityDays");
                return oConn.GetDataTable(strSQL.ToString());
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
        /// Calls the scalar function Get_CorrelationCSV_Generic with exactly five share slots, then
        /// the tenor and the share count, and returns its text result.
        /// </summary>
        public string DB_GetCorrelationString_SQL(string shareList, string tenor, string EntityID)
        {
            try
            {
                strSQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                IDbDataParameter[] param = new IDbDataParameter[7];
                // Split always yields at least one element, so strSize is at least 1 and the slot
                // loop always runs.
                string[] splittedKeys = shareList.Split(',');
                int strSize = splittedKeys.Length;
                strSQL.AppendLine("select " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Get_CorrelationCSV_Generic (");
                if (0 <= (strSize - 1))
                {
                    // Slots past the supplied shares are padded with ''. For example "A, B" with
                    // tenor 1Y produces 'A','B','','','','1Y','2'.
                    for (int i = 0; i < 5; i++)
                    {
                        if (i <= strSize - 1)
                        {
                            strSQL.AppendLine("'" + EscapeSqlLiteral(splittedKeys[i].Trim()) + "',");
                        }
                        else
                        {
                            strSQL.AppendLine("'',");
                        }
                    }
                }

                // The count is the full split length, so with seven shares only the first five are
                // sent but the count is 7.
                strSQL.AppendLine("'" + EscapeSqlLiteral(tenor.Trim()) + "','" + strSize.ToString() + "')");
                return oConn.ExecuteStringScalar(strSQL.ToString(), "''").ToString();
            }
            catch (Exception)
            {
                // Exceptions are rethrown unwrapped, unlike the methods that wrap them in
                // PelroRioServiceException.
                throw;
            }
        }


        /// <summary>
        /// Asks the scalar function Get_Days_From_Soft_Tenor to convert a date and a soft tenor
        /// into days. The result is returned as text, and errors propagate unwrapped.
        /// </summary>
        public string DB_GetDaysFromSoftTenor(string date, string softTenor)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
                strSQL.AppendLine("select " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Get_Days_From_Soft_Tenor ('" + EscapeSqlLiteral(date) + "','" + EscapeSqlLiteral(softTenor) + "')");
                return oConn.ExecuteStringScalar(strSQL.ToString(), "''").ToString();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Calls UCP_Get_dividendyeilds5 with the share list padded to five slots and then the
        /// underlying count, and returns the function's text result.
        /// </summary>
        public string DB_GetDividend(string shareList, string noUnderlyings)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                IDbDataParameter[] param = new IDbDataParameter[7];
                string[] splittedKeys = shareList.Split(',');
                int strSize = splittedKeys.Length;
                strSQL.AppendLine("select " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.UCP_Get_dividendyeilds5 (");
                if (0 <= (strSize - 1))
                {
                    for (int i = 0; i < 5; i++)
                    {
                        if (i <= strSize - 1)
                        {
                            strSQL.AppendLine("'" + EscapeSqlLiteral(splittedKeys[i].Trim()) + "',");
                        }
                        else
                        {
                            strSQL.AppendLine("'',");
                        }
                    }
                }

                // noUnderlyings is passed as given (trimmed) and is not derived from the list. For
                // example "X" with "1" sends 'X','','','','','1'.
                strSQL.AppendLine("'" + EscapeSqlLiteral(noUnderlyings.Trim()) + "')");
                return oConn.ExecuteStringScalar(strSQL.ToString(), "''").ToString();
            }
            catch
            {
                throw;
            }

        }
        /// <summary>
        /// Returns the spot from Get_Spot_From_IndexHistory for a share, date and currency as text.
        /// </summary>
        public string DB_GetSpotFromIndex(string shareName, string tradeDate, string ccy)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
                // The function's argument order is trade date, share, currency, which differs from
                // this method's parameter order.
                strSQL.AppendLine("select " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Get_Spot_From_IndexHistory ('" + EscapeSqlLiteral(tradeDate.Trim()) + "','" + EscapeSqlLiteral(shareName.Trim()) + "','" + EscapeSqlLiteral(ccy.Trim()) + "')");
                return oConn.ExecuteStringScalar(strSQL.ToString(), "''").ToString();
            }
            catch (Exception)
            {
                throw;
            }
        }



        /// <summary>
        /// Returns the maturities common to every asset in the comma-separated list, up to and
        /// including each asset's first complete maturity beyond days. Days must be numeric text.
        /// </summary>
        public DataTable GetMaturities_ForDupire(string assetList, string days)
        {

            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
                string[] splittedKeys = assetList.Split(',');
                // Each asset contributes one SELECT, and consecutive SELECTs are joined with
                // INTERSECT. Only maturities present for every asset survive.
                for (int j = 0; j < splittedKeys.Length; j++)
                {
                    // A maturity counts only when all twelve vol pillars are non-null, both here
                    // and in the cap subquery.
                    strSQL.AppendLine(" select Distinct(MaturityDays) ");
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..EquityVolatility_ThreePoint " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" where assetSymbol = '" + EscapeSqlLiteral(splittedKeys[j].Trim()) + "'");
                    strSQL.AppendLine(" and Vol_Pillar1 IS NOT NULL ");
                    strSQL.AppendLine(" and Vol_Pillar2 IS NOT NULL ");
                    strSQL.AppendLine(" and Vol_Pillar3 IS NOT NULL ");
                    strSQL.AppendLine(" and Vol_Pillar4 IS NOT NULL ");
                    strSQL.AppendLine(" and Vol_Pillar5 IS NOT NULL ");
                    strSQL.AppendLine(" and Vol_Pillar6 IS NOT NULL ");
                    strSQL.AppendLine(" and Vol_Pillar7 IS NOT NULL ");
                    strSQL.AppendLine(" and Vol_Pillar8 IS NOT NULL ");
                    strSQL.AppendLine(" and Vol_Pillar9 IS NOT NULL ");
                    strSQL.AppendLine(" and Vol_Pillar10 IS NOT NULL ");
                    strSQL.AppendLine(" and Vol_Pillar11 IS NOT NULL ");
                    strSQL.AppendLine(" and Vol_Pillar12 IS NOT NULL ");
                    // The cap is the smallest complete maturity strictly greater than days. For
                    // example, asset A has 30, 90, 180, 365 and asset B has 30, 60, 180; with days
                    // 100 both caps are 180. The sets are {30,90,180} and {30,60,180}, and the
                    // intersection is {30,180}.
                    strSQL.AppendLine(" and MaturityDays <= (");
                    strSQL.AppendLine(" select TOP 1  MaturityDays ");
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..EquityVolatility_ThreePoint " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" where assetSymbol ='" + EscapeSqlLiteral(splittedKeys[j].Trim()) + "'");
                    strSQL.AppendLine(" and Vol_Pillar1 IS NOT NULL ");
                    strSQL.AppendLine(" and Vol_Pillar2 IS NOT NULL ");
                    strSQL.AppendLine(" and Vol_Pillar3 IS NOT NULL ");
                    strSQL.AppendLine(" and Vol_Pillar4 IS NOT NULL ");
                    strSQL.AppendLine(" and Vol_Pillar5 IS NOT NULL ");
                    strSQL.AppendLine(" and Vol_Pillar6 IS NOT NULL ");
                    strSQL.AppendLine(" and Vol_Pillar7 IS NOT NULL ");
                    strSQL.AppendLine(" and Vol_Pillar8 IS NOT NULL ");
                    strSQL.AppendLine(" and Vol_Pillar9 IS NOT NULL ");
                    strSQL.AppendLine(" and Vol_Pillar10 IS NOT NULL ");
                    strSQL.AppendLine(" and Vol_Pillar11 IS NOT NULL ");
                    strSQL.AppendLine(" and Vol_Pillar12 IS NOT NULL ");

                    // If an asset has no complete maturity beyond days, the subquery yields NULL
                    // and that asset's SELECT returns no rows. The whole intersection is then
                    // empty.
                    strSQL.AppendLine(" and MaturityDays > " + SqlNumber(days));
                    strSQL.AppendLine(" order by MaturityDays asc ");
                    strSQL.AppendLine(" ) ");


                    // The final ORDER BY is added only after the last SELECT, so it sorts the
                    // whole compound result.
                    if (j != (splittedKeys.Length - 1))
                    {
                        strSQL.AppendLine("INTERSECT");
                    }
                    else
                    {
                        strSQL.AppendLine("order by MaturityDays");
                    }

                }
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Returns the vol pillar definitions from common_data: Data_Value and the pillar column
        /// name as PillarNo. Blank entries are skipped. The method logs the SQL at debug level
        /// before running it.
        /// </summary>
        public DataTable GetVolPillarsFromCommonData()
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                strSQL.AppendLine("select Coalesce(Data_Value,'') as Data_Value, Misc1 as PillarNo from " + PELRORIO_DBN.Instance().CommonDBName + "..common_data " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                strSQL.AppendLine("where Data_Type = 'Vol_Pillar'");
                strSQL.AppendLine("and Data_Value <>'' and Misc1 <>''");
                // The sort key is an integer converted from part of Misc1, so pillars come back in
                // numeric rather than text order. If that part is not numeric, the conversion
                // fails on the server.
                strSQL.AppendLine("order by Convert(int, SUBSTRING( Misc1,11,LEN(Misc1)-11))");
                objLog.LogDebugMessage(strSQL.ToString());
                return oConn.GetDataTable(strSQL.ToString());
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
        /// Returns the twelve pillar vols for one asset at the listed maturities, ordered by
        /// maturity.
        /// </summary>
        public DataTable GetEQVolFromDB_ForDupire12Point(string assetName, string daysCsv)
        {
            try
            {
                DataTable dtTent = GetVolPillarsFromCommonData();

                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                // Each pillar is divided by 100, so a stored 25 is returned as 0.25.
                strSQL.AppendLine(@" select MaturityDays, (Vol_Pillar1/100) as Vol_Pillar1,
                                (Vol_Pillar2/100) as Vol_Pillar2,
                                (Vol_Pillar3/100) as Vol_Pillar3,
                                (Vol_Pillar4/100) as Vol_Pillar4,
                                (Vol_Pillar5/100) as Vol_Pillar5,
                                (Vol_Pillar6/100) as Vol_Pillar6,
                                (Vol_Pillar7/100) as Vol_Pillar7,
                                (Vol_Pillar8/100) as Vol_Pillar8,
                                (Vol_Pillar9/100) as Vol_Pillar9,
                                (Vol_Pillar10/100) as Vol_Pillar10,
                                (Vol_Pillar11/100) as Vol_Pillar11,
                                (Vol_Pillar12/100) as Vol_Pillar12
                                from " + PELRORIO_DBN.Instance().CommonDBName + "..EquityVolatility_ThreePoint " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());

                // Each entry of daysCsv is validated by SqlNumber. "30, 90" becomes IN ( 30,90 ),
                // while an empty entry such as "30,,90" throws before any query runs.
                strSQL.AppendLine(" WHERE assetSymbol = '" + EscapeSqlLiteral(assetName) + "'AND MaturityDays IS NOT NULL AND MaturityDays in ( " + string.Join(",", Array.ConvertAll(daysCsv.Split(','), SqlNumber)) + " )");
                strSQL.AppendLine(" ORDER BY MaturityDays");
                objLog.LogDebugMessage(strSQL.ToString());
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Reshapes the twelve-pillar grid for one asset into rows of strike, expiry days and
        /// volatility, using the pillar definitions from GetVolPillarsFromCommonData.
        /// </summary>
        public DataTable GetVolatilityForAsset12Point(string asset, string queryType)
        {
            try
            {
                // This call must come before the builder and accessor are created here, because
                // its finally block sets the shared fields to null.
                DataTable dtTent = GetVolPillarsFromCommonData();



                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                for (int i = 0; i < dtTent.Rows.Count; i++)
                {
                    // Data_Value is placed in the SQL unquoted as the strike expression, and
                    // PillarNo is placed as the column to read. For example, a row of 90 and
                    // Vol_Pillar1 yields select 90 as Strike, MaturityDays as ExpiryDays,
                    // Vol_Pillar1 as Volatility.
                    strSQL.AppendLine(" select " + dtTent.Rows[i]["Data_Value"]?.ToString() + " as Strike,MaturityDays as ExpiryDays, " + dtTent.Rows[i]["PillarNo"]?.ToString() + " as Volatility  from "
                        + PELRORIO_DBN.Instance().CommonDBName + "..EquityVolatility_ThreePoint  " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" WHERE AssetSymbol = '" + EscapeSqlLiteral(asset.ToString().Trim()) + "'");
                    // UNION merges the per-pillar SELECTs and removes identical rows.
                    if (i != dtTent.Rows.Count - 1)
                        strSQL.AppendLine("UNION");
                }
                // Ordinal ordering sorts the combined result by strike, then by expiry days.
                strSQL.AppendLine("ORDER BY 1 , 2");
                return oConn.GetDataTable(strSQL.ToString());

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
        /// Returns the FX vol surface for a pair from the same stored procedure and parameters as
        /// GetFXVolFromDB_onConfig.
        /// </summary>
        public DataTable GetFX_VolforDupire(string ccypair, string TSDFLag)
        {
            try
            {
                DataTable dtTent = GetVolPillarsFromCommonData();

                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                IDbDataParameter[] param = new IDbDataParameter[2];
                param[0] = oConn.GetINParameter("@Pair", ccypair, DbType.String);
                param[1] = oConn.GetINParameter("@Flag", TSDFLag, DbType.String);

                return oConn.GetDataTableFromStProc("Get_VolSurfacePricing", param);
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns every yield-curve column for one currency, skipping rows with a null mid rate or
        /// tenor, ordered by tenor.
        /// </summary>
        public DataTable GetFX_IRDupire(string ccy)
        {
            try
            {
                DataTable dtTent = GetVolPillarsFromCommonData();

                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                strSQL.AppendLine("select * from " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC()
                    + "  where YCCurrency ='" + EscapeSqlLiteral(ccy) + "'and YCRateMid IS NOT NULL and YCTenorDays IS NOT NULL " +
                    " order by YCTenorDays"
);
                objLog.LogDebugMessage(strSQL.ToString());
                return oConn.GetDataTable(strSQL.ToString());
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the short-term year basis for an asset code. A null basis becomes 365, and an
        /// unknown code gives an empty table.
        /// </summary>
        public DataTable GetFX_YearBasis(string ccy)
        {
            try
            {
                DataTable dtTent = GetVolPillarsFromCommonData();

                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new System.Collections.Generic.List<System.Data.IDbDataParameter>();

                strSQL.AppendLine("select  ISNULL(YearBasisShortTerm,365) as YearBasisShortTerm from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + " where Code ='" + EscapeSqlLiteral(ccy) + "'");
                objLog.LogDebugMessage(strSQL.ToString());
                return oConn.GetDataTable(strSQL.ToString());
            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion
        /// <summary>
        /// Calls UCP_Get_dividendyeilds5 with five explicit share codes and a count. A null code
        /// appends nothing, so it is sent as ''. Failures are wrapped in PelroRioServiceException,
        /// unlike DB_GetDividend.
        /// </summary>
        public string DB_GetDividendYields5(string shareCode1, string shareCode2, string shareCode3, string shareCode4, string shareCode5, int cnt)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                // The count is an int but is written inside quotes, as DB_GetDividend sends it.
                strSQL.Append("SELECT ")
                  .Append(PELRORIO_DBN.Instance().CommonDBName)
                  .Append(".dbo.UCP_Get_dividendyeilds5('")
                  .Append(EscapeSqlLiteral(shareCode1)).Append("','")
                  .Append(EscapeSqlLiteral(shareCode2)).Append("','")
                  .Append(EscapeSqlLiteral(shareCode3)).Append("','")
                  .Append(EscapeSqlLiteral(shareCode4)).Append("','")
                  .Append(EscapeSqlLiteral(shareCode5)).Append("','")
                  .Append(cnt).Append("')");
                return oConn.ExecuteStringScalar(strSQL.ToString(), "");
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
    }
}
