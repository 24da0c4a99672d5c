/*
 * Reads and writes yield-curve rows, one per currency and tenor, along with the lookup data that
 * goes with them: currency lists, decimal places and quoted tenors. Every method builds SQL text
 * against tables in the rates, definition or common databases and runs it through one shared
 * accessor, oConn. Most read methods return a DataTable, or null when the query gives no rows.
 * Write methods use a maker/checker split: maker mode fills the *_Maker columns, and otherwise the
 * verified columns are written and the maker columns set to NULL. The rate writer copies a row
 * into RatesYieldCurve_log through DB_InsertINTO_RatesYieldCurve_Audit both before and after it
 * updates that row.
 */
namespace PelroRio.Services.MarketServices.DB
{
    using PelroRio.SVCLib.Core.DB;
    using Microsoft.VisualBasic;
    using System;
    using System.Data;
    using System.ServiceModel;
    using System.Text;

    /// <summary>
    /// Marked [Serializable]. _Instance is excluded from serialization, and oConn is not excluded,
    /// so the accessor object must itself be serializable if an instance is ever serialized.
    /// </summary>
    [Serializable]
    internal class DB_YieldCurve
    {
        /// <summary>
        /// Created lazily by whichever method runs first, from the accessor for the database that
        /// method names (rates, definition or common). Later calls on the same instance reuse it
        /// whatever their own method asks for. Every query names its database explicitly as
        /// "&lt;db&gt;..&lt;table&gt;", so the SQL text does not depend on which accessor was
        /// picked.
        /// </summary>
        private IFINIQDBAccess oConn;
        /// <summary>
        /// Set by GetInstance. Because GetInstance creates a new object on each call, this holds
        /// the most recently created instance, not one shared instance.
        /// </summary>
        [NonSerialized]
        private static DB_YieldCurve _Instance = null;
        /// <summary>
        /// Only its first character is read, trimmed and upper-cased, in
        /// DB_CheckForCommomDataDetails, where a leading "Y" picks a different Common_Data row
        /// type. Inside this class it is assigned only here, at its empty initial value.
        /// </summary>
        private static string strYield_Curve_Diff_Common_Data_Value = string.Empty;

