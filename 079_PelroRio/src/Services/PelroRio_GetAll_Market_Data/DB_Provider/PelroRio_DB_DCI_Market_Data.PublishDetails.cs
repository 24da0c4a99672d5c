/*
 * Builds and runs parameterized SQL queries that feed market-data publishing. They return a
 * login's spread tiers, tradable FX pairs that have volatility data, published rows from
 * Publish_Details, tenors sorted by their approximate length in days, single published spreads,
 * cross-currency lookups, and a member's favorite codes and entries. Every method follows the same
 * path: start a fresh StringBuilder, get an accessor from PELRORIO_DB_FACTORY, append SQL whose
 * joins and filters depend on the arguments, bind values as IN parameters and return the DataTable
 * from GetDataTable. Database names from PELRORIO_DBN.Instance() are spliced into the text as
 * three-part names, so a query can reach tables outside the accessor's own database. The two
 * fields are shared state that each method overwrites first and resets to null in its finally
 * block.
 */
#region Using Directives
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
#endregion
namespace PelroRio.Services.PelroRio_GetAll_Market_Data.DB_Provider
{
    internal partial class PelroRio_DB_DCI_Market_Data
    {
        #region Private

        /// <summary>
        /// Query text buffer used by every method. Each method replaces it at the start and nulls
        /// it in finally, so no text from one call carries into the next.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Accessor for the current call. Each method gets it fresh from the factory and drops it
        /// in finally, so no method reuses an accessor from an earlier call.
        /// </summary>
        IFINIQDBAccess oConn;
        #endregion

        #region Public
        
