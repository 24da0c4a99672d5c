/*
 * Reads holiday, weekend, reset-lag and schedule data from the common database through stored
 * procedures and one table-valued function, and wraps any failure in PelroRioServiceException.
 * Each query method puts a fresh accessor, parameter list and StringBuilder in the instance
 * fields. Every one of them except getScheduleFromDB sets those fields back to null in finally, so
 * they keep nothing from call to call. Holiday and weekend results are cached in two static
 * dictionaries that all instances share. GetHolidayFromDB answers from the holiday cache and, when
 * the cached span is too narrow, calls GetAllHolidaysBetweenGivenDates for just the missing edge
 * and merges it in. DB_resetStaticDictionaries empties the holiday cache.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System.Collections.Concurrent;

namespace PelroRio.Services.ScheduleGeneration.DB_Provider
{
    /// <summary>
    /// The constructor does nothing; the only state that outlives a call is in the static members.
    /// </summary>
    class DBScheduleGeneration
    {
        /// <summary>
        /// Static, so the lock in GetHolidayFromDB serializes cache reads and merges across every
        /// instance; GetWeekendFromDB does not take it.
        /// </summary>
        private static object syncLockForAddingTable = new object();

        /// <summary>
        /// Working fields for one call: each query method assigns them on entry and most reset them
        /// to null in finally.
        /// </summary>
        StringBuilder strSQL;
        IFINIQDBAccess oConn;
        List<IDbDataParameter> ParamList;

        /// <summary>
        /// Weekend table per currency key, formed by removing commas and single quotes
        /// (\"USD','EUR\" becomes \"USDEUR\"). An entry is stored only when the query returned
        /// rows, and nothing in this class removes it.
        /// </summary>
        public static ConcurrentDictionary<string, DataTable> ccyWeekend = new ConcurrentDictionary<string, DataTable>();
        /// <summary>
        /// Holiday table per currency key, built the same way as the weekend key, plus a marker
        /// when holidays are intersected. A cached table
        /// can grow as wider date ranges are requested; it is cleared only by
        /// DB_resetStaticDictionaries.
        /// </summary>
        public static ConcurrentDictionary<string, DataTable> holidays = new ConcurrentDictionary<string, DataTable>();

        public DBScheduleGeneration()
        {

        }

        /// <summary>
        /// Returns true when the procedure yields at least one row for the date and currency list,
        /// and false for a null or empty result.
        /// </summary>
        internal bool GetCurrencyHolidayDetails(DateTime HolidayDate, string HolidayCurrencyCsv)
        {

            DataTable I_dt = null;
            string strHolidayDate = string.Empty;
            string strHolidayCurrencyCsv = string.Empty;
            try
            {
                this.strSQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                #region Set the parameter values

                strHolidayDate = Core_Date.PelroRioDate(HolidayDate).ToString();
                // A CSV such as \"USD,EUR\" is sent as \"USD','EUR\".
                strHolidayCurrencyCsv = HolidayCurrencyCsv.Replace(",", "','");



                #endregion Set the parameter values



                ParamList.Add(oConn.GetINParameter("@HolidayDate", strHolidayDate, DbType.String));
                ParamList.Add(oConn.GetINParameter("@HolidayCurrencyCsv", strHolidayCurrencyCsv, DbType.String));


                I_dt = oConn.GetDataTableFromStProc("[GetCurrencyHolidayDetails]", ParamList.ToArray());
                if (I_dt != null)
                {
                    if (I_dt.Rows.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return false;

            }
            catch (Exception Ex)
            {

                // Any failure, including one from the accessor factory, reaches the caller as
                // PelroRioServiceException wrapping the original exception.
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                // The accessor is dropped after each call; the next method call asks the factory
                // for a fresh one.
                this.oConn = null;
                this.strSQL = null;
                ParamList = null;
            }

        }


        //Code for fetching resetlag from DB.
        public bool FetchResetLagAndHolidayCurrency(string floatingIndex, ref DataTable I_dt)
        {

            try
            {
                this.strSQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();
                // Builds a SELECT over the table-valued function, qualified with the common
                // database name from PELRORIO_DBN. The floating index is trimmed before binding.
                strSQL.AppendLine("Select ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName);
                strSQL.Append(".[dbo].[Return_StartDelayAndHolCcy_For_Given_Index](");
                strSQL.Append("@FloatingIndex");
                strSQL.Append(")");
                ParamList.Add(oConn.GetINParameter("@FloatingIndex", floatingIndex.Trim(), DbType.String));
                // I_dt is assigned whatever comes back, even an empty table. The return value, not
                // I_dt, tells the caller whether any row was found.
                I_dt = this.oConn.GetDataTable(this.strSQL.ToString(), ParamList.ToArray());
                if (I_dt != null)
                {
                    if (I_dt.Rows.Count > 0)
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
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                this.oConn = null;
                this.strSQL = null;
                ParamList = null;
            }

        }



        /// <summary>
        /// Gives I_dt the holidays for the currency list from 30 days before dat to 30 days after
        /// datend, answering from the static cache when it can. curr is expected in quoted-list
        /// form such as \"USD','EUR\". When the answer comes from the cache and no holiday falls in
        /// the window, it returns false and leaves I_dt as the caller passed it.
        /// </summary>
        internal bool GetHolidayFromDB(ref DataTable I_dt, string curr, DateTime dat, DateTime datend,bool blnIntersectHoliday=false)
        {
            try
            {
                lock (syncLockForAddingTable)
                {
                    // The key drops commas and quotes and appends \"|I\" in intersect mode, so
                    // union and intersection results for the same currencies are cached apart.
                    // Example: \"USD','EUR\" with intersection gives \"USDEUR|I\".
                    string currencies = curr.Replace(",", "").Replace("'", "") + (blnIntersectHoliday ? "|I" : "");
                    string dateFrom = String.Empty;
                    string dateTo = String.Empty;
                    // These formatted bounds are used only when nothing is cached for the key; the
                    // cache branches compare raw DateTime values instead.
                    dateFrom = Core_Date.PelroRioDate(dat.AddDays(-30)).ToString();
                    dateTo = Core_Date.PelroRioDate(datend.AddDays(30)).ToString();
                    DataTable holidaysFromCache = new DataTable();
                    DataTable holidaysFromDb = new DataTable();
                    DateTime minDate = new DateTime();
                    DateTime maxDate = new DateTime();
                    if (holidays.ContainsKey(currencies))
                    {
                        holidays.TryGetValue(currencies, out holidaysFromCache);

                        // minDate and maxDate are the earliest and latest cached holidays. Entries
                        // are stored only when non-empty, so both are real dates.
                        minDate = (from cols in holidaysFromCache.AsEnumerable()
                                   select cols.Field<DateTime>("HolidayDate")).OrderBy(p => p.Ticks).FirstOrDefault();

                        maxDate = (from cols in holidaysFromCache.AsEnumerable()
                                   select cols.Field<DateTime>("HolidayDate")).OrderByDescending(p => p.Ticks).FirstOrDefault();

                        // The cache already spans the padded window, so no query is made.
                        if (minDate <= dat.AddDays(-30) && maxDate >= datend.AddDays(30))
                        {
                            DataRow[] foundRows;
                            // Trims the cached rows to the padded window. CopyToDataTable hands
                            // the caller a new table, so a change the caller makes to it does not
                            // reach the cache.
                            foundRows = holidaysFromCache.Select("HolidayDate >= '#" + dat.AddDays(-30) + "#' AND HolidayDate <= '#" + datend.AddDays(30) + "#'");
                            if (foundRows.Length != 0)
                            {
                                I_dt = foundRows.CopyToDataTable<DataRow>();
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (minDate > dat.AddDays(-30) && maxDate >= datend.AddDays(30))
                        {
                            holidaysFromDb = GetAllHolidaysBetweenGivenDates(dat, minDate.AddDays(-30), curr.Replace("','", ","),blnIntersectHoliday);
                            if (holidaysFromDb != null && holidaysFromDb.Rows.Count > 0)
                            {
                                for (int i = 0; i < holidaysFromDb.Rows.Count; i++)
                                {
                                    // A fetched date is added only when no cached row has the same
                                    // HolidayDate text, so the boundary day both ranges return is
                                    // not doubled. Rows.Add with one value sets only the new row's
                                    // first column.
                                    if (holidaysFromCache.Select("HolidayDate='" + holidaysFromDb.Rows[i]["HolidayDate"]?.ToString() + "'").Length == 0)
                                    {
                                        holidaysFromCache.Rows.Add(holidaysFromDb.Rows[i]["HolidayDate"]);
                                    }
                                }
                                // The sort applies to DefaultView only. The merged table is
                                // written back under the same key, so later calls see the wider
                                // span.
                                holidaysFromCache.DefaultView.Sort = "HolidayDate ASC";
                                holidays[currencies] = holidaysFromCache;
                            }
                            DataRow[] foundRows;
                            foundRows = holidaysFromCache.Select("HolidayDate >= '#" + dat.AddDays(-30) + "#' AND HolidayDate <= '#" + datend.AddDays(30) + "#'");
                            if (foundRows.Length != 0)
                            {
                                I_dt = foundRows.CopyToDataTable<DataRow>();
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (minDate <= dat.AddDays(-30) && maxDate < datend.AddDays(30))
                        {
                            holidaysFromDb = GetAllHolidaysBetweenGivenDates(maxDate.AddDays(30), datend, curr.Replace("','", ","),blnIntersectHoliday);
                            if (holidaysFromDb.Rows.Count > 0)
                            {
                                for (int i = 0; i < holidaysFromDb.Rows.Count; i++)
                                {
                                    if (holidaysFromCache.Select("HolidayDate='" + holidaysFromDb.Rows[i]["HolidayDate"]?.ToString() + "'").Length == 0)
                                    {
                                        holidaysFromCache.Rows.Add(holidaysFromDb.Rows[i]["HolidayDate"]);
                                    }
                                }
                                holidaysFromCache.DefaultView.Sort = "HolidayDate ASC";
                                holidays[currencies] = holidaysFromCache;
                            }
                            DataRow[] foundRows;
                            foundRows = holidaysFromCache.Select("HolidayDate >= '#" + dat.AddDays(-30) + "#' AND HolidayDate <= '#" + datend.AddDays(30) + "#'");
                            if (foundRows.Length != 0)
                            {
                                I_dt = foundRows.CopyToDataTable<DataRow>();
                                return true;
                            }
                            else
                            {
                                return false;
                            }

                        }
                        else
                        {
                            // Reached only when minDate is after dat-30 and maxDate is before
                            // datend+30. Both gaps are fetched with the same offsets as the two
                            // branches above, and each is merged.
                            DataTable holidaysFromDb2 = new DataTable();
                            holidaysFromDb = GetAllHolidaysBetweenGivenDates(dat, minDate.AddDays(-30), curr.Replace("','", ","),blnIntersectHoliday);
                            holidaysFromDb2 = GetAllHolidaysBetweenGivenDates(maxDate.AddDays(30), datend , curr.Replace("','", ","),blnIntersectHoliday);

                            if (holidaysFromDb.Rows.Count > 0)
                            {
                                for (int i = 0; i < holidaysFromDb.Rows.Count; i++)
                                {
                                    if (holidaysFromCache.Select("HolidayDate='" + holidaysFromDb.Rows[i]["HolidayDate"]?.ToString() + "'").Length == 0)
                                    {
                                        holidaysFromCache.Rows.Add(holidaysFromDb.Rows[i]["HolidayDate"]);
                                    }
                                }
                            }
                            if (holidaysFromDb2.Rows.Count > 0)
                            {
                                for (int i = 0; i < holidaysFromDb2.Rows.Count; i++)
                                {
                                    if (holidaysFromCache.Select("HolidayDate='" + holidaysFromDb2.Rows[i]["HolidayDate"]?.ToString() + "'").Length == 0)
                                    {
                                        holidaysFromCache.Rows.Add(holidaysFromDb2.Rows[i]["HolidayDate"]);
                                    }
                                }
                            }
                            holidaysFromCache.DefaultView.Sort = "HolidayDate ASC";
                            // Written back only when at least one query returned rows; otherwise
                            // the stored table is left as it was.
                            if (holidaysFromDb.Rows.Count > 0 || holidaysFromDb2.Rows.Count > 0)
                            {
                                holidays[currencies] = holidaysFromCache;
                            }

                            DataRow[] foundRows;
                            foundRows = holidaysFromCache.Select("HolidayDate >= '#" + dat.AddDays(-30) + "#' AND HolidayDate <= '#" + datend.AddDays(30) + "#'");
                            if (foundRows.Length != 0)
                            {
                                I_dt = foundRows.CopyToDataTable<DataRow>();
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // Nothing is cached for this key, so the whole padded window is queried.
                        // Here curr goes to the procedure unchanged, while the merge branches
                        // convert it back to plain CSV.
                        this.strSQL = new StringBuilder();
                        this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        ParamList = new List<IDbDataParameter>();
                        ParamList.Add(oConn.GetINParameter("@Date", dateFrom, DbType.String));
                        ParamList.Add(oConn.GetINParameter("@Enddate", dateTo, DbType.String));
                        ParamList.Add(oConn.GetINParameter("@curr", curr.ToString(), DbType.String));

                        if (blnIntersectHoliday)
                        {
                            // @CcyCnt is the number of comma-separated pieces in curr:
                            // \"USD','EUR\" splits into \"USD'\" and \"'EUR\", so it is 2.
                            ParamList.Add(oConn.GetINParameter("@CcyCnt", curr.ToString().Split(',').Length.ToString() , DbType.String));
                            I_dt = oConn.GetDataTableFromStProc("[GetIntersectedHolidayFromDB]", ParamList.ToArray());

                        }
                        else
                        {
                            I_dt = oConn.GetDataTableFromStProc("[GetHolidayFromDB]", ParamList.ToArray());

                        }
                        if (I_dt != null)
                        {
                            if (I_dt.Rows.Count > 0)
                            {
                                // Only a non-empty result is cached. Here I_dt and the cached
                                // entry are the same DataTable, so changes the caller makes to
                                // I_dt also change the cache.
                                holidaysFromCache = I_dt;
                                holidaysFromCache.DefaultView.Sort = "HolidayDate ASC";
                                holidays.TryAdd(currencies, holidaysFromCache);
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
                }

            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                this.oConn = null;
                this.strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Returns the weekend table for a currency list, from ccyWeekend when the stripped key is
        /// present. A cache hit returns true without checking rows; this holds because only
        /// non-empty tables are stored. Two callers that miss at the same moment both query, and
        /// TryAdd keeps the first table.
        /// </summary>
        internal bool GetWeekendFromDB(string I_Currency, ref DataTable I_dt)
        {
            try
            {
                string currencies = I_Currency.Replace(",", "").Replace("'", "");
                ParamList = new List<IDbDataParameter>();
                if (ccyWeekend.ContainsKey(currencies))
                {
                    ccyWeekend.TryGetValue(currencies, out I_dt);
                }
                else
                {
                    this.strSQL = new StringBuilder();
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    // The currency text is sent as given, not stripped like the key.
                    ParamList.Add(oConn.GetINParameter("@Currency", I_Currency.ToString(), DbType.String));
                    I_dt = oConn.GetDataTableFromStProc("[GetWeekendFromDB]", ParamList.ToArray());
                    if (I_dt != null)
                    {
                        if (I_dt.Rows.Count > 0)
                        {
                            ccyWeekend.TryAdd(currencies, I_dt);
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
                return true;
            }
            catch (Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                this.oConn = null;
                this.strSQL = null;
                ParamList = null;
            }

        }

        /// <summary>
        /// Sends the weekday name from DayOfWeek (for example \"Saturday\") with the quoted
        /// currency list. Returns true when the first row's WeekdayFlag is above zero, and false
        /// for a null table or a flag of zero or less.
        /// </summary>
        internal bool GetCurrencyFixedWeekEndHolidays(DateTime HolidayDate, string HolidayCurrencyCsv)
        {

            DataTable I_dt = null;

            string strHolidayDate = string.Empty;
            string strHolidayCurrencyCsv = string.Empty;

            try
            {
                this.strSQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                #region Set the parameter values
                strHolidayCurrencyCsv = HolidayCurrencyCsv.Replace(",", "','");
                strHolidayDate = HolidayDate.DayOfWeek.ToString();
                #endregion Set the parameter values
                ParamList.Add(oConn.GetINParameter("@holidayCcyCSV", strHolidayCurrencyCsv, DbType.String));
                ParamList.Add(oConn.GetINParameter("@dayOfWeek", strHolidayDate, DbType.String));

                I_dt = oConn.GetDataTableFromStProc("[GetCurrencyFixedWeekEndHolidays]", ParamList.ToArray());
                if (I_dt != null)
                {

                    if ((Convert.ToInt32(I_dt.Rows[0]["WeekdayFlag"])) > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return false;

            }
            catch (Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                this.oConn = null;
                this.strSQL = null;
                ParamList = null;
            }

        }

        internal DataTable GetAllHolidaysBetweenGivenDates(DateTime startDate, DateTime endDate, string HolidayCurrencyCsv,bool blnIntersectHoliday=false)
        {
            DataTable I_dt = null;
            try
            {
                this.strSQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();
                #region Set the parameter values
                if (blnIntersectHoliday)
                {
                    ParamList.Add(oConn.GetINParameter("@Date", Core_Date.PelroRioDate(startDate.AddDays(-30f)).ToString(), DbType.String));
                    ParamList.Add(oConn.GetINParameter("@Enddate", Core_Date.PelroRioDate(endDate.AddDays(30)).ToString(), DbType.String));
                    ParamList.Add(oConn.GetINParameter("@curr", HolidayCurrencyCsv.Replace(",", "','"), DbType.String));
                    ParamList.Add(oConn.GetINParameter("@CcyCnt", HolidayCurrencyCsv.Replace(",", "','").ToString().Split(',').Length.ToString(), DbType.String));
                    I_dt = oConn.GetDataTableFromStProc("[GetIntersectedHolidayFromDB]", ParamList.ToArray());
                }
                else
                {
                    ParamList.Add(oConn.GetINParameter("@HolidayDate", Core_Date.PelroRioDate(startDate.AddDays(-30f)).ToString(), DbType.String));
                    ParamList.Add(oConn.GetINParameter("@HolidayEndDate", Core_Date.PelroRioDate(endDate.AddDays(30)).ToString(), DbType.String));
                    ParamList.Add(oConn.GetINParameter("@HolidayCurrencyCsv", HolidayCurrencyCsv.Replace(",", "','"), DbType.String));
                    I_dt = oConn.GetDataTableFromStProc("[GetAllHolidaysBetweenGivenDates]", ParamList.ToArray());
                }
                #endregion Set the parameter values
                return I_dt;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                this.oConn = null;
                this.strSQL = null;
                ParamList = null;
            }

        }
        /// <summary>
        /// Overload with no date range: sends only the quoted currency list to the v2 procedure and
        /// returns its table uncached.
        /// </summary>
        internal DataTable GetAllHolidaysBetweenGivenDates(string HolidayCurrencyCsv)
        {

            try
            {
                this.strSQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();
                #region Set the parameter values
                ParamList.Add(oConn.GetINParameter("@HolidayCurrencyCsv", HolidayCurrencyCsv.Replace(",", "','"), DbType.String));
                var I_dt = oConn.GetDataTableFromStProc("[GetAllHolidaysBetweenGivenDatesv2]", ParamList.ToArray());
                #endregion Set the parameter values
                return I_dt;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                this.oConn = null;
                this.strSQL = null;
                ParamList = null;
            }

        }
        #region

        /// <summary>
        /// Any non-null table returns true, even an empty one, so callers must check Rows.Count to
        /// learn whether the date is a holiday.
        /// </summary>
        public bool DB_Get_HolidayCcyDetails(string I_Date, ref DataTable I_dt, string curr)
        {
            try
            {
                this.strSQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                #region Set the parameter values
                // Convert.ToDateTime parses I_Date by the current culture. The date is then sent
                // as a two-digit day, abbreviated month name and four-digit year, joined by
                // hyphens.
                ParamList.Add(oConn.GetINParameter("@HolidayDate", Convert.ToDateTime(I_Date).ToString("dd-MMM-yyyy"), DbType.String));
                ParamList.Add(oConn.GetINParameter("@HolidayCurrencyCsv", curr.Replace(",", "','"), DbType.String));

                #endregion Set the parameter values
                I_dt = oConn.GetDataTableFromStProc("[Get_HolidayCcyDetails]", ParamList.ToArray());
                if (I_dt != null)
                {
                    if (I_dt.Rows.Count >= 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return false;

            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                this.oConn = null;
                this.strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Sends dayname as given with the quoted currency list. As in DB_Get_HolidayCcyDetails,
        /// any non-null table returns true, including an empty one.
        /// </summary>
        public bool DB_Get_CcyWeekendDetails(string I_Currency, ref DataTable I_dt, string dayname)
        {
            try
            {
                this.strSQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                #region Set the parameter values
                ParamList.Add(oConn.GetINParameter("@HolidayDay", dayname, DbType.String));
                ParamList.Add(oConn.GetINParameter("@HolidayCurrencyCsv", I_Currency.Replace(",", "','"), DbType.String));

                #endregion Set the parameter values
                I_dt = oConn.GetDataTableFromStProc("[Get_CcyWeekendDetails]", ParamList.ToArray());
                if (I_dt != null)
                {
                    if (I_dt.Rows.Count >= 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return false;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                this.oConn = null;
                this.strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Fetches fixed holidays for the quoted currency list, with no date range and no caching.
        /// </summary>
        internal DataTable GetFixedHolidayDetails(string HolidayCurrencyCsv)
        {
            try
            {
                this.strSQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                ParamList = new List<IDbDataParameter>();
                ParamList.Add(oConn.GetINParameter("@HolidayCurrencyCsv", HolidayCurrencyCsv.Replace(",", "','"), DbType.String));
                var I_dt = oConn.GetDataTableFromStProc("[GetFixedHolidayDetails]", ParamList.ToArray());
                return I_dt;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                this.oConn = null;
                this.strSQL = null;
                ParamList = null;
            }
        }

        internal DataTable GetIntersectedHolidayDetails(string curr, DateTime dat, DateTime datend,bool blnIntersectHoliday=false)
        {
            try
            {
                string dateFrom = String.Empty;
                string dateTo = String.Empty;
                dateFrom = Core_Date.PelroRioDate(dat.AddDays(-30)).ToString();
                dateTo = Core_Date.PelroRioDate(datend.AddDays(30)).ToString();

                this.strSQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                ParamList = new List<IDbDataParameter>();
                ParamList.Add(oConn.GetINParameter("@Date", dateFrom, DbType.String));
                ParamList.Add(oConn.GetINParameter("@Enddate", dateTo, DbType.String));
                ParamList.Add(oConn.GetINParameter("@curr", curr.ToString(), DbType.String));
                ParamList.Add(oConn.GetINParameter("@CcyCnt", curr.ToString().Split(',').Length.ToString(), DbType.String));
                var I_dt = oConn.GetDataTableFromStProc("[GetIntersectedHolidayFromDB]", ParamList.ToArray());
                return I_dt;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                this.oConn = null;
                this.strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Loads the schedule for a note and schedule code through usp_FetchScheduleForOffsets.
        /// NMID arrives as a string and is bound as an object parameter typed Int64.
        /// </summary>
        public DataTable getScheduleFromDB(string NMID, string ScheduleCode)
        {

            try
            {
                this.strSQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] Parameter = new IDbDataParameter[2];
                Parameter[0] = oConn.GetINObjectParameter("@NoteMasterId", NMID, DbType.Int64);
                Parameter[1] = oConn.GetINObjectParameter("@ScheduleCode", ScheduleCode, DbType.String);

                strSQL.Append("usp_FetchScheduleForOffsets");
                
                var I_dt = this.oConn.GetDataTableFromStProc(this.strSQL.ToString(), Parameter);
                
                return I_dt;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        #endregion
        /// <summary>
        /// Drops every holiday entry at once, so the next GetHolidayFromDB call for any key queries
        /// the database again. ccyWeekend is not touched. Returns false only if Clear throws.
        /// </summary>
        public bool DB_resetStaticDictionaries(string ccy)
        {
            try
            {
                holidays.Clear();
                return true;
                
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
