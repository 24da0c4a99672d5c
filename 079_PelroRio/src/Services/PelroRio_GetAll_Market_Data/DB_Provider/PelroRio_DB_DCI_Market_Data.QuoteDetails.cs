/*
 * Builds and runs read-only SQL queries against the definition, common, rates and DCD databases to
 * gather reference data for market-data quote publishing: currency pairs, metal pair settings,
 * tenors, strikes, spread tiers, triggers, products and publish history. Each method follows one
 * pattern: it assigns a new StringBuilder to the shared SQL field and a new accessor to the shared
 * oConn field, appends the statement, binds named input parameters, returns the accessor's
 * DataTable or a value read from it, and clears both fields in finally. Because every call sets
 * and clears these instance fields, one instance must not run two of these methods at once. Tables
 * in other databases are reached as database..table, with the database name taken from
 * PELRORIO_DBN.Instance().
 */
using System;
using System.Collections.Generic;
using PelroRio.SVCLib.Core;
using System.Text;
using System.Data;
using System.Linq;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.PelroRio_GetAll_Market_Data.DB_Provider
{
    internal partial class PelroRio_DB_DCI_Market_Data
    {
        /// <summary>
        /// Returns one row per active metal pair mapping for the entity, joining the pair
        /// definition to its two asset definitions and to the entity/product/asset-group pair map
        /// and group map. Rows are kept only when both map rows are active 'Y', the pair's Misc1 is
        /// METAL and the asset group code equals the product class PC_Misc1, and they are sorted by
        /// pair code.
        /// </summary>
        public DataTable DB_Get_Metal_CurrencyPair_Details(string I_strMetalCurrencyGroupName, string I_EntityID, string I_ProductCode, string I_Mode)
        {
            IDbDataParameter[] objDBParameters = new IDbDataParameter[2];
            try
            {
                // Gets the SQL Connection
                SQL = new StringBuilder();
                // Every table below carries an explicit database prefix, so the query resolves the
                // same tables whatever database this accessor defaults to.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // The bracketed aliases become the DataTable column names that callers read, so
                // renaming an alias changes the column a caller must look up.
                SQL.AppendLine("  Select  CD.Code [CurrencyPair], AM.EPA_Field1 [SubProductCode] ");
                SQL.AppendLine("  ,EP.EPP_Field1 [Pair_SubProductCode] ");
                SQL.AppendLine("  ,EP.EPP_Field2 [Metal_Option_Counterparty] ");
                SQL.AppendLine("  ,EP.EPP_Field3 [Metal_Option_Portfolio] ");
                SQL.AppendLine("  ,EP.EPP_Field4 [Metal_Minimum_Size] ");
                SQL.AppendLine("  ,EP.EPP_Field5 [Metal_Maximum_Size] ");
                // AD1 is joined on CD.Asset1 and AD2 on CD.Asset2, so the LCY_ columns describe
                // the left asset of the pair and the RCY_ columns the right one.
                SQL.AppendLine("  ,AD1.Misc1 [LCY_Type] ");
                SQL.AppendLine("  ,AD2.Misc1 [RCY_Type] ");
                SQL.AppendLine("  ,EP.EPP_Field6 [Metal_GO_PointShift] ");
                SQL.AppendLine("  ,EP.EPP_Field7 [Metal_NGO_PointShift] ");
                SQL.AppendLine("  ,AM.EPA_Field8 [PP_SubProductCode] ");
                SQL.AppendLine("  ,EP.EPP_Field8 [PP_Pair_SubProductCode] ");
                SQL.AppendLine("  ,AD1.LotSize [LCY_LotSize] ");
                SQL.AppendLine("  ,AD2.LotSize [RCY_LotSize] ");
                SQL.AppendLine("  ,EP.EPP_Misc1 [Presentation_Unit] ");
                SQL.AppendLine("  ,EP.EPP_Misc2 [Calculation_Unit] ");
                SQL.AppendLine("  ,EP.EPP_Misc3 [Conversion_Factor] ");
                SQL.AppendLine("  ,EP.EPP_Field9 [Validation_Unit] ");
                SQL.AppendLine("  ,EP.EPP_Field10 [V_Conversion_Factor] ");

                // READPAST makes the scan skip rows locked by other transactions instead of
                // waiting, so a row being updated at that moment can be absent from the result.
                SQL.AppendLine("  From  " + PELRORIO_DBN.Instance().DefinitionDBName + "..Crossdef CD (READPAST) ");
                SQL.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD1 (READPAST) ");
                SQL.AppendLine("  ON CD.Asset1 = AD1.Code ");
                SQL.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD2 (READPAST) ");
                SQL.AppendLine("  ON CD.Asset2 = AD2.Code ");
                SQL.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Product_Asset_Group_Pair_Map EP (READPAST)  ");
                SQL.AppendLine("  ON CD.ID = EP.EPP_Currency_Pair_ID ");
                SQL.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC (READPAST) ");
                SQL.AppendLine("  ON PC.Product_ID = EP.EPP_Product_ID ");
                // The three-column join ties each pair map row to the group map row of the same
                // product, entity and asset group; dropping any column would pair rows across
                // entities or groups and multiply the output.
                SQL.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Product_Asset_Group_Map AM  (READPAST) ");
                SQL.AppendLine("  ON EP.EPP_Product_ID = AM.EPA_Product_ID ");
                SQL.AppendLine("  AND EP.EPP_Entity_ID = AM.EPA_Entity_ID ");
                SQL.AppendLine("  AND EP.EPP_AGM_ID = AM.EPA_AGM_ID ");
                SQL.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Asset_Group_Master AGM (READPAST) ");
                SQL.AppendLine("  ON AGM.AGM_ID = EP.EPP_AGM_ID ");
                SQL.AppendLine("   Where ");
                SQL.AppendLine("   EP.EPP_Entity_ID = @I_EntityID ");
                SQL.AppendLine("   AND AM.EPA_Active_YN = 'Y' ");
                SQL.AppendLine("   AND EP.EPP_Active_YN = 'Y' ");
                // Upper() makes the check case-insensitive on the stored value, so 'Metal' or
                // 'metal' in Misc1 also passes.
                SQL.AppendLine("   AND Upper(CD.Misc1) = 'METAL' ");
                // This condition is what links the asset group to the product class; without it a
                // pair would appear once for every product class joined at 50.
                SQL.AppendLine("   AND AGM.AGM_Code=PC.PC_Misc1 ");
                SQL.AppendLine("   order by CD.Code ");

                // Command Parameters
                objDBParameters[0] = oConn.GetINParameter("@I_EntityID", I_EntityID.ToString(), DbType.String);
                objDBParameters[1] = oConn.GetINParameter("@I_strMetalCurrencyGroupName", I_strMetalCurrencyGroupName, DbType.String);

                // The finally block still runs after the table is produced, so the shared fields
                // are cleared before the caller receives the result.
                return oConn.GetDataTable(SQL.ToString(), objDBParameters);
            }
            catch (Exception objException)
            {
                throw objException;
            }
            finally
            {
                // Runs on success and on failure alike, so oConn and SQL hold nothing between
                // calls.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns distinct active FX pairs in standard asset order that the entity may trade (a
        /// System_Tradable_Pair row with STP_Possible_Value 1), with pair decimals, point shift,
        /// lot size, and each asset's decimals and year bases. A VolatilitySurfaceModel of exactly
        /// "2006" leaves the volatility smile table out; any other value, including null or "",
        /// adds RatesVolatilitySmile and keeps only pairs with a smile row, and with
        /// VolQueryCheckDailyPublishing only pairs whose smile was updated today.
        /// </summary>
        public DataTable DB_Get_CurrencyPairsForQuoteDetails(string EntityId, string VolatilitySurfaceModel, bool VolQueryCheckDailyPublishing, string I_ProductCode)
        {
            IDbDataParameter[] l_objDBParameters_CurrencyPair = new IDbDataParameter[1];
            try
            {
                // Gets the SQL Connection
                SQL = new System.Text.StringBuilder();

                // CrossDef and AssetDef are named without a prefix below, so they resolve in the
                // definition database this accessor is opened on; the other tables carry their own
                // database prefix.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // DISTINCT collapses the duplicate rows the smile join produces when a pair has
                // several RatesVolatilitySmile rows, since no selected column comes from that
                // table.
                SQL.AppendLine(" SELECT DISTINCT CD.Code [Pair], CD.Asset1 [Pair_Asset1], CD.Asset2 [Pair_Asset2], ");
                SQL.AppendLine(" CASE CD.AssetOrder WHEN 'Standard' THEN 'Y' ELSE 'N' END [Pair_GoodorderYN], CD.DecimalRate, CD.PointShift, ");
                SQL.AppendLine(" CD.AssetCross [Pair_Cross_YN], CD.TypeMarket [Pair_Market_Type], CD.TypeAsset [Pair_Asset_Type], ");
                SQL.AppendLine(" CD.ActivationFlag [Pair_Activation_Flag], CD.LotSize [Pair_LotSize], CD.Unit [Pair_Unit], CD.QuoteType [Pair_Quote_Type], ");
                SQL.AppendLine(" AD1.DecimalAmount [Asset1_DecimalAmount], AD1.DecimalRate [Asset1_DecimalRate], CD.Asset1, ad1.yearbasisshortterm [Asset1_Year_Basis], ad1.yearbasislongterm [Asset1_LeapYear_Basis], ");
                SQL.AppendLine(" AD2.DecimalAmount [Asset2_DecimalAmount], AD2.DecimalRate [Asset2_DecimalRate], CD.Asset2, AD2.yearbasisshortterm [Asset2_Year_Basis], AD2.yearbasislongterm [Asset2_LeapYear_Basis], ");
                SQL.AppendLine(" CD.ID [Pair_Id] ");
                // The joins are written as a comma list with their conditions in the WHERE clause,
                // so the table added at 104 must always get its matching predicate at 111 or it
                // turns into a cross join.
                SQL.AppendLine(" FROM CrossDef CD WITH(NOLOCK), AssetDef AD1 WITH(NOLOCK), AssetDef AD2 WITH(NOLOCK), ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..System_Tradable_Pair STP WITH(NOLOCK) ");
                // Exact string comparison: "2006" skips the smile table, while null, "" or any
                // other model string includes it; the same test is repeated at 109 and 118 and the
                // three must stay in step.
                if (VolatilitySurfaceModel != "2006")
                {
                    SQL.AppendLine(" , " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile RVS WITH(NOLOCK)");
                }
                SQL.AppendLine(" WHERE STP.STP_Asset_ID = CD.ID ");
                SQL.AppendLine(" AND CD.Asset1 = AD1.Code ");
                SQL.AppendLine(" AND CD.Asset2 = AD2.Code ");
                if (VolatilitySurfaceModel != "2006")
                {
                    SQL.AppendLine(" AND CD.Code = RVS.Pair ");
                }
                SQL.AppendLine(" AND STP.STP_Possible_Value = 1 ");
                SQL.AppendLine(" AND CD.TypeAsset = 'FX' ");
                SQL.AppendLine(" AND CD.ActivationFlag = 1 ");
                // Trimming and upper-casing lets padded or mixed-case values such as ' standard '
                // pass.
                SQL.AppendLine(" AND LTRIM(RTRIM(UPPER(CD.AssetOrder))) = 'STANDARD' ");
                SQL.AppendLine(" AND STP.STP_Entity_ID = @EntityId");
                if (VolatilitySurfaceModel != "2006")
                {
                    if (VolQueryCheckDailyPublishing)
                    {
                        // Converting to an 11-character string keeps only the month, day and year
                        // of the default text form, so converting back yields midnight of that
                        // day; the test is therefore same calendar day as the database server
                        // clock, whatever the time of update.
                        SQL.AppendLine(" AND CONVERT(DATETIME, CONVERT(NVARCHAR(11), RVS.LastVolUpdated_At)) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), GETDATE())) ");
                    }
                }

                // "CLD" in any case selects metal pairs only and every other product code excludes
                // them; a null I_ProductCode throws a NullReferenceException here before any query
                // runs.
                if(I_ProductCode.ToUpper() == "CLD")
                    SQL.AppendLine("   And UPPER(CD.Misc1) = 'METAL' ");
                else
                    SQL.AppendLine("   And UPPER(CD.Misc1) <> 'METAL' ");
                // Pair is the select-list alias of CD.Code, which ORDER BY is allowed to
                // reference.
                SQL.AppendLine(" ORDER BY Pair ASC");

                // Command Parameters
                l_objDBParameters_CurrencyPair[0] = oConn.GetINParameter("@EntityId", EntityId, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), l_objDBParameters_CurrencyPair);
            }
            catch (Exception x_Ex)
            {
                throw x_Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        /// <summary>
        /// Lists Common_Data rows whose Data_Type starts with Publish_Spread_Tier and returns each
        /// type with that leading text partly stripped.
        /// </summary>
        public DataTable DB_Get_PublishSpreadTiers()
        {
            IDbDataParameter[] l_objDBParameters_CurrencyPair = new IDbDataParameter[1];
            try
            {
                // Gets the SQL Connection
                SQL = new System.Text.StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // 'Publish_Spread_Tier' is 19 characters and position 16 is the 'T' of 'Tier', so
                // 'Publish_Spread_Tier1' comes back as 'Tier1'; a length of LEN(Data_Type) just
                // runs to the end of the string.
                SQL.AppendLine(" SELECT SUBSTRING(Data_Type,16,LEN(Data_Type)) AS DataType, Data_Value AS DataValue");
                SQL.AppendLine(" FROM Common_Data (NOLOCK) ");
                // In LIKE the underscores are single-character wildcards, so any character in
                // those positions matches. Sorting is on the text of Data_Type, so
                // 'Publish_Spread_Tier10' comes before 'Publish_Spread_Tier2'.
                SQL.AppendLine(" WHERE Data_Type Like 'Publish_Spread_Tier%' ORDER BY Data_Type ");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception x_Ex)
            {
                throw x_Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        /// <summary>
        /// Returns every Common_Data row whose Data_Type is exactly FXFP_Trigger, sorted by
        /// Data_Value.
        /// </summary>
        public DataTable DB_Get_PublishTriggers()
        {
            IDbDataParameter[] l_objDBParameters_CurrencyPair = new IDbDataParameter[1];
            try
            {
                // Gets the SQL Connection
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT Data_Type AS DataType,Data_Value  AS DataValue");
                SQL.AppendLine(" FROM Common_Data (NOLOCK) ");
                SQL.AppendLine(" WHERE Data_Type = 'FXFP_Trigger' order by Data_Value");


                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception x_Ex)
            {
                throw x_Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Returns the Publish_Maturity entries from Common_Data ordered as tenors: first by unit,
        /// then by the leading digits, then by the full value.
        /// </summary>
        public DataTable DB_Get_TenorsForQuoteDetails()
        {
            IDbDataParameter[] l_objDBParameters_CurrencyPair = new IDbDataParameter[1];
            try
            {
                // Gets the SQL Connection
                SQL = new System.Text.StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT Data_Type AS DataType, Data_Value AS DataValue");
                SQL.AppendLine(" FROM Common_Data (NOLOCK) ");
                SQL.AppendLine(" WHERE Data_Type Like 'Publish_Maturity' ORDER BY ");
                // The unit is the last character: D ranks 1, W 2, M 3, Y 4. Any other final
                // character gives NULL, which SQL Server sorts before all ranked values in
                // ascending order.
                SQL.AppendLine(" (CASE RIGHT(Data_Value,1) WHEN 'D' THEN 1 WHEN 'W' THEN 2 WHEN 'M' THEN 3 WHEN 'Y' THEN 4 END),");
                // With a start of 0, SQL Server returns characters 1 through LEN-2, so '12M' gives
                // '1' and '1M' gives ''. These text keys, followed by the full value, order
                // entries within a unit: 1M, 3M and 12M come out in that order.
                SQL.AppendLine(" SUBSTRING(Data_Value, 0, (LEN(Data_Value) - 1)), Data_Value ");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception x_Ex)
            {
                throw x_Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Returns the Publish_Strike entries from Common_Data with their values converted to whole
        /// numbers and sorted numerically. A value that is not a whole number makes the conversion
        /// fail, and the query's error is rethrown to the caller.
        /// </summary>
        public DataTable DB_Get_StrikePointsForQuoteDetails()
        {
            IDbDataParameter[] l_objDBParameters_CurrencyPair = new IDbDataParameter[1];
            try
            {
                // Gets the SQL Connection
                SQL = new System.Text.StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT Data_Type AS DataType, CONVERT(BIGINT, LTRIM(RTRIM(Data_Value))) AS DataValue");
                SQL.AppendLine(" FROM Common_Data (NOLOCK) ");
                // Sorting on the converted BIGINT puts 50 before 100, which a text sort would
                // reverse.
                SQL.AppendLine(" WHERE Data_Type Like 'Publish_Strike' ORDER BY CONVERT(BIGINT, LTRIM(RTRIM(Data_Value))) ASC ");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception x_Ex)
            {
                throw x_Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Looks up one pair by its code and returns its left and right USD legs and its bid and
        /// ask calculation methods; an unknown code yields an empty table.
        /// </summary>
        public DataTable DB_Get_CrossPairs_AssetDetails(string CurrencyPair)
        {
            IDbDataParameter[] l_objDBParameters_CurrencyPair = new IDbDataParameter[2];
            try
            {
                // Gets the SQL Connection
                SQL = new System.Text.StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL.AppendLine(" SELECT Left_USD_Pair, Right_USD_Pair, Bid_Calculation_Method, Ask_Calculation_Method ");
                SQL.AppendLine(" FROM CrossDef (NOLOCK) ");
                SQL.AppendLine(" WHERE Code = @CurrencyPair ");

                l_objDBParameters_CurrencyPair[0] = oConn.GetINParameter("@CurrencyPair", CurrencyPair, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), l_objDBParameters_CurrencyPair);
            }
            catch (Exception x_Ex)
            {
                throw x_Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Returns "YES" when the CrossDef row with Asset1 and Asset2 in exactly this order has an
        /// AssetOrder of STANDARD (trimmed, case-insensitive, null treated as ''), "NO" when such a
        /// row exists with any other order, and "" when no row matches. Swapping the two arguments
        /// looks up the reverse pair instead. If several rows match, the first row returned is
        /// used, with no ORDER BY deciding which.
        /// </summary>
        public string IsGoodOrder(string Asset1, string Asset2)
        {
            DataTable dtOrder;
            string Order;

            IDbDataParameter[] l_objDBParameters_CurrencyPair = new IDbDataParameter[2];
            try
            {
                // Gets the SQL Connection
                SQL = new System.Text.StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL.AppendLine("  SELECT (CASE WHEN LTRIM(RTRIM(UPPER(COALESCE(AssetOrder, '')))) = 'STANDARD' THEN 'YES' ELSE 'NO' END) AssetOrder FROM  CrossDef WITH(NOLOCK) WHERE Asset1 = @I_Asset1 AND Asset2 = @I_Asset2 ");

                l_objDBParameters_CurrencyPair[0] = oConn.GetINParameter("@I_Asset1", Asset1, DbType.String);
                l_objDBParameters_CurrencyPair[1] = oConn.GetINParameter("@I_Asset2", Asset2, DbType.String);

                Order = "";
                dtOrder = new DataTable("PairDetails");
                dtOrder = oConn.GetDataTable(SQL.ToString(), l_objDBParameters_CurrencyPair);
                // An empty result is reported as "" rather than "NO", so callers can tell an
                // undefined pair from a non-standard one.
                if (dtOrder.Rows.Count > 0)
                {
                    Order = dtOrder.Rows[0]["AssetOrder"].ToString();
                }
                else
                {
                    Order = "";
                }
                return Order;
            }
            catch (Exception objException)
            {
                throw objException;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        public string DB_Get_PublishDetails_Count(string sCcyPair, string ProductId, string EntityId)
        {
            DataTable dtOrder;
            string TotalPublished;

            IDbDataParameter[] l_objDBParameters_CurrencyPair = new IDbDataParameter[2];
            try
            {
                // Gets the SQL Connection
                SQL = new System.Text.StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> l_lstPairParameters = new List<IDbDataParameter>();
                // Null is treated as "", and splitting "" gives one empty element, so the IN list
                // always has at least one parameter.
                string[] l_arrPairs = (sCcyPair ?? "").Split(',');
                StringBuilder l_sbPairNames = new StringBuilder();
                for (int i = 0; i < l_arrPairs.Length; i++)
                {
                    string l_strParamName = "@GO_Pair" + i;
                    if (i > 0)
                        l_sbPairNames.Append(", ");
                    l_sbPairNames.Append(l_strParamName);
                    // Spaces are trimmed before quotes: " 'X' " becomes "X", but "' X '" becomes "
                    // X " with its inner spaces kept.
                    l_lstPairParameters.Add(oConn.GetINParameter(l_strParamName, l_arrPairs[i].Trim().Trim('\''), DbType.String));
                }

                SQL.AppendLine(" SELECT COUNT(BS_Pair) TotalPublished ");
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                // Only the generated parameter names are concatenated into the statement; the pair
                // values travel as bound parameters.
                SQL.AppendLine(" WHERE GO_Pair IN (" + l_sbPairNames.ToString() + ")");
                SQL.AppendLine(" AND Call_Put = @EntityID");
                // The schema is checked on every call, so the same code runs whether or not
                // Publish_Details has a Product_ID column.
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                {
                    // A row with null or empty Product_ID compares '' with '' and always matches;
                    // a row with a value matches only when it equals @ProductID. For example, a
                    // row with 'P1' is excluded when @ProductID is 'P2'.
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                }

                l_objDBParameters_CurrencyPair[0] = oConn.GetINParameter("@ProductID", ProductId, DbType.String);
                l_objDBParameters_CurrencyPair[1] = oConn.GetINParameter("@EntityID", EntityId, DbType.String);

                TotalPublished = "";
                dtOrder = new DataTable("PublishCount");
                // Concat joins the two fixed parameters and the per-pair ones into the single
                // array the accessor takes.
                dtOrder = oConn.GetDataTable(SQL.ToString(), l_objDBParameters_CurrencyPair.Concat(l_lstPairParameters).ToArray());
                // COUNT without GROUP BY returns exactly one row, so "0" is used only if the
                // accessor hands back an empty table.
                if (dtOrder.Rows.Count > 0)
                {
                    TotalPublished = dtOrder.Rows[0]["TotalPublished"].ToString();
                }
                else
                {
                    TotalPublished = "0";
                }
                return TotalPublished;
            }
            catch (Exception objException)
            {
                throw objException;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the tier names defined in the rates database for one entity and product.
        /// </summary>
        public DataTable DB_Get_NotionalTierNames(string EntityId,string ProductId)
        {
            IDbDataParameter[] l_objDBParameters_CurrencyPair = new IDbDataParameter[2];
            try
            {
                // Gets the SQL Connection
                SQL = new System.Text.StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                SQL.AppendLine(" SELECT ETD_Tier_Name AS Tier_Name ");
                SQL.AppendLine(" FROM Entity_Tier_Definition (NOLOCK) ");
                SQL.AppendLine(" WHERE ETD_Entity_ID = @EntityID AND ETD_Product_Id = @ProductId ");

                l_objDBParameters_CurrencyPair[0] = oConn.GetINParameter("@EntityId", EntityId, DbType.String);
                l_objDBParameters_CurrencyPair[1] = oConn.GetINParameter("@ProductId", ProductId, DbType.String);

                return oConn.GetDataTable(SQL.ToString(),l_objDBParameters_CurrencyPair);
            }
            catch (Exception x_Ex)
            {
                throw x_Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        /// <summary>
        /// Returns notional tier spread settings for an entity and product, with optional filters
        /// on tier type and denomination unit. Missing per-pair-class spreads default to 100,
        /// spread mode and tier type come back trimmed and upper-cased, and null text columns come
        /// back as ''.
        /// </summary>
        public DataTable DB_Get_NotionalTierSpreads(string EntityId, string ProductId, string SpreadType, string DenominationUnit)
        {
            IDbDataParameter[] l_objDBParameters_CurrencyPair = new IDbDataParameter[4];
            try
            {
                // Gets the SQL Connection
                SQL = new System.Text.StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                SQL.AppendLine(" SELECT ETD_Tier_Name, LTRIM(RTRIM(UPPER(COALESCE(ESRT_Spread_Mode, '')))) ESRT_Spread_Mode, ESRT_Spread_Default, ");
                // ISNULL puts 100 in place of a missing spread for USD, local-currency and cross
                // pairs alike.
                SQL.AppendLine(" ISNULL(ESRT_Spread_USD_Pairs, 100) ESRT_Spread_USD_Pairs, ");
                SQL.AppendLine(" ISNULL(ESRT_Spread_LCY_Pairs, 100) ESRT_Spread_LCY_Pairs, ");
                SQL.AppendLine(" ISNULL(ESRT_Spread_CROSS_Pairs, 100) ESRT_Spread_CROSS_Pairs, ");
                SQL.AppendLine(" COALESCE(ETD_Tier_Denomination_Currency, '') ETD_Tier_Denomination_Currency, ");
                SQL.AppendLine(" COALESCE(ETD_Tier_Lower_Bound, '') ETD_Tier_Lower_Bound, COALESCE(ETD_Tier_Upper_Bound, '') ETD_Tier_Upper_Bound, ");
                SQL.AppendLine(" LTRIM(RTRIM(UPPER(COALESCE(ESRT_Tier_Type, '')))) ESRT_Tier_Type, ");
                SQL.AppendLine(" WHERE ETD_Id = ESRT_ETD_ID ");

                SQL.AppendLine(" AND ETD_Entity_ID = @EntityID AND ETD_Product_Id = @ProductId");
                // A blank or whitespace-only SpreadType skips this filter; a null SpreadType
                // throws on Trim before the query runs, and the same holds for DenominationUnit at
                // 446.
                if (SpreadType.Trim() != "")
                {
                    SQL.AppendLine(" AND ESRT_Tier_Type = @SpreadType ");
                }
                if (DenominationUnit.Trim() != "")
                {
                    SQL.AppendLine("TRIM(RTRIM(UPPER(ETD_Tier_Denomination_Unit))) = @DenominationUnit");
                }

                // All four parameters are bound whether or not their optional filters were added.
                l_objDBParameters_CurrencyPair[0] = oConn.GetINParameter("@EntityId", EntityId, DbType.String);
                l_objDBParameters_CurrencyPair[1] = oConn.GetINParameter("@ProductId", ProductId, DbType.String);
                l_objDBParameters_CurrencyPair[2] = oConn.GetINParameter("@SpreadType", SpreadType, DbType.String);
                l_objDBParameters_CurrencyPair[3] = oConn.GetINParameter("@DenominationUnit", DenominationUnit, DbType.String);
                

                return oConn.GetDataTable(SQL.ToString(), l_objDBParameters_CurrencyPair);
            }
            catch (Exception x_Ex)
            {
                throw x_Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        /// <summary>
        /// Finds the book recorded for the login in its DCDQEN personal settings (TextSetting7,
        /// first matching row) and builds 'Publish_Spread_Tier' plus the last character of that
        /// book's trimmed BookType; a BookType of 'B3 ' gives 'Publish_Spread_Tier3'. That value
        /// has the full form of the Data_Type names that DB_Get_PublishSpreadTiers reads. A login
        /// with no settings row makes the subquery NULL, which matches no book, so the table is
        /// empty.
        /// </summary>
        public DataTable DB_GetLoginTierForPublishDetails(string LoginId)
        {

            IDbDataParameter[] l_objDBParameters_CurrencyPair = new IDbDataParameter[2];
            try
            {
                // Gets the SQL Connection
                SQL = new System.Text.StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL.AppendLine(" SELECT '' AS DataType, 'Publish_Spread_Tier' + RIGHT(RTRIM(BookType), 1) AS [DataValue] ");
                SQL.AppendLine(" FROM BookMisc (NOLOCK) ");
                SQL.AppendLine(" WHERE BookName = (SELECT TOP 1 TextSetting7 AS [BookName] FROM "); 
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().DefinitionDBName + "..Personalsettings WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE ObjectName = 'DCDQEN' AND LoginName = @LoginID) ");

                l_objDBParameters_CurrencyPair[0] = oConn.GetINParameter("@LoginID", LoginId, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), l_objDBParameters_CurrencyPair);
            }
            catch (Exception x_Ex)
            {
                throw x_Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        /// <summary>
        /// Returns products of the listed internal classes. When both flags are true, only products
        /// mapped to the entity through active Entity_Product_Mapping rows are returned; otherwise
        /// every product of those classes is returned regardless of entity. The two branches list
        /// Product_Code and Product_Name in different column positions, so callers should read
        /// columns by name.
        /// </summary>
        public DataTable DB_Get_Products(string EntityId, bool DCDMCP_AllowDynamicCustomerProductMapping, bool isMultiEntityEnabled)
        {
            IDbDataParameter[] l_objDBParameters_CurrencyPair = new IDbDataParameter[1];
            try
            {
                // Gets the SQL Connection
                SQL = new System.Text.StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // `!= false` on a bool is the same as testing it for true, so this branch needs
                // both flags set.
                if (isMultiEntityEnabled &&  DCDMCP_AllowDynamicCustomerProductMapping != false)
                {
                    // DISTINCT drops repeats when more than one mapping row links the same product
                    // to the entity.
                    SQL.AppendLine(" SELECT DISTINCT PC.Product_Id, PC.Product_Name, Product_Code, PC.Internal_Product_Class ");
                    SQL.AppendLine(" FROM Entity_Product_Mapping EPM WITH (NOLOCK), Product_Class PC WITH (NOLOCK) ");
                    SQL.AppendLine(" WHERE PC.Product_Id = EPM.EPM_ProductId ");
                    SQL.AppendLine(" AND EPM_EntityId = @I_EntityID");
                    SQL.AppendLine(" AND PC.Internal_Product_Class IN ('CLD','DCD','DCX','TCD','CLF','TCX','DCF', 'TWX', 'PPTWX', 'DCDP', 'DCDPI', 'CLDP', 'CLDPI', 'iDCDP', 'iDCDPI', 'SPG')");
                    SQL.AppendLine(" AND EPM.EPM_ActiveYN = 'Y'");
                }
                else
                {
                    SQL.AppendLine(" SELECT Product_Id, Product_Code, Product_Name, Internal_Product_Class ");
                    SQL.AppendLine(" FROM Product_Class WITH (NOLOCK) ");
                    SQL.AppendLine(" WHERE Internal_Product_Class IN ('CLD','DCD','DCX','TCD','CLF','TCX','DCF', 'TWX', 'PPTWX', 'DCDP', 'DCDPI', 'CLDP', 'CLDPI', 'iDCDP', 'iDCDPI', 'SPG') ");
                }



                // Command Parameters
                l_objDBParameters_CurrencyPair[0] = oConn.GetINParameter("@I_EntityID", EntityId.ToString(), DbType.String);
                // @I_EntityID is bound in both branches, and EntityId.ToString() throws on a null
                // EntityId even in the branch that does not filter by entity.
                return oConn.GetDataTable(SQL.ToString(),l_objDBParameters_CurrencyPair);
            }
            catch (Exception x_Ex)
            {
                throw x_Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
      
        /// <summary>
        /// Returns a single row whose IsPublished column counts the entity's Publish_Details rows
        /// published on the database server's current day; a count above zero means something was
        /// published today. The product filter works as in DB_Get_PublishDetails_Count.
        /// </summary>
        public DataTable DB_CheckIfIndicativeYieldPublishedToday(string ProductId, string EntityId)
        {
            IDbDataParameter[] l_objDBParameters_CurrencyPair = new IDbDataParameter[2];
            try
            {
                // Gets the SQL Connection
                SQL = new System.Text.StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT COUNT(*) IsPublished ");
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                // Published_At is first converted to DATETIME and then cut to its date as at 122;
                // a stored value that cannot be converted makes the query fail.
                SQL.AppendLine(" WHERE CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, Published_At))) = CONVERT(DATETIME, CONVERT(NVARCHAR(11), CONVERT(DATETIME, GETDATE() ))) ");
                SQL.AppendLine(" AND Call_Put = @EntityID");
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Publish_Details", "Product_ID"))
                {
                    SQL.AppendLine(" AND COALESCE(Product_ID, '') = (CASE WHEN COALESCE(Product_ID, '') = '' THEN '' ELSE @ProductID End )");
                }

                l_objDBParameters_CurrencyPair[0] = oConn.GetINParameter("@ProductID", ProductId, DbType.String);
                l_objDBParameters_CurrencyPair[1] = oConn.GetINParameter("@EntityID", EntityId, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), l_objDBParameters_CurrencyPair);
            }
            catch (Exception x_Ex)
            {
                throw x_Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Reads the strike shift settings stored for one currency pair and product. ShiftLevel is
        /// OAI_Field_1 when numeric, so null becomes '0' (which is numeric) while 'abc' or ''
        /// becomes '10'. StrikeMethod and ShiftLevelPct fall back to 'Pips' when their field is
        /// null or empty.
        /// </summary>
        public DataTable DB_Get_ShiftLevelForStrikePoints(string currencyPair, string ProductId)
        {
            IDbDataParameter[] l_objDBParameters_CurrencyPair = new IDbDataParameter[2];
            try
            {
                // Gets the SQL Connection
                SQL = new System.Text.StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                SQL.AppendLine(" SELECT (CASE WHEN ISNUMERIC(COALESCE(OAI_Field_1, '0')) = 0 THEN '10' ELSE COALESCE(OAI_Field_1, '0') END) AS ShiftLevel, ");
                SQL.AppendLine(" (CASE WHEN (COALESCE(OAI_Field_7, '')) = '' THEN 'Pips' ELSE COALESCE(OAI_Field_7, '') END) AS StrikeMethod, ");
                SQL.AppendLine(" (CASE WHEN (COALESCE(OAI_Field_6, '')) = '' THEN 'Pips' ELSE COALESCE(OAI_Field_6, '') END) AS ShiftLevelPct ");
                SQL.AppendLine(" FROM Object_Additional_Information OAI WITH(NOLOCK) ");
                // Additional information is keyed by the pair's numeric ID, so the join to
                // CrossDef lets callers pass the pair code instead; OAI_Object_Type 'CCYPAR'
                // limits rows to currency-pair objects.
                SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD WITH(NOLOCK)  ON OAI.OAI_Object_Id = CD.ID ");
                SQL.AppendLine(" WHERE OAI_Object_Type = 'CCYPAR' ");
                SQL.AppendLine(" AND CD.Code = @CurrencyPair ");
                SQL.AppendLine(" AND OAI_Product_ID = @ProductId ");
                SQL.AppendLine(" ORDER BY Data_Value ASC");

                l_objDBParameters_CurrencyPair[0] = oConn.GetINParameter("@CurrencyPair", currencyPair, DbType.String);
                l_objDBParameters_CurrencyPair[1] = oConn.GetINParameter("@ProductId", ProductId, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), l_objDBParameters_CurrencyPair);
            }
            catch (Exception x_Ex)
            {
                throw x_Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Returns one row holding the latest Published_At for the entity, or NULL when the entity
        /// has none, since an aggregate without GROUP BY always yields one row.
        /// </summary>
        public DataTable DB_Get_PublishAtDateTime(string EntityId)
        {
            IDbDataParameter[] l_objDBParameters_CurrencyPair = new IDbDataParameter[5];
            try
            {
                // Gets the SQL Connection
                SQL = new System.Text.StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Style 101 reads text as mm/dd/yyyy; converting before MAX makes the maximum a
                // date comparison rather than a text one.
                SQL.AppendLine(" SELECT MAX(convert(datetime,Published_At,101)) AS Published_At ");
                SQL.AppendLine(" FROM Publish_Details WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE Call_Put = @EntityID");

                l_objDBParameters_CurrencyPair[0] = oConn.GetINParameter("@EntityID", EntityId, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), l_objDBParameters_CurrencyPair);
            }
            catch (Exception x_Ex)
            {
                throw x_Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Asks the accessor whether the PublishRecommendedYield table exists in the common
        /// database. The accessor is opened on the rates database, but the common database name is
        /// passed explicitly, so the lookup targets that database.
        /// </summary>
        public bool IsPublishRecommenedTableExists()
        {
            
            try
            {
                // Gets the SQL Connection
                SQL = new System.Text.StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);


                bool bRetval = oConn.IsTableExists(PELRORIO_DBN.Instance().CommonDBName, "PublishRecommendedYield");
                return bRetval;
            }

            catch (Exception x_Ex)
            {
                throw x_Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
    }
}