        /// <returns>DataTable</returns>
        public DataTable DB_Get_Tier_Details(string I_strLogIn)
        {
            // Finds the book type of each book named in the login's DCDQEN personal setting
            // (TextSetting7). It then returns the Common_Data Publish_Spread_ entries whose
            // Data_Type ends with that book type. One slot is enough because the two queries run
            // one after the other and the second reuses slot 0.
            IDbDataParameter[] arrParam = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The inner subquery yields book names from the login's settings. IN accepts
                // several names, and every matching book's BookType comes back.
                SQL.AppendLine(" SELECT BookType from " + PELRORIO_DBN.Instance().DCDDBName + "..BookMisc WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE BookName in ");
                SQL.AppendLine("  (SELECT TextSetting7 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PersonalSettings  WITH(NOLOCK) ");
                SQL.AppendLine("  WHERE ObjectName = 'DCDQEN' ");
                SQL.AppendLine(" AND LoginName = @I_strLogIn ");
                SQL.AppendLine("  ) ");

                arrParam[0] = oConn.GetINParameter("@I_strLogIn", I_strLogIn, DbType.String);

                // First round trip. Whether it returns rows decides if the spread query replaces
                // the text and the parameter below.
                DataTable dtBookType = oConn.GetDataTable(SQL.ToString(), arrParam);

                // With no rows, SQL and arrParam still hold the book-type query and the login
                // parameter. The final call then runs that query again and returns its empty
                // result instead of spread data.
                if (dtBookType.Rows.Count > 0)
                {
                    SQL = null;
                    SQL = new StringBuilder();
                    // 'Publish_Spread_' is 15 characters, so starting at position 16 strips that
                    // prefix when it begins the value. For example, 'Publish_Spread_Gold' comes
                    // back as 'Gold'.
                    SQL.AppendLine(" Select SUBSTRING(Data_Type,16,LEN(Data_Type)) AS Data_Type ,Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH(NOLOCK) ");
                    // The book type is appended after the pattern, so only Data_Type values ending
                    // in that book type match. ORDER BY sorts them by the full, unstripped
                    // Data_Type text.
                    SQL.AppendLine("  WHERE Data_Type like '%Publish_Spread_%' + @BookType ");
                    SQL.AppendLine(" ORDER BY Data_Type ");

                    // When the lookup returns several rows, only the first row's BookType is used.
                    // It overwrites the login parameter in slot 0 because the spread query has a
                    // single placeholder.
                    arrParam[0] = oConn.GetINParameter("@BookType", dtBookType.Rows[0]["BookType"].ToString(), DbType.String);

                }
               

                // Runs whichever text is current: the spread query when a book type was found,
                // otherwise the book-type query again.
                return oConn.GetDataTable(SQL.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                // Rethrows to the caller; nothing is logged or wrapped here.
                throw ex;
            }
            finally
            {
                // Both shared fields are cleared after every call, whether it succeeded or failed.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Lists the distinct codes of active, STANDARD-ordered FX crosses that
        /// System_Tradable_Pair marks possible for the entity and that have at least one row in the
        /// chosen volatility table. Results are sorted by code. strGetVolSourceMode is upper-cased
        /// before the comparison, so 'trader' also selects VolatilitySurface. Any other value,
        /// including empty, selects RatesVolatilitySmile, and null throws before any query runs.
        /// </summary>
        public DataTable DB_Get_Pair_Details_Publish(string strEntityId,string strGetVolSourceMode)
        {
            IDbDataParameter[] arrParam = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                SQL.AppendLine("  SELECT DISTINCT CD.Code [Asset_Pair] ");
                // These are comma joins. All their join conditions sit in the WHERE clause below,
                // so dropping one of those conditions would turn that join into a cross product.
                SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD WITH (NOLOCK)," + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD1 WITH (NOLOCK),");
                SQL.AppendLine("  " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD2 WITH (NOLOCK), ");
                SQL.AppendLine("  " + PELRORIO_DBN.Instance().CommonDBName + "..System_Tradable_Pair STP WITH (NOLOCK), ");
                if (strGetVolSourceMode.ToUpper() == "TRADER")
                {
                    // Both branches alias the table as RVS, so the shared condition CD.Code =
                    // RVS.Pair works whichever table is chosen.
                    SQL.AppendLine("  " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface RVS WITH (NOLOCK) ");
                }
                else
                {
                    SQL.AppendLine("  " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile RVS WITH (NOLOCK) ");
                }
                SQL.AppendLine("  WHERE STP.STP_Asset_ID = CD.ID");
                SQL.AppendLine("  AND CD.Asset1 = AD1.Code");
                SQL.AppendLine("\tAND CD.Asset2 = AD2.Code ");
                // The volatility table only filters here. DISTINCT collapses its many rows per
                // pair into one code.
                SQL.AppendLine("  AND CD.Code = RVS.Pair");
                SQL.AppendLine("\tAND STP.STP_Possible_Value = 1 ");
                SQL.AppendLine("  AND CD.TypeAsset = 'FX'");
                SQL.AppendLine("\tAND CD.ActivationFlag = 1 ");
                // Trimming and upper-casing make the match tolerant of padded or mixed-case
                // AssetOrder values.
                SQL.AppendLine("  AND LTRIM(RTRIM(UPPER(CD.AssetOrder))) = 'STANDARD'");
                SQL.AppendLine("  AND STP.STP_Entity_ID = @strEntityId ");
                SQL.AppendLine("  ORDER BY Asset_Pair ASC ");
                                                
                arrParam[0] = oConn.GetINParameter("@strEntityId", strEntityId, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <returns>DataTable</returns>
        public DataTable DB_Get_Publish_Details(string strPair, string strTier, string strEntityId, bool blnUseTier, string strUseDCDPublishRatesSet, string strSpread,string strFavoritecode,string strVolQuery_CheckDailyPublishing, string strProductID)
        {
            // Returns grouped Publish_Details rows for one entity or rates set, spread prefix and
            // product. Tier, same-day publishing and a favorite code can narrow them further.
            // Results are sorted by pair, spread, tier and absolute points. Each fragment leaves a
            // trailing WHERE or AND for the next, so the order of the appends below must be kept.
            IDbDataParameter[] arrParam = new IDbDataParameter[8];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                SQL.AppendLine("  SELECT A.* FROM ( ");
                SQL.AppendLine("  SELECT PD.BS_Pair [BS_Pair],PD.GO_Spot ,PD.GO_Points [GO_Points],PD.Soft_Tenor, PD.GO_Strike ,PD.Rounded_Yield,PD.Computed_Yield,PD.Publish_Note");
                SQL.AppendLine("  ,PD.Publish_Notional_Tier [Publish_Notional_Tier],PD.Published_Spread [Published_Spread] ");
                SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Publish_Details PD WITH(NOLOCK) ");
                // Any code other than exactly 'DEFAULT' adds the favorite join, and the comparison
                // is case-sensitive, so an empty code joins too. Rows must then match the
                // favorite's pair (PF_Misc2) and tenor (PF_Value), and GO_Pair must equal
                // @strPair. Their absolute points must also appear among the code's active Strike
                // values. This branch ends in AND, while the DEFAULT branch ends in WHERE.
                if (strFavoritecode != "DEFAULT")
                {
                    SQL.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Publish_Favorite PF WITH(NOLOCK) ");
                    SQL.AppendLine("  ON  PF.PF_Misc2=PD.GO_Pair ");
                    SQL.AppendLine("  AND PF.PF_Value=PD.Soft_Tenor ");
                    SQL.AppendLine("  AND PF.PF_Favorite_Code = @strFavoritecode ");
                    // The subquery reuses the alias PF, which shadows the joined PF.
                    // PF.PF_Favorite_Code inside the subquery therefore refers to the subquery's
                    // own rows.
                    SQL.AppendLine("  AND ABS(PD.GO_Points) IN (Select PF_Value From " + PELRORIO_DBN.Instance().CommonDBName + "..Publish_Favorite PF WITH(NOLOCK) ");
                    SQL.AppendLine("  WHERE PF.PF_Favorite_Code = @strFavoritecode ");
                    SQL.AppendLine("  AND PF_code IN ('Strike') ");
                    SQL.AppendLine("  AND PF_ActiveYN = 'Y') ");
                    SQL.AppendLine("  AND GO_Pair IN ( @strPair ) AND ");
                }
                else
                {
                    SQL.AppendLine("  WHERE ");
                }

                // A blank value or 'HOME_ENTITY' (any case, outer spaces ignored) filters on the
                // caller's entity id. Any other value is treated as an entity name and resolved to
                // an active, verified Entity_Id. An unknown name yields NULL, so no rows match. A
                // name matching several entities makes SQL Server raise a subquery error. Null
                // throws in Trim.
                if (strUseDCDPublishRatesSet.Trim().ToUpper() == "HOME_ENTITY" || strUseDCDPublishRatesSet.Trim().ToUpper() == "")
                {
                    SQL.AppendLine("  Call_Put = @strEntityId ");
                }
                else
                {
                    SQL.AppendLine("  CONVERT(BIGINT,Call_Put) = (SELECT Entity_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master WHERE ActiveYN = 'Y' AND VerifyYN = 'Y' AND Entity_Name = @strUseDCDPublishRatesSet) ");
                }
                if (blnUseTier)
                {
                    SQL.AppendLine("  AND Publish_Note = @strTier ");
                }
                
                // Only a value starting with uppercase 'N' skips the same-day filter. 'No' skips
                // it but 'no' does not, and an empty string throws ArgumentOutOfRangeException
                // from Substring.
                if (!strVolQuery_CheckDailyPublishing.Substring(0, 1).Equals("N"))
                {
                    // NVARCHAR(11) keeps the 'Mon dd yyyy' part of SQL Server's default datetime
                    // text. Both sides therefore become midnight of their day, and rows published
                    // at any time on the current date match.
                    SQL.AppendLine("  AND CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, PD.Published_At))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME,@PelroRioCurrentDate))) ");

                }
                
                // Pads a whole-number spread before the prefix match: '2' becomes '2.00' and then
                // matches stored '2.00' or '2.005'. '2.5' is left unchanged and also matches
                // '2.55'. Null throws at Contains.
                if (!strSpread.Contains("."))
                    strSpread += ".00";

                SQL.AppendLine("  AND PD.Published_Spread LIKE @strSpread + '%' ");
                SQL.AppendLine("  AND PD.Product_ID = @strProductID ");
                // Grouping by every selected column works like DISTINCT, collapsing identical
                // rows. The grouped result becomes derived table A, which the favorite filter and
                // the ORDER BY below refer to.
                SQL.AppendLine("  GROUP BY PD.BS_Pair, PD.Publish_Notional_Tier, PD.Published_Spread, PD.GO_Spot, PD.GO_Points, PD.GO_Strike ,PD.Soft_Tenor,PD.Rounded_Yield,PD.Computed_Yield,PD.Publish_Note)A ");
                // This favorite stage filters the grouped rows again. A pair may be stored either
                // way round: with PF_Misc2 'ABC - XYZ', BS_Pair 'XYZ - ABC' also matches, built
                // from the last and first three characters. Points match with or without a leading
                // minus, so '25' matches both '25' and '-25'. A row can repeat if several favorite
                // rows match it.
                if (strFavoritecode != "DEFAULT")
                {
                    SQL.AppendLine("  ," + PELRORIO_DBN.Instance().CommonDBName + "..Publish_Favorite PUBFAV WITH(NOLOCK) ");
                    SQL.AppendLine("  WHERE (PUBFAV.PF_Misc2 = A.BS_Pair Or RIGHT( PUBFAV.PF_Misc2,3) + ' - ' + LEFT(PUBFAV.PF_Misc2,3) = A.BS_Pair) ");
                    SQL.AppendLine("  AND PUBFAV.PF_Favorite_Code = @strFavoritecode ");
                    SQL.AppendLine("  AND PUBFAV.PF_Code ='Strike' ");
                    SQL.AppendLine("  AND PUBFAV.PF_ActiveYN = 'Y' ");
                    SQL.AppendLine("  AND ( PUBFAV.PF_Value = A.GO_Points Or  '-'+ PUBFAV.PF_Value= A.GO_Points) ");
                    SQL.AppendLine("  AND PUBFAV.Product_Id = @strProductID ");
                }
                // Points are ordered by absolute numeric value; 'N/A' points sort apart, unconverted.
                SQL.AppendLine("  ORDER BY A.BS_Pair, A.Published_Spread, A.Publish_Notional_Tier,case when A.GO_Points = 'N/A' then A.GO_Points end ,case when A.GO_Points <> 'N/A' then Abs(CONVERT(FLOAT, A.GO_Points)) end ");

                // Values are bound only after the text is complete. Each name must match its
                // placeholder exactly, including '@strFavoritecode' here, which is spelled with a
                // lowercase c.
                arrParam[0] = oConn.GetINParameter("@strPair", strPair, DbType.String);
                arrParam[1] = oConn.GetINParameter("@strEntityId", strEntityId, DbType.String);
                arrParam[2] = oConn.GetINParameter("@strUseDCDPublishRatesSet", strUseDCDPublishRatesSet, DbType.String);
                arrParam[3] = oConn.GetINParameter("@strTier", strTier, DbType.String);                
                // The current business date from Core_Date is sent as a string and converted to
                // DATETIME inside the SQL. Its text must therefore be a format SQL Server can
                // parse.
                arrParam[4] = oConn.GetINParameter("@PelroRioCurrentDate", Core_Date.PelroRioDate(Core_Date.PelroRioCurrentDate()), DbType.String);
                arrParam[5] = oConn.GetINParameter("@strSpread", strSpread, DbType.String);
                arrParam[6] = oConn.GetINParameter("@strProductID", strProductID, DbType.String);
                arrParam[7] = oConn.GetINParameter("@strFavoritecode", strFavoritecode, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <returns>DataTable</returns>
        public DataTable DB_Get_Publish_Details_For_SelectedPair(string strPair, string strTier, string strEntityId, bool blnUseTier, string strUseDCDPublishRatesSet, string strSpread, string strVolQuery_CheckDailyPublishing, string sAbsoluteSpreadPercBasedAmount, string strProductID)
        {
            // Returns every Publish_Details column for one pair value, entity or rates set, and
            // product, with optional tier and same-day filters. The spread must match the padded
            // prefix or be exactly '0'. The WHERE clause opens with the pair test, so every later
            // fragment starts with AND.
            IDbDataParameter[] arrParam = new IDbDataParameter[7];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                
                // IN with one parameter compares GO_Pair against a single string. A
                // comma-separated strPair is therefore one value, not a list.
                SQL.AppendLine("  SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Publish_Details PD WITH(NOLOCK) WHERE GO_Pair IN ");
                SQL.AppendLine("  ( @strPair ) ");
               
               

                if (strUseDCDPublishRatesSet.Trim().ToUpper() == "HOME_ENTITY" || strUseDCDPublishRatesSet.Trim().ToUpper() == "")
                {
                    SQL.AppendLine("  AND Call_Put = @strEntityId ");
                }
                else
                {
                    SQL.AppendLine("  AND CONVERT(BIGINT,Call_Put) = (SELECT Entity_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master WHERE ActiveYN = 'Y' AND VerifyYN = 'Y' AND Entity_Name = @strUseDCDPublishRatesSet) ");
                }
                if (blnUseTier)
                {
                    SQL.AppendLine("  AND Publish_Note = @strTier ");
                }

                // Same padding as in DB_Get_Publish_Details: '3' becomes '3.00' before the LIKE.
                if (!strSpread.Contains("."))
                    strSpread += ".00";

                // The parentheses keep the OR local. Without them, rows with spread '0' would only
                // need to pass the date and product tests that follow, escaping the pair, entity
                // and tier tests.
                SQL.AppendLine("  AND ( ");
                SQL.AppendLine("  PD.Published_Spread LIKE @strSpread + '%'  ");
                SQL.AppendLine("  OR PD.Published_Spread = '0' ");
                SQL.AppendLine("  ) ");
                // Same first-character rule as above: only a leading uppercase 'N' skips the date
                // test, and an empty flag throws.
                if (!strVolQuery_CheckDailyPublishing.Substring(0, 1).Equals("N"))
                {
                    SQL.AppendLine("  AND CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, PD.Published_At))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME,@PelroRioCurrentDate))) ");

                }
                SQL.AppendLine("  AND PD.Product_ID = @strProductID ");
                // Rows come back grouped by pair, then strike, points and tenor, in each column's
                // own sort order.
                SQL.AppendLine("  ORDER BY GO_Pair,GO_Strike,GO_Points, Soft_Tenor ");

                arrParam[0] = oConn.GetINParameter("@strPair", strPair, DbType.String);
                arrParam[1] = oConn.GetINParameter("@strEntityId", strEntityId, DbType.String);
                arrParam[2] = oConn.GetINParameter("@strUseDCDPublishRatesSet", strUseDCDPublishRatesSet, DbType.String);
                arrParam[3] = oConn.GetINParameter("@strTier", strTier, DbType.String);
                arrParam[4] = oConn.GetINParameter("@PelroRioCurrentDate", Core_Date.PelroRioDate(Core_Date.PelroRioCurrentDate()), DbType.String);
                arrParam[5] = oConn.GetINParameter("@strSpread", strSpread, DbType.String);
                arrParam[6] = oConn.GetINParameter("@strProductID", strProductID, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


        /// <summary>
        /// Returns each distinct Soft_Tenor together with Hard_Mat, its approximate length in days,
        /// sorted shortest first. The WHERE clause is built from fragments that end in WHERE or
        /// AND. The date test, or an always-true predicate in its place, closes that chain before
        /// the entity filter.
        /// </summary>
        public DataTable DB_Get_Sorted_Publish_Tenor(string strPair, string strTier, string strEntityId, bool blnUseTier, string strUseDCDPublishRatesSet, string strFavoriteCode, string strVolQuery_CheckDailyPublishing, string strProductID)
        {
            IDbDataParameter[] arrParam = new IDbDataParameter[7];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                SQL.AppendLine("  SELECT DISTINCT A.Soft_Tenor, ");
                // Days are derived from the suffix: '5D' gives 5, '2W' gives 7*2 = 14, '3M' gives
                // 30*3 = 90 and '1Y' gives 365. The number part is text that SQL Server converts
                // to int for the multiplications and the CASE result. Any other suffix yields
                // NULL, which sorts first.
                SQL.AppendLine("  Case Right(A.Soft_Tenor, 1)  ");
                SQL.AppendLine("  when 'D' THEN LEFT(RTRIM(A.Soft_Tenor), LEN(RTRIM(A.Soft_Tenor)) -1) ");
                SQL.AppendLine("  when 'W' THEN 7*LEFT(RTRIM(A.Soft_Tenor), LEN(RTRIM(A.Soft_Tenor)) -1) ");
                SQL.AppendLine("  when 'M' THEN 30*LEFT(RTRIM(A.Soft_Tenor), LEN(RTRIM(A.Soft_Tenor)) -1) ");
                SQL.AppendLine("  when 'Y' THEN 365*LEFT(RTRIM(A.Soft_Tenor), LEN(RTRIM(A.Soft_Tenor)) -1) ");
                SQL.AppendLine("  End Hard_Mat ");
                SQL.AppendLine("  FROM ");
                SQL.AppendLine("  (SELECT distinct Soft_Tenor FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Publish_Details PD WITH(NOLOCK)  ");
                // 'DEFAULT' (exact case) drops the pair filter, so tenors from all pairs are
                // returned. Any other code, including empty, filters on @strPair and ends with
                // AND.
                if (strFavoriteCode == "DEFAULT")
                {
                    SQL.AppendLine("  WHERE  ");
                }
                else
                {
                    SQL.AppendLine(" WHERE GO_Pair IN  ");
                    SQL.AppendLine("  (@strPair) AND  ");
                }

                // The tier fragment ends in AND, so a predicate must always follow it.
                if (blnUseTier)
                {
                    SQL.AppendLine("   Publish_Note = @strTier AND ");
                }
                // Both branches must emit a complete predicate because the text before ends in
                // WHERE or AND. When the date test is skipped, '1 = 1' keeps the following 'AND
                // Call_Put' fragment valid.
                if (!strVolQuery_CheckDailyPublishing.Substring(0, 1).Equals("N"))
                {
                    SQL.AppendLine(" CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, PD.Published_At))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME,@PelroRioCurrentDate))) ");
                }
                else
                {
                    SQL.AppendLine(" 1 = 1 ");
                }
                if (strUseDCDPublishRatesSet.Trim().ToUpper() == "HOME_ENTITY" || strUseDCDPublishRatesSet.Trim().ToUpper() == "")
                {
                    SQL.AppendLine("  AND Call_Put = @strEntityId ");
                }
                else
                {
                    SQL.AppendLine("  AND CONVERT(BIGINT,Call_Put) = (SELECT Entity_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master WHERE ActiveYN = 'Y' AND VerifyYN = 'Y' AND Entity_Name = @strUseDCDPublishRatesSet) ");
                }
                SQL.AppendLine("  )A ");
                // No favorite join is added for 'DEFAULT' or empty codes, so an empty code still
                // filters by pair but not by favorite tenors. With a code, only tenors listed as
                // active Maturity favorites for that code and product remain. The outer DISTINCT
                // collapses repeats caused by several matching favorite rows.
                if (strFavoriteCode != "DEFAULT" && strFavoriteCode != "")
                {
                    SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Publish_Favorite PF WITH (NOLOCK) ");
                    SQL.AppendLine(" ON A.Soft_Tenor=PF.PF_Value ");
                     SQL.AppendLine(" AND PF_code IN ('Maturity') ");
                    SQL.AppendLine(" AND PF.PF_Favorite_Code = @strFavoriteCode ");
                    SQL.AppendLine(" AND PF_ActiveYN = 'Y' ");
                    SQL.AppendLine(" AND Product_Id = @strProductID ");
                }
                // Sorts by the derived day count. For example, '1Y' (365) lands after '6M' (180)
                // even though it sorts earlier as text.
                SQL.AppendLine(" order by Hard_Mat ");

                arrParam[0] = oConn.GetINParameter("@strPair", strPair, DbType.String);
                arrParam[1] = oConn.GetINParameter("@strEntityId", strEntityId, DbType.String);
                arrParam[2] = oConn.GetINParameter("@strUseDCDPublishRatesSet", strUseDCDPublishRatesSet, DbType.String);
                arrParam[3] = oConn.GetINParameter("@strTier", strTier, DbType.String);
                arrParam[4] = oConn.GetINParameter("@PelroRioCurrentDate", Core_Date.PelroRioDate(Core_Date.PelroRioCurrentDate()), DbType.String);
                arrParam[5] = oConn.GetINParameter("@strProductID", strProductID, DbType.String);
                arrParam[6] = oConn.GetINParameter("@strFavoriteCode", strFavoriteCode, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Computes tenors and day counts the same way as DB_Get_Sorted_Publish_Tenor, but always
        /// for one pair value, with no favorite or product filter. The WHERE clause opens with the
        /// pair test, so each optional fragment begins with AND and no always-true predicate is
        /// needed. The inner distinct already yields one row per tenor.
        /// </summary>
        public DataTable Get_Sorted_Publish_Tenor_For_SelectedPair(string strPair, string strTier, string strEntityId, bool blnUseTier, string strUseDCDPublishRatesSet, string strVolQuery_CheckDailyPublishing)
        {
            IDbDataParameter[] arrParam = new IDbDataParameter[5];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                
                SQL.AppendLine(" select A.Soft_Tenor, ");
                SQL.AppendLine(" Case Right(A.Soft_Tenor, 1) ");
                SQL.AppendLine(" when 'D' THEN LEFT(RTRIM(A.Soft_Tenor), LEN(RTRIM(A.Soft_Tenor)) -1) ");
                SQL.AppendLine(" when 'W' THEN 7*LEFT(RTRIM(A.Soft_Tenor), LEN(RTRIM(A.Soft_Tenor)) -1) ");
                SQL.AppendLine(" when 'M' THEN 30*LEFT(RTRIM(A.Soft_Tenor), LEN(RTRIM(A.Soft_Tenor)) -1) ");
                SQL.AppendLine(" when 'Y' THEN 365*LEFT(RTRIM(A.Soft_Tenor), LEN(RTRIM(A.Soft_Tenor)) -1) ");
                SQL.AppendLine(" End Hard_Mat ");
                SQL.AppendLine(" from ");
                SQL.AppendLine(" (SELECT distinct Soft_Tenor FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Publish_Details PD WITH(NOLOCK) WHERE GO_Pair IN ");
                SQL.AppendLine(" ( @strPair )  ");
                if (blnUseTier)
                {
                    SQL.AppendLine("   AND Publish_Note = @strTier ");
                }

                // Same date rule as the other methods; an empty flag throws before the query runs.
                if (!strVolQuery_CheckDailyPublishing.Substring(0, 1).Equals("N"))
                {
                    SQL.AppendLine("  AND CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, PD.Published_At))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME,@PelroRioCurrentDate))) ");
                }

                if (strUseDCDPublishRatesSet.Trim().ToUpper() == "HOME_ENTITY" || strUseDCDPublishRatesSet.Trim().ToUpper() == "")
                {
                    SQL.AppendLine("  AND Call_Put = @strEntityId ");
                }
                else
                {
                    SQL.AppendLine("  AND CONVERT(BIGINT,Call_Put) = (SELECT Entity_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master WHERE ActiveYN = 'Y' AND VerifyYN = 'Y' AND Entity_Name = @strUseDCDPublishRatesSet) ");
                }
                SQL.AppendLine("  )A ");
                SQL.AppendLine("  order by Hard_Mat ");

                arrParam[0] = oConn.GetINParameter("@strPair", strPair, DbType.String);
                arrParam[1] = oConn.GetINParameter("@strEntityId", strEntityId, DbType.String);
                arrParam[2] = oConn.GetINParameter("@strUseDCDPublishRatesSet", strUseDCDPublishRatesSet, DbType.String);
                arrParam[3] = oConn.GetINParameter("@strTier", strTier, DbType.String);
                arrParam[4] = oConn.GetINParameter("@PelroRioCurrentDate", Core_Date.PelroRioDate(Core_Date.PelroRioCurrentDate()), DbType.String);


                return oConn.GetDataTable(SQL.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the Published_Spread values for one BS_Pair value and tenor, scoped to an entity
        /// or rates set, with optional tier and same-day filters. It filters on BS_Pair, where the
        /// selected-pair methods use GO_Pair, and it has no product filter. Several rows can come
        /// back when several published rows match.
        /// </summary>
        public DataTable DB_Get_Published_Spread(string strPair, string strTier, string strEntityId, string strTenor, string strStrike, bool blnUseStrike, bool blnUseTier, string strUseDCDPublishRatesSet, string strVolQuery_CheckDailyPublishing)
        {
            IDbDataParameter[] arrParam = new IDbDataParameter[7];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

               
                SQL.AppendLine("  SELECT Published_Spread FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Publish_Details PD WITH(NOLOCK) WHERE BS_Pair IN ");
                SQL.AppendLine("  ( @strPair ) ");
                if (strUseDCDPublishRatesSet.Trim().ToUpper() == "HOME_ENTITY" || strUseDCDPublishRatesSet.Trim().ToUpper() == "")
                {
                    SQL.AppendLine("  AND Call_Put = @strEntityId ");
                }
                else
                {
                    SQL.AppendLine("  AND CONVERT(BIGINT,Call_Put) = (SELECT Entity_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master WHERE ActiveYN = 'Y' AND VerifyYN = 'Y' AND Entity_Name = @strUseDCDPublishRatesSet) ");
                }
                if (blnUseTier)
                {
                    SQL.AppendLine("   AND Publish_Note = @strTier ");
                }
                if (!strVolQuery_CheckDailyPublishing.Substring(0, 1).Equals("N"))
                {
                    SQL.AppendLine("  AND CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, PD.Published_At))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME,@PelroRioCurrentDate))) ");
                }
                SQL.AppendLine("   AND Soft_Tenor= @strTenor ");
                // strStrike is compared against GO_strike when blnUseStrike is true, and against
                // GO_Points otherwise. The same parameter serves both cases.
                if (blnUseStrike)
                {
                    SQL.AppendLine("  AND GO_strike = @strStrike ");
                }
                else
                {
                    SQL.AppendLine("  AND GO_Points = @strStrike ");
                }

                SQL.AppendLine("  ORDER BY GO_Pair,GO_Strike,GO_Points, Soft_Tenor ");

                arrParam[0] = oConn.GetINParameter("@strPair", strPair, DbType.String);
                arrParam[1] = oConn.GetINParameter("@strEntityId", strEntityId, DbType.String);
                arrParam[2] = oConn.GetINParameter("@strUseDCDPublishRatesSet", strUseDCDPublishRatesSet, DbType.String);
                arrParam[3] = oConn.GetINParameter("@strTier", strTier, DbType.String);
                arrParam[4] = oConn.GetINParameter("@PelroRioCurrentDate", Core_Date.PelroRioDate(Core_Date.PelroRioCurrentDate()), DbType.String);
                arrParam[5] = oConn.GetINParameter("@strStrike", strStrike, DbType.String);
                arrParam[6] = oConn.GetINParameter("@strTenor", strTenor, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns Asset2 and Asset2ID for the active FX cross whose Asset1 is strDepoCcy and whose
        /// Asset2 is strAltCcy. A pair stored only in the opposite order is not found, and the
        /// table comes back empty. DISTINCT collapses duplicate definitions.
        /// </summary>
        public DataTable DB_Get_CrossDefPairs(string strDepoCcy, string strAltCcy)
        {
            IDbDataParameter[] arrParam = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                // The accessor is opened on the rates database, but the query names CrossDef
                // through DefinitionDBName.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                
                SQL.AppendLine("  SELECT DISTINCT Asset2,Asset2ID FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef WITH(NOLOCK) ");
                SQL.AppendLine("  WHERE TypeAsset = 'FX' AND TypeMarket = 'FX' AND ActivationFlag = 1 ");
                SQL.AppendLine("  AND Asset1 = @strDepoCcy ");
                SQL.AppendLine("  AND Asset2 = @strAltCcy ");

                arrParam[0] = oConn.GetINParameter("@strDepoCcy", strDepoCcy, DbType.String);
                arrParam[1] = oConn.GetINParameter("@strAltCcy", strAltCcy, DbType.String);
                
                return oConn.GetDataTable(SQL.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        // Favorite Code
        public DataTable DB_Get_FavoriteCode(string I_LoginId, string strProductID)
        {
            // Lists each favorite code once for the member and product, as long as the code has at
            // least one active Pair, Maturity or Strike entry. Codes come back in ascending order.
            // DISTINCT is needed because a code has one row per entry.
            IDbDataParameter[] arrParam = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                SQL.AppendLine("  SELECT Distinct PF_Favorite_Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Publish_Favorite WITH(NOLOCK) ");
                SQL.AppendLine("  WHERE PF_MemberId=@I_LoginId ");
                SQL.AppendLine("  AND PF_Code in('Pair','Maturity','Strike') ");
                SQL.AppendLine("  AND PF_ActiveYN = 'Y' ");
                SQL.AppendLine("  AND Product_Id = @strProductID ");
                SQL.AppendLine("  ORDER BY PF_Favorite_Code asc ");

                arrParam[0] = oConn.GetINParameter("@I_LoginId", I_LoginId, DbType.String);
                arrParam[1] = oConn.GetINParameter("@strProductID", strProductID, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), arrParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        //Get Tenor and Pair

        public DataTable DB_Get_PairCode(string I_LoginId, string strFavoriteCode, string strProductId)
        {
            // Returns favorite entries (code, value and kind) for a product. A non-empty
            // strFavoriteCode restricts the rows to that member and that single code. An empty
            // code also drops the member filter, so active entries of every member for the product
            // are returned.
            IDbDataParameter[] arrParam = new IDbDataParameter[3];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT PF_Favorite_Code,PF_Value,PF_Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Publish_Favorite WITH(NOLOCK) ");
                // The login parameter is bound in both cases but is referenced only in this
                // branch.
                if (strFavoriteCode != "")
                {
                    SQL.AppendLine(" WHERE PF_MemberId = @I_LoginId AND ");
                    SQL.AppendLine(" PF_Favorite_Code IN ( @strFavoriteCode ) AND ");
                }
                else
                {
                    SQL.AppendLine(" WHERE ");
                }
                SQL.AppendLine("  PF_Code in('Pair','Maturity','Strike') ");
                SQL.AppendLine(" AND Product_Id = @strProductId ");
                SQL.AppendLine(" AND PF_ActiveYN = 'Y' ");
                SQL.AppendLine(" ORDER BY ");
                // Values are ranked by their last character: D=1, W=2, M=3, Y=4, so days come
                // before weeks, months and years. Any other last character gives a NULL rank,
                // which SQL Server sorts first. Within a rank, the next two keys compare a leading
                // part of PF_Value and then the whole PF_Value as text. For example, '10M' comes
                // before '2M'.
                SQL.AppendLine(" (CASE RIGHT(PF_Value,1) WHEN 'D' THEN 1 WHEN 'W' THEN 2 WHEN 'M' THEN 3 WHEN 'Y' THEN 4 END), ");
                SQL.AppendLine(" SUBSTRING(PF_Value, 0, (LEN(PF_Value) - 1)), PF_Value ");
                
                arrParam[0] = oConn.GetINParameter("@I_LoginId", I_LoginId, DbType.String);
                arrParam[1] = oConn.GetINParameter("@strFavoriteCode", strFavoriteCode, DbType.String);
                arrParam[2] = oConn.GetINParameter("@strProductId", strProductId, DbType.String);

                // Returns all matching entries of every kind in one table. Callers separate them
                // by PF_Code.
                return oConn.GetDataTable(SQL.ToString(),arrParam);

            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion            
    }
}
