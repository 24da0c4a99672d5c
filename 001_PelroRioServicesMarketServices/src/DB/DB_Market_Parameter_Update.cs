/*
 * Reads and updates rows of the CrossDef and AssetDef definition tables through an IFINIQDBAccess
 * accessor, building parameterized SQL text piece by piece. Each read method picks a SELECT from
 * the asset type ("ALL", "FX" or "EQ"), an optional activation flag and an optional code search.
 * It returns the filled DataTable, or null when no row matches. Each update method opens a
 * transaction on the accessor and sends one UPDATE per array element, matched by ID. A column
 * check reports whether an optional column exists in both a table and its "_Log" companion. All
 * methods share the lazily created oConn field, and the AssetDef read sets it back to null when it
 * finishes.
 */
using System;
using System.Collections.Generic;
using System.Data; 
using Microsoft.VisualBasic;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.MarketServices.DataContract;  

namespace PelroRio.Services.MarketServices.DB
{
    /// <summary>
    /// The accessor and the current parameter list are instance fields, so two calls on the same
    /// instance share one connection object and overwrite each other's parameter list.
    /// </summary>
    [Serializable()]
    internal class DB_Market_Parameter_Update
    {
        #region DB_Service_Methods

        /// <summary>
        /// Created on first use by whichever method runs first and reused by later calls on this
        /// instance. DB_Get_AssetDef_Details resets it to null, and DB_CrossDef_Check_Column_Exists
        /// may reset it, so the next call creates a new accessor.
        /// </summary>
        IFINIQDBAccess oConn = null;
        /// <summary>
        /// Holds only the most recent object returned by GetInstance. Nothing in this class reads
        /// it back.
        /// </summary>
        private static DB_Market_Parameter_Update _Instance;
        /// <summary>
        /// Replaced with a new list at the start of each query, or each row of an update.
        /// Parameters bound for one statement therefore never reach the next.
        /// </summary>
        private List<IDbDataParameter> parameters;
        /// <summary>
        /// Builds a new instance on every call and overwrites _Instance, so callers never share an
        /// accessor through this method. The catch rethrows the exception unchanged.
        /// </summary>
        internal static DB_Market_Parameter_Update GetInstance()
        {
            try
            {
                _Instance = new DB_Market_Parameter_Update();
                return _Instance;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Every update value is bound as DbType.String through this helper.
        /// Convert.ToString(object) turns null into an empty string and formats numbers with the
        /// current culture, so 4 becomes "4".
        /// </summary>
        private static string ToDbValue(object value)
        {
            return Convert.ToString(value);
        }
        /// <summary>
        /// Builds a CrossDef SELECT from the asset type, the activation flag and the search text,
        /// then runs it. It returns the rows, or null when there are none. The "ALL" form is capped
        /// at 200 rows; the FX/EQ form has no cap.
        /// </summary>
        public DataTable DB_Get_CrossDef_Details(string I_AssetType, string I_ActiveFlag, string I_SearchString)
        {
            try
            {
                string strQuery = "";
                // Starts an empty parameter list so parameters from an earlier call on this
                // instance are not sent with this query.
                this.parameters = new List<IDbDataParameter>();
                // The accessor is opened on the definition database only when none exists yet. An
                // accessor left over from an earlier call is reused as it is.
                if (oConn is null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // This empty table is replaced by the result of GetDataTable further down.
                DataTable df = new DataTable("RecData");
                // Only "ALL", "FX" and "EQ" add text to strQuery. The match is case-sensitive, so
                // "fx" builds no query.
                switch (I_AssetType)
                {
                    case "ALL":
                        {
                            // A non-empty flag adds "ActivationFlag=@I_ActiveFlag" to the WHERE
                            // clause. An empty or null flag drops that filter, and rows with any
                            // activation state come back.
                            if (!string.IsNullOrEmpty(I_ActiveFlag))
                            {
                                // The "ALL" query returns at most 200 rows, taken after the ORDER
                                // BY ID added below.
                                strQuery += "SELECT top 200 ";
                                // The "'' AS ...String" items add empty text columns after their
                                // source columns. The returned table therefore already holds a
                                // column for each of those names.
                                strQuery += "Code,LongName,Asset1,Asset2,DecimalAmount,DecimalRate,PointShift,YearBasisShortTerm,'' AS YearBasisShortTermString,YearBasisLongTerm,'' AS YearBasisLongTermString,AssetCross,AssetOrder";
                                strQuery += ",TypeMarket	,TypeAsset,RateSave,'' AS RateSaveString	,Misc1	,Misc2	,Misc3	,Left_USD_Pair	,Right_USD_Pair	,Bid_Calculation_Method	,Ask_Calculation_Method";
                                strQuery += ",Asset1ID,Asset2ID,GeoCity,GeoCountry,GeoRegion	,FixedHolidayFriday,'' AS FixedHolidayFridayString	,FixedHolidaySaturday,'' AS FixedHolidaySaturdayString,FixedHolidaySunday,'' AS FixedHolidaySundayString";
                                strQuery += ",SettlementCutOff,SettlementMode,SettlementRealTime,Remark,AlternateIdentifierAlias	,AlternateIdentifierAmount,AlternateIdentifierNumeric";
                                strQuery += ",CategoryRisk,CategoryGroup	,RiskIRVol,RiskFXVol,ActivationFlag	,LotSize,Unit,QuoteType	,Delta_Reference_Ccy,ID";
                                // The database name is placed before "..CrossDef", so the table is
                                // read from the definition database even if the accessor points
                                // elsewhere. NOLOCK reads without waiting on row locks.
                                strQuery += " FROM " + PELRORIO_DBN.Instance().DefinitionDBName +  "..CrossDef WITH(NOLOCK) WHERE ActivationFlag=@I_ActiveFlag";
                                parameters.Add(oConn.GetINParameter("@I_ActiveFlag", I_ActiveFlag, DbType.String));
                                // The search text is trimmed only for this emptiness test. An
                                // all-space string skips the filter, while " EUR" is bound with
                                // its leading space and takes part in the match with it.
                                if (!string.IsNullOrEmpty(Strings.Trim(I_SearchString)))
                                {
                                    // The value is bound as a parameter and wrapped in '%' on the
                                    // server, so "USD" matches any code containing USD, such as
                                    // "EURUSD". A '%' or '_' in the input still acts as a
                                    // wildcard.
                                    strQuery += " AND Code LIKE '%' + @I_SearchString + '%'";
                                    parameters.Add(oConn.GetINParameter("@I_SearchString", I_SearchString, DbType.String));
                                }
                            }
                            else
                            {
                                // Same column list as the flagged branch, but without a WHERE
                                // clause at first. A search, if present, has to open one.
                                strQuery += "SELECT top 200 ";
                                strQuery += "Code,LongName,Asset1,Asset2,DecimalAmount,DecimalRate,PointShift,YearBasisShortTerm,'' AS YearBasisShortTermString,YearBasisLongTerm,'' AS YearBasisLongTermString,AssetCross,AssetOrder";
                                strQuery += ",TypeMarket	,TypeAsset,RateSave,'' AS RateSaveString	,Misc1	,Misc2	,Misc3	,Left_USD_Pair	,Right_USD_Pair	,Bid_Calculation_Method	,Ask_Calculation_Method";
                                strQuery += ",Asset1ID,Asset2ID,GeoCity,GeoCountry,GeoRegion	,FixedHolidayFriday,'' AS FixedHolidayFridayString	,FixedHolidaySaturday,'' AS FixedHolidaySaturdayString,FixedHolidaySunday,'' AS FixedHolidaySundayString";
                                strQuery += ",SettlementCutOff,SettlementMode,SettlementRealTime,Remark,AlternateIdentifierAlias	,AlternateIdentifierAmount,AlternateIdentifierNumeric";
                                strQuery += ",CategoryRisk,CategoryGroup	,RiskIRVol,RiskFXVol,ActivationFlag	,LotSize,Unit,QuoteType	,Delta_Reference_Ccy,ID";
                                strQuery += " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef WITH(NOLOCK)";
                                if (!string.IsNullOrEmpty(Strings.Trim(I_SearchString)))
                                {
                                    // This is the first condition in this branch, so it begins
                                    // with WHERE instead of AND.
                                    strQuery += " WHERE Code LIKE '%' + @I_SearchString + '%'";
                                    parameters.Add(oConn.GetINParameter("@I_SearchString", I_SearchString, DbType.String));
                                }
                            }
                            // Added after whichever WHERE or FROM ended the text above, so both
                            // branches of "ALL" sort by ID.
                            strQuery += " ORDER By ID";
                            break;
                        }
                    // FX and EQ share one query. The asset type string itself is bound as
                    // @I_AssetType and compared with TypeAsset.
                    case "FX":
                    case "EQ":
                        {
                            if (!string.IsNullOrEmpty(I_ActiveFlag))
                            {
                                // No TOP clause here, so every matching FX or EQ row is returned.
                                strQuery += "SELECT ";
                                strQuery += "Code,LongName,Asset1,Asset2,DecimalAmount,DecimalRate,PointShift,YearBasisShortTerm,'' AS YearBasisShortTermString,YearBasisLongTerm,'' AS YearBasisLongTermString,AssetCross,AssetOrder";
                                strQuery += ",TypeMarket	,TypeAsset,RateSave,'' AS RateSaveString	,Misc1	,Misc2	,Misc3	,Left_USD_Pair	,Right_USD_Pair	,Bid_Calculation_Method	,Ask_Calculation_Method";
                                strQuery += ",Asset1ID,Asset2ID,GeoCity,GeoCountry,GeoRegion	,FixedHolidayFriday,'' AS FixedHolidayFridayString	,FixedHolidaySaturday,'' AS FixedHolidaySaturdayString,FixedHolidaySunday,'' AS FixedHolidaySundayString";
                                strQuery += ",SettlementCutOff,SettlementMode,SettlementRealTime,Remark,AlternateIdentifierAlias	,AlternateIdentifierAmount,AlternateIdentifierNumeric";
                                strQuery += ",CategoryRisk,CategoryGroup	,RiskIRVol,RiskFXVol,ActivationFlag	,LotSize,Unit,QuoteType	,Delta_Reference_Ccy,ID";
                                // The table gets the alias CrossDef. The filter combines asset
                                // type and activation flag, and the trailing space keeps the next
                                // fragment apart.
                                strQuery += " FROM " + PELRORIO_DBN.Instance().DefinitionDBName +  "..CrossDef CrossDef WITH(NOLOCK) WHERE TypeAsset=@I_AssetType AND ActivationFlag=@I_ActiveFlag ";
                                parameters.Add(oConn.GetINParameter("@I_AssetType", I_AssetType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@I_ActiveFlag", I_ActiveFlag, DbType.String));
                            }
                            else
                            {
                                // Without an activation flag only the asset type filters rows.
                                // Active and inactive rows both come back.
                                strQuery += "SELECT ";
                                strQuery += "Code,LongName,Asset1,Asset2,DecimalAmount,DecimalRate,PointShift,YearBasisShortTerm,'' AS YearBasisShortTermString,YearBasisLongTerm,'' AS YearBasisLongTermString,AssetCross,AssetOrder";
                                strQuery += ",TypeMarket	,TypeAsset,RateSave,'' AS RateSaveString	,Misc1	,Misc2	,Misc3	,Left_USD_Pair	,Right_USD_Pair	,Bid_Calculation_Method	,Ask_Calculation_Method";
                                strQuery += ",Asset1ID,Asset2ID,GeoCity,GeoCountry,GeoRegion	,FixedHolidayFriday,'' AS FixedHolidayFridayString	,FixedHolidaySaturday,'' AS FixedHolidaySaturdayString,FixedHolidaySunday,'' AS FixedHolidaySundayString";
                                strQuery += ",SettlementCutOff,SettlementMode,SettlementRealTime,Remark,AlternateIdentifierAlias	,AlternateIdentifierAmount,AlternateIdentifierNumeric";
                                strQuery += ",CategoryRisk,CategoryGroup	,RiskIRVol,RiskFXVol,ActivationFlag	,LotSize,Unit,QuoteType	,Delta_Reference_Ccy,ID";
                                strQuery += " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CrossDef WITH(NOLOCK) WHERE TypeAsset=@I_AssetType";
                                parameters.Add(oConn.GetINParameter("@I_AssetType", I_AssetType, DbType.String));
                            }
                            // Both FX/EQ branches already end in a WHERE clause, so the search is
                            // always joined with AND here.
                            if (!string.IsNullOrEmpty(Strings.Trim(I_SearchString)))
                            {
                                strQuery += " AND Code LIKE '%' + @I_SearchString + '%'";
                                parameters.Add(oConn.GetINParameter("@I_SearchString", I_SearchString, DbType.String));
                            }
                            strQuery += " ORDER By ID";
                            break;
                        }
                }
                // Runs the assembled text with the parameters gathered in this call. If
                // I_AssetType matched no case, the text sent is empty.
                df = oConn.GetDataTable(strQuery, parameters.ToArray());
                // A query with no rows returns null instead of an empty table, so callers must
                // check for null before reading Rows.
                if (df.Rows.Count > 0)
                {
                    return df;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Wraps any failure with the method name in front of the original message and
                // keeps the original exception as InnerException.
                throw new Exception("Error occurred at DB_Get_CrossDef_Details :" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Writes each DCPairCrossDef back to its CrossDef row, matched by ID, with one UPDATE per
        /// element inside a transaction opened on the accessor. The two similarly named string
        /// flags are tested the same way: if either starts with "Y", the four USD-pair and
        /// calculation-method columns are written too.
        /// </summary>
        public bool DB_Update_CrossDef_Details(string strSaveAdditionalFieldInDCDDeals, DCPairCrossDef[] I_udtCrossDef, string strSaveAdditionalFieldsInDCDDeals, int intIndex = 0)
        {
            // blnSave is overwritten for every row, so the returned value reflects only the
            // ExecuteSQL result of the last element.
            int i = 0;
            bool blnSave = false;
            try
            {
                string strQuery = "";
                if (oConn is null)
                {
                    // Opens on the definition database when no accessor exists. An existing one,
                    // including one opened on another database, is reused.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // The transaction is opened once before the loop, so all row updates run in it.
                // The catch block below rolls it back when any step throws.
                oConn.BeginTransaction(OnErrorAction.DoNothing);
                this.parameters = new List<IDbDataParameter>();
                i = 0;
                // Information.UBound gives the last index, so with three elements the loop runs
                // for i = 0, 1, 2. An empty array gives -1, the loop never runs, and the method
                // returns false.
                while (i <= Information.UBound(I_udtCrossDef, 1))
                {
                    strQuery = "";
                    // A new list is needed for each row. Every UPDATE reuses the same parameter
                    // names, and keeping the old list would bind each name twice.
                    this.parameters = new List<IDbDataParameter>();
                    // WITH(ROWLOCK) asks for row-level locks on the update. The "\r" pieces only
                    // split the text into lines, which SQL treats as whitespace.
                    strQuery = strQuery + "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName +  "..CrossDef WITH(ROWLOCK) SET DecimalAmount =@DecimalAmount,DecimalRate =@DecimalRate, " + "\r";
                    // Numeric and text fields alike are converted to strings by ToDbValue and
                    // bound as DbType.String. The database converts them to the column types.
                    parameters.Add(oConn.GetINParameter("@DecimalAmount", ToDbValue(I_udtCrossDef[i].DecimalAmount), DbType.String));
                    parameters.Add(oConn.GetINParameter("@DecimalRate", ToDbValue(I_udtCrossDef[i].DecimalRate), DbType.String));
                    strQuery = strQuery + " PointShift =@PointShift," + "\r";
                    parameters.Add(oConn.GetINParameter("@PointShift", ToDbValue(I_udtCrossDef[i].PointShift), DbType.String));
                    strQuery = strQuery + " YearBasisShortTerm =@YearBasisShortTerm,YearBasisLongTerm =@YearBasisLongTerm, " + "\r";
                    parameters.Add(oConn.GetINParameter("@YearBasisShortTerm", ToDbValue(I_udtCrossDef[i].YearBasisShortTerm), DbType.String));
                    parameters.Add(oConn.GetINParameter("@YearBasisLongTerm", ToDbValue(I_udtCrossDef[i].YearBasisLongTerm), DbType.String));
                    strQuery = strQuery + " AssetCross =@AssetCross,AssetOrder =@AssetOrder," + "\r";
                    parameters.Add(oConn.GetINParameter("@AssetCross", ToDbValue(I_udtCrossDef[i].AssetCross), DbType.String));
                    parameters.Add(oConn.GetINParameter("@AssetOrder", ToDbValue(I_udtCrossDef[i].AssetOrder), DbType.String));
                    strQuery = strQuery + " TypeMarket = @TypeMarket,TypeAsset =@TypeAsset," + "\r";
                    parameters.Add(oConn.GetINParameter("@TypeMarket", ToDbValue(I_udtCrossDef[i].TypeMarket), DbType.String));
                    parameters.Add(oConn.GetINParameter("@TypeAsset", ToDbValue(I_udtCrossDef[i].TypeAsset), DbType.String));
                    strQuery = strQuery + " GeoCity =@GeoCity, GeoCountry =@GeoCountry," + "\r";
                    parameters.Add(oConn.GetINParameter("@GeoCity", ToDbValue(I_udtCrossDef[i].GeoCity), DbType.String));
                    parameters.Add(oConn.GetINParameter("@GeoCountry", ToDbValue(I_udtCrossDef[i].GeoCountry), DbType.String));
                    // This fragment ends without "\r". The leading space of the next fragment
                    // keeps the two column assignments apart.
                    strQuery = strQuery + " GeoRegion =@GeoRegion,FixedHolidayFriday =@FixedHolidayFriday," + "";
                    parameters.Add(oConn.GetINParameter("@GeoRegion", ToDbValue(I_udtCrossDef[i].GeoRegion), DbType.String));
                    parameters.Add(oConn.GetINParameter("@FixedHolidayFriday", ToDbValue(I_udtCrossDef[i].FixedHolidayFriday), DbType.String));
                    strQuery = strQuery + " FixedHolidaySaturday =@FixedHolidaySaturday, FixedHolidaySunday =@FixedHolidaySunday," + "\r";
                    parameters.Add(oConn.GetINParameter("@FixedHolidaySaturday", ToDbValue(I_udtCrossDef[i].FixedHolidaySaturday), DbType.String));
                    parameters.Add(oConn.GetINParameter("@FixedHolidaySunday", ToDbValue(I_udtCrossDef[i].FixedHolidaySunday), DbType.String));
                    strQuery = strQuery + " SettlementCutoff =@SettlementCutoff,SettlementMode =@SettlementMode," + "\r";
                    parameters.Add(oConn.GetINParameter("@SettlementCutoff", ToDbValue(I_udtCrossDef[i].SettlementCutoff), DbType.String));
                    parameters.Add(oConn.GetINParameter("@SettlementMode", ToDbValue(I_udtCrossDef[i].SettlementMode), DbType.String));
                    strQuery = strQuery + " SettlementRealTime =@SettlementRealTime," + "\r";
                    parameters.Add(oConn.GetINParameter("@SettlementRealTime", ToDbValue(I_udtCrossDef[i].SettlementRealTime), DbType.String));
                    strQuery = strQuery + " Misc1 =@Misc1,Misc2 =@Misc2, Misc3 =@Misc3," + "\r";
                    parameters.Add(oConn.GetINParameter("@Misc1", ToDbValue(I_udtCrossDef[i].Misc1), DbType.String));
                    parameters.Add(oConn.GetINParameter("@Misc2", ToDbValue(I_udtCrossDef[i].Misc2), DbType.String));
                    parameters.Add(oConn.GetINParameter("@Misc3", ToDbValue(I_udtCrossDef[i].Misc3), DbType.String));
                    // Each flag is trimmed, upper-cased and cut to its first character. " yes"
                    // gives "Y" and matches, while "No" gives "N" and does not. The
                    // non-short-circuit | evaluates both sides every time.
                    if (Strings.Left(Strings.UCase(Strings.Trim(strSaveAdditionalFieldInDCDDeals)), 1) == "Y" | Strings.Left(Strings.UCase(Strings.Trim(strSaveAdditionalFieldsInDCDDeals)), 1) == "Y")
                    {
                        // Each fragment in this block ends with a comma. The SET list stays valid
                        // whether or not the block is added, because the Remark assignment always
                        // follows.
                        strQuery = strQuery + " Left_USD_Pair =@Left_USD_Pair,Right_USD_Pair= @Right_USD_Pair," + "\r";
                        parameters.Add(oConn.GetINParameter("@Left_USD_Pair", ToDbValue(I_udtCrossDef[i].Left_USD_Pair), DbType.String));
                        parameters.Add(oConn.GetINParameter("@Right_USD_Pair", ToDbValue(I_udtCrossDef[i].Right_USD_Pair), DbType.String));
                        strQuery = strQuery + " Bid_Calculation_Method =@Bid_Calculation_Method,Ask_Calculation_Method= @Ask_Calculation_Method," + "\r";
                        parameters.Add(oConn.GetINParameter("@Bid_Calculation_Method", ToDbValue(I_udtCrossDef[i].Bid_Calculation_Method), DbType.String));
                        parameters.Add(oConn.GetINParameter("@Ask_Calculation_Method", ToDbValue(I_udtCrossDef[i].Ask_Calculation_Method), DbType.String));
                    }
                    // Remark and the assignments after it are written on every row, whatever the
                    // flags say.
                    strQuery = strQuery + " Remark = @Remark," + "\r";
                    parameters.Add(oConn.GetINParameter("@Remark", ToDbValue(I_udtCrossDef[i].Remark), DbType.String));
                    strQuery = strQuery + " DisplayPriority = @DisplayPriority,DisplayColor =@DisplayColor," + "\r";
                    parameters.Add(oConn.GetINParameter("@DisplayPriority", ToDbValue(I_udtCrossDef[i].DisplayPriority), DbType.String));
                    parameters.Add(oConn.GetINParameter("@DisplayColor", ToDbValue(I_udtCrossDef[i].DisplayColor), DbType.String));
                    strQuery = strQuery + " AlternateIdentifierAlias = @AlternateIdentifierAlias," + "\r";
                    parameters.Add(oConn.GetINParameter("@AlternateIdentifierAlias", ToDbValue(I_udtCrossDef[i].AlternateIdentifierAlias), DbType.String));
                    strQuery = strQuery + " AlternateIdentifierAmount = @AlternateIdentifierAmount," + "\r";
                    parameters.Add(oConn.GetINParameter("@AlternateIdentifierAmount", ToDbValue(I_udtCrossDef[i].AlternateIdentifierAmount), DbType.String));
                    strQuery = strQuery + " AlternateIdentifierNumeric = @AlternateIdentifierNumeric," + "\r";
                    parameters.Add(oConn.GetINParameter("@AlternateIdentifierNumeric", ToDbValue(I_udtCrossDef[i].AlternateIdentifierNumeric), DbType.String));
                    strQuery = strQuery + " CategoryRisk = @CategoryRisk,CategoryGroup =@CategoryGroup," + "\r";
                    parameters.Add(oConn.GetINParameter("@CategoryRisk", ToDbValue(I_udtCrossDef[i].CategoryRisk), DbType.String));
                    parameters.Add(oConn.GetINParameter("@CategoryGroup", ToDbValue(I_udtCrossDef[i].CategoryGroup), DbType.String));
                    strQuery = strQuery + " RiskIRVol = @RiskIRVol,RiskFXVol =@RiskFXVol," + "\r";
                    parameters.Add(oConn.GetINParameter("@RiskIRVol", ToDbValue(I_udtCrossDef[i].RiskIRVol), DbType.String));
                    parameters.Add(oConn.GetINParameter("@RiskFXVol", ToDbValue(I_udtCrossDef[i].RiskFXVol), DbType.String));
                    strQuery = strQuery + " ActivationFlag = @ActivationFlag,LotSize =@LotSize," + "\r";
                    parameters.Add(oConn.GetINParameter("@ActivationFlag", ToDbValue(I_udtCrossDef[i].ActivationFlag), DbType.String));
                    parameters.Add(oConn.GetINParameter("@LotSize", ToDbValue(I_udtCrossDef[i].LotSize), DbType.String));
                    strQuery = strQuery + " Unit = @Unit,RateSave =@RateSave," + "\r";
                    parameters.Add(oConn.GetINParameter("@Unit", ToDbValue(I_udtCrossDef[i].Unit), DbType.String));
                    parameters.Add(oConn.GetINParameter("@RateSave", ToDbValue(I_udtCrossDef[i].RateSave), DbType.String));
                    // QuoteType is the last assignment, so it carries no trailing comma before the
                    // WHERE clause.
                    strQuery = strQuery + " QuoteType = @QuoteType" + "\r";
                    parameters.Add(oConn.GetINParameter("@QuoteType", ToDbValue(I_udtCrossDef[i].QuoteType), DbType.String));
                    // Only the row whose ID equals this element's ID is changed. An ID with no
                    // matching row changes nothing.
                    strQuery += " WHERE ID =@ID " + "\r";
                    // The ID is turned into text with ToString and bound as a string, like the
                    // other values.
                    parameters.Add(oConn.GetINParameter("@ID", I_udtCrossDef[i].ID.ToString(), DbType.String));
                    // Records whether this one statement succeeded. The next row's result replaces
                    // it.
                    if (oConn.ExecuteSQL(strQuery, parameters.ToArray()))
                    {
                        blnSave = true;
                    }
                    else
                    {
                        blnSave = false;
                    }
                    i = i + 1;
                }
                // Gives the result of the last executed UPDATE, or false when the array was empty.
                if (blnSave)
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
                // Rolls back the transaction opened before the loop when any step throws, then
                // wraps and rethrows the error.
                oConn.RollBackTransaction(true);
                throw new Exception("Error occurred at DB_Update_CrossDef_Details :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Reports whether an optional column exists in both a base table and its "_Log" companion.
        /// Only two column names are recognised; any other name gives false.
        /// </summary>
        public bool DB_CrossDef_Check_Column_Exists(ref string I_ColumnName)
        {
            try
            {
                if (oConn is null)
                {
                    // A new accessor here points at the common database. An accessor already set
                    // by an earlier call is used instead, whatever database it was opened on.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The name is trimmed and upper-cased before matching, so " delta_reference_ccy "
                // selects the DELTA_REFERENCE_CCY case.
                switch (Strings.UCase(Strings.Trim(I_ColumnName)))
                {
                    case "RATEINTERPOLATIONBASIS":
                        {
                            // The single & evaluates both ColumnExists calls. True comes back only
                            // when AssetDef and AssetDef_Log both have the column.
                            if (oConn.ColumnExists("AssetDef", "RateInterpolationBasis") & oConn.ColumnExists("AssetDef_Log", "RateInterpolationBasis"))
                                return true;
                            return false;
                        }
                    case "DELTA_REFERENCE_CCY":
                        {
                            // Same rule for CrossDef: the column must exist in CrossDef and in
                            // CrossDef_Log.
                            if (oConn.ColumnExists("CrossDef", "Delta_Reference_Ccy") & oConn.ColumnExists("CrossDef_Log", "Delta_Reference_Ccy"))
                                return true;
                            return false;
                        }
                }
                 
                // Reached only when the name matched neither case, because both cases return
                // before this point. Clearing the accessor makes the next call create a new one.
                if (oConn is object)
                {
                    oConn = null;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_CrossDef_Check_Column_Exists :" + ex.Message, ex);
            }
            // Unrecognised column names fall through to false.
            return false;
        }
        /// <summary>
        /// The AssetDef version of the CrossDef read, with the same asset type, flag and search
        /// rules. It adds QuotedAgainst, QuotationOrder and RateInterpolationBasis to the columns
        /// and has no TOP limit in any branch. The finally block always sets oConn back to null.
        /// </summary>
        public DataTable DB_Get_AssetDef_Details(string I_AssetType, string I_ActiveFlag, string I_SearchString)
        {
            try
            {
                // This placeholder is replaced by the result of GetDataTable.
                DataTable df = new DataTable("RecData");
                string strQuery = "";
                if (oConn is null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // Fresh parameter list, so nothing bound by an earlier call on this instance is
                // carried into this query.
                this.parameters = new List<IDbDataParameter>();
                // As in the CrossDef read, only "ALL", "FX" and "EQ" build query text, and the
                // match is case-sensitive.
                switch (I_AssetType)
                {
                    case "ALL":
                        {
                            if (!string.IsNullOrEmpty(I_ActiveFlag))
                            {
                                // Unlike the CrossDef "ALL" query, this one has no TOP clause, so
                                // every matching AssetDef row is returned.
                                strQuery += "SELECT ";
                                strQuery += " Code,LongName,QuotedAgainst,QuotationOrder,DecimalAmount,DecimalRate,YearBasisShortTerm	,'' AS YearBasisShortTermString";
                                strQuery += "	,YearBasisLongTerm,'' AS YearBasisLongTermString,TypeMarket,TypeAsset,GeoCity,GeoCountry,GeoRegion,FixedHolidayFriday,'' AS FixedHolidayFridayString";
                                strQuery += "	,FixedHolidaySaturday,'' AS FixedHolidaySaturdayString,FixedHolidaySunday,'' AS FixedHolidaySundayString,SettlementCutOff,SettlementMode,SettlementRealTime";
                                strQuery += ",Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric,CategoryRisk,CategoryGroup";
                                strQuery += ",RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit,QuoteType,RateInterpolationBasis,ID";
                                // The activation flag filter opens the WHERE clause, so a search
                                // in this branch is joined with AND.
                                strQuery += " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef WITH(NOLOCK) WHERE ActivationFlag=@I_ActiveFlag" + "\r";
                                parameters.Add(oConn.GetINParameter("@I_ActiveFlag", I_ActiveFlag, DbType.String));
                                if (!string.IsNullOrEmpty(Strings.Trim(I_SearchString)))
                                {
                                    strQuery += " AND Code LIKE '%' + @I_SearchString + '%'" + "\r";
                                    parameters.Add(oConn.GetINParameter("@I_SearchString", I_SearchString, DbType.String));
                                }
                            }
                            else
                            {
                                // Without a flag there is no WHERE yet, so the search below has to
                                // begin one.
                                strQuery += "SELECT ";
                                strQuery += " Code,LongName,QuotedAgainst,QuotationOrder,DecimalAmount,DecimalRate,YearBasisShortTerm	,'' AS YearBasisShortTermString";
                                strQuery += "	,YearBasisLongTerm,'' AS YearBasisLongTermString,TypeMarket,TypeAsset,GeoCity,GeoCountry,GeoRegion,FixedHolidayFriday,'' AS FixedHolidayFridayString";
                                strQuery += "	,FixedHolidaySaturday,'' AS FixedHolidaySaturdayString,FixedHolidaySunday,'' AS FixedHolidaySundayString,SettlementCutOff,SettlementMode,SettlementRealTime";
                                strQuery += ",Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric,CategoryRisk,CategoryGroup";
                                strQuery += ",RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit,QuoteType,RateInterpolationBasis,ID";
                                strQuery += " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef WITH(NOLOCK)";
                                if (!string.IsNullOrEmpty(Strings.Trim(I_SearchString)))
                                {
                                    // Same substring match as in the CrossDef read. The trimmed
                                    // value only decides whether the filter is added; the
                                    // untrimmed value is bound.
                                    strQuery += " WHERE Code LIKE '%' + @I_SearchString + '%'" + "\r";
                                    parameters.Add(oConn.GetINParameter("@I_SearchString", I_SearchString, DbType.String));
                                }
                            }
                            // Both "ALL" branches end with ORDER BY ID, placed after the last
                            // filter.
                            strQuery += " ORDER By ID";
                            break;
                        }
                    // FX and EQ share one query that compares TypeAsset with the bound asset type
                    // string.
                    case "FX":
                    case "EQ":
                        {
                            if (!string.IsNullOrEmpty(I_ActiveFlag))
                            {
                                strQuery += "SELECT ";
                                strQuery += " Code,LongName,QuotedAgainst,QuotationOrder,DecimalAmount,DecimalRate,YearBasisShortTerm	,'' AS YearBasisShortTermString";
                                strQuery += "	,YearBasisLongTerm,'' AS YearBasisLongTermString,TypeMarket,TypeAsset,GeoCity,GeoCountry,GeoRegion,FixedHolidayFriday,'' AS FixedHolidayFridayString";
                                strQuery += "	,FixedHolidaySaturday,'' AS FixedHolidaySaturdayString,FixedHolidaySunday,'' AS FixedHolidaySundayString,SettlementCutOff,SettlementMode,SettlementRealTime";
                                strQuery += ",Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric,CategoryRisk,CategoryGroup";
                                strQuery += ",RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit,QuoteType,RateInterpolationBasis,ID";
                                // The AssetDef table is aliased CrossDef here. The clause combines
                                // the asset type and the activation flag.
                                strQuery += " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef CrossDef WITH(NOLOCK) WHERE TypeAsset=@I_AssetType AND ActivationFlag=@I_ActiveFlag " + "\r";
                                parameters.Add(oConn.GetINParameter("@I_AssetType", I_AssetType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@I_ActiveFlag", I_ActiveFlag, DbType.String));
                            }
                            else
                            {
                                // With no activation flag only TypeAsset filters rows, so active
                                // and inactive assets both come back.
                                strQuery += "SELECT ";
                                strQuery += " Code,LongName,QuotedAgainst,QuotationOrder,DecimalAmount,DecimalRate,YearBasisShortTerm	,'' AS YearBasisShortTermString";
                                strQuery += "	,YearBasisLongTerm,'' AS YearBasisLongTermString,TypeMarket,TypeAsset,GeoCity,GeoCountry,GeoRegion,FixedHolidayFriday,'' AS FixedHolidayFridayString";
                                strQuery += "	,FixedHolidaySaturday,'' AS FixedHolidaySaturdayString,FixedHolidaySunday,'' AS FixedHolidaySundayString,SettlementCutOff,SettlementMode,SettlementRealTime";
                                strQuery += ",Misc1,Misc2,Misc3,Remark,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric,CategoryRisk,CategoryGroup";
                                strQuery += ",RiskIRVol,RiskFXVol,ActivationFlag,LotSize,Unit,QuoteType,RateInterpolationBasis,ID";
                                strQuery += " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef CrossDef WITH(NOLOCK) WHERE TypeAsset=@I_AssetType" + "\r";
                                parameters.Add(oConn.GetINParameter("@I_AssetType", I_AssetType, DbType.String));
                            }
                            // Each FX/EQ branch already has a WHERE clause, so the search is
                            // always added with AND.
                            if (!string.IsNullOrEmpty(Strings.Trim(I_SearchString)))
                            {
                                strQuery += " AND Code LIKE '%' + @I_SearchString + '%'";
                                parameters.Add(oConn.GetINParameter("@I_SearchString", I_SearchString, DbType.String));
                            }
                            strQuery += " ORDER By ID";
                            break;
                        }
                }
                // Runs the assembled text with the parameters gathered in this call.
                df = oConn.GetDataTable(strQuery, parameters.ToArray());
                // Returns the table when it has rows, and null when it has none, so callers must
                // check for null before reading rows.
                if (df.Rows.Count > 0)
                {
                    return df;
                }
                else if (df.Rows.Count == 0)
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Wraps the failure with the method name in front of the original message and
                // keeps the original exception as InnerException.
                throw new Exception("Error while Reading Data at DB_Get_AssetDef_Details :" + ex.Message, ex);
            }

            finally
            {
                // Runs after the return or the throw. The accessor is cleared on every exit, so
                // the next method called on this instance opens a new one on its own chosen
                // database.
                oConn = null;
            }
            return null;
        }
        /// <summary>
        /// Writes each DCAssetDef_Details back to its AssetDef row, matched by ID, with one UPDATE
        /// per element inside a transaction opened on the accessor. RateInterpolationBasis is
        /// written only when Rate_Interpolation_Basis is true. The result is the success flag of
        /// the last statement.
        /// </summary>
        public bool DB_Update_AssetDef_Details(DCAssetDef_Details[] I_udtAssetDef, string I_strIUDTYPE, bool Rate_Interpolation_Basis)
        {
            // blnSave keeps only the latest ExecuteSQL result, so the return value describes the
            // last element alone.
            int i = 0;
            string strQuery = null;
            bool blnSave = false;
            try
            {
                strQuery = "";
                // This list is replaced again for each row inside the loop.
                this.parameters = new List<IDbDataParameter>();
                if (this.oConn is null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // One transaction covers the whole loop. An exception in any row triggers the
                // rollback in the catch block.
                oConn.BeginTransaction(OnErrorAction.DoNothing);
                i = 0;
                // With two elements UBound returns 1 and the loop runs for i = 0 and 1. An empty
                // array gives -1, so nothing runs and the method returns false.
                while (i <= Information.UBound(I_udtAssetDef, 1))
                {
                    strQuery = "";
                    // A new list per row avoids binding each repeated parameter name a second time
                    // for the next element.
                    this.parameters = new List<IDbDataParameter>();
                    // Unlike the CrossDef update, this SET list also includes LongName,
                    // QuotedAgainst and QuotationOrder. Every value is bound as a string through
                    // ToDbValue.
                    strQuery = strQuery + " UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef WITH(ROWLOCK) SET DecimalAmount =@DecimalAmount,DecimalRate=@DecimalRate, " + "\r";
                    parameters.Add(oConn.GetINParameter("@DecimalAmount", ToDbValue(I_udtAssetDef[i].DecimalAmount), DbType.String));
                    parameters.Add(oConn.GetINParameter("@DecimalRate", ToDbValue(I_udtAssetDef[i].DecimalRate), DbType.String));
                    strQuery = strQuery + " YearBasisShortTerm =@YearBasisShortTerm,YearBasisLongTerm =@YearBasisLongTerm," + "\r";
                    parameters.Add(oConn.GetINParameter("@YearBasisShortTerm", ToDbValue(I_udtAssetDef[i].YearBasisShortTerm), DbType.String));
                    parameters.Add(oConn.GetINParameter("@YearBasisLongTerm", ToDbValue(I_udtAssetDef[i].YearBasisLongTerm), DbType.String));
                    strQuery = strQuery + " TypeMarket = @TypeMarket,TypeAsset=@TypeAsset," + "\r";
                    parameters.Add(oConn.GetINParameter("@TypeMarket", ToDbValue(I_udtAssetDef[i].TypeMarket), DbType.String));
                    parameters.Add(oConn.GetINParameter("@TypeAsset", ToDbValue(I_udtAssetDef[i].TypeAsset), DbType.String));
                    strQuery = strQuery + " LongName= @LongName,QuotedAgainst= @QuotedAgainst," + "\r";
                    parameters.Add(oConn.GetINParameter("@LongName", ToDbValue(I_udtAssetDef[i].LongName), DbType.String));
                    parameters.Add(oConn.GetINParameter("@QuotedAgainst", ToDbValue(I_udtAssetDef[i].QuotedAgainst), DbType.String));
                    strQuery = strQuery + " QuotationOrder = @QuotationOrder,GeoCity  = @GeoCity, " + "\r";
                    parameters.Add(oConn.GetINParameter("@QuotationOrder", ToDbValue(I_udtAssetDef[i].QuotationOrder), DbType.String));
                    parameters.Add(oConn.GetINParameter("@GeoCity", ToDbValue(I_udtAssetDef[i].GeoCity), DbType.String));
                    strQuery = strQuery + " GeoCountry = @GeoCountry,GeoRegion = @GeoRegion," + "\r";
                    parameters.Add(oConn.GetINParameter("@GeoCountry", ToDbValue(I_udtAssetDef[i].GeoCountry), DbType.String));
                    parameters.Add(oConn.GetINParameter("@GeoRegion", ToDbValue(I_udtAssetDef[i].GeoRegion), DbType.String));
                    strQuery = strQuery + " FixedHolidayFriday = @FixedHolidayFriday,FixedHolidaySaturday = @FixedHolidaySaturday," + "\r";
                    parameters.Add(oConn.GetINParameter("@FixedHolidayFriday", ToDbValue(I_udtAssetDef[i].FixedHolidayFriday), DbType.String));
                    parameters.Add(oConn.GetINParameter("@FixedHolidaySaturday", ToDbValue(I_udtAssetDef[i].FixedHolidaySaturday), DbType.String));
                    strQuery = strQuery + " FixedHolidaySunday = @FixedHolidaySunday,SettlementCutoff = @SettlementCutoff," + "\r";
                    parameters.Add(oConn.GetINParameter("@FixedHolidaySunday", ToDbValue(I_udtAssetDef[i].FixedHolidaySunday), DbType.String));
                    parameters.Add(oConn.GetINParameter("@SettlementCutoff", ToDbValue(I_udtAssetDef[i].SettlementCutoff), DbType.String));
                    strQuery = strQuery + " SettlementMode = @SettlementMode,SettlementRealTime = @SettlementRealTime," + "\r";
                    parameters.Add(oConn.GetINParameter("@SettlementMode", ToDbValue(I_udtAssetDef[i].SettlementMode), DbType.String));
                    parameters.Add(oConn.GetINParameter("@SettlementRealTime", ToDbValue(I_udtAssetDef[i].SettlementRealTime), DbType.String));
                    strQuery = strQuery + " Misc1 = @Misc1,Misc2 = @Misc2,Misc3 = @Misc3," + "\r";
                    parameters.Add(oConn.GetINParameter("@Misc1", ToDbValue(I_udtAssetDef[i].Misc1), DbType.String));
                    parameters.Add(oConn.GetINParameter("@Misc2", ToDbValue(I_udtAssetDef[i].Misc2), DbType.String));
                    parameters.Add(oConn.GetINParameter("@Misc3", ToDbValue(I_udtAssetDef[i].Misc3), DbType.String));
                    strQuery = strQuery + " Remark = @Remark,DisplayPriority = @DisplayPriority," + "\r";
                    parameters.Add(oConn.GetINParameter("@Remark", ToDbValue(I_udtAssetDef[i].Remark), DbType.String));
                    parameters.Add(oConn.GetINParameter("@DisplayPriority", ToDbValue(I_udtAssetDef[i].DisplayPriority), DbType.String));
                    strQuery = strQuery + " DisplayColor = @DisplayColor,AlternateIdentifierAlias = @AlternateIdentifierAlias, " + "\r";
                    parameters.Add(oConn.GetINParameter("@DisplayColor", ToDbValue(I_udtAssetDef[i].DisplayColor), DbType.String));
                    parameters.Add(oConn.GetINParameter("@AlternateIdentifierAlias", ToDbValue(I_udtAssetDef[i].AlternateIdentifierAlias), DbType.String));
                    // This fragment has no leading space, but the "\r" at the end of the previous
                    // fragment already separates the two assignments.
                    strQuery = strQuery + "AlternateIdentifierAmount = @AlternateIdentifierAmount,AlternateIdentifierNumeric = @AlternateIdentifierNumeric," + "\r";
                    parameters.Add(oConn.GetINParameter("@AlternateIdentifierAmount", ToDbValue(I_udtAssetDef[i].AlternateIdentifierAmount), DbType.String));
                    parameters.Add(oConn.GetINParameter("@AlternateIdentifierNumeric", ToDbValue(I_udtAssetDef[i].AlternateIdentifierNumeric), DbType.String));
                    strQuery = strQuery + " CategoryRisk = @CategoryRisk,CategoryGroup = @CategoryGroup," + "\r";
                    parameters.Add(oConn.GetINParameter("@CategoryRisk", ToDbValue(I_udtAssetDef[i].CategoryRisk), DbType.String));
                    parameters.Add(oConn.GetINParameter("@CategoryGroup", ToDbValue(I_udtAssetDef[i].CategoryGroup), DbType.String));
                    strQuery = strQuery + " RiskIRVol = @RiskIRVol,RiskFXVol = @RiskFXVol," + "\r";
                    parameters.Add(oConn.GetINParameter("@RiskIRVol", ToDbValue(I_udtAssetDef[i].RiskIRVol), DbType.String));
                    parameters.Add(oConn.GetINParameter("@RiskFXVol", ToDbValue(I_udtAssetDef[i].RiskFXVol), DbType.String));
                    strQuery = strQuery + " ActivationFlag = @ActivationFlag,LotSize = @LotSize," + "\r";
                    parameters.Add(oConn.GetINParameter("@ActivationFlag", ToDbValue(I_udtAssetDef[i].ActivationFlag), DbType.String));
                    parameters.Add(oConn.GetINParameter("@LotSize", ToDbValue(I_udtAssetDef[i].LotSize), DbType.String));
                    // QuoteType ends the fixed SET list without a trailing comma. The optional
                    // column below brings its own leading comma.
                    strQuery = strQuery + " Unit = @Unit,QuoteType = @QuoteType" + "\r";
                    parameters.Add(oConn.GetINParameter("@Unit", ToDbValue(I_udtAssetDef[i].Unit), DbType.String));
                    parameters.Add(oConn.GetINParameter("@QuoteType", ToDbValue(I_udtAssetDef[i].QuoteType), DbType.String));
                    // With the flag true the text becomes ", RateInterpolationBasis =
                    // @RateInterpolationBasis" after QuoteType. With it false that column is left
                    // unchanged in the row.
                    if (Rate_Interpolation_Basis == true)
                    {
                        strQuery = strQuery + ",RateInterpolationBasis = @RateInterpolationBasis" + "\r";
                        parameters.Add(oConn.GetINParameter("@RateInterpolationBasis", ToDbValue(I_udtAssetDef[i].Rate_Interpolation_Basis), DbType.String));
                    }
                    // Only the row whose ID equals this element's ID is updated. An unmatched ID
                    // changes no row.
                    strQuery += " WHERE ID = @ID";
                    // The ID is passed as it is, without ToString, and bound with DbType.String.
                    parameters.Add(oConn.GetINParameter("@ID", I_udtAssetDef[i].ID, DbType.String));
                    // The result of this row's statement replaces the one from the previous row.
                    if ((oConn.ExecuteSQL(strQuery.ToString(), this.parameters.ToArray())))
                    {
                        blnSave = true;
                    }
                    else
                    {
                        blnSave = false;
                    }
                    i = i + 1;
                }
                // Returns the last row's result, or false when the array was empty.
                if (blnSave)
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
                // Rolls back the transaction opened before the loop, then rethrows the wrapped
                // error with the original exception kept as InnerException.
                oConn.RollBackTransaction(true);
                throw new Exception("Error while Reading Data at DB_Update_AssetDef_Details :" + ex.Message, ex);
            }
        }
        #endregion
    }
}
