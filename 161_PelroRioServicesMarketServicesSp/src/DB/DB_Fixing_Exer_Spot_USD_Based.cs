/*
 * Reads and saves foreign-exchange fixing spot rates. It lists CrossDef currency pairs with their
 * latest fixing rate. It writes edited rates into either the per-option-cut table
 * Fixing_Rates_By_Cut or the single table RatesFixingSpotRates, and can mirror each saved rate
 * into history, audit-log and index tables, while helper lookups turn a pair into a direct,
 * inverted or triangulated spot rate from RatesSpotRates. All members share one accessor field,
 * oConn: each member fetches it from the factory when it is null, most members set it back to null
 * in their finally block, and nested calls such as getCurrencyPairId or DB_InsertUpdate_Index
 * change which accessor the caller holds afterwards. The flag strAllowMultipleOptionCut selects
 * the per-cut tables throughout, and the price-provider filter is added only when
 * strShowPriceProvider starts with "Y" and p_blnIs_PriceProvider_ID_Exists is true. Table names
 * carry a database prefix, so each statement names its target database itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Microsoft.VisualBasic;
using PelroRio.SVCLib.Core.DB;
using DC = PelroRio.Services.MarketServices.DataContract;

namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
    /// <summary>
    /// Serializable data-access class whose only state is the shared accessor and the reusable
    /// parameter lists; instances come from GetInstance.
    /// </summary>
    [Serializable()]
    class DB_Fixing_Exer_Spot_USD_Based
    {
        /// <summary>
        /// Shared accessor used for table checks, parameter creation and execution. It is created
        /// lazily from PELRORIO_DB_FACTORY and cleared to null in most finally blocks, so a caller
        /// cannot rely on it surviving a call into another member of this class.
        /// </summary>
        private IFINIQDBAccess oConn;
        /// <summary>
        /// Overwritten by every GetInstance call and read only by that method's return.
        /// </summary>
        private static DB_Fixing_Exer_Spot_USD_Based _Instance;

        /// <summary>
        /// Reassigned to a fresh list before each query builds its parameters; a nested call into
        /// another member replaces it too, so a caller must finish with its own list before making
        /// such a call.
        /// </summary>
        List<IDbDataParameter> parameters;
        /// <summary>
        /// Separate list used only for the reversed-pair lookup in DB_Get_FXRate_USD.
        /// </summary>
        List<IDbDataParameter> parameters1;

        #region Singleton Design Pattern
        /// <summary>
        /// Constructs a new object on every call and stores it in _Instance before returning it, so
        /// two callers get distinct objects, each with its own oConn and parameter lists.
        /// </summary>
        internal static DB_Fixing_Exer_Spot_USD_Based GetInstance()
        {
            try
            {
                _Instance = new DB_Fixing_Exer_Spot_USD_Based();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _Instance;
        }
        #endregion

        /// <summary>
        /// Returns CrossDef pairs with their fixing rate, or null when CrossDef does not exist or
        /// nothing matches. Two flags choose among four query shapes. Multi-cut mode reads
        /// Fixing_Rates_By_Cut through a LEFT JOIN limited to one option cut; otherwise it reads
        /// RatesFixingSpotRates through a RIGHT OUTER JOIN. I_blnUSDBased keeps pairs with USD on
        /// either leg, and false keeps pairs with USD on neither. Every shape keeps only active
        /// pairs with AssetOrder STANDARD, and pairs without a rate still appear with null rate
        /// columns.
        /// </summary>
        internal DataTable DB_Read_FixingRate_Data(string strAllowMultipleOptionCut, string IO_udtFixingSpotRate, string I_strAsset_Type,
                               bool I_blnUSDBased, string I_strPair_Like, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, Int64 l_PriceProvider = 0,
                               string I_strOCL = "", string strShowPriceProvider = "N", Boolean p_blnIs_PriceProvider_ID_Exists = false)
        {
            try
            {
                DataTable oData = new DataTable("OptionCut");
                string sql = "";
                // The definition-database accessor serves only the CrossDef existence check and
                // parameter creation; the query itself runs through a separate common-database
                // accessor further down.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                parameters = new List<IDbDataParameter>();
                if (oConn.IsTableExists(Strings.Trim("CrossDef")))
                {
                    // The single | evaluates both comparisons; the whole value must be "YES" or
                    // "Y" in any letter case, whereas several later tests in this file look only
                    // at the first letter.
                    if (Strings.UCase(strAllowMultipleOptionCut) == "YES" | Strings.UCase(strAllowMultipleOptionCut) == "Y")
                    {
                        if (I_blnUSDBased)
                        {

                            sql += " SELECT Distinct CD.Code, CD.DecimalRate, R.CurrencySpotRate,";
                            sql += " R.CurrencyDate,R.CurrencyTime ";
                            // Only the first letter of the cut-off-time flag matters, so "Y",
                            // "YES" and "yes" all add FRC_Cut_Off_Time as a sixth column, and code
                            // reading the table must expect that column to be present or absent
                            // accordingly.
                            if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y")
                            {
                                sql += " ,R.FRC_Cut_Off_Time";
                            }
                            sql += " FROM ";
                            // CrossDef drives the result: the LEFT JOIN keeps every qualifying
                            // pair even when no fixing row matches it, leaving the rate, date and
                            // time columns null.
                            sql = sql + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD WITH (NOLOCK) Left join";

                            sql = sql + " " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut R WITH (NOLOCK)";
                            
                            // The provider join is added only when strShowPriceProvider starts
                            // with Y and the caller confirms the PriceProvider_ID column exists.
                            // l_PriceProvider is a number, so its text is appended directly; with
                            // the default 0 the join looks for provider id 0.
                            if (Strings.Left(strShowPriceProvider.ToUpper(), 1) == "Y")
                            {
                                if (p_blnIs_PriceProvider_ID_Exists)
                                {
                                    sql = sql + "  INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider PP WITH (NOLOCK) ON R.PriceProvider_ID=PP.PP_ID AND R.PriceProvider_ID=" + l_PriceProvider.ToString();
                                }
                            }
                            sql += " ON  CD.Code = R.CurrencyPairMnemonic ";
                            // The option cut is one string parameter, so IN compares against that
                            // single value. Fixing rows of other cuts fail the join condition and
                            // leave the pair with null rates rather than removing it.
                            sql = sql + " AND R.Option_Cut IN (@I_strOCL)";
                            parameters.Add(oConn.GetINParameter("@I_strOCL", I_strOCL, DbType.String));
                            sql += " WHERE 1=1";
                            sql += " AND CD.ActivationFlag = 1";
                            sql += " AND UPPER(CD.AssetOrder) = 'STANDARD'";
                            // Keeps pairs where USD is either leg, compared case-insensitively,
                            // for example EUR - USD or USD - JPY.
                            sql += " AND (UPPER(CD.Asset1) = 'USD'OR UPPER(CD.Asset2) = 'USD')";
                        }
                        else
                        {
                            sql += " SELECT Distinct CD.Code, CD.DecimalRate, R.CurrencySpotRate,";
                            sql += " R.CurrencyDate,R.CurrencyTime ";
                            if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y")
                            {
                                sql += " ,R.FRC_Cut_Off_Time";
                            }
                            sql += " FROM ";
                            sql = sql + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD  Left join";
                            // This branch appends DB_Com_Methods.WNLC() after the rates table
                            // where the USD branch writes WITH (NOLOCK) inline; the CrossDef table
                            // here has no hint.
                            sql = sql + " " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut R " + DB_Com_Methods.WNLC();

                            if (Strings.Left(strShowPriceProvider.ToUpper(), 1) == "Y")
                            {
                                if (p_blnIs_PriceProvider_ID_Exists)
                                {
                                    sql = sql + "  INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider PP WITH (NOLOCK) ON R.PriceProvider_ID=PP.PP_ID AND R.PriceProvider_ID=" + l_PriceProvider.ToString();
                                }
                            }
                            sql += " ON  CD.Code = R.CurrencyPairMnemonic";
                            sql = sql + " AND R.Option_Cut IN (@I_strOCL)";
                            parameters.Add(oConn.GetINParameter("@I_strOCL", I_strOCL, DbType.String));
                            sql += " WHERE 1=1";
                            sql += " AND CD.ActivationFlag = 1";
                            sql += " AND UPPER(CD.AssetOrder) = 'STANDARD'";
                            // Keeps only pairs with USD on neither leg, such as EUR - GBP, so this
                            // branch and the USD branch select disjoint sets of pairs.
                            sql += " AND (UPPER(CD.Asset1) NOT IN ('USD') AND UPPER(CD.Asset2) NOT IN ('USD'))";
                        }
                    }
                    else if (I_blnUSDBased)
                    {
                        sql += "SELECT Distinct CD.Code, CD.DecimalRate, R.CurrencySpotRate, ";
                        sql += " R.CurrencyDate,R.CurrencyTime";
                        if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y")
                        {
                            sql += " ,R.FRC_Cut_Off_Time";
                        }
                        // Without multi-cut, RatesFixingSpotRates holds one rate per pair, so no
                        // option-cut parameter is bound. The RIGHT OUTER JOIN onto CrossDef keeps
                        // each qualifying CrossDef pair with or without a rate.
                        sql = sql + " FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates R " + DB_Com_Methods.WNLC() + " right outer join " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD " + DB_Com_Methods.WNLC();
                        sql += " on CD.Code = R.CurrencyPairMnemonic WHERE CD.ActivationFlag=1 AND UPPER(CD.AssetOrder)='STANDARD'";
                        sql += " AND (UPPER(CD.Asset1) = 'USD' OR UPPER(CD.Asset2) = 'USD')";
                    }
                    else
                    {
                        sql += "SELECT Distinct CD.Code, CD.DecimalRate, R.CurrencySpotRate, ";
                        sql += " R.CurrencyDate,R.CurrencyTime ";
                        if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y")
                        {
                            sql += " ,R.FRC_Cut_Off_Time";
                        }
                        sql = sql + " FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates R " + DB_Com_Methods.WNLC() + " Right Outer Join " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD " + DB_Com_Methods.WNLC();
                        sql += " on CD.Code = R.CurrencyPairMnemonic WHERE CD.ActivationFlag=1 AND UPPER(CD.AssetOrder) = 'STANDARD'";
                        sql += " AND (UPPER(CD.Asset1) NOT IN ('USD') AND UPPER(CD.Asset2) NOT IN ('USD'))";
                    }
                    // Asset type "ALL" (trimmed, any case) widens the filter to EQ and FX. Any
                    // other value is trimmed and compared against UPPER(TypeAsset), so the caller
                    // must pass it in upper case; for example "fx" matches no upper-cased value.
                    if (Strings.UCase(Strings.Trim(I_strAsset_Type)) != "ALL")
                    {
                        sql = sql + " AND UPPER(CD.TypeAsset) = @I_strAsset_Type ";
                        parameters.Add(oConn.GetINParameter("@I_strAsset_Type", Strings.Trim(I_strAsset_Type), DbType.String));
                    }
                    else
                    {
                        sql += " AND ( UPPER(CD.TypeAsset) = 'EQ' OR UPPER(CD.TypeAsset) = 'FX' )";
                    }
                    // A non-blank pair filter becomes a contains match: "USD" matches both EUR -
                    // USD and USD - JPY. The value is trimmed but not upper-cased while the column
                    // is, so lower-case input matches only under a case-insensitive collation.
                    if (!string.IsNullOrEmpty(Strings.UCase(Strings.Trim(I_strPair_Like))))
                    {
                        sql = sql + " AND UPPER(CD.Code) Like '%' + @I_strPair_Like + '%'";
                        parameters.Add(oConn.GetINParameter("@I_strPair_Like", Strings.Trim(I_strPair_Like), DbType.String));
                    }

                    // Runs through a fresh common-database accessor although oConn created the
                    // parameters. An empty result becomes null below, so callers test for null
                    // rather than for zero rows.
                    oData = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(sql.ToString(), parameters.ToArray());
                    if (oData != null)
                    {
                        if (oData.Rows.Count > 0)
                        {
                            return oData;
                        }
                        return null;
                    }
                    return null;

                }
                return null;


            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Read_FixingRate_Data :" + ex.Message, ex);
            }
            finally
            {
                // Clearing the shared accessor makes the next member obtain a new one.
                oConn = null;
            }
        }


        /// <summary>
        /// Returns the rate converting strCcy1 into strCcy2. It tries, in order: identical
        /// currencies give 1; then the newest direct RatesSpotRates row; then the newest reverse
        /// row, inverted; then a triangulated rate from DB_GetSimpleCrossRate in both directions. A
        /// null or empty currency skips all lookups and returns 0.
        /// </summary>
        internal double DB_Get_FXRate_USD(string strCcy1, string strCcy2, long ManualEntryOnOff = 0, long hwnd = 0)
        {
            double dblRate = 0;

            double rate1 = 0;
            try
            {
                string strSql = "";

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                if (!(string.IsNullOrEmpty(strCcy1)) & !(string.IsNullOrEmpty(strCcy2)))
                {
                    // The same currency on both sides returns before any query, so USD to USD
                    // gives 1.
                    if (strCcy1 == strCcy2)
                    {
                        dblRate = 1;
                        return dblRate;
                    }
                    parameters = new List<IDbDataParameter>();

                    // Ordering by SpotRateId descending puts the most recent quote first, which is
                    // the row the scalar read takes.
                    strSql = "SELECT CurrencySpotRate FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates " + DB_Com_Methods.WNLC() + " WHERE ";
                    strSql += "DepositCurrency=@strCcy1 AND AlternateCurrency=@strCcy2  ORDER BY ";
                    strSql += " (SpotRateId) DESC";

                    parameters.Add(oConn.GetINParameter("@strCcy1", strCcy1, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strCcy2", strCcy2, DbType.String));

                    // Conversion.Val parses the scalar as a number. A missing or zero rate reads
                    // as 0 and moves on to the reverse lookup.
                    rate1 = Conversion.Val(oConn.ExecuteScalar(strSql.ToString(), parameters.ToArray(), "0"));
                    if ((rate1 != 0))
                    {
                        rate1 = rate1;
                    }
                    else
                    {
                        strSql = "";
                        // The reverse query swaps the two placeholders inside the SQL text while
                        // the parameter names stay the same, so parameters1 binds the same values
                        // as the direct query.
                        strSql = "Select CurrencySpotRate FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates " + DB_Com_Methods.WNLC() + " WHERE ";
                        strSql += "DepositCurrency=@strCcy2 and AlternateCurrency=@strCcy1 order by ";
                        strSql += " (SpotRateId) desc";


                        parameters1 = new List<IDbDataParameter>();

                        parameters1.Add(oConn.GetINParameter("@strCcy1", strCcy1, DbType.String));
                        parameters1.Add(oConn.GetINParameter("@strCcy2", strCcy2, DbType.String));

                        rate1 = Conversion.Val(oConn.ExecuteScalar(strSql.ToString(), parameters1.ToArray(), "0"));
                        if ((rate1 != 0))
                        {
                            // A reverse quote is inverted: with only USD/EUR stored at 0.8, EUR to
                            // USD gives 1 / 0.8 = 1.25. A negative reverse quote gives 0 instead
                            // of a negative rate.
                            if ((rate1 > 0))
                            {
                                rate1 = 1 / Convert.ToDouble(rate1);
                            }
                            else
                            {
                                rate1 = 0;
                            }
                        }
                        else
                        {
                            // With neither a direct nor a reverse row, a triangulated rate is
                            // tried; DB_GetSimpleCrossRate returns 0 when it finds no path, and
                            // the -1 is overwritten at once.
                            rate1 = -1;
                            rate1 = DB_GetSimpleCrossRate(strCcy1, strCcy2);
                            if (rate1 <= 0)
                            {
                                // The second attempt triangulates strCcy2 into strCcy1 and inverts
                                // the result, so 0.5 becomes 2. If both attempts give 0 or less,
                                // that value is returned unchanged, so callers see 0 when no rate
                                // exists.
                                rate1 = DB_GetSimpleCrossRate(strCcy2, strCcy1);
                                if (rate1 > 0)
                                {
                                    rate1 = 1 / rate1;
                                }

                            }
                        }
                    }
                    return rate1;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Get_FXRate :" + ex.Message, ex);
            }
            finally
            {
                oConn = null;
            }
            return dblRate;

        }
        /// <summary>
        /// Triangulates strCcy1 into strCcy2 through one intermediate currency X, found by
        /// self-joining RatesSpotRates. It tries three shapes until one has rows: chained (ccy1→X,
        /// X→ccy2), shared alternate (ccy1→X, ccy2→X) and shared deposit (X→ccy1, X→ccy2). For each
        /// shape it first checks that any matching pair of rows exists, then reads leg A and leg B
        /// with separate scalar queries. It returns 0 when no shape matches, when either currency
        /// is null or empty, or when a leg needed as a divisor is 0.
        /// </summary>
        internal double DB_GetSimpleCrossRate(string strCcy1, string strCcy2)
        {
            double dblRate = 0;
            double rate1 = 0;
            double rate2 = 0;
            DataTable oData = null;
            try
            {

                if (!(string.IsNullOrEmpty(strCcy1)) & !(string.IsNullOrEmpty(strCcy2)))
                {
                    string sql = "";

                    parameters = new List<IDbDataParameter>();

                    if (oConn == null)
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                    // Existence check for the chained shape: row A converts strCcy1 into some X,
                    // and row B converts that X into strCcy2.
                    sql = "Select * From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                    sql += " Where A.DepositCurrency =@strCcy1 And B.AlternateCurrency =@strCcy2";
                    sql += " And A.AlternateCurrency = B.DepositCurrency";


                    parameters.Add(oConn.GetINParameter("@strCcy1", strCcy1, DbType.String));
                    parameters.Add(oConn.GetINParameter("@strCcy2", strCcy2, DbType.String));
                    oData = oConn.GetDataTable(sql.ToString(), parameters.ToArray());
                    parameters = new List<IDbDataParameter>();

                    if (oData.Rows.Count > 0)
                    {

                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                        sql = "";
                        // Leg A is taken from the first joined row ordered by A's SpotRateId
                        // descending, so it is the newest A quote that has a matching B row.
                        sql = sql + "Select A.CurrencySpotRate as ASpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                        sql += " Where A.DepositCurrency =@strCcy1  And B.AlternateCurrency =@strCcy2";
                        sql += " And A.AlternateCurrency = B.DepositCurrency";
                        sql += " Order By (A.spotRateId) Desc";

                        parameters.Add(oConn.GetINParameter("@strCcy1", strCcy1, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strCcy2", strCcy2, DbType.String));
                        rate1 = Conversion.Val(oConn.ExecuteScalar(sql.ToString(), parameters.ToArray(), "0"));
                        if (rate1 == 0)
                        {
                            rate1 = 0;
                        }
                        else
                        {
                            rate1 = rate1;
                        }
                        sql = "";
                        parameters = new List<IDbDataParameter>();

                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                        sql = "Select B.CurrencySpotRate as BSpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                        sql += " Where A.DepositCurrency =@strCcy1  And B.AlternateCurrency =@strCcy2 ";
                        sql += " And A.AlternateCurrency = B.DepositCurrency";
                        // Leg B is ordered by A first and then B, so it comes from the same newest
                        // A row as leg A. It therefore uses the same intermediate currency, and
                        // among several B quotes for it, the newest.
                        sql += " Order By (A.spotRateId) Desc, (B.spotRateId) Desc";
                        parameters.Add(oConn.GetINParameter("@strCcy1", strCcy1, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strCcy2", strCcy2, DbType.String));

                        rate2 = Conversion.Val(oConn.ExecuteScalar(sql.ToString(), parameters.ToArray(), "0"));

                        if (rate2 == 0)
                        {
                            rate2 = 0;
                        }
                        else
                        {
                            rate2 = rate2;
                        }

                        // Chained legs multiply: EUR→USD 1.10 and USD→JPY 150 give EUR→JPY 165.
                        dblRate = rate1 * rate2;
                    }
                    else
                    {
                        sql = "";
                        parameters = new List<IDbDataParameter>();

                        // Second shape: both currencies are quoted against the same alternate
                        // currency X, as in EUR→USD and GBP→USD.
                        sql = "Select * From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                        sql += " Where A.DepositCurrency =@strCcy1  And B.DepositCurrency =@strCcy2";
                        sql += " And A.AlternateCurrency = B.AlternateCurrency";

                        parameters.Add(oConn.GetINParameter("@strCcy1", strCcy1, DbType.String));
                        parameters.Add(oConn.GetINParameter("@strCcy2", strCcy2, DbType.String));
                        oData = oConn.GetDataTable(sql.ToString(), parameters.ToArray());
                        parameters = new List<IDbDataParameter>();
                        if ((oData != null) && oData.Rows.Count > 0)
                        {
                            sql = "";
                            sql = "Select A.CurrencySpotRate as ASpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                            sql += " Where A.DepositCurrency =@strCcy1  And B.DepositCurrency =@strCcy2";
                            sql += " And A.AlternateCurrency = B.AlternateCurrency";
                            sql += " Order By (A.spotrateid) Desc";

                            parameters.Add(oConn.GetINParameter("@strCcy1", strCcy1, DbType.String));
                            parameters.Add(oConn.GetINParameter("@strCcy2", strCcy2, DbType.String));
                            rate1 = Conversion.Val(oConn.ExecuteScalar(sql.ToString(), parameters.ToArray(), "0"));
                            parameters = new List<IDbDataParameter>();

                            if (rate1 == 0)
                            {
                                rate1 = 0;
                            }
                            else
                            {
                                rate1 = rate1;
                            }
                            sql = "";
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                            sql = "Select B.CurrencySpotRate as BSpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                            sql += " Where A.DepositCurrency =@strCcy1  And B.DepositCurrency =@strCcy2";
                            sql += " And A.AlternateCurrency = B.AlternateCurrency";
                            sql += " Order By (A.spotrateid) Desc, (B.spotrateid) Desc";

                            parameters.Add(oConn.GetINParameter("@strCcy1", strCcy1, DbType.String));
                            parameters.Add(oConn.GetINParameter("@strCcy2", strCcy2, DbType.String));
                            rate2 = Conversion.Val(oConn.ExecuteScalar(sql.ToString(), parameters.ToArray(), "0"));
                            if (rate2 == 0)
                            {
                                rate2 = 0;
                            }
                            else
                            {
                                rate2 = rate2;
                            }
                            if (rate2 != 0)
                            {
                                // Dividing leg A by leg B cancels X: EUR→USD 1.10 and GBP→USD 1.25
                                // give EUR→GBP 0.88. With B at 0 the result stays 0.
                                dblRate = rate1 * (1 / rate2);
                            }
                        }
                        else
                        {
                            sql = "";
                            // Third shape: the same deposit currency X is quoted into both
                            // currencies, as in USD→EUR and USD→JPY.
                            sql = "Select * From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                            sql += " Where A.AlternateCurrency =@strCcy1  And B.AlternateCurrency =@strCcy2";
                            sql += " And A.DepositCurrency = B.DepositCurrency";

                            parameters.Add(oConn.GetINParameter("@strCcy1", strCcy1, DbType.String));
                            parameters.Add(oConn.GetINParameter("@strCcy2", strCcy2, DbType.String));
                            oData = oConn.GetDataTable(sql.ToString(), parameters.ToArray());
                            parameters = new List<IDbDataParameter>();

                            if ((oData != null) && oData.Rows.Count > 0)
                            {
                                sql = "";
                                sql = "Select A.CurrencySpotRate as ASpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                                sql += " Where A.AlternateCurrency =@strCcy1  And B.AlternateCurrency =@strCcy2";
                                sql += " And A.DepositCurrency = B.DepositCurrency";
                                sql += " Order By (A.spotrateid) Desc";

                                parameters.Add(oConn.GetINParameter("@strCcy1", strCcy1, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strCcy2", strCcy2, DbType.String));

                                rate1 = Conversion.Val(oConn.ExecuteScalar(sql.ToString(), parameters.ToArray(), "0"));
                                parameters = new List<IDbDataParameter>();

                                if (rate1 == 0)
                                {
                                    rate1 = 0;
                                }
                                else
                                {
                                    rate1 = rate1;
                                }
                                sql = "";
                                sql = "Select B.CurrencySpotRate as BSpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                                sql += " Where A.AlternateCurrency =@strCcy1  And B.AlternateCurrency =@strCcy2";
                                sql += " And A.DepositCurrency = B.DepositCurrency";
                                sql += " Order By (A.spotrateid) Desc, (B.spotrateid) Desc";

                                parameters.Add(oConn.GetINParameter("@strCcy1", strCcy1, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strCcy2", strCcy2, DbType.String));
                                rate2 = Conversion.Val(oConn.ExecuteScalar(sql.ToString(), parameters.ToArray(), "0"));
                                if (rate2 == 0)
                                {
                                    rate2 = 0;
                                }
                                else
                                {
                                    rate2 = rate2;
                                }

                                if (rate1 != 0)
                                {
                                    // Evaluated as (1 / rate1) * rate2: USD→EUR 0.9 and USD→JPY
                                    // 150 give EUR→JPY about 166.67. A zero A leg leaves the
                                    // result at 0.
                                    dblRate = 1 / rate1 * rate2;
                                }


                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_GetSimpleCrossRate :" + ex.Message, ex);
            }
            finally
            {
                oConn = null;
            }
            return dblRate;

        }//DB_GetSimpleCrossRate

        /// <summary>
        /// Returns every CrossDef code under the column name Code, or null when the table has no
        /// rows. No activation, asset or USD filter applies here, unlike DB_Read_FixingRate_Data.
        /// </summary>
        internal DataTable GetCrossDefData()
        {
            try
            {
                DataTable odata = new DataTable("CrossDefData");
                string sql = "";
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                sql = "Select code As Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef WITH(NOLOCK)";
                odata = oConn.GetDataTable(sql);
                if (odata.Rows.Count > 0)
                {
                    return odata;
                }
                return null;

            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at GetCrossDefData :" + ex.Message, ex);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Saves each rate in IA_udtFixingSpotRate, in array order: as an update when
        /// IsRatesRecordExist finds the pair, otherwise as an insert. In multi-cut mode it writes
        /// Fixing_Rates_By_Cut, a new-value audit row for updates when auditing is on, and a
        /// Fixing_Rates_History row; otherwise it writes RatesFixingSpotRates. The first failing
        /// main statement returns false, and earlier rows stay written because no transaction is
        /// opened here. It returns false without writing when Fixing_Rates_History is missing or
        /// DBType is not SQLSERVER. Otherwise it returns true once every row succeeds, including
        /// for an empty array.
        /// </summary>
        public Boolean DB_Save_FSR_Data(DC.DCFixingSpotRate[] IA_udtFixingSpotRate, string I_strOCL, Int64 l_PP_ID, string I_strAllowUserToSaveFixingDate, string strAllowMultipleOptionCut, string strEnableAuditTrailFunctionalityForRatesImport, string StrUserID,
                                       string Global_Server_Date, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, string StrCurrentHostIPAddress, string AllowFixingRateUpdateInIndexTables, string strShowPriceProvider = "N", Boolean p_blnIs_PriceProvider_ID_Exists = false)
        {
            Int64 CurrencyPairId = 0, batchid = 0;
            Int32 i = 0;
            bool identitySet = false;
            List<IDbDataParameter> iParams = null;
            Int64 batch_id = 0;
            DataTable oData = null;
            StringBuilder tmp_sb = null;
            int x = 0;
            StringBuilder updtSB = null;
            StringBuilder plog = null;
            StringBuilder fixhist = null;
            StringBuilder Fixlogqry = null;
            StringBuilder sbParameters=null;
            List<IDbDataParameter> uparams = null;
            List<IDbDataParameter> hparams = null;
            DateTime dtChkTimeStamp = new DateTime();
            // Round-tripping DateTime.Now through its default string drops fractions of a second.
            // This one timestamp feeds every date, time and Updated_At value written for all rows
            // in the call.
            dtChkTimeStamp = Convert.ToDateTime((DateTime.Now).ToString());
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                updtSB = new StringBuilder();
                tmp_sb = new StringBuilder();
                fixhist = new StringBuilder();
                plog = new StringBuilder();

                // The history table must exist in every mode, even though only multi-cut mode
                // writes to it.
                if (!oConn.IsTableExists("Fixing_Rates_History"))
                {

                    return false;
                }
                else
                {
                    // Only SQL Server is handled; any other DBType skips the whole save and
                    // returns false.
                    if (Strings.UCase(PELRORIO_DBN.Instance().DBType) == "SQLSERVER")
                    {

                        // Batch_ID is computed once per call as MAX(Batch_ID) + 1, or 1 when the
                        // table is empty and MAX is NULL, so all rows saved together share one
                        // batch. With a current maximum of 41, every history row of this call gets
                        // 42. This test reads only the first letter of the flag.
                        if (Strings.Left(strAllowMultipleOptionCut.ToUpper(), 1) == "Y")
                        {
                            tmp_sb.Append("SELECT MAX(Batch_ID) AS Batch_ID FROM " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_History " + DB_Com_Methods.WNLC());
                            oData = oConn.GetDataTable(tmp_sb.ToString());
                            if ((oData != null) && oData.Rows.Count > 0)
                            {
                                for (x = 0; x <= oData.Rows.Count - 1; x++)
                                {
                                    DataRow oRow = oData.Rows[x];
                                    if (Information.IsDBNull(oRow["Batch_ID"]))
                                    {
                                        batch_id = 1;
                                    }
                                    else
                                    {
                                        batch_id = Convert.ToInt64(oRow["Batch_ID"]) + 1;
                                    }
                                }
                            }
                            else
                            {
                                batch_id = 1;
                            }
                        }






                        if (Strings.UCase(strAllowMultipleOptionCut) == "YES" | Strings.UCase(strAllowMultipleOptionCut) == "Y")
                        {

                            // Identity detection decides the insert form built later: with an
                            // identity SpotRateId the insert omits that column, otherwise
                            // DB_Com_Methods.GetNextValue supplies it explicitly. It is checked
                            // once per call, on the table that matches the mode.
                            identitySet = oConn.IsIdentitySet("Fixing_Rates_By_Cut", "SpotRateId");
                        }
                        else
                        {
                            identitySet = oConn.IsIdentitySet("RatesFixingSpotRates", "SpotRateId");
                        }


                        // Each row gets fresh builders and parameter lists, so statement text and
                        // bindings from the previous row never carry over.
                        for (i = 0; i <= IA_udtFixingSpotRate.Length - 1; i++)
                        {
                            iParams = new List<IDbDataParameter>();
                            uparams = new List<IDbDataParameter>();
                            hparams = new List<IDbDataParameter>();
                            updtSB = new StringBuilder();
                            tmp_sb = new StringBuilder();
                            Fixlogqry = new StringBuilder();
                            plog = new StringBuilder();
                            fixhist = new StringBuilder();
                            sbParameters = new StringBuilder();
                            // Nested calls in the previous iteration can leave oConn null, so it
                            // is re-created before this row's parameters are built.
                            if (oConn == null)
                                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                            DC.DCFixingSpotRate udtFixingSpotRate = IA_udtFixingSpotRate[i];
                            // The existence test honours the mode, option cut and provider
                            // settings, so in multi-cut mode the same pair under a different cut
                            // counts as new and gets its own row.
                            if ((Boolean)(IsRatesRecordExist(IA_udtFixingSpotRate[i].CurrencyPairMnemonic, l_PP_ID, Convert.ToString(I_strOCL), strAllowMultipleOptionCut, strShowPriceProvider, p_blnIs_PriceProvider_ID_Exists)) == true)
                            {
                                if (Strings.UCase(strAllowMultipleOptionCut) == "YES" | Strings.UCase(strAllowMultipleOptionCut) == "Y")
                                {
                                    if (strEnableAuditTrailFunctionalityForRatesImport == "Y")
                                    {
                                        Fixlogqry.Append("insert into " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log(CurrencyPairId,CurrencySpotRate,\r\n");
                                        Fixlogqry.Append("CurrencyDate,CurrencyTime,DepositCurrency, AlternateCurrency, CurrencyPairMnemonic,\r\n");
                                        Fixlogqry.Append("GoodOrderLabel, GoodOrderRate, Fixing_Source,Option_Cut, Entity_Id,\r\n");

                                        if (Strings.UCase(strShowPriceProvider) == "Y")
                                        {
                                            if (p_blnIs_PriceProvider_ID_Exists)
                                            {
                                                Fixlogqry.Append(" PriceProvider_ID,\r\n");
                                            }
                                        }

                                        Fixlogqry.Append("iudType,auditactionby,auditactionat,old_new_flag,SequenceId,AuditIp,Audit_Id)\r\n");
                                        Fixlogqry.Append("select CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency,\r\n");
                                        Fixlogqry.Append("AlternateCurrency,CurrencyPairMnemonic,GoodOrderLabel,GoodOrderRate,\r\n");
                                        Fixlogqry.Append("Fixing_Source,Option_Cut,Entity_Id,\r\n");

                                        if (Strings.UCase(strShowPriceProvider) == "Y")
                                        {
                                            if (p_blnIs_PriceProvider_ID_Exists)
                                            {
                                                Fixlogqry.Append(" PriceProvider_ID,\r\n");
                                            }
                                        }


                                        if (Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y")
                                        {
                                            Fixlogqry.Append("'U','" + StrUserID + "','" + IA_udtFixingSpotRate[i].CurrencyDateTime + "','O',");
                                        }
                                        else
                                        {
                                            Fixlogqry.Append("'U','" + StrUserID + "','" + (Strings.Format(Convert.ToDateTime(dtChkTimeStamp), "dd-MMM-yyyy")) + " " + (Strings.Format(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(dtChkTimeStamp)), "hh:mm:ss tt ")) + "','O',");
                                        }

                                        if (oConn == null)
                                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                                        StringBuilder s_1 = null;
                                        List<IDbDataParameter> p_1 = new List<IDbDataParameter>();

                                        s_1 = new StringBuilder();
                                        s_1.Append("select isnull(max(sequenceid),0)+1 ");
                                        s_1.Append(" from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log \r\n");
                                        s_1.Append(" WHERE CurrencyPairMnemonic= @CurrencyPairMnemonic\r\n");
                                        p_1.Add(oConn.GetINParameter("@CurrencyPairMnemonic", IA_udtFixingSpotRate[i].CurrencyPairMnemonic, DbType.String));
                                        s_1.Append(" AND Option_Cut = @I_strOCL\r\n");
                                        p_1.Add(oConn.GetINParameter("@I_strOCL", Strings.UCase(Strings.Trim(I_strOCL)), DbType.String));

                                        if (Strings.UCase(strShowPriceProvider) == "Y")
                                        {
                                            if (p_blnIs_PriceProvider_ID_Exists)
                                            {
                                                s_1.Append(" AND PriceProvider_ID=" + l_PP_ID.ToString());
                                            }
                                        }

                                        int sequenceid = 0;
                                        sequenceid = oConn.ExecuteIntegerScalar(s_1.ToString(), p_1.ToArray());

                                        s_1 = null;

                                        Fixlogqry.Append(sequenceid.ToString() + ",");
                                        Fixlogqry.Append("'" + StrCurrentHostIPAddress + "',\r\n");
                                        Fixlogqry.Append("(select isnull(max(Audit_Id),0)+1 from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log)");
                                        Fixlogqry.Append(" from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut \r\n");
                                        Fixlogqry.Append(" WHERE CurrencyPairMnemonic='" + IA_udtFixingSpotRate[i].CurrencyPairMnemonic + "'\r\n");
                                        Fixlogqry.Append(" AND Option_Cut = '" + Strings.UCase(Strings.Trim(I_strOCL)) + "'\r\n");

                                        if (Strings.UCase(strShowPriceProvider) == "Y")
                                        {
                                            if (p_blnIs_PriceProvider_ID_Exists)
                                            {
                                                Fixlogqry.Append(" AND PriceProvider_ID=" + l_PP_ID.ToString());
                                            }
                                        }
                                    }
                                    // Updates the per-cut row in place: CurrencySpotRate and
                                    // GoodOrderRate both receive the submitted rate, and
                                    // Updated_By and Updated_At record the user and the timestamp.
                                    // The pair is matched with LIKE, so any % or _ inside the pair
                                    // text would act as a wildcard.
                                    updtSB.Append("UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut " + DB_Com_Methods.WRLC());
                                    updtSB.Append(" SET CurrencySpotRate = @CurrencySpotRate");
                                    // With user-saved dates allowed, CurrencyDate gets the date as
                                    // dd-MMM-yyyy and CurrencyTime the time as hh:mm:ss tt.
                                    // Otherwise both columns get the combined date and time. In
                                    // either case the value comes from the call timestamp, not
                                    // from the row's CurrencyDateTime.
                                    if (Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y")
                                    {
                                        updtSB.Append(" ,CurrencyDate='" + (Convert.ToDateTime(dtChkTimeStamp)).ToString("dd-MMM-yyyy") + "' ");
                                        updtSB.Append(" ,CurrencyTime='" + (Convert.ToDateTime(dtChkTimeStamp)).ToString("hh:mm:ss tt ") + "' ");
                                    }
                                    else
                                    {
                                        updtSB.Append(" ,CurrencyDate='" + (Convert.ToDateTime(dtChkTimeStamp)).ToString("dd-MMM-yyyy") + " " + (Convert.ToDateTime(dtChkTimeStamp)).ToString("hh:mm:ss tt ") + "' ");
                                        updtSB.Append(" ,CurrencyTime='" + (Convert.ToDateTime(dtChkTimeStamp)).ToString("dd-MMM-yyyy") + " " + (Convert.ToDateTime(dtChkTimeStamp)).ToString("hh:mm:ss tt ") + "' ");
                                    }
                                    updtSB.Append(" ,GoodOrderRate=@CurrencySpotRate");
                                   
                                    iParams = new List<IDbDataParameter>();
                                    // The rate is bound as text through AddTextParameter, leaving
                                    // the database to convert it to the column type.
                                    AddTextParameter(iParams, "@CurrencySpotRate", IA_udtFixingSpotRate[i].CurrencySpotRate);
                                    if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y")
                                    {
                                        updtSB.Append(" ,FRC_Cut_Off_Time=@FRC_Cut_Off_Time");
                                        AddTextParameter(iParams, "@FRC_Cut_Off_Time", IA_udtFixingSpotRate[i].FRC_Cut_Off_Time);
                                    }
                                    updtSB.Append(" ,Updated_By =@StrUserID");
                                    AddTextParameter(iParams, "@StrUserID", StrUserID);
                                    // Updated_At is the timestamp's default string form, so its
                                    // layout follows the server's current culture settings.
                                    updtSB.Append(" ,Updated_At ='" + dtChkTimeStamp.ToString() + "'");
                                    updtSB.Append(" WHERE CurrencyPairMnemonic LIKE @CurrencyPairMnemonic");
                                    iParams.Add(oConn.GetINParameter("@CurrencyPairMnemonic", IA_udtFixingSpotRate[i].CurrencyPairMnemonic, DbType.String));
                                    updtSB.Append(" AND Option_Cut = @I_strOCL");
                                    // The option cut is trimmed and upper-cased here, while
                                    // IsRatesRecordExist compares it as passed, so callers need to
                                    // pass it already in that form for the existence test and the
                                    // update to agree.
                                    iParams.Add(oConn.GetINParameter("@I_strOCL", Strings.UCase(Strings.Trim(I_strOCL)), DbType.String));


                                    if (Strings.UCase(strShowPriceProvider) == "Y")
                                    {
                                        if (p_blnIs_PriceProvider_ID_Exists)
                                        {
                                            updtSB.Append(" AND PriceProvider_ID = @l_PP_ID");
                                            iParams.Add(oConn.GetINParameter("@l_PP_ID", l_PP_ID.ToString(), DbType.String));
                                        }
                                    }

                                    // With auditing on, a follow-up statement copies the updated
                                    // row into Fixing_Rates_By_Cut_log as an update ('U') with the
                                    // new-value flag 'N'. It runs only after the main UPDATE
                                    // succeeds.
                                    if (strEnableAuditTrailFunctionalityForRatesImport == "Y")
                                    {
                                        plog.Append("insert into " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log(CurrencyPairId,CurrencySpotRate,\r\n");
                                        plog.Append("CurrencyDate,CurrencyTime,DepositCurrency, AlternateCurrency, CurrencyPairMnemonic,\r\n");
                                        plog.Append("GoodOrderLabel, GoodOrderRate, Fixing_Source,Option_Cut, Entity_Id,\r\n");

                                        if (Strings.UCase(strShowPriceProvider) == "Y")
                                        {
                                            if (p_blnIs_PriceProvider_ID_Exists)
                                            {
                                                plog.Append(" PriceProvider_ID,\r\n");
                                            }
                                        }

                                        plog.Append("iudType,auditactionby,auditactionat,old_new_flag,SequenceId,AuditIp,Audit_Id)\r\n");
                                        plog.Append("select CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency,\r\n");
                                        plog.Append("AlternateCurrency,CurrencyPairMnemonic,GoodOrderLabel,GoodOrderRate,\r\n");
                                        plog.Append("Fixing_Source,Option_Cut,Entity_Id,\r\n");
                                        if (Strings.UCase(strShowPriceProvider) == "Y")
                                        {
                                            if (p_blnIs_PriceProvider_ID_Exists)
                                            {
                                                plog.Append(" PriceProvider_ID, ");
                                            }
                                        }

                                        if (Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y")
                                        {
                                            plog.Append("'U',@StrUserID,'" + (Convert.ToDateTime(dtChkTimeStamp)).ToString("dd-MMM-yyyy") + " " + (Convert.ToDateTime(dtChkTimeStamp)).ToString("hh:mm:ss tt ") + "','N',");
                                        }
                                        else
                                        {
                                            plog.Append("'U',@StrUserID,'" + (Convert.ToDateTime(dtChkTimeStamp)).ToString("dd-MMM-yyyy") + " " + (Convert.ToDateTime(dtChkTimeStamp)).ToString("hh:mm:ss tt ") + "','N',");
                                        }
                                        AddTextParameter(uparams, "@StrUserID", StrUserID);
                                        StringBuilder s_1 = null;
                                        List<IDbDataParameter> p_1 = new List<IDbDataParameter>();
                                        s_1 = new StringBuilder();
                                        // SequenceId is the next number per pair and option cut,
                                        // plus provider when enabled. If that pair and cut have
                                        // log rows numbered up to 3, this entry gets 4; with none
                                        // it gets 1. The number is read now, before the update
                                        // executes.
                                        s_1.Append("select isnull(max(sequenceid),0)+1 ");
                                        s_1.Append(" from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log with (NOLOCK) \r\n");
                                        s_1.Append(" WHERE CurrencyPairMnemonic= @CurrencyPairMnemonic\r\n");
                                        p_1.Add(oConn.GetINParameter("@CurrencyPairMnemonic", IA_udtFixingSpotRate[i].CurrencyPairMnemonic, DbType.String));
                                        s_1.Append(" AND Option_Cut = @I_strOCL\r\n");
                                        p_1.Add(oConn.GetINParameter("@I_strOCL", Strings.UCase(Strings.Trim(I_strOCL)), DbType.String));

                                        if (Strings.UCase(strShowPriceProvider) == "Y")
                                        {
                                            if (p_blnIs_PriceProvider_ID_Exists)
                                            {
                                                s_1.Append(" AND PriceProvider_ID = " + l_PP_ID.ToString());
                                            }
                                        }

                                        int j = oConn.ExecuteIntegerScalar(s_1.ToString(), p_1.ToArray());

                                        s_1 = null;

                                        plog.Append(j.ToString() + ",");
                                        plog.Append("@StrCurrentHostIPAddress,\r\n");
                                        AddTextParameter(uparams, "@StrCurrentHostIPAddress", StrCurrentHostIPAddress);
                                        // Audit_Id is computed inside the insert as the table-wide
                                        // maximum plus one, so it rises across all pairs and cuts,
                                        // unlike SequenceId.
                                        plog.Append("(select isnull(max(Audit_Id),0)+1 from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log)");

                                        // The log row is selected from Fixing_Rates_By_Cut itself,
                                        // so it captures the values as they stand after the
                                        // UPDATE; that is why it has to execute after the main
                                        // statement.
                                        plog.Append(" from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut \r\n");
                                        plog.Append(" WHERE CurrencyPairMnemonic= @CurrencyPairMnemonic \r\n");              
                                        
                                        uparams.Add(oConn.GetINParameter("@CurrencyPairMnemonic", IA_udtFixingSpotRate[i].CurrencyPairMnemonic, DbType.String));
                                        plog.Append("AND Option_Cut = @I_strOCL\r\n");
                                        uparams.Add(oConn.GetINParameter("@I_strOCL", Strings.UCase(Strings.Trim(I_strOCL)), DbType.String));
                                        if (Strings.UCase(strShowPriceProvider) == "Y")
                                        {
                                            if (p_blnIs_PriceProvider_ID_Exists)
                                            {
                                                plog.Append(" AND PriceProvider_ID= @l_PP_ID");
                                                uparams.Add(oConn.GetINParameter("@l_PP_ID", l_PP_ID.ToString(), DbType.String));
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    iParams = new List<IDbDataParameter>();
                                    // Single-table mode updates by pair only. No user, Updated_At,
                                    // option-cut or provider columns are touched, and both date
                                    // branches write the same split date and time.
                                    updtSB.Append("UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates " + DB_Com_Methods.WRLC());
                                    updtSB.Append(" SET CurrencySpotRate = @CurrencySpotRate");
                                    AddTextParameter(iParams, "@CurrencySpotRate", IA_udtFixingSpotRate[i].CurrencySpotRate);
                                    if (Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y")
                                    {
                                        updtSB.Append(" ,CurrencyDate='" + (Convert.ToDateTime(dtChkTimeStamp)).ToString("dd-MMM-yyyy") + "'");
                                        updtSB.Append(" ,CurrencyTime='" + (Convert.ToDateTime(dtChkTimeStamp)).ToString("hh:mm:ss tt") + "'");
                                    }
                                    else
                                    {
                                        updtSB.Append(" ,CurrencyDate='" + (Convert.ToDateTime(dtChkTimeStamp)).ToString("dd-MMM-yyyy") + "'");
                                        updtSB.Append(" ,CurrencyTime='" + (Convert.ToDateTime(dtChkTimeStamp)).ToString("hh:mm:ss tt") + "'");
                                    }

                                    updtSB.Append(" ,GoodOrderRate=@CurrencySpotRate");
                                    if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y")
                                    {
                                        updtSB.Append(" ,FRC_Cut_Off_Time=@FRC_Cut_Off_Time");
                                        AddTextParameter(iParams, "@FRC_Cut_Off_Time", IA_udtFixingSpotRate[i].FRC_Cut_Off_Time);
                                    }
                                    updtSB.Append(" WHERE CurrencyPairMnemonic LIKE @CurrencyPairMnemonic");
                                    iParams.Add(oConn.GetINParameter("@CurrencyPairMnemonic", IA_udtFixingSpotRate[i].CurrencyPairMnemonic, DbType.String));
                                }

                            }
                            else if (Boolean.Parse(identitySet.ToString()))
                            {
                                // A new pair with an identity SpotRateId: the insert lists every
                                // column except SpotRateId.
                                if (Strings.UCase(strAllowMultipleOptionCut) == "YES" | Strings.UCase(strAllowMultipleOptionCut) == "Y")
                                {
                                    if (strEnableAuditTrailFunctionalityForRatesImport == "Y")
                                    {
                                        Fixlogqry = new StringBuilder();
                                        Fixlogqry.Append("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log (\r\n");
                                        Fixlogqry.Append("CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency\r\n");
                                        Fixlogqry.Append(",AlternateCurrency,CurrencyPairMnemonic,GoodOrderRate,Fixing_Source,Option_Cut,\r\n");
                                        if (Strings.UCase(strShowPriceProvider) == "Y")
                                        {
                                            if (p_blnIs_PriceProvider_ID_Exists)
                                            {
                                                Fixlogqry.Append(" PriceProvider_ID,");
                                            }
                                        }
                                        Fixlogqry.Append("iudType,auditactionby,auditactionat,old_new_flag,SequenceId,AuditIp,Audit_Id)\r\n");
                                        if (Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y")
                                        {
                                            Fixlogqry.Append("Values(" + getCurrencyPairId(IA_udtFixingSpotRate[i].CurrencyPairMnemonic).ToString() + ", " + IA_udtFixingSpotRate[i].CurrencySpotRate + ",'" + IA_udtFixingSpotRate[i].CurrencyDateTime + "'\r\n");
                                            Fixlogqry.Append(",'" + IA_udtFixingSpotRate[i].CurrencyDateTime + "','" + Strings.Trim(Strings.Left(IA_udtFixingSpotRate[i].CurrencyPairMnemonic, Strings.InStr(1, IA_udtFixingSpotRate[i].CurrencyPairMnemonic, "-", CompareMethod.Binary) - 1)) + "'\r\n");
                                        }
                                        else
                                        {
                                            Fixlogqry.Append("Values(" + getCurrencyPairId(IA_udtFixingSpotRate[i].CurrencyPairMnemonic).ToString() + ", " + IA_udtFixingSpotRate[i].CurrencySpotRate + ",'" + (Convert.ToDateTime(dtChkTimeStamp)).ToString("dd-MMM-yyyy") + "'\r\n");
                                            Fixlogqry.Append(",'" + (Convert.ToDateTime(dtChkTimeStamp)).ToString("hh:mm:ss tt") + "','" + Strings.Trim(Strings.Left(IA_udtFixingSpotRate[i].CurrencyPairMnemonic, Strings.InStr(1, IA_udtFixingSpotRate[i].CurrencyPairMnemonic, "-", CompareMethod.Binary) - 1)) + "'\r\n");
                                        }
                                        Fixlogqry.Append(",'" + Strings.Trim(Strings.Right(IA_udtFixingSpotRate[i].CurrencyPairMnemonic, Strings.InStr(1, IA_udtFixingSpotRate[i].CurrencyPairMnemonic, " - ", CompareMethod.Binary) - 1)) + "'\r\n");
                                        Fixlogqry.Append(",'" + IA_udtFixingSpotRate[i].CurrencyPairMnemonic + "'," + IA_udtFixingSpotRate[i].CurrencySpotRate + ",'NULL','" + IA_udtFixingSpotRate[i].OptionCutLocation + "',\r\n");

                                        if (Strings.UCase(strShowPriceProvider) == "Y")
                                        {
                                            if (p_blnIs_PriceProvider_ID_Exists)
                                            {
                                                Fixlogqry.Append(l_PP_ID.ToString() + ",");
                                            }
                                        }

                                        if (Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y")
                                        {
                                            Fixlogqry.Append("'I','" + StrUserID + "','" + IA_udtFixingSpotRate[i].CurrencyDateTime + "','N',");
                                        }
                                        else
                                        {
                                            Fixlogqry.Append("'I','" + StrUserID + "','" + (Convert.ToDateTime(dtChkTimeStamp)).ToString("dd-MMM-yyyy") + " " + (Convert.ToDateTime(dtChkTimeStamp)).ToString("hh:mm:ss tt") + "','N',");
                                        }
                                        Fixlogqry.Append("1,");
                                        Fixlogqry.Append("'" + StrCurrentHostIPAddress + "',\r\n");
                                        Fixlogqry.Append("(select isnull(max(Audit_Id),0)+1 from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log)");
                                        Fixlogqry.Append(")\r\n");
                                    }
                                    iParams = new List<IDbDataParameter>();
                                    // In the per-cut insert, DepositCurrency and AlternateCurrency
                                    // are cut out of the pair text. Fixing_Source is the literal
                                    // text 'NULL' rather than a SQL null, and Option_Cut comes
                                    // from the row's OptionCutLocation, not from I_strOCL.
                                    updtSB.Append("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut  " + DB_Com_Methods.WRLC() + " (");
                                    updtSB.Append("CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency");
                                    updtSB.Append(",AlternateCurrency,CurrencyPairMnemonic,GoodOrderRate,Fixing_Source,Option_Cut,Updated_By,Updated_At");
                                    if (Strings.UCase(strShowPriceProvider) == "Y")
                                    {
                                        if (p_blnIs_PriceProvider_ID_Exists)
                                        {
                                            updtSB.Append(",PriceProvider_ID");
                                        }
                                    }

                                    if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y")
                                    {
                                        updtSB.Append(",FRC_Cut_Off_Time");

                                    }
                                    updtSB.Append(")");
                                    // With user-saved dates allowed, CurrencyDate and CurrencyTime
                                    // both get the row's CurrencyDateTime text; otherwise they get
                                    // the call timestamp split into dd-MMM-yyyy and hh:mm:ss tt.
                                    if (Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y")
                                    {
                                        // CurrencyPairId is the CrossDef Id from
                                        // getCurrencyPairId, which is 0 when the pair is not
                                        // defined. That call also replaces oConn with a
                                        // definition-database accessor for the rest of this row.
                                        updtSB.Append("Values(" + getCurrencyPairId(IA_udtFixingSpotRate[i].CurrencyPairMnemonic).ToString() + ", @CurrencySpotRate,@CurrencyDateTime");
                                        updtSB.Append(",@CurrencyDateTime,@DepositCurrency");
                                        AddTextParameter(iParams, "@CurrencyDateTime", IA_udtFixingSpotRate[i].CurrencyDateTime);
                                    }
                                    else
                                    {
                                        updtSB.Append("Values(" + getCurrencyPairId(IA_udtFixingSpotRate[i].CurrencyPairMnemonic).ToString() + ", @CurrencySpotRate,'" + (Convert.ToDateTime(dtChkTimeStamp)).ToString("dd-MMM-yyyy") + "'");
                                        updtSB.Append(",'" + (Convert.ToDateTime(dtChkTimeStamp)).ToString("hh:mm:ss tt") + "',@DepositCurrency");
                                    }
                                    AddTextParameter(iParams, "@CurrencySpotRate", IA_udtFixingSpotRate[i].CurrencySpotRate);
                                    // The deposit currency is the trimmed text before the first
                                    // hyphen, so "EUR - USD" gives "EUR".
                                    AddTextParameter(iParams, "@DepositCurrency", Strings.Trim(Strings.Left(IA_udtFixingSpotRate[i].CurrencyPairMnemonic, Strings.InStr(1, IA_udtFixingSpotRate[i].CurrencyPairMnemonic, "-", CompareMethod.Binary) - 1)));

                                    updtSB.Append(",@AlternateCurrency");
                                    updtSB.Append(",@CurrencyPairMnemonic,@CurrencySpotRate,'NULL',@OptionCutLocation");
                                    updtSB.Append(",@StrUserID,'" + dtChkTimeStamp.ToString() + "'");
                                    // The alternate currency takes as many characters from the
                                    // right as precede " - ". In "EUR - USD" that is 3, giving
                                    // "USD", so both legs are expected to have the same length.
                                    AddTextParameter(iParams, "@AlternateCurrency", Strings.Trim(Strings.Right(IA_udtFixingSpotRate[i].CurrencyPairMnemonic, Strings.InStr(1, IA_udtFixingSpotRate[i].CurrencyPairMnemonic, " - ", CompareMethod.Binary) - 1)) + " ");
                                    AddTextParameter(iParams, "@CurrencyPairMnemonic", IA_udtFixingSpotRate[i].CurrencyPairMnemonic);
                                    AddTextParameter(iParams, "@OptionCutLocation", IA_udtFixingSpotRate[i].OptionCutLocation);
                                    AddTextParameter(iParams, "@StrUserID", StrUserID);
                                    if (Strings.UCase(strShowPriceProvider) == "Y")
                                    {
                                        if (p_blnIs_PriceProvider_ID_Exists)
                                        {
                                            // The provider id is appended as a number, matching
                                            // the PriceProvider_ID column added to the column list
                                            // above.
                                            updtSB.Append("," + l_PP_ID.ToString());
                                        }
                                    }

                                    if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y")
                                    {
                                        updtSB.Append(",@FRC_Cut_Off_Time");
                                        AddTextParameter(iParams, "@FRC_Cut_Off_Time", IA_udtFixingSpotRate[i].FRC_Cut_Off_Time);
                                    }
                                    updtSB.Append(")");
                                }
                                else
                                {
                                    iParams = new List<IDbDataParameter>();
                                    // Single-table insert with an identity SpotRateId: there are
                                    // no option-cut, source, user or provider columns.
                                    updtSB.Append("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates " + DB_Com_Methods.WRLC() + " (");
                                    updtSB.Append("CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency");
                                    updtSB.Append(",AlternateCurrency,CurrencyPairMnemonic,GoodOrderRate");
                                    if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y")
                                    {
                                        updtSB.Append(",FRC_Cut_Off_Time");
                                    }
                                    updtSB.Append(")");
                                    if (Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y")
                                    {
                                        updtSB.Append("Values(" + getCurrencyPairId(IA_udtFixingSpotRate[i].CurrencyPairMnemonic).ToString() + ",@CurrencySpotRate,@CurrencyDateTime");
                                        updtSB.Append(",@CurrencyDateTime,@DepositCurrency");
                                        AddTextParameter(iParams, "@CurrencyDateTime", IA_udtFixingSpotRate[i].CurrencyDateTime);
                                    }
                                    else
                                    {
                                        updtSB.Append("Values(" + getCurrencyPairId(IA_udtFixingSpotRate[i].CurrencyPairMnemonic).ToString() + ",@CurrencySpotRate,'" + (Convert.ToDateTime(dtChkTimeStamp)).ToString("dd-MMM-yyyy") + "'");
                                        updtSB.Append(",'" + (Convert.ToDateTime(dtChkTimeStamp)).ToString("hh:mm:ss tt") + "',@DepositCurrency");
                                    }
                                    AddTextParameter(iParams, "@CurrencySpotRate", IA_udtFixingSpotRate[i].CurrencySpotRate);
                                    AddTextParameter(iParams, "@DepositCurrency", Strings.Trim(Strings.Left(IA_udtFixingSpotRate[i].CurrencyPairMnemonic, Strings.InStr(1, IA_udtFixingSpotRate[i].CurrencyPairMnemonic, "-", CompareMethod.Binary) - 1)));

                                    updtSB.Append(",@AlternateCurrency,@CurrencyPairMnemonic,@CurrencySpotRate");
                                    AddTextParameter(iParams, "@AlternateCurrency", Strings.Trim(Strings.Right(IA_udtFixingSpotRate[i].CurrencyPairMnemonic, Strings.InStr(1, IA_udtFixingSpotRate[i].CurrencyPairMnemonic, " - ", CompareMethod.Binary) - 1)) + " ");
                                    AddTextParameter(iParams, "@CurrencyPairMnemonic", IA_udtFixingSpotRate[i].CurrencyPairMnemonic);
                                    if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y")
                                    {
                                        updtSB.Append(",@FRC_Cut_Off_Time");
                                        AddTextParameter(iParams, "@FRC_Cut_Off_Time", IA_udtFixingSpotRate[i].FRC_Cut_Off_Time);
                                    }
                                    updtSB.Append(")");
                                }
                            }
                            else if (Strings.UCase(strAllowMultipleOptionCut) == "YES" | Strings.UCase(strAllowMultipleOptionCut) == "Y")
                            {

                                // Without an identity column, the next SpotRateId comes from
                                // DB_Com_Methods.GetNextValue before the insert. The variable
                                // CurrencyPairId holds that SpotRateId here, while the real pair
                                // id is looked up separately through getCurrencyPairId.
                                CurrencyPairId = DB_Com_Methods.GetNextValue(oConn, "Fixing_Rates_By_Cut", "SpotRateId");

                                if (strEnableAuditTrailFunctionalityForRatesImport == "Y")
                                {
                                    Fixlogqry.Append("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log (");
                                    Fixlogqry.Append("SpotRateId,CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency");
                                    Fixlogqry.Append(",AlternateCurrency,CurrencyPairMnemonic,GoodOrderRate,Fixing_Source,Option_Cut,");

                                    if (Strings.UCase(strShowPriceProvider) == "Y")
                                    {
                                        if (p_blnIs_PriceProvider_ID_Exists)
                                        {
                                            Fixlogqry.Append(" PriceProvider_ID,");
                                        }
                                    }


                                    Fixlogqry.Append("iudType,auditactionby,auditactionat,old_new_flag,SequenceId,AuditIp,Audit_Id)\r\n");
                                    Fixlogqry.Append("Values(" + CurrencyPairId.ToString() + "," + getCurrencyPairId(IA_udtFixingSpotRate[i].CurrencyPairMnemonic).ToString());
                                    if (Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y")
                                    {
                                        Fixlogqry.Append("," + IA_udtFixingSpotRate[i].CurrencySpotRate + ",'" + IA_udtFixingSpotRate[i].CurrencyDateTime + "'");
                                        Fixlogqry.Append(",'" + IA_udtFixingSpotRate[i].CurrencyDateTime + "'");
                                    }
                                    else
                                    {
                                        Fixlogqry.Append("," + IA_udtFixingSpotRate[i].CurrencySpotRate + ",'" + (Strings.Format(Convert.ToDateTime(dtChkTimeStamp), "dd-MMM-yyyy")) + "')");
                                        Fixlogqry.Append(",'" + (Strings.Format(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(dtChkTimeStamp)), "hh:mm:ss tt ")) + "'");
                                    }
                                    Fixlogqry.Append(",'" + Strings.Trim(Strings.Left(IA_udtFixingSpotRate[i].CurrencyPairMnemonic, Strings.InStr(1, IA_udtFixingSpotRate[i].CurrencyPairMnemonic, "-", CompareMethod.Binary) - 1)) + "',");
                                    Fixlogqry.Append(",'" + Strings.Trim(Strings.Right(IA_udtFixingSpotRate[i].CurrencyPairMnemonic, Strings.InStr(1, IA_udtFixingSpotRate[i].CurrencyPairMnemonic, "-", CompareMethod.Binary) - 1)) + "',");
                                    Fixlogqry.Append(",'" + IA_udtFixingSpotRate[i].CurrencyPairMnemonic + "'," + IA_udtFixingSpotRate[i].CurrencySpotRate + ",'NULL','" + IA_udtFixingSpotRate[i].OptionCutLocation + "',\r\n");



                                    if (Strings.UCase(strShowPriceProvider) == "Y")
                                    {
                                        if (p_blnIs_PriceProvider_ID_Exists)
                                        {
                                            Fixlogqry.Append(l_PP_ID.ToString() + ",");
                                        }
                                    }

                                    if (Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y")
                                    {
                                        Fixlogqry.Append("'I','" + StrUserID + "','" + IA_udtFixingSpotRate[i].CurrencyDateTime + "','N',");
                                    }
                                    else
                                    {
                                        Fixlogqry.Append("'I','" + StrUserID + "', '" + (Convert.ToDateTime(dtChkTimeStamp)).ToString("dd-MMM-yyyy") + " " + (Convert.ToDateTime(dtChkTimeStamp)).ToString("hh:mm:ss tt") + "','N',");
                                    }

                                    Fixlogqry.Append("1,");
                                    Fixlogqry.Append("'" + StrCurrentHostIPAddress + "',\r\n");
                                    Fixlogqry.Append("(select isnull(max(Audit_Id),0)+1 from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut_log)");
                                }

                                iParams = new List<IDbDataParameter>();
                                // Per-cut insert with an explicit SpotRateId as its first value;
                                // the remaining columns follow the same rules as the identity
                                // form.
                                updtSB.Append("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut " + DB_Com_Methods.WRLC() + " (");
                                updtSB.Append("SpotRateId,CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency");
                                updtSB.Append(",AlternateCurrency,CurrencyPairMnemonic,GoodOrderRate,Fixing_Source,Option_Cut");

                                if (Strings.UCase(strShowPriceProvider) == "Y")
                                {
                                    if (p_blnIs_PriceProvider_ID_Exists)
                                    {
                                        updtSB.Append(" ,PriceProvider_ID");
                                    }
                                }

                                if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y")
                                {
                                    updtSB.Append(",FRC_Cut_Off_Time");
                                }
                                updtSB.Append(")");
                                updtSB.Append("Values(" + CurrencyPairId.ToString() + "," + getCurrencyPairId(IA_udtFixingSpotRate[i].CurrencyPairMnemonic).ToString());
                                AddTextParameter(iParams, "@CurrencySpotRate", IA_udtFixingSpotRate[i].CurrencySpotRate);
                                if (Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y")
                                {
                                    updtSB.Append(",@CurrencySpotRate,@CurrencyDateTime");
                                    updtSB.Append(",@CurrencyDateTime");
                                    AddTextParameter(iParams, "@CurrencyDateTime", IA_udtFixingSpotRate[i].CurrencyDateTime);
                                }
                                else
                                {
                                    updtSB.Append(",@CurrencySpotRate,'" + (Convert.ToDateTime(dtChkTimeStamp)).ToString("dd-MMM-yyyy") + "'");
                                    updtSB.Append(",'" + (Convert.ToDateTime(dtChkTimeStamp)).ToString("hh:mm:ss tt") + "'");
                                }

                                updtSB.Append(",@DepositCurrency");
                                updtSB.Append(",@AlternateCurrency");
                                updtSB.Append(",@CurrencyPairMnemonic,@CurrencySpotRate,'NULL',@OptionCutLocation");
                                AddTextParameter(iParams, "@DepositCurrency", Strings.Trim(Strings.Left(IA_udtFixingSpotRate[i].CurrencyPairMnemonic, Strings.InStr(1, IA_udtFixingSpotRate[i].CurrencyPairMnemonic, "-", CompareMethod.Binary) - 1)));
                                // Here the right-hand length counts up to the first hyphen. For
                                // "EUR - USD" that is 4 characters, " USD", which trims to "USD";
                                // for "EUR-USD" it is 3, giving "USD".
                                AddTextParameter(iParams, "@AlternateCurrency", Strings.Trim(Strings.Right(IA_udtFixingSpotRate[i].CurrencyPairMnemonic, Strings.InStr(1, IA_udtFixingSpotRate[i].CurrencyPairMnemonic, "-", CompareMethod.Binary) - 1)));
                                AddTextParameter(iParams, "@CurrencyPairMnemonic", IA_udtFixingSpotRate[i].CurrencyPairMnemonic);
                                AddTextParameter(iParams, "@OptionCutLocation", IA_udtFixingSpotRate[i].OptionCutLocation);

                                if (Strings.UCase(strShowPriceProvider) == "Y")
                                {
                                    if (p_blnIs_PriceProvider_ID_Exists)
                                    {
                                        updtSB.Append("," + l_PP_ID.ToString());
                                    }
                                }

                                if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y")
                                {
                                    updtSB.Append(",@FRC_Cut_Off_Time");
                                    AddTextParameter(iParams, "@FRC_Cut_Off_Time", IA_udtFixingSpotRate[i].FRC_Cut_Off_Time);
                                }
                                updtSB.Append(")");
                            }
                            else
                            {

                                // Single-table insert with an explicit SpotRateId from
                                // GetNextValue, which runs before the pair id lookup changes
                                // oConn.
                                CurrencyPairId = DB_Com_Methods.GetNextValue(oConn, "RatesFixingSpotRates", "SpotRateId");



                                updtSB.Append("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates " + DB_Com_Methods.WRLC() + " (");
                                updtSB.Append("SpotRateId,CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency");
                                updtSB.Append(",AlternateCurrency,CurrencyPairMnemonic,GoodOrderRate");
                                if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y")
                                {
                                    updtSB.Append(",FRC_Cut_Off_Time");

                                }
                                updtSB.Append(")");
                                updtSB.Append("Values(" + CurrencyPairId.ToString() + "," + getCurrencyPairId(IA_udtFixingSpotRate[i].CurrencyPairMnemonic).ToString());
                                AddTextParameter(iParams, "@CurrencySpotRate", IA_udtFixingSpotRate[i].CurrencySpotRate);
                                if (Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y")
                                {
                                    updtSB.Append(",@CurrencySpotRate,@CurrencyDateTime");
                                    updtSB.Append(",@CurrencyDateTime");
                                    AddTextParameter(iParams, "@CurrencyDateTime", IA_udtFixingSpotRate[i].CurrencyDateTime);
                                }
                                else
                                {
                                    updtSB.Append(",@CurrencySpotRate,'" + (Convert.ToDateTime(dtChkTimeStamp)).ToString("dd-MMM-yyyy") + "'");
                                    updtSB.Append(",'" + (Convert.ToDateTime(dtChkTimeStamp)).ToString("hh:mm:ss tt") + "'");
                                }

                                updtSB.Append(",@DepositCurrency,");
                                updtSB.Append("@AlternateCurrency,");
                                updtSB.Append("@CurrencyPairMnemonic,@CurrencySpotRate");
                                AddTextParameter(iParams, "@DepositCurrency", Strings.Trim(Strings.Left(IA_udtFixingSpotRate[i].CurrencyPairMnemonic, Strings.InStr(1, IA_udtFixingSpotRate[i].CurrencyPairMnemonic, "-", CompareMethod.Binary) - 1)));
                                AddTextParameter(iParams, "@AlternateCurrency", Strings.Trim(Strings.Right(IA_udtFixingSpotRate[i].CurrencyPairMnemonic, Strings.InStr(1, IA_udtFixingSpotRate[i].CurrencyPairMnemonic, "-", CompareMethod.Binary) - 1)));
                                AddTextParameter(iParams, "@CurrencyPairMnemonic", IA_udtFixingSpotRate[i].CurrencyPairMnemonic);
                                if (Strings.Left(strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen.ToUpper(), 1) == "Y")
                                {
                                    updtSB.Append(",@FRC_Cut_Off_Time");
                                    AddTextParameter(iParams, "@FRC_Cut_Off_Time", IA_udtFixingSpotRate[i].FRC_Cut_Off_Time);
                                }

                                updtSB.Append(")");

                            }




                            // History rows are written only in multi-cut mode, decided by a prefix
                            // test on the trimmed, upper-cased flag.
                            if (Strings.UCase(Strings.Trim(strAllowMultipleOptionCut)).StartsWith("Y"))
                            {
                                // batchid is the explicit SpotRateId used when history rows need
                                // one; the Batch_ID column itself receives the per-call batch_id
                                // computed before the loop.
                                batchid = DB_Com_Methods.GetNextValue(oConn, "Fixing_Rates_History", "SpotRateId");
                                if (strEnableAuditTrailFunctionalityForRatesImport == "Y")
                                {
                                    sbParameters.Append(" Insert ");
                                    sbParameters.Append(" into " + PELRORIO_DBN.Instance().RatesDBName);
                                    sbParameters.Append("..Fixing_Rates_History_log");
                                    sbParameters.Append("(");
                                    if (!Boolean.Parse(identitySet.ToString()))
                                    {
                                        sbParameters.Append("SpotRateId,");
                                    }
                                    sbParameters.Append("CurrencyPairId,");
                                    sbParameters.Append("CurrencySpotRate,");
                                    sbParameters.Append("CurrencyDate,");
                                    sbParameters.Append("CurrencyTime,");
                                    sbParameters.Append("DepositCurrency,");
                                    sbParameters.Append("AlternateCurrency, ");
                                    sbParameters.Append("CurrencyPairMnemonic,");
                                    sbParameters.Append("GoodOrderRate,");
                                    sbParameters.Append("Saved_At,");
                                    sbParameters.Append("Saved_By,");
                                    sbParameters.Append("Batch_ID,");
                                    sbParameters.Append("Entity_ID,");
                                    sbParameters.Append("iudType,auditactionby,auditactionat,old_new_flag,SequenceId,AuditIp,Audit_Id)\r\n");
                                    sbParameters.Append("Values (");
                                    if (!Boolean.Parse(identitySet.ToString()))
                                    {
                                        sbParameters.Append(batchid).Append(",");
                                    }
                                    sbParameters.Append(getCurrencyPairId(IA_udtFixingSpotRate[i].CurrencyPairMnemonic)).Append(",");
                                    sbParameters.Append(IA_udtFixingSpotRate[i].CurrencySpotRate).Append(",");
                                    sbParameters.Append("'" + IA_udtFixingSpotRate[i].CurrencyDateTime + "'").Append(",");
                                    sbParameters.Append("'" + IA_udtFixingSpotRate[i].CurrencyDateTime + "'").Append(",");
                                    sbParameters.Append("'" + GetDepositCcy(IA_udtFixingSpotRate[i].CurrencyPairMnemonic) + "'").Append(",");
                                    sbParameters.Append("'" + GetAlternateCcy(IA_udtFixingSpotRate[i].CurrencyPairMnemonic) + "'").Append(",");
                                    sbParameters.Append("'" + IA_udtFixingSpotRate[i].CurrencyPairMnemonic + "'").Append(",");
                                    sbParameters.Append(IA_udtFixingSpotRate[i].CurrencySpotRate).Append(",");
                                    sbParameters.Append("'" + Global_Server_Date + "'").Append(",");
                                    sbParameters.Append("'" + StrUserID + "'").Append(",");
                                    sbParameters.Append(batch_id).Append(",");
                                    sbParameters.Append(IA_udtFixingSpotRate[i].Entity_ID + ",\r\n");

                                    if (Strings.Left(I_strAllowUserToSaveFixingDate.ToUpper(), 1) == "Y")
                                    {
                                        sbParameters.Append("'I','" + StrUserID + "','" + IA_udtFixingSpotRate[i].CurrencyDateTime + "','N',");
                                    }
                                    else
                                    {
                                        sbParameters.Append("'I','" + StrUserID + "', '" + (Convert.ToDateTime(dtChkTimeStamp)).ToString("dd-MMM-yyyy") + "','N',");
                                    }
                                    sbParameters.Append("1,");
                                    sbParameters.Append("'" + StrCurrentHostIPAddress + "',\r\n");
                                    sbParameters.Append("(select isnull(max(Audit_Id),0)+1 from " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_history_log)");

                                    sbParameters.Append(")");
                                }

                                // The history insert reuses identitySet, which was read for
                                // Fixing_Rates_By_Cut, so both tables must agree on whether
                                // SpotRateId is an identity column.
                                if (Boolean.Parse(identitySet.ToString()))
                                {
                                    fixhist.Append(" INSERT ");
                                    fixhist.Append(" INTO  ");
                                    fixhist.Append(" " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_History ");
                                    fixhist.Append("(");
                                }
                                else
                                {
                                    fixhist.Append(" INSERT ");
                                    fixhist.Append(" INTO  ");
                                    fixhist.Append(" " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_History ");
                                    fixhist.Append("(");
                                    fixhist.Append(" SpotRateId, ");
                                }

                                fixhist.Append(" CurrencyPairId ,");
                                fixhist.Append(" CurrencySpotRate,");
                                fixhist.Append(" CurrencyDate,");
                                fixhist.Append(" CurrencyTime,");
                                fixhist.Append(" DepositCurrency,");
                                fixhist.Append(" AlternateCurrency, ");

                                fixhist.Append(" CurrencyPairMnemonic,");
                                fixhist.Append(" GoodOrderRate,");
                                fixhist.Append(" Saved_At,");
                                fixhist.Append(" Saved_By,");
                                fixhist.Append(" Batch_ID,");
                                fixhist.Append(" Entity_ID) ");
                                fixhist.Append(" Values (");
                                if (!Boolean.Parse(identitySet.ToString()))
                                {
                                    fixhist.Append(batchid).Append(",");
                                }

                                fixhist.Append(getCurrencyPairId(IA_udtFixingSpotRate[i].CurrencyPairMnemonic)).Append(",");
                                fixhist.Append("@CurrencySpotRate").Append(",");
                                AddTextParameter(hparams, "@CurrencySpotRate", IA_udtFixingSpotRate[i].CurrencySpotRate);

                                // CurrencyDate and CurrencyTime come from the call timestamp.
                                // Saved_At receives the row's CurrencyDateTime and Saved_By the
                                // user.
                                fixhist.Append("'" + (Convert.ToDateTime(dtChkTimeStamp)).ToString("dd-MMM-yyyy") + "'").Append(",");
                                fixhist.Append("'" + (Convert.ToDateTime(dtChkTimeStamp)).ToString("hh:mm:ss tt") + "'").Append(",");

                                fixhist.Append("@DepositCurrency").Append(",");
                                fixhist.Append("@AlternateCurrency").Append(",");
                                AddTextParameter(hparams, "@DepositCurrency", GetDepositCcy(IA_udtFixingSpotRate[i].CurrencyPairMnemonic));
                                AddTextParameter(hparams, "@AlternateCurrency", GetAlternateCcy(IA_udtFixingSpotRate[i].CurrencyPairMnemonic));

                                fixhist.Append("@CurrencyPairMnemonic").Append(",");
                                fixhist.Append("@CurrencySpotRate").Append(",");
                                fixhist.Append("@CurrencyDateTime").Append(",");
                                fixhist.Append("@StrUserID").Append(",");
                                // batch_id is appended as a number, so every row of this call
                                // carries the same Batch_ID.
                                fixhist.Append(batch_id).Append(",");
                                fixhist.Append("@Entity_ID").Append(") ");
                                AddTextParameter(hparams, "@CurrencyPairMnemonic", IA_udtFixingSpotRate[i].CurrencyPairMnemonic);
                                AddTextParameter(hparams, "@CurrencyDateTime", IA_udtFixingSpotRate[i].CurrencyDateTime);
                                AddTextParameter(hparams, "@StrUserID", StrUserID);
                                AddTextParameter(hparams, "@Entity_ID", IA_udtFixingSpotRate[i].Entity_ID);

                                oConn.ExecuteSQL(fixhist.ToString(), hparams.ToArray());
                            }

                            // If a nested call left oConn null, the common-database accessor runs
                            // the main statement; tables are named with their database prefix
                            // either way.
                            if (oConn == null)
                                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            // The row's UPDATE or INSERT runs here. A false result returns false
                            // at once and skips the audit, history and index steps for this row
                            // and for all later rows.
                            if (oConn.ExecuteSQL(updtSB.ToString(), iParams.ToArray()))
                            {
                                // Only multi-cut updates build the new-value audit statement, so
                                // the length check skips it for inserts and for single-table mode.
                                if (strEnableAuditTrailFunctionalityForRatesImport == "Y" && plog.ToString().Length > 0)
                                {
                                    oConn.ExecuteSQL(plog.ToString(), uparams.ToArray());
                                }



                                if (Strings.UCase(Strings.Trim(strAllowMultipleOptionCut)).StartsWith("Y"))
                                {
                                    if (strEnableAuditTrailFunctionalityForRatesImport == "Y")
                                    {
                                        // The history insert is sent with new parameter objects
                                        // built by CopyTextParameters instead of the hparams
                                        // instances already handed to ExecuteSQL.
                                        oConn.ExecuteSQL(fixhist.ToString(), CopyTextParameters(hparams));
                                    }
                                    else
                                    {
                                        oConn.ExecuteSQL(fixhist.ToString(), CopyTextParameters(hparams));

                                    }
                                }
                                // Index tables are updated per row only when the flag starts with
                                // Y. DB_InsertUpdate_Index sets oConn to null on exit, and its
                                // result does not change what this method returns.
                                if (Strings.Left(Strings.Trim(AllowFixingRateUpdateInIndexTables).ToUpper(), 1) == "Y")
                                {
                                    if (DB_InsertUpdate_Index(IA_udtFixingSpotRate, i, I_strOCL, StrUserID, Global_Server_Date))
                                    {

                                    }
                                }
                            }
                            else
                            {

                                return false;
                            }
                        }
                        // Every row's main statement succeeded.
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

            }
            catch (Exception ex)
            {
                // The wrapper uses the base exception's message, so the innermost database error
                // text reaches the caller; the prefix text names DB_Insert_Voleditor.
                throw new Exception("Error occurred at DB_Insert_Voleditor :" + ex.GetBaseException().Message, ex);
            }
            finally
            {
                oConn = null;
                updtSB = null;
            }
        }//DB_Save_FSR_Data
        /// <summary>
        /// Returns true when a fixing row exists for ICcyPair. In multi-cut mode the row must also
        /// match the option cut exactly as passed and, when the provider filter is enabled,
        /// l_PP_ID; otherwise only the pair is matched in RatesFixingSpotRates, which is also what
        /// the defaults select. Unlike most members it leaves oConn set, so the caller keeps using
        /// the same accessor.
        /// </summary>
        public Boolean IsRatesRecordExist(string ICcyPair, Int64 l_PP_ID = 0, string I_strOCL1 = "", string strAllowMultipleOptionCut = "", string strshowPriceProvider = "N", Boolean p_blnIs_PriceProvider_ID_Exists = false)
        {
            StringBuilder sb = null;
            DataTable oData = null;
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                sb = new StringBuilder();
                parameters = new List<IDbDataParameter>();
                if (Strings.UCase(strAllowMultipleOptionCut) == "YES" | Strings.UCase(strAllowMultipleOptionCut) == "Y")
                {
                    sb.Append(" SELECT * FROM " + PELRORIO_DBN.Instance().RatesDBName + "..Fixing_Rates_By_Cut " + DB_Com_Methods.WNLC());
                    sb.Append(" WHERE CurrencyPairMnemonic =@ICcyPair");
                    sb.Append(" AND Option_Cut = @I_strOCL1");
                    parameters.Add(oConn.GetINParameter("@ICcyPair", ICcyPair, DbType.String));
                    parameters.Add(oConn.GetINParameter("@I_strOCL1", I_strOCL1, DbType.String));
                    if (Strings.Left(strshowPriceProvider.ToUpper(), 1) == "Y")
                    {
                        if (p_blnIs_PriceProvider_ID_Exists)
                        {
                            sb.Append(" AND PriceProvider_ID =@l_PP_ID");
                            parameters.Add(oConn.GetINParameter("@l_PP_ID", l_PP_ID.ToString(), DbType.String));
                        }
                    }
                }
                else
                {
                    sb.Append("SELECT * FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates " + DB_Com_Methods.WNLC() + " WHERE CurrencyPairMnemonic =@ICcyPair");
                    parameters.Add(oConn.GetINParameter("@ICcyPair", ICcyPair.ToString(), DbType.String));
                }
                oData = oConn.GetDataTable(sb.ToString(), parameters.ToArray());
                if ((oData != null) && oData.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Failures here surface with the DB_Insert_Voleditor message prefix.
                throw new Exception("Error occurred at DB_Insert_Voleditor :" + ex.Message, ex);
            }
            finally
            {
                sb = null;
            }



        }
        /// <summary>
        /// Looks up the CrossDef Id whose Code equals IPair. It returns 0 when IPair is null or
        /// empty or when the Id read is 0. It always replaces oConn with a new definition-database
        /// accessor and does not restore the previous one, so callers such as DB_Save_FSR_Data
        /// continue on that accessor. Any failure is rethrown with a fixed message.
        /// </summary>
        public long getCurrencyPairId(string IPair)
        {
            long dblCurrencyPairId = 0;
            StringBuilder strSql = null;
            int valueint = 0;
            Boolean reset = false;
            try
            {
                parameters = new List<IDbDataParameter>();
                if (oConn == null)
                    reset = true;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                if (!string.IsNullOrEmpty(IPair))
                {
                    strSql = new StringBuilder();

                    strSql.Append("SELECT Id as Value FROM ");
                    strSql.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WNLC() + " WHERE Code=@IPair");
                    parameters.Add(oConn.GetINParameter("@IPair", IPair, DbType.String));
                    valueint = oConn.ExecuteIntegerScalar(strSql.ToString(), parameters.ToArray());
                    if (!Information.IsDBNull(valueint) && valueint != 0)
                    {
                        dblCurrencyPairId = valueint;
                    }
                    else
                    {
                        dblCurrencyPairId = 0;
                    }


                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error while retriving data ,Fixing / Exercise Spot Rate (USD):");
            }
            finally
            {
                if (reset)
                    strSql = null;
            }
            return dblCurrencyPairId;
        }

        /// <summary>
        /// Returns the trimmed text before the first hyphen, so "EUR - USD" gives "EUR". A null,
        /// empty or hyphen-free pair gives an empty string instead of an exception.
        /// </summary>
        public string GetDepositCcy(string I_CcyPair)
        {
            string functionReturnValue = null;
            functionReturnValue = "";
            try
            {
                if (!string.IsNullOrEmpty(I_CcyPair) && Strings.InStr(I_CcyPair, "-", CompareMethod.Binary) > 0)
                {
                    functionReturnValue = Strings.Trim(Strings.Left(I_CcyPair, Strings.InStr(I_CcyPair, "-", CompareMethod.Binary) - 1));
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at GetDepositCcy :" + ex.Message, ex);
            }
            return functionReturnValue;

        }
        /// <summary>
        /// Returns the trimmed text after the first hyphen: Mid starts one character past it and
        /// takes the rest. So "EUR - USD" gives "USD" and "EUR - USDT" gives "USDT" whatever the
        /// leg lengths. Without a hyphen the result is empty.
        /// </summary>
        public string GetAlternateCcy(string I_CcyPair)
        {
            string functionReturnValue = null;
            int startPos = 0;

            functionReturnValue = "";

            try
            {
                if (!string.IsNullOrEmpty(I_CcyPair))
                {
                    startPos = Strings.InStr(I_CcyPair, "-", CompareMethod.Binary);
                    if (startPos > 0)
                    {
                        functionReturnValue = Strings.Trim(Strings.Mid(I_CcyPair, startPos + 1, Strings.Len(I_CcyPair)));
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at GetAlternateCcy :" + ex.Message, ex);
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Mirrors the rate at udtVolsSave[IntCount] into the index tables, keyed by FIX_ plus the
        /// first three and last three characters of the pair. If the Index_Master row exists,
        /// today's Index_History row for opt_cut is updated or inserted, then the master's current
        /// and default fixing are set. If it does not exist, a master row is created and a history
        /// row added. Returns true only when the last statement succeeds; an empty rate writes
        /// nothing and returns false.
        /// </summary>
        public Boolean DB_InsertUpdate_Index(DC.DCFixingSpotRate[] udtVolsSave, Int32 IntCount, string opt_cut = "", string StrUserID = "", string StrGetServerDateTime = "")
        {
            StringBuilder sbQry = null;
            string IM_ID;
            bool exists = false;
            bool identitySet = false;
            DataTable oData = null;
            try
            {
                 
                sbQry = new StringBuilder();
                parameters = new List<IDbDataParameter>();

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                if (udtVolsSave[IntCount].CurrencySpotRate != "")
                {
                    parameters = new List<IDbDataParameter>();
                    sbQry.Append(" SELECT IM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master " + DB_Com_Methods.WNLC());

                    sbQry.Append(" WHERE IM_Index_Code = 'FIX_' + LEFT(@CurrencyPairMnemonic, 3) + ' - ' + RIGHT(@CurrencyPairMnemonic, 3)");
                    parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", udtVolsSave[IntCount].CurrencyPairMnemonic, DbType.String));
                    // Convert.ToString turns the scalar into text, so when no master row matches,
                    // the empty result leads to creating a new master further down.
                    IM_ID = Convert.ToString(oConn.ExecuteScalar(sbQry.ToString(), parameters.ToArray(), ""));
                    if (!string.IsNullOrEmpty(IM_ID))
                    {
                        sbQry = new StringBuilder();
                        parameters = new List<IDbDataParameter>();
                        sbQry.Append(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Index_History " + DB_Com_Methods.WNLC());
                        sbQry.Append(" WHERE IH_IM_ID = (Select IM_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master " + DB_Com_Methods.WNLC());
                        sbQry.Append(" WHERE IM_Index_Code = 'FIX_' + LEFT(@CurrencyPairMnemonic, 3) + ' - ' + RIGHT(@CurrencyPairMnemonic, 3))");
                        // Style 106 renders a date as "dd mon yyyy", so converting back drops the
                        // time, and the comparison matches any history row fixed on the server's
                        // current day.
                        sbQry.Append(" AND Convert(smalldatetime,Convert(nvarchar,IH_Fixing_Date,106)) = Convert(smalldatetime,Convert(nvarchar,getdate(),106))");
                        sbQry.Append(" AND IH_OPTION_CUT=@opt_cut");
                        parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", udtVolsSave[IntCount].CurrencyPairMnemonic, DbType.String));
                        parameters.Add(oConn.GetINParameter("@opt_cut", opt_cut, DbType.String));
                        oData = oConn.GetDataTable(sbQry.ToString(), parameters.ToArray());
                        if ((oData != null) && oData.Rows.Count > 0)
                        {
                            sbQry = new StringBuilder();
                            parameters = new List<IDbDataParameter>();
                            // IH_Fixing_Date and IH_Updated_At both receive StrGetServerDateTime,
                            // so the fixing date moves to the supplied server time on each update.
                            sbQry.Append(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Index_History " + DB_Com_Methods.WRLC());
                            sbQry.Append(" SET  ");
                            sbQry.Append(" IH_Fixing_Value = @CurrencySpotRate,");
                            sbQry.Append(" IH_Updated_At = @StrGetServerDateTime,");
                            sbQry.Append(" IH_Fixing_Date= @StrGetServerDateTime,");
                            sbQry.Append(" IH_Updated_By = @StrUserID");
                            AddTextParameter(parameters, "@CurrencySpotRate", udtVolsSave[IntCount].CurrencySpotRate);
                            AddTextParameter(parameters, "@StrGetServerDateTime", StrGetServerDateTime);
                            AddTextParameter(parameters, "@StrUserID", StrUserID);
                            sbQry.Append(" WHERE IH_IM_ID = (SELECT IM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master");
                            sbQry.Append(" WHERE IM_Index_Code = 'FIX_' + LEFT(@CurrencyPairMnemonic, 3) + ' - ' + RIGHT(@CurrencyPairMnemonic, 3)");
                            sbQry.Append(" )");
                            sbQry.Append(" AND Convert(smalldatetime,Convert(nvarchar,IH_Fixing_Date,106)) = Convert(smalldatetime,Convert(nvarchar,getdate(),106))");
                            sbQry.Append(" AND IH_Option_cut=@opt_cut");
                            parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", udtVolsSave[IntCount].CurrencyPairMnemonic, DbType.String));
                            parameters.Add(oConn.GetINParameter("@opt_cut", opt_cut, DbType.String));
                            if (oConn.ExecuteSQL(sbQry.ToString(), parameters.ToArray()))
                            {
                                sbQry = new StringBuilder();
                                parameters = new List<IDbDataParameter>();
                                // The master's current and default fixing both take the new rate
                                // once today's history row is updated; exists turns true only if
                                // this second statement succeeds too.
                                sbQry.Append(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master " + DB_Com_Methods.WRLC());
                                sbQry.Append(" SET IM_Fixing_Current = @CurrencySpotRate");
                                sbQry.Append(" ,IM_Default_Fixing = @CurrencySpotRate");
                                AddTextParameter(parameters, "@CurrencySpotRate", udtVolsSave[IntCount].CurrencySpotRate);
                                sbQry.Append(" WHERE IM_Index_Code = 'FIX_' + LEFT(@CurrencyPairMnemonic, 3) + ' - ' + RIGHT(@CurrencyPairMnemonic, 3)");
                                parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", udtVolsSave[IntCount].CurrencyPairMnemonic, DbType.String));
                                if (oConn.ExecuteSQL(sbQry.ToString(), parameters.ToArray()))
                                {
                                    exists = true;
                                }

                            }
                        }
                        else
                        {
                            sbQry = new StringBuilder();
                            sbQry.Append(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Index_History " + DB_Com_Methods.WRLC() + " ( ");
                            // The local identitySet is true when IH_ID is not an identity column
                            // and must be supplied; GetNextValue then provides it as a quoted
                            // literal.
                            if (!oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Index_History", "IH_ID"))
                            {
                                identitySet = true;
                                sbQry.Append(" IH_ID,");
                            }
                            else
                            {
                                identitySet = false;
                            }

                            sbQry.Append(" IH_IM_ID");
                            sbQry.Append(" ,IH_Fixing_Date");
                            sbQry.Append(" ,IH_Fixing_Value");
                            sbQry.Append(" ,IH_Updated_At");
                            sbQry.Append(" ,IH_Option_cut");
                            sbQry.Append(" ,IH_Updated_By)");
                            sbQry.Append(" VALUES ( ");
                            if (identitySet)
                            {
                                sbQry.Append("'" + DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + "..Index_History", "IH_ID").ToString() + "',");
                            }
                            // IM_ID is inserted as a quoted literal of the text read earlier,
                            // tying the history row to the existing master.
                            sbQry.Append("'" + IM_ID + "',");
                            sbQry.Append("@StrGetServerDateTime,");
                            sbQry.Append("@CurrencySpotRate,");
                            sbQry.Append("@StrGetServerDateTime,");
                            sbQry.Append("@opt_cut,");
                            sbQry.Append("@StrUserID)");
                            parameters = new List<IDbDataParameter>();
                            AddTextParameter(parameters, "@StrGetServerDateTime", StrGetServerDateTime);
                            AddTextParameter(parameters, "@CurrencySpotRate", udtVolsSave[IntCount].CurrencySpotRate);
                            AddTextParameter(parameters, "@opt_cut", opt_cut);
                            AddTextParameter(parameters, "@StrUserID", StrUserID);

                            if (oConn.ExecuteSQL(sbQry.ToString(), parameters.ToArray()))
                            {
                                sbQry = new StringBuilder();
                                parameters = new List<IDbDataParameter>();
                                sbQry.Append(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master " + DB_Com_Methods.WRLC());
                                sbQry.Append(" SET IM_Fixing_Current = @CurrencySpotRate");
                                sbQry.Append(" ,IM_Default_Fixing = @CurrencySpotRate");
                                AddTextParameter(parameters, "@CurrencySpotRate", udtVolsSave[IntCount].CurrencySpotRate);
                                sbQry.Append(" WHERE IM_Index_Code = 'FIX_' + LEFT(@CurrencyPairMnemonic, 3) + ' - ' + RIGHT(@CurrencyPairMnemonic, 3)");
                                parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", udtVolsSave[IntCount].CurrencyPairMnemonic, DbType.String));
                                if (oConn.ExecuteSQL(sbQry.ToString(), parameters.ToArray()))
                                {
                                    exists = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        sbQry = new StringBuilder();
                        sbQry.Append(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master " + DB_Com_Methods.WRLC() + " (");
                        // As with history rows, identitySet here means an explicit IM_ID is
                        // supplied from GetNextValue.
                        if (!oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Index_Master", "IM_ID"))
                        {
                            identitySet = true;
                            sbQry.Append(" IM_ID,");
                        }
                        else
                        {
                            identitySet = false;
                        }

                        sbQry.Append("  IM_Index_Code");

                        sbQry.Append(" ,IM_Fixing_Source");
                        sbQry.Append(" ,IM_Fixing_Lookup");
                        sbQry.Append(" ,IM_Fixing_Date_Time");
                        sbQry.Append(" ,IM_Default_Fixing");
                        sbQry.Append(" ,IM_Fixing_Current");
                        sbQry.Append(" ,IM_Fixing_Done_At");
                        sbQry.Append(" ,IM_Fixing_By)");
                        sbQry.Append(" VALUES (");
                        if (identitySet)
                        {
                            sbQry.Append("'" + DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + "..Index_Master", "IM_ID").ToString() + "',");
                        }
                        sbQry.Append("@IM_Index_Code,");
                        // New masters get Fixing_Source 'AUTO' and use the index code as their
                        // lookup. The date-time, fixing-done-at, default and current fixing
                        // columns all take the submitted values.
                        sbQry.Append("'AUTO'");
                        sbQry.Append(",@IM_Index_Code,");
                        sbQry.Append("@StrGetServerDateTime,");
                        sbQry.Append("@CurrencySpotRate,");
                        sbQry.Append("@CurrencySpotRate,");
                        sbQry.Append("@StrGetServerDateTime,");
                        sbQry.Append("@StrUserID)");
                        parameters = new List<IDbDataParameter>();
                        // Built in C# from the first and last three characters, matching the SQL
                        // expression used in the lookups: "EUR - USD" gives "FIX_EUR - USD".
                        AddTextParameter(parameters, "@IM_Index_Code", "FIX_" + Strings.Left(udtVolsSave[IntCount].CurrencyPairMnemonic, 3) + " - " + Strings.Right(udtVolsSave[IntCount].CurrencyPairMnemonic, 3));
                        AddTextParameter(parameters, "@StrGetServerDateTime", StrGetServerDateTime);
                        AddTextParameter(parameters, "@CurrencySpotRate", udtVolsSave[IntCount].CurrencySpotRate);
                        AddTextParameter(parameters, "@StrUserID", StrUserID);

                        if (oConn.ExecuteSQL(sbQry.ToString(), parameters.ToArray()))
                        {
                            sbQry = new StringBuilder();
                            parameters = new List<IDbDataParameter>();
                            sbQry.Append("SELECT IM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master " + DB_Com_Methods.WNLC());
                            sbQry.Append(" WHERE IM_Index_Code = 'FIX_' + LEFT(@CurrencyPairMnemonic, 3) + ' - ' + RIGHT(@CurrencyPairMnemonic, 3)");
                            parameters.Add(oConn.GetINParameter("@CurrencyPairMnemonic", udtVolsSave[IntCount].CurrencyPairMnemonic, DbType.String));
                            // The new master's IM_ID is read back by the same code so the history
                            // row inserted next can reference it.
                            int lngIM_ID = oConn.ExecuteIntegerScalar(sbQry.ToString(), parameters.ToArray());
                            if (!string.IsNullOrEmpty(Convert.ToString(lngIM_ID)))
                            {
                                sbQry = new StringBuilder();
                                sbQry.Append(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Index_History " + DB_Com_Methods.WRLC() + " (");
                                if (!oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Index_History", "IH_ID"))
                                {
                                    identitySet = true;
                                    sbQry.Append(" IH_ID,");
                                }
                                else
                                {
                                    identitySet = false;
                                }

                                sbQry.Append(" IH_IM_ID");
                                sbQry.Append(" ,IH_Fixing_Date");
                                sbQry.Append(" ,IH_Fixing_Value");
                                sbQry.Append(" ,IH_Updated_At");
                                sbQry.Append(" ,IH_option_cut");
                                sbQry.Append(" ,IH_Updated_By)");
                                sbQry.Append(" Values ( ");
                                if (identitySet)
                                {
                                    sbQry.Append("'" + DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + "..Index_History", "IH_ID").ToString() + "',");
                                }
                                sbQry.Append("'" + lngIM_ID.ToString() + "',");
                                sbQry.Append("@StrGetServerDateTime,");
                                sbQry.Append("@CurrencySpotRate,");
                                sbQry.Append("@StrGetServerDateTime,");
                                sbQry.Append("@opt_cut,");
                                sbQry.Append("@StrUserID)");
                                parameters = new List<IDbDataParameter>();
                                AddTextParameter(parameters, "@StrGetServerDateTime", StrGetServerDateTime);
                                AddTextParameter(parameters, "@CurrencySpotRate", udtVolsSave[IntCount].CurrencySpotRate);
                                AddTextParameter(parameters, "@opt_cut", opt_cut);
                                AddTextParameter(parameters, "@StrUserID", StrUserID);

                                if (oConn.ExecuteSQL(sbQry.ToString(), parameters.ToArray()))
                                {
                                    exists = true;
                                }
                                else
                                {
                                    exists = false;
                                }
                            }
                            else
                            {
                                exists = false;
                            }
                        }
                        else
                        {
                            exists = false;
                        }

                    }
                }
                if (exists)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_InsertUpdate_Index :" + ex.Message, ex);
            }
            finally
            {
                oConn = null;
                sbQry = null;
            }
        }

        /// <summary>
        /// For each rate flagged SwapCurrencyPairsRatePresent, writes the reciprocal pair into
        /// RatesFixingSpotRates. For example "EUR - USD" at 1.25 stores "USD - EUR" with
        /// CurrencySpotRate 0.8 and GoodOrderRate set to the original 1.25 text. Existing
        /// reciprocal rows are updated; others are inserted only when CrossDef defines the
        /// reciprocal pair. Returns true if at least one statement ran, and false on the first
        /// failure or when nothing qualified.
        /// </summary>
        public Boolean DB_Save_FSR_NonGoodOrderCrossesFixingRates(DC.DCFixingSpotRate[] IA_udtFixingSpotRate, string StrGetServerDateTime)
        {
            string d_Code;
            int WorkingID;

            long CurrencyPairId;
            double sSpotRate;
            bool exists = false;
            bool blnSave = false;
            int i = 0;
            StringBuilder SbQry = new StringBuilder();
            List<IDbDataParameter> sParams = new List<IDbDataParameter>();
            bool identitySet = false;
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                // Identity is checked once on RatesFixingSpotRates; the choice applies to every
                // insert in the loop.
                identitySet = oConn.IsIdentitySet("RatesFixingSpotRates", "SpotRateId");

                for (i = 0; i <= IA_udtFixingSpotRate.Length - 1; i++)
                {
                    DC.DCFixingSpotRate udtFixingSpotRate = IA_udtFixingSpotRate[i];
                    if (IA_udtFixingSpotRate[i].SwapCurrencyPairsRatePresent)
                    {
                        d_Code = GetSwapCcy(IA_udtFixingSpotRate[i].CurrencyPairMnemonic);

                        // ZeroCheck keeps the division finite: a submitted rate of 0 becomes 1e-7,
                        // giving a reciprocal of 10,000,000. The result is rounded to 9 decimals.
                        // double.Parse follows the current culture, so the rate text must use its
                        // decimal separator.
                        sSpotRate = Math.Round(1 / (ZeroCheck(double.Parse(IA_udtFixingSpotRate[i].CurrencySpotRate))), 9);
                        // With only the pair given, IsRatesRecordExist uses its single-table
                        // default and checks RatesFixingSpotRates.
                        if ((Boolean)(IsRatesRecordExist(d_Code)) == true)
                        {
                            SbQry = new StringBuilder();
                            sParams = new List<IDbDataParameter>();
                            // The reciprocal rate is written into the SQL text as double.ToString
                            // output, while GoodOrderRate is bound from the original rate text.
                            SbQry.Append("UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates " + DB_Com_Methods.WRLC() + " SET CurrencySpotRate = " + sSpotRate.ToString());
                            SbQry.Append(",GoodOrderRate= @CurrencySpotRate,CurrencyDate=");
                            SbQry.Append("@StrGetServerDateTime,CurrencyTime= @StrGetServerDateTime ");
                            SbQry.Append(" WHERE CurrencyPairMnemonic = @d_Code");
                            AddTextParameter(sParams, "@CurrencySpotRate", IA_udtFixingSpotRate[i].CurrencySpotRate);
                            AddTextParameter(sParams, "@StrGetServerDateTime", StrGetServerDateTime);
                            AddTextParameter(sParams, "@d_Code", d_Code);

                        }
                        else
                        {
                            // getCurrencyPairId switches oConn to the definition-database
                            // accessor; the statements below run through it with database-prefixed
                            // table names.
                            CurrencyPairId = getCurrencyPairId(d_Code);
                            if (CurrencyPairId != 0)
                            {
                                if (identitySet==true)
                                {
                                    SbQry = new StringBuilder();
                                    SbQry.Append("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates  " + DB_Com_Methods.WRLC() + " (");
                                    SbQry.Append("CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency");
                                    SbQry.Append(",AlternateCurrency,CurrencyPairMnemonic,GoodOrderRate)");
                                    SbQry.Append("Values(" + CurrencyPairId.ToString() + "," + sSpotRate.ToString() + ",@StrGetServerDateTime,@StrGetServerDateTime");
                                    SbQry.Append(",@DepositCurrency,@AlternateCurrency,@d_Code,@CurrencySpotRate)");
                                    sParams = new List<IDbDataParameter>();
                                    AddTextParameter(sParams, "@StrGetServerDateTime", StrGetServerDateTime);
                                    AddTextParameter(sParams, "@DepositCurrency", DepositCcy(d_Code.ToString()));
                                    AddTextParameter(sParams, "@AlternateCurrency", AlternateCcy(d_Code));
                                    AddTextParameter(sParams, "@d_Code", d_Code);
                                    AddTextParameter(sParams, "@CurrencySpotRate", IA_udtFixingSpotRate[i].CurrencySpotRate);

                                }
                                else
                                {

                                    WorkingID = DB_Com_Methods.GetNextValue(oConn, "RatesFixingSpotRates", "SpotRateId");

                                    SbQry = new StringBuilder();
                                    SbQry.Append("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesFixingSpotRates " + DB_Com_Methods.WRLC() + " (");
                                    SbQry.Append("SpotRateId,CurrencyPairId,CurrencySpotRate,CurrencyDate,CurrencyTime,DepositCurrency");
                                    SbQry.Append(",AlternateCurrency,CurrencyPairMnemonic,GoodOrderRate)");
                                    SbQry.Append("Values(" + WorkingID.ToString() + "," + CurrencyPairId.ToString() + "," + sSpotRate.ToString() + ",@StrGetServerDateTime,@StrGetServerDateTime");
                                    SbQry.Append(",@DepositCurrency,@AlternateCurrency,@d_Code,@CurrencySpotRate)");
                                    sParams = new List<IDbDataParameter>();
                                    AddTextParameter(sParams, "@StrGetServerDateTime", StrGetServerDateTime);
                                    AddTextParameter(sParams, "@DepositCurrency", DepositCcy(d_Code.ToString()));
                                    AddTextParameter(sParams, "@AlternateCurrency", AlternateCcy(d_Code));
                                    AddTextParameter(sParams, "@d_Code", d_Code);
                                    AddTextParameter(sParams, "@CurrencySpotRate", IA_udtFixingSpotRate[i].CurrencySpotRate);
                                }
                            }
                            else
                            {
                                // Clearing the builder and parameters stops the previous row's
                                // statement from running again when the reciprocal pair is missing
                                // from CrossDef; the length check below then skips this row.
                                SbQry.Remove(0, SbQry.Length);
                                sParams.Clear();
                            }
                        }
                        if (SbQry.Length > 0)
                        {
                            if (oConn == null)
                                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            // A failed statement returns false at once, leaving reciprocal rows
                            // from earlier iterations written.
                            if (oConn.ExecuteSQL(SbQry.ToString(), sParams.ToArray()))
                            {
                                blnSave = true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
                return blnSave;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Save_FSR_NonGoodOrderCrossesFixingRates :" + ex.Message, ex);
            }
            finally
            {
                oConn = null;
                SbQry = null;
            }
        }
        /// <summary>
        /// Builds the reciprocal pair code by swapping the legs around " - ", so "EUR - USD" gives
        /// "USD - EUR". A pair without a hyphen makes the leg helpers throw, and the error is
        /// wrapped again with this method's name.
        /// </summary>
        public string GetSwapCcy(string I_CurrencyPair)
        {
            string functionReturnValue = null;
            functionReturnValue = "";
            try
            {
                if (!string.IsNullOrEmpty(I_CurrencyPair))
                {
                    functionReturnValue = AlternateCcy(I_CurrencyPair) + " - " + DepositCcy(I_CurrencyPair);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at GetSwapCcy :" + ex.Message, ex);
            }
            return functionReturnValue;

        }
        /// <summary>
        /// Takes as many characters from the right as precede the first hyphen, then trims: "EUR -
        /// USD" yields " USD", then "USD", and "EUR-USD" yields "USD". With no hyphen the length is
        /// negative, which Strings.Right rejects, so an exception surfaces.
        /// </summary>
        public string AlternateCcy(string IPair)
        {
            string functionReturnValue = null;
            functionReturnValue = "";
            try
            {
                if (!string.IsNullOrEmpty(IPair))
                {
                    functionReturnValue = Strings.Trim(Strings.Right(IPair, Strings.InStr(1, IPair, "-", CompareMethod.Binary) - 1));
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at AlternateCcy :" + ex.Message, ex);
            }
            return functionReturnValue;

        }
        /// <summary>
        /// Trimmed text before the first hyphen. Unlike GetDepositCcy, a pair with no hyphen passes
        /// a negative length to Strings.Left and throws rather than returning empty.
        /// </summary>
        public string DepositCcy(string IPair)
        {
            string functionReturnValue = null;
            functionReturnValue = "";
            try
            {
                if (!string.IsNullOrEmpty(IPair))
                {
                    functionReturnValue = Strings.Trim(Strings.Left(IPair, Strings.InStr(1, IPair, "-", CompareMethod.Binary) - 1));
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DepositCcy :" + ex.Message, ex);
            }
            return functionReturnValue;


        }

        /// <summary>
        /// Replaces any value whose magnitude is below 1e-7 with +1e-7, so tiny negative inputs
        /// such as -5e-8 also become positive; larger values pass through unchanged.
        /// </summary>
        public double ZeroCheck(double dblInput)
        {
            double functionReturnValue = 0;
            try
            {
                if (Math.Abs(dblInput) < 0.0000001)
                {
                    functionReturnValue = 0.0000001;
                }
                else
                {
                    functionReturnValue = dblInput;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at ZeroCheck :" + ex.Message, ex);
            }

            return functionReturnValue;
        }




        /// <summary>
        /// Every value is bound as a string through the current oConn, so oConn must be set before
        /// the call; Convert.ToString turns a null value into an empty string.
        /// </summary>
        private void AddTextParameter(List<IDbDataParameter> list, string name, object value)
        {
            list.Add(oConn.GetINParameter(name, Convert.ToString(value), DbType.String));
        }

        /// <summary>
        /// Creates new parameter objects with the same names and the string forms of the values,
        /// because an ADO.NET parameter object can belong to only one command's collection at a
        /// time.
        /// </summary>
        private IDbDataParameter[] CopyTextParameters(List<IDbDataParameter> list)
        {
            return list.ConvertAll<IDbDataParameter>(p => oConn.GetINParameter(p.ParameterName, Convert.ToString(p.Value), DbType.String)).ToArray();
        }

        /// <summary>
        /// Lists distinct upper-cased active option cuts for one event type, ordered by code.
        /// I_EventType is compared against UPPER(Event_Type), so it must be upper case. Returns
        /// null when the Option_Cut table is missing or nothing matches.
        /// </summary>
        public DataTable DB_Read_All_OptionCutLoc(string I_EventType)
        {
            StringBuilder sql = new StringBuilder();
            parameters = new List<IDbDataParameter>();

            if (oConn == null)
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                DataTable oResultTable = new DataTable("EOPC");

                if (oConn.IsTableExists(Strings.Trim("Option_Cut")))
                {
                    sql.Append("SELECT DISTINCT UPPER(Option_Cut) AS Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Option_Cut " + DB_Com_Methods.WNLC() + " WHERE UPPER(Event_Type) = @I_EventType ");
                    sql.Append(" AND Active_YN_Flag='Y'");
                    sql.Append(" ORDER BY Code ASC");
                    parameters.Add(oConn.GetINParameter("@I_EventType", I_EventType, DbType.String));
                    oResultTable = oConn.GetDataTable(sql.ToString(), parameters.ToArray());
                    if (oResultTable != null)
                    {
                        if (oResultTable.Rows.Count > 0)
                        {
                            return oResultTable;
                        }
                        return null;
                    }
                    return null;
                }
                return null;


            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Read_All_OptionCutLoc :" + ex.Message, ex);
            }
            finally
            {
                sql = null;
                oConn = null;
            }

        }
        /// <summary>
        /// Lists price providers with PP_ID as Value and PP_CODE as Code, in descending code order,
        /// or null when there are none. Its finally block leaves oConn set.
        /// </summary>
        public DataTable DB_Get_PriceProviderUSD()
        {
            StringBuilder sSQL = new StringBuilder("");

            try
            {
                DataTable oDataTable = new DataTable("Priceprovider");
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sSQL.AppendLine(" SELECT PP_ID as Value ,PP_CODE as Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider " + DB_Com_Methods.WNLC());
                sSQL.AppendLine(" ORDER BY PP_Code DESC");

                oDataTable = oConn.GetDataTable(sSQL.ToString());

                if (oDataTable != null)
                {
                    if (oDataTable.Rows.Count > 0)
                    {
                        return oDataTable;
                    }
                    return null;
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
        /// Reports whether CrossDef has a Code equal to I_strCcyPair ignoring case, using the case
        /// function of the configured database type: UCase for Access, UPPER for SQL Server.
        /// Returns false when CrossDef is absent or no row matches.
        /// </summary>
        public Boolean IsReciprocalCcyExist(string I_strCcyPair)
        {
            StringBuilder sb = null;
            parameters = new List<IDbDataParameter>();
            DataTable oData = new DataTable("Datavalue");
            try
            {
                sb = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                if (!oConn.IsTableExists("CrossDef"))
                {

                    return false;
                }

                if (Strings.UCase(PELRORIO_DBN.Instance().DBType) == "ACCESS")
                {

                    sb.Append("SELECT Code as Code  FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WNLC() + " WHERE UCase(Code) = UCase(@I_strCcyPair)");
                    parameters.Add(oConn.GetINParameter("@I_strCcyPair", I_strCcyPair, DbType.String));

                }
                else if (Strings.UCase(PELRORIO_DBN.Instance().DBType) == "SQLSERVER")
                {

                    sb.Append("SELECT Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WNLC() + " WHERE UPPER(Code) = UPPER(@I_strCcyPair)");
                    parameters.Add(oConn.GetINParameter("@I_strCcyPair", I_strCcyPair, DbType.String));
                }
                oData = oConn.GetDataTable(sb.ToString(), parameters.ToArray());
                if (oData != null)
                {
                    if (oData.Rows.Count > 0)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at IsReciprocalCcyExist :" + ex.Message, ex);
            }
            finally
            {
                sb = null;
            }
        }
    }
}
