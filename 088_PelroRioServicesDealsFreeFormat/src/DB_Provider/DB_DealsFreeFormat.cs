/*
 * Reads FX pricing and configuration data for free-format deals from the definition, common, rates
 * and DCD databases and returns it as DataTables, a bool or doubles, turning exceptions raised in
 * each method's try block into a WCF FaultException with the innermost message. Each method
 * rebuilds the class-level SQL builder and reassigns the class-level oConn accessor, so both hold
 * whatever the latest call left there. GetFXBidAskRate and IsItGoodOrder first look up the pair in
 * CrossDef to learn whether the given order is the standard one, then work with the
 * standard-ordered code written as "X - Y". IsItGoodOrder passes its own accessor into
 * DB_Get_FXRate or DB_Get_SPOT_Rate; those open a rates accessor only when given null, and both
 * return 1 for identical assets.
 */
using PelroRio.Services.DealsFreeFormat.DataContract;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.ServiceModel;
using System.Text;


namespace PelroRio.Services.DealsFreeFormat.DB_Provider
{
   public partial class DB_DealsFreeFormat
    {
        /// <summary>
        /// Get the ccy pair bid and ask rates
        /// </summary>
        /// <param name="oParameterForFXBidAskRateDataContract">Data Contract of FX BidAsk Rate Params</param>
        /// <returns>
        /// dtFXBidAsk
        /// </returns>
        public DataTable GetFXBidAskRate(ParameterForFXBidAskRateDataContract oParameterForFXBidAskRateDataContract)
        {
            // Three working tables: the CrossDef lookup result, the raw rate query result, and the
            // single-row output table that is returned.
            DataTable dtCCyPairValue = new DataTable();
            DataTable dtCCyPairRate = new DataTable();
            DataTable dtFXBidAsk = new DataTable();
            // Pair code used in the rate query; it is always the standard-ordered code, which may
            // be the caller's pair reversed.
            string p_strCcypair = string.Empty;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] prmParam = new IDbDataParameter[2];

                SQL.AppendLine(" SELECT Code, AssetOrder FROM  ");
                SQL.AppendLine(" ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef WITH(NOLOCK) ");
                SQL.AppendLine("  WHERE Code IN (@ccyPair)");

                // The pair code is ccy1, space, hyphen, space, ccy2 (e.g. "AAA - BBB") and must
                // match CrossDef.Code in exactly that format.
                prmParam[0] = oConn.GetINParameter("@ccyPair", oParameterForFXBidAskRateDataContract.ccy1 + " - " + oParameterForFXBidAskRateDataContract.ccy2, DbType.String);

                // Rows[0] of this result is read below without a row-count check, so a pair absent
                // from CrossDef throws there and reaches the caller as a FaultException.
                dtCCyPairValue = oConn.GetDataTable(Convert.ToString(SQL), prmParam);

                // The output table holds exactly one row, so callers read Rows[0]; any column not
                // assigned below stays DBNull.
                DataRow FXrow = dtFXBidAsk.NewRow();
                dtFXBidAsk.Columns.Add("AssetOrder", typeof(string));
                dtFXBidAsk.Columns.Add("Result_Bid_Ask", typeof(string));
                dtFXBidAsk.Columns.Add("Bid_Rate", typeof(double));
                dtFXBidAsk.Columns.Add("Ask_Rate", typeof(double));
                dtFXBidAsk.Columns.Add("LCY_To_RCY_Divide_Multiply", typeof(string));
                dtFXBidAsk.Columns.Add("LCY_USD_Rate", typeof(double));
                dtFXBidAsk.Columns.Add("RCY_USD_Rate", typeof(double));
                dtFXBidAsk.Columns.Add("LCY_USD_Pair", typeof(string));
                dtFXBidAsk.Columns.Add("RCY_USD_Pair", typeof(string));
                dtFXBidAsk.Columns.Add("LCY_USD_Position", typeof(string));
                dtFXBidAsk.Columns.Add("RCY_USD_Position", typeof(string));
                dtFXBidAsk.Rows.Add(FXrow);

                #region Get the required ccy pair rate

