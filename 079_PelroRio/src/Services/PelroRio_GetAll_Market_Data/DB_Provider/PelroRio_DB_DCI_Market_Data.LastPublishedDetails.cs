/*
 * Builds one multi-statement SQL Server batch over Publish_Details and returns its six result sets
 * as one DataSet named PublishDetails. One method selects a given publish day and the other
 * selects today, optionally narrowed to one login tier. Each method first builds a CASE expression
 * that applies the customer yield rounding. It pastes that expression into one pivot column per
 * requested tenor for the standard-pair and reverse-pair grids, then appends four lookup lists.
 * Both methods set and later null the class-level SQL builder and connection accessor fields, so
 * each call replaces whatever those fields held.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core;

namespace PelroRio.Services.PelroRio_GetAll_Market_Data.DB_Provider
{
    partial class PelroRio_DB_DCI_Market_Data
    {
        /// <summary>
        /// Loads the pricing grids and filter lists for the day that contains sLastPublishedAt.
        /// CustomerYieldRoundingDecimals must not be negative, because sFormat is padded with that
        /// many zeros and new string throws on a negative count. A null sTenor or
        /// CustomerYieldRoundingMethod throws before any SQL runs.
        /// </summary>
        public DataSet DB_Get_LastPublishedDetails(string EntityId, string sTenor, string sLastPublishedAt, string sProductId, string CustomerYieldRoundingMethod, int CustomerYieldRoundingDecimals, bool bEnableBookBasedPublish)
        {
            // Holds the yield expression that every tenor column repeats, so it is built once
            // before the pivot loops run.
            StringBuilder sbComputed = new StringBuilder();
            // Only the first three slots are filled below.
            IDbDataParameter[] prams = new IDbDataParameter[5];
            string[] strTenor;
            string sFormat = "";

            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The tenor list is split on commas only and each entry is trimmed later, so "1W,
                // 1M" gives two columns. An empty string gives one empty-named column.
                strTenor = sTenor.ToString().Split(Convert.ToChar(","));

                sFormat = "";
                // sFormat is always empty at this point, so the subtraction is just the decimal
                // count and the result is half a unit in the last kept place. For example, 2
                // decimals give "0." + "00" + "5" = "0.005", and 0 decimals give "0.5".
                sFormat = "0." + new string(System.Convert.ToChar("0"), CustomerYieldRoundingDecimals - System.Convert.ToInt32(sFormat.ToString().Trim().Length)) + System.Convert.ToString(sFormat) + "5";

                sbComputed.AppendLine(" ");
                // Rows whose stored Rounded_Yield is 'N/A' keep that text untouched, and only the
                // other rows are re-rounded from Computed_Yield.
                sbComputed.AppendLine(" (CASE WHEN LTRIM(RTRIM(Rounded_Yield)) = 'N/A' THEN Rounded_Yield ELSE ");

                // The method name is trimmed and upper-cased, so both the full word and the
                // single-letter code match in any case. Any unrecognised value falls through to
                // the stored Rounded_Yield.
                if (CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "ROUND NORMAL" || CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "R")
                {
                    // Standard SQL ROUND to the requested places, so 1.2351 with 2 decimals gives
                    // 1.24.
                    sbComputed.AppendLine(" CONVERT(NVARCHAR, ( ROUND(CONVERT(FLOAT, Computed_Yield), " + CustomerYieldRoundingDecimals.ToString() + ") ) )");
                }
                else if (CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "ROUND UP" || CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "U")
                {
                    // Adding half a unit before ROUND pushes any fractional remainder upward. For
                    // example, 1.2341 + 0.005 = 1.2391, which rounds to 1.24 at 2 decimals.
                    sbComputed.AppendLine(" CONVERT(NVARCHAR, ( ROUND(CONVERT(FLOAT, Computed_Yield) + " + sFormat + ", " + CustomerYieldRoundingDecimals.ToString() + ") ) )");
                }
                else if (CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "ROUND DOWN" || CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "D")
                {
                    // Subtracting half a unit before ROUND pulls the value downward. For example,
                    // 1.2369 - 0.005 = 1.2319, which rounds to 1.23 at 2 decimals.
                    sbComputed.AppendLine(" CONVERT(NVARCHAR, ( ROUND(CONVERT(FLOAT, Computed_Yield) - " + sFormat + ", " + CustomerYieldRoundingDecimals.ToString() + ") ) )");
                }
                else if (CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "TRUNCATE" || CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "T")
                {
                    // Works on the text rather than the number. The string is cut at the dot
                    // position plus the decimal count, so "1.23456" (dot at 2) with 2 decimals
                    // keeps 4 characters, giving "1.23". A value with no dot is kept whole.
                    sbComputed.AppendLine(" CONVERT(NVARCHAR, ( SUBSTRING(Computed_Yield, 1, (CASE WHEN CHARINDEX('.', Computed_Yield, 0) = 0 THEN LEN(Computed_Yield) ELSE CHARINDEX('.', Computed_Yield, 0) + " + CustomerYieldRoundingDecimals.ToString() + " END) ) ) )");
                }
                else
                {
                    // The rounding method is unknown here, so the stored Rounded_Yield is returned
                    // as published.
                    sbComputed.AppendLine(" CONVERT(NVARCHAR, ( Rounded_Yield ) )");
                }

                sbComputed.AppendLine(" END) ");


                // This is the standard-pair grid: one row per pair, spot, points, strike, notional
                // tier, trigger and spread group, followed by one column per tenor.
                SQL.AppendLine(" SELECT BS_Pair [Pair], GO_Spot [SpotRate], GO_Points [Strike Points], GO_Strike [StrikeRate],");
                SQL.AppendLine(" COALESCE(Publish_Notional_Tier, '') [Notional Tier],Strike_Type [Triggers], Published_Spread [Spread] ");
                // Column order follows the order of the tenors in sTenor.
                for (int i = 0; i <= strTenor.Length - 1; i++)
                {
                    // The column name has brackets stripped so it cannot close the bracketed
                    // identifier, and the compared literal has quotes doubled. MIN over the CASE
                    // collapses the group's rows to one value per tenor, with 'N/A' where no row
                    // carries that tenor.
                    SQL.AppendLine(", [" + strTenor[i].Trim().Replace("[", "").Replace("]", "") + "] =  MIN (CASE WHEN Soft_Tenor = '" + strTenor[i].Trim().Replace("[", "").Replace("]", "").Replace("'", "''") + "' THEN CONVERT(NVARCHAR, " + sbComputed + ") ELSE 'N/A' END)");
                }
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                // Both sides are converted to NVARCHAR(11) and back to DATETIME, which drops the
                // time of day. Any Published_At on the same calendar day as @PublishedAt therefore
                // matches.
                SQL.AppendLine(" WHERE CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, Published_At))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, @PublishedAt ))) ");
                // Rows where the book pair equals the pair go to this grid, and the next grid
                // takes the rest, so each row lands in exactly one of the two.
                SQL.AppendLine(" AND BS_Pair = GO_Pair ");
                SQL.AppendLine(" AND Call_Put = @EntityID");
                // The Product_ID filter is added only when the column exists in the common
                // database. Rows with a null or empty Product_ID match every product, and other
                // rows must equal @ProductID.
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                SQL.AppendLine(" GROUP BY BS_Pair, Publish_Notional_Tier, Published_Spread, GO_Spot, GO_Points, GO_Strike,Strike_Type ");
                // The first CASE is NULL for numeric points and 'N/A' otherwise, and NULLs sort
                // first. Numeric rows therefore come before 'N/A' rows and are ordered by absolute
                // points, so -0.5, 1, -2 sort as -0.5, 1, -2.
                SQL.AppendLine(" ORDER BY BS_Pair, Published_Spread, Publish_Notional_Tier,case when GO_Points = 'N/A' then GO_Points end ,case when GO_Points <> 'N/A' then Abs(CONVERT(FLOAT, GO_Points)) end");

                // The reverse-pair grid has the same shape and column list as the standard one, so
                // the two can be shown side by side.
                SQL.AppendLine(" SELECT BS_Pair [Pair], GO_Spot [SpotRate], GO_Points [Strike Points], GO_Strike [StrikeRate],");
                SQL.AppendLine(" COALESCE(Publish_Notional_Tier, '') [Notional Tier],Strike_Type [Triggers], Published_Spread [Spread] ");
                for (int i = 0; i <= strTenor.Length - 1; i++)
                {
                    SQL.AppendLine(", [" + strTenor[i].Trim().Replace("[", "").Replace("]", "") + "] =  MIN (CASE WHEN Soft_Tenor = '" + strTenor[i].Trim().Replace("[", "").Replace("]", "").Replace("'", "''") + "' THEN CONVERT(NVARCHAR, " + sbComputed + ") ELSE 'N/A' END)");
                }
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, Published_At))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, @PublishedAt ))) ");
                SQL.AppendLine(" AND BS_Pair <> GO_Pair ");
                SQL.AppendLine(" AND Call_Put = @EntityID");
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                SQL.AppendLine(" GROUP BY BS_Pair, Publish_Notional_Tier, Published_Spread, GO_Spot, GO_Points, GO_Strike,Strike_Type ");
                SQL.AppendLine(" ORDER BY BS_Pair, Published_Spread, Publish_Notional_Tier,case when GO_Points = 'N/A' then GO_Points end ,case when GO_Points <> 'N/A' then Abs(CONVERT(FLOAT, GO_Points)) end");


                // Each lookup list begins with an 'ALL' row. UNION removes duplicates, so a pair
                // value that also reads 'ALL' would appear only once.
                SQL.AppendLine(" SELECT 'ALL' DataType, 'ALL' DataValue UNION");
                SQL.AppendLine(" SELECT DISTINCT '' DataType, GO_Pair AS DataValue");
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, Published_At))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, @PublishedAt ))) ");
                SQL.AppendLine(" AND Call_Put = @EntityID");
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                SQL.AppendLine(" ORDER BY DataValue");

                SQL.AppendLine(" SELECT 'ALL' DataType, 'ALL' DataValue UNION");
                // The spread list strips the 'Publish_Spread_' prefix from Publish_Note to form
                // its label, paired with the spread value.
                SQL.AppendLine(" SELECT  DISTINCT REPLACE(Publish_Note, 'Publish_Spread_', '') DataType, Published_Spread AS DataValue");
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, Published_At))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, @PublishedAt ))) ");
                SQL.AppendLine(" AND Call_Put = @EntityID");
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                SQL.AppendLine(" ORDER BY DataType");

                SQL.AppendLine(" SELECT 'ALL' DataType, 'ALL' DataValue UNION");
                // The notional list strips the 'Publish_Notional_' prefix from each tier, and a
                // null tier yields a null value row.
                SQL.AppendLine(" SELECT DISTINCT '' DataType, REPLACE(Publish_Notional_Tier, 'Publish_Notional_', '') AS DataValue");
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, Published_At))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, @PublishedAt ))) ");
                SQL.AppendLine(" AND Call_Put = @EntityID");
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                SQL.AppendLine(" ORDER BY DataValue");
                
                // The leading '1' and '2' column is the only thing that sets the 'ALL' row apart
                // from the barrier and trigger rows. This list has no ORDER BY.
                SQL.AppendLine(" SELECT '1','ALL' DataType, 'ALL' DataValue UNION");
                SQL.AppendLine(" SELECT DISTINCT '2',Barrier_Percentage AS DataType, Strike_Type AS DataValue");
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, Published_At))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, @PublishedAt ))) ");
                SQL.AppendLine(" AND Call_Put = @EntityID");
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                // A trailing blank line keeps the batch ending cleanly after the optional filter.
                SQL.AppendLine(" ");

                // One parameter set serves all six statements, because each of them references the
                // same names.
                prams[0] = oConn.GetINParameter("@EntityID", EntityId, System.Data.DbType.String);
                prams[1] = oConn.GetINParameter("@PublishedAt", sLastPublishedAt, System.Data.DbType.String);
                prams[2] = oConn.GetINParameter("@ProductID", sProductId, System.Data.DbType.String);

                DataSet returnDataSet = new DataSet("PublishDetails");
                returnDataSet.Tables.Add("StandardPair");
                // FillDataSet receives the whole batch as one command, and each result set becomes
                // a table in turn.
                oConn.FillDataSet(returnDataSet, SQL.ToString(), prams, "StandardPair");

                // The tables are renamed by position, so the order of the six SELECT statements
                // above must not change or the names will point at the wrong data.
                returnDataSet.Tables[0].TableName = "StandardPair";
                returnDataSet.Tables[1].TableName = "ReversePair";
                returnDataSet.Tables[2].TableName = "PairList";
                returnDataSet.Tables[3].TableName = "SpreadList";
                returnDataSet.Tables[4].TableName = "NotionalList";
                returnDataSet.Tables[5].TableName = "TriggerList";
                return returnDataSet;

            }
            catch (Exception ex)
            {
                // The exception is rethrown unchanged to the caller, and the finally block below
                // still runs.
                throw ex;
            }
            finally
            {
                // The shared fields are cleared on success and on failure, so a later method
                // cannot reuse this call's connection or text by accident.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Uses the same six-table layout as DB_Get_LastPublishedDetails, but the day is the
        /// server's current date. When book-based publishing is on and a login tier is given, every
        /// statement also requires Publish_Note to equal that tier.
        /// </summary>
        public DataSet DB_Get_TodayPublishedDetailsForLoginTier(string EntityId, string sTenor, string sLoginTier, string sProductId, string CustomerYieldRoundingMethod, int CustomerYieldRoundingDecimals, bool bEnableBookBasedPublish)
        {
            StringBuilder sbComputed = new StringBuilder();
            IDbDataParameter[] prams = new IDbDataParameter[5];
            string[] strTenor;
            string sFormat = "";

            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strTenor = sTenor.ToString().Split(Convert.ToChar(","));

                sFormat = "";
                // Builds the same half-unit offset as above, for example 3 decimals give "0.0005".
                sFormat = "0." + new string(System.Convert.ToChar("0"), CustomerYieldRoundingDecimals - System.Convert.ToInt32(sFormat.ToString().Trim().Length)) + System.Convert.ToString(sFormat) + "5";

                sbComputed.AppendLine(" ");
                sbComputed.AppendLine(" (CASE WHEN LTRIM(RTRIM(Rounded_Yield)) = 'N/A' THEN Rounded_Yield ELSE ");

                if (CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "ROUND NORMAL" || CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "R")
                {
                    sbComputed.AppendLine(" CONVERT(NVARCHAR, ( ROUND(CONVERT(FLOAT, Computed_Yield), " + CustomerYieldRoundingDecimals.ToString() + ") ) )");
                }
                else if (CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "ROUND UP" || CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "U")
                {
                    sbComputed.AppendLine(" CONVERT(NVARCHAR, ( ROUND(CONVERT(FLOAT, Computed_Yield) + " + sFormat + ", " + CustomerYieldRoundingDecimals.ToString() + ") ) )");
                }
                else if (CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "ROUND DOWN" || CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "D")
                {
                    sbComputed.AppendLine(" CONVERT(NVARCHAR, ( ROUND(CONVERT(FLOAT, Computed_Yield) - " + sFormat + ", " + CustomerYieldRoundingDecimals.ToString() + ") ) )");
                }
                else if (CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "TRUNCATE" || CustomerYieldRoundingMethod.ToString().Trim().ToUpper() == "T")
                {
                    sbComputed.AppendLine(" CONVERT(NVARCHAR, ( SUBSTRING(Computed_Yield, 1, (CASE WHEN CHARINDEX('.', Computed_Yield, 0) = 0 THEN LEN(Computed_Yield) ELSE CHARINDEX('.', Computed_Yield, 0) + " + CustomerYieldRoundingDecimals.ToString() + " END) ) ) )");
                }
                else
                {
                    sbComputed.AppendLine(" CONVERT(NVARCHAR, ( Rounded_Yield ) )");
                }

                sbComputed.AppendLine(" END) ");

                SQL.AppendLine(" SELECT BS_Pair [Pair], GO_Spot [SpotRate], GO_Points [Strike Points], GO_Strike [StrikeRate],");
                SQL.AppendLine(" COALESCE(Publish_Notional_Tier, '') [Notional Tier],Strike_Type [Triggers], Published_Spread [Spread] ");
                for (int i = 0; i <= strTenor.Length - 1; i++)
                {
                    SQL.AppendLine(", [" + strTenor[i].Trim().Replace("[", "").Replace("]", "") + "] =  MIN (CASE WHEN Soft_Tenor = '" + strTenor[i].Trim().Replace("[", "").Replace("]", "").Replace("'", "''") + "' THEN CONVERT(NVARCHAR, " + sbComputed + ") ELSE 'N/A' END)");
                }
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                // GETDATE() is cut to its calendar day in the same way, so only rows published on
                // the database server's current date match, whatever the time.
                SQL.AppendLine(" WHERE CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, Published_At))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, GETDATE() ))) ");
                SQL.AppendLine(" AND BS_Pair = GO_Pair ");
                SQL.AppendLine(" AND Call_Put = @EntityID");
                // The condition short-circuits, so sLoginTier is trimmed only when the flag is on,
                // and a null tier throws only in that case. A blank tier leaves the tier filter
                // off.
                if (bEnableBookBasedPublish && sLoginTier.Trim() != "")
                    SQL.AppendLine(" AND Publish_Note = @LoginTier ");
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                SQL.AppendLine(" GROUP BY BS_Pair, Publish_Notional_Tier, Published_Spread, GO_Spot, GO_Points, GO_Strike,Strike_Type ");
                SQL.AppendLine(" ORDER BY BS_Pair, Published_Spread, Publish_Notional_Tier,case when GO_Points = 'N/A' then GO_Points end ,case when GO_Points <> 'N/A' then Abs(CONVERT(FLOAT, GO_Points)) end");


                SQL.AppendLine(" SELECT BS_Pair [Pair], GO_Spot [SpotRate], GO_Points [Strike Points], GO_Strike [StrikeRate],");
                SQL.AppendLine(" COALESCE(Publish_Notional_Tier, '') [Notional Tier],Strike_Type [Triggers],  Published_Spread [Spread] ");
                for (int i = 0; i <= strTenor.Length - 1; i++)
                {
                    SQL.AppendLine(", [" + strTenor[i].Trim().Replace("[", "").Replace("]", "") + "] =  MIN (CASE WHEN Soft_Tenor = '" + strTenor[i].Trim().Replace("[", "").Replace("]", "").Replace("'", "''") + "' THEN CONVERT(NVARCHAR, " + sbComputed + ") ELSE 'N/A' END)");
                }
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, Published_At))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, GETDATE() ))) ");
                SQL.AppendLine(" AND BS_Pair <> GO_Pair ");
                SQL.AppendLine(" AND Call_Put = @EntityID");
                if (bEnableBookBasedPublish && sLoginTier.Trim() != "")
                    SQL.AppendLine(" AND Publish_Note = @LoginTier ");
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                SQL.AppendLine(" GROUP BY BS_Pair, Publish_Notional_Tier, Published_Spread, GO_Spot, GO_Points, GO_Strike,Strike_Type ");
                SQL.AppendLine(" ORDER BY BS_Pair, Published_Spread, Publish_Notional_Tier,case when GO_Points = 'N/A' then GO_Points end ,case when GO_Points <> 'N/A' then Abs(CONVERT(FLOAT, GO_Points)) end");


                SQL.AppendLine(" SELECT 'ALL' DataType, 'ALL' DataValue UNION");
                SQL.AppendLine(" SELECT DISTINCT '' DataType, GO_Pair AS DataValue");
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, Published_At))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, GETDATE() ))) ");
                SQL.AppendLine(" AND Call_Put = @EntityID");
                if (bEnableBookBasedPublish && sLoginTier.Trim() != "")
                    SQL.AppendLine(" AND Publish_Note = @LoginTier ");
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                SQL.AppendLine(" ORDER BY DataValue");

                SQL.AppendLine(" SELECT 'ALL' DataType, 'ALL' DataValue UNION");
                // With the tier filter on, only rows whose Publish_Note equals the tier remain, so
                // this spread list shows that single tier's label.
                SQL.AppendLine(" SELECT DISTINCT REPLACE(Publish_Note, 'Publish_Spread_', '') DataType, Published_Spread AS DataValue");
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, Published_At))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, GETDATE() ))) ");
                SQL.AppendLine(" AND Call_Put = @EntityID");
                if (bEnableBookBasedPublish && sLoginTier.Trim() != "")
                    SQL.AppendLine(" AND Publish_Note = @LoginTier ");
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                SQL.AppendLine(" ORDER BY DataType");

                SQL.AppendLine(" SELECT 'ALL' DataType, 'ALL' DataValue UNION");
                SQL.AppendLine(" SELECT DISTINCT '' DataType, REPLACE(Publish_Notional_Tier, 'Publish_Notional_', '') AS DataValue");
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, Published_At))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, GETDATE() ))) ");
                SQL.AppendLine(" AND Call_Put = @EntityID");
                if (bEnableBookBasedPublish && sLoginTier.Trim() != "")
                    SQL.AppendLine(" AND Publish_Note = @LoginTier ");
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                SQL.AppendLine(" ORDER BY DataValue");
                
                // @LoginTier takes the slot that holds @PublishedAt in the method above, because
                // today's date comes from GETDATE() instead of a parameter.
                prams[0] = oConn.GetINParameter("@EntityID", EntityId, System.Data.DbType.String);
                prams[1] = oConn.GetINParameter("@LoginTier", sLoginTier, System.Data.DbType.String);
                prams[2] = oConn.GetINParameter("@ProductID", sProductId, System.Data.DbType.String);

                // The trigger list keeps the same '1' and '2' key so the 'ALL' row stays distinct
                // from the real barrier rows.
                SQL.AppendLine(" SELECT '1','ALL' DataType, 'ALL' DataValue UNION");
                SQL.AppendLine(" SELECT DISTINCT '2', Barrier_Percentage AS DataType, Strike_Type AS DataValue");
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, Published_At))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, GETDATE() ))) ");
                SQL.AppendLine(" AND Call_Put = @EntityID");
                if (bEnableBookBasedPublish && sLoginTier.Trim() != "")
                    SQL.AppendLine(" AND Publish_Note = @LoginTier ");
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                SQL.AppendLine(" ");

                prams[0] = oConn.GetINParameter("@EntityID", EntityId, System.Data.DbType.String);
                prams[1] = oConn.GetINParameter("@LoginTier", sLoginTier, System.Data.DbType.String);
                prams[2] = oConn.GetINParameter("@ProductID", sProductId, System.Data.DbType.String);

                DataSet returnDataSet = new DataSet("PublishDetails");
                returnDataSet.Tables.Add("StandardPair");
                // This returns the same six tables in the same order as
                // DB_Get_LastPublishedDetails, so callers can read either result by the same table
                // names.
                oConn.FillDataSet(returnDataSet, SQL.ToString(), prams, "StandardPair");

                returnDataSet.Tables[0].TableName = "StandardPair";
                returnDataSet.Tables[1].TableName = "ReversePair";
                returnDataSet.Tables[2].TableName = "PairList";
                returnDataSet.Tables[3].TableName = "SpreadList";
                returnDataSet.Tables[4].TableName = "NotionalList";
                returnDataSet.Tables[5].TableName = "TriggerList";
                return returnDataSet;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Both shared fields are reset here just as in the method above, whether the fill
                // succeeded or threw.
                oConn = null;
                SQL = null;
            }
        }
    }
}
