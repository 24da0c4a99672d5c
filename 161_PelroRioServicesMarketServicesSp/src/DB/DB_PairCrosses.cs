/*
 * Reads cross definitions from CrossDef and its checker copy, plus lookup values from Common_Data,
 * and returns each result as a DataTable, or null when no rows come back. Every query method
 * creates the shared accessor oConn lazily on first use and reuses it afterwards, so the database
 * name passed by whichever method runs first decides how the accessor was created. Before
 * querying, most CrossDef methods probe for optional columns and store each answer in a public
 * bool field. The listing methods then add those columns to the SELECT only when the matching flag
 * is set. Search, market and asset filters are bound as parameters, while database names are
 * concatenated into the SQL text.
 */
using System;
using System.Data;
using System.Text;

using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.MarketServices.SpreadEngine;

namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
    /// <summary>
    /// To get the all details of Asset crosses
    /// </summary>

    [Serializable()]
    internal partial class DB_PairCrosses
    {
        StringBuilder SQL;
        /// <summary>
        /// Accessor shared by every query method of this instance. It starts null and is created on
        /// first need. It stays set until DB_GetAssetGroupDetails clears it in its finally block.
        /// So a method that asks for CommonDBName can receive an accessor first built with
        /// DefinitionDBName, or the reverse, depending on call order.
        /// </summary>
        IFINIQDBAccess oConn = null;
        /// <summary>
        /// Holds the instance most recently built by GetInstance. It is overwritten on each call,
        /// so it does not keep one shared object across calls.
        /// </summary>
        static DB_PairCrosses _Instance = null;

        /// <summary>
        /// Builds a new DB_PairCrosses on every call, so each caller starts with default flags and
        /// no cached accessor. Any exception from construction is rethrown.
        /// </summary>
        internal static DB_PairCrosses GetInstance()
        {

            try
            {
                _Instance = new DB_PairCrosses();
            }
            catch (System.Exception ex)
            {
                throw ex;

            }
            return _Instance;
        }

        /// <summary>
        /// Each flag field is set true only when ColumnExists reports the named column on both
        /// CrossDef and its log table. The non-short-circuit &amp; makes both lookups run even when
        /// the first returns false. Values stay on the instance between calls. This flag is
        /// refreshed only by the two DisplayPriority listings over CrossDef, so after any other
        /// call it keeps its last value, or false on a new instance.
        /// </summary>
        public bool Delta_Reference_Ccy;

        /// <summary>
        /// Refreshed by every method that probes columns. DB_GetAssetCrossPrioOrderDetails_Checker
        /// and the two Common_Data readers leave it unchanged.
        /// </summary>
        public bool Spot_Factor_RevalRate;

        /// <summary>
        /// Refreshed only by DB_GetAllAssetCrossPrioOrderDetails and the two _EQC listings. In
        /// those methods, when true, it adds Source_Delta_Type_Term to the selected columns.
        /// </summary>
        public bool Source_Delta_Type_Term;

        /// <summary>
        /// Same refresh rule as Source_Delta_Type_Term. When true, it adds Source_Smile_Input_Term
        /// to the filtered listings.
        /// </summary>
        public bool Source_Smile_Input_Term;

        /// <summary>
        /// Same refresh rule as the other Source_ flags. When true, it adds Source_Atm_Type to the
        /// filtered listings.
        /// </summary>
        public bool Source_Atm_Type;

        /// <summary>
        /// Refreshed by the same five probing methods as Spot_Factor_RevalRate.
        /// </summary>
        public bool Ext_Ref_location;

        /// <summary>
        /// Refreshed by all five probing methods. In the filtered listings, a true value adds
        /// FX_Spot_DecimalRate to the returned columns.
        /// </summary>
        public bool FX_Spot_DecimalRate;

        /// <summary>
        /// Same refresh rule. When true, FX_Swap_DecimalRate is selected in the filtered listings.
        /// </summary>
        public bool FX_Swap_DecimalRate;

        /// <summary>
        /// Same refresh rule. When true, FX_Spot_Factor is selected in the filtered listings.
        /// </summary>
        public bool FX_Spot_Factor;

        /// <summary>
        /// Same refresh rule. When true, FX_Swap_Factor is selected in the filtered listings.
        /// </summary>
        public bool FX_Swap_Factor;

        /// <summary>
        /// To get the details of Asset crosses
        /// </summary>
        /// <returns></returns>
        public DataTable DB_GetAssetCrossPrioOrderDetails()
        {

            DataTable myDT = new DataTable("AssetCrossPrioOrderDetails");
            if (oConn == null)
            {
                // Only the first call on an instance builds the accessor; later calls reuse it.
                // This line sits outside the try, so a failure here reaches the caller instead of
                // becoming null.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }

            string strSQL = "";
            try
            {
             
                // The probes run before the query, so the public flags describe the current schema
                // when the method returns. The SELECT * below returns every column whatever the
                // flags say.
                if(oConn.ColumnExists("CrossDef","Delta_Reference_Ccy")&oConn.ColumnExists("Crossdef_Log","Delta_Reference_Ccy"))
                {
                    Delta_Reference_Ccy = true;
                }
                else
                {
                    Delta_Reference_Ccy = false;

                }
                if (oConn.ColumnExists("CrossDef","spot_factor_revalrate") & oConn.ColumnExists("Crossdef_Log","spot_factor_revalrate"))
                {
                    Spot_Factor_RevalRate = true;
                }
                else
                {
                    Spot_Factor_RevalRate = false;

                }
                
              

                if (oConn.ColumnExists("CrossDef","CD_Ext_Ref_Location")&oConn.ColumnExists("CrossDef_log","CD_Ext_Ref_Location"))
                {
                    Ext_Ref_location = true;
                }
                else
                {
                    Ext_Ref_location = false;

                }
                if (oConn.ColumnExists("CrossDef", "FX_Spot_DecimalRate") & oConn.ColumnExists("CrossDef_log","FX_Spot_DecimalRate"))
                {
                    FX_Spot_DecimalRate = true;
                }
                else
                {
                    FX_Spot_DecimalRate = false;

                }
                if (oConn.ColumnExists("CrossDef","FX_Swap_DecimalRate")& oConn.ColumnExists("CrossDef_log","FX_Swap_DecimalRate"))
                {
                    FX_Swap_DecimalRate = true;
                }
                else
                {
                    FX_Swap_DecimalRate = false;

                }
                if (oConn.ColumnExists("CrossDef","FX_Spot_Factor")&oConn.ColumnExists("CrossDef_log","FX_Spot_Factor"))
                {
                    FX_Spot_Factor = true;
                }
                else
                {
                    FX_Spot_Factor = false;

                }
                if (oConn.ColumnExists("CrossDef","FX_Swap_Factor")&oConn.ColumnExists("CrossDef_log","FX_Swap_Factor"))
                {
                    FX_Swap_Factor = true;
                }
                else
                {
                    FX_Swap_Factor = false;

                }
                // Reads all CrossDef columns under a NOLOCK hint, which lets SQL Server return
                // rows from uncommitted writes. The database name comes from PELRORIO_DBN and is
                // concatenated into the text.
                strSQL = " SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef WITH (NOLOCK) ";
                strSQL += "  ORDER BY DisplayPriority ASC";
                myDT = oConn.GetDataTable(strSQL);
                // An empty result is reported as null, not as an empty table, so callers must
                // check for null before reading Rows.
                if (myDT.Rows.Count > 0)
                {
                    return myDT;
                }
                else
                {
                    return null;
                }

            }
            catch (System.Exception ex)
            {
                // Any exception raised by the probes or the query is caught and returns null, the
                // same result as an empty table.
                return null;
            }
        }
        /// <summary>
        /// To getdetails of Asset crosses by Market type and Asset Type
        /// </summary>
        /// <param name="strMarketType"></param>
        /// <param name="strAssettype"></param>
        /// <returns></returns>
        public DataTable DB_GetAssetCrossPrioOrderDetails_Maker(String strMarketType, String strAssettype)
        {
            DataTable myDT = new DataTable("AssetCrossPrioOrderDetails");
            if (oConn == null)
            {
                // Same lazy accessor creation as the unfiltered listing, outside the try.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);


            }

            string strSQL = "";
            try
            {
                // Both parameters are always bound, even when the filter that uses them is skipped
                // below.
                IDbDataParameter[] dataParams = new IDbDataParameter[2];
                dataParams[0] = oConn.GetINParameter("@MarketType", strMarketType, System.Data.DbType.String);

                dataParams[1] = oConn.GetINParameter("@AssetType", strAssettype, System.Data.DbType.String);

                // Same seven column probes as DB_GetAssetCrossPrioOrderDetails, refreshing the
                // same flags.
                if (oConn.ColumnExists("CrossDef","Delta_Reference_Ccy")&oConn.ColumnExists("Crossdef_Log","Delta_Reference_Ccy"))
                {
                    Delta_Reference_Ccy = true;
                }
                else
                {
                    Delta_Reference_Ccy = false;

                }
                if (oConn.ColumnExists("CrossDef","spot_factor_revalrate") & oConn.ColumnExists("Crossdef_Log","spot_factor_revalrate"))
                {
                    Spot_Factor_RevalRate = true;
                }
                else
                {
                    Spot_Factor_RevalRate = false;

                }
                
              

                if (oConn.ColumnExists("CrossDef","CD_Ext_Ref_Location")&oConn.ColumnExists("CrossDef_log","CD_Ext_Ref_Location"))
                {
                    Ext_Ref_location = true;
                }
                else
                {
                    Ext_Ref_location = false;

                }
                if (oConn.ColumnExists("CrossDef", "FX_Spot_DecimalRate") & oConn.ColumnExists("CrossDef_log","FX_Spot_DecimalRate"))
                {
                    FX_Spot_DecimalRate = true;
                }
                else
                {
                    FX_Spot_DecimalRate = false;

                }
                if (oConn.ColumnExists("CrossDef","FX_Swap_DecimalRate")& oConn.ColumnExists("CrossDef_log","FX_Swap_DecimalRate"))
                {
                    FX_Swap_DecimalRate = true;
                }
                else
                {
                    FX_Swap_DecimalRate = false;

                }
                if (oConn.ColumnExists("CrossDef","FX_Spot_Factor")&oConn.ColumnExists("CrossDef_log","FX_Spot_Factor"))
                {
                    FX_Spot_Factor = true;
                }
                else
                {
                    FX_Spot_Factor = false;

                }
                if (oConn.ColumnExists("CrossDef","FX_Swap_Factor")&oConn.ColumnExists("CrossDef_log","FX_Swap_Factor"))
                {
                    FX_Swap_Factor = true;
                }
                else
                {
                    FX_Swap_Factor = false;

                }

                strSQL = " SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef WITH (NOLOCK)";

                // The always-true "1=1" lets each optional filter start with AND, whichever
                // filters end up added.
                strSQL += " Where 1=1 ";
                // A blank or whitespace-only value skips its filter. A null argument throws on
                // Trim, and the catch turns that into a null result. Example: market "FX" with
                // asset "  " gives WHERE 1=1 AND TypeMarket=@MarketType ORDER BY DisplayPriority
                // ASC.
                if (strMarketType.Trim() != "")
                {
                    strSQL += " AND TypeMarket =@MarketType";
                }
                if (strAssettype.Trim() != "")
                {
                    strSQL += " AND TypeAsset=@AssetType";
                }
                strSQL += "  ORDER BY DisplayPriority ASC";
                // Runs with both parameters. The DisplayPriority order matches the unfiltered
                // listing.
                myDT = oConn.GetDataTable(strSQL, dataParams);
                if (myDT.Rows.Count > 0)
                {
                    return myDT;
                }
                else
                {
                    // No matching rows returns null.
                    return null;
                }

            }
            catch (System.Exception ex)
            {
                // Errors are also turned into null.
                return null;
            }
        }
        /// <summary>
        /// To get and details of checker Asset crosses
        /// </summary>
        /// <returns></returns>
        public DataTable DB_GetAssetCrossPrioOrderDetails_Checker()
        {

            DataTable myDT = new DataTable("AssetCrossPrioOrderDetails");
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);


            }

            string strSQL = "";
            try
            {


                // Reads every column of the checker copy in DisplayPriority order. No column
                // probes run here, so the public flags keep whatever values earlier calls left.
                strSQL = " SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Checker WITH (NOLOCK) ORDER BY DisplayPriority ASC";

                myDT = oConn.GetDataTable(strSQL);
                if (myDT.Rows.Count > 0)
                {
                    return myDT;
                }
                else
                {
                    // No rows returns null.
                    return null;
                }

            }
            catch (System.Exception ex)
            {
                // Errors return null as well.
                return null;
            }
        }

        /// <summary>
        /// To get the details of all Asset crosses
        /// </summary>
        /// <param name="strCaptureExternalCodeForYearBasis"></param>
        /// <param name="strUseNDFField"></param>
        /// <param name="StrSearch"></param>
        /// <param name="MarketType"></param>
        /// <param name="AssetType"></param>
        /// <returns></returns>
        public DataTable DB_GetAllAssetCrossPrioOrderDetails(String strCaptureExternalCodeForYearBasis,
                String strUseNDFField, String StrSearch, String MarketType, String AssetType)
        {
            DataTable myDT = new DataTable("AllAssetCrossPrioOrderDetails");
            if (oConn == null)
            {
                // Lazy accessor creation, outside the try.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

            }

            string strSQL = "";
            try
            {
                // Five parameters are bound. The SQL built below refers to @StrSearch and,
                // depending on the branch, to @MarketType and @AssetType.
                IDbDataParameter[] dataParams = new IDbDataParameter[5];
                dataParams[0] = oConn.GetINParameter("@strCaptureExternalCodeForYearBasis", strCaptureExternalCodeForYearBasis, System.Data.DbType.String);

                dataParams[1] = oConn.GetINParameter("@strUseNDFField", strUseNDFField, System.Data.DbType.String);
                dataParams[2] = oConn.GetINParameter("@StrSearch", StrSearch, System.Data.DbType.String);
                dataParams[3] = oConn.GetINParameter("@MarketType", MarketType, System.Data.DbType.String);
                dataParams[4] = oConn.GetINParameter("@AssetType", AssetType, System.Data.DbType.String);
                // Nine probes refresh the flags here, including the three Source_ columns.
                // Delta_Reference_Ccy is not probed and keeps its previous value.
                if (oConn.ColumnExists("CrossDef","spot_factor_revalrate") & oConn.ColumnExists("Crossdef_Log","spot_factor_revalrate"))
                {
                    Spot_Factor_RevalRate = true;
                }
                else
                {
                    Spot_Factor_RevalRate = false;

                }
                
               
                if (oConn.ColumnExists("CrossDef","CD_Ext_Ref_Location")&oConn.ColumnExists("Crossdef_Log","CD_Ext_Ref_Location"))
                {
                    Ext_Ref_location = true;
                }
                else
                {
                    Ext_Ref_location = false;

                }

                if (oConn.ColumnExists("CrossDef","Source_Smile_Input_Term")&oConn.ColumnExists("Crossdef_Log","Source_Smile_Input_Term"))
                {
                    Source_Smile_Input_Term = true;
                }
                else
                {
                    Source_Smile_Input_Term = false;

                }

                if (oConn.ColumnExists("CrossDef","Source_Delta_Type_Term")&oConn.ColumnExists("Crossdef_Log","Source_Delta_Type_Term"))
                {
                    Source_Delta_Type_Term = true;
                }
                else
                {
                    Source_Delta_Type_Term = false;

                }

                if (oConn.ColumnExists("CrossDef","Source_Atm_Type")&oConn.ColumnExists("Crossdef_Log","Source_Atm_Type"))
                {
                    Source_Atm_Type = true;
                }
                else
                {
                    Source_Atm_Type = false;

                }
                if (oConn.ColumnExists("CrossDef", "FX_Spot_DecimalRate") & oConn.ColumnExists("CrossDef_log","FX_Spot_DecimalRate"))
                {
                    FX_Spot_DecimalRate = true;
                }
                else
                {
                    FX_Spot_DecimalRate = false;

                }
                if (oConn.ColumnExists("CrossDef","FX_Swap_DecimalRate")& oConn.ColumnExists("CrossDef_log","FX_Swap_DecimalRate"))
                {
                    FX_Swap_DecimalRate = true;
                }
                else
                {
                    FX_Swap_DecimalRate = false;

                }
                if (oConn.ColumnExists("CrossDef","FX_Spot_Factor")&oConn.ColumnExists("CrossDef_log","FX_Spot_Factor"))
                {
                    FX_Spot_Factor = true;
                }
                else
                {
                    FX_Spot_Factor = false;

                }
                if (oConn.ColumnExists("CrossDef","FX_Swap_Factor")&oConn.ColumnExists("CrossDef_log","FX_Swap_Factor"))
                {
                    FX_Swap_Factor = true;
                }
                else
                {
                    FX_Swap_Factor = false;

                }
                
                // These leading columns are fixed. Selection is the constant string 'False' on
                // every row. ActivationFlag maps 0 to 'N' and any other value, including NULL, to
                // 'Y' through the CASE ELSE branch. displayColor is returned empty, while the
                // stored value comes back later as displayColor1.
                strSQL = " SELECT 'False' as Selection,ID,Code,LongName,TypeMarket,TypeAsset,DecimalAmount,DecimalRate,ExternalRate_YN ,";
                strSQL += "SettlementMode,QuoteType,AlternateIdentifierAlias,lotSize,Unit, ";
                strSQL += " case when ActivationFlag = 0  then  'N' else 'Y' end ActivationFlag ,'' as displayColor";


                // A case-insensitive match on "YES" or "Y" returns the stored CD_NDF_YN. Any other
                // value returns an empty column under the same name, so a column called CD_NDF_YN
                // is present either way. Example: "y" selects the real column and "No" the blank
                // one. A null argument throws here, and the method returns null.
                if (strUseNDFField.ToString().ToUpper() == "YES" | strUseNDFField.ToString().ToUpper() == "Y")
                {
                    strSQL += ",CD_NDF_YN ";
                }
                else
                {
                    strSQL += ",'' as CD_NDF_YN ";
                }
                // The same YES/Y rule applies to both basis external code columns together: either
                // both stored values or two empty strings with the same names.
                if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES" | strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y")
                {
                    strSQL += ",CDF_Ccy1_Basis_Ext_Code,CDF_Ccy2_Basis_Ext_Code ";
                }
                else
                {
                    strSQL += ",'' as CDF_Ccy1_Basis_Ext_Code, '' as CDF_Ccy2_Basis_Ext_Code ";
                }
                strSQL += ", displayColor  as displayColor1";
                // Optional columns are added in a fixed order, and only when CrossDef and its log
                // both carry them, so the number of columns varies with the schema. Example: if
                // only Source_Atm_Type and FX_Spot_Factor exist, the list ends with "displayColor
                // as displayColor1, Source_Atm_Type, FX_Spot_Factor".
                if (Source_Smile_Input_Term)
                {
                    strSQL += ",Source_Smile_Input_Term ";
                }
                if (Source_Delta_Type_Term)
                {
                    strSQL += ", Source_Delta_Type_Term  ";
                }
                if (Source_Atm_Type)
                {
                    strSQL +=", Source_Atm_Type";
                }
                if (FX_Spot_DecimalRate)
                {
                    strSQL+=", FX_Spot_DecimalRate ";
                }
                if (FX_Swap_DecimalRate)
                {
                    strSQL+=", FX_Swap_DecimalRate  ";
                }
                if (FX_Spot_Factor)
                {
                    strSQL+=", FX_Spot_Factor";
                }
                if (FX_Swap_Factor)
                {
                    strSQL+=", FX_Swap_Factor";
                }
                // The FROM clause follows the whole column list, so every optional column must be
                // appended before this line.
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef WITH (NOLOCK) ";
                strSQL += " where ";

                // The four branches cover every combination of the two filters, so the WHERE
                // always gets a clause. The "ALL" test is an exact, case-sensitive comparison, so
                // "all" is treated as a real market or asset value. The search is a substring
                // match on Code: "USD" matches "EURUSD" and "USDJPY", and an empty search becomes
                // '%%', which matches any non-null Code.
                if (MarketType == "ALL" & AssetType == "ALL")
                {
                    strSQL += "  Code LIKE '%' + @StrSearch + '%' ";
                }
                else if (MarketType != "ALL" & AssetType != "ALL")
                {
                    strSQL += "  Code LIKE '%' + @StrSearch + '%' AND TypeMarket = @MarketType AND TypeAsset = @AssetType ";
                }
                else if (MarketType != "ALL")
                {
                    strSQL += "  Code LIKE '%' + @StrSearch + '%' AND TypeMarket = @MarketType";
                }
                else if (AssetType != "ALL")
                {
                    strSQL += "  Code LIKE '%' + @StrSearch + '%' AND TypeAsset =  @AssetType ";
                }

                // DisplayPriority order is the same as in the unfiltered listings.
                strSQL += " ORDER BY DisplayPriority ASC";

                // All five parameters are passed to the accessor.
                myDT = oConn.GetDataTable(strSQL.ToString(), dataParams);

                if (myDT.Rows.Count > 0)
                {
                    return myDT;
                }
                else
                {
                    // No rows returns null.
                    return null;
                }

            }
            catch (System.Exception ex)
            {
                // Errors return null.
                return null;
            }
        }
        #region V4.2
        /// <summary>
        /// To get the details of all Asset crosses
        /// </summary>
        /// <param name="strCaptureExternalCodeForYearBasis"></param>
        /// <param name="strUseNDFField"></param>
        /// <param name="StrSearch"></param>
        /// <param name="MarketType"></param>
        /// <param name="AssetType"></param>
        /// <param name="viewType"></param>
        /// <returns></returns>
        public DataTable DB_GetAllAssetCrossPrioOrderDetails_EQC(String strCaptureExternalCodeForYearBasis,
                String strUseNDFField, String StrSearch, String MarketType, String AssetType, string viewType)
        {
            DataTable myDT = new DataTable("AllAssetCrossPrioOrderDetails");
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

            }

            string strSQL = "";
            try
            {
                // Six parameters are bound, adding @viewType. viewType itself is applied below as
                // literal conditions chosen in C#, not through the parameter.
                IDbDataParameter[] dataParams = new IDbDataParameter[6];
                dataParams[0] = oConn.GetINParameter("@strCaptureExternalCodeForYearBasis", strCaptureExternalCodeForYearBasis, System.Data.DbType.String);

                dataParams[1] = oConn.GetINParameter("@strUseNDFField", strUseNDFField, System.Data.DbType.String);
                // StrSearch.ToString() throws on null, and the catch turns that into a null
                // result.
                dataParams[2] = oConn.GetINParameter("@StrSearch", StrSearch.ToString(), System.Data.DbType.String);
                dataParams[3] = oConn.GetINParameter("@MarketType", MarketType, System.Data.DbType.String);
                dataParams[4] = oConn.GetINParameter("@AssetType", AssetType, System.Data.DbType.String);
                dataParams[5] = oConn.GetINParameter("@viewType", viewType, System.Data.DbType.String);
                // Same nine probes as DB_GetAllAssetCrossPrioOrderDetails. Delta_Reference_Ccy
                // again keeps its previous value.
                if (oConn.ColumnExists("CrossDef","spot_factor_revalrate") & oConn.ColumnExists("Crossdef_Log","spot_factor_revalrate"))
                {
                    Spot_Factor_RevalRate = true;
                }
                else
                {
                    Spot_Factor_RevalRate = false;

                }
                
               
                if (oConn.ColumnExists("CrossDef","CD_Ext_Ref_Location")&oConn.ColumnExists("Crossdef_Log","CD_Ext_Ref_Location"))
                {
                    Ext_Ref_location = true;
                }
                else
                {
                    Ext_Ref_location = false;

                }
                if (oConn.ColumnExists("CrossDef","Source_Smile_Input_Term")&oConn.ColumnExists("Crossdef_Log","Source_Smile_Input_Term"))
                {
                    Source_Smile_Input_Term = true;
                }
                else
                {
                    Source_Smile_Input_Term = false;

                }

                if (oConn.ColumnExists("CrossDef","Source_Delta_Type_Term")&oConn.ColumnExists("Crossdef_Log","Source_Delta_Type_Term"))
                {
                    Source_Delta_Type_Term = true;
                }
                else
                {
                    Source_Delta_Type_Term = false;

                }

                if (oConn.ColumnExists("CrossDef","Source_Atm_Type")&oConn.ColumnExists("Crossdef_Log","Source_Atm_Type"))
                {
                    Source_Atm_Type = true;
                }
                else
                {
                    Source_Atm_Type = false;

                }
                if (oConn.ColumnExists("CrossDef", "FX_Spot_DecimalRate") & oConn.ColumnExists("CrossDef_log","FX_Spot_DecimalRate"))
                {
                    FX_Spot_DecimalRate = true;
                }
                else
                {
                    FX_Spot_DecimalRate = false;

                }
                if (oConn.ColumnExists("CrossDef","FX_Swap_DecimalRate")& oConn.ColumnExists("CrossDef_log","FX_Swap_DecimalRate"))
                {
                    FX_Swap_DecimalRate = true;
                }
                else
                {
                    FX_Swap_DecimalRate = false;

                }
                if (oConn.ColumnExists("CrossDef","FX_Spot_Factor")&oConn.ColumnExists("CrossDef_log","FX_Spot_Factor"))
                {
                    FX_Spot_Factor = true;
                }
                else
                {
                    FX_Spot_Factor = false;

                }
                if (oConn.ColumnExists("CrossDef","FX_Swap_Factor")&oConn.ColumnExists("CrossDef_log","FX_Swap_Factor"))
                {
                    FX_Swap_Factor = true;
                }
                else
                {
                    FX_Swap_Factor = false;

                }

                // The column list matches DB_GetAllAssetCrossPrioOrderDetails through the optional
                // columns, including the YES/Y placeholders. It then adds verification and further
                // CrossDef fields.
                strSQL = " SELECT 'False' as Selection,ID,Code,LongName,TypeMarket,TypeAsset,DecimalAmount,DecimalRate,ExternalRate_YN ,";
                strSQL += "SettlementMode,QuoteType,AlternateIdentifierAlias,lotSize,Unit, ";
                strSQL += " case when ActivationFlag = 0  then  'N' else 'Y' end ActivationFlag ,'' as displayColor";


                if (strUseNDFField.ToString().ToUpper() == "YES" | strUseNDFField.ToString().ToUpper() == "Y")
                {
                    strSQL += ",CD_NDF_YN ";
                }
                else
                {
                    strSQL += ",'' as CD_NDF_YN ";
                }
                if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES" | strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y")
                {
                    strSQL += ",CDF_Ccy1_Basis_Ext_Code,CDF_Ccy2_Basis_Ext_Code ";
                }
                else
                {
                    strSQL += ",'' as CDF_Ccy1_Basis_Ext_Code, '' as CDF_Ccy2_Basis_Ext_Code ";
                }
                strSQL += ", displayColor  as displayColor1";
                if (Source_Smile_Input_Term)
                {
                    strSQL += ",Source_Smile_Input_Term ";
                }
                if (Source_Delta_Type_Term)
                {
                    strSQL += ", Source_Delta_Type_Term  ";
                }
                if (Source_Atm_Type)
                {
                    strSQL += ", Source_Atm_Type";
                }
                if (FX_Spot_DecimalRate)
                {
                    strSQL += ", FX_Spot_DecimalRate ";
                }
                if (FX_Swap_DecimalRate)
                {
                    strSQL += ", FX_Swap_DecimalRate  ";
                }
                if (FX_Spot_Factor)
                {
                    strSQL += ", FX_Spot_Factor";
                }
                if (FX_Swap_Factor)
                {
                    strSQL += ", FX_Swap_Factor";
                }
                // The verification columns are always selected, so CrossDef must have IsVerify,
                // Verified_By, Verified_At, IsPending and Rejected_YN, or the query fails and the
                // method returns null.
                strSQL += ", IsVerify";
                strSQL += ", Verified_By";
                strSQL += ", Verified_At";
                strSQL += ", IsPending";
                strSQL += ", Rejected_YN";
                // RateSave and AssetOrder are selected here but not in the checker variant.
                strSQL += ", PointShift,yearbasisshortterm,yearbasislongterm,MakerActiveYN,RateSave,AssetOrder,Spot_Factor";

                // Reads CrossDef, the maker-side table, with the same NOLOCK hint as the other
                // listings.
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef WITH (NOLOCK) ";
                
                strSQL += " where ";

                // Same four-way Code, market and asset filter as the plain listing. Each branch
                // ends with a space so the viewType conditions can follow.
                if (MarketType == "ALL" & AssetType == "ALL")
                {
                    strSQL += "  Code LIKE '%' + @StrSearch + '%' ";
                }
                else if (MarketType != "ALL" & AssetType != "ALL")
                {
                    strSQL += "  Code LIKE '%' + @StrSearch + '%' AND TypeMarket = @MarketType AND TypeAsset = @AssetType ";
                }
                else if (MarketType != "ALL")
                {
                    strSQL += "  Code LIKE '%' + @StrSearch + '%' AND TypeMarket = @MarketType ";
                }
                else if (AssetType != "ALL")
                {
                    strSQL += "  Code LIKE '%' + @StrSearch + '%' AND TypeAsset = @AssetType ";
                }

                // With "VERIFIED", only rows where IsVerify = 'Y' are kept. With "UNVERIFIED",
                // rows where IsVerify is 'N' or NULL are kept, and Rejected_YN must also equal
                // 'N', which drops rejected rows and rows with a NULL Rejected_YN. With "ALL",
                // rows where IsVerify is 'N', 'Y' or NULL are kept, so any other stored value is
                // excluded. Any other viewType, including null, adds no condition.
                if (viewType != "ALL")
                {
                    if (viewType == "VERIFIED")
                    {
                        strSQL += "AND IsVerify = 'Y'";
                    }
                    else if (viewType == "UNVERIFIED")
                    {
                        strSQL += "AND (IsVerify = 'N' OR Isverify IS NULL )";
                        strSQL += "AND Rejected_YN = 'N'";
                    }
                }
                else
                {
                    strSQL += "AND (IsVerify = 'N' OR IsVerify = 'Y' OR Isverify IS NULL )";
                }
                // Ordered by ID, not by DisplayPriority as in the older listings.
                strSQL += " ORDER BY ID ASC";
                myDT = oConn.GetDataTable(strSQL.ToString(), dataParams);

                if (myDT.Rows.Count > 0)
                {
                    return myDT;
                }
                else
                {
                    // No rows returns null.
                    return null;
                }

            }
            catch (System.Exception ex)
            {
                // Errors return null.
                return null;
            }
        }
        /// <summary>
        /// To get the details of all Asset crosses - Checker
        /// </summary>
        /// <param name="strCaptureExternalCodeForYearBasis"></param>
        /// <param name="strUseNDFField"></param>
        /// <param name="StrSearch"></param>
        /// <param name="MarketType"></param>
        /// <param name="AssetType"></param>
        /// <param name="viewType"></param>
        /// <returns></returns>
        public DataTable DB_GetAllAssetCrossPrioOrderDetails_EQC_checker(String strCaptureExternalCodeForYearBasis,
                String strUseNDFField, String StrSearch, String MarketType, String AssetType, string viewType)
        {
            DataTable myDT = new DataTable("AllAssetCrossPrioOrderDetails");
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

            }

            string strSQL = "";
            try
            {
                // Parameters and probes mirror the maker variant. The probes still inspect
                // CrossDef and its log, so any optional column chosen below must also exist on
                // CrossDef_checker for the query to run.
                IDbDataParameter[] dataParams = new IDbDataParameter[6];
                dataParams[0] = oConn.GetINParameter("@strCaptureExternalCodeForYearBasis", strCaptureExternalCodeForYearBasis, System.Data.DbType.String);

                dataParams[1] = oConn.GetINParameter("@strUseNDFField", strUseNDFField, System.Data.DbType.String);
                dataParams[2] = oConn.GetINParameter("@StrSearch", StrSearch.ToString(), System.Data.DbType.String);
                dataParams[3] = oConn.GetINParameter("@MarketType", MarketType, System.Data.DbType.String);
                dataParams[4] = oConn.GetINParameter("@AssetType", AssetType, System.Data.DbType.String);
                dataParams[5] = oConn.GetINParameter("@viewType", viewType, System.Data.DbType.String);
                if (oConn.ColumnExists("CrossDef","spot_factor_revalrate") & oConn.ColumnExists("Crossdef_Log","spot_factor_revalrate"))
                {
                    Spot_Factor_RevalRate = true;
                }
                else
                {
                    Spot_Factor_RevalRate = false;

                }
                
               
                if (oConn.ColumnExists("CrossDef","CD_Ext_Ref_Location")&oConn.ColumnExists("Crossdef_Log","CD_Ext_Ref_Location"))
                {
                    Ext_Ref_location = true;
                }
                else
                {
                    Ext_Ref_location = false;

                }
                if (oConn.ColumnExists("CrossDef","Source_Smile_Input_Term")&oConn.ColumnExists("Crossdef_Log","Source_Smile_Input_Term"))
                {
                    Source_Smile_Input_Term = true;
                }
                else
                {
                    Source_Smile_Input_Term = false;

                }

                if (oConn.ColumnExists("CrossDef","Source_Delta_Type_Term")&oConn.ColumnExists("Crossdef_Log","Source_Delta_Type_Term"))
                {
                    Source_Delta_Type_Term = true;
                }
                else
                {
                    Source_Delta_Type_Term = false;

                }

                if (oConn.ColumnExists("CrossDef","Source_Atm_Type")&oConn.ColumnExists("Crossdef_Log","Source_Atm_Type"))
                {
                    Source_Atm_Type = true;
                }
                else
                {
                    Source_Atm_Type = false;

                }
                if (oConn.ColumnExists("CrossDef", "FX_Spot_DecimalRate") & oConn.ColumnExists("CrossDef_log","FX_Spot_DecimalRate"))
                {
                    FX_Spot_DecimalRate = true;
                }
                else
                {
                    FX_Spot_DecimalRate = false;

                }
                if (oConn.ColumnExists("CrossDef","FX_Swap_DecimalRate")& oConn.ColumnExists("CrossDef_log","FX_Swap_DecimalRate"))
                {
                    FX_Swap_DecimalRate = true;
                }
                else
                {
                    FX_Swap_DecimalRate = false;

                }
                if (oConn.ColumnExists("CrossDef","FX_Spot_Factor")&oConn.ColumnExists("CrossDef_log","FX_Spot_Factor"))
                {
                    FX_Spot_Factor = true;
                }
                else
                {
                    FX_Spot_Factor = false;

                }
                if (oConn.ColumnExists("CrossDef","FX_Swap_Factor")&oConn.ColumnExists("CrossDef_log","FX_Swap_Factor"))
                {
                    FX_Swap_Factor = true;
                }
                else
                {
                    FX_Swap_Factor = false;

                }

                // Same leading, placeholder and optional columns as the maker variant.
                strSQL = " SELECT 'False' as Selection,ID,Code,LongName,TypeMarket,TypeAsset,DecimalAmount,DecimalRate,ExternalRate_YN ,";
                strSQL += "SettlementMode,QuoteType,AlternateIdentifierAlias,lotSize,Unit, ";
                strSQL += " case when ActivationFlag = 0  then  'N' else 'Y' end ActivationFlag ,'' as displayColor";


                if (strUseNDFField.ToString().ToUpper() == "YES" | strUseNDFField.ToString().ToUpper() == "Y")
                {
                    strSQL += ",CD_NDF_YN ";
                }
                else
                {
                    strSQL += ",'' as CD_NDF_YN ";
                }
                if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES" | strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y")
                {
                    strSQL += ",CDF_Ccy1_Basis_Ext_Code,CDF_Ccy2_Basis_Ext_Code ";
                }
                else
                {
                    strSQL += ",'' as CDF_Ccy1_Basis_Ext_Code, '' as CDF_Ccy2_Basis_Ext_Code ";
                }
                strSQL += ", displayColor  as displayColor1";
                if (Source_Smile_Input_Term)
                {
                    strSQL += ",Source_Smile_Input_Term ";
                }
                if (Source_Delta_Type_Term)
                {
                    strSQL += ", Source_Delta_Type_Term  ";
                }
                if (Source_Atm_Type)
                {
                    strSQL += ", Source_Atm_Type";
                }
                if (FX_Spot_DecimalRate)
                {
                    strSQL += ", FX_Spot_DecimalRate ";
                }
                if (FX_Swap_DecimalRate)
                {
                    strSQL += ", FX_Swap_DecimalRate  ";
                }
                if (FX_Spot_Factor)
                {
                    strSQL += ", FX_Spot_Factor";
                }
                if (FX_Swap_Factor)
                {
                    strSQL += ", FX_Swap_Factor";
                }
                // Verification columns are required on CrossDef_checker, just as on CrossDef in
                // the maker variant.
                strSQL += ", IsVerify";
                strSQL += ", Verified_By";
                strSQL += ", Verified_At";
                strSQL += ", IsPending";
                strSQL += ", Rejected_YN";
                // This tail list has no RateSave or AssetOrder, so callers of the two _EQC methods
                // get different column sets.
                strSQL += ",  PointShift,yearbasisshortterm,yearbasislongterm,MakerActiveYN,Spot_factor ";

                // Reads CrossDef_checker instead of CrossDef. The filters below are the same as in
                // the maker variant.
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_checker WITH (NOLOCK) ";

                strSQL += " where ";

                if (MarketType == "ALL" & AssetType == "ALL")
                {
                    strSQL += "  Code LIKE '%' + @StrSearch + '%' ";
                }
                else if (MarketType != "ALL" & AssetType != "ALL")
                {
                    strSQL += "  Code LIKE '%' + @StrSearch + '%' AND TypeMarket = @MarketType AND TypeAsset = @AssetType ";
                }
                else if (MarketType != "ALL")
                {
                    strSQL += "  Code LIKE '%' + @StrSearch + '%' AND TypeMarket = @MarketType ";
                }
                else if (AssetType != "ALL")
                {
                    strSQL += "  Code LIKE '%' + @StrSearch + '%' AND TypeAsset = @AssetType ";
                }

                // Same viewType rules as the maker variant: "VERIFIED", "UNVERIFIED" and "ALL" add
                // conditions, and any other value adds none.
                if (viewType != "ALL")
                {
                    if (viewType == "VERIFIED")
                    {
                        strSQL += "AND IsVerify = 'Y'";
                    }
                    else if (viewType == "UNVERIFIED")
                    {
                        strSQL += "AND (IsVerify = 'N' OR Isverify IS NULL )";
                        strSQL += "AND Rejected_YN = 'N'";
                    }
                }
                else
                {
                    strSQL += "AND (IsVerify = 'N' OR IsVerify = 'Y' OR Isverify IS NULL )";
                }
                // Ordered by ID, matching the maker variant, so rows from the two tables can be
                // lined up by position.
                strSQL += " ORDER BY ID ASC";
                myDT = oConn.GetDataTable(strSQL.ToString(), dataParams);

                if (myDT.Rows.Count > 0)
                {
                    return myDT;
                }
                else
                {
                    // No rows returns null.
                    return null;
                }

            }
            catch (System.Exception ex)
            {
                // Errors return null.
                return null;
            }
        }
        #endregion
        /// <summary>
        /// To get the details of Asset group
        /// </summary>
        /// <returns></returns>
        public DataTable DB_GetAssetGroupDetails()
        {

            DataTable myDT = new DataTable("AssetGrpDeatils");
            if (oConn == null)
            {
                // Lazy creation here uses CommonDBName, but an accessor left by an earlier call on
                // this instance is reused as it is.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


            }

            string strSQL = "";
            try
            {

                strSQL = "";
                // Returns one column named Value holding each Data_Value stored under Data_Type
                // 'Asset_Group'. Repeated values are kept because there is no DISTINCT, and with
                // no ORDER BY the row order is whatever the server returns.
                strSQL += "SELECT Data_Value as Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data with(Nolock)\r\n";

                strSQL += " WHERE Data_Type = 'Asset_Group' \r\n";

                myDT = oConn.GetDataTable(strSQL);
                if (myDT.Rows.Count > 0)
                {
                    return myDT;
                }
                else
                {
                    // No rows returns null.
                    return null;
                }

            }
            catch (System.Exception ex)
            {
                // Unlike the CrossDef readers, this method rethrows errors to the caller instead
                // of returning null.
                throw ex;
            }
            finally
            {
                // Clearing the accessor in finally, after success or failure, forces the next
                // method on this instance to build a new one with its own database name.
                oConn = null;
                strSQL = null;

            }
        }

        /// <summary>
        /// To get the details of portfolio values
        /// </summary>
        /// <returns></returns>
        public DataTable DB_GetStaticFieldDataDetails()
        {
            // The whole body, including accessor creation, is inside the try, so even a failure to
            // obtain an accessor returns null here.
            try
            {
                DataTable myDT = new DataTable("StaticFieldDataDetails");
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                }
                string strSQL = "";
                // If the accessor reports no Common_Data table, the method returns null without
                // running a query.
                if (oConn.IsTableExists("Common_Data"))
                {
                    strSQL = "";
                    // DISTINCT removes repeated values, and ORDER BY 1 sorts by the first and only
                    // column, Value. The result is a sorted list of unique entries stored under
                    // 'OPTPOS_Portfolio_By_Pair_List'.
                    strSQL += "SELECT DISTINCT Data_Value as Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data with(nolock) ";
                    strSQL += " where data_Type='OPTPOS_Portfolio_By_Pair_List' ORDER BY 1 ";
                    myDT = oConn.GetDataTable(strSQL);

                    if (myDT.Rows.Count > 0)
                    {
                        return myDT;
                    }
                    else
                    {
                        // An existing but empty list returns null.
                        return null;
                    }
                }
                else
                {
                    // A missing table also returns null, so callers cannot tell it apart from an
                    // empty list.
                    return null;
                }

            }
            catch (System.Exception ex)
            {
                // Errors return null, as with the CrossDef readers.
                return null;
            }
        }



    }
}