                // Always true because one row was just added; the block holds all the rate logic.
                if (dtFXBidAsk.Rows.Count > 0)
                {
                    // DBNull.ToString() yields an empty string, so a NULL AssetOrder becomes ""
                    // and takes the non-standard path below.
                    if (!string.IsNullOrEmpty(dtCCyPairValue.Rows[0]["AssetOrder"].ToString()))
                    {
                        dtFXBidAsk.Rows[0]["AssetOrder"] = dtCCyPairValue.Rows[0]["AssetOrder"].ToString();
                    }
                    else
                    {
                        dtFXBidAsk.Rows[0]["AssetOrder"] = "";
                    }

                    // STANDARD keeps the caller's order and the bid side ("B"); any other order
                    // reverses the pair to its standard form and uses the ask side ("A"). Example:
                    // ccy1 AAA, ccy2 BBB on a non-standard row queries "BBB - AAA".
                    if (dtFXBidAsk.Rows[0]["AssetOrder"].ToString().Trim().ToUpper() == "STANDARD")
                    {
                        p_strCcypair = oParameterForFXBidAskRateDataContract.ccy1 + " - " + oParameterForFXBidAskRateDataContract.ccy2;
                        dtFXBidAsk.Rows[0]["Result_Bid_Ask"] = "B";
                    }
                    else
                    {
                        p_strCcypair = oParameterForFXBidAskRateDataContract.ccy2 + " - " + oParameterForFXBidAskRateDataContract.ccy1;
                        dtFXBidAsk.Rows[0]["Result_Bid_Ask"] = "A";
                    }

                    SQL = new StringBuilder();
                    // The B/A flag is spliced in as a literal and can only be "A" or "B" here; the
                    // outer SELECT derives LCY_RATE and RCY_RATE from the leg rates of the inner
                    // query CR.
                    SQL.Append(" SELECT '").Append(dtFXBidAsk.Rows[0]["Result_Bid_Ask"]).Append("' AS RESULT_BID_ASK,  ");
                    SQL.Append(" LCY_RATE =");
                    SQL.Append("  CASE '").Append(dtFXBidAsk.Rows[0]["Result_Bid_Ask"]).Append("'");
                    SQL.Append(" WHEN 'B'");
                    // LCY_RATE picks the right leg rate when the side's flip flag is Y and the
                    // left leg rate otherwise, using bid columns for B and ask columns for A.
                    SQL.Append("  THEN CASE Bid_Flip WHEN 'Y' THEN RIGHT_BID_RATE ELSE LEFT_BID_RATE END");
                    SQL.Append(" ELSE CASE Ask_Flip WHEN 'Y' THEN RIGHT_ASK_RATE ELSE LEFT_ASK_RATE END");
                    SQL.Append(" END,");
                    SQL.Append(" RCY_RATE =");
                    SQL.Append(" CASE '").Append(dtFXBidAsk.Rows[0]["Result_Bid_Ask"]).Append("'");
                    SQL.Append("  WHEN 'B' THEN");
                    // RCY_RATE rebuilds the other leg from the pair rate: with a flip it
                    // multiplies right leg by pair; otherwise M divides pair by left and anything
                    // else divides left by pair. Example: pair bid 1.1, left bid 2.2, letter M
                    // gives 0.5.
                    SQL.Append("  CASE Bid_Flip WHEN 'Y' THEN RIGHT_BID_RATE * PAIR_BID_RATE");
                    SQL.Append(" Else"); SQL.Append(" Case Bid_Calculation_Divide_Multiply");
                    SQL.Append("  WHEN 'M' THEN PAIR_BID_RATE / LEFT_BID_RATE ");
                    SQL.Append(" ELSE LEFT_BID_RATE / PAIR_BID_RATE  ");
                    SQL.Append(" End");
                    SQL.Append(" END");
                    SQL.Append(" Else");
                    SQL.Append(" CASE Ask_Flip WHEN 'Y' THEN RIGHT_ASK_RATE * PAIR_ASK_RATE");
                    SQL.Append(" Else"); SQL.Append(" Case Bid_Calculation_Divide_Multiply"); SQL.Append(" WHEN 'M' THEN PAIR_ASK_RATE / LEFT_ASK_RATE ");
                    SQL.Append(" ELSE LEFT_ASK_RATE / PAIR_ASK_RATE "); SQL.Append(" End"); SQL.Append(" End ");
                    SQL.Append(" END,");
                    SQL.Append(" CR.*");
                    SQL.Append(" From"); SQL.Append(" ("); SQL.Append(" SELECT");

                    // The flip flag is N when the calculation method's first letter is L and Y for
                    // any other first letter.
                    SQL.Append(" case left(Bid_Calculation_Method, 1) when 'L' then 'N' else 'Y' end as Bid_Flip,");
                    SQL.Append(" case left(Ask_Calculation_Method, 1) when 'L' then 'N' else 'Y' end as Ask_Flip,");

                    SQL.Append("  CD.Code, CD.Assetorder,");

                    // Cross pairs are priced from two USD legs: LR is the RatesSpotBidAsk row for
                    // Left_USD_Pair and RR for Right_USD_Pair. Each method code picks a product or
                    // quotient of leg quotes, rounded to CrossDef.decimalrate, and misc2 is added
                    // to the bid. Example: LBMRB with bids 1.25 and 0.8 gives 1.0 + misc2. An
                    // unlisted code yields NULL.
                    SQL.Append("  PAIR_BID_RATE = (CASE Bid_Calculation_Method");
                    SQL.Append(" WHEN 'LADRB' THEN ROUND(LR.SpotAskQuote / RR.SpotBidQuote, CD.decimalrate)");
                    SQL.Append(" WHEN 'LBMRB' THEN ROUND(LR.SpotBidQuote * RR.SpotBidQuote, CD.decimalrate)");
                    SQL.Append(" WHEN 'RBDLA' THEN ROUND(RR.SpotBidQuote / LR.SpotAskQuote, CD.decimalrate)");
                    SQL.Append(" WHEN 'LBDRA' THEN ROUND(LR.SpotBidQuote / RR.SpotAskQuote, CD.decimalrate)");
                    SQL.Append(" END + CD.misc2),");

                    // The ask uses its own list of method codes and subtracts misc2, mirroring the
                    // bid adjustment.
                    SQL.Append(" PAIR_ASK_RATE = (CASE Ask_Calculation_Method");
                    SQL.Append(" WHEN 'LBDRA' THEN ROUND(LR.SpotBidQuote / RR.SpotAskQuote, CD.decimalrate)");
                    SQL.Append(" WHEN 'LADRB' THEN ROUND(LR.SpotAskQuote / RR.SpotBidQuote, CD.decimalrate)");
                    SQL.Append(" WHEN 'LAMRA' THEN ROUND(LR.SpotAskQuote * RR.SpotAskQuote, CD.decimalrate)");
                    SQL.Append(" WHEN 'RADLB' THEN ROUND(RR.SpotAskQuote / LR.SpotBidQuote, CD.decimalrate)");
                    SQL.Append(" End - CD.misc2),");

                    // LEFT_* and RIGHT_* expose which leg quote each method used so the outer
                    // CASEs can recover per-leg rates; RIGHT_* has no case for the L-first codes
                    // LADRB (bid) and LBDRA (ask), which never take the flip branch.
                    SQL.Append(" LEFT_BID_RATE = (CASE Bid_Calculation_Method");
                    SQL.Append(" WHEN 'LADRB' THEN LR.SpotAskQuote");
                    SQL.Append(" WHEN 'LBMRB' THEN LR.SpotBidQuote");
                    SQL.Append(" WHEN 'RBDLA' THEN RR.SpotBidQuote");
                    SQL.Append(" WHEN 'LBDRA' THEN LR.SpotBidQuote");
                    SQL.Append(" END),");

                    SQL.Append(" RIGHT_BID_RATE = (CASE Bid_Calculation_Method "); SQL.Append(" WHEN 'LBMRB' THEN RR.SpotBidQuote");
                    SQL.Append(" WHEN 'RBDLA' THEN LR.SpotAskQuote");
                    SQL.Append(" WHEN 'LBDRA' THEN RR.SpotAskQuote");
                    SQL.Append(" END),");

                    SQL.Append(" LEFT_ASK_RATE = (CASE Ask_Calculation_Method");
                    SQL.Append(" WHEN 'LBDRA' THEN LR.SpotBidQuote");
                    SQL.Append(" WHEN 'LADRB' THEN LR.SpotAskQuote");
                    SQL.Append(" WHEN 'LAMRA' THEN LR.SpotAskQuote");
                    SQL.Append(" WHEN 'RADLB' THEN RR.SpotAskQuote");
                    SQL.Append(" End),");

                    SQL.Append(" RIGHT_ASK_RATE = (CASE Ask_Calculation_Method");
                    SQL.Append(" WHEN 'LADRB' THEN RR.SpotBidQuote");
                    SQL.Append(" WHEN 'LAMRA' THEN RR.SpotAskQuote");
                    SQL.Append(" WHEN 'RADLB' THEN LR.SpotBidQuote End),");

                    SQL.Append(" CD.Left_USD_Pair,");
                    // The third letter of the method code (D or M in the listed codes) drives the
                    // divide-or-multiply choice in RCY_RATE.
                    SQL.Append(" SUBSTRING(Bid_Calculation_Method, 3, 1) AS Bid_Calculation_Divide_Multiply,");
                    SQL.Append(" SUBSTRING(Ask_Calculation_Method, 3, 1) AS Ask_Calculation_Divide_Multiply,");
                    SQL.Append(" CD.Right_USD_Pair");
                    // Comma joins filtered in WHERE act as inner joins, so a cross pair missing
                    // either USD leg rate returns no row from this branch.
                    SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef CD WITH(NOLOCK),");
                    SQL.Append(" ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesSpotBidAsk LR WITH(NOLOCK),");
                    SQL.Append(" ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesSpotBidAsk RR WITH(NOLOCK) ");
                    // This branch covers only cross pairs (AssetCross Y) stored in standard order,
                    // which is why the pair code was put in standard order above.
                    SQL.Append(" WHERE CD.AssetCross='Y'");
                    SQL.Append(" AND UPPER(CD.AssetOrder)='STANDARD'");
                    SQL.Append(" AND CD.Left_USD_Pair = LR.PairCode");
                    SQL.Append(" AND CD.Right_USD_Pair=RR.PairCode");
                    SQL.Append(" AND CD.Code =@strCcyPair");

                    SQL.Append("  ) as CR");

                    // UNION combines cross pairs with direct pairs and drops duplicate rows.
                    // Columns line up by position, so here the two method codes land in the
                    // Bid_Flip and Ask_Flip columns, while LCY_RATE, RCY_RATE, leg rates, USD
                    // pairs and divide/multiply letters are NULL.
                    SQL.Append(" Union");
                    SQL.Append(" SELECT");
                    SQL.Append(" '").Append(dtFXBidAsk.Rows[0]["Result_Bid_Ask"]).Append("',");
                    SQL.Append(" NULL, NULL,");
                    SQL.Append(" Bid_Calculation_Method, Ask_Calculation_Method, ");
                    SQL.Append(" CD.code, CD.AssetOrder,");
                    // Direct pairs (AssetCross N) use their own quote, rounded, with the same
                    // misc2 added to bid and subtracted from ask as for cross pairs.
                    SQL.Append(" ROUND(R.SpotBidQuote,CD.decimalrate)+ CD.misc2 [PAIR_BID_RATE],");
                    SQL.Append(" ROUND(R.SpotAskQuote, CD.decimalrate)- CD.misc2 [PAIR_ASK_RATE],");
                    SQL.Append(" NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL");
                    SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef CD WITH(NOLOCK),");
                    SQL.Append(" ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesSpotBidAsk R WITH(NOLOCK)");
                    SQL.Append(" WHERE CD.AssetCross='N'");
                    SQL.Append(" AND UPPER(CD.AssetOrder)='STANDARD'");
                    SQL.Append(" AND CD.Code = R.PairCode");
                    SQL.Append(" AND CD.Code =@strCcyPair");

                    IDbDataParameter[] prmRateParam = new IDbDataParameter[1];
                    prmRateParam[0] = oConn.GetINParameter("@strCcyPair", p_strCcypair, DbType.String);
                    // Only the first returned row is read below.
                    dtCCyPairRate = oConn.GetDataTable(SQL.ToString(), prmRateParam);

                    if (dtCCyPairRate.Rows.Count > 0)
                    {
                        // An empty or NULL rate becomes 0; a non-empty value is assigned as its
                        // string and converted by the double column, so it must be parseable as a
                        // number.
                        if (!string.IsNullOrEmpty(dtCCyPairRate.Rows[0]["PAIR_BID_RATE"].ToString()))
                        {
                            dtFXBidAsk.Rows[0]["Bid_Rate"] = dtCCyPairRate.Rows[0]["PAIR_BID_RATE"].ToString();
                        }
                        else
                        {
                            dtFXBidAsk.Rows[0]["Bid_Rate"] = 0;
                        }

                        if (!string.IsNullOrEmpty(dtCCyPairRate.Rows[0]["PAIR_ASK_RATE"].ToString()))
                        {
                            dtFXBidAsk.Rows[0]["Ask_Rate"] = dtCCyPairRate.Rows[0]["PAIR_ASK_RATE"].ToString();
                        }
                        else
                        {
                            dtFXBidAsk.Rows[0]["Ask_Rate"] = 0;
                        }

                        // Only the bid side's divide/multiply letter is exported; direct pairs
                        // give NULL here, so the field becomes "".
                        if (!string.IsNullOrEmpty(dtCCyPairRate.Rows[0]["Bid_Calculation_Divide_Multiply"].ToString()))
                        {
                            dtFXBidAsk.Rows[0]["LCY_To_RCY_Divide_Multiply"] = dtCCyPairRate.Rows[0]["Bid_Calculation_Divide_Multiply"].ToString();
                        }
                        else
                        {
                            dtFXBidAsk.Rows[0]["LCY_To_RCY_Divide_Multiply"] = "";
                        }

                        // For a STANDARD pair the left leg maps to LCY and the right leg to RCY;
                        // in the else branch the query ran on the reversed pair, so left and right
                        // are swapped to stay aligned with ccy1 and ccy2.
                        if (dtFXBidAsk.Rows[0]["AssetOrder"].ToString().Trim().ToUpper() == "STANDARD")
                        {
                            if (!string.IsNullOrEmpty(dtCCyPairRate.Rows[0]["LCY_RATE"].ToString()))
                            {
                                dtFXBidAsk.Rows[0]["LCY_USD_Rate"] = dtCCyPairRate.Rows[0]["LCY_RATE"].ToString();
                            }
                            else
                            {
                                dtFXBidAsk.Rows[0]["LCY_USD_Rate"] = 0;
                            }

                            if (!string.IsNullOrEmpty(dtCCyPairRate.Rows[0]["RCY_RATE"].ToString()))
                            {
                                dtFXBidAsk.Rows[0]["RCY_USD_Rate"] = dtCCyPairRate.Rows[0]["RCY_RATE"].ToString();
                            }
                            else
                            {
                                dtFXBidAsk.Rows[0]["RCY_USD_Rate"] = 0;
                            }

                            if (!string.IsNullOrEmpty(dtCCyPairRate.Rows[0]["Left_USD_Pair"].ToString()))
                            {
                                dtFXBidAsk.Rows[0]["LCY_USD_Pair"] = dtCCyPairRate.Rows[0]["Left_USD_Pair"].ToString();
                            }
                            else
                            {
                                dtFXBidAsk.Rows[0]["LCY_USD_Pair"] = "";
                            }

                            if (!string.IsNullOrEmpty(dtCCyPairRate.Rows[0]["Right_USD_Pair"].ToString()))
                            {
                                dtFXBidAsk.Rows[0]["RCY_USD_Pair"] = dtCCyPairRate.Rows[0]["Right_USD_Pair"].ToString();
                            }
                            else
                            {
                                dtFXBidAsk.Rows[0]["RCY_USD_Pair"] = "";
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(dtCCyPairRate.Rows[0]["RCY_RATE"].ToString()))
                            {
                                dtFXBidAsk.Rows[0]["LCY_USD_Rate"] = dtCCyPairRate.Rows[0]["RCY_RATE"].ToString();
                            }
                            else
                            {
                                dtFXBidAsk.Rows[0]["LCY_USD_Rate"] = 0;
                            }

                            if (!string.IsNullOrEmpty(dtCCyPairRate.Rows[0]["LCY_RATE"].ToString()))
                            {
                                dtFXBidAsk.Rows[0]["RCY_USD_Rate"] = dtCCyPairRate.Rows[0]["LCY_RATE"].ToString();
                            }
                            else
                            {
                                dtFXBidAsk.Rows[0]["RCY_USD_Rate"] = 0;
                            }

                            if (!string.IsNullOrEmpty(dtCCyPairRate.Rows[0]["Right_USD_Pair"].ToString()))
                            {
                                dtFXBidAsk.Rows[0]["LCY_USD_Pair"] = dtCCyPairRate.Rows[0]["Right_USD_Pair"].ToString();
                            }
                            else
                            {
                                dtFXBidAsk.Rows[0]["LCY_USD_Pair"] = "";
                            }

                            if (!string.IsNullOrEmpty(dtCCyPairRate.Rows[0]["Left_USD_Pair"].ToString()))
                            {
                                dtFXBidAsk.Rows[0]["RCY_USD_Pair"] = dtCCyPairRate.Rows[0]["Left_USD_Pair"].ToString();
                            }
                            else
                            {
                                dtFXBidAsk.Rows[0]["RCY_USD_Pair"] = "";
                            }
                        }

                        // L when "USD" starts within the first four characters of the pair code,
                        // else R: "USD - AAA" gives index 0 and L, "AAA - USD" gives index 6 and
                        // R. An empty pair or one without USD gives -1, which also yields L.
                        if (dtFXBidAsk.Rows[0]["LCY_USD_Pair"].ToString().IndexOf("USD") < 4)
                        {
                            dtFXBidAsk.Rows[0]["LCY_USD_Position"] = "L";
                        }
                        else
                        {
                            dtFXBidAsk.Rows[0]["LCY_USD_Position"] = "R";
                        }

                        if (dtFXBidAsk.Rows[0]["RCY_USD_Pair"].ToString().IndexOf("USD") < 4)
                        {
                            dtFXBidAsk.Rows[0]["RCY_USD_Position"] = "L";
                        }
                        else
                        {
                            dtFXBidAsk.Rows[0]["RCY_USD_Position"] = "R";
                        }
                    }
                    else
                    {
                        // No rate row: only bid and ask become 0; the LCY/RCY rate, pair and
                        // position columns stay DBNull.
                        dtFXBidAsk.Rows[0]["Bid_Rate"] = 0;
                        dtFXBidAsk.Rows[0]["Ask_Rate"] = 0;
                    }
                }
                #endregion
                return dtFXBidAsk;
            }
            catch (Exception ex)
            {
                // GetBaseException unwraps to the innermost exception so the WCF client sees the
                // root message rather than a wrapper.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Get the LTV for Ccy Pair
        /// </summary>
        /// <param name="lngCcyID">Currency ID</param>
        /// <param name="lngEntityID">Entit ID</param>
        /// <returns>
        /// dtLTVForCcyPair
        /// </returns>

        public DataTable GetLTVForCcyPair(long lngCcyID, long lngEntityID)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] prmParam = new IDbDataParameter[2];
                // Returns OAI_Field_1 from every active Object_Additional_Information row for this
                // object and entity; an empty table means none was found.
                SQL.AppendLine("SELECT OAI_Field_1 FROM  ");
                SQL.AppendLine(" ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Object_Additional_Information WITH(NOLOCK) ");
                SQL.AppendLine("  WHERE OAI_Object_ID =@lngCcyID");
                SQL.AppendLine("  AND OAI_Active_YN = 'Y'");
                SQL.AppendLine("  AND OAI_Entity_ID =@lngEntityId");

