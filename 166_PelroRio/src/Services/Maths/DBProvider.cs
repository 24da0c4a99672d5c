/*
 * Reads FX market data, Heston calibrations, schedules and charge templates from the rates, common
 * and definition databases, and turns some of that data into interpolated numbers. The
 * premium-spread and yield-curve methods query rows ordered by tenor, copy them into parallel
 * day/value arrays and pass those to AdditionalFunctions.Linear_Interpolation at the requested
 * tenor. The swap-point helpers combine rates with each currency's year basis and scale by the
 * pair's PointShift. Many methods set the shared instance fields oConn, strSQL, ParamList, param,
 * tbl and SIR at the start of a call, so calls on one instance should not overlap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts.Maths;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using System.Data;

namespace PelroRio.Services.Maths
{
    /// <summary>
    /// Holds no connection of its own: each method gets a fresh accessor from PELRORIO_DB_FACTORY
    /// for the database it needs. The only state kept between calls is the SIR buffer, the logger
    /// and the static Debug_ini flag.
    /// </summary>
    class DBProvider
    {
        /// <summary>
        /// One slot of the paired yield-curve buffer. Index i holds the i-th tenor/mid-rate row of
        /// the left currency (IR1) and, independently, the i-th row of the right currency (IR2), so
        /// the two halves of one slot can belong to different tenors.
        /// </summary>
        public class structInterestRate
        {

            public double _IR1_YCTenorDays;
            public double _IR1_YCRateMid;
            public double _IR2_YCTenorDays;
            public double _IR2_YCRateMid;
            public structInterestRate()
            {
                _IR1_YCTenorDays = 0;
                _IR1_YCRateMid = 0;
                _IR2_YCTenorDays = 0;
                _IR2_YCRateMid = 0;

            }
        }
        /// <summary>
        /// Static, so it is shared by every DBProvider instance. It only gates the information
        /// messages logged when a premium-spread query returns no rows, and in
        /// Premium_Spread_Multiplier it also makes that case return early.
        /// </summary>
        public static bool Debug_ini = false;
        Logger oLogger;
        AdditionalFunctions objAdditionalFunctions;

        StringBuilder strSQL;
        IFINIQDBAccess oConn;
        List<IDbDataParameter> ParamList;

        /// <summary>
        /// Fixed at 100 slots and filled lazily by the yield-curve fetches, one slot per curve row.
        /// A currency with more than 100 curve rows would index past the end and throw
        /// IndexOutOfRangeException. Slots persist across calls, but each fetch reads back only the
        /// rows counted in that call.
        /// </summary>
        public structInterestRate[] SIR = new structInterestRate[100];

        DataTable tbl;
        IDbDataParameter[] param;

        /// <summary>
        /// Only stores the logger; every other field is created inside the method that uses it.
        /// </summary>
        public DBProvider(Logger oLog)
        {
            this.oLogger = oLog;
        }

        /// <summary>
        /// Interpolates three premium adjustments at the given tenor from the pair's volatility
        /// rows: the exotic spread multiplier, the stealth charge and the call add-on spread. When
        /// rows exist it returns PS_SUCCESSFUL with all three ref values set. With no rows it
        /// writes defaults of 1, 0.1 and 0 and returns PS_UNSUCCESSFUL, except that when Debug_ini
        /// is set it logs and returns at once, leaving the ref values as the caller passed them.
        /// </summary>
        public ProcessStatus Premium_Spread_Multiplier(string ccyPair, int tenor, ref double PremiumSpread_Mult, ref double Stealth_Charge, ref double Premium_Addon_Spread, string EntityID)
        {
            try
            {
                objAdditionalFunctions = new AdditionalFunctions(oLogger);
                ProcessStatus ps = ProcessStatus.PS_UNSUCCESSFUL;
                // EntityID must be numeric, because Convert.ToInt32 throws on other text; that
                // throw is logged and rethrown by the catch below. The mode is upper-cased so that
                // the comparisons with TRADER and DCD ignore case.
                string sVolSourceMode = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("GetVolSourceMode", Convert.ToInt32(EntityID), "DCD").ToUpper();

                IFINIQDBAccess oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                DataTable dtPairD = new DataTable();
                StringBuilder sbSQLD = new StringBuilder();
                IDbDataParameter[] paramD = new IDbDataParameter[2];

                // The isnull defaults mean a row with no stored multiplier contributes 1 and rows
                // with no add-on or stealth charge contribute 0. This keeps NULLs out of the
                // interpolation.
                sbSQLD.Append("Select Maturity, isnull(exotic_Spread_Multiplier,1)  as PremiumSpread,");

                sbSQLD.Append("isnull(Premium_Addon_Spread_Call,0) as Premium_Addon_Spread, isnull(Stealth_Charge,0) as Stealth_Charge, ");

                sbSQLD.Append("LastVolUpdated_At from ");
                sbSQLD.Append(PELRORIO_DBN.Instance().RatesDBName);
                // TRADER mode and any unrecognised mode read VolatilitySurface; only DCD reads
                // RatesVolatilitySmile.
                if (sVolSourceMode == "TRADER")
                {
                    sbSQLD.Append("..VolatilitySurface ");
                }
                else if (sVolSourceMode == "DCD")
                {
                    sbSQLD.Append("..RatesVolatilitySmile ");
                }
                else
                {
                    sbSQLD.Append("..VolatilitySurface ");
                }
                // Sorting by Maturity keeps the X array ascending, which the interpolation walks
                // as a curve. The pair is bound as a parameter rather than concatenated into the
                // text.
                sbSQLD.Append(" WITH(NOLOCK) where Pair= @ccyPair ORDER by Maturity");

                paramD[0] = new System.Data.SqlClient.SqlParameter("@ccyPair", ccyPair);

                dtPairD = oConn.GetDataTable(sbSQLD.ToString(), paramD);

                int iRet = 0;

                // Each array has two more slots than there are rows. Only the first Rows.Count
                // slots are filled below and the rest stay 0; the count handed to
                // Linear_Interpolation is the number of rows read.
                Double[] X = new Double[dtPairD.Rows.Count + 2];
                Double[] Y = new Double[dtPairD.Rows.Count + 2];
                Double[] Y1 = new Double[dtPairD.Rows.Count + 2];
                Double[] Y2 = new Double[dtPairD.Rows.Count + 2];

                if (dtPairD == null || dtPairD.Rows.Count == 0)
                {
                    if (Debug_ini)
                    {
                        oLogger.LogInformationMessage("Data not present in Yieldcurve table" + ccyPair);
                        return ProcessStatus.PS_UNSUCCESSFUL;
                    }

                }
                else if (dtPairD != null && dtPairD.Rows.Count > 0)
                {
                    for (iRet = 0; iRet < dtPairD.Rows.Count; iRet++)
                    {
                        // A NULL maturity is stored as day 0 and a NULL value as 0, so every row
                        // keeps its position in the arrays.
                        if (dtPairD.Rows[iRet]["Maturity"].Equals(DBNull.Value))
                            X[iRet] = 0;
                        else
                            X[iRet] = Convert.ToDouble(dtPairD.Rows[iRet]["Maturity"]);

                        if (dtPairD.Rows[iRet]["PremiumSpread"].Equals(DBNull.Value))
                            Y[iRet] = 0;
                        else
                            Y[iRet] = Convert.ToDouble(dtPairD.Rows[iRet]["PremiumSpread"]);

                        if (dtPairD.Rows[iRet]["Stealth_Charge"].Equals(DBNull.Value))
                            Y1[iRet] = 0;
                        else
                            Y1[iRet] = Convert.ToDouble(dtPairD.Rows[iRet]["Stealth_Charge"]);

                        if (dtPairD.Rows[iRet]["Premium_Addon_Spread"].Equals(DBNull.Value))
                            Y2[iRet] = 0;
                        else
                            Y2[iRet] = Convert.ToDouble(dtPairD.Rows[iRet]["Premium_Addon_Spread"]);
                    }
                }
                // After the loop, iRet equals the number of rows read. For example, five
                // maturities give iCount 5, and that count is used as both the X and Y length for
                // all three interpolations.
                int iCount = iRet;
                if (iCount > 0)
                {
                    // All three curves share the same maturity axis X, so a tenor between two
                    // maturities is blended in the same proportion for each. For example, tenor 45
                    // between maturities 30 and 60 takes the midpoint of each column.
                    PremiumSpread_Mult = objAdditionalFunctions.Linear_Interpolation(X, Y, iCount, iCount, tenor);
                    Stealth_Charge = objAdditionalFunctions.Linear_Interpolation(X, Y1, iCount, iCount, tenor);
                    Premium_Addon_Spread = objAdditionalFunctions.Linear_Interpolation(X, Y2, iCount, iCount, tenor);
                    ps = ProcessStatus.PS_SUCCESSFUL;
                }
                else
                {
                    // These fallbacks apply when no rows were read: a neutral multiplier of 1, a
                    // 0.1 add-on and no stealth charge.
                    PremiumSpread_Mult = 1;
                    Premium_Addon_Spread = 0.1;
                    Stealth_Charge = 0;

                }
                return ps;
            }
            catch (Exception exp)
            {
                // Failures are logged with the method name before being passed on unchanged to the
                // caller.
                oLogger.WriteLog(Core_Log.LogType.Error_log, " Error in function Premium_Spread_Multiplier : " + exp.Message);
                throw (exp);
            }
        }

        /// <summary>
        /// Interpolates the premium spread (Misc1 as a float) at Tenor for the pair, optionally
        /// scaled by the exotic multiplier. When the entity shows bid/offer spreads and the rows
        /// say TWOWAY, it also interpolates bid and ask spreads. It returns PS_SUCCESSFUL, or
        /// NO_DATA_IN_DATABASE when the pair has no rows. On an exception all four ref outputs are
        /// reset to 0 and ONEWAY before the exception is rethrown.
        /// </summary>
        public ProcessStatus get_Premium_Spread_BOTHWAY(string Pair, string Exotic_Spread_Multiplier_YN,
       double Tenor, ref double dPremiumSpread,
       ref double dPremiumSpread_bid, ref double dPremiumSpread_ask, ref string
       sPremiumSpreadToUse, int EntityID)
        {
            IFINIQDBAccess oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            DataTable dtPairD = new DataTable();
            StringBuilder sbSQLD = new StringBuilder();
            ProcessStatus ps = ProcessStatus.PS_UNSUCCESSFUL;
            IDbDataParameter[] paramD = new IDbDataParameter[2];
            try
            {
                AdditionalFunctions objAdditionalFunctions = new AdditionalFunctions(oLogger);
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                sbSQLD.Append("");

                // A value of YES, in any case, turns on the real bid/ask and Premium_Spread_To_Use
                // columns. Any other value makes the query return constant placeholders for them.
                String RatesVentryON_NEW = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolShowBidOfferPremiumSpreadsOnScreen", Convert.ToInt32(EntityID), "N").ToUpper();
                String sVolSourceMode = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("GetVolSourceMode", Convert.ToInt32(EntityID), "DCD").ToUpper();

                // An empty flag is treated as N, so the multiplier is applied only for an explicit
                // Y in either case. A null flag throws in ToUpper and ends in the catch.
                if (Exotic_Spread_Multiplier_YN.ToUpper() == "")
                    Exotic_Spread_Multiplier_YN = "N";

                if (Exotic_Spread_Multiplier_YN.ToUpper() == "Y")
                {

                    // With the flag Y, the mid spread and, when enabled, the bid and ask spreads
                    // are all multiplied by Exotic_Spread_Multiplier, with a missing multiplier
                    // counting as 1. For example, Misc1 0.5 with multiplier 1.2 gives a
                    // PremiumSpread of 0.6.
                    if (RatesVentryON_NEW.ToUpper() == "YES")
                        sbSQLD.Append(" SELECT Maturity, (CONVERT(FLOAT, Misc1) * ISNULL(Exotic_Spread_Multiplier, 1)) AS PremiumSpread, Exotic_Spread_Multiplier, LastVolUpdated_At, (ISNULL(Exotic_Spread_Multiplier, 1) * Premium_Spread_PC_Bid) AS Premium_Spread_PC_Bid, (ISNULL( Exotic_Spread_Multiplier, 1) * Premium_Spread_PC_Ask) AS Premium_Spread_PC_Ask, Premium_Spread_To_Use ");
                    else
                        sbSQLD.Append(" SELECT Maturity, (CONVERT(FLOAT, Misc1) * ISNULL(Exotic_Spread_Multiplier, 1)) AS PremiumSpread, Exotic_Spread_Multiplier, LastVolUpdated_At, 0 Premium_Spread_PC_Bid, 0 Premium_Spread_PC_Ask, NULL Premium_Spread_To_Use");
                }
                else
                {
                    if (RatesVentryON_NEW.ToUpper() == "YES")
                        sbSQLD.Append(" SELECT Maturity, CONVERT(FLOAT, Misc1) AS PremiumSpread, LastVolUpdated_At, Premium_Spread_PC_Bid, Premium_Spread_PC_Ask, Premium_Spread_To_Use ");
                    else
                        sbSQLD.Append(" SELECT Maturity, CONVERT(FLOAT, Misc1) AS PremiumSpread, LastVolUpdated_At, 0 Premium_Spread_PC_Bid, 0 Premium_Spread_PC_Ask, NULL Premium_Spread_To_Use");
                }

                // These audit columns are chosen by source mode but are not read by this method.
                if (sVolSourceMode == "TRADER")
                {
                    sbSQLD.Append(" , LastVolUpdated_By");
                }
                else if (sVolSourceMode == "SALES")
                {
                    sbSQLD.Append(" , LastVolUpdated_By, Published_At, Published_By ");
                }
                else if (sVolSourceMode == "DCD")
                {
                    sbSQLD.Append(" , LastVolUpdated_By, Published_At, Published_By ");
                }
                else
                {
                    sbSQLD.Append(" , LastVolUpdated_By");
                }

                sbSQLD.Append(" FROM ");
                sbSQLD.Append(PELRORIO_DBN.Instance().RatesDBName);

                // TRADER and unknown modes read VolatilitySurface, SALES reads
                // VolatilitySurface_Sales and DCD reads RatesVolatilitySmile, which matches the
                // column set chosen above.
                if (sVolSourceMode == "TRADER")
                {
                    sbSQLD.Append("..VolatilitySurface");
                }
                else if (sVolSourceMode == "SALES")
                {
                    sbSQLD.Append("..VolatilitySurface_Sales");
                }
                else if (sVolSourceMode == "DCD")
                {
                    sbSQLD.Append("..RatesVolatilitySmile");
                }
                else
                {
                    sbSQLD.Append("..VolatilitySurface");
                }

                sbSQLD.Append(" WITH(NOLOCK) WHERE Pair = @ccyPair");
                // Converting Maturity to INT makes the sort numeric, so 90 comes before 180 even
                // when the values are stored as text. This gives Linear_Interpolation an ascending
                // axis.
                sbSQLD.Append(" ORDER BY CONVERT(INT, Maturity) ");

                paramD[0] = new System.Data.SqlClient.SqlParameter("@ccyPair", Pair);
                dtPairD = oConn.GetDataTable(sbSQLD.ToString(), paramD);

                int iRet = 0;
                // These arrays are sized exactly to the row count, so the full array lengths can
                // be passed to the interpolation below.
                Double[] X = new Double[dtPairD.Rows.Count];
                Double[] Y = new Double[dtPairD.Rows.Count];
                Double[] Y1 = new Double[dtPairD.Rows.Count];
                Double[] Y2 = new Double[dtPairD.Rows.Count];

                if (dtPairD == null || dtPairD.Rows.Count == 0)
                {
                    if (Debug_ini)
                        oLogger.LogInformationMessage("Data not present in Yieldcurve table" + Pair);
                }
                else if (dtPairD != null && dtPairD.Rows.Count > 0)
                {
                    for (iRet = 0; iRet < dtPairD.Rows.Count; iRet++)
                    {
                        // sPremiumSpreadToUse is rewritten on every row, so after the loop it
                        // holds the value from the last (longest) maturity. A NULL value reads as
                        // ONEWAY.
                        if (dtPairD.Rows[iRet]["Premium_Spread_To_Use"].Equals(DBNull.Value))
                            sPremiumSpreadToUse = "ONEWAY";
                        else
                            sPremiumSpreadToUse = dtPairD.Rows[iRet]["Premium_Spread_To_Use"].ToString();

                        // A NULL maturity is stored as day 1 here.
                        if (dtPairD.Rows[iRet]["Maturity"].Equals(DBNull.Value))
                            X[iRet] = 1.0;
                        else
                            X[iRet] = Convert.ToDouble(dtPairD.Rows[iRet]["Maturity"].ToString());

                        if (dtPairD.Rows[iRet]["PremiumSpread"].Equals(DBNull.Value))
                            Y[iRet] = 0;
                        else
                            Y[iRet] = Convert.ToDouble(dtPairD.Rows[iRet]["PremiumSpread"].ToString());

                        if (sPremiumSpreadToUse == "")
                        {
                            if (RatesVentryON_NEW.ToUpper() == "YES")
                            {
                                if (sPremiumSpreadToUse.ToUpper() == "ONEWAY")
                                {
                                }
                                else
                                    if (sPremiumSpreadToUse.ToUpper() == "TWOWAY")
                                    {
                                        if (dtPairD.Rows[iRet]["Premium_Spread_PC_Bid"].Equals(DBNull.Value))
                                            Y1[iRet] = 0;
                                        else
                                            Y1[iRet] = Convert.ToDouble(dtPairD.Rows[iRet]["Premium_Spread_PC_Bid"].ToString()) * 2;

                                        if (dtPairD.Rows[iRet]["Premium_Spread_PC_Ask"].Equals(DBNull.Value))
                                            Y2[iRet] = 0;
                                        else
                                            Y2[iRet] = Convert.ToDouble(dtPairD.Rows[iRet]["Premium_Spread_PC_Ask"].ToString()) * 2;
                                    }
                            }
                            else
                                sPremiumSpreadToUse = "ONEWAY";

                        }
                        else if (sPremiumSpreadToUse.ToUpper() != "")
                        {
                            if (RatesVentryON_NEW.ToUpper() == "YES")
                            {
                                if (sPremiumSpreadToUse.ToUpper() == "ONEWAY")
                                {
                                }
                                else
                                    if (sPremiumSpreadToUse.ToUpper() == "TWOWAY")
                                    {
                                        // Stored bid and ask values are doubled before
                                        // interpolation, so a stored bid of 0.15 enters the curve
                                        // as 0.30. NULLs become 0.
                                        if (dtPairD.Rows[iRet]["Premium_Spread_PC_Bid"].Equals(DBNull.Value))
                                            Y1[iRet] = 0;
                                        else
                                            Y1[iRet] = Convert.ToDouble(dtPairD.Rows[iRet]["Premium_Spread_PC_Bid"].ToString()) * 2;

                                        if (dtPairD.Rows[iRet]["Premium_Spread_PC_Ask"].Equals(DBNull.Value))
                                            Y2[iRet] = 0;
                                        else
                                            Y2[iRet] = Convert.ToDouble(dtPairD.Rows[iRet]["Premium_Spread_PC_Ask"].ToString()) * 2;
                                    }
                            }
                            else
                                sPremiumSpreadToUse = "ONEWAY";
                        }
                    }
                }

                int count = 0;
                // X.Count with an always-true predicate is simply X.Length, which equals the row
                // count.
                count = X.Count(RR => true);
                // iRet is above 0 only when at least one row was read.
                if (iRet > 0)
                {
                    // Bid and ask are interpolated only when the feature is on and the last row's
                    // mode is TWOWAY. In every other case dPremiumSpread_bid and
                    // dPremiumSpread_ask keep whatever the caller passed in.
                    if (RatesVentryON_NEW.ToUpper() == "YES")
                    {
                        if (sPremiumSpreadToUse.ToUpper() == "ONEWAY")
                        {
                        }
                        else
                            if (sPremiumSpreadToUse.ToUpper() == "TWOWAY")
                            {
                                dPremiumSpread_bid = objAdditionalFunctions.Linear_Interpolation(
                                    X, Y1, count, count, Tenor);

                                dPremiumSpread_ask = objAdditionalFunctions.Linear_Interpolation(
                                    X, Y2, count, count, Tenor);
                            }
                    }
                    // The mid spread is interpolated whenever rows exist, whatever the two-way
                    // setting.
                    dPremiumSpread = objAdditionalFunctions.Linear_Interpolation(X, Y, X.Length, Y.Length, Tenor);
                    ps = ProcessStatus.PS_SUCCESSFUL;

                }
                else
                {
                    // NO_DATA_IN_DATABASE lets callers tell an empty table apart from a failure,
                    // which throws instead.
                    ps = ProcessStatus.NO_DATA_IN_DATABASE;
                }

            }
            catch (Exception exp)
            {
                // These resets give the caller defined ref values even though the exception still
                // propagates.
                dPremiumSpread = 0;
                dPremiumSpread_bid = 0;
                dPremiumSpread_ask = 0;
                sPremiumSpreadToUse = "ONEWAY";
                throw exp;
            }
            finally
            {
                oConn = null;
                sbSQLD = null;
            }
            return ps;
        }

        /// <summary>
        /// Returns the stored Heston parameters for the method and pair as one text value,
        /// Kappa,Theta,Sigma,V0,Rho, joined by commas on the server. It returns an empty string
        /// when no row matches or the joined value is NULL; with SQL Server's default null
        /// handling, any single NULL column makes the whole joined value NULL. Only the first row
        /// is read. Null arguments are sent as empty strings.
        /// </summary>
        public string RetrieveHestonParams(string Method, string CcyPair)
        {
            string result = "";
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder sbSQL = new StringBuilder();
                // The fields are converted to nvarchar and joined in SQL, so the C# side receives
                // a single column and can read it as Rows[0][0].
                sbSQL.AppendLine("  select (");
                sbSQL.AppendLine(" Convert(nvarchar,Kappa) + ',' ");
                sbSQL.AppendLine("  + convert(nvarchar,Theta)+ ','");
                sbSQL.AppendLine("  + convert(nvarchar,Sigma)+ ',' ");
                sbSQL.AppendLine(" + convert(nvarchar,V0)+ ','");
                sbSQL.AppendLine(" + convert(nvarchar,Rho)");
                sbSQL.AppendLine(" ) from " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams where Method = @Method And CcyPair = @CcyPair");
                IDbDataParameter[] paramHeston = new IDbDataParameter[2];
                paramHeston[0] = new System.Data.SqlClient.SqlParameter("@Method", Method ?? "");
                paramHeston[1] = new System.Data.SqlClient.SqlParameter("@CcyPair", CcyPair ?? "");
                DataTable dtResult = oConn.GetDataTable(sbSQL.ToString(), paramHeston);
                if (dtResult != null && dtResult.Rows.Count > 0 && !dtResult.Rows[0][0].Equals(DBNull.Value))
                    result = dtResult.Rows[0][0].ToString();

                return result;
            }
            catch (Exception ex)
            {
                // Any database or conversion error reaches callers as PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the ten double-Heston parameters as one comma-joined text value in the order
        /// Kappa1,Theta1,Sigma1,Vo1,Rho1,Kappa2,Theta2,Sigma2,Vo2,Rho2. This is the same order
        /// InsertDoubleHestonParams reads from its input. It returns an empty string when no row
        /// matches or any of the ten fields is NULL.
        /// </summary>
        public string RetrieveDoubleHestonParams(string Method, string CcyPair)
        {
            string result = "";
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder sbSQL = new StringBuilder();
                sbSQL.AppendLine("  select (");
                sbSQL.AppendLine(" Convert(nvarchar,Kappa1) + ',' ");
                sbSQL.AppendLine("  + convert(nvarchar,Theta1)+ ','");
                sbSQL.AppendLine("  + convert(nvarchar,Sigma1)+ ',' ");
                sbSQL.AppendLine(" + convert(nvarchar,Vo1)+ ','");
                sbSQL.AppendLine(" + convert(nvarchar,Rho1)+ ','");

                sbSQL.AppendLine(" + Convert(nvarchar,Kappa2) + ',' ");
                sbSQL.AppendLine("  + convert(nvarchar,Theta2)+ ','");
                sbSQL.AppendLine("  + convert(nvarchar,Sigma2)+ ',' ");
                sbSQL.AppendLine(" + convert(nvarchar,Vo2)+ ','");
                sbSQL.AppendLine(" + convert(nvarchar,Rho2)");

                sbSQL.AppendLine(" ) from " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams where Method = @Method And CcyPair = @CcyPair");
                IDbDataParameter[] paramHeston = new IDbDataParameter[2];
                paramHeston[0] = new System.Data.SqlClient.SqlParameter("@Method", Method ?? "");
                paramHeston[1] = new System.Data.SqlClient.SqlParameter("@CcyPair", CcyPair ?? "");
                DataTable dtResult = oConn.GetDataTable(sbSQL.ToString(), paramHeston);
                if (dtResult != null && dtResult.Rows.Count > 0 && !dtResult.Rows[0][0].Equals(DBNull.Value))
                    result = dtResult.Rows[0][0].ToString();

                return result;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Loads the yield curves of the pair's first three letters (IR1) and last three letters
        /// (IR2), interpolates each at every tenor in TenorInDays, and appends the rates divided by
        /// 100 to the ref strings as comma-separated text. For example, mids of 3.25 and 3.4 at two
        /// tenors append "0.0325,0.034". The results are appended, not assigned, so callers should
        /// pass empty strings. An empty TenorInDays with an empty incoming string makes Remove(-1)
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        public void IrDataFetch(string CcyPair, List<double> TenorInDays, ref string OutPut_IR1, ref string OutPut_IR2)
        {
            AdditionalFunctions objAdditionalFunctions = new AdditionalFunctions(oLogger);
            double[] Y2 = new double[100];
            double[] Y3 = new double[100];
            StringBuilder sbSQL = null;
            sbSQL = new StringBuilder();
            IFINIQDBAccess oConn = null;
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            param = new IDbDataParameter[1];

            // Left(@CcyPair, 3) selects the first currency of the pair, for example EUR for
            // EURUSD. Rows with a zero or missing tenor or a missing mid rate are excluded, and
            // ascending tenor order gives the interpolation a sorted axis.
            sbSQL.Append("Select YCTenorDays, YCRATEMID from ");
            sbSQL.Append(PELRORIO_DBN.Instance().RatesDBName);
            sbSQL.Append("..RatesYieldCurve with (nolock) where YCCurrency = Left(");
            sbSQL.Append("@CcyPair");
            sbSQL.Append(", 3)");
            sbSQL.Append(" and YCRateMid is not NULL and YCTenorDays is not NULL and YCTenorDays <> 0");
            sbSQL.Append(" order by YCTenorDays asc");

            param[0] = new System.Data.SqlClient.SqlParameter("@CcyPair", CcyPair);
            int iRecordsIn = 0;
            int Rowcnt1 = 0;

            tbl = oConn.GetDataTable(sbSQL.ToString(), param);

            if (tbl == null || tbl.Rows.Count == 0)
            {
                Y2[0] = 0;
            }
            else if (tbl != null && tbl.Rows.Count > 0)
            {
                // Row i goes into the IR1 half of SIR[i]. Slots are created only when still null,
                // so slots from earlier calls are reused and overwritten.
                while (iRecordsIn < tbl.Rows.Count)
                {
                    if (SIR[iRecordsIn] == null)
                        SIR[iRecordsIn] = new structInterestRate();

                    // The code asks for YCRatemid while the query returns YCRATEMID; DataRow name
                    // lookup falls back to a case-insensitive match, so the column is still found.
                    SIR[iRecordsIn]._IR1_YCTenorDays = Convert.ToDouble(tbl.Rows[iRecordsIn]["YCTenorDays"]);
                    SIR[iRecordsIn]._IR1_YCRateMid = Convert.ToDouble(tbl.Rows[iRecordsIn]["YCRatemid"]);
                    iRecordsIn++;
                    Rowcnt1++;
                }
            }

            sbSQL = null;
            param = null;
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            tbl = new DataTable();
            sbSQL = new StringBuilder();
            param = new IDbDataParameter[1];

            sbSQL.Append("Select YCTenorDays, YCRATEMID from ");
            sbSQL.Append(PELRORIO_DBN.Instance().RatesDBName);
            // Right(@CcyPair, 3) selects the second currency, for example USD for EURUSD. The
            // query is otherwise identical to the left-currency one.
            sbSQL.Append("..RatesYieldCurve with (nolock) where YCCurrency = Right(");
            sbSQL.Append("@CcyPair");
            sbSQL.Append(", 3)");
            sbSQL.Append(" and YCRateMid is not NULL and YCTenorDays is not NULL and YCTenorDays <> 0");
            sbSQL.Append(" order by YCTenorDays asc");

            param[0] = new System.Data.SqlClient.SqlParameter("@CcyPair", CcyPair);
            iRecordsIn = 0;
            int Rowcnt2 = 0;

            tbl = oConn.GetDataTable(sbSQL.ToString(), param);

            if (tbl == null || tbl.Rows.Count == 0)
            {
                Y3[0] = 0;
            }
            else if (tbl != null && tbl.Rows.Count > 0)
            {
                while (iRecordsIn < tbl.Rows.Count)
                {
                    if (SIR[iRecordsIn] == null)
                        SIR[iRecordsIn] = new structInterestRate();

                    // The right currency's rows fill the IR2 half of the same SIR slots, so slot i
                    // may pair different tenors of the two currencies.
                    SIR[iRecordsIn]._IR2_YCTenorDays = Convert.ToDouble(tbl.Rows[iRecordsIn]["YCTenorDays"]);
                    SIR[iRecordsIn]._IR2_YCRateMid = Convert.ToDouble(tbl.Rows[iRecordsIn]["YCRatemid"]);
                    iRecordsIn++;
                    Rowcnt2++;
                }
            }

            // The work arrays have at least 10 slots and enough for the longer curve. The left
            // curve is copied first and interpolated, then the right curve is copied over the
            // first Rowcnt2 slots. Each interpolation is given only its own row count.
            double[] X = new double[Math.Max(10, Math.Max(Rowcnt1, Rowcnt2))];
            double[] Y = new double[Math.Max(10, Math.Max(Rowcnt1, Rowcnt2))];

            for (int i1 = 0; i1 < Rowcnt1; i1++)
            {
                X[i1] = SIR[i1]._IR1_YCTenorDays;
                Y[i1] = SIR[i1]._IR1_YCRateMid;
            }

            // Each tenor's rate is divided by 100 to turn a percentage into a fraction, so 3.25
            // becomes 0.0325, and a comma is appended after each value.
            for (int intcnt1 = 0; intcnt1 < TenorInDays.Count(); intcnt1++)
                OutPut_IR1 = OutPut_IR1 + ((objAdditionalFunctions.Linear_Interpolation(X, Y, Rowcnt1, Rowcnt1, TenorInDays[intcnt1])) / 100).ToString() + ",";

            // This removes the trailing comma left by the last loop pass.
            OutPut_IR1 = OutPut_IR1.Remove(OutPut_IR1.Length - 1);

            for (int i = 0; i < Rowcnt2; i++)
            {
                X[i] = SIR[i]._IR2_YCTenorDays;
                Y[i] = SIR[i]._IR2_YCRateMid;
            }

            for (int intcnt1 = 0; intcnt1 < TenorInDays.Count(); intcnt1++)
                OutPut_IR2 = OutPut_IR2 + ((objAdditionalFunctions.Linear_Interpolation(X, Y, Rowcnt2, Rowcnt2, TenorInDays[intcnt1])) / 100).ToString() + ",";

            OutPut_IR2 = OutPut_IR2.Remove(OutPut_IR2.Length - 1);
        }

        /// <summary>
        /// Single-tenor version of IrDataFetch. It runs the same two curve queries into SIR,
        /// interpolates each currency's curve at TenorInDays, and returns both rates divided by 100
        /// as numbers.
        /// </summary>
        public void IRDataFetchInDouble(string CcyPair, double TenorInDays, ref double OutPut_IR1, ref double OutPut_IR2)
        {
            AdditionalFunctions objAdditionalFunctions = new AdditionalFunctions(oLogger);
            double[] Y2 = new double[100];
            double[] Y3 = new double[100];
            StringBuilder sbSQL = null;
            sbSQL = new StringBuilder();
            IFINIQDBAccess oConn = null;
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            param = new IDbDataParameter[1];

            sbSQL.Append("Select YCTenorDays, YCRATEMID from ");
            sbSQL.Append(PELRORIO_DBN.Instance().RatesDBName);
            sbSQL.Append("..RatesYieldCurve with (nolock) where YCCurrency = Left(");
            sbSQL.Append("@CcyPair");
            sbSQL.Append(", 3)");
            sbSQL.Append(" and YCRateMid is not NULL and YCTenorDays is not NULL and YCTenorDays <> 0");
            sbSQL.Append(" order by YCTenorDays asc");

            param[0] = new System.Data.SqlClient.SqlParameter("@CcyPair", CcyPair);
            int iRecordsIn = 0;
            int Rowcnt1 = 0;

            tbl = oConn.GetDataTable(sbSQL.ToString(), param);

            if (tbl == null || tbl.Rows.Count == 0)
            {
                Y2[0] = 0;
            }
            else if (tbl != null && tbl.Rows.Count > 0)
            {
                while (iRecordsIn < tbl.Rows.Count)
                {
                    if (SIR[iRecordsIn] == null)
                        SIR[iRecordsIn] = new structInterestRate();

                    SIR[iRecordsIn]._IR1_YCTenorDays = Convert.ToDouble(tbl.Rows[iRecordsIn]["YCTenorDays"]);
                    SIR[iRecordsIn]._IR1_YCRateMid = Convert.ToDouble(tbl.Rows[iRecordsIn]["YCRatemid"]);
                    iRecordsIn++;
                    Rowcnt1++;
                }
            }

            sbSQL = null;
            param = null;
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            tbl = new DataTable();
            sbSQL = new StringBuilder();
            param = new IDbDataParameter[1];

            sbSQL.Append("Select YCTenorDays, YCRATEMID from ");
            sbSQL.Append(PELRORIO_DBN.Instance().RatesDBName);
            sbSQL.Append("..RatesYieldCurve with (nolock) where YCCurrency = Right(");
            sbSQL.Append("@CcyPair");
            sbSQL.Append(", 3)");
            sbSQL.Append(" and YCRateMid is not NULL and YCTenorDays is not NULL and YCTenorDays <> 0");
            sbSQL.Append(" order by YCTenorDays asc");

            param[0] = new System.Data.SqlClient.SqlParameter("@CcyPair", CcyPair);
            iRecordsIn = 0;
            int Rowcnt2 = 0;

            tbl = oConn.GetDataTable(sbSQL.ToString(), param);

            if (tbl == null || tbl.Rows.Count == 0)
            {
                Y3[0] = 0;
            }
            else if (tbl != null && tbl.Rows.Count > 0)
            {
                while (iRecordsIn < tbl.Rows.Count)
                {
                    if (SIR[iRecordsIn] == null)
                        SIR[iRecordsIn] = new structInterestRate();

                    SIR[iRecordsIn]._IR2_YCTenorDays = Convert.ToDouble(tbl.Rows[iRecordsIn]["YCTenorDays"]);
                    SIR[iRecordsIn]._IR2_YCRateMid = Convert.ToDouble(tbl.Rows[iRecordsIn]["YCRatemid"]);
                    iRecordsIn++;
                    Rowcnt2++;
                }
            }

            // These arrays are sized exactly to the left curve's row count and then rebuilt for
            // the right curve, so no values carry over between the two interpolations.
            double[] X = new double[Rowcnt1];
            double[] Y = new double[Rowcnt1];

            for (int i1 = 0; i1 < Rowcnt1; i1++)
            {
                X[i1] = SIR[i1]._IR1_YCTenorDays;
                Y[i1] = SIR[i1]._IR1_YCRateMid;
            }

            // A 3.25 percent mid at the requested tenor comes out as 0.0325.
            OutPut_IR1 = (objAdditionalFunctions.Linear_Interpolation(X, Y, Rowcnt1, Rowcnt1, TenorInDays)) / 100;

            X = null;
            Y = null;

            X = new double[Rowcnt2];
            Y = new double[Rowcnt2];

            for (int i = 0; i < Rowcnt2; i++)
            {
                X[i] = SIR[i]._IR2_YCTenorDays;
                Y[i] = SIR[i]._IR2_YCRateMid;
            }

            OutPut_IR2 = (objAdditionalFunctions.Linear_Interpolation(X, Y, Rowcnt2, Rowcnt2, TenorInDays)) / 100;
        }

        /// <summary>
        /// Returns the pair's VolatilitySurface smile (Pair, Maturity, SoftMaturity, the 10- and
        /// 25-delta call and put columns and ATM) ordered by maturity. It first counts the pair's
        /// rows, and the surface query runs only when that count is not zero. Otherwise the caller
        /// receives the one-row count table with its RCount column instead of smile columns.
        /// </summary>
        public DataTable VolData(string CcyPair)
        {
            int iCounter = 0;

            StringBuilder sbSQL = null;
            sbSQL = new StringBuilder();
            param = new IDbDataParameter[1];
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess oConn;

            string comp_exotic = "";
            comp_exotic = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ExcludeOnlyRMMarginFromInternalCost", 0, "");

            try
            {
                // The pair is a single parameter, so IN (@CcyPair) matches exactly one pair value.
                // A comma-joined list would be compared as one string.
                sbSQL.Append("select count(ID) as RCount  ");
                sbSQL.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface " + DB_Com_Methods.WNLC());
                sbSQL.Append(" where pair in (");
                sbSQL.Append("@CcyPair");
                sbSQL.Append(")");

                param[0] = new System.Data.SqlClient.SqlParameter("@CcyPair", CcyPair);
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.RatesDBName);

                tbl = oConn.GetDataTable(sbSQL.ToString(), param);

                if (tbl == null && tbl.Rows.Count == 0)
                {
                    oLogger.LogInformationMessage("failed at fetching volatility from database");
                }
                else if (tbl != null && tbl.Rows.Count > 0)
                {
                    // A NULL count is read as 0, which skips the second query.
                    if (tbl.Rows[0]["RCount"].Equals(DBNull.Value))
                        iCounter = 0;
                    else
                        iCounter = Convert.ToInt32(tbl.Rows[0]["RCount"]);

                }

                param = null;
                param = new IDbDataParameter[1];
                if (iCounter != 0)
                {

                    sbSQL = null;
                    sbSQL = new StringBuilder();

                    sbSQL.Append("SELECT Pair, Maturity, SoftMaturity, s10DC, s25DC, ATM, s25DP, s10DP ");

                    sbSQL.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface " + DB_Com_Methods.WNLC());
                    sbSQL.Append(" where pair in (");
                    sbSQL.Append("@CcyPair");
                    sbSQL.Append(")");
                    // Sorting by maturity ascending gives callers the smile from the shortest
                    // tenor up.
                    sbSQL.Append(" order by maturity asc ");

                    param[0] = new System.Data.SqlClient.SqlParameter("@CcyPair", CcyPair);

                    tbl = oConn.GetDataTable(sbSQL.ToString(), param);
                }

                return tbl;



            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Upserts one Heston calibration for the pair and method. HestonParams must hold at least
        /// six comma-separated values: Kappa, Theta, Sigma, V0, Rho, then the objective-function
        /// value. Fewer values throw and are wrapped in PelroRioServiceException.
        /// </summary>
        public bool InsertHestonParams(string CcyPair, string HestonParams, string Method)
        {
            // Runs the update-or-insert as one batch. The row for CcyPair and Method is updated if
            // it exists, otherwise a new row is inserted. The update stamps Updated_At with the
            // date only, while the insert stores the full GETDATE value. Values after the sixth in
            // HestonParams are ignored.
            bool blnSucceeded = false;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder sbSQL = new StringBuilder();
                ParamList = new List<IDbDataParameter>();

                // The existence test is repeated before the insert. After an update the row
                // exists, so the insert branch is skipped within the same batch.
                sbSQL.AppendLine(" IF EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams with (nolock) WHERE CcyPair = @CcyPair AND Method = @Method)");
                sbSQL.AppendLine(" BEGIN UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams  With (RowLock) ");
                sbSQL.AppendLine(" Set Kappa = @Kappa,");
                sbSQL.AppendLine(" Theta = @Theta,");
                sbSQL.AppendLine(" Sigma = @Sigma,");
                sbSQL.AppendLine(" V0 = @V0,");
                sbSQL.AppendLine(" Rho = @Rho,");
                sbSQL.AppendLine(" Updated_At = CONVERT(DATE,GETDATE()),");
                sbSQL.AppendLine(" ObjFun_Value = @ObjFun_Value");

                sbSQL.AppendLine(" WHERE CcyPair = @CcyPair ");
                sbSQL.AppendLine(" AND ");
                sbSQL.AppendLine(" Method = @Method");
                sbSQL.AppendLine(" END");

                sbSQL.AppendLine(" IF NOT EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams with (nolock) WHERE CcyPair = @CcyPair AND Method = @Method) ");
                sbSQL.AppendLine(" BEGIN INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams (CcyPair,Kappa,Theta,Sigma,V0,Rho,Updated_At,ObjFun_Value, Method) VALUES(@CcyPair, @Kappa,@Theta,@Sigma,@V0,@Rho,CONVERT(DATETIME,GETDATE()), @ObjFun_Value, @Method) END");

                ParamList.Add(oConn.GetINParameter("@CcyPair", CcyPair, DbType.String));

                ParamList.Add(oConn.GetINParameter("@Method", Method, DbType.String));

                // Each parameter is sent as text and converted to the column's type by the server.
                // Non-numeric text therefore fails in the database and surfaces through the catch.
                ParamList.Add(oConn.GetINParameter("@Kappa", HestonParams.Split(',')[0], DbType.String));

                ParamList.Add(oConn.GetINParameter("@Theta", HestonParams.Split(',')[1], DbType.String));

                ParamList.Add(oConn.GetINParameter("@Sigma", HestonParams.Split(',')[2], DbType.String));

                ParamList.Add(oConn.GetINParameter("@V0", HestonParams.Split(',')[3], DbType.String));

                ParamList.Add(oConn.GetINParameter("@Rho", HestonParams.Split(',')[4], DbType.String));

                ParamList.Add(oConn.GetINParameter("@ObjFun_Value", HestonParams.Split(',')[5], DbType.String));

                // The method returns whatever ExecuteSQL reports.
                blnSucceeded = oConn.ExecuteSQL(sbSQL.ToString(), ParamList.ToArray());

                return blnSucceeded;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }


        }

        /// <summary>
        /// Asks a scalar SQL function for a schedule as CSV text and returns it, or an empty string
        /// when the result is missing or NULL. FIXINGCOUNT selects the FXFP variant, which takes
        /// three extra fixed arguments; every other frequency uses the seven-argument function.
        /// Null inputs are sent as empty strings.
        /// </summary>
        public String GenerateScheduleCSV(string effectiveDate, string endDateUnadjusted, string settlementFrequency, string fixingFrequency, string settlementCcy, string fixingCcy, string intermediateCcy)
        {
            try
            {
                // These three values are written into the SQL text as quoted literals and are not
                // bound as parameters. Their values come only from these constants.
                string settlementOrFixingDays = "20";
                string frontStubs = "0";
                string businessDayAdjustment = "0";


                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                ParamList = new List<IDbDataParameter>();

                String strSQLresult = null;

                if (settlementFrequency == "FIXINGCOUNT")
                {
                    strSQL.AppendLine("SELECT " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Return_OPS_Schedule_CSV_FXFP(");
                    strSQL.AppendLine("@effectiveDate,");
                    strSQL.AppendLine("@endDateUnadjusted,");
                    strSQL.AppendLine("@settlementFrequency,");
                    strSQL.AppendLine("'" + settlementOrFixingDays + "',");
                    strSQL.AppendLine("@fixingFrequency,");
                    strSQL.AppendLine("@settlementCcy,");
                    strSQL.AppendLine("@fixingCcy,");
                    strSQL.AppendLine("@intermediateCcy,");
                    strSQL.AppendLine("'" + frontStubs + "',");
                    strSQL.AppendLine("'" + businessDayAdjustment + "')");
                }
                else
                {
                    strSQL.AppendLine("SELECT " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Return_OPS_Schedule_CSV(");
                    strSQL.AppendLine("@effectiveDate,");
                    strSQL.AppendLine("@endDateUnadjusted,");
                    strSQL.AppendLine("@settlementFrequency,");
                    strSQL.AppendLine("@fixingFrequency,");
                    strSQL.AppendLine("@settlementCcy,");
                    strSQL.AppendLine("@fixingCcy,");
                    strSQL.AppendLine("@intermediateCcy)");
                }

                ParamList.Add(oConn.GetINParameter("@effectiveDate", effectiveDate ?? "", DbType.String));
                ParamList.Add(oConn.GetINParameter("@endDateUnadjusted", endDateUnadjusted ?? "", DbType.String));
                ParamList.Add(oConn.GetINParameter("@settlementFrequency", settlementFrequency ?? "", DbType.String));
                ParamList.Add(oConn.GetINParameter("@fixingFrequency", fixingFrequency ?? "", DbType.String));
                ParamList.Add(oConn.GetINParameter("@settlementCcy", settlementCcy ?? "", DbType.String));
                ParamList.Add(oConn.GetINParameter("@fixingCcy", fixingCcy ?? "", DbType.String));
                ParamList.Add(oConn.GetINParameter("@intermediateCcy", intermediateCcy ?? "", DbType.String));

                DataTable dtResult = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
                // Only the first cell of the first row is read, since the function returns a
                // single value.
                strSQLresult = (dtResult != null && dtResult.Rows.Count > 0 && !dtResult.Rows[0][0].Equals(DBNull.Value)) ? dtResult.Rows[0][0].ToString() : "";
                return strSQLresult;

            }
            catch (Exception exDB)
            {
                throw new PelroRioServiceException(exDB);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }

        }

        /// <summary>
        /// Returns the pair's smile per maturity as absolute volatilities. Each stored delta column
        /// is added to ATM, so an ATM of 10 with s25dP of 1.2 gives a 25 Delta Put of 11.2. An
        /// exact, case-sensitive midVolYN of YES reads the _Mid columns; any other value reads the
        /// plain columns. Rows with a NULL maturity are excluded and the rest are sorted by
        /// maturity.
        /// </summary>
        public System.Data.DataTable GetFXVolFromDB_onConfig(string assetPair, string midVolYN)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                ParamList = new List<IDbDataParameter>();

                DataTable dtDataTable = null;

                if (midVolYN == "YES")
                    strSQL.AppendLine("SELECT Maturity, s10dP_Mid + ATM_Mid AS '10 Delta Put' ,s25dP_Mid + ATM_Mid AS '25 Delta Put',ATM_Mid AS 'ATM Vol',s25dC_Mid +ATM_Mid AS '25 Delta Call',s10dC_Mid + ATM_Mid AS '10 Delta Call' FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile with (nolock)");
                else
                    strSQL.AppendLine("SELECT Maturity, s10dP+ATM AS '10 Delta Put' ,s25dP+ATM AS '25 Delta Put',ATM AS 'ATM Vol',s25dC+ATM AS '25 Delta Call',s10dC+ATM AS '10 Delta Call' FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile with (nolock)");

                strSQL.AppendLine("WHERE Pair = @assetPair AND Maturity IS NOT NULL ");
                strSQL.AppendLine("ORDER BY maturity");

                ParamList.Add(new System.Data.SqlClient.SqlParameter("@assetPair", assetPair ?? ""));

                dtDataTable = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());

                return dtDataTable;
            }
            catch (Exception exDB)
            {
                throw new PelroRioServiceException(exDB);
            }
            finally
            {
                strSQL = null;
                oConn = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Returns every curve point for the currency with its tenor, mid, ask and bid rates,
        /// ordered by tenor. Unlike the interpolation fetches, zero tenors and NULL rates are kept.
        /// </summary>
        public DataTable GetYieldCurveData(string currency)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                ParamList = new List<IDbDataParameter>();

                DataTable dtDataTable = null;


                strSQL.AppendLine("SELECT YCTenorDays as tenor, YCRateMid, YCRateAsk, YCRateBid FROM " + PELRORIO_DBN.Instance().RatesDBName + "..ratesyieldcurve with (nolock)");
                strSQL.AppendLine("WHERE yccurrency = @currency ");
                strSQL.AppendLine(" AND YCTenorDays IS NOT NULL ");
                strSQL.AppendLine("ORDER BY YCTenorDays");

                ParamList.Add(new System.Data.SqlClient.SqlParameter("@currency", currency ?? ""));

                dtDataTable = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());

                return dtDataTable;

            }
            catch (Exception exDB)
            {
                throw new PelroRioServiceException(exDB);
            }
            finally
            {
                strSQL = null;
                oConn = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Returns YearBasisShortTerm as text. A currency with no AssetDef row throws, wrapped in
        /// PelroRioServiceException.
        /// </summary>
        public string getYearBasis(string depositCcy)
        {
            // A NULL YearBasisShortTerm is returned as an empty string, because DBNull.ToString()
            // yields "". Callers such as GetSwapPoints that parse the result would then throw.
            // Only the first matching row is read.
            try
            {

                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                ParamList = new List<IDbDataParameter>();

                DataTable dtDataTable = null;

                strSQL.AppendLine("SELECT Code,YearBasisShortTerm FROM ");
                strSQL.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WNLC());
                strSQL.Append(" where CODE = @depositCcy ");

                ParamList.Add(new System.Data.SqlClient.SqlParameter("@depositCcy", depositCcy ?? ""));

                dtDataTable = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());

                string Yearbasis = dtDataTable.Rows[0]["YearBasisShortTerm"].ToString();

                return Yearbasis;

            }
            catch (Exception exDB)
            {
                throw new PelroRioServiceException(exDB);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Returns the swap points at the tenor between settlement and SettlementDate, interpolated
        /// on smileMaturityDays and divided by 10^PointShift. smileMaturityDays must be ascending,
        /// must be aligned with swap_points, and needs at least two entries. For example,
        /// maturities 30/60/90 with points 10/20/40 at 45 days give 10 + 15 × 10 / 30 = 15, and a
        /// PointShift of 4 turns that into 0.0015.
        /// </summary>
        public double SwapPointsForTenor(double[] swap_points, DateTime settlement, DateTime SettlementDate, int[] smileMaturityDays, string assetPair)
        {
            double currentTenorDays = (double)(SettlementDate - settlement).TotalDays;

            double SwapPoint = 0;

            int IndexOfSwap = 0;

            // Scanning from the last maturity down finds the last maturity that is not longer than
            // the tenor. Once the tenor reaches the first maturity, index 0 always qualifies, so
            // the loop always sets a point.
            if (currentTenorDays >= smileMaturityDays[0])
            {
                for (int MatIndex = smileMaturityDays.Length - 1; MatIndex >= 0; MatIndex--)
                {

                    if (currentTenorDays >= smileMaturityDays[MatIndex])
                    {
                        SwapPoint = swap_points[MatIndex];
                        IndexOfSwap = MatIndex;
                        break;
                    }
                }
            }
            else
            {
                // A tenor shorter than the first maturity starts from the first point with index
                // 0. The next step then extends the first segment's slope backwards: 15 days gives
                // 10 + (15 − 30) × 10 / 30 = 5.
                SwapPoint = swap_points[0];
            }


            if (currentTenorDays != 0)
            {
                // At the last maturity the slope term uses the point minus itself, which is 0, so
                // tenors beyond the last maturity stay flat at the last point, for example 40 for
                // 120 days. This branch still reads the previous maturity, which is why at least
                // two entries are needed.
                if (IndexOfSwap == ((int)smileMaturityDays.Length - 1))
                {
                    SwapPoint = SwapPoint + (currentTenorDays - smileMaturityDays[IndexOfSwap]) * (swap_points[IndexOfSwap] - SwapPoint) / (smileMaturityDays[IndexOfSwap] - smileMaturityDays[IndexOfSwap - 1]);

                }
                else
                {
                    // This is a standard linear blend between the bracketing node and the next
                    // one, weighted by the days past the lower node.
                    SwapPoint = SwapPoint + (currentTenorDays - smileMaturityDays[IndexOfSwap]) * (swap_points[IndexOfSwap + 1] - SwapPoint) / (smileMaturityDays[IndexOfSwap + 1] - smileMaturityDays[IndexOfSwap]);

                }
            }
            else
                SwapPoint = 0;

            // PointShift is the pair's number of pip decimals. Dividing by 10^PointShift converts
            // points into price units.
            double DigitsAfterDecimal = Convert.ToDouble(GetPointShifts(assetPair));
            return SwapPoint / Math.Pow(10, DigitsAfterDecimal);
        }

        /// <summary>
        /// Computes forward points from the deposit rates as (forward − spot) × 10^PointShift. The
        /// forward is spot × (1 + rd% × tenor / right basis) / (1 + rf% × tenor / left basis). For
        /// example, spot 1.1, rd 5, rf 3, a tenor of 360 and bases of 360 give 1.155 / 1.03 ≈
        /// 1.121359, which is about 213.6 points at a PointShift of 4. Each year basis is read from
        /// the database, so an unknown currency throws.
        /// </summary>
        public double GetSwapPoints(double rd, double rf, string assetPair, int tenor, double spot, string buySell, string leftCcy, string rightCcy)
        {
            double swapPts = 0;

            double alpha = 1;


            double fx_forward = spot;


            double BasisOfLeftCcy = Convert.ToDouble(getYearBasis(leftCcy));

            double BasisOfRightCcy = Convert.ToDouble(getYearBasis(rightCcy));

            // rd is applied with the right currency's basis and rf with the left currency's basis.
            // The tenor is an int but is divided by a double basis, so no integer truncation
            // occurs.
            double r2f = (fx_forward + fx_forward * (rd / 100) * (tenor / BasisOfRightCcy)) / (alpha + alpha * (rf / 100) * (tenor / BasisOfLeftCcy));

            double DigitsAfterDecimal = Convert.ToDouble(GetPointShifts(assetPair));
            swapPts = (r2f - fx_forward) * Math.Pow(10, DigitsAfterDecimal);

            return swapPts;
        }


        /// <summary>
        /// Returns the pair's PointShift from CrossDef as text. A pair with no row throws on
        /// Rows[0]; the error is logged and rethrown as PelroRioServiceException. Both swap-point
        /// methods depend on this value for scaling.
        /// </summary>
        public string GetPointShifts(string assetPair)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);

                ParamList = new List<IDbDataParameter>();


                strSQL.AppendLine("SELECT PointShift FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef");
                strSQL.AppendLine("WHERE Code = @assetPair");

                ParamList.Add(new System.Data.SqlClient.SqlParameter("@assetPair", assetPair ?? ""));

                DataTable dtTable = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
                string result = dtTable.Rows[0]["PointShift"].ToString();
                return result;

            }
            catch (Exception exDB)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "in GetPointShifts DB Error:" + exDB.Message + " ");
                throw new PelroRioServiceException(exDB);
            }
            finally
            {
                strSQL = null;
                oConn = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Returns the active, verified charge rows of the template identified by its code.
        /// Soft_Tenor is returned as Tenor, Daily_Low and Daily_High as the limits, and Daily_Open
        /// as Charge. The subquery is compared with =, so SQL Server raises an error if more than
        /// one Template_Master row shares the code; no matching template yields an empty table.
        /// </summary>
        public DataTable ChargeOnTenor(string TemplateCode_VegaRangeByTenor)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                ParamList = new List<IDbDataParameter>();

                DataTable dtDataTable = null;


                strSQL.AppendLine("SELECT note_master_ID, Product_Name, Soft_Tenor AS Tenor, Daily_Low Lower_Limit,Daily_High Upper_Limit, Daily_Open  AS Charge FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master ");
                strSQL.AppendLine(" WHERE Template_ID = (select  Template_Id  from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master ");
                strSQL.AppendLine(" WHERE Template_Code = @TemplateCode) and Verify_YN_Flag = 'Y' and Active_YN_Flag = 'Y'");

                ParamList.Add(new System.Data.SqlClient.SqlParameter("@TemplateCode", TemplateCode_VegaRangeByTenor ?? ""));

                dtDataTable = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());

                return dtDataTable;

            }
            catch (Exception exDB)
            {
                throw new PelroRioServiceException(exDB);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Same template lookup as ChargeOnTenor, narrowed to one asset pair. Rows come newest
        /// note_master_ID first, so a caller reading only row 0 gets the latest entry.
        /// </summary>
        public DataTable ChargeOnCCYpair(string assetPair, string TemplateCode_VegaRangeByCcyPair)
        {
            try
            {

                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                ParamList = new List<IDbDataParameter>();

                DataTable dtDataTable = null;


                strSQL.AppendLine("SELECT note_master_ID,Product_Name,Asset AS CurrencyPair,Daily_Open AS Charge FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master ");
                strSQL.AppendLine(" WHERE Template_ID = (select  Template_Id  from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master ");
                strSQL.AppendLine(" WHERE Template_Code = @TemplateCode) and Asset = @assetPair  and Verify_YN_Flag = 'Y' and Active_YN_Flag = 'Y'  order by note_master_ID desc");

                ParamList.Add(new System.Data.SqlClient.SqlParameter("@TemplateCode", TemplateCode_VegaRangeByCcyPair ?? ""));
                ParamList.Add(new System.Data.SqlClient.SqlParameter("@assetPair", assetPair ?? ""));

                dtDataTable = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());

                return dtDataTable;
            }
            catch (Exception exDB)
            {
                throw new PelroRioServiceException(exDB);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Same template lookup as ChargeOnTenor but without the tenor column. The limits and
        /// charge can be read as bands over notional.
        /// </summary>
        public DataTable ChargeOnNotional(string TemplateCode_VegaRangeByNotional)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                ParamList = new List<IDbDataParameter>();

                DataTable dtDataTable = null;


                strSQL.AppendLine("SELECT note_master_ID, Product_Name, Daily_Low Lower_Limit,Daily_High Upper_Limit, Daily_Open  AS Charge FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master ");
                strSQL.AppendLine(" WHERE Template_ID = (select  Template_Id  from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master ");
                strSQL.AppendLine(" WHERE Template_Code = @TemplateCode) and Verify_YN_Flag = 'Y' and Active_YN_Flag = 'Y'");

                ParamList.Add(new System.Data.SqlClient.SqlParameter("@TemplateCode", TemplateCode_VegaRangeByNotional ?? ""));

                dtDataTable = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());

                return dtDataTable;

            }
            catch (Exception exDB)
            {
                throw new PelroRioServiceException(exDB);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Reads the short-term year basis of the pair's first and last three letters into
        /// CcyBasis1 and CcyBasis2. It returns 1 when both are found and -1 otherwise. EURUSD and
        /// EUR/USD both split into EUR and USD; a pair shorter than three characters makes
        /// Substring throw. CcyBasis1 is written before the second lookup, so it can change even
        /// when the method returns -1.
        /// </summary>
        public double getCurrencyPairDetails(string CcyPair, ref double CcyBasis1, ref double CcyBasis2)
        {
            IFINIQDBAccess oConn;
            DataTable dtTable;
            StringBuilder sbSQL;
            try
            {
                //Checking Basis Day for CCYLeft
                IDbDataParameter[] param1 = new IDbDataParameter[1];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                dtTable = new DataTable();
                sbSQL = new StringBuilder();

                sbSQL.AppendLine("SELECT YearBasisShortTerm FROM ");
                sbSQL.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..ASSETDEF" + DB_Com_Methods.WNLC());
                sbSQL.Append("WHERE CODE = ( ");
                sbSQL.Append("@CcyPair");
                sbSQL.Append(" )");
                param1[0] = new System.Data.SqlClient.SqlParameter("@CcyPair", CcyPair.Substring(0, 3));


                dtTable = oConn.GetDataTable(sbSQL.ToString(), param1);
                if (dtTable == null || dtTable.Rows.Count == 0)
                {
                    return -1;
                }
                else
                {
                    if (dtTable.Rows[0]["YearBasisShortTerm"] != null)
                        CcyBasis1 = Convert.ToDouble(dtTable.Rows[0]["YearBasisShortTerm"]);
                    else
                    {
                        return -1;
                    }

                }

                sbSQL = new StringBuilder();
                IDbDataParameter[] param2 = new IDbDataParameter[1];
                sbSQL.AppendLine("SELECT YearBasisShortTerm FROM ");
                sbSQL.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..ASSETDEF" + DB_Com_Methods.WNLC());
                sbSQL.Append("WHERE CODE = ( ");
                sbSQL.Append("@CcyPair");
                sbSQL.Append(" )");
                param2[0] = new System.Data.SqlClient.SqlParameter("@CcyPair", CcyPair.Substring(CcyPair.Length - 3, 3));

                dtTable = oConn.GetDataTable(sbSQL.ToString(), param2);

                if (dtTable == null || dtTable.Rows.Count == 0 || dtTable.Rows[0]["YearBasisShortTerm"] == null)
                {
                    return -1;
                }
                else
                {
                    CcyBasis2 = Convert.ToDouble(dtTable.Rows[0]["YearBasisShortTerm"]);
                }

                return 1;
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oConn = null;
                dtTable = null;
                sbSQL = null;
            }

        }

        /// <summary>
        /// Upserts the ten double-Heston values into the same FX_HestonParams row key, CcyPair plus
        /// Method, that InsertHestonParams uses. Single and double parameter sets for one key
        /// therefore share a row. HestonParams needs at least ten comma-separated values in the
        /// order Kappa1,Theta1,Sigma1,Vo1,Rho1,Kappa2,Theta2,Sigma2,Vo2,Rho2. Fewer throw, and the
        /// exception is wrapped in PelroRioServiceException. ObjFun_Value is not written here.
        /// </summary>
        public bool InsertDoubleHestonParams(string CcyPair, string HestonParams, string Method)
        {
            bool blnSucceeded = false;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder sbSQL = new StringBuilder();
                ParamList = new List<IDbDataParameter>();

                // The update sets only the double-model columns and Updated_At. Single-model
                // columns already in the row are kept.
                sbSQL.AppendLine(" IF EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams with (nolock) WHERE CcyPair = @CcyPair AND Method = @Method)");
                sbSQL.AppendLine(" BEGIN UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams  With (RowLock) ");
                sbSQL.AppendLine(" Set Kappa1 = @Kappa1,");
                sbSQL.AppendLine(" Theta1 = @Theta1,");
                sbSQL.AppendLine(" Sigma1 = @Sigma1,");
                sbSQL.AppendLine(" Vo1 = @Vo1,");
                sbSQL.AppendLine(" Rho1 = @Rho1,");

                sbSQL.AppendLine(" Kappa2 =  @Kappa2,");
                sbSQL.AppendLine(" Theta2 =@Theta2,");
                sbSQL.AppendLine(" Sigma2 = @Sigma2,");
                sbSQL.AppendLine(" Vo2 = @Vo2,");
                sbSQL.AppendLine(" Rho2 = @Rho2,");

                sbSQL.AppendLine(" Updated_At = GETDATE()");

                sbSQL.AppendLine(" WHERE CcyPair = @CcyPair ");
                sbSQL.AppendLine(" AND ");
                sbSQL.AppendLine(" Method = @Method");
                sbSQL.AppendLine(" END");

                sbSQL.AppendLine(" IF NOT EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams with (nolock) WHERE CcyPair = @CcyPair AND Method = @Method) ");
                sbSQL.AppendLine(" BEGIN INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams (CcyPair,Kappa1,Theta1,Sigma1,Vo1,Rho1,Updated_At, Method,Kappa2,Theta2,Sigma2,Vo2,Rho2) VALUES(@CcyPair, @Kappa1,@Theta1,@Sigma1,@Vo1,@Rho1,GETDATE(), @Method,@Kappa2,@Theta2,@Sigma2,@Vo2,@Rho2) END");

                ParamList.Add(oConn.GetINParameter("@CcyPair", CcyPair, DbType.String));

                ParamList.Add(oConn.GetINParameter("@Method", Method, DbType.String));

                ParamList.Add(oConn.GetINParameter("@Kappa1", HestonParams.Split(',')[0], DbType.String));

                ParamList.Add(oConn.GetINParameter("@Theta1", HestonParams.Split(',')[1], DbType.String));

                ParamList.Add(oConn.GetINParameter("@Sigma1", HestonParams.Split(',')[2], DbType.String));

                ParamList.Add(oConn.GetINParameter("@Vo1", HestonParams.Split(',')[3], DbType.String));

                ParamList.Add(oConn.GetINParameter("@Rho1", HestonParams.Split(',')[4], DbType.String));

                ParamList.Add(oConn.GetINParameter("@Kappa2", HestonParams.Split(',')[5], DbType.String));

                ParamList.Add(oConn.GetINParameter("@Theta2", HestonParams.Split(',')[6], DbType.String));

                ParamList.Add(oConn.GetINParameter("@Sigma2", HestonParams.Split(',')[7], DbType.String));

                ParamList.Add(oConn.GetINParameter("@Vo2", HestonParams.Split(',')[8], DbType.String));

                ParamList.Add(oConn.GetINParameter("@Rho2", HestonParams.Split(',')[9], DbType.String));

                blnSucceeded = oConn.ExecuteSQL(sbSQL.ToString(), ParamList.ToArray());

                return blnSucceeded;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }


        }


        /// <summary>
        /// Returns true only when an FX_HestonParams row exists for the pair and method and its
        /// CcyPair text equals the argument. The C# == comparison is ordinal and case-sensitive, so
        /// the returned text must match CcyPair exactly. A null CcyPair is queried as "" and always
        /// yields false.
        /// </summary>
        public bool CheckIfParameterPresentForCcy(string CcyPair, string Method)
        {
            bool blnPresent = false;
            string strResult = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder sbSQL = new StringBuilder();
                ParamList = new List<IDbDataParameter>();

                sbSQL.AppendLine("SELECT CcyPair FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams with (nolock) WHERE CcyPair = @CcyPair AND Method = @Method ");

                ParamList.Add(new System.Data.SqlClient.SqlParameter("@CcyPair", CcyPair ?? ""));
                ParamList.Add(new System.Data.SqlClient.SqlParameter("@Method", Method ?? ""));

                DataTable dtResult = oConn.GetDataTable(sbSQL.ToString(), ParamList.ToArray());
                strResult = (dtResult != null && dtResult.Rows.Count > 0 && !dtResult.Rows[0][0].Equals(DBNull.Value)) ? dtResult.Rows[0][0].ToString() : "";


                if (strResult == CcyPair)
                    blnPresent = true;

                return blnPresent;

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
    }
}
