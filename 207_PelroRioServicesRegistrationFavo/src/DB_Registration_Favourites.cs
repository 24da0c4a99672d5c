/*
 * Reads the distinct application id and name pairs stored in the Registration_Favourites table of
 * the common database and returns them as a DataTable. Any failure is rethrown as a WCF
 * FaultException that carries the innermost exception's message.
 */
using System;
using System.ServiceModel;
using System.Data;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.Registration_Favourites
{
    public class DB_Registration_Favourites
    {
        private IFINIQDBAccess oConn;
        public DataTable Get_DB_Registration_Favourites()
        {

            
            DataTable objDT = new DataTable();
            string strSQL = "";
            try
            {
                //Opening connection...
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable objProdDT = new DataTable("dt");
                IDbDataParameter[] objparam = new IDbDataParameter[2];

                // Distinct collapses rows that repeat the same AppId and AppName pair, and NOLOCK
                // reads the table without waiting on locks held by other transactions.
                strSQL = "Select Distinct AppId, AppName from " + PELRORIO_DBN.Instance().CommonDBName + "..Registration_Favourites with (NOLOCK)";
                
                objDT = oConn.GetDataTable(strSQL);

                return objDT;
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