                // Both ids are bound as strings; parameters match the SQL by name, so their array
                // order need not follow the query text.
                prmParam[0] = oConn.GetINParameter("@lngEntityId", lngEntityID.ToString().Trim(), DbType.String);
                prmParam[1] = oConn.GetINParameter("@lngCcyID", lngCcyID.ToString().Trim(), DbType.String);

                return oConn.GetDataTable(Convert.ToString(SQL), prmParam);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Get Entity Currency Basis
        /// </summary>
        /// <param name="oConfigsDataContract">Import configurations from SystemConfig class</param>
        /// <param name="lngEntityID">Entity ID number of the user</param>
        /// <param name="strDepositCcy">Deposit currency to get the basis</param>
        /// <returns>
        /// dtEntityCurrencyBasis
        /// </returns>

        public DataTable GetEntityCurrencyBasis(ConfigsDataContract oConfigsDataContract, long lngEntityID, string strDepositCcy)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] prmParam = new IDbDataParameter[2];

                SQL.AppendLine("SELECT ECB.Basis  ");
                // Leapyear_Basis is selected only when the flag is exactly "Y" (case-sensitive),
                // so callers must check the column exists before reading it.
                if (oConfigsDataContract.CaptureLeapYearBasis == "Y")
                {
                    SQL.AppendLine(", ECB.Leapyear_Basis  ");
                }
                SQL.AppendLine(" FROM").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Ccy_Basis ECB WITH(NOLOCK) ");
                // AssetDef maps the deposit currency code to its ID, which joins to
                // Entity_Ccy_Basis.Ccy_ID; an unknown code or an entity without a basis row gives
                // an empty table.
                SQL.AppendLine(" ,").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef AD WITH(NOLOCK) ");
                SQL.AppendLine("  WHERE ECB.Entity_ID =@lngEntityID");
                SQL.AppendLine("  AND AD.Code =@strDepositCcy");
                SQL.AppendLine("  AND ECB.Ccy_ID = AD.ID");

                prmParam[0] = oConn.GetINParameter("@lngEntityId", lngEntityID.ToString().Trim(), DbType.String);
                // The currency is trimmed before binding; a null strDepositCcy throws on ToString
                // and surfaces as a FaultException.
                prmParam[1] = oConn.GetINParameter("@strDepositCcy", strDepositCcy.ToString().Trim(), DbType.String);

                return oConn.GetDataTable(Convert.ToString(SQL), prmParam);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Release the deal amendment lock
        /// </summary>
        /// <param name="lngDealNo">Deal number whose lock is released</param>
        /// <returns>
        ///true/false
        /// </returns>

        public bool DBReleaseDealLock(long lngDealNo)
        {
            try
            {
                SQL = new StringBuilder();
                DataTable dtLockStatus = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // Stays false when no lock row exists, so false means either nothing was locked or
                // the delete did not succeed.
                bool Status = false;

                IDbDataParameter[] prmParam = new IDbDataParameter[1];

                // Finds amendment locks for this deal, matching ObjectCode DCDAMD after
                // upper-casing; NOLOCK lets the read see uncommitted rows.
                SQL.AppendLine("SELECT ID, LockedBy FROM  ");
                SQL.AppendLine(" ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..LockStatus WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE ObjectID =@lngDealNo");
                SQL.AppendLine(" AND UPPER(ObjectCode) = 'DCDAMD'");

                prmParam[0] = oConn.GetINParameter("@lngDealNo", lngDealNo.ToString().Trim(), DbType.String);

                dtLockStatus = oConn.GetDataTable(Convert.ToString(SQL), prmParam);

                // Only the first matching lock row is deleted, identified by its ID.
                if (dtLockStatus.Rows.Count > 0)
                {
                    SQL = new StringBuilder();

                    // Begin SQL transaction block
                    oConn.BeginTransaction(OnErrorAction.RollBack);

                    SQL.AppendLine("DELETE FROM  ");
                    SQL.AppendLine(" ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..LockStatus WITH(ROWLOCK) ");
                    // The ID is inserted as a quoted literal taken from the row just read, not
                    // from caller input.
                    SQL.AppendLine(" WHERE ID ='").Append(dtLockStatus.Rows[0]["ID"].ToString()).Append("'");
                    // A true result commits the delete and reports success; false rolls it back
                    // and reports failure.
                    if (oConn.ExecuteSQL(Convert.ToString(SQL)))
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        Status = true;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        Status = false;
                    }
                }
                return Status;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Checks if it's good order to give forwards calculation
        /// </summary>
        /// <param name="oConfigsDataContract">Import configurations from SystemConfig class</param>
        /// <param name="oParameterForGoodOrderDataContract">Parameters for GoodOrder DataContract</param>
        /// <returns>
        /// dtGoodOrder
        /// </returns>

        public DataTable IsItGoodOrder(ConfigsDataContract oConfigsDataContract, ParameterForGoodOrderDataContract oParameterForGoodOrderDataContract)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] prmParam = new IDbDataParameter[2];
                DataTable dtCrossDef = new DataTable();
                // IsitGood, both rates and the spot factor keep these defaults when the pair is
                // not found in CrossDef.
                bool IsitGood = false;
                double dblGOStrikerate = 0;
                double dblGOSpotRate = 0;

                DataTable dtGoodOrder = new DataTable();
                // One-row result table; GoodOrderCcyPair stays DBNull when no CrossDef row
                // matches.
                DataRow Rows = dtGoodOrder.NewRow();
                dtGoodOrder.Columns.Add("GoodOrderCcyPair", typeof(string));
                dtGoodOrder.Columns.Add("GOSpotRate", typeof(double));
                dtGoodOrder.Columns.Add("GOStrikeRate", typeof(double));
                dtGoodOrder.Columns.Add("p_dblSpotFactor", typeof(double));
                dtGoodOrder.Columns.Add("IsItGoodOrder", typeof(bool));
                dtGoodOrder.Rows.Add(Rows);

                // Looks the pair up in the order given; only the first row is read, and its
                // AssetOrder decides whether that order is standard.
                SQL.AppendLine("SELECT *   ");
                SQL.AppendLine(" FROM").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef WITH(NOLOCK) ");
                SQL.AppendLine("  WHERE Asset1=@Asset1");
                SQL.AppendLine("  AND Asset2=@Asset2");

                prmParam[0] = oConn.GetINParameter("@Asset1", oParameterForGoodOrderDataContract.Asset1.ToString().Trim(), DbType.String);
                prmParam[1] = oConn.GetINParameter("@Asset2", oParameterForGoodOrderDataContract.Asset2.ToString().Trim(), DbType.String);

                dtCrossDef = oConn.GetDataTable(Convert.ToString(SQL), prmParam);

                double p_dblSpotFactorNum;
                if (dtCrossDef.Rows.Count > 0)
                {
                    // Case-insensitive but untrimmed comparison. STANDARD keeps the given order in
                    // GoodOrderCcyPair; otherwise it is written reversed, e.g. Asset1 AAA and
                    // Asset2 BBB give "BBB - AAA".
                    if (dtCrossDef.Rows[0]["AssetOrder"].ToString().ToUpper() == "STANDARD")
                    {
                        IsitGood = true;
                        dtGoodOrder.Rows[0]["GoodOrderCcyPair"] = oParameterForGoodOrderDataContract.Asset1 + " - " + oParameterForGoodOrderDataContract.Asset2;
                    }
                    else
                    {
                        IsitGood = false;
                        dtGoodOrder.Rows[0]["GoodOrderCcyPair"] = oParameterForGoodOrderDataContract.Asset2 + " - " + oParameterForGoodOrderDataContract.Asset1;
                    }

                    p_dblSpotFactorNum = oParameterForGoodOrderDataContract.p_dblSpotFactor;

                    // TryParse always overwrites the out variable, so the factor comes from the
                    // Spot_Factor column; a value that fails to parse, or is zero or negative, is
                    // replaced by 1.
                    if (double.TryParse(dtCrossDef.Rows[0]["Spot_Factor"].ToString(), out p_dblSpotFactorNum))
                    {
                        if (p_dblSpotFactorNum <= 0)
                        {
                            p_dblSpotFactorNum = 1;
                            dtGoodOrder.Rows[0]["p_dblSpotFactor"] = p_dblSpotFactorNum;
                        }
                    }
                    else
                    {
                        p_dblSpotFactorNum = 1;
                        dtGoodOrder.Rows[0]["p_dblSpotFactor"] = p_dblSpotFactorNum;
                    }
                    if (dblGOSpotRate == 0 && dblGOStrikerate == 0)
                    {
                        // Outside mode DCDFFI the mid rate is fetched in the given order; in
                        // DCDFFI it is fetched in standard order, as a mid rate when
                        // UseSpotTwoWayQuote is Y and from the spot-rate tables otherwise.
                        if (oParameterForGoodOrderDataContract.Mode != "DCDFFI")
                        {
                            // The definition accessor is passed in, so the rate helpers reuse it
                            // instead of creating a rates accessor.
                            dblGOSpotRate = DB_Get_FXRate(oParameterForGoodOrderDataContract.Asset1, oParameterForGoodOrderDataContract.Asset2, false, oConn);
                        }
                        else
                        {
                            if (IsitGood)
                            {
                                if (oConfigsDataContract.UseSpotTwoWayQuote.Trim().ToUpper() == "Y")
                                {
                                    dblGOSpotRate = DB_Get_FXRate(oParameterForGoodOrderDataContract.Asset1, oParameterForGoodOrderDataContract.Asset2, false, oConn);
                                }
                                else
                                {
                                    dblGOSpotRate = DB_Get_SPOT_Rate(oParameterForGoodOrderDataContract.Asset1, oParameterForGoodOrderDataContract.Asset2, false, oConn);
                                }
                            }
                            else
                            {
                                if (oConfigsDataContract.UseSpotTwoWayQuote.Trim().ToUpper() == "Y")
                                {
                                    dblGOSpotRate = DB_Get_FXRate(oParameterForGoodOrderDataContract.Asset2, oParameterForGoodOrderDataContract.Asset1, false, oConn);
                                }
                                else
                                {
                                    dblGOSpotRate = DB_Get_SPOT_Rate(oParameterForGoodOrderDataContract.Asset2, oParameterForGoodOrderDataContract.Asset1, false, oConn);
                                }
                            }
                        }
                        // The strike rate takes the already scaled spot rate. For example, a
                        // factor of 10 and a rate of 1.2 give a spot and a strike of 12.
                        dblGOSpotRate = dblGOSpotRate * p_dblSpotFactorNum;
                        dblGOStrikerate = dblGOSpotRate;
                    }
                }
                else
                {
                    // Pair not found: the factor is 1, while rates stay 0 and IsItGoodOrder stays
                    // false when written below.
                    p_dblSpotFactorNum = 1;
                }
                // These writes run on both paths and overwrite any factor stored earlier.
                dtGoodOrder.Rows[0]["p_dblSpotFactor"] = p_dblSpotFactorNum;
                dtGoodOrder.Rows[0]["GOSpotRate"] = dblGOSpotRate;
                dtGoodOrder.Rows[0]["GOStrikeRate"] = dblGOStrikerate;
                dtGoodOrder.Rows[0]["IsItGoodOrder"] = IsitGood;

                return dtGoodOrder;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Get the currency pair mid rate
        /// </summary>        
        /// <param name="Asset1">Asset 1</param>
        /// <param name="Asset2">Asset 2</param>
        /// <param name="ManualEntryOnOff">Manual Entry On Off</param>
        /// <param name="oConn">Interface Object to DB Connector</param>
        /// <returns>
        ///p_dblMidRate
        /// </returns>
        public double DB_Get_FXRate(string Asset1, string Asset2, bool ManualEntryOnOff = false, IFINIQDBAccess oConn = null)
        {
            IDbDataParameter[] prmParam = new IDbDataParameter[2];
            double p_dblSpotRate = 0;
            try
            {
                SQL = new System.Text.StringBuilder();
                // Identical assets return 1 at once, without touching the database.
                if (Asset1 == Asset2) return p_dblSpotRate = 1;

                // A rates-database accessor is created only when the caller passed none.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }

                // The stored procedure takes the pair code "Asset1 - Asset2" and returns the mid
                // rate through a 30-character string output parameter.
                prmParam[0] = oConn.GetINParameter("@Ccy_Pair", Asset1 + " - " + Asset2, DbType.String);
                prmParam[1] = oConn.GetOUTParameter("@Mid_Rate", 30, DbType.String);

                oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().RatesDBName + ".dbo.[Get_Mid_Rate]", prmParam);

                if (prmParam[1].Value != DBNull.Value)
                {
                    p_dblSpotRate = Convert.ToDouble(prmParam[1].Value);
                }                      
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            return p_dblSpotRate;
        }

        /// <summary>
        /// Get the currency pair Spot rate
        /// </summary>
        /// <param name="Asset1">Asset 1</param>
        /// <param name="Asset2">Asset 2</param>
        /// <param name="ManualEntryOnOff">Manual Entry On Off</param>
        /// <param name="oConn">Interface Object to DB Connector</param>
        /// <returns></returns>
        public double DB_Get_SPOT_Rate(string Asset1, string Asset2, bool ManualEntryOnOff = false, IFINIQDBAccess oConn = null)
        {
            try
            {
                SQL = new StringBuilder();
                DataTable dtAssetRate = new DataTable();
                IDbDataParameter[] prmParam = new IDbDataParameter[2];
                double p_dblSpotRate = 0;

                // Identical assets give 1 with no query.
                if (Asset1 == Asset2)
                {
                    return p_dblSpotRate = 1;
                }

                p_dblSpotRate = 0;
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }

                // First choice: the newest direct quote with Asset1 as deposit and Asset2 as
                // alternate currency, newest meaning highest spotrateid.
                SQL.AppendLine(" SELECT CurrencySpotRate FROM  ");
                SQL.AppendLine(" ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesSpotRates WITH(NOLOCK) ");
                SQL.AppendLine("  WHERE DepositCurrency=@Asset1");
                SQL.AppendLine("  AND AlternateCurrency=@Asset2");
                SQL.AppendLine("  ORDER BY (spotrateid) DESC");

                prmParam[0] = oConn.GetINParameter("@Asset1", Asset1, DbType.String);
                prmParam[1] = oConn.GetINParameter("@Asset2", Asset2, DbType.String);

                dtAssetRate = oConn.GetDataTable(Convert.ToString(SQL), prmParam);

                if (dtAssetRate.Rows.Count > 0)
                {
                    // A NULL CurrencySpotRate in the newest row throws on conversion and surfaces
                    // as a FaultException.
                    p_dblSpotRate = Convert.ToDouble(dtAssetRate.Rows[0]["CurrencySpotRate"]);
                }
                else
                {
                    // Second choice: the newest quote stored the other way round, inverted; a
                    // stored 4.0 gives 0.25, and a stored rate of 0 or less gives 0 instead of
                    // dividing.
                    SQL = new StringBuilder();
                    SQL.AppendLine(" SELECT CurrencySpotRate FROM  ");
                    SQL.AppendLine(" ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesSpotRates WITH(NOLOCK) ");
                    SQL.AppendLine("  WHERE DepositCurrency=@Asset2");
                    SQL.AppendLine("  AND AlternateCurrency=@Asset1");
                    SQL.AppendLine("  ORDER BY (spotrateid) DESC");

                    // Parameters keep the same names; the swap happens in the SQL text, where
                    // @Asset2 is now the deposit currency.
                    prmParam[0] = oConn.GetINParameter("@Asset1", Asset1, DbType.String);
                    prmParam[1] = oConn.GetINParameter("@Asset2", Asset2, DbType.String);

                    dtAssetRate = oConn.GetDataTable(Convert.ToString(SQL), prmParam);

                    if (dtAssetRate.Rows.Count > 0)
                    {
                        double p_dblAssetRateValue = Convert.ToDouble(dtAssetRate.Rows[0]["CurrencySpotRate"]);
                        if (p_dblAssetRateValue > 0)
                        {
                            p_dblSpotRate = 1 / p_dblAssetRateValue;
                        }
                        else
                        {
                            p_dblSpotRate = 0;
                        }
                    }
                    else
                    {
                        p_dblSpotRate = -1;
                        // Last resort: the simple and then the general cross-rate helpers, each
                        // tried in both directions; a result of 0 or less counts as not found, and
                        // a result for the reversed pair is inverted.
                        p_dblSpotRate = DB_Get_SimpleCrossRate(Asset1, Asset2, oConn);

                        if (p_dblSpotRate <= 0)
                        {
                            p_dblSpotRate = DB_Get_SimpleCrossRate(Asset2, Asset1, oConn);
                            if (p_dblSpotRate > 0)
                            {
                                p_dblSpotRate = 1 / p_dblSpotRate;
                            }
                        }

                        if (p_dblSpotRate <= 0)
                        {
                            p_dblSpotRate = DB_Get_CrossRate(Asset1, Asset2, oConn);
                        }

                        // If every attempt fails, the non-positive value from this last call is
                        // what gets returned.
                        if (p_dblSpotRate <= 0)
                        {
                            p_dblSpotRate = DB_Get_CrossRate(Asset2, Asset1, oConn);
                            if (p_dblSpotRate > 0)
                            {
                                p_dblSpotRate = 1 / p_dblSpotRate;
                            }
                        }
                    }
                }
                return p_dblSpotRate;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
