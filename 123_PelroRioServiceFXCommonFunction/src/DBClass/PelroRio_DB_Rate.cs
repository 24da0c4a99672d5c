/*
 * Reads FX spot rates, cross rates, interest-rate curves and tiered board rates from database
 * tables and stored procedures, and reduces each to a single number or a one-row table. Spot
 * lookups choose a bid, ask or mid rate from entity and product configuration. Get_OrgSpotRate
 * falls back from a direct stored rate to cross rates through one and then two intermediate
 * currencies. Curve methods load period/rate pairs and pass them to
 * clsFXCalculations.GetInterpolatedResult, and GetOtherInterestRates combines four such values,
 * optionally taking the board rate from Get_Tiered_Board_Rate and Cal_Tiered_Board_Rate. The SQL,
 * oConn and oConfig fields are shared, overwritten by each call and cleared in most finally
 * blocks, so one instance should not serve overlapping calls.
 */
using System;
using System.Data;
using PelroRio.NDLib.Core.Com;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Service.FXCommonFunction.DataContract;


namespace PelroRio.Service.FXCommonFunction.DBClass
{
    /// <summary>
    /// Holds no rate data between calls; every public method opens its own accessor through
    /// PELRORIO_DB_FACTORY and returns a fresh value, while the fields below carry only per-call
    /// working state.
    /// </summary>
    class PelroRio_DB_Rate
    {
        /// <summary>
        /// Query text buffer shared by the query-building methods; each rebuilds it from a new
        /// StringBuilder before use, and most set it back to null in their finally block.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// Accessor for the current call, reassigned from the factory inside each method;
        /// Get_Tiered_Board_Rate and Cal_Tiered_Board_Rate declare locals with the same name, so
        /// their finally blocks clear the local rather than this field.
        /// </summary>
        private IFINIQDBAccess oConn;
        /// <summary>
        /// Rebuilt from entity, mode and product at the start of DB_Get_Spot_rate,
        /// GetOtherInterestRates, GetForwardRateForCcy, Get_Tiered_Board_Rate and ConvertCurrency,
        /// so it always reflects the most recent of those calls on this instance.
        /// </summary>
        private PelroRio_Config oConfig;
        /// <summary>
        /// Logger used for every error message here; it is also handed on to each clsFXCalculations
        /// instance and to the helper objects that ConvertCurrency creates.
        /// </summary>
        private Logger oLogger;

        /// <summary>
        /// Constructor.
        /// </summary>
        public PelroRio_DB_Rate(Logger oLogger1)
        {
            // Only the logger is kept; config and accessors are created lazily inside the methods
            // that need them.
            this.oLogger = oLogger1;
        }

        /// <summary>
        /// Funct to get yes or no from reply with yes or no question.
        /// </summary>
        /// <param name="val">Value to validate.</param>
        /// <param name="defaultval">Default.</param>
        private string GetYNConfigValue(string val, string defaultval)
        {
            try
            {
                // The guard covers only the empty string; a null value goes to the Substring
                // branch instead of taking the default.
                if (val != "")
                {
                    // Keeps only the upper-cased first character, e.g. "yes" and "y" both become
                    // "Y" and "no" becomes "N"; other text such as "true" becomes "T", which
                    // callers comparing against "Y" treat as a no.
                    return val.Substring(0, 1).ToUpper();
                }
                else
                {
                    return defaultval;
                }
            }
            catch (Exception Ex)
            {
                // Logs the inner exception's text and then rethrows a plain Exception carrying
                // only the message, so callers see a generic exception type and the original stack
                // trace is not passed on; most methods below follow this pattern.
                oLogger.LogErrorMessage("Error in function 'GetYNConfigValue' " + Ex.InnerException.ToString());
                throw new Exception(Ex.Message);
            }
        }

        /// <summary>
        /// Builds the pair string in the requested order and picks which spot quote to read: mid
        /// when asked for "MID" or when two-way quoting is off, otherwise bid for CALL and ask for
        /// PUT.
        /// </summary>
        public double DB_Get_Spot_rate(string Depoccy, string AltCcy, string ISStandardPair, string I_ProductCode, string Mode, string CallPutFlag, string IsMetal, string ratetype, double SpotFactor, double ORG_SpotSpread, int iEntityID, int iProductId)
        {
            try
            {
                // Config is loaded per entity, mode and product because both flags read below can
                // differ between them.
                oConfig = new PelroRio_Config(iEntityID, Mode, iProductId);
                string sCcyPair = "";
                // Only an exact "Y" keeps the deposit currency first; any other value reverses the
                // order, e.g. "EUR" and "USD" give "EUR - USD" with "Y" and "USD - EUR" otherwise.
                if (ISStandardPair == "Y")
                {
                    sCcyPair = Depoccy + " - " + AltCcy;
                }
                else
                {
                    sCcyPair = AltCcy + " - " + Depoccy;
                }
                // With the metal mid-spot flag set and a metal pair, the method returns 0 without
                // any database lookup, so callers receive 0 as the rate.
                if (GetYNConfigValue(oConfig.CLIDEN_UseMidSpotRateForMetal, "N") == "Y" && IsMetal == "Y")
                {
                    return 0;
                }
                else
                {
                    // The rate type match is exact and case-sensitive; "mid" in lower case would
                    // take the two-way path below.
                    if (ratetype == "MID")
                    {
                        return DB_Get_Spot_Mid_Rate(sCcyPair, I_ProductCode, Mode);

                    }
                    else
                    {
                        // The two-way flag is read through GetYNConfigValue, so a config value
                        // such as "yes" also counts as enabled.
                        if (GetYNConfigValue(oConfig.UseSpotTwoWayQuote, "N") == "Y")
                        {
                            // The flag is compared upper-cased, so "call" and "Call" both select
                            // the bid quote.
                            if (CallPutFlag.ToString().ToUpper() == "CALL")
                            {
                                return DB_Get_Spot_Bid_Rate(sCcyPair, I_ProductCode, Mode);
                            }
                            else if (CallPutFlag.ToString().ToUpper() == "PUT")
                            {
                                return DB_Get_Spot_Ask_Rate(sCcyPair, I_ProductCode, Mode);
                            }
                        }
                        else
                        {
                            // Without two-way quoting the call/put flag is ignored and the mid
                            // quote is returned.
                            return DB_Get_Spot_Mid_Rate(sCcyPair, I_ProductCode, Mode);

                        }
                    }
                    // Reached only when two-way quoting is on and the flag is neither CALL nor
                    // PUT, in which case the result is 0.
                    return 0;
                }

            }
            catch (Exception Ex)
            {
                // Logs the inner exception when there is one and otherwise the caught exception
                // itself, before rethrowing a plain Exception with the message.
                oLogger.LogErrorMessage("Error in function 'DB_Get_Spot_rate' " + (Ex.InnerException ?? Ex).ToString());
                throw new Exception(Ex.Message);
            }
        }

