/*
 * Calls a housekeeping stored procedure on the database named by DBN.DCDDBName, passing the day
 * count and login ID, and reports its success as a boolean.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.DataArchive.DBClass
{
    public class DB_DataArchive
    {

        private StringBuilder strSQL;
        /// <summary>
        /// Assigned at the start of each call and reset to null in finally, so no accessor
        /// reference is kept between calls.
        /// </summary>
        private IFINIQDBAccess I_dbConn = null;

        /// <summary>
        /// Runs the transaction housekeeping procedure.
        /// </summary>
        /// <param name="dayCount">Number of days of transactions to keep</param>
        /// <param name="loginID">Login ID of the requesting user</param>
        /// <returns>Whether the procedure succeeded</returns>

        internal bool DB_ArchiveTable(string dayCount, string loginID)
        {

            try
            {
                //인스턴스생성 
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);


                // Names must match the procedure's parameters; dayCount is sent as the string
                // given, with no conversion here.
                IDbDataParameter[] sp_parameters = new SqlParameter[2]{
                            new SqlParameter {ParameterName = "@TransactionArchiveDays", Value = dayCount},
                            new SqlParameter {ParameterName = "@loginID", Value = loginID},
                           
                            };


                // A false return from ExecuteStoredProc yields false, while its exceptions go to
                // the catch below.
                if (I_dbConn.ExecuteStoredProc("usp_DCD_FXO_Transaction_HouseKeeping", sp_parameters))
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
                // DataArchiveService wraps this in PelroRioServiceException.
                throw e;
            }
            finally
            {
                
                I_dbConn = null;
            }
        }

        
      
    }

}
