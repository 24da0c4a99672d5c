/*
 * Reads trading reference data and returns it as a DataTable, a string or a double. Each method
 * builds T-SQL text or stored-procedure parameters, gets an accessor from PELRORIO_DB_FACTORY for
 * the database it needs, and runs the call through that accessor. The data covers the value-day
 * labels allowed for an entity and currency pair, active FX pair definitions (standard and reverse
 * order), a book's fixing-day value, the maturity list, amount, margin and spread limits from
 * Common_Data, and spot bid, ask and mid rates. The class-level oConn and SQL are set by each
 * method and set to null in its finally block, so calls on one instance should run one at a time.
 * Every exception is caught and thrown again, so callers see the original failure, such as an
 * empty result that `Rows[0]` cannot index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.PelroRio_GetAll_Market_Data;

namespace PelroRio.Services.PelroRio_GetAll_Market_Data.DB_Provider
{
    partial class PelroRio_DB_DCI_Market_Data
    {
        //get Tradable Value Days List
        public DataTable DB_GetTradableValueDaysList(TradableValueDaysList_Request oReq)
        {
            // Holds the union of per-day branches. It is wrapped by the outer query further down,
            // which filters and sorts the result.
            StringBuilder SQL_Where = null;
            try
            {
                // DB Connection
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string strMajorQuery = "";
                SQL_Where = new StringBuilder();
                // strMajorQuery is the FROM and WHERE tail shared by every branch. It joins
                // settlement-day rows to DCD product classes and to the pair definition, and binds
                // @EntityId and @CcyPair. It is built once and appended to each of the eight
                // branches.
                strMajorQuery = strMajorQuery + " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tradable_Settlement_Days ETS WITH (NOLOCK)";
                strMajorQuery = strMajorQuery + "  ," + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH (NOLOCK) ";
                strMajorQuery = strMajorQuery + "  ," + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD WITH (NOLOCK) ";
                strMajorQuery = strMajorQuery + "  WHERE ETS.ETSD_Product_Id = PC.Product_Id";
                strMajorQuery = strMajorQuery + "  AND ETS.ETSD_Pair_ID = CD.ID";
                strMajorQuery = strMajorQuery + "  AND ETS.ETSD_Entity_ID = @EntityId";
                strMajorQuery = strMajorQuery + "  AND PC.Internal_Product_Class = 'DCD'";
                // Spaces are removed from CD.Code before the comparison, so a stored code with
                // spaces still matches the normalised @CcyPair built below.
                strMajorQuery = strMajorQuery + "  AND LTRIM(RTRIM(REPLACE(CD.Code, ' ', ''))) = @CcyPair";
                // Each branch yields the label 'T + n' for rows whose flag for that day is set. A
                // flag that is non-zero but not 1 passes the ISNULL filter but makes the CASE
                // return NULL, and the outer IN filter then drops that row.
                SQL_Where.AppendLine("" +
                 " select case  when ETSD_TPlus0_Allowed_YN =1 then 'T + 0' end Member_Id  "
              );
                SQL_Where.AppendLine(strMajorQuery);
                SQL_Where.AppendLine(" AND ISNULL(ETSD_TPlus0_Allowed_YN,0)<>0");
                // UNION, not UNION ALL, removes duplicates. If several settlement rows allow the
                // same day, that day's label appears only once.
                SQL_Where.AppendLine(" UNION ");
                SQL_Where.AppendLine("" +
                 " select case  when ETSD_TPlus1_Allowed_YN =1 then 'T + 1' end Member_Id  "
              );
                SQL_Where.AppendLine(strMajorQuery);
                SQL_Where.AppendLine(" AND ISNULL(ETSD_TPlus1_Allowed_YN,0)<>0");
                SQL_Where.AppendLine(" UNION ");
                SQL_Where.AppendLine("" +
                          " select case  when ETSD_TPlus2_Allowed_YN =1 then 'T + 2' end Member_Id  "
                       );
                SQL_Where.AppendLine(strMajorQuery);
                SQL_Where.AppendLine(" AND ISNULL(ETSD_TPlus2_Allowed_YN,0)<>0");
                SQL_Where.AppendLine(" UNION ");
                SQL_Where.AppendLine("" +
                          " select case  when ETSD_TPlus3_Allowed_YN =1 then 'T + 3' end Member_Id  "
                       );
                SQL_Where.AppendLine(strMajorQuery);
                SQL_Where.AppendLine(" AND ISNULL(ETSD_TPlus3_Allowed_YN,0)<>0");
                SQL_Where.AppendLine(" UNION ");
                SQL_Where.AppendLine("" +
                          " select case  when ETSD_TPlus4_Allowed_YN =1 then 'T + 4' end Member_Id  "
                       );
                SQL_Where.AppendLine(strMajorQuery);
                SQL_Where.AppendLine(" AND ISNULL(ETSD_TPlus4_Allowed_YN,0)<>0");
                SQL_Where.AppendLine(" UNION ");
                SQL_Where.AppendLine("" +
                          " select case  when ETSD_TPlus5_Allowed_YN =1 then 'T + 5' end Member_Id  "
                       );
                SQL_Where.AppendLine(strMajorQuery);
                SQL_Where.AppendLine(" AND ISNULL(ETSD_TPlus5_Allowed_YN,0)<>0");
                SQL_Where.AppendLine(" UNION ");
                SQL_Where.AppendLine("" +
                          " select case  when ETSD_TPlus6_Allowed_YN =1 then 'T + 6' end Member_Id  "
                       );
                SQL_Where.AppendLine(strMajorQuery);
                SQL_Where.AppendLine(" AND ISNULL(ETSD_TPlus6_Allowed_YN,0)<>0");
                SQL_Where.AppendLine(" UNION ");
                SQL_Where.AppendLine("" +
                          " select case  when ETSD_TPlus7_Allowed_YN =1 then 'T + 7' end Member_Id  "
                       );
                SQL_Where.AppendLine(strMajorQuery);
                SQL_Where.AppendLine(" AND ISNULL(ETSD_TPlus7_Allowed_YN,0)<>0");
                // The outer query keeps only labels that are also listed in ENTITY_MEMBER_MAP for
                // the entity with Member_Type 'VD', then sorts them by text. For example, if T+0
                // and T+2 are allowed but the map lists only 'T + 2', the result is one row, 'T +
                // 2'.
                StringBuilder SQL = new StringBuilder();
                SQL = SQL.Append("");
                SQL = SQL.Append(" SELECT * FROM (");
                SQL = SQL.Append(SQL_Where);
                SQL = SQL.Append(" ) Temp");
                SQL = SQL.Append(" WHERE Temp.Member_ID IN (");
                SQL = SQL.Append(" SELECT Member_Id ");
                SQL = SQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ENTITY_MEMBER_MAP EMM WITH (NOLOCK) ");
                SQL = SQL.Append(" WHERE Entity_ID = @EntityId AND Member_Type='VD' ) ORDER BY Temp.Member_Id");
                IDbDataParameter[] pParamRates = new IDbDataParameter[3];
                // One @EntityId parameter serves both places the name appears in the SQL, the
                // inner tail and the member-map subquery, because parameters are bound by name.
                pParamRates[0] = oConn.GetINParameter("@EntityId", oReq.EntityID, DbType.String);
                // The pair is normalised to match the SQL side: "eur usd " becomes "EURUSD". A
                // null CcyPair throws here, before any query runs.
                pParamRates[1] = oConn.GetINParameter("@CcyPair", oReq.CcyPair.Replace(" ", "").Trim().ToUpper(), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), pParamRates);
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

        // DB_Get_Pair_Details METHOD
        public DataTable DB_Get_Pair_Details(string I_ProductCode, string I_Mode)
        {
            // Returns every active FX pair as one table. Pairs stored in standard order come from
            // SQL_D, and pairs stored in reverse order come from SQL_R, with both selects
            // projecting the same column list so they can be combined with UNION.
            StringBuilder SQL_D = null;
            StringBuilder SQL_R = null;

            try
            {
                // SQL Query Building
                SQL_D = new StringBuilder();
                SQL_R = new StringBuilder();
                SQL = new StringBuilder();

                // The accessor targets the definition database, and the table names are fully
                // qualified with the names from PELRORIO_DBN.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL_D.AppendLine(" SELECT NULL Entity_Name, CD.Code [Asset_Pair], CD.Asset1 [Pair_Asset1], CD.Asset2 [Pair_Asset2],");
                // AssetOrder is mapped to a Y or N flag. Any value other than 'Standard' or
                // 'Reverse' gives NULL, although the WHERE clause here admits only 'Standard'.
                SQL_D.AppendLine(" CASE CD.AssetOrder WHEN 'Standard' THEN 'Y' WHEN 'Reverse' THEN 'N' END [Pair_GoodorderYN],");
                SQL_D.AppendLine(" CD.DecimalAmount [Pair_DecimalAmount], CD.DecimalRate [Pair_DecimalRate], CD.PointShift [Pair_PointShift],");
                SQL_D.AppendLine(" CD.AssetCross [Pair_Cross_YN], CD.TypeMarket [Pair_Market_Type], CD.TypeAsset [Pair_Asset_Type],");
                SQL_D.AppendLine(" CD.ActivationFlag [Pair_Activation_Flag], CD.LotSize [Pair_LotSize], CD.Unit [Pair_Unit],");
                // Entity_Name, Entity_Priority and the two basis columns are returned as NULL so
                // both halves of the union and the callers see a fixed column set.
                SQL_D.AppendLine(" CD.QuoteType [Pair_Quote_Type], NULL [Entity_Priority],");
                SQL_D.AppendLine(" AD1.DecimalAmount [Asset1_DecimalAmount], AD1.DecimalRate [Asset1_DecimalRate], AD1.Code [Asset1],");
                SQL_D.AppendLine(" AD1.YearBasisShortTerm [Asset1_Year_Basis], AD2.DecimalAmount [Asset2_DecimalAmount],");
                SQL_D.AppendLine(" AD2.DecimalRate [Asset2_DecimalRate], AD2.Code [Asset2], AD2.YearBasisShortTerm [Asset2_Year_Basis] ,");
                SQL_D.AppendLine(" NULL [Asset1_Basis], NULL [Asset2_Basis]");
                SQL_D.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD (NOLOCK)  ");
                SQL_D.AppendLine(" INNER JOIN  " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD1 (NOLOCK) ");
                SQL_D.AppendLine(" ON AD1.Code = CD.Asset1 ");
                SQL_D.AppendLine(" INNER JOIN  " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD2 (NOLOCK) ");
                SQL_D.AppendLine(" ON AD2.Code = CD.Asset2 ");
                // Only active FX pairs in standard order are kept, and pairs whose Misc1 is
                // 'METAL' in any letter case are excluded.
                SQL_D.AppendLine(" WHERE CD.TypeAsset = 'FX' ");
                SQL_D.AppendLine(" AND CD.ActivationFlag = 1");
                SQL_D.AppendLine(" AND AD2.Code = CD.Asset2 ");
                SQL_D.AppendLine(" AND CD.AssetOrder = 'Standard' ");
                SQL_D.AppendLine(" And UPPER(CD.Misc1) <> 'METAL' ");

                // For a reverse-order pair CDR, the self-join finds the standard-order row CD with
                // the assets swapped. Decimal amount, decimal rate, point shift and unit are then
                // taken from CD, while code, assets, order, cross flag, types, activation, lot
                // size and quote type come from CDR.
                SQL_R.AppendLine(" SELECT NULL Entity_Name, CDR.Code [Asset_Pair], CDR.Asset1 [Pair_Asset1], CDR.Asset2 [Pair_Asset2],");
                SQL_R.AppendLine(" CASE CDR.AssetOrder WHEN 'Standard' THEN 'Y' WHEN 'Reverse' THEN 'N' END [Pair_GoodorderYN],");
                SQL_R.AppendLine(" CD.DecimalAmount [Pair_DecimalAmount], CD.DecimalRate [Pair_DecimalRate],");
                SQL_R.AppendLine(" CD.PointShift [Pair_PointShift], CDR.AssetCross [Pair_Cross_YN],");
                SQL_R.AppendLine(" CDR.TypeMarket [Pair_Market_Type], CDR.TypeAsset [Pair_Asset_Type],");
                SQL_R.AppendLine(" CDR.ActivationFlag [Pair_Activation_Flag], CDR.LotSize [Pair_LotSize],");
                SQL_R.AppendLine(" CD.Unit [Pair_Unit], CDR.QuoteType [Pair_Quote_Type], NULL [Entity_Priority],");
                SQL_R.AppendLine(" AD1.DecimalAmount [Asset1_DecimalAmount], AD1.DecimalRate [Asset1_DecimalRate],");
                SQL_R.AppendLine(" AD1.Code [Asset1], AD1.YearBasisShortTerm [Asset1_Year_Basis],");
                SQL_R.AppendLine(" AD2.DecimalAmount [Asset2_DecimalAmount], AD2.DecimalRate [Asset2_DecimalRate],");
                SQL_R.AppendLine(" AD2.Code [Asset2], AD2.YearBasisShortTerm [Asset2_Year_Basis] , NULL [Asset1_Basis], NULL [Asset2_Basis]");
                SQL_R.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CDR (NOLOCK) ");
                SQL_R.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD1 (NOLOCK) ");
                SQL_R.AppendLine(" ON AD1.Code = CDR.Asset1");
                SQL_R.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD2 (NOLOCK) ");
                SQL_R.AppendLine(" ON AD2.Code = CDR.Asset2 ");
                SQL_R.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD (NOLOCK) ");
                // If no swapped counterpart exists, the inner join drops the reverse pair
                // completely.
                SQL_R.AppendLine(" ON CDR.Asset1 = CD.Asset2 AND CDR.Asset2 = CD.Asset1 ");
                SQL_R.AppendLine(" WHERE CDR.TypeAsset = 'FX' ");
                SQL_R.AppendLine(" AND CDR.ActivationFlag = 1 ");
                SQL_R.AppendLine(" AND AD1.Code = CDR.Asset1 ");
                SQL_R.AppendLine(" AND CDR.AssetOrder = 'Reverse' ");
                // The metal exclusion here tests the counterpart CD, not CDR itself.
                SQL_R.AppendLine(" And UPPER(CD.Misc1) <> 'METAL' ");
                // In T-SQL an ORDER BY on the last branch of a UNION sorts the whole combined
                // result, so all pairs are ordered by column 2, Asset_Pair.
                SQL_R.AppendLine(" order by 2 ");
                SQL.AppendLine(SQL_D.ToString() + " UNION " + SQL_R.ToString());

                return oConn.GetDataTable(SQL.ToString());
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
        /// Returns BD_Default_Cr_Days for one book as a string, or an empty string when that column
        /// is NULL. The product code and mode are not used in the query.
        /// </summary>
        public string DB_Get_BookbasedFixingDate(string I_BookID, string I_ProductCode, string I_Mode)
        {
            IDbDataParameter[] pParam = new IDbDataParameter[1];

            try
            {
                // This method and the ones after it reuse the class-level SQL builder instead of a
                // local one.
                SQL = new StringBuilder();
                // Book details are read from the DCD database named by PELRORIO_DBN.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL.AppendLine(" Select ISNULL(BD_Default_Cr_Days,'') Fixing_Date  ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails (NOLOCK) ");
                // The book id is bound as a parameter rather than placed into the SQL text.
                SQL.AppendLine(" WHERE BookId = @I_BookID ");

                pParam[0] = oConn.GetINParameter("@I_BookID", I_BookID.ToString(), DbType.String);

                // `Rows[0]` assumes the book exists. When no row matches, indexing the empty table
                // throws, and the catch block throws that again.
                return oConn.GetDataTable(SQL.ToString(), pParam).Rows[0]["Fixing_Date"].ToString();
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
        /// Returns the maturity list as a one-column table named Soft_Maturities.
        /// </summary>
        public DataTable DB_GetMaturities_List(string I_ProductCode, string I_Mode)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The table name is not prefixed with a database name, so it is resolved in
                // whatever database the CommonDBName accessor connects to.
                SQL.AppendLine(" SELECT Data_Value as Soft_Maturities FROM Common_Data WHERE Data_Type = 'Mat_List' ");
                // Rows are sorted by their last character in descending order, then by their first
                // character. For example, 1Y, 1W, 2W, 1M, 3M come out in that order. Because only
                // one leading character is compared, 12M and 1M tie and keep no guaranteed order.
                SQL.AppendLine(" ORDER BY RIGHT(LTRIM(RTRIM(Data_Value)),1) DESC , LEFT(LTRIM(RTRIM(Data_Value)),1) ");

                return oConn.GetDataTable(SQL.ToString());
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
        /// Returns the Data_Value of the AMOUNT_MINIMUM_SINGLE row as an unparsed string, and the
        /// caller converts it. If several rows share the type, ORDER BY 1 picks the first one in
        /// Data_Value sort order. If none exist, `Rows[0]` throws.
        /// </summary>
        public string DB_GetSingleDeals_Min_AmountInfo(string I_ProductCode, string I_Mode)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT Data_Value, Data_Type FROM Common_Data (NOLOCK) WHERE  ");
                SQL.AppendLine(" Data_Type  = 'AMOUNT_MINIMUM_SINGLE' ORDER BY 1 ");

                return oConn.GetDataTable(SQL.ToString()).Rows[0]["Data_Value"].ToString();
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
        /// Uses the same Common_Data lookup as the single-deal minimum, with the maximum
        /// single-deal key. The result is the first value after sorting, returned as text.
        /// </summary>
        public string DB_GetSingleDeals_Max_AmountInfo(string I_ProductCode, string I_Mode)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT Data_Value, Data_Type FROM Common_Data (NOLOCK) WHERE  ");
                SQL.AppendLine(" Data_Type  = 'AMOUNT_MAXIMUM_SINGLE' ORDER BY 1 ");

                return oConn.GetDataTable(SQL.ToString()).Rows[0]["Data_Value"].ToString();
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
        /// Returns the minimum for each leg of a multi-deal request, using the same
        /// first-row-of-type pattern. An empty result throws from `Rows[0]`.
        /// </summary>
        public string DB_GetMultiSingleDeals_Min_AmountInfo(string I_ProductCode, string I_Mode)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT Data_Value, Data_Type FROM Common_Data (NOLOCK) WHERE  ");
                SQL.AppendLine(" Data_Type  = 'AMOUNT_MINIMUM_MULTI_SINGLE' ORDER BY 1 ");

                return oConn.GetDataTable(SQL.ToString()).Rows[0]["Data_Value"].ToString();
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
        /// Returns the per-leg maximum for multi deals. It follows the same lookup rules as the
        /// other amount limits, and its string result is not validated as numeric.
        /// </summary>
        public string DB_GetMultiSingleDeals_Max_AmountInfo(string I_ProductCode, string I_Mode)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT Data_Value, Data_Type FROM Common_Data (NOLOCK) WHERE  ");
                SQL.AppendLine(" Data_Type  = 'AMOUNT_MAXIMUM_MULTI_SINGLE' ORDER BY 1 ");

                return oConn.GetDataTable(SQL.ToString()).Rows[0]["Data_Value"].ToString();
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
        /// Returns the minimum total across a multi-deal request, which is a separate key from the
        /// per-leg minimum above.
        /// </summary>
        public string DB_GetMultiTotalDeals_Min_AmountInfo(string I_ProductCode, string I_Mode)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT Data_Value, Data_Type FROM Common_Data (NOLOCK) WHERE  ");
                SQL.AppendLine(" Data_Type  = 'AMOUNT_MINIMUM_MULTI_TOTAL' ORDER BY 1 ");

                return oConn.GetDataTable(SQL.ToString()).Rows[0]["Data_Value"].ToString();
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
        /// Returns the maximum total across a multi-deal request, again reading only the first row
        /// of its Data_Type.
        /// </summary>
        public string DB_GetMultiTotalDeals_Max_AmountInfo(string I_ProductCode, string I_Mode)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT Data_Value, Data_Type FROM Common_Data (NOLOCK) WHERE  ");
                SQL.AppendLine(" Data_Type  = 'AMOUNT_MAXIMUM_MULTI_TOTAL' ORDER BY 1 ");

                return oConn.GetDataTable(SQL.ToString()).Rows[0]["Data_Value"].ToString();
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
        /// Returns a margin limit rather than an amount: the minimum margin for each leg of a multi
        /// deal, read from the same Common_Data table.
        /// </summary>
        public string DB_GetMultiSingleDeals_Min_MarginInfo(string I_ProductCode, string I_Mode)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT Data_Value, Data_Type FROM Common_Data (NOLOCK) WHERE  ");
                SQL.AppendLine(" Data_Type  = 'MARGIN_MINIMUM_MULTI_SINGLE' ORDER BY 1 ");

                return oConn.GetDataTable(SQL.ToString()).Rows[0]["Data_Value"].ToString();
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
        /// Returns the minimum margin for the multi-deal total, with the same single-row,
        /// string-returning behaviour.
        /// </summary>
        public string DB_GetMultiTotalDeals_Min_MarginInfo(string I_ProductCode, string I_Mode)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT Data_Value, Data_Type FROM Common_Data (NOLOCK) WHERE  ");
                SQL.AppendLine(" Data_Type  = 'MARGIN_MINIMUM_MULTI_TOTAL' ORDER BY 1 ");

                return oConn.GetDataTable(SQL.ToString()).Rows[0]["Data_Value"].ToString();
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

        // SPREAD
        public string DB_GetSpread_Min_AmountInfo(string I_ProductCode, string I_Mode)
        {
            // Returns the minimum spread amount. The Data_Type is compared against the mixed-case
            // key, so whether case matters depends on the column's collation.
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT Data_Value, Data_Type FROM Common_Data (NOLOCK) WHERE  ");
                SQL.AppendLine(" Data_Type  = 'Spread_Amount_Minimum' ORDER BY 1 ");

                return oConn.GetDataTable(SQL.ToString()).Rows[0]["Data_Value"].ToString();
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
        /// Returns the spot bid for a six-letter pair code such as "EURUSD". A pair whose first and
        /// last three letters match, such as "USDUSD", returns 1 without any database call.
        /// </summary>
        public double DB_Get_Spot_Bid_Rate(string I_StandardPair, string I_ProductCode, string I_Mode)
        {
            double Rate;
            IDbDataParameter[] pParam = new IDbDataParameter[5];
            try
            {
                // A pair string shorter than three characters makes Substring throw, and a null
                // pair throws as well. Both are thrown again to the caller.
                if (I_StandardPair.Substring(0, 3) == I_StandardPair.Substring((I_StandardPair.Length - 3), 3))
                {
                    Rate = 1;
                }
                else
                {
                    // Get_Bid_Ask_Rate receives the pair and the configured definition and rates
                    // database names as inputs. It returns bid and ask as strings of up to 30
                    // characters through two output parameters.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                    pParam[0] = oConn.GetINParameter("@Ccy_Pair", I_StandardPair, DbType.String);
                    pParam[1] = oConn.GetINParameter("@DBDefinition", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String);
                    pParam[2] = oConn.GetINParameter("@DBRates", PELRORIO_DBN.Instance().RatesDBName, DbType.String);
                    pParam[3] = oConn.GetOUTParameter("@Bid_Rate", 30, DbType.String);
                    pParam[4] = oConn.GetOUTParameter("@Ask_Rate", 30, DbType.String);
                    oConn.ExecuteStoredProc("Get_Bid_Ask_Rate", pParam);
                    // A NULL output comes back as DBNull, whose ToString is empty, so a missing
                    // rate gives 0 rather than an exception. A non-numeric string still makes
                    // double.Parse throw, and the parse follows the current culture's number
                    // format.
                    if (pParam[3].Value.ToString().Trim() != "")
                    {
                        Rate = double.Parse(pParam[3].Value.ToString());
                    }
                    else
                    {
                        Rate = 0;
                    }
                }
                return Rate;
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

        public double DB_Get_Spot_Ask_Rate(string I_StandardPair, string I_ProductCode, string I_Mode)
        {
            double Rate;
            IDbDataParameter[] pParam = new IDbDataParameter[5];
            try
            {
                if (I_StandardPair.Substring(0, 3) == I_StandardPair.Substring((I_StandardPair.Length - 3), 3))
                {
                    Rate = 1;
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                    pParam[0] = oConn.GetINParameter("@Ccy_Pair", I_StandardPair, DbType.String);
                    pParam[1] = oConn.GetINParameter("@DBDefinition", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String);
                    pParam[2] = oConn.GetINParameter("@DBRates", PELRORIO_DBN.Instance().RatesDBName, DbType.String);
                    pParam[3] = oConn.GetOUTParameter("@Bid_Rate", 30, DbType.String);
                    pParam[4] = oConn.GetOUTParameter("@Ask_Rate", 30, DbType.String);
                    oConn.ExecuteStoredProc("Get_Bid_Ask_Rate", pParam);
                    // Only the fifth parameter, @Ask_Rate, is read, and the bid output is ignored.
                    if (pParam[4].Value.ToString().Trim() != "")
                    {
                        Rate = double.Parse(pParam[4].Value.ToString());
                    }
                    else
                    {
                        Rate = 0;
                    }
                }
                return Rate;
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
        /// Returns the spot mid rate through Get_Mid_Rate. That procedure takes only the pair and
        /// one output, so no database names are passed.
        /// </summary>
        public double DB_Get_Spot_Mid_Rate(string I_StandardPair, string I_ProductCode, string I_Mode)
        {
            double Rate;
            IDbDataParameter[] pParam = new IDbDataParameter[2];
            try
            {
                // The same-currency shortcut applies here too: for example, "EUREUR" returns 1
                // without querying.
                if (I_StandardPair.Substring(0, 3) == I_StandardPair.Substring((I_StandardPair.Length - 3), 3))
                {
                    Rate = 1;
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                    pParam[0] = oConn.GetINParameter("@Ccy_Pair", I_StandardPair, DbType.String);
                    pParam[1] = oConn.GetOUTParameter("@Mid_Rate", 30, DbType.String);
                    oConn.ExecuteStoredProc("Get_Mid_Rate", pParam);
                    // If the mid output is empty or NULL, the method returns 0. Callers cannot
                    // tell this from a real zero rate, so 0 should be treated as "no rate".
                    if (pParam[1].Value.ToString().Trim() != "")
                    {
                        Rate = double.Parse(pParam[1].Value.ToString());
                    }
                    else
                    {
                        Rate = 0;
                    }
                }
                return Rate;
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
    }
}