        /// <summary>
        /// Tries a direct stored rate first, scales it by SpotFactor and applies ORG_SpotSpread in
        /// the pair's quoting direction; when no direct rate exists it falls back through four
        /// cross-rate attempts, to which neither the factor nor the spread is applied.
        /// </summary>
        public double Get_OrgSpotRate(string depoccy, string AltCcy, string ISStandardPair, string CcyPairIsGoodOrder, double SpotFactor, double ORG_SpotSpread)
        {
            try
            {
                double dblTempSpot = 0.0;


                // DB_Get_FXRate returns -1.0 when no row exists and has already inverted the rate
                // when the pair is not in standard order.
                dblTempSpot = DB_Get_FXRate(depoccy, AltCcy, ISStandardPair);
                // Scales the stored rate before the checks below, e.g. a stored 1.1 with factor 1
                // stays 1.1.
                dblTempSpot = SpotFactor * dblTempSpot;

                if (dblTempSpot != -1.0)
                {

                    // Good-order pairs add the spread directly, e.g. 1.1 + 0.002 = 1.102.
                    if (CcyPairIsGoodOrder == "Y")
                    {
                        return dblTempSpot + ORG_SpotSpread;
                    }
                    else
                    {
                        // Other pairs invert before subtracting the spread, e.g. 1.25 becomes 0.8
                        // and then 0.798 with a 0.002 spread; a zero rate returns -1.0 instead of
                        // dividing.
                        if (dblTempSpot != 0)
                        {
                            dblTempSpot = 1 / dblTempSpot;
                            return dblTempSpot - ORG_SpotSpread;
                        }
                        else
                        {
                            return -1.0;
                        }
                    }
                }
                else
                {
                    // Fallback order: one-hop cross from deposit to alternate, the same reversed
                    // and inverted, two-hop cross, then two-hop reversed and inverted; each step
                    // runs only while the result is still zero or negative.
                    dblTempSpot = -1.0;
                    dblTempSpot = GetSimpleCrossRate(depoccy, AltCcy);
                    if (dblTempSpot <= 0)
                    {
                        // Tries the reverse direction, since the stored rates may only connect the
                        // currencies the other way round.
                        dblTempSpot = GetSimpleCrossRate(AltCcy, depoccy);
                        if (dblTempSpot > 0)
                        {
                            // Inverts the reversed result to get back to deposit-to-alternate
                            // terms, e.g. a reverse rate of 4 gives 0.25.
                            dblTempSpot = 1 / dblTempSpot;
                        }

                    }

                    if (dblTempSpot <= 0)
                    {
                        // Two-hop cross through two intermediate currencies, used only when both
                        // one-hop attempts found nothing usable.
                        dblTempSpot = GetCrossRate(depoccy, AltCcy);
                    }
                    if (dblTempSpot <= 0)
                    {
                        dblTempSpot = GetCrossRate(AltCcy, depoccy);
                        if (dblTempSpot > 0)
                        {
                            // Same inversion as above for the reversed two-hop rate.
                            dblTempSpot = 1 / dblTempSpot;
                        }

                    }
                    // Returns whatever the last attempt produced; when every attempt finds nothing
                    // this is 0, since both cross methods return 0 on no match.
                    return dblTempSpot;
                }
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_OrgSpotRate' " + Ex.InnerException.ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                // Clears the shared fields after the nested calls, which have already cleared them
                // in their own finally blocks.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Function to get the bid spot rate of the given currency pair.
        /// </summary>
        /// <param name="I_StandardPair">Currency pair.</param>
        /// <param name="I_ProductCode">Product Code</param>
        /// <param name="I_Mode">Mode</param>
        public double DB_Get_Spot_Bid_Rate(string I_StandardPair, string I_ProductCode, string I_Mode)
        {
            // Five parameters: the pair, the definition and rates database names, and two string
            // outputs of up to 30 characters for bid and ask.
            IDbDataParameter[] oParams = new IDbDataParameter[5];

            try
            {
                // Bid and ask use the definition database accessor, while the mid quote below uses
                // the common database.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                oParams[0] = oConn.GetINParameter("@Ccy_Pair", I_StandardPair, DbType.String);
                // The procedure receives both database names as inputs alongside the pair.
                oParams[1] = oConn.GetINParameter("@DBDefinition", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String);
                oParams[2] = oConn.GetINParameter("@DBRates", PELRORIO_DBN.Instance().RatesDBName, DbType.String);
                oParams[3] = oConn.GetOUTParameter("@Bid_Rate", 30, DbType.String);
                oParams[4] = oConn.GetOUTParameter("@Ask_Rate", 30, DbType.String);

                // The same procedure fills both bid and ask; this method reads only the bid output
                // at index 3.
                oConn.ExecuteStoredProc("Get_Bid_Ask_Rate", oParams);
                // A blank output gives 0.0 instead of a parse error; DBNull converts to an empty
                // string, so a missing output also ends here.
                if (oParams[3].Value.ToString().Trim() != "")
                {
                    // double.Parse uses the current culture to read the returned text.
                    return double.Parse(oParams[3].Value.ToString());
                }
                else
                {
                    return 0.0;
                }
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Spot_Bid_Rate' " + (Ex.InnerException ?? Ex).ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }



        /// <summary>
        /// Function to get the ask spot rate of the given currency pair.
        /// </summary>
        /// <param name="I_StandardPair">Currency pair.</param>
        /// <param name="I_ProductCode">Product Code</param>
        /// <param name="I_Mode">Mode</param>
        public double DB_Get_Spot_Ask_Rate(string I_StandardPair, string I_ProductCode, string I_Mode)
        {
            // Same parameter layout as the bid lookup, so the procedure call is identical.
            IDbDataParameter[] oParams = new IDbDataParameter[5];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                oParams[0] = oConn.GetINParameter("@Ccy_Pair", I_StandardPair, DbType.String);
                oParams[1] = oConn.GetINParameter("@DBDefinition", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String);
                oParams[2] = oConn.GetINParameter("@DBRates", PELRORIO_DBN.Instance().RatesDBName, DbType.String);
                oParams[3] = oConn.GetOUTParameter("@Bid_Rate", 30, DbType.String);
                oParams[4] = oConn.GetOUTParameter("@Ask_Rate", 30, DbType.String);

                oConn.ExecuteStoredProc("Get_Bid_Ask_Rate", oParams);

                // Reads the ask output at index 4; blank or DBNull output yields 0.0.
                if (oParams[4].Value.ToString().Trim() != "")
                {
                    return Convert.ToDouble(oParams[4].Value.ToString());
                }
                else
                {
                    return 0.0;

                }


            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Spot_Ask_Rate' " + (Ex.InnerException ?? Ex).ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


        /// <summary>
        /// Function to get the mid spot rate of the given currency pair.
        /// </summary>
        /// <param name="I_StandardPair">Currency pair.</param>
        /// <param name="I_ProductCode">Product Code</param>
        /// <param name="I_Mode">Mode</param>
        public double DB_Get_Spot_Mid_Rate(string I_StandardPair, string I_ProductCode, string I_Mode)
        {
            // Only the pair goes in and a single string output of up to 30 characters comes back.
            IDbDataParameter[] oParams = new IDbDataParameter[2];

            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParams[0] = oConn.GetINParameter("@Ccy_Pair", I_StandardPair, DbType.String);
                oParams[1] = oConn.GetOUTParameter("@Mid_Rate", 30, DbType.String);
                // Get_Mid_Rate runs against the common database accessor.
                oConn.ExecuteStoredProc("Get_Mid_Rate", oParams);
                // Unlike bid and ask there is no blank check, so an empty output makes
                // double.Parse throw a FormatException, which is logged and rethrown.
                return double.Parse(oParams[1].Value.ToString());

            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Spot_Mid_Rate' " + (Ex.InnerException ?? Ex).ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Funciton to get the current spot rate from the rate table.
        /// </summary>
        /// <param name="I_DepoCcy">Deposit currency.</param>
        /// <param name="I_AltCcy">Alternate currency.</param>
        /// <param name="ISStandardPair">Whether the pair is in standard order.</param>
        public double DB_Get_FXRate(string I_DepoCcy, string I_AltCcy, string ISStandardPair)
        {
            // Always queries in standard order and inverts afterwards, e.g. with "N", deposit USD
            // and alternate EUR the query looks up EUR/USD, and a stored 1.25 returns 0.8.
            IDbDataParameter[] oParams = new IDbDataParameter[2];
            try
            {
                // Only an exact "N" swaps the currencies; "Y", null or any other value queries
                // them as given.
                if (ISStandardPair == "N")
                {
                    string Ccy = I_DepoCcy;
                    I_DepoCcy = I_AltCcy;
                    I_AltCcy = Ccy;
                }
                // The SQL field is reused as the text buffer and is cleared in the finally block.
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Reads with NOLOCK, and the descending SpotRateId order puts the row with the
                // highest id first, which is the one used below.
                SQL.AppendLine(" SELECT CurrencySpotRate FROM  RatesSpotRates (NOLOCK) ");
                SQL.AppendLine(" WHERE DepositCurrency = @I_DepoCcy AND AlternateCurrency = @I_AltCcy Order By SpotRateId DESC ");
                // Currencies are bound as parameters, so the query text does not change between
                // calls.
                oParams[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                oParams[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);


                DataTable dtSpotRate = oConn.GetDataTable(SQL.ToString(), oParams);

                // An empty result gives the -1.0 marker that Get_OrgSpotRate checks for.
                if (dtSpotRate.Rows.Count > 0)
                {
                    if (ISStandardPair == "N")
                    {
                        // A stored 0 here gives positive infinity rather than an exception,
                        // because double division by zero does not throw.
                        return 1 / Convert.ToDouble(dtSpotRate.Rows[0]["CurrencySpotRate"].ToString());
                    }
                    else
                    {
                        return Convert.ToDouble(dtSpotRate.Rows[0]["CurrencySpotRate"].ToString());
                    }
                }
                else
                {
                    return -1.0;
                }
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_FXRate' " + Ex.InnerException.ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Function to get the simple crss rates based on the calculation.
        /// </summary>
        /// <param name="I_DepoCcy">Deposit currency.</param>
        /// <param name="I_AltCcy">Alternate currency.</param>
        /// <returns>Returns the cross rate through one common currency, or 0.</returns> 
        public double GetSimpleCrossRate(string I_DepoCcy, string I_AltCcy)
        {
            // Looks for a path through one intermediate currency using three join shapes in a
            // fixed order; the first shape with any matching row decides the result, even when
            // that result is 0.
            double dblSpotRate, dblSpotRate1;
            IDbDataParameter[] oParams = new IDbDataParameter[2];
            IDbDataParameter[] oParams1 = new IDbDataParameter[2];
            IDbDataParameter[] oParams2 = new IDbDataParameter[2];
            IDbDataParameter[] oParams3 = new IDbDataParameter[2];
            IDbDataParameter[] oParams4 = new IDbDataParameter[2];
            IDbDataParameter[] oParams5 = new IDbDataParameter[2];
            IDbDataParameter[] oParams6 = new IDbDataParameter[2];
            IDbDataParameter[] oParams7 = new IDbDataParameter[2];
            IDbDataParameter[] oParams8 = new IDbDataParameter[2];


            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // First shape: A is deposit/X and B is X/alternate, joined where A's alternate
                // equals B's deposit; the intermediate X is not fixed, so any currency that links
                // both works.
                SQL.AppendLine(" SELECT A.SpotRateId,A.CurrencyPairId,A.CurrencySpotRate,A.CurrencyDate,A.CurrencyTime,A.DepositCurrency,A.AlternateCurrency,A.CurrencyPairMnemonic,A.Retail_Mid,A.LastRate,A.PerDiff,A.decimalrate ");
                SQL.AppendLine(" FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates B (NOLOCK) ");
                SQL.AppendLine("  ON A.AlternateCurrency = B.DepositCurrency ");
                SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");


                oParams[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                oParams[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);

                // The existence query only counts rows; when there are any, the two follow-up
                // queries rerun the same join to fetch each leg's rate.
                if (oConn.GetDataTable(SQL.ToString(), oParams).Rows.Count > 0)
                {
                    SQL = null;
                    SQL = new StringBuilder();
                    SQL.AppendLine(" SELECT A.CurrencySpotRate AS ASpotRate FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates B (NOLOCK) ");
                    SQL.AppendLine("  ON A.AlternateCurrency = B.DepositCurrency ");
                    SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                    SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");
                    // Descending A.SpotRateId puts the A leg with the highest id first, so its
                    // rate is the one taken from row 0.
                    SQL.AppendLine("  ORDER BY (A.spotRateId) Desc ");

                    oParams1[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                    oParams1[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);

                    dblSpotRate = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), oParams1).Rows[0]["ASpotRate"].ToString());
                    SQL = null;
                    SQL = new StringBuilder();
                    SQL.AppendLine(" SELECT B.CurrencySpotRate AS BSpotRate FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates B (NOLOCK) ");
                    SQL.AppendLine("  ON A.AlternateCurrency = B.DepositCurrency ");
                    SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                    SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");
                    // Ordering by A then B picks, for the same top A leg, the B leg with the
                    // highest id.
                    SQL.AppendLine("  ORDER BY (A.spotRateId) Desc, (B.spotRateId) Desc ");

                    oParams2[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                    oParams2[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);

                    dblSpotRate1 = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), oParams2).Rows[0]["BSpotRate"].ToString());

                    // Chains the two legs, e.g. deposit/X 1.2 times X/alternate 110 gives 132.
                    return dblSpotRate * dblSpotRate1;
                }

                // Second shape: A is deposit/X and B is alternate/X, joined on their shared
                // alternate currency.
                SQL = null;
                SQL = new StringBuilder();
                // A new accessor is taken from the factory for this shape.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT A.SpotRateId,A.CurrencyPairId,A.CurrencySpotRate,A.CurrencyDate,A.CurrencyTime,A.DepositCurrency,A.AlternateCurrency,A.CurrencyPairMnemonic,A.Retail_Mid,A.LastRate,A.PerDiff,A.decimalrate ");
                SQL.AppendLine(" FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates B (NOLOCK) ");
                SQL.AppendLine("  ON A.AlternateCurrency = B.AlternateCurrency ");
                SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                SQL.AppendLine("  AND B.DepositCurrency = @I_AltCcy ");


                oParams3[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                oParams3[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);

                if (oConn.GetDataTable(SQL.ToString(), oParams3).Rows.Count > 0)
                {
                    SQL = null;
                    SQL = new StringBuilder();
                    SQL.AppendLine(" SELECT A.CurrencySpotRate AS ASpotRate FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates B (NOLOCK) ");
                    SQL.AppendLine("  ON A.AlternateCurrency = B.AlternateCurrency ");
                    SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                    SQL.AppendLine("  AND B.DepositCurrency = @I_AltCcy ");
                    SQL.AppendLine("  ORDER BY (A.spotRateId) Desc ");
                    oParams4[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                    oParams4[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);

                    dblSpotRate = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), oParams4).Rows[0]["ASpotRate"].ToString());
                    SQL = null;
                    SQL = new StringBuilder();
                    SQL.AppendLine(" SELECT B.CurrencySpotRate AS BSpotRate FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates B (NOLOCK) ");
                    SQL.AppendLine("  ON A.AlternateCurrency = B.AlternateCurrency ");
                    SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                    SQL.AppendLine("  AND B.DepositCurrency = @I_AltCcy ");
                    SQL.AppendLine("  ORDER BY (A.spotRateId) Desc, (B.spotRateId) Desc ");

                    oParams5[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                    oParams5[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);

                    dblSpotRate1 = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), oParams5).Rows[0]["BSpotRate"].ToString());
                    // Divides by B to turn alternate/X into X/alternate, e.g. 1.2 × (1 / 0.8) =
                    // 1.5; a zero B returns 0 without trying the third shape.
                    if (dblSpotRate1 != 0)
                    {
                        return dblSpotRate * (1 / dblSpotRate1);
                    }
                    else
                    {
                        return 0;
                    }


                }

                // Third shape: A is X/deposit and B is X/alternate, joined on their shared deposit
                // currency.
                SQL = null;
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT A.SpotRateId,A.CurrencyPairId,A.CurrencySpotRate,A.CurrencyDate,A.CurrencyTime,A.DepositCurrency,A.AlternateCurrency,A.CurrencyPairMnemonic,A.Retail_Mid,A.LastRate,A.PerDiff,A.decimalrate ");
                SQL.AppendLine(" FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates B (NOLOCK) ");
                SQL.AppendLine("  ON A.DepositCurrency = B.DepositCurrency ");
                SQL.AppendLine("  WHERE A.AlternateCurrency = @I_DepoCcy ");
                SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");

                oParams6[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                oParams6[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);

                if (oConn.GetDataTable(SQL.ToString(), oParams6).Rows.Count > 0)
                {
                    SQL = null;
                    SQL = new StringBuilder();
                    SQL.AppendLine(" SELECT A.CurrencySpotRate AS ASpotRate FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates B (NOLOCK) ");
                    SQL.AppendLine("  ON A.DepositCurrency = B.DepositCurrency ");
                    SQL.AppendLine("  WHERE A.AlternateCurrency = @I_DepoCcy ");
                    SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");
                    SQL.AppendLine("  ORDER BY (A.spotRateId) Desc ");
                    oParams7[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                    oParams7[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);

                    dblSpotRate = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), oParams7).Rows[0]["ASpotRate"].ToString());


                    SQL = null;
                    SQL = new StringBuilder();
                    SQL.AppendLine(" SELECT B.CurrencySpotRate AS BSpotRate FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates B (NOLOCK) ");
                    SQL.AppendLine("  ON A.DepositCurrency = B.DepositCurrency ");
                    SQL.AppendLine("  WHERE A.AlternateCurrency = @I_DepoCcy ");
                    SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");
                    SQL.AppendLine("  ORDER BY (A.spotRateId) Desc, (B.spotRateId) Desc ");

                    oParams8[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                    oParams8[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);


                    dblSpotRate1 = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), oParams8).Rows[0]["BSpotRate"].ToString());
                    // Inverts A to get deposit/X and multiplies by B, e.g. (1 / 2) × 3 = 1.5; a
                    // zero A returns 0.
                    if (dblSpotRate != 0)
                    {
                        return ((1 / dblSpotRate) * dblSpotRate1);
                    }
                    else
                    {
                        return 0;
                    }
                }
                // No shape matched; callers treat 0 as not found and move to their next fallback.
                return 0;

            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetSimpleCrossRate' " + Ex.InnerException.ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Function to calculate the cross rate amounts of the given currrencies.
        /// </summary>
        /// <param name="I_DepoCcy">Deposit currency.</param>
        /// <param name="I_AltCcy">Alternate currency.</param>
        /// <returns>Returns the cross rate through two intermediate pairs, or 0.</returns> 

        public double GetCrossRate(string I_DepoCcy, string I_AltCcy)
        {
            // Whatever the variable names say, none of the joins fixes a particular intermediate
            // currency; each shape links deposit to alternate through any two intermediates X and
            // Y, and the first shape with rows decides the result.
            double dblUSDDepoSpotRate, dblUSDAltSpotRate, dblCrossCcySpotRate;
            IDbDataParameter[] oParams = new IDbDataParameter[2];
            IDbDataParameter[] oParams1 = new IDbDataParameter[2];
            IDbDataParameter[] oParams2 = new IDbDataParameter[2];
            IDbDataParameter[] oParams3 = new IDbDataParameter[2];
            IDbDataParameter[] oParams4 = new IDbDataParameter[2];
            IDbDataParameter[] oParams5 = new IDbDataParameter[2];
            IDbDataParameter[] oParams6 = new IDbDataParameter[2];
            IDbDataParameter[] oParams7 = new IDbDataParameter[2];
            IDbDataParameter[] oParams8 = new IDbDataParameter[2];
            IDbDataParameter[] oParams9 = new IDbDataParameter[2];
            IDbDataParameter[] oParams10 = new IDbDataParameter[2];
            IDbDataParameter[] oParams11 = new IDbDataParameter[2];

            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // First shape: A is deposit/X, C is X/Y and B is Y/alternate, chained deposit to X
                // to Y to alternate.
                SQL.AppendLine(" SELECT A.SpotRateId,A.CurrencyPairId,A.CurrencySpotRate,A.CurrencyDate,A.CurrencyTime,A.DepositCurrency,A.AlternateCurrency,A.CurrencyPairMnemonic,A.Retail_Mid,A.LastRate,A.PerDiff,A.decimalrate ");
                SQL.AppendLine("  FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates C (NOLOCK) ON  A.AlternateCurrency = C.DepositCurrency ");
                SQL.AppendLine("  INNER JOIN RatesSpotRates B (NOLOCK) ON C.AlternateCurrency = B.DepositCurrency ");
                SQL.AppendLine("  Where A.DepositCurrency = @I_DepoCcy ");
                SQL.AppendLine("  And B.AlternateCurrency = @I_AltCcy ");

                oParams[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                oParams[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);


                if (oConn.GetDataTable(SQL.ToString(), oParams).Rows.Count > 0)
                {
                    SQL = null;
                    SQL = new StringBuilder();
                    SQL.AppendLine("  SELECT A.CurrencySpotRate as ASpotRate FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates C (NOLOCK) ON A.AlternateCurrency = C.DepositCurrency INNER JOIN RatesSpotRates B (NOLOCK) ON C.AlternateCurrency = B.DepositCurrency ");
                    SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                    SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");
                    // The three follow-up queries use the same join, filter and ordering and each
                    // take row 0, so the A, C and B rates come from the same top-ranked path as
                    // long as that ordering has no ties.
                    SQL.AppendLine("  Order By (A.spotRateId) Desc, (C.spotRateId) Desc, (B.spotRateId) Desc ");
                    oParams1[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                    oParams1[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);

                    dblUSDDepoSpotRate = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), oParams1).Rows[0]["ASpotRate"].ToString());

                    SQL = null;
                    SQL = new StringBuilder();
                    SQL.AppendLine("  Select B.CurrencySpotRate as BSpotRate From  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates C (NOLOCK) ON A.AlternateCurrency = C.DepositCurrency INNER JOIN RatesSpotRates B (NOLOCK) ON C.AlternateCurrency = B.DepositCurrency ");
                    SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                    SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");
                    SQL.AppendLine("  Order By (A.spotRateId) Desc, (C.spotRateId) Desc, (B.spotRateId) Desc ");
                    oParams2[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                    oParams2[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);

                    dblUSDAltSpotRate = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), oParams2).Rows[0]["BSpotRate"].ToString());

