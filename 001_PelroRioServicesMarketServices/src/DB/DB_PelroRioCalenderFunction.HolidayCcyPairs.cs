/*
 * Reads holiday currency and date rows from the definition database's HolidayCalendar table,
 * optionally limited to a date window, and deletes PairHolidayVolatility rows by ID. Both methods
 * use the partial class's shared oConn accessor and create it on first use when it is null, so
 * either can be called first. The read result is also kept in _dtHolidayCcyPairsDetails before it
 * is returned.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.MarketServices.DB
{
    partial class DB_PelroRioCalenderFunction
    {
        public string strBusinessDateForSCB = "";

        public DataTable GetHolidayCcyPairs(int _HolidayCacheDays, DateTime _HolidayRangeFrom)
        {
            string strsql = null;
            bool createNewConnection = false;

            try
            {
                // Creating the accessor only when none exists lets later calls reuse the one
                // already held by the class.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                strsql = "Select HolidayCcy,HolidayDate from " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar " + DB_Com_Methods.WNLC();
                // When _HolidayCacheDays is zero or negative, no WHERE clause is added and every
                // HolidayCalendar row is returned.
                if (_HolidayCacheDays > 0)
                {
                    DateTime dt = _HolidayRangeFrom;
                    DateTime dt1 = dt.AddDays(_HolidayCacheDays);

                    // The window starts at _HolidayRangeFrom and ends the given number of cache
                    // days later. For example, a range start of 1 Mar
                    // with 10 cache days gives an end of 11 Mar.
                    strsql = strsql + " WHERE HolidayDate Between REPLACE(convert(NVARCHAR, '" + Convert.ToDateTime(dt).ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture) + "', 106), ' ', '-')   AND REPLACE(convert(NVARCHAR, '" + Convert.ToDateTime(dt1).ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture) + "', 106), ' ', '-') ";
                }
                // The same DataTable is stored in the class field and returned to the caller.
                _dtHolidayCcyPairsDetails = oConn.GetDataTable(strsql);
                int intRows = _dtHolidayCcyPairsDetails.Rows.Count;

                return _dtHolidayCcyPairsDetails;
            }
            catch (Exception ex)
            {
                // The rethrown exception keeps the original message and carries the original as
                // its inner exception.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (createNewConnection)
                {
                    oConn = null;
                }
            }
        }

        /// <summary>
        /// delTaskID goes to the database as one string parameter, and the rows deleted are those
        /// whose ID appears in the VALUE column that parmstolist returns for that string with ','
        /// as the separator.
        /// </summary>
        internal bool DBDeleteHoliday(string delTaskID)
        {
            try
            {

                IDbDataParameter[] parms = new IDbDataParameter[1];
                string strsql = null;
                if (oConn == null) oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strsql = " delete from " + PELRORIO_DBN.Instance().DefinitionDBName + ".. PairHolidayVolatility WITH(ROWLOCK) ";


                strsql = strsql + " where ID in (SELECT VALUE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..parmstolist (@delTaskID, ',')) ";
                parms[0] = oConn.GetINParameter("@delTaskID", delTaskID, DbType.String);
                // The result is whatever ExecuteSQL reports; any exception is rethrown wrapped in
                // PelroRioServiceException.
                if (oConn.ExecuteSQL(strsql.ToString(), parms)) return true;
                else return false;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
    }
}
