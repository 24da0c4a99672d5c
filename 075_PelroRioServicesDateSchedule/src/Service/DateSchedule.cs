/*
 * Exposes the date schedule operations as a service, with each call creating a fresh
 * DB_DateSchedule and passing its arguments straight through. Any failure is wrapped in a
 * PelroRioServiceException tagged with the operation name.
 */
using System;
using PelroRio.Services.DateSchedule.DataContracts;
using PelroRio.Services.DateSchedule.DBProvider;
using PelroRio.SVCLib.Core.Com;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.DateSchedule.Service
{
    public class DateSchedule : IDateSchedule
    {
        #region Interface Implementation

        public DC_DateSchedule[] GetDateSchedule_Records(string strFromDate)
        {
            DB_DateSchedule objDB_DateSchedule = null;
            DataTable _dtDateScheduleUDT = new DataTable();

            try
            {
                objDB_DateSchedule = new DB_DateSchedule();
                // The provider's table is mapped to records and copied into an array for the
                // contract. A blank from-date makes the provider return null instead of a table.
                return objDB_DateSchedule.GetDateSchedule_Records(strFromDate).ToList<DC_DateSchedule>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "GetDateSchedule_Records");
            }
            finally
            {
            }
        }

        public bool ImportPartialDataFromExcel(DateScheduleDef objDateSchedule, string AppUser, DC_DateSchedule[] dschedule)
        {
            DB_DateSchedule objDB_DateSchedule = null;

            try
            {
                objDB_DateSchedule = new DB_DateSchedule();
                // False here means the trade date was not today, no record had a non-empty first
                // column, or the insert procedure failed.
                if (objDB_DateSchedule.ImportPartialDataFromExcel(objDateSchedule, AppUser, dschedule))
                {
                    return true;
                }
                else { return false; }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "ImportPartialDataFromExcel");
            }
            finally
            {
            }
        }
        #endregion

    }
}
