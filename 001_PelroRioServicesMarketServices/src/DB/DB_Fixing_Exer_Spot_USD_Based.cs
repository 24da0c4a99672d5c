/*
 * Reads and saves fixing spot rates for the pairs defined in CrossDef. The
 * strAllowMultipleOptionCut flag chooses the per-cut table Fixing_Rates_By_Cut or the single-cut
 * table RatesFixingSpotRates. Read methods build SQL text from string flags and bind the user
 * values as IDbDataParameter objects, then return null instead of an empty table.
 * DB_Get_FXRate_USD finds a rate directly, by inverting the reverse quote, or through
 * DB_GetSimpleCrossRate's two-leg cross. DB_Save_FSR_Data walks an array of DCFixingSpotRate items
 * and uses getCurrencyPairId and IsRatesRecordExist to choose between update and insert; it then
 * writes audit and history rows and optionally index rows through DB_InsertUpdate_Index. All
 * methods share the oConn field: most create it when null and clear it in finally, so a nested
 * call can leave its caller with a null or different accessor.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using Microsoft.VisualBasic;

namespace PelroRio.Services.MarketServices.DB
{
    /// <summary>
    /// Calls on one object share oConn and parameters with no locking, and nested calls overwrite
    /// both fields. GetInstance gives each caller its own object, so two callers only collide when
    /// they hold the same reference.
    /// </summary>
    [Serializable()]
    class DB_Fixing_Exer_Spot_USD_Based
    {
        /// <summary>
        /// Database accessor shared by every method. Each method creates it lazily from
        /// PELRORIO_DB_FACTORY for the database it needs (DefinitionDBName, RatesDBName or
        /// CommonDBName), and most set it back to null in finally. getCurrencyPairId,
        /// DB_Get_PriceProviderUSD and IsReciprocalCcyExist leave it set, so the next method on the
        /// same object that only checks for null reuses that accessor, whichever database it was
        /// made for.
        /// </summary>
        private IFINIQDBAccess oConn;
        #region "public Method"

        /// <summary>
        /// create instance
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private static DB_Fixing_Exer_Spot_USD_Based _Instance;
        /// <summary>
        /// Parameter list shared by the methods that build statements one at a time. Each of them
        /// assigns a fresh list before adding parameters, so values from an earlier statement never
        /// leak into the next. DB_Save_FSR_Data declares a local of the same name, which hides this
        /// field inside that method.
        /// </summary>
        List<IDbDataParameter> parameters;

        /// <summary>
        /// get instance
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        internal static DB_Fixing_Exer_Spot_USD_Based GetInstance()
        {
            try
            {
                // A new object is made on every call rather than reusing _Instance, so the oConn
                // and parameters fields start empty for each caller. The surrounding catch only
                // rethrows.
                _Instance = new DB_Fixing_Exer_Spot_USD_Based();
            }
            catch (Exception)
            {

                throw;
            }
            return _Instance;
        }

        /// <summary>
        /// DB_Read_USD_NUSDFixingRate_Data
        /// </summary>
        /// <param name="strAllowMultipleOptionCut"></param>
        /// <param name="IO_udtFixingSpotRate"></param>
        /// <param name="I_strAsset_Type"></param>
        /// <param name="I_blnUSDBased"></param>
        /// <param name="I_strPair_Like"></param>
        /// <param name="strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen"></param>
        /// <param name="l_PriceProvider"></param>
        /// <param name="I_strOCL"></param>
        /// <param name="strShowPriceProvider"></param>
        /// <param name="p_blnIs_PriceProvider_ID_Exists"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        internal DataTable DB_Read_USD_NUSDFixingRate_Data(string strAllowMultipleOptionCut, string IO_udtFixingSpotRate, string I_strAsset_Type, bool I_blnUSDBased, string I_strPair_Like, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, long l_PriceProvider = 0,
                string I_strOCL = "", string strShowPriceProvider = "N", bool p_blnIs_PriceProvider_ID_Exists = false)
        {
            // Returns the CrossDef pairs that are active (ActivationFlag 1) and have AssetOrder
            // 'STANDARD', each joined to its fixing rate rows and optionally filtered by asset
            // type and a partial code. The result is null when CrossDef does not exist, when the
            // query returns nothing or when it returns zero rows. Callers therefore test for null,
            // never for an empty table. The mp array always holds exactly three parameters in the
            // same order, whatever text is built.
            IDbDataParameter[] mp = new IDbDataParameter[3];
            var dTbl = new DataTable("OptionCut");
            string sSQL;
            try
            {
                // The SQL text is built by appending fragments, so each fragment starts with a
                // space to stay separated from the one before.
                sSQL = "";
                if ((oConn == null))
                {
                    // This DefinitionDBName accessor is used for the table check and to create
                    // parameters. The query itself runs on a separate accessor fetched from the
                    // factory later.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // Without a CrossDef table the method returns null instead of failing on the
                // query.
                if (oConn.IsTableExists((Strings.Trim("CrossDef"))))
                {
                    // 'YES' or 'Y' in any letter case selects the per-cut table
                    // Fixing_Rates_By_Cut, filtered by option cut. Any other value, including
                    // empty, selects RatesFixingSpotRates, which has no cut column in this query.
                    // The single | evaluates both comparisons, which changes nothing here.
                    if ((Strings.UCase(strAllowMultipleOptionCut) == "YES") | (Strings.UCase(strAllowMultipleOptionCut) == "Y"))
                    {
                        sSQL += " SELECT Distinct CD.Code, CD.DecimalRate, R.CurrencySpotRate,";
                        sSQL += " R.CurrencyDate,R.CurrencyTime ";
                        // Any value whose first letter is y or Y adds FRC_Cut_Off_Time to the
                        // select list. The flag must not be null, because ToUpper is called on it
                        // and the resulting exception would come back wrapped by the catch.
                        if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y")
                        {
                            sSQL += " ,R.FRC_Cut_Off_Time";
                        }
                        sSQL += " FROM ";
                        // CrossDef is the left side of a LEFT JOIN, so every qualifying pair
                        // appears even when no fixing row exists. The rate, date and time columns
                        // of such a pair come back as DBNull.
                        sSQL += PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD WITH (NOLOCK) Left join";
                        sSQL += " " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut R WITH (NOLOCK)";
                        // The provider join is added only when the show flag starts with y or Y
                        // and p_blnIs_PriceProvider_ID_Exists is true. l_PriceProvider is written
                        // into the text as a number rather than bound as a parameter.
                        if (Strings.Left(strShowPriceProvider.ToUpper(), 1) == "Y")
                        {
                            if (p_blnIs_PriceProvider_ID_Exists)
                            {
                                sSQL+= "  INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider PP WITH (NOLOCK) ON R.PriceProvider_ID=PP.PP_ID AND R.PriceProvider_ID=" + l_PriceProvider;
                            }
                        }
                        sSQL += " ON  CD.Code = R.CurrencyPairMnemonic ";
                        // I_strOCL is bound as one string, so the IN list holds a single value and
                        // matches only a cut equal to that whole string. The condition sits in ON
                        // rather than WHERE, so a pair with no row for that cut still appears,
                        // with empty rate columns.
                        sSQL += " AND R.Option_Cut IN (@I_strOCL)";
                        // '1=1' lets every following filter begin with AND, whichever branch built
                        // the text.
                        sSQL += " WHERE 1=1";
                        sSQL += " AND CD.ActivationFlag = 1";
                        // UPPER on the column makes the 'STANDARD' test independent of how
                        // AssetOrder is cased in the table.
                        sSQL += " AND UPPER(CD.AssetOrder) = 'STANDARD'";
                    }
                    else
                    {
                        sSQL += "SELECT Distinct CD.Code, CD.DecimalRate, R.CurrencySpotRate, ";
                        sSQL += " R.CurrencyDate,R.CurrencyTime ";
                        if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y")
                        {
                            sSQL += " ,R.FRC_Cut_Off_Time";
                        }
                        // RatesFixingSpotRates on the left of a RIGHT OUTER JOIN to CrossDef keeps
                        // every pair in the same way as the LEFT JOIN in the other branch. Here
                        // the lock hint comes from DB_Com_Methods.WNLC() for both tables.
                        sSQL = sSQL + " FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates R " + DB_Com_Methods.WNLC() + " Right Outer Join " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD " + DB_Com_Methods.WNLC();
                        // The activation and 'STANDARD' filters go into WHERE, so only the rates
                        // table is optional and no CrossDef row outside them is returned.
                        sSQL += " on CD.Code = R.CurrencyPairMnemonic WHERE CD.ActivationFlag=1 AND UPPER(CD.AssetOrder) = 'STANDARD'";
                    }
                    // Asset filter: 'ALL', after trimming and upper-casing, keeps EQ and FX pairs.
                    // Any other value is compared with the upper-cased TypeAsset column through
                    // @I_strAsset_Type, and that parameter is bound without trimming or
                    // upper-casing.
                    if ((Strings.UCase(Strings.Trim(I_strAsset_Type)) != "ALL"))
                    {
                        sSQL += " AND UPPER(CD.TypeAsset) = @I_strAsset_Type ";
                    }
                    else
                    {
                        // The literal list used for 'ALL' means asset types other than EQ and FX
                        // are never returned by this method.
                        sSQL += " AND ( UPPER(CD.TypeAsset) = 'EQ' OR UPPER(CD.TypeAsset) = 'FX' )";
                    }
                    // A null, empty or all-blank I_strPair_Like adds no code filter, so every
                    // qualifying pair is returned.
                    if (!string.IsNullOrEmpty(Strings.UCase(Strings.Trim(I_strPair_Like))))
                    {
                        sSQL += " AND UPPER(CD.Code) Like @I_strPair_Like ";
                    }
                    // All three parameters are created on every call, even when the text never
                    // mentions @I_strAsset_Type or @I_strPair_Like.
                    mp[0] = oConn.GetINParameter("@I_strOCL", I_strOCL, DbType.String);
                    mp[1] = oConn.GetINParameter("@I_strAsset_Type", I_strAsset_Type, DbType.String);
                    // The trimmed pattern is wrapped in % on both sides, so 'EUR' becomes '%EUR%'
                    // and matches any code that contains EUR anywhere, such as 'EUR - USD' or 'USD
                    // - EUR'.
                    mp[2] = oConn.GetINParameter("@I_strPair_Like", ("%" + Strings.Trim(I_strPair_Like) + "%"), DbType.String);
                    // The query runs through a fresh DefinitionDBName accessor from the factory,
                    // not through oConn.
                    dTbl = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName).GetDataTable(sSQL.ToString(), mp);
                    // Both a null table and a table with zero rows come back as null.
                    if ((dTbl != null))
                    {
                        if ((dTbl.Rows.Count > 0))
                        {
                            return dTbl;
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
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a null flag string, is rethrown with the method name in
                // the message and the original exception kept as the inner exception.
                throw new Exception("Error occurred at DB_Read_USD_NUSDFixingRate_Data :" + ex.Message, ex);
            }
            finally
            {
                // Clearing oConn makes the next call on this object build a new accessor for the
                // database it needs.
                oConn = null;
            }
        }

        /// <summary>
        /// DB_Read_FixingRate_Data
        /// </summary>
        /// <param name="strAllowMultipleOptionCut"></param>
        /// <param name="IO_udtFixingSpotRate"></param>
        /// <param name="I_strAsset_Type"></param>
        /// <param name="I_blnUSDBased"></param>
        /// <param name="I_strPair_Like"></param>
        /// <param name="strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen"></param>
        /// <param name="l_PriceProvider"></param>
        /// <param name="I_strOCL"></param>
        /// <param name="strShowPriceProvider"></param>
        /// <param name="p_blnIs_PriceProvider_ID_Exists"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        internal DataTable DB_Read_FixingRate_Data(string strAllowMultipleOptionCut, string IO_udtFixingSpotRate, string I_strAsset_Type, bool I_blnUSDBased, string I_strPair_Like, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, 
                long l_PriceProvider = 0, string I_strOCL = "", string strShowPriceProvider = "N", bool p_blnIs_PriceProvider_ID_Exists = false)
        {
            // Builds the same kind of query as DB_Read_USD_NUSDFixingRate_Data and returns null in
            // the same cases. In addition, I_blnUSDBased splits CrossDef by USD: true keeps pairs
            // where Asset1 or Asset2 is USD, and false keeps pairs where neither is. For example,
            // EUR/USD is returned only for true and EUR/JPY only for false, whichever table is
            // read.
            IDbDataParameter[] mp = new IDbDataParameter[3];
            var dTbl = new DataTable("OptionCut");
            string sSQL;
            try
            {
                sSQL = "";
                if ((oConn == null))
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                if (oConn.IsTableExists((Strings.Trim("CrossDef"))))
                {
                    if ((Strings.UCase(strAllowMultipleOptionCut) == "YES") | (Strings.UCase(strAllowMultipleOptionCut) == "Y"))
                    {
                        // Per-cut branch. Both USD variants join Fixing_Rates_By_Cut on the pair
                        // code with the cut condition in ON.
                        if (I_blnUSDBased)
                        {
                            sSQL += " SELECT Distinct CD.Code, CD.DecimalRate, R.CurrencySpotRate,";
                            sSQL += " R.CurrencyDate,R.CurrencyTime ";
                            if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y")
                            {
                                sSQL += " ,R.FRC_Cut_Off_Time";
                            }
                            sSQL += " FROM ";
                            // The USD variant puts WITH (NOLOCK) directly on both tables.
                            sSQL += PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD WITH (NOLOCK) Left join";
                            sSQL += " " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut R WITH (NOLOCK)";
                            if (Strings.Left(strShowPriceProvider.ToUpper(), 1) == "Y")
                            {
                                if (p_blnIs_PriceProvider_ID_Exists)
                                {
                                    sSQL+= "  INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider PP WITH (NOLOCK) ON R.PriceProvider_ID=PP.PP_ID AND R.PriceProvider_ID=" + l_PriceProvider;
                                }
                            }
                            // ON is appended after the optional provider join text, which ties the
                            // rates table to CrossDef by the pair code.
                            sSQL += " ON  CD.Code = R.CurrencyPairMnemonic ";
                            sSQL += " AND R.Option_Cut IN (@I_strOCL)";
                            sSQL += " WHERE 1=1";
                            sSQL += " AND CD.ActivationFlag = 1";
                            sSQL += " AND UPPER(CD.AssetOrder) = 'STANDARD'";
                            // Upper-casing Asset1 and Asset2 makes the USD test ignore case, so
                            // 'usd' stored in either column still counts.
                            sSQL += " AND (UPPER(CD.Asset1) = 'USD'OR UPPER(CD.Asset2) = 'USD')";
                        }
                        else
                        {
                            sSQL += " SELECT Distinct CD.Code, CD.DecimalRate, R.CurrencySpotRate,";
                            sSQL += " R.CurrencyDate,R.CurrencyTime ";
                            if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y")
                            {
                                sSQL += " ,R.FRC_Cut_Off_Time";
                            }
                            sSQL += " FROM ";
                            // The non-USD variant puts no hint on CrossDef and
                            // DB_Com_Methods.WNLC() on the rates table.
                            sSQL += PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD  Left join";
                            sSQL += " " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut R " + DB_Com_Methods.WNLC();
                            if (Strings.Left(strShowPriceProvider.ToUpper(), 1) == "Y")
                            {
                                if (p_blnIs_PriceProvider_ID_Exists)
                                {
                                    sSQL+= "  INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider PP WITH (NOLOCK) ON R.PriceProvider_ID=PP.PP_ID AND R.PriceProvider_ID=" + l_PriceProvider;
                                }
                            }
                            sSQL += " ON  CD.Code = R.CurrencyPairMnemonic";
                            sSQL += " AND R.Option_Cut IN (@I_strOCL)";
                            sSQL += " WHERE 1=1";
                            sSQL += " AND CD.ActivationFlag = 1";
                            sSQL += " AND UPPER(CD.AssetOrder) = 'STANDARD'";
                            // A pair is kept only when neither side is USD. A NULL Asset1 or
                            // Asset2 makes NOT IN unknown rather than true, so such pairs are
                            // dropped.
                            sSQL += " AND (UPPER(CD.Asset1) NOT IN ('USD') AND UPPER(CD.Asset2) NOT IN ('USD'))";
                        }
                    }
                    else
                    {
                        // Single-cut table. The same USD split is applied to RatesFixingSpotRates,
                        // with no cut or provider filter.
                        if (I_blnUSDBased == true)
                        {
                            sSQL += "SELECT Distinct CD.Code, CD.DecimalRate, R.CurrencySpotRate, ";
                            sSQL += " R.CurrencyDate,R.CurrencyTime";
                            if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y")
                            {
                                sSQL += " ,R.FRC_Cut_Off_Time";
                            }
                            // RatesFixingSpotRates is the optional side of a RIGHT OUTER JOIN, so
                            // every active STANDARD pair appears even without a stored rate.
                            sSQL = sSQL + " FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates R " + DB_Com_Methods.WNLC() + " right outer join " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD " + DB_Com_Methods.WNLC();
                            sSQL += " on CD.Code = R.CurrencyPairMnemonic WHERE CD.ActivationFlag=1 AND UPPER(CD.AssetOrder)='STANDARD'";
                            sSQL += " AND (UPPER(CD.Asset1) = 'USD' OR UPPER(CD.Asset2) = 'USD')";
                        }
                        else
                        {
                            sSQL += "SELECT Distinct CD.Code, CD.DecimalRate, R.CurrencySpotRate, ";
                            sSQL += " R.CurrencyDate,R.CurrencyTime ";
                            if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y")
                            {
                                sSQL += " ,R.FRC_Cut_Off_Time";
                            }
                            // Same join as the USD variant. Only the asset condition appended next
                            // differs.
                            sSQL = sSQL + " FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates R " + DB_Com_Methods.WNLC() + " Right Outer Join " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD " + DB_Com_Methods.WNLC();
                            sSQL += " on CD.Code = R.CurrencyPairMnemonic WHERE CD.ActivationFlag=1 AND UPPER(CD.AssetOrder) = 'STANDARD'";
                            sSQL += " AND (UPPER(CD.Asset1) NOT IN ('USD') AND UPPER(CD.Asset2) NOT IN ('USD'))";
                        }
                    }
                    // The asset-type and code filters are shared by all four branches and appended
                    // after the branch text.
                    if ((Strings.UCase(Strings.Trim(I_strAsset_Type)) != "ALL"))
                    {
                        sSQL += " AND UPPER(CD.TypeAsset) = @I_strAsset_Type ";
                    }
                    else
                    {
                        sSQL += " AND ( UPPER(CD.TypeAsset) = 'EQ' OR UPPER(CD.TypeAsset) = 'FX' )";
                    }
                    // A blank pattern after trimming adds no LIKE condition.
                    if (!string.IsNullOrEmpty(Strings.UCase(Strings.Trim(I_strPair_Like))))
                    {
                        sSQL += " AND UPPER(CD.Code) Like @I_strPair_Like ";
                    }
                    // @I_strOCL is created even in the single-cut branches, where the text does
                    // not use it.
                    mp[0] = oConn.GetINParameter("@I_strOCL", I_strOCL, DbType.String);
                    mp[1] = oConn.GetINParameter("@I_strAsset_Type", I_strAsset_Type, DbType.String);
                    mp[2] = oConn.GetINParameter("@I_strPair_Like", ("%" + Strings.Trim(I_strPair_Like) + "%"), DbType.String);
                    // The query runs on a new DefinitionDBName accessor from the factory; oConn
                    // only made the parameters.
                    dTbl = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName).GetDataTable(sSQL.ToString(), mp);
                    if ((dTbl != null))
                    {
                        // Zero rows becomes null, so a caller cannot tell an empty result from a
                        // missing CrossDef table.
                        if ((dTbl.Rows.Count > 0))
                        {
                            return dTbl;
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
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // The error message names this method and keeps the original exception as the
                // inner exception.
                throw new Exception("Error occurred at DB_Read_FixingRate_Data :" + ex.Message, ex);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// DB_Get_FXRate_USD
        /// </summary>
        /// <param name="strCcy1"></param>
        /// <param name="strCcy2"></param>
        /// <param name="ManualEntryOnOff"></param>
        /// <param name="hwnd"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        internal double DB_Get_FXRate_USD(string strCcy1, string strCcy2, long ManualEntryOnOff = 0, long hwnd = 0)
        {
            // Returns the rate from strCcy1 to strCcy2. The same code gives 1. Otherwise the
            // newest direct RatesSpotRates row is used, else the inverse of the newest reverse
            // row, else a cross rate from DB_GetSimpleCrossRate tried in both directions. A null
            // or empty code gives 0, and so does a negative reverse quote.
            double dblRate = 0;
            double dblCcy1Rate = 0;
            try
            {
                string sSQL = "";
                if ((oConn == null))
                {
                    // oConn is created for the rates database when it is null. An accessor left by
                    // an earlier call on this object is reused as is.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }
                // The & evaluates both checks. Either code being null or empty skips all queries
                // and falls through to return 0.
                if (!string.IsNullOrEmpty(strCcy1) & !string.IsNullOrEmpty(strCcy2))
                {
                    // Codes are compared ordinally, so 'usd' and 'USD' are not treated as equal
                    // and do not short-cut to 1.
                    if ((strCcy1 == strCcy2))
                    {
                        dblRate = 1;
                        return dblRate;
                    }
                    parameters = new List<IDbDataParameter>();
                    // Direct quote: rows with DepositCurrency strCcy1 and AlternateCurrency
                    // strCcy2, newest SpotRateId first.
                    sSQL = "SELECT CurrencySpotRate FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates " + DB_Com_Methods.WNLC() + " WHERE ";
                    sSQL += "DepositCurrency=@strCcy1 AND AlternateCurrency=@strCcy2  ORDER BY ";
                    sSQL += " (SpotRateId) DESC";
                    parameters.Add(oConn.GetINParameter("@strCcy1", strCcy1, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strCcy2", strCcy2, DbType.String));
                    // Conversion.Val reads the leading number of the scalar's text. A result that
                    // Val reads as 0 counts as no direct quote.
                    dblCcy1Rate = Conversion.Val(oConn.ExecuteScalar(sSQL.ToString(), parameters.ToArray(), "0"));
                    // The list is replaced so the reverse lookup does not carry the parameters
                    // just used.
                    parameters = new List<IDbDataParameter>();
                    if ((dblCcy1Rate != 0))
                    {
                        dblCcy1Rate = dblCcy1Rate;
                    }
                    else
                    {
                        sSQL = "";
                        // Reverse quote: the codes are swapped in WHERE. The same two parameters
                        // are bound again, with @strCcy2 now naming the deposit side.
                        sSQL = "Select CurrencySpotRate FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates " + DB_Com_Methods.WNLC() + " WHERE ";
                        sSQL += "DepositCurrency=@strCcy2 and AlternateCurrency=@strCcy1 order by ";
                        sSQL += " (SpotRateId) desc";
                        parameters.Add(oConn.GetINParameter("@strCcy1", strCcy1, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strCcy2", strCcy2, DbType.String));
                        dblCcy1Rate = Conversion.Val(oConn.ExecuteScalar(sSQL.ToString(), parameters.ToArray(), "0"));
                        if ((dblCcy1Rate != 0))
                        {
                            // A positive reverse quote is inverted. For example, a stored 1.25
                            // from strCcy2 to strCcy1 gives 1 / 1.25 = 0.8 from strCcy1 to
                            // strCcy2.
                            if (dblCcy1Rate > 0)
                            {
                                dblCcy1Rate = 1 / Convert.ToDouble(dblCcy1Rate);
                            }
                            else
                            {
                                // A negative reverse quote is returned as 0, never inverted.
                                dblCcy1Rate = 0;
                            }
                        }
                        else
                        {
                            // No direct or reverse quote exists, so a two-leg cross from strCcy1
                            // to strCcy2 is tried first. The -1 written just before is overwritten
                            // at once.
                            dblCcy1Rate = -1;
                            dblCcy1Rate = DB_GetSimpleCrossRate(strCcy1, strCcy2);
                            if ((dblCcy1Rate <= 0))
                            {
                                // If that cross gives 0 or less, the cross from strCcy2 to strCcy1
                                // is computed and inverted. For example, 165 becomes 1 / 165,
                                // about 0.00606. A result that is still 0 is returned as 0.
                                dblCcy1Rate = DB_GetSimpleCrossRate(strCcy2, strCcy1);
                                if ((dblCcy1Rate > 0))
                                {
                                    dblCcy1Rate = 1 / dblCcy1Rate;
                                }
                            }
                        }
                    }
                    // The nested DB_GetSimpleCrossRate calls clear oConn in their own finally
                    // blocks. This method does not touch oConn after them, so that does no harm
                    // here.
                    return dblCcy1Rate;
                }
            }
            catch (Exception ex)
            {
                // The message names DB_Get_FXRate; the original exception is kept as the inner
                // exception.
                throw new Exception("Error occurred at DB_Get_FXRate :" + ex.Message, ex);
            }
            finally
            {
                oConn = null;
            }
            // Reached only when a code is null or empty, returning 0.
            return dblRate;
        }

        /// <summary>
        /// DB_GetSimpleCrossRate
        /// </summary>
        /// <param name="strCcy1"></param>
        /// <param name="strCcy2"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        internal double DB_GetSimpleCrossRate(string strCcy1, string strCcy2)
        {
            // Derives the rate from strCcy1 to strCcy2 from two RatesSpotRates rows that share a
            // third currency, trying three join shapes in turn. It returns 0 when no shape matches
            // or when either code is empty. For each shape, a SELECT * self-join is run only to
            // see whether any matching pair of rows exists; the A and B rates are then read with
            // separate scalar queries ordered by newest SpotRateId.
            double dblRate = 0;
            double dblCcy1Rate = 0;
            double dblCcy2Rate = 0;
            DataTable dtblTest = null;
            try
            {
                // Both codes are required. Otherwise no query runs and 0 is returned.
                if (!string.IsNullOrEmpty(strCcy1) & !string.IsNullOrEmpty(strCcy2))
                {
                    string sSQL = "";
                    // Each query gets a new parameter list, so no parameter from an earlier query
                    // is sent with the next.
                    parameters = new List<IDbDataParameter>();
                    if ((oConn == null))
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                    }
                    // Shape one is a chain: row A quotes strCcy1 against some currency X, and row
                    // B quotes X against strCcy2. The comma join with its WHERE condition finds
                    // every such pair of rows.
                    sSQL = "Select * From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                    sSQL += " Where A.DepositCurrency =@strCcy1 And B.AlternateCurrency =@strCcy2";
                    sSQL += " And A.AlternateCurrency = B.DepositCurrency";
                    parameters.Add(oConn.GetINParameter("@strCcy1", strCcy1, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strCcy2", strCcy2, DbType.String));
                    dtblTest = oConn.GetDataTable(sSQL.ToString(), parameters.ToArray());
                    // Only the presence of rows matters here; the test table's contents are not
                    // read.
                    if (dtblTest.Rows.Count > 0)
                    {
                        parameters = new List<IDbDataParameter>();
                        sSQL = "";
                        // The A leg is the newest strCcy1-to-X rate, by A.SpotRateId.
                        sSQL = sSQL + "Select A.CurrencySpotRate as ASpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                        sSQL += " Where A.DepositCurrency =@strCcy1  And B.AlternateCurrency =@strCcy2";
                        sSQL += " And A.AlternateCurrency = B.DepositCurrency";
                        sSQL += " Order By (A.spotRateId) Desc";
                        parameters.Add(oConn.GetINParameter("@strCcy1", strCcy1, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strCcy2", strCcy2, DbType.String));
                        dblCcy1Rate = Conversion.Val(oConn.ExecuteScalar(sSQL.ToString(), parameters.ToArray(), "0"));
                        if ((dblCcy1Rate == 0))
                        {
                            dblCcy1Rate = 0;
                        }
                        else
                        {
                            dblCcy1Rate = dblCcy1Rate;
                        }
                        sSQL = "";
                        parameters = new List<IDbDataParameter>();
                        // The B leg is ordered by A's id first, so it comes from the pairing with
                        // the newest A row, and then from the newest B within that pairing.
                        sSQL = "Select B.CurrencySpotRate as BSpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                        sSQL += " Where A.DepositCurrency =@strCcy1  And B.AlternateCurrency =@strCcy2 ";
                        sSQL += " And A.AlternateCurrency = B.DepositCurrency";
                        sSQL += " Order By (A.spotRateId) Desc, (B.spotRateId) Desc";
                        parameters.Add(oConn.GetINParameter("@strCcy1", strCcy1, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strCcy2", strCcy2, DbType.String));
                        dblCcy2Rate = Conversion.Val(oConn.ExecuteScalar(sSQL.ToString(), parameters.ToArray(), "0"));
                        if ((dblCcy2Rate == 0))
                        {
                            dblCcy2Rate = 0;
                        }
                        else
                        {
                            dblCcy2Rate = dblCcy2Rate;
                        }
                        // Worked example: an A rate of 1.1 and a B rate of 150 give 1.1 * 150 =
                        // 165. A leg that reads as 0 makes the product 0.
                        dblRate = dblCcy1Rate * dblCcy2Rate;
                    }
                    else
                    {
                        sSQL = "";
                        parameters = new List<IDbDataParameter>();
                        // Shape two is a common alternate: A quotes strCcy1 against X and B quotes
                        // strCcy2 against the same X. The rate from strCcy1 to strCcy2 is then A
                        // divided by B.
                        sSQL = "Select * From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                        sSQL += " Where A.DepositCurrency =@strCcy1  And B.DepositCurrency =@strCcy2";
                        sSQL += " And A.AlternateCurrency = B.AlternateCurrency";
                        parameters.Add(oConn.GetINParameter("@strCcy1", strCcy1, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strCcy2", strCcy2, DbType.String));
                        dtblTest = oConn.GetDataTable(sSQL.ToString(), parameters.ToArray());
                        // Unlike the first shape, this test also guards against a null table.
                        if ((dtblTest != null) && dtblTest.Rows.Count > 0)
                        {
                            parameters = new List<IDbDataParameter>();
                            sSQL = "";
                            sSQL = "Select A.CurrencySpotRate as ASpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                            sSQL += " Where A.DepositCurrency =@strCcy1  And B.DepositCurrency =@strCcy2";
                            sSQL += " And A.AlternateCurrency = B.AlternateCurrency";
                            sSQL += " Order By (A.spotrateid) Desc";
                            parameters.Add(oConn.GetINParameter("@strCcy1", strCcy1, DbType.String));
                            parameters.Add(oConn.GetINParameter("@strCcy2", strCcy2, DbType.String));
                            // The newest A leg for shape two, read through Conversion.Val.
                            dblCcy1Rate = Conversion.Val(oConn.ExecuteScalar(sSQL.ToString(), parameters.ToArray(), "0"));
                            if ((dblCcy1Rate == 0))
                            {
                                dblCcy1Rate = 0;
                            }
                            else
                            {
                                dblCcy1Rate = dblCcy1Rate;
                            }
                            parameters = new List<IDbDataParameter>();
                            sSQL = "";
                            sSQL = "Select B.CurrencySpotRate as BSpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                            sSQL += " Where A.DepositCurrency =@strCcy1  And B.DepositCurrency =@strCcy2";
                            sSQL += " And A.AlternateCurrency = B.AlternateCurrency";
                            sSQL += " Order By (A.spotrateid) Desc, (B.spotrateid) Desc";
                            parameters.Add(oConn.GetINParameter("@strCcy1", strCcy1, DbType.String));
                            parameters.Add(oConn.GetINParameter("@strCcy2", strCcy2, DbType.String));
                            // The B leg again follows the newest A row first, then the newest B
                            // row.
                            dblCcy2Rate = Conversion.Val(oConn.ExecuteScalar(sSQL.ToString(), parameters.ToArray(), "0"));
                            if ((dblCcy2Rate == 0))
                            {
                                dblCcy2Rate = 0;
                            }
                            else
                            {
                                dblCcy2Rate = dblCcy2Rate;
                            }
                            // A B rate of 0 leaves the result at 0 instead of dividing by zero.
                            // Example: A 1.1 and B 1.25 give 1.1 * (1 / 1.25) = 0.88.
                            if ((dblCcy2Rate != 0))
                            {
                                dblRate = dblCcy1Rate * (1 / dblCcy2Rate);
                            }
                        }
                        else
                        {
                            parameters = new List<IDbDataParameter>();
                            sSQL = "";
                            // Shape three is a common deposit: A quotes X against strCcy1 and B
                            // quotes the same X against strCcy2. The rate from strCcy1 to strCcy2
                            // is then B divided by A.
                            sSQL = "Select * From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                            sSQL += " Where A.AlternateCurrency =@strCcy1  And B.AlternateCurrency =@strCcy2";
                            sSQL += " And A.DepositCurrency = B.DepositCurrency";
                            parameters.Add(oConn.GetINParameter("@strCcy1", strCcy1, DbType.String));
                            parameters.Add(oConn.GetINParameter("@strCcy2", strCcy2, DbType.String));
                            dtblTest = oConn.GetDataTable(sSQL.ToString(), parameters.ToArray());
                            if ((dtblTest != null) && dtblTest.Rows.Count > 0)
                            {
                                parameters = new List<IDbDataParameter>();
                                sSQL = "";
                                sSQL = "Select A.CurrencySpotRate as ASpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                                sSQL += " Where A.AlternateCurrency =@strCcy1  And B.AlternateCurrency =@strCcy2";
                                sSQL += " And A.DepositCurrency = B.DepositCurrency";
                                sSQL += " Order By (A.spotrateid) Desc";
                                parameters.Add(oConn.GetINParameter("@strCcy1", strCcy1, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strCcy2", strCcy2, DbType.String));
                                // The A leg is the newest X-to-strCcy1 rate; a reading of 0 stays
                                // 0.
                                dblCcy1Rate = Conversion.Val(oConn.ExecuteScalar(sSQL.ToString(), parameters.ToArray(), "0"));
                                if ((dblCcy1Rate == 0))
                                {
                                    dblCcy1Rate = 0;
                                }
                                parameters = new List<IDbDataParameter>();
                                sSQL = "";
                                sSQL = "Select B.CurrencySpotRate as BSpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                                sSQL += " Where A.AlternateCurrency =@strCcy1  And B.AlternateCurrency =@strCcy2";
                                sSQL += " And A.DepositCurrency = B.DepositCurrency";
                                sSQL += " Order By (A.spotrateid) Desc, (B.spotrateid) Desc";
                                parameters.Add(oConn.GetINParameter("@strCcy1", strCcy1, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strCcy2", strCcy2, DbType.String));
                                // The B leg comes from the pairing with the newest A row, then the
                                // newest B row.
                                dblCcy2Rate = Conversion.Val(oConn.ExecuteScalar(sSQL.ToString(), parameters.ToArray(), "0"));
                                if ((dblCcy2Rate == 0))
                                {
                                    dblCcy2Rate = 0;
                                }
                                // Guarded on A this time, because A is the divisor. Example: A
                                // 1.25 and B 1.1 give (1 / 1.25) * 1.1 = 0.88.
                                if ((dblCcy1Rate != 0))
                                {
                                    dblRate = (1 / dblCcy1Rate) * dblCcy2Rate;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error message names this method and keeps the original exception as the
                // inner exception.
                throw new Exception("Error occurred at DB_GetSimpleCrossRate :" + ex.Message, ex);
            }
            finally
            {
                // Clearing oConn here also clears it for DB_Get_FXRate_USD when it calls this
                // method.
                oConn = null;
            }
            // Still 0 when no shape matched, when a divisor was 0, or when a code was empty.
            return dblRate;
        }

        /// <summary>
        /// return CrossDef Code
        /// </summary>
        /// <returns>DataTable</returns>
        internal DataTable GetCrossDefData()
        {
            // Returns every CrossDef code in one column named Code, or null when the table has no
            // rows.
            var dTbl = new DataTable("CrossDefData");
            string sSQL;
            try
            {
                sSQL = "";
                if ((oConn == null))
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // No activation, asset-order or asset-type filter is applied, so inactive pairs
                // are listed too.
                sSQL = "Select code As Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef WITH(NOLOCK)";
                dTbl = oConn.GetDataTable(sSQL);
                // A table with rows is returned and an empty one becomes null.
                if ((dTbl.Rows.Count > 0))
                {
                    return dTbl;
                }
                else if ((dTbl.Rows.Count == 0))
                {
                    return null;
                }
                return dTbl;
            }
            catch (Exception ex)
            {
                // The error message names this method and keeps the original exception as the
                // inner exception.
                throw new Exception("Error occurred at GetCrossDefData :" + ex.Message, ex);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// DB_Save_FSR_Data
        /// </summary>
        /// <param name="IA_udtFixingSpotRate"></param>
        /// <param name="I_strOCL"></param>
        /// <param name="l_PP_ID"></param>
        /// <param name="I_strAllowUserToSaveFixingDate"></param>
        /// <param name="strAllowMultipleOptionCut"></param>
        /// <param name="strEnableAuditTrailFunctionalityForRatesImport"></param>
        /// <param name="StrUserID"></param>
        /// <param name="Global_Server_Date"></param>
        /// <param name="strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen"></param>
        /// <param name="StrCurrentHostIPAddress"></param>
        /// <param name="AllowFixingRateUpdateInIndexTables"></param>
        /// <param name="strShowPriceProvider"></param>
        /// <param name="p_blnIs_PriceProvider_ID_Exists"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool DB_Save_FSR_Data(DataContract.DCFixingSpotRate[] IA_udtFixingSpotRate, string I_strOCL, long l_PP_ID, string I_strAllowUserToSaveFixingDate, string strAllowMultipleOptionCut, string strEnableAuditTrailFunctionalityForRatesImport, string StrUserID, string Global_Server_Date, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen,
                string StrCurrentHostIPAddress, string AllowFixingRateUpdateInIndexTables, string strShowPriceProvider = "N", bool p_blnIs_PriceProvider_ID_Exists = false)
        {
            // Writes each DCFixingSpotRate in IA_udtFixingSpotRate to the rates database. It
            // returns true when the loop finishes, and false when Fixing_Rates_History is missing,
            // when DBType is not SQLSERVER, or when a spot statement reports failure. For each
            // item the spot row is updated when IsRatesRecordExist finds one and inserted
            // otherwise. With multiple option cuts, a history row tagged with this call's batch id
            // follows. Audit-log rows are written only when
            // strEnableAuditTrailFunctionalityForRatesImport is exactly "Y".
            long l_NextValue = 0;
            int i = 0;
            bool blnSpotRateId = false;
            var parameters = new List<IDbDataParameter>();
            List<IDbDataParameter> prmSpotHistory = null;
            List<IDbDataParameter> prmHistory = null;
            // Batch id shared by every history row written in one call. It stays 0 unless the
            // multi-cut flag starts with y or Y.
            long i_Transaction_Batch_ID = 0;
            DataTable dTbl = null;
            // One builder per kind of statement: spot write, old and new audit images, history,
            // and history audit.
            var sSQL = new StringBuilder();
            DataContract.DCFixingSpotRate udtVolSave;
            StringBuilder sSQLHistory = null;
            StringBuilder sSQLSpot = null;
            StringBuilder sSQLSpotHistory = null;
            StringBuilder sSQLSpotLog = null;
            StringBuilder sSQLHistoryLog = null;
            int Rows;
            // Global_Server_Date must parse as a date. This conversion runs before the try, so a
            // bad value throws without the method's wrapping.
            DateTime strServerDate = Convert.ToDateTime(Global_Server_Date.ToString());
            // Passing DateTime.Now through its default string form drops fractions of a second.
            // This value supplies the time part of saved rows, and the date part where the code
            // takes it from the clock.
            DateTime strServerTime = Convert.ToDateTime(System.DateTime.Now.ToString());
            try
            {
                sSQLSpot = new StringBuilder();
                sSQL = new StringBuilder();
                sSQLHistory = new StringBuilder();
                if ((oConn == null))
                {
                    // Rates database accessor for the table check and the batch query.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }
                // Without Fixing_Rates_History nothing is written and false is returned, even in
                // single-cut mode, which never writes history.
                if (oConn.IsTableExists("Fixing_Rates_History"))
                {
                    // Only SQLSERVER is handled. Any other DBType returns false without writing.
                    if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "SQLSERVER"))
                    {
                        // The batch id is one more than the largest Batch_ID in
                        // Fixing_Rates_History; for example, 41 gives 42. An empty table makes MAX
                        // return NULL, which gives 1.
                        if (Strings.Left(strAllowMultipleOptionCut.ToUpper(), 1) == "Y")
                        {
                            sSQL.Append("SELECT MAX(Batch_ID) AS Batch_ID FROM " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_History " + DB_Com_Methods.WNLC());
                            // The batch query runs once, before the loop, so all items in this
                            // call share the id.
                            dTbl = oConn.GetDataTable(sSQL.ToString());
                            if (dTbl != null && dTbl.Rows.Count > 0)
                            {
                                Rows = 0;
                                // MAX yields a single row, so this loop runs once.
                                while (Rows <= dTbl.Rows.Count - 1)
                                {
                                    System.Data.DataRow dr = dTbl.Rows[Rows];
                                    if (Information.IsDBNull(dr["Batch_ID"]))
                                    {
                                        i_Transaction_Batch_ID = 1;
                                    }
                                    else
                                    {
                                        i_Transaction_Batch_ID = Convert.ToInt64(dr["Batch_ID"]) + 1;
                                    }
                                    Rows++;
                                }
                            }
                            else
                            {
                                // No table or no rows also starts the batch at 1.
                                i_Transaction_Batch_ID = 1;
                            }
                        }
                        // blnSpotRateId records whether SpotRateId is an identity column in the
                        // spot table in use. When it is not, inserts take the next id from
                        // DB_Com_Methods.GetNextValue and name the column explicitly. It is read
                        // once, before the loop, and also decides whether history rows carry an
                        // explicit SpotRateId.
                        if ((Strings.UCase(strAllowMultipleOptionCut) == "YES") | (Strings.UCase(strAllowMultipleOptionCut) == "Y"))
                        {
                            blnSpotRateId = oConn.IsIdentitySet("Fixing_Rates_By_Cut", "SpotRateId");
                        }
                        else
                        {
                            blnSpotRateId = oConn.IsIdentitySet("RatesFixingSpotRates", "SpotRateId");
                        }
                        // Items are handled in array order, and each one is written fully before
                        // the next starts.
                        for (i = 0; i <= IA_udtFixingSpotRate.Length - 1; i++)
                        {
                            // getCurrencyPairId returns 0 for a code missing from CrossDef, and
                            // such items are skipped without error. It also leaves oConn holding a
                            // DefinitionDBName accessor.
                            if ((getCurrencyPairId(IA_udtFixingSpotRate[i].CurrencyPairMnemonic) != 0))
                            {
                                // New builders and parameter lists for each item keep one item's
                                // text and values out of the next.
                                parameters = new List<IDbDataParameter>();
                                prmSpotHistory = new List<IDbDataParameter>();
                                prmHistory = new List<IDbDataParameter>();
                                sSQLSpot = new StringBuilder();
                                sSQLSpotHistory = new StringBuilder();
                                sSQLSpotLog = new StringBuilder();
                                sSQLHistory = new StringBuilder();
                                sSQLHistoryLog = new StringBuilder();
                                sSQL = new StringBuilder();
                                // Re-checked because the methods called in this loop clear oConn
                                // in their finally blocks.
                                if ((oConn == null))
                                {
                                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                                }
                                // udtVolSave is the current item; all values below are read from
                                // it.
                                udtVolSave = IA_udtFixingSpotRate[i];
                                // IsRatesRecordExist decides between update and insert using the
                                // same cut and provider flags as the write. It leaves oConn null
                                // when it returns.
                                if (IsRatesRecordExist(IA_udtFixingSpotRate[i].CurrencyPairMnemonic, l_PP_ID, Convert.ToString(I_strOCL), strAllowMultipleOptionCut, strShowPriceProvider, p_blnIs_PriceProvider_ID_Exists))
                                {
                                    if ((oConn == null))
                                    {
                                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                                    }
                                    // Per-cut update path, matched by pair, cut and, when enabled,
                                    // provider.
                                    if ((Strings.UCase(strAllowMultipleOptionCut) == "YES") | (Strings.UCase(strAllowMultipleOptionCut) == "Y"))
                                    {

                                        if ((strEnableAuditTrailFunctionalityForRatesImport == "Y"))
                                        {
                                            // Old-image audit row: an INSERT...SELECT copies the
                                            // current Fixing_Rates_By_Cut row into the log with
                                            // iudType 'U' and flag 'O'. It runs before the UPDATE,
                                            // so the log keeps the values being replaced.
                                            sSQLSpotLog.Append("insert into " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log(CurrencyPairId,CurrencySpotRate,\r\n");
                                            sSQLSpotLog.Append("CurrencyDate,CurrencyTime,DepositCurrency, AlternateCurrency, CurrencyPairMnemonic,\r\n");
                                            sSQLSpotLog.Append("GoodOrderLabel, GoodOrderRate, Fixing_Source,Option_Cut, Entity_Id,\r\n");
                                            if ((Strings.UCase(strShowPriceProvider) == "Y"))
                                            {
                                                if (p_blnIs_PriceProvider_ID_Exists)
                                                {
                                                    sSQLSpotLog.Append(" PriceProvider_ID,\r\n");
                                                }
                                            }
                                            sSQLSpotLog.Append("iudType,auditactionby,auditactionat,old_new_flag,SequenceId,AuditIp,Audit_Id)\r\n");
                                            sSQLSpotLog.Append("select CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency,\r\n");
                                            sSQLSpotLog.Append("AlternateCurrency,CurrencyPairMnemonic,GoodOrderLabel,GoodOrderRate,\r\n");
                                            sSQLSpotLog.Append("Fixing_Source,Option_Cut,Entity_Id,\r\n");
                                            if ((Strings.UCase(strShowPriceProvider) == "Y"))
                                            {
                                                if (p_blnIs_PriceProvider_ID_Exists)
                                                {
                                                    sSQLSpotLog.Append(" PriceProvider_ID,\r\n");
                                                }
                                            }
                                            if ((Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y"))
                                            {
                                                // When users may save fixing dates, auditactionat is
                                                // the item's own CurrencyDateTime.
                                                sSQLSpotLog.Append("'U','" + StrUserID + "','" + udtVolSave.CurrencyDateTime + "','O',");
                                            }
                                            else
                                            {
                                                // Otherwise auditactionat is the server date as
                                                // 'dd-MMM-yyyy' followed by the current time after
                                                // Core_Date.PelroRioDate, as 'hh:mm:ss tt'.
                                                sSQLSpotLog.Append("'U','" + StrUserID + "','" + Strings.Format(Convert.ToDateTime(strServerDate), "dd-MMM-yyyy") + " " + Strings.Format(Core_Date.PelroRioDate(Convert.ToDateTime(strServerTime)), "hh:mm:ss tt ") + "','O',");
                                            }
                                            if ((oConn == null))
                                            {
                                                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                                            }
                                            StringBuilder sSQLAuditID = null;
                                            List<IDbDataParameter> prmAuditID = new List<IDbDataParameter>();
                                            sSQLAuditID = new StringBuilder();
                                            // SequenceId counts separately for each pair, cut and
                                            // (optionally) provider: it is one more than the
                                            // highest so far, e.g. 3 gives 4, or 1 for the first
                                            // entry.
                                            sSQLAuditID.Append("select isnull(max(sequenceid),0)+1 ");
                                            sSQLAuditID.Append(" from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log \r\n");
                                            sSQLAuditID.Append(" WHERE CurrencyPairMnemonic= @CurrencyPairMnemonic\r\n");
                                            prmAuditID.Add(oConn.GetINParameter("@CurrencyPairMnemonic", udtVolSave.CurrencyPairMnemonic, DbType.String));
                                            sSQLAuditID.Append(" AND Option_Cut = @I_strOCL\r\n");
                                            // The cut is trimmed and upper-cased here, as in the
                                            // UPDATE, so audit and spot rows use the same form.
                                            prmAuditID.Add(oConn.GetINParameter("@I_strOCL", Strings.UCase(Strings.Trim(I_strOCL)), DbType.String));
                                            if ((Strings.UCase(strShowPriceProvider) == "Y"))
                                            {
                                                if (p_blnIs_PriceProvider_ID_Exists)
                                                {
                                                    sSQLAuditID.Append(" AND PriceProvider_ID=" + l_PP_ID);
                                                }
                                            }
                                            int auditId;
                                            // The sequence number is read in a separate query and
                                            // then written into the INSERT text as a literal.
                                            auditId = oConn.ExecuteIntegerScalar(sSQLAuditID.ToString(), prmAuditID.ToArray());
                                            sSQLAuditID = null;
                                            sSQLSpotLog.Append(auditId + ",");
                                            sSQLSpotLog.Append("'" + StrCurrentHostIPAddress + "',\r\n");
                                            // Audit_Id is computed inside the statement as one
                                            // more than the highest in the whole log table, not
                                            // per pair.
                                            sSQLSpotLog.Append("(select isnull(max(Audit_Id),0)+1 from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log)");
                                            sSQLSpotLog.Append(" from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut \r\n");
                                            // The pair and cut are written into this statement as
                                            // literals, because it runs with no parameters.
                                            sSQLSpotLog.Append(" WHERE CurrencyPairMnemonic='" + udtVolSave.CurrencyPairMnemonic + "'\r\n");
                                            sSQLSpotLog.Append(" AND Option_Cut = '" + Strings.UCase(Strings.Trim(I_strOCL)) + "'\r\n");
                                            if ((Strings.UCase(strShowPriceProvider) == "Y"))
                                            {
                                                if (p_blnIs_PriceProvider_ID_Exists)
                                                {
                                                    sSQLSpotLog.Append(" AND PriceProvider_ID=" + l_PP_ID);
                                                }
                                            }
                                        }
                                        if ((strEnableAuditTrailFunctionalityForRatesImport == "Y"))
                                        {
                                            // The old image is written now, ahead of the UPDATE
                                            // below.
                                            oConn.ExecuteSQL(sSQLSpotLog.ToString(), new IDbDataParameter[0]);
                                        }
                                        // Per-cut update: sets the rate, GoodOrderRate, both date
                                        // columns and optionally the cut-off time on the row for
                                        // this pair and cut.
                                        sSQLSpot.Append("UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut " + DB_Com_Methods.WRLC());
                                        sSQLSpot.Append(" SET CurrencySpotRate = @CurrencySpotRate");
                                        parameters.Add(GetStringParameter("@CurrencySpotRate", udtVolSave.CurrencySpotRate));
                                        // When I_strAllowUserToSaveFixingDate starts with y or Y,
                                        // CurrencyDate and CurrencyTime both take the item's
                                        // CurrencyDateTime.
                                        if ((Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y"))
                                        {
                                            sSQLSpot.Append(" ,CurrencyDate=@CurrencyDateTime");
                                            sSQLSpot.Append(" ,CurrencyTime=@CurrencyDateTime");
                                            parameters.Add(GetStringParameter("@CurrencyDateTime", udtVolSave.CurrencyDateTime));
                                        }
                                        else
                                        {
                                            // Otherwise both columns get a 'dd-MMM-yyyy hh:mm:ss
                                            // tt' text. CurrencyDate takes its date part from
                                            // Global_Server_Date, while CurrencyTime takes its
                                            // date part from the clock.
                                            sSQLSpot.Append(" ,CurrencyDate='" + Convert.ToDateTime(strServerDate).ToString("dd-MMM-yyyy") + " " + Convert.ToDateTime(strServerTime).ToString("hh:mm:ss tt ") + "' ");
                                            sSQLSpot.Append(" ,CurrencyTime='" + Convert.ToDateTime(strServerTime).ToString("dd-MMM-yyyy") + " " + Convert.ToDateTime(strServerTime).ToString("hh:mm:ss tt ") + "' ");
                                        }
                                        // GoodOrderRate reuses @CurrencySpotRate, so both columns
                                        // hold the same value afterwards.
                                        sSQLSpot.Append(" ,GoodOrderRate=@CurrencySpotRate");
                                        if ((Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y"))
                                        {
                                            sSQLSpot.Append(" ,FRC_Cut_Off_Time=@FRC_Cut_Off_Time");
                                            // Bound only when the column is in the text, so the
                                            // list matches the placeholders.
                                            parameters.Add(GetStringParameter("@FRC_Cut_Off_Time", udtVolSave.FRC_Cut_Off_Time));
                                        }
                                        // LIKE without added wildcards behaves as equality unless
                                        // the mnemonic itself contains % or _.
                                        sSQLSpot.Append(" WHERE CurrencyPairMnemonic LIKE @CurrencyPairMnemonic");
                                        parameters.Add(GetStringParameter("@CurrencyPairMnemonic", udtVolSave.CurrencyPairMnemonic));
                                        sSQLSpot.Append(" AND Option_Cut = @I_strOCL");
                                        // The cut is trimmed and upper-cased before binding, so '
                                        // ny ' matches a stored 'NY'.
                                        parameters.Add(GetStringParameter("@I_strOCL", Strings.UCase(Strings.Trim(I_strOCL))));
                                        if ((Strings.UCase(strShowPriceProvider) == "Y"))
                                        {
                                            if (p_blnIs_PriceProvider_ID_Exists)
                                            {
                                                // The provider id is concatenated into the text as a
                                                // number.
                                                sSQLSpot.Append(" AND PriceProvider_ID = " + l_PP_ID + " ");
                                            }
                                        }
                                        // New-image audit row, flag 'N'. It is prepared here but
                                        // run only after the UPDATE succeeds, so it copies the
                                        // updated values.
                                        if ((strEnableAuditTrailFunctionalityForRatesImport == "Y"))
                                        {
                                            sSQLSpotHistory.Append("insert into " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log(CurrencyPairId,CurrencySpotRate,\r\n");
                                            sSQLSpotHistory.Append("CurrencyDate,CurrencyTime,DepositCurrency, AlternateCurrency, CurrencyPairMnemonic,\r\n");
                                            sSQLSpotHistory.Append("GoodOrderLabel, GoodOrderRate, Fixing_Source,Option_Cut, Entity_Id,\r\n");
                                            if ((Strings.UCase(strShowPriceProvider) == "Y"))
                                            {
                                                if (p_blnIs_PriceProvider_ID_Exists)
                                                {
                                                    sSQLSpotHistory.Append(" PriceProvider_ID,\r\n");
                                                }
                                            }
                                            sSQLSpotHistory.Append("iudType,auditactionby,auditactionat,old_new_flag,SequenceId,AuditIp,Audit_Id)\r\n");
                                            sSQLSpotHistory.Append("select CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency,\r\n");
                                            sSQLSpotHistory.Append("AlternateCurrency,CurrencyPairMnemonic,GoodOrderLabel,GoodOrderRate,\r\n");
                                            sSQLSpotHistory.Append("Fixing_Source,Option_Cut,Entity_Id,\r\n");
                                            if ((Strings.UCase(strShowPriceProvider) == "Y"))
                                            {
                                                if (p_blnIs_PriceProvider_ID_Exists)
                                                {
                                                    sSQLSpotHistory.Append(" PriceProvider_ID, ");
                                                }
                                            }
                                            if ((Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y"))
                                            {
                                                sSQLSpotHistory.Append("'U',@StrUserID,'" + Strings.Format(Convert.ToDateTime(strServerDate), "dd-MMM-yyyy") + " " + Strings.Format(Convert.ToDateTime(strServerTime), "hh:mm:ss tt ") + "','N',");
                                            }
                                            else
                                            {
                                                sSQLSpotHistory.Append("'U',@StrUserID,'" + Strings.Format(Convert.ToDateTime(strServerDate), "dd-MMM-yyyy") + " " + Strings.Format(Convert.ToDateTime(strServerTime), "hh:mm:ss tt ") + "','N',");
                                            }

                                            StringBuilder sSQLAuditID = null;
                                            List<IDbDataParameter> prmAuditID = new List<IDbDataParameter>();
                                            sSQLAuditID = new StringBuilder();
                                            sSQLAuditID.Append("select isnull(max(sequenceid),0)+1 ");
                                            sSQLAuditID.Append(" from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log with (NOLOCK) \r\n");
                                            sSQLAuditID.Append(" WHERE CurrencyPairMnemonic=@CurrencyPairMnemonic\r\n");
                                            prmAuditID.Add(GetStringParameter("@CurrencyPairMnemonic", udtVolSave.CurrencyPairMnemonic));
                                            sSQLAuditID.Append(" AND Option_Cut = @I_strOCL\r\n");
                                            prmAuditID.Add(GetStringParameter("@I_strOCL", Strings.UCase(Strings.Trim(I_strOCL))));
                                            if ((Strings.UCase(strShowPriceProvider) == "Y"))
                                            {
                                                if (p_blnIs_PriceProvider_ID_Exists)
                                                {
                                                    sSQLAuditID.Append(" AND PriceProvider_ID = " + l_PP_ID);
                                                }
                                            }
                                            int auditId;
                                            // The sequence is read now, after the old image was
                                            // written, so the new image gets the next number; e.g.
                                            // old 4, then new 5.
                                            auditId = oConn.ExecuteIntegerScalar(sSQLAuditID.ToString(), prmAuditID.ToArray());
                                            sSQLAuditID = null;
                                            sSQLSpotHistory.Append(auditId + ",");
                                            sSQLSpotHistory.Append("@StrCurrentHostIPAddress,\r\n");
                                            sSQLSpotHistory.Append("(select isnull(max(Audit_Id),0)+1 from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log)");
                                            sSQLSpotHistory.Append(" from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut \r\n");
                                            // Unlike the old image, this statement binds the user,
                                            // address, pair and cut as parameters.
                                            sSQLSpotHistory.Append(" WHERE CurrencyPairMnemonic=@CurrencyPairMnemonic\r\n");
                                            sSQLSpotHistory.Append("AND Option_Cut = @I_strOCL\r\n");
                                            if ((Strings.UCase(strShowPriceProvider) == "Y"))
                                            {
                                                if (p_blnIs_PriceProvider_ID_Exists)
                                                {
                                                    sSQLSpotHistory.Append(" AND PriceProvider_ID='" + l_PP_ID + "' ");
                                                }
                                            }
                                            prmSpotHistory.Add(GetStringParameter("@StrUserID", StrUserID));
                                            prmSpotHistory.Add(GetStringParameter("@StrCurrentHostIPAddress", StrCurrentHostIPAddress));
                                            prmSpotHistory.Add(GetStringParameter("@CurrencyPairMnemonic", udtVolSave.CurrencyPairMnemonic));
                                            // These parameters are sent with the new-image
                                            // statement after the spot write.
                                            prmSpotHistory.Add(GetStringParameter("@I_strOCL", Strings.UCase(Strings.Trim(I_strOCL))));
                                        }
                                    }
                                    else
                                    {
                                        // Single-cut update: matched on the pair alone, so the cut
                                        // and provider flags play no part, and no audit rows are
                                        // built on this path.
                                        sSQLSpot.Append("UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates " + DB_Com_Methods.WRLC());
                                        sSQLSpot.Append(" SET CurrencySpotRate = @CurrencySpotRate");
                                        parameters.Add(GetStringParameter("@CurrencySpotRate", udtVolSave.CurrencySpotRate));
                                        if ((Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y"))
                                        {
                                            sSQLSpot.Append(" ,CurrencyDate=@CurrencyDateTime");
                                            sSQLSpot.Append(" ,CurrencyTime=@CurrencyDateTime");
                                            // With user-saved dates both columns take
                                            // CurrencyDateTime, as in the per-cut update.
                                            parameters.Add(GetStringParameter("@CurrencyDateTime", udtVolSave.CurrencyDateTime));
                                        }
                                        else
                                        {
                                            // Otherwise the date and time go to separate columns:
                                            // 'dd-MMM-yyyy' to CurrencyDate and 'hh:mm:ss tt' to
                                            // CurrencyTime.
                                            sSQLSpot.Append(" ,CurrencyDate='" + Convert.ToDateTime(strServerDate).ToString("dd-MMM-yyyy") + "'");
                                            sSQLSpot.Append(" ,CurrencyTime='" + Convert.ToDateTime(strServerTime).ToString("hh:mm:ss tt") + "'");
                                        }
                                        sSQLSpot.Append(" ,GoodOrderRate=@CurrencySpotRate");
                                        // The cut-off time is set only when that flag starts with
                                        // y or Y.
                                        if ((Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y"))
                                        {
                                            sSQLSpot.Append(" ,FRC_Cut_Off_Time=@FRC_Cut_Off_Time");
                                            parameters.Add(GetStringParameter("@FRC_Cut_Off_Time", udtVolSave.FRC_Cut_Off_Time));
                                        }
                                        sSQLSpot.Append(" WHERE CurrencyPairMnemonic LIKE @CurrencyPairMnemonic");
                                        // This parameter is made directly through oConn, which
                                        // must be non-null at this point.
                                        parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", udtVolSave.CurrencyPairMnemonic, DbType.String));
                                    }
                                }
                                else
                                {
                                    if ((oConn == null))
                                    {
                                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                                    }
                                    // Insert path. With an identity SpotRateId, the column is left
                                    // out so the database fills it.
                                    if (blnSpotRateId)
                                    {
                                        if ((Strings.UCase(strAllowMultipleOptionCut) == "YES") | (Strings.UCase(strAllowMultipleOptionCut) == "Y"))
                                        {
                                            if ((strEnableAuditTrailFunctionalityForRatesImport == "Y"))
                                            {
                                                sSQLSpotLog = new StringBuilder();
                                                sSQLSpotLog.Append("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log (\r\n");
                                                sSQLSpotLog.Append("CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency\r\n");
                                                sSQLSpotLog.Append(",AlternateCurrency,CurrencyPairMnemonic,GoodOrderRate,Fixing_Source,Option_Cut,\r\n");
                                                if ((Strings.UCase(strShowPriceProvider) == "Y"))
                                                {
                                                    if (p_blnIs_PriceProvider_ID_Exists)
                                                    {
                                                        sSQLSpotLog.Append(" PriceProvider_ID,");
                                                    }
                                                }
                                                sSQLSpotLog.Append("iudType,auditactionby,auditactionat,old_new_flag,SequenceId,AuditIp,Audit_Id)\r\n");
                                                if ((Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y"))
                                                {
                                                    sSQLSpotLog.Append("Values(" + getCurrencyPairId(udtVolSave.CurrencyPairMnemonic) + ", " + udtVolSave.CurrencySpotRate + ",'" + udtVolSave.CurrencyDateTime + "'\r\n");
                                                    sSQLSpotLog.Append(",'" + udtVolSave.CurrencyDateTime + "','" + Strings.Trim(Strings.Left(udtVolSave.CurrencyPairMnemonic, Strings.InStr(1, udtVolSave.CurrencyPairMnemonic, "-", Constants.vbBinaryCompare) - 1)) + "'\r\n");
                                                }
                                                else
                                                {
                                                    sSQLSpotLog.Append("Values(" + getCurrencyPairId(udtVolSave.CurrencyPairMnemonic) + ", " + udtVolSave.CurrencySpotRate + ",'" + Convert.ToDateTime(strServerDate).ToString("dd-MMM-yyyy") + "'\r\n");
                                                    sSQLSpotLog.Append(",'" + Convert.ToDateTime(strServerTime).ToString("hh:mm:ss tt") + "','" + Strings.Trim(Strings.Left(udtVolSave.CurrencyPairMnemonic, Strings.InStr(1, udtVolSave.CurrencyPairMnemonic, "-", Constants.vbBinaryCompare) - 1)) + "'\r\n");
                                                }
                                                sSQLSpotLog.Append(",'" + Strings.Trim(Strings.Right(udtVolSave.CurrencyPairMnemonic, Strings.InStr(1, udtVolSave.CurrencyPairMnemonic, " - ", Constants.vbBinaryCompare) - 1)) + "'\r\n");
                                                sSQLSpotLog.Append(",'" + udtVolSave.CurrencyPairMnemonic + "'," + udtVolSave.CurrencySpotRate + ",'NULL','" + udtVolSave.OptionCutLocation + "',\r\n");
                                                if ((Strings.UCase(strShowPriceProvider) == "Y"))
                                                {
                                                    if (p_blnIs_PriceProvider_ID_Exists)
                                                    {
                                                        sSQLSpotLog.Append(l_PP_ID + ",");
                                                    }
                                                }
                                                if ((Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y"))
                                                {
                                                    sSQLSpotLog.Append("'I','" + StrUserID + "','" + udtVolSave.CurrencyDateTime + "','N',");
                                                }
                                                else
                                                {
                                                    sSQLSpotLog.Append("'I','" + StrUserID + "','" + Convert.ToDateTime(strServerDate).ToString("dd-MMM-yyyy") + " " + Convert.ToDateTime(strServerTime).ToString("hh:mm:ss tt") + "','N',");
                                                }
                                                sSQLSpotLog.Append("1,");
                                                sSQLSpotLog.Append("'" + StrCurrentHostIPAddress + "',\r\n");
                                                sSQLSpotLog.Append("(select isnull(max(Audit_Id),0)+1 from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log)");
                                                sSQLSpotLog.Append(")\r\n");
                                            }
                                            // Per-cut insert. It carries Option_Cut from the
                                            // item's OptionCutLocation, not from I_strOCL, plus
                                            // the optional provider and cut-off columns.
                                            sSQLSpot.Append("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut  " + DB_Com_Methods.WRLC() + " (");
                                            sSQLSpot.Append("CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency");
                                            sSQLSpot.Append(",AlternateCurrency,CurrencyPairMnemonic,GoodOrderRate,Fixing_Source,Option_Cut");
                                            if ((Strings.UCase(strShowPriceProvider) == "Y"))
                                            {
                                                if (p_blnIs_PriceProvider_ID_Exists)
                                                {
                                                    sSQLSpot.Append(",PriceProvider_ID");
                                                }
                                            }
                                            if ((Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y"))
                                            {
                                                sSQLSpot.Append(",FRC_Cut_Off_Time");
                                            }
                                            sSQLSpot.Append(")");
                                            // With user-saved dates, both date columns take
                                            // @CurrencyDateTime. Otherwise literal server date and
                                            // time texts are written.
                                            if ((Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y"))
                                            {
                                                // getCurrencyPairId is called again to build VALUES,
                                                // and it reassigns oConn to a DefinitionDBName
                                                // accessor.
                                                sSQLSpot.Append("Values(" + getCurrencyPairId(udtVolSave.CurrencyPairMnemonic) + ", @CurrencySpotRate,@CurrencyDateTime");
                                                sSQLSpot.Append(",@CurrencyDateTime,@DepositCurrency");
                                            }
                                            else
                                            {
                                                sSQLSpot.Append("Values(" + getCurrencyPairId(udtVolSave.CurrencyPairMnemonic) + ", @CurrencySpotRate,'" + Convert.ToDateTime(strServerDate).ToString("dd-MMM-yyyy") + "'");
                                                sSQLSpot.Append(",'" + Convert.ToDateTime(strServerTime).ToString("hh:mm:ss tt") + "',@DepositCurrency");
                                            }
                                            sSQLSpot.Append(",@AlternateCurrency");
                                            // GoodOrderRate again takes @CurrencySpotRate, so a
                                            // new row starts with both rates equal.
                                            sSQLSpot.Append(",@CurrencyPairMnemonic,@CurrencySpotRate,'NULL',@OptionCutLocation");
                                            if ((Strings.UCase(strShowPriceProvider) == "Y"))
                                            {
                                                if (p_blnIs_PriceProvider_ID_Exists)
                                                {
                                                    // The provider value follows the same flag pair that
                                                    // added the PriceProvider_ID column, so columns and
                                                    // values stay aligned.
                                                    sSQLSpot.Append("," + l_PP_ID);
                                                }
                                            }
                                            if ((Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y"))
                                            {
                                                sSQLSpot.Append(",@FRC_Cut_Off_Time");
                                            }
                                            sSQLSpot.Append(")");
                                            // @CurrencyDateTime and @FRC_Cut_Off_Time are bound
                                            // even when the text does not reference them.
                                            parameters.Add(GetStringParameter("@CurrencySpotRate", udtVolSave.CurrencySpotRate));
                                            parameters.Add(GetStringParameter("@CurrencyDateTime", udtVolSave.CurrencyDateTime));
                                            // The deposit currency is the trimmed text before the
                                            // first '-'. For 'EUR - USD', InStr gives 5, so Left
                                            // takes 4 characters, 'EUR ', which trims to 'EUR'.
                                            parameters.Add(GetStringParameter("@DepositCurrency", Strings.Trim(Strings.Left(udtVolSave.CurrencyPairMnemonic, Strings.InStr(1, udtVolSave.CurrencyPairMnemonic, "-", Constants.vbBinaryCompare) - 1))));
                                            // The alternate currency is taken from the right,
                                            // using as many characters as come before ' - '. For
                                            // 'EUR - USD', ' - ' starts at 4, so Right takes 3
                                            // characters, 'USD'. A space is then appended.
                                            parameters.Add(GetStringParameter("@AlternateCurrency", Strings.Trim(Strings.Right(udtVolSave.CurrencyPairMnemonic, Strings.InStr(1, udtVolSave.CurrencyPairMnemonic, " - ", Constants.vbBinaryCompare) - 1)) + " "));
                                            parameters.Add(GetStringParameter("@CurrencyPairMnemonic", udtVolSave.CurrencyPairMnemonic));
                                            parameters.Add(GetStringParameter("@OptionCutLocation", udtVolSave.OptionCutLocation));
                                            parameters.Add(GetStringParameter("@FRC_Cut_Off_Time", udtVolSave.FRC_Cut_Off_Time));
                                        }
                                        else
                                        {
                                            // Single-cut insert: no Option_Cut, Fixing_Source or
                                            // provider columns.
                                            sSQLSpot.Append("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates " + DB_Com_Methods.WRLC() + " (");
                                            sSQLSpot.Append("CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency");
                                            sSQLSpot.Append(",AlternateCurrency,CurrencyPairMnemonic,GoodOrderRate");
                                            if ((Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y"))
                                            {
                                                sSQLSpot.Append(",FRC_Cut_Off_Time");
                                            }
                                            sSQLSpot.Append(")");
                                            if ((Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y"))
                                            {
                                                sSQLSpot.Append("Values(" + getCurrencyPairId(udtVolSave.CurrencyPairMnemonic) + ",@CurrencySpotRate,@CurrencyDateTime");
                                                sSQLSpot.Append(",@CurrencyDateTime,@DepositCurrency");
                                            }
                                            else
                                            {
                                                // Server date and time are written as literal texts
                                                // in separate columns.
                                                sSQLSpot.Append("Values(" + getCurrencyPairId(udtVolSave.CurrencyPairMnemonic) + ",@CurrencySpotRate,'" + Convert.ToDateTime(strServerDate).ToString("dd-MMM-yyyy") + "'");
                                                sSQLSpot.Append(",'" + Convert.ToDateTime(strServerTime).ToString("hh:mm:ss tt") + "',@DepositCurrency");
                                            }
                                            sSQLSpot.Append(",@AlternateCurrency,@CurrencyPairMnemonic,@CurrencySpotRate");
                                            if ((Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y"))
                                            {
                                                sSQLSpot.Append(",@FRC_Cut_Off_Time");
                                            }
                                            sSQLSpot.Append(")");
                                            parameters.Add(GetStringParameter("@CurrencySpotRate", udtVolSave.CurrencySpotRate));
                                            parameters.Add(GetStringParameter("@CurrencyDateTime", udtVolSave.CurrencyDateTime));
                                            parameters.Add(GetStringParameter("@DepositCurrency", Strings.Trim(Strings.Left(udtVolSave.CurrencyPairMnemonic, Strings.InStr(1, udtVolSave.CurrencyPairMnemonic, "-", Constants.vbBinaryCompare) - 1))));
                                            // Same ' - ' split as the per-cut insert. 'EUR - USD'
                                            // gives 'USD' plus a trailing space.
                                            parameters.Add(GetStringParameter("@AlternateCurrency", Strings.Trim(Strings.Right(udtVolSave.CurrencyPairMnemonic, Strings.InStr(1, udtVolSave.CurrencyPairMnemonic, " - ", Constants.vbBinaryCompare) - 1)) + " "));
                                            parameters.Add(GetStringParameter("@CurrencyPairMnemonic", udtVolSave.CurrencyPairMnemonic));
                                            parameters.Add(GetStringParameter("@FRC_Cut_Off_Time", udtVolSave.FRC_Cut_Off_Time));
                                        }
                                    }
                                    else
                                    {
                                        // No identity column: the next SpotRateId comes from
                                        // DB_Com_Methods.GetNextValue and is written into VALUES.
                                        if ((Strings.UCase(strAllowMultipleOptionCut) == "YES") | (Strings.UCase(strAllowMultipleOptionCut) == "Y"))
                                        {
                                            l_NextValue = DB_Com_Methods.GetNextValue(oConn, "Fixing_Rates_By_Cut", "SpotRateId");
                                            if ((strEnableAuditTrailFunctionalityForRatesImport == "Y"))
                                            {
                                                sSQLSpotLog = new StringBuilder();
                                                sSQLSpotLog.Append("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log (");
                                                sSQLSpotLog.Append("SpotRateId,CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency");
                                                sSQLSpotLog.Append(",AlternateCurrency,CurrencyPairMnemonic,GoodOrderRate,Fixing_Source,Option_Cut,");
                                                if ((Strings.UCase(strShowPriceProvider) == "Y"))
                                                {
                                                    if (p_blnIs_PriceProvider_ID_Exists)
                                                    {
                                                        sSQLSpotLog.Append(" PriceProvider_ID,");
                                                    }
                                                }
                                                sSQLSpotLog.Append("iudType,auditactionby,auditactionat,old_new_flag,SequenceId,AuditIp,Audit_Id)\r\n");
                                                sSQLSpotLog.Append("Values(" + l_NextValue + "," + getCurrencyPairId(udtVolSave.CurrencyPairMnemonic));
                                                if ((Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y"))
                                                {
                                                    sSQLSpotLog.Append("," + udtVolSave.CurrencySpotRate + ",'" + udtVolSave.CurrencyDateTime + "'");
                                                    sSQLSpotLog.Append(",'" + udtVolSave.CurrencyDateTime + "'");
                                                }
                                                else
                                                {
                                                    sSQLSpotLog.Append("," + udtVolSave.CurrencySpotRate + ",'" + Strings.Format(Convert.ToDateTime(strServerDate), "dd-MMM-yyyy") + "')");
                                                    sSQLSpotLog.Append(",'" + Strings.Format(Core_Date.PelroRioDate(Convert.ToDateTime(strServerTime)), "hh:mm:ss tt ") + "'");
                                                }
                                                sSQLSpotLog.Append(",'" + Strings.Trim(Strings.Left(udtVolSave.CurrencyPairMnemonic, Strings.InStr(1, udtVolSave.CurrencyPairMnemonic, "-", Constants.vbBinaryCompare) - 1)) + "',");
                                                sSQLSpotLog.Append(",'" + Strings.Trim(Strings.Right(udtVolSave.CurrencyPairMnemonic, Strings.InStr(1, udtVolSave.CurrencyPairMnemonic, "-", Constants.vbBinaryCompare) - 1)) + "',");
                                                sSQLSpotLog.Append(",'" + udtVolSave.CurrencyPairMnemonic + "'," + udtVolSave.CurrencySpotRate + ",'NULL','" + udtVolSave.OptionCutLocation + "',\r\n");
                                                if ((Strings.UCase(strShowPriceProvider) == "Y"))
                                                {
                                                    if (p_blnIs_PriceProvider_ID_Exists)
                                                    {
                                                        sSQLSpotLog.Append(l_PP_ID + ",");
                                                    }
                                                }
                                                if ((Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y"))
                                                {
                                                    sSQLSpotLog.Append("'I','" + StrUserID + "','" + udtVolSave.CurrencyDateTime + "','N',");
                                                }
                                                else
                                                {
                                                    sSQLSpotLog.Append("'I','" + StrUserID + "', '" + Convert.ToDateTime(strServerDate).ToString("dd-MMM-yyyy") + " " + Convert.ToDateTime(strServerTime).ToString("hh:mm:ss tt") + "','N',");
                                                }
                                                sSQLSpotLog.Append("1,");
                                                sSQLSpotLog.Append("'" + StrCurrentHostIPAddress + "',\r\n");
                                                sSQLSpotLog.Append("(select isnull(max(Audit_Id),0)+1 from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log)");
                                            }
                                            sSQLSpot.Append("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut " + DB_Com_Methods.WRLC() + " (");
                                            sSQLSpot.Append("SpotRateId,CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency");
                                            sSQLSpot.Append(",AlternateCurrency,CurrencyPairMnemonic,GoodOrderRate,Fixing_Source,Option_Cut");
                                            if ((Strings.UCase(strShowPriceProvider) == "Y"))
                                            {
                                                if (p_blnIs_PriceProvider_ID_Exists)
                                                {
                                                    sSQLSpot.Append(" ,PriceProvider_ID");
                                                }
                                            }
                                            if ((Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y"))
                                            {
                                                sSQLSpot.Append(",FRC_Cut_Off_Time");
                                            }
                                            sSQLSpot.Append(")");
                                            // The fetched id and the CrossDef id open the VALUES
                                            // list as literals.
                                            sSQLSpot.Append("Values(" + l_NextValue + "," + getCurrencyPairId(udtVolSave.CurrencyPairMnemonic));
                                            if ((Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y"))
                                            {
                                                sSQLSpot.Append(",@CurrencySpotRate,@CurrencyDateTime");
                                                sSQLSpot.Append(",@CurrencyDateTime");
                                            }
                                            else
                                            {
                                                sSQLSpot.Append(",@CurrencySpotRate,'" + Convert.ToDateTime(strServerDate).ToString("dd-MMM-yyyy") + "'");
                                                sSQLSpot.Append(",'" + Convert.ToDateTime(strServerTime).ToString("hh:mm:ss tt") + "'");
                                            }
                                            sSQLSpot.Append(",@DepositCurrency");
                                            sSQLSpot.Append(",@AlternateCurrency");
                                            // Fixing_Source is the quoted text 'NULL', and
                                            // Option_Cut comes from the item.
                                            sSQLSpot.Append(",@CurrencyPairMnemonic,@CurrencySpotRate,'NULL',@OptionCutLocation");
                                            if ((Strings.UCase(strShowPriceProvider) == "Y"))
                                            {
                                                if (p_blnIs_PriceProvider_ID_Exists)
                                                {
                                                    sSQLSpot.Append("," + l_PP_ID);
                                                }
                                            }
                                            if ((Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y"))
                                            {
                                                sSQLSpot.Append(",@FRC_Cut_Off_Time");
                                            }
                                            sSQLSpot.Append(")");
                                            parameters.Add(GetStringParameter("@CurrencySpotRate", udtVolSave.CurrencySpotRate));
                                            parameters.Add(GetStringParameter("@CurrencyDateTime", udtVolSave.CurrencyDateTime));
                                            parameters.Add(GetStringParameter("@DepositCurrency", Strings.Trim(Strings.Left(udtVolSave.CurrencyPairMnemonic, Strings.InStr(1, udtVolSave.CurrencyPairMnemonic, "-", Constants.vbBinaryCompare) - 1))));
                                            // Here the alternate currency uses InStr of '-'. For
                                            // 'EUR - USD' that is 5, so Right takes 4 characters,
                                            // ' USD', which trims to 'USD' with no trailing space.
                                            parameters.Add(GetStringParameter("@AlternateCurrency", Strings.Trim(Strings.Right(udtVolSave.CurrencyPairMnemonic, Strings.InStr(1, udtVolSave.CurrencyPairMnemonic, "-", Constants.vbBinaryCompare) - 1))));
                                            parameters.Add(GetStringParameter("@CurrencyPairMnemonic", udtVolSave.CurrencyPairMnemonic));
                                            parameters.Add(GetStringParameter("@OptionCutLocation", udtVolSave.OptionCutLocation));
                                            parameters.Add(GetStringParameter("@FRC_Cut_Off_Time", udtVolSave.FRC_Cut_Off_Time));
                                        }
                                        else
                                        {
                                            // Single-cut insert with an id from GetNextValue for
                                            // RatesFixingSpotRates.
                                            l_NextValue = DB_Com_Methods.GetNextValue(oConn, "RatesFixingSpotRates", "SpotRateId");
                                            sSQLSpot.Append("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates " + DB_Com_Methods.WRLC() + " (");
                                            sSQLSpot.Append("SpotRateId,CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency");
                                            sSQLSpot.Append(",AlternateCurrency,CurrencyPairMnemonic,GoodOrderRate");
                                            if ((Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y"))
                                            {
                                                sSQLSpot.Append(",FRC_Cut_Off_Time");
                                            }
                                            sSQLSpot.Append(")");
                                            // The id and the pair id are literals, and the rest is
                                            // bound.
                                            sSQLSpot.Append("Values(" + l_NextValue + "," + getCurrencyPairId(udtVolSave.CurrencyPairMnemonic));
                                            if ((Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y"))
                                            {
                                                sSQLSpot.Append(",@CurrencySpotRate,@CurrencyDateTime");
                                                sSQLSpot.Append(",@CurrencyDateTime");
                                            }
                                            else
                                            {
                                                sSQLSpot.Append(",@CurrencySpotRate,'" + Convert.ToDateTime(strServerDate).ToString("dd-MMM-yyyy") + "'");
                                                sSQLSpot.Append(",'" + Convert.ToDateTime(strServerTime).ToString("hh:mm:ss tt") + "'");
                                            }
                                            sSQLSpot.Append(",@DepositCurrency,");
                                            sSQLSpot.Append("@AlternateCurrency,");
                                            sSQLSpot.Append("@CurrencyPairMnemonic,@CurrencySpotRate");
                                            if ((Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y"))
                                            {
                                                sSQLSpot.Append(",@FRC_Cut_Off_Time");
                                            }
                                            sSQLSpot.Append(")");
                                            parameters.Add(GetStringParameter("@CurrencySpotRate", udtVolSave.CurrencySpotRate));
                                            parameters.Add(GetStringParameter("@CurrencyDateTime", udtVolSave.CurrencyDateTime));
                                            parameters.Add(GetStringParameter("@DepositCurrency", Strings.Trim(Strings.Left(udtVolSave.CurrencyPairMnemonic, Strings.InStr(1, udtVolSave.CurrencyPairMnemonic, "-", Constants.vbBinaryCompare) - 1))));
                                            // Same '-' split: 'EUR - USD' gives 'USD'.
                                            parameters.Add(GetStringParameter("@AlternateCurrency", Strings.Trim(Strings.Right(udtVolSave.CurrencyPairMnemonic, Strings.InStr(1, udtVolSave.CurrencyPairMnemonic, "-", Constants.vbBinaryCompare) - 1))));
                                            parameters.Add(GetStringParameter("@CurrencyPairMnemonic", udtVolSave.CurrencyPairMnemonic));
                                            parameters.Add(GetStringParameter("@FRC_Cut_Off_Time", udtVolSave.FRC_Cut_Off_Time));
                                        }
                                    }
                                }
                                // History is kept only when the trimmed, upper-cased cut flag
                                // starts with Y. The single-cut path writes none.
                                if ((Strings.UCase(Strings.Trim(strAllowMultipleOptionCut)).StartsWith("Y")))
                                {
                                    // The next history id is fetched every time, but it is written
                                    // only when blnSpotRateId, which was read for the spot table,
                                    // is false.
                                    l_NextValue = DB_Com_Methods.GetNextValue(oConn, "Fixing_Rates_History", "SpotRateId");
                                    if ((strEnableAuditTrailFunctionalityForRatesImport == "Y"))
                                    {
                                        // History audit row, built entirely as literal text. It
                                        // runs with no parameters after the history insert.
                                        sSQLHistoryLog.Append(" Insert ");
                                        sSQLHistoryLog.Append(" into " + PELRORIO_DBN.Instance().RatesDBName);
                                        sSQLHistoryLog.Append("..Fixing_Rates_History_log");
                                        sSQLHistoryLog.Append("(");
                                        if (!blnSpotRateId)
                                        {
                                            sSQLHistoryLog.Append("SpotRateId,");
                                        }
                                        sSQLHistoryLog.Append("CurrencyPairId,");
                                        sSQLHistoryLog.Append("CurrencySpotRate,");
                                        sSQLHistoryLog.Append("CurrencyDate,");
                                        sSQLHistoryLog.Append("CurrencyTime,");
                                        sSQLHistoryLog.Append("DepositCurrency,");
                                        sSQLHistoryLog.Append("AlternateCurrency, ");
                                        sSQLHistoryLog.Append("CurrencyPairMnemonic,");
                                        sSQLHistoryLog.Append("GoodOrderRate,");
                                        sSQLHistoryLog.Append("Saved_At,");
                                        sSQLHistoryLog.Append("Saved_By,");
                                        sSQLHistoryLog.Append("Batch_ID,");
                                        sSQLHistoryLog.Append("Entity_ID,");
                                        sSQLHistoryLog.Append("iudType,auditactionby,auditactionat,old_new_flag,SequenceId,AuditIp,Audit_Id)\r\n");
                                        sSQLHistoryLog.Append("Values (");
                                        if (!blnSpotRateId)
                                        {
                                            sSQLHistoryLog.Append(l_NextValue).Append(",");
                                        }
                                        sSQLHistoryLog.Append(getCurrencyPairId(udtVolSave.CurrencyPairMnemonic)).Append(",");
                                        sSQLHistoryLog.Append(udtVolSave.CurrencySpotRate).Append(",");
                                        sSQLHistoryLog.Append("'" + udtVolSave.CurrencyDateTime + "'").Append(",");
                                        sSQLHistoryLog.Append("'" + udtVolSave.CurrencyDateTime + "'").Append(",");
                                        // GetDepositCcy and GetAlternateCcy split at the first '-'
                                        // and return empty text when there is none.
                                        sSQLHistoryLog.Append("'" + GetDepositCcy(udtVolSave.CurrencyPairMnemonic) + "'").Append(",");
                                        sSQLHistoryLog.Append("'" + GetAlternateCcy(udtVolSave.CurrencyPairMnemonic) + "'").Append(",");
                                        sSQLHistoryLog.Append("'" + udtVolSave.CurrencyPairMnemonic + "'").Append(",");
                                        sSQLHistoryLog.Append(udtVolSave.CurrencySpotRate).Append(",");
                                        sSQLHistoryLog.Append("'" + Global_Server_Date + "'").Append(",");
                                        sSQLHistoryLog.Append("'" + StrUserID + "'").Append(",");
                                        // Every history row from this call carries the same batch
                                        // id.
                                        sSQLHistoryLog.Append(i_Transaction_Batch_ID).Append(",");
                                        sSQLHistoryLog.Append(udtVolSave.Entity_ID + ",\r\n");
                                        if ((Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y"))
                                        {
                                            sSQLHistoryLog.Append("'I','" + StrUserID + "','" + udtVolSave.CurrencyDateTime + "','N',");
                                        }
                                        else
                                        {
                                            // Without user-saved dates, auditactionat holds the
                                            // server date only, with no time.
                                            sSQLHistoryLog.Append("'I','" + StrUserID + "', '" + Convert.ToDateTime(strServerDate).ToString("dd-MMM-yyyy") + "','N',");
                                        }
                                        sSQLHistoryLog.Append("1,");
                                        sSQLHistoryLog.Append("'" + StrCurrentHostIPAddress + "',\r\n");
                                        sSQLHistoryLog.Append("(select isnull(max(Audit_Id),0)+1 from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_history_log)");
                                        sSQLHistoryLog.Append(")");
                                    }

                                    // History insert: one row per saved item, tagged with the
                                    // batch id and the item's Entity_ID.
                                    sSQLHistory.Append(" INSERT ");
                                    sSQLHistory.Append(" INTO  ");
                                    sSQLHistory.Append(" " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_History ");
                                    sSQLHistory.Append("(");
                                    // SpotRateId is listed only when the spot table has no
                                    // identity column, matching the value added below.
                                    if (!blnSpotRateId)
                                    {
                                        sSQLHistory.Append(" SpotRateId, ");
                                    }
                                    sSQLHistory.Append(" CurrencyPairId ,");
                                    sSQLHistory.Append(" CurrencySpotRate,");
                                    sSQLHistory.Append(" CurrencyDate,");
                                    sSQLHistory.Append(" CurrencyTime,");
                                    sSQLHistory.Append(" DepositCurrency,");
                                    sSQLHistory.Append(" AlternateCurrency, ");
                                    sSQLHistory.Append(" CurrencyPairMnemonic,");
                                    sSQLHistory.Append(" GoodOrderRate,");
                                    sSQLHistory.Append(" Saved_At,");
                                    sSQLHistory.Append(" Saved_By,");
                                    sSQLHistory.Append(" Batch_ID,");
                                    sSQLHistory.Append(" Entity_ID) ");
                                    sSQLHistory.Append(" Values (");
                                    if (!blnSpotRateId)
                                    {
                                        sSQLHistory.Append(l_NextValue).Append(",");
                                    }
                                    sSQLHistory.Append(getCurrencyPairId(udtVolSave.CurrencyPairMnemonic)).Append(",");
                                    sSQLHistory.Append("@CurrencySpotRate").Append(",");
                                    // CurrencyDate and CurrencyTime always come from the clock
                                    // here, while Saved_At takes the item's CurrencyDateTime.
                                    sSQLHistory.Append("'" + Convert.ToDateTime(strServerDate).ToString("dd-MMM-yyyy") + "'").Append(",");
                                    sSQLHistory.Append("'" + Convert.ToDateTime(strServerTime).ToString("hh:mm:ss tt") + "'").Append(",");
                                    sSQLHistory.Append("@DepositCurrency").Append(",");
                                    sSQLHistory.Append("@AlternateCurrency").Append(",");
                                    sSQLHistory.Append("@CurrencyPairMnemonic").Append(",");
                                    sSQLHistory.Append("@CurrencySpotRate").Append(",");
                                    sSQLHistory.Append("@CurrencyDateTime").Append(",");
                                    sSQLHistory.Append("@StrUserID").Append(",");
                                    sSQLHistory.Append(i_Transaction_Batch_ID).Append(",");
                                    // Entity_ID is written as a literal straight from the item.
                                    sSQLHistory.Append(udtVolSave.Entity_ID).Append(") ");
                                    // History parameters are kept separate from the spot
                                    // parameters because the statements run one after the other.
                                    prmHistory.Add(GetStringParameter("@CurrencySpotRate", udtVolSave.CurrencySpotRate));
                                    prmHistory.Add(GetStringParameter("@DepositCurrency", GetDepositCcy(udtVolSave.CurrencyPairMnemonic)));
                                    prmHistory.Add(GetStringParameter("@AlternateCurrency", GetAlternateCcy(udtVolSave.CurrencyPairMnemonic)));
                                    prmHistory.Add(GetStringParameter("@CurrencyPairMnemonic", udtVolSave.CurrencyPairMnemonic));
                                    prmHistory.Add(GetStringParameter("@CurrencyDateTime", udtVolSave.CurrencyDateTime));
                                    prmHistory.Add(GetStringParameter("@StrUserID", StrUserID));

                                }
                                // Re-checked because the calls above can clear the shared
                                // accessor.
                                if ((oConn == null))
                                {
                                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                                }
                                // Statements run in a fixed order: spot row, new-image audit row,
                                // history row, history audit row, then index tables. Only the spot
                                // result is checked.
                                if ((oConn.ExecuteSQL(sSQLSpot.ToString(), parameters.ToArray())))
                                {
                                    // The length test skips the new-image row on paths where it
                                    // was never built, such as inserts.
                                    if ((strEnableAuditTrailFunctionalityForRatesImport == "Y") && sSQLSpotHistory.ToString().Length > 0)
                                    {
                                        oConn.ExecuteSQL(sSQLSpotHistory.ToString(), prmSpotHistory.ToArray());
                                    }
                                    if ((Strings.UCase(Strings.Trim(strAllowMultipleOptionCut)).StartsWith("Y")))
                                    {
                                        // History is written only after the spot write succeeds.
                                        oConn.ExecuteSQL(sSQLHistory.ToString(), prmHistory.ToArray());
                                        if ((strEnableAuditTrailFunctionalityForRatesImport == "Y") && sSQLHistoryLog.ToString().Length > 0)
                                        {
                                            oConn.ExecuteSQL(sSQLHistoryLog.ToString(), new IDbDataParameter[0]);
                                        }
                                    }
                                    // When AllowFixingRateUpdateInIndexTables starts with y or Y,
                                    // DB_InsertUpdate_Index mirrors item i into Index_Master and
                                    // Index_History. Its result is ignored, and it clears oConn
                                    // when done.
                                    if ((Strings.Left(Strings.Trim(AllowFixingRateUpdateInIndexTables).ToUpper(), 1) == "Y"))
                                    {
                                        if (DB_InsertUpdate_Index(IA_udtFixingSpotRate, i, I_strOCL, StrUserID, Global_Server_Date))
                                        {
                                        }
                                    }
                                }
                                else
                                {
                                    // A failed spot statement stops the loop and returns false.
                                    // This method opens no transaction, so rows already written
                                    // for earlier items stay.
                                    return false;
                                }
                            }
                        }
                        // Reached after every item is handled, including for an empty array.
                        return true;
                    }
                    // Reached when DBType is not SQLSERVER.
                    return false;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The message uses the innermost exception's text, and the full chain stays as the
                // inner exception.
                throw new Exception("Error occurred at DB_Insert_Voleditor :" + ex.GetBaseException().Message, ex);
            }
            finally
            {
                // Clears the shared accessor so the next call starts fresh.
                oConn = null;
                sSQLSpot = null;
            }
        }

        /// <summary>
        /// IsRatesRecordExist
        /// </summary>
        /// <param name="ICcyPair"></param>
        /// <param name="l_PP_ID"></param>
        /// <param name="I_strOCL"></param>
        /// <param name="strAllowMultipleOptionCut"></param>
        /// <param name="strshowPriceProvider"></param>
        /// <param name="p_blnIs_PriceProvider_ID_Exists"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool IsRatesRecordExist(string ICcyPair, long l_PP_ID = 0, string I_strOCL = "", string strAllowMultipleOptionCut = "", string strshowPriceProvider = "N", bool p_blnIs_PriceProvider_ID_Exists = false)
        {
            // Reports whether a spot row exists for ICcyPair. With the multi-cut flag ('YES' or
            // 'Y' in any case) it looks in Fixing_Rates_By_Cut for that pair and cut, and for
            // l_PP_ID when the provider flag starts with Y and p_blnIs_PriceProvider_ID_Exists is
            // true. Otherwise it looks in RatesFixingSpotRates by pair only. Called with just a
            // pair, the defaults select the single-cut table.
            StringBuilder sSQL = null;
            var dTbl = default(DataTable);
            try
            {
                if ((oConn == null))
                {
                    // The rates accessor is created only when oConn is null, so one left by an
                    // earlier call is reused.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }
                sSQL = new StringBuilder();
                parameters = new List<IDbDataParameter>();
                if ((Strings.UCase(strAllowMultipleOptionCut) == "YES") | (Strings.UCase(strAllowMultipleOptionCut) == "Y"))
                {
                    sSQL.Append(" SELECT * FROM " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut " + DB_Com_Methods.WNLC());
                    sSQL.Append(" WHERE CurrencyPairMnemonic =@ICcyPair");
                    // I_strOCL is compared as given, without trimming or upper-casing.
                    sSQL.Append(" AND Option_Cut =  @I_strOCL ");
                    parameters.Add(oConn.GetINParameter("@ICcyPair", ICcyPair, DbType.String));
                    parameters.Add(oConn.GetINParameter("@I_strOCL", I_strOCL, DbType.String));
                    // The provider check uses the first letter only, so 'Yes' and 'y' both enable
                    // it.
                    if (Strings.Left(strshowPriceProvider.ToUpper(), 1) == "Y")
                    {
                        if (p_blnIs_PriceProvider_ID_Exists)
                        {
                            sSQL.Append(" AND PriceProvider_ID =@l_PP_ID");
                            // The provider id is bound as text.
                            parameters.Add(oConn.GetINParameter("@l_PP_ID", (l_PP_ID.ToString()), DbType.String));
                        }
                    }
                }
                else
                {
                    sSQL.Append("SELECT * FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates " + DB_Com_Methods.WNLC() + " WHERE CurrencyPairMnemonic =@ICcyPair");
                    // ICcyPair.ToString() requires a non-null pair on this path.
                    parameters.Add(oConn.GetINParameter("@ICcyPair", (ICcyPair.ToString()), DbType.String));
                }
                dTbl = oConn.GetDataTable(sSQL.ToString(), parameters.ToArray());
                // A null table and an empty table both mean no record.
                if ((dTbl != null))
                {
                    if ((dTbl.Rows.Count > 0))
                    {
                        return true;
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
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Insert_Voleditor :" + ex.Message, ex);
            }
            finally
            {
                sSQL = null;
                // Leaves oConn null, so callers must re-create it before their next statement.
                oConn = null;
            }
        }

        /// <summary>
        /// getCurrencyPairId
        /// </summary>
        /// <param name="IPair"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public long getCurrencyPairId(string IPair)
        {
            // Returns the CrossDef ID for the exact code IPair, or 0 when the code is absent or
            // IPair is null or empty. ISNULL around MAX turns no match into 0, so the query always
            // yields a number. Unlike the other methods, it assigns a new DefinitionDBName
            // accessor to oConn on every call and leaves it set, so the caller's next statement
            // runs on that accessor unless the caller replaces it.
            long ret = 0;
            StringBuilder sSQL = null;
            int lPairId = 0;
            bool blnIsNull = false;
            IDbDataParameter[] prm = new IDbDataParameter[2];
            try
            {
                if ((oConn == null))
                {
                    blnIsNull = true;
                }
                // oConn is replaced whether or not it was already set.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                if (!string.IsNullOrEmpty(IPair))
                {
                    sSQL = new StringBuilder();
                    // MAX picks one ID if several rows share the code.
                    sSQL.Append("SELECT  ISNULL( MAX(ID),0) as Value FROM ");
                    sSQL.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WNLC() + " WHERE Code=@IPair");
                    prm[0] = oConn.GetINParameter("@IPair", IPair, DbType.String);
                    // The scalar comes back as an int and is widened to long on return.
                    lPairId = oConn.ExecuteIntegerScalar(sSQL.ToString(), prm);
                    if (((!Information.IsDBNull(lPairId)) && lPairId != 0))
                    {
                        ret = lPairId;
                    }
                    else
                    {
                        ret = 0L;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure is replaced by a fixed message, without the original exception.
                throw new Exception("Error while retriving data ,Fixing / Exercise Spot Rate (USD):");
            }
            finally
            {
                if ((blnIsNull))
                {
                    sSQL = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// DepositCcy
        /// </summary>
        /// <param name="I_CcyPair"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string GetDepositCcy(string I_CcyPair)
        {
            // Returns the trimmed text before the first '-'; for example, 'EUR - USD' gives 'EUR'.
            // Null, empty or dash-free input gives empty text, because the dash is checked before
            // Left is called.
            string sRetVal = null;
            sRetVal = "";
            try
            {
                if (!string.IsNullOrEmpty(I_CcyPair))
                {
                    if (Strings.InStr(I_CcyPair, "-", Constants.vbBinaryCompare) > 0)
                        sRetVal = Strings.Trim(Strings.Left(I_CcyPair, Strings.InStr(I_CcyPair, "-", Constants.vbBinaryCompare) - 1));
                }
            }

            catch (Exception ex)
            {
                throw new Exception("Error occurred at GetDepositCcy :" + ex.Message, ex);
            }
            return sRetVal;
        }

        /// <summary>
        /// AlternateCcy
        /// </summary>
        /// <param name="I_CcyPair"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string GetAlternateCcy(string I_CcyPair)
        {
            // Returns the trimmed text after the first '-'; for example, 'EUR - USD' gives 'USD'.
            // A pair with no dash gives empty text.
            string sRetVal = null;
            int iPos = 0;
            sRetVal = "";
            try
            {
                if (!string.IsNullOrEmpty(I_CcyPair))
                {
                    iPos = Strings.InStr(I_CcyPair, "-", Constants.vbBinaryCompare);
                    // Mid from the character after the dash, with Len as the length, runs to the
                    // end of the string.
                    if (iPos > 0)
                        sRetVal = Strings.Trim(Strings.Mid(I_CcyPair, iPos + 1, Strings.Len(I_CcyPair)));
                }
            }

            catch (Exception ex)
            {
                throw new Exception("Error occurred at GetAlternateCcy :" + ex.Message, ex);
            }
            return sRetVal;
        }

        public bool DB_InsertUpdate_Index(DataContract.DCFixingSpotRate[] udtVolsSave, int IntCount, string opt_cut = "", string StrUserID = "", string StrGetServerDateTime = "")
        {
            // Mirrors the rate of udtVolsSave[IntCount] into the common database's index tables
            // under the code 'FIX_' plus the first three and last three characters of the pair. An
            // existing Index_Master row gets today's Index_History row for opt_cut updated or
            // inserted, and then its current and default fixing set. A missing master is inserted
            // with source 'AUTO' and then given a history row. The method returns true only when
            // the final statement of the chosen path succeeds.
            StringBuilder sSQL = null;
            string strFixingIndexID;
            bool blnSave = false;
            bool blnIdentityIm;
            DataTable dtbl = null;

            try
            {
                sSQL = new StringBuilder();
                parameters = new List<IDbDataParameter>();

                // The common database accessor is created when oConn is null; the caller's
                // accessor is reused otherwise.
                if ((oConn == null))
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // An empty rate string skips all writes and returns false.
                if ((udtVolsSave[IntCount].CurrencySpotRate != ""))
                {
                    parameters = new List<IDbDataParameter>();
                    sSQL.Append(" SELECT IM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master " + DB_Com_Methods.WNLC());
                    sSQL.Append(" WHERE IM_Index_Code =  @CurrencyPairMnemonic ");
                    // The first three and last three characters assume three-letter codes: 'EUR -
                    // USD' gives 'FIX_EUR - USD'.
                    string param1 = "FIX_" + Strings.Left(udtVolsSave[IntCount].CurrencyPairMnemonic, 3) + " - " + Strings.Right(udtVolsSave[IntCount].CurrencyPairMnemonic, 3);
                    parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", param1, DbType.String));
                    // Empty text from the scalar means no Index_Master row exists for this code.
                    strFixingIndexID = Convert.ToString(oConn.ExecuteScalar(sSQL.ToString(), parameters.ToArray(), ""));
                    if (!string.IsNullOrEmpty(strFixingIndexID))
                    {
                        sSQL = new StringBuilder();
                        parameters = new List<IDbDataParameter>();
                        sSQL.Append(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Index_History " + DB_Com_Methods.WNLC());
                        sSQL.Append(" WHERE IH_IM_ID IN (Select IM_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master " + DB_Com_Methods.WNLC());
                        sSQL.Append(" WHERE IM_Index_Code =  @CurrencyPairMnemonic ");
                        sSQL.Append(" ) ");
                        // Style 106 converts to 'dd mon yyyy' text, which drops the time, so a row
                        // matches when its fixing date falls on the database server's current day.
                        sSQL.Append(" AND Convert(smalldatetime,Convert(nvarchar,IH_Fixing_Date,106)) = Convert(smalldatetime,Convert(nvarchar,getdate(),106))");
                        sSQL.Append(" AND IH_OPTION_CUT=@opt_cut");
                        string param2 = "FIX_" + Strings.Left(udtVolsSave[IntCount].CurrencyPairMnemonic, 3) + " - " + Strings.Right(udtVolsSave[IntCount].CurrencyPairMnemonic, 3);
                        parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", param2, DbType.String));
                        parameters.Add(oConn.GetINParameter("@opt_cut", opt_cut, DbType.String));
                        dtbl = oConn.GetDataTable(sSQL.ToString(), parameters.ToArray());
                        // A row for today and this cut is updated; otherwise a new history row is
                        // inserted.
                        if ((dtbl != null) && (dtbl.Rows.Count > 0))
                        {
                            sSQL = new StringBuilder();
                            parameters = new List<IDbDataParameter>();
                            // The update sets the fixing value, fixing date and updated-at to the
                            // values passed in, for today's rows of this index and cut.
                            sSQL.Append(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Index_History " + DB_Com_Methods.WRLC());
                            sSQL.Append(" SET  ");
                            sSQL.Append(" IH_Fixing_Value = @CurrencySpotRate,");
                            sSQL.Append(" IH_Updated_At = @StrGetServerDateTime,");
                            sSQL.Append(" IH_Fixing_Date= @StrGetServerDateTime,");
                            sSQL.Append(" IH_Updated_By = @StrUserID");
                            sSQL.Append(" WHERE IH_IM_ID In (SELECT IM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master");
                            sSQL.Append(" WHERE IM_Index_Code =  @CurrencyPairMnemonic ");
                            sSQL.Append(" )");
                            sSQL.Append(" AND Convert(smalldatetime,Convert(nvarchar,IH_Fixing_Date,106)) = Convert(smalldatetime,Convert(nvarchar,getdate(),106))");
                            sSQL.Append(" AND IH_Option_cut=@opt_cut");
                            string param3 = "FIX_" + Strings.Left(udtVolsSave[IntCount].CurrencyPairMnemonic, 3) + " - " + Strings.Right(udtVolsSave[IntCount].CurrencyPairMnemonic, 3);
                            parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", param3, DbType.String));
                            parameters.Add(oConn.GetINParameter("@opt_cut", opt_cut, DbType.String));
                            parameters.Add(GetStringParameter("@CurrencySpotRate", udtVolsSave[IntCount].CurrencySpotRate));
                            parameters.Add(GetStringParameter("@StrGetServerDateTime", StrGetServerDateTime));
                            parameters.Add(GetStringParameter("@StrUserID", StrUserID));
                            // Index_Master is updated only when the history update reports
                            // success. blnSave then follows the master update.
                            if ((oConn.ExecuteSQL(sSQL.ToString(), parameters.ToArray())))
                            {
                                sSQL = new StringBuilder();
                                parameters = new List<IDbDataParameter>();
                                sSQL.Append(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master " + DB_Com_Methods.WRLC());
                                // Current and default fixing both take the saved rate.
                                sSQL.Append(" SET IM_Fixing_Current = @CurrencySpotRate");
                                sSQL.Append(" ,IM_Default_Fixing = @CurrencySpotRate");
                                sSQL.Append(" WHERE IM_Index_Code =  @CurrencyPairMnemonic ");
                                string param4 = "FIX_" + Strings.Left(udtVolsSave[IntCount].CurrencyPairMnemonic, 3) + " - " + Strings.Right(udtVolsSave[IntCount].CurrencyPairMnemonic, 3);
                                parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", param4, DbType.String));
                                parameters.Add(GetStringParameter("@CurrencySpotRate", udtVolsSave[IntCount].CurrencySpotRate));
                                if ((oConn.ExecuteSQL(sSQL.ToString(), parameters.ToArray())))
                                {
                                    blnSave = true;
                                }
                            }
                        }
                        else
                        {
                            sSQL = new StringBuilder();
                            parameters = new List<IDbDataParameter>();
                            sSQL.Append(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Index_History " + DB_Com_Methods.WRLC() + " ( ");

                            // When IH_ID is not an identity column, the next value from
                            // GetNextValue is written explicitly as quoted text.
                            if (!(oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Index_History", "IH_ID")))
                            {
                                blnIdentityIm = true;
                                sSQL.Append(" IH_ID,");
                            }
                            else
                            {
                                blnIdentityIm = false;
                            }
                            sSQL.Append(" IH_IM_ID");
                            sSQL.Append(" ,IH_Fixing_Date");
                            sSQL.Append(" ,IH_Fixing_Value");
                            sSQL.Append(" ,IH_Updated_At");
                            sSQL.Append(" ,IH_Option_cut");
                            sSQL.Append(" ,IH_Updated_By)");
                            sSQL.Append(" VALUES ( ");
                            if ((blnIdentityIm))
                            {
                                sSQL.Append("'" + DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + "..Index_History", "IH_ID").ToString() + "',");
                            }
                            sSQL.Append("@IH_IM_ID,");
                            sSQL.Append("@StrGetServerDateTime,");
                            sSQL.Append("@CurrencySpotRate,");
                            sSQL.Append("@StrGetServerDateTime,");
                            sSQL.Append("@opt_cut,");
                            sSQL.Append("@StrUserID)");
                            // IH_IM_ID is the id read above, bound as text.
                            parameters.Add(GetStringParameter("@IH_IM_ID", strFixingIndexID));
                            parameters.Add(GetStringParameter("@StrGetServerDateTime", StrGetServerDateTime));
                            parameters.Add(GetStringParameter("@CurrencySpotRate", udtVolsSave[IntCount].CurrencySpotRate));
                            parameters.Add(GetStringParameter("@opt_cut", opt_cut));
                            parameters.Add(GetStringParameter("@StrUserID", StrUserID));
                            // As in the update branch, the master row is touched only after the
                            // history insert succeeds.
                            if ((oConn.ExecuteSQL(sSQL.ToString(), parameters.ToArray())))
                            {
                                sSQL = new StringBuilder();
                                parameters = new List<IDbDataParameter>();
                                sSQL.Append(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master " + DB_Com_Methods.WRLC());
                                sSQL.Append(" SET IM_Fixing_Current = @CurrencySpotRate");
                                sSQL.Append(" ,IM_Default_Fixing = @CurrencySpotRate");
                                sSQL.Append(" WHERE IM_Index_Code =  @CurrencyPairMnemonic ");
                                string param5 = "FIX_" + Strings.Left(udtVolsSave[IntCount].CurrencyPairMnemonic, 3) + " - " + Strings.Right(udtVolsSave[IntCount].CurrencyPairMnemonic, 3);
                                parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", param5, DbType.String));
                                parameters.Add(GetStringParameter("@CurrencySpotRate", udtVolsSave[IntCount].CurrencySpotRate));
                                if ((oConn.ExecuteSQL(sSQL.ToString(), parameters.ToArray())))
                                {
                                    blnSave = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        sSQL = new StringBuilder();
                        parameters = new List<IDbDataParameter>();
                        // No master exists yet: one is created, and then the first history row is
                        // added for it.
                        sSQL.Append(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master " + DB_Com_Methods.WRLC() + " (");

                        if (!(oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Index_Master", "IM_ID")))
                        {
                            blnIdentityIm = true;
                            sSQL.Append(" IM_ID,");
                        }
                        else
                        {
                            blnIdentityIm = false;
                        }

                        sSQL.Append("  IM_Index_Code");
                        sSQL.Append(" ,IM_Fixing_Source");
                        sSQL.Append(" ,IM_Fixing_Lookup");
                        sSQL.Append(" ,IM_Fixing_Date_Time");
                        sSQL.Append(" ,IM_Default_Fixing");
                        sSQL.Append(" ,IM_Fixing_Current");
                        sSQL.Append(" ,IM_Fixing_Done_At");
                        sSQL.Append(" ,IM_Fixing_By)");
                        sSQL.Append(" VALUES (");
                        if ((blnIdentityIm))
                        {
                            // IM_ID is supplied only when the column is not an identity.
                            sSQL.Append("'" + DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + "..Index_Master", "IM_ID").ToString() + "',");
                        }
                        sSQL.Append("@CurrencyPairMnemonic,");
                        // New masters are marked with source 'AUTO' and use the index code as
                        // their lookup value.
                        sSQL.Append("'AUTO'");
                        sSQL.Append(",@CurrencyPairMnemonic,");
                        sSQL.Append("@StrGetServerDateTime,");
                        sSQL.Append("@CurrencySpotRate,");
                        sSQL.Append("@CurrencySpotRate,");
                        sSQL.Append("@StrGetServerDateTime,");
                        sSQL.Append("@StrUserID)");
                        parameters.Add(GetStringParameter("@CurrencyPairMnemonic", "FIX_" + Strings.Left(udtVolsSave[IntCount].CurrencyPairMnemonic, 3) + " - " + Strings.Right(udtVolsSave[IntCount].CurrencyPairMnemonic, 3)));
                        parameters.Add(GetStringParameter("@StrGetServerDateTime", StrGetServerDateTime));
                        parameters.Add(GetStringParameter("@CurrencySpotRate", udtVolsSave[IntCount].CurrencySpotRate));
                        parameters.Add(GetStringParameter("@StrUserID", StrUserID));
                        if ((oConn.ExecuteSQL(sSQL.ToString(), parameters.ToArray())))
                        {
                            sSQL = new StringBuilder();
                            parameters = new List<IDbDataParameter>();
                            // The IM_ID just written is read back by its code so the history row
                            // can refer to it.
                            sSQL.Append("SELECT IM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master " + DB_Com_Methods.WNLC());
                            sSQL.Append(" WHERE IM_Index_Code =  @CurrencyPairMnemonic ");
                            string param6 = "FIX_" + Strings.Left(udtVolsSave[IntCount].CurrencyPairMnemonic, 3) + " - " + Strings.Right(udtVolsSave[IntCount].CurrencyPairMnemonic, 3);
                            parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", param6, DbType.String));
                            int lngID;
                            lngID = oConn.ExecuteIntegerScalar(sSQL.ToString(), parameters.ToArray());
                            if ((!string.IsNullOrEmpty(Convert.ToString(lngID))))
                            {
                                sSQL = new StringBuilder();
                                parameters = new List<IDbDataParameter>();
                                sSQL.Append(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Index_History " + DB_Com_Methods.WRLC() + " (");

                                // The identity check is repeated for Index_History before its
                                // insert.
                                if (!(oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Index_History", "IH_ID")))
                                {
                                    blnIdentityIm = true;
                                    sSQL.Append(" IH_ID,");
                                }
                                else
                                {
                                    blnIdentityIm = false;
                                }
                                sSQL.Append(" IH_IM_ID");
                                sSQL.Append(" ,IH_Fixing_Date");
                                sSQL.Append(" ,IH_Fixing_Value");
                                sSQL.Append(" ,IH_Updated_At");
                                sSQL.Append(" ,IH_option_cut");
                                sSQL.Append(" ,IH_Updated_By)");
                                sSQL.Append(" Values ( ");
                                if ((blnIdentityIm))
                                {
                                    sSQL.Append("'" + DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + "..Index_History", "IH_ID").ToString() + "',");
                                }
                                // The master id is written as a quoted literal.
                                sSQL.Append("'" + lngID + "',");
                                sSQL.Append("@StrGetServerDateTime,");
                                sSQL.Append("@CurrencySpotRate,");
                                sSQL.Append("@StrGetServerDateTime,");
                                sSQL.Append("@opt_cut,");
                                sSQL.Append("@StrUserID)");
                                parameters.Add(GetStringParameter("@StrGetServerDateTime", StrGetServerDateTime));
                                parameters.Add(GetStringParameter("@CurrencySpotRate", udtVolsSave[IntCount].CurrencySpotRate));
                                parameters.Add(GetStringParameter("@opt_cut", opt_cut));
                                parameters.Add(GetStringParameter("@StrUserID", StrUserID));
                                if ((oConn.ExecuteSQL(sSQL.ToString(), parameters.ToArray())))
                                {
                                    blnSave = true;
                                }
                                else
                                {
                                    blnSave = false;
                                }
                            }
                            else
                            {
                                blnSave = false;
                            }
                        }
                        else
                        {
                            blnSave = false;
                        }
                    }
                }
                // True only when the last statement on the path taken succeeded.
                if ((blnSave == true))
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
                // The error message names this method and keeps the original exception as the
                // inner exception.
                throw new Exception("Error occurred at DB_InsertUpdate_Index :" + ex.Message, ex);
            }
            finally
            {
                oConn = null;
                sSQL = null;
            }
        }

        /// <summary>
        /// DB_Save_FSR_NonGoodOrderCrossesFixingRates
        /// </summary>
        /// <param name="IA_udtFixingSpotRate"></param>
        /// <param name="StrGetServerDateTime"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool DB_Save_FSR_NonGoodOrderCrossesFixingRates(DataContract.DCFixingSpotRate[] IA_udtFixingSpotRate, string StrGetServerDateTime)
        {
            // For each item flagged SwapCurrencyPairsRatePresent, stores the reciprocal rate under
            // the swapped pair in RatesFixingSpotRates. It updates the row when one exists and
            // inserts one when CrossDef knows the swapped code. The result is true when at least
            // one statement ran. It is false when none ran, and it returns false at once when a
            // statement reports failure.
            string sCcy = null;
            int Id;
            long lCcyPairId = 0;
            double dblCcyRate = 0;
            bool blnIsRatesIdentity = false;
            int i = 0;
            var sSQl = new StringBuilder();
            bool blnSave = false;
            try
            {
                if ((oConn == null))
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }
                // The identity check runs once, before the loop, for RatesFixingSpotRates only.
                blnIsRatesIdentity = oConn.IsIdentitySet("RatesFixingSpotRates", "SpotRateId");
                for (i = 0; i <= IA_udtFixingSpotRate.Length - 1; i++)
                {
                    DataContract.DCFixingSpotRate udtFixingRates = IA_udtFixingSpotRate[i];
                    // Items without the flag are skipped entirely.
                    if ((udtFixingRates.SwapCurrencyPairsRatePresent))
                    {
                        // 'EUR - USD' becomes 'USD - EUR'.
                        sCcy = GetSwapCcy(udtFixingRates.CurrencyPairMnemonic);
                        // The reciprocal is rounded to 9 decimals: '1.25' gives 0.8. ZeroCheck
                        // lifts any size below 1e-7 to 1e-7, so '0' gives 10000000 instead of
                        // infinity. double.Parse uses the current culture and throws on empty
                        // text, which the catch wraps.
                        dblCcyRate = Math.Round(1 / ZeroCheck(double.Parse(udtFixingRates.CurrencySpotRate)), 9);
                        // Called with only the pair, so the default flags select
                        // RatesFixingSpotRates. The call also clears oConn.
                        if ((IsRatesRecordExist(sCcy)))
                        {
                            sSQl = new StringBuilder();
                            // The reciprocal is written into the text, while GoodOrderRate gets
                            // the item's original rate, not inverted.
                            sSQl.Append("UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates " + DB_Com_Methods.WRLC() + " SET CurrencySpotRate = " + dblCcyRate);
                            sSQl.Append(",GoodOrderRate= @GoodOrderRate,CurrencyDate=");
                            sSQl.Append("@StrGetServerDateTime,CurrencyTime= @StrGetServerDateTime ");
                            sSQl.Append(" WHERE CurrencyPairMnemonic = @CurrencyPairMnemonic");
                        }
                        else
                        {
                            // getCurrencyPairId returns 0 for a swapped code missing from
                            // CrossDef.
                            lCcyPairId = getCurrencyPairId(sCcy);
                            if ((lCcyPairId != 0))
                            {
                                if ((blnIsRatesIdentity))
                                {
                                    sSQl = new StringBuilder();
                                    sSQl.Append("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates  " + DB_Com_Methods.WRLC() + " (");

                                    sSQl.Append("CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency");
                                    sSQl.Append(",AlternateCurrency,CurrencyPairMnemonic,GoodOrderRate)");
                                    sSQl.Append("Values(" + lCcyPairId + "," + dblCcyRate + ",@StrGetServerDateTime,@StrGetServerDateTime");
                                    sSQl.Append(",@DepositCurrency,@AlternateCurrency,@CurrencyPairMnemonic,@GoodOrderRate)");
                                }
                                else
                                {
                                    // No identity column: the next SpotRateId is fetched and
                                    // written as a literal.
                                    Id = DB_Com_Methods.GetNextValue(oConn, "RatesFixingSpotRates", "SpotRateId");
                                    sSQl = new StringBuilder();
                                    sSQl.Append("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates " + DB_Com_Methods.WRLC() + " (");
                                    sSQl.Append("SpotRateId,CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency");
                                    sSQl.Append(",AlternateCurrency,CurrencyPairMnemonic,GoodOrderRate)");
                                    sSQl.Append("Values(" + Id + "," + lCcyPairId + "," + dblCcyRate + ",@StrGetServerDateTime,@StrGetServerDateTime");
                                    sSQl.Append(",@DepositCurrency,@AlternateCurrency,@CurrencyPairMnemonic,@GoodOrderRate)");
                                }
                            }
                            else
                            {
                                // Emptying the builder stops the statement left from an earlier
                                // item from being run again for this one.
                                sSQl.Remove(0, sSQl.Length);
                            }
                        }
                        if ((sSQl.Length > 0))
                        {
                            // Re-created because IsRatesRecordExist clears the shared accessor.
                            if ((oConn == null))
                            {
                                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                            }
                            // All five parameters are bound on every path, including those the
                            // UPDATE text does not use.
                            parameters = new List<IDbDataParameter>();
                            parameters.Add(GetStringParameter("@GoodOrderRate", udtFixingRates.CurrencySpotRate));
                            parameters.Add(GetStringParameter("@StrGetServerDateTime", StrGetServerDateTime));
                            parameters.Add(GetStringParameter("@CurrencyPairMnemonic", sCcy));
                            // DepositCcy and AlternateCcy split the swapped code at its first
                            // dash.
                            parameters.Add(GetStringParameter("@DepositCurrency", DepositCcy(sCcy)));
                            parameters.Add(GetStringParameter("@AlternateCurrency", AlternateCcy(sCcy)));
                            if (oConn.ExecuteSQL(sSQl.ToString(), parameters.ToArray()))
                            {
                                blnSave = true;
                            }
                            else
                            {
                                // The first failed statement ends the method; earlier writes are
                                // not undone here.
                                return false;
                            }
                        }
                    }
                }
                // False when no item was flagged or no statement ran.
                return blnSave;
            }
            catch (Exception ex)
            {
                // The error message names this method and keeps the original exception as the
                // inner exception.
                throw new Exception("Error occurred at DB_Save_FSR_NonGoodOrderCrossesFixingRates :" + ex.Message, ex);
            }
            finally
            {
                oConn = null;
                sSQl = null;
            }
        }

        #endregion

        #region "public method"

        /// <summary>
        /// SwapCurrencyPairs
        /// </summary>
        /// <param name="I_CurrencyPair"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string GetSwapCcy(string I_CurrencyPair)
        {
            // Swaps the two sides of a pair and joins them with ' - '; for example, 'EUR - USD'
            // gives 'USD - EUR'. Empty input gives empty text.
            string sRetVal = null;
            sRetVal = "";
            try
            {
                if (!string.IsNullOrEmpty(I_CurrencyPair))
                {
                    sRetVal = AlternateCcy(I_CurrencyPair) + " - " + DepositCcy(I_CurrencyPair);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at GetSwapCcy :" + ex.Message, ex);
            }
            return sRetVal;
        }

        /// <summary>
        /// AlternateCcy
        /// </summary>
        /// <param name="IPair"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string AlternateCcy(string IPair)
        {
            // Takes from the right as many characters as come before the first '-', then trims.
            // For 'EUR - USD' the dash is at 5, so Right takes 4 characters, ' USD', which trims
            // to 'USD'. The result is the right-hand code only when the text before the dash is as
            // long as the text after it.
            string sRetVal = null;
            sRetVal = "";
            try
            {
                if (!string.IsNullOrEmpty(IPair))
                {
                    // With no dash, InStr gives 0 and the length becomes -1, which Strings.Right
                    // rejects. The catch wraps that error.
                    sRetVal = Strings.Trim(Strings.Right(IPair, Strings.InStr(1, IPair, "-", Constants.vbBinaryCompare) - 1));
                }
            }

            catch (Exception ex)
            {
                throw new Exception("Error occurred at AlternateCcy :" + ex.Message, ex);
            }
            return sRetVal;
        }

        /// <summary>
        /// DepositCcy
        /// </summary>
        /// <param name="IPair"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string DepositCcy(string IPair)
        {
            // Returns the trimmed text before the first '-'. For 'EUR - USD', Left takes 4
            // characters, 'EUR ', which trims to 'EUR'.
            string sRetVal = null;
            sRetVal = "";
            try
            {
                if (!string.IsNullOrEmpty(IPair))
                {
                    // With no dash the length is -1, which Strings.Left rejects. The catch wraps
                    // that error.
                    sRetVal = Strings.Trim(Strings.Left(IPair, Strings.InStr(1, IPair, "-", Constants.vbBinaryCompare) - 1));
                }
            }

            catch (Exception ex)
            {
                throw new Exception("Error occurred at DepositCcy :" + ex.Message, ex);
            }
            return sRetVal;
        }

        /// <summary>
        /// ZeroCheck
        /// </summary>
        /// <param name="dblInput"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public double ZeroCheck(double dblInput)
        {
            // Returns dblInput unless its absolute value is below 0.0000001, in which case it
            // returns 0.0000001, so a caller dividing by the result never divides by zero. Tiny
            // negative values become positive as well; for example, -0.00000001 gives 0.0000001.
            double dblRetVal = 0;
            try
            {
                if ((Math.Abs(dblInput) < 0.0000001))
                {
                    dblRetVal = 0.0000001;
                }
                else
                {
                    dblRetVal = dblInput;
                }
            }

            catch (Exception ex)
            {
                throw new Exception("Error occurred at ZeroCheck :" + ex.Message, ex);
            }
            return dblRetVal;
        }

        /// <summary>
        /// DB_Read_All_OptionCutLoc
        /// </summary>
        /// <param name="I_EventType"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public DataTable DB_Read_All_OptionCutLoc(string I_EventType)
        {
            // Returns the distinct active option cuts, upper-cased and sorted, for one event type.
            // The result is null when the Option_Cut table is missing or nothing matches.
            var sbQuery = new StringBuilder();
            IDbDataParameter[] DPs = new IDbDataParameter[2];
            // The accessor is created before the try, so a factory failure here is not wrapped
            // with this method's name.
            if ((oConn == null))
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            try
            {
                var dTblTest = new DataTable("EOPC");
                if ((oConn.IsTableExists(Strings.Trim("Option_Cut"))))
                {
                    // Event_Type is upper-cased in SQL, but I_EventType is bound unchanged.
                    sbQuery.Append("SELECT DISTINCT UPPER(Option_Cut) AS Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Option_Cut " + DB_Com_Methods.WNLC() + " WHERE UPPER(Event_Type) = @I_EventType ");
                    sbQuery.Append(" AND Active_YN_Flag='Y'");
                    // The sort uses the upper-cased alias, so the order ignores how cuts are
                    // stored.
                    sbQuery.Append(" ORDER BY Code ASC");
                    DPs[0] = oConn.GetINParameter("@I_EventType", I_EventType, DbType.String);
                    dTblTest = oConn.GetDataTable(sbQuery.ToString(), DPs);
                    // A null table and an empty table both give null.
                    if ((dTblTest != null))
                    {
                        if ((dTblTest.Rows.Count > 0))
                        {
                            return dTblTest;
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
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Read_All_OptionCutLoc :" + ex.Message, ex);
            }
            finally
            {
                sbQuery = null;
                oConn = null;
            }
        }

        /// <summary>
        /// DB_Get_PriceProviderUSD
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public DataTable DB_Get_PriceProviderUSD()
        {
            // Lists price providers as Value (PP_ID) and Code (PP_CODE), ordered by code
            // descending, or returns null when there are none. The finally block leaves oConn set
            // to the CommonDBName accessor, so a later method on this object that only checks for
            // null reuses it.
            var sSQL = new StringBuilder("");
            try
            {
                var dTblTest = new DataTable("Priceprovider");
                if ((oConn == null))
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sSQL.AppendLine(" SELECT PP_ID as Value ,PP_CODE as Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider " + DB_Com_Methods.WNLC());
                sSQL.AppendLine(" ORDER BY PP_Code DESC");
                dTblTest = oConn.GetDataTable(sSQL.ToString());
                if ((dTblTest != null))
                {
                    if ((dTblTest.Rows.Count > 0))
                    {
                        return dTblTest;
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
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Get_PriceProviderUSD :" + ex.Message, ex);
            }
            finally
            {
                sSQL = null;
            }
        }

        /// <summary>
        /// CheckPairInDB
        /// </summary>
        /// <param name="I_strCcyPair"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool IsReciprocalCcyExist(string I_strCcyPair)
        {
            // Reports whether CrossDef holds I_strCcyPair, ignoring case: UCase for an ACCESS
            // database and UPPER for SQLSERVER. It returns false when CrossDef is missing, and it
            // leaves oConn set afterwards.
            StringBuilder sSQL = null;
            parameters = new List<IDbDataParameter>();
            DataTable dTblTest = new DataTable("Datavalue");
            try
            {
                sSQL = new StringBuilder();
                if ((oConn == null))
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // The table check runs before any SQL is built.
                if ((!oConn.IsTableExists("CrossDef")))
                {
                    return false;
                }
                if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "ACCESS"))
                {
                    sSQL.Append("SELECT Code as Code  FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WNLC() + " WHERE UCase(Code) = UCase(@I_strCcyPair)");
                    parameters.Add(oConn.GetINParameter("@I_strCcyPair", I_strCcyPair, DbType.String));
                }
                else if ((Strings.UCase(PELRORIO_DBN.Instance().DBType) == "SQLSERVER"))
                {
                    sSQL.Append("SELECT Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WNLC() + " WHERE UPPER(Code) = UPPER(@I_strCcyPair)");
                    parameters.Add(oConn.GetINParameter("@I_strCcyPair", I_strCcyPair, DbType.String));
                }
                // Both a null table and zero rows count as not found.
                dTblTest = oConn.GetDataTable(sSQL.ToString(), parameters.ToArray());
                if ((dTblTest != null))
                {
                    if ((dTblTest.Rows.Count > 0))
                    {
                        return true;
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
            catch (Exception ex)
            {
                throw new Exception("Error occurred at IsReciprocalCcyExist :" + ex.Message, ex);
            }
            finally
            {
                sSQL = null;
            }
        }

        /// <summary>
        /// GetStringParameter
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="objValue"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private IDbDataParameter GetStringParameter(string strName, object objValue)
        {
            // Binds any value as a DbType.String input parameter, and Convert.ToString turns null
            // into an empty string. It uses whatever accessor oConn holds, so oConn must be set
            // before this is called.
            return oConn.GetINParameter(strName, Convert.ToString(objValue), DbType.String);
        }
        #endregion
    }
}
