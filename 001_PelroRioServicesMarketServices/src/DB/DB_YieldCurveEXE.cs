/*
 * Builds and runs SQL against the common, rates and definition databases to keep a yield curve
 * table of money market rates per currency and tenor, to read the tenor lists stored as
 * Common_Data entries, and to log changes to a rates history table and an audit log. Each method
 * puts a database accessor into the shared oDBAccess field when that field is null, builds its
 * statement in the shared strSQL builder, binds user values as named parameters, and returns a
 * DataTable or a success flag. Writers open a transaction on the accessor and commit only when
 * their statements report success; otherwise they roll back. Most methods clear both fields in a
 * finally block, so the next call gets a fresh accessor. The audit writer leaves them set, which
 * lets the yield curve insert run it inside its own open transaction. Tenor codes are usually
 * ordered by their last letter and numeric prefix, so day and week tenors come before month and
 * year tenors.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.MarketServices.DataContract;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.MarketServices.DB
{
    /// <summary>
    /// Every method reads and writes the two fields below, so an instance must not run two calls at
    /// once. The finally block of one call would null the accessor that another call is still
    /// using.
    /// </summary>
    [Serializable]
    internal class DB_YieldCurveEXE
    {
        #region Private member variables
        /// <summary>
        /// Holds the statement being built. Methods replace it with a new builder before each
        /// statement and set it to null when they finish.
        /// </summary>
        private StringBuilder strSQL;
        /// <summary>
        /// Holds the accessor for the current call. A method creates one for its home database only
        /// when this field is null. A caller that already holds an accessor therefore has it, and
        /// its open transaction, reused by the method it calls.
        /// </summary>
        private IFINIQDBAccess oDBAccess;
        #endregion

        /// <summary>
        /// DB_Check_For_Common_Data
        /// </summary>
        /// <param name="Condition"></param>
        /// <returns></returns>
        public DataTable DB_Check_For_Common_Data(Boolean Condition, string strYield_Curve_Diff_Common_Data_Value, string strYieldcurvetenorcodereference)
        {
            // Returns the Data_Value rows of one Common_Data list, chosen in this order. The
            // interbank soft-maturity list is used when the flag trims and upper-cases to YES or
            // Y. The default soft-maturity list is used when the tenor code reference is empty.
            // Otherwise the list whose Data_Type equals the reference is used.
            DataTable dTab = new DataTable("Dummy");
            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The parameter is built on every path, although only the last branch names it in
                // the text. A null reference string throws on ToString here, and the catch below
                // wraps that error.
                IDbDataParameter[] arrMISCOMParams = { oDBAccess.GetINParameter("@strYieldcurvetenorcodereference", strYieldcurvetenorcodereference.ToString(), DbType.String) };
                strSQL = new StringBuilder();
                strSQL.AppendLine(" SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data with(NOLOCK)");
                // The test trims and upper-cases, so ' yes ' and 'y' both select the interbank
                // list, and this choice takes precedence over any tenor code reference.
                if (strYield_Curve_Diff_Common_Data_Value.Trim().ToUpper() == "YES" || strYield_Curve_Diff_Common_Data_Value.Trim().ToUpper() == "Y")
                {
                    strSQL.AppendLine(" WHERE Data_Type = 'Quoted_IBRate_Soft_Maturity'");
                }
                else if (strYieldcurvetenorcodereference.ToString() == "")
                {
                    strSQL.AppendLine(" WHERE Data_Type = 'Quoted_Soft_Maturity'");
                }
                else
                {
                    // Only the list named by the reference is sorted, and it is sorted
                    // numerically. CONVERT(INT, ...) requires every Data_Value in that list to be
                    // an integer string such as '30', or SQL Server raises a conversion error. The
                    // other two lists come back in whatever order the server returns.
                    strSQL.AppendLine(" WHERE Data_Type = @strYieldcurvetenorcodereference");
                    strSQL.AppendLine(" Order by CONVERT(INT,Data_Value) ASC ");
                }
                dTab = oDBAccess.GetDataTable(strSQL.ToString(), arrMISCOMParams);
                return dTab;
            }
            catch (Exception Err)
            {
                // GetBaseException supplies the innermost message, so the caller sees the database
                // error text, while the original exception is kept as the inner exception.
                throw new Exception("Error while DB_Check_For_Common_Data : " + Err.GetBaseException().Message, Err);
            }
            finally
            {
                // Clearing both fields means the next call on this instance creates a new accessor
                // for its own database instead of reusing this one.
                oDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// DB_Delete_Previous_RatesYieldCurve_Details
        /// </summary>
        /// <param name="strYield_Curve_Diff_Common_Data_Value"></param>
        /// <param name="blnSoft_Maturity_MODE"></param>
        /// <returns></returns>
        public Boolean DB_Delete_Previous_RatesYieldCurve_Details(string strYield_Curve_Diff_Common_Data_Value, Boolean blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference)
        {
            // Prunes RatesYieldCurve in one transaction. It first deletes rows whose tenor is not
            // in the configured list, then rows whose currency is not an active FX asset. It
            // returns true only when both deletes report success.
            Boolean blnStatus = false;
            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }
                IDbDataParameter[] arrMISCOMParams = { oDBAccess.GetINParameter("@strYieldcurvetenorcodereference", strYieldcurvetenorcodereference.ToString(), DbType.String) };
                strSQL = new StringBuilder();
                // The transaction opens before any statement runs, so both deletes commit or roll
                // back together.
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);
                /* Code for Deleting Existing Days  from RATES.RatesYieldCurve Table which are NOT in the 
                 COMMON..Common_Data Table*/
                if (blnSoft_Maturity_MODE == true)
                {
                    // Soft mode matches rows by YCTenorCode against a tenor code list. NOT IN
                    // against an empty subquery is true for every row, so if the chosen
                    // Common_Data list has no entries, every curve row is deleted.
                    strSQL = new StringBuilder();
                    strSQL.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve " + DB_Com_Methods.WRLC() + "");
                    strSQL.AppendLine(" WHERE YCTenorCode not in");
                    strSQL.AppendLine(" (SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH(NOLOCK)");
                    // This test is the exact string YES, with no trim or upper-casing. 'Y' or
                    // 'yes' therefore fall through to the reference checks below.
                    if (strYield_Curve_Diff_Common_Data_Value == "YES")
                    {
                        strSQL.AppendLine(" WHERE Data_Type = 'Quoted_IBRate_Soft_Maturity' )");
                    }
                    else if (strYieldcurvetenorcodereference == "")
                    {
                        strSQL.AppendLine(" WHERE Data_Type = 'Quoted_Soft_Maturity' )");
                    }
                    else
                    {
                        strSQL.AppendLine(" WHERE Data_Type = @strYieldcurvetenorcodereference )");
                    }
                }
                else //Hard Maturity Mode
                {
                    // Hard mode compares YCTenorDays with the Quoted_Days list. It ignores both
                    // the interbank flag and the tenor code reference; the reference parameter is
                    // still passed but does not appear in this text.
                    strSQL = new StringBuilder();
                    strSQL.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve" + DB_Com_Methods.WRLC());
                    strSQL.AppendLine(" WHERE YCTenorDays not in");
                    strSQL.AppendLine(" (SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH(NOLOCK)");
                    strSQL.AppendLine(" WHERE Data_Type = 'Quoted_Days' )");
                }
                // The currency cleanup runs only when the tenor delete succeeds. If ExecuteSQL
                // returns false here, blnStatus stays false and the whole transaction is rolled
                // back.
                if (oDBAccess.ExecuteSQL(strSQL.ToString(), arrMISCOMParams) == true)
                {
                    /* Code for Deleting Garbage CCy from RATES.RatesYieldCurve Table which are NOT in Assetdef */
                    strSQL = new StringBuilder();
                    // Removes rows for currencies that are missing from AssetDef or are not active
                    // FX assets, for example a curve row whose code has activationflag 0.
                    strSQL.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve" + DB_Com_Methods.WRLC());
                    strSQL.AppendLine(" WHERE YCCurrency NOT IN ");
                    strSQL.AppendLine(" ( SELECT Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef WITH(NOLOCK)");
                    strSQL.AppendLine(" WHERE activationflag=1 AND typeasset='FX' )");
                    // This second statement takes no parameters, because its filter values are
                    // literals.
                    if (oDBAccess.ExecuteSQL(strSQL.ToString()) == true)
                    {
                        blnStatus = true;
                    }
                    else
                    {
                        blnStatus = false;
                    }
                }
                // Only a true status commits. Either false outcome, from the tenor delete or the
                // currency delete, undoes both statements.
                if (blnStatus == true)
                {
                    oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oDBAccess.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception Err)
            {
                // An exception from either delete rolls back the transaction before the error is
                // wrapped and rethrown.
                oDBAccess.RollBackTransaction(true);
                throw new Exception("Error while DB_Delete_Previous_RatesYieldCurve_Details : " + Err.GetBaseException().Message, Err);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// BRT_DB_AssetDefCcy
        /// </summary>
        /// <returns></returns>
        public DataTable BRT_DB_AssetDefCcy()
        {
            // Returns the full AssetDef rows of active FX assets that have no row in
            // RatesYieldCurve at all, sorted by code. A currency with even one curve row is left
            // out. The query runs on the definition accessor and reaches the rates table through
            // its database-qualified name.
            DataTable dTab = new DataTable("Dummy");
            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef WITH(NOLOCK) WHERE code not in (");
                strSQL.AppendLine(" SELECT YCCurrency FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve WITH(NOLOCK) ");
                strSQL.AppendLine(" ) AND activationflag=1 AND typeasset='FX'");
                strSQL.AppendLine(" ORDER BY code");
                dTab = oDBAccess.GetDataTable(strSQL.ToString());
                return dTab;
            }
            catch (Exception Err)
            {
                throw new Exception("Error while BRT_DB_AssetDefCcy : " + Err.GetBaseException().Message, Err);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// DB_Get_Missing_QuotedDays
        /// </summary>
        /// <param name="strYield_Curve_Diff_Common_Data_Value"></param>
        /// <returns></returns>
        public DataTable BRT_DB_Get_Missing_QuotedDays(string strYield_Curve_Diff_Common_Data_Value)
        {
            // Returns the tenor codes of a soft-maturity list that no RatesYieldCurve row uses for
            // any currency, sorted by tenor length.
            DataTable dTab = new DataTable("Dummy");
            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH(NOLOCK)");
                // The flag is trimmed but not upper-cased, so 'YES' and 'Y' select the interbank
                // list while 'yes' selects the default soft-maturity list. There is no tenor code
                // reference branch here.
                if (strYield_Curve_Diff_Common_Data_Value.Trim().ToString() == "YES" || strYield_Curve_Diff_Common_Data_Value.Trim().ToString() == "Y")
                {
                    strSQL.AppendLine(" WHERE Data_Type = 'Quoted_IBRate_Soft_Maturity'");
                }
                else
                {
                    strSQL.AppendLine(" WHERE Data_Type = 'Quoted_Soft_Maturity'");
                }
                strSQL.AppendLine(" AND Data_Value not in");
                strSQL.AppendLine(" (SELECT YCTenorCode FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve WITH(NOLOCK) )");
                // The first sort key groups by the last letter: D and W tenors rank 1, M and Y
                // rank 2, anything else 3. Within a group, the second key converts to a common
                // unit: days for D and W, months for M and Y. For example, 10D gives (1,10), 2W
                // gives (1,14), 6M gives (2,6) and 1Y gives (2,12), so the order is 10D, 2W, 6M,
                // 1Y.
                strSQL.AppendLine(" Order By");
                strSQL.AppendLine(" Case Right(DATA_VALUE, 1)");
                strSQL.AppendLine(" WHEN 'D' THEN 1");
                strSQL.AppendLine(" WHEN 'W' THEN 1");
                strSQL.AppendLine(" WHEN 'M' THEN 2");
                strSQL.AppendLine(" WHEN 'Y' THEN 2");
                strSQL.AppendLine(" ELSE 3 END,");
                // Because the W and Y branches multiply, SQL Server gives this CASE an integer
                // type and converts the D and M branches as well. Every D, W, M or Y code
                // therefore needs a numeric prefix. Codes with another last letter get NULL here
                // and keep only their group rank.
                strSQL.AppendLine(" Case Right(DATA_VALUE, 1)");
                strSQL.AppendLine(" WHEN 'D' THEN LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
                strSQL.AppendLine(" WHEN 'W' THEN 7*LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
                strSQL.AppendLine(" WHEN 'M' THEN LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
                strSQL.AppendLine(" WHEN 'Y' THEN 12*LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
                strSQL.AppendLine(" End");
                // Runs without parameters, because both list names are literals.
                dTab = oDBAccess.GetDataTable(strSQL.ToString());
                return dTab;
            }
            catch (Exception Err)
            {
                throw new Exception("Error while BRT_DB_Get_Missing_QuotedDays : " + Err.GetBaseException().Message, Err);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// DB_RateSet_RatesMoneyCcy
        /// </summary>
        /// <returns></returns>
        public DataTable BRT_DB_RateSet_RatesMoneyCcy()
        {
            // Returns the distinct currencies that have at least one curve row, in code order.
            DataTable dTab = new DataTable("Dummy");
            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }
                strSQL = new StringBuilder();
                strSQL.AppendLine(" SELECT Distinct YCCurrency FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve with(NOLOCK)");
                strSQL.AppendLine(" ORDER BY YCCurrency");
                dTab = oDBAccess.GetDataTable(strSQL.ToString());
                return dTab;
            }
            catch (Exception Err)
            {
                throw new Exception("Error while BRT_DB_RateSet_RatesMoneyCcy : " + Err.GetBaseException().Message, Err);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// BRT_DB_GetQuotedDays_ALL
        /// </summary>
        /// <param name="strYield_Curve_Diff_Common_Data_Value"></param>
        /// <returns></returns>
        public DataTable BRT_DB_GetQuotedDays_ALL(string strYield_Curve_Diff_Common_Data_Value, string strYieldcurvetenorcodereference)
        {
            // Selects a whole Common_Data list with the same three-way choice as
            // DB_Check_For_Common_Data. The difference is that the flag is trimmed but not
            // upper-cased, and every branch uses the tenor-length ordering rather than an integer
            // sort.
            DataTable dTab = new DataTable("Dummy");
            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] arrMISCOMParams = { oDBAccess.GetINParameter("@strYieldcurvetenorcodereference", strYieldcurvetenorcodereference.ToString(), DbType.String) };
                strSQL = new StringBuilder();
                strSQL.AppendLine(" SELECT  Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data with(NOLOCK)");
                if (strYield_Curve_Diff_Common_Data_Value.ToString().Trim() == "YES" || strYield_Curve_Diff_Common_Data_Value.ToString().Trim() == "Y")
                {
                    strSQL.AppendLine(" WHERE Data_Type = 'Quoted_IBRate_Soft_Maturity'");
                }
                else if (strYieldcurvetenorcodereference.ToString() == "")
                {
                    strSQL.AppendLine(" WHERE Data_Type = 'Quoted_Soft_Maturity'");
                }
                else
                {
                    strSQL.AppendLine(" WHERE Data_Type = @strYieldcurvetenorcodereference");
                }
                // This ordering applies to all three lists, so a list named by the reference is
                // also ranked by last letter and prefix.
                strSQL.AppendLine(" ORDER BY ");
                strSQL.AppendLine(" Case Right(DATA_VALUE, 1)");
                strSQL.AppendLine(" WHEN 'D' THEN 1");
                strSQL.AppendLine(" WHEN 'W' THEN 1");
                strSQL.AppendLine(" WHEN 'M' THEN 2");
                strSQL.AppendLine(" WHEN 'Y' THEN 2");
                strSQL.AppendLine(" ELSE 3 END,");
                strSQL.AppendLine(" Case Right(DATA_VALUE, 1)");
                strSQL.AppendLine(" WHEN 'D' THEN LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
                strSQL.AppendLine(" WHEN 'W' THEN 7*LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
                strSQL.AppendLine(" WHEN 'M' THEN LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
                strSQL.AppendLine(" WHEN 'Y' THEN 12*LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
                strSQL.AppendLine(" End");

                dTab = oDBAccess.GetDataTable(strSQL.ToString(), arrMISCOMParams);
                return dTab;
            }
            catch (Exception Err)
            {
                throw new Exception("Error while BRT_DB_RateSet_RatesMoneyCcy : " + Err.GetBaseException().Message, Err);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// BRT_DB_InsertMissingCcy_In_Rateset_RatesMoney
        /// </summary>
        /// <returns></returns>
        public Boolean BRT_DB_InsertMissingCcy_In_Rateset_RatesMoney(string I_strCcy, string I_Data_Value, DateTime currentDateTime)
        {
            // Inserts a master curve row for one currency and tenor code, unless a row for that
            // currency already holds the next ID. It then commits or rolls back on the accessor.
            DataTable dTab = new DataTable("Dummy");
            string strStatus = string.Empty;
            string strResult = string.Empty;
            int SalesId = 0;
            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }
                IDbDataParameter[] arrMISCOMParams = { oDBAccess.GetINParameter("@I_strCcy", I_strCcy, DbType.String)
                                                       ,oDBAccess.GetINParameter("@I_Data_Value", I_Data_Value, DbType.String)
                                                       ,oDBAccess.GetINParameter("@currentDateTime", currentDateTime.ToString(), DbType.DateTime)
                                                     };
                strSQL = new StringBuilder();
                // The next ID is read as max(ID)+1 through ExecuteStringScalar, with "0" as its
                // second argument. A parsed 0 is raised to 1, so the checked ID is never 0.
                // Int32.Parse throws on a non-numeric result, and the catch wraps that error.
                strSQL.AppendLine("select max(ID)+1 as SalesId from " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve");
                SalesId = Int32.Parse(oDBAccess.ExecuteStringScalar(strSQL.ToString(), "0"));
                if (SalesId == 0)
                {
                    SalesId = 1;
                }
                string strCurrentDateTimePrm = currentDateTime.ToString("dd-MMM-yyyy HH:mm:ss");
                string strCurrentDateTime = currentDateTime.ToString("dd-MMM-yyyy HH:mm:ss");
                strSQL = new StringBuilder();
                strSQL.AppendLine(" SELECT *");
                strSQL.AppendLine(" FROM ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve with(NOLOCK)");
                strSQL.AppendLine(" WHERE");
                // upper() applies only to the column. The @I_strCcy value is compared as passed,
                // so a lower-case argument such as 'usd' never matches.
                strSQL.AppendLine(" upper(YCCurrency) = @I_strCcy");
                // SalesId is an int computed above, so it is concatenated into the text rather
                // than bound as a parameter.
                strSQL.AppendLine(" AND ID = " + SalesId + "");
                dTab = oDBAccess.GetDataTable(strSQL.ToString(), arrMISCOMParams);
                // These slots are filled only when the existence check finds no row.
                IDbDataParameter[] arrMISCOMParams1 = new IDbDataParameter[3];
                if (dTab.Rows.Count <= 0)//If Data Not exists In Table
                {
                    arrMISCOMParams1[0] = oDBAccess.GetINParameter("@I_strCcy", I_strCcy, DbType.String);
                    arrMISCOMParams1[1] = oDBAccess.GetINParameter("@I_Data_Value", I_Data_Value, DbType.String);
                    arrMISCOMParams1[2] = oDBAccess.GetINParameter("@currentDateTime", currentDateTime.ToString(), DbType.DateTime);
                    strSQL = new StringBuilder();
                    // The INSERT lists no ID column; SalesId is used only by the existence check
                    // above.
                    strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve " + DB_Com_Methods.WRLC() + " (");
                    strSQL.AppendLine(" YCIndex");
                    strSQL.AppendLine(", YCMasterCurveYN ,");
                    strSQL.AppendLine(" YCTenorCode");
                    strSQL.AppendLine(", YCCurrency)");
                    strSQL.AppendLine(" Values (");
                    // The index is assembled in SQL from the two parameters, so currency 'GBP' and
                    // tenor '1Y' give 'GBP - 1Y'. YCMasterCurveYN is fixed at 'Y'.
                    strSQL.AppendLine(" @I_strCcy + ' - ' + @I_Data_Value ");
                    strSQL.AppendLine(", 'Y' ,");
                    strSQL.AppendLine(" @I_Data_Value");
                    strSQL.AppendLine(", @I_strCcy)");
                }
                if (oDBAccess.ExecuteSQL(strSQL.ToString(), arrMISCOMParams1))
                {
                    // The outcome is carried as the strings "true" and "false" and compared below;
                    // only "true" leads to a commit and a true return.
                    strStatus = "true";
                }
                else
                {
                    strStatus = "false";
                }
                if (strStatus == "true")
                {
                    oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oDBAccess.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception Err)
            {
                throw new Exception("Error while BRT_DB_InsertMissingCcy_In_Rateset_RatesMoney : " + Err.GetBaseException().Message, Err);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// DB_GetQuotedDays_YieldCurve
        /// </summary>
        /// <param name="blnSoft_Maturity_MODE"></param>
        /// <returns></returns>
        public DataTable DB_GetQuotedDays_YieldCurve(Boolean blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference)
        {
            // Soft mode reads the default soft-maturity list when the reference is empty,
            // otherwise the list named by the reference, and sorts by tenor length. Hard mode
            // reads Quoted_Days and sorts by integer value. There is no interbank branch here.
            DataTable dTab = new DataTable("Dummy");
            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] arrMISCOMParams = { oDBAccess.GetINParameter("@strYieldcurvetenorcodereference", strYieldcurvetenorcodereference.ToString(), DbType.String) };
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data with(Nolock)");
                // When the mode is true, the reference chooses between lists. When it is false,
                // the reference is ignored and Quoted_Days is read.
                if (blnSoft_Maturity_MODE == true)
                {
                    if (strYieldcurvetenorcodereference == "")
                    {
                        strSQL.AppendLine(" WHERE Data_Type = 'Quoted_Soft_Maturity'");
                    }
                    else
                    {
                        strSQL.AppendLine(" WHERE Data_Type = @strYieldcurvetenorcodereference");
                    }
                }
                else if (blnSoft_Maturity_MODE == false)
                {
                    strSQL.AppendLine(" WHERE Data_Type = 'Quoted_Days' ");
                }
                if (blnSoft_Maturity_MODE == true)
                {
                    strSQL.AppendLine(" ORDER BY ");
                    strSQL.AppendLine(" Case Right(DATA_VALUE, 1)");
                    strSQL.AppendLine(" WHEN 'D' THEN 1");
                    strSQL.AppendLine(" WHEN 'W' THEN 1");
                    strSQL.AppendLine(" WHEN 'M' THEN 2");
                    strSQL.AppendLine(" WHEN 'Y' THEN 2");
                    strSQL.AppendLine(" ELSE 3 END,");
                    strSQL.AppendLine(" Case Right(DATA_VALUE, 1)");
                    strSQL.AppendLine(" WHEN 'D' THEN LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
                    strSQL.AppendLine(" WHEN 'W' THEN 7*LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
                    strSQL.AppendLine(" WHEN 'M' THEN LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
                    strSQL.AppendLine(" WHEN 'Y' THEN 12*LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
                    strSQL.AppendLine(" End");
                }
                else if (blnSoft_Maturity_MODE == false)
                {
                    // An integer sort gives 7, 30, 180 rather than the text order 180, 30, 7.
                    // Every Quoted_Days value must convert to an integer, or SQL Server raises an
                    // error.
                    strSQL.AppendLine(" ORDER BY convert(integer,Data_Value )");
                }
                dTab = oDBAccess.GetDataTable(strSQL.ToString(), arrMISCOMParams);
                return dTab;
            }
            catch (Exception Err)
            {
                throw new Exception("Error while DB_GetQuotedDays_YieldCurve : " + Err.GetBaseException().Message, Err);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// DB_GetQuotedDays_UpdateDayCount
        /// </summary>
        /// <param name="blnSoft_Maturity_MODE"></param>
        /// <returns></returns>
        public DataTable DB_GetQuotedDays_UpdateDayCount(Boolean blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference)
        {
            // Chooses the list the same way as DB_GetQuotedDays_YieldCurve, but the ordering is
            // decided afterwards by the reference alone, not by the mode argument.
            DataTable dTab = new DataTable("Dummy");
            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] arrMISCOMParams = { oDBAccess.GetINParameter("@strYieldcurvetenorcodereference", strYieldcurvetenorcodereference.ToString(), DbType.String) };
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data with(Nolock)");
                if (blnSoft_Maturity_MODE == true)
                {
                    if (strYieldcurvetenorcodereference == "")
                    {
                        strSQL.AppendLine(" WHERE Data_Type = 'Quoted_Soft_Maturity'");
                    }
                    else
                    {
                        strSQL.AppendLine(" WHERE Data_Type = @strYieldcurvetenorcodereference");
                    }
                }
                else if (blnSoft_Maturity_MODE == false)
                {
                    strSQL.AppendLine(" WHERE Data_Type = 'Quoted_Days' ");
                }
                // The mode is overwritten after the WHERE clause is built. An empty reference
                // selects the tenor-code ordering; a non-empty one selects the integer ordering.
                // So mode false with an empty reference sorts Quoted_Days by the tenor-code rules,
                // and mode true with a reference sorts that list with convert(integer).
                if (strYieldcurvetenorcodereference == "")
                {
                    blnSoft_Maturity_MODE = true;
                }
                else
                {
                    blnSoft_Maturity_MODE = false;
                }
               
                if (blnSoft_Maturity_MODE == true)
                {
                    // This ordering adds a rank for codes ending in N, placed before the day
                    // group. A first letter O ranks 1, T ranks 2, S ranks 3, and any other letter
                    // 4. Then D ranks 5, W 6, M 7, Y 8 and all others 9. Because D and W are
                    // separate ranks here, 30D (5,30) comes before 1W (6,7).
                    strSQL.AppendLine(" ORDER BY ");
                    strSQL.AppendLine(" Case Right(DATA_VALUE, 1)");
                    strSQL.AppendLine(" WHEN 'N' THEN (CASE WHEN LEFT(DATA_VALUE,1)='O' THEN 1 WHEN LEFT(DATA_VALUE,1)='T' THEN 2 WHEN LEFT(DATA_VALUE,1)='S' THEN 3 ELSE 4 END)");
                    strSQL.AppendLine(" WHEN 'D' THEN 5");
                    strSQL.AppendLine(" WHEN 'W' THEN 6");
                    strSQL.AppendLine(" WHEN 'M' THEN 7");
                    strSQL.AppendLine(" WHEN 'Y' THEN 8");
                    strSQL.AppendLine(" ELSE 9 END,");
                    // Codes ending in N get NULL as their second key, so among themselves they are
                    // ordered only by the first-letter rank.
                    strSQL.AppendLine(" Case Right(DATA_VALUE, 1)");
                    strSQL.AppendLine(" WHEN 'D' THEN LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
                    strSQL.AppendLine(" WHEN 'W' THEN 7*LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
                    strSQL.AppendLine(" WHEN 'M' THEN LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
                    strSQL.AppendLine(" WHEN 'Y' THEN 12*LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
                    strSQL.AppendLine(" End");
                }
                else if (blnSoft_Maturity_MODE == false)
                {
                    strSQL.AppendLine(" ORDER BY convert(integer,Data_Value )");
                }
                dTab = oDBAccess.GetDataTable(strSQL.ToString(), arrMISCOMParams);
                return dTab;
            }
            catch (Exception Err)
            {
                throw new Exception("Error while DB_GetQuotedDays_UpdateDayCount : " + Err.GetBaseException().Message, Err);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// DB_GETCcyPairSpreads
        /// </summary>
        /// <param name="blnMultiEntityFlag"></param>
        /// <param name="blnSoft_Maturity_MODE"></param>
        /// <returns></returns>
        public DataTable DB_GETCcyPairSpreads(Boolean blnMultiEntityFlag, Boolean blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference)
        {
            // Returns one row per active non-metal FX asset and curve tenor, with the mid rate as
            // Interbank_MMRate plus the update user and time. The LEFT OUTER JOIN keeps currencies
            // that have no curve rows; each such currency comes back once with NULL curve columns.
            DataTable dTab = new DataTable("Dummy");
            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                strSQL = new StringBuilder();
                // This single-entity layout reads RatesYieldCurve. The other branch reads
                // RatesetYieldCurve and adds the rate set name and ID.
                if (blnMultiEntityFlag == false)//Use this when complete Entity factor is off
                {
                    strSQL.AppendLine(" select");
                    strSQL.AppendLine(" RYC.ID,");
                    strSQL.AppendLine(" AD.Code  AS Currency,");
                    strSQL.AppendLine(" RYC.YCTenorCode,");/* If you add the  YCTenorCode alias Name must be used as Tenor other wise it gives error in C#.*/
                    strSQL.AppendLine(" RYC.YCTenorDays AS TenorDays,");
                    if (blnSoft_Maturity_MODE == true)
                    {
                        strSQL.AppendLine(" RYC.YCTenorCode,");
                    }
                    strSQL.AppendLine(" RYC.YCRateMid AS Interbank_MMRate");
                    strSQL.AppendLine(" ,UpdatedBy as UpdatedBy ");
                    strSQL.AppendLine(" ,UpdatedAt as UpdatedAt ");
                    // The query runs on the definition accessor but reaches RatesYieldCurve by its
                    // database-qualified name, so both databases must live on the same server.
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD " + DB_Com_Methods.WNLC() + " LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve RYC " + DB_Com_Methods.WNLC() + "");
                    strSQL.AppendLine(" ON AD.Code = RYC.YCCurrency");
                    strSQL.AppendLine(" Where AD.ActivationFlag = 1");
                    strSQL.AppendLine(" AND AD.TypeMarket = 'FX'");
                    strSQL.AppendLine(" AND AD.TypeAsset = 'FX'");

                    // <> 'Metal' also drops assets whose Misc1 is NULL, because a comparison with
                    // NULL is never true. Metal assets are returned by
                    // DB_GETCcyPairSpreads_Commodity instead.
                    strSQL.AppendLine(" AND AD.Misc1 <> 'Metal'");
                    // The mode argument is overwritten here. It shaped only the column list above;
                    // the ordering follows whether the reference is empty.
                    if (strYieldcurvetenorcodereference == "")
                    {
                        blnSoft_Maturity_MODE = true;
                    }
                    else
                    {
                        blnSoft_Maturity_MODE = false;
                    }
                    if (blnSoft_Maturity_MODE == true)
                    {
                        // Rows sort by currency first, then by tenor using the D/W before M/Y
                        // grouping. For one currency, 1W therefore comes before 1M.
                        strSQL.AppendLine(" ORDER BY AD.Code,Case Right(YCTenorCode, 1) WHEN 'D' THEN 1 WHEN 'W' THEN 1 WHEN 'M' ");
                        strSQL.AppendLine(" THEN 2 WHEN 'Y' THEN 2 ELSE 3 END, Case Right(YCTenorCode, 1) WHEN 'D' ");
                        strSQL.AppendLine(" THEN LEFT(RTRIM(YCTenorCode), LEN(RTRIM(YCTenorCode)) -1) WHEN 'W' ");
                        strSQL.AppendLine(" THEN 7*LEFT(RTRIM(YCTenorCode), LEN(RTRIM(YCTenorCode)) -1) WHEN 'M' ");
                        strSQL.AppendLine(" THEN LEFT(RTRIM(YCTenorCode), LEN(RTRIM(YCTenorCode)) -1) WHEN 'Y' ");
                        strSQL.AppendLine(" THEN 12*LEFT(RTRIM(YCTenorCode), LEN(RTRIM(YCTenorCode)) -1) End");
                    }
                    else if (blnSoft_Maturity_MODE == false)
                    {
                        // convert(int, ...) orders tenor days numerically within each currency, so
                        // 7 precedes 30.
                        strSQL.AppendLine(" ORDER BY AD.Code,convert(int,RYC.YCTenorDays)");
                    }
                    // When the earlier keys tie, the most recently updated row comes first.
                    strSQL.AppendLine(" , RYC.UpdatedAt DESC");
                }
                else//Use this when complete Entity factor is on
                {

                    // Rate set curve rows are ordered by currency and numeric tenor days only; the
                    // soft-maturity flag and the reference have no effect on this branch.
                    strSQL = new StringBuilder();
                    strSQL.AppendLine(" select");
                    strSQL.AppendLine(" RYC.ID,");
                    // The rate set name and ID are returned so that rows with the same currency
                    // and tenor from different rate sets can be told apart.
                    strSQL.AppendLine(" RYC.RYCRateSetName, RYC.RYCRateSetID,");
                    strSQL.AppendLine(" AD.Code  AS Currency,");
                    strSQL.AppendLine(" RYC.RYCTenorCode,");
                    strSQL.AppendLine(" RYC.RYCTenorDays AS TenorDays,");
                    strSQL.AppendLine(" RYC.RYCRateMid AS Interbank_MMRate");
                    strSQL.AppendLine(" ,UpdatedBy as UpdatedBy ");
                    strSQL.AppendLine(" ,UpdatedAt as UpdatedAt ");
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD WITH(NOLOCK) LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesetYieldCurve RYC WITH(NOLOCK) ");
                    strSQL.AppendLine(" ON AD.Code = RYC.RYCCurrency");
                    strSQL.AppendLine(" Where AD.ActivationFlag = 1");
                    strSQL.AppendLine(" AND AD.TypeMarket = 'FX'");
                    strSQL.AppendLine(" AND AD.TypeAsset = 'FX'");
                    strSQL.AppendLine(" AND AD.Misc1 <> 'Metal'");
                    strSQL.AppendLine(" ORDER BY AD.Code,convert(int,RYC.RYCTenorDays)");
                    strSQL.AppendLine(" ,RYC.UpdatedAt DESC");
                }
                dTab = oDBAccess.GetDataTable(strSQL.ToString());
                return oDBAccess.GetDataTable(strSQL.ToString());
            }
            catch (Exception Err)
            {
                throw new Exception("Error while DB_GETCcyPairSpreads   : " + Err.GetBaseException().Message, Err);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// DB_GETCcyPairSpreads_Commodity
        /// </summary>
        /// <param name="blnMultiEntityFlag"></param>
        /// <param name="blnSoft_Maturity_MODE"></param>
        /// <param name="strYieldcurvetenorcodereference"></param>
        /// <returns></returns>
        public DataTable DB_GETCcyPairSpreads_Commodity(Boolean blnMultiEntityFlag, Boolean blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference)
        {
            // Mirrors DB_GETCcyPairSpreads for metal assets. The queries are the same except that
            // Misc1 must equal 'Metal'.
            DataTable dTab = new DataTable("Dummy");
            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                strSQL = new StringBuilder();
                if (blnMultiEntityFlag == false)//Use this when complete Entity factor is off
                {
                    strSQL.AppendLine(" select");
                    strSQL.AppendLine(" RYC.ID,");
                    strSQL.AppendLine(" AD.Code  AS Currency,");
                    strSQL.AppendLine(" RYC.YCTenorCode,");/* If you add the  YCTenorCode alias Name must be used as Tenor other wise it gives error in C#.*/
                    strSQL.AppendLine(" RYC.YCTenorDays AS TenorDays,");
                    if (blnSoft_Maturity_MODE == true)
                    {
                        strSQL.AppendLine(" RYC.YCTenorCode,");
                    }
                    strSQL.AppendLine(" RYC.YCRateMid AS Interbank_MMRate");
                    strSQL.AppendLine(" ,UpdatedBy as UpdatedBy ");
                    strSQL.AppendLine(" ,UpdatedAt as UpdatedAt ");
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD " + DB_Com_Methods.WNLC() + " LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve RYC " + DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" ON AD.Code = RYC.YCCurrency");
                    strSQL.AppendLine(" Where AD.ActivationFlag = 1");
                    strSQL.AppendLine(" AND AD.TypeMarket = 'FX'");
                    strSQL.AppendLine(" AND AD.TypeAsset = 'FX'");

                    // Equality keeps only assets marked as metal; rows with a NULL Misc1 are
                    // excluded here too.
                    strSQL.AppendLine(" AND AD.Misc1 = 'Metal'");
                    if (strYieldcurvetenorcodereference == "")
                    {
                        blnSoft_Maturity_MODE = true;
                    }
                    else
                    {
                        blnSoft_Maturity_MODE = false;
                    }
                    // The ordering again depends only on whether the reference is empty, not on
                    // the mode passed in.
                    if (blnSoft_Maturity_MODE == true)
                    {
                        strSQL.AppendLine(" ORDER BY AD.Code,Case Right(YCTenorCode, 1) WHEN 'D' THEN 1 WHEN 'W' THEN 1 WHEN 'M' ");
                        strSQL.AppendLine(" THEN 2 WHEN 'Y' THEN 2 ELSE 3 END, Case Right(YCTenorCode, 1) WHEN 'D' ");
                        strSQL.AppendLine(" THEN LEFT(RTRIM(YCTenorCode), LEN(RTRIM(YCTenorCode)) -1) WHEN 'W' ");
                        strSQL.AppendLine(" THEN 7*LEFT(RTRIM(YCTenorCode), LEN(RTRIM(YCTenorCode)) -1) WHEN 'M' ");
                        strSQL.AppendLine(" THEN LEFT(RTRIM(YCTenorCode), LEN(RTRIM(YCTenorCode)) -1) WHEN 'Y' ");
                        strSQL.AppendLine(" THEN 12*LEFT(RTRIM(YCTenorCode), LEN(RTRIM(YCTenorCode)) -1) End");
                    }
                    else if (blnSoft_Maturity_MODE == false)
                    {
                        strSQL.AppendLine(" ORDER BY AD.Code,convert(int,RYC.YCTenorDays)");
                    }
                    strSQL.AppendLine(" , RYC.UpdatedAt DESC");
                }
                else//Use this when complete Entity factor is on
                {

                    strSQL = new StringBuilder();
                    strSQL.AppendLine(" select");
                    strSQL.AppendLine(" RYC.ID,");
                    strSQL.AppendLine(" RYC.RYCRateSetName, RYC.RYCRateSetID,");
                    strSQL.AppendLine(" AD.Code  AS Currency,");
                    strSQL.AppendLine(" RYC.RYCTenorCode,");
                    strSQL.AppendLine(" RYC.RYCTenorDays AS TenorDays,");
                    strSQL.AppendLine(" RYC.RYCRateMid AS Interbank_MMRate");
                    strSQL.AppendLine(" ,UpdatedBy as UpdatedBy ");
                    strSQL.AppendLine(" ,UpdatedAt as UpdatedAt ");
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD WITH(NOLOCK) LEFT OUTER JOIN " + PELRORIO_DBN.Instance().RatesDBName + "..RatesetYieldCurve RYC WITH(NOLOCK)");
                    strSQL.AppendLine(" ON AD.Code = RYC.RYCCurrency");
                    strSQL.AppendLine(" Where AD.ActivationFlag = 1");
                    strSQL.AppendLine(" AND AD.TypeMarket = 'FX'");
                    strSQL.AppendLine(" AND AD.TypeAsset = 'FX'");
                    strSQL.AppendLine(" AND AD.Misc1 = 'Metal'");
                    strSQL.AppendLine(" ORDER BY AD.Code,convert(int,RYC.RYCTenorDays)");
                    strSQL.AppendLine(" ,RYC.UpdatedAt DESC");
                }
                dTab = oDBAccess.GetDataTable(strSQL.ToString());
                return oDBAccess.GetDataTable(strSQL.ToString());
            }
            catch (Exception Err)
            {
                throw new Exception("Error while DB_GETCcyPairSpreads_Commodity   : " + Err.GetBaseException().Message, Err);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// DB_CcyCodeCount
        /// </summary>
        /// <returns></returns>
        public DataTable BRT_DB_CcyCodeCount()
        {
            // Lists each active FX asset code once. The LEFT OUTER JOIN keeps codes without curve
            // rows, and GROUP BY collapses codes with several curve rows, so the code list is the
            // same whether or not rates exist. Metal assets are not filtered out.
            DataTable dTab = new DataTable("Dummy");
            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                strSQL = new StringBuilder();
                strSQL.AppendLine(" select  CODE  from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD with(NOLOCK) LEFT OUTER JOIN ");
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve RYC with(NOLOCK) ON AD.Code = RYC.YCCurrency ");
                strSQL.AppendLine(" Where AD.ActivationFlag = 1 AND AD.TypeMarket = 'FX' AND AD.TypeAsset = 'FX' ");
                strSQL.AppendLine(" GROUP BY CODE");
                dTab = oDBAccess.GetDataTable(strSQL.ToString());
                return dTab;
            }
            catch (Exception Err)
            {
                throw new Exception("Error while BRT_DB_CcyCodeCount : " + Err.GetBaseException().Message, Err);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// DB_InsertIN_MMHistoy
        /// </summary>
        /// <param name="strCCy"></param>
        /// <param name="strMaturity"></param>
        /// <param name="strRate"></param>
        /// <param name="currentDateTime"></param>
        /// <returns></returns>
        public Boolean DB_InsertIN_MMHistoy(string strCCy, string strMaturity, string strRate, DateTime currentDateTime)
        {
            // Appends one row to MM_Rates_History in its own transaction. The row gets an ID one
            // above the current maximum and a time stamp formatted as text.
            int intMax;
            Boolean blnStatus = false;
            DataTable dTab = new DataTable("Dummy");
            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }
                strSQL = new StringBuilder();
                strSQL.AppendLine("select max(MMRH_ID)+1 as MMRH_ID from " + PELRORIO_DBN.Instance().RatesDBName + "..MM_Rates_History with (NOLOCK)");
                // As in the curve insert above, a parsed 0 is raised to 1, and Int32.Parse throws
                // on a non-numeric scalar.
                intMax = Int32.Parse(oDBAccess.ExecuteStringScalar(strSQL.ToString(), "0"));
                if (intMax == 0)
                {
                    intMax = 1;
                }
                // MoneyDate is sent as a string in the dd-MMM-yyyy HH:mm:ss pattern. The month
                // abbreviation comes from the current culture, so the database must be able to
                // read that culture's month names.
                IDbDataParameter[] arrMISCOMParams = { oDBAccess.GetINParameter("@strCCy", strCCy, DbType.String)
                                                       ,oDBAccess.GetINParameter("@strMaturity", strMaturity, DbType.String)
                                                       ,oDBAccess.GetINParameter("@strRate", strRate, DbType.String)
                                                       ,oDBAccess.GetINParameter("@MoneyDate", currentDateTime.ToString("dd-MMM-yyyy HH:mm:ss"), DbType.String)
                                                       ,oDBAccess.GetINParameter("@MMRH_ID", intMax.ToString(), DbType.Int32)
                                                     };
                // The transaction covers only the insert; the ID was read just before it opened.
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);
                strSQL = new StringBuilder();
                strSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..MM_Rates_History " + DB_Com_Methods.WRLC() + " (");
                // MMRH_Soft_Maturity receives the maturity argument in whatever form it has.
                // DB_Display_History filters on this column in soft mode.
                strSQL.AppendLine(" MMRH_ID,MMRH_Currency,MMRH_Soft_Maturity,MMRH_Rate,MMRH_Time_Stamp)");
                strSQL.AppendLine(" Values (");
                strSQL.AppendLine("@MMRH_ID");
                strSQL.AppendLine(", @strCCy,");
                strSQL.AppendLine(" @strMaturity");
                strRate = strRate.ToString().Replace(",", "");
                strSQL.AppendLine(", @strRate , @MoneyDate)");
                if (oDBAccess.ExecuteSQL(strSQL.ToString(), arrMISCOMParams))
                {
                    blnStatus = true;
                }
                else
                {
                    blnStatus = false;
                }
                if (blnStatus == true)
                {
                    oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oDBAccess.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception Err)
            {
                // An exception rolls back the insert before the wrapped error is rethrown.
                oDBAccess.RollBackTransaction(true);
                throw new Exception("Error while DB_InsertIN_MMHistoy : " + Err.GetBaseException().Message, Err);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// DB_InsertINTO_RatesYieldCurve
        /// </summary>
        /// <param name="strCCy"></param>
        /// <param name="strMaturity"></param>
        /// <param name="strRate"></param>
        /// <param name="blnSoft_Maturity_MODE"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public Boolean DB_InsertINTO_RatesYieldCurve(string strCCy, string strMaturity, string strRate, string strYieldcurvetenorcodereference, Boolean blnSoft_Maturity_MODE, string UserID, string CurrentHostIPAddress)
        {
            // Upserts the mid rate for one currency and maturity inside one transaction. An
            // existing row is updated; otherwise a new row is inserted and an insert entry is
            // written to the audit log through the same accessor. It returns true only when the
            // write succeeds and, on the insert path, the audit succeeds too.
            Boolean blnStatus = false;
            DataTable dTab = new DataTable("Dummy");
            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }
                strSQL = new StringBuilder();
                // The transaction opens before the existence check, so the read, the write and the
                // audit entry all run under it.
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);
                strSQL.AppendLine(" SELECT *");
                strSQL.AppendLine(" FROM ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve WITH(NOLOCK)");
                strSQL.AppendLine(" WHERE");
                strSQL.AppendLine(" UPPER(YCCurrency) = @strCCy");
                // The mode argument is replaced by the reference test. An empty reference matches
                // on YCTenorCode, for example '3M'; a non-empty one matches on YCTenorDays, for
                // example '90'.
                if (strYieldcurvetenorcodereference == "")
                {
                    blnSoft_Maturity_MODE = true;
                }
                else
                {
                    blnSoft_Maturity_MODE = false;
                }
                if (blnSoft_Maturity_MODE == true)
                {
                    strSQL.AppendLine("AND  YCTenorCode = @strMaturity");
                }
                else if (blnSoft_Maturity_MODE == false)
                {
                    strSQL.AppendLine("AND  YCTenorDays = @strMaturity");
                }
                // Both values are trimmed before binding. The currency must still be upper-case to
                // match UPPER(YCCurrency).
                IDbDataParameter[] arrMISCOMParams = { oDBAccess.GetINParameter("@strCCy", strCCy.Trim(), DbType.String)
                                                       ,oDBAccess.GetINParameter("@strMaturity", strMaturity.Trim(), DbType.String)
                                                     };
                // The row count alone decides the path: one or more rows found means update, none
                // means insert.
                dTab = oDBAccess.GetDataTable(strSQL.ToString(), arrMISCOMParams);
                if (dTab.Rows.Count > 0)
                {
                    /*Update Existing Values If Already Exists */
                    strSQL = new StringBuilder();
                    strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve " + DB_Com_Methods.WRLC() + "");
                    // Commas are removed so that a thousands-separated rate such as '1,250.75' is
                    // stored as '1250.75'.
                    strRate = strRate.Replace(",", "");
                    strSQL.AppendLine(" SET YCRateMid = @strRate");
                    // YCIndex is rebuilt from the two parameters with ' - ' between them, for
                    // example 'EUR - 1M'.
                    strSQL.Append(", YCIndex = @strCCy" + "").Append(" + ' - ' + " + "").Append("@strMaturity,");
                    strSQL.AppendLine(" YCMasterCurveYN = 'Y'");
                    strSQL.AppendLine(" ,UpdatedBy = @UserID");
                    strSQL.AppendLine(" ,UpdatedAt = GETDATE()");
                    strSQL.AppendLine(" where UPPER(YCCurrency) = @strCCy");
                    if (strYieldcurvetenorcodereference == "")
                    {
                        blnSoft_Maturity_MODE = true;
                    }
                    else
                    {
                        blnSoft_Maturity_MODE = false;
                    }
                    if (blnSoft_Maturity_MODE == true)
                    {
                        strSQL.AppendLine("AND  YCTenorCode = @strMaturity");
                    }
                    else if (blnSoft_Maturity_MODE == false)
                    {
                        strSQL.AppendLine("AND  YCTenorDays = @strMaturityparsed");
                    }
                    // Restricting to the ID of the first row found above means exactly one row is
                    // updated, even if several rows share the currency and maturity.
                    strSQL.AppendLine(" AND ID =  @ID ");
                    IDbDataParameter[] arrMISCOMParams2 ={ oDBAccess.GetINParameter("@strCCy", strCCy.Trim(), DbType.String)
                                                                    ,oDBAccess.GetINParameter("@strMaturity", strMaturity.Trim(), DbType.String)
                                                                    ,oDBAccess.GetINParameter("@strRate", strRate.Trim(), DbType.String)
                                                                    ,oDBAccess.GetINParameter("@UserID", UserID, DbType.String)
                                                                    ,oDBAccess.GetINParameter("@strMaturityparsed", strMaturity.Trim(), DbType.String)
                                                                    ,oDBAccess.GetINParameter("@ID", dTab.Rows[0]["ID"].ToString(), DbType.Decimal)
                                                    };
                    // The update path writes no audit entry; only the insert path below calls the
                    // audit writer.
                    if (oDBAccess.ExecuteSQL(strSQL.ToString(), arrMISCOMParams2))
                    {
                        blnStatus = true;
                    }
                    else
                    {
                        blnStatus = false;
                    }
                    if (blnStatus == true)
                    {
                        oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                    else
                    {
                        oDBAccess.RollBackTransaction(true);
                        return false;
                    }
                }
                else//If Not exists Then Insert In Table
                {
                    // nKey is taken before the insert and passed to the audit writer as the row's
                    // ID. The audit copies the RatesYieldCurve row whose ID equals nKey, so a log
                    // row is written only when the inserted row actually received that ID.
                    int nKey = 0;
                    // Get Iterate Key Number
                    nKey = DB_Com_Methods.GetNextValue(oDBAccess, "RatesYieldCurve", "ID");
                    if (nKey == 0)
                    {
                        nKey = 1;
                    }
                    // The identity check picks one of two branches that build the same column list
                    // and values. The second branch fetches nKey again before building its text.
                    if (oDBAccess.IsIdentitySet(" " + PELRORIO_DBN.Instance().RatesDBName + "RatesYieldCurve", "ID"))
                    {
                        strSQL = new StringBuilder();
                        strSQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve " + DB_Com_Methods.WRLC());
                        strSQL.AppendLine(" (YCIndex,YCMasterCurveYN,YCCurrency,YCTenorCode,");
                        // YCTenorDays is listed only in hard mode, where the maturity is a day
                        // count; YCTenorCode receives the maturity in both modes. For example,
                        // '90' in hard mode fills both columns, while '3M' in soft mode fills only
                        // YCTenorCode.
                        if (blnSoft_Maturity_MODE == false)
                        {
                            strSQL.AppendLine(" YCTenorDays,");
                        }
                        strSQL.AppendLine(" YCRateMid) Values (");
                        if (blnSoft_Maturity_MODE == true)
                        {
                            strSQL.AppendLine("@strCCy" + " + ' - ' + " + "@strMaturity" + ",");
                        }
                        else if (blnSoft_Maturity_MODE == false)
                        {
                            strSQL.AppendLine("@strCCy" + " + ' - ' + " + "@strMaturity" + ",");
                        }
                        strSQL.AppendLine("'Y',");
                        strSQL.AppendLine("@strCCy" + ",");
                        strSQL.AppendLine("@strMaturity" + ",");

                        if (blnSoft_Maturity_MODE == false)
                        {
                            strSQL.AppendLine("@strMaturity" + ",");
                        }
                        strSQL.AppendLine("@strRate )");
                        IDbDataParameter[] arrMISCOMParams3 = { oDBAccess.GetINParameter("@strCCy", strCCy.Trim(), DbType.String)
                                                          ,oDBAccess.GetINParameter("@strMaturity", strMaturity.Trim(), DbType.String)
                                                          ,oDBAccess.GetINParameter("@strRate", strRate.Replace(",", "").Trim(), DbType.String)
                                                        };
                        // blnStatus becomes true only if both the insert and the audit succeed. An
                        // audit failure leaves it false and rolls back the inserted row.
                        if (oDBAccess.ExecuteSQL(strSQL.ToString(), arrMISCOMParams3))
                        {
                            if (DB_InsertINTO_RatesYieldCurve_Audit(nKey.ToString(), "I", CurrentHostIPAddress, UserID))
                            {
                                blnStatus = true;
                            }
                        }
                        else
                        {
                            blnStatus = false;
                        }
                        if (blnStatus == true)
                        {
                            oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                            return true;
                        }
                        else
                        {
                            oDBAccess.RollBackTransaction(true);
                            return false;
                        }
                    }
                    else
                    {
                        nKey = DB_Com_Methods.GetNextValue(oDBAccess, "RatesYieldCurve", "ID");
                        if (nKey == 0)
                        {
                            nKey = 1;
                        }
                        strSQL = new StringBuilder();
                        strSQL.Append(" Insert into " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve " + DB_Com_Methods.WRLC());
                        strSQL.Append(" ( YCIndex,YCMasterCurveYN,YCCurrency,YCTenorCode,");
                        if (blnSoft_Maturity_MODE == false)
                        {
                            strSQL.Append(" YCTenorDays,");
                        }
                        strSQL.Append(" YCRateMid) Values (");
                        if (blnSoft_Maturity_MODE == true)
                        {
                            strSQL.Append("@strCCy" + " + ' - ' + " + "@strMaturity" + ",");
                        }
                        else if (blnSoft_Maturity_MODE == false)
                        {
                            strSQL.Append("@strCCy" + " + ' - ' + " + "@strMaturity" + ",");
                        }
                        strSQL.Append("'Y',");
                        strSQL.Append("@strCCy" + ",");
                        strSQL.Append("@strMaturity" + ",");
                        if (blnSoft_Maturity_MODE == false)
                        {
                            strSQL.Append("@strMaturity" + ",");
                        }
                        strSQL.Append("@strRate)");
                        IDbDataParameter[] arrMISCOMParams1 = { oDBAccess.GetINParameter("@strCCy", strCCy.Trim(), DbType.String)
                                                          ,oDBAccess.GetINParameter("@strMaturity", strMaturity.Trim(), DbType.String)
                                                          ,oDBAccess.GetINParameter("@strRate", strRate.Replace(",", "").Trim(), DbType.String)
                                                        };
                        if (oDBAccess.ExecuteSQL(strSQL.ToString(), arrMISCOMParams1))
                        {
                            if (DB_InsertINTO_RatesYieldCurve_Audit(nKey.ToString(), "I", CurrentHostIPAddress, UserID))
                            {
                                blnStatus = true;
                            }
                        }
                        else
                        {
                            blnStatus = false;
                        }
                        if (blnStatus == true)
                        {
                            oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                            return true;
                        }
                        else
                        {
                            oDBAccess.RollBackTransaction(true);
                            return false;
                        }
                    }
                }
            }
            catch (Exception Err)
            {
                throw new Exception("Error while DB_InsertINTO_RatesYieldCurve : " + Err.GetBaseException().Message, Err);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// DB_InsertINTO_RatesYieldCurve_Audit
        /// </summary>
        /// <returns></returns>
        public Boolean DB_InsertINTO_RatesYieldCurve_Audit(string ID, string insertUpdateFlag, string CurrentHostIPAddress, string UserID)
        {
            // Copies the current RatesYieldCurve row with the given ID into RatesYieldCurve_log,
            // adding an action type, an old/new flag, the user, the IP address, the time and a
            // per-row sequence number. It returns false instead of throwing. It has no finally
            // block, so a caller's accessor and open transaction stay in place after it returns.
            string Query = "";
            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }
                // Slot 1 stays null until the action flag is normalised below; it is then replaced
                // with the @insertUpdateFlag parameter before the insert runs.
                IDbDataParameter[] arrMISCOMParams = { oDBAccess.GetINParameter("@ID", ID, DbType.String)
                                                       ,null
                                                       ,oDBAccess.GetINParameter("@CurrentHostIPAddress", CurrentHostIPAddress, DbType.String)
                                                       ,oDBAccess.GetINParameter("@UserID", UserID, DbType.String)};
                bool bIsIdentity = false;
                int nKey = 0;
                string sNoOfChanges = null;
                string sFlagOldNew = null;
                DataTable dt = null;
                Query = "";
                // The sequence is kept per curve row: this reads the highest RYH_Sequence_Id
                // already logged for this ID.
                Query = " SELECT max(RYH_Sequence_Id) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve_log WITH (NOLOCK) WHERE RYH_RSR_ID= @ID " ;
                dt = oDBAccess.GetDataTable(Query, arrMISCOMParams);
                sNoOfChanges = "";
                if (dt.Rows.Count > 0)
                {
                    // A MAX without GROUP BY always returns one row, holding NULL when the ID has
                    // no log entries. NULL or 0 starts the sequence at 1; otherwise the sequence
                    // is the maximum plus one, so 4 becomes 5.
                    if (dt.Rows[0]["Cnt"] == DBNull.Value)
                        sNoOfChanges = "1";
                    else if (Convert.ToInt32(dt.Rows[0]["Cnt"].ToString()) == 0)
                        sNoOfChanges = "1";
                    else
                        sNoOfChanges = (Convert.ToInt32(dt.Rows[0]["Cnt"].ToString()) + 1).ToString();

                }
                sFlagOldNew = "";
                if (insertUpdateFlag.Trim() == "I")
                {
                    insertUpdateFlag = "I";
                    sFlagOldNew = "N";
                }
                else if (insertUpdateFlag.Trim() == "UO")
                {
                    insertUpdateFlag = "U";
                    sFlagOldNew = "O";
                }
                else if (insertUpdateFlag.Trim() == "UN")
                {
                    insertUpdateFlag = "U";
                    sFlagOldNew = "N";
                    // The new image of an update reuses the sequence number of its old image. If
                    // UO was logged as 5, the next UN computes 6 and subtracts one, so both halves
                    // carry 5.
                    sNoOfChanges = (Convert.ToInt32(sNoOfChanges) - 1).ToString();
                }
                else if (insertUpdateFlag.Trim() == "D")
                {
                    insertUpdateFlag = "D";
                    sFlagOldNew = "O";
                }
                arrMISCOMParams[1] = oDBAccess.GetINParameter("@insertUpdateFlag", insertUpdateFlag, DbType.String);

                // Checks whether RYH_AuditId is an identity column. If it is not, the key is
                // fetched from GetNextValue and written into the text as a literal.
                bIsIdentity = oDBAccess.IsIdentitySet(PELRORIO_DBN.Instance().RatesDBName, "RatesYieldCurve_log", "RYH_AuditId");
                Query = "";
                Query = " INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve_log " + DB_Com_Methods.WRLC() + " (";
                if (!bIsIdentity)
                {
                    Query = Query + "RYH_AuditId, ";
                }
                Query = Query + "  RYH_RSR_ID ,RYH_YCIndex ,RYH_YCMasterCurveYN ,RYH_YCCurrency , ";
                Query = Query + " RYH_YCTenorCode ,RYH_YCTenorDays ,RYH_YCRateMid ,RYH_IUDType ,RYH_Old_New_Flag ,";
                Query = Query + " RYH_Audit_Action_By ,RYH_Audit_Action_At ,RYH_Sequence_Id ,RYH_Audit_Ip ";
                Query = Query + " )  ";
                Query = Query + " (";
                Query = Query + " SELECT ";
                if (!bIsIdentity)
                {
                    nKey = DB_Com_Methods.GetNextValue(oDBAccess, "RatesYieldCurve_log", "RYH_AuditId");
                    Query = Query + "'" + nKey.ToString() + "',";
                }
                Query = Query + "[ID], YCIndex ,YCMasterCurveYN ,YCCurrency ,";
                // sFlagOldNew and sNoOfChanges come from the code above rather than from the
                // caller, so they are concatenated into the text, while caller-supplied values
                // stay parameters.
                Query = Query + " YCTenorCode ,YCTenorDays ,YCRateMid ,@insertUpdateFlag, '" + sFlagOldNew + "', ";
                Query = Query + " @UserID RYH_Audit_Action_By, getdate() RYH_Audit_Action_At, ";
                Query = Query + "'" + sNoOfChanges + "',  @CurrentHostIPAddress  RYH_Audit_Ip ";
                // INSERT ... SELECT reads the live row. If no RatesYieldCurve row has this ID, the
                // select yields nothing and no log row is added.
                Query = Query + " FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve with(nolock) ";
                Query = Query + " WHERE ID  = @ID" + ")";

                if (oDBAccess.ExecuteSQL(Query, arrMISCOMParams))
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
                // Every failure, including a database error, is reported as false. The yield curve
                // insert then rolls back its transaction.
                return false;
            }
        }

        /// <summary>
        /// DB_GetQuotedDays
        /// </summary>
        /// <param name="blnSoft_Maturity_MODE"></param>
        /// <returns></returns>
        public DataTable DB_GetQuotedDays(Boolean blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference)
        {
            // Uses the same list choice and ordering as DB_GetQuotedDays_YieldCurve. Soft mode
            // uses the reference or the default soft-maturity list with the tenor-length sort;
            // hard mode uses Quoted_Days with an integer sort.
            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // A null reference throws on ToString before any query runs, and the catch wraps
                // that error.
                IDbDataParameter[] arrMISCOMParams = { oDBAccess.GetINParameter("@strYieldcurvetenorcodereference", strYieldcurvetenorcodereference.ToString(), DbType.String) };
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data with(Nolock)");
                if (blnSoft_Maturity_MODE == true)
                {
                    if (strYieldcurvetenorcodereference.ToString() == "")
                    {
                        strSQL.AppendLine(" WHERE Data_Type = 'Quoted_Soft_Maturity'");
                    }
                    else
                    {
                        strSQL.AppendLine(" WHERE Data_Type = @strYieldcurvetenorcodereference");
                    }
                }
                else if (blnSoft_Maturity_MODE == false)
                {
                    strSQL.AppendLine(" WHERE Data_Type = 'Quoted_Days'");
                }
                if (blnSoft_Maturity_MODE == true)
                {
                    strSQL.AppendLine(" ORDER BY ");
                    strSQL.AppendLine(" Case Right(DATA_VALUE, 1)");
                    strSQL.AppendLine(" WHEN 'D' THEN 1");
                    strSQL.AppendLine(" WHEN 'W' THEN 1");
                    strSQL.AppendLine(" WHEN 'M' THEN 2");
                    strSQL.AppendLine(" WHEN 'Y' THEN 2");
                    strSQL.AppendLine(" ELSE 3 END,");
                    strSQL.AppendLine(" Case Right(DATA_VALUE, 1)");
                    strSQL.AppendLine(" WHEN 'D' THEN LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
                    strSQL.AppendLine(" WHEN 'W' THEN 7*LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
                    strSQL.AppendLine(" WHEN 'M' THEN LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
                    strSQL.AppendLine(" WHEN 'Y' THEN 12*LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
                    strSQL.AppendLine(" End");
                }
                else if (blnSoft_Maturity_MODE == false)
                {
                    strSQL.AppendLine(" ORDER BY convert(integer,Data_Value )");
                }
                return oDBAccess.GetDataTable(strSQL.ToString(), arrMISCOMParams);
            }
            catch (Exception Err)
            {
                throw new Exception("Error while DB_GetQuotedDays : " + Err.GetBaseException().Message, Err);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// DB_GETCcyPair_Spreads
        /// </summary>
        /// <param name="blnSoft_Maturity_MODE"></param>
        /// <returns></returns>
        public DataTable DB_GETCcyPair_Spreads_DuringImport(Boolean blnSoft_Maturity_MODE, string g_EnableMultiEntity, string strCurrency)
        {
            // Returns the code of the active FX asset that matches strCurrency, read through the
            // definition accessor.
            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                IDbDataParameter[] arrMISCOMParams = { oDBAccess.GetINParameter("@g_EnableMultiEntity", g_EnableMultiEntity, DbType.String)
                                                        , oDBAccess.GetINParameter("@strCurrency", strCurrency, DbType.String)
                                                      };
                strSQL = new StringBuilder();
                strSQL.AppendLine(" SELECT");
                strSQL.AppendLine(" AD.Code  AS Currency");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD WITH(NOLOCK) ");
                strSQL.AppendLine(" WHERE AD.ActivationFlag = 1");
                strSQL.AppendLine(" AND AD.TypeMarket = 'FX'");
                strSQL.AppendLine(" AND AD.TypeAsset = 'FX'");
                // The IN list holds one parameter, so it acts as an equality test against the
                // whole strCurrency value.
                strSQL.AppendLine(" AND AD.Code IN (@strCurrency)");
                return oDBAccess.GetDataTable(strSQL.ToString(), arrMISCOMParams);
            }
            catch (Exception Err)
            {
                throw new Exception("Error while DB_GETCcyPair_Spreads_DuringImport : " + Err.GetBaseException().Message, Err);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// DB_Get_Entity_Rate_Details
        /// </summary>
        /// <returns></returns>
        public DataTable DB_Get_Entity_Rate_Details(string EntityID, string strLoginId)
        {
            // Returns the distinct active rate sets linked to an entity. entity_master and
            // rateset_master are joined by rate set name, and only rate sets with ActiveYN 'Y' are
            // kept.
            DataTable dTab = new DataTable("Dummy");
            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] arrMISCOMParams = { oDBAccess.GetINParameter("@EntityID", EntityID, DbType.String) };
                strSQL = new StringBuilder();
                strSQL.AppendLine(" select distinct RTM.rateset_name,RTM.rateset_id ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..rateset_master RTM WITH(NOLOCK), " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master EM WITH(NOLOCK) ");
                strSQL.AppendLine(" WHERE RTM.rateset_name=EM.rateset_name AND RTM.ActiveYN= 'Y' AND ");
                // The parameter inside IN is compared against the whole EntityID string as one
                // value.
                strSQL.AppendLine(" EM.Entity_ID in (@EntityID)");
                return oDBAccess.GetDataTable(strSQL.ToString(), arrMISCOMParams);
            }
            catch (Exception Err)
            {
                throw new Exception("Error while BRT_DB_RateSet_RatesMoneyCcy : " + Err.GetBaseException().Message, Err);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// DB_InsertTenureIN_RatesYieldCurve 
        /// </summary>
        /// <param name="arrayobj"></param>
        /// <returns></returns>
        public bool DB_InsertTenureIN_RatesYieldCurve(dtSaveDTO[] arrayobj)
        {
            // Upserts tenor day counts for a batch of currency and tenor pairs in one transaction.
            // Rows are matched by upper-cased currency and exact tenor code.
            DataTable dtRates;
            Boolean blnStatus = false;

            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }
                // ToDataTable turns the DTO array into a table whose columns are read below by the
                // names CCy, Tenor and Days.
                dtRates = DataExtendedMethods.ToDataTable<dtSaveDTO>(arrayobj);
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);
                // With an empty array the loop does not run, blnStatus stays false, and the
                // transaction is rolled back with a false return.
                for (int i = 0; i < dtRates.Rows.Count; i++)
                {
                    // Days is upper-cased before binding, so '90d' is stored as '90D'.
                    IDbDataParameter[] arrMISCOMParams = { oDBAccess.GetINParameter("@CCy", dtRates.Rows[i]["CCy"].ToString(), DbType.String)
                                                           , oDBAccess.GetINParameter("@Tenor", dtRates.Rows[i]["Tenor"].ToString(), DbType.String)
                                                           , oDBAccess.GetINParameter("@Days", dtRates.Rows[i]["Days"].ToString().ToUpper(), DbType.String)
                                                         };
                    strSQL = new StringBuilder();
                    strSQL.AppendLine(" SELECT *");
                    strSQL.AppendLine(" FROM ");
                    strSQL.AppendLine(PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve WITH(NOLOCK)");
                    strSQL.AppendLine(" WHERE");
                    strSQL.AppendLine(" UPPER(YCCurrency) = @CCy");
                    strSQL.AppendLine(" AND  YCTenorCode = @Tenor");
                    // Each pair is looked up separately inside the open transaction, so rows
                    // written earlier in the batch are part of the same unit of work.
                    DataTable dTab = oDBAccess.GetDataTable(strSQL.ToString(), arrMISCOMParams);
                    if (dTab.Rows.Count > 0)
                    {
                        /*Update Existing Values If Already Exists */
                        strSQL = new StringBuilder();
                        strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve " + DB_Com_Methods.WRLC() + "");
                        strSQL.AppendLine(" SET YCTenorDays = @Days");
                        strSQL.AppendLine(" WHERE UPPER(YCCurrency) = @CCy ");
                        strSQL.AppendLine(" AND  YCTenorCode = @Tenor ");
                        // The matched row's ID is read from the query result and concatenated into
                        // the text; only that first matching row is updated.
                        strSQL.AppendLine(" AND ID = " + dTab.Rows[0]["ID"].ToString() + "");
                        IDbDataParameter[] arrMISCOMParams2 ={ oDBAccess.GetINParameter("@CCy", dtRates.Rows[i]["CCy"].ToString(), DbType.String)
                                                              ,oDBAccess.GetINParameter("@Tenor", dtRates.Rows[i]["Tenor"].ToString(), DbType.String)
                                                              ,oDBAccess.GetINParameter("@Days", dtRates.Rows[i]["Days"].ToString().ToUpper(), DbType.String)
                                                            };
                        if (oDBAccess.ExecuteSQL(strSQL.ToString(), arrMISCOMParams2))
                        {
                            blnStatus = true;
                        }
                        else
                        {
                            blnStatus = false;
                        }
                    }
                    else//If Not exists Then Insert In Table
                    {
                        strSQL = new StringBuilder();
                        // A new row gets only days, tenor and currency; rate, index and master
                        // flag are not set here.
                        strSQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve " + DB_Com_Methods.WRLC());
                        strSQL.AppendLine(" (YCTenorDays,");
                        strSQL.AppendLine(" YCTenorCode,");
                        strSQL.AppendLine(" YCCurrency) Values (");
                        strSQL.AppendLine(" @Days,");
                        strSQL.AppendLine("@Tenor,");
                        strSQL.AppendLine("@CCy)");
                        IDbDataParameter[] arrMISCOMParams3 ={ oDBAccess.GetINParameter("@CCy", dtRates.Rows[i]["CCy"].ToString(), DbType.String)
                                                             ,oDBAccess.GetINParameter("@Tenor", dtRates.Rows[i]["Tenor"].ToString(), DbType.String)
                                                             ,oDBAccess.GetINParameter("@Days", dtRates.Rows[i]["Days"].ToString().ToUpper(), DbType.String)
                                                            };
                        if (oDBAccess.ExecuteSQL(strSQL.ToString(), arrMISCOMParams3))
                        {
                            blnStatus = true;
                        }
                        else
                        {
                            blnStatus = false;
                        }
                    }
                }
                if (blnStatus == true)
                {
                    oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oDBAccess.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception)
            {
                // Any exception rolls back the whole batch and is reported as false rather than
                // rethrown.
                oDBAccess.RollBackTransaction(true);
                return false;
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// DB_Update_YieldCurve
        /// </summary>
        /// <param name="AppUser"></param>
        /// <returns></returns>
        public bool DB_Update_YieldCurve(String AppUser)
        {
            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] arrMISCOMParams = { new SqlParameter("@AppUser", AppUser) };
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// DB_GetQuoted_Days
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataTable DB_GetQuoted_Days(Boolean condition, Boolean blnSoft_Maturity_MODE)
        {
            // Reads either the default soft-maturity list or Quoted_Days, chosen by the mode
            // alone. There is no reference or interbank choice, and the query runs without
            // parameters.
            DataTable dTab = new DataTable("Dummy");
            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data with(Nolock)");
                if (blnSoft_Maturity_MODE == true)
                {
                    strSQL.AppendLine(" WHERE Data_Type = 'Quoted_Soft_Maturity' ");
                }
                else if (blnSoft_Maturity_MODE == false)
                {
                    strSQL.AppendLine(" WHERE Data_Type = 'Quoted_Days' ");
                }
                if (blnSoft_Maturity_MODE == true)
                {
                    strSQL.AppendLine(" ORDER BY ");
                    strSQL.AppendLine(" Case Right(DATA_VALUE, 1)");
                    strSQL.AppendLine(" WHEN 'D' THEN 1");
                    strSQL.AppendLine(" WHEN 'W' THEN 1");
                    strSQL.AppendLine(" WHEN 'M' THEN 2");
                    strSQL.AppendLine(" WHEN 'Y' THEN 2");
                    strSQL.AppendLine(" ELSE 3 END,");
                    strSQL.AppendLine(" Case Right(DATA_VALUE, 1)");
                    strSQL.AppendLine(" WHEN 'D' THEN LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
                    strSQL.AppendLine(" WHEN 'W' THEN 7*LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
                    strSQL.AppendLine(" WHEN 'M' THEN LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
                    strSQL.AppendLine(" WHEN 'Y' THEN 12*LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
                    strSQL.AppendLine(" End");
                }
                else if (blnSoft_Maturity_MODE == false)
                {
                    strSQL.AppendLine(" ORDER BY convert(integer,Data_Value )");
                }
                dTab = oDBAccess.GetDataTable(strSQL.ToString());
                return dTab;
            }
            catch (Exception Err)
            {
                throw new Exception("Error while DB_GetQuoted_Days : " + Err.GetBaseException().Message, Err);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// DB_Get_CCyCount
        /// </summary>
        /// <returns></returns>
        public DataTable DB_Get_CCyCount()
        {
            // Returns a single row whose Code column holds the number of active FX asset codes,
            // metals included. The count is read under the Code alias, not as a code value.
            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                strSQL = new StringBuilder();
                strSQL.AppendLine(" select distinct count(Code) as Code from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD with(nolock)");
                strSQL.AppendLine(" WHERE AD.ActivationFlag = 1");
                strSQL.AppendLine(" AND AD.TypeMarket = 'FX' ");
                strSQL.AppendLine(" AND AD.TypeAsset = 'FX'");
                return oDBAccess.GetDataTable(strSQL.ToString());
            }
            catch (Exception Err)
            {
                throw new Exception("Error while DB_GetQuoted_Days : " + Err.GetBaseException().Message, Err);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// DB_Display_History
        /// </summary>
        /// <param name="blnSoft_Maturity_MODE"></param>
        /// <param name="strMaturitTOHistory"></param>
        /// <param name="strCCyTOHistory"></param>
        /// <returns></returns>
        public DataTable DB_Display_History(Boolean blnSoft_Maturity_MODE, string strMaturitTOHistory, string strCCyTOHistory, DateTime ServerDate)
        {
            // Reads the history rows for one currency and maturity. It filters on
            // MMRH_Soft_Maturity in soft mode and on MMRH_Tenor otherwise. Both inputs are
            // trimmed, and a null input throws before the query runs.
            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }
                IDbDataParameter[] arrMISCOMParams = { oDBAccess.GetINParameter("@strMaturitTOHistory", strMaturitTOHistory.ToString().Trim(), DbType.String)
                                                         ,oDBAccess.GetINParameter("@strCCyTOHistory", strCCyTOHistory.ToString().Trim(), DbType.String)
                                                     };
                strSQL = new StringBuilder();
                strSQL.AppendLine(" SELECT MMRH_ID ,MMRH_Soft_Maturity,MMRH_Currency ,MMRH_Tenor ,MMRH_Rate ,MMRH_Time_Stamp,MMRH_Soft_Maturity ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..MM_Rates_History with(nolock)");
                strSQL.AppendLine("  WHERE MMRH_Currency = @strCCyTOHistory");
                if (blnSoft_Maturity_MODE)
                {
                    strSQL.AppendLine(" AND MMRH_Soft_Maturity = @strMaturitTOHistory");
                }
                else if (!blnSoft_Maturity_MODE)
                {
                    strSQL.AppendLine(" AND MMRH_Tenor = @strMaturitTOHistory");
                }
                return oDBAccess.GetDataTable(strSQL.ToString(), arrMISCOMParams);
            }
            catch (Exception Err)
            {
                throw new Exception("Error while DB_Display_History : " + Err.GetBaseException().Message, Err);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }
    }
}
