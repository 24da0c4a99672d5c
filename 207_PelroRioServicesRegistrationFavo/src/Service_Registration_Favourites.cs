/*
 * Exposes a WCF contract for adding, listing and deleting registration favourites in the common
 * database. Inserting turns the incoming contract array into a DataTable and calls the
 * USP_InsertIntoRegFav stored procedure once per row. Listing delegates to
 * DB_Registration_Favourites and maps the rows back into contract objects, while deleting runs a
 * DELETE filtered by AppId. Insert and delete put their accessor in the oConn field and clear it
 * in their finally blocks.
 */
using System;
using System.ServiceModel;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using System.Linq;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.Registration_Favourites
{
    [System.ServiceModel.ServiceContract()]
    public interface IRegistration_Favourites
    {
        [System.ServiceModel.OperationContract()]
        bool InsertDatatable(DC_Registration_Favourites[] objDC_Registration_Favourites);

        [System.ServiceModel.OperationContract()]
        DC_Registration_Favourites[] Get_Registration_Favourites();

        [System.ServiceModel.OperationContract()]
        void Delete_FromRegistration_Favourites(string AppID);
    }

    public class Service_Registration_Favourites : IRegistration_Favourites
    {
        private IFINIQDBAccess oConn;
        private StringBuilder strSQL;

        public bool InsertDatatable(DC_Registration_Favourites[] objDC_Registration_Favourites)
        {
            try
            {
                DataTable objRegFavDT = new DataTable("RegFav");
                objRegFavDT = objDC_Registration_Favourites.ToDataTable<DC_Registration_Favourites>();
                bool bInsert = false;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[2];

                // An empty array gives no rows and returns false, so a false result does not tell
                // "nothing to insert" apart from a failed call.
                if (objRegFavDT.Rows.Count > 0)
                {
                    for (int i = 0; i < objRegFavDT.Rows.Count; i++)
                    {
                        // The same two-slot parameter array is refilled for each row before the
                        // procedure runs.
                        param[0] = oConn.GetINParameter("@AppId", objRegFavDT.Rows[i]["AppId"].ToString(), DbType.String);
                        param[1] = oConn.GetINParameter("@AppName", objRegFavDT.Rows[i]["AppName"].ToString(), DbType.String);

                        // The result stays true only while every call so far has succeeded. Row 0
                        // takes the procedure's result alone, and later rows AND their result with
                        // the earlier value, so the calls true, false, true give false. Rows after
                        // a failure are still attempted.
                        bInsert = oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..[USP_InsertIntoRegFav]", param) && (i == 0 || bInsert);
                    }
                }
                else
                {
                    bInsert = false;
                }
                return bInsert;

            }
            catch (Exception)
            {
                // Any exception reaches the caller as false rather than as a fault, unlike the
                // other two operations.
                return false;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        public DC_Registration_Favourites[] Get_Registration_Favourites()
        {
            try
            {
                DB_Registration_Favourites objDB_AppReg = new DB_Registration_Favourites();
                DataTable objDT = new DataTable();

                objDT = objDB_AppReg.Get_DB_Registration_Favourites();


                return objDT.ToList<DC_Registration_Favourites>().ToArray();

            }
            catch (Exception)
            {
                // Rethrows unchanged, so an error from the data class arrives as the
                // FaultException that class already built.
                throw;
            }
        }

        public void Delete_FromRegistration_Favourites(string AppID)
        {
            try
            {
                // Single quotes in AppID are doubled so the value stays inside the SQL string
                // literal, and a null AppID becomes an empty string.
                string strSQL = " Delete From " + PELRORIO_DBN.Instance().CommonDBName + "..Registration_Favourites where AppId= '" + (AppID ?? "").Replace("'", "''") + "'";
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oConn.ExecuteSQL(strSQL);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }
    }
}
