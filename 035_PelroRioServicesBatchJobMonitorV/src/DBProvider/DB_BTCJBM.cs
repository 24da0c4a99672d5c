/*
 * Reads configuration rows from the Common_Data table of the common database: one method reads the
 * batch entries and the other reads the batch log-path entries. Each method gets a database
 * accessor, builds a SELECT filtered by data_type and ordered by CommonData_ID, and returns the
 * resulting DataTable. Any failure surfaces as a FaultException carrying the innermost exception's
 * message.
 */
using PelroRio.Services.BatchJobMonitor.V47.ServiceContract;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.ServiceModel;

namespace PelroRio.Services.BatchJobMonitor.V47.DBProvider
{
    class DB_BTCJBM
    {
        /// <summary>
        /// Both fields are scratch state for a single call: each method fills them and its finally
        /// block clears them, so a new accessor is fetched from the factory on every call.
        /// </summary>
        private StringBuilder strSQL = null;
        private IFINIQDBAccess I_dbConn = null;

        internal DataTable DB_Get_CommonDataDeatils()
        {

            try
            {
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL = new StringBuilder();

                // The empty schema part in the three-part name resolves to the default schema.
                // NOLOCK reads without shared locks, so uncommitted rows can appear in the result.
                strSQL.AppendLine(" Select CommonData_ID,Data_value,Misc1,Misc2,Misc3,Data_value_Old from " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH (NOLOCK)");
                strSQL.AppendLine(" Where data_type= 'PelroRio_BATCHES' order by CommonData_ID asc");

                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception objException)
            {

                // GetBaseException walks to the innermost exception, so the fault text is the root
                // database error rather than any wrapper's message.
                throw new FaultException(objException.GetBaseException().Message);
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        internal DataTable DB_Get_LogPath_CommonDataDeatils()
        {

            try
            {
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL = new StringBuilder();

                // Only four columns are selected, so the returned table has no Misc3 or
                // Data_value_Old column.
                strSQL.AppendLine(" Select CommonData_ID,Data_value,Misc1,Misc2 from " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH (NOLOCK)");
                strSQL.AppendLine(" Where data_type= 'PelroRio_BATCHES_LogPath' order by CommonData_ID asc");

                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception objException)
            {

                throw new FaultException(objException.GetBaseException().Message);
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

    }
}
