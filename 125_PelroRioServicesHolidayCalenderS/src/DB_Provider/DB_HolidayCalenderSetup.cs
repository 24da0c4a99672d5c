/*
 * Reads and writes holiday calendar rows in the definition database, and logs the inserts, updates
 * and deletes made by the save and delete methods in a log table. Lookup methods return
 * single-column code lists from asset definitions, exchanges and option cuts. Filter methods build
 * parameterised SELECTs from optional criteria. DB_SaveHolidayCalender and DB_DeleteRecords run
 * their change in a transaction, commit it, and then pass the old or new values to
 * DB_Holiday_Calendar_AuditTrail. Import methods either check rows into a table-type shape for a
 * stored procedure, or upsert item by item. All methods share one accessor field.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.HolidayCalenderSetup.DataContract;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace PelroRio.Services.HolidayCalenderSetup.DB_Provider
{
    /// <summary>
    /// Most methods get their accessor from PELRORIO_DB_FACTORY for the definition database;
    /// DB_CalculateSwapDays alone asks for the common database. Table names are qualified in the
    /// SQL text with the PELRORIO_DBN.Instance() database names. The connection's own database
    /// therefore matters only for unqualified names, such as the web import and swap-day
    /// procedures.
    /// </summary>
    class DB_HolidayCalenderSetup
    {
        #region Declaration
        /// <summary>
        /// Accessor for the call in progress. Most methods assign it on entry and set it to null in
        /// finally; DB_GetUDTSchema and DB_ImportPartialDataFromExcel leave it set. Because it is a
        /// single field, a call that starts on the same instance while another is running replaces
        /// or clears that call's accessor. DB_Holiday_Calendar_AuditTrail relies on the field still
        /// holding the caller's accessor when DB_SaveHolidayCalender or DB_DeleteRecords invoke it.
        /// </summary>
        IFINIQDBAccess I_dbConn;
        /// <summary>
        /// Holds the INSERT or UPDATE text built by DB_SaveHolidayCalender and the import methods.
        /// Each of them assigns a new builder before use, and DB_SaveImportData clears it after
        /// every statement it runs.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Every catch block in the class writes to this logger before throwing.
        /// </summary>
        Logger oLogger;
        /// <summary>
        /// Only stores the logger; no accessor is taken until a method runs.
        /// </summary>
        public DB_HolidayCalenderSetup(Logger oLogger1)
        {
            oLogger= oLogger1;
        }
        #endregion

        /// <summary>
        /// Function to get Holiday Type
        /// </summary>
        /// <returns>Holiday Type Details</returns>
        public DataTable DB_GetHolidayType()
        {
            // Returns one column named code. It holds the active FX asset codes from assetdef plus
            // every exchange name in Note_Exchange, active or not, sorted by code. UNION removes
            // duplicates, so a name that appears in both sources comes back once.
            try
            {
                // Only the definition database's accessor is used to connect. The database names are put into the
                // SQL text explicitly, so one connection reaches both the definition and common
                // databases.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                StringBuilder SQLSelectHolidayType = new StringBuilder();
                // The with(nolock) hints read without taking shared locks, so rows from
                // transactions that have not committed can appear in these lookups.
                SQLSelectHolidayType.AppendLine("SELECT  code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..assetdef with(nolock)  WHERE  typemarket='FX' AND activationflag = 1 AND typeasset='FX' ");
                SQLSelectHolidayType.AppendLine(" union select Exchange_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Exchange with(nolock) ");
                SQLSelectHolidayType.AppendLine(" ORDER BY code ");
                return I_dbConn.GetDataTable(SQLSelectHolidayType.ToString());
            }
            catch (Exception Ex)
            {
                // The error is logged with the inner exception's text. The caller then gets a new
                // plain Exception carrying only the message, so the original exception type and
                // stack trace do not reach it.
                oLogger.LogErrorMessage("Error in function 'DB_GetHolidayType' " + Ex.InnerException.ToString());
                throw new Exception(Ex.Message.ToString());

            }
            finally
            {
                // Clearing the field makes the next call take a fresh accessor, including methods
                // that reuse the field only when it is non-null.
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Function to get Exchange
        /// </summary>
        /// <returns>Exchange Details</returns>
        public DataTable DB_GetExchange()
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                StringBuilder SQLExchange = new StringBuilder();
             
                // Unlike DB_GetHolidayType, only exchanges flagged IsActiveYN='Y' are returned.
                // Exchange_Name is aliased to code, so callers read the same column name as in the
                // other lookups.
                SQLExchange.AppendLine("SELECT  Exchange_Name as code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Exchange with(nolock)  WHERE  IsActiveYN='Y'");
                return I_dbConn.GetDataTable(SQLExchange.ToString());
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetExchange' " + Ex.InnerException.ToString());
                throw new Exception(Ex.Message.ToString());

            }
            finally
            {
                I_dbConn = null;

            }
        }

        /// <summary>
        /// Function to get Currency/Asset For HolidayCalendar
        /// </summary>
        /// <returns>Currency Details</returns>
        public DataTable DB_GetCurrencyOrAsset()
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);


                StringBuilder SQLCurrencyOrAsset = new StringBuilder();
                // The same union as DB_GetHolidayType, but without ORDER BY, so the rows come back
                // in whatever order the server produces.
                SQLCurrencyOrAsset.AppendLine("SELECT  code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..assetdef with(nolock)  WHERE  typemarket='FX' AND activationflag = 1 AND typeasset='FX' ");
                SQLCurrencyOrAsset.AppendLine(" union select Exchange_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Exchange with(nolock) ");
                return I_dbConn.GetDataTable(SQLCurrencyOrAsset.ToString());
            }
            catch (Exception Ex)

            {
                oLogger.LogErrorMessage("Error in function 'DB_GetCurrencyOrAsset' " + Ex.InnerException.ToString());
                throw new Exception(Ex.Message.ToString());
            }
            finally
            {
                I_dbConn = null;

            }

        }


        /// <summary>
        /// Function to get OptionCut For HolidayCalendar
        /// </summary>
        /// <returns>OptionCut</returns>
        public DataTable DB_GetOptionCut()
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                StringBuilder SQLOptionCut = new StringBuilder();
                // Active option cuts, aliased to code and sorted by their own name.
                SQLOptionCut.AppendLine("SELECT  Option_Cut as code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Option_cut with(nolock)  WHERE Active_YN_Flag = 'Y'");
                SQLOptionCut.AppendLine(" ORDER BY Option_Cut ");
                return I_dbConn.GetDataTable(SQLOptionCut.ToString());
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetOptionCut' " + Ex.InnerException.ToString());
                throw new Exception(Ex.Message.ToString());
            }
            finally
            {
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Function to get Custom Calendar Currencies
        /// </summary>
        /// <returns>Custom Calendar Currency Details</returns>
        public DataTable DB_GetCustomCalendarCurrencyDropdown()
        {
            try
            {
                // It connects with the definition database, as the others do. The query still names
                // DefinitionDBName explicitly.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                StringBuilder SQLCustomCalendar = new StringBuilder();
                // Codes of assets whose market type and asset type are both HC. DISTINCT drops
                // codes that repeat across several AssetDef rows.
                SQLCustomCalendar.AppendLine("SELECT DISTINCT Code as code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef with(NOLOCK)  where TypeMarket = 'HC' AND TypeAsset = 'HC'");
                SQLCustomCalendar.AppendLine(" ORDER BY code asc");
                return I_dbConn.GetDataTable(SQLCustomCalendar.ToString());
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetCustomCalendarCurrencyDopdown' " + Ex.InnerException.ToString());
                throw new Exception(Ex.Message.ToString());
            }
            finally
            {
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Function to Save and Update/HolidayCalendar Records
        /// </summary>
        /// <returns>Success Message</returns>
        public bool DB_SaveHolidayCalender(long idd, string[] holccy, string holtype, string[] holdate, string holname, string misc, string IUorD, string strCCYAllOrNot, string AppUser, string I_StrIPAddress)
        {
            StringBuilder SQLSelect = new StringBuilder();
             strSQL = new StringBuilder();
            StringBuilder strSQLHolCal = new StringBuilder();
            bool blnIdentitySet = false;
            // Four slots for the duplicate lookups; only the first two are filled, and they are
            // reassigned for each pair checked.
            IDbDataParameter[] dbParam = new IDbDataParameter[4];
            // Holds every parameter of the multi-row INSERT. Each row takes seven slots when IDs
            // are supplied and six when the table assigns them, so at most 142 or 166 rows fit.
            // The next row's assignment throws IndexOutOfRangeException, which reaches the catch
            // block.
            IDbDataParameter[] dbParamall = new IDbDataParameter[1000];
            try
            {
                //Connect to DB
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // Uppercased and trimmed, so ' i ' and 'I' behave alike; a null IUorD throws here.
                IUorD = IUorD.ToUpper().Trim();

                //Find the duplicate Records
                if (IUorD == "I")
                {
                    int i;
                    int j;
                    int k;
                    // & and | do not short-circuit, and & binds tighter, so this reads (not ALL
                    // and not empty) or not WEEKEND. The pair-by-pair check in the else branch
                    // therefore runs only for a WEEKEND type whose selector is ALL, null or empty.
                    // For example, a PUBLIC type with selector ALL takes this single check. A null
                    // holtype throws here.
                    if (strCCYAllOrNot != "ALL" & !string.IsNullOrEmpty(strCCYAllOrNot) | holtype.ToUpper().Trim() != "WEEKEND")
                    {
                        // Only the first currency and the first date are tested. Any existing row
                        // for that pair stops the save with false before anything is written.
                        SQLSelect.AppendLine(" SELECT ID FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..holidaycalendar  with(nolock)");
                        SQLSelect.AppendLine(" WHERE HolidayCcy = @HolidayCcy ");
                        SQLSelect.AppendLine(" AND HolidayDate = @HolidayDate ");
                        dbParam[0] = I_dbConn.GetINParameter("@HolidayCcy", holccy[0], DbType.String);
                        dbParam[1] = I_dbConn.GetINParameter("@HolidayDate", holdate[0], DbType.String);
                        DataTable dtHC = null;
                        dtHC = I_dbConn.GetDataTable(SQLSelect.ToString(), dbParam);
                        if (dtHC != null)
                        {
                            if (dtHC.Rows.Count > 0)
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // Tests each date against each currency, so 2 dates and 3 currencies give
                        // 6 lookups, and the first pair already present returns false. SQLSelect
                        // grows on every pass because it is not reset. Every copy binds the same
                        // two parameter names, though, so each run still tests the current pair.
                        for (i = 0; i <= holdate.Length - 1; i++)
                        {
                            for (j = 0; j <= holccy.Length - 1; j++)
                            {

                                SQLSelect.AppendLine(" SELECT ID FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..holidaycalendar  with(nolock)");
                                SQLSelect.AppendLine(" WHERE HolidayCcy = @HolidayCcy ");
                                SQLSelect.AppendLine(" AND HolidayDate = @HolidayDate ");
                                dbParam[0] = I_dbConn.GetINParameter("@HolidayCcy", holccy[j], DbType.String);
                                dbParam[1] = I_dbConn.GetINParameter("@HolidayDate", holdate[i], DbType.String);
                                DataTable dtHC = null;
                                dtHC = I_dbConn.GetDataTable(SQLSelect.ToString(), dbParam);
                                if (dtHC != null)
                                {
                                    if (dtHC.Rows.Count > 0)
                                    {
                                        return false;
                                    }
                                }

                            }
                        }
                    }

                    // When HolidayCalendar.Id is an identity column, the ID is left out of the
                    // column list and the database assigns it. Otherwise IDs are supplied counting
                    // up from MAX(ID)+1.
                    blnIdentitySet = I_dbConn.IsIdentitySet(PELRORIO_DBN.Instance().DefinitionDBName, "HolidayCalendar", "Id");

                    strSQLHolCal.AppendLine(" SELECT ISNULL(MAX(ID),0) + 1 FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar with(nolock)");
                    // idd starts at MAX(ID)+1, which is 1 on an empty table, and grows by one for
                    // each extra row below, so after the loops it holds the last row's ID. For
                    // example, MAX 40 with 2 currencies and 3 dates gives IDs 41 to 46, and idd
                    // ends at 46. The audit works back from that value.
                    idd = System.Convert.ToInt64(I_dbConn.ExecuteScalar(strSQLHolCal.ToString(), "1"));
                    strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar (");
                    if (!blnIdentitySet)
                    {
                        strSQL.AppendLine("ID,");
                    }
                    strSQL.AppendLine("HolidayCcy,HolidayType,HolidayDate,HolidayName,Misc,Updated_At,Updated_By)");

                    j = 0;
                    k = 0;
                    i = 0;
                    // Builds INSERT ... SELECT with one SELECT for each date and currency pair,
                    // joined by UNION ALL. Dates form the outer loop and currencies the inner one;
                    // the audit walks the pairs in this same order.
                    for (k = 0; k <= holdate.Length - 1; k++)
                    {
                        for (j = 0; j <= holccy.Length - 1; j++)
                        {
                            // Each SELECT after the first is preceded by UNION ALL and takes the
                            // next ID.
                            if (j > 0 | k > 0)
                            {
                                strSQL.AppendLine(" UNION ALL ");
                                idd = idd + 1;
                            }
                            strSQL.AppendLine(" SELECT ");
                            if (!blnIdentitySet)
                            {
                                // Each parameter name joins the running counter i with j, so names
                                // stay unique across rows. With IDs supplied, the first row binds
                                // @IDD0, @holccy10, @holtype20, @holdate30, @holname40, @misc50
                                // and @Updated_By60, and the second row starts at @IDD7. The
                                // SELECT columns must keep the order of the column list above,
                                // because INSERT ... SELECT maps columns by position.
                                strSQL.AppendLine(" @IDD" + i.ToString() + ",");
                                dbParamall[i] = I_dbConn.GetINParameter("@IDD" + i.ToString(), Convert.ToString(idd), DbType.String);
                                i = i + 1;
                            }
                            strSQL.AppendLine("@holccy" + i.ToString() + j.ToString() + ", ");
                            dbParamall[i] = I_dbConn.GetINParameter("@holccy" + i.ToString() + j.ToString(), holccy[j], DbType.String);
                            i = i + 1;
                            strSQL.AppendLine("@holtype" + i.ToString() + j.ToString() + ", ");
                            dbParamall[i] = I_dbConn.GetINParameter("@holtype" + i.ToString() + j.ToString(), holtype, DbType.String);
                            i = i + 1;
                            strSQL.AppendLine("@holdate" + i.ToString() + j.ToString() + ",");
                            dbParamall[i] = I_dbConn.GetINParameter("@holdate" + i.ToString() + j.ToString(), holdate[k], DbType.String);
                            i = i + 1;
                            strSQL.AppendLine("@holname" + i.ToString() + j.ToString() + ",");
                            dbParamall[i] = I_dbConn.GetINParameter("@holname" + i.ToString() + j.ToString(), holname, DbType.String);
                            i = i + 1;
                            strSQL.AppendLine(" @misc" + i.ToString() + j.ToString() + " , ");
                            dbParamall[i] = I_dbConn.GetINParameter("@misc" + i.ToString() + j.ToString(), misc, DbType.String);
                            i = i + 1;
                            // Updated_At comes from the server clock rather than from a parameter.
                            strSQL.AppendLine(" getdate(), ");
                            strSQL.AppendLine(" @Updated_By" + i.ToString() + j.ToString());
                            dbParamall[i] = I_dbConn.GetINParameter("@Updated_By" + i.ToString() + j.ToString(), AppUser, DbType.String);
                            i = i + 1;

                        }
                    }

                }

                // The update path expects idd to be the row's existing ID, and it uses only the
                // first element of holccy and holdate.
                if (IUorD == "U")
                {
                    IDbDataParameter[] dbParam1 = new IDbDataParameter[7];

                    // Looks for a row that already holds exactly these five values. The method
                    // stops with false only when such a row exists and its ID reads as empty text;
                    // a match with a real ID goes on to the update.
                    SQLSelect.AppendLine(" SELECT ID FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..holidaycalendar with(nolock)");
                    SQLSelect.AppendLine(" WHERE HolidayCcy = @HolidayCcy AND HolidayType = @HolidayType ");
                    SQLSelect.AppendLine(" AND HolidayDate = @HolidayDate ");
                    SQLSelect.AppendLine(" AND HolidayName = @HolidayName ");
                    SQLSelect.AppendLine(" AND Misc =  @Misc ");


                    dbParam1[0] = I_dbConn.GetINParameter("@HolidayCcy", holccy[0], DbType.String);
                    dbParam1[1] = I_dbConn.GetINParameter("@HolidayType", holtype, DbType.String);
                    dbParam1[2] = I_dbConn.GetINParameter("@HolidayDate", holdate[0], DbType.String);
                    dbParam1[3] = I_dbConn.GetINParameter("@HolidayName", holname , DbType.String);
                    dbParam1[4] = I_dbConn.GetINParameter("@Misc", misc , DbType.String);

                    DataTable dtHC = null;
                    dtHC = I_dbConn.GetDataTable(SQLSelect.ToString(), dbParam1);
                    dbParam1 = null;
                    if (dtHC != null)
                    {
                        if (dtHC.Rows.Count > 0)
                        {
                            if (string.IsNullOrEmpty(dtHC.Rows[0]["ID"].ToString()))
                            {
                                return false;
                            }
                        }
                    }

                    // HolidayCcy is not in the SET list, so an update never changes a row's
                    // currency. holccy[0] is used only in the lookup above and in the audit.
                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..holidaycalendar");
                    strSQL.AppendLine(" SET  HolidayType = @HolidayType");
                    strSQL.AppendLine(" , HolidayDate = @HolidayDate , HolidayName = @HolidayName ,Misc= @Misc ");
                    strSQL.AppendLine(" ,Updated_At = Getdate(), Updated_By=@LoginId");
                    strSQL.AppendLine(" WHERE ID = @idd ");
                    dbParamall[0] = I_dbConn.GetINParameter("@HolidayType", holtype, DbType.String);
                    dbParamall[1] = I_dbConn.GetINParameter("@HolidayDate", Core_String.gFixSQLString(holdate[0]).ToString(), DbType.String);
                    dbParamall[2] = I_dbConn.GetINParameter("@HolidayName", Core_String.gFixSQLString(holname).ToString(), DbType.String);
                    dbParamall[3] = I_dbConn.GetINParameter("@Misc", misc, DbType.String);
                    dbParamall[4] = I_dbConn.GetINParameter("@LoginId", AppUser, DbType.String);
                    dbParamall[5] = I_dbConn.GetINParameter("@idd", Convert.ToString(idd), DbType.String);


                    StringBuilder sbSQL = new StringBuilder();
                    IDbDataParameter[] dbparam = new IDbDataParameter[2];


                    // This read runs before the UPDATE, because strSQL is executed only after the
                    // transaction begins below. The values read overwrite the caller's holccy[0]
                    // and holdate[0], which the caller sees because arrays are shared by
                    // reference. They also replace the local holtype, holname and misc. The audit
                    // therefore receives the old values for its 'O' row and reads the new ones
                    // from the table.
                    sbSQL.AppendLine("SELECT Id,HolidayCcy,HolidayDate,HolidayName,Misc,HolidayType FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..holidaycalendar with(nolock) ");
                    sbSQL.AppendLine(" WHERE ID = @ID");
                    dbparam[0] = I_dbConn.GetINParameter("@ID", Convert.ToString(idd), DbType.String);



                    DataTable dt = null;

                    dt = I_dbConn.GetDataTable(sbSQL.ToString(), dbparam);
                    dbparam = null;
                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {

                            // Each ternary yields the same text on both sides. DBNull.ToString()
                            // gives an empty string, so a null column becomes "".
                            holccy[0] = dt.Rows[0]["HolidayCcy"].ToString() == "" ? "" : dt.Rows[0]["HolidayCcy"].ToString();
                            holtype = dt.Rows[0]["HolidayType"].ToString() == "" ? "" : dt.Rows[0]["HolidayType"].ToString();
                            holname = dt.Rows[0]["HolidayName"].ToString() == "" ? "" : dt.Rows[0]["HolidayName"].ToString();
                            if (dt.Rows[0]["HolidayDate"].ToString() == "")
                            {
                                holdate[0] = "";
                            }
                            else
                            {
                                // The stored date is round-tripped through Convert.ToDateTime and
                                // written back in the current culture's default format. The audit
                                // later reparses it with Core_Date.PelroRioDateTime.
                                holdate[0] = Convert.ToDateTime(dt.Rows[0]["HolidayDate"].ToString()).ToString();
                            }
                            misc = dt.Rows[0]["Misc"].ToString() == "" ? "" : dt.Rows[0]["Misc"].ToString();


                        }
                    }
                }

                //Begin Transaction
                I_dbConn.BeginTransaction(OnErrorAction.RollBack);
                // Again non-short-circuit, with & ahead of |: (ALL and I) or (WEEKEND and I). For
                // these inserts, rows of the same type for any listed currency and date are
                // deleted inside the transaction before the INSERT runs, so the INSERT replaces
                // them.
                if (strCCYAllOrNot == "ALL" & IUorD == "I" | holtype.Trim().ToUpper() == "WEEKEND" & IUorD == "I")
                {
                    string strSQLDelete = null;
                    string strHoliDate = null;
                    string strHolCCy = null;
                    strHoliDate = "";
                    strHolCCy = "";
                    int j = 0;
                    int i = 0;

                    IDbDataParameter[] dbparam = new IDbDataParameter[1000];
                    int intloopcount = 0;
                    int intp = 0;

                    intloopcount = 0;
                    // Dates and currencies share one parameter counter: dates take @HoliDate0
                    // onward, currencies continue the numbering, and @HolidayType takes the next
                    // slot. For example, 2 dates and 3 currencies give @HoliDate0, @HoliDate1,
                    // @holccy2 to @holccy4, with @HolidayType at index 5.
                    for (intp = 0; intp <= holdate.Length - 1; intp++)
                    {
                        if (intp > 0)
                        {
                            strHoliDate += ",";
                        }

                        strHoliDate = strHoliDate + " @HoliDate" + intloopcount.ToString() + "";
                        dbparam[intloopcount] = I_dbConn.GetINParameter("@HoliDate" + intloopcount.ToString(), holdate[intp], DbType.String);
                        intloopcount += 1;

                    }

                    j = 0;

                    for (j = 0; j <= holccy.Length - 1; j++)
                    {
                        if (j > 0)
                        {
                            strHolCCy += ",";
                        }

                        strHolCCy = strHolCCy + " @holccy" + intloopcount.ToString() + "";
                        dbparam[intloopcount] = I_dbConn.GetINParameter("@holccy" + intloopcount.ToString(), holccy[j], DbType.String);
                        intloopcount += 1;
                    }

                    strSQLDelete = "";
                    strSQLDelete = "DELETE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..holidaycalendar  ";
                    strSQLDelete += " WHERE HolidayType = @HolidayType ";
                    strSQLDelete = strSQLDelete + " AND HolidayCCY IN ( " + strHolCCy + " )";
                    strSQLDelete = strSQLDelete + " AND HolidayDate IN ( " + strHoliDate + " )";
                    dbparam[intloopcount] = I_dbConn.GetINParameter("@HolidayType", holtype, DbType.String);

                    // If the delete fails, the transaction rolls back and false is returned before
                    // the INSERT runs.
                    if (!I_dbConn.ExecuteSQL(strSQLDelete.ToString(), dbparam))
                    {
                        I_dbConn.RollBackTransaction(true);
                        return false;
                    }

                    dbparam = null;




                    }

                // The commit is made with its close flag set, but the field still holds the
                // accessor. The audit call below therefore reuses it instead of starting its own
                // transaction. The insert or update stays committed even if the audit then returns
                // false or throws.
                if (I_dbConn.ExecuteSQL(strSQL.ToString(), dbParamall))
                {
                    //Commit Transaction
                    I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);

                    // The save's result is the audit's result, so false here can mean the holiday
                    // rows were written but their log rows were not.
                    return DB_Holiday_Calendar_AuditTrail(IUorD, idd, holccy, holtype, holdate, holname, misc, AppUser, I_StrIPAddress);
                }
                else
                {
                    //Rollback if Transaction Failed
                    I_dbConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception Ex)
            {
                // A rollback is attempted whenever an accessor was obtained, whichever step
                // failed.
                if (I_dbConn != null)
                {
                    I_dbConn.RollBackTransaction(true);
                }
                oLogger.LogErrorMessage("Error in function 'DB_SaveHolidayCalender' " + Ex.InnerException.ToString());
                throw new Exception(Ex.Message.ToString());
            }
            finally
            {
                dbParam = null;
                I_dbConn = null;
                dbParamall = null;

            }
        }

        /// <summary>
        /// Get HolidayCalenders Records Using Filter
        /// </summary>
        /// <param name="strCCY"></param>
        /// <param name="strType"></param>
        /// <param name="strFromDate"></param>
        /// <param name="strToDate"></param>
        /// <returns>Selected Record in Grid</returns>
        public DataTable DB_GetHolidayCalender_Records(string strCCY, string strType, string strFromDate, string strToDate, string strHolName, string strEvent)
        {
            StringBuilder SQLSelect = new StringBuilder();
            StringBuilder strWhereFilter = new StringBuilder();

            // Six slots match the most parameters the filters can add: currency, type, name,
            // event, from date and to date.
            IDbDataParameter[] dbParam = new IDbDataParameter[6];
            int index = 0;
            try
            {
                //Connect to DB
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // The first half joins holiday rows to the set of known codes: active assets, all
                // exchanges and active option cuts. Every filter line starts with AND, so in this
                // half the filters extend the ON condition of the inner join instead of a WHERE
                // clause.
                SQLSelect.AppendLine("SELECT distinct  HC.Id,HC.HolidayCcy AS Currency,HC.HolidayDate,HC.HolidayName,HC.Misc,HC.HolidayType FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..holidaycalendar HC with(nolock)");

                SQLSelect.AppendLine("INNER JOIN (");
                SQLSelect.AppendLine("Select Code From " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD with(nolock) where AD.activationflag = 1 ");
                SQLSelect.AppendLine("UNION");
                SQLSelect.AppendLine("Select Exchange_Name as Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Exchange NE  with(nolock)");
                SQLSelect.AppendLine("UNION");
                SQLSelect.AppendLine("Select Option_Cut as Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Option_cut Oc with(nolock) where Oc.Active_YN_Flag='Y') A");
                SQLSelect.AppendLine("ON (A.Code = HC.HolidayCcy) ");
                

                // A blank currency or ALL adds no currency condition. Any other value is trimmed
                // before it is bound. A null strCCY throws.
                if (!string.IsNullOrEmpty(strCCY.Trim()))
                {
                    if (strCCY.ToUpper().ToString() == "ALL")
                    {
                        strWhereFilter.AppendLine("");
                    }
                    else
                    {
                        strWhereFilter.AppendLine(" AND HC.HolidayCcy =  @HolidayCcy ");
                        dbParam[index] = I_dbConn.GetINParameter("@HolidayCcy", strCCY.Trim(), DbType.String);
                        index = index + 1;
                    }
                }

                // ALL adds no type condition; any other value adds the same type test whichever
                // branch is taken. @HolidayType is bound in both cases, and index still advances.
                if (!string.IsNullOrEmpty(strType.Trim()))
                {
                    if (strType.ToUpper().ToString() == "ALL")
                    {
                        strWhereFilter.AppendLine("");
                    }
                    else if (strWhereFilter.ToString().Trim() != "")
                    {
                        strWhereFilter.AppendLine(" AND HC.HolidayType = @HolidayType ");
                    }
                    else
                    {
                        strWhereFilter.AppendLine(" AND HC.HolidayType = @HolidayType ");
                    }

                    dbParam[index] = I_dbConn.GetINParameter("@HolidayType", strType, DbType.String);
                    index = index + 1;
                }

                if (!string.IsNullOrEmpty(strHolName.Trim()))
                {
                    // Name and event match as substrings. The % wildcards are joined on the
                    // server, so the bound text is matched as given, apart from LIKE's own pattern
                    // characters in it.
                    strWhereFilter.AppendLine(" AND HC.HolidayName LIKE '%' + @HolidayName + '%'  ");
                    dbParam[index] = I_dbConn.GetINParameter("@HolidayName", strHolName, DbType.String);
                    index = index + 1;

                }

                if (!string.IsNullOrEmpty(strEvent.Trim()))
                {
                    strWhereFilter.AppendLine(" AND HC.Misc LIKE '%' + @HolidayEvent + '%'  ");
                    dbParam[index] = I_dbConn.GetINParameter("@HolidayEvent", strEvent, DbType.String);
                    index = index + 1;
                }


                // The range applies only when a from date is given, and then @ToDate is bound as
                // well. Both bounds are parsed on the server with style 105 (dd-mm-yyyy). BETWEEN
                // includes both ends.
                if (!string.IsNullOrEmpty(strFromDate.Trim()))
                {
                    if (strWhereFilter.ToString().Trim() != "")
                    {
                        strWhereFilter.AppendLine(" AND HC.HolidayDate BETWEEN convert(smalldatetime, @FromDate,105) AND convert(smalldatetime,  @ToDate,105) ");
                    }
                    else
                    {
                        strWhereFilter.AppendLine(" AND HC.HolidayDate BETWEEN convert(smalldatetime, @FromDate,105) AND convert(smalldatetime, @ToDate,105) ");

                    }
                    dbParam[index] = I_dbConn.GetINParameter("@FromDate", strFromDate, DbType.String);
                    index = index + 1;
                    dbParam[index] = I_dbConn.GetINParameter("@ToDate", strToDate, DbType.String);
                    index = index + 1;
                }



                SQLSelect.AppendLine(strWhereFilter.ToString());

                // The second half picks up DCD and VOL rows, which need not be among the joined
                // codes, and applies the same filter text after where 1 = 1. Both halves use the
                // same parameter names, so one array serves both. UNION removes rows returned by
                // both halves.
                SQLSelect.AppendLine("UNION ");
                SQLSelect.AppendLine("SELECT distinct  HC.Id,HC.HolidayCcy AS Currency,HC.HolidayDate,HC.HolidayName,HC.Misc,HC.HolidayType FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..holidaycalendar HC with(nolock) where 1 = 1");
                SQLSelect.AppendLine(strWhereFilter.ToString());
                SQLSelect.AppendLine("AND HC.HolidayCcy in ('DCD','VOL')");

                SQLSelect.AppendLine("ORDER BY HC.HolidayCcy, HC.holidaydate");


                return I_dbConn.GetDataTable(SQLSelect.ToString(), dbParam);
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetHolidayCalender_Records' " + Ex.InnerException.ToString());
                throw new Exception(Ex.Message.ToString());

            }
            finally
            {
                I_dbConn = null;
                dbParam = null;

            }
        }

        /// <summary>
        /// Get HolidayCalenders Records Using Filter
        /// </summary>
        /// <param name="strCCY"></param>
        /// <param name="strType"></param>
        /// <param name="strFromDate"></param>
        /// <param name="strToDate"></param>
        /// <returns>Selected Record in Grid</returns>
        public DataTable DB_GetCurrencyHolidayCalenderDetails(string strCCY, string strType, string strFromDate, string strToDate)
        {

            StringBuilder SQLSelect = new StringBuilder();
            StringBuilder strWhereFilter = new StringBuilder();

            IDbDataParameter[] dbParam = new IDbDataParameter[6];
            int index = 0;
            try
            {
                //Connect to DB
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);


                // Main Sql
                SQLSelect.AppendLine("SELECT  HC.Id,HC.HolidayCcy AS Currency,HC.HolidayDate,HC.HolidayName,HC.Misc,HC.HolidayType FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..holidaycalendar HC with(nolock)");
                SQLSelect.AppendLine("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD with(nolock)");
                SQLSelect.AppendLine("ON HC.HolidayCcy = AD.Code");
                SQLSelect.AppendLine("WHERE AD.activationflag = 1");

                // The filters work as in DB_GetHolidayCalender_Records but follow the WHERE. There
                // are no name or event filters, so at most four of the six slots are used.
                if (!string.IsNullOrEmpty(strCCY.Trim()))
                {
                    if (strCCY.ToUpper().ToString() == "ALL")
                    {
                        strWhereFilter.AppendLine("");
                    }
                    else
                    {
                        strWhereFilter.AppendLine(" AND HC.HolidayCcy =  @HolidayCcy ");
                        dbParam[index] = I_dbConn.GetINParameter("@HolidayCcy", strCCY.Trim(), DbType.String);
                        index = index + 1;
                    }
                }

                if (!string.IsNullOrEmpty(strType.Trim()))
                {
                    if (strType.ToUpper().ToString() == "ALL")
                    {
                        strWhereFilter.AppendLine("");
                    }
                    else if (strWhereFilter.ToString().Trim() != "")
                    {
                        strWhereFilter.AppendLine(" AND HC.HolidayType = @HolidayType ");
                    }
                    else
                    {
                        strWhereFilter.AppendLine(" AND HC.HolidayType = @HolidayType ");
                    }
                    dbParam[index] = I_dbConn.GetINParameter("@HolidayType", strType, DbType.String);
                    index = index + 1;
                }

                if (!string.IsNullOrEmpty(strFromDate.Trim()))
                {
                    if (strWhereFilter.ToString().Trim() != "")
                    {
                        // The stored date is first turned into text in style 106 and then compared
                        // with two bounds parsed in style 105. By type precedence, the server
                        // converts the text back to a date for the BETWEEN.
                        strWhereFilter.AppendLine(" AND convert(char(20),HC.HolidayDate,106) BETWEEN convert(smalldatetime, @FromDate,105) AND convert(smalldatetime,  @ToDate,105) ");
                    }
                    else
                    {
                        strWhereFilter.AppendLine(" AND convert(char(20),HC.HolidayDate,106) BETWEEN convert(smalldatetime, @FromDate,105) AND convert(smalldatetime, @ToDate,105) ");

                    }
                    dbParam[index] = I_dbConn.GetINParameter("@FromDate", strFromDate, DbType.String);
                    index = index + 1;
                    dbParam[index] = I_dbConn.GetINParameter("@ToDate", strToDate, DbType.String);
                    index = index + 1;
                }

                SQLSelect.AppendLine(strWhereFilter.ToString());
                SQLSelect.AppendLine("ORDER BY Currency, HC.holidaydate");


                return I_dbConn.GetDataTable(SQLSelect.ToString(), dbParam);

            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetHolidayCalender_Records' " + Ex.InnerException.ToString());
                throw new Exception(Ex.Message.ToString());

            }
            finally
            {
                I_dbConn = null;
                dbParam = null;
            }

        }

        

        /// <summary>
        /// Delete HolidayCalender Records
        /// </summary>
        /// <param name="strid"></param>
        /// <returns>Success/Error Message</returns>
        public bool DB_DeleteRecords(string strid, string AppUserName, string I_StrIPAddress)
        {
            // Reads the row's current values, deletes the row by ID inside a transaction and
            // commits. It then logs the removed values through the audit as a 'D' entry.
            StringBuilder SQLStringDelete = new StringBuilder();


            // Single-element arrays, because the audit takes arrays and, for D, reads only the
            // first element.
            string[] holccy = new string[1];
            string holtype = string.Empty;
            string holname= string.Empty;
            string[] holdate = new string[1];
            string misc= string.Empty;
            IDbDataParameter[] dbParam = new IDbDataParameter[2];
            IDbDataParameter[] dbPar = new IDbDataParameter[2];

            try
            {
                //Connect to DB
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQLStringDelete.AppendLine("Delete from " + PELRORIO_DBN.Instance().DefinitionDBName + "..holidaycalendar where ID= @ID ");

                dbParam[0] = I_dbConn.GetINParameter("@ID", strid, DbType.String);


                StringBuilder sbSQL = new StringBuilder();
                sbSQL.AppendLine("SELECT Id,HolidayCcy,HolidayDate,HolidayName,Misc,HolidayType FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..holidaycalendar with(nolock) ");
                sbSQL.AppendLine(" WHERE ID = @ID " );
                dbPar[0] = I_dbConn.GetINParameter("@ID", strid, DbType.String);

                DataTable dt = null;

                // The read must come before the delete, while the values still exist. If no row
                // has this ID, the array slots stay null and the strings stay empty.
                dt = I_dbConn.GetDataTable(sbSQL.ToString(), dbPar);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {

                        holccy[0] = dt.Rows[0]["HolidayCcy"].ToString()==""?"":dt.Rows[0]["HolidayCcy"].ToString();
                        holtype = dt.Rows[0]["HolidayType"].ToString()==""?"":dt.Rows[0]["HolidayType"].ToString();
                        holname = dt.Rows[0]["HolidayName"].ToString()==""?"":dt.Rows[0]["HolidayName"].ToString();
                        if (dt.Rows[0]["HolidayDate"].ToString() == "")
                        {
                            holdate[0] = "";
                        }
                        else
                        {
                            // Here the column is cast straight to DateTime, so it must come back
                            // as a DateTime value. The result is text in the current culture's
                            // default format, which the audit reparses.
                            holdate[0] = ((DateTime)dt.Rows[0]["HolidayDate"]).ToString();
                        }
                        misc = dt.Rows[0]["Misc"].ToString()==""?"":dt.Rows[0]["Misc"].ToString();


                    }
                }

                //Begin Transaction
                I_dbConn.BeginTransaction(OnErrorAction.RollBack);

                if (I_dbConn.ExecuteSQL(SQLStringDelete.ToString(), dbParam))

                {
                    //Commit Transaction
                    I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                    // strid must be numeric text. It is converted to long for the audit only after
                    // the delete has committed, so a conversion failure reaches the catch block
                    // with the delete already done.
                    return DB_Holiday_Calendar_AuditTrail("D", Convert.ToInt64(strid), holccy, holtype, holdate, holname , misc, AppUserName, I_StrIPAddress);
                }
                else
                {
                    //Rollback if Transaction Failed
                    I_dbConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception Ex)
            {
                if (I_dbConn != null)
                {
                    I_dbConn.RollBackTransaction(true);
                }
                oLogger.LogErrorMessage("Error in function 'DB_DeleteRecords' " + Ex.InnerException.ToString());
                throw new Exception(Ex.Message.ToString());

            }
            finally
            {
                I_dbConn = null;
                dbParam = null;
                dbPar = null;

            }
        }

        /// <summary>
        /// Import Holiday Data from Excel
        /// </summary>
        /// <returns>To Import Data From Excel</returns>
        public bool DB_ImportPartialDataFromExcel(string AppUser, UDTSchema_DTO[] ds)
        {
            DataTable dt = null;
            // Three IDataParameter slots in an object array. Only the first two are filled before
            // the procedure call; the third stays null.
            object[] dbparam = new IDataParameter[3];
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                dt = new DataTable("DUMMY");
                oLogger.LogInformationMessage("Import Started.");
                // DB_GetUDTSchema fills dt with the empty column set of the udtHolidayCalender
                // table type. It also leaves its own accessor in I_dbConn, and the procedure call
                // below uses that accessor.
                DB_GetUDTSchema("udtHolidayCalender", ref dt);
                DataTable dataSource = new DataTable();
                dataSource = ds.ToDataTable<UDTSchema_DTO>();
                // counter is the 1-based position of the source row, written into every log line
                // about that row.
                int counter = 1;
                // A date is accepted only when the normalised text matches one of these patterns
                // exactly, using the invariant culture. A time part needs the 12-hour form with AM
                // or PM.
                string[] supportedFormats = { "dd-MMM-yyyy", "dd-MMM-yyyy hh:mm:ss tt", "MM/dd/yyyy", "MM/dd/yyyy hh:mm:ss tt", "M/d/yyyy hh:mm:ss tt", "M/d/yyyy", "MM/d/yyyy", "M/dd/yyyy" };
                foreach (DataRow dr in dataSource.Rows)
                {
                    // A row is kept only when both currency and date are present and the date
                    // passes the format check. Every other case is logged and skipped, and the
                    // loop moves on to the next row.
                    if (string.IsNullOrEmpty(dr["Currency"].ToString()) && string.IsNullOrEmpty(dr["HolidayDate"].ToString()))
                    {
                        oLogger.LogErrorMessage("Empty record found.Holiday date and Currency should not be blank. Record - " + counter);
                        oLogger.LogInformationMessage("Skipped importing record - " + counter);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(dr["Currency"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(dr["HolidayDate"].ToString()))
                            {
                                DateTime dateValue;
                                // The cell is first normalised with Core_Date.PelroRioDate and
                                // then must match one of supportedFormats exactly, using the
                                // invariant culture. The normalised text, not the parsed DateTime,
                                // is stored.
                                if (DateTime.TryParseExact(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dr["HolidayDate"].ToString()).ToString(), supportedFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateValue))
                                {
                                    dr["HolidayDate"] = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dr["HolidayDate"].ToString()).ToString();
                                    dt.ImportRow(dr);
                                }
                                else
                                {
                                    oLogger.LogErrorMessage("Invalid date or date format. Please enter date in either of the following formats - dd-MMM-yyyy, dd-MMM-yyyy hh:mm:ss tt, MM/dd/yyyy, MM/dd/yyyy hh:mm:ss tt, M/d/yyyy hh:mm:ss tt, M/d/yyyy. Record - " + counter);
                                    oLogger.LogInformationMessage("Skipped importing record - " + counter);
                                }
                               
                            }
                            else
                            {
                                oLogger.LogErrorMessage("Holiday date is either blank or invalid. Record - " + counter);
                                oLogger.LogInformationMessage("Skipped importing record - " + counter);
                            }

                        }
                        else
                        {
                            oLogger.LogErrorMessage("Holiday currency cannot be blank. Record - " + counter);
                            oLogger.LogInformationMessage("Skipped importing record - " + counter);
                        }
                    }
                    counter = counter + 1;
                }



                // With no rows accepted, including an empty input array, the method returns false
                // without calling the procedure.
                if (dt.Rows.Count > 0)
                {
                    // The accepted rows go in as a SqlParameter holding a DataTable, which the
                    // procedure receives as a table-valued parameter. The user ID travels
                    // alongside it.
                    dbparam[0] = new SqlParameter("@udtFileData", dt);
                    dbparam[1] = I_dbConn.GetINParameter("@UserID", AppUser, DbType.String);
                    I_dbConn.BeginTransaction(OnErrorAction.RollBack);
                    // The procedure runs in one transaction. A false result rolls back the whole
                    // batch, so no rows are partly imported.
                    if (I_dbConn.ExecuteStoredProc(PELRORIO_DBN.Instance().DefinitionDBName + "..uspHolidayImport", dbparam))
                    {
                        I_dbConn.CommitTransaction(OnErrorAction.RollBack, CloseConnection: true);
                        oLogger.LogInformationMessage("Import completed successfully.");
                        return true;
                    }
                    else
                    {
                        I_dbConn.RollBackTransaction(CloseConnection: true);
                        oLogger.LogInformationMessage("Failed to import records.");
                        return false;
                    }


                }
                else
                {
                    return false;
                }


            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_ImportPartialDataFromExcel' " + Ex.InnerException.ToString());
                throw new Exception(Ex.Message.ToString());
            }
            finally
            {
                
                // Only dt is cleared here. I_dbConn keeps the accessor from DB_GetUDTSchema after
                // this method returns, and methods that reuse a non-null field will pick it up.
                dt = null;
            }
        }


        /// <summary>
        /// For audit trail Log_Table
        /// </summary>
        /// <returns></returns>
        private bool DB_Holiday_Calendar_AuditTrail(string strIUDType, long idd, string[] holccy, string holtype, string[] holdate, string holname, string misc, string AppUserName, string ip_address)
        {

            //#STEP01Initialize varaiables.
            StringBuilder SQLStr = new StringBuilder();
            // Writes holidaycalendar_log rows for one change. For I, it writes one 'N' row per
            // inserted ID, read back from holidaycalendar. For U, it writes the new row read from
            // the table plus an 'O' row built from the old values passed in. For D, it writes only
            // the 'O' row. All rows of one call share the SequenceId, user and IP. Any other
            // action type writes nothing and returns true.
            string strSequenceId = string.Empty;
            StringBuilder sbSQL = new StringBuilder();
            bool blnRes = false;
            bool isIdentitySet = false;
            long Idet = 0;
            bool blnCloseConWhenQueryDone = false;
            // 1000 slots. An insert audit uses six per row when AuditId is supplied and five
            // otherwise, so 166 or 200 rows fit.
            IDbDataParameter[] dbParam = new IDbDataParameter[1000];
  
            try
            {
                //Connect to DB  
                if (I_dbConn == null)
                {
                    blnCloseConWhenQueryDone = true;
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                // Without an identity on AuditId, IDs come from MAX(AuditId)+1, and Idet is raised
                // by one for each extra row. For example, MAX 15 gives 16 for the first log row of
                // this call.
                isIdentitySet = I_dbConn.IsIdentitySet(PELRORIO_DBN.Instance().DefinitionDBName, "holidaycalendar_log", "AuditId");
                if (!isIdentitySet)
                {
                    StringBuilder strSQLHolCal = new StringBuilder();
                    strSQLHolCal.AppendLine(" SELECT ISNULL(MAX(AuditId),0) + 1 FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar_Log with(nolock)");
                    Idet = System.Convert.ToInt64(I_dbConn.ExecuteScalar(strSQLHolCal.ToString(), "1"));
                    }

                //#STEP03Find strSequenceId.
                if (strIUDType.Trim().ToUpper() == "I")
                {
                    // An insert always gets sequence 1. Updates and deletes take the highest
                    // SequenceId already logged for that holiday ID plus one, so a highest of 3
                    // gives 4. They fall back to 1 when the maximum is null or 0.
                    strSequenceId = Convert.ToString(1);
                    blnRes = true;
                }
                else if (strIUDType.Trim().ToUpper() == "U" | strIUDType.Trim().ToUpper() == "D")
                {
                    blnRes = true;
                    DataTable dtSeq = null;
                    StringBuilder SQLSeqSelect = new StringBuilder();
                    IDbDataParameter[] dbParamSeq = new IDbDataParameter[2];
                    SQLSeqSelect.AppendLine("SELECT MAX(SequenceId) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..holidaycalendar_log with(nolock) ");
                    SQLSeqSelect.AppendLine(" WHERE HolidayCal_ID=  @HolidayCal_ID");
                    dbParamSeq[0] = I_dbConn.GetINParameter("@HolidayCal_ID", Convert.ToString(idd), DbType.String);
                    dtSeq = I_dbConn.GetDataTable(SQLSeqSelect.ToString(), dbParamSeq);
                    dbParamSeq = null;
                    if (dtSeq != null)
                    {
                        if (dtSeq.Rows.Count > 0)
                        {
                            if (dtSeq.Rows[0]["Cnt"].ToString() != "")
                            {
                                if (dtSeq.Rows[0]["Cnt"].ToString() == "0")
                                {
                                    strSequenceId = Convert.ToString(1);
                                }
                                else
                                {
                                    strSequenceId = Convert.ToString(Convert.ToInt32(dtSeq.Rows[0]["Cnt"]) + 1);
                                }
                            }
                            else
                            {
                                strSequenceId = Convert.ToString(1);
                            }
                        }
                    }
                    else
                    {
                        strSequenceId = Convert.ToString(1);
                    }
                }


                //#STEP04Place records into Log_Table.
                if (blnRes)
                {
                    //Start Transaction
                    if (blnCloseConWhenQueryDone)
                    {
                        I_dbConn.BeginTransaction(OnErrorAction.RollBack);
                    }
                    int i = 0;
                    // The column order here must match the positional order of every SELECT below.
                    // AuditId sits after HolidayType only when it is supplied.
                    SQLStr.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..holidaycalendar_log (HolidayCal_ID,HolidayCcy,HolidayDate,HolidayName,Misc,HolidayType");
                    if (!isIdentitySet)
                    {
                        SQLStr.AppendLine(" , AuditId ");
                    }
                    SQLStr.AppendLine(", IUDType, Old_New_Flag, AuditActionBy, AuditActionAt, SequenceId, AuditIp");
                    SQLStr.AppendLine(" ,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5 )");

                    if (strIUDType.Trim().ToUpper().ToString() == "I")
                    {
                        int j = 0;
                        int k = 0;
                        // Moves idd back from the last inserted ID to the first. With 2 currencies
                        // and 3 dates, 46 - (6 - 1) = 41. The loops then step forward in the same
                        // date-then-currency order as the insert, so each SELECT reads one new row
                        // back by its ID.
                        idd = idd - (holccy.Length * holdate.Length - 1);
                        for (k = 0; k <= holdate.Length - 1; k++)
                        {
                            for (j = 0; j <= holccy.Length - 1; j++)
                            {
                                // The SELECTs are joined with UNION. Rows cannot merge, because
                                // each one carries a different holiday Id.
                                if (j > 0 | k > 0)
                                {
                                    SQLStr.AppendLine(" UNION ");
                                    idd = idd + 1;
                                    Idet = Idet + 1;
                                }
                                SQLStr.AppendLine(" (SELECT Id,HolidayCcy,HolidayDate,HolidayName,Misc,HolidayType ");
                                if (!isIdentitySet)
                                {
                                    SQLStr.AppendLine(" , @LngAuditId" + i.ToString() + "");
                                    dbParam[i] = I_dbConn.GetINParameter("@LngAuditId" + i.ToString(), Convert.ToString(Idet), DbType.String);
                                    i += 1;
                                }

                                 // Every name ends with the running counter i, so each row's
                                 // parameters are distinct. With AuditId supplied, the first row
                                 // binds @LngAuditId0, @IUDType1, @AppUserName2, @strSequenceId3,
                                 // @ip_address4 and @idd5.
                                 SQLStr.AppendLine(" ,@IUDType" + i.ToString() + "  As IUDType");
                                dbParam[i] = I_dbConn.GetINParameter("@IUDType" + i.ToString(), strIUDType.Trim().Trim().ToUpper().ToString(), DbType.String);
                                i += 1;

                                if (strIUDType.Trim().ToUpper().ToString() == "I")
                                {
                                    SQLStr.AppendLine(" ,'N' As Old_New_Flag ");
                                }
                                if (strIUDType.Trim().ToUpper().ToString() == "U")
                                {
                                    SQLStr.AppendLine(" ,'N' As Old_New_Flag ");
                                }

                                
                                SQLStr.AppendLine(", @AppUserName" + i.ToString() + " As AuditActionBy,getdate() As AuditActionAt,");
                                dbParam[i] = I_dbConn.GetINParameter("@AppUserName" + i.ToString(), AppUserName, DbType.String);
                                i += 1;


                                SQLStr.AppendLine("  @strSequenceId" + i.ToString() + " As SequenceId,");
                                dbParam[i] = I_dbConn.GetINParameter("@strSequenceId" + i.ToString(), strSequenceId, DbType.String);
                                i += 1;

                                SQLStr.AppendLine("  @ip_address" + i.ToString() + "  As AuditIp,");
                                dbParam[i] = I_dbConn.GetINParameter("@ip_address" + i.ToString(), ip_address, DbType.String);
                                i += 1;
                                SQLStr.AppendLine(" '' As AuditMisc1, '' As AuditMisc2, '' As AuditMisc3, '' As AuditMisc4, '' As AuditMisc5");
                                // The new row is read from holidaycalendar inside the same
                                // statement, so it has to exist already. When this runs after the
                                // save's commit, it does.
                                SQLStr.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..holidaycalendar with(nolock)");

                                SQLStr.AppendLine(" WHERE ID = @idd" + i.ToString() + " )");
                                dbParam[i] = I_dbConn.GetINParameter("@idd" + i.ToString(), Convert.ToString(idd), DbType.String);
                                i += 1;
                            }
                        }
                    }

                    // For an update, the first SELECT reads the row's new values from the table
                    // with flag 'N'. The names here carry no counter because only one such row is
                    // built. @LngAuditId is bound even when AuditId is not in the SQL.
                    if (strIUDType.ToUpper().ToString() == "U")
                    {
                        SQLStr.AppendLine(" (SELECT Id,HolidayCcy,HolidayDate,HolidayName,Misc,HolidayType ");
                        if (!isIdentitySet)
                        {
                            SQLStr.AppendLine(" , @LngAuditId " + "");
                        }
                        dbParam[i] = I_dbConn.GetINParameter("@LngAuditId", Convert.ToString(Idet), DbType.String);
                        i += 1;
                        SQLStr.AppendLine(" , @IUDType  As IUDType");
                        dbParam[i] = I_dbConn.GetINParameter("@IUDType", strIUDType.ToUpper().ToString(), DbType.String);
                        i += 1;
                        if (strIUDType.ToUpper().ToString() == "I")
                        {
                            SQLStr.AppendLine(" ,'N' As Old_New_Flag ");
                        }
                        if (strIUDType.ToUpper().ToString() == "U")
                        {
                            SQLStr.AppendLine(" ,'N' As Old_New_Flag ");
                        }
                        SQLStr.AppendLine(", @AppUserName  As AuditActionBy, GETDATE() As AuditActionAt,");
                        dbParam[i] = I_dbConn.GetINParameter("@AppUserName", AppUserName, DbType.String);
                        i += 1;

                        SQLStr.AppendLine("  @strSequenceId As SequenceId,  @ip_address  As AuditIp, '' As AuditMisc1, '' As AuditMisc2, '' As AuditMisc3, '' As AuditMisc4, '' As AuditMisc5");
                        dbParam[i] = I_dbConn.GetINParameter("@strSequenceId", strSequenceId, DbType.String);
                        i += 1;
                        dbParam[i] = I_dbConn.GetINParameter("@ip_address", ip_address, DbType.String);
                        i += 1;


                        SQLStr.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..holidaycalendar with(nolock) ");


                        SQLStr.AppendLine(" WHERE ID = @idd)");
                        dbParam[i] = I_dbConn.GetINParameter("@idd", idd.ToString(), DbType.String);
                        i += 1;



                    }

                    // Updates and deletes both add a row built from the old values passed in, with
                    // flag 'O'. For an update it follows a UNION and takes the next AuditId: 16
                    // for the 'N' row, then 17 for this one. For a delete it is the only row,
                    // since the holiday row no longer exists.
                    if (strIUDType.ToUpper().ToString() == "U" | strIUDType.ToUpper().ToString() == "D")
                    {

                        if (strIUDType.ToUpper().ToString() == "U")
                        {
                            SQLStr.AppendLine(" UNION ");
                            if (!isIdentitySet)
                            {
                                Idet = Idet + 1;
                            }

                        }
                        // Values are bound in column-list order: holiday ID, currency, date, name,
                        // misc and type. Then come AuditId when supplied, the action, 'O', the
                        // user, the server time, the sequence, the IP and five empty misc columns.
                        SQLStr.AppendLine(" (SELECT @idd1 ,@holccy, @holdate,");

                        SQLStr.AppendLine(" @holname , @misc , @holtype");
                        dbParam[i] = I_dbConn.GetINParameter("@idd1", idd.ToString(), DbType.String);
                        i += 1;
                        dbParam[i] = I_dbConn.GetINParameter("@holccy", Core_String.gFixSQLString(holccy[0]).ToString(), DbType.String);
                        i += 1;
                        // The old date text is reparsed with Core_Date.PelroRioDateTime before
                        // binding.
                        dbParam[i] = I_dbConn.GetINParameter("@holdate", Core_Date.PelroRioDateTime(holdate[0].ToString()), DbType.String);
                        i += 1;
                        dbParam[i] = I_dbConn.GetINParameter("@holname", Core_String.gFixSQLString(holname).ToString(), DbType.String);
                        i += 1;
                        dbParam[i] = I_dbConn.GetINParameter("@misc", Core_String.gFixSQLString(misc).ToString(), DbType.String);
                        i += 1;
                        dbParam[i] = I_dbConn.GetINParameter("@holtype", holtype, DbType.String);
                        i += 1;
                        if (!isIdentitySet)
                        {
                            SQLStr.AppendLine(" , @LngAuditId1 ");
                            dbParam[i] = I_dbConn.GetINParameter("@LngAuditId1", Convert.ToString(Idet), DbType.String);
                            i += 1;
                        }

                        SQLStr.AppendLine(" , @strIUDType");


                        dbParam[i] = I_dbConn.GetINParameter("@strIUDType", strIUDType.ToUpper().ToString(), DbType.String);
                        i += 1;

                        SQLStr.AppendLine(",'O'");
                        SQLStr.AppendLine(",@AppUserName1, GETDATE(),");

                        SQLStr.AppendLine(" @strSequenceId1, @ip_address1 , '', '', '', '', '' )");
                        dbParam[i] = I_dbConn.GetINParameter("@AppUserName1", AppUserName, DbType.String);
                        i += 1;
                        dbParam[i] = I_dbConn.GetINParameter("@strSequenceId1", strSequenceId, DbType.String);
                        i += 1;
                        dbParam[i] = I_dbConn.GetINParameter("@ip_address1", ip_address, DbType.String);
                        i += 1;

                    }

                    // The commit is made with its close flag set, whether or not this method began
                    // the transaction. On failure it rolls back, which cannot undo a save or
                    // delete the caller has already committed.
                    if (I_dbConn.ExecuteSQL(SQLStr.ToString(), dbParam))
                    {
                        //Commit Transaction
                        I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                    else
                    {
                        //Rollback if Transaction Failed
                        I_dbConn.RollBackTransaction(true);
                        return false;
                    }
                }
                else
                {
                    // Reached only for an action other than I, U or D.
                    return true;
                }

            }
            catch (Exception Ex)
            {
                if (I_dbConn != null)
                {
                    I_dbConn.RollBackTransaction(true);
                }
                oLogger.LogErrorMessage("Error in function 'DB_Holiday_Calendar_AuditTrail' " + Ex.InnerException.ToString());
                throw new Exception(Ex.Message.ToString());

            }
            finally
            {
                // The finally clears the shared field. After a save or delete returns, no accessor
                // remains for either method.
                I_dbConn = null;
                dbParam = null;
                
            }

        }

        /// <summary>
        /// To Get the UDT Object
        /// </summary>
        /// <param name="I_sUDTName"></param>
        /// <param name="o_dt"></param>
        /// <returns></returns>
        public DataTable DB_GetUDTSchema(string I_sUDTName, ref DataTable o_dt)
		{
            StringBuilder SQLStr = new StringBuilder();
            try
            {
                //Connect to DB
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQLStr = new StringBuilder();
                // Declares a table variable of the named table type and selects from it, giving an
                // empty result whose columns are the type's columns. A ']' in the name is doubled
                // so the name stays one bracketed identifier.
                SQLStr.AppendLine("DECLARE @udt AS [" + (I_sUDTName ?? string.Empty).Replace("]", "]]") + "]");
                SQLStr.AppendLine(" SELECT * FROM  @udt with(nolock)");
                // The same table is stored in o_dt and returned. The accessor is left in the
                // field.
                o_dt = I_dbConn.GetDataTable(SQLStr.ToString());
                return o_dt;
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetUDTSchema' " + Ex.InnerException.ToString());
                throw new Exception(Ex.Message.ToString());
            }
            finally
            {
                
                SQLStr = null;
            }
        }

        public bool DB_ImportExcelData()
		{
			int i = 0;
			DataTable Dtb = new DataTable();

			try
			{
				for (i = 0; i <= Dtb.Rows.Count - 1; i++)
				{
					if (Dtb.Rows[i]["HolidayDate"].ToString() == "")
					{
					}
					else
					{
						string Da_Y = string.Empty;
						string Da_M = string.Empty;
						string Da_D = string.Empty;
						// For text that starts with yyyyMMdd, characters 0-3, 4-5 and 6-7 become
						// yyyy/MM/dd. HolidayName is then set to that date's weekday. Text shorter
						// than eight characters throws ArgumentOutOfRangeException.
						Da_Y = Dtb.Rows[i]["HolidayDate"].ToString().Substring(0, 4);
						Da_M = Dtb.Rows[i]["HolidayDate"].ToString().Substring(4, 2);
						Da_D = Dtb.Rows[i]["HolidayDate"].ToString().Substring(6, 2);

						Dtb.Rows[i]["HolidayDate"] = Da_Y + "/" + Da_M + "/"+ Da_D;
						Dtb.Rows[i]["HolidayName"] = DateTime.Parse(Core_Date.PelroRioDate(Dtb.Rows[i]["HolidayDate"].ToString())).DayOfWeek;
					}
				}


				return true;
			}
			catch (Exception Ex)
			{
				oLogger.LogErrorMessage("Error in function 'DB_ImportExcelData' " + Ex.InnerException.ToString());
				throw new Exception(Ex.Message.ToString());
			}
		}

		/// <summary>
		/// Inserts list[k] as one HolidayCalendar row with a fresh accessor, and the table assigns
		/// the ID. The date and Updated_At are bound after Core_Date.PelroRioDateTime. The accessor
		/// is then committed or rolled back with its close flag set, and the field is cleared, so
		/// callers must take a new accessor afterwards. k must be a valid index into list.
		/// </summary>
		private bool insertData(List<HolidayCalendarImport_All> list, int k, string Updated_By, DateTime Updated_At)
		{
			try
			{
				StringBuilder SQLCondition = new StringBuilder();
				 strSQL = new StringBuilder();
				StringBuilder sbSQL = new StringBuilder();
				IDbDataParameter[] dbparam = new IDbDataParameter[7];
				I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
				strSQL.Append("INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar (");
				strSQL.Append("HolidayCcy,HolidayType,HolidayDate,HolidayName,Misc,Updated_At,Updated_By) Values(");
				strSQL.Append("@Currency");
				strSQL.Append(",@HolidayType");
				strSQL.Append(",@HolidayDate");
				strSQL.Append(",@HolidayName");
				strSQL.Append(",@Misc");
				strSQL.Append(",@Update_At");
				strSQL.Append(",@Updated_By").Append(")");

				dbparam[0] = I_dbConn.GetINParameter("@Currency", list[k].Currency, DbType.String);
				dbparam[1] = I_dbConn.GetINParameter("@HolidayType", list[k].HolidayType , DbType.String);

				dbparam[2] = I_dbConn.GetINParameter("@HolidayDate", Core_Date.PelroRioDateTime(list[k].HolidayDate), DbType.String);
				dbparam[3] = I_dbConn.GetINParameter("@HolidayName", list[k].HolidayName, DbType.String);
				dbparam[4] = I_dbConn.GetINParameter("@Misc", list[k].Misc , DbType.String);
				dbparam[5] = I_dbConn.GetINParameter("@Update_At", Core_Date.PelroRioDateTime(Updated_At) , DbType.String);
				dbparam[6] = I_dbConn.GetINParameter("@Updated_By", Updated_By , DbType.String);

				if (I_dbConn.ExecuteSQL(strSQL.ToString(), dbparam))
				{
					//Commit Transaction
					I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
					strSQL.Clear();

						return true;
				}
				else
				{
					//Rollback if Transaction Failed
					I_dbConn.RollBackTransaction(true);
					return false;
				}
			}
			catch (Exception Ex)
			{
				if (I_dbConn != null)
				{
					I_dbConn.RollBackTransaction(true);
				}
				oLogger.LogErrorMessage("Error in function 'insertData' " + Ex.InnerException.ToString());
				throw new Exception(Ex.Message.ToString());

			}
			finally
			{
				I_dbConn = null;
			}
		}

        /// <summary>
        /// Upserts each imported item by currency and date. An existing match is updated through
        /// the ID of its first row; otherwise a new row is inserted with a table-assigned ID. When
        /// the table is empty, every item is first inserted through insertData, and the loop below
        /// then looks each one up again. Statement results are not checked: Sts turns true as soon
        /// as any item is processed. False comes back, for example, when the list is empty and the
        /// table already has rows.
        /// </summary>
        public bool DB_SaveImportData(HolidayCalendarImport_All[] list, string Updated_By, DateTime Updated_At)
		{
			IDbDataParameter[] dbparam;
			StringBuilder SQLCondition = new StringBuilder();
			 strSQL = new StringBuilder();
			StringBuilder sbSQL = new StringBuilder(); ;
			List<HolidayCalendarImport_All> lstHolidayCalendarImport_All = new List<HolidayCalendarImport_All>();
			lstHolidayCalendarImport_All = list.ToList();
			string DateFormat = string.Empty;
			bool Sts = false;
			// The accessor is taken before the try, so a failure to obtain it propagates without
			// being logged.
			I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
			DataTable dt = new DataTable();
			IDbDataParameter[] dbParam = new IDbDataParameter[1000];


			try
			{
				// All rows are read only to test whether the table is empty.
				sbSQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar with(nolock)");
				DataTable Dt2 = I_dbConn.GetDataTable(sbSQL.ToString());
				sbSQL.Clear();
				sbSQL.AppendLine(" SELECT ISNULL(MAX(ID),0) + 1 FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar with(nolock)");
				var currentno = Convert.ToInt64(I_dbConn.ExecuteScalar(sbSQL.ToString(), "1"));
				if (Dt2.Rows.Count == 0)
				{
					for (int i = 0; i <= list.Length - 1; i++)
					{
						// insertData clears I_dbConn in its finally block, so it is taken again below.
						insertData(lstHolidayCalendarImport_All, i, Updated_By, Updated_At);
					}
					// insertData left the field null, so a new accessor is taken before the
					// lookups.
					I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
					Sts = true;
				}
				DataTable dtHolidayCalendarImport_All = new DataTable();
				dtHolidayCalendarImport_All = lstHolidayCalendarImport_All.ToDataTable();

				for (int i = 0; i <= dtHolidayCalendarImport_All.Rows.Count - 1; i++)
				{
					dbparam = new IDbDataParameter[4];
					SQLCondition.AppendLine(" SELECT ID FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..holidaycalendar  with(nolock)");
					SQLCondition.AppendLine(" WHERE HolidayCcy = @HolidayCcy ");
					SQLCondition.AppendLine(" AND HolidayDate = @HolidayDate ");
					dbparam[0] = I_dbConn.GetINParameter("@HolidayCcy", dtHolidayCalendarImport_All.Rows[i]["Currency"].ToString(), DbType.String);
					dbparam[1] = I_dbConn.GetINParameter("@HolidayDate", dtHolidayCalendarImport_All.Rows[i]["HolidayDate"].ToString(), DbType.String);
					DataTable dtHC = null;
					dtHC = I_dbConn.GetDataTable(SQLCondition.ToString(), dbparam);
					// SQLCondition and dbparam are reset after each lookup, so every item runs
					// exactly one SELECT.
					SQLCondition.Clear();
					dbparam = null;

					if (dtHC != null)
					{
						if (dtHC.Rows.Count > 0)
						{
							strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..holidaycalendar");
							strSQL.AppendLine(" SET  HolidayType = @HolidayType");
							strSQL.AppendLine(" , HolidayDate = @HolidayDate ,  HolidayCcy = @HolidayCcy, HolidayName = @HolidayName ,Misc= @Misc ");
							strSQL.AppendLine(" ,Updated_At = Getdate(), Updated_By=@LoginId");
							strSQL.AppendLine(" WHERE ID = @idd ");

							// Seven slots of the shared 1000-slot array are reused for every item.
							// The update also rewrites HolidayCcy with the value it matched on.
							dbParam[0] = I_dbConn.GetINParameter("@HolidayType", dtHolidayCalendarImport_All.Rows[i]["HolidayType"].ToString(), DbType.String);
							dbParam[1] = I_dbConn.GetINParameter("@HolidayDate", Core_String.gFixSQLString(dtHolidayCalendarImport_All.Rows[i]["HolidayDate"].ToString()), DbType.String);
							dbParam[2] = I_dbConn.GetINParameter("@HolidayCcy", dtHolidayCalendarImport_All.Rows[i]["Currency"].ToString(), DbType.String);
							dbParam[3] = I_dbConn.GetINParameter("@HolidayName", dtHolidayCalendarImport_All.Rows[i]["HolidayName"].ToString(), DbType.String);
							dbParam[4] = I_dbConn.GetINParameter("@Misc", dtHolidayCalendarImport_All.Rows[i]["Misc"].ToString(), DbType.String);
							dbParam[5] = I_dbConn.GetINParameter("@LoginId", Updated_By, DbType.String);
							dbParam[6] = I_dbConn.GetINParameter("@idd", dtHC.Rows[0][0].ToString(), DbType.String);
							I_dbConn.ExecuteSQL(strSQL.ToString(), dbParam);
							strSQL.Clear();
							Sts = true;
						}
						else
						{
							strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar (");
							strSQL.AppendLine("HolidayCcy,HolidayType,HolidayDate,HolidayName,Misc,Updated_At,Updated_By)Values(");
							strSQL.Append("@HolidayCcy");
							strSQL.Append(",@HolidayType");
							strSQL.Append(",@HolidayDate");
							strSQL.Append(",@HolidayName");
							strSQL.Append(",@Misc");
							strSQL.Append(",@Updated_At");
							strSQL.Append(",@Updated_By").Append(")");
							dbParam[0] = I_dbConn.GetINParameter("@HolidayCcy", dtHolidayCalendarImport_All.Rows[i]["Currency"].ToString(), DbType.String);
							dbParam[1] = I_dbConn.GetINParameter("@HolidayType", dtHolidayCalendarImport_All.Rows[i]["HolidayType"].ToString(), DbType.String);
							dbParam[2] = I_dbConn.GetINParameter("@HolidayDate", Core_String.gFixSQLString(dtHolidayCalendarImport_All.Rows[i]["HolidayDate"].ToString()), DbType.String);
							dbParam[3] = I_dbConn.GetINParameter("@HolidayName", dtHolidayCalendarImport_All.Rows[i]["HolidayName"].ToString(), DbType.String);
							dbParam[4] = I_dbConn.GetINParameter("@Misc", dtHolidayCalendarImport_All.Rows[i]["Misc"].ToString(), DbType.String);
							// Inserts take Updated_At from the caller's value as text, while
							// updates use the server's Getdate().
							dbParam[5] = I_dbConn.GetINParameter("@Updated_At", Core_String.gFixSQLString(Updated_At.ToString()), DbType.String);
							dbParam[6] = I_dbConn.GetINParameter("@Updated_By", Updated_By, DbType.String);
							I_dbConn.ExecuteSQL(strSQL.ToString(), dbParam);
							strSQL.Clear();
							Sts = true;
						}
					}



				}

			}

			catch (Exception Ex)
			{
				if (I_dbConn != null)
				{
					I_dbConn.RollBackTransaction(true);
				}
				oLogger.LogErrorMessage("Error in function 'DB_SaveImportData' " + Ex.InnerException.ToString());
				throw new Exception(Ex.Message.ToString());

			}
			finally
			{
				I_dbConn = null;

			}
			return Sts;
		}

		/// <summary>
		/// Sends the whole list as one table-valued parameter to USP_Holiday_WebImport, with the
		/// login ID, inside one transaction committed with its close flag set on success. The
		/// procedure name is unqualified, so it resolves in the database the definition accessor
		/// connects to. Updated_At is not passed.
		/// </summary>
		public bool DB_SaveImportDataForWeb(UDTSchema_WebDTO[] list, string Updated_By, DateTime Updated_At)
		{
			I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
			DataTable dt = new DataTable();
			try
			{
				// This call replaces the accessor taken just above, before the transaction begins.
				I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
				I_dbConn.BeginTransaction(OnErrorAction.RollBack);
				dt = list.ToDataTable<UDTSchema_WebDTO>();
				IDbDataParameter[] dbparam = new IDbDataParameter[2];
				dbparam[0] = new SqlParameter("@UDT_Holiday_Import", dt);
				dbparam[1] = new SqlParameter("@LoginID", Updated_By);

				object[] param = dbparam;
				if (I_dbConn.ExecuteStoredProc("USP_Holiday_WebImport", param))
				{
					I_dbConn.CommitTransaction(OnErrorAction.RollBack, CloseConnection: true);
					return true;
				}
				else
				{
					I_dbConn.RollBackTransaction(CloseConnection: true);
					return false;
				}

			}
			catch (Exception Ex)
			{
				if (I_dbConn != null)
				{
					I_dbConn.RollBackTransaction(true);
				}
				oLogger.LogErrorMessage("Error in function 'DB_SaveImportDataForWeb' " + Ex.InnerException.ToString());
				throw new Exception(Ex.Message.ToString());

			}
			finally
			{
				I_dbConn = null;

			}



		}

        /// <summary>
        /// Lists the currency and date of holidays that fall on the given day, for known codes or
        /// for DCD and VOL. An accessor left in the field by an earlier call is reused, and the
        /// field is cleared at the end.
        /// </summary>
        internal DataTable DB_GetCurrencyListHolidayCalendarDate(DateTime strDate)
        {
            StringBuilder strSQL;
            IDbDataParameter[] dbParam = new IDbDataParameter[1];
            DataTable dtCcyPair = new DataTable();
            try
            {
                
                strSQL = new StringBuilder();
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                strSQL.AppendLine("SELECT HC.HolidayCcy ,HC.HolidayDate FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..holidaycalendar HC with(nolock)");
                strSQL.AppendLine(",(");
                strSQL.AppendLine("Select Code From " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD with(nolock) where AD.activationflag = 1 ");
                strSQL.AppendLine("UNION");
                strSQL.AppendLine("Select Exchange_Name as Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Exchange NE  with(nolock)");
                strSQL.AppendLine("UNION");
                strSQL.AppendLine("Select Option_Cut as Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Option_cut Oc with(nolock) where Oc.Active_YN_Flag='Y') A");
                // Comma join with the set of known codes. A row qualifies when its code is in the
                // set or is DCD or VOL.
                strSQL.AppendLine("WHERE (A.Code = HC.HolidayCcy or HC.HolidayCcy in ('DCD','VOL')) ");

                // FORMAT to day-month-year text compares calendar days only, so any time part on
                // either side is ignored.
                strSQL.AppendLine(" AND FORMAT(HolidayDate,'dd-MM-yyyy')=FORMAT(@strdate,'dd-MM-yyyy') ");
                strSQL.AppendLine(" order by HolidayCcy");

                // The DateTime is turned into text with the current culture and bound as
                // DbType.DateTime.
                dbParam[0] = I_dbConn.GetINParameter("@strdate", strDate.ToString(), DbType.DateTime);
            

                return I_dbConn.GetDataTable(strSQL.ToString(), dbParam);

            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetCurrencyListHolidayCalendarDate' " + Ex.InnerException.ToString());
                // Unlike the other methods, the original exception is wrapped in
                // PelroRioServiceException.
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Runs one day-count procedure with the user ID against the common database. Returns true
        /// only when the chosen procedure reports success.
        /// </summary>
        internal bool DB_CalculateSwapDays(string UserID, string ConfigCalculateSwapPointsFromIR, string ConfigDayCountComandTimeout)
        {
            bool blnRetVal = false;
            IDbDataParameter[] dbparam = new IDbDataParameter[1];
            StringBuilder sbSQL = new StringBuilder();
            // Debug begin and end markers bracket the call; the end marker is written in finally,
            // so it appears on both success and failure.
            oLogger.WriteMethodBeginDebugSymbol();

            try
            {
                sbSQL = new StringBuilder();


                if (I_dbConn == null)
                {
                    // Unlike the other methods, this one connects to the common database. The procedure names
                    // are unqualified, so they resolve in that database.
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }


                dbparam = new IDbDataParameter[1];


                dbparam[0] = I_dbConn.GetINParameter("@AppUser", UserID.ToString(), DbType.String);

                // The flag is trimmed and uppercased, so ' yes ' selects the FXCash procedure.
                // 'TRUE' or an empty string selects the RatesSwapPoints one, and a null flag
                // throws.
                if (ConfigCalculateSwapPointsFromIR.Trim().ToUpper() == "Y" || ConfigCalculateSwapPointsFromIR.Trim().ToUpper() == "YES")
                {
                    oLogger.LogDebugMessage("Before execution of usp_PelroRio_Day_Count_FXCash stored procedure");
                    if (I_dbConn.ExecuteStoredProc("usp_PelroRio_Day_Count_FXCash", dbparam))
                    {
                        blnRetVal = true;
                    }
                    oLogger.LogDebugMessage("After execution of usp_PelroRio_Day_Count_FXCash stored procedure");
                }
                else
                {
                    oLogger.LogDebugMessage("Before execution of usp_PelroRio_Day_Count_RatesSwapPoints stored procedure");
                    if (I_dbConn.ExecuteStoredProc("usp_PelroRio_Day_Count_RatesSwapPoints", dbparam))
                    {
                        blnRetVal = true;
                    }
                    oLogger.LogDebugMessage("After execution of usp_PelroRio_Day_Count_RatesSwapPoints stored procedure");
                }

                oLogger.LogDebugMessage("Before execution of DB_UpdateDayCount");


                return blnRetVal;



            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in DB_UpdateDayCount Function");
                // throw Ex rethrows the same exception object, which resets its stack trace to
                // this point.
                throw Ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
                I_dbConn = null;

            }

        }
    }
}
