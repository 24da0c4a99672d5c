using System;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.DataArchive.DBClass;
using System.Data.SqlClient;

namespace PelroRio.Services.DataArchive
{
    /// <summary>
    /// Data Archive service component for the Archive data
    /// </summary>
    public class DataArchiveService : IDataArchiveService
    {
        /// <summary>
        /// Archives transaction data older than the given number of days
        /// </summary>
        /// <returns></returns>
        public bool DB_ArchiveTable(string dayCount, string loginID)
        {
            // A new data object is made per call, so no connection state is shared between
            // requests.
            var objDB_DataArchive = new DB_DataArchive();

            try
            {
                bool blnResult = objDB_DataArchive.DB_ArchiveTable(dayCount, loginID);

                if (blnResult == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                // Any failure, including from the data layer, reaches the client wrapped in
                // PelroRioServiceException rather than as the raw exception.
                throw new PelroRioServiceException(e);
            }
            finally
            {
                objDB_DataArchive = null;
            }
        }   
    }
}
