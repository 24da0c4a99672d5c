/*
 * Builds and runs SELECT queries for spot-rate screens and returns each result as a DataTable.
 * Every method follows the same path. It gets an accessor from PELRORIO_DB_FACTORY, stores it in
 * the instance field oConn and resets the instance field parameters. It then composes SQL text,
 * qualifying table names with database names from PELRORIO_DBN, runs it through GetDataTable and
 * returns the table only when it has rows. Caller filters become fixed literals chosen by
 * if-chains, while the free-text search travels as @I_SearchString wrapped in % wildcards. An
 * empty result and any exception both come back as null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using Microsoft.VisualBasic;

namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
    /// <summary>
    /// This class deals with all the database transactions used in the "Rate Manager" functionality.
    /// </summary>
    partial class DB_SpotRates
    {
        /// <summary>
        /// This method is used to fetch the Sppt Rates from Database
        /// </summary>
        internal DataTable DB_SpotRatesCrossDetails(string I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, string strUseAdditionalColumnsInRealTimeSpotRate, string strShowSubstactedBidAskOnSpotRate, string UseSpotTwoWayQuote, string strrateset)
        {
            string strQuery = "";
            string strBidAsk = "";
            // One slot only, because the search text is the sole value bound for this query.
            IDbDataParameter[] sqlParam = new IDbDataParameter[1];

            try
            {
                DataTable DT = new DataTable("ds");
                // The accessor targets the definition database, but the FROM clause prefixes every
                // table with its database name, so the rates tables are read across databases
                // through the same connection.
                oConn = (IFINIQDBAccess)PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                parameters = new List<IDbDataParameter>();
                strQuery = "";
                // The outer SELECT works on the derived table CR built below. It turns CR's
                // per-leg rates into LCY_RATE and RCY_RATE and then repeats every CR column.
                strQuery = "SELECT\r\n";
                strQuery = strQuery + "'" + strBidAsk + "' AS RESULT_BID_ASK,\r\n";
                // LCY_RATE takes the RIGHT rate of the chosen side when that side's flip flag is
                // 'Y', and the LEFT rate otherwise.
                strQuery += " LCY_RATE =\r\n";
                strQuery = strQuery + " CASE '" + strBidAsk + "'\r\n";
                strQuery += " WHEN 'B'\r\n";
                strQuery += " THEN CASE Bid_Flip WHEN 'Y' THEN RIGHT_BID_RATE ELSE LEFT_BID_RATE END\r\n";
                strQuery += " ELSE CASE Ask_Flip WHEN 'Y' THEN RIGHT_ASK_RATE ELSE LEFT_ASK_RATE END\r\n";
                strQuery += " END,\r\n";
                // RCY_RATE multiplies RIGHT by PAIR when flipped. Otherwise the operator letter
                // decides: 'M' divides PAIR by LEFT, anything else divides LEFT by PAIR. For
                // example, 'LBMRB' gives flip 'N' and letter 'M', so with LEFT_BID 1.1 and
                // PAIR_BID 2.2 the bid RCY is 2.2 / 1.1 = 2.
                strQuery += " RCY_RATE =\r\n";
                strQuery = strQuery + " CASE '" + strBidAsk + "'\r\n";
                strQuery += " WHEN 'B' THEN\r\n";
                strQuery += " CASE Bid_Flip WHEN 'Y' THEN RIGHT_BID_RATE * PAIR_BID_RATE\r\n";
                strQuery += " Else\r\n";
                strQuery += " Case Bid_Calculation_Divide_Multiply\r\n";
                // The zero test on the divisor returns '0' instead of letting the division run.
                strQuery += " WHEN 'M' THEN CASE WHEN CONVERT(FLOAT,coalesce(LEFT_BID_RATE,'')) =0  THEN \r\n";
                strQuery += " '0'\r\n";
                strQuery += " ELSE\r\n";
                strQuery += " PAIR_BID_RATE / LEFT_BID_RATE \r\n";
                strQuery += " End\r\n";
                strQuery += " ELSE\r\n";
                strQuery += " CASE WHEN CONVERT(FLOAT,(coalesce(PAIR_BID_RATE,'')))=0 THEN \r\n";
                strQuery += "'0'";
                strQuery += " ELSE LEFT_BID_RATE / PAIR_BID_RATE  End\r\n";
                strQuery += " End\r\n";
                strQuery += " End\r\n";
                strQuery += " Else\r\n";
                strQuery += " CASE Ask_Flip WHEN 'Y' THEN RIGHT_ASK_RATE * PAIR_ASK_RATE\r\n";
                strQuery += " Else\r\n";
                strQuery += " Case Bid_Calculation_Divide_Multiply\r\n";
                strQuery += " WHEN 'M' THEN CASE WHEN CONVERT(FLOAT,coalescE(LEFT_ASK_RATE,'')) =0  THEN \r\n";
                strQuery += " '0'\r\n";
                strQuery += " ELSE\r\n";
                strQuery += " PAIR_ASK_RATE / LEFT_ASK_RATE \r\n";
                strQuery += " End\r\n";
                strQuery += " ELSE CASE WHEN CONVERT(FLOAT,coAlesce(PAIR_ASK_RATE,'')) =0 THEN \r\n";
                strQuery += " 0\r\n";
                strQuery += " ELSE\r\n";
                strQuery += " LEFT_ASK_RATE / PAIR_ASK_RATE \r\n";
                strQuery += " End\r\n";
                strQuery += " End\r\n";
                strQuery += " End\r\n";
                strQuery += " END,\r\n";
                strQuery += " CR.*\r\n";
                strQuery += " From\r\n";
                strQuery += " (\r\n";
                // DISTINCT collapses identical rows that the four-way comma join can produce for
                // one cross definition.
                strQuery += " SELECT distinct CD.Code,\r\n";
                // The flip flag comes from the method's first letter: 'L' gives 'N', and any other
                // letter gives 'Y'. For example, 'RBDLA' gives 'Y'.
                strQuery += " case left(Bid_Calculation_Method, 1) when 'L' then 'N' else 'Y' end as Bid_Flip,\r\n";
                strQuery += " case left(Ask_Calculation_Method, 1) when 'L' then 'N' else 'Y' end as Ask_Flip,\r\n";
                strQuery += " CD.ID,CD.Assetorder,CD.QuoteType,CD.DisplayPriority,CD.Misc3,RSR.CurrencyDate,RSR.CurrencyTime,\r\n";
                // DATEDIFF(SECOND, RR, LR) > 0 means the left leg's RBR_Updated_At is later, so
                // LR's Updated_At is shown; a tie or an earlier left leg shows RR's.
                strQuery += "CASE WHEN DATEDIFF(SECOND, RR.RBR_Updated_At,LR.RBR_Updated_At ) > 0 THEN LR.Updated_At ELSE RR.Updated_At END AS [Updated_At],\r\n";
                strQuery += "  RR.Updated_By, \r\n";
                // The pair bid is computed per method and rounded to CD.decimalrate, then the
                // optional spread is added. STR(value, 50, decimalrate) formats the result as
                // right-aligned text with that many decimals, and LTRIM strips the padding. For
                // example, 'LBMRB' with bids 1.1 and 2 at decimalrate 4 gives '2.2000'. A method
                // not listed here leaves the CASE NULL.
                strQuery += " PAIR_BID_RATE = LTRIM(STR(convert(float,(CASE Bid_Calculation_Method\r\n";
                // Each dividing branch checks its divisor for zero or null first and yields 0
                // instead.
                strQuery += " WHEN 'LADRB' THEN  CASE WHEN (RR.SpotBidQuote = 0 OR RR.SpotBidQuote='' OR RR.SpotBidQuote is null)\r\n";
                strQuery += " THEN ROUND(0, CD.decimalrate)\r\n";
                strQuery += " ELSE\r\n";
                strQuery += " ROUND(LR.SpotAskQuote / RR.SpotBidQuote, CD.decimalrate)\r\n";
                strQuery += " End\r\n";
                strQuery += " WHEN 'LBMRB' THEN ROUND(LR.SpotBidQuote * RR.SpotBidQuote, CD.decimalrate)\r\n";
                strQuery += " WHEN 'RBDLA' THEN CASE  WHEN (LR.SpotAskQuote=0 OR LR.SpotAskQuote='' OR LR.SpotAskQuote IS NULL) THEN\r\n";
                strQuery += " ROUND(0, CD.decimalrate)\r\n";
                strQuery += " ELSE\r\n";
                strQuery += " ROUND(RR.SpotBidQuote / LR.SpotAskQuote, CD.decimalrate)\r\n";
                strQuery += " End\r\n";
                strQuery += " WHEN 'LBDRA' THEN CASE WHEN (RR.SpotAskQuote=0 OR RR.SpotAskQuote='' OR RR.SpotAskQuote IS NULL) THEN\r\n";
                strQuery += " ROUND(0, CD.decimalrate)\r\n";
                strQuery += " ELSE\r\n";
                strQuery += " ROUND(LR.SpotBidQuote / RR.SpotAskQuote, CD.decimalrate)\r\n";
                strQuery += " End\r\n";



                // With "Y", CD.misc2 is added to the pair bid unless either RR quote is zero or
                // null. For example, 2.2 + 0.0005 gives 2.2005. Both branches also close the CASE
                // and the STR/LTRIM wrapping opened above, so they must keep identical closing
                // text.
                if (strShowSubstactedBidAskOnSpotRate == "Y")
                {
                    strQuery += " END + (CASE WHEN (RR.SpotAskQuote=0 OR RR.SpotAskQuote='' OR RR.SpotAskQuote IS NULL OR RR.SpotBidQuote=0 OR RR.SpotBidQuote='' OR RR.SpotBidQuote IS NULL) THEN 0 ELSE CONVERT(FLOAT,CD.misc2) END))),50,Convert(int,CD.decimalrate))),\r\n";

                }
                else
                {
                    strQuery += " END + (0))),50,Convert(int,CD.decimalrate))),\r\n";

                }
                strQuery += " \r\n";
                // The pair ask mirrors the bid with its own method codes.
                strQuery += " PAIR_ASK_RATE =LTRIM(STR(convert(float, (CASE Ask_Calculation_Method\r\n";
                strQuery += " WHEN 'LBDRA' THEN CASE WHEN (RR.SpotAskQuote=0 OR RR.SpotAskQuote='' OR RR.SpotAskQuote IS NULL) THEN\r\n";
                strQuery += " ROUND(0, CD.decimalrate)\r\n";
                strQuery += " ELSE\r\n";
                strQuery += " ROUND(LR.SpotBidQuote / RR.SpotAskQuote, CD.decimalrate)\r\n";
                strQuery += " End\r\n";
                strQuery += " WHEN 'LADRB' THEN CASE WHEN (RR.SpotBidQuote=0 OR RR.SpotBidQuote='' OR RR.SpotBidQuote IS NULL) THEN\r\n";
                strQuery += " ROUND(0, CD.decimalrate)\r\n";
                strQuery += " ELSE\r\n";
                strQuery += " ROUND(LR.SpotAskQuote / RR.SpotBidQuote, CD.decimalrate)\r\n";
                strQuery += " End\r\n";
                strQuery += " WHEN 'LAMRA' THEN ROUND(LR.SpotAskQuote * RR.SpotAskQuote, CD.decimalrate)\r\n";
                strQuery += " WHEN 'RADLB' THEN CASE WHEN (LR.SpotBidQuote=0 OR LR.SpotBidQuote='' OR LR.SpotBidQuote IS NULL) THEN\r\n";
                strQuery += " ROUND(0, CD.decimalrate)\r\n";
                strQuery += " ELSE\r\n";
                strQuery += " ROUND(RR.SpotAskQuote / LR.SpotBidQuote, CD.decimalrate)\r\n";
                strQuery += " End\r\n";

                // Here the spread is subtracted rather than added, so with misc2 0.0005 an ask of
                // 2.3 becomes 2.2995.
                if (strShowSubstactedBidAskOnSpotRate == "Y")
                {
                    strQuery += " End - (CASE WHEN (RR.SpotAskQuote=0 OR RR.SpotAskQuote='' OR RR.SpotAskQuote IS NULL OR RR.SpotBidQuote=0 OR RR.SpotBidQuote='' OR RR.SpotBidQuote IS NULL) THEN 0 ELSE CONVERT(FLOAT,CD.misc2) END))),50,Convert(int,CD.decimalrate))),\r\n";

                }
                else
                {
                    strQuery += " End - (0))),50,Convert(int,CD.decimalrate))),\r\n";

                }
                strQuery += " \r\n";

                // The LEFT_ and RIGHT_ columns expose the raw leg quotes each method uses, so the
                // outer query can rebuild LCY_RATE and RCY_RATE. A method without an arm here
                // yields NULL, as 'LADRB' does in RIGHT_BID_RATE.
                strQuery += " LEFT_BID_RATE = (CASE Bid_Calculation_Method\r\n";
                strQuery += " WHEN 'LADRB' THEN LR.SpotAskQuote\r\n";
                strQuery += " WHEN 'LBMRB' THEN LR.SpotBidQuote\r\n";
                strQuery += " WHEN 'RBDLA' THEN RR.SpotBidQuote\r\n";
                strQuery += " WHEN 'LBDRA' THEN LR.SpotBidQuote\r\n";
                strQuery += " END),\r\n";
                strQuery += " \r\n";

                strQuery += " RIGHT_BID_RATE = (CASE Bid_Calculation_Method\r\n";
                strQuery += " WHEN 'LBMRB' THEN RR.SpotBidQuote\r\n";
                strQuery += " WHEN 'RBDLA' THEN LR.SpotAskQuote\r\n";
                strQuery += " WHEN 'LBDRA' THEN RR.SpotAskQuote\r\n";
                strQuery += " END),\r\n";
                strQuery += " \r\n";
                strQuery += " LEFT_ASK_RATE = (CASE Ask_Calculation_Method\r\n";
                strQuery += " WHEN 'LBDRA' THEN LR.SpotBidQuote\r\n";
                strQuery += " WHEN 'LADRB' THEN LR.SpotAskQuote\r\n";
                strQuery += " WHEN 'LAMRA' THEN LR.SpotAskQuote\r\n";
                strQuery += " WHEN 'RADLB' THEN RR.SpotAskQuote\r\n";
                strQuery += " End),\r\n";
                strQuery += " \r\n";

                strQuery += " RIGHT_ASK_RATE = (CASE Ask_Calculation_Method\r\n";
                strQuery += " WHEN 'LADRB' THEN RR.SpotBidQuote\r\n";
                strQuery += " WHEN 'LAMRA' THEN RR.SpotAskQuote\r\n";
                strQuery += " WHEN 'RADLB' THEN LR.SpotBidQuote End),\r\n";
                strQuery += " \r\n";
                strQuery += " CD.Left_USD_Pair,\r\n";
                // The third character of the method is the operator letter, for example 'M' from
                // 'LBMRB' and 'D' from 'LADRB'.
                strQuery += " SUBSTRING(Bid_Calculation_Method, 3, 1) AS Bid_Calculation_Divide_Multiply,\r\n";
                strQuery += " SUBSTRING(Ask_Calculation_Method, 3, 1) AS Ask_Calculation_Divide_Multiply,\r\n";
                strQuery += " CD.Right_USD_Pair\r\n";


                // RatesSpotBidAsk is joined twice: LR is matched to the cross's Left_USD_Pair and
                // RR to its Right_USD_Pair. RSR is matched to LR's pair code, which supplies
                // CurrencyDate and CurrencyTime.
                strQuery = strQuery + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD with(nolock)  ,  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk LR " + DB_Com_Methods.WNLC() + ",  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates RSR " + DB_Com_Methods.WNLC() + ",  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk RR " + DB_Com_Methods.WNLC() + "\r\n";
                strQuery += " WHERE \r\n";
                // Only active cross definitions whose AssetOrder is 'STANDARD', compared
                // case-insensitively through UPPER, are returned.
                strQuery += "  UPPER(CD.AssetOrder)= 'STANDARD'\r\n";

                strQuery += " AND CD.Left_USD_Pair = LR.PairCode \r\n";
                strQuery += " AND CD.Right_USD_Pair=RR.PairCode \r\n";
                strQuery += " AND CD.ActivationFlag = 1 \r\n";
                strQuery += " AND lr.paircode=rsr.currencypairmnemonic\r\n";
                // Only the four known market codes add a TypeMarket filter; any other value, such
                // as "ALL", leaves every market in.
                if (P_strAssetFilterType == "EQ")
                {
                    strQuery += " AND CD.TypeMarket='EQ' ";
                }
                else if (P_strAssetFilterType == "CO")
                {
                    strQuery += " AND CD.TypeMarket='CO' ";
                }
                else if (P_strAssetFilterType == "IR")
                {
                    strQuery += " AND CD.TypeMarket='IR' ";
                }
                else if (P_strAssetFilterType == "FX")
                {
                    strQuery += " AND CD.TypeMarket='FX' ";
                }


                // A blank or whitespace-only search adds no clause. Otherwise "EUR" becomes
                // '%EUR%' and matches any code containing it.
                if (!string.IsNullOrEmpty(Strings.Trim(I_SearchString)))
                {
                    strQuery += " AND CD.Code LIKE @I_SearchString";
                }

                // This closes the derived table as CR, so the ORDER BY below sorts the outer
                // result.
                strQuery += " ) as CR";

                strQuery += " ORDER BY Code ";

                // The parameter is bound whether or not the LIKE clause was added; the SQL refers
                // to it only when it was.
                sqlParam[0] = oConn.GetINParameter("@I_SearchString", "%" + I_SearchString + "%", System.Data.DbType.String);
                DT = oConn.GetDataTable(strQuery, sqlParam);

                // Zero rows give null rather than an empty table, so callers must null-check.
                if (DT.Rows.Count > 0)
                {
                   
                    return DT;
                }
                return null;
            }
            catch (Exception)
            {
                // Any failure, including an SQL error, is swallowed and reported as null, the same
                // as no rows.
                return null;

            }
        }

        /// <summary>
        /// This method is used to fetch the SpotRate Details from "VW_FXSpotBidAskRate"
        /// </summary>
        internal DataTable DB_RatesViewerDetails(string I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, string UseSpotTwoWayQuote, long strEntityID)
        {
            // This holds the entity's UseInterfaceYN setting; only "YES" or "Y" turns on the
            // ExternalRate_YN filter below.
            string vr_UseinterafceYN = "";
            IDbDataParameter[] sqlParam = new IDbDataParameter[1];
            try
            {
                System.Text.StringBuilder sbSelect = new System.Text.StringBuilder();
                DataTable DT = new DataTable("ds");
                // This method reads from the rates database, unlike the cross-details query above.
                oConn = (IFINIQDBAccess)PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                parameters = new List<IDbDataParameter>();


                // The value is upper-cased and trimmed so the "YES" and "Y" checks ignore case and
                // stray spaces.
                vr_UseinterafceYN = Strings.Trim(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseInterfaceYN", strEntityID,"").ToUpper());

                // A missing setting is treated as "NO", which leaves the external-rate filter off.
                if (string.IsNullOrEmpty(vr_UseinterafceYN))
                {
                    vr_UseinterafceYN = "NO";
                }
            
                // The view supplies the precomputed bid, ask and mid rates. CrossDef is joined on
                // Code to add the filter columns, and its DecimalRate is selected as well.
                sbSelect.AppendLine("SELECT  CD.DecimalRate,VWSBAR.Code  ,VWSBAR.ID, VWSBAR.QuoteType,VWSBAR.PairBidRate,VWSBAR.PairAskRate,VWSBAR.PairMidRate,VWSBAR.PairPreviousBidRate,");
                sbSelect.AppendLine("VWSBAR.PairPreviousAskRate,VWSBAR.PairPreviousMidRate,VWSBAR.UpdatedAt,VWSBAR.UpdatedBy,VWSBAR.DecimalRate,VWSBAR.Asset1,VWSBAR.Asset2,VWSBAR.[Status] from ");
                sbSelect.Append(PELRORIO_DBN.Instance().RatesDBName).Append("..VW_FXSpotBidAskRate VWSBAR, ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef CD ").AppendLine(DB_Com_Methods.WNLC());
                sbSelect.AppendLine("WHERE CD.Code = VWSBAR.Code");

                // The pair filter compares case-insensitively against "ALL". Only the exact text
                // "USD Pairs" keeps USD codes; any other value keeps the codes without "USD".
                if (P_strPairFilterType.ToUpper() != "ALL")
                {
                    if (P_strPairFilterType == "USD Pairs")
                    {
                        sbSelect.AppendLine(" and VWSBAR.Code LIKE '%USD%'");
                        if(vr_UseinterafceYN == "YES" || vr_UseinterafceYN == "Y")
                        {
                            sbSelect.AppendLine(" and CD.ExternalRate_YN ='Y'");
                        }
                    
                    }
                    else
                    {
                        sbSelect.AppendLine(" and VWSBAR.Code NOT LIKE '%USD%'");
                        if (vr_UseinterafceYN == "YES" || vr_UseinterafceYN == "Y")
                        {
                            sbSelect.AppendLine(" and CD.ExternalRate_YN ='Y'");
                            
                        }
                    }

                }
                else if (P_strPairFilterType.ToUpper() == "ALL")
                {
                    // With "ALL", only the non-blank code condition and the optional external-rate
                    // filter are added.
                    sbSelect.AppendLine(" and VWSBAR.Code <> ' '");
                    if (vr_UseinterafceYN == "YES" || vr_UseinterafceYN == "Y")
                    {
                        sbSelect.AppendLine(" and CD.ExternalRate_YN ='Y'");
                    }
                }
                // This opens a subquery of CrossDef codes that also appear in the view. The
                // TypeMarket line below both filters it and closes its parenthesis. This asset
                // comparison is case-sensitive, unlike the pair filter above.
                if (P_strAssetFilterType != "ALL")
                {
                    sbSelect.AppendLine(" AND VWSBAR.Code in ");
                    sbSelect.Append("(SELECT CD.Code from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append(" ..CrossDef CD ").AppendLine(DB_Com_Methods.WNLC());
                    sbSelect.Append("WHERE  CD.Code in (select VWSBAR.Code from ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..VW_FXSpotBidAskRate VWSBAR ").Append(DB_Com_Methods.WNLC()).AppendLine(")");
                    if (P_strAssetFilterType == "EQ")
                    {
                        sbSelect.AppendLine(" AND CD.TypeMarket='EQ' )");
                    }
                    else if (P_strAssetFilterType == "CO")
                    {
                        sbSelect.AppendLine(" AND CD.TypeMarket='CO' )");
                    }
                    else if (P_strAssetFilterType == "IR")
                    {
                        sbSelect.AppendLine(" AND CD.TypeMarket='IR' )");
                    }
                    else if (P_strAssetFilterType == "FX")
                    {
                        sbSelect.AppendLine(" AND CD.TypeMarket='FX' )");
                    }
                }
                

                // The search clause and binding follow the same pattern as in
                // DB_SpotRatesCrossDetails.
                if (!string.IsNullOrEmpty(Strings.Trim(I_SearchString)))
                {
                    sbSelect.AppendLine(" AND VWSBAR.Code LIKE @I_SearchString ");
                }


                sqlParam[0] = oConn.GetINParameter("@I_SearchString", "%" + I_SearchString + "%", System.Data.DbType.String);
                DT = oConn.GetDataTable(sbSelect.ToString(), sqlParam);

                // No ORDER BY is added, so rows come back in whatever order the server returns
                // them.
                if (DT.Rows.Count > 0)
                {
                    return DT;
                }
                return null;
            }
            catch (Exception )
            {
                return null;

            }
        }

        /// <summary>
        /// This Method is used to fetch the Historical SpotRate Details from "VW_SpotBidAskRate_Historical" 
        /// </summary>
        internal DataTable DB_HistoricalRatesViewerDetails(string I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, string UseSpotTwoWayQuote, string ClosingDate)
        {
            // Two slots are needed: the search text and the closing date.
            IDbDataParameter[] sqlParam = new IDbDataParameter[2];
            try
            {
                System.Text.StringBuilder sbSelect = new System.Text.StringBuilder();
                DataTable DT = new DataTable("ds");
                oConn = (IFINIQDBAccess)PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                parameters = new List<IDbDataParameter>();

                // This repeats the live viewer's column list, taken from the historical view, and
                // adds TRDSS_Last_Updated_At.
                sbSelect.AppendLine("SELECT  CD.DecimalRate, VWSBARH.Code, VWSBARH.ID, VWSBARH.QuoteType,VWSBARH.PairBidRate,VWSBARH.PairAskRate,VWSBARH.PairMidRate,VWSBARH.PairPreviousBidRate,");
                sbSelect.AppendLine("VWSBARH.PairPreviousAskRate,VWSBARH.PairPreviousMidRate,VWSBARH.UpdatedAt,VWSBARH.TRDSS_Last_Updated_At,VWSBARH.UpdatedBy,VWSBARH.DecimalRate,VWSBARH.Asset1,VWSBARH.Asset2,VWSBARH.[Status] from ");
                sbSelect.Append(PELRORIO_DBN.Instance().RatesDBName).Append("..VW_SpotBidAskRate_Historical VWSBARH, ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef CD ").AppendLine(DB_Com_Methods.WNLC());
                sbSelect.AppendLine("Where CD.Code = VWSBARH.Code");

                // This "ALL" test is an exact match, while the else-if uses ToUpper.
                if (P_strPairFilterType != "ALL")
                {
                    if (P_strPairFilterType == "USD Pairs")
                    {
                        sbSelect.AppendLine(" And VWSBARH.Code LIKE '%USD%'");
                    }
                    else
                    {
                        sbSelect.AppendLine(" And VWSBARH.Code NOT LIKE '%USD%'");
                    }

                }
                else if (P_strPairFilterType.ToUpper() == "ALL")
                {
                    sbSelect.AppendLine(" and VWSBARH.Code <> ' '");
                }

                // Both sides are converted to DATE, so every row updated on the closing day
                // matches whatever its time. Because ClosingDate is bound as a string and
                // converted by the server, its text must be a format SQL Server can parse.
                sbSelect.AppendLine("AND Convert(Date,VWSBARH.UpdatedAt) = CONVERT(DATE,@ClosingDate)");
                // The asset subquery is built the same way as in DB_RatesViewerDetails, but
                // against the historical view.
                if (P_strAssetFilterType != "ALL")
                {
                    sbSelect.AppendLine(" AND VWSBARH.Code in ");
                    sbSelect.Append("(SELECT CD.Code from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append(" ..CrossDef CD ").AppendLine(DB_Com_Methods.WNLC());
                    sbSelect.Append("WHERE  CD.Code in (select VWSBARH.Code from ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..VW_SpotBidAskRate_Historical VWSBARH ").Append(DB_Com_Methods.WNLC()).AppendLine(")");
                    if (P_strAssetFilterType == "EQ")
                    {
                        sbSelect.AppendLine(" AND CD.TypeMarket='EQ' )");
                    }
                    else if (P_strAssetFilterType == "CO")
                    {
                        sbSelect.AppendLine(" AND CD.TypeMarket='CO' )");
                    }
                    else if (P_strAssetFilterType == "IR")
                    {
                        sbSelect.AppendLine(" AND CD.TypeMarket='IR' )");
                    }
                    else if (P_strAssetFilterType == "FX")
                    {
                        sbSelect.AppendLine(" AND CD.TypeMarket='FX' )");
                    }
                }

                if (!string.IsNullOrEmpty(Strings.Trim(I_SearchString)))
                {
                    sbSelect.AppendLine(" AND VWSBARH.Code LIKE @I_SearchString");
                }

                // Sorting by code keeps the output stable across calls.
                sbSelect.AppendLine(" ORDER BY VWSBARH.Code ");

                sqlParam[0] = oConn.GetINParameter("@I_SearchString", "%" + I_SearchString + "%", System.Data.DbType.String);
                sqlParam[1] = oConn.GetINParameter("@ClosingDate", ClosingDate, System.Data.DbType.String);
                DT = oConn.GetDataTable(sbSelect.ToString(), sqlParam);

                if (DT.Rows.Count > 0)
                {
                    return DT;
                }
                return null;
            }
            catch (Exception )
            {
                return null;

            }
        }


        /// <summary>
        /// This method is used to fetch the Sppt Rates from Database
        /// </summary>
        internal DataTable DB_SpotRatesCrossDetails_Fund(string I_SearchString)
        {
            string strQuery = "";
            try
            {
                DataTable DT = new DataTable("ds");
                // This query runs on the common database connection.
                oConn = (IFINIQDBAccess)PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new List<IDbDataParameter>();
                strQuery = "";
                strQuery = "SELECT\r\n";
                // Only the rs columns are qualified; the others resolve by name across the three
                // joined tables.
                strQuery += "rs.paircode,CloseRate,OpenRate,SpotBidQuote,SpotAskQuote,PreviousClose,DayHigh,DayLow,rs.UpdatedAt,rs.UpdatedBy\r\n";

                // An asset is linked to its rate row by building the pair code as code + ' - ' +
                // QuotedAgainst, for example 'ABC' and 'XYZ' give 'ABC - XYZ'. Its exchange is
                // linked through SettlementMode. Only rows with the custodian 'fund house' and a
                // TypeMarket other than 'fx' remain.
                strQuery = strQuery + " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_exchange NE " + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().DefinitionDBName + "..assetdef AD " + DB_Com_Methods.WNLC() + " , \r\n" + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk RS " + DB_Com_Methods.WNLC() + " WHERE NE.Exchange_Name = ad.SettlementMode AND ad.code + ' - ' + ad.QuotedAgainst = rs.PairCode  AND Custodian_Name = 'fund house' AND TypeMarket <> 'fx' \r\n";
      
                //if SearchString is not empty - append to where condition
                if (!string.IsNullOrEmpty(Strings.Trim(I_SearchString)))
                {
                    strQuery += " AND PairCode LIKE @I_SearchString";
                    // Unlike the other methods, the parameter is added only with the clause, so a
                    // blank search runs with an empty parameter array.
                    parameters.Add(oConn.GetINParameter("@I_SearchString", "%" + I_SearchString + "%", System.Data.DbType.String));
                }

                strQuery += "  ORDER BY rs.PairCode ASC ";

                DT = oConn.GetDataTable(strQuery, parameters.ToArray());
                if (DT.Rows.Count > 0)
                {
                    return DT;
                }
                return null;
            }
            catch (Exception)
            {
                return null;

            }
        }
        /// <summary>
        /// Returns the logged rate history of one pair, newest first, or null when there is none or
        /// the query fails. A null I_PairCode fails at ToString and also ends in null.
        /// </summary>
        internal DataTable DB_GetPriceHistory(string I_PairCode)
        {
            string strQuery = "";
            try
            {
                DataTable DT = new DataTable("ds");
                oConn = (IFINIQDBAccess)PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                parameters = new List<IDbDataParameter>();
                strQuery = "";
                // Each log row's openrate is exposed as NAV, with the log's audit columns as
                // UpdatedAt and UpdatedBy.
                strQuery = "SELECT * FROM ( SELECT RSL.paircode AS [PairCode],RSL.openrate AS [NAV],RSL.Audit_Misc3 AS [UpdatedAt],RSL.Audit_Action_By AS [UpdatedBy] \r\n";
                // The inner query keeps only log rows flagged 'N' whose pair still has a current
                // RatesSpotBidAsk row and a matching assetdef built as code + ' - ' +
                // quotedagainst.
                strQuery = strQuery + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..assetdef AD " + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().RatesDBName + "..ratesspotbidask RS " + DB_Com_Methods.WNLC() + " , \r\n" + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk_Log RSL " + DB_Com_Methods.WNLC() + " WHERE ad.code + ' - ' + ad.quotedagainst = RS.paircode AND RS.paircode = RSL.paircode AND RSL.Old_New_Flag = 'N' ) A  \r\n";

                // The pair filter is applied to the aliased [PairCode] outside the subquery. All
                // rows then share one code, so the UpdatedAt DESC sort decides the order.
                strQuery += " WHERE [PairCode] = @I_PairCode ORDER BY [PairCode] ASC ,[UpdatedAt] DESC";
                // The pair code is trimmed before binding, so surrounding spaces from the caller
                // do not block the equality match.
                parameters.Add(oConn.GetINParameter("@I_PairCode", I_PairCode.ToString().Trim(), System.Data.DbType.String));
                DT = oConn.GetDataTable(strQuery, parameters.ToArray());
                if (DT.Rows.Count > 0)
                {
                    return DT;
                }
                return null;

            }
            catch (Exception)
            {
                return null;

            }
        }
    }
}