        /// <summary>
        /// Builds a new DB_YieldCurve on every call, stores it in _Instance and returns it. Each
        /// returned object starts with oConn null, so each one opens its own accessor on its first
        /// query.
        /// </summary>
        internal static DB_YieldCurve GetInstance()
        {
            try
            {
                _Instance = new DB_YieldCurve();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _Instance;
        }
        /// <summary>
        /// Returns the distinct currencies in RatesYieldCurve, sorted, in one column named Code. It
        /// returns null when the table has no rows. Any error is rethrown with a text prefix, and
        /// the original exception is kept as the inner exception.
        /// </summary>
        public DataTable DB_RatesetRatesMoneyCcyDetails()
        {
            string strSQL = "";
            if (oConn == null)
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            }
            try
            {
                DataTable dtLoadRates_YieldCurveCurrency = new DataTable("ds");
                strSQL = "";
                strSQL = strSQL + " SELECT Distinct YCCurrency as Code FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve with(NOLOCK)";
                strSQL = strSQL + " ORDER BY YCCurrency";

                dtLoadRates_YieldCurveCurrency = this.oConn.GetDataTable(strSQL);
                // An empty result becomes null, so callers must test for null and not for
                // Rows.Count.
                if (dtLoadRates_YieldCurveCurrency.Rows.Count > 0)
                {
                    return dtLoadRates_YieldCurveCurrency;
                }
                else
                {
                    return null;
                }

            }

            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_RateSet_RatesMoneyCcy :" + ex.Message, ex);

            }
        }       
        /// <summary>
        /// Looks up DecimalRate for one code in CrossDef and returns it in a column named Code. It
        /// returns null when no definition matches. The code is passed as a bound parameter rather
        /// than joined into the SQL text.
        /// </summary>
        public DataTable DB_GetDacimalRatePlacesSwap(string StrCurrency)
        {
            IDbDataParameter[] dbParam = new IDbDataParameter[1];
            string strSQL = "";
            if (oConn == null)
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            try
            {
                DataTable dtRateInPipsDecimalPlaces = new DataTable("ds");

                strSQL = "";
                strSQL = strSQL + " SELECT  DecimalRate as Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef with(NOLOCK)";
                strSQL = strSQL + " where Code=@StrCurrency ";

                // oConn must already exist at this point because it creates the parameter object.
                // The lazy setup above guarantees that.
                dbParam[0] = oConn.GetINParameter("@StrCurrency", StrCurrency, DbType.String);

                dtRateInPipsDecimalPlaces = this.oConn.GetDataTable(strSQL, dbParam);
                if (dtRateInPipsDecimalPlaces.Rows.Count > 0)
                {
                    return dtRateInPipsDecimalPlaces;
                }
                else
                {
                    return null;
                }
            }

            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_GetDacimalRatePlaces :" + ex.Message, ex);

            }
        }
        /// <summary>
        /// Uses the same lookup shape as DB_GetDacimalRatePlacesSwap but reads AssetDef, not
        /// CrossDef. A code that is defined in only one of those tables gives a row from one method
        /// and null from the other.
        /// </summary>
        public DataTable DB_GetDacimalRatePlacesYield(string StrCurrency)
        {
            IDbDataParameter[] dbParam = new IDbDataParameter[1];
            string strSQL = "";
            if (oConn == null)
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            try
            {
                DataTable dtRateInPipsDecimalPlaces = new DataTable("ds");

                strSQL = "";
                strSQL = strSQL + " SELECT  DecimalRate as Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef with(NOLOCK)";
                strSQL = strSQL + " where Code=@StrCurrency ";

                dbParam[0] = oConn.GetINParameter("@StrCurrency", StrCurrency, DbType.String);

                dtRateInPipsDecimalPlaces = this.oConn.GetDataTable(strSQL, dbParam);
                if (dtRateInPipsDecimalPlaces.Rows.Count > 0)
                {
                    return dtRateInPipsDecimalPlaces;
                }
                else
                {
                    return null;
                }
            }

            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_GetDacimalRatePlacesYield :" + ex.Message, ex);

            }
        }
        /// <summary>
        /// Reads the Value column of the Common_Data rows with a soft-maturity data type. It
        /// returns null on no rows. Failures surface as a WCF FaultException that carries only the
        /// innermost exception's message, unlike the other methods, which wrap the exception.
        /// </summary>
        public DataTable DB_CheckForCommomDataDetails(Boolean I_blnCloseDbCon, bool blnSoft_Maturity_MODE)
        {
            string strSQL = "";
            if (oConn == null)
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            try
            {
                DataTable dtchkCData = new DataTable("dtchkCData");
                if (blnSoft_Maturity_MODE)
                {
                    strSQL = "";
                    strSQL = strSQL + " (SELECT Data_Value as Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data with(NOLOCK)";

                    // Chooses the data type from the first character of
                    // strYield_Curve_Diff_Common_Data_Value. While that field holds its initial
                    // empty string, Left returns "", the comparison with "Y" fails, and
                    // 'Quoted_Soft_Maturity' is used.
                    if (Strings.UCase(Strings.Trim(Strings.Left(strYield_Curve_Diff_Common_Data_Value, 1))) == "Y")
                    {
                        strSQL = strSQL + " WHERE Data_Type = 'Quoted_IBRate_Soft_Maturity' )";
                    }
                    else
                    {
                        strSQL = strSQL + " WHERE Data_Type = 'Quoted_Soft_Maturity' )";
                    }



                }

                dtchkCData = this.oConn.GetDataTable(strSQL);
                if (dtchkCData.Rows.Count > 0)
                {
                    return dtchkCData;
                }
                else
                {
                    return null;
                }

            }

            catch (Exception ex)
            {
                // GetBaseException walks to the innermost exception, so the fault text comes from
                // the original database or driver error and not from any wrapper around it.
                throw new FaultException(ex.GetBaseException().Message);
            }      
        }
        
        /// <summary>
        /// Returns the tenor labels stored in Common_Data and excludes 'SPOT'. Soft-maturity mode
        /// reads the 'Quoted_Soft_Maturity' rows and sorts them by tenor unit, then by size.
        /// Otherwise it reads 'Quoted_Days' and sorts them as integers. It returns null when
        /// nothing matches, and errors are rethrown with a prefix.
        /// </summary>
        public DataTable DB_GetQuotedDaysDetails(bool blnSoft_Maturity_MODE)
        {
            string strSQL = "";
            if (oConn == null)
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            try
            {
                DataTable dtGetQuotedDays = new DataTable("ds");
                strSQL = "";
                // The \r\n line breaks only separate clauses in the SQL text. Each added fragment
                // also starts or ends with a space, so no keywords run together.
                strSQL = strSQL + "SELECT DATA_VALUE as Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH(NOLOCK)\r\n";
                if (blnSoft_Maturity_MODE)
                {
                    strSQL = strSQL + " WHERE Data_Type = 'Quoted_Soft_Maturity' \r\n";
                }
                else if (!blnSoft_Maturity_MODE)
                {
                    strSQL = strSQL + " WHERE Data_Type = 'Quoted_Days' \r\n";
                }
                // This filter comes after either WHERE clause. UPPER makes it drop "Spot", "SPOT"
                // and "spot" alike.
                strSQL = strSQL + "AND UPPER(DATA_VALUE)<>'SPOT' ";

                // The first sort key groups labels by their last letter: "ON" gives 1, other
                // labels ending in N (such as "TN") give 2, D 2, W 3, M 4, Y 5, and anything else
                // 6. For example, "1W", "ON", "3M", "1Y" sort as ON, 1W, 3M, 1Y.
                if (blnSoft_Maturity_MODE)
                {
                    strSQL = strSQL + " ORDER BY \r\n";
                    strSQL = strSQL + " Case Right(DATA_VALUE, 1)\r\n";
                    strSQL = strSQL + " WHEN 'N' THEN (CASE WHEN LEFT(DATA_VALUE,1)='O' THEN 1 ELSE 2 END)";
                    strSQL = strSQL + " WHEN 'D' THEN 2\r\n";
                    strSQL = strSQL + " WHEN 'W' THEN 3\r\n";
                    strSQL = strSQL + " WHEN 'M' THEN 4\r\n";
                    strSQL = strSQL + " WHEN 'Y' THEN 5\r\n";
                    strSQL = strSQL + " ELSE 6 END,\r\n";
                    // The second key orders labels within a group by their numeric part, the label
                    // with its last letter removed. W values are multiplied by 7 and Y values by
                    // 12: "2W" gives 14, "3W" gives 21, "1Y" gives 12. Labels in the N and "else"
                    // groups get NULL here and keep only their group order.
                    strSQL = strSQL + " Case Right(DATA_VALUE, 1)\r\n";
                    strSQL = strSQL + " WHEN 'D' THEN LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)\r\n";
                    strSQL = strSQL + " WHEN 'W' THEN 7*LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)\r\n";
                    strSQL = strSQL + " WHEN 'M' THEN LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)\r\n";
                    strSQL = strSQL + " WHEN 'Y' THEN 12*LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)\r\n";
                    strSQL = strSQL + " End";
                }
                else if (!blnSoft_Maturity_MODE)
                {
                    // In this mode every remaining Data_Value is converted to an integer for
                    // sorting, so 'Quoted_Days' rows are expected to hold whole numbers such as
                    // "7" or "30".
                    strSQL = strSQL + " ORDER BY convert(integer,Data_Value )\r\n";
                }

                dtGetQuotedDays = this.oConn.GetDataTable(strSQL.ToString());
                if (dtGetQuotedDays.Rows.Count > 0)
                {
                    return dtGetQuotedDays;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_GetQuotedDays :" + ex.Message, ex);
            }


        }  
        /// <summary>
        /// Upserts one yield-curve point, keyed by currency and tenor code. If a row exists, it is
        /// updated in maker or checker columns, with audit rows written before and after. If no row
        /// exists, a new one is inserted with its values in the maker columns and no audit row. It
        /// returns whether the final statement reported success, and any exception is rethrown with
        /// a prefix.
        /// </summary>
        public Boolean DB_InsertRatesNDFRateYieldCurveDetails(string strCCy, string strMaturity, string strRate, string strMid,
            string strBidSpot, string strAskSpot, string strBidAskFwd, string I_Id, string I_Pair, string StrTenorCode,
            string strYieldCurveCode, string strTenorDays, bool isMakerModeON, string strYCchecker_YN, string StrUserID, string strCurrentHostIPAddress)
        {

            // All twenty parameters are built once and the same array is passed to the lookup and
            // to the write. Each statement uses only the names it refers to, so a new placeholder
            // needs both its own slot here and a larger array.
            IDbDataParameter[] dbParam = new IDbDataParameter[20];
            string strSQL = "";
            if (oConn == null)
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            }

            try
            {
                DataTable dtChkPair = null;
                Boolean blnUpdateStatus = false;


                strSQL = "";
                strSQL = strSQL + " SELECT RYC.Id, RYC.YCCurrency, RYC.YCTenorCode ";
                strSQL = strSQL + " FROM ";
                strSQL = strSQL + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve RYC WITH(NOLOCK) ";
                strSQL = strSQL + " WHERE";
                // The stored currency is upper-cased before the comparison, but strCCy is bound
                // exactly as passed in.
                strSQL = strSQL + " UPPER(YCCurrency) =@strCCy";
                strSQL = strSQL + " AND  YCTenorCode = @strMaturity";


                dbParam[0] = oConn.GetINParameter("@strCCy", strCCy, DbType.String);
                dbParam[1] = oConn.GetINParameter("@strMaturity", strMaturity, DbType.String);
                dbParam[2] = oConn.GetINParameter("@strRate", strRate, DbType.String);
                // The thousands separators are removed from these values: "1,234.5678" becomes
                // "1234.5678". The verified-rate and tenor-days columns therefore receive plain
                // numeric text.
                dbParam[3] = oConn.GetINParameter("@strMid", Strings.Replace(strMid, ",", string.Empty, 1, -1, CompareMethod.Binary), DbType.String);
                dbParam[4] = oConn.GetINParameter("@strBidSpot", Strings.Replace(strBidSpot, ",", string.Empty, 1, -1, CompareMethod.Binary), DbType.String);
                dbParam[5] = oConn.GetINParameter("@strAskSpot", Strings.Replace(strAskSpot, ",", string.Empty, 1, -1, CompareMethod.Binary), DbType.String);
                dbParam[6] = oConn.GetINParameter("@strBidAskFwd", strBidAskFwd, DbType.String);
                dbParam[7] = oConn.GetINParameter("@I_Id", I_Id, DbType.String);
                dbParam[8] = oConn.GetINParameter("@I_Pair", I_Pair, DbType.String);
                dbParam[9] = oConn.GetINParameter("@StrTenorCode", StrTenorCode, DbType.String);
                dbParam[10] = oConn.GetINParameter("@strYieldCurveCode", strYieldCurveCode, DbType.String);
                dbParam[11] = oConn.GetINParameter("@strTenorDays", Strings.Replace(strTenorDays, ",", string.Empty, 1, -1, CompareMethod.Binary), DbType.String);
                dbParam[12] = oConn.GetINParameter("@isMakerModeON", isMakerModeON.ToString(), DbType.String);
                dbParam[13] = oConn.GetINParameter("@strYCchecker_YN", Strings.Replace(strYCchecker_YN, ",", string.Empty, 1, -1, CompareMethod.Binary), DbType.String);
                dbParam[14] = oConn.GetINParameter("@StrUserID", StrUserID, DbType.String);
                dbParam[15] = oConn.GetINParameter("@strCurrentHostIPAddress", strCurrentHostIPAddress, DbType.String);
                // The *_wr copies keep the caller's text unchanged, commas included. They feed the
                // discount-factor columns and the insert path, while the stripped versions feed
                // the yield-rate columns and YCTenorDays on update.
                dbParam[16] = oConn.GetINParameter("@strBidSpot_wr", strBidSpot, DbType.String);
                dbParam[17] = oConn.GetINParameter("@strAskSpot_wr", strAskSpot, DbType.String);
                dbParam[18] = oConn.GetINParameter("@strMid_wr", strMid, DbType.String);
                dbParam[19] = oConn.GetINParameter("@strTenorDays_wr", strTenorDays, DbType.String);
               
                dtChkPair = this.oConn.GetDataTable(strSQL, dbParam);
                // dtChkPair.Rows[0] drives everything below. If several rows share the same
                // currency and tenor, only the first returned row is audited and updated.
                if (dtChkPair.Rows.Count > 0)
                {
                    strSQL = "";

                    // Maker mode stages the values for later approval. The live columns stay as
                    // they are, and the row is marked unchecked.
                    if (isMakerModeON)
                    {

                        // The "UO" audit call runs before the UPDATE, so it copies the row's
                        // values as they were before the change.
                        DB_InsertINTO_RatesYieldCurve_Audit(dtChkPair.Rows[0]["ID"].ToString(), "UO", StrUserID, strCurrentHostIPAddress);
                        // The caller's strYCchecker_YN is overridden and slot 13 is rebuilt. Maker
                        // writes are therefore always stored with the flag "N", whatever was
                        // passed in.
                        strYCchecker_YN = "N";
                        dbParam[13] = oConn.GetINParameter("@strYCchecker_YN", strYCchecker_YN, DbType.String);
                        strSQL = " Update " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve WITH(ROWLOCK) ";
                        strSQL = strSQL + " SET YCMisc2 = @strRate, ";

                        // The exact text "Yield Curve" chooses the YCRate* columns. Any other
                        // value, including different case or spacing, writes the discount-factor
                        // YCDF* columns.
                        if (strYieldCurveCode == "Yield Curve")
                        {
                            strSQL = strSQL + " YCRateBid_Maker = @strBidSpot,";
                            strSQL = strSQL + " YCRateAsk_Maker = @strAskSpot,";
                            strSQL = strSQL + " YCRateMid_Maker = @strMid,";
                            strSQL = strSQL + " YCchecker_YN = @strYCchecker_YN,";
                            strSQL = strSQL + " YCTenorDays = @strTenorDays";
                        }
                        else
                        {
                            // For the discount-factor columns, the bid, ask and mid values come
                            // from the *_wr parameters, which are unstripped. YCTenorDays is still
                            // taken from the stripped @strTenorDays.
                            strSQL = strSQL + " YCDFBid_Maker = @strBidSpot_wr,";
                            strSQL = strSQL + " YCDFAsk_Maker = @strAskSpot_wr,";
                            strSQL = strSQL + " YCchecker_YN = @strYCchecker_YN,";
                            strSQL = strSQL + " YCTenorDays = @strTenorDays,";
                            strSQL = strSQL + " YCDFMid_Maker = @strMid_wr";
                        }
                    }
                    else
                    {
                        // The checker path also writes a "UO" snapshot first and then forces the
                        // flag to "Y". The approved values go into the live columns.
                        DB_InsertINTO_RatesYieldCurve_Audit(dtChkPair.Rows[0]["ID"].ToString(), "UO", StrUserID, strCurrentHostIPAddress);
                        strYCchecker_YN = "Y";
                        dbParam[13] = oConn.GetINParameter("@strYCchecker_YN", strYCchecker_YN, DbType.String);
                        strSQL = " Update " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve WITH(ROWLOCK) ";
                        strSQL = strSQL + " SET YCMisc2 = @strRate, ";
                        if (strYieldCurveCode == "Yield Curve")
                        {
                            strSQL = strSQL + " YCRateBid = @strBidSpot,";
                            strSQL = strSQL + " YCRateASK = @strAskSpot,";
                            strSQL = strSQL + " YCRateMid = @strMid,";
                            // Setting the maker columns to NULL in the same statement clears any
                            // staged values once the live values have been written.
                            strSQL = strSQL + " YCRateBid_Maker = NULL,";
                            strSQL = strSQL + " YCRateAsk_Maker = NULL,";
                            strSQL = strSQL + " YCRateMid_Maker = NULL,";
                            strSQL = strSQL + " YCchecker_YN = @strYCchecker_YN,";
                            strSQL = strSQL + " YCTenorDays = @strTenorDays";
                        }
                        else
                        {
                            // The discount-factor branch clears only its own YCDF*_Maker columns.
                            // Any staged YCRate*_Maker values on the row are left as they are.
                            strSQL = strSQL + " YCDFBid = @strBidSpot_wr,";
                            strSQL = strSQL + " YCDFAsk = @strAskSpot_wr,";
                            strSQL = strSQL + " YCchecker_YN = @strYCchecker_YN,";
                            strSQL = strSQL + " YCTenorDays =  @strTenorDays,";
                            strSQL = strSQL + " YCDFBid_Maker = NULL,";
                            strSQL = strSQL + " YCDFAsk_Maker = NULL,";
                            strSQL = strSQL + " YCDFMid_Maker = NULL,";
                            strSQL = strSQL + " YCDFMid = @strMid_wr";
                        }

                    }
                    // The row ID is added to the SQL as text, taken from the lookup result rather
                    // than from caller input, so the UPDATE affects only the row the lookup found.
                    strSQL = strSQL + " where ID = " + dtChkPair.Rows[0]["ID"].ToString();


                    // The "UN" snapshot is written only after a successful update, so it records
                    // the new values. A failed update leaves only the "UO" row in the log.
                    if (this.oConn.ExecuteSQL(strSQL, dbParam))
                    {
                        blnUpdateStatus = true;

                        DB_InsertINTO_RatesYieldCurve_Audit(dtChkPair.Rows[0]["ID"].ToString(), "UN", StrUserID, strCurrentHostIPAddress);
                    }
                    else
                    {
                        blnUpdateStatus = false;
                    }

                    if (blnUpdateStatus)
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
                    // The two branches build the same INSERT, which never lists an ID column. The
                    // row's ID therefore has to come from the database side.
                    if (oConn.IsIdentitySet("RatesYieldCurve", "ID"))
                    {
                        strSQL = "";
                        strSQL = " Insert into " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve WITH(ROWLOCK)";
                        // A new row stores its rates only in the maker columns, taken from the
                        // unstripped *_wr parameters. YCMasterCurveYN is fixed to 'Y' and the
                        // checker flag is not set.
                        strSQL = strSQL + " (YCIndex,YCMasterCurveYN,YCCurrency,YCTenorCode,YCRateBid_Maker,YCRateAsk_Maker,YCRateMid_Maker,YCTenorDays) values";
                       
                        // YCIndex is built in SQL from currency and tenor: "EUR" and "1M" give
                        // "EUR-1M".
                        strSQL = strSQL + "(@strCCy + '-' + @strMaturity ,";
                        strSQL = strSQL + "'Y',";
                        strSQL = strSQL + "@strCCy ,";
                        strSQL = strSQL + "@strMaturity ,";
                        strSQL = strSQL + " @strBidSpot_wr , @strAskSpot_wr ,@strMid_wr ,@strTenorDays_wr ";
                        strSQL = strSQL + ")";
                        
                        if (this.oConn.ExecuteSQL(strSQL, dbParam))
                        {
                            blnUpdateStatus = true;
                        }
                        else
                        {
                            blnUpdateStatus = false;
                        }

                        if (blnUpdateStatus)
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
                        string Id = DB_Com_Methods.GetNextValue(oConn, "RatesNDFRate", "ID").ToString();
                        strSQL = "";

                        strSQL = " Insert into " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve WITH(ROWLOCK) ";
                        strSQL = strSQL + " (YCIndex,YCMasterCurveYN,YCCurrency,YCTenorCode,YCRateBid_Maker,YCRateAsk_Maker,YCRateMid_Maker,YCTenorDays) values";
                      
                        strSQL = strSQL + "(@strCCy + '-' + @strMaturity ,";
                        strSQL = strSQL + "'Y',";
                        strSQL = strSQL + "@strCCy,";
                        strSQL = strSQL + "@strMaturity , ";
                        strSQL = strSQL + " @strBidSpot_wr , @strAskSpot_wr ,@strMid_wr ,@strTenorDays_wr ";
                        strSQL = strSQL + ")";

                        if (this.oConn.ExecuteSQL(strSQL, dbParam))
                        {
                            blnUpdateStatus = true;
                        }
                        else
                        {
                            blnUpdateStatus = false;
                        }

                        if (blnUpdateStatus)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_InsertINTO_RatesNDFRate :" + ex.Message, ex);

            }
        }
        /// <summary>
        /// Lists the yield-curve points of every active FX asset, excluding the SPOT tenor and the
        /// USD currency. Which tenor-days columns appear depends on maker mode and the view filter.
        /// Any exception is swallowed and null is returned, so for a caller an error looks the same
        /// as an empty result.
        /// </summary>
        public DataTable DB_GetYieldCurveCcyPairSpreadsDetails(string strviewdata, bool blnMultiEntityFlag, bool isMakerModeON, bool blnSoft_Maturity_MODE)
        {
            string strSQL = "";
            if (oConn == null)
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

            }
            try
            {
                DataTable dtMainSQL = new DataTable("dtMainSQL");
                // The single-entity query reads RatesYieldCurve. The other branch reads a
                // per-rate-set table with different column names.
                if (!blnMultiEntityFlag)
                {
                    strSQL = "";
                    strSQL = strSQL + " select";
                    strSQL = strSQL + " RYC.ID,";
                    strSQL = strSQL + " AD.Code  AS Currency,";
                    strSQL = strSQL + " RYC.YCTenorCode,";

                    // Maker mode returns both the staged and the verified tenor days side by side.
                    // "Unverified" returns only the staged value, and any other view returns only
                    // the verified one. Callers must therefore look for TenorDays or
                    // TenorDays_Verified according to the flags they passed.
                    if (isMakerModeON)
                    {
                        strSQL = strSQL + " RYC.YCTenorDays_Maker AS TenorDays,";
                        strSQL = strSQL + " RYC.YCTenorDays AS TenorDays_Verified, ";
                    }
                    else if (strviewdata == "Unverified")
                    {
                        strSQL = strSQL + " RYC.YCTenorDays_Maker AS TenorDays,";
                    }
                    else
                    {
                        strSQL = strSQL + " RYC.YCTenorDays AS TenorDays_Verified, ";
                    }

                    // In soft-maturity mode YCTenorCode is selected a second time. The DataTable
                    // holds columns by name, so the resulting column names depend on how the
                    // accessor handles the duplicate.
                    if (blnSoft_Maturity_MODE)
                    {
                        strSQL = strSQL + " RYC.YCTenorCode,";
                    }
                    strSQL = strSQL + " RYC.YCRateMid AS Interbank_MMRate";
                    strSQL = strSQL + " ,UpdatedBy as UpdatedBy ";
                    strSQL = strSQL + " ,UpdatedAt as UpdatedAt ";
                    strSQL = strSQL + " ,RYC.YCActiveYN AS ActiveYN ";
                    // AssetDef is the left side of the join, but the WHERE conditions on RYC
                    // columns below reject rows where RYC is NULL. Only assets that actually have
                    // curve rows come back.
                    strSQL = strSQL + " from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD " + DB_Com_Methods.WNLC() + " LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve RYC " + DB_Com_Methods.WNLC();
                    strSQL = strSQL + " ON AD.Code = RYC.YCCurrency";
                    strSQL = strSQL + " Where AD.ActivationFlag = 1";
                    strSQL = strSQL + " AND AD.TypeMarket = 'FX'";
                    strSQL = strSQL + " AND AD.TypeAsset = 'FX'";
                    // Both exclusions compare upper-cased values, so the SPOT tenor and the USD
                    // currency are removed whatever their case.
                    strSQL = strSQL + " AND UPPER(RYC.YCTenorCode) <> 'SPOT'";
                    strSQL = strSQL + " AND UPPER(RYC.YCCurrency) <> 'USD'";
                    if (blnSoft_Maturity_MODE)
                    {
                        // This uses the same two-key tenor ordering as DB_GetQuotedDaysDetails,
                        // applied to YCTenorCode and placed after the currency. Within a currency,
                        // ON sorts before 1W, 1W before 3M, and 3M before 1Y.
                        strSQL = strSQL + " ORDER BY AD.Code,Case Right(YCTenorCode, 1) WHEN 'N' THEN (CASE WHEN LEFT(YCTenorCode,1)='O' THEN 1 ELSE 2 END) WHEN 'D' THEN 2 WHEN 'W' THEN 3 WHEN 'M' ";
                        strSQL = strSQL + " THEN 4 WHEN 'Y' THEN 5 ELSE 6 END, Case Right(YCTenorCode, 1) WHEN 'D'  ";
                        strSQL = strSQL + " THEN LEFT(RTRIM(YCTenorCode), LEN(RTRIM(YCTenorCode)) -1) WHEN 'W'  ";
                        strSQL = strSQL + " THEN 7*LEFT(RTRIM(YCTenorCode), LEN(RTRIM(YCTenorCode)) -1) WHEN 'M'  ";
                        strSQL = strSQL + " THEN LEFT(RTRIM(YCTenorCode), LEN(RTRIM(YCTenorCode)) -1) WHEN 'Y'  ";
                        strSQL = strSQL + " THEN 12*LEFT(RTRIM(YCTenorCode), LEN(RTRIM(YCTenorCode)) -1) End ";

                    }
                    else if (!blnSoft_Maturity_MODE)
                    {
                        // Outside soft-maturity mode, rows are ordered by the integer value of
                        // YCTenorDays within each currency.
                        strSQL = strSQL + " ORDER BY AD.Code,convert(int,RYC.YCTenorDays)";
                    }

                }
                else
                {
                    strSQL = "";
                    strSQL = strSQL + " select";
                    strSQL = strSQL + " RYC.ID,";
                    strSQL = strSQL + " RYC.RYCRateSetName, RYC.RYCRateSetID,";
                    strSQL = strSQL + " AD.Code  AS Currency,";
                    strSQL = strSQL + " RYC.RYCTenorCode,";
                    if (isMakerModeON)
                    {
                        strSQL = strSQL + " RYC.YCTenorDays_Maker AS TenorDays,";
                    }
                    else
                    {
                        strSQL = strSQL + " RYC.YCTenorDays_Maker AS TenorDays,";
                    }

                    strSQL = strSQL + " RYC.RYCRateMid AS Interbank_MMRate";
                    strSQL = strSQL + " ,UpdatedBy as UpdatedBy ";
                    strSQL = strSQL + " ,UpdatedAt as UpdatedAt ";
                    strSQL = strSQL + " RYC.YCActiveYN AS ActiveYN,";
                    strSQL = strSQL + " from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD WITH(NOLOCK) LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesetYieldCurve RYC WITH(NOLOCK)";
                    strSQL = strSQL + " ON AD.Code = RYC.RYCCurrency";
                    strSQL = strSQL + " Where AD.ActivationFlag = 1";
                    strSQL = strSQL + " AND AD.TypeMarket = 'FX'";
                    strSQL = strSQL + " AND AD.TypeAsset = 'FX'";
                    strSQL = strSQL + " AND UPPER(RYC.YCTenorCode) <> 'SPOT'";
                    strSQL = strSQL + " AND UPPER(RYC.YCCurrency) <> 'USD'";
                    strSQL = strSQL + " ORDER BY AD.Code,convert(int,RYC.RYCTenorDays)";
                    strSQL = strSQL + " ,RYC.UpdatedAt DESC";
                }
                dtMainSQL = this.oConn.GetDataTable(strSQL);

                if (dtMainSQL.Rows.Count > 0)
                {
                    return dtMainSQL;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception )
            {
                // The exception is dropped without logging or rethrowing.
                return null;
            }
        }
        /// <summary>
        /// Stores the day count for one currency and tenor inside an explicit transaction. If the
        /// row exists, maker mode writes YCTenorDays_Maker; otherwise it writes YCTenorDays and
        /// clears the staged value. If no row exists, it inserts one holding only the days, the
        /// tenor code and the currency. It returns true after a commit and false after a rollback.
        /// </summary>
        public Boolean DB_InsertTenureINRatesYieldCurveDetails(string strCCy, string strMaturity,string strTenureDays, bool isMakerModeON)
        {
            IDbDataParameter[] dbParam = new IDbDataParameter[3];

            string strSQL = "";
            if (oConn == null)
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

            }

            try
            {
                DataTable dtChkPair = null;
                Boolean blnUpdateStatus = false;
                // The transaction is opened before the lookup, so the lookup and the write run
                // under the same transaction on this accessor.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                
                strSQL = "";
                strSQL = strSQL + " SELECT *";
                strSQL = strSQL + " FROM ";
                strSQL = strSQL + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve WITH(NOLOCK)";
                strSQL = strSQL + " WHERE";
                strSQL = strSQL + " UPPER(YCCurrency) =@strCCy";

                strSQL = strSQL + " AND  YCTenorCode = @strMaturity";
               

                // Unlike the rate writer, this method upper-cases the currency before binding it.
                // That matches the UPPER applied to the stored column.
                dbParam[0] = oConn.GetINParameter("@strCCy", Strings.UCase(strCCy), DbType.String);
                dbParam[1] = oConn.GetINParameter("@strMaturity", strMaturity, DbType.String);
                dbParam[2] = oConn.GetINParameter("@strTenureDays", strTenureDays, DbType.String);


                dtChkPair = this.oConn.GetDataTable(strSQL, dbParam);
                if (dtChkPair.Rows.Count > 0)
                {

                    // The UPDATE repeats the currency and tenor filter alongside the ID taken from
                    // the first matching row. Both must still agree when the statement runs.
                    if (isMakerModeON)
                    {
                        strSQL = " ";
                        strSQL = " Update " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve " + DB_Com_Methods.WRLC();
                        strSQL = strSQL + " SET YCTenorDays_Maker = @strTenureDays ";
                        strSQL = strSQL + " WHERE UPPER(YCCurrency) =@strCCy ";

                        strSQL = strSQL + " AND  YCTenorCode = @strMaturity ";
                        strSQL = strSQL + " AND ID = " + dtChkPair.Rows[0]["ID"].ToString();
                    }
                    else
                    {
                        strSQL = " ";
                        strSQL = " Update " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve " + DB_Com_Methods.WRLC();
                        // The checker path makes the new value live and clears the staged one in a
                        // single statement.
                        strSQL = strSQL + " SET YCTenorDays =@strTenureDays,YCTenorDays_Maker = NULL ";
                        strSQL = strSQL + " WHERE UPPER(YCCurrency) = @strCCy ";

                        strSQL = strSQL + " AND  YCTenorCode = @strMaturity ";

                        strSQL = strSQL + " AND ID = " + dtChkPair.Rows[0]["ID"].ToString();
                    }



                    // On success the transaction is committed, and on failure it is rolled back
                    // explicitly. An exception thrown from the code above goes straight to the
                    // catch block, which does not call RollBackTransaction itself.
                    if (this.oConn.ExecuteSQL(strSQL, dbParam))
                    {
                        blnUpdateStatus = true;

                    }
                    else
                    {

                        blnUpdateStatus = false;

                    }

                    if (blnUpdateStatus)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);                     
                        return false;
                    }


                }              

                else
                {
                    strSQL = "";

                    // The new row's currency comes from the upper-cased @strCCy, so inserted
                    // currencies are always stored in upper case.
                    strSQL = " Insert into " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve " + DB_Com_Methods.WRLC();
                    strSQL = strSQL + " (YCTenorDays,";
                    strSQL = strSQL + " YCTenorCode,";
                    strSQL = strSQL + " YCCurrency) Values (";

                    strSQL = strSQL + "@strTenureDays,";
                    strSQL = strSQL + "@strMaturity,";
                    strSQL = strSQL + "@strCCy)";

                    if (this.oConn.ExecuteSQL(strSQL, dbParam))
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);                     
                        return false;
                    }

                }

            }

            catch (Exception ex)
            {

                throw new Exception("Error occurred at DB_InsertTenureIN_RatesYieldCurve :" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns bid, ask and mid for every yield-curve row of an active FX asset, together with
        /// the tenor code and days. Rows are ordered by currency and then by tenor unit and size.
        /// It returns null when nothing matches, and errors are rethrown with a prefix.
        /// </summary>
        public DataTable DB_GetYieldCurveCcyPairSpreadsDetails(string strYcType,string strViewData, bool isMakerModeON)
        {
            StringBuilder sbSQL = new StringBuilder("");
            if (oConn == null)
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            }

            try
            {
                DataTable dtMainSQL = new DataTable("dtMainSQL");
                // AD.Code is aliased to YCCurrency, so callers see the same column name as in
                // RatesYieldCurve.
                sbSQL.AppendLine("SELECT AD.Code as[YCCurrency] ,");
                // Every branch aliases its columns to RateBid, RateAsk and Mid, so callers read
                // the same names whichever source was chosen. Maker mode adds the verified values
                // as *Chk columns for comparison with the staged ones. The exact text "Yield
                // Curve" chooses the YCRate* columns, and anything else chooses YCDF*.
                if (isMakerModeON)
                {
                    if (strYcType == "Yield Curve")
                    {
                        sbSQL.AppendLine(" YCRateBid_Maker as [RateBid],YCRateAsk_Maker as [RateAsk],YCRateMid_Maker as [Mid],YCRateBid as [RateBidChk],YCRateAsk as [RateAskChk],YCRateMid as [MidChk]");

                    }
                    else
                    {
                        sbSQL.AppendLine(" YCDFBid_Maker as [RateBid],YCDFAsk_Maker as [RateAsk],YCDFMid_Maker as [Mid],YCDFBid as [RateBidChk],YCDFAsk as [RateAskChk],YCDFMid as [MidChk]");
                    }

                }

                else if (strViewData == "Unverified")
                {
                    if (strYcType == "Yield Curve")
                    {
                        sbSQL.AppendLine(" YCRateBid_Maker as [RateBid],YCRateAsk_Maker as [RateAsk],YCRateMid_Maker as [Mid]");

                    }
                    else
                    {
                        sbSQL.AppendLine(" YCDFBid_Maker as [RateBid],YCDFAsk_Maker as [RateAsk],YCDFMid_Maker as [Mid]");
                    }
                }
                else
                {
                    if (strYcType == "Yield Curve")
                    {
                        // With no maker mode and any view other than "Unverified", only the
                        // verified live columns are returned.
                        sbSQL.AppendLine(" YCRateBid as [RateBid],YCRateAsk as [RateAsk],YCRateMid as [Mid]");
                    }
                    else
                    {
                        sbSQL.AppendLine(" YCDFBid as [RateBid],YCDFAsk as [RateAsk],YCDFMid as [Mid]");
                    }
                }
                // YCTenorDays always comes from the verified column here, even when the rate
                // columns are the staged ones.
                sbSQL.AppendLine(" , YCTenorCode,YCTenorDays");
                // The rates table is the left side of the join. The WHERE conditions on AD then
                // drop curve rows whose currency has no active FX definition in AssetDef.
                sbSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve WITH(NOLOCK) left join ");
                sbSQL.AppendLine(PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD WITH(NOLOCK) ON  YCCurrency= AD.Code");
                sbSQL.AppendLine("where");
                // Unlike the first overload, SPOT tenors and USD are not excluded here.
                sbSQL.AppendLine(" AD.ActivationFlag = 1 AND AD.TypeMarket = 'FX' AND AD.TypeAsset = 'FX' ");
                // The tenor ordering is the same one used elsewhere in this class: currency first,
                // then ON, TN/D, W, M, Y and others, then the numeric part scaled by 7 for W and
                // 12 for Y.
                sbSQL.AppendLine(" ORDER BY AD.Code,Case Right(YCTenorCode, 1) WHEN 'N' THEN (CASE WHEN LEFT(YCTenorCode,1)='O' THEN 1 ELSE 2 END) WHEN 'D' THEN 2 WHEN 'W' THEN 3 WHEN 'M' ");
                sbSQL.AppendLine(" THEN 4 WHEN 'Y' THEN 5 ELSE 6 END, Case Right(YCTenorCode, 1) WHEN 'D'  ");
                sbSQL.AppendLine(" THEN LEFT(RTRIM(YCTenorCode), LEN(RTRIM(YCTenorCode)) -1) WHEN 'W'  ");
                sbSQL.AppendLine(" THEN 7*LEFT(RTRIM(YCTenorCode), LEN(RTRIM(YCTenorCode)) -1) WHEN 'M'  ");
                sbSQL.AppendLine(" THEN LEFT(RTRIM(YCTenorCode), LEN(RTRIM(YCTenorCode)) -1) WHEN 'Y'  ");
                sbSQL.AppendLine(" THEN 12*LEFT(RTRIM(YCTenorCode), LEN(RTRIM(YCTenorCode)) -1) End ");

                dtMainSQL = this.oConn.GetDataTable(sbSQL.ToString());
                if (dtMainSQL.Rows.Count > 0)
                {
                    return dtMainSQL;
                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_GETCcyPair_Spreads :" + ex.Message, ex);
            }

        }
        /// <summary>
        /// Copies the current state of one RatesYieldCurve row into RatesYieldCurve_log, stamped
        /// with an action flag, an old/new flag, the user, the host IP, the server time and a
        /// per-row sequence number. The rate writer calls it with "UO" before an update and "UN"
        /// after. It returns the ExecuteSQL result, and errors are rethrown with a prefix.
        /// </summary>
        public Boolean DB_InsertINTO_RatesYieldCurve_Audit(string ID, string insertUpdateFlag, string strUserID, string strCurrentHostIPAddress)
        {
            string strSQL = "";
            Boolean blnStatus = false;
            try
            {
                IDbDataParameter[] dbParam = new IDbDataParameter[6];
               
                if (oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }

                string strMaxID = null;
                string strSequence_id = null;
                string strOldNewFlag = null;
                DataTable dtCnt = null;
              
                strSQL = "";
                // MAX is an aggregate, so this query returns exactly one row even when the row has
                // no log entries; in that case Cnt is NULL.
                strSQL = " SELECT max(RYH_Sequence_id) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve_log WITH (NOLOCK) WHERE RYH_RSR_ID= @ID";


                dtCnt = this.oConn.GetDataTable(strSQL, new IDbDataParameter[] { oConn.GetINParameter("@ID", ID, DbType.String) });

                strSequence_id = ""; 
                // An empty result would leave strSequence_id as "". The "UN" branch below would
                // then fail to convert it, so that branch relies on the single row the aggregate
                // returns.
                if (dtCnt.Rows.Count > 0)
                {
                    if (Information.IsDBNull(dtCnt.Rows[0]["Cnt"]))
                    {
                        strSequence_id = "1";
                    }
                    else if (Convert.ToInt64( dtCnt.Rows[0]["Cnt"])==0)
                    {
                      strSequence_id = "1";
                     }
                    else
                     {
                         // One above the stored maximum: 7 gives 8. With no log rows yet, or a
                         // maximum of 0, the sequence starts at "1".
                         strSequence_id = (Convert.ToInt64(dtCnt.Rows[0]["Cnt"]) + 1).ToString();

                     }
                }

                strOldNewFlag = "";
                // Maps the caller's code to the two stored flags: "I" gives I/N, "UO" gives U/O,
                // "UN" gives U/N and "D" gives D/O. Codes are trimmed before matching. An unknown
                // code is stored trimmed, with an empty old/new flag.
                if (Strings.Trim(insertUpdateFlag) == "I")
                {
                    insertUpdateFlag = "I";
                    strOldNewFlag = "N";
                }
                else if (Strings.Trim(insertUpdateFlag) == "UO")
                {
                    insertUpdateFlag = "U";
                    strOldNewFlag = "O";
                }
                else if (Strings.Trim(insertUpdateFlag) == "UN")
                {
                    insertUpdateFlag = "U";
                    strOldNewFlag = "N";
                    // "UN" rows take one less than the computed sequence so that they pair with
                    // the "UO" row written before the update. With no rows yet this gives 0; after
                    // a "UO" row written as 8 it gives 8.
                    strSequence_id = (Convert.ToInt64(strSequence_id) - 1L).ToString();
                }
                else if (Strings.Trim(insertUpdateFlag) == "D")
                {
                    insertUpdateFlag = "D";
                    strOldNewFlag = "O";
                }

                Boolean IdentitySet = this.oConn.IsIdentitySet(PELRORIO_DBN.Instance().CustomerDbName, "RatesYieldCurve_log", "AuditId");

                strSQL = "";
                // This is an INSERT ... SELECT, so the logged values are read from RatesYieldCurve
                // when the statement runs. If no row has this ID, the SELECT returns nothing and
                // nothing is logged.
                strSQL = " INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve_log " + DB_Com_Methods.WRLC() + " (";
                strSQL = strSQL + "  RYH_RSR_ID,RYH_YCCurrency,RYH_YCIndex,";
                strSQL = strSQL + " RYH_YCTenorCode,RYH_YCTenorDays,";
                strSQL = strSQL + " RYH_iudtype ,RYH_old_new_flag,RYH_audit_ip ,RYH_Sequence_id ,RYH_audit_action_at ,";
                strSQL = strSQL + " RYH_audit_action_by,RYH_YCRateMid";
                strSQL = strSQL + " )  ";
                // Only currency, index, tenor code, tenor days and YCRateMid are copied from the
                // curve row. Bid, ask, the maker columns and the discount-factor columns are not
                // recorded in the log.
                strSQL = strSQL + " ( SELECT ";

                strSQL = strSQL + "   Id,YCCurrency,YCIndex,";

                strSQL = strSQL + " YcTenorCode,YCTenorDays, @insertUpdateFlag ,@strOldNewFlag, ";
                strSQL = strSQL + " @strCurrentHostIPAddress as RYH_audit_ip , ";
                strSQL = strSQL + "@strSequence_id  ,getdate() as Audit_Action_At, @strUserID as Audit_Action_By,YCRateMid ";
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve with(nolock) ";
                // The same @ID value both selects the source row and, copied from its Id column,
                // fills RYH_RSR_ID. That is the column the sequence lookup above filters on.
                strSQL = strSQL + " WHERE ID  = @ID)";

                dbParam[0] =oConn.GetINParameter("@insertUpdateFlag", insertUpdateFlag.Trim(), DbType.String);
                dbParam[1] = oConn.GetINParameter("@strOldNewFlag", strOldNewFlag.Trim(), DbType.String);
                dbParam[2] = oConn.GetINParameter("@strCurrentHostIPAddress", strCurrentHostIPAddress, DbType.String);
                dbParam[3] = oConn.GetINParameter("@strUserID", strUserID, DbType.String);
                dbParam[4] = oConn.GetINParameter("@ID", ID, DbType.String);
                dbParam[5] = oConn.GetINParameter("@strSequence_id", strSequence_id, DbType.String);

               

                // The result is whatever ExecuteSQL reports for the INSERT. The rate writer
                // ignores the return value of this method, so a failed audit write does not stop
                // the update.
                if (this.oConn.ExecuteSQL(strSQL, dbParam))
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
                throw new Exception("Error occurred at DB_InsertINTO_RatesYieldCurve_Audit :" + ex.Message, ex);

            }
        }

    }
}
