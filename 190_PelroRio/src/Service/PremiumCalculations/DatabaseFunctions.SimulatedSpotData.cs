/*
 * Builds SQL text at run time to read spot FX bid and ask rates, store simulated spot paths, and
 * look up volatility, an asset's quote currency and Heston parameters. Each method assembles its
 * statement in a StringBuilder, takes database names from PELRORIO_DBN and passes caller values as
 * named parameters. It then runs the statement through an accessor from PELRORIO_DB_FACTORY and
 * drops its references in finally. Every method except getSpotRate reuses the class members
 * strSQL, oConn and ParamList rather than locals, so calls on one instance must not overlap.
 * getSpotRate rethrows failures as they are; the other methods wrap them in
 * PelroRioServiceException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Service.PremiumCalculations
{
    public partial class DatabaseFunctions
    {
        /// <summary>
        /// Get Spot Rate 
        /// </summary>
        public double getSpotRate(ref double spot_Bid, ref double spot_Ask,
            string CcyPair, string homeEntity_Id, bool applySpotSpreads, bool UseMidRate)
        {
            // Writes the pair's bid and ask into the ref arguments and returns 1, or returns -1
            // when the query yields no table. In the mid-rate branch it also returns -1 when the
            // table has no rows. UseMidRate picks between two unrelated queries. One reads bid/ask
            // quotes from RatesSpotBidAsk. The other derives a single mid rate from RatesSpotRates
            // through USD and reports it as both bid and ask. applySpotSpreads widens either
            // result by CrossDef.misc2.
            IFINIQDBAccess DBAccConnSp;
            DataTable SpotRateTable;
            StringBuilder sqlString;
            try
            {
                DBAccConnSp = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                SpotRateTable = new DataTable();
                sqlString = new StringBuilder();
                // Only the currency pair is a bound parameter. Database names are concatenated
                // into the text, and the query text varies only with the two flags.
                IDbDataParameter[] spotParams = { DBAccConnSp.GetINParameter("@CurrencyPair", CcyPair, DbType.String) };

                // Bid/ask path: a UNION of a cross-rate query, for CrossDef rows with
                // AssetCross='Y' built from two USD legs, and a direct query, for rows with
                // AssetCross='N' read straight from the rate table. The UNION is wrapped as
                // derived table CA so its nulls can be filtered.
                if (!UseMidRate)
                {
                    sqlString.AppendLine("Select CA.PAIR_BID_RATE,CA.PAIR_ASK_RATE FROM ( ");
                    // The first SELECT of the UNION fixes the column names and count, which is 14.
                    // The second SELECT must return exactly 14 values in the same order.
                    sqlString.Append("SELECT case left(Bid_Calculation_Method, 1) when 'L' then 'N' else 'Y' end as Bid_Flip, ");
                    sqlString.Append("case left(Ask_Calculation_Method, 1) when 'L' then 'N' else 'Y' end as Ask_Flip,CD.Code, CD.Assetorder, ");
                    // Bid_Calculation_Method selects how the two legs combine. For example,
                    // 'LBMRB' multiplies the left leg's bid by the right leg's bid, so 1.10 × 150
                    // = 165. A method code not listed in the CASE gives NULL, and the outer filter
                    // then drops the row.
                    sqlString.Append("PAIR_BID_RATE = (CASE Bid_Calculation_Method WHEN 'LADRB' THEN LR.SpotAskQuote / RR.SpotBidQuote ");
                    sqlString.Append("WHEN 'LBMRB' THEN LR.SpotBidQuote * RR.SpotBidQuote WHEN 'RBDLA' THEN RR.SpotBidQuote / LR.SpotAskQuote WHEN 'LBDRA' THEN LR.SpotBidQuote / RR.SpotAskQuote END ");
                    if (applySpotSpreads)
                    {
                        // With spreads on, misc2 is added to the bid. A bid of 1.2000 with misc2
                        // 0.0005 becomes 1.2005. The closing parenthesis ends the PAIR_BID_RATE
                        // expression in both branches.
                        sqlString.AppendLine("" + " + CD.misc2), ");
                    }
                    else
                    {
                        sqlString.AppendLine("" + "), ");
                    }
                    // The ask uses its own method code and its own CASE list, independent of the
                    // bid's code.
                    sqlString.Append("PAIR_ASK_RATE = (CASE Ask_Calculation_Method WHEN 'LBDRA' THEN LR.SpotBidQuote / RR.SpotAskQuote WHEN 'LADRB' THEN LR.SpotAskQuote / RR.SpotBidQuote WHEN 'LAMRA' THEN LR.SpotAskQuote * RR.SpotAskQuote WHEN 'RADLB' THEN RR.SpotAskQuote / LR.SpotBidQuote End  ");

                    if (applySpotSpreads)
                    {
                        // With spreads on, misc2 is subtracted from the ask, the mirror of the bid
                        // adjustment.
                        sqlString.AppendLine("" + " - CD.misc2), ");
                    }
                    else
                    {
                        sqlString.AppendLine(")" + ", ");
                    }
                    // These leg and helper columns are never read by this method. They exist in
                    // the cross branch only, and the direct branch fills them with NULL.
                    sqlString.Append("LEFT_BID_RATE = (CASE Bid_Calculation_Method WHEN 'LADRB' THEN LR.SpotAskQuote WHEN 'LBMRB' THEN LR.SpotBidQuote WHEN 'RBDLA' THEN RR.SpotBidQuote WHEN 'LBDRA' THEN LR.SpotBidQuote END), ");
                    sqlString.Append("RIGHT_BID_RATE = (CASE Bid_Calculation_Method WHEN 'LBMRB' THEN RR.SpotBidQuote WHEN 'RBDLA' THEN LR.SpotAskQuote WHEN 'LBDRA' THEN RR.SpotAskQuote END), ");
                    sqlString.Append("LEFT_ASK_RATE = (CASE Ask_Calculation_Method  WHEN 'LBDRA' THEN LR.SpotBidQuote  WHEN 'LADRB' THEN LR.SpotAskQuote  WHEN 'LAMRA' THEN LR.SpotAskQuote  WHEN 'RADLB' THEN RR.SpotAskQuote  End), ");
                    sqlString.Append("RIGHT_ASK_RATE = (CASE Ask_Calculation_Method  WHEN 'LADRB' THEN RR.SpotBidQuote WHEN 'LAMRA' THEN RR.SpotAskQuote  WHEN 'RADLB' THEN LR.SpotBidQuote End), ");
                    sqlString.Append("CD.Left_USD_Pair," +
                        "SUBSTRING(Bid_Calculation_Method, 3, 1) AS Bid_Calculation_Divide_Multiply, ");
                    sqlString.Append("SUBSTRING(Ask_Calculation_Method, 3, 1) AS Ask_Calculation_Divide_Multiply, ");
                    sqlString.Append("CD.Right_USD_Pair FROM ");
                    sqlString.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD " + DB_Com_Methods.WNLC());
                    sqlString.Append(" , ");
                    sqlString.Append(PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk LR " + DB_Com_Methods.WNLC());
                    sqlString.Append(",  ");
                    sqlString.Append(PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk RR" + DB_Com_Methods.WNLC());
                    // Each cross pair joins the rate table twice, once as LR on Left_USD_Pair and
                    // once as RR on Right_USD_Pair. A missing leg rate therefore removes the pair
                    // from this branch.
                    sqlString.Append("WHERE CD.AssetCross='Y' AND UPPER(CD.AssetOrder)='STANDARD' AND CD.Left_USD_Pair = LR.PairCode AND CD.Right_USD_Pair=RR.PairCode ");
                    sqlString.Append("AND CD.Code = @CurrencyPair");
                    // The direct branch rounds both quotes to CrossDef.decimalrate before any
                    // spread is applied. The cross branch does no rounding.
                    sqlString.Append(" UNION  SELECT Bid_Calculation_Method, Ask_Calculation_Method, CD.code, CD.AssetOrder, ROUND(R.SpotBidQuote,CD.decimalrate) ");
                    if (applySpotSpreads)
                    {
                        sqlString.AppendLine("" + " + CD.misc2 [PAIR_BID_RATE], ");
                    }
                    else
                    {
                        sqlString.AppendLine("" + "[PAIR_BID_RATE], ");
                    }
                    sqlString.Append("ROUND(R.SpotAskQuote, CD.decimalrate)");
                    if (applySpotSpreads)
                    {
                        sqlString.AppendLine("" + " - CD.misc2 [PAIR_ASK_RATE], ");
                    }
                    else
                    {
                        sqlString.AppendLine("" + " [PAIR_ASK_RATE], ");
                    }
                    // Eight NULLs pad this SELECT to the 14 columns of the cross SELECT.
                    sqlString.AppendLine("NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL FROM  ");
                    sqlString.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD " + DB_Com_Methods.WNLC());
                    sqlString.Append(" , ");
                    sqlString.Append(PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk R " + DB_Com_Methods.WNLC());
                    sqlString.Append("WHERE CD.AssetCross='N' AND UPPER(CD.AssetOrder)='STANDARD' AND CD.Code = R.PairCode AND CD.Code =@CurrencyPair");
                    sqlString.Append(") CA WHERE CA.PAIR_BID_RATE IS NOT NULL AND CA.PAIR_ASK_RATE IS NOT NULL");
                    SpotRateTable = DBAccConnSp.GetDataTable(sqlString.ToString(), spotParams);
                    // The else-if repeats the null test only as the complement. With no matching
                    // row the method still returns 1 and leaves spot_Bid and spot_Ask unchanged.
                    if (SpotRateTable == null)
                    {
                        return -1;
                    }
                    else if (SpotRateTable != null)
                    {
                        if (SpotRateTable.Rows.Count > 0)
                        {
                            // Only the first row is read. The UNION has no ORDER BY, so if both
                            // branches match, the database decides which row comes first.
                            spot_Bid = Convert.ToDouble(SpotRateTable.Rows[0]["PAIR_BID_RATE"]);
                            spot_Ask = Convert.ToDouble(SpotRateTable.Rows[0]["PAIR_ASK_RATE"]);
                        }
                    }
                }
                else
                {
                    // Mid-rate path: splits the pair into a left leg (first three characters + ' -
                    // USD') and a right leg ('USD - ' + last three characters), then multiplies
                    // their spot rates.
                    sqlString.Append("DECLARE @CCYPAIR VARCHAR(50)\n");
                    sqlString.Append("\t,@CCYPAIR1 VARCHAR(50)\n");
                    sqlString.Append("\t,@CCYPAIR2 VARCHAR(50)\n");
                    sqlString.Append("\n");
                    sqlString.Append("SET @CCYPAIR = @CurrencyPair\n");
                    // For @CurrencyPair 'EUR - JPY', @CCYPAIR1 is 'EUR - USD' and @CCYPAIR2 is
                    // 'USD - JPY'.
                    sqlString.Append("SET @CCYPAIR1 = LEFT(@CCYPAIR, 3) + ' - USD'\n");
                    sqlString.Append("SET @CCYPAIR2 = 'USD - ' + RIGHT(@CCYPAIR, 3)\n");
                    sqlString.Append("\n");
                    // The outer SELECT has no FROM clause, so it returns one row with the columns
                    // PAIR_BID_RATE and PAIR_ASK_RATE.
                    sqlString.Append("SELECT (\n");
                    sqlString.Append("\t\tisnull((\n");
                    sqlString.Append("\t\t\t\tSELECT CASE ASSETORDER\n");
                    sqlString.Append("\t\t\t\t\t\tWHEN 'REVERSE'\n");
                    // When the leg's CrossDef row has ASSETORDER 'REVERSE', the rate is looked up
                    // under the flipped mnemonic and inverted. For 'EUR - USD' reversed, the
                    // lookup is 'USD - EUR'; a stored 0.9 gives 1 / 0.9 ≈ 1.111.
                    sqlString.Append("\t\t\t\t\t\t\tTHEN 1 / CurrencySpotRate\n");
                    sqlString.Append("\t\t\t\t\t\tELSE CurrencySpotRate\n");
                    sqlString.Append("\t\t\t\t\t\tEND AS LSpot\n");
                    sqlString.Append("\t\t\t\tFROM ");
                    sqlString.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef" + '\n' + DB_Com_Methods.WNLC());
                    sqlString.Append("\t\t\t\t\t," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates" + "\n " + DB_Com_Methods.WNLC());
                    sqlString.Append("\t\t\t\tWHERE CurrencyPairMnemonic = (\n");
                    sqlString.Append("\t\t\t\t\t\tSELECT CASE ASSETORDER\n");
                    sqlString.Append("\t\t\t\t\t\t\t\tWHEN 'REVERSE'\n");
                    sqlString.Append("\t\t\t\t\t\t\t\t\tTHEN RIGHT(@CCYPAIR1, 3) + ' - ' + LEFT(@CCYPAIR1, 3)\n");
                    sqlString.Append("\t\t\t\t\t\t\t\tELSE @CCYPAIR1\n");
                    sqlString.Append("\t\t\t\t\t\t\t\tEND AS CurrencyPair\n");
                    sqlString.Append("\t\t\t\t\t\tFROM ");
                    sqlString.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..CROSSDEF" + '\n' + DB_Com_Methods.WNLC());
                    sqlString.Append("\t\t\t\t\t\tWHERE CODE = @CCYPAIR1\n");
                    sqlString.Append("\t\t\t\t\t\t)\n");
                    sqlString.Append("\t\t\t\t\tAND CODE = @CCYPAIR1\n");
                    // ISNULL turns a missing leg into 0, so the product becomes 0 rather than
                    // NULL. For example, 1.111 × 150 ≈ 166.67, but a missing right leg gives 0.
                    sqlString.Append("\t\t\t\t), 0) * isnull((\n");
                    sqlString.Append("\t\t\t\tSELECT CASE ASSETORDER\n");
                    sqlString.Append("\t\t\t\t\t\tWHEN 'REVERSE'\n");
                    sqlString.Append("\t\t\t\t\t\t\tTHEN 1 / CurrencySpotRate\n");
                    sqlString.Append("\t\t\t\t\t\tELSE CurrencySpotRate\n");
                    sqlString.Append("\t\t\t\t\t\tEND AS LSpot\n");
                    sqlString.Append("\t\t\t\tFROM ");
                    sqlString.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..CROSSDEF" + '\n' + DB_Com_Methods.WNLC());
                    sqlString.Append("\t\t\t\t\t," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates" + "\n " + DB_Com_Methods.WNLC());
                    sqlString.Append("\t\t\t\tWHERE CurrencyPairMnemonic = (\n");
                    sqlString.Append("\t\t\t\t\t\tSELECT CASE ASSETORDER\n");
                    sqlString.Append("\t\t\t\t\t\t\t\tWHEN 'REVERSE'\n");
                    sqlString.Append("\t\t\t\t\t\t\t\t\tTHEN RIGHT(@CCYPAIR2, 3) + ' - ' + LEFT(@CCYPAIR2, 3)\n");
                    sqlString.Append("\t\t\t\t\t\t\t\tELSE @CCYPAIR2\n");
                    sqlString.Append("\t\t\t\t\t\t\t\tEND AS CurrencyPair\n");
                    sqlString.Append("\t\t\t\t\t\tFROM ");
                    sqlString.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..CROSSDEF" + '\n' + DB_Com_Methods.WNLC());
                    sqlString.Append("\t\t\t\t\t\tWHERE CODE = @CCYPAIR2\n");
                    sqlString.Append("\t\t\t\t\t\t)\n");
                    sqlString.Append("\t\t\t\t\tAND CODE = @CCYPAIR2\n");
                    sqlString.Append("\t\t\t\t), 0)\n");
                    sqlString.Append("\t\t)");
                    if (applySpotSpreads)
                    {
                        sqlString.Append(" + (\n");
                        sqlString.Append("\t\tSELECT ISNULL(misc2, 0)\n");
                        sqlString.Append("\t\tFROM ");
                        sqlString.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..CROSSDEF" + '\n' + DB_Com_Methods.WNLC());
                        sqlString.Append("\t\tWHERE Code = @CCYPAIR\n");
                        sqlString.Append("\t\t) AS PAIR_BID_RATE\n");
                    }
                    else
                    {
                        sqlString.Append(" AS PAIR_BID_RATE\n");
                    }
                    // The ask repeats the bid's mid-rate expression exactly. Bid and ask differ
                    // only when spreads are on, by +misc2 and −misc2.
                    sqlString.Append("\t,(\n");
                    sqlString.Append("\t\tisnull((\n");
                    sqlString.Append("\t\t\t\tSELECT CASE ASSETORDER\n");
                    sqlString.Append("\t\t\t\t\t\tWHEN 'REVERSE'\n");
                    sqlString.Append("\t\t\t\t\t\t\tTHEN 1 / CurrencySpotRate\n");
                    sqlString.Append("\t\t\t\t\t\tELSE CurrencySpotRate\n");
                    sqlString.Append("\t\t\t\t\t\tEND AS LSpot\n");
                    sqlString.Append("\t\t\t\tFROM ");
                    sqlString.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..CROSSDEF" + '\n' + DB_Com_Methods.WNLC());
                    sqlString.Append("\t\t\t\t\t," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates" + "\n " + DB_Com_Methods.WNLC());
                    sqlString.Append("\t\t\t\tWHERE CurrencyPairMnemonic = (\n");
                    sqlString.Append("\t\t\t\t\t\tSELECT CASE ASSETORDER\n");
                    sqlString.Append("\t\t\t\t\t\t\t\tWHEN 'REVERSE'\n");
                    sqlString.Append("\t\t\t\t\t\t\t\t\tTHEN RIGHT(@CCYPAIR1, 3) + ' - ' + LEFT(@CCYPAIR1, 3)\n");
                    sqlString.Append("\t\t\t\t\t\t\t\tELSE @CCYPAIR1\n");
                    sqlString.Append("\t\t\t\t\t\t\t\tEND AS CurrencyPair\n");
                    sqlString.Append("\t\t\t\t\t\tFROM ");
                    sqlString.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..CROSSDEF" + '\n' + DB_Com_Methods.WNLC());
                    sqlString.Append("\t\t\t\t\t\tWHERE CODE = @CCYPAIR1\n");
                    sqlString.Append("\t\t\t\t\t\t)\n");
                    sqlString.Append("\t\t\t\t\tAND CODE = @CCYPAIR1\n");
                    sqlString.Append("\t\t\t\t), 0) * isnull((\n");
                    sqlString.Append("\t\t\t\tSELECT CASE ASSETORDER\n");
                    sqlString.Append("\t\t\t\t\t\tWHEN 'REVERSE'\n");
                    sqlString.Append("\t\t\t\t\t\t\tTHEN 1 / CurrencySpotRate\n");
                    sqlString.Append("\t\t\t\t\t\tELSE CurrencySpotRate\n");
                    sqlString.Append("\t\t\t\t\t\tEND AS LSpot\n");
                    sqlString.Append("\t\t\t\tFROM ");
                    sqlString.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..CROSSDEF" + '\n' + DB_Com_Methods.WNLC());
                    sqlString.Append("\t\t\t\t\t," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates" + "\n " + DB_Com_Methods.WNLC());
                    sqlString.Append("\t\t\t\tWHERE CurrencyPairMnemonic = (\n");
                    sqlString.Append("\t\t\t\t\t\tSELECT CASE ASSETORDER\n");
                    sqlString.Append("\t\t\t\t\t\t\t\tWHEN 'REVERSE'\n");
                    sqlString.Append("\t\t\t\t\t\t\t\t\tTHEN RIGHT(@CCYPAIR2, 3) + ' - ' + LEFT(@CCYPAIR2, 3)\n");
                    sqlString.Append("\t\t\t\t\t\t\t\tELSE @CCYPAIR2\n");
                    sqlString.Append("\t\t\t\t\t\t\t\tEND AS CurrencyPair\n");
                    sqlString.Append("\t\t\t\t\t\tFROM ");
                    sqlString.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..CROSSDEF" + '\n' + DB_Com_Methods.WNLC());
                    sqlString.Append("\t\t\t\t\t\tWHERE CODE = @CCYPAIR2\n");
                    sqlString.Append("\t\t\t\t\t\t)\n");
                    sqlString.Append("\t\t\t\t\tAND CODE = @CCYPAIR2\n");
                    sqlString.Append("\t\t\t\t), 0)\n");
                    sqlString.Append("\t\t)");
                    if (applySpotSpreads)
                    {
                        sqlString.Append("\t- (\n");
                        sqlString.Append("\t\tSELECT ISNULL(misc2, 0)\n");
                        sqlString.Append("\t\tFROM ");
                        sqlString.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..CROSSDEF" + '\n' + DB_Com_Methods.WNLC());
                        sqlString.Append("\t\tWHERE Code = @CCYPAIR\n");
                        sqlString.Append("\t\t) AS PAIR_ASK_RATE\n");
                    }
                    else
                    {
                        sqlString.Append(" AS PAIR_ASK_RATE\n");
                    }
                    // Here an empty table also returns -1, unlike the bid/ask branch.
                    SpotRateTable = DBAccConnSp.GetDataTable(sqlString.ToString(), spotParams);
                    if (SpotRateTable == null || SpotRateTable.Rows.Count == 0)
                    {
                        return -1;
                    }
                    else if (SpotRateTable != null)
                    {
                        if (SpotRateTable.Rows.Count > 0)
                        {
                            spot_Bid = Convert.ToDouble(SpotRateTable.Rows[0]["PAIR_BID_RATE"]);
                            spot_Ask = Convert.ToDouble(SpotRateTable.Rows[0]["PAIR_ASK_RATE"]);
                        }
                    }
                }

                // Reached after either branch has filled the outputs, or, in the bid/ask branch,
                // after an empty result.
                return 1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clearing the locals has no effect on the database. The accessor is never
                // explicitly closed here.
                DBAccConnSp = null;
                SpotRateTable = null;
                sqlString = null;
            }
        }

        /// <summary>
        /// Replaces one asset's stored paths for a note and scenario. Each SpotArray entry is one
        /// scenario's comma-separated spots by day. The method inserts one row per day from 0 to
        /// tenor inclusive, with one Scenario column per entry. At most eight entries fit the eight
        /// Scenario columns. Each entry needs at least tenor + 1 values, otherwise the index into
        /// the split array is out of range. DateString and TemplateName are not read.
        /// </summary>
        public bool UpdateSimulatedSpotDataV2(string noteMasterID, string asset, string[] SpotArray,
            string outputSummary, int tenor, int scenario_no, string allScenarioDetails,
            double initialSpot, string DateString, string TemplateName, bool historyFlag, bool AbsoluteSpot, string[] percentageSpot)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                // The DELETE runs only if any row for the asset exists, for any note. It removes
                // rows for this note and scenario number, plus rows with a NULL scenario number.
                strSQL.AppendLine("IF EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Simulated_Spot_Paths" + DB_Com_Methods.WNLC());
                strSQL.AppendLine("WHERE Asset = @asset)");
                strSQL.AppendLine("BEGIN");
                strSQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Simulated_Spot_Paths " + DB_Com_Methods.WRLC());
                strSQL.AppendLine("WHERE Note_Master_ID = @noteMasterID " +
                    " AND Asset = @asset AND (Scenario_No = @scenario_no OR Scenario_No IS NULL)");
                strSQL.AppendLine("END");

                int maxTenor = tenor;
                // The bound is inclusive, so tenor = 3 inserts days 0, 1, 2 and 3, which is four
                // rows.
                for (int i = 0; i <= maxTenor; i++)
                {
                    strSQL.AppendLine("INSERT INTO");
                    strSQL.AppendLine("" + PELRORIO_DBN.Instance().CommonDBName + "..Simulated_Spot_Paths");
                    strSQL.AppendLine("(Note_Master_Id,");
                    strSQL.AppendLine("Asset,");
                    strSQL.AppendLine("SimulationDay,");
                    strSQL.AppendLine("Scenario1,");
                    strSQL.AppendLine("Scenario2,");
                    strSQL.AppendLine("Scenario3,");
                    strSQL.AppendLine("Scenario4,");
                    strSQL.AppendLine("Scenario5,");
                    strSQL.AppendLine("Scenario6,");
                    strSQL.AppendLine("Scenario7,");
                    strSQL.AppendLine("Scenario8,");
                    strSQL.AppendLine("Updated_at,");
                    strSQL.AppendLine("Scenario_Summary,");
                    strSQL.AppendLine("Scenario_No,");
                    strSQL.AppendLine("Scenario_CurveName)");
                    strSQL.AppendLine("VALUES");
                    strSQL.AppendLine("(@noteMasterID, @asset, " + i.ToString() + ", ");
                    double val = 0.0;
                    // AbsoluteSpot stores the raw spot values. Both historyFlag branches are
                    // identical here.
                    if (AbsoluteSpot)
                    {
                        for (int j = 0; j <= SpotArray.Length - 1; j++)
                        {
                            if (historyFlag)
                            {
                                val = Convert.ToDouble(SpotArray[j].Split(',')[i]);
                            }
                            else
                            {
                                val = Convert.ToDouble(SpotArray[j].Split(',')[i]);
                            }
                            strSQL.AppendLine(val.ToString() + ",");
                            // percentageSpot is filled in place. Each element collects every value
                            // written for its scenario, each followed by a comma. The array must
                            // be at least as long as SpotArray.
                            percentageSpot[j] = percentageSpot[j] + Convert.ToString(val) + ",";
                            if (i == maxTenor)
                            {
                                percentageSpot[j].TrimEnd(',');
                            }
                        }
                    }
                    else
                    {
                        for (int j = 0; j <= SpotArray.Length - 1; j++)
                        {
                            if (historyFlag)
                            {
                                // With history, each day is a percentage of that scenario's own
                                // day-0 value. For "100,105,98", day 1 stores 105 × 100 / 100 =
                                // 105.
                                val = (Convert.ToDouble(SpotArray[j].Split(',')[i]) * 100.00) / Convert.ToDouble(SpotArray[j].Split(',')[0]);
                            }
                            else
                            {
                                // Without history, the base is initialSpot for every scenario.
                                // With initialSpot 50, a spot of 55 stores 110.
                                val = (Convert.ToDouble(SpotArray[j].Split(',')[i]) * 100.00) / Convert.ToDouble(initialSpot);
                            }
                            strSQL.AppendLine(val.ToString() + ",");
                            percentageSpot[j] = percentageSpot[j] + Convert.ToString(val) + ",";
                            if (i == maxTenor)
                            {
                                percentageSpot[j].TrimEnd(',');
                            }
                        }
                    }

                    // Pads the unused Scenario columns with 0 up to Scenario8, so every INSERT
                    // supplies 14 values.
                    for (int j = SpotArray.Length; j <= 7; j++)
                    {
                        strSQL.AppendLine("0,");
                    }
                    // Updated_at stores today's date without time. By position, @scenarioDetails
                    // fills Scenario_CurveName.
                    strSQL.AppendLine("convert(Date,getdate()), @outputSummary, " +
                        "@scenario_no, @scenarioDetails)");
                }

                // The parameters are bound once and shared by the DELETE and every INSERT in the
                // batch.
                ParamList.Add(oConn.GetINParameter("@asset", asset, DbType.String));
                ParamList.Add(oConn.GetINParameter("@noteMasterID", noteMasterID, DbType.String));
                ParamList.Add(oConn.GetINParameter("@scenario_no", scenario_no.ToString(),
                    DbType.String));
                ParamList.Add(oConn.GetINParameter("@outputSummary", outputSummary, DbType.String));
                ParamList.Add(oConn.GetINParameter("@scenarioDetails", allScenarioDetails,
                    DbType.String));

                // The DELETE and all INSERTs go to the server as one batch text. The method
                // returns the accessor's result.
                return oConn.ExecuteSQL(strSQL.ToString(), ParamList.ToArray());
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
        /// Replaces one asset's stored paths for a note and scenario, tagging rows with Updated_By.
        /// Each scenariosArray entry is one scenario's comma-separated spots. The day count comes
        /// from the first entry's length, not from tenor. Every value is stored as a percentage of
        /// its own scenario's day-0 value, so day 0 is always 100. At most eight entries fit the
        /// Scenario columns.
        /// </summary>
        public bool UpdateSimulatedSpotData(string noteMasterID, string asset, string[] scenariosArray,
            string outputSummary, string AutocallDay, int tenor, int scenario_no, string scenarioDetails,
            double initialSpot, string DateString, string Scenario_CurveName, string TemplateName, bool historyFlag, bool AbsoluteSpot, bool RFQTradeMode, string UserID)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                strSQL.AppendLine(" Declare @privateFlag nvarchar(10)");

                strSQL.AppendLine("IF EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName +
                    "..Simulated_Spot_Paths" + DB_Com_Methods.WNLC());
                strSQL.AppendLine("WHERE Asset = @asset)");
                strSQL.AppendLine("BEGIN");

                // Reads the private flag for the template of this note. Only a value other than
                // NULL or 'N' keeps the delete limited to the caller's own rows.
                strSQL.AppendLine("   select @privateFlag = dbo.Read_private_what_if_flag((select template_id from Note_master with(nolock) where Note_master_id = @NoteMasterID))");
                strSQL.AppendLine("IF isnull(@privateFlag,'N')= 'N'");
                strSQL.AppendLine("  begin");
                // Clearing @UserID widens the delete to all users. It also carries into the later
                // INSERTs, whose Updated_By then becomes NULL. This happens only when the IF
                // EXISTS block ran.
                strSQL.AppendLine("      set @UserID = null");
                strSQL.AppendLine(" end");
                strSQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Simulated_Spot_Paths " + DB_Com_Methods.WRLC());

                // An empty or NULL @UserID matches every row, so passing an empty UserID also
                // deletes rows of all users.
                strSQL.AppendLine("WHERE Note_Master_ID = @noteMasterID " +
                    " AND Asset = @asset AND (Scenario_No = @scenario_no OR Scenario_No IS NULL)" +
                    " AND (Updated_By = @UserID OR isnull(@UserID, '') = '')");
                strSQL.AppendLine("END");

                // Every other entry must have at least as many values as the first. "200,210,190"
                // gives three rows, for days 0 to 2.
                int maxTenor = scenariosArray[0].Split(',').Length;

                for (int i = 0; i < maxTenor; i++)
                {
                    strSQL.AppendLine("INSERT INTO");
                    strSQL.AppendLine("" + PELRORIO_DBN.Instance().CommonDBName + "..Simulated_Spot_Paths");
                    strSQL.AppendLine("(Note_Master_Id,");
                    strSQL.AppendLine("Asset,");
                    strSQL.AppendLine("SimulationDay,");
                    strSQL.AppendLine("Scenario1,");
                    strSQL.AppendLine("Scenario2,");
                    strSQL.AppendLine("Scenario3,");
                    strSQL.AppendLine("Scenario4,");
                    strSQL.AppendLine("Scenario5,");
                    strSQL.AppendLine("Scenario6,");
                    strSQL.AppendLine("Scenario7,");
                    strSQL.AppendLine("Scenario8,");
                    strSQL.AppendLine("Updated_at,");
                    strSQL.AppendLine("Scenario_Summary,");
                    strSQL.AppendLine("AutocallDay,");
                    strSQL.AppendLine("Scenario_No,");
                    strSQL.AppendLine("Scenario_CurveName,");
                    strSQL.AppendLine("Updated_By)");
                    strSQL.AppendLine("VALUES");
                    strSQL.AppendLine("(@noteMasterID, @asset, " + i.ToString() + ", ");
                    double val = 0.0;
                    for (int j = 0; j <= scenariosArray.Length - 1; j++)
                    {
                        // For "200,210", day 1 stores 210 × 100 / 200 = 105. A day-0 value of 0
                        // makes the double division give Infinity or NaN.
                        val = (Convert.ToDouble(scenariosArray[j].Split(',')[i]) * 100.00) / Convert.ToDouble(scenariosArray[j].Split(',')[0]);

                        strSQL.AppendLine(val.ToString() + ",");
                    }

                    // Pads the remaining Scenario columns with 0 up to Scenario8.
                    for (int j = scenariosArray.Length; j <= 7; j++)
                    {
                        strSQL.AppendLine("0,");
                    }

                    // Unlike the other update method, Updated_at keeps the full date and time.
                    strSQL.AppendLine("CONVERT(DATETIME,GETDATE()), @outputSummary, @AutocallDay, @scenario_no, @scenarioDetails, @UserID)");
                }

                ParamList.Add(oConn.GetINParameter("@asset", asset, DbType.String));
                ParamList.Add(oConn.GetINParameter("@noteMasterID", noteMasterID, DbType.String));
                ParamList.Add(oConn.GetINParameter("@scenario_no", scenario_no.ToString(),
                    DbType.String));
                ParamList.Add(oConn.GetINParameter("@outputSummary", outputSummary, DbType.String));
                ParamList.Add(oConn.GetINParameter("@AutocallDay", AutocallDay, DbType.String));
                ParamList.Add(oConn.GetINParameter("@scenarioDetails", scenarioDetails, DbType.String));
                // UserID is bound as given and may be reset to NULL inside the batch by the
                // private-flag check.
                ParamList.Add(oConn.GetINParameter("@UserID", UserID, DbType.String));

                return oConn.ExecuteSQL(strSQL.ToString(), ParamList.ToArray());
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
        /// Returns, as text, the scalar from the database function Get_Vol_from_indexhistory for
        /// the given date and underlying. Both values are passed as strings.
        /// </summary>
        public string GenerateVolfromIndex(string CurrentDate, string underlying)
        {
            try
            {
                string val = string.Empty;
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();
                strSQL.AppendLine("select " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Get_Vol_from_indexhistory(");
                strSQL.AppendLine("@CurrentDate,");
                strSQL.AppendLine("@Underlying)");
                ParamList.Add(oConn.GetINParameter("@CurrentDate", CurrentDate, DbType.String));
                ParamList.Add(oConn.GetINParameter("@Underlying", underlying, DbType.String));
                val = oConn.ExecuteStringScalar(strSQL.ToString(), ParamList.ToArray(), "");


                // An empty result is returned as "0.0", so callers always get text they can parse
                // as a number.
                if (val == "")
                {
                    val = "0.0";
                    return val;
                }


                return val;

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
        /// Looks up the QuotedAgainst value of an equity asset in AssetDef. It uses the
        /// definition-database accessor, unlike the other methods here.
        /// </summary>
        public string GetCurrencyForAsset(string strAsset)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                ParamList = new List<IDbDataParameter>();

                // DISTINCT collapses duplicate rows. The scalar call returns a single value, and
                // "" is its fallback argument.
                strSQL.Append("SELECT DISTINCT(QuotedAgainst) FROM  " + PELRORIO_DBN.Instance().DefinitionDBName +
                    "..AssetDef ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("WHERE Code = @Asset AND TypeAsset = 'EQ'");
                ParamList.Add(oConn.GetINParameter("@Asset", strAsset, DbType.String));


                return oConn.ExecuteStringScalar(strSQL.ToString(), ParamList.ToArray(), "");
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

        public DataTable GetHestonParameters(string assetList, string currentDate)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                strSQL.Append("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName +
                    "..Heston_Parameters ").AppendLine(DB_Com_Methods.WNLC());
                // Converting both sides to DATE ignores time of day. The server converts the
                // currentDate string, so its format must be one the server can read.
                strSQL.Append("WHERE CONVERT(DATE,Trade_Date) = CONVERT(DATE,@CurrentDate) AND Market in (@Asset)");
                ParamList.Add(oConn.GetINParameter("@Asset", assetList, DbType.String));
                ParamList.Add(oConn.GetINParameter("@CurrentDate", currentDate, DbType.String));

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
    }
}
