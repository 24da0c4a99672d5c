/*
 * Answers whether a date is a holiday for any of a list of currencies by looking the date up in an
 * in-memory DataTable of HolidayCalendar rows (currency, date, name). GetHolidayCcyPairs fills
 * that table from the definition database. CheckHoliday splits a comma-separated currency list
 * into groups of five, and CheckCurrencyHolidayFromCache filters each group against the table,
 * stopping at the first match. The table and the _blnHolidayLoadedIntoCache flag are shared state:
 * a lookup or the HolidayCcyPairsDetails getter loads the table whenever the flag is false.
 * GetInstance reads an INI setting to decide whether callers share one preloaded instance or get a
 * fresh one on each call.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.DB;
using System.Text;

namespace PelroRio.Services.Market
{
    internal class Holiday
    {
        private string _bankLocalCurrency;
        /// <summary>
        /// Cached holiday rows with columns HolidayCcy, HolidayDate and HolidayName; null until the
        /// first load.
        /// </summary>
        private DataTable _dtHolidayCcyPairsDetails;
        /// <summary>
        /// True when _dtHolidayCcyPairsDetails may be used as already loaded. GetHolidayCcyPairs
        /// resets it to false in its finally block, so only the bool constructor and the property
        /// getter leave it true after a load.
        /// </summary>
        private bool _blnHolidayLoadedIntoCache;
        /// <summary>
        /// Together with _HolidayCacheDays this defines an optional load window: when the day count
        /// is above zero, the query keeps only dates from the server's current time up to this date
        /// plus that many days. Both fields are reset after each load.
        /// </summary>
        private DateTime _HolidayRangeFrom;
        private int _HolidayCacheDays;
        private string _CheckDealCcyHolidayForFixing;
        private static Holiday _Instance = null;
        /// <summary>
        /// Cached INI value of CheckHolidayFromCache, shared by all callers of GetInstance; it is
        /// read from the INI file again only while it is blank.
        /// </summary>
        private static string _CheckHolidayFromCache = string.Empty;

        #region Constructor
        /// <summary>
        /// Sets defaults without touching the database; the holiday table is loaded lazily on the
        /// first lookup or the first read of HolidayCcyPairsDetails.
        /// </summary>
        public Holiday()
        {
            _bankLocalCurrency = "SGD";
            _HolidayRangeFrom = DateAndTime.Today;
            _HolidayCacheDays = 0;
            _CheckDealCcyHolidayForFixing = "Y";
        }

        public Holiday(bool defaultCache)
        {
            _bankLocalCurrency = "SGD";
            _HolidayRangeFrom = DateAndTime.Today;
            _HolidayCacheDays = 0;
            _CheckDealCcyHolidayForFixing = "Y";

            // Preloads the table and marks it cached; the flag is set here because
            // GetHolidayCcyPairs clears it on the way out.
            if (defaultCache)
            {
                GetHolidayCcyPairs();
                _blnHolidayLoadedIntoCache = true;
            }
        }
        #endregion
        #region Properties

        public DataTable HolidayCcyPairsDetails
        {
            get
            {

                // Returns the cached table only while the flag is true; otherwise it reloads from
                // the database and marks the table cached before returning it.
                if (_blnHolidayLoadedIntoCache == true)
                {
                    return _dtHolidayCcyPairsDetails;
                }
                else
                {
                    GetHolidayCcyPairs();
                    _blnHolidayLoadedIntoCache = true;
                    return _dtHolidayCcyPairsDetails;
                }
            }
            // Assigning a table does not change the loaded flag, so the getter may still reload
            // over it while the flag is false.
            set
            {
                _dtHolidayCcyPairsDetails = value;
            }
        }

        public string CheckDealCcyHolidayForFixing
        {
            get { return _CheckDealCcyHolidayForFixing; }
            set { _CheckDealCcyHolidayForFixing = value; }
        }
        public string BankLocalCurrency
        {
            get { return _bankLocalCurrency; }
            set { _bankLocalCurrency = value; }
        }

        #endregion


        /// <summary>
        /// Loads every HolidayCalendar row, or only a date window, into _dtHolidayCcyPairsDetails
        /// and returns whether any row came back. An empty result still replaces the table and
        /// returns false.
        /// </summary>
        public bool GetHolidayCcyPairs()
        {
            try
            {
                StringBuilder strWhere;
                IFINIQDBAccess objDB;

                objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                strWhere = new StringBuilder();
                strWhere.Append("Select HolidayCcy,HolidayDate,HolidayName from " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar " + DB_Com_Methods.WNLC());

                // With _HolidayCacheDays 30 and _HolidayRangeFrom today, the window runs from the
                // server's current time to today plus 30 days; with 0, the constructor default, no
                // WHERE clause is added and all rows load.
                if (_HolidayCacheDays > 0)
                {
                    strWhere.Append(" WHERE HolidayDate Between Getdate() AND convert(smalldatetime," + Conversions.ToString(DateAndTime.DateAdd(DateInterval.Day, _HolidayCacheDays, _HolidayRangeFrom)) + ")");
                }

                _dtHolidayCcyPairsDetails = objDB.GetDataTable((strWhere.ToString()));
                _blnHolidayLoadedIntoCache = true;

                if (_dtHolidayCcyPairsDetails.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {

                // Wraps the innermost exception's message in a FaultException; the original
                // exception type and stack are not carried over.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Runs on success and failure alike: it clears the loaded flag, including the true
                // set above, and resets the window so the next load reads all rows unless the
                // fields are set again.
                _blnHolidayLoadedIntoCache = false;
                _HolidayRangeFrom = DateTime.MinValue;
                _HolidayCacheDays = 0;
            }
        }





        /// <summary>
        /// Forces a reload regardless of the flag and discards the rows-found result; the flag
        /// stays false afterwards, so the next lookup loads again.
        /// </summary>
        public void RefreshCachedHolidays()
        {
            try
            {
                bool rtn = GetHolidayCcyPairs();
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }


        }

        /// <summary>
        /// Returns the first holiday hit for strInputDate among the comma-separated currencies, or
        /// a result with HolidayYN "N". A null or empty list skips the lookup entirely.
        /// </summary>
        public PelroRioHolidayInfo CheckHoliday(DateTime strInputDate, string strHolidayCcysCSV)
        {
            try
            {

                object strarray;
                long i;
                string strCrcy1, strCrcy2, strCrcy3, strCrcy4, strCrcy5;
                PelroRioHolidayInfo objPelroRioHoliday = new PelroRioHolidayInfo();
                objPelroRioHoliday.HolidayYN = "N";
                objPelroRioHoliday.HolidayName = "";
                objPelroRioHoliday.HolidayCcy = "";

                if (!string.IsNullOrEmpty(strHolidayCcysCSV))
                {

                    // Split gives a zero-based array whose UBound is the last index; items are not
                    // trimmed, so a space after a comma stays part of the currency code placed in
                    // the filter.
                    strarray = Strings.Split(strHolidayCcysCSV, ",", -1, CompareMethod.Binary);
                    i = 0;

                    // Walks the array five items at a time and pads missing slots with "". For
                    // example, "USD,EUR,GBP,JPY,CHF,SGD" has UBound 5: the first pass checks USD
                    // to CHF, then i becomes 5 and the second pass checks SGD with four blanks,
                    // which the lookup skips.
                    while ((i <= Information.UBound((Array)strarray, 1)))
                    {
                        strCrcy1 = Conversions.ToString(NewLateBinding.LateIndexGet(strarray, new object[] { i }, null));
                        if (Information.UBound((Array)strarray, 1) >= checked(i + 1L))
                        {
                            strCrcy2 = Conversions.ToString(NewLateBinding.LateIndexGet(strarray, new object[] { checked(i + 1L) }, null));
                        }
                        else
                        {
                            strCrcy2 = "";
                        }
                        if (Information.UBound((Array)strarray, 1) >= checked(i + 2L))
                        {
                            strCrcy3 = Conversions.ToString(NewLateBinding.LateIndexGet(strarray, new object[] { checked(i + 2L) }, null));
                        }
                        else
                        {
                            strCrcy3 = "";
                        }
                        if (Information.UBound((Array)strarray, 1) >= checked(i + 3L))
                        {
                            strCrcy4 = Conversions.ToString(NewLateBinding.LateIndexGet(strarray, new object[] { checked(i + 3L) }, null));
                        }
                        else
                        {
                            strCrcy4 = "";
                        }
                        if (Information.UBound((Array)strarray, 1) >= checked(i + 4L))
                        {
                            strCrcy5 = Conversions.ToString(NewLateBinding.LateIndexGet(strarray, new object[] { checked(i + 4L) }, null));
                        }
                        else
                        {
                            strCrcy5 = "";
                        }


                        // The callee replaces the ref argument with a new object, so the blank
                        // name and currency set above survive only when the list is empty.
                        CheckCurrencyHolidayFromCache(strCrcy1, strInputDate, ref objPelroRioHoliday, strCrcy2, strCrcy3, strCrcy4, strCrcy5, "N");

                        // Stops at the first group that contains a holiday currency; later groups
                        // are not checked.
                        if (objPelroRioHoliday.HolidayYN == "Y")
                        {
                            return objPelroRioHoliday;
                        }
                        i = checked(i + 5L);
                    }
                }
                else
                {
                    objPelroRioHoliday.HolidayYN = "N";
                }

                return objPelroRioHoliday;
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }


        }


        /// <summary>
        /// Checks one date against up to five currencies in order, Ccy1 to Ccy5, and fills
        /// o_PelroRioHolidayInfo from the first matching row. A return of 1 with HolidayYN "Y"
        /// means a holiday, and 0 means every non-blank currency was checked without a match. It
        /// also returns 1 with HolidayYN "N" when the table is null or empty or the lookup throws,
        /// so callers should read HolidayYN rather than the return value.
        /// </summary>
        public long CheckCurrencyHolidayFromCache(string Ccy1, DateTime I_strCurDate, ref PelroRioHolidayInfo o_PelroRioHolidayInfo, string Ccy2 = "", string Ccy3 = "", string Ccy4 = "", string Ccy5 = "", string MsgPromptYN = "N")
        {
            //this function will check Spot_Date(fixing date) in cache

            //The function will check for Holiday for all the 5 currency passed.
            try
            {
                // Starts from a fresh result object on each call, discarding whatever the caller
                // passed in.
                o_PelroRioHolidayInfo = new PelroRioHolidayInfo();
                o_PelroRioHolidayInfo.HolidayYN = "N";

                // Loads the table when the flag is false; because GetHolidayCcyPairs ends with the
                // flag false, this reloads on every call unless the bool constructor or the getter
                // has set it.
                if (_blnHolidayLoadedIntoCache == false)
                {
                    GetHolidayCcyPairs();
                }

                if (Information.IsNothing(_dtHolidayCcyPairsDetails) == false)
                {
                    if (_dtHolidayCcyPairsDetails.Rows.Count > 0)
                    {
                        try
                        {
                            DataRow[] dr;

                            // Blank or whitespace-only currencies are skipped; a null currency
                            // makes Trim throw, and the inner catch swallows that.
                            if (string.Compare(Ccy1.Trim(), "", false) != 0)
                            {
                                // The currency and the date are placed as quoted literals in the
                                // DataTable filter. The date is formatted by
                                // Core_Date.PelroRioDate, so it must match the way HolidayDate
                                // compares in that filter.
                                dr = _dtHolidayCcyPairsDetails.Select(" HolidayCcy = '" + Ccy1 + "' AND HolidayDate = '" + PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(I_strCurDate) + "'");
                                if (dr.Length > 0)
                                {
                                    o_PelroRioHolidayInfo.HolidayYN = "Y";
                                    o_PelroRioHolidayInfo.HolidayCcy = Ccy1;
                                    // When several rows match, the name comes from the first row
                                    // the filter returns.
                                    o_PelroRioHolidayInfo.HolidayName = dr[0]["HolidayName"].ToString();
                                    return 1;
                                }
                                else
                                {
                                    o_PelroRioHolidayInfo.HolidayYN = "N";
                                }
                            }
                            if (string.Compare(Ccy2.Trim(), "", false) != 0)
                            {
                                dr = _dtHolidayCcyPairsDetails.Select(" HolidayCcy = '" + Ccy2 + "' AND HolidayDate = '" + PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(I_strCurDate) + "'");
                                if (dr.Length > 0)
                                {
                                    o_PelroRioHolidayInfo.HolidayYN = "Y";
                                    o_PelroRioHolidayInfo.HolidayCcy = Ccy2;
                                    o_PelroRioHolidayInfo.HolidayName = dr[0]["HolidayName"].ToString();
                                    return 1;
                                }
                                else
                                {
                                    o_PelroRioHolidayInfo.HolidayYN = "N";
                                }
                            }
                            if (string.Compare(Ccy3.Trim(), "", false) != 0)
                            {
                                dr = _dtHolidayCcyPairsDetails.Select(" HolidayCcy = '" + Ccy3 + "' AND HolidayDate = '" + PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(I_strCurDate) + "'");
                                if (dr.Length > 0)
                                {
                                    o_PelroRioHolidayInfo.HolidayYN = "Y";
                                    o_PelroRioHolidayInfo.HolidayCcy = Ccy3;
                                    o_PelroRioHolidayInfo.HolidayName = dr[0]["HolidayName"].ToString();
                                    return 1;
                                }
                                else
                                {
                                    o_PelroRioHolidayInfo.HolidayYN = "N";
                                }
                            }
                            if (string.Compare(Ccy4.Trim(), "", false) != 0)
                            {
                                dr = _dtHolidayCcyPairsDetails.Select(" HolidayCcy = '" + Ccy4 + "' AND HolidayDate = '" + PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(I_strCurDate) + "'");
                                if (dr.Length > 0)
                                {
                                    o_PelroRioHolidayInfo.HolidayYN = "Y";
                                    o_PelroRioHolidayInfo.HolidayCcy = Ccy4;
                                    o_PelroRioHolidayInfo.HolidayName = dr[0]["HolidayName"].ToString();
                                    return 1;
                                }
                                else
                                {
                                    o_PelroRioHolidayInfo.HolidayYN = "N";
                                }
                            }

                            if (string.Compare(Ccy5.Trim(), "", false) != 0)
                            {
                                dr = _dtHolidayCcyPairsDetails.Select(" HolidayCcy = '" + Ccy5 + "' AND HolidayDate = '" + PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(I_strCurDate) + "'");
                                if (dr.Length > 0)
                                {
                                    o_PelroRioHolidayInfo.HolidayYN = "Y";
                                    o_PelroRioHolidayInfo.HolidayCcy = Ccy5;
                                    o_PelroRioHolidayInfo.HolidayName = dr[0]["HolidayName"].ToString();
                                    return 1;
                                }
                                else
                                {
                                    o_PelroRioHolidayInfo.HolidayYN = "N";
                                }
                            }

                            // Reached only when no non-blank currency matched the date.
                            return 0;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                // Reached when the table is null or has no rows, or when the lookup above threw;
                // HolidayYN is still "N" here.
                return 1;
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the shared preloaded instance when CheckHolidayFromCache starts with Y in any
        /// case: "yes" becomes "YES", and its first letter "Y" matches. Any other value, including
        /// the default "N", creates a new unloaded instance on every call, which also replaces
        /// _Instance.
        /// </summary>
        public static Holiday GetInstance()
        {
            try
            {

                if (string.Compare(_CheckHolidayFromCache.Trim(), "", false) == 0)
                {
                    _CheckHolidayFromCache = PELRORIO_INI_READER.Instance().Read("Parameters", "CheckHolidayFromCache", "N");
                }

                if (string.Compare(Microsoft.VisualBasic.Strings.Left(_CheckHolidayFromCache.Trim().ToUpper(), 1), "Y", false) == 0)
                {
                    if (_Instance == null)
                    {
                        // Created only on the first call in cached mode; later calls return this
                        // same object and its table.
                        _Instance = new Holiday(true);
                    }
                }
                else
                {
                    _Instance = new Holiday();
                }
                return _Instance;
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Bypasses the INI setting and the shared instance; the returned object loads its table
        /// lazily.
        /// </summary>
        public static Holiday GetNewInstance()
        {
            return new Holiday();
        }

    }
}
