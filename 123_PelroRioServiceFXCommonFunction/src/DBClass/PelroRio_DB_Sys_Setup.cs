/*
 * Reads setup and reference data for a pricing service from the common, definition and customer
 * databases, and returns it as DataTables or strings. Each public method takes a fresh accessor
 * from PELRORIO_DB_FACTORY into oConn. It then either fills a table from a stored procedure or
 * runs SQL text built in the shared SQL builder with named parameters. Methods whose result
 * depends on configuration flags first rebuild oConfig for the given entity, mode and product. The
 * private option-cut helpers and Get_DefaultOptionCut read what DB_Get_OptionCut set up. The
 * fields only carry per-call state, and each call overwrites what the previous one left. Failures
 * are logged with the method name and rethrown as a plain Exception.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;


using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Service.FXCommonFunction.DataContract;

namespace PelroRio.Service.FXCommonFunction.DBClass
{
    #region PelroRio_DB_Sys_Setup
    /// <summary>
    /// Groups the setup lookups behind one logger. Callers create it with a Logger and then call
    /// any method in any order; no method depends on an earlier public call.
    /// </summary>
    class PelroRio_DB_Sys_Setup
    {
        #region Variable declaration
        /// <summary>
        /// Accessor for the current call. It is assigned from the factory at the start of each
        /// method and set to null in every finally block, so it never carries a connection object
        /// from one call to the next.
        /// </summary>
        private IFINIQDBAccess oConn;
        /// <summary>
        /// Configuration for the entity, mode and product of the latest call that built it.
        /// DB_Get_OptionCut and DB_Get_DefaultOptionCut read flags and the fallback
        /// OPTIONCUTLOCATION from it, so it must be built before those reads.
        /// </summary>
        private PelroRio_Config oConfig;
        /// <summary>
        /// Builder for the ad hoc SQL text of the current call. Most methods create a new one
        /// before appending, so text from an earlier query never leaks into a later one.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// Logger supplied by the constructor. Every catch block writes to it, so it must be
        /// non-null before any query method runs.
        /// </summary>
        private Logger oLogger;

        #endregion

        #region Constructor
        /// <summary>
        /// Stores the logger only. The accessor and configuration are created lazily by each query
        /// method.
        /// </summary>
        public PelroRio_DB_Sys_Setup(Logger oLogger1)
        {
            oLogger = oLogger1;
        }
        #endregion

        #region GetYNConfigValue
        /// <summary>
        /// Normalises a yes/no setting to its first character in upper case, or returns defaultval
        /// when the setting is the empty string. For example "yes" gives "Y", "n" gives "N" and ""
        /// gives the supplied default. Only an exactly empty string selects the default; any other
        /// text contributes its first letter, whatever it is.
        /// </summary>
        private string GetYNConfigValue(string val, string defaultval)
        {
            if (val != "")
            {
                return val.Substring(0, 1).ToUpper();
            }
            else
            {
                return defaultval;
            }
        }
        #endregion

        #region DB_Get_Entity_Member_Map_Data
        /// <summary>
        /// Returns the entity member map by calling the stored procedure USP_Get_Entity_Member_Map
        /// in the common database. Configuration is loaded first because one procedure argument
        /// comes from a configuration flag rather than from the caller. All arguments are sent as
        /// strings, with the integer ids converted through ToString.
        /// </summary>
        public DataTable DB_Get_Entity_Member_Map_Data(int iEntityID, int iProductId, string ProductCode, string Mode, string MemberType)
        {
            IDbDataParameter[] _dbparam = new IDbDataParameter[5];
            try
            {
                // Built before the parameters because parameter 3 reads the tenor-definition flag
                // from this configuration.
                oConfig = new PelroRio_Config(iEntityID, Mode, iProductId);
                DataTable dtEMM = new DataTable("dtEMM");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                _dbparam[0] = oConn.GetINParameter("@EntityId", iEntityID.ToString(), DbType.String);
                _dbparam[1] = oConn.GetINParameter("@ProductId", iProductId.ToString(), DbType.String);
                _dbparam[2] = oConn.GetINParameter("@Mode", Mode, DbType.String);
                // An empty configured flag falls back to "Y", so product-based tenor definition is
                // on unless the setting says otherwise. A setting of "no" reaches the procedure as
                // "N".
                _dbparam[3] = oConn.GetINParameter("@EnableProductBasedTenorDefinition", GetYNConfigValue(oConfig.DCDDEN_EnableProductBasedTenorDefinition, "Y"), DbType.String);
                // Code change for Role-Based Pricer Layout on 18/10/2023 Starts 
                _dbparam[4] = oConn.GetINParameter("@MemberType", MemberType, DbType.String);
                // Code change for Role-Based Pricer Layout on 18/10/2023 Ends 
                oConn.FillDataTableFromStProc(ref dtEMM, "USP_Get_Entity_Member_Map", _dbparam);
                // The table is created locally and filled by reference, so the caller gets a table
                // named dtEMM with whatever columns the procedure returns.
                return dtEMM;
            }
            catch (Exception ex)
            {
                // Logs the inner exception when one exists, otherwise the exception itself.
                // ToString includes the type and stack trace, so the log keeps the detail that the
                // rethrow below drops.
                oLogger.LogErrorMessage("Error in function 'DB_Get_Entity_Member_Map_Data' " + (ex.InnerException ?? ex).ToString());
                // Callers receive a plain Exception holding only the original message; the
                // original type and stack trace survive only in the log entry written above.
                throw new Exception(ex.Message);
            }
            finally
            {
                // Clearing both fields here runs on success and on failure, so the next call
                // starts without a leftover accessor or query text.
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region DB_Get_OptionCut
        /// <summary>
        /// Chooses one option-cut source from three configuration flags, checked in a fixed order:
        /// pair mapping, then customer mapping, then the general multiple-cut list. Only the first
        /// flag that reads "Y" is used. For example, if both DisplayMultipleOptionCutMappedToPair
        /// and AllowMultipleOptionCut are "Y", only the pair query runs. When every flag is off, or
        /// the chosen query returns no rows, the result is a single default cut.
        /// </summary>
        public DataTable DB_Get_OptionCut(int iEntityID, int iProductId, string ProductCode, string Mode, string Pair, string CustomerID)
        {
            DataTable dtOptionCut = null;
            // This empty table is replaced on every path below: by a query result, or by null,
            // which Get_DefaultOptionCut then turns into the default table.
            dtOptionCut = new DataTable("OptionCut");
            try
            {
                // Must come before the flag checks and before Get_DefaultOptionCut, since both
                // read this configuration.
                oConfig = new PelroRio_Config(iEntityID, Mode, iProductId);
                // Each flag defaults to "N", so an unset flag never selects its branch.
                if (GetYNConfigValue(oConfig.DisplayMultipleOptionCutMappedToPair, "N") == "Y")
                {
                    dtOptionCut = DB_GetOptionCutMappedToCurrency(iEntityID, iProductId, ProductCode, Mode, Pair);
                }
                else if (GetYNConfigValue(oConfig.DisplayOptionCutMappedToCustomer, "N") == "Y")
                {
                    dtOptionCut = DB_GetCustomerOptionCut(iEntityID, iProductId, ProductCode, Mode, CustomerID);
                }
                else if (GetYNConfigValue(oConfig.AllowMultipleOptionCut, "N") == "Y")
                {
                    dtOptionCut = DB_GetMultiOptionCut(iEntityID, iProductId, ProductCode, Mode);
                }
                else { dtOptionCut = null; }

                // Routes every outcome through the default handling, so callers always get a table
                // with at least one row unless an exception is thrown.
                return Get_DefaultOptionCut(dtOptionCut);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_OptionCut' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns dt unchanged when it has rows. Otherwise it builds a one-column table named
        /// OptionCut holding a single row with oConfig.OPTIONCUTLOCATION. For example, a pair
        /// lookup that finds no mapping yields one row containing the configured location. Because
        /// it reads oConfig, it depends on the caller having built the configuration first.
        /// </summary>
        private DataTable Get_DefaultOptionCut(DataTable dt)
        {
            DataTable dtOptionCut = null;
            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    dtOptionCut = dt;
                }
                else
                {
                    dtOptionCut = null;
                    dtOptionCut = new DataTable("OptionCut");
                    // The column is named OptionCut to match the alias used by all three queries,
                    // so consumers read the same column whichever path produced the table.
                    dtOptionCut.Columns.Add("OptionCut");
                    dtOptionCut.Rows.Add(oConfig.OPTIONCUTLOCATION);
                    return dtOptionCut;
                }
                return dtOptionCut;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_DefaultOptionCut' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Lists the distinct option cuts mapped to a currency pair for the entity and product,
        /// with each cut's AM/PM time. Tables are qualified with database names from PELRORIO_DBN,
        /// so one query can join the common and definition databases.
        /// </summary>
        private DataTable DB_GetOptionCutMappedToCurrency(int iEntityID, int iProductId, string ProductCode, string Mode, string Pair)
        {
            IDbDataParameter[] _dbparam = new IDbDataParameter[3];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The database..table form uses the default schema of each named database.
                // WITH(NOLOCK) reads without taking shared locks, so results may include
                // uncommitted rows.
                SQL.AppendLine("SELECT distinct PM.OptionCut AS OptionCut , OC.Cut_Time_AMPM AS Cut_Time_AMPM " +
                    "From " + PELRORIO_DBN.Instance().CommonDBName + "..PairCutMapping PM WITH(NOLOCK)");
                // CrossDef translates the pair code passed by the caller into the pair ID stored
                // in PairCutMapping.
                SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD WITH(NOLOCK) ON PM.PairID = CD.ID ");
                SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Option_Cut OC WITH(NOLOCK) ON OC.Option_Cut = PM.OptionCut");
                // Only active mappings for this entity count. The entity and product ids are sent
                // as strings and compared against the stored columns.
                SQL.AppendLine(" WHERE PM.ActiveYN = 'Y' AND PM.EntityId = @EntityID ");
                SQL.AppendLine(" AND CD.Code = @Pair ");
                SQL.AppendLine(" AND PM.Product_Id = @iProductId ");
                SQL.AppendLine(" ORDER BY OptionCut");
                _dbparam[0] = oConn.GetINParameter("@EntityID", iEntityID.ToString(), DbType.String);
                _dbparam[1] = oConn.GetINParameter("@Pair", Pair, DbType.String);
                _dbparam[2] = oConn.GetINParameter("@iProductId", iProductId.ToString(), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), _dbparam);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetOptionCutMappedToCurrency' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Reads the option cut recorded on the customer record, aliased to OptionCut so it matches
        /// the other sources. It uses the customer database accessor rather than the common one. An
        /// unknown customer returns zero rows, which DB_Get_OptionCut turns into the configured
        /// default.
        /// </summary>
        private DataTable DB_GetCustomerOptionCut(int iEntityID, int iProductId, string ProductCode, string Mode, string CustomerID)
        {
            IDbDataParameter[] _dbparam = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                SQL.AppendLine(" SELECT OptionCutLocation [OptionCut] ");
                SQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE  ");
                SQL.AppendLine(" CD.CustomerID = @CustomerID ");
                _dbparam[0] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), _dbparam);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetCustomerOptionCut' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Lists every active option cut of event type EXERCISE, ordered by cut. The query has no
        /// parameters, so the result is the same for every entity and product.
        /// </summary>
        private DataTable DB_GetMultiOptionCut(int iEntityID, int iProductId, string ProductCode, string Mode)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT Option_Cut as [OptionCut]");
                SQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Option_Cut CD WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE  ");
                SQL.AppendLine(" Event_Type = 'EXERCISE' AND Active_YN_Flag = 'Y' ");
                SQL.AppendLine(" Order by Option_Cut");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetMultiOptionCut' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region DB_Get_Entity_Tradable_Settlement_Days
        /// <summary>
        /// Returns tradable settlement days from the stored procedure
        /// USP_Get_Entity_Tradable_Settlement_Days, passing entity, product, mode, product code and
        /// currency pair as strings. The result table is named dtETSD.
        /// </summary>
        public DataTable DB_Get_Entity_Tradable_Settlement_Days(int iEntityID, int iProductId, string ProductCode, string Mode, string CcyPair)
        {
            IDbDataParameter[] _dbparam = new IDbDataParameter[5];
            try
            {
                oConfig = new PelroRio_Config(iEntityID, Mode, iProductId);
                DataTable dtETSD = new DataTable("dtETSD");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                _dbparam[0] = oConn.GetINParameter("@EntityId", iEntityID.ToString(), DbType.String);
                _dbparam[1] = oConn.GetINParameter("@ProductId", iProductId.ToString(), DbType.String);
                _dbparam[2] = oConn.GetINParameter("@Mode", Mode, DbType.String);
                _dbparam[3] = oConn.GetINParameter("@ProductCode", ProductCode, DbType.String);
                _dbparam[4] = oConn.GetINParameter("@CcyPair", CcyPair, DbType.String);
                oConn.FillDataTableFromStProc(ref dtETSD, "USP_Get_Entity_Tradable_Settlement_Days", _dbparam);
                return dtETSD;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Entity_Tradable_Settlement_Days' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }
        #endregion
        #region DB_Get_Value_Days_From_Entity_Tradable_Settlement_Days
        /// <summary>
        /// Same arguments as DB_Get_Entity_Tradable_Settlement_Days, but calls
        /// USP_GET_VALUE_DAY_FROM_ENTITY_TRADABLE_SETTLEMENT_DAYS. Both procedures receive the same
        /// five names, so a change to one argument list usually needs checking against the other.
        /// </summary>
        public DataTable DB_Get_Value_Days_From_Entity_Tradable_Settlement_Days(int iEntityID, int iProductId, string ProductCode, string Mode, string CcyPair)
        {
            IDbDataParameter[] _dbparam = new IDbDataParameter[5];
            try
            {
                oConfig = new PelroRio_Config(iEntityID, Mode, iProductId);
                DataTable dtETSD = new DataTable("dtETSD");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                _dbparam[0] = oConn.GetINParameter("@EntityId", iEntityID.ToString(), DbType.String);
                _dbparam[1] = oConn.GetINParameter("@ProductId", iProductId.ToString(), DbType.String);
                _dbparam[2] = oConn.GetINParameter("@Mode", Mode, DbType.String);
                _dbparam[3] = oConn.GetINParameter("@ProductCode", ProductCode, DbType.String);
                _dbparam[4] = oConn.GetINParameter("@CcyPair", CcyPair, DbType.String);  //Code Review M 6001224 to resolve DB variables are Null.
                oConn.FillDataTableFromStProc(ref dtETSD, "USP_GET_VALUE_DAY_FROM_ENTITY_TRADABLE_SETTLEMENT_DAYS", _dbparam);
                return dtETSD;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Value_Days_From_Entity_Tradable_Settlement_Days' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }
        #endregion

        #region DB_GetProductInfo
        /// <summary>
        /// Returns the Product_Class row for a product code, with Product_Rating exposed as
        /// Buy_Product_Rating alongside Sell_Product_Rating. An unknown code gives an empty table
        /// rather than an error.
        /// </summary>
        public DataTable DB_GetProductInfo(int iEntityID, string ProductCode, string Mode)
        {
            IDbDataParameter[] _dbparam = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT Product_Id AS Product_Id,Product_Name AS Product_Name ,Internal_Product_Class AS Internal_Product_Class,Customer_Include_Exclude AS Customer_Include_Exclude ,VisibilityBitMap AS VisibilityBitMap,Product_Rating AS Buy_Product_Rating, Sell_Product_Rating AS Sell_Product_Rating ,product_code AS Product_Code");
                SQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE Product_code = @ProductCode ");
                _dbparam[0] = oConn.GetINParameter("@ProductCode", ProductCode, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), _dbparam);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetProductInfo' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }

        #endregion
        #region DB_Get_RateSetName
        /// <summary>
        /// Returns the entity's rate set name, with a NULL name turned into an empty string by
        /// COALESCE. When no Entity_Master row matches, Rows[0] throws, and the error is logged and
        /// rethrown. The table name is unqualified, so it resolves in the database the common
        /// accessor connects to.
        /// </summary>
        public string DB_Get_RateSetName(int EntityId)
        {
            IDbDataParameter[] _dbparam = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("   SELECT COALESCE(RateSet_Name,'') RateSet_Name FROM Entity_Master with(nolock) ");
                SQL.AppendLine("   Where Entity_Id = @EntityId ");
                _dbparam[0] = oConn.GetINParameter("@EntityId", Convert.ToString(EntityId), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), _dbparam).Rows[0]["RateSet_Name"].ToString();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_RateSetName' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region DB_GetPriceProviderDetails
        /// <summary>
        /// Gets the price providers available for the product
        /// </summary>
        /// <param name="iEntityID">ID of the entity</param>
        /// <param name="ProductId">ID of the product</param>
        /// <returns>price provider details</returns>
        public DataTable DB_GetPriceProviderDetails(int iEntityID, int ProductId, string Mode, string UserGroup, DCReq_PPDetails objReq)
        {
            // Returns price providers in one of two shapes. For manual pricing it lists every
            // active external provider. Otherwise it lists active best-price providers mapped to
            // the product, optionally narrowed by entity, sub-product and user group, and
            // optionally extended with internal providers. Both shapes return the same eight
            // columns. The four parameters are bound whether or not the built text uses them.
            IDbDataParameter[] _dbparam = new IDbDataParameter[10];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The manual-pricing list ignores product, entity and user-group mappings
                // entirely.
                if (objReq.LoadAllLPForManualPricing)
                {
                    SQL.AppendLine(" SELECT PP.PP_Id, PP.PP_Code, PP.PP_Name, COALESCE(PP_Customer_Id,0) PP_CustomerId, COALESCE(PP_Type, '') PP_Type, ");
                    SQL.AppendLine(" COALESCE(PP_Round_Strike_Diff, 0) PP_Round_Strike_Diff, COALESCE(PP.Code, '') PPExternalCode ");
                    // A constant 'N' keeps this branch's column list identical to the mapped
                    // branch, which reads the flag from PPPM.PP_Misc1.
                    SQL.AppendLine(" ,  'N'  PP_TwoStepOrderExecutionYN "); // hot fix as this report is used in Price more and orderpad screen. 
                    SQL.AppendLine(" FROM Price_Provider PP WITH(NOLOCK) ");
                    SQL.AppendLine(" WHERE PP.PP_ActiveYN = 'Y' ");
                    SQL.AppendLine(" AND PP.PP_Type = 'EXTERNAL' ");
                    SQL.AppendLine(" ORDER BY PP.PP_Name");
                }
                else
                {
                    SQL.AppendLine(" SELECT PP.PP_Id, PP.PP_Code, PP.PP_Name, COALESCE(PP_Customer_Id,0) PP_CustomerId, COALESCE(PP_Type, '') PP_Type, ");
                    SQL.AppendLine(" COALESCE(PP_Round_Strike_Diff, 0) PP_Round_Strike_Diff, COALESCE(PP.Code, '') PPExternalCode ");
                    // A NULL PP_Misc1 is reported as 'N', so consumers always see Y or N text in
                    // PP_TwoStepOrderExecutionYN.
                    SQL.AppendLine(" , COALESCE(PPPM.PP_Misc1, 'N') PP_TwoStepOrderExecutionYN ");
                    SQL.AppendLine(" FROM Price_Provider PP WITH(NOLOCK) ");
                    SQL.AppendLine(" INNER JOIN Price_Provider_Product_Map PPPM WITH(NOLOCK) ON PP.PP_ID = PPPM.PP_Price_Provider_Id ");
                    SQL.AppendLine(" INNER JOIN Product_Class PC WITH(NOLOCK) ON PPPM.PP_Product_ID = PC.Product_Id ");
                    // This join and the AutoMapped/ExoticLongName filters further down are
                    // controlled by the same flag. The filters reference the PPSM alias, so they
                    // must always be added together with this join.
                    if (objReq.DisplayPriceProvidersMappedToSubProducts)
                    {
                        SQL.AppendLine(" INNER JOIN Price_Provider_SubProductMap PPSM WITH(NOLOCK) ON PPSM.LP_ID = PP.PP_ID ");
                    }
                    SQL.AppendLine(" WHERE PPPM.PP_ActiveYN_Flag = 'Y' ");
                    SQL.AppendLine(" AND PC.Product_Id = @ProductId ");
                    SQL.AppendLine(" AND PP.PP_ConsiderForBestPriceYN = 'Y'");
                    SQL.AppendLine(" AND PP.PP_ActiveYN = 'Y'");

                    // Without this flag, mappings for all entities are included, so the same
                    // provider can appear once per matching mapping row.
                    if (objReq.EnableEntityProductPriceProviderMap)
                    {
                        SQL.AppendLine(" AND PPPM.PP_Entity_ID = @EntityId ");
                    }
                    if (objReq.DisplayPriceProvidersMappedToSubProducts)
                    {
                        SQL.AppendLine(" AND PPSM.AutoMapped = '1' ");
                        SQL.AppendLine(" AND PPSM.Exotic_LongName = @ExoticLongName");
                    }
                    if (objReq.AllowUserGroupLPProductMapping)
                    {
                        // Substring match on the stored group list: for example, a UserGroup of
                        // "FX" matches any User_Group value containing "FX".
                        SQL.AppendLine(" AND PPPM.User_Group  LIKE '%' + @UserGroup + '%'");
                    }
                    // The UNION adds all internal providers regardless of product, entity or
                    // group. Its select list must keep the same column count and order as the
                    // first select; UNION also removes duplicate rows.
                    if (objReq.OPTDEN_UseInternalPriceProvider)
                    {
                        SQL.AppendLine("UNION (SELECT PP.PP_Id, PP.PP_Code, PP.PP_Name,COALESCE(PP_Customer_Id,0),COALESCE(PP_Type, '') PP_Type, ");
                        SQL.AppendLine("COALESCE(PP_Round_Strike_Diff, 0) PP_Round_Strike_Diff, COALESCE(PP.Code, '') PPExternalCode, " );
                        SQL.AppendLine("'N' AS 'PP_TwoStepOrderExecutionYN '");
                        SQL.AppendLine("FROM Price_Provider PP WITH(NOLOCK) where PP.PP_Type = 'Internal')");
                    }
                    // Sorts the whole result by provider name, including any rows added by the
                    // UNION.
                    SQL.AppendLine(" ORDER BY PP.PP_Name");
                }
                _dbparam[0] = oConn.GetINParameter("@ProductId", Convert.ToString(ProductId), DbType.String);
                _dbparam[1] = oConn.GetINParameter("@EntityId", Convert.ToString(iEntityID), DbType.String);
                _dbparam[2] = oConn.GetINParameter("@ExoticLongName", objReq.ExoticLongName, DbType.String);
                _dbparam[3] = oConn.GetINParameter("@UserGroup", Convert.ToString(UserGroup), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), _dbparam);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetPriceProviderDetails' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }

        #endregion

        #region DB_GetProductsForTab
        /// <summary>
        /// Lists products for a tab. With an empty tab name, it returns products whose internal
        /// class is listed in Common_Data under Internal_Product_Class with Misc2 'OPTDEN'.
        /// Otherwise the class must also appear as a Common_Data value under a data type equal to
        /// the tab name. The result is optionally filtered by the login group and ordered by
        /// product name.
        /// </summary>
        public DataTable DB_GetProductsForTab(string sTabName, string sLoginGroup, string bOPTDEN_EnableUserGroupToProductMapping)
        {
            IDbDataParameter[] _dbparam = new IDbDataParameter[5];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT Product_Id, Product_Name, Product_Code, Internal_Product_Class, Customer_Include_Exclude, VisibilityBitMap, Product_Rating AS Buy_Product_Rating, Sell_Product_Rating, Product_Code,Internal_Product_code ");
                SQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(NOLOCK) ");
                // Only the exact empty string takes this branch; any other value, including
                // whitespace, is treated as a tab name.
                if (sTabName == string.Empty)
                {
                    SQL.AppendLine("  WHERE Internal_Product_Class IN (SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH(NOLOCK) WHERE Data_Type = 'Internal_Product_Class' AND Misc2 = 'OPTDEN')");

                }
                else
                {
                    SQL.AppendLine("  WHERE Internal_Product_Class IN (SELECT CD1.Data_Value ");
                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data CD1 WITH(NOLOCK) ");
                    // The self-join keeps a class only when the same Data_Value also appears under
                    // the tab's data type. For example, a class listed under both
                    // Internal_Product_Class and a tab entry "Options" shows on that tab.
                    SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data CD2 WITH(NOLOCK) ON CD1.Data_Value = CD2.Data_Value ");
                    SQL.AppendLine(" WHERE CD1.Data_Type = 'Internal_Product_Class' AND CD1.Misc2 = 'OPTDEN' ");
                    SQL.AppendLine(" AND CD2.Data_Type = @TabName ");
                    SQL.AppendLine(" )");
                }
                // Compared exactly with "Y", unlike GetYNConfigValue, so "y" or "Yes" leave the
                // group filter off.
                if (bOPTDEN_EnableUserGroupToProductMapping == "Y")
                {
                    // Appended after the closing subquery, so it applies to the outer
                    // Product_Class query through its MappedUserGroups column.
                    SQL.AppendLine(" AND MappedUserGroups  LIKE '%' + @LoginGroup + '%'");
                }
                SQL.AppendLine("  Order by Product_Name asc");
                _dbparam[0] = oConn.GetINParameter("@TabName", sTabName, DbType.String);
                _dbparam[1] = oConn.GetINParameter("@LoginGroup", Convert.ToString(sLoginGroup), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), _dbparam);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetProductsForTab' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }
        #endregion
        #region DB_GetPricerLayoutConfigurationDetails
        /// <summary>
        /// Returns per-field visibility, enabled state and default value for the pricer screen of
        /// one entity, product and pricer mode. Rows are ordered by Id, so the configured sequence
        /// is preserved for the caller.
        /// </summary>
        public DataTable DB_GetPricerLayoutConfigurationDetails(int EntityId, int ProductId, string PricerMode)
        {
            IDbDataParameter[] _dbparam = new IDbDataParameter[5];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT PC.FieldIdentifier, PC.IsVisible, PC.IsEnabled, PC.DefaultValue ");
                SQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..PricerFieldsConfiguration PC WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE PC.ProductId = @ProductId ");
                SQL.AppendLine(" AND PC.EntityId = @EntityId ");
                SQL.AppendLine(" AND PC.PricerMode = @PricerMode ");
                SQL.AppendLine(" Order by PC.Id ASC ");
                _dbparam[0] = oConn.GetINParameter("@ProductId", Convert.ToString(ProductId), DbType.String);
                _dbparam[1] = oConn.GetINParameter("@EntityId", Convert.ToString(EntityId), DbType.String);
                _dbparam[2] = oConn.GetINParameter("@PricerMode", PricerMode, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), _dbparam);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetPricerLayoutConfigurationDetails' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }
        #endregion
        /// <summary>
        /// Get ID for the Given TableName,Field Name and WhereClause
        /// </summary>
        /// <param name="sTableName"></param>
        /// <param name="sFieldName"></param>
        /// <param name="sWhereClause"></param>
        /// <returns></returns>
        public string DB_Get_Id(string sTableName, string sFieldName, string sWhereClause)
        {
            // Reads a single value from any table. It builds "SELECT field AS ID1 FROM table
            // WITH(NOLOCK)" followed by the where clause exactly as passed. The caller supplies
            // the WHERE keyword itself, for example "WHERE Product_Code = 'FXOPTION'"; an empty
            // clause reads the whole table, and the first row is used.
            DataTable dt;
            string strID = "";
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("  SELECT " + sFieldName + "  AS ID1 FROM " + sTableName + " WITH(NOLOCK) " + sWhereClause);

                dt = new DataTable("Details");

                IDbDataParameter[] _dbparam = new IDbDataParameter[3];
                _dbparam[0] = oConn.GetINParameter("@sFieldName", sFieldName, DbType.String);
                _dbparam[1] = oConn.GetINParameter("@sTableName", sTableName, DbType.String);
                _dbparam[2] = oConn.GetINParameter("@sWhereClause", sWhereClause, DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), _dbparam);

                // Zero rows give the string "0". A NULL in the first row gives an empty string,
                // because DBNull converts to "" through ToString.
                if (dt.Rows.Count > 0)
                    strID = dt.Rows[0]["ID1"].ToString();
                else
                    strID = "0";
                return strID;

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Id' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #region DB_Get_DefaultOptionCut
        /// <summary>
        /// Finds the option cut configured in Entity_Tradable_Settlement_Days for an entity,
        /// currency pair and internal product class. Configuration is loaded first so there is a
        /// fallback value.
        /// </summary>
        public string DB_Get_DefaultOptionCut(int EntityId, int ProductId, string PricerMode, string CcyPair, string Internal_Product_Class)
        {
            IDbDataParameter[] _dbparam = new IDbDataParameter[3];
            try
            {
                oConfig = new PelroRio_Config(EntityId, PricerMode, ProductId);
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The three tables are listed with commas and joined through conditions in WHERE,
                // which behaves as inner joins. Removing any of the join lines below would produce
                // a cross product.
                SQL.AppendLine("   SELECT ETSD_Option_cut From " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tradable_Settlement_Days ETS WITH(NOLOCK), ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(NOLOCK), ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD WITH(NOLOCK) ");
                SQL.AppendLine("   Where ETS.ETSD_Entity_ID = @EntityId ");
                SQL.AppendLine("   AND ETS.ETSD_Product_Id = PC.Product_Id ");
                SQL.AppendLine("   AND CD.Code = @CcyPair ");
                SQL.AppendLine("   AND ETS.ETSD_Pair_ID = CD.ID ");
                SQL.AppendLine("   AND PC.Internal_Product_Class = @Internal_Product_Class ");

                _dbparam[0] = oConn.GetINParameter("@EntityId", Convert.ToString(EntityId), DbType.String);
                _dbparam[1] = oConn.GetINParameter("@CcyPair", Convert.ToString(CcyPair), DbType.String);
                _dbparam[2] = oConn.GetINParameter("@Internal_Product_Class", Convert.ToString(Internal_Product_Class), DbType.String);
                DataTable dtDefaultOptionCut = oConn.GetDataTable(SQL.ToString(), _dbparam);
                // The first matching row wins. If it is blank after trimming, or no row matches,
                // the configured OPTIONCUTLOCATION is returned. For example, "  " falls back,
                // while " ABC " is returned with its spaces kept, because only the test trims.
                if (dtDefaultOptionCut.Rows.Count > 0)
                {
                    if (dtDefaultOptionCut.Rows[0]["ETSD_Option_cut"].ToString().Trim() != "")
                    {
                        return dtDefaultOptionCut.Rows[0]["ETSD_Option_cut"].ToString();
                    }
                    else
                    {
                        return oConfig.OPTIONCUTLOCATION;
                    }
                }
                else
                {
                    return oConfig.OPTIONCUTLOCATION;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_DefaultOptionCut' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region DB_GetAllProductInfo
        /// <summary>
        /// Lists every product in Product_Class ordered by name, using the same aliases as
        /// DB_GetProductInfo plus Internal_Product_code, so both results can be read with the same
        /// column names.
        /// </summary>
        public DataTable DB_GetAllProductInfo(int iEntityID, string Mode)
        {
            IDbDataParameter[] _dbparam = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT Product_Id AS Product_Id,Product_Name AS Product_Name ,Internal_Product_Class AS Internal_Product_Class,Customer_Include_Exclude AS Customer_Include_Exclude ,VisibilityBitMap AS VisibilityBitMap,Product_Rating AS Buy_Product_Rating, Sell_Product_Rating AS Sell_Product_Rating ,product_code AS Product_Code,Internal_Product_code");
                SQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(NOLOCK) order by Product_Name ASC ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetAllProductInfo' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }
        #endregion
        #region DB_GetPriceProviderDetailsMltprc
        /// <summary>
        /// Lists id, code and name of every provider that is active and considered for best price,
        /// ordered by code, with no product or entity filter.
        /// </summary>
        public DataTable DB_GetPriceProviderDetailsMltprc()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT PP_Id, PP_Code, PP_Name");
                SQL.AppendLine(" FROM Price_Provider PP WITH(NOLOCK) ");
                SQL.AppendLine("WHERE PP_ConsiderForBestPriceYN='Y' And PP_ActiveYN='Y' Order by PP_Code ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetPriceProviderDetails' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }

        #endregion
        #region DB_GetStrategy
        /// <summary>
        /// Retrieves the Strategy datas from the database
        /// </summary>
        /// <param name="CallPut">Call or Put</param>
        /// <param name="productId">product id</param>
        /// <returns>returns strategy table</returns>
        public DataTable DB_GetStrategy(string CallPut, string productId)
        {
            // Runs two queries. It first looks up the product code for productId in the common
            // database. It then switches oConn to the definition database and selects strategies
            // from Exotic_Types, filtered by call/put according to that code. A productId with no
            // Product_Class row makes Rows[0] throw, and the error is logged and rethrown.
            try
            {
                IDbDataParameter[] _dbparam = new IDbDataParameter[1];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                string fxProduct = "";
                SQL.AppendLine("SELECT Product_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..product_Class WITH(NOLOCK) where Product_id= @ProductId");
                _dbparam[0] = oConn.GetINParameter("@ProductId", productId, DbType.String);
                fxProduct = oConn.GetDataTable(SQL.ToString(), _dbparam).Rows[0]["Product_Code"].ToString();
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL.AppendLine(" Select   distinct(Exotic_ShortName), Exotic_ReportCode, Exotic_LongName ");
                SQL.AppendLine(" From " + PELRORIO_DBN.Instance().DefinitionDBName + "..Exotic_Types WITH (NOLOCK) ");
                // Only FXOPTION and FXBARRIER get call/put filtering, compared case-insensitively.
                // Any other product code is filtered only by ProductId.
                if (fxProduct.ToString().ToUpper() == "FXOPTION")
                {
                    // CallPut is trimmed and upper-cased, so " call " selects the CALL branch; a
                    // null CallPut throws here.
                    if (CallPut.Trim().ToUpper() == "CALL")
                    {
                        SQL.AppendLine(" WHERE Exotic_ShortName IN ('CALL') ");
                    }
                    else if (CallPut.Trim().ToUpper() == "PUT")
                    {
                        SQL.AppendLine(" WHERE Exotic_ShortName IN ('PUT') ");
                    }
                    else
                    {
                        // WHERE 1 = 1 is a no-op condition, so the ProductId filter below can
                        // always start with AND.
                        SQL.AppendLine(" WHERE 1 = 1 ");
                    }
                    if (productId != "")
                    {
                        SQL.AppendLine(" AND ProductId = @ProductId");
                    }
                }
                else if (fxProduct.ToString().ToUpper() == "FXBARRIER")
                {
                    if (CallPut.Trim().ToUpper() == "CALL")
                    {
                        SQL.AppendLine(" WHERE Exotic_ShortName IN ('DAIC', 'DKIC', 'DAOC', 'UAOC', 'DKOC', 'UAIC' )");
                    }
                    else if (CallPut.Trim().ToUpper() == "PUT")
                    {
                        SQL.AppendLine(" WHERE Exotic_ShortName IN ('UAIP', 'DKIP', 'UAOP', 'DAOP', 'DKOP', 'DAIP'  )");
                    }
                    else if (CallPut.Trim().ToUpper() == "")
                    {
                        // In the barrier branch an empty CallPut selects a separate list of seven
                        // short names, whereas in the option branch an empty value falls through
                        // to WHERE 1 = 1.
                        SQL.AppendLine(" WHERE Exotic_ShortName IN ('UAI', 'DAI', 'DKI', 'UAO', 'DAO', 'DKO', 'KIKO')");
                    }
                    else
                    {
                        SQL.AppendLine(" WHERE 1 = 1 ");
                    }
                    if (productId != "")
                    {
                        SQL.AppendLine(" AND ProductId = @ProductId");
                    }
                }
                else if (productId != "")
                {
                    SQL.AppendLine(" WHERE ProductId = @ProductId");
                }

                SQL.AppendLine(" Order by Exotic_ShortName ASC");

                // The parameter is recreated from the definition-database accessor now held in
                // oConn, replacing the one built for the first query.
                _dbparam[0] = oConn.GetINParameter("@ProductId", productId, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), _dbparam);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetStrategy' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }
        #endregion
        #region DB_GetNotionalTypeDataMltprc
        /// <summary>
        /// Returns the Data_Value entries listed in Common_data under NotionalType, sorted. The
        /// following lookup methods use the same pattern with a different Data_Type.
        /// </summary>
        internal DataTable DB_GetNotionalTypeDataMltprc()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT Data_Value ");
                SQL.AppendLine(" FROM Common_data  WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE Data_Type = 'NotionalType' ORDER BY Data_Value ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetNotionalTypeDataMltprc' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion
        #region DB_GetFixingSettlFreqDataMltprc
        /// <summary>
        /// Returns the Common_data values listed under Fixing_Settlement_Freq, sorted by value.
        /// </summary>
        internal DataTable DB_GetFixingSettlFreqDataMltprc()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT Data_Value ");
                SQL.AppendLine(" FROM Common_data  WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE Data_Type = 'Fixing_Settlement_Freq' ORDER BY Data_Value ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetFixingSettlFreqDataMltprc' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion
        #region DB_GetLeverageFactorDataMltprc
        /// <summary>
        /// Returns the Common_data values listed under Leverage_Factor, sorted by value. Values are
        /// text, so the sort is textual rather than numeric.
        /// </summary>
        internal DataTable DB_GetLeverageFactorDataMltprc()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT Data_Value ");
                SQL.AppendLine(" FROM Common_data  WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE Data_Type = 'Leverage_Factor' ORDER BY Data_Value ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetLeverageFactorDataMltprc' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion
        #region DB_GetFinalStrikeDataMltprc
        /// <summary>
        /// Returns the Common_data values listed under Final_Strike_Target, sorted by value.
        /// </summary>
        internal DataTable DB_GetFinalStrikeDataMltprc()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT Data_Value ");
                SQL.AppendLine(" FROM Common_data  WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE Data_Type = 'Final_Strike_Target' ORDER BY Data_Value ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetFinalStrikeDataMltprc' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion
        #region DB_GetTargetTypeDataMltprc
        /// <summary>
        /// Returns the Common_data values listed under Target_Type, sorted by value.
        /// </summary>
        internal DataTable DB_GetTargetTypeDataMltprc()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT Data_Value ");
                SQL.AppendLine(" FROM Common_data  WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE Data_Type = 'Target_Type' ORDER BY Data_Value ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetTargetTypeDataMltprc' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion
        #region DB_GetProductDetails
        /// <summary>
        /// Returns product, scheme and template details for a product code. It chains Product_Class
        /// to Scheme_Codes through Misc2, then Scheme_Template, then Template_Master. A product
        /// with several templates gives several rows.
        /// </summary>
        public DataTable DB_GetProductDetails(string Product_Code)
        {
            try
            {
                SQL = new StringBuilder();
                IDbDataParameter[] _dbparam = new IDbDataParameter[1];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("SELECT  Product_Id,product_code,Product_Name,Internal_Product_Class,Scheme_Name,");
                SQL.AppendLine("Template_Id,Template_Code,Template_Name from Product_Class PC with (NOLOCK) ");
                SQL.AppendLine("Join Scheme_Codes SC with (NOLOCK)");
                SQL.AppendLine("on PC.Product_Id = SC.Misc2");
                SQL.AppendLine("JOIN Scheme_Template ST with (NOLOCK)");
                SQL.AppendLine("ON SC.Scheme_Code =ST.ST_Scheme_Code");
                SQL.AppendLine("Join Template_Master TM with (NOLOCK) on ST.ST_Template_ID = TM.Template_Id");
                // The code filter sits in the last join's ON clause; with inner joins this limits
                // the result the same way a WHERE would. A null Product_Code throws on ToString in
                // the binding below.
                SQL.AppendLine("AND product_code = @Product_Code");
                _dbparam[0] = oConn.GetINParameter("@Product_Code", Product_Code.ToString(), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), _dbparam);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetTargetTypeDataMltprc' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion
        #region DB_MLTPRC_GetSummary
        /// <summary>
        /// Returns summary text from the scalar SQL function dbo.MLTPRC_GetSummaryGeneric, passing
        /// 25 request fields as string parameters. paramList fixes the order in which the function
        /// receives them, so adding an argument means extending paramList, the array size and the
        /// bindings together.
        /// </summary>
        public string DB_MLTPRC_GetSummary(DC_ReqSummary oDC_ReqSummary)
        {
            try
            {
                IDbDataParameter[] _dbparam = new IDbDataParameter[25];
                string procname = "MLTPRC_GetSummaryGeneric";
                string paramList = "@ProductCode,@BSDirection,@CcyPair,@Notional,@OptionType,@CallPut,@LeverageFactor,@InvCcy,@Strike,@barrier,@KIStyle,@KIRate,@FixSetFreq,@GuarStrike,@GuarPeriod,@LowerStrike,@UpperStrike,@CappedLoss,@cappedLossAmt,@LowerKI,@UpperKI,@TargetGainUnit,@kbf,@TargetinPips,@KOITMEvents";


                // Starts as an empty string and is handed to ExecuteScalar as a string. The
                // returned object is converted with ToString, so the caller always gets text.
                object rslt = "";
                SQL = new StringBuilder();
                // The function is called through SELECT, so the accessor returns its single value
                // as a scalar.
                SQL.AppendLine("select dbo." + procname + "(" + paramList + ")");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                _dbparam[0] = oConn.GetINParameter("@ProductCode", oDC_ReqSummary.ProductCode, DbType.String);
                _dbparam[1] = oConn.GetINParameter("@BSdirection", oDC_ReqSummary.BSdirection, DbType.String);
                _dbparam[2] = oConn.GetINParameter("@ccypair", oDC_ReqSummary.ccypair, DbType.String);
                _dbparam[3] = oConn.GetINParameter("@Invccy", oDC_ReqSummary.Invccy, DbType.String);
                _dbparam[4] = oConn.GetINParameter("@Notional", oDC_ReqSummary.Notional, DbType.String);
                _dbparam[5] = oConn.GetINParameter("@OptionType", oDC_ReqSummary.OptionType, DbType.String);
                _dbparam[6] = oConn.GetINParameter("@CallPut", oDC_ReqSummary.CallPut, DbType.String);
                _dbparam[7] = oConn.GetINParameter("@LeverageFactor", oDC_ReqSummary.LeverageFactor, DbType.String);
                _dbparam[8] = oConn.GetINParameter("@Strike", oDC_ReqSummary.Strike, DbType.String);
                _dbparam[9] = oConn.GetINParameter("@barrier", oDC_ReqSummary.barrier, DbType.String);
                _dbparam[10] = oConn.GetINParameter("@KIStyle", oDC_ReqSummary.KIStyle, DbType.String);
                _dbparam[11] = oConn.GetINParameter("@KIRate", oDC_ReqSummary.KIRate, DbType.String);
                _dbparam[12] = oConn.GetINParameter("@FixSetFreq", oDC_ReqSummary.FixSetFreq, DbType.String);
                _dbparam[13] = oConn.GetINParameter("@GuarStrike", oDC_ReqSummary.GuarStrike, DbType.String);
                _dbparam[14] = oConn.GetINParameter("@GuarPeriod", oDC_ReqSummary.GuarPeriod, DbType.String);
                _dbparam[15] = oConn.GetINParameter("@LowerStrike", oDC_ReqSummary.LowerStrike, DbType.String);
                _dbparam[16] = oConn.GetINParameter("@UpperStrike", oDC_ReqSummary.UpperStrike, DbType.String);
                _dbparam[17] = oConn.GetINParameter("@CappedLoss", oDC_ReqSummary.CappedLoss, DbType.String);
                _dbparam[18] = oConn.GetINParameter("@cappedLossAmt", oDC_ReqSummary.cappedLossAmt, DbType.String);
                _dbparam[19] = oConn.GetINParameter("@LowerKI", oDC_ReqSummary.LowerKI, DbType.String);
                _dbparam[20] = oConn.GetINParameter("@UpperKI", oDC_ReqSummary.UpperKI, DbType.String);
                _dbparam[21] = oConn.GetINParameter("@TargetGainUnit", oDC_ReqSummary.TargetGainUnit, DbType.String);
                _dbparam[22] = oConn.GetINParameter("@kbf", oDC_ReqSummary.kbf, DbType.String);
                _dbparam[23] = oConn.GetINParameter("@TargetinPips", oDC_ReqSummary.TargetinPips, DbType.String);
                _dbparam[24] = oConn.GetINParameter("@KOITMEvents", oDC_ReqSummary.KOITMEvents, DbType.String);



                rslt = oConn.ExecuteScalar(SQL.ToString(), _dbparam, (string)rslt);
                return rslt.ToString();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetLegSummary' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }
        #endregion

        #region DB_GetTradeIdeaBtnAccessToLoginUserGroup
        /// <summary>
        /// Returns the Common_data values listed under TradeIdeaBtnAccess_LoginUserGroup, sorted.
        /// The caller compares a login user group against these rows.
        /// </summary>
        internal DataTable DB_GetTradeIdeaBtnAccessToLoginUserGroup()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT Data_Value ");
                SQL.AppendLine(" FROM Common_data  WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE Data_Type = 'TradeIdeaBtnAccess_LoginUserGroup'   ORDER BY Data_Value ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetTradeIdeaBtnAccessToLoginUserGroup' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion
    }
    #endregion
}
