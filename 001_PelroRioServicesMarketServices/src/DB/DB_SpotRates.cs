/*
 * Reads and writes spot-rate and board-rate data for the market services layer by building T-SQL
 * text against CrossDef, RatesBoardRates, RatesSpotBidAsk, RatesSpotRates, the index tables and
 * the bid/ask views. Read methods return a DataTable, or null when the query returns no rows or
 * throws. Write methods insert or update one request element inside an accessor transaction and
 * copy row images into log tables through the two audit helpers. The instance fields oConn, oConn1
 * and parameters are shared by every method. A write method therefore reuses whatever accessor an
 * earlier call left in oConn, and the audit helpers replace the parameters list, so callers
 * rebuild it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.Services.MarketServices.DataContract;
using System.Text;
using System.Data.SqlClient;
using System.Security.AccessControl;
using Microsoft.VisualBasic;

namespace PelroRio.Services.MarketServices.DB
{
    /// <summary>
    /// Every method writes the shared oConn and parameters fields, so two calls running at once on
    /// one instance would overwrite each other's accessor and parameter list; each call should get
    /// its own instance or run one at a time.
    /// </summary>
    [Serializable()]
    internal class DB_SpotRates
    {
        /// <summary>
        /// Builder used only by DB_GetRateSetCodeDetails, which sets it to null in its finally
        /// block; DB_RatesViewerDetails declares its own local builder with the same name, so this
        /// field is not touched there.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Current database accessor. Read methods assign a fresh accessor for the database they
        /// query. Write methods and the audit helpers create a RatesDBName accessor only when this
        /// is null, otherwise they keep whatever is already stored. Some success paths set it back
        /// to null.
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// Second accessor, opened lazily against CollateralDBName by the collateral update path
        /// and kept for later calls on the same instance; it is not cleared anywhere in this class.
        /// </summary>
        IFINIQDBAccess oConn1;

        /// <summary>
        /// Static slot that GetInstance overwrites on every call, so it only ever refers to the
        /// most recently created object.
        /// </summary>
        private static DB_SpotRates _Instance = null;
        /// <summary>
        /// Parameter list shared across methods. Each query or statement fills it before execution,
        /// and both audit helpers replace it with a new list, which is why the update paths start a
        /// new list after calling them.
        /// </summary>
        List<System.Data.IDbDataParameter> parameters;

        /// <summary>
        /// Creates a new DB_SpotRates on every call instead of returning a cached one, so callers
        /// that each call this get separate objects with separate connection and parameter fields.
        /// </summary>
        internal static DB_SpotRates GetInstance()
        {
            try
            {
                _Instance = new DB_SpotRates();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _Instance;
        }

        /// <summary>
        /// Function to Get RateSetCode Details
        /// </summary>
        /// <returns>DataTable with the RateSetCode columns</returns>
        internal DataTable DB_GetRateSetCodeDetails()
        {
            try
            {
                // The named table is replaced by the accessor's result below; the name given here
                // does not reach the caller.
                var DbtblCurrDtls = new DataTable("RateSetCode");
                SQL = new StringBuilder();

                // Accessor for the common database; the query below also names that database
                // explicitly before the table, so the text runs the same whichever database the
                // connection defaults to.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                // Returns the id and display name of each rate set, sorted alphabetically by
                // display name; WITH(NOLOCK) lets the read proceed without waiting on locks held
                // by writers, at the cost of possibly seeing uncommitted rows.
                SQL.AppendLine("select Fxrateset_id,fxrateset_DisplayName from " + PELRORIO_DBN.Instance().CommonDBName + "..FX_RateSet_Master  WITH(NOLOCK) ORDER BY fxrateset_DisplayName ASC");

                DbtblCurrDtls = oConn.GetDataTable(SQL.ToString());
                // An empty result is turned into null rather than an empty table, so callers must
                // test for null before reading Rows.
                if (DbtblCurrDtls.Rows.Count > 0)
                {
                    return DbtblCurrDtls;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clearing oConn here means a write method called afterwards on the same instance
                // finds it null and opens its own RatesDBName accessor instead of reusing this
                // common-database one.
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns board-rate rows for one rate set. When UseSpotTwoWayQuote starts with Y, the
        /// result is a union of cross pairs priced from two USD legs and direct pairs read as
        /// stored. Otherwise it is a flat CrossDef list with left-joined rate columns. Any
        /// exception is caught and turns into a null return, the same as an empty result.
        /// </summary>
        internal DataTable DB_SpotRatesTHBDetails(string I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, string strUseAdditionalColumnsInRealTimeSpotRate, string strShowSubstactedBidAskOnSpotRate, string UseSpotTwoWayQuote, string strrateset)
        {
            string strSQL = "";
            string strSQL1 = "";
            string strSQLToExecute = "";
            // strMonitor is set to an empty string and not changed again, so every CASE that
            // compares it with 'B' falls to its ELSE branch.
            string strMonitor = "";
            try
            {
                DataTable DbtblCurrDtls = new DataTable("ds");
                // The accessor opens against DefinitionDBName, but every table in the text carries
                // an explicit database prefix, so the rates tables are still reached.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                //   ' ---Cross pair rates 
                strSQL = "";
                // New list for this call; the rate set value is added three times under different
                // names because each placeholder in the text needs its own parameter even though
                // all three carry the same value.
                parameters = new List<IDbDataParameter>();
                strSQL = "SELECT\r\n";
                // Emits the monitor value as a literal column, so RESULT_BID_ASK is an empty
                // string on every cross row.
                strSQL = strSQL + "'" + strMonitor + "' AS RESULT_BID_ASK,\r\n";
                strSQL = strSQL + " LCY_RATE =\r\n";
                // Because the compared literal is empty, CASE '' WHEN 'B' does not match and
                // LCY_RATE takes the ask side: RIGHT_ASK_RATE when Ask_Flip is 'Y', LEFT_ASK_RATE
                // otherwise.
                strSQL = strSQL + " CASE '" + strMonitor + "'\r\n";
                strSQL = strSQL + " WHEN 'B'\r\n";
                strSQL = strSQL + " THEN CASE Bid_Flip WHEN 'Y' THEN RIGHT_BID_RATE ELSE LEFT_BID_RATE END\r\n";
                strSQL = strSQL + " ELSE CASE Ask_Flip WHEN 'Y' THEN RIGHT_ASK_RATE ELSE LEFT_ASK_RATE END\r\n";
                strSQL = strSQL + " END,\r\n";
                // RCY_RATE derives the other currency's rate from the computed pair rate and one
                // leg. The 'B' branch is written out but is not reached while the monitor value is
                // empty.
                strSQL = strSQL + " RCY_RATE =\r\n";
                strSQL = strSQL + " CASE '" + strMonitor + "'\r\n";
                strSQL = strSQL + " WHEN 'B' THEN\r\n";
                // In the flipped case the right leg is multiplied by the pair rate, for example
                // right bid 1.25 times pair bid 29.2 gives 36.5; unflipped methods divide instead,
                // according to the third letter of the method code.
                strSQL = strSQL + " CASE Bid_Flip WHEN 'Y' THEN RIGHT_BID_RATE * PAIR_BID_RATE\r\n";
                strSQL = strSQL + " Else\r\n";
                strSQL = strSQL + " Case Bid_Calculation_Divide_Multiply\r\n";
                // COALESCE turns a null rate into an empty string and CONVERT(FLOAT,'') yields 0
                // in SQL Server, so a null or zero divisor returns '0' instead of raising a
                // divide-by-zero error.
                strSQL = strSQL + " WHEN 'M' THEN CASE WHEN CONVERT(FLOAT,coalesce(LEFT_BID_RATE,'')) =0  THEN \r\n";
                strSQL = strSQL + " '0'\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " PAIR_BID_RATE / LEFT_BID_RATE \r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " ELSE\r\n";
                // Same guard for the other division direction, where the pair rate is the divisor:
                // with LEFT_BID_RATE 36.5 and PAIR_BID_RATE 29.2 the result is 1.25, and a zero or
                // null pair rate returns '0'.
                strSQL = strSQL + " CASE WHEN CONVERT(FLOAT,(coalesce(PAIR_BID_RATE,'')))=0 THEN \r\n";
                strSQL = strSQL + "'0'";
                strSQL = strSQL + " ELSE LEFT_BID_RATE / PAIR_BID_RATE  End\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " Else\r\n";
                // The ask branch mirrors the bid branch with ask columns; note it selects on
                // Bid_Calculation_Divide_Multiply, so the bid method's third letter decides
                // between multiply and divide here.
                strSQL = strSQL + " CASE Ask_Flip WHEN 'Y' THEN RIGHT_ASK_RATE * PAIR_ASK_RATE\r\n";
                strSQL = strSQL + " Else\r\n";
                strSQL = strSQL + " Case Bid_Calculation_Divide_Multiply\r\n";
                strSQL = strSQL + " WHEN 'M' THEN CASE WHEN CONVERT(FLOAT,coalescE(LEFT_ASK_RATE,'')) =0  THEN \r\n";
                strSQL = strSQL + " '0'\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " PAIR_ASK_RATE / LEFT_ASK_RATE \r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " ELSE CASE WHEN CONVERT(FLOAT,coAlesce(PAIR_ASK_RATE,'')) =0 THEN \r\n";
                strSQL = strSQL + " 0\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " LEFT_ASK_RATE / PAIR_ASK_RATE \r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " END,\r\n";
                // Passes every column of the derived table through after the three computed
                // columns, which is what fixes the column order the second half of the union must
                // match.
                strSQL = strSQL + " CR.*\r\n";
                strSQL = strSQL + " From\r\n";
                strSQL = strSQL + " (\r\n";
                strSQL = strSQL + " SELECT\r\n";
                // The flip flag depends only on the first letter of the method code: LADRB starts
                // with L and gives 'N', RBDLA starts with R and gives 'Y'.
                strSQL = strSQL + " case left(Bid_Calculation_Method, 1) when 'L' then 'N' else 'Y' end as Bid_Flip,\r\n";
                strSQL = strSQL + " case left(Ask_Calculation_Method, 1) when 'L' then 'N' else 'Y' end as Ask_Flip,\r\n";
                strSQL = strSQL + " CD.Code, CD.ID,CD.Assetorder,CD.QuoteType,CD.DisplayPriority,CD.Misc3,\r\n";
                // DATEDIFF(SECOND, RR, LR) is positive when the left leg was updated later, so the
                // row reports the more recent of the two legs' update times.
                strSQL = strSQL + "CASE WHEN DATEDIFF(SECOND, RR.RBR_Updated_At,LR.RBR_Updated_At ) > 0 THEN LR.RBR_Updated_At ELSE RR.RBR_Updated_At END AS [RBR_Updated_At],\r\n";
                strSQL = strSQL + "  RR.RBR_Updated_By,RR.RBR_RateSetName,RR.RBR_Mid_Unverified, \r\n";
                // PAIR_BID_RATE is built in four stages: the method formula on the two legs, ROUND
                // to CD.decimalrate, an optional spread, then STR with width 50 and decimalrate
                // decimals, with LTRIM removing the padding. For example, left ask 36.5 over right
                // bid 1.25 under LADRB at 4 decimals gives "29.2000".
                strSQL = strSQL + " PAIR_BID_RATE = LTRIM(STR(convert(float,(CASE Bid_Calculation_Method\r\n";
                // Division methods test the divisor for 0, empty or null first and return 0
                // rounded to the pair's decimals, so a missing leg quote yields a zero rate rather
                // than an error.
                strSQL = strSQL + " WHEN 'LADRB' THEN  CASE WHEN (RR.RBR_BID = 0 OR RR.RBR_BID='' OR RR.RBR_BID is null)\r\n";
                strSQL = strSQL + " THEN ROUND(0, CD.decimalrate)\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " ROUND(LR.RBR_ASK / RR.RBR_BID, CD.decimalrate)\r\n";
                strSQL = strSQL + " End\r\n";
                // The multiply method needs no guard because nothing is divided; a null leg makes
                // the product null, and STR of null stays null.
                strSQL = strSQL + " WHEN 'LBMRB' THEN ROUND(LR.RBR_BID * RR.RBR_BID, CD.decimalrate)\r\n";
                strSQL = strSQL + " WHEN 'RBDLA' THEN CASE  WHEN (LR.RBR_ASK=0 OR LR.RBR_ASK='' OR LR.RBR_ASK IS NULL) THEN\r\n";
                strSQL = strSQL + " ROUND(0, CD.decimalrate)\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " ROUND(RR.RBR_BID / LR.RBR_ASK, CD.decimalrate)\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " WHEN 'LBDRA' THEN CASE WHEN (RR.RBR_ASK=0 OR RR.RBR_ASK='' OR RR.RBR_ASK IS NULL) THEN\r\n";
                strSQL = strSQL + " ROUND(0, CD.decimalrate)\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " ROUND(LR.RBR_BID / RR.RBR_ASK, CD.decimalrate)\r\n";
                strSQL = strSQL + " End\r\n";
                // With the flag set to Y, CD.misc2 is added to the bid. The spread is skipped when
                // either right-leg quote is zero, empty or null. Example: bid 29.2 with misc2 0.05
                // becomes 29.25 before formatting.
                if (strShowSubstactedBidAskOnSpotRate == "Y")
                {
                    strSQL = strSQL + " END + (CASE WHEN (RR.RBR_ASK=0 OR RR.RBR_ASK='' OR RR.RBR_ASK IS NULL OR RR.RBR_BID=0 OR RR.RBR_BID='' OR RR.RBR_BID IS NULL) THEN 0 ELSE CONVERT(FLOAT,CD.misc2) END))),50,Convert(int,CD.decimalrate))),\r\n";
                }
                else
                {
                    // Adding a literal 0 keeps the same closing parentheses as the spread version,
                    // so the two branches can share the opening text above.
                    strSQL = strSQL + " END + (0))),50,Convert(int,CD.decimalrate))),\r\n";
                }
                strSQL = strSQL + " \r\n";
                // The ask calculation recognises LBDRA, LADRB, LAMRA and RADLB; any other
                // Ask_Calculation_Method leaves the CASE without a match, and the result is null.
                strSQL = strSQL + " PAIR_ASK_RATE =LTRIM(STR(convert(float, (CASE Ask_Calculation_Method\r\n";
                strSQL = strSQL + " WHEN 'LBDRA' THEN CASE WHEN (RR.RBR_ASK=0 OR RR.RBR_ASK='' OR RR.RBR_ASK IS NULL) THEN\r\n";
                strSQL = strSQL + " ROUND(0, CD.decimalrate)\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " ROUND(LR.RBR_BID / RR.RBR_ASK, CD.decimalrate)\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " WHEN 'LADRB' THEN CASE WHEN (RR.RBR_BID=0 OR RR.RBR_BID='' OR RR.RBR_BID IS NULL) THEN\r\n";
                strSQL = strSQL + " ROUND(0, CD.decimalrate)\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " ROUND(LR.RBR_ASK / RR.RBR_BID, CD.decimalrate)\r\n";
                strSQL = strSQL + " End\r\n";
                // The ask multiply method multiplies the two ask quotes, mirroring the bid
                // multiply method above.
                strSQL = strSQL + " WHEN 'LAMRA' THEN ROUND(LR.RBR_ASK * RR.RBR_ASK, CD.decimalrate)\r\n";
                strSQL = strSQL + " WHEN 'RADLB' THEN CASE WHEN (LR.RBR_BID=0 OR LR.RBR_BID='' OR LR.RBR_BID IS NULL) THEN\r\n";
                strSQL = strSQL + " ROUND(0, CD.decimalrate)\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " ROUND(RR.RBR_ASK / LR.RBR_BID, CD.decimalrate)\r\n";
                strSQL = strSQL + " End\r\n";
                // On the ask side the spread is subtracted rather than added. Example: ask 29.4
                // with misc2 0.05 becomes 29.35, so with the flag set the shown bid/ask gap
                // narrows by twice misc2.
                if (strShowSubstactedBidAskOnSpotRate == "Y")
                {
                    strSQL = strSQL + " End - (CASE WHEN (RR.RBR_ASK=0 OR RR.RBR_ASK='' OR RR.RBR_ASK IS NULL OR RR.RBR_BID=0 OR RR.RBR_BID='' OR RR.RBR_BID IS NULL) THEN 0 ELSE CONVERT(FLOAT,CD.misc2) END))),50,Convert(int,CD.decimalrate))),\r\n";
                }
                else
                {
                    strSQL = strSQL + " End - (0))),50,Convert(int,CD.decimalrate))),\r\n";
                }
                strSQL = strSQL + " \r\n";
                // The four component columns expose which raw leg quotes fed the pair rate. A
                // method missing from a CASE gets null, because CASE without ELSE returns null.
                strSQL = strSQL + " LEFT_BID_RATE = (CASE Bid_Calculation_Method\r\n";
                strSQL = strSQL + " WHEN 'LADRB' THEN LR.RBR_ASK\r\n";
                strSQL = strSQL + " WHEN 'LBMRB' THEN LR.RBR_BID\r\n";
                strSQL = strSQL + " WHEN 'RBDLA' THEN RR.RBR_BID\r\n";
                strSQL = strSQL + " WHEN 'LBDRA' THEN LR.RBR_BID\r\n";
                strSQL = strSQL + " END),\r\n";
                strSQL = strSQL + " \r\n";
                // There is no LADRB entry for the right bid, so RIGHT_BID_RATE is null for that
                // method.
                strSQL = strSQL + " RIGHT_BID_RATE = (CASE Bid_Calculation_Method\r\n";
                strSQL = strSQL + " WHEN 'LBMRB' THEN RR.RBR_BID\r\n";
                strSQL = strSQL + " WHEN 'RBDLA' THEN LR.RBR_ASK\r\n";
                strSQL = strSQL + " WHEN 'LBDRA' THEN RR.RBR_ASK\r\n";
                strSQL = strSQL + " END),\r\n";
                strSQL = strSQL + " \r\n";
                // Same mapping idea on the ask side: the left component names the quote that is
                // multiplied or divided, the right component the other leg.
                strSQL = strSQL + " LEFT_ASK_RATE = (CASE Ask_Calculation_Method\r\n";
                strSQL = strSQL + " WHEN 'LBDRA' THEN LR.RBR_BID\r\n";
                strSQL = strSQL + " WHEN 'LADRB' THEN LR.RBR_ASK\r\n";
                strSQL = strSQL + " WHEN 'LAMRA' THEN LR.RBR_ASK\r\n";
                strSQL = strSQL + " WHEN 'RADLB' THEN RR.RBR_ASK\r\n";
                strSQL = strSQL + " End),\r\n";
                strSQL = strSQL + " \r\n";
                // There is no LBDRA entry for the right ask, so RIGHT_ASK_RATE is null for that
                // method.
                strSQL = strSQL + " RIGHT_ASK_RATE = (CASE Ask_Calculation_Method\r\n";
                strSQL = strSQL + " WHEN 'LADRB' THEN RR.RBR_BID\r\n";
                strSQL = strSQL + " WHEN 'LAMRA' THEN RR.RBR_ASK\r\n";
                strSQL = strSQL + " WHEN 'RADLB' THEN LR.RBR_BID End),\r\n";
                strSQL = strSQL + " \r\n";
                // The USD leg codes are returned so callers can show or look up the two legs a
                // cross was built from.
                strSQL = strSQL + " CD.Left_USD_Pair,\r\n";
                // The third letter of the method code marks multiply or divide: LBMRB gives 'M',
                // LADRB gives 'D'. RCY_RATE tests this letter against 'M'.
                strSQL = strSQL + " SUBSTRING(Bid_Calculation_Method, 3, 1) AS Bid_Calculation_Divide_Multiply,\r\n";
                strSQL = strSQL + " SUBSTRING(Ask_Calculation_Method, 3, 1) AS Ask_Calculation_Divide_Multiply,\r\n";
                strSQL = strSQL + " CD.Right_USD_Pair\r\n";
                // Comma-joined tables with all join conditions in the WHERE clause. LR and RR are
                // two aliases of the same RatesBoardRates table, one for each USD leg.
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD with(nolock)  ,  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesBoardRates LR " + DB_Com_Methods.WNLC() + ",  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesBoardRates RR " + DB_Com_Methods.WNLC() + "\r\n";
                // Only CrossDef rows flagged AssetCross='Y' are priced from two legs here; the
                // direct-pair half below takes 'N'.
                strSQL = strSQL + " WHERE CD.AssetCross='Y'\r\n";
                // Both legs must come from the requested rate set, so a cross is returned only
                // when both leg rows exist in that set.
                strSQL = strSQL + " AND RR.RBR_RateSetID = @strrateset\r\n";
                parameters.Add(oConn.GetINParameter("@strrateset", strrateset, DbType.String));
                strSQL = strSQL + " AND LR.RBR_RateSetID = @strratesetLR \r\n";
                parameters.Add(oConn.GetINParameter("@strratesetLR", strrateset, DbType.String));
                // UPPER makes the test case-insensitive, so 'Standard' and 'STANDARD' both pass.
                strSQL = strSQL + " AND UPPER(CD.AssetOrder)= 'STANDARD'\r\n";
                // These two equalities bind LR to the left USD pair and RR to the right USD pair
                // of each cross definition.
                strSQL = strSQL + " AND CD.Left_USD_Pair = LR.CurrencyPairMnemonic \r\n";
                strSQL = strSQL + " AND CD.Right_USD_Pair=RR.CurrencyPairMnemonic \r\n";
                strSQL = strSQL + " AND CD.ActivationFlag = 1 \r\n";

                // Only EQ and FX narrow by market type; any other value, including ALL or empty,
                // leaves every market in.
                if (P_strAssetFilterType == "EQ")
                {
                    strSQL = strSQL + " AND CD.TypeMarket='EQ' ";
                }
                else if (P_strAssetFilterType == "FX")
                {
                    strSQL = strSQL + " AND CD.TypeMarket='FX' ";
                }
                // The search text is wrapped in % on both sides for a contains match, for example
                // "THB" becomes "%THB%". The parameter is added here once and reused by the later
                // halves that name @I_SearchString.
                if (!string.IsNullOrEmpty(Strings.Trim(I_SearchString)))
                {
                    strSQL = strSQL + " AND CD.Code LIKE @I_SearchString";
                    parameters.Add(oConn.GetINParameter("@I_SearchString", "%" + I_SearchString + "%", DbType.String));
                }
                // Closes the derived table opened after CR.*; the outer select reads it as CR.
                strSQL = strSQL + " ) as CR";

                //   ' -----Pair rates
                strSQL1 = "";
                // The direct-pair half must supply the same number of columns in the same order as
                // the cross half, because UNION matches columns by position and takes column names
                // from the first query.
                strSQL1 = strSQL1 + " SELECT \r\n";
                strSQL1 = strSQL1 + "  '" + strMonitor + "',\r\n";
                // The two NULLs stand in for LCY_RATE and RCY_RATE, which only apply to crosses.
                strSQL1 = strSQL1 + " NULL, NULL,\r\n";
                // The raw method codes occupy the Bid_Flip and Ask_Flip positions, so in direct
                // rows those columns carry the method codes instead of Y/N flags.
                strSQL1 = strSQL1 + " Bid_Calculation_Method, Ask_Calculation_Method,\r\n";
                strSQL1 = strSQL1 + " CD.code, CD.ID,CD.AssetOrder,CD.QuoteType,CD.DisplayPriority,CD.Misc3,R.RBR_Updated_At,R.RBR_Updated_By,R.RBR_RateSetName,R.RBR_Mid_Unverified,\r\n";
                if (strShowSubstactedBidAskOnSpotRate == "Y")
                {
                    // With the spread flag, misc2 is added to the bid unless the bid is null or
                    // zero; the ask is rounded first and misc2 subtracted, with the same zero
                    // test.
                    strSQL1 = strSQL1 + " LTRIM(STR(Convert(float,R.RBR_BID + (CASE WHEN CONVERT(FLOAT,coalesce(RBR_BID,'')) =0.0 THEN 0.0 ELSE CD.misc2 END)),50,Convert(int,CD.decimalrate))) [PAIR_BID_RATE],\r\n";
                    strSQL1 = strSQL1 + " LTRIM(STR(Convert(float,ROUND(R.RBR_ASK, CD.decimalrate)- (CASE WHEN CONVERT(FLOAT,coalesce(RBR_ASK,'')) =0.0 THEN 0.0 ELSE CD.misc2 END)),50,Convert(int,CD.decimalrate))) [PAIR_ASK_RATE]\r\n";
                }
                else
                {
                    // Without the flag, the stored quotes are only formatted to the pair's
                    // decimals.
                    strSQL1 = strSQL1 + " LTRIM(STR(convert(float,R.RBR_BID),50,Convert(int,CD.decimalrate)))  [PAIR_BID_RATE] ,\r\n";
                    strSQL1 = strSQL1 + " LTRIM(STR(convert(float,R.RBR_ASK),50,Convert(int,CD.decimalrate))) [PAIR_ASK_RATE] \r\n";
                }
                // Eight NULLs fill the trailing cross-only columns: the four leg components, the
                // two USD pair codes and the two divide/multiply letters. This brings the count to
                // 25 columns in both halves.
                strSQL1 = strSQL1 + " ,NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL\r\n";
                strSQL1 = strSQL1 + " FROM  " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD  with(nolock), " + PELRORIO_DBN.Instance().RatesDBName + "..RatesBoardRates R " + DB_Com_Methods.WNLC() + "\r\n";

                // AssetCross='N' selects pairs that carry their own quotes; direct rows are
                // matched to RatesBoardRates by their own code rather than through legs.
                strSQL1 = strSQL1 + " WHERE CD.AssetCross = 'N'\r\n";
                // Third copy of the rate set value under its own name, because this half has its
                // own placeholder.
                strSQL1 = strSQL1 + " AND RBR_RateSetID = @strratesetPair\r\n";
                parameters.Add(oConn.GetINParameter("@strratesetPair", strrateset, DbType.String));
                strSQL1 = strSQL1 + " AND UPPER(CD.AssetOrder) = 'STANDARD' \r\n";
                strSQL1 = strSQL1 + " AND CD.Code = R.CurrencyPairMnemonic\r\n";

                if (P_strAssetFilterType == "EQ")
                {
                    strSQL1 = strSQL1 + " AND CD.TypeMarket = 'EQ' ";
                }
                else if (P_strAssetFilterType == "FX")
                {
                    strSQL1 = strSQL1 + " AND CD.TypeMarket = 'FX' ";

                }
                // Rows with TypeAsset 'BS' or empty are excluded; a null TypeAsset is excluded as
                // well, since a comparison with null is not true.
                strSQL1 = strSQL1 + " AND ( CD.TypeAsset <> 'BS' AND  CD.TypeAsset <> '')";

                // The CROSS PAIRS filter drops direct pairs with USD on either side. In the
                // two-way branch this half is then not used for that filter type.
                if (Strings.UCase(Strings.Trim(P_strPairFilterType)) == "CROSS PAIRS")
                {
                    strSQL1 = strSQL1 + " AND (CD.Asset1 <> 'USD' AND  CD.Asset2 <> 'USD')";
                }
                strSQL1 = strSQL1 + " AND CD.ActivationFlag = 1 \r\n";
                // Refers to the same @I_SearchString parameter added in the cross half; no second
                // copy is added.
                if (!string.IsNullOrEmpty(Strings.Trim(I_SearchString)))
                {
                    strSQL1 = strSQL1 + " AND CD.Code LIKE @I_SearchString\r\n";
                }
                // Only the first letter of the trimmed, upper-cased setting counts, so "yes", "Y"
                // and "Yes " all select the two-way union.
                if (Strings.Left(Strings.UCase(Strings.Trim(UseSpotTwoWayQuote)), 1) == "Y")
                {
                    // Trim on a null filter type throws, and the outer catch turns that into a
                    // null return.
                    switch (P_strPairFilterType.Trim().ToUpper())
                    {
                        // ALL or an empty filter returns crosses and direct pairs together; UNION
                        // also removes rows that are identical in every column.
                        case "ALL":
                        case "":
                            strSQLToExecute = strSQL + " UNION " + strSQL1;
                            break;
                        case "CROSS PAIRS":
                            // CROSS PAIRS returns only the two-leg crosses.
                            strSQLToExecute = strSQL;
                            break;
                        case "THB PAIRS":
                            // THB PAIRS returns only direct pairs. Any other value leaves
                            // strSQLToExecute empty, so the accessor receives only the ORDER BY
                            // text.
                            strSQLToExecute = strSQL1;
                            break;
                    }

                    // The ORDER BY applies to the whole union and uses the Code column name taken
                    // from the cross half.
                    strSQLToExecute = strSQLToExecute + " Order by Code";
                }
                else
                {
                    // Flat branch: one row per CrossDef pair with spot and bid/ask columns, used
                    // when two-way quoting is off.
                    strSQLToExecute = "SELECT DISTINCT CD.Id,CD.Code,CD.TypeMarket,CD.TypeAsset,RSR.CurrencySpotRate,RSBA.SpotBidQuote,\r\nRSBA.SpotAskQuote,RSR.CurrencyDate,RSR.CurrencyTime,CD.DisplayPriority,\r\nCD.Misc3,CD.QuoteType,RSR.SpotRateId ";
                    if (Strings.UCase(Strings.Trim(P_strPairFilterType)) == "CROSS PAIRS")
                    {
                        // For CROSS PAIRS, a correlated subquery takes the latest update among the
                        // leg rows built from the code. For Code "EUR-THB" it compares PairCode
                        // with "EUR- USD" and with "USD -THB".
                        strSQLToExecute = strSQLToExecute + " ,( \r\n Select MAX(RBR_Updated_At) \r\n from " + PELRORIO_DBN.Instance().RatesDBName + "..RatesBoardRates " + DB_Com_Methods.WNLC() + "\r\n WHERE PairCode = left (Code, CHARINDEX ('-',Code)-1) +'- '+ 'USD' OR \r\n PairCode = 'USD' + ' -'+ right (Code, Len (Code)-CHARINDEX ('-',Code)) \r\n ) as RBR_Updated_At ";
                    }
                    else
                    {
                        // For other filter types the update time is taken from the joined bid/ask
                        // row itself.
                        strSQLToExecute = strSQLToExecute + " ,RSBA.RBR_Updated_At";
                    }
                    strSQLToExecute = strSQLToExecute + ",RSBA.RBR_Updated_By ";
                    // The extra market columns are selected only when the setting is exactly "YES"
                    // or "Y"; the comparison is case-sensitive.
                    if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                    {
                        strSQLToExecute = strSQLToExecute + ",RSBA.PreviousClose,RSBA.CloseRate,RSBA.DayHigh,RSBA.DayLow,RSBA.OpenRate ";
                    }
                    // LastRate and PerDiff are returned as text formatted to the pair's decimals,
                    // like the pair rates in the two-way branch.
                    strSQLToExecute = strSQLToExecute + ",LTRIM(STR(convert(float,RSBA.LastRate),50,Convert(int,CD.decimalrate)))as LastRate,LTRIM(STR(convert(float,RSBA.PerDiff),50,Convert(int,CD.decimalrate)))as PerDiff";
                    // Left outer joins keep every active CrossDef row marked RateSave = 1 even
                    // when no rate row exists; the rate columns are then null.
                    strSQLToExecute = strSQLToExecute + " FROM (" + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD " + DB_Com_Methods.WNLC() + " LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesBoardRates RSR " + DB_Com_Methods.WNLC() + "\r\n ON CD.Code = RSR.CurrencyPairMnemonic) LEFT OUTER JOIN \r\n" + PELRORIO_DBN.Instance().RatesDBName + "..RatesBoardRates RSBA " + DB_Com_Methods.WNLC() + " ON RSR.CurrencyPairMnemonic = RSBA.PairCode\r\n WHERE CD.ActivationFlag = 1 And CD.RateSave = 1\r\n";
                    if (P_strAssetFilterType == "EQ")
                    {
                        strSQLToExecute = strSQLToExecute + " AND CD.TypeMarket = 'EQ' \r\n";
                    }
                    else if (P_strAssetFilterType == "FX")
                    {
                        strSQLToExecute = strSQLToExecute + " AND CD.TypeMarket = 'FX' \r\n";
                    }
                    // The same TypeAsset exclusion as the two-way branch, so both branches return
                    // the same kinds of asset.
                    strSQLToExecute = strSQLToExecute + " AND ( CD.TypeAsset <> 'BS' AND  CD.TypeAsset <> '')";
                    if (Strings.UCase(Strings.Trim(P_strPairFilterType)) == "CROSS PAIRS")
                    {
                        strSQLToExecute = strSQLToExecute + " AND (CD.Asset1 <> 'USD' AND  CD.Asset2 <> 'USD')";
                    }
                    // Uses the @I_SearchString parameter that was added while the cross half was
                    // built, which happens under the same non-empty test.
                    if (!string.IsNullOrEmpty(Strings.Trim(I_SearchString)))
                    {
                        strSQLToExecute = strSQLToExecute + " AND CD.Code LIKE @I_SearchString\r\n";
                    }
                    // Sorts by display priority first, so configured priorities order the grid
                    // before the code does.
                    strSQLToExecute = strSQLToExecute + " ORDER BY CD.DisplayPriority,Code";
                }
                // The list built for all halves is passed whichever text was chosen, including
                // rate set parameters the flat text does not reference.
                DbtblCurrDtls = oConn.GetDataTable(strSQLToExecute, parameters.ToArray());
                if (DbtblCurrDtls.Rows.Count > 0)
                {
                    return DbtblCurrDtls;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                // Any failure, including SQL errors, returns null just like an empty result, so
                // callers cannot tell the two apart from the return value.
                return null;
            }
        }
        /// <summary>
        /// Writes a closing rate for one share into Index_Master, then records it in today's
        /// Index_History row. It updates that row if one exists for today and inserts one
        /// otherwise. It returns true only after the final write succeeds and the accessor commits;
        /// any exception ends in a rollback and false.
        /// </summary>
        internal bool DB_UpdateIndexTableTHBDetails(string strShareName, string strCloseRate, string strUserName)
        {
            DataTable DbtblIndex_Master;
            int intIM_ID = 0;
            int intIH_ID = 0;
            bool isIH_ID__Idenetity = default(bool);
            string strSQLToExecute;
            try
            {
                // Common-database accessor; the statements still name CommonDBName explicitly.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new List<System.Data.IDbDataParameter>();

                //   Update Index_Master
                strSQLToExecute = "";
                strSQLToExecute = strSQLToExecute + " update " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master " + DB_Com_Methods.WRLC();
                strSQLToExecute = strSQLToExecute + " set IM_Default_Fixing = @strCloseRate,";
                strSQLToExecute = strSQLToExecute + " IM_Fixing_Current = @strCloseRate";
                // The index code is the share name with a FIX_ prefix: share "ABC " is trimmed to
                // "ABC" and matched against IM_Index_Code "FIX_ABC".
                strSQLToExecute = strSQLToExecute + " Where IM_Index_Code = 'FIX_' + @strShareName";
                parameters.Add(oConn.GetINParameter("@strCloseRate", strCloseRate, DbType.String));
                parameters.Add(oConn.GetINParameter("@strShareName", Strings.Trim(strShareName), DbType.String));
                // The update result gates the rest; if ExecuteSQL reports failure, the else branch
                // at the end rolls back and returns false.
                if (oConn.ExecuteSQL(strSQLToExecute, parameters.ToArray()))
                {
                    strSQLToExecute = "";
                    strSQLToExecute = "";
                    // Looks up the master row's id. An update that matched no row still reports
                    // success, and that case is caught by the row count test below.
                    strSQLToExecute = strSQLToExecute + " select IM_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master " + DB_Com_Methods.WNLC();
                    strSQLToExecute = strSQLToExecute + " where IM_Index_Code = 'FIX_' + @strShareName";
                    // Reuses the update's parameter list; @strShareName is the placeholder this
                    // select needs.
                    DbtblIndex_Master = oConn.GetDataTable(strSQLToExecute, parameters.ToArray());
                    if (DbtblIndex_Master.Rows.Count > 0)
                    {

                        parameters = new List<System.Data.IDbDataParameter>();
                        strSQLToExecute = "";
                        strSQLToExecute = strSQLToExecute + " select IH_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Index_History " + DB_Com_Methods.WNLC();
                        strSQLToExecute = strSQLToExecute + " where IH_IM_ID = @IM_ID";
                        // The style 106 conversion turns getdate() into a day-month-year text and
                        // back, which drops the time of day, so only a row dated today matches.
                        strSQLToExecute = strSQLToExecute + " and IH_Fixing_Date = Convert(smalldatetime,Convert(nvarchar,getdate(),106))";
                        // The id goes in as a string parameter for the select, and is also kept as
                        // an int in intIM_ID for the insert text below.
                        parameters.Add(oConn.GetINParameter("@IM_ID", DbtblIndex_Master.Rows[0]["IM_ID"].ToString(), DbType.String));
                        intIM_ID = Convert.ToInt32(DbtblIndex_Master.Rows[0]["IM_ID"]);

                        DbtblIndex_Master = null;
                        DbtblIndex_Master = oConn.GetDataTable(strSQLToExecute, parameters.ToArray());

                        // A new list for whichever of the update or insert follows, since both
                        // need @strCloseRate and @strUserName again.
                        parameters = new List<System.Data.IDbDataParameter>();
                        // A history row for today means the fixing is overwritten in place;
                        // otherwise a new row is inserted for today.
                        if (DbtblIndex_Master.Rows.Count > 0)
                        {
                            strSQLToExecute = "";
                            {
                                strSQLToExecute = "";
                                // Overwrites today's row with the new value, the current time and
                                // the user; the fixing date is set to today again without the time
                                // part.
                                strSQLToExecute = strSQLToExecute + " update " + PELRORIO_DBN.Instance().CommonDBName + "..Index_History " + DB_Com_Methods.WRLC();
                                strSQLToExecute = strSQLToExecute + " set  IH_Fixing_Date = Convert(smalldatetime,Convert(nvarchar,getdate(),106)) ,";
                                strSQLToExecute = strSQLToExecute + " IH_Fixing_Value = @strCloseRate ,";
                                strSQLToExecute = strSQLToExecute + " IH_Updated_At = getdate(),";
                                strSQLToExecute = strSQLToExecute + " IH_Updated_By = @strUserName";
                                strSQLToExecute = strSQLToExecute + " where IH_ID = @IH_ID";
                                parameters.Add(oConn.GetINParameter("@strCloseRate", strCloseRate, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strUserName", strUserName, DbType.String));
                                // The history row id comes from the row found by the date lookup.
                                parameters.Add(oConn.GetINParameter("@IH_ID", DbtblIndex_Master.Rows[0]["IH_ID"].ToString(), DbType.String));
                            }
                            if (oConn.ExecuteSQL(strSQLToExecute, parameters.ToArray()))
                            {
                                // After committing, oConn is cleared so the next call on this
                                // instance opens its own accessor.
                                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                oConn = null;
                                return true;

                            }
                            else
                            {
                                return false;
                            }

                        }
                        else
                        {
                            // Index_History table inserts
                            strSQLToExecute = "";
                            {
                                strSQLToExecute = "";
                                strSQLToExecute = strSQLToExecute + " Insert  into " + PELRORIO_DBN.Instance().CommonDBName + "..Index_History " + DB_Com_Methods.WRLC();
                                strSQLToExecute = strSQLToExecute + " (";
                                // If IH_Id is an identity column the database assigns it and the
                                // column is left out; otherwise it is listed and filled from
                                // GetNextValue.
                                if (oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Index_History", "IH_Id"))
                                {
                                    isIH_ID__Idenetity = true;
                                }
                                else
                                {
                                    strSQLToExecute = strSQLToExecute + " IH_Id,";
                                    isIH_ID__Idenetity = false;
                                }
                                strSQLToExecute = strSQLToExecute + " IH_IM_ID, IH_Fixing_Date, IH_Fixing_Value, IH_Updated_At, IH_Updated_By)";
                                strSQLToExecute = strSQLToExecute + " VALUES (";
                                if (isIH_ID__Idenetity == false)
                                {
                                    // GetNextValue supplies the next IH_Id, which is written into
                                    // the statement as a number.
                                    intIH_ID = DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + "..Index_History", "IH_Id");
                                    strSQLToExecute = strSQLToExecute + " " + intIH_ID.ToString() + ",";
                                }
                                // The master id is embedded as text. Close rate and user are bound
                                // as parameters, and the fixing date is today without time.
                                strSQLToExecute = strSQLToExecute + " " + intIM_ID.ToString() + ",Convert(smalldatetime,Convert(nvarchar,getdate(),106)),@strCloseRate,getdate(),@strUserName";
                                strSQLToExecute = strSQLToExecute + " )";
                                parameters.Add(oConn.GetINParameter("@strCloseRate", strCloseRate, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strUserName", strUserName, DbType.String));

                            }
                            if (oConn.ExecuteSQL(strSQLToExecute, parameters.ToArray()))
                            {
                                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                oConn = null;
                                return true;
                            }
                            return false;
                        }
                    }
                    else
                    {
                        // No Index_Master row for FIX_ plus the share name makes the method return
                        // false.
                        return false;
                    }
                }
                else
                {
                    // The first update failed, so the transaction is rolled back before returning
                    // false.
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception e)
            {
                // Errors are not passed on: the transaction is rolled back and the caller only
                // sees false.
                oConn.RollBackTransaction(true);
                return false;
            }
        }
        /// <summary>
        /// Writes one element, OA_udfSpotRate[intCount], to RatesBoardRates inside a transaction. A
        /// new pair is inserted. For an existing pair, the current row is audited as the old image
        /// and then updated with the new bid, ask and mid. It returns true after commit and false
        /// after rollback; exceptions are rolled back and rethrown.
        /// </summary>
        internal bool DB_InsertUpdateSpotRatesTHBDetails(DCSpotRatesReq[] OA_udfSpotRate, int intCount, string strRatesetName, long strEntityID, string strUserID)
        {
            int intValue = 0;
            bool blnIsIdentity = default(bool);
            string strBase_Ccy = null;
            string strTerm_Ccy = null;
            DataTable DtblCheck = new DataTable();
            string strLeftRate = null;
            decimal collateralmidprice = default(decimal);
            string strSQLToExecute = "";
            DCSpotRatesReq apiResp = new DCSpotRatesReq();
            try
            {
                parameters = new List<IDbDataParameter>();
                string.IsNullOrEmpty(Strings.Trim(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseAdditionalColumnsInRealTimeSpotRate", strEntityID, "").ToUpper()));

                // An accessor left by an earlier call on this instance is reused as it is; a new
                // RatesDBName accessor is opened only when none is stored.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.RatesDBName);
                }

                // The transaction starts before the identity check and the id fetch, so those and
                // the following writes all go through the same accessor.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                // Whether RBR_ID is an identity column decides whether the insert lists an
                // explicit id.
                blnIsIdentity = oConn.IsIdentitySet("..RatesBoardRates", "RBR_ID");
                // The next id is fetched up front; the non-identity branch fetches it again, and
                // the update branch replaces it with the existing row's id.
                intValue = PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(oConn, PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + "..RatesBoardRates", "RBR_ID");
                // Splits the mnemonic at the first dash. For "USD - THB", InStr returns 5, so Left
                // takes 4 characters, "USD ", and Trim gives "USD". Right also takes 4 characters,
                // " THB", giving "THB". The term part is as long as the part before the dash.
                strBase_Ccy = Strings.Trim(Strings.Left(OA_udfSpotRate[intCount].CurrencyPairMnemonic.ToString(), Strings.InStr(1, OA_udfSpotRate[intCount].CurrencyPairMnemonic.ToString(), "-", CompareMethod.Binary) - 1));
                strTerm_Ccy = Strings.Trim(Strings.Right(OA_udfSpotRate[intCount].CurrencyPairMnemonic.ToString(), Strings.InStr(1, OA_udfSpotRate[intCount].CurrencyPairMnemonic.ToString(), "-", CompareMethod.Binary) - 1));
                // LIKE with the mnemonic as pattern: an exact string matches itself, but any % or
                // _ in the mnemonic would act as a wildcard.
                strSQLToExecute = "SELECT * FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesBoardRates " + DB_Com_Methods.WNLC() + " WHERE CurrencyPairMnemonic LIKE @CurrencyPairMnemonic";
                parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", OA_udfSpotRate[intCount].CurrencyPairMnemonic, DbType.String));
                var DtblRateCodes = oConn.GetDataTable(strSQLToExecute, parameters.ToArray());
                strSQLToExecute = "";
                // A new list so the insert or update below starts without the lookup's parameter.
                parameters = new List<IDbDataParameter>();
                // No row for the pair means insert; one or more rows means update.
                if (DtblRateCodes.Rows.Count <= 0)
                {

                    if (blnIsIdentity)
                    {
                        // The DBType setting chooses the dialect: the Access text wraps dates in #
                        // and the SQL Server text uses quoted dates. Any other DBType leaves the
                        // statement empty.
                        if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "ACCESS"))
                        {
                            strSQLToExecute = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesBoardRates " + DB_Com_Methods.WRLC() + " (CurrencyPairId,CurrencySpotRate\r,CurrencyDate,CurrencyTime,DepositCurrency,AlternateCurrency,CurrencyPairMnemonic,LastRate,PerDiff)\rValues(" + OA_udfSpotRate[intCount].CurrencyPairID.ToString() + " ,\r" + OA_udfSpotRate[intCount].NewRate.ToString() + ", #" + OA_udfSpotRate[intCount].CurrencyDate + "\r";
                            strSQLToExecute = strSQLToExecute + "#, '" + oConn.GetServerDateTime().ToString("dd-MMM-yyyy") + "', '\r#,'" + oConn.GetServerDateTime().ToShortTimeString() + "', '\r";
                            strSQLToExecute = strSQLToExecute + strBase_Ccy + "', '" + strTerm_Ccy + "', '\r" + OA_udfSpotRate[intCount].CurrencyPairMnemonic + "')\r" + OA_udfSpotRate[intCount].LastRate.ToString() + "')\r" + OA_udfSpotRate[intCount].PervDiff + "')\r";
                        }

                        else if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "SQLSERVER"))
                        {
                            // With an identity key, the id column is left out; the date and time
                            // come from the server clock, as "dd-MMM-yyyy" and the short time
                            // form.
                            strSQLToExecute = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesBoardRates " + DB_Com_Methods.WRLC() + "(CurrencyPairId,CurrencySpotRate\r,CurrencyDate,CurrencyTime,DepositCurrency,AlternateCurrency,CurrencyPairMnemonic,LastRate,PerDiff)\rValues(" + OA_udfSpotRate[intCount].CurrencyPairID.ToString() + " ,\r" + OA_udfSpotRate[intCount].NewRate.ToString() + "\r";
                            strSQLToExecute = strSQLToExecute + " ,'" + oConn.GetServerDateTime().ToString("dd-MMM-yyyy") + "'\r,'" + oConn.GetServerDateTime().ToShortTimeString() + "' , ";
                            strSQLToExecute = strSQLToExecute + "@BaseCcy, @TermCcy,";
                            strSQLToExecute = strSQLToExecute + "@CurrencyPairMnemonic,";
                            strSQLToExecute = strSQLToExecute + "'" + OA_udfSpotRate[intCount].LastRate.ToString() + "',";
                            strSQLToExecute = strSQLToExecute + "@PervDiff)";
                            // Currency codes, mnemonic and percentage difference are bound as
                            // parameters, while the rates and dates are written into the text.
                            parameters.Add(oConn.GetINParameter("@BaseCcy", strBase_Ccy, DbType.String));
                            parameters.Add(oConn.GetINParameter("@TermCcy", strTerm_Ccy, DbType.String));
                            parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", OA_udfSpotRate[intCount].CurrencyPairMnemonic + "", DbType.String));
                            parameters.Add(oConn.GetINParameter("@PervDiff", OA_udfSpotRate[intCount].PervDiff + "", DbType.String));
                        }
                    }
                    else
                    {
                        // Without an identity key, the next RBR_ID is fetched again here and
                        // written into the SpotRateId column at the front of the values.
                        intValue = PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().RatesDBName + "..RatesBoardRates", "RBR_ID");
                        if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "ACCESS"))
                        {
                            
                            strSQLToExecute = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesBoardRates " + DB_Com_Methods.WRLC() + " (SpotRateId,CurrencyPairId,CurrencySpotRate\r,CurrencyDate,CurrencyTime,DepositCurrency,AlternateCurrency,CurrencyPairMnemonic,LastRate,PerDiff)\rValues(" + intValue.ToString() + ", " + OA_udfSpotRate[intCount].CurrencyPairID.ToString() + " ,\r" + OA_udfSpotRate[intCount].NewRate.ToString() + ", #" + OA_udfSpotRate[intCount].CurrencyDate + "\r#, #" + OA_udfSpotRate[intCount].CurrencyTime + "#, '\r" + strBase_Ccy + "', '" + strTerm_Ccy + "', '\r" + OA_udfSpotRate[intCount].CurrencyPairMnemonic + "', '\r" + OA_udfSpotRate[intCount].LastRate.ToString() + "', '\r" + OA_udfSpotRate[intCount].PervDiff + "')\r";
                        }
                        else if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "SQLSERVER"))
                        {
                            // The SQL Server non-identity text writes every value as a literal,
                            // including the mnemonic and currency codes.
                            strSQLToExecute = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesBoardRates " + DB_Com_Methods.WRLC() + " (SpotRateId,CurrencyPairId,CurrencySpotRate\r,CurrencyDate,CurrencyTime,DepositCurrency,AlternateCurrency,CurrencyPairMnemonic,LastRate,PerDiff)\rValues(" + intValue.ToString() + ", " + OA_udfSpotRate[intCount].CurrencyPairID.ToString() + " ,\r" + OA_udfSpotRate[intCount].NewRate.ToString() + ",\r";
                            strSQLToExecute = strSQLToExecute + " '" + oConn.GetServerDateTime().ToString("dd-MMM-yyyy") + "'\r,'" + oConn.GetServerDateTime().ToShortTimeString() + "',\r";
                            strSQLToExecute = strSQLToExecute + "'" + strBase_Ccy + "', '" + strTerm_Ccy + "', '\r" + OA_udfSpotRate[intCount].CurrencyPairMnemonic + "', '\r" + OA_udfSpotRate[intCount].LastRate.ToString() + "', '\r" + OA_udfSpotRate[intCount].PervDiff + "')\r";
                        }
                    }
                }
                else
                {
                    strLeftRate = "";
                    // Reads the existing row's id and mid for this pair within the request's own
                    // Rateset, so the old mid can be kept next to the new one.
                    strLeftRate = "select RBR_ID,RBR_Mid from " + PELRORIO_DBN.Instance().RatesDBName + "..RatesBoardRates WITH(NOLOCK)";
                    strLeftRate = strLeftRate + " WHERE CurrencyPairMnemonic LIKE @CurrencyPairMnemonic and RBR_RateSetName= @Rateset";
                    parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", OA_udfSpotRate[intCount].CurrencyPairMnemonic, DbType.String));
                    parameters.Add(oConn.GetINParameter("@Rateset", OA_udfSpotRate[intCount].Rateset, DbType.String));
                    DataTable DtbllefrRate = oConn.GetDataTable(strLeftRate, parameters.ToArray());
                    // If the rate set has no row for the pair, intValue keeps the id fetched
                    // earlier and collateralmidprice stays 0.
                    if (DtbllefrRate.Rows.Count > 0)
                    {
                        intValue = Convert.ToInt32(DtbllefrRate.Rows[0][0]);
                        // The previous mid goes into RBR_Mid_Unverified below. Example: old mid
                        // 35.1 and new rate 35.4 leave RBR_Mid '35.4' and RBR_Mid_Unverified
                        // '35.1'.
                        collateralmidprice = Convert.ToDecimal(DtbllefrRate.Rows[0][1]);

                    }
                    // The audit copies the row as it is before the update, flagged U and O. It
                    // replaces the shared parameters list, so the list is rebuilt on the next
                    // line.
                    DB_InsertINTO_RateBoardRates_Audit(Convert.ToString(intValue), "UO", strUserID);
                    parameters = new List<IDbDataParameter>();
                    strSQLToExecute = "";
                    // Sets bid, ask, mid, the previous mid, the rate set name and a timestamp with
                    // two spaces between date and time. The WHERE clause matches on the pair
                    // alone, so every RatesBoardRates row with that mnemonic receives these
                    // values, whatever its rate set.
                    strSQLToExecute = "UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..RatesBoardRates " + DB_Com_Methods.WRLC() + " SET RBR_Bid = " + OA_udfSpotRate[intCount].SpotBidQuote.ToString() + ", RBR_Updated_At = '" + oConn.GetServerDateTime().ToString("dd-MMM-yyyy") + "  " + Strings.Format(Convert.ToDateTime(oConn.GetServerDateTime()), "hh:mm:ss tt") + "',RBR_Updated_By=@UserID,RBR_RateSetName=@RatesetName, RBR_Mid='" + OA_udfSpotRate[intCount].NewRate.ToString() + "',RBR_Mid_Unverified='" + collateralmidprice.ToString() + "',RBR_ASK='" + OA_udfSpotRate[intCount].SpotAskQuote.ToString() + "' WHERE CurrencyPairMnemonic LIKE @CurrencyPairMnemonic";
                    parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", OA_udfSpotRate[intCount].CurrencyPairMnemonic, DbType.String));
                    parameters.Add(oConn.GetINParameter("@UserID", strUserID, DbType.String));
                    parameters.Add(oConn.GetINParameter("@RatesetName", strRatesetName, DbType.String));
                    
                }
                // There is one execution point for whichever insert or update text was built; an
                // empty text from an unknown DBType is also sent here.
                if (oConn.ExecuteSQL(strSQLToExecute, parameters.ToArray()))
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
            catch (Exception exd)
            {
                // The rollback runs before the exception is rethrown, so the caller sees the error
                // with nothing left pending on the accessor.
                oConn.RollBackTransaction(true);
                throw exd;
            }

        }
        /// <summary>
        /// Copies the current RatesBoardRates row for ID into RatesBoardRates_Log with an action
        /// type, an old/new flag and a sequence number one above the highest already logged for
        /// that id. It returns the ExecuteSQL result; exceptions are wrapped with the method label
        /// and rethrown.
        /// </summary>
        internal bool DB_InsertINTO_RateBoardRates_Audit(string ID, string insertUpdateFlag, string StrUserID)
        {

            string strSQL;
            bool Isidentity_Custdb;
            try
            {

                // When called from an update, oConn is already set, so the audit runs on the
                // caller's accessor.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.RatesDBName);
                }

                string strCnt_MaxInceException0 = null;
                string strAudit_Id_Cnt = null;
                string strEProcessFlag = null;
                DataTable DbtblReader = null;
                strCnt_MaxInceException0 = "";
                // Replaces the shared list; callers must build a new one for their own statements
                // after this call.
                parameters = new List<IDbDataParameter>();
                // MAX without GROUP BY returns exactly one row, so the row count test below passes
                // whenever the query runs; Cnt is DBNull when the id has no log rows yet.
                strCnt_MaxInceException0 = " SELECT max(Sequenceid) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesBoardRates_Log WITH (NOLOCK) WHERE RBR_ID= @ID";
                parameters.Add(oConn.GetINParameter("@ID", ID, DbType.String));
                DbtblReader = oConn.GetDataTable(strCnt_MaxInceException0, parameters.ToArray());
                strAudit_Id_Cnt = "";
                if (DbtblReader.Rows.Count > 0)
                {
                    // A null or 0 maximum starts the sequence at "1"; otherwise it is the maximum
                    // plus one, so a maximum of 7 gives "8".
                    if (Information.IsDBNull(DbtblReader.Rows[0]["Cnt"]))
                    {
                        strAudit_Id_Cnt = "1";
                    }
                    else if (Convert.ToInt64(DbtblReader.Rows[0]["Cnt"]) == 0)
                    {
                        strAudit_Id_Cnt = "1";
                    }
                    else
                    {
                        strAudit_Id_Cnt = (Convert.ToInt64(DbtblReader.Rows[0]["Cnt"]) + 1).ToString();
                    }
                }
                strEProcessFlag = "";
                if (Strings.Trim(insertUpdateFlag) == "I")
                {
                    insertUpdateFlag = "I";
                    strEProcessFlag = "N";
                }
                else if (Strings.Trim(insertUpdateFlag) == "UO")
                {
                    insertUpdateFlag = "U";
                    strEProcessFlag = "O";
                }
                else if (Strings.Trim(insertUpdateFlag) == "UN")
                {
                    insertUpdateFlag = "U";
                    strEProcessFlag = "N";
                    // UN reuses the sequence of the preceding UO. Example: with a maximum of 4, UO
                    // writes 5; a later UN sees 5, computes 6 and steps back to 5, so the old and
                    // new images share sequence 5.
                    strAudit_Id_Cnt = (Convert.ToInt32(strAudit_Id_Cnt) - 1).ToString();
                }
                else if (Strings.Trim(insertUpdateFlag) == "D")
                {
                    insertUpdateFlag = "D";
                    strEProcessFlag = "O";
                }

                Isidentity_Custdb = oConn.IsIdentitySet(PELRORIO_DBN.Instance().CustomerDbName, "RatesBoardRates_Log", "AuditId");
                strSQL = "";
                // INSERT ... SELECT copies the row straight from RatesBoardRates, so if no row has
                // this RBR_ID nothing is logged, and the method still returns the ExecuteSQL
                // result.
                strSQL = " INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesBoardRates_Log " + DB_Com_Methods.WRLC() + " (";
                strSQL = strSQL + "  RBR_ID,CurrencyPairMnemonic,RBR_Bid,";
                strSQL = strSQL + " RBR_Ask,RBR_Updated_At,";
                strSQL = strSQL + " IUDType ,Old_New_Flag ,Sequenceid ,AuditActionAt ,";
                strSQL = strSQL + " AuditActionBy,RBR_Mid";
                strSQL = strSQL + " )  ";
                strSQL = strSQL + " ( SELECT ";
                strSQL = strSQL + "   RBR_Id,CurrencyPairMnemonic,RBR_Bid,";
                // The action type, old/new flag and sequence are written into the text as quoted
                // literals; only the user and the id are bound.
                strSQL = strSQL + " RBR_Ask,RBR_Updated_At,'" + insertUpdateFlag.Trim() + "', '" + strEProcessFlag.Trim() + "', ";
                strSQL = strSQL + "'" + strAudit_Id_Cnt + "'  ,getdate() Audit_Action_At, @UserID Audit_Action_By,RBR_Mid ";
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesBoardRates with(nolock) ";
                strSQL = strSQL + " WHERE RBR_ID  = @ID)";
                parameters = new List<IDbDataParameter>();

                parameters.Add(oConn.GetINParameter("ID", ID, DbType.String));
                parameters.Add(oConn.GetINParameter("@UserID", StrUserID, DbType.String));

                // Returns whatever ExecuteSQL reports; the caller in this class ignores the value
                // and goes on to its update.
                if (oConn.ExecuteSQL(strSQL, parameters.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exd)
            {
                // The inner exception is kept, and the message gets a fixed label prefixed to it.
                throw (new Exception("Error occurred at DB_InsertINTO_SpotRate_Audit :" + exd.Message, exd));
            }

        }
        /// <summary>
        /// Same two-way/flat structure as the board-rate reader, but over RatesSpotBidAsk
        /// (PairCode, SpotBidQuote, SpotAskQuote) with no rate set filter. It accepts CO and IR
        /// market types as well, and uses "USD PAIRS" as the direct-pair filter name. Failures
        /// return null.
        /// </summary>
        internal DataTable DB_SpotRatesDetails(string I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, string strUseAdditionalColumnsInRealTimeSpotRate, string strShowSubstactedBidAskOnSpotRate, string UseSpotTwoWayQuote, string strrateset)
        {
            string strSQL = "";
            string strSQL1 = "";
            string strSQLToExecute = "";
            string strMonitor = "";
            // This local one-element array is what reaches the query, while the shared field is
            // only replaced by an empty list.
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {
                DataTable DbtblCurrDtls = new DataTable("ds");
                



                // The accessor opens against DefinitionDBName; the rate tables are reached through
                // their explicit database prefixes.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                //   ' ---Cross pair rates 
                strSQL = "";
                this.parameters = new List<IDbDataParameter>();
                strSQL = "SELECT\r\n";
                strSQL = strSQL + "'" + strMonitor + "' AS RESULT_BID_ASK,\r\n";
                strSQL = strSQL + " LCY_RATE =\r\n";
                strSQL = strSQL + " CASE '" + strMonitor + "'\r\n";
                strSQL = strSQL + " WHEN 'B'\r\n";
                strSQL = strSQL + " THEN CASE Bid_Flip WHEN 'Y' THEN RIGHT_BID_RATE ELSE LEFT_BID_RATE END\r\n";
                strSQL = strSQL + " ELSE CASE Ask_Flip WHEN 'Y' THEN RIGHT_ASK_RATE ELSE LEFT_ASK_RATE END\r\n";
                strSQL = strSQL + " END,\r\n";
                strSQL = strSQL + " RCY_RATE =\r\n";
                strSQL = strSQL + " CASE '" + strMonitor + "'\r\n";
                strSQL = strSQL + " WHEN 'B' THEN\r\n";
                strSQL = strSQL + " CASE Bid_Flip WHEN 'Y' THEN RIGHT_BID_RATE * PAIR_BID_RATE\r\n";
                strSQL = strSQL + " Else\r\n";
                strSQL = strSQL + " Case Bid_Calculation_Divide_Multiply\r\n";
                strSQL = strSQL + " WHEN 'M' THEN CASE WHEN CONVERT(FLOAT,coalesce(LEFT_BID_RATE,'')) =0  THEN \r\n";
                strSQL = strSQL + " '0'\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " PAIR_BID_RATE / LEFT_BID_RATE \r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " CASE WHEN CONVERT(FLOAT,(coalesce(PAIR_BID_RATE,'')))=0 THEN \r\n";
                strSQL = strSQL + "'0'";
                strSQL = strSQL + " ELSE LEFT_BID_RATE / PAIR_BID_RATE  End\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " Else\r\n";
                strSQL = strSQL + " CASE Ask_Flip WHEN 'Y' THEN RIGHT_ASK_RATE * PAIR_ASK_RATE\r\n";
                strSQL = strSQL + " Else\r\n";
                strSQL = strSQL + " Case Bid_Calculation_Divide_Multiply\r\n";
                strSQL = strSQL + " WHEN 'M' THEN CASE WHEN CONVERT(FLOAT,coalescE(LEFT_ASK_RATE,'')) =0  THEN \r\n";
                strSQL = strSQL + " '0'\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " PAIR_ASK_RATE / LEFT_ASK_RATE \r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " ELSE CASE WHEN CONVERT(FLOAT,coAlesce(PAIR_ASK_RATE,'')) =0 THEN \r\n";
                strSQL = strSQL + " 0\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " LEFT_ASK_RATE / PAIR_ASK_RATE \r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " END,\r\n";
                strSQL = strSQL + " CR.*\r\n";
                strSQL = strSQL + " From\r\n";
                strSQL = strSQL + " (\r\n";
                strSQL = strSQL + " SELECT\r\n";
                strSQL = strSQL + " case left(Bid_Calculation_Method, 1) when 'L' then 'N' else 'Y' end as Bid_Flip,\r\n";
                strSQL = strSQL + " case left(Ask_Calculation_Method, 1) when 'L' then 'N' else 'Y' end as Ask_Flip,\r\n";
                strSQL = strSQL + " CD.Code, CD.ID,CD.Assetorder,CD.QuoteType,CD.DisplayPriority,CD.Misc3,\r\n";
                // Compares the legs' RBR_Updated_At values and reports the Updated_At of the later
                // leg.
                strSQL = strSQL + "CASE WHEN DATEDIFF(SECOND, RR.RBR_Updated_At,LR.RBR_Updated_At ) > 0 THEN LR.Updated_At ELSE RR.Updated_At END AS [Updated_At],\r\n";
                strSQL = strSQL + "  RR.Updated_By, \r\n";
                // The pair bid is built with the same formulas as the board-rate reader, using
                // SpotBidQuote and SpotAskQuote from the two leg rows.
                strSQL = strSQL + " PAIR_BID_RATE = LTRIM(STR(convert(float,(CASE Bid_Calculation_Method\r\n";
                strSQL = strSQL + " WHEN 'LADRB' THEN  CASE WHEN (RR.SpotBidQuote = 0 OR RR.SpotBidQuote='' OR RR.SpotBidQuote is null)\r\n";
                strSQL = strSQL + " THEN ROUND(0, CD.decimalrate)\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " ROUND(LR.SpotAskQuote / RR.SpotBidQuote, CD.decimalrate)\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " WHEN 'LBMRB' THEN ROUND(LR.SpotBidQuote * RR.SpotBidQuote, CD.decimalrate)\r\n";
                strSQL = strSQL + " WHEN 'RBDLA' THEN CASE  WHEN (LR.SpotAskQuote=0 OR LR.SpotAskQuote='' OR LR.SpotAskQuote IS NULL) THEN\r\n";
                strSQL = strSQL + " ROUND(0, CD.decimalrate)\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " ROUND(RR.SpotBidQuote / LR.SpotAskQuote, CD.decimalrate)\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " WHEN 'LBDRA' THEN CASE WHEN (RR.SpotAskQuote=0 OR RR.SpotAskQuote='' OR RR.SpotAskQuote IS NULL) THEN\r\n";
                strSQL = strSQL + " ROUND(0, CD.decimalrate)\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " ROUND(LR.SpotBidQuote / RR.SpotAskQuote, CD.decimalrate)\r\n";
                strSQL = strSQL + " End\r\n";
                if (strShowSubstactedBidAskOnSpotRate == "Y")
                {
                    strSQL = strSQL + " END + (CASE WHEN (RR.SpotAskQuote=0 OR RR.SpotAskQuote='' OR RR.SpotAskQuote IS NULL OR RR.SpotBidQuote=0 OR RR.SpotBidQuote='' OR RR.SpotBidQuote IS NULL) THEN 0 ELSE CONVERT(FLOAT,CD.misc2) END))),50,Convert(int,CD.decimalrate))),\r\n";
                }
                else
                {
                    strSQL = strSQL + " END + (0))),50,Convert(int,CD.decimalrate))),\r\n";
                }
                strSQL = strSQL + " \r\n";
                strSQL = strSQL + " PAIR_ASK_RATE =LTRIM(STR(convert(float, (CASE Ask_Calculation_Method\r\n";
                strSQL = strSQL + " WHEN 'LBDRA' THEN CASE WHEN (RR.SpotAskQuote=0 OR RR.SpotAskQuote='' OR RR.SpotAskQuote IS NULL) THEN\r\n";
                strSQL = strSQL + " ROUND(0, CD.decimalrate)\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " ROUND(LR.SpotBidQuote / RR.SpotAskQuote, CD.decimalrate)\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " WHEN 'LADRB' THEN CASE WHEN (RR.SpotBidQuote=0 OR RR.SpotBidQuote='' OR RR.SpotBidQuote IS NULL) THEN\r\n";
                strSQL = strSQL + " ROUND(0, CD.decimalrate)\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " ROUND(LR.SpotAskQuote / RR.SpotBidQuote, CD.decimalrate)\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " WHEN 'LAMRA' THEN ROUND(LR.SpotAskQuote * RR.SpotAskQuote, CD.decimalrate)\r\n";
                strSQL = strSQL + " WHEN 'RADLB' THEN CASE WHEN (LR.SpotBidQuote=0 OR LR.SpotBidQuote='' OR LR.SpotBidQuote IS NULL) THEN\r\n";
                strSQL = strSQL + " ROUND(0, CD.decimalrate)\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " ROUND(RR.SpotAskQuote / LR.SpotBidQuote, CD.decimalrate)\r\n";
                strSQL = strSQL + " End\r\n";
                if (strShowSubstactedBidAskOnSpotRate == "Y")
                {
                    strSQL = strSQL + " End - (CASE WHEN (RR.SpotAskQuote=0 OR RR.SpotAskQuote='' OR RR.SpotAskQuote IS NULL OR RR.SpotBidQuote=0 OR RR.SpotBidQuote='' OR RR.SpotBidQuote IS NULL) THEN 0 ELSE CONVERT(FLOAT,CD.misc2) END))),50,Convert(int,CD.decimalrate))),\r\n";
                }
                else
                {
                    strSQL = strSQL + " End - (0))),50,Convert(int,CD.decimalrate))),\r\n";
                }
                strSQL = strSQL + " \r\n";
                strSQL = strSQL + " LEFT_BID_RATE = (CASE Bid_Calculation_Method\r\n";
                strSQL = strSQL + " WHEN 'LADRB' THEN LR.SpotAskQuote\r\n";
                strSQL = strSQL + " WHEN 'LBMRB' THEN LR.SpotBidQuote\r\n";
                strSQL = strSQL + " WHEN 'RBDLA' THEN RR.SpotBidQuote\r\n";
                strSQL = strSQL + " WHEN 'LBDRA' THEN LR.SpotBidQuote\r\n";
                strSQL = strSQL + " END),\r\n";
                strSQL = strSQL + " \r\n";
                strSQL = strSQL + " RIGHT_BID_RATE = (CASE Bid_Calculation_Method\r\n";
                strSQL = strSQL + " WHEN 'LBMRB' THEN RR.SpotBidQuote\r\n";
                strSQL = strSQL + " WHEN 'RBDLA' THEN LR.SpotAskQuote\r\n";
                strSQL = strSQL + " WHEN 'LBDRA' THEN RR.SpotAskQuote\r\n";
                strSQL = strSQL + " END),\r\n";
                strSQL = strSQL + " \r\n";
                strSQL = strSQL + " LEFT_ASK_RATE = (CASE Ask_Calculation_Method\r\n";
                strSQL = strSQL + " WHEN 'LBDRA' THEN LR.SpotBidQuote\r\n";
                strSQL = strSQL + " WHEN 'LADRB' THEN LR.SpotAskQuote\r\n";
                strSQL = strSQL + " WHEN 'LAMRA' THEN LR.SpotAskQuote\r\n";
                strSQL = strSQL + " WHEN 'RADLB' THEN RR.SpotAskQuote\r\n";
                strSQL = strSQL + " End),\r\n";
                strSQL = strSQL + " \r\n";
                strSQL = strSQL + " RIGHT_ASK_RATE = (CASE Ask_Calculation_Method\r\n";
                strSQL = strSQL + " WHEN 'LADRB' THEN RR.SpotBidQuote\r\n";
                strSQL = strSQL + " WHEN 'LAMRA' THEN RR.SpotAskQuote\r\n";
                strSQL = strSQL + " WHEN 'RADLB' THEN LR.SpotBidQuote End),\r\n";
                strSQL = strSQL + " \r\n";
                strSQL = strSQL + " CD.Left_USD_Pair,\r\n";
                strSQL = strSQL + " SUBSTRING(Bid_Calculation_Method, 3, 1) AS Bid_Calculation_Divide_Multiply,\r\n";
                strSQL = strSQL + " SUBSTRING(Ask_Calculation_Method, 3, 1) AS Ask_Calculation_Divide_Multiply,\r\n";
                strSQL = strSQL + " CD.Right_USD_Pair\r\n";
                strSQLToExecute = strSQLToExecute + ",LR.PreviousClose,LR.CloseRate,LR.DayHigh,LR.DayLow,LR.OpenRate ";
                strSQLToExecute = strSQLToExecute + ",LTRIM(STR(convert(float,LR.LastRate),50,Convert(int,CD.decimalrate)))as LastRate,LTRIM(STR(convert(float,LR.PerDiff),50,Convert(int,CD.decimalrate)))as PerDiff";
                // LR and RR are two aliases of RatesSpotBidAsk, one for each USD leg.
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD with(nolock)  ,  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk LR " + DB_Com_Methods.WNLC() + ",  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk RR " + DB_Com_Methods.WNLC() + "\r\n";

                // This cross half has no AssetCross test. Any active STANDARD CrossDef row whose
                // two USD legs both have bid/ask rows is priced here, even if it is also listed as
                // a direct pair.
                strSQL = strSQL + " WHERE \r\n";
                strSQL = strSQL + "  UPPER(CD.AssetOrder)= 'STANDARD'\r\n";
                strSQL = strSQL + " AND CD.Left_USD_Pair = LR.PairCode \r\n";
                strSQL = strSQL + " AND CD.Right_USD_Pair=RR.PairCode \r\n";
                strSQL = strSQL + " AND CD.ActivationFlag = 1 \r\n";

                // Four market types are recognised; any other value, such as ALL, adds no
                // TypeMarket condition.
                if (P_strAssetFilterType == "EQ")
                {
                    strSQL = strSQL + " AND CD.TypeMarket='EQ' ";
                }
                else if (P_strAssetFilterType == "CO")
                {
                    strSQL = strSQL + " AND CD.TypeMarket='CO' ";
                }
                else if (P_strAssetFilterType == "IR")
                {
                    strSQL = strSQL + " AND CD.TypeMarket='IR' ";
                }
                else if (P_strAssetFilterType == "FX")
                {
                    strSQL = strSQL + " AND CD.TypeMarket='FX' ";
                }

                // Adds the condition only when the search text is non-blank; the matching
                // parameter is created for every call near the end of the method.
                if (!string.IsNullOrEmpty(Strings.Trim(I_SearchString)))
                {
                    strSQL = strSQL + " AND CD.Code LIKE @I_SearchString";
                }
                strSQL = strSQL + " ) as CR";

                //   ' -----Pair rates
                strSQL1 = "";
                strSQL1 = strSQL1 + " SELECT \r\n";
                strSQL1 = strSQL1 + "  '" + strMonitor + "',\r\n";
                strSQL1 = strSQL1 + " NULL, NULL,\r\n";
                strSQL1 = strSQL1 + " Bid_Calculation_Method, Ask_Calculation_Method,\r\n";
                // The direct half selects Updated_At and Updated_By without the rate set columns,
                // so both halves line up at 23 columns, including the eight trailing NULLs.
                strSQL1 = strSQL1 + " CD.code, CD.ID,CD.AssetOrder,CD.QuoteType,CD.DisplayPriority,CD.Misc3,R.Updated_At,R.Updated_By,\r\n";
                if (strShowSubstactedBidAskOnSpotRate == "Y")
                {
                    // The same spread logic as the board-rate reader, applied to the stored
                    // bid/ask quotes.
                    strSQL1 = strSQL1 + " LTRIM(STR(Convert(float,R.SpotBidQuote + (CASE WHEN CONVERT(FLOAT,coalesce(SpotBidQuote,'')) =0.0 THEN 0.0 ELSE CD.misc2 END)),50,Convert(int,CD.decimalrate))) [PAIR_BID_RATE],\r\n";
                    strSQL1 = strSQL1 + " LTRIM(STR(Convert(float,ROUND(R.SpotAskQuote, CD.decimalrate)- (CASE WHEN CONVERT(FLOAT,coalesce(SpotAskQuote,'')) =0.0 THEN 0.0 ELSE CD.misc2 END)),50,Convert(int,CD.decimalrate))) [PAIR_ASK_RATE]\r\n";
                }
                else
                {
                    strSQL1 = strSQL1 + " LTRIM(STR(convert(float,R.SpotBidQuote),50,Convert(int,CD.decimalrate)))  [PAIR_BID_RATE] ,\r\n";
                    strSQL1 = strSQL1 + " LTRIM(STR(convert(float,R.SpotAskQuote),50,Convert(int,CD.decimalrate))) [PAIR_ASK_RATE] \r\n";
                }
                strSQL1 = strSQL1 + " ,NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL\r\n";
                strSQLToExecute = strSQLToExecute + ",R.PreviousClose,R.CloseRate,R.DayHigh,R.DayLow,R.OpenRate ";
                strSQLToExecute = strSQLToExecute + ",LTRIM(STR(convert(float,R.LastRate),50,Convert(int,CD.decimalrate)))as LastRate,LTRIM(STR(convert(float,R.PerDiff),50,Convert(int,CD.decimalrate)))as PerDiff";
                strSQL1 = strSQL1 + " FROM  " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD  with(nolock), " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk R " + DB_Com_Methods.WNLC() + "\r\n";

                strSQL1 = strSQL1 + " WHERE \r\n";
                strSQL1 = strSQL1 + " UPPER(CD.AssetOrder) = 'STANDARD' \r\n";
                // Direct rows are matched by their own code against RatesSpotBidAsk.PairCode.
                strSQL1 = strSQL1 + " AND CD.Code = R.PairCode\r\n";
                if (P_strAssetFilterType == "EQ")
                {
                    strSQL1 = strSQL1 + " AND CD.TypeMarket = 'EQ' ";
                }
                else if (P_strAssetFilterType == "FX")
                {
                    strSQL1 = strSQL1 + " AND CD.TypeMarket = 'FX' ";
                }
                else if (P_strAssetFilterType == "CO")
                {
                    strSQL1 = strSQL1 + " AND CD.TypeMarket = 'CO' ";
                }
                else if (P_strAssetFilterType == "IR")
                {
                    strSQL1 = strSQL1 + " AND CD.TypeMarket = 'IR' ";
                }
                strSQL1 = strSQL1 + " AND ( CD.TypeAsset <> 'BS' AND  CD.TypeAsset <> '')";

                if (Strings.UCase(Strings.Trim(P_strPairFilterType)) == "CROSS PAIRS")
                {
                    strSQL1 = strSQL1 + " AND (CD.Asset1 <> 'USD' AND  CD.Asset2 <> 'USD')";
                }
                strSQL1 = strSQL1 + " AND CD.ActivationFlag = 1 \r\n";
                if (!string.IsNullOrEmpty(Strings.Trim(I_SearchString)))
                {
                    strSQL1 = strSQL1 + " AND CD.Code LIKE @I_SearchString";
                }
                // The two-way choice uses only the first letter of the setting, as in the
                // board-rate reader.
                if (Strings.Left(Strings.UCase(Strings.Trim(UseSpotTwoWayQuote)), 1) == "Y")
                {
                    switch (P_strPairFilterType.Trim().ToUpper())
                    {
                        case "ALL":
                        case "":
                            strSQLToExecute = strSQL + " UNION " + strSQL1;
                            break;
                        case "CROSS PAIRS":
                            strSQLToExecute = strSQL;
                            break;
                        // USD PAIRS selects the direct half only; any value outside these cases
                        // leaves just the ORDER BY text.
                        case "USD PAIRS":
                            strSQLToExecute = strSQL1;
                            break;
                    }

                    // The ascending order on Code covers the whole union.
                    strSQLToExecute = strSQLToExecute + " Order by Code ASC";
                }
                else
                {
                    strSQLToExecute = "SELECT DISTINCT CD.Id,CD.Code,CD.TypeMarket,CD.TypeAsset,RSR.CurrencySpotRate,RSBA.SpotBidQuote,\r\nRSBA.SpotAskQuote,RSR.CurrencyDate,RSR.CurrencyTime,CD.DisplayPriority,\r\nCD.Misc3,CD.QuoteType,RSR.SpotRateId ";
                    if (Strings.UCase(Strings.Trim(P_strPairFilterType)) == "CROSS PAIRS")
                    {
                        // For CROSS PAIRS, the latest Updated_At among the bid/ask rows built from
                        // the code's two sides and USD.
                        strSQLToExecute = strSQLToExecute + " ,( \r\n Select MAX(Updated_At) \r\n from " + PELRORIO_DBN.Instance().RatesDBName + "..ratesspotbidask " + DB_Com_Methods.WNLC() + "\r\n WHERE PairCode = left (Code, CHARINDEX ('-',Code)-1) +'- '+ 'USD' OR \r\n PairCode = 'USD' + ' -'+ right (Code, Len (Code)-CHARINDEX ('-',Code)) \r\n ) as Updated_At ";

                    }
                    else
                    {
                        strSQLToExecute = strSQLToExecute + " ,RSBA.UpdatedAt";
                    }
                    strSQLToExecute = strSQLToExecute + ",RSBA.UpdatedBy ";

                    strSQLToExecute = strSQLToExecute + ",RSBA.PreviousClose,RSBA.CloseRate,RSBA.DayHigh,RSBA.DayLow,RSBA.OpenRate ";

                    strSQLToExecute = strSQLToExecute + ",LTRIM(STR(convert(float,RSR.LastRate),50,Convert(int,CD.decimalrate)))as LastRate,LTRIM(STR(convert(float,RSBA.PerDiff),50,Convert(int,CD.decimalrate)))as PerDiff";
                    // Flat branch joining CrossDef to RatesSpotRates and then to RatesSpotBidAsk;
                    // left joins keep pairs with no rate rows, and their rate columns are null.
                    strSQLToExecute = strSQLToExecute + " FROM (" + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD " + DB_Com_Methods.WNLC() + " LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates RSR " + DB_Com_Methods.WNLC() + "\r\n ON CD.Code = RSR.CurrencyPairMnemonic) LEFT OUTER JOIN \r\n" + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk RSBA " + DB_Com_Methods.WNLC() + " ON RSR.CurrencyPairMnemonic = RSBA.PairCode\r\n WHERE CD.ActivationFlag = 1 AND UPPER(CD.AssetOrder)= 'STANDARD' \r\n";
                    if (P_strAssetFilterType == "EQ")
                    {
                        strSQLToExecute = strSQLToExecute + " AND CD.TypeMarket = 'EQ' \r\n";
                    }
                    else if (P_strAssetFilterType == "FX")
                    {
                        strSQLToExecute = strSQLToExecute + " AND CD.TypeMarket = 'FX' \r\n";

                    }
                    else if (P_strAssetFilterType == "CO")
                    {
                        strSQLToExecute = strSQLToExecute + " AND CD.TypeMarket = 'CO' \r\n";
                    }
                    else if (P_strAssetFilterType == "IR")
                    {
                        strSQLToExecute = strSQLToExecute + " AND CD.TypeMarket = 'IR' \r\n";
                    }
                    strSQLToExecute = strSQLToExecute + " AND ( CD.TypeAsset <> 'BS' AND  CD.TypeAsset <> '')";
                    // In the flat branch the filter type also narrows the list: CROSS PAIRS
                    // excludes codes with a USD side and USD PAIRS requires one. Any other value
                    // adds nothing.
                    switch (Strings.UCase(Strings.Trim(P_strPairFilterType)))
                    {
                        case "CROSS PAIRS":
                            strSQLToExecute = strSQLToExecute + " AND (CD.Asset1 <> 'USD' AND  CD.Asset2 <> 'USD')";
                            break;
                        case "USD PAIRS":
                            strSQLToExecute = strSQLToExecute + " AND (CD.Asset1 = 'USD' Or  CD.Asset2 = 'USD')";
                            break;
                    }
                    if (!string.IsNullOrEmpty(Strings.Trim(I_SearchString)))
                    {
                        strSQLToExecute = strSQLToExecute + " AND CD.Code LIKE @I_SearchString";
                    }
                    strSQLToExecute = strSQLToExecute + " ORDER BY CD.DisplayPriority,Code ";
                }
                // The search parameter is created on every call; a null or empty search becomes
                // "%%", which is harmless because the text then has no placeholder for it.
                parameters[0] = oConn.GetINParameter("@I_SearchString", "%" + I_SearchString + "%", DbType.String);
                DbtblCurrDtls = oConn.GetDataTable(strSQLToExecute, parameters);
                if (DbtblCurrDtls.Rows.Count > 0)
                {
                    return DbtblCurrDtls;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                // Any failure, such as a null filter type reaching Trim, returns null like an
                // empty result.
                return null;
            }
        }

        /// <summary>
        /// Fund variant of the bid/ask reader. It has the same union and flat structure, but no
        /// market type filter, and the search parameter is added only when there is search text.
        /// </summary>
        internal DataTable DB_SpotRatesDetails_Fund(string I_SearchString, string P_strPairFilterType, string strUseAdditionalColumnsInRealTimeSpotRate, string strShowSubstactedBidAskOnSpotRate, string UseSpotTwoWayQuote, string strrateset)
        {
            string strSQL = "";
            string strSQL1 = "";
            string strSQLToExecute = "";
            string strMonitor = "";
            try
            {
                DataTable DbtblCurrDtls = new DataTable("ds");


                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // The shared list holds at most the search parameter; with a blank search it stays
                // empty.
                parameters = new List<IDbDataParameter>();

                //   ' ---Cross pair rates 
                strSQL = "";

                strSQL = "SELECT\r\n";
                strSQL = strSQL + "'" + strMonitor + "' AS RESULT_BID_ASK,\r\n";
                strSQL = strSQL + " LCY_RATE =\r\n";
                strSQL = strSQL + " CASE '" + strMonitor + "'\r\n";
                strSQL = strSQL + " WHEN 'B'\r\n";
                strSQL = strSQL + " THEN CASE Bid_Flip WHEN 'Y' THEN RIGHT_BID_RATE ELSE LEFT_BID_RATE END\r\n";
                strSQL = strSQL + " ELSE CASE Ask_Flip WHEN 'Y' THEN RIGHT_ASK_RATE ELSE LEFT_ASK_RATE END\r\n";
                strSQL = strSQL + " END,\r\n";
                strSQL = strSQL + " RCY_RATE =\r\n";
                strSQL = strSQL + " CASE '" + strMonitor + "'\r\n";
                strSQL = strSQL + " WHEN 'B' THEN\r\n";
                strSQL = strSQL + " CASE Bid_Flip WHEN 'Y' THEN RIGHT_BID_RATE * PAIR_BID_RATE\r\n";
                strSQL = strSQL + " Else\r\n";
                strSQL = strSQL + " Case Bid_Calculation_Divide_Multiply\r\n";
                strSQL = strSQL + " WHEN 'M' THEN CASE WHEN CONVERT(FLOAT,coalesce(LEFT_BID_RATE,'')) =0  THEN \r\n";
                strSQL = strSQL + " '0'\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " PAIR_BID_RATE / LEFT_BID_RATE \r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " CASE WHEN CONVERT(FLOAT,(coalesce(PAIR_BID_RATE,'')))=0 THEN \r\n";
                strSQL = strSQL + "'0'";
                strSQL = strSQL + " ELSE LEFT_BID_RATE / PAIR_BID_RATE  End\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " Else\r\n";
                strSQL = strSQL + " CASE Ask_Flip WHEN 'Y' THEN RIGHT_ASK_RATE * PAIR_ASK_RATE\r\n";
                strSQL = strSQL + " Else\r\n";
                strSQL = strSQL + " Case Bid_Calculation_Divide_Multiply\r\n";
                strSQL = strSQL + " WHEN 'M' THEN CASE WHEN CONVERT(FLOAT,coalescE(LEFT_ASK_RATE,'')) =0  THEN \r\n";
                strSQL = strSQL + " '0'\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " PAIR_ASK_RATE / LEFT_ASK_RATE \r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " ELSE CASE WHEN CONVERT(FLOAT,coAlesce(PAIR_ASK_RATE,'')) =0 THEN \r\n";
                strSQL = strSQL + " 0\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " LEFT_ASK_RATE / PAIR_ASK_RATE \r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " END,\r\n";
                strSQL = strSQL + " CR.*\r\n";
                strSQL = strSQL + " From\r\n";
                strSQL = strSQL + " (\r\n";
                strSQL = strSQL + " SELECT\r\n";
                strSQL = strSQL + " case left(Bid_Calculation_Method, 1) when 'L' then 'N' else 'Y' end as Bid_Flip,\r\n";
                strSQL = strSQL + " case left(Ask_Calculation_Method, 1) when 'L' then 'N' else 'Y' end as Ask_Flip,\r\n";
                strSQL = strSQL + " CD.Code, CD.ID,CD.Assetorder,CD.QuoteType,CD.DisplayPriority,CD.Misc3,\r\n";
                strSQL = strSQL + "CASE WHEN DATEDIFF(SECOND, RR.RBR_Updated_At,LR.RBR_Updated_At ) > 0 THEN LR.Updated_At ELSE RR.Updated_At END AS [Updated_At],\r\n";
                strSQL = strSQL + "  RR.Updated_By, \r\n";
                strSQL = strSQL + " PAIR_BID_RATE = LTRIM(STR(convert(float,(CASE Bid_Calculation_Method\r\n";
                strSQL = strSQL + " WHEN 'LADRB' THEN  CASE WHEN (RR.SpotBidQuote = 0 OR RR.SpotBidQuote='' OR RR.SpotBidQuote is null)\r\n";
                strSQL = strSQL + " THEN ROUND(0, CD.decimalrate)\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " ROUND(LR.SpotAskQuote / RR.SpotBidQuote, CD.decimalrate)\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " WHEN 'LBMRB' THEN ROUND(LR.SpotBidQuote * RR.SpotBidQuote, CD.decimalrate)\r\n";
                strSQL = strSQL + " WHEN 'RBDLA' THEN CASE  WHEN (LR.SpotAskQuote=0 OR LR.SpotAskQuote='' OR LR.SpotAskQuote IS NULL) THEN\r\n";
                strSQL = strSQL + " ROUND(0, CD.decimalrate)\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " ROUND(RR.SpotBidQuote / LR.SpotAskQuote, CD.decimalrate)\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " WHEN 'LBDRA' THEN CASE WHEN (RR.SpotAskQuote=0 OR RR.SpotAskQuote='' OR RR.SpotAskQuote IS NULL) THEN\r\n";
                strSQL = strSQL + " ROUND(0, CD.decimalrate)\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " ROUND(LR.SpotBidQuote / RR.SpotAskQuote, CD.decimalrate)\r\n";
                strSQL = strSQL + " End\r\n";
                if (strShowSubstactedBidAskOnSpotRate == "Y")
                {
                    strSQL = strSQL + " END + (CASE WHEN (RR.SpotAskQuote=0 OR RR.SpotAskQuote='' OR RR.SpotAskQuote IS NULL OR RR.SpotBidQuote=0 OR RR.SpotBidQuote='' OR RR.SpotBidQuote IS NULL) THEN 0 ELSE CONVERT(FLOAT,CD.misc2) END))),50,Convert(int,CD.decimalrate))),\r\n";
                }
                else
                {
                    strSQL = strSQL + " END + (0))),50,Convert(int,CD.decimalrate))),\r\n";
                }
                strSQL = strSQL + " \r\n";
                strSQL = strSQL + " PAIR_ASK_RATE =LTRIM(STR(convert(float, (CASE Ask_Calculation_Method\r\n";
                strSQL = strSQL + " WHEN 'LBDRA' THEN CASE WHEN (RR.SpotAskQuote=0 OR RR.SpotAskQuote='' OR RR.SpotAskQuote IS NULL) THEN\r\n";
                strSQL = strSQL + " ROUND(0, CD.decimalrate)\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " ROUND(LR.SpotBidQuote / RR.SpotAskQuote, CD.decimalrate)\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " WHEN 'LADRB' THEN CASE WHEN (RR.SpotBidQuote=0 OR RR.SpotBidQuote='' OR RR.SpotBidQuote IS NULL) THEN\r\n";
                strSQL = strSQL + " ROUND(0, CD.decimalrate)\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " ROUND(LR.SpotAskQuote / RR.SpotBidQuote, CD.decimalrate)\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " WHEN 'LAMRA' THEN ROUND(LR.SpotAskQuote * RR.SpotAskQuote, CD.decimalrate)\r\n";
                strSQL = strSQL + " WHEN 'RADLB' THEN CASE WHEN (LR.SpotBidQuote=0 OR LR.SpotBidQuote='' OR LR.SpotBidQuote IS NULL) THEN\r\n";
                strSQL = strSQL + " ROUND(0, CD.decimalrate)\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " ROUND(RR.SpotAskQuote / LR.SpotBidQuote, CD.decimalrate)\r\n";
                strSQL = strSQL + " End\r\n";
                if (strShowSubstactedBidAskOnSpotRate == "Y")
                {
                    strSQL = strSQL + " End - (CASE WHEN (RR.SpotAskQuote=0 OR RR.SpotAskQuote='' OR RR.SpotAskQuote IS NULL OR RR.SpotBidQuote=0 OR RR.SpotBidQuote='' OR RR.SpotBidQuote IS NULL) THEN 0 ELSE CONVERT(FLOAT,CD.misc2) END))),50,Convert(int,CD.decimalrate))),\r\n";
                }
                else
                {
                    strSQL = strSQL + " End - (0))),50,Convert(int,CD.decimalrate))),\r\n";
                }
                strSQL = strSQL + " \r\n";
                strSQL = strSQL + " LEFT_BID_RATE = (CASE Bid_Calculation_Method\r\n";
                strSQL = strSQL + " WHEN 'LADRB' THEN LR.SpotAskQuote\r\n";
                strSQL = strSQL + " WHEN 'LBMRB' THEN LR.SpotBidQuote\r\n";
                strSQL = strSQL + " WHEN 'RBDLA' THEN RR.SpotBidQuote\r\n";
                strSQL = strSQL + " WHEN 'LBDRA' THEN LR.SpotBidQuote\r\n";
                strSQL = strSQL + " END),\r\n";
                strSQL = strSQL + " \r\n";
                strSQL = strSQL + " RIGHT_BID_RATE = (CASE Bid_Calculation_Method\r\n";
                strSQL = strSQL + " WHEN 'LBMRB' THEN RR.SpotBidQuote\r\n";
                strSQL = strSQL + " WHEN 'RBDLA' THEN LR.SpotAskQuote\r\n";
                strSQL = strSQL + " WHEN 'LBDRA' THEN RR.SpotAskQuote\r\n";
                strSQL = strSQL + " END),\r\n";
                strSQL = strSQL + " \r\n";
                strSQL = strSQL + " LEFT_ASK_RATE = (CASE Ask_Calculation_Method\r\n";
                strSQL = strSQL + " WHEN 'LBDRA' THEN LR.SpotBidQuote\r\n";
                strSQL = strSQL + " WHEN 'LADRB' THEN LR.SpotAskQuote\r\n";
                strSQL = strSQL + " WHEN 'LAMRA' THEN LR.SpotAskQuote\r\n";
                strSQL = strSQL + " WHEN 'RADLB' THEN RR.SpotAskQuote\r\n";
                strSQL = strSQL + " End),\r\n";
                strSQL = strSQL + " \r\n";
                strSQL = strSQL + " RIGHT_ASK_RATE = (CASE Ask_Calculation_Method\r\n";
                strSQL = strSQL + " WHEN 'LADRB' THEN RR.SpotBidQuote\r\n";
                strSQL = strSQL + " WHEN 'LAMRA' THEN RR.SpotAskQuote\r\n";
                strSQL = strSQL + " WHEN 'RADLB' THEN LR.SpotBidQuote End),\r\n";
                strSQL = strSQL + " \r\n";
                strSQL = strSQL + " CD.Left_USD_Pair,\r\n";
                strSQL = strSQL + " SUBSTRING(Bid_Calculation_Method, 3, 1) AS Bid_Calculation_Divide_Multiply,\r\n";
                strSQL = strSQL + " SUBSTRING(Ask_Calculation_Method, 3, 1) AS Ask_Calculation_Divide_Multiply,\r\n";
                strSQL = strSQL + " CD.Right_USD_Pair\r\n";
                strSQLToExecute = strSQLToExecute + ",LR.PreviousClose,LR.CloseRate,LR.DayHigh,LR.DayLow,LR.OpenRate ";
                strSQLToExecute = strSQLToExecute + ",LTRIM(STR(convert(float,LR.LastRate),50,Convert(int,CD.decimalrate)))as LastRate,LTRIM(STR(convert(float,LR.PerDiff),50,Convert(int,CD.decimalrate)))as PerDiff";
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD with(nolock)  ,  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk LR " + DB_Com_Methods.WNLC() + ",  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk RR " + DB_Com_Methods.WNLC() + "\r\n";

                strSQL = strSQL + " WHERE \r\n";
                strSQL = strSQL + "  UPPER(CD.AssetOrder)= 'STANDARD'\r\n";
                strSQL = strSQL + " AND CD.Left_USD_Pair = LR.PairCode \r\n";
                strSQL = strSQL + " AND CD.Right_USD_Pair=RR.PairCode \r\n";
                strSQL = strSQL + " AND CD.ActivationFlag = 1 \r\n";

                if (!string.IsNullOrEmpty(Strings.Trim(I_SearchString)))
                {
                    strSQL = strSQL + " AND CD.Code LIKE @I_SearchString";
                    // Added once here and referenced by the cross half, the direct half and the
                    // flat text whenever the search is non-blank.
                    parameters.Add(oConn.GetINParameter("@I_SearchString", "%" + I_SearchString + "%", DbType.String));
                }
                strSQL = strSQL + " ) as CR";

                //   ' -----Pair rates
                strSQL1 = "";
                strSQL1 = strSQL1 + " SELECT \r\n";
                strSQL1 = strSQL1 + "  '" + strMonitor + "',\r\n";
                strSQL1 = strSQL1 + " NULL, NULL,\r\n";
                strSQL1 = strSQL1 + " Bid_Calculation_Method, Ask_Calculation_Method,\r\n";
                strSQL1 = strSQL1 + " CD.code, CD.ID,CD.AssetOrder,CD.QuoteType,CD.DisplayPriority,CD.Misc3,R.Updated_At,R.Updated_By,\r\n";
                if (strShowSubstactedBidAskOnSpotRate == "Y")
                {
                    strSQL1 = strSQL1 + " LTRIM(STR(Convert(float,R.SpotBidQuote + (CASE WHEN CONVERT(FLOAT,coalesce(SpotBidQuote,'')) =0.0 THEN 0.0 ELSE CD.misc2 END)),50,Convert(int,CD.decimalrate))) [PAIR_BID_RATE],\r\n";
                    strSQL1 = strSQL1 + " LTRIM(STR(Convert(float,ROUND(R.SpotAskQuote, CD.decimalrate)- (CASE WHEN CONVERT(FLOAT,coalesce(SpotAskQuote,'')) =0.0 THEN 0.0 ELSE CD.misc2 END)),50,Convert(int,CD.decimalrate))) [PAIR_ASK_RATE]\r\n";
                }
                else
                {
                    strSQL1 = strSQL1 + " LTRIM(STR(convert(float,R.SpotBidQuote),50,Convert(int,CD.decimalrate)))  [PAIR_BID_RATE] ,\r\n";
                    strSQL1 = strSQL1 + " LTRIM(STR(convert(float,R.SpotAskQuote),50,Convert(int,CD.decimalrate))) [PAIR_ASK_RATE] \r\n";
                }
                strSQL1 = strSQL1 + " ,NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL\r\n";
                strSQLToExecute = strSQLToExecute + ",R.PreviousClose,R.CloseRate,R.DayHigh,R.DayLow,R.OpenRate ";
                strSQLToExecute = strSQLToExecute + ",LTRIM(STR(convert(float,R.LastRate),50,Convert(int,CD.decimalrate)))as LastRate,LTRIM(STR(convert(float,R.PerDiff),50,Convert(int,CD.decimalrate)))as PerDiff";
                strSQL1 = strSQL1 + " FROM  " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD  with(nolock), " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk R " + DB_Com_Methods.WNLC() + "\r\n";

                strSQL1 = strSQL1 + " WHERE \r\n";
                strSQL1 = strSQL1 + " UPPER(CD.AssetOrder) = 'STANDARD' \r\n";
                strSQL1 = strSQL1 + " AND CD.Code = R.PairCode\r\n";
                // Apart from the TypeAsset exclusion and the CROSS PAIRS rule, the direct half has
                // no market filter in this variant.
                strSQL1 = strSQL1 + " AND ( CD.TypeAsset <> 'BS' AND  CD.TypeAsset <> '')";

                if (Strings.UCase(Strings.Trim(P_strPairFilterType)) == "CROSS PAIRS")
                {
                    strSQL1 = strSQL1 + " AND (CD.Asset1 <> 'USD' AND  CD.Asset2 <> 'USD')";
                }
                strSQL1 = strSQL1 + " AND CD.ActivationFlag = 1 \r\n";
                if (!string.IsNullOrEmpty(Strings.Trim(I_SearchString)))
                {
                    strSQL1 = strSQL1 + " AND CD.Code LIKE @I_SearchString\r\n";
                }
                if (Strings.Left(Strings.UCase(Strings.Trim(UseSpotTwoWayQuote)), 1) == "Y")
                {
                    switch (P_strPairFilterType.Trim().ToUpper())
                    {
                        case "ALL":
                        case "":
                            strSQLToExecute = strSQL + " UNION " + strSQL1;
                            break;
                        case "CROSS PAIRS":
                            strSQLToExecute = strSQL;
                            break;
                        case "USD PAIRS":
                            strSQLToExecute = strSQL1;
                            break;
                    }

                    strSQLToExecute = strSQLToExecute + " Order by Code ASC";
                }
                else
                {
                    strSQLToExecute = "SELECT DISTINCT CD.Id,CD.Code,CD.TypeMarket,CD.TypeAsset,RSR.CurrencySpotRate,RSBA.SpotBidQuote,\r\nRSBA.SpotAskQuote,RSR.CurrencyDate,RSR.CurrencyTime,CD.DisplayPriority,\r\nCD.Misc3,CD.QuoteType,RSR.SpotRateId ";
                    if (Strings.UCase(Strings.Trim(P_strPairFilterType)) == "CROSS PAIRS")
                    {
                        strSQLToExecute = strSQLToExecute + " ,( \r\n Select MAX(Updated_At) \r\n from " + PELRORIO_DBN.Instance().RatesDBName + "..ratesspotbidask " + DB_Com_Methods.WNLC() + "\r\n WHERE PairCode = left (Code, CHARINDEX ('-',Code)-1) +'- '+ 'USD' OR \r\n PairCode = 'USD' + ' -'+ right (Code, Len (Code)-CHARINDEX ('-',Code)) \r\n ) as Updated_At ";

                    }
                    else
                    {
                        strSQLToExecute = strSQLToExecute + " ,RSBA.UpdatedAt";
                    }
                    strSQLToExecute = strSQLToExecute + ",RSBA.UpdatedBy ";

                    strSQLToExecute = strSQLToExecute + ",RSBA.PreviousClose,RSBA.CloseRate,RSBA.DayHigh,RSBA.DayLow,RSBA.OpenRate ";

                    // LastRate in this flat text comes from the bid/ask row (RSBA) and is
                    // formatted to the pair's decimals.
                    strSQLToExecute = strSQLToExecute + ",LTRIM(STR(convert(float,RSBA.LastRate),50,Convert(int,CD.decimalrate)))as LastRate,LTRIM(STR(convert(float,RSBA.PerDiff),50,Convert(int,CD.decimalrate)))as PerDiff";
                    strSQLToExecute = strSQLToExecute + " FROM (" + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD " + DB_Com_Methods.WNLC() + " LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates RSR " + DB_Com_Methods.WNLC() + "\r\n ON CD.Code = RSR.CurrencyPairMnemonic) LEFT OUTER JOIN \r\n" + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk RSBA " + DB_Com_Methods.WNLC() + " ON RSR.CurrencyPairMnemonic = RSBA.PairCode\r\n WHERE CD.ActivationFlag = 1 AND UPPER(CD.AssetOrder)= 'STANDARD' \r\n";
                    strSQLToExecute = strSQLToExecute + " AND ( CD.TypeAsset <> 'BS' AND  CD.TypeAsset <> '')";
                    switch (Strings.UCase(Strings.Trim(P_strPairFilterType)))
                    {
                        case "CROSS PAIRS":
                            strSQLToExecute = strSQLToExecute + " AND (CD.Asset1 <> 'USD' AND  CD.Asset2 <> 'USD')";
                            break;
                        case "USD PAIRS":
                            strSQLToExecute = strSQLToExecute + " AND (CD.Asset1 = 'USD' Or  CD.Asset2 = 'USD')";
                            break;
                    }
                    if (!string.IsNullOrEmpty(Strings.Trim(I_SearchString)))
                    {
                        strSQLToExecute = strSQLToExecute + " AND CD.Code LIKE @I_SearchString\r\n";
                    }
                    strSQLToExecute = strSQLToExecute + " ORDER BY CD.DisplayPriority,Code ";
                }
                // The query receives the list as it stands; it is empty when no search text was
                // supplied.
                DbtblCurrDtls = oConn.GetDataTable(strSQLToExecute, parameters.ToArray());
                if (DbtblCurrDtls.Rows.Count > 0)
                {
                    return DbtblCurrDtls;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns only the two-leg cross pairs from RatesSpotBidAsk, adding the left leg's
        /// CurrencyDate and CurrencyTime from RatesSpotRates and ordering by Code. Failures return
        /// null.
        /// </summary>
        internal DataTable DB_SpotRatesCrossDetails(string I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, string strUseAdditionalColumnsInRealTimeSpotRate, string strShowSubstactedBidAskOnSpotRate, string UseSpotTwoWayQuote, string strrateset)
        {
            string strSQL = "";
            string strMonitor = "";
            // This local one-element array carries the search parameter to the query.
            IDbDataParameter[] parameters = new IDbDataParameter[1];



            try
            {
                DataTable DbtblCurrDtls = new DataTable("ds");
                

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                this.parameters = new List<IDbDataParameter>();
                //   ' ---Cross pair rates 
                strSQL = "";

                strSQL = "SELECT\r\n";
                strSQL = strSQL + "'" + strMonitor + "' AS RESULT_BID_ASK,\r\n";
                strSQL = strSQL + " LCY_RATE =\r\n";
                strSQL = strSQL + " CASE '" + strMonitor + "'\r\n";
                strSQL = strSQL + " WHEN 'B'\r\n";
                strSQL = strSQL + " THEN CASE Bid_Flip WHEN 'Y' THEN RIGHT_BID_RATE ELSE LEFT_BID_RATE END\r\n";
                strSQL = strSQL + " ELSE CASE Ask_Flip WHEN 'Y' THEN RIGHT_ASK_RATE ELSE LEFT_ASK_RATE END\r\n";
                strSQL = strSQL + " END,\r\n";
                strSQL = strSQL + " RCY_RATE =\r\n";
                strSQL = strSQL + " CASE '" + strMonitor + "'\r\n";
                strSQL = strSQL + " WHEN 'B' THEN\r\n";
                strSQL = strSQL + " CASE Bid_Flip WHEN 'Y' THEN RIGHT_BID_RATE * PAIR_BID_RATE\r\n";
                strSQL = strSQL + " Else\r\n";
                strSQL = strSQL + " Case Bid_Calculation_Divide_Multiply\r\n";
                strSQL = strSQL + " WHEN 'M' THEN CASE WHEN CONVERT(FLOAT,coalesce(LEFT_BID_RATE,'')) =0  THEN \r\n";
                strSQL = strSQL + " '0'\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " PAIR_BID_RATE / LEFT_BID_RATE \r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " CASE WHEN CONVERT(FLOAT,(coalesce(PAIR_BID_RATE,'')))=0 THEN \r\n";
                strSQL = strSQL + "'0'";
                strSQL = strSQL + " ELSE LEFT_BID_RATE / PAIR_BID_RATE  End\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " Else\r\n";
                strSQL = strSQL + " CASE Ask_Flip WHEN 'Y' THEN RIGHT_ASK_RATE * PAIR_ASK_RATE\r\n";
                strSQL = strSQL + " Else\r\n";
                strSQL = strSQL + " Case Bid_Calculation_Divide_Multiply\r\n";
                strSQL = strSQL + " WHEN 'M' THEN CASE WHEN CONVERT(FLOAT,coalescE(LEFT_ASK_RATE,'')) =0  THEN \r\n";
                strSQL = strSQL + " '0'\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " PAIR_ASK_RATE / LEFT_ASK_RATE \r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " ELSE CASE WHEN CONVERT(FLOAT,coAlesce(PAIR_ASK_RATE,'')) =0 THEN \r\n";
                strSQL = strSQL + " 0\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " LEFT_ASK_RATE / PAIR_ASK_RATE \r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " END,\r\n";
                strSQL = strSQL + " CR.*\r\n";
                strSQL = strSQL + " From\r\n";
                strSQL = strSQL + " (\r\n";
                // DISTINCT drops result rows that are identical in every selected column; Code is
                // listed first inside the derived table.
                strSQL = strSQL + " SELECT distinct CD.Code,\r\n";
                strSQL = strSQL + " case left(Bid_Calculation_Method, 1) when 'L' then 'N' else 'Y' end as Bid_Flip,\r\n";
                strSQL = strSQL + " case left(Ask_Calculation_Method, 1) when 'L' then 'N' else 'Y' end as Ask_Flip,\r\n";
                // The date and time come from the RatesSpotRates row of the left leg, which is
                // joined by the lr.paircode equality below.
                strSQL = strSQL + " CD.ID,CD.Assetorder,CD.QuoteType,CD.DisplayPriority,CD.Misc3,RSR.CurrencyDate,RSR.CurrencyTime,\r\n";
                strSQL = strSQL + "CASE WHEN DATEDIFF(SECOND, RR.RBR_Updated_At,LR.RBR_Updated_At ) > 0 THEN LR.Updated_At ELSE RR.Updated_At END AS [Updated_At],\r\n";
                strSQL = strSQL + "  RR.Updated_By, \r\n";
                strSQL = strSQL + " PAIR_BID_RATE = LTRIM(STR(convert(float,(CASE Bid_Calculation_Method\r\n";
                strSQL = strSQL + " WHEN 'LADRB' THEN  CASE WHEN (RR.SpotBidQuote = 0 OR RR.SpotBidQuote='' OR RR.SpotBidQuote is null)\r\n";
                strSQL = strSQL + " THEN ROUND(0, CD.decimalrate)\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " ROUND(LR.SpotAskQuote / RR.SpotBidQuote, CD.decimalrate)\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " WHEN 'LBMRB' THEN ROUND(LR.SpotBidQuote * RR.SpotBidQuote, CD.decimalrate)\r\n";
                strSQL = strSQL + " WHEN 'RBDLA' THEN CASE  WHEN (LR.SpotAskQuote=0 OR LR.SpotAskQuote='' OR LR.SpotAskQuote IS NULL) THEN\r\n";
                strSQL = strSQL + " ROUND(0, CD.decimalrate)\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " ROUND(RR.SpotBidQuote / LR.SpotAskQuote, CD.decimalrate)\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " WHEN 'LBDRA' THEN CASE WHEN (RR.SpotAskQuote=0 OR RR.SpotAskQuote='' OR RR.SpotAskQuote IS NULL) THEN\r\n";
                strSQL = strSQL + " ROUND(0, CD.decimalrate)\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " ROUND(LR.SpotBidQuote / RR.SpotAskQuote, CD.decimalrate)\r\n";
                strSQL = strSQL + " End\r\n";

                if (strShowSubstactedBidAskOnSpotRate == "Y")
                {
                    strSQL = strSQL + " END + (CASE WHEN (RR.SpotAskQuote=0 OR RR.SpotAskQuote='' OR RR.SpotAskQuote IS NULL OR RR.SpotBidQuote=0 OR RR.SpotBidQuote='' OR RR.SpotBidQuote IS NULL) THEN 0 ELSE CONVERT(FLOAT,CD.misc2) END))),50,Convert(int,CD.decimalrate))),\r\n";
                }
                else
                {
                    strSQL = strSQL + " END + (0))),50,Convert(int,CD.decimalrate))),\r\n";
                }
                strSQL = strSQL + " \r\n";
                strSQL = strSQL + " PAIR_ASK_RATE =LTRIM(STR(convert(float, (CASE Ask_Calculation_Method\r\n";
                strSQL = strSQL + " WHEN 'LBDRA' THEN CASE WHEN (RR.SpotAskQuote=0 OR RR.SpotAskQuote='' OR RR.SpotAskQuote IS NULL) THEN\r\n";
                strSQL = strSQL + " ROUND(0, CD.decimalrate)\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " ROUND(LR.SpotBidQuote / RR.SpotAskQuote, CD.decimalrate)\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " WHEN 'LADRB' THEN CASE WHEN (RR.SpotBidQuote=0 OR RR.SpotBidQuote='' OR RR.SpotBidQuote IS NULL) THEN\r\n";
                strSQL = strSQL + " ROUND(0, CD.decimalrate)\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " ROUND(LR.SpotAskQuote / RR.SpotBidQuote, CD.decimalrate)\r\n";
                strSQL = strSQL + " End\r\n";
                strSQL = strSQL + " WHEN 'LAMRA' THEN ROUND(LR.SpotAskQuote * RR.SpotAskQuote, CD.decimalrate)\r\n";
                strSQL = strSQL + " WHEN 'RADLB' THEN CASE WHEN (LR.SpotBidQuote=0 OR LR.SpotBidQuote='' OR LR.SpotBidQuote IS NULL) THEN\r\n";
                strSQL = strSQL + " ROUND(0, CD.decimalrate)\r\n";
                strSQL = strSQL + " ELSE\r\n";
                strSQL = strSQL + " ROUND(RR.SpotAskQuote / LR.SpotBidQuote, CD.decimalrate)\r\n";
                strSQL = strSQL + " End\r\n";
                if (strShowSubstactedBidAskOnSpotRate == "Y")
                {
                    strSQL = strSQL + " End - (CASE WHEN (RR.SpotAskQuote=0 OR RR.SpotAskQuote='' OR RR.SpotAskQuote IS NULL OR RR.SpotBidQuote=0 OR RR.SpotBidQuote='' OR RR.SpotBidQuote IS NULL) THEN 0 ELSE CONVERT(FLOAT,CD.misc2) END))),50,Convert(int,CD.decimalrate))),\r\n";
                }
                else
                {
                    strSQL = strSQL + " End - (0))),50,Convert(int,CD.decimalrate))),\r\n";
                }
                strSQL = strSQL + " \r\n";
                strSQL = strSQL + " LEFT_BID_RATE = (CASE Bid_Calculation_Method\r\n";
                strSQL = strSQL + " WHEN 'LADRB' THEN LR.SpotAskQuote\r\n";
                strSQL = strSQL + " WHEN 'LBMRB' THEN LR.SpotBidQuote\r\n";
                strSQL = strSQL + " WHEN 'RBDLA' THEN RR.SpotBidQuote\r\n";
                strSQL = strSQL + " WHEN 'LBDRA' THEN LR.SpotBidQuote\r\n";
                strSQL = strSQL + " END),\r\n";
                strSQL = strSQL + " \r\n";
                strSQL = strSQL + " RIGHT_BID_RATE = (CASE Bid_Calculation_Method\r\n";
                strSQL = strSQL + " WHEN 'LBMRB' THEN RR.SpotBidQuote\r\n";
                strSQL = strSQL + " WHEN 'RBDLA' THEN LR.SpotAskQuote\r\n";
                strSQL = strSQL + " WHEN 'LBDRA' THEN RR.SpotAskQuote\r\n";
                strSQL = strSQL + " END),\r\n";
                strSQL = strSQL + " \r\n";
                strSQL = strSQL + " LEFT_ASK_RATE = (CASE Ask_Calculation_Method\r\n";
                strSQL = strSQL + " WHEN 'LBDRA' THEN LR.SpotBidQuote\r\n";
                strSQL = strSQL + " WHEN 'LADRB' THEN LR.SpotAskQuote\r\n";
                strSQL = strSQL + " WHEN 'LAMRA' THEN LR.SpotAskQuote\r\n";
                strSQL = strSQL + " WHEN 'RADLB' THEN RR.SpotAskQuote\r\n";
                strSQL = strSQL + " End),\r\n";
                strSQL = strSQL + " \r\n";
                strSQL = strSQL + " RIGHT_ASK_RATE = (CASE Ask_Calculation_Method\r\n";
                strSQL = strSQL + " WHEN 'LADRB' THEN RR.SpotBidQuote\r\n";
                strSQL = strSQL + " WHEN 'LAMRA' THEN RR.SpotAskQuote\r\n";
                strSQL = strSQL + " WHEN 'RADLB' THEN LR.SpotBidQuote End),\r\n";
                strSQL = strSQL + " \r\n";
                strSQL = strSQL + " CD.Left_USD_Pair,\r\n";
                strSQL = strSQL + " SUBSTRING(Bid_Calculation_Method, 3, 1) AS Bid_Calculation_Divide_Multiply,\r\n";
                strSQL = strSQL + " SUBSTRING(Ask_Calculation_Method, 3, 1) AS Ask_Calculation_Divide_Multiply,\r\n";
                strSQL = strSQL + " CD.Right_USD_Pair\r\n";
                // The extra comma join to RatesSpotRates means a cross is returned only when its
                // left leg also has a spot-rate row.
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD with(nolock)  ,  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk LR " + DB_Com_Methods.WNLC() + ",  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates RSR " + DB_Com_Methods.WNLC() + ",  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk RR " + DB_Com_Methods.WNLC() + "\r\n";

                strSQL = strSQL + " WHERE \r\n";
                strSQL = strSQL + "  UPPER(CD.AssetOrder)= 'STANDARD'\r\n";
                strSQL = strSQL + " AND CD.Left_USD_Pair = LR.PairCode \r\n";
                strSQL = strSQL + " AND CD.Right_USD_Pair=RR.PairCode \r\n";
                strSQL = strSQL + " AND CD.ActivationFlag = 1 \r\n";
                // Unlike the general bid/ask reader, this query restricts itself to CrossDef rows
                // flagged AssetCross='Y'.
                strSQL = strSQL + " AND CD.AssetCross='Y'\r\n";
                strSQL = strSQL + " AND lr.paircode=rsr.currencypairmnemonic\r\n";

                if (P_strAssetFilterType == "EQ")
                {
                    strSQL = strSQL + " AND CD.TypeMarket='EQ' ";
                }
                else if (P_strAssetFilterType == "CO")
                {
                    strSQL = strSQL + " AND CD.TypeMarket='CO' ";
                }
                else if (P_strAssetFilterType == "IR")
                {
                    strSQL = strSQL + " AND CD.TypeMarket='IR' ";
                }
                else if (P_strAssetFilterType == "FX")
                {
                    strSQL = strSQL + " AND CD.TypeMarket='FX' ";
                }

                if (!string.IsNullOrEmpty(Strings.Trim(I_SearchString)))
                {
                    strSQL = strSQL + " AND CD.Code LIKE @I_SearchString";
                }
                strSQL = strSQL + " ) as CR";
                // The ORDER BY sits outside the derived table, so it sorts the final rows by Code.
                strSQL = strSQL + " ORDER BY Code ";
                // Created unconditionally, so a blank search passes "%%" without a placeholder in
                // the text.
                parameters[0] = oConn.GetINParameter("@I_SearchString", "%" + I_SearchString + "%", DbType.String);
                DbtblCurrDtls = oConn.GetDataTable(strSQL, parameters);

                if (DbtblCurrDtls.Rows.Count > 0)
                {
                    return DbtblCurrDtls;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                return null;
            }
        }
        /// <summary>
        /// Reads current bid, ask and mid with their previous values from the VW_SpotBidAskRate
        /// view, joined to CrossDef for DecimalRate. It is filtered by pair kind, market type and
        /// search text. A null result means no rows or an error.
        /// </summary>
        internal DataTable DB_RatesViewerDetails(string I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, string UseSpotTwoWayQuote)
        {

            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {
                StringBuilder SQL = new StringBuilder();
                DataTable DbtblCurrDtls = new DataTable("ds");
                
                // A rates-database accessor, since the main source is a view in that database.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                this.parameters = new List<IDbDataParameter>();
                // DecimalRate is selected both from CrossDef and from the view, so the result
                // table carries two columns with that name.
                SQL.AppendLine("SELECT  CD.DecimalRate,VWSBAR.Code  ,VWSBAR.ID, VWSBAR.QuoteType,VWSBAR.PairBidRate,VWSBAR.PairAskRate,VWSBAR.PairMidRate,VWSBAR.PairPreviousBidRate,");
                SQL.AppendLine("VWSBAR.PairPreviousAskRate,VWSBAR.PairPreviousMidRate,VWSBAR.UpdatedAt,VWSBAR.UpdatedBy,VWSBAR.DecimalRate,VWSBAR.Asset1,VWSBAR.Asset2,VWSBAR.[Status] from ");
                // Comma join between the view and CrossDef; the join condition follows as the
                // WHERE clause.
                SQL.Append(PELRORIO_DBN.Instance().RatesDBName).Append("..VW_SpotBidAskRate VWSBAR, ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef CD ").AppendLine(DB_Com_Methods.WNLC());


                SQL.AppendLine("WHERE CD.Code = VWSBAR.Code");

                // Any case of ALL adds only a test that excludes blank codes. Exactly "USD Pairs"
                // keeps codes containing USD. Any other value keeps codes without USD.
                if (P_strPairFilterType.ToUpper() != "ALL")
                {
                    if (P_strPairFilterType == "USD Pairs")
                    {
                        SQL.AppendLine(" and VWSBAR.Code LIKE '%USD%'");
                    }
                    else
                    {
                        SQL.AppendLine(" and VWSBAR.Code NOT LIKE '%USD%'");
                    }
                }
                else if (P_strPairFilterType.ToUpper() == "ALL")
                {
                    // SQL Server ignores trailing spaces when comparing strings, so this test
                    // excludes empty codes as well as a single space.
                    SQL.AppendLine(" and VWSBAR.Code <> ' '");
                }
                // A market filter other than ALL nests a CrossDef subquery. Each of EQ, CO, IR and
                // FX appends its TypeMarket test together with the closing parenthesis of that
                // subquery.
                if (P_strAssetFilterType != "ALL")
                {
                    SQL.AppendLine(" AND VWSBAR.Code in ");
                    SQL.Append("(SELECT CD.Code from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append(" ..CrossDef CD ").AppendLine(DB_Com_Methods.WNLC());
                    SQL.Append("WHERE  CD.Code in (select VWSBAR.Code from ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..VW_SpotBidAskRate VWSBAR ").Append(DB_Com_Methods.WNLC()).AppendLine(")");

                    if (P_strAssetFilterType == "EQ")
                    {

                        SQL.AppendLine(" AND CD.TypeMarket='EQ' )");
                    }
                    else if (P_strAssetFilterType == "CO")
                    {

                        SQL.AppendLine(" AND CD.TypeMarket='CO' )");
                    }
                    else if (P_strAssetFilterType == "IR")
                    {

                        SQL.AppendLine(" AND CD.TypeMarket='IR' )");
                    }
                    else if (P_strAssetFilterType == "FX")
                    {

                        SQL.AppendLine(" AND CD.TypeMarket='FX' )");
                    }
                }
                // The search condition is appended after the market subquery, so it applies to the
                // outer view rows.
                if (!string.IsNullOrEmpty(Strings.Trim(I_SearchString)))
                {
                    SQL.AppendLine(" AND VWSBAR.Code LIKE @I_SearchString ");
                }
                // The search parameter is supplied even when the text does not use it.
                parameters[0] = oConn.GetINParameter("@I_SearchString", "%" + I_SearchString + "%", DbType.String);
                DbtblCurrDtls = oConn.GetDataTable(SQL.ToString(), parameters);
                if (DbtblCurrDtls.Rows.Count > 0)
                {
                    return DbtblCurrDtls;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception e)
            {
                return null;
            }
        }
        /// <summary>
        /// Historical counterpart of the rates viewer. It reads VW_SpotBidAskRate_Historical, adds
        /// a last-updated column and keeps only rows whose UpdatedAt falls on ClosingDate, sorted
        /// by code. Failures return null.
        /// </summary>
        internal DataTable DB_HistoricalRatesViewerDetails(string I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, string UseSpotTwoWayQuote, string ClosingDate)
        {

            // Two slots: one for the search pattern and one for the closing date.
            IDbDataParameter[] parameters = new IDbDataParameter[2];
            try
            {
                StringBuilder SQL = new StringBuilder();
                DataTable DbtblCurrDtls = new DataTable("ds");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                this.parameters = new List<IDbDataParameter>();
                SQL.AppendLine("SELECT  CD.DecimalRate, VWSBARH.Code, VWSBARH.ID, VWSBARH.QuoteType,VWSBARH.PairBidRate,VWSBARH.PairAskRate,VWSBARH.PairMidRate,VWSBARH.PairPreviousBidRate,");
                SQL.AppendLine("VWSBARH.PairPreviousAskRate,VWSBARH.PairPreviousMidRate,VWSBARH.UpdatedAt,VWSBARH.TRDSS_Last_Updated_At,VWSBARH.UpdatedBy,VWSBARH.DecimalRate,VWSBARH.Asset1,VWSBARH.Asset2,VWSBARH.[Status] from ");
                SQL.Append(PELRORIO_DBN.Instance().RatesDBName).Append("..VW_SpotBidAskRate_Historical VWSBARH, ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef CD ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine("Where CD.Code = VWSBARH.Code");
                // This first test is case-sensitive, unlike the ALL test in the else-if; "USD
                // Pairs" keeps USD codes and other non-ALL values keep the rest.
                if (P_strPairFilterType != "ALL")
                {
                    if (P_strPairFilterType == "USD Pairs") //USD Pair
                    {
                        SQL.AppendLine(" And VWSBARH.Code LIKE '%USD%'");
                    }
                    else
                    {
                        SQL.AppendLine(" And VWSBARH.Code NOT LIKE '%USD%'"); //Cross Pair
                    }
                }
                else if (P_strPairFilterType.ToUpper() == "ALL")
                {
                    SQL.AppendLine(" and VWSBARH.Code <> ' '");
                }
                // Both sides are converted to DATE, so any time of day on UpdatedAt still matches;
                // ClosingDate is passed as text that the server must be able to convert.
                SQL.AppendLine("AND Convert(Date,VWSBARH.UpdatedAt) = CONVERT(DATE,@ClosingDate)");
                // Same nested market subquery as the live viewer, against the historical view.
                if (P_strAssetFilterType != "ALL")
                {
                    SQL.AppendLine(" AND VWSBARH.Code in ");
                    SQL.Append("(SELECT CD.Code from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append(" ..CrossDef CD ").AppendLine(DB_Com_Methods.WNLC());
                    SQL.Append("WHERE  CD.Code in (select VWSBARH.Code from ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..VW_SpotBidAskRate_Historical VWSBARH ").Append(DB_Com_Methods.WNLC()).AppendLine(")");
                    if (P_strAssetFilterType == "EQ")
                    {

                        SQL.AppendLine(" AND CD.TypeMarket='EQ' )");
                    }
                    else if (P_strAssetFilterType == "CO")
                    {

                        SQL.AppendLine(" AND CD.TypeMarket='CO' )");
                    }
                    else if (P_strAssetFilterType == "IR")
                    {

                        SQL.AppendLine(" AND CD.TypeMarket='IR' )");
                    }
                    else if (P_strAssetFilterType == "FX")
                    {

                        SQL.AppendLine(" AND CD.TypeMarket='FX' )");
                    }
                }
                if (!string.IsNullOrEmpty(Strings.Trim(I_SearchString)))
                {
                    SQL.AppendLine(" AND VWSBARH.Code LIKE @I_SearchString");
                }
                SQL.AppendLine(" ORDER BY VWSBARH.Code ");
                parameters[0] = oConn.GetINParameter("@I_SearchString", "%" + I_SearchString + "%", DbType.String);
                // The closing date is bound as a string parameter; the conversion to DATE happens
                // in the statement.
                parameters[1] = oConn.GetINParameter("@ClosingDate", ClosingDate, DbType.String);
                DbtblCurrDtls = oConn.GetDataTable(SQL.ToString(), parameters);
                if (DbtblCurrDtls.Rows.Count > 0)
                {
                    return DbtblCurrDtls;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Lists bid/ask rows for non-FX assets whose exchange belongs to the custodian 'fund
        /// house', optionally filtered by pair code, in pair code order. Failures return null.
        /// </summary>
        internal DataTable DB_SpotRatesCrossDetails_Fund(string I_SearchString)
        {
            string strSQL = "";
            try
            {
                DataTable DbtblCurrDtls = new DataTable("ds");
                

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new List<IDbDataParameter>();
                //   ' ---Cross pair rates 
                strSQL = "";

                strSQL = "SELECT\r\n";
                strSQL = strSQL + "rs.paircode,CloseRate,OpenRate,SpotBidQuote,SpotAskQuote,PreviousClose,DayHigh,DayLow,rs.UpdatedAt,rs.UpdatedBy\r\n";
                // The pair code is rebuilt as asset code, " - ", quoted currency, so code "ABC"
                // quoted against "USD" matches PairCode "ABC - USD". TypeMarket <> 'fx' leaves out
                // FX assets.
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_exchange NE " + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().DefinitionDBName + "..assetdef AD " + DB_Com_Methods.WNLC() + " , \r\n" + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk RS " + DB_Com_Methods.WNLC() + " WHERE NE.Exchange_Name = ad.SettlementMode AND ad.code + ' - ' + ad.QuotedAgainst = rs.PairCode  AND Custodian_Name = 'fund house' AND TypeMarket <> 'fx' \r\n";
                if (!string.IsNullOrEmpty(Strings.Trim(I_SearchString)))
                {
                    // The parameter is added only when there is search text, so a blank search
                    // runs with an empty list.
                    strSQL = strSQL + " AND PairCode LIKE @I_SearchString";
                    parameters.Add(oConn.GetINParameter("@I_SearchString", "%" + I_SearchString + "%", DbType.String));
                }
                strSQL = strSQL + "  ORDER BY rs.PairCode ASC ";
                DbtblCurrDtls = oConn.GetDataTable(strSQL.ToString(), parameters.ToArray());
                if (DbtblCurrDtls.Rows.Count > 0)
                {
                    return DbtblCurrDtls;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the logged new-value history for one pair: open rate as NAV, log time and user,
        /// newest first. Null means no history or an error.
        /// </summary>
        internal DataTable DB_GetPriceHistory(string I_PairCode)
        {
            string strSQL = "";
            try
            {
                DataTable DbtblGetHistory = new DataTable("ds");
                

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                parameters = new List<IDbDataParameter>();
                strSQL = "";

                strSQL = "SELECT * FROM ( SELECT RSL.paircode AS [PairCode],RSL.openrate AS [NAV],RSL.Audit_Misc3 AS [UpdatedAt],RSL.Audit_Action_By AS [UpdatedBy] \r\n";
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..assetdef AD " + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().RatesDBName + "..ratesspotbidask RS " + DB_Com_Methods.WNLC() + " , \r\n" + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk_Log RSL " + DB_Com_Methods.WNLC() + " WHERE ad.code + ' - ' + ad.quotedagainst = RS.paircode AND RS.paircode = RSL.paircode AND RSL.Old_New_Flag = 'N' ) A  \r\n";
                // UpdatedAt maps to Audit_Misc3, which the bid/ask audit fills with getdate(), so
                // the descending sort puts the latest logged value first.
                strSQL = strSQL + " WHERE [PairCode] = @I_PairCode ORDER BY [PairCode] ASC ,[UpdatedAt] DESC";
                // ToString on a null pair code throws, and the catch returns null.
                parameters.Add(oConn.GetINParameter("@I_PairCode", I_PairCode.ToString().Trim(), DbType.String));
                DbtblGetHistory = oConn.GetDataTable(strSQL.ToString(), parameters.ToArray());
                if (DbtblGetHistory.Rows.Count > 0)
                {
                    return DbtblGetHistory;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                return null;
            }
        }
        /// <summary>
        /// Writes one request element to RatesSpotRates (insert or update), commits, then writes
        /// the same pair to RatesSpotBidAsk (insert or update) and commits again. It returns false
        /// when either write reports failure. Exceptions trigger a rollback and are rethrown.
        /// </summary>
        internal bool DB_InsertUpdateSpotRatesDetails(DCSpotRatesReq[] OA_udfSpotRate, int intCount, string strRatesetName, long strEntityID, string strUserID, string strUseAdditionalColumnsInRealTimeSpotRate, string StrCurrentHostIPAddress)
        {
            int intValue = 0;
            int intid = 0;
            bool blnIsIdentity = default(bool);
            bool blnIsIdentityBidAsk = default(bool);
            string strBase_Ccy = null;
            string strTerm_Ccy = null;
            DataTable DtblCheck = new DataTable();
            DataTable DtblRecordCountibSpotBidAsk = new DataTable();
            string strLeftRate = string.Empty;
            string strSQLToExecute = "";
            DCSpotRatesReq apiResp = new DCSpotRatesReq();
            // The list is created before the try block, so it is ready for the existence check
            // below.
            parameters = new List<System.Data.IDbDataParameter>();
            try
            {


                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.RatesDBName);
                }
                oConn.BeginTransaction(OnErrorAction.RollBack);

                // Identity checks for both tables decide whether the inserts list an explicit id.
                blnIsIdentity = oConn.IsIdentitySet("..RatesSpotRates", "SpotRateId");
                blnIsIdentityBidAsk = oConn.IsIdentitySet("..RatesSpotBidAsk", "ID");
                // Both next ids are fetched up front: intValue for RatesSpotRates and intid for
                // RatesSpotBidAsk.
                intValue = PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(oConn, PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates", "SpotRateId");
                intid = PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(oConn, PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk", "ID");
                // Same split at the first dash as the board-rate writer: "USD - THB" gives "USD"
                // and "THB".
                strBase_Ccy = Strings.Trim(Strings.Left(OA_udfSpotRate[intCount].CurrencyPairMnemonic.ToString(), Strings.InStr(1, OA_udfSpotRate[intCount].CurrencyPairMnemonic.ToString(), "-", CompareMethod.Binary) - 1));
                strTerm_Ccy = Strings.Trim(Strings.Right(OA_udfSpotRate[intCount].CurrencyPairMnemonic.ToString(), Strings.InStr(1, OA_udfSpotRate[intCount].CurrencyPairMnemonic.ToString(), "-", CompareMethod.Binary) - 1));

                strSQLToExecute = "SELECT * FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates " + DB_Com_Methods.WNLC() + " WHERE CurrencyPairMnemonic LIKE @CurrencyPairMnemonic";
                parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", OA_udfSpotRate[intCount].CurrencyPairMnemonic, DbType.String));
                DataTable DtblinsertExecute = oConn.GetDataTable(strSQLToExecute, parameters.ToArray());
                strSQLToExecute = "";


                parameters = new List<System.Data.IDbDataParameter>();
                // No spot-rate row for the pair means insert; otherwise update.
                if (DtblinsertExecute.Rows.Count <= 0)
                {
                    if (blnIsIdentity)
                    {
                        
                        if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "ACCESS"))
                        {

                            // The Access text wraps dates in # characters; the SQL Server branch
                            // below uses quoted server dates instead.
                            strSQLToExecute = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates " + DB_Com_Methods.WRLC() + " (CurrencyPairId,CurrencySpotRate\r,CurrencyDate,CurrencyTime,DepositCurrency,AlternateCurrency,CurrencyPairMnemonic,LastRate,PerDiff)\rValues(" + OA_udfSpotRate[intCount].CurrencyPairID.ToString() + " ,\r" + OA_udfSpotRate[intCount].NewRate.ToString() + ", #" + OA_udfSpotRate[intCount].CurrencyDate + "\r";
                            strSQLToExecute = strSQLToExecute + "#, '" + oConn.GetServerDateTime().ToString("dd-MMM-yyyy") + "', '\r#,'" + oConn.GetServerDateTime().ToShortTimeString() + "', '\r";
                            strSQLToExecute = strSQLToExecute + strBase_Ccy + "', '" + strTerm_Ccy + "', '\r" + OA_udfSpotRate[intCount].CurrencyPairMnemonic + "')\r" + OA_udfSpotRate[intCount].LastRate.ToString() + "')\r" + OA_udfSpotRate[intCount].PervDiff + "')\r";
                        }
                        else if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "SQLSERVER"))
                        {

                            // The identity insert omits SpotRateId and writes every value as a
                            // quoted literal.
                            strSQLToExecute = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates " + DB_Com_Methods.WRLC() + "(CurrencyPairId,CurrencySpotRate\r,CurrencyDate,CurrencyTime,DepositCurrency,AlternateCurrency,CurrencyPairMnemonic,LastRate,PerDiff)\rValues(" + OA_udfSpotRate[intCount].CurrencyPairID.ToString() + " ,\r" + OA_udfSpotRate[intCount].NewRate.ToString() + "\r";
                            strSQLToExecute = strSQLToExecute + " ,'" + oConn.GetServerDateTime().ToString("dd-MMM-yyyy") + "'\r,'" + oConn.GetServerDateTime().ToShortTimeString() + "' , '";
                            strSQLToExecute = strSQLToExecute + strBase_Ccy + "', '" + strTerm_Ccy + "',";
                            strSQLToExecute = strSQLToExecute + "'" + OA_udfSpotRate[intCount].CurrencyPairMnemonic + "',";
                            strSQLToExecute = strSQLToExecute + "'" + OA_udfSpotRate[intCount].LastRate.ToString() + "',";
                            strSQLToExecute = strSQLToExecute + "'" + OA_udfSpotRate[intCount].PervDiff + "')";
                        }
                    }
                    else
                    {
                        // Without identity the id is fetched again and written explicitly at the
                        // front of the values.
                        intValue = PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(oConn, PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates", "SpotRateId");
                        if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "ACCESS"))
                        {

                            strSQLToExecute = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates " + DB_Com_Methods.WRLC() + " (SpotRateId,CurrencyPairId,CurrencySpotRate\r,CurrencyDate,CurrencyTime,DepositCurrency,AlternateCurrency,CurrencyPairMnemonic,LastRate,PerDiff)\rValues(" + intValue.ToString() + ", " + OA_udfSpotRate[intCount].CurrencyPairID.ToString() + " ,\r" + OA_udfSpotRate[intCount].NewRate.ToString() + ", #" + OA_udfSpotRate[intCount].CurrencyDate + "\r#, #" + OA_udfSpotRate[intCount].CurrencyTime + "#, '\r" + strBase_Ccy + "', '" + strTerm_Ccy + "', '\r" + OA_udfSpotRate[intCount].CurrencyPairMnemonic + "', '\r" + OA_udfSpotRate[intCount].LastRate.ToString() + "', '\r" + OA_udfSpotRate[intCount].PervDiff + "')\r";
                        }
                        else if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "SQLSERVER"))
                        {

                            strSQLToExecute = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesBoardRates " + DB_Com_Methods.WRLC() + " (SpotRateId,CurrencyPairId,CurrencySpotRate\r,CurrencyDate,CurrencyTime,DepositCurrency,AlternateCurrency,CurrencyPairMnemonic,LastRate,PerDiff)\rValues(" + intValue.ToString() + ", " + OA_udfSpotRate[intCount].CurrencyPairID.ToString() + " ,\r" + OA_udfSpotRate[intCount].NewRate.ToString() + ",\r";
                            strSQLToExecute = strSQLToExecute + " '" + oConn.GetServerDateTime().ToString("dd-MMM-yyyy") + "'\r,'" + oConn.GetServerDateTime().ToShortTimeString() + "',\r";
                            strSQLToExecute = strSQLToExecute + "'" + strBase_Ccy + "', '" + strTerm_Ccy + "', '\r" + OA_udfSpotRate[intCount].CurrencyPairMnemonic + "', '\r" + OA_udfSpotRate[intCount].LastRate.ToString() + "', '\r" + OA_udfSpotRate[intCount].PervDiff + "')\r";

                        }
                    }
                }
                else
                {
                    DataTable DtblRateSpotCount = null;
                    strLeftRate = "";
                    strLeftRate = "select SpotRateId from " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates WITH(NOLOCK)";
                    strLeftRate = strLeftRate + " WHERE CurrencyPairMnemonic LIKE @CurrencyPairMnemonic";
                    parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", OA_udfSpotRate[intCount].CurrencyPairMnemonic, DbType.String));

                    // The looked-up SpotRateId overwrites intValue; the update itself identifies
                    // the row by mnemonic.
                    DtblRateSpotCount = oConn.GetDataTable(strLeftRate, parameters.ToArray());
                    parameters = new List<System.Data.IDbDataParameter>();
                    if (DtblRateSpotCount.Rows.Count > 0)
                    {
                        intValue = Convert.ToInt32(DtblRateSpotCount.Rows[0][0]);
                    }
                    strSQLToExecute = "";
                    // In this update CurrencySpotRate takes the request's LastRate and the
                    // LastRate column takes NewRate. Date and time are formatted from the server
                    // clock.
                    strSQLToExecute = "UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates " + DB_Com_Methods.WRLC() + " SET CurrencySpotRate = " + OA_udfSpotRate[intCount].LastRate.ToString() + ", CurrencyDate = '" + Strings.Format(Convert.ToDateTime(oConn.GetServerDateTime()), "dd-MMM-yyyy") + "' ,CurrencyTime =' " + Strings.Format(Convert.ToDateTime(oConn.GetServerDateTime()), "hh:mm:ss tt") + "',LastRate='" + OA_udfSpotRate[intCount].NewRate.ToString() + "',PerDiff='" + OA_udfSpotRate[intCount].PervDiff + "' WHERE CurrencyPairMnemonic LIKE @CurrencyPairMnemonic";
                    parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", OA_udfSpotRate[intCount].CurrencyPairMnemonic, DbType.String));
                }
                // The spot-rate write is committed here, before the bid/ask row is examined, so a
                // later bid/ask failure does not undo it.
                if (oConn.ExecuteSQL(strSQLToExecute, parameters.ToArray()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
                strSQLToExecute = "";
                parameters = new List<System.Data.IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", Strings.Trim(OA_udfSpotRate[intCount].CurrencyPairMnemonic), DbType.String));
                // The bid/ask row is looked up by exact PairCode equality with the trimmed
                // mnemonic; its row count later decides nothing beyond the branch taken here.
                DataTable Dtblcheck1bidask = oConn.GetDataTable("SELECT * FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk WITH (NOLOCK) WHERE PairCode= @CurrencyPairMnemonic", parameters.ToArray());
                parameters = new List<System.Data.IDbDataParameter>();
                if (Dtblcheck1bidask.Rows.Count == 0)
                {
                    if (blnIsIdentityBidAsk)
                    {
                        
                        if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "ACCESS"))
                        {

                            strSQLToExecute = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk " + DB_Com_Methods.WRLC() + "(PairCode,DirectQuoteYN,SpotBidQuote,\rSpotAskQuote,UpdatedAt,SpotQuoteType,LastRate,PerDiff\r";
                            // The five market columns are added to both the column list and the
                            // values only when the setting is exactly "YES" or "Y", so the two
                            // lists stay the same length.
                            if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                            {
                                strSQLToExecute = strSQLToExecute + ",PreviousClose,CloseRate,DayHigh,DayLow,OpenRate\r";
                            }
                            strSQLToExecute = strSQLToExecute + ") Values ('" + Strings.Trim(OA_udfSpotRate[intCount].CurrencyPairMnemonic) + "\r', 1, " + OA_udfSpotRate[intCount].SpotBidQuote.ToString() + ", " + OA_udfSpotRate[intCount].SpotAskQuote.ToString() + "\r, #" + OA_udfSpotRate[intCount].CurrencyDate + "#, '" + OA_udfSpotRate[intCount].QuoteType + "'\r, '" + OA_udfSpotRate[intCount].LastRate.ToString() + "','" + OA_udfSpotRate[intCount].PervDiff + "'\r";
                            if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                            {
                                strSQLToExecute = strSQLToExecute + ", '" + OA_udfSpotRate[intCount].PreviousClose + "', '" + OA_udfSpotRate[intCount].CloseRate.ToString() + "'\r, '" + OA_udfSpotRate[intCount].DayHigh + "', '" + OA_udfSpotRate[intCount].DayLow + "'\r, '" + OA_udfSpotRate[intCount].OpenRate.ToString() + "'\r";
                            }
                            strSQLToExecute = strSQLToExecute + ")";

                        }
                        else if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "SQLSERVER"))
                        {

                            strSQLToExecute = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk " + DB_Com_Methods.WRLC() + " (PairCode,DirectQuoteYN,SpotBidQuote,\rSpotAskQuote,UpdatedAt,SpotQuoteType,LastRate,PerDiff \r";
                            if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                            {
                                strSQLToExecute = strSQLToExecute + ",PreviousClose,CloseRate,DayHigh,DayLow,OpenRate\r";
                            }
                            // The SQL Server identity insert binds pair, quote type and percentage
                            // difference. UpdatedAt gets the server date without time, and
                            // DirectQuoteYN is the constant 1.
                            strSQLToExecute = strSQLToExecute + ") Values (@CurrencyPairMnemonic\r, 1, " + OA_udfSpotRate[intCount].SpotBidQuote.ToString() + ", " + OA_udfSpotRate[intCount].SpotAskQuote.ToString() + "\r, '" + Strings.Format(Convert.ToDateTime(oConn.GetServerDateTime()), "dd-MMM-yyyy") + "', @QuoteType\r, '" + OA_udfSpotRate[intCount].LastRate.ToString() + "',@PervDiff\r";
                            parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", Strings.Trim(OA_udfSpotRate[intCount].CurrencyPairMnemonic), DbType.String));
                            parameters.Add(oConn.GetINParameter("@QuoteType", OA_udfSpotRate[intCount].QuoteType + "", DbType.String));
                            parameters.Add(oConn.GetINParameter("@PervDiff", OA_udfSpotRate[intCount].PervDiff + "", DbType.String));
                            if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                            {
                                strSQLToExecute = strSQLToExecute + ", @PreviousClose, '" + OA_udfSpotRate[intCount].CloseRate.ToString() + "'\r, @DayHigh, @DayLow\r, '" + OA_udfSpotRate[intCount].OpenRate.ToString() + "'\r";
                                parameters.Add(oConn.GetINParameter("@PreviousClose", OA_udfSpotRate[intCount].PreviousClose + "", DbType.String));
                                parameters.Add(oConn.GetINParameter("@DayHigh", OA_udfSpotRate[intCount].DayHigh + "", DbType.String));
                                parameters.Add(oConn.GetINParameter("@DayLow", OA_udfSpotRate[intCount].DayLow + "", DbType.String));
                            }
                            strSQLToExecute = strSQLToExecute + ")";

                        }
                    }
                    else
                    {
                        // For the Access non-identity insert the next ID is fetched into intValue;
                        // the SQL Server branch below uses intid from the start of the method.
                        intValue = 0;
                        intValue = PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(oConn, PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk", "ID");
                        if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "ACCESS"))
                        {

                            strSQLToExecute = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk " + DB_Com_Methods.WRLC() + " (ID,PairCode,DirectQuoteYN,SpotBidQuote,\rSpotAskQuote,UpdatedAt,SpotQuoteType,LastRate,PerDiff\r";
                            if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                            {
                                strSQLToExecute = strSQLToExecute + ",PreviousClose,CloseRate,DayHigh,DayLow,OpenRate\r";
                            }
                            strSQLToExecute = strSQLToExecute + ") Values (" + intValue.ToString() + ", '" + Strings.Trim(OA_udfSpotRate[intCount].CurrencyPairMnemonic) + "\r', 1, " + OA_udfSpotRate[intCount].SpotBidQuote.ToString() + ", " + OA_udfSpotRate[intCount].SpotAskQuote.ToString() + "\r, #" + OA_udfSpotRate[intCount].CurrencyDate + "#, '" + OA_udfSpotRate[intCount].QuoteType + "'\r, '" + OA_udfSpotRate[intCount].LastRate.ToString() + "','" + OA_udfSpotRate[intCount].PervDiff + "'\r";
                            if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                            {
                                strSQLToExecute = strSQLToExecute + ", '" + OA_udfSpotRate[intCount].PreviousClose + "', '" + OA_udfSpotRate[intCount].CloseRate.ToString() + "'\r, '" + OA_udfSpotRate[intCount].DayHigh + "', '" + OA_udfSpotRate[intCount].DayLow + "'\r, '" + OA_udfSpotRate[intCount].OpenRate.ToString() + "'\r";
                            }
                            strSQLToExecute = strSQLToExecute + ")";

                        }
                        else if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "SQLSERVER"))
                        {

                            strSQLToExecute = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk " + DB_Com_Methods.WRLC() + " (ID,PairCode,DirectQuoteYN,SpotBidQuote,\rSpotAskQuote,UpdatedAt,SpotQuoteType,LastRate,PerDiff\r";
                            if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                            {
                                strSQLToExecute = strSQLToExecute + " ,PreviousClose,CloseRate,DayHigh,DayLow,OpenRate\r";
                            }
                            // Explicit ID from intid, with the remaining values as quoted
                            // literals; the mnemonic is followed by a carriage return inside its
                            // quotes.
                            strSQLToExecute = strSQLToExecute + ") Values (" + intid.ToString() + ", '" + Strings.Trim(OA_udfSpotRate[intCount].CurrencyPairMnemonic) + "\r', 1, " + OA_udfSpotRate[intCount].SpotBidQuote.ToString() + ", " + OA_udfSpotRate[intCount].SpotAskQuote.ToString() + "\r, '" + Strings.Format(Convert.ToDateTime(oConn.GetServerDateTime()), "dd-MMM-yyyy") + "', '" + OA_udfSpotRate[intCount].QuoteType + "'\r, '" + OA_udfSpotRate[intCount].LastRate.ToString() + "','" + OA_udfSpotRate[intCount].PervDiff + "'\r";
                            if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                            {
                                strSQLToExecute = strSQLToExecute + ", '" + OA_udfSpotRate[intCount].PreviousClose + "', '" + OA_udfSpotRate[intCount].CloseRate.ToString() + "'\r, '" + OA_udfSpotRate[intCount].DayHigh + "', '" + OA_udfSpotRate[intCount].DayLow + "'\r, '" + OA_udfSpotRate[intCount].OpenRate.ToString() + "'\r";
                            }
                            strSQLToExecute = strSQLToExecute + ")";

                        }

                    }
                }
                else
                {
                    DataTable DtblRateSpotCount = null;
                    strLeftRate = "";
                    strLeftRate = "select Id from " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk WITH(NOLOCK)";
                    strLeftRate = strLeftRate + " WHERE PairCode LIKE @CurrencyPairMnemonic";
                    parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", OA_udfSpotRate[intCount].CurrencyPairMnemonic, DbType.String));
                    // Finds the existing bid/ask id; the update below matches on PairCode instead,
                    // so the id only refreshes intid.
                    DtblRateSpotCount = oConn.GetDataTable(strLeftRate, parameters.ToArray());
                    parameters = new List<System.Data.IDbDataParameter>();
                    if (DtblRateSpotCount.Rows.Count > 0)
                    {
                        intid = Convert.ToInt32(DtblRateSpotCount.Rows[0][0]);
                    }
                    strSQLToExecute = "";
                    // Overwrites bid and ask and stamps UpdatedAt with date and time, so a list
                    // sorted by update time reflects this write.
                    strSQLToExecute = "UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk " + DB_Com_Methods.WRLC() + " Set SpotBidQuote = " + OA_udfSpotRate[intCount].SpotBidQuote.ToString() + "\r, SpotAskQuote = " + OA_udfSpotRate[intCount].SpotAskQuote.ToString() + "\r, UpdatedAt = '" + Strings.Format(Convert.ToDateTime(oConn.GetServerDateTime()), "dd-MMM-yyyy hh:mm:ss tt") + "'\r";
                    strSQLToExecute = strSQLToExecute + ", UpdatedBy = @UserID\r";
                    strSQLToExecute = strSQLToExecute + ", LastRate = '" + OA_udfSpotRate[intCount].LastRate.ToString() + "'\r";
                    strSQLToExecute = strSQLToExecute + ", PerDiff = '" + OA_udfSpotRate[intCount].PervDiff + "'\r";
                    if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                    {
                        strSQLToExecute = strSQLToExecute + ", PreviousClose = '" + OA_udfSpotRate[intCount].PreviousClose + "' \r, CloseRate = '" + OA_udfSpotRate[intCount].CloseRate.ToString() + "' \r, DayHigh = '" + OA_udfSpotRate[intCount].DayHigh + "'\r, DayLow = '" + OA_udfSpotRate[intCount].DayLow + "'\r, OpenRate = '" + OA_udfSpotRate[intCount].OpenRate.ToString() + "'\r";
                    }
                    parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", Strings.Trim(OA_udfSpotRate[intCount].CurrencyPairMnemonic), DbType.String));
                    parameters.Add(oConn.GetINParameter("@UserID", strUserID, DbType.String));

                    // The WHERE clause uses exact equality with the trimmed mnemonic, unlike the
                    // LIKE lookups above.
                    strSQLToExecute = strSQLToExecute + " WHERE PairCode = @CurrencyPairMnemonic\r";

                }

                // Both outcomes of the row count test commit and return true, so success does not
                // depend on whether a row was inserted or updated.
                if (oConn.ExecuteSQL(strSQLToExecute, parameters.ToArray()))
                {
                    if (Dtblcheck1bidask.Rows.Count <= 0)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                    else
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }

            catch (Exception exd)
            {
                oConn.RollBackTransaction(true);
                throw exd;
            }

        }



        /// <summary>
        /// Fund variant. It only updates an existing RatesSpotRates row; with none, it rolls back
        /// and returns false. It then upserts RatesSpotBidAsk using OpenRate as bid and ask for new
        /// rows. Each bid/ask change is logged through the bid/ask audit: the old image before an
        /// update, and the new image after an insert or update.
        /// </summary>
        internal bool DB_InsertUpdateSpotRatesDetails_Fund(DCSpotRatesReq[] OA_udfSpotRate, int intCount, string strRatesetName, long strEntityID, string strUserID, string strUseAdditionalColumnsInRealTimeSpotRate, string StrCurrentHostIPAddress)
        {
            int intValue = 0;
            int intid = 0;
            bool blnIsIdentity = default(bool);
            bool blnIsIdentityBidAsk = default(bool);
            string strBase_Ccy = null;
            string strTerm_Ccy = null;
            DataTable DtblCheck = new DataTable();
            DataTable DtblRecordCountibSpotBidAsk = new DataTable();
            string strLeftRate = string.Empty;
            string strSQLToExecute = "";
            DCSpotRatesReq apiResp = new DCSpotRatesReq();
            try{
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.RatesDBName);
            }
            // The transaction starts before any lookup; the parameter list is created right after
            // it.
            oConn.BeginTransaction(OnErrorAction.RollBack);
            parameters = new List<System.Data.IDbDataParameter>();

            blnIsIdentity = oConn.IsIdentitySet("..RatesSpotRates", "SpotRateId");
            blnIsIdentityBidAsk = oConn.IsIdentitySet("..RatesSpotBidAsk", "ID");
            intValue = PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(oConn, PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates", "SpotRateId");
            intid = PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(oConn, PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk", "ID");
            strBase_Ccy = Strings.Trim(Strings.Left(OA_udfSpotRate[intCount].CurrencyPairMnemonic.ToString(), Strings.InStr(1, OA_udfSpotRate[intCount].CurrencyPairMnemonic.ToString(), "-", CompareMethod.Binary) - 1));
            strTerm_Ccy = Strings.Trim(Strings.Right(OA_udfSpotRate[intCount].CurrencyPairMnemonic.ToString(), Strings.InStr(1, OA_udfSpotRate[intCount].CurrencyPairMnemonic.ToString(), "-", CompareMethod.Binary) - 1));

            strSQLToExecute = "SELECT * FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates " + DB_Com_Methods.WNLC() + " WHERE CurrencyPairMnemonic LIKE @CurrencyPairMnemonic";
            // Unlike the general writer, the mnemonic is trimmed before it is used as the LIKE
            // pattern.
            parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", Strings.Trim(OA_udfSpotRate[intCount].CurrencyPairMnemonic), DbType.String));
            DataTable DtblinsertExecute = oConn.GetDataTable(strSQLToExecute, parameters.ToArray());
            parameters = new List<System.Data.IDbDataParameter>();
            
                // A pair with no spot-rate row is rejected, so this path cannot create new pairs
                // in RatesSpotRates.
                if (DtblinsertExecute.Rows.Count <= 0)
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
                else
                {
                    DataTable DtblRateSpotCount = null;
                    strLeftRate = "";
                    strLeftRate = "select SpotRateId from " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates WITH(NOLOCK)";
                    strLeftRate = strLeftRate + " WHERE CurrencyPairMnemonic LIKE @CurrencyPairMnemonic ";
                    parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", Strings.Trim(OA_udfSpotRate[intCount].CurrencyPairMnemonic), DbType.String));

                    // The list from the lookup is replaced below, so the update gets a new list
                    // with only the mnemonic.
                    DtblRateSpotCount = oConn.GetDataTable(strLeftRate, parameters.ToArray());
                    if (DtblRateSpotCount.Rows.Count > 0)
                    {
                        intValue = Convert.ToInt32(DtblRateSpotCount.Rows[0][0]);
                    }
                    strSQLToExecute = "";
                    parameters = new List<System.Data.IDbDataParameter>();
                    // CurrencySpotRate is set to the request's OpenRate; LastRate and PerDiff are
                    // copied from the request.
                    strSQLToExecute = "UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates " + DB_Com_Methods.WRLC() + " SET CurrencySpotRate = " + OA_udfSpotRate[intCount].OpenRate.ToString() + ", CurrencyDate = '" + Strings.Format(Convert.ToDateTime(oConn.GetServerDateTime()), "dd-MMM-yyyy") + "' ,CurrencyTime =' " + Strings.Format(Convert.ToDateTime(oConn.GetServerDateTime()), "hh:mm:ss tt") + "',LastRate='" + OA_udfSpotRate[intCount].LastRate.ToString() + "',PerDiff='" + OA_udfSpotRate[intCount].PervDiff + "' WHERE CurrencyPairMnemonic LIKE @CurrencyPairMnemonic";
                    parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", Strings.Trim(OA_udfSpotRate[intCount].CurrencyPairMnemonic), DbType.String));
                    
                }
                // Committed before the bid/ask step, so the spot-rate update stands even if the
                // bid/ask write later fails.
                if (oConn.ExecuteSQL(strSQLToExecute, parameters.ToArray()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
                strSQLToExecute = "";
                parameters = new List<System.Data.IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", Strings.Trim(OA_udfSpotRate[intCount].CurrencyPairMnemonic), DbType.String));
                // Existence check for the bid/ask row by exact PairCode; its row count also
                // chooses the audit action after the write.
                DataTable Dtblcheck1bidask = oConn.GetDataTable("SELECT * FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk WITH (NOLOCK) WHERE PairCode= @CurrencyPairMnemonic", parameters.ToArray());
                if (Dtblcheck1bidask.Rows.Count == 0)
                {
                    if (blnIsIdentityBidAsk)
                    {
                     
                        if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "ACCESS"))
                        {

                            strSQLToExecute = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk " + DB_Com_Methods.WRLC() + "(PairCode,DirectQuoteYN,SpotBidQuote,\rSpotAskQuote,UpdatedAt,SpotQuoteType,LastRate,PerDiff\r";
                            if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                            {
                                strSQLToExecute = strSQLToExecute + ",PreviousClose,CloseRate,DayHigh,DayLow,OpenRate\r";
                            }
                            // New bid/ask rows take OpenRate for both SpotBidQuote and
                            // SpotAskQuote, so bid and ask start equal.
                            strSQLToExecute = strSQLToExecute + ") Values ('" + Strings.Trim(OA_udfSpotRate[intCount].CurrencyPairMnemonic) + "\r', 1, " + OA_udfSpotRate[intCount].OpenRate.ToString() + ", " + OA_udfSpotRate[intCount].OpenRate.ToString() + "\r, #" + OA_udfSpotRate[intCount].CurrencyDate + "#, '" + OA_udfSpotRate[intCount].QuoteType + "'\r, '" + OA_udfSpotRate[intCount].LastRate.ToString() + "','" + OA_udfSpotRate[intCount].PervDiff + "'\r";
                            if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                            {
                                strSQLToExecute = strSQLToExecute + ", '" + OA_udfSpotRate[intCount].PreviousClose + "', '" + OA_udfSpotRate[intCount].CloseRate.ToString() + "'\r, '" + OA_udfSpotRate[intCount].DayHigh + "', '" + OA_udfSpotRate[intCount].DayLow + "'\r, '" + OA_udfSpotRate[intCount].OpenRate.ToString() + "'\r";
                            }
                            strSQLToExecute = strSQLToExecute + ")";

                        }
                        else if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "SQLSERVER"))
                        {

                            strSQLToExecute = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk " + DB_Com_Methods.WRLC() + " (PairCode,DirectQuoteYN,SpotBidQuote,\rSpotAskQuote,UpdatedAt,SpotQuoteType,LastRate,PerDiff \r";
                            if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                            {
                                strSQLToExecute = strSQLToExecute + ",PreviousClose,CloseRate,DayHigh,DayLow,OpenRate\r";
                            }
                            // Same OpenRate-for-both rule on SQL Server, with the pair code
                            // written as a trimmed literal.
                            strSQLToExecute = strSQLToExecute + ") Values ('" + Strings.Trim(OA_udfSpotRate[intCount].CurrencyPairMnemonic) + "'\r, 1, " + OA_udfSpotRate[intCount].OpenRate.ToString() + ", " + OA_udfSpotRate[intCount].OpenRate.ToString() + "\r, '" + Strings.Format(Convert.ToDateTime(oConn.GetServerDateTime()), "dd-MMM-yyyy") + "', '" + OA_udfSpotRate[intCount].QuoteType + "'\r, '" + OA_udfSpotRate[intCount].LastRate.ToString() + "','" + OA_udfSpotRate[intCount].PervDiff + "'\r";
                            if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                            {
                                strSQLToExecute = strSQLToExecute + ", '" + OA_udfSpotRate[intCount].PreviousClose + "', '" + OA_udfSpotRate[intCount].CloseRate.ToString() + "'\r, '" + OA_udfSpotRate[intCount].DayHigh + "', '" + OA_udfSpotRate[intCount].DayLow + "'\r, '" + OA_udfSpotRate[intCount].OpenRate.ToString() + "'\r";
                            }
                            strSQLToExecute = strSQLToExecute + ")";

                        }
                    }
                    else
                    {
                        intValue = 0;
                        intValue = PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(oConn, PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk", "ID");
                        if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "ACCESS"))
                        {

                            strSQLToExecute = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk " + DB_Com_Methods.WRLC() + " (ID,PairCode,DirectQuoteYN,SpotBidQuote,\rSpotAskQuote,UpdatedAt,SpotQuoteType,LastRate,PerDiff\r";
                            if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                            {
                                strSQLToExecute = strSQLToExecute + ",PreviousClose,CloseRate,DayHigh,DayLow,OpenRate\r";
                            }
                            strSQLToExecute = strSQLToExecute + ") Values (" + intValue.ToString() + ", '" + Strings.Trim(OA_udfSpotRate[intCount].CurrencyPairMnemonic) + "\r', 1, " + OA_udfSpotRate[intCount].OpenRate.ToString() + ", " + OA_udfSpotRate[intCount].OpenRate.ToString() + "\r, #" + OA_udfSpotRate[intCount].CurrencyDate + "#, '" + OA_udfSpotRate[intCount].QuoteType + "'\r, '" + OA_udfSpotRate[intCount].LastRate.ToString() + "','" + OA_udfSpotRate[intCount].PervDiff + "'\r";
                            if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                            {
                                strSQLToExecute = strSQLToExecute + ", '" + OA_udfSpotRate[intCount].PreviousClose + "', '" + OA_udfSpotRate[intCount].CloseRate.ToString() + "'\r, '" + OA_udfSpotRate[intCount].DayHigh + "', '" + OA_udfSpotRate[intCount].DayLow + "'\r, '" + OA_udfSpotRate[intCount].OpenRate.ToString() + "'\r";
                            }
                            strSQLToExecute = strSQLToExecute + ")";

                        }
                        else if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "SQLSERVER"))
                        {

                            strSQLToExecute = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk " + DB_Com_Methods.WRLC() + " (ID,PairCode,DirectQuoteYN,SpotBidQuote,\rSpotAskQuote,UpdatedAt,SpotQuoteType,LastRate,PerDiff\r";
                            if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                            {
                                strSQLToExecute = strSQLToExecute + " ,PreviousClose,CloseRate,DayHigh,DayLow,OpenRate\r";
                            }
                            // Explicit ID from intid, the value GetNextValue returned at the start
                            // of the method; the insert audit below is keyed by that same value.
                            strSQLToExecute = strSQLToExecute + ") Values (" + intid.ToString() + ", '" + Strings.Trim(OA_udfSpotRate[intCount].CurrencyPairMnemonic) + "\r', 1, " + OA_udfSpotRate[intCount].OpenRate.ToString() + ", " + OA_udfSpotRate[intCount].OpenRate.ToString() + "\r, '" + Strings.Format(Convert.ToDateTime(oConn.GetServerDateTime()), "dd-MMM-yyyy") + "', '" + OA_udfSpotRate[intCount].QuoteType + "'\r, '" + OA_udfSpotRate[intCount].LastRate.ToString() + "','" + OA_udfSpotRate[intCount].PervDiff + "'\r";
                            if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                            {
                                strSQLToExecute = strSQLToExecute + ", '" + OA_udfSpotRate[intCount].PreviousClose + "', '" + OA_udfSpotRate[intCount].CloseRate.ToString() + "'\r, '" + OA_udfSpotRate[intCount].DayHigh + "', '" + OA_udfSpotRate[intCount].DayLow + "'\r, '" + OA_udfSpotRate[intCount].OpenRate.ToString() + "'\r";
                            }
                            strSQLToExecute = strSQLToExecute + ")";

                        }

                    }
                }
                else
                {
                    DataTable DtblRateSpotCount = null;
                    strLeftRate = "";
                    parameters = new List<System.Data.IDbDataParameter>();
                    strLeftRate = "select Id from " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk WITH(NOLOCK)";
                    strLeftRate = strLeftRate + " WHERE PairCode LIKE @CurrencyPairMnemonic";
                    parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", Strings.Trim(OA_udfSpotRate[intCount].CurrencyPairMnemonic), DbType.String));
                    DtblRateSpotCount = oConn.GetDataTable(strLeftRate, parameters.ToArray());
                    parameters = new List<System.Data.IDbDataParameter>();
                    if (DtblRateSpotCount.Rows.Count > 0)
                    {
                        // The existing row's id is kept in intid and is used by both audit calls
                        // for this pair.
                        intid = Convert.ToInt32(DtblRateSpotCount.Rows[0][0]);
                        // Logs the row before it changes, flagged U and O. The call replaces the
                        // shared parameter list, which the rebuild below accounts for.
                        DB_InsertINTO_RateSpotBidASK_Audit(intid, "UO", strUserID, StrCurrentHostIPAddress, strUseAdditionalColumnsInRealTimeSpotRate);
                    }
                    strSQLToExecute = "";
                    // Unlike inserts, an update writes the request's separate bid and ask quotes
                    // rather than OpenRate.
                    strSQLToExecute = "UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk " + DB_Com_Methods.WRLC() + " Set SpotBidQuote = " + OA_udfSpotRate[intCount].SpotBidQuote.ToString() + "\r, SpotAskQuote = " + OA_udfSpotRate[intCount].SpotAskQuote.ToString() + "\r, UpdatedAt = '" + Strings.Format(Convert.ToDateTime(oConn.GetServerDateTime()), "dd-MMM-yyyy hh:mm:ss tt") + "'\r";
                    strSQLToExecute = strSQLToExecute + ", UpdatedBy = @UserID\r";
                    strSQLToExecute = strSQLToExecute + ", LastRate = '" + OA_udfSpotRate[intCount].LastRate.ToString() + "'\r";
                    strSQLToExecute = strSQLToExecute + ", PerDiff = '" + OA_udfSpotRate[intCount].PervDiff + "'\r";
                    if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                    {
                        strSQLToExecute = strSQLToExecute + ", PreviousClose = '" + OA_udfSpotRate[intCount].PreviousClose + "' \r, CloseRate = '" + OA_udfSpotRate[intCount].CloseRate.ToString() + "' \r, DayHigh = '" + OA_udfSpotRate[intCount].DayHigh + "'\r, DayLow = '" + OA_udfSpotRate[intCount].DayLow + "'\r, OpenRate = '" + OA_udfSpotRate[intCount].OpenRate.ToString() + "'\r";
                    }
                    strSQLToExecute = strSQLToExecute + " WHERE PairCode =@CurrencyPairMnemonic\r";
                    parameters = new List<System.Data.IDbDataParameter>(); // the audit above rebuilt the shared list
                    parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", Strings.Trim(OA_udfSpotRate[intCount].CurrencyPairMnemonic), DbType.String));
                    parameters.Add(oConn.GetINParameter("@UserID", strUserID, DbType.String));

                }

                // Success writes the matching new-image audit before committing. If the audit
                // throws, the catch rolls back both the bid/ask write and the audit.
                if (oConn.ExecuteSQL(strSQLToExecute, parameters.ToArray()))
                {
                    if (Dtblcheck1bidask.Rows.Count <= 0)
                    {
                        // After an insert the log gets an I/N row keyed by intid; with an identity
                        // ID column this is the pre-fetched value, which may not be the ID the
                        // database assigned.
                        DB_InsertINTO_RateSpotBidASK_Audit(intid, "I", strUserID, StrCurrentHostIPAddress, strUseAdditionalColumnsInRealTimeSpotRate);
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                    else
                    {
                        // After an update the log gets a U/N row. Together with the earlier U/O
                        // row, this records the row as it was before and after.
                        DB_InsertINTO_RateSpotBidASK_Audit(intid, "UN", strUserID, StrCurrentHostIPAddress, strUseAdditionalColumnsInRealTimeSpotRate);
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
        
            catch (Exception exd)
            {
                oConn.RollBackTransaction(true);
                throw exd;
            }
            
        }

        /// <summary>
        /// Collateral variant of the spot-rate writer. It upserts RatesSpotRates and then
        /// RatesSpotBidAsk like the general writer. It also copies NewRate into
        /// Coll_Security_Master.Mid_Price1 for the pair's first code, through the separate oConn1
        /// collateral accessor.
        /// </summary>
        internal bool DB_InsertUpdateSpotRatesDetails_Collateral(DCSpotRatesReq[] OA_udfSpotRate, int intCount, string strRatesetName, long strEntityID, string strUserID, string strUseAdditionalColumnsInRealTimeSpotRate, string StrCurrentHostIPAddress)
        {
            int intValue = 0;
            int intid = 0;
            bool blnIsIdentity = default(bool);
            bool blnIsIdentityBidAsk = default(bool);
            string strBase_Ccy = null;
            string strTerm_Ccy = null;
            DataTable DtblCheck = new DataTable();
            DataTable DtblRecordCountibSpotBidAsk = new DataTable();
            string strLeftRate = string.Empty;
            string strSQLToExecute = "";
            DCSpotRatesReq apiResp = new DCSpotRatesReq();

            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.RatesDBName);
                }
                oConn.BeginTransaction(OnErrorAction.RollBack);
                // The shared list is created after the transaction starts and holds the mnemonic
                // used by the existence check.
                parameters = new List<System.Data.IDbDataParameter>();
                blnIsIdentity = oConn.IsIdentitySet("..RatesSpotRates", "SpotRateId");
                blnIsIdentityBidAsk = oConn.IsIdentitySet("..RatesSpotBidAsk", "ID");
                intValue = PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(oConn, PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates", "SpotRateId");
                intid = PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(oConn, PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk", "ID");
                strBase_Ccy = Strings.Trim(Strings.Left(OA_udfSpotRate[intCount].CurrencyPairMnemonic.ToString(), Strings.InStr(1, OA_udfSpotRate[intCount].CurrencyPairMnemonic.ToString(), "-", CompareMethod.Binary) - 1));
                strTerm_Ccy = Strings.Trim(Strings.Right(OA_udfSpotRate[intCount].CurrencyPairMnemonic.ToString(), Strings.InStr(1, OA_udfSpotRate[intCount].CurrencyPairMnemonic.ToString(), "-", CompareMethod.Binary) - 1));

                strSQLToExecute = "SELECT * FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates " + DB_Com_Methods.WNLC() + " WHERE CurrencyPairMnemonic LIKE @CurrencyPairMnemonic";
                parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", Strings.Trim(OA_udfSpotRate[intCount].CurrencyPairMnemonic), DbType.String));
                DataTable DtblinsertExecute = oConn.GetDataTable(strSQLToExecute, parameters.ToArray());

                
                
                
                
                
                // No spot-rate row for the pair leads to an insert; the collateral copy is also
                // attempted inside the non-identity insert path.
                if (DtblinsertExecute.Rows.Count <= 0)
                {
                    if (blnIsIdentity)
                    {
                       

                        if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "ACCESS"))
                        {

                            strSQLToExecute = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates " + DB_Com_Methods.WRLC() + " (CurrencyPairId,CurrencySpotRate\r,CurrencyDate,CurrencyTime,DepositCurrency,AlternateCurrency,CurrencyPairMnemonic,LastRate,PerDiff)\rValues(" + OA_udfSpotRate[intCount].CurrencyPairID.ToString() + " ,\r" + OA_udfSpotRate[intCount].NewRate.ToString() + ", #" + OA_udfSpotRate[intCount].CurrencyDate + "\r";
                            strSQLToExecute = strSQLToExecute + "#, '" + oConn.GetServerDateTime().ToString("dd-MMM-yyyy") + "', '\r#,'" + oConn.GetServerDateTime().ToShortTimeString() + "', '\r";
                            strSQLToExecute = strSQLToExecute + strBase_Ccy + "', '" + strTerm_Ccy + "', '\r" + OA_udfSpotRate[intCount].CurrencyPairMnemonic + "')\r" + OA_udfSpotRate[intCount].LastRate.ToString() + "')\r" + OA_udfSpotRate[intCount].PervDiff + "')\r";
                        }
                        else if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "SQLSERVER"))
                        {

                            // Same literal SQL Server identity insert as the general writer.
                            strSQLToExecute = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates " + DB_Com_Methods.WRLC() + "(CurrencyPairId,CurrencySpotRate\r,CurrencyDate,CurrencyTime,DepositCurrency,AlternateCurrency,CurrencyPairMnemonic,LastRate,PerDiff)\rValues(" + OA_udfSpotRate[intCount].CurrencyPairID.ToString() + " ,\r" + OA_udfSpotRate[intCount].NewRate.ToString() + "\r";
                            strSQLToExecute = strSQLToExecute + " ,'" + oConn.GetServerDateTime().ToString("dd-MMM-yyyy") + "'\r,'" + oConn.GetServerDateTime().ToShortTimeString() + "' , '";
                            strSQLToExecute = strSQLToExecute + strBase_Ccy + "', '" + strTerm_Ccy + "',";
                            strSQLToExecute = strSQLToExecute + "'" + OA_udfSpotRate[intCount].CurrencyPairMnemonic + "',";
                            strSQLToExecute = strSQLToExecute + "'" + OA_udfSpotRate[intCount].LastRate.ToString() + "',";
                            strSQLToExecute = strSQLToExecute + "'" + OA_udfSpotRate[intCount].PervDiff + "')";
                        }
                    }
                    else
                    {
                        intValue = PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(oConn, PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates", "SpotRateId");
                        if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "ACCESS"))
                        {

                            strSQLToExecute = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates " + DB_Com_Methods.WRLC() + " (SpotRateId,CurrencyPairId,CurrencySpotRate\r,CurrencyDate,CurrencyTime,DepositCurrency,AlternateCurrency,CurrencyPairMnemonic,LastRate,PerDiff)\rValues(" + intValue.ToString() + ", " + OA_udfSpotRate[intCount].CurrencyPairID.ToString() + " ,\r" + OA_udfSpotRate[intCount].NewRate.ToString() + ", #" + OA_udfSpotRate[intCount].CurrencyDate + "\r#, #" + OA_udfSpotRate[intCount].CurrencyTime + "#, '\r" + strBase_Ccy + "', '" + strTerm_Ccy + "', '\r" + OA_udfSpotRate[intCount].CurrencyPairMnemonic + "', '\r" + OA_udfSpotRate[intCount].LastRate.ToString() + "', '\r" + OA_udfSpotRate[intCount].PervDiff + "')\r";
                        }
                        else if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "SQLSERVER"))
                        {

                            strSQLToExecute = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesBoardRates " + DB_Com_Methods.WRLC() + " (SpotRateId,CurrencyPairId,CurrencySpotRate\r,CurrencyDate,CurrencyTime,DepositCurrency,AlternateCurrency,CurrencyPairMnemonic,LastRate,PerDiff)\rValues(" + intValue.ToString() + ", " + OA_udfSpotRate[intCount].CurrencyPairID.ToString() + " ,\r" + OA_udfSpotRate[intCount].NewRate.ToString() + ",\r";
                            strSQLToExecute = strSQLToExecute + " '" + oConn.GetServerDateTime().ToString("dd-MMM-yyyy") + "'\r,'" + oConn.GetServerDateTime().ToShortTimeString() + "',\r";
                            strSQLToExecute = strSQLToExecute + "'" + strBase_Ccy + "', '" + strTerm_Ccy + "', '\r" + OA_udfSpotRate[intCount].CurrencyPairMnemonic + "', '\r" + OA_udfSpotRate[intCount].LastRate.ToString() + "', '\r" + OA_udfSpotRate[intCount].PervDiff + "')\r";

                        }

                        // For Collateral Security Master Spot Rate
                        string[] strCcyPair = OA_udfSpotRate[intCount].CurrencyPairMnemonic.Split('-');
                        // The collateral accessor is opened once per instance and then reused by
                        // later calls.
                        if (oConn1 == null)
                        {
                            oConn1 = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CollateralDBName);

                        }
                        strLeftRate = "";
                        parameters = new List<System.Data.IDbDataParameter>();

                        // Sets Mid_Price1 to the request's NewRate for the security whose SCS_Code
                        // is the pair's first code.
                        strLeftRate = "UPDATE " + PELRORIO_DBN.Instance().CollateralDBName + "..Coll_Security_Master";
                        strLeftRate = strLeftRate + " SET Mid_Price1= '" + OA_udfSpotRate[intCount].NewRate.ToString() + "' ";
                        strLeftRate = strLeftRate + " WHERE ";
                        strLeftRate = strLeftRate + "SCS_Code =@CcyPair";
                        parameters.Add(oConn.GetINParameter("@CcyPair", strCcyPair[0], DbType.String));
                        // The UPDATE is run through GetDataTable on oConn1, so it goes to the
                        // collateral database outside oConn's transaction.
                        oConn1.GetDataTable(strLeftRate, parameters.ToArray());
                    }
                }
                else
                {
                    DataTable DtblRateSpotCount = null;
                    strLeftRate = "";
                    parameters = new List<System.Data.IDbDataParameter>();
                    strLeftRate = "select SpotRateId from " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates WITH(NOLOCK)";
                    strLeftRate = strLeftRate + " WHERE CurrencyPairMnemonic LIKE @CurrencyPairMnemonic";
                    // This list is kept for the UPDATE below, so the same @CurrencyPairMnemonic
                    // serves both the SpotRateId lookup and the update.
                    parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", Strings.Trim(OA_udfSpotRate[intCount].CurrencyPairMnemonic), DbType.String));

                    DtblRateSpotCount = oConn.GetDataTable(strLeftRate, parameters.ToArray());
                    if (DtblRateSpotCount.Rows.Count > 0)
                    {
                        intValue = Convert.ToInt32(DtblRateSpotCount.Rows[0][0]);
                    }
                    strSQLToExecute = "";
                    // Here CurrencySpotRate takes NewRate and LastRate takes the request's
                    // LastRate, matched by mnemonic.
                    strSQLToExecute = "UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates " + DB_Com_Methods.WRLC() + " SET CurrencySpotRate = " + OA_udfSpotRate[intCount].NewRate.ToString() + ", CurrencyDate = '" + Strings.Format(Convert.ToDateTime(oConn.GetServerDateTime()), "dd-MMM-yyyy") + "' ,CurrencyTime =' " + Strings.Format(Convert.ToDateTime(oConn.GetServerDateTime()), "hh:mm:ss tt") + "',LastRate='" + OA_udfSpotRate[intCount].LastRate.ToString() + "',PerDiff='" + OA_udfSpotRate[intCount].PervDiff + "' WHERE CurrencyPairMnemonic LIKE @CurrencyPairMnemonic";

                }
                // After the spot-rate write is committed, Mid_Price1 in the collateral table is
                // refreshed again with NewRate, whether the write was an insert or an update.
                if (oConn.ExecuteSQL(strSQLToExecute, parameters.ToArray()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    // For Collateral Security Master Spot Rate
                    string[] strCcyPair = OA_udfSpotRate[intCount].CurrencyPairMnemonic.Split('-');
                    if (oConn1 == null)
                    {
                        oConn1 = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CollateralDBName);

                    }
                    strLeftRate = "";
                    strLeftRate = "UPDATE " + PELRORIO_DBN.Instance().CollateralDBName + "..Coll_Security_Master";
                    strLeftRate = strLeftRate + " SET Mid_Price1= '" + OA_udfSpotRate[intCount].NewRate.ToString() + "' ";
                    strLeftRate = strLeftRate + " WHERE ";
                    strLeftRate = strLeftRate + "SCS_Code =@CcyPair ";
                    // A new single-entry list for the collateral update; the bid/ask step below
                    // builds its own list again.
                    parameters = new List<System.Data.IDbDataParameter> { oConn.GetINParameter("@CcyPair", strCcyPair[0], DbType.String) };
                    oConn1.GetDataTable(strLeftRate, parameters.ToArray());
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
                strSQLToExecute = "";
                parameters = new List<System.Data.IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", Strings.Trim(OA_udfSpotRate[intCount].CurrencyPairMnemonic), DbType.String));
                // Exact PairCode lookup decides between the bid/ask insert and update that follow,
                // as in the general writer.
                DataTable Dtblcheck1bidask = oConn.GetDataTable("SELECT * FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk WITH (NOLOCK) WHERE PairCode=@CurrencyPairMnemonic", parameters.ToArray());
                if (Dtblcheck1bidask.Rows.Count == 0)
                {
                    if (blnIsIdentityBidAsk)
                    {

                        if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "ACCESS"))
                        {

                            strSQLToExecute = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk " + DB_Com_Methods.WRLC() + "(PairCode,DirectQuoteYN,SpotBidQuote,\rSpotAskQuote,UpdatedAt,SpotQuoteType,LastRate,PerDiff\r";
                            if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                            {
                                strSQLToExecute = strSQLToExecute + ",PreviousClose,CloseRate,DayHigh,DayLow,OpenRate\r";
                            }
                            strSQLToExecute = strSQLToExecute + ") Values ('" + Strings.Trim(OA_udfSpotRate[intCount].CurrencyPairMnemonic) + "\r', 1, " + OA_udfSpotRate[intCount].SpotBidQuote.ToString() + ", " + OA_udfSpotRate[intCount].SpotAskQuote.ToString() + "\r, #" + OA_udfSpotRate[intCount].CurrencyDate + "#, '" + OA_udfSpotRate[intCount].QuoteType + "'\r, '" + OA_udfSpotRate[intCount].LastRate.ToString() + "','" + OA_udfSpotRate[intCount].PervDiff + "'\r";
                            if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                            {
                                strSQLToExecute = strSQLToExecute + ", '" + OA_udfSpotRate[intCount].PreviousClose + "', '" + OA_udfSpotRate[intCount].CloseRate.ToString() + "'\r, '" + OA_udfSpotRate[intCount].DayHigh + "', '" + OA_udfSpotRate[intCount].DayLow + "'\r, '" + OA_udfSpotRate[intCount].OpenRate.ToString() + "'\r";
                            }
                            strSQLToExecute = strSQLToExecute + ")";

                        }
                        else if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "SQLSERVER"))
                        {

                            strSQLToExecute = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk " + DB_Com_Methods.WRLC() + " (PairCode,DirectQuoteYN,SpotBidQuote,\rSpotAskQuote,UpdatedAt,SpotQuoteType,LastRate,PerDiff \r";
                            if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                            {
                                strSQLToExecute = strSQLToExecute + ",PreviousClose,CloseRate,DayHigh,DayLow,OpenRate\r";
                            }
                            strSQLToExecute = strSQLToExecute + ") Values ('" + Strings.Trim(OA_udfSpotRate[intCount].CurrencyPairMnemonic) + "'\r, 1, " + OA_udfSpotRate[intCount].SpotBidQuote.ToString() + ", " + OA_udfSpotRate[intCount].SpotAskQuote.ToString() + "\r, '" + Strings.Format(Convert.ToDateTime(oConn.GetServerDateTime()), "dd-MMM-yyyy") + "', '" + OA_udfSpotRate[intCount].QuoteType + "'\r, '" + OA_udfSpotRate[intCount].LastRate.ToString() + "','" + OA_udfSpotRate[intCount].PervDiff + "'\r";
                            if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                            {
                                strSQLToExecute = strSQLToExecute + ", '" + OA_udfSpotRate[intCount].PreviousClose + "', '" + OA_udfSpotRate[intCount].CloseRate.ToString() + "'\r, '" + OA_udfSpotRate[intCount].DayHigh + "', '" + OA_udfSpotRate[intCount].DayLow + "'\r, '" + OA_udfSpotRate[intCount].OpenRate.ToString() + "'\r";
                            }
                            strSQLToExecute = strSQLToExecute + ")";

                        }
                    }
                    else
                    {
                        intValue = 0;
                        intValue = PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(oConn, PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk", "ID");
                        if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "ACCESS"))
                        {

                            strSQLToExecute = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk " + DB_Com_Methods.WRLC() + " (ID,PairCode,DirectQuoteYN,SpotBidQuote,\rSpotAskQuote,UpdatedAt,SpotQuoteType,LastRate,PerDiff\r";
                            if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                            {
                                strSQLToExecute = strSQLToExecute + ",PreviousClose,CloseRate,DayHigh,DayLow,OpenRate\r";
                            }
                            strSQLToExecute = strSQLToExecute + ") Values (" + intValue.ToString() + ", '" + Strings.Trim(OA_udfSpotRate[intCount].CurrencyPairMnemonic) + "\r', 1, " + OA_udfSpotRate[intCount].SpotBidQuote.ToString() + ", " + OA_udfSpotRate[intCount].SpotAskQuote.ToString() + "\r, #" + OA_udfSpotRate[intCount].CurrencyDate + "#, '" + OA_udfSpotRate[intCount].QuoteType + "'\r, '" + OA_udfSpotRate[intCount].LastRate.ToString() + "','" + OA_udfSpotRate[intCount].PervDiff + "'\r";
                            if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                            {
                                strSQLToExecute = strSQLToExecute + ", '" + OA_udfSpotRate[intCount].PreviousClose + "', '" + OA_udfSpotRate[intCount].CloseRate.ToString() + "'\r, '" + OA_udfSpotRate[intCount].DayHigh + "', '" + OA_udfSpotRate[intCount].DayLow + "'\r, '" + OA_udfSpotRate[intCount].OpenRate.ToString() + "'\r";
                            }
                            strSQLToExecute = strSQLToExecute + ")";

                        }
                        else if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "SQLSERVER"))
                        {

                            strSQLToExecute = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk " + DB_Com_Methods.WRLC() + " (ID,PairCode,DirectQuoteYN,SpotBidQuote,\rSpotAskQuote,UpdatedAt,SpotQuoteType,LastRate,PerDiff\r";
                            if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                            {
                                strSQLToExecute = strSQLToExecute + " ,PreviousClose,CloseRate,DayHigh,DayLow,OpenRate\r";
                            }
                            // Explicit ID from intid with quoted literal values; the additional
                            // market columns follow only when the setting is "YES" or "Y".
                            strSQLToExecute = strSQLToExecute + ") Values (" + intid.ToString() + ", '" + Strings.Trim(OA_udfSpotRate[intCount].CurrencyPairMnemonic) + "\r', 1, " + OA_udfSpotRate[intCount].SpotBidQuote.ToString() + ", " + OA_udfSpotRate[intCount].SpotAskQuote.ToString() + "\r, '" + Strings.Format(Convert.ToDateTime(oConn.GetServerDateTime()), "dd-MMM-yyyy") + "', '" + OA_udfSpotRate[intCount].QuoteType + "'\r, '" + OA_udfSpotRate[intCount].LastRate.ToString() + "','" + OA_udfSpotRate[intCount].PervDiff + "'\r";
                            if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                            {
                                strSQLToExecute = strSQLToExecute + ", '" + OA_udfSpotRate[intCount].PreviousClose + "', '" + OA_udfSpotRate[intCount].CloseRate.ToString() + "'\r, '" + OA_udfSpotRate[intCount].DayHigh + "', '" + OA_udfSpotRate[intCount].DayLow + "'\r, '" + OA_udfSpotRate[intCount].OpenRate.ToString() + "'\r";
                            }
                            strSQLToExecute = strSQLToExecute + ")";

                        }

                    }
                }
                else
                {
                    DataTable DtblRateSpotCount = null;
                    strLeftRate = "";
                    parameters = new List<System.Data.IDbDataParameter>();
                    strLeftRate = "select Id from " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk WITH(NOLOCK)";
                    strLeftRate = strLeftRate + " WHERE PairCode LIKE @CurrencyPairMnemonic";
                    parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", Strings.Trim(OA_udfSpotRate[intCount].CurrencyPairMnemonic), DbType.String));
                    DtblRateSpotCount = oConn.GetDataTable(strLeftRate, parameters.ToArray());
                    parameters = new List<System.Data.IDbDataParameter>();
                    if (DtblRateSpotCount.Rows.Count > 0)
                    {
                        intid = Convert.ToInt32(DtblRateSpotCount.Rows[0][0]);
                    }
                    strSQLToExecute = "";
                    // Updates bid, ask and the full timestamp; this variant does not write audit
                    // rows for the bid/ask change.
                    strSQLToExecute = "UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk " + DB_Com_Methods.WRLC() + " Set SpotBidQuote = " + OA_udfSpotRate[intCount].SpotBidQuote.ToString() + "\r, SpotAskQuote = " + OA_udfSpotRate[intCount].SpotAskQuote.ToString() + "\r, UpdatedAt = '" + Strings.Format(Convert.ToDateTime(oConn.GetServerDateTime()), "dd-MMM-yyyy hh:mm:ss tt") + "'\r";
                    strSQLToExecute = strSQLToExecute + ", UpdatedBy = @UserID\r";
                    strSQLToExecute = strSQLToExecute + ", LastRate = '" + OA_udfSpotRate[intCount].LastRate.ToString() + "'\r";
                    strSQLToExecute = strSQLToExecute + ", PerDiff = '" + OA_udfSpotRate[intCount].PervDiff + "'\r";
                    if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                    {
                        strSQLToExecute = strSQLToExecute + ", PreviousClose = '" + OA_udfSpotRate[intCount].PreviousClose + "' \r, CloseRate = '" + OA_udfSpotRate[intCount].CloseRate.ToString() + "' \r, DayHigh = '" + OA_udfSpotRate[intCount].DayHigh + "'\r, DayLow = '" + OA_udfSpotRate[intCount].DayLow + "'\r, OpenRate = '" + OA_udfSpotRate[intCount].OpenRate.ToString() + "'\r";
                    }
                    strSQLToExecute = strSQLToExecute + " WHERE PairCode =@CurrencyPairMnemonic\r";
                    parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", Strings.Trim(OA_udfSpotRate[intCount].CurrencyPairMnemonic), DbType.String));
                    parameters.Add(oConn.GetINParameter("@UserID", strUserID, DbType.String));
                    
                }
                // Both row count outcomes commit and return true; only an ExecuteSQL failure rolls
                // back.
                if (oConn.ExecuteSQL(strSQLToExecute, parameters.ToArray()))
                {
                    if (Dtblcheck1bidask.Rows.Count <= 0)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                    else
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            
            catch (Exception exd)
            {
                oConn.RollBackTransaction(true);
                throw exd;
            }
        }

        /// <summary>
        /// Copies the current RatesSpotBidAsk row for ID into RatesSpotBidAsk_Log. The row carries
        /// an action type, old/new flag, host address, user and log time. The five market columns
        /// are included when the setting is "YES" or "Y". It returns the ExecuteSQL result and
        /// wraps any exception with the method label.
        /// </summary>
        internal bool DB_InsertINTO_RateSpotBidASK_Audit(int ID, string insertUpdateFlag, string StrUserID, string StrCurrentHostIPAddress, string strUseAdditionalColumnsInRealTimeSpotRate)
        {

            string strSQL;
            // The audit binds its own local list, so the shared parameters list it replaces below
            // is not the one passed to ExecuteSQL.
            System.Collections.Generic.List<System.Data.IDbDataParameter> auditParameters = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
            bool Isidentity_Custdb = default(bool);
            try
            {
                

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.RatesDBName);

                }
                // Replacing the shared list here is why the fund writer builds a new list after
                // calling this method.
                parameters = new List<System.Data.IDbDataParameter>();
                string strAudit_Id_Cnt = null;
                string strEProcessFlag = null;
                strAudit_Id_Cnt = "";

                strAudit_Id_Cnt = " SELECT max(Sequence_Id) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk_Log WITH (NOLOCK) WHERE ID=@ID";
                parameters.Add(oConn.GetINParameter("@ID", ID.ToString(), DbType.String));
                DataTable DbtblReader = oConn.GetDataTable(strAudit_Id_Cnt, parameters.ToArray());

                strEProcessFlag = "";
                if (Strings.Trim(insertUpdateFlag) == "I")
                {
                    insertUpdateFlag = "I";
                    strEProcessFlag = "N";
                }
                else if (Strings.Trim(insertUpdateFlag) == "UO")
                {
                    insertUpdateFlag = "U";
                    strEProcessFlag = "O";
                }
                else if (Strings.Trim(insertUpdateFlag) == "UN")
                {
                    insertUpdateFlag = "U";
                    strEProcessFlag = "N";
                }
                else if (Strings.Trim(insertUpdateFlag) == "D")
                {
                    insertUpdateFlag = "D";
                    strEProcessFlag = "O";
                }

                // Whether Audit_Id is an identity column decides whether the column and an
                // explicit value are added to the insert.
                Isidentity_Custdb = oConn.IsIdentitySet(PELRORIO_DBN.Instance().CustomerDbName, "RatesSpotBidAsk_Log", "Audit_Id");
                strSQL = "";
                strSQL = " INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk_Log " + DB_Com_Methods.WRLC() + " (";
                // The column list and the SELECT list below are built by the same conditions, so
                // they keep the same count and order.
                if (Isidentity_Custdb == false)
                {
                    strSQL = strSQL + "Audit_Id,";
                }
                strSQL = strSQL + "  ID,PairCode,DirectQuoteYN,SpotBidQuote,";
                strSQL = strSQL + " SpotAskQuote,UpdatedAt,SpotQuoteType,";
                strSQL = strSQL + " IUDType ,Old_New_Flag ,Audit_IP,Sequence_Id ,Audit_Misc3,Audit_Action_At ,";
                strSQL = strSQL + " Audit_Action_By,LastRate,PerDiff";
                if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                {
                    strSQL = strSQL + " ,PreviousClose,CloseRate,DayHigh,DayLow,OpenRate";
                }
                strSQL = strSQL + " )  ";
                strSQL = strSQL + " ( SELECT ";
                if (Isidentity_Custdb == false)
                {
                    int _MaxId = 0;
                    // The next Audit_Id is written as a quoted literal at the front of the
                    // selected values.
                    _MaxId = DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk_Log", "Audit_Id");
                    strSQL = strSQL + "'" + _MaxId.ToString() + "',";
                }
                strSQL = strSQL + "  ID,PairCode,DirectQuoteYN,SpotBidQuote,";
                strSQL = strSQL + "SpotAskQuote,UpdatedAt,SpotQuoteType,'" + insertUpdateFlag.Trim() + "', '" + strEProcessFlag.Trim() + "', ";
                // Host address and user are bound as parameters; the action type and flag are
                // quoted literals.
                strSQL = strSQL + " @HostIPAddress Audit_Ip , ";
                // Sequence_Id is written as '0'. Audit_Misc3 and Audit_Action_At both get
                // getdate(), and DB_GetPriceHistory reads Audit_Misc3 as UpdatedAt.
                strSQL = strSQL + "'0'  ,getdate() Audit_Misc3,getdate() Audit_Action_At, @UserID Audit_Action_By,LastRate,PerDiff ";
                if (strUseAdditionalColumnsInRealTimeSpotRate == "YES" | strUseAdditionalColumnsInRealTimeSpotRate == "Y")
                {
                    strSQL = strSQL + " ,PreviousClose,CloseRate,DayHigh,DayLow,OpenRate";
                }
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk with(nolock) ";
                // The source row is selected by ID written into the text as a quoted literal; the
                // @ID parameter is also supplied. If no row has that ID, nothing is logged.
                strSQL = strSQL + " WHERE ID  = '" + ID.ToString() + "')";
                auditParameters.Add(oConn.GetINParameter("@ID", ID.ToString(), DbType.String));
                auditParameters.Add(oConn.GetINParameter("@HostIPAddress", StrCurrentHostIPAddress, DbType.String));
                auditParameters.Add(oConn.GetINParameter("@UserID", StrUserID, DbType.String));
                // Returns whatever ExecuteSQL reports; the fund writer ignores the value and goes
                // on with its update or commit.
                if (oConn.ExecuteSQL(strSQL, auditParameters.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exd)
            {
                // Failures are rethrown with a fixed label in front of the original message and
                // the original exception as inner exception, so the caller's catch rolls back its
                // transaction.
                throw (new Exception("Error occurred at DB_InsertINTO_SpotRate_Audit :" + exd.Message, exd));
            }

        }
    }
   
}
