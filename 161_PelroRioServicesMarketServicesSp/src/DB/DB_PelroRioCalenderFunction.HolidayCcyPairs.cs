using System;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core;
using System.Data;
using System.Globalization;

namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
    /// <summary>
    /// Holiday calendar DB access (this is DBAccess based)
    /// </summary>
    internal partial class DB_PelroRioCalenderFunction
    {
        /// <summary>
        /// DatabaseAccessor connection member
        /// </summary>
        private IFINIQDBAccess oConn;

        /// <summary>
        /// Database Holiday member table
        /// </summary>
        private DataTable _dtHolidayCcyPairsDetails;

        /// <summary>
        /// BusinessCalendar Loaded into Cache
        /// </summary>
        private bool _blnHolidayLoadedIntoCache;

        public string strBusinessDateForLORVIRA = "";

        //PUBLIC METHOD
        /// <summary>
        /// DB operation for Selecting All Holidays for the Specified Date Range
        /// The following Db operation is for selecting all countries which are on holiday from current holiday calendar
        /// @Function GetHolidayCcyPairs
        /// @Param_1 int. Loads holidays with countries until a given range N days 
        /// @Param_2 DateTime. The date from which the N days are counted
        /// @Param_3 
        /// @Param_4 [RETURN DATA]The holiday calendar rows that were loaded.
        /// </summary>
        public DataTable GetHolidayCcyPairs(int _HolidayCacheDays, DateTime _HolidayRangeFrom)
        {
            string sqlHolidayCcyPairs = null;

            try
            {
                // Implemented DB Accessor to get Data table
                if (oConn == null)
                {
                    // The accessor is created on the first call and reused by later calls.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                sqlHolidayCcyPairs = "Select HolidayCcy,HolidayDate from " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar " + DB_Com_Methods.WNLC();   // BUF-22394
                
                // Zero or negative days adds no WHERE clause, so every row in the table is loaded.
                if (_HolidayCacheDays > 0)
                {
                    //Calculate _HolidayCacheDays from _HolidayRangeFrom
                    DateTime HolidayToDate = _HolidayRangeFrom;
                    // Only the date part goes into the SQL, so any time of day is dropped. With 30
                    // days, the upper bound is 30 days after _HolidayRangeFrom, and BETWEEN
                    // includes it.
                    HolidayToDate = HolidayToDate.AddDays(_HolidayCacheDays);

                    // The lower bound is _HolidayRangeFrom, so rows start at the given start
                    // date.
                    sqlHolidayCcyPairs = sqlHolidayCcyPairs
                                            + " WHERE HolidayDate Between REPLACE(convert(NVARCHAR, '"
                                            + Convert.ToDateTime(_HolidayRangeFrom).ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture) + "', 106), ' ', '-')   AND REPLACE(convert(NVARCHAR, '"
                                            + Convert.ToDateTime(HolidayToDate).ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture) + "', 106), ' ', '-') ";
                }

                // Each call replaces the table from any earlier call.
                _dtHolidayCcyPairsDetails = oConn.GetDataTable(sqlHolidayCcyPairs);

                //Flag this holiday ccy calendar was cached or not
                _blnHolidayLoadedIntoCache = true;

                int DTcount = _dtHolidayCcyPairsDetails.Rows.Count;

                return _dtHolidayCcyPairsDetails;

            }
            //CATCH EXCEPTION
            catch (Exception werdwe)
            {
                // The original exception is kept as the inner exception.
                throw new Exception(werdwe.Message, werdwe);
            }
        }

    }
}
