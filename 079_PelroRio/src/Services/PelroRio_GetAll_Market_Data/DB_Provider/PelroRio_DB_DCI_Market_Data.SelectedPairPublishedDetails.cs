/*
 * Builds and runs the queries over today's published rates in Publish_Details for export and for
 * chosen currency pairs. The three query methods each turn the customer yield rounding settings
 * into one SQL CASE expression and splice it into their SELECTs. They filter on the Call_Put
 * column with the EntityID value, on product when the Product_ID column exists, and on pair lists
 * quoted through BuildQuotedPairList. The export method returns one table. The two per-pair
 * methods send four SELECTs in one batch and name the tables by position. Like the rest of the
 * class, each sets the shared SQL builder and connection first and nulls them in finally.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.PelroRio_GetAll_Market_Data.DB_Provider
{
    partial class PelroRio_DB_DCI_Market_Data
    {
        #region DB_GET_Functions


        /// <summary>
        /// Returns one flat table of published rows for export, with a rounded IndicativeYield
        /// column. It is limited to the given pairs or, when the pair list is blank, to rows
        /// published today. A null pair list or rounding method throws on Trim.
        /// </summary>
        public DataTable DB_Get_PublishDetailsForExportToExcel(string EntityId, string sCCyPair_S, string sProductId, string CustomerYieldRoundingMethod, int CustomerYieldRoundingDecimals)
        {
            IDbDataParameter[] oParams = new IDbDataParameter[5];
            try
            {
                string RoundingNumber;

                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                RoundingNumber = "";
                // RoundingNumber is still empty here, so its length is 0 and the result is "0."
                // followed by CustomerYieldRoundingDecimals zeros and a 5. For example, 2 decimals
                // give "0.005" and 0 decimals give "0.5". A negative count makes the string
                // constructor throw.
                RoundingNumber = "0." + new string(Convert.ToChar("0"), (CustomerYieldRoundingDecimals - Convert.ToInt32(RoundingNumber.ToString().Trim().Length))) + Convert.ToString(RoundingNumber) + "5";

                StringBuilder IndicativeYield = new StringBuilder();
                IndicativeYield.AppendLine(" ");
                IndicativeYield.AppendLine(" (CASE WHEN LTRIM(RTRIM(Rounded_Yield)) = 'N/A' THEN Rounded_Yield ELSE ");
                // The method is matched after trimming and upper-casing, by full name or by its
                // letter. Any other text, including an empty one, falls through to the stored
                // Rounded_Yield.
                if (CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "ROUND NORMAL" || CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "R")
                {
                    IndicativeYield.AppendLine(" CONVERT(NVARCHAR, ( ROUND(CONVERT(FLOAT, Computed_Yield), " + CustomerYieldRoundingDecimals.ToString() + ") ) )");
                }
                else if (CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "ROUND UP" || CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "U")
                {
                    // Round up adds half a unit of the last kept decimal before ROUND. With 2
                    // decimals, 3.141 becomes 3.146 and rounds to 3.15.
                    IndicativeYield.AppendLine(" CONVERT(NVARCHAR, ( ROUND(CONVERT(FLOAT, Computed_Yield) + " + RoundingNumber + ", " + CustomerYieldRoundingDecimals.ToString() + ") ) )");
                }
                else if (CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "ROUND DOWN" || CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "D")
                {
                    // Round down subtracts the same half unit. With 2 decimals, 3.149 becomes
                    // 3.144 and rounds to 3.14.
                    IndicativeYield.AppendLine(" CONVERT(NVARCHAR, ( ROUND(CONVERT(FLOAT, Computed_Yield) - " + RoundingNumber + ", " + CustomerYieldRoundingDecimals.ToString() + ") ) )");
                }
                else if (CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "TRUNCATE" || CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "T")
                {
                    // Truncate cuts the text of Computed_Yield and does not touch the number. With
                    // "3.14159" and 2 decimals, the '.' is at position 2, so 4 characters are
                    // kept, giving "3.14". A value with no '.' is kept whole.
                    IndicativeYield.AppendLine(" CONVERT(NVARCHAR, ( SUBSTRING(Computed_Yield, 1, (CASE WHEN CHARINDEX('.', Computed_Yield, 0) = 0 THEN LEN(Computed_Yield) ELSE CHARINDEX('.', Computed_Yield, 0) + " + CustomerYieldRoundingDecimals.ToString() + " END) ) ) )");
                }
                else
                {
                    // No rounding was asked for, so the yield already stored in Rounded_Yield is
                    // shown.
                    IndicativeYield.AppendLine(" CONVERT(NVARCHAR, ( Rounded_Yield ) )");
                }
                IndicativeYield.AppendLine(" END) ");

                SQL.AppendLine(" SELECT CONVERT(NVARCHAR, " + IndicativeYield + ") [IndicativeYield], ");
                SQL.AppendLine(" Soft_Tenor [Period], Deposit_Ccy [DepositCcy], Alternate_Ccy [AlternateCcy], BS_Pair [CcyPair], ");
                SQL.AppendLine(" BS_Spot [IndicativeSpotRate], GO_Points [pips], BS_Strike [IndicativeReferenceRate], ");
                SQL.AppendLine(" Deposit_Days [DayCount], Fixing_Date [FixingDate], Maturity_Date [Maturity Date], ");
                // The NVARCHAR(11) round trip drops the time of day, so Trade Date holds only the
                // date.
                SQL.AppendLine(" CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, Transaction_Date))) [Trade Date], Value_Date [Value Date], DepoYearBasis [Year Count], ");
                SQL.AppendLine(" CONVERT(NVARCHAR, BreakEvenRate) [Break Even Rate], ");
                SQL.AppendLine(" CONVERT(NVARCHAR, Board_Rate) [Board Rate], ");
                SQL.AppendLine(" (CONVERT(NVARCHAR, Volatility) + '') [Volatility], ");
                SQL.AppendLine(" (CONVERT(NVARCHAR, BS_IR1) + '') [IR1], ");
                SQL.AppendLine(" (CONVERT(NVARCHAR, BS_IR2) + '') [IR2], ");
                // Terms and Condition depend on whether the deposit and alternate currencies,
                // joined with " - ", equal GO_Pair in that order.
                SQL.AppendLine(" (CASE WHEN (Deposit_Ccy + ' - ' + Alternate_Ccy) = GO_Pair THEN 'Above' ELSE 'Below' END) [Terms], ");
                SQL.AppendLine(" (CASE WHEN (Deposit_Ccy + ' - ' + Alternate_Ccy) = GO_Pair THEN 'Lower' ELSE 'Higher' END) [Condition], ");
                SQL.AppendLine(" (CONVERT(NVARCHAR, Published_Spread) + '%')[Publish Spread] , ");
                SQL.AppendLine(" '100%' [Premium Discount] ");
                // Decimal Rate is looked up in CrossDef for each row by its BS_Pair code.
                SQL.AppendLine(" ,(SELECT DecimalRate FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef WHERE Code = BS_Pair) [Decimal Rate] ");
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                // The EntityID parameter is compared with the Call_Put column. Every query in this
                // file filters on it in the same way.
                SQL.AppendLine(" WHERE Call_Put = @EntityID");

                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                {
                    // Rows whose Product_ID is NULL or empty always match, because both sides
                    // become ''. Rows with a product id match only when it equals @ProductID.
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                }


                // With a pair list, rows of any publish date are returned for those pairs. Without
                // one, every pair is returned, but only rows whose Published_At falls on today's
                // server date.
                if (sCCyPair_S.Trim() != "")
                {
                    SQL.AppendLine(" AND BS_Pair IN (" + BuildQuotedPairList(sCCyPair_S) + ") ");
                }
                else
                {
                    SQL.AppendLine(" AND CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, Published_At))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, GETDATE() ))) ");
                }

                // Rows sort by day count as a number, then by pair, then by points. For numeric
                // GO_Points the first CASE is NULL, and SQL Server sorts NULL first, so numeric
                // points come first, ordered by absolute value. Rows with 'N/A' come after them.
                // The CONVERT to FLOAT is only reached for rows that are not 'N/A'.
                SQL.AppendLine(" ORDER BY CONVERT(BIGINT, Deposit_Days), BS_Pair,case when GO_Points = 'N/A' then GO_Points end ,case when GO_Points <> 'N/A' then Abs(CONVERT(FLOAT, GO_Points)) end");

                oParams[0] = oConn.GetINParameter("@EntityID", EntityId, DbType.String);
                oParams[1] = oConn.GetINParameter("@ProductID", sProductId, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oParams);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


        /// <summary>
        /// Returns four tables: one row per published tenor for the standard pairs and for the
        /// reverse pairs, plus the pair choices and the trigger choices built from the standard
        /// pairs.
        /// </summary>
        public DataSet DB_Get_TodayPublishedDetailsForSelectedPair_WithDates(string EntityId, string sTenor, string sCCyPair_S, string sCCyPair_R, string sProductId, string CustomerYieldRoundingMethod, int CustomerYieldRoundingDecimals)
        {
            IDbDataParameter[] oParams = new IDbDataParameter[5];
            try
            {
                // Both lists are quoted once here and then spliced into every SELECT below.
                sCCyPair_S = BuildQuotedPairList(sCCyPair_S);
                sCCyPair_R = BuildQuotedPairList(sCCyPair_R);
                string RoundingNumber;

                DataSet odt;

                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                RoundingNumber = "";
                RoundingNumber = "0." + new string(Convert.ToChar("0"), (CustomerYieldRoundingDecimals - Convert.ToInt32(RoundingNumber.ToString().Trim().Length))) + Convert.ToString(RoundingNumber) + "5";


                StringBuilder IndicativeYield = new StringBuilder();
                IndicativeYield.AppendLine(" ");
                IndicativeYield.AppendLine(" (CASE WHEN LTRIM(RTRIM(Rounded_Yield)) = 'N/A' THEN Rounded_Yield ELSE ");
                if (CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "ROUND NORMAL" || CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "R")
                {
                    IndicativeYield.AppendLine(" CONVERT(NVARCHAR, ( ROUND(CONVERT(FLOAT, Computed_Yield), " + CustomerYieldRoundingDecimals.ToString() + ") ) )");
                }
                else if (CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "ROUND UP" || CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "U")
                {
                    IndicativeYield.AppendLine(" CONVERT(NVARCHAR, ( ROUND(CONVERT(FLOAT, Computed_Yield) + " + RoundingNumber + ", " + CustomerYieldRoundingDecimals.ToString() + ") ) )");
                }
                else if (CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "ROUND DOWN" || CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "D")
                {
                    IndicativeYield.AppendLine(" CONVERT(NVARCHAR, ( ROUND(CONVERT(FLOAT, Computed_Yield) - " + RoundingNumber + ", " + CustomerYieldRoundingDecimals.ToString() + ") ) )");
                }
                else if (CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "TRUNCATE" || CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "T")
                {
                    IndicativeYield.AppendLine(" CONVERT(NVARCHAR, ( SUBSTRING(Computed_Yield, 1, (CASE WHEN CHARINDEX('.', Computed_Yield, 0) = 0 THEN LEN(Computed_Yield) ELSE CHARINDEX('.', Computed_Yield, 0) + " + CustomerYieldRoundingDecimals.ToString() + " END) ) ) )");
                }
                else
                {
                    IndicativeYield.AppendLine(" CONVERT(NVARCHAR, ( Rounded_Yield ) )");
                }
                IndicativeYield.AppendLine(" END) ");

                // IndicativeYield is inserted as text, so this SELECT and the later ones carry the
                // same rounding expression.
                SQL.AppendLine(" SELECT BS_Pair [Pair],Soft_Tenor [Tenor],Deposit_Days [Number of Days],Value_Date [Value Date],Fixing_Date [Fixing Date],Maturity_Date [Maturity Date],GO_Spot [Spot Rate],GO_Points [Strike Points],GO_Strike [Strike Rate],Published_Spread [Spread],Strike_Type [Triggers], COALESCE(Publish_Notional_Tier, '') [Notional Tier],CONVERT(NVARCHAR, " + IndicativeYield + ") [Yield ( % p.a. )] ");
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE BS_Pair IN (" + sCCyPair_S + ") ");
                SQL.AppendLine(" AND Call_Put = @EntityID");

                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                {
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                }
                // Rounded_Yield and Computed_Yield are grouped on because the yield expression
                // reads them. Identical published rows therefore collapse into one.
                SQL.AppendLine(" GROUP BY BS_Pair ,Soft_Tenor,Deposit_Days,Value_Date,Fixing_Date,Maturity_Date,GO_Spot ,GO_Points ,GO_Strike ,Published_Spread,Publish_Notional_Tier,Rounded_Yield,Computed_Yield,Strike_Type  ");

                // Tenors sort by their unit in the order D, W, M, Y, then by text. A unit outside
                // these four gives NULL and sorts before them.
                SQL.AppendLine(" ORDER BY BS_Pair,(CASE RIGHT(Soft_Tenor,1) WHEN 'D' THEN 1 WHEN 'W' THEN 2 WHEN 'M' THEN 3 WHEN 'Y' THEN 4 END),SUBSTRING(Soft_Tenor, 0, (LEN(Soft_Tenor) - 1)), Soft_Tenor,Published_Spread,case when GO_Points = 'N/A' then GO_Points end ,case when GO_Points <> 'N/A' then Abs(CONVERT(FLOAT, GO_Points)) end");

                // Same query as the standard one, run on the reverse pair list.
                SQL.AppendLine(" SELECT BS_Pair [Pair],Soft_Tenor [Tenor],Deposit_Days [Number of Days],Value_Date [Value Date],Fixing_Date [Fixing Date],Maturity_Date [Maturity Date],GO_Spot [Spot Rate],GO_Points [Strike Points],GO_Strike [Strike Rate],Published_Spread [Spread],Strike_Type [Triggers],COALESCE(Publish_Notional_Tier, '') [Notional Tier],CONVERT(NVARCHAR, " + IndicativeYield + ") [Yield ( % p.a. )] ");
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE BS_Pair IN (" + sCCyPair_R + ") ");
                SQL.AppendLine(" AND Call_Put = @EntityID");
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                {
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                }
                SQL.AppendLine(" GROUP BY BS_Pair ,Soft_Tenor,Deposit_Days,Value_Date,Fixing_Date,Maturity_Date,GO_Spot ,GO_Points ,GO_Strike ,Published_Spread,Publish_Notional_Tier,Rounded_Yield,Computed_Yield,Strike_Type  ");
                SQL.AppendLine(" ORDER BY BS_Pair,(CASE RIGHT(Soft_Tenor,1) WHEN 'D' THEN 1 WHEN 'W' THEN 2 WHEN 'M' THEN 3 WHEN 'Y' THEN 4 END),SUBSTRING(Soft_Tenor, 0, (LEN(Soft_Tenor) - 1)), Soft_Tenor,Published_Spread,case when GO_Points = 'N/A' then GO_Points end ,case when GO_Points <> 'N/A' then Abs(CONVERT(FLOAT, GO_Points)) end");

                // PairList starts with an 'ALL' choice. UNION removes duplicate rows, and ORDER BY
                // DataValue sorts 'ALL' alphabetically among the GO_Pair values, not always first.
                SQL.AppendLine(" SELECT 'ALL' DataType, 'ALL' DataValue UNION");
                SQL.AppendLine(" SELECT DISTINCT '' DataType, GO_Pair AS DataValue");
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE BS_Pair IN (" + sCCyPair_S + ") ");
                SQL.AppendLine(" AND Call_Put = @EntityID");

                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                {
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                }
                SQL.AppendLine(" ORDER BY DataValue");

                // TriggerList tags the 'ALL' row with '1' and the data rows with '2' in an unnamed
                // first column. Each data row pairs a Barrier_Percentage with a Strike_Type. No
                // ORDER BY is applied.
                SQL.AppendLine(" SELECT '1','ALL' DataType, 'ALL' DataValue UNION");
                SQL.AppendLine(" SELECT DISTINCT '2', Barrier_Percentage AS DataType, Strike_Type AS DataValue");
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE BS_Pair IN (" + sCCyPair_S + ") ");
                SQL.AppendLine(" AND Call_Put = @EntityID");

                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                {
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                }

                SQL.AppendLine(" ");

                oParams[0] = oConn.GetINParameter("@EntityID", EntityId, DbType.String);
                oParams[1] = oConn.GetINParameter("@ProductID", sProductId, DbType.String);

                odt = new DataSet("PublishDetails");
                odt.Tables.Add("StandardPair");
                // The four SELECTs come back as four tables in the order they appear in the batch.
                // The names below are set by index, so a change in the order of the SELECTs
                // changes which table gets which name.
                oConn.FillDataSet(odt, SQL.ToString(), oParams, "StandardPair");
                odt.Tables[0].TableName = "StandardPair";
                odt.Tables[1].TableName = "ReversePair";
                odt.Tables[2].TableName = "PairList";
                odt.Tables[3].TableName = "TriggerList";

                return odt;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the same four tables as the dated variant, but the pair tables are pivoted.
        /// There is one row per pair, tier, spread, spot, points, strike and trigger, and one yield
        /// column for each tenor in sTenor, in the order given.
        /// </summary>
        public System.Data.DataSet DB_Get_TodayPublishedDetailsForSelectedPair(string EntityId, string sTenor, string sCCyPair_S, string sCCyPair_R, string sProductId, string CustomerYieldRoundingMethod, int CustomerYieldRoundingDecimals)
        {
            IDbDataParameter[] oParams = new IDbDataParameter[5];
            try
            {
                string[] lst_Tenor;
                string RoundingNumber;

                DataSet odt;

                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                lst_Tenor = sTenor.ToString().Split(Convert.ToChar(","));
                for (int i = 0; i <= lst_Tenor.Length - 1; i++)
                {
                    // Each tenor is trimmed, stripped of brackets, has its single quotes doubled
                    // and is wrapped in brackets to form a column name. For example, "1W, 1M"
                    // gives [1W] and [1M].
                    lst_Tenor[i] = "[" + lst_Tenor[i].Trim().Replace("[", "").Replace("]", "").Replace("'", "''") + "]";
                }
                sCCyPair_S = BuildQuotedPairList(sCCyPair_S);
                sCCyPair_R = BuildQuotedPairList(sCCyPair_R);
                RoundingNumber = "";
                RoundingNumber = "0." + new string(Convert.ToChar("0"), (CustomerYieldRoundingDecimals - Convert.ToInt32(RoundingNumber.ToString().Trim().Length))) + Convert.ToString(RoundingNumber) + "5";


                StringBuilder IndicativeYield = new StringBuilder();
                IndicativeYield.AppendLine(" ");
                IndicativeYield.AppendLine(" (CASE WHEN LTRIM(RTRIM(Rounded_Yield)) = 'N/A' THEN Rounded_Yield ELSE ");
                if (CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "ROUND NORMAL" || CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "R")
                {
                    IndicativeYield.AppendLine(" CONVERT(NVARCHAR, ( ROUND(CONVERT(FLOAT, Computed_Yield), " + CustomerYieldRoundingDecimals.ToString() + ") ) )");
                }
                else if (CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "ROUND UP" || CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "U")
                {
                    IndicativeYield.AppendLine(" CONVERT(NVARCHAR, ( ROUND(CONVERT(FLOAT, Computed_Yield) + " + RoundingNumber + ", " + CustomerYieldRoundingDecimals.ToString() + ") ) )");
                }
                else if (CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "ROUND DOWN" || CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "D")
                {
                    IndicativeYield.AppendLine(" CONVERT(NVARCHAR, ( ROUND(CONVERT(FLOAT, Computed_Yield) - " + RoundingNumber + ", " + CustomerYieldRoundingDecimals.ToString() + ") ) )");
                }
                else if (CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "TRUNCATE" || CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "T")
                {
                    IndicativeYield.AppendLine(" CONVERT(NVARCHAR, ( SUBSTRING(Computed_Yield, 1, (CASE WHEN CHARINDEX('.', Computed_Yield, 0) = 0 THEN LEN(Computed_Yield) ELSE CHARINDEX('.', Computed_Yield, 0) + " + CustomerYieldRoundingDecimals.ToString() + " END) ) ) )");
                }
                else
                {
                    IndicativeYield.AppendLine(" CONVERT(NVARCHAR, ( Rounded_Yield ) )");
                }
                IndicativeYield.AppendLine(" END) ");


                SQL.AppendLine(" SELECT BS_Pair [Pair], GO_Spot [SpotRate], GO_Points [Strike Points], GO_Strike [StrikeRate],");
                SQL.AppendLine(" COALESCE(Publish_Notional_Tier, '') [Notional Tier],Strike_Type [Triggers], Published_Spread [Spread] ");
                for (int i = 0; i <= lst_Tenor.Length - 1; i++)
                {
                    // The brackets are removed again for the string compare, so [1W] is matched
                    // with Soft_Tenor = '1W'. Rows of other tenors give 'N/A'. MIN compares the
                    // results as text, and digits sort before 'N', so a numeric yield in the group
                    // wins over 'N/A'. If the tenor was never published for that group, the cell
                    // stays 'N/A'.
                    SQL.AppendLine(", " + lst_Tenor[i] + " =  MIN (CASE WHEN Soft_Tenor = '" + lst_Tenor[i].Trim().Replace("[", "").Replace("]", "") + "' THEN " + "CONVERT(NVARCHAR, " + IndicativeYield + ") ELSE 'N/A' END)");
                }
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");

                SQL.AppendLine(" WHERE BS_Pair IN (" + sCCyPair_S + ") ");
                SQL.AppendLine(" AND Call_Put = @EntityID");

                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                {
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                }
                // The tenor is left out of the grouping, so all tenors of one combination fold
                // into a single row.
                SQL.AppendLine(" GROUP BY BS_Pair, Publish_Notional_Tier, Published_Spread, GO_Spot, GO_Points, GO_Strike,Strike_Type ");

                SQL.AppendLine(" ORDER BY BS_Pair, Published_Spread, Publish_Notional_Tier,case when GO_Points = 'N/A' then GO_Points end ,case when GO_Points <> 'N/A' then Abs(CONVERT(FLOAT, GO_Points)) end");

                SQL.AppendLine(" SELECT BS_Pair [Pair], GO_Spot [SpotRate], GO_Points [Strike Points], GO_Strike [StrikeRate],");
                SQL.AppendLine(" COALESCE(Publish_Notional_Tier, '') [Notional Tier],Strike_Type [Triggers], Published_Spread [Spread] ");
                for (int i = 0; i <= lst_Tenor.Length - 1; i++)
                {
                    SQL.AppendLine(", " + lst_Tenor[i] + " =  MIN (CASE WHEN Soft_Tenor = '" + lst_Tenor[i].Trim().Replace("[", "").Replace("]", "") + "' THEN " + "CONVERT(NVARCHAR, " + IndicativeYield + ") ELSE 'N/A' END)");
                }
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");

                SQL.AppendLine(" WHERE BS_Pair IN (" + sCCyPair_R + ") ");
                SQL.AppendLine(" AND Call_Put = @EntityID");

                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                {
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                }
                SQL.AppendLine(" GROUP BY BS_Pair, Publish_Notional_Tier, Published_Spread, GO_Spot, GO_Points, GO_Strike,Strike_Type ");

                SQL.AppendLine(" ORDER BY BS_Pair, Published_Spread, Publish_Notional_Tier,case when GO_Points = 'N/A' then GO_Points end ,case when GO_Points <> 'N/A' then Abs(CONVERT(FLOAT, GO_Points)) end");

                SQL.AppendLine(" SELECT 'ALL' DataType, 'ALL' DataValue UNION");
                SQL.AppendLine(" SELECT DISTINCT '' DataType, GO_Pair AS DataValue");
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");

                SQL.AppendLine(" WHERE BS_Pair IN (" + sCCyPair_S + ") ");
                SQL.AppendLine(" AND Call_Put = @EntityID");

                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                {
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                }
                SQL.AppendLine(" ORDER BY DataValue");

                SQL.AppendLine(" SELECT '1','ALL' DataType, 'ALL' DataValue UNION");
                SQL.AppendLine(" SELECT DISTINCT '2', Barrier_Percentage AS DataType, Strike_Type AS DataValue");
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");

                SQL.AppendLine(" WHERE BS_Pair IN (" + sCCyPair_S + ") ");
                SQL.AppendLine(" AND Call_Put = @EntityID");

                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                {
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                }

                SQL.AppendLine(" ");

                oParams[0] = oConn.GetINParameter("@EntityID", EntityId, DbType.String);
                oParams[1] = oConn.GetINParameter("@ProductID", sProductId, DbType.String);

                odt = new DataSet("PublishDetails");
                odt.Tables.Add("StandardPair");
                oConn.FillDataSet(odt, SQL.ToString(), oParams, "StandardPair");
                odt.Tables[0].TableName = "StandardPair";
                odt.Tables[1].TableName = "ReversePair";
                odt.Tables[2].TableName = "PairList";
                odt.Tables[3].TableName = "TriggerList";

                return odt;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        /// <summary>
        /// Turns a comma-separated list into a SQL IN list of quoted literals. Each item is
        /// trimmed, and one pair of outer quotes is removed with its doubled quotes undone. All
        /// quotes are then doubled and the item is wrapped in quotes. For example, "USD - EUR, 'GBP
        /// - USD'" gives 'USD - EUR','GBP - USD', and A'B gives 'A''B'. An empty input gives '',
        /// and a null input throws.
        /// </summary>
        private static string BuildQuotedPairList(string sList)
        {
            string[] items = sList.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                string s = items[i].Trim();
                // Items already quoted by the caller are unwrapped first, so quoted and unquoted
                // input give the same output and are not quoted twice.
                if (s.Length >= 2 && s.StartsWith("'") && s.EndsWith("'"))
                {
                    s = s.Substring(1, s.Length - 2).Replace("''", "'");
                }
                items[i] = "'" + s.Replace("'", "''") + "'";
            }
            return string.Join(",", items);
        }
    }

}
