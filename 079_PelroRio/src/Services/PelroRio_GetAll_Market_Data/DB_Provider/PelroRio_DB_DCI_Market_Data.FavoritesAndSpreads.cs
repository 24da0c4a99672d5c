/*
 * Reads pricing and publishing reference data for the market-data service from the common,
 * definition, customer, deal and rates databases, and returns it as DataTables, strings or a flag.
 * Each method that runs a query follows one pattern: it builds SQL text in the shared SQL member,
 * gets an accessor for one named database into oConn, binds its inputs as string parameters, runs
 * the query, and clears both members in finally so neither carries a value into the next call.
 * Database names come from the PELRORIO_DBN instance and prefix tables in other databases, while
 * unprefixed tables resolve in the accessor's own database. The methods do not depend on each
 * other, except that DB_Get_Publish_Dir_fileDetails hands its date to fillGrid, and any exception
 * is rethrown to the caller.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.PelroRio_GetAll_Market_Data.DB_Provider
{
    partial class PelroRio_DB_DCI_Market_Data
    {
        #region DB_Get_FavoriteDetails
        /// <summary>
        /// Returns the member's active favorite rows whose PF_Code is 'Pair' or 'Strike', as
        /// favorite code, value and code columns.
        /// </summary>
        public DataTable DB_Get_FavoriteDetails(string I_LoginId,string strFavoriteCode)
        {
            IDbDataParameter[] Params = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT PF_Favorite_Code,PF_Value,PF_Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Publish_Favorite WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE PF_MemberId= @I_LoginId ");
                // The whole strFavoriteCode string is bound as one parameter, so the IN list holds
                // that single value rather than a list split from it.
                SQL.AppendLine(" AND PF_Favorite_Code IN ( @strFavoriteCode ) ");
                SQL.AppendLine(" AND PF_Code in('Pair','Strike') ");
                SQL.AppendLine(" AND PF_ActiveYN = 'Y' ");
                // Sorting on PF_Code puts every 'Pair' row ahead of every 'Strike' row, so callers
                // can read the two groups in turn.
                SQL.AppendLine(" ORDER BY PF_Code ");
                Params[0] = oConn.GetINParameter("@I_LoginId", I_LoginId, DbType.String);
                Params[1] = oConn.GetINParameter("@strFavoriteCode", strFavoriteCode, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), Params);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs whether the query succeeds or throws, so the shared members are cleared on
                // both paths.
                oConn = null;
                SQL = null;
            }
        }

        #endregion


        #region DB_Get_Latest_PublishAt
        /// <summary>
        /// Returns one row with one Published_At column holding the latest publish time in
        /// Publish_Details; because MAX is an aggregate, the row is still returned when the table
        /// is empty and then holds NULL.
        /// </summary>
        public DataTable DB_Get_Latest_PublishAt()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Published_At is converted to datetime before MAX, so the latest moment is chosen
                // in time order rather than by comparing text.
                SQL.AppendLine(" SELECT MAX(convert(datetime,Published_At)) AS Published_At FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Publish_Details  WITH (NOLOCK) ");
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
        #endregion

        #region DB_Get_Spread
        /// <summary>
        /// Returns the spread values and their Data_Type from Common_Data, with the sign and the
        /// set of rows chosen by the two flags.
        /// </summary>
        public DataTable DB_Get_Spread(string ShowNegativeSPread, string sAbsoluteSpreadPercBasedAmount)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Only the exact strings "YES" or "Y" keep the stored values; any other value,
                // including lower case or null, takes the negating branch.
                if (ShowNegativeSPread == "YES" || ShowNegativeSPread == "Y")
                {
                    SQL.AppendLine(" SELECT Data_Value,Data_Type FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data  WITH (NOLOCK) ");
                }
                else
                {
                    // Negates each value after converting it to float, so a stored 5 is returned
                    // as -5 and a stored -2 as 2.
                    SQL.AppendLine(" SELECT -1 * convert(float,Data_Value) as [Data_Value],Data_Type FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data  WITH (NOLOCK) ");
                }

                // "N" selects tier rows whose Data_Type starts with 'Publish_Spread_Tier'; any
                // other value, including null, selects rows whose Data_Type contains
                // 'Publish_spread_basis_point' anywhere.
                if (sAbsoluteSpreadPercBasedAmount == "N") {
                    SQL.AppendLine(" WHERE Data_Type LIKE 'Publish_Spread_Tier%' ");
                }
                else
                {
                    SQL.AppendLine(" WHERE Data_Type LIKE '%Publish_spread_basis_point%' ");
                }
                    
                // Sorting by Data_Type keeps tiers or basis points in the order of their type
                // names, for example Tier1 before Tier2.
                SQL.AppendLine(" ORDER BY Data_Type ");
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
        #endregion

        #region Get_Products
        /// <summary>
        /// Returns every Product_Class row, with no filter, giving the id, code, name and internal
        /// class of each product.
        /// </summary>
        public DataTable Get_Products()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT Product_Id,Product_Code,Product_Name,Internal_Product_Class FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class With(NOLOCK) ");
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
        #endregion

        #region CheckAssetOrder

        /// <summary>
        /// Returns false only when the pair's AssetOrder is exactly "Reverse"; any other value
        /// returns true, and a NULL AssetOrder turns into an empty string and so also returns true.
        /// </summary>
        public bool CheckAssetOrder(string Pair)
        {
            IDbDataParameter[] Params = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL.AppendLine(" SELECT Code,AssetOrder FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..crossdef WITH (NOLOCK) ");
                SQL.AppendLine(" WHERE code = @Pair ");
                Params[0] = oConn.GetINParameter("@Pair", Pair, DbType.String);
                // Reads the first row without checking the count, so an unknown pair raises an
                // index exception, which the catch block rethrows.
                if (oConn.GetDataTable(SQL.ToString(), Params).Rows[0]["AssetOrder"].ToString() == "Reverse") { return false; } else { return true; };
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


        #region DB_Get_Language
        /// <summary>
        /// Returns either the full language list or the Language_Id of the customers behind the
        /// given deals, depending on the first letter of the flag.
        /// </summary>
        public DataTable DB_Get_Language(string strUSECUSTOMERLEVELLANGUAGE, string DealNo)
        {
            IDbDataParameter[] Params = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Only the first character is tested, case-insensitively, so "N", "n" and "No" all
                // choose the full list; an empty flag makes Substring throw and a null one throws
                // before any query runs.
                if (strUSECUSTOMERLEVELLANGUAGE.Substring(0, 1).ToUpper() == "N")
                {
                    SQL.AppendLine(" SELECT Language_Name,Language_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Language_Master WITH (NOLOCK) ");
                }
                else
                {
                    // Customers are reached through the Deals table in the deal database: deals
                    // whose OptionId is in the list give customer ids, and those ids give
                    // languages.
                    SQL.AppendLine(" SELECT Language_Id FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails WITH (NOLOCK) ");
                    SQL.AppendLine(" WHERE CustomerID IN ( ");
                    SQL.AppendLine(" SELECT D.CustomerId FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Deals D WITH (NOLOCK) ");
                    SQL.AppendLine(" WHERE D.OptionId IN ( select * from " + PELRORIO_DBN.Instance().CommonDBName + "..ParmsToList(@DealNo,',') ) ) ");
                }

                // Colons become commas so ParmsToList can split the list, for example "101:102" is
                // bound as "101,102"; the parameter is bound in both branches, so a null DealNo
                // throws even when the full list is wanted.
                Params[0] = oConn.GetINParameter("@DealNo", DealNo.Replace(":", ","), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), Params);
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

        #region DB_Publish_Fav_Maturity

        /// <summary>
        /// Returns each 'Publish_Maturity' tenor text as Soft_Tenor together with its length in
        /// days as Hard_Mat, sorted shortest first.
        /// </summary>
        public DataTable DB_Publish_Fav_Maturity()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The last character picks the unit and the rest is the count, so "5D" gives 5,
                // "2W" gives 14, "3M" gives 90 and "1Y" gives 365; a tenor ending in any other
                // letter gets a NULL Hard_Mat.
                SQL.AppendLine(" SELECT CD.Data_Value AS 'Soft_Tenor',CASE Right(CD.Data_Value, 1) ");
                SQL.AppendLine(" WHEN 'D' THEN LEFT(RTRIM(CD.Data_Value), LEN(RTRIM(CD.Data_Value)) - 1) ");
                SQL.AppendLine(" WHEN 'W' THEN 7 * LEFT(RTRIM(CD.Data_Value), LEN(RTRIM(CD.Data_Value)) - 1) ");
                SQL.AppendLine(" WHEN 'M' THEN 30 * LEFT(RTRIM(CD.Data_Value), LEN(RTRIM(CD.Data_Value)) - 1) ");
                SQL.AppendLine(" WHEN 'Y' THEN 365 * LEFT(RTRIM(CD.Data_Value), LEN(RTRIM(CD.Data_Value)) - 1) ");
                SQL.AppendLine(" END Hard_Mat ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data CD WITH (NOLOCK) ");
                SQL.AppendLine(" WHERE CD.Data_Type = 'Publish_Maturity' ");
                // Sorting on the computed days puts "2W" (14) before "1M" (30), which sorting the
                // text would not do.
                SQL.AppendLine(" Order By Hard_Mat ");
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
        #endregion

        #region DB_Get_StrikePoints_From_CommonData
        /// <summary>
        /// Returns the 'Publish_Strike' values from Common_Data in one column named Strike.
        /// </summary>
        public DataTable DB_Get_StrikePoints_From_CommonData()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT Data_Value as 'Strike' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE Data_Type='Publish_Strike' ");
                // Converting to DECIMAL sorts the strikes as numbers rather than text, so 10 comes
                // after 9; a value that cannot be converted makes the query fail.
                SQL.AppendLine(" ORDER BY CONVERT(DECIMAL,Data_Value) ");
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
        #endregion

        #region DB_Get_Publish_Dir_fileDetails
        /// <summary>
        /// Returns the yield publish tracking rows for the given date by passing the date on to
        /// fillGrid; the result and any exception come straight from that call.
        /// </summary>
        public DataTable DB_Get_Publish_Dir_fileDetails(string publishPath, string fdate)
        {
            try
            {
                return fillGrid("", fdate);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Returns every PublishYieldTracking row published on the same calendar day as fileDate,
        /// newest first, with Yield_Published_At repeated at the front under the name relDate.
        /// </summary>
        public DataTable fillGrid(string path, string fileDate)
        {
            IDbDataParameter[] Params = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT  Yield_Published_At as relDate,*  FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..PublishYieldTracking WITH (NOLOCK) ");
                // Both sides go through datetime, an 11-character string and back to datetime,
                // which keeps only month, day and year, so rows match on the day whatever their
                // time.
                SQL.AppendLine("  WHERE CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, Yield_Published_At))) ");
                SQL.AppendLine("  = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME,  @fileDate ))) ");
                SQL.AppendLine(" Order by Yield_Published_At DESC ");
                // Single quotes around the date are trimmed before binding, so a quoted date
                // string is bound without its quotes; a null date is bound as null.
                Params[0] = oConn.GetINParameter("@fileDate", fileDate != null ? fileDate.Trim('\'') : fileDate, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), Params);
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

        #region DB_Get_Entity_Pair_Settlement_Details_For_Selected_Pair
        /// <summary>
        /// Returns the settlement-day settings for one pair of one entity: default debit and credit
        /// days, which T+0 to T+7 and M-0 to M-2 dates are allowed, and the option cut.
        /// </summary>
        public DataTable DB_Get_Entity_Pair_Settlement_Details_For_Selected_Pair(string I_EntityID, string I_ProductCode, string I_Mode
            , string I_Pair)
        {
            IDbDataParameter[] Params = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT cd.code [Pair_Name], cd.id [Pair_ID], etsd.etsd_default_dr_days, etsd.etsd_default_cr_days,");
                SQL.AppendLine("  ETSD_TPlus0_Allowed_YN,");
                SQL.AppendLine("  ETSD_TPlus1_Allowed_YN,");
                SQL.AppendLine("   ETSD_TPlus2_Allowed_YN,");
                SQL.AppendLine("   ETSD_TPlus3_Allowed_YN,");
                SQL.AppendLine("  ETSD_TPlus4_Allowed_YN,");
                SQL.AppendLine("   ETSD_TPlus5_Allowed_YN,");
                SQL.AppendLine("   ETSD_TPlus6_Allowed_YN,");
                SQL.AppendLine("   ETSD_TPlus7_Allowed_YN,");
	            SQL.AppendLine("   etsd.etsd_mminus0_allowed_YN , etsd.etsd_mminus1_allowed_YN, etsd.etsd_mminus2_allowed_YN");
                SQL.AppendLine("    ,etsd.etsd_Option_Cut ");
                // Entity_Tradable_Settlement_Days and Product_Class have no database prefix, so
                // they are read from the common database this accessor was opened on.
                SQL.AppendLine("    FROM Entity_Tradable_Settlement_Days ETSD (NOLOCK) INNER JOIN Product_Class PC (NOLOCK) ");
                SQL.AppendLine("    ON etsd.etsd_product_id = pc.product_id ");
                SQL.AppendLine("    INNER JOIN  " + PELRORIO_DBN.Instance().DefinitionDBName + "..crossdef cd (NOLOCK) ");
                SQL.AppendLine("    ON etsd.etsd_pair_id = cd.id ");
                SQL.AppendLine("    Where etsd.etsd_entity_id = @I_EntityID ");
                SQL.AppendLine("    AND etsd.etsd_active_yn = 'Y' ");
                // The two DCX codes restrict rows to the 'DCX' internal product class; any other
                // product code, including null, uses 'DCD'.
                if (I_ProductCode == "DCXSEN" || I_ProductCode=="DCXQEN")
                {
                    SQL.AppendLine("     AND PC.internal_product_class='DCX' ");
                }
                else
                {
                    SQL.AppendLine("     AND PC.internal_product_class='DCD' ");
                }

                SQL.AppendLine("    AND cd.code = @I_Pair ");
                Params[0] = oConn.GetINParameter("@I_EntityID", I_EntityID.ToString(), DbType.String);             
                Params[1] = oConn.GetINParameter("@I_Pair", I_Pair, DbType.String);               
                return oConn.GetDataTable(SQL.ToString(), Params);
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

        #region DB_Get_Holiday_Check_Details
        /// <summary>
        /// Returns the holiday settings rows for the listed date modes, filtered by entity and
        /// product as described below.
        /// </summary>
        public DataTable DB_Get_Holiday_Check_Details(string sDataMode, string sProductId, string I_EntityID)
        {
            IDbDataParameter[] Params = new IDbDataParameter[3];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT DateMode,DCY_HOL,ACY_HOL,LCY_HOL,GCY_HOL,DCD_HOL,Direction,LCY_WeekEnd_HOL,WeekEnd_Direction,HCY_HOL,USD_HOL,GCY_IN_Deal_Pair_HOL,DCY_NDF_HOL,ACY_NDF_HOL,VOL_HOL from NetQEN_HolidaySettings (nolock) ");
                // sDataMode is a comma list; ParmsToList splits it and each item is trimmed, so "
                // A, B" matches the modes A and B.
                SQL.AppendLine(" WHERE DateMode IN ( select LTRIM(RTRIM(value)) from " + PELRORIO_DBN.Instance().CommonDBName + "..ParmsToList(@sDataMode,',') )");
                // A row with a blank or NULL EntityId compares '' with '' and matches any entity,
                // while a row with an EntityId must equal @I_EntityID; the product filter on the
                // next line works the same way, so generic and specific rows are returned
                // together.
                SQL.AppendLine(" AND COALESCE(EntityId, '') = (CASE WHEN COALESCE(EntityId, '') = '' THEN '' ELSE  @I_EntityID   END) ");
                SQL.AppendLine(" AND COALESCE(Product_Id, '') = (CASE WHEN COALESCE(Product_Id, '') = '' THEN '' ELSE @sProductId END) ");
                Params[0] = oConn.GetINParameter("@I_EntityID", I_EntityID.ToString(), DbType.String);
                Params[1] = oConn.GetINParameter("@sProductId", sProductId.ToString(), DbType.String);
                // Single quotes are removed before binding, so "'A','B'" is bound as "A,B" and
                // split on the commas.
                Params[2] = oConn.GetINParameter("@sDataMode", sDataMode.Replace("'", ""), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), Params);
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

        #region DB_Get_VolSpread
        /// <summary>
        /// Returns the VolSpread rows that fit the given deal attributes, sorted so the first row
        /// has the highest manual and then system priority.
        /// </summary>
        public DataTable DB_Get_VolSpread(string I_EntityID, string I_NotionalBand,
            string I_MaturityBand, string I_YieldBand, string I_DeltaBand, string I_CustomerGroup,
            string I_CustomerType, string I_CustomerName, string I_DealerName, string I_BookName
            , bool bCaptureSpreadsByProduct, string I_ProductCode, string I_DepoCcy, string I_AltCcy, string I_DealerGroup,
            string I_CustomerIdType, string I_CustomerRelPckCode, string I_CustomerStaffIndicator)
        {
            try
            {
                IDbDataParameter[] Params = new IDbDataParameter[17];
                SQL = new StringBuilder();
                // Opens the deal database, so the unprefixed VolSpread table is read from there.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine("   SELECT VolSpread,  ManualPriority, SystemPriority ");
                SQL.AppendLine("     FROM  VolSpread  with (nolock) ");
                // For each band, a row matches when its value is the wildcard 'Default' or
                // 'Ignore' or equals the supplied value; notional and maturity bands also accept a
                // comma list, matching any of its items.
                SQL.AppendLine(" WHERE (NotionalBand in ('Default', 'Ignore') OR NotionalBand in (select value from " + PELRORIO_DBN.Instance().CommonDBName + "..ParmsToList(@I_NotionalBand,',') ))");
                SQL.AppendLine(" AND  (MaturityBand in ('Default', 'Ignore') OR MaturityBand in (select value from " + PELRORIO_DBN.Instance().CommonDBName + "..ParmsToList(@I_MaturityBand,',') ))");
                SQL.AppendLine("     AND (YieldBand IN ('Default', 'Ignore') OR YieldBand = @I_YieldBand ) ");
                SQL.AppendLine("     AND (DeltaBand IN ('Default', 'Ignore') OR DeltaBand = @I_DeltaBand ) ");
                // The customer condition matches a wildcard row or a row keyed to the customer's
                // group, type or name, each compared only with its own CustomerCode; dealer and
                // book rows below follow the same pattern.
                SQL.AppendLine("     AND ((CustomerKey IN ('Default', 'Ignore')) OR (CustomerKey ='Group' AND CustomerCode = @I_CustomerGroup)  OR (CustomerKey ='Type' AND CustomerCode = @I_CustomerType )  OR (CustomerKey ='Customer' AND CustomerCode = @I_CustomerName ))  ");
                SQL.AppendLine("     AND ((DealerKey IN ('Default', 'Ignore'))  OR (DealerKey ='Dealer' AND DealerCode = @I_DealerName  ))  ");
                SQL.AppendLine("     AND ((BookKey IN ('Default', 'Ignore'))   OR (BookKey ='Book' AND BookCode = @I_BookName ))  ");
                SQL.AppendLine("   AND (Product IN ('Default', 'Ignore', @I_ProductCode  ) ) ");
                SQL.AppendLine("     AND (DepositCurrency IN ('Default', 'Ignore', @I_DepoCcy ) )   ");
                // The pair is built in SQL from the two currencies with ' - ' between them, so
                // "AUD" and "USD" match the CurrencyPair 'AUD - USD'.
                SQL.AppendLine("     AND (CurrencyPair IN ('Default', 'Ignore',  @I_DepoCcy   + ' - ' +  @I_AltCcy  ) )   ");
                // The entity filter is added only when EnableMultientity is on for this entity;
                // Convert.ToInt32 throws on an entity id that is not a whole number, before the
                // query runs.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMultientity", Convert.ToInt32(I_EntityID), ""))
                {
                    SQL.AppendLine("     AND VolSpread_Entity_Id  = @I_EntityID  ");
                }
                // Sorting on ManualPriority first lets a manual priority outrank any system
                // priority; SystemPriority only orders rows with equal manual priority.
                SQL.AppendLine("     ORDER BY ManualPriority DESC,SystemPriority DESC  ");

                Params[0] = oConn.GetINParameter("@I_NotionalBand", I_NotionalBand, DbType.String);
                Params[1] = oConn.GetINParameter("@I_MaturityBand", I_MaturityBand, DbType.String);
                Params[2] = oConn.GetINParameter("@I_YieldBand", I_YieldBand, DbType.String);
                Params[3] = oConn.GetINParameter("@I_DeltaBand", I_DeltaBand, DbType.String);
                Params[4] = oConn.GetINParameter("@I_CustomerGroup", I_CustomerGroup, DbType.String);
                Params[5] = oConn.GetINParameter("@I_CustomerType", I_CustomerType, DbType.String);
                // The customer name passes through Core_String.gFixSQLString before it is bound,
                // unlike the other inputs.
                Params[6] = oConn.GetINParameter("@I_CustomerName", Core_String.gFixSQLString(I_CustomerName), DbType.String);
                Params[7] = oConn.GetINParameter("@I_DealerName", I_DealerName, DbType.String);
                Params[8] = oConn.GetINParameter("@I_BookName", I_BookName, DbType.String);
                Params[9] = oConn.GetINParameter("@I_ProductCode", I_ProductCode, DbType.String);
                Params[10] = oConn.GetINParameter("@I_DepoCcy", I_DepoCcy, DbType.String);
                Params[11] = oConn.GetINParameter("@I_AltCcy", I_AltCcy, DbType.String);
                Params[12] = oConn.GetINParameter("@I_DealerGroup", I_DealerGroup, DbType.String);
                Params[13] = oConn.GetINParameter("@I_CustomerIdType", I_CustomerIdType, DbType.String);
                Params[14] = oConn.GetINParameter("@I_CustomerRelPckCode", I_CustomerRelPckCode, DbType.String);
                Params[15] = oConn.GetINParameter("@I_CustomerStaffIndicator", I_CustomerStaffIndicator, DbType.String);
                Params[16] = oConn.GetINParameter("@I_EntityID", I_EntityID.ToString(), DbType.String);              
                
                return oConn.GetDataTable(SQL.ToString(), Params);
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

        #region DB_Get_Template_ID
        /// <summary>
        /// Returns the template id when the product code has a matching template with a non-blank
        /// code, otherwise the product's own Product_Id, as a string.
        /// </summary>
        public string DB_Get_Template_ID(string I_ProductCode)
        {
            try
            {
                IDbDataParameter[] Params = new IDbDataParameter[1];
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // ISNULL folds both a NULL and an empty Template_Code, including no joined
                // template row, into the Product_Id branch.
                SQL.AppendLine("    SELECT (CASE WHEN ISNULL(Template_Code, '') = '' THEN Product_Id ELSE Template_Id END) AS TempId ");
                SQL.AppendLine(" FROM Product_Class WITH (NOLOCK) ");
                SQL.AppendLine(" LEFT OUTER JOIN Template_Master WITH (NOLOCK) ON Product_Code = Template_Code ");
                SQL.AppendLine(" WHERE Product_Code = @I_ProductCode ");
                Params[0] = oConn.GetINParameter("@I_ProductCode", I_ProductCode, DbType.String);
                // Reads the first row without checking the count, so an unknown product code
                // raises an index exception; a NULL TempId becomes an empty string.
                return oConn.GetDataTable(SQL.ToString(), Params).Rows[0]["TempId"].ToString();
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

        #region DB_Location
        /// <summary>
        /// Returns the trimmed Booklocation of the named book, or an empty string when no table, no
        /// row or a NULL location comes back.
        /// </summary>
        public string DB_Get_Location(string I_BookName)
        {
            try
            {
                IDbDataParameter[] Params = new IDbDataParameter[1];
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine(" SELECT Booklocation From BookMisc with (nolock)");
                SQL.AppendLine(" WHERE BookName = @I_BookName ");
                Params[0] = oConn.GetINParameter("@I_BookName", I_BookName, DbType.String);
                DataTable dtBooklocation = new DataTable();
                dtBooklocation = oConn.GetDataTable(SQL.ToString(), Params);
                // Only the first row is read, so when several rows share a BookName the first one
                // returned wins.
                return dtBooklocation != null && dtBooklocation.Rows.Count != 0
                    ? Convert.ToString(!Convert.IsDBNull(dtBooklocation.Rows[0]["Booklocation"])
                        ? dtBooklocation.Rows[0]["Booklocation"].ToString().Trim()
                        : "")
                    : "";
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
        #region DB_Get_EdgeRatio_Upp_Low_Threshold_Amt
        /// <summary>
        /// Returns the pair's id with its spread-multiplier and amount-threshold overrides and the
        /// edge ratio, thresholds and spread held on its volatility surface for the given maturity.
        /// </summary>
        public DataTable DB_Get_EdgeRatio_Upp_Low_Threshold_Amt(string sCcyPair, int iMaturityDays)
        {
            try
            {
                IDbDataParameter[] Params = new IDbDataParameter[2];
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT CD.ID, VSDALLFINAL.VSD_Spread,");
                 SQL.AppendLine(" VSDALLFINAL.VSH_Edge_Ratio [Multiplier_XML], VSM.VSM_Multiplier AS [Multiplier_Overrided],");
                SQL.AppendLine(" VST.VST_Lower_Limit AS [Lower_Limit_Overrided], VST.VST_Upper_Limit AS [Upper_Limit_Overrided],");
                SQL.AppendLine(" VSDALLFINAL.Lower_Threshold_Amt AS [Lower_Threshold_Amt_XML], VSDALLFINAL.Upper_threshold_amt AS [Upper_threshold_amt_XML]");
                // The query starts from CrossDef filtered to the pair, and each part below is a
                // LEFT join, so the pair's row is returned even with no overrides or surface,
                // those columns then being NULL.
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD (NOLOCK)");

                SQL.AppendLine(" LEFT OUTER JOIN ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().DefinitionDBName + "..Volatility_Spread_Multiplier VSM (NOLOCK)");
                SQL.AppendLine(" ON CD.ID = VSM.VSM_Pair_ID ");
                // Only entity 0 rows of type 'SPREAD' supply the multiplier override; the
                // threshold join below likewise takes entity 0 rows for 'AMOUNT'.
                SQL.AppendLine(" AND UPPER(VSM.VSM_Entity_ID) = 0 ");
                SQL.AppendLine(" AND UPPER(VSM.VSM_Multiplier_Type) = 'SPREAD'");

                SQL.AppendLine(" LEFT OUTER JOIN ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().DefinitionDBName + "..Volatility_Spread_Threshold VST (NOLOCK)");
                SQL.AppendLine(" ON CD.ID = VST.VST_Pair_ID ");
                SQL.AppendLine(" AND UPPER(VST.VST_Threshold_For)= 'AMOUNT' ");
                SQL.AppendLine(" AND UPPER(VST.VST_Entity_ID)= 0 ");

                SQL.AppendLine(" LEFT OUTER JOIN ");
                SQL.AppendLine(" (");
                // TOP 1 keeps a single surface header for the pair, joined to its detail spread
                // for the exact maturity; a header with no detail row for that day count still
                // comes back, with VSD_Spread NULL.
                SQL.AppendLine(" SELECT TOP 1 VSHALL.Pair_ID, VSHALL.VSH_ID, VSTALL.VSD_Spread, VSHALL.VSH_Edge_Ratio ,VSHALL.Lower_Threshold_Amt, ");
                SQL.AppendLine(" VSHALL.Upper_threshold_amt FROM");
                SQL.AppendLine(" (SELECT VSH.Pair_ID, VSH.VSH_Edge_Ratio, VSH.VSH_ID, VSH.Lower_Threshold_Amt, VSH.Upper_threshold_amt ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Header VSH (NOLOCK)");
                SQL.AppendLine(" WHERE VSH.VSH_Entity_ID = 0 AND VSH.Pair_ID = ");
                SQL.AppendLine(" (SELECT ID FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef (NOLOCK)");
                SQL.AppendLine(" WHERE Code = @sCcyPair)) VSHALL");

                SQL.AppendLine(" LEFT OUTER JOIN ");
                SQL.AppendLine(" (SELECT VSD.VSD_VSH_ID, VSD.VSD_Spread FROM ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details VSD (NOLOCK)");
                // Only details whose Expiry_Days equals the requested count match, so 30 does not
                // match a 31-day detail row.
                SQL.AppendLine(" WHERE VSD.Expiry_Days = @iMaturityDays )  VSTALL ");
                SQL.AppendLine(" ON VSHALL.VSH_ID = VSTALL.VSD_VSH_ID ");
                SQL.AppendLine(" ) VSDALLFINAL ");
                SQL.AppendLine(" ON CD.ID = VSDALLFINAL.Pair_ID ");

                SQL.AppendLine(" WHERE CD.Code = @sCcyPair ");
                Params[0] = oConn.GetINParameter("@sCcyPair", sCcyPair, DbType.String);
                // The day count is bound as a string and converted by the database when compared
                // with Expiry_Days.
                Params[1] = oConn.GetINParameter("@iMaturityDays", iMaturityDays.ToString(), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), Params);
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
