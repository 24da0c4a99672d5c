/*
 * Reads the volatility surface, settlement-day, date-lookup, product and holiday data used to
 * calculate volsurf dates. Each method runs one parameterised SQL Server query through an
 * IFINIQDBAccess accessor and returns a DataTable, string, bool or DateTime. The constructor opens
 * the shared accessor for the common database. Every method except getProductDetails and
 * getProductID reuses that accessor and first recreates it if the field is null;
 * DB_getLeftRightCurrency sets the field to null when it finishes. Database names are read from
 * PELRORIO_DBN each time a query is built, so one query can join tables in the common, rates and
 * definition databases.
 */
using System;
using System.Data;
using System.Globalization;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Service.VolsurfDateCalculation
{
    /// <summary>
    /// DataProvidor Class
    /// </summary>    
    internal class DP_VolsurfDateCalculation
    {
        /// <summary>
        /// Logger passed to the constructor; every catch block writes its error text here before
        /// wrapping and rethrowing the exception.
        /// </summary>
        Logger oLogger;
        /// <summary>
        /// Accessor shared by most methods. It can be null between calls because
        /// DB_getLeftRightCurrency clears it in its finally block, so each method that uses it
        /// checks for null and recreates it first. getProductDetails and getProductID never read or
        /// set this field.
        /// </summary>
        IFINIQDBAccess Con;
        public DP_VolsurfDateCalculation(Logger oLogger1)
        {
            // The logger is stored once and reused by every method's error handling for the life
            // of this object.
            oLogger = oLogger1;
            // Opens the common-database accessor right away, so the first query does not have to
            // build it. Later methods still keep their own null checks because this field can be
            // cleared after construction.
            Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        }

        /// <summary>
        /// GetVolatilitySurfaceData
        /// </summary>
        /// <param name="CurrencyPair"></param>
        /// <returns>DataTable</returns>
        internal DataTable GetVolatilitySurfaceData(string CurrencyPair)
        {
            // Returns one row per volatility tenor for the pair, ordered by Maturity. Tenors that
            // exist on the surface keep their stored vols; tenor codes with no surface row get
            // zero vols and NULL dates. Each row is widened with the sales Published_At and with
            // any trader date override entered today for that tenor.
            DataTable result = new DataTable();
            StringBuilder SqlQry = null;
            IDbDataParameter[] paraArr = new IDbDataParameter[1];

            try
            {
                // Recreates the shared accessor when an earlier DB_getLeftRightCurrency call has
                // set it to null; without this the call below would fail on a null reference.
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // The query nests three levels. VD unions real surface rows with placeholder tenor
                // rows. VE_OLD adds Published_At from VolatilitySurface_Sales. The outer select
                // left-joins today's overrides as VDO. Both joins are outer, so every VD row
                // survives; when nothing matches, the joined columns come back NULL.
                SqlQry = new StringBuilder();
                SqlQry.Append(" SELECT VE_OLD.*");
                SqlQry.Append(" ,VDO.*		");
                SqlQry.Append(" FROM (");
                SqlQry.Append(" SELECT VD.*");
                SqlQry.Append(" 	,VS.Published_At");
                SqlQry.Append(" FROM (");
                SqlQry.Append(" SELECT upper(SoftMaturity) SoftMaturity");
                SqlQry.Append(" 	,Maturity");
                SqlQry.Append(" 	,s10dP as s10DP");
                SqlQry.Append(" 	,s25dP as s25DP");
                SqlQry.Append(" 	,ATM as ATM");
                SqlQry.Append(" 	,s25dC as s25DC");
                SqlQry.Append(" 	,s10dC as s10DC");
                // Worked example: with s10dC 12, s10dP 8, s25dC 6 and s25dP 4, the query gives a =
                // (12 + 8) / 2 = 10, b = (6 + 4) / 2 = 5, c = 12 - 8 = 4 and d = 6 - 4 = 2.
                SqlQry.Append(" 	,(s10dc + s10dP) / 2 AS a");
                SqlQry.Append(" ,(s25dc + s25dP) / 2 AS b");
                SqlQry.Append(" ,s10dC - s10dP AS c");
                SqlQry.Append(" 	,s25dC - s25dP AS d");
                // e is Misc1 converted to FLOAT. If Misc1 holds text that cannot convert, the
                // whole query fails and the error is rethrown by the catch block below.
                SqlQry.Append(" 	,convert(FLOAT, Misc1) AS e");
                // f is a constant 0 on every surface row and is also 0 in the placeholder branch.
                SqlQry.Append(" 	,0 AS f");
                // StrMulti is the 10-delta sum average divided by the 25-delta sum average. With
                // the numbers above it is 10 / 5 = 2. The CASE returns 0 instead of dividing when
                // s25dc + s25dP is 0, so a zeroed 25-delta row does not raise a divide-by-zero
                // error.
                SqlQry.Append(" ,CASE ");
                SqlQry.Append(" WHEN (s25dc + s25dP) = 0");
                SqlQry.Append(" THEN 0");
                SqlQry.Append(" ELSE ((s10dc + s10dP) / 2) / ((s25dc + s25dP) / 2)");
                SqlQry.Append(" END AS 'StrMulti'					");
                // RRMulti divides the 10-delta difference by the 25-delta difference. With the
                // numbers above it is 4 / 2 = 2. When s25dC equals s25dP the divisor is 0 and the
                // CASE returns 0 instead.
                SqlQry.Append(" ,CASE ");
                SqlQry.Append(" WHEN (s25dC - s25dP) = 0");
                SqlQry.Append(" 	THEN 0");
                SqlQry.Append(" ELSE (s10dC - s10dP) / (s25dC - s25dP)");
                SqlQry.Append(" END AS 'RRMulti'");
                SqlQry.Append(" ,LastVolUpdated_At as LastVolUpdatedAt");
                SqlQry.Append(" ,pair as pair");
                SqlQry.Append(" ,Premium_Spread_PC_Bid");
                SqlQry.Append(" ,Premium_Spread_PC_Ask");
                SqlQry.Append(" ,Premium_Spread_To_Use as Premium_Spread_To_Use");
                SqlQry.Append(" ,exotic_Spread_Multiplier");
                SqlQry.Append(" ,Premium_Addon_Spread_Call");
                SqlQry.Append(" ,Premium_Addon_Spread_Put");
                SqlQry.Append(" ,Stealth_Charge");
                SqlQry.Append(" ,Spot_Date as Spot_Date");
                SqlQry.Append(" ,Value_Date as Value_Date");
                SqlQry.Append(" ,Fixing_Date as Fixing_Date");
                SqlQry.Append(" ,Maturity_Date as Maturity_Date");
                SqlQry.Append(" ,LHS_Pair as LHS_Pair");
                SqlQry.Append(" ,LHS_Spot_Date as LHS_Spot_Date");
                SqlQry.Append(" ,LHS_Value_Date as LHS_Value_Date");
                SqlQry.Append(" ,LHS_Fixing_Date as LHS_Fixing_Date");
                SqlQry.Append(" ,LHS_Maturity_Date as LHS_Maturity_Date");
                SqlQry.Append(" ,RHS_Pair as RHS_Pair");
                SqlQry.Append(" ,RHS_Spot_Date as RHS_Spot_Date");
                SqlQry.Append(" ,RHS_Value_Date as RHS_Value_Date");
                SqlQry.Append(" ,RHS_Fixing_Date as RHS_Fixing_Date");
                SqlQry.Append(" ,RHS_Maturity_Date as RHS_Maturity_Date");
                SqlQry.Append(" ,DateOverrideFlag as DateOverrideFlag");
                // First UNION branch: surface rows for the requested pair. The text returned by
                // DB_Com_Methods.WNLC() is placed right after the table alias.
                SqlQry.Append(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface A " + DB_Com_Methods.WNLC());
                SqlQry.Append(" WHERE Pair = @I_Pair");
                // Besides blank maturities, this comparison also drops NULL ones, because a
                // comparison with NULL is never true.
                SqlQry.Append(" AND SoftMaturity <> ''");
                // UNION matches columns by position, and the output column names come from the
                // first SELECT. A column added above needs a value at the same position below, or
                // the counts no longer line up. UNION also removes rows that are identical across
                // both branches.
                SqlQry.Append(" UNION");
                // Second branch: one placeholder row for each tenor code that the pair's surface
                // lacks. Maturity comes from TenorDays, and every vol and derived value is 0.
                SqlQry.Append(" SELECT upper(TenorCode) AS SoftMaturity");
                SqlQry.Append(" 	,TenorDays AS Maturity");
                SqlQry.Append(" 	,0 AS s10DP");
                SqlQry.Append(" 	,0 AS s25DP");
                SqlQry.Append(" 	,0 AS ATM");
                SqlQry.Append(" 	,0 AS s25DC");
                SqlQry.Append(" 	,0 AS s10DC");
                SqlQry.Append(" 	,0");
                SqlQry.Append(" 	,0");
                SqlQry.Append(" 	,0");
                SqlQry.Append(" 	,0");
                SqlQry.Append(" 	,0");
                SqlQry.Append(" 	,0");
                SqlQry.Append(" 	,0");
                SqlQry.Append(" 	,0");
                // This NULL fills the LastVolUpdatedAt position. The unnamed NULLs that follow
                // fill the positions of Premium_Spread_PC_Bid, Premium_Spread_PC_Ask and
                // Premium_Spread_To_Use.
                SqlQry.Append(" 	,NULL");
                // Placeholder rows carry the requested pair, so the VolatilitySurface_Sales join
                // on Pair and the override join can still match them.
                SqlQry.Append(" 	,@I_Pair as pair");
                SqlQry.Append(" 	,NULL");
                SqlQry.Append(" 	,NULL");
                SqlQry.Append(" 	,NULL");
                SqlQry.Append(" 	,NULL AS exotic_Spread_Multiplier");
                SqlQry.Append(" 	,NULL AS Premium_Addon_Spread_Call");
                SqlQry.Append(" 	,NULL AS Premium_Addon_Spread_Put");
                SqlQry.Append(" 	,NULL AS Stealth_Charge");
                SqlQry.Append(" 	,NULL as Spot_Date");
                SqlQry.Append(" 	,NULL  as Value_Date");
                SqlQry.Append(" 	,NULL as Fixing_Date");
                SqlQry.Append(" 	,NULL as Maturity_Date");
                SqlQry.Append(" 	,NULL AS LHS_Pair");
                SqlQry.Append(" 	,NULL AS LHS_Spot_Date");
                SqlQry.Append(" 	,NULL AS LHS_Value_Date");
                SqlQry.Append(" 	,NULL AS LHS_Fixing_Date");
                SqlQry.Append(" 	,NULL AS LHS_Maturity_Date");
                SqlQry.Append(" 	,NULL AS RHS_Pair");
                SqlQry.Append(" 	,NULL AS RHS_Spot_Date");
                SqlQry.Append(" 	,NULL AS RHS_Value_Date");
                SqlQry.Append(" 	,NULL AS RHS_Fixing_Date");
                SqlQry.Append(" 	,NULL AS RHS_Maturity_Date");
                SqlQry.Append(" 	,NULL AS DateOverrideFlag");
                SqlQry.Append(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolTenorCode B WITH (NOLOCK)");
                // Tenor codes are uppercased on both sides, so '1m' on the surface hides tenor
                // code '1M'. Example: the surface holds 1M and 3M and the tenor table holds 1M, 2M
                // and 3M, so only 2M gets a placeholder. The subquery's SoftMaturity <> '' filter
                // keeps NULL out of the NOT IN list; a NULL there would make NOT IN match no rows.
                SqlQry.Append(" WHERE upper(B.TenorCode) NOT IN (");
                SqlQry.Append(" 	SELECT upper(softmaturity)");
                SqlQry.Append(" 	FROM " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface " + DB_Com_Methods.WNLC());
                SqlQry.Append(" 	WHERE Pair = @I_Pair");
                SqlQry.Append(" 	AND SoftMaturity <> ''");
                SqlQry.Append(" 	 )");
                SqlQry.Append(" 	) AS VD");
                // Joins sales data on pair and uppercased SoftMaturity. Each matching sales row
                // yields its own output row, and rows with no sales match get NULL Published_At.
                SqlQry.Append(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface_Sales VS " + DB_Com_Methods.WNLC() +" ON VD.Pair = VS.Pair");
                SqlQry.Append(" AND VD.SoftMaturity = VS.SoftMaturity");
                SqlQry.Append(" 	) VE_OLD");
                SqlQry.Append(" LEFT OUTER JOIN (");
                SqlQry.Append(" SELECT VDO_ID");
                SqlQry.Append(" 	,VDO_Tenor_Code");
                SqlQry.Append(" 	,VDO_Tenor_Days");
                SqlQry.Append(" 	,VDO_Fixing_Date");
                SqlQry.Append(" 	,VDO_Updated_At");
                SqlQry.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Volsurf_Date_Override " + DB_Com_Methods.WNLC());
                // Only override rows for entity 0, request type TRADERS, pair type 'CCY - CCY' and
                // the requested pair code are considered.
                SqlQry.Append(" WHERE VDO_Entity_ID = 0");
                SqlQry.Append(" AND VDO_Request_Type = 'TRADERS'");
                SqlQry.Append(" AND VDO_Pair_Type = 'CCY - CCY'");
                SqlQry.Append(" AND VDO_Pair_Code = @I_Pair ");
                // Both sides are cut to a date, so an override entered at any time today, by the
                // database server's clock, matches. Overrides from earlier days are ignored.
                SqlQry.Append(" AND convert(date,VDO_Transaction_Date) = convert(date,getdate())");
                // Overrides attach by tenor code. VDO columns, including VDO_Fixing_Date, are NULL
                // for tenors that have no override today.
                SqlQry.Append(" 	) VDO ON VE_OLD.SoftMaturity = VDO.VDO_Tenor_Code");
                // Placeholder rows sort by their TenorDays, so real and placeholder tenors
                // interleave in maturity order.
                SqlQry.Append(" ORDER BY VE_OLD.Maturity");


                // One parameter feeds every @I_Pair reference in the query: the surface filter,
                // the placeholder pair, the NOT IN subquery and the override filter.
                paraArr[0] = Con.GetINParameter("@I_Pair", CurrencyPair, DbType.String);
                result = Con.GetDataTable(SqlQry.ToString(), paraArr);

            }
            catch (Exception e)
            {
                // Logs the inner exception text when there is one, otherwise the whole exception.
                // The original exception is then wrapped, so callers only ever see
                // PelroRioServiceException from this method.
                oLogger.LogErrorMessage("Error in function 'GetVolatilitySurfaceData' " + (e.InnerException != null ? e.InnerException.ToString() : e.ToString()));
                throw new PelroRioServiceException(e);
            }
            finally
            {
                SqlQry = null;
            }

            return result;
        }

        /// <summary>
        /// DB_getDrCrSettlementDaysForValueDate
        /// </summary>
        /// <param name="CurrencyPair"></param>
        /// <param name="Product_Id"></param>
        /// <returns>DataTable</returns>
        internal DataTable DB_getDrCrSettlementDaysForValueDate(string CurrencyPair, string Product_Id, string EntityId)
        {
            // Returns the debit (premium) and credit settlement-day counts configured for one
            // product, pair and entity. The result is an empty table when no settings row matches.
            DataTable result = new DataTable();
            StringBuilder SqlQry = null;
            IDbDataParameter[] paraArr = new IDbDataParameter[3];
            try
            {

                SqlQry = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Strips spaces and then 'T+' from the premium-days setting. Worked example: 'T+
                // 2' becomes 'T+2' and then '2'. The value is read from ETSD_Default_prem_Days but
                // is returned under the name DrSettlementDays.
                SqlQry.AppendLine("SELECT REPLACE(REPLACE(ETSD_Default_prem_Days, ' ', ''), 'T+', '') as DrSettlementDays, ");
                // Same stripping with 'M-'. Worked example: 'M- 1' becomes 'M-1' and then '1'. The
                // result is still text, so callers must convert it to a number themselves.
                SqlQry.AppendLine(" REPLACE(REPLACE(ETSD_Default_Cr_Days, ' ', ''), 'M-', '') as CrSettlementDays ");
                SqlQry.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tradable_Settlement_Days ETS WITH  (NOLOCK) ");
                // CrossDef turns the pair code passed in, such as 'EUR - USD', into the ID stored
                // in ETSD_Pair_ID. A pair code missing from CrossDef therefore gives no rows.
                SqlQry.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD WITH (NOLOCK) ON ETSD_Pair_ID = CD.ID ");
                SqlQry.AppendLine(" WHERE ETS.ETSD_Product_Id = @Product_Id AND CD.Code = @CurrencyPair AND ETS.ETSD_Entity_ID = @EntityId");

                paraArr[0] = Con.GetINParameter("@Product_Id", Product_Id, DbType.String);
                paraArr[1] = Con.GetINParameter("@CurrencyPair", CurrencyPair, DbType.String);
                paraArr[2] = Con.GetINParameter("@EntityId", EntityId, DbType.String);
                result = Con.GetDataTable(SqlQry.ToString(), paraArr);
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getDrCrSettlementDays' " + (e.InnerException != null ? e.InnerException.ToString() : e.ToString()));
                throw new PelroRioServiceException(e);
            }
            finally
            {
                SqlQry = null;
            }

            return result;
        }

        /// <summary>
        /// DB_getDrCrSettlementDays
        /// </summary>
        /// <param name="CurrencyPair"></param>
        /// <param name="Product_Id"></param>
        /// <returns>DataTable</returns>
        internal DataTable DB_getDrCrSettlementDays(string CurrencyPair, string Product_Id, string EntityId)
        {
            // Same lookup as DB_getDrCrSettlementDaysForValueDate except that DrSettlementDays is
            // read from ETSD_Default_Dr_Days instead of the premium-days column. The credit days
            // and all filters are identical.
            DataTable result = new DataTable();
            StringBuilder SqlQry = null;
            IDbDataParameter[] paraArr = new IDbDataParameter[3];
            
            try
            {

                SqlQry = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Worked example: a stored 'T + 1' loses its spaces to become 'T+1' and then its
                // prefix to become '1'.
                SqlQry.AppendLine("SELECT REPLACE(REPLACE(ETSD_Default_Dr_Days, ' ', ''), 'T+', '') as DrSettlementDays, ");
                SqlQry.AppendLine(" REPLACE(REPLACE(ETSD_Default_Cr_Days, ' ', ''), 'M-', '') as CrSettlementDays ");
                SqlQry.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tradable_Settlement_Days ETS WITH  (NOLOCK) ");
                SqlQry.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD WITH (NOLOCK) ON ETSD_Pair_ID = CD.ID ");
                SqlQry.AppendLine(" WHERE ETS.ETSD_Product_Id = @Product_Id AND CD.Code = @CurrencyPair AND ETS.ETSD_Entity_ID = @EntityId");

                paraArr[0] = Con.GetINParameter("@Product_Id", Product_Id, DbType.String);
                paraArr[1] = Con.GetINParameter("@CurrencyPair", CurrencyPair, DbType.String);
                paraArr[2] = Con.GetINParameter("@EntityId", EntityId, DbType.String);
                result = Con.GetDataTable(SqlQry.ToString(), paraArr);
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getDrCrSettlementDays' " + (e.InnerException != null ? e.InnerException.ToString() : e.ToString()));
                throw new PelroRioServiceException(e);
            }
            finally
            {
                SqlQry = null;
            }

            return result;
        }

        /// <summary>
        /// DB_getLeftRightCurrency
        /// </summary>
        /// <param name="CurrencyPair"></param>
        /// <returns> DataTable</returns>
        internal DataTable DB_getLeftRightCurrency(string CurrencyPair)
        {
            // Returns the Left_USD_Pair and Right_USD_Pair columns for a CrossDef pair code, or an
            // empty table when the code is unknown.
            DataTable result = new DataTable();
            StringBuilder SqlQry = null;
            IDbDataParameter[] paraArr = new IDbDataParameter[1];
            
            try
            {

                SqlQry = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SqlQry.AppendLine("SELECT Left_USD_Pair, Right_USD_Pair");
                SqlQry.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef WITH (NOLOCK) ");
                SqlQry.AppendLine(" WHERE Code = @CurrencyPair ");

                paraArr[0] = Con.GetINParameter("@CurrencyPair", CurrencyPair, DbType.String);
                result = Con.GetDataTable(SqlQry.ToString(), paraArr);
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getLeftRightCurrency' " + (e.InnerException != null ? e.InnerException.ToString() : e.ToString()));
                throw new PelroRioServiceException(e);
            }
            finally
            {

                SqlQry = null;
                // Sets the shared accessor to null after every call, whether it succeeded or
                // failed. Any later method on this object therefore recreates the accessor through
                // its own null check before querying.
                Con = null;
            }

            return result;
        }

        /// <summary>
        /// getProductDetails
        /// </summary>
        /// <param name="ProductCode"></param>
        /// <returns>DataTable</returns>
        public DataTable getProductDetails( string ProductCode)
        {
            // Returns Product_Id, Product_Code and Product_Name for a product code, or an empty
            // table when no product matches.
            DataTable result = new DataTable();
            StringBuilder SqlQry = null;
            // This local variable shadows the shared field, so this method opens its own accessor
            // on each call and leaves the field as it was.
            IFINIQDBAccess Con;
            IDbDataParameter[] paraArr = new IDbDataParameter[1];
            
            try
            {
                SqlQry = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SqlQry.AppendLine("SELECT Product_Id,Product_Code,Product_Name ");
                SqlQry.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class With (nolock) ");
                SqlQry.AppendLine("WHERE Product_Code =@ProductCode");

                paraArr[0] = Con.GetINParameter("@ProductCode", ProductCode, DbType.String);
                result = Con.GetDataTable(SqlQry.ToString(), paraArr);
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'getProductID' " + (e.InnerException != null ? e.InnerException.ToString() : e.ToString()));
                throw new PelroRioServiceException(e);
            }
            finally
            {
                SqlQry = null;
            }

            return result;
        }

        /// <summary>
        /// getProductID
        /// </summary>
        /// <returns></returns>
        internal string getProductID()
        {
            // Returns the Product_Id of the product whose code is the fixed text 'VOLSURF'. It
            // returns "" when no row or an empty ID comes back. Only the first row is read if
            // several match.
            StringBuilder SqlQry = null;
            DataTable productTable = new DataTable();
            try
            {

                SqlQry = new StringBuilder();
                // Local accessor that shadows the field, as in getProductDetails. The query takes
                // no parameters, so the no-parameter GetDataTable overload is used.
                IFINIQDBAccess Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SqlQry.AppendLine("SELECT Product_Id ");
                SqlQry.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class With (nolock) ");
                SqlQry.AppendLine("WHERE Product_Code = 'VOLSURF'");
                productTable = Con.GetDataTable(SqlQry.ToString());

                if (productTable != null)
                {
                    if (productTable.Rows.Count > 0)
                    {
                        // A DBNull ID turns into "" through ToString, so callers only need to test
                        // for an empty string.
                        return string.IsNullOrEmpty(productTable.Rows[0]["Product_Id"].ToString()) ? "" : productTable.Rows[0]["Product_Id"].ToString();
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'getProductID' " + (e.InnerException != null ? e.InnerException.ToString() : e.ToString()));
                throw new PelroRioServiceException(e);
            }
            finally
            {
                SqlQry = null;
            }
        }

        /// <summary>
        /// GetDateLookUpCount
        /// </summary>
        /// <param name="Deposit_Currency"></param>
        /// <param name="Alternate_Currency"></param>
        /// <param name="T_date"></param>
        /// <param name="Tenor"></param>
        /// <param name="DCDDEN_CheckValueDaysForDateLookUP"></param>
        /// <param name="DR_Settlement_Days"></param>
        /// <returns>DataTable</returns>
        internal DataTable GetDateLookUpCount(string Deposit_Currency, string Alternate_Currency, DateTime T_date, string Tenor, string TenorCode, string DCDDEN_CheckValueDaysForDateLookUP, string DR_Settlement_Days, string EntityId)
        {
            // Counts the Date_Lookup rows that getVSFMDates would pick from, using the same
            // filters without the ordering. A count of 0 means no stored dates exist for this
            // pair, trade date, tenor and entity.
            DataTable result = new DataTable();
            StringBuilder SqlQry = null;
            IDbDataParameter[] paraArr = new IDbDataParameter[9];
            try
            {
                SqlQry = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // COUNT always returns exactly one row, even when nothing matches. The count sits
                // in column DateLookUpCount.
                SqlQry.Append(" SELECT COUNT(Pair_Code) as DateLookUpCount ");
                SqlQry.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Date_Lookup WITH (NOLOCK)");
                SqlQry.Append(" WHERE (");
                // A row matches on its pair code at four levels of generality. Worked example:
                // Deposit_Currency 'EUR' and Alternate_Currency 'USD' give 'EUR - USD', 'EUR -
                // ANY', 'ANY - USD' and 'ANY - ANY'.
                SqlQry.Append(" 	Pair_Code IN (");
                SqlQry.Append(" 		 @Currency_Pair ");
                SqlQry.Append(" 		,@Deposit_Currency + ' - ANY' ");
                SqlQry.Append(" 		,'ANY - ' + @Alternate_Currency");
                SqlQry.Append(" 		,'ANY - ANY'");
                SqlQry.Append(" 		)");
                // Rows with Reverse_YN = 'Y' can also match through Reverse_Pair against the same
                // four patterns. This lets one stored row serve the pair in both directions.
                SqlQry.Append(" 	OR (");
                SqlQry.Append(" 		(Reverse_YN = 'Y')");
                SqlQry.Append(" 		AND (");
                SqlQry.Append(" 			Reverse_Pair IN (");
                SqlQry.Append("										@Currency_Pair");
                SqlQry.Append(" 										,@Deposit_Currency + ' - ANY'");
                SqlQry.Append(" 										,'ANY - ' + @Alternate_Currency");
                SqlQry.Append(" 										,'ANY - ANY'");
                SqlQry.Append(" 										)");
                SqlQry.Append(" 			)");
                SqlQry.Append(" 		)");
                SqlQry.Append(" 	)");
                // @T_Date is sent as culture-independent yyyyMMdd text, which the server converts
                // the same way under any date format setting. Only the date part is compared.
                SqlQry.Append(" AND CONVERT(date, Transaction_Date) = CONVERT(date, @T_Date)");
                // @Tenor is converted and uppercased before the comparison, while @Tenor_Code is
                // compared exactly as passed against the uppercased column.
                SqlQry.Append(" AND UPPER(Tenor_Code) IN (");
                SqlQry.Append(" 	UPPER(CONVERT(NVARCHAR, @Tenor))");
                SqlQry.Append(" 	,@Tenor_Code");
                SqlQry.Append(" 	)");
                SqlQry.Append(" AND Active_YN = 'Y'");
                // When the flag is exactly 'YES', Misc1 must equal 'T + ' followed by the
                // settlement days; for example DR_Settlement_Days '2' requires Misc1 'T + 2'. Any
                // other flag compares Misc1 with itself, which keeps every row whose Misc1 is not
                // NULL.
                SqlQry.Append(" AND Misc1 = CASE @DCDDEN_CheckValueDaysForDateLookUP");
                SqlQry.Append(" 	WHEN 'YES'");
                SqlQry.Append(" 		THEN 'T + ' + CONVERT(NVARCHAR, @DR_Settlement_Days)");
                SqlQry.Append(" 	ELSE Misc1");
                SqlQry.Append(" 	END");
                // Rows for the given entity and rows for entity 0 both qualify.
                SqlQry.Append(" AND DL_Entity_Id IN (");
                SqlQry.Append(" 	@EntityId");
                SqlQry.Append(" 	,0");
                SqlQry.Append(" 	)");

                paraArr[0] = Con.GetINParameter("@Alternate_Currency", Alternate_Currency, DbType.String);
                // Only the date is sent, as invariant yyyyMMdd text; for example 5 March 2024
                // becomes '20240305'. Any time of day in T_date is dropped.
                paraArr[1] = Con.GetINParameter("@T_Date", T_date.ToString("yyyyMMdd", CultureInfo.InvariantCulture), DbType.String);
                paraArr[2] = Con.GetINParameter("@Tenor", Tenor, DbType.String);
                paraArr[3] = Con.GetINParameter("@Tenor_Code", TenorCode, DbType.String);
                paraArr[4] = Con.GetINParameter("@DCDDEN_CheckValueDaysForDateLookUP", DCDDEN_CheckValueDaysForDateLookUP, DbType.String);
                paraArr[5] = Con.GetINParameter("@DR_Settlement_Days", DR_Settlement_Days, DbType.String);
                paraArr[6] = Con.GetINParameter("@EntityId", EntityId, DbType.String);
                paraArr[7] = Con.GetINParameter("@Deposit_Currency", Deposit_Currency, DbType.String);
                // The full pair is joined from the two currencies with ' - ' between them, which
                // matches the 'X - Y' form of the wildcard patterns built in the query.
                paraArr[8] = Con.GetINParameter("@Currency_Pair", Deposit_Currency + " - " + Alternate_Currency, DbType.String);
                result = Con.GetDataTable(SqlQry.ToString(), paraArr);
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'GetDateLookUpCount' " + (e.InnerException != null ? e.InnerException.ToString() : e.ToString()));
                throw new PelroRioServiceException(e);
            }
            finally
            {
                SqlQry = null;
            }

            return result;
        }

        /// <summary>
        /// getVSFMDates
        /// </summary>
        /// <param name="Deposit_Currency"></param>
        /// <param name="Alternate_Currency"></param>
        /// <param name="T_date"></param>
        /// <param name="Tenor"></param>
        /// <param name="DCDDEN_CheckValueDaysForDateLookUP"></param>
        /// <param name="DR_Settlement_Days"></param>
        /// <returns> DataTable</returns>
        internal DataTable getVSFMDates(string Deposit_Currency, string Alternate_Currency, DateTime T_date, string Tenor, string TenorCode, string DCDDEN_CheckValueDaysForDateLookUP, string DR_Settlement_Days, string EntityId)
        {
            // Returns at most one Date_Lookup row, holding its deposit, spot, fixing and maturity
            // dates plus a constant DateLookUpYN of 'Y'. The table is empty when nothing matches.
            // The filters are the same as in GetDateLookUpCount.
            DataTable result = new DataTable();
            StringBuilder SqlQry = null;
            IDbDataParameter[] paraArr = new IDbDataParameter[9];
            try
            {
                SqlQry = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // TOP 1 keeps only the best-ranked match under the ORDER BY at the end of the
                // query.
                SqlQry.Append(" SELECT TOP 1 Deposit_Date, Spot_Date, Fixing_Date, Maturity_Date, 'Y' AS DateLookUpYN");
                SqlQry.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Date_Lookup WITH (NOLOCK)");
                SqlQry.Append(" WHERE (");
                SqlQry.Append(" 	Pair_Code IN (");
                SqlQry.Append(" 	           @Currency_Pair");
                SqlQry.Append(" 		      ,@Deposit_Currency + ' - ANY' ");
                SqlQry.Append(" 		      ,'ANY - ' + @Alternate_Currency ");
                SqlQry.Append(" 		      ,'ANY - ANY'");
                SqlQry.Append(" 		     )");
                SqlQry.Append(" 	OR (");
                SqlQry.Append(" 		(Reverse_YN = 'Y')");
                SqlQry.Append(" 		AND (");
                SqlQry.Append(" 			Reverse_Pair IN (");
                SqlQry.Append(" 				          @Currency_Pair");
                SqlQry.Append(" 				         ,@Deposit_Currency + ' - ANY' ");
                SqlQry.Append(" 				         ,'ANY - ' + @Alternate_Currency ");
                SqlQry.Append(" 				         ,'ANY - ANY'");
                SqlQry.Append(" 				      )");
                SqlQry.Append(" 			)");
                SqlQry.Append(" 		)");
                SqlQry.Append(" 	)");
                // Only the date parts are compared; @T_Date arrives as yyyyMMdd text, as explained
                // in GetDateLookUpCount.
                SqlQry.Append(" AND CONVERT(date, Transaction_Date) = CONVERT(date, @T_Date)");
                SqlQry.Append(" AND Active_YN = 'Y'");
                SqlQry.Append(" AND UPPER(Tenor_Code) IN (");
                SqlQry.Append(" 	 UPPER(CONVERT(NVARCHAR, @Tenor))");
                SqlQry.Append(" 	 ,@Tenor_Code");
                SqlQry.Append(" 	 )");
                SqlQry.Append(" AND Misc1 = CASE @DCDDEN_CheckValueDaysForDateLookUP");
                SqlQry.Append(" 	WHEN 'YES'");
                SqlQry.Append(" 		THEN 'T + ' + CONVERT(NVARCHAR, @DR_Settlement_Days)");
                SqlQry.Append(" 	ELSE Misc1");
                SqlQry.Append(" 	END");
                SqlQry.Append(" AND DL_Entity_Id IN (");
                SqlQry.Append(" 	 @EntityId");
                SqlQry.Append(" 	 ,0");
                SqlQry.Append(" 	)");
                // Selection_Priority is compared as a number, so '10' ranks above '9', and the
                // highest priority wins. Ties go to the lowest Pair_Type in sort order. A priority
                // value that cannot be converted to INT makes the query fail.
                SqlQry.Append(" ORDER BY CONVERT(INT, Selection_Priority) DESC, Pair_Type");

                paraArr[0] = Con.GetINParameter("@Alternate_Currency", Alternate_Currency, DbType.String);
                // The date is sent as invariant yyyyMMdd text, the same way GetDateLookUpCount
                // sends it.
                paraArr[1] = Con.GetINParameter("@T_Date", T_date.ToString("yyyyMMdd", CultureInfo.InvariantCulture), DbType.String);
                paraArr[2] = Con.GetINParameter("@Tenor", Tenor, DbType.String);
                paraArr[3] = Con.GetINParameter("@Tenor_Code", TenorCode, DbType.String);
                paraArr[4] = Con.GetINParameter("@DCDDEN_CheckValueDaysForDateLookUP", DCDDEN_CheckValueDaysForDateLookUP, DbType.String);
                paraArr[5] = Con.GetINParameter("@DR_Settlement_Days", DR_Settlement_Days, DbType.String);
                paraArr[6] = Con.GetINParameter("@EntityId", EntityId, DbType.String);
                paraArr[7] = Con.GetINParameter("@Deposit_Currency", Deposit_Currency, DbType.String);
                paraArr[8] = Con.GetINParameter("@Currency_Pair", Deposit_Currency + " - " + Alternate_Currency, DbType.String);
                result = Con.GetDataTable(SqlQry.ToString(), paraArr);
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'getVSFMDates' " + (e.InnerException != null ? e.InnerException.ToString() : e.ToString()));
                throw new PelroRioServiceException(e);
            }
            finally
            {
                SqlQry = null;
            }

            return result;
        }

        /// <summary>
        /// DB_getHOLDate
        /// </summary>
        /// <returns> DateTime</returns>
        internal DateTime DB_getHOLDate()
        {
            // Returns the latest holiday date stored in HolidayCalendar across all currencies,
            // with the time part removed.
            DateTime result;
            StringBuilder SqlQry = null;
            try
            {
                SqlQry = new StringBuilder();
                DataTable dt = new DataTable();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // MAX returns one row even when the table is empty; in that case its value is
                // NULL.
                SqlQry.Append("Select MAX(CONVERT(date, HolidayDate)) FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar WITH (NOLOCK)");

                // Reads the single aggregate cell. When the calendar is empty that cell is DBNull,
                // Convert.ToDateTime throws, and the catch below rethrows the error as
                // PelroRioServiceException.
                result = Convert.ToDateTime(Con.GetDataTable(SqlQry.ToString()).Rows[0][0]);

            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getHOLDate' " + (e.InnerException != null ? e.InnerException.ToString() : e.ToString()));
                throw new PelroRioServiceException(e);
            }
            finally
            {
                SqlQry = null;
            }

            return result;
        }

        /// <summary>
        /// DB_getGCCAssetDef for GCC Currency
        /// </summary>
        /// <param name="Currency"></param>
        /// <returns></returns>
        internal string DB_getGCCAssetDef(string Currency)
        {
            // Returns the GCC column of AssetDef for a currency, or "" when the column, the
            // currency row or the value is missing.
            StringBuilder SqlQry = null;
            DataTable assetDef;
            IDbDataParameter[] paraArr = new IDbDataParameter[1];
            try
            {
                SqlQry = new StringBuilder();
                assetDef = new DataTable();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The parameter is built before the query text; only its name has to match @Code
                // in the text.
                paraArr[0] = Con.GetINParameter("@Code", Currency, DbType.String);
                //to check wheter GCC column exist in assetDef table or not
                SqlQry.AppendLine("IF EXISTS(SELECT *  FROM " + PELRORIO_DBN.Instance().DefinitionDBName + ".INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'assetDef' and column_name = 'GCC')");
                SqlQry.AppendLine("Begin select GCC From " + PELRORIO_DBN.Instance().DefinitionDBName + "..assetDef WITH (NOLOCK) where Code = @Code End ");
                // When the GCC column does not exist, this branch returns one row holding an empty
                // string. Callers therefore get "" both when the column is absent and when the
                // value is blank.
                SqlQry.AppendLine("Else Begin select '' End");
                assetDef = Con.GetDataTable(SqlQry.ToString(), paraArr);

                if (assetDef != null)
                {
                    if (assetDef.Rows.Count > 0)
                    {
                        // Only the first row is read. A DBNull value turns into "" through
                        // ToString.
                        return string.IsNullOrEmpty(assetDef.Rows[0][0].ToString()) ? "" : assetDef.Rows[0][0].ToString();
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }

            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getGCCAssetDef' " + (e.InnerException != null ? e.InnerException.ToString() : e.ToString()));
                throw new PelroRioServiceException(e);
            }
            finally
            {
                SqlQry = null;
            }
        }

        /// <summary>
        /// DB_isDateModeExist
        /// </summary>
        /// <param name="DateMode"></param>
        /// <returns></returns>
        internal bool DB_isDateModeExist(string DateMode, string EntityID, string ProductID)
        {
            // Returns true when NetQEN_HolidaySettings has at least one row for the given date
            // mode, entity and product, and false otherwise.
            StringBuilder SqlQry = null;
            DataTable dateCount;
            IDbDataParameter[] paraArr = new IDbDataParameter[3];
            try
            {
                SqlQry = new StringBuilder();
                dateCount = new DataTable();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                paraArr[0] = Con.GetINParameter("@dateMode", DateMode, DbType.String);
                paraArr[1] = Con.GetINParameter("@EntityID", EntityID, DbType.String);
                paraArr[2] = Con.GetINParameter("@ProductID", ProductID, DbType.String);
                // Each filter is an exact match. Unlike DB_getHolidaySetting, this query does not
                // treat a blank entity or product as a wildcard.
                SqlQry.Append("Select  COUNT(DateMode) as DateCount FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NetQEN_HolidaySettings WITH (NOLOCK) where DateMode = @dateMode and Entityid = @EntityID and Product_id = @ProductID");
                dateCount = Con.GetDataTable(SqlQry.ToString(), paraArr);

                if (dateCount != null)
                {
                    if (dateCount.Rows.Count > 0)
                    {
                        // COUNT always yields a row, so in practice the result depends only on
                        // whether this count is 0. Any count above 0, including duplicates, gives
                        // true.
                        if (Convert.ToInt32(dateCount.Rows[0][0]) == 0)
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_isDateModeExist' " + (e.InnerException != null ? e.InnerException.ToString() : e.ToString()));
                throw new PelroRioServiceException(e);
            }
            finally
            {
                SqlQry = null;
            }
        }

        /// <summary>
        /// DB_getHolidaySetting
        /// </summary>
        /// <param name="dateMode"></param>
        /// <returns></returns>
        internal DataTable DB_getHolidaySetting(string dateMode, string Product_ID, string Entity_Id)
        {
            // Returns the holiday flags and roll directions that apply to a date mode for an
            // entity and product. Blank entity or product values act as wildcards, so several rows
            // can come back.
            DataTable result = new DataTable();
            StringBuilder SqlQry = null;
            IDbDataParameter[] paraArr = new IDbDataParameter[3];
            try
            {
                SqlQry = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SqlQry.AppendLine(" SELECT DCY_HOL,  ACY_HOL,  LCY_HOL,  HCY_HOL, LCY_WeekEnd_HOL,  WeekEnd_Direction,  Direction,GCY_HOL,  USD_HOL,  MonthEnd_direction, GCY_IN_Deal_Pair_HOL, DCD_HOL, VOL_HOL, DCY_NDF_HOL, ACY_NDF_HOL, OptionCut_Ccy_HOL");
                SqlQry.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NetQEN_HolidaySettings WITH (NOLOCK) where DateMode = @dateMode");
                // A row with a NULL or blank EntityId compares '' with '' and always matches. A
                // row with an entity must equal @EntityId. Example: with entity '5', rows for
                // entity 5 or a blank entity match, and rows for entity 6 do not.
                SqlQry.AppendLine(" and COALESCE(EntityId, '') = (CASE WHEN COALESCE(EntityId, '') = '' THEN '' ELSE @EntityId END)");
                // The CASE gives four outcomes. If @ProductID is blank, every row matches because
                // it compares with itself or with ''. If @ProductID is set, rows with a blank
                // product match, and rows with a product must equal @ProductID. Example: product
                // '12' keeps blank and 12 rows and drops 13.
                SqlQry.AppendLine("  AND COALESCE(Product_ID, '') = (CASE WHEN @ProductID = '' AND COALESCE(CONVERT(NVARCHAR(50), Product_ID), '') = '' THEN '' WHEN @ProductID = '' AND COALESCE(CONVERT(NVARCHAR(50), Product_ID), '') <> '' THEN COALESCE(CONVERT(NVARCHAR(50), Product_ID), '') WHEN @ProductID <> '' AND COALESCE(CONVERT(NVARCHAR(50), Product_ID), '') = '' THEN COALESCE(CONVERT(NVARCHAR(50), Product_ID), '') WHEN @ProductID <> '' THEN @ProductID  END)");

                paraArr[0] = Con.GetINParameter("@dateMode", dateMode, DbType.String);
                paraArr[1] = Con.GetINParameter("@ProductID", Product_ID, DbType.String);
                paraArr[2] = Con.GetINParameter("@EntityId", Entity_Id, DbType.String);
                result = Con.GetDataTable(SqlQry.ToString(), paraArr);
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getHolidaySetting' " + (e.InnerException != null ? e.InnerException.ToString() : e.ToString()));
                throw new PelroRioServiceException(e);
            }
            finally
            {
                SqlQry = null;
            }

            return result;
        }

        /// <summary>
        /// DB_getHolidayWeekdayForGCC
        /// </summary>
        /// <param name="currency"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
        internal DataTable DB_getHolidayWeekdayForGCC(string currency, string startdate, string enddate)
        {
            // Returns the holidays of one currency between two dates, inclusive, with each date's
            // weekday name, ordered by date.
            DataTable result = new DataTable();
            StringBuilder SqlQry = null;
            IDbDataParameter[] paraArr = new IDbDataParameter[3];
            try
            {
                SqlQry = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                paraArr[0] = Con.GetINParameter("@Currency", currency, DbType.String);
                // Both bounds are sent as text from Core_Date.PelroRioDate. Style 106 is the SQL
                // Server 'dd mon yyyy' format, and the CONVERT calls reduce each bound to a date
                // before comparison.
                paraArr[1] = Con.GetINParameter("@TradeDate", Core_Date.PelroRioDate(startdate), DbType.String);
                paraArr[2] = Con.GetINParameter("@TempEndHOLDate", Core_Date.PelroRioDate(enddate), DbType.String);

                // DATENAME returns the weekday in the language of the database session.
                SqlQry.AppendLine("SELECT HolidayCcy, HolidayDate , DATENAME(WEEKDAY,HolidayDate) as Weekday FROM " + PELRORIO_DBN.Instance().DefinitionDBName + " ..HolidayCalendar WITH (NOLOCK) ");
                // IN holds a single parameter, so exactly one currency code is matched.
                SqlQry.AppendLine("WHERE HolidayCcy IN (@Currency) ");
                // BETWEEN includes both bounds, so holidays that fall on the start date or the end
                // date are returned.
                SqlQry.AppendLine("AND HolidayDate BETWEEN CONVERT(date,CONVERT(VARCHAR(25), @TradeDate, 106)) AND CONVERT(date,CONVERT(VARCHAR(25), @TempEndHOLDate, 106))");
                SqlQry.AppendLine("ORDER BY CONVERT(date, CONVERT(VARCHAR(25), HolidayDate, 106))");
                result = Con.GetDataTable(SqlQry.ToString(),paraArr);
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getHolidayWeekdayForGCC' " + (e.InnerException != null ? e.InnerException.ToString() : e.ToString()));
                throw new PelroRioServiceException(e);
            }
            finally
            {
                SqlQry = null;
            }

            return result;
        }

        /// <summary>
        /// DB_getHolidayAsset
        /// </summary>
        /// <param name="Currency"></param>
        /// <returns></returns>
        internal string DB_getHolidayAsset(string Currency)
        {
            // Returns the weekday names that AssetDef marks as fixed holidays for a currency, each
            // in single quotes and followed by a comma. It returns "" when no row exists or no day
            // is flagged.
            StringBuilder SqlQry = null;
            DataTable assetDef;
            IDbDataParameter[] paraArr = new IDbDataParameter[1];
            try
            {
                SqlQry = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // In these literals each doubled quote yields one quote character. Worked example:
                // Friday and Saturday flagged gives 'FRIDAY','SATURDAY', with a trailing comma. No
                // flags gives an empty string, and NULL flags count as 0.
                SqlQry.AppendLine("SELECT (CASE WHEN COALESCE(FixedHolidayMonday,0) = 1 THEN '''MONDAY'',' ELSE '' END) + '' + ");
                SqlQry.AppendLine("(CASE WHEN COALESCE(FixedHolidayTuesday,0) = 1 THEN '''TUESDAY'',' ELSE '' END) + '' + ");
                SqlQry.AppendLine("(CASE WHEN COALESCE(FixedHolidayWednesday,0) = 1 THEN '''WEDNESDAY'',' ELSE '' END) + '' + ");
                SqlQry.AppendLine("(CASE WHEN COALESCE(FixedHolidayThursday,0) = 1 THEN '''THURSDAY'',' ELSE '' END) + '' + ");
                SqlQry.AppendLine("(CASE WHEN COALESCE(FixedHolidayFriday,0) = 1 THEN '''FRIDAY'',' ELSE '' END) + '' + ");
                SqlQry.AppendLine("(CASE WHEN COALESCE(FixedHolidaySaturday,0) = 1 THEN '''SATURDAY'',' ELSE '' END) + '' + ");
                SqlQry.AppendLine("(CASE WHEN COALESCE(FixedHolidaySunday,0) = 1 THEN '''SUNDAY'',' ELSE '' END) as holidayAsset ");
                SqlQry.AppendLine("FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef with(NOLOCK) where Code = @Currency");

                paraArr[0] = Con.GetINParameter("@Currency", Currency, DbType.String);
                assetDef = Con.GetDataTable(SqlQry.ToString(), paraArr);
                if(assetDef != null)
                {
                    if(assetDef.Rows.Count>0)
                    {
                        // Only the first row is read; a currency code that is missing from
                        // AssetDef gives "".
                        return string.IsNullOrEmpty(assetDef.Rows[0][0].ToString()) ? "" : assetDef.Rows[0][0].ToString();
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
               

            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getHolidayAsset' " + (e.InnerException != null ? e.InnerException.ToString() : e.ToString()));
                throw new PelroRioServiceException(e);
            }
            finally
            {
                SqlQry = null;
            }
        }

        /// <summary>
        /// DB_getHolidayCalenderForGCC
        /// </summary>
        /// <param name="LeftCurrency"></param>
        /// <param name="EntityID"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        internal DataTable DB_getHolidayCalenderForGCC(string LeftCurrency, string rightCurrency, string EntityID, string date)
        {
            // Returns the distinct holidays of two currencies for one entity, from the given date
            // to 90 days after it, both ends included.
            DataTable result = new DataTable();
            StringBuilder SqlQry = null;
            IDbDataParameter[] paraArr = new IDbDataParameter[4];
            try
            {
                SqlQry = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                paraArr[0] = Con.GetINParameter("@leftCurrency", LeftCurrency, DbType.String);
                paraArr[1] = Con.GetINParameter("@EntityID", EntityID, DbType.String);
                // The date text is passed through Core_Date.PelroRioDate before being sent. The
                // server then converts it to a date for the comparisons below.
                paraArr[2] = Con.GetINParameter("@date", Core_Date.PelroRioDate(date), DbType.String);
                paraArr[3] = Con.GetINParameter("@rightCurrency", rightCurrency, DbType.String);

                SqlQry.AppendLine("SELECT DISTINCT HolidayCcy as T_HolidayCcy, HolidayDate as T_HolidayDate FROM " + PELRORIO_DBN.Instance().DefinitionDBName + " ..HolidayCalendar WITH (NOLOCK) ");
                SqlQry.AppendLine("WHERE HolidayCcy in ( @leftCurrency, @rightCurrency ) and ");
                // Only holidays recorded for the given entity are returned.
                SqlQry.AppendLine("@EntityID  = Entity_ID and ");
                // Both sides are reduced to a date. Worked example: a start of 1 January keeps
                // holidays from 1 January up to and including 1 April, since DATEADD adds 90 days.
                SqlQry.AppendLine("CONVERT(DATE,HolidayDate) >= CONVERT(DATE,@date) and ");
                SqlQry.AppendLine("CONVERT(DATE, HolidayDate) <= CONVERT(DATE, DATEADD(DD, 90, @date))");

                result = Con.GetDataTable(SqlQry.ToString(), paraArr);
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getHolidayCalenderForGCC' " + (e.InnerException != null ? e.InnerException.ToString() : e.ToString()));
                throw new PelroRioServiceException(e);
            }
            finally
            {
                SqlQry = null;
            }

            return result;
        }

        /// <summary>
        /// DB_getHolidayCalender
        /// </summary>
        /// <param name="DepoCcy"></param>
        /// <param name="AltCcy"></param>
        /// <param name="LocalCcy"></param>
        /// <param name="GlobalCcy"></param>
        /// <param name="Home_LocalCcy"></param>
        /// <param name="DCDCcy"></param>
        /// <param name="OptionCutCcy"></param>
        /// <param name="VOLCcy"></param>
        /// <param name="TradeDate"></param>
        /// <param name="TempEndHOLDate"></param>
        /// <param name="USDHoliday"></param>
        /// <param name="isVolsurf"></param>
        /// <returns></returns>
        internal DataTable DB_getHolidayCalender(string DepoCcy, string AltCcy, string LocalCcy, string GlobalCcy, string Home_LocalCcy, string DCDCcy, string OptionCutCcy, string VOLCcy, string TradeDate, string TempEndHOLDate, string USDHoliday, bool isVolsurf)
        {
            // Returns the holidays of up to eight currencies within a trade-date window, ordered
            // by date. A caller can pass the same code in several slots; duplicates in the IN list
            // do no harm.
            StringBuilder SqlQry = null;
            IDbDataParameter[] paraArr = new IDbDataParameter[10];
            /*  Passing Parameters */
            try
            {
                SqlQry = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SqlQry.AppendLine("SELECT HolidayCcy,HolidayDate FROM " + PELRORIO_DBN.Instance().DefinitionDBName + " ..HolidayCalendar WITH (NOLOCK) ");
                // Each role (deposit, alternate, local, global, home local, DCD, option cut, vol)
                // has its own parameter. Null or blank currencies simply match no rows.
                SqlQry.AppendLine("WHERE HolidayCcy IN (@DepoCcy, @AltCcy, @LocalCcy, @GlobalCcy, @Home_LocalCcy, @DCDCcy, @OptionCutCcy, @VOLCcy)");
                // Exactly "N" removes USD holidays even when USD is one of the eight currencies;
                // any other value keeps them. A null USDHoliday throws here, and the catch wraps
                // it.
                if (USDHoliday.Equals("N"))
                {
                    SqlQry.AppendLine("AND HolidayCcy NOT IN ('USD')");
                }
                // In the volsurf branch HolidayDate is compared as stored against the date bounds.
                // The other branch first reduces HolidayDate to a date, so a time of day stored on
                // an end-date holiday cannot push it out of range. Both branches include both
                // bounds.
                if (isVolsurf)
                {
                    SqlQry.AppendLine("AND HolidayDate BETWEEN CONVERT(date,CONVERT(VARCHAR(25), @TradeDate, 106)) AND CONVERT(date,CONVERT(VARCHAR(25), @TempEndHOLDate, 106))");
                }
                else
                {
                    SqlQry.AppendLine(" AND CONVERT(DATE, CONVERT(VARCHAR(25), HolidayDate, 106)) >= CONVERT(DATE,CONVERT(VARCHAR(25), @TradeDate, 106)) ");
                    SqlQry.AppendLine(" AND CONVERT(DATE, CONVERT(VARCHAR(25), HolidayDate, 106)) <= CONVERT(DATE,CONVERT(VARCHAR(25), @TempEndHOLDate, 106)) ");
                }
                SqlQry.AppendLine("ORDER BY CONVERT(date, CONVERT(VARCHAR(25), HolidayDate, 106))");

                paraArr[0] = Con.GetINParameter("@DepoCcy", DepoCcy, DbType.String);
                paraArr[1] = Con.GetINParameter("@AltCcy", AltCcy, DbType.String);
                paraArr[2] = Con.GetINParameter("@LocalCcy", LocalCcy, DbType.String);
                paraArr[3] = Con.GetINParameter("@GlobalCcy", GlobalCcy, DbType.String);
                paraArr[4] = Con.GetINParameter("@Home_LocalCcy", Home_LocalCcy, DbType.String);
                paraArr[5] = Con.GetINParameter("@DCDCcy", DCDCcy, DbType.String);
                paraArr[6] = Con.GetINParameter("@OptionCutCcy", OptionCutCcy, DbType.String);
                paraArr[7] = Con.GetINParameter("@VOLCcy", VOLCcy, DbType.String);
                paraArr[8] = Con.GetINParameter("@TradeDate", Core_Date.PelroRioDate(TradeDate), DbType.String);
                paraArr[9] = Con.GetINParameter("@TempEndHOLDate", Core_Date.PelroRioDate(TempEndHOLDate), DbType.String);

                // Returning inside the try still runs the finally block. Errors from the query are
                // logged and wrapped before they reach the caller.
                return Con.GetDataTable(SqlQry.ToString(), paraArr);
                
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getHolidayCalender' " + (e.InnerException != null ? e.InnerException.ToString() : e.ToString()));
                throw new PelroRioServiceException(e);
            }
            finally
            {
                SqlQry = null;
            }
        }

        /// <summary>
        /// DB_getCcy_WD
        /// </summary>
        /// <param name="Ccy"></param>
        /// <returns></returns>
        internal string DB_getCcy_WD(string Ccy)
        {
            // Returns the fixed weekday holidays of a currency as quoted names separated by
            // commas, or "" when no AssetDef row exists or no flag is set.
            StringBuilder SqlQry = null;
            DataTable assetDef;
            IDbDataParameter[] paraArr = new IDbDataParameter[1];

            /*  Passing Parameters */
            try
            {
                SqlQry = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Worked example: Friday and Saturday flagged gives 'FRIDAY','SATURDAY', with a
                // trailing comma from the Saturday term. Saturday and Sunday flagged gives
                // 'SATURDAY','SUNDAY'. Only the Sunday term is written without a comma.
                SqlQry.AppendLine("SELECT");
                SqlQry.AppendLine("(CASE WHEN COALESCE(FixedHolidayMonday, 0) = 1 THEN '''MONDAY'',' ELSE '' END) + '' +");
                SqlQry.AppendLine("(CASE WHEN COALESCE(FixedHolidayTuesday, 0) = 1 THEN '''TUESDAY'',' ELSE '' END) + '' +");
                SqlQry.AppendLine("(CASE WHEN COALESCE(FixedHolidayWednesday, 0) = 1 THEN '''WEDNESDAY'',' ELSE '' END) + '' +");
                SqlQry.AppendLine("(CASE WHEN COALESCE(FixedHolidayThursday, 0) = 1 THEN '''THURSDAY'',' ELSE '' END) + '' +");
                SqlQry.AppendLine("(CASE WHEN COALESCE(FixedHolidayFriday, 0) = 1 THEN '''FRIDAY'',' ELSE '' END) + '' +");
                SqlQry.AppendLine("(CASE WHEN COALESCE(FixedHolidaySaturday, 0) = 1 THEN '''SATURDAY'',' ELSE '' END) + '' +");
                // To avoid the last , symbol to be added when all the days are NULL/0 and the HO count is zero , CR0031168 INTRODUCTION OF MIDDLE-EAST MARKET'
                SqlQry.AppendLine("(CASE WHEN COALESCE(FixedHolidaySunday, 0) = 1 THEN '''SUNDAY''' ELSE '' END) ");
                SqlQry.AppendLine("FROM "+ PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef WITH (NOLOCK)");
                SqlQry.AppendLine("WHERE Code = @Ccy");

                paraArr[0] = Con.GetINParameter("@Ccy", Ccy, DbType.String);
                assetDef = Con.GetDataTable(SqlQry.ToString(), paraArr);
                if(assetDef != null)
                {
                    if(assetDef.Rows.Count>0)
                    {
                        // The first row's single column is returned. A DBNull value becomes ""
                        // through ToString.
                        return string.IsNullOrEmpty(assetDef.Rows[0][0].ToString()) ? "" : assetDef.Rows[0][0].ToString();
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getCcy_WD' " + (e.InnerException != null ? e.InnerException.ToString() : e.ToString()));
                throw new PelroRioServiceException(e);
            }
            finally
            {
                SqlQry = null;
            }
        }

        /// <summary>
        /// DB_getOptionCutCcy
        /// </summary>
        /// <param name="OptionCut"></param>
        /// <returns></returns>
        internal string DB_getOptionCutCcy(string OptionCut)
        {
            // Returns the default holiday currency set for an option cut, or "" when the cut is
            // unknown or has no value.
            StringBuilder SqlQry = null;
            DataTable assetDef;

            /*  Passing Parameters */
            IDbDataParameter[] paraArr = new IDbDataParameter[1];
            try
            {
                SqlQry = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Only the first matching Option_Cut row is used if several share the same cut
                // name.
                SqlQry.AppendLine("SELECT Default_Holiday_Ccy ");
                SqlQry.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Option_Cut WITH (NOLOCK)");
                SqlQry.AppendLine("WHERE Option_Cut = @OptionCut");
                paraArr[0] = Con.GetINParameter("@OptionCut", OptionCut, DbType.String);
                assetDef = Con.GetDataTable(SqlQry.ToString(), paraArr);
                if (assetDef != null)
                {
                    if (assetDef.Rows.Count > 0)
                    {

                        return string.IsNullOrEmpty(assetDef.Rows[0][0].ToString()) ? "" : assetDef.Rows[0][0].ToString();
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }

            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getOptionCutCcy' " + (e.InnerException != null ? e.InnerException.ToString() : e.ToString()));
                throw new PelroRioServiceException(e);
            }
            finally
            {
                SqlQry = null;
            }
        }

        /// <summary>
        /// DB_getCcyNDF
        /// </summary>
        /// <param name="Currency"></param>
        /// <returns></returns>
        internal string DB_getCcyNDF(string Currency)
        {
            // Returns the NDF flag from AssetDef for a currency. A NULL or blank flag becomes 'N',
            // and a currency with no AssetDef row gives "".
            StringBuilder SqlQry = null;
            DataTable assetDef;

            /*  Passing Parameters */
            IDbDataParameter[] paraArr = new IDbDataParameter[1];
            try
            {
                SqlQry = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The COALESCE and CASE together map NULL and '' to 'N', so callers only see 'N',
                // a stored value, or "" when there is no row at all.
                SqlQry.AppendLine("SELECT (CASE WHEN COALESCE(AD_NDF_YN, '')  = '' THEN 'N' ELSE AD_NDF_YN END) ");
                SqlQry.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef WITH (NOLOCK)");
                SqlQry.AppendLine("WHERE Code = @Currency");

                paraArr[0] = Con.GetINParameter("@Currency", Currency, DbType.String);
                assetDef = Con.GetDataTable(SqlQry.ToString(), paraArr);
                if (assetDef != null)
                {
                    if (assetDef.Rows.Count > 0)
                    {
                        return string.IsNullOrEmpty(assetDef.Rows[0][0].ToString()) ? "" : assetDef.Rows[0][0].ToString();
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }

            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getCcyNDF' " + (e.InnerException != null ? e.InnerException.ToString() : e.ToString()));
                throw new PelroRioServiceException(e);
            }
            finally
            {
                SqlQry = null;
            }
        }

        /// <summary>
        /// DB_GetProductIDForProductName
        /// </summary>
        /// <param name="productName"></param>
        /// <returns></returns>
        internal string DB_GetProductIDForProductName(string productName)
        {
            // Returns the Product_Id of the first product whose code equals the given name, or ""
            // when none matches.
            StringBuilder SqlQry = null;
            DataTable productTable;
            string result = string.Empty;
            /*  Passing Parameters */
            IDbDataParameter[] paraArr = new IDbDataParameter[1];
            try
            {
                SqlQry = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SqlQry.AppendLine("SELECT Product_Id ");
                SqlQry.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class With (nolock) ");
                SqlQry.AppendLine("WHERE Product_Code = @productName");
                paraArr[0] = Con.GetINParameter("@productName", productName, DbType.String);
                // The table returned here is read directly, without the null test the other string
                // lookups use.
                productTable = (Con.GetDataTable(SqlQry.ToString(),paraArr));
                if (productTable.Rows.Count > 0)
                {
                    // A DBNull Product_Id turns into "" through ToString, the same result as no
                    // match.
                    result = productTable.Rows[0][0].ToString();
                }
                else
                {
                    result = "";
                }
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetProductIDForProductName' " + (e.InnerException != null ? e.InnerException.ToString() : e.ToString()));
                throw new PelroRioServiceException(e);
            }
            finally
            {
                SqlQry = null;
            }

            return result;
        }
    }
}
