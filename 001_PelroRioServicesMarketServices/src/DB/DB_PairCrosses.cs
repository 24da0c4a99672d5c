/*
 * Reads and writes currency-pair definitions in CrossDef, copies them into CrossDef_Log and
 * AuditInsert for audit, keeps spot rates in RatesSpotRates, and derives FX rates and leg pairs
 * from stored data. SQL text is built by string concatenation, with caller values mostly bound as
 * string parameters through the shared oConn accessor, which the database methods create lazily
 * when the field is null. Many methods first check whether optional columns exist in both CrossDef
 * and CrossDef_Log and store the answers in public flag fields. The log writers read those flags,
 * so a log write must follow a call that refreshed them on the same instance.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using PelroRio.Services.MarketServices.DataContract;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System.Data;
using Microsoft.VisualBasic;

namespace PelroRio.Services.MarketServices.DB
{
    /// <summary>
    /// Keeps one accessor and one set of schema flags per instance. GetInstance builds a new object
    /// on every call, so flags refreshed by a read or save on one instance are not seen by another.
    /// A save and its log write therefore need to use the same instance.
    /// </summary>
    [Serializable()]
    class DB_PairCrosses
    {

        /// <summary>
        /// Builder for the spot-rate statement. DB_InsertUpdate_RatesSpotRatePairCrosses replaces
        /// it with a new builder on each call, so text from an earlier call is not carried over.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Accessor shared by every method on this instance. A method creates one only when the
        /// field is null, using the database name that method asks for. Some methods set it back to
        /// null after success or in finally, so the next call gets a fresh accessor; others keep it
        /// for later calls.
        /// </summary>
        private IFINIQDBAccess oConn;
        /// <summary>
        /// Holds the object most recently created by GetInstance.
        /// </summary>
        static DB_PairCrosses _Instance;

        /// <summary>
        /// True when Delta_Reference_Ccy exists in both CrossDef and CrossDef_Log. Only
        /// DB_GetAssetCrossPrioOrderDetails sets it. The log writers read it to decide whether to
        /// copy that column, and it stays false on an instance where that method has not run.
        /// </summary>
        public bool Delta_Reference_Ccy;
        /// <summary>
        /// True when spot_factor_revalrate exists in both tables. The EQC insert/update and both
        /// log writers include the column only when this is set. DB_InsertUpdateCrossDefDetails
        /// writes the column whether or not the flag is set.
        /// </summary>
        public bool Spot_Factor_RevalRate;
        /// <summary>
        /// These three source flags are set only by the two list readers,
        /// DB_GetAllAssetCrossPrioOrderDetails and its EQC variant. The insert/update methods do
        /// not refresh them, yet the log writers read them, so their values depend on which reader
        /// ran earlier on this instance.
        /// </summary>
        public bool Source_Delta_Type_Term;
        public bool Source_Smile_Input_Term;
        public bool Source_Atm_Type;
        /// <summary>
        /// True when CD_Ext_Ref_Location exists in both tables. The insert, update and log
        /// statements add that column only when this is set.
        /// </summary>
        public bool Ext_Ref_location;
        /// <summary>
        /// Each of the four FX decimal/factor flags is true only when the named column exists in
        /// both CrossDef and CrossDef_Log. The cross-definition readers and both single-record
        /// insert/update methods refresh them before composing SQL. DB_UpdateCrossDefDetails writes
        /// these columns without consulting them.
        /// </summary>
        public bool FX_Spot_DecimalRate;
        public bool FX_Swap_DecimalRate;
        public bool FX_Spot_Factor;
        public bool FX_Swap_Factor;
        /// <summary>
        /// True when PivotCcy exists in both tables. Only DB_InsertUpdateCrossDefDetails sets it,
        /// and that method adds the PivotCcy column to its INSERT or UPDATE when it is set.
        /// </summary>
        public bool PivotCurrency;

        /// <summary>
        /// Builds a new instance on every call and records it in _Instance, so each caller gets its
        /// own accessor and flag state. The static field is not returned on later calls; it only
        /// holds the newest object.
        /// </summary>
        internal static DB_PairCrosses GetInstance()
        {
            try
            {
                _Instance = new DB_PairCrosses();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _Instance;
        }

        /// <summary>
        /// Accepts only non-empty names made of ASCII letters, digits, underscore, dot and square
        /// brackets. For example "RatesSpotRates" and "dbo.[CrossDef]" pass, while "Rates Spot"
        /// fails on the space. Callers check names this way before splicing them into SQL text,
        /// because table and column names cannot be sent as bound parameters.
        /// </summary>
        private static bool IsSafeSqlName(string name)
        {
            return !string.IsNullOrEmpty(name) && Regex.IsMatch(name, @"^[A-Za-z0-9_.\[\]]+$");
        }

        /// <summary>
        /// Returns the CrossDef rows for one market type, asset type and ID, ordered by
        /// DisplayPriority. It returns null when no row matches or anything throws. As a side
        /// effect it refreshes the schema flags, and it is the only method that sets
        /// Delta_Reference_Ccy.
        /// </summary>
        public DataTable DB_GetAssetCrossPrioOrderDetails(string MarketType, string AssetType, string CPID)
        {
            DataTable dtResult = new DataTable("AssetCrossPrioOrderDetails");
            // The accessor is created here only when none is held. An accessor left by an earlier
            // call on this instance is reused as it is, whichever database that call opened.
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            string sqlStr = "";

            try
            {
                IDbDataParameter[] prms = new IDbDataParameter[3];

                // Each flag is true only when the column exists in both CrossDef and Crossdef_Log.
                // The log writers copy columns from one table into the other by name, and a column
                // missing from either would break that copy. The non-short-circuit & runs both
                // existence checks every time.
                if(oConn.ColumnExists("CrossDef", "Delta_Reference_Ccy") & oConn.ColumnExists("Crossdef_Log", "Delta_Reference_Ccy"))
                {
                    Delta_Reference_Ccy = true;
                }
                else
                {
                    Delta_Reference_Ccy = false;
                }

                if (oConn.ColumnExists("CrossDef", "spot_factor_revalrate") & oConn.ColumnExists("Crossdef_Log", "spot_factor_revalrate"))
                {
                    Spot_Factor_RevalRate = true;
                }
                else
                {
                    Spot_Factor_RevalRate = false;
                }


                if (oConn.ColumnExists("CrossDef", "CD_Ext_Ref_Location") & oConn.ColumnExists("CrossDef_log", "CD_Ext_Ref_Location"))
                {

                    Ext_Ref_location = true;
                }
                else
                {
                    Ext_Ref_location = false;
                }

                if ( oConn.ColumnExists("CrossDef", "FX_Spot_DecimalRate") & oConn.ColumnExists("CrossDef_log", "FX_Spot_DecimalRate"))
                {
                    FX_Spot_DecimalRate = true;
                }
                else
                {
                    FX_Spot_DecimalRate= false;
                }


                if ( oConn.ColumnExists("CrossDef", "FX_Swap_DecimalRate") & oConn.ColumnExists("CrossDef_log", "FX_Swap_DecimalRate"))
                {
                    FX_Swap_DecimalRate= true;
                }
                else
                {
                    FX_Swap_DecimalRate = false;
                }


          
                if ( oConn.ColumnExists("CrossDef", "FX_Spot_Factor") & oConn.ColumnExists("CrossDef_log", "FX_Spot_Factor"))
                {

                    FX_Spot_Factor= true;
                }
                else
                {
                    FX_Spot_Factor= false;
                }


                if ( oConn.ColumnExists("CrossDef", "FX_Swap_Factor") & oConn.ColumnExists("CrossDef_log", "FX_Swap_Factor")){
                
                    FX_Swap_Factor= true;
                }
                else
                {

                    FX_Swap_Factor = false;
                }

           
                // SELECT * returns whatever columns CrossDef currently has, so the flags computed
                // above do not shape this query. They only record the schema for later calls on
                // this instance.
                sqlStr = " SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef WITH (NOLOCK) ";
                sqlStr += " where ";
                sqlStr += " TypeMarket = @MarketType AND TypeAsset = @AssetType AND ID = @CPID";
                sqlStr += " ORDER BY DisplayPriority ASC";
                
                prms[0] = oConn.GetINParameter("@MarketType", MarketType, DbType.String);
                prms[1] = oConn.GetINParameter("@AssetType", AssetType, DbType.String);
                prms[2] = oConn.GetINParameter("@CPID", CPID, DbType.String);

                // The ID is matched together with market and asset type, so a row whose ID matches
                // but whose types differ is not returned.
                dtResult = oConn.GetDataTable(sqlStr.ToString(), prms);


                // An empty result is turned into null, so callers must test for null rather than
                // for zero rows.
                if (dtResult.Rows.Count > 0)
                {
                    return dtResult;
                }
                else
                {
                    return null;
                }

            }

            catch (Exception)
            {

                // Any failure, including a failed existence check, is swallowed and reported as
                // null. Callers cannot tell this apart from no matching row.
                return null;
            }


        }


        /// <summary>
        /// Builds the pair list for a grid. It selects a fixed set of columns plus optional columns
        /// switched on by two setting strings and by the schema flags, and filters by a code
        /// substring and optionally by market and asset type. Returns the table even when it is
        /// empty, and null when anything throws.
        /// </summary>
        public DataTable DB_GetAllAssetCrossPrioOrderDetails(string strCaptureExternalCodeForYearBasis, string strUseNDFField,
                                                     string StrSearch, string MarketType, string AssetType)

        {
            DataTable dtResult = new DataTable("AllAssetCrossPrioOrderDetails");
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            string sqlStr = "";

            try
            {
                IDbDataParameter[] prms = new IDbDataParameter[5];


                // Refreshes the schema flags that decide the optional trailing columns.
                // Delta_Reference_Ccy and PivotCurrency are not touched here.
                if (oConn.ColumnExists("CrossDef", "spot_factor_revalrate") & oConn.ColumnExists("Crossdef_Log","spot_factor_revalrate"))
                {
                    Spot_Factor_RevalRate = true;
                }
                else
                {
                    Spot_Factor_RevalRate = false;
                }

                if (oConn.ColumnExists("CrossDef", "CD_Ext_Ref_Location") & oConn.ColumnExists("Crossdef_Log", "CD_Ext_Ref_Location"))
                {
                    Ext_Ref_location = true;
                   
                }
                else
                {
                    Ext_Ref_location = false;
                }

                if (oConn.ColumnExists("CrossDef", "Source_Smile_Input_Term") & oConn.ColumnExists("Crossdef_Log", "Source_Smile_Input_Term"))
                {
                    Source_Smile_Input_Term = true;
                }
                else
                {
                    Source_Smile_Input_Term = false;
                }

                if (oConn.ColumnExists("CrossDef", "Source_Delta_Type_Term") & oConn.ColumnExists("Crossdef_Log", "Source_Delta_Type_Term"))
                {
                    Source_Delta_Type_Term = true;
                }
                else
                {
                    Source_Delta_Type_Term = false;
                }

                if (oConn.ColumnExists("CrossDef", "Source_Atm_Type") & oConn.ColumnExists("Crossdef_Log", "Source_Atm_Type"))
                {
                    Source_Atm_Type = true;
                }
                else
                {
                    Source_Atm_Type = false;
                }

                if (oConn.ColumnExists("CrossDef", "FX_Spot_DecimalRate") & oConn.ColumnExists("CrossDef_log", "FX_Spot_DecimalRate"))
                {
                    FX_Spot_DecimalRate = true;
                }
                else
                {
                    FX_Spot_DecimalRate = false;
                }

                if (oConn.ColumnExists("CrossDef", "FX_Swap_DecimalRate") & oConn.ColumnExists("CrossDef_log", "FX_Swap_DecimalRate"))
                {
                    FX_Swap_DecimalRate = true;
                }
                else
                {
                    FX_Swap_DecimalRate = false;
                }

                if (oConn.ColumnExists("CrossDef", "FX_Spot_Factor") & oConn.ColumnExists("CrossDef_log", "FX_Spot_Factor"))
                {
                    FX_Spot_Factor = true;
                }
                else
                {
                    FX_Spot_Factor = false;
                }

                if (oConn.ColumnExists("CrossDef", "FX_Swap_Factor") & oConn.ColumnExists("CrossDef_log", "FX_Swap_Factor"))
                {

                    FX_Swap_Factor = true;
                }
                else
                {

                    FX_Swap_Factor = false;
                }

                // Every row starts with Selection 'False' and an empty displayColor, while the
                // stored colour comes back as displayColor1. ActivationFlag is mapped to text
                // twice under two names: 0 gives 'N', and any other value gives 'Y'. NULL also
                // gives 'Y', because the comparison is not true for it.
                sqlStr = " SELECT 'False' as Selection,ID,Code,LongName,TypeMarket,TypeAsset,DecimalAmount,DecimalRate,ExternalRate_YN ,";
                sqlStr += "SettlementMode,QuoteType,AlternateIdentifierAlias,lotSize,Unit,YearBasisShortTerm,YearBasisLongTerm,AssetOrder,PointShift, ";
                sqlStr += " case when ActivationFlag = 0  then  'N' else 'Y' end ActivationFlag,case when ActivationFlag = 0  then  'N' else 'Y' end ActivationFlag1 ,'' as displayColor";

                // Either setting string counts as on when it reads YES or Y in any case, for
                // example "yes" or "y". When it is off, an empty literal with the same alias takes
                // the column's place, so the result carries the same column names either way. A
                // null setting throws here and the method returns null.
                if (strUseNDFField.ToString().ToUpper() == "YES" | strUseNDFField.ToString().ToUpper() == "Y")
                {
                    sqlStr += ",CD_NDF_YN ";
                }
                else
                {
                    sqlStr += ",'' as CD_NDF_YN ";
                }
                if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES" | strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y")
                {
                    sqlStr += ",CDF_Ccy1_Basis_Ext_Code,CDF_Ccy2_Basis_Ext_Code ";
                }
                else
                {
                    sqlStr += ",'' as CDF_Ccy1_Basis_Ext_Code, '' as CDF_Ccy2_Basis_Ext_Code ";
                } 

                sqlStr += ", displayColor  as displayColor1";

                // Optional columns follow, each added only when its flag says the column exists in
                // both tables, so the set of trailing columns varies with the database schema. Two
                // of them are renamed to bracketed display names that contain spaces.
                if (Source_Smile_Input_Term) { 
                sqlStr += ",Source_Smile_Input_Term as [Source Smile Input]";
                }
                if (Source_Delta_Type_Term)
                {
                sqlStr += ", Source_Delta_Type_Term as [Source Delta Type]  ";
                }
                if (Source_Atm_Type)
                {
                sqlStr += ", Source_Atm_Type";	
                }
                if(FX_Spot_DecimalRate)
                {
                sqlStr += ", FX_Spot_DecimalRate ";
                }
                if (FX_Swap_DecimalRate)
                {
                sqlStr += ", FX_Swap_DecimalRate  ";
                }

                if (FX_Spot_Factor)
                {
                sqlStr += ", FX_Spot_Factor";
                }

                if (FX_Swap_Factor)
                {
                sqlStr += ", FX_Swap_Factor";
                
                }
                sqlStr = sqlStr + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef WITH (NOLOCK) ";
                sqlStr += " where ";
                // Filter choice, with "ALL" compared case-sensitively. Both ALL gives the code
                // filter alone; both specific adds both type filters; exactly one specific adds
                // only that one. Every branch starts with the code filter, so the WHERE clause is
                // never left empty.
                if (MarketType == "ALL" & AssetType == "ALL")
                {
                    sqlStr += "  Code LIKE @StrSearch ";

                }
                else if (MarketType != "ALL" & AssetType != "ALL")
                {

                    sqlStr += "  Code LIKE @StrSearch AND TypeMarket = @MarketType AND TypeAsset = @AssetType ";

                }
                else if (MarketType != "ALL")
                {

                    sqlStr += "  Code LIKE  @StrSearch  AND TypeMarket = @MarketType";
                }
                else if (AssetType != "ALL")
                {

                    sqlStr += "  Code LIKE  @StrSearch  AND TypeAsset =  @AssetType ";
                }

                



                sqlStr += " ORDER BY DisplayPriority ASC";
                
                prms[0] = oConn.GetINParameter("@strCaptureExternalCodeForYearBasis", strCaptureExternalCodeForYearBasis, DbType.String);
                prms[1] = oConn.GetINParameter("@strUseNDFField", strUseNDFField, DbType.String);
                // The search text is wrapped in % here, so it matches anywhere in the code. "EUR"
                // becomes "%EUR%" and matches both "EUR - USD" and "USD - EUR". An empty or null
                // search becomes "%%", which matches every non-null code.
                prms[2] = oConn.GetINParameter("@StrSearch", "%" + StrSearch + "%", DbType.String);
                prms[3] = oConn.GetINParameter("@MarketType", MarketType, DbType.String);
                prms[4] = oConn.GetINParameter("@AssetType", AssetType, DbType.String);
                dtResult = oConn.GetDataTable(sqlStr.ToString(), prms);

                // Unlike the single-pair reader, an empty result is returned as an empty table
                // rather than null.
                return dtResult;
            }

            catch (Exception)
            {

                return null;
            }


        }

        /// <summary>
        /// EQC version of the grid list. It drops the year-basis, asset-order and point-shift
        /// columns and the second activation column, adds the maker-checker columns, filters on
        /// IsVerify by view type and orders by ID. It returns null both for an empty result and for
        /// any exception.
        /// </summary>
        public DataTable DB_GetAllAssetCrossPrioOrderDetails_EQC(string strCaptureExternalCodeForYearBasis, string strUseNDFField,
                             string StrSearch, string MarketType, string AssetType,string viewType)
        {
            DataTable dtResult = new DataTable("AllAssetCrossPrioOrderDetails");
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            string sqlStr = "";
            try
            {
                IDbDataParameter[] prms = new IDbDataParameter[6];
                prms[0] = oConn.GetINParameter("@strCaptureExternalCodeForYearBasis", strCaptureExternalCodeForYearBasis, DbType.String);
                prms[1] = oConn.GetINParameter("@strUseNDFField", strUseNDFField, DbType.String);
                // StrSearch.ToString() throws on null, and the catch turns that into a null
                // result. Here the % wrapping is done in SQL further down, not on the bound value.
                prms[2] = oConn.GetINParameter("@StrSearch", StrSearch.ToString(), DbType.String);
                prms[3] = oConn.GetINParameter("@MarketType", MarketType, DbType.String);
                prms[4] = oConn.GetINParameter("@AssetType", AssetType, DbType.String);
                prms[5] = oConn.GetINParameter("@viewType", viewType, DbType.String);


                if (oConn.ColumnExists("CrossDef", "spot_factor_revalrate") & oConn.ColumnExists("Crossdef_Log", "spot_factor_revalrate"))
                {
                    Spot_Factor_RevalRate = true;
                }
                else
                {
                    Spot_Factor_RevalRate = false;
                }

                if (oConn.ColumnExists("CrossDef", "CD_Ext_Ref_Location") & oConn.ColumnExists("Crossdef_Log", "CD_Ext_Ref_Location"))
                {

                    Ext_Ref_location = true;
                }
                else
                {
                    Ext_Ref_location = false;
                }

                if (oConn.ColumnExists("CrossDef", "Source_Smile_Input_Term") & oConn.ColumnExists("Crossdef_Log", "Source_Smile_Input_Term"))
                {
                    Source_Smile_Input_Term = true;
                }
                else
                {
                    Source_Smile_Input_Term = false;
                }

                if (oConn.ColumnExists("CrossDef", "Source_Delta_Type_Term") & oConn.ColumnExists("Crossdef_Log", "Source_Delta_Type_Term"))
                {
                    Source_Delta_Type_Term = true;
                }
                else
                {
                    Source_Delta_Type_Term = false;
                }

                if (oConn.ColumnExists("CrossDef", "Source_Atm_Type") & oConn.ColumnExists("Crossdef_Log", "Source_Atm_Type"))
                {
                    Source_Atm_Type = true;
                }
                else
                {
                    Source_Atm_Type = false;
                }

                if (oConn.ColumnExists("CrossDef", "FX_Spot_DecimalRate") & oConn.ColumnExists("CrossDef_log", "FX_Spot_DecimalRate"))
                {
                    FX_Spot_DecimalRate = true;
                }
                else
                {
                    FX_Spot_DecimalRate = false;
                }

                if (oConn.ColumnExists("CrossDef", "FX_Swap_DecimalRate") & oConn.ColumnExists("CrossDef_log", "FX_Swap_DecimalRate"))
                {
                    FX_Swap_DecimalRate = true;
                }
                else
                {
                    FX_Swap_DecimalRate = false;
                }

                if (oConn.ColumnExists("CrossDef", "FX_Spot_Factor") & oConn.ColumnExists("CrossDef_log", "FX_Spot_Factor"))
                {
                    FX_Spot_Factor = true;
                }
                else
                {
                    FX_Spot_Factor = false;
                }

                if (oConn.ColumnExists("CrossDef", "FX_Swap_Factor") & oConn.ColumnExists("CrossDef_log", "FX_Swap_Factor"))
                {

                    FX_Swap_Factor = true;
                }
                else
                {

                    FX_Swap_Factor = false;
                }

                sqlStr = " SELECT 'False' as Selection,ID,Code,LongName,TypeMarket,TypeAsset,DecimalAmount,DecimalRate,ExternalRate_YN ,";
                sqlStr += "SettlementMode,QuoteType,AlternateIdentifierAlias,lotSize,Unit, ";
                // Only one ActivationFlag text column here. 0 gives 'N', and anything else, NULL
                // included, gives 'Y'.
                sqlStr += " case when ActivationFlag = 0  then  'N' else 'Y' end ActivationFlag ,'' as displayColor";

                if (strUseNDFField.ToString().ToUpper() == "YES" | strUseNDFField.ToString().ToUpper() == "Y")
                {
                    sqlStr += ",CD_NDF_YN ";
                }
                else
                {
                    sqlStr += ",'' as CD_NDF_YN ";
                }
                if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES" | strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y")
                {
                    sqlStr += ",CDF_Ccy1_Basis_Ext_Code,CDF_Ccy2_Basis_Ext_Code ";
                }
                else
                {
                    sqlStr += ",'' as CDF_Ccy1_Basis_Ext_Code, '' as CDF_Ccy2_Basis_Ext_Code ";
                }

                sqlStr += ", displayColor  as displayColor1";


                if (Source_Smile_Input_Term)
                {
                    sqlStr += ",Source_Smile_Input_Term as [Source Smile Input]";
                }
                if (Source_Delta_Type_Term)
                {
                    sqlStr += ", Source_Delta_Type_Term as [Source Delta Type]  ";
                }
                if (Source_Atm_Type)
                {
                    sqlStr += ", Source_Atm_Type";
                }
                if (FX_Spot_DecimalRate)
                {
                    sqlStr += ", FX_Spot_DecimalRate ";
                }
                if (FX_Swap_DecimalRate) {
                    sqlStr += ", FX_Swap_DecimalRate  ";
                }

                if (FX_Spot_Factor)
                {
                    sqlStr += ", FX_Spot_Factor";
                }

                if (FX_Swap_Factor)
                {
                    sqlStr += ", FX_Swap_Factor";

                }

                // The four maker-checker columns are selected unconditionally, so this query needs
                // them to exist in CrossDef. If one is missing, the query throws and the method
                // returns null.
                sqlStr += ", IsVerify";
                sqlStr += ", Verified_By";
                sqlStr += ", Verified_At";
                sqlStr += ", IsPending";

                sqlStr = sqlStr + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef WITH (NOLOCK) ";
                sqlStr += " where ";
                if (MarketType == "ALL" & AssetType == "ALL")
                {
                    // The % wrapping is done inside SQL, so a search of "EUR" behaves as it does
                    // in the non-EQC list. Each branch ends with a space, and the view-type AND
                    // appended next relies on that space.
                    sqlStr += "  Code LIKE '%' + @StrSearch + '%' ";

                }
                else if (MarketType != "ALL" & AssetType != "ALL")
                {
                    sqlStr += "  Code LIKE '%' + @StrSearch + '%' AND TypeMarket = @MarketType AND TypeAsset = @AssetType ";

                }
                else if (MarketType != "ALL")
                {
                    sqlStr += "  Code LIKE '%' + @StrSearch + '%' AND TypeMarket = @MarketType ";
                }
                else if (AssetType != "ALL")
                {
                    sqlStr += "  Code LIKE '%' + @StrSearch + '%' AND TypeAsset = @AssetType ";
                }
                // View filter, compared case-sensitively. "VERIFIED" keeps IsVerify 'Y';
                // "UNVERIFIED" keeps 'N' or NULL. "ALL" keeps 'N', 'Y' or NULL, so rows holding
                // any other IsVerify value are left out even then. Any other view type adds no
                // filter.
                if (viewType!= "ALL") {
                    if (viewType== "VERIFIED") {
                        sqlStr += "AND IsVerify = 'Y'";
                    }
                    else if (viewType == "UNVERIFIED") {
                        sqlStr += "AND (IsVerify = 'N' OR Isverify IS NULL )";
                    }
                }
                else
                {
                    sqlStr += "AND (IsVerify = 'N' OR IsVerify = 'Y' OR Isverify IS NULL )";
                }
                // Ordered by ID here, not by DisplayPriority as in the non-EQC list.
                sqlStr += " ORDER BY ID ASC";

               

                dtResult = oConn.GetDataTable(sqlStr.ToString(), prms);

                // An empty result becomes null, as in the single-pair reader.
                if (dtResult.Rows.Count > 0)
                {
                    return dtResult;
                }
                else
                {
                    return null;
                }
            }

            catch (Exception)
            {

                return null;
            }


        }


        /// <summary>
        /// Returns the Data_Value entries of type 'Asset_Group' from Common_Data as a one-column
        /// table named Value, or null when there are none. Errors are rethrown. The finally block
        /// drops the accessor, so the next call on this instance builds a new one.
        /// </summary>
        public DataTable DB_GetAssetGroupDetails()
        {
            DataTable dtResult = new DataTable("AssetGrpDeatils");
            if (oConn == null)
            {
                // A new accessor uses the common database name. The query names that database
                // explicitly through PELRORIO_DBN.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            string s = "";
            try
            {
              

                s = "SELECT Data_Value as Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data with(Nolock)\r\n";
                s += " WHERE Data_Type = 'Asset_Group' \r\n";
                dtResult = oConn.GetDataTable(s);
                if (dtResult.Rows.Count > 0)
                {
                    return dtResult;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception err)
            {
               
                throw err;
            }
            finally
            {
                // Runs after the return value is chosen and also on the rethrow path, so this
                // method leaves no accessor behind on any path.
                oConn = null;
                s = null;
            }
        }



        /// <summary>
        /// Returns the distinct, sorted Data_Value entries of type 'OPTPOS_Portfolio_By_Pair_List'.
        /// It returns null when Common_Data does not exist, when the table holds no such rows, or
        /// when anything throws.
        /// </summary>
        public DataTable DB_GetStaticFieldDataDetails()
        {
            try
            {
                
                DataTable dtResult = new DataTable("StaticFieldDataDetails");
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                string sqlStr = "";
                // The table is checked first, so a database without Common_Data yields null
                // instead of a query error.
                if (oConn.IsTableExists("Common_Data"))
                {

                    sqlStr = "";
                    sqlStr = "SELECT DISTINCT Data_Value as Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data with(nolock) ";
                    // ORDER BY 1 sorts on the first selected column, which is the value itself.
                    sqlStr += " where data_Type='OPTPOS_Portfolio_By_Pair_List' ORDER BY 1 ";

                    dtResult = oConn.GetDataTable(sqlStr);

                    if (dtResult.Rows.Count > 0)
                    {
                        return dtResult;
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }

            catch (Exception)
            {

                return null;
            }


        }

        /// <summary>
        /// Reports whether a known optional column exists in both its main table and its log table.
        /// The name is trimmed and upper-cased before matching, so " rateinterpolationbasis "
        /// checks AssetDef and AssetDef_Log. Any name other than the two known ones returns false.
        /// Unlike the readers, it does not update the flag fields.
        /// </summary>
        public bool DB_Check_Column_Exists(string I_ColumnName)
        {
            bool functionReturnValue = false;

            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] prms = new IDbDataParameter[1];
                prms[0] = oConn.GetINParameter("@I_ColumnName", I_ColumnName, DbType.String);

                switch (Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Trim(I_ColumnName)))
                {
                    case "RATEINTERPOLATIONBASIS":
                        if (oConn.ColumnExists("AssetDef", "RateInterpolationBasis") & oConn.ColumnExists("AssetDef_Log", "RateInterpolationBasis"))
                        {
                            functionReturnValue = true;
                        }
                        else
                        {
                            functionReturnValue = false;
                        }
                        break;
                    case "DELTA_REFERENCE_CCY":
                        if(oConn.ColumnExists("CrossDef","Delta_Reference_Ccy")& oConn.ColumnExists("CrossDef_Log", "Delta_Reference_Ccy"))
                        {
                            functionReturnValue = true;
                        }
                        else
                        {
                            functionReturnValue = false;

                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Failures are rethrown with the method name prefixed and the original exception
                // kept as the inner exception, rather than being reported as false.
                throw new Exception("Error occurred at DB_Check_Column_Exists :" + ex.Message, ex);
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Lists Id (as value) and Code for the active rows of a caller-named table in the
        /// definition database, ordered by code. Returns null for a rejected name, an empty result
        /// or any failure.
        /// </summary>
        public DataTable DB_GetAssetIDMnemonic(string I_strTableName)
        {
            DataTable dtResult = new DataTable("AssetIDMnemonic");
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            string sqlStr = "";

            try
            {
                IDbDataParameter[] prms = new IDbDataParameter[1];

                prms[0] = oConn.GetINParameter("@I_strTableName", I_strTableName, DbType.String);

                // The trimmed name is both checked and spliced, so " AssetDef " is accepted and
                // used as "AssetDef". A name with spaces inside, quotes or semicolons is rejected
                // before any SQL is built.
                if (!IsSafeSqlName(Microsoft.VisualBasic.Strings.Trim(I_strTableName)))
                {
                    return null;
                }

                sqlStr = "";
                sqlStr = " SELECT Id As value, Code As Code FROM  " + PELRORIO_DBN.Instance().DefinitionDBName + ".." + Microsoft.VisualBasic.Strings.Trim(I_strTableName) + " WITH (NOLOCK) ";
                // Only rows with ActivationFlag 1 are listed; rows with 0 and with NULL are left
                // out.
                sqlStr += " WHERE ActivationFlag = 1";
                sqlStr += " ORDER BY Code ASC";
            
                dtResult = oConn.GetDataTable(sqlStr, prms);


                if (dtResult.Rows.Count > 0)
                {

                    return dtResult;
                }
                else
                {

                    return null;
                }
            }

            catch (Exception)
            {

                return null;
            }


        }





        /// <summary>
        /// Records a maker's request to activate or deactivate a row. It stores the flag in
        /// MakerActiveYN and resets IsVerify to 'N', leaving ActivationFlag alone;
        /// DB_VerifyRecordsByChecker_EQC later turns MakerActiveYN into ActivationFlag. Returns
        /// false for a rejected table name, a failed execution or any exception.
        /// </summary>
        public bool DB_ActivateDeactivateCrossDef(int intID, string strADFlag, string strTableNAme)
        {
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }

            try
            {
                IDbDataParameter[] prms = new IDbDataParameter[3];

                prms[0] = oConn.GetINParameter("@intID", intID.ToString(), DbType.String);
                prms[1] = oConn.GetINParameter("@strADFlag", strADFlag, DbType.String);
                prms[2] = oConn.GetINParameter("@strTableNAme", strTableNAme, DbType.String);

                // The table name is spliced into the statement, so it is checked before anything
                // runs. The ID and the flag travel as parameters.
                if (!IsSafeSqlName(strTableNAme))
                {
                    return false;
                }

                string strSQL = "";
                // The table name is used without a database prefix, so it resolves against the
                // accessor's connection unless the caller supplies a prefix. The name check allows
                // a prefix through its dots.
                strSQL = strSQL + " Update " + strTableNAme + DB_Com_Methods.WRLC();
                strSQL += " SET MakerActiveYN = @strADFlag , IsVerify = 'N'";
                strSQL += " WHERE ID = @intID";

                // On success the accessor is dropped before returning, so the finally block finds
                // null and skips the rollback. On false or an exception the accessor is still
                // held, and finally calls RollBackTransaction(true) on it.
                if (oConn.ExecuteSQL(strSQL, prms))
                {
                    oConn = null;
                    return true;
                }
                else
                {
                    return false;
                }
            }

            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (oConn != null)
                {
                    oConn.RollBackTransaction(true);
                }

            }
        }

        /// <summary>
        /// Writes ActivationFlag on CrossDef directly, with no maker-checker step. The flag is
        /// mapped case-sensitively: exactly "D" gives 0, and anything else, "d" and null included,
        /// gives 1.
        /// </summary>
        public bool DB_ActivateDeactivateCrossDef_NEW(int intID, string strADFlag, string strTableNAme)
        {

            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }

            try
            {
                IDbDataParameter[] prms;

                string sqlstr = "";
                if (strADFlag == "D")
                {
                    strADFlag = "0";
                }
                else
                {
                    strADFlag = "1";
                }

                sqlstr = "Update " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WRLC() + " \r";
                sqlstr += " SET ActivationFlag = @strADFlag ";
                sqlstr += " WHERE ID = @intID";

                prms = new IDbDataParameter[3];

                prms[0] = oConn.GetINParameter("@intID", intID.ToString(), DbType.String);
                prms[1] = oConn.GetINParameter("@strADFlag", strADFlag.ToString(), DbType.String);
                prms[2] = oConn.GetINParameter("@strTableNAme", strTableNAme, DbType.String);
                // Same release pattern as the maker-side method. Success clears the accessor so
                // finally skips the rollback; false or an exception leaves it for finally to roll
                // back.
                if (oConn.ExecuteSQL(sqlstr.ToString(), prms))
                {
                    oConn = null;
                    return true;
                }
                else
                {
                    return false;
                }
            }

            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (oConn != null)
                {
                    oConn.RollBackTransaction(true);
                }

            }


        }
        /// <summary>
        /// Inserts or updates one CrossDef row. It binds every possible value first, checks
        /// optional columns, then builds an INSERT or UPDATE whose columns depend on the setting
        /// strings and schema flags, and runs it. On a trader-mode update it also copies the
        /// interpolation settings to the pair's volatility surfaces. Returns true only when the
        /// main statement succeeds.
        /// </summary>
        public bool DB_InsertUpdateCrossDefDetails(string strShowCutOffTimeOnCrodssDef,string strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string strCaptureExternalOptionPositionSystemStaticField1, string strCaptureExternalCodeForYearBasis, string strUsePairLevelDeltaHedgeSpotSpread, string I_InsertUpdateType, DCPairCrossesReq IUdt_CrossDef, Int64 lngCDId, string UseSpotTwoWayQuote, string strUseNDFField, string ShowDeltaAndInterpolationSettingsOnCcyPair,string strVOLSRF_GetVolSourceMode)

        {
            string sqlstr = "";

            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            try
            {

                // Slot 0 holds @ID, and slot 1 is kept for @lngID, which is filled only when the
                // ID is generated here. Slots 2 to 81 carry the request fields. They are filled
                // whatever columns the statement ends up naming, so the statement text alone
                // decides which values are used.
                IDbDataParameter[] prms = new IDbDataParameter[82];

                prms[0] = oConn.GetINParameter("@ID", IUdt_CrossDef.ID.ToString(), DbType.String);
                // Null strings are bound as empty strings throughout, so a missing field is
                // written as '' rather than NULL.
                prms[2] = oConn.GetINParameter("@Code", (IUdt_CrossDef.Code == null) ? "" : IUdt_CrossDef.Code.ToString(), DbType.String);
                prms[3] = oConn.GetINParameter("@LongName", (IUdt_CrossDef.LongName == null) ? "" : IUdt_CrossDef.LongName.ToString(), DbType.String);
                prms[4] = oConn.GetINParameter("@Asset1", (IUdt_CrossDef.Asset1 == null) ? "" : IUdt_CrossDef.Asset1.ToString(), DbType.String);
                prms[5] = oConn.GetINParameter("@Asset2", (IUdt_CrossDef.Asset2 == null) ? "" : IUdt_CrossDef.Asset2.ToString(), DbType.String);
                prms[6] = oConn.GetINParameter("@Asset1ID", IUdt_CrossDef.Asset1ID.ToString(), DbType.String);
                prms[7] = oConn.GetINParameter("@Asset2ID", IUdt_CrossDef.Asset2ID.ToString(), DbType.String);
                prms[8] = oConn.GetINParameter("@DecimalAmount", IUdt_CrossDef.DecimalAmount.ToString(), DbType.String);
                prms[9] = oConn.GetINParameter("@DecimalRate", IUdt_CrossDef.DecimalRate.ToString(), DbType.String);
                prms[10] = oConn.GetINParameter("@PointShift", IUdt_CrossDef.PointShift.ToString(), DbType.String);
                prms[11] = oConn.GetINParameter("@YearBasisShortTerm", IUdt_CrossDef.YearBasisShortTerm.ToString(), DbType.String);
                prms[12] = oConn.GetINParameter("@YearBasisLongTerm", IUdt_CrossDef.YearBasisLongTerm.ToString(), DbType.String);
                prms[13] = oConn.GetINParameter("@AssetCross", (IUdt_CrossDef.AssetCross == null) ? "" : IUdt_CrossDef.AssetCross.ToString(), DbType.String);
                prms[14] = oConn.GetINParameter("@AssetOrder", (IUdt_CrossDef.AssetOrder == null) ? "" : IUdt_CrossDef.AssetOrder.ToString(), DbType.String);
                prms[15] = oConn.GetINParameter("@GeoCity", (IUdt_CrossDef.GeoCity == null) ? "" : IUdt_CrossDef.GeoCity.ToString(), DbType.String);
                prms[16] = oConn.GetINParameter("@GeoCountry", (IUdt_CrossDef.GeoCountry == null) ? "" : IUdt_CrossDef.GeoCountry.ToString(), DbType.String);
                prms[17] = oConn.GetINParameter("@GeoRegion", (IUdt_CrossDef.GeoRegion == null) ? "" : IUdt_CrossDef.GeoRegion.ToString(), DbType.String);
                prms[18] = oConn.GetINParameter("@FixedHolidayFriday", IUdt_CrossDef.FixedHolidayFriday.ToString(), DbType.String);
                prms[19] = oConn.GetINParameter("@FixedHolidaySaturday", IUdt_CrossDef.FixedHolidaySaturday.ToString(), DbType.String);
                prms[20] = oConn.GetINParameter("@FixedHolidaySunday", IUdt_CrossDef.FixedHolidaySunday.ToString(), DbType.String);
                prms[21] = oConn.GetINParameter("@SettlementCutoff", (IUdt_CrossDef.SettlementCutoff == null) ? "" : IUdt_CrossDef.SettlementCutoff.ToString(), DbType.String);
                prms[22] = oConn.GetINParameter("@SettlementMode", (IUdt_CrossDef.SettlementMode == null) ? "" : IUdt_CrossDef.SettlementMode.ToString(), DbType.String);
                prms[23] = oConn.GetINParameter("@SettlementRealTime", IUdt_CrossDef.SettlementRealTime.ToString(), DbType.String);
                prms[24] = oConn.GetINParameter("@Misc1", (IUdt_CrossDef.Misc1 == null) ? "" : IUdt_CrossDef.Misc1.ToString(), DbType.String);
                prms[25] = oConn.GetINParameter("@Misc2", (IUdt_CrossDef.Misc2 == null) ? "" : IUdt_CrossDef.Misc2.ToString(), DbType.String);
                prms[26] = oConn.GetINParameter("@Misc3", (IUdt_CrossDef.Misc3 == null) ? "" : IUdt_CrossDef.Misc3.ToString(), DbType.String);
                prms[27] = oConn.GetINParameter("@Remark", (IUdt_CrossDef.Remark == null) ? "" : IUdt_CrossDef.Remark.ToString(), DbType.String);
                prms[28] = oConn.GetINParameter("@DisplayPriority", IUdt_CrossDef.DisplayPriority.ToString(), DbType.String);
                prms[29] = oConn.GetINParameter("@DisplayColor", IUdt_CrossDef.DisplayColor.ToString(), DbType.String);
                if (IUdt_CrossDef.AlternateIdentifierAlias == null)
                {
                    prms[30] = oConn.GetINParameter("@AlternateIdentifierAlias", "", DbType.String);

                }
                else
                {
                    prms[30] = oConn.GetINParameter("@AlternateIdentifierAlias", IUdt_CrossDef.AlternateIdentifierAlias.ToString(), DbType.String);
                }
                prms[31] = oConn.GetINParameter("@AlternateIdentifierAmount", (IUdt_CrossDef.AlternateIdentifierAmount == null) ? "" : IUdt_CrossDef.AlternateIdentifierAmount.ToString(), DbType.String);
                prms[32] = oConn.GetINParameter("@AlternateIdentifierNumeric", IUdt_CrossDef.AlternateIdentifierNumeric.ToString(), DbType.String);
                prms[33] = oConn.GetINParameter("@TypeMarket", (IUdt_CrossDef.TypeMarket == null) ? "" : IUdt_CrossDef.TypeMarket.ToString(), DbType.String);
                prms[34] = oConn.GetINParameter("@TypeAsset", (IUdt_CrossDef.TypeAsset == null) ? "" : IUdt_CrossDef.TypeAsset.ToString(), DbType.String);
                prms[35] = oConn.GetINParameter("@CategoryRisk", (IUdt_CrossDef.CategoryRisk == null) ? "" : IUdt_CrossDef.CategoryRisk.ToString(), DbType.String);
                prms[36] = oConn.GetINParameter("@CategoryGroup", (IUdt_CrossDef.CategoryGroup == null) ? "" : IUdt_CrossDef.CategoryGroup.ToString(), DbType.String);
                prms[37] = oConn.GetINParameter("@RiskIRVol", IUdt_CrossDef.RiskIRVol.ToString(), DbType.String);
                prms[38] = oConn.GetINParameter("@RiskFXVol", IUdt_CrossDef.RiskFXVol.ToString(), DbType.String);
                prms[39] = oConn.GetINParameter("@ActivationFlag", IUdt_CrossDef.ActivationFlag.ToString(), DbType.String);
                prms[40] = oConn.GetINParameter("@LotSize", IUdt_CrossDef.LotSize.ToString(), DbType.String);
                prms[41] = oConn.GetINParameter("@Unit", IUdt_CrossDef.Unit.ToString(), DbType.String);
                // RateSave becomes "1" for Y in any case and "0" for any other text, including "N"
                // and the empty string. Only a null RateSave is bound as an empty value.
                prms[42] = oConn.GetINParameter("@RateSave", (IUdt_CrossDef.RateSave == null) ? "" : (Microsoft.VisualBasic.Strings.UCase(IUdt_CrossDef.RateSave) == "Y" ? 1 : 0).ToString(), DbType.String);
                prms[43] = oConn.GetINParameter("@QuoteType", (IUdt_CrossDef.QuoteType == null) ? "" : IUdt_CrossDef.QuoteType.ToString(), DbType.String);
                prms[44] = oConn.GetINParameter("@TRDS_YN", (IUdt_CrossDef.TRDS_YN == null) ? "" : IUdt_CrossDef.TRDS_YN.ToString(), DbType.String);
                prms[45] = oConn.GetINParameter("@Bid_Calc_Method", (IUdt_CrossDef.Bid_Calc_Method == null) ? "" : IUdt_CrossDef.Bid_Calc_Method.ToString(), DbType.String);
                prms[46] = oConn.GetINParameter("@Ask_Calc_Method", (IUdt_CrossDef.Ask_Calc_Method == null) ? "" : IUdt_CrossDef.Ask_Calc_Method.ToString(), DbType.String);
                prms[47] = oConn.GetINParameter("@Left_USD_Pair", (IUdt_CrossDef.Left_USD_Pair == null) ? "" : IUdt_CrossDef.Left_USD_Pair.ToString(), DbType.String);
                prms[48] = oConn.GetINParameter("@Right_USD_Pair", (IUdt_CrossDef.Right_USD_Pair == null) ? "" : IUdt_CrossDef.Right_USD_Pair.ToString(), DbType.String);
                prms[49] = oConn.GetINParameter("@Delta_Reference_Ccy",(IUdt_CrossDef.Delta_Reference_Ccy== null) ?"":IUdt_CrossDef.Delta_Reference_Ccy.ToString(),DbType.String);
                prms[50] = oConn.GetINParameter("@NDF", (IUdt_CrossDef.NDF == null) ? "" : IUdt_CrossDef.NDF.ToString(), DbType.String);
                prms[51] = oConn.GetINParameter("@CCY1BasisExtCode", (IUdt_CrossDef.CCY1BasisExtCode == null) ? "" : IUdt_CrossDef.CCY1BasisExtCode.ToString(), DbType.String);
                prms[52] = oConn.GetINParameter("@CCY2BasisExtCode", (IUdt_CrossDef.CCY2BasisExtCode == null) ? "" : IUdt_CrossDef.CCY2BasisExtCode.ToString(), DbType.String);
                prms[53] = oConn.GetINParameter("@UsePairLevelDeltaHedgeSpotSpread", (IUdt_CrossDef.UsePairLevelDeltaHedgeSpotSpread == null) ? "" : IUdt_CrossDef.UsePairLevelDeltaHedgeSpotSpread.ToString(), DbType.String);
                prms[54] = oConn.GetINParameter("@ExternalOptionPositionSystemStaticField1Value", (IUdt_CrossDef.ExternalOptionPositionSystemStaticField1Value == null) ? "" : IUdt_CrossDef.ExternalOptionPositionSystemStaticField1Value.ToString(), DbType.String);
                prms[55] = oConn.GetINParameter("@Asset_group", (IUdt_CrossDef.Asset_group == null) ? "" : IUdt_CrossDef.Asset_group.ToString(), DbType.String);
                prms[56] = oConn.GetINParameter("@Trade_Time_Start", (IUdt_CrossDef.Trade_Time_Start == null) ? "" : IUdt_CrossDef.Trade_Time_Start.ToString(), DbType.String);
                prms[57] = oConn.GetINParameter("@Trade_Time_End", (IUdt_CrossDef.Trade_Time_End == null) ? "" : IUdt_CrossDef.Trade_Time_End.ToString(), DbType.String);           
                prms[58] = oConn.GetINParameter("@Spot_Factor", (IUdt_CrossDef.Spot_Factor == null) ? "" : IUdt_CrossDef.Spot_Factor.ToString(), DbType.String);
                prms[59] = oConn.GetINParameter("@Spot_Factor_RevalRate",(IUdt_CrossDef.Spot_Factor_RevalRate == null) ? "" : IUdt_CrossDef.Spot_Factor_RevalRate.ToString(),DbType.String);
                prms[60] = oConn.GetINParameter("@Ext_Ref_location", (IUdt_CrossDef.Ext_Ref_location == null) ? "" : IUdt_CrossDef.Ext_Ref_location.ToString(), DbType.String);

                prms[61] = oConn.GetINParameter("@Source_Delta_Type_Term",(IUdt_CrossDef.Source_Delta_Type_Term == null) ? "":IUdt_CrossDef.Source_Delta_Type_Term.ToString(),DbType.String);
                prms[62] = oConn.GetINParameter("@Source_Smile_Input_Term", (IUdt_CrossDef.Source_Smile_Input_Term == null) ? "" : IUdt_CrossDef.Source_Smile_Input_Term.ToString(), DbType.String);
                prms[63] = oConn.GetINParameter("@Source_ATM_Type", (IUdt_CrossDef.Source_ATM_Type == null) ? "" : IUdt_CrossDef.Source_ATM_Type.ToString(), DbType.String);
                prms[64] = oConn.GetINParameter("@FX_Spot_DecimalRate", (IUdt_CrossDef.FX_Spot_DecimalRate == null) ? "" : IUdt_CrossDef.FX_Spot_DecimalRate.ToString(), DbType.String);
                prms[65] = oConn.GetINParameter("@FX_Swap_DecimalRate", (IUdt_CrossDef.FX_Swap_DecimalRate == null) ? "" : IUdt_CrossDef.FX_Swap_DecimalRate.ToString(), DbType.String);
                prms[66] = oConn.GetINParameter("@FX_Spot_Factor", (IUdt_CrossDef.FX_Spot_Factor == null) ? "" : IUdt_CrossDef.FX_Spot_Factor.ToString(), DbType.String);
                prms[67] = oConn.GetINParameter("@FX_Swap_Factor", (IUdt_CrossDef.FX_Swap_Factor == null) ? "" : IUdt_CrossDef.FX_Swap_Factor.ToString(), DbType.String);

                prms[68] = oConn.GetINParameter("@IsVerify", (IUdt_CrossDef.IsVerify == null) ? "" : IUdt_CrossDef.IsVerify.ToString(), DbType.String);
                prms[69] = oConn.GetINParameter("@IsPending", (IUdt_CrossDef.IsPending == null) ? "" : IUdt_CrossDef.IsPending.ToString(), DbType.String);
                prms[70] = oConn.GetINParameter("@CDOPGlobalPortfolio", (IUdt_CrossDef.CD_OP_Global_Portfolio == null) ? "" : IUdt_CrossDef.CD_OP_Global_Portfolio.ToString(), DbType.String);
                prms[71] = oConn.GetINParameter("@CDSIBSProductCodePUT", (IUdt_CrossDef.CD_SIBS_Product_Code_PUT == null) ? "" : IUdt_CrossDef.CD_SIBS_Product_Code_PUT.ToString(), DbType.String);
                prms[72] = oConn.GetINParameter("@softMaturity_Term", (IUdt_CrossDef.softMaturity_Term == null) ? "" : IUdt_CrossDef.softMaturity_Term.ToString(), DbType.String);
                prms[73] = oConn.GetINParameter("@softMaturity_Term2", (IUdt_CrossDef.softMaturity_Term2 == null) ? "" : IUdt_CrossDef.softMaturity_Term2.ToString(), DbType.String);
                prms[74] = oConn.GetINParameter("@Source_ATM_Type_Term", (IUdt_CrossDef.Source_ATM_Type_Term == null) ? "" : IUdt_CrossDef.Source_ATM_Type_Term.ToString(), DbType.String);
                prms[75] = oConn.GetINParameter("@source_ATM_Type_Term2", (IUdt_CrossDef.source_ATM_Type_Term2 == null) ? "" : IUdt_CrossDef.source_ATM_Type_Term2.ToString(), DbType.String);
                prms[76] = oConn.GetINParameter("@source_ATM_Type_Term3", (IUdt_CrossDef.source_ATM_Type_Term3 == null) ? "" : IUdt_CrossDef.source_ATM_Type_Term3.ToString(), DbType.String);
                prms[77] = oConn.GetINParameter("@source_Delta_Type_Term2", (IUdt_CrossDef.source_Delta_Type_Term2 == null) ? "" : IUdt_CrossDef.source_Delta_Type_Term2.ToString(), DbType.String);
                prms[78] = oConn.GetINParameter("@source_Delta_Type_Term3", (IUdt_CrossDef.source_Delta_Type_Term3 == null) ? "" : IUdt_CrossDef.source_Delta_Type_Term3.ToString(), DbType.String);
                prms[79] = oConn.GetINParameter("@Interpolation_Method", (IUdt_CrossDef.Interpolation_Method == null) ? "" : IUdt_CrossDef.Interpolation_Method.ToString(), DbType.String);
                prms[80] = oConn.GetINParameter("@DeltaAxis_Interpolation_Method", (IUdt_CrossDef.DeltaAxis_Interpolation_Method == null) ? "" : IUdt_CrossDef.DeltaAxis_Interpolation_Method.ToString(), DbType.String);
                prms[81] = oConn.GetINParameter("@PivotCcy", (IUdt_CrossDef.PivotCcy == null) ? "":IUdt_CrossDef.PivotCcy.ToString(),DbType.String);
                bool Bid_Calcmethod_YN = false;
                bool Ask_Calcmethod_YN = false;
                // Unlike the flags below, the calculation-method columns are checked in CrossDef
                // alone, because no log statement copies them.
                if (oConn.ColumnExists("CrossDef", "Bid_Calculation_Method"))
                {
                    Bid_Calcmethod_YN = true;
                }
                // A null or empty type defaults to insert. Any value other than "I" takes the
                // UPDATE branch.
                if (string.IsNullOrEmpty(I_InsertUpdateType))
                {
                    I_InsertUpdateType = "I";
                }
                if (oConn.ColumnExists("CrossDef", "Ask_Calculation_Method"))
                {
                    Ask_Calcmethod_YN = true;
                }

                // Refreshes the flags that both this statement and the later log write use. The
                // source flags and Delta_Reference_Ccy are not refreshed here, so they keep
                // whatever an earlier reader set on this instance, or false.
                if (oConn.ColumnExists("CrossDef", "spot_factor_revalrate") & oConn.ColumnExists("Crossdef_Log", "spot_factor_revalrate"))
                {
                    Spot_Factor_RevalRate = true;                
                }
                else
                {
                    Spot_Factor_RevalRate = false;
                }

                if (oConn.ColumnExists("CrossDef", "CD_Ext_Ref_Location") & oConn.ColumnExists("CrossDef_log", "CD_Ext_Ref_Location"))
                {
                    Ext_Ref_location = true;
                }
                else
                {
                    Ext_Ref_location = false;
                }

                if (oConn.ColumnExists("CrossDef", "FX_Spot_DecimalRate") & oConn.ColumnExists("CrossDef_log", "FX_Spot_DecimalRate"))
                {
                    FX_Spot_DecimalRate = true;
                }
                else
                {
                    FX_Spot_DecimalRate = false;
                }

                if (oConn.ColumnExists("CrossDef", "FX_Swap_DecimalRate") & oConn.ColumnExists("CrossDef_log", "FX_Swap_DecimalRate"))
                {
                    FX_Swap_DecimalRate = true;
                }
                else
                {
                    FX_Swap_DecimalRate = false;
                }

                if (oConn.ColumnExists("CrossDef", "FX_Spot_Factor") & oConn.ColumnExists("CrossDef_log", "FX_Spot_Factor"))
                {
                    FX_Spot_Factor = true;
                }
                else
                {
                    FX_Spot_Factor = false;
                }

                if (oConn.ColumnExists("CrossDef", "FX_Swap_Factor") & oConn.ColumnExists("CrossDef_log", "FX_Swap_Factor"))
                {

                    FX_Swap_Factor = true;
                }
                else
                {

                    FX_Swap_Factor = false;
                }

                // PivotCurrency is set only here, and only when PivotCcy exists in both CrossDef
                // and Crossdef_Log.
                if (oConn.ColumnExists("CrossDef", "PivotCcy") & oConn.ColumnExists("Crossdef_Log", "PivotCcy")) 
                {
                    PivotCurrency = true;                
                }
                else
                {
                    PivotCurrency = false;                

                }

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                bool identity_YN = false;

                if (I_InsertUpdateType == "I")
                { //New record
                    // With an identity ID, the database assigns the key and the ID column is left
                    // out. Otherwise the key is taken from GetNextValue further down and inserted
                    // explicitly.
                    identity_YN = oConn.IsIdentitySet("CrossDef", "ID");

                    if (identity_YN)
                    {
                       // The column list and the VALUES list are built in parallel. Each optional
                       // column below has a matching condition in the VALUES part, in the same
                       // position. Adding or reordering a column on one side alone breaks the
                       // count or shifts values into the wrong columns.
                       sqlstr = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WRLC() + " (\r";
                       sqlstr += " Code\r";
                    }
                    else
                    {
                       sqlstr = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WRLC() + " (\r";
                       sqlstr += " ID\r";              
                       sqlstr += ", Code\r";
                    }
                    sqlstr += ", LongName\r";
                    sqlstr += ", Asset1\r";
                    sqlstr += ", Asset2\r";
                    sqlstr += ", Asset1ID\r";
                    sqlstr += ", Asset2ID\r";
                    sqlstr += ", DecimalAmount\r";
                    sqlstr += ", DecimalRate\r";
                    sqlstr += ", PointShift\r";
                    sqlstr += ", YearBasisShortTerm\r";
                    sqlstr += ", YearBasisLongTerm\r";
                    sqlstr += ", AssetCross\r";
                    sqlstr += ", AssetOrder\r";               
                    sqlstr += ", GeoCity\r";
                    sqlstr += ", GeoCountry\r";
                    sqlstr += ", GeoRegion\r";
                    sqlstr += ", FixedHolidayFriday\r";
                    sqlstr += ", FixedHolidaySaturday\r";
                    sqlstr += ", FixedHolidaySunday\r";
                    sqlstr += ", SettlementCutoff\r";
                    sqlstr += ", SettlementMode\r";
                    sqlstr += ", SettlementRealTime\r";
                    sqlstr += ", Misc1\r";
                    sqlstr += ", Misc2\r";
                    sqlstr += ", Misc3\r";
                    sqlstr += ", Remark\r";
                    sqlstr += ", DisplayPriority\r";
                    sqlstr += ", DisplayColor\r";
                    sqlstr += ", AlternateIdentifierAlias\r";
                    sqlstr += ", AlternateIdentifierAmount\r";
                    sqlstr += ", AlternateIdentifierNumeric\r";
                    sqlstr += ", TypeMarket\r";
                    sqlstr += ", TypeAsset\r";
                    sqlstr += ", CategoryRisk\r";
                    sqlstr += ", CategoryGroup\r";
                    sqlstr += ", RiskIRVol\r";
                    sqlstr += ", RiskFXVol\r";
                    sqlstr += ", ActivationFlag\r";               
                    sqlstr += ", LotSize\r";
                    sqlstr += ", Unit\r";
                    sqlstr += ", RateSave\r";
                    sqlstr += ", QuoteType\r";
                    // ExternalRate_YN is paired with the @TRDS_YN value in the VALUES list.
                    sqlstr += ", ExternalRate_YN\r";
                    if (Bid_Calcmethod_YN == true)
                    {
                        sqlstr += ", Bid_Calculation_Method\r";
                    }
                    if (Ask_Calcmethod_YN == true)
                    {
                        sqlstr += ", Ask_Calculation_Method\r";
                    }
                    // The left/right USD pair columns are added only when both calculation-method
                    // columns exist and UseSpotTwoWayQuote, trimmed and upper-cased, starts with
                    // Y. " yes" qualifies; "No" does not.
                    if((Bid_Calcmethod_YN == true & Ask_Calcmethod_YN == true ) & (Microsoft.VisualBasic.Strings.Left(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Trim(UseSpotTwoWayQuote)),1) == "Y"))
                    {
                        sqlstr += ",Left_USD_Pair,Right_USD_Pair";
                    }

                    // Delta_Reference_Ccy is always inserted here; its flag only governs the log
                    // copy.
                    sqlstr += ", Delta_Reference_Ccy\r";
                    if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
                    {
                        sqlstr += ", CD_NDF_YN\r";
                    }
                    if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y" | strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES")
                    {

                        sqlstr += ", CDF_Ccy1_Basis_Ext_Code,CDF_Ccy2_Basis_Ext_Code \r";
                    }
                    // These two settings are compared exactly, so only "Y" or "YES" in upper case
                    // turn the columns on. "yes" does not, unlike the settings that are
                    // upper-cased first.
                    if (strUsePairLevelDeltaHedgeSpotSpread == "Y" | strUsePairLevelDeltaHedgeSpotSpread == "YES")
                    {
                        sqlstr += ", Delta_Hedge_Spot_Spread";
                    }
                    if (strCaptureExternalOptionPositionSystemStaticField1 == "Y" | strCaptureExternalOptionPositionSystemStaticField1 == "YES")
                    {
                        sqlstr += ", OPPOS_STATICFIELD1";
                    }

                    // Operator precedence makes this (market and asset type both not "FX") &&
                    // (setting is YES or Y, any case). The type comparison is exact and untrimmed,
                    // so "fx" counts as non-FX.
                    if (IUdt_CrossDef.TypeMarket != "FX" & IUdt_CrossDef.TypeAsset != "FX" && strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" | strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y")
                    {
                        sqlstr += ",Asset_Group \r";
                    }

                    // Same shape for trading times: both types must be exactly "FX", and the
                    // cut-off setting must read Y or YES in any case.
                    if (IUdt_CrossDef.TypeMarket == "FX" & IUdt_CrossDef.TypeAsset == "FX" && strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "Y" | strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "YES")
                    {
                        sqlstr += ",Trade_Time_Start \r";
                        sqlstr += ",Trade_Time_End \r";
                    }
                    // Spot_Factor and spot_factor_revalrate are always inserted in this method,
                    // regardless of the Spot_Factor_RevalRate flag.
                    sqlstr += ", Spot_Factor\r";
                    sqlstr += ", spot_factor_revalrate\r";
                    if (Ext_Ref_location)
                    {
                        sqlstr += " , CD_Ext_Ref_Location\r";
                    }
                    // The three source columns are written on every insert. Their flags only
                    // decide whether the log copy includes them.
                    sqlstr += " , Source_Delta_Type_Term \r";
                    sqlstr += " , Source_Smile_Input_Term \r";
                    sqlstr += " , Source_Atm_Type \r";
                    if (FX_Spot_DecimalRate)
                    {
                        sqlstr += ",FX_Spot_DecimalRate \r";
                    }
                    if (FX_Swap_DecimalRate)
                    {
                        sqlstr += ",FX_Swap_DecimalRate \r";
                    }
                    if (FX_Spot_Factor)
                    {
                        sqlstr += ",FX_Spot_Factor \r";
                    }
                    if (FX_Swap_Factor) {
                        sqlstr += ",FX_Swap_Factor \r";
                    }

                    sqlstr += ",CD_OP_Global_Portfolio \r";
                    sqlstr += ",CD_SIBS_Product_Code_PUT \r";

                    // The nine soft-maturity, source-term and interpolation columns are written
                    // only when this setting reads Y or YES in any case.
                    if (ShowDeltaAndInterpolationSettingsOnCcyPair.ToString().ToUpper() == "Y" | ShowDeltaAndInterpolationSettingsOnCcyPair.ToString().ToUpper() == "YES")
                    {
                        sqlstr += ",softMaturity_Term \r";
                        sqlstr = sqlstr + ",softMaturity_Term2 \r";
                        sqlstr += ",Source_ATM_Type_Term \r";
                        sqlstr += ",source_ATM_Type_Term2 \r";
                        sqlstr += ",source_ATM_Type_Term3 \r";
                        sqlstr += " ,source_Delta_Type_Term2 \r";
                        sqlstr += ",source_Delta_Type_Term3 \r";
                        sqlstr += ",Interpolation_Method \r";
                        sqlstr += ",DeltaAxis_Interpolation_Method \r";
                    }
                    if (PivotCurrency)
                    {
                        sqlstr += ",PivotCcy \r";
                    }
                    sqlstr += ")\r";

                    int intNextVal = 0;
                    
                    if (identity_YN)
                    {
                        sqlstr += " VALUES (\r";
                        sqlstr += "@Code\r";
                    }
                    else
                    {
                        // GetNextValue supplies the key for the non-identity case. It goes into
                        // slot 1 as @lngID, ahead of @Code, matching the ID column listed first.
                        intNextVal = DB_Com_Methods.GetNextValue(oConn, "CrossDef", "ID");
                        lngCDId = intNextVal;

                        prms[1] = oConn.GetINParameter("@lngID", intNextVal.ToString(), DbType.String);

                        sqlstr += " VALUES (\r";
                        sqlstr += "@lngID\r";
                        sqlstr += ", @Code\r";
                    }

                    sqlstr += ", @LongName\r";
                    sqlstr += ", @Asset1 \r";
                    sqlstr += ", @Asset2 \r";
                    sqlstr += ", @Asset1ID\r";
                    sqlstr += ", @Asset2ID\r";
                    sqlstr += ", @DecimalAmount\r";
                    sqlstr += ", @DecimalRate\r";
                    sqlstr += ", @PointShift\r";
                    sqlstr += ", @YearBasisShortTerm\r";
                    sqlstr += ", @YearBasisLongTerm\r";
                    sqlstr += ", @AssetCross\r";
                    sqlstr += ", @AssetOrder\r";
                    sqlstr += ", @GeoCity\r";
                    sqlstr += ", @GeoCountry\r";
                    sqlstr += ", @GeoRegion\r";
                    sqlstr += ", @FixedHolidayFriday\r";
                    sqlstr += ", @FixedHolidaySaturday\r";
                    sqlstr += ", @FixedHolidaySunday\r";
                    sqlstr += ", @SettlementCutoff\r";
                    sqlstr += ", @SettlementMode\r";
                    sqlstr += ", @SettlementRealTime\r";
                    sqlstr += ", @Misc1\r";
                    sqlstr += ", @Misc2\r";
                    sqlstr += ", @Misc3\r";
                    sqlstr += ", @Remark\r";
                    sqlstr += ", @DisplayPriority\r";
                    sqlstr += ", @DisplayColor\r";
                    sqlstr += ", @AlternateIdentifierAlias\r";
                    sqlstr += ", @AlternateIdentifierAmount\r";
                    sqlstr += ", @AlternateIdentifierNumeric\r";
                    sqlstr += ", @TypeMarket\r";
                    sqlstr += ", @TypeAsset\r";
                    sqlstr += ", @CategoryRisk\r";
                    sqlstr += ", @CategoryGroup\r";
                    sqlstr += ", @RiskIRVol\r";
                    sqlstr += ", @RiskFXVol\r";
                    sqlstr += ", @ActivationFlag\r";
                    sqlstr += ", @LotSize\r";
                    sqlstr += ", @Unit\r";
                    sqlstr += ", @RateSave\r";
                    sqlstr += ", @QuoteType\r";
                    // @TRDS_YN fills ExternalRate_YN, in the position that column holds in the
                    // list above.
                    sqlstr += ", @TRDS_YN\r";
                    if (Bid_Calcmethod_YN == true)
                    {
                        sqlstr += ", @Bid_Calc_Method\r";
                    }
                    if (Ask_Calcmethod_YN == true)
                    {
                        sqlstr += ", @Ask_Calc_Method\r";
                    }
                    if((Bid_Calcmethod_YN == true & Ask_Calcmethod_YN == true ) & (Microsoft.VisualBasic.Strings.Left(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Trim(UseSpotTwoWayQuote)),1) == "Y"))
                    {
                        sqlstr += ",@Left_USD_Pair, @Right_USD_Pair";
                    }

                    sqlstr += ",@Delta_Reference_Ccy \r";
                    if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
                    {
                        sqlstr += ",@NDF\r";
                    }
                    if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y" | strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES")
                    {

                        sqlstr += ",@CCY1BasisExtCode\r";
                        sqlstr += ",@CCY2BasisExtCode \r";
                    }
                    if (strUsePairLevelDeltaHedgeSpotSpread == "Y" | strUsePairLevelDeltaHedgeSpotSpread == "YES")
                    {
                        sqlstr += ", @UsePairLevelDeltaHedgeSpotSpread ";
                    }
                    if (strCaptureExternalOptionPositionSystemStaticField1 == "Y" | strCaptureExternalOptionPositionSystemStaticField1 == "YES")
                    {
                        sqlstr += ", @ExternalOptionPositionSystemStaticField1Value ";

                    }
                    if (IUdt_CrossDef.TypeMarket != "FX" & IUdt_CrossDef.TypeAsset != "FX" && strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" | strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y")
                    {

                        sqlstr += ", @Asset_group \r";
                    }

                    if (IUdt_CrossDef.TypeMarket == "FX" & IUdt_CrossDef.TypeAsset == "FX" && strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "Y" | strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "YES")
                    {

                        sqlstr += ", @Trade_Time_Start \r";
                        sqlstr += ", @Trade_Time_End \r";

                    }
                    sqlstr += ",@Spot_Factor \r";
                    sqlstr += ",@Spot_Factor_RevalRate \r";
                    if (Ext_Ref_location) {

                        sqlstr += ",@Ext_Ref_location \r";
                    }
                    sqlstr += ",@Source_Delta_Type_Term \r";
                    sqlstr += ",@Source_Smile_Input_Term \r";
                    sqlstr += ",@Source_ATM_Type \r";
                    if (FX_Spot_DecimalRate)
                    {                     
                        sqlstr += ",@FX_Spot_DecimalRate \r";		
                    }
                    if (FX_Swap_DecimalRate)
                    {                    
                        sqlstr += ",@FX_Swap_DecimalRate \r";		
                    }
                    if (FX_Spot_Factor)
                    {                    
                        sqlstr += ",@FX_Spot_Factor \r";		
                    }
                    if (FX_Swap_Factor) 
                    {
                        sqlstr +=  ",@FX_Swap_Factor \r";		
                    }
                    sqlstr += ",@CDOPGlobalPortfolio\r";
                    sqlstr += ",@CDSIBSProductCodePUT\r";
                    if (ShowDeltaAndInterpolationSettingsOnCcyPair.ToString().ToUpper() == "Y" | ShowDeltaAndInterpolationSettingsOnCcyPair.ToString().ToUpper() == "YES")
                    {
                        sqlstr += ",@softMaturity_Term\r";
                        sqlstr += ",@softMaturity_Term2\r";
                        sqlstr += ",@Source_ATM_Type_Term\r";
                        sqlstr += ",@source_ATM_Type_Term2\r";
                        sqlstr += ",@source_ATM_Type_Term3\r";
                        sqlstr += ",@source_Delta_Type_Term2\r";
                        sqlstr += ",@source_Delta_Type_Term3\r";
                        sqlstr += ",@Interpolation_Method\r";
                        sqlstr += ",@DeltaAxis_Interpolation_Method\r";
                    }
                    if (PivotCurrency) {
                        sqlstr += ",@PivotCcy \r";
                    }

                    sqlstr += ")";
                }
                else
                {
                    // The update finds the row by Code and sets neither Code nor ID, so this path
                    // cannot rename a pair or move it to another ID. Every row holding this code
                    // is updated.
                    sqlstr = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WRLC() + "\r";
                    sqlstr = sqlstr + " SET LongName=@LongName \r";
                    sqlstr = sqlstr + ", Asset1=@Asset1 \r";
                    sqlstr = sqlstr + ", Asset2=@Asset2 \r";
                    sqlstr = sqlstr + ", Asset1ID=@Asset1ID \r";
                    sqlstr = sqlstr + ", Asset2ID=@Asset2ID \r";
                    sqlstr = sqlstr + ", DecimalAmount=@DecimalAmount \r";
                    sqlstr = sqlstr + ", DecimalRate=@DecimalRate \r";
                    sqlstr = sqlstr + ", PointShift=@PointShift \r";
                    sqlstr = sqlstr + ", YearBasisShortTerm=@YearBasisShortTerm \r";
                    sqlstr = sqlstr + ", YearBasisLongTerm=@YearBasisLongTerm \r";
                    sqlstr = sqlstr + ", AssetCross=@AssetCross \r";
                    sqlstr = sqlstr + ", AssetOrder=@AssetOrder \r";
                    sqlstr = sqlstr + ", GeoCity=@GeoCity \r";
                    sqlstr = sqlstr + ", GeoCountry=@GeoCountry \r";
                    sqlstr = sqlstr + ", GeoRegion=@GeoRegion \r";
                    sqlstr = sqlstr + ", FixedHolidayFriday=@FixedHolidayFriday \r";
                    sqlstr = sqlstr + ", FixedHolidaySaturday=@FixedHolidaySaturday  \r";
                    sqlstr = sqlstr + ", FixedHolidaySunday=@FixedHolidaySunday \r";
                    sqlstr = sqlstr + ", SettlementCutoff=@SettlementCutoff \r";
                    sqlstr = sqlstr + ", SettlementMode=@SettlementMode \r";
                    sqlstr = sqlstr + ", SettlementRealTime=@SettlementRealTime \r";
                    sqlstr = sqlstr + ", Misc1=@Misc1 \r";
                    sqlstr = sqlstr + ", Misc2=@Misc2 \r";
                    sqlstr = sqlstr + ", Misc3=@Misc3 \r";
                    sqlstr = sqlstr + ", Remark=@Remark\r";
                    sqlstr = sqlstr + ", DisplayPriority=@DisplayPriority \r";
                    // DisplayColor is spliced as an integer literal via Convert.ToInt32, not
                    // bound. A value that cannot convert throws, and the catch rolls back and
                    // rethrows.
                    sqlstr = sqlstr + ", DisplayColor=" + Convert.ToInt32(IUdt_CrossDef.DisplayColor).ToString() + "\r";
                    sqlstr = sqlstr + ", AlternateIdentifierAlias=@AlternateIdentifierAlias \r";
                    sqlstr = sqlstr + ", AlternateIdentifierAmount=@AlternateIdentifierAmount \r";
                    sqlstr = sqlstr + ", AlternateIdentifierNumeric=@AlternateIdentifierNumeric \r";
                    sqlstr = sqlstr + ", TypeMarket=@TypeMarket \r";
                    sqlstr = sqlstr + ", TypeAsset=@TypeAsset \r";
                    sqlstr = sqlstr + ", CategoryRisk=@CategoryRisk \r";
                    sqlstr = sqlstr + ", CategoryGroup=@CategoryGroup \r";
                    sqlstr = sqlstr + ", RiskIRVol=@RiskIRVol \r";
                    sqlstr = sqlstr + ", RiskFXVol=@RiskFXVol \r";
                    sqlstr = sqlstr + ", ActivationFlag=@ActivationFlag \r";
                    sqlstr = sqlstr + ", LotSize=@LotSize \r";
                    sqlstr = sqlstr + ", Unit = @Unit \r";
                    sqlstr = sqlstr + ", RateSave = @RateSave\r";
                    sqlstr = sqlstr + ", QuoteType = @QuoteType \r";
                    sqlstr = sqlstr + ", ExternalRate_YN = @TRDS_YN \r";
                    if (Bid_Calcmethod_YN == true)
                    {
                        sqlstr += ", Bid_Calculation_Method = @Bid_Calc_Method \r";
                    }
                    if (Ask_Calcmethod_YN == true)
                    {
                        sqlstr += ", Ask_Calculation_Method = @Ask_Calc_Method \r";
                    }

                    if((Bid_Calcmethod_YN == true & Ask_Calcmethod_YN == true ) & (Microsoft.VisualBasic.Strings.Left(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Trim(UseSpotTwoWayQuote)),1) == "Y"))
                    {
                        sqlstr += ", Left_USD_Pair = @Left_USD_Pair\r";
                        sqlstr += ", Right_USD_Pair = @Right_USD_Pair\r";
                    }

                    sqlstr += ", Delta_Reference_Ccy = @Delta_Reference_Ccy\r";
                    if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
                    {
                        sqlstr += ", CD_NDF_YN = @NDF\r";
                    }
                    if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES" | strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y")
                    {

                        sqlstr += ", CDF_Ccy1_Basis_Ext_Code = @CCY1BasisExtCode\r";
                        sqlstr += ", CDF_Ccy2_Basis_Ext_Code = @CCY2BasisExtCode\r";
                    }

                    if (strUsePairLevelDeltaHedgeSpotSpread == "Y" | strUsePairLevelDeltaHedgeSpotSpread == "YES")
                    {
                        sqlstr += " , Delta_Hedge_Spot_Spread = @UsePairLevelDeltaHedgeSpotSpread";
                    }

                    if (strCaptureExternalOptionPositionSystemStaticField1 == "Y" | strCaptureExternalOptionPositionSystemStaticField1 == "YES")
                    {

                        sqlstr += ", OPPOS_STATICFIELD1 = @ExternalOptionPositionSystemStaticField1Value";
                    }

                    // The update's test differs from the insert's. Types are trimmed and
                    // upper-cased, and | makes it (market not FX or asset not FX) && (setting YES
                    // or Y). A market "FX" with asset "EQ" therefore qualifies here but not on
                    // insert.
                    if (Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Trim(IUdt_CrossDef.TypeMarket)) != "FX" | Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Trim(IUdt_CrossDef.TypeAsset)) != "FX" && strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" | strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y")
                    {

                        sqlstr += ",Asset_Group = @Asset_group\r";

                    }

                    if (IUdt_CrossDef.TypeMarket == "FX" & IUdt_CrossDef.TypeAsset == "FX" && strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "Y" | strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "YES")
                    {

                        sqlstr += ",Trade_Time_Start = @Trade_Time_Start \r";
                        sqlstr += ",Trade_Time_End = @Trade_Time_End \r";

                    }


                    sqlstr += ",Spot_Factor = @Spot_Factor\r";
                    sqlstr += ",spot_factor_revalrate = @Spot_Factor_RevalRate\r";
                    if (Ext_Ref_location)
                    {
                        sqlstr += ",CD_Ext_Ref_Location = @Ext_Ref_location\r";
                    }
                    sqlstr += ",Source_Delta_Type_Term = @Source_Delta_Type_Term\r";
                    sqlstr += ",Source_Smile_Input_Term = @Source_Smile_Input_Term\r";
                    sqlstr += ",Source_Atm_Type = @Source_ATM_Type\r";
                    if (FX_Spot_DecimalRate)
                    {
                        sqlstr += ",FX_Spot_DecimalRate = @FX_Spot_DecimalRate\r";
                    }
                    if (FX_Swap_DecimalRate)
                    {
                        sqlstr += ",FX_Swap_DecimalRate = @FX_Swap_DecimalRate\r";		
                    }
                    if (FX_Spot_Factor)
                    {
                        sqlstr += ",FX_Spot_Factor = @FX_Spot_Factor\r";		
                    }
                    if (FX_Swap_Factor)
                    {
                        sqlstr += ",FX_Swap_Factor = @FX_Swap_Factor\r";		
                    }
                    sqlstr += ",CD_OP_Global_Portfolio =  @CDOPGlobalPortfolio\r";
                    sqlstr += ",CD_SIBS_Product_Code_PUT =  @CDSIBSProductCodePUT\r";
                    if (ShowDeltaAndInterpolationSettingsOnCcyPair.ToString().ToUpper() == "Y" | ShowDeltaAndInterpolationSettingsOnCcyPair.ToString().ToUpper() == "YES")
                    {
                        sqlstr += ",softMaturity_Term = @softMaturity_Term\r";
                        sqlstr += ",softMaturity_Term2 = @softMaturity_Term2\r";
                        sqlstr += ",Source_ATM_Type_Term = @Source_ATM_Type_Term\r";
                        sqlstr += ",source_ATM_Type_Term2 = @source_ATM_Type_Term2\r";
                        sqlstr += ",source_ATM_Type_Term3 = @source_ATM_Type_Term3\r";
                        sqlstr += " ,source_Delta_Type_Term2 = @source_Delta_Type_Term2\r";
                        sqlstr += ",source_Delta_Type_Term3 = @source_Delta_Type_Term3\r";
                        sqlstr += ",Interpolation_Method = @Interpolation_Method\r";
                        sqlstr += ",DeltaAxis_Interpolation_Method = @DeltaAxis_Interpolation_Method\r";

                    }
                    if (PivotCurrency)
                    {
                        sqlstr += ",PivotCcy =@PivotCcy\r";
                    }
                    sqlstr += " WHERE \r";
                    sqlstr += " Code = @Code";
                }
                // The return value reflects only this main statement.
                if (oConn.ExecuteSQL(sqlstr, prms))
                {
                        // Runs only for updates, and only when the vol source mode reads TRADER in
                        // any case. It copies the interpolation and delta-axis methods to every
                        // VolatilitySurface row in the rates database whose Pair equals this Code.
                        // The outcome of this second statement does not change the return value.
                        if (strVOLSRF_GetVolSourceMode.ToString().ToUpper() == "TRADER" && !I_InsertUpdateType.Equals("I"))
                    {
                        prms = new IDbDataParameter[3];
                        prms[0] = oConn.GetINParameter("@Interpolation_Method", (IUdt_CrossDef.Interpolation_Method == null) ? "" : IUdt_CrossDef.Interpolation_Method.ToString(), DbType.String);
                        prms[1] = oConn.GetINParameter("@DeltaAxis_Interpolation_Method", (IUdt_CrossDef.DeltaAxis_Interpolation_Method == null) ? "" : IUdt_CrossDef.DeltaAxis_Interpolation_Method.ToString(), DbType.String);
                        prms[2] = oConn.GetINParameter("@Code", (IUdt_CrossDef.Code == null) ? "" : IUdt_CrossDef.Code.ToString(), DbType.String);
                        sqlstr = "UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface " + DB_Com_Methods.WRLC() + "\r";
                        sqlstr = sqlstr + " SET Interpolation_Method=@Interpolation_Method\r";
                        sqlstr = sqlstr + ", Delta_Axis_Interpolation_Method=@DeltaAxis_Interpolation_Method\r";
                        sqlstr += " WHERE \r";
                        sqlstr += " Pair = @Code";
                        oConn.ExecuteSQL(sqlstr, prms);
                    }
                    return true;
                }
                // False comes back when the main statement reports failure without throwing; that
                // path does no rollback here.
                return false;

            }
            catch (Exception err)
            {
                // On any exception, including a null request, the accessor is rolled back and
                // dropped, and the error is rethrown with the method's label and the original as
                // the inner exception.
                oConn.RollBackTransaction(true);
                oConn = null;
                throw new Exception("Error occurred at DB_InsertUpdate_CrossDef :" + err.Message, err);
            }
        }


        /// <summary>
        /// Saves a batch of grid edits. For each request it updates a fixed subset of CrossDef
        /// columns on the row matching both ID and Code, committing or rolling back each row on its
        /// own. Returns the outcome of the last row only; an empty array returns false.
        /// </summary>
        internal bool DB_UpdateCrossDefDetails(DCPairCrossesReq[] IUdt_CrossDef)
        {
            string sqlstr = "";
            bool rstVal = false;
            // Sixty slots are allocated, but only slots 0 to 16 are filled. The same array is
            // overwritten for each request.
            IDbDataParameter[] prms = new IDbDataParameter[60];
            int i = 0;

            try
            {
                for (i = 0; i <= IUdt_CrossDef.Length - 1; i++)
                {
                    DCPairCrossesReq IUdt_CrossDef1 = IUdt_CrossDef[i];

                    // A transaction is begun only when the accessor is created. So it is begun at
                    // most once per call, and not at all when oConn was already held from an
                    // earlier call on this instance.
                    if (oConn == null)
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        oConn.BeginTransaction(OnErrorAction.RollBack);
                    }


                    sqlstr = "";
                    sqlstr = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WRLC() + "\r";

                    sqlstr += " SET LongName=@LongName";
                    sqlstr += ", DecimalAmount= @DecimalAmount";
                    sqlstr += ", DecimalRate= @DecimalRate";
                    sqlstr += ", YearBasisShortTerm= @YearBasisShortTerm";
                    sqlstr += ", YearBasisLongTerm= @YearBasisLongTerm";
                    sqlstr += ", TypeMarket= @TypeMarket";
                    sqlstr += ", TypeAsset= @TypeAsset";
                    sqlstr += ", AssetOrder= @AssetOrder";
                    sqlstr += ", ActivationFlag= @ActivationFlag";
                    sqlstr += ", QuoteType= @QuoteType";
                    sqlstr += ", PointShift= @PointShift";
                    // The four FX columns are written unconditionally here, without the schema
                    // flags the other save methods consult.
                    sqlstr += ", FX_Spot_DecimalRate= @FX_Spot_DecimalRate";
                    sqlstr += ", FX_Swap_DecimalRate= @FX_Swap_DecimalRate";
                    sqlstr += ", FX_Spot_Factor= @FX_Spot_Factor";
                    sqlstr += ", FX_Swap_Factor= @FX_Swap_Factor";

                    if (oConn == null)
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        oConn.BeginTransaction(OnErrorAction.RollBack);
                    }

                    prms[0] = oConn.GetINParameter("@LongName", (IUdt_CrossDef1.LongName == null) ? "" : IUdt_CrossDef1.LongName, DbType.String);
                    prms[1] = oConn.GetINParameter("@DecimalAmount", IUdt_CrossDef1.DecimalAmount.ToString(), DbType.String);
                    prms[2] = oConn.GetINParameter("@DecimalRate", IUdt_CrossDef1.DecimalRate.ToString(), DbType.String);
                    prms[3] = oConn.GetINParameter("@YearBasisShortTerm", IUdt_CrossDef1.YearBasisShortTerm.ToString(), DbType.String);
                    prms[4] = oConn.GetINParameter("@YearBasisLongTerm", IUdt_CrossDef1.YearBasisLongTerm.ToString(), DbType.String);
                    prms[5] = oConn.GetINParameter("@TypeMarket", (IUdt_CrossDef1.TypeMarket == null) ? "" : IUdt_CrossDef1.TypeMarket, DbType.String);
                    prms[6] = oConn.GetINParameter("@TypeAsset", (IUdt_CrossDef1.TypeAsset == null) ? "" : IUdt_CrossDef1.TypeAsset, DbType.String);
                    prms[7] = oConn.GetINParameter("@ActivationFlag", IUdt_CrossDef1.ActivationFlag.ToString(), DbType.String);
                    prms[8] = oConn.GetINParameter("@ID", IUdt_CrossDef1.ID.ToString(), DbType.String);
                    prms[9] = oConn.GetINParameter("@Code", IUdt_CrossDef1.Code == null ? "" : IUdt_CrossDef1.Code.ToString(), DbType.String);
                    prms[10] = oConn.GetINParameter("@AssetOrder", (IUdt_CrossDef1.AssetOrder == null) ? "" : IUdt_CrossDef1.AssetOrder.ToString(), DbType.String);
                    prms[11] = oConn.GetINParameter("@QuoteType", (IUdt_CrossDef1.QuoteType == null) ? "" : IUdt_CrossDef1.QuoteType.ToString(), DbType.String);
                    prms[12] = oConn.GetINParameter("@PointShift", IUdt_CrossDef1.PointShift.ToString(), DbType.String);                    
                    prms[13] = oConn.GetINParameter("@FX_Spot_DecimalRate", (IUdt_CrossDef1.FX_Spot_DecimalRate== null) ? "" : IUdt_CrossDef1.FX_Spot_DecimalRate.ToString(), DbType.String);
                    prms[14] = oConn.GetINParameter("@FX_Swap_DecimalRate", (IUdt_CrossDef1.FX_Swap_DecimalRate == null) ? "" : IUdt_CrossDef1.FX_Swap_DecimalRate.ToString(), DbType.String);
                    prms[15] = oConn.GetINParameter("@FX_Spot_Factor", (IUdt_CrossDef1.FX_Spot_Factor == null) ? "" : IUdt_CrossDef1.FX_Spot_Factor.ToString(), DbType.String);
                    prms[16] = oConn.GetINParameter("@FX_Swap_Factor", (IUdt_CrossDef1.FX_Swap_Factor == null) ? "" : IUdt_CrossDef1.FX_Swap_Factor.ToString(), DbType.String);


                    sqlstr += " WHERE" + "\r";
                    sqlstr += " ID=@ID";
                    // A row changes only when both ID and Code match the request.
                    sqlstr += " AND Code=@Code";

                    if (oConn == null)
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        oConn.BeginTransaction(OnErrorAction.RollBack);
                    }

                    // Each row is committed or rolled back on its own, and the loop carries on.
                    // With three requests where the second fails and the third succeeds, the
                    // method returns true.
                    if (oConn.ExecuteSQL(sqlstr, prms))
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        rstVal = true;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        rstVal = false;
                    }

                }
                return rstVal;
            }

            catch (Exception ex)
            {
                // An exception rolls back and rethrows. The finally block then clears the accessor
                // on every path, so the next call starts fresh.
                oConn.RollBackTransaction(true);
                oConn = null;
                throw new Exception("Error occurred at DB_UpdateCrossDefDetails :" + ex.Message, ex);
            }
            finally
            {
                oConn = null;
                sqlstr = null;
            }
        }


        /// <summary>
        /// EQC version of the single-row save. It adds IsVerify and IsPending and includes
        /// spot_factor_revalrate only when its flag is set. It leaves out the volatility-term,
        /// portfolio and pivot columns and the surface follow-up, and on update matches both ID and
        /// Code.
        /// </summary>
        public bool DB_InsertUpdateCrossDefDetails_EQC(string strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string strCaptureExternalOptionPositionSystemStaticField1, string strShowCutOffTimeOnCrodssDef, string strUsePairLevelDeltaHedgeSpotSpread, string strCaptureExternalCodeForYearBasis, string I_InsertUpdateType, DCPairCrossesReq IUdt_CrossDef, Int64 lngCDId, string UseSpotTwoWayQuote, string strUseNDFField)

        {
            string sqlstr = "";

            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }

            try
            {

                // A hundred slots are allocated. Slots 0 and 2 to 69 are filled up front, and slot
                // 1 receives @lngID when the key is generated here.
                IDbDataParameter[] prms = new IDbDataParameter[100];

                prms[0] = oConn.GetINParameter("@ID", IUdt_CrossDef.ID.ToString(), DbType.String);
                prms[2] = oConn.GetINParameter("@Code", (IUdt_CrossDef.Code == null) ? "" : IUdt_CrossDef.Code.ToString(), DbType.String);
                prms[3] = oConn.GetINParameter("@LongName", (IUdt_CrossDef.LongName == null) ? "" : IUdt_CrossDef.LongName.ToString(), DbType.String);
                prms[4] = oConn.GetINParameter("@Asset1", (IUdt_CrossDef.Asset1 == null) ? "" : IUdt_CrossDef.Asset1.ToString(), DbType.String);
                prms[5] = oConn.GetINParameter("@Asset2", (IUdt_CrossDef.Asset2 == null) ? "" : IUdt_CrossDef.Asset2.ToString(), DbType.String);
                prms[6] = oConn.GetINParameter("@Asset1ID", IUdt_CrossDef.Asset1ID.ToString(), DbType.String);
                prms[7] = oConn.GetINParameter("@Asset2ID", IUdt_CrossDef.Asset2ID.ToString(), DbType.String);
                prms[8] = oConn.GetINParameter("@DecimalAmount", IUdt_CrossDef.DecimalAmount.ToString(), DbType.String);
                prms[9] = oConn.GetINParameter("@DecimalRate", IUdt_CrossDef.DecimalRate.ToString(), DbType.String);
                prms[10] = oConn.GetINParameter("@PointShift", IUdt_CrossDef.PointShift.ToString(), DbType.String);
                prms[11] = oConn.GetINParameter("@YearBasisShortTerm", IUdt_CrossDef.YearBasisShortTerm.ToString(), DbType.String);
                prms[12] = oConn.GetINParameter("@YearBasisLongTerm", IUdt_CrossDef.YearBasisLongTerm.ToString(), DbType.String);
                prms[13] = oConn.GetINParameter("@AssetCross", (IUdt_CrossDef.AssetCross == null) ? "" : IUdt_CrossDef.AssetCross.ToString(), DbType.String);
                prms[14] = oConn.GetINParameter("@AssetOrder", (IUdt_CrossDef.AssetOrder == null) ? "" : IUdt_CrossDef.AssetOrder.ToString(), DbType.String);
                prms[15] = oConn.GetINParameter("@GeoCity", (IUdt_CrossDef.GeoCity == null) ? "" : IUdt_CrossDef.GeoCity.ToString(), DbType.String);
                prms[16] = oConn.GetINParameter("@GeoCountry", (IUdt_CrossDef.GeoCountry == null) ? "" : IUdt_CrossDef.GeoCountry.ToString(), DbType.String);
                prms[17] = oConn.GetINParameter("@GeoRegion", (IUdt_CrossDef.GeoRegion == null) ? "" : IUdt_CrossDef.GeoRegion.ToString(), DbType.String);
                prms[18] = oConn.GetINParameter("@FixedHolidayFriday", IUdt_CrossDef.FixedHolidayFriday.ToString(), DbType.String);
                prms[19] = oConn.GetINParameter("@FixedHolidaySaturday", IUdt_CrossDef.FixedHolidaySaturday.ToString(), DbType.String);
                prms[20] = oConn.GetINParameter("@FixedHolidaySunday", IUdt_CrossDef.FixedHolidaySunday.ToString(), DbType.String);
                prms[21] = oConn.GetINParameter("@SettlementCutoff", (IUdt_CrossDef.SettlementCutoff == null) ? "" : IUdt_CrossDef.SettlementCutoff.ToString(), DbType.String);
                prms[22] = oConn.GetINParameter("@SettlementMode", (IUdt_CrossDef.SettlementMode == null) ? "" : IUdt_CrossDef.SettlementMode.ToString(), DbType.String);
                prms[23] = oConn.GetINParameter("@SettlementRealTime", IUdt_CrossDef.SettlementRealTime.ToString(), DbType.String);
                prms[24] = oConn.GetINParameter("@Misc1", (IUdt_CrossDef.Misc1 == null) ? "" : IUdt_CrossDef.Misc1.ToString(), DbType.String);
                prms[25] = oConn.GetINParameter("@Misc2", (IUdt_CrossDef.Misc2 == null) ? "" : IUdt_CrossDef.Misc2.ToString(), DbType.String);
                prms[26] = oConn.GetINParameter("@Misc3", (IUdt_CrossDef.Misc3 == null) ? "" : IUdt_CrossDef.Misc3.ToString(), DbType.String);
                prms[27] = oConn.GetINParameter("@Remark", (IUdt_CrossDef.Remark == null) ? "" : IUdt_CrossDef.Remark.ToString(), DbType.String);
                prms[28] = oConn.GetINParameter("@DisplayPriority", IUdt_CrossDef.DisplayPriority.ToString(), DbType.String);
                prms[29] = oConn.GetINParameter("@DisplayColor", IUdt_CrossDef.DisplayColor.ToString(), DbType.String);
                if (IUdt_CrossDef.AlternateIdentifierAlias == null)
                {
                    prms[30] = oConn.GetINParameter("@AlternateIdentifierAlias", "", DbType.String);

                }
                else
                {
                    prms[30] = oConn.GetINParameter("@AlternateIdentifierAlias", IUdt_CrossDef.AlternateIdentifierAlias.ToString(), DbType.String);
                }
                prms[31] = oConn.GetINParameter("@AlternateIdentifierAmount", (IUdt_CrossDef.AlternateIdentifierAmount == null) ? "" : IUdt_CrossDef.AlternateIdentifierAmount.ToString(), DbType.String);
                prms[32] = oConn.GetINParameter("@AlternateIdentifierNumeric", IUdt_CrossDef.AlternateIdentifierNumeric.ToString(), DbType.String);
                prms[33] = oConn.GetINParameter("@TypeMarket", (IUdt_CrossDef.TypeMarket == null) ? "" : IUdt_CrossDef.TypeMarket.ToString(), DbType.String);
                prms[34] = oConn.GetINParameter("@TypeAsset", (IUdt_CrossDef.TypeAsset == null) ? "" : IUdt_CrossDef.TypeAsset.ToString(), DbType.String);
                prms[35] = oConn.GetINParameter("@CategoryRisk", (IUdt_CrossDef.CategoryRisk == null) ? "" : IUdt_CrossDef.CategoryRisk.ToString(), DbType.String);
                prms[36] = oConn.GetINParameter("@CategoryGroup", (IUdt_CrossDef.CategoryGroup == null) ? "" : IUdt_CrossDef.CategoryGroup.ToString(), DbType.String);
                prms[37] = oConn.GetINParameter("@RiskIRVol", IUdt_CrossDef.RiskIRVol.ToString(), DbType.String);
                prms[38] = oConn.GetINParameter("@RiskFXVol", IUdt_CrossDef.RiskFXVol.ToString(), DbType.String);
                prms[39] = oConn.GetINParameter("@ActivationFlag", IUdt_CrossDef.ActivationFlag.ToString(), DbType.String);
                prms[40] = oConn.GetINParameter("@LotSize", IUdt_CrossDef.LotSize.ToString(), DbType.String);
                prms[41] = oConn.GetINParameter("@Unit", IUdt_CrossDef.Unit.ToString(), DbType.String);
                prms[42] = oConn.GetINParameter("@RateSave", (IUdt_CrossDef.RateSave == null) ? "" : (Microsoft.VisualBasic.Strings.UCase(IUdt_CrossDef.RateSave) == "Y" ? 1 : 0).ToString(), DbType.String);
                prms[43] = oConn.GetINParameter("@QuoteType", (IUdt_CrossDef.QuoteType == null) ? "" : IUdt_CrossDef.QuoteType.ToString(), DbType.String);
                prms[44] = oConn.GetINParameter("@TRDS_YN", (IUdt_CrossDef.TRDS_YN == null) ? "" : IUdt_CrossDef.TRDS_YN.ToString(), DbType.String);
                prms[45] = oConn.GetINParameter("@Bid_Calc_Method", (IUdt_CrossDef.Bid_Calc_Method == null) ? "" : IUdt_CrossDef.Bid_Calc_Method.ToString(), DbType.String);
                prms[46] = oConn.GetINParameter("@Ask_Calc_Method", (IUdt_CrossDef.Ask_Calc_Method == null) ? "" : IUdt_CrossDef.Ask_Calc_Method.ToString(), DbType.String);
                prms[47] = oConn.GetINParameter("@Left_USD_Pair", (IUdt_CrossDef.Left_USD_Pair == null) ? "" : IUdt_CrossDef.Left_USD_Pair.ToString(), DbType.String);
                prms[48] = oConn.GetINParameter("@Right_USD_Pair", (IUdt_CrossDef.Right_USD_Pair == null) ? "" : IUdt_CrossDef.Right_USD_Pair.ToString(), DbType.String);
                prms[49] = oConn.GetINParameter("@Delta_Reference_Ccy",(IUdt_CrossDef.Delta_Reference_Ccy==null)? "":IUdt_CrossDef.Delta_Reference_Ccy.ToString(),DbType.String);
                prms[50] = oConn.GetINParameter("@NDF", (IUdt_CrossDef.NDF == null) ? "" : IUdt_CrossDef.NDF.ToString(), DbType.String);
                prms[51] = oConn.GetINParameter("@CCY1BasisExtCode", (IUdt_CrossDef.CCY1BasisExtCode == null) ? "" : IUdt_CrossDef.CCY1BasisExtCode.ToString(), DbType.String);
                prms[52] = oConn.GetINParameter("@CCY2BasisExtCode", (IUdt_CrossDef.CCY2BasisExtCode == null) ? "" : IUdt_CrossDef.CCY2BasisExtCode.ToString(), DbType.String);
                prms[53] = oConn.GetINParameter("@UsePairLevelDeltaHedgeSpotSpread", (IUdt_CrossDef.UsePairLevelDeltaHedgeSpotSpread == null) ? "" : IUdt_CrossDef.UsePairLevelDeltaHedgeSpotSpread.ToString(), DbType.String);
                prms[54] = oConn.GetINParameter("@ExternalOptionPositionSystemStaticField1Value", (IUdt_CrossDef.ExternalOptionPositionSystemStaticField1Value == null) ? "" : IUdt_CrossDef.ExternalOptionPositionSystemStaticField1Value.ToString(), DbType.String);
                prms[55] = oConn.GetINParameter("@Asset_group", (IUdt_CrossDef.Asset_group == null) ? "" : IUdt_CrossDef.Asset_group.ToString(), DbType.String);
                prms[56] = oConn.GetINParameter("@Trade_Time_Start", (IUdt_CrossDef.Trade_Time_Start == null) ? "" : IUdt_CrossDef.Trade_Time_Start.ToString(), DbType.String);
                prms[57] = oConn.GetINParameter("@Trade_Time_End", (IUdt_CrossDef.Trade_Time_End == null) ? "" : IUdt_CrossDef.Trade_Time_End.ToString(), DbType.String);           
                prms[58] = oConn.GetINParameter("@Spot_Factor", (IUdt_CrossDef.Spot_Factor == null) ? "" : IUdt_CrossDef.Spot_Factor.ToString(), DbType.String);
                prms[59] = oConn.GetINParameter("@Spot_Factor_RevalRate",(IUdt_CrossDef.Spot_Factor_RevalRate == null) ? "" : IUdt_CrossDef.Spot_Factor_RevalRate.ToString(),DbType.String);
                prms[60] = oConn.GetINParameter("@Ext_Ref_location", (IUdt_CrossDef.Ext_Ref_location == null) ? "" : IUdt_CrossDef.Ext_Ref_location.ToString(), DbType.String);

                prms[61] = oConn.GetINParameter("@Source_Delta_Type_Term",(IUdt_CrossDef.Source_Delta_Type_Term == null) ? "":IUdt_CrossDef.Source_Delta_Type_Term.ToString(),DbType.String);
                prms[62] = oConn.GetINParameter("@Source_Smile_Input_Term", (IUdt_CrossDef.Source_Smile_Input_Term == null) ? "" : IUdt_CrossDef.Source_Smile_Input_Term.ToString(), DbType.String);
                prms[63] = oConn.GetINParameter("@Source_ATM_Type", (IUdt_CrossDef.Source_ATM_Type == null) ? "" : IUdt_CrossDef.Source_ATM_Type.ToString(), DbType.String);
                prms[64] = oConn.GetINParameter("@FX_Spot_DecimalRate", (IUdt_CrossDef.FX_Spot_DecimalRate == null) ? "" : IUdt_CrossDef.FX_Spot_DecimalRate.ToString(), DbType.String);
                prms[65] = oConn.GetINParameter("@FX_Swap_DecimalRate", (IUdt_CrossDef.FX_Swap_DecimalRate == null) ? "" : IUdt_CrossDef.FX_Swap_DecimalRate.ToString(), DbType.String);
                prms[66] = oConn.GetINParameter("@FX_Spot_Factor", (IUdt_CrossDef.FX_Spot_Factor == null) ? "" : IUdt_CrossDef.FX_Spot_Factor.ToString(), DbType.String);
                prms[67] = oConn.GetINParameter("@FX_Swap_Factor", (IUdt_CrossDef.FX_Swap_Factor == null) ? "" : IUdt_CrossDef.FX_Swap_Factor.ToString(), DbType.String);

                prms[68] = oConn.GetINParameter("@IsVerify", (IUdt_CrossDef.IsVerify == null) ? "" : IUdt_CrossDef.IsVerify.ToString(), DbType.String);
                prms[69] = oConn.GetINParameter("@IsPending", (IUdt_CrossDef.IsPending == null) ? "" : IUdt_CrossDef.IsPending.ToString(), DbType.String);
              


                bool Bid_Calcmethod_YN = false;
                bool Ask_Calcmethod_YN = false;
                if (oConn.ColumnExists("CrossDef", "Bid_Calculation_Method"))
                {
                    Bid_Calcmethod_YN = true;
                }
                if (string.IsNullOrEmpty(I_InsertUpdateType))
                {
                    I_InsertUpdateType = "I";
                }
                if (oConn.ColumnExists("CrossDef", "Ask_Calculation_Method"))
                {
                    Ask_Calcmethod_YN = true;
                }


                // Refreshes the same flags as the non-EQC save, except PivotCurrency. The source
                // flags and Delta_Reference_Ccy are again left as an earlier reader set them.
                if (oConn.ColumnExists("CrossDef", "spot_factor_revalrate") & oConn.ColumnExists("Crossdef_Log", "spot_factor_revalrate"))
                {
                    Spot_Factor_RevalRate = true;
                }
                else
                {
                    Spot_Factor_RevalRate = false;
                }

                if (oConn.ColumnExists("CrossDef", "CD_Ext_Ref_Location") & oConn.ColumnExists("CrossDef_log", "CD_Ext_Ref_Location"))
                {
                    Ext_Ref_location = true;
                }
                else
                {
                    Ext_Ref_location = false;
                }

                if (oConn.ColumnExists("CrossDef", "FX_Spot_DecimalRate") & oConn.ColumnExists("CrossDef_log", "FX_Spot_DecimalRate"))
                {
                    FX_Spot_DecimalRate = true;
                }
                else
                {
                    FX_Spot_DecimalRate = false;
                }

                if (oConn.ColumnExists("CrossDef", "FX_Swap_DecimalRate") & oConn.ColumnExists("CrossDef_log", "FX_Swap_DecimalRate"))
                {
                    FX_Swap_DecimalRate = true;
                }
                else
                {
                    FX_Swap_DecimalRate = false;
                }

                if (oConn.ColumnExists("CrossDef", "FX_Spot_Factor") & oConn.ColumnExists("CrossDef_log", "FX_Spot_Factor"))
                {
                    FX_Spot_Factor = true;
                }
                else
                {
                    FX_Spot_Factor = false;
                }

                if (oConn.ColumnExists("CrossDef", "FX_Swap_Factor") & oConn.ColumnExists("CrossDef_log", "FX_Swap_Factor"))
                {

                    FX_Swap_Factor = true;
                }
                else
                {

                    FX_Swap_Factor = false;
                }

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                bool identity_YN = false;
                if (I_InsertUpdateType == "I")
                { //New record
                    identity_YN = oConn.IsIdentitySet("CrossDef", "ID");

                    if (identity_YN)
                    {
                        sqlstr = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WRLC() + " (\r";
                        sqlstr += " Code\r";
                    }
                    else
                    {
                        sqlstr = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WRLC() + " (\r";
                        sqlstr += " ID\r";
                        sqlstr += ", Code\r";
                    }
                    sqlstr += ", LongName\r";
                    sqlstr += ", Asset1\r";
                    sqlstr += ", Asset2\r";
                    sqlstr += ", Asset1ID\r";
                    sqlstr += ", Asset2ID\r";
                    sqlstr += ", DecimalAmount\r";
                    sqlstr += ", DecimalRate\r";
                    sqlstr += ", PointShift\r";
                    sqlstr += ", YearBasisShortTerm\r";
                    sqlstr += ", YearBasisLongTerm\r";
                    sqlstr += ", AssetCross\r";
                    sqlstr += ", AssetOrder\r";
                    sqlstr += ", GeoCity\r";
                    sqlstr += ", GeoCountry\r";
                    sqlstr += ", GeoRegion\r";
                    sqlstr += ", FixedHolidayFriday\r";
                    sqlstr += ", FixedHolidaySaturday\r";
                    sqlstr += ", FixedHolidaySunday\r";
                    sqlstr += ", SettlementCutoff\r";
                    sqlstr += ", SettlementMode\r";
                    sqlstr += ", SettlementRealTime\r";
                    sqlstr += ", Misc1\r";
                    sqlstr += ", Misc2\r";
                    sqlstr += ", Misc3\r";
                    sqlstr += ", Remark\r";
                    sqlstr += ", DisplayPriority\r";
                    sqlstr += ", DisplayColor\r";
                    sqlstr += ", AlternateIdentifierAlias\r";
                    sqlstr += ", AlternateIdentifierAmount\r";
                    sqlstr += ", AlternateIdentifierNumeric\r";
                    sqlstr += ", TypeMarket\r";
                    sqlstr += ", TypeAsset\r";
                    sqlstr += ", CategoryRisk\r";
                    sqlstr += ", CategoryGroup\r";
                    sqlstr += ", RiskIRVol\r";
                    sqlstr += ", RiskFXVol\r";
                    sqlstr += ", ActivationFlag\r";
                    sqlstr += ", LotSize\r";
                    sqlstr += ", Unit\r";
                    sqlstr += ", RateSave\r";
                    sqlstr += ", QuoteType\r";
                    sqlstr += ", ExternalRate_YN\r";
                    if (Bid_Calcmethod_YN == true)
                    {
                        sqlstr += ", Bid_Calculation_Method\r";
                    }
                    if (Ask_Calcmethod_YN == true)
                    {
                        sqlstr += ", Ask_Calculation_Method\r";
                    }
                    if ((Bid_Calcmethod_YN == true & Ask_Calcmethod_YN == true) & (Microsoft.VisualBasic.Strings.Left(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Trim(UseSpotTwoWayQuote)), 1) == "Y"))
                    {
                        sqlstr += ",Left_USD_Pair,Right_USD_Pair";
                    }
                    sqlstr += ", Delta_Reference_Ccy\r";
                    if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
                    {
                        sqlstr += ", CD_NDF_YN\r";
                    }
                    if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y" | strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES")
                    {

                        sqlstr += ", CDF_Ccy1_Basis_Ext_Code,CDF_Ccy2_Basis_Ext_Code \r";
                    }
                    if (strUsePairLevelDeltaHedgeSpotSpread == "Y" | strUsePairLevelDeltaHedgeSpotSpread == "YES")
                    {
                        sqlstr += ", Delta_Hedge_Spot_Spread";
                    }
                    if (strCaptureExternalOptionPositionSystemStaticField1 == "Y" | strCaptureExternalOptionPositionSystemStaticField1 == "YES")
                    {
                        sqlstr += ", OPPOS_STATICFIELD1";
                    }

                    if (IUdt_CrossDef.TypeMarket != "FX" & IUdt_CrossDef.TypeAsset != "FX" && strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" | strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y")
                    {
                        sqlstr += ",Asset_Group \r";
                    }

                    if (IUdt_CrossDef.TypeMarket == "FX" & IUdt_CrossDef.TypeAsset == "FX" && strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "Y" | strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "YES")
                    {
                        sqlstr += ",Trade_Time_Start \r";
                        sqlstr += ",Trade_Time_End \r";
                    }
                    sqlstr += ", Spot_Factor\r";
                    // Here spot_factor_revalrate is gated by its flag, and the matching
                    // @Spot_Factor_RevalRate value is gated the same way in the VALUES list.
                    if (Spot_Factor_RevalRate)
                    {
                        sqlstr += ", spot_factor_revalrate\r";
                    }
                    if (Ext_Ref_location)
                    {                       
                        sqlstr += " , CD_Ext_Ref_Location\r";
                    }
                    sqlstr += " , Source_Delta_Type_Term \r";
                    sqlstr += " , Source_Smile_Input_Term \r";
                    sqlstr += " , Source_Atm_Type \r";
                    if (FX_Spot_DecimalRate)
                    {
                        sqlstr += ",FX_Spot_DecimalRate \r";
                    }
                    if (FX_Swap_DecimalRate)
                    {
                        sqlstr += ",FX_Swap_DecimalRate \r";
                    }
                    if (FX_Spot_Factor)
                    {
                        sqlstr += ",FX_Spot_Factor \r";
                    }
                    if (FX_Swap_Factor)
                    {
                        sqlstr += ",FX_Swap_Factor \r";
                    }               
                    // The maker-checker state from the request is written on insert as given, or
                    // as an empty string when null.
                    sqlstr += ", IsVerify\r";
                    sqlstr += ", IsPending\r";
        

                    sqlstr += ")\r";

                    int intNextVal = 0;
                    if (identity_YN)
                    {
                        sqlstr += " VALUES (\r";
                        sqlstr += "@Code\r";
                    }
                    else
                    {
                        intNextVal = DB_Com_Methods.GetNextValue(oConn, "CrossDef", "ID");
                        lngCDId = intNextVal;

                       prms[1] = oConn.GetINParameter("@lngID", intNextVal.ToString(), DbType.String);

                       sqlstr += " VALUES (\r";
                       sqlstr += "@lngID\r";
                       sqlstr += ", @Code\r";
                    }

                    sqlstr += ", @LongName\r";
                    sqlstr += ", @Asset1 \r";
                    sqlstr += ", @Asset2 \r";
                    sqlstr += ", @Asset1ID\r";
                    sqlstr += ", @Asset2ID\r";
                    sqlstr += ", @DecimalAmount\r";
                    sqlstr += ", @DecimalRate\r";
                    sqlstr += ", @PointShift\r";
                    sqlstr += ", @YearBasisShortTerm\r";
                    sqlstr += ", @YearBasisLongTerm\r";
                    sqlstr += ", @AssetCross\r";
                    sqlstr += ", @AssetOrder\r";
                    sqlstr += ", @GeoCity\r";
                    sqlstr += ", @GeoCountry\r";
                    sqlstr += ", @GeoRegion\r";
                    sqlstr += ", @FixedHolidayFriday\r";
                    sqlstr += ", @FixedHolidaySaturday\r";
                    sqlstr += ", @FixedHolidaySunday\r";
                    sqlstr += ", @SettlementCutoff\r";
                    sqlstr += ", @SettlementMode\r";
                    sqlstr += ", @SettlementRealTime\r";
                    sqlstr += ", @Misc1\r";
                    sqlstr += ", @Misc2\r";
                    sqlstr += ", @Misc3\r";
                    sqlstr += ", @Remark\r";
                    sqlstr += ", @DisplayPriority\r";
                    sqlstr += ", @DisplayColor\r";
                    sqlstr += ", @AlternateIdentifierAlias\r";
                    sqlstr += ", @AlternateIdentifierAmount\r";
                    sqlstr += ", @AlternateIdentifierNumeric\r";
                    sqlstr += ", @TypeMarket\r";
                    sqlstr += ", @TypeAsset\r";
                    sqlstr += ", @CategoryRisk\r";
                    sqlstr += ", @CategoryGroup\r";
                    sqlstr += ", @RiskIRVol\r";
                    sqlstr += ", @RiskFXVol\r";
                    sqlstr += ", @ActivationFlag\r";
                    sqlstr += ", @LotSize\r";
                    sqlstr += ", @Unit\r";
                    sqlstr += ", @RateSave\r";
                    sqlstr += ", @QuoteType\r";
                    sqlstr += ", @TRDS_YN\r";
                    if (Bid_Calcmethod_YN == true)
                    {
                        sqlstr += ", @Bid_Calc_Method\r";
                    }
                    if (Ask_Calcmethod_YN == true)
                    {
                        sqlstr += ", @Ask_Calc_Method\r";
                    }
                    if ((Bid_Calcmethod_YN == true & Ask_Calcmethod_YN == true) & (Microsoft.VisualBasic.Strings.Left(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Trim(UseSpotTwoWayQuote)), 1) == "Y"))
                    {
                        sqlstr += ",@Left_USD_Pair, @Right_USD_Pair";
                    }
                    sqlstr += ",@Delta_Reference_Ccy \r";
                    if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
                    {
                        sqlstr += ",@NDF\r";
                    }
                    if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y" | strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES")
                    {

                        sqlstr += ",@CCY1BasisExtCode\r";
                        sqlstr += ",@CCY2BasisExtCode \r";
                    }
                    if (strUsePairLevelDeltaHedgeSpotSpread == "Y" | strUsePairLevelDeltaHedgeSpotSpread == "YES")
                    {
                        sqlstr += ", @UsePairLevelDeltaHedgeSpotSpread ";
                    }
                    if (strCaptureExternalOptionPositionSystemStaticField1 == "Y" | strCaptureExternalOptionPositionSystemStaticField1 == "YES")
                    {
                        sqlstr += ", @ExternalOptionPositionSystemStaticField1Value ";
                    }
                    if (IUdt_CrossDef.TypeMarket != "FX" & IUdt_CrossDef.TypeAsset != "FX" && strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" | strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y")
                    {

                        sqlstr += ", @Asset_group \r";
                    }

                    if (IUdt_CrossDef.TypeMarket == "FX" & IUdt_CrossDef.TypeAsset == "FX" && strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "Y" | strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "YES")
                    {
                        sqlstr += ", @Trade_Time_Start \r";
                        sqlstr += ", @Trade_Time_End \r";

                    }
                    sqlstr += ",@Spot_Factor \r";
                    if (Spot_Factor_RevalRate)
                    {
                        sqlstr += ",@Spot_Factor_RevalRate \r";
                    }
                    if (Ext_Ref_location )
                    {
                        sqlstr += ",@Ext_Ref_location \r";
                    }
                    sqlstr += ",@Source_Delta_Type_Term \r";
                    sqlstr += ",@Source_Smile_Input_Term \r";
                    sqlstr += ",@Source_ATM_Type \r";
                    if (FX_Spot_DecimalRate)
                    {
                        sqlstr += ",@FX_Spot_DecimalRate \r";
                    }
                    if (FX_Swap_DecimalRate)
                    {
                        sqlstr += ",@FX_Swap_DecimalRate \r";
                    }
                    if (FX_Spot_Factor)
                    {
                       sqlstr += ",@FX_Spot_Factor \r";
                    }
                    if (FX_Swap_Factor)
                    {

                       sqlstr += ",@FX_Swap_Factor \r";
                    }
                    sqlstr += ", @IsVerify \r";
                    sqlstr += ", @IsPending \r";
                    sqlstr += ")";
                }
                else
                {
                    // The update keeps Code and ID unchanged and uses both to find the row.
                    sqlstr = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WRLC() + "\r";
                    sqlstr = sqlstr + " SET LongName=@LongName \r";
                    sqlstr = sqlstr + ", Asset1=@Asset1 \r";
                    sqlstr = sqlstr + ", Asset2=@Asset2 \r";
                    sqlstr = sqlstr + ", Asset1ID=@Asset1ID \r";
                    sqlstr = sqlstr + ", Asset2ID=@Asset2ID \r";
                    sqlstr = sqlstr + ", DecimalAmount=@DecimalAmount \r";
                    sqlstr = sqlstr + ", DecimalRate=@DecimalRate \r";
                    sqlstr = sqlstr + ", PointShift=@PointShift \r";
                    sqlstr = sqlstr + ", YearBasisShortTerm=@YearBasisShortTerm \r";
                    sqlstr = sqlstr + ", YearBasisLongTerm=@YearBasisLongTerm \r";
                    sqlstr = sqlstr + ", AssetCross=@AssetCross \r";
                    sqlstr = sqlstr + ", AssetOrder=@AssetOrder \r";
                    sqlstr = sqlstr + ", GeoCity=@GeoCity \r";
                    sqlstr = sqlstr + ", GeoCountry=@GeoCountry \r";
                    sqlstr = sqlstr + ", GeoRegion=@GeoRegion \r";
                    sqlstr = sqlstr + ", FixedHolidayFriday=@FixedHolidayFriday \r";
                    sqlstr = sqlstr + ", FixedHolidaySaturday=@FixedHolidaySaturday  \r";
                    sqlstr = sqlstr + ", FixedHolidaySunday=@FixedHolidaySunday \r";
                    sqlstr = sqlstr + ", SettlementCutoff=@SettlementCutoff \r";
                    sqlstr = sqlstr + ", SettlementMode=@SettlementMode \r";
                    sqlstr = sqlstr + ", SettlementRealTime=@SettlementRealTime \r";
                    sqlstr = sqlstr + ", Misc1=@Misc1 \r";
                    sqlstr = sqlstr + ", Misc2=@Misc2 \r";
                    sqlstr = sqlstr + ", Misc3=@Misc3 \r";
                    sqlstr = sqlstr + ", Remark=@Remark\r";
                    sqlstr = sqlstr + ", DisplayPriority=@DisplayPriority \r";
                    sqlstr = sqlstr + ", DisplayColor=" + Convert.ToInt32(IUdt_CrossDef.DisplayColor).ToString() + "\r";
                    sqlstr = sqlstr + ", AlternateIdentifierAlias=@AlternateIdentifierAlias \r";
                    sqlstr = sqlstr + ", AlternateIdentifierAmount=@AlternateIdentifierAmount \r";
                    sqlstr = sqlstr + ", AlternateIdentifierNumeric=@AlternateIdentifierNumeric \r";
                    sqlstr = sqlstr + ", TypeMarket=@TypeMarket \r";
                    sqlstr = sqlstr + ", TypeAsset=@TypeAsset \r";
                    sqlstr = sqlstr + ", CategoryRisk=@CategoryRisk \r";
                    sqlstr = sqlstr + ", CategoryGroup=@CategoryGroup \r";
                    sqlstr = sqlstr + ", RiskIRVol=@RiskIRVol \r";
                    sqlstr = sqlstr + ", RiskFXVol=@RiskFXVol \r";
                    sqlstr = sqlstr + ", ActivationFlag=@ActivationFlag \r";
                    sqlstr = sqlstr + ", LotSize=@LotSize \r";
                    sqlstr = sqlstr + ", Unit = @Unit \r";
                    sqlstr = sqlstr + ", RateSave = @RateSave\r";
                    sqlstr = sqlstr + ", QuoteType = @QuoteType \r";
                    sqlstr = sqlstr + ", ExternalRate_YN = @TRDS_YN \r";
                    if (Bid_Calcmethod_YN == true)
                    {
                        sqlstr += ", Bid_Calculation_Method = @Bid_Calc_Method \r";
                    }
                    if (Ask_Calcmethod_YN == true)
                    {
                        sqlstr += ", Ask_Calculation_Method = @Ask_Calc_Method \r";
                    }

                    if ((Bid_Calcmethod_YN == true & Ask_Calcmethod_YN == true) & (Microsoft.VisualBasic.Strings.Left(Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Trim(UseSpotTwoWayQuote)), 1) == "Y"))
                    {
                        sqlstr += ", Left_USD_Pair = @Left_USD_Pair\r";
                        sqlstr += ", Right_USD_Pair = @Right_USD_Pair\r";
                    }

                    sqlstr += ", Delta_Reference_Ccy = @Delta_Reference_Ccy\r";
                    if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
                    {
                        sqlstr += ", CD_NDF_YN = @NDF\r";
                    }
                    if (strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "YES" | strCaptureExternalCodeForYearBasis.ToString().ToUpper() == "Y")
                    {

                        sqlstr += ", CDF_Ccy1_Basis_Ext_Code = @CCY1BasisExtCode\r";
                        sqlstr += ", CDF_Ccy2_Basis_Ext_Code = @CCY2BasisExtCode\r";
                    }

                    if (strUsePairLevelDeltaHedgeSpotSpread == "Y" | strUsePairLevelDeltaHedgeSpotSpread == "YES")
                    {
                        sqlstr += " , Delta_Hedge_Spot_Spread = @UsePairLevelDeltaHedgeSpotSpread";
                    }

                    if (strCaptureExternalOptionPositionSystemStaticField1 == "Y" | strCaptureExternalOptionPositionSystemStaticField1 == "YES")
                    {

                        sqlstr += ", OPPOS_STATICFIELD1 = @ExternalOptionPositionSystemStaticField1Value";
                    }

                    // Same precedence as the non-EQC update: (market not FX or asset not FX,
                    // trimmed and upper-cased) && (setting YES or Y).
                    if (Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Trim(IUdt_CrossDef.TypeMarket)) != "FX" | Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Trim(IUdt_CrossDef.TypeAsset)) != "FX" && strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "YES" | strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToString().ToUpper() == "Y")
                    {

                        sqlstr += ",Asset_Group = @Asset_group\r";

                    }

                    if (IUdt_CrossDef.TypeMarket == "FX" & IUdt_CrossDef.TypeAsset == "FX" && strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "Y" | strShowCutOffTimeOnCrodssDef.ToString().ToUpper() == "YES")
                    {

                        sqlstr += ",Trade_Time_Start = @Trade_Time_Start \r";
                        sqlstr += ",Trade_Time_End = @Trade_Time_End \r";

                    }


                    sqlstr += ",Spot_Factor = @Spot_Factor\r";
                    if (Spot_Factor_RevalRate)
                    {
                        sqlstr += ",spot_factor_revalrate = @Spot_Factor_RevalRate\r";		
                    }
                    if (Ext_Ref_location)
                    {
                        sqlstr += ",CD_Ext_Ref_Location = @Ext_Ref_location\r";
                    }
                    sqlstr += ",Source_Delta_Type_Term = @Source_Delta_Type_Term\r";
                    sqlstr += ",Source_Smile_Input_Term = @Source_Smile_Input_Term\r";
                    sqlstr += ",Source_Atm_Type = @Source_ATM_Type\r";
                    if (FX_Spot_DecimalRate)
                    {

                        sqlstr += ",FX_Spot_DecimalRate = @FX_Spot_DecimalRate\r";
                    }
                    if (FX_Swap_DecimalRate)
                    {
                        sqlstr += ",FX_Swap_DecimalRate = @FX_Swap_DecimalRate\r";
                    }
                    if (FX_Spot_Factor)
                    {
                        sqlstr += ",FX_Spot_Factor = @FX_Spot_Factor\r";
                    }
                    if (FX_Swap_Factor)
                    {
                        sqlstr += ",FX_Swap_Factor = @FX_Swap_Factor\r";
                    }
                  
                    // IsVerify and IsPending are overwritten from the request on every EQC update.
                    sqlstr += ",IsVerify = @IsVerify\r";
                    sqlstr += ",IsPending = @IsPending\r";            
                   
                    // Both ID and Code must match, so a request whose ID and Code belong to
                    // different rows updates nothing.
                    sqlstr += " WHERE ID = @ID\r";
                    sqlstr += " AND Code = @Code";
                }
                // No volatility-surface update follows in the EQC save.
                if (oConn.ExecuteSQL(sqlstr, prms))
                {
                    return true;
                }
                return false;

            }
            catch (Exception err)
            {
                oConn.RollBackTransaction(true);
                oConn = null;
                throw new Exception("Error occurred at DB_InsertUpdate_CrossDef :" + err.Message, err);
            }
        }




        /// <summary>
        /// Copies one CrossDef row into CrossDef_Log together with audit data: action type, user,
        /// timestamp, an old/new marker, a per-ID sequence number and the host address. AuditID is
        /// computed inside the statement as the log's maximum plus one. Optional columns are copied
        /// only when the flag fields say they exist in both tables.
        /// </summary>
        public bool DB_UpdateCrossDefLog(string ID, string strIUDType, string strUserID, string strCurrentHostIPAddress, string StrNowDate = "")
        {

            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }

            try
            {
                IDbDataParameter[] prms;
                string sqlstr = "";
                string strSQL2 = "";
                DataTable dt2 = new DataTable();
                int intNextVal = 0;
                string strOldNewFlag = "";
                // StrNowDate is parsed once and split into a date part and a time part with
                // milliseconds, which the statement joins again with a space; a moment at
                // 14:05:09.250 gives the time "14:05:09.250". The empty default does not parse, so
                // a caller must pass a date string or the method throws.
                DateTime dtmNow = Convert.ToDateTime(StrNowDate);
                string baseBusinessDate = dtmNow.ToString("yyyy-MM-dd"); 
                string currentTime = dtmNow.ToString("HH:mm:ss.fff");

                // For anything but an insert, the next sequence number is this ID's largest
                // SequenceId plus one, or 1 when the ID has no log rows yet. MAX over no rows
                // returns a single NULL row, so Rows[0] exists.
                if (strIUDType != "I")
                {

                    DataTable dt1 = new DataTable();

                    strSQL2 = "SELECT max(SequenceId) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log with(nolock) WHERE ID= @ID";

                    prms = new IDbDataParameter[1];
                    prms[0] = oConn.GetINParameter("@ID", ID, DbType.String);

                    dt1 = oConn.GetDataTable(strSQL2, prms);

                    if (!Information.IsDBNull(dt1.Rows[0]["cnt"]))
                    {
                        if (Convert.ToInt64(dt1.Rows[0]["cnt"]) == 0L)
                        {
                            intNextVal = 1;
                        }
                        else
                        {
                            intNextVal = Convert.ToInt32(dt1.Rows[0]["cnt"]) + 1;
                        }
                    }
                    else
                    {
                        intNextVal = 1;
                    }

                }

                if (Microsoft.VisualBasic.Strings.Trim(strIUDType) == "I")
                {
                    strIUDType = "I";
                    strOldNewFlag = "N";
                    intNextVal = 1;
                }
                else if (Microsoft.VisualBasic.Strings.Trim(strIUDType) == "UO")
                {
                    strIUDType = "U";
                    strOldNewFlag = "O";
                }
                else if (Microsoft.VisualBasic.Strings.Trim(strIUDType) == "UN")
                {
                    strIUDType = "U";
                    strOldNewFlag = "N";
                    intNextVal = Convert.ToInt32(intNextVal) - 1;
                }
                else if (Microsoft.VisualBasic.Strings.Trim(strIUDType) == "D")
                {
                    strIUDType = "D";
                    strOldNewFlag = "O";
                }

                // One set of nine parameters serves both branches.
                prms = new IDbDataParameter[9];
                prms[0] = oConn.GetINParameter("@ID", ID, DbType.String);
                prms[1] = oConn.GetINParameter("@strIUDType", strIUDType, DbType.String);
                prms[2] = oConn.GetINParameter("@strUserID", strUserID, DbType.String);
                prms[3] = oConn.GetINParameter("@strCurrentHostIPAddress", strCurrentHostIPAddress, DbType.String);
                prms[4] = oConn.GetINParameter("@StrNowDate", StrNowDate, DbType.String);
                prms[5] = oConn.GetINParameter("@strDate2", baseBusinessDate, DbType.String);
                prms[6]= oConn.GetINParameter("@strTime2", currentTime, DbType.String);
                prms[7] = oConn.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);
                prms[8] = oConn.GetINParameter("@strSequenceId", intNextVal.ToString(), DbType.String);

                sqlstr = "";
                // The insert copy takes the CrossDef row with the largest ID rather than the row
                // named by ID. It must therefore run right after the insert it logs, before any
                // row with a larger ID is added.
                if (strIUDType == "I")
                {
                    sqlstr = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log " + DB_Com_Methods.WRLC() + " (AuditID,ID,Code,LongName,Asset1,Asset2,Asset1ID,Asset2ID,DecimalAmount,DecimalRate,PointShift,";
                    sqlstr += "\r YearBasisShortTerm,YearBasisLongTerm,AssetCross,AssetOrder,GeoCity,GeoCountry,GeoRegion, \r FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime, \r Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, \r TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit, \r RateSave,QuoteType, \r IUDType,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5, \r Old_New_Flag, SequenceId, AuditIp \r";
                    // Each flag-gated column is appended both to the column list and, in the same
                    // order, to the SELECT list below. The two must stay in step, or the INSERT
                    // fails or misplaces values.
                    if (Delta_Reference_Ccy == true) 
                    {
                        sqlstr += " , Delta_Reference_Ccy\r";
                    }
                    sqlstr += " , Spot_factor\r";
                    if (Spot_Factor_RevalRate)
                    {
                        sqlstr += " , spot_factor_revalrate\r";
                    }
                    if (Ext_Ref_location)
                    {
                        
                        sqlstr += " , CD_Ext_Ref_Location\r";
                    }
                    if (Source_Delta_Type_Term)
                    {
                        sqlstr += " , Source_Delta_Type_Term \r";
                    }
                    if (Source_Smile_Input_Term)
                    {
                        sqlstr += " , Source_Smile_Input_Term \r";
                    }
                    if (Source_Atm_Type)
                    {
                        sqlstr += " , Source_Atm_Type \r";
                    }
                    if (FX_Spot_DecimalRate)
                    {
                        sqlstr += " , FX_Spot_DecimalRate  \r";
                    }
                    if (FX_Swap_DecimalRate)
                    {
                        sqlstr += " , FX_Swap_DecimalRate  \r";
                    }
                    if (FX_Spot_Factor)
                    {
                        sqlstr += " , FX_Spot_Factor  \r";
                    }
                    if (FX_Swap_Factor)
                    {
                        sqlstr += " , FX_Swap_Factor  \r";
                    }
                    sqlstr += " ) \r";
                    // AuditID is read and incremented inside the same INSERT...SELECT: an empty
                    // log gives 1, otherwise the largest AuditID plus one.
                    sqlstr = sqlstr + "SELECT \r(SELECT CASE WHEN MAX(AuditID) IS NULL THEN 1 ELSE MAX(AuditID) + 1 END FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log WITH(NOLOCK)) AuditID ,\rID,Code,LongName,Asset1,Asset2,Asset1ID,Asset2ID,DecimalAmount,DecimalRate,PointShift,\r";
                    sqlstr += " YearBasisShortTerm,YearBasisLongTerm,AssetCross,AssetOrder,GeoCity,GeoCountry,GeoRegion, \r FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime, \r";
                    sqlstr += " Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, \r";
                    sqlstr += " TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit, \r";
                    sqlstr += " RateSave,QuoteType, \r";
                    // Audit fields in column order: action, user, the rebuilt date-time, five
                    // empty AuditMisc values, the old/new flag, the sequence and the host address.
                    sqlstr += " @strIUDType ,@strUserID , @strDate2 + ' ' + @strTime2 ,'','','','','',@strOldNewFlag ,\r";
                    sqlstr += " @strSequenceId , @strCurrentHostIPAddress";
                    if (Delta_Reference_Ccy == true)
                    {
                        sqlstr += " , Delta_Reference_Ccy \r";
                    }
                    // Spot_factor is copied unconditionally, so it must exist in both CrossDef and
                    // CrossDef_Log.
                    sqlstr += " , Spot_factor\r";
                    if (Spot_Factor_RevalRate == true)
                    {
                        sqlstr += " , spot_factor_revalrate\r";
                    }
                    if (Ext_Ref_location == true)
                    {

                        sqlstr += " , CD_Ext_Ref_Location\r";
                    }
                    if (Source_Delta_Type_Term)
                    {
                        sqlstr += " , Source_Delta_Type_Term \r";
                    }
                    if (Source_Smile_Input_Term)
                    {
                        sqlstr += " , Source_Smile_Input_Term \r";
                    }
                    if (Source_Atm_Type)
                    {
                        sqlstr += " , Source_Atm_Type \r";
                    }
                    if (FX_Spot_DecimalRate)
                    {
                        sqlstr += " , FX_Spot_DecimalRate  \r";
                    }
                    if (FX_Swap_DecimalRate)
                    {
                        sqlstr += " , FX_Swap_DecimalRate  \r";
                    }
                    if (FX_Spot_Factor)
                    {
                        sqlstr += " , FX_Spot_Factor  \r";
                    }
                    if (FX_Swap_Factor)
                    {
                        sqlstr += " , FX_Swap_Factor  \r";
                    }
                    sqlstr = sqlstr + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef with(nolock) WHERE Id=(Select MAX(ID) FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CROSSDEF with(nolock))";
                }
                else
                {
                    // Update and delete copies take the CrossDef row whose Id equals the given ID.
                    sqlstr = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log " + DB_Com_Methods.WRLC() + " (AuditID,ID,Code,LongName,Asset1,Asset2,Asset1ID,Asset2ID,DecimalAmount,DecimalRate,PointShift,\r";
                    sqlstr += " YearBasisShortTerm,YearBasisLongTerm,AssetCross,AssetOrder,GeoCity,GeoCountry,GeoRegion, \r";
                    sqlstr += " FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime, \r";
                    sqlstr += " Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, \r";
                    sqlstr += " TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit, \r";
                    sqlstr += " RateSave,QuoteType, \r";
                    sqlstr += " IUDType,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5, \r";
                    sqlstr += " Old_New_Flag, SequenceId, AuditIp \r";
                    if (Delta_Reference_Ccy == true)
                    {
                        sqlstr += ",Delta_Reference_Ccy\r";
                    }
                    sqlstr += " , Spot_factor\r";
                    if (Spot_Factor_RevalRate)
                    {
                        sqlstr += " , spot_factor_revalrate\r";
                    }
                    if (Ext_Ref_location == true)
                    {

                        sqlstr += " , CD_Ext_Ref_Location\r";
                    }
                    if (Source_Delta_Type_Term)
                    {
                        sqlstr += " , Source_Delta_Type_Term \r";
                    }
                    if (Source_Smile_Input_Term)
                    {
                        sqlstr += " , Source_Smile_Input_Term \r";
                    }
                    if (Source_Atm_Type)
                    {
                        sqlstr += " , Source_Atm_Type \r";
                    }
                    if (FX_Spot_DecimalRate)
                    {
                        sqlstr += " , FX_Spot_DecimalRate  \r";
                    }
                    if (FX_Swap_DecimalRate)
                    {
                        sqlstr += " , FX_Swap_DecimalRate  \r";
                    }
                    // FX_Spot_Factor is listed only when its flag is set. The SELECT side
                    // below mirrors this, so the column and value counts stay in step.
                    if (FX_Spot_Factor)
                    {
                        sqlstr += " , FX_Spot_Factor  \r";
                    }
                    if (FX_Swap_Factor)
                    {
                        sqlstr += " , FX_Swap_Factor  \r";
                    }
                    sqlstr += " ) \r";
                    // The AuditID subquery takes its table hint from DB_Com_Methods.WNLC(); the
                    // maximum-plus-one computation is the same as in the insert branch.
                    sqlstr = sqlstr + "Select  \r(SELECT CASE WHEN MAX(AuditID) IS NULL THEN 1 ELSE MAX(AuditID) + 1 END FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log " + DB_Com_Methods.WNLC() + " ) AuditID ,\r";
                    sqlstr += "ID,Code,LongName,Asset1,Asset2,Asset1ID,Asset2ID,DecimalAmount,DecimalRate,PointShift,\r";
                    sqlstr += " YearBasisShortTerm,YearBasisLongTerm,AssetCross,AssetOrder,GeoCity,GeoCountry,GeoRegion, \r FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime, \r";
                    sqlstr += " Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, \r";
                    sqlstr += " TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit, \r";
                    sqlstr += " RateSave,QuoteType, \r";
                    sqlstr += " @strIUDType, @strUserID, @strDate2 + ' ' + @strTime2 ,'','','','','',@strOldNewFlag,\r";
                    sqlstr += " @strSequenceId , @strCurrentHostIPAddress \r";
                    if (Delta_Reference_Ccy == true)
                    {
                        sqlstr += " , Delta_Reference_Ccy \r";
                    }
                    sqlstr += " , Spot_factor\r";
                    if (Spot_Factor_RevalRate)
                    {
                        sqlstr += " , spot_factor_revalrate\r";
                    }
                    if (Ext_Ref_location)
                    {

                        sqlstr += " , CD_Ext_Ref_Location\r";
                    }
                    if (Source_Delta_Type_Term)
                    {
                        sqlstr += " , Source_Delta_Type_Term \r";
                    }
                    if (Source_Smile_Input_Term)
                    {
                        sqlstr += " , Source_Smile_Input_Term \r";
                    }
                    if (Source_Atm_Type)
                    {
                        sqlstr += " , Source_Atm_Type \r";
                    }
                    if (FX_Spot_DecimalRate)
                    {
                        sqlstr += " , FX_Spot_DecimalRate  \r";
                    }
                    if (FX_Swap_DecimalRate)
                    {
                        sqlstr += " , FX_Swap_DecimalRate  \r";
                    }
                    if (FX_Spot_Factor)
                    {
                        sqlstr += " , FX_Spot_Factor  \r";
                    }
                    if (FX_Swap_Factor)
                    {
                        sqlstr += " , FX_Swap_Factor  \r";
                    }
                    sqlstr = sqlstr + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef with(nolock) WHERE Id = @ID";
                }
                // Returns whatever the accessor reports. Exceptions are rethrown with the method
                // name, and the accessor is kept for later calls.
                if (oConn.ExecuteSQL(sqlstr, prms))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception err)
            {
                throw new Exception("Error occurred at DB_Update_CrossDef_Log :" + err.Message, err);

            }
        }

        /// <summary>
        /// EQC version of the log copy. It takes the timestamp as a DateTime, formats it in C#, and
        /// also copies MakerActiveYN and the four maker-checker columns. Each branch builds its own
        /// parameter set.
        /// </summary>
        public bool DB_UpdateCrossDefLog_EQC(string ID, string strIUDType, string strUserID, string strCurrentHostIPAddress, DateTime StrNowDate)
        {

            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }

            try
            {
                IDbDataParameter[] prms;
                string sqlstr = "";
                string strSQL2 = "";
                DataTable dt2 = new DataTable();
                int intNextVal = 0;
                string strOldNewFlag = "";
                string baseBusinessDate = StrNowDate.ToString("yyyy-MM-dd");
                string currentTime = StrNowDate.ToString("HH:mm:ss.fff");

                // The timestamp is joined here into one string, which is bound as @datetime and
                // written to AuditActionAt.
                string datetime = baseBusinessDate + " " + currentTime;
                if (strIUDType != "I")
                {

                    DataTable dt1 = new DataTable();

                    strSQL2 = "SELECT max(SequenceId) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log with(nolock) WHERE ID= @ID";

                    prms = new IDbDataParameter[1];
                    prms[0] = oConn.GetINParameter("@ID", ID, DbType.String);

                    dt1 = oConn.GetDataTable(strSQL2, prms);

                    if (!Information.IsDBNull(dt1.Rows[0]["cnt"]))
                    {
                        if (Convert.ToInt64(dt1.Rows[0]["cnt"]) == 0L)
                        {
                            intNextVal = 1;
                        }
                        else
                        {
                            intNextVal = Convert.ToInt32(dt1.Rows[0]["cnt"]) + 1;
                        }
                    }
                    else
                    {
                        intNextVal = 1;
                    }

                }

                if (Microsoft.VisualBasic.Strings.Trim(strIUDType) == "I")
                {
                    strIUDType = "I";
                    strOldNewFlag = "N";
                    intNextVal = 1;
                }
                else if (Microsoft.VisualBasic.Strings.Trim(strIUDType) == "UO")
                {
                    strIUDType = "U";
                    strOldNewFlag = "O";
                }
                else if (Microsoft.VisualBasic.Strings.Trim(strIUDType) == "UN")
                {
                    strIUDType = "U";
                    strOldNewFlag = "N";
                    intNextVal = Convert.ToInt32(intNextVal) - 1;
                }
                else if (Microsoft.VisualBasic.Strings.Trim(strIUDType) == "D")
                {
                    strIUDType = "D";
                    strOldNewFlag = "O";
                }




                sqlstr = "";
             
                if (strIUDType == "I")
                {
                    // The insert branch binds no @ID, because it copies the row with the largest
                    // ID, as the non-EQC log writer does.
                    prms = new IDbDataParameter[8];
                    prms[0] = oConn.GetINParameter("@strIUDType", strIUDType, DbType.String);
                    prms[1] = oConn.GetINParameter("@strUserID", strUserID, DbType.String);
                    prms[2] = oConn.GetINParameter("@strDate2", baseBusinessDate, DbType.String);
                    prms[3] = oConn.GetINParameter("@strTime2", currentTime, DbType.String);
                    prms[4] = oConn.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);
                    prms[5] = oConn.GetINParameter("@strSequenceId", intNextVal.ToString(), DbType.String);
                    prms[6] = oConn.GetINParameter("@strCurrentHostIPAddress", strCurrentHostIPAddress, DbType.String);
                    prms[7] = oConn.GetINParameter("@datetime", datetime, DbType.String);
                    sqlstr = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log " + DB_Com_Methods.WRLC();
                    sqlstr += " (AuditID,ID,Code,LongName,Asset1,Asset2,Asset1ID,Asset2ID,DecimalAmount,DecimalRate,PointShift,\r";
                    sqlstr += " YearBasisShortTerm,YearBasisLongTerm,AssetCross,AssetOrder,GeoCity,GeoCountry,GeoRegion, \r";
                    sqlstr += " FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime, ";
                    sqlstr += "\r Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, \r";
                    sqlstr += " TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit, \r";
                    sqlstr += " RateSave,QuoteType, \r";
                    sqlstr += " IUDType,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5, \r";
                    sqlstr += " Old_New_Flag, SequenceId, AuditIp \r";
                    // MakerActiveYN sits right after AuditIp in this branch and last in the update
                    // branch. Each branch keeps its own column list and SELECT list in the same
                    // order, which is what the INSERT requires.
                    sqlstr += ", MakerActiveYN  \r";
                    if (Delta_Reference_Ccy == true)
                    {
                        sqlstr += " , Delta_Reference_Ccy\r";
                    }
                    sqlstr += " , Spot_factor\r";
                    if (Spot_Factor_RevalRate)
                    {
                        sqlstr += " , spot_factor_revalrate\r";
                    }
                    if (Ext_Ref_location)
                    {

                        sqlstr += " , CD_Ext_Ref_Location\r";
                    }
                    if (Source_Delta_Type_Term)
                    {
                        sqlstr += " , Source_Delta_Type_Term \r";
                    }
                    if (Source_Smile_Input_Term)
                    {
                        sqlstr += " , Source_Smile_Input_Term \r";
                    }
                    if (Source_Atm_Type)
                    {
                        sqlstr += " , Source_Atm_Type \r";
                    }
                    if (FX_Spot_DecimalRate)
                    {
                        sqlstr += " , FX_Spot_DecimalRate  \r";
                    }
                    if (FX_Swap_DecimalRate)
                    {
                        sqlstr += " , FX_Swap_DecimalRate  \r";
                    }
                    if (FX_Spot_Factor)
                    {
                        sqlstr += " , FX_Spot_Factor  \r";
                    }
                    if (FX_Swap_Factor)
                    {
                        sqlstr += " , FX_Swap_Factor  \r";
                    }
                    sqlstr += " , IsVerify  \r";
                    sqlstr += " , Verified_By  \r";
                    sqlstr += " , Verified_At  \r";
                    sqlstr += " , IsPending  \r";

                    sqlstr += " ) \r";
                    sqlstr = sqlstr + "SELECT \r(SELECT CASE WHEN MAX(AuditID) IS NULL THEN 1 ELSE MAX(AuditID) + 1 END FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log WITH(NOLOCK)) AuditID ,";
                    sqlstr += "\rID,Code,LongName,Asset1,Asset2,Asset1ID,Asset2ID,DecimalAmount,DecimalRate,PointShift,";
                    sqlstr += "\r YearBasisShortTerm,YearBasisLongTerm,AssetCross,AssetOrder,GeoCity,GeoCountry,GeoRegion, \r";
                    sqlstr += " FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime, \r";
                    sqlstr += " Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, \r";
                    sqlstr += " TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit, \r";
                    sqlstr += " RateSave,QuoteType, \r";
                    sqlstr += " @strIUDType ,@strUserID,@datetime,'','','','','',@strOldNewFlag ,\r";
                    sqlstr += " @strSequenceId,@strCurrentHostIPAddress  ";
                    sqlstr += ", MakerActiveYN  \r";
                    if (Delta_Reference_Ccy == true)
                    {
                        sqlstr += " , Delta_Reference_Ccy \r";
                    }
                    sqlstr += " , Spot_factor\r";
                    if (Spot_Factor_RevalRate)
                    {
                        sqlstr += " , spot_factor_revalrate\r";
                    }
                    if (Ext_Ref_location)
                    {

                        sqlstr += " , CD_Ext_Ref_Location\r";
                    }
                    if (Source_Delta_Type_Term)
                    {
                        sqlstr += " , Source_Delta_Type_Term \r";
                    }
                    if (Source_Smile_Input_Term)
                    {
                        sqlstr += " , Source_Smile_Input_Term \r";
                    }
                    if (Source_Atm_Type)
                    {
                        sqlstr += " , Source_Atm_Type \r";
                    }
                    if (FX_Spot_DecimalRate)
                    {
                        sqlstr += " , FX_Spot_DecimalRate  \r";
                    }
                    if (FX_Swap_DecimalRate)
                    {
                        sqlstr += " , FX_Swap_DecimalRate  \r";
                    }
                    if (FX_Spot_Factor)
                    {
                        sqlstr += " , FX_Spot_Factor  \r";
                    }
                    if (FX_Swap_Factor)
                    {
                        sqlstr += " , FX_Swap_Factor  \r";
                    }
                    sqlstr += " , IsVerify  \r";
                    sqlstr += " , Verified_By  \r";
                    sqlstr += " , Verified_At  \r";
                    sqlstr += " , IsPending  \r";
                    sqlstr = sqlstr + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef with(nolock) WHERE Id=(Select MAX(ID) FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CROSSDEF with(nolock))";
                }
                else
                {
                    // Nine parameters here, including @ID, since this branch copies the row with
                    // that Id.
                    prms = new IDbDataParameter[9];
                    prms[0] = oConn.GetINParameter("@strIUDType", strIUDType, DbType.String);
                    prms[1] = oConn.GetINParameter("@strUserID", strUserID, DbType.String);
                    prms[2] = oConn.GetINParameter("@strDate2", baseBusinessDate, DbType.String);
                    prms[3] = oConn.GetINParameter("@strTime2", currentTime, DbType.String);
                    prms[4] = oConn.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);
                    prms[5] = oConn.GetINParameter("@strSequenceId", intNextVal.ToString(), DbType.String);
                    prms[6] = oConn.GetINParameter("@strCurrentHostIPAddress", strCurrentHostIPAddress, DbType.String);
                    prms[7] = oConn.GetINParameter("@ID", ID, DbType.String);
                    prms[8] = oConn.GetINParameter("@datetime", datetime, DbType.String);

                    sqlstr = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log " + DB_Com_Methods.WRLC() + " (AuditID,ID,Code,LongName,Asset1,Asset2,Asset1ID,Asset2ID,DecimalAmount,DecimalRate,PointShift,\r YearBasisShortTerm,YearBasisLongTerm,AssetCross,AssetOrder,GeoCity,GeoCountry,GeoRegion, \r FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime, \r Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, \r TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit, \r RateSave,QuoteType, \r IUDType,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5, \r Old_New_Flag, SequenceId, AuditIp \r";
                    if (Delta_Reference_Ccy == true)
                    {
                        sqlstr += ",Delta_Reference_Ccy\r";
                    }
                    sqlstr += " , Spot_factor\r";
                    if (Spot_Factor_RevalRate)
                    {
                        sqlstr += " , spot_factor_revalrate\r";
                    }
                    if (Ext_Ref_location)
                    {

                        sqlstr += " , CD_Ext_Ref_Location\r";
                    }
                    if (Source_Delta_Type_Term)
                    {
                        sqlstr += " , Source_Delta_Type_Term \r";
                    }
                    if (Source_Smile_Input_Term)
                    {
                        sqlstr += " , Source_Smile_Input_Term \r";
                    }
                    if (Source_Atm_Type)
                    {
                        sqlstr += " , Source_Atm_Type \r";
                    }
                    if (FX_Spot_DecimalRate)
                    {
                        sqlstr += " , FX_Spot_DecimalRate  \r";
                    }
                    if (FX_Swap_DecimalRate)
                    {
                        sqlstr += " , FX_Swap_DecimalRate  \r";
                    }
                    if (FX_Spot_Factor)
                    {
                        sqlstr += " , FX_Spot_Factor  \r";
                    }
                    if (FX_Swap_Factor)
                    {
                        sqlstr += " , FX_Swap_Factor  \r";
                    }
                    sqlstr += " , IsVerify  \r";
                    sqlstr += " , Verified_By  \r";
                    sqlstr += " , Verified_At  \r";
                    sqlstr += " , IsPending  \r";
                    sqlstr += " , MakerActiveYN  \r";
                    sqlstr += " ) \r";
                    sqlstr = sqlstr + "Select  \r(SELECT CASE WHEN MAX(AuditID) IS NULL THEN 1 ELSE MAX(AuditID) + 1 END FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Log " + DB_Com_Methods.WNLC() + " ) AuditID ,\r";
                    sqlstr += "ID,Code,LongName,Asset1,Asset2,Asset1ID,Asset2ID,DecimalAmount,DecimalRate,PointShift,\r";
                    sqlstr += " YearBasisShortTerm,YearBasisLongTerm,AssetCross,AssetOrder,GeoCity,GeoCountry,GeoRegion, ";
                    sqlstr += "\r FixedHolidayFriday,FixedHolidaySaturday,FixedHolidaySunday,SettlementCutoff,SettlementMode,SettlementRealTime, ";
                    sqlstr += "\r Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, \r";
                    sqlstr += " TypeMarket,TypeAsset,CategoryRisk,CategoryGroup,RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit, \r";
                    sqlstr += " RateSave,QuoteType, \r";
                    sqlstr += " @strIUDType,@strUserID,@datetime ,'','','','','',@strOldNewFlag,";
                    sqlstr += "\r @strSequenceId,@strCurrentHostIPAddress \r";
                    if (Delta_Reference_Ccy == true)
                    {
                        sqlstr += " , Delta_Reference_Ccy \r";
                    }
                    sqlstr += " , Spot_factor\r";
                    if (Spot_Factor_RevalRate)
                    {
                        sqlstr += " , spot_factor_revalrate\r";
                    }
                    if (Ext_Ref_location)
                    {

                        sqlstr += " , CD_Ext_Ref_Location\r";
                    }
                    if (Source_Delta_Type_Term)
                    {
                        sqlstr += " , Source_Delta_Type_Term \r";
                    }
                    if (Source_Smile_Input_Term)
                    {
                        sqlstr += " , Source_Smile_Input_Term \r";
                    }
                    if (Source_Atm_Type)
                    {
                        sqlstr += " , Source_Atm_Type \r";
                    }
                    if (FX_Spot_DecimalRate)
                    {
                        sqlstr += " , FX_Spot_DecimalRate  \r";
                    }
                    if (FX_Swap_DecimalRate)
                    {
                        sqlstr += " , FX_Swap_DecimalRate  \r";
                    }
                    if (FX_Spot_Factor)
                    {
                        sqlstr += " , FX_Spot_Factor  \r";
                    }
                    if (FX_Swap_Factor)
                    {
                        sqlstr += " , FX_Swap_Factor  \r";
                    }
                    sqlstr += " , IsVerify  \r";
                    sqlstr += " , Verified_By  \r";
                    sqlstr += " , Verified_At  \r";
                    sqlstr += " , IsPending  \r";
                    sqlstr += " , MakerActiveYN  \r";
                    sqlstr = sqlstr + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef with(nolock) WHERE Id = @ID";
                }

                if (oConn.ExecuteSQL(sqlstr, prms))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception err)
            {
                throw new Exception("Error occurred at DB_Update_CrossDef_Log :" + err.Message, err);

            }
        }

        /// <summary>
        /// Writes one AuditInsert row describing an action. It records database and application
        /// user details, session details, three IDs, the object name, the key, up to two
        /// 200-character slices of SQL text, and a creation time. Returns false instead of throwing
        /// on any failure.
        /// </summary>
        public bool DB_InsertAuditDetailsPairCrosses(string I_strAuditDBName, string Object1, string Key, string strDate, string strTime, string SQLStatement = "", string SQLStatement2 = "", IFINIQDBAccess objAcc = null, string strP_IntAuditInsertID = "", string strg_SS_Time = "", string strg_DB_User = "", string strg_DB_Type = "", string strUserID = "", string strg_AP_Mode = "", string strg_AP_Path = "", string strg_SS_IP = "", string strg_SS_OS = "", string strg_ID_1 = "", string strg_ID_2 = "", string strg_ID_3 = "")
        {
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            string sqlStr = "";

            try
            {

                IDbDataParameter[] prms;
                bool Identity_YN = false;
                // A statement longer than 200 characters is split: characters 201 to 400 replace
                // SQLStatement2, and the first 200 stay in SQLStatement. A 450-character statement
                // therefore keeps 400 characters and loses the last 50, and any SQLStatement2
                // passed in is discarded. A statement of 200 characters or fewer is kept whole.
                if (Microsoft.VisualBasic.Strings.Len(SQLStatement) > 200)
                {
                    SQLStatement2 = Core_String.gFixSQLString(Microsoft.VisualBasic.Strings.Left(Microsoft.VisualBasic.Strings.Mid(SQLStatement, 201, Microsoft.VisualBasic.Strings.Len(SQLStatement) - 200), 200));
                    SQLStatement = Core_String.gFixSQLString(Microsoft.VisualBasic.Strings.Left(SQLStatement, 200));
                }
                else
                {
                    SQLStatement = Core_String.gFixSQLString(SQLStatement);
                }
                // SQLStatement2 is then capped at 200 characters, whether it came from the split
                // or from the caller.
                if (Microsoft.VisualBasic.Strings.Len(SQLStatement2) > 200)
                {
                    SQLStatement2 = Core_String.gFixSQLString(Microsoft.VisualBasic.Strings.Left(SQLStatement2, 200));
                }
                else
                {
                    SQLStatement2 = Core_String.gFixSQLString(SQLStatement2);
                }
               // A separate accessor on the common database does the identity check, supplies the
               // next ID, and runs the insert unless objAcc is given. oConn only builds the
               // parameters.
               IFINIQDBAccess oConnAudit = null;
               oConnAudit = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
               Identity_YN = oConnAudit.IsIdentitySet("AuditInsert", "ID");
               sqlStr = "";
               prms = new IDbDataParameter[20];

                prms[0] = oConn.GetINParameter("@I_strAuditDBName", I_strAuditDBName, DbType.String);
                prms[1] = oConn.GetINParameter("@Object1", Object1, DbType.String);
                prms[2] = oConn.GetINParameter("@Key", Core_String.gFixSQLString(Key), DbType.String);
                prms[3] = oConn.GetINParameter("@strDate", strDate, DbType.String);
                prms[4] = oConn.GetINParameter("@strTime", strTime, DbType.String);
                prms[5] = oConn.GetINParameter("@SQLStatement", Core_String.gFixSQLString(SQLStatement), DbType.String);
                prms[6] = oConn.GetINParameter("@SQLStatement2", Core_String.gFixSQLString(SQLStatement2), DbType.String);
                prms[7] = oConn.GetINParameter("@strP_IntAuditInsertID", strP_IntAuditInsertID, DbType.String);
                // strg_SS_Time is formatted only when IsDate succeeds, the same test that decides
                // whether SSTime is written. Otherwise an empty value is bound.
                prms[8] = oConn.GetINParameter("@strg_SS_Time", Information.IsDate(strg_SS_Time) ? Microsoft.VisualBasic.Strings.Format(Convert.ToDateTime(strg_SS_Time), "dd-MMM-yyyy hh:mm:ss tt") : "", DbType.String);
                prms[9] = oConn.GetINParameter("@strg_DB_User", strg_DB_User, DbType.String);
                prms[10] = oConn.GetINParameter("@strg_DB_Type", strg_DB_Type, DbType.String);
                prms[11] = oConn.GetINParameter("@strUserID", strUserID, DbType.String);
                prms[12] = oConn.GetINParameter("@strg_AP_Mode", strg_AP_Mode, DbType.String);
                prms[13] = oConn.GetINParameter("@strg_AP_Path", strg_AP_Path, DbType.String);
                prms[14] = oConn.GetINParameter("@strg_SS_IP", strg_SS_IP, DbType.String);
                prms[15] = oConn.GetINParameter("@strg_SS_OS", strg_SS_OS, DbType.String);
                prms[16] = oConn.GetINParameter("@strg_ID_1", strg_ID_1, DbType.String);
                prms[17] = oConn.GetINParameter("@strg_ID_2", strg_ID_2, DbType.String);
                prms[18] = oConn.GetINParameter("@strg_ID_3", strg_ID_3, DbType.String);

                // CreatedAt combines the helper's date for now with its current-time value,
                // separated by a space.
                prms[19] = oConn.GetINParameter("@CreatedAt", Core_Date.PelroRioDate(DateTime.Now.ToString()) +" "+ Core_Date.PelroRioCurrentTime().ToString(), DbType.String);

                // Without an identity ID, the ID column is listed explicitly and its value is
                // spliced into VALUES.
                if (Identity_YN == false)
                {

                    sqlStr = "INSERT INTO  " + PELRORIO_DBN.Instance().CommonDBName + "..AuditInsert  " + DB_Com_Methods.WRLC() + " (";

                    sqlStr = sqlStr + "ID, ";
                }
                else
                {

                    sqlStr = "INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..AuditInsert " + DB_Com_Methods.WRLC() + " (";
                }

                sqlStr = sqlStr + "DBUser";
                sqlStr = sqlStr + ", DBType";
                sqlStr = sqlStr + ", APUser";
                sqlStr = sqlStr + ", APMode";
                sqlStr = sqlStr + ", APPath";

                // SSTime appears only when strg_SS_Time parses as a date. The value list below
                // applies the same test, so columns and values stay aligned.
                if (Information.IsDate(strg_SS_Time))
                {
                    sqlStr = sqlStr + ", SSTime";
                }

                sqlStr = sqlStr + ", SSIP";
                sqlStr = sqlStr + ", SSOS";
                sqlStr = sqlStr + ", ID1";
                sqlStr = sqlStr + ", ID2";
                sqlStr = sqlStr + ", ID3";
                sqlStr = sqlStr + ", ObjectName";
                sqlStr = sqlStr + ", KeyValue";
                sqlStr = sqlStr + ", SQLStatement";
                sqlStr = sqlStr + ", SQLStatement2";
                sqlStr = sqlStr + ", CreatedAt";
                sqlStr = sqlStr + ") VALUES (";

                if (Identity_YN == false)
                {
                    // ID choice: an empty or zero ID asks GetNextValue, and any other value is
                    // incremented, so "41" gives 42. A non-numeric value throws, and the method
                    // returns false.
                    if (string.IsNullOrEmpty(strP_IntAuditInsertID) || Convert.ToInt32(strP_IntAuditInsertID) == 0)
                    {
                        strP_IntAuditInsertID = Convert.ToString(DB_Com_Methods.GetNextValue(oConnAudit, "AuditInsert", "ID"));
                    }
                    else
                    {
                        strP_IntAuditInsertID = Convert.ToString(Convert.ToInt32(strP_IntAuditInsertID) + 1);
                    }
                    // The ID is spliced as a bare number. It is produced by Convert from an
                    // integer, so it holds only digits and possibly a minus sign.
                    sqlStr = sqlStr + strP_IntAuditInsertID + ", ";
                }

                sqlStr = sqlStr + "@strg_DB_User";
                sqlStr = sqlStr + ", @strg_DB_Type";
                sqlStr = sqlStr + ", @strUserID";
                sqlStr = sqlStr + ", @strg_AP_Mode";
                sqlStr = sqlStr + ", @strg_AP_Path";

                if (Information.IsDate(strg_SS_Time))
                {
                    sqlStr = sqlStr + ", @strg_SS_Time";
                }

                sqlStr = sqlStr + ", @strg_SS_IP";
                sqlStr = sqlStr + ", @strg_SS_OS";
                sqlStr = sqlStr + ", @strg_ID_1";
                sqlStr = sqlStr + ", @strg_ID_2";
                sqlStr = sqlStr + ", @strg_ID_3";
                sqlStr = sqlStr + ", @Object1";
                sqlStr = sqlStr + ", @Key";
                sqlStr = sqlStr + ", @SQLStatement";
                sqlStr = sqlStr + ", @SQLStatement2";
                sqlStr = sqlStr + ", @CreatedAt ";
                sqlStr = sqlStr + ")";

                // The insert runs on objAcc when the caller supplies one, otherwise on the audit
                // accessor created above.
                if ((objAcc ?? oConnAudit).ExecuteSQL(sqlStr, prms))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Inserts or updates the spot rate for one pair in RatesSpotRates, stamped with the
        /// current date and time from Core_Date. Insert writes a new row. Update rewrites the rate,
        /// currencies and timestamp on the rows whose CurrencyPairMnemonic equals the pair code.
        /// </summary>
        public bool DB_InsertUpdate_RatesSpotRatePairCrosses(string I_InsertUpdateType, DCPairCrossesReq mUdf_CrossDef)
        {
            try
            {
                // A fresh builder per call, so text from a previous call is not reused.
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }

                IDbDataParameter[] prms;

                if (I_InsertUpdateType == "I")
                {    //New record
                    // With an identity SpotRateId the database supplies the key; otherwise the key
                    // comes from GetNextValue.
                    bool Identity_YN = oConn.IsIdentitySet("RatesSpotRates", "SpotRateId");
                    prms = new IDbDataParameter[7];
                    prms[0] = oConn.GetINParameter("@ID", mUdf_CrossDef.ID.ToString(), DbType.String);
                    // The rate is bound as its ToString text, like every other value here.
                    prms[1] = oConn.GetINParameter("@RateCurrent", mUdf_CrossDef.RateCurrent.ToString(), DbType.String);
                    prms[2] = oConn.GetINParameter("@CurrencyDate", Core_Date.PelroRioDate(DateTime.Now.ToString()).ToString(), DbType.String);
                    prms[3] = oConn.GetINParameter("@CurrencyTime", Core_Date.PelroRioCurrentTime(), DbType.String);
                    prms[4] = oConn.GetINParameter("@Asset1", mUdf_CrossDef.Asset1, DbType.String);
                    prms[5] = oConn.GetINParameter("@Asset2", mUdf_CrossDef.Asset2, DbType.String);
                    prms[6] = oConn.GetINParameter("@Code", mUdf_CrossDef.Code, DbType.String);
                    if (Identity_YN == true)
                    {
                        SQL.Append("");
                        SQL.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesSpotRates ").Append(DB_Com_Methods.WRLC()).Append(" (");
                        SQL.AppendLine(" CurrencyPairId");
                        SQL.AppendLine(", CurrencySpotRate");
                        SQL.AppendLine(", CurrencyDate");
                        SQL.AppendLine(", CurrencyTime");
                        SQL.AppendLine(", DepositCurrency");
                        SQL.AppendLine(", AlternateCurrency");
                        SQL.AppendLine(", CurrencyPairMnemonic)");
                        SQL.AppendLine(" VALUES ( ");
                        SQL.AppendLine("@ID");
                        SQL.AppendLine(",@RateCurrent ");
                        SQL.AppendLine(",@CurrencyDate ");
                        SQL.AppendLine(",@CurrencyTime ");
                        SQL.AppendLine(",@Asset1");
                        SQL.AppendLine(", @Asset2");
                        SQL.AppendLine(",@Code ");
                        SQL.AppendLine(")");
                    }
                    else
                    {
                        // The fetched value is bound as the new row's SpotRateId.
                        int intNextVal = DB_Com_Methods.GetNextValue(oConn, "RatesSpotRates", "SpotRateId");
                        // Array.Resize keeps the seven bound parameters and adds one slot for
                        // @SpotRateId.
                        Array.Resize(ref prms, 8);
                        prms[7] = oConn.GetINParameter("@SpotRateId", intNextVal.ToString(), DbType.String);
                        SQL.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesSpotRates ").Append(DB_Com_Methods.WRLC()).Append(" (");
                        SQL.AppendLine(" SpotRateId");
                        SQL.AppendLine(", CurrencyPairId");
                        SQL.AppendLine(", CurrencySpotRate");
                        SQL.AppendLine(", CurrencyDate");
                        SQL.AppendLine(", CurrencyTime");
                        SQL.AppendLine(", DepositCurrency");
                        SQL.AppendLine(", AlternateCurrency");
                        SQL.AppendLine(", CurrencyPairMnemonic)");
                        SQL.AppendLine(" VALUES (");
                        SQL.AppendLine("@SpotRateId");
                        SQL.AppendLine(",@ID");
                        SQL.AppendLine(",@RateCurrent ");
                        SQL.AppendLine(",@CurrencyDate ");
                        SQL.AppendLine(",@CurrencyTime ");
                        SQL.AppendLine(",@Asset1");
                        SQL.AppendLine(", @Asset2");
                        SQL.AppendLine(",@Code ");
                        SQL.AppendLine(")");
                    }
                }
                else
                {
                    prms = new IDbDataParameter[7];
                    prms[0] = oConn.GetINParameter("@ID", mUdf_CrossDef.ID.ToString(), DbType.String);
                    prms[1] = oConn.GetINParameter("@RateCurrent", mUdf_CrossDef.RateCurrent.ToString(), DbType.String);
                    prms[2] = oConn.GetINParameter("@CurrencyDate", Core_Date.PelroRioDate(DateTime.Now.ToString()).ToString(), DbType.String);
                    prms[3] = oConn.GetINParameter("@CurrencyTime", Core_Date.PelroRioCurrentTime(), DbType.String);
                    prms[4] = oConn.GetINParameter("@Asset1", mUdf_CrossDef.Asset1, DbType.String);
                    prms[5] = oConn.GetINParameter("@Asset2", mUdf_CrossDef.Asset2, DbType.String);
                    prms[6] = oConn.GetINParameter("@Code", mUdf_CrossDef.Code, DbType.String);
                    //Edit
                    SQL.Append("");
                    SQL.Append("UPDATE ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesSpotRates ").Append(DB_Com_Methods.WRLC());
                    SQL.Append(" SET");
                    SQL.Append(" CurrencySpotRate=@RateCurrent");
                    SQL.Append(", DepositCurrency=@Asset1");
                    SQL.Append(", AlternateCurrency=@Asset2");
                    SQL.Append(", CurrencyDate=@CurrencyDate");
                    SQL.Append(", CurrencyTime=@CurrencyTime");
                    // Every row holding this code gets the new rate, so a pair with several stored
                    // rows has them all overwritten. CurrencyPairId is not changed.
                    SQL.Append(" WHERE CurrencyPairMnemonic= @Code ");
                }



                // Returns the accessor's result; on success the accessor is kept for later calls.
                if (oConn.ExecuteSQL(SQL.ToString(), prms))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // On failure the accessor is rolled back and dropped. The rethrown exception
                // carries the original message but not the original exception as the inner
                // exception.
                oConn.RollBackTransaction(true);
                oConn = null;
                throw new Exception("Error occurred at DB_InsertUpdate_RatesSpotRate :" + ex.Message);
            }
        }

        /// <summary>
        /// Deletes every row of a caller-named rates table whose caller-named column equals the
        /// given value. Both names must pass IsSafeSqlName, or the method returns false without
        /// running anything.
        /// </summary>
        public bool DB_Delete_Rate_Record(string I_strTableName, string I_strFieldName, string I_strFieldValue)
        {
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            }
            string sqlstr = "";

            try
            {
                IDbDataParameter[] prms = new IDbDataParameter[3];
                prms[0] = oConn.GetINParameter("@I_strTableName", I_strTableName, DbType.String);
                prms[1] = oConn.GetINParameter("@I_strFieldName", I_strFieldName, DbType.String);
                prms[2] = oConn.GetINParameter("@I_strFieldValue", I_strFieldValue, DbType.String);
                if (!IsSafeSqlName(I_strTableName) || !IsSafeSqlName(I_strFieldName))
                {
                    return false;
                }
                sqlstr = "";
                // Only the value is bound; the checked table and column names are spliced in.
                sqlstr = "DELETE FROM " + PELRORIO_DBN.Instance().RatesDBName + ".." + I_strTableName + " WITH(ROWLOCK)  WHERE " + I_strFieldName + "  = @I_strFieldValue";

                if (oConn.ExecuteSQL(sqlstr, prms))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                oConn = null;
                throw new Exception("Error occurred at DB_Delete_Rate_Record :" + ex.Message, ex);
            }
        }


        /// <summary>
        /// Returns the rate converting strCcy1 into strCcy2. It gives 1 for the same code,
        /// otherwise the latest stored direct quote, otherwise the reciprocal of the latest reverse
        /// quote. Failing both, it uses a cross through a third currency from
        /// DB_GetSimpleCrossRate, which gives 0 when no route exists.
        /// </summary>
        public double DB_GetFXRate(string strCcy1, string strCcy2, long ManualEntryOnOff = 0L, long hwnd = 0L)
        {

            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            }

            string sqlstr = "";
            try
            {
                IDbDataParameter[] prms = new IDbDataParameter[2];
                prms[0] = oConn.GetINParameter("@strCcy1", Microsoft.VisualBasic.Strings.Trim(strCcy1), DbType.String);
                prms[1] = oConn.GetINParameter("@strCcy2", Microsoft.VisualBasic.Strings.Trim(strCcy2), DbType.String);

                double rstVal = 0;
                DataTable dt = null;

                // The equality test uses the untrimmed codes while the queries use trimmed ones,
                // so "USD" and "USD " skip this shortcut and are looked up.
                if (strCcy1 == strCcy2)
                {
                    return 1;
                }

                sqlstr = "";
                // Newest first by SpotRateId. Only the first row is read, so older rates for the
                // same pair are ignored.
                sqlstr = "SELECT CurrencySpotRate FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates with(nolock) WHERE DepositCurrency= @strCcy1 and AlternateCurrency= @strCcy2 ORDER BY  (SpotRateId) DESC";
                dt = oConn.GetDataTable(sqlstr, prms);

                if (dt.Rows.Count > 0)
                {
                    // A stored NULL gives 0 without trying the reverse quote or a cross.
                    if (!Information.IsDBNull(dt.Rows[0]["CurrencySpotRate"]))
                    {
                        rstVal = Convert.ToDouble(dt.Rows[0]["CurrencySpotRate"]);
                    }
                    else
                    {
                        rstVal = 0;
                    }
                }
                else
                {

                    prms = new IDbDataParameter[2];
                    prms[0] = oConn.GetINParameter("@strCcy1", Microsoft.VisualBasic.Strings.Trim(strCcy1), DbType.String);
                    prms[1] = oConn.GetINParameter("@strCcy2", Microsoft.VisualBasic.Strings.Trim(strCcy2), DbType.String);

                    sqlstr = "";
                    sqlstr = "SELECT CurrencySpotRate FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates with(nolock) WHERE DepositCurrency= @strCcy2  and AlternateCurrency = @strCcy1 order by  (SpotRateId) desc";
                    dt = oConn.GetDataTable(sqlstr, prms);

                    if (dt.Rows.Count > 0)
                    {
                        if (!Information.IsDBNull(dt.Rows[0]["CurrencySpotRate"]))
                        {
                            // A reverse quote of 4 gives 1/4 = 0.25. A zero or negative reverse
                            // quote gives 0 rather than dividing.
                            if (Convert.ToDouble(dt.Rows[0]["CurrencySpotRate"]) > 0)
                            {
                                rstVal = 1 / Convert.ToDouble(dt.Rows[0]["CurrencySpotRate"]);
                            }
                            else
                            {
                                rstVal = 0;
                            }
                        }
                        else
                        {
                            rstVal = 0;
                        }
                    }
                    else
                    {
                        rstVal = -1;
                        // Reached only when neither direction is stored; the cross lookup's result
                        // is returned as it is.
                        rstVal = DB_GetSimpleCrossRate(strCcy1, strCcy2);

                    }
                }

                return rstVal;

            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_GetFXRate :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Computes a cross rate through a third currency X, trying three shapes in order: Ccy1→X
        /// with X→Ccy2, then Ccy1→X with Ccy2→X, then X→Ccy1 with X→Ccy2. Each leg's rate is taken
        /// from the first row of an ordered query. The result is 0 when no shape matches or a
        /// needed divisor is zero.
        /// </summary>
        public double DB_GetSimpleCrossRate(string strCcy1, string strCcy2)
        {

            double rstVal = 0;
            try
            {
                IDbDataParameter[] prms;
                double dblASpotRate = 0;
                double dblBSpotRate = 0;

                DataTable dt = null;
                DataTable dt1 = null;

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }

                // These two parameters are rebuilt before each query in this method, with the same
                // values each time.
                prms = new IDbDataParameter[2];
                prms[0] = oConn.GetINParameter("@strCcy1", strCcy1, DbType.String);
                prms[1] = oConn.GetINParameter("@strCcy2", strCcy2, DbType.String);
                string sqlstr = "";
                sqlstr = "";
                // First shape, existence check: a row quoting Ccy1 against some X and a row
                // quoting that X against Ccy2, joined on X.
                sqlstr = "Select * From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                sqlstr += " Where A.DepositCurrency = @strCcy1";
                sqlstr += " And B.AlternateCurrency = @strCcy2";
                sqlstr += " And A.AlternateCurrency = B.DepositCurrency";

                dt = oConn.GetDataTable(sqlstr, prms);

                if (dt.Rows.Count > 0)
                {
                    prms = new IDbDataParameter[2];
                    prms[0] = oConn.GetINParameter("@strCcy1", strCcy1, DbType.String);
                    prms[1] = oConn.GetINParameter("@strCcy2", strCcy2, DbType.String);
                    sqlstr = "";
                    sqlstr = "Select A.CurrencySpotRate as ASpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                    sqlstr += " Where A.DepositCurrency = @strCcy1";
                    sqlstr += " And B.AlternateCurrency = @strCcy2";
                    sqlstr += " And A.AlternateCurrency = B.DepositCurrency";
                    // A and B are fetched in separate queries, both ordered by A's then B's
                    // SpotRateId, so both legs come from the same row pair.
                    sqlstr += " Order By (A.spotRateId) Desc";

                    dt = oConn.GetDataTable(sqlstr, prms);
                    if (dt.Rows.Count > 0)
                    {
                        // A NULL rate becomes 0, which makes the product below 0.
                        if (!Information.IsDBNull(dt.Rows[0]["ASpotRate"]))
                        {
                            dblASpotRate = Convert.ToDouble(dt.Rows[0]["ASpotRate"]);
                        }
                        else
                        {
                            dblASpotRate = 0;
                        }
                    }
                    else
                    {
                        dblASpotRate = 0;
                    }


                    prms = new IDbDataParameter[2];
                    prms[0] = oConn.GetINParameter("@strCcy1", strCcy1, DbType.String);
                    prms[1] = oConn.GetINParameter("@strCcy2", strCcy2, DbType.String);
                    sqlstr = "";
                    sqlstr = "Select B.CurrencySpotRate as BSpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                    sqlstr += " Where A.DepositCurrency = @strCcy1";
                    sqlstr += " And B.AlternateCurrency = @strCcy2";
                    sqlstr += " And A.AlternateCurrency = B.DepositCurrency";
                    sqlstr += " Order By (A.spotRateId) Desc, (B.spotRateId) Desc";

                    dt1 = oConn.GetDataTable(sqlstr, prms);

                    if (dt1.Rows.Count > 0)
                    {
                        if (!Information.IsDBNull(dt1.Rows[0]["BSpotRate"]))
                        {
                            dblBSpotRate = Convert.ToDouble(dt1.Rows[0]["BSpotRate"]);
                        }
                        else
                        {
                            dblBSpotRate = 0;
                        }
                    }
                    else
                    {
                        dblBSpotRate = 0;
                    }

                    // With 1 Ccy1 = 2 X and 1 X = 3 Ccy2, the result is 2 × 3 = 6.
                    rstVal = dblASpotRate * dblBSpotRate;

                }
                else
                {

                    prms = new IDbDataParameter[2];
                    prms[0] = oConn.GetINParameter("@strCcy1", strCcy1, DbType.String);
                    prms[1] = oConn.GetINParameter("@strCcy2", strCcy2, DbType.String);
                    sqlstr = "";
                    // Second shape: both currencies are quoted against the same X, with Ccy1→X in
                    // A and Ccy2→X in B.
                    sqlstr = "Select * From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                    sqlstr += " Where A.DepositCurrency = @strCcy1";
                    sqlstr += " And B.DepositCurrency = @strCcy2";
                    sqlstr += " And A.AlternateCurrency = B.AlternateCurrency";

                    dt = oConn.GetDataTable(sqlstr, prms);

                    if (dt.Rows.Count > 0)
                    {
                        prms = new IDbDataParameter[2];
                        prms[0] = oConn.GetINParameter("@strCcy1", strCcy1, DbType.String);
                        prms[1] = oConn.GetINParameter("@strCcy2", strCcy2, DbType.String);
                        sqlstr = "";
                        sqlstr = "Select A.CurrencySpotRate as ASpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                        sqlstr += " Where A.DepositCurrency = @strCcy1";
                        sqlstr += " And B.DepositCurrency = @strCcy2";
                        sqlstr += " And A.AlternateCurrency = B.AlternateCurrency";
                        sqlstr += " Order By (A.spotrateid) Desc";

                        dt = oConn.GetDataTable(sqlstr, prms);

                        if (dt.Rows.Count > 0)
                        {
                            if (!Information.IsDBNull(dt.Rows[0]["ASpotRate"]))
                            {
                                dblASpotRate = Convert.ToDouble(dt.Rows[0]["ASpotRate"]);
                            }
                            else
                            {
                                dblASpotRate = 0;
                            }
                        }
                        else
                        {
                            dblASpotRate = 0;
                        }


                        prms = new IDbDataParameter[2];
                        prms[0] = oConn.GetINParameter("@strCcy1", strCcy1, DbType.String);
                        prms[1] = oConn.GetINParameter("@strCcy2", strCcy2, DbType.String);
                        sqlstr = "";
                        sqlstr = "Select B.CurrencySpotRate as BSpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                        sqlstr += " Where A.DepositCurrency = @strCcy1";
                        sqlstr += " And B.DepositCurrency = @strCcy2";
                        sqlstr += " And A.AlternateCurrency = B.AlternateCurrency";
                        sqlstr += " Order By (A.spotrateid) Desc, (B.spotrateid) Desc";
                        dt1 = oConn.GetDataTable(sqlstr, prms);

                        if (dt1.Rows.Count > 0)
                        {
                            if (!Information.IsDBNull(dt1.Rows[0]["BSpotRate"]))
                            {
                                dblBSpotRate = Convert.ToDouble(dt1.Rows[0]["BSpotRate"]);
                            }
                            else
                            {
                                dblBSpotRate = 0;
                            }
                        }
                        else
                        {
                            dblBSpotRate = 0;
                        }

                        // With 1 Ccy1 = 2 X and 1 Ccy2 = 4 X, the result is 2 / 4 = 0.5. A zero B
                        // rate leaves the result at 0.
                        if (dblBSpotRate != 0)
                        {
                            rstVal = dblASpotRate * (1 / dblBSpotRate);
                        }
                    }
                    else
                    {

                        prms = new IDbDataParameter[2];
                        prms[0] = oConn.GetINParameter("@strCcy1", strCcy1, DbType.String);
                        prms[1] = oConn.GetINParameter("@strCcy2", strCcy2, DbType.String);
                        sqlstr = "";
                        // Third shape: both currencies are quoted from the same X, with X→Ccy1 in
                        // A and X→Ccy2 in B. This shape goes straight to the ordered query without
                        // a separate existence check.
                        sqlstr = "Select A.CurrencySpotRate as ASpotRate,* From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                        sqlstr += " Where A.AlternateCurrency = @strCcy1";
                        sqlstr += " And B.AlternateCurrency = @strCcy2";
                        sqlstr += " And A.DepositCurrency = B.DepositCurrency";
                        sqlstr += " Order By (A.spotrateid) Desc";

                        dt = oConn.GetDataTable(sqlstr, prms);

                        if (dt.Rows.Count > 0)
                        {
                            if (!Information.IsDBNull(dt.Rows[0]["ASpotRate"]))
                            {
                                dblASpotRate = Convert.ToDouble(dt.Rows[0]["ASpotRate"]);
                            }
                            else
                            {
                                dblASpotRate = 0;
                            }

                            prms = new IDbDataParameter[2];
                            prms[0] = oConn.GetINParameter("@strCcy1", strCcy1, DbType.String);
                            prms[1] = oConn.GetINParameter("@strCcy2", strCcy2, DbType.String);
                            sqlstr = "";
                            sqlstr = "Select B.CurrencySpotRate as BSpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                            sqlstr += " Where A.AlternateCurrency = @strCcy1";
                            sqlstr += " And B.AlternateCurrency = @strCcy2";
                            sqlstr += " And A.DepositCurrency = B.DepositCurrency";
                            sqlstr += " Order By (A.spotrateid) Desc, (B.spotrateid) Desc";

                            dt1 = oConn.GetDataTable(sqlstr, prms);

                            if (dt.Rows.Count > 0)
                            {
                                if (!Information.IsDBNull(dt1.Rows[0]["BSpotRate"]))
                                {
                                    dblBSpotRate = Convert.ToDouble(dt1.Rows[0]["BSpotRate"]);
                                }
                                else
                                {
                                    dblBSpotRate = 0;
                                }
                            }
                            else
                            {
                                dblBSpotRate = 0;
                            }

                            // With 1 X = 5 Ccy1 and 1 X = 10 Ccy2, the result is 10 / 5 = 2. A
                            // zero A rate leaves the result at 0.
                            if (dblASpotRate != 0)
                            {
                                rstVal = (1 / dblASpotRate) * dblBSpotRate;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown with the method name prefixed and the original as the
                // inner exception.
                throw new Exception("Error occurred at DB_GetSimpleCrossRate :" + ex.Message, ex);
            }

            return rstVal;
        }


        /// <summary>
        /// THB-based version of the leg-pair builder. For the two currencies of a pair, it looks up
        /// each currency's pair against THB in CrossDef and decides from the asset orders which leg
        /// is left, which is right and how each is written. When both legs exist it picks bid and
        /// ask calculation-method codes. Everything goes into a single result row.
        /// </summary>
        public DataTable CreateLeft_RightPair_IXVITO(string strCcy1, string strCcy2, string strSelOption, string I_IDCode, string I_AssetOrder)
        {

            DataTable dtResult = new DataTable("CreateLeft_RightPair");

            // Output columns: the two leg pairs, an error message naming a missing leg, and the
            // two method codes.
            dtResult.Columns.Add("O_LeftUSDPair");
            dtResult.Columns.Add("O_RightUSDPair");
            dtResult.Columns.Add("O_StrErrorMsg");
            dtResult.Columns.Add("O_BidCalmethod");
            dtResult.Columns.Add("O_AskCalmethod");

            string strLeftUSDPair = "";
            string strRightUSDPair = "";
            string strCcy1Asset1 = null;
            string strCcy2Asset1 = null;
            bool blLeftUSDPair = false;
            bool blRightUSDPair = false;

            DataTable dtCcy1 = new DataTable();
            DataTable dtCcy2 = new DataTable();
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                IDbDataParameter[] prms = new IDbDataParameter[5];
                string sqlstr = "";

                // "I" means a new pair, taking the currencies from strCcy1 and strCcy2. Any other
                // value means an update, taking them from the existing code in I_IDCode.
                if (strSelOption == "I")
                {
                    strSelOption = "New";
                }
                else
                {
                    strSelOption = "Update";
                }


                if (strSelOption == "New")
                {

                    // A new pair that already has THB on either side needs no THB legs. The table
                    // is returned with its columns and no rows.
                    if (strCcy1 == "THB" | strCcy2 == "THB")
                    {
                        if (dtResult.Rows.Count > 0)
                        {
                            dtResult.Rows[0]["O_LeftUSDPair"] = "";
                            dtResult.Rows[0]["O_RightUSDPair"] = "";
                        }

                        return dtResult;

                    }

                    // Leg codes are formed as "<ccy> - THB", so "EUR" becomes "EUR - THB". The
                    // bare codes are kept for building the output text.
                    strCcy1Asset1 = strCcy1;
                    strCcy2Asset1 = strCcy2;
                    strCcy1 = strCcy1 + " - THB";
                    strCcy2 = strCcy2 + " - THB";
                }
                else
                {

                    // For an update, the currencies are the first and last three characters of the
                    // code, so "EUR - JPY" gives EUR and JPY. A code starting or ending in THB
                    // returns an empty table.
                    if (Microsoft.VisualBasic.Strings.Left(I_IDCode, 3) == "THB" | Microsoft.VisualBasic.Strings.Right(I_IDCode, 3) == "THB")
                    {
                        return dtResult;
                    }
                    strCcy1 = Microsoft.VisualBasic.Strings.Left(I_IDCode, 3) + " - THB";
                    strCcy2 = Microsoft.VisualBasic.Strings.Right(I_IDCode, 3) + " - THB";
                    strCcy1Asset1 = Microsoft.VisualBasic.Strings.Left(I_IDCode, 3);
                    strCcy2Asset1 = Microsoft.VisualBasic.Strings.Right(I_IDCode, 3);
                }

                prms[0] = oConn.GetINParameter("@strCcy1", strCcy1, DbType.String);
                prms[1] = oConn.GetINParameter("@strCcy2", strCcy2, DbType.String);
                prms[2] = oConn.GetINParameter("@strSelOption", strSelOption, DbType.String);
                prms[3] = oConn.GetINParameter("@I_IDCode", I_IDCode, DbType.String);
                prms[4] = oConn.GetINParameter("@I_AssetOrder", I_AssetOrder, DbType.String);

                sqlstr = "";
                sqlstr = sqlstr + "SELECT Assetorder,Asset1,Asset2 from " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef With(NoLock)";
                sqlstr += " WHERE Code = @strCcy1 ";
                // Looks up the first currency's THB pair; only its AssetOrder is used.
                dtCcy1 = oConn.GetDataTable(sqlstr, prms);

                if (dtCcy1.Rows.Count > 0)
                {
                    // With I_AssetOrder "Standard", the first currency's leg becomes the left leg;
                    // otherwise it becomes the right leg. The leg's own AssetOrder picks how it is
                    // written: "Standard" gives "EUR - THB", anything else "THB - EUR". The single
                    // result row is added here, so later writes check Rows.Count before touching
                    // it.
                    if (I_AssetOrder == "Standard")
                    {
                        if (dtCcy1.Rows[0]["AssetOrder"].ToString() == "Standard")
                        {
                            strLeftUSDPair = strCcy1Asset1 + " - THB";
                        }
                        else
                        {
                            strLeftUSDPair = "THB - " + strCcy1Asset1;
                        }

                        dtResult.Rows.Add();
                        dtResult.Rows[0]["O_LeftUSDPair"] = strLeftUSDPair;

                        blLeftUSDPair = true;
                    }
                    else
                    {
                        if (dtCcy1.Rows[0]["AssetOrder"].ToString() == "Standard")
                        {
                            strRightUSDPair = strCcy1Asset1 + " - THB";
                        }
                        else
                        {
                            strRightUSDPair = "THB - " + strCcy1Asset1;
                        }

                        dtResult.Rows.Add();
                        dtResult.Rows[0]["O_RightUSDPair"] = strRightUSDPair;
                        blRightUSDPair = true;
                    }
                }
                else
                {

                    if (blRightUSDPair)
                    {
                        strLeftUSDPair = "";
                        if (dtResult.Rows.Count > 0)
                        {
                            dtResult.Rows[0]["O_LeftUSDPair"] = "";
                        }
                    }

                    else if (blLeftUSDPair)
                    {
                        strRightUSDPair = "";
                        if (dtResult.Rows.Count > 0)
                        {
                            dtResult.Rows[0]["O_RightUSDPair"] = "";
                        }
                    }
                    else
                    {
                        strLeftUSDPair = "";
                        strRightUSDPair = "";
                        if (dtResult.Rows.Count > 0)
                        {
                            dtResult.Rows[0]["O_LeftUSDPair"] = "";
                            dtResult.Rows[0]["O_RightUSDPair"] = "";
                        }
                    }

                    // The message names the leg to define, for example "Please define EUR - THB".
                    // It is written only when a result row exists.
                    if (!string.IsNullOrEmpty(strCcy1Asset1))
                    {
                        if (dtResult.Rows.Count > 0)
                        {
                            dtResult.Rows[0]["O_StrErrorMsg"] = "Please define " + strCcy1Asset1 + " - THB";
                        }
                    }
                }

                sqlstr = "";
                sqlstr = sqlstr + "SELECT Assetorder,Asset1,Asset2 from " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef With(NoLock)";
                sqlstr += " WHERE Code = @strCcy2 ";
                dtCcy2 = oConn.GetDataTable(sqlstr, prms);

                // The second currency's leg fills whichever side the first did not: right for
                // "Standard", left otherwise, with the same writing rule.
                if (dtCcy2.Rows.Count > 0)
                {
                    if (I_AssetOrder == "Standard")
                    {
                        if (dtCcy2.Rows[0]["AssetOrder"].ToString() == "Standard")
                        {
                            strRightUSDPair = strCcy2Asset1 + " - THB";
                        }
                        else
                        {
                            strRightUSDPair = "THB - " + strCcy2Asset1;
                        }

                        if (dtResult.Rows.Count > 0)
                        {
                            dtResult.Rows[0]["O_RightUSDPair"] = strRightUSDPair;
                        }

                        blRightUSDPair = true;
                    }
                    else
                    {
                        if (dtCcy2.Rows[0]["AssetOrder"].ToString() == "Standard")
                        {
                            strLeftUSDPair = strCcy2Asset1 + " - THB";
                        }
                        else
                        {
                            strLeftUSDPair = "THB" + " - " + strCcy2Asset1;
                        }
                        if (dtResult.Rows.Count > 0)
                        {
                            dtResult.Rows[0]["O_LeftUSDPair"] = strLeftUSDPair;
                        }
                        blLeftUSDPair = true;
                    }
                }
                else
                {

                    if (blRightUSDPair)
                    {
                        strLeftUSDPair = "";
                        if (dtResult.Rows.Count > 0)
                        {
                            dtResult.Rows[0]["O_LeftUSDPair"] = "";
                        }
                    }

                    else if (blLeftUSDPair)
                    {
                        strRightUSDPair = "";
                        if (dtResult.Rows.Count > 0)
                        {
                            dtResult.Rows[0]["O_RightUSDPair"] = "";
                        }
                    }
                    else
                    {
                        strLeftUSDPair = "";
                        strRightUSDPair = "";
                        if (dtResult.Rows.Count > 0)
                        {
                            dtResult.Rows[0]["O_LeftUSDPair"] = "";
                            dtResult.Rows[0]["O_RightUSDPair"] = "";
                        }
                    }

                    if (!string.IsNullOrEmpty(strCcy2Asset1))
                    {
                        if (dtResult.Rows.Count > 0)
                        {
                            dtResult.Rows[0]["O_StrErrorMsg"] = "Please define " + strCcy2Asset1 + " - THB";
                        }
                    }
                }


                // Both legs are non-empty only when both lookups matched, so row 0 exists here.
                // Both legs starting with THB give the first code pair, otherwise the second; both
                // ending with THB then override with the third. For example, "EUR - THB" with "JPY
                // - THB" takes the third pair, and "THB - EUR" with "JPY - THB" takes the second.
                if (!string.IsNullOrEmpty(strLeftUSDPair) & !string.IsNullOrEmpty(strRightUSDPair))
                {
                    if (Microsoft.VisualBasic.Strings.Left(strLeftUSDPair, 3) == "THB" & Microsoft.VisualBasic.Strings.Left(strRightUSDPair, 3) == "THB")
                    {

                        dtResult.Rows[0]["O_BidCalmethod"] = "RBDLA";
                        dtResult.Rows[0]["O_AskCalmethod"] = "RADLB";

                    }
                    else
                    {
                        dtResult.Rows[0]["O_BidCalmethod"] = "LBMRB";
                        dtResult.Rows[0]["O_AskCalmethod"] = "LAMRA";
                    }
                    if (Microsoft.VisualBasic.Strings.Right(strLeftUSDPair, 3) == "THB" & Microsoft.VisualBasic.Strings.Right(strRightUSDPair, 3) == "THB")
                    {
                        dtResult.Rows[0]["O_BidCalmethod"] = "LBDRA";
                        dtResult.Rows[0]["O_AskCalmethod"] = "LADRB";
                    }

                }

                return dtResult;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at CreateLeft_RightPair :" + ex.Message, ex);
            }

        }

        /// <summary>
        /// USD-based leg-pair builder with a different row layout. Row 0 holds the first currency's
        /// result and row 1 the second's. Row 2 holds the bid and ask method codes and is added
        /// only when both legs were found.
        /// </summary>
        public  DataTable CreateLeft_RightPair(string strCcy1, string strCcy2, string strSelOption, string I_IDCode, string I_AssetOrder)
        {

            DataTable dtResult = new DataTable("CreateLeft_RightPair");

            dtResult.Columns.Add("O_LeftUSDPair");
            dtResult.Columns.Add("O_RightUSDPair");
            dtResult.Columns.Add("O_StrErrorMsg");
            dtResult.Columns.Add("O_BidCalmethod");
            dtResult.Columns.Add("O_AskCalcMethod");


            string strLeftUSDPair = "";
            string strRightUSDPair = "";
            string strCcy1Asset1 = null;
            string strCcy2Asset1 = null;
            bool blLeftUSDPair = false;
            bool blRightUSDPair = false;

            DataTable dtCcy1 = new DataTable();
            DataTable dtCcy2 = new DataTable();
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                IDbDataParameter[] prms = new IDbDataParameter[5];
                string sqlstr = "";

                if (strSelOption == "I")
                {
                    strSelOption = "New";
                }
                else
                {
                    strSelOption = "Update";
                }


                if (strSelOption == "New")
                {

                    // A new pair already containing USD on either side returns the table with no
                    // rows.
                    if (strCcy1 == "USD" | strCcy2 == "USD")
                    {
                        return dtResult;
                    }
                    strCcy1Asset1 = strCcy1;
                    strCcy2Asset1 = strCcy2;
                    strCcy1 = strCcy1 + " - USD";
                    strCcy2 = strCcy2 + " - USD";
                }
                else
                {

                    if (Microsoft.VisualBasic.Strings.Left(I_IDCode, 3) == "USD" | Microsoft.VisualBasic.Strings.Right(I_IDCode, 3) == "USD")
                    {
                        return dtResult;
                    }
                    strCcy1 = Microsoft.VisualBasic.Strings.Left(I_IDCode, 3) + " - USD";
                    strCcy2 = Microsoft.VisualBasic.Strings.Right(I_IDCode, 3) + " - USD";
                    strCcy1Asset1 = Microsoft.VisualBasic.Strings.Left(I_IDCode, 3);
                    strCcy2Asset1 = Microsoft.VisualBasic.Strings.Right(I_IDCode, 3);
                }

                prms[0] = oConn.GetINParameter("@strCcy1", strCcy1, DbType.String);
                prms[1] = oConn.GetINParameter("@strCcy2", strCcy2, DbType.String);
                prms[2] = oConn.GetINParameter("@strSelOption", strSelOption, DbType.String);
                prms[3] = oConn.GetINParameter("@I_IDCode", I_IDCode, DbType.String);
                prms[4] = oConn.GetINParameter("@I_AssetOrder", I_AssetOrder, DbType.String);

                sqlstr = "";
                sqlstr = sqlstr + "SELECT Assetorder,Asset1,Asset2 from " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef With(NoLock)";
                sqlstr += " WHERE Code = @strCcy1";

                // The first row is created before the lookup and added on both paths, so once the
                // lookup returns, row 0 belongs to the first currency.
                DataRow dRow1 = dtResult.NewRow();
                dtCcy1 = oConn.GetDataTable(sqlstr, prms);

                if (dtCcy1.Rows.Count > 0)
                {
                    if (I_AssetOrder == "Standard")
                    {
                        if (dtCcy1.Rows[0]["AssetOrder"].ToString() == "Standard")
                        {
                            strLeftUSDPair = strCcy1Asset1 + " - USD";
                        }
                        else
                        {
                            strLeftUSDPair = "USD - " + strCcy1Asset1;
                        }
                        dRow1["O_LeftUSDPair"] = strLeftUSDPair;
                        blLeftUSDPair = true;
                    }
                    else
                    {
                        if (dtCcy1.Rows[0]["AssetOrder"].ToString() == "Standard")
                        {
                            strRightUSDPair = strCcy1Asset1 + " - USD";
                        }
                        else
                        {
                            strRightUSDPair = "USD - " + strCcy1Asset1;
                        }
                        dRow1["O_RightUSDPair"] = strRightUSDPair;
                        blRightUSDPair = true;
                    }
                    dtResult.Rows.Add(dRow1);
                }
                else
                {

                    if (blRightUSDPair)
                    {
                        strLeftUSDPair = "";
                        dRow1["O_LeftUSDPair"] = "";
                    }

                    else if (blLeftUSDPair)
                    {
                        strRightUSDPair = "";
                        dRow1["O_RightUSDPair"] = "";
                    }
                    else
                    {
                        strLeftUSDPair = "";
                        strRightUSDPair = "";
                        dRow1["O_LeftUSDPair"] = "";
                        dRow1["O_RightUSDPair"] = "";
                    }

                    if (!string.IsNullOrEmpty(strCcy1Asset1))
                    {
                        // On a missing leg, the row carries an error naming the pair to define,
                        // for example "Please define EUR - USD".
                        dRow1["O_strErrorMsg"] = "Please define " + strCcy1Asset1 + " - USD";
                    }
                    dtResult.Rows.Add(dRow1);
                }

                sqlstr = "";
                sqlstr = sqlstr + "SELECT Assetorder,Asset1,Asset2 from " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef With(NoLock)";
                sqlstr += " WHERE Code = @strCcy2";

                // The second currency's row, added on both paths as row 1.
                DataRow dRow2 = dtResult.NewRow();
                dtCcy2 = oConn.GetDataTable(sqlstr, prms);

                if (dtCcy2.Rows.Count > 0)
                {
                    if (I_AssetOrder == "Standard")
                    {
                        if (dtCcy2.Rows[0]["AssetOrder"].ToString() == "Standard")
                        {
                            strRightUSDPair = strCcy2Asset1 + " - USD";
                        }
                        else
                        {
                            strRightUSDPair = "USD - " + strCcy2Asset1;
                        }

                        dRow2["O_RightUSDPair"] = strRightUSDPair;
                        blRightUSDPair = true;
                    }
                    else
                    {
                        if (dtCcy2.Rows[0]["AssetOrder"].ToString() == "Standard")
                        {
                            strLeftUSDPair = strCcy2Asset1 + " - USD";
                        }
                        else
                        {
                            strLeftUSDPair = "USD - " + strCcy2Asset1;
                        }

                        dRow2["O_LeftUSDPair"] = strLeftUSDPair;
                        blLeftUSDPair = true;
                    }
                     dtResult.Rows.Add(dRow2);
                }
                else
                {

                    if (blRightUSDPair)
                    {
                        strLeftUSDPair = "";
                        dRow2["O_LeftUSDPair"] = "";
                    }

                    else if (blLeftUSDPair)
                    {
                        strRightUSDPair = "";
                        dRow2["O_RightUSDPair"]  = "";
                    }
                    else
                    {
                        dRow2["O_LeftUSDPair"] = "";
                        dRow2["O_RightUSDPair"] = "";
                        strLeftUSDPair = "";
                        strRightUSDPair = "";
                    }

                    if (!string.IsNullOrEmpty(strCcy2Asset1))
                    {
                        dRow2["O_strErrorMsg"] = "Please define " + strCcy2Asset1 + " - USD";
                    }
                    dtResult.Rows.Add(dRow2);
                }


                // Method codes go into a third row, chosen as in the THB version. Both legs
                // starting with USD give the first pair, otherwise the second; both ending with
                // USD override with the third.
                if (!string.IsNullOrEmpty(strLeftUSDPair) & !string.IsNullOrEmpty(strRightUSDPair))
                {
                    DataRow dRow3 = dtResult.NewRow();
                    if (Microsoft.VisualBasic.Strings.Left(strLeftUSDPair, 3) == "USD" & Microsoft.VisualBasic.Strings.Left(strRightUSDPair, 3) == "USD")
                    {
                        dRow3["O_BidCalMethod"] = "RBDLA";
                        dRow3["O_AskCalcMethod"] = "RADLB";
                    }
                    else
                    {
                        dRow3["O_BidCalMethod"] = "LBMRB";
                        dRow3["O_AskCalcMethod"] = "LAMRA";
                    }
                    if (Microsoft.VisualBasic.Strings.Right(strLeftUSDPair, 3) == "USD" & Microsoft.VisualBasic.Strings.Right(strRightUSDPair, 3) == "USD")
                    {
                        dRow3["O_BidCalMethod"] = "LBDRA";
                        dRow3["O_AskCalcMethod"] = "LADRB";
                    }
                        dtResult.Rows.Add(dRow3);
                }

                return dtResult;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at CreateLeft_RightPair :" + ex.Message, ex);
            }

        }

        public decimal Now { get; set; }

        /// <summary>
        /// Checker approval for a list of IDs. It sets ActivationFlag from the maker's
        /// MakerActiveYN and writes IsVerify, Verified_By, the current time and IsPending. Returns
        /// false for an ID list that fails the format check, a failed execution or any exception.
        /// </summary>
        public bool DB_VerifyRecordsByChecker_EQC(DCVerifyByChecker VerifyRecord)
        {
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }

            StringBuilder sbSQLString = new StringBuilder();
            IDbDataParameter[] prms = new IDbDataParameter[5];


            try
            {
                string strIDs = VerifyRecord.ID.ToString();
                // The ID text is spliced into the IN list, so it must consist only of digits,
                // commas, single quotes and whitespace. "12, 15" and "'12','15'" pass; "12;1"
                // fails and returns false.
                if (!Regex.IsMatch(strIDs, @"^[0-9,'\s]+$"))
                {
                    return false;
                }

                sbSQLString = sbSQLString.Append(" Update ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..CrossDef WITH(ROWLOCK)");
                // MakerActiveYN 'Y' gives 1, 'N' gives 0, and anything else, NULL included, gives
                // 1.
                sbSQLString = sbSQLString.Append(" SET ActivationFlag = (CASE WHEN MakerActiveYN = 'Y' THEN 1 WHEN  MakerActiveYN = 'N' THEN 0 ELSE 1 END)");
                sbSQLString = sbSQLString.Append(" ,IsVerify = @IsVerify");
                sbSQLString = sbSQLString.Append(" ,Verified_By = @VerifyBy");
                sbSQLString = sbSQLString.Append(" ,Verified_At = @VerifyAt");
                sbSQLString = sbSQLString.Append(" ,IsPending = @IsPending");

                sbSQLString = sbSQLString.Append(" WHERE ID in (" + strIDs + ")");

                prms[0] = oConn.GetINParameter("@ActivationFlag", VerifyRecord.ActivationFlag.ToString(), DbType.String);
                prms[1] = oConn.GetINParameter("@IsVerify", VerifyRecord.IsVerify, DbType.String);
                prms[2] = oConn.GetINParameter("@VerifyBy", VerifyRecord.Verified_By, DbType.String);
                // Verified_At takes the service host's local time at this call, bound as a
                // DateTime, not a value from the request.
                prms[3] = oConn.GetINParameter("@VerifyAt", DateTime.Now.ToString(), DbType.DateTime);
                prms[4] = oConn.GetINParameter("@IsPending", VerifyRecord.IsPending, DbType.String);


                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }


                // Success clears the accessor so finally skips the rollback; false or an exception
                // leaves it for finally to roll back.
                if (oConn.ExecuteSQL(sbSQLString.ToString(), prms))
                {
                    oConn = null;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {

                return false;
            }
            finally
            {
                if (oConn != null)
                {
                    oConn.RollBackTransaction(true);
                }
            }
        }


        /// <summary>
        /// Reports whether CrossDef already holds a row with this code. Any failure, including a
        /// null code, returns false, the same answer as no duplicate.
        /// </summary>
        public bool DB_CheckForDuplicateRecord_EQC(string Code)
        {
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }

            StringBuilder sbSQLString = new StringBuilder();
            IDbDataParameter[] prms = new IDbDataParameter[1];


            try
            {
                sbSQLString = sbSQLString.Append(" SELECT * FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..CrossDef WITH(NOLOCK)");
                sbSQLString = sbSQLString.Append(" WHERE CODE = @Code");

                prms[0] = oConn.GetINParameter("@Code", Code.ToString(), DbType.String);

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                // Any matching row, active or not, counts as a duplicate, since the query has no
                // activation filter.
                DataTable dt = oConn.GetDataTable(sbSQLString.ToString(), prms);

                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception)
            {

                return false;
            }
            finally
            {
                // oConn is never cleared in this method, so RollBackTransaction(true) runs after
                // every call, whether it succeeded or not.
                if (oConn != null)
                {
                    oConn.RollBackTransaction(true);
                }
            }
        }

        /// <summary>
        /// Returns AssetOrder, Asset1 and Asset2 for the given code as a table, which is empty when
        /// no row matches. Errors are rethrown with the method name, and finally calls
        /// RollBackTransaction(true) on the held accessor on every call.
        /// </summary>
        internal DataTable DB_GetLeftRightPair(string code)
        {
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }

            System.Text.StringBuilder sbSQLString = new System.Text.StringBuilder();

            try
            {
                IDbDataParameter[] prms = new IDbDataParameter[1];

                prms[0] = oConn.GetINParameter("@Code", code, DbType.String);

                sbSQLString = sbSQLString.Append(" Select Assetorder,Asset1,Asset2 from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..CrossDef WITH(NOLOCK)");
                sbSQLString = sbSQLString.Append(" Where Code = @Code");

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                DataTable dt = oConn.GetDataTable(sbSQLString.ToString(), prms);
                return dt;
            }
            catch (Exception ex)
            {

                throw new Exception("Error occurred at DB_GetLeftRightPair :" + ex.Message, ex);
            }
            finally
            {
                if (oConn != null)
                {
                    oConn.RollBackTransaction(true);
                }
            }
        }
    }
   
}