                    SQL = null;
                    SQL = new StringBuilder();
                    SQL.AppendLine("  Select C.CurrencySpotRate as CSpotRate From RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates C (NOLOCK) ON A.AlternateCurrency = C.DepositCurrency INNER JOIN RatesSpotRates B (NOLOCK) ON C.AlternateCurrency = B.DepositCurrency ");
                    SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                    SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");
                    SQL.AppendLine("  Order By (A.spotRateId) Desc, (C.spotRateId) Desc, (B.spotRateId) Desc ");
                    oParams3[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                    oParams3[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);

                    dblCrossCcySpotRate = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), oParams3).Rows[0]["CSpotRate"].ToString());

                    // Multiplies the three legs, e.g. 1.2 × 0.9 × 100 = 108.
                    return dblUSDDepoSpotRate * dblCrossCcySpotRate * dblUSDAltSpotRate;

                }

                // Second shape: A is deposit/X, C is X/Y and B is alternate/Y; this shape and the
                // third reuse the accessor obtained at the start of the method.
                SQL = null;
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT A.SpotRateId,A.CurrencyPairId,A.CurrencySpotRate,A.CurrencyDate,A.CurrencyTime,A.DepositCurrency,A.AlternateCurrency,A.CurrencyPairMnemonic,A.Retail_Mid,A.LastRate,A.PerDiff,A.decimalrate ");
                SQL.AppendLine("  FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates C (NOLOCK) ON A.AlternateCurrency = C.DepositCurrency INNER JOIN RatesSpotRates B (NOLOCK) ON C.AlternateCurrency = B.AlternateCurrency ");
                SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                SQL.AppendLine("  AND B.DepositCurrency =  @I_AltCcy ");

                oParams4[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                oParams4[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);

                if (oConn.GetDataTable(SQL.ToString(), oParams4).Rows.Count > 0)
                {
                    SQL = null;
                    SQL = new StringBuilder();
                    SQL.AppendLine("  SELECT A.CurrencySpotRate as ASpotRate FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates C (NOLOCK) ON A.AlternateCurrency = C.DepositCurrency INNER JOIN RatesSpotRates B (NOLOCK) ON C.AlternateCurrency = B.AlternateCurrency ");
                    SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                    SQL.AppendLine("  AND B.DepositCurrency = @I_AltCcy ");
                    SQL.AppendLine("  Order By (A.spotRateId) Desc, (C.spotRateId) Desc, (B.spotRateId) Desc ");
                    oParams5[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                    oParams5[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);

                    dblUSDDepoSpotRate = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), oParams5).Rows[0]["ASpotRate"].ToString());
                    SQL = null;
                    SQL = new StringBuilder();
                    SQL.AppendLine("  Select B.CurrencySpotRate as BSpotRate From  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates C (NOLOCK) ON A.AlternateCurrency = C.DepositCurrency INNER JOIN RatesSpotRates B (NOLOCK) ON C.AlternateCurrency = B.AlternateCurrency ");
                    SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                    SQL.AppendLine("  AND B.DepositCurrency = @I_AltCcy ");
                    SQL.AppendLine("  Order By (A.spotRateId) Desc, (C.spotRateId) Desc, (B.spotRateId) Desc ");
                    oParams6[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                    oParams6[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);

                    dblUSDAltSpotRate = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), oParams6).Rows[0]["BSpotRate"].ToString());
                    SQL = null;
                    SQL = new StringBuilder();
                    SQL.AppendLine("  Select C.CurrencySpotRate as CSpotRate From RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates C (NOLOCK) ON A.AlternateCurrency = C.DepositCurrency INNER JOIN RatesSpotRates B (NOLOCK) ON C.AlternateCurrency = B.AlternateCurrency ");
                    SQL.AppendLine("  WHERE A.DepositCurrency = @I_DepoCcy ");
                    SQL.AppendLine("  AND B.DepositCurrency = @I_AltCcy ");
                    SQL.AppendLine("  Order By (A.spotRateId) Desc, (C.spotRateId) Desc, (B.spotRateId) Desc ");
                    oParams7[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                    oParams7[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);

                    dblCrossCcySpotRate = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), oParams7).Rows[0]["CSpotRate"].ToString());

                    // Inverts B so the last leg runs from Y to alternate, e.g. 1.2 × 0.9 × (1 /
                    // 0.5) = 2.16; a zero B returns 0.
                    if (dblUSDAltSpotRate != 0)
                    {
                        return dblUSDDepoSpotRate * dblCrossCcySpotRate * (1 / dblUSDAltSpotRate);
                    }
                    else
                    {
                        return 0;
                    }
                }
                // Third shape: A is X/deposit, C is deposit/Y and B is Y/alternate, since A's
                // alternate currency must equal both the deposit currency and C's deposit
                // currency.
                SQL = null;
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT A.SpotRateId,A.CurrencyPairId,A.CurrencySpotRate,A.CurrencyDate,A.CurrencyTime,A.DepositCurrency,A.AlternateCurrency,A.CurrencyPairMnemonic,A.Retail_Mid,A.LastRate,A.PerDiff,A.decimalrate ");
                SQL.AppendLine("  From RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates C (NOLOCK) ON A.AlternateCurrency = C.DepositCurrency INNER JOIN RatesSpotRates B (NOLOCK) ON C.AlternateCurrency = B.DepositCurrency ");
                SQL.AppendLine("  WHERE A.AlternateCurrency = @I_DepoCcy ");
                SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");

                oParams8[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                oParams8[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);


                if (oConn.GetDataTable(SQL.ToString(), oParams8).Rows.Count > 0)
                {
                    SQL = null;
                    SQL = new StringBuilder();
                    SQL.AppendLine("  SELECT A.CurrencySpotRate as ASpotRate FROM  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates C (NOLOCK) ON A.AlternateCurrency = C.DepositCurrency INNER JOIN RatesSpotRates B (NOLOCK) ON C.AlternateCurrency = B.DepositCurrency ");
                    SQL.AppendLine("  WHERE A.AlternateCurrency = @I_DepoCcy ");
                    SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");
                    SQL.AppendLine("  Order By (A.spotRateId) Desc, (C.spotRateId) Desc, (B.spotRateId) Desc ");
                    oParams9[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                    oParams9[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);

                    dblUSDDepoSpotRate = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), oParams9).Rows[0]["ASpotRate"].ToString());


                    SQL = null;
                    SQL = new StringBuilder();
                    SQL.AppendLine("  Select B.CurrencySpotRate as BSpotRate From  RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates C (NOLOCK) ON A.AlternateCurrency = C.DepositCurrency INNER JOIN RatesSpotRates B (NOLOCK) ON C.AlternateCurrency = B.DepositCurrency ");
                    SQL.AppendLine("  WHERE A.AlternateCurrency = @I_DepoCcy ");
                    SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");
                    SQL.AppendLine("  Order By (A.spotRateId) Desc, (C.spotRateId) Desc, (B.spotRateId) Desc ");
                    oParams10[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                    oParams10[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);

                    dblUSDAltSpotRate = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), oParams10).Rows[0]["BSpotRate"].ToString());


                    SQL = null;
                    SQL = new StringBuilder();
                    SQL.AppendLine("  Select C.CurrencySpotRate as CSpotRate From RatesSpotRates A (NOLOCK) INNER JOIN RatesSpotRates C (NOLOCK) ON A.AlternateCurrency = C.DepositCurrency INNER JOIN RatesSpotRates B (NOLOCK) ON C.AlternateCurrency = B.DepositCurrency ");
                    SQL.AppendLine("  WHERE A.AlternateCurrency = @I_DepoCcy ");
                    SQL.AppendLine("  AND B.AlternateCurrency = @I_AltCcy ");
                    SQL.AppendLine("  Order By (A.spotRateId) Desc, (C.spotRateId) Desc, (B.spotRateId) Desc ");
                    oParams11[0] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                    oParams11[1] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);


                    dblCrossCcySpotRate = Convert.ToDouble(oConn.GetDataTable(SQL.ToString(), oParams11).Rows[0]["CSpotRate"].ToString());

                    if (dblUSDDepoSpotRate != 0)
                    {
                        // The result is B times C divided by A's rate, e.g. A 2, B 3 and C 4 give
                        // (1 / 2) × 3 × 4 = 6; a zero A returns 0.
                        return ((1 / dblUSDDepoSpotRate) * dblUSDAltSpotRate * dblCrossCcySpotRate);
                    }
                    else
                    {
                        return 0;
                    }
                }
                // No shape matched, so 0 tells Get_OrgSpotRate to try the next fallback.
                return 0;

            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetCrossRate' " + Ex.InnerException.ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Function to get the other interst rates for FDRT,MMSP and other.
        /// </summary> 
        public DataTable GetOtherInterestRates(string sCurrencyPair, string RateSetName, double dDepoAmt, int CustomerID, double Days, string RateInterpolationMethod, string I_ProductCode, string Mode, int iProductID, int iEntityID)
        {

            // Gathers a board rate and three spreads for the same currency and tenor and returns
            // them as a single-row table named "Rate".
            string sDepoCcy;
            double FD_RateTieredTableBase;
            double MM_SpreadTableBase;
            double OP_SpreadTableBase;
            double SA_SpreadTableBase;
            DataTable dt = new DataTable("Rate");
            // Expects a pair laid out like "EUR - USD": characters 0–2 are the deposit currency
            // and 6–8 the alternate; a shorter string throws here, before the try block, so that
            // error is not logged by this method.
            sDepoCcy = sCurrencyPair.Substring(0, 3);
            // Config is loaded before the try, and its tier flag decides how the board rate is
            // found.
            oConfig = new PelroRio_Config(iEntityID, Mode, iProductID);


            // The columns are added without a data type, so they default to string and the doubles
            // are stored as their text form.
            dt.Columns.Add("BoardRate");
            dt.Columns.Add("MMSpread");
            dt.Columns.Add("OptionSpread");
            dt.Columns.Add("SalesSpread");

            try
            {
                // With tiered board rates enabled the board rate comes from the tier tables keyed
                // by customer, amount and days; otherwise it is interpolated from the money-market
                // yield curve of the rate set.
                if (oConfig.UseTierBasedBoardRate == true)
                {
                    // The request carries the deposit currency, amount, customer, entity, product
                    // and days, plus the interpolation method named in config rather than the
                    // RateInterpolationMethod argument.
                    var objReq = new Service.FXCommonFunction.DataContract.DCReq_TieredBoardRate();
                    objReq.Ccy1 = sDepoCcy;
                    objReq.CustomerPan = CustomerID;
                    objReq.DepoAmt = dDepoAmt;
                    objReq.EntityID = iEntityID;
                    objReq.Mode = Mode;
                    objReq.ProductCode = I_ProductCode;
                    objReq.ProductID = iProductID;
                    objReq.TieredBoardRateInterpolationMethod = oConfig.TieredBoardRateInterpolation;
                    objReq.DepoDays = Days;

                    // Only the BoardRate field of the response is used.
                    FD_RateTieredTableBase = Get_Tiered_Board_Rate(objReq).BoardRate;
                }
                else
                {
                    FD_RateTieredTableBase = GetOtherInterestRates_FDRT(sDepoCcy, RateSetName, Days, RateInterpolationMethod);
                }
                // The money-market spread always comes from the rate-set curve, whichever
                // board-rate path was taken above.
                MM_SpreadTableBase = GetOtherInterestRates_MMSP(sDepoCcy, RateSetName, Days, RateInterpolationMethod);
                // The sales spread is keyed by both currencies and the entity, with the alternate
                // currency cut from positions 6–8 of the pair string.
                SA_SpreadTableBase = GetOtherInterestRates_RMSP(sDepoCcy, sCurrencyPair.Substring(6, 3), Days, RateInterpolationMethod, iEntityID);
                // The option spread is keyed by the full pair string, entity and product.
                OP_SpreadTableBase = GetOtherInterestRates_OPSP(RateSetName, Days, RateInterpolationMethod, sCurrencyPair, iEntityID, iProductID);

                DataRow dtRate = dt.NewRow();

                dtRate["BoardRate"] = FD_RateTieredTableBase;
                dtRate["MMSpread"] = MM_SpreadTableBase;
                dtRate["OptionSpread"] = OP_SpreadTableBase;
                dtRate["SalesSpread"] = SA_SpreadTableBase;

                // Exactly one row is added, so callers can read Rows[0] without a count check.
                dt.Rows.Add(dtRate);

                return dt;
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetOtherInterestRates' " + (Ex.InnerException ?? Ex).ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Getting the FDRT value based on the Rates FD.
        /// </summary>
        /// <param name="sDepoCcy">Provide the depco currecny to fetch the values correctly.</param>
        /// <param name="RateSetName">Provide the Rate set name to fetch the value correctly.</param>
        /// <param name="days">Provide the days to get the value from the DB.</param>
        /// <param name="RateInterpolationMethod">Provide the interpolation method to calculate the tenor between the intervals.</param>
        /// <returns> Returns the FDRT value based on the above provided input fields.</returns>
        public double GetOtherInterestRates_FDRT(string sDepoCcy, string RateSetName, double days, string RateInterpolationMethod)
        {
            // Loads one money-market yield curve for a rate set and currency and interpolates it
            // at the given number of days; with no points it returns 0.
            double[] dblMaturity = null;
            double[] dblRate = null;
            int i = 0;
            DataTable dtRates = new DataTable("dtRates");
            // A new calculator is created per call, passing on this instance's logger.
            clsFXCalculations objFXCalc = new clsFXCalculations(oLogger);
            IDbDataParameter[] oParams = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Excludes null yields and zero maturities and sorts by maturity ascending, so the
                // arrays passed to interpolation are in increasing tenor order.
                SQL.AppendLine("  SELECT MoneyMaturity [Period], MoneyYield [Rate] FROM RateSet_RatesMoney with(nolock) WHERE RMY_Entity_Name = @RateSetName and CurrencyMnemonic = @sDepoCcy  AND MoneyYield IS NOT NULL AND MoneyMaturity <> 0 ORDER BY MoneyMaturity ");

                oParams[0] = oConn.GetINParameter("@RateSetName", RateSetName, DbType.String);
                oParams[1] = oConn.GetINParameter("@sDepoCcy", sDepoCcy, DbType.String);

                dtRates = oConn.GetDataTable(SQL.ToString(), oParams);

                for (i = 0; i <= dtRates.Rows.Count - 1; i++)
                {
                    // Grows both arrays by one slot each row, so they always match the number of
                    // rows read.
                    Array.Resize(ref dblMaturity, i + 1);
                    Array.Resize(ref dblRate, i + 1);
                    // NULL <> 0 is not true in SQL, so the query already excludes null maturities
                    // and null yields, and the DBNull fallbacks to 0 do not trigger for these
                    // columns.
                    dblMaturity[i] = Convert.ToDouble(dtRates.Rows[i]["Period"] == System.DBNull.Value ? "0" : dtRates.Rows[i]["Period"]);
                    dblRate[i] = Convert.ToDouble(dtRates.Rows[i]["Rate"] == System.DBNull.Value ? "0" : dtRates.Rows[i]["Rate"]);
                }
                // dblMaturity stays null when the query returned no rows, which leads to the 0
                // result.
                if (dblMaturity != null && dblMaturity.Length > 0)
                {
                    // The interpolation method text is passed through unchanged for the calculator
                    // to interpret.
                    return objFXCalc.GetInterpolatedResult(dblMaturity, dblRate, days, RateInterpolationMethod);
                }
                else
                {
                    return 0;
                }
            }

            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetOtherInterestRates_FDRT' " + Ex.InnerException.ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Getting the MMSP values based on the Rates Money.
        /// </summary>
        /// <param name="sDepoCcy">Provide the depco currecny to fetch the values correctly.</param>
        /// <param name="RateSetName">Provide the Rate set name to fetch the value correctly.</param>
        /// <param name="days">Provide the days to get the value from the DB.</param>
        /// <param name="RateInterpolationMethod">Provide the interpolation method to calculate the tenor between the intervals.</param>
        /// <returns> Returns the MMSP value based on the above provided input fields.</returns>
        public double GetOtherInterestRates_MMSP(string sDepoCcy, string RateSetName, double days, string RateInterpolationMethod)
        {
            // Same flow as the board-rate curve above but reads the MoneySpread column of the same
            // rate-set table.
            double[] dblMaturity = null;
            double[] dblRate = null;
            int i = 0;
            DataTable dtRates = new DataTable("dtRates");
            clsFXCalculations objFXCalc = new clsFXCalculations(oLogger);
            IDbDataParameter[] oParams = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Rows with a null spread or zero maturity are excluded, and points come sorted by
                // maturity.
                SQL.AppendLine("  SELECT MoneyMaturity [Period], MoneySpread [Rate] FROM RateSet_RatesMoney with(nolock) WHERE RMY_Entity_Name = @RateSetName and CurrencyMnemonic = @sDepoCcy  AND MoneySpread IS NOT NULL AND MoneyMaturity <> 0 ORDER BY MoneyMaturity ");

                oParams[0] = oConn.GetINParameter("@RateSetName", RateSetName, DbType.String);
                oParams[1] = oConn.GetINParameter("@sDepoCcy", sDepoCcy, DbType.String);

                dtRates = oConn.GetDataTable(SQL.ToString(), oParams);

                // Builds the maturity and spread arrays one slot per row, in the query's maturity
                // order.
                for (i = 0; i <= dtRates.Rows.Count - 1; i++)
                {
                    Array.Resize(ref dblMaturity, i + 1);
                    Array.Resize(ref dblRate, i + 1);
                    dblMaturity[i] = Convert.ToDouble(dtRates.Rows[i]["Period"] == System.DBNull.Value ? "0" : dtRates.Rows[i]["Period"]);
                    dblRate[i] = Convert.ToDouble(dtRates.Rows[i]["Rate"] == System.DBNull.Value ? "0" : dtRates.Rows[i]["Rate"]);
                }
                // Returns 0 when no spread points exist for the rate set and currency.
                if (dblMaturity != null && dblMaturity.Length > 0)
                {
                    return objFXCalc.GetInterpolatedResult(dblMaturity, dblRate, days, RateInterpolationMethod);
                }
                else
                {
                    return 0;
                }
            }

            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetOtherInterestRates_MMSP' " + Ex.InnerException.ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Getting the OP values based on the Rates Option Spread.
        /// </summary>
        /// <param name="RateSetName">Provide the Rate set name to fetch the value correctly.</param>
        /// <param name="days">Provide the days to get the value from the DB.</param>
        /// <param name="RateInterpolationMethod">Provide the interpolation method to calculate the tenor between the intervals.</param>
        /// <param name="sCurrencyPair">Provide the currency pair to fetch the values correctly.</param>
        /// <param name="EntityId">Entity ID</param>
        /// <param name="sProductID">Product ID</param>
        /// <returns> Returns the OP value based on the above provided input fields.</returns>
        public double GetOtherInterestRates_OPSP(string RateSetName, double days, string RateInterpolationMethod, string sCurrencyPair, int EntityId, int sProductID)
        {
            // Loads the option-spread curve for an entity and currency pair, optionally limited to
            // one product, and interpolates it at the given days.
            double[] dblMaturity = null;
            double[] dblRate = null;
            int i = 0;
            DataTable dtRates = new DataTable("dtRates");
            clsFXCalculations objFXCalc = new clsFXCalculations(oLogger);
            // Four parameters are bound even though the text may not reference all of them.
            IDbDataParameter[] oParams = new IDbDataParameter[4];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Filters by entity and full pair string and drops null spreads and zero
                // maturities.
                SQL.AppendLine("  SELECT OptionMaturity [Period], OptionSpread [Rate] FROM RateSet_OptionSpread with(nolock) WHERE ROS_Entity_ID = @EntityId and CurrencyPairMnemonic = @sCurrencyPair   AND OptionSpread IS NOT NULL AND OptionMaturity <> 0 ");
                // An int's string form is never blank, so only the entity config flag decides
                // whether the product filter is added.
                if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DCDDEN_EnableOptionSpreadByProduct", Convert.ToInt32(EntityId), "") && (Convert.ToString(sProductID).Trim() != ""))
                {
                    // An IN list holding a single parameter acts as an equality test on that one
                    // product id.
                    SQL.AppendLine("   AND ROS_Product_Id IN ( @sProductID) ");
                }
                // The ORDER BY must come after the optional product filter, so it is appended
                // last.
                SQL.AppendLine("  ORDER BY OptionMaturity ");
                oParams[0] = oConn.GetINParameter("@RateSetName", RateSetName, DbType.String);
                oParams[1] = oConn.GetINParameter("@sCurrencyPair", sCurrencyPair, DbType.String);
                // The entity id is bound as a string parameter, not as an integer.
                oParams[2] = oConn.GetINParameter("@EntityId", Convert.ToString(EntityId), DbType.String);
                oParams[3] = oConn.GetINParameter("@sProductID", Convert.ToString(sProductID), DbType.String);

                dtRates = oConn.GetDataTable(SQL.ToString(), oParams);

                // Converts each returned row into a maturity and a spread point, in ascending
                // maturity order.
                for (i = 0; i <= dtRates.Rows.Count - 1; i++)
                {
                    Array.Resize(ref dblMaturity, i + 1);
                    Array.Resize(ref dblRate, i + 1);
                    dblMaturity[i] = Convert.ToDouble(dtRates.Rows[i]["Period"] == System.DBNull.Value ? "0" : dtRates.Rows[i]["Period"]);
                    dblRate[i] = Convert.ToDouble(dtRates.Rows[i]["Rate"] == System.DBNull.Value ? "0" : dtRates.Rows[i]["Rate"]);
                }
                // No option-spread points gives 0 rather than an interpolation call.
                if (dblMaturity != null && dblMaturity.Length > 0)
                {
                    return objFXCalc.GetInterpolatedResult(dblMaturity, dblRate, days, RateInterpolationMethod);
                }
                else
                {
                    return 0;
                }
            }

            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetOtherInterestRates_OPSP' " + Ex.InnerException.ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Getting the RM SP values based on the Rates Sales Spread.
        /// </summary>
        /// <param name="sDepoCcy">Provide the depco currecny to fetch the values correctly.</param>
        /// <param name="sAltCcy">Provide the alternate currency to fetch the values correctly.</param>
        /// <param name="days">Provide the days to get the value from the DB.</param>
        /// <param name="RateInterpolationMethod">Provide the interpolation method to calculate the tenor between the intervals.</param>
        /// <param name="iEntityId">Entity ID</param>
        /// <returns> Returns the RMSP value based on the above provided input fields.</returns>
        public double GetOtherInterestRates_RMSP(string sDepoCcy, string sAltCcy, double days, string RateInterpolationMethod, int iEntityId)
        {
            // Loads the sales-spread curve for an entity and a deposit/alternate currency pair and
            // interpolates it at the given days.
            double[] dblMaturity = null;
            double[] dblRate = null;
            int i = 0;
            DataTable dtRates = new DataTable("dtRates");
            clsFXCalculations objFXCalc = new clsFXCalculations(oLogger);
            IDbDataParameter[] oParams = new IDbDataParameter[3];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The entity id is bound as a string, as in the option-spread query.
                SQL.AppendLine("  SELECT SalesMaturity [Period], SalesSpread [Rate] FROM RateSet_SalesSpread with(nolock) WHERE RSS_Entity_Id = @EntityId ");
                // Both currencies are matched separately, so the order of deposit and alternate
                // matters; null spreads and zero maturities are excluded and points sort by
                // maturity.
                SQL.AppendLine("  AND DepositCurrency = @sDepoCcy AND AlternateCurrency = @sAltCcy AND SalesSpread IS NOT NULL AND SalesMaturity <> 0 ORDER BY SalesMaturity ");

                oParams[0] = oConn.GetINParameter("@EntityId", Convert.ToString(iEntityId), DbType.String);
                oParams[1] = oConn.GetINParameter("@sDepoCcy", sDepoCcy, DbType.String);
                oParams[2] = oConn.GetINParameter("@sAltCcy", sAltCcy, DbType.String);

                dtRates = oConn.GetDataTable(SQL.ToString(), oParams);

                // Fills the maturity and spread arrays one slot per row.
                for (i = 0; i <= dtRates.Rows.Count - 1; i++)
                {
                    Array.Resize(ref dblMaturity, i + 1);
                    Array.Resize(ref dblRate, i + 1);
                    dblMaturity[i] = Convert.ToDouble(dtRates.Rows[i]["Period"] == System.DBNull.Value ? "0" : dtRates.Rows[i]["Period"]);
                    dblRate[i] = Convert.ToDouble(dtRates.Rows[i]["Rate"] == System.DBNull.Value ? "0" : dtRates.Rows[i]["Rate"]);
                }
                // An empty result yields 0 for the sales spread.
                if (dblMaturity != null && dblMaturity.Length > 0)
                {
                    return objFXCalc.GetInterpolatedResult(dblMaturity, dblRate, days, RateInterpolationMethod);
                }
                else
                {
                    return 0;
                }
            }

            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetOtherInterestRates_RMSP' " + Ex.InnerException.ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Function to get the forward rate for the particular currency pair.
        /// </summary>
        /// <param name="sCurrency">Deponent currency.</param>
        /// <param name="Days">Tenor days to find the exact points for forward rates.</param>
        /// <param name="CPFlag">Call or Put flag to get the exact forward rates based on the non metal ccy.</param>
        /// <param name="RateInterpolationMethod">Intrepolation method based on the user selection.</param>
        /// <returns>Returns the forward rates for the particular product.</returns> 
        public double GetForwardRateForCcy(string sCurrency, double Days, string CPFlag, int iEntityID, string Mode, int iProductId, string RateInterpolationMethod)
        {
            // Reads the active yield-curve points for one currency, choosing the bid, ask or mid
            // column, and interpolates at the given days.
            string sql = null;
            double[] dblMaturity= null;
            double[] dblRate = null;
            IDataReader oRead = null;
            int i = 0;
            clsFXCalculations objFXCalc = new clsFXCalculations(oLogger);

            try
            {
                // Config is loaded first because its commodity two-way flag decides which rate
                // column is selected.
                oConfig = new PelroRio_Config(iEntityID, Mode, iProductId);
                // Uses its own local accessor, so the shared oConn field is not touched by this
                // method.
                PelroRio.SVCLib.Core.DB.IFINIQDBAccess oDBClass = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable dtRates = new DataTable("Rates");
                sql = "";
                sql += " SELECT YCTenorDays [Period], ";

                // The non-short-circuit & evaluates CPFlag.ToUpper() even when the config flag is
                // false, so a null CPFlag throws here; with the flag on, CALL reads YCCOFOBid and
                // PUT reads YCCOFOAsk.
                if (oConfig.CLIDEN_UseSpotTwoWayQuoteForCommodityCcy & CPFlag.ToUpper() == "CALL")
                {
                    sql += " YCCOFOBid [Rate]";
                }
                else if (oConfig.CLIDEN_UseSpotTwoWayQuoteForCommodityCcy & CPFlag.ToUpper() == "PUT")
                {
                    sql += " YCCOFOAsk [Rate]";
                }
                else
                {
                    // Mid is used whenever the flag is off or the call/put text is anything else.
                    sql += " YCCOFOMid [Rate]";
                }
                sql += " FROM RatesYieldCurve WITH(NOLOCK) ";
                // The currency is written into the SQL text with single quotes doubled, e.g. AB'C
                // becomes 'AB''C', and a null currency becomes an empty string.
                sql += " WHERE YCCurrency = '" + (sCurrency ?? "").Replace("'", "''") + "'";

                // There is no ORDER BY, so the arrays follow whatever row order the reader
                // returns.
                sql += " AND YCActiveYN = 'Y'";
                // Pre-sizes the arrays to one slot; if no rows are read, i stays 0 and the method
                // returns 0 without using them.
                Array.Resize(ref dblMaturity, i + 1);
                Array.Resize(ref dblRate, i + 1);
                // CommandBehavior.CloseConnection ties the connection's lifetime to the reader, so
                // closing the reader also closes the connection.
                oRead = oDBClass.GetDataReader(sql, CommandBehavior.CloseConnection);
                i = 0;
                // Each row read grows both arrays by one and advances i, so i ends as the number
                // of rows.
                while (oRead.Read())
                {
                    Array.Resize(ref dblMaturity, i + 1);
                    Array.Resize(ref dblRate, i + 1);
                    dblMaturity[i] = Convert.ToDouble(oRead["Period"] == System.DBNull.Value ? "0" : oRead["Period"]);
                    dblRate[i] = Convert.ToDouble(oRead["Rate"] == System.DBNull.Value ? "0" : oRead["Rate"]);
                    i++;
                }
                // The reader is closed before interpolation, freeing the connection before the
                // calculation runs.
                oRead.Close();
                if (i > 0)
                {
                    // Days is already a double, so the conversion leaves the value unchanged.
                    return objFXCalc.GetInterpolatedResult(dblMaturity, dblRate, Convert.ToDouble(Days), RateInterpolationMethod);
                }
                else
                {
                    return 0;
                }
            }

            catch (Exception Ex)
            {
                // Closes the reader on failure; the finally block checks and closes it again.
                if (oRead != null)
                {
                    oRead.Close();
                }
                oLogger.LogErrorMessage("Error in function 'GetForwardRateForCcy' " + Ex.InnerException.ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                if (oRead != null)
                {
                    oRead.Close();
                }
                // Clears the shared SQL field even though this method built its text in the local
                // sql string.
                SQL = null;
                dblMaturity = null;
                dblRate = null;

            }

        }

        public DCRes_TieredBoardRate Get_Tiered_Board_Rate(DCReq_TieredBoardRate ObjReq)
        {
            IDbDataParameter[] oParams = new IDbDataParameter[2];
            // This local hides the oConn field, so the finally block clears only the local and the
            // field is left unchanged.
            IFINIQDBAccess oConn = null;
            clsFXCalculations objFXCalc = new clsFXCalculations(oLogger);
            // dblValidLowerBoundTier stays 0 when the currency has no tier rows, and 0 is then
            // passed as the Lower_Bound filter to Cal_Tiered_Board_Rate.
            double dblEquivalentAmt_Converted = 0, dblValidLowerBoundTier = 0;
            DataTable dtBoardRateNotional = new DataTable("BoardRateNotional");
            DataTable dtCustomer = new DataTable("dtCustomer");
            DataView dvFilter;
            DataView dvFilter1 = null;

            double[] dbl_arr_Tenor_Days = null;
            string str_arr_Tenor_Days = null;
            int intcounter = 0;
            double lngDepoDays_Previous = 0;
            double lngDepoDays_Next = 0;
            // The interpolation weight stays 1 unless linear interpolation between two different
            // tenors computes another value.
            double dblMultiplier = 1;
            try
            {
                // Config supplies the tier, residency and interpolation settings used throughout
                // this method.
                oConfig = new PelroRio_Config(ObjReq.EntityID, ObjReq.Mode, ObjReq.ProductID);
                DCRes_TieredBoardRate objRes = new DCRes_TieredBoardRate();
                // Equivalent Amount in Local currency to choose the tenor board rate
                if (oConfig.UseLocalCcyEquivalentTiersInBoardRate == true)
                {
                    // Runs only when the local-currency tier flag is set; the ref argument
                    // receives the rate ConvertCurrency used, and the method's return value is not
                    // kept.
                    ConvertCurrency(ObjReq.Ccy1, oConfig.BankLocalCurrency, ObjReq.DepoAmt, ObjReq.EntityID, ObjReq.ProductID, ObjReq.ProductCode, ObjReq.Mode, ref dblEquivalentAmt_Converted);
                }

                SQL = new StringBuilder();
                // Uses the rates database accessor, and the queries also prefix table names with
                // that database name.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                // The first query only checks whether the entity has any tier rows for the deposit
                // currency.
                SQL.AppendLine("SELECT DISTINCT Currency_Code From " + PELRORIO_DBN.Instance().RatesDBName + "..BoardRateNotional WITH (NOLOCK)");
                SQL.AppendLine(" Where Entity_ID = @EntityID");
                SQL.AppendLine(" AND Currency_Code =@DepoCcy ");
                oParams[0] = oConn.GetINParameter("@EntityID", ObjReq.EntityID.ToString(), DbType.String);
                oParams[1] = oConn.GetINParameter("@DepoCcy", ObjReq.Ccy1, DbType.String);

                dtBoardRateNotional = oConn.GetDataTable(SQL.ToString(), oParams);
                // Without tier rows, the lower bound is left at 0 and the method goes straight on
                // to the tenor lookup.
                if (dtBoardRateNotional.Rows.Count > 0)
                {
                    SQL = new StringBuilder();
                    dtBoardRateNotional = new DataTable("BoardRateNotional");
                    oParams = new IDbDataParameter[2];
                    oParams[0] = oConn.GetINParameter("@EntityID", ObjReq.EntityID.ToString(), DbType.String);
                    oParams[1] = oConn.GetINParameter("@DepoCcy", ObjReq.Ccy1, DbType.String);

                    // The distinct lower bounds come back without an ORDER BY, and the first- and
                    // last-row picks below rely on the order in which they are returned.
                    SQL.AppendLine("SELECT DISTINCT Lower_Bound From " + PELRORIO_DBN.Instance().RatesDBName + "..BoardRateNotional WITH (NOLOCK)");
                    SQL.AppendLine(" Where Entity_ID = @EntityID");
                    SQL.AppendLine(" AND Currency_Code =@DepoCcy ");
                    dtBoardRateNotional = oConn.GetDataTable(SQL.ToString(), oParams);

                    if (dtBoardRateNotional.Rows.Count > 0)
                    {
                        // A zero amount takes the first returned lower bound.
                        if (ObjReq.DepoAmt == 0)
                        {
                            dblValidLowerBoundTier = Convert.ToDouble(dtBoardRateNotional.Rows[0]["Lower_Bound"].ToString());
                        }
                        else if (ObjReq.DepoAmt != 0)
                        {
                            dvFilter = dtBoardRateNotional.DefaultView;
                            dvFilter.RowFilter = "";
                            // Tier choice: an exact match first, then the last bound below the
                            // amount, then the first bound above it, e.g. bounds 0, 10000 and
                            // 50000 with an amount of 25000 select 10000.
                            dvFilter.RowFilter = "Lower_Bound = " + ObjReq.DepoAmt;
                            if (dvFilter.Count > 0)
                            {
                                dblValidLowerBoundTier = Convert.ToDouble(dvFilter[0]["Lower_Bound"].ToString());
                            }
                            else
                            {
                                dvFilter.RowFilter = "";
                                dvFilter.RowFilter = "Lower_Bound < " + ObjReq.DepoAmt;
                                if (dvFilter.Count > 0)
                                {
                                    // Takes the last row of the filtered view as the nearest bound
                                    // below, which holds when bounds come back in ascending order.
                                    dblValidLowerBoundTier = Convert.ToDouble(dvFilter[dvFilter.Count - 1]["Lower_Bound"].ToString());
                                }
                                else
                                {
                                    dvFilter.RowFilter = "";
                                    dvFilter.RowFilter = "Lower_Bound > " + ObjReq.DepoAmt;
                                    if (dvFilter.Count > 0)
                                    {
                                        // Reached only when the amount is below every bound; the
                                        // first bound above it is used.
                                        dblValidLowerBoundTier = Convert.ToDouble(dvFilter[0]["Lower_Bound"].ToString());
                                    }
                                }
                            }
                            // Clears the filter so the table's shared DefaultView keeps no
                            // leftover filter.
                            dvFilter.RowFilter = "";
                        }
                    }
                }

                // Get residency - resident or not resident
                // If config UseCustomerResidencyInBoardRate is true then get customer resident value either Y or N
                if (oConfig.UseCustomerResidencyInBoardRate == true)
                {
                    // The customer residency lookup binds a single parameter.
                    oParams = new IDbDataParameter[1];
                    oParams[0] = oConn.GetINParameter("@CustomerID", ObjReq.CustomerPan.ToString(), DbType.String);

                    SQL = new StringBuilder();
                    // COALESCE turns a NULL residency into an empty string.
                    SQL.AppendLine(" SELECT  COALESCE(ResidentYN,'') Resident_YN  FROM ");
                    SQL.AppendLine(" " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails WITH(NOLOCK) WHERE CustomerId = @CustomerID");
                    // dtCustomer stays an empty table when residency is not configured.
                    dtCustomer = oConn.GetDataTable(SQL.ToString(), oParams);
                }
                // Select the distinct tenor days of the board rates
                dtBoardRateNotional = new DataTable("dtBoardRateNotional");

                // Remains empty unless residency is configured, and Cal_Tiered_Board_Rate then
                // filters on ResidentYN = 'N'.
                string strResidentYN = "";
                SQL = new StringBuilder();
                oParams = new IDbDataParameter[2];
                oParams[0] = oConn.GetINParameter("@CustomerID", ObjReq.CustomerPan.ToString(), DbType.String);

                // Lists the distinct tenors across all tiers of the entity and currency, with no
                // lower-bound filter, by joining notional rows to their value rows.
                SQL.AppendLine(" SELECT  DISTINCT BRV.Tenor_Days FROM ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().RatesDBName + "..BoardRateNotional BRN WITH (NOLOCK),");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().RatesDBName + "..BoardRateValue BRV WITH (NOLOCK)");
                SQL.AppendLine(" WHERE BRN.BRN_ID = BRV.BRV_BRN_ID");
                SQL.AppendLine(" AND Entity_ID=@EntityID");
                SQL.AppendLine(" AND Currency_Code=@DepoCcy");
                oParams = new IDbDataParameter[2];
                oParams[0] = oConn.GetINParameter("@EntityID", ObjReq.EntityID.ToString(), DbType.String);
                oParams[1] = oConn.GetINParameter("@DepoCcy", ObjReq.Ccy1, DbType.String);


                // Reading Rows[0] requires the customer lookup to have returned a row; the
                // residency filter is added only in this configuration.
                if (oConfig.UseCustomerResidencyInBoardRate == true)
                {
                    strResidentYN = dtCustomer.Rows[0]["Resident_YN"].ToString();
                    SQL.AppendLine(" AND ResidentYN = @ResidentYN ");
                    // Grows the parameter array from two to three slots to hold the residency
                    // value.
                    Array.Resize(ref oParams, 3);
                    oParams[2] = oConn.GetINParameter("@ResidentYN", strResidentYN, DbType.String);
                }
                dtBoardRateNotional = oConn.GetDataTable(SQL.ToString(), oParams);

                if (dtBoardRateNotional.Rows.Count > 0)
                {

                    // Cubic spline needs every tenor, so all of them go into both an array and a
                    // comma list, e.g. 30, 90 and 180 give ", 30, 90, 180", which becomes "30, 90,
                    // 180" after the leading two characters are removed.
                    if (oConfig.TieredBoardRateInterpolation.ToUpper() == "CUBICSPLINE")
                    {
                        int intcntr = dtBoardRateNotional.Rows.Count;
                        intcounter = 0;
                        for (int intCount = 0; intCount < dtBoardRateNotional.Rows.Count; intCount++)
                        {
                            Array.Resize(ref dbl_arr_Tenor_Days, intcounter + 1);
                            dbl_arr_Tenor_Days[intcounter] = Convert.ToDouble(dtBoardRateNotional.Rows[intCount]["Tenor_Days"].ToString());
                            str_arr_Tenor_Days = str_arr_Tenor_Days + ", " + dtBoardRateNotional.Rows[intCount]["Tenor_Days"].ToString();
                            intcounter = intcounter + 1;
                        }
                        str_arr_Tenor_Days = str_arr_Tenor_Days.Substring(2);

                    }
                    else
                    {
                        // With zero days and linear interpolation, both bounds are 0, so the rate
                        // query asks for tenor 0.
                        if (ObjReq.DepoDays == 0)
                        {
                            if (oConfig.TieredBoardRateInterpolation.ToUpper() == "LINEAR")
                            {
                                lngDepoDays_Previous = ObjReq.DepoDays;
                                lngDepoDays_Next = ObjReq.DepoDays;
                            }
                        }
                        else if (ObjReq.DepoDays != 0)
                        {
                            dvFilter1 = dtBoardRateNotional.DefaultView;
                            dvFilter1.RowFilter = "";
                            // On an exact tenor match, linear interpolation sets both bounds to
                            // that tenor and keeps the weight at 1; the other methods leave
                            // DepoDays as it is.
                            dvFilter1.RowFilter = "Tenor_Days = " + ObjReq.DepoDays;
                            if (dvFilter1.Count > 0)
                            {
                                if (oConfig.TieredBoardRateInterpolation.ToUpper() == "LINEAR")
                                {
                                    lngDepoDays_Previous = ObjReq.DepoDays;
                                    lngDepoDays_Next = ObjReq.DepoDays;
                                }
                            }
                            else
                            {
                                dvFilter1 = dtBoardRateNotional.DefaultView;
                                dvFilter1.RowFilter = "";
                                // The nearest tenor below is the last row of the filtered view,
                                // which holds when tenors come back in ascending order.
                                dvFilter1.RowFilter = "Tenor_Days < " + ObjReq.DepoDays;
                                if (dvFilter1.Count > 0)
                                {
                                    lngDepoDays_Previous = Convert.ToDouble(dvFilter1[dvFilter1.Count - 1]["Tenor_Days"].ToString());
                                }
                                else
                                {
                                    // With no tenor below the request, the first row of the
                                    // unfiltered table becomes the lower bound.
                                    lngDepoDays_Previous = Convert.ToDouble(dvFilter1.Table.Rows[0]["Tenor_Days"].ToString());
                                }
                                dvFilter1 = dtBoardRateNotional.DefaultView;
                                dvFilter1.RowFilter = "";
                                // The nearest tenor above is the first row of the filtered view.
                                dvFilter1.RowFilter = "Tenor_Days > " + ObjReq.DepoDays;
                                if (dvFilter1.Count > 0)
                                {
                                    lngDepoDays_Next = Convert.ToDouble(dvFilter1[0]["Tenor_Days"].ToString());
                                }
                                else
                                {
                                    dvFilter1.RowFilter = "";
                                    // After clearing the filter the view counts every row, so the
                                    // last tenor overall becomes the upper bound when none lies
                                    // above.
                                    lngDepoDays_Next = Convert.ToDouble(dvFilter1.Table.Rows[dvFilter1.Count - 1]["Tenor_Days"].ToString());
                                }
                                dvFilter1.RowFilter = "";
                                // NEAREST snaps DepoDays to the closer tenor, with ties going to
                                // the lower one, e.g. tenors 30 and 90 give 30 for 50 days and 90
                                // for 70 days.
                                if (oConfig.TieredBoardRateInterpolation == "NEAREST")
                                {
                                    if ((ObjReq.DepoDays - lngDepoDays_Previous) > (lngDepoDays_Next - ObjReq.DepoDays))
                                    {
                                        ObjReq.DepoDays = lngDepoDays_Next;
                                    }
                                    else
                                    {
                                        ObjReq.DepoDays = lngDepoDays_Previous;
                                    }
                                }
                                else if (oConfig.TieredBoardRateInterpolation == "PREVIOUS")
                                {
                                    // PREVIOUS and NEXT snap DepoDays to the lower or upper
                                    // neighbouring tenor, so the rate query can match a tenor
                                    // exactly.
                                    ObjReq.DepoDays = lngDepoDays_Previous;
                                }
                                else if (oConfig.TieredBoardRateInterpolation == "NEXT")
                                {
                                    ObjReq.DepoDays = lngDepoDays_Next;
                                }
                                else if (oConfig.TieredBoardRateInterpolation == "LINEAR")
                                {
                                    // Days outside the tenor range produce equal bounds, which
                                    // keeps the weight at 1 and clamps to the edge tenor.
                                    if (lngDepoDays_Next == lngDepoDays_Previous)
                                    {
                                        dblMultiplier = 1;
                                        ObjReq.DepoDays = lngDepoDays_Next;
                                    }
                                    else
                                    {
                                        // The weight is the fraction of the gap already covered,
                                        // e.g. tenors 30 and 90 with 60 days give (60 − 30) / (90
                                        // − 30) = 0.5.
                                        dblMultiplier = ((ObjReq.DepoDays - lngDepoDays_Previous) / (lngDepoDays_Next - lngDepoDays_Previous));
                                    }
                                }
                            }
                            dvFilter1.RowFilter = "";
                        }
                    }
                }
                // Select the board rate value for the chosen tier and tenor
                double dblBoardRateValue = Cal_Tiered_Board_Rate(oConfig.TieredBoardRateInterpolation, strResidentYN, lngDepoDays_Previous, lngDepoDays_Next, str_arr_Tenor_Days, ObjReq.DepoDays, ObjReq.EntityID, ObjReq.Ccy1, dblValidLowerBoundTier, "N", dbl_arr_Tenor_Days, dblMultiplier);
                objRes.BoardRate = dblBoardRateValue;
                return objRes;
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Tiered_Board_Rate' " + Ex.InnerException.ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        // Called from  Get_Tiered_Board_Rate
        private double Cal_Tiered_Board_Rate(string TieredBoardRateInterpolation, string CustomerResidentYN, double lngDepoDays_Previous, double lngDepoDays_Next, string str_arr_Tenor_Days, double DepoDays, int EntityID, string ccy, double Lower_Bound, string sWithSpread, double[] dbl_arr_Tenor_Days, double dblMultiplier)
        {
            // Reads board-rate values for one entity, currency and lower bound, restricted to the
            // tenors the chosen interpolation needs, and turns them into a single rate.
            string strDepoRate = null;
            double[] dblDepoRate = null;
            IDbDataParameter[] oParams = new IDbDataParameter[5];
            // This local also hides the oConn field.
            IFINIQDBAccess oConn = null;
            clsFXCalculations objFXCalc = new clsFXCalculations(oLogger);
            DataTable dtDepo_Rate = new DataTable("dtDepo_Rate");
            try
            {
                SQL = new StringBuilder();
                // Uses the common database accessor with unqualified table names, unlike the
                // caller's rates database queries.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT BRN.BRN_ID, BRN.Currency_Code, BRN.Lower_Bound,");
                SQL.AppendLine(" BRV.Tenor_Code, BRV.Tenor_Days, BRV.Depo_Rate,isnull(BRV.Spread,0)  [Spread]");
                SQL.AppendLine(" FROM BoardRateNotional BRN WITH(NOLOCK) ,  BoardRateValue BRV WITH(NOLOCK)");
                SQL.AppendLine(" WHERE BRN.BRN_ID = BRV.BRV_BRN_ID");
                SQL.AppendLine(" AND BRN.Entity_ID =@EntityID");
                SQL.AppendLine(" AND BRN.Currency_Code =@ccy");
                // The lower bound is bound as text produced by Convert.ToString of the double.
                SQL.AppendLine(" AND BRN.Lower_Bound =@Lower_Bound");
                if (TieredBoardRateInterpolation == "LINEAR")
                {
                    // Linear interpolation writes both tenor values into the SQL text, e.g. "IN
                    // (30, 90)".
                    SQL.AppendLine(" AND BRV.Tenor_Days IN (" + lngDepoDays_Previous + ", " + lngDepoDays_Next + ")");
                }
                else if (TieredBoardRateInterpolation == "CUBICSPLINE")
                {
                    // Cubic spline uses the comma list of every tenor built by the caller.
                    SQL.AppendLine(" AND BRV.Tenor_Days IN (" + str_arr_Tenor_Days + ")");
                }
                else
                {
                    // Any other method matches the single tenor in DepoDays.
                    SQL.AppendLine("  AND BRV.Tenor_Days =@DepoDays ");
                }
                // An empty residency value falls back to rows marked 'N'.
                if (CustomerResidentYN != "")
                {
                    SQL.AppendLine("  AND ResidentYN=@CustomerResidentYN");
                }
                else
                {
                    SQL.AppendLine("  AND ResidentYN='N'");
                }
                // Sorting by lower bound and then tenor means that, for linear interpolation, row
                // 0 holds the lower tenor and row 1 the upper.
                SQL.AppendLine(" ORDER BY BRN.Lower_Bound, BRV.Tenor_Days, BRN.BRN_ID");

                oParams[0] = oConn.GetINParameter("@EntityID", Convert.ToString(EntityID), DbType.String);
                oParams[1] = oConn.GetINParameter("@ccy", ccy, DbType.String);
                oParams[2] = oConn.GetINParameter("@Lower_Bound", Convert.ToString(Lower_Bound), DbType.String);
                // All five parameters are supplied every time, even when the chosen text does not
                // reference some of them.
                oParams[3] = oConn.GetINParameter("@DepoDays", Convert.ToString(DepoDays), DbType.String);
                oParams[4] = oConn.GetINParameter("@CustomerResidentYN", CustomerResidentYN, DbType.String);


                dtDepo_Rate = oConn.GetDataTable(SQL.ToString(), oParams);
                if (dtDepo_Rate.Rows.Count > 0)
                {
                    if (TieredBoardRateInterpolation == "CUBICSPLINE")
                    {
                        // Rates are loaded in tenor order and interpolated against the caller's
                        // tenor array with the method name "CUBIC_SPLINE".
                        Array.Resize(ref dblDepoRate, Convert.ToInt16(dtDepo_Rate.Rows.Count + 1));
                        strDepoRate = "";
                        for (int intCount = 0; intCount < dtDepo_Rate.Rows.Count; intCount++)
                        {
                            // Only "N" or "NO" exactly uses the bare deposit rate; any other value
                            // adds the spread, which the query has already turned from NULL into
                            // 0.
                            if ((sWithSpread == "N") || (sWithSpread == "NO"))
                            {
                                dblDepoRate[intCount] = Convert.ToDouble(dtDepo_Rate.Rows[intCount]["Depo_Rate"].ToString());
                            }
                            else
                            {
                                dblDepoRate[intCount] = Convert.ToDouble(dtDepo_Rate.Rows[intCount]["Depo_Rate"].ToString()) + Convert.ToDouble(dtDepo_Rate.Rows[intCount]["Spread"].ToString());
                            }

                            strDepoRate = strDepoRate + ", " + dblDepoRate[intCount].ToString();
                        }
                        strDepoRate = strDepoRate.Substring(1, strDepoRate.Length - 2);
                        return objFXCalc.GetInterpolatedResult(dbl_arr_Tenor_Days, dblDepoRate, Convert.ToDouble(DepoDays), "CUBIC_SPLINE");
                    }
                    else
                    {
                        // Non-spline methods fill one rate per returned row, in tenor order.
                        for (int intCount = 0; intCount < dtDepo_Rate.Rows.Count; intCount++)
                        {
                            Array.Resize(ref dblDepoRate, intCount + 1);
                            if ((sWithSpread == "N") || (sWithSpread == "NO"))
                            {
                                dblDepoRate[intCount] = Convert.ToDouble(dtDepo_Rate.Rows[intCount]["Depo_Rate"].ToString());
                            }
                            else
                            {
                                dblDepoRate[intCount] = Convert.ToDouble(dtDepo_Rate.Rows[intCount]["Depo_Rate"].ToString()) + Convert.ToDouble(dtDepo_Rate.Rows[intCount]["Spread"].ToString());
                            }
                        }
                        if (TieredBoardRateInterpolation == "LINEAR")
                        {
                            // Equal bounds mean a single tenor, so the first row's rate is
                            // returned rounded to 4 decimals.
                            if (lngDepoDays_Next == lngDepoDays_Previous)
                            {
                                return Math.Round(dblDepoRate[0], 4);
                            }
                            else
                            {
                                double dblDiff = (dblDepoRate[1] - dblDepoRate[0]);
                                // Interpolates between the two tenor rates, e.g. 2.00 and 2.60
                                // with weight 0.5 give 2.3; if only one of the two tenors has a
                                // row, indexing slot 1 throws.
                                return Math.Round((dblDepoRate[0] + dblMultiplier * dblDiff), 4);
                            }
                        }
                    }
                }
                // Returned whenever none of the branches above has returned a value.
                return 0;
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'Cal_Tiered_Board_Rate' " + Ex.InnerException.ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Converts an amount into the second currency using a spot rate looked up through a
        /// separate instance, and returns the rate used through ConversionRate.
        /// </summary>
        private double ConvertCurrency(string Ccy1, string Ccy2, double Amount, int EntityID, int ProductID, string ProductCode, string Mode, ref double ConversionRate)
        {
            try
            {
                string strCallPutFlag = "";
                string GoodOrderYN = "";
                string strRateType = "";
                string IsMetalCcy = "N";
                double SpotFactor = 0.0;
                double SpotRate = 0.0;
                // ConversionRate starts at 1.0 and keeps that value on the early returns below.
                ConversionRate = 1.0; // Default return rate

                DataTable dtAssetDetails = new DataTable("dtAsset");
                PelroRio_DB_AssetInfo objPelroRio_DB_AssetInfo = new PelroRio_DB_AssetInfo(oLogger);
                // A separate instance makes the spot lookup, so its use of the shared fields does
                // not touch this instance's state.
                PelroRio_DB_Rate objPelroRio_DB_Rate = new PelroRio_DB_Rate(oLogger);
                DataTable dtCcyInfo = new DataTable("dtCcyInfo");

                // When both currencies are the same, the next step returns the amount unchanged
                // with the rate left at 1.0.
                oConfig = new PelroRio_Config(EntityID, Mode, ProductID);
                // if deponent and base ccy both are same then return the orginal amount
                if (Ccy1 == Ccy2) return Amount;
                // Get Currency details
                dtAssetDetails = objPelroRio_DB_AssetInfo.DB_Get_CurrencyPair_Details(EntityID, ProductID, ProductCode, Mode, Ccy1 + " - " + Ccy1);
                // Without pair details the method returns 0.0 and leaves the rate at 1.0.
                if (dtAssetDetails.Rows.Count > 0)
                {
                    GoodOrderYN = dtAssetDetails.Rows[0]["Pair_GoodorderYN"].ToString();
                    // Cross_YN "Y" maps to CALL and anything else to PUT, which DB_Get_Spot_rate
                    // uses to choose bid or ask when two-way quoting is on.
                    if (dtAssetDetails.Rows[0]["Cross_YN"].ToString() == "Y")
                    {
                        strCallPutFlag = "CALL";
                    }
                    else
                    {
                        strCallPutFlag = "PUT";
                    }
                    // Spot_Factor is parsed from its text form and passed on to the spot lookup.
                    SpotFactor = Convert.ToDouble(dtAssetDetails.Rows[0]["Spot_Factor"].ToString());
                }
                else
                {
                    return 0.0;
                }
                // Config chooses between the mid quote and "ASK"; since "ASK" is not "MID",
                // DB_Get_Spot_rate then applies its two-way quote logic.
                if (oConfig.UseMidSpotForEquivalentAmounts == true)
                {
                    strRateType = "MID";
                }
                else
                {
                    strRateType = "ASK";
                }
                // The metal flag lets DB_Get_Spot_rate return 0 when the metal mid-spot rule
                // applies.
                IsMetalCcy = objPelroRio_DB_AssetInfo.IsCcyMetal(Ccy1, Ccy2);


                // The spot lookup is called with a spread of 0.
                SpotRate = objPelroRio_DB_Rate.DB_Get_Spot_rate(Ccy2, Ccy2, GoodOrderYN, ProductCode, Mode, strCallPutFlag, IsMetalCcy, strRateType, SpotFactor, 0.0, EntityID, ProductID);
                // Good-order pairs multiply and others divide, e.g. 1000 × 1.1 = 1100 and 1000 /
                // 1.25 = 800; a zero rate gives 0 when multiplying and infinity when dividing.
                if (GoodOrderYN == "Y")
                {
                    Amount = Amount * SpotRate;
                }
                else
                {
                    Amount = Amount / SpotRate;
                }
                // The rate reported through ConversionRate is the raw spot rate, whichever
                // direction was applied.
                ConversionRate = SpotRate;

                // Rounds to the number of decimals in the DecimalAmount column of dtCcyInfo's
                // first row, converted to Int16 for Math.Round.
                return Convert.ToDouble(Math.Round(Amount, Convert.ToInt16(dtCcyInfo.Rows[0]["DecimalAmount"].ToString())));
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'ConvertCurrency' " + Ex.InnerException.ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                // Clears the shared fields; the nested lookup used its own instance, so these hold
                // only this call's state.
                oConn = null;
                SQL = null;
            }
        }

    }
}
